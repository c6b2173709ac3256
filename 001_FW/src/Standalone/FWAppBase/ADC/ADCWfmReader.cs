/*
 * Reads an ADC waveform file and turns its samples into scaled values plus an optional min/max
 * display trace. The file starts with a header of one channel-index byte followed by two
 * little-endian 32-bit values, the sample rate and the record length; sample data starts at byte
 * 100, packed as two 12-bit codes per three bytes. ReadWaveform resets the chunk start and calls
 * ReadADCData_gpd, which opens the file, parses the header, reads all remaining bytes, hands them
 * to DecodeBinaryData and closes the stream. DecodeBinaryData scales each code as a current or a
 * voltage according to the channel index, tracks the minimum and maximum, and copies the results
 * into the base DataChunkBuffer. When CreateDisplayBuffer is set it also folds the samples into
 * max/min pairs in DisplayBuffer, and the plot fields carry the write position and any partial
 * bucket between calls; errors are logged through FWHost rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AppFrameWork
{
    public class ADCWfmReader : BaseSignal, ISignal
    {
        /// <summary>
        /// Scaled samples from the last decode, two per three data bytes; cleared at the start of
        /// every DecodeBinaryData call and then copied into the base DataChunkBuffer.
        /// </summary>
        public List<double> ChunkData = null;
        /// <summary>
        /// Unscaled 12-bit codes, each from 0 to 4095, kept in the same order as ChunkData.
        /// </summary>
        public List<int> RawChunkData = null;
        /// <summary>
        /// Channel index taken from the first header byte; IsCurrentmultiplicationFactor uses it to
        /// choose the scaling formula and factor.
        /// </summary>
        public byte m_ChannelInd = 0;
        private string m_Filename = "";
        /// <summary>
        /// Byte position where sample data begins; ReadADCData_gpd seeks here, so any header bytes
        /// after the first nine are skipped.
        /// </summary>
        private long dataBufferOffset = 100;
        private long m_PlotPrevEnd = 0;
        private long m_PlotPrevStart = 0;
        private long m_RecordLength = 0;
        /// <summary>
        /// Raw sample-rate value from the header; the base SampleRate is given its reciprocal
        /// instead.
        /// </summary>
        private long m_SampleRate = 0;
        /// <summary>
        /// Number of samples folded into one max/min pair of DisplayBuffer, truncated to a whole
        /// number.
        /// </summary>
        private double m_PlotChunkLength;
        /// <summary>
        /// Next write position in DisplayBuffer; it only advances, by two per bucket, and nothing
        /// in this class resets it.
        /// </summary>
        private long m_PlotChunkIndex;
        /// <summary>
        /// Samples left over after the last full bucket, carried into the next decode so that the
        /// open bucket can be finished.
        /// </summary>
        private long m_PlotChunkOffset;
        private BinaryReader m_FileReader = null;
        private FileStream m_RawFileStream = null;
        /// <summary>
        /// Opens the file at once; a failure is logged rather than thrown and leaves the stream
        /// null, so ReadADCData_gpd tries to open it again.
        /// </summary>
        public ADCWfmReader(string FileName)
        {
            try
            {
                m_Filename = FileName;
                ChunkData = new List<double>();
                RawChunkData = new List<int>();
                SampleRate = 1.0d;
                OpenFileForReading(m_Filename);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "ADCWfmReader-> ADCWfmReader()" + e);
            }
        }

        /// <summary>
        /// Creates the stream and reader only when no stream exists yet, so later calls reuse it;
        /// it opens m_Filename, not the parameter, and returns false after logging if the open
        /// throws.
        /// </summary>
        private bool OpenFileForReading(string FileName)
        {
            bool success = true;
            try
            {
                if (m_RawFileStream == null)
                {
                    m_RawFileStream = new FileStream(m_Filename, FileMode.Open, FileAccess.Read);
                    if (m_FileReader == null)
                        m_FileReader = new BinaryReader(m_RawFileStream);
                }
            }
            catch (Exception e)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "ADCWfmReader-> OpenFileForReading()" + e);
            }
            return success;
        }


        /// <summary>
        /// Sets ChunkStartIndex to 0 before decoding, so the display reduction treats the file as
        /// starting at sample 0.
        /// </summary>
        public override bool ReadWaveform()
        {
            ChunkStartIndex = 0;
            return ReadADCData_gpd();
        }

        /// <summary>
        /// Returns true only when the open, header parse, data read and decode all finish; any
        /// exception is logged and gives false.
        /// </summary>
        public bool ReadADCData_gpd()
        {
            bool success = false;
            try
            {
                if (OpenFileForReading(m_Filename) == false)
                {
                    return false;
                }
                FWAppObj.FWHost.StatusMessage = "Reading " + m_Filename + " waveform for processing..";
                m_ChannelInd = m_FileReader.ReadByte();
                // Each header field is assembled last byte first, so the last byte ends up most
                // significant; for example, bytes 40 42 0F 00 (hex) give 0x000F4240 = 1,000,000.
                byte[] buffer = m_FileReader.ReadBytes(4);
                m_SampleRate = buffer[buffer.Length - 1];
                m_SampleRate = (m_SampleRate << 8) | buffer[buffer.Length - 1 - 1];
                m_SampleRate = (m_SampleRate << 8) | buffer[buffer.Length - 1 - 2];
                m_SampleRate = (m_SampleRate << 8) | buffer[buffer.Length - 1 - 3];
                buffer = m_FileReader.ReadBytes(4);
                m_RecordLength = buffer[buffer.Length - 1];
                m_RecordLength = (m_RecordLength << 8) | buffer[buffer.Length - 1 - 1];
                m_RecordLength = (m_RecordLength << 8) | buffer[buffer.Length - 1 - 2];
                m_RecordLength = (m_RecordLength << 8) | buffer[buffer.Length - 1 - 3];
                RecordLength = m_RecordLength;
                // Floating-point division gives the reciprocal of the header value, for example
                // 1e-6 for 1,000,000; a zero header value yields infinity, not an exception.
                SampleRate = 1.0d / m_SampleRate;
                m_FileReader.BaseStream.Seek(dataBufferOffset, SeekOrigin.Begin);
                buffer = m_FileReader.ReadBytes((int)(m_FileReader.BaseStream.Length - dataBufferOffset));
                DecodeBinaryData(buffer);
                m_RawFileStream.Close();
                success = true;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "ADCWfmReader-> ReadADCData_gpd()" + e);
            }
            return success;
        }

        /// <summary>
        /// Scales every code, updates the min/max bounds and DataChunkBuffer, and, when requested,
        /// appends max/min pairs to DisplayBuffer; an exception part way through is logged and
        /// leaves whatever was already written.
        /// </summary>
        private void DecodeBinaryData(byte[] data)
        {
            try
            {
                double CurrentMultiplicationFactor = 0;
                ChunkData.Clear();
                RawChunkData.Clear();
                // The return value picks the current formula or the voltage formula, and the out
                // value is the factor used by either one.
                bool IscurrentMeas = IsCurrentmultiplicationFactor(out CurrentMultiplicationFactor);
                
                // Each step consumes three bytes; one or two trailing bytes are ignored, because
                // the loop stops once fewer than three remain.
                for (int index = 0; index <= data.Length - 3; index += 3)
                {
                    // Example: bytes 34 12 AB (hex) give Val1 = (0xB << 8) | 0x34 = 0xB34 = 2868
                    // and Val2 = (0xA0 << 4) | 0x12 = 0xA12 = 2578.
                    int Val1 = (((data[index + 2] & 0x0f) << 8) | data[index]);
                    int Val2 = (((data[index + 2] & 0xF0) << 4) | data[index + 1]);
                    RawChunkData.Add(Val1);
                    RawChunkData.Add(Val2);
                    // Multiplies the code by a fixed step; the largest code, 4095, gives about
                    // 2.4994.
                    double value = (double)Val1 * 0.0006103515625;
                    double value2 = (double)Val2 * 0.0006103515625;

                    if (IscurrentMeas)
                    {
                        // Current formula: double the scaled value, subtract 2.5, then divide by
                        // the factor; 2.0 with factor 0.5 gives (4 - 2.5) / 0.5 = 3, and 1.25
                        // gives 0.
                        double current = ((value * 2 - 2.5) / CurrentMultiplicationFactor);
                        ChunkData.Add(current);
                        current = ((value2 * 2 - 2.5) / CurrentMultiplicationFactor);
                        ChunkData.Add(current);
                        // On the first pair, min and max are seeded from the second sample, and
                        // the next lines fold in the first sample through ChunkData[Count - 2].
                        if (index == 0)
                        {
                            MinValue = current;
                            MaxValue = current;
                        }
                        MinValue = Math.Min(MinValue, Math.Min(current, ChunkData[ChunkData.Count - 2]));
                        MaxValue = Math.Max(MaxValue, Math.Max(current, ChunkData[ChunkData.Count - 2]));
                    }
                    else
                    {
                        // Voltage formula: scaled value times the factor, so 2.0 with factor 10
                        // gives 20; an unrecognised channel index leaves the factor at -1, which
                        // negates every value.
                        double voltage = value * CurrentMultiplicationFactor;
                        ChunkData.Add(voltage);
                        voltage = value2 * CurrentMultiplicationFactor;
                        ChunkData.Add(voltage);
                        if (index == 0)
                        {
                            MinValue = voltage;
                            MaxValue = voltage;
                        }
                        MinValue = Math.Min(MinValue, Math.Min(voltage, ChunkData[ChunkData.Count - 2]));
                        MaxValue = Math.Max(MaxValue, Math.Max(voltage, ChunkData[ChunkData.Count - 2]));
                    }
                }
               
                LowValue = MinValue;
                HighValue = MaxValue;
                // DataChunkBuffer must hold at least ChunkData.Count entries; otherwise the
                // indexer throws and the exception is logged.
                for (int index = 0; index < ChunkData.Count; index++)
                {
                    DataChunkBuffer[index] = ChunkData[index];
                }
                
                ChunkEndIndex = RecordLength;

                if (CreateDisplayBuffer)
                {
                    // Each bucket writes two entries, so samples per bucket = 2 × RecordLength /
                    // DisplayBuffer.Length, truncated; for example, 10,000 samples into 1,000
                    // entries gives 20 samples per bucket and 500 buckets.
                    m_PlotChunkLength = (long)(2.0 * RecordLength / DisplayBuffer.Length);
                    double dataChunkLength = 0;
                    long DataOffset = 0;
                    // If this chunk starts before the previous one ended, the overlapping samples
                    // are skipped by starting at DataOffset and shortening the count, never below
                    // 0; with no overlap, every sample is used.
                    if (ChunkStartIndex < m_PlotPrevEnd)
                    {
                        dataChunkLength = ChunkData.Count - (m_PlotPrevEnd - ChunkStartIndex);
                        DataOffset = m_PlotPrevEnd - ChunkStartIndex;
                        if (dataChunkLength < 0)
                            dataChunkLength = 0;
                    }
                    else
                    {
                        dataChunkLength = ChunkData.Count;
                    }
                    if (dataChunkLength > 0)
                    {
                        long chunkDataLength = 0;

                        // The samples needed to close the bucket left open by the previous call
                        // are subtracted before whole buckets are counted.
                        if (m_PlotChunkOffset != 0)
                        {
                            chunkDataLength = (long)(dataChunkLength - (m_PlotChunkLength - m_PlotChunkOffset));
                        }
                        else
                        {
                            chunkDataLength = (long)dataChunkLength;
                        }

                        long maxX = (long)(m_PlotChunkLength - m_PlotChunkOffset);
                        // Example: 10,005 samples at 20 per bucket give 500 full buckets and a
                        // remainder of 5, which is stored in m_PlotChunkOffset.
                        long loops = (long)(chunkDataLength / m_PlotChunkLength);
                        long remainder = (long)(chunkDataLength % m_PlotChunkLength);
                        double maxValue = DataChunkBuffer[0];
                        double minValue = DataChunkBuffer[0];
                        long pointerCnt = DataOffset;
                        // Scans the samples that complete the carried-over bucket and emits its
                        // pair, provided DisplayBuffer still has room.
                        if (m_PlotChunkOffset != 0)
                        {
                            for (int plotPtCnt = 0; plotPtCnt < maxX; plotPtCnt++)
                            {
                                if (DataChunkBuffer[pointerCnt] > maxValue)
                                {
                                    maxValue = DataChunkBuffer[pointerCnt];
                                }
                                if (DataChunkBuffer[pointerCnt] < minValue)
                                {
                                    minValue = DataChunkBuffer[pointerCnt];
                                }
                                pointerCnt++;
                            }
                            if (m_PlotChunkIndex < DisplayBuffer.Length)
                            {
                                DisplayBuffer[m_PlotChunkIndex++] = maxValue;
                                DisplayBuffer[m_PlotChunkIndex++] = minValue;
                            }
                        }
                        // Each bucket reseeds max and min from its first sample, scans up to
                        // m_PlotChunkLength samples with a bounds check, then writes max followed
                        // by min; the loop stops once DisplayBuffer is full.
                        for (long loopCnt = 0; loopCnt < loops; loopCnt++)
                        {
                            if (pointerCnt < DataChunkBuffer.Length)
                            {
                                maxValue = DataChunkBuffer[pointerCnt];
                                minValue = DataChunkBuffer[pointerCnt];
                            }
                            for (int plotPtCnt = 0; plotPtCnt < m_PlotChunkLength; plotPtCnt++)
                            {
                                if (pointerCnt < DataChunkBuffer.Length)
                                {
                                    if (DataChunkBuffer[pointerCnt] > maxValue)
                                    {
                                        maxValue = DataChunkBuffer[pointerCnt];
                                    }
                                    else if (DataChunkBuffer[pointerCnt] < minValue)
                                    {
                                        minValue = DataChunkBuffer[pointerCnt];
                                    }
                                }
                                pointerCnt++;
                            }
                            if (m_PlotChunkIndex >= DisplayBuffer.Length)
                                break;
                            DisplayBuffer[m_PlotChunkIndex++] = maxValue;
                            DisplayBuffer[m_PlotChunkIndex++] = minValue;
                        }

                        // The remainder samples are not plotted in this call; only their count is
                        // carried forward.
                        m_PlotChunkOffset = remainder;
                        m_PlotPrevStart = ChunkStartIndex;
                        m_PlotPrevEnd = ChunkEndIndex;
                    }
                }

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "ADCWfmReader-> DecodeBinaryData()" + e);
            }
        }

        /// <summary>
        /// Returns true, selecting the current formula, for channels 0, 1 and 2, with factors 0.5,
        /// 0.5 and 5. Channels 3, 4 and 5 return false with factors 10, 2 and 2, and any other
        /// index returns false with -1.
        /// </summary>
        private bool IsCurrentmultiplicationFactor(out double Multiplicationfactor)
        {
            bool status = false;
            Multiplicationfactor = -1;
            try
            {
                if (m_ChannelInd == 0)
                {
                    status = true;
                    Multiplicationfactor = 0.5;
                }
                else if (m_ChannelInd == 1)
                {
                    status = true;
                    Multiplicationfactor = 0.5;
                }
                else if (m_ChannelInd == 2)
                {
                    status = true;
                    Multiplicationfactor = 5;
                }
                else if (m_ChannelInd == 5)
                {
                    Multiplicationfactor = 2;
                }
                else if (m_ChannelInd == 3)
                {
                    Multiplicationfactor = 10;
                }
                else if (m_ChannelInd == 4)
                {
                    Multiplicationfactor = 2;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "ADCWfmReader-> GetMultiplicationFactor()" + e);
            }
            return status;
        }
    }
}
