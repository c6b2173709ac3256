using AppFrameWork;
using Brivatra.Core.APIController;
using SelvaDex;

namespace BeltaRex
{
    /// <summary>The C1 USB link: reports the tester connection state to the PD controllers.</summary>
    public static class DraleLor
    {
        public delegate void ConnectionStatusChange(bool isConnected);
        public static event ConnectionStatusChange OnConnectionStatusChange;
        public static void UpdateConnectionStatus(bool isConnected) => OnConnectionStatusChange?.Invoke(isConnected);
    }

    /// <summary>One firmware message of a message group (FwMsgGrp): header and payload bytes of a command.</summary>
    public class FwMsgCfg
    {
        public List<byte> MsgHdrPld = new List<byte>();
        public double TxTimer = 0;
        public bool IsNonPDmsg = false;
        public bool IsRxExpected = false;
        public bool IsRuntime = false;
        public SOP_TYPE sopType = SOP_TYPE.SOP;
        public string strmsgtype = "";
        public bool IsDescChecked = false;

        public FwMsgCfg(bool isRuntime, bool isRxExpected, SOP_TYPE sop, bool isNonPDmsg)
        {
            IsRuntime = isRuntime;
            IsRxExpected = isRxExpected;
            sopType = sop;
            IsNonPDmsg = isNonPDmsg;
        }
    }

    public class MyList<T> : List<T> { }

    public class FWMsgInfo { }

    public class Qd_Channels_Config
    {
        public LSADC_Channel m_Channel;
        public uint uiRawVal;
    }

    /// <summary>Pipe to an external sniffer (only made when sniffer forwarding is on).</summary>
    public class SifferPort { }

    /// <summary>12-bit test signal per LSADC channel: a ramp whose step grows with the channel number.</summary>
    public class TestSignal
    {
        private readonly Dictionary<int, int> m_Samples = new Dictionary<int, int>();
        public int getSampleValue(int channel)
        {
            m_Samples.TryGetValue(channel, out int sample);
            m_Samples[channel] = (sample + channel + 1) & 0xFFF;
            return sample;
        }
    }

    public enum LSADC { ADC0, ADC1, ADC2 }

    public enum c2Gen2AverageCountType { averageCount0, averageCount2, averageCount4, averageCount8 }

    /// <summary>First byte of a DMA read reply: which DMA the data come from.</summary>
    public enum DMAReadTypeChar { CClineChannel_A = 0xD0, CClineChannel_B = 0xD1, LSADCChannel = 0xD2, QDChannel = 0xD3 }

    public enum LSPDT_Platform_Register_Addr
    {
        LSADC_SAR0_CONTROL_N_CHN_SEL_ADDR = 0x04,
        LSADC_SAR1_CONTROL_N_CHN_SEL_ADDR = 0x08,
        LSADC_SAR2_CONTROL_N_CHN_SEL_ADDR = 0x0C,
        INTR_REG_ADDR = 0xD5,
    }

    /// <summary>CC/SBU DMA transaction of port A.</summary>
    public static class TransactionInfo
    {
        public const TxnType Port_A_Configuration = TxnType.USB_PD_CC;
        public const TxnType Port_A_Configuration_DP_DM = TxnType.DP_AUX;
        public const TxnType Port_A_Configuration_SBU = TxnType.USB_SBU;
    }

    public enum VCONN_SWAP_ENUM { Reject, Send, Accept, Send_Accept, NONE }

    /// <summary>PD specification revision field (00b 1.0, 01b 2.0, 10b 3.0).</summary>
    public enum Native_Revision { Pdrevision10, Pdrevision20, Pdrevision30 }

    /// <summary>Message source field of a firmware message record (FWReader).</summary>
    public enum SourceType { BMC_CC1_ACTIVE = 6, BMC_CC2_ACTIVE = 7 }

    public enum eLOAD_PPS_MODULE { NONE }

    public class C2ReworkInformation
    {
        public int Add_On_Board_Rework1 { get; set; }
        public int Add_On_Board_Rework2 { get; set; }
        public int Add_On_Board_Rework3 { get; set; }
        public int Add_On_Board_Rework4 { get; set; }
        public int SOM_Board_Rework1 { get; set; }
        public int SOM_Board_Rework2 { get; set; }
        public int HS_Sniffer_Board_Rework1 { get; set; }
        public int HS_Sniffer_Board_Rework2 { get; set; }
    }
}

namespace DPAuxDecoder.Models
{
    /// <summary>Field name of an EDID block container (no decoder in the repo builds one).</summary>
    public static class EDIDFldName
    {
        public const DPAuxDecoder.Enums.I2CFieldId BlockName = (DPAuxDecoder.Enums.I2CFieldId)(-1);
    }
}
