/*
 * Decodes streamer sideband packets into PacketInfo records whose field list is laid out by JSON
 * register metadata. Construction loads the JSON mappers and registers the SB register space with
 * SRDecoderHelper. DecodeSBPacket then keeps the bytes from the 0xFE marker, has
 * SBPTrasactionDetails pick the transaction type, subtype and metadata node, and walks that node's
 * sub-fields recursively. Each sub-field's DataIndex text, such as "B1:B2-b4:7", is parsed into
 * byte and bit descriptors that select and mask the raw bytes. Failures are logged, not thrown, so
 * callers get partial results. A separate set of helpers steps a shared ref cursor through a
 * framed byte stream.
 */
using AppFrameWork;
using HDMIProtocolDecode.StreamerDataDecoder.SRDataModels;
using Brivatra.Helper;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace HDMIProtocolDecode
{
    /// <summary>
    /// Holds per-engine decode state (the current transaction metadata and the data-symbol count
    /// used for "n" indexes) plus one static list, so results can depend on earlier calls on the
    /// same instance.
    /// </summary>
    public class DecodeEngine
    {
        #region Variables

        /// <summary>
        /// Static, so it is shared by every instance and cleared whenever any new DecodeEngine is
        /// constructed.
        /// </summary>
        private static List<object> DecodedByteList;
        private readonly TL_Details tL_Details;
        private List<RegisterMetadata> MetaData;
        /// <summary>
        /// Set to the transaction-specific JSON node on every DecodeSBPacket call and overwritten
        /// by the next one.
        /// </summary>
        private RegisterMetadata TransMetaData;
        private readonly SBPTrasactionDetails sBPTrasactionDetails;
        /// <summary>
        /// The count substituted for the letter n in index strings by ReplaceNandPerformAddOp; it
        /// starts at 0, which makes a plain "n" resolve to -1.
        /// </summary>
        private int n_dataSymbols;

        #region Mapper

        JsonDataMapper objJsonmapCtrlPkt = null;

        JsonDataMapper objJsonmapLinkMang = null;

        JsonDataMapper objJsonmapTimeSync = null;

        /// <summary>
        /// The only mapper DecodeSBPacket reads; its metadata is both registered with
        /// SRDecoderHelper and searched for the transaction node.
        /// </summary>
        JsonDataMapper objJsonmapSB = null;

        #endregion Mapper

        #endregion Variables

        #region Constructor

        public DecodeEngine()
        {
            DecodedByteList = new List<object>();
            MetaData = null;
            TransMetaData = null;
            sBPTrasactionDetails = new SBPTrasactionDetails();
            n_dataSymbols = 0;
            tL_Details = new TL_Details();
            // Runs last so the mappers exist before any decode call; Initialize catches nothing,
            // so any exception from loading propagates out of the constructor.
            Initialize();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Public and re-callable: each call rebuilds all four mappers from their configured paths
        /// and registers the SB register space again.
        /// </summary>
        public void Initialize()
        {
            objJsonmapCtrlPkt = new JsonDataMapper(FilePathConfig.ControlPacket_Json_FilePath);

            objJsonmapLinkMang = new JsonDataMapper(FilePathConfig.LinkManagement_Json_FilePath);

            objJsonmapTimeSync = new JsonDataMapper(FilePathConfig.TimeSync_Json_FilePath);

            objJsonmapSB = new JsonDataMapper(FilePathConfig.SBPacket_Json_FilePath);

            // Runs before any decode, so the helper already holds the SB register space when
            // DecodeSubFields calls its description lookups.
            SRDecoderHelper.UpdateSBRegSpaceDict(objJsonmapSB.MetaData);
        }

        /// <summary>
        /// Decodes the sideband transaction carried by a streamer SBU packet into a PacketInfo with its fields.
        /// </summary>
        public PacketInfo DecodeSBPacket(SRPacket srPacket, int pktIndex)
        {
            PacketInfo pktInfo = new PacketInfo();
            try
            {
                pktInfo.TimeStamp = srPacket.StartTime;
                pktInfo.PktDuration = srPacket.Duration;
                pktInfo.packetType = PacketType.SB;
                pktInfo.PacketByteCount = srPacket.Message.Length.ToString();
                // Start and end index are both set to pktIndex, so the packet spans a single
                // streamer packet.
                pktInfo.PktInd = new Brivatra.Core.CC.Decode.PacketIndexInfo(pktIndex, pktIndex);

                // Trimming happens first so type detection and field offsets count from the 0xFE
                // marker at index 0; on framing problems the error is recorded on pktInfo and
                // decoding continues with whatever bytes were kept.
                List<byte> rawData = GetValid8rawBytes(srPacket.Message.ToList(), pktInfo);
                pktInfo.TransType = sBPTrasactionDetails.DetectTransType(rawData);
                pktInfo.TransSubType = sBPTrasactionDetails.DetectTransSubType(rawData, pktInfo.TransType);
                // The transaction type selects which metadata subtree supplies the field layout
                // used below.
                TransMetaData = sBPTrasactionDetails.GetTransTypeSpecificJsonNode(objJsonmapSB.MetaData, pktInfo.TransType);
                // Fields are appended to pktInfo.FieldsList in depth-first order before the packet
                // description is refreshed.
                DecodeSubFields(TransMetaData.SubFields, rawData, pktInfo.FieldsList);
                pktInfo.UpdatePacketDescription();
            }
            catch (Exception ex)
            {
                // Any failure is logged and the partly filled pktInfo is still returned, so its
                // field list may stop part way.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "DecodeSBPacket()-->", ex);
            }
            return pktInfo;
        }

        /// <summary>
        /// Turns each metadata sub-field into one HDMIMsg line and recurses into its children right
        /// after it, giving a depth-first flattening of the field tree. The value restarts at 0 for
        /// each field, and its index descriptors are applied left to right.
        /// </summary>
        private void DecodeSubFields(List<SubField> subFields, List<byte> rawData, List<HDMIMsg> fieldsList)
        {
            foreach (SubField sField in subFields)
            {
                uint value = 0;
                // A Byte descriptor replaces value with the selected bytes, little-endian (first
                // byte lowest); a following Bit descriptor then masks that value, so byte parts
                // must come before bit parts in DataIndex. DataWord, Repeat and unknown
                // descriptors leave value unchanged. Example: raw [FE,12,34] with "B1:B2-b4:7"
                // gives 0x3412, then (0x3412 >> 4) & 0xF = 0x1.
                foreach (IndexInf iInfo in CleanIndexField(sField.DataIndex).IndexDet)
                {
                    if (iInfo.itype == IndexType.Byte)
                        value = ExtractSpecificByte(rawData, iInfo).Select((b, i) => (uint)(byte)b << (8 * i)).Aggregate(0u, (x, y) => x | y);
                    else if (iInfo.itype == IndexType.Bit)
                        value = (uint)ExtractSpecificBits(value, iInfo);
                }
                // Priority: FieldType 2 uses the combo-box lookup, then the REG manipulation uses
                // the register-enum lookup with the value as an int, otherwise the static metadata
                // description.
                string desc = sField.FieldType == 2 ? SRDecoderHelper.GetSBComboBoxDesc(sField, value) :
                              sField.SubFldNameManip == "REG" ? SRDecoderHelper.GetDescriptionForRegisterEnum((int)value) : sField.Description;
                // DatarAdd keeps only the low 8 bits of value (0x3412 becomes 0x12); Trim drops
                // the trailing space when desc is empty.
                fieldsList.Add(new HDMIMsg() { DatarAdd = (byte)value, MsgDesc = $"{sField.SubFieldName}: 0x{value:X} {desc}".Trim() });
                DecodeSubFields(sField.SubFields, rawData, fieldsList);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns the bytes from the first 0xFE onward, normalised towards eight. With exactly 8
        /// bytes they are copied from the marker to the end. Fewer are copied with an
        /// InsufficientPacketData error, and more are cut to 8 with an OverStuffedPacketData error.
        /// Example: 10 bytes with FE at index 1 give bytes 1 to 8. A missing marker records
        /// InvalidPacketData, and a null list returns empty without an error.
        /// </summary>
        private List<byte> GetValid8rawBytes(List<byte> byteList, PacketInfo pKtInf)
        {
            List<byte> rawDataforDecode = new List<byte>();

            int index = -1;

            try
            {
                if (byteList != null)
                {
                    foreach (byte by in byteList)
                    {
                        if ((byte)by == 254)
                        {
                            // IndexOf returns the first occurrence, the same byte the loop stopped
                            // on.
                            index = byteList.IndexOf((byte)by);
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        // These checks test the whole message length, not the length after the
                        // marker, so a count of exactly 8 with FE at index 2 keeps only 6 bytes
                        // and sets no error.
                        if (byteList.Count < 8)
                        {
                            //Error because there is only less than 8 bytes
                            UpdatePktError(pKtInf, "Insufficient Packetdata, should be 8 bytes,considering " + byteList.Count.ToString() + "bytes to decode", ErrorType.InsufficientPacketData);
                            for (int i = index; i < (byteList.Count); i++)
                                rawDataforDecode.Add(byteList[i]);
                        }
                        if (byteList.Count == 8)
                        {
                            for (int i = index; i < (byteList.Count); i++)
                                rawDataforDecode.Add(byteList[i]);
                        }
                        if (byteList.Count > 8)
                        {
                            //Error because there are more than 8 bytes
                            UpdatePktError(pKtInf, "Overstuffed rawPacket, should be 8 bytes. considering 8 bytes to decode", ErrorType.OverStuffedPacketData);
                            // If fewer than 8 bytes follow the marker, the indexer throws; the
                            // catch logs it and the bytes copied so far are returned.
                            for (int i = index; i < (8 + index); i++)
                                rawDataforDecode.Add(byteList[i]);
                        }
                    }
                    else UpdatePktError(pKtInf, "Coudn't find the Starting byte in the packet i.e FE", ErrorType.InvalidPacketData);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "GetValid8rawBytes() -->", ex);
            }
            return rawDataforDecode;
        }

        /// <summary>
        /// Parses a DataIndex string into ordered IndexInf descriptors, one per hyphen-separated
        /// part. The first matching marker wins, in the order B, b, DW, R, and a part with none
        /// becomes UnKnown with limits -1.
        /// </summary>
        private DataIndexInfo CleanIndexField(string index)
        {
            DataIndexInfo Dtinfo = new DataIndexInfo();

            try
            {
                //removing all characters except - and :, letters, digits & underscore
                index = Regex.Replace(index, "[^-:\\d\\w]", "");
                if (index != null && index.Length > 0)
                {
                    //splitting string by hypen into array of string values
                    string[] sarr_ind = index.Split('-');

                    //Itearting through each input index string
                    foreach (string strind in sarr_ind)
                    {
                        IndexInf indHolder = null;
                        // Checked before lowercase b, so any part containing an uppercase B is a
                        // byte index even if it also holds b.
                        if (strind.Contains("B")) //if contains Byte info
                        {
                            //Storing byte informations into an object
                            indHolder = Update_and_get_Iobj(strind, IndexType.Byte);
                        }
                        else if (strind.Contains("b")) //if contains bit info
                        {
                            //Storing bit informations into an object
                            indHolder = Update_and_get_Iobj(strind, IndexType.Bit);
                        }
                        else if (strind.Contains("DW")) //if contains DataWord info
                        {
                            //Storing DataWord informations into an object
                            indHolder = Update_and_get_Iobj(strind, IndexType.DataWord);
                        }

                        else if (strind.Contains("R")) //if contains Repeat index info
                        {
                            //Storing Repeat index informations into an object
                            indHolder = Update_and_get_Iobj(strind, IndexType.Repeat);
                        }
                        else
                        {
                            indHolder = new IndexInf(IndexType.UnKnown, IndexKind.UnKnown, -1, -1);
                        }

                        Dtinfo.IndexDet.Add(indHolder);//Updating the collection
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "CleanIndexField()-->", ex);
            }

            return Dtinfo;
        }

        /// <summary>
        /// Builds an IndexInf from a single part: limits come from GetMinandMaxNumbers, and the
        /// kind is Variable when the text holds '+', Fixed otherwise.
        /// </summary>
        private IndexInf Update_and_get_Iobj(string ind, IndexType type)
        {
            //Creating a Dictionary and storing both Maxlimit & Minlimit value into the dictionary
            Dictionary<string, int> _lim;

            //Defining Default Veriables
            IndexKind kind = IndexKind.Fixed;
            IndexType TYpe = type;
            int maxlim = -1;
            int minlim = -1;
            IndexInf _Indinf;

            try
            {
                _lim = GetMinandMaxNumbers(ind);
                if (ind != null && ind.Contains("+"))
                {
                    kind = IndexKind.Variable;
                }
                maxlim = _lim["imax"];
                minlim = _lim["imin"];
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "Update_and_get_Iobj()", ex);
            }
            finally
            {
                //Creating Index object to be returned and Initiaizing it with the default veriable value
                _Indinf = new IndexInf(TYpe, kind, minlim, maxlim);
            }
            return _Indinf;
        }

        /// <summary>
        /// Replaces n, or n followed by + and one digit, with n_dataSymbols + digit - 1. Example:
        /// with n_dataSymbols 5, "Bn+1" becomes "B5" and "Bn" becomes "B4". Only the single
        /// character after the first '+' is read, and every match in the string gets that same
        /// number. A null index is logged and gives an empty string.
        /// </summary>
        private string ReplaceNandPerformAddOp(string index)
        {
            string ret_index = "";
            int _added_value = 0;

            try
            {
                if (index != null)
                {
                    int _index;
                    if (index.Contains("+"))
                    {
                        int i_index = index.IndexOf("+") + 1;
                        _added_value = CommonHelper.GetIntValue(index[i_index].ToString());
                    }
                    _index = n_dataSymbols + _added_value - 1;
                    ret_index = Regex.Replace(index, "n(\\+\\d)?", _index.ToString());
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "Index value can not be Null");
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "ReplaceNandPerformAddOp()-->", ex);
            }

            return ret_index;
        }

        /// <summary>
        /// Returns the element count of rawList minus the single digit after the first '+' in
        /// index; "n+1" with 10 elements gives 9, and no '+' gives 10. The subtraction sits in
        /// finally, so it still runs when reading the digit fails.
        /// </summary>
        private int GetNumberofDataSymbols(string index, dynamic rawList)
        {
            int res_count;
            int n_pluscount = 0;

            try
            {
                if (index.Contains("+"))
                {
                    int i_plusindex = index.IndexOf("+");
                    n_pluscount = CommonHelper.GetIntValue(index[(i_plusindex + 1)].ToString());
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "GetNumberofDataSymbols()-->", ex);
            }
            finally
            {
                //'+'Symbol holds a value of 2 byte hence ignoring 1 extra byte to match the original count
                res_count = rawList.Count - n_pluscount;
            }

            return res_count;
        }

        /// <summary>
        /// Returns bits MinLim to MaxLim of rData shifted down to bit 0, or the single bit at
        /// MinLim when MaxLim is -1; -1 is returned when the descriptor has no usable lower limit.
        /// Example: MinLim 4 and MaxLim 7 give a 4-bit mask of 0xF.
        /// </summary>
        private double ExtractSpecificBits(uint rData, IndexInf iInfo)
        {
            double ret_value = -1;
            try
            {
                if (iInfo.MinLim != -1 && iInfo.MaxLim != -1)
                {
                    int num_bits = iInfo.MaxLim - iInfo.MinLim + 1;
                    // The mask is built in long so a full 32-bit width does not wrap the shift
                    // count.
                    ret_value = (rData >> iInfo.MinLim) & ((1L << num_bits) - 1);
                }
                if (iInfo.MinLim != -1 && iInfo.MaxLim == -1)
                {
                    ret_value = (uint)((rData >> iInfo.MinLim) & 1);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "Error: ExtractSpecificBits()--->", ex);
            }
            return ret_value;
        }

        /// <summary>
        /// Collects the bytes at the descriptor's indexes as boxed objects, which DecodeSubFields
        /// casts back to byte. For a range, indexes beyond rawData are skipped silently; for a
        /// single index past the end an error line is logged and the list stays empty.
        /// </summary>
        private List<Object> ExtractSpecificByte(dynamic rawData, IndexInf iInfo)
        {
            List<Object> listData = new List<Object>();
            try
            {
                if (iInfo.MinLim != -1 && iInfo.MaxLim != -1)
                {
                    for (int i = iInfo.MinLim; i <= iInfo.MaxLim; i++)
                    {
                        if (rawData.Count > i)
                            listData.Add(rawData[i]);
                    }
                }
                else
                {
                    // A MinLim of -1 passes this test and the indexer then throws; the catch logs
                    // it and an empty list is returned.
                    if (rawData.Count > iInfo.MinLim)
                        listData.Add(rawData[iInfo.MinLim]);

                    else FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "ExtractSpecificByte()-->ByteIndex details should be Positive");
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "ExtractSpecificByte()-->", ex);
            }

            return listData;
        }

        /// <summary>
        /// Sets ErrDetails on whatever object is passed, resolved at run time, so a later call on
        /// the same packet replaces the earlier error.
        /// </summary>
        private void UpdatePktError(dynamic sBTrans, String errDesc, ErrorType err)
        {
            SBPktError SBErr = new SBPktError();
            SBErr.ErrDesc = errDesc;
            SBErr.Error = err;

            sBTrans.ErrDetails = SBErr;
        }

        /// <summary>
        /// Strips b, B and DW, then splits on ':'. Two numbers give ordered limits whatever their
        /// order ("b7:4" gives min 4, max 7) and stay -1 if either parses as -1. One number sets
        /// only the minimum, leaving max at -1 to mean a single index. Three or more parts leave
        /// both at -1. Both keys are always present because they are added in finally.
        /// </summary>
        private Dictionary<string, int> GetMinandMaxNumbers(string index)
        {
            string pattern = @"[bB]|(DW)"; //removes the bit, Byte & DataWord markers
            int imaxLim = -1; //maximum limit of index
            int iminLim = -1; //minimum limit of index
            Dictionary<string, int> min_max = new Dictionary<string, int>();

            try
            {
                if (index != null)
                {
                    //splitting string by colon into array of string values
                    string[] arr_index = Regex.Replace(index, pattern, "").Split(':');
                    if (arr_index.Length == 2)
                    {
                        int ival1 = CommonHelper.GetIntValue(arr_index[0]);
                        int ival2 = CommonHelper.GetIntValue(arr_index[1]);

                        if (ival1 != -1 && ival2 != -1)
                        {
                            imaxLim = ival1 <= ival2 ? ival2 : ival1;
                            iminLim = ival1 >= ival2 ? ival2 : ival1;
                        }
                    }
                    else if (arr_index.Length == 1)
                    {
                        iminLim = CommonHelper.GetIntValue(arr_index[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERR, "GetMinandMaxNumbers()-->", ex);
            }
            finally
            {
                min_max.Add("imax", imaxLim);
                min_max.Add("imin", iminLim);
            }
            return min_max;
        }

        /// <summary>
        /// Accepts a list that starts with 0xD0 and holds more than 16 bytes, then moves the cursor
        /// to index 16; otherwise returns false and leaves the cursor alone.
        /// </summary>
        private bool IsValidStart(List<byte> byteLst, ref int nextByteIndex)
        {
            bool ret_val = false;//returns true if rule is Valid starting byte
            try
            {
                byte patt_byte = 0xD0;
                if (byteLst != null && byteLst.Count > 0)//Valid byte List
                {
                    if (byteLst[0] == patt_byte)//Checking for valid pattern/startng byte
                    {
                        if (byteLst.Count > 16) //Valid byte List
                        {
                            nextByteIndex = 16;
                            ret_val = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret_val;
        }

        /// <summary>
        /// Checks that the 9 bytes from the cursor are all 0xFF and, on success, moves the cursor
        /// past them (16 becomes 25). A list of 9 bytes or fewer skips the check and still passes
        /// and advances.
        /// </summary>
        private bool IsValidPattern(List<byte> byteLst, ref int nextByteIndex)
        {
            bool ret_val = true;//Default Value as True, returns False if invalid
            try
            {
                //Calculate & assign endbytecount
                int end_byte_count = nextByteIndex + 9;
                byte pattern_byte = 0xFF; //Predefined Pattern

                if (byteLst != null && byteLst.Count > 0)
                {
                    if (byteLst.Count > 9)
                    {
                        // If the run would pass the end of the list, the indexer throws and the
                        // catch swallows it, returning the result reached so far without moving
                        // the cursor.
                        for (int i = nextByteIndex; i < end_byte_count; i++)
                        {
                            if (byteLst[i] != pattern_byte)
                            {
                                ret_val = false;
                                break;
                            }
                        }
                    }
                }

                if (ret_val)
                {
                    nextByteIndex = end_byte_count;
                }
            }
            catch (Exception)
            {
            }

            return ret_val;
        }

        /// <summary>
        /// For a non-empty list, moves the cursor forward by two bytes; the returned count is
        /// always the initial 0.
        /// </summary>
        private int FindValidPacketCount(List<byte> byteLst, ref int nextByteIndex)
        {
            int pack_count = 0;//return value variable
            try
            {
                if (byteLst != null && byteLst.Count > 0)
                {
                    int end_byte_count = nextByteIndex + 2;

                    nextByteIndex = end_byte_count;
                }
            }
            catch (Exception)
            {
            }

            return pack_count;
        }

        /// <summary>
        /// Takes the same two-byte cursor step as FindValidPacketCount and also returns 0.
        /// </summary>
        private int FindValidByteCount(List<byte> byteLst, ref int nextByteIndex)
        {
            int byte_count = 0;//return value variable
            try
            {
                if (byteLst != null && byteLst.Count > 0)
                {
                    int end_byte_count = nextByteIndex + 2;

                    nextByteIndex = end_byte_count;
                }
            }
            catch (Exception)
            {
            }

            return byte_count;
        }

        /// <summary>
        /// Reads the one byte at the cursor as a length in 4-byte units and returns the index of
        /// the last byte of that span; the cursor itself is not moved. Example: a cursor of 29
        /// pointing at the value 3 gives 30 + 12 - 1 = 41.
        /// </summary>
        private int FindNextPacketIndex(List<byte> byteLst, ref int nextByteIndex)
        {
            int next_Pindex = 0; //holds the starting byte index for the next packet
            //next start index =  next byte index + byte count;
            try
            {
                if (byteLst != null && byteLst.Count > 0)//Valid List
                {
                    int end_byte_count = nextByteIndex + 1;//total number of bytes to convert      
                    for (int i = nextByteIndex; i < end_byte_count; i++)
                    {
                        next_Pindex = byteLst[i];
                    }
                    //calculate next packet index
                    next_Pindex = end_byte_count + (next_Pindex * 4) - 1; //subtracting 1 because the byte index starts from 0.
                }
            }
            catch (Exception)
            {
            }

            return next_Pindex;
        }

        /// <summary>
        /// Searches for 0xAA from the cursor up to endPacketIndex, returns the bytes from there up
        /// to but not including endPacketIndex, then sets the cursor to endPacketIndex. If no 0xAA
        /// is found the start stays 0, so the range begins at the list's first byte.
        /// </summary>
        private List<byte> GetPacketBytes(List<byte> byteLst, ref int nextByteIndex, int endPacketIndex)
        {
            List<byte> PacketData = new List<byte>();//Returns List of Byte data
            try
            {
                byte start_byte = 0xAA; //Hexadecimel code for start byte.
                //find actual start index in list 
                int actual_start_index = 0;
                int calural = endPacketIndex - nextByteIndex;
                int max_index = nextByteIndex + calural;

                if (byteLst != null && byteLst.Count > 0)
                {
                    for (int i = nextByteIndex; i < max_index; i++)
                    {
                        if (byteLst[i] == start_byte)
                        {
                            actual_start_index = i;
                            break;
                        }
                    }

                    // When the list is exactly endPacketIndex long, an empty list is returned but
                    // the cursor still advances; shorter lists make the search throw, which is
                    // swallowed and leaves the cursor unmoved.
                    if (byteLst.Count > max_index)
                    {
                        calural = endPacketIndex - actual_start_index;
                        PacketData = byteLst.GetRange(actual_start_index, calural);
                    }
                    //update nextByteIndex
                    nextByteIndex = endPacketIndex;
                }
            }
            catch (Exception)
            {
            }

            return PacketData;
        }

        #endregion Private Methods
    }
}
