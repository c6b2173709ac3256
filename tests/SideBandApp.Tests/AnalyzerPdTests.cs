extern alias standin;
using AppFrameWork;
using Brivatra.AppController;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Pages;
using Xunit;
using Xunit.Abstractions;
using standin::TesterStandIn;

namespace SideBandApp.Tests
{
    /// <summary>USB-PD: the Analyzer's start streams the tester's LSADC samples and CC-line messages (C2 link) into the live plot and PD table; the test summary.</summary>
    [Collection("Tester")]
    public class AnalyzerPdTests : IDisposable
    {
        private readonly TesterFixture fixture;
        private readonly ITestOutputHelper output;
        /// <summary>
        /// Same service registrations as AnalyzerTests, so the page resolves the same singletons.
        /// </summary>
        private readonly BunitContext ctx = AnalyzerTests.NewAnalyzerContext();

        public AnalyzerPdTests(TesterFixture fixture, ITestOutputHelper output)
        {
            this.fixture = fixture;
            this.output = output;
        }

        public void Dispose() => ctx.Dispose();

        [Fact]
        public void PdCapture_StartedOnThePage_StreamsLsadcSamplesIntoThePlot()
        {
            AppController.SetIpAddress("192.168.255.1");
            // The DMA connection must be up before the page renders and capture starts.
            Assert.True(AppController.ConnectDMA());
            // Set before rendering so the page starts a PD capture and not an HDMI one.
            FWAppObj.FWHost.ProtocolName = ProtocolName.PD;
            FWAppObj.FWHost.SnifferMode = SnifferState.USBPD;
            IRenderedComponent<Analyzer> page = ctx.Render<Analyzer>();

            BeltaRex.PD_Controller tester = new BeltaRex.PD_Controller();
            tester.InitBRIVATRAEthernetlink();
            tester.SetTesterVBUSVoltage(0, 5, 1);                              // the tester sources 5 V on VBUS
            ApexPlotModal plot = ctx.Services.GetRequiredService<ApexPlotModal>();

            page.Find("button.btn-img-custom").Click();                       // start
            // The list may still be null while the capture starts; null is treated as empty until
            // a voltage arrives.
            page.WaitForAssertion(() => Assert.Contains(plot.VBUS_DC_VOLTAGE ?? new List<SimpleValue>(), v => v?.Voltage_Y != null), TimeSpan.FromSeconds(15));
            Assert.Equal(1, fixture.C2.Tester.Streaming[1]);                   // LSADC DMA enabled over the C2 link
            // Every plotted non-null value must be the same level.
            decimal volts = Assert.Single(plot.VBUS_DC_VOLTAGE.Where(v => v?.Voltage_Y != null).Select(v => (decimal)v.Voltage_Y).Distinct());   // one level: the 5 V it sources
            Assert.True(volts > 0);
            output.WriteLine($"{fixture.C2.Tester.VbusMilliVolts} mV sourced, plotted {volts}");
            CCPacket packets = ctx.Services.GetRequiredService<CCPacket>();
            Assert.True(tester.SendCommand(new NorveVo.PDCommandParameter() { msgType = SelvaDex.MsgType.GetSourceCap }));
            page.WaitForAssertion(() => Assert.NotEmpty(packets.tableDataPD), TimeSpan.FromSeconds(15));   // live PD table
            // Exactly one row, since only this one message is sent after start.
            var row = Assert.Single(packets.tableDataPD);
            // Sent as GetSourceCap; the table reports it under the name Get_Source_Cap.
            Assert.Equal((SelvaDex.MsgType.Get_Source_Cap, true, SelvaDex.SOP_TYPE.SOP), (row.msgType, row.IsTesterMsg, row.sopType));
            // Queried from one below the row's PlotIndex it returns this packet; from PlotIndex
            // itself it returns none.
            CClinePacket plotted = Assert.Single(new SideBandApp.Controller.PlotController().GetCCLinePackets(row.dStopTime, row.PlotIndex - 1));   // api/Plot
            Assert.Equal(("Get_Source_Cap", row.PlotIndex), (plotted.PktType, plotted.Index));
            Assert.Empty(new SideBandApp.Controller.PlotController().GetCCLinePackets(row.dStopTime, row.PlotIndex));
            // Retried until the row is rendered and can be clicked.
            page.WaitForAssertion(() => page.Find("table tbody tr").Click(), TimeSpan.FromSeconds(5));   // packet details
            page.WaitForAssertion(() => Assert.Contains("Get_Source_Cap; Header = 0x", page.Markup), TimeSpan.FromSeconds(5));

            page.Find("button.btn-img-custom").Click();                       // stop
            page.WaitForAssertion(() => Assert.Equal(HostState.Idle, FWAppObj.FWHost.HostState), TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void TestSummary_ShownFromTheViewMenu_ListsTheTestCaseTree_AndKeepsTheSelection()
        {
            // The process ID keeps parallel test processes from sharing one list file.
            string list = Path.Combine(Path.GetTempPath(), $"SideBandApp.Tests.{Environment.ProcessId}.TestCase_List.json");
            // One PD node with one child; title and ctsVersion show together as "USB-PD (3.1)".
            File.WriteAllText(list, "[{\"key\":\"PD\",\"title\":\"USB-PD\",\"ctsVersion\":\"3.1\",\"children\":[{\"key\":\"PD_CC\",\"title\":\"CC-line capture\",\"children\":[]}]}]");
            // Set before rendering so the page reads this list.
            FilePathConfig.TestCase_List = list;
            FWAppObj.FWHost.ProtocolName = ProtocolName.PD;
            BaseModal baseModal = ctx.Services.GetRequiredService<BaseModal>();
            IRenderedComponent<Analyzer> page = ctx.Render<Analyzer>();
            Assert.DoesNotContain("Test Summary</span>", page.Markup);

            page.FindAll("input[type=checkbox]").Single(e => e.ParentElement.TextContent.Trim() == "Test Summary").Change(true);   // view menu
            // A fresh render stands in for the browser reload.
            page = ctx.Render<Analyzer>();                                      // the page reloads itself (NavigateTo forceLoad)
            Assert.Contains("USB-PD (3.1)", page.Markup);
            page.FindAll("li").Single(e => e.TextContent.Trim() == "CC-line capture").QuerySelector("input").Change(true);
            Assert.Equal("PD_CC", Assert.Single(baseModal.SelectedTestCaseList).key);

            page.Find("span.hide-label").Click();                                // hide it again
            Assert.False(baseModal.hideOverViews["hideAnalyzerTestSummary"]);
        }
    }
}
