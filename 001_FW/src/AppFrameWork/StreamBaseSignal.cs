using System;
using System.Collections.Generic;

namespace AppFrameWork
{
    public partial class StreamBaseSignal : IStreamSignal
    {

        long m_RecordLength = 0;

        double m_SampleRate = 0;

        string m_Name;

        double m_TriggerPosition = 0;

        long m_ChunkLength = 0;

        long m_SignalIndex = 0;

        long m_ChunkStartIndex = 0;

        long m_ChunkEndIndex = 0;

        double[] m_DataChunkBuffer = null;

        double[] m_DisplayBuffer = null;

        bool m_CreateDisplayBuffer = false;

        bool m_UpdateMinMax = false;

        bool m_UpdateHighLow = false;

        double m_MinValue = 0;

        double m_MaxValue = 0;

        double m_HighValue = 0;

        double m_LowValue = 0;

        long[] m_HistogramData = null;

        long[] m_AvgHistogramData = null;

        const int NUMBER_OF_HISTOGRAM_BINS = 256;

        private List<Legends> m_Legents = null;

        Units m_UnitAxisX = Units.SECONDS;

        Units m_UnitAxisY = Units.VOLTS;

        private Edge m_Edge;

        #region IStreamSignal Members

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public long RecordLength
        {
            get
            {
                return m_RecordLength;
            }
            set
            {
                m_RecordLength = value;
            }
        }

        public double SampleRate
        {
            get
            {
                return m_SampleRate;
            }
            set
            {
                m_SampleRate = value;
            }
        }

        public double TriggerPosition
        {
            get
            {
                return m_TriggerPosition;
            }
            set
            {
                m_TriggerPosition = value;
            }
        }

        public long ChunkLength
        {
            get
            {
                return m_ChunkLength;
            }
            set
            {
                m_ChunkLength = value;
            }
        }

        public long SignalIndex
        {
            get
            {
                return m_SignalIndex;
            }
            set
            {
                m_SignalIndex = value;
            }
        }

        public long ChunkStartIndex
        {
            get
            {
                return m_ChunkStartIndex;
            }
            set
            {
                m_ChunkStartIndex = value;
            }
        }

        public long ChunkEndIndex
        {
            get
            {
                return m_ChunkEndIndex;
            }
            set
            {
                m_ChunkEndIndex = value;
            }
        }

        public double[] DataChunkBuffer
        {
            get
            {
                return m_DataChunkBuffer;
            }
            set
            {
                m_DataChunkBuffer = value;
            }
        }

        public double[] DisplayBuffer
        {
            get
            {
                return m_DisplayBuffer;
            }
            set
            {
                m_DisplayBuffer = value;
            }
        }

        public bool CreateDisplayBuffer
        {
            get
            {
                return m_CreateDisplayBuffer;
            }
            set
            {
                m_CreateDisplayBuffer = value;
            }
        }

        public bool UpdateMinMax
        {
            get
            {
                return m_UpdateMinMax;
            }
            set
            {
                m_UpdateMinMax = value;
            }
        }

        public bool UpdateHighLow
        {
            get
            {
                return m_UpdateHighLow;
            }
            set
            {
                m_UpdateHighLow = value;
            }
        }

        public double MinValue
        {
            get
            {
                return m_MinValue;
            }
            set
            {
                m_MinValue = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return m_MaxValue;
            }
            set
            {
                m_MaxValue = value;
            }
        }

        public double HighValue
        {
            get
            {
                return m_HighValue;
            }
            set
            {
                m_HighValue = value;
            }
        }

        public double LowValue
        {
            get
            {
                return m_LowValue;
            }
            set
            {
                m_LowValue = value;
            }
        }

        #endregion

        private int CHUNK_LENGTH = 1000000;

        private int DISPLAY_BUFFER_LENGTH = 100000;

        public StreamBaseSignal()
        {
            Initialize(true, true);
        }

        public virtual bool ReadNextChunk()
        {
            return ReadWaveform(m_ChunkEndIndex, m_DataChunkBuffer.Length);
        }

        public double GetSafeData(long index)
        {
            if ((index >= m_ChunkStartIndex) && (index < m_ChunkEndIndex))
            {
                return m_DataChunkBuffer[index - m_ChunkStartIndex];
            }
            else
            {
                if (ReadWaveform(index) == true)
                {
                    return GetSafeData(index);
                }
                else
                {
                    throw new IndexOutOfRangeException("Record Length = " + m_RecordLength.ToString() + " , index =" + index.ToString());
                }
            }
        }

        public bool Initialize()
        {
            m_Name = "No Name";
            Initialize(true, true);

            return true;
        }

        public List<Legends> LegendList
        {
            get
            {
                return m_Legents;
            }
            set
            {
                m_Legents = value;
            }
        }

        public Units Unit_AxisY
        {
            get
            {
                return m_UnitAxisY;
            }
            set
            {
                m_UnitAxisY = value;
            }
        }

        public Units Unit_AxisX
        {
            get
            {
                return m_UnitAxisX;
            }
            set
            {
                m_UnitAxisX = value;
            }
        }

