using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using System;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Test Engine Initialization Handling
    /// Demonstration Of Samples Using InitializeTestEngine
    /// </summary>
    public class InitializeTestEngine
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();

         // No connect call is made here; InitializeTestEngine(true) runs right after construction,
         // and its result alone picks the message.
         bool retVal =  objController.InitializeTestEngine(true);

            if(retVal)
                Console.WriteLine("Success");
            else
                Console.WriteLine("Failure");

        }
    }
}
