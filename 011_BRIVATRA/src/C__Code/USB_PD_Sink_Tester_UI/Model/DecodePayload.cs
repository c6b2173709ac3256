/*
 * Decodes the data objects of a USB Power Delivery vendor-defined message into PDOData rows, each
 * holding a description, the raw 32-bit word and a list of PDOElement bit fields with a value,
 * display text and bit-range label. GetVDM_PdoDataList reads bit 15 of the first word to choose
 * unstructured or structured decoding. For structured messages it decodes the header and then
 * routes the remaining words by the decoded command; for Discover Identity it passes them to the
 * per-VDO decoders below in position order. The ID Header decoder returns product-type values
 * through out parameters, and the caller uses them to pick decoders for words four to six. Each
 * method catches any exception, logs it and returns whatever it had built so far.
 */
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// Turns the words of one VDM (header first, then data objects) into display rows, using
        /// specRev and portRole to choose between field layouts in the identity decoders. For an
        /// unstructured message outside the 0x5C6 vendor case it also writes the command and
        /// command type into msg.
        /// </summary>
        private List<PDOData> GetVDM_PdoDataList(List<uint> pdoList, uint specRev, Port_Power_Role portRole, PDMessage msg)
        {
            // This list is returned even after an exception, so the caller gets the rows built
            // before the failure. A null pdoList throws at Count, is caught and logged, and yields
            // an empty list.
            List<PDOData> element = new List<PDOData>();

            try
            {
                // An empty list skips all decoding and returns no rows.
                if (pdoList.Count > 0)
                {
                    // Bit 15 of the header word: 0 selects the unstructured layout, 1 the
                    // structured layout decoded further down.
                    uint vdm_type_structured = (pdoList[0] >> 15) & 0x01;
                    if (vdm_type_structured == 0)
                    {
                        uint quickChargeVID = 0x5C6;
                        // Example: header 0x12340005 gives vendor_id 0x1234 from bits 31:16, bit
                        // 15 = 0, and vendor_use 5 from bits 14:0, masked with 0x7FFF.
                        uint vendor_id = (uint)((pdoList[0] >> 16) & 65535);
                        uint vendor_use = (uint)(pdoList[0] & 32767);

                        // These bracketed strings are display labels carried into each PDOElement
                        // and play no part in the bit extraction.
                        string vID_pos = "[31:16]";
                        string vdm_type = "[15]";
                        string vendor_use_pos = "[14:0]";

                        // When the vendor ID is 0x5C6, the whole word list goes to
                        // GetQuickChargePDOLst and its result replaces element, so no other row is
                        // added here.
                        if (vendor_id == quickChargeVID)
                        {
                            element = GetQuickChargePDOLst(pdoList);

                        }
                        else
                        {
                            // Only this branch writes to msg; the structured path leaves
                            // msg.vdmCmd and msg.vdmCmdType as they were.
                            msg.vdmCmd = VDM_CMD.Unstructured_VDM;
                            msg.vdmCmdType = VDM_CMD_Type.Unstructured_VDM;
                            string pdo_desc = "UnStructured VDM: " + UsbPDHelper.GetHexString(pdoList[0], 32);
                            PDOData pd = new PDOData(pdo_desc);
                            pd.PdoRawData = pdoList[0];
                            // The three elements follow the header layout from high bits to low:
                            // vendor ID, the type bit, then the 15-bit vendor-use field.
                            pd.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendor_id, vendor_id, DecValuetoString(vendor_id), vID_pos, 0));
                            pd.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, vdm_type_structured, vdm_type_structured, "UnStructured VDM", vdm_type, 0));
                            pd.ElementList.Add(new PDOElement(PDOEnum.Vendor_Use, vendor_use, vendor_use, DecValuetoString(vendor_use), vendor_use_pos, 0));
                            element.Add(pd);

                            // The remaining words are shown only as numbered hex text ("VDO1:
                            // ...", "VDO2: ..."), with no raw value and no element list.
                            for (int n = 1; n < pdoList.Count; n++)
                            {
                                pdo_desc = "VDO" + n.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[n], 32);
                                pd = new PDOData(pdo_desc);
                                element.Add(pd);
                            }
                        }
                    }
                    else
                    {
                        //Structured vdm.
                        uint VID = 0;
                        // These start as Unknown/UNKNOWN and are replaced only once the header
                        // word has been decoded below, so the routing after it compares against
                        // the decoded command.
                        VDM_CMD vdmResCommand = VDM_CMD.Unknown;
                        VDM_CMD_Type vdmResCommandtype = VDM_CMD_Type.UNKNOWN;

                        // The three product-type values are filled only by
                        // GetVDM_DISCOV_ID_Responder_PDO2 at index 1 of a Discover Identity
                        // message; for any other command they stay UNKNOWN.
                        VDM_PRODUCT_Type_Cable productCable = VDM_PRODUCT_Type_Cable.UNKNOWN;
                        VDM_PRODUCT_Type_DFP productDFP = VDM_PRODUCT_Type_DFP.UNKNOWN;
                        VDM_PRODUCT_Type_UFP productUFP = VDM_PRODUCT_Type_UFP.UNKNOWN;

                        if (pdoList.Count > 0)
                        {
                            // Created with an empty description, which is set after the command
                            // and command type have been turned into text.
                            PDOData pdoStructuredVDM = new PDOData("");
                            pdoStructuredVDM.PdoRawData = pdoList[0];
                            // Example: header 0x12348043 gives vendor ID 0x1234, version bits 00,
                            // object position 0, command type 1 (ACK), bit 5 = 0 and command 3.
                            uint vendor_id = (uint)((pdoList[0] >> 16) & 65535);
                            // VID keeps the header's vendor ID outside this block so the Discover
                            // Mode and Attention branches can compare it with 0xFF01.
                            VID = vendor_id;
                            uint vdm_version_minor = (uint)((pdoList[0] >> 13) & 3);
                            uint vdm_reserved = (uint)((pdoList[0] >> 11) & 3);
                            uint object_position = (uint)((pdoList[0] >> 8) & 7);
                            uint vdm_command_type = (uint)((pdoList[0] >> 6) & 3);
                            uint vdm_type = (uint)((pdoList[0] >> 5) & 1);
                            uint vdm_command = (uint)(pdoList[0] & 31);

                            string vendor_id_pos = "[31:16]";
                            string vdm_type_pos = "[15]";
                            string vdm_version_minor_pos = "[14:13]";
                            string vdm_reserved_pos = "[12:11]";
                            string object_position_pos = "[10:8]";
                            string vdm_command_type_pos = "[7:6]";
                            string vdm_type_pos1 = "[5]";
                            string vdm_command_pos = "[4:0]";


                            // Bits 14:13: 0 shows "Version 1.0", 1 shows "Version 2.0", and 2 or 3
                            // show "Reserved".
                            string s_vdm_version_minor = "Version 1.0";
                            if (vdm_version_minor == 1) s_vdm_version_minor = "Version 2.0";
                            else if (vdm_version_minor > 1) s_vdm_version_minor = "Reserved";

                            // Bits 7:6 map 0 to Initiator, 1 to ACK, 2 to NAK and 3 to BUSY,
                            // setting both the display text and vdmResCommandtype.
                            string s_vdm_command_type = "Initiator";
                            vdmResCommandtype = VDM_CMD_Type.Initiator;
                            if (vdm_command_type == 1)
                            {
                                vdmResCommandtype = VDM_CMD_Type.Responder_ACK;
                                s_vdm_command_type = "ACK";
                            }
                            else if (vdm_command_type == 2)
                            {
                                vdmResCommandtype = VDM_CMD_Type.Responder_NAK;
                                s_vdm_command_type = "NAK";
                            }
                            else if (vdm_command_type == 3)
                            {
                                vdmResCommandtype = VDM_CMD_Type.Responder_BUSY;
                                s_vdm_command_type = "BUSY";
                            }

                            string s_vdm_command = "Reserved";
                            vdmResCommand = VDM_CMD.Reserved;

                            // The helper maps the 5-bit command code to the enum, replacing the
                            // Reserved defaults just above. Its name with underscores turned into
                            // spaces is the display text, so Discover_ID shows as "Discover ID".
                            vdmResCommand = UsbPDHelper.GetVDMCommandEnum(vdm_command);
                            s_vdm_command = vdmResCommand.ToString().Replace("_", " ");

                            // The row title has the form "command;command type; hex", for example
                            // "Discover ID;ACK; " followed by the hex word.
                            string pdo_desc = s_vdm_command + ";" + s_vdm_command_type + "; " + UsbPDHelper.GetHexString(pdoList[0], 32);
                            pdoStructuredVDM.PdoDesc = pdo_desc;

                            // Header elements go in from the low bits up, ending with the vendor
                            // ID, and bit 5 is listed as a Reserved element even though it is read
                            // into vdm_type.
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Command, vdm_command, vdm_command, s_vdm_command, vdm_command_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Reserved, vdm_type, vdm_type, "", vdm_type_pos1, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Command_Type, vdm_command_type, vdm_command_type, s_vdm_command_type, vdm_command_type_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Object_Position, object_position, object_position, "", object_position_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Reserved, vdm_reserved, vdm_reserved, "", vdm_reserved_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.VDM_Version, vdm_version_minor, vdm_version_minor, s_vdm_version_minor, vdm_version_minor_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, vdm_type_structured, vdm_type_structured, "Structured VDM", vdm_type_pos, 0));
                            pdoStructuredVDM.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendor_id, vendor_id, DecValuetoString(vendor_id), vendor_id_pos, 0));
                            element.Add(pdoStructuredVDM);

                        }



                        // A structured message with only a header word stops here with a single
                        // row.
                        if (pdoList.Count > 1)
                        {
                            if (vdmResCommand == VDM_CMD.Discover_ID)
                            {
                                // Each Discover Identity data object is decoded according to its
                                // index, and index 1 has to be handled before 4 to 6 because it
                                // sets the product types those indexes test.
                                for (int n = 1; n < pdoList.Count; n++)
                                {
                                    if (n == 1)
                                    {
                                        // The ID Header decoder fills productCable, productDFP and
                                        // productUFP through its out parameters, and indexes 4 to
                                        // 6 choose their decoders from these values.
                                        element.Add(GetVDM_DISCOV_ID_Responder_PDO2(pdoList[n], out productCable, out productDFP, out productUFP, specRev, portRole));
                                    }
                                    else if (n == 2)
                                    {
                                        // The certification word is decoded with the layout that
                                        // specRev selects.
                                        element.Add(GetVDM_DISCOV_ID_RES_CertStat_PDO3(pdoList[n], specRev));
                                    }
                                    else if (n == 3)
                                    {
                                        // The product word splits into product ID and bcdDevice,
                                        // and the same decoding applies whatever specRev and
                                        // product type are.
                                        element.Add(GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(pdoList[n]));
                                    }
                                    else if (n == 4)
                                    {
                                        // productCable is set only when portRole is CablePlug, so
                                        // for other roles neither cable decoder runs here. n - 4
                                        // is 0, which marks the first Active Cable VDO.
                                        if (productCable == VDM_PRODUCT_Type_Cable.Passive_Cable)
                                            element.Add(GetVDM_DISCOV_ID_RES_PassiveCable(pdoList[n], specRev));
                                        else if (productCable == VDM_PRODUCT_Type_Cable.Active_Cable)
                                            element.Add(GetVDM_DISCOV_ID_RES_ActiveCable(pdoList[n], specRev, n - 4));

                                        // This AMA check is a separate if from the cable checks
                                        // above, so for one word it runs regardless of which cable
                                        // branch was taken.
                                        if (productUFP == VDM_PRODUCT_Type_UFP.AMA)
                                            element.Add(GetVDM_DISCOV_ID_RES_AMA(pdoList[n], specRev));

                                        // VPD, Hub and Peripheral decoding at index 4 happens only
                                        // when specRev is 2; otherwise those product types get no
                                        // row at this index.
                                        if (specRev == 2)
                                        {
                                            if (productUFP == VDM_PRODUCT_Type_UFP.VPD)
                                                element.Add(GetVDM_DISCOV_ID_RES_VPD(pdoList[n], specRev));
                                            else if (productUFP == VDM_PRODUCT_Type_UFP.Hub || productUFP == VDM_PRODUCT_Type_UFP.Peripheral)
                                                element.Add(GetVDM_DISCOV_ID_RES_UFP_VDO(pdoList[n], specRev));
                                        }
                                    }
                                    else if (n == 5)
                                    {
                                        // Index 5 is decoded as the second Active Cable VDO
                                        // (argument 1) for active cables. Only when the cable type
                                        // is not Active_Cable is it checked for Hub or Peripheral
                                        // and decoded as UFP VDO 2.
                                        if (productCable == VDM_PRODUCT_Type_Cable.Active_Cable)
                                            element.Add(GetVDM_DISCOV_ID_RES_ActiveCable(pdoList[n], specRev, 1));

                                        else if (productUFP == VDM_PRODUCT_Type_UFP.Hub || productUFP == VDM_PRODUCT_Type_UFP.Peripheral)
                                            element.Add(GetVDM_DISCOV_ID_RES_UFP_VDO2(pdoList[n], specRev));
                                    }
                                    else if (n == 6)
                                    {
                                        // productDFP is set only when specRev is 2, so for other
                                        // revisions index 6 adds nothing.
                                        if (productDFP == VDM_PRODUCT_Type_DFP.Power_Brick || productDFP == VDM_PRODUCT_Type_DFP.Host || productDFP == VDM_PRODUCT_Type_DFP.Hub)
                                            element.Add(GetVDM_DISCOV_ID_RES_DFP_VDO(pdoList[n], specRev));
                                    }
                                    else
                                    {
                                        // Indexes 7 and above, and none of the identity VDOs, get
                                        // a raw hex row with no elements.
                                        PDOData pD = new PDOData("");
                                        // The label counts from one, so n = 7 becomes "PDO8".
                                        // ToString("X").PadLeft pads to eight digits, so 0x1A2
                                        // prints as "0x000001A2".
                                        pD.PdoDesc = "PDO" + (n + 1).ToString() + ": 0x" + pdoList[n].ToString("X").PadLeft(8, '0');
                                        element.Add(pD);
                                    }
                                }
                            }
                            else if (vdmResCommand == VDM_CMD.Discover_SVID)
                            {
                                // index runs across all data objects, so GetSVIDEnum receives 0
                                // and 1 for the first VDO, 2 and 3 for the second, and so on.
                                int index = 0;
                                for (int n = 1; n < pdoList.Count; n++)
                                {
                                    // Each VDO holds two 16-bit SVIDs, upper half first. For
                                    // example, 0x12345678 gives svid1 0x1234 and svid2 0x5678,
                                    // both shown as 16-bit hex.
                                    uint svid1 = (pdoList[n] >> 16) & 65535;
                                    uint svid2 = (pdoList[n] & 65535);
                                    string s_svid1 = UsbPDHelper.GetHexString(svid1, 16);
                                    string s_svid2 = UsbPDHelper.GetHexString(svid2, 16);
                                    string pdo_desc = "VDO " + n.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[n], 32);
                                    PDOData pd = new PDOData(pdo_desc);
                                    pd.PdoRawData = pdoList[n];

                                    pd.ElementList.Add(new PDOElement(GetSVIDEnum(index), svid1, svid1, s_svid1, "", 0));
                                    index++;
                                    pd.ElementList.Add(new PDOElement(GetSVIDEnum(index), svid2, svid2, s_svid2, "", 0));
                                    index++;
                                    element.Add(pd);
                                }
                            }
                            else if (vdmResCommand == VDM_CMD.Discover_Mode)
                            {
                                int index = 0;
                                for (int n = 1; n < pdoList.Count; n++)
                                {
                                    uint mode = pdoList[n];
                                    // When the header's vendor ID is 0xFF01, every mode word goes
                                    // through the DP capabilities decoder instead of being shown
                                    // as a raw mode.
                                    if (VID == 0xFF01)
                                    {
                                        uint dp_caps = pdoList[n];
                                        PDOData pdoDP_Mode_Capabilities = GetVDM_DP_Capabilities_InDiscoverModeResponse(dp_caps);
                                        element.Add(pdoDP_Mode_Capabilities);
                                    }
                                    else
                                    {
                                        string s_mode = UsbPDHelper.GetHexString(mode, 32);
                                        string pdo_desc = "Mode " + n.ToString() + ": " + UsbPDHelper.GetHexString(pdoList[n], 32);
                                        PDOData pd = new PDOData(pdo_desc);
                                        pd.PdoRawData = pdoList[n];
                                        // index advances only in this non-0xFF01 branch, so
                                        // GetModeEnum receives 0, 1, 2 in mode order.
                                        pd.ElementList.Add(new PDOElement(GetModeEnum(index), mode, mode, s_mode, "", 0));
                                        index++;
                                        element.Add(pd);
                                    }
                                }
                            }
                            else if (vdmResCommand == VDM_CMD.Attention)
                            {
                                // For vendor ID 0xFF01 only word 1 is decoded, as a DP status
                                // update, and any later words add no row.
                                if (VID == 0xFF01)
                                {
                                    PDOData pDOData = GetVDM_DP_StatusUpdate(pdoList[1]);
                                    element.Add(pDOData);
                                }
                                else
                                {
                                    // For other vendor IDs each data object becomes a raw hex row,
                                    // labelled from "PDO2" upward.
                                    for (int n = 1; n < pdoList.Count; n++)
                                    {
                                        PDOData pd1 = new PDOData("");
                                        pd1.PdoRawData = pdoList[n];
                                        pd1.PdoDesc = "PDO" + (n + 1).ToString() + ": 0x" + pdoList[n].ToString("X").PadLeft(8, '0');
                                        element.Add(pd1);
                                    }
                                }
                            }
                            else if (vdmResCommand == VDM_CMD.DP_StatusUpdate)
                            {
                                // Only word 1 is decoded, whatever the vendor ID, so any further
                                // words add no row.
                                uint dpstatus = pdoList[1];
                                PDOData pDOData = GetVDM_DP_StatusUpdate(dpstatus);
                                element.Add(pDOData);

                            }
                            else if (vdmResCommand == VDM_CMD.DP_Configure)
                            {
                                // As with the status update, only word 1 is decoded here, as DP
                                // configuration data.
                                uint dpconfigdata = pdoList[1];
                                PDOData pDOData = GetVDM_DP_Configure(dpconfigdata);
                                element.Add(pDOData);

                            }
                            else
                            {
                                // Any other command shows each data object as a raw hex row with
                                // its raw value kept.
                                for (int n = 1; n < pdoList.Count; n++)
                                {
                                    PDOData pd1 = new PDOData("");
                                    pd1.PdoRawData = pdoList[n];
                                    pd1.PdoDesc = "PDO" + (n + 1).ToString() + ": 0x" + pdoList[n].ToString("X").PadLeft(8, '0');
                                    element.Add(pd1);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception E)
            {
                // The exception is only logged; control reaches the return below with the rows
                // built so far.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetBIST_PdoDataList() -> ", E);
            }
            return element;
        }

        /// <summary>
        /// Decodes the ID Header VDO into a row and reports the product types through the three out
        /// parameters; portRole chooses whether bits 29:27 are named as a cable or a UFP type, and
        /// specRev chooses the middle-bit layout.
        /// </summary>
        PDOData GetVDM_DISCOV_ID_Responder_PDO2(uint uiPDO, out VDM_PRODUCT_Type_Cable prodType_Cab, out VDM_PRODUCT_Type_DFP prodTypeDFP, out VDM_PRODUCT_Type_UFP prodTypeUFP, uint specRev, Port_Power_Role portRole)
        {
            PDOData pdoVDM_DISCOV_ID_Responder = new PDOData("");
            pdoVDM_DISCOV_ID_Responder.PdoRawData = uiPDO;
            // The out parameters are assigned before the try so they are definitely assigned when
            // an exception reaches the catch, and the caller then sees UNKNOWN.
            prodType_Cab = VDM_PRODUCT_Type_Cable.UNKNOWN;
            prodTypeDFP = VDM_PRODUCT_Type_DFP.UNKNOWN;
            prodTypeUFP = VDM_PRODUCT_Type_UFP.UNKNOWN;
            try
            {
                // Layout read here: bit 31 host, bit 30 device, bits 29:27 product type, bit 26
                // modal operation, bits 25:23 DFP type, bits 22:21 connector type, bits 15:0
                // vendor ID.
                uint Data_Capable_as_USB_Host = (uiPDO >> 31) & 0x01;       //Bit 31
                uint Data_Capable_as_a_USB_Device = (uiPDO >> 30) & 0x01;       //Bit 30
                uint Product_Type_UFP_Cable = (uiPDO >> 27) & 0x07;       //Bit 27-29
                uint Product_DFP_Type = (uiPDO >> 23) & 0x07;       //Bit 23-25
                uint Modal_Operation_Supported = (uiPDO >> 26) & 0x01;       //Bit 26
                uint Connector_Type = (uiPDO >> 21) & 0x03;       //Bit 21,22
                // Both reserved layouts are extracted here. reserved_UFP (bits 20:16) is shown
                // only when specRev is 2 and reservedD (bits 25:16) otherwise; Connector_Type and
                // Connector_Type_Spec2 read the same bits.
                uint reserved_UFP = (uiPDO >> 16) & 0x1F;       //Bit 16-20
                uint Connector_Type_Spec2 = (uiPDO >> 21) & 0x03;       //Bit 21-22
                uint reservedD = (uiPDO >> 16) & 0x3FF;       //Bit 16-25
                uint USB_Vendor_ID = uiPDO & 0xFFFF;  //Bit 0-15

                string Data_Capable_as_USB_Host_Pos = "[31]";
                string Data_Capable_as_USB_Device_Pos = "[30]";
                string Product_Type_UFP_Cable_Pos = "[29:27]";
                string Product_DFP_Type_Pos = "[25:23]";
                string Modal_Operation_Supported_Pos = "[26]";
                string reserved_UFP_Pos = "[22:16]";
                string reserved_Pos = "[25:16]";
                string USB_VendorID_Pos = "[15:0]";
                string Connector_Type_Pos = "[22:21]";

                // Each single-bit flag shows "YES" for 1 and "NO" for 0.
                string s_Data_Capable_as_USB_Host = "NO"; if (Data_Capable_as_USB_Host != 0) s_Data_Capable_as_USB_Host = "YES";
                string s_Data_Capable_as_USB_Device = "NO"; if (Data_Capable_as_a_USB_Device != 0) s_Data_Capable_as_USB_Device = "YES";
                string s_Modal_Operation_Supported = "NO"; if (Modal_Operation_Supported != 0) s_Modal_Operation_Supported = "YES";

                string product_Type_UFP_Cable = "";
                string product_DFP_Type = "";
                // prodTypeUFP is cast from bits 29:27 for every port role, so a cable-plug
                // response also sets it alongside prodType_Cab.
                prodTypeUFP = (VDM_PRODUCT_Type_UFP)Product_Type_UFP_Cable;
                // For a cable plug the product-type bits are named from the cable enum and also
                // returned as prodType_Cab.
                if (portRole == Port_Power_Role.CablePlug)
                {
                    product_Type_UFP_Cable = ((VDM_PRODUCT_Type_Cable)Product_Type_UFP_Cable).ToString();
                    prodType_Cab = (VDM_PRODUCT_Type_Cable)Product_Type_UFP_Cable;
                }
                else
                {
                    product_Type_UFP_Cable = ((VDM_PRODUCT_Type_UFP)Product_Type_UFP_Cable).ToString();

                    // With specRev 1 a UFP product type of 3 shows as "Reserved". Only the text
                    // changes; prodTypeUFP still carries the cast value 3.
                    if (specRev == 1)
                    {
                        if (Product_Type_UFP_Cable == 0x03)
                        {
                            product_Type_UFP_Cable = "Reserved";
                        }
                    }
                }



                // The DFP product type is decoded and returned only when specRev is 2; otherwise
                // its text stays empty and prodTypeDFP stays UNKNOWN.
                if (specRev == 2)
                {
                    product_DFP_Type = ((VDM_PRODUCT_Type_DFP)Product_DFP_Type).ToString();
                    prodTypeDFP = (VDM_PRODUCT_Type_DFP)Product_DFP_Type;
                }
                // The vendor ID is turned into text by UsbPDHelper.GetVendorInfo and shown beside
                // the numeric value.
                string vendor_info = UsbPDHelper.GetVendorInfo((int)USB_Vendor_ID);

                // The row title has the form "ID Header VDO: " followed by the 32-bit hex word.
                string pdo_desc = "ID Header VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                pdoVDM_DISCOV_ID_Responder.PdoDesc = pdo_desc;
                pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.USB_Vendor_ID, (uint)USB_Vendor_ID, USB_Vendor_ID, vendor_info, USB_VendorID_Pos, 0));
                // With specRev 2 the middle bits are shown as reserved bits 20:16, the DFP type
                // and the connector type; any other revision shows bits 25:16 as one reserved
                // element.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Reserved, (uint)reserved_UFP, reserved_UFP, "", "[16:20]", 0));
                    pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Product_Type_DFP, (uint)Product_DFP_Type, Product_DFP_Type, product_DFP_Type, Product_DFP_Type_Pos, 0));
                    pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Connector_Type, Connector_Type_Spec2, Connector_Type_Spec2, ((ConnectorTypeVDM)Connector_Type_Spec2).ToString(), Connector_Type_Pos, 0));

                }

                else
                    pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Reserved, (uint)reservedD, reservedD, "", "[25:16]", 0));

                // The remaining elements continue upward through bits 26, 29:27, 30 and 31, after
                // the vendor ID and middle-bit elements above.
                pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.ModalOperation_supported, (uint)Modal_Operation_Supported, Modal_Operation_Supported, s_Modal_Operation_Supported, Modal_Operation_Supported_Pos, 0));
                pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Product_Type_UFP_Cable, (uint)Product_Type_UFP_Cable, Product_Type_UFP_Cable, product_Type_UFP_Cable, Product_Type_UFP_Cable_Pos, 0));
                pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Device, (uint)Data_Capable_as_a_USB_Device, Data_Capable_as_a_USB_Device, s_Data_Capable_as_USB_Device, Data_Capable_as_USB_Device_Pos, 0));
                pdoVDM_DISCOV_ID_Responder.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Host, (uint)Data_Capable_as_USB_Host, Data_Capable_as_USB_Host, s_Data_Capable_as_USB_Host, Data_Capable_as_USB_Host_Pos, 0));

            }
            catch (Exception E)
            {
                // Logs and falls through to return the row with whatever elements were added
                // before the failure.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_Responder() -> ", E);
            }
            return pdoVDM_DISCOV_ID_Responder;
        }
        /// <summary>
        /// Decodes the Cert Stat VDO; specRev 2 treats the whole word as the XID, while other
        /// revisions split it into a 20-bit XID and 12 reserved bits.
        /// </summary>
        PDOData GetVDM_DISCOV_ID_RES_CertStat_PDO3(uint uiPDO, uint specRev)
        {
            PDOData pdoVDM_DISCOV_ID_RES_CertStat_PDO3 = new PDOData("");
            pdoVDM_DISCOV_ID_RES_CertStat_PDO3.PdoRawData = uiPDO;
            try
            {
                // Example: 0xABC12345 gives reserved 0xABC (bits 31:20) and xID 0x12345 (bits
                // 19:0). With specRev 2 the full 0xABC12345 is shown as the XID.
                uint reserved = (uiPDO >> 20) & 0xFFF;       //Bit 20-31
                uint xID = uiPDO & 0xFFFFF; //Bit 0-19
                // Masking with 0xFFFFFFFF keeps all 32 bits, so xID32 equals uiPDO.
                uint xID32 = uiPDO & 0xFFFFFFFF; //Bit 0-31

                string sXID = UsbPDHelper.GetHexString(xID, 20);
                string sXID32 = UsbPDHelper.GetHexString(xID32, 32);
                string reserved_Pos = "[31:0]";
                string xID_Pos = "[]";
                string xID32_Pos = "[31:0]";

                // Both revisions use the same title; only the element list differs.
                string pdo_desc = "Cert Stat VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_CertStat_PDO3.PdoDesc = pdo_desc;
                    pdoVDM_DISCOV_ID_RES_CertStat_PDO3.ElementList.Add(new PDOElement(PDOEnum.XID, xID32, xID32, sXID32, xID32_Pos, 0));
                }
                else
                {
                    pdoVDM_DISCOV_ID_RES_CertStat_PDO3.PdoDesc = pdo_desc;
                    pdoVDM_DISCOV_ID_RES_CertStat_PDO3.ElementList.Add(new PDOElement(PDOEnum.XID, xID, xID, sXID, xID_Pos, 0));
                    pdoVDM_DISCOV_ID_RES_CertStat_PDO3.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", reserved_Pos, 0));
                }



            }
            catch (Exception E)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_CertStat_PDO3() -> ", E);
            }
            return pdoVDM_DISCOV_ID_RES_CertStat_PDO3;
        }
        /// <summary>
        /// Splits the Product VDO into the USB product ID in the upper half and bcdDevice in the
        /// lower half, each shown as 16-bit hex.
        /// </summary>
        PDOData GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(uint uiPDO)
        {
            PDOData pdoVDM_DISCOV_ID_RES_CertStat_PDO4 = new PDOData("");
            pdoVDM_DISCOV_ID_RES_CertStat_PDO4.PdoRawData = uiPDO;
            try
            {
                // Example: 0x12340100 gives USB_Product_ID 0x1234 and bcdDevice 0x0100.
                uint USB_Product_ID = (uiPDO >> 16) & 0xFFFF;       //Bit 16-31
                uint bcdDevice = uiPDO & 0xFFFF; //Bit 0-15

                string s_USB_Product_ID = "[31:16]";
                string s_bcdDevice = "[15:0]";

                string USB_Product_ID_Hex = UsbPDHelper.GetHexString(USB_Product_ID, 16);
                string s_bcdDevice_Hex = UsbPDHelper.GetHexString(bcdDevice, 16);

                string pdo_desc = "Product VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                pdoVDM_DISCOV_ID_RES_CertStat_PDO4.PdoDesc = pdo_desc;
                // bcdDevice is listed before the product ID, in low-to-high bit order like the
                // other decoders.
                pdoVDM_DISCOV_ID_RES_CertStat_PDO4.ElementList.Add(new PDOElement(PDOEnum.bcdDevice, bcdDevice, bcdDevice, s_bcdDevice_Hex, s_bcdDevice, 0));
                pdoVDM_DISCOV_ID_RES_CertStat_PDO4.ElementList.Add(new PDOElement(PDOEnum.USB_Product_ID, USB_Product_ID, USB_Product_ID, USB_Product_ID_Hex, s_USB_Product_ID, 0));

            }
            catch (Exception E)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_CertStat_PDO3() -> ", E);
            }
            return pdoVDM_DISCOV_ID_RES_CertStat_PDO4;
        }
        /// <summary>
        /// Decodes a Passive Cable VDO. Every field from both layouts is extracted first, then
        /// specRev 2 or any other revision decides which of the overlapping fields become elements.
        /// </summary>
        PDOData GetVDM_DISCOV_ID_RES_PassiveCable(uint uiPDO, uint specRev)
        {
            PDOData pdoVDM_DISCOV_ID_RES_Cable = new PDOData("");
            pdoVDM_DISCOV_ID_RES_Cable.PdoRawData = uiPDO;

            try
            {
                // Bits 31:28 and 27:24 hold the hardware and firmware versions, which are shown
                // last and as plain numbers.
                uint HardwareVersion = (uiPDO >> 28) & 0xF;       //Bit 28-31
                uint FirmwareVersion = (uiPDO >> 24) & 0xF;       //Bit 24-27
                uint VDOVersion = (uiPDO >> 21) & 0x7;       //Bit 21-23
                // Latency_SSH (bits 23:20) overlaps VDOVersion (bits 23:21) and Reserved (bit 20);
                // specRev 2 shows the latter two, other revisions show Latency_SSH as one reserved
                // element.
                uint Latency_SSH = (uiPDO >> 20) & 0xF;       //Bit 20-23
                uint Reserved = (uiPDO >> 20) & 0x1;       //Bit 20
                uint TypeC_Plug_To_PlugOrReceptacle = (uiPDO >> 18) & 0x3;       //Bit 18-19
                // Bit 17 is read twice: specRev 2 shows it as the EPR mode flag, other revisions
                // as reserved.
                uint Reserved_Spec2 = (uiPDO >> 17) & 0x1;       //Bit 17
                uint EPRModeCapable = (uiPDO >> 17) & 0x1;       //Bit 17
                uint Latency = (uiPDO >> 13) & 0xF;       //Bit 13-16
                uint Termination = (uiPDO >> 11) & 0x3;       //Bit 11,12
                // Bits 10:9 are the maximum VBUS voltage with specRev 2, while other revisions
                // read bits 10 to 7 as four single-bit directionality flags below.
                uint MaxVBUSVoltage = (uiPDO >> 9) & 0x3;       //Bit 9,10
                uint Reserved2_Spec2 = (uiPDO >> 7) & 0x3;       //Bit 7,8
                uint Directionality_SSTX = (uiPDO >> 10) & 0x01; //Bit 10
                uint Directionality_SSTX2 = (uiPDO >> 9) & 0x01; //Bit 9
                uint Directionality_SSRX1 = (uiPDO >> 8) & 0x01; //Bit 8
                uint Directionality_SSRX22 = (uiPDO >> 7) & 0x01; //Bit 7
                // Bits 6:5 are passed to the VBUS current lookup. Bits 4:3 form one reserved
                // element with specRev 2 but are split into bit 4 and bit 3 for other revisions.
                uint USB_Highest_Speed_Bits = (uiPDO >> 5) & 0x03; //Bit 5,6
                uint USB_Highest_Speed_Reserved = (uiPDO >> 3) & 0x03; //Bit 3,4
                uint VBUS_through_cable_SSH = (uiPDO >> 4) & 0x01; //Bit 4
                uint USB_Highest_Reserved = (uiPDO >> 3) & 0x01; //Bit 3
                // Bits 2:0 feed two lookups: with specRev 2 they are shown as the highest USB
                // speed, otherwise as SuperSpeed signalling support.
                uint USB_Highest_2_Speed = (uiPDO >> 0) & 0x07; //Bit 0-2


                string s_position_hardwarversion = "[31:28]";
                string s_position_FirmwareVersion = "[27:24]";
                string s_position_VDOVersion = "[23:21]";
                string s_position_Latency_SSH = "[23:20]";
                string s_position_Termination = "[12:11]";
                string s_position_TypeC_Plug_To_PlugOrReceptacle = "[19:18]";
                string s_position_Directionality = "[4:3]";
                string s_position_Latency = "[16:13]";
                string s_position_MaxVBUSVoltage = "[10:9]";
                string s_position_Reserved2_Spec2 = "[8:7]";

                string s_position_Reserved = "[17]";
                string s_position_EPRModeCapable = "[17]";
                string s_position_Directionality_SSTX = "[10]";
                string s_position_Directionality_SSTX12 = "[9]";
                string s_position_Directionality_SSRX1 = "[8]";
                string s_position_Directionality_SSRX22 = "[7]";
                string s_position_USB_Highest_Speed_Reserved = "[6:5]";
                string s_position_VBUS_through_cable_SSH = "[20]";
                string s_position_VBUS_through_cable = "[4]";
                string s_position_USB_Highest_Reserved = "[3]";
                string s_position_USB_Highest_Speed = "[2:0]";

                // The UsbPDHelper lookups turn the raw codes into display text, and only the
                // results matching the chosen layout are attached to elements.
                string s_TypeC_Plug_To_TypeA_B_C_Captive = UsbPDHelper.GetCableTypeCtoTypeABC((int)TypeC_Plug_To_PlugOrReceptacle);
                string s_TypeC_Plug_To_PlugOrReceptacle = UsbPDHelper.GetCableTypeCtoPlugRecep((int)TypeC_Plug_To_PlugOrReceptacle);
                string s_Cable_Latency = UsbPDHelper.GetCableLatency((int)Latency);
                string s_Cable_Termination_Type = UsbPDHelper.GetCableTerminationType((int)Termination);
                string s_VBUS_Current_Handling_Capability = UsbPDHelper.GetCableVbusCurrentHandlingCap((int)USB_Highest_Speed_Bits);
                string s_USB_Superspeed_Signalling_Support = UsbPDHelper.GetCableSuperSpeedSupported((int)USB_Highest_2_Speed);
                string s_USB_Highest_Speed = UsbPDHelper.GetUSBHighestSpeed((int)USB_Highest_2_Speed);
                string s_Max_VBUS_Voltage = UsbPDHelper.GetCableMaximumVbusVoltage((int)MaxVBUSVoltage);

                // The row title has the form "Cable VDO: " followed by the 32-bit hex word.
                string pdo_desc = "Cable VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                pdoVDM_DISCOV_ID_RES_Cable.PdoDesc = pdo_desc;

                // Elements are added in groups that alternate on specRev, keeping low bits first
                // for both layouts.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.USB_Highest_Speed, USB_Highest_2_Speed, USB_Highest_2_Speed, s_USB_Highest_Speed, s_position_USB_Highest_Speed, 0));
                }
                else
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USB_Highest_2_Speed, USB_Highest_2_Speed, s_USB_Superspeed_Signalling_Support, s_position_USB_Highest_Speed, 0));
                }
                // With specRev 2, bits 4:3 form one reserved element. Otherwise bit 3 is reserved
                // and bit 4 is shown as the VBUS-through-cable flag.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, USB_Highest_Speed_Reserved, USB_Highest_Speed_Reserved, "", s_position_Directionality, 0));
                }
                else
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, USB_Highest_Reserved, USB_Highest_Reserved, "", s_position_USB_Highest_Reserved, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, VBUS_through_cable_SSH, VBUS_through_cable_SSH, "", s_position_VBUS_through_cable, 0));
                }
                // The VBUS current handling element is common to both layouts and carries bits
                // 6:5.
                pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, USB_Highest_Speed_Bits, USB_Highest_Speed_Bits, s_VBUS_Current_Handling_Capability, s_position_USB_Highest_Speed_Reserved, 0));
                // With specRev 2, bits 10:9 are the maximum VBUS voltage and bits 8:7 are
                // reserved; otherwise the four directionality flags are listed from bit 7 up to
                // bit 10.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, MaxVBUSVoltage, MaxVBUSVoltage, s_Max_VBUS_Voltage, s_position_MaxVBUSVoltage, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved2_Spec2, Reserved2_Spec2, "", s_position_Reserved2_Spec2, 0));
                }
                else
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, Directionality_SSRX22, Directionality_SSRX22, "", s_position_Directionality_SSRX22, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, Directionality_SSRX1, Directionality_SSRX1, "", s_position_Directionality_SSRX1, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, Directionality_SSTX2, Directionality_SSTX2, "", s_position_Directionality_SSTX12, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, Directionality_SSTX, Directionality_SSTX, "", s_position_Directionality_SSTX, 0));
                }
                // Termination (bits 12:11) and latency (bits 16:13) appear in both layouts, each
                // with its looked-up text.
                pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, Termination, Termination, s_Cable_Termination_Type, s_position_Termination, 0));
                pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, Latency, Latency, s_Cable_Latency, s_position_Latency, 0));
                // Bits 19:18 use the plug-to-plug/receptacle text with specRev 2 and the
                // Type-A/B/C captive text otherwise, so the same value can read differently
                // depending on the revision.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, "", s_position_EPRModeCapable, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_PlugOrReceptacle, TypeC_Plug_To_PlugOrReceptacle, TypeC_Plug_To_PlugOrReceptacle, s_TypeC_Plug_To_PlugOrReceptacle, s_position_TypeC_Plug_To_PlugOrReceptacle, 0));
                }
                else
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_Spec2, Reserved_Spec2, "", s_position_Reserved, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive, TypeC_Plug_To_PlugOrReceptacle, TypeC_Plug_To_PlugOrReceptacle, s_TypeC_Plug_To_TypeA_B_C_Captive, s_position_TypeC_Plug_To_PlugOrReceptacle, 0));
                }
                // With specRev 2 the VDO version and bit 20 are listed separately; otherwise bits
                // 23:20 form a single reserved element.
                if (specRev == 2)
                {
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, VDOVersion, VDOVersion, "", s_position_VDOVersion, 0));
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", s_position_VBUS_through_cable_SSH, 0));
                }
                else
                    pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.Reserved, Latency_SSH, Latency_SSH, s_position_Latency_SSH, s_position_Latency_SSH, 0));

                // The firmware and hardware version elements close the list for both layouts, with
                // no display text.
                pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FirmwareVersion, FirmwareVersion, "", s_position_FirmwareVersion, 0));
                pdoVDM_DISCOV_ID_RES_Cable.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HardwareVersion, HardwareVersion, "", s_position_hardwarversion, 0));
            }

            catch (Exception E)
            {
                // Logs and falls through to return the row with the elements added before the
                // failure.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_Cable() -> ", E);
            }
            return pdoVDM_DISCOV_ID_RES_Cable;
        }
    }
}
