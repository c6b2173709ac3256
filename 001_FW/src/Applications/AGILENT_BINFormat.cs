/*
 * Reads a binary waveform capture file whose header begins with the characters AG, finds its first
 * waveform of type NORMAL and loads that waveform's samples in chunks into buffers inherited from
 * BaseSignal. The constructor opens the file, validates the file header and walks the waveform
 * headers. It skips each non-normal waveform by seeking past its data buffer, and keeps the data
 * header of the first normal one, whose recorded end position tells every later read where the
 * samples start. Each ReadWaveform call reopens the file, seeks to the requested sample, fills
 * DataChunkBuffer and merges the chunk's extremes into MinValue and MaxValue. For records longer
 * than the chunk buffer it also reduces the samples to max/min pairs in DisplayBuffer, carrying a
 * partial bin and the last chunk's bounds from one call to the next.
 */
using System;
using System.IO;
namespace AppFrameWork
{
    public class AgilentBINFormat : BaseSignal, ISignal
    {
        /// <summary>
        /// Fixed character counts of the date, time, frame and label fields in each waveform
        /// header; ReadWaveformHeader reads exactly this many chars so the stream stays aligned
        /// with the fields after them.
        /// </summary>
        private const int DATE_TIME_STRING_LENGTH=16;
        private const int FRAME_STRING_LENGTH = 24;
        private const int SIGNAL_STRING_LENGTH =16;
        /// <summary>
        /// Data header of the first NORMAL waveform found by the constructor; its
        /// EndOfDataHeaderPosition and BytesPerPoint locate every later sample read.
        /// </summary>
        private AgilentWaveformDataHeader m_ADataHeader;
        private AgilentFileHeader m_AfileHeader;
        private AgilentWaveformHeader m_AWaveformHeader;
        /// <summary>
        /// When true, the constructor's failure paths throw without setting a status message or
        /// pausing.
        /// </summary>
        public  bool CalledFromBRIVATRAFormat = false;
        private string m_FileName;
        /// <summary>
        /// Reader and stream are recreated by OpenFileForReading on each read and closed by
        /// CloseFile, so no handle is held between calls.
        /// </summary>
        private BinaryReader m_FileReader;
        private FileStream m_RawFileStream;
        /// <summary>
        /// m_PlotChunkIndex is the next write slot in DisplayBuffer and advances by two per bin;
        /// m_PlotChunkLength is the number of samples per bin; m_PlotChunkOffset is the number of
        /// samples from the previous chunk that did not fill a whole bin.
        /// </summary>
        private long m_PlotChunkIndex = 0;
        private double m_PlotChunkLength = 0;
        private long m_PlotChunkOffset = 0;
        /// <summary>
        /// Bounds of the last chunk folded into DisplayBuffer, used to skip samples that a later,
        /// overlapping chunk repeats.
        /// </summary>
        private long m_PlotPrevEnd = 0;
        private long m_PlotPrevStart = 0;

