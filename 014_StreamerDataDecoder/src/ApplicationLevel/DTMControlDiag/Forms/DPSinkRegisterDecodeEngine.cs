/*
 * Converts sink register snapshots between raw address-to-byte maps and structured decoded
 * payloads for the DPCD, SCDCS, EDID and EDID CEA spaces. DPSinkRegisterDecodedData holds one
 * payload container per space. The engine works directly on the caller's raw-data and decoded-data
 * objects, reading from one and changing the other. The Decode methods walk raw addresses and ask
 * the helper's payload decoder for field names, byte widths and sub-fields, then append main
 * elements. The Update methods go the other way, packing edited sub-field values back into raw
 * bytes. Every method that has a catch logs any exception and ends that pass early, keeping
 * whatever was already added or written.
 */
using DPAuxDecoder.Decoder;
using DPAuxDecoder.Models;
using DPDecoder.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivatra.Core.ConnectionManager.Extracted;
using DPAuxDecoder.Enums;
using AppFrameWork;



namespace HDMIProtocolDecode
{
    /// <summary>
    /// Holds one payload container per register space; the constructor fills every slot, so the
    /// engine's methods use them without null checks.
    /// </summary>
    public class DPSinkRegisterDecodedData
    {
        public DPCDPayload DPCDDecData = null;
        public EDIDPayload EDIDDecData = null;
        public SCDCSPayload SCDCSDecData = null;
        public EDIDCEAPayload EDIDCEADecData = null;

        public DPSinkRegisterDecodedData()
        {
            DPCDDecData = new DPCDPayload();
            EDIDDecData = new EDIDPayload();
            SCDCSDecData = new SCDCSPayload();
            EDIDCEADecData = new EDIDCEAPayload();
        }
    }

    public class DPSinkRegisterDecodeEngine
    {
        /// <summary>
        /// Supplies field-name lookups, byte widths and sub-field decoding through its
        /// DecodePayload member.
        /// </summary>
        private DPAUXDecodeEngine DecodeHelper = null;
        /// <summary>
        /// Both objects are held as given, so Update methods overwrite entries in the caller's raw
        /// maps in place and Decode methods change the caller's element lists.
        /// </summary>
        private DPAUXRawData RawDat = null;
        private DPSinkRegisterDecodedData DecDat = null;

        public DPSinkRegisterDecodeEngine(DPAUXRawData rawData, DPSinkRegisterDecodedData decData)
        {
            DecodeHelper = new DPAUXDecodeEngine();
            RawDat = rawData;
            DecDat = decData;
        }

        /// <summary>
        /// Rebuilds the DPCD element list from raw bytes, one element per present address; each
        /// element gets its field name from the address and its sub-fields from
        /// UpdateNativeAuxSubFields before it is appended.
        /// </summary>
        public void DecodeandUpdateDPCDRegData(int stAddress, int Length = 0)
        {
            try
            {
                // Cleared first so a repeated decode replaces the earlier result instead of adding
                // to it.
                DecDat.DPCDDecData.MainElements.Clear();

                int maxCnt = RawDat.RawDataDPCD.Count;
                // Length becomes an exclusive end address. A non-zero Length within the entry
                // count is added to stAddress, so stAddress 0x100 with Length 16 visits 0x100 to
                // 0x10F. Zero or a larger Length uses the entry count itself as the end, not
                // stAddress plus it, so with 300 entries the loop stops before address 300.
                if ((Length == 0) || (Length > maxCnt))
                    Length = maxCnt;
                else
                    Length = Length + stAddress;

                for (int i = stAddress; i < Length; i++)
                {
                    // Addresses absent from the raw map produce no element, so the resulting list
                    // can have address gaps.
                    if (RawDat.RawDataDPCD.ContainsKey((uint)i))
                    {
                        int rawData = RawDat.RawDataDPCD[(uint)i];
                        DPCDFieldName NameEnum = DecodeHelper.DecodePayload.GetDPCDField(i);
                        DPCDPldMainEle mainPldEle = new DPCDPldMainEle(NameEnum, rawData, "", i);

                        // Sub-fields are filled in before the element is added, so an exception
                        // here leaves that element out of the list.
                        DecodeHelper.DecodePayload.UpdateNativeAuxSubFields(i, rawData, mainPldEle);
                        DecDat.DPCDDecData.AddMainElement(mainPldEle);
                    } 
                    else
                    {
                        // reg has no value in Rawdata.
                    }
                }
            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }
        }

