namespace AppFrameWork
{
    public class RtAdcChannelCalibration
    {
        /// <summary>
        /// Holds one entry per LSADC_Channel and starts empty.
        /// </summary>
        public Dictionary<LSADC_Channel, RtCalbibrationInfo> Data;

        public RtAdcChannelCalibration()
        {
            Data = new Dictionary<LSADC_Channel, RtCalbibrationInfo>();
        }
    }

    public class RtCalbibrationInfo
    {
        /// <summary>
        /// Null until assigned. IsLinear defaults to true.
        /// </summary>
        public RtChannelData? Data;
        public bool IsLinear = true;
        public RtCalbibrationInfo()
        {

        }
    }

    /// <summary>
    /// This type differs only by case from RTChannelData, which is a separate type.
    /// </summary>
    public class RtChannelData
    {
        /// <summary>
        /// Set only by the constructor, with no accessor.
        /// </summary>
        private double Value;
        private double Counts;

        public RtChannelData(double value, double counts)
        {
            Value = value;
            Counts = counts;
        }
    }
}
