/*
 * Turns the raw payload bytes of power-delivery messages into lists of PDOData entries. Each entry
 * holds the raw word, a one-line summary in PdoDesc, and one PDOElement per bit field with its raw
 * value, scaled value, text and bit range. GetPdoDataList packs bytes into little-endian 32-bit
 * words and hands them to a decoder chosen by message type. GetExtendedPdoDataList instead splits
 * off a 16-bit extended header, decodes it with GetExtendedHeaderDetails and passes the remaining
 * bytes on. Decoding a Source_Cap also replaces the source-capability lists kept on
 * CCDecodeHelper. Each decoding method catches its own exceptions, logs them through
 * FWAppObj.FWHost and returns what it had built so far.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;



namespace Brivatra.Core.CC.Decode
{
    public partial class DecodePayload
    {
        public DecodePayload()
        {
            
        }

        /// <summary>
        /// Decodes the data objects of a non-extended message. pkt picks the decoder, and SpecRev,
        /// portPwrRole, IstesterMsg and msg are only forwarded to the decoders that take them. An
        /// empty list comes back when pkt matches none of the handled types, when a Source_Cap
        /// carries no complete word, or when an exception is logged before any decoder returns.
        /// </summary>
        public List<PDOData> GetPdoDataList(MsgType pkt, List<byte> pdoByteList, uint SpecRev, Port_Power_Role portPwrRole,bool IstesterMsg,PDMessage msg)
        {
            

            List<PDOData> lstPdoData = new List<PDOData>();

            try 
            {
                List<uint> uiPdoList = new List<uint>();

                if (pdoByteList.Count >= 4)
                {
                    for (int i = 3; i < pdoByteList.Count; i = i + 4)
                    {
                        // Bytes are little-endian: the byte at i-3 is the least significant. i
                        // starts at 3 and steps by 4, so each pass sees one complete word and a
                        // trailing group of one to three bytes is dropped. Example: bytes 2C 91 01
                        // 08 become 0x0801912C.
                        uint pdoData = (uint)((pdoByteList[i] << 24) | (pdoByteList[i - 1] << 16) | (pdoByteList[i - 2] << 8) | pdoByteList[i - 3]);
                        uiPdoList.Add(pdoData);
                    }
                }


                if (pkt == MsgType.SourceCap)
                {
                    // A Source_Cap with no complete word leaves both stored capability lists
                    // untouched.
                    if (uiPdoList.Count > 0)
                    {
                        lstPdoData = GetSrcCap_PdoDataList(uiPdoList, SpecRev);

                        // Both stored lists are cleared before one of them is refilled. After any
                        // non-empty Source_Cap, only the side that sent it holds capabilities, and
                        // the other side's earlier list is gone.
                        CCDecodeHelper.m_Tester_src_capList.Clear();
                        CCDecodeHelper.m_DUT_src_capList.Clear();

                        if (IstesterMsg)
                           CCDecodeHelper.m_Tester_src_capList.AddRange(lstPdoData);
                        else
                           CCDecodeHelper.m_DUT_src_capList.AddRange(lstPdoData);
                    }
                        
                }
                else if (pkt == MsgType.SinkCap)
                {
                    // Sink capabilities are decoded but not stored on CCDecodeHelper, and an empty
                    // word list is still passed on.
                    lstPdoData = GetSnkCap_PdoDataList(uiPdoList, SpecRev);
                }
                else if (pkt == MsgType.Request)
                {
                    lstPdoData = GetRequest_PdoDataList(uiPdoList, SpecRev,IstesterMsg);
                }
                else if (pkt == MsgType.BIST)
                {
                    lstPdoData = GetBIST_PdoDataList(uiPdoList, SpecRev);
                }
                else if (pkt == MsgType.VendorDefined)
                {
                    lstPdoData = GetVDM_PdoDataList(uiPdoList, SpecRev, portPwrRole);
                }
                else if (pkt == MsgType.Battery_Status)
                {
                    lstPdoData = Battery_Status_PdoDataList(uiPdoList);
                }
                else if (pkt == MsgType.Alert)
                {
                    lstPdoData = Alert_PdoDataList(uiPdoList);
                }
                else if (pkt == MsgType.Get_Country_Info)
                {
                    lstPdoData = Get_Country_Info(uiPdoList);
                }
                else if (pkt == MsgType.Enter_USB)
                {
                    lstPdoData = Get_Enter_USB(uiPdoList);
                }
                else if (pkt == MsgType.EPR_Request)
                {
                    lstPdoData = GetEPRRequest_PdoDataList(uiPdoList, SpecRev, IstesterMsg);
                }
                else if (pkt == MsgType.EPR_Mode)
                {
                    lstPdoData = GetEPRMode_PdoDataList(uiPdoList,msg);
                }
                else if (pkt == MsgType.Source_Info)
                {
                    lstPdoData = GetSourceInfo_PdoDataList(uiPdoList);
                }
                else if (pkt == MsgType.Revision)
                {
                    lstPdoData = Revision_Message(uiPdoList);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. lstPdoData is only reassigned after a
                // decoder returns, so a failure before that leaves the caller an empty list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "GetPdoDataList()" + ex);
            }

            return lstPdoData;
        }

        /// <summary>
        /// Decodes an extended message into two entries: the decoded extended header, then one
        /// PDOData for the payload. pdoHdr is the already decoded message header and is read only
        /// for Status, to get the port power role. sopType picks which Status decoder runs.
        /// </summary>
        public List<PDOData> GetExtendedPdoDataList(MsgType pkt,PDOData pdoHdr, List<byte> pdoByteList, SOP_TYPE sopType,PDMessage msg)
        {
            List<PDOData> lstPdoData = new List<PDOData>();

            try
            {
                // Fewer than two bytes cannot hold the extended header, so nothing is decoded, not
                // even the header.
                if (pdoByteList.Count < 2)
                {
                    return lstPdoData;
                }


                // The first two bytes form the 16-bit extended header, low byte first; for
                // example, bytes 1A 8C give 0x8C1A.
                uint pdoData = (uint)((pdoByteList[1] << 8) | pdoByteList[0]) & 0xFFFF;
                PDOData eHdrData = GetExtendedHeaderDetails(pdoData);

                lstPdoData.Add(eHdrData);

                PDOElement pdoChk = eHdrData.GetPDOElement(PDOEnum.Chunked, "");
                // The header's Data Size is passed on to the decoders that take a length argument.
                PDOElement pdoDataSz = eHdrData.GetPDOElement(PDOEnum.DataSize, "");
                bool bDataSzCheck = false;
                if (pdoChk.ParamValue != 0)
                    bDataSzCheck = true;


                List<byte> pdoList = new List<byte>();

                // The payload given to each decoder starts right after the two header bytes.
                pdoList.AddRange(pdoByteList.Skip(2).ToList());


                // Default entry named after the message type. If pkt matches none of the branches
                // below, this entry is appended with no elements.
                PDOData pExtPdoData = new PDOData(pkt.ToString());

                if (pkt == MsgType.Source_Cap_Extended)
                    pExtPdoData = SrcCapExtended_PData(pdoList, pdoDataSz.ParamValue);
                // Status is tested by its own if, apart from the else-if chain below; pkt holds
                // one value, so at most one branch runs.
                if (pkt == MsgType.Status)
                {
                    PDOElement ppr = pdoHdr.GetPDOElement(PDOEnum.Port_Power_Role, "");
                    // SOP1 and SOP2 Status messages use a separate decoder. In both branches the
                    // power role comes from the header's Port_Power_Role field, interpreted for
                    // the SOP type.
                    if (sopType == SOP_TYPE.SOP1 || sopType == SOP_TYPE.SOP2)
                    {
                        Port_Power_Role pwrRole = CCDecodeHelper.GetPD_Port_PowerRole(ppr.ParamValue, sopType);
                        pExtPdoData = Status_Msg_PData_SOP1_SOP2(pdoList, pdoDataSz.ParamValue, pwrRole);
                    }
                    else
                    {
                        Port_Power_Role pwrRole = CCDecodeHelper.GetPD_Port_PowerRole(ppr.ParamValue, sopType);
                        pExtPdoData = Status_Msg_PData(pdoList, pdoDataSz.ParamValue, pwrRole);
                    }
                }
                if (pkt == MsgType.Get_Battery_Cap) pExtPdoData = Get_BatteryCap_Data(pdoList);
                else if (pkt == MsgType.Get_Battery_Status)
                    pExtPdoData = Get_Battery_Status_Msg(pdoList);
                else if (pkt == MsgType.Battery_Capabilities)
                    pExtPdoData = Battery_Capabilities_Data(pdoList, pdoDataSz.ParamValue);
                else if (pkt == MsgType.Get_Manufacturer_Info)
                    pExtPdoData = Get_Manufacturer_Info(pdoList);
                else if (pkt == MsgType.Manufacturer_Info)
                    pExtPdoData = Manufacturer_Info_Data(pdoList);
                else if (pkt == MsgType.Security_Request)
                    pExtPdoData = Security_Request_msg(pdoList);
                else if (pkt == MsgType.Security_Response)
                    pExtPdoData = Security_Response_msg(pdoList);
                else if (pkt == MsgType.Firmware_Update_Request)
                    pExtPdoData = FW_Update_Request(pdoList);
                else if (pkt == MsgType.Firmware_Update_Response)
                    pExtPdoData = FW_Update_Response(pdoList);
                else if (pkt == MsgType.PPS_Status)
                    pExtPdoData = PPS_Status_Data(pdoList);
                else if (pkt == MsgType.Country_Codes)
                    pExtPdoData = Country_Code_msg(pdoList);
                else if (pkt == MsgType.Country_Info)
                    pExtPdoData = Country_Info_msg(pdoList);
                else if (pkt == MsgType.Sink_Cap_Extended)
                    pExtPdoData = SnkCapExt(pdoList, pdoDataSz.ParamValue);
                else if (pkt == MsgType.Extended_Control)
                    pExtPdoData = EPR_Extended_Control_Message(pdoList,msg);


                // PdoDesc is overwritten with the message type name after decoding, so any summary
                // a decoder set there does not survive.
                pExtPdoData.PdoDesc = pkt.ToString();
                lstPdoData.Add(pExtPdoData);


            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller gets whatever entries were added before the
                // failure, possibly just the header.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "GetExtendedPdoDataList()" + ex);
            }
            return lstPdoData;
        }

        /// <summary>
        /// Splits a 16-bit extended header into Data Size [8:0], Reserved [9], Request Chunk [10],
        /// Chunk Number [14:11] and Chunked [15]. A header of 0 returns an entry with no elements,
        /// an empty description and PdoRawData unset.
        /// </summary>
        public PDOData GetExtendedHeaderDetails(uint uiHeader)
        {
            PDOData eHdrData = new PDOData("");



            try
            {
                if (uiHeader == 0)
                    return eHdrData;

                // Data Size takes nine bits, so it ranges from 0 to 511; Chunk Number takes four
                // bits, from 0 to 15.
                uint dataSize = uiHeader & 0x1ff;
                uint resvd = (uiHeader >> 9) & 0x1;
                uint reqChunk = (uiHeader >> 10) & 0x1;
                uint chunkNum = (uiHeader >> 11) & 0xF;
                uint chunked = (uiHeader >> 15) & 0x1;

                string rangeDtLen = "[8:0]";
                string rangeResvd = "[9]";
                string rangeReqChunk = "[10]";
                string rangeChunkNum = "[14:11]";
                string rangeChunked = "[15]";

                eHdrData.PdoRawData = uiHeader;

                string pdoDesc = "";
                string strReqChk = "";
                // For 0x8C1A: Data Size is 26, Request Chunk 1, Chunk Number 1 and Chunked 1,
                // giving "Ext/Chk#1/Req/#26". An unchunked header is summarised by the UnChunked
                // enum name alone.
                if (chunked != 0)
                {
                    pdoDesc = "Ext/Chk#" + chunkNum.ToString() + "/";
                    if (reqChunk != 0)
                    {
                        pdoDesc += "Req/#";
                        // strReqChk stays empty for unchunked headers, so the Request_Chunk
                        // element then has no description text.
                        strReqChk = Request_chk.Request_Chunk.ToString();
                    }
                    else
                    {
                        pdoDesc += "Res/#";
                        strReqChk = Request_chk.Response_Chunk.ToString();
                    }

                    pdoDesc += dataSize.ToString();
                }
                else
                    pdoDesc = ChunkEnum.UnChunked.ToString();

                eHdrData.PdoDesc = pdoDesc;

                eHdrData.ElementList.Add(new PDOElement(PDOEnum.DataSize, dataSize, dataSize, "Data Size", rangeDtLen));
                eHdrData.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd, resvd, "Reserved", rangeResvd));
                eHdrData.ElementList.Add(new PDOElement(PDOEnum.Request_Chunk, reqChunk, reqChunk, strReqChk, rangeReqChunk));
                eHdrData.ElementList.Add(new PDOElement(PDOEnum.Chunk_Number, chunkNum, chunkNum, "Chunk number", rangeChunkNum));
                // The Chunked element reuses the whole summary string as its text.
                eHdrData.ElementList.Add(new PDOElement(PDOEnum.Chunked, chunked, chunked, pdoDesc, rangeChunked));

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "GetExtendedHeaderDetails()" + ex);
            }

            return eHdrData;
        }

        #region Source_Cap
        /// <summary>
        /// Decodes each 32-bit source capability word into one PDOData, choosing the layout from
        /// bits 31:30 through CCDecodeHelper.GetSupplyType. The output keeps one entry per input
        /// word in input order. A word whose type maps to none of the four handled kinds becomes a
        /// single Reserved element.
        /// </summary>
        private List<PDOData> GetSrcCap_PdoDataList(List<uint> pdoList, uint specRev)
        {
            List<PDOData> lstPdoData = new List<PDOData>();

            try
            {


                for (int i = 0; i < pdoList.Count; i++)
                {
                    uint supplyType = (pdoList[i] >> 30) & 0x3;
                    PDOData data = new PDOData("");
                    data.PdoRawData = pdoList[i];
                    PowerSupplyType pwrSupplyType = CCDecodeHelper.GetSupplyType((uint)supplyType);
                    

                    if (pwrSupplyType == PowerSupplyType.Fixed)
                    {
                        // Fixed-supply flags occupy bits 29 to 24, one bit each, read from the top
                        // down.
                        uint dual_Role_Power = (pdoList[i] >> 29) & 0x1;

                        uint usbSupend = (pdoList[i] >> 28) & 0x1;

                        uint uncon_Pwr = (pdoList[i] >> 27) & 0x1;

                        uint comm = (pdoList[i] >> 26) & 0x1;


                        uint role_Swap = (pdoList[i] >> 25) & 0x1;

                        uint unch_Ext_Msg = (pdoList[i] >> 24) & 0x1;


                        // resvd covers bits 24:22 for the layout used when specRev is not 2. frsvd
                        // covers only 23:22 because bit 24 is then the unchunked extended message
                        // flag. Both are computed and one is chosen below.
                        uint resvd = (pdoList[i] >> 22) & 0x7;
                        uint frsvd = (pdoList[i] >> 22) & 0x3;

                        uint peakCurr = (pdoList[i] >> 20) & 0x3;

                        uint volt = (pdoList[i] >> 10) & 0x3FF;
                        uint maxCurr = (pdoList[i]) & 0x3FF;

                        // Voltage is in 50 mV units and current in 10 mA units. For word
                        // 0x0801912C, volt is 100 (5 V) and maxCurr is 300 (3 A), so PdoDesc reads
                        // "FS: 5V 3A".
                        double outVolt = ((volt * 50) / 1000.0);
                        double outCurr = ((maxCurr * 10) / 1000.0);

                        string rangeSupType = "[31:30]";
                        string rangeDualPwr = "[29]";
                        string rangeUsbSusp = "[28]";
                        string rangeUnconPwr = "[27]";
                        string rangeUsbComm = "[26]";
                        string rangeReloSwap = "[25]";
                        string rangeUCExt = "[24]";
                        string rangeReserved = "[24:22]";
                        string rangeFRS = "[23:22]";
                        string rangePeakCurr = "[21:20]";
                        string rangeVolt = "[19:10]";
                        string rangemaxCurr = "[9:0]";

                        // Elements are appended from the least significant field upward, the
                        // reverse of the sink decoder's order.
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, maxCurr, outCurr, DecValuetoString(outCurr, "A"), rangemaxCurr));
                        data.ElementList.Add(new PDOElement(PDOEnum.Voltage, volt, outVolt, DecValuetoString(outVolt, "V"), rangeVolt));
                        data.ElementList.Add(new PDOElement(PDOEnum.Peak_Current, peakCurr, peakCurr, DecValuetoString(peakCurr, ""), rangePeakCurr));

                        // Only when specRev equals 2 is bit 24 shown as its own flag; any other
                        // value reports bits 24:22 as one reserved field.
                        if (specRev == 2)
                        {
                            data.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, unch_Ext_Msg, unch_Ext_Msg, BitValuetoString(unch_Ext_Msg), rangeUCExt));
                            data.ElementList.Add(new PDOElement(PDOEnum.Reserved, frsvd, frsvd, "", rangeFRS));

                        }
                        else
                            data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd, resvd, "", rangeReserved));

                        data.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, role_Swap, role_Swap, BitValuetoString(role_Swap), rangeReloSwap));

                        data.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, comm, comm, BitValuetoString(comm), rangeUsbComm));
                        data.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, uncon_Pwr, uncon_Pwr, BitValuetoString(uncon_Pwr), rangeUnconPwr));
                        data.ElementList.Add(new PDOElement(PDOEnum.USB_Suspend_Supported, usbSupend, usbSupend, BitValuetoString(usbSupend), rangeUsbSusp));
                        data.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, dual_Role_Power, dual_Role_Power, BitValuetoString(dual_Role_Power), rangeDualPwr));
                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        // The "#.##" format drops trailing zeros and prints nothing for a zero
                        // value, so a zero voltage or current leaves an empty number in the
                        // summary.
                        data.PdoDesc = "FS: " + outVolt.ToString("#.##") + "V " + outCurr.ToString("#.##") + "A";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Battery)
                    {
                        // Battery words carry maximum and minimum voltage in 50 mV units and
                        // maximum power in 250 mW units. For example, volt_Max 400, volt_Min 100
                        // and maxpwr 240 give "BS: (5~20)V 60W".
                        uint volt_Max = (pdoList[i] >> 20) & 0x3FF;

                        uint volt_Min = (pdoList[i] >> 10) & 0x3FF;

                        uint maxpwr = (pdoList[i]) & 0x3FF;

                        string rangeSupType = "[31:30]";
                        string rangeMaxV = "[29:20]";
                        string rangeMinV = "[19:10]";
                        string rangeMaxPwr = "[9:0]";

                        double outVoltMax = volt_Max * 0.05;
                        double outVoltMin = volt_Min * 0.05;

                        double outPwr = maxpwr * 0.25;

                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Power, maxpwr, outPwr, DecValuetoString(outPwr, "W"), rangeMaxPwr));
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, volt_Max, outVoltMax, DecValuetoString(outVoltMax, "V"), rangeMaxV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, volt_Min, outVoltMin, DecValuetoString(outVoltMin, "V"), rangeMinV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.PdoDesc = "BS: (" + outVoltMin.ToString("#.##") + "~" + outVoltMax.ToString("#.##") + ")V " + outPwr.ToString("#.###") + "W";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Variable)
                    {
                        // Same voltage layout as the battery case, but bits 9:0 are current in 10
                        // mA units, summarised as "VS: (min~max)V current A".
                        uint volt_Max = (pdoList[i] >> 20) & 0x3FF;

                        uint volt_Min = (pdoList[i] >> 10) & 0x3FF;

                        uint maxCurr = (pdoList[i]) & 0x3FF;

                        string rangeSupType = "[31:30]";
                        string rangeMaxV = "[29:20]";
                        string rangeMinV = "[19:10]";
                        string rangeMaxCur = "[9:0]";

                        double outVoltMax = volt_Max * 0.05;
                        double outVoltMin = volt_Min * 0.05;

                        double outCurr = maxCurr * 0.01;

                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, maxCurr, outCurr, DecValuetoString(outCurr, "A"), rangeMaxCur));
                        data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, volt_Min, outVoltMin, DecValuetoString(outVoltMin, "V"), rangeMinV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, volt_Max, outVoltMax, DecValuetoString(outVoltMax, "V"), rangeMaxV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.PdoDesc = "VS: (" + outVoltMin.ToString("#.##") + "~" + outVoltMax.ToString("#.##") + ")V " + outCurr.ToString("#.##") + "A";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Augmented_PDO)
                    {
                        // data is passed by ref and filled in place; the bool result is ignored.
                        ProgrammablePowerSupply(pdoList[i], ref data, pwrSupplyType);

                    }
                    else  
                    {
                        // Any other supply type keeps the whole raw word in one Reserved element,
                        // with no range text.
                        data.ElementList.Add(new PDOElement(PDOEnum.Reserved, data.PdoRawData, 0, "", ""));
                        data.PdoDesc = "Reserved";
                    }


                    lstPdoData.Add(data);
                }
            }
            catch(Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "GetSrcCap_PdoDataList()" + ex);
            }

            return lstPdoData;
        }

        /// <summary>
        /// Fills data with the fields of an augmented source word. A word is decoded only when its
        /// bits 29:28 are 0; any other value is recorded as a single Reserved element holding the
        /// raw word. The return value stays false on every path.
        /// </summary>
        private bool ProgrammablePowerSupply(uint uiListdata, ref PDOData data,PowerSupplyType supplyType)
        {
            bool retVal = false;
            try
            {
                uint PPSVal = (uint)(uiListdata >> 28) & 0x3;

                if (PPSVal != 0)
                {
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiListdata, 0, "", ""));
                    data.PdoDesc = "Reserved";
                    return retVal;
                }

                // Because of the check above, this value is always 0 from here on.
                uint prgPwrSup_type = ((uint)uiListdata >> 28) & 0x3;
                    
                // Bits 26:25 are reserved; bit 27, read next, is the power-limited flag.
                uint resvd = (uiListdata >> 25) & 0x3;

                uint pwrLimit = (uiListdata >> 27) & 0x1;
                uint maxVolt = (uiListdata >> 17) & 0xFF;

                // Voltages use 100 mV units and current 50 mA units, in fields of 8 and 7 bits.
                // maxVolt 210, minVolt 33 and maxCurr 60 give "PPS: (3.3~21)V 3A".
                double out_maxVolt = maxVolt * 0.1;
                uint resvd1 = (uiListdata >> 16) & 0x1;
                uint minVolt = (uiListdata >> 8) & 0xFF;
                
                double out_minVolt = minVolt * 0.1;
                uint resvd2 = (uiListdata >> 7) & 0x1;
                uint maxCurr = uiListdata & 0x7F;

                double out_MaxCurr = maxCurr * 0.05;

                string supType = "[31:30]";
                string prgPwrRange = "[29:28]";
                string rExp31 = "[7]";
                string maxVRange = "[24:17]";
                string pwrLimRange = "[27]";
                string rExp27 = "[16]";
                string minVRange = "[15:8]";
                string rExp25 = "[26:25]";
                string maxCurrRange = "[6:0]";

                data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, maxCurr, out_MaxCurr, DecValuetoString(out_MaxCurr, "A"), maxCurrRange));
                data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd2, resvd2, "", rExp31));
                data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, minVolt, out_minVolt, DecValuetoString(out_minVolt, "V"), minVRange));
                data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd1, resvd1, "", rExp27));
                data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, maxVolt, out_maxVolt, DecValuetoString(out_maxVolt, "V"), maxVRange));
                data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd, resvd, "", rExp25));
                data.ElementList.Add(new PDOElement(PDOEnum.PPS_Power_Limited, pwrLimit, pwrLimit, BitValuetoString(pwrLimit), pwrLimRange));
                data.ElementList.Add(new PDOElement(PDOEnum.Programmable_Power_Supply, prgPwrSup_type, prgPwrSup_type, DecValuetoString(prgPwrSup_type, ""), prgPwrRange));
                // The supply type is written as the literal 3 rather than the decoded bits 31:30;
                // only its name comes from supplyType.
                data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, 0x3, 0x3, supplyType.ToString(), supType));
                data.PdoDesc = "PPS: (" + out_minVolt.ToString("#.##") + "~" + out_maxVolt.ToString("#.##") + ")V " + out_MaxCurr.ToString("#.##") + "A";
            }
            catch(Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "ProgrammablePowerSupply()" + ex);
            }
            return retVal;
        }

        #endregion


        #region Sink Cap

        /// <summary>
        /// Sink counterpart of GetSrcCap: one PDOData per word in input order, with the layout
        /// chosen from bits 31:30. Fixed words differ from source ones in how bit 28 is labelled
        /// and in which bits the revision-dependent fields use. Augmented words are decoded without
        /// the bits 29:28 check applied to source words.
        /// </summary>
        private List<PDOData> GetSnkCap_PdoDataList(List<uint> pdoList, uint specRev)
        {
            List<PDOData> lstPdoData = new List<PDOData>();

            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    uint supplyType = (pdoList[i] >> 30) & 0x3;
                    PDOData data = new PDOData("");
                    data.PdoRawData = pdoList[i];
                    PowerSupplyType pwrSupplyType = CCDecodeHelper.GetSupplyType((uint)supplyType);

                    if (pwrSupplyType == PowerSupplyType.Fixed)
                    {
                        uint dual_Role_Power = (pdoList[i] >> 29) & 0x1;

                        uint usbSupend = (pdoList[i] >> 28) & 0x1;

                        uint uncon_Pwr = (pdoList[i] >> 27) & 0x1;

                        uint comm = (pdoList[i] >> 26) & 0x1;


                        uint role_Swap = (pdoList[i] >> 25) & 0x1;

                        // For specRev 2, frsvd is bits 24:23 and reserv is bits 22:20; otherwise
                        // resrvd reports the whole span 24:20 as reserved.
                        uint frsvd = (pdoList[i] >> 23) & 0x3;

                        uint resrvd = (pdoList[i] >> 20) & 0x1F;
                        uint reserv = (pdoList[i] >> 20) & 0x7;

                        uint volts = (pdoList[i] >> 10) & 0x3FF;
                        uint op_Curr = (pdoList[i]) & 0x3FF;

                        // Same 50 mV and 10 mA units as the source fixed case; outVoltMax is the
                        // only voltage here despite its name.
                        double outVoltMax = ((volts * 50) / 1000.0);
                        double outCurr = ((op_Curr * 10) / 1000.0);

                        string rangeSupType = "[31:30]";
                        string rangeDualPwr = "[29]";
                        string rangeHighCap = "[28]";
                        string rangeUnconPwr = "[27]";
                        string rangeUsbComm = "[26]";
                        string rangeReloSwap = "[25]";
                        string rangeFRSVD = "[24:23]";
                        string rangeReserv = "[24:20]";
                        string rangeResrv = "[22:20]";
                        string rangeVolt = "[19:10]";
                        string rangeOpCurr = "[9:0]";

                        // Elements are appended from the supply type downward, the reverse of
                        // GetSrcCap's order.
                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.ElementList.Add(new PDOElement(PDOEnum.Dual_Role_Power, dual_Role_Power, dual_Role_Power, BitValuetoString(dual_Role_Power), rangeDualPwr));
                        // Bit 28 is read into usbSupend but reported as Higher_Capability.
                        data.ElementList.Add(new PDOElement(PDOEnum.Higher_Capability, usbSupend, usbSupend, BitValuetoString(usbSupend), rangeHighCap));
                        data.ElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, uncon_Pwr, uncon_Pwr, BitValuetoString(uncon_Pwr), rangeUnconPwr));
                        data.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, comm, comm, BitValuetoString(comm), rangeUsbComm));
                        data.ElementList.Add(new PDOElement(PDOEnum.Data_Role_Swap, role_Swap, role_Swap, BitValuetoString(role_Swap), rangeReloSwap));

                        if (specRev == 2)
                        {
                            // The two-bit value, 0 to 3, is cast to FRSwap and shown by its enum
                            // description.
                            FRSwap frs = (FRSwap)frsvd;

                            data.ElementList.Add(new PDOElement(PDOEnum.Fast_Role_Swap, frsvd, frsvd, GetStringWithoutParamValue(EnumHelperCCDecode.GetEnumDescription(frs)), rangeFRSVD));
                            data.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserv, reserv, "", rangeResrv));

                        }
                        else
                            data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resrvd, resrvd, "", rangeReserv));

                        
                        data.ElementList.Add(new PDOElement(PDOEnum.Voltage, volts, outVoltMax, DecValuetoString(outVoltMax, "V"), rangeVolt));
                        data.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, op_Curr, outCurr, DecValuetoString(outCurr, "A"), rangeOpCurr));

                        data.PdoDesc = "FS: " + outVoltMax.ToString("#.##") + "V " + outCurr.ToString("#.##") + "A";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Battery)
                    {
                        // Same field layout and units as the source battery case; only the element
                        // order differs.
                        uint volt_Max = (pdoList[i] >> 20) & 0x3FF;

                        uint volt_Min = (pdoList[i] >> 10) & 0x3FF;

                        uint maxpwr = (pdoList[i]) & 0x3FF;

                        string rangeSupType = "[31:30]";
                        string rangeMaxV = "[29:20]";
                        string rangeMinV = "[19:10]";
                        string rangeMaxPwr = "[9:0]";

                        double outVoltMax = volt_Max * 0.05;
                        double outVoltMin = volt_Min * 0.05;

                        double outPwr = maxpwr * 0.25;

                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, volt_Max, outVoltMax, DecValuetoString(outVoltMax, "V"), rangeMaxV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, volt_Min, outVoltMin, DecValuetoString(outVoltMin, "V"), rangeMinV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Power, maxpwr, outPwr, DecValuetoString(outPwr, "W"), rangeMaxPwr));
                        data.PdoDesc = "BS: (" + outVoltMin.ToString("#.##") + "~" + outVoltMax.ToString("#.##") + ")V " + outPwr.ToString("#.###") + "W";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Variable)
                    {
                        // Bits 9:0 are operational current in 10 mA units, reported as
                        // Operational_Current rather than Max_Current.
                        uint volt_Max = (pdoList[i] >> 20) & 0x3FF;

                        uint volt_Min = (pdoList[i] >> 10) & 0x3FF;

                        uint op_Curr = (pdoList[i]) & 0x3FF;

                        double outVoltMax = volt_Max * 0.05;
                        double outVoltMin = volt_Min * 0.05;

                        double outCurr = op_Curr * 0.01;

                        string rangeSupType = "[31:30]";
                        string rangeMaxV = "[29:20]";
                        string rangeMinV = "[19:10]";
                        string rangeMaxCur = "[9:0]";

                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, volt_Max, outVoltMax, DecValuetoString(outVoltMax, "V"), rangeMaxV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, volt_Min, outVoltMin, DecValuetoString(outVoltMin, "V"), rangeMinV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, op_Curr, outCurr, DecValuetoString(outCurr, "A"), rangeMaxCur));
                        data.PdoDesc = "VS: (" + outVoltMin.ToString("#.##") + "~" + outVoltMax.ToString("#.##") + ")V " + outCurr.ToString("#.##") + "A";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Augmented_PDO)
                    {
                        // Every augmented sink word is decoded whatever bits 29:28 hold, and that
                        // value is reported as the Programmable_Power_Supply field. Bits 27:25
                        // form a single three-bit reserved field here.
                        uint PPSCap = (uint)(pdoList[i] >> 28) & 0x3;
                        uint resvd = (uint)(pdoList[i] >> 25) & 0x7;
                        uint maxVolt = (pdoList[i] >> 17) & 0xFF;

                        uint resvd1 = (pdoList[i] >> 16) & 0x1;

                        // Voltages use 100 mV units and current 50 mA units, as in the source
                        // case. maxVolt 210, minVolt 33 and op_Curr 60 give "APDO: (3.3~21)V 3A".
                        double out_maxVolt = maxVolt * 0.1;

                        uint minVolt = (pdoList[i] >> 8) & 0xFF;

                        double out_minVolt = minVolt * 0.1;

                        uint resvd2 = (pdoList[i] >> 7) & 0x1;
                        uint op_Curr = (pdoList[i]) & 0x7F;
                        double out_Curr = op_Curr * 0.05;

                        string rangeSupType = "[31:30]";
                        string rangePPSRange = "[29:28]";
                        string rangeRevd = "[27:25]";
                        string rangeMaxV = "[24:17]";
                        string rangeResvd1 = "[16]";
                        string rangeMinV = "[15:8]";
                        string rangeResvd2 = "[7]";
                        string rangeMaxCur = "[6:0]";

                        data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, (uint)supplyType, (uint)supplyType, pwrSupplyType.ToString(), rangeSupType));
                        data.ElementList.Add(new PDOElement(PDOEnum.Programmable_Power_Supply, PPSCap, PPSCap, DecValuetoString(PPSCap, ""), rangePPSRange));
                        data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd, resvd, "", rangeRevd));

                        data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, maxVolt, out_maxVolt, DecValuetoString(out_maxVolt, "V"), rangeMaxV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd1, resvd1, "", rangeResvd1));
                        data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, minVolt, out_minVolt, DecValuetoString(out_minVolt, "V"), rangeMinV));
                        data.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd2, resvd2, "", rangeResvd2));
                        data.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, op_Curr, out_Curr, DecValuetoString(out_Curr,"A"), rangeMaxCur));
                        data.PdoDesc = "APDO: (" + out_minVolt.ToString("#.##") + "~" + out_maxVolt.ToString("#.##") + ")V " + out_Curr.ToString("#.##") + "A";
                    }
                    else
                    {
                        // An unrecognised supply type keeps the raw word in one Reserved element
                        // with no range.
                        data.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, "", ""));
                        data.PdoDesc = "Reserved";
                    }

                    lstPdoData.Add(data);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; entries decoded before the failing word are still
                // returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Exception, "GetSnkCap_PdoDataList()" + ex);
            }

            return lstPdoData;
        }
        #endregion



        
    }
}
