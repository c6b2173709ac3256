/*
 * Checks queued packets against an expected counting pattern of 32-bit words. ValidationEngine
 * drains the RawBytes queue of the DataHandle singleton and hands each packet to Validate.
 * Validate logs the header, then compares every 4-byte little-endian word from
 * Validator.ChunkStart onward with the static expected value StAddress. StAddress advances by 4
 * per word and carries over between packets. A mismatch records a DATA_ERROR on ThroughPut. The
 * engine stops after five consecutive empty one-second polls and then sets Validator.ValueComp.
 */
using Brivatra.Core.APIController;
using Brivatra.Core.ConnectionManager.Extracted;
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;

using AppFrameWork;
using System.Reflection;

namespace EthernetRead
{
    /// <summary>
    /// Validates raw data
    /// </summary>
    public class ValidateRawData
    {
        /// <summary>
        /// Cached DataHandle singleton, so Validator, ThroughPut and RawDataMod reached through it
        /// are the same objects ReadRawData works with.
        /// </summary>
        readonly DataHandle Data;
        public ValidateRawData()
        {
            FrameIndex = 0;
            

            Data = DataHandle.Instance;
        }

        /// <summary>
        /// Static, so the expected word sequence continues across packets and across
        /// ValidateRawData instances; Validate resets it only when it wraps.
        /// </summary>
        static uint StAddress = 0x40000000;
        /// <summary>
        /// Static and not set anywhere here; when true, Validate logs the bytes before ChunkStart.
        /// </summary>
        static bool EnDataVal = false;
        /// <summary>
        /// Counts non-null chunks for the console trace; kept per instance.
        /// </summary>
        int FrameIndex = 0;
        /// <summary>
        /// Validation engine function for Raw data
        /// </summary>
        public void ValidationEngine()
        {
            try
            {
                List<byte> Chunk = new List<byte>();
                int NonDataCount = 0;
                while (true)
                {
                    if (Data.RawDataMod.RawBytes.Count > 0)
                    {
                        // Validate ignores a null chunk, so a failed dequeue passes through
                        // harmlessly.
                        Data.RawDataMod.RawBytes.TryDequeue(out Chunk);
                        NonDataCount = 0;
                        // If Validate leaves ChunkStart unchanged, the next packet starts at byte
                        // 16, just past the header. After an address wrap, Validate sets it to 20;
                        // when that differs from startUsed, the value is kept for the next packet.
                        int startUsed = Data.Validator.ChunkStart;
                        Validate(Chunk);
                        if (Data.Validator.ChunkStart == startUsed)
                            Data.Validator.ChunkStart = 16;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        // Reset on every dequeued chunk, so the loop ends only after five
                        // consecutive empty polls, about five seconds with no data.
                        NonDataCount++;
                        if (NonDataCount >= 5)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.SERVER);
            }
            finally
            {
                // Set in finally so ValueComp ends true even when the loop throws.
                Data.Validator.ValueComp = true;
            }
        }

        /// <summary>
        /// Validates the chunk
        /// </summary>
        /// <param name="Chunk">chunk</param>
        private void Validate(List<byte> Chunk)
        {
            try
            {
                if (Chunk != null)
                {
                    Console.WriteLine($"Frame {FrameIndex} {DateTime.Now}");
                    FrameIndex++;

                    StringBuilder stringBuilder = new StringBuilder();
                    for (int i = 0; i < Chunk.Count; i++)
                    {
                        stringBuilder.Append($"0x{Chunk[i].ToString("X").PadLeft(2, '0')} ");
                    }

                    if (EnDataVal)
                    {
                        string strlog = "First 16 bytes" + "\n";
                        for (int i = 0; i < DataHandle.Instance.Validator.ChunkStart; i++)
                        {
                            strlog = strlog + "0x" + Chunk[i].ToString("X").PadLeft(2, '0') + " ";
                        }
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, strlog, DebLogIdentifierHost.SERVER);
                    }

                    int dataLengt = (Chunk[2] << 8) | Chunk[1];

                    uint CurrData = 0x00;
                    int ShftCnt = 0;
                    // Header bytes 4..7 and 8..11 are assembled little-endian and logged as the St
                    // and Sp words.
                    Construct4ByData(Chunk, 4, ref CurrData, ref ShftCnt);

                    string strlog_1 = "St: " + CurrData.ToString("X");

                    CurrData = 0x00;
                    ShftCnt = 0;
                    Construct4ByData(Chunk, 8, ref CurrData, ref ShftCnt);

                    strlog_1 += "  Sp: " + CurrData.ToString("X");
                    Console.WriteLine(strlog_1);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, strlog_1, DebLogIdentifierHost.SERVER);

                    uint ExpectedData = 0x04;
                    StringBuilder mimatchStrings = new StringBuilder();
                    int prvInd = 0;
                    int nxtInd = 0;
                    int CntRange = 5;
                    bool MisMatchExists = false;
                    int MatchData = 0;
                    // StAddress advances by 4 for every word compared, matching or not, so one bad
                    // word does not shift the expectation for later words.
                    for (int AcChunkInd = DataHandle.Instance.Validator.ChunkStart; AcChunkInd < Chunk.Count;)
                    {
                        CurrData = 0x00;
                        ShftCnt = 0;
                        Construct4ByData(Chunk, AcChunkInd, ref CurrData, ref ShftCnt);
                        if (CurrData != StAddress)
                        {
                            MisMatchExists = true;
                            mimatchStrings.Append($"Mismatch in By ind {AcChunkInd}\n");

                            // Context window of 5 bytes on each side, clamped to the first and
                            // last index: a mismatch at byte 2 lists bytes 0..7.
                            prvInd = (AcChunkInd - CntRange) > 0 ? (AcChunkInd - CntRange) : 0;
                            nxtInd = (AcChunkInd + CntRange) < Chunk.Count ? (AcChunkInd + CntRange) : Chunk.Count - 1;
                            for (int ind = prvInd; ind <= nxtInd; ind++)
                            {
                                mimatchStrings.Append($"By Ind {ind} : val 0x{Chunk[ind]}\n");
                            }
                        }
                        else
                            MatchData++;
                        AcChunkInd += 4;

                        //Address reset chanes
                        if (StAddress > 0x7FE00000)
                        {
                            // Once the expected word passes 0x7FE00000 it restarts at 0x40000000;
                            // the addition below then makes the next expected word 0x40000004.
                            StAddress = 0x40000000;
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.INFO, "End of 1GB data", DebLogIdentifierHost.SERVER);
                            Data.Validator.ChunkStart = 20;
                        }

                        StAddress = StAddress + ExpectedData;
                    }

                    if (MisMatchExists == true)
                    {
                        // One error is recorded per chunk however many words mismatch, and
                        // AddError replaces any error already held by ThroughPut.
                        Error error = new Error(ErrorType.DATA_ERROR);
                        error.AddDescription("Mismatch in expected and actual raw data");
                        Data.ThroughPut.AddError(error);
                    }
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, MethodBase.GetCurrentMethod().Name + ex.ToString(), DebLogIdentifierHost.SERVER);
            }
        }

        /// <summary>
        /// ORs the four bytes starting at index i into CurrData, lowest byte first: 0x04, 0x00,
        /// 0x00, 0x40 give 0x40000004. Both CurrData and ShftCnt accumulate, so callers zero them
        /// before each call.
        /// </summary>
        private void Construct4ByData(List<byte> Chunk, int i, ref uint CurrData, ref int ShftCnt)
        {
            for (int rgInd = i; rgInd < i + 4; rgInd++)
            {
                uint tempdata = ((uint)Chunk[rgInd]) << ShftCnt;
                CurrData = tempdata | CurrData;
                ShftCnt += 8;
            }
        }
    }
}
