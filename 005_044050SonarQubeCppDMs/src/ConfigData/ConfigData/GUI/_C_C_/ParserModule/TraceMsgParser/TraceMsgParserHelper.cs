/*
 * Decodes the 32-bit data objects of USB Power Delivery messages into PDOData records for display.
 * Each PDOData holds the raw word, a one-line description and a list of PDOElement fields, each
 * with a raw value, a scaled value, display text and a bit-range label. Request objects are
 * decoded using the supply type of the source capability they point at, which is read from the
 * capability lists in CCDecodeHelper. VDM decoding reads the header object first. Its command,
 * vendor ID and (for Discover Identity) the product types from the ID header then choose how each
 * later object is decoded. Each decoder catches its own exceptions, logs them and returns what it
 * has built so far.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace Brivatra.Core.CC.Decode
{
	public partial class DecodePayload
	{
		/// <summary>
		/// Compared with the header vendor ID in GetVDM_PdoDataList to send Discover Mode and
		/// Attention objects to the DisplayPort decoders.
		/// </summary>
		private const uint PD_DP_SID = 0xFF01; // DisplayPort SVID (USB-PD spec)
		/// <summary>
		/// Builds one PDOData per request word, in input order. Bits 30:28 of each word give the
		/// object position, and that position picks the supply type from a capability list. The
		/// supply type then fixes how the low 28 bits are split. A null list raises inside the try,
		/// so an empty list is returned.
		/// </summary>
		private List<PDOData> GetRequest_PdoDataList(List<uint> pdoList, uint specRev, bool isTestermsg)
        {
            // Filled as each word is decoded. If an exception is thrown part way through, the
            // words already decoded are still returned; the failing word is dropped because it is
            // only added at the end of its iteration.
            List<PDOData> pdoDatalist = new List<PDOData>();
            try
            {
                for (int i = 0; i < pdoList.Count; i++)
                {
                    PDOData pdoData = new PDOData("");
                    pdoData.PdoRawData = pdoList[i];
                    // Object position field, from 0 to 7. For example, a word of 0x2000_0000 gives
                    // 2, so the second entry of the capability list is used.
                    uint pdoIndex = ((pdoList[i] >> 28) & 0x07);
                    // The DUT source capabilities are the default lookup table for the supply
                    // type.
                    PowerSupplyType pwrSupplyType = Get_Supplytype_PDOind(CCDecodeHelper.m_DUT_src_capList, pdoIndex);
                    // When tester source capabilities exist and this request is not from the
                    // tester, the tester list replaces the DUT list. In that case the request is
                    // read against the tester's advertised capabilities.
                    if (CCDecodeHelper.m_Tester_src_capList.Count > 0)
                    {
                        if (isTestermsg == false)
                            pwrSupplyType = Get_Supplytype_PDOind(CCDecodeHelper.m_Tester_src_capList, pdoIndex);
                    }

                    // Fixed and Variable requests share one layout: operating current in bits
                    // 19:10 and maximum or minimum current in bits 9:0, both in 10 mA units.
                    if ((pwrSupplyType == PowerSupplyType.Fixed) ||
                        (pwrSupplyType == PowerSupplyType.Variable))
                    {
                        // The flag bits 31 to 23 are extracted the same way in all three
                        // supply-type branches.
                        uint FixedSupply = ((pdoList[i] >> 31) & 0x01); ;
                        uint Object_Position = ((pdoList[i] >> 28) & 0x07);
                        uint GiveBack = ((pdoList[i] >> 27) & 0x1);
                        uint CMmismatch = ((pdoList[i] >> 26) & 0x1); ;
                        uint USB_Com = ((pdoList[i] >> 25) & 0x1);
                        uint USB_sup = ((pdoList[i] >> 24) & 0x1);
                        uint UnckEMsup = ((pdoList[i] >> 23) & 0x1);

                        // Reserved is the 4-bit view of bits 23:20, used before revision 2.
                        // UnckEMsup_Reserved is the 3-bit view of bits 22:20, used when bit 23 is
                        // the unchunked-extended-message flag.
                        uint Reserved = ((pdoList[i] >> 20) & 0xF);
                        uint UnckEMsup_Reserved = ((pdoList[i] >> 20) & 0x7);
                        uint OpCurrent_raw = ((pdoList[i] >> 10) & 0x3FF);
                        uint MaxCurrent_raw = (pdoList[i] & 0x3FF);

                        // Scales 10 mA units to amperes. For example, a raw value of 300 gives
                        // 300*10/1000 = 3.0 A, and 150 gives 1.5 A.
                        double OpCurrentVal = (OpCurrent_raw * 10) / (1000.00);
                        double MaxCurrentVal = (MaxCurrent_raw * 10) / (1000.00);

                        string FixedSupplyBin = "[31]";
                        string Object_PositionBin = "[30:28]";
                        string GiveBackbin = "[27]";
                        string CapmmismatchBin = "[26]";
                        string USBcommBin = "[25]";
                        string NoUSBsuspBin = "[24]";
                        string UnkEMbin = "[23]";
                        string ReservedBin = "[23:20]";
                        string ReservedUEMBin = "[22:20]";
                        string OpCurrentBin = "[19:10]";
                        string MaxCurrentBin = "[9:0]";
                        // Prefix for the second current in PdoDesc. It switches to "MinCurrent = "
                        // when the give-back flag is set.
                        string MaxMinCurrentName = "MaxCurrent = ";
                       
                           
                        // Bits 9:0 are stored as Max_Current when give-back is clear and as
                        // Min_Current when it is set. Only the label changes; the raw value and
                        // scaling stay the same.
                        if (GiveBack == 0)
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Current, MaxCurrent_raw, MaxCurrentVal, DecValuetoString(MaxCurrentVal, "A"),MaxCurrentBin));

                        else
                        {
                            MaxMinCurrentName = "MinCurrent = ";
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Min_Current, MaxCurrent_raw, MaxCurrentVal, DecValuetoString(MaxCurrentVal, "A"), MaxCurrentBin));
                        }
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, OpCurrent_raw, OpCurrentVal, DecValuetoString(OpCurrentVal, "A"),OpCurrentBin));

                        // A specRev of 2 splits bits 23:20 into the unchunked flag plus a 3-bit
                        // reserved field. Any other revision keeps one 4-bit reserved field.
                        if (specRev == 2)
                        {
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, UnckEMsup_Reserved, UnckEMsup_Reserved, "", ReservedUEMBin));
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnckEMsup, UnckEMsup, BitValuetoString(UnckEMsup),UnkEMbin));
                        }
                        else
                        {
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", ReservedBin));
                        }
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, USB_sup, USB_sup, BitValuetoString(USB_sup),NoUSBsuspBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_Com, USB_Com, BitValuetoString(USB_Com), USBcommBin));

                        
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CMmismatch, CMmismatch, BitValuetoString(CMmismatch), CapmmismatchBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBack, GiveBack,BitValuetoString(GiveBack),GiveBackbin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, Object_Position, Object_Position, "", Object_PositionBin));
                        // Elements go from the low bits up to bit 31, so ElementList ends with the
                        // top bit.
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, FixedSupply, FixedSupply, "", FixedSupplyBin));

                        // The "#0.##" format keeps a leading zero and up to two decimals. Example:
                        // "PDO#2; OpCurrent = 1.5A; MaxCurrent = 3A".
                        pdoData.PdoDesc = "PDO#" + Object_Position + "; OpCurrent = " + OpCurrentVal.ToString("#0.##") + "A; " + MaxMinCurrentName + MaxCurrentVal.ToString("#0.##") + "A";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Battery)
                    {
                        uint FixedSupply = ((pdoList[i] >> 31) & 0x01); ;
                        uint Object_Position = ((pdoList[i] >> 28) & 0x07);
                        uint GiveBack = ((pdoList[i] >> 27) & 0x1);
                        uint CMmismatch = ((pdoList[i] >> 26) & 0x1); ;
                        uint USB_Com = ((pdoList[i] >> 25) & 0x1);
                        uint USB_sup = ((pdoList[i] >> 24) & 0x1);
                        uint UnckEMsup = ((pdoList[i] >> 23) & 0x1);

                        uint Reserved = ((pdoList[i] >> 20) & 0xF);
                        uint UnckEMsup_Reserved = ((pdoList[i] >> 20) & 0x7);
                        // Battery requests hold power in 250 mW units: operating power in bits
                        // 19:10 and maximum power in bits 9:0.
                        uint OpPower_raw = ((pdoList[i] >> 10) & 0x3FF);
                        uint MaxPower_raw = (pdoList[i] & 0x3FF);

                        // Example: a raw value of 60 gives 60*0.25 = 15.0 W.
                        double OpPowerVal = (OpPower_raw * 0.25);
                        double MaxPowerVal = (MaxPower_raw * 0.25);

                        string FixedSupplyBin = "[31]";
                        string Object_PositionBin = "[30:28]";
                        string GiveBackbin = "[27]";
                        string CapmmismatchBin = "[26]";
                        string USBcommBin = "[25]";
                        string NoUSBsuspBin = "[24]";
                        string UnkEMbin = "[23]";
                        string ReservedBin = "[23:20]";
                        string ReservedUEMBin = "[22:20]";
                        string MaxPowerBin = "[9:0]";
                        string OpPowerBin = "[19:10]";


                        // Maximum power comes first, then operating power. The flag bits follow in
                        // the same order as the Fixed branch.
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Max_Power, MaxPower_raw, MaxPowerVal, DecValuetoString(MaxPowerVal, "W"),MaxPowerBin));                       
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Power, OpPower_raw, OpPowerVal, DecValuetoString(OpPowerVal, "W"),OpPowerBin));

                        if (specRev == 2)
                        {
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, UnckEMsup_Reserved, UnckEMsup_Reserved, "", ReservedUEMBin));
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnckEMsup, UnckEMsup, BitValuetoString(UnckEMsup), UnkEMbin));
                        }
                        else
                        {
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", ReservedBin));
                        }
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, USB_sup, USB_sup, BitValuetoString(USB_sup), NoUSBsuspBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_Com, USB_Com, BitValuetoString(USB_Com), USBcommBin));

                        
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CMmismatch, CMmismatch, BitValuetoString(CMmismatch), CapmmismatchBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Give_Back_Flag, GiveBack, GiveBack, BitValuetoString(GiveBack), GiveBackbin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, Object_Position, Object_Position, "", Object_PositionBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, FixedSupply, FixedSupply, "", FixedSupplyBin));

                        // Only operating power appears in the description. The "#.###" format has
                        // no leading-zero digit, so 0.25 W prints as ".25".
                        pdoData.PdoDesc = "PDO#" + Object_Position + "; Operational Power = " + OpPowerVal.ToString("#.###") + "W";
                    }
                    else if (pwrSupplyType == PowerSupplyType.Augmented_PDO)
                    {
                        // In the Augmented branch, bit 31 is read as PPS. The rest of the layout
                        // differs: voltage in bits 19:9 and current in bits 6:0.
                        uint PPS = ((pdoList[i] >> 31) & 0x01); ;
                        uint Object_Position = ((pdoList[i] >> 28) & 0x07);
                        uint GiveBack = ((pdoList[i] >> 27) & 0x1);
                        uint CMmismatch = ((pdoList[i] >> 26) & 0x1); ;
                        uint USB_Com = ((pdoList[i] >> 25) & 0x1);
                        uint USB_sup = ((pdoList[i] >> 24) & 0x1);
                        uint UnckEMsup = ((pdoList[i] >> 23) & 0x1);

                        
                        uint Reserved = ((pdoList[i] >> 20) & 0x7);
                        // The voltage field is 11 bits wide, so raw values run from 0 to 2047.
                        uint MaxVoltage_raw = ((pdoList[i] >> 9) & 0x7FF);
                        // Two-bit field taken from bits 8:7.
                        uint PPSLimited = ((pdoList[i] >> 7) & 0x3);
                        uint MaxCurrent_raw = (pdoList[i] & 0x7F);

                        // Voltage uses 20 mV units and current uses 50 mA units. Example: a raw
                        // voltage of 250 gives 5.0 V, and a raw current of 60 gives 3.0 A.
                        double OpVoltageVal = (MaxVoltage_raw * 0.02);
                        double OpCurrentVal = (MaxCurrent_raw * 0.050);

                        string PPSbin = "[31]";
                        string Object_PositionBin = "[30:28]";
                        string ReservedBin = "[22:20]";
                        string CapmmismatchBin = "[26]";
                        string USBcommBin = "[25]";
                        string NoUSBsuspBin = "[24]";
                        string UnkEMbin = "[23]";
                        string GiveBackbin = "[27]";
                        string MaxVoltageBin = "[19:9]";
                        string PPSLimitedBin = "[8:7]";
                        string MaxCurrentBin = "[6:0]";
                        
                        // The current in bits 6:0 is stored as Operational_Current, with its value
                        // already scaled to amperes.
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Operational_Current, MaxCurrent_raw, OpCurrentVal, DecValuetoString(OpCurrentVal, "A"),MaxCurrentBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, PPS, PPS, "", PPSLimitedBin));

                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Voltage, MaxVoltage_raw, OpVoltageVal, DecValuetoString(OpVoltageVal, "V"),MaxVoltageBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, GiveBack, GiveBack, "", ReservedBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Unchunked_Extended_Msg_Support, UnckEMsup, UnckEMsup, BitValuetoString(UnckEMsup), UnkEMbin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.No_USB_Suspend, USB_sup, USB_sup, BitValuetoString(USB_sup), NoUSBsuspBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Communications_Capable, USB_Com, USB_Com, BitValuetoString(USB_Com), USBcommBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Capability_Mismatch, CMmismatch, CMmismatch, BitValuetoString(CMmismatch), CapmmismatchBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, "", GiveBackbin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Object_Position, Object_Position, Object_Position, "", Object_PositionBin));
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, PPSLimited, PPSLimited, "", PPSbin));
                        // Example description: "PDO#3: OpVoltage = 5V; OpCurrent=3A".
                        pdoData.PdoDesc = "PDO#" + Object_Position + ": OpVoltage = " + OpVoltageVal.ToString("#.##") + "V; OpCurrent=" + OpCurrentVal.ToString("#.##") + "A";
                    
                    }
                    else
                    {
                        // Covers any supply type not handled above. The whole word is kept as a
                        // single Reserved element with a scaled value of 0 and no bit label.
                        pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, pdoList[i], 0, "", ""));
                        pdoData.PdoDesc = "Reserved";
                    }

                    // The word is added whichever branch ran, so the output has one entry per
                    // input word unless an exception stops the loop.
                    pdoDatalist.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the method name and ends decoding. The partial list is
                // returned below.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetRequest_PdoDataList()" + ex, DebLogIdentifierHost.Default);
            }

            // Never null: at worst an empty list.
            return pdoDatalist;
        }

        /// <summary>
        /// Decodes BIST message words. Only the first word gets fields and a description; each
        /// later word becomes a PDOData holding just its raw value. The result therefore always has
        /// one entry per input word, unless an exception ends the loop.
        /// </summary>
        private List<PDOData> GetBIST_PdoDataList(List<uint> pdoList, uint specRev)
        {
            List<PDOData> pdoDatalist = new List<PDOData>();
            try
            {

                for (int i = 0; i < pdoList.Count; i++)
                {
                    // Created for every index, so words after the first still appear in the output
                    // with their raw data.
                    PDOData pdoData = new PDOData("");
                    pdoData.PdoRawData = pdoList[i];
                    // The BIST mode field lives only in the first word.
                    if (i == 0)
                    {
                        // Bits 31:28 hold the BIST mode, from 0 to 15.
                        uint rawBIST = ((pdoList[i] >> 28) & 0xF);
                        uint counter = ((pdoList[i] >> 16) & 0xFFF);
                        // Masks bits 27:0, the 28 bits under the mode field.
                        uint resvd_20bit = (uint)((pdoList[i] & 0xFFFFFFF));
                        uint resvd_16bit = (pdoList[i] & 0xFFFF);

                        string BISTBIT = "[31:28]";
                        string COUNTERBIT = "[27:16]";
                        string RESVD_20BIT = "[27:0]";
                        string RESVD_16BIT = "[15:0]";

                        // Default for revision 2 when the mode is not one of the four values
                        // listed below.
                        string BISTType = ("Reserved");
                        // With specRev 2, only modes 5, 8, 9 and 10 get names; any other value
                        // stays "Reserved". Bits 27:0 are then kept as one reserved element.
                        if (specRev == 2)
                        {
                            if(rawBIST == 5)
                            BISTType = BIST_TYPE.BIST_Carrier_Mode0.ToString();
                            if (rawBIST == 8)
                                BISTType = BIST_TYPE.BIST_Test_Data.ToString();
                            if (rawBIST == 9)
                                BISTType = BIST_TYPE.BIST_Shared_Test_Entry.ToString();
                            if(rawBIST == 10)
                                BISTType = BIST_TYPE.BIST_Shared_Test_Exit.ToString();
                            pdoData.PdoDesc = BISTType;
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, rawBIST, rawBIST, BISTType, BISTBIT));
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, resvd_20bit, resvd_20bit,"", RESVD_20BIT));
                        }
                        else
                        {
                            // For other revisions, the mode is cast straight to BIST_TYPE. A value
                            // with no enum member prints as its number, which is standard enum
                            // ToString behaviour.
                            BISTType = ((BIST_TYPE)rawBIST).ToString();
                            pdoData.PdoDesc = BISTType;
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.BIST_TYPE, rawBIST, rawBIST, BISTType, BISTBIT));
                            // For these revisions, bits 27:16 and bits 15:0 are added as two
                            // separate elements after the mode.
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, counter, counter, "", COUNTERBIT));
                            pdoData.ElementList.Add(new PDOElement(PDOEnum.BIST_Counter, resvd_16bit, resvd_16bit, "", RESVD_16BIT));
                        }
                    }

                    // Every word is added, including those after the first that were never
                    // decoded.
                    pdoDatalist.Add(pdoData);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and returns the entries built so far.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetBIST_PdoDataList()" + ex, DebLogIdentifierHost.Default);
            }
            return pdoDatalist;
        }


        /// <summary>
        /// Decodes a VDM: bit 15 of the header chooses the unstructured or structured path. For
        /// structured VDMs, the header's command and vendor ID choose how the remaining objects are
        /// read. An empty list returns an empty result. Nested decoders are called per position,
        /// and some positions may add nothing.
        /// </summary>
        private List<PDOData> GetVDM_PdoDataList(List<uint> pdoList, uint specRev, Port_Power_Role portRole)
        {
            List<PDOData> pdoDatalist = new List<PDOData>();

            try
            {
                // An empty list skips all decoding, so indexing pdoList[0] below cannot fail.
                if (pdoList.Count > 0)
                {
                    // VDM type bit: 0 means unstructured and 1 means structured.
                    uint Structured = ((pdoList[0] >> 15) & 0x1);
                    if (Structured == 0)
                    {
                        // Vendor ID that sends the whole list to GetQuickChargePDOLst.
                        uint QC_vid_uns = 0x05C6;
                        uint vid = ((pdoList[0] >> 16) & 0xFFFF);
                        uint value_uns = (pdoList[0] & 0x7FFF);
                        string vidBin_uns = "[31:16]";
                        string strucBin_uns = "[15]";
                        string valueBin_uns = "[14:0]";

                        if (vid == QC_vid_uns)
                        {
                            // Replaces the result with that helper's list; none of the generic
                            // unstructured decoding below runs.
                            pdoDatalist = GetQuickChargePDOLst(pdoList);

                        }
                        else
                        {
                            // Generic unstructured header: vendor ID in bits 31:16, the type bit
                            // and a 15-bit vendor-use value in bits 14:0.
                            string pdName_uns = "UnStructured VDM: " + CCDecodeHelper.GetHexString(pdoList[0], 32);
                            PDOData pdoDataUns = new PDOData(pdName_uns);
                            pdoDataUns.PdoRawData = pdoList[0]; 

                            pdoDataUns.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vid, vid, DecValuetoString(vid, ""), vidBin_uns));
                            pdoDataUns.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, Structured, Structured, "UnStructured VDM", strucBin_uns));
                            pdoDataUns.ElementList.Add(new PDOElement(PDOEnum.Vendor_Use, value_uns, value_uns, DecValuetoString(value_uns, ""), valueBin_uns));
                            pdoDatalist.Add(pdoDataUns);
                            // Later objects only get a name with their hex value. They carry no
                            // raw data and no elements. Numbering starts at 1, so the first one is
                            // "VDO1".
                            for (int i = 1; i < pdoList.Count; i++)
                            {
                                pdName_uns = "VDO" + i + ": " + CCDecodeHelper.GetHexString(pdoList[i], 32);
                                pdoDataUns = new PDOData(pdName_uns);
                                pdoDatalist.Add(pdoDataUns);
                            }
                        }

                    }
                    else
                    {
                        // These are filled from the header and then read by the command dispatch
                        // below. The product types are set only by the Discover Identity ID-header
                        // decoder.
                        uint vid = 0;
                        VDM_CMD VDMCommand = VDM_CMD.Unknown;
                        VDM_CMD_Type VDMCommandName = VDM_CMD_Type.UNKNOWN;

                        VDM_PRODUCT_Type_Cable prodTypeCable = VDM_PRODUCT_Type_Cable.UNKNOWN;
                        VDM_PRODUCT_Type_DFP prodTypeDFP = VDM_PRODUCT_Type_DFP.UNKNOWN;
                        VDM_PRODUCT_Type_UFP prodTypeUFP = VDM_PRODUCT_Type_UFP.UNKNOWN;

                        if (pdoList.Count > 0)
                        {
                            PDOData structuredPDO1 = new PDOData("");
                            structuredPDO1.PdoRawData = pdoList[0];
                            // The vendor ID is kept in vid so that the Discover Mode and Attention
                            // branches can compare it with PD_DP_SID.
                            uint vid_bit = ((pdoList[0] >> 16) & 0xFFFF);
                            vid = vid_bit;
                            uint VDMver = ((pdoList[0] >> 13) & 0x3);
                            uint rsvd_s1_d1 = ((pdoList[0] >> 11) & 0x3);
                            uint objpos = ((pdoList[0] >> 8) & 0x7);
                            uint cmdType = ((pdoList[0] >> 6) & 0x3);
                            uint rsvd_s2_b = ((pdoList[0] >> 5) & 0x1);
                            uint VDM_Cmd = ((pdoList[0]) & 0x1F);

                            string vidBin = "[31:16]";
                            string VDMTypeBin = "[15]";
                            string VDMVerBin = "[14:13]";
                            string VDMResD1Bin = "[12:11]";
                            string VDMObjPosBin = "[10:8]";
                            string VDMcmdTypeBin = "[7:6]";
                            string VDMResB2Bin = "[5]";
                            string VDMcmdBin = "[4:0]";
                            string VDMStrucTypeVersion = "Version 1.0";

                            // Two-bit version field: 0 shows "Version 1.0", 1 shows "Version 2.0",
                            // and 2 or 3 show "Reserved".
                            if (VDMver == 0x01)
                                VDMStrucTypeVersion = "Version 2.0";
                             else if (VDMver > 0x01)
                                VDMStrucTypeVersion = "Reserved";


                            // Command type 0 keeps the Initiator default. Values 1, 2 and 3 are
                            // shown as ACK, NAK and BUSY.
                            string VDMcmdTypeName = "Initiator";

                            VDMCommandName = VDM_CMD_Type.Initiator;


                            if (cmdType == 0x01)
                            {

                                VDMCommandName = VDM_CMD_Type.Responder_ACK;
                                VDMcmdTypeName = "ACK";
                            }
                            else if (cmdType == 0x02)
                            {
                                VDMCommandName = VDM_CMD_Type.Responder_NAK;
                                VDMcmdTypeName = "NAK";
                            }
                            else if (cmdType == 0x03)
                            {
                                VDMCommandName = VDM_CMD_Type.Responder_BUSY;

                                VDMcmdTypeName = "BUSY";
                            }

                            string VDMcmdName = "Reserved";

                            VDMCommand = VDM_CMD.Reserved;

                            // The 5-bit command number is mapped to VDM_CMD by CCDecodeHelper.
                            // This value drives the branch choice for the remaining objects.
                            VDMCommand = CCDecodeHelper.GetVDMCommandEnum(VDM_Cmd);
                            // For display, underscores become spaces, so Discover_ID shows as
                            // "Discover ID".
                            VDMcmdName = VDMCommand.ToString().Replace("_", " ");

                            // Example description: "Discover ID;ACK; " followed by the header's
                            // 32-bit hex string.
                            string pdName = VDMcmdName + ";" + VDMcmdTypeName + "; " + CCDecodeHelper.GetHexString(pdoList[0], 32);
                            structuredPDO1.PdoDesc = pdName;

                            // Header fields are listed from bit 0 up to the vendor ID in bits
                            // 31:16.
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Command, VDM_Cmd, VDM_Cmd, VDMcmdName, VDMcmdBin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Reserved, rsvd_s2_b, rsvd_s2_b, "", VDMResB2Bin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Command_Type, cmdType, cmdType, VDMcmdTypeName, VDMcmdTypeBin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Object_Position, objpos, objpos, "", VDMObjPosBin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Reserved, rsvd_s1_d1, rsvd_s1_d1, "", VDMResD1Bin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.VDM_Version, VDMver, VDMver, VDMStrucTypeVersion, VDMVerBin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.VDM_Type, Structured, Structured, "Structured VDM", VDMTypeBin));
                            structuredPDO1.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vid_bit, vid_bit, DecValuetoString(vid_bit, ""), vidBin));

                            pdoDatalist.Add(structuredPDO1);
                        }

                        // From here on, every branch can safely read pdoList[1].
                        if (pdoList.Count > 1)
                        {
                            // For Discover Identity, meaning depends on position. Index 1 is the
                            // ID header, 2 is the cert stat, 3 is the product VDO, and 4 to 6 are
                            // product-type VDOs chosen by the types read at index 1.
                            if (VDMCommand == VDM_CMD.Discover_ID)
                            {
                                #region Discover ID response

                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    // Index 1 must be decoded first, because its out values decide
                                    // what indexes 4, 5 and 6 become.
                                    if (i == 1)
                                    {
                                        // Passes the port role so the product-type bits can be
                                        // read as a cable type when the message comes from a cable
                                        // plug.
                                        pdoDatalist.Add(GetVDM_DISCOV_ID_Responder_PDO2(pdoList[i], out prodTypeCable, out prodTypeDFP, out prodTypeUFP, specRev, portRole));
                                    }
                                    else if (i == 2)
                                    {
                                        pdoDatalist.Add(GetVDM_DISCOV_ID_RES_CertStat_PDO3(pdoList[i], specRev));
                                    }
                                    else if (i == 3)
                                    {
                                        pdoDatalist.Add(GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(pdoList[i]));
                                    }
                                    else if (i == 4)
                                    {
                                        // In revision 2, the cable check and the UFP check are
                                        // independent. Index 4 can therefore add zero, one or two
                                        // entries.
                                        if (specRev == 2)
                                        {
                                            // The active-cable decoder is given i - 4, which is 0
                                            // at this index.
                                            if (prodTypeCable == VDM_PRODUCT_Type_Cable.Passive_Cable)
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_PassiveCable(pdoList[i], specRev));
                                            else if (prodTypeCable == VDM_PRODUCT_Type_Cable.Active_Cable)
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_ActiveCable(pdoList[i], specRev, i - 4));

                                            // Hub and Peripheral share one UFP VDO decoder at
                                            // index 4. Index 5 then adds their second UFP VDO.
                                            if (prodTypeUFP == VDM_PRODUCT_Type_UFP.AMA)
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_AMA(pdoList[i], specRev));
                                            else if (prodTypeUFP == VDM_PRODUCT_Type_UFP.VPD)
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_VPD(pdoList[i], specRev));
                                            else if ((prodTypeUFP == VDM_PRODUCT_Type_UFP.Hub) || (prodTypeUFP == VDM_PRODUCT_Type_UFP.Peripheral))
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_UFP_VDO(pdoList[i], specRev));
                                        }
                                        else
                                        {
                                            // Before revision 2, passive and active cables both
                                            // use the passive-cable decoder, and only AMA is
                                            // decoded for UFPs.
                                            if ((prodTypeCable == VDM_PRODUCT_Type_Cable.Passive_Cable) ||
                                                (prodTypeCable == VDM_PRODUCT_Type_Cable.Active_Cable))
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_PassiveCable(pdoList[i], specRev));
                                            else if (prodTypeUFP == VDM_PRODUCT_Type_UFP.AMA)
                                                pdoDatalist.Add(GetVDM_DISCOV_ID_RES_AMA(pdoList[i], specRev));
                                        }

                                    }
                                    else if (i == 5)
                                    {
                                        // If the UFP type is not Hub or Peripheral, nothing is
                                        // added for index 5, so the output can be shorter than the
                                        // input.
                                        if ((prodTypeUFP == VDM_PRODUCT_Type_UFP.Hub) ||
                                            (prodTypeUFP == VDM_PRODUCT_Type_UFP.Peripheral))
                                            pdoDatalist.Add(GetVDM_DISCOV_ID_RES_UFP_VDO2(pdoList[i], specRev));
                                    }
                                    else if (i == 6)
                                    {
                                        // prodTypeDFP is only set when specRev is 2, so for other
                                        // revisions index 6 never adds an entry.
                                        if ((prodTypeDFP == VDM_PRODUCT_Type_DFP.Power_Brick) ||
                                            (prodTypeDFP == VDM_PRODUCT_Type_DFP.Host) ||
                                            (prodTypeDFP == VDM_PRODUCT_Type_DFP.Hub))
                                            pdoDatalist.Add(GetVDM_DISCOV_ID_RES_DFP_VDO(pdoList[i], specRev));
                                    }
                                    else
                                    {
                                        // Indexes 7 and up are only named. Numbering counts the
                                        // header as PDO1, so index 7 prints as "PDO8", padded to
                                        // eight hex digits.
                                        PDOData pdoData = new PDOData("");
                                        pdoData.PdoDesc = "PDO" + (i + 1) + ": 0x" + pdoList[i].ToString("X").PadLeft(8, '0');
                                        pdoDatalist.Add(pdoData);
                                    }
                                }

                                #endregion
                            }
                            else if (VDMCommand == VDM_CMD.Discover_SVID)
                            {
                                // The SVID counter runs across all VDOs, so each 16-bit half gets
                                // its own GetSVIDEnum slot. For example, VDO 1 uses slots 0 and 1,
                                // and VDO 2 uses slots 2 and 3.
                                int SVID_Res_Index = 0;
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    uint value1 = ((pdoList[i] >> 16) & 0xFFFF);
                                    uint value2 = (pdoList[i] & 0xFFFF);

                                    string value1Str = CCDecodeHelper.GetHexString(value1, 16);
                                    string value2Str = CCDecodeHelper.GetHexString(value2, 16);
                                    string pdName1 = "VDO " + i + ": " + CCDecodeHelper.GetHexString(pdoList[i], 32);

                                    PDOData pdoData = new PDOData(pdName1);
                                    pdoData.PdoRawData = pdoList[i];

                                    // The upper half comes before the lower half. The hex strings
                                    // are 16 bits wide and no bit-range label is set.
                                    pdoData.ElementList.Add(new PDOElement(GetSVIDEnum(SVID_Res_Index), value1, value1, value1Str, ""));
                                    SVID_Res_Index++;

                                    pdoData.ElementList.Add(new PDOElement(GetSVIDEnum(SVID_Res_Index), value2, value2, value2Str, ""));
                                    SVID_Res_Index++;
                                    pdoDatalist.Add(pdoData);
                                }

                            }
                            else if (VDMCommand == VDM_CMD.Discover_Mode)
                            {
                                // Counts only generic modes, because DisplayPort mode objects do
                                // not advance it.
                                int Mode_Res_Index = 0;
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    uint value2 = (pdoList[i]);
                                   


                                    // When the header vendor ID is the DisplayPort SVID, each mode
                                    // object is decoded as DisplayPort capabilities. Otherwise it
                                    // is shown as a generic 32-bit mode.
                                    if (vid == PD_DP_SID)
                                    {
                                        uint value = pdoList[i];
                                        pdoDatalist.Add(GetVDM_DP_Capabilities_InDiscoverModeResponse(value));
                                    }
                                    else
                                    {
                                        string value2Str = CCDecodeHelper.GetHexString(value2, 32);
                                        string pdName2 = "Mode " + i + ": " + CCDecodeHelper.GetHexString(pdoList[i], 32);
                                        PDOData pdoData2 = new PDOData(pdName2);
                                        {
                                            pdoData2.PdoRawData = pdoList[i];

                                          

                                            // The element kind comes from GetModeEnum, using the
                                            // running mode count.
                                            pdoData2.ElementList.Add(new PDOElement(GetModeEnum(Mode_Res_Index),value2,value2,value2Str,""));
                                            Mode_Res_Index++;
                                        }
                                        pdoDatalist.Add(pdoData2);
                                    }

                                }
                            }
                            else if (VDMCommand == VDM_CMD.Attention)
                            {

                                // For a DisplayPort Attention, only pdoList[1] is decoded as a
                                // status update. Any further objects are not added.
                                if (vid == PD_DP_SID)
                                {
                                    pdoDatalist.Add(GetVDM_DP_StatusUpdate(pdoList[1]));

                                }
                                else
                                {
                                    // For other vendors, each object after the header is named
                                    // with its hex value, and its raw data is kept.
                                    for (int i = 1; i < pdoList.Count; i++)
                                    {
                                        PDOData pdoData = new PDOData("");
                                        pdoData.PdoRawData = pdoList[i];
                                        pdoData.PdoDesc = "PDO" + (i + 1) + ": 0x" + pdoList[i].ToString("X").PadLeft(8, '0');
                                        pdoDatalist.Add(pdoData);
                                    }
                                }
                            }
                            else if (VDMCommand == VDM_CMD.DP_StatusUpdate)
                            {
                                // DP_StatusUpdate and DP_Configure decode only the first object
                                // after the header, whatever the vendor ID is.
                                uint value = pdoList[1];

                                    pdoDatalist.Add(GetVDM_DP_StatusUpdate(value));
                               
                            }
                            else if (VDMCommand == VDM_CMD.DP_Configure)
                            {
                                
                                    uint value = pdoList[1];

                                    pdoDatalist.Add(GetVDM_DP_Configure(value));
                                
                                
                            }
                            else
                            {
                                // Any other command shows its objects as generic PDO entries,
                                // numbered with the header as PDO1.
                                for (int i = 1; i < pdoList.Count; i++)
                                {
                                    PDOData pdoData = new PDOData("");
                                    pdoData.PdoRawData = pdoList[i];
                                    pdoData.PdoDesc = "PDO" + (i + 1) + ": 0x" + pdoList[i].ToString("X").PadLeft(8, '0');
                                    pdoDatalist.Add(pdoData);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and returns the list as built so far, including the header
                // entry if it was added.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetBIST_PdoDataList()" + ex, DebLogIdentifierHost.Default);
            }

            // Possibly empty, and possibly shorter than pdoList when some positions add nothing.
            return pdoDatalist;
        }

        /// <summary>
        /// Decodes the Discover Identity ID header and reports the product types through three out
        /// parameters. The caller uses these to choose decoders for later positions. The meaning of
        /// bits 29:27 depends on portRole, and the DFP and connector fields are decoded only when
        /// specRev is 2.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_Responder_PDO2(uint uiPDO, out VDM_PRODUCT_Type_Cable prodType_Cab, out VDM_PRODUCT_Type_DFP prodTypeDFP,
          out VDM_PRODUCT_Type_UFP prodTypeUFP, uint specRev, Port_Power_Role portRole)
        {
            // The out values are set before the try block, so they are valid UNKNOWN defaults even
            // if decoding throws.
            prodType_Cab = VDM_PRODUCT_Type_Cable.UNKNOWN;
            prodTypeDFP = VDM_PRODUCT_Type_DFP.UNKNOWN;
            prodTypeUFP = VDM_PRODUCT_Type_UFP.UNKNOWN;
            PDOData pdoData = new PDOData("");
            pdoData.PdoRawData = uiPDO;
            try
            {
                // Layout: host and device flags in bits 31 and 30, UFP or cable product type in
                // bits 29:27, modal flag in bit 26, DFP type in bits 25:23, connector type in bits
                // 22:21 and vendor ID in bits 15:0.
                uint DataCap_USB_Host = ((uiPDO >> 31) & 0x1);
                uint DataCap_USB_Device = ((uiPDO >> 30) & 0x1);
                uint ProdTypeUFP = ((uiPDO >> 27) & 0x7);
                uint ProdTypeDFP = ((uiPDO >> 23) & 0x7);
                uint ModalOper = ((uiPDO >> 26) & 0x1);
                uint ConnType = ((uiPDO >> 21) & 0x3);
                // Rsvd2 is bits 20:16, used with revision 2. Rsvd1 is the 10-bit span of bits
                // 25:16, used otherwise.
                uint Rsvd2 = ((uiPDO >> 16) & 0x1F);
                uint Rsvd1 = ((uiPDO >> 16) & 0x3FF);
                uint VID = (uiPDO & 0xFFFF);

                string DataCapHostBIn = "[31]";
                string DataCapDevBIn = "[30]";
                string ProdtypelbBin = "[29:27]";
                string ProdtypeDFPBin = "[25:23]";
                string ModalOperBin = "[26]";
                string VIDBin = "[15:0]";
                string ConnTypeBin = "[22:21]";

                string hostData = "NO";

                if (DataCap_USB_Host != 0)
                    hostData = "YES";

                string deviceData = "NO";
                if (DataCap_USB_Device != 0)
                    deviceData = "YES";

                string modeOper = "NO";
                if (ModalOper != 0)
                    modeOper = "YES";

                string prodStr = "";

                string prodStrUFP = "";

                // Always set from bits 29:27, even for a cable plug. The caller's UFP checks
                // therefore also see this value.
                prodTypeUFP = (VDM_PRODUCT_Type_UFP)ProdTypeUFP;

                // From a cable plug, the same three bits are read as a cable type. That is the
                // only path that sets prodType_Cab. For example, a field value of 3 becomes
                // (VDM_PRODUCT_Type_Cable)3.
                if (portRole == Port_Power_Role.CablePlug)
                {
                    prodStr = (VDM_PRODUCT_Type_Cable)ProdTypeUFP+"";
                    prodType_Cab = (VDM_PRODUCT_Type_Cable)ProdTypeUFP;
                }
                else
                {
                    prodStr = ((VDM_PRODUCT_Type_UFP)ProdTypeUFP)+"";
                    // Under revision 1, a non-cable product type of 3 is shown as "Reserved",
                    // while prodTypeUFP still holds the cast value.
                    if (specRev == 0x01)
                    {
                        if (ProdTypeUFP == 3)
                        {
                            prodStr = "Reserved";
                        }
                    }
                }

                // The DFP product type is decoded only with specRev 2. Otherwise prodTypeDFP stays
                // UNKNOWN.
                if (specRev == 0x02)
                {
                    prodStrUFP = (VDM_PRODUCT_Type_DFP)ProdTypeDFP+"";
                    prodTypeDFP = (VDM_PRODUCT_Type_DFP)ProdTypeDFP;
                }

                // The vendor ID's display text comes from CCDecodeHelper.GetVendorInfo.
                string USBVID = CCDecodeHelper.GetVendorInfo((int)VID);

                string pdName = "ID Header VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                pdoData.PdoDesc = pdName;

                pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Vendor_ID, VID, VID, USBVID, VIDBin));
                // Revision 2 adds the reserved field, the DFP type and the connector type. Other
                // revisions add one wider reserved field with no bit label.
                if (specRev == 0x02)
                {
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Rsvd2, Rsvd2, "", "[16:20]"));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Product_Type_DFP, ProdTypeDFP, ProdTypeDFP, prodStrUFP, ProdtypeDFPBin));

                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Connector_Type, ConnType, ConnType, ((ConnectorTypeVDM)ConnType).ToString(), ConnTypeBin));
                }
                else
                {
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, Rsvd1, Rsvd1, "", ""));
                }
                pdoData.ElementList.Add(new PDOElement(PDOEnum.ModalOperation_supported, ModalOper, ModalOper, modeOper, ModalOperBin));

                // The product type element shows the cable or UFP text chosen above from portRole.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Product_Type_UFP_Cable, ProdTypeUFP, ProdTypeUFP, prodStr, ProdtypelbBin));

                pdoData.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Device, DataCap_USB_Device, DataCap_USB_Device, deviceData, DataCapDevBIn));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.Data_Capable_as_USB_Host, DataCap_USB_Host, DataCap_USB_Host, hostData, DataCapHostBIn));

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetVDM_DISCOV_ID_Responder()" + ex, DebLogIdentifierHost.Default);
            }

            return pdoData;
        }

        /// <summary>
        /// Decodes the cert stat VDO at position 2 of a Discover Identity response. With specRev 2
        /// the whole word is the XID; otherwise the low 20 bits are the XID and the top 12 bits are
        /// reserved.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_CertStat_PDO3(uint uiPDO, uint specRev)
        {
            PDOData pdoData = new PDOData("");
            pdoData.PdoRawData = uiPDO;
            try
            {
                // Bits 31:20, added only for revisions other than 2.
                uint reserved = ((uiPDO >> 20) & 0xFFF);
                // XID_1 keeps the low 20 bits and prints them as 20-bit hex. XID_2 keeps all 32
                // bits.
                uint XID_1 = (uiPDO & 0x000FFFFF);
                uint XID_2 = (uiPDO & 0xFFFFFFFF);
                string XidStr = CCDecodeHelper.GetHexString(XID_1, 20);
                string XidStr2 = CCDecodeHelper.GetHexString(XID_2, 32);
                string resvdBin = "[31:0]";

                string XIDBin = "[]";
                string XIDBin2 = "[31:0]";


                string pdName = "Cert Stat VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);

                // Both branches use the same description; they differ only in which elements are
                // added.
                if (specRev == 0x02)
                {
                    pdoData.PdoDesc = pdName;

                    pdoData.ElementList.Add(new PDOElement(PDOEnum.XID, XID_2, XID_2, XidStr2, XIDBin2));
                }
                else
                {

                    pdoData.PdoDesc = pdName;

                    pdoData.ElementList.Add(new PDOElement(PDOEnum.XID, XID_1, XID_1, XidStr, XIDBin));
                    pdoData.ElementList.Add(new PDOElement(PDOEnum.Reserved, reserved, reserved, "", resvdBin));
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetVDM_DISCOV_ID_RES_CertStat_PDO3()" + ex, DebLogIdentifierHost.Default);
            }

            return pdoData;
        }

        /// <summary>
        /// Decodes the product VDO at position 3 of a Discover Identity response. The upper 16 bits
        /// are reported as the USB product ID and the lower 16 bits as bcdDevice, each with a
        /// 16-bit hex string.
        /// </summary>
        private PDOData GetVDM_DISCOV_ID_RES_ProductVDO_PDO4(uint uiPDO)
        {
            PDOData pdoData = new PDOData("");
            pdoData.PdoRawData = uiPDO;
            try
            {
                // Despite their names, Reserved and reservedVal carry the product ID and bcdDevice
                // values added below.
                uint Reserved = ((uiPDO >> 16) & 0xFFFF);
                uint reservedVal = (uiPDO & 0xFFFF);

                string ReservedBin = "[31:16]";
                string reservedValBin = "[15:0]";

                string ReservedStr = CCDecodeHelper.GetHexString(Reserved, 16);
                string reservedStrVal = CCDecodeHelper.GetHexString(reservedVal, 16);

                string pdName = "Product VDO: " + CCDecodeHelper.GetHexString(uiPDO, 32);
                pdoData.PdoDesc = pdName;
                // The low half, bcdDevice, is added before the high half, keeping the low-to-high
                // order used by the other decoders.
                pdoData.ElementList.Add(new PDOElement(PDOEnum.bcdDevice, reservedVal, reservedVal, reservedStrVal, reservedValBin));
                pdoData.ElementList.Add(new PDOElement(PDOEnum.USB_Product_ID, Reserved, Reserved, ReservedStr, ReservedBin));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ErrorOcc, "GetVDM_DISCOV_ID_RES_CertStat_PDO3()" + ex, DebLogIdentifierHost.Default);
            }
            return pdoData;
        }


     }
}
