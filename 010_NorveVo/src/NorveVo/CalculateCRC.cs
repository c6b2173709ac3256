/*
 * Computes a 32-bit shift-register checksum over a list of words, keeping the running value in the
 * public m_CRCResidue field, so one instance must not run two calculations at once. FindCRC seeds
 * the register, feeds the data through crcBits, passes the register through crcWrap to get
 * m_CRCComp, then feeds that value back in and returns the final register.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace NorveVo
{
    public class CalculateCRC
    {
        public uint m_CRCResidue = 0;
        public uint m_CRCComp = 0;

        /// <summary>
        /// Constructor of Calculate CRC object
        /// </summary>
        public CalculateCRC()
        {
            m_CRCResidue = 0;
        }

        /// <summary>
        /// This Method Calculates the CRC bit wise 
        /// </summary>
        /// <param name="x">Input Data parameter</param>
        /// <param name="len">Length</param>
        private void crcBits(uint x,int len)
        {
            try
            {
                uint q;
                uint poly;
                uint f;
                for (int i = 0; i < len; i++)
                {
                    // Bits of x are taken lowest first; q is the register's top bit XOR the
                    // current input bit, and only the low len bits of x are ever read.
                    q = ((m_CRCResidue >> 31) ^ (x >> i)) & 1;
                    if (q > 0)
                        poly = 0x04c11db6;
                    else
                        poly = 0;
                    // The register shifts left with q entering bit 0, and the polynomial is XORed
                    // in only when q is 1.
                    f = (m_CRCResidue << 1) | q;
                    m_CRCResidue = f ^ poly;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,"CalculateCRC : crcBits() -> ", ex);
            }
        }

        /// <summary>
        /// This Method updates the data to maintain the byte order during shifting 
        /// </summary>
        /// <param name="m_CRCResidue">Input Data parameter</param>
        /// <returns></returns>
        private uint crcWrap(uint m_CRCResidue)
        {
            uint newCRCResidue=0x00000000;
            try
            {
                int iInd=0;
                uint bit=0x00000000;

                // The parameter hides the field of the same name, so inverting it leaves
                // m_CRCResidue unchanged; the loop then reverses bit order, e.g. register
                // 0xFFFFFFFE inverts to 0x00000001 and reverses to 0x80000000.
                m_CRCResidue = ~m_CRCResidue;
                for (int i = 0; i < 32; i++)
                {
                    iInd = 31 - i;
                    bit = (m_CRCResidue >> i) & (uint)0x00000001;
                    newCRCResidue |= bit << iInd;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "CalculateCRC : crcWrap() -> ", ex);
            }
            return newCRCResidue;
        }


        /// <summary>
        /// This Method Calls the CRC function iteratively
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns>m_CRCResidue</returns>
        public uint FindCRC(List<uint> dataList)
        {
            try
            {
                // A null list throws after this reset, so the error is logged and 0xFFFFFFFF is
                // returned.
                m_CRCResidue = 0xFFFFFFFF;

                for (int i = 0; i < dataList.Count; i++)
                {
                    // The first word contributes its low 16 bits and each later word its low 8
                    // bits.
                    if(i==0)
                        crcBits(dataList[i], 16);                  
                    else
                        crcBits(dataList[i], 8);

                }

                uint ret = crcWrap(m_CRCResidue);
                m_CRCComp = ret;
                crcBits(ret, 32);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,"CalculateCRC : FindCRC() -> ", ex);
            }
            return m_CRCResidue;
        }
    }
}
