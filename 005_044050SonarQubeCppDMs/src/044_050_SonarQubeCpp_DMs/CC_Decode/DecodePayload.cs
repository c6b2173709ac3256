/*
 * Decodes lists of 32-bit USB Power Delivery data words into PDOData records. Each word is split
 * into bit fields by shifts and masks, and each field becomes a PDOElement that carries its raw
 * value, a scaled value, display text and a bit-range string such as "[31:24]". Each private list
 * decoder builds one PDOData per input word, in order, and returns the list; if any step throws,
 * the error is logged and the words decoded so far are returned. The request decoder picks its
 * field layout from the supply type of the source capability that the request's object position
 * selects, read from capability lists held on CCDecodeHelper. BitValuetoString and
 * DecValuetoString produce the display text the request decoder stores.
 */
using System;
using System.Collections.Generic;
using static System.Decimal;
using System.Linq;
using AppFrameWork;


namespace Brivatra.Core.CC.Decode
{
    #region "public generic CLASSES"

    public partial class DecodePayload
    {
        #region "EPRMode_PdoList"
        /// <summary>
        /// Decodes EPR Mode data words: bits 31:24 give the action, 23:16 a reason or data byte,
        /// and 15:0 the low data. Besides returning the records, every recognised action overwrites
        /// msg.msgTypeSec, so with several words the last recognised action decides the message's
        /// secondary type, while an unknown action leaves it untouched. A null pdoList throws on
        /// Count inside the try, is logged, and an empty list is returned.
        /// </summary>
        private List<PDOData> GetEPRMode_PdoDataList(List<UInt32> pdoList, PDMessage msg)
        {
            List<PDOData> dataList = new List<PDOData>();
            PDOData pdData = null;
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdData = new PDOData();
                    // Example: 0x04030000 gives action 0x04, reasoncode 0x03 and data 0x0000.
                    UInt32 action = ((pdoList[i] >> 24) & 0xFF);
                    UInt32 reasoncode = ((pdoList[i] >> 16) & 0xFF);
                    UInt32 data = ((pdoList[i]) & 0xFFFF);
                    pdData.PdoRawData = pdoList[i];

                    string act_index = "[31:24]";
                    string reason_index = "[23:16]";
                    string data_index = "[15:0]";
                    PDOEnum act = PDOEnum.Reserved;
                    string cause = String.Empty;

                    // Actions 0x01 to 0x05 each map to one PDOEnum value and one MsgTypeSec value;
                    // act stays Reserved for any other action byte.
                    if (action == 0x01)
                    {
                        act = PDOEnum.Enter;
                        msg.msgTypeSec = MsgTypeSec.Enter;
                    }
                    else if (action == 0x02)
                    {
                        act = PDOEnum.EnterAcknowledged;
                        msg.msgTypeSec = MsgTypeSec.Enter_Acknowledged;
                    }
                    else if (action == 0x03)
                    {
                        act = PDOEnum.EnterSucceeded;
                        msg.msgTypeSec = MsgTypeSec.Enter_Succeeded;
                    }
                    else if (action == 0x04)
                    {
                        act = PDOEnum.EnterFailed;
                        msg.msgTypeSec = MsgTypeSec.Enter_Failed;
                    }
                    else if (action == 0x05)
                    {
                        act = PDOEnum.Exit;
                        msg.msgTypeSec = MsgTypeSec.Exit;
                    }
                    else
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, data, data, act.ToString(), data_index));

