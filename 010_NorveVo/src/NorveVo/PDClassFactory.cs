/*
 * Decodes one captured USB Power Delivery message from a bit list into a PDMessage: it finds and
 * classifies the four-K-code start-of-packet set, checks the alternating preamble before it, then
 * reads the 5-bit-coded header, payload bytes, 32-bit CRC and EOP. DecodePD_Message drives the
 * stages and stores the caller's list and message in m_BitList and m_PdMsg, which most helpers
 * read, so it must run first. Symbols are 5 bits, and the first bit is the least significant.
 * Reset ordered sets and a BIST carrier pattern stop after the SOP stage; otherwise the EOP is
 * located first to bound the payload and CRC, and the CRC is then recomputed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelvaDex;
using AppFrameWork;

namespace NorveVo
{
    #region Public classes
    /// <summary>
    /// This class will provide utilities for PD message decode methods
    /// </summary>
    public class PDClassFactory
    {
        /// <summary>
        /// Set to true when PD merged mode is active
        /// </summary>
        public static bool bIsPD_Merged_Active;

        #region "Private Member(s)
        /// <summary>
        /// After DecodePD_Message this field refers to the caller's own list object, not a copy of
        /// it.
        /// </summary>
        private List<UsbPdBit> m_BitList = null;
        /// <summary>
        /// Message being filled. DecodePD_Message sets it, and the SOP, header, payload, CRC and
        /// EOP helpers read and write it, so while it is still null they throw and their catch
        /// blocks log the exception.
        /// </summary>
        private PDMessage m_PdMsg = null;
        /// <summary>
        /// Counts the messages DecodePD_Message has accepted since construction or ResetMsgCount.
        /// It is only used to tag error and debug text.
        /// </summary>
        private int m_MsgCnt = 0;

        /// <summary>
        /// Bits per payload byte: two 5-bit symbols, each carrying one nibble.
        /// </summary>
        private int m_LEN_PAYLOAD = 10;
        /// <summary>
        /// Bits for the 32-bit CRC, which is eight 5-bit symbols.
        /// </summary>
        private int m_LEN_CRC = 40;
        /// <summary>
        /// Bits in one K-code symbol. It is also the step size used when searching for the EOP.
        /// </summary>
        private int m_LEN_EOP = 5;
        /// <summary>
        /// Slack taken off the required lengths in the first payload-loop test and in the CRC
        /// bit-count test. For example, the CRC read only needs Count &gt; index + 38, so a list
        /// that is one bit short of the 40 CRC bits is still decoded, and the missing bit reads as
        /// 0.
        /// </summary>
        private int m_CRC_OFFSET = 2;

        private bool m_IsLogBitLstEn = true;

        #endregion

        #region Public Method(s)

        /// <summary>
        /// Set to true when called from the PD protocol decoder
        /// </summary>
        public bool isProtDecMode = false;

        /// <summary>
        /// Set to true to decode the SOP directly from the given start index
        /// </summary>
        public bool enSOPErrDecodeMode = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDClassFactory" /> class.
        /// </summary>
        public PDClassFactory()
        {
            // Starts with a private empty list. DecodePD_Message later replaces it with the list
            // the caller passes in.
            m_BitList = new List<UsbPdBit>();
            m_MsgCnt = 0;
            isProtDecMode = false;
            enSOPErrDecodeMode = false;
        }

        /// <summary>
        /// Resets the message count.
        /// </summary>
        public void ResetMsgCount()
        {
            m_MsgCnt = 0;
        }


        /// <summary>
        /// Init method
        /// </summary>
        public void Init(bool isProtDec = false)
        {
            try
            {
                // Clears whatever list m_BitList refers to. After a DecodePD_Message call, that is
                // the list the caller passed in.
                m_BitList.Clear();
                isProtDecMode = isProtDec;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Init() -> ", exp);
            }

        }

        private void ShowDebugDialog(string str)
        {
        }
        #endregion

        /// <summary>
        /// This method decodes Preamble for PD message
        /// </summary>
        /// <param name="bPreamSt">if set to <c>true</c> [b pream st].</param>
        /// <param name="sopSpInd">SOP stop index.</param>
        /// <returns>Preamble Count</returns>
        public Int32 DecodePD_Message_Preamble(out bool bPreamSt, out int sopSpInd)
        {
            Int32 iRetVal = 0;
            bPreamSt = true;
            sopSpInd = 0;
            try
            {
                // Fewer than 60 bits marks the preamble as absent up front.
                // GetSOPStandPreambleError sets the flag back to true if it still counts enough
                // alternating bits.
                if (m_BitList.Count < 60)
                    bPreamSt = false;

                PDMessageErrorDetails objPreambleError = new PDMessageErrorDetails();
                String strErrorDesc = "";
                UInt32 value = 0;
                // Indexes bit 0 without checking the count, so an empty list throws here and the
                // catch returns 0. DecodePD_Message rejects empty lists before calling this
                // method.
                Int16 firstBit = m_BitList[0].BitValue;
                value = (UInt32)firstBit;
                Boolean bMe = false;
                Boolean bPreambleErr;

                // The SOP start index comes back through iRetVal. The index of the SOP's last bit
                // comes back through sopSpInd, which stays 0 when no SOP was classified.
                GetSOPStandPreambleError(ref bPreamSt, ref iRetVal, objPreambleError, ref strErrorDesc, ref  bMe, out bPreambleErr, out sopSpInd);
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePD_Message_Preamble() -> ", exp);
            }
            return iRetVal;
        }

        /// <summary>
        /// Finds the start of packet among the first bits and classifies it into m_PdMsg.sopType.
        /// It then checks that the bits before it form a long enough alternating preamble, and
        /// records a BMC error if they do not.
        /// </summary>
        private void GetSOPStandPreambleError(ref bool bPreamSt, ref int retValue, PDMessageErrorDetails objPreambleError, ref string strErrorDesc, ref bool isPreambleError, out bool sopStatus, out int sopSp)
        {
            sopStatus = false;
            sopSp = 0;
            try
            {
                bool bStatus = false;
                int maxKcount = 0;
                // Candidate SOP positions run from bit 30 to bit 150 inclusive. Each one is scored
                // by Get_Consecutive_4Kcodes, which counts K-codes among four 5-bit slots and
                // gives 0 when the first slot is not a K-code.
                for (int i = 30; i < m_BitList.Count; i++)
                {
                    if (i > 150)
                        break;

                    int iKCodeCount;
                    Get_Consecutive_4Kcodes(i, out iKCodeCount);


                    // A full score of 4 is taken at once. Otherwise the first position with the
                    // highest score of 2 or 3 is kept; for example, scores of 2 at bit 40, 3 at
                    // bit 64 and 3 at bit 69 leave retValue at 64.
                    if (iKCodeCount == 4)
                    {
                        retValue = i;
                        bStatus = true;
                        maxKcount = 0;
                        break;
                    }
                    else if (iKCodeCount >= 2)
                    {
                        if (iKCodeCount > maxKcount)
                        {
                            maxKcount = iKCodeCount;
                            retValue = i;
                        }
                    }

                }
                // A best score of 3 is still accepted as an SOP with one bad symbol. A best score
                // of 2 is not accepted, but retValue keeps that position for the preamble count
                // below.
                if (maxKcount == 3)
                    bStatus = true;


                bool SOP_not_found = false;
                List<PD_K_CODES> SOP_list = new List<PD_K_CODES>();
                if (bStatus)
                {
                    // Reads four symbols 5 bits apart, since i += 4 plus the loop increment moves
                    // 5 bits. sopSp ends on the last bit of the fourth symbol; for example,
                    // retValue 64 reads symbols at 64, 69, 74 and 79 and gives sopSp 83.
                    for (int i = retValue; i < m_BitList.Count; i++)
                    {
                        uint value;
                        PD_K_CODES kCode = Get_SOP_Element(i, out value);
                        SOP_list.Add(kCode);
                        i += 4;
                        sopSp = i; //add one more because i was already increased by 4
                        if (SOP_list.Count >= 4)
                        {
                            break;
                        }
                    }

                    // Get_SOP_Type accepts three good symbols out of four. An UNKNOWN result
                    // clears the SOP end index and falls back to testing the list for a BIST
                    // carrier-mode-2 pattern.
                    m_PdMsg.sopType = Get_SOP_Type(SOP_list);
                    if (m_PdMsg.sopType == SOP_TYPE.UNKNOWN)
                    {
                        sopSp = 0;
                        SOP_not_found = UpdateBISTCM2andUnknown(SOP_not_found);
                        bStatus = false;
                    }
                }
                else
                {
                    // No candidate reached the SOP threshold, so the whole list is tested from bit
                    // 0 for the BIST carrier pattern. If that fails, the message is marked
                    // UNKNOWN.
                    SOP_not_found = UpdateBISTCM2andUnknown(SOP_not_found);
                }

                // A BIST carrier match returns here, so no preamble check or preamble error is
                // recorded for it.
                if (SOP_not_found == true)
                    return;

                // An unclassified message still gets the preamble check below, after every bit of
                // the list is copied into AdditionalBits.
                if (m_PdMsg.sopType == SOP_TYPE.UNKNOWN)
                {
                    for (int i = 0; i < m_BitList.Count; i++)
                    {
                        m_PdMsg.AdditionalBits.Add(m_BitList[i].BitValue);
                    }
                }

                //here retvalue is preamble start position
                int startAt = 0;
                // Counts the bits before the SOP whose value equals the parity of their index
                // (even index 0, odd index 1). The matches need not be consecutive; for example,
                // 64 alternating bits starting with 0 and an SOP at 64 give startAt 64.
                int repCnt = 0;
                int qw = 0;
                for (qw = 0; qw < retValue; qw++)
                {
                    if (repCnt == m_BitList[qw].BitValue)
                    {
                        startAt++;
                    }
                    if (repCnt == 0)
                        repCnt = 1;
                    else
                        repCnt = 0;
                }


                // When no candidate scored 2 or more, retValue is still 0, so nothing is counted
                // and a preamble error is recorded.
                int PREAMSEPBITCOUNT = 64;
                if (bIsPD_Merged_Active)
                    PREAMSEPBITCOUNT = 60;

                if (startAt >= PREAMSEPBITCOUNT)
                {
                    bPreamSt = true;
                }
                else
                {
                    isPreambleError = true;
                    strErrorDesc = strErrorDesc + "Preamble error";
                    // After the loop, qw equals retValue, the SOP start index.
                    objPreambleError.UpdateBitLstStIndex(qw);
                }

                // isPreambleError arrives false from DecodePD_Message_Preamble, so only the
                // shortfall above adds this BMC entry to msgErrorLst.
                if (isPreambleError == true)
                {
                    objPreambleError.UpdateErrortype(PDErrorType.BMC_Err);
                    objPreambleError.UpdatePDMsgError(strErrorDesc);
                    m_PdMsg.msgErrorLst.Add(objPreambleError);
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory->GetSOPStandPreambleError : " + exp.ToString());
            }

        }


        /// <summary>
        /// Tests the bits from index 0 for a BIST carrier-mode-2 pattern. On a match it labels the
        /// message BIST and returns true; otherwise it labels it UNKNOWN and returns Ret unchanged,
        /// and both callers pass false.
        /// </summary>
        private bool UpdateBISTCM2andUnknown(bool Ret)
        {
            bool sopError;
            if (VerifyBIST_CM2(0, out sopError))
            {
                m_PdMsg.msgType = MsgType.BIST;
                m_PdMsg.msgTypeSec = MsgTypeSec.BIST_CP_2;
                m_PdMsg.sopType = SOP_TYPE.BIST;
                Ret = true;
            }
            else
            {
                m_PdMsg.sopType = SOP_TYPE.UNKNOWN;
                m_PdMsg.msgType = MsgType.UNKNOWN;
            }
            return Ret;
        }

        /// <summary>
        /// Scores a possible SOP position by reading up to four symbols at start, start+5, start+10
        /// and start+15 and counting the K-codes among them, which need not be adjacent. It returns
        /// the last bit of the last symbol read; for example, K-codes in slots 1, 2 and 4 give a
        /// count of 3 and a return of start+19.
        /// </summary>
        public int Get_Consecutive_K_CodesCount(int iStartIndex, out int iKCodeCount)
        {
            int retVal = 0;
            iKCodeCount = 0;
            PD_K_CODES kCode = PD_K_CODES.UNKNOWN;
            try
            {
                uint value = 0;
                for (int i = iStartIndex; i < iStartIndex + 16; i++)
                {
                    kCode = Get_SOP_Element(i, out value);
                    if (kCode != PD_K_CODES.UNKNOWN)
                        iKCodeCount++;

                    i += 4;
                    retVal = i;
                    if (iKCodeCount >= 4)
                    {
                        break;
                    }
                }

            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Get_Consecutive_K_CodesCount() -> ", exp);
            }
            return retVal;
        }

        /// <summary>
        /// Same scan as Get_Consecutive_K_CodesCount, except that a first symbol that is not a
        /// K-code stops the scan at once with count 0 and return 0. Only positions that begin with
        /// a K-code score, and later non-K-code slots do not stop the scan.
        /// </summary>
        public int Get_Consecutive_4Kcodes(int iStartIndex, out int iKCodeCount)
        {
            int retVal = 0;
            iKCodeCount = 0;
            PD_K_CODES kCode = PD_K_CODES.UNKNOWN;
            try
            {
                uint value = 0;
                for (int i = iStartIndex; i < iStartIndex + 16; i++)
                {
                    kCode = Get_SOP_Element(i, out value);
                    if (kCode != PD_K_CODES.UNKNOWN)
                        iKCodeCount++;
                    else
                    {
                        if (iKCodeCount == 0)
                        {
                            break;
                        }
                    }

                    i += 4;
                    retVal = i;
                    if (iKCodeCount >= 4)
                    {
                        break;
                    }
                }

            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Get_Consecutive_K_CodesCount() -> ", exp);
            }
            return retVal;
        }
        /// <summary>
        /// This method decodes SOP Pattern for all PD message type
        /// 1.Control Message [ SOP , SOP' , SOP'',SOP'_DEBUG,SOP''_DEBUG , RESET1, RESET2, CABLE_RESET, BIST]
        /// 2.Data Message [ SOP , SOP' , SOP'',SOP'_DEBUG,SOP''_DEBUG , CABLE_RESET]
        /// </summary>
        /// <param name="iSOPStIndex">SOP start index</param>
        /// <returns>True if SOP Decode is successfull</returns>
        public bool DecodePD_Message_SOP(int iSOPStIndex, out int iSopspIndex)
        {
            // Locates the SOP around a given expected index and writes m_PdMsg.sopType. It returns
            // true only for a classified SOP or a BIST carrier pattern; iSopspIndex gets the last
            // bit of the fourth symbol, or stays 0.
            bool retValue = false;
            iSopspIndex = 0;
            try
            {
                uint value = 0;
                PD_K_CODES kCode = Get_SOP_Element(iSOPStIndex, out value);

                bool bSopWasSearched = false;

                List<PD_K_CODES> SOP_list = new List<PD_K_CODES>();
                int StartPointInd = 0;
                // In SOP-error decode mode there is no search: the four symbols are read straight
                // from the given index, and Get_SOP_Type decides the type.
                if (enSOPErrDecodeMode)
                {
                    StartPointInd = iSOPStIndex;
                    for (int i = StartPointInd; i < m_BitList.Count; i++)
                    {
                        PD_K_CODES kCodeVal = Get_SOP_Element(i, out value);
                        SOP_list.Add(kCodeVal);
                        i += 4;
                        iSopspIndex = i; //add one more because i was already increased by 4
                        if (SOP_list.Count >= 4)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // A non-K-code at the expected index is first tested as a BIST carrier-mode-2
                    // pattern starting there. A match ends decoding with sopType BIST.
                    if (kCode == PD_K_CODES.UNKNOWN)
                    {
                        bool sopError;
                        if (VerifyBIST_CM2(iSOPStIndex, out sopError))
                        {
                            m_PdMsg.msgType = MsgType.BIST;
                            m_PdMsg.msgTypeSec = MsgTypeSec.BIST_CP_2;
                            retValue = true;
                            m_PdMsg.sopType = SOP_TYPE.BIST;
                            return retValue;
                        }
                    }

                    int preamblCnt = 0;
                    int foundCnt = 0;
                    int retCnt = 0;
                    int memCnt = 0;
                    int maxMemError = 100;

                    // The search below covers start positions up to index 99, or up to Count - 2
                    // for shorter lists.
                    if (maxMemError >= m_BitList.Count)
                        maxMemError = m_BitList.Count - 1;

                    StartPointInd = iSOPStIndex;

                    retCnt = Get_Consecutive_K_CodesCount(StartPointInd, out preamblCnt);
                    foundCnt = preamblCnt;
                    // If the expected index and the next bit both score 2 or less, the forward
                    // search starts one bit before the expected index.
                    if (foundCnt <= 2)
                    {
                        StartPointInd = iSOPStIndex + 1;
                        retCnt = Get_Consecutive_K_CodesCount(StartPointInd, out preamblCnt);
                        foundCnt = preamblCnt;
                        if (foundCnt <= 2)
                            iSOPStIndex -= 1;
                    }


                    // Keeps the first position whose score beats the best so far and stops at a
                    // full score of 4. For example, a score of 3 at the expected index and 4 five
                    // bits later moves StartPointInd to the later position.
                    for (int i = iSOPStIndex; i < maxMemError; i++)
                    {
                        int ret = Get_Consecutive_K_CodesCount(i, out preamblCnt);
                        if (preamblCnt > foundCnt)
                        {
                            foundCnt = preamblCnt;
                            StartPointInd = i;
                            retCnt = ret;
                            if (preamblCnt == 4)
                            {
                                break;
                            }
                        }
                    }

                    // If fewer than three K-codes are found anywhere in the range, the SOP stays
                    // UNKNOWN and the method returns false.
                    if (foundCnt < 3)
                    {
                        m_PdMsg.sopType = SOP_TYPE.UNKNOWN;
                        return retValue;
                    }

                    bSopWasSearched = true;

                    if (foundCnt != 4)
                    {
                        PDMessageErrorDetails obj = new PDMessageErrorDetails();
                        obj.UpdateErrortype(PDErrorType.SOP_Err);
                        obj.UpdatePDMsgError("SOP Error");
                    }


                    if (bSopWasSearched == true)
                    {
                        for (int i = StartPointInd; i < m_BitList.Count; i++)
                        {
                            PD_K_CODES kCodeVal = Get_SOP_Element(i, out value);
                            SOP_list.Add(kCodeVal);
                            i += 4;
                            iSopspIndex = i; //add one more because i was already increased by 4
                            if (SOP_list.Count >= 4)
                            {
                                break;
                            }
                        }
                    }
                }

                // Both paths end here, and the return value shows whether Get_SOP_Type could
                // classify the four symbols.
                m_PdMsg.sopType = Get_SOP_Type(SOP_list);
                if (m_PdMsg.sopType == SOP_TYPE.UNKNOWN)
                    retValue = false;
                else
                    retValue = true;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePD_Message_SOP() -> ", exp);


            }
            return retValue;
        }

        /// <summary>
        /// This method dececodes Payload for PD message
        /// </summary>
        /// <param name="iExpPayloadStIndex">Expected payload start index</param>
        /// <returns>Payload length in bits</returns>
        public Int32 DecodePD_Message_PayLoad(int iExpPayloadStIndex, bool isEOPValid, int iValidCrcStIndex)
        {
            // Decodes 10-bit payload bytes from iExpPayloadStIndex into m_PdMsg.PdoByteList. It
            // returns the payload bits consumed (10 per byte), which DecodePD_Message passes on as
            // the CRC offset from the payload start.
            Int32 iRetVal = 0;
            try
            {
                Int32 iPayload = 1;
                String strErr = String.Empty;
                Int32 iCount = 0;
                Int32 iStart = iExpPayloadStIndex;
                String strTemp = "";
                int iTempValInd = 0;
                // Without a located EOP, the first byte is read only if the list also holds the
                // 40-bit CRC and 5-bit EOP after it, less the 2-bit slack, that is Count >= start
                // + 53.
                int iCurrentIndexVal = iExpPayloadStIndex + (iPayload * m_LEN_PAYLOAD) + m_LEN_CRC + m_LEN_EOP - m_CRC_OFFSET;
                int iPayloadEndIndex = m_BitList.Count;

                // With a located EOP, the payload ends exactly at the CRC start (capped at Count),
                // and each byte only has to fit before that point.
                if (isEOPValid == true)
                {
                    iPayloadEndIndex = iValidCrcStIndex;
                    if (iPayloadEndIndex > m_BitList.Count)
                        iPayloadEndIndex = m_BitList.Count;

                    iCurrentIndexVal = iExpPayloadStIndex + (iPayload * m_LEN_PAYLOAD); //packet  number is considered as 0
                }

                // With an EOP, start 120 and a CRC at 160 read bytes at 120, 130, 140 and 150;
                // then 170 > 160 stops the loop with a return of 40. Without an EOP and with Count
                // 280, byte n is read while 120 + 10*n + 40 <= 280, so twelve bytes are read and
                // bits 240..279 are left for the CRC.
                while (iPayloadEndIndex >= iCurrentIndexVal)  //packet length one payload + EOP + crc
                {
                    UInt64 uiSymbpHy = 0;
                    UInt32 iSymbolDeco = 0;
                    String strPayLoadErr = "";
                    int ind = 0;
                    // A bad symbol leaves its nibble at 0, but the byte is still appended, so
                    // PdoByteList holds one entry per 10 bits read.
                    Boolean bRet = DecodeSymbol(iExpPayloadStIndex + iTempValInd, m_LEN_PAYLOAD, out uiSymbpHy, out iSymbolDeco, out strPayLoadErr, out ind);
                    m_PdMsg.PdoByteList.Add((Byte)iSymbolDeco);
                    // A symbol error marks the whole message with a payload error and the
                    // decoder's detail text. Decoding then carries on with the next byte.
                    if (bRet == false)
                    {
                        strErr = "Payload Error";
                        m_PdMsg.UpdateErrorType(PDErrorType.Pdo_Err);
                        m_PdMsg.UpdateError("Payload Error: " + strPayLoadErr);

                        ShowDebugDialog("Payload symbol decode error : Msg Index " + m_MsgCnt.ToString());
                    }

                    iPayload++;

                    iCurrentIndexVal = iExpPayloadStIndex + (iPayload * m_LEN_PAYLOAD) + m_LEN_CRC;      //iCurrentIndexVal changed to extract next payload
                    if (isEOPValid == true)
                        iCurrentIndexVal = iExpPayloadStIndex + (iPayload * m_LEN_PAYLOAD); //packet length one payload + EOP + crc

                    iTempValInd = iTempValInd + m_LEN_PAYLOAD;
                    iRetVal = iTempValInd;
                    iStart = Convert.ToInt32(ind) + 1;
                    iCount++;

                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePD_Message_PayLoad() -> ", exp);
            }
            return iRetVal;
        }

        /// <summary>
        /// This method dececodes CRC for PD message
        /// </summary>
        /// <param name="iExpPayloadStIndex">Expected payload start index</param>
        /// <param name="iPayloadLen">Payload length</param>
        /// <returns>CRC start index</returns>
        public Int32 DecodePD_Message_CRC(int iExpPayloadStIndex, int iPayloadLen, bool isEOPValid, int iValidCrcStIndex)
        {
            // Reads the 40 CRC bits as eight symbols into the 32-bit m_CRCPkt. The start is the
            // payload start plus the payload bits, or the index derived from a located EOP, and
            // that start is returned whether or not enough bits were present.
            Int32 iRetVal = 0;
            try
            {
                Int32 iIndex = iExpPayloadStIndex + iPayloadLen;


                if (isEOPValid == true)
                {
                    iIndex = iValidCrcStIndex;
                }


                // At least 39 bits must follow the start because of the 2-bit slack. If fewer are
                // present, m_CRCPkt is not set by this call.
                if (m_BitList.Count > (iIndex + m_LEN_CRC - m_CRC_OFFSET))
                {
                    UInt64 uiSymbpHy = 0;
                    UInt32 iSymbolDeco = 0;
                    String strCrcErr = "";
                    int resultIndex = 0;
                    // A symbol error here is only logged, and only when BMC logging is on. The
                    // packet CRC is kept with 0 nibbles for bad symbols and is compared later in
                    // UpdateCRC.
                    Boolean bRet = DecodeSymbol(iIndex, m_LEN_CRC, out uiSymbpHy, out iSymbolDeco, out strCrcErr, out resultIndex);
                    if (FWAppObj.FWHost.CRCDataToLogger == true)
                    {
                        // The trace shows the raw 40-bit value and the decoded 32-bit CRC, both in
                        // hex.
                        string strDebug = "5b : " + "0x" + uiSymbpHy.ToString("X").ToUpper() + " " + "and 4b " + Convert.ToString((long)iSymbolDeco, 16);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, strDebug);
                    }
                    m_PdMsg.m_CRCPkt = iSymbolDeco;
                    if (PDmessageDecodeEngine.m_LogBMCDecoded == true)
                        if (bRet == false)
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "#CRC ERROR: " + strCrcErr);
                }
                else
                {
                    ShowDebugDialog("Insufficient bit count for CRC : Msg Index " + m_MsgCnt.ToString());
                }
                iRetVal = iIndex;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePd_Message_CRC() -> ", exp);
            }
            return iRetVal;
        }

        /// <summary>
        /// This method dececodes EOP for PD message
        /// </summary>
        /// <param name="iCrcStInd">CRC start index</param>
        /// <returns>EOP start index</returns>
        public Int32 DecodePD_Message_EOP(int iCrcStInd, bool isEOPValid, int iValidEOPStIndex)
        {
            // Checks for an EOP K-code right after the CRC, or at the located EOP index, and
            // returns that index either way.
            Int32 iRetVal = 0;
            PDMessageErrorDetails objEOPError = null;
            try
            {
                objEOPError = new PDMessageErrorDetails();
                int iIndex = iCrcStInd + m_LEN_CRC;
                if (isEOPValid == true)
                    iIndex = iValidEOPStIndex;

                String strErr = String.Empty;
                PD_K_CODES eval = PD_K_CODES.UNKNOWN;
                UInt32 value = 0;

                // Get_SOP_Element returns EOP only when five bits are present, so index + 4 is in
                // range when the stop time reads from it.
                if (m_BitList.Count >= (iIndex + 4))
                {
                    eval = Get_SOP_Element(iIndex, out value);
                    if (eval == PD_K_CODES.EOP)
                    {
                        // The stop time becomes the start of the EOP's last bit plus
                        // dAvgBitInt_32Bits.
                        m_PdMsg.dTempstopInd = m_BitList[iIndex + 4].StartBitIndex + m_PdMsg.dAvgBitInt_32Bits;
                    }
                }

                if (eval != PD_K_CODES.EOP)
                {
                    objEOPError.UpdateErrortype(PDErrorType.Eop_Err);
                    objEOPError.UpdatePDMsgError("EOP error : Msg Index " + m_MsgCnt.ToString());
                }
                iRetVal = iIndex;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePD_Message_EOP() -> ", exp);
            }
            return iRetVal;
        }

        /// <summary>
        /// Decodes the PD Bit list and return updated PDMessage with Type, SOP type,MsgType and Payload details.
        /// </summary>
        /// <param name="bitList">The bit list.</param>
        /// <param name="pdMsg">The pd MSG.</param>
        /// <returns>True if PD Message is successfully decoded else false (return)</returns>
        public Boolean DecodePD_Message(List<UsbPdBit> bitList, ref PDMessage pdMsg)
        {
            // Runs one message through the stages in order: preamble and SOP, header, EOP search,
            // payload, CRC check and EOP. Each stage passes bit indices to the next, and m_PdMsg
            // collects the results and errors.
            bool retVal = false;
            try
            {
                m_BitList = bitList;
                m_PdMsg = pdMsg;

                // A null or empty list returns false before anything is written to the message.
                // Otherwise the message span runs from the first bit's start to the last bit's
                // start plus dAvgBitInt_32Bits.
                if (m_BitList != null && m_BitList.Count > 0)
                {
                    m_MsgCnt++;
                    m_PdMsg.dStartIndex = m_BitList[0].StartBitIndex;
                    m_PdMsg.dStopIndex = m_BitList[m_BitList.Count - 1].StartBitIndex + pdMsg.dAvgBitInt_32Bits;
                }
                else
                {
                    return retVal;
                }

                //initializing details at every message 
                bool bPreamSt = false;
                int iSopSt;
                // iSopSt receives the SOP's last bit index, or 0 when no SOP was classified.
                Int32 iStartOfSOP = DecodePD_Message_Preamble(out bPreamSt, out iSopSt);

                // HARD_RESET, CABLE_RESET and SOP_DEBUG_PRIME finish here with a fixed msgType and
                // no header, payload or CRC decoding.
                if (m_PdMsg.sopType == SOP_TYPE.HARD_RESET || m_PdMsg.sopType == SOP_TYPE.CABLE_RESET || m_PdMsg.sopType == SOP_TYPE.SOP_DEBUG_PRIME)
                {
                    if (m_PdMsg.sopType == SOP_TYPE.HARD_RESET)
                        m_PdMsg.msgType = MsgType.COMMAND_HARD_RESET_ORDERED_SET;
                    if (m_PdMsg.sopType == SOP_TYPE.CABLE_RESET)
                        m_PdMsg.msgType = MsgType.COMMAND_CABLE_RESET_ORDERED_SET;
                    if (m_PdMsg.sopType == SOP_TYPE.SOP_DEBUG_PRIME)
                        m_PdMsg.msgType = MsgType.BIST_CARRIER_MODE2_ORDERED_SET;

                    retVal = true;
                    return retVal;
                }

                // A BIST carrier-mode-2 match from the preamble stage also finishes here without
                // header decoding.
                if (m_PdMsg.msgType == MsgType.BIST && m_PdMsg.msgTypeSec == MsgTypeSec.BIST_CP_2)
                {
                    retVal = true;
                    return retVal;
                }

                // An iSopSt of 0 means no SOP was found, so the method returns false with only the
                // preamble-stage results on the message.
                if (iSopSt != 0)
                {
                    // The 20-bit header starts on the bit after the SOP's last bit and is decoded
                    // only if more than 20 bits follow it. Otherwise the payload start and the
                    // expected length both stay 0.
                    Int32 iHdrStInd = iSopSt + 1;
                    Int32 iHdrndRec = 20;
                    String strHdrDec = string.Empty;
                    Int32 iPayLoadDecodeStIndex = 0;
                    int m_expPayLoadLen = 0;

                    if (bitList.Count > iHdrStInd + iHdrndRec)
                    {
                        m_expPayLoadLen = Decode_Header(iHdrStInd, ref iPayLoadDecodeStIndex);
                    }

                    int iValidCrcStIndex = 0;
                    int iEopStInd = 0;
                    // Expected EOP position if the header's byte count is right. For example, an
                    // SOP ending at 83 puts the header at 84 and the payload at 104, and 2 data
                    // objects (8 bytes) put the EOP at 104 + 80 + 40 = 224.
                    int m_expBitLstLen = iPayLoadDecodeStIndex + m_expPayLoadLen * m_LEN_PAYLOAD + m_LEN_CRC;

                    // Finding the EOP first lets the payload and CRC stages take their bounds from
                    // it. When it is not found, they fit as many bytes as the list length allows.
                    bool isEOPValid = FindValid_EOP_CRC(bitList, out iEopStInd, out iValidCrcStIndex, m_expBitLstLen, iHdrStInd + iHdrndRec);

                    int iCrcStInd = DecodePD_Message_PayLoad(iPayLoadDecodeStIndex, isEOPValid, iValidCrcStIndex);

                    Int32 iInd = 0;
                    iInd = DecodePD_Message_CRC(iPayLoadDecodeStIndex, iCrcStInd, isEOPValid, iValidCrcStIndex);
                    // UpdateCRC runs before the EOP stage and needs Header, PdoByteList and
                    // m_CRCPkt to be filled already.
                    UpdateCRC(ref m_PdMsg);
                    Int32 iEopInd = DecodePD_Message_EOP(iInd, isEOPValid, iEopStInd);

                    // The bits from index iEopInd + 4 to the end of the list are added to
                    // AdditionalBits, because iAddBitInd works out to iEopInd + 4.
                    int iTempBitInd = iEopInd + 4;
                    int iNumPad = 0;
                    iNumPad = bitList.Count - iTempBitInd;
                    int iAddBitInd = bitList.Count - iNumPad;
                    for (int it1 = iAddBitInd; it1 < bitList.Count; it1++)
                    {
                        m_PdMsg.AdditionalBits.Add(bitList[it1].BitValue);
                    }
                    retVal = true;
                }
                // Writes the message back to the caller's reference on the SOP path only; the
                // early returns above skip this line.
                pdMsg = m_PdMsg;
            }
            catch (Exception exp)
            {
                // Any exception reports failure, and whatever stages finished stay on the message.
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodePD_Message() -> ", exp);
            }
            return retVal;
        }


        /// <summary>
        /// Looks for an EOP K-code near the expected index, first forward in 5-bit steps while six
        /// bits remain, then backward from expected - 5 while still after the header end. Only
        /// positions a multiple of 5 away are tried; for example, expected 224 with the EOP at 234
        /// is found on the third forward try. On success the CRC start is the EOP minus 40;
        /// otherwise an EOP error is added and both outputs stay 0.
        /// </summary>
        public bool FindValid_EOP_CRC(List<UsbPdBit> bitList, out int iEOPStIndex, out int iCrcStIndex, int iExpEopStIndex, int hdrStpIndex)
        {
            iEOPStIndex = 0;
            iCrcStIndex = 0;
            PDMessageErrorDetails objEOPError = null;
            bool bEOPFound = false;
            try
            {
                PD_K_CODES eval = PD_K_CODES.UNKNOWN;
                UInt32 value = 0;

                objEOPError = new PDMessageErrorDetails();

                bool OnFirstHit = false;
                int i = iExpEopStIndex;
                while (i + 5 < bitList.Count)
                {
                    eval = Get_SOP_Element(i, out value);
                    if (eval == PD_K_CODES.EOP)
                    {
                        bEOPFound = true;
                        iEOPStIndex = i;
                        OnFirstHit = true;
                        break;
                    }
                    i = i + m_LEN_EOP;
                }


                if (OnFirstHit == false)
                {
                    i = iExpEopStIndex - m_LEN_EOP;

                    while (i > hdrStpIndex)
                    {
                        eval = Get_SOP_Element(i, out value);
                        if (eval == PD_K_CODES.EOP)
                        {
                            bEOPFound = true;
                            iEOPStIndex = i;
                            OnFirstHit = true;
                            break;
                        }
                        i = i - m_LEN_EOP;
                    }
                }


                if (OnFirstHit == false)
                {
                    objEOPError.UpdateErrortype(PDErrorType.Eop_Err);
                    objEOPError.UpdatePDMsgError("EOP error, while finding EOP and CRC index");
                    m_PdMsg.msgErrorLst.Add(objEOPError);
                }
                else
                {
                    iCrcStIndex = iEOPStIndex - m_LEN_CRC;
                }
            }
            catch (Exception exp)
            {
                bEOPFound = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : FindValid_EOP_CRC() -> ", exp);
            }
            return bEOPFound;
        }

        /// <summary>
        /// Gets the SOP type.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>SOP_TYPE as output</returns>
        public SOP_TYPE Get_SOP_Type(List<PD_K_CODES> list)
        {
            // Maps four K-codes to an SOP type, first by an exact match against eight ordered sets
            // and then by a three-of-four match. Fewer than four codes give UNKNOWN.
            SOP_TYPE sopType = SOP_TYPE.UNKNOWN;
            try
            {
                if (list.Count >= 4)
                {
                    PD_K_CODES val1 = list[0];
                    PD_K_CODES val2 = list[1];
                    PD_K_CODES val3 = list[2];
                    PD_K_CODES val4 = list[3];
                    if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC2)
                    {
                        sopType = SOP_TYPE.SOP;
                    }
                    else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC3)
                    {
                        sopType = SOP_TYPE.SOP_PRIME;
                    }
                    else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC3)
                    {
                        sopType = SOP_TYPE.SOP_PEIME_PRIME;
                    }
                    else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.RST1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                    {
                        sopType = SOP_TYPE.HARD_RESET;
                    }
                    else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.SYNC3)
                    {
                        sopType = SOP_TYPE.CABLE_RESET;
                    }
                    else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                    {
                        sopType = SOP_TYPE.SOP_DEBUG_PRIME;
                    }
                    else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.RST2 && val4 == PD_K_CODES.SYNC3)
                    {
                        sopType = SOP_TYPE.SOP_DEBUG;
                    }
                    else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC2)
                    {
                        sopType = SOP_TYPE.SOP_DEBUG_PEIME_PRIME;
                    }

                    else
                    {
                        // Any set that is not an exact match marks the message with SOP_Err, even
                        // if no pattern below matches and the result stays UNKNOWN. This writes to
                        // m_PdMsg, so DecodePD_Message must have set it first.
                        m_PdMsg.UpdateErrorType(PDErrorType.SOP_Err);
                        m_PdMsg.ErrorType = PDErrorType.SOP_Err;

                        // Each type is tried with each one of its four positions ignored, in the
                        // order SOP, SOP_PRIME, SOP_PEIME_PRIME, HARD_RESET, CABLE_RESET,
                        // SOP_DEBUG_PRIME, SOP_DEBUG, SOP_DEBUG_PEIME_PRIME, and the first hit
                        // wins. For example, SYNC1, SYNC1, SYNC1, SYNC3 fits both SOP and
                        // SOP_PRIME but resolves to SOP.
                        if (val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC1)
                            sopType = SOP_TYPE.SOP;


                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PRIME;
                        else if (val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PRIME;

                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.SYNC1)
                            sopType = SOP_TYPE.SOP_PEIME_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PEIME_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PEIME_PRIME;
                        else if (val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_PEIME_PRIME;


                        else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.RST1 && val3 == PD_K_CODES.RST1)
                            sopType = SOP_TYPE.HARD_RESET;
                        else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.HARD_RESET;
                        else if (val1 == PD_K_CODES.RST1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.HARD_RESET;
                        else if (val2 == PD_K_CODES.RST1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.HARD_RESET;

                        else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.RST1)
                            sopType = SOP_TYPE.CABLE_RESET;
                        else if (val1 == PD_K_CODES.RST1 && val2 == PD_K_CODES.SYNC1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.CABLE_RESET;
                        else if (val1 == PD_K_CODES.RST1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.CABLE_RESET;
                        else if (val2 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.CABLE_RESET;

                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.RST1)
                            sopType = SOP_TYPE.SOP_DEBUG_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.SOP_DEBUG_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.SOP_DEBUG_PRIME;
                        else if (val2 == PD_K_CODES.SYNC3 && val3 == PD_K_CODES.RST1 && val4 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.SOP_DEBUG_PRIME;

                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.RST2)
                            sopType = SOP_TYPE.SOP_DEBUG;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_DEBUG;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.RST2 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_DEBUG;
                        else if (val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.RST2 && val4 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_DEBUG;

                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.SYNC3)
                            sopType = SOP_TYPE.SOP_DEBUG_PEIME_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val2 == PD_K_CODES.RST2 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP_DEBUG_PEIME_PRIME;
                        else if (val1 == PD_K_CODES.SYNC1 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP_DEBUG_PEIME_PRIME;
                        else if (val2 == PD_K_CODES.RST2 && val3 == PD_K_CODES.SYNC3 && val4 == PD_K_CODES.SYNC2)
                            sopType = SOP_TYPE.SOP_DEBUG_PEIME_PRIME;


                    }
                }
                else
                {
                    sopType = SOP_TYPE.UNKNOWN;
                }
            }
            catch (Exception exp)
            {
                sopType = SOP_TYPE.UNKNOWN;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Get_SOP_Type() -> ", exp);
            }

            return sopType;
        }

        /// <summary>
        /// Verifies the bist cm2.
        /// </summary>
        /// <param name="iBitlistInd">The i bit list ind.</param>
        /// <param name="hasError">Value is true if there is atleast one toggle otherwise false</param>
        /// <returns></returns>
        private bool VerifyBIST_CM2(int iBitlistInd, out bool hasError)
        {
            // Skips 150 bits past iBitlistInd, then counts the places up to iBitlistInd + 251
            // where a bit equals the one before it; the first comparison is against the bit at
            // iBitlistInd. Fewer than 10 repeats is a match, and any repeat sets hasError. A Count
            // of iBitlistInd + 256 or less never matches.
            bool retVal = false;
            hasError = false;
            try
            {
                Int16 levelCheckCount = 0;
                if (iBitlistInd >= m_BitList.Count)
                {
                    retVal = false;
                    return retVal;
                }


                Int16 levelnext = 0;
                Int16 levelCurr = m_BitList[iBitlistInd].BitValue;

                for (int i = iBitlistInd + 150; i < m_BitList.Count - 5; i++)
                {
                    levelnext = m_BitList[i].BitValue;
                    if (levelnext == levelCurr)
                    {
                        hasError = true;
                        levelCheckCount++;
                    }
                    if (i > iBitlistInd + 250)
                    {
                        retVal = true;
                        if (levelCheckCount >= 10)
                            retVal = false;

                        break;
                    }
                    levelCurr = levelnext;
                }
            }
            catch (Exception exp)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Get_SOP_Type() -> ", exp);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the ssop element.
        /// </summary>
        /// <param name="iBitlistInd">The i bit list ind.</param>
        /// <returns>K codes type as output</returns>
        private PD_K_CODES Get_SOP_Element(Int32 iBitlistInd, out uint value)
        {
            // Packs five bits from iBitlistInd, with the first bit going into bit 0, and decodes
            // them as a K-code; for example, bits 0,0,0,1,1 give 0x18, which is SYNC1. With fewer
            // than five bits left, or for a data symbol, it returns UNKNOWN.
            PD_K_CODES retVal = PD_K_CODES.UNKNOWN;
            short bitCount = 0;
            short symbCod = 0;
            value = 0;
            for (Int32 i = iBitlistInd; i < m_BitList.Count; i++)
            {
                symbCod |= (Int16)(m_BitList[i].BitValue << bitCount);
                bitCount++;
                if (bitCount >= 5)
                {
                    bool symbError = false;
                    retVal = Decode_5bto4b_Control(symbCod, out symbError);
                    value = (uint)symbCod;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Decodes the symbol.
        /// </summary>
        /// <param name="iBitlistInd">The i bit list ind.</param>
        /// <param name="iReqBitCnt">The i req bit count.</param>
        /// <param name="uiSymbPhy">The ui symbol phy.</param>
        /// <param name="uiSymbDec">The ui symbol dec.</param>
        /// <param name="strErr">The string error.</param>
        /// <returns></returns>
        private bool DecodeSymbol(int iBitlistInd, int iReqBitCnt, out UInt64 uiSymbPhy, out UInt32 uiSymbDec, out String strErr, out int index)
        {
            // Reads iReqBitCnt bits, first bit least significant, into uiSymbPhy, then decodes
            // each 5-bit group as a data symbol: 10 bits give one byte and 40 bits a 32-bit word.
            // index gets the last bit read, or 0 if the list ran out first.
            bool bRet = false;
            uiSymbDec = 0;
            uiSymbPhy = 0;
            strErr = "";
            index = 0;
            try
            {
                Int32 iCount = 0;
                for (Int32 iIndex = iBitlistInd; iIndex < m_BitList.Count; iIndex++)
                {
                    uiSymbPhy |= (UInt64)m_BitList[iIndex].BitValue << iCount;
                    iCount++;
                    if (iCount >= iReqBitCnt)
                    {
                        index = iIndex;
                        break;
                    }

                }
                bool bSymbErr = false;

                // Only whole 5-bit groups are decoded, so any leftover bits beyond a multiple of 5
                // are read but never decoded.
                int SYMMOD = iReqBitCnt / 5;
                string strSymbIndexErr = "";
                for (int i = 0; i < SYMMOD; i++)
                {
                    // Group i sits at bits 5i..5i+4 and its nibble goes to bits 4i..4i+3. For
                    // example, raw 0x12E has groups 0x0E then 0x09 and decodes to 0x16.
                    UInt32 valInt = (UInt32)(uiSymbPhy >> (i * 5)) & 0x1F;
                    UInt32 value = Decode_5bto4b_Data(valInt, out bSymbErr);
                    if (bSymbErr == false)
                    {
                        uiSymbDec |= (UInt32)(value << (i * 4));
                    }
                    else
                    {
                        // Bad groups are listed 1-based from the least significant end, and their
                        // nibbles stay 0.
                        strSymbIndexErr += (strSymbIndexErr == "" ? "" : ",") + (i + 1).ToString();
                    }
                }
                if (strSymbIndexErr != "")
                {
                    bRet = false;
                    // The hex dump is padded to iReqBitCnt / 4 digits, for example 10 digits for
                    // the 40-bit CRC.
                    strErr = "5b4b decode error: 0x" + uiSymbPhy.ToString("X").ToUpper().PadLeft(iReqBitCnt / 4, '0') + "; Symbol Index from LSB (" + strSymbIndexErr + ")";
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, strErr);
                }
                else
                {
                    bRet = true;
                }
            }
            catch (Exception exp)
            {
                bRet = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : DecodeSymbol() -> ", exp);
            }
            return bRet;
        }

        /// <summary>
        /// Decodes the header and returns the expected payload length.
        /// </summary>
        /// <param name="iHdrStartBitInd">Start index of header from BitList.</param>
        /// <param name="iPayLoadStBit">Payload start index</param>
        /// <returns>expected payload length</returns>
        private Int32 Decode_Header(Int32 iHdrStartBitInd, ref int iPayLoadStBit)
        {
            // Decodes the 16-bit header and fills message type, ID, roles and data-object count on
            // m_PdMsg. It returns the expected payload length in bytes, and the payload start is
            // set 20 bits after the header.
            Int32 retVal = 0;
            try
            {

                uint iHeader = 0;
                Boolean bHeaderSymbErr = false;

                // iHeader must start at 0 because GetNext16BitValue ORs nibbles into it, and
                // bHeaderSymbErr must start false because it is only ever set to true.
                uint hdrVal = GetNext16BitValue(iHdrStartBitInd, ref iHeader, ref bHeaderSymbErr);
                iPayLoadStBit = iHdrStartBitInd + 20;
                m_PdMsg.Header = iHeader;

                // A bad header symbol first resets the error type to NONE and then sets SYM_Err.
                // It also marks the message UNKNOWN with HEADER_ERROR, and the expected payload
                // length stays 0.
                if (bHeaderSymbErr == true)
                {

                    m_PdMsg.ErrorType = PDErrorType.NONE;
                    m_PdMsg.UpdateErrorType(PDErrorType.NONE);
                    m_PdMsg.UpdateErrorType(PDErrorType.SYM_Err);
                    m_PdMsg.UpdateError("Header 5b4b decode error: 0x" + hdrVal.ToString("X").ToUpper().PadLeft(20, '0'));

                    m_PdMsg.msgType = MsgType.UNKNOWN;
                    m_PdMsg.msgTypeSec = MsgTypeSec.HEADER_ERROR;
                }
                else
                {
                    PDOData objData = UsbPDHelper.GetHeaderDetails(iHeader, m_PdMsg.sopType, m_PdMsg.msgType);
                    PDOElement objmsgType = objData.GetPDOElement(PDOEnum.MessageType, "");
                    PDOElement objDataRole = objData.GetPDOElement(PDOEnum.DataRole, "");
                    PDOElement objNumDataObj = objData.GetPDOElement(PDOEnum.NumberOfDataObjects, "");
                    PDOElement objExtended = objData.GetPDOElement(PDOEnum.Extended, "");
                    // Without the extended flag, the payload length is four bytes per data object;
                    // for example, 2 objects give 8.
                    retVal = (int)objNumDataObj.ParamValue * 4;
                    if (objExtended != null)
                    {
                        // For extended messages, the 20 bits after the header hold the extended
                        // header. The payload stage later decodes those same bits as the first two
                        // payload bytes.
                        if (objExtended.PdoType == PDOEnum.Extended && objExtended.ParamValue == 1)
                        {
                            int iExtHdrStInd = iHdrStartBitInd + 20;
                            uint extHead = 0;
                            bool symErr = false;
                            uint extHeadVal = GetNext16BitValue(iExtHdrStInd, ref extHead, ref symErr);
                            m_PdMsg.ExtHeader = extHead;
                            if (symErr == true)
                            {
                                // An extended-header symbol error keeps the plain
                                // four-bytes-per-object length.
                                m_PdMsg.UpdateErrorType(PDErrorType.ExtHeader_Err);
                                m_PdMsg.msgTypeSec = MsgTypeSec.HEADER_ERROR;
                            }
                            else
                            {
                                DecodePayload obj = new DecodePayload();
                                PDOData objExtData = obj.GetExtendedHeaderDetails(extHead);
                                PDOElement chunked = objExtData.GetPDOElement(PDOEnum.Chunked, "");
                                PDOElement objDataSize = objExtData.GetPDOElement(PDOEnum.Data_Size, "");
                                // Chunked messages take four bytes per object minus 2, so 7
                                // objects give 26. Unchunked messages take Data_Size from the
                                // extended header.
                                if (chunked.ParamValue == 1)
                                {
                                    retVal = (int)objNumDataObj.ParamValue * 4 - 2;
                                }
                                else
                                {
                                    retVal = (int)objDataSize.ParamValue;
                                }
                            }
                        }
                    }

                    m_PdMsg.iDataObjCnt = (Int32)objNumDataObj.ParamValue;

                    // Message type is derived from the message-type field, the object count, the
                    // spec revision and the extended flag, which is 0 when the header data has no
                    // extended element.
                    m_PdMsg.msgType = UsbPDHelper.GetPD_MsgType(objmsgType.ParamValue, objNumDataObj.ParamValue, objData.GetPDOElement(PDOEnum.SpecRevision, "").ParamValue, objExtended != null ? objExtended.ParamValue : 0);
                    PDOElement objMsgID = objData.GetPDOElement(PDOEnum.MessageID, "");
                    PDOElement objPort_Power_Role = objData.GetPDOElement(PDOEnum.PortPowerRole, "");
                    PDOElement objCablePlug = objData.GetPDOElement(PDOEnum.CablePlug, "");

                    m_PdMsg.msgID = (Int32)objMsgID.ParamValue;


                    // For SOP, a power-role field of 0 means SINK and any other value SOURCE, and
                    // a data-role field of 0 means UFP and any other value DFP. For any other SOP
                    // type, power role 0 means CABLE_PLUG_DFP and otherwise CABLE_PLUG_UFP, and
                    // the data role is CABLE.
                    if (m_PdMsg.sopType == SOP_TYPE.SOP)
                    {
                        if (objPort_Power_Role.ParamValue == 0) m_PdMsg.msgPwrRole = Port_Power_Role.SINK;
                        else m_PdMsg.msgPwrRole = Port_Power_Role.SOURCE;

                        if (objDataRole.ParamValue == 0) m_PdMsg.msgDataRole = PD_PORT_Type.UFP;
                        else m_PdMsg.msgDataRole = PD_PORT_Type.DFP;
                    }
                    else
                    {
                        if (objPort_Power_Role.ParamValue == 0) m_PdMsg.msgPwrRole = Port_Power_Role.CABLE_PLUG_DFP;
                        else m_PdMsg.msgPwrRole = Port_Power_Role.CABLE_PLUG_UFP;

                        m_PdMsg.msgDataRole = PD_PORT_Type.CABLE;

                    }
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Decode_Header() -> ", exp);
            }
            return retVal;
        }

        /// <summary>
        /// Gets 5b4b next 16 bit header value from bitlst
        /// </summary>
        /// <param name="iBitlistInd">bit start index</param>
        /// <param name="iHeader">result variable</param>
        /// <returns>raw 20 bit value</returns>
        private uint GetNext16BitValue(int iBitlistInd, ref uint iHeader, ref bool bHeaderSymbErr)
        {
            // Reads up to 20 bits, first bit least significant, and decodes them as four data
            // symbols into a 16-bit value ORed into iHeader. A bad symbol sets bHeaderSymbErr and
            // leaves its nibble unset. The raw 20 bits are returned for error text.
            uint rawHD = 0;
            try
            {
                Int32 iCount = 0;
                for (Int32 iIndex = iBitlistInd; iIndex < m_BitList.Count; iIndex++)
                {
                    rawHD |= (UInt32)(m_BitList[iIndex].BitValue << iCount);
                    iCount++;
                    if (iCount >= 20) break;
                }

                for (int i = 0; i < 4; i++)
                {
                    uint valueHD = (rawHD >> (i * 5)) & 0x1F;
                    bool bSymbErrHD = false;
                    uint value = Decode_5bto4b_Data(valueHD, out bSymbErrHD);
                    if (bSymbErrHD == false)
                    {
                        iHeader |= (value << (i * 4)); //nibble shifting 4 times maxing it to 16 bits
                    }
                    else
                    {
                        bHeaderSymbErr = true;
                    }
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "PDClassFactory : Decode_Header() -> ", exp);
            }
            return rawHD;
        }

        /// <summary>
        /// Gets the PD Message type.
        /// </summary>
        /// <returns>PD Message type</returns>
        private MsgType GetPD_MsgType(UInt32 iMsgVal, UInt32 iDataObjCnt)
        {
            // With zero data objects the control table applies (values 1 to 0xD); otherwise the
            // data table applies (1 to 4 and 0xF). Any other value, including 0, gives RESERVED.
            MsgType msgType = MsgType.UNKNOWN;
            if (iDataObjCnt == 0)
            {
                if (iMsgVal == 0x1) msgType = MsgType.GoodCRC;
                else if (iMsgVal == 0x2) msgType = MsgType.GotoMin;
                else if (iMsgVal == 0x3) msgType = MsgType.Accept;
                else if (iMsgVal == 0x4) msgType = MsgType.Reject;
                else if (iMsgVal == 0x5) msgType = MsgType.Ping;
                else if (iMsgVal == 0x6) msgType = MsgType.PS_RDY;
                else if (iMsgVal == 0x7) msgType = MsgType.GetSourceCapabilities;
                else if (iMsgVal == 0x8) msgType = MsgType.GetSinkCapabilities;
                else if (iMsgVal == 0x9) msgType = MsgType.DR_Swap;
                else if (iMsgVal == 0xA) msgType = MsgType.PR_Swap;
                else if (iMsgVal == 0xB) msgType = MsgType.VCONN_Swap;
                else if (iMsgVal == 0xC) msgType = MsgType.Wait;
                else if (iMsgVal == 0xD) msgType = MsgType.SoftReset;
                else msgType = MsgType.RESERVED;

            }
            else
            {
                if (iMsgVal == 0x01) msgType = MsgType.Source_Capabilities;
                else if (iMsgVal == 0x02) msgType = MsgType.Request;
                else if (iMsgVal == 0x03) msgType = MsgType.BIST;
                else if (iMsgVal == 0x04) msgType = MsgType.Sink_Capabilities;
                else if (iMsgVal == 0x0F) msgType = MsgType.VendorDefined;
                else msgType = MsgType.RESERVED;
            }
            return msgType;
        }

        /// <summary>
        /// This method returns 4 bits value, LSB bits decoded first
        /// </summary>
        /// <param name="i5BitValue"></param>
        /// <param name="symbError"></param>
        /// <returns></returns>
        public UInt32 Decode_5bto4b_Data(UInt32 i5BitValue, out bool symbError)
        {
            // Looks up a 5-bit data symbol's nibble according to the encoding listed below. The
            // other 16 five-bit values, including every K-code, set symbError and return 0.
            UInt32 o4b = 0;
            symbError = false;
            switch ((Int32)i5BitValue)
            {
                case 0x1E:
                    o4b = 0x0;  //0000
                    break;

                case 0x09:
                    o4b = 0x1;//0001
                    break;

                case 0x14:
                    o4b = 0x2;//0010
                    break;

                case 0x15:
                    o4b = 0x3;//0011
                    break;

                case 0x0A:
                    o4b = 0x4;//0100
                    break;

                case 0x0B:
                    o4b = 0x5;//0101
                    break;

                case 0x0E:
                    o4b = 0x6;//0110
                    break;

                case 0x0F:
                    o4b = 0x7;//0111
                    break;

                case 0x12:
                    o4b = 0x8;//1000
                    break;

                case 0x13:
                    o4b = 0x9;//1001
                    break;

                case 0x16:
                    o4b = 0xA;//1010
                    break;

                case 0x17:
                    o4b = 0xB;//1011
                    break;

                case 0x1A:
                    o4b = 0xC;//1100
                    break;

                case 0x1B:
                    o4b = 0xD;//1101
                    break;

                case 0x1C:
                    o4b = 0xE;//1110
                    break;

                case 0x1D:
                    o4b = 0xF;//1111
                    break;
                default:
                    symbError = true;
                    o4b = 0x00;
                    break;
            }

            /*
             * Data Symbol Encoding
             * 0-> 11110b
             * 1-> 01001b
             * 2-> 10100b
             * 3-> 10101b
             * 4-> 01010b
             * 5-> 01011b
             * 6-> 01110b
             * 7-> 01111b
             * 8-> 10010b
             * 9-> 10011b
             * A-> 10110b
             * B-> 10111b
             * C-> 11010b
             * D-> 11011b
             * E-> 11100b
             * F-> 11101b
            */

            return o4b;
        }

        /// <summary>
        /// Decode_5_bit_to_4_bits_Control
        /// </summary>
        /// <returns>Decoded value of 5b4b for SYNC1,SYNC2,SYNC3,RST1, RST2,EOP </returns>
        private PD_K_CODES Decode_5bto4b_Control(Int32 Sop5bVal, out bool bError)
        {
            // Recognises the six K-codes listed below. Any other value, including every data
            // symbol, gives UNKNOWN and sets bError.
            bError = false;
            PD_K_CODES retVal = PD_K_CODES.UNKNOWN;
            switch (Sop5bVal)
            {
                //SYNC1		K-Code	  24(Dec)	    11000(Bin)
                case 0x18:
                    retVal = PD_K_CODES.SYNC1;
                    break;

                // Decoded Val for SYNC2 K-code---> LSB Bits decoded first
                //SYNC2		K-Code	17(Dec)	10001(Bin)
                case 0x11:
                    retVal = PD_K_CODES.SYNC2;
                    break;

                //SYNC3		K-Code	6(Dec)	00110(Bin)
                case 0x06:
                    retVal = PD_K_CODES.SYNC3;
                    break;

                //RST1		K-Code	7(Dec)	00111(Bin)
                case 0x07:
                    retVal = PD_K_CODES.RST1;
                    break;

                //RST2		K-Code	25(Dec)	11001(Bin)
                case 0x19:
                    retVal = PD_K_CODES.RST2;
                    break;

                //Decoded Val for EOP K-code---> LSB Bits decoded first
                //EOP		K-Code	13(Dec)	01101(Bin)
                case 0x0D:
                    retVal = PD_K_CODES.EOP;
                    break;

                default:
                    bError = true;
                    break;

            }

            return retVal;
        }
        #region CRC
        /// <summary>
        /// Skips UNKNOWN, hard-reset and cable-reset messages. Otherwise it recomputes the CRC over
        /// the header and the payload bytes, then compares the computed value with m_CRCPkt and the
        /// CalculateCRC residue with a fixed constant. Each failed check sets CRC_Err, appends text
        /// and adds the one shared PDMessageErrorDetails object to msgErrorLst.
        /// </summary>
        public void UpdateCRC(ref PDMessage msg)
        {
            try
            {
                string strCRCErr;
                if (msg.msgType == MsgType.UNKNOWN || msg.msgType == MsgType.COMMAND_HARD_RESET_ORDERED_SET || msg.msgType == MsgType.COMMAND_CABLE_RESET_ORDERED_SET)
                    return;

                CalculateCRC obj = new CalculateCRC();
                List<uint> msgList = new List<uint>();
                if (msg.PdoByteList.Count > 0)
                {
                    for (int i = 0; i < msg.PdoByteList.Count; i++)
                    {
                        msgList.Add((uint)msg.PdoByteList[i]);
                    }
                }
                // The 16-bit header goes in as element 0, ahead of the payload bytes in received
                // order.
                msgList.Insert(0, msg.Header);


                obj.FindCRC(msgList);
                msg.m_CRCComp = obj.m_CRCComp;
                msg.m_CRCResidue = obj.m_CRCResidue;

                strCRCErr = "";

                PDMessageErrorDetails objError = new PDMessageErrorDetails();
                objError.UpdateErrortype(PDErrorType.CRC_Err);
                if (msg.m_CRCComp != msg.m_CRCPkt)
                {
                    msg.UpdateErrorType(PDErrorType.CRC_Err);
                    strCRCErr = "The calculated CRC" + UsbPDHelper.GetHexString(msg.m_CRCComp, 32) + "is different from that of packet CRC " + UsbPDHelper.GetHexString(msg.m_CRCPkt, 32) + "\n";
                    msg.UpdateError(strCRCErr);
                    msg.msgErrorLst.Add(objError);
                }

                if (msg.m_CRCResidue != 0xC704DD7B)
                {
                    msg.UpdateErrorType(PDErrorType.CRC_Err);
                    strCRCErr = "The obtained CRC-Residue" + UsbPDHelper.GetHexString(msg.m_CRCResidue, 32) + "is not equal to 0xC704DD7B\n";
                    msg.UpdateError(strCRCErr);
                    msg.msgErrorLst.Add(objError);
                }

                // This optional trace reports whether the last check to run set error text, along
                // with the message type, start time and both CRC values.
                if (FWAppObj.FWHost.CRCDataToLogger == true)
                {
                    bool bIs = false;
                    if (strCRCErr != "")
                    {
                        bIs = true;
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "Updated CRC :  " + bIs + "  |  msgType " + msg.msgType.ToString() + " startTime : " + msg.dStartTime + "  m_CRCComp : " + msg.m_CRCComp + " and m_CRCPkt : " + msg.m_CRCPkt);
                }

            }
            catch (Exception)
            {
                // This catch logs only a fixed text, without the exception details.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error_Type, "USB-PD : PDProtocolDecode() : UpdateCRC() -> ");
            }


        }

        #endregion

    }
    #endregion //Public classes

}
