/*
 * Decodes USB Power Delivery message payloads, given as byte or 32-bit word lists, into PDOData
 * objects. Each object's ElementList holds PDOElement entries carrying a raw field, a scaled
 * value, a description and a bit or byte range label, and some entries nest split-out fields in
 * SubElementList. Each decoder pulls its fields out by shifting and masking and scales them into
 * amperes, volts, watts or percent. On any exception it logs through FWAppObj.FWHost and returns
 * what it had built so far. The EPR request decoder picks its layout from capability lists held in
 * the class, and the EPR mode decoder writes the decoded action back onto the PDMessage it is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFrameWork;
using static SelvaDex.UsbPDHelper;


namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// Decodes a Sink Capabilities Extended payload byte by byte into one PDOData, labelling
        /// each element with its byte index range. With fewer than 24 bytes, the first index past
        /// the end throws. The catch then logs the exception with the size message, and the caller
        /// gets the partly filled PDOData.
        /// </summary>
        public PDOData SnkCapExt(List<byte> pdoList, uint DataSize) 
        { 
            // Declared outside the try so the catch path can still return it.
            PDOData pdoData = null;
            // Filled only when the list is short; it is appended to the logged text so a failed
            // decode shows the likely cause.
            string inSuffientMsg = "";
            try
            {
                // Created before any byte is read, so the returned object is non-null even when
                // decoding throws.
                pdoData = new PDOData("");
                if (pdoList.Count < 24)
                {
                    inSuffientMsg = "Insufficient Data Size in Sink Capabilities Extended Message";
                }
                pdoData = new PDOData("");

                // Multi-byte fields are little-endian, with the higher index shifted up: bytes
                // 0x34, 0x12 give vid 0x1234.
                uint vid = ((uint)pdoList[1] << 8) | (uint)pdoList[0];
                uint pid = ((uint)pdoList[3] << 8) | (uint)pdoList[2];
                // XID spans bytes 4..7 with the lowest byte first, so bytes 01 00 00 00 give 1.
                uint xid = ((uint)pdoList[7] << 24) | ((uint)pdoList[6] << 16) |
                            ((uint)pdoList[5] << 8) | (uint)pdoList[4];
                // Bytes 8..10 are single-byte version numbers kept as they are.
                uint firmwareVersion = pdoList[8];
                uint hwVersion = pdoList[9];
                uint sKEDBversion = pdoList[10];
                // These strings are byte index labels shown beside each element, not bit positions
                // within a word.
                string bits10_0 = "[1:0]";
                string bits3_2 = "[3:2]";
                string bits7_4 = "[7:4]";
                string bits8 = "[8]";
                string bits9 = "[9]";
                string bits10 = "[10]";

                // For these identification fields the value and scaled value are the same raw
                // number, and the description is empty.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vid, vid, "", bits10_0));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Product_ID, pid, pid, "", bits3_2));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.XID, xid, xid, "", bits7_4));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.FW_Version, firmwareVersion, firmwareVersion, "", bits8));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.HW_Version, hwVersion, hwVersion, "", bits9));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.SKEDB_Version, sKEDBversion, sKEDBversion, "", bits10));

                uint Byte11 = pdoList[11];
                string bits11 = "[11]";

                // Only the low two bits select the load step rate: 0 and 1 map to rates, and 2 or
                // 3 fall to Reserved.
                uint loadstepswitch = Byte11 & 0x03;

                string LSswitchValStr = "";
                if(loadstepswitch==0)
                LSswitchValStr = "150mA/us";
                else if(loadstepswitch==1)
                    LSswitchValStr = "500mA/us";
                else
                    LSswitchValStr = "Reserved";

                // The element stores the whole of byte 11, not just the two rate bits.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Load_Step, Byte11, Byte11, "", bits11));


                // Bytes 12 and 13 form a 16-bit sink load characteristics word; the steps below
                // trace it with 0x8A2C as an example.
                uint byte13_12 = ((uint)pdoList[13] << 8) | pdoList[12];
                string bits13_12 = "[13:12]";

                string overloadcurrpct = "";
                string overloadtime = "";
                string dutycyclestr = "";
                string vbusDropstr = "";

                // Bits 4:0 count 10 % steps, and any count above 25 is pinned at 250 %. 0x8A2C
                // gives 12, so 120 %.
                uint snkLdCharOverloadpct = (byte13_12 & 0x1F);
                double percent = snkLdCharOverloadpct * 10;
                if (snkLdCharOverloadpct > 25)
                    percent = 250;
                overloadcurrpct = "OL_percent(" + percent.ToString("#0.##") + "%);";

                // Bits 10:5 count 20 ms periods and are stored in seconds: 0x8A2C gives 17, so
                // 0.34 s.
                uint snkLdCharOverloadtime = (byte13_12 >> 5) & 0x003F;   
                double overtime = snkLdCharOverloadtime * 0.02;
                overloadtime = "OL_period(" + overtime.ToString("#0.###") + "s);";

                // Bits 14:11 count 5 % duty cycle steps: 0x8A2C gives 1, so 5 %.
                uint snkLdCharDutyCycle = (byte13_12 >> 11) & 0x000F;
                double dutyCycle = snkLdCharDutyCycle * 5;
                dutycyclestr = "DutyCycle%:(" + dutyCycle.ToString("#0.##") + "%);";

                // Bit 15 is the VBus drop flag, which is 1 for 0x8A2C.
                uint snkLdCharVBusDrop = (byte13_12 >> 15) & 0x0001;
                vbusDropstr = "VbusDrop:(" + snkLdCharVBusDrop.ToString() + ");";

                // The parent element keeps the raw 16-bit word, and the four sub-elements carry
                // the decoded parts with their formatted text.
                PDOElement SnkLdCharElement = new PDOElement(PDOEnum.Snk_Load_Char, byte13_12, byte13_12, "", bits13_12);

                SnkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_percent, snkLdCharOverloadpct, percent, overloadcurrpct));
                SnkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_Time, snkLdCharOverloadtime, overtime, overloadtime));
                SnkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Duty_Cycle, snkLdCharDutyCycle, dutyCycle, dutycyclestr));
                SnkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop, snkLdCharVBusDrop, snkLdCharVBusDrop, vbusDropstr));

                pdoData.ElementList.Add(SnkLdCharElement);

                uint byte14 = pdoList[14];
                string bits14 = "[14]";

                // Bits 0..2 are single compliance flags, and bits 7:3 are kept together as one
                // reserved value.
                uint lps = byte14 & 0x01;
                uint ps1 = (byte14 >> 1) & 0x01;
                uint ps2 = (byte14 >> 2) & 0x01;
                uint reserved = (byte14 >> 3) & 0x1F;

                string LIPSComplaintStr = "";
                string PS1ComplaintStr = "";
                string PS2ComplaintStr = "";

                // A cleared flag leaves its text empty. The PS1 and PS2 texts begin with a "; "
                // separator.
                if (lps == 1)
                    LIPSComplaintStr = "LPSComplaint(Set)";
                if (ps1 == 1)
                    PS1ComplaintStr = "; PS1Complaint(Set)";
                if (ps2 == 1)
                    PS2ComplaintStr = "; PS2Complaint(Set)";

                // As with the other grouped bytes, the parent holds the whole byte and the
                // sub-elements hold the split fields.
                PDOElement Compliance = new PDOElement(PDOEnum.Compliance, byte14, byte14, "", bits14);

                Compliance.SubElementList.Add(new PDOElement(PDOEnum.LPS, lps, lps, LIPSComplaintStr));
                Compliance.SubElementList.Add(new PDOElement(PDOEnum.PS1, ps1, ps1, PS1ComplaintStr));
                Compliance.SubElementList.Add(new PDOElement(PDOEnum.PS2, ps2, ps2, PS2ComplaintStr));
                Compliance.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "Reserved Bytes"));

                pdoData.ElementList.Add(Compliance);


                uint byte15 = pdoList[15];
                string bits15 = "[15]";

                // Values 0..3 map to named texts; any value above 3 keeps the Reserved text.
                string touchTempstr = "Reserved";
                if (byte15 == 0)
                    touchTempstr = "Not Applicable";
                if (byte15 == 1)
                    touchTempstr = "default";
                if (byte15 == 2)
                    touchTempstr = "TS1";
                if (byte15 == 3)
                    touchTempstr = "TS2";
                string ttDesc = "TT:Temp(" + touchTempstr + ")";

                // Only the raw byte is stored for touch temperature, with no sub-elements.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Touch_Temp, byte15, byte15, "", bits15));


                uint byte16 = pdoList[16];
                string bits16 ="[16]";

                // The high nibble counts hot-swappable batteries and the low nibble counts fixed
                // ones, so 0x21 gives HS 2 and FB 1.
                uint hotswapBatteries = (byte16 >> 4) & 0x0F;
                uint fixedBatteries = byte16 & 0x0F;

                string HsStr = "HS:(" + hotswapBatteries.ToString() + ")";
                string FbStr = "FB:(" + fixedBatteries.ToString() + ")";

                PDOElement Batteries = new PDOElement(PDOEnum.Batteries, byte16, byte16, "", bits16);
                Batteries.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, hotswapBatteries, hotswapBatteries, HsStr));
                Batteries.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, fixedBatteries, fixedBatteries, FbStr));
                
                pdoData.ElementList.Add(Batteries);


                string PPSSupportedStr = "";
                string VBusPoweredStr = "";
                string MainsPws = "";
                string BatteryPws = "";
                string BattEssUnlimited = "";
                string AVSsupportedStr = "";

                uint byte17 = pdoList[17];
                string bits17 = "[17]";

                // Bits 0..5 are independent mode flags and bits 7:6 are reserved. Each flag's text
                // stays empty when its bit is clear.
                uint ppsChargingSupported = byte17 & 0x01;
                uint vbusPowered = (byte17 >> 1) & 0x01;
                uint mainsPowered = (byte17 >> 2) & 0x01;
                uint batteryPowered = (byte17 >> 3) & 0x01;
                uint batteryEssUnlimited = (byte17 >> 4) & 0x01;
                uint avsSupported = (byte17 >> 5) & 0x01;
                uint reserved17 = (byte17 >> 6) & 0x03;

                if (ppsChargingSupported == 1)
                    PPSSupportedStr = "PPS charging supported";
                if (vbusPowered == 1)
                    VBusPoweredStr = "VBus powered";
                if (mainsPowered == 1)
                    MainsPws = "Mains powered";
                if (batteryPowered == 1)
                    BatteryPws = "Battery powered";
                if (batteryEssUnlimited == 1)
                    BattEssUnlimited = "Battery essential unlimited";
                if (avsSupported == 1)
                    AVSsupportedStr = "AVS Supported";

                PDOElement SinkModes = new PDOElement(PDOEnum.SinkModes, byte17, byte17, "", bits17);

                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.PPS_Charging_Sup, ppsChargingSupported, ppsChargingSupported, PPSSupportedStr));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.VBus_Powered, vbusPowered, vbusPowered, VBusPoweredStr));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.Mains_Powered, mainsPowered, mainsPowered, MainsPws));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.Battery_Powered, batteryPowered, batteryPowered, BatteryPws));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.Battery_Ess_Unlimited, batteryEssUnlimited, batteryEssUnlimited, BattEssUnlimited));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.AVS_Supported, avsSupported, avsSupported, AVSsupportedStr));
                SinkModes.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved17, reserved17, "Reserved Bytes"));

                pdoData.ElementList.Add(SinkModes);


                uint byte18 = pdoList[18];
                string bits18 = "[18]";

                // Bytes 18..20 each hold a 7-bit PDP value in bits 6:0 with bit 7 reserved. For
                // example, 0x8F gives value 15 and reserved 1.
                uint snkMinPdpVal = byte18 & 0x7F;
                uint snkMinPdpReserved = (byte18 >> 7) & 0x01;

                PDOElement SnkMinPDP = new PDOElement(PDOEnum.Snk_Min_PDP, byte18, byte18, "", bits18);

                SnkMinPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Min_PDP, snkMinPdpVal, snkMinPdpVal, ""));
                SnkMinPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, snkMinPdpReserved, snkMinPdpReserved, ""));

                pdoData.ElementList.Add(SnkMinPDP);

                uint byte19 = pdoList[19];
                string bits19 = "[19]";

                uint snkOprPdpVal = byte19 & 0x7F;
                uint snkOprPdpReserved = (byte19 >> 7) & 0x01;

                PDOElement SnkOprPDP = new PDOElement(PDOEnum.Snk_Opr_PDP, byte19, byte19, "", bits19);

                SnkOprPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Opr_PDP, snkOprPdpVal, snkOprPdpVal, ""));
                SnkOprPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, snkOprPdpReserved, snkOprPdpReserved, ""));

                pdoData.ElementList.Add(SnkOprPDP);

                uint byte20 = pdoList[20];
                string bits20 = "[20]";

                uint snkMaxPdpVal = byte20 & 0x7F;
                uint snkMaxPdpReserved = (byte20 >> 7) & 0x01;

                PDOElement SnkMaxPDP = new PDOElement(PDOEnum.Snk_Max_PDP, byte20, byte20, "", bits20);

                SnkMaxPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Max_PDP, snkMaxPdpVal, snkMaxPdpVal, ""));
                SnkMaxPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, snkMaxPdpReserved, snkMaxPdpReserved, ""));

                pdoData.ElementList.Add(SnkMaxPDP);

                uint byte21 = pdoList[21];
                string bits21 = "[21]";

                // The three EPR PDP bytes are stored whole, with no bit split and no scaling.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.EPR_Snk_Min_PDP, byte21, byte21, "", bits21));

                uint byte22 = pdoList[22];
                string bits22 = "[22]";

                pdoData.ElementList.Add(new PDOElement(PDOEnum.EPR_Snk_Opr_PDP, byte22, byte22, "", bits22));

                uint byte23 = pdoList[23];
                string bits23 = "[23]";

                pdoData.ElementList.Add(new PDOElement(PDOEnum.EPR_Snk_Max_PDP, byte23, byte23, "", bits23));
            }
            catch(Exception ex)
            {
                // ex?. keeps the concatenation working if ex were null. The size message follows
                // the exception text.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : DecodePayload -> SnkCapExt()" + ex?.ToString() + inSuffientMsg);
            }

            // Returned even after a failure, so callers see every element added before the
            // exception.
            return pdoData;
        }

        /// <summary>
        /// Decodes EPR Mode data objects into one PDOData per 32-bit word and records the decoded
        /// action on msg. Each word splits into action (bits 31:24), data (23:16) and reserved
        /// (15:0). msg.msgTypeSec is overwritten for each recognised word, so a multi-word list
        /// leaves the action of the last one.
        /// </summary>
        private List<PDOData> GetEPRMode_PdoDataList(List<uint> pdoList, PDMessage msg)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            PDOData pdoData = null;
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoData = new PDOData("");
                    uint Action = (pdoList[i] >> 24) & 0xFF;
                    uint Data = (pdoList[i] >> 16) & 0xFF;
                    uint Reserved = (pdoList[i] >> 0) & 0xFFFF;
                    // The whole word is kept as raw data before any field is interpreted.
                    pdoData.PdoRawData = pdoList[i];
                    string bits_31_24 = "[31:24]";
                    string bits_23_16 = "[23:16]";
                    string bits_15_0 = "[15:0]";
                    PDOEnum pdoElm = PDOEnum.Reserved;
                    string strData = "";
                    // Actions 1..5 are the recognised values; each sets both the element kind and
                    // the message's secondary type.
                    if (Action == 1)
                    {
                        pdoElm = PDOEnum.Enter;
                        msg.msgTypeSec = MsgTypeSec.Enter;
                    }
                    else if (Action == 2)
                    {
                        pdoElm = PDOEnum.EnterAcknowledged;
                        msg.msgTypeSec = MsgTypeSec.Enter_Acknowledged;
                    }
                    else if (Action == 3)
                    {
                        pdoElm = PDOEnum.EnterSucceeded;
                        msg.msgTypeSec = MsgTypeSec.Enter_Succeeded;
                    }
                    else if (Action == 4)
                    {
                        pdoElm = PDOEnum.EnterFailed;
                        msg.msgTypeSec = MsgTypeSec.Enter_Failed;
                    }
                    else if (Action == 5)
                    {
                        pdoElm = PDOEnum.Exit;
                        msg.msgTypeSec = MsgTypeSec.Exit;
                    }
                    else
                    {
                        // Only an unrecognised action adds the bits 15:0 element, and it goes in
                        // ahead of the Action element. pdoElm is still Reserved at this point, so
                        // its description reads Reserved.
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, pdoElm.ToString(), bits_15_0));
                    }

                    // A recognised action is described by its enum name and any other by Reserved.
                    if (pdoElm != PDOEnum.Reserved)
                    {
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Action, Action, Action, pdoElm.ToString(), bits_31_24));
                    }

                    else
                    {
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Action, Action, Action, PDOEnum.Reserved.ToString(), bits_31_24));
                    }

                    // The cause text is worked out for every word but attached only when the
                    // action is EnterFailed.
                    if (Data == 0)
                        strData = "Unknown cause";
                    else if (Data == 1)
                        strData = "Cable not EPR capable";
                    else if (Data == 2)
                        strData = "Source failed to become VCONN source";
                    else if (Data == 3)
                        strData = "EPR Mode Capable bit not set in RDO";
                    else if (Data == 4)
                        strData = "Source unable to enter EPR Mode at this time";
                    else if (Data == 5)
                        strData = "EPR Mode Capable bit not set in PDO";
                    else
                        strData = "Reserved";
                    // Data is labelled as the sink operational PDP on Enter, as a failure cause on
                    // EnterFailed, and as Reserved otherwise. For example, word 0x04010000 has
                    // action 4 and data 1, giving "EnterFailed - Cable not EPR capable".
                    if (pdoElm == PDOEnum.Enter)
                    {
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Data, Data, Data, "EPR Sink Operational PDP", bits_23_16));
                    }
                    else if (pdoElm == PDOEnum.EnterFailed)
                    {
                        string descrOut = $"{pdoElm}" + " - " + strData;
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Data, Data, Data, descrOut, bits_23_16));
                    }
                    else
                    {
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Data, Data, Data, PDOEnum.Reserved.ToString(), bits_23_16));
                    }

                    // The description carries the action's enum name, for example "EPR Mode Data
                    // Object --> Enter".
                    pdoData.PdoDesc = "EPR Mode Data Object --> " + $"{pdoElm}" + "";
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception e)
            {
                // On failure the words decoded so far are returned, and msg may already hold an
                // updated secondary type.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetEPRMode_PdoDataList() -> ", e);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Decodes Source Info data objects into one PDOData per word. For example, 0x80643C1E has
        /// bit 31 set, giving an assured capacity port, with max PDP 0x64 = 100, present 0x3C = 60
        /// and reported 0x1E = 30.
        /// </summary>
        private List<PDOData> GetSourceInfo_PdoDataList(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            PDOData pdoData = null;
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    pdoData = new PDOData("");
                    pdoData.PdoRawData = pdoList[i];
                    // Bit 31 is masked to a single bit, so exactly one of the two port-type
                    // elements is added for each word.
                    uint PortCapability = ((pdoList[i] >> 31) & 0x01);
                    uint Reserved = (pdoList[i] >> 24) & 0x7F;
                    uint PortMax = (pdoList[i] >> 16) & 0xFF;
                    uint PortPresent = (pdoList[i] >> 8) & 0xFF;
                    uint PortReported = (pdoList[i]) & 0xFF;
                    string bits_31 = "[31]";
                    string bits_30_24 = "[30:24]";
                    string bits_23_16 = "[23:16]";
                    string bits_15_8 = "[15:8]";
                    string bits_7_0 = "[7:0]";
                    // In this decoder each element's description is its own bit range label, so
                    // the text and the range are the same string.
                    if (PortCapability == 0)
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.SharedCapacityPort, PortCapability, PortCapability, bits_31, bits_31));
                    else if (PortCapability == 1)
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.AssuredCapacityPort, PortCapability, PortCapability, bits_31, bits_31));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, bits_30_24, bits_30_24));
                    // The PDP bytes are stored as raw numbers without scaling.
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.PortMaximumPDP, PortMax, PortMax, bits_23_16, bits_23_16));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.PortPresentPDP, PortPresent, PortPresent, bits_15_8, bits_15_8));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.PortReportedPDP, PortReported, PortReported, bits_7_0, bits_7_0));
                    pdoData.PdoDesc = "Source Info Data Object";
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception e)
            {
                // On failure the words decoded before the exception are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GeSourceInfo_PdoDataList() -> ", e);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Decodes an EPR Request. Word 0 is the request data object, word 1 is passed on to the
        /// source capability decoder, and any later words are kept raw. The layout of word 0
        /// depends on the supply type found at the object position in bits 31:28.
        /// </summary>
        private List<PDOData> GetEPRRequest_PdoDataList(List<uint> pdoList, uint specRev, bool isTestermsg)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    // Only the first word is decoded as a request, whatever the length of the
                    // list.
                    if (i == 0)
                    {
                        PDOData eprPdoData = new PDOData("");
                        eprPdoData.PdoRawData = pdoList[i];
                        uint ObjectPositionval = ((pdoList[i] >> 28) & 0x0F);
                        // The position is looked up in the DUT capability list first. If the
                        // tester capability list has entries and this message is not from the
                        // tester, the tester's list decides the supply type instead.
                        var suppType = Get_Supplytype_PDOind(m_DUT_src_capList, ObjectPositionval);
                        if (m_Tester_src_capList.Count > 0)
                        {
                            if (!isTestermsg)
                                suppType = Get_Supplytype_PDOind(m_Tester_src_capList, ObjectPositionval);
                        }
                        // Fixed and variable supplies share one layout: two 10-bit current fields
                        // in 10 mA units.
                        if (suppType == PowerSupplyType.E00_Fixed_Supply || suppType == PowerSupplyType.Variable)
                        {
                            uint ObjectPosition = ((pdoList[i] >> 28) & 0x0F);
                            uint GiveBackFlag = ((pdoList[i] >> 27) & 0x01);
                            uint CapabilityMismatch = ((pdoList[i] >> 26) & 0x01);
                            uint USBComCapable = ((pdoList[i] >> 25) & 0x01);
                            uint NoUSBSuspend = ((pdoList[i] >> 24) & 0x01);
                            uint UnchunkedMsgSupport = ((pdoList[i]) >> 23) & 0x01;
                            uint EprModesupport = ((pdoList[i] >> 22) & 0x01);
                            uint reserved = ((pdoList[i] >> 22) & 0x03);
                            uint reserved1 = ((pdoList[i] >> 20) & 0x03);
                            uint opCurrent = (uint)((pdoList[i] >> 10) & 0x3FF);
                            uint MaxCurrent = (uint)((pdoList[i]) & 0x3FF);
                            // Converts 10 mA counts to amperes, so raw 300 gives 3.0 A.
                            double Op_current = opCurrent * 10 / 1000.0;
                            double Max_current = MaxCurrent * 10 / 1000.0;
                            string bits31_28 = "[31:28]";
                            string bits27 = "[27]";
                            string bit26 = "[26]";
                            string bit25 = "[25]";
                            string bit24 = "[24]";
                            string bit23 = "[23]";
                            string bit22 = "[22]";
                            string bits23_21 = "[23:21]";
                            string bit21_20 = "[21:20]";
                            string bit19_10 = "[19:10]";
                            string bit9_0 = "[9:0]";
                            string currentStr = "MaxCurrent = ";
                            // The give-back flag decides whether bits 9:0 are shown as maximum or
                            // minimum current; the raw value and scaling are the same either way.
                            if (GiveBackFlag == 0)
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, MaxCurrent, Max_current, DecValuetoString(Max_current, "A"), bit9_0));
                            else
                            {
                                currentStr = "MinCurrent = ";
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Current, MaxCurrent, Max_current, DecValuetoString(Max_current, "A"), bit9_0));
                            }
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, opCurrent, Op_current, DecValuetoString(Op_current, "A"), bit19_10));

                            // With revision value 2, the EPR capable and unchunked bits are split
                            // out alongside reserved bits 21:20. Any other revision reports the
                            // upper reserved bits as a single element.
                            if (specRev == 2)
                            {
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved1, reserved1, "", bit21_20));
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EprModesupport, EprModesupport, BitValuetoString(EprModesupport), bit22));
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedMsgSupport, UnchunkedMsgSupport, BitValuetoString(UnchunkedMsgSupport), bit23));
                            }
                            else
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", bits23_21));

                            // The remaining flags are added in rising bit order up to the object
                            // position.
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUSBSuspend, NoUSBSuspend, BitValuetoString(NoUSBSuspend), bit24));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBComCapable, USBComCapable, BitValuetoString(USBComCapable), bit25));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, BitValuetoString(CapabilityMismatch), bit26));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBackFlag, GiveBackFlag, BitValuetoString(GiveBackFlag), bits27));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, ObjectPosition, ObjectPosition, "", bits31_28));
                            // Builds summary text such as "PDO#2; OpCurrent = 3A; MaxCurrent =
                            // 3A"; the "#0.##" format drops trailing zeros.
                            eprPdoData.PdoDesc = "PDO#" + ObjectPosition + "; OpCurrent = " + Op_current.ToString("#0.##") + "A; " + currentStr + Max_current.ToString("#0.##") + "A";
                        }
                        else if (suppType == PowerSupplyType.Battery)
                        {
                            // In the battery layout, the two 10-bit fields are powers rather than
                            // currents.
                            uint ObjectPosition = ((pdoList[i] >> 28) & 0x0F);
                            uint GiveBackFlag = ((pdoList[i] >> 27) & 0x01);
                            uint CapabilityMismatch = ((pdoList[i] >> 26) & 0x01);
                            uint USBComCapable = ((pdoList[i] >> 25) & 0x01);
                            uint NoUsbSuspend = ((pdoList[i] >> 24) & 0x01);
                            uint UnchunkedMsgSupport = (pdoList[i] >> 23) & 0x01;
                            uint EPRModeCapable = ((pdoList[i] >> 22) & 0x01);
                            uint reserved = ((pdoList[i] >> 22) & 0x03);
                            uint reserved1 = ((pdoList[i] >> 20) & 0x0F);
                            uint OperationalPower = (uint)((pdoList[i] >> 10) & 0x3FF);
                            uint MaximumPower = (uint)((pdoList[i]) & 0x3FF);
                            string bits31_28 = "[31:28]";
                            string bits27 = "[27]";
                            string bits26 = "[26]";
                            string bits25 = "[25]";
                            string bits24 = "[24]";
                            string bits23 = "[23]";
                            string bits22 = "[22]";
                            string bits21_20 = "[21:20]";
                            string bits9_0 = "[9:0]";
                            string bits19_10 = "[19:10]";
                            // Power counts are in 0.25 W units, so raw 200 gives 50 W.
                            double OperatPowerVal = OperationalPower * 0.25;
                            double MaxPowerVal = MaximumPower * 0.25;
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, MaximumPower, MaxPowerVal, DecValuetoString(MaxPowerVal, "W"), bits19_10));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Power, OperationalPower, OperatPowerVal, DecValuetoString(OperatPowerVal, "W"), bits9_0));
                            if (specRev == 2)
                            {
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", bits21_20));
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, BitValuetoString(EPRModeCapable), bits22));
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedMsgSupport, UnchunkedMsgSupport, BitValuetoString(UnchunkedMsgSupport), bits23));
                            }
                            else
                                eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved1, reserved1, "", bits21_20));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUsbSuspend, NoUsbSuspend, BitValuetoString(NoUsbSuspend), bits24));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBComCapable, USBComCapable, BitValuetoString(USBComCapable), bits25));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, BitValuetoString(CapabilityMismatch), bits26));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBackFlag, GiveBackFlag, BitValuetoString(GiveBackFlag), bits27));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, ObjectPosition, ObjectPosition, "", bits31_28));
                            // The "#.###" format drops a leading zero, so 0.25 W prints as ".25"
                            // and 0 prints as an empty string.
                            eprPdoData.PdoDesc = "PDO#" + ObjectPosition + "; Operational Power = " + OperatPowerVal.ToString("#.###") + "W";
                        }
                        else if (suppType == PowerSupplyType.Augmented_PDO)
                        {
                            // The augmented layout has an 11-bit voltage in bits 19:9 and a 7-bit
                            // operating current in bits 6:0.
                            uint ObjectPosition = ((pdoList[i] >> 28) & 0x0F);
                            uint GiveBackFlag = ((pdoList[i] >> 27) & 0x01);
                            uint CapabilityMismatch = ((pdoList[i] >> 26) & 0x01);
                            uint USBComCapable = ((pdoList[i] >> 25) & 0x01);
                            uint NoUsbSuspend = ((pdoList[i] >> 24) & 0x01);
                            uint UnchunkedMsgSupport = (pdoList[i] >> 23) & 0x01;
                            uint EPRModeCapable = ((pdoList[i] >> 22) & 0x01);
                            uint reserved = ((pdoList[i] >> 20) & 0x03);
                            uint reserved1 = ((pdoList[i] >> 20) & 0x07);
                            uint Voltage = (uint)((pdoList[i] >> 9) & 0x7FF);
                            uint reserved2 = (uint)((pdoList[i] >> 7) & 0x03);
                            uint OperationalCurrent = (uint)((pdoList[i]) & 0x7F);
                            string bits8_7 = "[8:7]";
                            string bits31_28 = "[31:28]";
                            string bits21_20 = "[21:20]";
                            string bits26 = "[26]";
                            string bits25 = "[25]";
                            string bits24 = "[24]";
                            string bits23 = "[23]";
                            string bits22 = "[22]";
                            string bits27 = "[27]";
                            string bits19_9 = "[19:9]";
                            string bits6_0 = "[6:0]";
                            // Voltage counts are 20 mV and current counts 50 mA, so raw 1000 gives
                            // 20 V and raw 60 gives 3 A.
                            double Volt = (Voltage) * 0.02;
                            double OpCur = (OperationalCurrent) * 0.05;
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OperationalCurrent, OpCur, DecValuetoString(OpCur, "A"), bits6_0));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Voltage, Voltage, Volt, DecValuetoString(Volt, "V"), bits19_9));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", bits21_20));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, BitValuetoString(EPRModeCapable), bits22));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnchunkedMsgSupport, UnchunkedMsgSupport, BitValuetoString(UnchunkedMsgSupport), bits23));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, NoUsbSuspend, NoUsbSuspend, BitValuetoString(NoUsbSuspend), bits24));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USBComCapable, USBComCapable, BitValuetoString(USBComCapable), bits25));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CapabilityMismatch, CapabilityMismatch, BitValuetoString(CapabilityMismatch), bits26));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved1, reserved1, "", bits27));
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, ObjectPosition, ObjectPosition, "", bits31_28));
                            // The "#.##" format here also prints a zero value as an empty string.
                            eprPdoData.PdoDesc = "PDO#" + ObjectPosition + ": OpVoltage = " + Volt.ToString("#.##") + "V; OpCurrent=" + OpCur.ToString("#.##") + "A";
                        }
                        else
                        {
                            // An unknown supply type keeps the whole word as the raw value, with
                            // scaled value 0 and no bit label.
                            eprPdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, "", string.Empty));
                            eprPdoData.PdoDesc = "Reserved";
                        }
                        pdoDataList.Add(eprPdoData);
                    }
                    else if (i == 1)
                    {
                        // The second word is wrapped in a one-item list and handed to
                        // DecodeSourceCapPayload together with the shared output list.
                        List<uint> w1List = new List<uint>();
                        w1List.Add(pdoList[i]);
                        DecodeSourceCapPayload(w1List, specRev, pdoDataList);
                    }
                    else
                    {
                        // Words after the second keep only their raw value, with no elements.
                        PDOData pdoData = new PDOData("");
                        pdoData.PdoRawData = pdoList[i];
                        pdoDataList.Add(pdoData);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the objects decoded before the exception are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetRequest_PdoDataList() -> ", e);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Decodes an extended vendor-defined message from raw bytes. The header is built from up
        /// to the first four bytes, lowest byte first. Only an unstructured header (bit 15 clear)
        /// produces output; a structured header or an empty list returns an empty list.
        /// </summary>
        private List<PDOData> Vendor_Defined_Extended_Message(List<byte> pdoList, PDMessage msg)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    uint vdmHeader = 0;
                    // Bytes 00 00 34 12 give header 0x12340000: vendor ID 0x1234, type 0, vendor
                    // use 0. With fewer than four bytes the missing high bytes stay zero.
                    for (int b = 0; b < pdoList.Count && b < 4; b++)
                        vdmHeader |= (uint)pdoList[b] << (8 * b);
                    uint VdmType = (vdmHeader >> 15) & 0x01;
                    if (VdmType == 0)
                    {
                        uint VendorId = (vdmHeader >> 16) & 0xFFFF;
                        uint VendorUse = (vdmHeader & 0x07FFF);
                        string bits_31_16 = "[31:16]";
                        string bit15 = "[15]";
                        string bits_14_0 = "[14:0]";
                        // The hex text and PdoRawData are taken from pdoList[0], the first byte,
                        // not from the assembled header.
                        String desc = "UnStructured VDM: " + UsbPDHelper.GetHexString(pdoList[0], 32);
                        PDOData pdoData = new PDOData(desc);
                        pdoData.PdoRawData = pdoList[0];
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VendorId, VendorId, DecValuetoString(VendorId, ""), bits_31_16));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, VdmType, VdmType, "UnStructured VDM", bit15));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Vendor_Use, VendorUse, VendorUse, DecValuetoString(VendorUse, ""), bits_14_0));
                        pdoDataList.Add(pdoData);
                        // Each byte after the first becomes its own VDO entry numbered from 1,
                        // including bytes that also went into the header.
                        for (int j = 1; j < pdoList.Count; j++)
                        {
                            desc = "VDO" + j.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[j], 32);
                            pdoData = new PDOData(desc);
                            pdoDataList.Add(pdoData);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetBIST_PdoDataList() -> ", e);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Static, so one dictionary is shared by all DecodePayload instances for the life of the
        /// process.
        /// </summary>
        private static Dictionary<string, List<byte>> dic = new Dictionary<string, List<byte>>();

        /// <summary>
        /// Splits a 16-bit sink load characteristics value into overload percent, overload time,
        /// duty cycle and VBus drop sub-elements under one Snk_Load_Char element. It uses the same
        /// bit layout SnkCapExt decodes inline, and strSnkLoadChar becomes the element's range
        /// label.
        /// </summary>
        public PDOElement getSnkLoadCharac(uint uiSnkLdChar, string strSnkLoadChar)
        {
            

            // Created before the try so a failure still returns the element with whatever
            // sub-elements were already added.
            PDOElement snkLdCharElement = new PDOElement(PDOEnum.Snk_Load_Char, uiSnkLdChar, uiSnkLdChar, "", strSnkLoadChar);
            try
            {
                uint snkLdCharOverloadpct = (uiSnkLdChar & 0x1F);

                double percent = 0;
                // Raw 30 exceeds 25 and is pinned to 250, while raw 12 gives 120.
                if (snkLdCharOverloadpct > 25)
                    percent = 250;
                else
                    percent = snkLdCharOverloadpct * 10;

                snkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_percent, snkLdCharOverloadpct, percent, ""));

                uint snkLdCharOverloadtime = ((uiSnkLdChar >> 5) & 0x003F);

                // Here the time is scaled by 20 per count rather than 0.02, so raw 17 gives 340.
                double overtime = snkLdCharOverloadtime * 20;
                
                snkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_Time, snkLdCharOverloadtime, overtime, ""));

                uint snkLdCharDutyCycle = ((uiSnkLdChar >> 11) & 0x000F);

                double dutyCycle = snkLdCharDutyCycle * 5;

                snkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.Duty_Cycle, snkLdCharDutyCycle, dutyCycle, ""));

                // This path attaches a text for both states of the drop bit, unlike SnkCapExt.
                uint snkLdCharVBusDrop = ((uiSnkLdChar >> 15) & 0x0001);
                string VbusDropVal = "";
                if(snkLdCharVBusDrop == 1)
                    VbusDropVal = "Can tolerate VBus voltage drop";
                else
                    VbusDropVal = "Cannot tolerate VBus voltage drop";

                snkLdCharElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop, snkLdCharVBusDrop, snkLdCharVBusDrop, VbusDropVal));

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : DecodePayload -> getSnkLoadCharac()" + ex?.ToString());
            }

            return snkLdCharElement;
        }

        /// <summary>
        /// Any non-zero value, not just 1, maps to "True", and zero maps to "False".
        /// </summary>
        public string BitValuetoString(uint devVal)
        {
            string desc = (devVal == 0) ? bool.FalseString : bool.TrueString;
            return desc;
        }

        /// <summary>
        /// Uses default double formatting, which follows the current culture, then appends the
        /// unit: 1.5 with "A" gives "1.5A".
        /// </summary>
        public string DecValuetoString(double devVal, string Desc = "")
        {
            string desc = devVal.ToString() + Desc;
            return desc;
        }

        /// <summary>
        /// Returns the text after the first colon, so "Volt:5V" gives "5V". Null, empty or
        /// colon-free input comes back unchanged, and text ending in a colon yields an empty
        /// string.
        /// </summary>
        private string GetStringWithoutParamValue(string enumDes)
        {
            try
            {
                if (!string.IsNullOrEmpty(enumDes))
                {
                    if (enumDes.Contains(":"))
                    {
                        int i = enumDes.IndexOf(":");
                        enumDes = enumDes.Substring(i + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetStringWithoutParamValue()" + ex.ToString());
            }

            return enumDes;
        }

    }
}
