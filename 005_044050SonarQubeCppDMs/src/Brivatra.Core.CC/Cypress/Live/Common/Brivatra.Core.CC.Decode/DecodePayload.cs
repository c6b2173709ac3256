/*
 * Decodes single 32-bit VDO words from USB Power Delivery Discover Identity responses (passive
 * cable, active cable, AMA, VPD, UFP, DFP) and from DisplayPort Status Update messages into
 * PDOData records. Each method builds a PDOData holding the raw word, shifts and masks fields out
 * of it, turns some fields into text through CCDecodeHelper, and appends one PDOElement per field
 * to ElementList in a fixed order. Methods that take a spec revision use the value 2 to pick one
 * element set, and any other value picks another. Any exception during decoding is written to the
 * host debug logger, and the method still returns the partly filled record. The methods share no
 * fields and each depends only on its arguments and the static helper.
 */
using System;
using AppFrameWork;

namespace Brivatra.Core.CC.Decode
{
    public partial class DecodePayload
    {
        #region VDO

        #region Cable Discovery
        /// <summary>
        /// Decodes the passive cable VDO. Every field is extracted first, whatever the revision;
        /// specRev then decides which of them become elements. The list is built from the low bits
        /// upward and ends with the top nibble, so list position reflects bit position. For
        /// example, uiPDO = 0x00000002 gives USB_Highest_Speed = 2, and every other field is 0.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_PassiveCable(uint uiPDO, uint specRev)
        {
            // The record is created before the try block, so the catch path can still return it;
            // it holds whatever elements were added before the failure.
            PDOData retData = new PDOData("");
            // The undecoded word is kept so callers can show or re-decode it, independent of
            // ElementList.
            retData.PdoRawData = uiPDO;

            // Everything from extraction to the last Add is inside one try block. A throw partway
            // through leaves ElementList holding only the elements added before the failing step.
            try
            {
                // Last 4 bits are for Attached devices.
                uint Attached_Devices = (uiPDO >> 28) & 0x0F;

                // Next 4 bits are for Type of Responce
                uint Type_Of_Responce = (uiPDO >> 24) & 0x0F;

                // Next 3 bits are for VDO Version
                uint USB_VDO_Version = (uiPDO >> 21) & 0x07;

                // Next 4 bits are for Reserved
                uint Reserved_4 = (uiPDO >> 20) & 0x0F;

                // Next 1 bit is for Reserved
                uint Reserved_2 = ((uiPDO >> 20) & 0x01);

                // Next 2 bits are for Cable Type
                uint Cable_Type = (uiPDO >> 18) & 0x03;

                // Next 1 bit is for Reserved
                uint Reserved_0 = (uiPDO >> 17) & 0x01;

                // Next 1 bit is for TypeC PlugOrPlugRecep
                uint TypeC_PlugOrPlugRecep = (uiPDO >> 17) & 0x01;

                // Next 4 bits are for Latency
                uint Cable_Latency = (uiPDO >> 13) & 0x0F;

                // Next 2 bits are for Cable Termination
                uint Cable_Termination = (uiPDO >> 11) & 0x03;

                // Next 2 bits are for Max Vbus
                uint Max_VBUS_Voltage = (uiPDO >> 9) & 0x03;

                // Next 2 bits are for Reserved
                uint Reserved = (uiPDO >> 7) & 0x03;

                // Next 1 bit is for SSTX1-directionality
                uint SSTX1_directionality = (uiPDO >> 10) & 0x01;

                // Next 1 bit is for SSTX2-directionality
                uint SSTX2_directionality = (uiPDO >> 9) & 0x01;

                // Next 1 bit is for SSRX1-directionality
                uint SSRX1_directionality = (uiPDO >> 8) & 0x01;

                // Next 1 bit is for SSRX2-directionality
                uint SSRX2_directionality = (uiPDO >> 7) & 0x01;

                // Next 2 bits are for Vbus Current Handling
                uint Vbus_Current_Handling = (uiPDO >> 5) & 0x03;

                // Next 2 bits are for Reserved
                uint Reserved_1 = (uiPDO >> 3) & 0x03;

                // Next 1 bit for VBUS Supported
                uint VBUS_Supported = (uiPDO >> 4) & 0x01;

                // Next 1 bit for Active Elements Supported
                uint Active_Elements_Supported = (uiPDO >> 3) & 0x01;

                // Next 3 bits for USB Highest Speed
                uint USB_Highest_Speed = (uiPDO) & 0x07;

                // Log Strings for Debugging Purpose

                string HW_Version_Log = "[31:28]";
                // The bracketed bit ranges are plain text labels handed to PDOElement. They take
                // no part in extraction, so editing them changes only what is displayed, not any
                // decoded value.
                string FW_Version_Log = "[27:24]";
                string VDO_Version_Log = "[23:21]";
                string Reserved_4_Log = "[23:20]";
                string Reserved_3_Log = "[8:7]";
                string Cable_Type_Log = "[19:18]";
                string Reserved_5_Log = "[4:3]";

                string Cable_Type_Type_ABC_Log = "[19:18]";
                string Cable_Vconn_Imp_Log = "[16:13]";
                string Cable_Latency_Log = "[12:11]";
                string Cable_Termination_Log = "[10:9]";
                string Reserved_Log = "[17]";
                string TypeC_PlugOrPlugRecep_Log = "[10]";
                string SSTX1_directionality_Log = "[9]";
                string SSTX2_directionality_Log = "[8]";
                string Reserved_300_Log = "[7]";
                string Max_VBUS_Voltage_Log = "[6:5]";
                string Reserved_301_Log = "[20]";
                string Reserved_4_300_Log = "[4]";
                string Reserved_3_300_Log = "[2:0]";
                string USB_Highest_Speed_Log = "[2:0]";

                // Get Data
                string Cable_Type_Type_ABC = CCDecodeHelper.GetCableTypeCtoTypeABC((int)Cable_Type);
                // Each helper receives the masked field cast to int. No field here is wider than 4
                // bits, so the cast cannot lose data or go negative.
                string Cable_Type_Type_ABC_c5 = CCDecodeHelper.GetCableTypeCtoPlugRecep((int)TypeC_PlugOrPlugRecep);
                string Cable_Vconn_Imp_c5 = CCDecodeHelper.GetCableLatency((int)Cable_Latency);
                string Cable_Termination_c5 = CCDecodeHelper.GetCableTerminationType((int)Cable_Termination);
                string Vbus_Current_Handling_c5 = CCDecodeHelper.GetCableVbusCurrentHandlingCap((int)Vbus_Current_Handling);
                string USB_Highest_Speed_c5 = CCDecodeHelper.GetCableSuperSpeedSupported((int)USB_Highest_Speed);
                string USB_Highest_Speed_s = CCDecodeHelper.GetUSBHighestSpeed((int)USB_Highest_Speed);
                string Max_VBUS_Voltage_s = CCDecodeHelper.GetCableMaximumVbusVoltage((int)Max_VBUS_Voltage);

                // Build Hex Log
                string PdoLogString = "Cable VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                // The description is the fixed prefix followed by the whole word formatted by
                // GetHexString with a width argument of 32.
                retData.PdoDesc = PdoLogString;

                // Bits 2:0 are added twice under two enum entries. This element carries the
                // highest-speed text, and the next one reads the same 3-bit value through the
                // superspeed-signalling helper.
                retData.ElementList.Add(new PDOElement(PDOEnum.USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed_s, USB_Highest_Speed_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed_c5, USB_Highest_Speed_Log));

                // Only the exact value 2 takes this branch. Any other revision, including 0 or 3,
                // takes the else branch with its per-bit elements.
                if (specRev == 2)
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_1, Reserved_1, "", Reserved_301_Log));
                }
                else
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.SOP_PP_Controller_present, Active_Elements_Supported, Active_Elements_Supported, Reserved_3_300_Log, ""));
                    retData.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, VBUS_Supported, VBUS_Supported, Reserved_4_300_Log, ""));
                }

                // Bits 6:5 give the VBUS current field, and its text comes from
                // GetCableVbusCurrentHandlingCap.
                retData.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, Vbus_Current_Handling, Vbus_Current_Handling, Vbus_Current_Handling_c5, Max_VBUS_Voltage_Log));

                if (specRev == 2)
                {

                    // Under revision 2, bits 10:9 are reported as the maximum VBUS voltage with
                    // helper text, and bits 8:7 as a 2-bit reserved value.
                    retData.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, Max_VBUS_Voltage, Max_VBUS_Voltage, Max_VBUS_Voltage_s, Cable_Termination_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_Log));
                }
                else
                {
                    // Outside revision 2, bits 7, 8, 9 and 10 are reported as four separate
                    // one-bit directionality flags, added lowest bit first, with no text.
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, SSRX2_directionality, SSRX2_directionality, "", Reserved_300_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, SSRX1_directionality, SSRX1_directionality, "", SSTX2_directionality_Log));

                    retData.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, SSTX2_directionality, SSTX2_directionality, "", SSTX1_directionality_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, SSTX1_directionality, SSTX1_directionality, "", TypeC_PlugOrPlugRecep_Log));
                }

                // Bits 12:11 (termination) and then bits 16:13 (latency) are added for every
                // revision, each with its helper text.
                retData.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, Cable_Termination, Cable_Termination, Cable_Termination_c5, Cable_Latency_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, Cable_Latency, Cable_Latency, Cable_Vconn_Imp_c5, Cable_Vconn_Imp_Log));

                // Reserved_0 and TypeC_PlugOrPlugRecep are extracted from the same bit 17, so both
                // branches report one value and differ only in enum and text.
                if (specRev == 2)
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_0, Reserved_0, "", Reserved_5_Log));
                else
                    retData.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_PlugOrReceptacle, TypeC_PlugOrPlugRecep, TypeC_PlugOrPlugRecep, Cable_Type_Type_ABC_c5, Cable_Type_Type_ABC_Log));

                // Bits 19:18 are added for every revision, with text from GetCableTypeCtoTypeABC.
                retData.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive, Cable_Type, Cable_Type, Cable_Type_Type_ABC, Cable_Type_Log));

                // Revision 2 splits the top of the middle byte into the 3-bit version at bits
                // 23:21 plus a single bit taken from bit 20. Other revisions report bits 23:20 as
                // one 4-bit reserved value.
                if (specRev == 2)
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_VDO_Version, USB_VDO_Version, "", VDO_Version_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_2, Reserved_2, "", Reserved_3_Log));
                }
                else
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_4, Reserved_4, Reserved_4_Log, Reserved_4_Log));

                // The last two elements are always bits 27:24 and bits 31:28. Each value is at
                // most 15, and both carry empty text.
                retData.ElementList.Add(new PDOElement(PDOEnum.FW_Version, Type_Of_Responce, Type_Of_Responce, "", FW_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.HW_Version, Attached_Devices, Attached_Devices, "", HW_Version_Log));
            }
            catch (Exception ex)
            {
                // The logged message is the fixed method-name prefix joined to the exception's
                // string form, and execution then falls through to the return.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_Cable()" + ex, DebLogIdentifierHost.NONE);
            }
            // The record is always returned. After a caught failure it may hold fewer elements
            // than the full decode would produce.
            return retData;
        }

        /// <summary>
        /// Decodes an active cable VDO. iPDOIndex chooses the layout: 0 decodes the first cable
        /// VDO, and any other index, including negatives, decodes the second VDO with its
        /// temperature, USB4 and USB 2.0 fields. specRev matters only in the index-0 branch. For
        /// example, index 1 with uiPDO = 0x00000001 yields USB_GEN_Type = 1 and the text "Gen 2 or
        /// higher".
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_ActiveCable(uint uiPDO, uint specRev, int iPDOIndex)
        {
            // The record and its raw word are set up before the try block, so a decode failure
            // still returns a record that carries the input word.
            PDOData retData = new PDOData("");
            retData.PdoRawData = uiPDO;
            try
            {
                // Only the exact index 0 selects the first-VDO layout. Every other index falls to
                // the else branch.
                if (iPDOIndex == 0)
                {
                    // Last 4 bits are for Attached devices.
                    uint Attached_Devices = (uiPDO >> 28) & 0x0F;

                    // Next 4 bits are for Type of Responce
                    uint Type_Of_Responce = (uiPDO >> 24) & 0x0F;

                    // Next 3 bits are for VDO Version
                    uint USB_VDO_Version = (uiPDO >> 21) & 0x07;

                    // Next 4 bits are for Reserved
                    uint Reserved_4 = (uiPDO >> 20) & 0x0F;

                    // Next 1 bit is for Reserved
                    uint Reserved = ((uiPDO >> 20) & 0x01);

                    // Next 2 bits are for Cable Type
                    uint Cable_Type = (uiPDO >> 18) & 0x03;

                    // Next 1 bit is for Reserved
                    uint Reserved_0 = (uiPDO >> 17) & 0x01;

                    // Next 4 bits are for Latency
                    uint Cable_Latency = (uiPDO >> 13) & 0x0F;

                    // Next 2 bits are for Cable Termination
                    uint Cable_Termination = (uiPDO >> 11) & 0x03;

                    // Next 2 bits are for Max Vbus
                    uint Max_VBUS_Voltage = (uiPDO >> 9) & 0x03;

                    // Next 1 bit is for SSTX1-directionality
                    uint SSTX1_directionality = (uiPDO >> 10) & 0x01;

                    // Next 1 bit is for SSTX2-directionality
                    uint SSTX2_directionality = (uiPDO >> 9) & 0x01;

                    // Next 1 bit is for SSRX1-directionality (SBU Supported)
                    uint SSRX1_directionality = (uiPDO >> 8) & 0x01;

                    // Next 1 bit is for SSRX2-directionality (SBU Type)
                    uint SSRX2_directionality = (uiPDO >> 7) & 0x01;

                    // Next 2 bits are for Vbus Current Handling
                    uint Vbus_Current_Handling = (uiPDO >> 5) & 0x03;

                    // Next 1 bit for VBUS Supported
                    uint VBUS_Supported = (uiPDO >> 4) & 0x01;

                    // Next 1 bit for Active Elements Supported
                    uint Active_Elements_Supported = (uiPDO >> 3) & 0x01;

                    // Next 3 bits for USB Highest Speed
                    uint USB_Highest_Speed = (uiPDO) & 0x07;

                    // Log Strings for Debugging Purpose

                    string HW_Version_Log = "[31:28]";
                    // These bracketed strings are display labels only. Extraction uses the shifts
                    // above and never reads them.
                    string FW_Version_Log = "[27:24]";
                    string VDO_Version_Log = "[23:21]";
                    string Reserved_4_Log = "[23:20]";
                    string Cable_Type_Log = "[19:18]";
                    string Reserved_5_Log = "[3]";

                    string Cable_Latency_Log = "[16:13]";
                    string Cable_Termination_Log = "[12:11]";
                    string Reserved_Log = "[7]";
                    string SSRX2_directionality_300_Log = "[7]";
                    string SSRX1_directionality_300_Log = "[8]";
                    string SSTX1_directionality_Log = "[10]";
                    string SSTX2_directionality_Log = "[9]";
                    string Max_VBUS_Voltage_Log = "[10:9]";
                    string Reserved_301_Log = "[20]";
                    string Reserved_4_300_Log = "[4]";
                    string Reserved_3_300_Log = "[6:5]";
                    string USB_Highest_Speed_Log = "[0]";

                    // Get Data
                    string USB_Highest_Speed_c5;
                    // Under revision 2, bits 2:0 appear twice: first as superspeed support with
                    // empty text, then as highest speed with text from GetUSBHighestSpeed. Other
                    // revisions add only the superspeed element, described by
                    // GetCableSuperSpeedSupported.
                    if (specRev == 2)
                    {
                        retData.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USB_Highest_Speed, USB_Highest_Speed, "", USB_Highest_Speed_Log));
                        USB_Highest_Speed_c5 = CCDecodeHelper.GetUSBHighestSpeed((int)USB_Highest_Speed);
                        retData.ElementList.Add(new PDOElement(PDOEnum.USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed_c5, USB_Highest_Speed_Log));
                    }
                    else
                    {
                        USB_Highest_Speed_c5 = CCDecodeHelper.GetCableSuperSpeedSupported((int)USB_Highest_Speed);
                        retData.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed_c5, USB_Highest_Speed_Log));
                    }

                    // For every revision, bit 3 and bit 4 are added next as single-bit flags
                    // without text.
                    retData.ElementList.Add(new PDOElement(PDOEnum.SOP_PP_Controller_present, Active_Elements_Supported, Active_Elements_Supported, "", Reserved_5_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.VBUS_through_cable, VBUS_Supported, VBUS_Supported, "", Reserved_4_300_Log));

                    // Bits 6:5 go through GetCableVbusCurrentHandlingCap and are added for every
                    // revision.
                    string Vbus_Current_Handling_c5_300 = CCDecodeHelper.GetCableVbusCurrentHandlingCap((int)Vbus_Current_Handling);
                    retData.ElementList.Add(new PDOElement(PDOEnum.VBUS_Current_Handling_Capability, Vbus_Current_Handling, Vbus_Current_Handling, Vbus_Current_Handling_c5_300, Reserved_3_300_Log));

                    // Bit 7 is reported as SBU_Type under revision 2 and as SSRX2 directionality
                    // otherwise. Only the enum changes; the value is the same bit.
                    if (specRev == 2)
                    {
                        string SSRX2_directionality_c2_300 = CCDecodeHelper.GetSBUType(SSRX2_directionality);
                        retData.ElementList.Add(new PDOElement(PDOEnum.SBU_Type, SSRX2_directionality, SSRX2_directionality, "", SSRX2_directionality_300_Log));
                    }
                    else
                        retData.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, SSRX2_directionality, SSRX2_directionality, "", SSRX2_directionality_300_Log));

                    // Bit 8 is reported as SBU_Support with GetSBU_Compatibility text under
                    // revision 2, or as SSRX1 directionality with no text otherwise.
                    if (specRev == 2)
                    {
                        string SSTX1_directionality_c2_300 = CCDecodeHelper.GetSBU_Compatibility(SSRX1_directionality);
                        retData.ElementList.Add(new PDOElement(PDOEnum.SBU_Support, SSRX1_directionality, SSRX1_directionality, SSTX1_directionality_c2_300, SSRX1_directionality_300_Log));
                    }
                    else
                        retData.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, SSRX1_directionality, SSRX1_directionality, "", SSRX1_directionality_300_Log));

                    if (specRev == 2)
                    {
                        string SSTX2_directionality_c2_300 = CCDecodeHelper.GetSBU_Compatibility(SSRX1_directionality);
                        retData.ElementList.Add(new PDOElement(PDOEnum.SBU_Support, SSRX1_directionality, SSRX1_directionality, SSTX2_directionality_c2_300, SSRX1_directionality_300_Log));
                    }
                    else
                    {
                        // Outside revision 2, bits 9 and 10 are added as separate SSTX2 and SSTX1
                        // flags.
                        retData.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, SSTX2_directionality, SSTX2_directionality, "", SSTX2_directionality_Log));
                        retData.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, SSTX1_directionality, SSTX1_directionality, "", SSTX1_directionality_Log));
                    }

                    // Bits 12:11 are described by GetCableTerminationType.
                    string Cable_Termination_c5 = CCDecodeHelper.GetCableTerminationType((int)Cable_Termination);
                    retData.ElementList.Add(new PDOElement(PDOEnum.Cable_Termination_Type, Cable_Termination, Cable_Termination, Cable_Termination_c5, Cable_Termination_c5));

                    // Bits 16:13 give the 4-bit latency field, described by GetCableLatency.
                    string Cable_Latency_c5 = CCDecodeHelper.GetCableLatency((int)Cable_Latency);
                    retData.ElementList.Add(new PDOElement(PDOEnum.Cable_Latency, Cable_Latency, Cable_Latency, Cable_Latency_c5, Cable_Latency_Log));

                    // Bit 17 is always reported as reserved in this layout.
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_0, Reserved_0, "", Reserved_Log));

                    // Bits 19:18 are always added, with GetCableTypeCtoTypeABC text.
                    string Cable_Type_Type_ABC_c5 = CCDecodeHelper.GetCableTypeCtoTypeABC((int)Cable_Type);
                    retData.ElementList.Add(new PDOElement(PDOEnum.TypeC_Plug_To_TypeA_B_C_Captive, Cable_Type, Cable_Type, Cable_Type_Type_ABC_c5, Cable_Type_Log));


                    // Revision 2 reports bit 20 alone followed by the 3-bit version at bits 23:21.
                    // Other revisions report bits 23:20 together as one reserved field.
                    if (specRev == 2)
                    {
                        retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_301_Log));
                        retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_VDO_Version, USB_VDO_Version, "", VDO_Version_Log));
                    }
                    else
                        retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_4, Reserved_4, "", Reserved_4_Log));

                    // The top two nibbles are added for every revision, with bits 27:24 before
                    // bits 31:28.
                    retData.ElementList.Add(new PDOElement(PDOEnum.FW_Version, Type_Of_Responce, Type_Of_Responce, "", FW_Version_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.HW_Version, Attached_Devices, Attached_Devices, "", HW_Version_Log));


                    // The voltage text is computed for every revision, but it is used only when
                    // specRev is 2, below.
                    string Max_VBUS_Voltage_c5 = CCDecodeHelper.GetCableMaximumVbusVoltage((int)Max_VBUS_Voltage);

                    // Build Hex Log
                    string PdoLogString = "Cable VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                    // PdoDesc is set only in this index-0 branch. The second-VDO branch never
                    // assigns it, so it keeps whatever the constructor set.
                    retData.PdoDesc = PdoLogString;
                    // Under revision 2 the maximum VBUS voltage (bits 10:9) comes after the header
                    // nibbles, so it is the last element in the list.
                    if (specRev == 2)
                    {
                        retData.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, Max_VBUS_Voltage, Max_VBUS_Voltage, Max_VBUS_Voltage_c5, Max_VBUS_Voltage_Log));
                    }
                }
                else
                {
                    // Highest Temperature at which Vconn can be applied
                    uint Max_Vconn_Temp = (uiPDO >> 24) & 0xFF;

                    // Temperature at which the cable shuts down
                    uint Shutdown_Vconn_Temp = (uiPDO >> 16) & 0xFF;

                    // Bit 15: Reserved
                    uint Reserved_Data_1 = (uiPDO >> 15) & 0x01;

                    // Bit 14-12: U3 to U0 transition time
                    uint U3_U0_Trans_Time = (uiPDO >> 12) & 0x07;

                    // Bit 11: U3 to U0 transition Mode
                    uint U3_U0_Trans_Mode = (uiPDO >> 11) & 0x01;

                    // Bit 10: Physical Connection
                    uint Physical_Connection = (uiPDO >> 10) & 0x01;

                    // Bit 09: Active Element
                    uint Active_Element = (uiPDO >> 9) & 0x01;

                    // Bit 08: USB4 Support
                    uint USB4_Support = (uiPDO >> 8) & 0x01;

                    // Bit 07-06: USB2.0 Hub Hop consumed
                    uint USB2_0_Hub_Hop_Consumed = (uiPDO >> 6) & 0x03;

                    // Bit 05: Is USB2.0 Capable
                    uint USB2_0_Support = (uiPDO >> 5) & 0x01;

                    // Bit 04: Does it support SS Signal
                    uint SS_Signal_Supported = (uiPDO >> 4) & 0x01;

                    // Bit 03: SS Lanes Supported
                    uint SS_Lanes_Supported = (uiPDO >> 3) & 0x01;

                    // Bit 02: Optically Isolated Active Cable
                    uint Optically_Isolated_Active_Cable = (uiPDO >> 2) & 0x01;

                    // Bit 01: Reserved
                    uint Reserved_Data_2 = (uiPDO >> 1) & 0x01;

                    // Bit 00: USB Gen
                    uint USB_GEN_Type = (uiPDO) & 0x01;

                    // Log
                    string Max_Op_Temp_Log = "[B31-24]";
                    // The "[Bx-y]" labels are display text only. Each names the bits that the
                    // matching shift-and-mask above extracts.
                    string Shutdown_Temp_Log = "[B23-16]";
                    string Reserved_Data_1_Log = "[B15]";
                    string U3_U0_Trans_Time_Log = "[B14-12]";
                    string U3_U0_Trans_Mode_Log = "[B11]";
                    string Physical_Connection_Log = "[B10]";
                    string Active_Element_Log = "[B9]";
                    string USB4_Support_Log = "[B8]";
                    string USB2_0_Hub_Hop_Consumed_Log = "[B7-6]";
                    string USB2_0_Support_Log = "[B5]";
                    string SS_Signal_Supported_Log = "[B4]";
                    string SS_Lanes_Supported_Log = "[B3]";
                    string Optically_Isolated_Active_Cable_Log = "[B2]";
                    string Reserved_Data_2_Log = "[B1]";
                    string USB_GEN_Type_Log = "[B0]";

                    // The text defaults to "Gen 2 or higher" and becomes "Gen 1" only when bit 0
                    // is 0. Because bit 0 can only be 0 or 1, every word gets one of these two
                    // texts.
                    string USB_GEN_TYPE = "";
                    // Get
                    string U3_Power = CCDecodeHelper.GetU3_Power(U3_U0_Trans_Time);
                    // For example, uiPDO = 0x00000000 leaves "Gen 1", and uiPDO = 0x00000001 keeps
                    // "Gen 2 or higher".
                    USB_GEN_TYPE = "Gen 2 or higher";
                    if (USB_GEN_Type == 0)
                        USB_GEN_TYPE = "Gen 1";



                    // Both temperature fields are full bytes, so their values range from 0 to 255.
                    // For example, 0x4B000000 gives Max_Vconn_Temp = 0x4B = 75 and
                    // Shutdown_Vconn_Temp = 0. No helper converts them, and the text stays empty.
                    retData.ElementList.Add(new PDOElement(PDOEnum.Max_Op_Temp, Max_Vconn_Temp, Max_Vconn_Temp, "", Max_Op_Temp_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Shutdown_Temp, Shutdown_Vconn_Temp, Shutdown_Vconn_Temp, "", Shutdown_Temp_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_Data_1, Reserved_Data_1, "", Reserved_Data_1_Log));
                    // The 3-bit transition time at bits 14:12 is turned into text by GetU3_Power
                    // and stored under the U3_Power enum.
                    retData.ElementList.Add(new PDOElement(PDOEnum.U3_Power, U3_U0_Trans_Time, U3_U0_Trans_Time, U3_Power, U3_U0_Trans_Time_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.U3_U0_Transition_Mode, U3_U0_Trans_Mode, U3_U0_Trans_Mode, U3_U0_Trans_Mode_Log, ""));
                    retData.ElementList.Add(new PDOElement(PDOEnum.PhysicalConnection, Physical_Connection, Physical_Connection, "", Physical_Connection_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.ActiveElement, Active_Element, Active_Element, "", Active_Element_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.USB4_Supported, USB4_Support, USB4_Support, "", USB4_Support_Log));
                    // Bits 7:6 form the only 2-bit field in this layout, so its value ranges from
                    // 0 to 3. Every other element here is a single bit.
                    retData.ElementList.Add(new PDOElement(PDOEnum.USB_2_0_Hub_Hops_Consumed, USB2_0_Hub_Hop_Consumed, USB2_0_Hub_Hop_Consumed, "", USB2_0_Hub_Hop_Consumed_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.USB_2_0_Supported, USB2_0_Support, USB2_0_Support, "", USB2_0_Support_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SS_Supported, SS_Signal_Supported, SS_Signal_Supported, "", SS_Signal_Supported_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SS_Lanes_Supported, SS_Lanes_Supported, SS_Lanes_Supported, "", SS_Lanes_Supported_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Optically_Isolated_Active_Cable, Optically_Isolated_Active_Cable, Optically_Isolated_Active_Cable, "", Optically_Isolated_Active_Cable_Log));
                    // This reserved bit is the only element in this layout that gets non-empty
                    // text, and the text is the literal word "Reserved".
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_Data_2, Reserved_Data_2, "Reserved", Reserved_Data_2_Log));
                    // Bit 0 goes last, together with the generation text chosen above.
                    retData.ElementList.Add(new PDOElement(PDOEnum.USB_GEN, USB_GEN_Type, USB_GEN_Type, USB_GEN_TYPE, USB_GEN_Type_Log));
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the fixed method-name prefix, and then the partly
                // built record is returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_Cable()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }

        /// <summary>
        /// Decodes the AMA VDO. Bits 2:0, 3, 4 and 7:5 are always added, in that order. SpecRev
        /// then decides how bits 23:8 are reported, and the two top nibbles close the list. For
        /// example, uiPDO = 0x000000E0 gives Reserved_7 = (0xE0 &gt;&gt; 5) &amp; 7 = 7, and every
        /// other field is 0.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_AMA(uint uiPDO, uint SpecRev)
        {
            // Created outside the try block so that the catch path still has a record to return.
            PDOData retData = new PDOData("");
            retData.PdoRawData = uiPDO;
            try
            {
                // Last 4 bits are for Attached devices.
                uint Attached_Devices = (uiPDO >> 28) & 0x0F;

                // Next 4 bits are for Type of Responce
                uint Type_Of_Responce = (uiPDO >> 24) & 0x0F;

                // Next 3 bits are for VDO Version
                uint USB_VDO_Version = (uiPDO >> 21) & 0x07;

                // Reserved 
                uint Reserved = (uiPDO >> 8) & 0x1FFF;

                // Next 12 bits are for Reserved 2 
                uint Reserved_2 = (uiPDO >> 12) & 0xFFF;

                // Next 1 bits are for Reserved 3
                uint Reserved_3 = (uiPDO >> 11) & 0x01;

                // Next 1 bits are for Reserved 4
                uint Reserved_4 = (uiPDO >> 10) & 0x01;

                // Next 1 bits are for Reserved 5
                uint Reserved_5 = (uiPDO >> 9) & 0x01;

                // Next 1 bits are for Reserved 6
                uint Reserved_6 = (uiPDO >> 8) & 0x01;

                // Next 3 bits are for Reserved 7
                uint Reserved_7 = (uiPDO >> 5) & 0x07;

                // Next 1 bits are for Reserved 8
                uint Reserved_8 = (uiPDO >> 4) & 0x01;

                // Next 1 bits are for Reserved 9
                uint Reserved_9 = (uiPDO >> 3) & 0x01;

                // Next 3 bits are for USB Highest Speed
                uint USB_Highest_Speed = (uiPDO) & 0x07;

                // Log Strings for Debugging Purpose
                string HW_Version_Log = "[31:28]";
                // The labels here are display strings only. The values come from the shifts above.
                string FW_Version_Log = "[27:24]";
                string VDO_Version_Log = "[23:21]";
                string Reserved_2_Log = "[20:8]";
                string Reserved_3_Log = "[23:12]";
                string Reserved_4_Log = "[11]";
                string Reserved_5_Log = "[10]";
                string Reserved_6_Log = "[9]";
                string Reserved_7_Log = "[8]";
                string Reserved_8_Log = "[7:5]";
                string Reserved_9_Log = "[4]";
                string Reserved_10_Log = "[3]";
                string USB_Highest_Speed_Log = "[2:0]";

                // Get Data
                string Cable_Vconn_Imp_Y = CCDecodeHelper.GetAMA_VCONN_Power((int)Reserved_7);
                string Max_VBUS_Voltage_Y = CCDecodeHelper.GetAMA_SuperSpeedSupported((int)USB_Highest_Speed);

                // Build Hex Log
                string PdoLogString = "AMA VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                // The description is "AMA VDO: " followed by the 32-bit hex form of the whole
                // word.
                retData.PdoDesc = PdoLogString;

                // Bit 3 (Reserved_9) and bit 4 (Reserved_8) are reported as VBUS and VCONN
                // requirement flags, and bits 7:5 (Reserved_7) as VCONN power with helper text.
                retData.ElementList.Add(new PDOElement(PDOEnum.USB_Superspeed_Signalling_Support, USB_Highest_Speed, USB_Highest_Speed, Max_VBUS_Voltage_Y, USB_Highest_Speed_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.VBUS_Required, Reserved_9, Reserved_9, "", Reserved_10_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.VCONN_Required, Reserved_8, Reserved_8, "", Reserved_9_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.VCONN_Power, Reserved_7, Reserved_7, Cable_Vconn_Imp_Y, Reserved_8_Log));

                // Revision 2 reports bits 20:8 as one 13-bit reserved value (mask 0x1FFF) and then
                // the version at bits 23:21. Other revisions report bits 8, 9, 10 and 11 as four
                // directionality flags and then bits 23:12 as a 12-bit reserved value.
                if (SpecRev == 2)
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_2_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_VDO_Version, USB_VDO_Version, "", VDO_Version_Log));
                }
                else
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSRX2_Directionality_Support, Reserved_6, Reserved_6, "", Reserved_7_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSRX1_Directionality_Support, Reserved_5, Reserved_5, Reserved_6_Log, ""));

                    retData.ElementList.Add(new PDOElement(PDOEnum.SSTX2_Directionality_Support, Reserved_4, Reserved_4, Reserved_5_Log, ""));
                    retData.ElementList.Add(new PDOElement(PDOEnum.SSTX1_Directionality_Support, Reserved_3, Reserved_3, Reserved_4_Log, ""));

                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_2, Reserved_2, "", Reserved_3_Log));
                }

                // The header nibbles are added for every revision: bits 27:24 first, then bits
                // 31:28.
                retData.ElementList.Add(new PDOElement(PDOEnum.FW_Version, Type_Of_Responce, Type_Of_Responce, "", FW_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.HW_Version, Attached_Devices, Attached_Devices, "", HW_Version_Log));
            }
            catch (Exception ex)
            {
                // Logs the exception with the method-name prefix and falls through to return the
                // partly filled record.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_AMA()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }

        //  VPD VDO
        private PDOData GetVDM_DISCOV_ID_RES_VPD(uint uiPDO, uint SpecRev)
        {
            // Decodes the VPD VDO. Bit 0 (charge-through support) is added first because it
            // decides how the two impedance fields are reported. The remaining fields follow
            // upward to the top nibble. For example, uiPDO = 0x00000015 gives Chg_Thr_Current = 1,
            // Ground_Imp = (0x15 >> 1) & 0x3F = 10 and VBus_Imp = 0.
            PDOData retData = new PDOData("");
            // Stores the raw word before decoding, so it is present even if a later step throws.
            retData.PdoRawData = uiPDO;
            try
            {
                // Last 4 bits are for Attached devices.
                uint Attached_Devices = (uiPDO >> 28) & 0x0F;

                // Next 4 bits are for Type of Responce
                uint Type_Of_Responce = (uiPDO >> 24) & 0x0F;

                // Next 3 bits are for VDO Version
                uint USB_VDO_Version = (uiPDO >> 21) & 0x07;

                // Next 4 bits are for Reserved
                uint Reserved_2 = (uiPDO >> 17) & 0x0F;

                // Next 2 bit is for Cable Maximum Vbus Voltage
                uint Maximum_Vbus_Voltage = (uiPDO >> 15) & 0x03;

                // Next 2 bits are for Reserved
                uint Reserved = (uiPDO >> 13) & 0x03;

                // Next 6 bits are for Vbus Impedance
                uint VBus_Imp = (uiPDO >> 7) & 0x3F;

                // Next 6 bits for Ground Imp
                uint Ground_Imp = (uiPDO >> 1) & 0x3F;

                // Next 1 bit for Charge through current
                uint Chg_Thr_Current = ((uiPDO) & 0x01);

                // These labels are display text only, and they name the bit ranges in "[Bx-y]"
                // form.
                string HW_Version_Log = "[B31-28]";
                string FW_Version_Log = "[B27-24]";
                string VDO_Version_Log = "[B23-21]";
                string Reserved_Log = "[B20-17]";
                string Maximum_Vbus_Voltage_Log = " [B16-15]";
                string Reserved_3_Log = "[B14-13]";
                string Reserved_4_Log = "[B12-7]";
                string Reserved_5_Log = "[B6-1]";
                string Chg_Thr_Current_Log = "[B0]";
                // The text starts as the negative sentence. When bit 0 is 1, Replace removes
                // "doesnt ", leaving "VPD support charge through".
                string Chg_Thr_New_Current = "VPD doesnt support charge through";
                if (Chg_Thr_Current == 1)
                    Chg_Thr_New_Current = Chg_Thr_New_Current.Replace("doesnt ", "");
                retData.ElementList.Add(new PDOElement(PDOEnum.Charge_Through_Supp, Chg_Thr_Current, Chg_Thr_Current, Chg_Thr_New_Current, Chg_Thr_Current_Log));

                // When charge-through is set, bits 6:1 and 12:7 are reported as ground and VBUS
                // impedance. For ground, the first numeric argument keeps the raw 6-bit field and
                // the second gets it doubled: raw 10 becomes 20, and the largest raw value, 63,
                // becomes 126.
                if (Chg_Thr_Current == 1)
                {
                    retData.ElementList.Add(new PDOElement(PDOEnum.Ground_Imp, Ground_Imp, Ground_Imp * 2, "", Reserved_5_Log)); // High resolution Impedance = 2 * given values
                    retData.ElementList.Add(new PDOElement(PDOEnum.VBus_Imp, VBus_Imp, VBus_Imp, "", Reserved_4_Log));
                }
                else
                {
                    // Without charge-through, the same two 6-bit fields are still added, as
                    // reserved entries with no doubling, so the element count is the same in both
                    // cases.
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Ground_Imp, Ground_Imp, "", Reserved_5_Log));
                    retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, VBus_Imp, VBus_Imp, "", Reserved_4_Log));
                }

                // The list then continues upward: bits 14:13, the maximum VBUS voltage at bits
                // 16:15 (raw value only, no helper text), bits 20:17, the version at bits 23:21,
                // and the two top nibbles.
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_3_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Max_VBUS_Voltage, Maximum_Vbus_Voltage, Maximum_Vbus_Voltage, "", Maximum_Vbus_Voltage_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_2, Reserved_2, "", Reserved_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_VDO_Version, USB_VDO_Version, "", VDO_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.FW_Version, Type_Of_Responce, Type_Of_Responce, "", FW_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.HW_Version, Attached_Devices, Attached_Devices, "", HW_Version_Log));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_AMA()" + ex, DebLogIdentifierHost.NONE);
            }
            // The record is returned whether or not decoding threw.
            return retData;
        }
        #endregion

        #region Merge all PDOs
        /// <summary>
        /// Decodes the UFP VDO. Unlike the cable decoders, this one adds elements from the top bits
        /// downward, starting with the version at bits 31:29 and ending with speed at bits 2:0. No
        /// helper text is produced. For example, uiPDO = 0x00800000 gives Connector_Type =
        /// (0x00800000 &gt;&gt; 22) &amp; 3 = 2, and every other field is 0.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_UFP_VDO(uint uiPDO, uint SpecRev)
        {
            PDOData retData = new PDOData("");
            // The raw word is kept on the record before any field is decoded.
            retData.PdoRawData = uiPDO;
            try
            {
                // Bit 31-29: USB VDO Version
                uint USB_UFP_VDO_Version = (uiPDO >> 29) & 0x07;

                // Bit 28: Reserved
                uint Reserved = (uiPDO >> 28) & 0x01;

                // Bit 27-24: Device Capability
                uint Device_Capability = (uiPDO >> 24) & 0x0F;

                // Bit 23-22: Connector Type
                uint Connector_Type = (uiPDO >> 22) & 0x03;

                // Bit 21-6: Reserved
                uint Reserved_2 = (uiPDO >> 6) & 0xFFFF;

                // Bit 5-3: Alternate Modes
                uint Alternate_Modes = (uiPDO >> 3) & 0x07;

                // Bit 2-0: USB Highest Speed
                uint USB_Highest_Speed = (uiPDO) & 0x07;

                // Log
                string USB_UFP_VDO_Version_Log = "[B31-29]";
                string Reserved_Log = "[B28]";
                string Device_Capability_Log = "[B27-24]";
                string Connector_Type_Log = "[B23-22]";
                string Reserved_2_Log = "[B21-6]";
                string Alternate_Modes_Log = " [B5-3]";
                string USB_Highest_Speed_Log = "[B2-0]";

                // Build Hex Log
                string PdoLogString = "UFP VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                // The description is "UFP VDO: " followed by the 32-bit hex form of the word.
                retData.PdoDesc = PdoLogString;

                // All elements here pass empty text, so only the numeric values and the bit-range
                // labels are available for display.
                retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_UFP_VDO_Version, USB_UFP_VDO_Version, "", USB_UFP_VDO_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Device_Capability_UFP_VDO, Device_Capability, Device_Capability, "", Device_Capability_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Connector_Type, Connector_Type, Connector_Type, "", Connector_Type_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_2, Reserved_2, "", Reserved_2_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Alternate_Modes, Alternate_Modes, Alternate_Modes, "", Alternate_Modes_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.USB_Highest_Speed, USB_Highest_Speed, USB_Highest_Speed, "", USB_Highest_Speed_Log));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_UFP_VDO()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }

        /// <summary>
        /// Handles the second UFP VDO without splitting it into fields. The whole 32-bit word
        /// becomes a single Unknown element with empty text and an empty label, next to the hex
        /// description.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_UFP_VDO2(uint uiPDO, uint SpecRev)
        {
            PDOData retData = new PDOData("");
            retData.PdoRawData = uiPDO;
            try
            {
                // Build Hex Log
                string PdoLogString = "UFP VDO 2: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                retData.PdoDesc = PdoLogString;

                // The full uiPDO is passed in both numeric positions, so a consumer sees the
                // complete word, for example 0x12345678, as the element's value.
                retData.ElementList.Add(new PDOElement(PDOEnum.Unknown, uiPDO, uiPDO, "", ""));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_UFP_VDO2()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }
        /// <summary>
        /// Decodes the DFP VDO from the top bits downward: version at bits 31:29, reserved bits
        /// 28:27, host capability at bits 26:24, connector type at bits 23:22, a 17-bit reserved
        /// span at bits 21:5, and the port number at bits 4:0. For example, uiPDO = 0x00000005
        /// gives Port_Number = 5, and the largest possible port number is 0x1F = 31.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_DFP_VDO(uint uiPDO, uint SpecRev)
        {
            PDOData retData = new PDOData("");
            // The raw word is recorded before the try block, so it is present on every returned
            // record.
            retData.PdoRawData = uiPDO;

            try
            {
                // Bit 31-29: USB VDO Version
                uint USB_DFP_VDO_Version = (uiPDO >> 29) & 0x07;

                // Bit 28-27: Reserved
                uint Reserved = (uiPDO >> 27) & 0x03;

                // Bit 26-24: Host Capability
                uint Host_Capability = (uiPDO >> 24) & 0x07;

                // Bit 23-22: Connector Type
                uint Connector_Type = (uiPDO >> 22) & 0x03;

                // Bit 21-5: Reserved
                uint Reserved_2 = (uiPDO >> 5) & 0x1FFFF;

                // Bit 4-0: Port number
                uint Port_Number = (uiPDO) & 0x1F;

                // Log
                string USB_DFP_VDO_Version_Log = "[B31-29]";
                string Reserved_Log = "[B28-27]";
                string Host_Capability_Log = "[B26-24]";
                string Connector_Type_Log = "[B23-22]";
                string Reserved_2_Log = "[B21-5]";
                string Port_Number_Log = " [B4-0]";

                // Build Hex Log
                string PdoLogString = "DFP VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                // The description is "DFP VDO: " followed by the hex word, and the six elements
                // follow with no helper text.
                retData.PdoDesc = PdoLogString;
                retData.ElementList.Add(new PDOElement(PDOEnum.VDO_Version, USB_DFP_VDO_Version, USB_DFP_VDO_Version, "", USB_DFP_VDO_Version_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", Reserved_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Host_Capability_DFP_VDO, Host_Capability, Host_Capability, "", Host_Capability_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Connector_Type, Connector_Type, Connector_Type, "", Connector_Type_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_2, Reserved_2, "", Reserved_2_Log));
                retData.ElementList.Add(new PDOElement(PDOEnum.Port_Number_DFP_VDO, Port_Number, Port_Number, "", Port_Number_Log));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DISCOV_ID_RES_UFP_VDO()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }

        /// <summary>
        /// Decodes a DisplayPort Status Update VDO. It takes no revision, reads bits 0 through 8 as
        /// status fields, gives each one a fixed sentence chosen by its value, and collects bits
        /// 31:9 as one reserved value. For example, uiPDO = 0x00000083 sets bits 0, 1 and 7, giving
        /// "Both DFP_D and UFP_D are connected", "HPD_High", and the zero-value text for every
        /// other flag.
        /// </summary>
        private PDOData GetVDM_DP_StatusUpdate(uint uiPDO)
        {
            PDOData retData = new PDOData("");
            // The raw word is kept on the record before decoding starts.
            retData.PdoRawData = uiPDO;
            try
            {
                // Bit 1-0: DFP_D/UFP_D Connected
                uint DFPD_UFPD_Connected = (uiPDO) & 0x03;

                // Bit 2: Power Low
                uint Power_Low = (uiPDO >> 2) & 0x01;

                // Bit 3: Adaptor Functionality Enabled
                uint Adaptor_Functionality_Enabled = (uiPDO >> 3) & 0x01;

                // Bit 4: Multi-function Preferred
                uint Multi_Function_Preferred = (uiPDO >> 4) & 0x01;

                // Bit 5: USB Configuration Request
                uint USB_Config_Request = (uiPDO >> 5) & 0x01;

                // Bit 6: Exit DisplayPort Mode Request
                uint Exit_Mode_Request = (uiPDO >> 6) & 0x01;

                // Bit 7: HPD State
                uint HPD_State = (uiPDO >> 7) & 0x01;

                // Bit 8: IRQ_HPD
                uint IRQ_HPD = (uiPDO >> 8) & 0x01;

                // Bit 31-9: Reserved
                uint Reserved = (uiPDO >> 9) & 0x7FFFFF;

                // The connection field has 2 bits, so its value can only be 0 to 3. Values 1, 2
                // and 3 replace the text, and 0 keeps this default sentence.
                string DFPD_UFPD_Log = "Neither DFP_D nor UFP_D is connected, or adaptor is diabled";
                if (DFPD_UFPD_Connected == 1)
                    DFPD_UFPD_Log = "DFP_D is connected";
                else if (DFPD_UFPD_Connected == 2)
                    DFPD_UFPD_Log = "UFP_D is connected";
                else if (DFPD_UFPD_Connected == 3)
                    DFPD_UFPD_Log = "Both DFP_D and UFP_D are connected";

                // Each single-bit flag from here on starts with its zero-value sentence and
                // switches only when the bit is 1. The mask allows no other value.
                string Power_Low_Log = "Adaptor is functioning normally or is disabled";
                if (Power_Low == 1)
                    Power_Low_Log = "Adaptor has detected low power and disabled a DisplayPort support";

                string Adaptor_Functionality_Enabled_Log = "Adaptor DisplayPort functionality is disabled";
                if (Adaptor_Functionality_Enabled == 1)
                    Adaptor_Functionality_Enabled_Log = "Adaptor DisplayPort functionality is enabled and operational";


                string Multi_Function_Preferred_Log = "No preference for Multi-function";
                if (Multi_Function_Preferred == 1)
                    Multi_Function_Preferred_Log = "Multi-function preferred";

                // Bit 5 chooses between keeping the current configuration and requesting a switch
                // to USB configuration.
                string USB_Config_Request_log = "Maintain current configuration";
                if (USB_Config_Request == 1)
                    USB_Config_Request_log = "Request switch to USB Configuration (if in DisplayPort Configuration)";



                // Bit 6 chooses between maintaining the current mode and requesting an exit from
                // DisplayPort mode.
                string Exit_Mode_Request_Log = "Maintain current mode";
                if (Exit_Mode_Request == 1)
                    Exit_Mode_Request_Log = "Request exit from DisplayPort Mode (if in DisplayPort Mode)";

                // Bit 7 is reported as the plain strings HPD_Low or HPD_High.
                string HPD_State_Log = "HPD_Low";
                if (HPD_State == 1)
                    HPD_State_Log = "HPD_High";

                // Bit 8 reports whether an IRQ_HPD occurred since the last status message.
                string IRQ_HPD_Log = "No IRQ_HPD since last status message";
                if (IRQ_HPD == 1)
                    IRQ_HPD_Log = "IRQ_HPD";

                // Build Hex Log
                string DP_StatusVDO = "DP Status Update VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                // The description is "DP Status Update VDO: " followed by the 32-bit hex form of
                // the word.
                retData.PdoDesc = DP_StatusVDO;
                // Here the sentence goes in the text argument and the label argument is left
                // empty. Elements follow bit order from bit 0 upward.
                retData.ElementList.Add(new PDOElement(PDOEnum.DFPD_UFPD_Connected, DFPD_UFPD_Connected, DFPD_UFPD_Connected, DFPD_UFPD_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.Power_Low, Power_Low, Power_Low, Power_Low_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.Adaptor_Functionality_Enabled, Adaptor_Functionality_Enabled, Adaptor_Functionality_Enabled, Adaptor_Functionality_Enabled_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.Multi_Function_Preferred, Multi_Function_Preferred, Multi_Function_Preferred, Multi_Function_Preferred_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.USB_Config_Request, USB_Config_Request, USB_Config_Request, USB_Config_Request_log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.Exit_Mode_Request, Exit_Mode_Request, Exit_Mode_Request, Exit_Mode_Request_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.HPD_State, HPD_State, HPD_State, HPD_State_Log, ""));
                retData.ElementList.Add(new PDOElement(PDOEnum.IRQ_HPD, IRQ_HPD, IRQ_HPD, IRQ_HPD_Log, ""));
                // The reserved value spans bits 31:9, 23 bits under the 0x7FFFFF mask, so it can
                // be as large as 8388607. It is added last, with no text.
                retData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", ""));
            }
            catch (Exception ex)
            {
                // The exception is logged with the method-name prefix, and the record built so far
                // is returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HOST_ERROR, "GetVDM_DP_StatusUpdate()" + ex, DebLogIdentifierHost.NONE);
            }
            return retData;
        }

        #endregion Merge
        #endregion VDO
    }
}
