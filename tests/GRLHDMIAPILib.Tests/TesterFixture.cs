extern alias standin;
using AppFrameWork;
using LanriNex.BRIVATRA_API_Lib;
using standin::TesterStandIn;
using Xunit;

namespace GRLHDMIAPILib.Tests
{
    [CollectionDefinition("Tester", DisableParallelization = true)]
    public class TesterCollection { }

    /// <summary>
    /// Starts the tester stand-in on TESTER_IP (GRLHDMIAPILib.runsettings: 127.0.0.6) for each test and connects
    /// GRLEMAPI to it the way the API's users do (ConnectStatusChanged with the product's default address,
    /// which TESTER_IP overrides where the socket address is parsed).
    /// </summary>
    public abstract class TesterFixture : IDisposable
    {
        protected readonly Tester tester = new Tester();
        protected TesterServer server;

        static TesterFixture()
        {
            if (Environment.GetEnvironmentVariable("TESTER_IP") == null)
                Environment.SetEnvironmentVariable("TESTER_IP", "127.0.0.6");
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "GRLHDMIAPILib.Tests." + Environment.ProcessId));
        }

        protected GRLEMAPI Connect(bool announce = false)
        {
            server = new TesterServer(tester);
            server.Start(announce);
            GRLEMAPI api = new GRLEMAPI();
            Assert.True(api.ConnectStatusChanged());
            return api;
        }

        public void Dispose()
        {
            server?.Dispose();
        }

        protected static byte Checksum(IEnumerable<byte> block127) => (byte)(0x100 - block127.Sum(b => b) % 0x100);

        /// <summary>E-EDID 1.4 base block (header, extension count 1, checksum) and one CTA-861 block (revision 3) holding
        /// the given data blocks, DTD offset after them, checksum.</summary>
        protected static List<byte> BuildEdid(params byte[][] dataBlocks)
        {
            List<byte> edid = new List<byte>() { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x1E, 0x4C, 0x34, 0x12, 0x01, 0, 0, 0, 0x01, 0x22, 0x01, 0x04 };
            while (edid.Count < 126)
                edid.Add(0x00);
            edid.Add(0x01);
            edid.Add(Checksum(edid));
            List<byte> cta = new List<byte>() { 0x02, 0x03, 0x00, 0x70 };
            foreach (byte[] block in dataBlocks)
                cta.AddRange(block);
            cta[2] = (byte)cta.Count;
            while (cta.Count < 127)
                cta.Add(0x00);
            cta.Add(Checksum(cta));
            edid.AddRange(cta);
            return edid;
        }

        /// <summary>Video data block with the given VICs (tag 2).</summary>
        protected static byte[] VideoBlock(params byte[] vics) => new byte[] { (byte)(0x40 | vics.Length) }.Concat(vics).ToArray();
        /// <summary>HDMI 1.4b VSDB (OUI 00-0C-03, physical address 1.0.0.0, byte 6 = deep colour flags).</summary>
        protected static readonly byte[] Hdmi14Vsdb = { 0x66, 0x03, 0x0C, 0x00, 0x10, 0x00, 0x00 };
        /// <summary>HDMI Forum VSDB (OUI C4-5D-D8, version 1, Max_TMDS_Character_Rate 600 Mcsc, given byte 6 flags).</summary>
        protected static byte[] HfVsdb(byte flags) => new byte[] { 0x67, 0xD8, 0x5D, 0xC4, 0x01, 0x78, flags, 0x00 };
    }
}
