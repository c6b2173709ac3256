/*
 * Decodes raw payload words and bytes into PDOData records, each holding a list of PDOElement
 * fields with a raw value, a scaled value, a text description and a bit or byte label, and
 * optionally a list of sub-fields. GetQuickChargePDOLst splits the first 32-bit word into a vendor
 * ID and two command bytes and classifies them through GetQuickChargeVDM and
 * GetQuickChargeVDM_Resp. It then hands an inquiry to SetInquireChrger or decodes the reply word
 * that follows. SrcCapExtended_PData reads a byte list at fixed offsets and uses
 * GetPeakCurrentElement for its three 16-bit peak current fields, while Status_Msg_PData_SOP1_SOP2
 * reads a two-byte status block. Each method catches exceptions and returns the partial or default
 * result built so far instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// Word 0 of pdoList is the header and any later words are payload. The result always
        /// starts with a record for word 0 when one exists. Example: word 0 = 0x12340803 gives
        /// vendorid 0x1234, command byte 0x08 (Charger_Status) and type byte 0x03 (Device_Cmd), so
        /// the first branch runs. An empty list throws on pdoList[0], the empty catch swallows it,
        /// and an empty list is returned.
        /// </summary>
        private List<PDOData> GetQuickChargePDOLst(List<uint> pdoList)
        {
            List<PDOData> dataLst = new List<PDOData>();
            try
            {
                // The vendor ID sits in the top 16 bits of the header word, the command byte in
                // bits 15:8 and the command type byte in bits 7:0.
                uint vendorid = (pdoList[0] >> 16) & 0xFFFF;
                uint vdmcmd1 = (pdoList[0] >> 8) & 0xFF;
                uint vdmcmd0 = pdoList[0] & 0xFF;
                string dumbit31 = "[]";
                string VDM_CMD1 = "[14:8]";
                string VDM_CMD0 = "[7:0]";
                // This header record gets the three header fields now; each branch below then
                // gives it a description and raw word before adding it to the result.
                PDOData data = new PDOData("");
                data.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendorid, vendorid, "", ""));
                data.ElementList.Add(new PDOElement(PDOEnum.CMD1, vdmcmd1, vdmcmd1, "", VDM_CMD1));
                data.ElementList.Add(new PDOElement(PDOEnum.CMD0, vdmcmd0, vdmcmd0, "", VDM_CMD0));
                // Both header bytes are mapped to enums first, so the branch chain below compares
                // enums rather than byte values. Unmapped bytes become Unknown or UNKNOWN and fall
                // through to the final else.
                VDM_CMD_QC cmdquichr = GetQuickChargeVDM(vdmcmd1);
                VDM_CMD_Type_QC cmdquichr_resp = GetQuickChargeVDM_Resp(vdmcmd0);
                // Each command has two branches, one for a Device_Cmd inquiry and one for an ACK
                // or NACK answer. Any other pairing, including a known command with an unknown
                // type, lands in the last else block.
                if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) && (cmdquichr == VDM_CMD_QC.Charger_Status))
                {
                    string hdrstr = "Inquire_Charger_Status ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    // data is passed by ref, so SetInquireChrger leaves it pointing at the last
                    // record it created rather than the header; nothing in this method reads data
                    // afterwards.
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Status))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Inquire_Charger_Status ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        // For an ACK the header record is added first, so the decoded status
                        // record always follows it in the result.
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        // The status word is decoded only when a second word exists; a lone ACK
                        // header yields just the header record, and words after index 1 are
                        // ignored.
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Status");
                            // Only bits 0, 1, 2, 3, 6 and 7 of the second word are read; bits 4, 5
                            // and 8 and up are dropped. Example: 0x81 gives outstatus 1 and
                            // acktrcc 1 with every other flag 0.
                            uint acktrcc = (pdoList[1] & 0x01);
                            uint uvp = ((pdoList[1] >> 1) & 0x01);
                            uint ocp = ((pdoList[1] >> 2) & 0x01);
                            uint ot = ((pdoList[1] >> 3) & 0x01);
                            uint vctrl = ((pdoList[1] >> 6) & 0x01);
                            uint outstatus = (uint)((pdoList[1] >> 7) & 0x01);
                            string bit0 = "[0]";
                            string bit1 = "[1]";
                            string bit2 = "[2]";
                            string bit3 = "[3]";
                            string bit6 = "[6]";
                            string bit7 = "[7]";
                            // hdrstr is reused as the text for each flag: it is set to the value-0
                            // text, then replaced when the bit is 1.
                            hdrstr = "OFF";
                            if (outstatus == 1)
                                hdrstr = "ON";
                            // Elements are added from the highest bit down (7, 6, 3, 2, 1, 0), and
                            // each is labelled with its bit position.
                            data1.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, outstatus, (double)outstatus,
                                hdrstr, bit7));
                            hdrstr = "In " + "Voltage" + " " + "Regulation";
                            if (vctrl == 1)
                                hdrstr = "In " + "Current" + " " + "Regulation";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Voltage_Regulation, vctrl, (double)vctrl,
                                hdrstr, bit6));
                            hdrstr = "Normal";
                            if (ot == 1)
                                hdrstr = "Overtemperature";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Temperature, ot, (double)ot, hdrstr, bit3));
                            hdrstr = "Normal";
                            if (ocp == 1)
                                hdrstr = "Overcurrent";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Overcurrent, ocp, (double)ocp, hdrstr,
                                bit2));
                            hdrstr = "Normal";
                            if (uvp == 1)
                                hdrstr = "Overvoltage";
                            data1.ElementList.Add(new PDOElement(PDOEnum.OverVoltage, uvp, (double)uvp, hdrstr, bit1));
                            hdrstr = "Normal";
                            if (acktrcc == 1)
                                hdrstr = "Undervoltage";
                            // Bit 0 is stored under PDOEnum.Charger_Status, the same enum as bit
                            // 7, so the two elements differ only by their bit label and text.
                            data1.ElementList.Add(new PDOElement(PDOEnum.Charger_Status, acktrcc, (double)acktrcc,
                                hdrstr, bit0));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        // For a NACK the header keeps its raw word but gets a fixed description
                        // with no hex text.
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer_Charger_Status_NACK";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                        // The loop starts at 1 because word 0 is already in the header record;
                        // each remaining word becomes a bare NACK record with no elements.
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }

                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Temp))
                {
                    string hdrstr = "Inquire_Charger_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Temp))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Charger_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Temperature");
                            data1.PdoRawData = pdoList[1];
                            // The whole second word is taken as the temperature with no masking or
                            // scaling, so the raw and scaled values are equal.
                            uint cctemp = pdoList[1];
                            data1.ElementList.Add(new PDOElement(PDOEnum.Temperature, cctemp, (double)cctemp, "", ""));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer Charger Temperature";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }
                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Connector_Temp))
                {
                    string hdrstr = "Inquire_Charger_Connector_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Connector_Temp))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Charger_Connector_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Connector_Temperature");
                            data1.PdoRawData = pdoList[1];
                            uint ccttemp = pdoList[1];
                            // The text appends the unscaled word value and a degree sign; for
                            // example a value of 45 gives "Charger Connector Temperature :45 ˚C".
                            hdrstr = "Charger Connector Temperature :" + ccttemp.ToString() + " " + "˚C";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Charger_Conn_Temp, ccttemp, (double)ccttemp,
                                hdrstr, ""));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer Charger Connector Temperature";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData("No-answer Charger Connector Temperature");
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }
                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Type))
                {
                    string hdrstr = "Inquire_Charger_Type ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Type))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Charger_Type ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Type");
                            data1.PdoRawData = pdoList[1];
                            // Bits 11:8 are kept as a reserved field and bits 3:0 as the type.
                            // Example: 0x0103 gives reserved 1 and chtype 3.
                            uint reserved = (pdoList[1] >> 8) & 0xF;
                            uint chtype = (pdoList[1] & 0xF);
                            // Only types 2, 3 and 4 get names; every other 4-bit value keeps the
                            // "Reserved" text.
                            string chdesc = "Reserved";
                            if (chtype == 2)
                                chdesc = "Quick Charge2";
                            if (chtype == 3)
                                chdesc = "Quick Charge3";
                            if (chtype == 4)
                                chdesc = "Quick Charge4";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, (double)reserved, "", ""));
                            data1.ElementList.Add(new PDOElement(PDOEnum.Charger_Type, chtype, (double)chtype, chdesc,
                                ""));
                            dataLst.Add(data1);

                        }
                    }
                    else
                    {
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer Charger Type";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData("Answer_Charger_Type_NACK");
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }

                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                   (cmdquichr == VDM_CMD_QC.Charger_Protocol_Version))
                {
                    string hdrstr = "Inquire_Charger_Protocol_Version ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Protocol_Version))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Charger_Protocol_Version ;" +  UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Protocol_Version");
                            data1.PdoRawData = pdoList[1];
                            // The low nibble is the minor version and the next nibble the major
                            // version. Example: 0x21 gives major 2 and minor 1; the major version
                            // element is added first.
                            uint minorver = (pdoList[1] & 0x0F);
                            uint majorver = ((pdoList[1] >> 4) & 0x0F);
                            data1.ElementList.Add(new PDOElement(PDOEnum.Major_Version, majorver, (double)majorver,
                                "", ""));
                            data1.ElementList.Add(new PDOElement(PDOEnum.Minor_Version, minorver, (double)minorver,
                                "", ""));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer Charger Protocol version";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData("No-answer Charger Protocol version");
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }
                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Case_Temp))
                {
                    string hdrstr = "Inquire_Charger_Case_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Charger_Case_Temp))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Charger_Case_Temperature ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("Charger_Case_Temperature");
                            data1.PdoRawData = pdoList[1];
                            // As with the other temperature answers, the full second word is
                            // stored unscaled.
                            uint ccttemp = pdoList[1];
                            hdrstr = "Case Temperature is:" + ccttemp.ToString() + " " + "˚C";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Charger_Case_Temp,ccttemp,(double)ccttemp,
                                "",""));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        data.PdoRawData = pdoList[0];
                        data.PdoDesc = "No-answer Charger Case Temperature";
                        dataLst.Add(data);
                        PDOData data1 = new PDOData("No-answer Charger Case Temperature");
                        for (int index = 1; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }
                    }
                }
                else if ((cmdquichr_resp == VDM_CMD_Type_QC.Device_Cmd) &&
                   (cmdquichr == VDM_CMD_QC.Voltage_at_Connector))
                {
                    string hdrstr = "Inquire_Voltage_at_Connector ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                    dataLst.AddRange(SetInquireChrger(ref data, hdrstr,pdoList));
                }
                else if (((cmdquichr_resp == VDM_CMD_Type_QC.ACK) || (cmdquichr_resp == VDM_CMD_Type_QC.NACK)) &&
                    (cmdquichr == VDM_CMD_QC.Voltage_at_Connector))
                {
                    if (cmdquichr_resp == VDM_CMD_Type_QC.ACK)
                    {
                        string hdrstr = "Answer_Voltage_at_Connector ;" + UsbPDHelper.GetHexString(pdoList[0],32);
                        data.PdoDesc = hdrstr;
                        data.PdoRawData = pdoList[0];
                        dataLst.Add(data);
                        if (pdoList.Count > 1)
                        {
                            PDOData data1 = new PDOData("");
                            data1.PdoRawData = pdoList[1];
                            // The voltage comes from bits 19:8 and is scaled by 0.01 for display.
                            // Example: 0x0004B000 gives voltcon 0x4B0 = 1200 and volconMV 12,
                            // shown as "Voltage at Connector :12 V".
                            uint voltcon = ((pdoList[1] >> 8) & 0xFFF);
                            double volconMV = voltcon * 0.01;
                            hdrstr = "Voltage at Connector :" + volconMV.ToString() + " " + "V";
                            data1.ElementList.Add(new PDOElement(PDOEnum.Voltage_at_Connector, voltcon, volconMV,
                                hdrstr, ""));
                            dataLst.Add(data1);
                        }
                    }
                    else
                    {
                        PDOData data1 = new PDOData("Answer_Voltage_at_Connector_NACK");
                        // Unlike the other NACK branches, this loop starts at index 0, so the
                        // header word is emitted as a bare NACK record too and no header record
                        // with a description is produced.
                        for (int index = 0; index < pdoList.Count; index++)
                        {
                            data1 = new PDOData(VDM_CMD_Type_QC.NACK.ToString());
                            data1.PdoRawData = pdoList[index];
                            dataLst.Add(data1);
                        }
                    }
                }
                else
                {
                    // For an unrecognised header, every word including word 0 becomes a "Reserved"
                    // record holding only its raw value. The header record still carries its
                    // vendor and command elements.
                    data.PdoDesc = "Reserved";
                    data.PdoRawData = pdoList[0];
                    dataLst.Add(data);
                    for (int index = 1; index < pdoList.Count; index++)
                    {
                        data = new PDOData("Reserved");
                        data.PdoRawData = pdoList[index];
                        dataLst.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Because the catch is empty, a failure partway through returns whatever records were
            // already added.
            return dataLst;
        }

        /// <summary>
        /// Fills the caller's record with StrCmd and word 0, then adds one record with an empty
        /// description for each later word. InqChrger is rebound to each new record, so on return
        /// the caller's variable refers to the last one added, or to the original when there is
        /// only one word. An empty list throws on pdolst[0] before anything changes, and an empty
        /// list is returned.
        /// </summary>
        public List<PDOData> SetInquireChrger(ref PDOData InqChrger, string StrCmd,List<uint> pdolst)
        {
            List<PDOData> dataLst = new List<PDOData>();
            
            try
            {
                InqChrger.PdoDesc = StrCmd;
                InqChrger.PdoRawData = pdolst[0];
                dataLst.Add(InqChrger);
                for (int index = 1; index < pdolst.Count; index++)
                {
                    InqChrger = new PDOData("");
                    InqChrger.PdoRawData = pdolst[index];
                    dataLst.Add(InqChrger);
                }
            }
            catch (Exception ex)
            {
               
            }
            return dataLst;
        }

        /// <summary>
        /// Maps the header command byte to VDM_CMD_QC by exact match: 0x10 case temp, 0x0B
        /// connector temp, 0x06 connector voltage, 0x0C type, 0x0E protocol version, 0x08 status
        /// and 0x0A charger temp. Any other byte stays Unknown.
        /// </summary>
        public VDM_CMD_QC GetQuickChargeVDM(uint data)
        {
            VDM_CMD_QC quickChr = VDM_CMD_QC.Unknown;
            try
            {
                if (data == 0x10)
                    quickChr = VDM_CMD_QC.Charger_Case_Temp;
                else if (data == 0x0B)
                    quickChr = VDM_CMD_QC.Charger_Connector_Temp;
                else if (data == 0x06)
                    quickChr = VDM_CMD_QC.Voltage_at_Connector;
                else if (data == 0x0C)
                    quickChr = VDM_CMD_QC.Charger_Type;
                else if (data == 0x0E)
                    quickChr = VDM_CMD_QC.Charger_Protocol_Version;
                else if (data == 0x08)
                    quickChr = VDM_CMD_QC.Charger_Status;
                else if (data == 0x0A)
                    quickChr = VDM_CMD_QC.Charger_Temp;
            }
            catch (Exception ex)
            {
                quickChr = VDM_CMD_QC.Unknown;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "Decodepayload ->GetQuickChargeVDM() " + ex);
            }
            return quickChr;
        }
        /// <summary>
        /// Maps the header type byte by exact match: 0xA0 to ACK, 0x50 to NACK and 0x03 to
        /// Device_Cmd. Every other byte returns UNKNOWN, which matches no branch in
        /// GetQuickChargePDOLst except its final else.
        /// </summary>
        public VDM_CMD_Type_QC GetQuickChargeVDM_Resp(uint data)
        {
            VDM_CMD_Type_QC quickChr_Resp = VDM_CMD_Type_QC.UNKNOWN;
            try
            {
                if (data == 0xA0)
                    quickChr_Resp = VDM_CMD_Type_QC.ACK;
                else if (data == 0x50)
                    quickChr_Resp = VDM_CMD_Type_QC.NACK;
                else if (data == 0x03)
                    quickChr_Resp = VDM_CMD_Type_QC.Device_Cmd;
            }
            catch (Exception ex)
            {
                quickChr_Resp = VDM_CMD_Type_QC.UNKNOWN;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "Decodepayload ->GetQuickChargeVDM_Resp() " + ex);
            }
            return quickChr_Resp;
        }

        /// <summary>
        /// Builds a single record from a little-endian byte list. Bytes 0 to 21 are always read,
        /// and bytes 22, 23 and 24 only when DataSize exceeds their index. A list shorter than the
        /// bytes read throws at that index; the exception is logged, and the record keeps every
        /// element added before the failure. The optional bytes are gated on DataSize, not on the
        /// list's length.
        /// </summary>
        public PDOData SrcCapExtended_PData(List<byte> pdoList, uint DataSize)
        {
            PDOData dataLst = null;
            try
            {
                dataLst = new PDOData("");
                string str = "";
                if (DataSize < 22)
                {
                    str = "Insufficient SourceCap Extended msg";
                }
                // Two-byte fields are little-endian: bytes 0x34 then 0x12 give 0x1234.
                uint VendorID = ((uint)(pdoList[1] << 8)) + pdoList[0];
                uint ProductID = ((uint)(pdoList[3] << 8)) + pdoList[2];
                // Byte 7 is the most significant of the four. The shift is done in int, and the
                // cast back to uint keeps the bit pattern in the default unchecked context, so a
                // byte 7 of 0x80 still yields 0x80000000 in the top bits.
                uint xID = ((uint)(pdoList[7] << 24)) + ((uint)(pdoList[6] << 16)) + ((uint)(pdoList[5] << 8)) + pdoList[4];
                // In this method the bracketed labels name byte positions within the payload, not
                // bit positions: "[1:0]" covers bytes 1 and 0.
                string bit10 = "[1:0]";
                string bit32 = "[3:2]";
                string bit74 = "[7:4]";
                uint FWVer = pdoList[8];
                uint HWVer = pdoList[9];
                string bit8 = "[8]";
                string bit9 = "[9]";
                // The last constructor argument matches each field's width in bits: 16 for the
                // IDs, 32 for xID and 8 for the versions.
                dataLst.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VendorID, VendorID, "", bit10, 16));
                dataLst.ElementList.Add(new PDOElement(PDOEnum.Product_ID, ProductID, ProductID, "", bit32, 16));
                dataLst.ElementList.Add(new PDOElement(PDOEnum.XID, xID, xID, "", bit74, 32));
                dataLst.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FWVer, FWVer, "", bit8, 8));
                dataLst.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HWVer, HWVer, "", bit9, 8));

                // Byte 10 is split into bits 1:0, bit 2 and bits 7:3. Example: 0x05 gives LoadStep
                // 1 ("500mA/uS Load Step"), IOC 1 ("90% IOC") and reserved 0.
                uint Voltage_Regl = pdoList[10];   //bytenumber-10
                string bit10B = "[10]";
                uint LoadStep = Voltage_Regl & 0x03;    //bits [1..0]
                uint IOC = ((Voltage_Regl >> 2) & 1);    //bit 2
                uint Reserved = ((Voltage_Regl >> 3) & 0x1F);    //bits[7:3]
                string Str = "Reserved";
                string LoadStepstr = "Reserved";
                string IOCstr = "";
                // Only LoadStep values 0 and 1 get a description; 2 and 3 keep "Reserved".
                if (LoadStep == 0)
                    LoadStepstr = "150mA/uS" + " " + "Load" + " " + "Step";
                else if (LoadStep == 1)
                    LoadStepstr = "500mA/uS" + " " + "Load" + " " + "Step";
                if (IOC == 0)
                    IOCstr = "25%" + " " + "IOC";
                else
                    IOCstr = "90%" + " " + "IOC";
                // The parent element carries the whole byte, and its sub-elements carry the split
                // fields with widths 2, 1 and 5, which together cover all 8 bits.
                PDOElement element1 = new PDOElement(PDOEnum.Voltage_Regulation, Voltage_Regl, Voltage_Regl, "", bit10B, 8);
                element1.SubElementList.Add(new PDOElement(PDOEnum.Load_Step, LoadStep, LoadStep,
                    LoadStepstr, "", 2));
                element1.SubElementList.Add(new PDOElement(PDOEnum.IOC, IOC, IOC, IOCstr, "", 1));
                element1.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, Str, "", 5));
                dataLst.ElementList.Add(element1);

                uint HoldupTime = pdoList[11];  //bytenumber-11
                string bit11 = "[11]";
                // The scaled value is the raw byte times 0.001, so a byte of 3 is stored as 0.003
                // alongside the raw 3.
                double HoldupTimems = HoldupTime * 0.001;
                dataLst.ElementList.Add(new PDOElement(PDOEnum.Holdup_Time, HoldupTime, HoldupTimems, "", bit11, 8));

                uint Compliance = pdoList[12];  //bytenumber-12
                string bit12 = "[12]";
                // Byte 12 uses bits 0, 1 and 2 as flags and bits 7:3 as reserved. Only a set flag
                // gets text, so clear flags keep an empty description.
                uint LPS = Compliance & 0x01;    //bits [0]
                uint PS1 = ((Compliance >> 1) & 1);    //bit [1]
                uint PS2 = ((Compliance >> 2) & 1);    //bit[2]
                uint Comply_Reserved = ((Compliance >> 3) & 0x1F);    //bits[7:3]
                string Str1 = "Reserved";
                string LPSStr = "";
                string PS1Str = "";
                string PS2Str = "";
                if (LPS == 1)
                    LPSStr = "LPSComplaint" + "(Set)";
                if (PS1 == 1)
                    PS1Str = ";" + " " + "PS1Complaint" + "(Set)";
                if (PS2 == 1)
                    PS2Str = ";" + " " + "PS2Complaint" + "(Set)";
                PDOElement element2 = new PDOElement(PDOEnum.Compliance, Compliance, Compliance, "", bit12, 8);
                element2.SubElementList.Add(new PDOElement(PDOEnum.LPS, LPS, LPS, LPSStr, "", 1));
                element2.SubElementList.Add(new PDOElement(PDOEnum.PS1, PS1, PS1, PS1Str, "", 1));
                element2.SubElementList.Add(new PDOElement(PDOEnum.PS2, PS2, PS2, PS2Str, "", 1));
                element2.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Comply_Reserved, Comply_Reserved,
                    Str1, "", 5));
                dataLst.ElementList.Add(element2);

                uint Touch_current = pdoList[13];  //bytenumber-13
                string bit13 = "[13]";
                // Byte 13 follows the same layout as byte 12: three single-bit flags in bits 0 to
                // 2 and a 5-bit reserved field, with text only for set flags.
                uint LowTouch_current_EPS = Touch_current & 0x01;
                uint Ground_pin_supp = ((Touch_current >> 1) & 1);
                uint Ground_pin_Protec = ((Touch_current >> 2) & 1);
                uint Touch_Reserved = ((Touch_current >> 3) & 0x1F);    //bits[7:3]
                string LowTouch_current_EPSStr = "";
                string Ground_pin_suppStr = "";
                string Ground_pin_ProtecStr = "";
                string Str2 = "Reserved";
                if (LowTouch_current_EPS == 1)
                    LowTouch_current_EPSStr = "LowTouch" + " " + "Current" + " " + "EPS";
                if (Ground_pin_supp == 1)
                    Ground_pin_suppStr = "Ground" + " " + "Pin" + " " + "Supported";
                if (Ground_pin_Protec == 1)
                    Ground_pin_ProtecStr = "Ground" + " " + "Pin" + " " + "Intended" + " " + "for" + " " + "Protective" + " " + "Earth";
                PDOElement element5 = new PDOElement(PDOEnum.Touch_Current, Touch_current, Touch_current, "", bit13, 8);
                element5.SubElementList.Add(new PDOElement(PDOEnum.Low_Touch_Crnt, LowTouch_current_EPS, LowTouch_current_EPS,
                    LowTouch_current_EPSStr, "", 1));
                element5.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_Support, Ground_pin_supp,
                    Ground_pin_supp, Ground_pin_suppStr, "", 1));
                element5.SubElementList.Add(new PDOElement(PDOEnum.Ground_pin_ProtEarth, Ground_pin_Protec,
                    Ground_pin_Protec, Ground_pin_ProtecStr, "", 1));
                element5.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Touch_Reserved, Touch_Reserved, Str2,
                    "", 5));
                dataLst.ElementList.Add(element5);

                // Three little-endian 16-bit peak current fields occupy bytes 14 to 19. Each is
                // expanded by GetPeakCurrentElement into four sub-fields.
                uint Peak_Current = ((uint)(pdoList[15] << 8)) + pdoList[14];
                uint Peak_Current2 = ((uint)(pdoList[17] << 8)) + pdoList[16];
                uint Peak_Current3 = ((uint)(pdoList[19] << 8)) + pdoList[18];
                string bit1514 = "[15:14]";
                string bit1716 = "[17:16]";
                string bit1918 = "[19:18]";
                dataLst.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current, Peak_Current, Peak_Current, "", bit1514, 16));
                dataLst.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current2, Peak_Current2, Peak_Current2, "", bit1716, 16));
                dataLst.ElementList.Add(GetPeakCurrentElement(PDOEnum.Peak_Current3, Peak_Current3, Peak_Current3, "", bit1918, 16));

                uint Touch_temp = pdoList[20];  //bytenumber-20
                string bit20 = "[20]";
                string TouchTempstr = "Reserved";
                if (Touch_temp == 0)
                    TouchTempstr = "default";
                if (Touch_temp == 1)
                    TouchTempstr = "TS1";
                if (Touch_temp == 2)
                    TouchTempstr = "TS2";
                string ttStr = "TT" + ":" + "Temp(" + TouchTempstr + ")";
                // Byte 20 is stored as one 8-bit element with an empty description and no
                // sub-elements.
                dataLst.ElementList.Add(new PDOElement(PDOEnum.Touch_Temp, Touch_temp, Touch_temp, "", bit20, 8));

                // Each byte 21 flag starts with the text for bit value 0 and is replaced when the
                // bit is 1. For bit 1, a 0 reads "constrained" and a 1 reads "Unconstrained".
                uint SourceInputs = pdoList[21];  //bytenumber-21
                string bit21 = "[21]";
                uint ExternalSupply = SourceInputs & 0x01;
                uint Extrn_Supply_Constrain = ((SourceInputs >> 1) & 1);
                uint Internal_battery = ((SourceInputs >> 2) & 1);
                uint SrcInput_Reserved = ((SourceInputs >> 3) & 0x1F);    //bits[7:3]
                string External_Supply_Str = "No" + " " + "External" + " " + "Supply";
                string Extrn_SupplyStr = "External" + " " + "Supply" + " " + "is" + " " + "constrained";
                string Internal_batteryStr = "No" + " " + "Internal" + " " + "Supply";
                string Reservedstr = "Reserved";
                if (ExternalSupply == 1)
                    External_Supply_Str = "External" + " " + "Supply" + " " + "Present";
                if (Extrn_Supply_Constrain == 1)
                    Extrn_SupplyStr = "External" + " " + "Supply" + " " + "is" + " " + "Unconstrained";
                if (Internal_battery == 1)
                    Internal_batteryStr = "Internal" + " " + "Battery" + " " + "Present";
                PDOElement element7 = new PDOElement(PDOEnum.Source_Inputs, SourceInputs, SourceInputs, "", bit21, 8);
                element7.SubElementList.Add(new PDOElement(PDOEnum.External_Supply, ExternalSupply, ExternalSupply,
                    External_Supply_Str, "", 1));
                element7.SubElementList.Add(new PDOElement(PDOEnum.Extrn_Supply_Constrain, Extrn_Supply_Constrain,
                    Extrn_Supply_Constrain, Extrn_SupplyStr, "", 1));
                element7.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, Internal_battery,
                    Internal_battery, Internal_batteryStr, "", 1));
                element7.SubElementList.Add(new PDOElement(PDOEnum.Reserved, SrcInput_Reserved, SrcInput_Reserved,
                    Reservedstr, "", 5));
                dataLst.ElementList.Add(element7);

                // Each optional byte needs DataSize above its index. Example: DataSize 24 decodes
                // bytes 22 and 23 but not byte 24, and DataSize 22 decodes none of them.
                if (DataSize > 22)
                {
                    uint Batteries = pdoList[22];  //bytenumber-22
                    string bit22 = "[22]";
                    // The high nibble counts hot-swap batteries and the low nibble fixed
                    // batteries. Example: 0x21 gives "HS:(2)" and "FB:(1)". These sub-elements
                    // pass 0 as their width.
                    uint Hot_swap_Batteries = ((Batteries >> 4) & 0x0f);
                    uint Fixed_Batteries = (Batteries & 0x0f);
                    string hotswapstr = "HS" + ":" + "(" + Hot_swap_Batteries.ToString() + ")";
                    string Fixedbatteriesstr = "FB" + ":" + "(" + Fixed_Batteries.ToString() + ")";
                    PDOElement element8 = new PDOElement(PDOEnum.Batteries, Batteries, Batteries, "", bit22, 8);
                    element8.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, Hot_swap_Batteries,
                        Hot_swap_Batteries, hotswapstr, "", 0));
                    element8.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Fixed_Batteries,
                        Fixed_Batteries, Fixedbatteriesstr, "", 0));
                    dataLst.ElementList.Add(element8);
                }
                if (DataSize > 23)
                {
                    uint SPR_Source_PDP = pdoList[23];
                    string bit24 = "[23]";
                    // Bits 6:0 form the rated value and bit 7 is kept separately. The first
                    // sub-element reuses PDOEnum.SPR_Source_PDP, the same enum as its parent.
                    uint SPRSource_Rated_PDP = (SPR_Source_PDP & 0x7F);
                    uint SPR_Reserved = ((SPR_Source_PDP >> 7) & 0x01);
                    string SPRStr = "Source" + " " + "rated_PDP" + ":" + "(" + SPRSource_Rated_PDP.ToString() + ")";
                    string ApdoStr = "APDO" + " " + "Supp" + ":" + "(" + SPR_Reserved.ToString() + ")";
                    PDOElement element10 = new PDOElement(PDOEnum.SPR_Source_PDP, SPR_Source_PDP, SPR_Source_PDP, "", bit24, 8);
                    element10.SubElementList.Add(new PDOElement(PDOEnum.SPR_Source_PDP, SPRSource_Rated_PDP,
                        SPRSource_Rated_PDP, SPRStr, "", 7));
                    element10.SubElementList.Add(new PDOElement(PDOEnum.Reserved, SPR_Reserved, SPR_Reserved,
                        "", "", 1));
                    dataLst.ElementList.Add(element10);
                }
                if (DataSize > 24)
                {
                    uint EPR_Source_PDP = pdoList[24];     //byte-24
                    string bit25 = "[24]";
                    // Masking a byte with 0xFF keeps it whole, so the sub-element repeats the
                    // parent's value with an 8-bit width.
                    uint EPRSource_Rated_PDP = (EPR_Source_PDP & 0xFF);
                    string EPRStr = "Source" + " " + "rated_PDP" + ":" + "(" + EPRSource_Rated_PDP.ToString() + ")";
                    PDOElement element11 = new PDOElement(PDOEnum.EPR_Source_PDP, EPR_Source_PDP, EPR_Source_PDP, "", bit25, 8);
                    element11.SubElementList.Add(new PDOElement(PDOEnum.EPR_Source_PDP, EPRSource_Rated_PDP,
                        EPRSource_Rated_PDP, EPRStr, "", 8));
                    dataLst.ElementList.Add(element11);
                }


            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : DecodePayload -> SrcCapExtended_Data()" + ex);
            }
            // The record is returned even after a caught exception, so callers may get fewer
            // elements than DataSize implies.
            return dataLst;
        }
        /// <summary>
        /// Splits a 16-bit value into bits 4:0 (overload percent, ×10, capped at 250), bits 10:5
        /// (overload period, ×0.02 s), bits 14:11 (duty cycle, ×5 %) and bit 15 (VbusDrop).
        /// Example: 0xA32A gives raw fields 10, 25, 4 and 1, shown as 100 %, 0.5 s, 20 % and 1.
        /// Only uipeak is decoded, and the parent element stores it as both its raw and scaled
        /// value.
        /// </summary>
        public PDOElement GetPeakCurrentElement(PDOEnum PeakcrntIndex, uint uipeak,uint upeak ,string strPeak,string strPeak1,int iNumBits)
        {
            // If anything throws before the full element is built, this default element is what
            // gets returned.
            PDOElement pdoElement = new PDOElement();
            try
            {
                string PeakCrntcap1 = "";
                string PeakCrntcap2 = "";
                string PeakCrntcap3 = "";
                string PeakCrntcap4 = "";
                uint OverLoad_percent = (uipeak & 0x1F);
                double olp = (OverLoad_percent * 10);
                // Raw values 26 to 31 would scale past 250, so every one of them is shown as 250.
                if (OverLoad_percent > 25) olp = 250;
                // The "#0.##" format drops trailing zeros, so 100 prints as "100" and not
                // "100.00".
                PeakCrntcap1 = "OL" + "_" + "percent" + "(" + olp.ToString("#0.##") + "%);";
                uint OverLoad_Period = ((uipeak >> 5) & 0x3F);
                double oltime = (OverLoad_Period * 0.02);
                PeakCrntcap2 = "OL" + "_" + "period" + "(" + oltime.ToString("#0.###") + "s);";
                uint duty_cycle = ((uipeak >> 11) & 0x0F);
                double dutyperct = (duty_cycle * 5);
                PeakCrntcap3 = "DutyCycle%" + ":" + "(" + dutyperct.ToString("#0.##") + "%);";
                uint VBusDrop = ((uipeak >> 15) & 0x01);
                PeakCrntcap4 = "VbusDrop" + ":" + "(" + VBusDrop.ToString() + ");";
                // The sub-element widths 5, 6, 4 and 1 add up to the 16 bits of the parent field.
                pdoElement = new PDOElement(PeakcrntIndex, uipeak, uipeak, strPeak, strPeak1, iNumBits);
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_percent,
                    OverLoad_percent, olp, PeakCrntcap1, "", 5));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Overload_Time,
                    OverLoad_Period, oltime, PeakCrntcap2, "", 6));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.Duty_Cycle,
                    duty_cycle, dutyperct, PeakCrntcap3, "", 4));
                pdoElement.SubElementList.Add(new PDOElement(PDOEnum.VbusDrop,
                    VBusDrop, VBusDrop, PeakCrntcap4, "", 1));
                
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : DecodePayload -> GetPeakCurrentElement()" + ex);
            }
            return pdoElement;
        }

        /// <summary>
        /// Reads byte 0 as an internal temperature and byte 1 as flags into a single record. A list
        /// with fewer than two bytes throws on indexing; the exception is logged, and the record
        /// keeps whatever was added first.
        /// </summary>
        public PDOData Status_Msg_PData_SOP1_SOP2(List<byte> pdoList, uint Datasize,Port_Power_Role portrole)
        {
            PDOData dataLst = null;
            try
            {
                dataLst = new PDOData("");
                if (Datasize < 2)
                {
                    string msg = "Insufficient Status msg";
                }
                uint IntrTemp;
                string Str;
                IntrTemp = pdoList[0];
                Str = "Temp" + ": ";

                // 0 reads "Not_Supported" and 1 reads "Temp<2˚C". Since a byte is at most 255,
                // every value above 1 takes the third branch and prints the raw number followed by
                // "˚C".
                if (IntrTemp == 0)
                    Str += "Not_Supported";
                if (IntrTemp == 1)
                    Str += "Temp<2˚C";
                else if ((IntrTemp > 1) && (IntrTemp <= 255))
                    Str = Str + IntrTemp.ToString() + "˚C";
                dataLst.ElementList.Add(new PDOElement(PDOEnum.Internal_Temp, IntrTemp, IntrTemp, Str, "", 8));

                uint Flags = pdoList[1];
                // Bit 0 is the shutdown flag and bits 7:1 are reserved.
                uint Shutdown = Flags & 0x01;
                uint Flags_Reserved = (Flags >> 1) & 0x7F;
                string bitsstr = "";
                string FlagsStr = "";
                // Only one sub-element gets text: a set shutdown bit gives "Thermal Shutdown" and
                // leaves the reserved text empty, while a clear bit gives the reserved field
                // "Reserved" and leaves the shutdown text empty.
                if (Shutdown == 1)
                {
                    bitsstr = "Thermal" + " " + "Shutdown";
                }
                else
                    FlagsStr = "Reserved";

                string str = "Flags";
                // The parent element carries the whole flags byte with the fixed description
                // "Flags". Both of its sub-elements are created with width 8.
                PDOElement element11 = new PDOElement(PDOEnum.Flags, Flags, Flags, str, "", 8);
                element11.SubElementList.Add(new PDOElement(PDOEnum.Thermal_Shutdown,
                    Shutdown, Shutdown, bitsstr, "",8));
                element11.SubElementList.Add(new PDOElement(PDOEnum.Reserved,
                    Flags_Reserved, Flags_Reserved, FlagsStr, "",8));
                dataLst.ElementList.Add(element11);
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : DecodePayload -> Status_Msg()" + ex);
            }
            // The record holds at most two elements, the temperature and the flags.
            return dataLst;
        }
    }
}