        /// <summary>
        /// Decodes SCDCS registers into main elements that can span several bytes. Unlike the DPCD
        /// and CEA decodes, it does not clear the existing element list, so each call appends to
        /// it.
        /// </summary>
        public void DecodeandUpdateSCDCSRegData(int stAddress, int Length = 0)
        {
            try
            {
                int maxCnt = RawDat.RawDataSCDCS.Count;
                // Uses the same end-address rule as the DPCD decode: zero or an oversized Length
                // makes the entry count the exclusive end.
                if ((Length == 0) || (Length > maxCnt))
                    Length = maxCnt;
                else
                    Length = Length + stAddress;

                // The walk begins one past stAddress, so the register at stAddress itself is not
                // decoded here.
                for (int i = stAddress + 1; i < Length; i++)
                {
                    if (RawDat.RawDataSCDCS.ContainsKey((uint)i))
                    {
                        int rawData = RawDat.RawDataSCDCS[(uint)i];
                        SCDCSFieldName NameEnum = DecodeHelper.DecodePayload.GetSCDCSField(i);

                        int StAddr = i;
                        // The helper gives the field's width in bytes. The inner loop then
                        // advances i over the trailing bytes so the outer loop resumes at the next
                        // field. Example: a 2-byte field at 0x20 collects raw[0x20] and raw[0x21],
                        // gets StAddr 0x20 and end 0x22, and the next iteration starts at 0x22.
                        int NoOfBytesToread = DecodeHelper.DecodePayload.GetNumberofBytesValue(i, true);
                        List<byte> pldData = new List<byte>() { RawDat.RawDataSCDCS[(uint)i] };
                        int j;
                        for (j = 1; j < NoOfBytesToread; j++)
                        {
                            i++;
                            // Trailing bytes are read without a presence check; a missing address
                            // throws, and the catch ends the whole pass while keeping the elements
                            // already added.
                            pldData.Add(RawDat.RawDataSCDCS[(uint)i]);
                        }
                        // The end address is exclusive (start plus width); the Update methods
                        // subtract StAddr from it to get the byte count.
                        SCDCSpldMainEle mainPldEle = new SCDCSpldMainEle(NameEnum, rawData, "", StAddr, StAddr, StAddr + NoOfBytesToread, pldData);
                        DecodeHelper.DecodePayload.UpdateNativeAuxSubFieldsSCDCS(StAddr, rawData, mainPldEle);
                        DecDat.SCDCSDecData.AddMainElement(mainPldEle);
                    }
                    else
                    {
                        // reg has no value in Rawdata.
                    }
                }
            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }
        }

        /// <summary>
        /// Rebuilds the EDID CEA element list from the raw EDID map with the same multi-byte walk
        /// as the SCDCS decode. It starts at stAddress itself and calls GetNumberofBytesValue with
        /// the flag false.
        /// </summary>
        public void DecodeandUpdateEDIDCeaRegData(int stAddress, int Length = 0)
        {
            try
            {
                // Existing elements are removed so the list reflects only this pass.
                DecDat.EDIDCEADecData.RemoveALlElement();

                int maxCnt = RawDat.RawDataEDID.Count;
                if ((Length == 0) || (Length > maxCnt))
                    Length = maxCnt;
                else
                    Length = Length + stAddress;

                for (int i = stAddress; i < Length; i++)
                {
                    if (RawDat.RawDataEDID.ContainsKey((uint)i))
                    {
                        int rawData = RawDat.RawDataEDID[(uint)i];

                        int StAddr = i;
                        int NoOfBytesToread = DecodeHelper.DecodePayload.GetNumberofBytesValue(i, false);
                        List<byte> pldData = new List<byte>() { RawDat.RawDataEDID[(uint)i] };
                        for (int j = 1; j < NoOfBytesToread; j++)
                        {
                            i++;
                            pldData.Add(RawDat.RawDataEDID[(uint)i]);
                        }
                        // The element is created with an empty name; the sub-field decoder returns
                        // the name through outName, and it is assigned afterwards.
                        EDIDCEAMainEle mainPldEle = new EDIDCEAMainEle("", rawData, "", StAddr, StAddr, StAddr + NoOfBytesToread, pldData);
                        DecodeHelper.DecodePayload.UpdateNativeAuxSubFieldsEDIDCEA(StAddr, rawData, mainPldEle, out string outName);
                        mainPldEle.MainFldName = outName;
                        DecDat.EDIDCEADecData.AddMainElement(mainPldEle);
                    }
                    else
                    {
                        // reg has no value in Rawdata.
                    }


                }
            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }

        }

