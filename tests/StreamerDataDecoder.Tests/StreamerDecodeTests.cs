/*
 * Writes synthetic Streamer capture streams as hex text files, runs SRDecoder over them offline
 * and checks each stage. The stages are the transactions and packets framed from the stream, the
 * sideband packets with their decoded fields, and the AMS grouping built from them. Results land
 * in the static SRDecoderHelper.PktDataMang, so each decode resets that shared state first.
 * Further tests cover paging AUX packets by global index, the timestamp text format, and a stream
 * that ends before a transaction's declared length.
 */
using HDMIProtocolDecode;
using HDMIProtocolDecode.StreamerDataDecoder;
using HDMIProtocolDecode.StreamerDataDecoder.SRDataModels;
using Xunit;

namespace StreamerDataDecoder.Tests
{
    /// <summary>
    /// Streamer (SR/USB4) capture file -> transactions, packets, decoded sideband transactions and their AMS.
    /// </summary>
    public class StreamerDecodeTests
    {
        // ENHANCED packet: [0..1] size in dwords, [2..3] error/preamble, [4..11] start, [12..15] duration, message (CC: error [16..19], message from 20).
        private static List<byte> Packet(ulong start, uint duration, params byte[] message)
        {
            // Four placeholder bytes stand in for the size and error/preamble fields; the size is
            // filled in below.
            var pkt = new List<byte>(new byte[4]);
            pkt.AddRange(BitConverter.GetBytes(start));
            pkt.AddRange(BitConverter.GetBytes(duration));
            pkt.AddRange(message);
            while (pkt.Count % 4 != 0) pkt.Add(0);
            // Only the low byte of the size is set, so this helper holds only for packets up to
            // 255 dwords. For example, an 8-byte message gives 4 + 8 + 4 + 8 = 24 bytes, a size of
            // 6.
            pkt[0] = (byte)(pkt.Count / 4);
            return pkt;
        }

        // Transaction: preamble of 0xFF, code word (first byte = packet type), u16 valid dword count, u16 packet/byte count, payload.
        private static List<byte> Transaction(int preamble, byte pktType, ushort countAt5, List<byte> payload, ushort? dwords = null)
        {
            var t = Enumerable.Repeat((byte)0xFF, preamble).ToList();
            t.AddRange(new byte[] { pktType, 0x00, 0x00 });
            // The dword count defaults to the payload length divided by 4, but a caller can
            // override it to declare more data than actually follows.
            t.AddRange(BitConverter.GetBytes(dwords ?? (ushort)(payload.Count / 4)));
            // The callers pass the packet count for SBU and CC transactions and the payload byte
            // count for the simple transaction.
            t.AddRange(BitConverter.GetBytes(countAt5));
            t.AddRange(payload);
            return t;
        }

        // Writes the stream as the text file of hex bytes SRFileStream reads and decodes it offline as the application does.
        private static SRDecoder DecodeFile(List<byte> stream)
        {
            TestHost.Ensure();
            // PktDataMang and the packet counters are static, so they are reset here to keep one
            // decode's results out of the next.
            SRDecoderHelper.PktDataMang = new PacketDataManager();
            SRDecoderHelper.SBUPacketCnt = SRDecoderHelper.CCPacketCnt = 0;
            string file = Path.Combine(Path.GetTempPath(), "sr_stream_" + Guid.NewGuid().ToString("N") + ".txt");
            // Writes sixteen bytes per line, each as two uppercase hex digits, separated by
            // spaces.
            File.WriteAllLines(file, stream.Chunk(16).Select(line => string.Join(" ", line.Select(b => b.ToString("X2")))));
            var decoder = new SRDecoder(new SRFileStream(file), true);
            // Polls for up to 100 x 50 ms = 5 s; on a timeout the caller's DecodeCompleted
            // assertion fails instead of the test hanging.
            for (int i = 0; i < 100 && !decoder.DecodeCompleted; i++) Thread.Sleep(50);
            File.Delete(file);
            return decoder;
        }

