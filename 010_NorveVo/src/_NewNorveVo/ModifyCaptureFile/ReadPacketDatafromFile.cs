/*
 * Loads a capture stored as two files, a metadata file of 10-byte records and a packet file of raw
 * bytes, and turns it into decoded messages. ReadFile calls ReadMetadata to fill CClineraw, then
 * ReadPacketdata, which loads the whole packet file into RawdataQueue and calls DecodePacketData.
 * DecodePacketData splits the bytes into messages at a marker pattern and tags each one with a
 * port index taken from CClineraw in order. It then rebuilds objdecodeEng and runs every message
 * through it.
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
    /// Class for reading meta and packet data in the traffic files
    /// </summary>
    public class ReadPacketDatafromFile_UT
    {

        /// <summary>
        /// Static, so file reads are serialised across every instance of this class;
        /// WritePacketDatatoFile_UT locks a separate object of its own.
        /// </summary>
        private static object fileLock = new object();

        #region Public Objects
        /// <summary>
        /// Stores the decoding Engine
        /// </summary>
        public PDmessageDecodeEngine DecodeEngine
        {
            get
            {
                return objdecodeEng;
            }
        }
        #endregion

        #region Objects
        /// <summary>
        /// Location for the summary file
        /// </summary>
        public string StrMetaFileLoc = "";
        /// <summary>
        /// Location for the packet file
        /// </summary>
        public string StrPktFileLoc = "";
        /// <summary>
        /// Decode Eng to decode the packets
        /// </summary>
        public PDmessageDecodeEngine objdecodeEng = null;
        /// <summary>
        /// Metadata records in file order; DecodePacketData takes port indices from it by position,
        /// so it must be filled before decoding.
        /// </summary>
        private List<CClineMetaData> CClineraw = null;
        /// <summary>
        /// Number of bytes read from the packet file at a time
        /// </summary>
        private long packetDataReadbytesFequency = 10 * 1024;
        /// <summary>
        /// Number of packets to read at a time
        /// </summary>
        private int Packetfrequency = 1000;
        /// <summary>
        /// rawdata
        /// </summary>
        private CClineQueuebyteArr<byte> RawdataQueue = null;

        /// <summary>
        /// decoded packets data
        /// </summary>
        public CClinerawdata<PDMessageStSpCwInd> decodedpktData = null;
        #endregion

        #region variables
        private int _CClineReadind = 0;
        private int _CClinestartind = 0;
        private int _CClinestopind = 0;

        /// <summary>
        /// Running total of decoded messages, increased at the end of every DecodePacketData call
        /// and not reset anywhere in this class.
        /// </summary>
        private int iPacketread = 0;
        public int CClineMsglistCount = 0;
        internal int idisplayedmsgsMin = 0, idisplayedmsgsMax = 0;
        #endregion
        /// <summary>
        /// Consturctor
        /// </summary>
        public ReadPacketDatafromFile_UT()
        {
            // ReadFile rebuilds both paths as well, so a change to AppDataFolder after
            // construction is picked up on the next read.
            StrMetaFileLoc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\mdata.gdat";
            StrPktFileLoc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\pktdata.gpkt";

            objdecodeEng = new PDmessageDecodeEngine(1);
            CClineraw = new List<CClineMetaData>();
            RawdataQueue = new CClineQueuebyteArr<byte>();
            decodedpktData = new CClinerawdata<PDMessageStSpCwInd>();
        }

        /// <summary>
        /// Function to read the files
        /// </summary>
        /// <param name="imsgInd"></param>
        public void ReadFile(int imsgInd)
        {

            StrMetaFileLoc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\mdata.gdat";
            StrPktFileLoc = AppFrameWork.FWAppObj.FWHost.AppDataFolder + @"SignalFiles\pktdata.gpkt";

            // Metadata must be loaded before packet data, because decoding reads port indices from
            // CClineraw.
            ReadMetadata();
            ReadPacketdata();
            CClineMsglistCount = CClineraw.Count;
        }

        /// <summary>
        /// Function to Read meta data
        /// </summary>
        public void ReadMetadata()
        {
            // The list is cleared only when the file exists; if it is missing, CClineraw keeps the
            // records from the previous read and only a log line is written.
            lock (fileLock)
            {
                if (System.IO.File.Exists(StrMetaFileLoc))
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(StrMetaFileLoc, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        CClineraw.Clear();
                        if (fs.Length > 0)
                        {
                            Byte[] dmetadata = new Byte[fs.Length];
                            fs.Seek(0, System.IO.SeekOrigin.Begin);
                            // The whole file length is requested in one Read call, and the buffer
                            // is then decoded as 10-byte records.
                            fs.Read(dmetadata, 0, dmetadata.Length);
                            fs.Close();
                            Decodemetadata(dmetadata);
                        }
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LogOnly, "ReadMetadata() -->> mdata.gdat is not found");
                }

            }
        }

        /// <summary>
        /// Functin to read the packet data
        /// </summary>
        public void ReadPacketdata()
        {
            long lminindex = 0, lmaxindex = 0;
            _CClinestartind = 0;
            // GetReadindexMinandmax always returns 0 as the minimum and the packet file length, or
            // 0 if the file is missing, as the maximum, so the block below reads the entire file.
            GetReadindexMinandmax(out lminindex, out lmaxindex);


            // An empty or missing packet file gives lmaxindex 0, which skips reading and instead
            // clears the engine's total message list, dropping earlier messages.
            if (lminindex >= 0 && lmaxindex > 0)
            {
                lock (fileLock)
                {
                    if (System.IO.File.Exists(StrPktFileLoc))
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(StrPktFileLoc, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            // With lminindex 0 this is the length plus one: for a 500-byte file,
                            // 500 - (0 - 1) = 501, which the next check caps to 500.
                            packetDataReadbytesFequency = (lmaxindex) - (lminindex - 1);
                            if (fs.Length < packetDataReadbytesFequency)
                                packetDataReadbytesFequency = fs.Length;
                            Byte[] dpktdata = new Byte[packetDataReadbytesFequency];
                            fs.Seek(lminindex, System.IO.SeekOrigin.Begin);
                            fs.Read(dpktdata, 0, dpktdata.Length);
                            fs.Close();
                            // Clearing the queue and resetting its Index before filling makes each
                            // read replace the previous contents instead of appending to them.
                            RawdataQueue.Clear();
                            RawdataQueue.Index = 0;
                            RawdataQueue.EnqueueRange(dpktdata.ToList());
                            DecodePacketData();
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LogOnly, "ReadMetadata() -->> pktdata.gpkt is not found");
                    }
                }
            }
            else
            {
                if (objdecodeEng != null)
                {
                    if (objdecodeEng.m_TotalMessageList != null)
                    {
                        objdecodeEng.m_TotalMessageList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Function to decode the packetdata
        /// </summary>
        public void DecodePacketData()
        {
            try
            {
                if (Packetfrequency > CClineraw.Count)
                    Packetfrequency = CClineraw.Count;
                decodedpktData.Clear();
                bool UsemetaData = false;
                if (UsemetaData)
                {
                    for (int i = _CClinestartind; i < CClineraw.Count; i++)
                    {
                        int istart = CClineraw[i].iPacketBytestartInd;
                        int iend = (int)(istart) + (int)(CClineraw[i].icordwordind) + 31;
                        PDMessageStSpCwInd msg = new PDMessageStSpCwInd(CClineraw[i].icordwordind);
                        msg.iMsgInd = CClineraw[i].imsgInd;
                        msg.iPortInd = (byte)CClineraw[i].iportInd;
                        if (RawdataQueue.Count > 0)
                        {
                            msg.Rawdatalst.AddRange(RawdataQueue.DequeueRange(iend - istart));
                            decodedpktData.Add(msg);
                        }
                    }
                }
                else
                {
                    // With fewer than 10 bytes no messages are built; the return still runs the
                    // finally block, which replaces objdecodeEng with a fresh engine over an empty
                    // result.
                    if (RawdataQueue.Count < 10)
                    {
                        return;
                    }
                    bool bisbghduetomutliticif = false;
                    // A new collection is assigned here, so a reference to decodedpktData taken
                    // before the call does not see the new results; read the field again after
                    // each call.
                    decodedpktData = new CClinerawdata<PDMessageStSpCwInd>();
                    int ico = 0, iPrevInd = 0, iBghMsgind = 0, loopend = 0, ibghendind = 0;
                    loopend = RawdataQueue.Count;
                    for (int i = iPrevInd; i < loopend; i++)
                    {
                        // Each 0xFF byte is a candidate marker. The bounds test needs a byte
                        // before it and more than iExpLen_CW_to_EndofTimestamp bytes after it, so
                        // candidates too near either end are skipped.
                        if (RawdataQueue[i] == 0xFF)
                        {
                            if (i > 0 & i + SelvaDex.UsbPDHelper.iExpLen_CW_to_EndofTimestamp < loopend
                                )
                            {
                                string Sbin = @"011111111111111110";
                                string sfullcw = "";
                                int icws = 2, icwdetailslen = 16, icrclen = 8, ictrlen = 4;
                                UInt32 k = 0, l = 0, m = 0;
                                // The 32-digit bit string is built from bytes i-1, i, i+1 and i+2,
                                // each written as 8 binary digits. The three neighbours first go
                                // through ReverseNumber at width 8. This lets Contains find the
                                // 18-digit Sbin pattern across byte boundaries.
                                k = HelperC2Lib.ReverseNumber(RawdataQueue[i - 1], 8);
                                l = HelperC2Lib.ReverseNumber(RawdataQueue[i + 1], 8);
                                m = HelperC2Lib.ReverseNumber(RawdataQueue[i + 2], 8);
                                sfullcw = sfullcw + Convert.ToString(k, 2).PadLeft(8, '0');
                                sfullcw = sfullcw + Convert.ToString(RawdataQueue[i], 2).PadLeft(8, '0');
                                sfullcw = sfullcw + Convert.ToString(l, 2).PadLeft(8, '0');
                                sfullcw = sfullcw + Convert.ToString(m, 2).PadLeft(8, '0');
                                int iportInd = 0;
                                // ico walks CClineraw in order and advances once for every
                                // candidate that passes the bounds test, whether or not the
                                // pattern matches. Once ico reaches Count - 1, or the list is
                                // empty, the port index stays 0.
                                if (CClineraw != null && CClineraw.Count > 0)
                                {
                                    if (CClineraw.Count - 1 > ico)
                                    {
                                        iportInd = CClineraw[ico].iportInd;
                                        ico = ico + 1;
                                    }
                                }
                                if (sfullcw.Contains(Sbin))
                                {
                                    // A message ends 30 bytes past the marker (2 + 16 + 8 + 4) and
                                    // starts where the previous one ended. Example: a first match
                                    // at i = 5 gives iend 35, code word index (5 - 1) - 0 = 4 and
                                    // bytes 0 to 35. A next match at i = 50 gives iend 80, index
                                    // 49 - 35 = 14 and bytes 35 to 80.
                                    int iend = i + icws + icwdetailslen + icrclen + ictrlen;
                                    // The first match sets bisbghduetomutliticif; later matches
                                    // build the same message after a positive-length check.
                                    if (bisbghduetomutliticif)
                                    {
                                        if ((iend - ibghendind) > 0)
                                        {
                                            PDMessageStSpCwInd msg = new PDMessageStSpCwInd((i - 1) - ibghendind);
                                            msg.Rawdatalst.AddRange(SelvaDex.UsbPDHelper.GetRawbytes(ibghendind, iend, RawdataQueue));
                                            msg.iPortInd = (byte)iportInd;
                                            decodedpktData.Add(msg);
                                            iBghMsgind = iend;
                                        }
                                    }
                                    else
                                    {
                                        PDMessageStSpCwInd msg = new PDMessageStSpCwInd((i - 1) - ibghendind);
                                        msg.Rawdatalst.AddRange(SelvaDex.UsbPDHelper.GetRawbytes(ibghendind, iend, RawdataQueue));
                                        bisbghduetomutliticif = true;
                                        msg.iPortInd = (byte)iportInd;
                                        decodedpktData.Add(msg);
                                        iBghMsgind = iend;
                                    }
                                    ibghendind = iend;
                                    // Moving i to iend means the loop's increment resumes scanning
                                    // after the matched message, so its inner bytes are not tested
                                    // as new candidates.
                                    i = iend;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {


            }
            finally
            {
                // This runs on every path, including the early return and any exception discarded
                // by the catch above. It resets the static plot index, replaces the engine and
                // fills each message's msgDesc from DecodeCClineInfo between DecodeStart and
                // DecodeEnd.
                PDmessageDecodeEngine.m_plotind = 0;
                objdecodeEng = new PDmessageDecodeEngine(1);
                bool bresult = false;

                objdecodeEng.AuxDecodeEngine.DecodeStart();
                objdecodeEng.DPAUXLicenseState = true;
                objdecodeEng.DPFailStatusUpdated = false;
                for (int i = 0; i < decodedpktData.Count; i++)
                {
                    decodedpktData[i].msgDesc = objdecodeEng.DecodeCClineInfo(decodedpktData[i], out bresult);

                }
                objdecodeEng.AuxDecodeEngine.DecodeEnd();

                iPacketread += decodedpktData.Count;
            }
        }



        /// <summary>
        /// Functin to read the packet data
        /// </summary>
        public void DecodePacketDataOffline()
        {
            try
            {

            }
            catch (Exception ex)
            {

            }
        }



        /// <summary>
        /// Function to decode the metadata
        /// </summary>
        /// <param name="dmetaData"> has the bytes of the meta data</param>
        public void Decodemetadata(Byte[] dmetaData)
        {
            // for each meta data info append to the list
            for (int i = 0; i < dmetaData.Length; i = i + 10)
            {
                // Each record is 10 little-endian bytes: bytes 0-3 hold the start offset in the
                // packet file, bytes 4-5 the code word index, and bytes 6-9 a 30-bit value with
                // the port index in the top two bits. The loop steps by 10 and expects the length
                // to be a multiple of 10.
                int isindcs = (dmetaData[i]) | (dmetaData[i + 1] << 8) | (dmetaData[i + 2] << 16) | (dmetaData[i + 3] << 24);
                Int16 icwind = (Int16)((dmetaData[i + 4]) | (dmetaData[i + 5] << 8));
                int istmpvl = (dmetaData[i + 6]) | (dmetaData[i + 7] << 8) | (dmetaData[i + 8] << 16) | (dmetaData[i + 9] << 24);
                // Example: bytes 6-9 of 05 00 00 80 give 0x80000005, a negative int. The
                // arithmetic shift yields -2, and masking with 0x03 gives port 2, while the next
                // line's mask leaves 5.
                int iportind = ((istmpvl >> 30) & 0x03);
                istmpvl = istmpvl & 0x3FFFFFFF;
                CClineraw.Add(new CClineMetaData(isindcs, icwind, istmpvl, iportind));
            }

        }


        /// <summary>
        /// FUnction to get read indexes
        /// </summary>
        /// <param name="lminindex"></param>
        /// <param name="lmaxindex"></param>
        public void GetReadindexMinandmax(out long lminindex, out long lmaxindex)
        {
            // Both outputs start at 0. The minimum is never changed, and the maximum becomes the
            // packet file length only when the file exists.
            lminindex = 0;
            lmaxindex = 0;
            if (System.IO.File.Exists(StrPktFileLoc))
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(StrPktFileLoc, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    lmaxindex = fs.Length;
                }
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LogOnly, "GetReadindexMinandmax -->>pktdata.gpkt is not existing");
            }
        }

        /// <summary>
        /// Function to get Signalmask
        /// </summary>
        /// <returns></returns>
        public List<PDMessage> GetCCLineData_SignalMask()
        {
            List<PDMessage> objMsgListTobeDispayed = new List<PDMessage>();
            try
            {
                // If the engine call throws, including when objdecodeEng is null, the method
                // returns null rather than an empty list, so callers must check for null.
                objMsgListTobeDispayed = objdecodeEng.GetCCLineData_SignalMask();
            }
            catch (Exception ex)
            {
                objMsgListTobeDispayed = null;
            }
            return objMsgListTobeDispayed;
        }
    }

}
