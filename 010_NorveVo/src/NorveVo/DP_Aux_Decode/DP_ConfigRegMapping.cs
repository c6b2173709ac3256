/*
 * Keeps process-wide state for DP configuration register mapping; the class is static, so every
 * caller shares these values.
 */
using System.Collections.Generic;
using AppFrameWork;
namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        public static  List<BitsDiscription> m_PayloadDetailsList ;
        public static Host m_Host;
        static int m_RegisterAddress;
        static int m_DPVersion;
        public static byte m_RegValues;

        /// <summary>
        /// Reads and writes m_eDPFlag directly, so a set is seen by all readers.
        /// </summary>
        public static bool IsEDP
        {
            get
            {
                return m_eDPFlag;
            }
            set
            {
                m_eDPFlag = value;
            }
        }

    }
}
