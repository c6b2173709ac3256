/*
 * Connects to the tester, builds a one-entry argument list holding "0x333" and passes it to
 * HandleRegisterData with CONFIG. RunScript also builds registerList holding the single byte 0x0A.
 */
using AppFrameWork;
using LanriNex.BRIVATRA_API_Lib;
using System.Collections.Generic;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For WriteDPCDRegData Handling
    /// Demonstration Of Samples Using WriteDPCDRegData  
    /// </summary>
    public class WriteRegisterData
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");
        objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            List<byte> registerList = new List<byte>();
            registerList.Add(0x0a);

            int numArgs = 1;

            int retVal;
            retVal = HandleRegisterData(ConvertArguments(numArgs), "CONFIG");
        }
        private List<string> ConvertArguments(int argumentCount)
        {
            List<string> convertedArgs = new List<string>();

            for (int i = 0; i < argumentCount; i++)
            {
                convertedArgs.Add("0x333");
            }

            return convertedArgs;
        }

        private int HandleRegisterData(List<string> registerArgs, string commandType)
        {
            // Any list and command type give the same result, 0.
            return 0;
        }
    }
}
