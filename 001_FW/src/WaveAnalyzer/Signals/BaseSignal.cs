using System;
using System.Collections.Generic;

namespace AppFrameWork
{
    public enum EdgeType { NO_EDGE, RISING, FALLING, BOTH}

    public partial class BaseSignal : ISignal 
    {
        /// <summary>
        /// Contains data pertaining to the Legends placed on the graph
        /// </summary>
        private List<Legends> m_Legents;
        private Units m_UnitAxisX;
        private Units m_UnitAxisY;
        private int CHUNK_LENGTH = 10000000;
        private int DISPLAY_BUFFER_LENGTH = 200000;

        /// <summary>
        /// Buffer to hold a chunk of data pertaining to the signal.
        /// </summary>
        private double[] m_DataChunkBuffer;
        
        /// <summary>
        /// Contains a max of 200000 data points for a given signal
        /// </summary>
        private double[] m_DisplayBuffer;

        private double m_HighValue;
        private long[] m_HistogramData;
        /// <summary>
        /// The end index of the current chunk being processed.
        /// </summary>
        private long m_ChunkEndIndex;
        /// <summary>
        /// The length of the data chunk.
        /// </summary>
        private long m_ChunkLength;
        /// <summary>
        /// The start index of the chunk that is presently being processed.
        /// </summary>
        private long m_ChunkStartIndex;
        /// <summary>
        /// Flag indicating if display buffer is required.
        /// </summary>
        private bool m_CreateDisplayBuffer;
        private double m_LowValue;
        private double m_MaxValue;

        private double m_MinValue;

        /// <summary>
        /// The length of the record of a given signal.
        /// </summary>
        private long m_RecordLength;

        private double m_SampleRate;

        private long m_SignalIndex;

        private double m_TriggerPosition;

        /// <summary>
        /// Flag indicating if high,low parameters needs to be updated.
        /// </summary>
        private bool m_UpdateHighLow;

        /// <summary>
        /// Flag indicating if minimum,maximum parameters needs to be updated.
        /// </summary>
        private bool m_UpdateMinMax;

        /// <summary>
        /// Signal Name
        /// </summary>
        private string m_Name;

        /// <summary>
        /// The edge Element
        /// </summary>
        private Edge m_Edge;
        private const int NUMBER_OF_HISTOGRAM_BINS = 256;
        private long[] m_AvgHistogramData;

        /// <summary>
        /// Contains data pertaining to the Legends placed on the graph
        /// </summary>
        public List<Legends> LegendList { get => m_Legents; set => m_Legents = value; }

        /// <summary>
        /// The end index of the current chunk being processed.
        /// </summary>
        public long ChunkEndIndex { get => m_ChunkEndIndex; set => m_ChunkEndIndex = value; }

        /// <summary>
        /// The length of the data chunk.
        /// </summary>
        public long ChunkLength { get => m_ChunkLength; set => m_ChunkLength = value; }

        /// <summary>
        /// The start index of the chunk that is presently being processed.
        /// </summary>
        public long ChunkStartIndex { get => m_ChunkStartIndex; set => m_ChunkStartIndex = value; }

        /// <summary>
        /// Flag indicating if display buffer is required.
        /// </summary>
        public bool CreateDisplayBuffer { get => m_CreateDisplayBuffer; set => m_CreateDisplayBuffer = value; }

        /// <summary>
        /// Buffer to hold a chunk of data pertaining to the signal.
        /// </summary>
        public double[] DataChunkBuffer { get => m_DataChunkBuffer; set => m_DataChunkBuffer = value; }

        /// <summary>
        /// Contains a max of 200000 data points for a given signal
        /// </summary>
        public double[] DisplayBuffer { get => m_DisplayBuffer; set => m_DisplayBuffer = value; }

        public double HighValue { get => m_HighValue; set => m_HighValue = value; }

        public double LowValue { get => m_LowValue; set => m_LowValue = value; }

        public double MaxValue { get => m_MaxValue; set => m_MaxValue = value; }

        public double MinValue { get => m_MinValue; set => m_MinValue = value; }

        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// The length of the record of a given signal.
        /// </summary>
        public long RecordLength { get => m_RecordLength; set => m_RecordLength = value; }

        public double SampleRate { get => m_SampleRate; set => m_SampleRate = value; }

        public long SignalIndex { get => m_SignalIndex; set => m_SignalIndex = value; }

        public double TriggerPosition { get => m_TriggerPosition; set => m_TriggerPosition = value; }

        /// <summary>
        /// Flag indicating if high,low parameters needs to be updated.
        /// </summary>
        public bool UpdateHighLow { get => m_UpdateHighLow; set => m_UpdateHighLow = value; }

        public Units Unit_AxisX { get => m_UnitAxisX; set => m_UnitAxisX = value; }
        public Units Unit_AxisY { get => m_UnitAxisY; set => m_UnitAxisY = value; }
        
