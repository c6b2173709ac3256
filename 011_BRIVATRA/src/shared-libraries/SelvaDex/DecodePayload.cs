/*
 * Turns raw 32-bit USB Power Delivery words (DisplayPort capability VDO, Battery Status, Alert,
 * Country Info, Enter_USB and Revision payloads) into PDOData records that hold labelled fields.
 * Each decoder shifts and masks fields out of a uint. It pairs each value with a readable
 * description and, in most decoders, a bit-range label such as "[31:16]", then appends PDOElement
 * entries in a fixed order, sometimes nesting per-bit sub-elements under a parent. Small lookup
 * helpers map field values or zero-based indexes to PDOEnum members or text. Each method catches
 * exceptions, logs them through FWAppObj.FWHost, and returns whatever it had built so far instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// This message has a 32-bit Discover Mode VDO response providing this
        /// Port’s DisplayPort ID-specific capabilities.
        /// This information is returned if the DisplayPort object has been identified
        /// and the Alternate Mode has been successfully entered.
        /// </summary>
        private PDOData GetVDM_DP_Capabilities_InDiscoverModeResponse(uint uiPDO)
        {
            // The result is created outside the try, so a failure part-way through still returns a
            // PDOData holding the raw word and any elements added before the exception.
            PDOData oData = new PDOData("");
            oData.PdoRawData = uiPDO;
            try
            {
                // Field layout as decoded here: bits 1:0 port capability, 5:2 signaling, 6
                // receptacle, 7 USB r2.0 signaling, 15:8 and 23:16 pin-assignment masks, 31:24
                // reserved. For example, 0x00000C05 gives capability 1, signaling (0xC05>>2)&0xF =
                // 1, receptacle 0, USB bit 0 and first pin mask 0x0C.
                uint pCapability = (uiPDO & (0x03));
                uint singALingRate = (uiPDO >> 2) & (0x0F);
                uint receptacleIndication = (uiPDO >> 6) & (0x01);
                uint valAssertionForUSBr2Dot0 = (uiPDO >> 7) & (0x01);
                uint configPinAssignmentsSupport = (uiPDO >> 8) & (0xFF);
                uint ufpsuPinAssignmentsSupport = (uiPDO >> 16) & (0xFF);
                uint resPinAssignment = (uiPDO >> 24) & (0xFF);


                // The masked value can only be 0 to 3. Zero keeps "Reserved", and 1, 2 and 3 each
                // replace it with a capability text.
                string pCapabilityBitDesc = "Reserved";
                if (pCapability == 1)
                {
                    pCapabilityBitDesc = "UFP_D-capable";
                }
                else if (pCapability == 2)
                {
                    pCapabilityBitDesc = "DFP_D-capable";
                }
                else if (pCapability == 3)
                {
                    pCapabilityBitDesc = "Both DFP_D and UFP_D-capable";
                }


                // Only bits 0 and 1 of the 4-bit field produce text. When both are set, the two
                // phrases are joined by a newline. If only bits 2 or 3 are set, or none are, the
                // text ends up empty and falls back to "Reserved".
                string singALingRateBitDesc = "";
                if ((singALingRate&0x01) != 0)
                {
                    singALingRateBitDesc = "Supports DP v1.3 signaling rates and electrical settings\n";
                }
                if ((singALingRate & 0x02) != 0)
                {
                    singALingRateBitDesc += "Supports Gen 2 signaling rates and electrical specifications";
                }
                if (singALingRateBitDesc == "")
                {
                    singALingRateBitDesc = "Reserved";
                }

                // A clear bit 6 leaves the plug text, and a set bit switches it to receptacle.
                string receptacleIndicationBitDesc = "Type-C Plug";
                if (receptacleIndication != 0)
                {
                    receptacleIndicationBitDesc = "Type-C Receptacle";
                }

                // The default text stands for a clear bit 7. A set bit replaces it with the "not
                // required" wording.
                string valAssertionForUSBr2Dot0BitDesc = "USB r2.0 signaling may be required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";
                if (valAssertionForUSBr2Dot0 != 0)
                {
                    valAssertionForUSBr2Dot0BitDesc = "USB r2.0 signaling is not required on A6 – A7 or B6 – B7 while in DisplayPort Configuration";
                }

                // A zero mask gets its own text. A nonzero mask whose only set bits are 6 or 7
                // keeps "Reserved", because no letter is appended and pinNames stays empty.
                string configPinAssignmentsSupportBitDesc = "Reserved";
                if (configPinAssignmentsSupport == 0)
                {
                    configPinAssignmentsSupportBitDesc = "DFP_D pin assignments are not supported";
                }
                else
                {
                    // Letters are appended in bit order A (bit 0) to F (bit 5), each followed by a
                    // space, so the text keeps a trailing space. For mask 0x0C this gives
                    // "Supported Pin Assignments: C D ".
                    string pinNames = "";
                    if ((configPinAssignmentsSupport & 0x01) != 0)
                    {
                        pinNames += "A ";
                    }
                    if ((configPinAssignmentsSupport & 0x02) != 0)
                    {
                        pinNames += "B ";
                    }
                    if ((configPinAssignmentsSupport & 0x04) != 0)
                    {
                        pinNames += "C ";
                    }
                    if ((configPinAssignmentsSupport & 0x08) != 0)
                    {
                        pinNames += "D ";
                    }
                    if ((configPinAssignmentsSupport & 0x10) != 0)
                    {
                        pinNames += "E ";
                    }
                    if ((configPinAssignmentsSupport & 0x20) != 0)
                    {
                        pinNames += "F ";
                    }
                    if(pinNames != "")
                    {
                        configPinAssignmentsSupportBitDesc = "Supported Pin Assignments: "+ pinNames;
                    }
                }


                // Bits 23:16 get the same zero, letter and fallback handling as the first pin
                // mask, so a value of 0x01 yields "Supported Pin Assignments: A ".
                string ufpsuPinAssignmentsSupportBitDesc = "Reserved";
                if (ufpsuPinAssignmentsSupport == 0)
                {
                    ufpsuPinAssignmentsSupportBitDesc = "DFP_D pin assignments are not supported";
                }
                else
                {
                    string pinNames = "";
                    if ((ufpsuPinAssignmentsSupport & 0x01) != 0)
                    {
                        pinNames += "A ";
                    }
                    if ((ufpsuPinAssignmentsSupport & 0x02) != 0)
                    {
                        pinNames += "B ";
                    }
                    if ((ufpsuPinAssignmentsSupport & 0x04) != 0)
                    {
                        pinNames += "C ";
                    }
                    if ((ufpsuPinAssignmentsSupport & 0x08) != 0)
                    {
                        pinNames += "D ";
                    }
                    if ((ufpsuPinAssignmentsSupport & 0x10) != 0)
                    {
                        pinNames += "E ";
                    }
                    if ((ufpsuPinAssignmentsSupport & 0x20) != 0)
                    {
                        pinNames += "F ";
                    }
                    if (pinNames != "")
                    {
                        ufpsuPinAssignmentsSupportBitDesc = "Supported Pin Assignments: " + pinNames;
                    }
                }

                // The header shows the whole word as hex through UsbPDHelper.GetHexString with a
                // width argument of 32.
                string pdoDesc = "DP Configuration VDO: " + UsbPDHelper.GetHexString(uiPDO, 32);
                oData.PdoDesc = pdoDesc;
                // The seven elements are added in bit order from the lowest field up. Each carries
                // the masked value both as uint and as double, with empty strings and 0 for the
                // remaining constructor arguments.
                oData.ElementList.Add(new PDOElement(PDOEnum.Port_Capability, pCapability, (double)pCapability, pCapabilityBitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.Displayport_Signaling, singALingRate, (double)singALingRate, singALingRateBitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.Receptacle_Indication, receptacleIndication, (double)receptacleIndication, receptacleIndicationBitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.USB_r2_Signaling, valAssertionForUSBr2Dot0, (double)valAssertionForUSBr2Dot0, valAssertionForUSBr2Dot0BitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_DFPD_Pin_Assignments, configPinAssignmentsSupport, (double)configPinAssignmentsSupport, configPinAssignmentsSupportBitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.Config_UFPU_with_UFPD_Pin_Assignments, ufpsuPinAssignmentsSupport, (double)ufpsuPinAssignmentsSupport, ufpsuPinAssignmentsSupportBitDesc, "", 0));
                oData.ElementList.Add(new PDOElement(PDOEnum.Reserved, resPinAssignment, (double)resPinAssignment, "", "", 0));
            }
            catch (Exception ex)
            {
                // Any exception is logged at Error level, and the partly filled oData below is
                // still returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetVDM_DP_StatusUpdate() -> ", ex);
            }
            return oData;
        }

        /// <summary>
        /// Maps a zero-based index 0 to 11 onto SVID1 to SVID12. Any other index, including
        /// negative ones, returns the SVID1 default, so callers cannot tell an out-of-range index
        /// from 0.
        /// </summary>
        private PDOEnum GetSVIDEnum(int ind)
        {
            PDOEnum iRetPDO = PDOEnum.SVID1;
            try
            {
                if (ind == 0)
                {
                    iRetPDO = PDOEnum.SVID1;
                }
                else if (ind == 1)
                {
                    iRetPDO = PDOEnum.SVID2;
                }
                else if (ind == 2)
                {
                    iRetPDO = PDOEnum.SVID3;
                }
                else if (ind == 3)
                {
                    iRetPDO = PDOEnum.SVID4;
                }
                else if (ind == 4)
                {
                    iRetPDO = PDOEnum.SVID5;
                }
                else if (ind == 5)
                {
                    iRetPDO = PDOEnum.SVID6;
                }
                else if (ind == 6)
                {
                    iRetPDO = PDOEnum.SVID7;
                }
                else if (ind == 7)
                {
                    iRetPDO = PDOEnum.SVID8;
                }
                else if (ind == 8)
                {
                    iRetPDO = PDOEnum.SVID9;
                }
                else if (ind == 9)
                {
                    iRetPDO = PDOEnum.SVID10;
                }
                else if (ind == 10)
                {
                    iRetPDO = PDOEnum.SVID11;
                }
                else if (ind == 11)
                {
                    iRetPDO = PDOEnum.SVID12;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", ex);
            }
            return iRetPDO;
        }
        /// <summary>
        /// Maps a zero-based index 0 to 5 onto Mode1 to Mode6. Every other index returns the Mode1
        /// default.
        /// </summary>
        private PDOEnum GetModeEnum(int ind)
        {
            PDOEnum iRetPDO = PDOEnum.Mode1;
            try
            {
                if (ind == 0)
                {
                    iRetPDO = PDOEnum.Mode1;
                }
                else if (ind == 1)
                {
                    iRetPDO = PDOEnum.Mode2;
                }
                else if (ind == 2)
                {
                    iRetPDO = PDOEnum.Mode3;
                }
                else if (ind == 3)
                {
                    iRetPDO = PDOEnum.Mode4;
                }
                else if (ind == 4)
                {
                    iRetPDO = PDOEnum.Mode5;
                }
                else if (ind == 5)
                {
                    iRetPDO = PDOEnum.Mode6;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", ex);
            }
            return iRetPDO;
        }

        /// <summary>
        /// pdoInd is one-based: index 2 reads PDOlst[1]. An empty list, index 0 or an index past
        /// Count returns PowerSupplyType.Fixed. A valid index reads that entry's Supply_Type
        /// element through GetPDOElement and converts its ParamValue with
        /// UsbPDHelper.GetSupplyType.
        /// </summary>
        private PowerSupplyType Get_Supplytype_PDOind(List<PDOData> PDOlst, uint pdoInd)
        {
            PowerSupplyType sType = PowerSupplyType.Fixed;
            try
            {
                if (PDOlst.Count == 0)
                    return sType;

                if (pdoInd == 0)
                    return sType;

                if (pdoInd > PDOlst.Count)
                    return sType;

                if ((pdoInd > 0) && (pdoInd <= PDOlst.Count))
                {
                    PDOData oData = PDOlst[(int)pdoInd - 1];
                    PDOElement supplyType = oData.GetPDOElement(PDOEnum.Supply_Type, "");
                    sType = UsbPDHelper.GetSupplyType(supplyType.ParamValue);
                }

            }
            catch (Exception ex)
            {
                // Any exception, for example a null list failing at Count, also yields Fixed, so
                // callers always get a usable supply type.
                sType = PowerSupplyType.Fixed;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetSVIDEnum() -> ", ex);
            }
            return sType;
        }

        //Battery Status-Change Alert descriptions    
        public string GetBatteryInfo(uint ind)
        {
            string desc = "";
            try
            {
                if (ind == 0)
                {
                    desc = "Battery_Charging";
                }
                else if (ind == 1)
                {
                    desc = "Battery_Discharging";
                }
                else if (ind == 2)
                {
                    desc = "Battery_Idle";
                }
                else if (ind == 3)
                {
                    desc = "Reserved";
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetBatteryStatus() -> ", ex);
            }
            return desc;
        }

        //TYPE of Battery    
        public uint GetBatteriesBitField(uint val)
        {
            uint retVal = 0;
            try
            {
                if(val == 1)
                    retVal = 1;

                if (val == 2)
                    retVal = 2;

                if (val == 4)
                    retVal = 3;

                if (val == 8)
                    retVal = 4;
            }
            catch (Exception ex)
            {
                retVal = 0;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> GetBatteriesBitField() -> ", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Writes to desc only when val is nonzero and the field has a known label, so unset bits
        /// leave the earlier text alone. Alert_PdoDataList calls it for bits 0 to 7 in order, so
        /// the highest set bit wins. For type byte 0x06, "Battery Status Change" is written and
        /// then overwritten by "OCP Event".
        /// </summary>
        private void GetTypeOfAlertDescription(uint val, PDOEnum alertField, ref string desc)
        {
            try
            {
                string retVal = string.Empty;
                if (val != 0)
                {
                    switch (alertField)
                    {
                        case PDOEnum.Reserved:
                            retVal = "Reserved";
                            break;
                        case PDOEnum.Battery_Status_Change:
                            retVal = "Battery Status Change";
                            break;
                        case PDOEnum.OCP_Event:
                            retVal = "OCP Event";
                            break;
                        case PDOEnum.OTP_Event:
                            retVal = "OTP Event";
                            break;
                        case PDOEnum.Operating_Condition:
                            retVal = "Operating Condition";
                            break;
                        case PDOEnum.Source_Inputs:
                            retVal = "Source Inputs";
                            break;
                        case PDOEnum.OVP_Event:
                            retVal = "OVP Event";
                            break;
                        case PDOEnum.Extended_Alert_Event:
                            retVal = "Extended Alert Event";
                            break;
                        default:
                            retVal = string.Empty;
                            break;

                    }
                }
                if (!string.IsNullOrEmpty(retVal))
                    desc = retVal;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetTypeOfAlertDescription() -> ", ex);
            }

        }

        /// <summary>
        /// Names a single battery from a one-hot nibble. Fixed batteries map 1, 2, 4, 8 to Battery
        /// 0 to 3, and hot-swap batteries map the same values to Battery 4 to 7. Zero, multi-bit
        /// masks or any other field give an empty string.
        /// </summary>
        private string GetBatteryDescription(uint val, PDOEnum batType)
        {

            string retVal = string.Empty;
            try
            {
                switch (batType)
                {
                    case PDOEnum.Fixed_Batteries:
                        switch (val)
                        {
                            case 1:
                                retVal = "Battery 0"; break;
                            case 2:
                                retVal = "Battery 1"; break;
                            case 4:
                                retVal = "Battery 2"; break;
                            case 8:
                                retVal = "Battery 3"; break;

                            default:
                                retVal = ""; break;
                        }
                        break;
                    case PDOEnum.Hot_Swap_Batteries:
                        switch (val)
                        {
                            case 1:
                                retVal = "Battery 4"; break;
                            case 2:
                                retVal = "Battery 5"; break;
                            case 4:
                                retVal = "Battery 6"; break;
                            case 8:
                                retVal = "Battery 7"; break;

                            default:
                                retVal = ""; break;
                        }
                        break;


                    default:
                        retVal = ""; break;
                }


            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetBatteryDescription() -> ", ex);
            }
            return retVal;
        }



        //" Battery Status "
        private List<PDOData> Battery_Status_PdoDataList(List<uint> pdoList)
        {
            // An empty list returns an empty result. Only the first word is decoded, and any
            // further words are ignored, so the result holds at most one PDOData.
            List<PDOData> retVal = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    PDOData oPDO = new PDOData("");
                    oPDO.PdoRawData = pdoList[0];

                    // Layout as decoded: bits 31:16 capacity, 15:8 battery info flags, 7:0
                    // reserved.
                    uint iBits0 = (pdoList[0] >> (16)) & (0xFFFF);
                    uint iBits1 = (pdoList[0] >> (8)) & (0xFF);
                    uint iBits2 = (pdoList[0]) & (0xFF);

                    string sBits0 = "[31:16]";
                    string sBits1 = "[15:8]";
                    string sBits2 = "[7:0]";

                    // Capacity is scaled by 0.1, so a raw 500 (0x01F4) becomes 50.0. The raw value
                    // 65535 gets the "SOC Unknown" text, but its scaled value 6553.5 is still
                    // stored.
                    double iPresetCapacity = iBits0 * 0.1;
                    string sPresetCapacity = "";
                    if (iBits0 == 65535)
                    {
                        sPresetCapacity = "Battery SOC Unknown";
                    }


                    uint iInvalidBatteryRef = (iBits1 & (0x01));
                    string sInvalidBatteryRefBitDesc = "[0]";
                    string sInvalidBatteryRef = "";
                    if (iInvalidBatteryRef == 1)
                    {
                        sInvalidBatteryRef = "Invalid_battery_Ref";
                    }

                    // Writes the decoded invalid-reference bit and its text to the debug log on
                    // every decode, at Error level under the UsbPDHost identifier.
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : BatteryStatusPDO: -> " + iInvalidBatteryRef.ToString() + "   " + sInvalidBatteryRef, DebLogIdentifierHost.UsbPDHost);

                    uint iBatteryPresence = ((iBits1 >> (1)) & (0x01));
                    string sBatteryPresenceBitDesc = "[1]";
                    string sBatteryPresence = "";
                    if (iBatteryPresence == 1)
                    {
                        sBatteryPresence = "Battery_is_Present";
                    }


                    // Bits 3:2 of the info byte are the status. Masking with 0x03 keeps the value
                    // within GetBatteryInfo's 0 to 3 range.
                    uint iBatteryStatus = ((iBits1 >> (2)) & (0x03));
                    string sBatteryStatusBitDesc = "[3:2]";
                    string sBatteryStatus = GetBatteryInfo(iBatteryStatus);

                    uint iReserved0 = ((iBits1 >> (4)) & (0x0F));
                    string sReserved0BitDesc = "[7:4]";

                    // The parent element carries the whole info byte. The four sub-elements added
                    // next split it into bit 0, bit 1, bits 3:2 and bits 7:4, each with its own
                    // bit label.
                    PDOElement oPDOElement0 = new PDOElement(PDOEnum.BatteryInfo, iBits1, iBits1, "", sBits1);

                    #region "Sublist[Battery_Status]"                                        
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Invalid_Battery_ref, iInvalidBatteryRef, iInvalidBatteryRef, sInvalidBatteryRef, sInvalidBatteryRefBitDesc));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Battery_is_Present, iBatteryPresence, iBatteryPresence, sBatteryPresence, sBatteryPresenceBitDesc));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Ref, iBatteryStatus, iBatteryStatus, sBatteryStatus, sBatteryStatusBitDesc));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Reserved, iReserved0, iReserved0, "", sReserved0BitDesc));

                    #endregion
                    // Elements are added from the high field down: capacity, the info byte with
                    // its sub-list, then the reserved low byte.
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Battery_Preset_Capacity, iBits0, iPresetCapacity, sPresetCapacity, sBits0));
                    oPDO.ElementList.Add(oPDOElement0);
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits2, iBits2, "", sBits2));

                    retVal.Add(oPDO);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> Battery_Status_PdoDataList() -> ", ex);
            }
            return retVal;
        }

        //" Alert Message "
        private List<PDOData> Alert_PdoDataList(List<uint> pdoList)
        {
            // Each word is decoded on its own into one PDOData. An exception ends the loop, and
            // the records already decoded are still returned.
            List<PDOData> retVal = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData oPDO = new PDOData("");
                    oPDO.PdoRawData = pdoList[i];

                    // Layout as decoded: bits 31:24 alert-type flags, 23:20 fixed-battery nibble,
                    // 19:16 hot-swap nibble, 15:4 reserved, 3:0 extended alert event type.
                    uint iBits0 = (pdoList[i] >> (24)) & (0xFF);
                    uint iBits1 = (pdoList[i] >> (20)) & (0x0F);
                    uint iBits2 = (pdoList[i] >> (16)) & (0x0F);
                    uint iBits3 = (pdoList[i] >> (4)) & (0xFFF);
                    uint iBits4 = (pdoList[i]) & (0x0F);

                    string sBits0 = "[31:24]";
                    string sBits1 = "[23:20]";
                    string sBits2 = "[19:16]";
                    string sBits3 = "[15:4]";
                    string sBits4 = "[3:0]";


                    // Starts empty and is updated by reference once for each alert-type bit, so a
                    // type byte of zero leaves the parent element's description empty.
                    string typeOfEventAlertDesc = string.Empty;

                    uint AlertFldValue0 = iBits0 & (0x01);
                    GetTypeOfAlertDescription(AlertFldValue0, PDOEnum.Reserved, ref typeOfEventAlertDesc);

                    uint AlertFldValue1 = ((iBits0 >> 1) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue1, PDOEnum.Battery_Status_Change, ref typeOfEventAlertDesc);

                    uint AlertFldValue2 = ((iBits0 >> 2) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue2, PDOEnum.OCP_Event, ref typeOfEventAlertDesc);

                    uint AlertFldValue3 = ((iBits0 >> 3) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue3, PDOEnum.OTP_Event, ref typeOfEventAlertDesc);

                    uint AlertFldValue4 = ((iBits0 >> 4) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue4, PDOEnum.Operating_Condition, ref typeOfEventAlertDesc);

                    uint AlertFldValue5 = ((iBits0 >> 5) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue5, PDOEnum.Source_Inputs, ref typeOfEventAlertDesc);

                    uint AlertFldValue6 = ((iBits0 >> 6) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue6, PDOEnum.OVP_Event, ref typeOfEventAlertDesc);

                    uint AlertFldValue7 = ((iBits0 >> 7) & 0x01);
                    GetTypeOfAlertDescription(AlertFldValue7, PDOEnum.Extended_Alert_Event, ref typeOfEventAlertDesc);


                    string alertFldBitDesc0 = "[0]";
                    string alertFldBitDesc1 = "[1]";
                    string alertFldBitDesc2 = "[2]";
                    string alertFldBitDesc3 = "[3]";
                    string alertFldBitDesc4 = "[4]";
                    string alertFldBitDesc5 = "[5]";
                    string alertFldBitDesc6 = "[6]";
                    string alertFldBitDesc7 = "[7]";


                    // The parent's description is the single label from the highest set bit. The
                    // eight sub-elements below carry each bit's value with empty descriptions.
                    PDOElement oPDOElement0 = new PDOElement(PDOEnum.Type_of_Alert, iBits0, iBits0, typeOfEventAlertDesc, sBits0);

                    #region "Sublist[Type_of_Alert]"                    
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Reserved, AlertFldValue0, AlertFldValue0, "", alertFldBitDesc0));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Battery_Status_Change, AlertFldValue1, AlertFldValue1, "", alertFldBitDesc1));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, AlertFldValue2, AlertFldValue2, "", alertFldBitDesc2));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, AlertFldValue3, AlertFldValue3, "", alertFldBitDesc3));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Operating_Condition, AlertFldValue4, AlertFldValue4, "", alertFldBitDesc4));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Source_Inputs, AlertFldValue5, AlertFldValue5, "", alertFldBitDesc5));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, AlertFldValue6, AlertFldValue6, "", alertFldBitDesc6));
                    oPDOElement0.SubElementList.Add(new PDOElement(PDOEnum.Extended_Alert_Event, AlertFldValue7, AlertFldValue7, "", alertFldBitDesc7));

                    #endregion


                    oPDO.ElementList.Add(oPDOElement0);                    
                    // The numeric slot holds the one-based position from GetBatteriesBitField and
                    // the text comes from GetBatteryDescription. A fixed nibble of 0x2 gives 2 and
                    // "Battery 1". A hot-swap nibble of 0x8 gives 4 and "Battery 7". A multi-bit
                    // nibble gives 0 and empty text.
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, iBits1, GetBatteriesBitField(iBits1), GetBatteryDescription(iBits1, PDOEnum.Fixed_Batteries), sBits1));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, iBits2, GetBatteriesBitField(iBits2), GetBatteryDescription(iBits2, PDOEnum.Hot_Swap_Batteries), sBits2));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits3, iBits3, "", sBits3));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Extended_Alert_Event_Type, iBits4, iBits4, "", sBits4));

                    retVal.Add(oPDO);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> Alert_PdoDataList() -> ", ex);
            }
            return retVal;
        }

        //" Country Info "
        private List<PDOData> Get_Country_Info(List<uint> pdoList)
        {
            // Each word is split into two one-byte fields and a 16-bit reserved field. Both bytes
            // are stored under PDOEnum.Country_Code, so they can only be told apart by order and
            // bit label.
            List<PDOData> retVal = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData oPDO = new PDOData("");

                    uint iBits0 = (pdoList[i] >> (24)) & (0xFF);
                    uint iBits1 = (pdoList[i] >> (16)) & (0xFF);
                    uint iBits2 = (pdoList[i]) & (0xFFFF);

                    string sBits0 = "[31:24]";
                    string sBits1 = "[23:16]";
                    string sBits2 = "[15:0]";


                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Country_Code, iBits0, iBits0, "", sBits0));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Country_Code, iBits1, iBits1, "", sBits1));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits2, iBits2, "", sBits2));

                    retVal.Add(oPDO);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> Get_Country_Info() -> ", ex);
            }
            return retVal;
        }

        //" Enter_USB "
        private List<PDOData> Get_Enter_USB(List<uint> pdoList)
        {
            // Only the first word is decoded, into fourteen fields running from bit 31 down to
            // bits 12:0. An empty list returns an empty result.
            List<PDOData> retVal = new List<PDOData>();
            try
            {
                if (pdoList.Count > 0)
                {
                    PDOData oPDO = new PDOData("");

                    string sBits0= "[31]";
                    // For example, a word of 0x20000000 gives bits 30:28 = 2, which USBMode turns
                    // into "[USB 4]". All other fields of that word decode as 0.
                    uint iBits0 = ((pdoList[0] >> (31)) & (0x01));

                    string sBits1 = "[30:28]";
                    uint iBits1 = ((pdoList[0] >> (28)) & (0x07));

                    string sBits2 = "[27]";
                    uint iBits2 = ((pdoList[0] >> (27)) & (0x01));

                    string sBits3 = "[26]";
                    uint iBits3 = ((pdoList[0] >> (26)) & (0x01));

                    string sBits4 = "[25]";
                    uint iBits4 = ((pdoList[0] >> (25)) & (0x01));

                    string sBits5 = "[24]";
                    uint iBits5 = ((pdoList[0] >> (24)) & (0x01));

                    string sBits6 = "[23:21]";
                    uint iBits6 = ((pdoList[0] >> (21)) & (0x07));

                    string sBits7 = "[20:19]";
                    uint iBits7 = ((pdoList[0] >> (19)) & (0x03));

                    string sBits8 = "[18:17]";
                    uint iBits8 = ((pdoList[0] >> (17)) & (0x03));

                    string sBits9 = "[16]";
                    uint iBits9 = ((pdoList[0] >> (16)) & (0x01));

                    string sBits10 = "[15]";
                    uint iBits10 = ((pdoList[0] >> (15)) & (0x01));

                    string sBits11 = "[14]";
                    uint iBits11 = ((pdoList[0] >> (14)) & (0x01));

                    string sBits12 = "[13]";
                    uint iBits12 = ((pdoList[0] >> (13)) & (0x01));

                    string sBits13 = "[12:0]";
                    uint iBits13 = ((pdoList[0]) & (0x1FFF));


                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits0, iBits0, "", sBits0));
                    // The ?? "" keeps each description non-null. USBMode itself returns an empty
                    // string for the values 4 to 7, which it does not name.
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.USB_Mode, iBits1, iBits1, USBMode(iBits1)??"", sBits1));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits2, iBits2, "", sBits2));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.USB4_DRD, iBits3, iBits3, "", sBits3));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.USB3_DRD, iBits4, iBits4, "", sBits4));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits5, iBits5, "", sBits5));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Cable_Speed, iBits6, iBits6, CableSpeed(iBits6)??"", sBits6));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Cable_Type, iBits7, iBits7, this.CableType(iBits7)??"", sBits7));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Cable_Current, iBits8, iBits8, CableCurrent(iBits8)??"", sBits8));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.PCIe_Support, iBits9, iBits9, "", sBits9));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.DP_Support, iBits10, iBits10, "", sBits10));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.TBT_Support, iBits11, iBits11, "", sBits11));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Host_Support, iBits12, iBits12, "", sBits12));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits13, iBits13, "", sBits13));
                    retVal.Add(oPDO);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BeltaRex : UsbPDHelper -> Get_Enter_USB() -> ", ex);
            }
            return retVal;
        }

        //" Revision_Message "
        private List<PDOData> Revision_Message(List<uint> pdoList)
        {
            // Each word becomes one PDOData with four 4-bit fields from the top down and a 16-bit
            // reserved field. For example, 0x31100000 gives revision 3.1 and version 1.0.
            List<PDOData> retVal = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData oPDO = new PDOData("");

                    uint pdoData = pdoList[i];
                    uint iBits0 = (pdoData >> (28)) & 0x0F;
                    uint iBits1 = (pdoData >> (24)) & 0x0F;
                    uint iBits2 = (pdoData >> (20)) & 0x0F;
                    uint iBits3 = (pdoData >> (16)) & 0x0F;
                    uint iBits4 = (pdoData) & 0xFFFF;

                    string sBits0 = "[31:28]";
                    string sBits1 = "[27:24]";
                    string sBits2 = "[23:20]";
                    string sBits3 = "[19:16]";
                    string sBits4 = "[15:0]";

                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Revision_Major, iBits0, iBits0, "", sBits0));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Revison_Minor, iBits1, iBits1, "", sBits1));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Version_Major, iBits2, iBits2, "", sBits2));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Version_Minor, iBits3, iBits3, "", sBits3));
                    oPDO.ElementList.Add(new PDOElement(PDOEnum.Reserved, iBits4, iBits4, "", sBits4));
                    retVal.Add(oPDO);
                }
            }
            catch (Exception)
            {
                // On failure, an empty message is logged and the records decoded before the
                // failure are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "", DebLogIdentifierHost.UsbPDHost);
            }
            return retVal;
        }

        /// <summary>
        /// Names the 3-bit cable speed field of Enter_USB. Values 0 to 3 have names, and 4 to 7
        /// fall to "Reserved".
        /// </summary>
        public string CableSpeed(uint ind)
        {
            string desc = "";
            try
            {
                if (ind == 0x00)
                {
                    desc = "[USB 2.0] only, no SuperSpeed support";
                }
                else if (ind == 0x01)
                {
                    desc = "[USB 3.2] Gen1";
                }
                else if (ind == 0x02)
                {
                    desc = "[USB 3.2] Gen2 and[USB4] Gen2";
                }
                else if (ind == 0x03)
                {
                    desc = "[USB4] Gen3";
                }
                else
                {
                    desc = "Reserved";
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged at Debug level, prefixed with the method name obtained
                // through reflection.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " - "  + (ex.ToString()), DebLogIdentifierHost.UsbPDHost);
            }
            return desc;
        }

        /// <summary>
        /// Names the 3-bit USB mode field. Values 0 to 3 have texts, while 4 to 7 match no branch
        /// and return an empty string.
        /// </summary>
        public string USBMode(uint ind)
        {
            string desc = "";
            try
            {
                if (ind == 0x00)
                {
                    desc = "[USB 2.0]";
                }
                else if (ind == 0x01)
                {
                    desc = "[USB 3.2]";
                }
                else if (ind == 0x02)
                {
                    desc = "[USB 4]";
                }
                else if (ind == 0x03)
                {
                    desc = "Reserved";
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + (ex.ToString()), DebLogIdentifierHost.UsbPDHost);
            }
            return desc;
        }

        /// <summary>
        /// Names the 2-bit cable type field. After the caller's mask every value has a name, and
        /// the else branch only catches inputs larger than 3.
        /// </summary>
        public string CableType(uint ind)
        {
            string desc = "";
            try
            {
                if (ind == 0x00)
                {
                    desc = "Passive";
                }
                else if (ind == 0x01)
                {
                    desc = "Active Re-timer";
                }
                else if (ind == 0x02)
                {
                    desc = "Active Re-driver";
                }
                else if (ind == 0x03)
                {
                    desc = "Optically Isolated";
                }
                else
                {
                    desc = "Reserved";
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + (ex.ToString()), DebLogIdentifierHost.UsbPDHost);
            }
            return desc;
        }

        /// <summary>
        /// Names the 2-bit cable current field: 0 means no VBUS, 2 and 3 are current ratings, and 1
        /// and any value above 3 give "Reserved".
        /// </summary>
        public string CableCurrent(uint ind)
        {
            string desc = "";
            try
            {
                if (ind == 0x00)
                {
                    desc = "VBUS is not supported";
                }
                else if (ind == 0x01)
                {
                    desc = "Reserved";
                }
                else if (ind == 0x02)
                {
                    desc = "3A";
                }
                else if (ind == 0x03)
                {
                    desc = "5A";
                }
                else
                {
                    desc = "Reserved";
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + (ex.ToString()), DebLogIdentifierHost.UsbPDHost);
            }
            return desc;
        }

    }
}
