/*
 * Represents one sampled bit with its value, its start and mid sample positions, and an error
 * flag.
 */
namespace SelvaDex
{
    public class UsbPdBit
    {
        public UsbPdBit(short bitVal, double startIndex, double midIndex, bool error = false)
        {
            BitValue = bitVal;
            StartBitIndex = startIndex;
            MidBitIndex = midIndex;
            BitError = error;
        }
        /// <summary>
        /// The start-only form makes a 0 bit whose mid position equals its start. The two-index
        /// form below makes a 1 bit, so passing a second double selects the 1 bit.
        /// </summary>
        public UsbPdBit(double startIndex, bool error = false)
        {
            BitValue = 0;
            StartBitIndex = startIndex;
            MidBitIndex = startIndex;
            BitError = error;
        }
        public UsbPdBit(double startIndex, double midIndex, bool error = false)
        {
            BitValue = 1;
            StartBitIndex = startIndex;
            MidBitIndex = midIndex;
            BitError = error;
        }
        public short BitValue = 0;
        public double StartBitIndex = 0;
        public double MidBitIndex = 0;
        public bool BitError = false;
        public override string ToString()
        {
            return BitValue.ToString();
        }
    }

}
