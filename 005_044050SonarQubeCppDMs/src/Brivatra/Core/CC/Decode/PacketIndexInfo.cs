/*
 * Pairs a global packet index with a reference index. The copy constructor and Clone both produce
 * an independent copy, because the only fields are two ints that MemberwiseClone copies by value.
 */
using System;

namespace Brivatra.Core.CC.Decode
{
    public class PacketIndexInfo : ICloneable
    {
        public int GlobalIndex;

        public int RefIndex;

        public PacketIndexInfo()
        {
            GlobalIndex = 0;
            RefIndex = 0;
        }

        public PacketIndexInfo(int pktIndex, int referenceIndex)
        {
            this.GlobalIndex = pktIndex;

            this.RefIndex = referenceIndex;
        }

        public PacketIndexInfo(PacketIndexInfo pktIndexInfo)
        {
            this.GlobalIndex = pktIndexInfo.GlobalIndex;
            this.RefIndex = pktIndexInfo.RefIndex;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