        /// <summary>
        /// Decodes the base EDID block into EDIDDecData and then the part from address 128 into
        /// EDIDCEADecData, so one call refreshes both containers.
        /// </summary>
        public void DecodeandUpdateEDIDRegData(int stAddress, int spAddress = 0)
        {
            try
            {
                DecodeHelper.GetDPCDMetaDetails();

                // Raw EDID values are passed as a flat list in the map's enumeration order rather
                // than keyed by address, so the decoder works on list positions.
                DecodeHelper.DecodePayload.DecodeI2CAuxPayload(RawDat.RawDataEDID.Values.ToList(), stAddress, 128, DecDat.EDIDDecData);
                int strAddress = 128;
                // 128 is hardcoded to get decoded details of Cea elements, other wise there is a spcail case where address 128 is getting lost from edid address 
                DecodeandUpdateEDIDCeaRegData(strAddress, 0);
            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }

        }

        /// <summary>
        /// Writes edited DPCD sub-field values back into the raw map, rebuilding each register byte
        /// from its sub-fields.
        /// </summary>
        public void UpdateDPCDRawDataUsingDecData(int stAddress, int Length = 0)
        {
            try
            {
                // Begins at the first element whose address is at or above stAddress; if no
                // element qualifies, the walk falls back to index 0.
                int mainStIdx = DecDat.DPCDDecData.MainElements.FindIndex(x => x.Addr >= stAddress);
                if (mainStIdx == -1)
                    mainStIdx = 0;

                // Here Length counts elements, not addresses. A non-zero Length within the element
                // count gives an exclusive end index of mainStIdx + Length; otherwise every
                // element from mainStIdx to the end of the list is visited.
                if ((Length == 0) || (Length > DecDat.DPCDDecData.MainElements.Count))
                    Length = DecDat.DPCDDecData.MainElements.Count;
                else
                    Length += mainStIdx;

                for (int i = mainStIdx; i < Length; i++)
                {
                    DPCDPldMainEle mainElement = DecDat.DPCDDecData.MainElements[i];
                    if (RawDat.RawDataDPCD.ContainsKey((uint)mainElement.Addr))
                    {
                        // regVal starts at zero, so bits not covered by any sub-field are written
                        // back as 0 rather than keeping their old raw value.
                        int regVal = 0;
                        for (int j = 0; j < mainElement.PldSubElements.Count; j++)
                        {
                            DPCDPldSubEle subElement = mainElement.PldSubElements[j];
                            // The width mask and shift place each value into its bit span and drop
                            // anything wider. Example: StBit 4 and EndBit 6 give mask 0b111; value
                            // 5 becomes (5 << 4) & 0x70 = 0x50, while value 9 is cut to 0x10.
                            int mask = (1 << (subElement.EndBit - subElement.StBit + 1)) - 1;
                            byte updatedBits = (byte)(((subElement.Value << subElement.StBit) & (mask << subElement.StBit)));
                            regVal |= updatedBits;
                        }
                        RawDat.RawDataDPCD[(uint)mainElement.Addr] = (byte)regVal;
                    }
                    else
                    {
                        // reg has no value in Rawdata.
                    }
                }

            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }
        }

