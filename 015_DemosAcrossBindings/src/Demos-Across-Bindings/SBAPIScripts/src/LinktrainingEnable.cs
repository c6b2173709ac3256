/*
 * Runs the same DP standard-mode PD bring-up as the other link-training script, then enables link
 * training with EnableLT_1_4. That call uses four lanes, HBR2, SSC enabled and two lane-setting
 * bytes. The bytes come from SetLane_0_1 and SetLane_2_3, which must run before the enable call
 * because their return values are its arguments. After 4 s, DefaultlinkTrainingdisable runs,
 * captured messages are fetched, and the session is detached and capture stopped.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using System.Collections.Generic;
using System.Threading;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Link Training Handling
    /// Demonstration Of Samples Using EnableLT_1_4
    /// </summary>
    internal class LinkTrainingEnable1_4
    {
        BrivatraSBController apiController = null;
        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");


            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();
            bool res = true;
            int uddata = 0;
            string msg = string.Empty;
            byte a = 0x1E;
            List<byte> list = new List<byte>();
            list.Add(a);
            
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
                apiController.EnterToDPStandardMode();
                //Start AUX Capture
                apiController.StartCapture();
                //VDM Configuration
                apiController.Detach();

                apiController.SetControllerMode(OperationRole.SINK);
                apiController.ConfigureVDM(0xFE, 0x40, OperationRole.SINK);
                apiController.Attach();

                byte set0_1 = apiController.SetLane_0_1(VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_2, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_3, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_0);
                byte set2_3 = apiController.SetLane_2_3(VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1);
                apiController.EnableLT_1_4(LaneCount.LANE_4, LinkRate.HBR2, set0_1, set2_3, SSC.ENABLE);


                // This 4 s pause is the only gap between EnableLT_1_4 and
                // DefaultlinkTrainingdisable.
                Thread.Sleep(4000);

                apiController.DefaultlinkTrainingdisable();

                ////CAPTURE READ
                var pdMsgs = apiController.GetMessages(true); //Get the new PD PINGS
                // Detach comes before StopCapture, the same teardown order used by the other
                // capturing PD scripts here.
                apiController.Detach();
                apiController.StopCapture();


            }
        }
    }
}
