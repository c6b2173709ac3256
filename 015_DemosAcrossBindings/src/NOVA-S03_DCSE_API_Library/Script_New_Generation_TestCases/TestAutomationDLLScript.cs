/*
 * Initializes the controller's test engine with false and runs the HDMI 2.0 sink EDID HF-VSDB
 * requirement test, keeping the result list without printing it.
 */
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;
using System.Collections.Generic;
namespace SBAPIScripts
{
    class TestingTestEngineClass
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
           objController = new GRLEMAPI();

           objController.InitializeTestEngine(false);

            List<TestReturnValue> res = objController.HDMI20_Sink_EDID_HF_VSDB_Requirement_Test();
        }
    }
}