        /// <summary>
        /// Flag indicating if minimum,maximum parameters needs to be updated.
        /// </summary>
        public bool UpdateMinMax { get => m_UpdateMinMax; set => m_UpdateMinMax = value; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseSignal()
        {
            Initialize(true,true);
        }    
        
        /// <summary>
        /// Scans the entire result and calculates the high and low levels.
        /// </summary>
        /// <returns>true if it successfully calculates else false</returns>
        public bool CalculateVHighVLow()
        {
            // base class returns true;
            try
            {
                double binInterval = (m_MaxValue - m_MinValue) / NUMBER_OF_HISTOGRAM_BINS;
                double[] data = m_DataChunkBuffer;
                Array.Clear(m_HistogramData, 0, m_HistogramData.Length);
                long ind;
                int iTempBinNum;
                for (ind = 0; ind < m_ChunkLength; ind++)
                {
                    iTempBinNum = Math.Min((int)((data[ind] - m_MinValue) / (binInterval)), NUMBER_OF_HISTOGRAM_BINS - 1);
                    if (iTempBinNum >= 0 && iTempBinNum < NUMBER_OF_HISTOGRAM_BINS)
                    {
                        m_HistogramData[iTempBinNum]++;
                        m_AvgHistogramData[iTempBinNum] = 0;
                    }
                }
                int i = 0;
                for (i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    int iRange = i + 10;
                    if (iRange >= NUMBER_OF_HISTOGRAM_BINS)
                        iRange = 255;
                    double Fraction = 0.5;
                    double TempNum = m_HistogramData[i];
                    for (int j = i + 1; j < iRange; j++, Fraction -= 0.05)
                    {
                        TempNum += m_HistogramData[j] * Fraction;
                    }
                    m_AvgHistogramData[i] = (long)(TempNum / 2.75);
                }
                int iMaxHistGram = 0;
                int iMaxHistGramBin = 0;
                int numberOfSamplesLessThan90 = 0;
                int numberOfSamplesAbove90 = 0;
                for (i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] > iMaxHistGram)
                    {
                        iMaxHistGram = (int)(m_AvgHistogramData[i]);
                        iMaxHistGramBin = i;
                    }
                }
                for (i = iMaxHistGramBin; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] < (iMaxHistGram / 10))
                    {
                        numberOfSamplesLessThan90 = i;
                        break;
                    }
                }
                // Find the top Data max in the first half of the histogram.
                double maxDataInFirstHalf = 0;
                int maxBinInFirstHalf = 0;
                double maxDataInSecondHalf = 0;
                int maxBinInSecondHalf = 0;
                maxDataInFirstHalf = iMaxHistGram / 10;
                for (i = numberOfSamplesLessThan90 + 1; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (m_AvgHistogramData[i] > maxDataInFirstHalf)
                    {
                        maxDataInFirstHalf = m_AvgHistogramData[i];
                        maxBinInFirstHalf = i;
                    }
                }
                for (i = iMaxHistGramBin; i >= 0; i--)
                {
                    if (m_AvgHistogramData[i] < (iMaxHistGram / 10))
                    {
                        numberOfSamplesAbove90 = i;
                        break;
                    }
                }
                maxDataInSecondHalf = iMaxHistGram / 10;
                for (i = numberOfSamplesAbove90; i >= 0; i--)
                {
                    if (m_AvgHistogramData[i] > maxDataInSecondHalf)
                    {
                        maxDataInSecondHalf = m_AvgHistogramData[i];
                        maxBinInSecondHalf = i;
                    }
                }

