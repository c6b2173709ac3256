using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Timers;

namespace AppFrameWork
{
    /// <summary>
    /// One instance keeps all decode state in fields, shared between the timer thread that fills
    /// the stores and the threads that call the query methods; the timer handler and LogRTData lock
    /// the store objects, while the query methods read the same lists without taking those locks.
    /// </summary>
    public class GRLRTDataManager
    {
        public static event PushDataDelegate NewSnifferDataEvent = null;
        public delegate void PushDataDelegate(RTDataChunk chunkData);

        /// <summary>
        /// Raised with no arguments by the constructor and by ResetDataManager when it has
        /// subscribers; being static, one subscription covers every instance.
        /// </summary>
        public static event ResetSnifferDelegate ResetSniffer = null;
        public delegate void ResetSnifferDelegate();

        /// <summary>
        /// SaveHSADCInFile is assigned in the constructor and invoked by TransferDataToFile when
        /// only the HSADC channel is being saved.
        /// </summary>
        public delegate void SaveHSADCObject(string fileName);
        public SaveHSADCObject SaveHSADCInFile;
        #region Private Data Variables

        /// <summary>
        /// Per-channel gradient and offset read by Decode12BitADCValue; LoadDefaultCalibration
        /// fills one entry for each LSADCChannel value, and ChannelCalibrationInfo hands out this
        /// same dictionary, so edits made through it change decoding.
        /// </summary>
        Dictionary<LSADCChannel, CalibrationData> m_CalibrationData = null;
        StreamWriter m_DebugLog = null;
        /// <summary>
        /// Debug entries keyed by tick and kept in ascending key order for LogRTData; entries are
        /// added only while m_LogEnabled is set, and an entry whose tick already exists is reported
        /// through Debug.WriteLine instead of being stored.
        /// </summary>
        SortedDictionary<long, DebugData> m_DebugData;

        /// <summary>
        /// Folder prefix for the HSADC capture files built by SaveHSADCMultipCap; the constructor
        /// sets it to the application data folder followed by SignalFiles.
        /// </summary>
        public string m_StrSignalPlotFolderLoc = string.Empty;

        /// <summary>
        /// Written by CheckIfADCDataRead: true when decoding reached the requested tick, false when
        /// it gave up waiting.
        /// </summary>
        private bool m_TimestampIncremented = true;
        /// <summary>
        /// Index of the chunk found by the last GetDataChunkIndex call; the next search starts from
        /// here and looks only on the side where the requested tick lies. ResetDataManager sets it
        /// back to 0 because the store it indexes is replaced.
        /// </summary>
        private int m_LastAccessedChunk = 0;

        /// <summary>
        /// At 1e-8 seconds per tick, GetTicksForTime turns 0.001 s into 100000 ticks, the value of
        /// TicksForOneMilliSecond.
        /// </summary>
        static double m_ClkTickTimeSec = 0.00000001;//Controller clock 100Mhz
        public long TicksForOneMilliSecond = 100000;
        /// <summary>
        /// Samples per channel per millisecond, passed as the third argument of AddChannel when a
        /// channel first appears in a chunk; SetSampleIntervalTicks recomputes it as
        /// TicksForOneMilliSecond divided by the sample interval.
        /// </summary>
        public int SAMPLE_PER_MILLISECOND = 50;

        /// <summary>
        /// Ticks spanned by 100 samples; the code here divides it by 100 to get the ticks per
        /// sample used to place samples and to step through time, so the default 640100 gives 6401
        /// ticks per sample with integer division.
        /// </summary>
        long m_TicksPer100Samples = 640100;

        /// <summary>
        /// Raw QD buffers enqueued by AddQdData and decoded by the timer handler through
        /// DecodeQdData.
        /// </summary>
        ConcurrentQueue<AdcRawData> m_QDRawDataCollection;

        /// <summary>
        /// Raw LSADC and HSADC buffers waiting for the timer handler; ConcurrentQueue lets the Add
        /// methods enqueue from any thread while the handler dequeues.
        /// </summary>
        ConcurrentQueue<AdcRawData> m_ADCRawDataCollection;
        ConcurrentQueue<AdcRawData> m_HSADCRawDataCollection;
        /// <summary>
        /// CC-line packets from AddCCLinePkt, moved unchanged into m_CCLinePktStore by the timer
        /// handler.
        /// </summary>
        ConcurrentQueue<CClinePktData> m_CCLinePackets;
        /// <summary>
        /// Running sample total per channel number over committed C2 chunks, updated only while
        /// logging is enabled and written at the end of the LogRTData file.
        /// </summary>
        Dictionary<int, long> m_ChannelSampleCount;

        /// <summary>
        /// Decoded LSADC chunks in the order they were committed; the binary search in
        /// GetDataChunkIndex and the early breaks in the query loops rely on that order being
        /// ascending by timestamp.
        /// </summary>
        List<RTDataChunk> m_AdcDataStore = null;
        List<CClinePktData> m_CCLinePktStore = null;
        /// <summary>
        /// Drives OnADCDecodeTimerElapsed; created in the constructor with an interval of
        /// LS_ADC_DECODE_TIMER.
        /// </summary>
        System.Timers.Timer ADCDataDecodeTimer = null;

        public List<LSADCChannel> GetConfiguredChannles
        {
            get
            {
                // Returns a new list of the calibrated channels, or null rather than an empty list
                // when the dictionary has no keys.
                if (m_CalibrationData.Keys.Count > 0)
                    return m_CalibrationData.Keys.ToList();
                else
                    return null;
            }
        }
        public Dictionary<LSADCChannel, CalibrationData> ChannelCalibrationInfo
        {
            get
            {
                return m_CalibrationData;
            }
        }
        public double ClockTickTime
        {
            get
            {
                return m_ClkTickTimeSec;
            }
        }
        /// <summary>
        /// The getter reports 0 whenever the stored value is exactly 400000 and the stored value
        /// otherwise; the decoders and most queries read m_TicksPer100Samples directly, so the
        /// substitution is seen only through this property, for example in
        /// ValidateChunkDataAndTimeStampInterval.
        /// </summary>
        public long TicksPer100Samples
        {
            get
            {
                if (m_TicksPer100Samples != 400000)
                {
                    return m_TicksPer100Samples;
                }
                else
                {
                    return 0;
                }
            }
            // The setter stores the value without checks; SetSampleIntervalTicks goes through it.
            set
            {
                m_TicksPer100Samples = value;
            }
        }

        /// <summary>
        /// Sets both rate fields from one sample interval in ticks. For 2000 ticks,
        /// TicksPer100Samples becomes 200000 and SAMPLE_PER_MILLISECOND 100000 / 2000 = 50; for
        /// 4000 ticks the stored 400000 is reported as 0 by the getter. An interval of zero makes
        /// the integer division throw DivideByZeroException after TicksPer100Samples has already
        /// been set to 0.
        /// </summary>
        public void SetSampleIntervalTicks(long sampleItervalTicks)
        {
            long iSampleItervalTicks = sampleItervalTicks;
            TicksPer100Samples = (long)(iSampleItervalTicks * 100);
            // Integer division truncates: an interval of 3000 ticks gives 33 samples per
            // millisecond.
            SAMPLE_PER_MILLISECOND = (int)(TicksForOneMilliSecond / iSampleItervalTicks);
        }

        /// <summary>
        /// QD chunks, one per 12-byte QD record, each holding the record's timestamp and its two
        /// channel samples; the slew-rate and QD queries scan it in order.
        /// </summary>
        List<RTDataChunk> m_QDDataStore = null;
        /// <summary>
        /// Returns the current HSADC chunk object. ResetDataManager, ResetHSADCData, the transfer
        /// methods and each new multi-capture replace the field with a new chunk, so a reference
        /// taken here does not see later data.
        /// </summary>
        public RTDataChunk HsadcData
        { 
            get
            {
                return m_HsadcDataStore;
            }
        }
        /// <summary>
        /// These properties return the live lists, not copies; the timer handler appends to them
        /// while a capture runs, and ResetDataManager swaps in new lists.
        /// </summary>
        public List<RTDataChunk> QdDataStore
        {
            get
            {
                return m_QDDataStore;
            }
        }
        public List<RTDataChunk> RTDataStore
        {
            get
            {
                return m_AdcDataStore;
            }
        }

        public List<CClinePktData> RTCCLinePktStore
        {
            get
            {
                return m_CCLinePktStore;
            }
        }
        public bool EnableSniffer
        {
            get
            {
                return enSniffer;
            }
            set
            {
                enSniffer = value;
            }
        }

        /// <summary>
        /// Clears all capture state for a new run: recreates HSADCCfg, replaces every queue and
        /// store, resets the timestamps and the chunk search index, and raises ResetSniffer. Data
        /// queued but not yet decoded is discarded with the old queues.
        /// </summary>
        public void ResetDataManager()
        {
            HSADCCfg = new RealTimeDataModule.HSADCHelper();
            // The timer is stopped while the fields are swapped and started again below, so a
            // later Elapsed pass works on the new queues and stores.
            ADCDataDecodeTimer.Enabled = false;
            m_LastAccessedChunk = 0;
            m_TimeStamp = 0;
            m_LastADCTimeStamp = 0;
            m_CCLinePackets = new ConcurrentQueue<CClinePktData>();
            m_HSADCRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_ADCRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_QDRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_CCLinePktStore = new List<CClinePktData>();
            m_AdcDataStore = new List<RTDataChunk>();
            m_QDDataStore = new List<RTDataChunk>();

            // A chunk with timestamp 0 is treated by both LSADC decoders as not yet started, so it
            // is replaced instead of committed when the first timestamp arrives.
            m_CurrentADCChunk = new RTDataChunk(0, 4000, 0);
            // Both writer dictionaries become null here; they must be assigned again before
            // TransferDataToFile, SaveHSADCMultipCap or the chunk interval check use them.
            m_DictBrivatraWmfSignalData = null;
            m_DictBrivatraWmfQDSignalData = null;
            m_HsadcDataStore = new RTDataChunk(0, 4000, 0);
            m_ChannelSampleCount = new Dictionary<int, long>();
            ADCDataDecodeTimer.Enabled = true;
            ADCDataDecodeTimer.AutoReset = true;

            this.RTCCLinePktStore.Clear();

            if (ResetSniffer != null) ResetSniffer();

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "End of Reset all RTDataChunk", DebLogIdentifierHost.NONE);
            // The byte tally of the current HSADC multi-capture restarts at zero.
            HSADCCurrentPatternDataCnt = 0;
        }

        /// <summary>
        /// Waveform writers keyed by channel number; TransferDataToFile writes a file only for
        /// channels present here, and SaveHSADCMultipCap stores each new HSADC capture writer under
        /// key 40.
        /// </summary>
        public Dictionary<int, BRIVATRAWfm> m_DictBrivatraWmfSignalData = null;
        /// <summary>
        /// QD waveform writers keyed by channel number; WriteQDdatatoFile writes QD samples only
        /// for channels that have a writer here.
        /// </summary>
        public Dictionary<int, BRIVATRAWfm> m_DictBrivatraWmfQDSignalData = null;

        /// <summary>
        /// LSADC chunk being filled: the C2 decoder closes it at each timestamp marker and the Gen2
        /// decoder when a channel repeats, and both then open a new one.
        /// </summary>
        private RTDataChunk m_CurrentADCChunk = null;

        /// <summary>
        /// The single HSADC chunk that collects all samples of one capture, keyed by channel number
        /// inside the chunk; channel 0 is the one written to file.
        /// </summary>
        private RTDataChunk m_HsadcDataStore = null;
        /// <summary>
        /// CheckIfADCDataRead polls this value; it is updated after each C2 commit and at the end
        /// of every timer pass.
        /// </summary>
        private long m_LastADCTimeStamp = 0;//this will be used for avoid holding QD calculations for incomplete data.
        private bool enSniffer = true;

        /// <summary>
        /// Timestamp the C2 decoder starts from before it meets a timestamp marker in the current
        /// buffer; ResetDataManager sets it to 0.
        /// </summary>
        private long m_TimeStamp = 0;

        /// <summary>
        /// Counts buffers passed to DecodeLSADCRawData and DecodeQdData; the C2 decoder uses it to
        /// skip the first buffer, and both validation methods print it.
        /// </summary>
        int m_DMAReadCount = 0;

        public double VbusZeroV_ADCCnt = 0;

        /// <summary>
        /// Byte offset added to the start of the C2 data region; it is set back to 0 each time a
        /// timestamp marker is decoded.
        /// </summary>
        private int m_LsadcTimestampFragmentByteCount = 0;
        /// <summary>
        /// Bytes by which the last QD record of a buffer ran past the buffer end; DecodeQdData adds
        /// it to the loop bound of the next buffer and clears it when a whole record is read.
        /// </summary>
        private int m_QdTimestampFragmentByteCount = 0;

        /// <summary>
        /// When set, the decoders keep raw buffers and chunks in the debug collections, and
        /// TransferDataToFile writes them out through LogRTData and LogRawData.
        /// </summary>
        public bool m_LogEnabled = false;
        /// <summary>
        /// When set, the C2 decoder checks every buffer header and the interval between consecutive
        /// committed chunks, writing what it finds to the status log.
        /// </summary>
        public bool m_SelfDiagnosisEnabled = false;

        /// <summary>
        /// Timer interval in milliseconds, read once by the constructor; changing it afterwards
        /// does not change the running timer.
        /// </summary>
        public double LS_ADC_DECODE_TIMER = 10;
        /// <summary>
        /// Size of the header in front of the data bytes in each raw buffer; bytes 1 and 2 of the
        /// header hold the data length, low byte first, for the LSADC, Gen2 and HSADC decoders.
        /// </summary>
        public int LSADC_BUF_LEN_HDR = 16;

        /// <summary>
        /// Copy of the last Gen2 buffer in which a preamble was found, printed beside the present
        /// buffer when a packet ends early.
        /// </summary>
        private List<byte> prevBuffer = new List<byte>();
        /// <summary>
        /// These two flags limit those dumps to one each per Gen2 buffer;
        /// DecodeLSADCRawDataForC2Gen2 clears both at its start.
        /// </summary>
        private bool isPrevBufferPrinted = false;
        private bool isPresBufferPrinted = false;
        private long prevTimeStamp = 0;
        /// <summary>
        /// Tail bytes of a Gen2 buffer that did not hold a complete packet; they are put in front
        /// of the next buffer's bytes so a packet split across two DMA reads is decoded whole.
        /// </summary>
        private List<byte> SBRawDataBuffer = new List<byte>();
        /// <summary>
        /// Counts Gen2 buffers longer than one packet, starting at -1 so the first one is numbered
        /// 0 in log messages.
        /// </summary>
        private int iDMACntRead = -1;

        #endregion Private Data Variables
        /// <summary>
        /// Builds default calibration and empty queues and stores, then starts the decode timer
        /// last, after every field the handler reads exists. The writer dictionaries and HSADCCfg
        /// stay null until assigned from outside or by ResetDataManager.
        /// </summary>
        public GRLRTDataManager(string strAppDataFolder = "")
        {
            LoadDefaultCalibration();
            m_CurrentADCChunk = null;

            m_HSADCRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_CCLinePackets = new ConcurrentQueue<CClinePktData>();
            m_ADCRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_QDRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_CCLinePktStore = new List<CClinePktData>();
            m_AdcDataStore = new List<RTDataChunk>();
            m_QDDataStore = new List<RTDataChunk>();

            m_CurrentADCChunk = new RTDataChunk(0, 4000, 0);
            m_HsadcDataStore = new RTDataChunk(0, 4000, 0);
            m_ChannelSampleCount = new Dictionary<int, long>();
            m_DebugData = new SortedDictionary<long, DebugData>();
            // Subscribers to the static ResetSniffer event are notified here as well as on every
            // reset.
            if (ResetSniffer != null) ResetSniffer();

            // The folder is concatenated as given, so strAppDataFolder needs its trailing
            // separator; the default empty string yields the relative path SignalFiles\.
            m_StrSignalPlotFolderLoc = strAppDataFolder + @"SignalFiles\";
            // The lambda ignores fileName and closes the writer stored under the HSADC_CCLine
            // channel number, looking the dictionary up at call time, so it works only once that
            // writer has been added.
            SaveHSADCInFile = fileName => m_DictBrivatraWmfSignalData[(int)LSADC_Channel.HSADC_CCLine].CloseWriteFile();


            HSADCReadCnt = 0;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so decoding runs apart
            // from the threads that enqueue data and the threads that query it.
            ADCDataDecodeTimer = new System.Timers.Timer(LS_ADC_DECODE_TIMER);
            // Hook up the Elapsed event for the timer. 
            ADCDataDecodeTimer.Elapsed += OnADCDecodeTimerElapsed;
            ADCDataDecodeTimer.Enabled = true;
            ADCDataDecodeTimer.AutoReset = true;
        }

