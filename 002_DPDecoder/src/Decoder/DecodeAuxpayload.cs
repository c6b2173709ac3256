/*
 * Decodes the data bits of captured DisplayPort AUX packets into field trees.
 * DecodeAuxPayloadFields is the entry point: it finds where the data bits start,
 * GetPayloadByteList unpacks bytes from the packet's 32-bit chunks, and the bytes go either to
 * DecodeNativeAuxPayload, which makes one DPCD register element per byte, or to
 * DecodeI2CAuxPayload, which walks EDID metadata. I2C decoding carries state across packets:
 * DataLengthInResponse holds the EDID offset reached so far and certain requests reset it, while
 * the static EDIDBlkInd stops I2C decoding once that offset reaches 128. Address lookups and the
 * SCDCS and EDID CEA bit splitters serve as helpers for callers.
 */
using System;
using DPAuxDecoder.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using DPAuxDecoder.Models;
using AppFrameWork;
using System.Text.RegularExpressions;
using DPDecoder.Models;

namespace DPAuxDecoder.Decoder
{  
    /// <summary>
    /// I2C packets decode differently depending on the order they arrive in, because
    /// DecodeI2CAuxPayload starts from the DataLengthInResponse left by earlier calls on the same
    /// instance. The lookup and splitter methods read only HelperObj and their arguments.
    /// </summary>
    public class DecodeAuxPayload
    {      
        /// <summary>
        /// Static, so every instance shares it. At 0, I2C payloads are decoded.
        /// DecodeAuxPayloadFields increments it once DataLengthInResponse reaches 128, and after
        /// that I2C payloads are stored but not decoded. Only the constructor sets it back to 0, so
        /// creating any new instance also resets the state of every existing one.
        /// </summary>
        public static int EDIDBlkInd; //0 -> 8 bytes Block;     //1 -> EDID
        /// <summary>
        /// Supplies the metadata tables, EDID variables, revision updates and TransactRef that
        /// every decoder here reads.
        /// </summary>
        private Helper HelperObj = null;
        /// <summary>
        /// Running byte offset into the I2C data stream, used as the EDID start address for the
        /// next I2C payload. DecodeI2CAuxPayload adds the byte count of each packet whose command
        /// is not Wr. DecodeAuxPayloadFields clears it on requests with MOT 0 or 2 and on 24-bit
        /// requests.
        /// </summary>
        int DataLengthInResponse = 0;
        /// <summary>
        /// Takes the helper from Helper.GetHelperObj and resets the static EDIDBlkInd for all
        /// instances.
        /// </summary>
        public DecodeAuxPayload()
        {
            HelperObj = Helper.GetHelperObj;
            EDIDBlkInd = 0; //0-> First 8 bytes 1->EDID          
        }

