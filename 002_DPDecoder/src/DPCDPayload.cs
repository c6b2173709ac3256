/*
 * Collects decoded DPCD register fields as main elements, each with its own sub-fields, and
 * answers lookups by field name, address or both. The single-element add replaces any element at
 * the same address, while the list add appends without checking. GetSubEle never returns null:
 * when nothing matches, it returns a placeholder whose Value is -1. GetAUXPhaseDetails builds on
 * these lookups to classify the link-training phase from which fields are present and what they
 * hold.
 */
using DPAuxDecoder.Enums;
using System;
using System.Collections.Generic;

namespace DPAuxDecoder.Models
{
    public class DPCDPayload
    {
        public List<DPCDPldMainEle> MainElements { get; private set; }
        public DPCDAddressMapping FieldAddrMap { get; private set; }

        public DPCDPayload()
        {
            MainElements = new List<DPCDPldMainEle>();
            FieldAddrMap = DPCDAddressMapping.Reserved;
        }
        public void AddMainElement(DPCDPldMainEle field)
        {
            // Keeps at most one element per address for this overload. The replacement goes to the
            // end of the list, not into the old position.
            int ind = MainElements.FindIndex(x => x.Addr == field.Addr);
            if (ind != -1)
            {
                MainElements.RemoveAt(ind);
            }
            MainElements.Add(field);
        }
        public void AddMainElement(List<DPCDPldMainEle> fields)
        {
            // Appends with no duplicate check, so two entries can share an Addr, and the Find
            // lookups then return the first one.
            MainElements.AddRange(fields);
        }
        public void UpdateFieldName(DPCDAddressMapping dpcdAddMap)
        {
            FieldAddrMap = dpcdAddMap;
        }
        public DPCDPldMainEle GetMainEle(DPCDFieldName mainFldName = DPCDFieldName.NONE, int address = -1)
        {
            DPCDPldMainEle ele = null;
            if (MainElements != null)
            {
                // With both arguments given, both must match. With one given, only that one is
                // used. With neither, the method returns null.
                if (address != -1 && mainFldName != DPCDFieldName.NONE)
                    ele = MainElements.Find(x => x.MainFldName == mainFldName && x.Addr == address);
                else if (address != -1)
                    ele = MainElements.Find(x => x.Addr == address);
                else if (mainFldName != DPCDFieldName.NONE)
                    ele = MainElements.Find(x => x.MainFldName == mainFldName);
            }
            return ele;
        }

        public DPCDPldSubEle GetSubEle(DPCDSubFields subFldName, DPCDFieldName mainEle = DPCDFieldName.NONE, int address = -1)
        {
            DPCDPldSubEle ele = null;

            // When a main field name is given, the address argument is ignored and only the first
            // main element with that name is searched.
            if (mainEle != DPCDFieldName.NONE)
            {
                var get = MainElements.Find(x => x.MainFldName == mainEle);
                if (get != null)
                {
                    ele = get.PldSubElements.Find(y => y.SubFldName == subFldName);
                }
            }
            else if (MainElements != null)
            {
                for (int i = 0; i < MainElements.Count; i++)
                {
                    // An address of -1 matches every main element; any other value skips elements
                    // at other addresses.
                    if (address != -1 && MainElements[i].Addr != address)
                        continue;

                    ele = MainElements[i].PldSubElements.Find(y => y.SubFldName == subFldName);
                    if (ele != null)
                        break; // No need to check further if found
                }
            }

            // Returns a placeholder instead of null, so callers test for Value -1 rather than
            // null.
            return ele is null ? new DPCDPldSubEle() : ele;
        }

        public PhaseIndex GetAUXPhaseDetails(out bool isSwingAvail, out TPSIndex tpsIndex)
        {
            isSwingAvail = false;
            PhaseIndex phase = PhaseIndex.DontCare;
            tpsIndex = TPSIndex.None;
            try
            {
                List<DPCDFieldName> listflds = [DPCDFieldName.LANE0_1_STATUS, DPCDFieldName.LANE2_3_STATUS, DPCDFieldName.LANE_COUNT_SET, DPCDFieldName.LINK_BW_SET,
                    DPCDFieldName.TRAINING_AUX_RD_INTERVAL, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2,
                    DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3, DPCDFieldName.SUPPORTED_LINK_RATES, DPCDFieldName.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CAPABILITIES, DPCDFieldName.SINK_DEVICE_AUX_FRAME_SYNC_CAPABILITY,
                DPCDFieldName.EDP_COMPRESSION_ALGORITHM_REVISION, DPCDFieldName.LANE_ALIGN_STATUS_UPDATED, DPCDFieldName.LANE_ALIGN_STATUS_UPDATED_ESI, DPCDFieldName.MAX_LANE_COUNT];

                // If any one of these fields has been decoded, the phase is at least General
                // instead of DontCare.
                for (int i = 0; i < listflds.Count; i++)
                {
                    DPCDPldMainEle? temp = GetMainEle(listflds[i]);
                    if (temp != null)
                    {
                        phase = PhaseIndex.General;
                        break;
                    }
                }
                DPCDPldSubEle? ele = GetSubEle(DPCDSubFields.TRAININGPATTERNSELECT);
                DPCDPldSubEle? ele1 = GetSubEle(DPCDSubFields.SCRAMBLINGDISABLE);

                // Because GetSubEle returns a placeholder, a missing training-pattern field
                // reaches these checks with Value -1 and matches none of them, which leaves the
                // earlier phase in place.
                if (ele != null && ele1 != null)
                {
                    // Pattern 0 maps to LTDis_Phase and 1 to CR_Phase. Values 2 to 4 map to
                    // EQ_SL_Phase with a matching TPS index; for example, 3 gives TPS3.
                    if (ele.Value == 0)
                    {
                        phase = PhaseIndex.LTDis_Phase;
                    }
                    else if (ele.Value == 1)
                    {
                        phase = PhaseIndex.CR_Phase;
                    }
                    else if (ele.Value == 2 || ele.Value == 3 || ele.Value == 4)
                    {
                        if (ele.Value == 2)
                        {
                            tpsIndex = TPSIndex.TPS2;
                        }
                        else if (ele.Value == 3)
                        {
                            tpsIndex = TPSIndex.TPS3;
                        }
                        else if (ele.Value == 4)
                        {
                            tpsIndex = TPSIndex.TPS4;
                        }
                        phase = PhaseIndex.EQ_SL_Phase;
                    }
                }

                DPCDPldSubEle? ele2 = GetSubEle(DPCDSubFields.POSTLTADJREQINPROGRESS);
                // This runs after the pattern checks, so a value of 1 here overrides any phase set
                // above with Post_LT.
                if (ele2 != null)
                {
                    if (ele2.Value == 1)
                        phase = PhaseIndex.Post_LT;
                }
                DPCDPldSubEle? ele3 = GetSubEle(DPCDSubFields.VOLTAGESWINGSET);
                // The swing is reported as available whenever a VOLTAGESWINGSET sub-field exists
                // in any main element, since only the placeholder carries -1.
                if (ele3.Value != -1)
                {
                    isSwingAvail = true;
                }
            }
            catch (Exception) { }
            return phase;
        }
        public override string ToString()
        {
            string s = "";
            // Names only the first main element and returns an empty string when there are none.
            if (MainElements.Count > 0)
                s += $"{MainElements[0].MainFldName}";
            return s;
        }
    }
}
