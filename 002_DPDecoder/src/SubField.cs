/*
 * Describes the display and value metadata for one sub-field: entry maps, bit and byte
 * descriptions, default, range, units and multipliers.
 */
using System.Collections.Generic;

namespace DPAuxDecoder.Models
{
    public class SubField
    {
        /// <summary>
        /// Unlike the string fields, the two dictionaries have no initializer and start as null.
        /// </summary>
        public Dictionary<string, string> ComboBoxEntries;

        public Dictionary<string, bool> CheckBoxEntries;
        public string SubFieldName = "";
        public string BitDescription = "";
        public int FieldType = 0;
        public int DefaultValue = 0;

        public string Units = "";

        public int MinValue = 0;

        public int MaxValue = 0;

        public string Multipliers = "";

        public string ByteDescription = "";

        public string SubFldNameManip = "";

        public string DPCDRev = "";

    }
}
