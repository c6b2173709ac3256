namespace AppFrameWork
{
    /// <summary>
    /// Reading and streaming part of StreamBaseSignal. A streamed signal (BRIVATRAWfm) brings its own
    /// file reading and sample storing; the base stream holds no file and stores no samples.
    /// </summary>
    public partial class StreamBaseSignal
    {
        public virtual bool ReadWaveform()
        {
            m_ChunkStartIndex = 0;
            return ReadWaveform(m_ChunkStartIndex, m_DataChunkBuffer.Length);
        }

        /// <summary>
        /// Reads readLength samples from readStartIndex into the chunk buffer; the base stream has no file and reads nothing.
        /// </summary>
        public virtual bool ReadWaveform(long readStartIndex, long readLength)
        {
            return false;
        }

        public virtual bool ReadWaveform(long signalIndex)
        {
            return ReadWaveform(signalIndex, m_DataChunkBuffer.Length);
        }

        public double GetUnsafeData(long index)
        {
            return m_DataChunkBuffer[index - m_ChunkStartIndex];
        }

        public bool FindPreviousEdge(long startIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType)
        {
            return FindPreviousEdge(startIndex, 0, edgeRef, ref edgeCrossing, ref edgeType);
        }

        /// <summary>
        /// Prepares an empty stream: buffers, statistics and no samples yet.
        /// </summary>
        public bool InitializeStreamer()
        {
            return Initialize(m_CreateDisplayBuffer, m_UpdateMinMax) && ResetStream();
        }

        /// <summary>
        /// Drops the streamed samples: the record starts again at sample 0.
        /// </summary>
        public bool ResetStream()
        {
            m_RecordLength = 0;
            m_ChunkStartIndex = 0;
            m_ChunkEndIndex = 0;
            return true;
        }

        bool IStreamSignal.SetStreamProperties(long streamStartTimeStamp, double ADCsampleRate, int subSampleRatio, int TimeStampIncrementPerSample, short bitsPerSample, double offset, double multiplyer, bool IscurrentFactor, bool InterpolateSamples, int channelNumber) => false;

        bool IStreamSignal.AddPoints(int[] data, int length, double startTimeStamp) => false;

        bool IStreamSignal.AddPoints(int data, double startTimeStamp) => false;

        bool IStreamSignal.AddQuantizationData(double timeStamp, int data) => false;

        double IStreamSignal.GetValueAtTime(double timestamp) => -1;

        double IStreamSignal.GetTimeStampForValue(double startTime, double stopTime, double sampleValue, bool isPositiveMovement) => -1;
    }
}
