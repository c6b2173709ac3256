using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SideBandApp.Tests
{
    /// <summary>J35: the app's REST API answers from the running app's state (the host's property bag).</summary>
    [Collection("Tester")]
    public class ApiTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public ApiTests(WebApplicationFactory<Program> factory) => this.factory = factory;

        [Fact]
        public async Task ReportInputs_PostedThenRead_ComeBackFromThePropertyBag()
        {
            HttpClient client = factory.CreateClient();
            var inputs = new { Manufacturer = "Maker " + Guid.NewGuid().ToString("N")[..6], ModelNumber = "M-16", Remarks = "r", SerialNumber = "S-1", TestEngineer = "E", TestLab = "L", ReportFolderPath = "/tmp/reports" };

            (await client.PostAsJsonAsync("api/ReportsGeneration/PostUpdateReportInputs", inputs)).EnsureSuccessStatusCode();
            JObject back = JObject.Parse(await client.GetStringAsync("api/ReportsGeneration/GetReportInputs"));

            Assert.Equal(inputs.Manufacturer, (string)back["manufacturer"]);
            Assert.Equal("M-16", (string)back["modelNumber"]);
            Assert.Equal("/tmp/reports", (string)back["reportFolderPath"]);
            Assert.Equal("Idle", (string)JObject.Parse(await client.GetStringAsync("api/App/GetAppState"))["appState"]);
        }
    }
}