                    if (act != PDOEnum.Reserved)
                    {
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Action, action, action, act.ToString(), act_index));//EPR Mode Action 
                    }
                    else
                    {
                        //If not define event, add the raw value and predefined action description
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Action, action, action, PDOEnum.Reserved.ToString(), act_index));//EPR Mode Action           
                    }

                    // The cause text is worked out for every word but used only when the action is
                    // EnterFailed; codes above 0x05 read as "Reserved".
                    if (reasoncode == 0x00)
                        cause = "Unknown cause";
                    else if (reasoncode == 0x01)
                        cause = "Cable not EPR capable";
                    else if (reasoncode == 0x02)
                        cause = "Source failed to become VCONN source";
                    else if (reasoncode == 0x03)
                        cause = "EPR Mode Capable bit not set in RDO";
                    else if (reasoncode == 0x04)
                        cause = "Source unable to enter EPR Mode at this time";
                    else if (reasoncode == 0x05)
                        cause = "EPR Mode Capable bit not set in PDO";
                    else // Any other value is reserved for future use by this specification.
                        cause = "Reserved";

                    // The reason byte is read three ways: for Enter it is labelled as the sink's
                    // operational PDP; for EnterFailed it carries the cause text, so 0x04030000
                    // yields "EnterFailed - EPR Mode Capable bit not set in RDO"; for every other
                    // action it is labelled Reserved.
                    if (act == PDOEnum.Enter)
                    {
                        //If entry event, then reason code = EPR Sink Operational PDP                        
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Data, reasoncode, reasoncode, "EPR Sink Operational PDP", reason_index));//EPR Reason Code
                    }
                    else if (act == PDOEnum.EnterFailed)
                    {
                        //If failed event, then reason code has reason               
                        string action_desc = $"{act}" + " - " + cause;
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Data, reasoncode, reasoncode, action_desc, reason_index));//EPR Reason Code
                    }
                    else
                    {
                        //If not define event, add the raw value and predefined action description
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Data, reasoncode, reasoncode, PDOEnum.Reserved.ToString(), reason_index));//EPR Reason Code
                    }

                    // The action's enum name completes the summary, e.g. "EPR Mode Data Object -->
                    // Enter", or "--> Reserved" for an unknown action.
                    pdData.PdoDesc = "EPR Mode Data Object" + " --> " + $"{act}";

                    dataList.Add(pdData);
                }
            }
            catch(Exception e)
            {
                // A record that was still being built when the exception hit is dropped; records
                // completed earlier stay in the returned list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BeltaRex : CCDecodeHelper -> GetEPRMode_PdoDataList() -> ", e);
            }

            return dataList;
        }

        #endregion
        #region "GetSourceInfoData"
        /// <summary>
        /// Decodes Source Info words: bit 31 selects the port kind (0 shared capacity, 1 assured
        /// capacity), and bits 23:16, 15:8 and 7:0 give the maximum, present and reported PDP as
        /// raw bytes with no scaling. Each record holds one port-kind element, then Reserved,
        /// maximum, present and reported PDP elements in that order. The display text of each
        /// element is its bit-range string, not a formatted value.
        /// </summary>
        private List<PDOData> GetSourceInfo_PdoDataList(List<UInt32> pdoList)
        {
            List<PDOData> dataList = new List<PDOData>();
            PDOData pdData = null;
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdData = new PDOData();

                    pdData.PdoRawData = pdoList[i];

                    UInt32 shared_PDP = ((pdoList[i] >> 31) & 0x1);
                    UInt32 reserved = ((pdoList[i] >> 30) & 0x7F);
                    // Example: 0x80643C1E gives bit 31 = 1 (assured capacity), maximum PDP 0x64 =
                    // 100, present 0x3C = 60 and reported 0x1E = 30.
                    UInt32 port_max_PDP = ((pdoList[i] >> 16) & 0xFF);
                    UInt32 port_present_PDP = ((pdoList[i] >> 8) & 0xFF);
                    UInt32 port_reported_PDP = ((pdoList[i]) & 0xFF);

                    string shared_PDP_index = "[31]";
                    string reserved_index = "[30:24]";
                    string port_max_PDP_index = "[23:16]";
                    string port_present_PDP_index = "[15:8]";
                    string port_reported_PDP_index = "[7:0]";

                    // Bit 31 is a single bit, so exactly one of these two branches adds an
                    // element.
                    if (shared_PDP == 0x0)
                        pdData.ElementList.Add(new PDOElement(PDOEnum.SharedCapacityPort, shared_PDP, shared_PDP, shared_PDP_index, shared_PDP_index));// Shared Capacity Port
                    else if (shared_PDP == 0x1)
                        pdData.ElementList.Add(new PDOElement(PDOEnum.AssuredCapacityPort, shared_PDP, shared_PDP, shared_PDP_index, shared_PDP_index));// Assured Capacity Port

                    pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, reserved_index, reserved_index));//Reserved

                    pdData.ElementList.Add(new PDOElement(PDOEnum.PortMaximumPDP, port_max_PDP, port_max_PDP, port_max_PDP_index, port_max_PDP_index));//Port Maximum PDP 

                    pdData.ElementList.Add(new PDOElement(PDOEnum.PortPresentPDP, port_present_PDP, port_present_PDP, port_present_PDP_index, port_present_PDP_index));//Port Present PDP 

                    pdData.ElementList.Add(new PDOElement(PDOEnum.PortReportedPDP, port_reported_PDP, port_reported_PDP, port_reported_PDP_index, port_reported_PDP_index));//Port  Reported PDP

                    pdData.PdoDesc = "Source Info Data Object";

                    dataList.Add(pdData);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BeltaRex : CCDecodeHelper -> GeSourceInfo_PdoDataList() -> ", e);
            }

            return dataList;
        }
        #endregion
        #region "Sink_EPR_Request_PdoList"
        /// <summary>
        /// Decodes request data objects. Bits 31:28 give the object position, which is looked up in
        /// a source capability list to get the supply type. That type selects one of three field
        /// layouts (Fixed/Variable, Battery, Augmented); any other type yields a single Reserved
        /// element holding the whole word. specRev 0x2 reports bits 23 and 22 as separate flags
        /// instead of one reserved value, and isTestermsg decides which capability list is
        /// consulted.
        /// </summary>
        private List<PDOData> GetEPRRequest_PdoDataList(List<UInt32> pdoList, UInt32 specRev, bool isTestermsg)
        {
            List<PDOData> dataList = new List<PDOData>();

            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdData = new PDOData();
                    pdData.PdoRawData = pdoList[i];
                    //[31:28]-> Object position (we will decode the Request message)
                    UInt32 rdoObjPos = ((pdoList[i] >> 28) & 0xF);

                    //Look up data structures for Object Position
                    PowerSupplyType Sourceps_pdoInd = Get_Supplytype_PDOind(CCDecodeHelper.m_DUT_src_capList, rdoObjPos);
                    // The DUT source capabilities are the default; when tester capabilities exist
                    // and the request did not come from the tester, the tester list is used
                    // instead.
                    if (CCDecodeHelper.m_Tester_src_capList.Count > 0)
                    {
                        if (!isTestermsg)
                            Sourceps_pdoInd = Get_Supplytype_PDOind(CCDecodeHelper.m_Tester_src_capList, rdoObjPos);
                    }


                    //if Fixed or Variable - Fill respective message fields based on editable fields.
                    if ((Sourceps_pdoInd == (PowerSupplyType)PowerSupplyType.Fixed) || (Sourceps_pdoInd == PowerSupplyType.Variable))
                    {
                        // Fixed/Variable layout: flag bits 27 down to 22, then two 10-bit current
                        // fields at 19:10 (operating) and 9:0 (maximum or minimum).
                        UInt32 objPos = ((pdoList[i] >> 28) & 0xF);
                        UInt32 GB = ((pdoList[i] >> 27) & 0x1);
                        UInt32 capMisMatch = ((pdoList[i] >> 26) & 0x1);
                        UInt32 USBCommCapable = ((pdoList[i] >> 25) & 0x1);
                        UInt32 NoUSBsuspend = ((pdoList[i] >> 24) & 0x1);
                        UInt32 UnchunkeExtMessageSupport = ((pdoList[i] >> 23) & 0x1);
                        UInt32 EPRModeCapable = ((pdoList[i] >> 22) & 0x1);
                        UInt32 res = ((pdoList[i] >> 22) & 0x3);
                        UInt32 r = ((pdoList[i] >> 20) & 0xF);
                        UInt32 operating_current = ((pdoList[i] >> 10) & 0x3FF);
                        UInt32 max_current = ((pdoList[i]) & 0x3FF);

                        // Currents are in 10 mA units: a raw 300 gives 300*10/1000.0 = 3.0 A. The
                        // product is computed in UInt32 and is at most 1023*10, so it cannot
                        // overflow before the division.
                        double op = (((operating_current) * 10) / 1000.0);
                        double mc = (((max_current) * 10) / 1000.0);

                        string obj_pos_index = "[31:28]";
                        string GB_index = "[27]";
                        string capMisMatch_index = "[26]";
                        string USBCommCapable_index = "[25]";
                        string NoUSBsuspend_index = "[24]";
                        string UnchunkeExtMessageSupport_index = "[23]";
                        string EPRModeCapable_index = "[22]";
                        string res_index = "[23:21]";
                        string r_index = "[21:20]";
                        string operating_current_index = "[19:10]";
                        string max_current_index = "[9:0]";

                        string maxStr = "MaxCurrent = ";

                        // The GB bit (27) decides whether the low 10 bits are reported as
                        // Max_Current or Min_Current, and it switches the maxStr label used in the
                        // summary; the numeric value is computed the same way in both cases.
                        if (GB == 0x0)//If GB bit is o, then this is a SnkRdo object and the 10 bit field following the Operating Current shall be the Max Operating Current
                        {
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, max_current, mc, DecValuetoString(mc, "A"), max_current_index));//Maximum Current field
                        }
                        else
                        {//Else if the GB bit is set to one, this means the RDO is a "SnkRdo (give_back)" object. 
                            maxStr = "MinCurrent = ";
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Min_Current, max_current, mc, DecValuetoString(mc, "A"), max_current_index));//Minimum Current field//Minimum Operating Current
                        }

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, operating_current, op, DecValuetoString(op, "A"), operating_current_index));//Operational  Current  

                        //Display Reserved bits [21:20] for EPR Revision >= 3.0 For the EPR PPS Request Data Object, bits [22] and [21:20] shall be specified.
                        if (specRev == 0x2)
                        {
                            // Under specRev 0x2, bits 23 and 22 are each decoded as a Boolean flag
                            // with BitValuetoString; other revisions report them inside a single
                            // reserved value.
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, r, r, "", r_index));

                            pdData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, BitValuetoString(EPRModeCapable), EPRModeCapable_index));

                            pdData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkeExtMessageSupport, UnchunkeExtMessageSupport, BitValuetoString(UnchunkeExtMessageSupport), UnchunkeExtMessageSupport_index));
                        }
                        else
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, res, res, "", res_index));


                        // The remaining flags are each added with True/False text, followed by the
                        // object position with empty text.
                        pdData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSBsuspend, NoUSBsuspend, BitValuetoString(NoUSBsuspend), NoUSBsuspend_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBCommCapable, USBCommCapable, BitValuetoString(USBCommCapable), USBCommCapable_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, capMisMatch, capMisMatch, BitValuetoString(capMisMatch), capMisMatch_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GB, GB, BitValuetoString(GB), GB_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, "", obj_pos_index));// Object Position 

                        // Example: object position 1, operating 3.0 A and maximum 3.0 A give
                        // "PDO#1; OpCurrent = 3A; MaxCurrent = 3A", since "#0.##" drops trailing
                        // zeros.
                        pdData.PdoDesc = "PDO#" + objPos.ToString() + "; OpCurrent = " + op.ToString("#0.##") + "A; " + maxStr + mc.ToString("#0.##") + "A";

                    }
                    else if (Sourceps_pdoInd == PowerSupplyType.Battery)// If Battery Power source - Fill respective message fields based on editable fields.
                    {
                        // Battery layout: the same flag bits as Fixed/Variable, but the two 10-bit
                        // fields hold power instead of current.
                        UInt32 objPos = ((pdoList[i] >> 28) & 0xF);
                        UInt32 GB = ((pdoList[i] >> 27) & 0x1);
                        UInt32 capMisMatch = ((pdoList[i] >> 26) & 0x1);
                        UInt32 USBCommCapable = ((pdoList[i] >> 25) & 0x1);
                        UInt32 NoUSBsuspend = ((pdoList[i] >> 24) & 0x1);
                        UInt32 UnchunkeExtMessageSupport = ((pdoList[i] >> 23) & 0x1);
                        UInt32 EPRModeCapable = ((pdoList[i] >> 22) & 0x1);
                        UInt32 res = ((pdoList[i] >> 22) & 0x3);
                        UInt32 r = ((pdoList[i] >> 20) & 0xF);
                        UInt32 operating_power = ((pdoList[i] >> 10) & 0x3FF);
                        UInt32 max_power = ((pdoList[i]) & 0x3FF);

                        string obj_pos_index = "[31:28]";
                        string GB_index = "[27]";
                        string capMisMatch_index = "[26]";
                        string USBCommCapable_index = "[25]";
                        string NoUSBsuspend_index = "[24]";
                        string UnchunkeExtMessageSupport_index = "[23]";
                        string EPRModeCapable_index = "[22]";
                        string res_index = "[21:20]";
                        string r_index = "[21:20]";
                        string operating_power_index = "[9:0]";
                        string max_power_index = "[19:10]";

                        // Power is in 250 mW units: a raw 240 gives 240 * 0.25 = 60 W.
                        double op = operating_power * 0.25;
                        double mp = max_power * 0.25;

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, max_power, mp, DecValuetoString(mp, "W"), max_power_index));// Max_Power//10 bit

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Operational_Power, operating_power, op, DecValuetoString(op, "W"), operating_power_index));// Operational Power//10 bit
                        //Display Reserved bits [21:20] for EPR Revision = 3.0             
                        if (specRev == 0x2)
                        {
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, res, res, "", r_index));// Reserved

                            pdData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, BitValuetoString(EPRModeCapable), EPRModeCapable_index));

                            pdData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkeExtMessageSupport, UnchunkeExtMessageSupport, BitValuetoString(UnchunkeExtMessageSupport), UnchunkeExtMessageSupport_index));
                        }
                        else
                            pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, r, r, "", res_index));// Reserved

                        pdData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSBsuspend, NoUSBsuspend, BitValuetoString(NoUSBsuspend), NoUSBsuspend_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBCommCapable, USBCommCapable, BitValuetoString(USBCommCapable), USBCommCapable_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, capMisMatch, capMisMatch, BitValuetoString(capMisMatch), capMisMatch_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GB, GB, BitValuetoString(GB), GB_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, "", obj_pos_index));// Object Position//3 bit
                        // The summary shows only the operating power, e.g. "PDO#2; Operational
                        // Power = 60W".
                        pdData.PdoDesc = "PDO#" + objPos.ToString() + "; Operational Power = " + op.ToString("#.###") + "W";
                    }
                    else if (Sourceps_pdoInd == PowerSupplyType.Augmented_PDO)// If AUGMENTED Power source - Fill respective message fields based on editable fields.
                    {
                        // Augmented layout: an 11-bit voltage field at 19:9, a 2-bit field at 8:7
                        // and a 7-bit current field at 6:0, with flag bits above them.
                        UInt32 objPos = ((pdoList[i] >> 28) & 0xF);
                        UInt32 capMisMatch = ((pdoList[i] >> 27) & 0x1);
                        UInt32 GB = ((pdoList[i] >> 26) & 0x1);
                        UInt32 USBCommCapable = ((pdoList[i] >> 25) & 0x1);
                        UInt32 NoUSBsuspend = ((pdoList[i] >> 24) & 0x1);
                        UInt32 UnchunkeExtMessageSupport = ((pdoList[i] >> 23) & 0x1);
                        UInt32 EPRModeCapable = ((pdoList[i] >> 22) & 0x1);
                        UInt32 res = ((pdoList[i] >> 20) & 0x3);
                        UInt32 r = ((pdoList[i] >> 20) & 0x7);
                        UInt32 Voltage = ((pdoList[i] >> 9) & 0x7FF);
                        UInt32 pps_pwr_limited = ((pdoList[i] >> 7) & 0x3);
                        UInt32 current = ((pdoList[i]) & 0x7F);

                        string obj_pos_index = "[8:7]";
                        string GB_index = "[31:28]";
                        string capMisMatch_index = "[21:20]";
                        string USBCommCapable_index = "[26]";
                        string NoUSBsuspend_index = "[25]";
                        string UnchunkeExtMessageSupport_index = "[24]";
                        string EPRModeCapable_index = "[23]";
                        string res_index = "[22]";
                        string r_index = "[27]";
                        string Voltage_index = "[19:9]";
                        string pps_pwr_limited_index = "[6:0]";


                        // Voltage is in 20 mV units and current in 50 mA units: a raw voltage of
                        // 1000 gives 20 V and a raw current of 60 gives 3 A.
                        double OpVoltage = Voltage * 0.02;
                        double OpCurrent = current * 0.05;

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, current, OpCurrent, DecValuetoString(OpCurrent, "A"), pps_pwr_limited_index));// Operational Current//7 bit

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Voltage, Voltage, OpVoltage, DecValuetoString(OpVoltage, "V"), Voltage_index));// Output Voltage (in 20mV units)//11 bit

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, capMisMatch, capMisMatch, "", capMisMatch_index));// Reserved

                        pdData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, BitValuetoString(EPRModeCapable), res_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkeExtMessageSupport, UnchunkeExtMessageSupport, BitValuetoString(UnchunkeExtMessageSupport), EPRModeCapable_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSBsuspend, NoUSBsuspend, BitValuetoString(NoUSBsuspend), UnchunkeExtMessageSupport_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBCommCapable, USBCommCapable, BitValuetoString(USBCommCapable), NoUSBsuspend_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, GB, GB, BitValuetoString(GB), USBCommCapable_index));

                        pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, r, r, "", r_index));// Reserved


                        pdData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPos, objPos, "", GB_index));// Object Position//3 bit
                        // Example: object position 4 with the values above gives "PDO#4: OpVoltage
                        // = 20V; OpCurrent=3A".
                        pdData.PdoDesc = "PDO#" + objPos.ToString() + ": OpVoltage = " + OpVoltage.ToString("#.##") + "V; OpCurrent=" + OpCurrent.ToString("#.##") + "A";
                    }

                    else //Reserved power source - Fill respective message fields based on editable fields.
                    {
                        // Any other supply type yields one Reserved element that holds the whole
                        // raw word, a scaled value of 0.0 and empty strings.
                        pdData.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0.0, "", ""));
                        pdData.PdoDesc = "Reserved";
                    }

                    dataList.Add(pdData);

                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BeltaRex : CCDecodeHelper -> GetRequest_PdoDataList() -> ", e);
            }

            return dataList;
        }
        #endregion

        #region "Load_Char_grid"
        /// <summary>
        /// Unpacks a 16-bit sink load-characteristics value into a parent Snk_Load_Char element
        /// with four sub-elements: overload percent (bits 4:0, 10 % steps), overload time (bits
        /// 10:5, 20 ms steps), duty cycle (bits 14:11, 5 % steps) and the VBus-drop flag (bit 15).
        /// Bits above 15 are ignored. Example: 0xA32A gives raw 10 → 100 %, raw 25 → 500 ms, raw 4
        /// → 20 %, and bit 15 = 1 → "Can tolerate VBus voltage drop". The parent element is
        /// returned even after a logged exception, with whatever sub-elements were already added.
        /// </summary>
        public PDOElement getSnkLoadCharac(UInt32 uiSnkLdChar)
        {
            PDOElement pdoElement = new PDOElement(PDOEnum.Snk_Load_Char, uiSnkLdChar, uiSnkLdChar, "", "");// Snk_Load_Char//16 bit
            try
            {
                UInt32 uiOverloadPercent = uiSnkLdChar & 0x1F; //ps_data_Load_char  [4:0]:  maximum power sink is drawing above PDP for Below defined Time in % of PDP
                UInt32 uiOverloadTime = (uiSnkLdChar >> 5) & 0x3F; // ps_data_Load_char  [10:5]   How long PS can maintain a load above the  PDP till the trip current defined by ps_data_Load_char [4:0] in 20 ms intervals                                           
                UInt32 uiDutyCycle = (uiSnkLdChar >> 11) & 0xF; // ps_data_Load_char  [14:11]  Defines the minimum off time after overload defined by[10:5]
                UInt32 uiVbusDrop = ((uiSnkLdChar >> 15) & 0x1); // ps_data_Load_char  [15]     if bit is 1 then it can reduce PDO voltage by max of 10% instead of tripping

                double dOverloadPercent = (double)0.0;//[4:0]- the maximum power that the Source can deliver for a specific duration
                // Raw values 26 to 31 are clamped to 250 %, so the scaled overload never exceeds
                // 250 even though five bits would allow 310.
                if (uiOverloadPercent > 25)
                    dOverloadPercent = (double)(250.0);
                else
                    dOverloadPercent = (double)(uiOverloadPercent * 10);

                //Raw value: * 10%
                pdoElement.SubElementList.Add(new PDOElement((PDOEnum.Overload_percent), uiOverloadPercent, dOverloadPercent, "", "")); 

                //[10:5 ] -20ms unit
                double dOverLoadtime = uiOverloadTime * 20;

                //convert received raw value to milliseconds(ms) and add to list
                pdoElement.SubElementList.Add(new PDOElement((PDOEnum.Overload_Time), uiOverloadTime, dOverLoadtime, "", ""));  

              
                //[14:11] - 5% d
                double dDutyCyc = uiDutyCycle * 5;

                //convert received raw value to percentage(%) and add to list
                pdoElement.SubElementList.Add(new PDOElement((PDOEnum.Duty_Cycle), uiDutyCycle, dDutyCyc, "", ""));

                //[15]     if bit is 1 then it can reduce PDO voltage by max of 10% instead of tripping
                string y = "";
                // Only bit 15 is examined; the chosen sentence becomes the VbusDrop sub-element's
                // text.
                if (uiVbusDrop == 0x1)
                    y = "Can tolerate VBus voltage drop";
                else
                    y = "Cannot tolerate VBus voltage drop";

                //convert received raw value to defined option and add to list
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop, uiVbusDrop, uiVbusDrop, y, ""));
            }
            catch(Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BeltaRex : DecodePayload -> getSnkLoadCharac()" + e, DebLogIdentifierHost.ERROR);
            }
            return pdoElement;
        }

        #endregion

        #region "UtilFunc to get parameter from row payload
        //Utility functions to get Pramaeter from Raw payload Datafield in PD Message
        public string BitValuetoString(UInt32 devVal)
        {
            // Any nonzero value, not just 1, yields "True"; only 0 yields "False", using the
            // framework's Boolean strings.
            string str;
            if (devVal == (UInt32)0x0)
                str = Boolean.FalseString;
            else
                str = Boolean.TrueString;
            return str;
        }

        public string DecValuetoString(Double devVal, string Desc)
        {
            // Uses the default double formatting, which follows the current culture, and appends
            // the unit with no space: 1.5 and "A" give "1.5A" where the culture uses a dot as
            // decimal separator.
            string str = devVal.ToString() + Desc;
            return str;
        }

        #endregion

        /// <summary>
        /// Returns the text after the first colon, e.g. "a:b:c" becomes "b:c"; null, empty or
        /// colon-free input is returned unchanged.
        /// </summary>
        private string GetStringWithoutParamValue(string enumDes)
        {
            try
            {
                if (!string.IsNullOrEmpty(enumDes))
                {
                    if (enumDes.Contains(":"))
                    {
                        int index = enumDes.IndexOf(":");
                        enumDes = enumDes.Substring(index + 1);
                    }
                }
            }
            catch (Exception expObj)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "GetStringWithoutParamValue()" + expObj.ToString(), DebLogIdentifierHost.ERROR);
            }
            return enumDes;
        }
    }
    #endregion

}
