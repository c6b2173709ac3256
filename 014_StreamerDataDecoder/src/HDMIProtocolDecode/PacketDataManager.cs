/*
 * Collects decoded packets into per-protocol lists and mirrors CC and AUX traffic into one flat
 * list of CClinePktData rows for display. Everything enters through AddPkts: an integer type code
 * picks the list, the list is re-sorted and replaced, and then decodeAndAddCCLinePkts turns the
 * same packet into a row. The fetch methods return a window of a list, starting at the packet
 * whose GlobalIndex matches a given value. The other types hold per-packet details, index limits,
 * start/end metadata and packet totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using AppFrameWork;
using System.Reflection;
using Brivatra.Core.CC.Decode;
using DPDecoder;
using DPAuxDecoder.Enums;


namespace HDMIProtocolDecode
{
    public class PacketDataManager
    {
        public List<PacketMetaData> pktMetaDataList;

        public int lastIndex = 0;
        private int prevLastIndex = 0;
        private int iStPktIndForTransDec = 0; 
        private int amsNum = 1;
        int count = 100;
        int startIndex = 0;
        public List<PacketInfo> PktList_Unknown { get; set; }
        public List<PacketInfo> PktList_SB { get; set; }
        public List<SB_AMSInfo> TransList_SB { get; set; } 
        public List<PacketInfo> PktList_TL { get; set; }
        public List<PDMessage> PktList_CC { get; set; }
        public List<PDMessage> TransList_CC { get; set; }
        public List<DPAuxDecoder.Models.DPAuxPacket> PktList_AUX { get; set; }
        
        public List<PDMessage> FWAsrt { get; set; }

        public PacketIndexInfo SB_lastPktIndex { get; set; }
        public PacketIndexInfo CC_lastPktIndex { get; set; }
        public PacketIndexInfo AUX_lastPktIndex { get; set; }

        bool isJsonFileRead = false;

        //Instances of Protocol Specific Parsers
        private SB_AMS_Generator objAmsGenSB = new SB_AMS_Generator();
        public DPSinkRegisterDecodedData DPSinkData = null;
        public DPSinkRegisterDecodedData DPSrcData = null;
        public List<CClinePktData> cclinePackets = null;
        public PacketDataManager()
        {
            PktList_SB = new List<PacketInfo>();
            TransList_SB = new List<SB_AMSInfo>();
            PktList_TL = new List<PacketInfo>();
            pktMetaDataList = new List<PacketMetaData>();
            PktList_CC = new List<PDMessage>();
            TransList_CC = new List<PDMessage>();
            PktList_AUX = new List<DPAuxDecoder.Models.DPAuxPacket>();
            PktList_Unknown = new List<PacketInfo>();
            FWAsrt = new List<PDMessage>();
            DPSinkData = new DPSinkRegisterDecodedData();
            DPSrcData = new DPSinkRegisterDecodedData();
            cclinePackets = new List<CClinePktData>();
        }


        public void PrepareProtDataForUI()
        {
        }

        /// <summary>
        /// Counts AUX packets that arrive with the same TimeStamp as the last packet already in
        /// PktList_AUX. Only AddPkts increments it.
        /// </summary>
        public int AUXCollectionErrorCounter { get; private set; }
        /// <summary>
        /// Type codes: 0 adds a PDMessage to PktList_CC, 1 a PacketInfo to PktList_SB, 2 a
        /// DPAuxPacket to PktList_AUX, and 3 a PDMessage to FWAsrt. A mismatched object throws
        /// InvalidCastException. Each add re-sorts the whole list and assigns a new List, so a
        /// reference taken earlier keeps the old contents. OrderBy is stable, so packets with equal
        /// keys keep their arrival order.
        /// </summary>
        public void AddPkts(object Pkt,int type)
        {
            if(type == 0)
            {
                PktList_CC.Add((PDMessage)Pkt);
                PktList_CC = PktList_CC.OrderBy(e => e.PktInd.GlobalIndex).ToList();
            }
            else if (type == 1)
            {
                PktList_SB.Add((PacketInfo)Pkt);
                PktList_SB = PktList_SB.OrderBy(e => e.TimeStamp).ToList();
            }
            else if (type == 2)
            {
                if (PktList_AUX.Count > 0)
                {
                    // The list was sorted by the previous add, so Last() holds the largest
                    // TimeStamp so far. For stored times 10 and 20, a new 20 raises the counter
                    // and a new 15 does not.
                    var lastElm = PktList_AUX.Last();
                    if (lastElm.TimeStamp == ((DPAuxDecoder.Models.DPAuxPacket)Pkt).TimeStamp)
                    {
                        AUXCollectionErrorCounter++;
                    }
                }
                PktList_AUX.Add((DPAuxDecoder.Models.DPAuxPacket)Pkt);
                PktList_AUX = PktList_AUX.OrderBy(e => e.TimeStamp).ToList();
            }
            else if (type == 3)
            {
                FWAsrt.Add((PDMessage)Pkt);
                FWAsrt = FWAsrt.OrderBy(e => e.PktInd.GlobalIndex).ToList();
            }
            // Runs for every type code, including codes outside 0 to 3.
            decodeAndAddCCLinePkts(Pkt, type);
        }


        /// <summary>
        /// Type 0 is converted directly. Type 2 is first turned into a PDMessage, then into a row.
        /// Any other type still appends a default-constructed CClinePktData. cclinePackets grows in
        /// arrival order and is never re-sorted, so its order can differ from the sorted
        /// per-protocol lists.
        /// </summary>
        private void decodeAndAddCCLinePkts(object pkt, int type)
        {
            CClinePktData tempccpktdata = new CClinePktData();
            if(type == 0)
            {
                // The out argument replaces the default instance created above.
                convertPDMessageToCcLine((PDMessage)pkt, out tempccpktdata);
            }
            else if (type == 2)
            {

                PDMessage pm = convertDPAuxPktToPDMessage((DPAuxDecoder.Models.DPAuxPacket)pkt);
                convertDPAuxPDMsgPktToCcLine((PDMessage)pm, out tempccpktdata);
            }

            cclinePackets.Add(tempccpktdata);
        }

        /// <summary>
        /// Copies the AUX packet's index, timestamp and type fields into a new PDMessage, and
        /// builds MsgDesc from the assertion text plus the transaction, message and command types.
        /// If pkt is null, the returned message has only its default values.
        /// </summary>
        private PDMessage convertDPAuxPktToPDMessage(DPAuxDecoder.Models.DPAuxPacket pkt)
        {
            PDMessage res = new PDMessage();
            if (res != null && pkt != null)
            {

                res.PlotIndex = pkt.ActualGlbInd;
                res.StartTickIndex = pkt.TimeStamp;
                res.AuxMsgTy = pkt.MsgType;
                res.AuxCmd = pkt.CmdType;
                res.AuxTransTy = pkt.TransactType;
                res.MsgDesc = pkt.AsrtDesc;
                res.MsgDesc+= $" {res.AuxTransTy }: {res.AuxMsgTy}: {res.AuxCmd}";
                if(pkt.MsgType == AUXMessageType.Req)
                {
                    // Only requests get address and length text. The address is uppercase hex
                    // padded to five digits, so 0x202 becomes "00202".
                    res.MsgDesc += $"Addr: {pkt.Address.ToString("X").PadLeft(5, '0')} Len: {pkt.DataLengthBy}";
                    if (pkt.TransactType == TransactionType.I2C)
                    {
                        // I2C requests also show the MOT flag and the updated start address,
                        // formatted the same way.
                        res.MsgDesc += $" MOT: {pkt.MOT} UpStAddr: {pkt.UpdatedStAddr.ToString("X").PadLeft(5, '0')}";
                    }
                }
                // The payload object is carried across so convertDPAuxPDMsgPktToCcLine can expand
                // it into rows.
                res.AUXPldInfo = pkt.FieldInfo;
            }
            return res;

        }

        /// <summary>
        /// Builds the byte string: each PdoByteList byte becomes "0x", two uppercase hex digits and
        /// a space, so bytes 5 and 0xA1 give "0x05 0xA1 ". Then each PDO becomes one string in
        /// decodedval. Within it, '$' ends a row and ';' separates columns.
        /// </summary>
        private void convertPDMessageToCcLine(PDMessage pkt, out CClinePktData cclinepkt)
        {
            string hexandbinvalue = "";
            List<string> decodedval = new List<string>();
            string decodedviaticpdoele = "";
            
            for (int k = 0; k < pkt.PdoByteList.Count; k++)
            {
                hexandbinvalue = hexandbinvalue + "0x" + pkt.PdoByteList[k].ToString("X").PadLeft(2, '0') + " ";
                
            }
            for (int k = 0; k < pkt.PdoList.Count; k++)
            {
                for (int m = 0; m < pkt.PdoList[k].ElementList.Count; m++)
                {
                    // The header row is inside the element loop, so it repeats before every
                    // element. A PDO with two elements gives header, value row, header, value row.
                    decodedviaticpdoele += "Field-Type; Decoded-Value; Description $";
                    var paramterName = pkt.PdoList[k].ElementList[m].PdoType.ToString();
                    var decodedValue = pkt.PdoList[k].ElementList[m].ParamValue;
                    // The value comes first as hex, then the PdoType name. A value of 26 with name
                    // X gives "0x1A;X$".
                    decodedviaticpdoele += $"0x{decodedValue:X};{paramterName}$";
                }
                decodedval.Add(decodedviaticpdoele);
                // Reset so the next PDO's string starts empty.
                decodedviaticpdoele = "";
            }

            // Passes the plot index, the start and stop ticks as long, the tester flag, MsgDesc,
            // the decoded strings and the byte string. The other positions are filled with 0 or
            // empty strings.
            cclinepkt = new CClinePktData(pkt.PlotIndex, (long)pkt.StartTickIndex, (long)pkt.StopTickIndex, 0, pkt.IsTesterMsg, "", pkt.MsgDesc, "", decodedval, "", "", hexandbinvalue != null ? hexandbinvalue : "");
        }

        /// <summary>
        /// Uses the same byte-string format as convertPDMessageToCcLine, then expands AUXPldInfo. A
        /// DPCD payload gives one string per main element. An EDID payload is expanded only when
        /// its own FldName is None. A null payload, or any other payload type, leaves decodedval
        /// empty.
        /// </summary>
        private void convertDPAuxPDMsgPktToCcLine(PDMessage pkt, out CClinePktData cclinepkt)
        {
            string hexandbinvalue = "";
            List<string> decodedval = new List<string>();
            string decodedviaticpdoele = "";

            for (int k = 0; k < pkt.PdoByteList.Count; k++)
            {
                hexandbinvalue = hexandbinvalue + "0x" + pkt.PdoByteList[k].ToString("X").PadLeft(2, '0') + " ";

            }

           
            if (pkt.AUXPldInfo != null)
            {
                if (pkt.AUXPldInfo is DPAuxDecoder.Models.DPCDPayload)
                {
                    DPAuxDecoder.Models.DPCDPayload DPCDPldInfo = pkt.AUXPldInfo as DPAuxDecoder.Models.DPCDPayload;
                    if (DPCDPldInfo != null)
                    {
                        for (int k = 0; k < DPCDPldInfo.MainElements.Count; k++)
                        {
                            List<DPAuxDecoder.Models.DPCDPldSubEle> DPCDPldSubEleInfo = DPCDPldInfo.MainElements[k].PldSubElements;
                            // The main-element row starts with ';', leaving the first column
                            // empty. Sub-element rows put the bit range description in that
                            // column.
                            decodedviaticpdoele += $";{DPCDPldInfo.MainElements[k].MainFldName};0x{DPCDPldInfo.MainElements[k].Value:X};{DPCDPldInfo.MainElements[k].Desc}$";

                            decodedviaticpdoele += "Bits ; Field-Type ; Spec-Value ; Decoded-Value; Description $";

                            for (int m = 0; m < DPCDPldSubEleInfo.Count; m++)
                            {
                                decodedviaticpdoele += $"{DPCDPldSubEleInfo[m].BitRangeDesc};{DPCDPldSubEleInfo[m].SubFldDispName};0x{DPCDPldSubEleInfo[m].Value:X};{DPCDPldSubEleInfo[m].Desc}$";
                            }
                            // One string per main element: its row, a header, and one row per
                            // sub-element.
                            decodedval.Add(decodedviaticpdoele);
                            decodedviaticpdoele = "";
                        }
                    }
                }
                else
                {
                    // handle EDID
                    if (pkt.AUXPldInfo is DPAuxDecoder.Models.EDIDPayload)
                    {
                        DPAuxDecoder.Models.EDIDPayload EDIDPldInfo = pkt.AUXPldInfo as DPAuxDecoder.Models.EDIDPayload;
                        if (EDIDPldInfo != null)
                        {
                            // Only an unnamed top-level EDID payload is walked. Each of its
                            // SubFlds becomes a block, with one row for each nested sub-field.
                            if (EDIDPldInfo.FldName == I2CFieldId.None)
                            {
                                List<DPAuxDecoder.Models.EDIDPayload> EDIDPldSubEleInfo = EDIDPldInfo.SubFlds;
                                foreach (DPAuxDecoder.Models.EDIDPayload dcEdidTab in EDIDPldSubEleInfo)
                                {
                                    // EDID summary and header rows end with ";$" rather than "$".
                                    decodedviaticpdoele += $"{dcEdidTab.FldName};0x{dcEdidTab.Value:X};{dcEdidTab.Desc};$";

                                    decodedviaticpdoele += "Bits ; Field-Type ; Spec-Value ; Decoded-Value; Description;$";
                                    List<DPAuxDecoder.Models.EDIDPayload> EDIDPldSubEleEleInfo = dcEdidTab.SubFlds;
                                    foreach (DPAuxDecoder.Models.EDIDPayload edidsubfldele in EDIDPldSubEleEleInfo)
                                    {
                                        decodedviaticpdoele += $"{ edidsubfldele.ByteRangeDesc};{edidsubfldele.FldName};0x{edidsubfldele.Value:X};{edidsubfldele.Desc}$";
                                    }
                                    decodedval.Add(decodedviaticpdoele);
                                    decodedviaticpdoele = "";
                                }
                            }

                        }

                    }
                }

                
            }
            cclinepkt = new CClinePktData(pkt.PlotIndex, (long)pkt.StartTickIndex, (long)pkt.StopTickIndex, 0, pkt.IsTesterMsg, "", pkt.MsgDesc, "", decodedval, "", "", hexandbinvalue != null ? hexandbinvalue : "");
        }

        //Fetching The Packet Info for Packet Info Window

        //Below Method Just to fetch data from any PktList
        public List<PacketInfo> fetchPacketInfoFromList(int startIndex, int count, List<PacketInfo> PktList)
        {
            List<PacketInfo> PktDataList = new List<PacketInfo>();
            // Matches an exact GlobalIndex, not a list position, and returns an empty list if none
            // matches. The count is clipped to the end of the list: with 10 items, a match at
            // position 7 and count 100, it calls GetRange(7, 3). The result is a new list holding
            // the same item references. A negative count makes GetRange throw.
            var index = PktList.FindIndex(item => item.PktInd.GlobalIndex == startIndex);
            if (index < 0) return PktDataList;
            PktDataList = PktList.GetRange(index, Math.Min(count, PktList.Count - index));
            return PktDataList;
        }

        /// <summary>
        /// Same lookup and clipping as fetchPacketInfoFromList, applied to PktList_CC, with no
        /// exception handling.
        /// </summary>
        public List<PDMessage> fetchCCPacketInfoFromList(int startIndex, int count)
        {
            List<PDMessage> PktDataList = new List<PDMessage>();
            var index = PktList_CC.FindIndex(item => item.PktInd.GlobalIndex == startIndex);
            if (index < 0) return PktDataList;
            PktDataList = PktList_CC.GetRange(index, Math.Min(count, PktList_CC.Count - index));
            return PktDataList;
        }

        /// <summary>
        /// Same lookup on PktList_AUX, but any exception is logged and an empty list is returned.
        /// For example, an item with a null PktInd makes the FindIndex lambda throw.
        /// </summary>
        public List<DPAuxDecoder.Models.DPAuxPacket> fetchAuxPacketInfoFromList(int startIndex, int count)
        {
            List<DPAuxDecoder.Models.DPAuxPacket> PktDataList = new List<DPAuxDecoder.Models.DPAuxPacket>();
            try
            {
                var index = PktList_AUX.FindIndex(item => item.PktInd.GlobalIndex == startIndex);
                if (index > -1)
                {
                    PktDataList = PktList_AUX.GetRange(index, Math.Min(count, PktList_AUX.Count - index));
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR_Focus, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Error);
            }
            return PktDataList;
        }
    }

    /// <summary>
    /// Describes one SB packet: timing, transaction type and subtype, decoded fields, optional
    /// error details and a display description.
    /// </summary>
    public class PacketInfo
    {
        public ulong TimeStamp = 0;
        public ulong PktDuration = 0;
        public PacketType packetType = PacketType.Unknown;
        public string PacketByteCount = "";
        public TLTransType TLTransType = TLTransType.Unknown;
        public PacketIndexInfo PktInd = null;
        public SBTransType TransType = SBTransType.Unknown;
        public SBTransSubType TransSubType = SBTransSubType.Null;
        public List<HDMIMsg> FieldsList = new List<HDMIMsg>();

        public SBPktError ErrDetails = null;
        public string PacketDescription = string.Empty;
        /// <summary>
        /// Sets PacketDescription to the TransSubType name when the subtype is Null or
        /// Read_Command, or the transaction type is LTTransaction or Unknown. In every other case
        /// the description is left unchanged. A Read_Command subtype gives "Read_Command".
        /// Exceptions are swallowed.
        /// </summary>
        public void UpdatePacketDescription()
        {
            try
            {
                if (!(TransSubType != SBTransSubType.Null && TransSubType != SBTransSubType.Read_Command && TransType != SBTransType.LTTransaction) || TransType == SBTransType.Unknown)
                {
                    PacketDescription = TransSubType.ToString();
                }
            }
            catch (Exception)
            {
            }

        }
    }

    /// <summary>
    /// Pairs an error description with its ErrorType. Both start as empty text and Unknown.
    /// </summary>
    public class SBPktError
    {
        public string ErrDesc = "";
        public ErrorType Error = ErrorType.Unknown;
    }

    /// <summary>
    /// Holds a list of index limit entries, which starts empty.
    /// </summary>
    public class DataIndexInfo
    {
        public List<IndexInf> IndexDet = new List<IndexInf>();
    }

    public class IndexInf
    {
        public IndexType itype;
        public IndexKind ikind;
        public int MinLim;
        public int MaxLim;

        /// <summary>
        /// Stores the limits as given; nothing checks that MinLim is at most MaxLim.
        /// </summary>
        public IndexInf(IndexType itype, IndexKind ikind, int minLim, int maxLim)
        {
            this.itype = itype;
            this.ikind = ikind;
            this.MinLim = minLim;
            this.MaxLim = maxLim;
        }
    }

    /// <summary>
    /// Holds a packet's start and end index. The copy constructor and Clone both copy these two
    /// ints, so a copy never shares state with its source.
    /// </summary>
    public class PacketMetaData : ICloneable
    {
        public int pktStartIndex;
        public int pktEndIndex;
        public PacketMetaData()
        {
            pktStartIndex = 0;
            pktEndIndex = 0;
        }
        public PacketMetaData(PacketMetaData pktMetaData)
        {
            pktStartIndex = pktMetaData.pktStartIndex;
            pktEndIndex = pktMetaData.pktEndIndex;
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds packet totals for CC, SBU and L0L1 traffic.
    /// </summary>
    public class PacketSummary
    {
        public PacketSummary()
        {
            totalCCPktCount = 0;
            totalSBUPktCount = 0;
            totalL0L1PktCount = 0;
            totalPktCount = 0;
        }
        /// <summary>
        /// Sets the three per-protocol counts directly.
        /// </summary>
        public PacketSummary(long totalCcPktCount, long sBUPktCount, long l0L1PktCount)
        {
            totalCCPktCount = totalCcPktCount;
            totalSBUPktCount = sBUPktCount;
            totalL0L1PktCount = l0L1PktCount;
        }

        private long totalCCPktCount;
        public long CCPktCount
        {
            get => totalCCPktCount;
        }

        private long totalSBUPktCount;
        public long SBPktCount
        {
            get => totalSBUPktCount;
        }

        private long totalL0L1PktCount;
        public long L0L1PktCount
        {
            get => totalL0L1PktCount;
        }

        private long totalPktCount;

        /// <summary>
        /// Computed on each read as the sum of the three counts, so counts of 5, 3 and 2 give 10.
        /// </summary>
        public long TotalPktCount
        {
            get
            {
                return (totalCCPktCount + totalSBUPktCount + totalL0L1PktCount);
            }
        }

        /// <summary>
        /// Replaces the stored CC count; it does not add to it.
        /// </summary>
        public void UpdateCCPacketCount(long pktCnt)
        {
            try
            {
                totalCCPktCount = pktCnt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Replaces the stored SBU count; it does not add to it.
        /// </summary>
        public void UpdateSBUPacketCount(long pktCnt)
        {
            try
            {
                totalSBUPktCount = pktCnt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Replaces the stored L0L1 count; it does not add to it.
        /// </summary>
        public void UpdateLOL1PacketCount(long pktCnt)
        {
            try
            {
                totalL0L1PktCount = pktCnt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Sets all three counts in one call, so TotalPktCount immediately reflects the new values.
        /// </summary>
        public void Update_CC_SBU_LOL1_PacketCount(long ccPktCnt, long sbuPktCnt, long lol1PktCnt)
        {
            try
            {
                totalCCPktCount = ccPktCnt;
                totalSBUPktCount = sbuPktCnt;
                totalL0L1PktCount = lol1PktCnt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }

}
