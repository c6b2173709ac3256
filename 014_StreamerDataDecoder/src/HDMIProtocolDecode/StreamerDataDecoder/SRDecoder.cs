/*
 * Buffers raw capture bytes, cuts them into transactions and decodes their packets, driven by a
 * 100 ms timer. Each tick appends bytes to TempBuffer, from the input streamer in offline mode or
 * from the Ethernet raw-data module otherwise. DecodeTransactions then consumes whole transactions
 * from the front of the buffer, queues them in SRTransactionsQueue and passes sideband packets
 * into the shared SRDecoderHelper packet store. ConstructProtocolAMSData then hands new ranges of
 * that store's sideband list to the AMS generator. Offline the whole capture is handled in one
 * tick; online the timer is re-armed until the raw-data module reports its read complete.
 */
using EthernetRead;
using Brivatra.Helper;
using HDMIProtocolDecode.StreamerDataDecoder.SRDataModels;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DPAuxDecoder;
using static HDMIProtocolDecode.StreamerDataDecoder.StreamerDataDecoderPreference;
using System.Timers;
using System.Diagnostics;
using AppFrameWork;

using System.Reflection;

namespace HDMIProtocolDecode.StreamerDataDecoder
{
    public class SRDecoder
    {
        /// <summary>
        /// A ConcurrentQueue because transactions are enqueued from the timer's Elapsed handler,
        /// which runs on a thread-pool thread rather than the thread that built this object.
        /// </summary>
        public ConcurrentQueue<SRTransaction> SRTransactionsQueue { get; set; }
        private ISRStreamer inputStream = null;
        /// <summary>
        /// Seconds since midnight at the current and the previous online tick; previousTimeStr
        /// takes the old value before currentTimeStr is refreshed.
        /// </summary>
        private double currentTimeStr = 0;
        private double previousTimeStr = 0;

        public System.Timers.Timer DataFetchTimer;

        /// <summary>
        /// Byte length of the last transaction DecodeTrans_Opt reported; DecodeTransactions removes
        /// that many bytes from the front of TempBuffer.
        /// </summary>
        public int iTransCnt = 0;
        /// <summary>
        /// Copy of TempBuffer taken just before new online bytes are appended, so it holds the
        /// buffer as it stood after the previous tick's decoding.
        /// </summary>
        public List<byte> prevTempBuffer = new List<byte>();
        DecodeEngine objDecodepackets = null;
        int iStPktIndForTransDec = 0;
        SB_AMS_Generator objAmsGenSB = null;

        List<PacketInfo> allPkts = new List<PacketInfo>();

        /// <summary>
        /// startIndex and nextIndex bound the part of PktList_SB already handed to the AMS
        /// generator; count is the batch length used offline while bytes remain buffered.
        /// </summary>
        int startIndex = 0; int nextIndex = 0;
        FileStream metadataStream = null;
        int count = 100;

        /// <summary>
        /// Current file number per packet type; getFilePath puts it in the file name and setFileNum
        /// advances it.
        /// </summary>
        int CCPacketFileNum = 1; int SBPacketFileNum = 1; int AUXPacketFileNum = 1;
        int metaStartIndex = 0;
        int UndefinedFileNum = 1;

        bool isFileChunkEnable = false;

        /// <summary>
        /// Bytes received but not yet consumed; online, a trailing partial transaction stays here
        /// until the next tick brings the rest.
        /// </summary>
        public List<byte> TempBuffer = new List<byte>();
        public bool IsOfflineMode = false;
        public int DecodePerc = 0;
        public int CaptureFileLen = 0;

        DPAuxDecodeEngine dpAuxDecode = null;

        /// <summary>
        /// The offline flag is stored in the static SRDecoderHelper as well as on this instance
        /// because the tick handler and ConstructProtocolAMSData read the static copy. The timer
        /// starts here, so the first tick runs about 100 ms after construction on a thread-pool
        /// thread.
        /// </summary>
        public SRDecoder(ISRStreamer inputStream, bool isOffline)
        {
            DecodePerc = 0;
            objDecodepackets = new DecodeEngine();
            objAmsGenSB = new SB_AMS_Generator();
            SRDecoderHelper.IsOfflineMode = IsOfflineMode = isOffline;
            this.inputStream = inputStream;
            SRTransactionsQueue = new ConcurrentQueue<SRTransaction>();
            StartFetchDataTimer();
            dpAuxDecode = new DPAuxDecodeEngine();
        }

