namespace AppFrameWork
{
    /// <summary>
    /// Real Time Data Measurement Info class to calculate the measurement info like period, amp and so on
    /// </summary>
    public class RTDataMeasInfo
    {
		#region member variables
		/// <summary>
		/// Returns the list itself, not a copy, so callers can change it.
		/// </summary>
		public List<EdgeData> EdgeList
		{
			get
			{
				return m_EdgeList;
			}
		}
		/// <summary>
		/// The voltage values are only stored here; nothing in this class derives them from the
		/// edges.
		/// </summary>
		public double VoltMin
		{
			set
			{
				m_dVoltMin = value;
			}

			get
			{
				return m_dVoltMin;
			}
		}
		public double VoltMax
		{
			set
			{
				m_dVoltMax = value;
			}

			get
			{
				return m_dVoltMax;
			}
		}
		public double VoltAvg
		{
			set
			{
				m_dVoltAvg = value;
			}

			get
			{
				return m_dVoltAvg;
			}
		}

        /// <summary>
        /// Power-Min.
        /// </summary>
		private double m_dVoltMin = 0;
		/// <summary>
		/// Power-Max.
		/// </summary>
		private double m_dVoltMax = 0;
		/// <summary>
		/// Power-Average.
		/// </summary>
		private double m_dVoltAvg = 0;
		/// <summary>
		/// Voltage Edge List.
		/// </summary>
		private List<EdgeData> m_EdgeList = null;


        #endregion
        #region constrcutor
        /// <summary>
        /// Constructor.
        /// </summary>
        public RTDataMeasInfo()
		{
			m_EdgeList = new List<EdgeData>();
            m_dVoltMin = 0;
            m_dVoltMax = 0;
            m_dVoltAvg = 0;
		}
        #endregion
        #region function

        /// <summary>
        /// Function to add an edge to the measurement information class.
        /// </summary>
        /// <param name="edge">Edge object.</param>
        public void AddEdge(EdgeData edge)
        {
            // Null and duplicate edges are accepted, and the list keeps them in call order.
            m_EdgeList.Add(edge);
        }
       #endregion
    }
}
