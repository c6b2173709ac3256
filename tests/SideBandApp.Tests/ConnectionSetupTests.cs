using AppFrameWork;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Pages;
using Xunit;

namespace SideBandApp.Tests
{
    /// <summary>The ConnectionSetup page (route "/") against the tester stand-in on TESTER_IP (SideBandApp.runsettings: 127.0.0.8).</summary>
    [Collection("Tester")]
    public class ConnectionSetupTests : IDisposable
    {
        private readonly BunitContext ctx = new BunitContext();

        public ConnectionSetupTests(TesterFixture fixture)
        {
            fixture.Tester.SerialNumber = "SB-TEST-0816";
            fixture.Tester.FirmwareVersion = "9.8.7.6";
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            // Unlike NewAnalyzerContext, no BrowserService or host environment is registered.
            foreach (Type singleton in new[] { typeof(BaseModal), typeof(ExerciserModal), typeof(AnalyzerModal), typeof(ApexPlotModal), typeof(ConnectionModal), typeof(CCPacket), typeof(SpinnerService) })
                ctx.Services.AddSingleton(singleton);
            ctx.Services.AddSingleton<IToastService, ToastService>();
        }

        public void Dispose() => ctx.Dispose();

        [Fact]
        public void Connect_ShowsTheTestersFirmwareAndSerial_AndKeepsTheAddressInTheHistory()
        {
            IRenderedComponent<ConnectionSetup> page = ctx.Render<ConnectionSetup>();

            page.FindAll("button").Single(b => b.TextContent == "Connect").Click();

            page.WaitForAssertion(() =>
            {
                string[] status = page.FindAll("input[readonly]").Select(i => i.GetAttribute("value")).ToArray();
                // The read-only fields run status, firmware, serial.
                Assert.Equal(new[] { "Connected", "9.8.7.6", "SB-TEST-0816" }, status.Take(3));
            }, TimeSpan.FromSeconds(20));
            List<string> history = FWAppObj.FWHost.PropertyBag.GetPropertyValue(PropertyItem.RecentIPs);
            // The connected address becomes first in RecentIPs and also the current IPAddress.
            Assert.Equal("192.168.255.1", history[0]);
            Assert.Equal("192.168.255.1", (string)FWAppObj.FWHost.PropertyBag.GetPropertyValue(PropertyItem.IPAddress));
        }
    }
}
