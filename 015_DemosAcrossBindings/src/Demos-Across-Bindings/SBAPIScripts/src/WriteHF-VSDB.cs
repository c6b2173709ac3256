/*
 * Connects to the tester and passes one fixed 14-byte array to WriteHF_VSDB_Block; the write runs
 * whatever the connect result.
 */
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;

using LanriNex;

using DPAuxDecoder.Enums;
using DPAuxDecoder;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For WriteHF_VSDB_Block Handling
    /// Demonstration Of Samples Using WriteHF_VSDB_Block  
    /// </summary>
    public class WriteHF_VSDB_Block
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            // The declared size fixes the array at 14 bytes, and a different number of initial
            // values would not compile.
            byte[] eArray = new byte[14] { 0xD8, 0x5D, 0xC4, 0x02, 0x05, 0x5A, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x54, 0x00 };
            objController.WriteHF_VSDB_Block(eArray);
        }
    }
}
