extern alias standin;
using AppFrameWork;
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

        public void Dispose()
        {
            C2.Dispose();
            Server.Dispose();
        }
    }

    [CollectionDefinition("Tester", DisableParallelization = true)]
    public class TesterCollection : ICollectionFixture<TesterFixture> { }
}
