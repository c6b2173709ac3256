/*
 * Supplies chart data. GetSignalPlotDetails turns a channel's display points from the sniffer's
 * data store into timestamped points padded to a fixed length, and GetRandomGeneration produces a
 * repeating up-and-down test series. The plot method keeps a running timestamp and a fetch counter
 * in static fields shared by all callers, and it updates them under one lock. SimpleValue is the
 * point type the plot method returns.
 */
using AppFrameWork;
using PelvoTec.DataPoints;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SideBandApp
{
    public class SampleData
    {
        /// <summary>
        /// These are static, so the running timestamp and the fetch counter persist between calls;
        /// readlock serializes their updates.
        /// </summary>
        static double SampleInterval = 0.1;
        static int IncSampleCount = 5;
        static int LiveFetchDatasamples = 100;
        static int FixedSampleCount = 300;
        static object readlock = new object();

        /// <summary>
        /// Data is fetched from the store only when both times are zero or negative; otherwise
        /// stDispPnts stays a fresh ShortDisplayPoint. iNumOfSamples is not read.
        /// </summary>
        public static List<SimpleValue> GetSignalPlotDetails(int channelNumber, double dStartTimeInSecs = 0, double dStopTimeInSecs = 0, int iNumOfSamples = -1)
        {
            var vals = new List<SimpleValue>();

            // Time between two display points

            double dDatasampleIntervalInSecs = 1;

            SimpleValue[] _plotTemp = new SimpleValue[FixedSampleCount];

            try
            {
                //Reading o/p of HDC DataStore

                lock (readlock)
                {

                    ShortDisplayPoint stDispPnts = new ShortDisplayPoint();

                    // Check if start and end times are both zero => Use actual start, end times to get display points
                    if (dStartTimeInSecs <= 0 && dStopTimeInSecs <= 0)
                    {
                        stDispPnts = Brivatra.AppController.AppController.c2SnifferNew.GetDataStoreHandle.GetDisplayPoints(channelNumber);

                    }
                    // The counter grows by 5 on every call. Starting from 100 it reaches 300 after
                    // 40 calls, and if data is present at that point it resets to 100 and the
                    // timestamp is doubled.
                    LiveFetchDatasamples = LiveFetchDatasamples + IncSampleCount;

                    // The length is the chunk count but at least 299, or 0 when the chunk is
                    // empty, in which case the method returns an empty list.
                    _plotTemp = new SimpleValue[stDispPnts.DisplayDataChunk.Count > 0 ? Math.Max(stDispPnts.DisplayDataChunk.Count, FixedSampleCount - 1) : 0];

                    // We will not have time stamp details in display points, calculate one based on time duration and number of points
                    dDatasampleIntervalInSecs = (double)(stDispPnts.AbsoluteEndTime * 1e-8 - stDispPnts.AbsoluteStartTime * 1e-8) / stDispPnts.DisplayDataChunk.Count;
                    // Example: start 0, end 1e8 raw units and 100 points give a span of 1.0 and a
                    // step of 0.01, so timestamps run 0.000, 0.010, … 0.990. With a count of 0 the
                    // step is not finite, but it is then never used.
                    SampleInterval = (stDispPnts.AbsoluteStartTime * 1e-8);
                    if (stDispPnts.DisplayDataChunk.Count > 0)
                    {

                        for (int iDatapointPlotIndex = 0; iDatapointPlotIndex < stDispPnts.DisplayDataChunk.Count; iDatapointPlotIndex++)
                        {
                            
                            _plotTemp[iDatapointPlotIndex] = new SimpleValue { Timestamp_X = (decimal)Math.Round((SampleInterval), 3), Voltage_Y = (decimal)stDispPnts.DisplayDataChunk[iDatapointPlotIndex] };
                            SampleInterval += dDatasampleIntervalInSecs;
                        }
 
                        // Padding points have a null voltage and all share the timestamp reached
                        // after the last real point, because SampleInterval is not advanced in
                        // this loop.
                        for (int j = stDispPnts.DisplayDataChunk.Count; j < FixedSampleCount - 1; j++)
                        {

                            _plotTemp[j] = new SimpleValue { Timestamp_X = (decimal)Math.Round((SampleInterval), 3), Voltage_Y = null };
                        }

                        if (LiveFetchDatasamples >= FixedSampleCount)
                        {
                            LiveFetchDatasamples = 100;
                            SampleInterval = 2 * Math.Round((SampleInterval), 3);
                        }
                    }

                        vals.AddRange(_plotTemp);

                }
            }
            #region
            catch (Exception)
            {
            }
            #endregion
            return vals;

        }

        /// <summary>
        /// Builds a triangle wave: values climb 0, 1, …, 10, then fall 9, …, 1, 0 and climb again,
        /// so one period is 20 values. An icount of zero or less gives an empty list.
        /// </summary>
        public static List<double> GetRandomGeneration(int icount)
        {
            var vals = new List<double>();
            try
            {
                bool turnUpward = true;

                double prevval = 0.0;
                for (int i = 0; i < icount; i++)
                {
                    vals.Add(prevval);
                    if (prevval < 10 && turnUpward != false)
                    {                      
                        prevval += 1;
                    }
                    else
                    {
                        prevval -= 1;
                        turnUpward = false;
                        if (prevval == 0)
                        {
                            turnUpward = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }
            return vals;
        }

    } // Class
    public class SimpleValue
    {

        public decimal? Timestamp_X { get; set; }
        /// <summary>
        /// Typed as object so that padding points can carry null while real points carry a decimal.
        /// </summary>
        public object Voltage_Y { get; set; }
    } // Class


} // Namespace
