using AppFrameWork;
using NorveVo.ModifyCaptureFile;
using SelvaDex;
using Xunit;

namespace NorveVo.Tests
{
    /// <summary>CC-line packets written to mdata.gdat/pktdata.gpkt and read back decoded.</summary>
    public class CaptureFileTests
    {
        static PDMessageStSpCwInd Packet(List<int> bits, bool tester, ulong start, ulong stop, byte port)
        {
            List<byte> raw = PdBits.CapturePacket(bits, tester, start, stop);
            var pkt = new PDMessageStSpCwInd(raw.Count - 31) { iPortInd = port };
            pkt.Rawdatalst.AddRange(raw);
            return pkt;
        }

        [Fact]
        public void WrittenPacketsAreReadBackAndDecoded()
        {
            Host host = TestHost.Create();
            // Source_Capabilities from the DUT, GoodCRC from the tester, 1 ms later (ticks of 10 ns)
            var srcCap = Packet(PdBits.Message(PdBits.Header(1, true, true, 0, 1), new[] { (100u << 10) | 300u }), false, 100_000, 126_000, 1);
            var goodCrc = Packet(PdBits.Message(PdBits.Header(1, false, false, 0, 0), new uint[0]), true, 130_000, 134_000, 1);

            var writer = new WritePacketDatatoFile_UT();
            WritePacketDatatoFile_UT.Resetpreviousdata();
            writer.DeletFilesifExits();
            writer.CClineFiledata.Add(srcCap);
            writer.CClineFiledata.Add(goodCrc);
            writer.WriteEnddatatoFile();

            byte[] meta = File.ReadAllBytes(host.AppDataFolder + @"SignalFiles\mdata.gdat");
            Assert.Equal(20, meta.Length);
            Assert.Equal(1, BitConverter.ToInt32(meta, 0));                                   // offset + 1
            Assert.Equal(srcCap.iCodeWordIndex, BitConverter.ToInt16(meta, 4));
            Assert.Equal(srcCap.Rawdatalst.Count + 1, BitConverter.ToInt32(meta, 10));
            Assert.Equal(1, (meta[19] >> 6) & 3);                                              // port, bits 31:30
            Assert.Equal(srcCap.Rawdatalst.Concat(goodCrc.Rawdatalst).ToArray(), File.ReadAllBytes(host.AppDataFolder + @"SignalFiles\pktdata.gpkt"));

            var reader = new ReadPacketDatafromFile_UT();
            reader.ReadFile(0);

            Assert.Equal(2, reader.CClineMsglistCount);
            Assert.Equal(2, reader.decodedpktData.Count);
            Assert.Equal(srcCap.Rawdatalst, reader.decodedpktData[0].Rawdatalst);
            Assert.Equal(goodCrc.Rawdatalst, reader.decodedpktData[1].Rawdatalst);
            List<PDMessage> msgs = reader.DecodeEngine.m_MsgList;
            Assert.Equal(new[] { MsgType.SourceCap, MsgType.GoodCRC }, msgs.Select(m => m.msgType));
            Assert.False(msgs[0].IsTesterMsg);
            Assert.True(msgs[1].IsTesterMsg);
            Assert.Equal(1e-3, msgs[0].dStartTime, 9);
            Assert.Equal(1.26e-3, msgs[0].dStopTime, 9);
            Assert.Equal(2, reader.GetCCLineData_SignalMask().Count);
        }

        [Fact]
        public void EndWriteAfterAFlushAppendsOnlyTheNewPackets()
        {
            Host host = TestHost.Create();
            var accept = Packet(PdBits.Message(PdBits.Header(3, true, true, 1, 0), new uint[0]), false, 1_000, 2_000, 0);
            var goodCrc = Packet(PdBits.Message(PdBits.Header(1, false, false, 1, 0), new uint[0]), true, 3_000, 4_000, 0);

            var writer = new WritePacketDatatoFile_UT();
            WritePacketDatatoFile_UT.Resetpreviousdata();
            writer.DeletFilesifExits();
            writer.CClineFiledata.Add(accept);
            writer.FlushdatatoFile();
            writer.CClineFiledata.Add(goodCrc);
            writer.WriteEnddatatoFile();

            byte[] meta = File.ReadAllBytes(host.AppDataFolder + @"SignalFiles\mdata.gdat");
            Assert.Equal(20, meta.Length);
            Assert.Equal(accept.Rawdatalst.Count + 1, BitConverter.ToInt32(meta, 10));
            Assert.Equal(accept.Rawdatalst.Concat(goodCrc.Rawdatalst).ToArray(), File.ReadAllBytes(host.AppDataFolder + @"SignalFiles\pktdata.gpkt"));
        }

        [Fact]
        public void DpRowsAreNumberedInCaptureOrder()
        {
            TestHost.Create();
            var engine = new PDmessageDecodeEngine(0);
            List<int> Assertion(byte state) => new byte[] { 0x10, 0, 0, 0, 0, 0, 0, state }.SelectMany(b => Enumerable.Range(0, 8).Select(k => (b >> k) & 1)).ToList();
            // firmware assertion records (HPD removed, asserted) around a PD Accept: each kind is numbered among its own rows
            foreach (List<int> bits in new[] { Assertion(0x02), PdBits.Message(PdBits.Header(3, true, true, 1, 0), new uint[0]), Assertion(0x03) })
            {
                engine.DecodeCClineInfo(Packet(bits, false, 1_000, 2_000, 0), out bool ok);
                Assert.True(ok);
            }
            Assert.Equal(new[] { 1, 1, 2 }, engine.GetCCLineData_SignalMask().Select(m => m.GlobalIndex));
            Assert.Equal(MsgType.Accept, engine.m_MsgList.Single().msgType);
        }
    }
}
