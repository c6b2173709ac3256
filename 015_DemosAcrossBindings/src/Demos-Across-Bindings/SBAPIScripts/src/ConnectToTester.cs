using LanriNex.BRIVATRA_API_Lib;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Tester Connection Handling
    /// Demonstration Of Samples Using DiscoverIP
    /// </summary>
    internal class ConnectToTester
    {
        GRLEMAPI objController = null;
      
        public void RunScript()
        {
            objController = new GRLEMAPI();
          
            // The address comes from DiscoverIP instead of a fixed value; the connect result is
            // not checked.
            string IPconnect = objController.DiscoverIP();

            bool connectstate = objController.ConnectStatusChanged(IPconnect);

          
        }
    }
}
