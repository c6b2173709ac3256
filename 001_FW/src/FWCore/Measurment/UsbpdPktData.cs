namespace AppFrameWork
{
    /// <summary>
    /// Store information about a single PD packet. 
    /// </summary>
    [Serializable]
    public class CClinePktData
    {
        #region Props
        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get
            {
                return m_Index;
            }
        }

        /// <summary>
        /// Gets the start tick.
        /// </summary>
        /// <value>The start tick.</value>
        public long StartTick
        {
            get
            {
                return m_StartTick;
            }
        }
        /// <summary>
        /// Gets the stop tick.
        /// </summary>
        /// <value>The stop tick.</value>
        public long StopTick
        {
            get
            {
                return m_StopTick;
            }
        }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public int Channel
        {
            get
            {
                return m_Channel;
            }
        }

        /// <summary>
        /// Gets the tester pkt.
        /// </summary>
        /// <value>The is tester pkt.</value>
        public bool? IsTesterPkt
        {
            // Nullable, so readers must handle null as well as true and false. The default
            // constructor sets false.
            get
            {
                return m_IsTesterMsg;
            }
        }
        /// <summary>
        /// Gets the type of the pkt.
        /// </summary>
        /// <value>The type of the pkt.</value>
        public string PktType
        {
            get
            {
                return m_PktType;
            }
        }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return m_Description;
            }
        }

        public string SOPType
        {
            get
            {
                return m_SOPType;
            }
        }

        public string DataRole
        {
            get
            {
                return m_DataRole;
            }
        }
        public string PowerRole
        {
            get
            {
                return m_PowerRole;
            }
        }

        /// <summary>
        /// Returns the stored list itself. After the default constructor it is empty; after the
        /// value constructor it is whatever list the caller passed, which may be null.
        /// </summary>
        public List<string> Header_Payload
        {
            get
            {
                return m_Header_payloaddecode;
            }
        }
        public string DPAuxRawData
        {
            get
            {
                return m_DPAuxRawData;
            }
        }


        /// <summary>
        /// Variable to store the index value.
        /// </summary>
        private int m_Index = 0;
        /// <summary>
        /// Variable to store the start tick .
        /// </summary>
        private long m_StartTick = 0;
        /// <summary>
        /// Variable to store the stop tick.
        /// </summary>
        private long m_StopTick = 0;
        /// <summary>
        /// Variable to store the channel value.
        /// </summary>
        private int m_Channel = 0;
        /// <summary>
        /// Variable to store whether the packet is tester one or dut
        /// one.
        /// </summary>
        private bool? m_IsTesterMsg = false;
        /// <summary>
        /// Variable to store the Pkt type value.
        /// </summary>
        private string m_PktType = "";
        /// <summary>
        /// Variable to store the description.
        /// </summary>
        private string m_Description = "";
        /// <summary>
        /// Variable to store the SOP type value.
        /// </summary>
        private string m_SOPType = "";
        /// <summary>
        /// Variable to store the data role.
        /// </summary>
        private string m_DataRole = "";
        /// <summary>
        /// Variable to store hte Power role.
        /// </summary>
        private string m_PowerRole = "";

        private List<string> m_Header_payloaddecode = null;

        /// <summary>
        /// A public field, so it can be set directly as well as read through DPAuxRawData.
        /// </summary>
        public string m_DPAuxRawData = "";
        /// <summary>
        /// Previous packet time difffere
        /// </summary>
        public long PrevPacketTimeDiff = 0;
        /// <summary>
        /// Nextnet packet time diff
        /// </summary>
        public long NextPacketTimeDiff = 0;
        #endregion
        #region con
        /// <summary>
        /// Constructor.
        /// </summary>
        public CClinePktData()
        {
            // m_SOPType, m_DataRole and m_PowerRole keep their empty-string initial values here.
            m_Index = 0;
            m_StartTick = 0;
            m_StopTick = 0;
            m_Channel = 0;
            m_IsTesterMsg = false;
            m_PktType = "";
            m_Description = "";
            m_Header_payloaddecode = new List<string>();
            m_DPAuxRawData = "";
            PrevPacketTimeDiff = 0L;
            NextPacketTimeDiff = 0L;
        }
        /// <summary>
        /// Constructor with values passed.
        /// </summary>
        /// <param name="index">Variable to store the index.</param>
        /// <param name="startIndex">Variable to store the start index.</param>
        /// <param name="stopIndex">Variable to store the stop index.</param>
        /// <param name="channel">Variable to store the channel number.</param>
        /// <param name="isTesterPkt">Variable to store tester pkt information.</param>
        /// <param name="pktType">Variable to packet type.</param>
        /// <param name="sopType">Variable to store the sop type.</param>
        /// <param name="Header_paylodDec">Variable to store the Header and Payload Decoded Value </param>
        public CClinePktData(int index, long startIndex, long stopIndex, int channel, bool? isTesterPkt, string pktType,
                                string description, string sopType, List<string> Header_paylodDec,string dataRole,string powrole,string dpAuxRawData)
        {
            // All values are stored as given, with no null checks. startIndex and stopIndex become
            // StartTick and StopTick, and nothing checks that stop is not before start.
            m_Index = index;
            m_StartTick = startIndex;
            m_StopTick = stopIndex;
            m_Channel = channel;
            // A null isTesterPkt is passed through unchanged.
            m_IsTesterMsg = isTesterPkt;
            m_PktType = pktType;
            m_Description = description;
            m_SOPType = sopType;
            m_Header_payloaddecode = Header_paylodDec;
            m_DataRole = dataRole;
            m_PowerRole = powrole;
            m_DPAuxRawData = dpAuxRawData;
        }
        #endregion
    }
}
