/*
 * Turns raw message payloads into PDOData records. Each record holds PDOElement fields, and each
 * field carries a raw value, a decoded value, a description and a bit-range label.
 * GetQuickChargePDOLst splits its first 32-bit word into a vendor ID and two command bytes.
 * GetQuickChargeVDM and GetQuickChargeVDM_Resp map those bytes to enums, and the pair of enums
 * picks a branch: inquiry branches hand the words to SetInquireChrger, while answer branches
 * decode the second word. SrcCapExtended_PData and Status_Msg_PData_SOP1_SOP2 read little-endian
 * byte lists into one record, and GetPeakCurrentElement decodes each packed 16-bit peak-current
 * field. Every method catches its own exceptions, so callers get whatever was built before a
 * failure instead of an exception.
 */
using System;
using System.Collections.Generic;

using AppFrameWork;

using System.Runtime.CompilerServices;


namespace Brivatra.Core.CC.Decode
{
    public partial class DecodePayload
    {

        /// <summary>
        /// Returns one PDOData for the header word and then at most one per later word, in input
        /// order. For example, header 0x12340803 gives vendor 0x1234, cmd1 0x08 (Charger_Status)
        /// and cmd0 0x03 (Device_Cmd), which selects the inquiry branch. An empty or null list
        /// fails at pdoList[0]; the catch swallows that, so the method returns an empty list.
        /// </summary>
        private List<PDOData> GetQuickChargePDOLst(List<uint> pdoList)
        {
            List<PDOData> RawData = new List<PDOData>();
            try
            {
                // The header word's bits 31:16 hold the vendor ID, bits 15:8 hold the command byte
                // and bits 7:0 hold the response-type byte.
                uint VendorID = (pdoList[0] >> 16) & 0xFFFF;
                uint cmd1 = (pdoList[0] >> 8) & 0xFF;
                uint cmd0 = (pdoList[0] >> 0) & 0xFF;

                string SubElement = "[]";
                string Indx1 = "[14:8]";
               
                string Indx0 = "[7:0]";

                // The header record. Every branch fills it in or passes it on as the first output,
                // so the vendor and command elements added below always lead the result, except in
                // the NACK branch for Voltage_at_Connector.
                PDOData pDO = new PDOData("");
                
                pDO.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VendorID, VendorID, "", ""));
                pDO.ElementList.Add(new PDOElement(PDOEnum.CMD1, cmd1, cmd1, "", Indx1));
                pDO.ElementList.Add(new PDOElement(PDOEnum.CMD0, cmd0, cmd0, "", Indx0));

                // Any byte that neither lookup knows becomes Unknown or UNKNOWN. No condition
                // below matches those values, so they fall through to the final Reserved branch.
                VDM_CMD_QC VdmCmd = GetQuickChargeVDM(cmd1);
                VDM_CMD_Type_QC VdmCmdResp = GetQuickChargeVDM_Resp(cmd0);

