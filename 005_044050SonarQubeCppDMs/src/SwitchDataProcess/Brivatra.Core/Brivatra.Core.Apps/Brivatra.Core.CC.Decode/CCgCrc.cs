/*
 * Computes a 32-bit CRC over a list of values: FindCRC seeds m_CRCResidue, feeds each value bit by
 * bit through crcBits, stores the complemented, bit-reversed register from crcWrap in m_CRCComp,
 * then feeds that word back in and returns the register.
 */
using System;
using System.Collections.Generic;

namespace Brivatra.Core.CC.Decode
{
    public class CalculateCRC
    {
        public UInt32 m_CRCResidue = 0;
        public UInt32 m_CRCComp = 0;

        public CalculateCRC()
        {
            m_CRCResidue = 0;
        }
      
        void crcBits(UInt32 x, int len)
        {
            try
            {
                UInt32 temp, temp2, resi;
                for (int i = 0; i < len; i++)
                {
                    // Feedback is the register's top bit XOR the next input bit, taken lowest bit
                    // first.
                    temp = (((m_CRCResidue >> 31) ^ ((x >> i) & 1)) & 1);
                    if (temp != 0)
                        temp2 = 0x4C11DB6;
                    else
                        temp2 = 0;
                    // ORing the feedback into bit 0 and then XORing 0x4C11DB6 has the same effect
                    // as XORing 0x4C11DB7 when feedback is set.
                    resi = (m_CRCResidue << 1) | temp;
                    m_CRCResidue = resi ^ temp2;
                }
            }
            catch (Exception ex) { }
        }
        UInt32 crcWrap(UInt32 c)
        {
            UInt32 tempValue = 0;
            try
            {
                int offsetTemp = 0;
                UInt32 tempTemp1 = 0, tempTemp2 = 0;
                // The value is complemented, then the loop reverses its bit order; e.g. 0xFFFFFFFE
                // becomes 1, then 0x80000000.
                c = ~c;
                for (int i = 0; i < 32; i++)
                {
                    offsetTemp = 31 - i;
                    tempTemp1 = (c >> i) & 1;
                    tempTemp2 = tempTemp1 << offsetTemp;
                    tempValue |= tempTemp2;
                }
            }
            catch (Exception ex) { }
            return tempValue ;
        }
        public UInt32 FindCRC(List<UInt32> dataList)
        {
            try
            {
                m_CRCResidue = 0xffffffff;
                UInt32 tempNumber;

                for (int i = 0; i < dataList.Count; i++)
                {
                    // Only the low 16 bits of the first entry and the low 8 bits of later ones are
                    // used; an empty list leaves the register at 0xffffffff.
                    if (i == 0)
                        crcBits(dataList[i], 16);
                    else
                        crcBits(dataList[i], 8);
                }
                tempNumber = crcWrap(m_CRCResidue);
                m_CRCComp = tempNumber;
                crcBits(tempNumber, 32);
            }
            catch (Exception ex) { }
            return m_CRCResidue;
        }


    }
}
