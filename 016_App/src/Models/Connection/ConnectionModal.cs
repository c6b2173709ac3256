/*
 * Holds the tester connection state: status text with its CSS colour string, mode, firmware
 * version, serial number, HDMI role selections, DP alt-mode roles, a config-click flag and the
 * sniffer state. Reset clears mode, role and config flags and sets isChangePrototypeReq back to
 * true. It leaves connection status, colour, firmware version, serial number and SnifferState
 * unchanged.
 */
using AppFrameWork;
using SelvaDex;

namespace SideBandApp.Models.Connection
{
    public class ConnectionModal
    {
        public string TesterConnectionStatus { get; set; } = "Not Connected";
        public string TesterMode { get; set; } = string.Empty;
        public string FWversion { get; set; }
        public string SerialNumber { get; set; }
        public string statusColor { get; set; } = "color:red";
        public bool HdmiSinkSelect { get; set; }
        public bool HdmiCableSelect { get; set; }
        public bool HdmiSrcSelect { get; set; }
        public bool isChangePrototypeReq { get; set; } = true;
        public bool IsConfigClicked { get; set; }
        public bool DPAltModeSink { get; set; }
        public bool DPAltModeSrc { get; set; }
        public SnifferState SnifferState { get; set; }
        public void Reset()
        {
            TesterMode = string.Empty;
            HdmiSinkSelect = false;
            HdmiCableSelect = false;
            HdmiSrcSelect = false;
            IsConfigClicked = false;
            DPAltModeSink = false;
            DPAltModeSrc = false;
            isChangePrototypeReq = true;
        }
    }
}
