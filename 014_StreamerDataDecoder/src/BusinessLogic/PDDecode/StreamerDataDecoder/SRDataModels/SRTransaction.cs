/*
 * Cuts one transaction out of a raw byte list and splits its payload into packets. DecodeTrans_Opt
 * finds a run of exactly five or nine 0xFF bytes with GetPatternIndex, reads a byte count from the
 * seven header bytes after the run, copies the payload into TransactionPayload when enough bytes
 * are present, and passes it to DecodeRTransactionPayload, which appends SRPacket objects to
 * SRPackets. PacketType picks the layout in both methods: 0 means simple, and the constructor's -1
 * or any other value means length-prefixed enhanced. Problems go into ErrorList, and each decoding
 * and reading method catches its own exceptions.
 */
using AppFrameWork;
using TelviNor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HDMIProtocolDecode.StreamerDataDecoder.SRDataModels
{
    public class SRTransaction
    {
        public bool PatternChecked { get; set; }
        public uint CodeWord { get; set; }
        public UInt16 PacketCount { get; set; }
        /// <summary>
        /// Payload length in bytes: GetByteCount stores a header word count times 4, and the simple
        /// path stores the header value unscaled.
        /// </summary>
        public UInt16 ValidByteCount { get; set; }

        public List<byte> TransactionPayload { get; set; }
        /// <summary>
        /// Replaced, not cleared, in the short-transaction path, so errors recorded earlier on this
        /// object are dropped there.
        /// </summary>
        public List<SRErrorInfo> ErrorList { get; set; }
        /// <summary>
        /// Only created in the constructor and then appended to, so decoding twice with one object
        /// adds to the packets it already holds.
        /// </summary>
        public List<SRPacket> SRPackets { get; set; }
        /// <summary>
        /// Set to 0 before decoding to get the simple layout. DecodeTrans_Opt resets it to -1 when
        /// it abandons a short transaction.
        /// </summary>
        public int PacketType { get; set; }
        public UInt16 LinkInfo { get; set; }
        public bool IsDPMLData = false;

        public SRTransaction()
        {
            SRPackets = new List<SRPacket>();
            this.PacketType = -1;
            ErrorList = new List<SRErrorInfo>();
        }
        /// <summary>
        /// iTransCnt gives the number of bytes from the start of rawByteList that this transaction
        /// used, stray leading bytes included. It stays 0 when no pattern is found or the data is
        /// short, except in offline mode. currTransCntTot only labels a log line.
        /// </summary>
        public TransDecodeStatusEnum DecodeTrans_Opt(List<byte> rawByteList, out int iTransCnt, ulong currTransCntTot, bool decodeLastTrans = false)
        {
            var transDecodeStatus = TransDecodeStatusEnum.None;
            iTransCnt = 0;

            try
            {
                int preBytesCount;
                int pattStInd = -1;
                // The first search finds where the 0xFF run starts, after any stray bytes, and
                // whether it is 5 or 9 bytes long.
                int pattStInd_Incormpt = GetPatternIndex(rawByteList, 0, out preBytesCount);

                if (pattStInd_Incormpt < 0)
                {     //Pattern not found
                    transDecodeStatus = TransDecodeStatusEnum.PatNotFound_BytesAvail;
                }
                else
                {
                    int prebytect;
                    // A second search from the first byte after the run looks for the next
                    // transaction; it returns -1 when none follows, and the simple-mode length
                    // check is then skipped.
                    pattStInd = GetPatternIndex(rawByteList, preBytesCount + pattStInd_Incormpt, out prebytect);

                    int patStInd = pattStInd_Incormpt + preBytesCount;

                    // The count sits 3 bytes past the run and is held in 4-byte words, so a stored
                    // 5 gives 20 bytes.
                    ValidByteCount = GetByteCount(rawByteList, patStInd + 3, 2);

                    // The header is the run plus 7 bytes (9 + 7 = 16, 5 + 7 = 12), so digFromStart
                    // is the first payload byte in either case.
                    int headerCount = 16;
                    if (preBytesCount <= 5)
                    {
                        headerCount = 12;
                    }
                    int digFromStart = pattStInd_Incormpt + headerCount;
                    if (this.PacketType == 0)        //SIMPLE
                    {
                        // The simple layout takes its count from 5 bytes past the run, without the
                        // ×4 scaling.
                        ValidByteCount = SRDataModelHelper.GetIntValue(rawByteList, patStInd + 5, 2);

                        if (pattStInd >= 0)
                        {
                            // Measures the bytes between the 7-byte header and the next run. With
                            // a run at 0 to 8 and the next run at 40, that is 40 - 9 - 7 = 24, and
                            // a differing header count is logged and replaced by it.
                            int bytesInBetween = pattStInd - (pattStInd_Incormpt + preBytesCount) - 7;
                            if (bytesInBetween != ValidByteCount)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,
                                    "FPGA CRITICAL ERROR" +
                                    $": MISMATCH IN ACTUAL DATA AND VALID BYTE CNT: {currTransCntTot}");
                                ValidByteCount = (UInt16)bytesInBetween;
                            }
                        }

                        LinkInfo = SRDataModelHelper.GetIntValue(rawByteList,
                            pattStInd_Incormpt + preBytesCount + 9, 2);
                        digFromStart = patStInd + 7;
                    }
                    // Example: a 9-byte run at index 0 with 20 payload bytes needs at least 36
                    // bytes.
                    if (rawByteList.Count >= (digFromStart + ValidByteCount))     //Transaction contains all the bytes as in header
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, $"Actual and expected byte count is proper" +
                            $" . RawByteList count: {rawByteList.Count} and header count: {headerCount}, Header Byte count: {ValidByteCount}");

                        transDecodeStatus = TransDecodeStatusEnum.PatFound_ExpBytes;
                        if (rawByteList.Count >= (digFromStart + ValidByteCount))
                            TransactionPayload = rawByteList.GetRange(digFromStart, ValidByteCount);
                        else
                            TransactionPayload = rawByteList.GetRange(digFromStart, (rawByteList.Count - digFromStart)); ;
                        // A pattern that does not start at index 0 means bytes came before it;
                        // they are counted in iTransCnt and reported, not decoded.
                        if (pattStInd_Incormpt > 0)
                        {
                            SRErrorInfo errInfo = new SRErrorInfo();
                            errInfo.errType = ErrorType.InvalidRawDataCount;
                            errInfo.errDesc = "Found extra raw data bytes between 2 transactions - byte count = " + pattStInd_Incormpt.ToString();
                            ErrorList.Add(errInfo);
                        }
                        // Index just past the payload, measured from the list start: 16 + 20 = 36
                        // in the example above.
                        iTransCnt = digFromStart + ValidByteCount;
                        DecodeRTransactionPayload(TransactionPayload);
                    }
                    else        //Transaction contains lesser valid bytes. Compare this with received raw data count. 
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,
                            $"Mismatch in actual and expected byte count" +
                            $" . RawByteList count: {rawByteList.Count} and header count: {headerCount}, Header Byte count: {ValidByteCount}");

                        // Without decodeLastTrans or offline mode, nothing else happens here: no
                        // payload is decoded and iTransCnt stays 0.
                        transDecodeStatus = TransDecodeStatusEnum.PatFound_LessBytes;
                        if (decodeLastTrans || SRDecoderHelper.IsOfflineMode)
                        {
                            // Searches again from 20 bytes past this run's start, beyond either
                            // header size, then discards the transaction by resetting PacketType
                            // and keeping only the count error.
                            pattStInd = GetPatternIndex(rawByteList, pattStInd_Incormpt + 20, out prebytect);
                            PacketType = -1;
                            ErrorList = new List<SRErrorInfo>();
                            SRErrorInfo err = new SRErrorInfo();
                            err.errType = ErrorType.InvalidRawDataCount;
                            err.errDesc = "expected byte cnt = " +
                                (headerCount + ValidByteCount).ToString() +
                                ",actual received byte cnt  = " +
                                rawByteList.Count.ToString();

                            ErrorList.Add(err);

                            if (SRDecoderHelper.IsOfflineMode)
                            {
                                // In offline mode iTransCnt becomes the next pattern's index, or
                                // -1 when none follows.
                                iTransCnt = pattStInd;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported as PatFound_LessBytes and logged.
                transDecodeStatus = TransDecodeStatusEnum.PatFound_LessBytes;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}{ex}");
            }
            return transDecodeStatus;
        }
        /// <summary>
        /// Returns the start of the first run of exactly 9 or 5 consecutive 0xFF bytes at or after
        /// stInd, with its length in obtPatternCnt. A run counts only once a non-0xFF byte ends it,
        /// so a run touching the list's end is missed and runs of other lengths, such as 6 or 10,
        /// are skipped. When nothing matches it returns -1 with a count of 0.
        /// </summary>
        public int GetPatternIndex(List<byte> arr, int stInd, out int obtPatternCnt)
        {
            int patInd = -1;
            obtPatternCnt = 0;
            try
            {
                int ptOccurencesCnt = 0;
                for (int i = stInd; i < arr.Count; i++)
                {
                    if (arr[i] == 0xFF)
                    {
                        ptOccurencesCnt++;
                    }
                    else
                    {
                        if (ptOccurencesCnt == 9 || ptOccurencesCnt == 5)
                        {
                            patInd = i - ptOccurencesCnt;
                            obtPatternCnt = ptOccurencesCnt;
                            break;
                        }
                        else ptOccurencesCnt = 0;
                    }
                }
            }
            catch (Exception) { }
            return patInd;
        }
        public List<SRPacket> DecodeRTransactionPayload(List<byte> decodeRTransPayload)
        {
            try
            {
                if (decodeRTransPayload != null)
                {
                    int curInd = 0;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, SRDecoderHelper.AUXPktPrevIndex.ToString() ?? "");
                    for (int i = 0; i < decodeRTransPayload.Count; i++)
                    {
                        // In the simple layout the whole payload is one packet. With at least 32
                        // bytes, the first 32 become MLMetaData and the rest the Message; with
                        // fewer, no packet and no error are added. The loop always stops after
                        // this pass.
                        if (this.PacketType == 0)          //SIMPLE
                        {
                            SRPacket srPkt = new SRPacket(decodeRTransPayload, this.PacketType);
                            if (decodeRTransPayload.Count >= 32)
                            {
                                srPkt.MLMetaData = decodeRTransPayload.GetRange(0, 32);
                                // This changes the list passed in, which from DecodeTrans_Opt is
                                // TransactionPayload itself, so it loses its first 32 bytes.
                                decodeRTransPayload.RemoveRange(0, 32);
                                srPkt.Message = decodeRTransPayload.ToArray();
                                SRPackets.Add(srPkt);
                                curInd += decodeRTransPayload.Count;
                            }
                            break;
                        }
                        else                //ENHANCED
                        {
                            // Each packet starts with a 2-byte size in 4-byte words that covers
                            // the whole packet, size field included. A size of 3 gives a 12-byte
                            // packet and moves curInd from 0 to 12.
                            int dataSize = SRDataModelHelper.GetIntValue(decodeRTransPayload, curInd, 2);
                            if (dataSize > 0)
                            {
                                dataSize = 4 * dataSize;

                                List<byte> pkt = SRDataModelHelper.GetByteList(decodeRTransPayload, curInd, dataSize);
                                if (pkt != null)
                                {
                                    SRPacket srPkt = new SRPacket(pkt, this.PacketType);
                                    // Pointing i at the packet's last byte lets the loop's i++
                                    // land on the next packet start, keeping i equal to curInd.
                                    i = curInd + dataSize - 1;
                                    curInd += dataSize;
                                    SRPackets.Add(srPkt);
                                }
                                else
                                {
                                    SRErrorInfo errInfo = new SRErrorInfo();
                                    errInfo.errType = ErrorType.InvalidPacketData;
                                    errInfo.errDesc = "Insufficient packet bytes: Packet byte Count: " + dataSize.ToString() + ", Remaining bytes available: " + (decodeRTransPayload.Count - curInd).ToString();
                                    ErrorList.Add(errInfo);
                                    // Setting i to Count ends the loop, so bytes after a bad
                                    // packet are left undecoded.
                                    i = decodeRTransPayload.Count;
                                }
                            }
                            else
                            {
                                SRErrorInfo errInfo = new SRErrorInfo();
                                errInfo.errType = ErrorType.InvalidPacketData;
                                errInfo.errDesc = "Invalid packet byte cnt: 0";
                                ErrorList.Add(errInfo);
                                i = decodeRTransPayload.Count;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug, "DecodeRTransactionPayload()--", ex);
            }
            return SRPackets;
        }


        /// <summary>
        /// If reading throws, the previous CodeWord is returned unchanged; GetPacketCount and
        /// GetMessage behave the same for their properties.
        /// </summary>
        public uint GetCodeWord(List<byte> transactionBytes, int startIndex = 9, int noOfBytes = 3)
        {
            try
            {
                CodeWord = SRDataModelHelper.GetIntValue(transactionBytes, startIndex,
                            noOfBytes);
            }
            catch (Exception) { }
            return CodeWord;
        }
        public ushort GetPacketCount(List<byte> transactionBytes, int startIndex = 12, int noOfBytes = 2)
        {

            try { PacketCount = SRDataModelHelper.GetIntValue(transactionBytes, startIndex, noOfBytes); }
            catch (Exception) { }

            return PacketCount;
        }
        /// <summary>
        /// Turns a count of 4-byte words into bytes. A word count above 16383 does not fit the
        /// 16-bit result.
        /// </summary>
        public ushort GetByteCount(List<byte> transactionBytes, int startIndex = 14, int noOfBytes = 2)
        {
            try
            {
                ValidByteCount = SRDataModelHelper.GetIntValue(transactionBytes, startIndex,
                noOfBytes);
                ValidByteCount *= 4;
            }
            catch (Exception) { }
            return ValidByteCount;
        }
        /// <summary>
        /// Replaces TransactionPayload with noOfBytes taken from startIndex.
        /// </summary>
        public List<byte> GetMessage(List<byte> transactionBytes, int startIndex = 16, int noOfBytes = 20)
        {
            try { TransactionPayload = SRDataModelHelper.GetByteList(transactionBytes, startIndex, noOfBytes); }
            catch (Exception) { }

            return TransactionPayload;
        }

    }
}
