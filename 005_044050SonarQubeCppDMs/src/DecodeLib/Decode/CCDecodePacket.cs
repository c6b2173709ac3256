/*
 * Decodes one captured USB Power Delivery CC-line packet, given as raw bytes, into a PDMessage.
 * DecodeCCPacket bit-reverses each byte and expands the bytes into a list of UsbPdBit values.
 * DecodePD_Message stores that list in m_BitList and walks it in stages: preamble, four
 * start-of-packet K-codes, 20-bit header, 10-bit payload bytes, 40-bit CRC and EOP, each stage
 * starting at the index the previous one returned. Two lookup tables turn 5-bit line symbols into
 * nibbles or K-codes, and the CRC is recomputed and checked once header and payload are known. The
 * stage methods share m_BitList and write results and error records straight into _pdMsg, so
 * m_BitList must be set before any of them runs; afterwards DecodeCCPacket has CCDecodeHelper
 * interpret header and payload, with extra steps for vendor-defined messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using AppFrameWork;

namespace Brivatra.Core.CC.Decode
{
    /// <summary>
    /// Holds the state of one packet decode: the input bytes, the bit list being walked and the
    /// PDMessage being filled. Decoding changes all three, so an instance serves a single packet; a
    /// second DecodeCCPacket call would bit-reverse the already reversed bytes again and append to
    /// the same message lists.
    /// </summary>
    public class CCDecodePacket
    {
        /// <summary>
        /// Packet bytes as received; DecodeCCPacket replaces this with a bit-reversed copy before
        /// expanding it to bits.
        /// </summary>
        private List<byte> _byteLst;
        /// <summary>
        /// Message being filled. Helper methods write to this field directly rather than to the
        /// pdMsg argument of DecodePD_Message, so the two must refer to the same storage, as they
        /// do when DecodeCCPacket passes ref _pdMsg.
        /// </summary>
        private PDMessage _pdMsg;
        /// <summary>
        /// Appears only in log and error text.
        /// </summary>
        private int _msgCnt;
        /// <summary>
        /// Bits per payload byte: two 5-bit symbols, each decoding to one nibble, give 10 line bits
        /// per byte.
        /// </summary>
        private int m_LEN_PAYLOAD = 10;
        /// <summary>
        /// Bits in the CRC field: eight 5-bit symbols decode to eight nibbles, a 32-bit value.
        /// </summary>
        private int m_LEN_CRC = 40;
        /// <summary>
        /// Bits in the EOP field, one 5-bit K-code; used only in the first payload length limit
        /// when no EOP was found.
        /// </summary>
        private int m_LEN_EOP = 5;
        /// <summary>
        /// Slack subtracted in length checks. With it the CRC is decoded once at least start + 39
        /// bits exist, so the last of its 40 bits may be absent, and DecodeSymbol then reads it as
        /// zero.
        /// </summary>
        private int m_CRC_OFFSET = 2;

        /// <summary>
        /// Bit sequence every stage reads; set by DecodePD_Message, and every index passed between
        /// the stage methods points into it.
        /// </summary>
        private List<UsbPdBit> m_BitList;

        /// <summary>
        /// Chooses the preamble window in DecodePD_Message_Preamble: when true, repeated bits are
        /// reported for 1 &lt; k &lt; 60 and a repeat past bit 50 ends the walk; when false, the
        /// limits are 64 and 30.
        /// </summary>
        private bool bIsPD_Merged_Active = false;
        /// <summary>
        /// When true, DecodePD_Message_SOP reads four symbols straight from the preamble end index,
        /// skipping the BIST check and the search for the best-aligned K-code run.
        /// </summary>
        private bool enSOPErrDecodeMode = false;

        public CCDecodePacket()
        {
            _byteLst = new List<byte>();
            _pdMsg = new PDMessage();
            _msgCnt = 0;
            this.m_BitList = new List<UsbPdBit>();
            bIsPD_Merged_Active = false;
            enSOPErrDecodeMode = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor for the bit list and flags, then keeps the
        /// caller's list reference; DecodeCCPacket later replaces _byteLst with a new reversed
        /// list, so the caller's list itself is left unchanged.
        /// </summary>
        public CCDecodePacket(List<byte> byteLst, PDMessage pdMsg, int msgCnt) : this()
        {
            _byteLst = byteLst;
            _pdMsg = pdMsg;
            _msgCnt = msgCnt;
        }

        /// <summary>
        /// Runs the full decode of _byteLst and returns the detected message type as text.
        /// Exceptions are caught and logged; the result is then string.Empty if the failure came
        /// before the type was read, or the type text if it came later.
        /// </summary>
        public string DecodeCCPacket()
        {
            string message_type = string.Empty;
            try
            {
                string s = "";
                int iCodeWrdInd = 0;

                // The byte count serves both as the loop bound and as the padding limit passed to
                // ConvertToBitList.
                iCodeWrdInd = _byteLst.Count;
                int iPaddedZeros = iCodeWrdInd;

                List<byte> bytelistConv = new List<byte>();

                // Reverses the bit order of every byte so that, once printed most significant bit
                // first, each byte yields its original bits least significant first: 0x06 becomes
                // 0x60, printed as 01100000, which is bits 0 to 7 of 0x06.
                for (int byteind = 0; byteind < iCodeWrdInd; byteind++)
                {
                    bytelistConv.Add(SwapEndiannes(_byteLst[byteind]));
                }

                // The reversed list replaces the field, and ConvertToBitList below turns it into a
                // string of '0' and '1' characters, eight per byte.
                _byteLst = bytelistConv;

                // logical value for 1 is '0' in K Code & logical value for 0 is '1' in K Code without any bit stuffing
                s = ConvertToBitList(_byteLst, iCodeWrdInd, s, iPaddedZeros);

                List<UsbPdBit> bitList = new List<UsbPdBit>();
                string bitValue = "";
                // Every character except the final one becomes a UsbPdBit; with 3 bytes, s has 24
                // characters and characters 0 to 22 are converted.
                int iBitCount = s.Length - 1;
                for (int i = 0; i < iBitCount; i++)
                {
                    // Each character maps to a UsbPdBit carrying 0 or 1; the remaining constructor
                    // arguments are zero and false for every bit.
                    bitValue = s[i].ToString();
                    if (bitValue == "0")
                        bitList.Add(new UsbPdBit(0, 0, 0, false));
                    else
                        bitList.Add(new UsbPdBit(1, 0, 0, false));
                }

                // Passing ref _pdMsg makes the pdMsg parameter an alias of the field, so values
                // set through either name land in the same message.
                this.DecodePD_Message(bitList, ref _pdMsg);

                // The type text is taken before the helper calls below, so it survives if any of
                // them throws.
                message_type = _pdMsg.msgType.ToString();

                // The header is interpreted again here from _pdMsg.Header, and the payload bytes
                // gathered by DecodePD_Message_PayLoad become a PDO list and a description stored
                // on the message.
                var pdoData = CCDecodeHelper.GetHeaderDetails(_pdMsg.Header, _pdMsg.sopType, _pdMsg.msgType);
                var pdolst = CCDecodeHelper.GetPdoDataListRev3(pdoData, _pdMsg.sopType, _pdMsg.PdoByteList, _pdMsg.msgType, _pdMsg.IsTesterMsg, _pdMsg);
                _pdMsg.MsgDesc = CCDecodeHelper.GetPayloadDesc(_pdMsg.msgType, pdolst);
                _pdMsg.PdoList = pdolst;

                // For vendor-defined messages the command and command type are pulled from the PDO
                // list; each message field is only overwritten when TryGetPayloadMsgElement
                // reports success.
                if (_pdMsg.msgType == MsgType.VendorDefined)
                {
                    PDOElement vdmCmdEle = new PDOElement();
                    PDOElement vdmCmdTypeEle = new PDOElement();
                    if (CCDecodeHelper.TryGetPayloadMsgElement(pdolst, PDOEnum.Command, out vdmCmdEle))
                    {
                        _pdMsg.vdmCmd = CCDecodeHelper.GetVDMCommandEnum(vdmCmdEle.ParamValue);
                    }
                    if (CCDecodeHelper.TryGetPayloadMsgElement(pdolst, PDOEnum.Command_Type, out vdmCmdTypeEle))
                    {
                        _pdMsg.vdmCmdType = (VDM_CMD_Type)vdmCmdTypeEle.ParamValue;
                    }
                    PDOElement vendorIdEle = new PDOElement();

                    // The vendor ID element is compared with this constant; only on a match are
                    // the CMD0 and CMD1 elements of the first PDO handed to DecodePayload for the
                    // extra command fields.
                    uint vendor_ID_QC = 0x05C6;
                    CCDecodeHelper.TryGetPayloadMsgElement(pdolst, PDOEnum.Vendor_ID, out vendorIdEle);

                    if (vendorIdEle.ParamValue == vendor_ID_QC)
                    {
                        var _classDecodePayload = new DecodePayload();
                        // Guards the index-0 access when the PDO list is empty.
                        if (pdolst.Count > 0)
                        {
                            var _header = pdolst[0].GetPDOElement(PDOEnum.CMD0);
                            var _data = pdolst[0].GetPDOElement(PDOEnum.CMD1);
                            _pdMsg.vdmCmd_QC = _classDecodePayload.GetQuickChargeVDM(_data.ParamValue);
                            _pdMsg.vdmCmdType_QC = _classDecodePayload.GetQuickChargeVDM_Resp(_header.ParamValue);
                        }
                    }

                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "pdm# Message type: " + _pdMsg.msgType.ToString() + "\npdm# VDM packet details " + _pdMsg.vdmCmd.ToString() + " , " + _pdMsg.vdmCmdType.ToString(), DebLogIdentifierHost.SwitchCase);
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "pdm# Message type: " + _pdMsg.msgType.ToString(), DebLogIdentifierHost.SwitchCase);
                }

                // msgType is set to Unknown when the preamble or SOP check fails or a header
                // symbol is invalid; each such packet is logged here.
                if (_pdMsg.msgType == MsgType.Unknown)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,"Error in Streamer", DebLogIdentifierHost.SwitchCase);
                }
            }
            catch (Exception exp)
            {

                // The exception text is logged and swallowed; the return value keeps whatever
                // message_type held at that point.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,"DecodeCCPacket()" + exp, DebLogIdentifierHost.SwitchCase);

            }
            return message_type;
        }

      

        /// <summary>
        /// Appends the 8-character binary form of each byte, most significant bit first, to
        /// strBitList and returns the longer string. Bytes at positions above iPaddedZeros are kept
        /// only when nonzero; DecodeCCPacket passes the byte count as iPaddedZeros, so there every
        /// byte, zeros included, is appended.
        /// </summary>
        private string ConvertToBitList(List<byte> byteList, int iCodeWrdInd, string strBitList, int iPaddedZeros)
        {
            for (int i = 0; i < iCodeWrdInd; i++)
            {
                if (i > iPaddedZeros)
                {
                    if (byteList[i] != 0)
                        strBitList = strBitList + Convert.ToString(byteList[i], 2).PadLeft(8, '0');
                }
                else
                    strBitList = strBitList + Convert.ToString(byteList[i], 2).PadLeft(8, '0');
            }
            return strBitList;
        }


        /// <summary>
        /// Method to Decode a Received PD Messsage 
        /// </summary>
        /// <param name="bitList"></param>
        /// <param name="pdMsg"></param>
        /// <returns></returns>
        public bool DecodePD_Message(List<UsbPdBit> bitList, ref PDMessage pdMsg)
        {
            // The result is true only on the early exits for reset, Sink Tx and BIST packets; a
            // packet decoded through header, payload, CRC and EOP returns false, as does one that
            // fails. DecodeCCPacket ignores this value and reads the outcome from the message.
            bool bDecodeRes = false;

            try
            {
                // Every stage method after this point reads this list, so it must be assigned
                // before the preamble is decoded.
                this.m_BitList = bitList;
                int index = 0;

                if (m_BitList != null && m_BitList.Count > 0)
                {
                    index++;
                    pdMsg.dStartIndex = this.m_BitList[0].StartBitIndex;
                    // Start and stop indexes are set before any validation, so even a packet
                    // rejected below carries them; the stop adds dAvgBitInt_32Bits to the
                    // StartBitIndex of the last bit.
                    pdMsg.dStopIndex = this.m_BitList[this.m_BitList.Count - 1].StartBitIndex + pdMsg.dAvgBitInt_32Bits;
                }
                else
                {
                    return bDecodeRes;
                }

                bool bPreamSt = false;
                // The preamble stage returns the index where its walk ended, which becomes the SOP
                // search start. bPreamSt is false only when the list has fewer than 60 bits;
                // preamble bit errors are recorded but do not stop decoding.
                int iSOPStIndex = this.DecodePD_Message_Preamble(out bPreamSt);
                int iSOPspIndex = 0;

                if (bPreamSt)
                {
                    // A failed SOP marks the message Unknown and copies the whole bit list into
                    // AdditionalBits, so the raw bits remain on the message.
                    if (!this.DecodePD_Message_SOP(iSOPStIndex, out iSOPspIndex))
                    {
                        pdMsg.msgType = MsgType.Unknown;

                        for (int i = 0; i < this.m_BitList.Count; i++)
                        {
                            pdMsg.AdditionalBits.Add(m_BitList[i].BitValue);
                        }
                        return bDecodeRes;
                    }
                }
                else
                {
                    pdMsg.msgType = MsgType.Unknown;
                    return bDecodeRes;
                }

                // Hard reset, cable reset and Sink Tx are recognised from the SOP symbols alone,
                // so they get their message type here and decoding stops before any header is
                // read.
                if ((pdMsg.sopType == SOP_TYPE.HARD_RESET || pdMsg.sopType == SOP_TYPE.CABLE_RESET) || pdMsg.sopType == SOP_TYPE.SINK_TX)
                {
                    if (pdMsg.sopType == SOP_TYPE.HARD_RESET)
                        pdMsg.msgType = MsgType.Hard_Reset;

                    if (pdMsg.sopType == SOP_TYPE.CABLE_RESET)
                        pdMsg.msgType = MsgType.Cable_Reset;

                    if (pdMsg.sopType == SOP_TYPE.SINK_TX)
                        pdMsg.msgType = MsgType.Sink_TX;

                    bDecodeRes = true;
                    return bDecodeRes;
                }

                // logic to handle Compliance BIST test with wrong SOP detected
                if ((pdMsg.msgType == MsgType.BIST) && (pdMsg.msgTypeSec == MsgTypeSec.BIST_CM2_Response))
                {
                    // DecodePD_Message_SOP sets these two fields when it finds a long alternating
                    // pattern instead of a K-code; that path sets sopType to NONE and leaves the
                    // SOP end index at 0, so nothing further is decoded.
                    bDecodeRes = true;
                    return bDecodeRes;
                }


                // if SOP2 or SOP3 was detected, sync1 symbol will be partial wrongly decoded when preceding sync2 or sync3, hence use this index to pick the next message type
                if (iSOPspIndex != 0)
                {
                    // The SOP stage leaves iSOPspIndex on the last bit of the fourth K-code, so
                    // the header starts one bit later. Example: SOP symbols at 64, 69, 74 and 79
                    // end at bit 83, and the header begins at 84.
                    int iHdrStartBitInd = iSOPspIndex + 1;
                    int len_Header = 20;
                    string strHeader = string.Empty;
                    int iPayLoadStBit = 0;
                    int iDataLength = 0;

                    // Header decode needs 20 bits; when fewer remain, iPayLoadStBit and
                    // iDataLength stay 0 and the later stages work from index 0.
                    if (this.m_BitList.Count > (iHdrStartBitInd + len_Header))
                    {
                        // The returned length counts payload bytes, four per data object named in
                        // the header, and is 0 after a header symbol error.
                        iDataLength = this.Decode_Header(iHdrStartBitInd, ref iPayLoadStBit);
                    }

                    int iCRCStBit = 0;
                    int iEOPStInd = 0;
                    // Expected EOP start: payload start plus 10 bits per byte plus the 40-bit CRC.
                    // With the header at 84 the payload starts at 104; two data objects are 8
                    // bytes, so the EOP is expected at 104 + 80 + 40 = 224.
                    int iExpPayLoadLen = iPayLoadStBit + (iDataLength * this.m_LEN_PAYLOAD) + this.m_LEN_CRC;
                    // The search starts at that expected position and may land elsewhere on the
                    // same 5-bit grid; on success iCRCStBit lies 40 bits before the EOP found, and
                    // both indexes take precedence over computed positions in the stages below.
                    bool bIsEOPValid = this.FindValid_EOP_CRC(this.m_BitList, out iEOPStInd, out iCRCStBit, iExpPayLoadLen, iHdrStartBitInd + len_Header);

                    // Returns the number of payload bits consumed, not an absolute index; the CRC
                    // stage adds it to iPayLoadStBit.
                    int iPayLoadEndBit = this.DecodePD_Message_PayLoad(iPayLoadStBit, bIsEOPValid, iCRCStBit);

                    int iCrcEndStInd = 0;
                    // Returns the CRC start index, which the EOP stage offsets by 40. UpdateCRC
                    // must come after this call, since it compares against the m_CRCPkt value set
                    // here.
                    iCrcEndStInd = this.DecodePD_Message_CRC(iPayLoadStBit, iPayLoadEndBit, bIsEOPValid, iCRCStBit);


                    // calculate crc and update the code
                    this.UpdateCRC(ref pdMsg);

                    // Returns the EOP start index; in the example, a valid EOP at 224 gives
                    // iEOPEndInd 228, the last bit of that symbol.
                    int iEOPEndStInd = this.DecodePD_Message_EOP(iCrcEndStInd, bIsEOPValid, iEOPStInd);
                    int iEOPEndInd = iEOPEndStInd + 4;
                    int iTempRem = 0;

                    iTempRem = this.m_BitList.Count - iEOPEndInd;

                    // iStartIndTemp works out to iEOPEndInd itself, since Count - (Count -
                    // iEOPEndInd) cancels; with 240 bits and iEOPEndInd 228, bits 228 through 239
                    // are copied into AdditionalBits.
                    var iStartIndTemp = this.m_BitList.Count - iTempRem;

                    for (int irem = iStartIndTemp; irem < this.m_BitList.Count; irem++)
                    {
                        pdMsg.AdditionalBits.Add(this.m_BitList[irem].BitValue);
                    }
                    // end temp logic for remaining bits
                }
            }
            catch (Exception exp)
            {
                bDecodeRes = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,"DecodePD_Message()" + exp, DebLogIdentifierHost.SwitchCase);

            }

            return bDecodeRes;
        }

        /// <summary>
        /// Method to Decode Preamble Element
        /// </summary>
        /// <param name="bPreamSt"></param>
        /// <returns></returns>
        public int DecodePD_Message_Preamble(out bool bPreamSt)
        {
            // Walks the alternating preamble from bit 1, comparing each bit with the one before,
            // and returns the index where the walk ended. A list shorter than 60 bits clears
            // bPreamSt but is still scanned. Example with the normal limits: bits 64 and 65 equal
            // ends the walk at k = 65, and 64, the first bit of the equal pair, is returned.
            int iPreamSymbEndInd = 0;
            bPreamSt = true;
            try
            {
                // check for message count at start itself to improve the speed of streamer
                if (this.m_BitList.Count < 60)
                    bPreamSt = false;

                PDMessageErrorDetails msgerrdetails = new PDMessageErrorDetails();
                string strErr = "";
                uint dPreambleVerify = 0;

                int iBitCnt = 0;
                bool breakFlag = false;

                // The first bit seeds the comparison, so the walk starts at index 1.
                short bitValue = this.m_BitList[0].BitValue;
                dPreambleVerify = (uint)bitValue;
                int iBitInverterCheckCnt = 1;

                bool bBitErr = false;
                for (int k = 1; k < this.m_BitList.Count; k++)
                {
                    // Two equal neighbours break the alternation this stage checks for.
                    if (bitValue == this.m_BitList[k].BitValue)
                    {

                        if (this.bIsPD_Merged_Active)
                        {
                            // In merged mode a repeat between bits 2 and 59 is a preamble error;
                            // bBitErr ensures only the first such repeat is recorded.
                            if (k > 1 && k < 60)
                            {
                                if (!bBitErr)
                                {
                                    bBitErr = true;
                                    strErr += "Preamble error";
                                    msgerrdetails.UpdateBitLstStIndex(k);
                                }
                            }

                            // In merged mode a repeat after bit 50 ends the walk; earlier repeats
                            // are tolerated.
                            if (k > 50)
                            {
                                breakFlag = true;
                            }
                        }
                        else
                        {
                            // In normal mode the error range is bits 2 to 63, again recording only
                            // the first repeat.
                            if (k > 1 && k < 64)
                            {
                                if (!bBitErr)
                                {
                                    bBitErr = true;
                                    strErr += "Preamble error";
                                    msgerrdetails.UpdateBitLstStIndex(k);
                                }
                            }

                            // In normal mode any repeat after bit 30 ends the walk, and that point
                            // becomes the SOP search start.
                            if (k > 30)
                            {
                                breakFlag = true;
                            }
                        }
                    }

                    if (breakFlag)
                    {
                        break;
                    }

                    bitValue = this.m_BitList[k].BitValue;
                    dPreambleVerify = dPreambleVerify | (uint)(bitValue << iBitInverterCheckCnt);

                    if (iBitInverterCheckCnt < 31)
                    {
                        iBitInverterCheckCnt++;
                    }
                    else
                    {
                        dPreambleVerify = 0;
                        iBitInverterCheckCnt = 0;
                    }

                    // iBitCnt trails k by one whenever the loop breaks on a repeat, because the
                    // break comes before this update, so the returned index is the first bit of
                    // the repeated pair.
                    iBitCnt = k;

                    // Caps the walk: with no terminating repeat, the loop stops at k = 80 and 81
                    // is returned.
                    if (k >= 80)
                    {
                        iBitCnt++;
                        iPreamSymbEndInd = iBitCnt;
                        breakFlag = true;
                        break;
                    }

                }

                iPreamSymbEndInd = iBitCnt;

                // The error record goes to _pdMsg, not to the ref argument of DecodePD_Message.
                if (bBitErr)
                {
                    //  Log the error list
                    msgerrdetails.UpdateErrortype(PDErrorType.PREAMBLE_ERROR);
                    msgerrdetails.UpdatePDMsgError(strErr);
                    _pdMsg.msgErrorLst.Add(msgerrdetails);
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"DecodePD_Message_Preamble()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return iPreamSymbEndInd;
        }

        /// <summary>
        /// Method to Decode SOP Element
        /// </summary>
        /// <param name="iSOPStIndex"></param>
        /// <param name="iSopspIndex"></param>
        /// <returns></returns>
        public bool DecodePD_Message_SOP(int iSOPStIndex, out int iSopspIndex)
        {
            // Chooses where the four start-of-packet K-codes sit, reads them and stores the
            // resulting sopType on _pdMsg. Returns true when a BIST pattern is found or the
            // symbols give a known SOP type. The out index is the last bit of the fourth symbol,
            // or 0 on the BIST and too-few-K-codes exits.
            bool bSymbCheck = false;
            iSopspIndex = 0;
            try
            {
                uint value = 0;
                // The first symbol at the preamble end decides whether the BIST check below runs.
                PD_K_CODES enSOP = Get_SOP_Element(iSOPStIndex, out value);

                bool breakFlag = false;

                List<PD_K_CODES> sopElementLst = new List<PD_K_CODES>();
                int index = 0;

                if (enSOPErrDecodeMode)
                {
                    index = iSOPStIndex;
                    // Each pass reads one symbol; k += 4 plus the loop's k++ moves to the next
                    // 5-bit symbol, and iSopspIndex ends on the last bit of the fourth.
                    for (int k = index; k < this.m_BitList.Count; k++)
                    {
                        PD_K_CODES symbObj = this.Get_SOP_Element(k, out value);
                        sopElementLst.Add(symbObj);

                        k += 4;
                        iSopspIndex = k;

                        if (sopElementLst.Count >= 4)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Only when no K-code sits at the expected start is the stream tested for a
                    // long alternating pattern; a match sets the BIST types with sopType NONE and
                    // leaves iSopspIndex at 0.
                    if (enSOP == PD_K_CODES.UNKNOWN)
                    {
                        // Checking if BIST CM2 is detected
                        bool bBist = false;
                        if (VerifyBIST_CM2(iSOPStIndex, out bBist))
                        {
                            this._pdMsg.msgType = MsgType.BIST;
                            this._pdMsg.msgTypeSec = MsgTypeSec.BIST_CM2_Response;
                            bSymbCheck = true;
                            this._pdMsg.sopType = SOP_TYPE.NONE;
                            return bSymbCheck;
                        }
                    }

                    int consCount = 0;
                    int maxConsCount = 0;
                    int iKCodeCount = 0;
                    int iMaxIterCnt = 100;

                    // The search below covers at most the first 100 bit positions, fewer when the
                    // list is shorter.
                    if (iMaxIterCnt >= this.m_BitList.Count)
                        iMaxIterCnt = this.m_BitList.Count - 1;

                    index = iSOPStIndex;
                    // Counts how many of the four 5-bit slots from the preamble end hold any
                    // K-code; the count goes to maxConsCount, while the returned value, an end
                    // index, is kept in iKCodeCount.
                    iKCodeCount = this.Get_Consecutive_K_CodesCount(index, out consCount);
                    maxConsCount = consCount;

                    // if above SOP check not validate then Check +1  index for SOP
                    // For few bit stream the iSOPStIndex SOP start index was calculated wrongly and bit pointer was back by 1
                    if (maxConsCount <= 2)
                    {
                        // With two or fewer K-codes at the expected start, one bit later is tried;
                        // if that also fails, the search start moves one bit earlier, so the scan
                        // below also covers the bit before the preamble end.
                        index = iSOPStIndex + 1;
                        iKCodeCount = this.Get_Consecutive_K_CodesCount(index, out consCount);
                        maxConsCount = consCount;
                        if (maxConsCount <= 2)
                            iSOPStIndex -= 1;
                    }

                    // Slides one bit at a time looking for a start with more K-codes than found so
                    // far, stopping at the first start that gives four. Example: if 63 gives 2 and
                    // 64 gives 4, index becomes 64.
                    for (int k = iSOPStIndex; k < iMaxIterCnt; k++)
                    {
                        int iCurKCodeCount = this.Get_Consecutive_K_CodesCount(k, out consCount);
                        if (consCount > maxConsCount)
                        {
                            maxConsCount = consCount;
                            index = k;
                            iKCodeCount = iCurKCodeCount;
                            if (consCount == 4)
                            {
                                break;
                            }
                        }
                    }

                    // At least three of the four slots must hold K-codes; otherwise sopType
                    // becomes UNKNOWN and false is returned with no symbols read.
                    if (maxConsCount >= 3)
                    {
                        breakFlag = true;
                        if (maxConsCount != 4)
                        {
                            PDMessageErrorDetails msgerrdets = new PDMessageErrorDetails();
                            msgerrdets.UpdateErrortype(PDErrorType.SOP_ERROR);
                            msgerrdets.UpdatePDMsgError("SOP Error");
                        }
                    }
                    else
                    {
                        this._pdMsg.sopType = SOP_TYPE.UNKNOWN;
                        return bSymbCheck;
                    }


                    if (breakFlag)
                    {
                        // Reads four consecutive 5-bit symbols from the chosen index into
                        // sopElementLst, with the same stepping as the error-mode loop.
                        for (int k = index; k < this.m_BitList.Count; k++)
                        {
                            PD_K_CODES symbObj = this.Get_SOP_Element(k, out value);
                            sopElementLst.Add(symbObj);

                            k += 4;
                            iSopspIndex = k;

                            if (sopElementLst.Count >= 4)
                            {
                                break;
                            }
                        }
                    }
                }

                // Get_SOP_Type also accepts three matching symbols out of four, so one damaged
                // K-code can still yield a type.
                _pdMsg.sopType = this.Get_SOP_Type(sopElementLst);

                if (_pdMsg.sopType == SOP_TYPE.UNKNOWN)
                    bSymbCheck = false;
                else
                    bSymbCheck = true;
                
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"DecodePD_Message_SOP()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return bSymbCheck;
        }
        /// <summary>
        /// Method to reverse the bit order of a byte
        /// </summary>
        /// <param name="bytelist"></param>
        /// <returns></returns>
        public byte SwapEndiannes(byte bytelist)
        {
            // Builds the result by taking bit 0 of the input first and shifting it left as bits 1
            // to 7 are appended, so input bit i ends at position 7 - i; 0x01 gives 0x80 and 0x06
            // gives 0x60.
            byte bytelistConv = 0;
            try
            {
                byte bForSwap = 0x00;
                bForSwap = bytelist;
                byte bRes = 0x00;
                bRes = (byte)(bForSwap & 0x01); bytelistConv = bRes;
                bRes = (byte)((bForSwap >> 1) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 2) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 3) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 4) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 5) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 6) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
                bRes = (byte)((bForSwap >> 7) & 0x01); bytelistConv = (byte)(((bytelistConv << 1) | bRes));
            }
            catch (Exception)
            {
            }

            return bytelistConv;
        }


        /// <summary>
        /// Method to Decode Header Element
        /// </summary>
        /// <param name="iHdrStartBitInd"></param>
        /// <param name="iPayLoadStBit"></param>
        /// <returns></returns>
        private int Decode_Header(int iHdrStartBitInd, ref int iPayLoadStBit)
        {
            // Decodes the four header symbols, stores the header on _pdMsg and returns the payload
            // length in bytes, 0 when any header symbol is invalid. iPayLoadStBit is set to the
            // header start plus 20 whether the symbols were valid or not.
            int iDataLength = 0;
            try
            {
                uint iHeader = 0;
                bool bHeaderSymbErr = false;
                // Returns the raw 20 line bits and puts the decoded 16-bit header in iHeader.
                var h = this.GetNext16BitValue(iHdrStartBitInd, out iHeader, out bHeaderSymbErr);

                iPayLoadStBit = iHdrStartBitInd + 20;

                _pdMsg.Header = iHeader;

                // A bad symbol marks the message with symbol and header errors and Unknown types,
                // and shows the raw bits as hex padded to 20 digits; no data length is derived, so
                // the later stages expect no payload.
                if (bHeaderSymbErr)
                {
                    _pdMsg.ErrorType = PDErrorType.SYMB_ERROR;
                    this._pdMsg.UpdateErrorType(PDErrorType.SYMB_ERROR);
                    this._pdMsg.UpdateErrorType(PDErrorType.HEADER_ERROR);
                    this._pdMsg.UpdateError("Header 5b4b decode error: 0x" + h.ToString("X").ToUpper().PadLeft(20, '0'));

                    _pdMsg.msgType = MsgType.Unknown;
                    _pdMsg.msgTypeSec = MsgTypeSec.Unknown;
                }
                else
                {
                    PDOData pdoHeader = CCDecodeHelper.GetHeaderDetails(iHeader, this._pdMsg.sopType, this._pdMsg.msgType);

                    PDOElement message_type_Ele = pdoHeader.GetPDOElement(PDOEnum.Message_Type);
                    PDOElement spec_rev_Ele = pdoHeader.GetPDOElement(PDOEnum.Spec_Rev);
                    PDOElement data_obj_count_Ele = pdoHeader.GetPDOElement(PDOEnum.No_of_Data_objects);
                    PDOElement is_extended_Ele = pdoHeader.GetPDOElement(PDOEnum.Extended);

                    // Each data object is four bytes, so a header with 2 objects gives 8 payload
                    // bytes, 80 line bits.
                    iDataLength = (int)(data_obj_count_Ele.ParamValue * 4);

                    _pdMsg.iDataObjCnt = (int)data_obj_count_Ele.ParamValue;
                    _pdMsg.msgType = CCDecodeHelper.GetPD_MsgType(message_type_Ele.ParamValue, data_obj_count_Ele.ParamValue, spec_rev_Ele.ParamValue, is_extended_Ele.ParamValue);
                    var msgIDele = pdoHeader.GetPDOElement(PDOEnum.Message_ID);
                    var pwrRoleEle = pdoHeader.GetPDOElement(PDOEnum.Port_Power_Role);
                    var dataRoleEle = pdoHeader.GetPDOElement(PDOEnum.Port_Data_Role);

                    _pdMsg.msgID = (int)msgIDele.ParamValue;
                    // For SOP packets the power and data role fields map 0 to Sink and UFP and
                    // nonzero to Source and DFP. For every other SOP type the power role field is
                    // read as DFP_UFP or CablePlug, and the data role is NONE.
                    if (_pdMsg.sopType == SOP_TYPE.SOP) // SOP
                    {
                        if (pwrRoleEle.ParamValue == 0) _pdMsg.msgPwrRole = Port_Power_Role.Sink;
                        else _pdMsg.msgPwrRole = Port_Power_Role.Source;

                        if (dataRoleEle.ParamValue == 0) _pdMsg.msgDataRole = PD_PORT_Type.UFP;
                        else _pdMsg.msgDataRole = PD_PORT_Type.DFP;
                    }
                    else //SOP Prime
                    {
                        if (pwrRoleEle.ParamValue == 0)
                            _pdMsg.msgPwrRole = Port_Power_Role.DFP_UFP;
                        else
                            _pdMsg.msgPwrRole = Port_Power_Role.CablePlug;

                        _pdMsg.msgDataRole = PD_PORT_Type.NONE;
                    }
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Decode_Header()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return iDataLength;
        }

        /// <summary>
        /// Method to find the EOP and CRC start indexes 
        /// </summary>
        /// <param name="bitList"></param>
        /// <param name="iEOPStIndex"></param>
        /// <param name="iCrcStIndex"></param>
        /// <param name="iExpEopStIndex"></param>
        /// <param name="hdrStpIndex"></param>
        /// <returns></returns>
        public bool FindValid_EOP_CRC(List<UsbPdBit> bitList, out int iEOPStIndex, out int iCrcStIndex, int iExpEopStIndex, int hdrStpIndex)
        {
            // Looks for an EOP K-code on the 5-bit grid through iExpEopStIndex, first forward from
            // there, then backward down to just above hdrStpIndex. On success iCrcStIndex is 40
            // bits before the EOP; on failure both indexes stay 0 and an EOP error is added to
            // _pdMsg. The bitList argument bounds the forward scan while symbols are read from
            // m_BitList; DecodePD_Message passes the same list.
            bool isMatch = false;
            iEOPStIndex = 0;
            iCrcStIndex = 0;
            PDMessageErrorDetails msgerrdetails = null;

            try
            {
                PD_K_CODES symbTemp = PD_K_CODES.UNKNOWN;
                uint value = 0;
                msgerrdetails = new PDMessageErrorDetails();

                bool bBreakDown = false;
                int ind = iExpEopStIndex;

                // Forward steps stop once fewer than six bits remain after ind. Example: with
                // expected 224 and no EOP there, 229, 234 and so on are tried while ind + 5 <
                // Count.
                while ((ind + 5) < bitList.Count)
                {
                    symbTemp = this.Get_SOP_Element(ind, out value);
                    if (symbTemp == PD_K_CODES.EOP)
                    {
                        isMatch = true;
                        iEOPStIndex = ind;
                        bBreakDown = true;
                        break;
                    }
                    ind = ind + 5;
                }

                if (!bBreakDown)
                {
                    // The backward scan starts one symbol before the expected position, 219, 214
                    // and so on for an expected 224, and stops before reaching the header end.
                    ind = iExpEopStIndex - 5;
                    while (ind > hdrStpIndex)
                    {
                        symbTemp = this.Get_SOP_Element(ind, out value);
                        if (symbTemp == PD_K_CODES.EOP)
                        {
                            isMatch = true;
                            iEOPStIndex = ind;
                            bBreakDown = true;
                            break;
                        }
                        ind = ind - 5;
                    }
                }

                if (bBreakDown != true)
                {
                    msgerrdetails.UpdateErrortype(PDErrorType.EOP_ERROR);
                    msgerrdetails.UpdatePDMsgError("EOP error, while finding EOP and CRC index");

                    this._pdMsg.msgErrorLst.Add(msgerrdetails);
                }
                else
                {
                    // The CRC is taken to occupy the 40 bits directly before the EOP; an EOP at
                    // 224 puts the CRC at 184.
                    iCrcStIndex = iEOPStIndex - m_LEN_CRC;
                }
            }
            catch (Exception exp)
            {
                isMatch = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"FindValid_EOP_CRC()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return isMatch;
        }

        public int DecodePD_Message_PayLoad(int iExpPayloadStIndex, bool isEOPValid, int iValidCrcStIndex)
        {
            // Decodes payload bytes, 10 bits each, from iExpPayloadStIndex and appends each to
            // _pdMsg.PdoByteList, even when a symbol is bad; returns the number of bits consumed.
            // The byte count comes from the space before the CRC, not from the header's data
            // object count.
            int iEndPayloadInd = 0;

            try
            {
                // iDataObjCnt counts 10-bit byte slots, starting at 1 for the first slot checked.
                int iDataObjCnt = 1;

                string strErr = string.Empty;
                int iPayLoadCount = 0;
                int tempiPayloadInd = iExpPayloadStIndex;
                int tempCount = 0;
                // Without a valid EOP, the first byte is taken only if 10 payload bits, 40 CRC
                // bits and 3 more fit in the list; later bytes need only payload plus CRC to fit.
                int iNewLen = iExpPayloadStIndex + iDataObjCnt * m_LEN_PAYLOAD + m_LEN_CRC + this.m_LEN_EOP - this.m_CRC_OFFSET;
                int endInd = this.m_BitList.Count;

                // With a valid EOP, bytes are taken while the next byte still ends at or before
                // the CRC start. Example: payload at 104 and CRC at 184 give eight bytes, bits 104
                // to 183, and a return of 80.
                if (isEOPValid)
                {
                    endInd = iValidCrcStIndex;
                    if (endInd > this.m_BitList.Count)
                        endInd = this.m_BitList.Count;

                    iNewLen = iExpPayloadStIndex + iDataObjCnt * m_LEN_PAYLOAD;
                }

                // Without an EOP, payload at 104 and 300 bits: from the second byte on, byte n
                // needs 104 + 10n + 40 <= 300, so 15 bytes are taken, 150 bits, leaving 40 for the
                // CRC.
                while (endInd >= iNewLen)
                {
                    ulong uiSymbPhy = 0;
                    uint uiSymbDec = 0;

                    string subStrErr = "";
                    int index = 0;

                    // DecodeSymbol returns true when both symbols are valid; a false result adds a
                    // payload error to the message, but the partly decoded byte, with its bad
                    // nibble as 0, is still stored.
                    bool bError = this.DecodeSymbol(iExpPayloadStIndex + tempCount, m_LEN_PAYLOAD, out uiSymbPhy, out uiSymbDec, out subStrErr, out index);
                    this._pdMsg.PdoByteList.Add((byte)uiSymbDec);

                    if (!bError)
                    {
                        strErr = "Payload Error";
                        this._pdMsg.UpdateErrorType(PDErrorType.PAYLOAD_ERROR);
                        this._pdMsg.UpdateError("Payload Error: " + subStrErr);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Payload symbol decode error : Msg Index " + this._msgCnt.ToString(), DebLogIdentifierHost.SwitchCase);
                    }

                    iDataObjCnt = iDataObjCnt + 1;
                    iNewLen = iExpPayloadStIndex + (iDataObjCnt * m_LEN_PAYLOAD) + m_LEN_CRC;
                    if (isEOPValid) iNewLen = iExpPayloadStIndex + (iDataObjCnt * m_LEN_PAYLOAD);
                    tempCount = tempCount + m_LEN_PAYLOAD;

                    // tempCount grows by 10 per byte and is the value returned.
                    iEndPayloadInd = tempCount;
                    tempiPayloadInd = (index + 1);
                    iPayLoadCount = iPayLoadCount + 1;
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"DecodePD_Message_PayLoad()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return iEndPayloadInd;
        }

        public int DecodePD_Message_CRC(int iExpPayloadStIndex, int iPayloadLen, bool isEOPValid, int iValidCrcStIndex)
        {
            // Decodes the 32-bit packet CRC into _pdMsg.m_CRCPkt and returns the index it was read
            // from. Without a valid EOP that index is payload start plus payload bits consumed,
            // such as 104 + 150 = 254; with one it is the CRC start found with the EOP. The CRC is
            // read only when more than index + 38 bits exist; otherwise a log line is written and
            // m_CRCPkt keeps its earlier value.
            int iEndPayloadStInd = 0;
            try
            {
                int ind = iExpPayloadStIndex + iPayloadLen;

                if (isEOPValid)
                {
                    ind = iValidCrcStIndex;
                }

                // compute CRC check
                if (this.m_BitList.Count > ind + this.m_LEN_CRC - this.m_CRC_OFFSET)
                {
                    ulong uiSymbPhy = 0;
                    uint uiSymbDec = 0;
                    string subStrErr = "";
                    int index = 0;

                    // Forty line bits give eight symbols, decoded low nibble first into a 32-bit
                    // value; an invalid symbol leaves its nibble 0, and the value is stored
                    // anyway.
                    bool bError = this.DecodeSymbol(ind, m_LEN_CRC, out uiSymbPhy, out uiSymbDec, out subStrErr, out index);

                    this._pdMsg.m_CRCPkt = uiSymbDec;
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Insufficient bit count for CRC : Msg Index " + this._msgCnt.ToString(), DebLogIdentifierHost.SwitchCase);
                }

                iEndPayloadStInd = ind;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"DecodePd_Message_CRC()" + exp, DebLogIdentifierHost.SwitchCase);
            }

            return iEndPayloadStInd;
        }

        /// <summary>
        /// Works like the three-argument DecodePD_Message_EOP but on a supplied bit list and
        /// message: the EOP is expected 40 bits after the CRC start unless a valid EOP index is
        /// given, and that index is returned. Bounds are checked on bitList while the symbol is
        /// read from m_BitList.
        /// </summary>
        public int DecodePD_Message_EOP(List<UsbPdBit> bitList, int iCrcStInd, bool isEOPValid, int iValidEOPStIndex, PDMessage pdMsg)
        {
            int iEOPSymbEndInd = 0;
            PDMessageErrorDetails msgerrdetails = null;

            try
            {
                msgerrdetails = new PDMessageErrorDetails();
                int ind = iCrcStInd + m_LEN_CRC;
                if (isEOPValid) ind = iValidEOPStIndex;

                string strSymb = string.Empty;
                PD_K_CODES symbObj = PD_K_CODES.UNKNOWN;
                uint uiSymbDec = 0;

                if (bitList.Count >= ind + 4)
                {
                    symbObj = this.Get_SOP_Element(ind, out uiSymbDec);

                    if (symbObj == PD_K_CODES.EOP)
                    {
                        pdMsg.dTempstopInd = bitList[ind + 4].StartBitIndex + pdMsg.dAvgBitInt_32Bits;
                    }
                }

                if (symbObj != PD_K_CODES.EOP)
                {
                    msgerrdetails.UpdateErrortype(PDErrorType.EOP_ERROR);
                    msgerrdetails.UpdatePDMsgError("EOP error : Msg Index " + this._msgCnt.ToString());
                }
                iEOPSymbEndInd = ind;
            }
            catch (Exception)
            {
            }

            return iEOPSymbEndInd;
        }
        /// <summary>
        /// Update CRC component in log, should be called only after preamble, sop, header and payload
        /// is decoded
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateCRC(ref PDMessage msg)
        {
            // In DecodePD_Message this runs after the CRC stage, because it reads m_CRCPkt as well
            // as Header and PdoByteList; it writes to the msg argument, which there is the same
            // storage as _pdMsg.
            try
            {
                // Messages typed Unknown, Hard_Reset or Cable_Reset are skipped; since a header
                // symbol error sets Unknown, such packets get no CRC check.
                if ((msg.msgType != MsgType.Unknown && msg.msgType != MsgType.Hard_Reset) && msg.msgType != MsgType.Cable_Reset)
                {
                    CalculateCRC calcCrc = new CalculateCRC();
                    List<uint> iByteString = new List<uint>();

                    if (msg.PdoByteList.Count > 0)
                    {
                        for (int ind = 0; ind < msg.PdoByteList.Count; ind++)
                        {
                            iByteString.Add(msg.PdoByteList[ind]);
                        }
                    }

                    // The header goes in front, so FindCRC receives the header followed by each
                    // payload byte as a separate uint entry.
                    iByteString.Insert(0, msg.Header);

                    calcCrc.FindCRC(iByteString);

                    msg.m_CRCComp = calcCrc.m_CRCComp;
                    msg.m_CRCResidue = calcCrc.m_CRCResidue;

                    // update crc in decode
                    string crcErrStr = "";

                    PDMessageErrorDetails crcerrdets = new PDMessageErrorDetails();
                    crcerrdets.UpdateErrortype(PDErrorType.CRC_ERROR);
                    // Two independent checks follow: the recomputed CRC against the one read from
                    // the packet, and the residue from FindCRC against the constant 0xC704DD7B;
                    // each failure adds a CRC error and its text to the message.
                    if (msg.m_CRCComp != msg.m_CRCPkt)
                    {
                        msg.UpdateErrorType(PDErrorType.CRC_ERROR);
                        crcErrStr = "The calculated CRC" + CCDecodeHelper.GetHexString(msg.m_CRCComp, 32) + "is different from that of packet CRC " + CCDecodeHelper.GetHexString(msg.m_CRCPkt, 32) + "\n";
                        msg.UpdateError(crcErrStr);
                        msg.msgErrorLst.Add(crcerrdets);
                    }
                    if (msg.m_CRCResidue != 0xC704DD7B)
                    {
                        msg.UpdateErrorType(PDErrorType.CRC_ERROR);
                        crcErrStr = "The obtained CRC-Residue" + CCDecodeHelper.GetHexString(msg.m_CRCResidue, 32) + "is not equal to 0xC704DD7B\n";
                        msg.UpdateError(crcErrStr);
                        msg.msgErrorLst.Add(crcerrdets);
                    }
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,"UpdateCRC()" + exp, DebLogIdentifierHost.SwitchCase);

            }
        }

        /// <summary>
        /// Method to Get SOP element from the next 5 bits of the given bit list
        /// </summary>
        /// <param name="bitList"></param>
        /// <param name="iBitlistInd"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private PD_K_CODES Get_SOP_Element(List<UsbPdBit> bitList, int iBitlistInd, out uint value)
        {
            // Reads five bits from iBitlistInd, least significant first, and decodes them as a
            // K-code; fewer than five remaining bits give UNKNOWN with value 0. Example: bits 0,
            // 0, 0, 1, 1 make 8 + 16 = 24, which the control table maps to SYNC1.
            PD_K_CODES result = PD_K_CODES.UNKNOWN;
            short bitInd = 0;
            short val = 0;
            value = 0;
            for (int k = iBitlistInd; k < bitList.Count; k++)
            {
                val = (short)(val | (bitList[k].BitValue << bitInd));
                bitInd++;

                if (bitInd >= 5)
                {
                    bool error = false;
                    result = this.Decode_5bto4b_Control(val, out error);
                    value = (uint)val;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Maps a 5-bit value to a K-code by table; any value outside it gives UNKNOWN and sets
        /// bError, and the callers here rely on the UNKNOWN result.
        /// </summary>
        private PD_K_CODES Decode_5bto4b_Control(int sop5BVal, out bool bError)
        {
            bError = false;
            PD_K_CODES iRes = PD_K_CODES.UNKNOWN;

            switch (sop5BVal)
            {
                case 24:
                    iRes = PD_K_CODES.SYNC1;
                    break;
                case 17:
                    iRes = PD_K_CODES.SYNC2;
                    break;
                case 6:
                    iRes = PD_K_CODES.SYNC3;
                    break;
                case 7:
                    iRes = PD_K_CODES.RST1;
                    break;
                case 25:
                    iRes = PD_K_CODES.RST2;
                    break;
                case 13:
                    iRes = PD_K_CODES.EOP;
                    break;

                default:
                    bError = true;
                    break;
            }

            return iRes;
        }

        /// <summary>
        /// Method to Get SOP element from the next 5 bits of the Property m_BitList
        /// </summary>
        /// <param name="iBitlistInd"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private PD_K_CODES Get_SOP_Element(int iBitlistInd, out uint value)
        {
            // Same reading as the list overload, on m_BitList; the SOP search, SOP read, EOP
            // search and K-code count all go through this one.
            PD_K_CODES result = PD_K_CODES.UNKNOWN;
            short bitInd = 0;
            short val = 0;
            value = 0;
            for (int k = iBitlistInd; k < this.m_BitList.Count; k++)
            {
                val = (short)(val | (this.m_BitList[k].BitValue << bitInd));
                bitInd++;

                if (bitInd >= 5)
                {
                    bool error = false;
                    result = this.Decode_5bto4b_Control(val, out error);
                    value = (uint)val;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Method to Decode EOP Element
        /// </summary>
        /// <param name="iCrcStInd"></param>
        /// <param name="isEOPValid"></param>
        /// <param name="iValidEOPStIndex"></param>
        /// <returns></returns>
        public int DecodePD_Message_EOP(int iCrcStInd, bool isEOPValid, int iValidEOPStIndex)
        {
            // Checks for an EOP symbol 40 bits after the CRC start, or at the EOP index found
            // earlier when isEOPValid is set, and returns that index whether or not an EOP is
            // there. On a match, _pdMsg.dTempstopInd becomes the StartBitIndex of the symbol's
            // fifth bit plus dAvgBitInt_32Bits. Example: a CRC at 184 gives an expected EOP at
            // 224.
            int iEOPSymbEndInd = 0;
            PDMessageErrorDetails msgerrdetails = null;

            try
            {
                msgerrdetails = new PDMessageErrorDetails();
                int ind = iCrcStInd + m_LEN_CRC;
                if (isEOPValid) ind = iValidEOPStIndex;

                string strSymb = string.Empty;
                PD_K_CODES symbObj = PD_K_CODES.UNKNOWN;
                uint uiSymbDec = 0;

                // With exactly four bits left the symbol read returns UNKNOWN, so m_BitList[ind +
                // 4] below is touched only when the fifth bit exists.
                if (this.m_BitList.Count >= ind + 4)
                {
                    symbObj = this.Get_SOP_Element(ind, out uiSymbDec);

                    if (symbObj == PD_K_CODES.EOP)
                    {
                        this._pdMsg.dTempstopInd = this.m_BitList[ind + 4].StartBitIndex + this._pdMsg.dAvgBitInt_32Bits;
                    }
                }

                if (symbObj != PD_K_CODES.EOP)
                {
                    msgerrdetails.UpdateErrortype(PDErrorType.EOP_ERROR);
                    msgerrdetails.UpdatePDMsgError("EOP error : Msg Index " + this._msgCnt.ToString());
                }
                iEOPSymbEndInd = ind;
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,"DecodePD_Message_EOP()" + exp, DebLogIdentifierHost.SwitchCase);
            }

            return iEOPSymbEndInd;
        }
        /// <summary>
        /// Returns true when the bits from iBitlistInd + 5 onward keep alternating, each differing
        /// from the one compared before it, past iBitlistInd + 150; the first comparison is against
        /// the bit at iBitlistInd. hasError is set on the first repeat, which ends the scan.
        /// Example: from 64, bits 69 through 215 must alternate and the list must hold at least 221
        /// bits, since the loop stops five bits before the end.
        /// </summary>
        private bool VerifyBIST_CM2(int iBitlistInd, out bool hasError)
        {
            bool bSymbCheck = false;
            hasError = false;
            try
            {
                // A start index past the list end returns false straight away.
                if (iBitlistInd >= this.m_BitList.Count)
                {
                    bSymbCheck = false;
                    return bSymbCheck;
                }

                short val = 0;
                short temp = this.m_BitList[iBitlistInd].BitValue;

                for (int i = iBitlistInd + 5; i < this.m_BitList.Count - 5; i++) // check from next symbol
                {
                    val = this.m_BitList[i].BitValue;
                    if (val == temp)
                    {
                        hasError = true;
                        break;
                    }
                    else if (i > iBitlistInd + 150)
                    {
                        bSymbCheck = true;
                    }
                    temp = val;
                }
            }

            catch (Exception exp)
            {
                bSymbCheck = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Get_SOP_Type()" + exp, DebLogIdentifierHost.SwitchCase);
            }

            return bSymbCheck;
        }

        /// <summary>
        /// Method to Get Consecutive K Code count at a particular starting index
        /// </summary>
        /// <param name="iStartIndex"></param>
        /// <param name="iKCodeCount"></param>
        /// <returns></returns>
        public int Get_Consecutive_K_CodesCount(int iStartIndex, out int iKCodeCount)
        {
            // Reads the 5-bit slots at iStartIndex, +5, +10 and +15 and counts into iKCodeCount
            // those holding any K-code, wherever they fall among the four. Returns the last bit
            // index read, start + 19 when no exception occurs. Example: SYNC1, an unknown symbol,
            // SYNC1, SYNC2 gives a count of 3.
            int check_ind = 0;
            iKCodeCount = 0;
            PD_K_CODES val = PD_K_CODES.UNKNOWN;
            try
            {
                uint value = 0;
                // i += 4 in the body plus the loop's i++ advance by five, and the bound start + 16
                // admits exactly four slots.
                for (int i = iStartIndex; i < (iStartIndex + 16); i++)
                {
                    val = Get_SOP_Element(i, out value);
                    if (val != PD_K_CODES.UNKNOWN) iKCodeCount = iKCodeCount + 1;
                    i = i + 4;
                    check_ind = i;
                    if (iKCodeCount >= 4)
                    {
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Get_Consecutive_K_CodesCount()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return check_ind;
        }

        /// <summary>
        /// Method for getting the SOP Type
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public SOP_TYPE Get_SOP_Type(List<PD_K_CODES> list)
        {

            // First tries exact four-symbol patterns for each SOP type. If none matches, the
            // message gets an SOP error, and a graded match accepts any three of the four symbols,
            // testing rules in the order written so the first that fits decides. Lists shorter
            // than four give UNKNOWN.
            SOP_TYPE iRes = SOP_TYPE.UNKNOWN;
            try
            {
                if (list.Count >= 4)
                {
                    PD_K_CODES sym1 = list[0];
                    PD_K_CODES sym2 = list[1];
                    PD_K_CODES sym3 = list[2];
                    PD_K_CODES sym4 = list[3];

                    // SOP detection
                    if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC2)
                    {
                        iRes = SOP_TYPE.SOP;
                    }
                    // SOP1 detection
                    else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC3)
                    {
                        iRes = SOP_TYPE.SOP1;
                    }
                    // SOP2 detection
                    else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC3)
                    {
                        iRes = SOP_TYPE.SOP2;
                    }
                    // Hard Reset
                    else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.RST1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                    {
                        iRes = SOP_TYPE.HARD_RESET;
                    }
                    //Cable Reset 
                    else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.SYNC3)
                    {
                        iRes = SOP_TYPE.CABLE_RESET;
                    }
                    // Sink Tx Ok
                    else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                    {
                        iRes = SOP_TYPE.SINK_TX;
                    }
                    // DEBUG PRIME
                    else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.RST2 && sym4 == PD_K_CODES.SYNC3)
                    {
                        iRes = SOP_TYPE.SOP_DEBUG1;
                    }
                    // DEBUG DOUBLE PRIME
                    else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC2)
                    {
                        iRes = SOP_TYPE.SOP_DEBUG2;
                    }
                    else
                    {

                        // UpdateErrorType 
                        _pdMsg.UpdateErrorType(PDErrorType.SOP_ERROR);
                        // The error is flagged even when a graded rule later succeeds, and also
                        // when nothing matches and the type stays UNKNOWN.
                        this._pdMsg.ErrorType = PDErrorType.SOP_ERROR;

                        // sop grader
                        // SOP
                        if (sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC2)
                        {
                            // Order matters: SYNC1, SYNC1, SYNC3, SYNC2 is not exact, and the
                            // third SOP rule, which ignores the third symbol, claims it as SOP
                            // before the SOP1 rule that ignores the fourth is reached.
                            iRes = SOP_TYPE.SOP;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC2)
                        {
                            iRes = SOP_TYPE.SOP;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC2)
                        {
                            iRes = SOP_TYPE.SOP;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC1)
                        {
                            iRes = SOP_TYPE.SOP;
                        }
                        // SOP1
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP1;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP1;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP1;
                        }
                        else if (sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP1;
                        }
                        // SOP2
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.SYNC1)
                        {
                            iRes = SOP_TYPE.SOP2;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP2;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP2;
                        }
                        else if (sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP2;
                        }
                        // Hard Reset
                        else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.RST1 && sym3 == PD_K_CODES.RST1)
                        {
                            iRes = SOP_TYPE.HARD_RESET;
                        }
                        else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.HARD_RESET;
                        }
                        else if (sym1 == PD_K_CODES.RST1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.HARD_RESET;
                        }
                        else if (sym2 == PD_K_CODES.RST1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.HARD_RESET;
                        }
                        //Cable Reset 
                        else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.RST1)
                        {
                            iRes = SOP_TYPE.CABLE_RESET;
                        }
                        else if (sym1 == PD_K_CODES.RST1 && sym2 == PD_K_CODES.SYNC1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.CABLE_RESET;
                        }
                        else if (sym1 == PD_K_CODES.RST1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.CABLE_RESET;
                        }
                        else if (sym2 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.CABLE_RESET;
                        }
                        // Sink Tx Ok
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.RST1)
                        {
                            iRes = SOP_TYPE.SINK_TX;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.SINK_TX;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.SINK_TX;
                        }
                        else if (sym2 == PD_K_CODES.SYNC3 && sym3 == PD_K_CODES.RST1 && sym4 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.SINK_TX;
                        }
                        // DEBUG PRIME
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.RST2)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG1;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG1;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.RST2 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG1;
                        }
                        else if (sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.RST2 && sym4 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG1;
                        }
                        // DEBUG DOUBLE PRIME
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.SYNC3)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG2;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym2 == PD_K_CODES.RST2 && sym4 == PD_K_CODES.SYNC2)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG2;
                        }
                        else if (sym1 == PD_K_CODES.SYNC1 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC2)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG2;
                        }
                        else if (sym2 == PD_K_CODES.RST2 && sym3 == PD_K_CODES.SYNC3 && sym4 == PD_K_CODES.SYNC2)
                        {
                            iRes = SOP_TYPE.SOP_DEBUG2;
                        }
                    }
                }
                else
                {
                    iRes = SOP_TYPE.UNKNOWN;
                }
            }

            catch (Exception exp)
            {
                iRes = SOP_TYPE.UNKNOWN;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Get_SOP_Type()" + exp, DebLogIdentifierHost.SwitchCase);
            }

            return iRes;
        }


        /// <summary>
        /// Method to Get Next Header Value 
        /// </summary> 
        /// <param name="iBitlistInd"></param>
        /// <param name="iHeader"></param>
        /// <param name="bHeaderSymbErr"></param> 
        /// <returns></returns>
        private uint GetNext16BitValue(int iBitlistInd, out uint iHeader, out bool bHeaderSymbErr)
        {
            // Gathers 20 bits least significant first and returns them raw; iHeader receives the
            // four decoded nibbles, symbol k landing in bits 4k to 4k+3. Example: raw groups 0x1E,
            // 0x09, 0x14, 0x15 give nibbles 0, 1, 2, 3 and a header of 0x3210. Any invalid group
            // sets bHeaderSymbErr and leaves its nibble 0.
            uint hdrVal = 0;
            iHeader = 0;
            bHeaderSymbErr = false;

            try
            {
                int ind = 0;
                for (int k = iBitlistInd; k < this.m_BitList.Count; k++)
                {
                    hdrVal = (uint)(hdrVal | (this.m_BitList[k].BitValue << ind));
                    ind = ind + 1;
                    if (ind >= 20)
                    {
                        break;
                    }
                }

                for (int k = 0; k < 4; k++)
                {
                    uint val = (hdrVal >> k * 5) & 0x1F;
                    bool bError = false;
                    uint iRes = this.Decode_5bto4b_Data(val, out bError);
                    if (!bError)
                    {
                        iHeader = iHeader | (uint)(iRes << k * 4);
                    }
                    else
                    {
                        bHeaderSymbErr = true;
                    }
                }

            }
            catch (Exception exp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"Decode_Header()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return hdrVal;
        }

        /// <summary>
        /// Method to Decode 5 bits to 4 bits for Header and Data
        /// </summary>
        /// <param name="i5BitValue"></param>
        /// <param name="symbError"></param>
        /// <returns></returns>
        public uint Decode_5bto4b_Data(uint i5BitValue, out bool symbError)
        {
            // Table from 5-bit line symbols to 4-bit values; any other value, the K-code values
            // included, returns 0 with symbError set.
            uint iRes = 0;
            symbError = false;

            switch (i5BitValue)
            {
                case 0x1E:
                    iRes = 0x0;
                    break;
                case 0x9:
                    iRes = 0x1;
                    break;
                case 0x14:
                    iRes = 0x2;
                    break;
                case 0x15:
                    iRes = 0x3;
                    break;
                case 0xA:
                    iRes = 0x4;
                    break;
                case 0xB:
                    iRes = 0x5;
                    break;
                case 0xE:
                    iRes = 0x6;
                    break;
                case 0xF:
                    iRes = 0x7;
                    break;
                case 0x12:
                    iRes = 0x8;
                    break;
                case 0x13:
                    iRes = 0x9;
                    break;
                case 0x16:
                    iRes = 0xA;
                    break;
                case 0x17:
                    iRes = 0xB;
                    break;
                case 0x1A:
                    iRes = 0xC;
                    break;
                case 0x1B:
                    iRes = 0xD;
                    break;
                case 0x1C:
                    iRes = 0xE;
                    break;
                case 0x1D:
                    iRes = 0xF;
                    break;

                default:
                    symbError = true;
                    iRes = 0;
                    break;
            }
            return iRes;
        }

        /// <summary>
        /// Method to Decode one Symbol at a time
        /// </summary>
        /// <param name="iBitlistInd"></param>
        /// <param name="iReqBitCnt"></param>
        /// <param name="uiSymbPhy"></param>
        /// <param name="uiSymbDec"></param>
        /// <param name="strErr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool DecodeSymbol(int iBitlistInd, int iReqBitCnt, out ulong uiSymbPhy, out uint uiSymbDec, out string strErr, out int index)
        {
            // Reads iReqBitCnt bits least significant first, splits them into iReqBitCnt / 5
            // groups and decodes each to a nibble, group i going to bits 4i to 4i+3. Returns true
            // only when every group is valid; otherwise the error text lists the failing groups,
            // counted from 1 at the least significant end. Example: groups 0x0B then 0x0A decode
            // to 5 and 4, giving 0x45.
            bool bSymbCheck = false;
            uiSymbDec = 0;
            uiSymbPhy = 0;
            strErr = "";
            index = 0;
            try
            {
                int bitInd = 0;
                // If the list ends early, the missing high bits stay 0 and index stays 0.
                for (int k = iBitlistInd; k < this.m_BitList.Count; k++)
                {
                    // The cast to ulong binds before the shift, so a 40-bit CRC read can place
                    // bits above position 31.
                    uiSymbPhy = uiSymbPhy | (ulong)this.m_BitList[k].BitValue << bitInd;
                    bitInd++;
                    if (bitInd >= iReqBitCnt)
                    {
                        index = k;
                        break;
                    }
                }

                bool bError = false;
                bool bAnyError = false;
                int iReqSymbDetCnt = iReqBitCnt / 5;

                string strErrIndexes = "";
                for (int i = 0; i < iReqSymbDetCnt; i++)
                {
                    uint val = (uint)(uiSymbPhy >> (i * 5)) & 0x1F;
                    uint iRes = this.Decode_5bto4b_Data(val, out bError);

                    if (!bError)
                    {
                        uiSymbDec = uiSymbDec | (uint)(iRes << i * 4);
                    }
                    else
                    {
                        bAnyError = true;
                        string msgSep = ",";
                        if (strErrIndexes == "") msgSep = "";
                        strErrIndexes = strErrIndexes + msgSep + (i + 1);
                    }
                }

                if (bAnyError)
                {
                    bSymbCheck = false;
                    // The raw value is padded to iReqBitCnt / 4 hex digits, 2 for a payload byte
                    // and 10 for a CRC.
                    strErr = "5b4b decode error: 0x" + uiSymbPhy.ToString("X").ToUpper().PadLeft(iReqBitCnt / 4, '0') + "; Symbol Index from LSB (" + strErrIndexes + ")";
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,strErr, DebLogIdentifierHost.SwitchCase);
                }
                else
                {
                    bSymbCheck = true;
                }
            }
            catch (Exception exp)
            {
                bSymbCheck = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,"DecodeSymbol()" + exp, DebLogIdentifierHost.SwitchCase);
            }
            return bSymbCheck;
        }
    }
}
