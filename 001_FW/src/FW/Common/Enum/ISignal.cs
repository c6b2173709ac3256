using System.Collections.Generic;

namespace AppFrameWork
{
    /// <summary>
    /// The Signal Wave Form Description that has to be updated to the framework to render the
    /// raw waveform viewer and other plotting functions
    /// </summary>
    public interface ISignal
    {
        /// <summary>
        /// Implementers must provide a settable property for each member here.
        /// </summary>
        string Name { get; set; }
        List<Legends> LegendList { get; set; }

        /// <summary>
        /// This is the position of Zero or trigger in micro seconds
        /// </summary>
        double TriggerPosition { get; set; }

        /// <summary>
        /// This is the number of samples of the waveform
        /// </summary>
        long RecordLength { get; set; }

        /// <summary>
        /// This is the original unit of the raw signal
        /// </summary>
        Units Unit_AxisY { get; set; }

        /// <summary>
        /// This is the original unit of the X axis for the division scaling of raw signal
        /// </summary>
        Units Unit_AxisX { get; set; }

        /// <summary>
        /// This is the sampling rate of the raw signal
        /// </summary>
        double SampleRate { get; set; }

        /// <summary>
        /// This is the length of chunk that can be loaded into memory at every read operation controlled by the host framework. This is updated from the host framework
        /// </summary>
        long ChunkLength { get; set; }

        /// <summary>
        /// This is the sample index that is used to read the chunk
        /// </summary>
        long ChunkStartIndex { get; set; }

        /// <summary>
        /// This is the End index of the chunk read
        /// </summary>
        long ChunkEndIndex { get; set; }

        /// <summary>
        /// This is the index of the signal itself when multiple signal file is read
        /// </summary>
        long SignalIndex { get; set; }

        /// <summary>
        /// This is the option to List this signal in the multiple signal for selection. If this is false, only one signal will be shown in the selection or multiple 
        /// signal in the module will not need to generate multiple signal files and make the signal list appear, but will use the same file name and display the entire 
        /// signal waveform.
        /// </summary>
        bool CreateDisplayBuffer { get; set; }

        /// <summary>
        /// This is the variable where the data samples which will be updated from the raw waveform file
        /// </summary>
        double[] DataChunkBuffer { get; set; }

        /// <summary>
        /// Used by Signal Window Logic and This will be 0 always
        /// </summary>
        double[] DisplayBuffer { get; set; }

        /// <summary>
        /// Minimum Voltage value 
        /// </summary>
        double MinValue { get; set; }

        /// <summary>
        /// Maximum Voltage value 
        /// </summary>
        double MaxValue { get; set; }

        /// <summary>
        /// This is the signal High voltage
        /// </summary>
        double HighValue { get; set; }

        /// <summary>
        /// This is the signal Low voltage
        /// </summary>
        double LowValue { get; set; }

        /// <summary>
        /// This is used to calculate the signal High and Low voltage or the multi level. This is also used to generate the statistic of the bus diagram, eye diagram
        /// PSD graphs, histogram etc.
        /// </summary>
        bool CalculateVHighVLow();

        /// <summary>
        /// This is the call back from the host framework when the GUI requests the data for plotting the signal files and while reading the chunks. This will be called from every part of the host framework where the user requires the sample data. This is used to read negative or outside chunk values and provide the closest value of the signal
        /// </summary>
        double GetSafeData(long index);

        /// <summary>
        /// This is the call back from the host framework when the GUI requests the data for plotting the signal files and while reading the chunks. This will be called from every part of the host framework where the user requires the sample data. This is used to read negative or outside chunk values and provide the closest value of the signal
        /// </summary>
        double GetUnsafeData(long index);

        /// <summary>
        /// This is used to initialize the signal parameters such as unit and sample rate, height and length persistence etc.
        /// </summary>
        bool Initialize();

        /// <summary>
        /// This is used to initialize the signal parameters such as unit and sample rate, height and length persistence etc.
        /// </summary>
        /// <param name="displayBufferReq">false if the signal should not need to be shown in the signal list as the signals may be multiple in the waveform file</param>
        /// <param name="calculateStatistics">false if the signal high and low voltages need not to be calculated</param>
        bool Initialize(bool displayBufferReq, bool calculateStatistics);

        /// <summary>
        /// This is used to read the defined signal waveform and store the data in the class variable and this may not use the framework signal read as special formats are used for some of the modules
        /// </summary>
        bool ReadWaveform();

        /// <summary>
        /// This is the API provided by the framework after the module has completed reading outstanding samples in the 'ReadWaveform' method and the module can request for more more outstanding samples using the call back to read the successive samples in the read waveform
        /// </summary>
        bool ReadNextChunk();

        /// <summary>
        /// This is the call back required to read the specific range of samples 
        /// </summary>
        /// <param name="readStartIndex">The sample index to be read</param>
        /// <param name="readLength">Length of samples to be read from specified index</param>
        bool ReadWaveform(long readStartIndex, long readLength);

        /// <summary>
        /// This is the call back required to move the cursor in the waveform to the specified signal index
        /// </summary>
        /// <param name="signalIndex">The signal index in the range of 0.. number of samples in the waveform</param>
        bool ReadWaveform(long signalIndex);

        //Edge search
        /// <summary>
        /// Below are framework APIs for finding Edges. These are described in detail in the attached framework specification with example tests.
        /// </summary>
        bool SetEdgeReference(Edge objEdge);

        /// <summary>
        /// This is used to find the next edge after an edge type is defined and is based on the signal index of the edge index of the next edge located
        /// </summary>
        EdgeType FindNextEdge(double signalIndex, EdgeType presentEdgeType, ref double nextEdge);

        /// <summary>
        /// This API formats the edge structure and isolates the Data structure holding the Edge and index.
        /// </summary>
        bool FindEdgeCrossings(int reqNumberOfEdges, Edge edgeRef, ref List<EdgeData> edgeCrossing, ref int numberOfEdgesFound);
        /// <summary>
        /// Unlike the overload above, this one takes the list without ref. It can fill the caller's
        /// list but cannot hand back a new one, and a null list stays null for the caller.
        /// </summary>
        bool FindEdgeCrossings(int reqNumberOfEdges, long startIndex, EdgeType prevEdge, Edge edgeRef, ref EdgeType firstEdge, List<EdgeData> edgeCrossing, ref int edgeLength);
        /// <summary>
        /// The search covers only the samples from lStIndex to lSpIndex.
        /// </summary>
        bool FindEdgeCrossings(long lStIndex, long lSpIndex, Edge edgeRef, ref List<EdgeData> edgeCrossing);
        /// <summary>
        /// dMaxIdleTime is a long, the same type as the sample indices.
        /// </summary>
        bool FindEdgeCrossings(long lStIndex, Edge edgeRef, ref List<EdgeData> edgeCrossing, long dMaxIdleTime);
        /// <summary>
        /// The crossing comes back as a double, so it can lie between whole sample indices, while
        /// the start bound is a whole sample index.
        /// </summary>
        bool FindNextEdge(long startIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType); // custom bound 
        bool FindPreviousEdge(long startIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType); // custom bound
        /// <summary>
        /// This overload adds endIndex as a second bound to the search.
        /// </summary>
        bool FindNextEdge(long startIndex, long endIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType); // custom bound 
        bool FindPreviousEdge(long startIndex, long endIndex, Edge edgeRef, ref double edgeCrossing, ref EdgeType edgeType); // custom bound
    }
}
