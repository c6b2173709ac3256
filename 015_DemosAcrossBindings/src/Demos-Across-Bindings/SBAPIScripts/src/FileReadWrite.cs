using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For EDID File Handling
    /// Demonstration Of Samples Using WriteEDIDFile
    /// </summary>
    internal class FileReadWrite
    {

        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            // The return value is ignored; the EDID read and file write run whether or not the
            // connection succeeded.
            objController.ConnectStatusChanged("192.168.255.1");
            // ReadCompleteEDID runs before WriteEDIDFile.
            objController.ReadCompleteEDID();

            objController.WriteEDIDFile();
        }
    }
}