                // A Device_Cmd byte marks a request, which has no payload fields to decode. The
                // header and any extra words are copied as raw records.
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Status))
                {
                    string PdoDesc = "Inquire_Charger_Status ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);

                    // pDO is passed by ref, so after this call it refers to the last record
                    // SetInquireChrger created rather than the header. Nothing after this line
                    // reads it.
                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Status)
                {
                    //Answer_Charger_Status
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {
                        string PdoDesc = "Inquire_Charger_Status ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);
                        // The reply data word is optional. With only the header word, only the
                        // header record is returned.
                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Status");
                            // Only bits 0, 1, 2, 3, 6 and 7 of the status word are decoded; bits 4
                            // and 5 appear only in the raw word. For example, 0x86 gives OVP=1,
                            // OCP=1 and chrg_status=1, with every other flag 0.
                            uint rsvd0 = (pdoList[1] >> 0) & 1;
                            uint OVP = (pdoList[1] >> 1) & 1;
                            uint OCP = (pdoList[1] >> 2) & 1;
                            uint otp = (pdoList[1] >> 3) & 1;
                            uint VRreg = (pdoList[1] >> 6) & 1;
                            uint chrg_status = (pdoList[1] >> 7) & 1;

                            string index6 = "[0]";

                            string index5 = "[1]";
                            string index4 = "[2]";
                            string index3 = "[3]";
                            string index2 = "[6]";
                            string index1 = "[7]";

                            PdoDesc= "OFF";
                            if (chrg_status == 1)
                                PdoDesc = "ON";
                            // Elements are added from bit 7 down to bit 0, so the list order
                            // follows the index labels from [7] to [0]. Each flag gets a
                            // description for both its set and clear state.
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, chrg_status, chrg_status, PdoDesc, index1));

                            PdoDesc= "In Voltage Regulation";
                            if (VRreg == 1)
                                PdoDesc = "In Current Regulation";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Voltage_Regulation, VRreg, VRreg, PdoDesc, index2));
                            
                            PdoDesc= "Normal";
                            if (otp == 1)
                                PdoDesc = "Overtemperature";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Temperature, otp, otp, PdoDesc, index3));
                           
                            PdoDesc= "Normal";
                            if (OCP == 1)
                                PdoDesc = "Overcurrent";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Overcurrent, OCP, OCP, PdoDesc, index4));

                            PdoDesc= "Normal";
                            if (OVP == 1)
                                PdoDesc = "Overvoltage";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.OverVoltage, OVP, OVP, PdoDesc, index5));

                            PdoDesc = "Normal";
                            if (rsvd0 == 1)
                                PdoDesc = "Undervoltage";
                            // Bit 0 is added under PDOEnum.Charger_Status, the same enum as bit 7.
                            // A consumer that looks elements up by enum has to tell the two apart
                            // by position.
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, rsvd0, rsvd0, PdoDesc, index6));

                            RawData.Add(pDO1);

                        }
                    }
                    else
                    {
                        // A NACK answer has nothing to decode. The header gets a no-answer
                        // description, and each remaining word becomes a record named after the
                        // NACK enum.
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc = "No-answer_Charger_Status_NACK";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                        // The loop starts at 1 because word 0 is already the header record. With a
                        // single word, no NACK records are added.
                        for(int i=1; i< pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];
                            
                            RawData.Add(pDONACK);
                        }
                    }

                   }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Temp))
                {

                    // Inquiry for the charger temperature; the words are copied the same way as in
                    // the status inquiry.
                    string PdoDesc = "Inquire_Charger_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Temp)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {
                        string PdoDesc = "Answer_Charger_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Temperature");
                            // The whole second word is stored as both the raw and the decoded
                            // temperature, with no description or bit label.
                            pDO1.PdoRawData = pdoList[1];
                            uint rsvd0 = pdoList[1] ;
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Temperature, rsvd0, rsvd0, "", ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc = "No-answer Charger Temperature";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];

                            RawData.Add(pDONACK);
                        }
                    }
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Connector_Temp))//charger _connector_temp
                {

                    // Inquiry for the connector temperature; the words are copied raw through
                    // SetInquireChrger.
                    string PdoDesc = "Inquire_Charger_Connector_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0],32);

                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Connector_Temp)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {
                        string PdoDesc = "Answer_Charger_Connector_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Connector_Temperature");
                            pDO1.PdoRawData = pdoList[1];
                            // The full 32-bit word is read as degrees Celsius without scaling. For
                            // example, 35 gives "Charger Connector Temperature :35 ˚C".
                            uint rsvd0 = pdoList[1];
                            PdoDesc = "Charger Connector Temperature :" + rsvd0.ToString() + " ˚C";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Charger_Conn_Temp, rsvd0, rsvd0, PdoDesc, ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc = "No-answer Charger Connector Temperature";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData("No-answer Charger Connector Temperature");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];

                            RawData.Add(pDONACK);
                        }

                    }
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Type))//"charger _type"
                {
                    // Inquiry for the charger type; the words are copied raw through
                    // SetInquireChrger.
                    string PdoDesc = "Inquire_Charger_Type ;" + CCDecodeHelper.GetHexString(pdoList[0],32);

                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));

                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Type)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {
                        string PdoDesc = "Answer_Charger_Type ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Type");
                            pDO1.PdoRawData = pdoList[1];
                            // r comes from bits 11:8 and Type from bits 3:0. Only Type values 2, 3
                            // and 4 get a name; every other value stays "Reserved". For example,
                            // 0x0103 gives r=1 and "Quick Charge3".
                            uint r = (pdoList[1] >> 8) & 0xF;
                            uint Type = (pdoList[1] >> 0) & 0xF;
                            PdoDesc = "Reserved";
                            if (Type == 2)
                                PdoDesc = "Quick Charge2";
                            if (Type == 3)
                                PdoDesc = "Quick Charge3";
                            if (Type == 4)
                                PdoDesc = "Quick Charge4";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Reserved, r, r, "", ""));
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Charger_Type, Type, Type, PdoDesc, ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc = "No-answer Charger Type";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData("Answer_Charger_Type_NACK");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];

                            RawData.Add(pDONACK);
                        }

                    }
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Protocol_Version))//charger _prot_version
                {

                    string PdoDesc = "Inquire_Charger_Protocol_Version ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);

                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Protocol_Version)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {
                        string PdoDesc = "Answer_Charger_Protocol_Version ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Protocol_Version");
                            pDO1.PdoRawData = pdoList[1];
                            // The low nibble is the minor version and the next nibble is the major
                            // version, so 0x21 decodes as major 2, minor 1. Major is added first.
                            uint minor = (pdoList[1] >> 0) & 0xF;
                            uint major = (pdoList[1] >> 4) & 0xF;
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Major_Version, major, major, "", ""));
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Minor_Version, minor, minor, "", ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc ="No-answer Charger Protocol version";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData("No-answer Charger Protocol version");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];
                            RawData.Add(pDONACK);
                        }
                    }
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Charger_Case_Temp))//"charger _temp"
                {

                    // Inquiry for the case temperature; the words are copied raw through
                    // SetInquireChrger.
                    string PdoDesc = "Inquire_Charger_Case_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);

                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Charger_Case_Temp)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {

                        string PdoDesc = "Answer_Charger_Case_Temperature ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("Charger_Case_Temperature");
                            pDO1.PdoRawData = pdoList[1];
                            // The whole second word is the temperature. The element is stored with
                            // an empty description, so a consumer only sees the number.
                            uint rsvd0 = pdoList[1];
                            PdoDesc = "Case Temperature is:" + rsvd0.ToString()+" ˚C";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Charger_Case_Temp, rsvd0, rsvd0, "", ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        pDO.PdoRawData = pdoList[0];
                        pDO.PdoDesc ="No-answer Charger Case Temperature";
                        RawData.Add(pDO);

                        PDOData pDONACK = new PDOData("No-answer Charger Case Temperature");
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];

                            RawData.Add(pDONACK);
                        }

                    }
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.Device_Cmd) && (VdmCmd == VDM_CMD_QC.Voltage_at_Connector))//"charger _voltage"
                {

                    // Inquiry for the connector voltage; the words are copied raw through
                    // SetInquireChrger.
                    string PdoDesc = "Inquire_Voltage_at_Connector ;" + CCDecodeHelper.GetHexString(pdoList[0],32);

                    RawData.AddRange(SetInquireChrger(ref pDO, PdoDesc, pdoList));
                }
                else
                if ((VdmCmdResp == VDM_CMD_Type_QC.ACK || VdmCmdResp == VDM_CMD_Type_QC.NACK) && VdmCmd == VDM_CMD_QC.Voltage_at_Connector)
                {
                    if (VdmCmdResp == VDM_CMD_Type_QC.ACK)
                    {

                        string PdoDesc = "Answer_Voltage_at_Connector ;" + CCDecodeHelper.GetHexString(pdoList[0], 32);
                        pDO.PdoDesc = PdoDesc;
                        pDO.PdoRawData = pdoList[0];
                        RawData.Add(pDO);

                        if (pdoList.Count > 1)
                        {
                            PDOData pDO1 = new PDOData("");
                            pDO1.PdoRawData = pdoList[1];
                            // The voltage is the 12 bits at 19:8, scaled by 0.01 V. For example,
                            // word 0x0004B000 gives 0x4B0 = 1200, which reads as "Voltage at
                            // Connector :12 V". The largest value, 0xFFF, gives 40.95 V.
                            uint voltage = (pdoList[1]>>8) & 0xFFF;
                            double VoltageDecoded =(double)voltage*0.01;
                            PdoDesc = "Voltage at Connector :" + VoltageDecoded.ToString() + " V";
                            pDO1.ElementList.Add(new PDOElement(PDOEnum.Voltage_at_Connector, voltage, VoltageDecoded, PdoDesc, ""));
                            RawData.Add(pDO1);
                        }
                    }
                    else
                    {
                        // Unlike the other NACK branches, this one emits no header record. The
                        // loop starts at 0, so every word, including the header, becomes a NACK
                        // record, and the header's vendor and command elements are dropped.
                        PDOData pDONACK = new PDOData("Answer_Voltage_at_Connector_NACK");
                        for (int i = 0; i < pdoList.Count; i++)
                        {
                            pDONACK = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            pDONACK.PdoRawData = pdoList[i];

                            RawData.Add(pDONACK);
                        }
                    }
                }
                else
                {
                    // Reached for an unknown byte, or for a known command paired with an unknown
                    // response type. The header keeps its three decoded elements but is described
                    // as "Reserved", and each later word is added as a raw "Reserved" record.
                    pDO.PdoDesc = "Reserved";
                    pDO.PdoRawData = pdoList[0];
                    RawData.Add(pDO);
                    for (int i = 1; i < pdoList.Count; i++)
                    {
                        pDO = new PDOData("Reserved");
                        pDO.PdoRawData = pdoList[i];
                        RawData.Add(pDO);
                    }
                }
            }
            catch (Exception)
            {
                
            }

            // If a failure happens partway through, the records added before it are returned. The
            // catch above logs nothing, unlike the helper methods below.
            return RawData;
        }

        /// <summary>
        /// Builds the output for a request. The caller's record gets the description and word 0,
        /// and each later word becomes an unnamed record holding only its raw value. An empty or
        /// null list is caught, and the method returns an empty list.
        /// </summary>
        public List<PDOData> SetInquireChrger(ref PDOData InqChrger, string StrCmd, List<uint> pdolst)
        {
            List<PDOData> RawData = new List<PDOData>();
            try
            {
                InqChrger.PdoDesc = StrCmd;
                InqChrger.PdoRawData = pdolst[0];
                RawData.Add(InqChrger);
                for (int i = 1; i < pdolst.Count; i++)
                {
                    // This reassigns the ref parameter, so when the method returns, the caller's
                    // variable points at the last record created here. It stays on the original
                    // record only when the list has a single word.
                    InqChrger = new PDOData("");
                    InqChrger.PdoRawData = pdolst[i];
                    RawData.Add(InqChrger);
                }
            }
            catch (Exception)
            {
                
            }
            return RawData;
        }
        /// <summary>
        /// Maps the command byte (header bits 15:8) to a command enum with exact matches. Every
        /// value not listed, including anything above 0xFF, returns Unknown.
        /// </summary>
        public VDM_CMD_QC GetQuickChargeVDM(uint data)
        {
            VDM_CMD_QC VDM_CMD = VDM_CMD_QC.Unknown;
            try
            {
                if (data == 0x10)
                    VDM_CMD = VDM_CMD_QC.Charger_Case_Temp;
                else if (data == 0x0B)
                    VDM_CMD = VDM_CMD_QC.Charger_Connector_Temp;
                else if (data == 0x06)
                    VDM_CMD = VDM_CMD_QC.Voltage_at_Connector;
                else if (data == 0x0C)
                    VDM_CMD = VDM_CMD_QC.Charger_Type;
                else if (data == 0x0E)
                    VDM_CMD = VDM_CMD_QC.Charger_Protocol_Version;
                else if (data == 0x08)
                    VDM_CMD = VDM_CMD_QC.Charger_Status;
                else if (data == 0x0A)
                    VDM_CMD = VDM_CMD_QC.Charger_Temp;
            }
            catch (Exception ex)
            {
                VDM_CMD = VDM_CMD_QC.Unknown;
                // The comparisons above cannot throw, so this path is reached only if the logger
                // setup itself misbehaves; the method still returns Unknown.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{"Decodepayload ->GetQuickChargeVDM() " }{ex}");
            }
            return VDM_CMD;
        }

        /// <summary>
        /// Maps the response-type byte (header bits 7:0): 0xA0 gives ACK, 0x50 gives NACK and 0x03
        /// gives Device_Cmd. Everything else returns UNKNOWN, which sends GetQuickChargePDOLst to
        /// its Reserved branch.
        /// </summary>
        public VDM_CMD_Type_QC GetQuickChargeVDM_Resp(uint data)
        {
            VDM_CMD_Type_QC VDM_CMD_RESP = VDM_CMD_Type_QC.UNKNOWN;
            try
            {
                if (data == 0xA0)
                    VDM_CMD_RESP = VDM_CMD_Type_QC.ACK;
                else if (data == 0x50)
                    VDM_CMD_RESP = VDM_CMD_Type_QC.NACK;
                else if (data == 0x03)
                    VDM_CMD_RESP = VDM_CMD_Type_QC.Device_Cmd;
            }
            catch (Exception ex)
            {
                VDM_CMD_RESP = VDM_CMD_Type_QC.UNKNOWN;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{"Decodepayload ->GetQuickChargeVDM_Resp() " }{ex}");
            }
            return VDM_CMD_RESP;
        }

        /// <summary>
        /// Decodes a byte list with fixed offsets from 0 to 21, plus bytes 22 and 23 when DataSize
        /// says they exist. Multi-byte fields are little-endian. DataSize is not checked against
        /// the list length. A declared size below 22 does not stop decoding, so a short list throws
        /// at the first missing index, the exception is logged, and the record is returned with the
        /// elements added so far.
        /// </summary>
        public PDOData SrcCapExtended_PData(List<byte> pdoList, uint DataSize)
        {
            //4.1.1.1. Source_Cap_Extended Message
            PDOData pDO = null;

            try
            {


                pDO = new PDOData("");
                String StrErrorinfo = "";

                
                
                if (DataSize < 22)
                {
                    StrErrorinfo = "Insufficient SourceCap Extended msg";
                }
                
                
                // Low byte first: bytes 0x34 then 0x12 give 0x1234. The product ID at bytes 2–3 is
                // assembled the same way.
                uint VendorID = ((uint)pdoList[1] << 8) | pdoList[0];
                uint ProdID = ((uint)pdoList[3] << 8) | pdoList[2];
                // Bytes 4 to 7 form a 32-bit value, least significant byte first. Bytes 8 and 9
                // are single-byte firmware and hardware versions.
                uint Xld = ((uint)pdoList[7] << 24) | ((uint)pdoList[6] << 16) | ((uint)pdoList[5] << 8) | pdoList[4];
                uint FV = pdoList[8];
                uint HV = pdoList[9];
                pDO.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VendorID, VendorID, "", ""));
                pDO.ElementList.Add(new PDOElement(PDOEnum.Product_ID, ProdID, ProdID, "", ""));
                pDO.ElementList.Add(new PDOElement(PDOEnum.XID, Xld, Xld, "", ""));
                pDO.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FV, FV, "", ""));
                pDO.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HV, HV, "", ""));

                // Byte 10 packs bits 1:0 as the load step, bit 2 as IOC and bits 7:3 as reserved.
                // Load-step values 2 and 3 keep the "Reserved" text. For example, 0x05 gives LS=1
                // ("500mA/uS Load Step") and IOC=1 ("90% IOC").
                uint RVPC = pdoList[10];
                uint LS = RVPC & 0x03;
                uint IOC = (RVPC >> 2) & 0x01;
                uint ResrvBits = (RVPC >> 3) & 0x1F;
                string desc4 = "Reserved";
               

                string desc1 = "Reserved";
                string desc2 = "";
                if (LS == 0x00)
                {
                    desc1 = "150mA/uS Load Step";
                }
                else if (LS == 0x01)
                {
                    desc1 = "500mA/uS Load Step";
                }
                

                if (IOC == 0x00)
                {
                    desc2 = "25% IOC";
                }
                else
                {
                    desc2 = "90% IOC";
                }
                // The parent element holds the whole byte as its value, and its sub-elements hold
                // the separated fields. The same pattern is used for bytes 12, 13, 21, 22 and 23.
                PDOElement RVPCElement = new PDOElement(PDOEnum.Voltage_Regulation, RVPC, RVPC, "", "");
                RVPCElement.SubElementList.Add(new PDOElement(PDOEnum.Load_Step, LS, LS, desc1, ""));
                RVPCElement.SubElementList.Add(new PDOElement(PDOEnum.IOC, IOC, IOC, desc2, ""));
                RVPCElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, ResrvBits, ResrvBits, desc4, ""));
                pDO.ElementList.Add(RVPCElement);

                uint HT = pdoList[11];
                // Byte 11 is scaled by 0.001 into the decoded value, so 3 becomes 0.003.
                double HTdec = (double)HT * 0.001;
                pDO.ElementList.Add(new PDOElement(PDOEnum.Holdup_Time, HT, HTdec, "", ""));

                // Byte 12 holds three one-bit flags in bits 0–2 and five reserved bits. A flag
                // that is clear gets an empty description.
                uint CP = pdoList[12];
                uint LPS = CP & 0x01;
                uint PS1 = (CP >> 1) & 0x01;
                uint PS2 = (CP >> 2) & 0x01;
                uint reservbit1 = (CP >> 3) & 0x1F;
                string desc5 = "Reserved";
                string lps1 = "";
                string ps11 = "";
                string ps22 = "";
                if (LPS == 0x01)
                {
                    lps1 = "LPSComplaint(Set)";
                }
                if (PS1 == 0x01)
                {
                    // The PS1 and PS2 texts start with "; " so that the set descriptions read as a
                    // list when joined. For example, 0x07 yields all three "(Set)" texts.
                    ps11 = "; PS1Complaint(Set)";
                }
                if (PS2 == 0x01)
                {
                    ps22 = "; PS2Complaint(Set)";
                }

                PDOElement CPElement = new PDOElement(PDOEnum.Compliance, CP, CP, "", "");
                CPElement.SubElementList.Add(new PDOElement(PDOEnum.LPS, LPS, LPS, lps1, ""));
                CPElement.SubElementList.Add(new PDOElement(PDOEnum.PS1, PS1, PS1, ps11, ""));
                CPElement.SubElementList.Add(new PDOElement(PDOEnum.PS2, PS2, PS2, ps22, ""));
                CPElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reservbit1, reservbit1, desc5, ""));
                pDO.ElementList.Add(CPElement);

                // Byte 13 uses the same layout of three flags plus five reserved bits. Each flag
                // gets text only when it is set.
                uint TC = pdoList[13];
                uint LTCEPS = TC & 0x01;
                uint GPP = (TC >> 1) & 0x01;
                uint GPIPE = (TC >> 2) & 0x01;
                uint Reservbit2 = (TC >> 3) & 0x1F;
                string TC1 = "";
                string TC2 = "";
                string TC3 = "";
                string desc6 = "Reserved";
                if (LTCEPS == 0x01)
                {
                    TC1 = "LowTouch Current EPS";
                }
                if (GPP == 0x01)
                {
                    TC2 = "Ground Pin Supported";
                }
                if (GPIPE == 0x01)
                {
                    TC3 = "Ground Pin Intended for Protective Earth";
                }
                PDOElement TCElement = new PDOElement(PDOEnum.Touch_Current, TC, TC, "", "");
                TCElement.SubElementList.Add(new PDOElement(PDOEnum.Low_Touch_Crnt, LTCEPS, LTCEPS, TC1, ""));
                TCElement.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_Support, GPP, GPP, TC2, ""));
                TCElement.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_ProtEarth, GPIPE, GPIPE, TC3, ""));
                TCElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reservbit2, Reservbit2, desc6, ""));
                pDO.ElementList.Add(TCElement);

                // Bytes 14–19 hold three little-endian 16-bit words. Each one is decoded by
                // GetPeakCurrentElement under its own enum.
                uint PC = ((uint)pdoList[15] << 8 | pdoList[14]);
                uint PC2 = ((uint)pdoList[17] << 8 | pdoList[16]);
                uint PC3 = ((uint)pdoList[19] << 8 | pdoList[18]);

                pDO.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current, PC));
                pDO.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current2, PC2));
                pDO.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current3, PC3));

                // Byte 20 maps 0 to "default", 1 to "TS1" and 2 to "TS2"; anything else stays
                // "Reserved". A value of 1 produces "TT:Temp(TS1)".
                uint TmpElem = pdoList[20];
                string tsdesc ="Reserved";
                if (TmpElem == 0x00)
                    tsdesc = "default";
                if (TmpElem == 0x01)
                    tsdesc = "TS1";
                if (TmpElem == 0x02)
                    tsdesc = "TS2";

                string TmpElemDesc = "TT:Temp("+ tsdesc +")";
                pDO.ElementList.Add(new PDOElement(PDOEnum.Touch_Temp, TmpElem, TmpElem, TmpElemDesc, ""));

                // Byte 21 has three flags in bits 0–2. Each flag has a description for both
                // states, so the clear-state defaults set above are replaced only when the bit is
                // 1.
                uint SourceEI = pdoList[21];
                uint ESP = SourceEI & 0x01;
                uint ESC = (SourceEI >> 1) & 0x01;
                uint IBP = (SourceEI >> 2) & 0x01;
                uint Reservedbit3 = (SourceEI >> 3) & 0x1F;
                string Sou1 = "No External Supply";
                string Sou2 = "External Supply is constrained";
                string Sou3 = "No Internal Supply";
                string desc7 = "Reserved";
                if (ESP == 0x01)
                {
                    Sou1 = "External Supply Present";
                }
                if (ESC == 0x01)
                {
                    Sou2 = "External Supply is Unconstrained";
                }
                if (IBP == 0x01)
                {
                    Sou3 = "Internal Battery Present";
                }
                PDOElement SourceEIElement = new PDOElement(PDOEnum.Source_Inputs, SourceEI, SourceEI, "", "");
                SourceEIElement.SubElementList.Add(new PDOElement(PDOEnum.External_Supply, ESP, ESP, Sou1, ""));
                SourceEIElement.SubElementList.Add(new PDOElement(PDOEnum.Extrn_Supply_Constrain, ESC, ESC, Sou2, ""));
                SourceEIElement.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, IBP, IBP,Sou3, ""));
                SourceEIElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reservedbit3, Reservedbit3,desc7, ""));
                pDO.ElementList.Add(SourceEIElement);

                // Byte 22 is read only when DataSize is at least 23. Its high nibble is the
                // hot-swap battery count and its low nibble the fixed battery count, so 0x21 gives
                // "HS:(2)" and "FB:(1)".
                if (DataSize > 22)
                {
                    uint Batteries = pdoList[22];
                    uint HotSwap = (Batteries >> 4) & 0x0F;
                    uint FixedBattery = Batteries & 0x0F;
                    string Desc1 = "HS:(" + HotSwap.ToString() + ")";
                    string Desc2 = "FB:(" + FixedBattery.ToString() + ")";

                    PDOElement BatteriesElement = new PDOElement(PDOEnum.Batteries, Batteries, Batteries, "", "");
                    BatteriesElement.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwap, HotSwap, Desc1, ""));
                    BatteriesElement.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, FixedBattery, FixedBattery, Desc2, ""));
                    pDO.ElementList.Add(BatteriesElement);
                }
                
                // Byte 23 is read only when DataSize is at least 24. Bits 6:0 are the rated PDP
                // and bit 7 is described as "APDO Supp" but stored under the Reserved enum. For
                // example, 0xE4 gives "Source rated_PDP:(100)" and "APDO Supp:(1)".
                if (DataSize > 23)
                {
                    uint SrcPDP = pdoList[23];
                    uint Sourcerated_PDP = SrcPDP & 0x7F;
                    uint ReservedBit = (SrcPDP >> 7) & 0x01;
                    string Desc1 = "Source rated_PDP:(" + Sourcerated_PDP.ToString() + ")";
                    string Desc2 = "APDO Supp:(" + ReservedBit.ToString() + ")";

                    PDOElement SourceElement = new PDOElement(PDOEnum.Source_PDP, SrcPDP, SrcPDP, "", "");
                    SourceElement.SubElementList.Add(new PDOElement(PDOEnum.Source_PDP, Sourcerated_PDP, Sourcerated_PDP, Desc1, ""));
                    SourceElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, ReservedBit, ReservedBit, "", ""));
                    pDO.ElementList.Add(SourceElement);
                }
                

            }
            catch (System.Exception ex1)
            {
                // The exception is logged and the method still returns the partly filled record.
                // It returns null only if creating the PDOData itself failed.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{"BeltaRex : DecodePayload -> SrcCapExtended_Data()" }{ex1}");
            }
            return pDO;
        }


        /// <summary>
        /// Decodes one packed 16-bit peak-current word. Bits 4:0 are the overload percent ×10,
        /// capped at 250. Bits 10:5 are the overload period ×0.02 s, bits 14:11 the duty cycle ×5
        /// %, and bit 15 the VbusDrop flag. For example, 0xA0AA gives "OL_percent(100%);",
        /// "OL_period(0.1s);", "DutyCycle%:(20%);" and "VbusDrop:(1);".
        /// </summary>
        public PDOElement GetPeakCurrentElement(PDOEnum PeakcrntIndex, uint uipeak)
        {
             // If formatting throws before the populated element is built, this default element is
             // returned with no sub-elements.
             PDOElement pHolderElement = new PDOElement();
            try
            {
                
                string PC1 = "";
                string PC2 = "";
                string PC3 = "";
                string PC4 = "";
                // Raw values 26–31 would give more than 250 after scaling, so they are clamped.
                // Raw 25 already gives 250, so the decoded range is 0–250.
                uint OLP = (uipeak & 0x1F);
                double OLPdec = (double)OLP * 10.0;
                if (OLP > 25)
                    OLPdec = 250.0;
                PC1 = "OL_percent(" + OLPdec.ToString("#0.##") + "%);";

                uint OLT = (uipeak >> 5) & 0x3F;
                double OLTdec = (double)OLT * 0.02;
                PC2 = "OL_period(" + OLTdec.ToString("#0.###") + "s);";

                uint DC = (uipeak >> 11) & 0xF;
                double DCdec = (double)DC * 5.0;
                PC3 = "DutyCycle%:(" + DCdec.ToString("#0.##") + "%);";

                uint VBD = (uipeak >> 15) & 0x01;
                PC4 = "VbusDrop:(" + VBD.ToString() + ");";

                // The parent element keeps the whole 16-bit word. Each sub-element carries its raw
                // field together with its scaled value and text.
                pHolderElement = new PDOElement(PeakcrntIndex, uipeak, uipeak, "", "");
                pHolderElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_percent, OLP, OLPdec, PC1, ""));
                pHolderElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_Time, OLT, OLTdec, PC2, ""));
                pHolderElement.SubElementList.Add(new PDOElement(PDOEnum.Duty_Cycle, DC, DCdec, PC3, ""));
                pHolderElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop, VBD, VBD, PC4, ""));
               
            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{"BeltaRex : DecodePayload -> GetPeakCurrentElement()" }{ex}");
            }
            return pHolderElement;

        }
        /// <summary>
        /// Decodes byte 0 as the internal temperature and byte 1 as a flag byte. A Datasize below 2
        /// returns a fresh empty record without reading the list. Datasize is trusted, so a list
        /// shorter than it claims fails at the index, and the failure is logged.
        /// </summary>
        public PDOData Status_Msg_PData_SOP1_SOP2(List<byte> pdoList, uint Datasize, Port_Power_Role portrole)
        {
          PDOData pDO= null;
            try
            {
                  pDO = new PDOData("");
                  

                  if (Datasize < 2)
                  {
                      string StrErrorinfo = "Insufficient Status msg";
                      pDO = new PDOData("");
                      return pDO;
                  }
                  uint TmpByte = (uint)pdoList[0];
                  string TempDesc = "Temp: ";
                  // A value of 0 gives "Temp: Not_Supported" and 1 gives "Temp: Temp<2˚C". Any
                  // higher byte value is printed as degrees, so 0x2D gives "Temp: 45˚C".
                  if(TmpByte == 0x00)
                      TempDesc += "Not_Supported";
                  if (TmpByte == 0x01)
                      TempDesc += "Temp<2˚C";
                  else if ((TmpByte > 0x01) && (TmpByte <= 0xFF))
                      TempDesc += TmpByte.ToString() + "˚C";

                  pDO.ElementList.Add(new PDOElement(PDOEnum.Internal_Temp, TmpByte, TmpByte, TempDesc, ""));

                 uint FlagWrd = (uint)pdoList[1];
        
                 // Only bit 0 of the flag byte is decoded, as thermal shutdown, and its text is
                 // empty when the bit is clear. The other bits appear only in the parent element's
                 // raw value.
                 uint Flg1 = FlagWrd & 0x01;
                string ThermalDesc = "";
                if (Flg1 == 0x01)
                {
                    ThermalDesc = "Thermal Shutdown";
                }
                 string FlagDesc = "Flags" ;
                 PDOElement PDOFlagElement = new PDOElement(PDOEnum.Flags, FlagWrd, FlagWrd,FlagDesc , "");
                 PDOFlagElement.SubElementList.Add(new PDOElement(PDOEnum.Thermal_Shutdown, Flg1, Flg1, ThermalDesc, ""));
                 pDO.ElementList.Add(PDOFlagElement);
            }
            catch (System.Exception ex)
            {
                // The exception is logged, and the record is returned with whatever elements were
                // already added.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{ "BeltaRex : DecodePayload -> Status_Msg()" }{ex}");
            }
            return pDO;
        }

       

    }
}