        public AgilentBINFormat(string fileName,bool isCalledFromBRIVATRAFmt = false) 
        {
            bool signalHeaderFound = false;
            UpdateHighLow = true;
            UpdateMinMax = true;
            CreateDisplayBuffer = true;
            CalledFromBRIVATRAFormat = isCalledFromBRIVATRAFmt;
            // On a missing file the message is posted and the thread held for four seconds before
            // the exception is thrown.
            if (!File.Exists(fileName))
            {
                FWAppObj.FWHost.StatusMessage = "File Not Found " + fileName;
                System.Threading.Thread.Sleep(4000);
                throw new FileNotFoundException("File Not Found", fileName);
            }
            m_FileName = fileName;

            // On success ReadFileHeader leaves the file open and positioned at the first waveform
            // header, which the loop below reads from.
            if (!ReadFileHeader())
            {
                if(!CalledFromBRIVATRAFormat)
                {
                     FWAppObj.FWHost.StatusMessage = fileName + "is not a valid Agilent Format";
                     System.Threading.Thread.Sleep(4000);
                }
                throw new InvalidDataException(fileName + "is not a valid Agilent Format");
            }
            
            // Each pass reads one waveform header and then its data header; the loop breaks at the
            // first NORMAL waveform, so later waveforms are not examined. A negative waveform
            // count passes header validation, but then this loop does not run and the constructor
            // throws below.
            for (int ii = 0; ii < m_AfileHeader.NumberOfWaveforms; ii++)
            {
                //read waveform meta data
               if (!ReadWaveformHeader())
                {
                    if(!CalledFromBRIVATRAFormat)
                    {
                         FWAppObj.FWHost.StatusMessage = fileName + "is not a valid Agilent Format";
                         System.Threading.Thread.Sleep(4000);
                    }
                    throw new InvalidDataException(fileName + "is not a valid Agilent Format");
                }

                //Set Normal header
                if (m_AWaveformHeader.WaveformType == AgilentWavefromType.NORMAL)
                {
                    signalHeaderFound = true;
                    // ReadDataHeader has to run before the next lines, because it sets
                    // RecordLength and records where this waveform's samples begin.
                    ReadDataHeader();
                    SampleRate = m_AWaveformHeader.XIncrement;
                    var totalTime = SampleRate * RecordLength;
                    // TriggerPosition is the percentage of the record span that remains after
                    // adding XOrigin; e.g. XIncrement 1e-9 and RecordLength 1000 give totalTime
                    // 1e-6, and XOrigin -2.5e-7 gives (1e-6 - 2.5e-7) / 1e-6 * 100 = 75.
                    TriggerPosition = ((totalTime + m_AWaveformHeader.XOrigin) / totalTime) * 100;
                    break;
                }
                else
                {
                    // For a non-normal waveform, seeking BufferSize bytes past the end of its data
                    // header skips its samples and lands on the next waveform header; if the data
                    // header cannot be read, no seek happens.
                    if (ReadDataHeader())
                    {
                        var nextHeaderPos = m_ADataHeader.EndOfDataHeaderPosition +
                                            m_ADataHeader.BufferSize;
                        m_FileReader.BaseStream.Seek(nextHeaderPos, SeekOrigin.Begin);
                    }
                   
                }
            }

            // Every path out of the loop closes the file here; ReadWaveform reopens it when
            // samples are needed.
            CloseFile();
            if (!signalHeaderFound)
            {
                if(!CalledFromBRIVATRAFormat)
                {
                    FWAppObj.FWHost.StatusMessage = fileName + "is not a valid file Format";
                    System.Threading.Thread.Sleep(4000);
                }
                throw new InvalidDataException("Invalid Data Found");
            }
        }

        /// <summary>
        /// Reads the data header as an int32 size, int16 type, int16 bytes per point and int32
        /// buffer size, then records the stream position where the samples start. RecordLength uses
        /// integer division, e.g. 40000 / 4 = 10000 samples. Any exception, including end of stream
        /// or a zero BytesPerPoint, is caught and reported as false.
        /// </summary>
        public bool ReadDataHeader()
        {
            var returnValue = true;
            try
            {
                m_ADataHeader = new AgilentWaveformDataHeader();
                m_ADataHeader.HeaderSize = m_FileReader.ReadInt32();
                m_ADataHeader.BufferType = m_FileReader.ReadInt16();
                m_ADataHeader.BytesPerPoint = m_FileReader.ReadInt16();
                m_ADataHeader.BufferSize = m_FileReader.ReadInt32();
                m_ADataHeader.EndOfDataHeaderPosition = m_FileReader.BaseStream.Position;
                RecordLength = m_ADataHeader.BufferSize/m_ADataHeader.BytesPerPoint;
            }
            catch (Exception)
            {
                returnValue = false;
            }
            return returnValue;
        }
        //Read the next set of elements up to the DataChunkBuffer 
        public override bool ReadNextChunk()
        {
           // Starts at the previous chunk's exclusive end, so repeated calls after ReadWaveform()
           // step through the record in consecutive chunks; once that index reaches RecordLength
           // the call returns false.
           return ReadWaveform(ChunkEndIndex, DataChunkBuffer.Length);
        }

