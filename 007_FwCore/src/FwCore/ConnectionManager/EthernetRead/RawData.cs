using AppFrameWork;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace EthernetRead
{
    /// <summary>
    /// Data structure for raw data
    /// </summary>
    public class RawData
    {
        /// <summary>
        /// Gets the starting index for reading a data chunk from the buffers.
        /// </summary>
        public static int ChunkStart { get; set; } = 20;

        /// <summary>
        /// Queue of frame read
        /// </summary>
        public ConcurrentQueue<List<byte>> RawBytes { get; set; }

        /// <summary>
        ///  Frame index
        /// </summary>
        public int FrameIndex { get; set; }

        /// <summary>
        /// Total data read
        /// </summary>
        public int TotalDataRead { get; set; }

        /// <summary>
        /// Indicated if reading is complete
        /// </summary>
        public bool IsReadComplete { get; set; }

        private readonly List<byte> tempBuffer;

        public RawData()
        {
            RawBytes = new ConcurrentQueue<List<byte>>();
            tempBuffer = new List<byte>();
            // Starts true. ReadRawData.ReadData also sets it back to true whenever it ends.
            IsReadComplete = true;
        }

        /// <summary>
        /// Adds raw data to buffer.
        /// </summary>
        /// <param name="Data">The raw data to be added.</param>
        public void AddRawData(List<byte> Data)
        {
            try
            {
                // Thread-safe queue: ReadRawData adds complete packets here, while ValidateRawData
                // dequeues them directly from RawBytes.
                RawBytes.Enqueue(Data);
            }
            catch (Exception ex) { ex.ToString(); }

        }

        /// <summary>
        /// Retrieves raw data from the queue.
        /// </summary>
        /// <returns>A list of bytes representing the raw data.</returns>
        public List<byte> GetRawData()
        {
            List<byte> returnData = new List<byte>();
            try
            {
                if (!RawBytes.IsEmpty)
                {
                    // Never returns null. An empty list means either nothing was queued or another
                    // reader emptied the queue after the IsEmpty check.
                    if (!RawBytes.TryDequeue(out returnData)) returnData = new List<byte>();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name rather than thrown, so the caller still
                // receives the empty list.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.SERVER);
            }
            return returnData;
        }

        /// <summary>
        /// Clears the raw HDMI data in the RawBytes collection.
        /// </summary>
        public void ClearHdmiRawData()
        {
            // Drops every queued packet, including ones not yet validated.
            RawBytes.Clear();
        }
    }
}
