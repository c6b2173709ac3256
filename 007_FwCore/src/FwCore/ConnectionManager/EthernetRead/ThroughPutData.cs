using System.Collections.Generic;
using System.Linq;

namespace EthernetRead
{
    /// <summary>
    /// Data structure for throughput data
    /// </summary>
    /// <remarks>Holds all throughput data to be measured and data specific to the device</remarks>
    public class ThroughPutData
    {
        /// <summary>
        /// Gets the instance of the Error class.
        /// </summary>
        public Error Error { get; private set; }

        /// <summary>
        /// Gets the write frequency.
        /// </summary>
        /// <value>The write frequency.</value>
        public int WriteFrequency { get; private set; }
        /// <summary>
        /// Gets the read frequency.
        /// </summary>
        /// <value>The read frequency.</value>
        public int ReadFrequency { get; private set; }
        /// <summary>
        /// Aggregate bytes count
        /// </summary>
        public int AggBytCnt { get; private set; }
        /// <summary>
        /// Aggregate data read time
        /// </summary>
        public double AggDataRdTime { get; private set; }
        /// <summary>
        /// Aggregate data rate
        /// </summary>
        public double AggDataRate { get; private set; }
        /// <summary>
        /// Aggregate other process time
        /// </summary>
        public double AggOtProcTime { get; private set; }

        /// <summary>
        /// Gets or sets the list of data read times.
        /// </summary>
        /// <value>
        /// The list of data read times.
        /// </value>
        public List<double?> DataReadTime { get; set; }
        /// <summary>
        /// Gets or sets the list of data rates on each data chunk read
        /// </summary>
        public List<double?> DataRate { get; set; }
        /// <summary>
        /// Gets the read error.
        /// </summary>
        /// <value>The read error.</value>
        public Error ReadError { get; private set; }

        /// <summary>
        /// Gets or sets the list of frame length for each frame read
        /// </summary>
        public List<int?> ByteCnts { get; set; }

        /// <summary>
        /// Gets or sets the list of other process time.
        /// </summary>
        public List<double?> OtProcTime { get; set; }

        /// <summary>
        /// Lists start empty. Error stays null until AddError, and ToString then prints an empty
        /// line for it.
        /// </summary>
        public ThroughPutData()
        {
            DataReadTime = new List<double?>();
            DataRate = new List<double?>();
            ByteCnts = new List<int?>();
            OtProcTime = new List<double?>();
        }

        /// <summary>
        /// Updates the data int class members
        /// </summary>
        /// <param name="otProcTime">Other process time</param>
        /// <param name="dataReadTime">Data Read time</param>
        /// <param name="dataRate">Data rate</param>
        /// <param name="byteCnts">Byte counts</param>
        /// <returns>returns the string with the update data</returns>
        public string UpdateData(double? otProcTime = null, double? dataReadTime = null, double? dataRate = null, int? byteCnts = null)
        {
            string retString = "";

            // Each argument is optional: only non-null values are recorded and appended to the
            // result, in this fixed order.
            if (otProcTime != null)
            {
                OtProcTime.Add((double)otProcTime);
                // Aggregates are running totals since construction; nothing here resets them.
                AggOtProcTime += (double)otProcTime;
                // ##0.######### keeps at least one integer digit and up to nine decimals, so
                // 0.0015 gives 0.0015S.
                retString += "Other Proc Time: " + ((double)otProcTime).ToString("##0.#########") + "S";
            }

            if (dataReadTime != null)
            {
                DataReadTime.Add((double)dataReadTime);
                AggDataRdTime += (double)dataReadTime;
                retString += "  Data Read Time: " + ((double)dataReadTime).ToString("##0.#########") + "S";
            }

            if (dataRate != null)
            {
                DataRate.Add((double)dataRate);
                // Rates are averaged, not summed: 100 and 200 give 150. The list is non-empty
                // here, so Average cannot throw.
                AggDataRate = (double)DataRate.Average();
                // ###.### has no required digit, so 0.5 prints as .5 and zero prints as an empty
                // string.
                retString += "  Data rate: " + ((double)dataRate).ToString("###.###") + " Mbps";
            }

            if (byteCnts != null)
            {
                ByteCnts.Add((int)byteCnts);
                // In the default unchecked context, a total above int.MaxValue wraps to a negative
                // value.
                AggBytCnt += (int)byteCnts;
                retString += $"  Bytes count: {byteCnts} bytes";
            }

            return retString;
        }

        /// <summary>
        /// Assigns the provided write frequency to the ThroughPut object.
        /// </summary>
        /// <param name="writeFrequency">The write frequency to be assigned.</param>
        public void AddWriteFrequency(int writeFrequency)
        {
            // Overwrites the earlier value; ReadRawData.ReadData uses it as its chunk count.
            WriteFrequency = writeFrequency;
        }
        /// <summary>
        /// Assigns the provided read frequency to the ThroughPut object.
        /// </summary>
        /// <param name="readFrequency">The read frequency to be assigned.</param>
        public void AddReadFrequency(int readFrequency)
        {
            ReadFrequency = readFrequency;
        }

        /// <summary>
        /// Adds an error to the through put engine.
        /// </summary>
        /// <param name="error">The error to add.</param>
        public void AddError(Error error)
        {
            // Only the latest error is kept; ValidateRawData adds one per chunk with mismatches.
            this.Error = error;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"Write frequency :{WriteFrequency}, Read frequency :{ReadFrequency}, \n{Error}";
        }
    }
}
