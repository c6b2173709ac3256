/*
 * Represents one decoded DPCD register, with its field name, raw value, description and address.
 * It also holds a list of bit-level sub-fields that starts empty and grows through
 * AddDPCDSubField.
 */
using DPAuxDecoder.Enums;
using System.Collections.Generic;

namespace DPAuxDecoder.Models
{
    public class DPCDPldMainEle
    {
        public DPCDPldMainEle(DPCDFieldName field, int value, string description, int address)
        {
            MainFldName = field;
            Value = value;
            Desc = description;
            PldSubElements = new List<DPCDPldSubEle>();
            Addr = address;
        }
        public DPCDFieldName MainFldName { get; set; }
        public int Value { get; set; }
        public string Desc { get; set; }
        public int Addr { get; set; }

        public List<DPCDPldSubEle> PldSubElements { get; set; }

        public void AddDPCDSubField(DPCDPldSubEle subField)
        {
            PldSubElements.Add(subField);
        }

        public override string ToString()
        {
            string s = "";
            // Shows only the name and value, not the sub-fields.
            s = $"{this.MainFldName.ToString()}: {this.Value}";
            return s;
        }

    }
}