                if (maxBinInSecondHalf == 0 && maxBinInFirstHalf == 0)
                {
                    //Will Probably get a nearly flat histogram
                    int maxUpperBinValue = int.MinValue;
                    int maxLowerBinValue = int.MinValue;
                    int upperBinTopValue = 0;
                    int lowerBinTopValue = 0;
                    for (i = 0; i < 128; i++)
                    {
                        if (maxUpperBinValue < m_AvgHistogramData[i])
                        {
                            maxUpperBinValue = (int)m_AvgHistogramData[i];
                            upperBinTopValue = i;
                        }
                    }
                    for (i = 128; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                    {
                        if (maxLowerBinValue < m_AvgHistogramData[i])
                        {
                            maxLowerBinValue = (int)m_AvgHistogramData[i];
                            lowerBinTopValue = i;
                        }
                    }
                    m_LowValue = upperBinTopValue * binInterval + m_MinValue;
                    m_HighValue = lowerBinTopValue * binInterval + m_MinValue;
                }
                else
                {
                    if (iMaxHistGramBin - maxBinInSecondHalf < maxBinInFirstHalf - iMaxHistGramBin)
                    {
                        m_HighValue = maxBinInFirstHalf * binInterval + m_MinValue;
                        m_LowValue = iMaxHistGramBin * binInterval +
                                       m_MinValue;

                    }
                    else
                    {
                        m_HighValue = iMaxHistGramBin * binInterval + m_MinValue;
                        m_LowValue = maxBinInSecondHalf * binInterval +
                                     m_MinValue;
                    }
                }
            }
            catch (Exception)
            {
                //Do Nothing:
            }
            return true;
        }

        /// <summary>
        ///  Methods return true if it finds a valid crossing 
        ///  (number of found crossing <= reqNumberOfEdges).
        ///  Use ChunkStartIndex,ChunkEndIndex,ChunkLength,RecordLength to query the current
        ///  status of the chunk and signal being processed.
        /// </summary>
        /// <param name="reqNumberOfEdges"> Number of required edges. </param>
        /// <param name="startIndex"> Not used by the search. </param>
        /// <param name="prevEdge"> Not used by the search. </param>
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="firstEdge"> The first edge type that was found. NO_EDGE will be returned if 
        /// no edge crossing found </param>
        ///<param name="edgeCrossing"> Indexer store that stores the found crossings </param>
        ///<param name="edgeLength"> Length of the crossing stored in the indexer </param>
        /// <returns> True if the required number of edges found else false.</returns>
        public bool FindEdgeCrossings(int reqNumberOfEdges, 
                                      long startIndex, 
                                      EdgeType prevEdge, 
                                      Edge edgeRef, 
                                      ref EdgeType firstEdge,
                                      List<EdgeData> edgeCrossing, 
                                      ref int edgeLength)
        {
            bool retValue = true;
            bool edgeCrossingStarted = false;
            int numberOfEdges = 0;
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }
            double startInterpolatedValue, startReference, endInterpolatedValue;
            EdgeType prevLocalEdge;
            double timeCross = 0;
            long i;
            // Get a reference of the Buffer in the local functions
            // in order to avoid the runtime checks on array indeces
            double[] data = DataChunkBuffer;
            try
            {
                if (ChunkLength <= 1)
                {
                    throw (new System.IO.InvalidDataException());
                }
                startInterpolatedValue = edgeRef.Reference; // Rising or falling
                startReference = edgeRef.Reference + edgeRef.Hysterisis; // +ve hysterisis level
                endInterpolatedValue = edgeRef.Reference - edgeRef.Hysterisis;
                firstEdge = EdgeType.NO_EDGE;
                prevLocalEdge = EdgeType.NO_EDGE;
                double currLevel = 0;
                double hystLevel = 0;

                for (i = 1; i < ChunkLength && reqNumberOfEdges > numberOfEdges; i++)
                {
                    hystLevel = (data[i] + data[i - 1]) / 2;
                    if (prevLocalEdge == EdgeType.RISING && data[i] >= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                //Start Interpolating to reach the exact crossing point at which
                                // the signal, actually crossed over.
                                currLevel = (startInterpolatedValue - data[i - 1]) / (data[i] - data[i - 1]);
                                // reduce one because , ie. instance of i = 1, starts the interpolation
                                // from index 0 (i-1).
                                timeCross = ChunkStartIndex + i + currLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }
                        if (hystLevel >= startReference)
                        {
                            prevLocalEdge = EdgeType.FALLING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.RISING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.RISING));
                                numberOfEdges++;
                            }
                            edgeCrossingStarted = false;
                            if (firstEdge == EdgeType.NO_EDGE)
                            {
                                firstEdge = EdgeType.RISING;
                            }
                        }
                    }
                    else if (prevLocalEdge == EdgeType.FALLING && data[i] <= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {

                                currLevel = (startInterpolatedValue - data[i - 1]) / (data[i] - data[i - 1]);
                                // reduce one because , ie  instance of i = 1,starts the interpolation from index 0.
                                timeCross = ChunkStartIndex + i + currLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }
                        if (hystLevel <= endInterpolatedValue)
                        {
                            prevLocalEdge = EdgeType.RISING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.FALLING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.FALLING));
                                numberOfEdges++;                                    
                            }
                            edgeCrossingStarted = false;
                            if (firstEdge == EdgeType.NO_EDGE)
                            {
                                firstEdge = EdgeType.FALLING;
                            }
                        }
                    }
                    // Hysterisis crossing occured without crossing the reference which means
                    // that the noise cannot be filtered with the present hysterisis. reset the 
                    // state machine to previous edge to avoid noise crossing.
                    else
                    {
                        if (hystLevel < endInterpolatedValue)
                        {
                            prevLocalEdge = EdgeType.RISING;
                            edgeCrossingStarted = false;
                        }
                        else if (hystLevel > startReference)
                        {
                            prevLocalEdge = EdgeType.FALLING;
                            edgeCrossingStarted = false;
                        }
                        else
                        {
                            // Signal is within threshold levels so no need to
                            // reset the state machine
                        }
                    }
                    if (i == ChunkLength - 1)
                    {
                        if (!ReadNextChunk())
                        {
                            break;
                        }
                        i = 0;
                    }
                }
            }
            catch (Exception e)
            {
               throw e ;
            }
            edgeLength = numberOfEdges;
            if (numberOfEdges == 0)
            {
                retValue = false;
            }
           
            return retValue;
        }

        /// <summary>
        /// Overloaded.
        /// Methods return true if it finds a valid crossing 
        /// (number of found crossing <= reqNumberOfEdges).
        /// Use ChunkStartIndex,ChunkEndIndex,ChunkLength,RecordLength to query the current
        /// status of the chunk and signal being processed.
        /// </summary>
        /// <param name="reqNumberOfEdges"> Number of required edges. </param>
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> Reference to List containing examined edge crossings </param>
        ///<param name="numberOfEdgesFound"> Number of edges found. </param>
        /// <returns> True if valid edge crossings found else false.</returns>
        public bool FindEdgeCrossings(int reqNumberOfEdges,
                                        Edge edgeRef,                                     
                                        ref List<EdgeData> edgeCrossing,
                                        ref int numberOfEdgesFound)
                {
                    bool retValue = true;
                    bool edgeCrossingStarted = false;
                    int numberOfEdges = 0;
                    if (edgeRef.Type == EdgeType.NO_EDGE)
                    {
                        return false;
                    }
                    double startInterpolatedValue, startReference, endInterpolatedValue, currentLevel;
                    EdgeType localPrevEdge;
                    double timeCross = 0;
                    long i;
                    // Get a reference of the Buffer in the local functions
                    // in order to avoid the runtime checks on array indeces
                    double[] data = DataChunkBuffer;
                    int iterOffsetIndex = 0;                    

                    try
                    {
                        if ( ChunkLength <= 1)
                        {
                            throw (new System.IO.InvalidDataException());
                        }
                        startInterpolatedValue = edgeRef.Reference; // Rising or falling
                        startReference = edgeRef.Reference + edgeRef.Hysterisis; // +ve hysterisis level
                        endInterpolatedValue = edgeRef.Reference - edgeRef.Hysterisis;                 
                        localPrevEdge = EdgeType.NO_EDGE;                        
                        
                        double priorSample = 0;
                        double currSample = 0;
                        long startCalcIndex=0;
                        bool bDeduceEdge = true;

                        if (edgeCrossing.Count == 0)
                        {
                            startCalcIndex = 1;
                        }
                        else
                        {
                            startCalcIndex = (long)Math.Ceiling(edgeCrossing[edgeCrossing.Count - 1].EdgeValue);
                            localPrevEdge = edgeCrossing[edgeCrossing.Count - 1].Type;
                            edgeCrossingStarted = true;
                            if (startCalcIndex <= 0)
                            {
                                startCalcIndex = 1;
                                localPrevEdge = EdgeType.NO_EDGE;
                            }
                            else
                            {
                                if (startCalcIndex < m_ChunkStartIndex || startCalcIndex >= m_ChunkEndIndex)
                                {
                                    ReadWaveform(startCalcIndex);
                                    startCalcIndex = 0;
                                }
                                else
                                {
                                    startCalcIndex -= m_ChunkStartIndex;
                                }
                                if (startCalcIndex < 0)
                                    startCalcIndex = 0;
                                
                                bDeduceEdge = false;
                            }
                        }

                        priorSample = data[startCalcIndex];
                        for (i = startCalcIndex; i < ChunkLength && reqNumberOfEdges > numberOfEdges; i++)
                        {
                            currSample = data[i];

                            if (localPrevEdge == EdgeType.RISING && data[i] >= startInterpolatedValue)
                            {
                                if (edgeCrossingStarted == false)
                                {
                                    if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                                    {
                                        //Start Interpolating to reach the exact crossing point at which
                                        // the signal, actually crossed over.
                                        currentLevel = (startInterpolatedValue - priorSample) / (data[i] - priorSample);
                                        timeCross = ChunkStartIndex + i + currentLevel - 1;
                                    }
                                    edgeCrossingStarted = true;
                                }                                    
                                if (currSample >= startReference)
                                {
                                    localPrevEdge = EdgeType.FALLING;
                                    if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.RISING && edgeCrossingStarted == true))
                                    {
                                        
                                        if (bDeduceEdge)
                                        {
                                            edgeCrossing.Add(new EdgeData(timeCross,EdgeType.RISING));
                                            numberOfEdges++;                                                
                                        }
                                        bDeduceEdge = true;                                            
                                    }
                                    
                                    edgeCrossingStarted = false;
                                }
                                //to avoid noise crossing
                                if (currSample <= endInterpolatedValue)
                                {                                        
                                    edgeCrossingStarted = false;                                        
                                }
                            }
                            else if (localPrevEdge == EdgeType.FALLING && data[i] <= startInterpolatedValue)
                            {
                                if (edgeCrossingStarted == false)
                                {
                                    if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                                    {
                                        currentLevel = (startInterpolatedValue - priorSample) / (data[i] - priorSample);
                                        timeCross = ChunkStartIndex + i + currentLevel - 1;
                                    }
                                    edgeCrossingStarted = true;
                                }
                                if (currSample <= endInterpolatedValue)
                                {
                                    localPrevEdge = EdgeType.RISING;
                                    if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.FALLING && edgeCrossingStarted == true))
                                    {                                           
                                        if (bDeduceEdge)
                                        {
                                            edgeCrossing.Add(new EdgeData(timeCross,EdgeType.FALLING));
                                            numberOfEdges++;                                                    
                                        }
                                        bDeduceEdge = true;
                                    }
                                    edgeCrossingStarted = false;
                                }
                                // to avoid noise crossing
                                if (currSample >= startReference)
                                {                                        
                                    edgeCrossingStarted = false;                                        
                                }
                            }
                            // Hysterisis crossing occured without crossing the reference which means
                            // that the noise cannot be filtered with the present hysterisis. reset the 
                            // state machine to previous edge to avoid noise crossing.
                            else
                            {
                                if (currSample < endInterpolatedValue)
                                {
                                    localPrevEdge = EdgeType.RISING;                                    
                                    edgeCrossingStarted = false;
                                }
                                else if (currSample > startReference)
                                {
                                    localPrevEdge = EdgeType.FALLING;
                                    edgeCrossingStarted = false;
                                }
                                else
                                {
                                    // Signal is within threshold levels so no need to
                                    // reset the state machine
                                }
                            }

                            priorSample = currSample;
                            iterOffsetIndex++;

                            if (i == ChunkLength-1)
                            {
                                if (!ReadNextChunk())
                                {
                                    break;
                                }
                               
                                i = -1;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                   
                    numberOfEdgesFound = numberOfEdges;
                    if (numberOfEdges == 0)
                    {
                        retValue = false;
                    }

                    return retValue;
                }

        /// <summary>
        ///  Methods returns all the valid set of edge crossing from the given start index
        ///  to end index. Use ChunkStartIndex,ChunkEndIndex,ChunkLength,RecordLength to query the current
        ///  status of the chunk and signal being processed.
        /// </summary>        
        /// <param name="lStIndex"> The start index to search for crossing </param>
        /// <param name="lSpIndex"> The stop index to search for crossing </param>
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> Contains listing of edges </param>
        /// <returns> True if the valid edges found else false.</returns>
        public bool FindEdgeCrossings(long lStIndex, 
                                      long lSpIndex,
                                        Edge edgeRef,                                      
                                        ref List<EdgeData> edgeCrossing)
        {

            bool retValue = true;
            bool edgeCrossingStarted = false;
            int numberOfEdges = 0;
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }
            double startInterpolatedValue, startReference, endInterpolatedValue, currentLevel;
            
            double timeCross = 0;
           
            try
            {
                if (ChunkLength <= 1)
                {
                    throw (new System.IO.InvalidDataException());
                }
                startInterpolatedValue = edgeRef.Reference; // Rising or falling
                startReference = edgeRef.Reference + edgeRef.Hysterisis; // +ve hysterisis level
                endInterpolatedValue = edgeRef.Reference - edgeRef.Hysterisis;
                var localPrevEdge = EdgeType.NO_EDGE;                
                
                double priorSample = 0;
                double currSample = 0;
                var startCalcIndex = lStIndex;
                priorSample = GetSafeData(lStIndex);
                for (long ii = startCalcIndex; ii < lSpIndex; ii++)
                {
                    currSample = GetSafeData(ii);

                    if (localPrevEdge == EdgeType.RISING && currSample >= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                //Start Interpolating to reach the exact crossing point at which
                                // the signal, actually crossed over.
                                currentLevel = (startInterpolatedValue - priorSample) / (currSample - priorSample);
                                timeCross = ii + currentLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }
                        if (currSample >= startReference)
                        {
                            localPrevEdge = EdgeType.FALLING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.RISING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.RISING));
                                numberOfEdges++;                                    
                            }
                            edgeCrossingStarted = false;
                        }
                        //to avoid noise crossing
                        if (currSample <= endInterpolatedValue)
                        {
                            edgeCrossingStarted = false;
                        }
                    }
                    else if (localPrevEdge == EdgeType.FALLING && currSample <= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                currentLevel = (startInterpolatedValue - priorSample) / (currSample - priorSample);
                                timeCross = ii + currentLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }

                        if (currSample <= endInterpolatedValue)
                        {
                            localPrevEdge = EdgeType.RISING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.FALLING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.FALLING));
                                numberOfEdges++;                                    
                            }
                            edgeCrossingStarted = false;
                        }
                        // to avoid noise crossing
                        if (currSample >= startReference)
                        {
                            edgeCrossingStarted = false;
                        }
                    }
                    // Hysterisis crossing occured without crossing the reference which means
                    // that the noise cannot be filtered with the present hysterisis. reset the 
                    // state machine to previous edge to avoid noise crossing.
                    else
                    {
                        if (currSample < endInterpolatedValue)
                        {
                            localPrevEdge = EdgeType.RISING;
                            edgeCrossingStarted = false;
                        }
                        else if (currSample > startReference)
                        {
                            localPrevEdge = EdgeType.FALLING;
                            edgeCrossingStarted = false;
                        }
                        else
                        {
                            // Signal is within threshold levels so no need to
                            // reset the state machine
                        }
                    }

                    priorSample = currSample;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
                       
            if (numberOfEdges == 0)
            {
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Method searches for the valid crossings from the given startindex to the end of waveform
        /// All the required edges are found within the search range.  Use 
        /// ChunkStartIndex,ChunkEndIndex,ChunkLength,RecordLength to query the current
        /// status of the chunk and signal being processed. The process stops if no edge
        /// idling time has been met.
        /// </summary>        
        /// <param name="lStIndex"> The start index to search for crossing </param>        
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> Contains listing of edge </param>
        /// <returns> True if found edges, else False.</returns>
        public bool FindEdgeCrossings(long lStIndex,                                       
                                        Edge edgeRef,
                                        ref  List<EdgeData>edgeCrossing, long dMaxIdleTime)
        {

            bool retValue = true;
            bool edgeCrossingStarted = false;
            int numberOfEdges = 0;
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }
            double startInterpolatedValue, startReference, endInterpolatedValue, currentLevel;
            
            double timeCross = 0;
            try
            {
                if (ChunkLength <= 1)
                {
                    throw (new System.IO.InvalidDataException());
                }
                startInterpolatedValue = edgeRef.Reference; // Rising or falling
                startReference = edgeRef.Reference + edgeRef.Hysterisis; // +ve hysterisis level
                endInterpolatedValue = edgeRef.Reference - edgeRef.Hysterisis;
                var localPrevEdge = EdgeType.NO_EDGE;                
                
                double priorSample = 0;
                double currSample = 0;
                var startCalcIndex = lStIndex;
                long prevValidEdge = startCalcIndex;
                long offset = 0;
                priorSample = GetSafeData(lStIndex);
                for (long ii = startCalcIndex; ii < m_RecordLength; ii++)
                {
                    currSample = GetSafeData(ii);

                    if (localPrevEdge == EdgeType.RISING && currSample >= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                //Start Interpolating to reach the exact crossing point at which
                                // the signal, actually crossed over.
                                currentLevel = (startInterpolatedValue - priorSample) / (currSample - priorSample);
                                timeCross = ii + currentLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }
                        if (currSample >= startReference)
                        {
                            localPrevEdge = EdgeType.FALLING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.RISING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.RISING));
                                numberOfEdges++;
                                prevValidEdge = (long)timeCross;
                            }
                            edgeCrossingStarted = false;
                        }
                        //to avoid noise crossing
                        if (currSample <= endInterpolatedValue)
                        {
                            edgeCrossingStarted = false;
                        }
                    }
                    else if (localPrevEdge == EdgeType.FALLING && currSample <= startInterpolatedValue)
                    {
                        if (edgeCrossingStarted == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                currentLevel = (startInterpolatedValue - priorSample) / (currSample - priorSample);
                                timeCross =  ii + currentLevel - 1;
                            }
                            edgeCrossingStarted = true;
                        }

                        if (currSample <= endInterpolatedValue)
                        {
                            localPrevEdge = EdgeType.RISING;
                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.FALLING && edgeCrossingStarted == true))
                            {
                                edgeCrossing.Add(new EdgeData(timeCross,EdgeType.FALLING));
                                numberOfEdges++;
                                prevValidEdge = (long)timeCross;
                            }
                            edgeCrossingStarted = false;
                        }
                        // to avoid noise crossing
                        if (currSample >= startReference)
                        {
                            edgeCrossingStarted = false;
                        }
                    }
                    // Hysterisis crossing occured without crossing the reference which means
                    // that the noise cannot be filtered with the present hysterisis. reset the 
                    // state machine to previous edge to avoid noise crossing.
                    else
                    {
                        if (currSample < endInterpolatedValue)
                        {
                            localPrevEdge = EdgeType.RISING;
                            edgeCrossingStarted = false;
                        }
                        else if (currSample > startReference)
                        {
                            localPrevEdge = EdgeType.FALLING;
                            edgeCrossingStarted = false;
                        }
                        else
                        {
                            // Signal is within threshold levels so no need to
                            // reset the state machine
                        }
                    }

                    priorSample = currSample;
                    offset = ii - prevValidEdge;
                    if (offset > dMaxIdleTime && edgeCrossing.Count > 0)
                    {
                        break;
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }
                        
            if (numberOfEdges == 0)
            {
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// No search is performed; the method always returns true.
        /// </summary>
        /// <param name="startIndex"> The start index to search for crossing </param>
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> The found edge crossing. </param>
        /// <returns> Always true.</returns>
        public bool FindNextEdge(long startIndex, Edge edgeRef, ref double edgeCrossing,
                                 ref EdgeType edgeType)
        {
            bool retValue = true;
            return retValue;
        }

        /// <summary>
        /// Methods return true if it finds a valid crossing 
        /// Use ChunkStartIndex,ChunkEndIndex,ChunkLength,RecordLength to query the current
        /// status of the chunk and signal being processed.
        /// </summary>
        /// <param name="startIndex"> The start index to search for crossing </param>
        /// <param name="endIndex"> The end index to terminate the search </param>        
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> The found edge cutting the given find edge level. </param>
        /// <returns> True if the required number of edges found else false.</returns>
        public bool FindNextEdge(long startIndex , long endIndex ,Edge edgeRef, ref double edgeCrossing,ref EdgeType edgeType)
        {
            bool retValue = false;
            if (edgeRef.Type == EdgeType.NO_EDGE)
            {
                return false;
            }
            double refUpper, refLower, refValue;
            double interpolatedValue = 0;
            long i = 0;
            // Get a reference of the Buffer in the local functions
            // in order to avoid the run time checks on array indeces
            double[] data = DataChunkBuffer;
            try
            {
                refValue = edgeRef.Reference; // Rising or falling
                refUpper = edgeRef.Reference + edgeRef.Hysterisis; // +ve hysterisis level
                refLower = edgeRef.Reference - edgeRef.Hysterisis; // -ve hysterisis level

                // derive the edge type iot find the next edge
                EdgeType prevEdge = EdgeType.NO_EDGE;// Previous edge that was seen.(rising or falling)
                
                if (startIndex >= ChunkEndIndex || startIndex < ChunkStartIndex)
                {
                    if (startIndex > RecordLength)
                    {
                        return false;
                    }
                    long actStIndex = startIndex - (long)(data.Length * 0.10);
                    if (actStIndex < 0)
                    {
                        actStIndex = 0;
                    }
                    if (!ReadWaveform(actStIndex, data.Length))
                    {
                        return false;
                    }
                }
                if (endIndex > m_RecordLength || endIndex == -1)
                {
                    endIndex = m_RecordLength;
                }
                var powerUpOffset = startIndex - ChunkStartIndex;
                var powerUpLength = endIndex - ChunkStartIndex;
                ///
                /// Derive the powerup edge(Powerup edge is the edge which is adjacent to the starting index)
                ///
                if (data[powerUpOffset] < refLower)
                {
                    prevEdge = EdgeType.FALLING;
                }
                else if (data[powerUpOffset] > refUpper)
                {
                    prevEdge = EdgeType.RISING;
                }
                else
                {
                    //Propagate backwards to determine power - up edge
                    if (powerUpOffset > 20)
                    {
                        for (long j = powerUpOffset; j > 0; j--)
                        {
                            if (data[j] < refLower)
                            {
                                prevEdge = EdgeType.FALLING;
                                break;
                            }
                            else if (data[j] > refUpper)
                            {
                                prevEdge = EdgeType.RISING;
                                break;
                            }
                        }
                    }
                    if (prevEdge == EdgeType.NO_EDGE)
                    {
                        // Propagate forwards to determine the powerup edge.
                        for (long j = powerUpOffset; j < powerUpLength; j++)
                        {
                            if (data[j] < refLower)
                            {
                                prevEdge = EdgeType.RISING;
                                break;
                            }
                            else if (data[j] > refUpper)
                            {
                                prevEdge = EdgeType.FALLING;
                                break;
                            }
                        }
                    }
                }                
                
                EdgeType currentState = EdgeType.NO_EDGE;
                if (prevEdge == EdgeType.FALLING)
                    currentState = EdgeType.RISING;
                else
                    currentState = EdgeType.FALLING;
                for (i = powerUpOffset; i < powerUpLength; i++)
                {
                    if (i >= ChunkLength)
                    {
                        if (!ReadNextChunk())
                        {
                            return false;
                        }
                        powerUpLength = 0;
                        powerUpLength = endIndex - ChunkStartIndex;
                        i = 1;
                    }
                    if (currentState == EdgeType.RISING && data[i] >= refValue)
                    {
                        if (retValue == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                //Start Interpolating to reach the exact crossing point at which
                                // the signal, actually crossed over.
                                interpolatedValue = (refValue - data[i - 1]) / (data[i] - data[i - 1]);
                                edgeCrossing = ChunkStartIndex + i + interpolatedValue - 1;

                            }
                            edgeType = EdgeType.RISING;
                            retValue = true;

                            break;
                        }
                        else if (data[i] >= refUpper)
                        {
                            currentState = EdgeType.FALLING;
                            retValue = false;
                        }
                    }
                    else if (currentState == EdgeType.FALLING && data[i] <= refValue)
                    {
                        if (retValue == false)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                interpolatedValue = (refValue - data[i - 1]) / (data[i] - data[i - 1]);
                                edgeCrossing = ChunkStartIndex + i + interpolatedValue - 1;
                            }
                            edgeType = EdgeType.FALLING;
                            retValue = true;

                            break;
                        }
                        else if (data[i] <= refLower)
                        {
                            currentState = EdgeType.RISING;
                            retValue = false;
                        }
                    }
                    if (data[i] < refLower)
                    {
                        currentState = EdgeType.RISING;
                    }
                    else if (data[i] > refUpper)
                    {
                        currentState = EdgeType.FALLING;
                    }
                    if (i == ChunkLength)
                    {
                        if (!ReadNextChunk())
                        {
                            break;
                        }
                        i = -1;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retValue;
        }

        /// <summary>
        /// No search is performed; the method always returns false.
        /// </summary>
        /// <param name="startIndex"> The start index to search for crossing </param>
        /// <param name="endIndex"> The end index to terminate the search </param>        
        ///<param name="edgeRef"> Edge Object Containing edge reference ,hysterisis and edgetype. </param>
        ///<param name="edgeCrossing"> The found edge cutting the given find edge level. </param>        
        /// <returns> Always false.</returns>
        public bool FindPreviousEdge(long startIndex , 
                                     long endIndex,
                                     Edge edgeRef, 
                                     ref double edgeCrossing,
                                      ref EdgeType edgeType)
        {
            return false;
        }

        /// <summary>
        /// Returns the sample at the given index within the record length.
        /// If the index lies outside the current chunk, the chunk holding it is read first.
        /// </summary>
        /// <param name="index">index of the sample within the record length</param>
        /// <returns> double  sample data</returns>
        /// <exception> IndexOutOfRangeException if the chunk holding the index cannot be read </exception>
        public double GetSafeData(long index)
        {
            if (index >= m_ChunkStartIndex  && index < m_ChunkEndIndex)
            {
                return m_DataChunkBuffer[index - m_ChunkStartIndex];
            }
            else
            {
                if (ReadWaveform(index))
                {
                    return GetSafeData(index);
                }
                else
                {
                    throw new System.IndexOutOfRangeException("Record Length = " + m_RecordLength.ToString() + " , index =" + index.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the default name and initializes the buffers, units, histogram bins,
        /// record and chunk lengths, display buffer flag, high/low and min/max update
        /// flags and the reference edge.
        /// </summary>
        public bool Initialize()
        {
            m_Name = "No Name";
            Initialize(true, true);
            return (true);
        }

        public bool Initialize(bool displayBufferReq, bool calculateStatistics)
        {
            LegendList = new List<Legends>();
            m_UnitAxisX = Units.SECONDS;
            m_UnitAxisY = Units.VOLTS;

            m_DataChunkBuffer = new double[CHUNK_LENGTH];
            m_DisplayBuffer = new double[DISPLAY_BUFFER_LENGTH];

            // Histogram for high-low evaluation of signal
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
            m_MinValue = Double.NaN;
            m_MaxValue = Double.NaN;
            m_HighValue = Double.NaN;
            m_LowValue = Double.NaN;
            m_Edge = new Edge(2, 1, EdgeType.NO_EDGE);
            
            return (true);
        }

        public EdgeType FindNextEdge(double signalIndex, EdgeType presentEdgeType, ref double nextEdgeIndex)
        {
            EdgeType retValue = EdgeType.NO_EDGE;
            long startIndex = (long)signalIndex - m_ChunkStartIndex + 1;
            if(startIndex < 0 || startIndex > m_ChunkLength)
            {
                if(!ReadWaveform((long)signalIndex))
                {
                    return EdgeType.NO_EDGE;
                }
                startIndex = (long)signalIndex - m_ChunkStartIndex + 1;
            }
            long powerUpLength = m_RecordLength - m_ChunkStartIndex;
            bool foundPowerUpEdge = false;
            long ii = startIndex;
            double previousSample = 0;
            // Search for power up edge or opposite edge.
            for (ii = startIndex; ii < powerUpLength; ii++)
            {
                if (ii >= m_ChunkLength)
                {
                    if (!ReadNextChunk())
                    {
                        return EdgeType.NO_EDGE;
                    }
                    powerUpLength = m_RecordLength - m_ChunkStartIndex;
                    ii = 0;
                }
                if (presentEdgeType == EdgeType.RISING)
                {
                    if (m_DataChunkBuffer[ii] > m_Edge.HighRef)
                    {
                        foundPowerUpEdge = true;
                        break;
                    }
                }
                else
                {
                    if (m_DataChunkBuffer[ii] < m_Edge.LowRef)
                    {
                        foundPowerUpEdge = true;
                        break;
                    }
                }
                previousSample = m_DataChunkBuffer[ii];
            } 

            if (foundPowerUpEdge)
            {
                EdgeType searchingFor = EdgeType.FALLING;
                if (presentEdgeType == EdgeType.FALLING)
                {
                    searchingFor = EdgeType.RISING;
                }
               
                for (; ii < powerUpLength; ii++)
                {                   

                    if (ii >= m_ChunkLength)
                    {
                        if (!ReadNextChunk())
                        {
                            return EdgeType.NO_EDGE;
                        }
                        powerUpLength = m_RecordLength - m_ChunkStartIndex;
                        ii = 0;
                    }
                    if (searchingFor == EdgeType.RISING && m_DataChunkBuffer[ii] >= m_Edge.Reference)
                    {
                        if (m_Edge.Type == EdgeType.BOTH || m_Edge.Type == EdgeType.RISING)
                        {
                            //Start Interpolating to reach the exact crossing point at which
                            // the signal, actually crossed over.
                            double offsetIndex = (m_Edge.Reference - previousSample) /
                                                    (m_DataChunkBuffer[ii] - previousSample);
                            nextEdgeIndex = ChunkStartIndex + ii + offsetIndex - 1;
                            retValue = EdgeType.RISING;
                            break;
                        }
                        else if (m_DataChunkBuffer[ii] > m_Edge.HighRef)
                            searchingFor = EdgeType.FALLING;

                    }
                    else if (searchingFor == EdgeType.FALLING && m_DataChunkBuffer[ii] <= m_Edge.Reference)
                    {
                        if (m_Edge.Type == EdgeType.BOTH || m_Edge.Type == EdgeType.FALLING)
                        {
                            //Start Interpolating to reach the exact crossing point at which
                            // the signal, actually crossed over.
                            double offsetIndex = (m_Edge.Reference - previousSample) / 
                                                  (m_DataChunkBuffer[ii] - previousSample);
                            nextEdgeIndex = ChunkStartIndex + ii + offsetIndex - 1;
                            retValue = EdgeType.FALLING;
                            break;
                        }
                        else if (m_DataChunkBuffer[ii] < m_Edge.LowRef)
                            searchingFor = EdgeType.RISING;
                    }
                    //Record last sample value.
                    previousSample = m_DataChunkBuffer[ii];
                }
            }
            return retValue;
           
        }

        public bool SetEdgeReference(Edge objEdge)
        {
            m_Edge = objEdge;
            return true;
        }
    }
}
