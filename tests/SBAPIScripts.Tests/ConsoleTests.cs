using System.Diagnostics;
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
        const string Unknown = "The given Script input is not in the list or give proper input from the option list";

        [Fact]
        public async Task TypedCommandsRunAgainstTheTesterAndTheLoopEndsAtEndOfInput()
        {
            string ip = Environment.GetEnvironmentVariable("TESTER_IP") ?? "127.0.0.7";
            using TesterServer server = new TesterServer(new Tester(), ip);
            server.Start(false);
            Tester tester = server.Tester;
            List<byte> dutEdid = tester.Read(FirmwareBank.Dut, FirmwareMemory.EDID, 0, 256);

            string config = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(root, "015_DemosAcrossBindings", "bin", config, "net10.0", "SBAPIScripts.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.Environment["TESTER_IP"] = ip;
            // the console's Host("") folder (LocalApplicationData) and its working folder: a folder of this run
            start.WorkingDirectory = Directory.CreateTempSubdirectory("SBAPIScripts.Tests.").FullName;
            start.Environment["XDG_DATA_HOME"] = start.WorkingDirectory;

            using Process console = Process.Start(start);
            Task<string> output = console.StandardOutput.ReadToEndAsync();
            Task<string> errors = console.StandardError.ReadToEndAsync();
            console.StandardInput.Write("sourceedid\nSINKSCDCS\nno_such_script\n");
            console.StandardInput.Close();
            using CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromMinutes(2));
            try
            {
                await console.WaitForExitAsync(timeout.Token);     // the loop ends at end of input
            }
            finally
            {
                if (!console.HasExited)
                    console.Kill(true);
            }
            string text = await output;
            Assert.True(console.ExitCode == 0, text + await errors);

            // SOURCEEDID (typed in lower case): the DUT EDID the stand-in holds, bytes 5..24, then byte 0x80
            string[] lines = text.Split('\n').Select(l => l.Trim()).ToArray();
            int first = Array.IndexOf(lines, dutEdid[5].ToString());
            Assert.True(first >= 0, text);
            Assert.Equal(dutEdid.Skip(5).Take(20).Append(dutEdid[0x80]).Select(b => b.ToString()), lines.Skip(first).Take(21));

            // SINKSCDCS: the edits reach the stand-in's own SCDCS and are read back from it
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xFE }, tester.Read(FirmwareBank.Tester, FirmwareMemory.SCDCS, 1, 5));
            Assert.Contains("0xAA 0xBB 0xCC 0xDD 0xFE", text);
            Assert.Equal(0x40, tester.Read(FirmwareBank.Tester, FirmwareMemory.SCDCS, 0x40, 1)[0] & 0x40);
            Assert.Contains("FLT READY : 40", text);

            // the unknown word is refused once, and the menu comes back after each of the three lines
            Assert.Single(lines, Unknown);
            Assert.Equal(4, lines.Count(l => l == "Write any one option and Click Enter"));
        }
    }
}
