extern alias standin;
using AppFrameWork;
using Brivatra.AppController;
using Xunit;
using standin::TesterStandIn;

namespace SideBandApp.Tests
{
    /// <summary>One tester stand-in on TESTER_IP (SideBandApp.runsettings: 127.0.0.8) for every test class of this project, which run one after another.</summary>
    public sealed class TesterFixture : IDisposable
    {
        public Tester Tester { get; } = new Tester();
        public TesterServer Server { get; }
        public C2Link C2 { get; }

        public TesterFixture()
        {
            if (Environment.GetEnvironmentVariable("TESTER_IP") == null)
                Environment.SetEnvironmentVariable("TESTER_IP", "127.0.0.8");
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "SideBandApp.Tests." + Environment.ProcessId));
            Server = new TesterServer(Tester);
            Server.Start(announce: false);
            C2 = C2Link.Start(Server.Address);
        }

        /// <summary>Connects the app's engine to the stand-in (the product's default address; TESTER_IP points it here) in an HDMI tester role.</summary>
        public static void ConnectHdmi(OperationModeSelection role)
        {
            AppController.SetIpAddress("192.168.255.1");
            Assert.True(AppController.ConnectDMA());
            FWAppObj.FWHost.ProtocolName = ProtocolName.HDMI;
            FWAppObj.FWHost.IsHdmiCableEnabled = role == OperationModeSelection.CableTesting;
            FWAppObj.FWHost.IsHdmiSrcEnabled = role == OperationModeSelection.Source;
            FWAppObj.FWHost.IsHdmiSinkEnabled = role == OperationModeSelection.Sink;
            FWAppObj.FWHost.OperationModeSelect = role;
            AppController.objEthExecEngine.SrcsinkChange();
        }

        public void Dispose()
        {
            C2.Dispose();
            Server.Dispose();
        }
    }

    [CollectionDefinition("Tester", DisableParallelization = true)]
    public class TesterCollection : ICollectionFixture<TesterFixture> { }
}
