using AppFrameWork;
using NorveVo.ModifyCaptureFile;
using SelvaDex;
using Xunit;

namespace NorveVo.Tests
{
    /// <summary>The C2 live sniffer copies the host's real-time data into a DataStore, saves and reloads it.</summary>
    public class C2SnifferTests
    {
        [Fact]
        public void LiveDataIsCopiedSavedAndReloaded()
        {
            Host host = TestHost.Create();
            // one LSADC chunk of channel 2 (4 samples) and one CC-line packet, as the device layer fills them
            var chunk = new RTDataChunk(ts: 1000, ticksPerSample: 4000);
            chunk.AddChannel(2, 100, 50);
            chunk.ChannelInfo[2].AddPoint(200);
            chunk.ChannelInfo[2].AddPoint(300);
            chunk.ChannelInfo[2].AddPoint(400);
            host.RTDataManager.RTDataStore.Add(chunk);
            host.RTDataManager.RTCCLinePktStore.Add(new CClinePktData(7, 500, 800, 0, false, "Accept", "Accept", "SOP", new List<string>(), "DFP", "Source", ""));
            // the CC-line capture files the trace carries
            var writer = new WritePacketDatatoFile_UT();
            WritePacketDatatoFile_UT.Resetpreviousdata();
            writer.DeletFilesifExits();
            List<byte> raw = PdBits.CapturePacket(PdBits.Message(PdBits.Header(3, true, true, 1, 0), new uint[0]), false, 5_000, 8_000);
            var pkt = new PDMessageStSpCwInd(raw.Count - 31);
            pkt.Rawdatalst.AddRange(raw);
            writer.CClineFiledata.Add(pkt);
            writer.WriteEnddatatoFile();

            var sniffer = new C2SnifferNew(new List<LSADCChannel>());
            for (int i = 0; i < 100 && sniffer.GetDataStoreHandle.PacketData.Count == 0; i++)
                Thread.Sleep(20);
            Thread.Sleep(100);

            Assert.Contains(2, sniffer.GetDataStoreHandle.GetChannelData);
            Assert.True(sniffer.GetDataStoreHandle.PacketData.ContainsKey(7));

            string dir = Path.Combine(host.AppDataFolder, "Traces");
            Assert.True(sniffer.SaveTrace(dir, "capture"));
            Assert.True(File.Exists(Path.Combine(dir, "capture.grltrace")));

            var reloaded = new C2SnifferNew(new List<LSADCChannel>());
            reloaded.ForceStop = true;
            reloaded.ReloadSavedTrace(Path.Combine(dir, "capture.grltrace"));
            reloaded.ReadCClinedatefromFile(0);

            List<PDMessage> msgs = reloaded.CClinepacketread.DecodeEngine.m_MsgList;
            Assert.Single(msgs);
            Assert.Equal(MsgType.Accept, msgs[0].msgType);
        }
    }
}
