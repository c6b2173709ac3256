/*
 * Loads a waveform from a comma-separated text file in chunks for the BaseSignal pipeline. The
 * constructor scans the header once for sample interval and record length and then closes the
 * file. Each ReadWaveform call reopens the file, skips to the requested sample by counting numeric
 * lines, and fills DataChunkBuffer. After each chunk it widens the running MinValue and MaxValue
 * and, when the record is larger than one chunk, appends max/min pairs to DisplayBuffer.
 * m_PlotChunkIndex and m_PlotChunkOffset carry the display position across calls, so the display
 * output depends on the order in which chunks are read.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Runtime;
using AppFrameWork;
using AppFrameWork.AppObjects;

namespace AppFrameWork {
    public class CsvWfmFormat : BaseSignal, ISignal {

		/// <summary>
		/// ReadCSVWaveformHeader creates this fresh. Nothing in this class sets its WfmType, so its
		/// DataStartOffset stays at the constructor's 0.
		/// </summary>
		private CsvWfmFileDescriptor m_FileDescriptor;
		/// <summary>
		/// The reader is reopened for every header or chunk read and closed again before each of
		/// those methods returns.
		/// </summary>
		private StreamReader m_FileReader;
		private FileStream m_RawFileStream;
		private string m_FileName;
		private bool m_LittleEndian = true;
		/// <summary>
		/// Number of samples per max/min pair in DisplayBuffer. m_PlotChunkIndex is the next
		/// DisplayBuffer slot, and m_PlotChunkOffset is the count of samples left over from the
		/// last chunk; both keep their values between calls.
		/// </summary>
		private double m_PlotChunkLength;
		private long m_PlotChunkIndex;
		private long m_PlotChunkOffset;

		public CsvWfmFormat(string fileName) :
			base() {

			bool bRes = true;

			UpdateHighLow = true;
			UpdateMinMax = true;
			CreateDisplayBuffer = true;
			RecordLength = ChunkLength;

			// The message is posted to the host status line, and the thread sleeps 4 seconds
			// before the exception is thrown.
			if (!File.Exists(fileName)) {
				FWAppObj.FWHost.StatusMessage = "File Not Found " + fileName;
				Thread.Sleep(4000);
				throw new FileNotFoundException("File Not Found", fileName);
			}

			m_FileName = fileName;

			// Header parsing fails only if the file cannot be opened, an exception is raised, or
			// both values parse as zero.
			bRes = ReadFileHeader();
			if (!bRes) {
				FWAppObj.FWHost.StatusMessage = "Not a valid CSV file format " + fileName;
				Thread.Sleep(4000);
				throw new InvalidDataException(fileName + "is not a valid CSV Format");
			}

			// The header parser reads no trigger value, so TriggerPosition takes the descriptor
			// default of 0.
			SampleRate = m_FileDescriptor.SampleInterval;
			TriggerPosition = m_FileDescriptor.TriggerPosition;
			RecordLength = m_FileDescriptor.RecordLength;
			CloseFile();

			if (!bRes) {
				FWAppObj.FWHost.StatusMessage = "Not a valid CSV file format " + fileName;
				Thread.Sleep(4000);
				throw new InvalidDataException("Invalid Data Found");
			}
		}
		/// <summary>
		/// Any exception raised while opening the reader is reduced to a false result.
		/// </summary>
		private bool OpenFileForReading() {

			bool bRes = true;
			try {
				m_FileReader = new StreamReader(m_FileName);
			}
			catch (Exception) {
				bRes = false;
			}

			return bRes;
		}
		private bool CloseFile() {

			if (m_FileReader != null) {
				m_FileReader.Close();
			}
			return true;
		}
		private bool ReadFileHeader() {

			bool bRes = true;

			if (!OpenFileForReading()) {
				bRes = false;
			}
			if (bRes) {
				bRes = ReadCSVWaveformHeader();
			}

			CloseFile();
			return bRes;
		}
		/// <summary>
		/// Scans lines until the first row whose first two fields both parse as numbers. It takes
		/// values from lines whose first field contains SAMPLE INTERVAL or RECORD LENGTH in any
		/// letter case, and more than 20 consecutive other lines end the scan.
		/// </summary>
		private bool ReadCSVWaveformHeader() {

			bool bRes = true;
			string thisLine;
			int lineCount = 0;
			double result;

			m_FileDescriptor = new CsvWfmFileDescriptor();
			try {
				thisLine = "";

				// Sample Interval,,  45.45455m,,
				// Trigger Point,, 0,,
				// Record Length,, 20056,,
				while ((thisLine = m_FileReader.ReadLine()) != null) {
					if (thisLine.Contains(",")) {
						// A line containing a comma always splits into at least two items, so
						// items[1] exists.
						string[] items = thisLine.Split(',');
						if (items[0].ToUpper().Contains("SAMPLE INTERVAL")) {
							result = 0;
							lineCount = 0;
							// The value must be in field 1 and must parse under the current
							// culture; if it does not, the descriptor default of 1 stays.
							if (Double.TryParse(items[1], out result)) {
								m_FileDescriptor.SampleInterval = result;
							}
						}
						else if (items[0].ToUpper().Contains("RECORD LENGTH")) {
							result = 0;
							lineCount = 0;
							if (Double.TryParse(items[1], out result)) {
								// The record length is parsed as a double and truncated, so
								// 20056.0 becomes 20056.
								m_FileDescriptor.RecordLength = (long)result;
							}
						}
						else {
							// Because each recognised key resets lineCount, the 20-line limit
							// counts only consecutive unrecognised lines.
							lineCount++;
							if (lineCount > 20) {
								break;
							}
						}
						if (Double.TryParse(items[0], out result) && Double.TryParse(items[1], out result)) {
							break;
						}
					}
					else {
						lineCount++;
						if (lineCount > 20) {
							break;
						}
					}
				}
			}
			catch (Exception e) {
				FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "CSVWfmFormat : ReadCSVWaveformHeader", e);
				bRes = false;
			}
			// The descriptor defaults are 1 and 1000, so this rejects the file only when both
			// values were parsed as 0.
			if (m_FileDescriptor.SampleInterval == 0 && m_FileDescriptor.RecordLength == 0) {
				bRes = false;
			}
			return bRes;
		}

		/// <summary>
		/// Rewinds to the first sample and reads a full buffer.
		/// </summary>
		public override bool ReadWaveform()
		{
			ChunkStartIndex = 0;
			return ReadWaveform(ChunkStartIndex, DataChunkBuffer.Length);
		}
		public override bool ReadWaveform(long signalIndex)
		{
			return ReadWaveform(signalIndex, DataChunkBuffer.Length);
		}
		/// <summary>
		/// Continues from ChunkEndIndex, the index of the last sample the previous read loaded.
		/// Once that index reaches RecordLength, the read returns false.
		/// </summary>
		public override bool ReadNextChunk()
		{
			return ReadWaveform(ChunkEndIndex, DataChunkBuffer.Length);
		}

		// start reading from Chunkstartindex..
		public override bool ReadWaveform(long readStartIndex, long readLength)
		{
			// Opens the file, skips readStartIndex numeric lines, fills DataChunkBuffer from index
			// 0, updates statistics and the display buffer, and closes the file. It returns false
			// when the file cannot be opened or the start is past the end, and rethrows any other
			// failure after closing the reader.
			long startOffset;
			double[] values;
			long numberOfSamplesRead;
			string thisLine;
			double result;
			long lineCount;
			double max;
			double min;
			long currentCount;
			long remainingSamples;
			long iterations;
			long leadingSamples;
			long maxDataChunkBufferLength;
			int i;
			long j;

			try {
				if (!OpenFileForReading()) {
					return false;
				}

				// Example: starting at sample 5000 of 20000 reports 25 percent.
				FWAppObj.FWHost.ProgressValue = (int)(((double)readStartIndex / (double)RecordLength) * 100);
				FWAppObj.FWHost.StatusMessage = "Reading " + Name + " waveform for processing..";

				if (readStartIndex >= RecordLength) {
					CloseFile();
					return false;
				}

				ChunkStartIndex = readStartIndex;
				startOffset = m_FileDescriptor.DataStartOffset;
				values = DataChunkBuffer; // required to maintain mind sanity..
				// The reader has read nothing yet, so seeking its base stream is enough. With
				// DataStartOffset 0 this is the file start, and the numeric test below skips the
				// header lines.
				m_FileReader.BaseStream.Seek(startOffset, SeekOrigin.Begin);
				j = 0;
				while (j < ChunkStartIndex && !m_FileReader.EndOfStream) {
					string[] skipItems = m_FileReader.ReadLine().Split(',');
					// Only lines whose second-to-last field, or only field, parses as a number
					// count as samples, which matches the read loop below. Math.Max keeps the
					// index at 0 for single-field lines.
					if (Double.TryParse(skipItems[Math.Max(skipItems.Length - 2, 0)], out result)) {
						j++;
					}
				}

				if (readLength >= DataChunkBuffer.Length) {
					// Example: a 1000-value buffer and a start of 0 give ChunkEndIndex 999, and
					// the loop below stops after storing 1000 values.
					ChunkEndIndex = ChunkStartIndex + DataChunkBuffer.Length - 1;
				}
				else {
					ChunkEndIndex = ChunkStartIndex + readLength;
				}
				ChunkLength = ChunkEndIndex - ChunkStartIndex;

				thisLine = "";
				result = 0;
				lineCount = 0;

				while (!m_FileReader.EndOfStream) {
					thisLine = m_FileReader.ReadLine();
					string[] items = thisLine.Split(',');
					// A single-field line gives its only field; any other line gives its
					// second-to-last field. For example, "0.1,2.5," splits into 0.1, 2.5 and an
					// empty item, and 2.5 is stored.
					if (items.Length == 1) {
						if (Double.TryParse(items[items.Length - 1], out result)) {
							values[lineCount] = result;
							lineCount++;
						}
					}
					else if (items.Length > 1) {
						if (Double.TryParse(items[items.Length - 2], out result)) {
							values[lineCount] = result;
							lineCount++;
						}
					}
					if (lineCount > ChunkEndIndex - ChunkStartIndex) {
						break;
					}
				}

				// Reaching end of file sets RecordLength to the true sample count. For example, a
				// start of 19000 plus 1056 lines read gives 20056.
				if (m_FileReader.EndOfStream) {
					RecordLength = ChunkStartIndex + lineCount;
				}
				ChunkLength = lineCount;
				numberOfSamplesRead = lineCount - 1;
				CloseFile();

				// next compute statistics
				bool FullReplay;
				// A read from sample 0 always refreshes the statistics, whatever the update flags
				// say.
				if (ChunkStartIndex == 0)
				{
					FullReplay = true;
				}
				else
				{
					FullReplay = false;
				}
				if (UpdateMinMax || FullReplay) {

					min = values[0];
					max = values[0];
					for (long filePtr = 0; filePtr < numberOfSamplesRead; filePtr++) {

						if (min > values[filePtr]) {
							min = values[filePtr];
						}
						if (max < values[filePtr]) {
							max = values[filePtr];
						}
					}
					// MinValue and MaxValue only widen across chunks, and NaN is treated as not
					// yet set.
					if (MinValue > min || double.IsNaN(MinValue)) {
						MinValue = min;
					}
					if (MaxValue < max || double.IsNaN(MaxValue)) {
						MaxValue = max;
					}
				}
				if (UpdateHighLow || FullReplay) {

					CalculateVHighVLow();
				}

				// Decimation runs only when the record does not fit in one chunk buffer.
				if (CreateDisplayBuffer && RecordLength > DataChunkBuffer.Length) {

					// Each bucket of samples fills two slots, max then min, so the buckets exactly
					// fill DisplayBuffer. For example, 20000 samples and 1000 slots give 40
					// samples per bucket.
					m_PlotChunkLength = (2 * RecordLength) / (double)(DisplayBuffer.Length);
					maxDataChunkBufferLength = 0;
					if (m_PlotChunkOffset != 0) {
						maxDataChunkBufferLength = (long)(numberOfSamplesRead - (m_PlotChunkLength - m_PlotChunkOffset));
					}
					else {
						maxDataChunkBufferLength = numberOfSamplesRead;
					}

					// Example: with a leftover offset of 15 and 40-sample buckets, the first 25
					// samples make one pair. Then 999 samples read leave 974 to bucket, which
					// gives 24 full buckets and 14 samples carried to the next chunk.
					leadingSamples = (long)m_PlotChunkLength - m_PlotChunkOffset;
					iterations = (long)(maxDataChunkBufferLength / m_PlotChunkLength);
					remainingSamples = (long)(maxDataChunkBufferLength % m_PlotChunkLength);

					max = DataChunkBuffer[0];
					min = DataChunkBuffer[0];
					currentCount = 0;

					if (m_PlotChunkOffset != 0) {
						for (i = 0; i < leadingSamples; i++) {
							if (DataChunkBuffer[currentCount] > max) {
								max = DataChunkBuffer[currentCount];
							}
							if (DataChunkBuffer[currentCount] < min) {
								min = DataChunkBuffer[currentCount];
							}
							currentCount++;
						}
						if (m_PlotChunkIndex < DisplayBuffer.Length) {
							DisplayBuffer[m_PlotChunkIndex++] = max;
							DisplayBuffer[m_PlotChunkIndex++] = min;
						}
					}
					for (j = 0; j < iterations; j++) {

						if (currentCount < DataChunkBuffer.Length) {
							max = DataChunkBuffer[currentCount];
							min = DataChunkBuffer[currentCount];
						}
						// When m_PlotChunkLength has a fraction, this loop takes the next whole
						// number of samples, for example 41 samples for 40.5.
						for (i = 0; i < m_PlotChunkLength; i++) {

							if (currentCount >= DataChunkBuffer.Length) {
								break;
							}

							if (DataChunkBuffer[currentCount] > max) {
								max = DataChunkBuffer[currentCount];
							}
							else if (DataChunkBuffer[currentCount] < min) {
								min = DataChunkBuffer[currentCount];
							}

							currentCount++;
						}
						// The loop stops once DisplayBuffer is full, so any further buckets are
						// dropped.
						if (m_PlotChunkIndex >= DisplayBuffer.Length) {
							break; // Exit the container (for) loop..
						}
						DisplayBuffer[m_PlotChunkIndex++] = max;
						DisplayBuffer[m_PlotChunkIndex++] = min;
					}
					// The leftover count is carried into the next call as the leading offset.
					m_PlotChunkOffset = remainingSamples;
				}
			}
			catch (Exception e) {
				// The reader is closed before the exception propagates to the caller.
				CloseFile();
				throw e;
			}

			return true;
		}
	}
}
