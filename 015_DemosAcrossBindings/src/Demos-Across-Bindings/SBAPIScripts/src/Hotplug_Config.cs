using LanriNex.BRIVATRA_API_Lib;


namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For Hot Plug Handling
    /// Demonstration Of Samples Using SetHotPlugOn
    /// </summary>
    internal class HotplugConfig
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            // Runs whether or not connectstate is true.
            objController.SetHotPlugOn();

        }
    }
}
