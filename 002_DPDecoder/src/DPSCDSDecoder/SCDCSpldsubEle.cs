/*
 * One bit-field of a payload element, named by an SCDCSFieldName value. It holds a display name, a
 * value, a description, an address, a start and stop bit, bytes and a checkbox flag. The full
 * constructor also formats BitRangeDesc, which SCDCSpldMainEle.GetByteIndex parses.
 */
using DPAuxDecoder.Enums;

namespace DPDecoder.Models
{
    public class SCDCSpldsubEle
    {
        public SCDCSpldsubEle(SCDCSFieldName field, string fldDispName, int value, string description, int address, int stBit, int spBit,
            List<byte> pldData, int byteindex, bool checkbox = false)
        {
            SubFldName = field;
            Value = value;
            Desc = description;
            Addr = address;
            StBit = stBit;
            EndBit = spBit;
            PldData = pldData;
            CheckBox = checkbox;
            if (pldData == null) PldData = new List<byte>();
            SubFldDispName = fldDispName;
            // With byteindex 0, spBit 3 and stBit 2, the label reads "B0-b3:2".
            BitRangeDesc = $"B{byteindex}-b{spBit}:{stBit}";
        }
        /// <summary>
        /// This is the placeholder that SCDCSPayload.GetSubEle returns on a miss. Its -1 fields
        /// signal "not found", and its empty PldData keeps ToString working.
        /// </summary>
        public SCDCSpldsubEle()
        {
            Value = -1;
            PldData = new List<byte>();
            Addr = -1;
            StBit = -1;
            EndBit = -1;
        }

        public List<byte> PldData { get; set; }
        public SCDCSFieldName SubFldName { get; set; }
        public string SubFldDispName { get; set; }
        public int Value { get; set; }
        public string Desc { get; set; }
        public int Addr { get; set; }
        public bool CheckBox { get; set; }
        public int StBit { get; private set; }
        public int EndBit { get; private set; }

        public string BitRangeDesc { get; private set; }
        public override string ToString()
        {
            string Desc = "";
            Desc = $"{SubFldDispName}: " + "0x" + BitConverter.ToString(PldData.ToArray()).ToUpper().Replace("-", " 0x") + $" : StBit:{StBit} SpBit:{EndBit}";
            return Desc;
        }

    }
}
