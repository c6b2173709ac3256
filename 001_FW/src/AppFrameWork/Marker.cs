namespace AppFrameWork
{
    /// <summary>
    /// This class contains information about the markers set in the chart
    /// </summary>
    public class Marker
    {
        /// <summary>
        /// This property store the marker type
        /// </summary>
        private MarkerType m_MarkerType;

        /// <summary>
        /// This property store the marker type
        /// </summary>
        public MarkerType MarkerType
        {
            // No validation is done, so any MarkerType value can be stored.
            get { return m_MarkerType; }
            set { m_MarkerType = value; }
        }

        /// <summary>
        /// This property store the marker pair
        /// </summary>
        private MarkerPair m_MarkerPair;

        /// <summary>
        /// This property store the marker pair
        /// </summary>
        public MarkerPair MarkerPair
        {
            // The pair is stored by reference as assigned. It is null until set.
            get { return m_MarkerPair; }
            set { m_MarkerPair = value; }
        }

        /// <summary>
        /// This property store signal associated with marker
        /// </summary>
        private string m_AssociatedSignal;

        /// <summary>
        /// This property store signal associated with marker
        /// </summary>
        public string AssociatedSignal
        {
            // The signal is stored only as a name. Nothing here checks that such a signal exists,
            // and it is null until set.
            get { return m_AssociatedSignal; }
            set { m_AssociatedSignal = value; }
        }

        /// <summary>
        /// This property store the measurement scaling and associated values of the marker
        /// </summary>
        private string m_Measurement;

        /// <summary>
        /// This property returns the associated measurement with marker
        /// </summary>
        public string Measurement
        {
            // The measurement is held as free text. The setter does no parsing or formatting.
            get { return m_Measurement; }
            set { m_Measurement = value; }
        }


    }
}
