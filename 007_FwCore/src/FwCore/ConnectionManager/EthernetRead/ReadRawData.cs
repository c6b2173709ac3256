/*
 * Pulls data packets from the firmware through the shared DataHandle singleton and queues them for
 * validation. ReadData calls ReadDataChunk up to ThroughPut.WriteFrequency times. Each call
 * fetches one buffer and checks its 16-byte header. When the whole payload named by the header is
 * present, it enqueues header plus payload on RawDataMod.RawBytes, where
 * ValidateRawData.ValidationEngine dequeues it. StopRead can end the loop between chunks, and
 * IsReadComplete is set once reading finishes.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EthernetRead
{
    /// <summary>
    /// Reads data from the source using Firmware API
    /// </summary>
    public class ReadRawData
    {
        /// <summary>
        /// Appears only in the valid-packet log line; nothing in this class changes it.
        /// </summary>
        public int Iteration { get; set; }
        /// <summary>
        /// Checked before each chunk read, so setting it true ends ReadData after the chunk already
        /// in progress.
        /// </summary>
        public bool StopRead = false;

        public ReadRawData()
        {
        }

        /// <summary>
        /// Reads rawData from FW
        /// </summary>
        public void ReadData()
        {
            try
            {
                int i = 0;
                // WriteFrequency sets the number of chunk reads; with zero or a negative value no
                // chunk is read.
                while (i < DataHandle.Instance.ThroughPut.WriteFrequency)
                {
                    bool isDataRead = true;
                    if (StopRead)
                        break;

                    isDataRead = ReadDataChunk();

                    i++;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.SERVER);
            }
            finally
            {
                // Set in finally so completion is flagged even when a read throws.
                DataHandle.Instance.RawDataMod.IsReadComplete = true;
            }
        }

        /// <summary>
        /// Reads data from the source
        /// </summary>
        /// <returns>true on pass, false on failure</returns>
        private bool ReadDataChunk()
        {
            bool retVal = true;
            try
            {
                //Read raw data into buffer
                byte[] dataBuffer = null;
                // Both calls take the same buffer by reference, so the buffer checked below is
                // whatever GetDDRData leaves in it.
                DataHandle.Instance.FwAPI.Get_Streamer_Data(ref dataBuffer);
                DataHandle.Instance.FwAPI.GetDDRData(ref dataBuffer);
                // Only a buffer longer than the 16-byte header is parsed; a null buffer throws
                // here and is handled by the catch below.
                if (dataBuffer.Length > 16)
                {
                    var packetData = dataBuffer.ToList();

                    //Validate header
                    List<byte> header = packetData.GetRange(0, 16);
                    // Payload length is little-endian in header bytes 1 and 2: byte 1 = 0x00 and
                    // byte 2 = 0x04 give 0x0400 = 1024.
                    int dataLengt = (header[2] << 8) | header[1];
                    string strlogdata = "FW Read(Hex format): FW Header: - ";
                    string strlog = "0x" + BitConverter.ToString(header.ToArray(), 0, header.Count).Replace("-", "0x");
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, strlogdata + strlog, DebLogIdentifierHost.SERVER);

                    List<byte> data = new List<byte>();
                    if (dataLengt > 0)
                    {
                        // Math.Min keeps GetRange in bounds when the buffer is shorter than the
                        // declared length; this slice is used only for logging.
                        data = packetData.GetRange(16, Math.Min(dataLengt, packetData.Count - 16));

                        // Only a complete packet is queued, trimmed to 16 + length so trailing
                        // bytes are dropped: with length 1024, a 1100-byte buffer queues 1040
                        // bytes and a 1000-byte buffer queues nothing.
                        if (packetData.Count >= (dataLengt + 16))
                        {
                            DataHandle.Instance.RawDataMod.AddRawData(packetData.GetRange(0, 16 + dataLengt));
                            List<byte> completeData = new List<byte>(packetData);
                            strlogdata = $"FW Read(Hex format): Valid byte count :  {data.Count} : Iteration {Iteration} :";
                            string strlogSPL = "0x" + BitConverter.ToString(completeData.ToArray(), 0, completeData.Count).Replace("-", "0x");
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, strlogdata + strlogSPL, DebLogIdentifierHost.SERVER);
                            retVal = true;
                        }
                        else
                        {
                            strlogdata = "FW Read(Hex format): Invalid byte count: " + data.Count.ToString() + " - ";
                            string strlogSPL = "0x" + BitConverter.ToString(data.ToArray(), 0, data.Count).Replace("-", "0x");
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, strlogdata + strlogSPL, DebLogIdentifierHost.SERVER);
                            retVal = true;
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, "Error - valid byte count is 0", DebLogIdentifierHost.SERVER);
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, "Insufficient data", DebLogIdentifierHost.SERVER);
                    retVal= false;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.SERVER);
            }
            return retVal;
        }
    }
}
