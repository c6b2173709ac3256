using LanriNex.BRIVATRA_API_Lib;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Connection Status Handling
    /// Demonstration Of Samples Using ConnectStatus
    /// </summary>
    internal class CheckStatus
    {
        GRLEMAPI objController = null;
      
        public void RunScript()
        {
            objController = new GRLEMAPI();
          
            // The connect call comes first, then ConnectStatus queries the state; neither result
            // is printed.
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            bool retval = objController.ConnectStatus();

        }
    }
}
