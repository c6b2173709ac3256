using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Brivatra.Core.ConnectionManager
{
    /// <summary>
    /// This class get the raw data from device and store them in a list 
    /// </summary>
    public class CommonMtdsEtnt
    {
        /// <summary>
        /// Stores the Raw data captured from Device
        /// </summary>
        public ConcurrentQueue<List<byte>> DmaRawdata { get; set; }

        public CommonMtdsEtnt()
        {
            // Concurrent queue, so one thread can add device data while another drains it without
            // extra locking.
            DmaRawdata = new ConcurrentQueue<List<byte>>();
        }

        /// <summary>
        /// This function adds the byte array to queue
        /// </summary>
        /// <param name="Data"></param>
        public void AddRawData(List<byte> Data)
        {
            try
            {
                DmaRawdata.Enqueue(Data);
            }
            catch (Exception ex) { ex.ToString(); }
        }

        /// <summary>
        /// Retrieves raw data from the queue.
        /// </summary>
        /// <param name="isData">True if retrieval was successful.</param>
        /// <returns>List of bytes with retrieved raw data.</returns>
        public List<byte> GetRawData(out bool isData)
        {
            // The caller always gets a non-null list; isData tells a real dequeue apart from
            // nothing queued.
            List<byte> Data = new List<byte>();
            isData = false;
            try
            {
                if (!DmaRawdata.IsEmpty)
                {
                    isData = DmaRawdata.TryDequeue(out Data);
                    // TryDequeue can still fail if another reader took the item after the IsEmpty
                    // check. It then leaves null, so an empty list is returned instead.
                    if (!isData) Data = new List<byte>();
                }
                else
                {
                    Console.WriteLine("DmaRawdata is empty");
                }
            }
            catch (Exception) { }
            return Data;
        }
    }
}