        public bool Initialize(bool displayBufferReq, bool calculateStatistics)
        {
            LegendList = new List<Legends>();

            m_UnitAxisX = Units.SECONDS;
            m_UnitAxisY = Units.VOLTS;

            m_DataChunkBuffer = new double[CHUNK_LENGTH];
            m_DisplayBuffer = new double[DISPLAY_BUFFER_LENGTH];

            m_HistogramData = new long[NUMBER_OF_HISTOGRAM_BINS];
            m_AvgHistogramData = new long[NUMBER_OF_HISTOGRAM_BINS];

            for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
            {
                m_HistogramData[i] = 0;
            }

            m_RecordLength = 0;

            m_CreateDisplayBuffer = displayBufferReq;
            m_UpdateHighLow = calculateStatistics;
            m_UpdateMinMax = calculateStatistics;

            m_SignalIndex = 0;
            m_ChunkLength = CHUNK_LENGTH;

            m_MinValue = double.NaN;
            m_MaxValue = double.NaN;
            m_HighValue = double.NaN;
            m_LowValue = double.NaN;

            m_Edge = new Edge(2.0, 1.0, EdgeType.NO_EDGE);

            return true;
        }

        public bool CalculateVHighVLow()
        {
            try
            {
                double stepValue = (m_MaxValue - m_MinValue) / (NUMBER_OF_HISTOGRAM_BINS);
                double[] dataPointer = m_DataChunkBuffer;
                Array.Clear(m_HistogramData, 0, m_HistogramData.Length);

                for (long i = 0; i < m_ChunkLength; i++)
                {
                    int value = Math.Min((int)((dataPointer[i] - m_MinValue) / stepValue), NUMBER_OF_HISTOGRAM_BINS - 1);

                    if (value >= 0 && value < NUMBER_OF_HISTOGRAM_BINS)
                    {
                        m_HistogramData[value]++;
                        m_AvgHistogramData[value] = 0;
                    }
                }

                int stopIndex = NUMBER_OF_HISTOGRAM_BINS;

                for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    stopIndex = i + 10;
                    if (stopIndex >= NUMBER_OF_HISTOGRAM_BINS)
                    {
                        stopIndex = 255;
                    }
                    double weight = 0.5;
                    double avgValue = m_HistogramData[i];

                    for (int j = i + 1; j < stopIndex; j++, weight -= 0.05)
                    {
                        avgValue += m_HistogramData[j] * weight;
                    }

                    m_AvgHistogramData[i] = (long)(avgValue / 2.75);
                }

                // Find the bin which has the highest value. This is nothing but the voltage level where the general activity of the signal is more.
                // In the case of clocks, this will be the most repeated voltage.
                int maxBinValue = 0;
                int maxBinIndex = 0;

                for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] > maxBinValue)
                    {
                        maxBinValue = (int)m_AvgHistogramData[i];
                        maxBinIndex = i;
                    }
                }

                // Scan the left side of the histogram and find out where the the activity falls to 10% of the maximum (inactive voltage level)
                int leftBinIndex = 0;
                int leftRefBinIndex = 0;
                for (int i = maxBinIndex; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] < (maxBinValue / 10))
                    {
                        leftBinIndex = i;
                        break;
                    }
                }

                // Search For the Maximum value Beyond the position No crossing on the left
                double maxLBeyondNoCrossingHighValue = 0;
                int leftBinIndex1 = 0;

                double maxLBeyondNoCrossingLowValue = 0;
                int leftBinIndex2 = 0;

                maxLBeyondNoCrossingHighValue = (maxBinValue / 10);
                for (int i = leftBinIndex + 1; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] > maxLBeyondNoCrossingHighValue)
                    {
                        maxLBeyondNoCrossingHighValue = m_AvgHistogramData[i];
                        leftBinIndex1 = i;
                    }
                }

                // Scan the right of the histogram and find out where the the activity falls to 10% of the maximum (inactive voltage level)
                int rightBinIndex = 0;

                for (int i = maxBinIndex; i >= 0; i--)
                {
                    if (m_AvgHistogramData[i] < maxBinValue / 10)
                    {
                        rightBinIndex = i;
                        break;
                    }
                }

                maxLBeyondNoCrossingLowValue = (maxBinValue / 10);

                for (int i = rightBinIndex; i >= 0; i--)
                {
                    if (m_AvgHistogramData[i] > maxLBeyondNoCrossingLowValue)
                    {
                        maxLBeyondNoCrossingLowValue = m_AvgHistogramData[i];
                        leftBinIndex2 = i;
                    }
                }

                // there is no bump on the left side, this means there were no transitions, in that case
                // it is a straight line, take the max as the high value and min as the low value
                if (leftBinIndex2 == 0 && leftBinIndex1 == 0)
                {
                    double maxValue = double.MinValue;
                    double maxValue2 = double.MinValue;
                    int maxIndex = 0;
                    int maxIndex2 = 0;
                    for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS / 2; i++)
                    {

                        if (maxValue < m_AvgHistogramData[i])
                        {
                            maxValue = m_AvgHistogramData[i];
                            maxIndex = i;
                        }

                    }
                    for (int i = NUMBER_OF_HISTOGRAM_BINS / 2; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                    {
                        if (maxValue2 < m_AvgHistogramData[i])
                        {
                            maxValue2 = m_AvgHistogramData[i];
                            maxIndex2 = i;
                        }
                    }
                    m_LowValue = maxIndex * stepValue + m_MinValue;
                    m_HighValue = maxIndex2 * stepValue + m_MinValue;
                }
                else
                {
                    if ((maxBinIndex - leftBinIndex2) < (leftBinIndex1 - maxBinIndex))
                    {
                        m_HighValue = leftBinIndex1 * stepValue + m_MinValue;
                        m_LowValue = maxBinIndex * stepValue + m_MinValue;
                    }
                    else
                    {
                        m_HighValue = maxBinIndex * stepValue + m_MinValue;
                        m_LowValue = leftBinIndex2 * stepValue + m_MinValue;
                    }
                }
            }
            catch (Exception)
            {
            }

            return true;
        }

        public bool FindEdgeCrossings(int reqNumberOfEdges, long startIndex, EdgeType prevEdge, Edge edgeRef, ref EdgeType firstEdge, List<EdgeData> edgeCrossing, ref int edgeLength)
        {
            // if we reached the number of edges required, return
            bool retStatus = true;
            bool crossingDetected = false;
            int numberOfEdgesFound = 0;

            // if the edgeRef type is set for no edge, don't search for edges, return false
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }

            double upperReference, lowerReference, reference;
            EdgeType curEdge = EdgeType.NO_EDGE;
            double edgeCrossingNew = 0;
            long index;
            double[] dataPointer = DataChunkBuffer;

            try
            {
                if (ChunkLength <= 1)
                {
                    throw new System.IO.InvalidDataException();
                }

                reference = edgeRef.Reference;
                upperReference = edgeRef.Reference + edgeRef.Hysterisis;
                lowerReference = edgeRef.Reference - edgeRef.Hysterisis;

                // reset the first edge to NO_EDGE
                firstEdge = EdgeType.NO_EDGE;

                double tempPrevTimeStamp = 0;
                double tempCurrentTimeStamp = 0;

                curEdge = EdgeType.NO_EDGE;

                for (index = 1; index < ChunkLength && reqNumberOfEdges > numberOfEdgesFound; index++)
                {
                    tempCurrentTimeStamp = (dataPointer[index] + dataPointer[index - 1]) / 2;

                    // If the Current Edge is Falling and the Present Sample is in the Rising Phase
                    if (curEdge == EdgeType.RISING && ((dataPointer[index]) >= reference))
                    {
                        // For the First tiome alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Rising Edge or Both then calculate the edge
                            // else go to the next edge which is proper ie. For Rising ENable go for the next crossing
                            // For Falling -- Enable go for the same edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                edgeCrossingNew = (reference - dataPointer[index - 1]) / (dataPointer[index] - dataPointer[index - 1]);
                                tempPrevTimeStamp = ChunkStartIndex + index + edgeCrossingNew - 1;
                            }

                            crossingDetected = true;
                        }

                        if (tempCurrentTimeStamp >= upperReference)
                        {
                            curEdge = EdgeType.FALLING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.RISING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp, EdgeType.RISING));
                                numberOfEdgesFound++;
                            }

                            crossingDetected = false;

                            // Set the First Edge
                            if (firstEdge == EdgeType.NO_EDGE)
                            {
                                firstEdge = EdgeType.RISING;
                            }
                        }
                    }
                    // If the Current Edge is Rising and the Present Sample is in the Falling Phase
                    else if (curEdge == EdgeType.FALLING && (dataPointer[index]) <= reference)
                    {
                        // For the First Time alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Falling Edge or Both then 
                            // calculate the edge
                            // else go to the next edge which is proper ie. For RISING ENable go for the 
                            // For Falling -- Enable go for the next edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                edgeCrossingNew = (reference - dataPointer[index - 1]) / (dataPointer[index] - dataPointer[index - 1]);
                                tempPrevTimeStamp = ChunkStartIndex + index + edgeCrossingNew - 1;

                            }

                            crossingDetected = true;
                        }
                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                            curEdge = EdgeType.RISING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.FALLING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp,
                                                        EdgeType.FALLING));

                                numberOfEdgesFound++;
                            }

                            crossingDetected = false;

                            // Set the First Edge
                            if (firstEdge == EdgeType.NO_EDGE)
                            {
                                firstEdge = EdgeType.FALLING;
                            }
                        }
                    }
                    // If no else if is true Find the Current Edge using the Range Checking Logic
                    else
                    {
                        // Determine the description of the edge- Rising or Falling
                        if ((tempCurrentTimeStamp) < lowerReference)
                        {
                            curEdge = EdgeType.RISING;
                            crossingDetected = false;
                        }
                        else if ((tempCurrentTimeStamp) > upperReference)
                        {
                            curEdge = EdgeType.FALLING;
                            crossingDetected = false;
                        }
                        else
                        {
                            //Crossing Detected can be either falling or rising +10% deviation
                        }
                    }

                    if (index == ChunkLength - 1)
                    {
                        if (ReadNextChunk() == false)
                        {
                            // End of the File
                            break;
                        }
                        // Note : Intentionally made to 0 because when index is incremented for the next loop,
                        // iterator has to start in 1st position (the loop reads index - 1)
                        index = 0;
                    }

                } // end of for loop

            }
            catch (Exception ex)
            {
                throw ex;
            }

            edgeLength = numberOfEdgesFound;

            if (numberOfEdgesFound == 0)
            {
                retStatus = false;
            }

            return retStatus;
        }

        public bool FindEdgeCrossings(int reqNumberOfEdges, Edge edgeRef, ref List<EdgeData> edgeCrossing, ref int numberOfEdgesFound)
        {
            // if we reached the number of edges required, return
            bool retStatus = true;
            bool crossingDetected = false;
            int numberOfEdgesFound1 = 0;

            // if the edgeRef type is set for no edge, don't search for edges, return false
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }

            double upperReference, lowerReference, reference;
            EdgeType curEdge = EdgeType.NO_EDGE;
            double edgeCrossingNew = 0;
            long index;
            double[] dataPointer = DataChunkBuffer;
            int lastFoundEdgeIndex = 0;
            try
            {
                if (ChunkLength <= 1)
                {
                    throw new System.IO.InvalidDataException();
                }

                reference = edgeRef.Reference;
                upperReference = edgeRef.Reference + edgeRef.Hysterisis;
                lowerReference = edgeRef.Reference - edgeRef.Hysterisis;
             
                curEdge = EdgeType.NO_EDGE;

                double tempPrevTimeStamp = 0;
                double tempCurrentTimeStamp = 0;

                long startIndex = 0, endIndex = 0;
                bool tempCrossingDetected = true;

                if (edgeCrossing.Count == 0)
                {
                    startIndex = 1;
                }
                else
                {
                    startIndex = (long)Math.Ceiling(edgeCrossing[edgeCrossing.Count - 1].EdgeValue);

                    curEdge = edgeCrossing[edgeCrossing.Count - 1].Type;

                    crossingDetected = true;

                    if (startIndex <= 0)
                    {
                        startIndex = 1;
                        curEdge = EdgeType.NO_EDGE;
                    }
                    else
                    {
                        if ((startIndex < m_ChunkStartIndex) || (startIndex >= m_ChunkEndIndex))
                        {
                            ReadWaveform(startIndex);
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex -= m_ChunkStartIndex;
                        }

                        if (startIndex < 0)
                            startIndex = 0;

                        // do not add if already found.
                        
                        tempCrossingDetected = false;
                    }

                }

                double prevData = dataPointer[startIndex];

                for (index = startIndex; index < ChunkLength && reqNumberOfEdges > numberOfEdgesFound1; index++)
                {
                    tempCurrentTimeStamp = dataPointer[index];

                    // If the Current Edge is Falling and the Present Sample is in the Rising Phase
                    if (curEdge == EdgeType.RISING && ((dataPointer[index]) >= reference))
                    {
                        // For the First tiome alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Rising Edge or Both then calculate the edge
                            // else go to the next edge which is proper ie. For Rising ENable go for the next crossing
                            // For Falling -- Enable go for the same edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                edgeCrossingNew = (reference - prevData) / (dataPointer[index] - prevData);
                                tempPrevTimeStamp = ChunkStartIndex + index + edgeCrossingNew - 1;
                            }

                            crossingDetected = true;
                        }

                        if (tempCurrentTimeStamp >= upperReference)
                        {
                            curEdge = EdgeType.FALLING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.RISING && crossingDetected == true))
                            {

                                // do not add if already found.
                                if (tempCrossingDetected)
                                {
                                    edgeCrossing.Add(new EdgeData(tempPrevTimeStamp, EdgeType.RISING));
                                    numberOfEdgesFound1++;
                                }
                                tempCrossingDetected = true;

                            }

                            crossingDetected = false;
                        }

                        if (tempCurrentTimeStamp <= lowerReference)
                        {                         
                            crossingDetected = false;                        
                        }
                    }
                    // If the Current Edge is Rising and the Present Sample is in the Falling Phase
                    else if (curEdge == EdgeType.FALLING && (dataPointer[index]) <= reference)
                    {
                        // For the First Time alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Falling Edge or Both then 
                            // calculate the edge
                            // else go to the next edge which is proper ie. For RISING ENable go for the 
                            // For Falling -- Enable go for the next edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                edgeCrossingNew = (reference - prevData) / (dataPointer[index] - prevData);
                                tempPrevTimeStamp = ChunkStartIndex + index + edgeCrossingNew - 1;

                            }

                            crossingDetected = true;
                        }
                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                            curEdge = EdgeType.RISING;
                            
                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.FALLING && crossingDetected == true))
                            {
                                // do not add if already found.
                                if (tempCrossingDetected)
                                {
                                    edgeCrossing.Add(new EdgeData(tempPrevTimeStamp,
                                                            EdgeType.FALLING));
                                    numberOfEdgesFound1++;
                                }

                                tempCrossingDetected = true;
                            }

                            crossingDetected = false;
                        }
                        if (tempCurrentTimeStamp >= upperReference)
                        {                            
                            crossingDetected = false;
                        }

                    }
                    // If no else if is true Find the Current Edge using the Range Checking Logic
                    else
                    {
                        // Determine the description of the edge- Rising or Falling
                        if ((tempCurrentTimeStamp) < lowerReference)
                        {
                            curEdge = EdgeType.RISING;
                            crossingDetected = false;
                        }
                        else if ((tempCurrentTimeStamp) > upperReference)
                        {
                            curEdge = EdgeType.FALLING;
                            crossingDetected = false;
                        }
                        else
                        {
                            //Crossing Detected can be either falling or rising +10% deviation
                        }
                    }

                    prevData = dataPointer[index];

                    lastFoundEdgeIndex++;

                    if (index == ChunkLength - 1)
                    {
                        if (ReadNextChunk() == false)
                        {
                            // End of the File
                            break;
                        }
                        // Note : Intentionally made to -1 because when index is incremented for the next loop,
                        // iterator has to start in 0th position
                        index = -1;
                    }
                } // end of for loop                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            numberOfEdgesFound = numberOfEdgesFound1;

            if (numberOfEdgesFound1 == 0)
            {
                retStatus = false;
            }

            return retStatus;
        }

        public bool FindEdgeCrossings(long lStIndex,long lSpIndex ,Edge edgeRef, ref List<EdgeData> edgeCrossing)
        {
            // if we reached the number of edges required, return
            bool retStatus = true;
            bool crossingDetected = false;
            int numberOfEdgesFound = 0;

            // if the edgeRef type is set for no edge, don't search for edges, return false
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }

            double upperReference, lowerReference, reference;
            EdgeType curEdge = EdgeType.NO_EDGE;
            double edgeCrossingNew = 0;

            try
            {
                if (ChunkLength <= 1)
                {
                    throw new System.IO.InvalidDataException();
                }

                reference = edgeRef.Reference;
                upperReference = edgeRef.Reference + edgeRef.Hysterisis;
                lowerReference = edgeRef.Reference - edgeRef.Hysterisis;

                curEdge = EdgeType.NO_EDGE;

                double tempPrevTimeStamp = 0;
                double tempCurrentTimeStamp = 0;

                long currentIndex = lStIndex;

                double currentData = GetSafeData(currentIndex);

                for (long index = currentIndex; index < lSpIndex; index++)
                {
                    tempCurrentTimeStamp = GetSafeData(index);

                    // If the Current Edge is Falling and the Present Sample is in the Rising Phase
                    if (curEdge == EdgeType.RISING && ((tempCurrentTimeStamp) >= reference))
                    {
                        // For the First tiome alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Rising Edge or Both then calculate the edge
                            // else go to the next edge which is proper ie. For Rising ENable go for the next crossing
                            // For Falling -- Enable go for the same edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                edgeCrossingNew = (reference - currentData) / (tempCurrentTimeStamp - currentData);

                                tempPrevTimeStamp = index + edgeCrossingNew - 1;
                            }

                            crossingDetected = true;
                        }

                        if (tempCurrentTimeStamp >= upperReference)
                        {
                            curEdge = EdgeType.FALLING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.RISING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp, EdgeType.RISING));
                                numberOfEdgesFound++;
                            }

                            crossingDetected = false;

                        }

                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                            
                            crossingDetected = false;
                            
                        }
                    }
                    // If the Current Edge is Rising and the Present Sample is in the Falling Phase
                    else if (curEdge == EdgeType.FALLING && (tempCurrentTimeStamp) <= reference)
                    {
                        // For the First Time alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Falling Edge or Both then 
                            // calculate the edge
                            // else go to the next edge which is proper ie. For RISING ENable go for the 
                            // For Falling -- Enable go for the next edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                edgeCrossingNew = (reference - currentData) / (tempCurrentTimeStamp - currentData);
                                tempPrevTimeStamp = index + edgeCrossingNew - 1;

                            }

                            crossingDetected = true;
                        }
                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                            curEdge = EdgeType.RISING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.FALLING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp,
                                                        EdgeType.FALLING));

                                numberOfEdgesFound++;
                            }

                            crossingDetected = false;

                        }
                        if (tempCurrentTimeStamp >= upperReference)
                        {                           
                            crossingDetected = false;
                        }

                    }
                    // If no else if is true Find the Current Edge using the Range Checking Logic
                    else
                    {
                        // Determine the description of the edge- Rising or Falling
                        if (tempCurrentTimeStamp < lowerReference)
                        {
                            curEdge = EdgeType.RISING;
                            crossingDetected = false;
                        }
                        else if ((tempCurrentTimeStamp) > upperReference)
                        {
                            curEdge = EdgeType.FALLING;
                            crossingDetected = false;
                        }
                        else
                        {
                            //Crossing Detected can be either falling or rising +10% deviation
                        }
                    }

                    currentData = tempCurrentTimeStamp;

                } // end of for loop

            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (numberOfEdgesFound == 0)
            {
                retStatus = false;
            }

            return retStatus;
        }

        public bool FindEdgeCrossings(long lStIndex, Edge edgeRef, ref List<EdgeData> edgeCrossing, long dMaxIdleTime)
        {
            // if we reached the number of edges required, return
            bool retStatus = true;
            bool crossingDetected = false;
            int numberOfEdgesFound = 0;

            // if the edgeRef type is set for no edge, don't search for edges, return false
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }

            double upperReference, lowerReference, reference;
            EdgeType curEdge = EdgeType.NO_EDGE;
            double edgeCrossingNew = 0;

            try
            {
                if (ChunkLength <= 1)
                {
                    throw new System.IO.InvalidDataException();
                }

                reference = edgeRef.Reference;
                upperReference = edgeRef.Reference + edgeRef.Hysterisis;
                lowerReference = edgeRef.Reference - edgeRef.Hysterisis;

                curEdge = EdgeType.NO_EDGE;

                double tempPrevTimeStamp = 0;
                double tempCurrentTimeStamp = 0;

                long currentIndex = lStIndex;

                long lastEdgeFoundIndex = currentIndex; // to hold the last found edge

                long timeIdle = 0;

                double currentData = GetSafeData(currentIndex);

                for (long index = currentIndex; index < RecordLength; index++)
                {
                    tempCurrentTimeStamp = GetSafeData(index);

                    // If the Current Edge is Falling and the Present Sample is in the Rising Phase
                    if (curEdge == EdgeType.RISING && ((tempCurrentTimeStamp) >= reference))
                    {
                        // For the First tiome alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Rising Edge or Both then calculate the edge
                            // else go to the next edge which is proper ie. For Rising ENable go for the next crossing
                            // For Falling -- Enable go for the same edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                edgeCrossingNew = (reference - currentData) / (tempCurrentTimeStamp - currentData);

                                tempPrevTimeStamp = index + edgeCrossingNew - 1;
                            }

                            crossingDetected = true;
                        }

                        if (tempCurrentTimeStamp >= upperReference)
                        {
                            curEdge = EdgeType.FALLING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.RISING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp, EdgeType.RISING));
                                numberOfEdgesFound++;

                                // if time between edges are more than the specified time, break
                                if ((long)tempPrevTimeStamp > lastEdgeFoundIndex)
                                {
                                    lastEdgeFoundIndex = (long)tempPrevTimeStamp;
                                }
                            }

                            crossingDetected = false;

                        }

                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                          
                            crossingDetected = false;
                        }
                    }
                    // If the Current Edge is Rising and the Present Sample is in the Falling Phase
                    else if (curEdge == EdgeType.FALLING && (tempCurrentTimeStamp) <= reference)
                    {
                        // For the First Time alone
                        if (crossingDetected == false)
                        {
                            // Check if the edge type required is a Falling Edge or Both then 
                            // calculate the edge
                            // else go to the next edge which is proper ie. For RISING ENable go for the 
                            // For Falling -- Enable go for the next edge
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                edgeCrossingNew = (reference - currentData) / (tempCurrentTimeStamp - currentData);
                                tempPrevTimeStamp = index + edgeCrossingNew - 1;

                            }

                            crossingDetected = true;
                        }
                        if (tempCurrentTimeStamp <= lowerReference)
                        {
                            curEdge = EdgeType.RISING;

                            // Add Point for the Rising Edge
                            if (edgeRef.Type == EdgeType.BOTH ||
                                (edgeRef.Type == EdgeType.FALLING && crossingDetected == true))
                            {
                                edgeCrossing.Add(new EdgeData(tempPrevTimeStamp,
                                                        EdgeType.FALLING));

                                numberOfEdgesFound++;
                                // if time between edges are more than the specified time, break
                                if ((long)tempPrevTimeStamp > lastEdgeFoundIndex)
                                {
                                    lastEdgeFoundIndex = (long)tempPrevTimeStamp;
                                }

                            }

                            crossingDetected = false;

                        }
                        if (tempCurrentTimeStamp >= upperReference)
                        {                            
                            crossingDetected = false;
                        }

                    }
                    // If no else if is true Find the Current Edge using the Range Checking Logic
                    else
                    {
                        // Determine the description of the edge- Rising or Falling
                        if (tempCurrentTimeStamp < lowerReference)
                        {
                            curEdge = EdgeType.RISING;
                            crossingDetected = false;
                        }
                        else if ((tempCurrentTimeStamp) > upperReference)
                        {
                            curEdge = EdgeType.FALLING;
                            crossingDetected = false;
                        }
                        else
                        {
                            //Crossing Detected can be either falling or rising +10% deviation
                        }
                    }

                    // backup last sample
                    currentData = tempCurrentTimeStamp;

                    // calc time from last edge.
                    timeIdle = index - lastEdgeFoundIndex;

                    // break when time based break on
                    if (timeIdle > dMaxIdleTime && edgeCrossing.Count > 0)
                    {
                        break;
                    }

                } // end of for loop

            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (numberOfEdgesFound == 0)
            {
                retStatus = false;
            }

            return retStatus;
        }

        public bool FindNextEdge(long startIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType)
        {
            bool isCrossingFound = true;

            double reference = edgeRef.Reference;
            double lowerReference = edgeRef.Reference - edgeRef.Hysterisis;
            double upperReference = edgeRef.Hysterisis + edgeRef.Reference;

            long index = startIndex - ChunkStartIndex;

            return isCrossingFound;
        }

        public bool FindNextEdge(long startIndex, long endIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType)
        {
            bool isCrossingFound = false;

            // if the edgeRef type is set for no edge, don't search for edges, return false
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }

            double upperReference, lowerReference, reference;
            double edgeCrossingNew = 0;
            long index;
            double[] dataPointer = DataChunkBuffer;

            try
            {
                reference = edgeRef.Reference;
                upperReference = edgeRef.Reference + edgeRef.Hysterisis;
                lowerReference = edgeRef.Reference - edgeRef.Hysterisis;

                EdgeType curEdge = EdgeType.NO_EDGE;
                EdgeType searchEdge;

                if (startIndex >= ChunkEndIndex
                    || startIndex < ChunkStartIndex)
                {
                    if (startIndex > RecordLength)
                    {
                        return false;
                    }

                    long readIndex = startIndex - (long)(dataPointer.Length * 0.1);

                    if (readIndex < 0)
                        readIndex = 0;

                    if (ReadWaveform(readIndex, (long)dataPointer.Length) == false)
                    {
                        return false;
                    }
                }

                if (endIndex > m_RecordLength || endIndex == -1)
                {
                    endIndex = m_RecordLength;
                }

                long trailingIndex = startIndex - ChunkStartIndex;

                long endIndex1 = endIndex - ChunkStartIndex;

                // First search the backward direction and find out how the preceding signals were moving (UP/DOWN)
                if (dataPointer[trailingIndex] < lowerReference)
                {
                    curEdge = EdgeType.FALLING;
                }
                // else if the point is above upper reference, assume the signal was moving up
                else if (dataPointer[trailingIndex] > upperReference)
                {
                    curEdge = EdgeType.RISING;
                }
                // if the point is within the transition point
                else
                {
                    // if it is with in the transition :
                    // first try search backward to see if there is any point which gives us clue
                    if (trailingIndex > 20)
                    {
                        for (long i = trailingIndex; i > 0; i--)
                        {
                            if (dataPointer[i] < lowerReference)
                            {
                                curEdge = EdgeType.FALLING;
                                break;
                            }
                            else if (dataPointer[i] > upperReference)
                            {
                                curEdge = EdgeType.RISING;
                                break;
                            }
                        }
                    }

                    // If you didn't find any clue by searching the backward direction search the forward direction
                    if (curEdge == EdgeType.NO_EDGE)
                    {
                        for (long i = trailingIndex; i < endIndex1; i++)
                        {
                            if (dataPointer[i] < lowerReference)
                            {
                                curEdge = EdgeType.RISING;
                                break;
                            }
                            else if (dataPointer[i] > upperReference)
                            {
                                curEdge = EdgeType.FALLING;
                                break;
                            }
                        }
                    }

                }
                // dataPointer is used to acces the buffer wher ethe sample is held.

                if (curEdge == EdgeType.FALLING)
                {
                    searchEdge = EdgeType.RISING;
                }
                else
                {
                    searchEdge = EdgeType.FALLING;
                }

                for (index = trailingIndex; index < endIndex1; index++)
                {
                    if (index >= ChunkLength)
                    {
                        if (ReadNextChunk() == false)
                        {
                            // End of the File
                            return false;
                        }
                        endIndex1 = 0;
                        endIndex1 = endIndex - ChunkStartIndex;
                        index = 1;
                    }

                    // If the Current Edge is rising and the Present Sample is in the Rising Phase
                    if (searchEdge == EdgeType.RISING && ((dataPointer[index]) >= reference))
                    {
                        if (isCrossingFound == false)
                        {
                            //  This is designed to not show peaks  which occur on the falling 
                            // side of the edge. Such peaks come because of open signals. in
                            //  this case consider this as crossing

                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                edgeCrossingNew = (reference - dataPointer[index - 1]) / (dataPointer[index] - dataPointer[index - 1]);
                                edgeCrossing = ChunkStartIndex + index + edgeCrossingNew - 1;

                            }
                            edgeType = EdgeType.RISING;
                            isCrossingFound = true;

                            break;
                        }
                        // Check if reached upper reference, then the rising edge bump has completed
                        else if ((dataPointer[index]) >= upperReference)
                        {
                            searchEdge = EdgeType.FALLING;
                            isCrossingFound = false;
                        }
                    }
                    // If the Current Edge is Rising and the Present Sample is in the Falling Phase
                    else if (searchEdge == EdgeType.FALLING && (dataPointer[index]) <= reference)
                    {
                        if (isCrossingFound == false)
                        {
                            //  This is designed to not show peaks  which occur on the falling 
                            // side of the edge. Such peaks come because of open signals. in
                            //  this case consider this as crossing

                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                edgeCrossingNew = (reference - dataPointer[index - 1]) / (dataPointer[index] - dataPointer[index - 1]);
                                edgeCrossing = ChunkStartIndex + index + edgeCrossingNew - 1;

                            }

                            edgeType = EdgeType.FALLING;
                            isCrossingFound = true;

                            break;
                        }
                        // Check if reached lower reference, then the falling edge bump has completed
                        else if (dataPointer[index] <= lowerReference)
                        {
                            searchEdge = EdgeType.RISING;
                            isCrossingFound = false;
                        }
                    }
                    // If no else if is true Find the Current Edge using the Range Checking Logic
                    if (dataPointer[index] < lowerReference)
                    {
                        searchEdge = EdgeType.RISING;
                    }
                    else if (dataPointer[index] > upperReference)
                    {
                        searchEdge = EdgeType.FALLING;
                    }

                    if (index == ChunkLength)
                    {
                        if (ReadNextChunk() == false)
                        {
                            // End of the File
                            break;
                        }
                        // Note : Intentionally made to -1 because when index is incremented for the next loop,
                        // iterator has to start in 0th position
                        index = -1;
                    }
                } // end of for loop
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return isCrossingFound;
        }

        public bool FindPreviousEdge(long startIndex, long endIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType)
        {
            return false;
        }

        public bool SetEdgeReference(Edge objEdge)
        {
            m_Edge = objEdge;

            return true;
        }

        public EdgeType FindNextEdge(double signalIndex, EdgeType presentEdgeType, ref double nextEdgeIndex)
        {
            // Check if the given point is present in the current chunk,
            // We can optimize this check because the next edge "has to"
            // present in this chunk!

            EdgeType returnEdge = EdgeType.NO_EDGE;

            long lSearchIndex = (long)(signalIndex) - m_ChunkStartIndex + 1;

            if (lSearchIndex < 0 || lSearchIndex > m_ChunkLength)
            {
                if (ReadWaveform((long)signalIndex) == false)
                {
                    return EdgeType.NO_EDGE;
                }
                lSearchIndex = (long)(signalIndex) - m_ChunkStartIndex + 1;
            }

            // first point which crosses the limits

            long lSearchEnd = m_RecordLength - m_ChunkStartIndex;
            bool foundEdge = false;

            long index = lSearchIndex;
            double prevValue = 0;

            for (index = lSearchIndex; index < lSearchEnd; index++)
            {
                if (index >= m_ChunkLength)
                {
                    // Load Next Chunk if possible
                    if (ReadNextChunk() == false)
                    {
                        return EdgeType.NO_EDGE;
                    }
                    //update lSearch End
                    lSearchEnd = m_RecordLength - m_ChunkStartIndex;
                    index = 0;
                }

                if (presentEdgeType == EdgeType.RISING)
                {
                    if (m_DataChunkBuffer[index] > m_Edge.HighRef)
                    {
                        foundEdge = true;
                        break;
                    }

                }
                else
                {
                    if (m_DataChunkBuffer[index] < m_Edge.LowRef)
                    {
                        foundEdge = true;
                        break;
                    }
                }
                prevValue = m_DataChunkBuffer[index];
            }

            if (foundEdge)
            {
                EdgeType edgeType = EdgeType.FALLING;
                // If the Signal is FALLING currently, look for RISING first
                if (presentEdgeType == EdgeType.FALLING)
                {
                    edgeType = EdgeType.RISING;
                }

                for (; index < lSearchEnd; index++)
                {
                    if (index >= m_ChunkLength)
                    {
                        // Load Next Chunk if possible
                        if (ReadNextChunk() == false)
                        {
                            break;
                        }
                        lSearchEnd = m_RecordLength - m_ChunkStartIndex;
                        index = 0;
                    }

                    if (edgeType == EdgeType.RISING && m_DataChunkBuffer[index] >= m_Edge.Reference)
                    {
                        if ((m_Edge.Type == EdgeType.BOTH) || (m_Edge.Type == EdgeType.RISING))
                        {
                            double temp1 = (m_Edge.Reference - prevValue)
                                             / (m_DataChunkBuffer[index] - prevValue);

                            nextEdgeIndex = ChunkStartIndex + index + temp1 - 1;
                            returnEdge = EdgeType.RISING;
                            break;

                        }

                        if (m_DataChunkBuffer[index] > m_Edge.HighRef)
                            edgeType = EdgeType.FALLING;

                    }
                    else if (edgeType == EdgeType.FALLING && m_DataChunkBuffer[index] <= m_Edge.Reference)
                    {
                        if ((m_Edge.Type == EdgeType.BOTH) || (m_Edge.Type == EdgeType.FALLING))
                        {
                            double temp1 = (m_Edge.Reference - prevValue)
                                             / (m_DataChunkBuffer[index] - prevValue);

                            nextEdgeIndex = ChunkStartIndex + index + temp1 - 1;

                            returnEdge = EdgeType.FALLING;
                            break;

                        }

                        if (m_DataChunkBuffer[index] < m_Edge.LowRef)
                            edgeType = EdgeType.RISING;
                    }
                    prevValue = m_DataChunkBuffer[index];
                }
            }

            return returnEdge;
        }



    }
}
