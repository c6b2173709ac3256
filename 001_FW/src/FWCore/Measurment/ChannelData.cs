namespace AppFrameWork
{
    /// <summary>
    /// Encapsulates the data for each channel data
    /// </summary>
    [Serializable]
    public class RTChannelData
    {
        /// <summary>
        /// Data values held for measurements
        /// </summary>
        public List<UInt16> Data;
        /// <summary>
        /// Data Values held for display
        /// </summary>
        public List<RTPlotPoint> DisplayPoints;
        /// <summary>
        /// Holds number of sample per point to plot
        /// </summary>
        int m_NumberOfSamplePerDisplayPoint;
        /// <summary>
        /// Holds next point to be added into display points array
        /// data
        /// </summary>
        int m_NextDisplayPointIndex;
        /// <summary>
        /// Number of current data points in the measurement
        /// </summary>
        int m_currentListLength;
        /// <summary>
        /// Minimum value held in the data
        /// </summary>
        public RTPlotPoint MinValue;
        /// <summary>
        /// Maximum value held in the data.
        /// </summary>
        public RTPlotPoint MaxValue;

        /// <summary>
        /// creaters the rtchannel data
        /// </summary>
        /// <param name="adcValue">Adc value to populate  the channel data</param>
        /// <param name="numberOfSamplePerDisplayPoint">Number of sample per display point</param>
        public RTChannelData(UInt16 adcValue, int numberOfSamplePerDisplayPoint = 50)
        {
            Data = new List<ushort>();
            DisplayPoints = new List<RTPlotPoint>();
            // The first sample seeds Data, MinValue and MaxValue, so Data is never empty.
            MinValue = new RTPlotPoint(0, adcValue);
            MaxValue = new RTPlotPoint(0, adcValue);
            Data.Add(adcValue);
            m_currentListLength = 1;
            m_NumberOfSamplePerDisplayPoint = numberOfSamplePerDisplayPoint;
            // A display point is added once Data.Count reaches this index. With the default of 50,
            // points are taken at counts 50, 100, 150 and so on, and the point at 50 holds
            // Data[49]. If the value is zero or less, no display point is ever added.
            m_NextDisplayPointIndex = numberOfSamplePerDisplayPoint;
        }

        /// <summary>
        /// Add another adcvalue to RTChannel data
        /// </summary>
        /// <param name="adcValue">New adc value to add to the channel data</param>
        public void AddPoint(UInt16 adcValue)
        {
            //Add new value to the list
            Data.Add(adcValue);

            //Check for Min, May values
            if (adcValue < MinValue.Value)
                MinValue = new RTPlotPoint(0, adcValue);
            // MinValue and MaxValue always carry index 0, not the position of the sample.
            if (adcValue > MaxValue.Value)
                MaxValue = new RTPlotPoint(0, adcValue);

            // The exact-equality test relies on exactly one sample being added per call.
            if (Data.Count == m_NextDisplayPointIndex)
            {
                // Add to queue for graphing    
                DisplayPoints.Add(new RTPlotPoint(m_NextDisplayPointIndex, adcValue));

                //Update the next display point as per variable
                m_NextDisplayPointIndex += m_NumberOfSamplePerDisplayPoint;

            }
        }

    }
}
