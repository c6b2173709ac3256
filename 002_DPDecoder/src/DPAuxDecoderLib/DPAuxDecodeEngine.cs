using DPAuxDecoder.Enums;
using AppFrameWork;
using DPAuxDecoder.Models;
using DPAuxDecoder.Decoder;

namespace DPAuxDecoder
{

    /// <summary>
    /// Wraps a DPAUXDecodeEngine and keeps PrevPacket between calls, so packets must be decoded in
    /// capture order.
    /// </summary>
    public class DPAuxDecodeEngine
    {
        #region Local varaibles
        /// <summary>
        /// PPS SP data Index
        /// </summary>
        public int m_iChunkSpInd;
        /// <summary>
        /// Maintains the packet index for logging all packets
        /// </summary>
        public int m_iMsgIndex;
        public bool m_ErrorOccured = false;
        /// <summary>
        /// Index denoting the current index of the DP Aux message capture.
        /// </summary>
        public int m_iValidChunkCnt = 0;
        /// <summary>
        /// Maintains the stop bit index of the previous packet processed
        /// </summary>
        public int m_iChunkStInd = 0;
        /// <summary>
        /// Stores the previous msg start bit index
        /// </summary>
        public int m_iPrevMsgStartInd = 0;
        /// <summary>
        /// Maintains the packet count for logging all packets
        /// </summary>
        private int m_iMsgCnt = 0;
        /// <summary>
        /// Maintians the list of DP Auxs packets decoded
        /// </summary>
        [NonSerialized]
        public List<DPAuxPacket> m_AuxPacketList = null;
        /// <summary>
        /// Total Packet Counts
        /// </summary>
        public int m_TotalPacketCount = 0;
        /// <summary>
        /// Boolean to check whether UI update is needed
        /// </summary>
        public bool m_bUpdateDGV = false;
        /// <summary>
        /// Packet count to notify UI
        /// </summary>
        public int m_PacketCount = 0;

        /// <summary>
        /// Current port index
        /// </summary>
        private int m_iPortIndex = 0;

        public bool m_IsonlineMode = false;
        public static bool m_LogBMCDecoded;
        public static int m_plotind;
        #endregion Local Variables

        public bool bIsDpRequest = false;

        public DPAUXDecodeEngine AuxDecodeEngine = null;

        public bool DPAUXLicenseState = false;
        public bool DPFailStatusUpdated = false;

        public DPAuxPacket PrevPacket = null;

        public DPAuxDecodeEngine()
        {
            AuxDecodeEngine = new DPAUXDecodeEngine();
        }

        /// <summary>
        /// To call the Decode functions baseed on the packet type
        /// </summary>
        /// <param name="dpAuxMessage"></param>
        /// <param name="dpPkt"></param>
        /// <returns></returns>
        public DPAuxPacket DecodeDPAuxPacket(List<byte> dpAuxMessage, DPAuxPacket dpPkt)
        {

            // Hex dump for the trace log, e.g. 0x0A becomes "0A " because ToString("X") gives "A"
            // before padding.
            string rawData = "";
            for (int temp = 0; temp < dpAuxMessage.Count; temp++)
            {
                rawData += dpAuxMessage[temp].ToString("X").PadLeft(2, '0') + " ";
            }

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.None, rawData + "", DebLogIdentifierHost.DataLogTraceNotifyHost);
            DPAuxPacket dpAuxPkt = dpPkt;
            // Starts as the full byte count. RemoveFirstZeroInRawData lowers it by one when it
            // drops a leading zero, so it stays equal to the trimmed list's length.
            int codeWordIndex = dpAuxMessage.Count;
            List<byte> byteListAfterZeroRemove = new List<byte>();
            // dpAuxMessage must hold at least one byte, because index 0 is read unconditionally.
            byteListAfterZeroRemove = RemoveFirstZeroInRawData(dpAuxMessage, ref codeWordIndex);