        [Fact]
        public void StreamerFile_DecodesTransactionsPacketsSidebandFieldsAndAms()
        {
            // USB4 sideband transactions (DLE STX ... CRC DLE ETX): AT read of register 12 (Link Configuration, 4 bytes),
            // AT write of register 13, Broadcast RT (USB4, RS-FEC, lanes 0/1, Gen 2)
            var sb = new List<byte>();
            // The sideband bytes 0x01, 0x0C, 0x04 are expected to decode as register 0xC with
            // length 0x4.
            sb.AddRange(Packet(1000, 80, 0xFE, 0x01, 0x0C, 0x04, 0x12, 0x34, 0xFE, 0x40));
            // Differs from the read in register 0x0D and in length byte 0x84, which has its top
            // bit set; the test expects this packet decoded as a write.
            sb.AddRange(Packet(2000, 80, 0xFE, 0x01, 0x0D, 0x84, 0x56, 0x78, 0xFE, 0x40));
            sb.AddRange(Packet(3000, 80, 0xFE, 0x61, 0x03, 0x07, 0x9A, 0xBC, 0xFE, 0x40));
            // The four zero bytes fill the CC error field, so the decoded message starts at 0xA1.
            var cc = Packet(4000, 500, 0x00, 0x00, 0x00, 0x00, 0xA1, 0x61, 0x2C, 0x91);
            var simplePayload = new List<byte>(new byte[32]);
            // Index 2 of the 32-byte metadata block is read as LinkInfo, and the four bytes
            // appended after the block become the packet message.
            simplePayload[2] = 0x05;        // LinkInfo
            simplePayload.AddRange(new byte[] { 0x11, 0x22, 0x33, 0x44 });

            var stream = new List<byte>();
            stream.AddRange(Transaction(9, (byte)USB4PacketType.SBU, 3, sb));
            stream.AddRange(Transaction(9, (byte)USB4PacketType.CC, 1, cc));
            // Packet type 0 with a byte count of 36, which gives 36 / 4 = 9 dwords.
            stream.AddRange(Transaction(5, 0, (ushort)simplePayload.Count, simplePayload));
            SRDecoder decoder = DecodeFile(stream);

            Assert.True(decoder.DecodeCompleted);
            SRTransaction[] trans = decoder.SRTransactionsQueue.ToArray();
            Assert.Equal(3, trans.Length);
            Assert.Equal(3, trans[0].SRPackets.Count);
            Assert.Empty(trans[0].ErrorList);
            Assert.Equal(new byte[] { 0xFE, 0x01, 0x0C, 0x04, 0x12, 0x34, 0xFE, 0x40 }, trans[0].SRPackets[0].Message);
            Assert.Equal(2000UL, trans[0].SRPackets[1].StartTime);
            // The CC error bytes are kept out of Message.
            Assert.Equal(new byte[] { 0xA1, 0x61, 0x2C, 0x91 }, trans[1].SRPackets[0].Message);
            Assert.Equal(500U, trans[1].SRPackets[0].Duration);
            Assert.Equal(5, trans[2].LinkInfo);
            Assert.Equal(32, trans[2].SRPackets[0].MLMetaData.Count);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44 }, trans[2].SRPackets[0].Message);

            List<PacketInfo> sbPkts = SRDecoderHelper.PktDataMang.PktList_SB;
            Assert.Equal(new[] { SBTransType.ATTransaction, SBTransType.ATTransaction, SBTransType.BroadcastRTTransaction }, sbPkts.Select(p => p.TransType).ToArray());
            Assert.Equal(SBTransSubType.Read_Command, sbPkts[0].TransSubType);
            Assert.Equal(SBTransSubType.Write_Command, sbPkts[1].TransSubType);
            Assert.Contains(sbPkts[0].FieldsList, f => f.MsgDesc == "REG: 0xC Link Configuration");
            Assert.Contains(sbPkts[0].FieldsList, f => f.MsgDesc == "LEN: 0x4 Data length in bytes");
            Assert.Contains(sbPkts[2].FieldsList, f => f.MsgDesc == "Selected Gen: 0x1 Gen 2");

