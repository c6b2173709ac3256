/*
 * In HDMI sink mode, loads the full EDID and passes the two bytes 0x00 and 0x11 to
 * WriteHF_VSDB_Block. It then writes the edited EDID to the tester; no result is checked.
 */
using System.Linq;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;


namespace SBAPIScripts
{
    public class WriteHF_VSDB_Block
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();
            objController.ConnectStatusChanged(@"192.168.255.1");
            objController.SetHDMIMode(OperationModeSelection.Sink);
            objController.ReadCompleteEDID();
            var testrs = new byte[] { 0x00, 0x11 };
            // ToList turns the array into the List<byte> that WriteHF_VSDB_Block takes.
            objController.WriteHF_VSDB_Block(testrs.ToList<byte>());
            objController.WriteEDIDToTester();
        }
    }
}
