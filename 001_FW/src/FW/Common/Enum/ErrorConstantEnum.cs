namespace AppFrameWork
{
    /// <summary>
    /// Describes the Error that have to be raised for stream data availability
    /// </summary>
    public enum ErrorConstantEnum
    {
        /// <summary>
        /// Values run from 0 to 5 by position. Each Signal stream entry is even, and its Packet
        /// entry is one higher.
        /// </summary>
        CriticalError_FPSignalStream,
        CriticalError_FPPacketStream,
        CriticalError_FWSignalStream,
        CriticalError_FWPacketStream,
        CriticalError_SWSignalStream,
        CriticalError_SWPacketStream
    }
}
