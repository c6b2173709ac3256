/*
 * Collects captured line bytes, cuts them into segments at framing marks and passes the segments
 * to a PDmessageDecodeEngine, whose message lists it then logs, compares and browses. Bytes enter
 * m_RawDataList from framed hardware chunks (also appended to a capture file), from ready byte
 * blocks or from a file. DecodeCClineData scans from m_iChunkStInd, and that index and
 * m_iPrevMsgStartInd persist between calls, so each pass resumes where the last one stopped and a
 * partial segment waits for more data. The decoded lists feed the CSV and protocol logs, a
 * sniffer-versus-tester comparison and a filtered next/previous cursor. ResetMessageDetails clears
 * the indices and the lists together.
 */
using AppFrameWork;
using NorveVo;
using SelvaDex;
using Brivatra.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace BeltaRex
{
    public class CClineStreamerData
    {
        #region PS_MESSAGES
        private int m_TotalPacketCount = 0;
        /// <summary>
        /// Set to m_RawDataList.Count at the start of each decode pass; the scan stops there.
        /// </summary>
        public int m_iChunkSpInd;
        /// <summary>
        /// Scan start inside m_RawDataList for the next decode pass. It is advanced past each
        /// accepted framing mark and kept between calls, so it must go back to zero whenever
        /// m_RawDataList is cleared.
        /// </summary>
        public int m_iChunkStInd = 0;
        public int m_iMsgIndex;
        /// <summary>
        /// Start of the segment still pending. Bytes from here on have not been handed to the
        /// engine yet; they become part of the next segment once a further framing mark is found.
        /// </summary>
        public int m_iPrevMsgStartInd = 0;
        public bool m_bAddLastChunk = true;
        /// <summary>
        /// Cleared only when AddCClineRawData rejects a chunk while m_iValidChunkCnt is zero, and
        /// set again by the next accepted chunk.
        /// </summary>
        public bool m_bEnDecode = true;

        /// <summary>
        /// Accepted chunks since the last DecodeCClineData call, which sets it back to zero.
        /// </summary>
        public int m_iValidChunkCnt = 0;

        public delegate void PushCcLinePktDelegate(PDMessage cclinePkt);
        public static event PushCcLinePktDelegate NewCClinePktEvent;

        // MSG Filter variables
        private int m_iMsgCnt = 0;
        public double m_SampleRate = 0;
        private int m_iPortIndex = 0;
        private int m_CurrentPktIndex = 0;
        private List<MsgCatagory> m_FilterData;

        #region BRIVATRA_Sniffer_Validation
        private int iMessageInd;
        private int iMsgIdInd;
        /// <summary>
        /// Set by ExtractSnifferHeaderIndex to the column whose header contains "Duration";
        /// ValidationResults reads the sniffer duration from it.
        /// </summary>
        private int DataRoleInd;
        /// <summary>
        /// Set by ExtractSnifferHeaderIndex to the column whose header contains "Delta";
        /// ValidationResults reads the sniffer delta from it.
        /// </summary>
        private int PowerRoleInd;
        /// <summary>
        /// Column whose header is exactly "Data"; SplitHeaderAndData reads the header and payload
        /// text from it.
        /// </summary>
        private int DataInd;
        private int MsgTypeInd;
        #endregion BRIVATRA_SNIFFER_VALIDATION
        #endregion PS_MESSAGES
        static CClineStreamerData()
        {
            // Registers the code-page encodings once per process so that
            // Encoding.GetEncoding("windows-1250"), used by both CSV writers, can resolve that
            // code page on .NET Core and later runtimes.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// The port index is given to the decode engine and later stamped on every segment that
        /// DecodeCClineData builds. All lists start empty and the error state is cleared, so a new
        /// instance can take data at once.
        /// </summary>
        public CClineStreamerData(int iPortInd = 0)
        {

            m_iPortIndex = iPortInd;
            m_iMsgCnt = 0;
            m_ErrorOccured = false;
            m_ErrorCnt = 0;
            LogStatus = LSADC_DataLogStatus.NONE;
            m_RawDataList = new List<byte>();
            CodewordStartInd = new List<int>();

            SnifferDetailsList = new List<string[]>();
            BRIVATRATesterList = new List<string[]>();

            m_TotalPacketCount = 0;
            objpdDecode = new PDmessageDecodeEngine(m_iPortIndex);
            CCLineFilemanagement = new WritePacketDatatoFile();
        }

        public List<PDMessage> TotalmsgList
        {
            get
            {
                // When no engine exists, returns a new empty list rather than the engine's, so
                // callers can count and index it without a null check; adding to that list changes
                // nothing.
                if (objpdDecode != null)
                    return objpdDecode.m_TotalMessageList;
                else
                    return new List<PDMessage>();
            }
        }

        /// <summary>
        /// ResetMsgCount
        /// </summary>
        public void ResetMsgCount()
        {
            m_iMsgCnt = 0;
        }

        /// <summary>
        /// Counts the checks in setFileNum that found the capture file over the size limit; nothing
        /// in this class lowers it.
        /// </summary>
        private int UndefinedFileNum = 0;

        /// <summary>
        /// Returns false, which stops AppendToFile, only when the file exists, is larger than
        /// 50,000 kB and this is at least the twentieth such oversized check. Size is bytes ×
        /// 0.001, so a 60,000,000-byte file gives 60,000 kB and adds one to UndefinedFileNum. A
        /// missing file returns true.
        /// </summary>
        private bool setFileNum(string filePath)
        {
            bool isFileExist = true;
            if (File.Exists(filePath))
            {
                FileInfo Ff = new FileInfo(filePath);
                long sizeB = Ff.Length;
                double sizekb = 1 * 0.001 * sizeB;
                if (sizekb > 50000)
                {
                    UndefinedFileNum++;
                    if (UndefinedFileNum >= 20)
                    {
                        isFileExist = false;
                    }
                }
            }
            return isFileExist;
        }


        /// <summary>
        /// FileMode.Append creates the file when it is missing and positions at its end, so
        /// successive chunks are written one after another; the stream is closed after each call.
        /// </summary>
        public static void AppendToFile(string fileToWrite, byte[] transactionBytes)
        {
            var x = Directory.GetCurrentDirectory();
            using (var stream = new FileStream(fileToWrite, FileMode.Append))
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(transactionBytes);
            }

        }
        /// <summary>
        /// On the first call after CheckPdSaveLocation is set, this makes sure the folder exists,
        /// builds the capture path as PD_Data_Folder\&lt;StreamerTimestamp&gt;.gpkt and clears the
        /// flag. That same call and every later one then fall into the second block and append to
        /// that path. The result reports that the append step was reached, even when setFileNum
        /// held the write back.
        /// </summary>
        private bool PrintRawDataToFile(byte[] RawData)
        {
            bool status = false;
            if (FWAppObj.FWHost.CheckPdSaveLocation)
            {
                CommonHelper.CheckDirectory(FWAppObj.FWHost.PD_Data_Folder);
                var defaultStreamerfileName = FWAppObj.FWHost.StreamerTimestamp;
                FWAppObj.FWHost.m_pdsaveLocation = FWAppObj.FWHost.PD_Data_Folder + @"\" + defaultStreamerfileName + ".gpkt";
                FWAppObj.FWHost.CheckPdSaveLocation = false;

            }
            if (!FWAppObj.FWHost.CheckPdSaveLocation)
            {
                byte[] bytes = RawData;
                var fileStatus = setFileNum(FWAppObj.FWHost.m_pdsaveLocation);
                if (fileStatus)
                    AppendToFile(FWAppObj.FWHost.m_pdsaveLocation, bytes);
                status = true;
            }
            return status;
        }
      
        /// <summary>
        /// AddCClineRawData
        /// </summary>
        /// <param name="chDataArr"></param>
        /// <returns></returns>
        public bool AddCClineRawData(byte[] chDataArr)
        {
            bool status = true;
            int iCount = 0;
            try
            {
                // Chunks of 8 bytes or fewer are counted as errors without reading the header.
                if (chDataArr.Length > 8)
                {
                    // Byte 0 must be 208. Bytes 1 (low) and 2 (high) give the payload length: 0x20
                    // and 0x01 give 32 + 256 = 288.
                    iCount = chDataArr[1];
                    iCount |= (chDataArr[2] << 8);
                    m_BufferReadCnt++;
                    if (iCount > 0 && (chDataArr[0] == 208))
                    {
                        m_bEnDecode = true;
                        m_iValidChunkCnt++;
                        // The payload begins 16 bytes into the chunk, after the header, and its
                        // length is capped at the configured buffer size minus those 16 bytes.
                        // With m_databuffersize 256, the 288 above is cut to 240.
                        const int iOffSet = 0x10;
                        var maxbuffersize = FWAppObj.FWHost.m_databuffersize - iOffSet;
                        if (iCount > maxbuffersize) iCount = maxbuffersize;

                        // A chunk shorter than 16 + iCount makes this indexing throw; the catch
                        // logs it and the method returns the status it had so far.
                        for (int iCnt = 0; iCnt < iCount; ++iCnt)
                        {
                            m_RawDataList.Add(chDataArr[iCnt + iOffSet]);
                        }
                        // The same payload slice goes to the capture file, so the file holds
                        // payload bytes only, without chunk headers.
                        PrintRawDataToFile(chDataArr.ToList().GetRange(iOffSet, (int)iCount).ToArray());
                        if (iCount == 0)
                        {
                            LogStatus = LSADC_DataLogStatus.INVALID_DMA_BufferCnt;
                            status = false;
                        }
                        else
                        {

                        }
                    }
                    else
                    {
                        // A rejected chunk turns decoding off only if no chunk has been accepted
                        // since the last decode pass; once one has, later bad chunks only count as
                        // errors.
                        if (m_iValidChunkCnt == 0)
                        {
                            m_bEnDecode = false;
                        }
                        m_ErrorCnt++;
                        LogStatus = LSADC_DataLogStatus.INVALID_DMA_BufferCnt;
                        status = false;
                    }

                }
                else
                {
                    m_ErrorCnt++;
                    LogStatus = LSADC_DataLogStatus.INVALID_DMA_BufferCnt;
                    status = false;
                }
                
                // With decode logging on, each non-empty chunk is dumped as two-digit hex, limited
                // to its first 1024 bytes.
                if (PDmessageDecodeEngine.m_LogBMCDecoded)
                {
                    if (iCount > 0)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, $"CClineStreamerData : Buffer Count = {iCount} - DMA Read Index = {m_BufferReadCnt}");
                        int length = 1024;
                        if (chDataArr.Length < 1024) length = chDataArr.Length;
                        string s = "";
                        for (int i = 0; i < length; i++)
                        {
                            s += chDataArr[i].ToString("X").PadLeft(2, '0') + " ";
                        }
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "Raw Data List--   " + s);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : AddCClineRawData()" + ex);
            }
            return status;
        }

        public void WriteRawBytesToFile()
        {
            try
            {
                // Delegates to the file manager's WriteEnddatatoFile; any exception is logged and
                // not rethrown.
                CCLineFilemanagement.WriteEnddatatoFile();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : WriteRawBytesToFile() - PSMessages" + ex);
            }
        }

        /// <summary>
        /// Appends a block of bytes that is already unpacked. The result is true whenever the list
        /// holds any bytes afterwards, including bytes from earlier calls, so an empty block on a
        /// non-empty list still returns true. A null block throws inside the try and gives false.
        /// </summary>
        public bool UpdateRawBytesToRawDataList(byte[] RawBytes)
        {
            bool status = false;
            try
            {
                if (RawBytes.Length != 0)
                {
                    m_RawDataList.AddRange(RawBytes);
                }
                if (m_RawDataList.Count > 0)
                    status = true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : UpdateRawBytesToRawDataList()" + ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Reads the whole file byte by byte and appends it to whatever the list already holds, so
        /// replaying a file after live capture mixes both unless ResetRawData runs first. True
        /// means the list is non-empty afterwards; an open or read failure is logged and gives
        /// false.
        /// </summary>
        public bool ReadRawBytesFromFile(string FileNAme)
        {
            BinaryReader bReader = null;
            bool status = false;
            try
            {
                bReader = new BinaryReader(new FileStream(FileNAme, FileMode.Open, FileAccess.Read));
                while (bReader.BaseStream.Position < bReader.BaseStream.Length)
                {
                    m_RawDataList.Add(bReader.ReadByte());
                }
                bReader.Close();
                if (m_RawDataList.Count > 0)
                    status = true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : ReadRawBytesFromFile()" + ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// DecodeCClineData
        /// </summary>
        /// <returns></returns>
        public bool DecodeCClineData()
        {
            // Returns false only when fewer than 10 bytes are buffered; otherwise it returns true,
            // also when an exception is logged. m_iValidChunkCnt restarts at zero on each pass, so
            // the check in AddCClineRawData counts chunks since this call.
            bool status = true;
            m_ErrorOccured = false;
          
            try
            {
                m_iValidChunkCnt=0;
                if (m_RawDataList.Count < 10)
                {
                    status = false;
                    return status;
                }
                else
                {

                }
                bool bMessageListed = false;
                CClinerawdata<PDMessageStSpCwInd> tempClinedataList = new CClinerawdata<PDMessageStSpCwInd>();

                const int iZeroRunMinCnt = 10;
                byte bytCurrValue = m_RawDataList[m_iChunkStInd];
                int iCurrRepCnt = 0;
                int iLeastMaxCnt = 0;
                // The scan covers everything buffered from the resume point to the current end;
                // bytes added later are examined on the next call.
                m_iChunkSpInd = m_RawDataList.Count;
               
                bool isNew = false;
                if (isNew)
                {
                    for (int iZeroRun = m_iChunkStInd; iZeroRun < m_iChunkSpInd; iZeroRun++)
                    {
                        if (bytCurrValue == m_RawDataList[iZeroRun] && bytCurrValue > 0 && bytCurrValue < 0xFF)
                        {
                            iCurrRepCnt++;
                        }
                        else
                        {
                            if (iCurrRepCnt >= iZeroRunMinCnt)
                            {
                                int index = iZeroRun - iCurrRepCnt - 2;
                                if (index < 0) index = 0;
                                iLeastMaxCnt = index; ;
                            }
                            iCurrRepCnt = 0;
                            bytCurrValue = m_RawDataList[iZeroRun];
                        }
                    }
                    var iNextStartCount = iLeastMaxCnt + 300;
                    if (iNextStartCount >= m_RawDataList.Count) iNextStartCount = m_RawDataList.Count - 1;

                }
                else
                {
                    for (int iZeroRun = m_iChunkStInd; iZeroRun < m_iChunkSpInd; iZeroRun++)
                    {
                        
                        if (m_RawDataList[iZeroRun]==0xFF)
                        {
                            // Only bytes equal to 0xFF are candidates for a framing mark. The
                            // candidate must have a byte before it and
                            // UsbPDHelper.iExpLen_CW_to_EndofTimestamp bytes after it inside the
                            // buffer, so a mark too close to the end waits for more data.
                            if (iZeroRun>0  && (iZeroRun+ SelvaDex.UsbPDHelper.iExpLen_CW_to_EndofTimestamp< m_iChunkSpInd))
                            {
                                // Pattern to look for: a 0, sixteen 1s, then a 0. The middle 0xFF
                                // supplies eight 1s, so the neighbouring bytes must supply the
                                // other eight plus the 0 bits around the run.
                                string calRpValue = "011111111111111110";

                                string before_CW_Left = "";
                                int lengthofhx = 2;
                                int lengthoftimestamp = 16;
                                int lengthofrp = 8;
                                int lengthofSyncs = 4;

                                UInt32 leftCheckValue = 0;
                                UInt32 right_left = 0;

                                // Builds a 32-character bit string from the byte before the 0xFF,
                                // the 0xFF itself and the two bytes after it. The neighbours first
                                // pass through HelperC2Lib.ReverseNumber with width 8, and every
                                // part is padded to eight digits so the positions line up.
                                leftCheckValue =NorveVo.HelperC2Lib.ReverseNumber(m_RawDataList[iZeroRun-1],8);
                                right_left = NorveVo.HelperC2Lib.ReverseNumber(m_RawDataList[iZeroRun + 1], 8);
                                UInt32 extralastchk = NorveVo.HelperC2Lib.ReverseNumber(m_RawDataList[iZeroRun + 2],8);
                                before_CW_Left += (Convert.ToString(leftCheckValue, 2)).PadLeft(8, '0');
                                before_CW_Left += (Convert.ToString(m_RawDataList[iZeroRun], 2)).PadLeft(8, '0');
                                before_CW_Left += (Convert.ToString(right_left, 2)).PadLeft(8, '0');
                                before_CW_Left += (Convert.ToString(extralastchk, 2)).PadLeft(8, '0');

                                if(before_CW_Left.Contains(calRpValue))
                                {
                                    // End of the mark's block: the 0xFF position plus 2 + 16 + 8 +
                                    // 4 + 1 = 31 bytes. With the pending segment starting at 0 and
                                    // 0xFF found at 40, the end is 71 and the code-word offset
                                    // passed below is 39. Scanning continues at 72 after the
                                    // loop's increment.
                                    int index_for_next_time = (iZeroRun + lengthofhx+ lengthoftimestamp + lengthofrp + lengthofSyncs)+1;

                                    // The first mark of a pass is always turned into a segment;
                                    // later ones only when the new end lies after the pending
                                    // start.
                                    if (bMessageListed)
                                    {
                                        if (index_for_next_time - m_iPrevMsgStartInd > 0)
                                        {
                                            // The constructor gets the position of the byte before
                                            // the 0xFF, measured from the segment start. The
                                            // segment's bytes run from the pending start to the
                                            // computed end, as taken by UsbPDHelper.GetRawbytes.
                                            PDMessageStSpCwInd pDMessageData = new PDMessageStSpCwInd(iZeroRun - 1 - m_iPrevMsgStartInd);

                                            pDMessageData.Rawdatalst.AddRange(SelvaDex.UsbPDHelper.GetRawbytes(m_iPrevMsgStartInd, index_for_next_time, m_RawDataList));
                                            pDMessageData.iPortInd = (byte)m_iPortIndex;
                                            tempClinedataList.Add(pDMessageData);
                                            m_iChunkStInd = index_for_next_time;

                                        }
                                    }
                                    else
                                    {
                                        PDMessageStSpCwInd pDMessageData = new PDMessageStSpCwInd(iZeroRun - 1 - m_iPrevMsgStartInd);
                                        pDMessageData.Rawdatalst.AddRange(SelvaDex.UsbPDHelper.GetRawbytes(m_iPrevMsgStartInd, index_for_next_time, m_RawDataList));
                                        bMessageListed = true;
                                        pDMessageData.iPortInd = (byte)m_iPortIndex;
                                        tempClinedataList.Add(pDMessageData);
                                        m_iChunkStInd = index_for_next_time;
                                    }
                                    // Both the pending start and the loop variable jump to the
                                    // end, so bytes inside the block are not scanned again and the
                                    // next segment starts right there.
                                    m_iPrevMsgStartInd = index_for_next_time;
                                    iZeroRun = index_for_next_time;

                                }
                                else { }
                            }
                            else
                            {

                            }
                        }
                       
                    }

                }
                // Segments are decoded only between DecodeStart and DecodeEnd of the engine's aux
                // decoder, in the order they were found; the license and fail flags are set before
                // the first one.
                objpdDecode.AuxDecodeEngine.DecodeStart();
                objpdDecode.DPAUXLicenseState = true;
                objpdDecode.DPFailStatusUpdated = false;

                for (int Count = 0; Count < tempClinedataList.Count; Count++)
                {
                    bool bValidate = true;
                    if(tempClinedataList[Count].Rawdatalst.Count > 35 && tempClinedataList[Count].Rawdatalst.Count<50)
                            if(tempClinedataList[Count].iCodeWordIndex <= 6)
                        bValidate = false;
                    var Tr = false;
                    // Segments that the engine reports with true through the out flag are kept in
                    // the file manager's CClineFiledata.
                    objpdDecode.DecodeCClineInfo(tempClinedataList[Count], out Tr);
                    if (Tr)
                        CCLineFilemanagement.CClineFiledata.Add(tempClinedataList[Count]);
                }
                objpdDecode.AuxDecodeEngine.DecodeEnd();

            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, $"CClineStreamerData : {MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return status;
        }


        /// <summary>
        /// GetFPGA_RpDetection
        /// </summary>
        /// <param name="uiStartRpVolt"></param>
        /// <param name="uiStopRpVolt"></param>
        /// <param name="uiStartRp"></param>
        /// <param name="uiStopRp"></param>
        /// <param name="strTimeStampBits"></param>
        /// <param name="strCodeWord"></param>
        private void GetFPGA_RpDetection(ref uint uiStartRpVolt, ref uint uiStopRpVolt, ref uint uiStartRp, ref uint uiStopRp, string strTimeStampBits, string strCodeWord)
        {
            try
            {
                // Locates the code word in the bit string and reads fields after it at fixed bit
                // offsets. If fewer than 112 bits (64 + 16 + 16 + 16) follow its position, the ref
                // values stay unchanged.
                int iCodeWordInd = strTimeStampBits.IndexOf(strCodeWord);
                int iNumSyncBits = 64;
                int iNumHxBits = 7;
                int iTimeStampBits = 16;
                int iRpVoltBits = 16;
                int iRpBits = 8;
                int iRpDetLeftBits = 8;
                if (strTimeStampBits.Length - iCodeWordInd < (iNumSyncBits + iTimeStampBits + iRpVoltBits + iRpVoltBits))
                {

                }
                else
                {
                    // Offsets for a code word found at 10 with length 18: the left field is bits
                    // 166–173 (2·10 + 18 + 128). The second base is 182: the start voltage takes
                    // bits 182–193 (12 of its 16), the stop-side field bits 206–213 and the stop
                    // voltage bits 214–225.
                    int iRpDetInd = (2 * iCodeWordInd + strCodeWord.Length + 2 * iNumSyncBits);
                    string strRpDetLeft = strTimeStampBits.Substring(iRpDetInd, iRpDetLeftBits);
                    iRpDetInd = (2 * iCodeWordInd + strCodeWord.Length + 2 * iNumSyncBits + iRpDetLeftBits + iRpDetLeftBits);
                    string strStRpVolt = strTimeStampBits.Substring(iRpDetInd, iTimeStampBits);
                    strStRpVolt = strStRpVolt.Substring(0, 12);
                    string strStRpDet = strTimeStampBits.Substring(iRpDetInd + iTimeStampBits + iRpDetLeftBits, iRpDetLeftBits);
                    string strStopRpVolt = strTimeStampBits.Substring(iRpDetInd + iTimeStampBits + iRpVoltBits, iRpVoltBits);
                    strStopRpVolt = strStopRpVolt.Substring(0, 12);
                    // Voltages are parsed as 12-bit binary and then passed through ReverseNumber
                    // with width 12; the two 8-bit fields use width 8. A substring running past
                    // the end throws and is logged by the catch, which leaves any ref values
                    // already set.
                    uiStartRpVolt = Convert.ToUInt16(strStRpVolt, 2);
                    uiStopRpVolt = Convert.ToUInt16(strStopRpVolt, 2);
                    uiStartRpVolt = NorveVo.HelperC2Lib.ReverseNumber(uiStartRpVolt, 12);
                    uiStopRpVolt = NorveVo.HelperC2Lib.ReverseNumber(uiStopRpVolt, 12);

                    uiStartRp = Convert.ToUInt16(strRpDetLeft, 2);
                    uiStopRp = Convert.ToUInt16(strStRpDet, 2);
                    uiStartRp = NorveVo.HelperC2Lib.ReverseNumber(uiStartRp, 8);
                    uiStopRp = NorveVo.HelperC2Lib.ReverseNumber(uiStopRp, 8);
                }
            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : GetFPGA_RpDetection() - " + ex.ToString());
            }
        }

        /// <summary>
        /// LogPDMessagesIntoCSV
        /// </summary>
        /// <param name="strTestCaseName"></param>
        public void LogPDMessagesIntoCSV(string strTestCaseName = "")
        {
            try
            {
                // Appends to m_strFileName in windows-1250, starting with the test case name. The
                // header line follows only when FileInfo reports an empty file. The name line is
                // normally still in the writer's buffer at that point, so this is the file's size
                // before this call.
                using (StreamWriter sw = new StreamWriter(m_strFileName, true, System.Text.Encoding.GetEncoding("windows-1250")))
                {
                    sw.WriteLine(strTestCaseName);
                    FileInfo fi = new FileInfo(m_strFileName);
                    if (fi.Length <= 0)
                        sw.WriteLine("Msg id,Message,Data Role,Power Role,Sender,Message Type,Message Header,Data,TimeStamp start,TimeStamp Stop,Time Diff,Delta,Report Errors,Time Difference(No Conversion),Delta(No Conversion)");
                    // Gap column: the start of this message minus the stop of the previous one;
                    // the first row shows 0. A stop at 100 followed by a start at 130 gives 30,
                    // written raw in the last column and formatted in microseconds under Delta.
                    double lastTimeValue = 0;
                    double diffValue = 0;
                    for (int iMsgCnt = 0; iMsgCnt < objpdDecode.m_MsgList.Count; iMsgCnt++)
                    {
                        string s1 = objpdDecode.m_MsgList[iMsgCnt].msgID.ToString();
                        string s2 = objpdDecode.m_MsgList[iMsgCnt].sopType.ToString();
                        string s3 = objpdDecode.m_MsgList[iMsgCnt].msgDataRole.ToString();
                        string s4 = objpdDecode.m_MsgList[iMsgCnt].msgPwrRole.ToString();
                        // The Sender column shows ">T" for tester messages and "  <D" for all
                        // others.
                        string s5 = "  <D";
                        if (objpdDecode.m_MsgList[iMsgCnt].IsTesterMsg)
                            s5 = ">T";
                        string s6 = objpdDecode.m_MsgList[iMsgCnt].msgType.ToString();
                        string s7 = objpdDecode.m_MsgList[iMsgCnt].Header.ToString("X").PadLeft(4, '0');
                        string s8 = (objpdDecode.m_MsgList[iMsgCnt].dStopTime - objpdDecode.m_MsgList[iMsgCnt].dStartTime).ToString();
                        string s9 = NorveVo.HelperC2Lib.FormatTime(objpdDecode.m_MsgList[iMsgCnt].dStartTime, Units.micro);
                        string s10 = NorveVo.HelperC2Lib.FormatTime(objpdDecode.m_MsgList[iMsgCnt].dStopTime, Units.micro);
                        string s11 =NorveVo.HelperC2Lib.FormatTime(objpdDecode.m_MsgList[iMsgCnt].dStopTime - objpdDecode.m_MsgList[iMsgCnt].dStartTime, Units.micro);
                        if (iMsgCnt == 0)
                        {
                            lastTimeValue = objpdDecode.m_MsgList[iMsgCnt].dStopTime;
                        }
                        else
                        {
                            diffValue = objpdDecode.m_MsgList[iMsgCnt].dStartTime - lastTimeValue;
                            lastTimeValue = objpdDecode.m_MsgList[iMsgCnt].dStopTime;
                        }
                        string s14 = diffValue.ToString();
                        string s12 = NorveVo.HelperC2Lib.FormatTime(diffValue, Units.micro);
                        string s13 = objpdDecode.m_MsgList[iMsgCnt].GetError();
                        string s15 = "";
                        string s17 = "";
                        string s18 = "";
                        string s19 = "";
                        string s20 = "";
                        string s21;
                        // Payload bytes are printed as 32-bit words, most significant byte first:
                        // bytes 01 02 03 04 appear as 0x04030201. Only whole groups of four are
                        // written; bytes left over after the last group are not.
                        int iCols = objpdDecode.m_MsgList[iMsgCnt].PdoByteList.Count;
                        int iRows = iCols / 4;
                        int iRemain = iCols % 4;
                        int RowInd;
                        for (int iRowCnt = 0; iRowCnt < iRows; iRowCnt++)
                        {
                            RowInd = iRowCnt * 4;
                            s17 = objpdDecode.m_MsgList[iMsgCnt].PdoByteList[RowInd + 3].ToString("X").PadLeft(2, '0');
                            s18 = objpdDecode.m_MsgList[iMsgCnt].PdoByteList[RowInd + 2].ToString("X").PadLeft(2, '0');
                            s19 = objpdDecode.m_MsgList[iMsgCnt].PdoByteList[RowInd + 1].ToString("X").PadLeft(2, '0');
                            s20 = objpdDecode.m_MsgList[iMsgCnt].PdoByteList[RowInd].ToString("X").PadLeft(2, '0');
                            s21 = s17 + s18 + s19 + s20;
                            s15 = s15 + "0x" + s21 + " ";
                        }
                        s21 = "";
                        // Column order follows the header line: the formatted times come before
                        // the errors, and the unformatted duration and gap are last.
                        sw.WriteLine(s1 + "," + s2 + "," + s3 + "," + s4 + "," + s5 + "," + s6 + "," +
                     s7 + "," + s15 + "," + s9 + "," + s10 + "," + s11 + "," + s12 + "," + s13 + "," + s8 + ","
                         + s14);

                    }
                }
            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : LogPDMessageIntoCSV() - " + ex.ToString());
            }
        }

        /// <summary>
        /// ExtractSnifferHeaderIndex
        /// </summary>
        public void ExtractSnifferHeaderIndex()
        {
            try
            {
                // Row 0 of SnifferDetailsList is taken as the header row. Data must match exactly,
                // while Duration and Delta only need to appear inside a header. As soon as all
                // three have been seen, the comparison runs once; if one is never found, nothing
                // is compared. An empty list throws and is logged.
                string[] eachHeaderList = SnifferDetailsList[0];
                bool Msgid = false, PSI = false, Roles = false, Dtype = false, Data = false, Timestamp = false, Delta = false, Duration = false, ISOP = false;
                for (int i = 0; i < eachHeaderList.Length; i++)
                {
                    if (eachHeaderList[i] == "Data")
                    {
                        DataInd = i;
                        Data = true;
                    }
                    else if (eachHeaderList[i].Contains("Duration"))
                    {
                        DataRoleInd = i;
                        Duration = true;
                    }
                    else if (eachHeaderList[i].Contains("Delta"))
                    {
                        PowerRoleInd = i;
                        Delta = true;
                    }
                    else
                    {

                    }
                    if (Data && Duration && Delta==true)
                    {
                        ValidationResults();
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : ExtractIndex() - " + ex.ToString());
            }

        }
        /// <summary>
        /// PDOValidation
        /// </summary>
        /// <param name="strSnifferData"></param>
        /// <param name="strTesterData"></param>
        /// <returns></returns>
        public bool PDOValidation(string strSnifferData, string strTesterData, out string strErrDesc)
        {
            bool bRetVal = false;
            strErrDesc = "";
            try
            {
                // Two empty strings count as a match. Each string is upper-cased and split at
                // every 0X, and tokens are compared pairwise as hex numbers up to the shorter
                // count, so extra tokens on either side are ignored.
                if (strSnifferData.Length == 0 & strTesterData.Length == 0) return true;
                string[] splitStr = new string[1] { "0X" };
                int iMinLen;
                string[] strSnifferSplitData = strSnifferData.ToUpper().Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string[] strTesterSplitData = strTesterData.ToUpper().Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                if (strSnifferSplitData.Count() < strTesterSplitData.Count())
                    iMinLen = strSnifferSplitData.Count();
                else
                    iMinLen = strTesterSplitData.Count();

                uint Apidatavalue1 = 0;
                uint Apidatavalue2 = 0;
                string pidValue = "";
                string spdValue = "";
                bool flag = false;
                // The first unequal pair returns false. True needs at least one compared pair, so
                // one empty and one non-empty string give false.
                for (int iLenCnt = 0; iLenCnt < iMinLen; iLenCnt++)
                {
                    pidValue = strSnifferSplitData[iLenCnt].Trim();
                    spdValue = strTesterSplitData[iLenCnt].Trim();
                    for (int Replacement_count = 0; Replacement_count < spdValue.Length; Replacement_count++)
                    {
                        if (spdValue[Replacement_count] == '0')
                        {
                            spdValue.Remove(Replacement_count, 1);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Parsing as numbers makes leading zeros and case irrelevant: "0x0001 0x00ff"
                    // against "0X1 0XFF" compares 1 with 1 and 255 with 255, and passes. A token
                    // that is not hex throws; the catch logs it and the result of the pairs before
                    // it is returned.
                    Apidatavalue1 = Convert.ToUInt32(pidValue, 16);
                    Apidatavalue2 = Convert.ToUInt32(spdValue, 16);
                    if (Apidatavalue1 != Apidatavalue2)
                    {
                        bRetVal = false;
                        return bRetVal;
                    }
                    else
                    {
                        bRetVal = true;
                        continue;
                    }
                
                }

            }
            catch (System.Exception ex)
            {
               
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : DataValidation() - " + ex.ToString());
            }
            return bRetVal;
        }
        /// <summary>
        /// ValidateResults
        /// </summary>
        public void ValidationResults()
        {
            try
            {
                // The result file name uses the local date-time text with / and : replaced by _,
                // so each run normally gets its own file in C:\Temp\USB_PD\, which is created when
                // missing. A repeated name overwrites the earlier file.
                string strDateTime = DateTime.Now.ToString();
                strDateTime = strDateTime.Replace('/', '_');
                strDateTime = strDateTime.Replace(':', '_');
                string strResultsFile = "PDC2_PktStreaming_ValidationResult" + strDateTime + ".csv";
                string strTempDir = @"C:\Temp\USB_PD\";
                if (!Directory.Exists(strTempDir))
                    Directory.CreateDirectory(strTempDir);

                strResultsFile = strTempDir + strResultsFile;



                int iMinLen;
                int iPass = 0;
                double dPdoDiff = 0.0;
                double dDurationDiff = 0.0;
                bool headerValidatePass = false, datavalidatePass = false, headerMatch = false, dataMatch = false;
                string[] s;
                string chatGristsnifferData1 = "",
                    chatGristsnifferData2 = "",
                    PdoSnifferData="",
                    TestPdoSnifferData="",
                    strErrDesc="";
                string syPdoVlotsTesterData = "", syPdoLastInfoTesterData = "", syPdoReq1TesterData = "", syPdoReq2TesterData = "";

                double PdoSniffervalue = 0.0, PdovalueTest = 0.0, dPdelta = 0.0, dTm = 0.0, durationSniffer = 0.0, durationTester = 0.0;
                string HeaderValueFromTestData = "";
                int filterCount = 0;

                // Removes tester rows whose column 6 is "0000" from BRIVATRATesterList itself, so
                // the removal outlasts this call. Stepping the index back after each removal keeps
                // the row that slid into that position from being skipped.
                for (int iRows = 0; iRows < BRIVATRATesterList.Count; iRows++)
                {
                    HeaderValueFromTestData = BRIVATRATesterList[iRows][6];
                    if (HeaderValueFromTestData == "0000")
                    {
                        BRIVATRATesterList.Remove(BRIVATRATesterList[iRows]);
                        iRows--;
                    }
                }
                using (StreamWriter sw = new StreamWriter(strResultsFile, false, System.Text.Encoding.GetEncoding("windows-1250")))
                {
                    sw.WriteLine("SnifferHeader,SnifferData,BRIVATRAHeader,BRIVATRAData,HeaderPass,DataPass,Delta Difference,Duration Difference");
                    // Rows are paired by position up to the shorter list, starting at 1 because
                    // row 0 is taken as the header in both lists.
                    iMinLen = BRIVATRATesterList.Count;
                    if (SnifferDetailsList.Count < BRIVATRATesterList.Count)
                    {
                        iMinLen = SnifferDetailsList.Count;
                    }


                    for (int i = 1; i < iMinLen; i++)
                    {
                        headerMatch = false;
                        s = SplitHeaderAndData(i);
                        chatGristsnifferData1 = s[0];
                        chatGristsnifferData2 = s[1];
                        // Tester columns 14 and 13 are compared with the sniffer's Delta and
                        // Duration columns, which are first scaled by 0.000001; a value that fails
                        // to parse counts as 0. Sniffer Delta 1500 against tester 0.0012 gives
                        // 0.0015 − 0.0012 = 0.0003, never negative.
                        syPdoVlotsTesterData = BRIVATRATesterList[i][14];
                        syPdoReq1TesterData = BRIVATRATesterList[i][13];
                        double.TryParse(syPdoVlotsTesterData, out dPdelta);
                        double.TryParse(syPdoReq1TesterData, out dTm);
                        syPdoLastInfoTesterData = SnifferDetailsList[i][PowerRoleInd];
                        syPdoReq2TesterData = SnifferDetailsList[i][DataRoleInd];
                        double.TryParse(syPdoLastInfoTesterData, out PdoSniffervalue);
                        double.TryParse(syPdoReq2TesterData,out PdovalueTest);
                        PdoSniffervalue *= 0.000001;
                        PdovalueTest *= 0.000001;
                        //compairing the delta value
                        dDurationDiff = Math.Max(PdoSniffervalue, dPdelta) - Math.Min(PdoSniffervalue, dPdelta);
                        //compairing the Duration Value
                        dPdoDiff = Math.Max(PdovalueTest, dTm) - Math.Min(PdovalueTest, dTm);
                        //Validating header and data
                        PdoSnifferData = BRIVATRATesterList[i][6];
                        // The header passes only on exact text equality with tester column 6. The
                        // data goes through PDOValidation against tester column 7, and a row
                        // passes when both succeed.
                        TestPdoSnifferData = BRIVATRATesterList[i][7];
                     
                        //comparing with the tester's data
                        datavalidatePass = PDOValidation(chatGristsnifferData2, TestPdoSnifferData, out strErrDesc); 
                        if (chatGristsnifferData1 == PdoSnifferData)
                        {
                            headerMatch = true;
                        }


                        if (datavalidatePass && headerMatch)
                        {
                            iPass++;
                        }

                        sw.WriteLine(chatGristsnifferData1 + "," + chatGristsnifferData2 + "," + PdoSnifferData
                            + "," + TestPdoSnifferData+ "," +headerMatch.ToString() + "," + datavalidatePass.ToString() + ","
                            +dDurationDiff.ToString()+","+ dPdoDiff.ToString());
                    }

                    // The totals are the list sizes after filtering, header rows included.
                    sw.WriteLine("Total Count(Tester)," + (BRIVATRATesterList.Count).ToString());
                    sw.WriteLine("Total Count(Sniffer)," + (SnifferDetailsList.Count).ToString());
                    sw.WriteLine("Pass Count," + iPass.ToString());
                    // The fail count is the number of compared rows, iMinLen − 1, minus the
                    // passes: 9 usable rows and 6 passes give 8 − 6 = 2.
                    sw.WriteLine("Fail Count," + (Math.Max(iMinLen - 1, 0) - iPass).ToString());
                }

            }
            catch (System.Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : FinalResults() - " + ex.ToString());
            }
        }
        public string[] SplitHeaderAndData(int index)
        {
            string[] ExtractHeaderandData = { "", "" };
            try
            {

                // Expects the Data cell as "0x<header> 0x<data…>". The first two characters are
                // dropped, the text up to the next 0x minus one separator character becomes the
                // header, and everything from that 0x on becomes the data. "0x1161 0x0001912C"
                // gives "1161" and "0x0001912C". A cell without lowercase 0x gives two empty
                // strings, and one with a single 0x gives only the header.
                string dataVal = SnifferDetailsList[index][DataInd];
                if (dataVal.Contains("0x"))
                {
                    dataVal = dataVal.Substring(2, dataVal.Length - 2);
                    ExtractHeaderandData[0] = dataVal;
                    if (dataVal.Contains("0x"))
                    {
                        ExtractHeaderandData[0] = dataVal.Substring(0, dataVal.IndexOf("0x") - 1);
                        ExtractHeaderandData[1] = dataVal.Substring(dataVal.IndexOf("0x"), dataVal.Length - dataVal.IndexOf("0x"));
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : SplitHeaderAndData() - " + ex.ToString());
            }
            return ExtractHeaderandData;
        }
        public bool FindNumberOfPaddedZero(uint iStIndex, out uint iPaddedZeroCount)
        {
            bool status = false;
            iPaddedZeroCount = 0;
            try
            {
                // The padded-zero count is the index divided by 256 (shift right by 8): 0x1234
                // gives 0x12, which is 18. The return value stays false on every path, so callers
                // get the result only through the out parameter.
                iPaddedZeroCount = (uint)(iStIndex >> 8);
               
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : FindNumberOfPaddedZero() - " + ex.ToString());
            }
            return status;
        }
        #region INTERNALMETHODS
        /// <summary>
        /// GetTimestamp
        /// </summary>
        /// <param name="uiTimeStamp"></param>
        /// <returns></returns>
        private UInt64 GetTimestampCClineStreamerData(UInt64 uiTimeStamp)
        {
            UInt64 ui64Timestamp = 0;
            try
            {
                // Each 32-bit half goes through ReverseBytes_UINT32 on its own and stays in its
                // own half. The low half is rebuilt from the low 32 bits and the high half from
                // the high 32 bits, so the halves are not swapped.
                UInt32 uiVal1 = (UInt32)(uiTimeStamp & 0x00000000FFFFFFFF);
                UInt32 uiVal2 = (UInt32)((uiTimeStamp & 0xFFFFFFFF00000000) >> 32);
                uiVal1 = ReverseBytes_UINT32(uiVal1);
                uiVal2 = ReverseBytes_UINT32(uiVal2);
                ui64Timestamp = uiVal2;
                ui64Timestamp = ui64Timestamp << 32;
                ui64Timestamp = ui64Timestamp | uiVal1;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : GetTimestampCClineStreamerData()" + ex);
            }
            return ui64Timestamp;
        }

        /// <summary>
        /// ReverseBytes_UINT32
        /// </summary>
        /// <param name="uiTimeStamp"></param>
        /// <returns></returns>
        private UInt32 ReverseBytes_UINT32(UInt64 uiTimeStamp)
        {
            UInt32 uiReversedByte = 0;
            try
            {
                // Only the low 32 bits of the argument are used. Byte 0 (the lowest) ends up in
                // the top byte and byte 3 in the bottom, each after ReverseNumber with width 8.
                // For 0x11223344 the result holds the converted 0x44 on top and the converted 0x11
                // at the bottom.
                UInt32 iB1 = (UInt32)(uiTimeStamp & 0xFF);
                UInt32 iB2 = (UInt32)((uiTimeStamp & 0xFF00) >> 8);
                UInt32 iB3 = (UInt32)((uiTimeStamp & 0xFF0000) >> 16);
                UInt32 iB4 = (UInt32)((uiTimeStamp & 0xFF000000) >> 24);
                UInt32 iRB1 = NorveVo.HelperC2Lib.ReverseNumber(iB1, 8);
                UInt32 iRB2 = NorveVo.HelperC2Lib.ReverseNumber(iB2, 8);
                UInt32 iRB3 = NorveVo.HelperC2Lib.ReverseNumber(iB3, 8);
                UInt32 iRB4 = NorveVo.HelperC2Lib.ReverseNumber(iB4, 8);
                uiReversedByte = (iRB1 << 24) | (iRB2 << 16) | (iRB3 << 8) | iRB4;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : ReverseBytes_UINT32()" + ex);
            }
            return uiReversedByte;
        }
        #endregion

        /// <summary>
        /// LogPDMessageIntoFile
        /// </summary>
        public void LogPDMessageIntoFile()
        {
            try
            {
                // Writes the decoded messages and then the assertion messages through
                // HelperC2Lib.LogProtocolData, with an empty name and the flag set to true for
                // both.
                NorveVo.HelperC2Lib.LogProtocolData("", objpdDecode.m_MsgList, true);
                NorveVo.HelperC2Lib.LogProtocolData("", objpdDecode.m_AssertionMsgs, true);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "CClineStreamerData : LogPDMEssageIntoFile()" + ex);
            }
        }
        public LSADC_DataLogStatus LogStatus = LSADC_DataLogStatus.NONE;
        /// <summary>
        /// Raw capture buffer shared by the add methods, DecodeCClineData and the reset methods;
        /// m_iChunkStInd and m_iPrevMsgStartInd are positions in it.
        /// </summary>
        public List<byte> m_RawDataList = null;
        public PDmessageDecodeEngine objpdDecode = null;
        /// <summary>
        /// Holds the segments accepted during decoding in CClineFiledata and is used by
        /// WriteRawBytesToFile and ResetRawData.
        /// </summary>
        WritePacketDatatoFile CCLineFilemanagement = null;
        public bool m_ErrorOccured = false;
        /// <summary>
        /// Counts rejected chunks in AddCClineRawData; only the constructor sets it back to zero.
        /// </summary>
        public int m_ErrorCnt = 0;
        public int m_ErrorCntAllowed = 10;
        /// <summary>
        /// Rows of the sniffer export; ExtractSnifferHeaderIndex reads row 0 as the header.
        /// </summary>
        public List<string[]> SnifferDetailsList = null;
        /// <summary>
        /// Rows of the tester export; ValidationResults reads columns 6, 7, 13 and 14 and removes
        /// rows in place.
        /// </summary>
        public List<string[]> BRIVATRATesterList = null;

        private List<int> CodewordStartInd = null;
        public DelUpdateDGrid delUpdMsg = null;
        public int m_BufferReadCnt = 0;
        public bool m_CodeWordExist = false;
        public int m_PacketCount = 0;
        public string m_strCClineFilenamePD = "";
        public string m_strFileName = "";
        public bool m_bUpdateDGV = false;
        #region OTHERS
       
        /// <summary>
        /// ResetMessageDetails
        /// </summary>
        public void ResetMessageDetails()
        {
            try
            {
                // Resets the scan indices together with the raw buffer, because indices left
                // pointing past a cleared buffer would make the next DecodeCClineData read out of
                // range. It also empties the engine's message, aux and assertion lists, its packet
                // state and the shared EDID block index, so the next capture starts from nothing.
                m_iPrevMsgStartInd = 0;
                m_iChunkStInd = 0;
                objpdDecode.m_MsgList.Clear();
                objpdDecode.m_AuxPacketList.Clear();
                DPAuxDecoder.Decoder.DecodeAuxPayload.EDIDBlkInd = 0;
                objpdDecode.m_AssertionMsgs.Clear();
                objpdDecode.m_TotalMessageList.Clear();
                m_BufferReadCnt = 0;
                ResetRawData();
                m_TotalPacketCount = 0;
                m_iChunkSpInd = 0;
                m_iMsgIndex = 0;
                m_iPrevMsgStartInd = 0;
                objpdDecode.m_TotalPacketCount = 0;
                objpdDecode.bIsDpRequest = false;
                objpdDecode.prevPkt = null;
                objpdDecode.m_AMSSeqLst=new List<NorveVo.AMS_validation.AtomicMessageSequence>();
            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "ConfigController : ResetMessageDetails()" + ex);
            }
        }

        /// <summary>
        /// ResetRawData
        /// </summary>
        public void ResetRawData()
        {
            try
            {
                // Clears only the buffer and leaves m_iChunkStInd and m_iPrevMsgStartInd as they
                // are; ResetMessageDetails resets them alongside.
                m_RawDataList.Clear();
                CCLineFilemanagement.DeletFilesifExits();

            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.View, "ConfigController : ResetMessageDetails()" + ex);
            }
        }
        #endregion
        public List<byte> DecodeStringtoByte(string str)
        {
            List<byte> bList = null;
            try
            {
                // Parses space-separated hex byte text such as "0A FF 10" into 10, 255, 16. A
                // single token that fails to convert makes the whole result null rather than a
                // partial list.
                bList = new List<byte>();
                string[] nBytes = str.Split(' ');
                for (int i = 0; i < nBytes.Length; i++)
                {
                    byte tempByte = Convert.ToByte(nBytes[i], 16);
                    bList.Add(tempByte);
                }
            }
            catch (Exception)
            {
                bList = null;
            }
            return bList;
        }

        #region FILTERLOGIC
        /// <summary>
        /// ConfigureMessageFilter
        /// </summary>
        /// <param name="filterData"></param>
        public void ConfigureMessageFilter(List<MsgCatagory> filterData)
        {
            // Keeps a reference to the caller's list, so later changes to that list change the
            // filtering. A null list makes GetNextPacket return null and GetPreviousPacket find
            // nothing.
            m_FilterData = filterData;
        }

        /// <summary>
        /// GetNextPacket
        /// </summary>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public PDMessage GetNextPacket(int startIndex = -1)
        {
            // A non-negative start index moves the shared cursor first; otherwise the search
            // continues from where the last call left it.
            if (startIndex >= 0)
                m_CurrentPktIndex = startIndex;

            PDMessage packet = null;
            // Finds the first message at or after the cursor whose category is in the filter, and
            // leaves the cursor one past it. With categories A, B, A and filter {A}, successive
            // calls return indices 0 and 2, then null; on null the cursor does not move.
            for (int i = m_CurrentPktIndex; i < objpdDecode.m_TotalMessageList.Count; ++i)
            {
                if (m_FilterData != null && m_FilterData.Contains(objpdDecode.m_TotalMessageList[i].m_MsgCategory))
                {
                    m_CurrentPktIndex = i + 1;
                    packet = objpdDecode.m_TotalMessageList[i];
                    break;
                }
                else if (m_FilterData == null)
                {
                    return null;
                }
            }
            return packet;
        }

        /// <summary>
        /// GetPreviousPacket
        /// </summary>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public PDMessage GetPreviousPacket(int startIndex = -1)
        {
            if (startIndex >= 0)
                m_CurrentPktIndex = startIndex;

            PDMessage packet = null;
            // Starts at the cursor, clamped to the last message, and walks back; a hit leaves the
            // cursor one before it. Because GetNextPacket leaves the cursor one past its hit, a
            // previous call made right after it can return the same message: after index 2 in the
            // example above the cursor is 3, clamped to 2.
            for (int i = Math.Min(m_CurrentPktIndex, objpdDecode.m_TotalMessageList.Count - 1); i >= 0; --i)
            {
                if (m_FilterData != null && m_FilterData.Contains(objpdDecode.m_TotalMessageList[i].m_MsgCategory))
                {
                    m_CurrentPktIndex = i - 1;
                    packet = objpdDecode.m_TotalMessageList[i];
                    break;
                }
            }
            return packet;
        }

        /// <summary>
        /// GetMessageFromTotallist
        /// </summary>
        /// <param name="iGlobalInd"></param>
        /// <returns></returns>
        public PDMessage GetMessageFromTotallist(int iGlobalInd)
        {
            PDMessage Msg = null;
            // Out-of-range indices give null instead of throwing.
            if (iGlobalInd >= 0 && iGlobalInd < TotalmsgList.Count)
            {
                Msg = TotalmsgList[iGlobalInd];
            }
            return Msg;
        }

        #endregion FILTER_LOGIC


    }
}
