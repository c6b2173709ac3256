/*
 * Reads and writes a binary waveform file made of a header, parsed and serialized by
 * BRIVATRAWfmHeader, followed by 16-bit raw ADC samples, plus a companion ".qd.gwfm" file of
 * (timestamp, value) double pairs. On the write side, SetStreamProperties fills the header,
 * AddPoints and AddQuantizationData buffer values, and TransferSubSampledDataToFile and
 * TransferQDDataToFile append them and rewrite the header at position 0. On the read side,
 * ReadWaveform re-parses the header, decodes one chunk into DataChunkBuffer and records its index
 * window, and GetSafeData and the query methods built on it serve samples from that window or
 * reload it. One FileStream field is shared by the reader, the writer and whichever file is
 * currently open. Every open re-parses m_WfmHeader, so the quantization readers must reopen the
 * sample file afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppFrameWork;
using System.Linq;
using Newtonsoft.Json;

namespace AppFrameWork
{
    /// <summary>
    /// The reader and the writer both wrap the single m_RawFileStream field, so the sample file and
    /// the quantization file are never open together. Each reading method opens, seeks and closes
    /// on its own instead of keeping a position between calls.
    /// </summary>
    public class BRIVATRAWfm :StreamBaseSignal, ISignal, IStreamSignal
    {
        #region Members
        #region Private
        /// <summary>
        /// Raw ADC values accepted by AddPoints that are not yet on disk. They are flushed once the
        /// count reaches m_iChDataLimit, and also by CloseWriteFile.
        /// </summary>
        private List<int> ChannelData = null;
        /// <summary>
        /// Raised at the start of OpenFileForReading and lowered again once the reader exists.
        /// </summary>
        private bool IsFileBeingRead = false;
        /// <summary>
        /// AddPoints flushes ChannelData to the file as soon as it holds this many values.
        /// </summary>
        private int m_iChDataLimit = 100000;
        /// <summary>
        /// AddQuantizationData flushes QD_Data as soon as it holds this many entries.
        /// </summary>
        private int m_iQDDataLimit = 500;
        private long m_iFilesizelimit = 5000000;
        /// <summary>
        /// Running total of samples moved from ChannelData to disk. TransferSubSampledDataToFile
        /// copies it into RecordLength, and CurrentSampleTimeStamp and CurrentRecordLength report
        /// from it.
        /// </summary>
        private long DataCount = 0;
        /// <summary>
        /// Counts doubles written to the quantization file, two per record. The next append
        /// therefore starts at QDDataCount * 8 bytes past the header Offset.
        /// </summary>
        private long QDDataCount = 0;
        /// <summary>
        /// A negative value means "not set yet". AddPoints(int, double) keeps the first timestamp
        /// it is given only while this is negative, and UpdateAndWriteFileHeader copies it into a
        /// header whose StartTime is still negative.
        /// </summary>
        private double m_SignalStartTime = -2;
        private double m_SignalStopTime = -2;
        /// <summary>
        /// When true, WriteData logs whether the file length matches RecordLength * 2 + Offset
        /// after each append.
        /// </summary>
        private bool logData = false;
        private BinaryWriter m_FileWriter;
        private double m_PlotChunkLength;
        private long m_PlotChunkIndex;
        private long m_PlotChunkOffset;
        private string m_FileName = "";
        private string m_QDFileName = "";
        private long dataBufferOffset = 0;
        private long m_PlotPrevEnd = 0;
        private long m_PlotPrevStart = 0;
        private long m_RecordLength = 0;
        private long m_SampleRate = 0;
        /// <summary>
        /// Wraps m_RawFileStream. CloseReadFile closes and nulls both, and OpenFileForReading
        /// recreates them only when they are null.
        /// </summary>
        private BinaryReader m_FileReader = null;
        private FileStream m_RawFileStream = null;
        private double m_ClkTickInterval = 1e-8;
        /// <summary>
        /// Each of these two flags is polled by the opposite open method. A writer waits while
        /// IsReadEn is set, and a reader waits while IsWriteEn is set. After 50000 sleeps of 10 ms,
        /// roughly 500 seconds, the waiter clears the flag itself and goes on.
        /// </summary>
        private bool IsWriteEn = false;
        private bool IsReadEn = false;
        private bool m_AvgEn = false;
        /// <summary>
        /// Window length of the moving-average decoders. With 8, each smoothed value is the mean of
        /// 8 decoded samples.
        /// </summary>
        private int m_AvgPoints = 8;
        /// <summary>
        /// Threshold in thousandths. The idle decoder divides it by 1000, so 50 becomes a
        /// difference limit of 0.05 in decoded units.
        /// </summary>
        private int m_AvgThresholdVolt = 50;
        #endregion
        #region Public
        /// <summary>
        /// When true, the constructors throw without first posting a host status message and
        /// sleeping.
        /// </summary>
        public bool CalledFromBRIVATRAFormat = false;
        private long StreamLastWriteDataCount = 0;
        public BRIVATRAWfmHeader m_WfmHeader;
        /// <summary>
        /// When true, reads cover readLength / subSampleRatio stored samples, and InterpolateData
        /// spreads them over DataChunkBuffer, filling the gaps.
        /// </summary>
        private bool m_InterpolateData = false;
        /// <summary>
        /// Counts every value accepted by either AddPoints overload, including values still waiting
        /// in ChannelData.
        /// </summary>
        public long m_sampleIndex = 0;
        /// <summary>
        /// Together with m_StopTickIndex this is copied into the header on every header write and
        /// read back by ReadWaveform. GetTimeStampForValue uses both as its default range when
        /// given negative times.
        /// </summary>
        public long m_StartTickIndex = 0;
        public long m_StopTickIndex = 0;
        /// <summary>
        /// Ticks between consecutive stored samples. Each header write copies it into
        /// ADCsampleRateInTicks, which getSampleTimestamp and getSampleIndex scale by.
        /// </summary>
        public double ADCSampleRateTicks = 0;

        /// <summary>
        /// Maps the first timestamp of each run of quantization records, where neighbours are less
        /// than 10000 apart, to that run's span, end values, byte offset and size. GetValueAtTime
        /// fills it lazily through ReadQDData.
        /// </summary>
        private Dictionary<double, QDDetails> m_QDLookup = new Dictionary<double, QDDetails>();

        private List<long> QDTimeStampData = new List<long>();

        private Tuple<int, long> CurrentQDGroupData = null;


        private double m_LastQDTimeStamp = 0;
        private double m_QDGroupFirstTimeStamp = 0;
        private int m_QDGroupCount = 0;

        /// <summary>
        /// Serves two roles. It is the write buffer of AddQuantizationData and
        /// TransferQDDataToFile, and it holds the pairs ReadQDData decodes. FillDataBufferWithQD
        /// reads it through GetQDDataFromFile.
        /// </summary>
        private Dictionary<double, double> QD_Data = new Dictionary<double, double>();
        /// <summary>
        /// Decoded values from the last Read12BitADCDataFile call before they are copied or
        /// interpolated into DataChunkBuffer.
        /// </summary>
        public List<double> ChunkData = null;

        #endregion
        #region Properties
        public double SignalStartTime { get { return m_SignalStartTime; } }
        public double SignalStopTime { get { return m_SignalStopTime; } }
        public double AdcMultiplyer { get { return m_WfmHeader.ADCMultiplyer; } }
        public bool InterpolateSamples { set { m_InterpolateData = value; } }

        /// <summary>
        /// Returns samples flushed to disk so far, not the header's RecordLength and not values
        /// still buffered.
        /// </summary>
        public double CurrentRecordLength { get { return DataCount; } }
        public double CurrentSampleTimeStamp
        {
            get
            {
                // With sub-sampling, DataCount counts stored samples, so it is scaled to full-rate
                // index units first. For example, DataCount 1000 with ratio 4 gives the timestamp
                // of index 4000, which is 4000 * ADCsampleRateInTicks + StartTickIndex.
                if (m_WfmHeader.subSampleRatio > 1)
                    return getSampleTimestamp(DataCount * m_WfmHeader.subSampleRatio);
                else return getSampleTimestamp(DataCount);

            }
        }

        public double CurrentSampleRate
        {
            get { return m_WfmHeader.ADCsampleRate; }
        }

        public string FileName { get { return m_FileName; } }
        #endregion
        #endregion Members

        #region CTOR
        /// <summary>
        /// Either prepares a new or existing file for writing or checks that an existing file has a
        /// readable header. No file stays open when it returns. Failures are logged and rethrown to
        /// the caller.
        /// </summary>
        public BRIVATRAWfm(string fileName, bool isCalledFromBRIVATRAFmt = false, bool openForWriting = false, double sampleIntervel = 1e-6, double triggerPos = 10, BRIVATRAWfmType wfmType = BRIVATRAWfmType.ScopeWaveForm)
        {
            try
            {
                m_FileName = fileName;
                ChannelData = new List<int>();
                ChunkData = new List<double>();
                SampleRate = 1.0;
                var bSuccess = true;
                UpdateHighLow = true;
                UpdateMinMax = true;
                CreateDisplayBuffer = true;
                CalledFromBRIVATRAFormat = isCalledFromBRIVATRAFmt;
                m_WfmHeader = new BRIVATRAWfmHeader();
                // A missing file is an error only when reading. When writing,
                // FileMode.OpenOrCreate lets OpenFileForWriting create it.
                if (!File.Exists(fileName) && !openForWriting)
                {
                    if (!CalledFromBRIVATRAFormat)
                    {
                        FWAppObj.FWHost.StatusMessage = fileName + "is not a valid WFM Format";
                        System.Threading.Thread.Sleep(5000);
                    }
                    throw new FileNotFoundException("File Not Found", fileName);
                }

                // The header is written at offset 0 with RecordLength 0. An existing file is
                // opened, not truncated, so any bytes past the header stay in place.
                if (openForWriting)
                {
                    OpenFileForWriting();
                    m_WfmHeader.FmtVersion = "##BRIVATRA:001##";
                    m_WfmHeader.RecordLength = 0;
                    m_WfmHeader.SampleIntervel = sampleIntervel;
                    m_WfmHeader.TriggerPosition = TriggerPosition;
                    m_WfmHeader.WfmType = wfmType;
                    // UpdateAndWriteFileHeader merges the instance's tick and length fields into
                    // the header, serializes it again and writes it at the start of the file.
                    m_WfmHeader.WriteHeaderInBuffer();
                    UpdateAndWriteFileHeader();
                    // Closing the writer lowers IsWriteEn, so later reads do not wait on it. The
                    // pending buffers are still empty at this point, so nothing else is written.
                    CloseWriteFile();

                }
                else
                {
                    // ReadFileHeader returns true whenever it finishes. A file too short or
                    // malformed for the header therefore surfaces as an exception, which is caught
                    // below.
                    OpenFileForReading();
                    if (!ReadFileHeader())
                    {
                        if (!CalledFromBRIVATRAFormat)
                        {
                            FWAppObj.FWHost.StatusMessage = fileName + "is not a valid BRIVATRA Format";
                            System.Threading.Thread.Sleep(4000);
                        }
                        throw new InvalidDataException(fileName + "is not a valid BRIVATRA File Format");
                    }
                    CloseReadFile();
                }

                if (!bSuccess)
                {
                    if (!CalledFromBRIVATRAFormat)
                    {
                        FWAppObj.FWHost.StatusMessage = fileName + "is not a valid file Format";
                        System.Threading.Thread.Sleep(4000);
                    }
                    throw new InvalidDataException("Invalid Data Found");
                }

                if (FWAppObj.FWHost.PropertyBag != null)
                {
                }
            }
            catch (Exception expWfmCTOR)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->BRIVATRAWfm()" + expWfmCTOR, DebLogIdentifierHost.NONE);
                CloseReadFile();
                throw;
            }
            // CloseReadFile checks both fields for null, so calling it after a branch that already
            // closed the file has no effect.
            CloseReadFile();

        }

        /// <summary>
        /// Unlike the first constructor, the write path here only builds the header in memory and
        /// never touches the disk. The first WriteData call creates the file and writes this
        /// header. CalledFromBRIVATRAFormat keeps its default of false, so failures always post a
        /// status message and sleep first.
        /// </summary>
        public BRIVATRAWfm(string fileName, bool openForWriting, BRIVATRAWfmType wfmType)
        {
            m_FileName = fileName;
            ChannelData = new List<int>();
            ChunkData = new List<double>();
            SampleRate = 1.0;
            var bSuccess = true;
            UpdateHighLow = true;
            UpdateMinMax = true;
            CreateDisplayBuffer = true;
            m_WfmHeader = new BRIVATRAWfmHeader();
            if (!File.Exists(fileName) && !openForWriting)
            {

                if (!CalledFromBRIVATRAFormat)
                {
                    FWAppObj.FWHost.StatusMessage = fileName + "is not a valid WFM Format";
                    System.Threading.Thread.Sleep(5000);
                }
                throw new FileNotFoundException("File Not Found", fileName);
            }

            if (openForWriting)
            {
                m_WfmHeader.FmtVersion = "##BRIVATRA:001##";
                m_WfmHeader.RecordLength = 0;
                m_WfmHeader.TriggerPosition = TriggerPosition;
                m_WfmHeader.WfmType = wfmType;
                m_WfmHeader.WriteHeaderInBuffer();
            }
            else
            {
                OpenFileForReading();
                // The reader is closed before the result is checked, so no stream is left open
                // when the exception is thrown.
                var headerRead = ReadFileHeader();
                CloseReadFile();
                if (!headerRead)
                {
                    if (!CalledFromBRIVATRAFormat)
                    {
                        FWAppObj.FWHost.StatusMessage = fileName + "is not a valid BRIVATRA Format";

                        System.Threading.Thread.Sleep(4000);
                    }
                    throw new InvalidDataException(fileName + "is not a valid BRIVATRA File Format");
                }
            }
            if (!bSuccess)
            {
                if (!CalledFromBRIVATRAFormat)
                {
                    FWAppObj.FWHost.StatusMessage = fileName + "is not a valid file Format";

                    System.Threading.Thread.Sleep(4000);
                }
                throw new InvalidDataException("Invalid Data Found");
            }
        }
        /// <summary>
        /// Creates an instance with no file name and no ChunkData list, and resets the display
        /// write position.
        /// </summary>
        public BRIVATRAWfm()
        {
            ChannelData = new List<int>();
            UpdateHighLow = true;
            UpdateMinMax = true;
            CreateDisplayBuffer = true;
            CalledFromBRIVATRAFormat = false;
            m_WfmHeader = new BRIVATRAWfmHeader();
            m_DisplayBuffInd = 0;
        }
        #endregion

        #region methods
        #region ISignal Interface implementations
        #region from sampleStream
        /// <summary>
        /// Reads the first ChunkLength samples of the record.
        /// </summary>
        public override bool ReadWaveform()
        {
            var retVal = ReadWaveform(0, ChunkLength);
            return retVal;
        }
        /// <summary>
        /// Re-parses the header on every call, so record length and tick values follow whatever the
        /// file currently holds. It then decodes readLength samples starting at readStartIndex into
        /// DataChunkBuffer.
        /// </summary>
        public override bool ReadWaveform(long readStartIndex, long readLength)
        {
            var retVal = false;
            try
            {
                if (!OpenFileForReading()) return false;
                ReadFileHeader();
                // The start tick count is scaled by 1e-8, the same factor as m_ClkTickInterval.
                m_SignalStartTime = m_WfmHeader.StartTickIndex * 1e-8;
                m_StartTickIndex = m_WfmHeader.StartTickIndex;
                m_StopTickIndex = m_WfmHeader.StopTickIndex;
                SampleRate = m_WfmHeader.ADCsampleRateInTicks * 1e-8;
                RecordLength = m_WfmHeader.RecordLength;
                // RecordLengthNormalized is RecordLength * subSampleRatio, so this check is done
                // in full-rate index units. With 1000 stored samples and ratio 4, start indices up
                // to 3999 pass.
                if (!(readStartIndex < m_WfmHeader.RecordLengthNormalized))
                {
                    CloseReadFile();
                    return false;
                }
                m_FileReader.BaseStream.Seek(m_WfmHeader.Offset, SeekOrigin.Begin);
                // Only AdcWaveForm data is decoded. Any other type leaves retVal false, and the
                // file is closed below.
                switch (m_WfmHeader.WfmType)
                {
                    case BRIVATRAWfmType.AdcWaveForm:
                        {
                            retVal = Read12BitADCDataFile(readStartIndex, readLength);
                            break;
                        }
                }
            }
            catch (Exception expCriticalError)
            {
                throw expCriticalError;
            }
            CloseReadFile();
            return retVal;
        }

        /// <summary>
        /// Reloads a full DataChunkBuffer-sized window beginning at signalIndex. GetSafeData calls
        /// this when an index falls outside the current chunk.
        /// </summary>
        public override bool ReadWaveform(long signalIndex)
        {
            return ReadWaveform(signalIndex, DataChunkBuffer.Length);
        }

        /// <summary>
        /// Rebuilds m_QDLookup and QD_Data from the companion quantization file. Because that file
        /// is opened through the shared stream and re-parses m_WfmHeader, the sample file is closed
        /// first and its header is read again at the end.
        /// </summary>
        private bool ReadQDData()
        {
            bool retVal = false;
            int contDataPoints = 0;
            int contDataIndexStart = 0;

            double qdTime = 0;
            double qdVal = 0;
            double lastQDVal = 0;
            double lastQDTime = 0;

            CloseReadFile();
            try
            {
                // The companion path keeps only the text before the first '.', so "run1.gwfm"
                // becomes "run1.qd.gwfm". A '.' earlier in the path, for example in a folder name,
                // also ends that first piece.
                string[] attribBits = this.m_FileName.Split('.');
                string qdFile = attribBits[0] + ".qd.gwfm";
                QD_Data.Clear();

                if (File.Exists(qdFile))
                {
                    OpenFileForReading(qdFile);
                    // From here m_WfmHeader describes the quantization file, not the sample file.
                    var bHeader = ReadFileHeader();
                    var temparray = DataChunkBuffer;
                    int retioffset = m_WfmHeader.Offset;
                    m_FileReader.BaseStream.Seek(retioffset, SeekOrigin.Begin);

                    // RecordLength counts doubles here, because TransferQDDataToFile adds 2 per
                    // record. So i steps by 2 while each pass reads one 16-byte pair.
                    for (int i = 0; i < m_WfmHeader.RecordLength; i += 2)
                    {
                        double timeStamp = m_FileReader.ReadDouble();
                        // The stored value is scaled by this constant before conversion. In
                        // current-factor mode the result is (data * 2 - 2.5) / ADCMultiplyer, so
                        // data 1.5 with multiplier 0.5 gives 1.0. Otherwise the result is data *
                        // ADCMultiplyer.
                        double data = (double)0.0006103515625 * m_FileReader.ReadDouble();
                        double actualData = 0;
                        if (m_WfmHeader.IscurrentFactor)
                        {
                            actualData = (data * 2 - 2.5) / m_WfmHeader.ADCMultiplyer;
                        }
                        else
                        {
                            actualData = data * m_WfmHeader.ADCMultiplyer;
                        }

                        // Records closer than 10000 timestamp units to the previous one extend the
                        // current run. For example, records at 50000 and then 55000 form one run,
                        // and a record at 90000 closes it and starts a new run keyed at 90000.
                        if ((timeStamp - lastQDTime) < 10000)
                        {
                            contDataPoints += 1;
                        }
                        else
                        {
                            // lastQDTime is still 0 only for the first record, so no finished run
                            // exists yet to store.
                            if (lastQDTime != 0)
                            {
                                m_QDLookup.Add(qdTime, new QDDetails(qdTime, lastQDTime, qdVal, lastQDVal, contDataIndexStart, contDataPoints));
                                contDataPoints = 0;
                            }
                            else
                            {
                                contDataPoints += 1;
                            }
                            qdTime = timeStamp;
                            qdVal = actualData;
                            // The pair just read was 16 bytes, so this is the byte offset where
                            // the run's first record begins. GetQDSamples seeks straight to it.
                            contDataIndexStart = (int)(m_FileReader.BaseStream.Position - 16);
                        }
                        lastQDVal = actualData;
                        lastQDTime = timeStamp;
                        // A repeated timestamp makes Add throw. The catch below logs it, and
                        // decoding stops at that record.
                        QD_Data.Add(timeStamp, actualData);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "QD Decode :" + timeStamp.ToString() + "," + actualData.ToString(), DebLogIdentifierHost.NONE);
                    }
                }
                else
                {

                }

                // The last run is never closed by a larger gap inside the loop, so it is stored
                // here.
                if (contDataPoints > 0)
                {
                    m_QDLookup.Add(qdTime, new QDDetails(qdTime, lastQDTime, qdVal, lastQDVal, contDataIndexStart, contDataPoints));
                }
            }
            catch (Exception expName)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->ReadQDData()" + expName, DebLogIdentifierHost.NONE);
            }
            // Leaves the sample file open for reading with its own header parsed again, ready for
            // the GetSamples fallback in GetValueAtTime.
            CloseReadFile();
            OpenFileForReading();
            var bHeader1 = ReadFileHeader();

            return retVal;
        }

        /// <summary>
        /// Returns requiredSamplesCount decoded values starting at sampleIndex without touching
        /// DataChunkBuffer or the chunk window. On failure, or when sampleIndex lies past
        /// RecordLength, the zero-filled array is returned.
        /// </summary>
        private double[] GetSamples(long sampleIndex, long requiredSamplesCount)
        {
            double[] values = new double[requiredSamplesCount];
            try
            {
                if (!OpenFileForReading()) return values;
                ReadFileHeader();

                long offset = 0;
                int length = 0;
                if (sampleIndex > this.RecordLength) return values;
                // Each sample takes 2 bytes after the header. With interpolation on, index and
                // count shrink by the ratio: with ratio 4, sampleIndex 100 and count 8 read 2
                // stored samples starting at byte 50 + Offset.
                if (this.m_InterpolateData)
                {
                    length = (int)(requiredSamplesCount / m_WfmHeader.subSampleRatio);
                    offset = (sampleIndex / m_WfmHeader.subSampleRatio) * 2 + m_WfmHeader.Offset;
                }
                else
                {
                    length = (int)(requiredSamplesCount);
                    offset = sampleIndex * 2 + m_WfmHeader.Offset;
                }
                m_FileReader.BaseStream.Seek(offset, SeekOrigin.Begin);
                List<ushort> data = new List<ushort>();
                // Channel 40's weighted decoder consumes up to 9 raw samples beyond the requested
                // ones, so they are read here as well.
                long weightedSamples = WeightedAvgExtraSamples(offset, length);

                for (int i = 0; i < length + weightedSamples; i++)
                {
                    data.Add(m_FileReader.ReadUInt16());
                }
                // For channel 40 the weighted decoder returns 9 fewer values than it is given, so
                // the extra samples bring the result back to the requested length when the file
                // holds them. Other channels get one value per raw sample.
                var adcValues = Decode12BitSampleData_HsadcAvgWeightedAvg(data.ToArray());


                values = adcValues.ToArray();
            }
            catch (Exception expFile)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetSamples()" + expFile, DebLogIdentifierHost.NONE);
            }
            CloseReadFile();
            return values;
        }

        /// <summary>
        /// Reads one run described by qdDetails from the quantization file and applies the same
        /// scaling as ReadQDData. It returns an empty dictionary when the file is missing, and
        /// leaves the sample file reopened with its header re-parsed.
        /// </summary>
        private Dictionary<double, double> GetQDSamples(QDDetails qdDetails)
        {
            Dictionary<double, double> QDData = new Dictionary<double, double>();
            CloseReadFile();
            try
            {
                string[] attribBits = this.m_FileName.Split('.');
                string qdFile = attribBits[0] + ".qd.gwfm";
                if (File.Exists(qdFile))
                {
                    OpenFileForReading(qdFile);
                    ReadFileHeader();
                    int index = qdDetails.QDGroupFileOffset;
                    m_FileReader.BaseStream.Seek(index, SeekOrigin.Begin);
                    for (int count = 0; count < qdDetails.QDGroupSize; count++)
                    {
                        double timeStamp = m_FileReader.ReadDouble();
                        double data = (double)0.0006103515625 * m_FileReader.ReadDouble();
                        double actualData = 0;
                        if (m_WfmHeader.IscurrentFactor)
                        {
                            actualData = (data * 2 - 2.5) / m_WfmHeader.ADCMultiplyer;
                        }
                        else
                        {
                            actualData = data * m_WfmHeader.ADCMultiplyer;
                        }
                        QDData.Add(timeStamp, actualData);
                    }
                }
                else
                {

                }


            }
            catch (Exception expName)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetSamples()" + expName, DebLogIdentifierHost.NONE);
            }
            CloseReadFile();
            OpenFileForReading();
            ReadFileHeader();
            return QDData;
        }

        #endregion

        #region from BRIVATRAWfm Format

        /// <summary>
        /// Decodes readLength samples from readStartIndex into ChunkData and DataChunkBuffer and
        /// records the chunk window. The caller must have opened the file and parsed the header.
        /// </summary>
        private bool Read12BitADCDataFile(long readStartIndex, long readLength)
        {
            try
            {
                ChunkData.Clear();
                // Zeroing matters for two reasons. A short read leaves no stale values behind, and
                // InterpolateChunkDataBuffer only fills slots that still hold 0.
                Array.Clear(this.DataChunkBuffer, 0, this.DataChunkBuffer.Length);
                long offset = 0;
                int length = 0;
                if (!(readStartIndex < m_WfmHeader.RecordLength)) return false;
                // Requests past the end are cut short. With RecordLength 1000, start 900 and
                // length 500, only 100 samples are read.
                if (m_WfmHeader.RecordLength < readStartIndex + readLength)
                {
                    readLength = m_WfmHeader.RecordLength - readStartIndex;
                }
                if (readLength < 0) return false;
                if (this.m_InterpolateData)
                {
                    length = (int)(readLength / m_WfmHeader.subSampleRatio);
                    offset = (readStartIndex / m_WfmHeader.subSampleRatio) * 2 + m_WfmHeader.Offset;
                }
                else
                {
                    length = (int)(readLength);
                    offset = (readStartIndex) * 2 + m_WfmHeader.Offset;
                }
                m_FileReader.BaseStream.Seek(offset, SeekOrigin.Begin);
                List<ushort> data = new List<ushort>();
                long weightedSamples = WeightedAvgExtraSamples(offset, length);

                for (int i = 0; i < length + weightedSamples; i++)
                {
                    data.Add(m_FileReader.ReadUInt16());
                }
                ChunkData = Decode12BitSampleData_HsadcAvgWeightedAvg(data.ToArray());

                // The copy is one-to-one, so DataChunkBuffer must hold at least ChunkData.Count
                // values. Otherwise the index exception is logged and false is returned.
                if (!m_InterpolateData)
                {
                    for (int index = 0; index < ChunkData.Count; index++)
                    {
                        DataChunkBuffer[index] = ChunkData[index];
                    }
                }
                else
                {
                    InterpolateData(ChunkData);

                }
                // GetSafeData compares indices against this window to decide whether a reload is
                // needed.
                ChunkStartIndex = readStartIndex;
                ChunkEndIndex = readStartIndex + readLength;
            }
            catch (Exception expFileLoad)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->Read12BitADCDataFile()" + expFileLoad, DebLogIdentifierHost.NONE);
                return false;
            }
            return true;
        }
        /// <summary>
        /// How many raw samples past the asked ones Decode12BitSampleData_HsadcAvgWeightedAvg takes:
        /// channel 40 weighs the 9 samples from each one, as far as the file holds them.
        /// </summary>
        private long WeightedAvgExtraSamples(long offset, int length)
        {
            // Example: with 20 samples left after offset and length 15, the result is 5. With 100
            // left, it is capped at 9.
            return m_WfmHeader.ChannelNumber == 40 ? Math.Clamp((m_FileReader.BaseStream.Length - offset) / 2 - length, 0, 9) : 0;
        }
        /// <summary>
        /// Channels other than 40 are decoded one-to-one through RTDataManager. Channel 40 is
        /// converted with the header calibration in Decode12BitSampleData_Offline and smoothed by a
        /// 9-point weighted window. Output k is the weighted mean of raw samples k through k+8, so
        /// n inputs give n - 9 outputs.
        /// </summary>
        private List<double> Decode12BitSampleData_HsadcAvgWeightedAvg(ushort[] rawData)
        {
            List<double> retValue = new List<double>();
            try
            {
                if (m_WfmHeader.ChannelNumber != 40)
                {
                    return Decode12BitSampleData(rawData);
                }
                // The weights add up to 6.4, and dividing by that sum means a constant input comes
                // out unchanged.
                List<double> weightedChunkAvgKernel = new List<double>() { 0.4, 0.6, 0.8, 0.9, 1.0, 0.9, 0.8, 0.6, 0.4 };
                double weightedChunkAvgKernelSum = 0;
                for (int index = 0; index < weightedChunkAvgKernel.Count; index++)
                {
                    weightedChunkAvgKernelSum += weightedChunkAvgKernel[index];
                }
                double currentVal = 0;
                double weightedChunkAvg = 0;
                List<double> currentWeightedChunkAvgBuffer = new List<double>();
                // Primes the window with the first 9 values. Fewer than 9 raw samples makes this
                // loop throw, and the method then logs and returns an empty list.
                for (int index = 0; index < weightedChunkAvgKernel.Count; index++)
                {
                    currentWeightedChunkAvgBuffer.Add(Decode12BitSampleData_Offline(rawData[index]));
                }
                for (int index = weightedChunkAvgKernel.Count; index < rawData.Length; index++)
                {
                    currentVal = Decode12BitSampleData_Offline(rawData[index]);
                    double weightedChunkSum = 0;
                    for (int kernelIndex = 0; kernelIndex < weightedChunkAvgKernel.Count; kernelIndex++)
                    {
                        weightedChunkSum += currentWeightedChunkAvgBuffer[kernelIndex] * weightedChunkAvgKernel[kernelIndex];
                    }
                    // Slides the window by one after each output: the oldest value drops out and
                    // the newest joins.
                    currentWeightedChunkAvgBuffer.RemoveAt(0);
                    currentWeightedChunkAvgBuffer.Add(currentVal);
                    retValue.Add(weightedChunkSum / weightedChunkAvgKernelSum);
                }
            }
            catch (Exception expAvg)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm -> Decode12BitSampleData_HsadcAvg() : retval = " + retValue.Count.ToString() + " -- " + expAvg, DebLogIdentifierHost.NONE);
            }
            return retValue;
        }

        /// <summary>
        /// Eight-point moving average over RTDataManager-decoded values, with one output per input.
        /// The window is primed with the first m_AvgPoints values, so outputs 0 to 7 all equal the
        /// mean of samples 0 to 7. From index 7 on, output i is the mean of samples i-7 to i. Fewer
        /// than m_AvgPoints inputs gives an empty list.
        /// </summary>
        private List<double> Decode12BitSampleData_HsadcAvg(ushort[] rawData)
        {
            List<double> retValue = new List<double>();
            try
            {
                int averageWindowSize = m_AvgPoints;
                double tempVal = 0;
                double avgVal = 0;
                List<double> avgBuffer = new List<double>();
                for (int index = 0; index < averageWindowSize; index++)
                {
                    // Outside current-factor mode, the header's CableComponsation is added to the
                    // raw code before decoding.
                    if (m_WfmHeader.IscurrentFactor)
                    {
                        tempVal = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawData[index], true);
                    }
                    else
                    {
                        tempVal = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, (int)(rawData[index] + m_WfmHeader.CableComponsation), true);
                    }
                    avgBuffer.Add(tempVal);
                    avgVal += tempVal;
                }
                for (int index = 0; index < rawData.Length; index++)
                {
                    int data = rawData[index];
                    double actualData = 0;
                    if (m_WfmHeader.IscurrentFactor)
                    {
                        actualData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, data, true);
                    }
                    else
                    {
                        actualData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, (int)(data + m_WfmHeader.CableComponsation), true);
                    }
                    avgVal = avgVal - avgBuffer[0] + actualData;
                    double smoothValue = avgVal / averageWindowSize;
                    retValue.Add(smoothValue);
                    avgBuffer.RemoveAt(0);
                    avgBuffer.Add(actualData);

                }
            }
            catch (Exception expAvg)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm -> Decode12BitSampleData_HsadcAvg()" + expAvg, DebLogIdentifierHost.NONE);
            }
            return retValue;
        }
        /// <summary>
        /// Smooths only where the signal is steady. Each sample is compared with the one
        /// m_AvgPoints positions ahead. A decoded difference above 0.05 passes the sample through
        /// unaveraged and resets the window. Otherwise a window is started or slid. It produces
        /// rawData.Length - m_AvgPoints - 2 values, so 20 inputs with window 8 give 10.
        /// </summary>
        private List<double> Decode12BitSampleData_HsadcAvg_WhileIDle(ushort[] rawData)
        {
            List<double> retValue = new List<double>();
            try
            {
                int averageWindowSize = m_AvgPoints;
                double tempVal = 0;
                double avgVal = 0;
                double maxDiff = m_AvgThresholdVolt / 1000.0;
                List<double> avgBuffer = new List<double>();
                for (int index = 0; index < rawData.Length - averageWindowSize - 2; index++)
                {
                    int rawCurData = rawData[index];
                    int rawNextData = rawData[index + averageWindowSize];
                    double curData = 0;
                    double nextData = 0;
                    curData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawCurData, true);
                    nextData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawNextData, true);

                    if (Math.Abs(nextData - curData) > maxDiff)
                    {
                        retValue.Add(curData);
                        avgBuffer.Clear();
                    }
                    else
                    {
                        // An empty window, either at the start or after a jump, is rebuilt from
                        // the next m_AvgPoints samples before averaging resumes.
                        if (avgBuffer.Count <= 0)
                        {
                            avgVal = 0;
                            for (int i = 0; i < averageWindowSize; i++)
                            {
                                tempVal = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawData[index + i], true);
                                avgBuffer.Add(tempVal);
                                avgVal += tempVal;
                            }
                            double smoothValue = avgVal / averageWindowSize;
                            retValue.Add(smoothValue);
                            continue;
                        }
                        // Slides the window by dropping its oldest value and adding the sample
                        // m_AvgPoints positions ahead.
                        avgVal = avgVal - avgBuffer[0] + nextData;
                        double smoothValue1 =  avgVal / averageWindowSize;
                        retValue.Add(smoothValue1);
                        avgBuffer.RemoveAt(0);
                        avgBuffer.Add(nextData);
                    }
                }
            }
            catch (Exception expAvg)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm -> Decode12BitSampleData_HsadcAvg_WhileIDle()" + expAvg, DebLogIdentifierHost.NONE);
            }
            return retValue;
        }
        /// <summary>
        /// Passes decoded values strictly between 0.1 and 1 through unaveraged, so a value of 0.5
        /// is kept as is. Values outside that band, such as 1.2, are replaced by a moving average
        /// built and slid like the idle decoder's. The output count is also rawData.Length -
        /// m_AvgPoints - 2.
        /// </summary>
        private List<double> Decode12BitSampleData_HsadcAvg_Btw80p20p(ushort[] rawData)
        {
            List<double> retValue = new List<double>();
            try
            {
                int averageWindowSize = m_AvgPoints;
                double tempVal = 0;
                double avgVal = 0;
                double maxDiff = m_AvgThresholdVolt / 1000.0;
                List<double> avgBuffer = new List<double>();
                double min = 0.1;
                double max = 1 ;
                for (int index = 0; index < rawData.Length - averageWindowSize - 2; index++)
                {
                    int rawCurData = rawData[index];
                    double curData = 0;
                    curData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawCurData, true);

                    if(curData > min && curData < max)
                    {
                        retValue.Add(curData);
                        avgBuffer.Clear();
                    }
                    else
                    {
                        if (avgBuffer.Count <= 0)
                        {
                            avgVal = 0;
                            for (int i = 0; i < averageWindowSize; i++)
                            {
                                tempVal = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawData[index + i], true);
                                avgBuffer.Add(tempVal);
                                avgVal += tempVal;
                            }
                            double smoothValue = avgVal / averageWindowSize;
                            retValue.Add(smoothValue);
                            continue;
                        }
                        avgVal = avgVal - avgBuffer[0] + curData;
                        double smoothValue1 = avgVal / averageWindowSize;
                        retValue.Add(smoothValue1);
                        avgBuffer.RemoveAt(0);
                        avgBuffer.Add(curData);
                    }
                }
            }
            catch (Exception expAvg)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm -> Decode12BitSampleData_HsadcAvg_Btw80p20p()" + expAvg, DebLogIdentifierHost.NONE);
            }
            return retValue;
        }

        /// <summary>
        /// Decodes each raw code through RTDataManager. Outside current-factor mode
        /// CableComponsation is added first, so raw 2000 with compensation 5 is decoded as 2005. If
        /// decoding throws, the values produced so far are returned.
        /// </summary>
        private List<double> Decode12BitSampleData(ushort[] rawData)
        {
            List<double> values = new List<double>();
            try
            {
                for (int index = 0; index < rawData.Length; index++)
                {
                    int rawData1 = rawData[index];
                    if (m_WfmHeader.IscurrentFactor)
                    {
                        double actualData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, rawData1, true);
                        values.Add(actualData);
                    }
                    else
                    {
                        double actualData = FWAppObj.FWHost.RTDataManager.Decode12BitADCValue((int)m_WfmHeader.ChannelNumber, (int)(rawData1 + m_WfmHeader.CableComponsation), true);
                        values.Add(actualData);
                    }
                }
            }
            catch (Exception expFileLoad)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->get12BitSampleData()" + expFileLoad, DebLogIdentifierHost.NONE);

            }
            return values;
        }
        /// <summary>
        /// Converts a raw code with the header calibration as raw / ChannelCaliGradient -
        /// ChannelCaliConstant. For example, raw 2048 with gradient 1024 and constant 0.5 gives
        /// 1.5.
        /// </summary>
        private double Decode12BitSampleData_Offline(int rawData)
        {
            double value = 0;
            try
            {
                int data = rawData;
                double actualData = (data) / m_WfmHeader.ChannelCaliGradient - m_WfmHeader.ChannelCaliConstant;
                value = actualData;
            }
            catch (Exception expFileLoad)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->Decode12BitSampleData_Offline()" + expFileLoad, DebLogIdentifierHost.NONE);

            }
            return value;
        }

        /// <summary>
        /// Appends data at the current end of the file and then rewrites the header at offset 0.
        /// Each value takes 2 bytes through BinaryWriter. The file is closed again on every call,
        /// and the result is false in every case.
        /// </summary>
        public bool WriteData(ushort[] data, double sampleIntervel, double triggerPosition, long dataStartIndex = -1)
        {
            try
            {
                if (!OpenFileForWriting())
                { }


                var seekSeparator = (m_FileWriter.BaseStream.Length);

                // An empty file, such as one created by the second constructor, has no header yet.
                // The first samples go to the header Offset, and the header itself is written just
                // below.
                if (seekSeparator == 0)
                    seekSeparator = m_WfmHeader.Offset;
                m_FileWriter.BaseStream.Seek(seekSeparator, SeekOrigin.Begin);
                for (int index = 0; index < data.Length; index++)
                {
                    var sampleData = (ushort)(data[index]);
                    m_FileWriter.Write(sampleData);
                }

                m_FileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                UpdateAndWriteFileHeader();

                if (logData)
                {
                    // For example, 1000 samples after a 512-byte header should make the file 2512
                    // bytes long.
                    long expFileSize = m_WfmHeader.RecordLength * 2 + m_WfmHeader.Offset;
                    long fileSize = (m_FileWriter.BaseStream.Length);
                    string debMessage = "BRIVATRAWfm: write steamer : ";
                    if (expFileSize != fileSize)
                        debMessage += "False: ";
                    debMessage += "RecLen = " + m_WfmHeader.RecordLength.ToString() + " FileSize = " + fileSize.ToString() + " ExpFileSize = " + expFileSize.ToString();
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, debMessage, DebLogIdentifierHost.NONE);


                }
            }
            catch (Exception expWfmWrite)
            { FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAWfm : WriteData() - ", expWfmWrite); }

            CloseWriteFile();
            return false;
        }

        /// <summary>
        /// Merges instance state into the header. StartTime is filled only while it is negative.
        /// StopTime and RecordLength only grow. RecordLengthNormalized is set to RecordLength *
        /// subSampleRatio, so 1000 samples at ratio 4 give 4000. The three tick fields are always
        /// copied. The header is then serialized and written at offset 0.
        /// </summary>
        private bool UpdateAndWriteFileHeader()
        {
            try
            {
                if (!(m_WfmHeader.FmtVersion.Contains(@"##BRIVATRA")))
                {
                    m_WfmHeader.FmtVersion = "##BRIVATRA:001##";
                }
                if (m_WfmHeader.StartTime < 0)
                {
                    m_WfmHeader.StartTime = m_SignalStartTime;
                }
                if (m_WfmHeader.StopTime < m_SignalStopTime)
                {
                    m_WfmHeader.StopTime = m_SignalStopTime;
                }
                if (m_WfmHeader.RecordLength < RecordLength)
                {
                    m_WfmHeader.RecordLength = RecordLength;
                    m_WfmHeader.RecordLengthNormalized = RecordLength * m_WfmHeader.subSampleRatio;
                }
                if (!(m_WfmHeader.ADCsampleRateInTicks == ADCSampleRateTicks))
                {
                    m_WfmHeader.ADCsampleRateInTicks = ADCSampleRateTicks;
                }
                if (!(m_WfmHeader.StopTickIndex == m_StopTickIndex))
                {
                    m_WfmHeader.StopTickIndex = m_StopTickIndex;
                }
                if (!(m_WfmHeader.StartTickIndex == m_StartTickIndex))
                {
                    m_WfmHeader.StartTickIndex = m_StartTickIndex;
                }
                m_WfmHeader.WriteHeaderInBuffer();
                m_FileWriter.Seek(0, SeekOrigin.Begin);
                m_FileWriter.Write(m_WfmHeader.m_HeaderBuffer);
            }

            catch (Exception expWrite)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAWfm : UpdateAndWriteFileHeader() - ", expWrite);
            }
            return true;
        }
        /// <summary>
        /// The header size is the 16-bit value at byte 27. That many bytes are read from the start
        /// of the file and handed to ParseHeader. If the value is 512, bytes 0 to 511 are parsed.
        /// Callers seek to Offset themselves afterwards.
        /// </summary>
        private bool ReadFileHeader()
        {
            var retVal = true;
            m_FileReader.BaseStream.Seek(27, SeekOrigin.Begin);
            byte[] headerSize = m_FileReader.ReadBytes(2);

            int size = BitConverter.ToInt16(headerSize, 0);

            m_FileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            byte[] buffer = m_FileReader.ReadBytes(size);
            m_WfmHeader.ParseHeader(buffer);


            return retVal;
        }



        /// <summary>
        /// Moves every buffered channel value to disk and updates DataCount, RecordLength and the
        /// stop timestamp first, so the header written by WriteData carries the new length.
        /// </summary>
        private bool TransferSubSampledDataToFile()
        {
            var retVal = true;
            List<ushort> adcRawData = new List<ushort>();
            try
            {

                for (int i = 0; i < ChannelData.Count; i++)
                {
                    // The cast is unchecked, so values outside 0 to 65535 wrap. For example, 70000
                    // is stored as 4464.
                    ushort adcRawVal = (ushort)ChannelData[i];
                    adcRawData.Add(adcRawVal);
                    DataCount++;
                }
                RecordLength = DataCount;
                m_SignalStopTime = getSampleTimestamp(RecordLength);
                // Clearing before WriteData matters because WriteData ends in CloseWriteFile,
                // which would otherwise transfer the same values again.
                ChannelData.Clear();
                WriteData(adcRawData.ToArray(), 0, 0, -1);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRA WFM File :" + this.m_FileName + " Current Record Length :" + this.m_WfmHeader.RecordLength.ToString() + " Current Stop Time:" + this.m_WfmHeader.StopTime.ToString(), DebLogIdentifierHost.NONE);
            }
            catch (Exception expWfm)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->TransferSubSampledDataToFile()" + expWfm, DebLogIdentifierHost.NONE);
            }
            return retVal;
        }

        /// <summary>
        /// Appends every buffered quantization pair to this instance's own file. The first byte
        /// written is QDDataCount * 8 past the header Offset: after 3 earlier records, QDDataCount
        /// is 6 and writing starts at Offset + 48. The header RecordLength is then set to the new
        /// double count.
        /// </summary>
        private void TransferQDDataToFile()
        {
            try
            {
                if (!OpenFileForWriting())
                { }
                var seekSeparator = QDDataCount * 8 + m_WfmHeader.Offset;

                m_FileWriter.BaseStream.Seek(seekSeparator, SeekOrigin.Begin);

                foreach (var qdKey in QD_Data.Keys)
                {
                    m_FileWriter.Write((double)qdKey);
                    m_FileWriter.Write((double)QD_Data[qdKey]);
                    QDDataCount += 2;
                }

                m_WfmHeader.RecordLength = QDDataCount;
                UpdateAndWriteFileHeader();
                // Clearing before CloseWriteFile keeps that method from calling back into this
                // one.
                QD_Data.Clear();

            }
            catch (Exception expWfmWrite)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->TransferQDDataToFile()" + expWfmWrite, DebLogIdentifierHost.NONE);
            }
            CloseWriteFile();
        }

        /// <summary>
        /// Returns the QD_Data dictionary itself, so changes made by the caller also change the
        /// buffer.
        /// </summary>
        private Dictionary<double, double> GetQDDataFromFile()
        {
            Dictionary<double, double> TimeStampVsQDData = new Dictionary<double, double>();
            try
            {
                TimeStampVsQDData = QD_Data;
            }
            catch (Exception expTranfer)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetQDDataFromFile()" + expTranfer, DebLogIdentifierHost.NONE);
            }
            return TimeStampVsQDData;
        }
        #endregion

        #region close read,  write stream
        /// <summary>
        /// Releases the reader and the shared stream and lowers IsReadEn, which lets a waiting
        /// OpenFileForWriting proceed. Closing a BinaryReader also closes its stream, and the
        /// separate stream close is skipped once the field is null.
        /// </summary>
        public bool CloseReadFile()
        {
            var bsuccess = true;
            try
            {
                if (m_FileReader != null)
                {
                    m_FileReader.Close();
                    m_FileReader = null;
                }
                if (m_RawFileStream != null)
                {
                    m_RawFileStream.Close();
                    m_RawFileStream = null;
                }
            }
            catch (Exception expFileClose)
            {
                bsuccess = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->CloseFile()" + expFileClose, DebLogIdentifierHost.NONE);

            }
            IsReadEn = false;
            return bsuccess;

        }

        /// <summary>
        /// Writes any buffered channel and quantization data first, then flushes and closes the
        /// writer and the shared stream and lowers IsWriteEn.
        /// </summary>
        public bool CloseWriteFile()
        {
            var bsuccess = true;
            try
            {
                if (ChannelData.Count > 0)
                    TransferSubSampledDataToFile();
                if (QD_Data.Count > 0)
                    TransferQDDataToFile();

                if (m_FileWriter != null)
                {
                    m_FileWriter.Flush();
                    m_FileWriter.Close();
                    m_FileWriter = null;
                }
                if (m_RawFileStream != null)
                {
                    m_RawFileStream.Close();
                    m_RawFileStream = null;
                }
            }
            catch (Exception expWriteClose)
            {
                bsuccess = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->CloseWriteFile()" + expWriteClose, DebLogIdentifierHost.NONE);

            }
            IsWriteEn = false;
            return bsuccess;

        }
        #endregion

        #region Open stream



        /// <summary>
        /// Waits while a write is marked in progress, then opens fileName, or m_FileName when none
        /// is given, for reading with read-write sharing. An existing stream is reused as it is, so
        /// the requested file takes effect only after the previous one has been closed.
        /// </summary>
        private bool OpenFileForReading(string fileName = "")
        {
            try
            {
                var counter = 0;
                while (IsWriteEn)
                {
                    System.Threading.Thread.Sleep(10);
                    counter++;
                    if (counter > 50000)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "OpenFileForReading :: Write Lock Enabled !!", DebLogIdentifierHost.NONE);
                        IsWriteEn = false;
                        break;

                    }
                }
                IsFileBeingRead = true;
                string m_FileName2 = fileName;
                if (fileName == "")
                    m_FileName2 = m_FileName;
                IsReadEn = true;
                if (m_RawFileStream == null)
                {
                    m_RawFileStream = new FileStream(m_FileName2, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                }
                if (m_FileReader == null)
                {
                    m_FileReader = new BinaryReader(m_RawFileStream);

                }
            }
            catch (Exception expDataFile)
            { throw expDataFile; }
            IsFileBeingRead = false;
            return true;
        }

        /// <summary>
        /// Mirrors OpenFileForReading for writing, always on m_FileName. Other handles may still
        /// read while it is open.
        /// </summary>
        private bool OpenFileForWriting()
        {
            try
            {
                var counter = 0;
                while (IsReadEn)
                {
                    System.Threading.Thread.Sleep(10);
                    counter++;
                    if (counter > 50000)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "OpenFileForReading :: Read Lock Enabled !!", DebLogIdentifierHost.NONE);
                        IsReadEn = false;
                        break;

                    }
                }

                IsWriteEn = true;
                if (m_RawFileStream == null)
                {
                    m_RawFileStream = new FileStream(m_FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                if (m_FileWriter == null)
                {
                    m_FileWriter = new BinaryWriter(m_RawFileStream);

                }
            }
            catch (Exception expDataFile)
            { throw expDataFile; }
            return true;
        }
        #endregion
        #endregion


        #region Private
        /// <summary>
        /// Streams the whole record into DisplayBuffer in ChunkLength pieces from the current
        /// reader, which the caller must have opened. With RecordLength 250000 and ChunkLength
        /// 100000, chunks 0 to 2 read 100000, 100000 and 50000 samples. CreateDisplayBuffer is
        /// cleared even when an error occurs.
        /// </summary>
        private void UpdateDisplayBuffer()
        {
            try
            {
                m_FileReader.BaseStream.Seek(this.m_WfmHeader.Offset, SeekOrigin.Begin);
                var recordLength = m_WfmHeader.RecordLength;
                var chunkSize = (int)(ChunkLength);
                var chunkCount = (int)(recordLength / (chunkSize));
                if (recordLength > chunkSize)
                {
                    for (int chunkIndex = 0; chunkIndex <= chunkCount; chunkIndex++)
                    {
                        if (chunkIndex == chunkCount)
                            chunkSize = (int)((recordLength - (chunkSize) * (chunkIndex)));
                        FillDisplayBuffer(chunkSize, chunkIndex);
                    }
                }
                else
                {
                    FillDisplayBuffer((int)recordLength, 0);
                }
            }
            catch (Exception expCurveSet)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->ReadDoubleDataFile()" + expCurveSet, DebLogIdentifierHost.NONE);
            }
            CreateDisplayBuffer = false;
        }
        /// <summary>
        /// Sets RecordLength to RecordLength - DisplayBuffer.Length + (RecordLength %
        /// DisplayBuffer.Length) unless the remainder is 0. For example, 1030 with a buffer of 100
        /// becomes 960.
        /// </summary>
        private void RoundOffRecordLength()
        {
            try
            {
                var delta = m_WfmHeader.RecordLength % DisplayBuffer.Length;
                if (delta == 0) return;
                else m_WfmHeader.RecordLength = m_WfmHeader.RecordLength - DisplayBuffer.Length + delta;
            }
            catch (Exception expRl)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->RoundOffRecordLength()" + expRl, DebLogIdentifierHost.NONE);

            }
        }

        /// <summary>
        /// Write position in DisplayBuffer that carries on across chunks. It is only reset in the
        /// parameterless constructor.
        /// </summary>
        private int m_DisplayBuffInd = 0;
        /// <summary>
        /// Reads chunkSize samples from the reader's current position, which continues from the
        /// previous chunk. It reduces them to (min, max) pairs over groups of tDivideRatio values,
        /// so the whole record fits DisplayBuffer.
        /// </summary>
        private void FillDisplayBuffer(int chunkSize, int chunkIndex)
        {
            try
            {

                var readLength = chunkSize;
                if ((m_FileReader.BaseStream.Position + readLength) < m_FileReader.BaseStream.Length)
                {
                    List<ushort> rawData = new List<ushort>();
                    for (int index = 0; index < readLength; index++)
                    {
                        rawData.Add(m_FileReader.ReadUInt16());
                    }
                    var chunkData = Decode12BitSampleData_HsadcAvgWeightedAvg(rawData.ToArray());

                    if (!(chunkData.Count > 0))
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAWfm->FillDisplayBuffer() : Insuf valid samples", DebLogIdentifierHost.NONE);
                        return;
                    }
                    // Each group writes two entries. For example, RecordLength 100000 with a
                    // 2000-entry buffer gives groups of 100 samples, which makes 1000 pairs and
                    // fills the buffer exactly.
                    var tDivideRatio = Math.Max(1, (2 * (int)m_WfmHeader.RecordLength) / DisplayBuffer.Length);

                    double currentMinVal = 0;
                    double currentMaxVal = 0;
                    double localVal = 0;
                    // The overall extremes are seeded from the first value of chunk 0 and only
                    // widened by later chunks.
                    if (chunkIndex == 0)
                    {
                        MinValue = chunkData[0];
                        MaxValue = chunkData[0];
                    }
                    for (int index = 0; index < chunkData.Count; index += tDivideRatio)
                    {

                        currentMinVal = chunkData[index];
                        currentMaxVal = currentMinVal;
                        var indexStop = index + tDivideRatio;
                        if (indexStop >= chunkData.Count)
                            indexStop = chunkData.Count;
                        for (int indexinner = index; indexinner < indexStop; indexinner++)
                        {
                            localVal = chunkData[indexinner];
                            currentMinVal = Math.Min(currentMinVal, localVal);
                            currentMaxVal = Math.Max(currentMaxVal, localVal);
                        }
                        MinValue = Math.Min(MinValue, currentMinVal);
                        MaxValue = Math.Max(MaxValue, currentMaxVal);

                        DisplayBuffer[m_DisplayBuffInd++] = currentMinVal;
                        DisplayBuffer[m_DisplayBuffInd++] = currentMaxVal;

                        // Stops once the buffer is full, so samples left in the chunk are not
                        // shown.
                        if (m_DisplayBuffInd == DisplayBuffer.Length)
                        {
                            break;
                        }
                    }

                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAWfm -> FillDisplayBuffer() : Error - Insufficient file content", DebLogIdentifierHost.NONE);
                }
            }
            catch (Exception expFillDisplayBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->FillDisplayBuffer()" + expFillDisplayBuffer, DebLogIdentifierHost.NONE);
            }

        }

        /// <summary>
        /// Places stored samples at every subSampleRatio-th slot of DataChunkBuffer and fills the
        /// gaps between neighbouring slots. With ratio 4, stored sample k lands in slot 4k, and
        /// slots 4k+1 to 4k+3 are interpolated.
        /// </summary>
        private void InterpolateData(List<double> chunkData)
        {
            try
            {
                FillDataBufferWithSubSampleData(chunkData);
                for (int index = 0; index < (ChunkLength - m_WfmHeader.subSampleRatio); index += (int)m_WfmHeader.subSampleRatio)
                {
                    InterpolateChunkDataBuffer(index, index + m_WfmHeader.subSampleRatio);
                }
            }
            catch (Exception excpGraphInt)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->InterpolateData()" + excpGraphInt, DebLogIdentifierHost.NONE);

            }
        }

        /// <summary>
        /// Converts a full-rate index to ticks. For example, index 10 with 2.5 ticks per sample and
        /// start 1000 gives 1025, with fractions truncated.
        /// </summary>
        public long getSampleTimestamp(long index)
        {
            long timeStampTicks = (long)(index * this.m_WfmHeader.ADCsampleRateInTicks) + m_WfmHeader.StartTickIndex;

            return timeStampTicks;
        }
        /// <summary>
        /// Inverse of getSampleTimestamp, reduced modulo ChunkLength to a slot inside a chunk
        /// buffer. For example, 1025 maps back to index 10, which is slot 2 when ChunkLength is 8.
        /// Timestamps before the start give negative results.
        /// </summary>
        public long getSampleIndex(long timeStampTicks)
        {
            double tDiff = timeStampTicks - m_WfmHeader.StartTickIndex;
            long sampleIndex = (long)(tDiff / m_WfmHeader.ADCsampleRateInTicks);
            long sampleIndex2 = sampleIndex % ChunkLength;
            return sampleIndex2;
        }
        /// <summary>
        /// Same conversion as getSampleIndex, without the modulo. The result is an absolute index
        /// into the record.
        /// </summary>
        public long getUnsafeSampleIndex(long timeStampTicks)
        {
            double tDiff = timeStampTicks - m_WfmHeader.StartTickIndex;
            long sampleIndex = (long)(tDiff / m_WfmHeader.ADCsampleRateInTicks);
            return sampleIndex;
        }

        /// <summary>
        /// Fills the gap between two slots by repeated halving. For the pair (0, 4), slot 2 is
        /// computed first, then slot 3 from (2, 4), then slot 1 from (0, 2). Only slots still
        /// holding 0 are written, so a genuine 0.0 sample is also treated as empty.
        /// </summary>
        private void InterpolateChunkDataBuffer(int startIndex, int stopIndex)
        {
            try
            {
                if (stopIndex - startIndex > 1)
                {
                    int nextIndex = (startIndex + stopIndex) / 2;
                    if (DataChunkBuffer[nextIndex] == 0)
                    {
                        DataChunkBuffer[nextIndex] = getInterpolatedValue(getSampleTimestamp(nextIndex), getSampleTimestamp(startIndex), getSampleTimestamp(stopIndex), DataChunkBuffer[startIndex], DataChunkBuffer[stopIndex]);
                    }
                    InterpolateChunkDataBuffer(nextIndex, stopIndex);
                    InterpolateChunkDataBuffer(startIndex, nextIndex);
                }
                else
                {
                    return;
                }
            }
            catch (Exception expDispBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->InterpolateDataBuffer()" + expDispBuffer, DebLogIdentifierHost.NONE);
            }
        }
        /// <summary>
        /// Straight-line interpolation. A sample at time 5 between (0, 1) and (10, 3) gives 2. When
        /// both times are equal, the mean of the two values is returned instead of dividing by
        /// zero.
        /// </summary>
        public static double getInterpolatedValue(double newSampleTime, double previousSampleTime, double nextSampleTime, double previousSampleValue, double nextSampleValue)
        {
            if ((nextSampleTime - previousSampleTime) == 0)
            {
                return (previousSampleValue + nextSampleValue) / 2;
            }
            return ((previousSampleValue) + (newSampleTime - previousSampleTime) * ((nextSampleValue) - (previousSampleValue)) / ((nextSampleTime) - (previousSampleTime)));
        }
        private void FillDataBufferWithSubSampleData(List<double> subSampleData)
        {
            try
            {
                for (int index = 0; index < subSampleData.Count; index++)
                {
                    // Each stored sample index is scaled to full-rate units and mapped to its
                    // chunk slot through timestamp and back. For example, sample 3 at ratio 4 goes
                    // to slot 12 modulo ChunkLength.
                    DataChunkBuffer[getSampleIndex(getSampleTimestamp((long)index * m_WfmHeader.subSampleRatio))] = subSampleData[index];
                }
            }
            catch (Exception expDispBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->FillDataBufferWithSubSampleData()" + expDispBuffer, DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// Same slot mapping as FillDataBufferWithSubSampleData, but with the caller's ratio and
        /// into DisplayBuffer.
        /// </summary>
        private void FillDisplayBufferWithSubSampleData(List<double> subSampleData, int displayBufferRatio)
        {
            try
            {

                for (int index = 0; index < subSampleData.Count; index++)
                {
                    DisplayBuffer[getSampleIndex(getSampleTimestamp(index * displayBufferRatio))] = subSampleData[index];
                }
            }
            catch (Exception expDispBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->FillDataBufferWithSubSampleData()" + expDispBuffer, DebLogIdentifierHost.NONE);
            }
        }
        /// <summary>
        /// Tests and reads DataChunkBuffer and writes only the first midpoint into DisplayBuffer.
        /// The deeper halving steps go through InterpolateChunkDataBuffer and fill DataChunkBuffer.
        /// </summary>
        private void InterpolateDisplayBuffer(int startIndex, int stopIndex)
        {
            try
            {
                if (stopIndex - startIndex > 1)
                {
                    int nextIndex = (startIndex + stopIndex) / 2;
                    if (DataChunkBuffer[nextIndex] == 0)
                    {
                        DisplayBuffer[nextIndex] = getInterpolatedValue(getSampleTimestamp(nextIndex), getSampleTimestamp(startIndex), getSampleTimestamp(stopIndex), DataChunkBuffer[startIndex], DataChunkBuffer[stopIndex]);
                    }
                    InterpolateChunkDataBuffer(nextIndex, stopIndex);
                    InterpolateChunkDataBuffer(startIndex, nextIndex);
                }
                else
                {
                    return;
                }
            }
            catch (Exception expDispBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->InterpolateDataBuffer()" + expDispBuffer, DebLogIdentifierHost.NONE);
            }
        }

        /// <summary>
        /// Copies in-memory quantization values whose truncated timestamp lies in [startTimeStamp,
        /// stopTimeStamp) into their chunk slots, overwriting the decoded samples there.
        /// </summary>
        private void FillDataBufferWithQD(double startTimeStamp, double stopTimeStamp)
        {
            try
            {
                Dictionary<double, double> QDData = GetQDDataFromFile();

                foreach (double qdTimeStamp in QDData.Keys)
                {
                    long ticks = (long)qdTimeStamp;
                    if (ticks >= startTimeStamp && ticks < stopTimeStamp)
                    {
                        DataChunkBuffer[getSampleIndex(ticks)] = QDData[(double)ticks];
                    }
                }
            }
            catch (Exception expDispBuffer)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->FillDataBufferWithQD()" + expDispBuffer, DebLogIdentifierHost.NONE);
            }
        }

        #endregion


        #region Stream implementation
        /// <summary>
        /// Copies stream settings into the header and marks it as AdcWaveForm, the only type
        /// ReadWaveform decodes. It must be called before data is flushed, because the header
        /// written then is built from these fields.
        /// </summary>
        public bool SetStreamProperties(long streamStartTimeStamp, double ADCsampleRate, int subSampleRatio, int TimeStampIncrementPerSample, short bitsPerSample, double offset, double multiplyer, bool IscurrentFactor, bool InterpolateSamples, int channelNumber)
        {
            var retVal = false;
            try
            {
                m_WfmHeader.ADCsampleRate = ADCsampleRate;
                m_WfmHeader.subSampleRatio = subSampleRatio;
                m_WfmHeader.TimeStampIncrementPerSample = TimeStampIncrementPerSample;
                m_WfmHeader.BitesPerPoint = bitsPerSample;
                m_WfmHeader.ADCMultiplyer = multiplyer;
                m_WfmHeader.ADCoffetValue = offset;
                m_WfmHeader.WfmType = BRIVATRAWfmType.AdcWaveForm;
                m_WfmHeader.IscurrentFactor = IscurrentFactor;
                m_WfmHeader.ChannelNumber = (short)(channelNumber);
            }

            catch (Exception expSetStrProp)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->SetStreamProperties()" + expSetStrProp, DebLogIdentifierHost.NONE);
            }

            return retVal;
        }

        /// <summary>
        /// Appends the first length entries of data. The flush check runs after every value, so
        /// with the limit at 100000 and 99990 already buffered, adding 30 flushes after the tenth,
        /// and 20 stay buffered. m_sampleIndex advances by length before the loop, even if the loop
        /// later throws.
        /// </summary>
        public bool AddPoints(int[] data, int length, double startTimeStamp)
        {
            var retVal = false;

            try
            {
                if (ChannelData != null)
                {
                    m_sampleIndex = m_sampleIndex + length;
                    for (int index = 0; index < length; index++)
                    {
                        ChannelData.Add(data[index]);
                        if (ChannelData.Count >= m_iChDataLimit)
                        {
                            TransferSubSampledDataToFile();
                        }
                    }
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception expWfm)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->AddPoints()" + expWfm, DebLogIdentifierHost.NONE);
            }

            return retVal;
        }

        /// <summary>
        /// Only a call made while m_SignalStartTime is still negative records startTimeStamp. The
        /// default of -1 keeps it negative, so a later call can still set it.
        /// </summary>
        public bool AddPoints(int data, double startTimeStamp = -1)
        {
            var retVal = false;

            try
            {

                if (ChannelData != null)
                {
                    if (m_SignalStartTime < 0)
                    {
                        m_SignalStartTime = startTimeStamp;
                    }
                    ChannelData.Add(data);
                    m_sampleIndex = m_sampleIndex + 1;
                    if (ChannelData.Count >= m_iChDataLimit)
                    {
                        TransferSubSampledDataToFile();
                    }
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception expWfm)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->AddPoints()" + expWfm, DebLogIdentifierHost.NONE);
            }
            return retVal;
        }

        /// <summary>
        /// Returns false for a timestamp already buffered and keeps the first value. Once 500
        /// entries are reached they are flushed to the file.
        /// </summary>
        public bool AddQuantizationData(double timeStamp, int data)
        {
            var retVal = false;
            try
            {
                if (QD_Data != null)
                {
                    if (!QD_Data.ContainsKey(timeStamp))
                    {
                        QD_Data.Add(timeStamp, (double)data);
                        if (QD_Data.Count >= m_iQDDataLimit)
                        {
                            TransferQDDataToFile();
                        }
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }

                }
                else
                {

                }
            }
            catch (Exception expWfm)
            {
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->AddQuantizationData()" + expWfm, DebLogIdentifierHost.NONE);
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Returns the quantization value at timestamp. It finds the run covering it, returns an
        /// exact record or interpolates between the two records around it, and otherwise falls back
        /// to the sample file. -1 doubles as "not found", so a genuine value of -1 also triggers
        /// the fallback.
        /// </summary>
        public double GetValueAtTime(double timestamp)
        {
            double value = -1;
            try
            {
                if (m_QDLookup.Count == 0)
                    ReadQDData();
                var keyList = m_QDLookup.Keys;
                // The scan stops at the first run starting after timestamp, so it relies on the
                // runs being listed in ascending order, as ReadQDData adds them.
                foreach (var key in keyList)
                {
                    if (timestamp >= key)
                    {
                        if (timestamp <= m_QDLookup[key].QDGroupStopTime)
                        {
                            Dictionary<double, double> QdDict = GetQDSamples(m_QDLookup[key]);
                            double prevQDTime = -1;
                            foreach (var qdKey in QdDict.Keys)
                            {
                                if (timestamp > prevQDTime && timestamp <= qdKey)
                                {
                                    if (timestamp == qdKey)
                                        value = QdDict[qdKey];
                                    else
                                    {
                                        value = getInterpolatedValue(timestamp, prevQDTime, qdKey, QdDict[prevQDTime], QdDict[qdKey]);
                                    }
                                    return value;
                                }
                                else if (timestamp < prevQDTime)
                                    break;
                                prevQDTime = qdKey;
                            }
                        }
                    }
                    else
                        break;
                }
                // The index is aligned down to a multiple of the ratio: with ratio 4, index 103
                // becomes 100. With InterpolateSamples on, GetSamples then reads stored samples 25
                // and 26, the neighbours at indices 100 and 104, and the result lies three
                // quarters of the way between them.
                if (value == -1)
                {
                    long sampleIndex = getUnsafeSampleIndex((long)timestamp);
                    sampleIndex = sampleIndex - sampleIndex % m_WfmHeader.subSampleRatio;
                    var values = GetSamples(sampleIndex, 2);
                    value = getInterpolatedValue(timestamp, getSampleTimestamp(sampleIndex), getSampleTimestamp(sampleIndex + m_WfmHeader.subSampleRatio), values[0], values[1]);
                }
            }
            catch (Exception expValue)
            {
                value = -1;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetValueAtTime()" + expValue, DebLogIdentifierHost.NONE);
            }
            return value;
        }
        /// <summary>
        /// Scans samples from startTime to stopTime and returns the timestamp of the first one at
        /// or above sampleValue for a rising search, or at or below it for a falling search. It
        /// returns -1 when none qualifies. Samples reading -1 or double.MinValue are skipped.
        /// </summary>
        public double GetTimeStampForValue(double startTime, double stopTime, double sampleValue, bool isPositiveMovement)
        {
            double value = -1;
            try
            {
                if (stopTime < 0)
                    stopTime = this.m_StopTickIndex;
                if (startTime < 0)
                    startTime = this.m_StartTickIndex;
                long startSampleIndex = getUnsafeSampleIndex((long)startTime);
                long stopSampleIndex = getUnsafeSampleIndex((long)stopTime);
                for (long index = startSampleIndex; index < stopSampleIndex; index++)
                {
                    double sampleVal = GetSafeData(index);
                    if (sampleVal != -1 && sampleVal != double.MinValue)
                    {
                        if (isPositiveMovement && sampleValue <= sampleVal)
                        {
                            return getSampleTimestamp(index);
                        }
                        else if (!isPositiveMovement && sampleValue >= sampleVal)
                        {
                            return getSampleTimestamp(index);
                        }
                    }
                }

            }
            catch (Exception expValue)
            {
                value = -1;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetTimeStampForValue()" + expValue, DebLogIdentifierHost.NONE);
            }
            return value;
        }

        /// <summary>
        /// Returns the value at an absolute index and reloads the chunk when the index lies outside
        /// the current window. It returns double.MinValue when the reload fails and 0 when an
        /// exception occurs.
        /// </summary>
        public double GetSafeData(long index)
        {
            try
            {
                if (index >= ChunkStartIndex && index < ChunkEndIndex)
                {
                    // Channel 40 chunks are stored one value per index.
                    if (m_WfmHeader.ChannelNumber == 40)
                        return DataChunkBuffer[index - ChunkStartIndex];
                    // Indices between stored samples are interpolated from the multiples on either
                    // side. For example, index 10 with ratio 4 lies between 8 and 12.
                    if (index % m_WfmHeader.subSampleRatio != 0)
                    {
                        long startIndex = index - index % m_WfmHeader.subSampleRatio;
                        long endIndex = index + m_WfmHeader.subSampleRatio - index % m_WfmHeader.subSampleRatio;
                        var localStartIndex = startIndex - ChunkStartIndex;
                        var localEndIndex = endIndex - ChunkStartIndex;
                        if (localStartIndex < 0)
                            localStartIndex = 0;
                        return getInterpolatedValue(index, startIndex, endIndex, DataChunkBuffer[localStartIndex], DataChunkBuffer[localEndIndex]);
                    }
                    // Multiples of the ratio map to one slot per stored sample. With
                    // ChunkStartIndex 0 and ratio 4, index 8 reads slot 2.
                    return DataChunkBuffer[(index - ChunkStartIndex) / m_WfmHeader.subSampleRatio];

                }
                else
                {
                    // After ReadWaveform the new window starts at index, so the recursive call is
                    // answered from the buffer.
                    if (ReadWaveform(index))
                    {
                        return GetSafeData(index);
                    }
                    else
                        return double.MinValue;
                }

            }
            catch (Exception expParam)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetSafeData()" + expParam, DebLogIdentifierHost.NONE);
            }
            return 0;
        }

        /// <summary>
        /// Scans absolute indices from startTime up to, but not including, stopTime through
        /// GetSafeData, so distant indices cause chunk reloads. An empty range still returns true,
        /// with minValue at double.MaxValue and maxValue at double.MinValue.
        /// </summary>
        public bool GetMinMaxValues(long startTime, long stopTime, out double minValue, out double maxValue)
        {
            var retVal = false;
            try
            {
                minValue = double.MaxValue;
                maxValue = double.MinValue;
                var startIndexSample = getUnsafeSampleIndex(startTime);
                var endIndexSample = getUnsafeSampleIndex(stopTime);
                for (long index = startIndexSample; index < endIndexSample; index++)
                {
                    var dataVal = this.GetSafeData(index);
                    minValue = Math.Min(minValue, dataVal);
                    maxValue = Math.Max(maxValue, dataVal);
                }
                retVal = true;
            }
            catch (Exception expParam)
            {
                minValue = 0;
                maxValue = 0;
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetMinMaxValues()" + expParam, DebLogIdentifierHost.NONE);
            }
            return retVal;
        }

        /// <summary>
        /// Averages over the same half-open index range. For example, samples 1, 2 and 3 give 2. An
        /// empty range divides 0 by 0 in double arithmetic, so the result is NaN rather than an
        /// exception.
        /// </summary>
        public bool GetAverageValue(long startTime, long stopTime, out double avgValue)
        {
            var retVal = false;
            try
            {
                avgValue = 0;
                var startIndexSample = getUnsafeSampleIndex(startTime);
                var endIndexSample = getUnsafeSampleIndex(stopTime);
                for (long index = startIndexSample; index < endIndexSample; index++)
                {
                    avgValue += this.GetSafeData(index);
                }
                avgValue /= (endIndexSample - startIndexSample);
                retVal = true;
            }
            catch (Exception expParam)
            {
                avgValue = 0;
                retVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetAverageValues()" + expParam, DebLogIdentifierHost.NONE);
            }
            return retVal;
        }

        /// <summary>
        /// Collects samples from the sample file, not the quantization file, whose values lie
        /// strictly between minVlt and maxVlt, keyed by timestamp. If two indices truncate to the
        /// same tick, Add throws, and null is returned instead of a partial result.
        /// </summary>
        public SortedDictionary<double, double> GetQDDataBetween(long startTime, long stopTime, double minVlt, double maxVlt)
        {
            double prevTimeStamp = -1;
            double prevval = -1;
            SortedDictionary<double, double> TimeVsValues = new SortedDictionary<double, double>();
            try
            {
                var startIndexSample = getUnsafeSampleIndex(startTime);
                var endIndexSample = getUnsafeSampleIndex(stopTime);
                for (long index = startIndexSample; index < endIndexSample; index++)
                {
                    double sampleVal = GetSafeData(index);
                    if (sampleVal > minVlt && sampleVal < maxVlt)
                    {
                        TimeVsValues.Add(getSampleTimestamp(index), sampleVal);
                    }
                }
            }
            catch (Exception expName)
            {
                TimeVsValues = null;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "BRIVATRAWfm->GetQDDataBetween()" + expName, DebLogIdentifierHost.NONE);
            }
            return TimeVsValues;
        }
        #endregion
    }
}
