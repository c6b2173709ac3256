using AppFrameWork;
using Brivatra.Core.APIController;
using NorveVo;
using SelvaDex;

namespace BeltaRex
{
    /// <summary>
    /// The part of PD_Controller the other two parts call: the link to the tester (every command ends in
    /// WriteReg(0xD5, 0, frame, length, description) over the C2 Ethernet link or the C2 USB link), the link
    /// state, and the commands built on it. DMA/LSADC/sniffer configuration goes through the sideband
    /// FirmwareAPI (_dataHandleObj.FwAPI), as ExecutionEngine does.
    /// </summary>
    public partial class PD_Controller
    {
        public static ControllerCommSelect ControllerComm = ControllerCommSelect.C2_Ethernet_Comm;
        public static int ControllerIndex = 0;
        private static readonly Dictionary<int, BrivatraEthernetLink_C2> m_ControllerLst = new Dictionary<int, BrivatraEthernetLink_C2>();
        public static bool IsEnableEndpoint2 = false;
        /// <summary>Description of the last command written (FwMsgGrp names its non-PD messages with it).</summary>
        public static string FW_APIDescription = "";
        public static CommunicationPORT CommPORT = CommunicationPORT.Port_A_Comm;
        public static double m_HSADC_Capturetime = 1;
        public bool IsVPDdevice = false;

        /// <summary>Frame header of a DMA read reply (type, valid count LE16, ...): the data start here.</summary>
        public const int DMAReplyHeaderSize = 16;

        private void statusupdate(bool isConnected)
        {
            m_ControllerStatus = isConnected;
            status = isConnected ? "CONNECTED" : "DISCONNECTED";
        }

        /// <summary>Sends one command frame (the first length bytes of buffer) to the tester.</summary>
        public bool WriteReg(byte i2cAddress, byte regAddress, byte[] buffer, int length, string description)
        {
            bool bStatus = false;
            try
            {
                byte[] frame = buffer.Take(length).ToArray();
                m_databuffer_PDC = frame;
                FW_APIDescription = description;
                if (IsTesterCommEn)
                    bStatus = objpacketlog.WriteFWCommand(frame, ControllerIndex, DelayinMilliSec, description);
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> WriteReg()", exp);
            }
            return bStatus;
        }

        /// <summary>Sends the read command in buffer; buffer gets the tester's reply.</summary>
        public bool ReadReg(ref byte[] buffer, string description, bool isDataReadCommand)
        {
            bool bStatus = false;
            try
            {
                FW_APIDescription = description;
                bStatus = objpacketlog.ReadFWCommand(ref buffer, ControllerIndex, description, isDataReadCommand);
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> ReadReg()", exp);
            }
            return bStatus;
        }

        #region PD messages
        /// <summary>Runtime message: 0x50, SOP, VDM command, count, data (for control messages the header bytes).</summary>
        public bool SendRuntimeCommand(VDM_CMD vdmCmd, byte[] data, SOP_TYPE sopType)
        {
            List<byte> frame = new List<byte>() { 0x50, (byte)sopType, (byte)vdmCmd, (byte)data.Length };
            frame.AddRange(data);
            return WriteReg(0xD5, 0, frame.ToArray(), frame.Count, "Runtime command : " + vdmCmd.ToString());
        }

        private bool SendReset(byte resetType, string description) => WriteReg(0xD5, 0, new byte[] { 0x51, resetType }, 2, description);
        public bool SendHardReset() => SendReset(0x01, "Hard reset");
        public bool SendCableReset() => SendReset(0x02, "Cable reset");
        public bool SendSoftReset() => SendReset(0x03, "Soft reset");

        /// <summary>BIST: 0x52, SOP, BIST mode (BIST data object mode field: 0101b carrier mode, 1000b test data).</summary>
        public bool SendBIST_CM2(SOP_TYPE sopType) => WriteReg(0xD5, 0, new byte[] { 0x52, (byte)sopType, 0x05 }, 3, "BIST carrier mode 2");
        public bool Send_BIST_Test_Data_Temp(SOP_TYPE sopType) => WriteReg(0xD5, 0, new byte[] { 0x52, (byte)sopType, 0x08 }, 3, "BIST test data");

        /// <summary>Swap requests: 0x53, control message type (DR_Swap 9, PR_Swap 10, VCONN_Swap 11), option.</summary>
        public bool SendDRSwap(DR_SWAP_ENUM option) => WriteReg(0xD5, 0, new byte[] { 0x53, 0x09, (byte)option }, 3, "DR swap : " + option);
        public bool SendPRSwap(PR_SWAP_ENUM option) => WriteReg(0xD5, 0, new byte[] { 0x53, 0x0A, (byte)option }, 3, "PR swap : " + option);
        public bool SendVCONNSwap(VCONN_SWAP_ENUM option) => WriteReg(0xD5, 0, new byte[] { 0x53, 0x0B, (byte)option }, 3, "VCONN swap : " + option);

