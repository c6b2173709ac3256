/*
 * Decodes 32-bit USB Power Delivery data objects into PDOData records. Each field is cut out of
 * the raw word by shift and mask, scaled to volts, amps or watts where it has a unit, and added as
 * a PDOElement that carries the raw value, the scaled value, display text and a bit-range label;
 * PdoDesc gets a one-line summary. The PPS decoder fills a PDOData the caller passes in. The
 * Request decoder picks a layout per word by looking up the referenced object position in
 * capability lists held statically on UsbPDHelper, so those lists must be filled before a Request
 * is decoded. The BIST decoder also writes the decoded type back onto the PDMessage. Each method
 * catches and logs any exception and returns what it had built so far.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// Predtermine supply type
        /// </summary>
        /// <param name="uiListdata"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool ProgrammablePowerSupplySink(uint uiListdata, ref PDOData data, PowerSupplyType supplyType)
        {
            // The return value starts false and nothing changes it, so the decoded result reaches
            // the caller only through the elements and PdoDesc written into data.
            bool ret = false;
            try
            {
                // Bits 29:28 choose the layout: 0b10 and 0b11 are treated as reserved, 0b01 uses
                // the form with a 9-bit maximum voltage and a power byte, and 0b00 uses the form
                // with an 8-bit maximum voltage and a 7-bit current.
                uint PPSBit = ((uiListdata >> 28) & 0x03);
                if (PPSBit == 0b10 || PPSBit == 0b11)
                {
                    // For the reserved case a single element holds the whole raw word, with no
                    // scaled value and no bit label.
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, uiListdata, 0, "", "", 0));
                    data.PdoDesc = "Reserved";
                }
                else if (PPSBit == 0b01)
                {
                    // PPSBit2 re-reads the same bits as PPSBit, so in this branch it is always 1.
                    uint SupplyType = ((uiListdata >> 30) & 0x03);
                    uint PPSBit2 = ((uiListdata >> 28) & 0x03);
                    uint ppsReserved1 = ((uiListdata >> 26) & 0x03);
                    // The 9-bit mask covers bits 25:17 in 100 mV units; for example, a raw 210
                    // becomes 21.0 V.
                    uint MaxVolatge = ((uiListdata >> 17) & 0x1FF);
                    double MaxVoltageStr = MaxVolatge * 0.1;
                    uint ppsReserved2 = ((uiListdata >> 16) & 0x01);
                    uint MinVolatge = ((uiListdata >> 8) & 0xFF);
                    double MinVoltageStr = MinVolatge * 0.1;
                    // The low byte is reported unscaled as watts under EPR_Source_PDP; for
                    // example, a raw 100 is shown as 100 W.
                    uint MaxCurrent = (uiListdata) & 0xFF;

                    double MaxPowerStr = MaxCurrent;
                    string ppsSupplyType = "[31:30]", ppsPPS2 = "[29:28]", ppsReserved3 = "[27:26]", ppsMaxVoltage = "[25:17]", ppsReserved4 = "[16]", ppsMinVoltage = "[15:8]", ppsMaxCurrent = "[7:0]";
                    // Elements are appended from the lowest bit field up to bits 31:30, so the
                    // list runs in ascending bit order.
                    data.ElementList.Add(new PDOElement(PDOEnum.EPR_Source_PDP, MaxCurrent, MaxPowerStr, DecValuetoString(MaxPowerStr, "W"), ppsMaxCurrent, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, MinVolatge, MinVoltageStr, DecValuetoString(MinVoltageStr, "V"), ppsMinVoltage, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, ppsReserved2, ppsReserved2, "", ppsReserved4, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, MaxVolatge, MaxVoltageStr, DecValuetoString(MaxVoltageStr, "V"), ppsMaxVoltage, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, ppsReserved1, ppsReserved1, "", ppsReserved3, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.EPR_Programmable_Power_Supply, PPSBit2, PPSBit2, DecValuetoString(PPSBit2, ""), ppsPPS2, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, SupplyType, SupplyType, supplyType.ToString(), ppsSupplyType, 0));
                    // The "#.##" format drops trailing zeros and gives an empty string for 0; for
                    // example, minimum 50, maximum 210 and power 100 produce "PPS: (5~21)V 100W".
                    data.PdoDesc = "PPS: (" + MinVoltageStr.ToString("#.##") + "~" + MaxVoltageStr.ToString("#.##") + ")" + "V" + " " + MaxPowerStr.ToString("#.##") + "W";
                }
                else
                {
                    uint SupplyType = ((uiListdata >> 30) & 0x03);
                    uint PPSBit2 = ((uiListdata >> 28) & 0x03);
                    // In this layout the reserved block widens to bits 27:25, so the maximum
                    // voltage shrinks to 8 bits (24:17) while keeping 100 mV units.
                    uint ppsReserved1 = ((uiListdata >> 25) & 0x07);
                    uint MaxVolatge = ((uiListdata >> 17) & 0xFF);
                    double MaxVoltageStr = MaxVolatge * 0.1;
                    uint ppsReserved2 = ((uiListdata >> 16) & 0x01);
                    uint MinVolatge = ((uiListdata >> 8) & 0xFF);
                    double MinVoltageStr = MinVolatge * 0.1;
                    uint ppsReserved3 = ((uiListdata >> 7) & 0x01);
                    // The current field is 7 bits in 50 mA units; for example, a raw 60 becomes
                    // 3.0 A.
                    uint MaxCurrent = (uiListdata) & 0x7F;
                    double MaxCurrentStr = MaxCurrent * 0.05;
                    string ppsSupplyType = "[31:30]", ppsPPS2 = "[29:28]", ppsReserved3_1 = "[27:25]", ppsMaxVoltage = "[24:17]", ppsReserved4 = "[16]", ppsMinVoltage = "[15:8]", ppsReserved5 = "[7]", ppsMaxCurrent = "[6:0]";
                    // As in the other branch, fields are appended in ascending bit order, from
                    // [6:0] up to [31:30].
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Current, MaxCurrent, MaxCurrentStr, DecValuetoString(MaxCurrentStr, "A"), ppsMaxCurrent, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, ppsReserved3, ppsReserved3, "", ppsReserved5, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Min_Voltage, MinVolatge, MinVoltageStr, DecValuetoString(MinVoltageStr, "V"), ppsMinVoltage, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, ppsReserved2, ppsReserved2, "", ppsReserved4, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Max_Voltage, MaxVolatge, MaxVoltageStr, DecValuetoString(MaxVoltageStr, "V"), ppsMaxVoltage, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Reserved, ppsReserved1, ppsReserved1, "", ppsReserved3_1, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.SPR_Programmable_Power_Supply, PPSBit2, PPSBit2, DecValuetoString(PPSBit2, ""), ppsPPS2, 0));
                    data.ElementList.Add(new PDOElement(PDOEnum.Supply_Type, SupplyType, SupplyType, supplyType.ToString(), ppsSupplyType, 0));
                    // For example, minimum 33, maximum 110 and current 60 produce "PPS: (3.3~11)V
                    // 3A".
                    data.PdoDesc = "PPS: (" + MinVoltageStr.ToString("#.##") + "~" + MaxVoltageStr.ToString("#.##") + ")" + "V" + " " + MaxCurrentStr.ToString("#.##") + "A";
                }

            }
            catch (Exception ex)
            {
                // If something throws, data keeps whatever elements were appended before the
                // failure.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "BeltaRex : UsbPDHelper -> ProgrammablePowerSupply()" + ex);
            }

            return ret;
        }

        /// <summary>
        /// Get Request PDO list
        /// </summary>
        /// <param name="pdoList"></param>
        /// <param name="specRev"></param>
        /// <param name="isTestermsg"></param>
        /// <returns></returns>
        private List<PDOData> GetRequest_PdoDataList(List<uint> pdoList, uint specRev, bool isTestermsg)
        {
            // Builds one PDOData per Request word in pdoList; specRev 2 switches to the layout
            // with a 4-bit object position and the EPR and unchunked flags.
            List<PDOData> dataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData itmPDOData = new PDOData("");
                    itmPDOData.PdoRawData = pdoList[i];

                    // Bits 30:28 give the position of the capability object the request refers to;
                    // that position decides which field layout applies.
                    uint objectIndex = (uint)((pdoList[i] >> 28) & 0x0007);

                    // By default the supply type comes from the DUT's stored source capabilities
                    // at that position.
                    PowerSupplyType supplyType = Get_Supplytype_PDOind(UsbPDHelper.m_DUT_src_capList, objectIndex);

                    if (UsbPDHelper.m_Tester_src_capList.Count > 0)
                    {
                        // When the tester has recorded source capabilities and this message is not
                        // from the tester, the tester's list is used instead; otherwise the DUT
                        // lookup stands.
                        if (isTestermsg == false) supplyType = Get_Supplytype_PDOind(UsbPDHelper.m_Tester_src_capList, objectIndex);
                    }

                    // Fixed and Variable supplies share one layout whose low 20 bits are two
                    // 10-bit currents.
                    if (supplyType == PowerSupplyType.FixedSupply || supplyType == PowerSupplyType.Variable)//fixedSupply & variable -> fixedSupply
                    {
                        uint objUnchunkedSupport = ((uint)(pdoList[i]) >> 31) & (0x0001);
                        uint objPosition = ((uint)(pdoList[i]) >> 28) & (0x0007);
                        // Both a 3-bit position (30:28) and a 4-bit position (31:28) are read,
                        // because the revision check below decides which one is shown.
                        uint objPosition2s = ((uint)(pdoList[i]) >> 28) & (0x000F);
                        uint objGiveBackFlag = ((uint)(pdoList[i]) >> 27) & (0x0001);
                        uint objCapMismatch = ((uint)(pdoList[i]) >> 26) & (0x0001);
                        uint objUSBCommsCapable = ((uint)(pdoList[i]) >> 25) & (0x0001);
                        uint objUSBSuspend = ((uint)(pdoList[i]) >> 24) & (0x0001);
                        uint objUnchunkedSupport2 = ((uint)(pdoList[i]) >> 23) & (0x0001);
                        uint objEPRModeCapable = ((uint)(pdoList[i]) >> 22) & (0x0001);
                        // objReserved takes 4 bits (23:20) for the older layout; objReserved2
                        // takes only bits 21:20 for specRev 2, where bits 23 and 22 carry flags.
                        uint objReserved = ((uint)(pdoList[i]) >> 20) & (0x000F);
                        uint objReserved2 = ((uint)(pdoList[i]) >> 20) & (0x0003);
                        uint objOperatingCurrent = ((uint)(pdoList[i]) >> 10) & (0x03ff);
                        uint objMaxOrMinCurrent = ((uint)(pdoList[i])) & (0x03ff);

                        // Both currents are in 10 mA units; for example, a raw 300 becomes 300 *
                        // 10 / 1000 = 3.0 A.
                        double opCurStr = ((double)objOperatingCurrent * 10) / 1000; // Unit 10mA
                        double maxOrMiCurStr = ((double)objMaxOrMinCurrent * 10) / 1000; // Unit 10mA

                        //UI mapping Bit 
                        string strObjUnchunkedSupport = "[31]";
                        string strObjPosition = "[30:28]";
                        string strObjPosition2s = "[31:28]";
                        string strObjGiveBackFlag = "[27]";
                        string strObjCapMismatch = "[26]";
                        string strObjUSBCommsCapable = "[25]";
                        string strObjUSBSuspend = "[24]";
                        string strObjUnchunkedSupport2 = "[23]";
                        string strObjUnchunkedSupport2s = "[23:20]";
                        string strObjEPRModeCapable = "[22]";
                        string strObjReserved2 = "[21:20]";
                        string strObjOperatingCurrent = "[19:10]";
                        string strObjMaxOrMinCurrent = "[9:0]";

                        string strMaxOrMin = "MaxCurrent = ";

                        // The Give Back flag decides how bits 9:0 are labelled: when it is 0 they
                        // are the maximum current, and when it is 1 they are the minimum current.
                        // The summary label follows the same choice.
                        if (objGiveBackFlag == 0)
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, objMaxOrMinCurrent, maxOrMiCurStr, DecValuetoString(maxOrMiCurStr, "A"), strObjMaxOrMinCurrent, 10));
                        else
                        {
                            strMaxOrMin = "MinCurrent = ";
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Min_Current, objMaxOrMinCurrent, maxOrMiCurStr, DecValuetoString(maxOrMiCurStr, "A"), strObjMaxOrMinCurrent, 10));
                        }
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, objOperatingCurrent, opCurStr, DecValuetoString(opCurStr, "A"), strObjOperatingCurrent, 10));


                        // With specRev 2, bits 23 and 22 become flags and the position spans bits
                        // 31:28.
                        if (specRev == 2)
                        {
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved2, objReserved2, "", strObjReserved2, 2));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, objEPRModeCapable, objEPRModeCapable, "", strObjEPRModeCapable, 1));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, objUnchunkedSupport2, objUnchunkedSupport2, BitValuetoString(objUnchunkedSupport2), strObjUnchunkedSupport2, 1));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition2s, objPosition2s, "", strObjPosition2s, 4));
                        }
                        else
                        {
                            // Outside specRev 2, bits 23:20 form one reserved block, the position
                            // spans only 30:28, and bit 31 is listed as reserved.
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved, objReserved, "", strObjUnchunkedSupport2s, 0));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition, objPosition, "", strObjPosition, 0));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objUnchunkedSupport, objUnchunkedSupport, "", strObjUnchunkedSupport, 0));
                        }

                        // The flags in bits 24 to 27 are shown the same way on both revisions.
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, objUSBSuspend, objUSBSuspend, BitValuetoString(objUSBSuspend), strObjUSBSuspend, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, objUSBCommsCapable, objUSBCommsCapable, BitValuetoString(objUSBCommsCapable), strObjUSBCommsCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, objCapMismatch, objCapMismatch, BitValuetoString(objCapMismatch), strObjCapMismatch, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, objGiveBackFlag, objGiveBackFlag, BitValuetoString(objGiveBackFlag), strObjGiveBackFlag, 1));
                        // The summary always uses the 3-bit position; for example, position 1,
                        // operating raw 150 and maximum raw 300 give "PDO#1; OpCurrent = 1.5A;
                        // MaxCurrent = 3A". The "#0.##" format keeps a leading 0 for zero values.
                        itmPDOData.PdoDesc = "PDO#" + objPosition.ToString() + "; OpCurrent = " + opCurStr.ToString("#0.##") + "A; " + strMaxOrMin + maxOrMiCurStr.ToString("#0.##") + "A";

                    }
                    else if (supplyType == PowerSupplyType.Battery)
                    {
                        // Battery requests use the same flag bits as Fixed, but bits 19:10 and 9:0
                        // hold power values.
                        uint objUnchunkedSupport = ((uint)(pdoList[i]) >> 31) & (0x0001);
                        uint objPosition = ((uint)(pdoList[i]) >> 28) & (0x0007);
                        uint objPosition2s = ((uint)(pdoList[i]) >> 28) & (0x000F);
                        uint objGiveBackFlag = ((uint)(pdoList[i]) >> 27) & (0x0001);
                        uint objCapMismatch = ((uint)(pdoList[i]) >> 26) & (0x0001);
                        uint objUSBCommsCapable = ((uint)(pdoList[i]) >> 25) & (0x0001);
                        uint objUSBSuspend = ((uint)(pdoList[i]) >> 24) & (0x0001);
                        uint objUnchunkedSupport2 = ((uint)(pdoList[i]) >> 23) & (0x0001);
                        uint objEPRModeCapable = ((uint)(pdoList[i]) >> 22) & (0x0001);
                        uint objReserved = ((uint)(pdoList[i]) >> 20) & (0x000F);
                        uint objReserved2 = ((uint)(pdoList[i]) >> 20) & (0x0003);
                        uint objOperatingPower = ((uint)(pdoList[i]) >> 10) & (0x03ff);
                        uint objMaxPower = ((uint)(pdoList[i])) & (0x03ff);

                        string strObjUnchunkedSupport = "[31]";
                        string strObjPosition = "[30:28]";
                        string strObjPosition2s = "[31:28]";
                        string strObjGiveBackFlag = "[27]";
                        string strObjCapMismatch = "[26]";
                        string strObjUSBCommsCapable = "[25]";
                        string strObjUSBSuspend = "[24]";
                        string strObjUnchunkedSupport2 = "[23]";
                        string strObjUnchunkedSupport2s = "[23:20]";
                        string strObjEPRModeCapable = "[22]";
                        string strObjReserved2 = "[21:20]";
                        string strObjOperatingPower = "[19:10]";
                        string strObjMaxPower = "[9:0]";

                        // Power is in 250 mW units; for example, a raw 60 becomes 60 * 250 / 1000
                        // = 15.0 W.
                        double opPowerStr = ((double)objOperatingPower) * 250 / 1000;
                        double maxPowerStr = ((double)objMaxPower) * 250 / 1000;

                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, objMaxPower, maxPowerStr, DecValuetoString(maxPowerStr, "W"), strObjMaxPower, 10));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Operational_Power, objOperatingPower, opPowerStr, DecValuetoString(opPowerStr, "W"), strObjOperatingPower, 10));

                        // With specRev 2 the reserved bits 21:20, the EPR flag, the 4-bit position
                        // and the unchunked flag are listed; otherwise bits 23:20 are listed as
                        // one reserved block.
                        if (specRev == 2)
                        {
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved2, objReserved2, "", strObjReserved2, 2));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, objEPRModeCapable, objEPRModeCapable, "", strObjEPRModeCapable, 1));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition2s, objPosition2s, "", strObjPosition2s, 4));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, objUnchunkedSupport2, objUnchunkedSupport2, BitValuetoString(objUnchunkedSupport2), strObjUnchunkedSupport2, 1));
                        }
                        else itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved, objReserved, "", strObjUnchunkedSupport2s, 0));

                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, objUSBSuspend, objUSBSuspend, BitValuetoString(objUSBSuspend), strObjUSBSuspend, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, objUSBCommsCapable, objUSBCommsCapable, BitValuetoString(objUSBCommsCapable), strObjUSBCommsCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, objCapMismatch, objCapMismatch, BitValuetoString(objCapMismatch), strObjCapMismatch, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, objGiveBackFlag, objGiveBackFlag, BitValuetoString(objGiveBackFlag), strObjGiveBackFlag, 1));
                        // The 3-bit position and bit 31 are appended on both revisions, after the
                        // revision-specific fields.
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition, objPosition, "", strObjPosition, 4));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objUnchunkedSupport, objUnchunkedSupport, "", strObjUnchunkedSupport, 2));

                        // The summary uses three decimals because 250 mW steps give values such as
                        // 0.25 or 0.75 W; for example, a raw 3 gives "0.75W". It reports only the
                        // operating power.
                        itmPDOData.PdoDesc = "PDO#" + objPosition.ToString() + "; Operational Power = " + opPowerStr.ToString("#.###") + "W";
                    }
                    else if (supplyType == PowerSupplyType.Augmented_PDO) //Augmented Power Data Objects 
                    {
                        // Augmented PDO requests use a 4-bit position and put a 12-bit voltage in
                        // bits 20:9 and a 7-bit current in bits 6:0, with reserved bits 27, 21 and
                        // 8:7.
                        uint objPosition = ((uint)(pdoList[i]) >> 28) & (0x000F);
                        uint objCapMismatch = ((uint)(pdoList[i]) >> 26) & (0x0001);
                        uint objUSBCommsCapable = ((uint)(pdoList[i]) >> 25) & (0x0001);
                        uint objUSBSuspend = ((uint)(pdoList[i]) >> 24) & (0x0001);
                        uint objUnchunkedSupport2 = ((uint)(pdoList[i]) >> 23) & (0x0001);
                        uint objEPRModeCapable = ((uint)(pdoList[i]) >> 22) & (0x0001);
                        uint objReserved3 = ((uint)(pdoList[i]) >> 27) & (0x0001);
                        uint objreserved4 = ((uint)(pdoList[i]) >> 21) & (0x0001);
                        uint objreserved5 = ((uint)(pdoList[i]) >> 7) & (0x0003);
                        // The 0xFFF mask after shifting by 9 covers exactly bits 20:9.
                        uint objPPS_ApdoMaxVoltage = ((uint)(pdoList[i]) >> 9) & (0xFFF);
                        uint objPPS_APDOMaxCurrent = ((uint)(pdoList[i])) & (0x007F);

                        string strObjPosition = "[31:28]";
                        string strObjCapMismatch = "[26]";
                        string strObjUSBCommsCapable = "[25]";
                        string strObjUSBSuspend = "[24]";
                        string strObjUnchunkedSupport2 = "[23]";
                        string strObjEPRModeCapable = "[22]";
                        string reservedBit27 = "[27]";
                        string reservedBit21 = "[21]";
                        string reservedBit87 = "[8:7]";
                        string maxVoltage = "[20:9]";
                        string maxCurrent = "[6:0]";

                        // Voltage is in 20 mV units and current in 50 mA units; for example, raw
                        // 450 and 60 become 9.0 V and 3.0 A.
                        double ops = objPPS_ApdoMaxVoltage * 0.02; // Unit 20mV
                        double opCurrent = objPPS_APDOMaxCurrent * 0.05; // Unit 50mA

                        // The 7-bit current is listed as the operational current.
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, objPPS_APDOMaxCurrent, opCurrent, DecValuetoString(opCurrent, "A"), maxCurrent, 7));

                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved3, objReserved3, "", reservedBit27, 2));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Voltage, objPPS_ApdoMaxVoltage, ops, DecValuetoString(ops, "V"), maxVoltage, 12));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objreserved4, objreserved4, "", reservedBit21, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, objEPRModeCapable, objEPRModeCapable, "", strObjEPRModeCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, objUnchunkedSupport2, objUnchunkedSupport2, BitValuetoString(objUnchunkedSupport2), strObjUnchunkedSupport2, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, objUSBSuspend, objUSBSuspend, BitValuetoString(objUSBSuspend), strObjUSBSuspend, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, objUSBCommsCapable, objUSBCommsCapable, BitValuetoString(objUSBCommsCapable), strObjUSBCommsCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, objCapMismatch, objCapMismatch, BitValuetoString(objCapMismatch), strObjCapMismatch, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objreserved5, objreserved5, "", reservedBit87, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition, objPosition, "", strObjPosition, 4));
                        // For example, raw voltage 450, raw current 60 and position 4 give "PDO#4:
                        // OpVoltage = 9V; OpCurrent=3A".
                        itmPDOData.PdoDesc = "PDO#" + objPosition.ToString() + ": OpVoltage = " + ops.ToString("#.##") + "V; OpCurrent=" + opCurrent.ToString("#.##") + "A";
                    }
                    else if (supplyType == PowerSupplyType.AVS) //Adjustable Voltage Supply
                    {
                        // AVS requests share the Augmented PDO bit layout; only the voltage scale
                        // differs.
                        uint objPosition = ((uint)(pdoList[i]) >> 28) & (0x000F);
                        uint objCapMismatch = ((uint)(pdoList[i]) >> 26) & (0x0001);
                        uint objUSBCommsCapable = ((uint)(pdoList[i]) >> 25) & (0x0001);
                        uint objUSBSuspend = ((uint)(pdoList[i]) >> 24) & (0x0001);
                        uint objUnchunkedSupport2 = ((uint)(pdoList[i]) >> 23) & (0x0001);
                        uint objEPRModeCapable = ((uint)(pdoList[i]) >> 22) & (0x0001);
                        uint objReserved3 = ((uint)(pdoList[i]) >> 27) & (0x0001);
                        uint objreserved4 = ((uint)(pdoList[i]) >> 21) & (0x0001);
                        uint objreserved5 = ((uint)(pdoList[i]) >> 7) & (0x0003);
                        uint objPPS_ApdoMaxVoltage = ((uint)(pdoList[i]) >> 9) & (0xFFF);
                        uint objPPS_APDOMaxCurrent = ((uint)(pdoList[i])) & (0x007F);
                        string strObjPosition = "[31:28]";
                        string strObjCapMismatch = "[26]";
                        string strObjUSBCommsCapable = "[25]";
                        string strObjUSBSuspend = "[24]";
                        string strObjUnchunkedSupport2 = "[23]";
                        string strObjEPRModeCapable = "[22]";
                        string reservedBit27 = "[27]";
                        string reservedBit21 = "[21]";
                        string reservedBit87 = "[8:7]";
                        string maxVoltage = "[20:9]";
                        string maxCurrent = "[6:0]";

                        // AVS voltage is in 25 mV units; for example, a raw 600 becomes 15.0 V.
                        // Current keeps 50 mA units.
                        double avsMaxVoltage = objPPS_ApdoMaxVoltage * 0.025; // Unit 25mV
                        double avsMaxCurrent = objPPS_APDOMaxCurrent * 0.05; // Unit 50mA

                        // Elements are appended in the same order as the Augmented PDO branch, so
                        // both kinds display alike.
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, objPPS_APDOMaxCurrent, avsMaxCurrent, DecValuetoString(avsMaxCurrent, "A"), maxCurrent, 7));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objReserved3, objReserved3, "", reservedBit27, 2));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Voltage, objPPS_ApdoMaxVoltage, avsMaxVoltage, DecValuetoString(avsMaxVoltage, "V"), maxVoltage, 12));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objreserved4, objreserved4, "", reservedBit21, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, objEPRModeCapable, objEPRModeCapable, "", strObjEPRModeCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, objUnchunkedSupport2, objUnchunkedSupport2, BitValuetoString(objUnchunkedSupport2), strObjUnchunkedSupport2, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, objUSBSuspend, objUSBSuspend, BitValuetoString(objUSBSuspend), strObjUSBSuspend, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, objUSBCommsCapable, objUSBCommsCapable, BitValuetoString(objUSBCommsCapable), strObjUSBCommsCapable, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, objCapMismatch, objCapMismatch, BitValuetoString(objCapMismatch), strObjCapMismatch, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, objreserved5, objreserved5, "", reservedBit87, 1));
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objPosition, objPosition, "", strObjPosition, 4));
                        itmPDOData.PdoDesc = "PDO#" + objPosition.ToString() + ": OpVoltage = " + avsMaxVoltage.ToString("#.##") + "V; OpCurrent=" + avsMaxCurrent.ToString("#.##") + "A";
                    }
                    else
                    {
                        // Any other supply type, including one the lookup could not resolve to a
                        // known kind, is kept as one reserved element holding the whole raw word.
                        itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, "", "", 0));
                        itmPDOData.PdoDesc = "Reserved";
                    }

                    // Each input word normally adds exactly one entry, so output index i matches
                    // pdoList[i].
                    dataList.Add(itmPDOData);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the returned list holds only the words decoded
                // before it. A null pdoList yields an empty list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "BeltaRex : UsbPDHelper -> GetRequest_PdoDataList() -> ", ex);
            }

            return dataList;
        }


        /// <summary>
        /// Gets the BIST PDO list.
        /// </summary>
        /// <param name="pdoList">The PDO list.</param>
        /// <param name="specRev">The spec rev.</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private List<PDOData> GetBIST_PdoDataList(List<uint> pdoList, uint specRev, PDMessage msg)
        {
            // Decodes a BIST message: only the first word, the BIST data object, is split into
            // fields; every word still gets a PDOData carrying its raw value.
            List<PDOData> dataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData itmPDOData = new PDOData("");
                    itmPDOData.PdoRawData = pdoList[i];

                    // Words after the first are added without elements, because only the first
                    // word's fields are decoded here.
                    if (i == 0)
                    {
                        // The BIST type is the top 4 bits (31:28); the low 28 bits are split
                        // differently by revision.
                        uint bisttypeval = (pdoList[i] >> 28) & 0x0f;
                        uint preserve = (pdoList[i] >> 16) & 0x0fff;
                        // preserve_CTLV2 takes all 28 low bits as one reserved field for specRev
                        // 2. preserve (27:16) and bistCounterval (15:0) are used otherwise.
                        uint preserve_CTLV2 = (pdoList[i]) & 0x0FFFFFFF;
                        uint bistCounterval = (pdoList[i]) & 0xffff;
                        string bistType = "Reserved";
                        string bistTypeBit = "[31:28]";
                        string bistCounterBit = "[27:16]";
                        string bistCounterBit_CLTV2 = "[27:0]";
                        string bistCounterBit2 = "[15:0]";
                        // With specRev 2, only values 5, 8, 9 and 10 name a BIST type; any other
                        // value, including 0 to 4, stays Reserved.
                        if (specRev == 2)
                        {

                            BIST_TYPE bist_Type = BIST_TYPE.Reserved;

                            // For example, a first word of 0x50000000 gives bisttypeval 5, which
                            // maps to BIST_Carrier_Mode2 on both revisions.
                            if (bisttypeval == 5) bist_Type = BIST_TYPE.BIST_Carrier_Mode2;
                            if (bisttypeval == 8) bist_Type = BIST_TYPE.BIST_Test_Data;
                            if (bisttypeval == 9) bist_Type = BIST_TYPE.BIST_Shared_Test_Entry;
                            if (bisttypeval == 10) bist_Type = BIST_TYPE.BIST_Shared_Test_Exit;

                            // The decoded type is also stored on msg, so the caller's message sees
                            // it; a null msg throws here and is caught below.
                            msg.BistType = bist_Type;
                            bistType = bist_Type.ToString();
                            itmPDOData.PdoDesc = bistType;
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, bisttypeval, bisttypeval, bistType, bistTypeBit, 0));
                            // For specRev 2, bits 27:0 are shown as a single reserved element with
                            // no counter.
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, preserve_CTLV2, preserve_CTLV2, "", bistCounterBit_CLTV2, 0));
                        }
                        else
                        {
                            // Outside specRev 2, values 0 to 8 each name a type; 9 to 15 stay
                            // Reserved.
                            BIST_TYPE bist_Type = BIST_TYPE.Reserved;

                            if (bisttypeval == 0) bist_Type = BIST_TYPE.BIST_Receive_Mode;
                            if (bisttypeval == 1) bist_Type = BIST_TYPE.BIST_Transmit_Mode;
                            if (bisttypeval == 2) bist_Type = BIST_TYPE.Returned_BIST_Counter;
                            if (bisttypeval == 3) bist_Type = BIST_TYPE.BIST_Carrier_Mode0;
                            if (bisttypeval == 4) bist_Type = BIST_TYPE.BIST_Carrier_Mode1;
                            if (bisttypeval == 5) bist_Type = BIST_TYPE.BIST_Carrier_Mode2;
                            if (bisttypeval == 6) bist_Type = BIST_TYPE.BIST_Carrier_Mode3;
                            if (bisttypeval == 7) bist_Type = BIST_TYPE.BIST_Eye_Pattern;
                            if (bisttypeval == 8) bist_Type = BIST_TYPE.BIST_Test_Data;

                            msg.BistType = bist_Type;
                            itmPDOData.PdoDesc = bist_Type.ToString();
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, bisttypeval, bisttypeval, bist_Type.ToString(), bistTypeBit, 0));
                            // The older layout splits the low 28 bits into a 12-bit reserved block
                            // (27:16) and a 16-bit counter (15:0).
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.Reserved, preserve, preserve, "", bistCounterBit, 0));
                            itmPDOData.ElementList.Add(new PDOElement(PDOEnum.BIST_Counter, bistCounterval, bistCounterval, "", bistCounterBit2, 0));
                        }
                    }
                    // Every word is added, decoded or not, so the output keeps one entry per input
                    // word.
                    dataList.Add(itmPDOData);
                }
            }
            catch (Exception ex)
            {
                // On an exception the loop stops and the words decoded so far are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "BeltaRex : UsbPDHelper -> GetBIST_PdoDataList() -> ", ex);

            }
            return dataList;

        }

    }

}
