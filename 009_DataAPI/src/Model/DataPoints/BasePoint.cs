/*
 * Defines serializable types that carry sampled data for display. BasePoint holds one time/value
 * pair and can build a series from a raw chunk. ShortDisplayChunk holds a run of ushort values
 * with long start and end times, and can splice in a neighbouring chunk. ShortDisplayPoint holds
 * double values with time bounds and y-axis limits.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace PelvoTec.DataPoints
{
    [System.Serializable]
    public class BasePoint
    {
        public double TimeStampInSeconds
        {
            get;
            set;
        }
        public double Value { get; set; }

        public BasePoint()
        {
            TimeStampInSeconds = 0;
            Value = 0.0;
        }

        public BasePoint(double timeStamp, double value)
        {
            TimeStampInSeconds = timeStamp;
            Value = value;
        }

        /// <summary>
        /// Converts baseTime and sampleInterval through the host RT data manager. Each sample's
        /// timestamp starts at the converted base and grows by one converted interval per sample,
        /// so three samples get t, t+d and t+2d. Empty data gives an empty list.
        /// </summary>
        public static List<BasePoint> RTDataChunkToBasePoint(
        List<short> data, long baseTime, long sampleInterval)
        {
            List<BasePoint> resultVal = new List<BasePoint>();
            double dataTimeInNanoseconds =
            (FWAppObj.FWHost.RTDataManager.GetTimeForTicks(baseTime));


            double sampleIntervalInNanoseconds =
                (FWAppObj.FWHost.RTDataManager.GetTimeForTicks(sampleInterval));

            foreach (short value in data)
            {
                BasePoint newPoint = new BasePoint
                {
                    TimeStampInSeconds = dataTimeInNanoseconds,
                    Value = value
                };

                resultVal.Add(newPoint);
                dataTimeInNanoseconds += sampleIntervalInNanoseconds;
            }
            return resultVal;
        }
    }

    [System.Serializable]
    public class ShortDisplayChunk
    {
        public List<ushort> DisplayDataChunk;
        public long StartLongTime;
        public long EndLongTime;

        public ShortDisplayChunk()
        {
            StartLongTime = 0;
            EndLongTime = 0;
            DisplayDataChunk = new List<ushort>();
        }

        /// <summary>
        /// Joins only chunks that do not overlap. With this chunk at 100..200, a chunk ending at
        /// 300 is appended and End becomes 300. A chunk at 0..50 is prepended and Start becomes 0.
        /// A chunk at 150..180 is rejected with false, and nothing changes.
        /// </summary>
        public bool AddRange(ShortDisplayChunk chunk)
        {
            if (EndLongTime < chunk.EndLongTime)
            {
                EndLongTime = chunk.EndLongTime;
                DisplayDataChunk.AddRange(chunk.DisplayDataChunk);
            }
            else if (StartLongTime > chunk.EndLongTime)
            {
                DisplayDataChunk.InsertRange(0, chunk.DisplayDataChunk);
                StartLongTime = chunk.StartLongTime;
            }
            else
            {
                return false;
            }

            return true;
        }
    }

    [System.Serializable]
    public class ShortDisplayPoint
    {
        public List<double> DisplayDataChunk;
        public long StartDataLongTime;
        public long EndDataLongTime;
        public long AbsoluteStartTime;
        public long AbsoluteEndTime;
        public int YaxisMax;
        public int YaxisMin;

        public ShortDisplayPoint()
        {
            StartDataLongTime = 0;
            EndDataLongTime = 0;
            AbsoluteStartTime = 0;
            AbsoluteEndTime = 0;
            YaxisMin = 0;
            YaxisMax = 0;
            DisplayDataChunk = new List<double>();
        }
    }
}
