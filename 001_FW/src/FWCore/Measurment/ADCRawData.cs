namespace AppFrameWork
{
    /// <summary>
    /// Entity Class to store raw adc data in bytes
    /// </summary>
    public class AdcRawData
    {
        /// <summary>
        /// Holds the count of elements in the member RawByteArray
        /// </summary>
        public int Count;
        /// <summary>
        /// Holds Raw Byte Array from Device
        /// </summary>
        public byte[] RawByteArray;

        /// <summary>
        /// Count is stored as given and is not checked against values.Length. The array is kept by
        /// reference, not copied.
        /// </summary>
        public AdcRawData(int count, byte[] values) 
        {
            Count = count;
            RawByteArray = values;
        }
    }
}
