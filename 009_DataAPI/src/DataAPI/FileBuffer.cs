/*
 * Persists a stream of unsigned 16-bit samples to a file. The newest samples wait in a write
 * array, and a read array holds a window of samples from the file or from the write array. AddData
 * appends to the write array and flushes it to the end of the file when the next batch would
 * exceed half the array size. GetDisplaySeries and GetDataAtTime locate samples by time and read
 * them from the file or the write array. Times are long ticks, with sample i at StartTime + i ×
 * SampleInterval, and every stream access passes through a flag lock taken by GetFileLock and
 * dropped by ReleaseFileLock.
 */
using System.Collections.Generic;
using System.IO;
using System;
using AppFrameWork;
using System.Linq;
using PelvoTec.DataPoints;

namespace PelvoTec
{
	[Serializable()]
	public class FileBuffer
	{


		#region Declerations
		/// <summary>
		/// Capacity, in samples, of both the read array and the write array.
		/// </summary>
		private int BUFFER_SIZE = 100000;
		private ushort[] m_WriteBuffer;
        private ushort[] m_ReadBuffer;
		private string m_FileName;
		/// <summary>
		/// Number of pending samples at the front of m_WriteBuffer that are not yet in the file.
		/// </summary>
		private int m_WriteBufferLength = 0;
        private int m_ReadBufferLength = 0;
		/// <summary>
		/// Absolute sample index of m_ReadBuffer[0]; together with m_ReadBufferLength it defines
		/// which samples the read array currently holds.
		/// </summary>
		private int m_ReadBufferStartIndex = 0;
        /// <summary>
        /// Number of samples stored in the file, recomputed from its byte length after each write
        /// or load.
        /// </summary>
        private int m_FileDataLength = 0;
        /// <summary>
        /// Bytes per sample, matching the size of a ushort in the byte copies and BitConverter
        /// reads.
        /// </summary>
        private int m_NumberOfBytePerSample = 2;
        public long StartTime = 0;
        public long SampleInterval = 1;
        /// <summary>
        /// Excluded from serialization, since an open FileStream is not serializable.
        /// </summary>
        [NonSerialized()] private FileStream m_FileStreamStore;

		/// <summary>
		/// Set while a method is using m_FileStreamStore; it is tested and set under lock(this) in
		/// TryTakeFileLock.
		/// </summary>
		private bool m_IsFileLocked = false;

        //Debug
        int debugCount = 0;
        #endregion Declerations

        #region Properties
        /// <summary>
        /// File length in bytes, or -1 when there is no stream or it cannot read, seek and write,
        /// which includes after Close.
        /// </summary>
        public long GetFilsize
        {
            get
            {
                if (m_FileStreamStore != null)
                {
                    if (m_FileStreamStore.CanRead && m_FileStreamStore.CanSeek && m_FileStreamStore.CanWrite)
                        return m_FileStreamStore.Length;
                    else
                        return -1;
                }
                else
                    return -1;

            }
        }

        public long EndTime
        {
            // End of data in ticks, counting pending samples: StartTime 0, 900 samples in the
            // file, 100 pending and an interval of 10 give 10,000.
            get { return StartTime + (m_FileDataLength + m_WriteBufferLength) * SampleInterval; }
        }

        public int Length
        {
            get { return m_FileDataLength + m_WriteBufferLength; }
        }

		public string FileName
        {
            get { return m_FileName; }
            set
            {
                m_FileName = value;
            }
        }
        #endregion Properties

