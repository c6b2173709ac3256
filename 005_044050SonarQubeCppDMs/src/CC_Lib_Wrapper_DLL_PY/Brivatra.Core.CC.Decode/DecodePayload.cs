/*
 * Decodes 32-bit USB Power Delivery data words into PDOData records: DisplayPort configure and
 * capability VDOs, battery status, alert, country info, Enter_USB and revision messages. Each
 * decoder keeps the raw word where it sets PdoRawData, masks and shifts fields out of the uint,
 * turns small codes into text through the lookup helpers further down, and appends PDOElement
 * entries in a fixed order. Those entries carry an enum tag, the raw field, a display value, a
 * description and a bit-range label. The helpers share no fields and can be called in any order.
 * Every method catches its own exceptions, logs them through FWAppObj.FWHost.WriteToDebugLogger,
 * and returns whatever it built before the failure instead of throwing.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace Brivatra.Core.CC.Decode
{
    public partial class DecodePayload
    { //new-2025-07-16
        /// <summary>
        /// Splits a DP configure VDO into six fields: bits 0-1, 2-5, 6-7, 8-15, 16-23 and 24-31. It
        /// returns one PDOData with one element per field, in ascending bit order. Example:
        /// 0x00000405 gives SelectConfiguration 1 ("UFP_U as DFP_D"), DisplayportSignaling 1 (DP
        /// v1.3), DFP_D pin byte 0x04 ("Select Pin Assignments: C ") and zero in every other field.
        /// </summary>
        private PDOData GetVDM_DP_Configure(uint uiPDO)
        {
            // The raw word is stored before the try block, so the caller still gets it back even
            // if decoding throws.
            PDOData PdoData = new PDOData("");
            PdoData.PdoRawData = uiPDO;
            try
            {
                // Bits 0-1 can only be 0 to 3, so the chain below covers every case; 0 keeps the
                // default USB text.
                uint SelectConfiguration = uiPDO & 3; // Bit 0 - 1
                uint DisplayportSignaling = (uiPDO >> 2) & 15;  // Bit 2 - 5
                uint Reserved = (uiPDO >> 6) & 3;   // Bit 6 - 7
                uint ConfigUFPUwithDFPDPinAssignments = (uiPDO >> 8) & 255; // Bit 8 - 15
                uint ConfigUFPUwithUFPDPinAssignments = (uiPDO >> 16) & 255; // Bit 16 - 23
                // The lowercase reserved holds the top byte and the capitalised Reserved holds
                // bits 6-7; both become separate PDOEnum.Reserved elements.
                uint reserved = (uiPDO >> 24) & 255;
                string selectConfigDesc = "Set configuration for USB";
                if (SelectConfiguration == 1) selectConfigDesc = "Set configuration for UFP_U as DFP_D";
                else if (SelectConfiguration == 2) selectConfigDesc = "Set configuration for UFP_U as UFP_D";
                else if (SelectConfiguration == 3) selectConfigDesc = "Reserved";

                // Only 0, 1 and 2 have their own text, so signaling values 3 to 15 all read
                // "Reserved".
                string displaySignalingDesc = "Reserved";
                if (DisplayportSignaling == 0) displaySignalingDesc = "Signaling unspecified";
                else if (DisplayportSignaling == 1) displaySignalingDesc = "Select DP v1.3 signaling rates and electrical settings";
                else if (DisplayportSignaling == 2) displaySignalingDesc = "Select Gen 2 signaling rates and electrical specifications";

                string configUFPUwithDFPDPinAssignmentsDesc = "Reserved";
                // A zero byte means deselect. Otherwise bits 0-5 are tested in turn and become
                // letters A-F, each followed by a space, so 0x0C reads "Select Pin Assignments: C
                // D ". A byte with only bits 6-7 set adds no letter, so the description stays
                // "Reserved".
                if (ConfigUFPUwithDFPDPinAssignments == 0)
                    configUFPUwithDFPDPinAssignmentsDesc = "Deselect DFP_D Pin Assignment";
                else
                {
                    string PinAssign = "";
                    if ((ConfigUFPUwithDFPDPinAssignments & 1) != 0)
                        PinAssign = PinAssign + "A ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 2) != 0)
                        PinAssign = PinAssign + "B ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 4) != 0)
                        PinAssign = PinAssign + "C ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 8) != 0)
                        PinAssign = PinAssign + "D ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 16) != 0)
                        PinAssign = PinAssign + "E ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 32) != 0)
                        PinAssign = PinAssign + "F ";
                    if (PinAssign != "")
                        configUFPUwithDFPDPinAssignmentsDesc = "Select Pin Assignments: " + PinAssign;
                }

                // Same letter mapping as the DFP_D byte above, applied to bits 16-23.
                string configUFPUwithUFPDPinAssignmentsDesc = "Reserved";
                if (ConfigUFPUwithUFPDPinAssignments == 0)
                    configUFPUwithUFPDPinAssignmentsDesc = "Deselect UFP_D Pin Assignment";
                else
                {
                    string PinAssign = "";
                    if ((ConfigUFPUwithUFPDPinAssignments & 1) != 0)
                        PinAssign = PinAssign + "A ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 2) != 0)
                        PinAssign = PinAssign + "B ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 4) != 0)
                        PinAssign = PinAssign + "C ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 8) != 0)
                        PinAssign = PinAssign + "D ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 16) != 0)
                        PinAssign = PinAssign + "E ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 32) != 0)
                        PinAssign = PinAssign + "F ";
                    if (PinAssign != "")
                        configUFPUwithUFPDPinAssignmentsDesc = "Select Pin Assignments: " + PinAssign;
                }
                // The header text comes from the full raw word, not from the decoded fields, so it
                // matches the input even when fields read "Reserved".
                string desc = "DP Configuration VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                PdoData.PdoDesc = desc;
                // The field value goes in as both the raw and the display value because nothing
                // here is scaled. The bit-range label is left empty, unlike the battery and alert
                // decoders, which pass one.
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Select_Config, SelectConfiguration, SelectConfiguration, selectConfigDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Displayport_Signaling, DisplayportSignaling, DisplayportSignaling, displaySignalingDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, ConfigUFPUwithDFPDPinAssignments, ConfigUFPUwithDFPDPinAssignments, configUFPUwithDFPDPinAssignmentsDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, ConfigUFPUwithUFPDPinAssignments, ConfigUFPUwithUFPDPinAssignments, configUFPUwithUFPDPinAssignmentsDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", ""));
            }
            catch (Exception ex)
            {
                // The exception text is logged and the partly filled PdoData is still returned, so
                // its element count can be below six.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetVDM_DP_StatusUpdate()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return PdoData;
        } 

        /// <summary>
        /// Decodes a DP capabilities VDO returned in a discover-mode response. Bits 0-1 are port
        /// capability, 2-5 signaling, bit 6 receptacle, bit 7 USB r2.0 signaling, 8-15 and 16-23
        /// pin assignment bytes, and 24-31 reserved. It returns seven elements in that bit order.
        /// </summary>
        private PDOData GetVDM_DP_Capabilities_InDiscoverModeResponse(uint uiPDO)
        {
            PDOData PdoData = new PDOData("");
            PdoData.PdoRawData = uiPDO;
            try
            {
                // Unlike the configure decoder, the low two bits here are a capability code, and 0
                // falls through to "Reserved".
                uint PortCapability = uiPDO & 3; // Bit 0 - 1
                uint DisplayportSignaling = (uiPDO >> 2) & 15; // Bit 2 - 5
                uint ReceptacleIndication = (uiPDO >> 6) & 1; // Bit 6
                uint USB_r2_Signaling = (uiPDO >> 7) & 1;   // Bit 7
                uint ConfigUFPUwithDFPDPinAssignments = (uiPDO >> 8) & 255; // Bit 8 - 15
                uint ConfigUFPUwithUFPDPinAssignments = (uiPDO >> 16) & 255; // Bit 16 - 23
                uint reserved = (uiPDO >> 24) & 255;
                
                string portCapabilityDesc = "Reserved";
                if (PortCapability == 1) portCapabilityDesc = "UFP_D-capable";
                else if (PortCapability == 2) portCapabilityDesc = "DFP_D-capable";
                else if (PortCapability == 3) portCapabilityDesc = "Both DFP_D and UFP_D-capable";

                #region DP Signaling capabilities
                  //https://www.usb.org/document-library/usb-type-c-alt-mode-displayport-specification-v21.zip
                  //number format Value
                  //00b Reserved
                  //01b Supports DP v1.3 signaling rates and electrical settings
                  //10b Supports Gen 2 signaling rates and electrical specifications
                  //11b Reserved
                string displaySignalingDesc = "";
                // The signaling field is treated as flags, not as one code, so bits 0 and 1 can
                // both apply. Value 3 gives both lines joined by "\n". A value with only bits 2-3
                // set adds nothing and ends up "Reserved".
                if ((DisplayportSignaling & 1) != 0)
                    displaySignalingDesc = displaySignalingDesc + "Supports DP v1.3 signaling rates and electrical settings\n";
                if ((DisplayportSignaling & 2) != 0)
                    displaySignalingDesc = displaySignalingDesc + "Supports Gen 2 signaling rates and electrical specifications";
                if (displaySignalingDesc == "")
                    displaySignalingDesc = "Reserved";
                #endregion

                // Bit 6 clear means a plug and bit 6 set means a receptacle.
                string receptacleIndicationDesc = "Type-C Plug";
                if (ReceptacleIndication != 0) receptacleIndicationDesc = "Type-C Receptacle";

                // The bit has inverted meaning: clear says USB r2.0 signaling may be needed on
                // A6-A7/B6-B7, set says it is not.
                string USB_r2_SignalingDesc = "USB r2.0 signaling may be required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";
                if (USB_r2_Signaling != 0) USB_r2_SignalingDesc = "USB r2.0 signaling is not required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";

                #region Config_UFPU_with_DFPD_Pin_Assignments
                //Config_UFPU_with_DFPD_Pin_Assignments: 
                // DFP_D pin assignments supported for USBPD operation, Bit  0 - A, 1 - B, 2 - C, 3 - D, 4 - E, 5 - F
                string configUFPUwithDFPDPinAssignmentsDesc = "Reserved";
                // A zero byte reports no support. Otherwise the same A-F letter walk as in the
                // configure decoder runs, but with "Supported" wording.
                if (ConfigUFPUwithDFPDPinAssignments == 0)
                    configUFPUwithDFPDPinAssignmentsDesc = "DFP_D pin assignments are not supported";
                else 
                {
                    string PinAssign = "";
                    if ((ConfigUFPUwithDFPDPinAssignments & 1) != 0)
                        PinAssign = PinAssign + "A ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 2) != 0)
                        PinAssign = PinAssign + "B ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 4) != 0)
                        PinAssign = PinAssign + "C ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 8) != 0)
                        PinAssign = PinAssign + "D ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 16) != 0)
                        PinAssign = PinAssign + "E ";
                    if ((ConfigUFPUwithDFPDPinAssignments & 32) != 0)
                        PinAssign = PinAssign + "F ";
                    if (PinAssign != "")
                        configUFPUwithDFPDPinAssignmentsDesc = "Supported Pin Assignments: " + PinAssign;                    
                }
                #endregion

                #region Config_DPU_with_USFPD_Pin_Assignments
                //Bit 16 - 23
                //Config_UFPU_with_UFPD_Pin_Assignments: // UFP_D pin assignments supported for USBPD operation, Bit  0 - A, 1 - B, 2 - C, 3 - D, 4 - E, 5 - F
                string configUFPUwithUFPDPinAssignmentsDesc = "Reserved";
                // Letter walk for the bits 16-23 byte; its result goes in the
                // Config_UFPU_with_UFPD_Pin_Assignments element.
                if (ConfigUFPUwithUFPDPinAssignments == 0)
                    configUFPUwithUFPDPinAssignmentsDesc = "DFP_D pin assignments are not supported";
                else
                {
                    string PinAssign = "";
                    if ((ConfigUFPUwithUFPDPinAssignments & 1) != 0)
                        PinAssign = PinAssign + "A ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 2) != 0)
                        PinAssign = PinAssign + "B ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 4) != 0)
                        PinAssign = PinAssign + "C ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 8) != 0)
                        PinAssign = PinAssign + "D ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 16) != 0)
                        PinAssign = PinAssign + "E ";
                    if ((ConfigUFPUwithUFPDPinAssignments & 32) != 0)
                        PinAssign = PinAssign + "F ";
                    if (PinAssign != "")
                        configUFPUwithUFPDPinAssignmentsDesc = "Supported Pin Assignments: " + PinAssign;
                }
                #endregion
                // Uses the same header text as the configure decoder, so only the element tags
                // tell the two record types apart.
                string desc = "DP Configuration VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                PdoData.PdoDesc = desc;
                // Port_Capability comes first here, where the configure record starts with
                // Select_Config; consumers that read by position see a different layout for the
                // two VDO types.
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Port_Capability, PortCapability, PortCapability, portCapabilityDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Displayport_Signaling, DisplayportSignaling, DisplayportSignaling, displaySignalingDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Receptacle_Indication, ReceptacleIndication, ReceptacleIndication, receptacleIndicationDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.USB_r2_Signaling, USB_r2_Signaling, USB_r2_Signaling, USB_r2_SignalingDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, ConfigUFPUwithDFPDPinAssignments, ConfigUFPUwithDFPDPinAssignments, configUFPUwithDFPDPinAssignmentsDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, ConfigUFPUwithUFPDPinAssignments, ConfigUFPUwithUFPDPinAssignments, configUFPUwithUFPDPinAssignmentsDesc, ""));
                PdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", ""));
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and the elements added so far are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetVDM_DP_StatusUpdate()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return PdoData;
        } //end new-2025-07-16 
        //new-2025-07-16 
        private PDOEnum GetSVIDEnum(int ind)
        {
            // Maps a zero-based index 0-11 to SVID1..SVID12. Any other index, negative or too
            // large, keeps the SVID1 default, so the result for index 0 looks the same as for an
            // out-of-range index.
            PDOEnum ret = PDOEnum.SVID1;
            try
            {
                if (ind == 0)
                    ret = PDOEnum.SVID1;
                else if (ind == 1)
                    ret = PDOEnum.SVID2;
                else if (ind == 2)
                    ret = PDOEnum.SVID3;
                else if (ind == 3)
                    ret = PDOEnum.SVID4;
                else if (ind == 4)
                    ret = PDOEnum.SVID5;
                else if (ind == 5)
                    ret = PDOEnum.SVID6;
                else if (ind == 6)
                    ret = PDOEnum.SVID7;
                else if (ind == 7)
                    ret = PDOEnum.SVID8;
                else if (ind == 8)
                    ret = PDOEnum.SVID9;
                else if (ind == 9)
                    ret = PDOEnum.SVID10;
                else if (ind == 10)
                    ret = PDOEnum.SVID11;
                else if (ind == 11)
                    ret = PDOEnum.SVID12;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetSVIDEnum()" + ex, DebLogIdentifierHost.APPLICATION);                
            }
            return ret;
        } //new-2025-07-16 

        private PDOEnum GetModeEnum(int ind)
        {
            // Maps a zero-based index 0-5 to Mode1..Mode6. Any other value falls back to Mode1 in
            // the same way as GetSVIDEnum.
            PDOEnum ret = PDOEnum.Mode1;
            try
            {
                if (ind == 0)
                    ret = PDOEnum.Mode1;
                else if (ind == 1)
                    ret = PDOEnum.Mode2;
                else if (ind == 2)
                    ret = PDOEnum.Mode3;
                else if (ind == 3)
                    ret = PDOEnum.Mode4;
                else if (ind == 4)
                    ret = PDOEnum.Mode5;
                else if (ind == 5)
                    ret = PDOEnum.Mode6;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetSVIDEnum()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return ret;
        }

        //Get SrcCapPDO PowerSupplyType
        private PowerSupplyType Get_Supplytype_PDOind(List<PDOData> PDOlst, uint pdoInd)
        {
            // pdoInd is one-based. An empty list, index 0, or an index past the end all return
            // Fixed without touching the list.
            PowerSupplyType pwrType = PowerSupplyType.Fixed;
            try
            {
                if (PDOlst.Count == 0) return pwrType;
                if (pdoInd == 0) return pwrType;
                if (pdoInd > PDOlst.Count) return pwrType;
                if (pdoInd > 0 && !(pdoInd > PDOlst.Count))
                {
                    // The one-based index is turned into a list position: pdoInd 2 reads
                    // PDOlst[1].
                    PDOData pdoData = PDOlst[(int)(pdoInd-1)];
                    // Any exception from the Supply_Type lookup or the conversion lands in the
                    // catch, which resets the result to Fixed.
                    PDOElement pdoElement = pdoData.GetPDOElement(PDOEnum.Supply_Type, "");
                    pwrType = CCDecodeHelper.GetSupplyType(pdoElement.ParamValue);
                }
            }
            catch (Exception ex)
            {
                pwrType = PowerSupplyType.Fixed;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "Get_Supplytype_PDOind()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return pwrType;
        }

        public string GetBatteryInfo(uint ind)
        {
            // Turns a two-bit battery status code into text. Values above 3 return the empty
            // string. The only caller shown passes bits 3:2 of the info byte, so it always gets
            // one of the four strings.
            string ret = "";
            try
            {
                if (ind == 0)
                    ret = "Battery_Charging";
                else if (ind == 1)
                    ret = "Battery_Discharging";
                else if (ind == 2)
                    ret = "Battery_Idle";
                else if (ind == 3)
                    ret = "Reserved";
            }
            catch (Exception ex)
            {
                // This uses the logger overload that takes the exception object, not a
                // concatenated string with an identifier.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> GetBatteryStatus() -> " , ex);
            }
            return ret;
        }

        public uint GetBatteriesBitField(uint val)
        {
            // Turns a one-hot nibble into a one-based bit position: 1→1, 2→2, 4→3, 8→4. Zero or
            // any value with more than one bit set, such as 3 or 0x0C, returns 0.
            uint ret = 0;
            try
            {               
                if (val == 1)
                    ret = 1;
                if (val == 2)
                    ret = 2;
                if (val == 4)
                    ret = 3;
                if (val == 8)
                    ret = 4;
            }
            catch (Exception ex)
            {
                ret = 0;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> GetBatteriesBitField() -> ", ex);
            }
            return ret;
        }


        /// <summary>
        /// Writes to desc only when the flag bit is nonzero and the field tag has a label;
        /// otherwise desc keeps its previous contents. Alert_PdoDataList calls this for alert bits
        /// 0 to 7 in ascending order on one shared string, so the highest set bit wins. Example:
        /// alert byte 0x14 sets OCP (bit 2) and then Operating Condition (bit 4), and the result is
        /// "Operating Condition".
        /// </summary>
        private void GetTypeOfAlertDescription(uint val, PDOEnum alertField, ref string desc)
        {
           
            try
            {
                string sAlertDescription = string.Empty;
                if (val != 0)
                {
                    // Both reserved bits share PDOEnum.Reserved, so bit 0 and bit 7 both produce
                    // "Reserved".
                    switch (alertField)
                    {
                        case PDOEnum.Reserved:
                            sAlertDescription = "Reserved";
                            break;
                        case PDOEnum.Battery_Status_Change:
                            sAlertDescription = "Battery Status Change";
                            break;
                        case PDOEnum.OCP_Event:
                            sAlertDescription = "OCP Event";
                            break;
                        case PDOEnum.OTP_Event:
                            sAlertDescription = "OTP Event";
                            break;
                        case PDOEnum.Operating_Condition:
                            sAlertDescription = "Operating Condition";
                            break;
                        case PDOEnum.Source_Inputs:
                            sAlertDescription = "Source Inputs";
                            break;
                        case PDOEnum.OVP_Event:
                            sAlertDescription = "OVP Event";
                            break;
                        default:
                            sAlertDescription = string.Empty;
                            break;
                    }
                }
                // The empty check is what leaves an earlier description in place when this flag is
                // clear.
                if (!string.IsNullOrEmpty(sAlertDescription))
                    desc = sAlertDescription;
                
            }
            catch (Exception ex)
            {                
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetTypeOfAlertDescription() -> ", ex);
            }
           
        }

        /// <summary>
        /// Turns a one-hot nibble into a battery name. Fixed batteries are numbered 0-3 and
        /// hot-swap batteries 4-7. Example: hot-swap nibble 0x4 gives "Battery 6". Zero, multi-bit
        /// values or any other tag give an empty string.
        /// </summary>
        private string GetBatteryDescription(uint val, PDOEnum batType)
        {
            string ret = string.Empty;
            try
            {                
                switch (batType)
                {
                    case PDOEnum.Fixed_Batteries:
                        switch (val)
                        {
                            case 1:
                                ret = "Battery 0";
                                break;
                            case 2:
                                ret = "Battery 1";
                                break;
                            case 4:
                                ret = "Battery 2";
                                break;
                            case 8:
                                ret = "Battery 3";
                                break;
                            default:
                                ret = "";
                                break;
                        }
                        break;
                    case PDOEnum.Hot_Swap_Batteries:
                        switch (val)
                        {
                            case 1:
                                ret = "Battery 4";
                                break;
                            case 2:
                                ret = "Battery 5";
                                break;
                            case 4:
                                ret = "Battery 6";
                                break;
                            case 8:
                                ret = "Battery 7";
                                break;
                            default:
                                ret = "";
                                break;
                        }
                        break;
                    default:
                        ret = "";
                        break;
                }
            }
            catch (Exception ex)
            {               
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "GetBatteryDescription() -> ", ex);
            }
            return ret;
        }
      
        /// <summary>
        /// Only the first word of the list is decoded; later words are ignored and an empty list
        /// gives an empty result. Layout: bits 31-16 battery capacity, 15-8 an info byte, 7-0
        /// reserved.
        /// </summary>
        List<PDOData> Battery_Status_PdoDataList(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    PDOData pdoData = new PDOData("");
                    pdoData.PdoRawData = pdoList[0];
                    uint Battery_Capacity_bitfield = (pdoList[0] >> 16) & 0xFFFF;
                    uint BS_Ref_Cur_bitfield = (pdoList[0] >> 8) & 0xFF;
                    uint Reserved_bitfieldInfo = pdoList[0] & 0xFF;
                    string BBSR_C_bitfieldStr = "[31:16]";
                    string BS_Ref_Cur_bitfieldStr = "[15:8]";
                    string Reserved_bitfieldStr = "[7:0]";
                    // The capacity field is scaled by 0.1 for the display value, so a raw 500
                    // shows as 50.0.
                    double percentVal = Battery_Capacity_bitfield * 0.1;
                    string batSOCUnknownStr = "";
                    // The all-ones value 0xFFFF is flagged "Battery SOC Unknown". Its scaled value
                    // (6553.5) is still stored, so consumers should check the description.
                    if (Battery_Capacity_bitfield == 0xFFFF) batSOCUnknownStr = "Battery SOC Unknown";
                    string Invalid_battery_RefDesc = "";
                    // Bit 0 of the info byte, which is bit 8 of the word.
                    uint Invalid_Battery_ref_bitfieldval = BS_Ref_Cur_bitfield & 1;
                    string Invalid_Battery_ref_bitfield = "[0]";
                    if (Invalid_Battery_ref_bitfieldval == 1) Invalid_battery_RefDesc = "Invalid_battery_Ref";
                    // This trace line is written on every decode, not only when the flag is set.
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : BatteryStatusPDO: -> " + Invalid_Battery_ref_bitfieldval.ToString() + "   " +  Invalid_battery_RefDesc , DebLogIdentifierHost.APPLICATION);

                    string Battery_is_PresentDesc = "";
                    // Bit 1 of the info byte, which is bit 9 of the word.
                    uint Battery_is_Present_bitfieldval = (BS_Ref_Cur_bitfield >> 1) & 1;
                    string Battery_is_Present_bitfield = "[1]";
                    if (Battery_is_Present_bitfieldval == 1) Battery_is_PresentDesc = "Battery_is_Present"; 

                    // Bits 2-3 of the info byte; the two-bit mask keeps the value in the 0-3 range
                    // that GetBatteryInfo names.
                    uint Battery_Status_Ref_bitfieldval = (BS_Ref_Cur_bitfield >> 2) & 3;
                    string Battery_Status_Ref_bitfield = "[3:2]";
                    string Battery_Status_RefDesc = GetBatteryInfo(Battery_Status_Ref_bitfieldval);

                    // The upper nibble of the info byte is kept as a reserved sub-field.
                    uint Reserved_bitfieldval = (BS_Ref_Cur_bitfield >> 4) & 15;
                    string Reserved_bitfield = "[7:4]";

                    // The whole info byte becomes one element with four sub-elements. Their bit
                    // labels ([0], [1], [3:2], [7:4]) count within that byte, while the top-level
                    // labels count within the 32-bit word.
                    PDOElement BatteryInfo_bitfield = new PDOElement(PDOEnum.BatteryInfo, BS_Ref_Cur_bitfield, BS_Ref_Cur_bitfield, "", BS_Ref_Cur_bitfieldStr);                    
                    BatteryInfo_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Invalid_Battery_ref, Invalid_Battery_ref_bitfieldval, Invalid_Battery_ref_bitfieldval, Invalid_battery_RefDesc, Invalid_Battery_ref_bitfield));
                    BatteryInfo_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Battery_is_Present, Battery_is_Present_bitfieldval, Battery_is_Present_bitfieldval, Battery_is_PresentDesc, Battery_is_Present_bitfield));
                    BatteryInfo_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Ref, Battery_Status_Ref_bitfieldval, Battery_Status_Ref_bitfieldval, Battery_Status_RefDesc, Battery_Status_Ref_bitfield));
                    BatteryInfo_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfieldval, Reserved_bitfieldval, "", Reserved_bitfield));

                    // The raw capacity goes in as the value and the 0.1-scaled double as the
                    // display value. The description stays empty unless the unknown marker was
                    // seen.
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Battery_Preset_Capacity, Battery_Capacity_bitfield, percentVal, batSOCUnknownStr, BBSR_C_bitfieldStr));                    
                    pdoData.ElementList.Add(BatteryInfo_bitfield);
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfieldInfo, Reserved_bitfieldInfo, "", Reserved_bitfieldStr));
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> Battery_Status_PdoDataList() -> ", ex);
            }
            return pdoDataList;
        }
        /// <summary>
        /// Decodes every word in the list, one PDOData each, unlike the battery status decoder.
        /// Layout: bits 31-24 alert-type flags, 23-20 fixed-battery nibble, 19-16 hot-swap nibble,
        /// 15-0 reserved.
        /// </summary>
        List<PDOData> Alert_PdoDataList(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdoData = new PDOData("");
                    pdoData.PdoRawData = pdoList[i];
                    uint Type_of_Alarm_bitfieldInfo = (pdoList[i] >> 24) & 0xFF;
                    uint Fixed_Batteries_bitfieldInfo = (pdoList[i] >> 20) & 0xF;
                    uint Hotswap_Batteries_bitfieldInfo = (pdoList[i] >> 16) & 0xF;
                    uint Reserved_bitfieldInfo = pdoList[i] & 0xFFFF;
                    string Type_of_Alarm_bitfieldStr = "[31:24]";
                    string Fixed_Batteries_bitfieldStr = "[23:20]";
                    string Hotswap_Batteries_bitfieldStr = "[19:16]";
                    string Reserved_bitfieldStr = "[15:0]";
                    // This string is shared by the eight GetTypeOfAlertDescription calls below. It
                    // stays empty when no alert bit is set.
                    string typeOfAlertDesc = string.Empty;
                    // Each alert bit is pulled out one at a time from bit 0 upward. The call order
                    // matters because each later set bit overwrites the description.
                    uint Reserved_bitfieldval = Type_of_Alarm_bitfieldInfo & 1;
                    GetTypeOfAlertDescription(Reserved_bitfieldval, PDOEnum.Reserved, ref typeOfAlertDesc);
                    
                    uint Battery_Status_Change_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 1) & 1;
                    GetTypeOfAlertDescription(Battery_Status_Change_bitfieldval, PDOEnum.Battery_Status_Change, ref typeOfAlertDesc);
                    
                    uint OCP_Event_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 2) & 1;
                    GetTypeOfAlertDescription(OCP_Event_bitfieldval, PDOEnum.OCP_Event, ref typeOfAlertDesc);

                    uint OTP_Event_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 3) & 1;
                    GetTypeOfAlertDescription(OTP_Event_bitfieldval, PDOEnum.OTP_Event, ref typeOfAlertDesc);

                    uint Operating_Condition_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 4) & 1;
                    GetTypeOfAlertDescription(Operating_Condition_bitfieldval, PDOEnum.Operating_Condition, ref typeOfAlertDesc);

                    uint Source_Inputs_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 5) & 1;
                    GetTypeOfAlertDescription(Source_Inputs_bitfieldval, PDOEnum.Source_Inputs, ref typeOfAlertDesc);

                    uint OVP_Event_bitfieldval = (Type_of_Alarm_bitfieldInfo >> 6) & 1;
                    GetTypeOfAlertDescription(OVP_Event_bitfieldval, PDOEnum.OVP_Event, ref typeOfAlertDesc);

                    uint Reserved_bitfield_1val = (Type_of_Alarm_bitfieldInfo >> 7) & 1;
                    GetTypeOfAlertDescription(Reserved_bitfield_1val, PDOEnum.Reserved, ref typeOfAlertDesc);

                    // These labels count bit positions within the alert byte and are used only for
                    // the sub-elements.
                    string Reserved_bitfieldvalStr_0 = "[0]";
                    string Reserved_bitfieldvalStr_1 = "[1]";
                    string Reserved_bitfieldvalStr_2 = "[2]";
                    string Reserved_bitfieldvalStr_3 = "[3]";
                    string Reserved_bitfieldvalStr_4 = "[4]";
                    string Reserved_bitfieldvalStr_5 = "[5]";
                    string Reserved_bitfieldvalStr_6 = "[6]";
                    string Reserved_bitfieldvalStr_7 = "[7]";

                    // The parent element holds the whole alert byte and the combined description.
                    // Each sub-element carries one flag with an empty description, so per-flag
                    // meaning comes from its enum tag.
                    PDOElement Type_of_Alarm_bitfield = new PDOElement(PDOEnum.Type_of_Alert, Type_of_Alarm_bitfieldInfo, Type_of_Alarm_bitfieldInfo, typeOfAlertDesc, Type_of_Alarm_bitfieldStr);
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfieldval, Reserved_bitfieldval, "", Reserved_bitfieldvalStr_0));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Change, Battery_Status_Change_bitfieldval, Battery_Status_Change_bitfieldval, "", Reserved_bitfieldvalStr_1));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, OCP_Event_bitfieldval, OCP_Event_bitfieldval, "", Reserved_bitfieldvalStr_2));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, OTP_Event_bitfieldval, OTP_Event_bitfieldval, "", Reserved_bitfieldvalStr_3));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Operating_Condition, Operating_Condition_bitfieldval, Operating_Condition_bitfieldval, "", Reserved_bitfieldvalStr_4));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Source_Inputs, Source_Inputs_bitfieldval, Source_Inputs_bitfieldval, "", Reserved_bitfieldvalStr_5));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, OVP_Event_bitfieldval, OVP_Event_bitfieldval, "", Reserved_bitfieldvalStr_6));
                    Type_of_Alarm_bitfield.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfield_1val, Reserved_bitfield_1val, "", Reserved_bitfieldvalStr_7));
                    
                    pdoData.ElementList.Add(Type_of_Alarm_bitfield);
                    // The raw nibble is the value, the one-based position from
                    // GetBatteriesBitField is the display value, and the description is the
                    // battery name. Example: nibble 0x2 gives display value 2 and "Battery 1". A
                    // nibble with several bits set gives 0 and an empty name.
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Fixed_Batteries_bitfieldInfo,GetBatteriesBitField(Fixed_Batteries_bitfieldInfo),GetBatteryDescription(Fixed_Batteries_bitfieldInfo, PDOEnum.Fixed_Batteries), Fixed_Batteries_bitfieldStr));
                    // Same encoding for hot-swap batteries: nibble 0x2 gives display value 2 and
                    // "Battery 5".
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, Hotswap_Batteries_bitfieldInfo, GetBatteriesBitField(Hotswap_Batteries_bitfieldInfo),GetBatteryDescription(Hotswap_Batteries_bitfieldInfo, PDOEnum.Hot_Swap_Batteries), Hotswap_Batteries_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfieldInfo, Reserved_bitfieldInfo, "", Reserved_bitfieldStr));
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                // On failure the records already added for earlier words are returned and later
                // words are not decoded.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> Alert_PdoDataList() -> ", ex);                
            }
            return pdoDataList;
        }

        /// <summary>
        /// Each word becomes two country-code bytes from bits 31-24 and 23-16, plus the low 16 bits
        /// as a reserved element.
        /// </summary>
        List<PDOData> Get_Country_Info(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdoData = new PDOData("");
                    uint Country_Code1_bitfieldInfo = (pdoList[i] >> 24) & 0xFF;
                    uint Country_Code2_bitfieldInfo = (pdoList[i] >> 16) & 0xFF;
                    // Despite its name, this variable holds the low half-word, which is stored as
                    // a Reserved element.
                    uint Country_Code3_bitfieldInfo = pdoList[i] & 0xFFFF;
                    string Country_Code1_bitfieldStr = "[31:24]";
                    string Country_Code2_bitfieldStr = "[23:16]";
                    string Reserved_bitfieldStr = "[15:0]";
                    // Both bytes use the same PDOEnum.Country_Code tag, so a consumer needs their
                    // order or their bit labels to tell the first from the second.
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Country_Code, Country_Code1_bitfieldInfo, Country_Code1_bitfieldInfo, "", Country_Code1_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Country_Code, Country_Code2_bitfieldInfo, Country_Code2_bitfieldInfo, "", Country_Code2_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Country_Code3_bitfieldInfo, Country_Code3_bitfieldInfo, "", Reserved_bitfieldStr));
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> Get_Country_Info() -> ", ex);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Decodes only the first word. It yields fourteen elements in descending bit order, from
        /// bit 31 down to bits 12:0; an empty list gives an empty result.
        /// </summary>
        List<PDOData> Get_Enter_USB(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    PDOData pdoData = new PDOData("");
                    string Reserved_bitfieldStr = "[31]";
                    // Single-bit fields are shifted down and masked with 1, so each is 0 or 1.
                    uint Reserved_val_31 = (pdoList[0] >> 31) & 1;

                    string USBModeBitfieldStr = "[30:28]";
                    // The three-bit mode can be 0 to 7. USBMode names only 0-3 and returns an
                    // empty string for 4-7.
                    uint USBMode_bitfield = (pdoList[0] >> 28) & 0x7;

                    string Reserved_bitfieldStr_2 = "[27]";
                    uint Reserved_val_2 = (pdoList[0] >> 27) & 1;

                    string USB4_DRD_bitfieldStr = "[26]";
                    uint USB4_DRD_val_26 = (pdoList[0] >> 26) & 1;

                    string USB3_DRD_bitfieldStr = "[25]";
                    uint USB3_DRD_val_25 = (pdoList[0] >> 25) & 1;

                    string Reserved_bitfieldStr_24 = "[24]";
                    uint Reserved_val_24 = (pdoList[0] >> 24) & 1;

                    string CableSpeedBitfieldStr = "[23:21]";
                    // The three-bit cable speed goes to CableSpeed, which names 0-3 and reports
                    // 4-7 as "Reserved".
                    uint CableSpeed_bitfield_23_21 = (pdoList[0] >> 21) & 0x7;

                    string CableTypeBitfieldStr = "[20:19]";
                    // The two-bit cable type and current fields cover exactly the four cases their
                    // lookup helpers list.
                    uint CableType_bitfield = (pdoList[0] >> 19) & 3;

                    string CableCurrentBitfieldStr = "[18:17]";
                    uint CableCurrent_bitfield = (pdoList[0] >> 17) & 3;

                    string PCIeSupportBitfieldStr = "[16]";
                    uint PCIeSupport_val_16 = (pdoList[0] >> 16) & 1;

                    string DPSupportBitfieldStr = "[15]";
                    uint DPSupport_val_15 = (pdoList[0] >> 15) & 1;

                    string TBTSupportBitfieldStr = "[14]";
                    uint TBTSupport_val_14 = (pdoList[0] >> 14) & 1;

                    string HostSupportBitfieldStr = "[13]";
                    uint HostSupport_val_13 = (pdoList[0] >> 13) & 1;

                    string ReservedBitfieldStr_13_0 = "[12:0]";
                    // The mask 0x1FFF keeps the low 13 bits, matching the "[12:0]" label.
                    uint Reserved_13_0 = pdoList[0] & 0x1FFF;

                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_val_31, Reserved_val_31, "", Reserved_bitfieldStr));
                    // The ?? "" keeps the description non-null whatever the lookup helper returns.
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Mode, USBMode_bitfield, USBMode_bitfield, USBMode(USBMode_bitfield) ?? "", USBModeBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_val_2, Reserved_val_2, "", Reserved_bitfieldStr_2));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.USB4_DRD, USB4_DRD_val_26, USB4_DRD_val_26, "", USB4_DRD_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.USB3_DRD, USB3_DRD_val_25, USB3_DRD_val_25, "", USB3_DRD_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_val_24, Reserved_val_24, "", Reserved_bitfieldStr_24));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Cable_Speed, CableSpeed_bitfield_23_21, CableSpeed_bitfield_23_21, CableSpeed(CableSpeed_bitfield_23_21) ?? "", CableSpeedBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Cable_Type, CableType_bitfield, CableType_bitfield, CableType(CableType_bitfield) ?? "", CableTypeBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Cable_Current, CableCurrent_bitfield, CableCurrent_bitfield, CableCurrent(CableCurrent_bitfield) ?? "", CableCurrentBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.PCIe_Support, PCIeSupport_val_16, PCIeSupport_val_16, "", PCIeSupportBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.DP_Support, DPSupport_val_15, DPSupport_val_15, "", DPSupportBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.TBT_Support, TBTSupport_val_14, TBTSupport_val_14, "", TBTSupportBitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Host_Support, HostSupport_val_13, HostSupport_val_13, "", HostSupportBitfieldStr));                    
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_13_0, Reserved_13_0, "", ReservedBitfieldStr_13_0));
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "BeltaRex : CCDecodeHelper -> Get_Enter_USB() -> ", ex);                
            }
            return pdoDataList;
        }

        /// <summary>
        /// Each word becomes four nibbles read from the top, then the low 16 bits as reserved.
        /// Example: 0x31100000 gives revision 3.1 and version 1.0.
        /// </summary>
        List<PDOData> Revision_Message(List<uint> pdoList)
        {
            List<PDOData> pdoDataList = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdoData = new PDOData("");
                    uint val = pdoList[i];
                    uint Revision_Major_bitfieldInfo = (val >> 28) & 0xF;
                    uint Revision_Minor_bitfieldInfo = (val >> 24) & 0xF;
                    uint Version_Major_bitfieldInfo = (val >> 20) & 0xF;
                    uint Version_Minor_bitfieldInfo = (val >> 16) & 0xF;
                    uint Reserved_bitfieldInfo = val & 0xFFFF;
                    string Revision_Major_bitfieldStr = "[31:28]";
                    string Revision_Minor_bitfieldStr = "[27:24]";
                    string Version_Major_bitfieldStr = "[23:20]";
                    string Version_Minor_bitfieldStr = "[19:16]";
                    string Reserved_bitfieldStr = "[15:0]";
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Revision_Major, Revision_Major_bitfieldInfo, Revision_Major_bitfieldInfo, "", Revision_Major_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Revison_Minor, Revision_Minor_bitfieldInfo, Revision_Minor_bitfieldInfo, "", Revision_Minor_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Version_Major, Version_Major_bitfieldInfo, Version_Major_bitfieldInfo, "", Version_Major_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Version_Minor, Version_Minor_bitfieldInfo, Version_Minor_bitfieldInfo, "", Version_Minor_bitfieldStr));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_bitfieldInfo, Reserved_bitfieldInfo, "", Reserved_bitfieldStr));
                    pdoDataList.Add(pdoData);
                }
            }
            catch (Exception)
            {
                // The exception is dropped and an empty message is logged. Records decoded before
                // the failure are still returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TraceLogger, "" , DebLogIdentifierHost.APPLICATION);
            }
            return pdoDataList;
        }

        /// <summary>
        /// Turns cable speed codes 0-3 into text and every other value into "Reserved".
        /// </summary>
        public string CableSpeed(uint ind)//new-3-3-2024.02.
        {
            string ret = "";
            try
            {
                if (ind == 0)
                    ret = "[USB 2.0] only, no SuperSpeed support";
                else if (ind == 1)
                    ret = "[USB 3.2] Gen1";
                else if (ind == 2)
                    ret = "[USB 3.2] Gen2 and[USB4] Gen2";
                else if (ind == 3)
                    ret = "[USB4] Gen3";
                else ret = "Reserved";

            }
            catch (Exception ex)
            {
                // These lookup helpers log at NonTraceLogger level, while the decoders above use
                // TraceLogger.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.NonTraceLogger, "CableSpeed()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return ret;
        }//end new-3-3-2024.02.
        /// <summary>
        /// Has no final else, so values above 3 return the empty string, not "Reserved" as in
        /// CableSpeed and CableType.
        /// </summary>
        public string USBMode(uint ind)//new-3-3-2024.02.
        {
            string ret = "";
            try
            {
                if (ind == 0)
                    ret = "[USB 2.0]";
                else if (ind == 1)
                    ret = "[USB 3.2]";
                else if (ind == 2)
                    ret = "[USB 4]";
                else if (ind == 3)
                    ret = "Reserved";

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.NonTraceLogger, "USBMode()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return ret;
        }//end new-3-3-2024.02.
        /// <summary>
        /// Get_Enter_USB passes a two-bit field, so only the four listed cable types arise from
        /// that caller.
        /// </summary>
        public string CableType(uint ind)//new-3-3-2024.02.
        {
            string ret = "";
            try
            {
                if (ind == 0)
                    ret = "Passive";
                else if (ind == 1)
                    ret = "Active Re-timer";
                else if (ind == 2)
                    ret = "Active Re-driver";
                else if (ind == 3)
                    ret = "Optically Isolated";
                else ret = "Reserved";
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.NonTraceLogger, "CableType()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return ret;
        }//end new-3-3-2024.02.
        /// <summary>
        /// Code 0 means no VBUS, 2 is 3A and 3 is 5A. Code 1 and anything above 3 read "Reserved".
        /// </summary>
        public string CableCurrent(uint ind)//new-3-3-2024.02.
        {
            string ret = "";
            try
            {
                if (ind == 0)
                    ret = "VBUS is not supported";
                else if (ind == 1)
                    ret = "Reserved";
                else if (ind == 2)
                    ret = "3A";
                else if (ind == 3)
                    ret = "5A";
                else ret = "Reserved";
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.NonTraceLogger, "CableCurrent()" + ex, DebLogIdentifierHost.APPLICATION);
            }
            return ret;
        }//end new-3-3-2024.02.
    }
}