            List<byte> SwappedByteList = new List<byte>();
            SwapBytes_Four(codeWordIndex, byteListAfterZeroRemove, SwappedByteList);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.None, "After four bytes swap", DebLogIdentifierHost.DataLogTraceNotifyHost);
            string SwwwwappedDelimitedData = "";
            for (int i = 0; i < SwappedByteList.Count; i++)
            {
                SwwwwappedDelimitedData += SwappedByteList[i].ToString("X").PadLeft(2, '0') + " ";
            }
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.None, SwwwwappedDelimitedData + "", DebLogIdentifierHost.DataLogTraceNotifyHost);
            // Each call gets the packet returned by the previous call, and then replaces it with
            // its own.
            dpAuxPkt = AuxDecodeEngine.DecodePacket(SwappedByteList, dpAuxPkt, false, PrevPacket);
            PrevPacket = dpAuxPkt;
            return dpAuxPkt;
        }

        #region Manchester Decoding
        /// <summary>
        /// To Do Manchester Decoding
        /// </summary>
        /// <param name="strbitList"></param>
        /// <param name="iPktStBitIndex"></param>
        /// <param name="iPktSpBitIndex"></param>
        /// <param name="BitLst_ManDecoded"></param>
        private static void ManchesterDecode(string strbitList, int iPktStBitIndex, int iPktSpBitIndex, List<uint> BitLst_ManDecoded)
        {
            // Decoding starts COMMBITCOUNT * 2 raw bits after iPktStBitIndex, e.g. start 10 gives
            // a first pair at 18. Because iLp + 1 is read, strbitList must be longer than
            // iPktSpBitIndex when the span is odd. Pairs other than 01 or 10 add no bit, so the
            // output can be shorter than half the span.
            string tempStr = "";
            //************************************************************************//
            // ALGO: Manchester Decoding                                              //
            //       1. Skips First + 8 bits in the given raw data - "strbitList"     //
            //       1. Unless the bits reaches SpBitIndex                            //
            //       2. Read 2 bits from the raw data "tempStr"                       //
            //       3. & Compare with both the bits.                                 //
            //       4. If its "01" add "0" to "BitLst_ManDecoded" and               //
            //          If its "10" add "1"                                           //
            //          else Log it he log file                                       //
            //       5. Point to next two bits and continue till the end of given     //
            //          raw data - "strbitList"                                       //
            //+----------------------------------------------------------------------//

            for (int iLp = iPktStBitIndex + DPAuxDecoder.Constants.COMMBITCOUNT * 2; iLp < iPktSpBitIndex; iLp = iLp + 2)
            {
                //TempStr = last two bits
                tempStr = String.Concat(strbitList[iLp], strbitList[iLp + 1]);

                //TempStr 01 -> Packet 0
                if (tempStr == "01")
                    BitLst_ManDecoded.Add(0);
                //TempStr 10 -> Packet 1
                else if (tempStr == "10")
                    BitLst_ManDecoded.Add(1);
                //Incorrect Raw data captured
                else
                {
                    // The bad pair is dropped, so every later bit lands one position earlier in
                    // BitLst_ManDecoded.
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.None, "Incorrect raw data " + tempStr, DebLogIdentifierHost.DataLogErrorHost);
                }
            }
        }
        #endregion Manchester Decoding

        #region 4 Bytes Swap
        /// <summary>
        /// Swapping the bytes to decode the packets
        /// </summary>
        /// <param name="iCodeWordIndex">Length of byteListAfterZeroRemove</param>
        /// <param name="afterZeroRemove">List of code words saved</param>
        /// <param name="afterSwap">To save the swapped bytes in list</param>
        private static void SwapBytes_Four(int iCodeWordIndex, List<byte> afterZeroRemove, List<byte> afterSwap)
        {
            // Reverses each group of four bytes, e.g. 01 02 03 04 05 06 becomes 04 03 02 01 06 05.
            // A short last group is reversed among the indices below iCodeWordIndex.
            for (int i = 0; i < iCodeWordIndex; i = i + 4)
            {
                if (afterZeroRemove.Count > i)
                {
                    //Assigning the bytes by swapping
                    for (int j = i + 3; j >= i; j--)
                    {
                        // Stops a short final group from taking bytes at or past iCodeWordIndex.
                        if (j < iCodeWordIndex)
                            afterSwap.Add(afterZeroRemove[j]);
                    }
                }
            }
        }
        #endregion 4 Bytes Swap

        #region Raw Manchester Data
        /// <summary>
        /// Remove first zero in raw data to get the dp aux message
        /// </summary>
        /// <returns>List of code words without the first zero</returns>
        private static List<byte> RemoveFirstZeroInRawData(List<byte> DPAuxMessage, ref int iCodeWordIndex)
        {
            // Only one leading zero is dropped, and a second zero stays. When nothing is dropped,
            // the caller's list itself is returned and iCodeWordIndex is unchanged; otherwise
            // GetRange returns a new list.
            List<byte> RetByteList = new List<byte>();
            //Because of one extra zero in the begining
            if (DPAuxMessage[0] == 0)
            {
                RetByteList = DPAuxMessage.GetRange(1, DPAuxMessage.Count - 1);
                iCodeWordIndex = iCodeWordIndex - 1;
            }
            else
            {
                RetByteList = DPAuxMessage;
            }
            return RetByteList;
        }
        #endregion Raw Manchester Data


        private static string ConvertToBitList(List<byte> byteList, int icodewrdInd, string strBitList, int iPaddedZeros)
        {
            // Bytes at indices up to and including iPaddedZeros are always appended; after that,
            // zero bytes are skipped. Each byte adds 8 characters, e.g. 0x05 adds "00000101". The
            // result is returned because strBitList is a copy of the caller's string reference.
            for (int temp = 0; temp < icodewrdInd; temp++)
            {
                if (temp > iPaddedZeros)
                {
                    if (byteList[temp] != 0)
                        strBitList += Convert.ToString(byteList[temp], 2).PadLeft(8, '0');
                }
                else
                    strBitList += Convert.ToString(byteList[temp], 2).PadLeft(8, '0');
            }
            return strBitList;
        }

        public void DecodeAssertionMessage(List<byte> _byteLst, DPAuxPacket dpAuxPkt)
        {
            dpAuxPkt.AsrtDesc += "FW Asrt";
            // With 7 or fewer bytes, only "FW Asrt" is appended and MsgType and CmdType keep their
            // earlier values.
            if (_byteLst.Count > 7)
            {
                string sCmdType = "";
                dpAuxPkt.MsgType = AUXMessageType.FW_Assert;
                // Byte 7 selects the command. An unmatched value leaves CmdType as it was and
                // sCmdType empty.
                switch (_byteLst[7])
                {
                    case 0x00:
                        dpAuxPkt.CmdType = AuxCommandType.SourceRemoved;
                        sCmdType = dpAuxPkt.CmdType.ToString();
                        break;
                    case 0x01:
                        dpAuxPkt.CmdType = AuxCommandType.SourceDetect;
                        sCmdType = dpAuxPkt.CmdType.ToString();
                        break;
                    case 0x02:
                        dpAuxPkt.CmdType = AuxCommandType.HPD_Removed;
                        sCmdType = dpAuxPkt.CmdType.ToString();
                        // HPD changes, test start and stop, and TestProc with byte 2 equal to zero
                        // all reset the static DecodeAuxPayload.EDIDBlkInd to 0.
                        DecodeAuxPayload.EDIDBlkInd = 0;
                        break;
                    case 0x03:
                        dpAuxPkt.CmdType = AuxCommandType.HPD_Asserted;
                        sCmdType = dpAuxPkt.CmdType.ToString();
                        DecodeAuxPayload.EDIDBlkInd = 0;
                        break;
                    case 0x80:
                        // Byte 1 picks test control (0x01) or test procedure (0x02); any other
                        // value keeps the previous CmdType. Under 0x01, a byte 2 outside 1 to 3
                        // keeps CmdType, but TestCnd is still set from byte 4.
                        if (_byteLst[1] == 0x01)
                        {
                            if (_byteLst[2] == 0x01)
                            {
                                dpAuxPkt.CmdType = AuxCommandType.TestStart;
                                DecodeAuxPayload.EDIDBlkInd = 0;
                            }
                            else if (_byteLst[2] == 0x02)
                            {
                                dpAuxPkt.CmdType = AuxCommandType.TestRunning;
                            }
                            else if (_byteLst[2] == 0x03)
                            {
                                dpAuxPkt.CmdType = AuxCommandType.TestStop;
                                DecodeAuxPayload.EDIDBlkInd = 0;
                            }
                            //Start, Stop or Run
                            dpAuxPkt.TestCnd = _byteLst[4];
                        }
                        //Changes for Test procedure - Add subcomponent for TestCtrl
                        else if (_byteLst[1] == 0x02)
                        {
                            dpAuxPkt.CmdType = AuxCommandType.TestProc;
                            //Start or Stop
                            if (_byteLst[2] == 0x00)
                            {
                                // This runs only when byte 2 is zero, so TestProcInd is set to 0
                                // here.
                                dpAuxPkt.TestProcInd = _byteLst[2];
                                DecodeAuxPayload.EDIDBlkInd = 0;
                            }
                        }
                        sCmdType = dpAuxPkt.CmdType.ToString();
                        break;
                }
                string sAdvAssert = "Asrt: " + sCmdType + ". Data: ";
                // Appends the first eight bytes in hex without padding, e.g. 0x0A shows as "A".
                for (int iTemp = 0; iTemp < 8; iTemp++)
                {
                    sAdvAssert += " " + _byteLst[iTemp].ToString("X");
                }
                sCmdType = sAdvAssert;
                // Appends to any earlier text, so passing the same packet again adds a second "FW
                // Asrt" entry.
                dpAuxPkt.AsrtDesc = dpAuxPkt.AsrtDesc + " " + sCmdType;
            }

        }

    }

}