        #region public methods
        /// <summary>
        /// FileMode.Create makes a new file or empties an existing one, and FileShare.ReadWrite
        /// lets other handles open the same file at the same time.
        /// </summary>
        public FileBuffer(string fileName, int reqBufferSize = 100000)
        {
            BUFFER_SIZE = reqBufferSize;
            m_ReadBuffer = new ushort[BUFFER_SIZE];
            m_WriteBuffer = new ushort[BUFFER_SIZE];
            m_ReadBufferLength = 0;
            m_WriteBufferLength = 0;
            m_FileName = fileName;

            m_FileStreamStore = new FileStream(m_FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

        }

        public bool LoadTrace(string fileName)
        {
            bool bRetVal = true;

            // Starts from fresh arrays, opens the existing file, sets the sample count from its
            // length and preloads its first BUFFER_SIZE / 2 samples. Any exception, such as a
            // missing or locked file, makes the result false.
            m_ReadBuffer = new ushort[BUFFER_SIZE];
            m_WriteBuffer = new ushort[BUFFER_SIZE];
            m_ReadBufferLength = 0;

            m_FileName = fileName;

            try
            {
                m_FileStreamStore = new FileStream(m_FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                m_FileDataLength = (int)m_FileStreamStore.Length / m_NumberOfBytePerSample;
                ReadFromFile(0, m_ReadBuffer.Length / 2);
            }
            catch (Exception e)
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Appends the first count pending samples to the end of the file and shifts the rest down.
        /// With 10 pending and count 6, samples 6 to 9 move to positions 0 to 3 and 4 remain
        /// pending. Nothing changes if count exceeds the pending number, the stream cannot seek, or
        /// the lock is not obtained within 200 ms; the result is 0 in every case.
        /// </summary>
        public int WriteToFile(int count)
        {
            int retVal = 0;
            if (m_FileStreamStore.CanSeek)
            {
                m_FileStreamStore.Seek(0, SeekOrigin.End);
                if (count <= m_WriteBufferLength)
                {
                    byte[] binaryData = new byte[count * m_NumberOfBytePerSample];

                    // Buffer.BlockCopy copies the ushorts' bytes in the machine's byte order, the
                    // same order BitConverter uses when GetDataAtTime reads them back.
                    Buffer.BlockCopy(m_WriteBuffer, 0, binaryData, 0, binaryData.Length);
                    bool bLock = GetFileLock(200);
                    if (!bLock)
                    {
                        return retVal;
                    }
                    // Seeks again once the lock is held, because ReadFromFile and GetDataAtTime
                    // move the position while they hold it.
                    m_FileStreamStore.Seek(0, SeekOrigin.End);
                    m_FileStreamStore.Write(binaryData, 0, binaryData.Length);
                    ReleaseFileLock();

                    int length = m_WriteBufferLength - count;
                    int j = count;
                    for (int i = 0; i < length; i++)
                    {
                        m_WriteBuffer[i] = m_WriteBuffer[j];
                        j++;
                    }

                    m_WriteBufferLength = length;

                    m_FileDataLength = (int)m_FileStreamStore.Length / m_NumberOfBytePerSample;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Loads samples [start, end) from the file into the read array, clamping end to the file's
        /// sample count and the count to BUFFER_SIZE. Example: a file of 300,000 samples,
        /// BUFFER_SIZE 100,000, start 150,000 and end 400,000 give end 300,000 and a count of
        /// 100,000 read from byte 300,000. A negative count, or no lock within 1000 ms, leaves the
        /// read array as it was.
        /// </summary>
        private int ReadFromFile(int start, int end)
        {
            int retVal = 0;
			if (end > m_FileDataLength )
			{
				end = m_FileDataLength; 
            }
            int count = end - start;

            if (count >= 0)
            {
                long file_start = start * m_NumberOfBytePerSample;

                if (count > BUFFER_SIZE)
                {
                    count = BUFFER_SIZE;
                    
                }

                
                byte[] binaryData = new byte[count * m_NumberOfBytePerSample];
                bool bLock = GetFileLock(1000);
				if (!bLock)
					return retVal;

				// A closed stream reports that it cannot seek or read, so the file is reopened by
				// name and the read array replaced.
				if (!m_FileStreamStore.CanSeek || !m_FileStreamStore.CanRead)
                {
                    m_FileStreamStore = new FileStream(FileName, FileMode.Open);
                    m_ReadBuffer = new ushort[BUFFER_SIZE];
                }
                m_FileStreamStore.Seek(start * m_NumberOfBytePerSample, SeekOrigin.Begin);
                m_FileStreamStore.Read(binaryData, 0, binaryData.Length);
				ReleaseFileLock();

				Buffer.BlockCopy(binaryData, 0, m_ReadBuffer, 0, count * m_NumberOfBytePerSample);
                m_ReadBufferStartIndex = start;
                m_ReadBufferLength = count;
            }
            return retVal;
        }

        /// <summary>
        /// Polls the flag lock in 30 ms sleeps and gives up once the total wait exceeds the
        /// timeout. With 200 ms it retries at 30, 60 … 180 ms and returns false at 210 ms. The flag
        /// is not reentrant, so a method already holding it would wait out the timeout if it asked
        /// again.
        /// </summary>
        private bool GetFileLock(int timeOutMilliSecond)
        {
            bool retVal = true;

            if (TryTakeFileLock())
            {
                return true;
            }
            else
            {
				int iLockTime = 30;
                int iWaitTime = 0;

                do
                {


                    System.Threading.Thread.Sleep(iLockTime);
                    iWaitTime += iLockTime;
                    if (iWaitTime > timeOutMilliSecond)
                    {
						return false;
                    }
                } while (!TryTakeFileLock());
                return retVal;

            }
        }

        /// <summary>
        /// Clears the flag without checking who set it, so only the method that took the lock
        /// should call it.
        /// </summary>
        private bool ReleaseFileLock()
        {
            lock (this)
            {
                m_IsFileLocked = false;
            }
            return true;
        }

        private bool TryTakeFileLock()
        {
            lock (this)
            {
                if (m_IsFileLocked)
                    return false;
                m_IsFileLocked = true;
                return true;
            }
        }

        /// <summary>
        /// If the new batch would take the pending count over half the capacity, all pending
        /// samples are written first. With BUFFER_SIZE 100,000, 49,000 pending and 2,000 new,
        /// 51,000 exceeds 50,000, so the 49,000 are flushed. Samples that still do not fit in the
        /// array are discarded, which can happen when the flush does not get the lock.
        /// </summary>
        public bool AddData(List<ushort> newData,long inSampleInterval)
        {
            bool bRetVal = true;

            SampleInterval = inSampleInterval;

            if ((m_WriteBufferLength + newData.Count) > BUFFER_SIZE / 2)
            {
                WriteToFile(m_WriteBufferLength);
            }

            foreach (ushort data in newData)
            {
                if (m_WriteBufferLength > m_WriteBuffer.Length-1)
                {
                    break;
                }
                m_WriteBuffer[m_WriteBufferLength] = data;
                m_WriteBufferLength++;
            }

            return bRetVal;
        }

        /// <summary>
        /// Writes every pending sample, flushes and closes the stream, then replaces both arrays.
        /// Once closed the stream cannot seek, so later calls do nothing.
        /// </summary>
        public bool Close()
        {
            bool bRetval = false;
            if(m_FileStreamStore!=null)
            {
				if (m_FileStreamStore.CanSeek)
				{
					WriteToFile(m_WriteBufferLength);
					m_FileStreamStore.Flush();
					m_FileStreamStore.Close();
					m_ReadBuffer = new ushort[BUFFER_SIZE];
					m_WriteBuffer = new ushort[BUFFER_SIZE];
				}
            }
            return bRetval;
        }

        public int GetIndexFromTime(long time)
        {
            int index = -1;
			// Integer division truncates toward zero: with StartTime 1000 and interval 10, time
			// 1055 gives 5, and time 995 gives 0 rather than -1.
			index = (int)((time - StartTime) / SampleInterval);
            return index;
        }

        public double GetTimeFromIndex(int index)
        {
            double time = 0;
            time = StartTime + index * SampleInterval;
            return time;
        }


        /// <summary>
        /// Reduces read-array positions [startIndex, endIndex) to about numberOfPoints values. It
        /// splits them into buckets of twice the per-point width and emits each bucket's minimum
        /// and maximum. Example: 1,000 samples for 100 points give buckets of 20 samples, 50
        /// buckets and 100 values. A window smaller than numberOfPoints returns an empty chunk, and
        /// a trailing bucket that never fills emits nothing.
        /// </summary>
        public ShortDisplayChunk GetSubSampleArray(int startIndex, int endIndex, int numberOfPoints)
        {
            
			ShortDisplayChunk displayPoints = new ShortDisplayChunk();
            if (startIndex > m_ReadBuffer.Length)
            {
                return displayPoints;
			}
            if (startIndex > (m_ReadBufferStartIndex + m_ReadBufferLength))
                return displayPoints;
            if (endIndex > m_ReadBufferLength)
                endIndex = m_ReadBufferLength;
            int displayWindowSize = endIndex - startIndex;
            if (displayWindowSize < numberOfPoints)
            {
                return displayPoints;
            }

            if ((startIndex >= 0) && (endIndex <= m_ReadBufferLength))
            {
                double sampleIntervalIndex = (double)(endIndex - startIndex) / (double)numberOfPoints;
                sampleIntervalIndex *= 2;
				ushort min = m_ReadBuffer[startIndex];
				ushort max = m_ReadBuffer[startIndex];
                int firstValue = startIndex;
                int secondValue = startIndex;

                // The chunk's start is the absolute tick time of the first sample used; its end
                // advances by one bucket's span for each pair emitted.
                displayPoints.StartLongTime = StartTime + (m_ReadBufferStartIndex + startIndex) * SampleInterval;
                long lChunkTimeStamp = StartTime + (m_ReadBufferStartIndex + startIndex) * SampleInterval;
				int count = 0;
				long timeOffSet = (long)(sampleIntervalIndex * SampleInterval);

				for (int i = startIndex; i < endIndex; i++)
                {
                    ushort value = m_ReadBuffer[i];

                    // The count == 0 test resets both extremes at the start of each bucket.
                    if (value < min || count == 0)
                    {
                       min= value;
                        firstValue = i;
					}
                    if (value > max || count == 0)
                    {
                       max = value;
                        secondValue = i;
					}
                    count++;

                    if (count >= sampleIntervalIndex)
                    {
						// Emitting first the extreme that occurred first keeps the trace's
						// direction within the bucket.
						if (firstValue > secondValue)
						{
							displayPoints.DisplayDataChunk.Add(max);
                            displayPoints.DisplayDataChunk.Add(min);
						}
						else
						{
							displayPoints.DisplayDataChunk.Add(min);
							displayPoints.DisplayDataChunk.Add(max);
						}

						count = 0;
                        lChunkTimeStamp += timeOffSet;
                    }
                }
                displayPoints.EndLongTime = lChunkTimeStamp;
            }
            return displayPoints;
        }

        /// <summary>
        /// Returns the sample at a tick time, or 0 when none is found. Indices before the start are
        /// clamped to 0, and indices past the file's data are read from the pending samples. With
        /// 1,000 samples in the file and 50 pending, index 1,020 returns m_WriteBuffer[20] and
        /// index 1,060 returns 0.
        /// </summary>
        public ushort GetDataAtTime(long time)
		{
			ushort retVal = 0;
            try
            {
                int index = GetIndexFromTime(time);
                if (index < 0)
                    index = 0;
                if (index >= m_FileDataLength)
                {
                    int length = index - m_FileDataLength;

                    if (length < m_WriteBufferLength)
                    {
                        retVal = m_WriteBuffer[length];
                    }
                    return retVal;
                }
				bool bLock = GetFileLock(1000);
				if (!bLock)
					return retVal;

				if (!m_FileStreamStore.CanSeek || !m_FileStreamStore.CanRead)
				{
					m_FileStreamStore = new FileStream(FileName, FileMode.Open);
					m_ReadBuffer = new ushort[BUFFER_SIZE];
				}
                // The previous stream position is restored after the two-byte read so other users
                // of the stream find it where they left it.
                long oldPosition = m_FileStreamStore.Position;
                m_FileStreamStore.Seek(index * m_NumberOfBytePerSample, SeekOrigin.Begin);
                byte[] binaryData = new byte[10];
                m_FileStreamStore.Read(binaryData, 0, m_NumberOfBytePerSample);
                ReleaseFileLock();

                retVal = BitConverter.ToUInt16(binaryData, 0);
                m_FileStreamStore.Position = oldPosition;
            }
            catch (Exception ex)
            {
                // Errors are logged through the host, and the method then returns 0.
                FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Info, "FileBuffer-> GetDataAtTime()" + ex, DebLogIdentifierHost.AppDataFile);
            }

            return retVal;
            
		}


        /// <summary>
        /// Diagnostic dump: writes the loaded part of the read array and the pending part of the
        /// write array to two CSV files in a fixed debug folder. Each file has a header line giving
        /// SampleInterval and the length, then one value per line.
        /// </summary>
        public void DumpBuffer(string fileName)
        {
            using (StreamWriter writer = File.CreateText("C:\\Temp\\Debug\\" + fileName + "_Read.csv"))
            {
                writer.WriteLine("Data , SampleRate = " + SampleInterval.ToString() + ", Buffer Length =" + m_ReadBufferLength.ToString());

                for (int i = 0; i < m_ReadBufferLength; i++)
                    writer.WriteLine(m_ReadBuffer[i].ToString());

            }
            using (StreamWriter writer = File.CreateText("C:\\Temp\\Debug\\" + fileName + "_Write.csv"))
            {
                writer.WriteLine("Data , SampleRate = " + SampleInterval.ToString() + ", Buffer Length =" + m_WriteBufferLength.ToString());

                for (int i = 0; i < m_WriteBufferLength; i++)
                    writer.WriteLine(m_WriteBuffer[i].ToString());

            }
        }

        /// <summary>
        /// Returns min/max display values for a tick range. The range is clamped to the recorded
        /// span, and numberOfPoints is capped at both the total sample count and the samples in the
        /// window: an interval of 10 ticks and a 5,000-tick window allow at most 500. A range
        /// inside the loaded window is subsampled directly; otherwise the file part is read block
        /// by block and the pending part is appended.
        /// </summary>
        public ShortDisplayChunk GetDisplaySeries(long startTime, long endTime, int numberOfPoints)
        {
			ShortDisplayChunk shortDisplayChunk = new ShortDisplayChunk();


			if (startTime > endTime)
			{
				return shortDisplayChunk;
			}

            if (startTime < StartTime)
            {
                startTime = StartTime;
            }

            if (endTime > EndTime)
            {
                endTime = EndTime;
            }
			if (numberOfPoints > (m_FileDataLength+m_WriteBufferLength))
            {
				numberOfPoints = (m_FileDataLength + m_WriteBufferLength);
			}
            double timeWindow = endTime - startTime;
            int numberOfResquestedPoints = (int)(timeWindow / SampleInterval); 
            if(numberOfResquestedPoints<numberOfPoints)
            {
				numberOfPoints = numberOfResquestedPoints;
            }

			int finalStart = GetIndexFromTime(startTime);
			if (finalStart < 0)
				finalStart = 0;
			int finalEnd = GetIndexFromTime(endTime);
			if (finalEnd > (m_FileDataLength + m_WriteBufferLength))
			{
				finalEnd = (m_WriteBufferLength+ m_FileDataLength);
			}

			if (numberOfPoints == 0)
				return shortDisplayChunk;
			// Both operands are int, so the quotient is truncated before it is stored: 1,050
			// samples for 100 points gives an interval of 10, not 10.5.
			double interval = (finalEnd - finalStart) / numberOfPoints;


            // Always reloads the read array from the pending samples, with its window starting at
            // the end of the file, so the direct path below succeeds only for ranges within
            // pending data.
            CopyWriteBufferToReadBuffer(0, m_WriteBufferLength);
			if ((m_ReadBufferStartIndex <= finalStart) && ((m_ReadBufferStartIndex + m_ReadBufferLength) >= finalEnd))
			{
				shortDisplayChunk = GetSubSampleArray(
					finalStart - m_ReadBufferStartIndex,
					finalEnd - m_ReadBufferStartIndex, numberOfPoints);
				return shortDisplayChunk;
				
			}
			else
			{
				int startLeft = 0;
				int endLeft = 0;
				int startRight = 0;
				int endRight = 0;

				if (finalStart < 0)
					finalStart = 0;
				if (finalEnd > (m_WriteBufferLength + m_FileDataLength))
					finalEnd = m_WriteBufferLength + m_FileDataLength;
				// The range is split into a left part in the file and a right part in the pending
				// samples: wholly in the file, straddling the boundary, or wholly pending. Any
				// other layout returns an empty chunk.
				if ((finalStart > 0) && (finalEnd < m_FileDataLength))
				{
					startLeft = finalStart;
					endLeft = finalEnd;
					startRight = 0;
					endRight = 0;

				}
				else if ((finalStart > 0 && (finalEnd > m_FileDataLength)))
				{
					startLeft = finalStart;
					endLeft = m_FileDataLength;
					startRight = 0;
					endRight = finalEnd - m_FileDataLength;

				}
				else if ((finalStart >= m_FileDataLength) && (finalEnd < (m_FileDataLength + m_WriteBufferLength)))
				{
					startLeft = 0;
					endLeft = 0;
					startRight = finalStart - m_FileDataLength;
					endRight = finalEnd - m_FileDataLength;

				}
				else
				{
					return shortDisplayChunk;
                }

				bool bExit = false;
                int iCounter = 0;

                do
				{
                    int leftStart = startLeft;
                    int leftEnd = endLeft;
                    int leftRange = BUFFER_SIZE;

                    if (leftEnd > (leftStart + BUFFER_SIZE))
                    {
                        leftEnd = leftStart + BUFFER_SIZE;
                    }

					// Reads at most BUFFER_SIZE samples, then subsamples them with a point count
					// proportional to the block, so the point density matches the overall
					// interval.
					ReadFromFile(leftStart, leftEnd);

                    int workingStart = leftStart - m_ReadBufferStartIndex;
                    int workingEnd = leftEnd - m_ReadBufferStartIndex;
                    int workingNumPoints = (int)((workingEnd - workingStart) / interval);

                    ShortDisplayChunk curChunk = GetSubSampleArray(workingStart, workingEnd, workingNumPoints);
                    shortDisplayChunk.AddRange(curChunk);
                    // After the read, m_ReadBufferStartIndex equals leftStart, so workingEnd is
                    // the block's length and this moves on to the next block.
                    startLeft += workingEnd;
                    if (startLeft >= endLeft)
                    {
                        bExit = true;
                    }
                    iCounter++;
                    // Caps the loop at 51 blocks, which bounds one query to 51 × BUFFER_SIZE
                    // samples.
                    if(iCounter>50)
                    {
                        break;
                    }
                }
                while (!bExit);

                if (startRight != endRight)
				{
                    // Copies pending samples from the first one up to endRight into the read array
                    // and subsamples them at the same interval.
                    CopyWriteBufferToReadBuffer(0, endRight);
					int rightNumPoints = (int)(endRight / interval);

					ShortDisplayChunk rightChunk = GetSubSampleArray(0, endRight, rightNumPoints);
					shortDisplayChunk.AddRange(rightChunk);
				}


                // The combined chunk is stamped with the clamped request start.
                shortDisplayChunk.StartLongTime = startTime;
                return shortDisplayChunk;

			}


            
		}

		/// <summary>
		/// Copies pending samples into the read array and marks the window as starting right after
		/// the file's data; a negative count becomes zero.
		/// </summary>
		private bool CopyWriteBufferToReadBuffer(int start, int count)
        {
            if (count > m_WriteBufferLength)
                count = m_WriteBufferLength-1;
            if (count < 0)
                count = 0;
            Buffer.BlockCopy(m_WriteBuffer, start, m_ReadBuffer, 0, count * m_NumberOfBytePerSample);
  
            m_ReadBufferStartIndex = m_FileDataLength;
            m_ReadBufferLength = count;

            return true;
        }

        /// <summary>
        /// Replaces both arrays with zeroed arrays of BUFFER_SIZE samples; the counts, read window
        /// and file are not reset.
        /// </summary>
        public void ResetFileBuffer()
        {
           
            m_ReadBuffer = new ushort[BUFFER_SIZE];
            m_WriteBuffer = new ushort[BUFFER_SIZE];
            
        }

        /// <summary>
        /// Shrinks both arrays to one element so the large arrays can be reclaimed; the counts are
        /// not reset.
        /// </summary>
        public void ClearBuffer()
		{
			m_ReadBuffer = new ushort[1];
			m_WriteBuffer = new ushort[1];
		}

        #endregion
    }
}
