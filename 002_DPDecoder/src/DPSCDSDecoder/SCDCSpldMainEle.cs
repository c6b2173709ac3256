/*
 * One main element of a payload, named by an SCDCSFieldName value. It stores a value, a
 * description, an address, start and end addresses, raw bytes, and sub-elements appended by
 * AddDPCDSubField. ToString shows the name with the bytes in hex. GetByteIndex turns a
 * sub-element's bit-range label back into its byte number.
 */
using DPAuxDecoder.Enums;

namespace DPDecoder.Models
{
    public class SCDCSpldMainEle
    {
        public List<SCDCSpldsubEle> PldSubElements { get; set; }
        public SCDCSpldMainEle(SCDCSFieldName field, int value, string description, int address, int startBy, int endby, List<byte> pldData)
        {
            MainFldName = field;
            Value = value;
            Desc = description;
            StAddr = startBy;
            EndAddr = endby;
            PldData = pldData;
            // Null payload bytes become an empty list, so ToString never dereferences null.
            if (pldData == null) PldData = new List<byte>();
            PldSubElements = new List<SCDCSpldsubEle>();
            Addr = address;
        }
        public List<byte> PldData { get; set; }
        public int StAddr { get; private set; }
        public int EndAddr { get; private set; }
        public SCDCSFieldName MainFldName { get; set; }
        public int Value { get; set; }
        public string Desc { get; set; }
        public int Addr { get; set; }
        public void AddDPCDSubField(SCDCSpldsubEle subField)
        {
            PldSubElements.Add(subField);
        }
        public override string ToString()
        {
            string Desc = "";
            // For the bytes {0x05, 0xFF}, the output is "Name: 0x05 0xFF"; empty data gives "Name:
            // 0x".
            Desc = $"{MainFldName}: " + "0x" + BitConverter.ToString(PldData.ToArray()).ToUpper().Replace("-", " 0x");
            return Desc;
        }

        /// <summary>
        /// For "B2-b4:1", the text before '-' loses its leading 'B' and parses to 2. Labels without
        /// '-', or with text that doesn't parse, give 0.
        /// </summary>
        public int GetByteIndex(string BitDescription)
        {
            int RetVal = 0;
            string[] BitGrp = BitDescription.Split("-");
            if (BitGrp.Length > 1)
            {
                string BitGrp1 = BitGrp[0].Remove(0, 1);
                Int32.TryParse(BitGrp1, out RetVal);
            }
            return RetVal;
        }
    }
}