        /// <summary>
        /// AutoReset keeps the timer firing every 100 ms; the tick handler disables and re-arms it
        /// itself so that a slow decode pass does not overlap the next tick.
        /// </summary>
        private void StartFetchDataTimer()
        {
            DataFetchTimer = new System.Timers.Timer();

            DataFetchTimer.Interval = 100;// 100 milliseconds
            DataFetchTimer.Elapsed += OnFetchDataTimerTick;
            DataFetchTimer.AutoReset = true;
            DataFetchTimer.Enabled = true;
        }

        int NoPktCnt = 0;

        public bool DecodeCompleted = false;

        ulong CurrTransCnt = 0;

        private void OnFetchDataTimerTick(Object sender, ElapsedEventArgs e)
        {
            // Disabled first so a long decode does not let a second Elapsed event start on another
            // thread while this one is still working on TempBuffer. DecodeCompleted is cleared on
            // every tick and set again only in the finally block.
            DataFetchTimer.Enabled = false;
            DecodeCompleted = false;
            try
            {
                if (SRDecoderHelper.IsOfflineMode)
                {
                    CreateFile(FileType.NewDataFile);
                    if (inputStream != null)
                    {
                        // With SRFileStream as the streamer, a count of 0 returns every byte still
                        // queued.
                        byte[] bytes = inputStream.GetBytes(0); // Reads all the bytes
                        CaptureFileLen = bytes.Length;
                        TempBuffer.AddRange(bytes);
                    }
                    // If the streamer gave no bytes, or there is no streamer, the capture is read
                    // from a fixed trace file under the working directory's AppData folder;
                    // File.ReadAllBytes throws if that file is missing, and the catch below logs
                    // the exception.
                    if (TempBuffer.Count == 0)
                    {
                        string filePath = @"AppData\TraceFile\Undefined_0.gpkt";
                        byte[] data = File.ReadAllBytes(filePath);
                        TempBuffer.AddRange(data.ToList());
                        CaptureFileLen = TempBuffer.Count;
                    }

                    string fileName = "Test_" + CommonHelper.GetCurrentDateAndTime() + ".csv";
                    string savePath = @"C:\C2V";
                    if (!Directory.Exists(savePath))
                        Directory.CreateDirectory(savePath);
                    savePath = savePath + FilePathConfig.separator + fileName;
                    SaveFile(FileType.NewDataFile, savePath);
                }
                else
                {
                    // Online, each tick takes whatever the Ethernet reader has collected since the
                    // last call and appends it after any leftover partial transaction.
                    List<byte> data = EthernetRead.DataHandle.Instance.RawDataMod.GetRawData();
                    previousTimeStr = currentTimeStr;
                    currentTimeStr = DateTime.Now.TimeOfDay.TotalSeconds;
                    if (data.Count > 0)
                    {
                        prevTempBuffer = new List<byte>(TempBuffer);
                        TempBuffer.AddRange(data.ToList());
                    }
                    else
                    {
                        // NoPktCnt grows only on ticks that bring no bytes while the buffer is
                        // also empty; any non-empty buffer resets it to 0.
                        NoPktCnt++;
                    }
                    if (TempBuffer.Count > 0)
                    {

                        CaptureFileLen = TempBuffer.Count;
                        NoPktCnt = 0;
                    }

                }
                DecodeTransactions();
            }
            catch (Exception ex)
            {
                // An exception ends this tick's work but not the polling, because the finally
                // block still decides whether to re-arm the timer.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Internal, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.EMDPViewer);

            }
            finally
            {
                // Online, the timer is re-armed until the raw-data module reports its read
                // complete. Offline, one tick handles the whole capture, so DecodeCompleted is set
                // and the timer stays off.
                if (!SRDecoderHelper.IsOfflineMode && !EthernetRead.DataHandle.Instance.RawDataMod.IsReadComplete)
                {
                    DataFetchTimer.Enabled = true;
                }
                else
                {
                    Console.WriteLine("Decode Completed");
                    AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "Decode Completed", DebLogIdentifierHost.EMDPViewer);

                    DecodeCompleted = true;
                }
            }
        }

