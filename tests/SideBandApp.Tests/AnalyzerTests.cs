extern alias standin;
using AppFrameWork;
using Brivatra.AppController;
using Bunit;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Pages;
using Xunit;
using standin::TesterStandIn;

namespace SideBandApp.Tests
{
    /// <summary>The Analyzer page's start/stop capture and live HDMI packet table, against the stand-in on TESTER_IP.</summary>
    [Collection("Tester")]
    public class AnalyzerTests : IDisposable
    {
        private readonly Tester tester;
        private readonly BunitContext ctx = NewAnalyzerContext();

        /// <summary>
        /// Just enough host environment for the page: temp-folder paths and empty file providers.
        /// </summary>
        private sealed class WebHostEnvironment : IWebHostEnvironment
        {
            public string WebRootPath { get; set; } = Path.GetTempPath();
            public IFileProvider WebRootFileProvider { get; set; } = new NullFileProvider();
            public string ApplicationName { get; set; } = "SideBandApp";
            public IFileProvider ContentRootFileProvider { get; set; } = new NullFileProvider();
            public string ContentRootPath { get; set; } = Path.GetTempPath();
            public string EnvironmentName { get; set; } = "Test";
        }

        /// <summary>A bUnit context with the services the Analyzer page injects (as Program.cs registers them).</summary>
        internal static BunitContext NewAnalyzerContext()
        {
            BunitContext ctx = new BunitContext();
            // Loose mode returns defaults for JS calls that are not set up, instead of failing the
            // render.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            // Singletons: a test that resolves CCPacket gets the same instance the page fills.
            foreach (Type singleton in new[] { typeof(BaseModal), typeof(ExerciserModal), typeof(AnalyzerModal), typeof(ApexPlotModal), typeof(ConnectionModal), typeof(CCPacket), typeof(SpinnerService), typeof(BrowserService) })
                ctx.Services.AddSingleton(singleton);
            ctx.Services.AddSingleton<IToastService, ToastService>();
            ctx.Services.AddSingleton<IWebHostEnvironment>(new WebHostEnvironment());
            return ctx;
        }

        public AnalyzerTests(TesterFixture fixture)
        {
            tester = fixture.Tester;
        }

        public void Dispose() => ctx.Dispose();

        [Fact]
        public void HdmiCapture_StartedOnThePage_ListsTheDdcTransactionsOfADutRead_AndStops()
        {
            TesterFixture.ConnectHdmi(OperationModeSelection.Source);
            CCPacket packets = ctx.Services.GetRequiredService<CCPacket>();
            IRenderedComponent<Analyzer> page = ctx.Render<Analyzer>();

            page.Find("button.btn-img-custom").Click();                       // start
            page.WaitForAssertion(() => Assert.True(tester.Capturing && packets.LiveModeRunningStatus), TimeSpan.FromSeconds(10));
            AppController.RegisterRead(true, true);                             // the exerciser reads the DUT's SCDCS over DDC
            page.WaitForAssertion(() => Assert.Contains(packets.tableData, p => p.txnType == TelviNor.TxnType.DATA && p.Address == 0x54), TimeSpan.FromSeconds(20));
            // The table starts with the START of the first transaction.
            Assert.Equal(TelviNor.TxnType.START, packets.tableData[0].txnType);

            page.Find("button.btn-img-custom").Click();                       // stop
            page.WaitForAssertion(() => Assert.False(packets.LiveModeRunningStatus), TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void HdmiCapture_PageLeftAndOpenedAgain_KeepsListingTheDdcTransactions()
        {
            TesterFixture.ConnectHdmi(OperationModeSelection.Source);
            CCPacket packets = ctx.Services.GetRequiredService<CCPacket>();
            IRenderedComponent<Analyzer> page = ctx.Render<Analyzer>();
            page.Find("button.btn-img-custom").Click();                       // start
            page.WaitForAssertion(() => Assert.True(tester.Capturing && packets.LiveModeRunningStatus), TimeSpan.FromSeconds(10));

            // Disposing the page leaves the singleton services alive, so the capture keeps running
            // into the new page.
            ctx.DisposeComponentsAsync().Wait();                               // the user goes to another page and comes back
            page = ctx.Render<Analyzer>();
            AppController.RegisterRead(true, true);
            // A copy is searched, as rows keep being added while the capture runs.
            page.WaitForAssertion(() => Assert.Contains(packets.tableData.ToArray(), p => p.txnType == TelviNor.TxnType.DATA && p.Address == 0x54), TimeSpan.FromSeconds(20));

            page.Find("button.btn-img-custom").Click();                       // stop
            page.WaitForAssertion(() => Assert.False(packets.LiveModeRunningStatus), TimeSpan.FromSeconds(10));
        }
    }
}
