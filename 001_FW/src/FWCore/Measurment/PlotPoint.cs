namespace AppFrameWork
{
    /// <summary>
    /// Class to syore the data for plotting points.
    /// </summary>
    [Serializable]
    public class RTPlotPoint
    {
        /// <summary>
        /// In channel data this holds the sample count at the point, or 0 for min and max points.
        /// </summary>
        public long Index;
        public UInt16 Value;
        public RTPlotPoint(long dataIndex, UInt16 val)
        {
            Index = dataIndex;
            Value = val;
        }
    }
}