            List<SB_AMSInfo> ams = SRDecoderHelper.PktDataMang.TransList_SB;
            // Three sideband packets give two AMS: the AT read and write join into one, and the
            // Broadcast RT forms its own.
            Assert.Equal(2, ams.Count);
            Assert.Equal(SB_AMSNameEnum.AT, ams[0].AmsType);
            Assert.Equal(1000UL, ams[0].StartTime);
            // An AMS spans from its first packet's start time to its last packet's start time,
            // here 1000 and 2000.
            Assert.Equal(2000UL, ams[0].StopTime);
            Assert.Equal(SB_AMSNameEnum.BroadcastRT, ams[1].AmsType);
            // AMS names are numbered, so the second one is AMS2.
            Assert.Equal("AMS2", ams[1].AmsName);
        }

        [Fact]
        public void StreamerFile_StartingWithASinglePacketAms_ClosesItAtThatPacket()
        {
            // Broadcast RT, then AT read of register 12
            var sb = new List<byte>();
            sb.AddRange(Packet(1000, 80, 0xFE, 0x61, 0x03, 0x07, 0x9A, 0xBC, 0xFE, 0x40));
            sb.AddRange(Packet(2000, 80, 0xFE, 0x01, 0x0C, 0x04, 0x12, 0x34, 0xFE, 0x40));
            SRDecoder decoder = DecodeFile(Transaction(9, (byte)USB4PacketType.SBU, 2, sb));

            Assert.True(decoder.DecodeCompleted);
            List<SB_AMSInfo> ams = SRDecoderHelper.PktDataMang.TransList_SB;
            Assert.Equal(new[] { SB_AMSNameEnum.BroadcastRT, SB_AMSNameEnum.AT }, ams.Select(a => a.AmsType).ToArray());
            // A single-packet AMS at the head of the list starts and stops at that packet's time,
            // 1000, with start index 0 and stop index 1.
            Assert.Equal((1000UL, 1000UL, 0, 1), (ams[0].StartTime, ams[0].StopTime, ams[0].StartIndex, ams[0].StopIndex));
        }

        [Fact]
        public void AuxPackets_FetchedFromAGlobalIndex_StartThere_AndTheLastPageIsShort()
        {
            TestHost.Ensure();
            var mgr = new PacketDataManager();
            for (int i = 10; i < 15; i++)
            {
                var pkt = new DPAuxDecoder.Models.DPAuxPacket();
                // Global indexes 10 to 14 sit at list positions 0 to 4.
                pkt.PktInd.GlobalIndex = i;
                mgr.PktList_AUX.Add(pkt);
            }
            // The first argument is a global index, not a list position: 12 starts at position 2,
            // and two packets are taken from there.
            Assert.Equal(new[] { 12, 13 }, mgr.fetchAuxPacketInfoFromList(12, 2).Select(p => p.PktInd.GlobalIndex));
            // Asking for 100 packets from index 13 returns only the two that remain, without an
            // error.
            Assert.Equal(new[] { 13, 14 }, mgr.fetchAuxPacketInfoFromList(13, 100).Select(p => p.PktInd.GlobalIndex));
        }

        [Fact]
        public void Timestamp_IsShownAsSecondsMsUsNs()
        {
            // 1.5 splits into 1 s and 500 ms with zero microseconds and nanoseconds; each part
            // after the first is padded to three digits.
            Assert.Equal("1:500:000:000", SRDecoderHelper.GetTimeFormattedText_ms_us_ns(1.5));
            // 1.05 gives 50 ms, which is shown as 050.
            Assert.Equal("1:050:000:000", SRDecoderHelper.GetTimeFormattedText_ms_us_ns(1.05));
        }

        [Fact]
        public void StreamerFile_EndingInAShortTransaction_ReportsItWithTheByteCountError()
        {
            var stream = Transaction(9, (byte)USB4PacketType.SBU, 1, Packet(1000, 80, 0xFE, 0x01, 0x0C, 0x04, 0x12, 0x34, 0xFE, 0x40));
            // The second transaction declares 10 dwords, but its packet is 4 + 8 + 4 + 2 = 18
            // bytes padded to 20, only 5 dwords, so the stream ends early.
            stream.AddRange(Transaction(9, (byte)USB4PacketType.SBU, 2, Packet(2000, 80, 0xFE, 0x01), dwords: 10));

            SRDecoder decoder = DecodeFile(stream);

            Assert.True(decoder.DecodeCompleted);
            SRTransaction[] trans = decoder.SRTransactionsQueue.ToArray();
            Assert.Equal(2, trans.Length);
            Assert.Single(trans[0].SRPackets);
            // The short transaction is still reported, with no packets and a single
            // InvalidRawDataCount error.
            Assert.Empty(trans[1].SRPackets);
            Assert.Equal(ErrorType.InvalidRawDataCount, Assert.Single(trans[1].ErrorList).errType);
            // Only the packet from the complete first transaction reaches the sideband list.
            Assert.Single(SRDecoderHelper.PktDataMang.PktList_SB);
        }
    }
}