        private void deleteRawDataFiles()
        {
            if (File.Exists(FilePathConfig.Saved_Raw_Byte_Data))
            {
                File.Delete(FilePathConfig.CCPacket_Data);
            }
        }

        /// <summary>
        /// Moves a packet type on to its next file number once the existing file passes a size
        /// threshold, and resets that type's previous-index in SRDecoderHelper. The size is length
        /// × 0.001, so a 1,500-byte CC file gives 1.5 &gt; 1 and CCPacketFileNum goes from 1 to 2.
        /// Other types need length × 0.001 above 5000, that is, more than 5,000,000 bytes. Nothing
        /// changes when the file does not exist.
        /// </summary>
        private void setFileNum(string filePath, USB4PacketType pktType)
        {
            if (File.Exists(filePath))
            {
                long length = new System.IO.FileInfo(filePath).Length;
               

                double fileSizeinMB = 0.001 * length;
                if (pktType == USB4PacketType.CC && fileSizeinMB > 1)
                {
                    CCPacketFileNum++;
                    SRDecoderHelper.CCPktPrevIndex = 0;
                    
                }
                else if (pktType == USB4PacketType.SBU && fileSizeinMB > 1)
                {
                    SBPacketFileNum++;
                    SRDecoderHelper.SBPktPrevIndex = 0;

                }
                else if (pktType == USB4PacketType.AUX && fileSizeinMB > 1)
                {
                    AUXPacketFileNum++;
                    SRDecoderHelper.AUXPktPrevIndex = 0;

                }

                else if (fileSizeinMB > 1000*5)
                {
                    UndefinedFileNum++;
                }

            }
        }

        /// <summary>
        /// Builds folder + type prefix + file number + extension; with SBPacketFileNum at 3, the
        /// SBU name ends in "3" followed by the raw-data extension. Any other type uses
        /// UndefinedFileNum and a fixed .gpkt suffix.
        /// </summary>
        private string getFilePath(USB4PacketType pktType)
        {
            string filePath = "";
            switch (pktType)
            {
                case USB4PacketType.CC:
                    filePath = FilePathConfig.PKT_File_Folder + FilePathConfig.CC_Pkt_Raw_Data + CCPacketFileNum.ToString() + FilePathConfig.Raw_Data_File_Extension;
                    break;
                case USB4PacketType.SBU:
                    filePath = FilePathConfig.PKT_File_Folder + FilePathConfig.SB_Pkt_Raw_Data + SBPacketFileNum.ToString() + FilePathConfig.Raw_Data_File_Extension;
                    break;
                case USB4PacketType.AUX:
                    filePath = FilePathConfig.PKT_File_Folder + FilePathConfig.AUX_Pkt_Raw_Data + AUXPacketFileNum.ToString() + FilePathConfig.Raw_Data_File_Extension;
                    break;
                default:
                    filePath = FilePathConfig.PKT_File_Folder + "_UndefinedData_" + UndefinedFileNum + "File.gpkt";
                    break;
            }
            return filePath;
        }

