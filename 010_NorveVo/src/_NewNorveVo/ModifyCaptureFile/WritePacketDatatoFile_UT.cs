/*
 * Appends captured messages to the two files that ReadPacketDatafromFile_UT reads back: for each
 * message, a 10-byte metadata record plus its raw bytes in the packet file. Messages collect in
 * CClineFiledata. FlushDatatoFileinIntervals writes once more than 20 are pending, while
 * FlushdatatoFile and WriteEnddatatoFile write whatever is pending. prevPktCount marks how many
 * messages are already on disk. The static iprevpktlen and imsgCount carry the running byte offset
 * and message number across instances until Resetpreviousdata clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaDex;
using System.IO;
using AppFrameWork;

namespace NorveVo.ModifyCaptureFile
{
    /// <summary>
    /// Class writing packet data into the files
    /// </summary>
    public class WritePacketDatatoFile_UT
    {
        private static string strmetaDataFileloc = "";
        /// <summary>
        /// These counters are static and shared by every instance; the constructor deletes the
        /// files but leaves them unchanged, and only Resetpreviousdata sets them back to 0.
        /// </summary>
        private static int imsgCount = 0;
        private static object fileLock = new object();
        private static int iprevpktlen = 0;

        #region public var
        /// <summary>
        /// Stores the packets messsages
        /// </summary>
        public CClinerawdata<PDMessageStSpCwInd> CClineFiledata
        {
            get
            {
                return CClinedatalst;
            }
            set
            {
                CClinedatalst = value;
            }

        }

        /// <summary>
        /// to store the previous packet count
        /// </summary>
        public int prevPktCount = 0;

        /// <summary>
        /// Location of packet data file
        /// </summary>
        public static string strpktDataFileloc = "";
        #endregion


        #region private var
        private List<byte> m_metadata = null;
        private System.IO.FileStream metadataStream = null;
        private System.IO.FileStream pktDataStream = null;
        private CClinerawdata<PDMessageStSpCwInd> CClinedatalst = null;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public WritePacketDatatoFile_UT()
        {
            prevPktCount = 0;
            strmetaDataFileloc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\mdata.gdat";
            strpktDataFileloc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\pktdata.gpkt";
            DeletFilesifExits();
            CClinedatalst = new CClinerawdata<PDMessageStSpCwInd>();
            m_metadata = new List<byte>();

        }

        #region events

        /// <summary>
        /// Function called on event of packet addition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_PDmessagesRawdata_OnAdd(object sender, EventArgs e)
        {
            FlushDatatoFileinIntervals();
        }
        #endregion

        /// <summary>
        /// Function to flush data to file forcefully
        /// </summary>
        public void FlushdatatoFile()
        {
            WritedatatoFile();
        }

        /// <summary>
        /// Function to wirte to file when the count is grater than the preivous count
        /// </summary>
        public void FlushDatatoFileinIntervals()
        {
            // More than 20 new messages are needed: with prevPktCount 0, a count of 21 triggers a
            // write and 20 does not.
            if (CClinedatalst.Count - prevPktCount > 20)
            {
                WritedatatoFile();
            }
        }

        /// <summary>
        /// Function to write packetdata to file
        /// </summary>
        private void WritedatatoFile()
        {
            lock (fileLock)
            {
                int iFourByteLen = 4;

                using (System.IO.FileStream fs = new System.IO.FileStream(strmetaDataFileloc, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    using (System.IO.FileStream pktfs = new System.IO.FileStream(strpktDataFileloc, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                    {
                        // Only messages added since the last write are appended; prevPktCount is
                        // then moved to the list count, so they are not written twice.
                        for (int Ind = prevPktCount; Ind < CClinedatalst.Count; Ind++)
                        {
                            ////meta data writing
                            fs.Write(getmetaDatabytes(false, (iprevpktlen + 1), 0), 0, iFourByteLen);  ///4byte index
                            fs.Write(getmetaDatabytes(true, 0, CClinedatalst[Ind].iCodeWordIndex), 0, 2);  ///2 byte cords
                            Byte[] tempary = getmetaDatabytes(false, imsgCount, 0); ///4byte index
                            // Example: port 2 gives 2 << 6 = 0x80, which the reader's shift by 30
                            // returns as port 2; only the low three bytes of imsgCount are kept.
                            tempary[iFourByteLen - 1] = (byte)((CClinedatalst[Ind].iPortInd & 3) << 6);  /// 2bit port ind
                            fs.Write(tempary, 0, iFourByteLen);
                            imsgCount = imsgCount + 1;

                            /// write pkt file
                            Byte[] bytestowrite = CClinedatalst[Ind].Rawdatalst.ToArray();
                            // An empty raw list only logs with a popup; its metadata record is
                            // still written and the offset does not advance.
                            if (bytestowrite.Length == 0)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LogAndPopup, "Raw data list in Packet data is missing");
                            }
                            pktfs.Write(bytestowrite, 0, bytestowrite.Length);
                            iprevpktlen = iprevpktlen + (Int32)bytestowrite.Length;
                        }

                        prevPktCount = CClinedatalst.Count;

                        // CloseFile acts on the metadataStream and pktDataStream fields; the two
                        // streams opened here are closed by their using blocks.
                        CloseFile();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 4 little-endian bytes of iprevLoc, or, when IsCordwordInd is true, the 2
        /// little-endian bytes of icordword; for example, 300 becomes 2C 01 00 00.
        /// </summary>
        private byte[] getmetaDatabytes(bool IsCordwordInd, int iprevLoc = 0, int icordword = 0)
        {
            Byte[] mData = new Byte[4];
            if (IsCordwordInd == false)
            {
                mData[0] = (byte)(iprevLoc & 0xFF);
                mData[1] = (byte)((iprevLoc >> 8) & 0xFF);
                mData[2] = (byte)((iprevLoc >> 16) & 0xFF);
                mData[3] = (byte)((iprevLoc >> 24) & 0xFF);
            }
            else
            {
                mData = new Byte[2];
                mData[0] = (byte)(icordword & 0xFF);
                mData[1] = (byte)((icordword >> 8) & 0xFF);
            }
            return mData;
        }

        /// <summary>
        /// Function to create the filestreams
        /// </summary>
        private void CreateDataFiles()
        {
            metadataStream = new FileStream(strmetaDataFileloc, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            pktDataStream = new FileStream(strpktDataFileloc, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// Function to delete files present if any
        /// </summary>
        public void DeletFilesifExits()
        {
            // prevPktCount and the list are reset only when both deletes succeed; if a delete
            // throws, for example because a file is open, only a console message is written.
            try
            {
                if (System.IO.File.Exists(strmetaDataFileloc))
                    System.IO.File.Delete(strmetaDataFileloc);
                if (System.IO.File.Exists(strpktDataFileloc))
                    System.IO.File.Delete(strpktDataFileloc);
                prevPktCount = 0;
                CClinedatalst = new CClinerawdata<PDMessageStSpCwInd>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(@"Error while deleting file");
            }
        }
        /// <summary>
        /// FUnction to close all open files
        /// </summary>
        public void CloseFile()
        {
            if (metadataStream != null && metadataStream.CanWrite)
                metadataStream.Close();
            if (pktDataStream != null && pktDataStream.CanWrite)
                pktDataStream.Close();
        }

        /// <summary>
        /// function to write end data to file and close
        /// </summary>
        public void WriteEnddatatoFile()
        {
            // Writes every pending message regardless of the 20-message threshold, then closes.
            FlushdatatoFile();
            CloseFile();
        }

        /// <summary>
        /// Function to reset the previousData
        /// </summary>
        public static void Resetpreviousdata()
        {
            // Call this before a new capture so offsets start at 1 and message numbers at 0 again;
            // the paths are also rebuilt from AppDataFolder.
            iprevpktlen = 0;
            imsgCount = 0;
            strmetaDataFileloc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\mdata.gdat";
            strpktDataFileloc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\pktdata.gpkt";
        }
    }
}
