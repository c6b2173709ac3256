namespace AppFrameWork
{
    [Serializable]
    public class RTDataChunk
    {
        public Dictionary<int, RTChannelData> ChannelInfo;
        public long TimeStamp = 0;
        public int TicksPerSample = 4000;
        public int ValidSampleCount = 0;
        public long RecordLength = 0;

        /// <summary>
        /// validByteCount is stored in ValidSampleCount unchanged, with no byte-to-sample
        /// conversion.
        /// </summary>
        public RTDataChunk(long ts = 0, int ticksPerSample = 4000, int validByteCount = 0)
        {
            TimeStamp = ts;
            TicksPerSample = ticksPerSample;
            ValidSampleCount = validByteCount;
            Initialize();
        }

        private void Initialize()
        {
            ChannelInfo = new Dictionary<int, RTChannelData>();
            // RecordLength always starts at 0, whatever was passed to the constructor.
            RecordLength = 0;
        }

        /// <summary>
        /// /Add new Channel information
        /// </summary>
        /// <param name="adcValue">ADC VALUE</param>
        /// <param name="channelNumber">Channel to Add</param>
        /// <param name="numberOfSamplesPerDisplayPoint"></param>
        public void AddChannel(int channelNumber, UInt16 adcValue, int numberOfSamplesPerDisplayPoint)
        {
            // Dictionary.Add throws if the channel number was already added.
            ChannelInfo.Add(channelNumber, new RTChannelData(adcValue, numberOfSamplesPerDisplayPoint));
        }

    }
}
