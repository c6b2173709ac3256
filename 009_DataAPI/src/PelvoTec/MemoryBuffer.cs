/*
 * Keeps a stream of ushort samples in a fixed-size array as min/max pairs, so long recordings fit
 * while peaks survive. AddData folds each group of SampleMultiplier samples into one pair, stored
 * in the order the two extremes occurred. When the array fills, OptimizeBuffer halves it in place
 * and doubles the multiplier. The caller sets StartTime; EndTime and the index/time conversions
 * derive from Length, SampleIntervel and the multiplier. GetDisplaySeries reduces a time window
 * further for plotting, and GetDisplayPoints copies everything stored.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace PelvoTec
{
    [System.Serializable]
    public class MemoryBuffer
    {
        private int m_Length = 0;
        public int Length { get { return m_Length; } }
        private int BUFFER_SIZE = 100000;
        private ushort[]  m_Buffer;

        public long SampleIntervel = 1;

        /// <summary>
        /// Number of input samples summarised by each stored pair. It starts at 2 and doubles on
        /// each OptimizeBuffer, so each stored entry spans SampleIntervel * m_SampleMultiplier / 2
        /// time units.
        /// </summary>
        private long m_SampleMultiplier = 2;
        public long SampleMultiplier { get { return m_SampleMultiplier; }}

        public long StartTime;
        /// <summary>
        /// With StartTime 1000, SampleIntervel 10, multiplier 4 and Length 50, each entry spans 20
        /// units, so EndTime is 2000.
        /// </summary>
        public long EndTime
        {
            get
            {
                return StartTime + (m_Length * SampleIntervel*(m_SampleMultiplier/2));
            }
        }

        List<ushort> m_InputBuffer;

        /// <summary>
        /// Running min/max of the current group and their positions in it. They persist between
        /// AddData calls, so a later call can complete a group.
        /// </summary>
        ushort m_Min = ushort.MaxValue;
        ushort m_Max = 0;
        /// <summary>
        /// Overall extremes, widened by AddData and OptimizeBuffer and never narrowed here.
        /// </summary>
        public ushort YAxisMin = ushort.MaxValue;
        public ushort YAxisMax = 0;
        int m_MinIndex = 0;
        int m_MaxIndex = 0;
        int m_SampleCount = 0;

        double CLOCK_TICK_TIME = ((double)10 / 1000000000);

        public MemoryBuffer(int bufferSize = 1000000)
        {
            BUFFER_SIZE = bufferSize;
            m_Buffer = new ushort[BUFFER_SIZE];
            m_InputBuffer = new List<ushort>();
        }

        public bool AddData(List<ushort> newData, long inSampleInterval)
        {
            bool retVal = true;
            int newDataIndex = 0;
            m_InputBuffer.AddRange(newData);
            SampleIntervel = inSampleInterval;

            // Input shorter than one group stays in m_InputBuffer until a later call brings enough
            // samples.
            if (m_InputBuffer.Count < m_SampleMultiplier)
                return retVal;

            // After ClearDataBuffer or AddRawData shrinks the array, this reallocates it at full
            // size and restarts Length at zero.
            if (m_Buffer.Length < BUFFER_SIZE)
            {
                m_Buffer = new ushort[BUFFER_SIZE];
                m_Length = 0;
            }

            foreach (var sample in m_InputBuffer)
            {
                // A full array is halved before the write, which makes room for the next pair.
                if (m_Length == BUFFER_SIZE)
                {
                    OptimizeBuffer();
                }

                if (m_SampleMultiplier == 1)
                {
                    m_Buffer[m_Length++] = sample;
                }
                else
                {
                    // When m_SampleCount is 0, the first sample of each group seeds both min and
                    // max.
                    if (m_Min > sample || m_SampleCount == 0)
                    {
                        m_Min = sample;
                        m_MinIndex = m_SampleCount;
                    }

                    if (m_Max < sample || m_SampleCount == 0)
                    {
                        m_Max = sample;
                        m_MaxIndex = m_SampleCount;
                    }

                    if (YAxisMin > m_Min)
                        YAxisMin = m_Min;

                    if (YAxisMax < m_Max)
                        YAxisMax = m_Max;

                    m_SampleCount++;

                    if (m_SampleCount == m_SampleMultiplier)
                    {
                        // Keeps the order in which the extremes occurred. Samples 7 then 3 give
                        // max 7 at index 0 and min 3 at index 1, so 7 is stored before 3.
                        if (m_MinIndex > m_MaxIndex)
                        {
                            m_Buffer[m_Length++] = m_Max;
                            m_Buffer[m_Length++] = m_Min;
                        }
                        else
                        {
                            m_Buffer[m_Length++] = m_Min;
                            m_Buffer[m_Length++] = m_Max;
                        }
                        m_SampleCount = 0;
                    }
                }
                newDataIndex++;
            }
            // Every sample read is removed; an unfinished group lives on only in the running
            // min/max fields.
            if (m_InputBuffer.Count >= newDataIndex)
                m_InputBuffer.RemoveRange(0, newDataIndex);
            return retVal;
        }


        /// <summary>
        /// Compacts in place. Each pass reads four entries from startIndex, which advances by 4,
        /// and writes one pair at i, which advances by 2, so writes never overtake unread entries.
        /// Entries 5, 9, 2, 7 give max 9 at index 1 and min 2 at index 2, written as 9 then 2.
        /// Afterwards each entry covers twice the time.
        /// </summary>
        public double OptimizeBuffer()
        {
            double retVal = 0;

            int newLength = BUFFER_SIZE / 2;
            int startIndex = 0;
            int minIndex = 0;
            int maxIndex = 0;

            for (int i = 0; i < newLength - 1; i = i + 2)
            {
                
                int endIndex = startIndex + 4;
                ushort min = m_Buffer[startIndex];
                ushort max = m_Buffer[startIndex];
                minIndex = startIndex;
                maxIndex = startIndex;

                for (int j = startIndex + 1; j < endIndex; j++)
                {
                    if (min > m_Buffer[j])
                    {
                        min = m_Buffer[j];
                        minIndex = j;
                    }

                    if (max < m_Buffer[j])
                    {
                        max = m_Buffer[j];
                        maxIndex = j;
                    }
                }

                if (minIndex > maxIndex)
                {
                    m_Buffer[i] = max;
                    m_Buffer[i + 1] = min;
                }
                else
                {
                    m_Buffer[i] = min;
                    m_Buffer[i + 1] = max;
                }


                if (YAxisMin > min)
                    YAxisMin = min;

                if (YAxisMax < max)
                    YAxisMax = max;

                startIndex += 4;
            }
            m_Length = newLength;
            m_SampleMultiplier = m_SampleMultiplier * 2;

            return retVal;
        }

        /// <summary>
        /// Divides the offset from StartTime by the time per entry, truncates, and clamps negatives
        /// to 0. With StartTime 1000, SampleIntervel 10 and multiplier 4, time 1100 gives index 5,
        /// and GetTimeFromIndex(5) gives 1100 back.
        /// </summary>
        public int GetIndexFromTime(long time)
        {
            int index = -1;
            index = (int)((time - StartTime) / (SampleIntervel * (m_SampleMultiplier / 2)));

            return (index < 0) ? 0 : index;
        }
        public long GetTimeFromIndex(int index)
        {
            long timeVal = 0;
            timeVal = StartTime + index * SampleIntervel * m_SampleMultiplier / 2;
            return timeVal;
        }
        /// <summary>
        /// Writes a header line with SampleIntervel times the multiplier and the Length, then a
        /// blank line, then one stored value per line. File.CreateText replaces an existing file.
        /// </summary>
        public void DumpBuffer(string fileName )
        {
            using (StreamWriter outputFile = File.CreateText(@"C:\Temp\Debug\" + fileName + ".csv"))
            {
                outputFile.WriteLine("Data , SampleRate = " + (SampleIntervel * m_SampleMultiplier).ToString() + ", Buffer Length =" + m_Length.ToString());
                outputFile.WriteLine("");
                for (int i = 0; i < m_Length; i++)
                    outputFile.WriteLine(m_Buffer[i].ToString());
            }
        }

       

        public DataPoints.ShortDisplayChunk GetDisplaySeries(double newStartTime, double newEndTime, int numberOfPoints, long subSampleDurationPerPoint)
        {
            CLOCK_TICK_TIME = ((double)10 / 1000000000);

            // Dividing by CLOCK_TICK_TIME puts the double times on the same long scale as
            // StartTime and EndTime.
            long newStartLongTime = (long)(newStartTime / (CLOCK_TICK_TIME));
            long newEndLongTime   = (long)(newEndTime / (CLOCK_TICK_TIME));
            long actualLongEndTime = newEndLongTime;
            DataPoints.ShortDisplayChunk returnVal = new DataPoints.ShortDisplayChunk();

            if (newStartLongTime > newEndLongTime)
                return returnVal;

            // If the request runs past the data, the end is clamped and the point budget shrinks
            // to the covered fraction. For example, 200 points over 0..1000 with data ending at
            // 500 become 100.
            if (newEndLongTime > EndTime)
            {
                newEndLongTime = EndTime;
            }

            double endTimeRatio = (double)(newEndLongTime - newStartLongTime) / (double)(actualLongEndTime - newStartLongTime);
            numberOfPoints = (int)(numberOfPoints * endTimeRatio);

            //numberOfSamples is the number of SampleMultiplier(double) samples
            //So its Number of Samples/SampleMultiplier
            double duration = newEndLongTime - newStartLongTime;
            int numberOfSamples = (int)(duration / (SampleIntervel * m_SampleMultiplier / 2));
            // With fewer stored entries than requested points there is nothing to reduce, so an
            // empty chunk is returned.
            if (numberOfSamples < numberOfPoints)
            {
                return returnVal;
            }

            int startIndex = GetIndexFromTime(newStartLongTime);
            int endIndex = GetIndexFromTime(newEndLongTime);

            if (startIndex < 0 || endIndex > m_Length || endIndex > m_Buffer.Length)
            {
                return returnVal;
            }

            // factor is the number of entries folded into each output pair. For 1000 entries and
            // 100 points it is 10, doubled to 20, so 50 pairs give 100 values. A nonzero
            // subSampleDurationPerPoint instead sets factor to that duration divided by the time
            // per entry.
            double subSampleFactor = (double)(endIndex - startIndex) / (double)numberOfPoints;
            if (subSampleFactor < 1.0)
                subSampleFactor = 1.0;
            int factor = (int)Math.Floor(subSampleFactor);
            factor = factor * 2;
            if (subSampleDurationPerPoint != 0)
            {
                factor = (int)((subSampleDurationPerPoint * 2) / (m_SampleMultiplier * SampleIntervel));
            }

            ushort min = 0;
            ushort max = 0;
            min = m_Buffer[startIndex];
            max = m_Buffer[startIndex];
            int minIndex = startIndex;
            int maxIndex = startIndex;

            long newPointTime = GetTimeFromIndex(startIndex);

            returnVal.StartLongTime = newPointTime;

            int newCounter = 0;
            long ms = (factor * SampleIntervel * m_SampleMultiplier / 2);
            for (int i = startIndex; i < endIndex; i++)
            {
                ushort newValue = 0;
                newValue = m_Buffer[i];
                if (newValue < min || newCounter == 0)
                {
                    min = newValue;
                    minIndex = i;
                }

                if (newValue > max || newCounter == 0)
                {
                    max = newValue;
                    maxIndex = i;
                }
                newCounter++;

                //Encache every subsample
                if (newCounter == factor)
                {
                    if (minIndex > maxIndex)
                    {
                        returnVal.DisplayDataChunk.Add(max);
                        returnVal.DisplayDataChunk.Add(min);
                    }
                    else
                    {
                        returnVal.DisplayDataChunk.Add(min);
                        returnVal.DisplayDataChunk.Add(max);
                    }
                    newCounter = 0;
                    newPointTime += ms;
                }
            }
            // Trailing entries that do not fill a whole group are dropped. EndLongTime is the time
            // just after the last complete group.
            returnVal.EndLongTime = newPointTime;
            return returnVal;
        }
        /// <summary>
        /// Copies the first Length entries, capped at the array size, so after ClearDataBuffer at
        /// most one value is copied.
        /// </summary>
        public DataPoints.ShortDisplayChunk GetDisplayPoints()
        {
            DataPoints.ShortDisplayChunk returnVal = new DataPoints.ShortDisplayChunk()
            {
                StartLongTime = StartTime,
                EndLongTime = EndTime,
                DisplayDataChunk =new List<ushort>()
            };

            for (int i = 0; i < m_Length && i < m_Buffer.Length; i++)
            {
                returnVal.DisplayDataChunk.Add(m_Buffer[i]);
            }
            return returnVal;
        }

        /// <summary>
        /// Shrinks storage to one element but leaves Length as it was; the next AddData with enough
        /// input reallocates the array.
        /// </summary>
        public void ClearDataBuffer()
        {
            m_Buffer = new ushort[1];
        }

        public List<ushort> GetRawData()
        {
            return m_Buffer.ToList();
        }

        /// <summary>
        /// Replaces storage with the first count values of newData, which must hold at least count
        /// items. Length and the multiplier are left unchanged.
        /// </summary>
        public void AddRawData(List<ushort> newData,  int count = 2000)
        {          
            m_Buffer = new ushort[count];
            for (int i=0;i< count;i++)
                m_Buffer[i] = newData[i];
            
        }
    }
}
