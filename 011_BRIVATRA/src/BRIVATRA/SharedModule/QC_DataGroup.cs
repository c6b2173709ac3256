using System;

namespace SelvaDex
{
    // Class added to hold QC test fields
    [Serializable]
    public class QC_Legacy_Field
    {
        //Test id
        public uint m_testID = 0;
        // Instruction No 
        public uint m_instructionNo = 0;
        // D+ or D-
        public Datachannelmsg D_plusor_minus = Datachannelmsg.Unknown;
        // ChanelOpermsg
        public ChanelOpermsg Channel_oper = ChanelOpermsg.Unknown;
        /// <summary>
        /// Repeats the initializers, so a fresh instance reports Unknown for both channel fields,
        /// which GetPakcetDescription prints as is.
        /// </summary>
        public QC_Legacy_Field()
        {
            m_testID = 0;
            m_instructionNo = 0;
            D_plusor_minus = Datachannelmsg.Unknown;
            Channel_oper = ChanelOpermsg.Unknown;
        }
    }
    
}
