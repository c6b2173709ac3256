/*
 * Represents one bit field inside a DPCD register, with its value, address, bit range and allowed
 * minimum and maximum.
 */
using DPAuxDecoder.Enums;

namespace DPAuxDecoder.Models
{
    public class DPCDPldSubEle
    {
        public DPCDPldSubEle(DPCDSubFields field, string fldDispName, int value, string description, int address, int stBit, int spBit, int minVal, int maxVal)
        {
            SubFldName = field;
            Value = value;
            Desc = description;
            Addr = address;
            StBit = stBit;
            EndBit = spBit;
            MaxVal = maxVal;
            MinVal = minVal;
            SubFldDispName = fldDispName;
            // The end bit is written first; for example, stBit 0 and spBit 3 give "[3:0]b".
            BitRangeDesc = $"[{spBit}:{stBit}]b";
        }

        /// <summary>
        /// Sets every numeric member to -1, which is the placeholder that DPCDPayload.GetSubEle
        /// returns for a miss. The string members stay null and SubFldName keeps its enum default.
        /// </summary>
        public DPCDPldSubEle()
        {
            Value = -1;
            Addr = -1;
            StBit = -1;
            EndBit = -1;
            MaxVal = -1;
            MinVal = -1;
        }
        public DPCDSubFields SubFldName { get; set; }
        public string SubFldDispName { get; set; }
        public int Value { get; set; }
        public string Desc { get; set; }
        public int Addr { get; set; }
        public int StBit { get; private set; }
        public int EndBit { get; private set; }
        public int MinVal { get; private set; }
        public int MaxVal { get; private set; }
        public string BitRangeDesc { get; private set; }

        public override string ToString()
        {
            string s = "";
            s = $"{this.SubFldName.ToString()}: {this.Value} : StBit:{StBit} SpBit:{EndBit}";
            return s;
        }
    }
}