        /// <summary>
        /// Online, a slice is sent when more than 100 packets have arrived beyond nextIndex or when
        /// the last packet's TimeStamp is more than 5 behind the current seconds of day. With
        /// nextIndex 0 and 150 packets, Construct_AMS_SB(0, 150) runs and nextIndex becomes 150;
        /// the next slice then waits for more than 250 packets or for that idle gap.
        /// </summary>
        public void ConstructProtocolAMSData()
        {
            ulong CurrentTime = (ulong)DateTime.Now.TimeOfDay.TotalSeconds;

            if (SRDecoderHelper.PktDataMang.PktList_SB.Count > 0 && SRDecoderHelper.PktDataMang.PktList_SB != null)
            {
                ulong lastPktTimeStamp = SRDecoderHelper.PktDataMang.PktList_SB[SRDecoderHelper.PktDataMang.PktList_SB.Count - 1].TimeStamp;
                if (SRDecoderHelper.IsOfflineMode)
                {
                    // Offline, DecodeTransactions clears TempBuffer before calling here, so the
                    // empty-buffer branch applies. With startIndex 0 and 250 packets, count and
                    // nextIndex become 250, Construct_AMS_SB(0, 250) runs and startIndex moves to
                    // 250. While bytes remain, batches of count packets start at startIndex.
                    if (SRDecoderHelper.PktDataMang.PktList_SB.Count > (nextIndex + 100) || TempBuffer.Count <= 0)
                    {
                        nextIndex = startIndex + 100;
                        if (TempBuffer.Count <= 0)
                        {
                            nextIndex = count = SRDecoderHelper.PktDataMang.PktList_SB.Count - startIndex;
                        }
                        objAmsGenSB.Construct_AMS_SB(startIndex, count);
                        startIndex = nextIndex;
                    }
                }
                else
                {
                    if ((SRDecoderHelper.PktDataMang.PktList_SB.Count > (nextIndex + 100)) || (((CurrentTime - lastPktTimeStamp) > 5) ))
                    {
                        startIndex = nextIndex;
                        nextIndex = SRDecoderHelper.PktDataMang.PktList_SB.Count;
                        objAmsGenSB.Construct_AMS_SB(startIndex, nextIndex - startIndex);
                    }
                }
            }
        }

