/*
 * Holds an int per TPSIndex key in a dictionary that starts empty when constructed.
 */
using DPAuxDecoder.Enums;

namespace DPDecoder
{
    public class DPMLRawData
    {
        /// <summary>
        /// Key = TPS Index
        /// </summary>
        Dictionary<TPSIndex, int> TPSData = null;
        public DPMLRawData()
        {
            TPSData = new Dictionary<TPSIndex, int>();
        }
    }
}
