/*
 * Decodes captured DisplayPort AUX traffic. Each raw byte list becomes a string of '0' and '1'
 * characters, is framed by two SYNC matches, Manchester-decoded into bits and packed into 32-bit
 * words. The packet is then classified as request or response before header and payload decoding
 * run on it. Every packet given to DecodePacket, whether it failed or not, is appended to
 * DPAuxPacketList. DecodeEnd labels start/end sequences in that list and hands it to the helper
 * for CSV output. The constructor loads register metadata from JSON files into the helper, and the
 * IsAuxRequest flag flips once per decoded packet.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using DPAuxDecoder.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DPAuxDecoder.Decoder
{
    public class DPAUXDecodeEngine
    {
        #region members
        /// <summary>
        /// Static, so every engine instance shares it; it is set only while GetDPCDMetaDetails runs
        /// and is cleared again in that method's finally block.
        /// </summary>
        private static bool IsMetaDataParse = false;
        /// <summary>
        /// Starts true and is inverted at the end of every DecodePacket call, so it reads true
        /// during the 1st, 3rd, 5th… call and false during the 2nd, 4th…; the request/response
        /// logic falls back on it.
        /// </summary>
        private bool IsAuxRequest = true;
        public DecodeAuxHeader DecodeHeader = null;
        public DecodeAuxPayload DecodePayload = null;
        /// <summary>
        /// Grows by one entry per DecodePacket call, including packets whose decode stopped early;
        /// AdditionalInfo and the CSV export read it in insertion order.
        /// </summary>
        public List<DPAuxPacket> DPAuxPacketList { get; private set; }
        private Helper HelperObj = null;
        #endregion
        #region Constructor
        public DPAUXDecodeEngine()
        {
            DecodeHeader = new DecodeAuxHeader();
            DecodePayload = new DecodeAuxPayload();
            IsAuxRequest = true;
            DPAuxPacketList = new List<DPAuxPacket>();
            HelperObj = Helper.GetHelperObj;
            // Metadata is loaded last so HelperObj is already assigned when the parsed JSON lists
            // are pushed into it.
            GetDPCDMetaDetails();
        }
        #endregion
        #region public methods
        /// <summary>
        /// Packet Decode
        /// </summary>
        /// <param name="RawData"></param>
        /// <param name="AuxPkt"></param>
        /// <param name="isTesterMsg"></param>
        /// <param name="prevPkt"></param>
        /// <returns></returns>
        public DPAuxPacket DecodePacket(List<byte> RawData, DPAuxPacket AuxPkt, bool isTesterMsg = false, DPAuxPacket prevPkt = null)
        {
            // A null argument is replaced so errors and decoded fields always have a target; this
            // same object is returned and stored in the list.
            AuxPkt = AuxPkt ?? new DPAuxPacket();
            try
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"Global Index {AuxPkt.ActualGlbInd}", DebLogIdentifierHost.Backend);
                // Each byte becomes eight characters, most significant bit first, so character
                // index divided by 8 gives the byte index.
                string strBitList = ConvertToBitList(RawData);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"Global Index {AuxPkt.ActualGlbInd} Raw Bit list {strBitList}", DebLogIdentifierHost.Backend);
                // Position of the first SYNC match, or -1 when there is none; both searches treat
                // a SYNC as occupying 8 characters.
                int IDupBitIndex = strBitList.IndexOf(Constants.SYNC ?? "");
                int lastBitIndex = -1;
                if (IDupBitIndex >= 0)
                {
                    // The stop search begins 8 characters past the start match so the start SYNC
                    // cannot be found again as the stop.
                    lastBitIndex = strBitList.IndexOf(Constants.SYNC ?? "", IDupBitIndex + 8);
                }
                // On a missing start or stop SYNC this records the error and clears proceedDecode;
                // the early return below still runs the finally block, so the packet is listed and
                // the flag flips.
                lastBitIndex = CheckSYNC(strBitList, IDupBitIndex, lastBitIndex, out bool proceedDecode, AuxPkt);
                if (!proceedDecode) return AuxPkt;
                // Pushes the stop index 8 characters further, past the stop SYNC, unless it
                // already sits on the last character.
                if (lastBitIndex != strBitList.Length - 1) lastBitIndex += 8;
                List<uint> BitLst_ManDecoded = new List<uint>();
                ManchesterDecode(strBitList, IDupBitIndex, lastBitIndex, BitLst_ManDecoded, AuxPkt);
                if (BitLst_ManDecoded.Count > 0)
                {
                    string manintext = "";
                    bool IsManIITenzero = false;
                    // Index of the first 1 bit. A first 1 at index 9, 10 or 11, or no 1 at all,
                    // raises the Manchester10DecZero error. For example, bits 0000000000 1… give
                    // zIndex 10 and are flagged, while a first 1 at index 12 is not.
                    int zIndex = BitLst_ManDecoded.FindIndex(x => x == 1);
                    if ((zIndex >= 9 && zIndex <= 11) || zIndex == -1)
                    {
                        IsManIITenzero = true;
                    }
                    for (int i = 0; i < BitLst_ManDecoded.Count; i++)
                    {
                        manintext += $"{BitLst_ManDecoded[i]}";
                    }
                    if (IsManIITenzero)
                    {
                        Error msg = new Error(ErrorType.Manchester10DecZero);
                        msg.UdpateErrorDesc("10 Manchester-II encoded zeros");                        
                        AuxPkt.AddError(msg);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "10 Manchester-II encoded zeros", DebLogIdentifierHost.Backend);                        
                    }
                    AuxPkt.UpdateBitCount(BitLst_ManDecoded.Count);
                    // Records an error for a partial byte but does not stop decoding.
                    UpdateBitCountError(AuxPkt, BitLst_ManDecoded);
                    // Must run before Identify_Req_Res_Aux, which reads DataChunk32b[0] when the
                    // previous packet was a response.
                    Construct32Bits(BitLst_ManDecoded, AuxPkt);
                    string text = "";
                    for (int j = 0; j < AuxPkt.DataChunk32b.Count; j++)
                    {
                        // Renders each word as "0x" plus eight upper-case hex digits and a space,
                        // e.g. 0x12 becomes "0x00000012 ".
                        text += ("0x" + AuxPkt.DataChunk32b[j].ToString("X").PadLeft(8, '0') + " ");
                    }

                    // Sets the message type that the response check below depends on; it runs
                    // before header and payload decoding.
                    Identify_Req_Res_Aux(AuxPkt, prevPkt, isTesterMsg);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + " ->Manchester Decoding:- " + text, DebLogIdentifierHost.Backend);
                    AuxPkt.Data32bDesc = text;
                    AuxPkt.AsrtDesc += text;
                    DecodeHeader.DecodeHeaderFields(AuxPkt);
                    DecodePayload.DecodeAuxPayloadFields(AuxPkt);                    
                    // For a response, more than 8 decoded bits sets isBytesWritten; a response of
                    // 8 bits or fewer clears it.
                    if (AuxPkt.MsgType == AUXMessageType.Res)
                    {
                        if (BitLst_ManDecoded.Count > 8)
                        {
                            AuxPkt.isBytesWritten = true; 
                            var bytesWritten = AuxPkt.DataChunk32b[0];
                        }
                        else AuxPkt.isBytesWritten = false;
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"Pkt des {AuxPkt.AsrtDesc} : {AuxPkt.TransactType}: {AuxPkt.MsgType}: {AuxPkt.CmdType}", DebLogIdentifierHost.Backend);
                }
                else
                {
                    // No valid Manchester pairs were found, so the packet is marked DecodeError
                    // and gets no words, message type or header fields.
                    Error msg = new Error(ErrorType.ManchesterDec_Pkt);
                    msg.UdpateErrorDesc("No manchester data");
                    AuxPkt.AddError(msg);
                    AuxPkt.CmdType = AuxCommandType.DecodeError;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "No manchester data", DebLogIdentifierHost.Backend);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the partly filled packet is still returned and,
                // through finally, added to the list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
            finally
            {
                // Runs on every exit path, including the early return after a failed SYNC check.
                IsAuxRequest = !IsAuxRequest;
                DPAuxPacketList.Add(AuxPkt);
            }
            return AuxPkt;
        }

        /// <summary>
        /// Decode Started Singal.
        /// </summary>
        public void DecodeStart()
        {
            HelperObj.ResetHelper();
        }
        /// <summary>
        /// Decode Ends
        /// </summary>
        public void DecodeEnd()
        {
            // Labels are assigned before the list is handed to WriteToCSV.
            AdditionalInfo();
            HelperObj.WriteToCSV(DPAuxPacketList);
        }
        #endregion
        #region private methods
        /// <summary>
        /// additional information
        /// </summary>
        private void AdditionalInfo()
        {
            try
            {
                DPAuxPacket start = null;
                DPAuxPacket end = null;
                bool auxend = false;               
                // Only Nat packets take part. A Link_Configuration response opens a sequence, and
                // later ones replace that start until a status response appears. A
                // Link_Sink_Device_Status response after a start becomes the end, with the latest
                // one kept. The next Link_Configuration response closes the sequence, labels both
                // packets and becomes the new start. E.g. Cfg1, Status1, Status2, Cfg2 labels Cfg1
                // as start and Status2 as end; a final sequence with no later configuration
                // response stays unlabeled.
                for (int i = 0; i < DPAuxPacketList.Count; i++)
                {
                    if (DPAuxPacketList[i].TransactType == TransactionType.Nat)
                    {                       
                        DPCDPayload payload = DPAuxPacketList[i].FieldInfo;
                        if (DPAuxPacketList[i].MsgType == AUXMessageType.Res && payload.FieldAddrMap == DPCDAddressMapping.Link_Configuration)
                        {
                            // With an end already seen, this configuration response closes the
                            // current sequence; otherwise it replaces the pending start.
                            if (end != null) auxend = true;
                            else start = DPAuxPacketList[i];
                        }
                        else if (DPAuxPacketList[i].MsgType == AUXMessageType.Res && start != null && payload.FieldAddrMap == DPCDAddressMapping.Link_Sink_Device_Status)
                        {
                            end = DPAuxPacketList[i];
                        }
                        if (auxend && start != null && end!=null)
                        {
                            start.AdditionalDesc = "Start of sequence";
                            end.AdditionalDesc = "End of sequence";
                            end = null;
                            auxend = false;
                            // The closing configuration response becomes the start of the next
                            // sequence.
                            start = DPAuxPacketList[i];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }

        }
        /// <summary>
        ///Update message request and response
        /// </summary>
        /// <param name="AuxPkt"></param>
        /// <param name="isTesterMsg"></param>
        private void UpdateMessageType(DPAuxPacket AuxPkt, bool isTesterMsg)
        {
            // Applies the same MultiStream rules as Identify_Req_Res_Aux; in any other mode it
            // uses only the alternating IsAuxRequest flag, where true gives Req and false gives
            // Res.
            AUXMessageType msgType = AUXMessageType.Req;

            // In MultiStream mode the direction depends only on isTesterMsg: in Sink mode tester
            // messages are responses, in Source mode they are requests, and any other operation
            // mode leaves Req.
            if (FWAppObj.FWHost.AppModePage == AppModePage.MultiStream)
            {
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                {
                    if (isTesterMsg) msgType = AUXMessageType.Res;
                    else msgType = AUXMessageType.Req;
                }
                else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                {
                    if (isTesterMsg) msgType = AUXMessageType.Req;
                    else msgType = AUXMessageType.Res;
                }
            }
            else
            {
                if (!IsAuxRequest) msgType = AUXMessageType.Res;
            }
            AuxPkt.UpdateMessageType(msgType);
        }

        /// <summary>
        /// update bit error count
        /// </summary>
        /// <param name="AuxPkt"></param>
        /// <param name="BitLst_ManDecoded"></param>
        private void UpdateBitCountError(DPAuxPacket AuxPkt, List<uint> BitLst_ManDecoded)
        {
            // Flags any bit total that is not a whole number of bytes, e.g. 18 bits gives "Total
            // bit count 18".
            if (BitLst_ManDecoded.Count % 8 != 0)
            {
                Error msg = new Error(ErrorType.BitCnt_Pkt);
                msg.UdpateErrorDesc($"Total bit count {BitLst_ManDecoded.Count}");
                AuxPkt.AddError(msg);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"Total bit count {BitLst_ManDecoded.Count}", DebLogIdentifierHost.Backend);
            }
        }

        /// <summary>
        /// Check the SYNC in RawData
        /// </summary>
        /// <param name="BitList"></param>
        /// <param name="PktStBitIndex"></param>
        /// <param name="PktSpBitIndex"></param>
        /// <param name="proceedDecode"></param>
        /// <returns></returns>
        private int CheckSYNC(string BitList, int PktStBitIndex, int PktSpBitIndex, out bool proceedDecode, DPAuxPacket auxPacket)
        {
            // Returns the stop index to use. When both indexes are negative there is no SYNC at
            // all, which gives a Sync_Start error and the DecodeError command type. A start with
            // no distinct stop gives a Sync_Stop error and moves the stop index to the last
            // character. Either failure clears proceedDecode.
            proceedDecode = true;
            try
            {
                Error msg = new Error(ErrorType.Sync_Pkt);
                if (PktStBitIndex < 0 && PktSpBitIndex < 0)
                {
                    msg = new Error(ErrorType.Sync_Start);
                    auxPacket.CmdType = AuxCommandType.DecodeError;
                    msg.UdpateErrorDesc("Start and stop SYNC is missing");
                    proceedDecode = false;                    
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Start and stop SYNC is missing", DebLogIdentifierHost.Backend);
                }
                else
                {
                    if (PktSpBitIndex == PktStBitIndex || PktSpBitIndex == -1)
                    {
                        proceedDecode = false;
                        msg = new Error(ErrorType.Sync_Stop);
                        PktSpBitIndex = BitList.Length - 1;
                        msg.UdpateErrorDesc("Stop SYNC is missing");
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Stop SYNC is missing", DebLogIdentifierHost.Backend);
                    }
                }
                // The error is added only when its description is non-empty; the two failure
                // branches set one.
                if (!string.IsNullOrEmpty(msg.Description))
                    auxPacket.AddError(msg);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
            return PktSpBitIndex;
        }

        /// <summary>
        /// swap bytes before decoding
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="afterSwap"></param>
        private void SwapBytes_Four(List<byte> rawData, List<byte> afterSwap)
        {
            try
            {
                // Reverses each group of four bytes into afterSwap, and a short last group is
                // reversed too, e.g. [1,2,3,4,5,6] becomes [4,3,2,1,6,5]; afterSwap is appended
                // to, not cleared.
                int strt = 0;
                while (strt < rawData.Count)
                {
                    for (int i = strt + 3; i >= strt; i--)
                    {
                        if (i < rawData.Count)
                            afterSwap.Add(rawData[i]);
                    }
                    strt += 4;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);

            }
        }

        /// <summary>
        /// Builds the bit string one byte at a time, e.g. [0xA0, 0x01] gives "1010000000000001"; an
        /// empty list gives "".
        /// </summary>
        private string ConvertToBitList(List<byte> rawData)
        {
            string strBitList = "";
            try
            {
                for (int j = 0; j < rawData.Count; j++)
                {
                    strBitList += (Convert.ToString(rawData[j], 2).PadLeft(8, '0'));
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
            return strBitList;
        }

        private void ManchesterDecode(string strbitList, int iPktStBitIndex, int iPktSpBitIndex, List<uint> BitLst_ManDecoded, DPAuxPacket pkt)
        {
            string slctdBits = "";
            string slctdBits2 = "";
            try
            {
                // When the stop index is the last character, which happens when no stop SYNC was
                // found, the 4-character margin used below is pushed past the end so the loop can
                // still reach the final pairs.
                if (iPktSpBitIndex == strbitList.Length - 1)
                    iPktSpBitIndex += 4;

                // Reads character pairs from 8 characters after the start while i+4 is below the
                // stop, e.g. start 0 and stop 48 read characters 8–43 as 18 pairs. "01" yields 0
                // and "10" yields 1. "00" and "11" add nothing, so the bit count can be lower than
                // the pair count.
                for (int i = iPktStBitIndex + 8; (i + 4) < iPktSpBitIndex; i += 2)
                {
                    slctdBits = strbitList[i].ToString() + strbitList[i + 1].ToString();
                    if (slctdBits == "01")
                        BitLst_ManDecoded.Add(0);
                    else if (slctdBits == "10")
                        BitLst_ManDecoded.Add(1);
                    else
                    {
                        ;
                    }
                    slctdBits2 = slctdBits2 + slctdBits;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
        }

        private void Construct32Bits(List<uint> BitLst_ManDecoded, DPAuxPacket pkt)
        {
            try
            {
                // Number of full 32-bit words; bits are packed most significant first, so the
                // first bit of each group lands in bit 31.
                int i = BitLst_ManDecoded.Count / 32;
                uint data = 0;
                int s = 31;
                for (int k = 0; k < i; k++)
                {
                    data = 0;
                    int from = (k * 32);
                    int no = from + 32;
                    s = 31;
                    for (int j = from; j < no; j++)
                    {
                        // ManchesterDecode only adds 0 or 1, so each shift-and-OR sets at most one
                        // bit.
                        data = data | (BitLst_ManDecoded[j] << s);

                        s--;
                    }
                    pkt.AddDataChunk(data);
                    string val = Convert.ToString((long)data, 2) ?? "";
                }
                // Leftover bits, 4 to 31 of them, go into one extra left-aligned word, and 1–3
                // leftover bits are dropped. E.g. 40 bits give a full word plus a word holding the
                // last 8 bits in positions 31–24, while 34 bits give one word only.
                int balance = BitLst_ManDecoded.Count % 32;
                if (balance > 3)
                {
                    data = 0;
                    int bcdFrom = BitLst_ManDecoded.Count - balance;
                    int bcdTo = BitLst_ManDecoded.Count - 1;
                    int shift = 31;
                    for (int k = bcdFrom; k <= bcdTo; k++)
                    {
                        data = data | (BitLst_ManDecoded[k] << shift);
                        shift--;
                    }
                    pkt.AddDataChunk(data);
                    string val = Convert.ToString((long)data, 2);

                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
        }
        #endregion

        #region Metadata reading
        public void GetDPCDMetaDetails()
        {
            try
            {
                // Guards against re-entry during parsing, but the finally block clears the flag,
                // so every engine construction reads the files again.
                if (IsMetaDataParse == false)
                {

                    IsMetaDataParse = true;
                    string fileName = FilePathConfig.DPCDMetaData;
                    List<RegisterMetaData> ele = null;
                    // The DPCD list reaches the helper even when the file is missing and ele is
                    // null; the later lists are passed on only when non-null.
                    ele = ReadJsonData(fileName, ele);
                    HelperObj.UpdateManipFieldsMeta(ele);
                    HelperObj.UpdateDPCDMetaDetails(ele);
                    fileName = FilePathConfig.EDIDMetaData;
                    ele = ReadJsonData(fileName, null);
                    if (ele != null)
                    {
                        HelperObj.UpdateManipFieldsMeta(ele);
                        HelperObj.UpdateEDIDMetaDetails(ele);
                    }
                    fileName = FilePathConfig.EDIDCEAMetaData;
                    // The CEA file is checked here; for the EDID and SCDCS files a missing file is
                    // only logged inside ReadJsonData.
                    if (File.Exists(fileName))
                    {
                        ele = ReadJsonData(fileName, null);
                        if (ele != null)
                        {
                            HelperObj.UpdateManipFieldsMeta(ele);
                            HelperObj.UpdateEDIDCEAMetaDetails(ele);
                        }
                    }
                    fileName = FilePathConfig.SCDCSMetaData;
                    ele = ReadJsonData(fileName, null);
                    if (ele != null)
                    {
                        HelperObj.UpdateManipFieldsMeta(ele);
                        HelperObj.UpdatescdcsMetaDetails(ele);
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse failure thrown from ReadJsonData lands here and skips every file not yet
                // read.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
            finally
            {
                IsMetaDataParse = false;
            }
        }

        /// <summary>
        /// Writes each field name and subfield name once, cleaned by AddToFldLstList, one per line
        /// with a trailing comma; the StreamWriter overwrites any existing file.
        /// </summary>
        private void DefineFieldName(List<RegisterMetaData> ele, string fileName)
        {
            try
            {
                if (ele != null)
                {
                    string text = "";
                    List<string> subfields = new();
                    using (var Write = new StreamWriter(fileName))
                    {
                        for (int i = 0; i < ele.Count; i++)
                        {
                            text = ele[i].FieldName;
                            text = AddToFldLstList(text, subfields, Write);
                            for (int j = 0; j < ele[i].SubFields.Count; j++)
                            {
                                text = ele[i].SubFields[j].SubFieldName;
                                text = AddToFldLstList(text, subfields, Write);
                            }
                        }
                        Write.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
        }

        private string AddToFldLstList(string curr, List<string> subfields, StreamWriter Write)
        {
            try
            {
                // Strips text matching Helper.PayLoadExpression and applies EnumUSHandling before
                // the comma is appended; the comma-suffixed value is both deduplicated and
                // returned.
                curr = System.Text.RegularExpressions.Regex.Replace(curr, Helper.PayLoadExpression, "");
                curr = HelperObj.EnumUSHandling(curr);
                curr = curr + ",";
                if (!subfields.Contains(curr))
                {
                    subfields.Add(curr);
                    Write.WriteLine(curr);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.Backend);
            }
            return curr;
        }

        /// <summary>
        /// Expects a top-level JSON array of RegisterMetaData objects; a missing file is logged and
        /// the ele argument comes back unchanged, and parse errors are not caught here.
        /// </summary>
        private  static List<RegisterMetaData> ReadJsonData(string FileName, List<RegisterMetaData> ele)
        {
            if (File.Exists(FileName))
            {
                using (StreamReader r = File.OpenText(FileName))
                {
                    string json = r.ReadToEnd();
                    var jarray = Newtonsoft.Json.Linq.JArray.Parse(json);
                    if (jarray != null)
                    {
                        ele = jarray.ToObject<List<RegisterMetaData>>();
                    }
                }
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrMsg, "DP_AUX Json file is missing " + FileName, DebLogIdentifierHost.Backend);
            }
            return ele;
        }

        #endregion

        /// <summary>
        /// Chooses request or response for a packet. Outside MultiStream with no previous packet,
        /// the default Req stands. Otherwise the choice follows the previous packet's type and
        /// command and this packet's byte count.
        /// </summary>
        private void Identify_Req_Res_Aux(DPAuxPacket auxpacket, DPAuxPacket prevPkt, bool isTesterMsg)
        {
            AUXMessageType msgType = AUXMessageType.Req;

            if (FWAppObj.FWHost.AppModePage == AppModePage.MultiStream)
            {
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                {
                    if (isTesterMsg) msgType = AUXMessageType.Res;
                    else msgType = AUXMessageType.Req;
                }
                else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                {
                    if (isTesterMsg) msgType = AUXMessageType.Req;
                    else msgType = AUXMessageType.Res;
                }
            }
            else
            {
                if (prevPkt != null)
                {
                    // Whole bytes in this packet, taken from TotalBitCount / 8.
                    double decBodytExcludSide = auxpacket.TotalBitCount / 8;
                    if (prevPkt.MsgType == AUXMessageType.Req && prevPkt.CmdType == AuxCommandType.Wr)
                    {
                        // After a write request, a packet of at most 2 bytes is its response;
                        // anything longer keeps Req and logs a header decode error.
                        if (decBodytExcludSide <= 2) { msgType = AUXMessageType.Res; }
                        else
                        {
                            Error msg = new Error(ErrorType.HeaderDecodeErr);
                            msg.UdpateErrorDesc("Response Message Decode Error");
                            auxpacket.AddError(msg);
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Response Message Decode Error", DebLogIdentifierHost.Backend);
                        }
                    }
                    else if (prevPkt.MsgType == AUXMessageType.Req && prevPkt.CmdType == AuxCommandType.Rd)
                    {
                        // After a read request, a packet one byte longer than DataLengthBy and no
                        // longer than 17 bytes is the response, e.g. DataLengthBy 16 and a 17-byte
                        // packet; a longer packet counts as a new request.
                        if ((prevPkt.DataLengthBy == decBodytExcludSide - 1) && decBodytExcludSide <= 17)
                            msgType = AUXMessageType.Res;
                        else if ((decBodytExcludSide - 1) > prevPkt.DataLengthBy)
                            msgType = AUXMessageType.Req;
                        else
                        {
                            if (prevPkt.TransactType == TransactionType.I2C)
                            {
                                // For I2C reads that fit neither rule, a false IsAuxRequest gives
                                // Res, as does a 24-bit previous packet followed by a 1-byte
                                // packet; otherwise Req stays.
                                if (IsAuxRequest == false) msgType = AUXMessageType.Res;
                                else if ((prevPkt.TotalBitCount == 24) && decBodytExcludSide == 1)
                                    msgType = AUXMessageType.Res;
                            }
                            else
                            {
                                Error msg = new Error(ErrorType.HeaderDecodeErr);
                                msg.UdpateErrorDesc("Response Message Decode Error");
                                auxpacket.AddError(msg);
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Response Message Decode Error", DebLogIdentifierHost.Backend);
                            }
                        }
                    }
                    else if (prevPkt.MsgType == AUXMessageType.Res)
                    {
                        if (decBodytExcludSide == 4)
                            msgType = AUXMessageType.Req;
                        else if (decBodytExcludSide >= 5)
                        {
                            // Low byte of the first word, which holds the fourth decoded byte,
                            // plus one; it must equal the bytes after the first four. E.g. 6 bytes
                            // with that byte equal to 1 give 2 = 6 - 4, so the packet is a
                            // request.
                            int payLoadLength = ((int)auxpacket.DataChunk32b[0] & 0xFF) + 1;
                            if (payLoadLength == (decBodytExcludSide - 4)) msgType = AUXMessageType.Req;
                            else
                            {
                                Error msg = new Error(ErrorType.HeaderDecodeErr);
                                msg.UdpateErrorDesc("Response Message Decode Error");
                                auxpacket.AddError(msg);
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Response Message Decode Error", DebLogIdentifierHost.Backend);
                            }
                        }
                        else if (decBodytExcludSide == 3)
                            msgType = AUXMessageType.Req;
                        else if (decBodytExcludSide <= 2)
                            msgType = AUXMessageType.Res;
                        else
                        {
                            Error msg = new Error(ErrorType.HeaderDecodeErr);
                            msg.UdpateErrorDesc("Response Message Decode Error");
                            auxpacket.AddError(msg);
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Response Message Decode Error", DebLogIdentifierHost.Backend);
                        }
                    }
                    else
                    {
                        // For any other previous packet, 4 or more bytes mean a request and fewer
                        // mean a response.
                        if (decBodytExcludSide >= 4)
                            msgType = AUXMessageType.Req;
                        else
                            msgType = AUXMessageType.Res;
                    }
                }
            }
            auxpacket.UpdateMessageType(msgType);
        }
    }
}
