/*
 * Holds one shared Helper instance that keeps the register metadata lists (DPCD, SCDCS, EDID, EDID
 * CEA), the current DPCD revision and a table of EDID offsets, and offers the bit-mask,
 * address-lookup and CSV export routines. Metadata is loaded through the Update…MetaDetails
 * methods and normalised by UpdateManipFieldsMeta. ChangeStSPAddress then walks the EDID metadata
 * and, through AddEdidDic and its helpers, fills EDIDMetaData_VarList from the raw EDID bytes.
 * GetMatchingEDIDFromMetaData later reads that table to turn '#' tags into addresses. WriteToCSV
 * turns a decoded packet list into one CSV row per packet pair, and WriteToLogger queues text for
 * the log file.
 */
namespace DPAuxDecoder
{
    using AppFrameWork;
    using DPAuxDecoder.Decoder;
    using DPAuxDecoder.Enums;
    using DPAuxDecoder.Models;
    using EthernetRead;
    using Brivatra.Core.APIController;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The constructor is private, so every instance member is reached through GetHelperObj;
    /// methods that read lists through HelperObj therefore see the same object as this.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Created only in the constructor, so it stays null until GetHelperObj has been read once;
        /// WriteToLogger and ResetHelper pass it on as it is.
        /// </summary>
        private static ConcurrentQueue<string> DebugLogs = null;
        private static string FileName = @"C:\BRIVATRA\AppData\DpDecode.log";
        /// <summary>
        /// Regex matching any character that is not an ASCII letter or digit; UpdateManipFieldsMeta
        /// removes every such character from field names.
        /// </summary>
        public static string PayLoadExpression = @"[^a-zA-Z0-9]";

        public TransactionReference TransactRef { get; set; }
        public List<RegisterMetaData> DPCDMetaData { get; private set; }
        public List<RegisterMetaData> SCDCSMetaData { get; private set; }
        public List<RegisterMetaData> EDIDMetaData { get; private set; }
        public List<RegisterMetaData> EDIDCeaMetaData { get; private set; }
        /// <summary>
        /// Maps EDID tag names such as '#VDBSP' or '#TDTDST' to absolute byte offsets into the raw
        /// EDID array, plus the 'VideoDataLength' and '#PDT' lengths; AddEdidDic fills it and
        /// GetMatchingEDIDFromMetaData reads it.
        /// </summary>
        public Dictionary<string, int> EDIDMetaData_VarList { get; set; }
        /// <summary>
        /// Static, so the revision is shared by all callers; both the constructor and ResetHelper
        /// set it back to Reserved.
        /// </summary>
        public static DPCDRevision DPCDRev { get; private set; }
        public AUXPayloadHelper PldHelper = null;

        #region Singleton Pattern

        /// <summary>
        /// Lock object guarding the lazy creation in GetHelperObj, so two threads reading the
        /// property at once still get a single instance.
        /// </summary>
        private static readonly object padlock = new object();
        private static Helper HelperObj = null;
        private Helper()
        {
            this.TransactRef = null;
            DebugLogs = new ConcurrentQueue<string>();
            this.DPCDMetaData = new List<RegisterMetaData>();
            this.EDIDMetaData = new List<RegisterMetaData>();
            this.SCDCSMetaData = new List<RegisterMetaData>();
            this.EDIDCeaMetaData = new List<RegisterMetaData>();
            DPCDRev = DPCDRevision.Reserved;
            this.PldHelper = new AUXPayloadHelper();
            this.EDIDMetaData_VarList = new Dictionary<string, int>();
        }

        public static Helper GetHelperObj
        {
            get
            {
                lock (padlock)
                {
                    if (HelperObj == null)
                    {
                        HelperObj = new Helper();
                    }

                    return HelperObj;
                }
            }
        }

        #endregion Singleton Pattern

