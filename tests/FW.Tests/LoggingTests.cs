using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>The host's debug log and its message box for the web UI (UIMessage).</summary>
    public class LoggingTests
    {
        [Fact]
        public void FailuresOfTheFramework_AreWrittenToTheDebugLog()
        {
            Host host = TestHost.Create();
            // No handler is subscribed, so the call fails inside the framework. The failure must
            // be caught and logged with its exception text rather than thrown into the caller.
            host.ResultsKeeper.InvokeEventUpdateResult();                            // no listener: logged with its exception
            host.WriteToDebugLogger(DebugModeType.STATUS, "capture started", DebLogIdentifierHost.NONE);

            // The log is read straight from disk, so both writes must already be on disk when
            // these calls return.
            string[] log = File.ReadAllLines(host.DebugFileName);
            Assert.Contains(log, l => l.Contains("ResultsKeeper -> InvokeEventUpdateResult") && l.Contains("NullReferenceException"));
            // EndsWith requires the message to be the last text on its line.
            Assert.Contains(log, l => l.Contains("STATUS") && l.EndsWith("capture started"));
        }

        [Fact]
        public void ShowMessage_FillsTheMessageTheWebUiReads_AndAnEmptyOneClosesIt()
        {
            Host host = TestHost.Create();
            // Set beforehand so the check below proves that ShowMessage clears an answer left by
            // an earlier message.
            host.UIMessageResponse.HasResponse = true;
            host.ShowMessage("Connect the USB port", "C2FWUpdate.png", "Update C2 Firmware", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                             MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 7, "Firmware update is in progress", false, null);

            WebUIMessage shown = host.UIMessage;
            Assert.True(shown.IsValid);
            Assert.Equal(("Connect the USB port", "Update C2 Firmware", "C2FWUpdate.png", MessageBoxButtons.OKCancel), (shown.Message, shown.Title, shown.ImageName, shown.Buttons));
            Assert.Equal((7, "Firmware update is in progress", 400, ResponseButton.Cancel), (shown.SpinnerId, shown.SpinnerDesc, shown.TimerCount, shown.DefaultResponseButton));
            Assert.False(host.UIMessageResponse.HasResponse);

            // An empty message leaves UIMessage invalid, which is how the web UI knows to close
            // the box.
            host.ShowMessage("", "", "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 7, "", false, null);
            Assert.False(host.UIMessage.IsValid);
        }
    }
}
