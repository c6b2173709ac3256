/*
 * Drives the app's REST API in-process through WebApplicationFactory and checks that values
 * written by one request come back from later requests, which means the app keeps state between
 * calls. Report inputs and the project folder name are written, then read back. Connection setup
 * connects by address and records that address in a history. Trace files are built on disk with
 * the data store, uploaded, then loaded by path, and the load outcome is read from a separate
 * status endpoint. The tests share one factory per class and belong to the "Tester" collection, so
 * they do not run in parallel with other classes in it.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using AppFrameWork;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SideBandApp.Tests
{
    /// <summary>The app's REST API answers from the running app's state (the host's property bag).</summary>
    [Collection("Tester")]
    public class ApiTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// xUnit creates this factory once and shares it with every test in the class, so each test
        /// can see host state left by the others.
        /// </summary>
        private readonly WebApplicationFactory<Program> factory;

        public ApiTests(WebApplicationFactory<Program> factory) => this.factory = factory;

        [Fact]
        public async Task ReportInputs_PostedThenRead_ComeBackFromThePropertyBag()
        {
            HttpClient client = factory.CreateClient();
            // The random six-character suffix means the read-back can only match a value posted by
            // this run, not one already held in the shared state.
            var inputs = new { Manufacturer = "Maker " + Guid.NewGuid().ToString("N")[..6], ModelNumber = "M-16", Remarks = "r", SerialNumber = "S-1", TestEngineer = "E", TestLab = "L", ReportFolderPath = "/tmp/reports" };

            (await client.PostAsJsonAsync("api/ReportsGeneration/PostUpdateReportInputs", inputs)).EnsureSuccessStatusCode();
            // Properties are posted in PascalCase and read back in camelCase, the naming the
            // responses use.
            JObject back = JObject.Parse(await client.GetStringAsync("api/ReportsGeneration/GetReportInputs"));

            Assert.Equal(inputs.Manufacturer, (string)back["manufacturer"]);
            Assert.Equal("M-16", (string)back["modelNumber"]);
            Assert.Equal("/tmp/reports", (string)back["reportFolderPath"]);
            // Posting report inputs must leave the app in the Idle state.
            Assert.Equal("Idle", (string)JObject.Parse(await client.GetStringAsync("api/App/GetAppState"))["appState"]);
        }

        [Fact]
        public async Task ConnectionSetup_ByAddress_ConnectsTheTester_PutsTheAddressFirst_AndRefusesABadAddress()
        {
            HttpClient client = factory.CreateClient();

            // A GET with the address in the route makes the connection and answers with the tester
            // status, the address and a serial number.
            JObject connected = JObject.Parse(await client.GetStringAsync("api/ConnectionSetup/127.0.0.8"));
            Assert.Equal(("Connected", "127.0.0.8"), ((string)connected["testerStatus"], (string)connected["testerIpAddress"]));
            // The history lists the newest address first, so index 0 is the address just used.
            Assert.Equal("127.0.0.8", (string)JArray.Parse(await client.GetStringAsync("api/ConnectionSetup/GetIPAddressHistory"))[0]["ipAddress"]);
            JObject state = JObject.Parse(await client.GetStringAsync("api/ConnectionSetup"));
            // The state read without an address must match the connection just made, down to its
            // serial number.
            Assert.Equal(("Connected", (string)connected["serialNumber"]), ((string)state["testerStatus"], (string)state["serialNumber"]));
            // GetStringAsync throws on a non-success status, so a malformed address is answered
            // with success and the error text is carried in testerStatus.
            Assert.Equal("Invalid IP address format : 999.1.1", (string)JObject.Parse(await client.GetStringAsync("api/ConnectionSetup/999.1.1"))["testerStatus"]);
        }

        [Fact]
        public async Task ProjectFolderName_PutThenGet_ComesBack()
        {
            HttpClient client = factory.CreateClient();

            (await client.PutAsync("api/App/PutProjectFolderName/Bench_7", null)).EnsureSuccessStatusCode();
            // The name is read back through a PUT and compared with the raw response body, so it
            // must come back as plain text, not as a quoted JSON string.
            Assert.Equal("Bench_7", await (await client.PutAsync("api/App/GetProjectFolderName", null)).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task SavedTrace_UploadedAndLoadedThroughThePlotApi_IsReady_AndATextFileOrAPathOutsideTheTraceFolderIsRefused()
        {
            HttpClient client = factory.CreateClient();
            string signalFiles = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\";    // the app's host; the CC-line files a trace carries, as 010 writes them
            // The contents are arbitrary bytes; the test only checks that a trace built from these
            // files loads.
            File.WriteAllBytes(signalFiles + "mdata.gdat", new byte[] { 1, 2 });
            File.WriteAllBytes(signalFiles + "pktdata.gpkt", new byte[] { 3 });
            // A per-process temp folder keeps concurrently running test processes from writing the
            // same trace files.
            string folder = Path.Combine(Path.GetTempPath(), "SideBandApp.Tests." + Environment.ProcessId);
            // SaveTrace must leave bench.grltrace in the folder, because the upload below reads
            // that file.
            Assert.True(new PelvoTec.DataStore().SaveTrace(folder, "bench"));

            // The form field is named WaveformFile and carries the file name; the stored path
            // built next assumes the upload keeps that name inside PD_TraceFiles.
            MultipartFormDataContent form = new MultipartFormDataContent { { new ByteArrayContent(File.ReadAllBytes(Path.Combine(folder, "bench.grltrace"))), "WaveformFile", "bench.grltrace" } };
            (await client.PutAsync("api/Plot/PutWaveformFile", form)).EnsureSuccessStatusCode();
            string stored = Path.Combine(FWAppObj.FWHost.PD_TraceFiles, "bench.grltrace");
            (await client.PutAsJsonAsync("api/Plot/PutLoadWaveformFile", new { FilePath = stored })).EnsureSuccessStatusCode();
            // The status is read as soon as the load request returns, so the test relies on the
            // load having finished by then.
            Assert.Equal(HostState.Ready, JsonConvert.DeserializeObject<HostState>(await client.GetStringAsync("api/Plot/GetFileReadStatus")));

            (await client.PutAsJsonAsync("api/Plot/PutLoadWaveformFile", new { FilePath = Path.ChangeExtension(stored, ".txt") })).EnsureSuccessStatusCode();
            Assert.Equal(HostState.Error, JsonConvert.DeserializeObject<HostState>(await client.GetStringAsync("api/Plot/GetFileReadStatus")));

            Assert.True(new PelvoTec.DataStore().SaveTrace(folder, "outside"));   // named by a path outside the trace folder: not loaded
            (await client.PutAsJsonAsync("api/Plot/PutLoadWaveformFile", new { FilePath = Path.Combine(folder, "outside.grltrace") })).EnsureSuccessStatusCode();
            Assert.Equal(HostState.Error, JsonConvert.DeserializeObject<HostState>(await client.GetStringAsync("api/Plot/GetFileReadStatus")));
        }
    }
}
