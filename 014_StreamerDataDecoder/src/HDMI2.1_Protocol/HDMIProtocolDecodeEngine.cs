/*
 * Decodes batches of 32-byte capture records into timed bus events. DecodeHDMIMessage turns each
 * record into one HDMIMsg appended to Pktmsg. A record is either a transaction step (START, DATA,
 * ACK, NCK, STOP, read from fixed byte offsets) or, for the other recognised header, an HPD assert
 * or remove event that is also queued in AssertionMsg. GetPaketData then cuts the entries added by
 * the current call into groups that each begin at a START, emits queued HPD events ahead of the
 * group they precede, and passes each group to DecodeDDCPakets, which folds DATA runs into read or
 * write packets. Results accumulate in pktIMsgs across calls, numbered by MsgIndxCtr, while
 * PktIMsg formats them for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppFrameWork;
using TelviNor;
using HelperC2Lib = NorveVo.HelperC2Lib;
namespace HDMIProtocolDecode
{
    /// <summary>
    /// Keeps decoding state between calls: Pktmsg and pktIMsgs only grow, and the counters carry on
    /// from one batch to the next, so one instance should see a capture's batches in order.
    /// </summary>
    public class HDMIProtocolDecodeEngine
    {
        public List<byte> Rawdatalst = null;
        /// <summary>
        /// Every accepted record of every call is appended here and never cleared; MsgStart marks
        /// where the current call's entries begin.
        /// </summary>
        public List<HDMIMsg> Pktmsg = null;
        /// <summary>
        /// HPD events waiting to be placed into pktIMsgs in front of the first transaction group
        /// that follows them; replaced by a new list at the start of each decode call.
        /// </summary>
        public List<HDMIMsg> AssertionMsg = null;
        
        /// <summary>
        /// Running index stamped into each PktIMsg as iPktInd; incremented once per emitted output
        /// entry.
        /// </summary>
        public int MsgIndxCtr = 0;
        /// <summary>
        /// Counts input records, including rejected ones, and becomes each HDMIMsg's
        /// GlobalPktIndex; GetPaketData compares these indices to order HPD events against
        /// transaction groups.
        /// </summary>
        public int MsgIndxPktCtr = 0;
        public int TempIndVal = 0;
        /// <summary>
        /// MsgStart is an index into Pktmsg, but MsgStop is a count (entries added by the current
        /// call), as used by GetRange in GetPaketData.
        /// </summary>
        public int MsgStart = 0, MsgStop = 0;
        /// <summary>
        /// Decoded output, appended to by GetPaketData and DecodeDDCPakets.
        /// </summary>
        public List<PktIMsg> pktIMsgs=null;
        List<HDMIMsg> SBRawDataBuffer = null;
        public HDMIProtocolDecodeEngine()
        {
            Pktmsg = new List<HDMIMsg>();
            AssertionMsg = new List<HDMIMsg>();
            Rawdatalst = new List<byte>();
            pktIMsgs = new List<PktIMsg>();
            SBRawDataBuffer = new List<HDMIMsg>();
            MsgStart = 0;
            MsgStop = 0;
            MsgIndxCtr = 0;
            MsgIndxPktCtr = 0;
            TempIndVal = 0;

        }
        /// <summary>
        /// An empty batch changes nothing except MsgStart. Otherwise each record is decoded in
        /// order, and then GetPaketData runs once over everything the batch added. An exception
        /// anywhere in the loop is caught by the outer handler, which skips the remaining records
        /// and GetPaketData as well.
        /// </summary>
        public void DecodeHDMIMessage (CClinerawdata<DecodeDma1> message)
        {
            try
            {
                // Taken before anything is appended, so Pktmsg[MsgStart..] are exactly this call's
                // entries.
                MsgStart = Pktmsg.Count;
                if (message.Count > 0)
                {

                    // Events still pending from the previous call are dropped here. GetPaketData
                    // normally flushes every queued event at its end, so this list is usually
                    // already empty.
                    AssertionMsg = new List<HDMIMsg>();
                    for (int i = 0; i < message.Count; i++)
                    {
                        List<HDMIMsg> TempQue = new List<HDMIMsg>();
                        List<byte> BareDatalst = new List<byte>();

                        
                        // Copied so the byte list can be read with GetRange without touching the
                        // caller's record.
                        BareDatalst.AddRange(message[i].Rawdatalst);

                        

                        // Each record needs at least four bytes: a shorter one makes GetRange
                        // throw, and the outer catch then abandons the whole batch.
                        List<byte> lstString = BareDatalst.GetRange(0, 4);
                        // Reversed so the checks below compare against the header written from
                        // last byte to first. For example, the first branch matches raw bytes
                        // 0x0E, 0xFF, 0xFF, 0x00 at offsets 0 to 3.
                        lstString.Reverse();
                        ulong uiTimeStamp = 0;
                        ulong uiTimeStamp1 = 0;
                        double Tstime = 0.0, Tstime1 = 0.0;
                      
                        // Only 32-byte records are decoded. Others are logged and produce no
                        // entry, but still advance MsgIndxPktCtr below.
                        if (BareDatalst.Count == 32)
                        {
                            // Created before the header checks. A 32-byte record matching neither
                            // header is still appended with default fields (txnType NULL).
                            HDMIMsg hDMIMsg = new HDMIMsg();
                          
                            if (lstString[0] == 0x00 && lstString[1] == 0xFF && lstString[2] == 0xFF && lstString[3] == 0x0E)
                            {
                                // Start and stop tick counts are 8-byte fields at offsets 4 and
                                // 12, converted to times by MthdsToDecodepkts.
                                uiTimeStamp = MthdsToDecodepkts.GetIntValue(BareDatalst, 4, 8);
                                uiTimeStamp1 = MthdsToDecodepkts.GetIntValue(BareDatalst, 12, 8);
                                Tstime = MthdsToDecodepkts.GetTimeForTicks((long)uiTimeStamp);
                                Tstime1 = MthdsToDecodepkts.GetTimeForTicks((long)uiTimeStamp1);
                                hDMIMsg.GlobalPktIndex = MsgIndxPktCtr;
                                hDMIMsg.dStartTime = Tstime;
                                hDMIMsg.dStartTick = (long)uiTimeStamp;
                                hDMIMsg.dStopTime = Tstime1;
                                hDMIMsg.dStopTick = (long)uiTimeStamp1;
                                // Byte 23 holds the transaction step, cast directly to TxnType.
                                // Byte 20 holds the data or address byte that DecodeDDCPakets
                                // later reads.
                                hDMIMsg.txnType = (TxnType)BareDatalst[23];
                                hDMIMsg.DatarAdd = BareDatalst[20];
                                hDMIMsg.isAssertionMessage = false;
                            }
                            else if (lstString[0] == 0x00 && lstString[1] == 0xFF && lstString[2] == 0xFF && lstString[3] == 0x20)
                            {
                                // Every byte is bit-reversed first, so the bit string built below
                                // reads each original byte from its lowest bit up.
                                List<byte>  swapdatalist = new List<byte>();
                                for (int ind = 0; ind < BareDatalst.Count; ind++)
                                {
                                    swapdatalist.Add(SwapEndiannes(BareDatalst[ind]));
                                }
                                uint usHeader = 0;
                                uint usExtHeader = 0;
                                ulong uiGlobalTimeS = 0;
                                ulong uiGlobalTimeE = 0;

                                int PayloadStart = 35;
                                List<byte> PackagePayload = null;
                                bool AssertionMsgFound = false;
                                string binaryValueString = "";

                                // Records reaching this point always hold 32 bytes, so this test
                                // always passes. The whole swapped record becomes the payload and
                                // the message is marked as an assertion.
                                if (swapdatalist.Count <= PayloadStart)
                                {
                                    AssertionMsgFound = true;
                                    hDMIMsg.isAssertionMessage = true;
                                    PackagePayload = swapdatalist;
                                }

                                // Builds a 256-character string of '0'/'1', eight characters per
                                // byte, most significant bit first. For example, 0x05 becomes
                                // "00000101".
                                for (int ind = 0; ind < PackagePayload.Count; ind++)
                                {
                                    binaryValueString += Convert.ToString(PackagePayload[ind], 2).PadLeft(8, '0');
                                }

                                // An 18-character bit pattern that locates the fields. The 7 bits
                                // before it are the header; after it come a 7-bit extended header
                                // and two 64-bit time fields.
                                string flagSeq1 = "011111111111111110";

                                // Find the index of the flag start sequence
                                if (binaryValueString.Contains(flagSeq1))
                                {
                                    if (binaryValueString.Contains(flagSeq1))
                                    {
                                        // Only the first occurrence is used.
                                        int flagIndex = binaryValueString.IndexOf(flagSeq1);
                                        int headerLengthStart = 7; // Assuming header is 7 bits
                                        int extHeaderLength = 7;   // Assuming extended header is 7 bits
                                        int moduleLength = 64;    // Assuming module length is 64 bits

                                        // Needs 7 bits before the flag and 18 + 7 + 2 × 64 = 153
                                        // bits from the flag onward. In the 256-bit string, that
                                        // means the flag must start between index 7 and 103. When
                                        // it does not fit, the header and times stay 0.
                                        if (flagIndex >= headerLengthStart && (binaryValueString.Length - flagIndex) >= (flagSeq1.Length + extHeaderLength + 2 * moduleLength))
                                        {
                                            string HeaderBit = binaryValueString.Substring(flagIndex - headerLengthStart, headerLengthStart);
                                            string ExtendedHeaderBit = binaryValueString.Substring(flagIndex + flagSeq1.Length, extHeaderLength);

                                            int indVal = flagIndex + flagSeq1.Length + extHeaderLength;

                                            string moduleGTimeS = binaryValueString.Substring(indVal, moduleLength);
                                            string moduleGTimeE = binaryValueString.Substring(indVal + moduleLength, moduleLength);

                                            // The header and extended header are parsed from 7-bit
                                            // binary strings; the two 64-bit fields go into ulong.
                                            usHeader = Convert.ToUInt16(HeaderBit, 2);
                                            usExtHeader = Convert.ToUInt16(ExtendedHeaderBit, 2);
                                            uiGlobalTimeS = Convert.ToUInt64(moduleGTimeS, 2);
                                            uiGlobalTimeE = Convert.ToUInt64(moduleGTimeE, 2);
                                        }
                                    }

                                    double StartTs = 0;
                                    double EndTs = 0;

                                    SelvaDex.PDMessage MsgDescription = new SelvaDex.PDMessage();

                                    MsgDescription.dStartTime = StartTs;
                                    MsgDescription.dStopTime = EndTs;


                                    if (AssertionMsgFound == true)
                                    {
                                        // Stays TYPE_HPD_UNKNOWN unless the event code below is 1
                                        // or 2.
                                        MsgDescription.msgType = SelvaDex.MsgType.TYPE_HPD_UNKNOWN;

                                        Tstime = 0;
                                        Tstime1 = 0;

                                        try
                                        {
                                            // Only a header whose ReverseNumber over 7 bits equals
                                            // 32 has its end-time field read as an event code.
                                            uint ReserveNumber = HelperC2Lib.ReverseNumber(usHeader, 7);
                                            if (ReserveNumber == 32)
                                            {
                                                MsgDescription.m_MsgCategory = SelvaDex.MsgCatagory.AUDIO_INFO;

                                                // The low 32 bits of the second 64-bit field, after
                                                // ReverseBytes_UINT32, give the event code: 1 means
                                                // removed and 2 means asserted. Any other value
                                                // leaves msgType unknown.
                                                uint eventredaythe = (uint)(uiGlobalTimeE & 0xFFFFFFFF);
                                                uint removedThen = (uint)((uiGlobalTimeE >> 32) & 0xFFFFFFFF);


                                                eventredaythe = ReverseBytes_UINT32(eventredaythe);
                                                removedThen = ReverseBytes_UINT32(removedThen);

                                                if (eventredaythe == 1)
                                                {
                                                    MsgDescription.msgType = SelvaDex.MsgType.TYPE_HPD_C2_REMOVED;
                                                    MsgDescription.msgTypeSec = SelvaDex.MsgTypeSec.TYPE_HPD_C2_REMOVED;
                                                    MsgDescription.MsgDesc = "HPD Removed";
                                                }
                                                else if (eventredaythe == 2)
                                                {
                                                    MsgDescription.msgType = SelvaDex.MsgType.TYPE_HPD_C2_ASSERT;
                                                    MsgDescription.msgTypeSec = SelvaDex.MsgTypeSec.TYPE_HPD_C2_ASSERT;
                                                    MsgDescription.MsgDesc = "HPD Asserted";
                                                }
                                            }

                                            // Both 64-bit fields go through the per-half byte
                                            // reordering, and the resulting integers are scaled by
                                            // HelperC2Lib.TimeStampMultiplier.
                                            Tstime = GetTimestampCClineStreamerData(uiGlobalTimeS);
                                            Tstime1 = GetTimestampCClineStreamerData(uiGlobalTimeE);
                                            Tstime *= HelperC2Lib.TimeStampMultiplier;
                                            Tstime1 *= HelperC2Lib.TimeStampMultiplier;

                                            MsgDescription.dStartTime = Tstime;
                                            MsgDescription.dStopTime = Tstime1;


                                            if (MsgDescription.msgType == SelvaDex.MsgType.TYPE_HPD_C2_ASSERT || MsgDescription.msgType == SelvaDex.MsgType.TYPE_HPD_C2_REMOVED)
                                            {
                                                double additionalDelayOffset = 0.00170; //delay has observed for HPD CC Decode from OTS log

                                                // The offset is subtracted only when it keeps the
                                                // start time positive. StartTickIndex is recomputed
                                                // only then, and otherwise keeps its default.
                                                if (MsgDescription.dStartTime > additionalDelayOffset)
                                                {
                                                    MsgDescription.dStartTime -= additionalDelayOffset;
                                                    MsgDescription.StartTickIndex = AppFrameWork.FWAppObj.FWHost.RTDataManager.GetTicksForTime(MsgDescription.dStartTime);
                                                }
                                            }

                                            // An HPD event is recorded as a single instant, so its
                                            // stop time and tick equal its start.
                                            MsgDescription.dStopTime = MsgDescription.dStartTime;
                                            MsgDescription.StopTickIndex = MsgDescription.StartTickIndex;

                                            hDMIMsg.dStartTime = MsgDescription.dStartTime;
                                            hDMIMsg.dStopTime = MsgDescription.dStopTime;
                                            hDMIMsg.GlobalPktIndex = MsgIndxPktCtr;
                                            
                                            // Marked HPD so GetPaketData can strip it out of
                                            // transaction groups and DecodeDDCPakets skips it.
                                            // Events reach pktIMsgs only through AssertionMsg.
                                            hDMIMsg.txnType = TxnType.HPD;
                                            if (MsgDescription.msgType == SelvaDex.MsgType.TYPE_HPD_C2_ASSERT)
                                                hDMIMsg.msgType = MsgType.HPD_Asserted;
                                            else if(MsgDescription.msgType == SelvaDex.MsgType.TYPE_HPD_C2_REMOVED)
                                                 hDMIMsg.msgType = MsgType.HPD_Removed;
                                            hDMIMsg.MsgDesc = MsgDescription.MsgDesc;
                                            // If anything above throws, the empty catch skips this
                                            // Add. The message still goes into Pktmsg, but it is
                                            // never emitted as an HPD event.
                                            AssertionMsg.Add(hDMIMsg);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                            // Exactly one entry per 32-byte record, whichever branch ran.
                            TempQue.Add(hDMIMsg);
                            Pktmsg.AddRange(TempQue);
                           
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG_FILE_LOGGER, " " + MethodBase.GetCurrentMethod().Name + " + Invalid Message bytes detected ");
                        }
                        // Incremented for every record, valid or not, so GlobalPktIndex values can
                        // have gaps where records were rejected.
                        MsgIndxPktCtr++;
                    }
                    // Called with Pktmsg itself, so the indices computed inside refer to the full
                    // accumulated list.
                    GetPaketData(Pktmsg);
                }
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.DEBUG_FILE_LOGGER, MethodBase.GetCurrentMethod().Name + ex);

            }
        }
        /// <summary>
        /// Splits the 64-bit value into its low and high 32-bit halves and passes each through
        /// ReverseBytes_UINT32. The halves keep their positions; only their contents are reordered.
        /// Returns 0 only if the conversion throws.
        /// </summary>
        private ulong GetTimestampCClineStreamerData(ulong uiTimeStamp)
        {
            ulong uiTs = 0;
            try
            {

                uint ui1 = (uint)((uiTimeStamp) & 0xFFFFFFFF);
                uint ui2 = (uint)((uiTimeStamp >> 32) & 0xFFFFFFFF);

                ui1 = ReverseBytes_UINT32(ui1);
                ui2 = ReverseBytes_UINT32(ui2);

                uiTs = ui2;
                uiTs = uiTs << 32 | (ui1);

            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.DEBUG_MEMORY_LOG, "CClineStreamerData : GetTimestampCClineStreamerData()" + ex);

            }
            return uiTs;
        }

        /// <summary>
        /// Only the low 32 bits of the argument are used. The four bytes are swapped end for end,
        /// and each passes through HelperC2Lib.ReverseNumber over 8 bits. For 0x11223344 the result
        /// is R(0x44)&lt;&lt;24 | R(0x33)&lt;&lt;16 | R(0x22)&lt;&lt;8 | R(0x11), where R is that
        /// call.
        /// </summary>
        private uint ReverseBytes_UINT32(ulong  uiTimeStamp)
        {
            uint reverse;
            try
            {
                uint t1 = (uint)(uiTimeStamp) & 0xff;
                uint t2 = (uint)(uiTimeStamp >> 8) & 0xff;
                uint t3 = (uint)(uiTimeStamp >> 16) & 0xff;
                uint t4 = (uint)(uiTimeStamp >> 24) & 0xff;

                uint t1R = HelperC2Lib.ReverseNumber(t1, 8);
                uint t2R = HelperC2Lib.ReverseNumber(t2, 8);
                uint t3R = HelperC2Lib.ReverseNumber(t3, 8);
                uint t4R = HelperC2Lib.ReverseNumber(t4, 8);

                reverse = (t1R << 24) | (t2R << 16) | (t3R << 8) | t4R;

            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.DEBUG_MEMORY_LOG, "CClineStreamerData : ReverseBytes_UINT32()" + ex);

                reverse = 0;
            }


            return reverse;
        }
        
        /// <summary>
        /// Reverses the bit order inside one byte, not the byte order. Bit 0 moves to bit 7, and so
        /// on; for example, 0x01 becomes 0x80 and 0x0E (00001110) becomes 0x70 (01110000).
        /// </summary>
        public byte SwapEndiannes(byte bytelist)
        {
            byte retValue = 0;
            
            try
            {
                byte x = 0;
                x = bytelist;
                
                // Each step shifts the bits gathered so far left and appends the next higher input
                // bit. After eight steps, the first bit taken (input bit 0) sits at bit 7.
                byte bytec = (byte)(x & 0b1);
                retValue = (byte)(bytec);
                bytec = (byte)((x >> 1) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 2) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 3) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 4) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 5) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 6) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);
                bytec = (byte)((x >> 7) & 0b1);
                retValue = (byte)((retValue << 1) | bytec);




            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.DEBUG_MEMORY_LOG, "CClineStreamerData : SwapEndiannes()" + ex);

            }
            return retValue;
        }

        /// <summary>
        /// Groups the current call's entries by START, emits pending HPD events before the first
        /// group whose START comes later than them, decodes each group, and finally flushes any HPD
        /// events still queued.
        /// </summary>
        private void GetPaketData(List<HDMIMsg> msgs = null)
        {
            try
            {
                List<HDMIMsg> currMessage = new List<HDMIMsg>();
                var indexresives = Enumerable.Range(0, Pktmsg.Count).Where(p => Pktmsg[p].txnType == TxnType.STOP).ToList();
                // MsgStop ends up as the number of entries appended by the current call,
                // Pktmsg.Count - MsgStart, whether or not the STOP check below matches.
                MsgStop = Pktmsg.Count - MsgStart;
                if (indexresives.Count > 0 && msgs[indexresives.Last()].txnType == TxnType.STOP)
                {
                    MsgStop =  Pktmsg.Count - MsgStart;
                }

                List<HDMIMsg> TempRawBufferRange = msgs.GetRange(MsgStart, MsgStop);
                // Only START entries from this call are group boundaries. Entries this call added
                // before its first START belong to no group and are never decoded.
                var indexresives1 = Enumerable.Range(MsgStart, MsgStop).Where(p => msgs[p].txnType == TxnType.START).ToList();
                for (int i = 0; i < indexresives1.Count; i++)
                {
                    int StartIndex = indexresives1[i];
                    // A group runs from one START up to the next START, and the last group runs to
                    // the end of the list. For example, if this call added indices 10 to 15 with
                    // STARTs at 10 and 13, the groups are 10 to 12 and 13 to 15, each of count 3.
                    int EndIndex = ((i + 1 < indexresives1.Count) ? indexresives1[i + 1] - StartIndex : msgs.Count - StartIndex);
                    // GetRange returns a new list, so removing HPD entries from it leaves Pktmsg
                    // untouched.
                    currMessage = msgs.GetRange(StartIndex, EndIndex);

                    if ((AssertionMsg.Count) > 0)
                    {
                        // The HPD entries are emitted from AssertionMsg instead. Each group still
                        // starts with its START, so First() below has an element.
                        currMessage.RemoveAll(x => x.txnType == TxnType.HPD);

                        for (int j = 0; j < AssertionMsg.Count; j++)
                        {
                            // Emits every queued event recorded before this group's START. This
                            // keeps pktIMsgs in capture order, with HPD events ahead of the
                            // transactions that follow them.
                            if (AssertionMsg[j].GlobalPktIndex < currMessage.First().GlobalPktIndex)
                            {
                                PktIMsg pktIMsg = new PktIMsg();
                                if (AssertionMsg[j].isAssertionMessage)
                                {
                                    pktIMsg.iPktInd = MsgIndxCtr;
                                    pktIMsg.dStartTime = AssertionMsg[j].dStartTime;
                                    pktIMsg.dStopTime = AssertionMsg[j].dStopTime;
                                    pktIMsg.dStartTick = AssertionMsg[j].dStartTick;
                                    pktIMsg.dStopTick = AssertionMsg[j].dStopTick;
                                    pktIMsg.msgType = AssertionMsg[j].msgType;
                                    pktIMsg.MsgDesc = AssertionMsg[j].MsgDesc;
                                    pktIMsg.txnType = AssertionMsg[j].txnType;
                                    pktIMsgs.Add(pktIMsg);
                                    MsgIndxCtr++;
                                    //removing the utilized element 
                                    AssertionMsg.Remove(AssertionMsg[j]);
                                    // Steps back after removal so the element that moved into slot
                                    // j is not skipped.
                                    j--;
                                }

                            }
                        }



                    }

                    if (currMessage.Count > 0)
                    {
                        DecodeDDCPakets(currMessage);

                    }
                }
                // Events after the last START of the batch, or in a batch with no START, are
                // emitted here in queue order.
                if (AssertionMsg.Count > 0)
                {

                    for (int k = 0; k < AssertionMsg.Count; k++)
                    {
                        PktIMsg pktIMsg = new PktIMsg();
                        if (AssertionMsg[k].isAssertionMessage)
                        {
                            pktIMsg.iPktInd = MsgIndxCtr;
                            pktIMsg.dStartTime = AssertionMsg[k].dStartTime;
                            pktIMsg.dStopTime = AssertionMsg[k].dStopTime;
                            pktIMsg.dStartTick = AssertionMsg[k].dStartTick;
                            pktIMsg.dStopTick = AssertionMsg[k].dStopTick;
                            pktIMsg.msgType = AssertionMsg[k].msgType;
                            pktIMsg.MsgDesc = AssertionMsg[k].MsgDesc;
                            pktIMsg.txnType = AssertionMsg[k].txnType;
                            pktIMsgs.Add(pktIMsg);
                            MsgIndxCtr++;
                            //removing the utilized element 
                            AssertionMsg.Remove(AssertionMsg[k]);
                            // Same step back as above, so every remaining queued event is emitted.
                            k--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG_FILE_LOGGER, MethodBase.GetCurrentMethod().Name + ex);            
            }
        }
        /// <summary>
        /// Turns one START-led group into output entries. START, STOP, ACK and NCK each become one
        /// entry. A DATA followed by NCK becomes a single-byte entry. Any other DATA opens a read
        /// or write packet that collects the following data bytes and then moves the loop index
        /// forward, so the trailing NCK and STOP still come out as their own entries.
        /// </summary>
        private void DecodeDDCPakets(List<HDMIMsg> masgs)
        {
            try
            {
                for (int i = 0; i < masgs.Count; i++)
                {
                    if (masgs[i] != null)
                    {
                        PktIMsg pktIMsg = new PktIMsg();

                        if (masgs[i].txnType == TxnType.START || masgs[i].txnType == TxnType.STOP || masgs[i].txnType == TxnType.NCK || masgs[i].txnType == TxnType.ACK)
                        {
                            pktIMsg.iPktInd = MsgIndxCtr;
                            pktIMsg.dStartTime = masgs[i].dStartTime;
                            pktIMsg.dStopTime = masgs[i].dStopTime;
                            // Address is the byte shifted right by one. For example, 0xA0 and 0xA1
                            // both give 0x50, and the dropped low bit separates write (even) from
                            // read (odd).
                            pktIMsg.Address = masgs[i].DatarAdd >> 1;
                            pktIMsg.txnType = masgs[i].txnType;
                            pktIMsg.txnOper = TxnOperation.NONE;
                            pktIMsg.DatarAdd = masgs[i].DatarAdd;

                        }
                        else if (masgs[i].txnType == TxnType.DATA)
                        {
                            if (masgs[i].txnType == TxnType.DATA&& masgs[i + 1].txnType == TxnType.NCK)
                            {
                                pktIMsg.iPktInd = MsgIndxCtr;
                                pktIMsg.dStartTime = masgs[i].dStartTime;
                                pktIMsg.dStopTime = masgs[i].dStopTime;
                                pktIMsg.Address = masgs[i].DatarAdd >> 1;
                                pktIMsg.txnType = masgs[i].txnType;
                                pktIMsg.DatarAdd = masgs[i].DatarAdd;
                                // Only these byte values set an operation: 0xA0, 0xA8 and 0x60
                                // mean write, and 0xA1 and 0xA9 mean read. Any other value leaves
                                // the default NONE.
                                if (masgs[i].DatarAdd == 0xA0 || masgs[i].DatarAdd == 0xA8 || masgs[i].DatarAdd == 0x60)
                                {
                                    pktIMsg.txnOper = TxnOperation.Write;
                                }
                                else if (masgs[i].DatarAdd == 0xA1 || masgs[i].DatarAdd == 0xA9)
                                {
                                    pktIMsg.txnOper = TxnOperation.Read;
                                }
                            }
                            else
                            {
                                pktIMsg.iPktInd = MsgIndxCtr;
                                pktIMsg.dStartTime = masgs[i].dStartTime;
                                pktIMsg.Address = masgs[i].DatarAdd >> 1;

                                if (masgs[i].DatarAdd == 0xA0 || masgs[i].DatarAdd == 0xA8  || masgs[i].DatarAdd == 0x60 )
                                {
                                    pktIMsg.txnOper = TxnOperation.Write;
                                }
                                else if (masgs[i].DatarAdd == 0xA1 || masgs[i].DatarAdd == 0xA9)
                                {
                                    pktIMsg.txnOper = TxnOperation.Read;
                                }
                                else
                                {
                                    pktIMsg.txnOper = TxnOperation.NONE;
                                }

                                // Finds the first STOP anywhere in the group, not only after
                                // position i.
                                var EventRegistry = masgs.FindIndex(a => a.txnType == TxnType.STOP);
                                if (EventRegistry != -1)
                                {
                                    // A read must end with NCK just before STOP. Its stop time is
                                    // taken from the entry two before STOP, which is the last data
                                    // byte.
                                    if (pktIMsg.txnOper == TxnOperation.Read && masgs[EventRegistry - 1].txnType == TxnType.NCK)
                                    {
                                        pktIMsg.dStopTime = masgs[EventRegistry - 2].dStopTime;
                                        List<byte> cdata = new List<byte>();
                                        int ind1 = 0;
                                        // Collects every DATA byte directly preceded by an ACK,
                                        // from i + 1 to the end of the group. Example group:
                                        // START, DATA 0xA1, ACK, DATA 0x55, ACK, DATA 0x66, NCK,
                                        // STOP gives bytes 0x55 and 0x66.
                                        for (int j = i + 1; j < masgs.Count; j++)
                                        {
                                            if (masgs[j].txnType == TxnType.DATA && masgs[j - 1].txnType == TxnType.ACK)
                                            {
                                                cdata.Add(masgs[j].DatarAdd);
                                            }
                                                pktIMsg.txnType = TxnType.ACK;
                                                ind1 = j;
                                        }
                                        // ind1 is the last index of the group, so after the loop's
                                        // increment processing resumes at the second-to-last
                                        // entry. The NCK and the STOP are then emitted separately.
                                        i = ind1 - 2;

                                        pktIMsg.Coltiondata = cdata.ToArray();
                                    }
                                    else if (pktIMsg.txnOper == TxnOperation.Write && masgs[EventRegistry].txnType == TxnType.STOP)
                                    {
                                        pktIMsg.dStopTime = masgs[EventRegistry - 1].dStopTime;
                                        List<byte> cdata = new List<byte>();
                                        int ind2 = 0;
                                        for (int j = (i + 1); j < masgs.Count; j++)
                                        {
                                            if (masgs[j].txnType == TxnType.DATA && masgs[j - 1].txnType == TxnType.ACK)
                                            {
                                                cdata.Add(masgs[j].DatarAdd);
                                            }
                                                pktIMsg.txnType = TxnType.ACK;
                                                ind2 = j;
                                            
                                        }
                                        // In the example group START, DATA 0xA0, ACK, DATA 0x10,
                                        // ACK, DATA 0x20, ACK, STOP, the packet collects 0x10 and
                                        // 0x20. ind2 is 7, i becomes 6, and the next pass emits
                                        // the STOP on its own.
                                        i = ind2 - 1;

                                        pktIMsg.Coltiondata = cdata.ToArray();
                                    }
                                    else
                                    {
                                        // Reached for an operation of NONE, or a read not ending
                                        // in NCK: the DATA becomes a single entry with its own
                                        // values.
                                        pktIMsg.dStopTime = masgs[i].dStopTime;
                                        pktIMsg.txnType = masgs[i].txnType;
                                        pktIMsg.DatarAdd = masgs[i].DatarAdd;
                                    }
                                }
                                else
                                {
                                    pktIMsg.dStopTime = masgs[i].dStopTime;

                                    pktIMsg.txnType = masgs[i].txnType;
                                    pktIMsg.DatarAdd = masgs[i].DatarAdd;
                                }



                            }
                        }


                        // Every non-HPD entry adds an output. Entries of another type, such as
                        // NULL, add a PktIMsg left at its defaults, and MsgIndxCtr still advances.
                        if (masgs[i].txnType != TxnType.HPD)
                        {

                            pktIMsgs.Add(pktIMsg);
                            MsgIndxCtr++;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG_FILE_LOGGER, MethodBase.GetCurrentMethod().Name + ex);            
            }
        }


        /// <summary>
        /// Yields lazily, so the list is read only while the result is being enumerated. It returns
        /// GlobalPktIndex values (input record numbers), not list positions, for START entries or,
        /// when StartIndex is false, STOP entries.
        /// </summary>
        public static IEnumerable<int> FindIndexDetails(List<HDMIMsg> data, bool StartIndex = true)
        {
            foreach (var item in data)
            {
                if (StartIndex)
                {
                    if (item.txnType == TxnType.START)
                    {
                        yield return item.GlobalPktIndex;
                    }
                }
                else
                {
                    if (item.txnType == TxnType.STOP)
                    {
                        yield return item.GlobalPktIndex;

                    }
                }
            }
        }

        /// <summary>
        /// Forces the enumeration immediately, so the returned list does not change if rawbytes
        /// changes later.
        /// </summary>
        public List<int> GetIndexDetails(List<HDMIMsg> rawbytes, bool StartIndex = true)
        {
            var dataIndex = FindIndexDetails(rawbytes, StartIndex);
            return dataIndex.ToList();


        }
    }
    /// <summary>
    /// One decoded output entry in pktIMsgs: a bus step, a read or write packet with collected
    /// bytes, or an HPD event.
    /// </summary>
    public class PktIMsg : iMsg
    {
        private string msgDesc = "";
        private MsgCategory msgCat = MsgCategory.UNKNOWN;
        public int iPktInd
        {
            get
            {
                return ipktindex;
            }
            set
            {
                ipktindex = value;
            }
        }
        public double dStartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public double dStopTime
        {
            get { return stopTime; }
            set { stopTime = value; }
        }
        public long dStartTick { get { return startTick; } set { startTick = value; } }
        public long dStopTick { get { return stopTick; } set { stopTick = value; } }
        public int Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        public TxnOperation txnOper
        {
            get
            {
                return txnOperation;
            }
            set
            {
                txnOperation = value;
            }
        }
        /// <summary>
        /// The backing field shares its name with the enum type. C# resolves TxnType.NULL in its
        /// initialiser to the enum member.
        /// </summary>
        public TxnType txnType
        {
            get
            {
                return TxnType;
            }
            set
            {
                TxnType = value;
            }
        }
        public byte DatarAdd
        {
            get
            {
                return _dataAdd;
            }
            set
            {
                _dataAdd = value;
            }
        }
        /// <summary>
        /// Set only for read and write packets. It is null for single-step entries, and
        /// GetPayloadData uses that to choose between printing this array and printing DatarAdd.
        /// </summary>
        public byte[] Coltiondata
        {
            get
            {
                return _coltiondata;
            }
            set
            {
                _coltiondata = value;
            }
        }
        public MsgType msgType
        {
            get
            {
                return msgTyp;
            }
            set
            {
                msgTyp = value;
            }
        }
        public Dictionary<int, byte> DmaData
        {
            get 
            {
                return _dmaData;
            }
            set
            {
                _dmaData = value;
            }
        }
       
        public string MsgDesc
        {
            get
            {
                return msgDesc;
            }
            set
            {
                msgDesc = value;
            }
        }
        public MsgCategory msgCategory
        {
            get
            {
                return msgCat;
            }
            set
            {
                msgCat = value;
            }
        }
        private int ipktindex = 0;
        private long startTick = 0, stopTick = 0;
        private double startTime = 0, stopTime = 0;
        private int _address = 0;
        private TxnOperation txnOperation = TxnOperation.NONE;
        private MsgType msgTyp = MsgType.NONE;
        private TxnType TxnType = TxnType.NULL;
        private byte _dataAdd = 0;
        private byte[] _coltiondata = null;
        /// <summary>
        /// Public alongside the DmaData property, and starts as an empty dictionary created in the
        /// constructor.
        /// </summary>
        public Dictionary<int, byte> _dmaData = null;
        public PktIMsg()
        {
            _dmaData = new Dictionary<int, byte>();
        }
        /// <summary>
        /// Returns a single space for NONE, so a display column is never empty; otherwise returns
        /// the enum name, "Read" or "Write".
        /// </summary>
        public string GetTranOperation()
        {
            string ret = string.Empty;
            if (txnOper == TxnOperation.NONE)
            {
                ret = " ";
            }
            else
            {
                ret = txnOper.ToString();
            }
            return ret;
        }
        /// <summary>
        /// HPD entries show the msgType name. Packets show each collected byte as two-digit
        /// uppercase hex with a trailing dash, so 0x10 and 0x20 give "0x10-0x20-". An empty array
        /// gives "". Single-step entries show DatarAdd, for example "0xA0".
        /// </summary>
        public string GetPayloadData()
        {
            string value = "";

            

            if (txnType == TxnType.HPD)
            {

                value = msgType.ToString();
            }
            else
            {

                if (Coltiondata != null)
                {
                    for (int i = 0; i < Coltiondata.Length; i++)
                    {
                        value += "0x" + Coltiondata[i].ToString("X").PadLeft(2, '0') + "-";

                    }
                }
                else
                {
                    value += "0x" + DatarAdd.ToString("X").PadLeft(2, '0');
                }

            }


            return value;
        }
    }

    /// <summary>
    /// One decoded input record, holding timing, transaction step, data byte and the flag that
    /// marks HPD events for GetPaketData.
    /// </summary>
    public class HDMIMsg : iMsg
    {
        public byte[] _reserved;
        private double startTime = 0, stopTime = 0;
        private long startTick = 0, stopTick = 0;
        private int globalpktindex=0;
        private string msgDesc = "";
        private int imsgind = 0;
        private double _dStartheaderTime = 0;
        /// <summary>
        /// Shares its name with its enum type, as in PktIMsg.
        /// </summary>
        private TxnType TxnType = TxnType.NULL;
        private MsgCategory msgCat = MsgCategory.UNKNOWN;
        private byte _Checksum = 0;
        private byte _datarAdd = 0;
        private int _subtestCaseMsgInd = 0;
        private MsgType msgTyp = MsgType.NONE;
        private bool isAssertion = false;

        public double dStartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public double dStopTime
        {
            get { return stopTime; }
            set { stopTime = value; }
        }
        public long dStartTick { get { return startTick; }  set { startTick = value; } }
        public long dStopTick { get { return stopTick; } set { stopTick = value; } }
        public int GlobalPktIndex
        {
            get
            {
                return globalpktindex;
            }
            set
            {
                globalpktindex = value;
            }
        }
        public string MsgDesc
        {
            get
            {
                return msgDesc;
            }
            set
            {
                msgDesc = value;
            }
        }
        public int iMsgInd
        {
            get
            {
                return imsgind;
            }
            set
            {
                imsgind = value;
            }
        }
        public double dStartheaderTime
        {
            get
            {
                return _dStartheaderTime;
            }
            set
            {
                _dStartheaderTime = value;
            }
        }
        public byte Checksum
        {
            get
            {
                return _Checksum;
            }
            set
            {
                _Checksum = value;
            }
        }

        public byte DatarAdd
        {
            get
            {
                return _datarAdd;
            }
            set 
            {
                _datarAdd = value;
            }
        }
        public byte[] Reserved
        {
            get
            {
                return _reserved;
            }
            set
            {
                _reserved = value;
            }
        }
        public int iSubtestmsgind
        {
            get
            {
                return _subtestCaseMsgInd;
            }
            set
            {
                _subtestCaseMsgInd = value;
            }
        }
        public MsgCategory msgCategory
        {
            get
            {
                return msgCat;
            }
            set
            {
                msgCat = value;
            }
        }
        public MsgType msgType
        {
            get
            {
                return msgTyp;
            }
            set
            {
                msgTyp = value;
            }
        }
        public TxnType txnType
        {
            get
            {
                return TxnType;
            }
            set
            {
                TxnType = value;
            }
        }
        public bool isAssertionMessage
        {
            get
            {
                return isAssertion;
            }
            set
            {
                isAssertion = value;
            }
        }
    }

    /// <summary>
    /// A plain property holder for times, ticks, type, category and description; this file never
    /// creates one.
    /// </summary>
    public class DPAUXMsg : iMsg
    {
        private double startTime = 0, stopTime = 0;
        private MsgCategory msgCat = MsgCategory.UNKNOWN;
        private MsgType msgTyp = MsgType.NONE;
        private long startTick = 0, stopTick = 0;
        private string msgDes = "";
        public double dStartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
            }
        }
        public double dStopTime
        {
            get
            {
                return stopTime;
            }
            set
            {
                stopTime = value;
            }
        }
        public MsgCategory msgCategory
        {
            get
            {
                return msgCat;
            }
            set
            {
                msgCat = value;
            }
        }
        public MsgType msgType
        {
            get
            {
                return msgTyp;
            }
            set
            {
                msgTyp = value;
            }
        }
        public long dStartTick
        {
            get
            {
                return startTick;
            }
            set
            {
                startTick= value;
            }
        }
        public long dStopTick
        {
            get
            {
                return stopTick;
            }
            set
            {
                stopTick = value;
            }
        }
        public string MsgDesc
        {
            get
            {
                return msgDes;
            }
            set
            {
                msgDes = value;
            }
        }
    }
}