        /// <summary>
        /// Queues the text and, once more than one entry is waiting, hands the queue to
        /// Extensions.WriteLogToFile; a lone entry stays queued until the next call. It needs
        /// DebugLogs to have been created by the constructor first.
        /// </summary>
        public static void WriteToLogger(string data)
        {
            Extensions.EnqueueLog(DebugLogs, data);
            if (DebugLogs.Count > 1)
                Extensions.WriteLogToFile(DebugLogs, FileName);
        }

        /// <summary>
        /// Writes the packets to a new CSV file named from the current time, one row per pair of
        /// packets; a null or empty list writes nothing. Any exception, such as a missing or
        /// unwritable drive, is caught and logged instead of thrown.
        /// </summary>
        public void WriteToCSV(List<DPAuxPacket> auxPackets)
        {
            try
            {
                auxPackets = auxPackets ?? new List<DPAuxPacket>();
                if (auxPackets.Count == 0) return;

                string mainFilePath = @"E:\DPAux";
                if (!Directory.Exists(mainFilePath))
                {
                    Directory.CreateDirectory(mainFilePath);
                }

                if (Directory.Exists(mainFilePath))
                {
                    //Path + file name
                    string wrtFilePath = Path.Combine(mainFilePath, "DPAux_" + AppFrameWork.Extension.ToFolderPath(DateTime.Now.ToString()).Replace(':', '_') + ".csv");
                    //File is created at given path
                    using (StreamWriter sw = new StreamWriter(wrtFilePath))
                    {
                        sw.WriteLine("Gl Ind,TS,Msg,ManDec,Addr,DataLen,Nat-Aux AddMap,Sh-Rd,Sh-Wr,Rd,Rd(Sub),Wr,Wr(sub),Add Info");

                        double prevStopTime = 0;
                        string data32b = "";
                        // Steps by two so each row combines packet ind with its successor; with an
                        // odd count the last packet forms a row alone, which is why every ind+1
                        // access is guarded.
                        for (int ind = 0; ind < auxPackets.Count; ind += 2)
                        {
                            data32b = "";
                            // The gap column is the time from the previous row's stop to this
                            // start, times 1000. For example, a start of 1.25 after a previous
                            // stop of 1.2 gives 50ms. The first row is measured from 0.
                            var strbuild = $"{auxPackets[ind].ActualGlbInd},{auxPackets[ind].StartTime.ToString("#0.###")} : {auxPackets[ind].StopTime.ToString("#0.###")} : " +
                                $" : {((auxPackets[ind].StartTime - prevStopTime) * 1000).ToString("#0.###")}ms,";

                            string fileLine = $"{strbuild}{auxPackets[ind].MsgType}->{auxPackets[ind].TransactType}->{auxPackets[ind].CmdType}";
                            if (ind + 1 < auxPackets.Count)
                                fileLine += $"->{auxPackets[ind + 1].CmdType},";

                            fileLine += auxPackets[ind].Data32bDesc;

                            // Hex address and data length are filled only for request packets;
                            // other packets emit two empty columns so later columns stay aligned.
                            if (auxPackets[ind].MsgType == AUXMessageType.Req)
                            {
                                fileLine += $",0x{auxPackets[ind].Address.ToString("X")},{auxPackets[ind].DataLengthBy}";
                            }
                            else fileLine += ",,";

                            string foundStr = "";
                            string manDecode = "";
                            int finalInd = ind;
                            // For reads, the decoded field info comes from the second packet of
                            // the pair, so finalInd moves to ind+1 when that packet exists.
                            if (auxPackets[ind].CmdType == AuxCommandType.Rd && ind + 1 < auxPackets.Count)
                                finalInd = ind + 1;
                            if (auxPackets[finalInd].FieldInfo != null)
                            {
                                // FieldInfo is tried first as a DPCD payload and then as an EDID
                                // payload; any other type adds nothing. The EDID branch leaves
                                // foundStr and data32b empty.
                                var payloadObj = auxPackets[finalInd].FieldInfo as DPCDPayload;
                                if (payloadObj == null)
                                {
                                    var edidPld = auxPackets[finalInd].FieldInfo as EDIDPayload;
                                    if (edidPld != null)
                                    {
                                        fileLine += "," + edidPld.FldNameDisp;
                                        this.PldHelper.GetEDIDPayloadDetails(edidPld, out manDecode);
                                    }
                                }
                                else
                                {
                                    fileLine += $",{payloadObj.FieldAddrMap}";
                                    this.PldHelper.GetDPCDPayloadDetails(
                                    payloadObj, out manDecode, out foundStr, out data32b);
                                }
                                // Read results go under the Rd and Rd(Sub) columns and write
                                // results further right, under Wr and Wr(sub), following the
                                // header order.
                                if (auxPackets[ind].CmdType == AuxCommandType.Rd)
                                {
                                    fileLine += $",{data32b},,{manDecode},{foundStr},,";
                                }
                                else
                                {
                                    fileLine += $",,{data32b},,,{manDecode},{foundStr}";
                                }
                            }

                            fileLine += "," + auxPackets[ind].AdditionalDesc + " " + (ind + 1 < auxPackets.Count ? auxPackets[ind + 1].AdditionalDesc : "");

                            sw.WriteLine(fileLine);
                            // Remembered so the next row's gap column is measured from this
                            // packet's stop time.
                            prevStopTime = auxPackets[ind].StopTime;
                        }

                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToLogger($"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
        }

        /// <summary>
        /// Clears the transaction reference, resets the log file and sets the revision back to
        /// Reserved; the metadata lists and EDIDMetaData_VarList are kept.
        /// </summary>
        public void ResetHelper()
        {
            this.TransactRef = null;
            Extensions.ResetLogFile(DebugLogs, FileName);
            DPCDRev = DPCDRevision.Reserved;
        }

        /// <summary>
        /// Each of these four setters stores the caller's list reference rather than a copy, so
        /// later changes made through either reference are shared.
        /// </summary>
        public void UpdateDPCDMetaDetails(List<RegisterMetaData> dpcdData)
        {
            this.DPCDMetaData = dpcdData;
        }

        public void UpdatescdcsMetaDetails(List<RegisterMetaData> scdcsData)
        {
            this.SCDCSMetaData = scdcsData;
        }

        public void UpdateEDIDMetaDetails(List<RegisterMetaData> edidData)
        {
            this.EDIDMetaData = edidData;
        }

        public void UpdateEDIDCEAMetaDetails(List<RegisterMetaData> edidCeaData)
        {
            this.EDIDCeaMetaData = edidCeaData;
        }

        /// <summary>
        /// Parses a description such as 'Bits- 7:4'. The part after the first '-' loses its first
        /// character and is split on ':' into end and start, giving end 7 and start 4. It returns
        /// 3, the difference rather than the bit count. Without '-' or ':' it returns 0 with start
        /// 0, and a part that does not parse counts as 0.
        /// </summary>
        public int GetNumberofBits(string BitDescription, out int bitStartind)
        {
            int BitNumber = 0;
            bitStartind = 0;
            string[] BitDesc = BitDescription.Split(("-"));
            if (BitDesc.Length > 1)
            {
                string BitInfo = BitDesc[1].Remove(0, 1);
                string[] BitDescSplit = BitInfo.Split(":");
                if (BitDescSplit.Length > 1)
                {
                    int endIndex = 0;
                    int.TryParse(BitDescSplit[0], out endIndex);
                    int.TryParse(BitDescSplit[1], out bitStartind);
                    BitNumber = endIndex - bitStartind;
                }
            }
            return BitNumber;
        }

        /// <summary>
        /// Returns a byte mask for one end of a bit range. With isstart true it keeps bits
        /// strtorEndAdd through 7, otherwise bits 0 through strtorEndAdd. For example, start 2
        /// gives 0xFC and end 5 gives 0x3F, and their AND, 0x3C, selects bits 2 to 5. A value
        /// outside 0 to 7 returns 0.
        /// </summary>
        public byte GetSCDCSdecodingHelper(int strtorEndAdd, bool isstart)
        {
            var byteValue = (byte)0;
            if (isstart)
            {
                if (strtorEndAdd == 0)
                    byteValue = 0xFF;
                else if (strtorEndAdd == 1) byteValue = 0xFE;
                else if (strtorEndAdd == 2) byteValue = 0xFC;
                else if (strtorEndAdd == 3) byteValue = 0xF8;
                else if (strtorEndAdd == 4) byteValue = 0xF0;
                else if (strtorEndAdd == 5) byteValue = 0xE0;
                else if (strtorEndAdd == 6) byteValue = 0xC0;
                else if (strtorEndAdd == 7) byteValue = 0x80;
            }
            else
            {
                if (strtorEndAdd == 0)
                    byteValue = 0x1;
                if (strtorEndAdd == 1) byteValue = 0x3;
                else if (strtorEndAdd == 2) byteValue = 0x7;
                else if (strtorEndAdd == 3) byteValue = 0xF;
                else if (strtorEndAdd == 4) byteValue = 0x1F;
                else if (strtorEndAdd == 5) byteValue = 0x3F;
                else if (strtorEndAdd == 6) byteValue = 0x7F;
                else if (strtorEndAdd == 7) byteValue = 0xFF;
            }

            return byteValue;
        }

        /// <summary>
        /// Returns a mask of the lowest input bits: 3 gives 0x7 and 8 gives 0xFF. Input outside 1
        /// to 8 returns 0.
        /// </summary>
        public int GetNumberofBits(int input)
        {
            int BitNumber = 0;
            switch (input)
            {
                case 1:
                    BitNumber = 0x1;
                    break;

                case 2:
                    BitNumber = 0x03;
                    break;

                case 3:
                    BitNumber = 0x7;
                    break;

                case 4:
                    BitNumber = 0xF;
                    break;

                case 5:
                    BitNumber = 0x1F;
                    break;

                case 6:
                    BitNumber = 0x3F;
                    break;

                case 7:
                    BitNumber = 0x7F;
                    break;

                case 8:
                    BitNumber = 0xFF;
                    break;
            }
            return BitNumber;
        }

        public void UpdateDPCDRevision(DPCDRevision revision)
        {
            DPCDRev = revision;
        }

        /// <summary>
        /// Rebuilds EDIDMetaData_VarList. Each EDID metadata entry of the form 'start:stop' has
        /// every '#' part marked VARIABLE_DATA and passed to AddEdidDic. Entries are handled in
        /// list order, and most tags are derived from offsets stored for earlier ones, so the
        /// metadata order decides what can be resolved. Any exception silently ends the walk and
        /// leaves the table partly filled.
        /// </summary>
        public void ChangeStSPAddress()
        {
            try
            {
                EDIDMetaData_VarList.Clear();
                int length = HelperObj.EDIDMetaData.Count;
                for (int index = 0; index < length; index++)
                {
                    var metaInfo = HelperObj.EDIDMetaData[index];
                    string[] addrFields = metaInfo.Address.Split(':');


                    if (addrFields.Length == 2)
                    {
                        if (addrFields[0].Contains("#"))
                        {
                            metaInfo.StAddrType = EDID_ENUM_VAR_TYPE.VARIABLE_DATA;
                            this.AddEdidDic(addrFields[0]);
                        }
                        if (addrFields[1].Contains("#"))
                        {
                            metaInfo.SpAddrType = EDID_ENUM_VAR_TYPE.VARIABLE_DATA;
                            this.AddEdidDic(addrFields[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the CEA header byte at BlockTagAdd: the top three bits are the tag and the low
        /// five bits the length, so 0x47 gives tag 2 and length 7. TotalLength always gets that
        /// length. An entry is added only when the tag fits the name: #VDBSP needs 2, #ADBSP 1,
        /// #SABSP 4 and #VSDBSP 3. #VDBSP stores BlockTagAdd plus length and the others store key
        /// plus length. A mismatch only logs, and TryAdd leaves an existing key unchanged.
        /// </summary>
        public void AddToEDIDMetaData_VarList(byte[] EdidRawData, int BlockTagAdd, string TagName, int key, out int TotalLength)
        {
            int tempTags = EdidRawData[BlockTagAdd] >> 5;
            int tempLen = (EdidRawData[BlockTagAdd] & 0b00011111);
            TotalLength = tempLen;
            if ((TagName == "#VDBSP") && (tempTags == 2))
                EDIDMetaData_VarList.TryAdd(TagName, BlockTagAdd + tempLen);
            else if ((TagName == "#ADBSP") && (tempTags == 1))
                EDIDMetaData_VarList.TryAdd(TagName, key + tempLen);
            else if ((TagName == "#SABSP") && (tempTags == 4))
                EDIDMetaData_VarList.TryAdd(TagName, key + tempLen);
            else if ((TagName == "#VSDBSP") && (tempTags == 3))
                EDIDMetaData_VarList.TryAdd(TagName, key + tempLen);
            else
                WriteToLogger(MethodBase.GetCurrentMethod().Name + " -> " + "Please Check the Edid File");
        }

        /// <summary>
        /// Stores TagName at CheckTagName's offset plus count; for example, '#TDTDST' at 100 with
        /// count 17 stores '#TDTDSP' as 117. Nothing is added when CheckTagName is absent or
        /// TagName already exists.
        /// </summary>
        public void CheckKeyAddToEDIDMetaData_VarList(string CheckTagName, string TagName, int count)
        {
            int TagAdd = 0;
            if (EDIDMetaData_VarList.ContainsKey(CheckTagName))
            {
                TagAdd = EDIDMetaData_VarList[CheckTagName];
                EDIDMetaData_VarList.TryAdd(TagName, TagAdd + count);
            }
        }

        /// <summary>
        /// Maps a tag code without '#' to the tag its offset derives from and the distance to add.
        /// The ST codes follow the previous stop by 1, and the TDTDSP, FDTDSP, FFDTDSP and SDTDSP
        /// codes lie 17 past their start. ADBSP, SABSP and VSDBSP return their start tag with Count
        /// -1. Unknown codes return an empty string with Count -1.
        /// </summary>
        public string GetAddressFieldTag(string code, out int Count)
        {
            string TagName = "";
            Count = -1;
            try
            {
                switch (code)
                {
                    case "ADBST":
                        TagName = "#VDBSP";
                        Count = 1;
                        break;

                    case "SABST":
                        TagName = "#ADBSP";
                        Count = 1;
                        break;

                    case "VSDBST":
                        TagName = "#SABSP";
                        Count = 1;
                        break;

                    case "TDTDST":
                        TagName = "#VSDBSP";
                        Count = 1;
                        break;

                    case "TDTDSP":
                        TagName = "#TDTDST";
                        Count = 17;
                        break;

                    case "FDTDST":
                        TagName = "#TDTDSP";
                        Count = 1;
                        break;

                    case "FDTDSP":
                        TagName = "#FDTDST";
                        Count = 17;
                        break;

                    case "FFDTDST":
                        TagName = "#FDTDSP";
                        Count = 1;
                        break;

                    case "FFDTDSP":
                        TagName = "#FFDTDST";
                        Count = 17;
                        break;

                    case "SDTDST":
                        TagName = "#FFDTDSP";
                        Count = 1;
                        break;

                    case "SDTDSP":
                        TagName = "#SDTDST";
                        Count = 17;
                        break;

                    case "PBST":
                        TagName = "#SDTDSP";
                        Count = 1;
                        break;

                    case "ADBSP":
                        TagName = "#ADBST";
                        Count = -1;
                        break;

                    case "SABSP":
                        TagName = "#SABST";
                        Count = -1;
                        break;

                    case "VSDBSP":
                        TagName = "#VSDBST";
                        Count = -1;
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteToLogger(MethodBase.GetCurrentMethod().Name + " -> " + ex.ToString());
            }
            return TagName;
        }

        /// <summary>
        /// Treats the raw EDID values as 128-byte blocks, with byte 126 of the base block giving
        /// the extension count. For every CEA extension it computes the offset named by address, so
        /// the first extension starts at 128 and its data blocks at 132. It returns at once when
        /// there are no extensions. Since TryAdd keeps the first value, a later CEA block cannot
        /// replace offsets stored from an earlier one.
        /// </summary>
        public void AddEdidDic(string address)
        {
            byte[] data = DataHandle.Instance.DPAUXDataSrc.RawDataEDID.Values.ToArray();
            int blockCount = data[126];
            if (blockCount < 1) return;
            int ctr = 128;
            for (int i = 0; i < blockCount; ++i)
            {
                ctr = ((i + 1) * 128);
                int BlockTag = data[ctr];

                // Check if the Data is CEA Extension ,Tag =02,Version=03
                if (BlockTag == 2)
                {
                    int Version = data[ctr + 1];
                    // Other revisions are skipped, and the loop moves on to the next extension
                    // block.
                    if (Version != 3) continue;
                    ctr += 4;
                    // These stop tags read the header byte at their start offset, found through
                    // GetAddressFieldTag; for example, '#ADBSP' uses '#ADBST'. A missing start
                    // offset counts as 0, and ctr ends up equal to that offset.
                    if (address == "#ADBSP" || address == "#SABSP" || address == "#VSDBSP")
                    {
                        string str;
                        int count;
                        str = GetAddressFieldTag(address.Trim('#'), out count);
                        int key;
                        if (!EDIDMetaData_VarList.ContainsKey(str))
                            key = 0;
                        else
                            key = EDIDMetaData_VarList[str];
                        ctr = ctr + (key - ctr);
                        int totalLength;
                        AddToEDIDMetaData_VarList(data, ctr, address, key, out totalLength);
                    }

                    else if (address == "#ADBST" || address == "#SABST" || address == "#VSDBST" || address == "#TDTDST" || address == "#FDTDST" || address == "#FFDTDST" || address == "#SDTDST" || address == "#PBST" || address == "#TDTDSP" || address == "#FDTDSP" || address == "#FFDTDSP" || address == "#SDTDSP")
                    {
                        // The ST tags and the descriptor stop tags are pure arithmetic on an
                        // earlier tag, using the name and distance from GetAddressFieldTag.
                        int count;
                        CheckKeyAddToEDIDMetaData_VarList(GetAddressFieldTag(address.Trim('#'), out count), address, count);
                    }

                    else if (address == "#VDBSP")
                    {
                        // The block right after the CEA header is read directly with key 0, so it
                        // must carry tag 2 to be stored; its length is also kept as
                        // 'VideoDataLength'.
                        int TotalLength;
                        AddToEDIDMetaData_VarList(data, ctr, address, 0, out TotalLength);
                        EDIDMetaData_VarList.TryAdd("VideoDataLength", TotalLength);
                    }

                    else if (address == "#PBSP")
                    {
                        // '#PBSP' is fixed at 0xFE, since the sum reduces to 0xFE. '#PDT' becomes
                        // the inclusive length from '#PBST': a start of 0xA0 gives 0xFE - 0xA0 + 1
                        // = 95. A start above 0xFE or a negative length skips the block.
                        var keyValue = EDIDMetaData_VarList.ContainsKey("#PBST") ? EDIDMetaData_VarList["#PBST"] : 0;
                        if (keyValue > 0xFE) continue;
                        EDIDMetaData_VarList.TryAdd(address, 0xFE - keyValue + keyValue);
                        var initpixeladr = EDIDMetaData_VarList.ContainsKey("#PBSP") ? EDIDMetaData_VarList["#PBSP"] : 0;
                        var pixelDataLength = initpixeladr - keyValue + 1;
                        if (pixelDataLength < 0) continue;
                        EDIDMetaData_VarList.TryAdd("#PDT", pixelDataLength);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves each EDID entry's start and stop. '#' tags come from EDIDMetaData_VarList (0
        /// when missing) and other parts are hex after trimming 'h', so '7Fh' gives 127 and an
        /// unparsable part gives 0. It returns the first entry whose inclusive range holds Address.
        /// With no match it returns the passed EDIDData and both outs stay 0. The resolved
        /// addresses are written back onto each shared entry it visits.
        /// </summary>
        public RegisterMetaData GetMatchingEDIDFromMetaData(int Address, RegisterMetaData EDIDData, out int stAddr, out int stopAddr)
        {
            stAddr = 0;
            stopAddr = 0;

            try
            {
                int length = HelperObj.EDIDMetaData.Count;
                for (int index = 0; index < length; index++)
                {
                    var metaInfo = HelperObj.EDIDMetaData[index];
                    string[] addrFields = metaInfo.Address.Split(':');


                    if (addrFields.Length == 2)
                    {
                        if (addrFields[0].Contains("#"))
                        {
                            metaInfo.StAddrType = EDID_ENUM_VAR_TYPE.VARIABLE_DATA;
                            string tagName = addrFields[0];
                            metaInfo.StAddr = (EDIDMetaData_VarList.ContainsKey(tagName)) ? EDIDMetaData_VarList[tagName] : 0;
                        }
                        else
                        {
                            int.TryParse(addrFields[0].Trim('h'), System.Globalization.NumberStyles.HexNumber, null, out metaInfo.StAddr);
                        }
                        if (addrFields[1].Contains("#"))
                        {
                            metaInfo.SpAddrType = EDID_ENUM_VAR_TYPE.VARIABLE_DATA;
                            string tagName = addrFields[1];
                            metaInfo.SpAddr = (EDIDMetaData_VarList.ContainsKey(tagName)) ? EDIDMetaData_VarList[tagName] : 0;
                        }
                        else
                        {
                            int.TryParse(addrFields[1].Trim('h'), System.Globalization.NumberStyles.HexNumber, null, out metaInfo.SpAddr);
                        }

                        if (Address >= metaInfo.StAddr && Address <= metaInfo.SpAddr)
                        {
                            stAddr = metaInfo.StAddr;
                            stopAddr = metaInfo.SpAddr;
                            EDIDData = metaInfo;
                            break;
                        }
                    }
                    else
                    {
                        // Entries that do not split into exactly two parts are reported on the
                        // console and skipped.
                        Console.WriteLine("JSon File format error " + metaInfo.Address);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOG_TO_CONSOLE, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.UI);
            }

            return EDIDData;
        }

        /// <summary>
        /// Runs the same range search over the CEA metadata, but every address is read as literal
        /// hex, and with no match both outs are -1.
        /// </summary>
        public RegisterMetaData GetMatchingEDIDCEAFromMetaData(int Address, RegisterMetaData EDIDData, out int stAddr, out int stopAddr)
        {
            stAddr = -1;
            stopAddr = -1;

            try
            {
                int length = HelperObj.EDIDCeaMetaData.Count;
                for (int index = 0; index < length; index++)
                {
                    var metaInfo = HelperObj.EDIDCeaMetaData[index];
                    string[] addrFields = metaInfo.Address.Split(':');


                    if (addrFields.Length == 2)
                    {
                        int.TryParse(addrFields[0].Trim('h'), System.Globalization.NumberStyles.HexNumber, null, out metaInfo.StAddr);
                        int.TryParse(addrFields[1].Trim('h'), System.Globalization.NumberStyles.HexNumber, null, out metaInfo.SpAddr);

                        if (Address >= metaInfo.StAddr && Address <= metaInfo.SpAddr)
                        {
                            stAddr = metaInfo.StAddr;
                            stopAddr = metaInfo.SpAddr;
                            EDIDData = metaInfo;
                            break;
                        }
                    }
                    else
                    {
                        Console.WriteLine("JSon File format error " + metaInfo.Address);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOG_TO_CONSOLE, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.UI);
            }

            return EDIDData;
        }

        /// <summary>
        /// Normalises names in place. 'name;rev' keeps the part before ';' as the name and the part
        /// after as DPCDRev. The Manip name is that name with non-alphanumerics removed and '_'
        /// before a leading digit, so '1.2 Link Rate;1.4' yields '1.2 Link Rate', '1.4' and
        /// '_12LinkRate'. A second pass finds no ';' and empties DPCDRev. A null list does nothing,
        /// and an exception stops the rest and is logged.
        /// </summary>
        public void UpdateManipFieldsMeta(List<RegisterMetaData> metaData)
        {
            string FieldName;
            string SubFieldName;
            try
            {
                if (metaData != null)
                {
                    string tempStr = "";
                    for (int count = 0; count < metaData.Count; count++)
                    {
                        //Get Main Fields Details
                        FieldName = metaData[count].FieldName;
                        tempStr = metaData[count].FieldName;
                        string MainFldName = "", MainFldRev = "";
                        GetDPCDRev(tempStr, out MainFldName, out MainFldRev);
                        metaData[count].FieldName = MainFldName;
                        metaData[count].DPCDRev = MainFldRev;
                        string tempFldName = Regex.Replace(metaData[count].FieldName, PayLoadExpression, "");
                        metaData[count].MainFldNameManip = EnumUSHandling(tempFldName);

                        for (int subfield = 0; subfield < metaData[count].SubFields.Count; subfield++)
                        {
                            SubFieldName = metaData[count].SubFields[subfield].SubFieldName;
                            tempStr = metaData[count].SubFields[subfield].SubFieldName;
                            MainFldName = ""; MainFldRev = "";
                            GetDPCDRev(tempStr, out MainFldName, out MainFldRev);
                            metaData[count].SubFields[subfield].SubFieldName = MainFldName;
                            metaData[count].SubFields[subfield].DPCDRev = MainFldRev;
                            string tempSubFldName = Regex.Replace(metaData[count].SubFields[subfield].SubFieldName, PayLoadExpression, "");
                            metaData[count].SubFields[subfield].SubFldNameManip = EnumUSHandling(tempSubFldName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOG_TO_CONSOLE, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.UI);
            }
        }

        /// <summary>
        /// Only the first two ';' parts are used; a name without ';' gives an empty revision.
        /// </summary>
        private void GetDPCDRev(string FldName, out string newFldName, out string dpcdRev)
        {
            newFldName = "";
            dpcdRev = "";
            try
            {
                string[] fldInfo = FldName.Split(';');
                newFldName = fldInfo[0];
                if (fldInfo.Length > 1)
                    dpcdRev = fldInfo[1];
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOG_TO_CONSOLE, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.UI);
            }
        }

        /// <summary>
        /// Prefixes '_' when the first character is a digit, so '12LinkRate' becomes '_12LinkRate'.
        /// The first character is taken before the try block, so an empty or null string throws to
        /// the caller; in UpdateManipFieldsMeta that exception is caught and ends the loop.
        /// </summary>
        public string EnumUSHandling(string curr)
        {
            string curFrstLet = curr.Substring(0, 1);
            try
            {
                int convNum = 0;
                // If is a Number
                bool res = int.TryParse(curFrstLet, out convNum);
                if (res)
                {
                    curr = '_' + curr;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOG_TO_CONSOLE, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", DebLogIdentifierHost.UI);
            }

            return curr;
        }
    }

    internal class MetaData
    { }
}
