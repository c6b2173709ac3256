/*
 * Turns raw USB Power Delivery payload bytes into lists of PDOData. Each PDOData holds named
 * PDOElement fields (raw value, scaled value, display text and a bit-range label) plus a short
 * PdoDesc summary. GetPdoDataList handles standard data messages: it packs the payload into
 * little-endian 32-bit words and routes them by MsgType to a per-message decoder.
 * GetExtendedPdoDataList handles extended messages: it first decodes the two-byte extended header,
 * then routes the remaining bytes. Source and sink capability words go through a shared
 * supply-type split, with augmented objects handed to the APDO decoders, and a decoded
 * Source_Capabilities also replaces the shared tester and DUT source capability lists in
 * UsbPDHelper.
 */
namespace SelvaDex
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AppFrameWork;

    public partial class DecodePayload
    {
        public DecodePayload()
        {
        }

        #region Public_Members

        /// <summary>
        /// Decodes a standard data message. The payload is packed into 32-bit words, then one
        /// branch picks the decoder for pkt. A MsgType with no branch returns an empty list.
        /// SpecRev selects version-dependent field layouts and IstesterMsg tells which side sent
        /// the message.
        /// </summary>
        public List<PDOData> GetPdoDataList(MsgType pkt, List<byte> pdoByteList, uint SpecRev, Port_Power_Role portPwrRole, bool IstesterMsg, PDMessage msg)
        {
            List<PDOData> retList = new List<PDOData>();

            try
            {
                // Each group of four bytes becomes one word, with the first byte of the group as
                // its least significant byte.
                List<uint> pdoList = new List<uint>();

                // Fewer than four bytes gives an empty word list, and bytes left over after the
                // last full group of four are not decoded. For example, 10 bytes give two words
                // from bytes 0-7, and bytes 8 and 9 are dropped.
                if (pdoByteList.Count >= 4)
                {
                    //Build list of PDO from the LSB first payload
                    for (int i = 3; i < pdoByteList.Count; i = i + 4)
                    {
                        // Example: bytes 2C 91 01 08 give 0x0801912C, which decodes as a fixed
                        // source PDO to 5 V and 3 A.
                        uint _pdo = ((uint)pdoByteList[i]) << 24 | ((uint)pdoByteList[i - 1]) << 16 | (uint)pdoByteList[i - 2] << 8 | ((uint)pdoByteList[i - 3]);
                        pdoList.Add(_pdo);
                    }
                }


                // Only a Source_Capabilities with at least one word touches the shared lists. An
                // empty one returns an empty list and leaves the previously stored capabilities in
                // place.
                if (pkt == MsgType.SourceCap)
                {
                    if (pdoList.Count > 0)
                    {
                        retList = GetSrcCap_PdoDataList(pdoList, SpecRev);

                        // Both shared lists are cleared before one is refilled. After each decoded
                        // Source_Capabilities, only the sender of that message (tester or DUT) has
                        // stored capabilities, and the other side's list is empty.
                        UsbPDHelper.m_Tester_src_capList.Clear();
                        UsbPDHelper.m_DUT_src_capList.Clear();
                        if (IstesterMsg)
                        {
                            UsbPDHelper.m_Tester_src_capList.AddRange(retList);
                        }
                        else
                        {
                            UsbPDHelper.m_DUT_src_capList.AddRange(retList);
                        }
                    }
                }
                else if (pkt == MsgType.SinkCap)
                {
                    // Unlike the source branch, decoded sink capabilities are not stored anywhere
                    // else, and an empty word list simply yields an empty result.
                    retList = GetSnkCap_PdoDataList(pdoList, SpecRev);
                }
                else if (pkt == MsgType.Request)
                {
                    // Request and EPR_Request are the only decoders that receive IstesterMsg; the
                    // source branch uses it directly instead of passing it on.
                    retList = GetRequest_PdoDataList(pdoList, SpecRev, IstesterMsg);
                }
                else if (pkt == MsgType.BIST)
                {
                    // BIST, VendorDefined and EPR_Mode decoders receive msg. VendorDefined
                    // additionally gets portPwrRole, which no other branch uses.
                    retList = GetBIST_PdoDataList(pdoList, SpecRev, msg);
                }
                else if (pkt == MsgType.VendorDefined)
                {
                    retList = GetVDM_PdoDataList(pdoList, SpecRev, portPwrRole, msg);
                }
                else if (pkt == MsgType.Battery_Status)
                {
                    // This branch and the ones after it decode from the word list alone, with no
                    // spec revision or sender passed, except EPR_Mode which also gets msg.
                    retList = Battery_Status_PdoDataList(pdoList);
                }
                else if (pkt == MsgType.Alert)
                {
                    retList = Alert_PdoDataList(pdoList);
                }
                else if (pkt == MsgType.Get_Country_Info)
                {
                    retList = Get_Country_Info(pdoList);
                }
                else if (pkt == MsgType.Enter_USB)
                {
                    retList = Get_Enter_USB(pdoList);
                }
                else if (pkt == MsgType.EPR_Request)
                {
                    retList = GetEPRRequest_PdoDataList(pdoList, SpecRev, IstesterMsg);
                }
                else if (pkt == MsgType.EPR_Mode)
                {
                    retList = GetEPRMode_PdoDataList(pdoList, msg);
                }
                else if (pkt == MsgType.Source_Info)
                {
                    retList = GetSourceInfo_PdoDataList(pdoList);
                }
                else if (pkt == MsgType.Revision)
                {
                    retList = Revision_Message(pdoList);
                }

            }
            catch (Exception ex)
            {
                // An exception in any decoder is only logged. The method still returns retList,
                // which may be empty or partly filled, so a failed decode looks the same to the
                // caller as an empty message.
                FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetPdoDataList() -> ", ex);
            }
            return retList;
        }


        /// <summary>
        /// Decodes an extended message. When at least two bytes arrive, the result starts with the
        /// decoded extended header. It is followed either by one PDOData for the message body, or,
        /// for Vendor_Defined_Extended, EPR_Source_Capabilities and EPR_Sink_Caps, by the list
        /// those decoders return. pdoHdr and sopType are only used for the Status message.
        /// </summary>
        public List<PDOData> GetExtendedPdoDataList(MsgType pkt, PDOData pdoHdr, List<byte> pdoByteList, SOP_TYPE sopType, PDMessage msg)
        {
            List<PDOData> retList = new List<PDOData>();
            try
            {
                // The two extended header bytes must be present; otherwise an empty list is
                // returned, without even a header entry.
                if (pdoByteList.Count < 2)
                {
                    return retList;
                }

                //Extended message contains extended header just after standard message header
                //Read extended header, perform corresponding operation based on chunk and byte count bits
                uint extHeader = (((uint)pdoByteList[1]) << 8 | pdoByteList[0]) & 0xFFFF;
                // The extended header is the first two payload bytes with byte 1 as the high byte;
                // for example, bytes 1A 80 give 0x801A. Its fields are decoded by UsbPDHelper, and
                // the header entry is added to the result before the body is examined.
                PDOData extData = GetExtendedHeaderDetails(extHeader);
                retList.Add(extData);

                // DataSize from the decoded header is passed on as the declared byte count to the
                // Source_Cap_Extended, Status, Battery_Capabilities and Sink_Cap_Extended
                // decoders.
                PDOElement chunkMode = extData.GetPDOElement(PDOEnum.Chunked);
                PDOElement byteCount = extData.GetPDOElement(PDOEnum.DataSize);

                // Any nonzero Chunked value counts as chunked. This flag is only consumed by the
                // EPR_Source_Capabilities reassembly below.
                bool isChunked = false;
                if (chunkMode.ParamValue != 0)
                    isChunked = true;

                //Message bytes after header bytes. Skip first 2 bytes , as header is already considered
                List<byte> unChunkedByteList = new List<byte>();
                // Body bytes start at index 2. Every decoder except EPR_Source_Capabilities
                // receives these bytes as they are, without chunk reassembly.
                unChunkedByteList.AddRange(pdoByteList.Skip(2));

                // If no branch below matches pkt, this placeholder, built from the message type
                // name, is what gets added after the header.
                PDOData pdo = new PDOData(pkt.ToString());
                List<PDOData> pdoList = new List<PDOData>();
                // Source_Cap_Extended and Status are tested in separate if statements ahead of the
                // main chain. None of the later branches match those types, so pdo keeps their
                // result.
                if (pkt == MsgType.Source_Cap_Extended)
                    pdo = SrcCapExtended_PData(unChunkedByteList, byteCount.ParamValue);
                bool pdoFlag = true;
                if (pkt == MsgType.Status)
                {
                    // The power role comes from the standard header's Port_Power_Role field,
                    // converted together with sopType. SOP1 and SOP2 packets are decoded by a
                    // different Status decoder than all other packet types.
                    PDOElement Source_Tester_PortPwrRole = pdoHdr.GetPDOElement(PDOEnum.Port_Power_Role);
                    {
                        if (sopType == SOP_TYPE.SOP1 || sopType == SOP_TYPE.SOP2)
                        {
                            Port_Power_Role port_powerRole = UsbPDHelper.GetPD_Port_PowerRole(Source_Tester_PortPwrRole.ParamValue, sopType);
                            pdo = Status_Msg_PData_SOP1_SOP2(unChunkedByteList, byteCount.ParamValue, port_powerRole);
                        }
                        else
                        {
                            Port_Power_Role port_powerRole = UsbPDHelper.GetPD_Port_PowerRole(Source_Tester_PortPwrRole.ParamValue, sopType);
                            pdo = Status_Msg_PData(unChunkedByteList, byteCount.ParamValue, port_powerRole);
                        }
                    }
                }
                // pdoFlag is true again here; only the three list-returning branches below clear
                // it.
                pdoFlag = true;
                // Each remaining message type maps to one body decoder that returns a single
                // PDOData, and at most one branch of this chain runs.
                if (pkt == MsgType.Get_Battery_Cap) pdo = Get_BatteryCap_Data(unChunkedByteList); else
                if (pkt == MsgType.Get_Battery_Status) pdo = Get_Battery_Status_Msg(unChunkedByteList); else
                if (pkt == MsgType.Battery_Capabilities) pdo = Battery_Capabilities_Data(unChunkedByteList, byteCount.ParamValue); else
                if (pkt == MsgType.Get_Manufacturer_Info) pdo = Get_Manufacturer_Info(unChunkedByteList); else
                if (pkt == MsgType.Manufacturer_Info) pdo = Manufacturer_Info_Data(unChunkedByteList); else
                if (pkt == MsgType.Security_Request) pdo = Security_Request_msg(unChunkedByteList); else
                if (pkt == MsgType.Security_Response) pdo = Security_Response_msg(unChunkedByteList); else
                if (pkt == MsgType.Firmware_Update_Request) pdo = FW_Update_Request(unChunkedByteList); else
                if (pkt == MsgType.Firmware_Update_Response) pdo = FW_Update_Response(unChunkedByteList); else
                if (pkt == MsgType.PPS_Status) pdo = PPS_Status_Data(unChunkedByteList); else
                if (pkt == MsgType.Country_Codes) pdo = Country_Code_msg(unChunkedByteList); else
                if (pkt == MsgType.Country_Info) pdo = Country_Info_msg(unChunkedByteList); else
                if (pkt == MsgType.Sink_Cap_Extended) pdo = SnkCapExt(unChunkedByteList, byteCount.ParamValue);
                else if (pkt == MsgType.Extended_Control) pdo = EPR_Extended_Control_Message(unChunkedByteList, msg);
                else if (pkt == MsgType.Vendor_Defined_Extended) { pdoFlag = false; pdoList = Vendor_Defined_Extended_Message(unChunkedByteList, msg); retList.AddRange(pdoList); } else
                if (pkt == MsgType.EPR_Source_Capabilities)
                {
                    // The chunk helper gets the decoded header, the chunk flag and the body bytes.
                    // Its returned byte list, not the raw body, is what gets split into PDOs.
                    List<byte> chunkCollectedList = new List<byte>();
                    Helper_ChunkModeDecode chunkMode1 = new Helper_ChunkModeDecode();
                    chunkCollectedList = chunkMode1.GetExtendedChunk_Unchunk_PDOList(extData, isChunked, unChunkedByteList, chunkCollectedList);
                    // The list-returning decoders add their own entries directly, so pdoFlag is
                    // cleared to keep the placeholder pdo out of the result.
                    pdoFlag = false;
                    pdoList = EPR_Source_Capabilities(chunkCollectedList, msg);
                    retList.AddRange(pdoList);
                }
                else if (pkt == MsgType.EPR_Sink_Caps)
                {
                    // EPR sink capabilities are decoded straight from the body bytes, with no
                    // chunk reassembly.
                    pdoFlag = false;
                    pdoList = EPR_Sink_Caps(unChunkedByteList, msg);
                    retList.AddRange(pdoList);

                }
                // For every single-result branch and for unmatched types, the body PDOData follows
                // the header entry.
                if (pdoFlag) retList.Add(pdo);
            }
            catch (Exception ex)
            {
                // Failures are logged and the list built so far is returned, which may hold only
                // the header entry.
                FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetExtendedPdoDataList() -> ", ex);
            }

            return retList;
        }

        /// <summary>
        /// Decodes EPR source capability bytes using the same four-byte little-endian packing and
        /// the same source PDO decoder as Source_Capabilities. Unlike GetPdoDataList, it does not
        /// update the shared tester or DUT source capability lists.
        /// </summary>
        public List<PDOData> EPR_Source_Capabilities(List<byte> pdoByteList, PDMessage msg)
        {
            List<PDOData> retList = new List<PDOData>();
            try
            {

                List<uint> pdoList = new List<uint>();

                if (pdoByteList.Count >= 4)
                {
                    //Build list of PDO from the LSB first payload
                    for (int i = 3; i < pdoByteList.Count; i = i + 4)
                    {
                        uint _pdo = ((uint)pdoByteList[i]) << 24 | ((uint)pdoByteList[i - 1]) << 16 | (uint)pdoByteList[i - 2] << 8 | ((uint)pdoByteList[i - 3]);
                        pdoList.Add(_pdo);
                    }
                }
                // The spec revision is fixed at 2 here, so fixed supply PDOs are decoded with
                // separate bit 22, 23 and 24 fields rather than one reserved field.
                DecodeSourceCapPayload(pdoList, (uint)2, retList);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSrcCap_PdoDataList()" + ex);
            }
            return retList;

        }

        /// <summary>
        /// Decodes EPR sink capability bytes the same way: it packs them into words and runs the
        /// sink PDO decoder with spec revision 2, which splits the fixed PDO's bits 24:23 out as
        /// the fast role swap field.
        /// </summary>
        public List<PDOData> EPR_Sink_Caps(List<byte> pdoByteList, PDMessage msg)
        {
            List<PDOData> retList = new List<PDOData>();
            try
            {
                List<uint> pdoList = new List<uint>();

                if (pdoByteList.Count >= 4)
                {
                    //Build list of PDO from the LSB first payload
                    for (int i = 3; i < pdoByteList.Count; i = i + 4)
                    {
                        uint _pdo = ((uint)pdoByteList[i]) << 24 | ((uint)pdoByteList[i - 1]) << 16 | (uint)pdoByteList[i - 2] << 8 | ((uint)pdoByteList[i - 3]);
                        pdoList.Add(_pdo);
                    }
                }
                DecodeSinkCapPayload(pdoList, (uint)2, retList);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSnkCap_PdoDataList()" + ex);
            }
            return retList;
        }

        public PDOData GetExtendedHeaderDetails(uint uiHeader)
        {
            // Delegates extended header decoding entirely to UsbPDHelper; GetExtendedPdoDataList
            // calls it on the first two payload bytes.
            PDOData hdrData = UsbPDHelper.GetExtendedHeaderDetails(uiHeader);
            return hdrData;
        }
        #endregion

        #region Private_Members
        //Build list of Source PDO data from raw packet
        private List<PDOData> GetSrcCap_PdoDataList(List<uint> pdoList, uint specRev)
        {
            // Supplies a new list for DecodeSourceCapPayload to fill; the returned list is that
            // same list.
            List<PDOData> retList = new List<PDOData>();
            try
            {
                DecodeSourceCapPayload(pdoList, specRev, retList);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSrcCap_PdoDataList()" + ex);
            }
            return retList;

        }

        //Decode Source PDO packet
        private List<PDOData> DecodeSourceCapPayload(List<uint> pdoList, uint specRev, List<PDOData> retList)
        {
            /*Power SUpply type - bits 31:30
             * 00b fixed Supply(including Vsafe5V)
               01b Battery
               10b Variable Supply(non-Battery)
               11b Augmented Power Data Object(APDO) */

            try
            {
                // One PDOData is added per word, in message order, so each entry's index matches
                // the PDO position in the message. An exception ends the loop, and the entries
                // added before it are kept.
                for (int count = 0; count < pdoList.Count; count++)
                {
                    // Bits 31:30 hold the raw supply type, which is mapped through
                    // UsbPDHelper.GetSupplyType; for example, 0x0801912C has 00 there and takes
                    // the fixed supply branch.
                    uint _SupplyType = (pdoList[count] >> 30) & 0x03;
                    PDOData _pdoData = new PDOData("");
                    // The whole word is kept as PdoRawData alongside the split-out fields.
                    _pdoData.PdoRawData = pdoList[count];

                    PowerSupplyType supplyType = UsbPDHelper.GetSupplyType(_SupplyType);
                    if (supplyType == PowerSupplyType.Fixed)
                    {
                        #region Fixed_Supply
                        //Dual Role Power , bit 29
                        uint _DualRolePower = (pdoList[count] >> 29) & 0x01;

                        // USB Suspend supported , bit 28
                        // 0 -> device does not support Suspend
                        // 1 -> device supports suspend

                        uint _USBSusppended = (pdoList[count] >> 28) & 0x01;

                        //Unconstrained power, bit 27
                        uint _UnconstrainedPower = (pdoList[count] >> 27) & 0x01;

                        //USB communcation Capable, bit 26
                        uint _USBCommunicationCapable = (pdoList[count] >> 26) & 0x01;

                        uint _DataRoleSwap = (pdoList[count] >> 25) & 0x01;

                        // bit 24 Unchunked Extended Message Support
                        uint _UnChunkedExtndMsgs = (pdoList[count] >> 24) & 0x01;

                        // bit - 23
                        uint _EPRModeCapable = (pdoList[count] >> 23) & 0x01;

                        // bit 24:22 reserved
                        uint _ResvdBit_24_22 = (pdoList[count] >> 22) & 0x07;

                        // bit - 22
                        uint _ResvdBit_22 = (pdoList[count] >> 22) & 0x01;

                        //Peak Current - bit 21:20
                        uint _PeakCurrent = (pdoList[count] >> 20) & 0x03;

                        //bit 19:10 , voltage in units of 50mV
                        uint _Voltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Max current in units of 10mA
                        uint _Current = pdoList[count] & 0x3FF;

                        // Voltage is in 50 mV units and current in 10 mA units; for example, raw
                        // voltage 100 gives 5.0 V and raw current 300 gives 3.0 A.
                        double voltageDouble = _Voltage * 50u / 1000.0;
                        double currentDouble = _Current * 10u / 1000.0;
                        // These labels record the bit range each element came from and are stored
                        // with the element.
                        string Binary_31_30 = "[31:30]",
                                Binary_29 = "[29]",
                                Binary_28 = "[28]",
                                 Binary_27 = "[27]",
                                Binary_26 = "[26]",
                                Binary_25 = "[25]",
                                Binary_24 = "[24]",
                                Binary_24_22 = "[24:22]",
                                Binary_23 = "[23]",
                                Binary_22 = "[22]",
                                Binary_21_20 = "[21:20]",
                                Binary_19_10 = "[19:10]",
                                Binary_9_0 = "[9:0]";
                        // Elements are added from the lowest bit field upward, ending with the
                        // supply type at bits 31:30.
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, _Current, currentDouble, DecValuetoString(currentDouble, "A"), Binary_9_0, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Voltage, _Voltage, voltageDouble, DecValuetoString(voltageDouble, "V"), Binary_19_10, 10));


                        // The peak current text is the part of the enum description after the
                        // first colon. If the description has no colon, the element's text is
                        // empty.
                        string[] peakCurrenStr = AppFrameWork.EnumHelper.GetEnumDescription((PeakCurrentCapability)_PeakCurrent).Split(new char[] { ':' });
                        string peakCurrencyValueStr = "";
                        if (peakCurrenStr.Length > 1) peakCurrencyValueStr = peakCurrenStr[1];
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Peak_Current, _PeakCurrent, _PeakCurrent, peakCurrencyValueStr, Binary_21_20, 2));

                        // When specRev is 2, bits 22, 23 and 24 are reported as separate reserved,
                        // EPR mode capable and unchunked extended message fields. For any other
                        // value, the three bits are reported together as one reserved value from 0
                        // to 7.
                        if (specRev == 2)
                        {
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, _ResvdBit_22, _ResvdBit_22, "", Binary_22, 1));
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, _EPRModeCapable, _EPRModeCapable, "", Binary_23, 1));
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, _UnChunkedExtndMsgs, _UnChunkedExtndMsgs, BitValuetoString(_UnChunkedExtndMsgs), Binary_24, 1));
                        }
                        else
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, _ResvdBit_24_22, _ResvdBit_24_22, "", Binary_24_22, 1));

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, _DataRoleSwap, _DataRoleSwap, BitValuetoString(_DataRoleSwap), Binary_25, 1));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, _USBCommunicationCapable, _USBCommunicationCapable, BitValuetoString(_USBCommunicationCapable), Binary_26, 1));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, _UnconstrainedPower, _UnconstrainedPower, BitValuetoString(_UnconstrainedPower), Binary_27, 1));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Suspend_Supported, _USBSusppended, _USBSusppended, BitValuetoString(_USBSusppended), Binary_28, 1));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, _DualRolePower, _DualRolePower, BitValuetoString(_DualRolePower), Binary_29, 1));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, supplyType.ToString(), Binary_31_30, 2));

                        // The #.## format drops trailing zeros and prints nothing for zero. For
                        // example, 5.0 V and 3.0 A give FS: 5V 3A, while a zero current gives FS:
                        // 5V A.
                        _pdoData.PdoDesc = "FS: " + voltageDouble.ToString("#.##") + "V " + currentDouble.ToString("#.##") + "A";
                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Battery)
                    {
                        #region Battery_Supply
                        // bit 29:20 , Maximum Voltage in units of 50mV
                        uint _MaxVoltage = (pdoList[count] >> 20) & 0x3FF;

                        // bit 19:10 , Minimum Voltage in units of 50mV
                        uint _MinVoltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Max Power in multiple of 250mW
                        uint _MaxPower = pdoList[count] & 0x3ff;

                        // Battery voltages are in 50 mV units and power in 250 mW units; for
                        // example, raw max power 60 gives 15 W and raw max voltage 420 gives 21 V.
                        double _MaxVoltageDouble = _MaxVoltage * 0.05;
                        double _MinVoltageDouble = _MinVoltage * 0.05;
                        double _MaxPowerDouble = _MaxPower * 250.0 / 1000.0;

                        string Binary_31_30 = "[31:30]",
                                Binary_29_20 = "[29:20]",
                                Binary_19_10 = "[19:10]",
                                Binary_9_0 = "[9:0]";
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, _MaxPower, _MaxPowerDouble, DecValuetoString(_MaxPowerDouble, "W"), Binary_9_0, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _MaxVoltage, _MaxVoltageDouble, DecValuetoString(_MaxVoltageDouble, "V"), Binary_29_20, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _MinVoltage, _MinVoltageDouble, DecValuetoString(_MinVoltageDouble, "V"), Binary_19_10, 10));

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, supplyType.ToString(), Binary_31_30, 2));

                        // The range is printed minimum first; for example, min 5 V, max 21 V and
                        // 15 W give BS: (5~21)V 15W.
                        _pdoData.PdoDesc = "BS: (" + _MinVoltageDouble.ToString("#.##") + "~" + _MaxVoltageDouble.ToString("#.##") + ")V " + _MaxPowerDouble.ToString("#.###") + "W";
                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Variable)
                    {
                        #region Variable_Supply
                        // bit 29:20 , Maximum Voltage in units of 50mV
                        uint _MaxVoltage = (pdoList[count] >> 20) & 0x3FF;

                        // bit 19:10 , Minimum Voltage in units of 50mV
                        uint _MinVoltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Max Current in multiple of 10mA
                        uint _MaxCurrent = pdoList[count] & 0x3FF;

                        // Variable supply current is in 10 mA units (raw 150 gives 1.5 A), and the
                        // voltages use the same 50 mV scale as the battery case.
                        double _MaxVoltageDouble = _MaxVoltage * 0.05;
                        double _MinVoltageDouble = _MinVoltage * 0.05;
                        double _MaxCurrentDouble = _MaxCurrent * 0.01;

                        string Binary_31_30 = "[31:30]",
                               Binary_29_20 = "[29:20]",
                               Binary_19_10 = "[19:10]",
                               Binary_9_0 = "[9:0]";

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, _MaxCurrent, _MaxCurrentDouble, DecValuetoString(_MaxCurrentDouble, "A"), Binary_9_0, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _MinVoltage, _MinVoltageDouble, DecValuetoString(_MinVoltageDouble, "V"), Binary_19_10, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _MaxVoltage, _MaxVoltageDouble, DecValuetoString(_MaxVoltageDouble, "V"), Binary_29_20, 10));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, supplyType.ToString(), Binary_31_30, 2));
                        // For example, min 5 V, max 12 V and 1.5 A give VS: (5~12)V 1.5A.
                        _pdoData.PdoDesc = "VS: (" + _MinVoltageDouble.ToString("#.##") + "~" + _MaxVoltageDouble.ToString("#.##") + ")V " + _MaxCurrentDouble.ToString("#.##") + "A";
                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Augmented_PDO)
                    {
                        //APDO decoding
                        ProgrammablePowerSupply(pdoList[count], ref _pdoData, supplyType);
                    }
                    else
                    {
                        // A supply type not handled above records the whole word as a single
                        // reserved element.
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, _pdoData.PdoRawData, 0, "", "", 0));
                        _pdoData.PdoDesc = "Reserved";
                    }
                    // Every word yields exactly one entry, reserved ones included.
                    retList.Add(_pdoData);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSrcCap_PdoDataList()" + ex);
            }
            return retList;
        }

        private List<PDOData> GetSnkCap_PdoDataList(List<uint> pdoList, uint specRev)
        {
            List<PDOData> retList = new List<PDOData>();

            try
            {
                // Supplies a new list for DecodeSinkCapPayload to fill, the sink counterpart of
                // GetSrcCap_PdoDataList.
                DecodeSinkCapPayload(pdoList, specRev, retList);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSnkCap_PdoDataList()" + ex);
            }
            return retList;
        }


        //Build list of Sink PDO data from raw packet
        private List<PDOData> DecodeSinkCapPayload(List<uint> pdoList, uint specRev, List<PDOData> retList)
        {
            /*Power SUpply type - bits 31:30
             * 00b fixed Supply(including Vsafe5V)
               01b Battery
               10b Variable Supply(non-Battery)
               11b Augmented Power Data Object(APDO) */
            try
            {
                for (int count = 0; count < pdoList.Count; count++)
                {
                    uint _SupplyType = (pdoList[count] >> 30) & 0x03;

                    PDOData _pdoData = new PDOData("");
                    _pdoData.PdoRawData = pdoList[count];

                    PowerSupplyType supplyType = UsbPDHelper.GetSupplyType(_SupplyType);
                    string Binary_31_30 = "[31:30]";
                    // Unlike the source decoder, the sink decoder adds the supply type first for
                    // every word. Its text is taken from the PowerSupplyType description after the
                    // colon, so each sink entry lists its fields from bits 31:30 downward.
                    string[] supplyTypeStr = AppFrameWork.EnumHelper.GetEnumDescription((PowerSupplyType)_SupplyType).Split(new char[] { ':' });
                    string suypplyTypeValStr = "";
                    if (supplyTypeStr.Length > 1) suypplyTypeValStr = supplyTypeStr[1];

                    _pdoData.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, suypplyTypeValStr, Binary_31_30, 0));

                    if (supplyType == PowerSupplyType.Fixed)
                    {
                        #region Fixed_Power_Supply

                        //Dual Role Power , bit 29
                        uint _DualRolePower = (pdoList[count] >> 29) & 0x01;

                        // Higher Capability , bit 28
                        uint _HigherCapabilityBit = (pdoList[count] >> 28) & 0x01;

                        //Unconstrained power, bit 27
                        uint _UnconstrainedPower = (pdoList[count] >> 27) & 0x01;

                        //USB communcation Capable, bit 26
                        uint _USBCommunicationCapable = (pdoList[count] >> 26) & 0x01;

                        // Data role swap bit 25
                        uint _DataRoleSwap = (pdoList[count] >> 25) & 0x01;

                        // Fast Role swap required bit 24:23
                        uint _FastRoleSwap = (pdoList[count] >> 23) & 0x03;

                        // Reserved bit 24:20
                        uint _ResvdBit_22_20 = (pdoList[count] >> 20) & 0x1F;
                        // Reserved bit 22:20
                        uint _ResvdBit = (pdoList[count] >> 20) & 0x7;

                        //bit 19:10 , voltage in units of 50mV
                        uint _Voltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Operational current in units of 10mA
                        uint _Current = pdoList[count] & 0x3FF;

                        // Uses the same 50 mV and 10 mA scales as the source fixed PDO, but the
                        // low ten bits here are reported as operational current.
                        double voltageDouble = _Voltage * 50u / 1000.0;
                        double currentDouble = _Current * 10u / 1000.0;

                        string Binary_29 = "[29]",
                       Binary_28 = "[28]",
                       Binary_27 = "[27]",
                       Binary_26 = "[26]",
                       Binary_25 = "[25]",
                       Binary_24_23 = "[24:23]",
                       Binary_24_20 = "[24:20]",
                       Binary_22_20 = "[22:20]",
                       Binary_19_10 = "[19:10]",
                       Binary_9_0 = "[9:0]";

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, _DualRolePower, _DualRolePower, BitValuetoString(_DualRolePower), Binary_29, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Higher_Capability, _HigherCapabilityBit, _HigherCapabilityBit, BitValuetoString(_HigherCapabilityBit), Binary_28, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, _UnconstrainedPower, _UnconstrainedPower, BitValuetoString(_UnconstrainedPower), Binary_27, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, _USBCommunicationCapable, _USBCommunicationCapable, BitValuetoString(_USBCommunicationCapable), Binary_26, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, _DataRoleSwap, _DataRoleSwap, BitValuetoString(_DataRoleSwap), Binary_25, 0));

                        // With specRev 2, bits 24:23 are the fast role swap field and bits 22:20
                        // are reserved. Otherwise bits 24:20 are reported as one reserved value
                        // from 0 to 31.
                        if (specRev == 2)
                        {
                            FRSwap frswap = (FRSwap)_FastRoleSwap;
                            // The two-bit value is cast to FRSwap, and its description is passed
                            // through GetStringWithoutParamValue for display.
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Fast_Role_Swap, _FastRoleSwap, _FastRoleSwap, GetStringWithoutParamValue(AppFrameWork.EnumHelper.GetEnumDescription(frswap)), Binary_24_23, 0));
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, _ResvdBit, _ResvdBit, "", Binary_22_20, 0));
                        }
                        else
                            _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, _ResvdBit_22_20, _ResvdBit_22_20, "", Binary_24_20, 0));

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Voltage, _Voltage, voltageDouble, DecValuetoString(voltageDouble, "V"), Binary_19_10, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, _Current, currentDouble, DecValuetoString(currentDouble, "A"), Binary_9_0, 0));

                        // The summary text uses the same FS format and #.## rules as the source
                        // decoder.
                        _pdoData.PdoDesc = "FS: " + voltageDouble.ToString("#.##") + "V " + currentDouble.ToString("#.##") + "A";

                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Battery)
                    {
                        #region Battery_Supply
                        // bit 29:20 , Maximum Voltage in units of 50mV
                        uint _MaxVoltage = (pdoList[count] >> 20) & 0x3FF;

                        // bit 19:10 , Minimum Voltage in units of 50mV
                        uint _MinVoltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Max Power in multiple of 250mW
                        uint _MaxPower = pdoList[count] & 0x3FF;

                        // For example, raw max power 40 gives 10 W and raw min voltage 100 gives 5
                        // V.
                        double _MaxVoltageDouble = _MaxVoltage * 0.05;
                        double _MinVoltageDouble = _MinVoltage * 0.05;
                        double _MaxPowerDouble = _MaxPower * 250.0 / 1000.0;

                        string Binary_29_20 = "[29:20]",
                       Binary_19_10 = "[19:10]",
                       Binary_9_0 = "[9:0]";

                        // Sink battery and variable entries add fields from the high bits down. No
                        // supply type is appended at the end because it was already added first.
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _MaxVoltage, _MaxVoltageDouble, DecValuetoString(_MaxVoltageDouble, "V"), Binary_29_20, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _MinVoltage, _MinVoltageDouble, DecValuetoString(_MinVoltageDouble, "V"), Binary_19_10, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, _MaxPower, _MaxPowerDouble, DecValuetoString(_MaxPowerDouble, "W"), Binary_9_0, 0));
                        _pdoData.PdoDesc = "BS: (" + _MinVoltageDouble.ToString("#.##") + "~" + _MaxVoltageDouble.ToString("#.##") + ")V " + _MaxPowerDouble.ToString("#.###") + "W";
                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Variable)
                    {
                        #region Variable_Supply
                        // bit 29:20 , Maximum Voltage in units of 50mV
                        uint _MaxVoltage = (pdoList[count] >> 20) & 0x3FF;

                        // bit 19:10 , Minimum Voltage in units of 50mV
                        uint _MinVoltage = (pdoList[count] >> 10) & 0x3FF;

                        // bit 9:0 , Operational Current in multiple of 10mA
                        uint _MaxCurrent = pdoList[count] & 0x3FF;

                        double _MaxVoltageDouble = _MaxVoltage * 0.05;
                        double _MinVoltageDouble = _MinVoltage * 0.05;
                        double _MaxCurrentDouble = _MaxCurrent * 0.01;

                        string Binary_29_20 = "[29:20]",
                       Binary_19_10 = "[19:10]",
                       Binary_9_0 = "[9:0]";

                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _MaxVoltage, _MaxVoltageDouble, DecValuetoString(_MaxVoltageDouble, "V"), Binary_29_20, 0));
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _MinVoltage, _MinVoltageDouble, DecValuetoString(_MinVoltageDouble, "V"), Binary_19_10, 0));
                        // The low ten bits are reported as operational current at 10 mA per unit.
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, _MaxCurrent, _MaxCurrentDouble, DecValuetoString(_MaxCurrentDouble, "A"), Binary_9_0, 0));
                        _pdoData.PdoDesc = "VS: (" + _MinVoltageDouble.ToString("#.##") + "~" + _MaxVoltageDouble.ToString("#.##") + ")V " + _MaxCurrentDouble.ToString("#.##") + "A";

                        #endregion
                    }
                    else if (supplyType == PowerSupplyType.Augmented_PDO)
                    {
                        //APDO decoding
                        ProgrammablePowerSupplySink(pdoList[count], ref _pdoData, supplyType);
                    }
                    else
                    {
                        // Reserved words keep the supply type element added earlier, plus the
                        // whole word as a reserved element.
                        _pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[count], 0, "", "", 0));
                        _pdoData.PdoDesc = "Reserved";
                    }
                    // Each word produces exactly one entry here too, so the sink result has the
                    // same count as the word list.
                    retList.Add(_pdoData);

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSnkCap_PdoDataList()" + ex);
            }
            return retList;
        }

        //############### APDO ###################//

        private bool ProgrammablePowerSupply(uint uiListdata, ref PDOData data, PowerSupplyType supplyType)
        {
            bool ret = false;
            try
            {
                // Bits 29:28 pick the APDO layout: 0 decodes as a programmable supply, 1 as the
                // EPR adjustable voltage layout, and 2 or 3 as reserved.
                uint _AugType = ((uiListdata >> 28) & 0x03);

                if (_AugType == 0x02 || _AugType == 0x03)
                {
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiListdata, 0, "", "", 0));
                    data.PdoDesc = "Reserved";
                }
                else if (_AugType == 0x01) //EPR Adjustable Voltage Supply
                {
                    //Supply type,bit 31:30
                    uint _SupplyType = (uiListdata >> 30) & 0x03;

                    //EPR APDO type,bit 29:28
                    uint _EprAugType = (uiListdata >> 28) & 0x03;

                    //Reserved,bit 27:26
                    uint _Resvd_27_26 = (uiListdata >> 26) & 0x03;

                    //Max Voltage,bit 25:17 -> in 100mV
                    uint _maxvoltage = (uiListdata >> 17) & 0x1FF;
                    // EPR voltages are in 100 mV units with a nine-bit maximum field; for example,
                    // raw max 480 gives 48.0 V and raw min 150 gives 15.0 V.
                    double _DmaxVoltage = _maxvoltage * 0.1;

                    //Reserved,bit 16
                    uint _Resvd = (uiListdata >> 16) & 0x01;

                    //Min Voltage,bit 15:8 -> in 100mV
                    uint _minvoltage = (uiListdata >> 8) & 0xFF;
                    double _DminVoltage = _minvoltage * 0.1;

                    //PDP,bit 7:0 -> in 1W
                    uint _Pdp = uiListdata & 0xFF;
                    // The power field is in whole watts, so raw 140 gives 140 W.
                    double _DPdp = _Pdp;

                    string Binary_31_30 = "[31:30]";
                    string Binary_29_28 = "[29:28]";
                    string Binary_27_26 = "[27:26]";
                    string Binary_25_17 = "[25:17]";
                    string Binary_16 = "[16]";
                    string Binary_15_8 = "[15:8]";
                    string Binary_7_0 = "[7:0]";

                    // Elements go from bit 0 upward, reserved fields included, so every bit range
                    // of the word appears once.
                    data.ElementList.Add(new PDOElement(PDOEnum.SPR_Source_PDP, _Pdp, _Pdp, DecValuetoString(_DPdp, "W"), Binary_7_0, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _minvoltage, _DminVoltage, DecValuetoString(_DminVoltage, "V"), Binary_15_8, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, _Resvd, _Resvd, "", Binary_16, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _maxvoltage, _DmaxVoltage, DecValuetoString(_DmaxVoltage, "V"), Binary_25_17, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, _Resvd_27_26, _Resvd_27_26, "", Binary_27_26, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.EPR_Programmable_Power_Supply, _EprAugType, _EprAugType, DecValuetoString(_EprAugType, ""), Binary_29_28, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, supplyType.ToString(), Binary_31_30, 0));

                    // This layout uses the PPS prefix too; for example, PPS: (15~48)V 140W.
                    data.PdoDesc = "PPS: (" + _DminVoltage.ToString("#.##") + "~" + _DmaxVoltage.ToString("#.##") + ")V " + _DPdp.ToString("#.##") + "W";
                }
                else //Programmable_Power_Supply
                {
                    //Supply type,bit 31:30
                    uint _SupplyType = (uiListdata >> 30) & 0x03;

                    //SPR APDO type,bit 29:28
                    uint _SprAugType = (uiListdata >> 28) & 0x03;

                    //PPS Power Limited,bit 27
                    uint _PowerLimited = (uiListdata >> 27) & 0x01;

                    //Reserved,bit 26:25
                    uint _Resvd_26_25 = (uiListdata >> 25) & 0x03;

                    //Max Voltage,bit 24:17 -> in 100mV
                    uint _maxvoltage = (uiListdata >> 17) & 0xFF;
                    // The SPR maximum voltage is eight bits in 100 mV units, so it tops out at
                    // 25.5 V; for example, raw 210 gives 21 V and raw min 33 gives 3.3 V.
                    double _DmaxVoltage = _maxvoltage * 0.1;

                    //Reserved,bit 16
                    uint _Resvd = (uiListdata >> 16) & 0x01;

                    //Min Voltage,bit 15:8 -> in 100mV
                    uint _minvoltage = (uiListdata >> 8) & 0xFF;
                    double _DminVoltage = _minvoltage * 0.1;

                    uint _Reserved = ((uiListdata >> 7) & 0x01);  //Reserved,bit 7

                    //MaxCurrent,bit 6:0 -> in 50mA
                    uint _MaxCurrent = (uiListdata & 0x7F);
                    // Current is seven bits in 50 mA units, so raw 60 gives 3.0 A and the largest
                    // value is 6.35 A.
                    double _DmaxCurrent = _MaxCurrent * 0.05;

                    string Binary_31_30 = "[31:30]";
                    string Binary_29_28 = "[29:28]";
                    string Binary_27 = "[27]";
                    string Binary_26_25 = "[26:25]";
                    string Binary_24_17 = "[24:17]";
                    string Binary_16 = "[16]";
                    string Binary_15_8 = "[15:8]";
                    string Binary_7 = "[7]";
                    string Binary_6_0 = "[6:0]";

                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, _MaxCurrent, _DmaxCurrent, DecValuetoString(_DmaxCurrent, "A"), Binary_6_0, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, _Reserved, _Reserved, "", Binary_7, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, _minvoltage, _DminVoltage, DecValuetoString(_DminVoltage, "V"), Binary_15_8, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, _Resvd, _Resvd, "", Binary_16, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, _maxvoltage, _DmaxVoltage, DecValuetoString(_DmaxVoltage, "V"), Binary_24_17, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, _Resvd_26_25, _Resvd_26_25, "", Binary_26_25, 0));
                    // The power limited bit is shown through BitValuetoString, like the other
                    // single-bit flags.
                    data.ElementList.Add(new PDOElement(PDOEnum.PPS_Power_Limited, _PowerLimited, _PowerLimited, BitValuetoString(_PowerLimited), Binary_27, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.SPR_Programmable_Power_Supply, _SprAugType, _SprAugType, DecValuetoString(_SprAugType, ""), Binary_29_28, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, _SupplyType, _SupplyType, supplyType.ToString(), Binary_31_30, 0));

                    // For example, min 3.3 V, max 21 V and 3.0 A give PPS: (3.3~21)V 3A.
                    data.PdoDesc = "PPS: (" + _DminVoltage.ToString("#.##") + "~" + _DmaxVoltage.ToString("#.##") + ")V " + _DmaxCurrent.ToString("#.##") + "A";
                }

            }
            catch (Exception ex)
            {
                // On an exception, the elements added so far stay in data, and
                // DecodeSourceCapPayload still adds data to its list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> ProgrammablePowerSupply()" + ex);
            }
            return ret;
        }

        #endregion
    }
}
