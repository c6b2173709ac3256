extern alias standin;
using AppFrameWork;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Bunit;
using DPAuxDecoder.Models;
using Microsoft.Extensions.DependencyInjection;
using SideBandApp.Components;
using SideBandApp.Components.DPAuxConfig;
using SideBandApp.Components.DPAuxConfig.AUXModel;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Pages;
using Xunit;
using standin::TesterStandIn;
using StandInBank = standin::Brivatra.Core.APIController.FirmwareBank;
using StandInMemory = standin::Brivatra.Core.APIController.FirmwareMemory;

namespace SideBandApp.Tests
{
    /// <summary>The /Exerciser page's EDID editor (read, edit, write, re-read) against the stand-in on TESTER_IP, and the DPCD editor's range check.</summary>
    [Collection("Tester")]
    public class ExerciserTests : IDisposable
    {
        private readonly Tester tester;
        private readonly BunitContext ctx = new BunitContext();
        /// <summary>
        /// Only warning toasts are collected, so the count below is the number of refusals.
        /// </summary>
        private readonly List<string> warnings = new List<string>();

        public ExerciserTests(TesterFixture fixture)
        {
            tester = fixture.Tester;
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            // SCDCSModel and PortInformation are extra services the Exerciser page needs.
            foreach (Type singleton in new[] { typeof(BaseModal), typeof(ExerciserModal), typeof(AnalyzerModal), typeof(ApexPlotModal), typeof(ConnectionModal), typeof(CCPacket), typeof(SpinnerService), typeof(SCDCSModel), typeof(PortInformation) })
                ctx.Services.AddSingleton(singleton);
            ToastService toasts = new ToastService();
            toasts.OnShow += (level, message, heading) => { if (level == ToastLevel.Warning) warnings.Add(message); };
            ctx.Services.AddSingleton<IToastService>(toasts);
        }

        public void Dispose() => ctx.Dispose();

        /// <summary>
        /// The row whose first cell reads ProductCode; Single fails if there is none or more than
        /// one.
        /// </summary>
        private static AngleSharp.Dom.IElement ProductCode(IRenderedComponent<Exerciser> page) =>
            page.FindAll("tr").Single(r => r.QuerySelector("td")?.TextContent == "ProductCode").QuerySelector("input");

        [Fact]
        public void HdmiSinkEdid_ReadEditedAndWritten_ReachesTheTester_AndIsReadBack()
        {
            TesterFixture.ConnectHdmi(OperationModeSelection.Sink);
            Dictionary<uint, byte> testerEdid = tester.Memory(StandInBank.Tester, StandInMemory.EDID);
            IRenderedComponent<Exerciser> page = ctx.Render<Exerciser>();

            page.FindAll("button").Single(b => b.TextContent == "Read").Click();
            // Bytes 10 and 11 are shown as "0xHH, 0xHH".
            page.WaitForAssertion(() => Assert.Equal($"0x{testerEdid[10]:X2}, 0x{testerEdid[11]:X2}", ProductCode(page).GetAttribute("value")), TimeSpan.FromSeconds(20));

            ProductCode(page).Change("0x34, 0x12");
            page.FindAll("button").Single(b => b.TextContent == "Write").Click();
            // Checked right after the click without waiting, so the write must finish within the
            // click.
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { testerEdid[10], testerEdid[11] });

            testerEdid[10] = 0x56;                                        // changed on the tester: Read must show it
            page.FindAll("button").Single(b => b.TextContent == "Read").Click();
            page.WaitForAssertion(() => Assert.Equal("0x56, 0x12", ProductCode(page).GetAttribute("value")), TimeSpan.FromSeconds(20));
        }

        [Fact]
        public void HdmiCableSourcePane_ReadShowsItsFieldEditor_AndAnEditIsWrittenToTheTester()
        {
            TesterFixture.ConnectHdmi(OperationModeSelection.CableTesting);
            Dictionary<uint, byte> testerEdid = tester.Memory(StandInBank.Tester, StandInMemory.EDID);
            IRenderedComponent<Exerciser> page = ctx.Render<Exerciser>();

            // In cable testing the first Read button belongs to the source pane.
            page.FindAll("button").First(b => b.TextContent == "Read").Click();           // the source pane
            // Retried until Read has filled the pane and the editor tab exists.
            page.WaitForAssertion(() => page.FindAll("span").First(s => s.TextContent.Trim() == "EDID Field Editor Src").Click(), TimeSpan.FromSeconds(20));
            page.WaitForAssertion(() => Assert.Equal($"0x{testerEdid[10]:X2}, 0x{testerEdid[11]:X2}", ProductCode(page).GetAttribute("value")), TimeSpan.FromSeconds(5));

            ProductCode(page).Change("0x78, 0x56");
            page.FindAll("button").First(b => b.TextContent == "Write").Click();
            Assert.Equal(new byte[] { 0x78, 0x56 }, new[] { testerEdid[10], testerEdid[11] });
        }

