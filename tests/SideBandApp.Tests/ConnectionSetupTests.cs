extern alias standin;
using AppFrameWork;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Pages;
using Xunit;
using standin::TesterStandIn;

namespace SideBandApp.Tests
{
    [CollectionDefinition("Tester", DisableParallelization = true)]
    public class TesterCollection { }

    /// <summary>J32: the ConnectionSetup page (route "/") against the tester stand-in on TESTER_IP (SideBandApp.runsettings: 127.0.0.8).</summary>
    [Collection("Tester")]
    public class ConnectionSetupTests : IDisposable
    {
        private readonly Tester tester = new Tester { SerialNumber = "SB-TEST-0816", FirmwareVersion = "9.8.7.6" };
        private readonly TesterServer server;
        private readonly BunitContext ctx = new BunitContext();

        static ConnectionSetupTests()
        {
            if (Environment.GetEnvironmentVariable("TESTER_IP") == null)
                Environment.SetEnvironmentVariable("TESTER_IP", "127.0.0.8");
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "SideBandApp.Tests." + Environment.ProcessId));
        }

        public ConnectionSetupTests()
        {
            server = new TesterServer(tester);
            server.Start(announce: false);
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            foreach (Type singleton in new[] { typeof(BaseModal), typeof(ExerciserModal), typeof(AnalyzerModal), typeof(ApexPlotModal), typeof(ConnectionModal), typeof(CCPacket), typeof(SpinnerService) })
                ctx.Services.AddSingleton(singleton);
            ctx.Services.AddSingleton<IToastService, ToastService>();
        }

        public void Dispose()
        {
            ctx.Dispose();
            server.Dispose();
        }

        [Fact]
        public void Connect_ShowsTheTestersFirmwareAndSerial_AndKeepsTheAddressInTheHistory()
        {
            IRenderedComponent<ConnectionSetup> page = ctx.Render<ConnectionSetup>();

            page.FindAll("button").Single(b => b.TextContent == "Connect").Click();

            page.WaitForAssertion(() =>
            {
                string[] status = page.FindAll("input[readonly]").Select(i => i.GetAttribute("value")).ToArray();
                Assert.Equal(new[] { "Connected", "9.8.7.6", "SB-TEST-0816" }, status.Take(3));
            }, TimeSpan.FromSeconds(20));
            List<string> history = FWAppObj.FWHost.PropertyBag.GetPropertyValue(PropertyItem.RecentIPs);
            Assert.Equal("192.168.255.1", history[0]);
            Assert.Equal("192.168.255.1", (string)FWAppObj.FWHost.PropertyBag.GetPropertyValue(PropertyItem.IPAddress));
        }
    }
}
