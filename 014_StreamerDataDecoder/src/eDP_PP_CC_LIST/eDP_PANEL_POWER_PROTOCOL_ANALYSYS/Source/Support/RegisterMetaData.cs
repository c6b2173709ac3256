using System.Collections.Generic;

namespace HDMIProtocolDecode
{
    //This the main data class or POCO (plain old c sharp object) which holds the json file data after deserializaiton
    public class RegisterMetadata
    {
        //Field name - main field
        public string FieldName = "";

        //Field link - main field
        public string FieldLink = "";

        //Main data index ex: $(10:1)
        public string DataIndex = "";

        //Number of bytes for this field
        public string ByteCount = "";

        //Description
        public string Description ="";
        /// <summary>
        /// Filled by JsonDataMapper: FieldName with every non-alphanumeric removed and a leading
        /// digit replaced by "_".
        /// </summary>
        public string MainFieldManip = ""; //main field name manipulation
        #region SubField_Struct_Members
        /// <summary>
        /// Starts empty so that a field without sub-fields reads as Count 0 in the mapper.
        /// </summary>
        public List<SubField> SubFields = new();
        #endregion

        /// <summary>
        /// JsonDataMapper never sets this, so it stays null after loading.
        /// </summary>
        public DataIndexInfo FormattedIndex = null;
    }
    /// <summary>
    /// Sub-fields nest to any depth through their own SubFields list.
    /// </summary>
    public class SubField
    {
        //subField name
        public string SubFieldName = "";

        //subfield reg address
        public string Address = "";

        //Fieldlink for sub fields
        public string FieldLink = "";

        //subfield data index - In the form of $(10:1) 
        public string DataIndex = "";

        //num of bytes for this subfield
        public string ByteCount = "";

        //Description
        public string Description = "";

        //subfields can be either of 2 types - textbox or combobox
        public int FieldType = 0;

        //default value of this subfield
        public string DefaultValue = "";

        //Based on field type we will have either of them - combobox/textbox (but not both - at max one)
        #region subtypes
        public Dictionary<string, string> ComboBoxEntries = null;

        //units of the value
        public string Units = "";

        //multipliers like 8bpc, 6bpc, 10bpp... etc
        public string Multipliers ="";
        #endregion

        //subfield name manip
        public string SubFldNameManip = ""; //manipulated subfield name (just for enum listing)

        /// <summary>
        /// JsonDataMapper never sets this, so it stays null after loading.
        /// </summary>
        public DataIndexInfo FormattedIndex = null;
        //list within a list - as since subfields would also have some set of subfields
        public List<SubField> SubFields = new();
    }
}