        /// <summary>
        /// Writes SCDCS sub-field edits back into the raw map, including fields that span several
        /// bytes. The start index and element count are chosen the same way as in the DPCD update.
        /// </summary>
        public void UpdateSCDCSRawDataUsingDecData(int stAddress, int Length = 0)
        {
            try
            {
                int mainStIdx = DecDat.SCDCSDecData.MainElements.FindIndex(x => x.Addr >= stAddress);
                if (mainStIdx == -1)
                    mainStIdx = 0;

                if ((Length == 0) || (Length > DecDat.SCDCSDecData.MainElements.Count))
                    Length = DecDat.SCDCSDecData.MainElements.Count;
                else
                    Length += mainStIdx;

                for (int i = mainStIdx; i < Length; i++)
                {
                    byte regVal = 0;
                    SCDCSpldMainEle mainElement = DecDat.SCDCSDecData.MainElements[i];
                    if (RawDat.RawDataSCDCS.ContainsKey((uint)mainElement.Addr))
                    {
                        // Because EndAddr is exclusive, this is the field's width in bytes.
                        int NoOfBytes = mainElement.EndAddr - mainElement.StAddr;

                        // A field with exactly one sub-field is handled here and always skips the
                        // general packing below, whichever branch runs.
                        if ((NoOfBytes >= 1) && (mainElement.PldSubElements.Count == 1))
                        {
                            int regBitRange = mainElement.PldSubElements[0].EndBit - mainElement.PldSubElements[0].StBit;

                            // A sub-field covering all eight bits copies its payload bytes to
                            // consecutive addresses from the element's address. A narrower
                            // sub-field writes only its first payload byte into the first address,
                            // shifted to StBit and truncated to a byte, which clears the other
                            // bits.
                            if(regBitRange == 7)
                            {
                                for (int k = 0; k < mainElement.PldSubElements[0].PldData.Count; k++)
                                {
                                    RawDat.RawDataSCDCS[(uint)mainElement.Addr + (uint)k] = mainElement.PldSubElements[0].PldData[k];
                                }
                                continue;
                            }
                            else
                                RawDat.RawDataSCDCS[(uint)mainElement.Addr] = (byte)(mainElement.PldSubElements[0].PldData[0] << mainElement.PldSubElements[0].StBit);
                                continue;

                        }

                        // In the general case, sub-fields are grouped by the byte offset that
                        // GetByteIndex derives from BitRangeDesc. Values are ORed into regVal
                        // while the offset stays the same, and regVal is written to Addr + offset
                        // when the offset changes. Sub-fields are expected in byte order:
                        // returning to an earlier offset overwrites that byte, and a first
                        // sub-field at a non-zero offset writes 0 to the field's first byte.
                        int currByteAddrOffset = 0;
                        regVal = 0;

                        for (int j = 0; j < mainElement.PldSubElements.Count; j++)
                        {
                            SCDCSpldsubEle subElement = mainElement.PldSubElements[j];

                            int byteIdx = mainElement.GetByteIndex(mainElement.PldSubElements[j].BitRangeDesc);
                            if (currByteAddrOffset == byteIdx)
                            {
                                int val = mainElement.PldSubElements[j].PldData[0];
                                regVal |= (byte)(val << mainElement.PldSubElements[j].StBit);
                            }
                            else
                            {
                                // Example: sub-fields at offset 0 for bits 0-3 (value 0x2) and
                                // bits 4-7 (value 0x1) build 0x12. A sub-field at offset 1 for
                                // bits 0-7 (value 0xAB) then writes 0x12 to Addr and starts regVal
                                // at 0xAB, which the final write puts at Addr + 1.
                                RawDat.RawDataSCDCS[(uint)mainElement.Addr + (uint)currByteAddrOffset] = regVal;     // update pervious value to raw data
                                currByteAddrOffset = byteIdx;
                                int val = mainElement.PldSubElements[j].PldData[0];

                                if ((mainElement.PldSubElements[j].EndBit - mainElement.PldSubElements[j].StBit) == 7)
                                    regVal = (byte)val;
                                else
                                    regVal = (byte)(val << mainElement.PldSubElements[j].StBit);
                            }
                        }

                        // Inside the loop a byte is written only when the offset changes, so the
                        // last group is written here.
                        RawDat.RawDataSCDCS[(uint)mainElement.Addr + (uint)currByteAddrOffset] = regVal;     // update last value to raw data                        

                    }
                    else
                    {
                        // reg has no value in Rawdata.
                    }
                }

            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }
        }