        [Fact]
        public void DpcdDefault_AfterACustomReadFrom0x100_StartsAtDpcdRevAgain()
        {
            AppController.SetIpAddress("192.168.255.1");
            Assert.True(AppController.ConnectDMA());
            FWAppObj.FWHost.ProtocolName = ProtocolName.DPLegacy;
            FWAppObj.FWHost.isDPCDSelected = false;
            ExerciserModal exerciser = ctx.Services.GetRequiredService<ExerciserModal>();
            exerciser.isDPCD = true;
            exerciser.DPCDDefaultRawData = Enumerable.Repeat((byte)0x14, 16).ToList();   // the bytes of the last default read
            IRenderedComponent<Exerciser> page = ctx.Render<Exerciser>();

            // Index 2 is the Custom Read box in the page's checkbox order.
            page.FindAll("input[type=checkbox]")[2].Click();                               // Custom Read
            // Matched as the link text is spelled on the page.
            page.FindAll("a").Single(a => a.TextContent.Trim() == "Custoum Address Info").Click();
            // Typed as decimal: 256 is 0x100, the address expected next.
            page.FindAll("input[type=text]")[0].Input("256");
            page.FindAll("button").First(b => b.TextContent == "Read").Click();            // the popup's Read
            page.WaitForAssertion(() => Assert.Equal(0x100, exerciser.dpcdRegList.First().Addr), TimeSpan.FromSeconds(20));

            page.FindAll("input[type=checkbox]")[2].Click();                               // back to Default Read
            // Back on Default Read the list starts at DPCD_REV again and not at the custom address
            // 0x100.
            Assert.Equal(DPAuxDecoder.Enums.DPCDFieldName.DPCD_REV, exerciser.dpcdRegList.First().MainFldName);
        }

        [Fact]
        public void DpcdField_ValueOutOfItsBits_IsRefused_AndAnAcceptedEditMarksTheAddressForWrite()
        {
            // Starts at 4; bits 3:0 allow 0..15.
            DPCDPldSubEle minorRevision = new DPCDPldSubEle(default, "Minor Revision number", 4, "", 0, 0, 3, 0, 15);
            DPCDPldMainEle dpcdRev = new DPCDPldMainEle(default, 0x14, "", 0);
            ExerciserModal exerciser = ctx.Services.GetRequiredService<ExerciserModal>();
            IRenderedComponent<DPCDTextBox> box = ctx.Render<DPCDTextBox>(p => p
                .Add(c => c.MacthingSubFld, new SubField { BitDescription = "B4-b3:0" })
                .Add(c => c.DPCDSubField, minorRevision)
                .Add(c => c.DPCDPldMainEle, dpcdRev));

            // "1F" read as hex is 31, beyond 15: the value stays 4 and one warning is raised.
            box.Find("input").Input("1F");
            Assert.Equal(4, minorRevision.Value);
            Assert.Single(warnings);

            // Both input and change events are sent before the accepted value is checked.
            box.Find("input").Input("2");
            box.Find("input").Change("2");
            Assert.Equal(2, minorRevision.Value);
            Assert.Equal(new List<int> { 0 }, exerciser.DpcdAddressLoc);
        }

        [Fact]
        public void DpcdField_ShowsItsValueInHex_SoTheShownValueTypedBackKeepsIt()
        {
            DPCDPldSubEle maxLinkRate = new DPCDPldSubEle(default, "Max Link Rate", 0x14, "", 1, 0, 7, 0, 255);
            IRenderedComponent<DPCDTextBox> box = ctx.Render<DPCDTextBox>(p => p
                .Add(c => c.MacthingSubFld, new SubField { BitDescription = "B1-b7:0" })
                .Add(c => c.DPCDSubField, maxLinkRate)
                .Add(c => c.DPCDPldMainEle, new DPCDPldMainEle(default, 0x14, "", 1)));

            // 0x14 is shown as "14" with no prefix. Typing it back is read as hex, so it stays
            // 0x14 and does not become 0x0E.
            Assert.Equal("14", box.Find("input").GetAttribute("value"));
            box.Find("input").Input(box.Find("input").GetAttribute("value"));
            Assert.Equal(0x14, maxLinkRate.Value);
        }
    
        [Fact]
        public void DpAuxConfig_ShowsEachAltModeField_AndKeepsAnEditedValue()
        {
            // FieldType 1 renders as the text input and FieldType 2 as the select, as the checks
            // below show.
            SubFieldDP pinAssignment = new SubFieldDP { SubFieldName = "UFP_U Pin Assignment [15:8]", FieldType = 1, Value = "04" };
            SubFieldDP hpdState = new SubFieldDP { SubFieldName = "HPD State [7]", FieldType = 2, ComboBoxEntries = new Dictionary<string, string> { { "0b", "HPD_Low" }, { "1b", "HPD_High" } } };
            List<AltModesFlds> fields = new List<AltModesFlds>
            {
                new AltModesFlds { FieldName = "DisplayPort Configuration", SubFields = new List<SubFieldDP> { pinAssignment } },
                new AltModesFlds { FieldName = "DisplayPort Status", SubFields = new List<SubFieldDP> { hpdState } },
            };
            IRenderedComponent<DPAuxMain> editor = ctx.Render<DPAuxMain>(p => p.Add(c => c.modesFlds, fields));

            Assert.Contains("DisplayPort Configuration", editor.Markup);
            // Options show the dictionary's values in entry order.
            Assert.Equal(new[] { "HPD_Low", "HPD_High" }, editor.FindAll("select option").Select(o => o.TextContent));
            Assert.Equal("04", editor.Find("input").GetAttribute("value"));

            editor.Find("input").Change("08");
            Assert.Equal("08", pinAssignment.Value);
            editor.Find("select").Change("HPD_High");
            // Choosing by shown text stores the matching key, "1b".
            Assert.Equal("1b", hpdState.Value);
            Assert.Equal("HPD_High", ctx.Render<DPAuxMain>(p => p.Add(c => c.modesFlds, fields)).FindAll("select option").Single(o => o.HasAttribute("selected")).TextContent);   // the pane drawn anew shows the choice
        }
    }
}
