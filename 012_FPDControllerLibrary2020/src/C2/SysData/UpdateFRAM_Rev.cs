/*
 * Brings FRAM contents up to the revision in _UPDATA (9). Updatedata reads nothing itself: from
 * the caller's stored revision it writes new header values, then applies each later revision's
 * sheet in order. After that it writes the end sheet, fixed limit and table values, and finally
 * calls Gen2NoiseUpdate. The other public methods patch single fields based on calibration values
 * cached in PD_Helper.BoardCaliData, and they show a progress message when they write. SysInfo
 * carries the board identity that UpdateSystemSerialNumber turns into a sheet, and mFramSheet
 * supplies every other sheet.
 */
using AppFrameWork;
using SelvaDex;
using System;

namespace BeltaRex.SysData
{
    internal class UpdateFRAM_Rev
    {
        /// <summary>
        /// Source of the fixed per-revision sheets that are decoded into FRAM.
        /// </summary>
        private readonly BeltaRex.SysRead.FramSheet mFramSheet;
        /// <summary>
        /// Performs every FRAM write and sheet decode in this class.
        /// </summary>
        private readonly BeltaRex.SysData.Data.FramData mFramData;

        /// <summary>
        /// Written as two bytes at address 2 during an update.
        /// </summary>
        private readonly int _FRAM4_TOTAL_SIZE = 1422;
        /// <summary>
        /// Target revision. Stored revisions below this trigger Updatedata, and the value is
        /// written one byte at address 7.
        /// </summary>
        private readonly int _UPDATA = 9;

        public UpdateFRAM_Rev()
        {
            this.mFramData = new BeltaRex.SysData.Data.FramData();
            this.mFramSheet = new BeltaRex.SysRead.FramSheet();
        }

