using System.Linq;

namespace SelvaDex
{
    // Class added to save the PD message header field info read from PDDataGrp
    // Added for Complience test section 8
    public class PdMsgField
    {
        /// <summary>
        /// Text fields start empty rather than null; numeric fields start at 0.
        /// </summary>
        public string m_fieldname = string.Empty;
        public uint m_fieldvalue = 0;
        public string m_error = string.Empty;
        public double dstart = 0;
        public double dstop = 0;
    }

}