        public bool SetTesterMsgRevNum(int revision, bool enable) => WriteReg(0xD5, 0, new byte[] { 0x54, (byte)revision, (byte)(enable ? 1 : 0) }, 3, "Tester message revision");
        public bool MaskPacketErrors(MaskPacketError mask) => WriteReg(0xD5, 0, new byte[] { 0x55, (byte)mask }, 2, "Mask packet errors : " + mask);
        public bool Enable_Disable_SinkTxOK(bool enable) => WriteReg(0xD5, 0, new byte[] { 0x56, (byte)(enable ? 1 : 0) }, 2, "Sink Tx OK");
        public bool Set_NoiseParameters(NoiseControlEnum noise, bool enable) => WriteReg(0xD5, 0, new byte[] { 0x57, (byte)noise, (byte)(enable ? 1 : 0) }, 3, "Noise : " + noise);

        /// <summary>Not-to-send mask of the 0x5A frame: message type in byte 1, VDM command in byte 2, PDC PS_RDY flag 0x10 in byte 4.</summary>
        private uint GetMsgTypebytes_NotToSend(MsgType msgType, VDM_CMD vdmCmd, bool isPdc_PSR)
        {
            uint u24MsgReq = (uint)((byte)msgType) | ((uint)((byte)vdmCmd) << 8);
            if (isPdc_PSR)
                u24MsgReq |= 0x10u << 24;
            return u24MsgReq;
        }
        #endregion

        #region VBUS and VCONN
        public bool SetTesterVBUSVoltageForGen2(int operationMode, double voltageInV, double currentLimitInA, int ocpOvershootEnable, int percentOfOCPLimit, int ocpPPSEnable, int triggerInd)
            => new PrivoFen.C2Gen2.PD_Controller_C2Gen2(this).SetTesterVBUSVoltage(operationMode, voltageInV, currentLimitInA, ocpOvershootEnable, percentOfOCPLimit, ocpPPSEnable, triggerInd);
        public bool SetTesterVBUSVoltage(int operationMode, double voltageInV, double currentLimitInA)
            => SetTesterVBUSVoltageForGen2(operationMode, voltageInV, currentLimitInA, 0, 0, 0, 0);
        public bool SetTesterVCONNVoltageForGen2(double voltageInV)
            => new PrivoFen.C2Gen2.PD_Controller_C2Gen2(this).SetTesterVCONNVoltage(voltageInV, CURRENT_LIMIT, 0, 0, 0, 0);
        public bool SetVCONN_Voltage(double voltageInV, bool isVconn3V) => SetTesterVCONNVoltageForGen2(isVconn3V ? 3.0 : voltageInV);
        #endregion

        #region Streaming, DMA and LSADC
        private bool IsFwApiConnected => _dataHandleObj.FwAPI != null && _dataHandleObj.IsDeviceConnected();

        public void Configure_CC_DMA_SBU(DMAType dmaType, DMAController controller, TxnType txnType)
        {
            if (IsFwApiConnected)
                _dataHandleObj.FwAPI.Configure_CC_DMA_SBU(dmaType, controller, txnType);
        }
        public void LSADC_Basic_Config(OperationController operation)
        {
            if (IsFwApiConnected)
                _dataHandleObj.FwAPI.SetLSADCBasicConfig(operation);
        }
        public void SetChannelsforLsadc(List<LSADCChannel> channels, SetOperation operation = SetOperation.Write)
        {
            if (IsFwApiConnected)
                _dataHandleObj.FwAPI.SetChannelsforLsadc(channels, operation);
        }
        public void DPSnifferControl(OperationController operation)
        {
            if (IsFwApiConnected)
                _dataHandleObj.FwAPI.SetDPSnifferControl(operation);
        }
        /// <summary>1 attaches, any other value detaches.</summary>
        public void AttachDetach(int attach)
        {
            if (IsFwApiConnected)
                _dataHandleObj.FwAPI.Control_Command(attach == 1 ? ControlCmds.ATTACH : ControlCmds.DETACH);
        }

        /// <summary>DMA streaming on/off: FE 02 dma controller.</summary>
        public bool Streaming_Start_Stop(DMAType dmaType, DMAController controller)
            => WriteReg(0xD5, 0, new byte[] { 0xFE, 0x02, (byte)dmaType, (byte)controller }, 4, "Streaming " + dmaType + " " + controller);

        /// <summary>Sub-sampling ratio of one LSADC channel: the FPGA register of its channel pair (0x20 + 4 * (channel / 2)).</summary>
        public bool Set_LSADC_Sampling_Rate(int channel, int subSamplingRatio)
        {
            byte[] frame = new byte[] { 0xFE, 0x81, 0x02, (byte)(0x20 + 4 * (channel / 2)), 0x02, 0x00, 0x00,
                (byte)subSamplingRatio, (byte)(subSamplingRatio >> 8), (byte)subSamplingRatio, (byte)(subSamplingRatio >> 8) };
            return WriteReg(0xD5, 0, frame, frame.Length, "Set Sub Sampling Ratio for Channel " + channel);
        }

