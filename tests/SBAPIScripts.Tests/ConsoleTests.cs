using System.Diagnostics;
using System.IO.Compression;
using Brivatra.Core.APIController;
using TesterStandIn;
using Xunit;

namespace SBAPIScripts.Tests
{
    /// <summary>
    /// P1: the SBAPIScripts console, started as its users start it, with typed commands piped in, against the
    /// tester stand-in on this project's own loopback address (SBAPIScripts.runsettings: TESTER_IP=127.0.0.7).
    /// </summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Matched exactly against trimmed output lines, so this must stay the console's exact
        /// text.
        /// </summary>
        const string Unknown = "The given Script input is not in the list or give proper input from the option list";

        [Fact]
        public async Task TypedCommandsRunAgainstTheTesterAndTheLoopEndsAtEndOfInput()
        {
            using TesterServer server = StartTester();
            Tester tester = server.Tester;
            List<byte> dutEdid = tester.Read(FirmwareBank.Dut, FirmwareMemory.EDID, 0, 256);

            // The same script typed in lower case, an upper-case script, and a word the console
            // does not know.
            string text = (await RunConsole(server, "sourceedid\nSINKSCDCS\nno_such_script\n")).Text;

            // SOURCEEDID (typed in lower case): the DUT EDID the stand-in holds, bytes 5..24, then byte 0x80
            string[] lines = text.Split('\n').Select(l => l.Trim()).ToArray();
            // The first line equal to byte 5 in decimal anchors the check; the 21 lines from there
            // are compared.
            int first = Array.IndexOf(lines, dutEdid[5].ToString());
            Assert.True(first >= 0, text);
            // Bytes 5..24 (20 of them) plus byte 0x80 give the 21 expected lines.
            Assert.Equal(dutEdid.Skip(5).Take(20).Append(dutEdid[0x80]).Select(b => b.ToString()), lines.Skip(first).Take(21));

            // SINKSCDCS: the edits reach the stand-in's own SCDCS and are read back from it
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xFE }, tester.Read(FirmwareBank.Tester, FirmwareMemory.SCDCS, 1, 5));
            Assert.Contains("0xAA 0xBB 0xCC 0xDD 0xFE", text);
            // Bit 6 (0x40) of SCDCS offset 0x40 must be set. The console prints it as "FLT READY :
            // 40".
            Assert.Equal(0x40, tester.Read(FirmwareBank.Tester, FirmwareMemory.SCDCS, 0x40, 1)[0] & 0x40);
            Assert.Contains("FLT READY : 40", text);

            // the unknown word is refused once, and the menu comes back after each of the three lines
            Assert.Single(lines, Unknown);
            // Four menus: one at start and one after each of the three typed lines.
            Assert.Equal(4, lines.Count(l => l == "Write any one option and Click Enter"));
        }

        [Fact]
        public async Task HotPlugScriptsSetTheTesterHpdAndSaveTheCapturedHotPlugEvents()
        {
            using TesterServer server = StartTester();
            using C2Link link = C2Link.Start(server.Address, server.Tester.C2);

            (string text, string folder) = await RunConsole(server, "DDCPACKETSCRIPT\nDDCPACKETSCRIPTHPDONOFF\n");

            // one saved capture per script (DP alt mode, the mode DDC names), holding the hot-plug changes in their order; HPD ends low
            List<string> events = Directory.GetFiles(Path.Combine(folder, "BRIVATRA", "SideBand", "TraceFiles")).Order()
                .Select(f => string.Join(" ", ZipFile.OpenRead(f).Entries.Where(e => e.Name.EndsWith(".csv")).SelectMany(e => new StreamReader(e.Open()).ReadToEnd().Split('\n'))
                    .Where(l => l.Contains("HPD_")).Select(l => l.Contains("HPD_Asserted") ? "on" : "off"))).ToList();
            // Traces are taken in file-name order, one per script. The second adds the final drop
            // to low.
            Assert.Equal(new[] { "off on", "off on off" }, events);
            Assert.False(server.Tester.DpHpdHigh);
        }

        [Fact]
        public async Task WriteHfVsdbBlockWritesTheScriptsBytesIntoTheTesterEdid()
        {
            using TesterServer server = StartTester();
            // The test output folder is taken to sit five levels below the folder holding
            // 015_DemosAcrossBindings.
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
            byte[] edid = File.ReadAllBytes(Path.Combine(root, "015_DemosAcrossBindings", "EDID_FILES", "HDR_2.0.bin"));   // HF-VSDB at 0x99
            server.Tester.Write(FirmwareBank.Tester, FirmwareMemory.EDID, 0, edid);

            string text = (await RunConsole(server, "WRITEHF_VSDB_BLOCK\n")).Text;

            List<byte> written = server.Tester.Read(FirmwareBank.Tester, FirmwareMemory.EDID, 0, 256);
            // Offset 0x9D is four bytes past the HF-VSDB start at 0x99.
            Assert.Equal(new byte[] { 0x00, 0x11 }, written.Skip(0x9D).Take(2));
            // Each 128-byte block must sum to 0 mod 256, so the script has to fix both checksums
            // too.
            Assert.All(new[] { 0, 128 }, block => Assert.Equal(0, written.Skip(block).Take(128).Sum(b => b) % 256));
        }

        [Fact]
        public async Task TestScriptPutsTheTesterInPdStandaloneAndFvtMode()
        {
            using TesterServer server = StartTester();

            string text = (await RunConsole(server, "TESTSCRIPT\n")).Text;

            Assert.Equal((SC_Type.PD, OperationMode.STANDALONE, true), (server.Tester.ModeProtocol, server.Tester.Mode, server.Tester.FVTMode));
            Assert.Contains("YCbCrCoeffSelecrion.YCbCr_709", text);
        }

        [Fact]
        public async Task DefaultDpcdSetPrintsTheTestRequestBitAndItsOutOfRangeWriteIsRefused()
        {
            using TesterServer server = StartTester();
            // Written before the console starts, so DEFAULTDPCDSET reads it on its first pass.
            server.Tester.Write(FirmwareBank.Tester, FirmwareMemory.DPCD, 0x218, new byte[] { 0x01 });   // TEST_LINK_TRAINING requested

            string text = (await RunConsole(server, "DEFAULTDPCDSET\n")).Text;

            string[] lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("0x") || l.StartsWith("Please")).ToArray();
            // The refused write leaves the register unchanged: 0x01 before and after the range
            // message.
            Assert.Equal(new[] { "0x01", "Please enter inputs within valid range", "0x01" }, lines.Take(3));
        }

        /// <summary>The tester stand-in on this project's loopback address, without its discovery announcement.</summary>
        private static TesterServer StartTester()
        {
            // Same fallback as the runsettings value, so the test also runs without them.
            TesterServer server = new TesterServer(new Tester(), Environment.GetEnvironmentVariable("TESTER_IP") ?? "127.0.0.7");
            server.Start(false);
            return server;
        }

        /// <summary>Starts the console as its users start it, types input, waits for its end and checks that it ended well;
        /// folder: its working and data folder.</summary>
        private static async Task<(string Text, string Folder)> RunConsole(TesterServer server, string input)
        {
            // The folder above the output folder, the build configuration name, so the console
            // comes from the same configuration.
            string config = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(root, "015_DemosAcrossBindings", "bin", config, "net10.0", "SBAPIScripts.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.Environment["TESTER_IP"] = server.Address.ToString();
            // the console's Host("") folder (LocalApplicationData) and its working folder: a folder of this run
            start.WorkingDirectory = Directory.CreateTempSubdirectory("SBAPIScripts.Tests.").FullName;
            // On Unix LocalApplicationData resolves from XDG_DATA_HOME, so the console's data
            // folder is this run's temp folder, which the HPD test reads.
            start.Environment["XDG_DATA_HOME"] = start.WorkingDirectory;

            using Process console = Process.Start(start);
            // Both streams are read before input is written and before waiting, so a full pipe
            // cannot stall the child.
            Task<string> output = console.StandardOutput.ReadToEndAsync();
            Task<string> errors = console.StandardError.ReadToEndAsync();
            console.StandardInput.Write(input);
            // Closing stdin gives the console end of input, which ends its loop.
            console.StandardInput.Close();
            using CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromMinutes(2));
            try
            {
                // Cancels after two minutes; finally then kills the whole process tree.
                await console.WaitForExitAsync(timeout.Token);     // the loop ends at end of input
            }
            finally
            {
                if (!console.HasExited)
                    console.Kill(true);
            }
            string text = await output;
            // The failure message carries both output and error text.
            Assert.True(console.ExitCode == 0, text + await errors);
            return (text, start.WorkingDirectory);
        }
    }
}
