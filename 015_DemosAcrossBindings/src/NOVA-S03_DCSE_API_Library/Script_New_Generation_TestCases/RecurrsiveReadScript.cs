/*
 * Repeats an HDMI sink EDID round trip on the tester up to 100 times. Each pass reads the tester's
 * EDID and loads a .bin file through the controller. It then writes to the tester, reads 256 bytes
 * back and compares them with the file bytes. A match moves FilePath to the other entry of
 * FileLocation, chosen by FileAllocation, which flips at the start of every pass; a mismatch ends
 * the loop. A failed first read or a failed write leaves the file unchanged for the next pass.
 */
using System;
using System.Linq;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;
using System.Threading;

namespace SBAPIScripts
{
    class RecurrsiveRead
    {
        GRLEMAPI objController = null;

        /// <summary>
        /// Two EDID files resolved under the application base directory; index 0 is used on the
        /// first pass.
        /// </summary>
        static readonly string[] FileLocation = { Path.Combine(AppContext.BaseDirectory, "EDID_FILES", "EDID_For_VIC_2_4.bin"),
            Path.Combine(AppContext.BaseDirectory, "EDID_FILES", "HDR_2.0.bin") };

        private Byte[] EDID1STTIME = null;
        private Byte[] EDID2NDTIME = null;
        private Byte[] FILEREAD = null;

        /// <summary>
        /// Flips at the start of every pass, so it is true on even i and false on odd i. After a
        /// successful compare, it picks which file the next pass loads.
        /// </summary>
        bool FileAllocation = false;

        string FilePath = string.Empty;

        public void RunScript()
        {
            // Reset here so each RunScript call starts from the first file and the same flip
            // sequence.
            FilePath = FileLocation[0];

            FileAllocation = false;
            FWAppObj.FWHost = new Host("");
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");

            if (status)
            {
                string Firmware_Version = objController.GetFirmwareVersion();
                Console.WriteLine("Firmware version available in the tester: "+Firmware_Version);

                objController.SetHDMIMode(OperationModeSelection.Sink);

                for (int i = 0; i < 100; i++)
                {
                    // Cleared each pass so no bytes from an earlier pass are printed or compared.
                    EDID1STTIME = null;
                    EDID2NDTIME = null;
                    FILEREAD = null;

                    FileAllocation = !FileAllocation;

                    Console.WriteLine("***************************************");

                    Console.WriteLine("Iteration Count : " + i);

                    bool result = objController.ReadCompleteEDID();

                     // One-second pauses follow each full read and the write before the tester's
                     // data is used.
                     Thread.Sleep(1000);

                    if (result)
                    {
                        // Reads 256 bytes from offset 0x00 of the EDID the controller has just
                        // loaded.
                        EDID1STTIME = objController.ReadEDIDBlock(0x00, 256);
                        Console.WriteLine("\n Read EDID from tester 1st Time\n");

                        foreach (byte x in EDID1STTIME)
                        {
                            Console.Write(x.ToString("X").PadLeft(2, '0') + " ");
                        }

                        // These file bytes are the reference for the comparison after the write.
                        FILEREAD = objController.ReadEDIDFile(FilePath);

                        Console.WriteLine("\n\nContent of EDID File: \n");

                        foreach (byte x in FILEREAD)
                        {
                            Console.Write(x.ToString("X").PadLeft(2, '0')+ " ");
                        }
 
                        bool result1 = objController.WriteEDIDToTester();

                        Thread.Sleep(1000);

                        if (result1)
                        {
                            Console.WriteLine("\n\n Write EDID to tester device");


                            // The result of this second full read is not used; the compare below
                            // alone decides success.
                            objController.ReadCompleteEDID();

                            Thread.Sleep(1000);

                            EDID2NDTIME = objController.ReadEDIDBlock(0x00, 256);

                            Console.WriteLine("\n Read EDID from tester 2nd Time\n");
                            foreach (byte x in EDID2NDTIME)
                            {
                                Console.Write(x.ToString("X").PadLeft(2, '0') + " ");
                            }

                            // SequenceEqual also needs equal lengths, so a file that is not 256
                            // bytes never matches the 256-byte read-back.
                            if (FILEREAD.SequenceEqual(EDID2NDTIME))
                            {
                                Console.WriteLine("\nSuccess\n");

                                // Example: on pass 0 the flag becomes true and a match selects
                                // file 1. On pass 1 it becomes false and a match selects file 0.
                                // If pass 1 instead fails to write, file 1 stays, and pass 2 (flag
                                // true) reselects file 1.
                                if(FileAllocation)
                                {
                                    FilePath = FileLocation[1];
                                }
                                else
                                {
                                    FilePath = FileLocation[0];
                                }

                                Thread.Sleep(2000);
                            }
                            else
                            {
                                Console.WriteLine("Written Data and Read Data are not Same");
                                // Ends all remaining passes; the closing separator line for this
                                // pass is skipped as well.
                                break;
                            }
                        }
                        else
                        {
                            // The loop goes on with the same FilePath, while FileAllocation still
                            // flips on the next pass.
                            Console.WriteLine("EDID Write Failure");
                        }
                    }
                    Console.WriteLine("***************************************");
                }
            }
        }
    }
}