        /// <summary>LSADC sample rate of the FPGA, samples per second over all channels.</summary>
        public double GetADCSampleRate_FPGA() => 50000;

        /// <summary>Reads one DMA buffer: FE 01 01 dma; the reply is a 16-byte header (type D0+dma, valid count LE16, ...) and the data.</summary>
        public byte[] ReadDMAData(DMAList dma, string description)
        {
            byte[] buffer = new byte[] { 0xFE, 0x01, 0x01, (byte)dma };
            if (!ReadReg(ref buffer, description == "" ? "Read DMA " + dma : description, true))
                return new byte[DMAReplyHeaderSize];
            return buffer;
        }
        public List<byte> ReadDMA(DMAType dmaType)
            => ReadDMAData(dmaType == DMAType.LSADC_DMA ? DMAList.DMA2_LSADC_Port_A_B : DMAList.DMA0_CCLinePortA, "").ToList();

        public List<LSADC_DataRead> ReadLSADCregisters_withoutAbs(List<LSADC_Channel> channels)
        {
            List<LSADC_DataRead> readData = new List<LSADC_DataRead>();
            foreach (LSADC_Channel channel in channels)
            {
                byte[] dataBuffer = new byte[0];
                if (IsFwApiConnected)
                    _dataHandleObj.FwAPI.Read_LSADC_Reg(ref dataBuffer, (int)channel);
                uint raw = dataBuffer.Length > 1 ? (uint)(dataBuffer[1] << 8 | dataBuffer[0]) : 0;
                readData.Add(new LSADC_DataRead(channel, FWAppObj.FWHost.RTDataManager.Decode12BitADCValue_withoutAbs((int)channel, (int)raw), raw));
            }
            return readData;
        }

        /// <summary>Tester cable IR-drop compensation: 0x58, port, enable, IR-drop type, cable.</summary>
        public bool CableIrDropConfiguration(bool enable, LSADC_Configuration channels, IrDropCableTypes type, TestCable cable, ControllerPort port)
            => WriteReg(0xD5, 0, new byte[] { 0x58, (byte)port, (byte)(enable ? 1 : 0), (byte)type, (byte)cable }, 5, "Cable IR drop configuration");
        #endregion

        #region FRAM
        /// <summary>Starts a FRAM read: 6B 01 'R' length offsetHi offsetLo.</summary>
        public bool InitiateCalibrationData(uint offset, uint length)
            => WriteReg(0xD5, 0, new byte[] { 0x6B, 0x01, (byte)'R', (byte)length, (byte)(offset >> 8), (byte)offset }, 6, "Initiate calibration data");

        /// <summary>Fetches the FRAM bytes the last InitiateCalibrationData asked for: 6B 01 'G'.</summary>
        public bool GetCalibrationData(ref byte[] data)
        {
            byte[] buffer = new byte[] { 0x6B, 0x01, (byte)'G' };
            bool bStatus = ReadReg(ref buffer, "Get calibration data", false);
            if (bStatus)
                Array.Copy(buffer, data, Math.Min(buffer.Length, data.Length));
            return bStatus;
        }
        #endregion

        /// <summary>VDM response the tester gives, in the layout BrivatraSBController.SendVendorDefinedMessage sends:
        /// 0x80 | command (SOP; Discover Identity 0 ... DP Configure 7), VDO count, 0x4F, count &lt;&lt; 4, the VDOs (LE).</summary>
        public int Configure_VDM_Response(VDM_CMD cmdType, VendorDefinedMessage responseMessage, SOP_TYPE sopType = SOP_TYPE.SOP)
        {
            VDM_CMD[] commands = { VDM_CMD.Discover_Identity, VDM_CMD.Discover_SVIDS, VDM_CMD.Discover_MODES, VDM_CMD.Enter_Mode,
                VDM_CMD.Exit_Mode, VDM_CMD.Attention, VDM_CMD.DisplayPort_Status_Update, VDM_CMD.DisplayPort_Configure };
            byte sop = sopType == SOP_TYPE.SOP ? (byte)(Math.Max(Array.IndexOf(commands, cmdType), 0) | 0x80) : (byte)0;
            List<byte> vdos = UsbPDHelper.ConvertUNITtoBYTE(responseMessage.GetByteData());
            int count = vdos.Count / 4;
            List<byte> response = new List<byte>() { sop, (byte)count, 0x40 | 0x0F, (byte)(count << 4) };
            response.AddRange(vdos);
            if (IsFwApiConnected)
                return _dataHandleObj.FwAPI.Configure_VDM_Response(response);
            return 0;
        }
    }
}
