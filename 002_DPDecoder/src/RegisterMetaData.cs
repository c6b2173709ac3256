/*
 * Holds metadata for one register definition: its name, address text, start and stop addresses
 * with their EDID_ENUM_VAR_TYPE kinds, description and sub-fields. The numeric addresses stay -1
 * until they are set.
 */
using Brivatra.Core.APIController;
using System.Collections.Generic;

namespace DPAuxDecoder.Models
{
    public class RegisterMetaData
    {
        public string FieldName = "";
        public string Address = "";
        public int StAddr = -1;
        public int SpAddr = -1;
        public EDID_ENUM_VAR_TYPE StAddrType = default;
        public EDID_ENUM_VAR_TYPE SpAddrType = default;
        public string Description = "";
        public List<SubField> SubFields = new List<SubField>();

        public string MainFldNameManip = "";

        public string DPCDRev = "";
    }
}
