namespace AppFrameWork
{
    /// <summary>
    /// Describes a signal that is built from streamed ADC samples
    /// </summary>
    internal interface IStreamSignal
    {
        /// <summary>
        /// Sets the stream properties used to convert the incoming samples
        /// </summary>
        bool SetStreamProperties(long streamStartTimeStamp, double ADCsampleRate, int subSampleRatio, int TimeStampIncrementPerSample, short bitsPerSample, double offset, double multiplyer, bool IscurrentFactor, bool InterpolateSamples, int channelNumber);

        /// <summary>
        /// Initializes the streamer
        /// </summary>
        bool InitializeStreamer();

        /// <summary>
        /// Adds a block of samples starting at the given time stamp
        /// </summary>
        bool AddPoints(int[] data, int length, double startTimeStamp);

        /// <summary>
        /// Adds a single sample at the given time stamp
        /// </summary>
        bool AddPoints(int data, double startTimeStamp);

        /// <summary>
        /// Resets the stream
        /// </summary>
        bool ResetStream();

        /// <summary>
        /// Adds quantization data at the given time stamp
        /// </summary>
        bool AddQuantizationData(double timeStamp, int data);

        /// <summary>
        /// Returns the signal value at the given time stamp
        /// </summary>
        double GetValueAtTime(double timestamp);

        /// <summary>
        /// Returns the time stamp where the signal reaches the given value within the time range
        /// </summary>
        double GetTimeStampForValue(double startTime, double stopTime, double sampleValue, bool isPositiveMovement);
    }
}
