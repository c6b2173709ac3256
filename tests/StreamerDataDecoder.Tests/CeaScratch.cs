using Brivatra.Core.ConnectionManager.Extracted;
using HDMIProtocolDecode;
using Xunit;
using Xunit.Abstractions;
namespace StreamerDataDecoder.Tests
{
    public class CeaScratch
    {
        private readonly ITestOutputHelper o;
        public CeaScratch(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Dump()
        {
            TestHost.Ensure();
            var edid = RegisterDecodeTests.BaseBlock(1);
            edid.AddRange(RegisterDecodeTests.CeaBlock());
            var raw = EthernetRead.DataHandle.Instance.DPAUXDataSnk;
            raw.RawDataEDID.Clear();
            raw.AddDataToDPSinkRegisterEDID(0, 256, edid, false);
            new HDMIExerciser.CeaBlockImplementation().GenerateMetaData(false);
            o.WriteLine(File.ReadAllText(AppFrameWork.FilePathConfig.EDIDCEAMetaData));
            var dec = new DPSinkRegisterDecodedData();
            var engine = new DPSinkRegisterDecodeEngine(raw, dec);
            engine.DecodeandUpdateEDIDRegData(0);
            foreach (var m in dec.EDIDCEADecData.MainElements)
            {
                o.WriteLine($"{m.Addr:X} {m.StAddr:X}-{m.EndAddr:X} {m.MainFldName} [{string.Join(" ", m.PldData.Select(b => b.ToString("X2")))}]");
                foreach (var s in m.PldSubElements) o.WriteLine($"    {s.SubFldDispName} v={s.Value} {s.BitRangeDesc} st={s.StBit} end={s.EndBit} [{string.Join(" ", s.PldData.Select(b => b.ToString("X2")))}]");
            }
        }
    }
}