        /// <summary>
        /// Does nothing when framRev is 9 or more. Write results are not checked, and exceptions
        /// are not caught, so a failure after the header writes leaves revision 9 stored with later
        /// steps missing.
        /// </summary>
        public void Updatedata(int framRev, int somboardNumber, int baseboardNumber, SysInfo sysInfo)
        {
            {
                // The header values are written first, before any revision sheet is applied.
                if (framRev < _UPDATA)
                {
                    //Update rev
                    this.mFramData.Write(_FRAM4_TOTAL_SIZE, FramByte.TWO, 2);
                    this.mFramData.Write(_UPDATA, FramByte.ONE, 7);

                    this.mFramData.Write(18, FramByte.ONE, 583);

                    //Decode data into FRAM
                    if (framRev == 1)
                    {
                        // Each branch applies the sheets for every revision after framRev, at
                        // fixed start addresses. Revision 1 starts with the Rev2 sheet at 921, and
                        // each higher branch drops the leading sheets. A framRev of 0 or below
                        // matches no branch and applies no sheets.
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev2(), 921);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev3(), 959);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev4(), 1073);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev5(), 1109);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev6and7(), 1212);
                        // The serial-number block at 1381 is built from sysInfo rather than taken
                        // from mFramSheet.
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 2)
                    {
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev3(), 959);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev4(), 1073);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev5(), 1109);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev6and7(), 1212);
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 3)
                    {
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev4(), 1073);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev5(), 1109);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev6and7(), 1212);
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 4)
                    {
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev5(), 1109);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev6and7(), 1212);
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 5)
                    {
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev6and7(), 1212);
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 6 || framRev == 7)
                    {
                        mFramData.DecodeFRAMDataandWriteToFile(this.UpdateSystemSerialNumber(sysInfo), 1381);
                        mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetUpdateC2Rev9(), 1421);
                    }
                    else if (framRev == 8)
                    {
                        //do nothing
                    }

                    // Written for every revision that reaches this point, including 8 and values
                    // below 1.
                    mFramData.DecodeFRAMDataandWriteToFile(this.mFramSheet.GetENDOfFram(), 1419);

                    // Only boards updated from revision 2, 3 or 4 get this byte cleared.
                    if (framRev == 4 || framRev == 3 || framRev == 2)
                    {
                        // Clears the byte at 0x0458 for SOM boards numbered below 86, except 21,
                        // 69 and 70. For example, 50 is cleared, while 69 and 90 are not.
                        if (somboardNumber < 86 && somboardNumber != 21 && somboardNumber != 70 && somboardNumber != 69)
                            mFramData.Write(0, FramByte.ONE, 0x0458);
                    }

                    //Write Limits
                    mFramData.Write(500, FramByte.TWO, 0x04C1);
                    // Ten two-byte values fill 0x04C1 to 0x04D3 in order; the pattern rule
                    // follows.
                    mFramData.Write(1168, FramByte.TWO, 0x04C3);
                    mFramData.Write(370, FramByte.TWO, 0x04C5);
                    mFramData.Write(2096, FramByte.TWO, 0x04C7);
                    mFramData.Write(270, FramByte.TWO, 0x04C9);
                    mFramData.Write(2736, FramByte.TWO, 0x04CB);
                    mFramData.Write(170, FramByte.TWO, 0x04CD);
                    mFramData.Write(3376, FramByte.TWO, 0x04CF);
                    mFramData.Write(85, FramByte.TWO, 0x04D1);
                    mFramData.Write(3905, FramByte.TWO, 0x04D3);

                    // CC1/CC1 MUX Default setting 
                    mFramData.Write(0x56, FramByte.ONE, 0x01D0);

                    // Five two-byte values at 0x01D1, 0x01D5, 0x01D9, 0x01DD and 0x01E1, spaced 4
                    // apart. UpdateOffsetValues writes its values into the addresses between
                    // these, starting at 0x01D3.
                    mFramData.Write(50, FramByte.TWO, 0x01D1);
                    mFramData.Write(90, FramByte.TWO, 0x01D5);
                    mFramData.Write(120, FramByte.TWO, 0x01D9);
                    mFramData.Write(150, FramByte.TWO, 0x01DD);
                    mFramData.Write(200, FramByte.TWO, 0x01E1);

                    // Base boards 51 through 203 inclusive get the first table and all others get
                    // the second. The first value of each pair is the same in both tables, while
                    // the second values differ.
                    if (baseboardNumber >= 51 && baseboardNumber <= 203)
                    {
                        mFramData.Write(0, FramByte.TWO, 0x0249);
                        mFramData.Write(9, FramByte.TWO, 0x024B);                      

                        mFramData.Write(5, FramByte.TWO, 0x024D);
                        mFramData.Write(28, FramByte.TWO, 0x024F);

                        mFramData.Write(25, FramByte.TWO, 0x0251);
                        mFramData.Write(124, FramByte.TWO, 0x0253);

                        mFramData.Write(35, FramByte.TWO, 0x0255);
                        mFramData.Write(174, FramByte.TWO, 0x0257);

                        mFramData.Write(50, FramByte.TWO, 0x0259);
                        mFramData.Write(248, FramByte.TWO, 0x025B);
                    }
                    else
                    {
                        mFramData.Write(0, FramByte.TWO, 0x0249);
                        mFramData.Write(29, FramByte.TWO, 0x024B);                        

                        mFramData.Write(5, FramByte.TWO, 0x024D);
                        mFramData.Write(82, FramByte.TWO, 0x024F);

                        mFramData.Write(25, FramByte.TWO, 0x0251);
                        mFramData.Write(372, FramByte.TWO, 0x0253);

                        mFramData.Write(35, FramByte.TWO, 0x0255);
                        mFramData.Write(523, FramByte.TWO, 0x0257);

                        mFramData.Write(50, FramByte.TWO, 0x0259);
                        mFramData.Write(744, FramByte.TWO, 0x025B);
                    }

                    // Runs last, and its return value is ignored.
                    this.Gen2NoiseUpdate();

                }
            }

        }

        /// <summary>
        /// Needs more than 11 noise calibration entries. When entry 9 is at most 220 and entry 11
        /// is not 1, it writes 240 at 883 and 1 at 885, shows a message and returns true; otherwise
        /// it writes nothing and returns false. For example, entry 9 = 200 and entry 11 = 0
        /// triggers the write, while entry 9 = 230 does not.
        /// </summary>
        public bool Gen2NoiseUpdate()
        {
            bool isreceived = false;

            if (PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData.Count > 11)
            {
                if (PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[9] <= 220)
                {
                    if (PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[11] != 1)
                    {
                        this.mFramData.Write(240, FramByte.ONE, 883);
                        this.mFramData.Write(1, FramByte.ONE, 885);

                        FWAppObj.FWHost.ShowMessage(string.Empty, string.Empty, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, strMessage: "System update 2 is in progress");

                        return true;
                    }
                }
            }

            return isreceived;
        }

        /// <summary>
        /// Indexes are taken relative to k = (int)FRAM_ID.GROUP1_DAC. When entry 64 - k exists and
        /// is not 1, it shows a message, writes 1 at 889, then writes three noise tolerances at 886
        /// to 888.
        /// </summary>
        public bool Gen2NoiseUpdate_V2()
        {
            bool isreceived = false;
            FRAM_ID updateNoiseValue = FRAM_ID.GROUP1_DAC;

            if (PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData.Count > (64 - (int)updateNoiseValue))
            {
                int updateVal = PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[64 - (int)updateNoiseValue];
                if (updateVal != 1)
                {
                    // The message is shown before any write is done.
                    FWAppObj.FWHost.ShowMessage(string.Empty, string.Empty, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, strMessage: "System update 3 is in progress");
                    isreceived = true; // Flag is set when upgrade is needed

                    this.mFramData.Write(1, FramByte.ONE, 889);

                    if (PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData.Count > (49 - (int)updateNoiseValue))
                    {
                        //Set Noise Tolerance -Must add 7 to make it greater than 6
                        int noiseFilter = 7 +  PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[49 - (int)updateNoiseValue]; // 10mV Step
                        // An entry of 3 stores 10 here, and the third tolerance adds 6 instead of
                        // 7.
                        this.mFramData.Write(noiseFilter, FramByte.ONE, 886);
                        
                        noiseFilter = 7 + PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[50 - (int)updateNoiseValue]; // 10mV Step
                        this.mFramData.Write(noiseFilter, FramByte.ONE, 887);
                        
                        noiseFilter = 6 + PD_Helper.BoardCaliData.NoiseCalData.NoiseCalData[51 - (int)updateNoiseValue]; // 30mV Step
                        this.mFramData.Write(noiseFilter, FramByte.ONE, 888);
                    }
                    else isreceived = false;

                }
            }

            return isreceived;
        }

        /// <summary>
        /// Each cable is checked on its own. A VBUS resistance other than 114 gets 114 written as
        /// two bytes at 996 for cable 1 or 1002 for cable 2, with one message per write. Returns
        /// true if either was written, so when both differ the user sees two messages.
        /// </summary>
        public bool UpdateBRIVATRA_SPL_Cable_IR_Drop_Values() 
        {
            bool isreceived = false;
            
            if (PD_Helper.BoardCaliData.CableIRDropCalibration.Cable1_VBUS_IR_Drop_Resistance != 114) // 0.114 Ohm;
            {
                isreceived = true; //if cable data corrupted by older rev then reset then write it to media
                this.mFramData.Write(114, FramByte.TWO, 996); 
                FWAppObj.FWHost.ShowMessage(string.Empty, string.Empty, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, strMessage: "System update 4 is in progress");
            }

            if (PD_Helper.BoardCaliData.CableIRDropCalibration.Cable2_PB_VBUS_IR_Drop_Resistance != 114) // 0.114 Ohm;
            {
                isreceived = true; //if cable data corrupted by older rev then reset then write it to media
                this.mFramData.Write(114, FramByte.TWO, 1002);
                FWAppObj.FWHost.ShowMessage(string.Empty, string.Empty, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information, strMessage: "System update 4 is in progress");
            }
            
            return isreceived;
        }

        /// <summary>
        /// Builds a sheet for the block at 1381 as pipe-separated, comma-separated records. In the
        /// first six records, each address is the previous one plus its size, for example 1384 + 2
        /// = 1386. The five identity values come from sysInfo. With a null sysInfo, the fixed Rev8
        /// sheet is used instead.
        /// </summary>
        private string UpdateSystemSerialNumber(SysInfo sysInfo)
        {
            SysInfo someSysInfo = sysInfo;

            if (sysInfo != null)
            {
                return "BLOCK_START,1381,2,0A0A,,0" + "|" +
                       "BLOCK_ID,1383,1,19,Block ID 19: Serial Number block [ Fixed during Production],0" + "|" +
                       $"FIX_SYSTEM_SERIAL_NUMBER,1384,2,{someSysInfo.SysSerialNumber},Serial Number of System,0" + "|" +
                       $"FIX_SOM_BOARD_NUMBER,1386,2,{someSysInfo.SOM_SerialNumber},Serial Numebr of SOM board,0" + "|" +
                       $"FIX_SOM_BOARD_REV,1388,1,{someSysInfo.SOM_Revision},SOM Board Revision,0" + "|" +
                       $"FIX_BASE_BOARD_NUMBER,1389,2,{someSysInfo.BaseBoard_SerialNumber},Serial Numebr of Base Board,0" + "|" +
                       $"FIX_BASE_BOARD_REV,1391,1,{someSysInfo.BaseBoard_Revision},Revision Number of Base Board,0" + "|" +
                       "Reserved,1398,10,0,Reserved,0" + "|" +
                       "Reserved,1408,10,0,Reserved,0" + "|" +
                       "DILIMTER,1418,1,;,,1";

            }
            else
            {
                return this.mFramSheet.GetUpdateC2Rev8();
            }       
        }
    }

    #region SystemInfo

    /// <summary>
    /// Holds board identity, license and calibration details. Only the serial numbers and revisions
    /// are read by UpdateSystemSerialNumber.
    /// </summary>
    public class SysInfo
    {
        public SysInfo()
        {
            this.IDN = "";
            this.SysSerialNumber = 0;
            this.SOM_SerialNumber = 0;
            this.SOM_Revision = 0;
            this.BaseBoard_SerialNumber = 0;
            this.BaseBoard_Revision = 0;
            this.SnifferBoard_Number = 0;
            this.SnifferBoard_Revision = 0;
            this.SnifferBoard_Revision = 0;
            this.License = 0;
            this.Usage = 0;
            this.NAME = "";
            this.TEMP_LICENSE = 0;
            this.License_Start_Date = 0;
            this.License_Start_Month = 0;
            this.License_Start_Year = 0;
            this.License_End_Date = 0;
            this.License_End_Month = 0;
            this.License_End_Year = 0;
            this.License_LastRun_Date = 0;
            this.License_LastRun_Month = 0;
            this.License_LastRun_Year = 0;

            // Status reads as a read error until a caller sets it. The DateTime fields and
            // MfrLocation keep their default values.
            this.calibStatus = CalibrationStatus.CalibrationReadError;
        }

        public string IDN;
        public int SysSerialNumber;
        public int SOM_SerialNumber;
        public int SOM_Revision;

        public int BaseBoard_SerialNumber;
        public int BaseBoard_Revision;

        public int SnifferBoard_Number;
        public int SnifferBoard_Revision;

        public DateTime Manufacturing_Date;
        public ManufacturingLocation MfrLocation;

        public DateTime Calibration_Date;
        public DateTime Calibration_Due;

        public int License = 0;
        public int Usage = 0;
        public string NAME;

        public int TEMP_LICENSE;
        public int License_Start_Date;
        public int License_Start_Month;
        public int License_Start_Year;
        public int License_End_Date;
        public int License_End_Month;
        public int License_End_Year;
        public int License_LastRun_Date;
        public int License_LastRun_Month;
        public int License_LastRun_Year;

        public CalibrationStatus calibStatus;
    }

    #endregion
}
