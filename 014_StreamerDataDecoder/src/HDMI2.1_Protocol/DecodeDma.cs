/*
 * Buffers HDMI sniffer DMA bytes, cuts them into 32-byte records, and passes batches of whole
 * records to HDMIProtocolDecodeEngine, whose lists back TotalmsgList and TotalmsgListPktdata.
 * DecodePackets1 drains the live raw-data source into Decodepkts. Decodepkts keeps any partial
 * record, and every record from an unclosed I2C START onward, in RawDataBuffer for the next call.
 * The buffer and the engine are changed only under s_Decodelock. ResetDatabuffer replaces both,
 * discarding all decoded messages. GetHDMITransactionData and GenerateCSVDDC read the decoded
 * transactions under the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AppFrameWork;
using HelperC2Lib = NorveVo.HelperC2Lib;

namespace HDMIProtocolDecode
{
    /// <summary>
    /// One 32-byte record of the HDMI DDC/HPD sniffer DMA stream.
    /// </summary>
    public class DecodeDma1
    {
        /// <summary>
        /// Holds the 32 bytes of one record, taken as a separate list by GetRange.
        /// </summary>
        public List<byte> Rawdatalst = null;

        public DecodeDma1(List<byte> rawdata)
        {
            Rawdatalst = rawdata;
        }
    }

    public static class MthdsToDecodepkts
    {
        /// <summary>
        /// Little-endian unsigned value of numOfBytes bytes from startIndex.
        /// </summary>
        public static ulong GetIntValue(List<byte> bytes, int startIndex, int numOfBytes)
        {
            ulong value = 0;
            // Builds the value from the highest byte down; for example, bytes 34 12 with
            // numOfBytes 2 give 0x1234, and numOfBytes 0 gives 0.
            for (int i = numOfBytes - 1; i >= 0; i--)
                value = (value << 8) | bytes[startIndex + i];
            return value;
        }

        public static double GetTimeForTicks(long ticks)
        {
            return ticks * HelperC2Lib.TimeStampMultiplier;
        }
    }

    /// <summary>
    /// Cuts the HDMI sniffer DMA stream into 32-byte records and decodes them with HDMIProtocolDecodeEngine.
    /// </summary>
    public class DecodeDma
    {
        private const int RecordSize = 32;
        private readonly object s_Decodelock = new object();
        private HDMIProtocolDecodeEngine decodeEngine = null;
        /// <summary>
        /// Holds bytes received but not yet handed to the decode engine.
        /// </summary>
        private List<byte> RawDataBuffer = null;

        public List<PktIMsg> TotalmsgList { get { return decodeEngine.pktIMsgs; } }
        public List<HDMIMsg> TotalmsgListPktdata { get { return decodeEngine.Pktmsg; } }

        public DecodeDma()
        {
            ResetDatabuffer();
        }

        public void ResetDatabuffer()
        {
            lock (s_Decodelock)
            {
                // A new engine starts with empty message lists, so earlier decoded transactions
                // are no longer reachable through TotalmsgList.
                decodeEngine = new HDMIProtocolDecodeEngine();
                RawDataBuffer = new List<byte>();
            }
        }

        /// <summary>
        /// Live capture: decodes the DMA data read from the tester since the last call.
        /// </summary>
        public void DecodePackets1()
        {
            List<byte> rawData = new List<byte>();
            List<byte> chunk = EthernetRead.DataHandle.Instance.RawDataMod.GetRawData();
            // Calls GetRawData until it returns null or nothing, so all pending chunks are decoded
            // in one pass.
            while (chunk != null && chunk.Count > 0)
            {
                rawData.AddRange(chunk);
                chunk = EthernetRead.DataHandle.Instance.RawDataMod.GetRawData();
            }
            Decodepkts(rawData);
        }

        /// <summary>
        /// Decodes the complete 32-byte records of the given DMA bytes. A partial record, and an I2C transaction
        /// whose STOP has not arrived yet, wait for the next call (the decode engine takes whole transactions).
        /// </summary>
        public void Decodepkts(List<byte> rawData)
        {
            try
            {
                lock (s_Decodelock)
                {
                    RawDataBuffer.AddRange(rawData);
                    // Integer division leaves a trailing partial record; for example, 100 bytes
                    // give 3 records and 4 bytes that wait.
                    int recordCount = RawDataBuffer.Count / RecordSize;
                    int openTxnStart = -1;
                    for (int i = 0; i < recordCount; i++)
                    {
                        int ind = i * RecordSize;
                        // Records without the 0E FF FF 00 marker are skipped only for START/STOP
                        // tracking and are still handed to the engine.
                        if (RawDataBuffer[ind] != 0x0E || RawDataBuffer[ind + 1] != 0xFF || RawDataBuffer[ind + 2] != 0xFF || RawDataBuffer[ind + 3] != 0x00)
                            continue;
                        // Only the first START after a STOP opens a transaction, so a repeated
                        // START does not move the cut point.
                        if (RawDataBuffer[ind + 23] == (byte)TelviNor.TxnType.START && openTxnStart < 0)
                            openTxnStart = i;
                        else if (RawDataBuffer[ind + 23] == (byte)TelviNor.TxnType.STOP)
                            openTxnStart = -1;
                    }
                    // Cuts the batch at the open START. With 5 records and a START at record 2 but
                    // no STOP, records 0 and 1 are decoded and 2 to 4 wait; a START at record 0
                    // decodes nothing this call.
                    if (openTxnStart >= 0)
                        recordCount = openTxnStart;
                    if (recordCount > 0)
                    {
                        CClinerawdata<DecodeDma1> records = new CClinerawdata<DecodeDma1>();
                        for (int i = 0; i < recordCount; i++)
                            records.Add(new DecodeDma1(RawDataBuffer.GetRange(i * RecordSize, RecordSize)));
                        // Removes only the records handed over, so the held-back records stay at
                        // the front of the buffer.
                        RawDataBuffer.RemoveRange(0, recordCount * RecordSize);
                        decodeEngine.DecodeHDMIMessage(records);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG_FILE_LOGGER, MethodBase.GetCurrentMethod().Name + ex);
            }
        }

        public List<PktIMsg> GetHDMITransactionData(int stindex, int spindex)
        {
            List<PktIMsg> list = new List<PktIMsg>();
            lock (s_Decodelock)
            {
                // stindex is inclusive and spindex exclusive, clamped to the count. For example, 3
                // and 10 with 6 messages return indices 3 to 5, and an empty or invalid range
                // returns an empty list.
                spindex = Math.Min(spindex, TotalmsgList.Count);
                if (stindex >= 0 && stindex < spindex)
                    list = TotalmsgList.GetRange(stindex, spindex - stindex);
            }
            return list;
        }

        /// <summary>
        /// Writes the decoded DDC transactions and HPD events to a CSV file; filepath returns its path.
        /// </summary>
        public void GenerateCSVDDC(ref string filepath, bool isFileSave = false)
        {
            try
            {
                string folder = Path.Combine(FilePathConfig.Report_Folder, "Capture_files");
                // Creates the Capture_files folder if it is missing.
                Directory.CreateDirectory(folder);
                // A saved file gets its own timestamped name; otherwise the host's streamer
                // timestamp names it.
                string fileName = isFileSave ? "DDC_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") : FWAppObj.FWHost.StreamerTimestamp;
                // filepath is set before writing, so the caller receives it even if writing then
                // fails.
                filepath = Path.Combine(folder, fileName + ".csv");
                lock (s_Decodelock)
                {
                    // StreamWriter overwrites any existing file of that name.
                    using (TextWriter tsw = new StreamWriter(filepath))
                    {
                        tsw.WriteLine("Index, StartTime, StopTime, TxnType, Operation, Address, Data, Description");
                        foreach (PktIMsg msg in TotalmsgList)
                        {
                            tsw.WriteLine($"{msg.iPktInd}, {msg.dStartTime}, {msg.dStopTime}, {msg.txnType}, {msg.GetTranOperation()}, 0x{msg.Address:X2}, {msg.GetPayloadData()}, {msg.MsgDesc}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG_FILE_LOGGER, MethodBase.GetCurrentMethod().Name + ex);
            }
        }
    }
}
