/*
 * Plain data holders: a named field with a string value and a list of named sub-fields, each with
 * its own string value; SubFields starts null until assigned.
 */
using System.Collections.Generic;

namespace SideBandApp.Data
{
    public class DPCDFieldData
    {
        public string FieldName { get; set; }
        public string Value { get; set; }
        public List<DPCDSubField> SubFields { get; set; }
    }

    public class DPCDSubField
    {
        public string SubFieldName { get; set; }
        public string Value { get; set; }
    }
}
