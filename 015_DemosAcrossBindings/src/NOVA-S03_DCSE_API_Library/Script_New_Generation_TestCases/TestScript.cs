/*
 * Sets the framework host and creates both controller objects, with no connect call and no command
 * sent to the tester.
 */
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;

namespace SBAPIScripts
{
    class TestScript
    {
        BrivatraSBController apiController = null;

        GRLEMAPI objController = null;

        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");

            apiController = new BrivatraSBController();

            objController = new GRLEMAPI();
        }
    }
}
