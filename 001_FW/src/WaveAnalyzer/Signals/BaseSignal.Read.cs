namespace AppFrameWork
{
    /// <summary>
    /// Reading part of BaseSignal: a signal reader (Agilent .bin, scope CSV, .gpd, ...) overrides
    /// ReadWaveform(long, long) and, where it reads in chunks, the other read calls.
    /// </summary>
    public partial class BaseSignal
    {
        public virtual bool ReadWaveform()
        {
            ChunkStartIndex = 0;
            return ReadWaveform(ChunkStartIndex, DataChunkBuffer.Length);
        }

        /// <summary>
        /// Reads readLength samples from readStartIndex into the chunk buffer; the base signal has no file and reads nothing.
        /// </summary>
        public virtual bool ReadWaveform(long readStartIndex, long readLength)
        {
            return false;
        }

        public virtual bool ReadWaveform(long signalIndex)
        {
            return ReadWaveform(signalIndex, DataChunkBuffer.Length);
        }

        public virtual bool ReadNextChunk()
        {
            return ReadWaveform(ChunkEndIndex, DataChunkBuffer.Length);
        }

        /// <summary>
        /// Returns the sample at the index from the present chunk without reading another chunk.
        /// </summary>
        public double GetUnsafeData(long index)
        {
            return m_DataChunkBuffer[index - m_ChunkStartIndex];
        }

        public bool FindPreviousEdge(long startIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType)
        {
            return FindPreviousEdge(startIndex, 0, edgeRef, ref edgeCrossing, ref edgeType);
        }
    }
}
