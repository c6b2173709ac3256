extern alias standin;
using AppFrameWork;
using Brivatra.Core.Connection;
using Xunit;
using AppCtl = Brivatra.AppController.AppController;

namespace GRLHDMIAPILib.Tests
{
    /// <summary>The tester connection through 003's AppController (what the web app calls).</summary>
    [Collection("Tester")]
    public class AppControllerTests : TesterFixture
    {
        [Fact]
        public void AppController_SetConnectionTypeDMA_ConnectsOverLibcomm()
        {
            tester.SerialNumber = "SB-J2-0003";
            server = new standin::TesterStandIn.TesterServer(tester);
            server.Start(announce: false);

            AppCtl.SetConnectionType(FirmwareAdapterType.DMA);
            AppCtl.SetIpAddress("192.168.255.1");

            Assert.True(AppCtl.ConnectDMA());
            Assert.Equal("SB-J2-0003", AppCtl.objEthExecEngine.SerialNo);
            Assert.Equal("DMAAdapter", EthernetRead.DataHandle.Instance.FwAPI.FwAdapter.GetType().Name);
            AppCtl.DisconnectDMA();
            // The connection type is static on AppController, so it is set back to Ethernet for
            // the other tests in the "Tester" collection.
            AppCtl.SetConnectionType(FirmwareAdapterType.Ethernet);
        }
    }
}
