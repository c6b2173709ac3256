/*
 * Collects the main elements of one payload, together with a DPCD address mapping that starts as
 * Reserved and is changed only by UpdateFieldName. Elements enter through AddMainElement and are
 * found by field name, by address or by both. GetSubEle searches the sub-element lists of the main
 * elements and returns an empty placeholder instead of null.
 */
using DPAuxDecoder.Enums;

namespace DPDecoder.Models
{
    public class SCDCSPayload
    {
        public List<SCDCSpldMainEle> MainElements { get; private set; }
        public DPCDAddressMapping FieldAddrMap { get; private set; }
        public SCDCSPayload()
        {
            MainElements = new List<SCDCSpldMainEle>();
            FieldAddrMap = DPCDAddressMapping.Reserved;
        }

        /// <summary>
        /// Replaces any element that has the same Addr, so the newest element for an address ends
        /// up last.
        /// </summary>
        public void AddMainElement(SCDCSpldMainEle field)
        {
            int Index = MainElements.FindIndex(x => x.Addr == field.Addr);
            if (Index != -1)
            {
                MainElements.RemoveAt(Index);
            }
            MainElements.Add(field);
        }
        /// <summary>
        /// Appends the whole list as given, without the per-address replacement.
        /// </summary>
        public void AddMainElement(List<SCDCSpldMainEle> fields)
        {
            MainElements.AddRange(fields);
        }
        public void UpdateFieldName(DPCDAddressMapping dpcdAddMap)
        {
            FieldAddrMap = dpcdAddMap;
        }
        /// <summary>
        /// When both criteria are given, both must match; otherwise only the supplied one is used.
        /// With neither, the result is null.
        /// </summary>
        public SCDCSpldMainEle GetMainEle(SCDCSFieldName mainFldName = SCDCSFieldName.NONE, int address = -1)
        {
            SCDCSpldMainEle RetData = null;
            if (MainElements != null)
            {
                if (address != -1 && mainFldName != SCDCSFieldName.NONE)
                    RetData = MainElements.Find(x => x.MainFldName == mainFldName && x.Addr == address);
                else if (address != -1)
                    RetData = MainElements.Find(x => x.Addr == address);
                else if (mainFldName != SCDCSFieldName.NONE)
                    RetData = MainElements.Find(x => x.MainFldName == mainFldName);
            }
            return RetData;
        }
        public SCDCSpldsubEle GetSubEle(SCDCSFieldName subFldName, SCDCSFieldName mainEle = SCDCSFieldName.NONE, int address = -1)
        {
            SCDCSpldsubEle RetData = null;
            // With a main field name given, only the first main element of that name is searched,
            // and the address is ignored.
            if (mainEle != SCDCSFieldName.NONE)
            {
                SCDCSpldMainEle mainEleFound = MainElements.Find(x => x.MainFldName == mainEle);
                if (mainEleFound != null)
                {
                    RetData = mainEleFound.PldSubElements.Find(y => y.SubFldName == subFldName);
                }
            }
            else if (MainElements != null)
            {
                for (int iTemp = 0; iTemp < MainElements.Count; iTemp++)
                {
                    // An address of -1 matches any address. The first matching sub-element ends
                    // the scan.
                    if (address != -1 && MainElements[iTemp].Addr != address)
                        continue;
                    RetData = MainElements[iTemp].PldSubElements.Find(y => y.SubFldName == subFldName);
                    if (RetData != null)
                    {
                        break;
                    }
                }
            }
            // A miss yields a placeholder whose Value, Addr, StBit and EndBit are all -1, so
            // callers never receive null.
            if (RetData == null)
                RetData = new SCDCSpldsubEle();
            return RetData;
        }
        public override string ToString()
        {
            string Result = "";
            if (MainElements.Count > 0)
                Result += $"{MainElements[0].MainFldName}";
            return Result;
        }
    }
}
