/*
 * Splits 32-bit USB Power Delivery message words into named bit fields for display. Each decoder
 * takes one raw word, shifts and masks it into fields, and adds one PDOElement per field to a new
 * PDOData's ElementList. Each element carries the field value, an optional text meaning (some from
 * UsbPDHelper lookups) and a bit-range label. Some decoders also get a spec revision; a value of 2
 * switches to another field layout. Every decoder catches any exception, logs it through
 * FWAppObj.FWHost and still returns the PDOData it had built, so callers never get null from these
 * methods.
 */
using System;
using AppFrameWork;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        #region Private functions
        /// <summary>
        /// Decodes one cable VDO word. iPDOIndex 0 selects the layout with version, speed, VBUS and
        /// cable type fields; any other index, negative included, selects the temperature, U3 power
        /// and USB support layout. Within index 0, specRev 2 changes how several bit positions are
        /// read. The order of the Add calls fixes the order of ElementList, which runs roughly from
        /// low bits to high bits in the index 0 branch.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_ActiveCable(uint uiPDO, uint specRev, int iPDOIndex)
        {
            // The PDOData is created and the raw word stored before the try block. An exception
            // part way through therefore still returns an object holding uiPDO and any elements
            // already added.
            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;

            try
            {
                if (iPDOIndex == 0)
                {
                    // Each field is a right shift to its lowest bit followed by a mask of its
                    // width. For uiPDO = 0x12345678, HW_Version is 0x1, FW_Version is 0x2 and
                    // USBSuperspeedSupport is 0x0, since the low three bits of 0x8 are 000.
                    uint HW_Version = (uiPDO >> 28) & 0x0f;
                    uint FW_Version = (uiPDO >> 24) & 0x0f;
                    uint Cable_Type = (uiPDO >> 18) & 0x03;
                    uint Cable_latency = (uiPDO >> 13) & 0x0f;
                    uint Cable_Termination_Type = (uiPDO >> 11) & 0x03;
                    uint VBUS_Current_Handling_Capability = (uiPDO >> 5) & 0x03;
                    uint VBUS_Through_Cable = (uiPDO >> 4) & 0x01;
                    uint SOP_PP_Controller = (uiPDO >> 3) & 0x01;
                    uint USBSuperspeedSupport = (uiPDO >> 0) & 0x07;


                    // These bracketed labels are the bit ranges passed with each element, so a
                    // changed shift or mask must also change its matching label.
                    string strHex_HW_Version = "[31:28]";
                    string strHex_FW_Version = "[27:24]";
                    string strHex_Cable_Type = "[19:18]";
                    string strHex_Cable_latency = "[16:13]";
                    string strHex_Cable_TermType = "[12:11]";
                    string strHex_VBUS_Cur_Handling_Cpblty = "[6:5]";
                    string strHex_VBUS_Through_Cable = "[4]";
                    string strHex_SOP_PP_Controller = "[3]";
                    string strHex_USB_Superspeed_Support = "[2:0]";

                    // These fields are read only when specRev is 2. They cover some of the same
                    // bits as the next group, so both layouts are extracted before the branch and
                    // each branch uses only its own set. For example, bits 10:9 are read both as
                    // Max_VBUS_Voltage and as the SSTX1 and SSTX2 flags.
                    uint VDO_Version = (uiPDO >> 21) & 0x07;
                    uint Reserved1 = (uiPDO >> 20) & 0x01;
                    uint EPRModeCapable = (uiPDO >> 17) & 0x01;
                    uint Max_VBUS_Voltage = (uiPDO >> 9) & 0x03;
                    uint SBU_Support = (uiPDO >> 8) & 0x01;
                    uint SBU_Type = (uiPDO >> 7) & 0x01;

                    string strHex_VDO_Version = "[23:21]";
                    string strHex_Reserved1 = "[20]";
                    string strHex_EPRModeCapable = "[17]";
                    string strHex_Max_VBUS_Voltage = "[10:9]";
                    string strHex_SBU_Support = "[8]";
                    string strHex_SBU_Type = "[7]";

                    // These fields are read only when specRev is not 2. Reserved spans bits 23:20,
                    // the same bits that the other layout splits into VDO_Version and Reserved1.
                    uint Reserved = (uiPDO >> 20) & 0x0f;
                    uint Reserved2 = (uiPDO >> 17) & 0x01;
                    uint SSTX1_Directionality_Support = (uiPDO >> 10) & 0x01;
                    uint SSTX2_Directionality_Support = (uiPDO >> 9) & 0x01;
                    uint SSRX1_Directionality_Support = (uiPDO >> 8) & 0x01;
                    uint SSRX2_Directionality_Support = (uiPDO >> 7) & 0x01;

                    string strHex_Reserved = "[23:20]";
                    string strHex_Reserved2 = "[17]";
                    string strHex_SSTX1 = "[10]";
                    string strHex_SSTX2 = "[9]";
                    string strHex_SSRX1 = "[8]";
                    string strHex_SSRX2 = "[7]";

                    string strVendorDef;
                    string strVendorDef_VBUS_Cur_Handling_Cpblty;
                    string strVendorDef_Cable_TermType;
                    string strVendorDef_Cable_Latency;
                    string strVendorDef_Max_VBUS_Voltage;
                    string strpdoDesc1;

                    // Bits 2:0 are the same field in both layouts. Only the enum tag and the
                    // UsbPDHelper lookup that turns the value into text change with specRev.
                    if (specRev == 2)
                    {
                        strVendorDef = UsbPDHelper.GetUSBHighestSpeed((int)USBSuperspeedSupport);
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB_Highest_Speed, USBSuperspeedSupport, USBSuperspeedSupport, strVendorDef, strHex_USB_Superspeed_Support, 0));
                    }
                    else
                    {
                        strVendorDef = UsbPDHelper.GetCableSuperSpeedSupported((int)USBSuperspeedSupport);
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USBSuperspeedSupport, USBSuperspeedSupport, strVendorDef, strHex_USB_Superspeed_Support, 0));
                    }

                    // Single-bit flags get an empty description, so only their 0 or 1 value is
                    // shown.
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SOP_PP_Controller_present, SOP_PP_Controller, SOP_PP_Controller, "", strHex_SOP_PP_Controller, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, VBUS_Through_Cable, VBUS_Through_Cable, "", strHex_VBUS_Through_Cable, 0));

                    strVendorDef_VBUS_Cur_Handling_Cpblty = UsbPDHelper.GetCableVbusCurrentHandlingCap((int)VBUS_Current_Handling_Capability);
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, VBUS_Current_Handling_Capability, VBUS_Current_Handling_Capability, strVendorDef_VBUS_Cur_Handling_Cpblty, strHex_VBUS_Cur_Handling_Cpblty, 0));

                    // Bit 7 is decoded as SBU_Type with text when specRev is 2. Otherwise it
                    // becomes the SSRX2 directionality flag with no text.
                    if (specRev == 2)
                    {
                        string strVendorDef_SBU_Type = UsbPDHelper.GetSBUType(SBU_Type);
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SBU_Type, SBU_Type, SBU_Type, strVendorDef_SBU_Type, strHex_SBU_Type, 0));
                    }
                    else
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, SSRX2_Directionality_Support, SSRX2_Directionality_Support, "", strHex_SSRX2, 0));

                    // Bit 8 follows the same pattern as bit 7: SBU_Support with lookup text when
                    // specRev is 2, otherwise the SSRX1 directionality flag.
                    if (specRev == 2)
                    {
                        string strVendorDef_SBU_Support = UsbPDHelper.GetSBU_Compatibility(SBU_Support);
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SBU_Support, SBU_Support, SBU_Support, strVendorDef_SBU_Support, strHex_SBU_Support, 0));
                    }
                    else
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, SSRX1_Directionality_Support, SSRX1_Directionality_Support, "", strHex_SSRX1, 0));

                    // With specRev 2, bits 10:9 form one 2-bit Max_VBUS_Voltage element. Otherwise
                    // they become two separate one-bit elements, added SSTX2 then SSTX1, so the
                    // element count differs between layouts.
                    if (specRev == 2)
                    {
                        strVendorDef_Max_VBUS_Voltage = UsbPDHelper.GetCableMaximumVbusVoltage((int)Max_VBUS_Voltage);
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, Max_VBUS_Voltage, Max_VBUS_Voltage, strVendorDef_Max_VBUS_Voltage, strHex_Max_VBUS_Voltage, 0));
                    }
                    else
                    {
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, SSTX2_Directionality_Support, SSTX2_Directionality_Support, "", strHex_SSTX2, 0));
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, SSTX1_Directionality_Support, SSTX1_Directionality_Support, "", strHex_SSTX1, 0));
                    }

                    // Termination type and latency are decoded the same way in both layouts, each
                    // through its own UsbPDHelper lookup.
                    strVendorDef_Cable_TermType = UsbPDHelper.GetCableTerminationType((int)Cable_Termination_Type);
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, Cable_Termination_Type, Cable_Termination_Type, strVendorDef_Cable_TermType, strHex_Cable_TermType, 0));

                    strVendorDef_Cable_Latency = UsbPDHelper.GetCableLatency((int)Cable_latency);
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, Cable_latency, Cable_latency, strVendorDef_Cable_Latency, strHex_Cable_latency, 0));

                    // Bit 17 is tagged EPRModeCapable when specRev is 2, otherwise Reserved. The
                    // raw bit value is the same either way.
                    if (specRev == 2)
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.EPRModeCapable, EPRModeCapable, EPRModeCapable, "", strHex_EPRModeCapable, 0));
                    else
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved2, Reserved2, "", strHex_Reserved2, 0));

                    string strVendorDef_Cable_Type;

                    // Bits 19:18 are one 2-bit field in both layouts. specRev picks both the enum
                    // tag and which lookup turns the value into text.
                    if (specRev == 2)
                    {
                        strVendorDef_Cable_Type = UsbPDHelper.GetCableTypeCtoPlugRecep((int)Cable_Type);
                        retPDO_AD.ElementList.Add(new PDOElement(
                            PDOEnum.TypeC_Plug_To_PlugOrReceptacle,
                            Cable_Type,
                            Cable_Type,
                            strVendorDef_Cable_Type,
                             strHex_Cable_Type, 0));
                    }
                    else
                    {
                        strVendorDef_Cable_Type = UsbPDHelper.GetCableTypeCtoTypeABC((int)Cable_Type);
                        retPDO_AD.ElementList.Add(new PDOElement(
                            PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive,
                            Cable_Type,
                            Cable_Type,
                            strVendorDef_Cable_Type,
                             strHex_Cable_Type, 0));
                    }

                    // With specRev 2, bits 23:20 become a Reserved bit 20 plus a 3-bit
                    // VDO_Version. Otherwise they form a single 4-bit Reserved element.
                    if (specRev == 2)
                    {
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", strHex_Reserved1, 0));
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, VDO_Version, VDO_Version, "", strHex_VDO_Version, 0));
                    }
                    else
                        retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0));

                    // The firmware and hardware versions are added last, so the top nibbles of the
                    // word end the index 0 element list in both layouts.
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FW_Version, FW_Version, "", strHex_FW_Version, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HW_Version, HW_Version, "", strHex_HW_Version, 0));

                    strVendorDef_Max_VBUS_Voltage = UsbPDHelper.GetCableMaximumVbusVoltage((int)Max_VBUS_Voltage);
                    // Only the index 0 branch sets PdoDesc, to a fixed prefix followed by the
                    // word's hex text. The other branch leaves PdoDesc as the constructor set it.
                    strpdoDesc1 = "Cable VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                    retPDO_AD.PdoDesc = strpdoDesc1;
                }
                else
                {
                    // Both temperatures are full bytes taken without unit conversion. For uiPDO =
                    // 0x5A4B0000, MaxOpTemp is 0x5A (90) and Shutdown_Temperature is 0x4B (75);
                    // every lower field in that word is 0.
                    uint MaxOpTemp = (uiPDO >> 24) & 0xFF;
                    uint Shutdown_Temperature = (uiPDO >> 16) & 0xFF;
                    uint Reserved = (uiPDO >> 15) & 0x01;
                    uint U3_Power = (uiPDO >> 12) & 0x07;
                    uint U3_U0_TransitionMode = (uiPDO >> 11) & 0x01;
                    uint PhysicalConnection = (uiPDO >> 10) & 0x01;
                    uint ActiveElement = (uiPDO >> 9) & 0x01;
                    uint USB4_Supported = (uiPDO >> 8) & 0x01;
                    uint USB2_0_Hub_Hops_Consumed = (uiPDO >> 6) & 0x03;
                    uint USB2_0_Supported = (uiPDO >> 5) & 0x01;
                    uint SS_Supported = (uiPDO >> 4) & 0x01;
                    uint SS_Lanes_Supported = (uiPDO >> 3) & 0x01;
                    uint OpticallyIsolatedActive_Cable = (uiPDO >> 2) & 0x01;
                    uint Reserved3 = (uiPDO >> 1) & 0x01;
                    // Bit 0 needs only a mask, since a shift by zero would change nothing.
                    uint USBGEN = (uiPDO & 0x01);

                    // These labels use a B prefix and a dash range, a different format from the
                    // index 0 labels such as "[31:28]".
                    string strHex_MaxOpTemp = "[B31-24]";
                    string strHex_Shutdown_Temperature = "[B23-16]";
                    string strHex_Reserved = "[B15]";
                    string strHex_U3_Power = "[B14-12]";
                    string strHex_U3_U0_TransitionMode = "[B11]";
                    string strHex_PhysicalConnection = "[B10]";
                    string strHex_ActiveElement = "[B9]";
                    string strHex_USB4_Supported = "[B8]";
                    string strHex_USB2_0_Hub_Hops_Consumed = "[B7-6]";
                    string strHex_USB2_0_Supported = "[B5]";
                    string strHex_SS_Supported = "[B4]";
                    string strHex_SS_Lanes_Supported = "[B3]";
                    string strHex_OpticallyIsolatedActive_Cable = "[B2]";
                    string strHex_Reserved3 = "[B1]";
                    string strHex_USBGEN = "[B0]";

                    // Unlike the index 0 branch, this branch adds elements from the highest bits
                    // down to bit 0.
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Max_Op_Temp, MaxOpTemp, MaxOpTemp, "", strHex_MaxOpTemp, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Shutdown_Temp, Shutdown_Temperature, Shutdown_Temperature, "", strHex_Shutdown_Temperature, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0));

                    // U3_Power is the only field in this branch whose text comes from a
                    // UsbPDHelper lookup. The other fields get an empty description, apart from
                    // bit 1 and bit 0.
                    string strVendorDef_U3_Power = UsbPDHelper.GetU3_Power(U3_Power);
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.U3_Power, U3_Power, U3_Power, strVendorDef_U3_Power, strHex_U3_Power, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.U3_U0_Transition_Mode, U3_U0_TransitionMode, U3_U0_TransitionMode, "", strHex_U3_U0_TransitionMode, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.PhysicalConnection, PhysicalConnection, PhysicalConnection, "", strHex_PhysicalConnection, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.ActiveElement, ActiveElement, ActiveElement, "", strHex_ActiveElement, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB4_Supported, USB4_Supported, USB4_Supported, "", strHex_USB4_Supported, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB_2_0_Hub_Hops_Consumed, USB2_0_Hub_Hops_Consumed, USB2_0_Hub_Hops_Consumed, "", strHex_USB2_0_Hub_Hops_Consumed, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB_2_0_Supported, USB2_0_Supported, USB2_0_Supported, "", strHex_USB2_0_Supported, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SS_Supported, SS_Supported, SS_Supported, "", strHex_SS_Supported, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.SS_Lanes_Supported, SS_Lanes_Supported, SS_Lanes_Supported, "", strHex_SS_Lanes_Supported, 0));
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Optically_Isolated_Active_Cable, OpticallyIsolatedActive_Cable,
                    OpticallyIsolatedActive_Cable,
                    "",
                    strHex_OpticallyIsolatedActive_Cable, 0));
                    // Bit 1 is the only Reserved element in this method given the text "Reserved"
                    // instead of an empty string.
                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved3, Reserved3,
                    "Reserved",
                    strHex_Reserved3, 0));

                    // USBGEN is a single bit, so the two strings cover every value: 0 gives "Gen
                    // 1" and 1 keeps "Gen 2 or higher".
                    string usbGen = "Gen 2 or higher";

                    if (USBGEN == 0)
                        usbGen = "Gen 1";

                    retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.USB_GEN, USBGEN, USBGEN,
                    usbGen,
                    strHex_USBGEN, 0));
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged at Serious level, and the partly filled PDOData is still
                // returned below.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_Cable() -> ", ex);
            }

            return retPDO_AD;
        }

        /// <summary>
        /// Decodes one AMA VDO word. The elements common to both layouts are built once before the
        /// SpecRev branch. SpecRev 2 then adds one reserved element and VDO_Version, while any
        /// other value adds four directionality flags and a different reserved field. Both paths
        /// end with FW_Version and HW_Version.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_AMA(uint uiPDO, uint SpecRev)
        {
            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;

            try
            {
                uint HW_Version = (uiPDO >> 28) & 0x0f;
                uint FW_Version = (uiPDO >> 24) & 0x0f;
                uint VDO_Version = (uiPDO >> 21) & 0x07;
                // The two reserved fields overlap and only one is used per layout. Reserved is 13
                // bits (mask 0x1FFF) from bit 8, labelled [20:8], for SpecRev 2. Reserved1 is 12
                // bits (mask 0xFFF) from bit 12, labelled [23:12], for other values.
                uint Reserved = (uiPDO >> 8) & 0x1FFF;
                uint Reserved1 = (uiPDO >> 12) & 0xFFF;
                uint SSTX1_Directionality_Support = (uiPDO >> 11) & 0x01;
                uint SSTX2_Directionality_Support = (uiPDO >> 10) & 0x01;
                uint SSRX1_Directionality_Support = (uiPDO >> 9) & 0x01;
                uint SSRX2_Directionality_Support = (uiPDO >> 8) & 0x01;
                uint VCONN_Power = (uiPDO >> 5) & 0x07;
                uint VCONN_Required = (uiPDO >> 4) & 0x01;
                uint VBUS_Required = (uiPDO >> 3) & 0x01;
                uint USBSuperspeedSupport = (uiPDO >> 0) & 0x07;

                string strHex_HW_Version = "[31:28]";
                string strHex_FW_Version = "[27:24]";
                string strHex_VDO_Version = "[23:21]";
                string strHex_Reserved = "[20:8]";
                string strHex_Reserved1 = "[23:12]";
                string strHex_SSTX1 = "[11]";
                string strHex_SSTX2 = "[10]";
                string strHex_SSRX1 = "[9]";
                string strHex_SSRX2 = "[8]";
                string strHex_VCONN_Power = "[7:5]";
                string strHex_VCONN_Req = "[4]";
                string strHex_VBUS_Req = "[3]";
                string strHex_USBSSSupp = "[2:0]";

                string strVendorDef_USBSuperspeedSupport;
                // The text from GetAMA_VCONN_Power is stored in strVendorDef_USBSuperspeedSupport
                // and ends up on the VCONN_Power element. The superspeed text is in
                // strVendorDef_USB30USB31Support.
                strVendorDef_USBSuperspeedSupport = UsbPDHelper.GetAMA_VCONN_Power((int)VCONN_Power);

                string strVendorDef_USB30USB31Support;
                strVendorDef_USB30USB31Support = UsbPDHelper.GetAMA_SuperSpeedSupported((int)USBSuperspeedSupport);

                string strpdoDesc1 = "AMA VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;

                // These four elements are created before the branch because both layouts add them
                // first and in the same order.
                PDOElement Cable_usbSS = new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USBSuperspeedSupport, USBSuperspeedSupport, strVendorDef_USB30USB31Support, strHex_USBSSSupp, 0);

                PDOElement cable_vbusreq = new PDOElement(PDOEnum.VBUS_Required, VBUS_Required, VBUS_Required, "", strHex_VBUS_Req, 0);

                PDOElement cable_vconnreq = new PDOElement(PDOEnum.VCONN_Required, VCONN_Required, VCONN_Required, "", strHex_VCONN_Req, 0);

                PDOElement cable_vconnpwr = new PDOElement(PDOEnum.VCONN_Power, VCONN_Power, VCONN_Power, strVendorDef_USBSuperspeedSupport, strHex_VCONN_Power, 0);

                // SpecRev 2 adds six elements in all. Any other value adds nine, since the four
                // directionality bits 11:8 become separate elements.
                if (SpecRev == 2)
                {
                    PDOElement cable_reserved = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0);

                    PDOElement cable_vdover = new PDOElement(PDOEnum.VDO_Version, VDO_Version, VDO_Version, "", strHex_VDO_Version, 0);

                    retPDO_AD.ElementList.Add(Cable_usbSS);
                    retPDO_AD.ElementList.Add(cable_vbusreq);
                    retPDO_AD.ElementList.Add(cable_vconnreq);
                    retPDO_AD.ElementList.Add(cable_vconnpwr);
                    retPDO_AD.ElementList.Add(cable_reserved);
                    retPDO_AD.ElementList.Add(cable_vdover);
                }
                else
                {
                    // The directionality flags are added from bit 8 up to bit 11, RX2, RX1, TX2,
                    // TX1, then the 12-bit reserved field.
                    PDOElement Cable_SSRX2_Directionality_Support = new PDOElement(PDOEnum.SSRX2_Directionality_Support, SSRX2_Directionality_Support, SSRX2_Directionality_Support, "", strHex_SSRX2, 0);
                    PDOElement Cable_SSRX1_Directionality_Support = new PDOElement(PDOEnum.SSRX1_Directionality_Support, SSRX1_Directionality_Support, SSRX1_Directionality_Support, "", strHex_SSRX1, 0);
                    PDOElement Cable_SSTX2_Directionality_Support = new PDOElement(PDOEnum.SSTX2_Directionality_Support, SSTX2_Directionality_Support, SSTX2_Directionality_Support, "", strHex_SSTX2, 0);
                    PDOElement Cable_SSTX1_Directionality_Support = new PDOElement(PDOEnum.SSTX1_Directionality_Support, SSTX1_Directionality_Support, SSTX1_Directionality_Support, "", strHex_SSTX1, 0);
                    PDOElement cable_reserved1 = new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", strHex_Reserved1, 0);

                    retPDO_AD.ElementList.Add(Cable_usbSS);
                    retPDO_AD.ElementList.Add(cable_vbusreq);
                    retPDO_AD.ElementList.Add(cable_vconnreq);
                    retPDO_AD.ElementList.Add(cable_vconnpwr);
                    retPDO_AD.ElementList.Add(Cable_SSRX2_Directionality_Support);
                    retPDO_AD.ElementList.Add(Cable_SSRX1_Directionality_Support);
                    retPDO_AD.ElementList.Add(Cable_SSTX2_Directionality_Support);
                    retPDO_AD.ElementList.Add(Cable_SSTX1_Directionality_Support);
                    retPDO_AD.ElementList.Add(cable_reserved1);
                }
                // Both layouts end with FW_Version and HW_Version, added after the branch.
                retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FW_Version, FW_Version, "", strHex_FW_Version, 0));
                retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HW_Version, HW_Version, "", strHex_HW_Version, 0));
                                
            }
            catch (Exception ex)
            {
                // The failure is logged with the method name, and the PdoRawData set earlier is
                // still returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_AMA() -> ", ex);
            }

            return retPDO_AD;
        }

        /// <summary>
        /// Decodes one VPD VDO word. Whether bit 0 (Charge_Through_Support) is set decides how the
        /// ground impedance, VBUS impedance and charge-through current fields are tagged and
        /// scaled. Both cases add the same number of elements in the same order. SpecRev is taken
        /// as a parameter, but no branch in this method depends on it.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_VPD(uint uiPDO, uint SpecRev)
        {
            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;

            try
            {
                uint HW_Version = (uiPDO >> 28) & 0x0f;
                uint FW_Version = (uiPDO >> 24) & 0x0f;
                uint VDO_Version = (uiPDO >> 21) & 0x07;
                // Reserved is 4 bits from bit 17, labelled B20-17. Max VBUS voltage is 2 bits at
                // B16-15.
                uint Reserved = (uiPDO >> 17) & 0x0F;
                uint MaxVBUS_Volatge = (uiPDO >> 15) & 0x03;
                uint Charge_Through_Current = (uiPDO >> 14) & 0x01;
                uint Reserved1 = (uiPDO >> 13) & 0x01;
                // VBUS_Imp and Ground_Imp are each 6 bits (mask 0x3F), at bits 12:7 and 6:1.
                uint VBUS_Imp = (uiPDO >> 7) & 0x3F;
                uint Ground_Imp = (uiPDO >> 1) & 0x3F;
                uint Charge_Through_Support = (uiPDO >> 0) & 0x01;

                string strHex_HW_Version = "[B31-28]";
                string strHex_FW_Version = "[B27-24]";
                string strHex_VDO_Version = "[B23-21]";
                string strHex_Reserved= "[B20-17]";

                string strHex_MaxVBUS_Volatge= " [B16-15]";
                string strHex_Charge_Through_Current = "[B14]";
                string strHex_Reserved1 = "[B13]";
                string strHex_VBUS_Imp = "[B12-7]";
                string strHex_Ground_Imp = "[B6-1]";
                string strHex_Charge_Through_Support = "[B0]";

                // The text is built by removing "doesnt " when bit 0 is 1. That turns the message
                // into "VPD support charge through"; when bit 0 is 0 the full text stays.
                string Res = "VPD doesnt support charge through";
                if (Charge_Through_Support == 1)
                    Res = Res.Replace("doesnt ", "");

                PDOElement cable_ChargeThroughSupport = new PDOElement(PDOEnum.Charge_Through_Supp, Charge_Through_Support, Charge_Through_Support,Res , strHex_Charge_Through_Support, 0);


                // When charge-through is supported, the three dependent fields get their own enum
                // tags. When it is not, the same raw values are tagged Reserved.
                if (Charge_Through_Support == 1)
                {
                    // Only here is the second value the field doubled. A Ground_Imp field of 5
                    // passes 5 and 10. The Reserved form in the else branch passes the raw value
                    // twice.
                    PDOElement cable_gndImp = new PDOElement(PDOEnum.Ground_Imp, Ground_Imp, Ground_Imp * 2, "", strHex_Ground_Imp, 0);
                    PDOElement cable_vbusImp = new PDOElement(PDOEnum.VBus_Imp, VBUS_Imp, VBUS_Imp, "", strHex_VBUS_Imp, 0);
                    PDOElement cable_chrgthrghcur = new PDOElement(PDOEnum.Charge_Through_Current_Supp, Charge_Through_Current, Charge_Through_Current, "", strHex_Charge_Through_Current, 0);

                    retPDO_AD.ElementList.Add(cable_ChargeThroughSupport);
                    retPDO_AD.ElementList.Add(cable_gndImp);
                    retPDO_AD.ElementList.Add(cable_vbusImp);
                    retPDO_AD.ElementList.Add(cable_chrgthrghcur);
                }
                else
                {
                    // The raw bits are still shown here, but under the Reserved tag and with no
                    // doubling.
                    PDOElement cable_gndImp = new PDOElement(PDOEnum.Reserved, Ground_Imp, Ground_Imp , "", strHex_Ground_Imp, 0);
                    PDOElement cable_vbusImp = new PDOElement(PDOEnum.Reserved, VBUS_Imp, VBUS_Imp, "", strHex_VBUS_Imp, 0);
                    PDOElement cable_chrgthrghcur = new PDOElement(PDOEnum.Reserved, Charge_Through_Current, Charge_Through_Current, "", strHex_Charge_Through_Current, 0);

                    retPDO_AD.ElementList.Add(cable_ChargeThroughSupport);
                    retPDO_AD.ElementList.Add(cable_gndImp);
                    retPDO_AD.ElementList.Add(cable_vbusImp);
                    retPDO_AD.ElementList.Add(cable_chrgthrghcur);
                }
                // These four elements and the version fields are added after the branch, in the
                // same order for both charge-through cases. The Max_VBUS_Voltage element has no
                // lookup text.
                PDOElement cable_reserved1 = new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", strHex_Reserved1, 0);
                PDOElement cable_maxVbus = new PDOElement(PDOEnum.Max_VBUS_Voltage, MaxVBUS_Volatge, MaxVBUS_Volatge, "", strHex_MaxVBUS_Volatge, 0);
                PDOElement cable_reserved = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0);

                PDOElement cable_vdover = new PDOElement(PDOEnum.VDO_Version, VDO_Version, VDO_Version, "", strHex_VDO_Version, 0);

                retPDO_AD.ElementList.Add(cable_reserved1);
                retPDO_AD.ElementList.Add(cable_maxVbus);
                retPDO_AD.ElementList.Add(cable_reserved);
                retPDO_AD.ElementList.Add(cable_vdover);
                retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FW_Version, FW_Version, "", strHex_FW_Version, 0));
                retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HW_Version, HW_Version, "", strHex_HW_Version, 0));
            }
            catch (Exception ex)
            {
                // The failure is logged at Serious level, and the partly filled PDOData is
                // returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "BeltaRex : UsbPDHelper -> GetVDM_DISCOV_ID_RES_AMA() -> ", ex);
            }

            return retPDO_AD;
        }
        #region 3.0
        /// <summary>
        /// Decodes one UFP VDO word into ten elements added from bit 31 down to bit 0. No field
        /// gets lookup text, so each element shows only its raw value and bit-range label.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_UFP_VDO(uint uiPDO, uint SpecRev)
        {
           
            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;
            try
            {
                // The version is 3 bits from bit 29 and Device_Capability is 4 bits from bit 24,
                // so bits 31:24 are fully covered together with the one reserved bit 28.
                uint UFP_VDO_Version = (uiPDO >> 29) & 0x07;
                uint Reserved = (uiPDO >> 28) & 0x01;
                uint Device_Capability = (uiPDO >> 24) & 0x0f;
                uint Connector_Type = (uiPDO >> 22) & 0x03;
                // Reserved1 is 11 bits (mask 0x07FF) from bit 11, so it spans bits 21:11, matching
                // its label "[B21-11]".
                uint Reserved1 = (uiPDO >> 11) & 0x07FF;
                uint VCONN_Power = (uiPDO >> 8) & 0x07;
                uint VCONN_Required = (uiPDO >> 7) & 0x01;
                uint VBUS_Required = (uiPDO >> 6) & 0x01;
                uint Alternate_Modes = (uiPDO >> 3) & 0x07;

                uint USBSuperspeedSupport = (uiPDO >> 0) & 0x07;

                string strHex_UFP_VDO_Version = "[B31-29]";
                string strHex_Reserved = "[B28]";
                string strHex_Capabilty = "[B27-24]";
                string strHex_Connector_Type = "[B23-22]";
                string strHex_Reserved1 = "[B21-11]";
                string strHex_VCONN_Power = "[10 - 8]";
                string strHex_VCONN = "[B7]";
                string strHex_VBUS = "[B6]";
                string strHex_Alternate_Modes = " [B5-3]";
                string strHex_USBSuperspeedSupport = "[B2-0]";

                                
                string strpdoDesc1 = "UFP VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;

                // Each element takes its field value twice, an empty description and its bit-range
                // label.
                PDOElement UFP_Version = new PDOElement(PDOEnum.VDO_Version, UFP_VDO_Version, UFP_VDO_Version, "", strHex_UFP_VDO_Version, 0);
                PDOElement reserved = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0);
                PDOElement capability = new PDOElement(PDOEnum.Device_Capability_UFP_VDO, Device_Capability, Device_Capability, "", strHex_Capabilty, 0);
                PDOElement connectorType = new PDOElement(PDOEnum.Connector_Type, Connector_Type, Connector_Type, "", strHex_Connector_Type, 0);
                PDOElement reserved1 = new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", strHex_Reserved1, 0);
                PDOElement VCONN = new PDOElement(PDOEnum.VCONN_Power, VCONN_Power, VCONN_Power, "", strHex_VCONN_Power, 0);
                PDOElement VCONNreq = new PDOElement(PDOEnum.VCONN_Required, VCONN_Required, VCONN_Required, "", strHex_VCONN, 0);
                PDOElement Vbreq = new PDOElement(PDOEnum.VBUS_Required, VBUS_Required, VBUS_Required, "", strHex_VBUS, 0);
                PDOElement AltModes = new PDOElement(PDOEnum.Alternate_Modes, Alternate_Modes, Alternate_Modes, "", strHex_Alternate_Modes, 0);
                // Bits 2:0 are tagged USB_Highest_Speed without a UsbPDHelper lookup, unlike the
                // cable decoder, which adds lookup text for the same tag.
                PDOElement USBSS = new PDOElement(PDOEnum.USB_Highest_Speed, USBSuperspeedSupport, USBSuperspeedSupport, "", strHex_USBSuperspeedSupport, 0);


                // The Add order goes from the highest field to the lowest and fixes the order of
                // ElementList.
                retPDO_AD.ElementList.Add(UFP_Version);
                retPDO_AD.ElementList.Add(reserved);
                retPDO_AD.ElementList.Add(capability);
                retPDO_AD.ElementList.Add(connectorType);
                retPDO_AD.ElementList.Add(reserved1);
                retPDO_AD.ElementList.Add(VCONN);
                retPDO_AD.ElementList.Add(VCONNreq);
                retPDO_AD.ElementList.Add(Vbreq);
                retPDO_AD.ElementList.Add(AltModes);
                retPDO_AD.ElementList.Add(USBSS);
            }
            catch (Exception ex)
            {
                // The exception is turned into text and appended to the message. The
                // null-conditional ?. gives an empty string if ex were null.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "GetVDM_DISCOV_ID_RES_UFP_VDO -->>" + ex?.ToString());
            }

            return retPDO_AD;
        }
        /// <summary>
        /// Produces one element that holds the whole 32-bit word under PDOEnum.Unknown. No bit
        /// fields are split out.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_UFP_VDO2(uint uiPDO, uint SpecRev)
        {

            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;
            try
            {
               

                string strpdoDesc1 = "UFP VDO 2: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;
                // The full uiPDO is passed as both values, with an empty description and an empty
                // bit-range label.
                retPDO_AD.ElementList.Add(new PDOElement(PDOEnum.Unknown, uiPDO, uiPDO, "", "", 0));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "GetVDM_DISCOV_ID_RES_UFP_VDO2 -->>" + ex?.ToString());
            }

            return retPDO_AD;
        }
        /// <summary>
        /// Decodes one DFP VDO word into six elements added from bit 31 down to bit 0, with raw
        /// values and bit-range labels only.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_DFP_VDO(uint uiPDO, uint SpecRev)
        {

            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;
            try
            {
                uint DFP_VDO_Version = (uiPDO >> 29) & 0x07;
                uint Reserved = (uiPDO >> 27) & 0x03;
                // Host_Capability is 3 bits (mask 0x07) at bits 26:24, and the 2-bit Reserved
                // field above it fills bits 28:27.
                uint Host_Capability = (uiPDO >> 24) & 0x07;
                uint Connector_Type = (uiPDO >> 22) & 0x03;
                // Reserved1 is 17 bits (mask 0x01FFFF) from bit 5, which covers bits 21:5.
                // Port_Number takes the remaining low 5 bits.
                uint Reserved1 = (uiPDO >> 5) & 0x01FFFF;
                uint Port_Number = (uiPDO >> 0) & 0x1F;

                string strHex_DFP_VDO_Version = "[B31-29]";
                string strHex_Reserved = "[B28-27]";
                string strHex_Host_Capability= "[B26-24]";
                string strHex_Connector_Type = "[B23-22]";
                string strHex_Reserved1 = "[B21-5]";
                string strHex_Port_Number = " [B4-0]";
               

                string strpdoDesc1 = "DFP VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;

                PDOElement UFP_Version = new PDOElement(PDOEnum.VDO_Version, DFP_VDO_Version, DFP_VDO_Version, "", strHex_DFP_VDO_Version, 0);
                PDOElement reserved = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", strHex_Reserved, 0);
                PDOElement capability = new PDOElement(PDOEnum.Host_Capability_DFP_VDO, Host_Capability, Host_Capability, "", strHex_Host_Capability, 0);
                PDOElement connectorType = new PDOElement(PDOEnum.Connector_Type, Connector_Type, Connector_Type, "", strHex_Connector_Type, 0);
                PDOElement reserved1 = new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", strHex_Reserved1, 0);
                // The element stored in the local named VCONN carries Port_Number under the
                // Port_Number_DFP_VDO tag.
                PDOElement VCONN = new PDOElement(PDOEnum.Port_Number_DFP_VDO, Port_Number, Port_Number, "", strHex_Port_Number, 0);


                retPDO_AD.ElementList.Add(UFP_Version);
                retPDO_AD.ElementList.Add(reserved);
                retPDO_AD.ElementList.Add(capability);
                retPDO_AD.ElementList.Add(connectorType);
                retPDO_AD.ElementList.Add(reserved1);
                retPDO_AD.ElementList.Add(VCONN);
                
            }
            catch (Exception ex)
            {
                // The failure is logged with the message text shown here, and the partly filled
                // PDOData is returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "GetVDM_DISCOV_ID_RES_UFP_VDO -->>" + ex?.ToString());
            }

            return retPDO_AD;
        }

        /// <summary>
        /// Decodes a DisplayPort status word. Each of the low eight fields gets a fixed English
        /// description chosen by its value, and bits 31:9 are kept as one reserved element.
        /// Elements are added from bit 0 upward, and their bit-range labels are empty strings.
        /// </summary>
        private PDOData GetVDM_DP_StatusUpdate(uint uiPDO)
        {

            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;
            try
            {
                // The connection state is 2 bits; all other status fields below bit 9 are single
                // bits.
                uint DFPD_UFPD_Connected = (uiPDO >> 0) & 0x03;
                uint Power_Low = (uiPDO >> 2) & 0x01;
                uint Adaptor_Functionality_Enabled = (uiPDO >> 3) & 0x01;
                uint Multi_Function_Preferred = (uiPDO >> 4) & 0x01;
                uint USB_Config_Request = (uiPDO >> 5) & 0x01;
                uint Exit_Mode_Request = (uiPDO >> 6) & 0x01;
                uint HPD_State = (uiPDO >> 7) & 0x01;
                uint IRQ_HPD = (uiPDO >> 8) & 0x01;
                // Reserved is 23 bits (mask 0x7FFFFF) from bit 9, so it covers every remaining bit
                // up to 31.
                uint Reserved = (uiPDO >> 9) & 0x7FFFFF;
                
                // The default covers value 0, and the three branches cover 1, 2 and 3, so every
                // 2-bit value maps to a description.
                var Res1 = "Neither DFP_D nor UFP_D is connected, or adaptor is diabled";
                if (DFPD_UFPD_Connected == 0x01)
                    Res1 = "DFP_D is connected";
                else if (DFPD_UFPD_Connected == 0x02)
                    Res1 = "UFP_D is connected";
                else if (DFPD_UFPD_Connected == 0x03)
                    Res1 = "Both DFP_D and UFP_D are connected";


                // Each one-bit field starts with its text for 0 and switches to its other text
                // only when the bit is 1.
                var ResPowerLow = "Adaptor is functioning normally or is disabled";
                if (Power_Low == 0x01)
                    ResPowerLow = "Adaptor has detected low power and disabled a DisplayPort support";

                var ResEnabled = "Adaptor DisplayPort functionality is disabled";
                if (Adaptor_Functionality_Enabled == 0x01)
                    ResEnabled = "Adaptor DisplayPort functionality is enabled and operational";

                var Resmultfn = "No preference for Multi-function";
                if (Multi_Function_Preferred == 0x01)
                    Resmultfn = "Multi-function preferred";

                var ResUSB = "Maintain current configuration";
                if (USB_Config_Request == 0x01)
                    ResUSB = "Request switch to USB Configuration (if in DisplayPort Configuration)";

                var ResExit = "Maintain current mode";
                if (Exit_Mode_Request == 0x01)
                    ResExit = "Request exit from DisplayPort Mode (if in DisplayPort Mode)";

                // HPD_State 0 gives "HPD_Low" and 1 gives "HPD_High".
                var ResHPD = "HPD_Low";
                if (HPD_State == 0x01)
                    ResHPD = "HPD_High";

                var ResIRQ = "No IRQ_HPD since last status message";
                if (IRQ_HPD == 0x01)
                    ResIRQ = "IRQ_HPD";

                // PdoDesc is the fixed prefix plus the word's hex text, the same pattern the
                // discovery decoders use.
                string strpdoDesc1 = "DP Status Update VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;

                // Every element here passes an empty bit-range label, so the text meaning is
                // carried in the description.
                PDOElement conn = new PDOElement(PDOEnum.DFPD_UFPD_Connected, DFPD_UFPD_Connected, DFPD_UFPD_Connected, Res1, "", 0);
                PDOElement lpwr = new PDOElement(PDOEnum.Power_Low, Power_Low, Power_Low, ResPowerLow, "", 0);
                PDOElement enbl = new PDOElement(PDOEnum.Adaptor_Functionality_Enabled, Adaptor_Functionality_Enabled, Adaptor_Functionality_Enabled, ResEnabled, "", 0);
                PDOElement mulfn = new PDOElement(PDOEnum.Multi_Function_Preferred, Multi_Function_Preferred, Multi_Function_Preferred, Resmultfn, "", 0);
                PDOElement usb = new PDOElement(PDOEnum.USB_Config_Request, USB_Config_Request, USB_Config_Request, ResUSB, "", 0);
                PDOElement exit = new PDOElement(PDOEnum.Exit_Mode_Request, Exit_Mode_Request, Exit_Mode_Request, ResExit, "", 0);
                PDOElement HPD = new PDOElement(PDOEnum.HPD_State, HPD_State, HPD_State, ResHPD, "", 0);
                PDOElement IRQHPD = new PDOElement(PDOEnum.IRQ_HPD, IRQ_HPD, IRQ_HPD, ResIRQ, "", 0);
                PDOElement Reserv = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", "", 0);


                // Elements go into the list in bit order from bit 0 upward, ending with the
                // reserved high bits.
                retPDO_AD.ElementList.Add(conn);
                retPDO_AD.ElementList.Add(lpwr);
                retPDO_AD.ElementList.Add(enbl);
                retPDO_AD.ElementList.Add(mulfn);
                retPDO_AD.ElementList.Add(usb);
                retPDO_AD.ElementList.Add(exit);
                retPDO_AD.ElementList.Add(HPD);
                retPDO_AD.ElementList.Add(IRQHPD);
                retPDO_AD.ElementList.Add(Reserv);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", ex);
            }

            return retPDO_AD;
        }

        /// <summary>
        /// Decodes a DisplayPort configuration word into six elements. The two 8-bit pin assignment
        /// fields are turned into the list of letters whose bits are set. Elements are added from
        /// bit 0 upward, with empty bit-range labels.
        /// </summary>
        private PDOData GetVDM_DP_Configure(uint uiPDO)
        {

            PDOData retPDO_AD = new PDOData("");
            retPDO_AD.PdoRawData = uiPDO;
            try
            {
                // Select_Config value 0 keeps the USB text, 1 and 2 select the two UFP_U
                // configurations, and 3 is shown as "Reserved".
                uint Select_Config = (uiPDO >> 0) & 0x03;
                uint Displayport_Signaling = (uiPDO >> 2) & 0x0F;
                uint Reserved = (uiPDO >> 6) & 0x03;
                uint Config_UFPU_with_DFPD_Pin_Assignments = (uiPDO >> 8) & 0xFF;
                uint Config_UFPU_with_UFPD_Pin_Assignments = (uiPDO >> 16) & 0xFF;
                uint Reserved1 = (uiPDO >> 24) & 0xFF;

                var Res = "Set configuration for USB"; 
                if (Select_Config == 0x01)
                    Res = "Set configuration for UFP_U as DFP_D";
                else if (Select_Config == 0x02)
                    Res = "Set configuration for UFP_U as UFP_D";
                else if (Select_Config == 0x03)
                    Res = "Reserved";


                // Displayport_Signaling is 4 bits, so only values 0, 1 and 2 get a description.
                // Values 3 to 15 stay "Reserved".
                var ResDisp = "Reserved";
                if (Displayport_Signaling == 0x00)
                    ResDisp = "Signaling unspecified";
                else if (Displayport_Signaling == 0x01)
                    ResDisp = "Select DP v1.3 signaling rates and electrical settings";
                else if (Displayport_Signaling == 0x02)
                    ResDisp = "Select Gen 2 signaling rates and electrical specifications";


                var ResConfigDFPD = "Reserved";
                // A zero byte means deselect. Any nonzero byte is scanned bit by bit for letters A
                // to F.
                if (Config_UFPU_with_DFPD_Pin_Assignments == 0x00)
                    ResConfigDFPD = "Deselect DFP_D Pin Assignment";
                else
                {
                    // Check for multiple set bits
                    var PinAssignment = "";
                    // Bits 0 to 5 map to letters A to F, and each match appends its letter and a
                    // space. For example, 0x0C sets bits 2 and 3 and gives "Select Pin
                    // Assignments: C D ", with a trailing space.
                    if((Config_UFPU_with_DFPD_Pin_Assignments & 0x01) != 0)
                        PinAssignment += "A ";
                    if ((Config_UFPU_with_DFPD_Pin_Assignments & 0x02) != 0)
                        PinAssignment += "B ";
                    if ((Config_UFPU_with_DFPD_Pin_Assignments & 0x04) != 0)
                        PinAssignment += "C ";
                    if ((Config_UFPU_with_DFPD_Pin_Assignments & 0x08) != 0)
                        PinAssignment += "D ";
                    if ((Config_UFPU_with_DFPD_Pin_Assignments & 0x10) != 0)
                        PinAssignment += "E ";
                    if ((Config_UFPU_with_DFPD_Pin_Assignments & 0x20) != 0)
                        PinAssignment += "F ";

                    // A nonzero byte with only bits 6 or 7 set, such as 0xC0, matches no letter.
                    // The text then stays "Reserved".
                    if (PinAssignment != "")
                        ResConfigDFPD = "Select Pin Assignments: " + PinAssignment;
                }


                // The UFP_D byte at bits 23:16 is decoded by the same rules as the DFP_D byte:
                // zero deselects, bits 0 to 5 give letters A to F, and bits 6 and 7 alone leave
                // "Reserved".
                var ResConfigUFPD = "Reserved";
                if (Config_UFPU_with_UFPD_Pin_Assignments == 0x00)
                    ResConfigUFPD = "Deselect UFP_D Pin Assignment";
                else
                {
                    // Check for multiple set bits
                    var PinAssignment = "";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x01) != 0)
                        PinAssignment += "A ";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x02) != 0)
                        PinAssignment += "B ";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x04) != 0)
                        PinAssignment += "C ";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x08) != 0)
                        PinAssignment += "D ";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x10) != 0)
                        PinAssignment += "E ";
                    if ((Config_UFPU_with_UFPD_Pin_Assignments & 0x20) != 0)
                        PinAssignment += "F ";

                    if (PinAssignment != "")
                        ResConfigUFPD = "Select Pin Assignments: " + PinAssignment;
                }


                // PdoDesc is set before the elements are built, so a failure in the element code
                // still leaves the description in place.
                string strpdoDesc1 = "DP Configuration VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                retPDO_AD.PdoDesc = strpdoDesc1;

                // Each element pairs a raw field value with the text picked above. The two
                // reserved ranges, bits 7:6 and 31:24, carry no text.
                PDOElement select = new PDOElement(PDOEnum.Select_Config, Select_Config, Select_Config, Res, "", 0);
                PDOElement disp = new PDOElement(PDOEnum.Displayport_Signaling, Displayport_Signaling, Displayport_Signaling, ResDisp, "", 0);
                PDOElement reserved = new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", "", 0);
                PDOElement ResUFPUDFPD = new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, Config_UFPU_with_DFPD_Pin_Assignments, Config_UFPU_with_DFPD_Pin_Assignments, ResConfigDFPD, "", 0);
                PDOElement ResDPUFPD = new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, Config_UFPU_with_UFPD_Pin_Assignments, Config_UFPU_with_UFPD_Pin_Assignments, ResConfigUFPD, "", 0);
                PDOElement Reserv = new PDOElement(PDOEnum.Reserved, Reserved1, Reserved1, "", "", 0);


                retPDO_AD.ElementList.Add(select);
                retPDO_AD.ElementList.Add(disp);
                retPDO_AD.ElementList.Add(reserved);
                retPDO_AD.ElementList.Add(ResUFPUDFPD);
                retPDO_AD.ElementList.Add(ResDPUFPD);
                retPDO_AD.ElementList.Add(Reserv);

            }
            catch (Exception ex)
            {
                // The failure is logged at Serious level, and the PDOData with its raw word and
                // any elements already added is returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Serious, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", ex);
            }

            return retPDO_AD;
        }
        #endregion
        #endregion
    }
}
