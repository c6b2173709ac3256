/*
 * Connects to the tester and switches it to HDMI source mode; the mode is set even when the
 * connect call returns false.
 */
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;
using DPAuxDecoder.Enums;

namespace SBAPIScripts
{
    class SourceTestingMode
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");

            objController.SetHDMIMode(OperationModeSelection.Source);
        }
    }
}
