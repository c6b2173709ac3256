using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Cable Testing Mode Handling
    /// Demonstration Of Samples Using Cable Testing Modes
    /// </summary>
    internal class CableTestingMode
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            // connectstate is not checked, so both mode calls run even when the connection fails.
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            objController.SetHDMIMode(OperationModeSelection.CableSinkMode);
            // Sink testing mode is set first and source testing mode second, so the run ends in
            // source testing mode.
            objController.SetToCableSinkTestingMode();

            objController.SetToCableSourceTestingMode();

        }
    }
}