        public override bool ReadWaveform()
        {
            // Resetting the start to zero begins a fresh pass from the first sample.
            ChunkStartIndex = 0;
            return ReadWaveform(ChunkStartIndex, DataChunkBuffer.Length);

            
        }


        /// <summary>
        /// Fills DataChunkBuffer from readStartIndex and returns true, or returns false without
        /// reading when the start is at or past RecordLength. It opens and closes the file itself,
        /// and on any exception it closes the file and rethrows.
        /// </summary>
        public override bool ReadWaveform(long readStartIndex, long readLength)
        {
            try
            {
                if (!OpenFileForReading())
                  return false;

                if (readStartIndex >= RecordLength)
                {
                    CloseFile();
                    return false;
                }
                // First an absolute seek to sample zero, then a relative seek of start times
                // BytesPerPoint bytes; e.g. start 1000 with 4 bytes per point lands 4000 bytes
                // past the data header.
                m_FileReader.BaseStream.Seek(m_ADataHeader.EndOfDataHeaderPosition, SeekOrigin.Begin);
                RecordLength = m_ADataHeader.BufferSize/m_ADataHeader.BytesPerPoint;
                FWAppObj.FWHost.StatusMessage = " Reading " + Name + " waveform for processing..";
                double[] dataChunk = DataChunkBuffer;
                long startPosition = m_ADataHeader.BytesPerPoint*readStartIndex;
                m_FileReader.BaseStream.Seek(startPosition, SeekOrigin.Current);

                ChunkStartIndex = readStartIndex;

                if (readLength >= dataChunk.Length)
                {
                    ChunkEndIndex = ChunkStartIndex + dataChunk.Length - 1;
                }
                else
                {
                    ChunkEndIndex = ChunkStartIndex + readLength;
                }
                
                // After this block ChunkEndIndex is exclusive: a tentative end beyond RecordLength
                // is clamped to RecordLength, otherwise the end becomes start plus the whole
                // buffer length. E.g. RecordLength 10000 and a 4096 buffer: start 0 gives end 4096
                // and 4096 samples, while start 8192 gives a tentative 12287, clamped to 10000, so
                // 1808 samples.
                if (RecordLength < ChunkEndIndex)
                {
                    ChunkEndIndex = RecordLength;
                }
                else
                {
                    ChunkEndIndex = ChunkStartIndex + dataChunk.Length;
                }
                
                ChunkLength = ChunkEndIndex - ChunkStartIndex;
                var size = ChunkLength;

                // Chunk extremes are gathered when either the min/max or the high/low update is
                // enabled.
                bool calculateMinMax = false;
                if (UpdateMinMax || UpdateHighLow)
                {
                    calculateMinMax = true;
                }
                // Each sample is read as a 4-byte float and widened to double; the first one seeds
                // both running extremes so the loop only compares.
                double localMin_tmp = m_FileReader.ReadSingle();
                double localMax_tmp = localMin_tmp;
                dataChunk[0] = localMin_tmp;
                
                for (var ii = 1; ii < size; ii++)
                {
                    dataChunk[ii] = m_FileReader.ReadSingle();
                    if(calculateMinMax)
                    {	if(dataChunk[ii]<localMin_tmp)
                        {
                            localMin_tmp=dataChunk[ii];
                        }
						if(dataChunk[ii]>localMax_tmp)
                        {
                            localMax_tmp=dataChunk[ii];
                        }
                        
                    }
                    
                }
                

                
                // The file is closed as soon as the samples are in memory; the remaining steps
                // work only on buffers.
                CloseFile();
                // NaN in MinValue or MaxValue marks an unset bound. Double.Equals treats NaN as
                // equal to NaN, so this test works where == would not, and afterwards each bound
                // only widens across chunks.
                if (UpdateMinMax)
                {
                    if (MinValue.Equals(Double.NaN))
                        MinValue = localMin_tmp;
                    if (MaxValue.Equals(Double.NaN))
                        MaxValue = localMax_tmp;

                    if (MinValue > localMin_tmp)
                          MinValue  = localMin_tmp;
                    if (MaxValue < localMax_tmp)
                          MaxValue = localMax_tmp;
                }
                if (UpdateHighLow)
                {
                    CalculateVHighVLow();
                }

                // Display reduction runs only when the record does not fit in one chunk buffer.
                // Each bin writes a max and a min, hence the factor of two: 100000 samples and
                // 2000 display slots give 100 samples per bin over 1000 bins.
                if (CreateDisplayBuffer && RecordLength > DataChunkBuffer.Length)
                {
                    m_PlotChunkLength = (long) ((2*RecordLength)/(double) DisplayBuffer.Length);

                    var tmpLength = (double) ChunkLength;
                    var tmpchunkstartindex = (double) 0;

                    // When this chunk starts before the previous one ended, the repeated samples
                    // are skipped; e.g. previous end 4096 and start 4000 skip the first 96
                    // samples, leaving 4000 of a 4096-sample chunk.
                    if (ChunkStartIndex < m_PlotPrevEnd)
                    {
                        tmpLength = ChunkLength - (m_PlotPrevEnd - ChunkStartIndex);
                        tmpchunkstartindex = m_PlotPrevEnd - ChunkStartIndex;

                        if (tmpLength < 0)
                             tmpLength = 0;
                    }
                    else
                    {
                        tmpLength = ChunkLength;
                    }

                    if (tmpLength > 0)
                    {
                        //If the plot chunk does not start from 0, it means that we have incomplete data from the previous
                        //chunk. Deal with it first.
                        long newChunkLength = 0;
                        // A nonzero offset means the previous chunk ended mid-bin, so the first
                        // (bin length - offset) samples close that bin and the rest form whole
                        // bins. With 100-sample bins and 4096-sample chunks, the first chunk
                        // yields 40 bins and offset 96; the next uses 4 samples to close the bin,
                        // leaving 4092, which gives 40 bins and offset 92.
                        if (m_PlotChunkOffset != 0)
                        {
                            newChunkLength = (long) (tmpLength - (m_PlotChunkLength - m_PlotChunkOffset));
                        }
                        else
                            newChunkLength = (long) tmpLength;

                        var roundedChunkLength = m_PlotChunkLength - m_PlotChunkOffset;

                        var loopCount = (long) (newChunkLength/m_PlotChunkLength);
                        var newOffset = (long) (newChunkLength%m_PlotChunkLength);
                        var currentMinValue = DataChunkBuffer[0];
                        var currentMaxValue = DataChunkBuffer[0];
                        var currentIndex = tmpchunkstartindex;

                        if (m_PlotChunkOffset != 0)
                        {
                            for (var ktr = 0; ktr < roundedChunkLength; ktr++)
                            {
                                if (DataChunkBuffer[(int) currentIndex] > currentMaxValue)
                                {
                                    currentMaxValue = DataChunkBuffer[(int) currentIndex];
                                }
                                if (DataChunkBuffer[(int) currentIndex] < currentMinValue)
                                {
                                    currentMinValue = DataChunkBuffer[(int) currentIndex];
                                }
                                currentIndex++;
                            }

                            // The closing bin is written as max then min, and only while
                            // DisplayBuffer has room.
                            if (m_PlotChunkIndex < (long) DisplayBuffer.Length)
                            {
                                DisplayBuffer[m_PlotChunkIndex++] = currentMaxValue;
                                DisplayBuffer[m_PlotChunkIndex++] = currentMinValue;
                            }
                        }
                        // Each whole bin reseeds from its first sample and scans m_PlotChunkLength
                        // samples; positions past the chunk buffer are not compared but still
                        // advance the index, and writing stops once DisplayBuffer is full.
                        for (long ii = 0; ii < loopCount; ii++)
                        {
                            //Just in case the clips extends beyond the boundary of the data chunk buffer,
                            //ensure to check the rows for minimum check.
                            if (currentIndex < (long) DataChunkBuffer.Length)
                            {
                                currentMaxValue = DataChunkBuffer[(int) currentIndex];
                                currentMinValue = DataChunkBuffer[(int) currentIndex];
                            }
                            for (var jj = 0; jj < m_PlotChunkLength; jj++)
                            {
                                if (currentIndex < (long) DataChunkBuffer.Length)
                                {
                                    if (DataChunkBuffer[(int) currentIndex] > currentMaxValue)
                                    {
                                        currentMaxValue = DataChunkBuffer[(int) currentIndex];
                                    }
                                    else if (DataChunkBuffer[(int) currentIndex] < currentMinValue)
                                    {
                                        currentMinValue = DataChunkBuffer[(int) currentIndex];
                                    }
                                }
                                currentIndex++;
                            }
                            if (m_PlotChunkIndex >= (long) DisplayBuffer.Length)
                            {
                                break;
                            }
                            DisplayBuffer[m_PlotChunkIndex++] = currentMaxValue;
                            DisplayBuffer[m_PlotChunkIndex++] = currentMinValue;
                        }
                        // The remainder of samples that did not fill a bin is carried into the
                        // next call, together with this chunk's bounds for the overlap check.
                        m_PlotChunkOffset = newOffset;

                        m_PlotPrevStart = ChunkStartIndex;
                        m_PlotPrevEnd = ChunkEndIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // The file is closed before the exception is rethrown, so a failed read leaves no
                // handle open.
                CloseFile();
                throw ex;
            }
            return true;
        }

        public override bool ReadWaveform(long signalIndex)
        {
          return ReadWaveform(signalIndex,DataChunkBuffer.Length);
        }

        /// <summary>
        /// Closes the reader and then the stream; does nothing when no reader has been created yet,
        /// and returns true in either case.
        /// </summary>
        private bool CloseFile()
        {
            if (m_FileReader != null)
            {
                m_FileReader.Close();
                m_RawFileStream.Close();
            }
            return true;
        }

        private bool OpenFileForReading()
        {
            try
            {
                // FileShare.ReadWrite allows the file to be opened while other handles read or
                // write it; open failures propagate as exceptions rather than as a false result.
                m_RawFileStream = new FileStream(m_FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                m_FileReader = new BinaryReader(m_RawFileStream);
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }

        /// <summary>
        /// Reads two cookie chars, two version chars, an int32 file size and an int32 waveform
        /// count; with BinaryReader's default UTF-8 encoding each ASCII char takes one byte. On
        /// failed validation it closes the file and returns false; on success it leaves the file
        /// open for the constructor.
        /// </summary>
        private bool ReadFileHeader()
        {
            var returnValue = true;

            if (!OpenFileForReading())
                returnValue = false;

            if (returnValue)
            {
                m_AfileHeader = new AgilentFileHeader();
                m_AfileHeader.Cookie[0] = m_FileReader.ReadChar();
                m_AfileHeader.Cookie[1] = m_FileReader.ReadChar();
                m_AfileHeader.Version[0] = m_FileReader.ReadChar();
                m_AfileHeader.Version[1] = m_FileReader.ReadChar();
                m_AfileHeader.FileSize = m_FileReader.ReadInt32();
                m_AfileHeader.NumberOfWaveforms = m_FileReader.ReadInt32();
                if (!m_AfileHeader.ValidateHeader())
                {
                    CloseFile();
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads the waveform header field by field in file order, so reordering a read or changing
        /// a string width would misalign every field after it. The fixed-length strings keep any
        /// padding chars exactly as read, and EndOfHeaderPosition marks where the data header
        /// begins.
        /// </summary>
        private bool ReadWaveformHeader()
        {
            var returnValue = true;
            if (returnValue)
            {
                m_AWaveformHeader = new AgilentWaveformHeader();
                m_AWaveformHeader.HeaderSize = m_FileReader.ReadInt32();
                m_AWaveformHeader.WaveformType = (AgilentWavefromType) m_FileReader.ReadInt32();
                m_AWaveformHeader.NWaveformBuffers = m_FileReader.ReadInt32();
                m_AWaveformHeader.Points = m_FileReader.ReadInt32();
                m_AWaveformHeader.Count = m_FileReader.ReadInt32();
                m_AWaveformHeader.XDisplayRange = m_FileReader.ReadSingle();
                m_AWaveformHeader.XDisplayOrigin = m_FileReader.ReadDouble();
                m_AWaveformHeader.XIncrement = m_FileReader.ReadDouble();
                m_AWaveformHeader.XOrigin = m_FileReader.ReadDouble();
                m_AWaveformHeader.XUnits = (AgilentWfmUnits) m_FileReader.ReadInt32();
                m_AWaveformHeader.YUnits = (AgilentWfmUnits) m_FileReader.ReadInt32();
                m_AWaveformHeader.Date = new string(m_FileReader.ReadChars(DATE_TIME_STRING_LENGTH));
                m_AWaveformHeader.Time  = new string (m_FileReader.ReadChars(DATE_TIME_STRING_LENGTH));
                m_AWaveformHeader.Frame = new string(m_FileReader.ReadChars(FRAME_STRING_LENGTH));
                m_AWaveformHeader.WaveformLabel = new string (m_FileReader.ReadChars(SIGNAL_STRING_LENGTH));
                m_AWaveformHeader.TimeTag = m_FileReader.ReadDouble();
                m_AWaveformHeader.SegmentIndex = m_FileReader.ReadUInt32();
                m_AWaveformHeader.EndOfHeaderPosition = m_FileReader.BaseStream.Position;

            }
            return true;
        }
    }

    /// <summary>
    /// Holder for one waveform's data header; EndOfDataHeaderPosition is the absolute stream offset
    /// of that waveform's first sample.
    /// </summary>
    public class AgilentWaveformDataHeader
    {
        public int BufferSize;
        public short BufferType;
        public short BytesPerPoint; //should always be 4 
        public long EndOfDataHeaderPosition;
        public int HeaderSize;

        public AgilentWaveformDataHeader()
        {
            HeaderSize = 0;
            BufferType = 0;
            BytesPerPoint = 0;
            BufferSize = 0;
            EndOfDataHeaderPosition = 0;
        }
    }

    /// <summary>
    /// Holder filled by ReadWaveformHeader; until then types are UNKNOWN, strings are empty and
    /// numbers are zero.
    /// </summary>
    public class AgilentWaveformHeader
    {
        public int Count;
        public string Date;
        public long EndOfHeaderPosition;
        public string Frame;
        public int HeaderSize;
        public int NWaveformBuffers;
        public int Points;
        public uint SegmentIndex;
        public string Time;
        public double TimeTag;
        public string WaveformLabel;
        public AgilentWavefromType WaveformType;
        public double XDisplayOrigin;
        public double XDisplayRange;
        public double XIncrement;
        public double XOrigin;
        public AgilentWfmUnits XUnits;
        public AgilentWfmUnits YUnits;

        public AgilentWaveformHeader()
        {
            HeaderSize = 0;
            WaveformType = AgilentWavefromType.UNKNOWN;
            NWaveformBuffers = 0;
            Points = 0;
            Count = 0;
            XDisplayRange = 0;
            XDisplayOrigin = 0;
            XIncrement = 0;
            XOrigin = 0;
            XUnits = AgilentWfmUnits.UNKNOWN;
            YUnits = AgilentWfmUnits.UNKNOWN;
            Date = "";
            Time = "";
            Frame = "";
            WaveformLabel = "";
            TimeTag = 0;
            SegmentIndex = 0;
            EndOfHeaderPosition = 0;
        }
    }

    internal class AgilentFileHeader
    {
        public char[] Cookie; //Should always be AG
        public int FileSize;
        public int NumberOfWaveforms;
        public char[] Version;
        public AgilentFileHeader()
        {
            Cookie = new char[2];
            Version = new char[2];
            NumberOfWaveforms = 0;
            FileSize = 0;
        }
        /// <summary>
        /// Requires the cookie A then G, a first version char of '1' or '2' (the second is not
        /// checked), a non-negative file size and a nonzero waveform count.
        /// </summary>
        public bool ValidateHeader()
        {
            if ((Cookie[0] != 'A') || (Cookie[1] != 'G'))
                return false;
            if ((Version[0] != '1') && (Version[0] != '2'))
                return false;
            if (FileSize < 0)
                return false;
            if (NumberOfWaveforms == 0)
                return false;
            return true;
        }
    }
}
