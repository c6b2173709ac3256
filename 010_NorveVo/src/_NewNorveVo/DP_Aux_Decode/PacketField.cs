/*
 * Holds one decoded packet field: its name, numeric value, value text, size and bit description.
 * All are set once through the constructor and exposed only through read-only properties.
 */
namespace NorveVo.DP_Aux_Decode
{
    public class PacketField
    {
        private string m_Name, m_strValue;
        private int m_Value, m_Size;
        private string m_BitDesc;
        public string Name
        {
            get { return m_Name; }
        }

        public int Value
        {
            get { return m_Value; }
        }
        public string ValueDesc
        {
            get { return m_strValue; }
        }
        public int Size
        {
            get { return m_Size; }
        }

        public string BitDesc
        {
            get { return m_BitDesc; }
        }

        /// <summary>
        /// Arguments are stored as given, with no checks, so null strings stay null.
        /// </summary>
        public PacketField(string name, int value, string strValue, int size, string strBitDesc)
        {
            m_Name = name;
            m_Value = value;
            m_Size = size;
            m_strValue = strValue;
            m_BitDesc = strBitDesc;
        }
    }
}
