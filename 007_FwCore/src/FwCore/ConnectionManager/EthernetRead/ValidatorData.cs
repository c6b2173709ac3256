using Brivatra.Core.APIController;

namespace EthernetRead
{
    /// <summary>
    /// Data structure for validator data
    /// </summary>
    /// <remarks>Holds all validator data to be measured and data specific to the device</remarks>
    public class ValidatorData
    {
        /// <summary>
        /// Gets or sets the starting byte of each chunk
        /// </summary>
        public int ChunkStart { get; set; } = 16;

        /// <summary>
        /// Gets the total frame count
        /// </summary>
        /// <value>The frame count.</value>
        public int FrameCount { get; private set; }

        /// <summary>
        /// Gets the total data read in bytes.
        /// </summary>
        /// <value>The total data read in bytes.</value>
        public int TotalDataRead { get; private set; }

        /// <summary>
        /// Gets the error object.
        /// </summary>
        public Error Error { get; private set; } = new Error(ErrorType.NO_ERROR);

        /// <summary>
        /// Starts true, and ValidateRawData.ValidationEngine sets it to true whenever it returns.
        /// </summary>
        public bool ValueComp { get; set; } = true;

        public ValidatorData()
        {
        }

        /// <summary>
        /// Assigns the provided frame count to the ValidatorData object.
        /// </summary>
        /// <param name="frameCount">The frame count to be assigned.</param>
        public void AddFrameCount(int frameCount)
        {
            // Replaces the count rather than adding to it; AddTotalDataRead works the same way.
            FrameCount = frameCount;
        }

        /// <summary>
        /// Assigns the provided total data read to the ValidatorData object.
        /// </summary>
        /// <param name="totalDataRead">The total data read to be assigned.</param>
        public void AddTotalDataRead(int totalDataRead)
        {
            TotalDataRead = totalDataRead;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // TotalDataRead is printed times four, so 250 shows as 1000.
            return $"Frame Cnt: {FrameCount}, Total Data Read: {TotalDataRead * 4}\n{Error}";
        }
    }
}
