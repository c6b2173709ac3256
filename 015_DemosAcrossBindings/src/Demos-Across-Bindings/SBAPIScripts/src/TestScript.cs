/*
 * Switches the PD controller to standalone mode and enters FVT. It fills an FVTParameters object
 * with LTCRData 0x1E and BypassFLL 0x18, prints a fixed label and waits 4 s.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using SelvaDex.ClassModule;
using System;
using System.Threading;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For FVT Handling
    /// Demonstration Of Samples Using TestScript  
    /// </summary>
    internal class TestScript
    {
        BrivatraSBController apiController = null;
        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");
            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            // Nothing after the connect runs unless ConnectStatusChanged returns true.
            if (connectstate)
            {
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
                apiController.EnterInFVT(); 
                
                FVTParameters fvtParameters = new FVTParameters();
                
                fvtParameters.LTCRData = 0x1E;
                fvtParameters.BypassFLL = 0x18;
				// The two string pieces join into the literal text shown; no enum value is read.
				Console.WriteLine("YCbCrCoeffSelecrion.YCbCr_709" +
					"");
                Thread.Sleep(4000);
            }
        }
    }
}
