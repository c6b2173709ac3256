/*
 * Request and send parameter models for the web UI, plus the IR-drop calibration model, whose
 * capture folder comes from the host's application data folder.
 */
using AppFrameWork.RealTimeDataModule;


namespace AppFrameWork.WebAppModels
{
    public class IRDropCalibrationModel
    {
        public int saveLocation;
        public int cableType;
        public string cableName;
        public string CaptureLocation;

        public IRDropCalibrationModel()
        {
            saveLocation = 0;          //Save location as testcase
            cableType = 0;             //Cable type selected 
            cableName = "";
            // Evaluated at construction, so FWAppObj.FWHost must be set by then; plain
            // concatenation relies on AppDataFolder ending with a path separator.
            CaptureLocation = FWAppObj.FWHost.AppDataFolder + "CableCompensation\\";
        }
    }

    public class RequestMessageModal
    {
        public int SupplyIndex;
        public int PDOIndex;
        public bool GiveBackFlag;
        public bool CapabilityMismatch;
        public bool USBCommunicationsCableMismatch;
        public bool USBSuspend;
        public bool UnchunckedExtendMessageSupport;
        public int OperatingCurrent;
        public int MaximumCurrent;
        public int MinimumCurrent;
        public int OperatingPower;
        public int MaximumPower;
        public int MinimumPower;
        public int PpsOperatingCurrent;
        public int OutputVoltage;

        public RequestMessageModal()
        {
            SupplyIndex = 0;
            PDOIndex = 0;
            GiveBackFlag = false;
            CapabilityMismatch = false;
            USBCommunicationsCableMismatch = false;
            USBSuspend = false;
            UnchunckedExtendMessageSupport = false;
            // Every current, power and voltage field starts at 1 rather than 0, while SupplyIndex
            // and PDOIndex start at 0 and all flags start false.
            OperatingCurrent = 1;
            MaximumCurrent = 1;
            MinimumCurrent = 1;
            OperatingPower = 1;
            MaximumPower = 1;
            MinimumPower = 1;
            PpsOperatingCurrent = 1;
            OutputVoltage = 1;
        }
    }

    public class SendMessageModal
    {
        public int SOPType;
        public int MessageType;
        public string SVID;

        public SendMessageModal()
        {
            // SOPType and MessageType start at 0, and SVID is kept as text rather than as a
            // number.
            SOPType = 0;
            MessageType = 0;
            SVID = "FF001";
        }
    }
}
