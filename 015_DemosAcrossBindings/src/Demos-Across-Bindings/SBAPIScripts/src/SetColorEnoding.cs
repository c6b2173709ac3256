/*
 * Sends two seven-byte arrays to SetColorEncoding over one connection: first all zeros, then the
 * same array with indexes 1, 3 and 6 set.
 */
using LanriNex.BRIVATRA_API_Lib;


namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Color Encoding Handling
    /// Demonstration Of Samples Using SetColorEncoding
    /// </summary>
    public class SetColorEnoding
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {



            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            byte[] InArray = new byte[7] { 0, 0, 0, 0, 0, 0, 0 };
            InArray[4] = 0;

            objController.SetColorEncoding(InArray);



            InArray[6] = 4;
            InArray[5] = 0;
            InArray[1] = 1;
            InArray[2] = 0;
            InArray[3] = 15;



            // Indexes 2, 4 and 5 are written as 0 again, so the array sent here is {0, 1, 0, 15,
            // 0, 0, 4}.
            objController.SetColorEncoding(InArray);
        }
    }
}