        /// <summary>
        /// Mirrors the SCDCS write-back for the EDID CEA elements, writing into RawDataEDID. The
        /// default start of 128 selects elements at or above that address.
        /// </summary>
        public void UpdateEdidCeaRawDataUsingDecData(int stAddress = 128, int Length = 0)
        {
            try
            {
                int mainStIdx = DecDat.EDIDCEADecData.MainElements.FindIndex(x => x.Addr >= stAddress);
                if (mainStIdx == -1)
                    mainStIdx = 0;

                if ((Length == 0) || (Length > DecDat.EDIDCEADecData.MainElements.Count))
                    Length = DecDat.EDIDCEADecData.MainElements.Count;
                else
                    Length += mainStIdx;

                for (int i = mainStIdx; i < Length; i++)
                {
                    byte regVal = 0;
                    EDIDCEAMainEle mainElement = DecDat.EDIDCEADecData.MainElements[i];
                    if (RawDat.RawDataEDID.ContainsKey((uint)mainElement.Addr))
                    {
                        int NoOfBytes = mainElement.EndAddr - mainElement.StAddr;

                        if ((NoOfBytes >= 1) && (mainElement.PldSubElements.Count == 1))
                        {
                            int regBitRange = mainElement.PldSubElements[0].EndBit - mainElement.PldSubElements[0].StBit;

                            if (regBitRange == 7)
                            {
                                for (int k = 0; k < mainElement.PldSubElements[0].PldData.Count; k++)
                                {
                                    RawDat.RawDataEDID[(uint)mainElement.Addr + (uint)k] = mainElement.PldSubElements[0].PldData[k];
                                }
                                continue;
                            }
                            else
                                RawDat.RawDataEDID[(uint)mainElement.Addr] = (byte)(mainElement.PldSubElements[0].PldData[0] << mainElement.PldSubElements[0].StBit);
                            continue;

                        }

                        int currByteAddrOffset = 0;
                        regVal = 0;

                        for (int j = 0; j < mainElement.PldSubElements.Count; j++)
                        {
                            EDIDCEApldsubEle subElement = mainElement.PldSubElements[j];

                            int byteIdx = mainElement.GetByteIndex(mainElement.PldSubElements[j].BitRangeDesc);
                            if (currByteAddrOffset == byteIdx)
                            {
                                int val = mainElement.PldSubElements[j].PldData[0];
                                regVal |= (byte)(val << mainElement.PldSubElements[j].StBit);
                            }
                            else
                            {
                                RawDat.RawDataEDID[(uint)mainElement.Addr + (uint)currByteAddrOffset] = regVal;     // update pervious value to raw data
                                currByteAddrOffset = byteIdx;
                                int val = mainElement.PldSubElements[j].PldData[0];

                                if ((mainElement.PldSubElements[j].EndBit - mainElement.PldSubElements[j].StBit) == 7)
                                    regVal = (byte)val;
                                else
                                    regVal = (byte)(val << mainElement.PldSubElements[j].StBit);
                            }
                        }

                        RawDat.RawDataEDID[(uint)mainElement.Addr + (uint)currByteAddrOffset] = regVal;     // update last value to raw data                        

                    }
                    else
                    {
                        // reg has no value in Rawdata.
                    }
                }

            }
            catch (Exception e1)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()}", e1);
            }
        }

        /// <summary>
        /// Copies base EDID payloads back into the raw map. Only the second level of SubFlds, the
        /// children of each child of EDIDDecData, is written. There is no catch here, so an
        /// exception reaches the caller.
        /// </summary>
        public void UpdateEDIDRawDataUsingDecData(int stAddress = 0, int Length = 0)
        {
            for (int i = 0; i < DecDat.EDIDDecData.SubFlds.Count; i++)
            {
                EDIDPayload parentFld = DecDat.EDIDDecData.SubFlds[i];
                for (int j = 0; j < parentFld.SubFlds.Count; j++)
                {
                    EDIDPayload edidData = parentFld.SubFlds[j];

                    int stAddr = edidData.StAddr;
                    int endAddr = edidData.EndAddr;
                    // k indexes the payload and advances only when an address is present, so
                    // absent addresses are skipped without using up a byte. EndAddr is inclusive
                    // here, and ElementAtOrDefault writes 0 once the payload runs out. Example:
                    // StAddr 8 and EndAddr 9 with payload [0x12, 0x34] write 0x12 to 8 and 0x34 to
                    // 9.
                    for (int k = 0, l = stAddr; l <= endAddr; l++)
                    {
                        if (RawDat.RawDataEDID.ContainsKey((uint)l))
                        {
                            RawDat.RawDataEDID[(uint)l] = edidData.PldData.ElementAtOrDefault(k);
                            k++;
                        }
                    }
                }
            }
        }
    }
}