        /// <summary>
        /// Decodes the AUX message payload and upadtes the fields in a tree structure inside auxpacket class
        /// </summary>
        /// <param name="auxPacket">AUX Packet class object</param>
        public void DecodeAuxPayloadFields(DPAuxPacket auxPacket)
        {
            // Runs once per captured packet. It computes where the payload starts, records an
            // error if the packet is shorter than its header, and decodes the payload when at
            // least one whole byte is present. Last, it updates DataLengthInResponse from the
            // request fields so that the next I2C reply lands at the right EDID offset. Any
            // exception is logged and swallowed, which leaves the packet partly decoded.
            try
            {
                
                // Requests carry address and length fields after the command bits, while replies
                // have only four more bits before the data, so the data start depends on the
                // message type.
                int StartBit = Constants.COMMBITCOUNT;
                if (auxPacket.MsgType == AUXMessageType.Req)
                    StartBit += (Constants.ADDRESSBITCOUNT + Constants.LENGTHBITCOUNT);
                else
                    StartBit += 4;

                // Bits left for payload. Negative when the packet is shorter than its header, zero
                // for a bare header.
                int NumberofDataBits = auxPacket.TotalBitCount - StartBit;

                // Adds an error only for a negative count. Decoding carries on, and the byte test
                // below then skips all payload work.
                UpdateBitCountError(auxPacket, NumberofDataBits);
                // GetPayloadByteList measures the remaining bits from DataBitIndex, so this call
                // must come before any payload extraction.
                auxPacket.UpdateDataBitIndex(StartBit);
                // Eight bits is one full byte. Shorter packets only get UpdatedStAddr set in the
                // else branch.
                if (NumberofDataBits >= (8 * 1))
                {

                    // Nothing is decoded, and PayloadData is not set, unless HelperObj has a
                    // TransactRef.
                    if (auxPacket != null && HelperObj.TransactRef != null)
                    {
                        // Native packets whose command is not a read go to DPCD decoding.
                        // Everything else enters the else branch, which only handles I2C, so
                        // native packets with CmdType Rd get no payload decoding here.
                        if ((auxPacket.CmdType != AuxCommandType.Rd) && (auxPacket.TransactType != TransactionType.I2C))
                        {

                            DecodeNativeAuxPayload(auxPacket);

                            // A packet starting at address 0 carries the revision byte, so the
                            // revision is read from the fields just decoded. Any other start
                            // address sets revision 1.4 on the helper.
                            if (auxPacket.Address == 0)
                                UpdateDPCDRevision(auxPacket.FieldInfo);
                            else
                                HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_4);
                        }
                        else
                        {

                            // I2C payloads are decoded relative to DataLengthInResponse, not to
                            // the packet's own address field.
                            if (auxPacket.TransactType == TransactionType.I2C)
                            {
                                int _DataLengthInResponse = DataLengthInResponse;
                                // The byte list is stored on the packet before decoding because
                                // DecodeI2CAuxPayload reads PayloadData.Count to advance
                                // DataLengthInResponse.
                                List<byte> _PayloadBytes = GetPayloadByteList(auxPacket);
                                
                                auxPacket.PayloadData = _PayloadBytes;
                                
                                // Passing the list's own Count as length means the length check in
                                // DecodeI2CAuxPayload always passes on this path. The null root
                                // makes it build a fresh tree for each packet.
                                if (EDIDBlkInd == 0)
                                    auxPacket.UpdateFieldInfo(DecodeI2CAuxPayload(_PayloadBytes, auxPacket.Address, _PayloadBytes.Count,null, auxPacket));
                                else if (EDIDBlkInd == 1)
                                {
                                    // With EDIDBlkInd at 1 or more, the bytes stay in PayloadData
                                    // but no field tree is built.
                                    int _DataLengthInResponseCount = DataLengthInResponse;
                                    if (_DataLengthInResponseCount != 0) { }
                                }
                                // Checked after decoding, so the packet that takes the offset to
                                // 128 or beyond is still decoded. For example, offset 112 plus a
                                // 16-byte reply gives 128: that reply is decoded, then the index
                                // moves to 1 and later I2C payloads are not.
                                if (DataLengthInResponse >= 128)
                                {
                                    EDIDBlkInd += 1;
                                }
                            }

                        }
                    }
                    
                }
                else
                {
                    // Packets without a full data byte still record the current EDID offset as
                    // UpdatedStAddr.
                    auxPacket.UpdatedStAddr = DataLengthInResponse;
                }
                // Runs whether or not the payload was decoded. A request with MOT 0 or 2 sets the
                // offset back to 0, so the next I2C reply decodes from the start of the metadata.
                // Other MOT values keep the offset, except on a 24-bit request.
                if (auxPacket.MsgType == AUXMessageType.Req)
                {
                    if ((auxPacket.MOT == 0 || auxPacket.MOT == 2))
                        DataLengthInResponse=0;
                    else
                    {
                        // A request with exactly 24 total bits also clears the offset, even though
                        // its MOT value would otherwise keep it.
                        if (auxPacket.TotalBitCount == 24)
                        {
                            DataLengthInResponse = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged. DataLengthInResponse and EDIDBlkInd keep whatever values
                // they had reached before the exception.
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
        }

        /// <summary>
        /// Reads the major and minor revision subfields from the decoded DPCD tree and pushes the
        /// matching revision to HelperObj. If either subfield is missing, nothing is updated.
        /// </summary>
        private void UpdateDPCDRevision(DPCDPayload pld)
        {
            try
            {
                DPCDPayload fieldInfo = pld;
                // Searched with DPCDFieldName.NONE and -1, as passed to GetSubEle, rather than
                // under a specific main element.
                DPCDPldSubEle maj = fieldInfo.GetSubEle(DPCDSubFields.MajorRevisionnumber, DPCDFieldName.NONE, -1);
                DPCDPldSubEle min = fieldInfo.GetSubEle(DPCDSubFields.MinorRevisionnumber, DPCDFieldName.NONE, -1);
                if (maj != null && min != null)
                {
                    // Major goes in the high nibble and the low four bits of minor in the low
                    // nibble: major 1 and minor 2 give 0x12, which selects r1_2. Major is not
                    // masked, so a major value of 16 or more gives a value above 0xFF and falls to
                    // Reserved.
                    int value = ((maj.Value) << 4) | (min.Value & 0xf);
                    switch (value)
                    {
                        case 0x10:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_0);
                            break;
                        case 0x11:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_1);
                            break;
                        case 0x12:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_2);
                            break;
                        case 0x13:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_3);
                            break;
                        case 0x14:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.DPCD_r1_4);
                            break;
                        // Any pair outside 1.0 to 1.4, such as major 2 with minor 0 (0x20),
                        // records Reserved.
                        default:
                            HelperObj.UpdateDPCDRevision(DPCDRevision.Reserved);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
        }

        /// <summary>
        /// Decoder for Native AUX 
        /// </summary>
        /// <param name="auxPacket"></param>
        private void DecodeNativeAuxPayload( DPAuxPacket auxPacket)
        {
            // Builds one main element per payload byte, at consecutive register addresses starting
            // from the packet address. For example, a two-byte payload at 0x100 gives LINK_BW_SET
            // for the first byte and LANE_COUNT_SET for the second. Elements are appended to the
            // packet's FieldInfo in byte order.
            try
            {
                int _Address = auxPacket.Address;
                
                // The bytes are stored on the packet before the loop, so PayloadData is set even
                // if a later step throws.
                List<byte> _PayloadBytes = GetPayloadByteList(auxPacket) ?? new List<byte>();
                auxPacket.PayloadData = _PayloadBytes;
                

                for (int index = 0; index < _PayloadBytes.Count; index++)
                {
                    // The name is looked up for each byte, so a multi-byte write that crosses
                    // register boundaries names each byte by its own address.
                    DPCDFieldName dPCDFieldName = GetDPCDField(_Address);
                    DPCDPldMainEle mainPld = new DPCDPldMainEle(dPCDFieldName, _PayloadBytes[index],"",0);
                    // Splits the byte into bit subfields using DPCD metadata for this exact
                    // address. Addresses without metadata get a main element with no subfields.
                    UpdateNativeAuxSubFields(_Address, _PayloadBytes[index], mainPld);
                    
                    mainPld.Addr = _Address;
                    auxPacket.FieldInfo.AddMainElement(mainPld);
                    // The address advances by one per byte, so the nth byte belongs to the packet
                    // address plus n.
                    _Address++;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
        }

        /// <summary>
        /// Splits one DPCD register byte into bit subfields according to the metadata entry whose
        /// Address text equals the formatted address, keeping only subfields that apply to the
        /// current revision. Each subfield becomes a DPCDPldSubEle with its extracted value, an
        /// optional combo message, its bit span and the all-ones value from GetMax. An exception,
        /// such as one from an empty combo list, is logged, and the subfields added before it
        /// remain.
        /// </summary>
        public void UpdateNativeAuxSubFields( int Address, int CurrentByte, DPCDPldMainEle Fld)
        {
            try
            {
                // Uppercase hex padded to five digits plus 'h': 0x102 becomes '00102h' and 0x2002
                // becomes '02002h'. Addresses above 0xFFFFF produce six digits and can only match
                // metadata written that way.
                string FormattedAddres = Address.ToString("X").PadLeft(5, '0')+"h";
                
                // Uses Equals, not Contains, so only an entry with exactly this address text
                // matches. A miss leaves Fld without subfields.
                RegisterMetaData registerMetaData = HelperObj.DPCDMetaData.Find(x => x.Address.Equals(FormattedAddres));
                if(registerMetaData!=null)
                {
                    DPCDPldSubEle subEle=null;
                    int __StBit = 0;
                    int __EndBit = 0;                    
                    int __PldDataStInd = 0;
                    int __PldDataCurInd = 0;
                    for (int fldindex = 0; fldindex< registerMetaData.SubFields.Count; fldindex++)
                    {
                        // A subfield is kept when the current revision is Reserved, when the
                        // subfield lists no revision, or when its revision text contains the
                        // current revision name. Both texts first have every match of
                        // Helper.PayLoadExpression removed before the Contains test.
                        if ((Helper.DPCDRev == DPCDRevision.Reserved) || (string.IsNullOrEmpty(registerMetaData.SubFields[fldindex].DPCDRev)) ||
                            ((Regex.Replace(registerMetaData.SubFields[fldindex].DPCDRev, Helper.PayLoadExpression, "")).Contains(Regex.Replace(Helper.DPCDRev.ToString(), Helper.PayLoadExpression, ""))))
                        {
                            // The number before the dash, with 'B' trimmed, goes into _StBit. Only
                            // the last character of BitDescription goes into _EndBit, so that
                            // position must be a single digit. A failed parse leaves the value at
                            // 0.
                            int.TryParse(registerMetaData.SubFields[fldindex].BitDescription.Split('-')[0].Trim('B'),
                                out int _StBit);

                            int.TryParse(registerMetaData.SubFields[fldindex].BitDescription.Last().ToString(),
                                out int _EndBit);

                            // The code uses _EndBit as the low bit position and _StBit as a span.
                            // If the first number is 2 and the last character is '5', __StBit is 5
                            // and __EndBit is 5 + 2 - 1 = 6.
                            __StBit = _EndBit;
                            __EndBit = _EndBit + _StBit - 1;

                            // The byte is shifted down by the low bit and then masked with
                            // GetNumberofBits(_StBit). With the example above, CurrentByte 0xE0
                            // becomes 0xE0 >> 5 = 7 before masking.
                            int number = (CurrentByte >> (_EndBit)) & HelperObj.GetNumberofBits(_StBit);//subEle.Value

                            DPCDSubFields subFieldName = DPCDSubFields.RESERVED;//subEle.SubFieldName
                            // SubFldNameManip must match a DPCDSubFields member name. Otherwise
                            // the subfield is tagged RESERVED but keeps its display name from
                            // SubFieldName.
                            if (!Enum.TryParse<DPCDSubFields>(registerMetaData.SubFields[fldindex].SubFldNameManip, out subFieldName))
                            {
                                subFieldName = DPCDSubFields.RESERVED;
                            }
                            // FieldType 2 subfields carry a text message chosen from
                            // ComboBoxEntries. Every other type gets an empty message.
                            if (registerMetaData.SubFields[fldindex].FieldType == 2)
                            {
                                string value = "None";
                                // Each key has 'h' trimmed from both ends and is parsed as hex, so
                                // key '0Ah' matches value 10. The first key equal to the extracted
                                // number wins.
                                foreach (var item in registerMetaData.SubFields[fldindex].ComboBoxEntries)
                                {
                                    string key = item.Key.Trim('h');
                                    int num = GetKey(key);
                                    if (number.Equals(num))
                                    {
                                        registerMetaData.SubFields[fldindex].ComboBoxEntries.TryGetValue(item.Key, out value);
                                        break;
                                    }

                                }
                                // When no key matches, the last entry's text is used. A matching
                                // entry whose text is itself 'None' is replaced the same way. An
                                // empty dictionary throws here and ends the loop through the
                                // catch.
                                if (value.Equals("None"))
                                    value = registerMetaData.SubFields[fldindex].ComboBoxEntries.Last().Value;

                                // GetMax over the span gives all ones for that many bits: __StBit
                                // 5 and __EndBit 6 give 2^2 - 1 = 3. __PldDataCurInd stays 0 for
                                // every subfield.
                                __PldDataStInd = GetMax(__StBit,__EndBit);

                                subEle = new DPCDPldSubEle(subFieldName,
                                    registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                    number,//subEle.Value,
                                    value,
                                    0,
                                    __StBit,// subEle.StBit,
                                    __EndBit,//subEle.EndBit,
                                    __PldDataCurInd,
                                    __PldDataStInd);
                            }
                            else
                            {
                                __PldDataStInd = GetMax(__StBit, __EndBit);
                                subEle = new DPCDPldSubEle(subFieldName,
                                    registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                    number,//subEle.Value,
                                    "",//subEle.Msg,
                                    0,
                                    __StBit,// subEle.StBit,
                                    __EndBit,
                                    __PldDataCurInd,
                                    __PldDataStInd);
                            }

                            // Kept subfields are appended in metadata order, not bit order.
                            Fld.AddDPCDSubField(subEle);
                        }
                    }
                    
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }            
        }
        
        /// <summary>
        /// Splits one SCDCS register byte into subfields using the SCDCS metadata entry whose
        /// Address text contains the two-digit hex address, so an entry that lists several
        /// addresses matches any of them. Fld must already hold PldData, StAddr and EndAddr,
        /// because most values are taken from PldData at the byte index each subfield names.
        /// Without metadata, one Reserved subfield covering bits 0 to 7 of CurrentByte is added.
        /// </summary>
        public void UpdateNativeAuxSubFieldsSCDCS(int Address, int CurrentByte, SCDCSpldMainEle Fld)
        {
            try
            {
                // Two-digit uppercase hex plus 'h': 0x5 becomes '05h' and 0x30 becomes '30h'.
                string FormattedAddres = Address.ToString("X").PadLeft(2, '0') + "h";

                RegisterMetaData registerMetaData = HelperObj.SCDCSMetaData.Find(x => x.Address.Contains(FormattedAddres));
                if (registerMetaData != null)
                {
                    SCDCSpldsubEle subEle = null;
                    int _EndBit = 0;                    
                    // EndAddr minus StAddr. It is 1 or more only when the element spans more than
                    // one address.
                    int _BytesUsedCount = (Fld.EndAddr - Fld.StAddr);
                    int _ByteIndex = 0;
                    for (int fldindex = 0; fldindex < registerMetaData.SubFields.Count; fldindex++)
                    {
                        int _StBit = 0;
                        // GetNumberofBits parses ByteDescription, returns the value used as the
                        // width and sets _StBit to the low bit. _EndBit is their sum, so low bit 2
                        // with width 3 gives 5.
                        int _BitCount = HelperObj.GetNumberofBits(registerMetaData.SubFields[fldindex].ByteDescription, out _StBit);                        
                        _EndBit= _StBit + _BitCount;
                        // Starting value, kept when no single byte is read below. It is the whole
                        // CurrentByte shifted down by the low bit, with any higher bits left in
                        // place.
                        int _CurrentIndex = CurrentByte >> _StBit;
                        
                        List<byte> _CurrentData = new List<byte>();
                        // A lone subfield of width 7 on a multi-byte element takes every byte of
                        // PldData as its data, and its value stays CurrentByte shifted by the low
                        // bit.
                        if (_BytesUsedCount >= 1 && registerMetaData.SubFields.Count==1 && _BitCount == 7)
                            _CurrentData.AddRange(Fld.PldData);
                        else
                        {
                            // Otherwise the subfield's byte is chosen by its ByteDescription. An
                            // index past PldData leaves _CurrentData empty and keeps the unmasked
                            // starting value.
                            _ByteIndex = Fld.GetByteIndex(registerMetaData.SubFields[fldindex].ByteDescription);
                            if (_ByteIndex < Fld.PldData.Count)
                            {
                                // The mask is a bitwise AND of two helper values, one derived from
                                // the low bit and one from the end bit. The masked byte is then
                                // shifted down so the value starts at bit 0.
                                byte _BitMask = (byte)(HelperObj.GetSCDCSdecodingHelper(_StBit, true) & HelperObj.GetSCDCSdecodingHelper(_EndBit, false));

                                byte _Val = (byte)(Fld.PldData[_ByteIndex] & _BitMask);
                                _CurrentIndex = _Val >> _StBit;
                                // _CurrentData holds the extracted value, not the raw byte.
                                _CurrentData.Add((byte)_CurrentIndex);
                            }
                        }
                        SCDCSFieldName scdcsFieldName= SCDCSFieldName.Reserved;

                        if (registerMetaData.SubFields[fldindex].FieldType == 2)
                        {
                            string value = "None";
                            foreach (var item in registerMetaData.SubFields[fldindex].ComboBoxEntries)
                            {
                                string key = item.Key.Trim('h');
                                int num = GetKey(key);
                                if (_CurrentIndex.Equals(num))
                                {
                                    registerMetaData.SubFields[fldindex].ComboBoxEntries.TryGetValue(item.Key, out value);
                                    break;                                    
                                }

                            }
                            // No match, or a matching text of 'None', falls back to the last
                            // entry. An empty dictionary throws, and the catch logs it, leaving
                            // the earlier subfields in Fld.
                            if (value.Equals("None"))
                                value = registerMetaData.SubFields[fldindex].ComboBoxEntries.Last().Value;

                            subEle = new SCDCSpldsubEle(GetSCDCSField(Address),
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                value,
                                0,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                false);
                        }
                        else if (registerMetaData.SubFields[fldindex].FieldType == 3)
                        {
                            // FieldType 3 maps the value to a boolean through CheckBoxEntries.
                            // These keys are parsed as hex as they stand, without trimming 'h',
                            // and the flag stays false when nothing matches.
                            bool value = false;
                            foreach (var item in registerMetaData.SubFields[fldindex].CheckBoxEntries)
                            {
                                string key = item.Key;
                                int num = GetKey(key);
                                if (_CurrentIndex.Equals(num))
                                {
                                    registerMetaData.SubFields[fldindex].CheckBoxEntries.TryGetValue(item.Key, out value);
                                    break;
                                }

                            }

                            // The subfield's field name comes from GetSCDCSField of the register
                            // address, not from the metadata.
                            subEle = new SCDCSpldsubEle(GetSCDCSField(Address),
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                "",
                                Address,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                value);
                        }
                        else
                        {
                            subEle = new SCDCSpldsubEle(GetSCDCSField(Address),
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                "",//subEle.Msg,
                                Address,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                false);
                        }
                        Fld.AddDPCDSubField(subEle);
                    }

                }
                else
                {
                    // Addresses missing from SCDCS metadata record the full byte under Reserved,
                    // spanning bits 0 to 7, with no data list.
                    SCDCSpldsubEle subEle = new SCDCSpldsubEle(SCDCSFieldName.Reserved, "Reserved", CurrentByte, "", Address, 0, 7, null, 0, false);
                    Fld.AddDPCDSubField(subEle);
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
        }
        /// <summary>
        /// Does the same bit splitting as UpdateNativeAuxSubFieldsSCDCS, but against the EDID CEA
        /// metadata. Each subfield is named by the metadata FieldName, and that name is returned
        /// through FldName. FldName is set before the try, so it is an empty string when no
        /// metadata matches, when the entry has no subfields, or when an exception occurs before
        /// the first subfield is added.
        /// </summary>
        public void UpdateNativeAuxSubFieldsEDIDCEA(int Address, int CurrentByte, EDIDCEAMainEle Fld, out string FldName)
        {
            FldName = "";
            try
            {
                string FormattedAddres = Address.ToString("X").PadLeft(2, '0') + "h";

                // Contains again, so text such as '04h' matches any entry whose Address text
                // includes it.
                RegisterMetaData registerMetaData = HelperObj.EDIDCeaMetaData.Find(x => x.Address.Contains(FormattedAddres));
                if (registerMetaData != null)
                {
                    EDIDCEApldsubEle subEle = null;
                    int _EndBit = 0;                    
                    int _BytesUsedCount = (Fld.EndAddr - Fld.StAddr);
                    int _ByteIndex = 0;
                    for (int fldindex = 0; fldindex < registerMetaData.SubFields.Count; fldindex++)
                    {
                        int _StBit = 0;
                        int _BitCount = HelperObj.GetNumberofBits(registerMetaData.SubFields[fldindex].ByteDescription, out _StBit);                        
                        _EndBit = _StBit + _BitCount;
                        int _CurrentIndex = CurrentByte >> _StBit;
                        List<byte> _CurrentData = new List<byte>();
                        // As in the SCDCS path, a lone subfield of width 7 on a multi-byte element
                        // takes all of PldData.
                        if (_BytesUsedCount >= 1 && registerMetaData.SubFields.Count == 1 && _BitCount == 7)
                            _CurrentData.AddRange(Fld.PldData);
                        else
                        {
                            _ByteIndex = Fld.GetByteIndex(registerMetaData.SubFields[fldindex].ByteDescription);
                            if (_ByteIndex < Fld.PldData.Count)
                            {
                                byte _BitMask = (byte)(HelperObj.GetSCDCSdecodingHelper(_StBit, true) & HelperObj.GetSCDCSdecodingHelper(_EndBit, false));

                                byte _Val = (byte)(Fld.PldData[_ByteIndex] & _BitMask);
                                _CurrentIndex = _Val >> _StBit;
                                _CurrentData.Add((byte)_CurrentIndex);
                            }
                        }

                        if (registerMetaData.SubFields[fldindex].FieldType == 2)
                        {
                            string value = "None";
                            foreach (var item in registerMetaData.SubFields[fldindex].ComboBoxEntries)
                            {
                                string key = item.Key.Trim('h');
                                int num = GetKey(key);
                                if (_CurrentIndex.Equals(num))
                                {
                                    registerMetaData.SubFields[fldindex].ComboBoxEntries.TryGetValue(item.Key, out value);
                                    break;
                                }

                            }
                            if (value.Equals("None"))
                                value = registerMetaData.SubFields[fldindex].ComboBoxEntries.Last().Value;

                            // CEA subfields carry the metadata FieldName string rather than an
                            // enum, so no name parse or fallback is needed.
                            subEle = new EDIDCEApldsubEle(registerMetaData.FieldName,
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                value,
                                0,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                false);
                        }
                        else if (registerMetaData.SubFields[fldindex].FieldType == 3)
                        {
                            bool value = false;
                            foreach (var item in registerMetaData.SubFields[fldindex].CheckBoxEntries)
                            {
                                string key = item.Key;
                                int num = GetKey(key);
                                if (_CurrentIndex.Equals(num))
                                {
                                    registerMetaData.SubFields[fldindex].CheckBoxEntries.TryGetValue(item.Key, out value);
                                    break;
                                }

                            }
                            subEle = new EDIDCEApldsubEle(registerMetaData.FieldName,
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                "",
                                Address,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                value);
                        }
                        else
                        {
                            subEle = new EDIDCEApldsubEle(registerMetaData.FieldName,
                                registerMetaData.SubFields[fldindex].SubFieldName,//subEle.SubFieldName,
                                _CurrentIndex,//subEle.Value,
                                "",//subEle.Msg,
                                Address,
                                _StBit,// subEle.StBit,
                                _EndBit,//subEle.EndBit,
                                _CurrentData,
                                _ByteIndex,
                                false);
                        }
                        // Set on every pass from the same entry, so it ends as that entry's
                        // FieldName whenever at least one subfield exists.
                        FldName= registerMetaData.FieldName;
                        Fld.AddDPCDSubField(subEle);
                    }

                }
                else
                {
                    // Unknown CEA addresses record the whole byte under 'Reserved' and leave
                    // FldName empty.
                    EDIDCEApldsubEle subEle = new EDIDCEApldsubEle("Reserved", "Reserved", CurrentByte, "", Address, 0, 7, null, 0, false);
                    Fld.AddDPCDSubField(subEle);
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
        }
        /// <summary>
        /// Returns how many bytes the register at this address spans, taken from the matching
        /// metadata entry's Address range. SCDCS metadata is searched by default, EDID CEA metadata
        /// when CheckMetaData is false. A range 'A:B' gives B - A + 1; a single address or an
        /// unknown address gives 1.
        /// </summary>
        public int GetNumberofBytesValue(int address, bool CheckMetaData = true)
        {
            int _BytesUsedCount = 1;
            // Same two-digit format as the splitters, so this search finds the entry they would
            // use.
            string FormattedAddres = address.ToString("X").PadLeft(2, '0') + "h";
            RegisterMetaData registerMetaData = null;
            if (CheckMetaData)
                registerMetaData = HelperObj.SCDCSMetaData.Find(x => x.Address.Contains(FormattedAddres));
            else
                registerMetaData = HelperObj.EDIDCeaMetaData.Find(x => x.Address.Contains(FormattedAddres));
            // Only an Address text with a colon counts as a range. The first entry containing the
            // address text is used, so 0x51 in an entry '50h:51h' also returns 2.
            if (registerMetaData != null && registerMetaData.Address.Contains(':'))
            {

                string[] tempStAddrArray = registerMetaData.Address.Split(":");
                if (tempStAddrArray.Length > 1)
                {
                    // Each end has 'h' removed and '0x' added before Convert.ToInt32 with base 16,
                    // which accepts that prefix. '50h:51h' gives 0x50 and 0x51, so the count is 2.
                    // Text that is not hex throws, and nothing here catches it.
                    string tempAaddr = "0x" + tempStAddrArray[0].Replace("h", "");
                    int StAddr = Convert.ToInt32(tempAaddr, 16);
                    tempAaddr = "0x" + tempStAddrArray[1].Replace("h", "");
                    int SpAddr = Convert.ToInt32(tempAaddr, 16);
                    _BytesUsedCount = (SpAddr - StAddr) + 1;
                }
            }
            if (registerMetaData == null)
            {
                registerMetaData = new RegisterMetaData();
                registerMetaData.Address = FormattedAddres;
                registerMetaData.FieldName = "Reserved";
            }
            return _BytesUsedCount;
        }
        

        /// <summary>
        /// Returns 2^(endBit - startBit + 1) - 1, the largest value that fits in that many bits:
        /// start 4 and end 6 give 7. When endBit is startBit - 1 the result is 0, and smaller spans
        /// also truncate to 0 after the int cast.
        /// </summary>
        private int GetMax(int startBit,int endBit )
        {
            int bits = (int)(Math.Pow(2, (endBit - startBit + 1)) - 1);
            return bits;
        }

        
         /// <summary>
         /// Parses a metadata key as hexadecimal without a '0x' prefix, so '1F' gives 31.
         /// int.TryParse writes 0 to num when parsing fails, so an unparseable key returns 0 rather
         /// than -1 and compares equal to a field value of 0.
         /// </summary>
         private int GetKey(String key)
        {
            int num=-1;
            try
            {
                int.TryParse(key, System.Globalization.NumberStyles.HexNumber, null, out num);
            }
            catch(Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
            return num;
        }
        /// <summary>
        /// Adds a BitCnt_Payload_Pkt error with the total bit count when the packet is shorter than
        /// its header. A count of exactly zero is not an error.
        /// </summary>
        private void UpdateBitCountError(DPAuxPacket auxPacket, int NumberofDataBits)
        {
            if (NumberofDataBits < 0)
            {
                Error error = new Error(ErrorType.BitCnt_Payload_Pkt);
                error.UdpateErrorDesc("Total bit count : " + auxPacket.TotalBitCount);
                auxPacket.AddError(error);
            }
        }
        
        /// <summary>
        /// Maps a DPCD address to a field name. A switch covers named single registers, and any
        /// address it leaves at NONE is resolved by range checks into a named block, RESERVED, or
        /// INVALID when it lies outside every known range. Multi-byte registers map each of their
        /// addresses to the same name.
        /// </summary>
        public DPCDFieldName GetDPCDField(int address)
        {
            DPCDFieldName dpcdfieldName=DPCDFieldName.NONE;
            // Both flags are false here, so every choice gated on them takes its other result. For
            // example, 0x115 gives RESERVED and 0x200C gives LANE0_1_STATUS.
            bool bEDPUsed = false;
            bool MyDP_Used = false;
            // Every case assigns a value other than NONE, so the range checks below run only for
            // addresses this switch does not list.
            switch (address)
            {
                case 0x000000:
                    dpcdfieldName = DPCDFieldName.DPCD_REV;
                    break;
                case 0x000001:
                    dpcdfieldName = DPCDFieldName.MAX_LINK_RATE;
                    break;
                case 0x000002:
                    dpcdfieldName = DPCDFieldName.MAX_LANE_COUNT;
                    break;
                case 0x000003:
                    dpcdfieldName = DPCDFieldName.MAX_DOWNSPREAD;
                    break;
                case 0x000004:
                    dpcdfieldName = DPCDFieldName.NORP_AND_DP_PWR_VOLTAGE_CAP;
                    break;
                case 0x000005:
                    dpcdfieldName = DPCDFieldName.DOWNSTREAMPORT_PRESENT;
                    break;
                case 0x000006:
                    dpcdfieldName = DPCDFieldName.MAIN_LINK_CHANNEL_CODING;
                    break;
                case 0x000007:
                    dpcdfieldName = DPCDFieldName.DOWN_STREAM_PORT_COUNT;
                    break;
                case 0x000008:
                    dpcdfieldName = DPCDFieldName.RECEIVE_PORT0_CAP_0;
                    break;
                case 0x000009:
                    dpcdfieldName = DPCDFieldName.RECEIVE_PORT0_CAP_1;
                    break;
                case 0x00000A:
                    dpcdfieldName = DPCDFieldName.RECEIVE_PORT1_CAP_0;
                    break;
                case 0x00000B:
                    dpcdfieldName = DPCDFieldName.RECEIVE_PORT1_CAP_1;
                    break;
                case 0x00000C:
                    dpcdfieldName = DPCDFieldName.I2C_SPEED_CONTROL_CAPABILITIES_BIT_MAP;
                    break;
                case 0x00000D:
                    dpcdfieldName = DPCDFieldName.EDP_CONFIGURATION_CAP;
                    break;
                case 0x00000E:
                    dpcdfieldName = DPCDFieldName.TRAINING_AUX_RD_INTERVAL;
                    break;
                case 0x00000F:
                    dpcdfieldName = DPCDFieldName.ADAPTER_CAP;
                    break;
                case 0x000020:
                    dpcdfieldName = DPCDFieldName.FAUX_CAP;
                    break;
                case 0x000021:
                    dpcdfieldName = DPCDFieldName.MSTM_CAP;
                    break;
                case 0x000022:
                    dpcdfieldName = DPCDFieldName.NUMBER_OF_AUDIO_ENDPOINTS;
                    break;
                case 0x000023:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AV_GRANULARITY;
                    break;
                case 0x000024:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_7_0;
                    break;
                case 0x000025:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_15_8;
                    break;
                case 0x000026:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AUD_PP_LAT_7_0;
                    break;
                case 0x000027:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AUD_PP_LAT_15_8;
                    break;
                case 0x000028:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_VID_INTER_LAT_7_0;
                    break;
                case 0x000029:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_VID_PROG_LAT_7_0;
                    break;
                case 0x00002A:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_REP_LAT_7_0;
                    break;
                case 0x00002B:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK_AUD_DEL_INS_7_0;
                    break;
                case 0x00002C:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK__AUD_DEL_INS_15_8;
                    break;
                case 0x00002D:
                    dpcdfieldName = DPCDFieldName.AV_SYNC_DATA_BLOCK__AUD_DEL_INS_23_16;
                    break;
                case 0x00002E:
                    // With the flag false, 0x2E is RESERVED rather than left for the range checks.
                    if (MyDP_Used)
                        dpcdfieldName = DPCDFieldName.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CAPABILITIES;
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x00002F:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000054:
                    dpcdfieldName = DPCDFieldName.RX_GTC_VALUE_7_0;
                    break;
                case 0x000055:
                    dpcdfieldName = DPCDFieldName.RX_GTC_VALUE_15_8;
                    break;
                case 0x000056:
                    dpcdfieldName = DPCDFieldName.RX_GTC_VALUE_23_16;
                    break;
                case 0x000057:
                    dpcdfieldName = DPCDFieldName.RX_GTC_VALUE_31_24;
                    break;
                case 0x000058:
                    dpcdfieldName = DPCDFieldName.RX_GTC_MSTR_REQ;
                    break;
                case 0x000059:
                    dpcdfieldName = DPCDFieldName.RX_GTC_FREQ_LOCK_DONE;
                    break;
                case 0x000100:
                    dpcdfieldName = DPCDFieldName.LINK_BW_SET;
                    break;
                case 0x000101:
                    dpcdfieldName = DPCDFieldName.LANE_COUNT_SET;
                    break;
                case 0x000102:
                    dpcdfieldName = DPCDFieldName.TRAINING_PATTERN_SET;
                    break;
                case 0x000103:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE0_SET;
                    break;
                case 0x000104:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE1_SET;
                    break;
                case 0x000105:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE2_SET;
                    break;
                case 0x000106:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE3_SET;
                    break;
                case 0x000107:
                    dpcdfieldName = DPCDFieldName.DOWNSPREAD_CTRL;
                    break;
                case 0x000108:
                    dpcdfieldName = DPCDFieldName.MAIN_LINK_CHANNEL_CODING_SET;
                    break;
                case 0x000109:
                    dpcdfieldName = DPCDFieldName.I2C_SPEED_CONTROL_STATUS_BIT_MAP;
                    break;
                case 0x00010A:
                    dpcdfieldName = DPCDFieldName.EDP_CONFIGURATION_SET;
                    break;
                case 0x00010B:
                    dpcdfieldName = DPCDFieldName.LINK_QUAL_LANE0_SET;
                    break;
                case 0x00010C:
                    dpcdfieldName = DPCDFieldName.LINK_QUAL_LANE1_SET;
                    break;
                case 0x00010D:
                    dpcdfieldName = DPCDFieldName.LINK_QUAL_LANE2_SET;
                    break;
                case 0x00010E:
                    dpcdfieldName = DPCDFieldName.LINK_QUAL_LANE3_SET;
                    break;
                case 0x00010F:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE0_1_SET2;
                    break;
                case 0x000110:
                    dpcdfieldName = DPCDFieldName.TRAINING_LANE2_3_SET2;
                    break;
                case 0x000111:
                    dpcdfieldName = DPCDFieldName.MSTM_CTRL;
                    break;
                case 0x000112:
                    dpcdfieldName = DPCDFieldName.AUDIO_DELAY_7_0;
                    break;
                case 0x000113:
                    dpcdfieldName = DPCDFieldName.AUDIO_DELAY_15_8;
                    break;
                case 0x000114:
                    dpcdfieldName = DPCDFieldName.AUDIO_DELAY_23_16;
                    break;
                case 0x000115:
                    if (bEDPUsed)
                        dpcdfieldName = DPCDFieldName.LINK_RATE_SET;
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000116:
                    if (MyDP_Used)
                        dpcdfieldName = DPCDFieldName.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CONFIGURATION;
                    else
                         dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000117:
                    if (bEDPUsed)
                        dpcdfieldName = DPCDFieldName.SINK_DEVICE_AUX_FRAME_SYNC_CONFIGURATION;
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;                    
                    break;
                case 0x000118:
                    dpcdfieldName = DPCDFieldName.UPSTREAM_DEVICE_DP_PWR_NEED;
                    break;
                case 0x000120:
                    dpcdfieldName = DPCDFieldName.FAUX_MODE_CTRL;
                    break;
                case 0x000121:
                    dpcdfieldName = DPCDFieldName.FAUX_FORWARD_CHANNEL_DRIVER_SET;
                    break;
                case 0x000122:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_STATUS;
                    break;
                case 0x000123:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT;
                    break;
                // 0x123 and 0x124 share one name, as do the two-address counters and test values
                // further down, such as 0x210 and 0x211 for lane 0.
                case 0x000124:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT;
                    break;
                case 0x000125:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME;
                    break;
                case 0x000154:
                    dpcdfieldName = DPCDFieldName.TX_GTC_VALUE_7_0;
                    break;
                case 0x000155:
                    dpcdfieldName = DPCDFieldName.TX_GTC_VALUE_15_8;
                    break;
                case 0x000156:
                    dpcdfieldName = DPCDFieldName.TX_GTC_VALUE_23_16;
                    break;
                case 0x000157:
                    dpcdfieldName = DPCDFieldName.TX_GTC_VALUE_31_24;
                    break;
                case 0x000158:
                    dpcdfieldName = DPCDFieldName.RX_GTC_VALUE_PHASE_SKEW_EN;
                    break;
                case 0x000159:
                    dpcdfieldName = DPCDFieldName.TX_GTC_FREQ_LOCK_DONE;
                    break;
                case 0x0001A0:
                    dpcdfieldName = DPCDFieldName.ADAPTER_CTRL;
                    break;
                case 0x0001A1:
                    dpcdfieldName = DPCDFieldName.BRANCH_DEVICE_CTRL;
                    break;
                case 0x0001C0:
                    dpcdfieldName = DPCDFieldName.PAYLOAD_ALLOCATE_SET;
                    break;
                case 0x0001C1:
                    dpcdfieldName = DPCDFieldName.PAYLOAD_ALLOCATE_START_TIME_SLOT;
                    break;
                case 0x0001C2:
                    dpcdfieldName = DPCDFieldName.PAYLOAD_ALLOCATE_TIME_SLOT_COUNT;
                    break;
                case 0x000200:
                    dpcdfieldName = DPCDFieldName.SINK_COUNT;
                    break;
                case 0x000201:
                    dpcdfieldName = DPCDFieldName.DEVICE_SERVICE_IRQ_VECTOR;
                    break;
                case 0x000202:
                    dpcdfieldName = DPCDFieldName.LANE0_1_STATUS;
                    break;
                case 0x000203:
                    dpcdfieldName = DPCDFieldName.LANE2_3_STATUS;
                    break;
                case 0x000204:
                    dpcdfieldName = DPCDFieldName.LANE_ALIGN_STATUS_UPDATED;
                    break;
                case 0x000205:
                    dpcdfieldName = DPCDFieldName.SINK_STATUS;
                    break;
                case 0x000206:
                    dpcdfieldName = DPCDFieldName.ADJUST_REQUEST_LANE0_1;
                    break;
                case 0x000207:
                    dpcdfieldName = DPCDFieldName.ADJUST_REQUEST_LANE2_3;
                    break;
                case 0x000208:
                    dpcdfieldName = DPCDFieldName.TRAINING_SCORE_LANE0;
                    break;
                case 0x000209:
                    dpcdfieldName = DPCDFieldName.TRAINING_SCORE_LANE1;
                    break;
                case 0x00020A:
                    dpcdfieldName = DPCDFieldName.TRAINING_SCORE_LANE2;
                    break;
                case 0x00020B:
                    dpcdfieldName = DPCDFieldName.TRAINING_SCORE_LANE3;
                    break;
                case 0x00020C:
                    dpcdfieldName = DPCDFieldName.ADJUST_REQUEST_POST_CURSOR2;
                    break;
                case 0x00020D:
                    dpcdfieldName = DPCDFieldName.FAUX_FORWARD_CHANNEL_SYMBOL_ERROR_COUNT;
                    break;
                case 0x00020E:
                    dpcdfieldName = DPCDFieldName.FAUX_FORWARD_CHANNEL_SYMBOL_ERROR_COUNT;
                    break;
                case 0x00020F:
                    if (bEDPUsed)
                    {
                        dpcdfieldName = DPCDFieldName.DECOMPRESSION_STATUS_REGISTER;
                    }
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000210:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0;
                    break;
                case 0x000211:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0;
                    break;
                case 0x000212:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1;
                    break;
                case 0x000213:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1;
                    break;
                case 0x000214:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2;
                    break;
                case 0x000215:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2;
                    break;
                case 0x000216:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3;
                    break;
                case 0x000217:
                    dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3;
                    break;
                case 0x000218:
                    dpcdfieldName = DPCDFieldName.TEST_REQUEST;
                    break;
                case 0x000219:
                    dpcdfieldName = DPCDFieldName.TEST_LINK_RATE;
                    break;
                case 0x000220:
                    dpcdfieldName = DPCDFieldName.TEST_LANE_COUNT;
                    break;
                case 0x000221:
                    dpcdfieldName = DPCDFieldName.TEST_PATTERN;
                    break;
                case 0x000222:
                    dpcdfieldName = DPCDFieldName.TEST_H_TOTAL;
                    break;
                case 0x000223:
                    dpcdfieldName = DPCDFieldName.TEST_H_TOTAL;
                    break;
                case 0x000224:
                    dpcdfieldName = DPCDFieldName.TEST_V_TOTAL;
                    break;
                case 0x000225:
                    dpcdfieldName = DPCDFieldName.TEST_V_TOTAL;
                    break;
                case 0x000226:
                    dpcdfieldName = DPCDFieldName.TEST_H_START;
                    break;
                case 0x000227:
                    dpcdfieldName = DPCDFieldName.TEST_H_START;
                    break;
                case 0x000228:
                    dpcdfieldName = DPCDFieldName.TEST_V_START;
                    break;
                case 0x000229:
                    dpcdfieldName = DPCDFieldName.TEST_V_START;
                    break;
                case 0x00022A:
                    dpcdfieldName = DPCDFieldName.TEST_HSYNC;
                    break;
                case 0x00022B:
                    dpcdfieldName = DPCDFieldName.TEST_HSYNC;
                    break;
                case 0x00022C:
                    dpcdfieldName = DPCDFieldName.TEST_VSYNC;
                    break;
                case 0x00022D:
                    dpcdfieldName = DPCDFieldName.TEST_VSYNC;
                    break;
                case 0x00022E:
                    dpcdfieldName = DPCDFieldName.TEST_H_WIDTH;
                    break;
                case 0x00022F:
                    dpcdfieldName = DPCDFieldName.TEST_H_WIDTH;
                    break;
                case 0x000230:
                    dpcdfieldName = DPCDFieldName.TEST_V_HEIGHT;
                    break;
                case 0x000231:
                    dpcdfieldName = DPCDFieldName.TEST_V_HEIGHT;
                    break;
                case 0x000232:
                    dpcdfieldName = DPCDFieldName.TEST_MISC;
                    break;
                case 0x000233:
                    dpcdfieldName = DPCDFieldName.TEST_MISC;
                    break;
                case 0x000234:
                    dpcdfieldName = DPCDFieldName.TEST_REFRESH_RATE_NUMERATOR;
                    break;
                case 0x000240:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_R_CR;
                    break;
                case 0x000241:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_R_CR;
                    break;
                case 0x000242:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_G_Y;
                    break;
                case 0x000243:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_G_Y;
                    break;
                case 0x000244:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_B_CB;
                    break;
                case 0x000245:
                    dpcdfieldName = DPCDFieldName.TEST_CRC_B_CB;
                    break;
                case 0x000246:
                    dpcdfieldName = DPCDFieldName.TEST_SINK_MISC;
                    break;
                case 0x000247:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000248:
                    dpcdfieldName = DPCDFieldName.PHY_TEST_PATTERN;
                    break;
                case 0x000249:
                    dpcdfieldName = DPCDFieldName.TEST_FAUX;
                    break;
                case 0x00024A:
                    dpcdfieldName = DPCDFieldName.HBR2_COMPLIANCE_SCRAMBLER_RESET;
                    break;
                case 0x00024B:
                    dpcdfieldName = DPCDFieldName.HBR2_COMPLIANCE_SCRAMBLER_RESET;
                    break;
                case 0x00024C:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x00024D:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x00024E:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x00024F:
                    dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                case 0x000260:
                    dpcdfieldName = DPCDFieldName.TEST_RESPONSE;
                    break;
                case 0x000261:
                    dpcdfieldName = DPCDFieldName.TEST_EDID_CHECKSUM;
                    break;
                case 0x000262:
                    dpcdfieldName = DPCDFieldName.TEST_FAUX_BACK_CHANNEL_TEST_PATTERN;
                    break;
                case 0x000270:
                    dpcdfieldName = DPCDFieldName.TEST_SINK;
                    break;
                case 0x000271:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_MODE;
                    break;
                case 0x000272:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PATTERN_TYPE;
                    break;
                case 0x000273:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_1;
                    break;
                case 0x000274:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_2;
                    break;
                case 0x000275:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_3;
                    break;
                case 0x000276:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_4;
                    break;
                case 0x000277:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_5;
                    break;
                case 0x000278:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_6;
                    break;
                case 0x000279:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_7;
                    break;
                case 0x00027A:
                    dpcdfieldName = DPCDFieldName.TEST_AUDIO_PERIOD_CH_8;
                    break;
                case 0x000280:
                    dpcdfieldName = DPCDFieldName.FAUX_FORWARD_CHANNEL_STATUS;
                    break;
                case 0x000281:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_DRIVER_SET;
                    break;
                case 0x000282:
                    dpcdfieldName = DPCDFieldName.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT_CONTROL;
                    break;
                case 0x0002C0:
                    dpcdfieldName = DPCDFieldName.PAYLOAD_TABLE_UPDATE_STATUS;
                    break;
                case 0x000300:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_FIRST_TWO_HEX_DIGITS_SOURCE;
                    break;
                case 0x000301:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_SECOND_TWO_HEX_DIGITS_SOURCE;
                    break;
                case 0x000302:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_THIRD_TWO_HEX_DIGITS_SOURCE;
                    break;
                case 0x000309:
                    dpcdfieldName = DPCDFieldName.HARDWARE_REVISION_SOURCE;
                    break;
                case 0x00030A:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MAJOR_REVISION_SOURCE;
                    break;
                case 0x00030B:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MINOR_REVISION_SOURCE;
                    break;
                case 0x000400:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_FIRST_TWO_HEX_DIGITS_SINK;
                    break;
                case 0x000401:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_SECOND_TWO_HEX_DIGITS_SINK;
                    break;
                case 0x000402:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_THIRD_TWO_HEX_DIGITS_SINK;
                    break;
                case 0x000409:
                    dpcdfieldName = DPCDFieldName.HARDWARE_REVISION_SINK;
                    break;
                case 0x00040A:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MAJOR_REVISION_SINK;
                    break;
                case 0x00040B:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MINOR_REVISION_SINK;
                    break;
                case 0x000500:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_FIRST_TWO_HEX_DIGITS_BRANCH;
                    break;
                case 0x000501:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_SECOND_TWO_HEX_DIGITS_BRANCH;
                    break;
                case 0x000502:
                    dpcdfieldName = DPCDFieldName.IEEE_OUI_THIRD_TWO_HEX_DIGITS_BRANCH;
                    break;
                case 0x000509:
                    dpcdfieldName = DPCDFieldName.HARDWARE_REVISION_BRANCH;
                    break;
                case 0x00050A:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MAJOR_REVISION_BRANCH;
                    break;
                case 0x00050B:
                    dpcdfieldName = DPCDFieldName.FIRMWARE_SOFTWARE_MINOR_REVISION_BRANCH;
                    break;
                case 0x000600:
                    dpcdfieldName = DPCDFieldName.SET_POWER_SET_DP_PWR_VOLTAGE;
                    break;
                // The stacked labels give 0x2000 and 0x2001 the same name.
                case 0x002000:
                case 0x002001:
                    dpcdfieldName = DPCDFieldName.RESERVED_FOR_USB_OVER_AUX;//              = 0x0002000, // 
                    break;
                case 0x002002:
                    dpcdfieldName = DPCDFieldName.SINK_COUNT_ESI; //                         = 0x0002002,
                    break;
                case 0x002003:
                    dpcdfieldName = DPCDFieldName.DEVICE_SERVICE_IRQ_VECTOR_ESI0;//         = 0x0002003,
                    break;
                case 0x002004:
                    dpcdfieldName = DPCDFieldName.DEVICE_SERVICE_IRQ_VECTOR_ESI1;//         = 0x0002004,
                    break;
                case 0x002005:
                    dpcdfieldName = DPCDFieldName.LINK_SERVICE_IRQ_VECTOR_ESI0;//           = 0x0002005,
                    break;
                case 0x00200B:
                    if (MyDP_Used)
                    {
                        dpcdfieldName = DPCDFieldName.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_STATUS;   //= 0x000200B,
                    }
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    break;
                // With the flag false, 0x200C and 0x200D fall back to LANE0_1_STATUS and
                // LANE2_3_STATUS_ESI.
                case 0x00200C:
                    if (bEDPUsed)
                    { 
                        dpcdfieldName = DPCDFieldName.SINK_DEVICE_AUX_FRAME_SYNC_STATUS;               //= 0x000200C,
                    }
                    else
                        dpcdfieldName = DPCDFieldName.LANE0_1_STATUS;
                   break;
                case 0x00200D:
                    if (bEDPUsed)
                    {
                        dpcdfieldName = DPCDFieldName.DECOMPRESSION_STATUS_REGISTER; //= 0x000200D, // 
                    }
                    else
                        dpcdfieldName = DPCDFieldName.LANE2_3_STATUS_ESI;
                    break;
                case 0x00200E:
                    dpcdfieldName = DPCDFieldName.LANE_ALIGN_STATUS_UPDATED_ESI;//          = 0x000200E,
                    break;
                case 0x00200F:
                    dpcdfieldName = DPCDFieldName.SINK_STATUS_ESI;//                        = 0x000200F,
                    break;
            }

            // In the range checks, each address takes the first range that contains it. An address
            // in no range, such as 0x1800 or 0x80000, becomes INVALID.
            if (dpcdfieldName== DPCDFieldName.NONE)
            {
                
                // Covers 0x10 to 0x19F. Addresses between its sub-ranges, such as 0x20 or 0x100,
                // were already named by the switch and never reach here.
                if ((address >= 0x000010 && address <= 0x00019F))
                {
                    if ((address >= 0x000010 && address <= 0x00001F))
                    {
                        if (bEDPUsed)
                        {
                            dpcdfieldName = DPCDFieldName.SUPPORTED_LINK_RATES;
                        }
                        else
                            dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000030 && address <= 0x00003F))
                    {
                        dpcdfieldName = DPCDFieldName.GUID;
                    }
                    else if ((address >= 0x000040 && address <= 0x000053))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x00005A && address <= 0x00006F))
                    {
                        if (bEDPUsed)
                        {
                            if (address == 0x000060)
                                dpcdfieldName = DPCDFieldName.EDP_COMPRESSION_ALGORITHM_REVISION;
                            else if (address == 0x000061)
                                dpcdfieldName = DPCDFieldName.RECEIVER_DECOMPRESSION_CAPABILITIES;
                            else if (address == 0x000062)
                                dpcdfieldName = DPCDFieldName.DECOMPRESSOR_BUFFER_SIZE;
                            else
                                dpcdfieldName = DPCDFieldName.RESERVED;
                        }
                        else
                            dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000070 && address <= 0x00007F))
                    {
                        if (bEDPUsed)
                        {
                            if (address == 0x000070)
                            {
                                dpcdfieldName = DPCDFieldName.PANEL_SELF_REFRESH_CAPABILITY_SUPPORTED_AND_VERSION;
                            }
                            else if (address == 0x000071)
                            {
                                dpcdfieldName = DPCDFieldName.PANEL_SELF_REFRESH_CAPABILITIES;
                            }
                            else
                                dpcdfieldName = DPCDFieldName.RESERVED;
                        }
                        else
                            dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000080 && address <= 0x00008F))
                    {
                        dpcdfieldName = DPCDFieldName.DETAILED_CAP_INFO_AVAILABLE;
                    }
                    else if ((address >= 0x000090 && address <= 0x0000FF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000119 && address <= 0x00011F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000126 && address <= 0x000153))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x00015A && address <= 0x00019F))
                    {
                        if (bEDPUsed && address == 0x00015C)
                            dpcdfieldName = DPCDFieldName.AUX_FRAME_SYNC_VALUE;
                        else
                            dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                }
                else if ((address >= 0x0001A2 && address <= 0x0002FF))
                {
                    if ((address >= 0x0001A2 && address <= 0x0001BF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x0001C3 && address <= 0x0001FF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x00021A && address <= 0x00021F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000235 && address <= 0x00024F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000250 && address <= 0x000259))
                    {
                        dpcdfieldName = DPCDFieldName.TEST_80BIT_CUSTOM_PATTERN;
                    }
                    else if ((address >= 0x00025A && address <= 0x00025F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000263 && address <= 0x00026F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x00027B && address <= 0x00027F))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000283 && address <= 0x0002BF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x0002C1 && address <= 0x0002FF))
                    {
                        // Addresses 0x2C1 to 0x2FF become enum values counted from 134: 0x2C1
                        // gives 135 and 0x2FF gives 197. DPCDFieldName must keep members at those
                        // numeric values for these names to resolve.
                        int newFld = 134 + (address - 0x0002C0);
                        dpcdfieldName = (DPCDFieldName)newFld;
                    }
                }
                else if ((address >= 0x000303 && address <= 0x0017FF))
                {
                    // Covers 0x303 to 0x17FF. The OUI, revision and power addresses inside this
                    // span were taken by the switch.
                    if ((address >= 0x000303 && address <= 0x000308))
                    {
                        dpcdfieldName = DPCDFieldName.DEVICE_ID_STRING_SOURCE;
                    }
                    else if ((address >= 0x00030C && address <= 0x0003FF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000403 && address <= 0x000408))
                    {
                        dpcdfieldName = DPCDFieldName.DEVICE_ID_STRING_SINK;
                    }
                    else if ((address >= 0x00040C && address <= 0x0004FF))
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x000503 && address <= 0x000508))
                    {
                        dpcdfieldName = DPCDFieldName.DEVICE_ID_STRING_BRANCH;
                    }
                    else if ((address >= 0x00050C && address <= 0x000FFF))
                    {
                        // 0x50C to 0xFFF is RESERVED unless the eDP flag is set; the inner switch
                        // names eDP registers only under that flag.
                        if (bEDPUsed)
                        {
                            switch(address)
                            {
                                case 0x000700:
                                    dpcdfieldName = DPCDFieldName.EDP_DPCD_REV;
                                    break;
                                case 0x000701:
                                    dpcdfieldName = DPCDFieldName.EDP_GENERAL_CAPABILITY_REGISTER_1;
                                    break;
                                case 0x000702:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_ADJUSTMENT_CAPABILITIES_REGISTER;
                                    break;
                                case 0x000703:
                                    dpcdfieldName = DPCDFieldName.EDP_GENERAL_CAPABILITY_REGISTER_2;
                                    break;
                                case 0x000704:
                                    dpcdfieldName = DPCDFieldName.EDP_GENERAL_CAPABILITY_REGISTER_3;
                                    break;
                                case 0x000720:
                                    dpcdfieldName = DPCDFieldName.EDP_DISPLAY_CONTROL_REGISTER;
                                    break;
                                case 0x000721:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_MODE_SET_REGISTER;
                                    break;
                                case 0x000722:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_BRIGHTNESS_MSB;
                                    break;
                                case 0x000723:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_BRIGHTNESS_LSB;
                                    break;
                                case 0x000724:
                                    dpcdfieldName = DPCDFieldName.EDP_PWMGEN_BIT_COUNT;
                                    break;
                                case 0x000725:
                                    dpcdfieldName = DPCDFieldName.EDP_PWMGEN_BIT_COUNT_CAP_MIN;
                                    break;
                                case 0x000726:
                                    dpcdfieldName = DPCDFieldName.EDP_PWMGEN_BIT_COUNT_CAP_MAX;
                                    break;
                                case 0x000727:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_CONTROL_STATUS;
                                    break;
                                case 0x000728:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_SET;
                                    break;
                                case 0x00072A:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MIN_MSB;
                                    break;
                                case 0x00072B:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MIN_MID;
                                    break;
                                case 0x00072C:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MIN_LSB;
                                    break;
                                case 0x00072D:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MAX_MSB;
                                    break;
                                case 0x00072E:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MAX_MID;
                                    break;
                                case 0x00072F:
                                    dpcdfieldName = DPCDFieldName.EDP_BACKLIGHT_FREQ_CAP_MAX_LSB;
                                    break;
                                case 0x000732:
                                    dpcdfieldName = DPCDFieldName.EDP_DBC_MINIMUM_BRIGHTNESS_SET;
                                    break;
                                case 0x000733:
                                    dpcdfieldName = DPCDFieldName.EDP_DBC_MAXIMUM_BRIGHTNESS_SET;
                                    break;
                                case 0x000740:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE;
                                    break;
                                case 0x000741:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_0;
                                    break;
                                case 0x000742:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_1;
                                    break;
                                case 0x000743:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_2;
                                    break;
                                case 0x000744:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_3;
                                    break;
                                case 0x000745:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_4;
                                    break;
                                case 0x000746:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_5;
                                    break;
                                case 0x000747:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_6;
                                    break;
                                case 0x000748:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_7;
                                    break;
                                case 0x000749:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_8;
                                    break;
                                case 0x00074A:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_9;
                                    break;
                                case 0x00074B:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_10;
                                    break;
                                case 0x00074C:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_11;
                                    break;
                                case 0x00074D:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_12;
                                    break;
                                case 0x00074E:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_13;
                                    break;
                                case 0x00074F:
                                    dpcdfieldName = DPCDFieldName.REGIONAL_BACKLIGHT_BASE_14;
                                    break;
                                default:
                                    dpcdfieldName = DPCDFieldName.RESERVED;
                                    break;
                            }
                        }
                        else
                            dpcdfieldName = DPCDFieldName.RESERVED;
                    }
                    else if ((address >= 0x001000 && address <= 0x0011FF))
                    {
                        // Each 512-byte window maps every address in it to one name: 0x1000 to
                        // 0x11FF is DOWN_REQ, continuing up to UP_REQ at 0x1600 to 0x17FF.
                        dpcdfieldName = DPCDFieldName.DOWN_REQ;
                    }
                    else if ((address >= 0x001200 && address <= 0x0013FF))
                    {
                        dpcdfieldName = DPCDFieldName.UP_REP;
                    }
                    else if ((address >= 0x001400 && address <= 0x0015FF))
                    {
                        dpcdfieldName = DPCDFieldName.DOWN_REP;
                    }
                    else if ((address >= 0x001600 && address <= 0x0017FF))
                    {
                        dpcdfieldName = DPCDFieldName.UP_REQ;
                    }
                }
                else if ((address >= 0x002006 && address <= 0x00200A))
                {
                    // Without the eDP flag, 0x2006 to 0x200A all map to OPTIONAL_EDP_PSR.
                    if (bEDPUsed)
                    {
                        switch (address)
                        {
                            case 0x002006:
                                dpcdfieldName=DPCDFieldName.SU_PSR_ERROR_STATUS;
                                break;
                            case 0x002007:
                                dpcdfieldName = DPCDFieldName.SU_PSR_EVENT_STATUS_INDICATOR;
                                break;
                            case 0x002008:
                                dpcdfieldName = DPCDFieldName.SINK_DEVICE_PANEL_SELF_REFRESH_STATUS;
                                break;
                            case 0x002009:
                                dpcdfieldName = DPCDFieldName.SYNCHRONIZATION_LATENCY_IN_SINK;
                                break;
                            case 0x00200A:
                                dpcdfieldName = DPCDFieldName.LAST_RECEIVED_PSR_SDP;
                                break;
                            default:
                                dpcdfieldName = DPCDFieldName.RESERVED;
                                break;
                        }
                    }
                    else
                        dpcdfieldName = DPCDFieldName.OPTIONAL_EDP_PSR;
                }
                else if ((address >= 0x002010 && address <= 0x07FFFF))
                {
                    // 0x2010 to 0x7FFFF is RESERVED unless the eDP flag is set.
                    if (bEDPUsed)
                    {
                        switch(address)
                        {
                            case 0x60000:
                                dpcdfieldName = DPCDFieldName.VENDOR_ID;
                                break;
                            case 0x60002:
                                dpcdfieldName = DPCDFieldName.PRODUCT_ID;
                                break;
                            case 0x60004:
                                dpcdfieldName = DPCDFieldName.VERSION_NUMBER;
                                break;
                            case 0x60006:
                                dpcdfieldName = DPCDFieldName.TOUCH_CAPABILITY;
                                break;
                            case 0x60007:
                                dpcdfieldName = DPCDFieldName.TOUCH_STATUS;
                                break;
                            case 0x60008:
                                dpcdfieldName = DPCDFieldName.TOUCH_PARAMETERS;
                                break;
                            case 0x6000C:
                                dpcdfieldName = DPCDFieldName.CONFIGURE_TOUCH;
                                break;
                            case 0x6000D:
                                dpcdfieldName = DPCDFieldName.CONFIGURE_eKBM;
                                break;
                            case 0x6000E:
                                dpcdfieldName = DPCDFieldName.IDLE_RATES;
                                break;
                            case 0x6001D:
                                dpcdfieldName = DPCDFieldName.FEATURE_REPORT_SIZE_MAX;
                                break;
                            case 0x60040:
                                dpcdfieldName = DPCDFieldName.HID_CLASS_DESCRIPTORS;
                                break;
                            case 0x61040:
                                dpcdfieldName = DPCDFieldName.REPORT_DATA;
                                break;
                            case 0x61440:
                                dpcdfieldName = DPCDFieldName.OUTPUT_REPORT;
                                break;
                            default:
                                dpcdfieldName = DPCDFieldName.RESERVED;
                                break;
                        }
                    }
                    else
                        dpcdfieldName = DPCDFieldName.RESERVED;                    
                }
                else if ((address >= 0x0F0000 && address <= 0x0F02FF))
                {   
                    // The tests run in order and some ranges overlap. The reserved gaps are
                    // matched first, and the blocks from 0xF0049 to 0xF00FF are claimed before the
                    // wider 0xF0010 to 0xF014F test.
                    if (address >= 0x0F02D0 && address <= 0x0F02FF ||
                        address >= 0x0F0293 && address <= 0x0F0297 ||
                        address >= 0x0F0005 && address <= 0x0F000F ||
                        address >= 0x0F0019 && address <= 0x0F002F)
                    {
                        dpcdfieldName = DPCDFieldName.RESERVED_For_LT_Tunable_PHY_Repeater;
                    }
                    else if (address >= 0x0F0049 && address <= 0x0F005F)
                    {
                        dpcdfieldName = DPCDFieldName.Vendor_Specific_Space_for_PHY_Repeater1;
                    }
                    else if (address >= 0x0F0060 && address <= 0x0F00AF)
                    {
                        dpcdfieldName = DPCDFieldName. PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F00B0  && address <= 0x0F00FF)
                    {
                        dpcdfieldName = DPCDFieldName.PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F0010 && address <= 0x0F014F && !(address >= 0x0F0035 && address <= 0x0F0045))
                    {
                        // Reached only by 0xF0010 to 0xF0018, 0xF0030 to 0xF0034, 0xF0046 to
                        // 0xF0048 and 0xF0100 to 0xF014F. The rest of that span was matched above
                        // or is excluded here for the counters, OUI and ID string handled below.
                        dpcdfieldName = DPCDFieldName.TRAINING_PATTERN_SET_PHY_REPEATER1;
                    }
                    else if (address >= 0x0F0150 && address <= 0x0F019F)
                    {
                        dpcdfieldName = DPCDFieldName.PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F01A0 && address <= 0x0F01EF)
                    {
                        dpcdfieldName = DPCDFieldName.PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F01F0 && address <= 0x0F023F)
                    {
                        dpcdfieldName = DPCDFieldName.PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F0240 && address <= 0x0F028F)
                    {
                        dpcdfieldName = DPCDFieldName.PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F0298 && address <= 0x0F029F)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02A0 && address <= 0x0F02A7)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02A8 && address <= 0x0F02AF)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER4_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02B0 && address <= 0x0F02B7)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02B8 && address <= 0x0F02BF)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02C0 && address <= 0x0F02C7)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address >= 0x0F02C8 && address <= 0x0F02CF)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD;
                    }
                    else if (address == 0x0F0291 || address == 0x0F0292)
                    {
                        dpcdfieldName = DPCDFieldName.FEC_ERROR_COUNT_PHY_REPEATER1;
                    }
                    else if (address == 0x0F0035 || address == 0x0F0036)
                    {
                        dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0_PHY_REPEATER1;
                    }
                    else if (address == 0x0F0037 || address == 0x0F0038)
                    {
                        dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1_PHY_REPEATER1;
                    }
                    else if (address == 0x0F0039 || address == 0x0F003A)
                    {
                        dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2_PHY_REPEATER1;
                    }
                    else if (address == 0x0F003B || address == 0x0F003C)
                    {
                        dpcdfieldName = DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3_PHY_REPEATER1;
                    }
                    else if (address == 0x0F003D || address == 0x0F003E || address == 0x0F003F)
                    {
                        dpcdfieldName = DPCDFieldName.IEEE_OUI;
                    }
                    else if (address >= 0x0F0040 && address <= 0x0F0045)
                    {
                        dpcdfieldName = DPCDFieldName.LT_tunable_PHY_Repeater_Device_Identification_String;
                    }
                    else
                    {
                        // The remaining addresses, 0xF0000 to 0xF0004 and 0xF0290, are cast
                        // straight to the enum, so their names depend on DPCDFieldName members
                        // having those numeric values.
                        if (address==0x0)
                        {
                            dpcdfieldName = DPCDFieldName.INVALID;
                        }
                        else
                            dpcdfieldName = (DPCDFieldName)address;
                    }
                }
                else if ((address >= 0x0F0300 && address <= 0x0FFEFF))
                {
                    dpcdfieldName = DPCDFieldName.RESERVED;
                }
                else if ((address >= 0x0FFF00 && address <= 0x0FFFFF))
                {
                    // Only 0xFFF01 has its own name. Every other address from 0xFFF00 to 0xFFFFF
                    // maps to RES_FOR_MY_DP_SPECIFIC.
                    if (address==0x0FFF01)
                    {
                        dpcdfieldName = DPCDFieldName.MYDP_POWER_CAP;
                    }
                    else
                    {
                        dpcdfieldName = DPCDFieldName.RES_FOR_MY_DP_SPECIFIC;
                    }
                }
                else
                    dpcdfieldName = DPCDFieldName.INVALID;
            }
            return dpcdfieldName;
        }
        /// <summary>
        /// Maps an SCDCS register address to its field group. Two-address counters share a name,
        /// 0xD3 to 0xDD is Device_ID, and 0xDE to 0xFF is Manufacturer_Specific. A short list of
        /// single registers is cast to the enum with the address as its numeric value, and anything
        /// else is Reserved. 0x56 lies between the lane 2 and lane 3 pairs and so takes the cast.
        /// </summary>
        public SCDCSFieldName GetSCDCSField(int address)
        {
            SCDCSFieldName dpcdfieldName = SCDCSFieldName.Reserved;            
            if ((address == 0x10 || address == 0x11))
                dpcdfieldName = SCDCSFieldName.Update_Flags;
            else if ((address == 0x30 || address == 0x31))
                dpcdfieldName = SCDCSFieldName.Sink_Configuration;
            else if ((address == 0x35))
                dpcdfieldName = SCDCSFieldName.Source_Test_Configuration;
            else if ((address == 0x40 || address == 0x41 || address == 0x42))
                dpcdfieldName = SCDCSFieldName.Status_Flags;
            else if ((address == 0x50 || address == 0x51))
                dpcdfieldName = SCDCSFieldName.Lane0_Error_Count;
            else if ((address == 0x52 || address == 0x53))
                dpcdfieldName = SCDCSFieldName.Lane1_Error_Count;
            else if ((address == 0x54 || address == 0x55))
                dpcdfieldName = SCDCSFieldName.Lane2_Error_Count;
            else if ((address == 0x57 || address == 0x58))
                dpcdfieldName = SCDCSFieldName.Lane3_Error_Count;
            else if ((address == 0x59 || address == 0x5A))
                dpcdfieldName = SCDCSFieldName.Reed_Solomon_Corrections;
            else if ((address >= 0xD3 && address <= 0xDD))
                dpcdfieldName = SCDCSFieldName.Device_ID;
            else if ((address >= 0xDE && address <= 0xFF))
                dpcdfieldName = SCDCSFieldName.Manufacturer_Specific;
            else if ((address == 0x01 || address == 0x02 || address == 0x20 || address == 0x21 || address == 0x56 || address == 0xC0 || address == 0xD0 || address == 0xD1 || address == 0xD2))
                dpcdfieldName = (SCDCSFieldName)address;

            return dpcdfieldName;
        }

        /// <summary>
        /// Walks a byte run against EDID metadata. It produces a root EDIDPayload with one main
        /// element per metadata block and one sub-element per byte group. Decoding starts at the
        /// absolute offset held in DataLengthInResponse, so successive replies continue where the
        /// previous one stopped. With an auxPacket, it also stores the starting offset on the
        /// packet and afterwards advances DataLengthInResponse; without one, it only reads that
        /// field.
        /// </summary>
        public EDIDPayload DecodeI2CAuxPayload(List<byte> Pld, int stAddr, int length, EDIDPayload retDecData=null, DPAuxPacket auxPacket=null)
        {
            // A root supplied by the caller lets several calls add blocks to one tree. Otherwise a
            // fresh root with id None is made.
            EDIDPayload retData = retDecData??new EDIDPayload(I2CFieldId.None, 0, "", 0, 0, 0, "", "", null, -1);
            try
            {
                // Local copy of the offset. It moves block by block inside the loop, while the
                // field only changes at the end.
                int _DataLengthInResponse = DataLengthInResponse;
                if(auxPacket != null)
                {
                    // Records the offset to which this packet's first byte belongs.
                    auxPacket.UpdatedStAddr = _DataLengthInResponse;
                }
                List<byte> Payload = Pld;
                // A length longer than the list is logged, and the method returns the root without
                // decoding anything or advancing the offset.
                if (length > Payload.Count)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(0, System.Reflection.MethodBase.GetCurrentMethod().Name + " -> " + "###CRITICAL ERROR::Length and payload mismatch", 0);
                }
                else
                {
                    // Bytes past length are ignored.
                    Payload = Payload.GetRange(0, length);
                    int PayLoadSubInd = 0;
                    bool Brk = false;
                    HelperObj.ChangeStSPAddress();
                    while (!Brk)
                    {
                        RegisterMetaData MetaDataSt = null;
                        // Finds the metadata block that covers the current offset, with its start
                        // and stop addresses in st and sp. A null result becomes an empty
                        // RegisterMetaData, while st and sp still come from the helper.
                        MetaDataSt= HelperObj.GetMatchingEDIDFromMetaData(_DataLengthInResponse, MetaDataSt,out int st, out int sp)??new RegisterMetaData();
                        int StAddrMainValue = 0;
                        StAddrMainValue = st;
                        I2CFieldId localFldI2CId = I2CFieldId.Reserved;
                        // Unknown main field names become Reserved.
                        if (!Enum.TryParse<I2CFieldId>(MetaDataSt.MainFldNameManip, out localFldI2CId))
                        { 
                            localFldI2CId = I2CFieldId.Reserved;
                        }
                        EDIDPayload mainData = new EDIDPayload(localFldI2CId, 0, "", 0, st, sp, "", "", null, -1);
                        int noOfSubFlds = MetaDataSt.SubFields.Count;
                        // A block with a fixed start and a variable stop takes its sub-field count
                        // from the helper's VideoDataLength variable plus one, so 5 gives 6
                        // sub-fields. SubFields must hold that many entries, and a missing key or
                        // entry throws and ends decoding through the catch.
                        if (MetaDataSt.StAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.STATIC && MetaDataSt.SpAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.DYNAMIC)
                            noOfSubFlds = HelperObj.EDIDMetaData_VarList["VideoDataLength"] + 1;
                        for (int SubFld = 0; SubFld < noOfSubFlds; SubFld++)
                        {
                            int stSubAddr = 0;
                            // ByteDescription is read as a byte count, not a position: 'B3' gives
                            // 3. Blocks with a variable start and a fixed stop match neither
                            // branch and get 0.
                            if ((MetaDataSt.StAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.STATIC && MetaDataSt.SpAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.STATIC) ||
                                (MetaDataSt.StAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.STATIC && MetaDataSt.SpAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.DYNAMIC))
                            {
                                int.TryParse(MetaDataSt.SubFields[SubFld].ByteDescription.Trim('B'), out stSubAddr);
                            }
                            else if(MetaDataSt.StAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.DYNAMIC && MetaDataSt.SpAddrType == Brivatra.Core.APIController.EDID_ENUM_VAR_TYPE.DYNAMIC)
                            {
                                // In a variable block, a description containing 'B' is a literal
                                // count. '#PDT' takes the helper variable of that name, or 0 when
                                // it is absent, and any other '#' text gives 0.
                                if (MetaDataSt.SubFields[SubFld].ByteDescription.Contains("B"))
                                    int.TryParse(MetaDataSt.SubFields[SubFld].ByteDescription.Trim('B'), out stSubAddr);
                                else if(MetaDataSt.SubFields[SubFld].ByteDescription.Contains("#"))
                                {
                                    if(MetaDataSt.SubFields[SubFld].ByteDescription == "#PDT")
                                        stSubAddr = HelperObj.EDIDMetaData_VarList.ContainsKey("#PDT")?HelperObj.EDIDMetaData_VarList["#PDT"]:0;
                                }
                            }
                                
                            // While the block starts before the current offset, sub-fields are
                            // skipped without using payload. With the offset at 10 and a block at
                            // 8 with sub-fields 'B2' and 'B3', the first moves st to 10 and the
                            // second is read from the payload. Once st equals the offset it is not
                            // moved again, so every later sub-field takes bytes.
                            if (st != _DataLengthInResponse)
                            {
                                st += stSubAddr;
                                StAddrMainValue += stSubAddr;
                            }
                            else
                            {
                                List<byte> byteList = new List<byte>();

                                // Running out of payload stops the whole walk, not just this
                                // block. The block built so far is still added to the root below.
                                if (PayLoadSubInd > Payload.Count - 1)
                                {
                                    Brk = true;
                                    break;
                                }
                                else
                                {
                                    // Takes stSubAddr bytes, or only what remains when the group
                                    // runs past the end, so the last group of a packet can be
                                    // shorter than its metadata size.
                                    if (PayLoadSubInd < Payload.Count && PayLoadSubInd + stSubAddr < Payload.Count)
                                        byteList.AddRange(Payload.GetRange(PayLoadSubInd, stSubAddr));
                                    else
                                        byteList.AddRange(Payload.GetRange(PayLoadSubInd, (Payload.Count - PayLoadSubInd)));
                                }
                                int CurrentInd = 0;
                                string sVal = "";
                                for (int _ind = 0; _ind < byteList.Count; _ind++)
                                {
                                    // Hex text without zero padding, with a space after each byte:
                                    // bytes 0x0A and 0xFF give '0xA 0xFF '.
                                    sVal = sVal + "0x" + byteList[_ind].ToString("X") + " "; 
                                }

                                I2CFieldId localIdI2c = I2CFieldId.Reserved;
                                if (!Enum.TryParse<I2CFieldId>(MetaDataSt.SubFields[SubFld].SubFldNameManip, out localIdI2c))
                                {
                                    localIdI2c = I2CFieldId.Reserved;
                                }
                                // Start and end are absolute offsets: a 3-byte group starting at
                                // 10 spans 10 to 12.
                                EDIDPayload pld1 = new EDIDPayload(localIdI2c, CurrentInd, "", 0, StAddrMainValue, StAddrMainValue + stSubAddr - 1, 
                                                                    MetaDataSt.SubFields[SubFld].SubFieldName, sVal, byteList, -1);
                                mainData.UpdateSubFld(pld1);

                                // Both counters advance by the group size, which keeps the payload
                                // index and the absolute address in step.
                                PayLoadSubInd += stSubAddr;
                                StAddrMainValue += stSubAddr;
                            }
                        }
                        // The next block starts right after this block's stop address, whether or
                        // not all of its sub-fields were present.
                        _DataLengthInResponse = sp + 1;
                        retData.UpdateSubFld(mainData);
                        // Standalone calls stop once the offset reaches the payload length. With a
                        // packet, the walk ends only when the payload runs out inside a block.
                        if (auxPacket == null)
                        {
                            if (_DataLengthInResponse >= Payload.Count)
                            {
                                Brk = true;
                                break;
                            }
                        }
                    }
                    // Any packet with data whose command is not Wr advances the shared offset by
                    // its byte count. A 16-byte reply decoded at offset 0 leaves 16 for the next
                    // reply, and a write leaves the offset unchanged.
                    if (auxPacket != null)
                    {
                        if (auxPacket.PayloadData.Count > 0 && !(auxPacket.CmdType == AuxCommandType.Wr))
                        {
                            DataLengthInResponse += auxPacket.PayloadData.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }
            return retData;
        }

        /// <summary>
        /// Unpacks payload bytes from the packet's 32-bit chunks, most significant byte first, and
        /// stops once the bits after DataBitIndex are covered. Read requests carry no data and
        /// return an empty list. On an exception, the bytes gathered so far are returned.
        /// </summary>
        private List<byte> GetPayloadByteList(DPAuxPacket packet)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                if (!(packet.MsgType == AUXMessageType.Req && packet.CmdType == AuxCommandType.Rd))
                {
                    // Requests skip chunk 0 entirely and start at the top byte of chunk 1.
                    int stInd = 1;
                    int count = 0;
                    int rem = packet.TotalBitCount - packet.DataBitIndex;
                    int ShiftInd = 24;

                    // Replies start in chunk 0 at bits 23 to 16, skipping its top byte. Every
                    // later chunk starts again at its top byte.
                    if (packet.MsgType == AUXMessageType.Res)
                    {
                        stInd = 0;
                        ShiftInd = 16;
                    }

                    // For a reply with 24 data bits and chunk 0 equal to 0x00A1B2C3, the loop
                    // yields 0xA1, 0xB2 and 0xC3 and then stops.
                    for (int index = stInd; index < packet.DataChunk32b.Count; index++)
                    {
                        // Shifts of 24, 16, 8 and 0 give up to four bytes per chunk. The loop ends
                        // once the shift drops below 0.
                        while (ShiftInd > -8)
                        {
                            // Masking with 0xFF keeps exactly one byte whatever the sign of the
                            // shifted chunk.
                            byte _data = (byte)(((packet.DataChunk32b[index] >> ShiftInd)) & 0xFF);
                            byteList.Add(_data);
                            ShiftInd -= 8;
                            count += 8;
                            // The check comes after the Add. So at least one byte is taken from
                            // the first chunk visited even when rem is 0 or negative, and a final
                            // partial byte is kept whole: rem 12 yields two bytes.
                            if (count >= rem)
                            {
                                // Pushing index past the end makes the outer loop finish after
                                // this break.
                                index = packet.DataChunk32b.Count + 1;
                                break;
                            }
                        }
                        // Reset for the next chunk, so only the first reply chunk starts at 16.
                        ShiftInd = 24;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(0, $"{MethodBase.GetCurrentMethod().Name} -> {ex}", 0);
            }

            return byteList;
        }
    }
}