        /// <summary>
        /// Each pass drains the LSADC, CC-line, QD and HSADC queues in that fixed order, decoding
        /// everything queued at the time. The timer is disabled for the pass and re-enabled in the
        /// finally block, so no new Elapsed events are raised while a pass drains and a decode
        /// exception does not stop later passes.
        /// </summary>
        void OnADCDecodeTimerElapsed(Object source, ElapsedEventArgs e)
        {
            ADCDataDecodeTimer.Enabled = false;
            bool bIsQ = true;

            try
            {
                do
                {
                    AdcRawData aSingleReadRawData = new AdcRawData(0, null);
                    // TryDequeue replaces the placeholder; the loop ends on the first failed
                    // dequeue or when the queue is seen empty.
                    bIsQ = m_ADCRawDataCollection.TryDequeue(out aSingleReadRawData);
                    if (bIsQ)
                    {
                        // The store lock is taken before the current-chunk lock. The chunk lock is
                        // held on the object current at entry, and both decoders may replace
                        // m_CurrentADCChunk while it is held.
                        lock (m_AdcDataStore)
                        {
                            lock (m_CurrentADCChunk)
                            {
                                // ApplicationType is set to C2Gen2 immediately before the test,
                                // which sends each buffer to DecodeLSADCRawDataForC2Gen2.
                                FWAppObj.FWHost.ApplicationType = AppType.C2Gen2;
                                if (FWAppObj.FWHost.ApplicationType == AppType.C2)
                                {
                                    DecodeLSADCRawData(aSingleReadRawData);
                                    if (m_LogEnabled)
                                    {
                                        // The static DebugData.m_RawData list keeps every raw C2
                                        // buffer for LogRawData.
                                        DebugData.m_RawData.Add(aSingleReadRawData.RawByteArray.ToList());
                                    }
                                }
                                else if (FWAppObj.FWHost.ApplicationType == AppType.C2Gen2)
                                {
                                    DecodeLSADCRawDataForC2Gen2(aSingleReadRawData);
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (m_ADCRawDataCollection.Count > 0);

                do
                {
                    CClinePktData cp = new CClinePktData();
                    // Packets are stored in arrival order; a null packet is dequeued but not
                    // stored.
                    bIsQ = m_CCLinePackets.TryDequeue(out cp);
                    if (bIsQ)
                    {
                        lock (m_CCLinePktStore)
                        {
                            if (cp != null)
                            {
                                m_CCLinePktStore.Add(cp);
                            }
                        }

                        if (m_LogEnabled)
                        {
                            // Debug entries are keyed by the packet start tick; a second packet
                            // with the same tick is only reported.
                            if (m_DebugData.ContainsKey(cp.StartTick))
                            {
                                Debug.WriteLine("Logic Error - Alanysis");
                            }
                            else
                            {
                                m_DebugData.Add(cp.StartTick, new DebugData(cp.StartTick, cp));
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (m_CCLinePackets.Count > 0);

                // QD buffers are decoded while holding the QD store's lock, since DecodeQdData
                // appends to that list.
                do
                {
                    AdcRawData aSingleReadRawData = new AdcRawData(0, null);
                    bIsQ = m_QDRawDataCollection.TryDequeue(out aSingleReadRawData);
                    if (bIsQ)
                    {
                        lock (m_QDDataStore)
                        {
                            DecodeQdData(aSingleReadRawData);
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (m_QDRawDataCollection.Count > 0);

                // HSADC buffers go to the multi-capture decoder when the static
                // HSADCHelper.IsHSADCMultiCap flag is set, otherwise to the single-capture decoder
                // that appends everything to one chunk.
                do
                {
                    AdcRawData aSingleReadRawData = new AdcRawData(0, null);
                    bIsQ = m_HSADCRawDataCollection.TryDequeue(out aSingleReadRawData);
                    if (bIsQ)
                    {
                        lock (m_HsadcDataStore)
                        {
                            if (RealTimeDataModule.HSADCHelper.IsHSADCMultiCap)
                            {
                                DecodeHSADCMultipleCapture(aSingleReadRawData);
                            }
                            else
                                DecodeHSADCData(aSingleReadRawData);
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (m_HSADCRawDataCollection.Count > 0);

            }
            finally
            {
                // Refreshes the progress mark from the last committed chunk; Gen2 commits do not
                // set it themselves, so this is where they become visible to CheckIfADCDataRead.
                if (m_AdcDataStore.Count > 0 && m_AdcDataStore.Last() != null)
                    m_LastADCTimeStamp = m_AdcDataStore.Last().TimeStamp;

                ADCDataDecodeTimer.Enabled = true;
                ADCDataDecodeTimer.AutoReset = true;
            }
            ADCDataDecodeTimer.Enabled = true;
            ADCDataDecodeTimer.AutoReset = true;
        }

        /// <summary>
        /// Number of one-second polls without progress after which CheckIfADCDataRead gives up; 30
        /// allows about 30 seconds of stalled decoding.
        /// </summary>
        public int m_retryCount = 30;
        int m_MessageBoxCounterThreshold = 2;
        /// <summary>
        /// Printed by ValidateHeader in its overflow message; the decoders count buffers in
        /// m_DMAReadCount instead.
        /// </summary>
        public int m_DmaReadCount = 0;
        /// <summary>
        /// Occurrence counters passed to DisplayMessage with the buffer-length and timestamp errors
        /// of the C2 decoder.
        /// </summary>
        private int m_InvalidBuffCount = 0;
        private int m_InvalidTimestampCount = 0;

        #region Add Data to QueueStream

        /// <summary>
        /// The Add methods only enqueue, so they return at once and may be called from any thread;
        /// null or empty arrays are dropped, and decoding happens on the next timer pass. The count
        /// is kept with the bytes and read back by the decoders as AdcRawData.Count.
        /// </summary>
        public void AddQdData(int count, byte[] data)
        {
            if (data != null && data.Length > 0)
            {
                m_QDRawDataCollection.Enqueue(new AdcRawData(count, data));
            }
        }

        /// <summary>
        /// Same enqueue-only contract as AddQdData, for HSADC buffers.
        /// </summary>
        public void AddRawHSADCData(int count, byte[] data)
        {
            if (data != null && data.Length > 0)
            {
                m_HSADCRawDataCollection.Enqueue(new AdcRawData(count, data));
            }
        }

        /// <summary>
        /// Same enqueue-only contract, for LSADC buffers, which the timer handler decodes under the
        /// store and current-chunk locks.
        /// </summary>
        public void AddRawADCData(int count, byte[] data)
        {
            if (data != null && data.Length > 0)
            {
                m_ADCRawDataCollection.Enqueue(new AdcRawData(count, data));
            }
        }

        /// <summary>
        /// Null packets are ignored; others reach RTCCLinePktStore on the next timer pass.
        /// </summary>
        public void AddCCLinePkt(CClinePktData ccLinePkt)
        {
            if (ccLinePkt != null)
            {
                m_CCLinePackets.Enqueue(ccLinePkt);
            }
        }

        /// <summary>
        /// Handles one HSADC buffer in multi-capture mode. It reads the data length from header
        /// bytes 1 and 2, puts any metadata tail left from the previous buffer in front of the data
        /// so a start pattern split across buffers is seen whole, and passes the result to
        /// DecodeData_MultiCap. Exceptions, including a buffer shorter than the 50 bytes dumped to
        /// the log, are caught and logged, and the buffer is then dropped.
        /// </summary>
        private void DecodeHSADCMultipleCapture(AdcRawData chRawData)
        {
            try
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap ReadCnt::{HSADCReadCnt}", DebLogIdentifierHost.NONE);
                HSADCReadCnt++;
                List<byte> Rawdata = chRawData.RawByteArray.ToList();
                // The length is little-endian: bytes 0x10 and 0x02 give 0x0210 = 528 data bytes.
                int iDataCnt = Rawdata[1];
                iDataCnt |= (Rawdata[2] << 8);
                // A zero length is only logged; PartialMetaData is kept for the next buffer.
                if (iDataCnt == 0)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "HSADCMultiCap: Data count is 0", DebLogIdentifierHost.NONE);
                    return;
                }
                // Running byte count of the capture, logged and cleared when the next valid
                // metadata block arrives.
                HSADCCurrentPatternDataCnt += iDataCnt;
                StringBuilder RawBuffer = new StringBuilder("HSADCMultiCap ");
                int Rcnt = 50;
                for (int i = 0; i < Rcnt; i++)
                {
                    RawBuffer.Append($"0x{(Rawdata[i].ToString("X"))} ");
                }
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Rawdata::{RawBuffer}", DebLogIdentifierHost.NONE);
                List<byte> PktData = new List<byte>();
                // The carried tail comes first because it holds the start of a metadata block cut
                // off at the end of the previous buffer.
                PktData.AddRange(PartialMetaData);
                // With the 16-byte header and a length of 528, the buffer must hold at least 544
                // bytes; a shorter one is logged and dropped, leaving PartialMetaData as it was.
                if (Rawdata.Count < LSADC_BUF_LEN_HDR + iDataCnt)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"Critical Error::: FWCnt:{iDataCnt} ObtCnt:{Rawdata.Count}", DebLogIdentifierHost.NONE);
                    return;
                }
                PktData.AddRange(Rawdata.GetRange(LSADC_BUF_LEN_HDR, iDataCnt));
                DecodeData_MultiCap(PktData);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }
        #endregion

        #region Process LSADC, QD, and Other Data

        #region HSADC decode

        /// <summary>
        /// Number of consecutive 0xFF bytes that form a capture start pattern in the HSADC stream.
        /// </summary>
        public int HSADCCWCount = 4;
        /// <summary>
        /// Length of a metadata block; DecodeData_MultiCap decodes the first 20 bytes from a start
        /// pattern as metadata and treats the rest as sample data.
        /// </summary>
        public int HSADC_MetaDataCnt = 20;
        /// <summary>
        /// Collects metadata from two places: the first PartBufSp bytes carried in PartialMetaData,
        /// then the bytes of readData between the header end and SampleStInd. PartialMetaData is
        /// emptied in between, so the carried bytes are used once.
        /// </summary>
        private void ConstructMetaData(List<byte> readData, int SampleStInd, List<byte> MetaData, int PartBufSp)
        {
            for (int j = 0; j < PartBufSp; j++)
            {
                MetaData.Add(PartialMetaData[j]);
            }
            PartialMetaData = new List<byte>();
            for (int j = LSADC_BUF_LEN_HDR; j < SampleStInd; j++)
            {
                MetaData.Add(readData[j]);
            }
        }
        /// <summary>
        /// True only when the first four bytes are all 0xFF; the loop stops at the first other
        /// byte. The incoming StFound value is overwritten on the first iteration, and fewer than
        /// four bytes make the indexing throw.
        /// </summary>
        private bool CheckStartStatus(List<byte> MetaData, bool StFound)
        {
            for (int i = 0; i < 4; i++)
            {
                if (MetaData[i] == 0xFF)
                {
                    StFound = true;
                }
                else
                {
                    StFound = false;
                    break;
                }
            }
            return StFound;
        }
        /// <summary>
        /// Needs at least HSADC_MetaDataCnt bytes, otherwise false. The result is decided by the
        /// test of byte HSADC_MetaDataCnt - HSADCCWCount, 16 with the defaults, against 0xFE, which
        /// runs after the loop over bytes 17 to 19 and overwrites what that loop set.
        /// </summary>
        private bool CheckStopStatus(List<byte> MetaData, bool SpFound)
        {
            if (MetaData.Count >= HSADC_MetaDataCnt)
            {
                for (int i = HSADC_MetaDataCnt - 3; i < HSADC_MetaDataCnt; i++)
                {
                    if (MetaData[i] == 0xFF)
                    {
                        SpFound = true;
                    }
                    else
                    {
                        SpFound = false;
                        break;
                    }
                }
                if (MetaData[HSADC_MetaDataCnt - HSADCCWCount] != 0xFE)
                    SpFound = false;
                else
                    SpFound = true;
            }
            else
            {
                SpFound = false;
            }
            return SpFound;
        }
        /// <summary>
        /// Handles one 20-byte metadata block of the multi-capture stream. If a capture is open,
        /// shown by a nonzero HSADC chunk timestamp, it is saved to file first under the names
        /// decoded from the block that opened it. A block with a valid start and stop opens a new
        /// chunk with the decoded timestamp and sets the user data, voltage level and DUT type that
        /// will name the next file; an invalid block is only logged.
        /// </summary>
        private void DecodeMetaDataHSADC_MultiCap(List<byte> readData)
        {
            try
            {
                if (m_HsadcDataStore.TimeStamp > 0)
                {
                    SaveHSADCMultipCap();
                }
                bool DataValid = false;
                bool StFound = false;
                StFound = CheckStartStatus(readData, StFound);
                bool SpFound = false;
                SpFound = CheckStopStatus(readData, SpFound);
                
                if (StFound && SpFound) DataValid = true;
                if (DataValid)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Total data count for current capture" + $": {HSADCCurrentPatternDataCnt}", DebLogIdentifierHost.NONE);
                    HSADCCurrentPatternDataCnt = 0;
                    long TimeStamp = 0;
                    int StInd = HSADCCWCount;
                    int SpInd = (HSADCCWCount + 8);
                    
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Decode time stamp", DebLogIdentifierHost.NONE);
                    // Bytes 4 to 11 of the block form the 64-bit timestamp, low byte first; see
                    // DecodeVal.
                    DecodeVal(readData, ref TimeStamp, StInd, SpInd);
                    // A timestamp that decodes to zero or a negative value, which happens when
                    // byte 11 has its top bit set, is replaced by the constant 11111111 so the
                    // chunk still counts as open.
                    if (!(TimeStamp > 0))
                    {
                        TimeStamp = 11111111;
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap warning: TIME STAMP Value is less than 0", DebLogIdentifierHost.NONE);
                    }
                    // The chunk starts with the timestamp alone; DecodeData_MultiCap adds samples
                    // only while that timestamp is nonzero.
                    m_HsadcDataStore = new RTDataChunk(TimeStamp, 0, 0);
                    
                    long UserDef = 0;
                    StInd = (HSADCCWCount + 8);
                    SpInd = (StInd + 4);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Decode user data", DebLogIdentifierHost.NONE);
                    // User data is reset to NONE for each block, while the voltage level and DUT
                    // type keep their previous values when bytes 13 and 12 hold codes not listed
                    // below.
                    HSADCUserDef = HSADCUserDat.NONE;
                    if (readData.Count > 14)
                    {
                        HSADCUserDef = (HSADCUserDat)readData[14];
                        
                        // Byte 13 codes 1, 2 and 3 select Min, Mid and Max.
                        if (readData[13] == 1)
                        {
                            HSADCVcLev = HSADCVcVltLev.Min;
                        }
                        else if (readData[13] == 2)
                        {
                            HSADCVcLev = HSADCVcVltLev.Mid;
                        }
                        else if (readData[13] == 3)
                        {
                            HSADCVcLev = HSADCVcVltLev.Max;
                        }
                        else { }

                        // Byte 12 codes 1 to 3 and 5 to 7 select a DUT type; 4 and any other code
                        // leave HSADCDUTTy unchanged.
                        switch (readData[12])
                        {
                            case 1:
                                HSADCDUTTy = HSADCDUTType.Prov;
                                break;
                            case 2:
                                HSADCDUTTy = HSADCDUTType.DRP;
                                break;
                            case 3:
                                HSADCDUTTy = HSADCDUTType.Cons;
                                break;
                            case 5:
                                HSADCDUTTy = HSADCDUTType.CP;
                                break;
                            case 6:
                                HSADCDUTTy = HSADCDUTType.PC;
                                break;
                            case 7:
                                HSADCDUTTy = HSADCDUTType.Cable;
                                break;
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Meta data:: WARNING::::: Insufficient header data", DebLogIdentifierHost.NONE);
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Meta data:: UserDat:{HSADCUserDef} Timestamp:{TimeStamp}", DebLogIdentifierHost.NONE);
                }
                else
                {
                    string ReadData = Extension.ConvertToString(readData, 20);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADC Critical Error:::Header data " + ReadData, DebLogIdentifierHost.NONE);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// These three values, set from the last valid metadata block, form the capture file name
        /// and the trace details in SaveHSADCMultipCap.
        /// </summary>
        public HSADCUserDat HSADCUserDef = HSADCUserDat.NONE;
        public HSADCDUTType HSADCDUTTy = HSADCDUTType.None;
        public HSADCVcVltLev HSADCVcLev = HSADCVcVltLev.None;
        /// <summary>
        /// Bytes from a start pattern onward held back by DecodeData_MultiCap, either a possible
        /// split pattern or an incomplete metadata block; DecodeHSADCMultipleCapture puts them in
        /// front of the next buffer.
        /// </summary>
        private List<byte> PartialMetaData = new List<byte>();
        /// <summary>
        /// Counts HSADC multi-capture buffers for the debug log; the constructor resets it,
        /// ResetDataManager does not.
        /// </summary>
        public int HSADCReadCnt = 0;
        /// <summary>
        /// Closes out the current HSADC capture: builds the file name from user data, DUT type and
        /// voltage level, deletes any file of that name, creates a writer and registers it under
        /// key 40, then calls TransferDataToFile for the HSADC channel, which writes the chunk's
        /// channel 0 samples, closes the writer through SaveHSADCInFile and replaces the chunk. The
        /// capture is then listed in HSADCCfg.TraceFiles.
        /// </summary>
        public void SaveHSADCMultipCap()
        {
            try
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Start of new capture:::", DebLogIdentifierHost.NONE);
                string CaptureFileName = "";
                // A level of None contributes an empty field, so the name then holds two adjacent
                // underscores, as in UserDat_DUTType__CCLine_CH_HSADC.gwfm.
                string strLevel = HSADCVcLev.ToString();
                if (HSADCVcLev == HSADCVcVltLev.None)
                    strLevel = "";
                CaptureFileName = $"{FWAppObj.FWHost.RTDataManager.m_StrSignalPlotFolderLoc}{HSADCUserDef}_{HSADCDUTTy}_{strLevel}_CCLine_CH_HSADC.gwfm";
                // An earlier capture with the same three values is overwritten; the deletion is
                // logged.
                if (File.Exists(CaptureFileName))
                {
                    File.Delete(CaptureFileName);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADC Multi cap error:: File delete " + CaptureFileName, DebLogIdentifierHost.NONE);
                }
                // The stream properties take LSADCSampleRate and SubSamplingRatioHSADC from public
                // fields that default to 0.
                BRIVATRAWfm CurveMeasData = new BRIVATRAWfm(CaptureFileName, true, BRIVATRAWfmType.AdcWaveForm);
                CurveMeasData.SetStreamProperties(-1, LSADCSampleRate, SubSamplingRatioHSADC, 0, 12, 0, 0, false, false, 40);
                // The writer is stored in this manager's dictionary and in the one of the host's
                // RTDataManager; when this instance is that manager both updates hit the same
                // dictionary, and the second finds the key already present.
                if (m_DictBrivatraWmfSignalData.ContainsKey(40))
                    m_DictBrivatraWmfSignalData[40] = CurveMeasData;
                else
                    m_DictBrivatraWmfSignalData.Add(40, CurveMeasData);

                //Copy the same reference to used in RT Window
                if (FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData.ContainsKey(40))
                    FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData[40] = CurveMeasData;
                else
                    FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData.Add(40, CurveMeasData);

                // TransferDataToFile also writes and closes the QD files whenever the QD store is
                // not empty.
                TransferDataToFile(CaptureFileName, LSADC_Channel.HSADC_CCLine);
                var HSADCTrace = new RealTimeDataModule.HSADCCaptureDetails(HSADCUserDef, CaptureFileName, HSADCDUTTy, HSADCVcLev);
                HSADCCfg.TraceFiles.Add(HSADCTrace);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// Reads readData[StInd..SpInd) as a little-endian integer and ORs it into val, so the
        /// caller must pass val as 0. Bytes 0x10, 0x27 followed by six zero bytes give 0x2710 =
        /// 10000.
        /// </summary>
        void DecodeVal(List<byte> readData, ref long val, int StInd, int SpInd)
        {
            try
            {
                byte conShift = 0;
                string FinTime = "";
                for (int j = StInd; j < SpInd; j++)
                {
                    FinTime += $"0x{(readData[j].ToString("X"))} ";
                    // Shifting the ulong keeps the eighth byte's top bit, which turns the long
                    // result negative.
                    ulong tempTime = (ulong)(readData[j]) << conShift;
                    val |= (long)tempTime;
                    conShift += 8;
                }
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap " + FinTime, DebLogIdentifierHost.NONE);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap Value: {val}", DebLogIdentifierHost.NONE);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// Splits a data block into samples of the current capture and a following metadata block.
        /// Samples before the first start pattern are added to the HSADC chunk if a capture is
        /// open; the pattern and the bytes after it are kept in PartialMetaData. When 20 or more
        /// bytes are kept, the first 20 are decoded as metadata and the method calls itself on the
        /// rest, which can hold samples of the new capture and further patterns; fewer than 20 wait
        /// for the next buffer.
        /// </summary>
        private void DecodeData_MultiCap(List<byte> readData)
        {
            try
            {
                int CWCnt = 0;
                int CWInd = 0;
                FindStartPattern(readData, ref CWCnt, ref CWInd);
                int SampleEdInd = readData.Count - 1;
                // Every call starts a fresh carry list, so a tail survives only from the most
                // recent call.
                PartialMetaData = new List<byte>();
                // FindStartPattern leaves CWInd on the fourth 0xFF, so CWInd - 3 is the first byte
                // of the pattern; with 0xFF at indexes 5 to 8, samples are read from the bytes
                // before 5 and bytes 5 onward are kept.
                if (CWCnt == HSADCCWCount)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADCMultiCap New start pattern found", DebLogIdentifierHost.NONE);
                    // SampleEdInd is one below the pattern start; the sample loop reads pairs
                    // while i < SampleEdInd.
                    SampleEdInd = (CWInd - 3) - 1;
                    for (int i = (CWInd - 3); i < readData.Count; i++)
                    {
                        PartialMetaData.Add(readData[i]);
                    }

                }
                else
                {
                    // No full pattern: the last three bytes are copied from the end backwards and
                    // kept only if at least two of them are 0xFF, as they may begin a pattern
                    // completed in the next buffer. Those bytes are still decoded as samples
                    // below.
                    int ctr = 0;
                    for (int i = (readData.Count - 1); i > (readData.Count - 4); i--)
                    {
                        PartialMetaData.Add(readData[i]);
                        if (readData[i] == 255)
                            ctr++;
                    }
                    if (ctr <= 1)
                        PartialMetaData = new List<byte>();

                }

                // Samples are taken only while a capture is open; with timestamp 0 the bytes are
                // discarded.
                if (m_HsadcDataStore.TimeStamp > 0)
                {
                    for (int i = 0; i < SampleEdInd; i += 2)
                    {
                        // Each sample is two bytes, low byte first: channel in the high nibble of
                        // the second byte, 12-bit value in the rest. Bytes 0x34 and 0x12 give
                        // channel 1 and value 0x234 = 564.
                        int iChNum = (readData[i + 1] >> 4);
                        int adcValue = (((readData[i + 1] & 0xF) << 8) | readData[i]);
                        if (m_HsadcDataStore.ChannelInfo.ContainsKey(iChNum))
                        {
                            m_HsadcDataStore.ChannelInfo[iChNum].AddPoint(((ushort)adcValue));
                        }
                        else
                        {
                            m_HsadcDataStore.AddChannel(iChNum, ((ushort)adcValue), 0);
                        }
                    }

                    // RecordLength follows the sample count of channel 0, the channel written to
                    // the capture file.
                    if (m_HsadcDataStore.ChannelInfo.ContainsKey(0))
                    {
                        m_HsadcDataStore.RecordLength = m_HsadcDataStore.ChannelInfo[0].Data.Count;
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADC RL - {m_HsadcDataStore.RecordLength}", DebLogIdentifierHost.NONE);
                    }
                }
                else
                {
                }
                // A complete metadata block is decoded at once, and the bytes after it go through
                // this method again.
                if (!(PartialMetaData.Count < 20))
                {
                    DecodeMetaDataHSADC_MultiCap(PartialMetaData.GetRange(0, 20));
                    int Meta2Cnt = (PartialMetaData.Count - 20);
                    if (Meta2Cnt != 0)
                        DecodeData_MultiCap(PartialMetaData.GetRange(20, Meta2Cnt));
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }
        /// <summary>
        /// Scans for the first run of HSADCCWCount consecutive 0xFF bytes. CWCnt counts the current
        /// run and CWInd holds the index of its last 0xFF; both reset on any other byte. On return
        /// CWCnt equals HSADCCWCount only when a full run was found; otherwise it holds the length
        /// of a trailing 0xFF run, which may be zero.
        /// </summary>
        private void FindStartPattern(List<byte> readData, ref int CWCnt, ref int CWInd)
        {
            try
            {
                for (int i = 0; i < readData.Count; i++)
                {
                    if (readData[i] == (byte)0xFF)
                    {
                        CWInd = i;
                        CWCnt = CWCnt + 1;
                    }
                    else
                    {
                        CWCnt = 0;
                        CWInd = 0;
                    }
                    if (CWCnt == HSADCCWCount)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, MethodBase.GetCurrentMethod().Name + " - " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }
        /// <summary>
        /// Timestamp step between consecutive C2 chunks, learned from the first increasing pair
        /// ValidateChunkDataAndTimeStampInterval sees and compared with every later pair.
        /// </summary>
        long m_ExpectedTimeStampDiffrence = 0;
        /// <summary>
        /// Single-capture HSADC decode: every buffer adds to one chunk until that chunk is
        /// replaced. When the chunk has no timestamp yet, the first eight data bytes are taken as
        /// the capture timestamp and skipped, and each following two-byte pair is a channel sample.
        /// </summary>
        private void DecodeHSADCData(AdcRawData chDataArr)
        {
            int iTimestampFragment = 0;//for 8 byte of eack chunk
            byte[] lsadcRawData = chDataArr.RawByteArray;

            int iBufferLen = lsadcRawData[1];
            iBufferLen |= (lsadcRawData[2] << 8);

            if (m_HsadcDataStore.TimeStamp == 0)
            {
                // The timestamp is four 12-bit fields, each the low nibble of an odd byte above
                // the even byte before it, placed at bits 0, 12, 24 and 36 for 48 bits. Bytes
                // 0x40, 0x02 with zeros elsewhere give field 0 = 0x240 = 576.
                long lTimeStamp = (((lsadcRawData[LSADC_BUF_LEN_HDR + 7] & 0x0FL) << 8 | lsadcRawData[LSADC_BUF_LEN_HDR + 6]) << 36 | ((lsadcRawData[LSADC_BUF_LEN_HDR + 5] & 0x0FL) << 8 | lsadcRawData[LSADC_BUF_LEN_HDR + 4]) << 24 | ((lsadcRawData[LSADC_BUF_LEN_HDR + 3] & 0x0FL) << 8 | lsadcRawData[LSADC_BUF_LEN_HDR + 2]) << 12 | ((lsadcRawData[LSADC_BUF_LEN_HDR + 1] & 0x0FL) << 8 | lsadcRawData[LSADC_BUF_LEN_HDR]));
                m_HsadcDataStore = new RTDataChunk(lTimeStamp, 0, 0);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "DecodeHSADCData():Initial TimeStamp value is zero and Get TimeStamp value from HSADC raw data", DebLogIdentifierHost.NONE);
                // The eight timestamp bytes are skipped only in the buffer that carried them.
                iTimestampFragment = 8;
            }
            int nextChannelByteIndex = LSADC_BUF_LEN_HDR + iBufferLen;
            List<int> HsadcDecValueList = new List<int>();
            // The bound keeps both bytes of each pair inside the data length given by the header.
            for (int iByteIndex = LSADC_BUF_LEN_HDR + iTimestampFragment; iByteIndex < nextChannelByteIndex - 1; iByteIndex += 2)
            {
                //Extract the 12 bit value
                int iChNum = (lsadcRawData[iByteIndex + 1] >> 4);
                int adcValue16 = (((lsadcRawData[iByteIndex + 1] & 0xF) << 8) | lsadcRawData[iByteIndex]);

                if (m_HsadcDataStore.ChannelInfo.ContainsKey(iChNum))
                {
                    m_HsadcDataStore.ChannelInfo[iChNum].AddPoint(((ushort)adcValue16));
                }
                else
                {
                    m_HsadcDataStore.AddChannel(iChNum, ((ushort)adcValue16), 0);
                }
            }

            if (m_HsadcDataStore.ChannelInfo.ContainsKey(0))
            {
                m_HsadcDataStore.RecordLength = m_HsadcDataStore.ChannelInfo[0].Data.Count;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"HSADC RL - {m_HsadcDataStore.RecordLength}", DebLogIdentifierHost.NONE);
            }
        }
        #endregion

        #region LSADC decode
        /// <summary>
        /// Both go into the stream properties of each multi-capture file; they default to 0.
        /// </summary>
        public int SubSamplingRatioHSADC = 0;
        public double LSADCSampleRate = 0;
        /// <summary>
        /// Holds the TraceFiles list of saved captures; null until ResetDataManager creates it, and
        /// replaced on every reset.
        /// </summary>
        public RealTimeDataModule.HSADCHelper HSADCCfg = null;
        public bool IsValidCalibrationDataRead = false;
        /// <summary>
        /// When set, Decode12BitADCValue decodes channel 8 with the calibration of channel 15.
        /// </summary>
        public bool bIsChIndex_8_For_Functional = false;
        /// <summary>
        /// When set on the host's RTDataManager, Decode12BitADCValue decodes channel 3 with the
        /// calibration of channel 18; the flag is read from that instance, not from this one.
        /// </summary>
        public bool bIsChIndex_3_For_Func_Vbus_Ctrl = false;
        public bool bAddFunctionalAssertionPacket = false;
        public bool IsOfflineVal = false;
        public int HSADCCurrentPatternDataCnt = 0;
        /// <summary>
        /// C2 LSADC decode. The data is a run of two-byte words; a word with channel 0xF starts an
        /// eight-byte timestamp marker that closes the current chunk and opens a new one at that
        /// timestamp, and any other word is a sample appended to its channel in the current chunk.
        /// A closed chunk with a nonzero timestamp gets its sample total, is committed to
        /// m_AdcDataStore and advances the progress mark.
        /// </summary>
        private void DecodeLSADCRawData(AdcRawData chDataArr)
        {
            m_DMAReadCount++;

            //To avoid initial zero values during raw data observation in firmware's DMA memory
            if (!FWAppObj.FWHost.IsC2V_DMAAccess)
            {
                if (m_DMAReadCount < 2)
                {
                    return;
                }
            }

            // Header checks run only when self-diagnosis is on and do not change decoding.
            if (m_SelfDiagnosisEnabled)
                ValidateHeader(chDataArr.RawByteArray);

            // If the buffer holds no marker, or only a marker cut off by the buffer end, the new
            // chunk takes this carried timestamp.
            long lTimeStamp = m_TimeStamp;//take the last decoded timestamp

            // Buffers of four bytes or fewer are skipped entirely.
            if (chDataArr.Count > 4)//To remove some unwanted packets with less data
            {
                byte[] lsadcRawData = chDataArr.RawByteArray;

                // Data length, low byte first, from header bytes 1 and 2.
                int iBufferLen = lsadcRawData[1];
                iBufferLen |= (lsadcRawData[2] << 8);

                if (iBufferLen > 0)
                {
                    int dataOut = 0, iChNum = 0;

                    // A length larger than the bytes after the header is counted, logged and
                    // clamped: with 100 bytes received, a reported 200 becomes 84.
                    if (iBufferLen > chDataArr.Count - LSADC_BUF_LEN_HDR)
                    {
                        m_InvalidBuffCount++;
                        DisplayMessage("Error: Invalid buffer length reported in data streamer : " + iBufferLen.ToString() + " bytes,", m_InvalidBuffCount, "");
                        iBufferLen = chDataArr.Count - LSADC_BUF_LEN_HDR;
                    }

                    int nextChannelByteIndex = LSADC_BUF_LEN_HDR + iBufferLen;
                    // Each step reads one word; the bound keeps both of its bytes inside the data
                    // length.
                    for (int iByteIndex = LSADC_BUF_LEN_HDR + m_LsadcTimestampFragmentByteCount; iByteIndex < nextChannelByteIndex - 1; iByteIndex += 2)
                    {
                        iChNum = (lsadcRawData[iByteIndex + 1] >> 4);//channel info

                        dataOut = (((lsadcRawData[iByteIndex + 1] & 0xF) << 8) | lsadcRawData[iByteIndex]);//12 bit value
                        // Bytes 0x34, 0x21 are channel 2 with value 0x134 = 308; a second byte
                        // whose high nibble is 0xF marks a timestamp instead.
                        if (iChNum == 0x0F)
                        {
                            // The marker is decoded only when all eight of its bytes lie inside
                            // the array.
                            if (!((iByteIndex + 8) > lsadcRawData.Length))
                            {
                                m_InvalidTimestampCount++;
                                m_LsadcTimestampFragmentByteCount = 0;


                                // Same four-field 12-bit layout as DecodeHSADCData, read from the
                                // marker's own bytes.
                                lTimeStamp = (((lsadcRawData[iByteIndex + 7] & 0x0FL) << 8 | lsadcRawData[iByteIndex + 6]) << 36 | ((lsadcRawData[iByteIndex + 5] & 0x0FL) << 8 | lsadcRawData[iByteIndex + 4]) << 24 | ((lsadcRawData[iByteIndex + 3] & 0x0FL) << 8 | lsadcRawData[iByteIndex + 2]) << 12 | ((lsadcRawData[iByteIndex + 1] & 0x0FL) << 8 | lsadcRawData[iByteIndex]));
                                // Together with the loop's step of 2 this moves past all eight
                                // marker bytes.
                                iByteIndex += 6;
                                // A timestamp lower than the open chunk's zeroes that chunk's
                                // timestamp, so the chunk is not committed below, and the event is
                                // logged with at most 1024 raw bytes.
                                if (m_CurrentADCChunk.TimeStamp > lTimeStamp)
                                {
                                    m_CurrentADCChunk.TimeStamp = 0;
                                    string logMsg = "Current timestamp" + lTimeStamp.ToString("X") + " previous timestamp value : " + m_CurrentADCChunk.TimeStamp.ToString("X") + Environment.NewLine;
                                    logMsg += " dma read Count " + m_DMAReadCount.ToString() + ",";
                                    int logByteCount = lsadcRawData.Length;
                                    if (logByteCount > 1024) logByteCount = 1024;
                                    for (int i = 0; i < logByteCount; i++)
                                    {
                                        logMsg += lsadcRawData[i].ToString("X").ToUpper().PadLeft(2, '0') + ",";
                                    }

                                    DisplayMessage("Error: Invalid timestamp detcted in data streamer : ", m_InvalidTimestampCount, logMsg);

                                }
                            }
                            else
                            {
                            }
                            //Enter next data chunk to recorded buffer
                            if (m_CurrentADCChunk != null)
                            {
                                // Chunks with timestamp 0, such as the initial one or one zeroed
                                // above, are dropped rather than committed.
                                if (m_CurrentADCChunk.TimeStamp != 0)
                                {
                                    // The interval check needs at least two committed chunks.
                                    if (m_SelfDiagnosisEnabled && m_AdcDataStore.Count > 1)
                                        ValidateChunkDataAndTimeStampInterval(m_CurrentADCChunk, m_AdcDataStore.Last());

                                    // ValidSampleCount is the total of all channels' samples in
                                    // the chunk; TransferDataToFile and GetSamples use it with
                                    // TicksPerSample to find where the last chunk ends.
                                    m_CurrentADCChunk.ValidSampleCount = 0;
                                    foreach (KeyValuePair<int, RTChannelData> S in m_CurrentADCChunk.ChannelInfo)
                                    {
                                        m_CurrentADCChunk.ValidSampleCount += S.Value.Data.Count;
                                    }


                                    // Committing here moves m_LastADCTimeStamp forward at once, so
                                    // waiting queries see progress before the timer pass ends.
                                    m_AdcDataStore.Add(m_CurrentADCChunk);
                                    if (m_AdcDataStore.Count > 0 && m_AdcDataStore.Last() != null)
                                        m_LastADCTimeStamp = m_AdcDataStore.Last().TimeStamp;

                                    // Debug data is keyed by the chunk timestamp, and per-channel
                                    // totals accumulate for the end of the LogRTData file.
                                    if (m_LogEnabled)
                                    {
                                        if (m_DebugData.ContainsKey(m_CurrentADCChunk.TimeStamp))
                                        {
                                            Debug.WriteLine("Logic Error2 - Dbugging RT Data Pakt ");//Aplication Debug Purpose
                                        }
                                        else
                                        {
                                            m_DebugData.Add(m_CurrentADCChunk.TimeStamp, new DebugData(m_CurrentADCChunk.TimeStamp, m_CurrentADCChunk));
                                        }
                                        foreach (int iChannelId in m_CurrentADCChunk.ChannelInfo.Keys)//channel wise data update
                                        {

                                            RTChannelData buffData = m_CurrentADCChunk.ChannelInfo[iChannelId];

                                            if (m_ChannelSampleCount.ContainsKey(iChannelId))
                                            {
                                                m_ChannelSampleCount[iChannelId] += buffData.Data.Count;
                                            }
                                            else
                                            {
                                                m_ChannelSampleCount.Add(iChannelId, buffData.Data.Count);
                                            }
                                        }


                                    }
                                }
                            }
                            // The new chunk starts at the marker timestamp with
                            // m_TicksPer100Samples / 100 ticks per sample, 6401 with the default,
                            // and the buffer's data length.
                            m_CurrentADCChunk = new RTDataChunk(lTimeStamp, (int)(m_TicksPer100Samples / 100), iBufferLen);
                        }
                        else
                        {
                            // A channel's first sample creates its entry with
                            // SAMPLE_PER_MILLISECOND as third argument; later samples are appended
                            // in order.
                            if (m_CurrentADCChunk.ChannelInfo.ContainsKey(iChNum))
                            {
                                m_CurrentADCChunk.ChannelInfo[iChNum].AddPoint((ushort)dataOut);
                            }
                            else
                            {
                                m_CurrentADCChunk.AddChannel(iChNum, (ushort)dataOut, SAMPLE_PER_MILLISECOND);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gen2 LSADC decode. After the 16-byte header the data is a series of packets, each a
        /// four-byte 0xFF preamble, a seven-byte timestamp, one channel byte and up to 256 sample
        /// bytes. DecodeChunks cuts packets from the front of the data one at a time; bytes left
        /// over are kept in SBRawDataBuffer and placed before the next buffer's data. A buffer
        /// without a preamble is logged and dropped.
        /// </summary>
        public void DecodeLSADCRawDataForC2Gen2(AdcRawData chDataArr)
        {
            try
            {
                int iStartIndex = 0;
                int startOfWaveformPktIndex = 0;

                List<byte> tempBuffer = new List<byte>();

                int iInterationDMAcount = 0;
                // 268 is 4 + 7 + 1 + 256, the bytes DecodeChunks reads for one full packet; whole
                // buffers no longer than that are not decoded, and remainders no longer than that
                // are carried over.
                int invalidLength = 268;
                int dmaIndexChannelRead = 0;
                // Start of the packet data after the header.
                int channelDMAdataByteIndex = 16;
                // Allows one dump of each buffer per call.
                isPrevBufferPrinted = false;
                isPresBufferPrinted = false;
                if (chDataArr.Count > invalidLength)
                {
                    iDMACntRead++;
                    // Number of data bytes, low byte first.
                    iInterationDMAcount = chDataArr.RawByteArray[1];
                    iInterationDMAcount |= (chDataArr.RawByteArray[2] << 8);

                    if (m_LogEnabled)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Count:{0}", (iInterationDMAcount)), DebLogIdentifierHost.NONE);
                    }
                    if (iInterationDMAcount > 0)
                    {
                        // A count that runs past the received bytes is logged with a buffer dump,
                        // and the buffer is not decoded.
                        if ((iInterationDMAcount + channelDMAdataByteIndex) > chDataArr.Count)
                        {
                            string debugValue = FWAppObj.FWHost.ConvertBytesToString(chDataArr.RawByteArray.ToList()).Result;
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FWSignalStream.ToString() + string.Format("DMA read {0}: Read {1} having insufficient data bytes.", iDMACntRead, dmaIndexChannelRead) + debugValue, DebLogIdentifierHost.NONE);
                        }
                        else
                        {
                            tempBuffer = chDataArr.RawByteArray.ToList().GetRange(channelDMAdataByteIndex, iInterationDMAcount);

                            // The preamble check runs before any carried bytes are put in front,
                            // so it looks only at this buffer's data.
                            int patternIndex = GetPatternIndex(tempBuffer, iStartIndex, out startOfWaveformPktIndex);

                            if (patternIndex >= 0)
                            {
                                // The loop runs while more than 268 bytes remain; DecodeChunks
                                // removes each decoded packet from the front, or moves the bytes
                                // to SBRawDataBuffer or clears them when no packet can be taken.
                                while (tempBuffer.Count > invalidLength)
                                {
                                    // Carried bytes from the previous buffer go first so a packet
                                    // split between two reads is rebuilt in order.
                                    if (SBRawDataBuffer.Count > 0)
                                    {
                                        tempBuffer.InsertRange(0, SBRawDataBuffer);
                                        SBRawDataBuffer.Clear();
                                    }

                                    // dmaIndexChannelRead counts packets within this buffer and
                                    // lets DecodeChunks report bytes skipped before any packet but
                                    // the first.
                                    DecodeChunks(ref iStartIndex, tempBuffer, iInterationDMAcount, dmaIndexChannelRead, chDataArr);
                                    dmaIndexChannelRead++;
                                }
                                // Bytes too few for another packet wait in SBRawDataBuffer for the
                                // next buffer.
                                if (tempBuffer.Count > 0)
                                {
                                    SBRawDataBuffer.AddRange(tempBuffer);
                                    tempBuffer.Clear();
                                }
                                // This buffer becomes the previous one printed if the next buffer
                                // shows a short packet.
                                prevBuffer.Clear();
                                prevBuffer.AddRange(chDataArr.RawByteArray);
                            }
                            else
                            {
                                string debugValue = FWAppObj.FWHost.ConvertBytesToString(tempBuffer).Result;
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + string.Format("DMA read {0}: Read {1} not contain proper LSADC data ", iDMACntRead, dmaIndexChannelRead) + debugValue, DebLogIdentifierHost.NONE);
                            }
                        }
                    }
                    else
                    {
                        // A zero count is only reported, and only while logging is on.
                        if (m_LogEnabled)
                        {
                            List<byte> tempBuffer6 = chDataArr.RawByteArray.ToList().GetRange(channelDMAdataByteIndex, invalidLength);
                            int iStartIndex1 = 0;
                            int startOfWaveformPktIndex1 = 0;
                            int iIndex = GetPatternIndex(tempBuffer6, iStartIndex1, out startOfWaveformPktIndex1);

                            if (iIndex > 0)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FWSignalStream.ToString() + string.Format("DMA read {0}: Read {1} DMA count is not valid.", iDMACntRead, dmaIndexChannelRead), DebLogIdentifierHost.NONE);
                            }
                            else
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FWSignalStream.ToString() + string.Format("DMA read {0}: Read {1} DMA count is not valid.", iDMACntRead, dmaIndexChannelRead), DebLogIdentifierHost.NONE);
                            }
                        }
                    }
                }
                else
                {
                    // Buffers of 268 bytes or fewer are dropped; they are reported only while
                    // logging is on.
                    if (m_LogEnabled)
                    {
                        string debugValue = FWAppObj.FWHost.ConvertBytesToString(chDataArr.RawByteArray.ToList()).Result;
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FWSignalStream.ToString() + string.Format("DMA read {0}: Read {1} having insufficient data bytes.", iDMACntRead, dmaIndexChannelRead) + debugValue, DebLogIdentifierHost.NONE);
                    }
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

        }

        /// <summary>
        /// Finds the first run of four 0xFF bytes that is followed by at least one more byte and
        /// returns the index of its first byte, or -1; iPatCnt becomes 4 on success. A run starting
        /// at index 10 gives 10. In a longer run the first four count, and a run of four that ends
        /// the list is not reported. Null or empty input returns -1.
        /// </summary>
        private int GetPatternIndex(List<byte> rawData, int startIndex, out int iPatCnt)
        {
            int iFindPattern = -1;
            iPatCnt = 0;
            try
            {
                int iPatternLength = 4;
                if (!(Null_Empty_Check_For_RawData(rawData)))
                {
                    int iPattern_Cnt = 0;
                    for (int i = startIndex; i < rawData.Count; i++)
                    {
                        if (rawData[i] == 0xFF)
                        {
                            if (iPattern_Cnt == iPatternLength)
                            {
                                iFindPattern = i - iPattern_Cnt;
                                iPatCnt = iPattern_Cnt;
                                break;
                            }
                            iPattern_Cnt++;
                        }
                        else
                        {
                            if (iPattern_Cnt == iPatternLength)
                            {
                                iFindPattern = i - iPattern_Cnt;
                                iPatCnt = iPattern_Cnt;
                                break;
                            }
                            iPattern_Cnt = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {

            }
            return iFindPattern;
        }

        /// <summary>
        /// Returns the noOfBytes bytes at startIndex and sets endIndex just past them, but only
        /// when Count - 1 &gt; startIndex + noOfBytes, so at least two bytes must follow them;
        /// otherwise it returns an empty list with endIndex unchanged, or null for null or empty
        /// input.
        /// </summary>
        private List<byte> GetTimeStampBytes(List<byte> rawData, int startIndex, int noOfBytes, out int endIndex)
        {
            List<byte> timeStampBytes = null;

            endIndex = startIndex;

            try
            {
                if (!((Null_Empty_Check_For_RawData(rawData))))
                {
                    timeStampBytes = new List<byte>();

                    if ((rawData.Count - 1) > (startIndex + noOfBytes))
                    {
                        endIndex = startIndex + noOfBytes;

                        timeStampBytes = rawData.GetRange(startIndex, noOfBytes);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {
            }

            return timeStampBytes;
        }

        /// <summary>
        /// Returns true, and logs, when rawData is null or has no elements; callers treat true as
        /// nothing to decode.
        /// </summary>
        private bool Null_Empty_Check_For_RawData(List<byte> rawData)
        {
            bool data_empty = false;
            // Null and empty check for rawData param and return errror if it is occured.
            try
            {
                if (rawData != null)
                {
                    if (rawData.Count == 0)
                    {
                        data_empty = true;
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + "rawData count is zero", DebLogIdentifierHost.NONE);
                    }
                }
                else
                {
                    data_empty = true;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + "rawData object is null", DebLogIdentifierHost.NONE);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return data_empty;
        }

        /// <summary>
        /// Returns the last of noOfBytes bytes starting at startIndex, which for one byte is that
        /// byte, and sets endIndex past them; returns -1 with endIndex unchanged under the same
        /// length rule as GetTimeStampBytes.
        /// </summary>
        private int GetChannelID(List<byte> rawData, int startIndex, int noOfBytes, out int endIndex)
        {
            int channelID = -1;

            endIndex = startIndex;

            try
            {
                if (!((Null_Empty_Check_For_RawData(rawData))))
                {
                    if ((rawData.Count - 1) > (startIndex + noOfBytes))
                    {
                        for (int i = startIndex; i < (startIndex + noOfBytes); i++)
                        {
                            channelID = rawData[i];
                            endIndex = i;
                        }
                        endIndex = endIndex + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {
            }

            return channelID;
        }

        /// <summary>
        /// Decodes the packet at the front of tempBuffer. It finds the preamble, reads the
        /// timestamp and channel byte, and when the open chunk already holds that channel it
        /// appends the open chunk's samples to per-channel .bin files, commits it and opens a new
        /// chunk at this packet's timestamp. The packet's samples are then appended to its channel
        /// and its bytes removed, with startIndex reset to 0. A chunk therefore covers one round of
        /// channels and carries the timestamp of the round's first packet.
        /// </summary>
        private void DecodeChunks(ref int startIndex, List<byte> tempBuffer, int iDmaCnt, int iChannelReadInd, AdcRawData adcRawData)
        {
            const int PREAMBLE_CNT_BYTES = 4;
            const int TIMESTAMP_CNT_BYTES = 7;
            const int SAMPLE_CNT_BYTES = 256;


            int startOfWaveformPktIndex = 0;

            // Get starting index of preamble.
            startIndex = GetPatternIndex(tempBuffer, startIndex, out startOfWaveformPktIndex);

            // Bytes in front of a preamble are reported for any packet after the first in the
            // buffer; for the first packet they are removed without a report.
            if ((iChannelReadInd != 0) && (startIndex > 0))
            {
                List<byte> bufferBuddy = tempBuffer.GetRange(0, startIndex);
                string debugValue = FWAppObj.FWHost.ConvertBytesToString(bufferBuddy).Result;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + string.Format(" DMA read {0}: Read {1} having invalid bytes.", iDMACntRead, iChannelReadInd) + debugValue, DebLogIdentifierHost.NONE);
            }

            // Only a preamble of exactly four bytes, as GetPatternIndex reports it, is decoded;
            // otherwise the whole remainder is logged and cleared.
            if ((startOfWaveformPktIndex == PREAMBLE_CNT_BYTES) && startIndex >= 0)
            {
                // Get Time Stamp bytes
                List<byte> timeStampBytes = GetTimeStampBytes(tempBuffer, (startIndex + startOfWaveformPktIndex), TIMESTAMP_CNT_BYTES, out startIndex);

                if (timeStampBytes != null && (timeStampBytes.Count > 0))
                {
                    // Seven bytes, low byte first: 0x40, 0x42, 0x0F and four zeros give 1000000
                    // ticks, 10 ms at 10 ns per tick.
                    long timeStamp = ConvertC2Gen2BytesToTimeStamp(timeStampBytes);

                    #region //Enter channel info to Decode Buffer
                    // The first packet after a reset, when the chunk has timestamp 0, opens a
                    // chunk at its own timestamp.
                    if (m_CurrentADCChunk == null)
                    {
                        m_CurrentADCChunk = new RTDataChunk(timeStamp, (int)(m_TicksPer100Samples / 100), iDmaCnt);
                    }
                    else if (m_CurrentADCChunk.TimeStamp == 0)
                    {
                        m_CurrentADCChunk = new RTDataChunk(timeStamp, (int)(m_TicksPer100Samples / 100), iDmaCnt);
                    }
                    #endregion End

                    int channelID = GetChannelID(tempBuffer, startIndex, 1, out startIndex);

                    // A channel already present means a new round has begun, so the open chunk is
                    // complete.
                    if (m_CurrentADCChunk.ChannelInfo.ContainsKey(channelID))
                    {

                        // Each channel's 16-bit samples are appended to Ch_<channel>.bin in the
                        // LSADCChannelData folder, low byte first, so these files grow across the
                        // whole capture.
                        foreach (KeyValuePair<int, RTChannelData> S in m_CurrentADCChunk.ChannelInfo)
                        {
                            string fileLoc = @FWAppObj.FWHost.LSADCChannelData + "\\Ch_" + S.Key + ".bin";
                            List<byte> dataToWrite = new List<byte>();
                            for (int i = 0; i < S.Value.Data.Count; i++)
                            {
                                dataToWrite.Add((byte)(S.Value.Data[i] & 0xFF));
                                dataToWrite.Add((byte)((S.Value.Data[i] >> 8) & 0xFF));
                            }


                            using (FileStream stream = new FileStream(fileLoc, FileMode.Append))
                            using (BinaryWriter writer = new BinaryWriter(stream))
                            {
                                writer.Write(dataToWrite.ToArray());
                            }
                        }
                        m_AdcDataStore.Add(m_CurrentADCChunk);
                        // The new chunk takes this packet's timestamp, and this packet's samples
                        // become its first ones below.
                        m_CurrentADCChunk = new RTDataChunk(timeStamp, (int)(m_TicksPer100Samples / 100), iDmaCnt);

                        bool isValidTimeStamps = true;
                        if (isValidTimeStamps)
                        {
                            long lastTimeStamp = m_AdcDataStore.Last().TimeStamp;
                            long currTimeStamp = m_CurrentADCChunk.TimeStamp;

                            // A timestamp below the last committed one is only logged; the chunk
                            // is kept.
                            if (currTimeStamp < lastTimeStamp)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, $"Previous Timestamp : {prevTimeStamp} , Current Timestamp : {currTimeStamp}", DebLogIdentifierHost.NONE);
                            }
                        }
                    }
                    // Takes 256 sample bytes, or fewer when the next preamble starts earlier, and
                    // moves startIndex past them.
                    List<byte> rawChannelSamples = GetSamplesForChunk(tempBuffer, startIndex, SAMPLE_CNT_BYTES, adcRawData, out startIndex);

                    if (rawChannelSamples != null && rawChannelSamples.Count > 0)
                    {
                        // Two bytes per sample, low byte first, with all 16 bits kept: 0x34 and
                        // 0x02 give 0x0234 = 564. A single trailing byte is used as a value by
                        // itself.
                        for (int i = 0; i < rawChannelSamples.Count; i = i + 2)
                        {
                            if (channelID != -1)
                            {
                                int adcValue = 0;

                                if ((rawChannelSamples.Count > (i + 1)))
                                {
                                    adcValue = (((rawChannelSamples[i + 1] & 0xFF) << 8) | (rawChannelSamples[i]));
                                }
                                else
                                {
                                    adcValue = (rawChannelSamples[i]);
                                }

                                if (m_CurrentADCChunk.ChannelInfo.ContainsKey(channelID))
                                {
                                    m_CurrentADCChunk.ChannelInfo[channelID].AddPoint((ushort)adcValue);
                                }
                                else
                                {
                                    m_CurrentADCChunk.AddChannel(channelID, (ushort)adcValue, SAMPLE_PER_MILLISECOND);
                                }
                            }
                        }
                        // Removing the consumed bytes lets the next call search from index 0
                        // again.
                        tempBuffer.RemoveRange(0, startIndex);
                        startIndex = 0;
                    }
                    else
                    {
                        // When too few bytes remain for the samples, the whole remainder, preamble
                        // included, moves to SBRawDataBuffer and tempBuffer is emptied, which ends
                        // the caller's loop.
                        if(tempBuffer.Count > 0)
                        {
                            SBRawDataBuffer.AddRange(tempBuffer);
                            tempBuffer.Clear();
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + string.Format("DMA read {0}: Read {1} remaining bytes is zero", iDMACntRead, iChannelReadInd), DebLogIdentifierHost.NONE);
                        }
                       
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + string.Format(" DMA read {0}: Read {1} Timestamp is invalid", iDMACntRead, iChannelReadInd), DebLogIdentifierHost.NONE);
                }
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + string.Format("DMA read {0}: Read {1} pattern not found", iDMACntRead, iChannelReadInd), DebLogIdentifierHost.NONE);
                tempBuffer.Clear();
            }
        }

        /// <summary>
        /// Returns the sample bytes of a packet from startIndex: 256 bytes, or up to an early
        /// preamble found by IsPatternFoundInBetweenSamples. They are returned, with endIndex set
        /// past them, only when at least two bytes follow them; otherwise an empty list tells
        /// DecodeChunks to carry the remainder to the next buffer.
        /// </summary>
        private List<byte> GetSamplesForChunk(List<byte> rawData, int startIndex, int iNSamplesInByte, AdcRawData adcRawData, out int endIndex)
        {
            List<byte> rawChannelSamples = null;

            endIndex = startIndex;

            try
            {
                if (!((Null_Empty_Check_For_RawData(rawData))))
                {
                    rawChannelSamples = new List<byte>();
                    int iSampleStart = 0;

                    if (!IsPatternFoundInBetweenSamples(rawData, startIndex, adcRawData, ref iSampleStart))
                    {
                        iSampleStart = startIndex + iNSamplesInByte;
                    }

                    if ((rawData.Count - 1) > (iSampleStart))
                    {
                        endIndex = iSampleStart;

                        rawChannelSamples = rawData.GetRange(startIndex, iSampleStart - startIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {
            }

            return rawChannelSamples;
        }

        /// <summary>
        /// True when a four-byte 0xFF preamble starts exactly 256 bytes after startIndex, meaning a
        /// full packet of samples lies in between. The window is cut at the list end, and the list
        /// must extend beyond startIndex + 256.
        /// </summary>
        private bool IsSampleCountIsValid(List<byte> rawData, int startIndex)
        {
            bool isSampleCountIsValid = false;
            int iSampleCnt = 256;
            int iPatternLength = 4;
            int iPattern_Cnt = 0;

            try
            {
                int Dataptr = startIndex + iSampleCnt;
                int ptchStart = Dataptr + iPatternLength;
                if ((rawData.Count - 1) > Dataptr)
                {


                    if ((rawData.Count - 1) < ptchStart)
                    {
                        ptchStart = rawData.Count;
                    }

                    for (int i1 = Dataptr; i1 < ptchStart; i1++)
                    {

                        if (rawData[i1] == 0xFF)
                        {
                            iPattern_Cnt++;
                            if (iPattern_Cnt == iPatternLength)
                            {
                                isSampleCountIsValid = true;
                                break;
                            }
                        }
                        else
                        {
                            iPattern_Cnt = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {

            }

            return isSampleCountIsValid;
        }

        /// <summary>
        /// This function will give the location in the raw data where the pattern in found.
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="startIndex"></param>
        /// <param name="validDataEndIndex"></param>
        /// <returns></returns>
        private bool IsPatternFoundInBetweenSamples(List<byte> rawData, int startIndex, AdcRawData adcRawData, ref int validDataEndIndex)
        {
            bool isSampleCountIsValid = false;

            try
            {
                int iPatternEnd = 0;
                int iPattern_Cnt = 0;
                int iSampleCnt = 256;
                int iPatternLength = 4;
                int iSampleStart = 0;
                int iPatternStart = 0;

                // A full 256-byte packet returns false, which leaves the caller on its 256-byte
                // default. Otherwise the method looks for a preamble within the next 516 bytes,
                // that is 256 + 256 + 4.
                if (IsSampleCountIsValid(rawData, startIndex))
                {
                    iSampleStart = startIndex + iSampleCnt;

                    iPatternStart = iSampleStart + iPatternLength;
                }
                else
                {
                    iSampleStart = startIndex;

                    iPatternStart = iSampleStart + iSampleCnt + iSampleCnt + iPatternLength;

                    if (((rawData.Count - 1) > iSampleStart))
                    {
                        if ((rawData.Count - 1) < iPatternStart)
                        {
                            iPatternStart = rawData.Count;
                        }

                        // Only a run of exactly four 0xFF bytes followed by another byte counts; a
                        // longer run resets the count at its first non-0xFF byte.
                        for (int i1 = iSampleStart; i1 < iPatternStart; i1++)
                        {

                            if (rawData[i1] == 0xFF)
                            {
                                iPattern_Cnt++;
                            }
                            else
                            {
                                if (iPattern_Cnt == iPatternLength)
                                {
                                    iPatternEnd = i1 - iPattern_Cnt;

                                    break;
                                }
                                iPattern_Cnt = 0;
                            }
                        }

                        if (iPatternEnd > 0 && iPattern_Cnt == iPatternLength)
                        {
                            // The previous and present buffers are each dumped once per Gen2
                            // buffer, however many short packets it holds.
                            if (!isPrevBufferPrinted)
                            {
                                string debugValue = FWAppObj.FWHost.GetCurrentDateAndTime();
                                debugValue += ": " + string.Format("DMA read {0}: PrevBuffer.", iDMACntRead) + FWAppObj.FWHost.ConvertBytesToString(prevBuffer, 500).Result;
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + debugValue, DebLogIdentifierHost.NONE);
                                isPrevBufferPrinted = true;
                            }

                            if (!isPresBufferPrinted)
                            {
                                string debugValue = FWAppObj.FWHost.GetCurrentDateAndTime();
                                debugValue += ": " + string.Format("DMA read {0}: PresBuffer.", iDMACntRead) + FWAppObj.FWHost.ConvertBytesToString(adcRawData.RawByteArray.ToList(), 500).Result;
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ErrorConstantEnum.CriticalError_FPSignalStream.ToString() + debugValue, DebLogIdentifierHost.NONE);
                                isPresBufferPrinted = true;
                            }

                            // The packet's samples end where the early preamble begins.
                            validDataEndIndex = iPatternEnd;
                            isSampleCountIsValid = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {

            }

            return isSampleCountIsValid;
        }

        /// <summary>
        /// Builds a timestamp from seven bytes, low byte first, giving up to 56 bits; fewer than
        /// seven bytes or null give 0.
        /// </summary>
        private long ConvertC2Gen2BytesToTimeStamp(List<byte> timeStampInByte)
        {
            long timeStamp = 0;
            try
            {
                if (timeStampInByte != null && (timeStampInByte.Count > 6))
                {
                    timeStamp = timeStampInByte[0];
                    timeStamp |= ((timeStampInByte[1] & 0xFFL) << 8);
                    timeStamp |= ((timeStampInByte[2] & 0xFFL) << 16);
                    timeStamp |= ((timeStampInByte[3] & 0xFFL) << 24);
                    timeStamp |= ((timeStampInByte[4] & 0xFFL) << 32);
                    timeStamp |= ((timeStampInByte[5] & 0xFFL) << 40);
                    timeStamp |= ((timeStampInByte[6] & 0xFFL) << 48);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally
            {
            }
            return timeStamp;
        }

        /// <summary>
        /// To convert C2 Gen 2 channel Enumration to C2 channel Enumeration
        /// </summary>
        public int Convert_C2Gen2_LSADC_Channel_To_LSADC_Channel(int c2Gen2LSADCChannelId)
        {
            // Maps a Gen2 channel number to the C2 channel with the same enum name and returns
            // that channel's number, or -1 when no C2 name matches.
            int convertedC2Gen2Channel = -1;
            try
            {
                C2Gen2_LSADC_Channel c2Gen2Channel = c2Gen2LSADCChannelId.IntToGen2ChannelEnumCached();
                LSADC_Channel c2Channel = LSADC_Channel.NONE;

                string[] arrLSADCChannel = FWAppObj.FWHost.GetGen1ChannelEnumNames(typeof(LSADC_Channel).Name, c2Channel);

                foreach (string c2GenChannelName in arrLSADCChannel)
                {
                    string c2Gen2ChannelName = c2Gen2Channel.EnumToStringCached();

                    // Names are compared exactly, case included.
                    if (c2GenChannelName.Equals(c2Gen2ChannelName))
                    {
                        LSADC_Channel tempChannel = c2GenChannelName.StringToGen1ChannelEnumCached();

                        if (tempChannel == LSADC_Channel.PORTA_EXT_VBUS_SENSE_VOLTAGE)  // There is no PORTA_EXT_VBUS_SENSE_VOLTAGE in C2 so set it as PORTA_VBUS_VOLTAGE
                        {
                            tempChannel = LSADC_Channel.PORTA_VBUS_VOLTAGE;
                        }
                        else if (tempChannel == LSADC_Channel.PORTB_EXT_VBUS_SENSE_VOLTAGE) // There is no PORTB_EXT_VBUS_SENSE_VOLTAGE in C2 so set it as PortB_VBUS_VOLTAGE
                        {
                            tempChannel = LSADC_Channel.PortB_VBUS_VOLTAGE;
                        }
                        convertedC2Gen2Channel = tempChannel.EnumToIntCached();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ErrorConstantEnum.CriticalError_SWSignalStream.ToString() + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            finally { }

            return convertedC2Gen2Channel;
        }

        /// <summary>
        /// Decodes QD buffers. After the 16-byte header the data is a run of 12-byte records: an
        /// eight-byte timestamp, low byte first, then two samples in the two-byte
        /// channel-and-12-bit layout. Each record becomes its own chunk appended to m_QDDataStore.
        /// </summary>
        private void DecodeQdData(AdcRawData chDataArr)
        {
            m_DMAReadCount++;
            if (chDataArr.Count > 4)
            {
                byte[] lsadcRawData = chDataArr.RawByteArray;

                // Unlike the LSADC decoders, the length is taken from bytes 0 and 1.
                int iBufferLen = lsadcRawData[0];
                iBufferLen |= (lsadcRawData[1] << 8);

                if (iBufferLen > 0)
                {
                    // A length greater than the bytes received is logged and clamped to the
                    // received count.
                    if (iBufferLen > chDataArr.Count)
                    {
                        string logMsg = "Invalid Valid Bytes Count : " + iBufferLen.ToString() + " Bytes";
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "Error in DecodeQDdata -> " + logMsg, DebLogIdentifierHost.NONE);
                        iBufferLen = chDataArr.Count;
                    }

                    // The fragment count carried from the previous buffer widens the bound. With a
                    // length of 48 and no fragment the bound is 52, so records start at 16, 28 and
                    // 40.
                    int nextChannelByteIndex = LSADC_BUF_LEN_HDR + iBufferLen + m_QdTimestampFragmentByteCount;
                    //Timestamp---8 bytes

                    for (int iByteIndex = LSADC_BUF_LEN_HDR; iByteIndex < (nextChannelByteIndex - 12); iByteIndex += 12)//12 bytes per pack
                    {
                        // A record that runs past the array end is not decoded; its overflow
                        // becomes the fragment count for the next buffer.
                        if ((iByteIndex + 12) <= lsadcRawData.Length)
                        {
                            m_QdTimestampFragmentByteCount = 0;
                            long lTimeStamp = (long)lsadcRawData[iByteIndex + 7] << 56 | (long)lsadcRawData[iByteIndex + 6] << 48 | (long)lsadcRawData[iByteIndex + 5] << 40 | (long)lsadcRawData[iByteIndex + 4] << 32
                                             | (long)lsadcRawData[iByteIndex + 3] << 24 | (long)lsadcRawData[iByteIndex + 2] << 16 | (long)lsadcRawData[iByteIndex + 1] << 8 | lsadcRawData[iByteIndex];
                            // Bytes 8-9 and 10-11 each hold the channel in the high nibble of the
                            // second byte and a 12-bit value; 0x34, 0x21 give channel 2, value
                            // 308.
                            int dataChannel1 = lsadcRawData[iByteIndex + 9] >> 4;
                            int dataOut1 = ((lsadcRawData[iByteIndex + 9] & 0xF) << 8) | lsadcRawData[iByteIndex + 8];
                            int dataChannel2 = lsadcRawData[iByteIndex + 11] >> 4;
                            int dataOut2 = ((lsadcRawData[iByteIndex + 11] & 0xF) << 8) | lsadcRawData[iByteIndex + 10];
                            RTDataChunk m_CurrentQdChunk = new RTDataChunk(lTimeStamp, 0, iBufferLen);
                            m_CurrentQdChunk.AddChannel(dataChannel1, (ushort)dataOut1, SAMPLE_PER_MILLISECOND);
                            // Two samples for the same channel end up in one list in record order.
                            if (m_CurrentQdChunk.ChannelInfo.ContainsKey(dataChannel2))
                            {
                                m_CurrentQdChunk.ChannelInfo[dataChannel2].AddPoint((ushort)dataOut2);
                            }
                            else
                            {
                                m_CurrentQdChunk.AddChannel(dataChannel2, (ushort)dataOut2, SAMPLE_PER_MILLISECOND);
                            }
                            m_QDDataStore.Add(m_CurrentQdChunk);
                            if (m_LogEnabled)
                            {
                                if (m_CurrentQdChunk.TimeStamp < 0)
                                {
                                    Debug.WriteLine("This is should not happen");
                                }
                                if (m_DebugData.ContainsKey(m_CurrentQdChunk.TimeStamp))
                                {
                                    Debug.WriteLine("Logic Error3 - Dbugging QD Data Pakt");//Aplication Debug Purpose
                                }
                                else
                                {
                                    m_DebugData.Add(m_CurrentQdChunk.TimeStamp, new DebugData(m_CurrentQdChunk.TimeStamp, m_CurrentQdChunk));
                                }
                            }
                        }
                        else
                        {
                            m_QdTimestampFragmentByteCount = iByteIndex + 12 - lsadcRawData.Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes errorLog followed by debugLog to the host's status log.
        /// </summary>
        private void DisplayMessage(string errorLog, int errorOccCount, string debugLog)
        {
            string strMsgBoxText = errorLog
                     + "Please report this to Contoso Instruments (support@contoso.example) along with test report and the log file ("
                     + FWAppObj.FWHost.AppDataFolder + "AppData\\DebugLogger.log). You may continue to use this controller, Contoso will report back if any action is required.";

            debugLog = errorLog + debugLog;

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, debugLog, DebLogIdentifierHost.NONE);
        }
        #endregion

        #region Validations
        /// <summary>
        /// Self-diagnosis check of a C2 buffer header: bytes 0-1 are read as a valid-byte count,
        /// byte 2 as a read index and byte 3 as an overflow count. It logs a zero read index, a
        /// count that does not fit the array, an all-zero word at the count position and any
        /// overflow; nothing is changed.
        /// </summary>
        private void ValidateHeader(byte[] readBytes)
        {
            int iNumChBytes = readBytes[0];
            iNumChBytes |= readBytes[1] << 8;
            int iRdIndex = readBytes[2];
            int iOverflowCount = readBytes[3];

            if (iRdIndex == 0)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, $"DMA index set to zero in dma read number {m_DMAReadCount}", DebLogIdentifierHost.NONE);
            }
            // For a count inside the array, the word ending at that index is checked: a zero
            // channel nibble together with a zero 12-bit value is logged as no data at the chunk
            // end.
            if (iNumChBytes > 0 && iNumChBytes < readBytes.Length)
            {
                int firstDataLastValue = readBytes[iNumChBytes] >> 4;
                int secondDataLastValue = ((readBytes[iNumChBytes] & 0xF) << 8) | readBytes[iNumChBytes - 1];
                if (firstDataLastValue == 0 && secondDataLastValue == 0)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Header Issue :: No Data present at the end of the chunk in DMA Read number {0} \n Raw Bytes : {1}", m_DMAReadCount, string.Join(",", readBytes)), DebLogIdentifierHost.NONE);
                }
            }
            else if (iNumChBytes != 0)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Header Issue :: Invalid DMA read size, Valid byte count in header {0}, Number of bytes received {1} \n Raw Bytes : {2}", m_DMAReadCount, readBytes.Length, string.Join(",", readBytes)), DebLogIdentifierHost.NONE);
            }
            if (iOverflowCount > 0)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Header Issue ::DMA Overflow indicated in DMA read count {0}, Overflow count {1}", m_DmaReadCount, iOverflowCount), DebLogIdentifierHost.NONE);
            }

        }

        /// <summary>
        /// Compares a newly closed C2 chunk with the last committed one. The first increasing pair
        /// fixes m_ExpectedTimeStampDiffrence; each later pair is logged when its step differs,
        /// when a channel holds more than 5 samples beyond what the step allows, or when the
        /// chunk's channels and the keys of m_DictBrivatraWmfSignalData disagree.
        /// </summary>
        private void ValidateChunkDataAndTimeStampInterval(RTDataChunk currentChunk, RTDataChunk previousChunk)
        {
            if (m_ExpectedTimeStampDiffrence == 0)
            {
                if (currentChunk.TimeStamp > previousChunk.TimeStamp)
                    m_ExpectedTimeStampDiffrence = currentChunk.TimeStamp - previousChunk.TimeStamp;
                else
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Issue :: Current time stamp - {0}, less than previous time stamp {1}.", currentChunk.TimeStamp, previousChunk.TimeStamp), DebLogIdentifierHost.NONE);
            }
            else
            {
                long timeStampDiffrence = currentChunk.TimeStamp - previousChunk.TimeStamp;
                if (m_ExpectedTimeStampDiffrence != timeStampDiffrence)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Issue :: Diffrence between current and previous timestamp [{0}] deviating from expected value [{1}] in DMA read count {2}.", timeStampDiffrence, m_ExpectedTimeStampDiffrence, m_DMAReadCount), DebLogIdentifierHost.NONE);
                }

                // Expected count is step * 100 / TicksPer100Samples: a step of 640100 ticks with
                // TicksPer100Samples at 640100 expects 100 samples.
                int expectedSampleCount = (int)((timeStampDiffrence * 100) / TicksPer100Samples);

                foreach (int channelId in currentChunk.ChannelInfo.Keys)
                {
                    int sampleCount = currentChunk.ChannelInfo[channelId].Data.Count;
                    // Only excess counts are reported; fewer samples than expected pass.
                    if ((sampleCount - expectedSampleCount) > 5)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Issue :: Invalid number of samples {0} detected for channel {1} in chunk with timestamp {2}, Expected sample count to be {3}", sampleCount, channelId, currentChunk.TimeStamp, expectedSampleCount), DebLogIdentifierHost.NONE);
                    }
                    if (!m_DictBrivatraWmfSignalData.Keys.Contains(channelId))
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Issue :: Invalid channel number {0} detected in DMA read data, Contains  {1} samples", channelId, sampleCount), DebLogIdentifierHost.NONE);
                    }
                }
                foreach (int channelId in m_DictBrivatraWmfSignalData.Keys)
                {
                    if (!currentChunk.ChannelInfo.Keys.Contains(channelId))
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, string.Format("DMA Read Issue :: Configrued channel number {0}, not detected in chunk with timestamp {1}", channelId, currentChunk.TimeStamp), DebLogIdentifierHost.NONE);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Measurement related Data Manipulations
        /// <summary>
        /// Finds the start and stop ticks of a transition on channel 3 near ReqTime. The before and
        /// after levels are 10 ms averages, one starting 50 ms before ReqTime and one 5 ms after
        /// ReqTime + timeinterval, and the edge is rising when the later level is higher. The start
        /// is the first tick after ReqTime that passes the before level plus 0.5 and the stop the
        /// first that passes the after level minus 0.5, both searched over timeinterval; either is
        /// 0 when not found.
        /// </summary>
        public void GetSlewRateTiming(double ReqTime, double timeinterval, out double startTiming, out double stopTiming, out bool IsRising)
        {
            startTiming = 0;
            stopTiming = 0;
            IsRising = false;

            try
            {
                double dPrevVolt = GetAverageValue(3, ReqTime - 0.05, 0.01, true);
                double dnextVolt = GetAverageValue(3, ReqTime + timeinterval + 0.005, 0.01, true);

                if (dPrevVolt < dnextVolt)
                {
                    IsRising = true;
                }
                else
                {
                    IsRising = false;
                }

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "dPrevVolt :" + dPrevVolt.ToString() + ",dnextVolt :" + dnextVolt.ToString() + ",IsFalling : " + IsRising.ToString(), DebLogIdentifierHost.NONE);

                startTiming = GetClockTickForValue(3, ReqTime, timeinterval, (dPrevVolt + 0.5), IsRising);
                stopTiming = GetClockTickForValue(3, ReqTime, timeinterval, (dnextVolt - 0.5), IsRising);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "startTiming :" + startTiming.ToString() + ",stopTiming:" + stopTiming.ToString(), DebLogIdentifierHost.NONE);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GetSlewRateTiming -->>" + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        #region Data access API

        /// <summary>
        /// Returns the decoded samples of every chunk whose timestamp lies strictly between start
        /// and start + interval; a chunk that begins before the start tick contributes nothing even
        /// if it covers it. A zero start or interval is replaced by the first timestamp or the span
        /// to the last one, and the loop stops at the first chunk past the stop tick.
        /// </summary>
        public List<double> GetSamples(int channelNumber, double startTime, double timeIntervalInSeconds)
        {
            List<double> channelVoltages = new List<double>();

            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);

            if (startClockTick == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    startClockTick = m_AdcDataStore.First().TimeStamp;
            }
            if (clockTickInterval == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    clockTickInterval = m_AdcDataStore.Last().TimeStamp - startClockTick;
            }


            long stopClockTick = startClockTick + clockTickInterval;

            foreach (RTDataChunk item in m_AdcDataStore)
            {
                if (item.ChannelInfo.ContainsKey(channelNumber))
                {
                    if (item.TimeStamp > startClockTick && item.TimeStamp < stopClockTick)
                        channelVoltages.AddRange(Decode12BitADCValue(channelNumber, item.ChannelInfo[(channelNumber)].Data, true));
                }
                if (item.TimeStamp > stopClockTick)
                {
                    break; //added break statement to speed up
                }
            }
            return channelVoltages;
        }

        /// <summary>
        /// Collects QD chunks that hold the channel and have a timestamp in [start, stop], both
        /// ends included, and reports the decoded first sample of the first and last of them as V1
        /// and V2. IsRising compares the two and stays true when fewer than two chunks match.
        /// </summary>
        public List<RTDataChunk> TakeAllQDSamples_WithinTime(int channelNumber, long startClockTick, long stopClockTick, out bool IsRising, out double V1_Voltage, out double V2_Voltage)
        {
            IsRising = true;
            List<RTDataChunk> Qdtempstore_withInRange = new List<RTDataChunk>();
            List<double> GetQDValue = new List<double>();
            V1_Voltage = 0;
            V2_Voltage = 0;
            try
            {
                RTDataChunk qddata = null;

                for (int index = 0; index < m_QDDataStore.Count; index++)
                {
                    qddata = m_QDDataStore[index] as RTDataChunk;

                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        Qdtempstore_withInRange.Add(qddata);
                        double val = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        GetQDValue.Add(val);
                    }
                }

                int itotalSampleCount = GetQDValue.Count;
                if (itotalSampleCount >= 2)
                {
                    V1_Voltage = GetQDValue[0];
                    V2_Voltage = GetQDValue[itotalSampleCount - 1];
                    if (V1_Voltage < V2_Voltage)
                    {
                        IsRising = true;
                    }
                    else
                    {
                        IsRising = false;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "RTDataManager -->> TakeAllQDSamples_WithinTime -->> " + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return Qdtempstore_withInRange;
        }

        /// <summary>
        /// Keeps the chunks whose decoded first sample lies more than 0.4 inside both ends of the
        /// V1-V2 swing; for a rising edge from 0 to 5 that is 0.4 &lt; v &lt; 4.6. The last chunk
        /// of the list is not examined. On a rising edge, null is returned when more than two
        /// chunks were examined and the last minus the first value is under 2, which GetSlewRate
        /// reports as -1.
        /// </summary>
        public List<RTDataChunk> TakeAllQDSamples_WithinVoltage(int channelNumber, List<RTDataChunk> Qdtempstore_withInRange, double V1_Voltage, double V2_Voltage, bool IsRising = true)
        {
            List<RTDataChunk> Qdtempstore_withInRangeVoltage = new List<RTDataChunk>();
            List<double> GetQDValue = new List<double>();
            try
            {
                if (IsRising) //Rising Edge - Start
                {
                    for (int index = 0; index < Qdtempstore_withInRange.Count - 1; index++)
                    {
                        RTDataChunk qddata = Qdtempstore_withInRange[index] as RTDataChunk;
                        double val = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        GetQDValue.Add(val);
                        double itemTime = GetTimeForTicks(qddata.TimeStamp);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Sample Count _ By Voltage  :" + Qdtempstore_withInRange.Count.ToString() + ",Value : " + val.ToString() + ",Time : " + itemTime.ToString(), DebLogIdentifierHost.NONE);
                        if (val > (V1_Voltage + 0.4) && val < (V2_Voltage - 0.4)) //check voltage number boundary condition.
                        {
                            Qdtempstore_withInRangeVoltage.Add(Qdtempstore_withInRange[index]);
                        }
                    }
                }
                else//Falling Edge - Start
                {
                    for (int index = 0; index < Qdtempstore_withInRange.Count - 1; index++)
                    {
                        RTDataChunk qddata = Qdtempstore_withInRange[index] as RTDataChunk;
                        double val = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double itemTime = GetTimeForTicks(qddata.TimeStamp);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Sample Count _ By Voltage  :" + Qdtempstore_withInRange.Count.ToString() + ",Value : " + val.ToString() + ",Time : " + itemTime.ToString(), DebLogIdentifierHost.NONE);
                        if (val < (V1_Voltage - 0.4) && val > (V2_Voltage + 0.4))
                        {
                            Qdtempstore_withInRangeVoltage.Add(Qdtempstore_withInRange[index]);
                        }
                    }
                }
                if (GetQDValue.Count > 2)
                {
                    double VDiff = GetQDValue[GetQDValue.Count - 1] - GetQDValue[0];
                    if (VDiff < 2)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "VDiff : " + VDiff.ToString(), DebLogIdentifierHost.NONE);
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "RTDataManager -->> TakeAllQDSamples_WithinVoltage -->> " + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return Qdtempstore_withInRangeVoltage;
        }

        /// <summary>
        /// Returns the slew between the first and last chunk of the list: the absolute value change
        /// divided by their time gap in milliseconds, so 4 over 2 ms gives 2. Pairwise slews of
        /// in-window chunks, each against the next chunk holding the channel, only set minSlewRate
        /// and maxSlewRate, which stay at Double.MaxValue and Double.MinValue when no pair is
        /// taken. An empty list ends in the catch block and returns 0.
        /// </summary>
        public double GetSlewRate(int channelNumber, long startClockTick, long timeInterval, List<RTDataChunk> RTDataChunkList, out double minSlewRate, out double maxSlewRate)
        {
            double slewRate = 0;
            minSlewRate = Double.MaxValue;
            maxSlewRate = Double.MinValue;

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "RTDataChunkList Count : " + RTDataChunkList.Count.ToString(), DebLogIdentifierHost.NONE);
            try
            {
                int slewRateCount = 0;
                int RTDataChunkListLastCount = RTDataChunkList.Count - 1;
                int start = 0;
                double tempSlewRate = 0;

                long stopClockTick = startClockTick + timeInterval;

                if (RTDataChunkList.Count > RTDataChunkListLastCount)
                {
                    RTDataChunk currentQDsampleData = null;
                    RTDataChunk previousQDsampleData = null;

                    currentQDsampleData = RTDataChunkList[slewRateCount] as RTDataChunk;
                    previousQDsampleData = RTDataChunkList[RTDataChunkListLastCount] as RTDataChunk;

                    double currentSampleValue = Decode12BitADCValue(channelNumber, (int)currentQDsampleData.ChannelInfo[channelNumber].Data.First());
                    double previousSampleValue = Decode12BitADCValue(channelNumber, (int)previousQDsampleData.ChannelInfo[channelNumber].Data.First());

                    double diffBetweenTwoSamples = Math.Abs(previousSampleValue - currentSampleValue);

                    double currentSampleTime = GetTimeForTicks(currentQDsampleData.TimeStamp);
                    double previousSampleTime = GetTimeForTicks(previousQDsampleData.TimeStamp);

                    double samplingGap = (Math.Abs(previousSampleTime - currentSampleTime) * 1000);

                    slewRate = diffBetweenTwoSamples / samplingGap;

                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "RTDataChunkList_ Count : " + RTDataChunkList.Count.ToString() + " ,start : " + slewRateCount.ToString() + ",End : " + RTDataChunkListLastCount.ToString() + ",Time Diff : " + samplingGap.ToString() + ", Voltage Diff :" + diffBetweenTwoSamples.ToString() + ",currentSampleValue :" + currentSampleValue.ToString() + ",nextSampleValue : " + previousSampleValue.ToString() + ", CurrentSampleTime :" +
                                                currentSampleTime.ToString() + " nextSampleTime : " + previousSampleTime.ToString() + "slewRate :" + slewRate.ToString(), DebLogIdentifierHost.NONE);
                }

                for (int index = 0; index < RTDataChunkList.Count - 1; index++)
                {
                    RTDataChunk qddata = RTDataChunkList[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        int next = index;
                        RTDataChunk sampleData;

                        do
                        {
                            next = next + 1;
                            sampleData = RTDataChunkList[next] as RTDataChunk;
                        }
                        while (!RTDataChunkList[next].ChannelInfo.ContainsKey(channelNumber));

                        double nextSampleValue = Decode12BitADCValue(channelNumber, (int)sampleData.ChannelInfo[channelNumber].Data.First());
                        double nextSampleTime = GetTimeForTicks(sampleData.TimeStamp);

                        double currentSampleValue = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double currentSampleTime = GetTimeForTicks(qddata.TimeStamp);

                        double currSlewRate = (Math.Abs(currentSampleValue - nextSampleValue) / ((nextSampleTime - currentSampleTime) * 1000));

                        tempSlewRate = tempSlewRate + currSlewRate;

                        minSlewRate = Math.Min(minSlewRate, currSlewRate);
                        maxSlewRate = Math.Max(maxSlewRate, currSlewRate);
                        start++;
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, ":: Count " + (index + 1).ToString() + " ,currentSampleValue : " + currentSampleValue.ToString() + ",nextSampleValue : " + nextSampleValue.ToString() + ", currentSampleTime : " + currentSampleTime.ToString() + " , nextSampleTime : " + nextSampleTime.ToString() + " ,currSlewRate : " + currSlewRate.ToString(), DebLogIdentifierHost.NONE);
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                slewRate = 0;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, " RTDataManager -->>  GetSlewRate() -->> " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            return slewRate;
        }

        /// <summary>
        /// Time-based entry point: seconds become ticks, QD chunks are picked by time and then by
        /// voltage, and the remaining chunks go to the list overload. A return of -1 means the
        /// voltage step found a rising swing under 2.
        /// </summary>
        public double GetSlewRate(int channelNumber, double startTime, double timeIntervalInSeconds, out double minSlewRate, out double maxSlewRate)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "StartTime : " + startTime.ToString() + ",timeIntervalInSeconds " + timeIntervalInSeconds.ToString(), DebLogIdentifierHost.NONE);

            bool Edgeslope = false;

            minSlewRate = 0;
            maxSlewRate = 0;
            long startClockTick = GetTicksForTime(startTime);
            long timeInterval = GetTicksForTime(timeIntervalInSeconds);

            long stopClockTick = startClockTick + timeInterval;

            double V1_Voltage = 0;
            double V2_Voltage = 0;

            List<RTDataChunk> Qdtempstore_withInRange = new List<RTDataChunk>();
            List<RTDataChunk> Qdtempstore_withInRangeVoltage = new List<RTDataChunk>();

            // TakeAllQDSamples_WithinTime supplies the edge direction and the two end values that
            // the voltage step filters with.
            Qdtempstore_withInRange = TakeAllQDSamples_WithinTime(channelNumber, startClockTick, stopClockTick, out Edgeslope, out V1_Voltage, out V2_Voltage);
            Qdtempstore_withInRangeVoltage = TakeAllQDSamples_WithinVoltage(channelNumber, Qdtempstore_withInRange, V1_Voltage, V2_Voltage, Edgeslope);

            if (Qdtempstore_withInRangeVoltage == null)
            {
                return -1;
            }

            double slewRate = GetSlewRate(channelNumber, startClockTick, timeInterval, Qdtempstore_withInRangeVoltage, out minSlewRate, out maxSlewRate);

            return slewRate;
        }

        /// <summary>
        /// With five or more QD chunks in the store, Convert.ToInt32 rounds Count * 0.9 below Count
        /// and the first branch returns: among in-window chunks holding the channel it takes the
        /// ones at 40% and 60% of their count and divides the value change in thousandths by the
        /// time gap in millionths of a second. With fewer chunks, pairwise slews are collected and
        /// averaged instead.
        /// </summary>
        public double GetSlewRate_(int channelNumber, long startClockTick, long timeInterval, out double minSlewRate, out double maxSlewRate)
        {
            double slewRate = 0;
            minSlewRate = Double.MaxValue;
            maxSlewRate = Double.MinValue;
            try
            {
                long stopClockTick = startClockTick + timeInterval;

                int slewRateCount = 0;
                double tempSlewRate = 0;

                List<double> slewRatelist = new List<double>();

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SlewRate Check :: m_QDDataStore- Count :" + m_QDDataStore.Count.ToString(), DebLogIdentifierHost.NONE);

                int start = Convert.ToInt32(m_QDDataStore.Count * 0.1);
                int end = Convert.ToInt32(m_QDDataStore.Count * 0.9);

                if (m_QDDataStore.Count > end)
                {
                    RTDataChunk qddata = null;
                    RTDataChunk previousqddata = null;
                    List<RTDataChunk> tempQdStore = new List<RTDataChunk>();
                    for (int index = 0; index < m_QDDataStore.Count; index++)
                    {
                        qddata = m_QDDataStore[index] as RTDataChunk;

                        if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                        {
                            tempQdStore.Add(qddata);
                        }
                    }
                    // Convert.ToInt32 rounds to the nearest integer with halves to even: 10
                    // in-window chunks give indexes 4 and 6. No chunk in the window makes the
                    // indexing throw, and the method returns 0.
                    start = Convert.ToInt32(tempQdStore.Count * 0.4);
                    end = Convert.ToInt32(tempQdStore.Count * 0.6);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SlewRate Check :: QdTempStore- Count :" + tempQdStore.Count.ToString() + " StartTime :" + startClockTick.ToString() + " StopTime : " + stopClockTick.ToString() + " TimeInterval :" + timeInterval.ToString() + " start : " + start.ToString() + " end :" + end.ToString(), DebLogIdentifierHost.NONE);
                    qddata = tempQdStore[start] as RTDataChunk;
                    previousqddata = tempQdStore[end] as RTDataChunk;

                    double val1 = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                    double val2 = Decode12BitADCValue(channelNumber, (int)previousqddata.ChannelInfo[channelNumber].Data.First());

                    // A change of 0.5 over 100 microseconds gives 500 / 100 = 5.
                    double diffInVoltage = Math.Abs(val2 - val1) * 1000;
                    double currentTime = GetTimeForTicks(qddata.TimeStamp);
                    double previousTime = GetTimeForTicks(previousqddata.TimeStamp);
                    double timeOut = Math.Abs(previousTime - currentTime) * 1000000;
                    slewRate = diffInVoltage / timeOut;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Final Validation    ::  CurrentSampleValue : " + val1.ToString() + " NextSampleValue : " + val2.ToString() + " CurrentSampleTime : " + currentTime.ToString() + " NextSampleTime : " + previousTime.ToString() + " Time Difference : " + ((previousTime - currentTime) * 1000).ToString() + " ValueDifferece " + (val1 - val2).ToString() + " CurrentSlew : " + slewRate.ToString(), DebLogIdentifierHost.NONE);
                    return slewRate;
                }

                for (int index = 0; index < m_QDDataStore.Count - 1; index++)
                {
                    RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        int next = index;
                        RTDataChunk sampleData;

                        do
                        {
                            next = next + 1;
                            sampleData = m_QDDataStore[next] as RTDataChunk;
                        }
                        while (!m_QDDataStore[next].ChannelInfo.ContainsKey(channelNumber));


                        double nextSampleValue = Decode12BitADCValue(channelNumber, (int)sampleData.ChannelInfo[channelNumber].Data.First());
                        double nextSampleTime = GetTimeForTicks(sampleData.TimeStamp);

                        double currentSampleValue = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double currentSampleTime = GetTimeForTicks(qddata.TimeStamp);

                        double currSlewRate = (Math.Abs(currentSampleValue - nextSampleValue) / ((nextSampleTime - currentSampleTime) * 1000));

                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "OLD_Validation ::  CurrentSampleValue : " + currentSampleValue.ToString() + " NextSampleValue : " + nextSampleValue.ToString() + " CurrentSampleTime : " + currentSampleTime.ToString() + " NextSampleTime : " + nextSampleTime.ToString() + " Time Difference : " + ((nextSampleTime - currentSampleTime) * 1000).ToString() + " ValueDifferece " + (currentSampleValue - nextSampleValue).ToString() + " CurrentSlew : " + currSlewRate.ToString(), DebLogIdentifierHost.NONE);
                        slewRatelist.Add(currSlewRate);
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }

                // With more than five slews about 10% is cut from each end before averaging: 20
                // slews give percent 2, and indexes 3 to 17 are summed. With five or fewer, the
                // start and end values computed earlier from the store count are used.
                if (slewRatelist.Count > 0)
                {
                    if (slewRatelist.Count <= 5)
                    {

                    }
                    else
                    {
                        int percent = Convert.ToInt32(slewRatelist.Count * 0.1);
                        start = percent + 1;
                        end = percent;
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Start : " + start.ToString() + " End : " + end.ToString() + " Count : " + slewRatelist.Count.ToString(), DebLogIdentifierHost.NONE);
                    for (int i = start; i < slewRatelist.Count - end; i++)
                    {
                        slewRateCount++;
                        tempSlewRate += slewRatelist[i];
                        minSlewRate = Math.Min(minSlewRate, slewRatelist[i]);
                        maxSlewRate = Math.Max(maxSlewRate, slewRatelist[i]);
                    }
                }

                // When nothing was summed this is 0.0 / 0 and the result is NaN.
                slewRate = (tempSlewRate / slewRateCount);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "totalSlewRate : " + tempSlewRate.ToString() + ", slewRateCount : " + slewRateCount.ToString() + ", minSlewRate :" + minSlewRate.ToString() + ", maxSlewRate : " + maxSlewRate.ToString() + " ,stopClockTick, " + stopClockTick.ToString() + ", startClockTick :" + startClockTick.ToString() + " start : " + start.ToString() + "End : " + end.ToString(), DebLogIdentifierHost.NONE);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetSlewRate(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            if (minSlewRate == Double.MaxValue)
                minSlewRate = 0;
            if (maxSlewRate == Double.MinValue)
                maxSlewRate = 0;

            return slewRate;
        }

        /// <summary>
        /// Same as GetSlewRate_, preceded by a pass that only logs the pairwise slews in the
        /// window.
        /// </summary>
        public double GetSlewRate_Old2(int channelNumber, long startClockTick, long timeInterval, out double minSlewRate, out double maxSlewRate)
        {
            double slewRate = 0;
            minSlewRate = Double.MaxValue;
            maxSlewRate = Double.MinValue;
            try
            {
                long stopClockTick = startClockTick + timeInterval;

                int slewRateCount = 0;
                double tempSlewRate = 0;

                List<double> slewRatelist = new List<double>();

                for (int index = 0; index < m_QDDataStore.Count - 1; index++)
                {
                    RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        int next = index;
                        RTDataChunk sampleData;

                        do
                        {
                            next = next + 1;
                            sampleData = m_QDDataStore[next] as RTDataChunk;
                        }
                        while (!m_QDDataStore[next].ChannelInfo.ContainsKey(channelNumber));


                        double nextSampleValue = Decode12BitADCValue(channelNumber, (int)sampleData.ChannelInfo[channelNumber].Data.First());
                        double nextSampleTime = GetTimeForTicks(sampleData.TimeStamp);

                        double currentSampleValue = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double currentSampleTime = GetTimeForTicks(qddata.TimeStamp);

                        double currSlewRate = (Math.Abs(currentSampleValue - nextSampleValue) / ((nextSampleTime - currentSampleTime) * 1000));

                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, " CurrentSampleValue : " + currentSampleValue.ToString() + " NextSampleValue : " + nextSampleValue.ToString() + " CurrentSampleTime : " + currentSampleTime.ToString() + " NextSampleTime : " + nextSampleTime.ToString() + " Time Difference : " + ((nextSampleTime - currentSampleTime) * 1000).ToString() + " ValueDifferece " + (currentSampleValue - nextSampleValue).ToString() + " CurrentSlew : " + currSlewRate.ToString(), DebLogIdentifierHost.NONE);
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SlewRate Check :: m_QDDataStore- Count :" + m_QDDataStore.Count.ToString(), DebLogIdentifierHost.NONE);

                int start = Convert.ToInt32(m_QDDataStore.Count * 0.1);
                int end = Convert.ToInt32(m_QDDataStore.Count * 0.9);

                if (m_QDDataStore.Count > end)
                {
                    RTDataChunk qddata = null;
                    RTDataChunk previousqddata = null;
                    List<RTDataChunk> tempQdStore = new List<RTDataChunk>();
                    for (int index = 0; index < m_QDDataStore.Count; index++)
                    {
                        qddata = m_QDDataStore[index] as RTDataChunk;

                        if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                        {
                            tempQdStore.Add(qddata);
                        }
                    }
                    start = Convert.ToInt32(tempQdStore.Count * 0.4);
                    end = Convert.ToInt32(tempQdStore.Count * 0.6);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SlewRate Check :: QdTempStore- Count :" + tempQdStore.Count.ToString() + " StartTime :" + startClockTick.ToString() + " StopTime : " + stopClockTick.ToString() + " TimeInterval :" + timeInterval.ToString() + " start : " + start.ToString() + " end :" + end.ToString(), DebLogIdentifierHost.NONE);
                    qddata = tempQdStore[start] as RTDataChunk;
                    previousqddata = tempQdStore[end] as RTDataChunk;

                    double val1 = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                    double val2 = Decode12BitADCValue(channelNumber, (int)previousqddata.ChannelInfo[channelNumber].Data.First());

                    double diffInVoltage = Math.Abs(val2 - val1) * 1000;
                    double currentTime = GetTimeForTicks(qddata.TimeStamp);
                    double previousTime = GetTimeForTicks(previousqddata.TimeStamp);
                    double timeOut = Math.Abs(previousTime - currentTime) * 1000000;
                    slewRate = diffInVoltage / timeOut;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Final Validation    ::  CurrentSampleValue : " + val1.ToString() + " NextSampleValue : " + val2.ToString() + " CurrentSampleTime : " + currentTime.ToString() + " NextSampleTime : " + previousTime.ToString() + " Time Difference : " + ((previousTime - currentTime) * 1000).ToString() + " ValueDifferece " + (val1 - val2).ToString() + " CurrentSlew : " + slewRate.ToString(), DebLogIdentifierHost.NONE);
                    return slewRate;
                }

                for (int index = 0; index < m_QDDataStore.Count - 1; index++)
                {
                    RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        int next = index;
                        RTDataChunk sampleData;

                        do
                        {
                            next = next + 1;
                            sampleData = m_QDDataStore[next] as RTDataChunk;
                        }
                        while (!m_QDDataStore[next].ChannelInfo.ContainsKey(channelNumber));


                        double nextSampleValue = Decode12BitADCValue(channelNumber, (int)sampleData.ChannelInfo[channelNumber].Data.First());
                        double nextSampleTime = GetTimeForTicks(sampleData.TimeStamp);

                        double currentSampleValue = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double currentSampleTime = GetTimeForTicks(qddata.TimeStamp);

                        double currSlewRate = (Math.Abs(currentSampleValue - nextSampleValue) / ((nextSampleTime - currentSampleTime) * 1000));

                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "OLD_Validation ::  CurrentSampleValue : " + currentSampleValue.ToString() + " NextSampleValue : " + nextSampleValue.ToString() + " CurrentSampleTime : " + currentSampleTime.ToString() + " NextSampleTime : " + nextSampleTime.ToString() + " Time Difference : " + ((nextSampleTime - currentSampleTime) * 1000).ToString() + " ValueDifferece " + (currentSampleValue - nextSampleValue).ToString() + " CurrentSlew : " + currSlewRate.ToString(), DebLogIdentifierHost.NONE);
                        slewRatelist.Add(currSlewRate);
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }

                if (slewRatelist.Count > 0)
                {
                    if (slewRatelist.Count <= 5)
                    {

                    }
                    else
                    {
                        int percent = Convert.ToInt32(slewRatelist.Count * 0.1);
                        start = percent + 1;
                        end = percent;
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Start : " + start.ToString() + " End : " + end.ToString() + " Count : " + slewRatelist.Count.ToString(), DebLogIdentifierHost.NONE);
                    for (int i = start; i < slewRatelist.Count - end; i++)
                    {
                        slewRateCount++;
                        tempSlewRate += slewRatelist[i];
                        minSlewRate = Math.Min(minSlewRate, slewRatelist[i]);
                        maxSlewRate = Math.Max(maxSlewRate, slewRatelist[i]);
                    }
                }

                slewRate = (tempSlewRate / slewRateCount);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "totalSlewRate : " + tempSlewRate.ToString() + ", slewRateCount : " + slewRateCount.ToString() + ", minSlewRate :" + minSlewRate.ToString() + ", maxSlewRate : " + maxSlewRate.ToString() + " ,stopClockTick, " + stopClockTick.ToString() + ", startClockTick :" + startClockTick.ToString() + " start : " + start.ToString() + "End : " + end.ToString(), DebLogIdentifierHost.NONE);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetSlewRate(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            if (minSlewRate == Double.MaxValue)
                minSlewRate = 0;
            if (maxSlewRate == Double.MinValue)
                maxSlewRate = 0;

            return slewRate;
        }

        /// <summary>
        /// Average of the pairwise slews of all in-window QD chunks, each against the next chunk
        /// holding the channel, with no trimming.
        /// </summary>
        public double GetSlewRate_Old(int channelNumber, long startClockTick, long timeInterval, out double minSlewRate, out double maxSlewRate)
        {
            double slewRate = 0;
            minSlewRate = Double.MaxValue;
            maxSlewRate = Double.MinValue;
            try
            {
                long stopClockTick = startClockTick + timeInterval;

                int slewRateCount = 0;
                double tempSlewRate = 0;

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SlewRate Check :: m_QDDataStore- Count :" + m_QDDataStore.Count.ToString(), DebLogIdentifierHost.NONE);

                for (int index = 0; index < m_QDDataStore.Count - 1; index++)
                {
                    RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        int next = index;
                        RTDataChunk sampleData;

                        do
                        {
                            next = next + 1;
                            sampleData = m_QDDataStore[next] as RTDataChunk;
                        }
                        while (!m_QDDataStore[next].ChannelInfo.ContainsKey(channelNumber));


                        double nextSampleValue = Decode12BitADCValue(channelNumber, (int)sampleData.ChannelInfo[channelNumber].Data.First());
                        double nextSampleTime = GetTimeForTicks(sampleData.TimeStamp);

                        double currentSampleValue = Decode12BitADCValue(channelNumber, (int)qddata.ChannelInfo[channelNumber].Data.First());
                        double currentSampleTime = GetTimeForTicks(qddata.TimeStamp);

                        double currSlewRate = (Math.Abs(currentSampleValue - nextSampleValue) / ((nextSampleTime - currentSampleTime) * 1000));

                        tempSlewRate += currSlewRate;

                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Current Slew Rate : " + currSlewRate.ToString() + ", TotalSlewRate : " + tempSlewRate.ToString(), DebLogIdentifierHost.NONE);

                        minSlewRate = Math.Min(minSlewRate, currSlewRate);
                        maxSlewRate = Math.Max(maxSlewRate, currSlewRate);
                        slewRateCount++;


                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Final Validation    ::  CurrentSampleValue : " + currentSampleValue.ToString() + " NextSampleValue : " + nextSampleValue.ToString() + " CurrentSampleTime : " + currentSampleTime.ToString() + " NextSampleTime : " + nextSampleTime.ToString() + " Time Difference : " + ((nextSampleTime - currentSampleTime) * 1000).ToString() + " ValueDifferece " + (currentSampleValue - nextSampleValue).ToString() + " CurrentSlew : " + slewRate.ToString(), DebLogIdentifierHost.NONE);
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }

                // With no pair in the window this divides 0.0 by 0 and returns NaN, while min and
                // max fall back to 0.
                slewRate = (tempSlewRate / slewRateCount);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "totalSlewRate : " + tempSlewRate.ToString() + ", slewRateCount : " + slewRateCount.ToString() + ", minSlewRate :" + minSlewRate.ToString() + ", maxSlewRate : " + maxSlewRate.ToString() + " ,stopClockTick, " + stopClockTick.ToString() + ", startClockTick :" + startClockTick.ToString(), DebLogIdentifierHost.NONE);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetSlewRate(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            if (minSlewRate == Double.MaxValue)
                minSlewRate = 0;
            if (maxSlewRate == Double.MinValue)
                maxSlewRate = 0;

            return slewRate;
        }

        /// <summary>
        /// Looks for a rising crossing of thresholdValue from startTime to the end of the data; if
        /// none is found, for a falling crossing of the threshold lowered by lowerLimitPerc
        /// percent, so 5 and 10 give 4.5. Returns seconds, or 0 when neither is found.
        /// </summary>
        public double GetCrossOverTime(int channelNumber, double startTime, double thresholdValue, int lowerLimitPerc)
        {
            long clockTime = 0;
            clockTime = GetClockTickForValue(channelNumber, startTime, 0, thresholdValue, true);

            if (clockTime == 0)
            {
                // Dividing by 100.0 keeps the percentage from being truncated by integer division.
                clockTime = GetClockTickForValue(channelNumber, startTime, 0, thresholdValue - (thresholdValue * lowerLimitPerc / 100.0), false);
            }

            return GetTimeForTicks(clockTime);
        }

        public double GetValueAtTime(int channelNumber, double timeInSeconds)
        {
            long clockValue = GetTicksForTime(timeInSeconds);

            return GetValueAtTime(channelNumber, clockValue);
        }

        /// <summary>
        /// Returns the calibrated value on the channel at the given tick, interpolated between the
        /// two samples around it. It first waits through CheckIfADCDataRead and returns -1 if
        /// decoding never reaches the tick; it returns 0 when no chunk or channel is found.
        /// </summary>
        public double GetValueAtTime(int channelNumber, long clockTick, bool bwithABS = true)
        {
            double channelVoltage = 0;

            try
            {
                if (CheckIfADCDataRead(clockTick))
                {
                    int chunkTickIndex = GetDataChunkIndex(clockTick);

                    if (chunkTickIndex >= 0)
                    {
                        RTDataChunk currentDataChunk = m_AdcDataStore[chunkTickIndex] as RTDataChunk;

                        if (currentDataChunk.ChannelInfo.ContainsKey(channelNumber))
                        {
                            RTChannelData bufferData = currentDataChunk.ChannelInfo[channelNumber];
                            List<ushort> samplingData = bufferData.Data;
                            // Fractional sample position inside the chunk: with 6401 ticks per
                            // sample, a chunk at 1000000 and a tick of 1016000 give 16000 / 6401 =
                            // 2.4996, so samples 2 and 3 at ticks 1012802 and 1019203 are used.
                            double currentSample = (double)(clockTick - currentDataChunk.TimeStamp) / (m_TicksPer100Samples / 100);
                            int sampleIndex = (int)Math.Floor(currentSample);
                            int nextSampleIndex = sampleIndex + 1;
                            long currentSampleTime = currentDataChunk.TimeStamp + ((m_TicksPer100Samples / 100) * sampleIndex);
                            long nextSampleTime = currentDataChunk.TimeStamp + ((m_TicksPer100Samples / 100) * nextSampleIndex);

                            double currentSampleValue = 0;
                            // A position one past the last sample uses the sample before it.
                            if (sampleIndex < samplingData.Count)
                            {
                                currentSampleValue = samplingData[sampleIndex];
                            }
                            else
                            {
                                currentSampleValue = samplingData[sampleIndex - 1];
                            }

                            double nextSampleValue = 0;
                            // The following sample may lie in the next chunk, indexed by how far
                            // past this chunk's end it falls.
                            if (nextSampleIndex < samplingData.Count)
                            {
                                nextSampleValue = samplingData[nextSampleIndex];
                            }
                            else
                            {
                                int index = nextSampleIndex - samplingData.Count;
                                RTDataChunk nextChunkData = m_AdcDataStore[chunkTickIndex + 1];
                                nextSampleValue = nextChunkData.ChannelInfo[channelNumber].Data[index];
                            }
                            // With values 100 and 120 in the example, 100 + 3198 * 20 / 6401 =
                            // 109.99, truncated to 109 before calibration.
                            int interpolatedValue = (int)GetInterpolatedValue(clockTick, currentSampleTime, nextSampleTime, currentSampleValue, nextSampleValue);
                            channelVoltage = Decode12BitADCValue(channelNumber, interpolatedValue, bwithABS);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetValueAtTime(): Requied Channel data not found, channel number : " + channelNumber.ToString(), DebLogIdentifierHost.NONE);
                        }
                    }
                    else
                    {
                        //No data found for given clock tick
                    }
                }
                else
                {
                    return -1;
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetValueAtTime(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            return channelVoltage;
        }

        /// <summary>
        /// Averages values taken every m_TicksPer100Samples / 100 ticks in [start, start +
        /// interval): 64010 ticks at 6401 per step give 10 points. Each point may wait in
        /// CheckIfADCDataRead, a -1 for unavailable data is summed like any other value, and a zero
        /// interval divides 0 by 0 and returns NaN.
        /// </summary>
        public double GetAverageValue(int channelNumber, long startClockTick, long timeInterval, bool bWithABS = true)
        {
            double channelVoltage = 0;

            double channelVoltageTotal = 0;
            double sampleCount = 0;

            long atTickTime = startClockTick;

            while (atTickTime < (startClockTick + timeInterval))
            {
                channelVoltageTotal += GetValueAtTime(channelNumber, atTickTime, bWithABS);
                atTickTime = atTickTime + (m_TicksPer100Samples / 100);
                sampleCount++;
            }

            channelVoltage = (channelVoltageTotal / sampleCount);

            return channelVoltage;
        }

        /// <summary>
        /// Seconds are converted to ticks with truncation before averaging.
        /// </summary>
        public double GetAverageValue(int channelNumber, double startTime, double timeIntervalInSeconds, bool bWithABS = true)
        {
            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);

            return GetAverageValue(channelNumber, startClockTick, clockTickInterval, bWithABS);
        }

        /// <summary>
        /// Seconds are converted to ticks with truncation before averaging with min and max.
        /// </summary>
        public double GetAverageValue(int channelNumber, double startTime, double timeIntervalInSeconds, out double minValue, out double maxValue, bool bWithAbs = true)
        {
            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);

            return GetAverageValue(channelNumber, startClockTick, clockTickInterval, out minValue, out maxValue, bWithAbs);
        }

        /// <summary>
        /// Same stepping as the tick overload above, also tracking min and max. A zero start or
        /// interval is first replaced by the first chunk timestamp or the span to the last, and min
        /// and max are -1 when no point was taken.
        /// </summary>
        public double GetAverageValue(int channelNumber, long startClockTick, long timeInterval, out double minValue, out double maxValue, bool bWithAbs = true)
        {
            double channelVoltage = 0;

            minValue = Double.MaxValue;
            maxValue = Double.MinValue;

            double channelVoltageTotal = 0;
            double sampleCount = 0;


            if (startClockTick == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    startClockTick = m_AdcDataStore.First().TimeStamp;
            }
            if (timeInterval == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    timeInterval = m_AdcDataStore.Last().TimeStamp - startClockTick;
            }


            long atTickTime = startClockTick;

            while (atTickTime < (startClockTick + timeInterval))
            {
                double atVoltage = GetValueAtTime(channelNumber, atTickTime, bWithAbs);

                minValue = Math.Min(minValue, atVoltage);
                maxValue = Math.Max(maxValue, atVoltage);

                channelVoltageTotal += atVoltage;

                atTickTime = atTickTime + (m_TicksPer100Samples / 100);

                sampleCount++;
            }
            if (minValue == Double.MaxValue)
                minValue = -1.0;
            if (maxValue == Double.MinValue)
                maxValue = -1.0;

            channelVoltage = (channelVoltageTotal / sampleCount);

            return channelVoltage;
        }
        /// <summary>
        /// Averages every QD sample on the channel in chunks inside [start, stop], both ends
        /// included, with min and max; the last chunk of the store is not scanned, and no match
        /// gives NaN.
        /// </summary>
        public double GetAverageQdValue(int channelNumber, double startTime, double timeIntervalInSeconds, out double minValue, out double maxValue)
        {
            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);
            double qdvalue = 0;

            minValue = Double.MaxValue;
            maxValue = Double.MinValue;

            double qdTotal = 0;
            double sampleCount = 0;
            try
            {
                long stopClockTick = startClockTick + clockTickInterval;

                for (int index = 0; index < m_QDDataStore.Count - 1; index++)
                {
                    RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                    if (qddata.TimeStamp >= startClockTick && qddata.TimeStamp <= stopClockTick && qddata.ChannelInfo.ContainsKey(channelNumber))
                    {
                        foreach (ushort item in qddata.ChannelInfo[channelNumber].Data)
                        {
                            int qdSampleValue = (int)item;
                            double qdvoltage = Decode12BitADCValue(channelNumber, qdSampleValue);

                            minValue = Math.Min(minValue, qdvoltage);
                            maxValue = Math.Max(maxValue, qdvoltage);

                            qdTotal = qdTotal + qdvoltage;

                            sampleCount++;
                        }
                    }
                    else if (qddata.TimeStamp > stopClockTick)
                    {
                        break;
                    }
                }
                qdvalue = (qdTotal / sampleCount);
            }
            catch (Exception ex)
            {
                qdvalue = 0;

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - GetAverageQdValue(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return qdvalue;
        }

        /// <summary>
        /// Seconds wrapper around UpdateEdgeList.
        /// </summary>
        public RTDataMeasInfo GetEdgeList(int channelNumber, double startTime, double timeIntervalInSeconds, Edge edgeRef)
        {
            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);
            RTDataMeasInfo measInfo = UpdateEdgeList(channelNumber, startClockTick, clockTickInterval, edgeRef);
            return measInfo;

        }

        /// <summary>
        /// Walks the channel sample by sample and records edges from the low, middle and high
        /// references of edgeRef, along with the min, max and average of the values read. After a
        /// sample below LowRef a rising edge is expected; its time is taken at the first sample at
        /// or above Reference, and the edge is added once a sample reaches HighRef, after which a
        /// falling edge is expected. Falling edges mirror this.
        /// </summary>
        public RTDataMeasInfo UpdateEdgeList(int chNum, long startClockTick, long timeInterval, Edge edgeRef)
        {
            RTDataMeasInfo info = new RTDataMeasInfo();

            double lastRisingCrossTime = 0;
            double lastFallingCrossTime = 0;

            try
            {
                if (m_AdcDataStore.Count < 0)
                    return info;

                double lowerRef = 0;
                double upperRef = 0;
                double ref50 = 0;

                lowerRef = edgeRef.LowRef;
                ref50 = edgeRef.Reference;
                upperRef = edgeRef.HighRef;

                double threshold = 0;

                info.VoltMin = Double.MaxValue;
                info.VoltMax = Double.MinValue;

                double voltSum = 0;
                double voltCount = 0;

                long startTime = m_AdcDataStore.First().TimeStamp;
                long stopTime = m_AdcDataStore.Last().TimeStamp;

                // A zero start or interval means the whole store, and a window reaching outside
                // the store is clipped to the first and last chunk timestamps.
                if (startClockTick == 0)
                    startClockTick = startTime;
                if (timeInterval == 0)
                    timeInterval = stopTime - startClockTick;

                if (startClockTick < startTime)
                    startClockTick = startTime;
                if (timeInterval > (stopTime - startClockTick))
                    timeInterval = stopTime - startClockTick;

                EdgeType edge = EdgeType.NO_EDGE;
                bool thresholdCrossPending = false;

                double sample = 0;
                double prevSample = 0;

                double risingThreshold = 0;
                double fallingThreshold = 0;

                // With references 1, 2.5 and 4: a sample of 0.5 arms a rising edge, 2.6 records
                // the crossing tick, 4.1 adds the rising edge and arms a falling one.
                long atTickTime = startClockTick;
                while (atTickTime < (startClockTick + timeInterval))
                {
                    sample = GetValueAtTime(chNum, atTickTime);

                    info.VoltMin = Math.Min(info.VoltMin, sample);
                    info.VoltMax = Math.Max(info.VoltMax, sample);

                    voltSum += sample;
                    // The tick advances before the crossing checks, so recorded times are one
                    // sample period after the sample that crossed.
                    atTickTime = atTickTime + (m_TicksPer100Samples / 100);
                    voltCount++;

                    if (edge == EdgeType.RISING && sample >= ref50)
                    {
                        if (!thresholdCrossPending)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.RISING)
                            {
                                risingThreshold = atTickTime + threshold;
                                lastRisingCrossTime = risingThreshold;
                            }
                            thresholdCrossPending = true;
                        }

                        if (sample >= upperRef)
                        {
                            edge = EdgeType.FALLING;

                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.RISING && thresholdCrossPending))
                            {
                                info.EdgeList.Add(new EdgeData(lastRisingCrossTime, EdgeType.RISING));
                            }
                            thresholdCrossPending = false;
                        }

                        if (ref50 <= lowerRef)
                        {
                            //reset pending cross
                            thresholdCrossPending = false;
                        }
                    }
                    else if (edge == EdgeType.FALLING && sample <= ref50)
                    {
                        if (!thresholdCrossPending)
                        {
                            if (edgeRef.Type == EdgeType.BOTH || edgeRef.Type == EdgeType.FALLING)
                            {
                                fallingThreshold = atTickTime + threshold;
                                lastFallingCrossTime = fallingThreshold;
                            }
                            thresholdCrossPending = true;
                        }
                        if (sample <= lowerRef)
                        {
                            edge = EdgeType.RISING;

                            if (edgeRef.Type == EdgeType.BOTH || (edgeRef.Type == EdgeType.FALLING && thresholdCrossPending))
                            {

                                info.EdgeList.Add(new EdgeData(lastFallingCrossTime, EdgeType.FALLING));
                            }
                            thresholdCrossPending = false;
                        }

                        if (sample >= upperRef)
                        {
                            thresholdCrossPending = false;
                        }
                    }
                    else
                    {
                        // Before any edge is armed, a value below LowRef or above HighRef decides
                        // which direction is expected first; values between them change nothing.
                        if (sample < lowerRef)
                        {
                            edge = EdgeType.RISING;
                            thresholdCrossPending = false;
                        }
                        else if (sample > upperRef)
                        {
                            edge = EdgeType.FALLING;
                            thresholdCrossPending = false;
                        }
                        else
                        {
                            //samples within measurement range
                        }
                    }
                    prevSample = sample;
                }
                // An empty store throws at First() and returns info with VoltMin still at
                // Double.MaxValue.
                info.VoltAvg = (voltSum / voltCount);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "RTDataManager->UpdateEdgeList() " + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return info;
        }
        /// <summary>
        /// Seconds wrapper; see the tick overload below.
        /// </summary>
        public long GetClockTickForValue(int channelNumber, double startTime, double timeIntervalInSeconds, double thresholdValue, bool isRisingEdge)
        {

            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);
            return GetClockTickForValue(channelNumber, startClockTick, clockTickInterval, thresholdValue, isRisingEdge);

        }

        /// <summary>
        /// Returns the first tick after startClockTick whose value is above thresholdValue and
        /// above the previous value for a rising search, or below both for a falling one; 0 when
        /// none is found in the window. A zero start or interval stands for the whole store.
        /// </summary>
        public long GetClockTickForValue(int channelNumber, long startClockTick, long timeInterval, double thresholdValue, bool isRisingEdge)
        {
            if (startClockTick == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    startClockTick = m_AdcDataStore.First().TimeStamp;
            }
            if (timeInterval == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    timeInterval = m_AdcDataStore.Last().TimeStamp - startClockTick;
            }


            long returnVal = 0;
            long incrementClockTick = (m_TicksPer100Samples / 100);

            // The starting reference is the single point at startClockTick, since a one-step
            // average takes one value.
            double initialSampleValue = GetAverageValue(channelNumber, startClockTick, incrementClockTick);
            long atTickTime = startClockTick + incrementClockTick;

            while (atTickTime < (startClockTick + timeInterval))
            {
                double nextSampleValue = GetValueAtTime(channelNumber, atTickTime);

                if (isRisingEdge)
                {
                    // Rising with threshold 2: values 1.5 then 2.4 return the tick of 2.4; values
                    // 2.4 then 2.3 do not match because the value fell.
                    if (thresholdValue < nextSampleValue && initialSampleValue < nextSampleValue)
                    {
                        return atTickTime;
                    }
                }
                else
                {
                    if (thresholdValue > nextSampleValue && initialSampleValue > nextSampleValue)
                    {
                        return atTickTime;
                    }
                }
                initialSampleValue = nextSampleValue;
                atTickTime = atTickTime + incrementClockTick;
            }

            return returnVal;
        }
        /// <summary>
        /// Seconds wrapper; -1 when the conversion throws.
        /// </summary>
        public long GetClockTickForValue_InReverse(int channelNumber, double startTime, double timeIntervalInSeconds, double thresholdValue, bool isRisingEdge)
        {
            try
            {
                long startClockTick = GetTicksForTime(startTime);
                long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);
                return GetClockTickForValue_InReverse(channelNumber, startClockTick, clockTickInterval, thresholdValue, isRisingEdge);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "RTDataManager -> GetClockTickForValue_InReverse() " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            return -1;
        }
        /// <summary>
        /// Same test as GetClockTickForValue, walking backwards one sample period at a time from
        /// startClockTick toward startClockTick - timeInterval. A start of 0 or less, or past the
        /// last chunk, begins at the last chunk timestamp; the end is clamped at 0; -1 is returned
        /// when the store is empty or nothing matches.
        /// </summary>
        public long GetClockTickForValue_InReverse(int channelNumber, long startClockTick, long timeInterval, double thresholdValue, bool isRisingEdge)
        {
            long returnVal = -1;
            try
            {
                if (!(m_AdcDataStore.Count > 0))
                    return returnVal;

                if (startClockTick <= 0 || startClockTick > m_AdcDataStore.Last().TimeStamp)
                {
                    startClockTick = m_AdcDataStore.Last().TimeStamp;
                }

                long stopClockTick = startClockTick - timeInterval;
                if (stopClockTick < 0)
                    stopClockTick = 0;

                long incrementClockTick = (m_TicksPer100Samples / 100);

                double initialSampleValue = GetAverageValue(channelNumber, startClockTick, incrementClockTick);

                long atTickTime = startClockTick - incrementClockTick;

                while (atTickTime > stopClockTick)
                {
                    double nextSampleValue = GetValueAtTime(channelNumber, atTickTime);

                    if (isRisingEdge)
                    {
                        if (thresholdValue < nextSampleValue && initialSampleValue < nextSampleValue)
                        {
                            return atTickTime;
                        }
                    }
                    else
                    {
                        if (thresholdValue > nextSampleValue && initialSampleValue > nextSampleValue)
                        {
                            return atTickTime;
                        }
                    }
                    initialSampleValue = nextSampleValue;
                    atTickTime = atTickTime - incrementClockTick;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "RTDataManager -> GetClockTickForValue_InReverse()" + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return returnVal;

        }

        #endregion
        #endregion
        #region Public APIs

        /// <summary>
        /// Seconds reached by decoding so far, from m_LastADCTimeStamp.
        /// </summary>
        public double GetCurrentMaxADCTimeStamp()
        {
            return GetTimeForTicks(m_LastADCTimeStamp);
        }

        public bool CheckIfADCDataRead(double cclineTimeStampSeconds)
        {
            long timeICksides100sec = GetTicksForTime(cclineTimeStampSeconds);
            return CheckIfADCDataRead(timeICksides100sec);
        }

        /// <summary>
        /// Blocks until decoding passes the requested tick. It checks m_LastADCTimeStamp, posts a
        /// percentage to the host status and sleeps one second between checks; a check where the
        /// timestamp has not moved since the last one counts as a retry, and after m_retryCount
        /// retries, which need not be consecutive, it returns false. It returns at once when
        /// decoding is already past the tick, and true if an exception occurs.
        /// </summary>
        public bool CheckIfADCDataRead(long ccLineTimeStamp)
        {
            try
            {
                long presentTimeStamp = m_LastADCTimeStamp;
                int retryCount = 0;
                while (true)
                {
                    if (m_LastADCTimeStamp > ccLineTimeStamp)
                    {
                        m_TimestampIncremented = true;
                        break;
                    }
                    else
                    {
                        if (presentTimeStamp == m_LastADCTimeStamp)
                        {
                            retryCount++;
                        }
                    }

                    if (ccLineTimeStamp > 0)
                    {
                        // Progress is last * 100 / requested: 50000000 of 200000000 ticks shows
                        // 25%.
                        FWAppObj.FWHost.UpdateStatusDelegate(new StatusObject("Analyzing Captured Data : " + ((m_LastADCTimeStamp * 100) / ccLineTimeStamp).ToString() + "% Done", 0));
                    }

                    Thread.Sleep(1000);
                    presentTimeStamp = m_LastADCTimeStamp;

                    if (retryCount >= m_retryCount)
                    {
                        m_TimestampIncremented = false;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - CheckIfADCDataRead(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            m_TimestampIncremented = true;
            return true;

        }

        /// <summary>
        /// Linear interpolation; equal sample times return the mean of the two values instead of
        /// dividing by zero.
        /// </summary>
        private double GetInterpolatedValue(long newSampleTime, long previousSampleTime, long nextSampleTime, double previousSampleValue, double nextSampleValue)
        {
            if ((nextSampleTime - previousSampleTime) == 0)
            {
                return ((previousSampleValue + nextSampleValue) / 2);
            }
            else
                return (previousSampleValue + (((newSampleTime - previousSampleTime) * (nextSampleValue - previousSampleValue)) / (nextSampleTime - previousSampleTime)));
        }

        /// <summary>
        /// Binary search for the chunk whose timestamp is at or below the tick while the next
        /// chunk's is above it, returning its index. The last index found splits the search: the
        /// tick is sought to its left when below that chunk's timestamp, otherwise from it
        /// rightward. When the search narrows to index 0 it returns 0, updating the last index only
        /// if the tick is at or after the first timestamp; -1 means no bracketing pair was found.
        /// </summary>
        private int GetDataChunkIndex(long chunkTickIndex)
        {
            int left = 0;
            int right = m_AdcDataStore.Count;
            if (chunkTickIndex < m_AdcDataStore[m_LastAccessedChunk].TimeStamp)
            {
                right = m_LastAccessedChunk;
            }
            else
            {
                left = m_LastAccessedChunk;
            }
            while (left <= right)
            {
                int mid = (left + right) / 2;
                if (mid >= 1)
                {
                    if (chunkTickIndex < m_AdcDataStore[mid].TimeStamp && chunkTickIndex >= m_AdcDataStore[mid - 1].TimeStamp)
                    {
                        m_LastAccessedChunk = mid = (mid - 1);
                        return mid;
                    }
                    else if (chunkTickIndex < m_AdcDataStore[mid].TimeStamp)
                    {
                        right = mid - 1;
                    }
                    else
                    {
                        left = mid + 1;
                    }
                }
                else
                {
                    //rare case where required index is 0 itself
                    if (chunkTickIndex >= m_AdcDataStore[mid].TimeStamp)
                        m_LastAccessedChunk = mid;

                    return mid;
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds time-to-value pairs from the QD samples of a channel, keeping a sample only when
        /// its chunk time is more than minEdgeInterval seconds after the last kept one. Samples of
        /// one chunk share its time, so with a non-negative interval at most the first of them is
        /// kept; the last chunk is not scanned.
        /// </summary>
        public Dictionary<double, double> GetQdEdgeList(double minEdgeInterval, int channelNumber)
        {
            Dictionary<double, double> qdEdgeList = new Dictionary<double, double>();
            for (int index = 0; index < m_QDDataStore.Count - 1; index++)
            {
                RTDataChunk qddata = m_QDDataStore[index] as RTDataChunk;
                if (qddata.ChannelInfo.ContainsKey(channelNumber))
                {
                    foreach (ushort item in qddata.ChannelInfo[channelNumber].Data)
                    {
                        int qdSampleValue = (int)item;
                        double qdvoltage = Decode12BitADCValue(channelNumber, qdSampleValue);

                        double qdSampleTime = GetTimeForTicks(qddata.TimeStamp);
                        if (qdEdgeList.Count == 0 || (qdSampleTime - qdEdgeList.Keys.Last()) > minEdgeInterval)
                            qdEdgeList.Add(qdSampleTime, qdvoltage);
                    }
                }
            }

            return qdEdgeList;
        }

        /// <summary>
        /// Decodes each sample in order with the scalar overload.
        /// </summary>
        public List<double> Decode12BitADCValue(int channel, List<ushort> sampleValue, bool bwithabs = true)
        {
            List<double> decodedvalue = new List<double>();
            for (int i = 0; i < sampleValue.Count; i++)
            {
                decodedvalue.Add(Decode12BitADCValue(channel, (int)sampleValue[i], bwithabs));
            }
            return decodedvalue;
        }

        /// <summary>
        /// Converts a raw count as count / Gradient - ConstantOffset of the channel's calibration;
        /// with Gradient 6400 and ConstantOffset 0, a count of 3200 gives 0.5. Channels 0 and 9
        /// return the absolute value, channel 3 in EPR mode is multiplied by 2.003, and a channel
        /// without calibration gives 0.
        /// </summary>
        public double Decode12BitADCValue(int channel, int sampleValue, bool bwithABS = true)
        {
            double voltage = 0;
            // The remapped number selects the calibration and the absolute-value and EPR rules
            // below.
            if (channel == 8 && bIsChIndex_8_For_Functional)
            {
                channel = 15;
            }
            else if (channel == 3 && FWAppObj.FWHost.RTDataManager.bIsChIndex_3_For_Func_Vbus_Ctrl) channel = 18;

            if (m_CalibrationData != null)
            {
                if (m_CalibrationData.ContainsKey((LSADCChannel)channel))
                {
                    CalibrationData calibration = m_CalibrationData[(LSADCChannel)channel];
                    if (channel == 0 || channel == 9)
                        voltage = Math.Abs((sampleValue / calibration.Gradient) - calibration.ConstantOffset);
                    else
                    {
                        voltage = ((sampleValue / calibration.Gradient) - calibration.ConstantOffset);
                        // The EPR check sees the remapped number, so channel 3 remapped to 18 is
                        // not multiplied.
                        if (channel == 3 && FWAppObj.FWHost.IsEPRMode)
                        {
                            voltage = voltage * 2.003;
                        }
                    }
                }
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Decode12BitADCValue -->>m_CalibrationData = null", DebLogIdentifierHost.NONE);
            }
            return voltage;
        }

        /// <summary>
        /// Same formula without channel remapping, absolute value or EPR scaling.
        /// </summary>
        public double Decode12BitADCValue_withoutAbs(int channel, int sampleValue)
        {
            double voltage = 0;
            if (m_CalibrationData.ContainsKey((LSADCChannel)channel))
            {
                CalibrationData calibration = m_CalibrationData[(LSADCChannel)channel];
                voltage = ((sampleValue / calibration.Gradient) - calibration.ConstantOffset);
            }
            return voltage;
        }

        #endregion

        #region Initialization

        private void LoadDefaultCalibration()
        {
            try
            {
                // Uncalibrated default: the Gen2 scale of ConvertADCToActualVoltage, with which the live plot decodes the same counts
                m_CalibrationData = new Dictionary<LSADCChannel, CalibrationData>();
                // For each channel the second argument is minus the converted value at count 0 and
                // the third is one over the change from count 0 to count 1. In the default branch
                // of ConvertADCToActualVoltage that gives 0 and 1 / 0.00015625 = 6400; for
                // VBUS_CURRENT it gives 10 and 3200.
                foreach (LSADCChannel channel in Enum.GetValues(typeof(LSADCChannel)))
                    m_CalibrationData[channel] = new CalibrationData(channel, -ConvertADCToActualVoltage(channel, 0), 1 / (ConvertADCToActualVoltage(channel, 1) - ConvertADCToActualVoltage(channel, 0)));
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, " GRLRTDataManager: LoadDefaultCalibration() -" + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }
        #endregion
        #region Debug and Logging

        /// <summary>
        /// Writes the debug collections to a CSV under AppData, named RTDebug plus the current date
        /// and time with '/', ':' and spaces replaced by '_'. It lists each debug entry in tick
        /// order, then the QD samples, then the decoded channel 0 samples of the HSADC chunk, then
        /// the per-channel sample totals.
        /// </summary>
        public void LogRTData()
        {
            try
            {
                string datatime = DateTime.Now.ToString();
                datatime = datatime.Replace("/", "_");
                datatime = datatime.Replace(":", "_");
                datatime = datatime.Replace(" ", "_");

                StreamWriter debugLog = null;
                if(FWAppObj.FWHost.Host_OSType == PlatformID.Unix)
                {
                    debugLog = new StreamWriter(FWAppObj.FWHost.RootDirectory + @"/AppData/RTDebug" + datatime + ".csv", false);
                }
                else
                {
                    debugLog = new StreamWriter(FWAppObj.FWHost.RootDirectory + @"\AppData\RTDebug" + datatime + ".csv", false);
                }
                
                string strom = "";
                if (m_DebugData != null)
                {
                    foreach (long item in m_DebugData.Keys)
                    {
                        strom = "";
                        DebugData mydata = m_DebugData[item];
                        // Each row starts with the tick, then the packet type and description or
                        // two empty fields, then the chunk's sample total and each channel's first
                        // raw and decoded value.
                        strom = strom + item.ToString() + ",";

                        if (mydata.m_CCLinePkt != null)
                        {
                            CClinePktData ccLinePkt = mydata.m_CCLinePkt;
                            strom = strom + ccLinePkt.PktType + "," + ccLinePkt.Description + ",";
                        }
                        else
                        {
                            strom += ",,";
                        }

                        if (mydata.m_DataChunk != null)
                        {
                            RTDataChunk dataChunk = mydata.m_DataChunk;
                            int samplesCount = dataChunk.ValidSampleCount;
                            strom = strom + samplesCount.ToString() + ",";
                            foreach (int chNum in dataChunk.ChannelInfo.Keys)
                            {
                                double a12bitValue = dataChunk.ChannelInfo[chNum].Data[0];
                                int arraySize = dataChunk.ChannelInfo[chNum].Data.Count;
                                double decodedValue = Decode12BitADCValue(chNum, (int)dataChunk.ChannelInfo[chNum].Data[0]);
                                strom = strom + "CH" + chNum.ToString() + "- Decoded Value" + decodedValue.ToString() + ", 12Bit Value " + a12bitValue + ",SC-" + arraySize.ToString() + ",";
                            }
                        }
                        else
                        {

                        }
                        debugLog.WriteLine(strom);
                    }

                    strom = "";
                    debugLog.WriteLine(Environment.NewLine + " QD Data :" + Environment.NewLine);
                    foreach (RTDataChunk datachunk in m_QDDataStore)
                    {
                        foreach (int ch in datachunk.ChannelInfo.Keys)
                        {
                            strom = strom + "CH - " + ch + "," + datachunk.TimeStamp + "," + datachunk.ChannelInfo[ch].Data.First().ToString() + Environment.NewLine;
                        }
                    }
                    debugLog.WriteLine(strom);

                    debugLog.WriteLine(Environment.NewLine + " HSADC Data :" + Environment.NewLine);
                    if (m_HsadcDataStore != null)
                    {
                        strom = "";
                        lock (m_HsadcDataStore)
                        {
                            foreach (int ch in m_HsadcDataStore.ChannelInfo.Keys)
                            {
                                double decodedValue = 0.0;
                                // HSADC values are decoded with the calibration of channel number
                                // 40, and only channel 0 of the chunk is written.
                                if (ch == 0)
                                {
                                    int arraySize1 = m_HsadcDataStore.ChannelInfo[ch].Data.Count;
                                    List<ushort> chData = m_HsadcDataStore.ChannelInfo[ch].Data;
                                    RTChannelData dataChunk = null;
                                    m_HsadcDataStore.ChannelInfo.TryGetValue(ch, out dataChunk);
                                    if (dataChunk != null)
                                    {
                                        int chNum = 40;
                                        debugLog.WriteLine(string.Format("{0}", LSADC_Channel.HSADC_CCLine));
                                        for (int i = 0; i < dataChunk.Data.Count; i++)
                                        {
                                            decodedValue = Decode12BitADCValue(chNum, (int)dataChunk.Data[i]);
                                            debugLog.WriteLine(string.Format("{0}", decodedValue));
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    strom = "";
                    debugLog.WriteLine(strom);


                    foreach (int ch in m_ChannelSampleCount.Keys)
                    {
                        debugLog.WriteLine("Channel " + ch.ToString() + ",Sample Count " + m_ChannelSampleCount[ch]);
                    }

                    debugLog.Close();
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - LogRTData(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// Appends every raw C2 buffer kept in DebugData.m_RawData to RawDataLog plus the date and
        /// time, one comma-separated line per buffer; it has no exception handling of its own, so
        /// failures surface in the caller.
        /// </summary>
        public void LogRawData()
        {
            string datatime = DateTime.Now.ToString();
            datatime = datatime.Replace("/", "_");
            datatime = datatime.Replace(":", "_");
            datatime = datatime.Replace(" ", "_");

            StreamWriter debugLog = null;
            if(FWAppObj.FWHost.Host_OSType == PlatformID.Unix)
            {
                debugLog = new StreamWriter(FWAppObj.FWHost.RootDirectory + @"AppData/RawDataLog" + datatime + ".csv", true);
            }
            else
            {
                debugLog = new StreamWriter(FWAppObj.FWHost.RootDirectory + @"AppData\RawDataLog" + datatime + ".csv", true);
            }
            
            string strom = "";
            foreach (List<byte> item in DebugData.m_RawData)
            {
                strom += string.Join(",", item);
                strom += Environment.NewLine;
            }
                debugLog.WriteLine(strom);
            debugLog.Close();

        }
        #endregion

        #region Analog Plot Viewer functions

        /// <summary>
        /// Average ticks per sample for a channel: the time from the first to the last chunk
        /// timestamp divided by the channel's samples in chunks 0 to LastChunkIndex - 2. 6401000
        /// ticks over 1000 samples give 6401. With no samples the double division gives infinity or
        /// NaN.
        /// </summary>
        private double ComputeSampleRateTicksForChannel(int LastChunkIndex, int channel)
        {
            double dActualSampleRateTicks = 0;
            try
            {
                int iSampleCnt = 0;

                for (int chunkIndex = 0; chunkIndex < (LastChunkIndex - 1); chunkIndex++)
                {
                    RTDataChunk chunk = m_AdcDataStore[chunkIndex] as RTDataChunk;
                    if (chunk.ChannelInfo.ContainsKey(channel))
                    {
                        RTChannelData buffData = chunk.ChannelInfo[channel];

                        iSampleCnt += buffData.Data.Count;
                    }
                } // END -- for chunkIndex

                double dStartTime = m_AdcDataStore.First().TimeStamp;
                double dStopTime = m_AdcDataStore.Last().TimeStamp;

                dActualSampleRateTicks = ((double)(dStopTime - dStartTime) / (double)iSampleCnt);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Sample rate: " + dActualSampleRateTicks.ToString("##.#####") + "StartTime :" + dStartTime.ToString("#0.#####") + "stopTime: " + dStopTime.ToString("#0.####") + "channel No:" + channel.ToString() + "last chunk Index :" + LastChunkIndex.ToString(), DebLogIdentifierHost.NONE);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - ComputeSampleRateTicksForChannel(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            return dActualSampleRateTicks;
        }

        /// <summary>
        /// Writes decoded samples to the writers in m_DictBrivatraWmfSignalData, for every channel
        /// when chToSave is NONE or for that one channel. Each writer first gets its sample rate,
        /// start and stop ticks and calibration header; then samples are streamed chunk by chunk,
        /// followed by the HSADC channel 0 samples. NONE closes every writer and HSADC_CCLine
        /// closes its own; QD files are written whenever QD data exists, and the debug logs when
        /// logging is on.
        /// </summary>
        public void TransferDataToFile(string fileName, LSADC_Channel chToSave = LSADC_Channel.NONE)
        {
            try
            {

                int totalChunks = m_AdcDataStore.Count;
                Dictionary<int, int> sampleCounts = new Dictionary<int, int>();

                foreach (int chNum in m_DictBrivatraWmfSignalData.Keys)
                {
                    if (chToSave == LSADC_Channel.NONE || chToSave == (LSADC_Channel)chNum)
                    {
                        if (chNum != (int)LSADC_Channel.HSADC_CCLine)
                        {
                            if (m_AdcDataStore.Count > 0)
                            {
                                // LSADC writers get the measured ticks per sample; the stop tick
                                // is the last chunk timestamp plus TicksPerSample times its
                                // ValidSampleCount.
                                m_DictBrivatraWmfSignalData[chNum].ADCSampleRateTicks = ComputeSampleRateTicksForChannel(totalChunks, chNum);
                                m_DictBrivatraWmfSignalData[chNum].m_StartTickIndex = m_AdcDataStore.First().TimeStamp;
                                m_DictBrivatraWmfSignalData[chNum].m_StopTickIndex = m_AdcDataStore.Last().TimeStamp + (m_AdcDataStore.Last().TicksPerSample * m_AdcDataStore.Last().ValidSampleCount);
                            }
                        }
                        else
                        {
                            // The HSADC writer starts at the capture timestamp with a fixed
                            // ADCSampleRateTicks of 2.
                            m_DictBrivatraWmfSignalData[chNum].m_StartTickIndex = m_HsadcDataStore.TimeStamp;
                            m_DictBrivatraWmfSignalData[chNum].ADCSampleRateTicks = 2;
                        }

                        // The calibration header takes the offset, the gradient and the shared
                        // CableComponsation value.
                        if (ChannelCalibrationInfo.ContainsKey((LSADCChannel)chNum))
                        {
                            CalibrationData calib = ChannelCalibrationInfo[(LSADCChannel)chNum];
                            m_DictBrivatraWmfSignalData[chNum].m_WfmHeader.AddCalibrationData(chNum, calib.ConstantOffset, calib.Gradient, CableComponsation);
                         
                            string ChannelDat = $"{chNum.ToString()}: {chNum}, {calib.ConstantOffset}, {calib.Gradient} , {CableComponsation}";
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, $"Save capture file - " + ChannelDat, DebLogIdentifierHost.TraceFile);
                        }
                    }
                }

                for (int iChunkIndex = 0; (iChunkIndex < totalChunks); iChunkIndex++)
                {
                    RTDataChunk chunk = m_AdcDataStore[iChunkIndex] as RTDataChunk;
                    foreach (int iChannelNum in chunk.ChannelInfo.Keys)
                    {
                        // Samples go to a writer only if one exists for that channel, in chunk
                        // order and then sample order.
                        if (m_DictBrivatraWmfSignalData.ContainsKey(iChannelNum) && (chToSave == LSADC_Channel.NONE || (int)chToSave == iChannelNum))
                        {
                            RTChannelData buffData = chunk.ChannelInfo[iChannelNum];
                            for (int iDataIndex = 0; iDataIndex < buffData.Data.Count; iDataIndex++)
                            {
                                m_DictBrivatraWmfSignalData[iChannelNum].AddPoints(buffData.Data[iDataIndex], -1);
                            }
                        }
                    }
                } // END -- for iChunkIndex

                if (m_DictBrivatraWmfSignalData.ContainsKey((int)LSADC_Channel.HSADC_CCLine) && (chToSave == LSADC_Channel.NONE || chToSave == LSADC_Channel.HSADC_CCLine))
                {
                    if (m_HsadcDataStore.ChannelInfo.Count > 0)
                    {
                        int iChannelNum = 0;
                        if (m_HsadcDataStore.ChannelInfo.ContainsKey(iChannelNum)) //HSADC data is stored in channel 0
                        {
                            for (int iDataIndex = 0; iDataIndex < m_HsadcDataStore.ChannelInfo[iChannelNum].Data.Count; iDataIndex++)
                            {
                                m_DictBrivatraWmfSignalData[(int)LSADC_Channel.HSADC_CCLine].AddPoints(m_HsadcDataStore.ChannelInfo[iChannelNum].Data[iDataIndex], -1);
                            }
                        }
                    }

                    // After an HSADC-only save, the writer is closed through SaveHSADCInFile and
                    // the chunk is replaced, which also leaves the multi-capture decoder with no
                    // open capture.
                    if (chToSave == LSADC_Channel.HSADC_CCLine)
                    {
                        SaveHSADCInFile(fileName);
                        m_HsadcDataStore = new RTDataChunk(0, 4000, 0);//make sure release memory in m_HsadcDataStore
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "End of Reset all RTDataChunk", DebLogIdentifierHost.NONE);
                    }
                }
                if (chToSave == LSADC_Channel.NONE)
                {
                    foreach (int chNum in m_DictBrivatraWmfSignalData.Keys)
                    {
                        m_DictBrivatraWmfSignalData[chNum].CloseWriteFile();
                    } // END -- foreach chNum
                }

                // QD data is written whatever chToSave is.
                if (QdDataStore.Count > 0)
                {
                    WriteQDdatatoFile();
                }

                if (m_LogEnabled)
                {
                    LogRTData();
                    LogRawData();
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - TransferDataToFile(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// HSADC-only counterpart of TransferDataToFile: sets the HSADC writer's start tick, rate
        /// and calibration, writes channel 0 of the HSADC chunk, replaces the chunk and closes that
        /// writer. The chunk is replaced whenever an HSADC writer exists, even if it held no
        /// samples; QD files are not touched.
        /// </summary>
        public void TransferDataToFile_HSADC_Only()
        {
            try
            {
                Dictionary<int, int> sampleCounts = new Dictionary<int, int>();

                foreach (int chNum in m_DictBrivatraWmfSignalData.Keys)
                {
                    if (chNum == (int)LSADC_Channel.HSADC_CCLine)
                    {
                        m_DictBrivatraWmfSignalData[chNum].m_StartTickIndex = m_HsadcDataStore.TimeStamp;
                        m_DictBrivatraWmfSignalData[chNum].ADCSampleRateTicks = 2;

                        if (ChannelCalibrationInfo.ContainsKey((LSADCChannel)chNum))
                        {
                            CalibrationData calib = ChannelCalibrationInfo[(LSADCChannel)chNum];
                            m_DictBrivatraWmfSignalData[chNum].m_WfmHeader.AddCalibrationData(chNum, calib.ConstantOffset, calib.Gradient, CableComponsation);
                        }
                        break;
                    }
                }

                if (m_DictBrivatraWmfSignalData.ContainsKey((int)LSADC_Channel.HSADC_CCLine))
                {
                    if (m_HsadcDataStore.ChannelInfo.Count > 0)
                    {
                        int iChannelNum = 0;
                        if (m_HsadcDataStore.ChannelInfo.ContainsKey(iChannelNum)) //HSADC data is stored in channel 0
                        {
                            for (int iDataIndex = 0; iDataIndex < m_HsadcDataStore.ChannelInfo[iChannelNum].Data.Count; iDataIndex++)
                            {
                                m_DictBrivatraWmfSignalData[(int)LSADC_Channel.HSADC_CCLine].AddPoints(m_HsadcDataStore.ChannelInfo[iChannelNum].Data[iDataIndex], -1);
                            }
                        }
                    }
                    m_HsadcDataStore = new RTDataChunk(0, 4000, 0);//make sure release memory in m_HsadcDataStore
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "End of Reset all RTDataChunk", DebLogIdentifierHost.NONE);
                }

                foreach (int chNum in m_DictBrivatraWmfSignalData.Keys)
                {
                    if (chNum == (int)LSADC_Channel.HSADC_CCLine)
                    {
                        m_DictBrivatraWmfSignalData[chNum].CloseWriteFile();
                        break;
                    } // END -- foreach chNum
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "GRLRTDataManager - TransferDataToFile_HSADC_Only(): " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// For every QD channel with a writer, builds one ushort stream of five words per chunk:
        /// the chunk timestamp split into four 16-bit words, low word first, then the channel's
        /// first sample. Each stream is written in one call, and every QD writer is closed
        /// afterwards.
        /// </summary>
        private void WriteQDdatatoFile()
        {
            Dictionary<int, List<ushort>> dictQDdata = GetQDfiles();

            for (int iChunkIndex = 0; (iChunkIndex < QdDataStore.Count); iChunkIndex++)
            {
                RTDataChunk chunk = QdDataStore[iChunkIndex] as RTDataChunk;

                foreach (int iChannelNum in chunk.ChannelInfo.Keys)
                {
                    if (dictQDdata.ContainsKey(iChannelNum))
                    {
                        dictQDdata[iChannelNum].AddRange(GetQDtimestamp(chunk.TimeStamp, true));
                        RTChannelData buffData = chunk.ChannelInfo[iChannelNum];
                        if (buffData.Data.Count > 0)
                        {
                            dictQDdata[iChannelNum].AddRange(GetQDtimestamp(buffData.Data[0], false));
                        }
                    }
                } // END -- foreach int iChannelNum
            } // END -- for iChunkIndex

            foreach (int chNum in dictQDdata.Keys)
            {
                foreach (int dictChnums in m_DictBrivatraWmfQDSignalData.Keys)
                {
                    if (dictChnums == chNum)
                    {
                        m_DictBrivatraWmfQDSignalData[dictChnums].WriteData(dictQDdata[chNum].ToArray(), 0, 0, -1);
                    }
                }
            }

            foreach (int chNum in m_DictBrivatraWmfQDSignalData.Keys)
            {
                m_DictBrivatraWmfQDSignalData[chNum].CloseWriteFile();
            } // END -- foreach chNum
        }

        /// <summary>
        /// One empty list per QD writer key, so only channels with a writer collect data.
        /// </summary>
        private Dictionary<int, List<ushort>> GetQDfiles()
        {
            Dictionary<int, List<ushort>> files = new Dictionary<int, List<ushort>>();

            foreach (KeyValuePair<int, BRIVATRAWfm> kvp in m_DictBrivatraWmfQDSignalData)
            {
                files.Add(kvp.Key, new List<ushort>());
            }

            return files;
        }

        /// <summary>
        /// Splits a timestamp into four 16-bit words, lowest first, or keeps the low 16 bits of a
        /// sample: 0x0001000200030004 gives 0x0004, 0x0003, 0x0002, 0x0001.
        /// </summary>
        private ushort[] GetQDtimestamp(long lData, bool isTimestamp)
        {
            ushort[] result = null;
            if (isTimestamp)
            {
                result = new ushort[4];
                result[0] = (ushort)(lData & 0xFFFF);
                result[1] = (ushort)((lData >> 16) & 0xFFFF);
                result[2] = (ushort)((lData >> 32) & 0xFFFF);
                result[3] = (ushort)((lData >> 48) & 0xFFFF);
            }
            else
            {
                result = new ushort[1];
                result[0] = (ushort)(lData & 0xFFFF);
            }
            return result;
        }
        #endregion Analog Plot Viewer functions

        #region Time and clock related functions
        /// <summary>
        /// Seconds to ticks; the cast truncates toward zero, so 2.5e-8 s gives 2 ticks.
        /// </summary>
        public long GetTicksForTime(double timeInSeconds)
        {
            long clockTime = 0;

            clockTime = (long)(timeInSeconds / m_ClkTickTimeSec);
            return clockTime;
        }

        /// <summary>
        /// Ticks to seconds: 100000 ticks give 0.001 s.
        /// </summary>
        public double GetTimeForTicks(long ticks)
        {
            double seconds = 0;
            seconds = ticks * m_ClkTickTimeSec;

            return seconds;
        }

        /// <summary>
        /// Returns samples from the chunk before the start tick through the last chunk starting at
        /// or before the stop tick, and reports the time span those chunks cover. It waits in
        /// CheckIfADCDataRead for the start tick first; if that times out the list is empty and the
        /// requested times are reported. The reported stop is the next chunk's timestamp, or the
        /// end of the last chunk computed from its sample count.
        /// </summary>
        public List<double> GetSamples(int channelNumber, double startTime, double timeIntervalInSeconds, out double dActualStartTimeInSec, out double dActualStopTimeInSec)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Start GetSamples()", DebLogIdentifierHost.NONE);
            List<double> channelVoltages = new List<double>();

            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);

            dActualStartTimeInSec = startTime;
            dActualStopTimeInSec = startTime + timeIntervalInSeconds;
            if (startClockTick == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    startClockTick = m_AdcDataStore.First().TimeStamp;
            }
            if (clockTickInterval == 0)
            {
                if (m_AdcDataStore.Count > 0)
                    clockTickInterval = m_AdcDataStore.Last().TimeStamp - startClockTick;
            }

            if (CheckIfADCDataRead(startClockTick))
            {
                long stopClockTick = startClockTick + clockTickInterval;

                long previous = m_AdcDataStore[0].TimeStamp;
                long curr = m_AdcDataStore[0].TimeStamp;
                bool flag = false;
                int chunkIndex = 0;

                for (int index = 1; index < m_AdcDataStore.Count; index++)
                {
                    RTDataChunk item = m_AdcDataStore[index];
                    curr = item.TimeStamp;
                    if (item.ChannelInfo.ContainsKey(channelNumber))
                    {
                        if (!flag)
                        {
                            // The first chunk holding the channel whose timestamp is at or past
                            // the start tick, while the chunk before it starts at or before the
                            // tick, begins the output, and that previous chunk's samples are
                            // included too.
                            if (startClockTick >= previous && startClockTick <= curr)
                            {
                                flag = true;
                                RTDataChunk previousChunk = m_AdcDataStore[index - 1];
                                dActualStartTimeInSec = GetTimeForTicks(previousChunk.TimeStamp);
                                channelVoltages.AddRange(Decode12BitADCValue(channelNumber, previousChunk.ChannelInfo[(channelNumber)].Data));
                                channelVoltages.AddRange(Decode12BitADCValue(channelNumber, item.ChannelInfo[(channelNumber)].Data));
                                chunkIndex = index;
                            }
                        }
                        else
                        {
                            chunkIndex = index;
                            // Chunks are added while their timestamp is at or below the stop tick.
                            if (stopClockTick >= curr)
                                channelVoltages.AddRange(Decode12BitADCValue(channelNumber, item.ChannelInfo[(channelNumber)].Data));
                            else
                            {
                                break;
                            }
                        }
                    }
                    previous = curr;
                }
                long time = m_AdcDataStore[chunkIndex].TimeStamp + (m_AdcDataStore[chunkIndex].TicksPerSample * m_AdcDataStore[chunkIndex].ValidSampleCount);
                if (chunkIndex < m_AdcDataStore.Count - 1)
                    time = m_AdcDataStore[chunkIndex + 1].TimeStamp;

                dActualStopTimeInSec = GetTimeForTicks(time);
            }
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "End GetSamples()Actual start time :" + dActualStartTimeInSec.ToString() + " Actual end time :" + dActualStopTimeInSec.ToString(), DebLogIdentifierHost.NONE);
            return channelVoltages;
        }
        /// <summary>
        /// Seconds wrapper returning the crossing time, 0 when none is found.
        /// </summary>
        public double GetClockTimeForVOltageValue(int channelNumber, double startTime, double timeIntervalInSeconds, double thresholdValue, bool isRisingEdge)
        {
            long startClockTick = GetTicksForTime(startTime);

            long clockTickInterval = GetTicksForTime(timeIntervalInSeconds);

            long value = GetClockTickForValue(channelNumber, startClockTick, clockTickInterval, thresholdValue, isRisingEdge);
            double s = GetTimeForTicks(value);
            return s;
        }
        #endregion

        public void SetPacketAndSignalData(List<RTDataChunk> lsadcData, Dictionary<LSADC_Channel, CalibrationData> calibdata)
        {
        }

        #region LSADC Firmware Decoding

        /// <summary>
        /// Drops queued HSADC buffers and the current HSADC chunk, so the next buffer starts from
        /// an empty chunk.
        /// </summary>
        public void ResetHSADCData()
        {
            m_HSADCRawDataCollection = new ConcurrentQueue<AdcRawData>();
            m_HsadcDataStore = new RTDataChunk(0, 4000, 0);
        }

        /// <summary>
        /// Maps each configured C2 channel to the Gen2 channel of the same enum name, keeping
        /// configuration order; channels without such a name are left out, and a null configuration
        /// gives an empty list.
        /// </summary>
        public List<C2Gen2_LSADC_Channel> Convert_LSADC_Channels_To_C2Gen2_LSADC_Channels(LSADC_Configuration adcConfiguration)
        {
            List<C2Gen2_LSADC_Channel> c2Gen2LSADCCfgChannels = new List<C2Gen2_LSADC_Channel>();
            try
            {
                if (adcConfiguration != null)
                {
                    List<LSADC_Channel> cfgChannels = adcConfiguration.GetAllChannels();
                    string[] src = Enum.GetNames(typeof(C2Gen2_LSADC_Channel));

                    for (int i1 = 0; i1 < cfgChannels.Count; i1++)
                    {
                        foreach (string item in src)
                        {
                            string itemName = cfgChannels[i1].ToString();
                            if (item.Equals(itemName))
                            {
                                C2Gen2_LSADC_Channel cses = (C2Gen2_LSADC_Channel)Enum.Parse(typeof(C2Gen2_LSADC_Channel), item);

                                c2Gen2LSADCCfgChannels.Add(cses);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return c2Gen2LSADCCfgChannels;
        }

        /// <summary>
        /// To provide list of C2 Gen2 configured channels in the LSADC0 
        /// </summary>
        public List<C2Gen2_LSADC_Channel> Get_C2Gen2_LSADC0_Channels(List<C2Gen2_LSADC_Channel> c2Gen2LSADCConfiguredChannels)
        {
            List<C2Gen2_LSADC_Channel> foundChannels = new List<C2Gen2_LSADC_Channel>();
            try
            {
                if (c2Gen2LSADCConfiguredChannels != null)
                {

                    // Result order follows this fixed list, not the input; only channels present
                    // in the input are returned.
                    List<C2Gen2_LSADC_Channel> srcChannels = new List<C2Gen2_LSADC_Channel>{
                                                                                C2Gen2_LSADC_Channel.PortB_VBUS_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PortB_CC2_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PortB_CC1_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PORTA_VBUS_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PORTA_CC1_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PORTA_CC2_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PORTA_EXT_VBUS_SENSE_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.FREE_CHANNEL_1
                                                                             };

                    for (int i = 0; i < srcChannels.Count; i++)
                    {
                        if (c2Gen2LSADCConfiguredChannels.Contains(srcChannels[i]))
                        {
                            foundChannels.Add(srcChannels[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return foundChannels;
        }

        /// <summary>
        /// To provide list of C2 Gen2 configured channels in the LSADC1 
        /// </summary>
        public List<C2Gen2_LSADC_Channel> Get_C2Gen2_LSADC1_Channels(List<C2Gen2_LSADC_Channel> c2Gen2LSADCConfiguredChannels)
        {
            List<C2Gen2_LSADC_Channel> foundChannels = new List<C2Gen2_LSADC_Channel>();
            try
            {
                if (c2Gen2LSADCConfiguredChannels != null)
                {
                    // Same filtering as Get_C2Gen2_LSADC0_Channels, with this ADC's fixed list
                    // setting the result order.
                    List<C2Gen2_LSADC_Channel> srcChannels = new List<C2Gen2_LSADC_Channel>{
                                                                                C2Gen2_LSADC_Channel.PORTA_VBUS_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PORTA_CC1_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PORTA_CC2_CURRENT,
                                                                                C2Gen2_LSADC_Channel.PortB_VBUS_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PortB_CC1_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PortB_CC2_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PORTB_EXT_VBUS_SENSE_VOLTAGE,
                                                                                C2Gen2_LSADC_Channel.PORTA_FUNC_OUT
                                                                             };

                    for (int i = 0; i < srcChannels.Count; i++)
                    {
                        if (c2Gen2LSADCConfiguredChannels.Contains(srcChannels[i]))
                        {
                            foundChannels.Add(srcChannels[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return foundChannels;
        }

        /// <summary>
        /// To provide list of C2 Gen2 configured channels in the LSADC2 
        /// </summary>
        public List<C2Gen2_LSADC_Channel> Get_C2Gen2_LSADC2_Channels(List<C2Gen2_LSADC_Channel> c2Gen2LSADCConfiguredChannels)
        {
            List<C2Gen2_LSADC_Channel> foundChannels = new List<C2Gen2_LSADC_Channel>();
            try
            {
                if (c2Gen2LSADCConfiguredChannels != null)
                {
                    // Same filtering as Get_C2Gen2_LSADC0_Channels, with this ADC's fixed list
                    // setting the result order.
                    List<C2Gen2_LSADC_Channel> srcChannels = new List<C2Gen2_LSADC_Channel>{
                                                                                C2Gen2_LSADC_Channel.PORTA_D_PLUS,
                                                                                C2Gen2_LSADC_Channel.PORTA_D_MINUS,
                                                                                C2Gen2_LSADC_Channel.PORTA_D_PLUS_CURRENT,
                                                                                C2Gen2_LSADC_Channel.EXT_CONNECTOR,
                                                                                C2Gen2_LSADC_Channel.PORTB_MA_ADC,
                                                                                C2Gen2_LSADC_Channel.FREE_ADC_1,
                                                                                C2Gen2_LSADC_Channel.FREE_ADC_2,
                                                                                C2Gen2_LSADC_Channel.FREE_ADC_3
                                                                             };

                    for (int i = 0; i < srcChannels.Count; i++)
                    {
                        if (c2Gen2LSADCConfiguredChannels.Contains(srcChannels[i]))
                        {
                            foundChannels.Add(srcChannels[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return foundChannels;
        }

        /// <summary>
        /// To convert the ADC reading in the LSADC in the form of mV and uA.
        /// </summary>
        /// <param name="channel">ADC channel.</param>
        /// <param name="adcValue">ADC value</param>
        /// <returns>Returns Actual value in terms of mV or uA</returns>
        public double ConvertADCToActual(LSADC_Channel channel, int adcValue)
        {
            double convertedValue = 0;
            try
            {
                // Every formula scales counts by 0.15625 and divides by 1000; VBUS voltage also
                // multiplies by 6, and the currents subtract an offset and divide by a factor.
                // 1000 counts on a VBUS voltage channel give 1000 * 6 * 0.15625 / 1000 = 0.9375.
                switch (channel)
                {
                    case LSADC_Channel.PORTA_VBUS_VOLTAGE:
                    case LSADC_Channel.PortB_VBUS_VOLTAGE:
                    case LSADC_Channel.PORTA_VBUS_VOLTAGE_CUST:
                        convertedValue = ((adcValue * 6 * 0.15625) / 1000);
                        break;
                    case LSADC_Channel.PORTA_VBUS_CURRENT:
                    case LSADC_Channel.PortB_VBUS_CURRENT:
                        // 32768 counts give (5120 - 4096) / 0.5 / 1000 = 2.048.
                        convertedValue = (((adcValue * 0.15625) - 4096) / 0.5 / 1000);
                        break;
                    case LSADC_Channel.PORTA_CC2_CURRENT:
                    case LSADC_Channel.PORTA_CC1_CURRENT:
                    case LSADC_Channel.PortB_CC2_CURRENT:
                    case LSADC_Channel.PortB_CC1_CURRENT:
                        // 32000 counts give (5000 - 5000) / 1000 = 0.
                        convertedValue = (((adcValue * 0.15625) - 5000) / 1 / 1000);
                        break;
                    case LSADC_Channel.PORTA_D_PLUS:
                    case LSADC_Channel.PORTA_D_MINUS:
                        convertedValue = ((adcValue * 0.15625) / 1000);
                        break;

                    case LSADC_Channel.PORTA_D_PLUS_CURRENT:
                        convertedValue = ((adcValue * 0.15625) / 100 / 1000);
                        break;
                    default:
                        convertedValue = ((adcValue * 0.15625) / 1000);
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return convertedValue;
        }

        /// <summary>
        /// Counterpart for LSADCChannel, with offsets of 5000 for VBUS_CURRENT and 3300 for the CC
        /// currents; LoadDefaultCalibration derives each channel's default gradient and offset from
        /// it.
        /// </summary>
        public double ConvertADCToActualVoltage(LSADCChannel channel, int adcValue)
        {
            double convertedValue = 0;
            try
            {
                switch (channel)
                {
                    case LSADCChannel.VBUS_CURRENT:
                        convertedValue = (((adcValue * 0.15625) - 5000) / 0.5 / 1000);
                        break;
                    case LSADCChannel.VBUS_DC_VOLTAGE:
                        convertedValue = ((adcValue * 6 * 0.15625) / 1000);
                        break;
                    case LSADCChannel.CC1_CURRENT:
                    case LSADCChannel.CC2_CURRENT:
                        // 21120 counts give 21120 * 0.15625 = 3300, so the result is 0.
                        convertedValue = (((adcValue * 0.15625) - 3300) / 1 / 1000);
                        break;
                    default:
                        convertedValue = ((adcValue * 0.15625) / 1000);
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.NONE);
            }

            return convertedValue;
        }
        #endregion

        #region Graph rendering related Data manipulation
        /// <summary>
        /// Shared by all instances and written into every waveform calibration header by the
        /// transfer methods.
        /// </summary>
        public static double CableComponsation = 0;
        #endregion
    }
}
