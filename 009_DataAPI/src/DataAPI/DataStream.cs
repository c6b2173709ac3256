/*
 * Keeps one recorded signal channel in four tiers: a FileBuffer that writes the samples to disk
 * and three MemoryBuffers, all fed the same batches through AddData. Display queries take a time
 * range in seconds and convert it to clock ticks where the file tier needs them. They ask
 * m_Buffer2 first, then m_Buffer1, and fall back to the file only when both return nothing. Raw
 * samples then become values through ConvertToNominalValues or the host's decoder.
 * GetDisplaySeries and GetDisplayPointsOffline share a cache of the last returned points, so a
 * repeated call for the same range fetches only newer data. Close or Dispose flushes pending
 * samples into the file.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.IO;
using PelvoTec.DataPoints;


namespace PelvoTec
{
	#region Class definition

	[Serializable()]
	public class DataStream : IDisposable
	{

		#region declerations
		/// <summary>
		/// Seconds per clock tick. Times are held as long tick counts and multiplied by this to get
		/// seconds, e.g. 250,000,000 ticks × 0.00000001 = 2.5 s, or divided by it to go back.
		/// </summary>
		private double CLOCK_TICK_TIME = 0.00000001;
        /// <summary>
        /// Capacities, in samples, of the file buffer's arrays and of the three memory tiers. The
        /// constructor replaces the first three; m_L3SIZE stays at 2000 and also sets the span that
        /// GetDisplayPoints reports.
        /// </summary>
        private int m_L0SIZE = 1000000;
        private int m_L1SIZE = 250000;
        private int m_L2SIZE = 50000;
        private int m_L3SIZE = 2000;
        /// <summary>
        /// All four tiers receive identical samples from AddData. m_Buffer0 is backed by a file and
        /// is the last source the range queries try; m_Buffer3 alone feeds GetDisplayPoints.
        /// </summary>
        public FileBuffer m_Buffer0;
        public MemoryBuffer m_Buffer1;
        public MemoryBuffer m_Buffer2;
        public MemoryBuffer m_Buffer3;
        /// <summary>
        /// Last sample interval passed to AddData, in ticks.
        /// </summary>
        public double SampleIntervel = 1;
        /// <summary>
        /// Default folder for signal files; a non-null dir argument to the constructor replaces it.
        /// </summary>
        private readonly string m_FileDirectory = FWAppObj.FWHost.AppDataFolder + "SignalFiles";

        /// <summary>
        /// Calibration used to turn raw samples into values; with a Gradient of zero only the
        /// Offset is subtracted.
        /// </summary>
        private double m_Offset = 0;
        private double m_Gradient = 0;
        private double m_StartTime = 0;
        /// <summary>
        /// Channel number handed to the host's decoding and conversion calls.
        /// </summary>
        private int channelInd = 0;

        private string m_name = "";

		/// <summary>
		/// Points returned by the last GetDisplaySeries or GetDisplayPointsOffline call, and the
		/// range they were asked for. Both methods read and overwrite this shared state, so
		/// interleaving them changes what each can reuse.
		/// </summary>
		private List<BasePoint> m_PreviousDisplayPoints;
        private double m_PreviousStartTime = 0;
        private double m_PreviousEndTime = 0;


        #endregion declerations

        #region Properties
        public double StartTime
        {
            // The getter converts the stored tick count to seconds. The setter stores its argument
            // unscaled and passes it, truncated to long, to all four tiers, so the setter expects
            // ticks.
            get { return m_StartTime * CLOCK_TICK_TIME; }
            set
            {
                m_StartTime = value;
                long lStartTime = (long)m_StartTime;
                m_Buffer0.StartTime = lStartTime;
                m_Buffer1.StartTime = lStartTime;
                m_Buffer2.StartTime = lStartTime;
                m_Buffer3.StartTime = lStartTime;
            }
        }

        /// <summary>
        /// Taken straight from the file buffer, so it is in ticks; code in this class multiplies it
        /// by CLOCK_TICK_TIME before comparing it with seconds.
        /// </summary>
        public double EndTime
        {
            get
            {
                return m_Buffer0.EndTime;
            }
        }

		public double Offset
		{
			get { return m_Offset; }
			set { m_Offset = value; }
		}

		public double Gradient
		{
			get { return m_Gradient; }
			set { m_Gradient = value; }
		}

		public int NumberOfPoints = 0;

		#endregion Properties
		#region Public Methods

		/// <summary>
		/// Creates the file through FileBuffer, which opens it with FileMode.Create, so an existing
		/// file of the same name in the folder is emptied.
		/// </summary>
		public DataStream(string fileName, int channelIndex, int l0Size=1000000, int l1Size = 250000, int l2Size = 50000, string dir = null)
        {

            // Assigning the readonly field is allowed here because this is the constructor.
            if(dir!=null)  m_FileDirectory = dir;
            string fullPath = Path.Combine(m_FileDirectory, fileName);
            m_name = fileName;
            m_L0SIZE = l0Size;
            m_L1SIZE = l1Size;
            m_L2SIZE = l2Size;
            m_Buffer0 = new FileBuffer(fullPath, l0Size);
            m_Buffer1 = new MemoryBuffer(m_L1SIZE);
            m_Buffer2 = new MemoryBuffer(m_L2SIZE);
            m_Buffer3 = new MemoryBuffer(m_L3SIZE);
            m_PreviousDisplayPoints = new List<BasePoint>();
            channelInd = channelIndex;
        }

		public void DumpValues(string name)
		{
        }

        /// <summary>
        /// Returns values for the requested window plus up to one window's width of extra data on
        /// each side, clipped to the recorded range. StartDataLongTime and EndDataLongTime mark
        /// where the requested window lies inside the padded data.
        /// </summary>
        public PelvoTec.DataPoints.ShortDisplayPoint GetPaddedDisplayPoints(double inStartTime, double inEndTime, int numberOfPoints)
        {
            PelvoTec.DataPoints.ShortDisplayPoint dataPoints = new PelvoTec.DataPoints.ShortDisplayPoint();

            // A reversed range yields an empty result with default fields.
            if (inStartTime > inEndTime) return dataPoints;

            double startTime = m_Buffer0.StartTime * CLOCK_TICK_TIME;
            double endTime = m_Buffer0.EndTime * CLOCK_TICK_TIME;
            int l1SubSample = numberOfPoints;
            int paddLeft = 0;
            int paddRight = numberOfPoints;

            // Padding is added only when the request differs from the whole recorded span. The
            // exact floating-point comparison means only an exact match keeps numberOfPoints as
            // the subsample count.
            if (startTime != inStartTime || endTime != inEndTime)
            {
                double inTimeWindow = inEndTime - inStartTime;
                double availDataPointsPerSec = numberOfPoints / inTimeWindow;
                // This always equals the requested window width. Example: 10 s to 12 s with 100
                // points gives 50 points/s and 2 s. With data from 0 s to 20 s the range becomes 8
                // s to 14 s, l1SubSample = 6 × 50 = 300 and paddLeft = 2 × 50 = 100.
                double totalTimeForDataPoints = numberOfPoints / availDataPointsPerSec;
                startTime = inStartTime - totalTimeForDataPoints > startTime ? inStartTime - totalTimeForDataPoints : startTime;
                endTime = inEndTime + totalTimeForDataPoints < endTime ? inEndTime + totalTimeForDataPoints : endTime;

                l1SubSample = (int)((endTime - startTime) * availDataPointsPerSec);
                paddLeft = (int)((inStartTime - startTime) > 0 ? (inStartTime - startTime) * availDataPointsPerSec : 0);
                paddRight = (int)((endTime - startTime) * availDataPointsPerSec);
            }

            ShortDisplayChunk displayChunk = new ShortDisplayChunk();
            long lStartTime = (long)(startTime / CLOCK_TICK_TIME);
            long lEndTime = (long)(endTime / CLOCK_TICK_TIME);

            long xChangeOffset = 0;
                
            // The memory tiers take seconds and an x offset. The file tier below takes ticks and
            // is read only when both memory tiers return an empty chunk.
            displayChunk = m_Buffer2.GetDisplaySeries(startTime, endTime, l1SubSample, xChangeOffset);

            if (displayChunk.DisplayDataChunk.Count == 0)
            {
                displayChunk = m_Buffer1.GetDisplaySeries(startTime, endTime, l1SubSample, xChangeOffset);
                if (displayChunk.DisplayDataChunk.Count == 0)
                {
                    displayChunk = m_Buffer0.GetDisplaySeries(lStartTime, lEndTime, l1SubSample);
                }
            }

            // Chunks of zero or one value produce no points and leave the times and y-axis limits
            // unset.
            if (displayChunk.DisplayDataChunk.Count > 1)
            {
                double chunkStart = displayChunk.StartLongTime * CLOCK_TICK_TIME;
                double chunkEnd = displayChunk.EndLongTime * CLOCK_TICK_TIME;
                double timeStampInterval = (chunkEnd - chunkStart) / displayChunk.DisplayDataChunk.Count;

                for (int i = 0; i < displayChunk.DisplayDataChunk.Count; i++)
                {
                    double value = 0;

                    value = ConvertToNominalValues(displayChunk.DisplayDataChunk[i]);
                    // Non-finite converted values are replaced by 0, so the result holds only
                    // finite numbers.
                    if (Double.IsNaN(value) || Double.IsInfinity(value)) value = 0;
                    double timeStamp = chunkStart + (timeStampInterval * i);
                    dataPoints.DisplayDataChunk.Add(value);
                }

                dataPoints.AbsoluteStartTime = displayChunk.StartLongTime;
                dataPoints.AbsoluteEndTime = displayChunk.EndLongTime;
                // Clips the reported data range, in ticks, to the overlap of the chunk and the
                // requested window.
                dataPoints.StartDataLongTime = chunkStart > inStartTime ? (long)(chunkStart / CLOCK_TICK_TIME) : (long)(inStartTime / CLOCK_TICK_TIME);
                dataPoints.EndDataLongTime = inEndTime < chunkEnd ? (long)(inEndTime / CLOCK_TICK_TIME) : (long)(chunkEnd / CLOCK_TICK_TIME);

                // Y-axis limits come from m_Buffer1's raw extremes. With a negative Gradient, the
                // division in ConvertToNominalValues reverses their order, so the raw maximum
                // becomes the lower limit. Ceiling and Floor widen the range to whole units.
                if (Gradient >= 0)
                {
                    dataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer1.YAxisMax));
                    dataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer1.YAxisMin));
                }
                else
                {
                    dataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer1.YAxisMax));
                    dataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer1.YAxisMin));


                }
            }

            return dataPoints;
        }

        /// <summary>
        /// Returns timestamped points for a range in seconds. On a repeat call with exactly the
        /// same range, if the previous result held at least 10,000 points, those points are kept.
        /// Only the part from the last cached timestamp to the stream end is fetched and appended
        /// to the same list; otherwise the whole range is rebuilt.
        /// </summary>
        public List<BasePoint> GetDisplaySeries(double inStartTime, double inEndTime, int numberOfPoints)
        {
            double startTime = inStartTime;
            double endTime = inEndTime;
            long xChangeOffset = 0;

            List<BasePoint> dataPoints = new List<BasePoint>();
            if (inStartTime > inEndTime) return dataPoints;

            if (m_PreviousStartTime == inStartTime && m_PreviousEndTime == inEndTime)
            {
                if (m_PreviousDisplayPoints.Count >= 10000)
                {
                    // The cached list object itself is reused and extended, so a list returned by
                    // an earlier call grows with this one.
                    dataPoints = m_PreviousDisplayPoints;
                    if (dataPoints.Count > 2)
                    {
                        double sampleIntervalInSeconds = dataPoints[1].TimeStampInSeconds - dataPoints[0].TimeStampInSeconds;
                        // The gap between the first two cached points becomes the x offset for the
                        // memory tiers, and the point count is chosen to keep that spacing.
                        // Example: points 0.001 s apart, the last at 5.0 s and the stream end at
                        // 5.5 s give 500 new points.
                        xChangeOffset = (long)(sampleIntervalInSeconds / CLOCK_TICK_TIME);
                        startTime = dataPoints[dataPoints.Count - 1].TimeStampInSeconds;
                        endTime = EndTime * CLOCK_TICK_TIME;
                        numberOfPoints = (int)((endTime - startTime) / sampleIntervalInSeconds);

                    }
                    else
                    {
                        dataPoints.Clear();
                    }
                }
                else
                {
                    // Clears the list object handed out by the previous call, not a copy, before
                    // the range is fetched again from scratch.
                    m_PreviousDisplayPoints.Clear();
                }
            }

            m_PreviousStartTime = inStartTime;
            m_PreviousEndTime = inEndTime;

            ShortDisplayChunk displayChunk = new ShortDisplayChunk();
            // Requests past the end of recorded data are cut to the stream end, converted from
            // ticks to seconds.
            if (endTime > EndTime * CLOCK_TICK_TIME)
            {
                endTime = EndTime * CLOCK_TICK_TIME;
            }

            long lStartTime = (long)(startTime / CLOCK_TICK_TIME);
            long lEndTime = (long)(endTime / CLOCK_TICK_TIME);

            displayChunk = m_Buffer2.GetDisplaySeries(startTime, endTime, numberOfPoints, xChangeOffset);

            if (displayChunk.DisplayDataChunk.Count == 0)
            {
                displayChunk = m_Buffer1.GetDisplaySeries(startTime, endTime, numberOfPoints, xChangeOffset);
                if (displayChunk.DisplayDataChunk.Count == 0)
                {
                    displayChunk = m_Buffer0.GetDisplaySeries(lStartTime, lEndTime, numberOfPoints);
                }
            }

            if (displayChunk.DisplayDataChunk.Count> 1)
            {
                double chunkStart = displayChunk.StartLongTime * CLOCK_TICK_TIME;
                double chunkEnd = displayChunk.EndLongTime * CLOCK_TICK_TIME;
                // Timestamps are spread evenly over the chunk's span: a chunk from 2.0 s to 3.0 s
                // with 500 values places value i at 2.0 + 0.002 × i.
                double timeStampInterval = (chunkEnd - chunkStart) / displayChunk.DisplayDataChunk.Count;

                for (int i = 0; i < displayChunk.DisplayDataChunk.Count; i++)
                {
                    double value = 0;

                    // This path subtracts only Offset when Gradient is zero. Otherwise it uses the
                    // host's 12-bit decoder instead of ConvertToNominalValues.
                    if (Gradient == 0)
                    {
                        value = (displayChunk.DisplayDataChunk[i] - Offset);
                    }
                    else
                        value = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue(channelInd, (int)displayChunk.DisplayDataChunk[i], true);
                    if (Double.IsNaN(value) || Double.IsInfinity(value)) value = 0;
                    double timeStamp = chunkStart + timeStampInterval * i;
                    dataPoints.Add(new BasePoint(timeStamp, value));
                }
            }
            m_PreviousDisplayPoints = dataPoints;
            return dataPoints;            
        }

        /// <summary>
        /// Uses the same range cache and tier fallback as GetDisplaySeries. Values go through
        /// ConvertToNominalValues and are returned without timestamps, together with chunk times
        /// and y-axis limits. A BasePoint list is still built so the shared cache stays usable.
        /// </summary>
        public ShortDisplayPoint GetDisplayPointsOffline(double inStartTime, double inEndTime, int numberOfPoints)
        {
            double startTime = inStartTime;
            double endTime = inEndTime;
            long xChangeOffset = 0;

            PelvoTec.DataPoints.ShortDisplayPoint normalizedDataPoints = new PelvoTec.DataPoints.ShortDisplayPoint();
            List<BasePoint> dataPoints = new List<BasePoint>();
            if (inStartTime > inEndTime) return normalizedDataPoints;

            if (m_PreviousStartTime == inStartTime && m_PreviousEndTime == inEndTime)
            {
                if (m_PreviousDisplayPoints.Count >= 10000)
                {
                    dataPoints = m_PreviousDisplayPoints;
                    if (dataPoints.Count > 2)
                    {
                        double sampleIntervalInSeconds = dataPoints[1].TimeStampInSeconds - dataPoints[0].TimeStampInSeconds;
                        xChangeOffset = (long)(sampleIntervalInSeconds / CLOCK_TICK_TIME);
                        startTime = dataPoints[dataPoints.Count - 1].TimeStampInSeconds;
                        endTime = EndTime * CLOCK_TICK_TIME;
                        numberOfPoints = (int)((endTime - startTime) / sampleIntervalInSeconds);

                    }
                    else
                    {
                        dataPoints.Clear();
                    }
                }
                else
                {
                    m_PreviousDisplayPoints.Clear();
                }
            }

            m_PreviousStartTime = inStartTime;
            m_PreviousEndTime = inEndTime;

            ShortDisplayChunk displayChunk = new ShortDisplayChunk();
            if (endTime > EndTime * CLOCK_TICK_TIME)
            {
                endTime = EndTime * CLOCK_TICK_TIME;
            }

            long lStartTime = (long)(startTime / CLOCK_TICK_TIME);
            long lEndTime = (long)(endTime / CLOCK_TICK_TIME);

            displayChunk = m_Buffer2.GetDisplaySeries(startTime, endTime, numberOfPoints, xChangeOffset);

            if (displayChunk.DisplayDataChunk.Count == 0)
            {
                displayChunk = m_Buffer1.GetDisplaySeries(startTime, endTime, numberOfPoints, xChangeOffset);
                if (displayChunk.DisplayDataChunk.Count == 0)
                {
                    displayChunk = m_Buffer0.GetDisplaySeries(lStartTime, lEndTime, numberOfPoints);
                }
            }

            if (displayChunk.DisplayDataChunk.Count > 1)
            {
                double chunkStart = displayChunk.StartLongTime * CLOCK_TICK_TIME;
                double chunkEnd = displayChunk.EndLongTime * CLOCK_TICK_TIME;
                double timeStampInterval = (chunkEnd - chunkStart) / displayChunk.DisplayDataChunk.Count;

                for (int i = 0; i < displayChunk.DisplayDataChunk.Count; i++)
                {
                    double value = 0;

                    value = ConvertToNominalValues(displayChunk.DisplayDataChunk[i]);
                    if (Double.IsNaN(value) || Double.IsInfinity(value)) value = 0;
                    double timeStamp = chunkStart + timeStampInterval * i;
                    // On a cache hit the returned values cover only the newly fetched tail, while
                    // dataPoints, the cached list, accumulates the full series.
                    normalizedDataPoints.DisplayDataChunk.Add(value);
                    dataPoints.Add(new BasePoint(timeStamp, value));
                }

                normalizedDataPoints.AbsoluteStartTime = displayChunk.StartLongTime;
                // Unlike GetPaddedDisplayPoints, the data range reported here is the whole chunk
                // rather than its overlap with the request.
                normalizedDataPoints.StartDataLongTime = displayChunk.StartLongTime;
                normalizedDataPoints.EndDataLongTime = displayChunk.EndLongTime;
                normalizedDataPoints.AbsoluteEndTime = displayChunk.EndLongTime;


                if (Gradient >= 0)
                {
                    normalizedDataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer1.YAxisMax));
                    normalizedDataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer1.YAxisMin));
                }
                else
                {
                    normalizedDataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer1.YAxisMax));
                    normalizedDataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer1.YAxisMin));


                }
            }
            m_PreviousDisplayPoints = dataPoints;
            return normalizedDataPoints;
        }




        /// <summary>
        /// Builds display values from m_Buffer3 alone, with no range or point count. The y-axis
        /// limits are set even when the chunk is too short to yield values.
        /// </summary>
        public PelvoTec.DataPoints.ShortDisplayPoint GetDisplayPoints()
        {
            PelvoTec.DataPoints.ShortDisplayPoint normalizedDataPoints = new PelvoTec.DataPoints.ShortDisplayPoint();

            normalizedDataPoints.AbsoluteStartTime = m_Buffer3.StartTime;
            normalizedDataPoints.StartDataLongTime = m_Buffer3.StartTime;
            normalizedDataPoints.EndDataLongTime = m_Buffer3.EndTime;
            // The absolute end is the start plus the nominal span of a full m_Buffer3. For
            // example, with SampleIntervel 100 and SampleMultiplier 4 it is 2000 × 100 × (4 / 2) =
            // 400,000 ticks after the start.
            normalizedDataPoints.AbsoluteEndTime = m_Buffer3.StartTime + (m_L3SIZE * m_Buffer3.SampleIntervel * (m_Buffer3.SampleMultiplier / 2));

			if (Gradient >= 0)
			{
                normalizedDataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer3.YAxisMax));
                normalizedDataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer3.YAxisMin));
			}
			else
			{
                normalizedDataPoints.YaxisMin = (int)Math.Floor(ConvertToNominalValues(m_Buffer3.YAxisMax));
                normalizedDataPoints.YaxisMax = (int)Math.Ceiling(ConvertToNominalValues(m_Buffer3.YAxisMin));


            }

            ShortDisplayChunk displayChunk = m_Buffer3.GetDisplayPoints();

            if (displayChunk.DisplayDataChunk.Count > 1)
            {
                for (int i = 0; i < displayChunk.DisplayDataChunk.Count; i++)
                {
                    double value = ConvertToNominalValues(displayChunk.DisplayDataChunk[i]);
                    if (Double.IsNaN(value) || Double.IsInfinity(value)) value = 0;
                    normalizedDataPoints.DisplayDataChunk.Add(value);
                }
            }
            return normalizedDataPoints;
        }

        /// <summary>
        /// Maps one raw sample to a value. Under AppType.eFDA, or when IsGen2DefGradOffVal is set,
        /// it applies the stream's own calibration: raw 2048 with Gradient 2 and Offset 10 gives
        /// 2048 / 2 − 10 = 1014, and a zero Gradient gives 2048 − 10 = 2038. In every other case
        /// the host converts the sample for this channel.
        /// </summary>
        private double ConvertToNominalValues(ushort lsadcValue)
        {
            double normalizedValue;
            if (FWAppObj.FWHost.ApplicationType == AppType.eFDA)
            {
                if (Gradient != 0)
                    normalizedValue = (double)(lsadcValue / Gradient - Offset);
                else
                    normalizedValue = (double)(lsadcValue- Offset);
            }
            else
            {
                if (!FWAppObj.FWHost.IsGen2DefGradOffVal)
                {
                    normalizedValue = FWAppObj.FWHost.RTDataManager.ConvertADCToActualVoltage((LSADCChannel)channelInd, (int)lsadcValue);
                }
                else
                {
                    if (Gradient != 0)
                        normalizedValue = (double)(lsadcValue / Gradient - Offset);
                    else
                        normalizedValue = (double)(lsadcValue - Offset);
                }
            }
            return normalizedValue;
        }

        public double GetVoltageAtTime(double time)
        {
            double normalizedValue = 0;
            long lTimeStamp = (long)(time / CLOCK_TICK_TIME);
            // Reads one sample at the given time in seconds from the file tier only. It decodes it
            // with the host's 12-bit decoder regardless of Gradient and Offset.
            normalizedValue = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue(channelInd, (int)m_Buffer0.GetDataAtTime(lTimeStamp), true);

            return normalizedValue;
        }

        public int GetIndexFromTime(double time)
        {
            long lTimeStamp = (long)(time / CLOCK_TICK_TIME);
            // The index is counted from the file buffer's StartTime and truncated toward zero.
            return m_Buffer0.GetIndexFromTime(lTimeStamp);
        }

        /// <summary>
        /// Sends the same batch to every tier in a fixed order and records the interval for later
        /// tick arithmetic; the result is true whatever the tiers return.
        /// </summary>
        public bool AddData(List<ushort> newData,long sampleInterval)
        {
            bool bRetVal = true;
            SampleIntervel = sampleInterval;
            m_Buffer0.AddData(newData, sampleInterval);
            m_Buffer1.AddData(newData, sampleInterval);
            m_Buffer2.AddData(newData, sampleInterval);
            m_Buffer3.AddData(newData, sampleInterval);

            return bRetVal;
        }

        public string RawFileName
        {
            // The setter only changes the stored name; the stream already open stays in use, and
            // the new name matters only when the file buffer reopens or loads a file.
            get { return m_Buffer0.FileName; }
            set
            {
                m_Buffer0.FileName = value;
            }
        }

        /// <summary>
        /// Returns false without touching the file buffer when the path does not exist; otherwise
        /// the file buffer's result is passed on.
        /// </summary>
        public bool LoadTrace(string fileName)
        {
            bool bRetVal = false;
            if (File.Exists(fileName))
            {
                bRetVal = m_Buffer0.LoadTrace(fileName);
            }

            return bRetVal;

        }

        /// <summary>
        /// Resets the shared display cache so the next query rebuilds from scratch, then flushes
        /// pending samples and closes the file. The memory tiers are left as they are.
        /// </summary>
        public bool Close()
        {
            bool bRetVal = true;
			m_PreviousDisplayPoints.Clear();
			m_PreviousEndTime = 0;
            m_PreviousStartTime = 0;
			m_Buffer0.Close();
            return bRetVal;
        }

        /// <summary>
        /// The finalizer runs only if Dispose was never called, because Dispose suppresses
        /// finalization.
        /// </summary>
        ~DataStream()
        {
            Dispose();
        }


        public void Dispose()
        {
            // A second close has no further effect on the file tier, since FileBuffer.Close does
            // nothing once its stream can no longer seek.
            if(m_Buffer0!=null) m_Buffer0.Close();
            GC.SuppressFinalize(this);
        }
        #endregion Public Methods

    }
   #endregion Class definition

}