        public void ConstructProtocolMetaData_UIRendering()
        {
            try
            {
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "ConstructProtocolMetaData_UIRendering > ", ex);
            }
        }

        /// <summary>
        /// True only when the payload length equals the byte count declared in the transaction
        /// header, for example ValidByteCount 64 with a 64-byte payload.
        /// </summary>
        public bool CheckTransactionValid(SRTransaction tansDetails)
        {
            if (tansDetails.ValidByteCount == tansDetails.TransactionPayload.Count)
                return true;

            return false;
        }

        /// <summary>
        /// Parses one transaction held in its own list. Counting from patternStart plus
        /// localTransStartIndex, offsets +3 and +5 hold two-byte byte and packet counts, and the
        /// payload runs from +7 to the end of the list. With the pattern at 10 and a local start of
        /// 4, the counts are read at 17 and 19 and the payload is copied from 21. Returns null when
        /// no pattern is found.
        /// </summary>
        public SRTransaction GetTansactionDetails(List<byte> eachTransaction)
        {
            SRTransaction srTransaction = new SRTransaction();
            int localTransStartIndex = 0;
            int patternStart = srTransaction.GetPatternIndex(eachTransaction, 0, out localTransStartIndex);

            if (patternStart >= 0)
            {
                srTransaction.ValidByteCount = srTransaction.GetByteCount(eachTransaction, patternStart + localTransStartIndex + 3, 2);
                srTransaction.PacketCount = srTransaction.GetPacketCount(eachTransaction, patternStart + localTransStartIndex + 5, 2);

                var remainingBytesStart = (patternStart + localTransStartIndex) + 7;

                srTransaction.TransactionPayload = eachTransaction.ToList().GetRange(remainingBytesStart, eachTransaction.Count - remainingBytesStart);
                return srTransaction;
            }
            else
                return null;
        }

        /// <summary>
        /// Cuts the buffered stream into transactions (the first code word byte after the preamble names the
        /// packet type: 0 = SIMPLE, else the USB4PacketType of the ENHANCED packets) and decodes their packets.
        /// </summary>
        private void DecodeTransactions()
        {
            while (TempBuffer.Count > 0)
            {
                SRTransaction srTransaction = new SRTransaction();
                // The type is set before DecodeTrans_Opt runs; when no pattern is found it is left
                // as the new object had it, and the status returned below decides what happens.
                int patternStart = srTransaction.GetPatternIndex(TempBuffer, 0, out int preambleCnt);
                if (patternStart >= 0)
                    srTransaction.PacketType = (int)(srTransaction.GetCodeWord(TempBuffer, patternStart + preambleCnt, 3) & 0xFF);
                TransDecodeStatusEnum status = srTransaction.DecodeTrans_Opt(TempBuffer, out iTransCnt, CurrTransCnt);
                // Online, any status other than a complete transaction stops the loop and leaves
                // the bytes in TempBuffer for the next tick to extend. Offline, only a short
                // transaction is let through.
                if (status != TransDecodeStatusEnum.PatFound_ExpBytes)
                {
                    // offline the capture is complete: a short transaction is reported with its error and skipped
                    if (!SRDecoderHelper.IsOfflineMode || status != TransDecodeStatusEnum.PatFound_LessBytes)
                        break;
                    SRTransactionsQueue.Enqueue(srTransaction);
                    // If DecodeTrans_Opt reports no consumed length, the rest of the buffer is
                    // dropped, which empties it and ends the loop instead of retrying the same
                    // bytes.
                    if (iTransCnt > 0)
                        TempBuffer.RemoveRange(0, iTransCnt);
                    else
                        TempBuffer.Clear();
                    continue;
                }
                // The bytes are removed before the packets are processed. CurrTransCnt is passed
                // to the next DecodeTrans_Opt call as the running transaction number.
                TempBuffer.RemoveRange(0, iTransCnt);
                CurrTransCnt++;
                SRDecoderHelper.TransactionCnt++;
                SRTransactionsQueue.Enqueue(srTransaction);
                foreach (SRPacket srPacket in srTransaction.SRPackets)
                {
                    // Only sideband packets are decoded and stored. The value of SBUPacketCnt
                    // before the increment becomes the packet's sequence number, so the first
                    // packet gets 0. CC and AUX packets are only counted.
                    if (srTransaction.PacketType == (int)USB4PacketType.SBU)
                        SRDecoderHelper.PktDataMang.AddPkts(objDecodepackets.DecodeSBPacket(srPacket, SRDecoderHelper.SBUPacketCnt++), 1);
                    else if (srTransaction.PacketType == (int)USB4PacketType.CC)
                        SRDecoderHelper.CCPacketCnt++;
                    else if (srTransaction.PacketType == (int)USB4PacketType.AUX)
                        SRDecoderHelper.AUXPacketCnt++;
                }
            }
            // Offline, any bytes that could not be parsed as a transaction are discarded because
            // no more will arrive. This also selects the final-batch branch in
            // ConstructProtocolAMSData.
            if (SRDecoderHelper.IsOfflineMode)
                TempBuffer.Clear();
            ConstructProtocolAMSData();
        }

        private int transactionIndex = 1;
        private void AppendCSVData(SRTransaction srTransaction)
        {
            try
            {
                transactionIndex++;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public void CreateFile(FileType fileType)
        {
            switch (fileType)
            {
                case FileType.NewDataFile:
                    break;
                case FileType.Offline:
                    break;
                case FileType.Recorded:
                    break;
            }
        }

        private void SaveFile(FileType fileType, string filePath)
        {
            switch (fileType)
            {
                case (FileType.NewDataFile):
                 
                    break;
                case (FileType.Offline):
                    
                    break;
                case (FileType.Recorded):
                   
                    break;
            }
        }



        /// <summary>
        /// Clears the buffer, the queue, the decode percentage and the three per-type packet
        /// counters; the transaction counters and the AMS window indices keep their values.
        /// </summary>
        public void ResetPacketCount()
        {
            try
            {
                DecodePerc = 0;
                TempBuffer.Clear();
                SRDecoderHelper.CCPacketCnt = 0;
                SRDecoderHelper.SBUPacketCnt = 0;
                SRDecoderHelper.AUXPacketCnt = 0;
                SRTransactionsQueue.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// The new streamer is read on the next offline tick; the online branch of the tick handler
        /// does not use it.
        /// </summary>
        public void UpdateStreamer(ISRStreamer streamer)
        {
            try
            {
                inputStream = streamer;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }

    public static class SRDecoderConstants
    {
        public static readonly int SR_TRANS_HDR = 0x10;
    }
}
