/*
 * Turns each tester operation into one request and reply exchange with the firmware. A method
 * packs its arguments into a byte payload, and FirmwareFrame.Request wraps it with a SETDATA or
 * GETDATA marker and the command. The adapter chosen in the constructor carries the frame. Write
 * returns the adapter's write result, ReadRaw keeps the whole reply trimmed to its received
 * length, and Read reduces it to the payload through FirmwareFrame.ReplyPayload. 16-bit lengths
 * and durations go low byte first. Register reads and writes share the address and length layout
 * built by Address.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using AppFrameWork;
using Brivatra.Core.Connection;

namespace Brivatra.Core.APIController
{
    /// <summary>
    /// Tester commands. Each one is encoded as a <see cref="FirmwareFrame"/> request and sent through the
    /// firmware adapter: write-only commands with Write (they return the bytes sent), read-type commands
    /// with Read (they return what the reply holds).
    /// </summary>
    public class FirmwareAPI
    {
        /// <summary>
        /// The adapter is fixed at construction; every command of this instance goes through it.
        /// </summary>
        public FirmwareAdapter FwAdapter { get; private set; }

        public FirmwareAPI(FirmwareAdapterType firmwareAdapterType, string ipAddress, SocketType socketType, ProtocolType protocolType, int port)
        {
            // Only an Ethernet adapter gets a socket, and only a DMA adapter is initiated. For any
            // other adapter type the address, socket and port arguments go unused.
            FwAdapter = new FirmwareAdapterEngine().CreateAdapter(firmwareAdapterType);
            if (FwAdapter is EthernetAdapter ethernetAdapter)
                ethernetAdapter.CreateSocket(ipAddress, socketType, protocolType, port);
            else if (FwAdapter is DMAAdapter dmaAdapter)
                dmaAdapter.Initiate();
        }

        #region Frame exchange
        private int Write(FirmwareCommand command, params byte[] payload)
        {
            // The command name is passed to the adapter as a label next to the frame; the returned
            // count is whatever the adapter's Write reports.
            return FwAdapter.Write(FirmwareFrame.Request(GetSet.SETDATA, command, payload), command.ToString());
        }

        private byte[] ReadRaw(FirmwareCommand command, params byte[] payload)
        {
            // The request buffer is passed by ref, so the adapter fills it, or replaces it, with
            // the reply, and count tells how many bytes arrived.
            byte[] buffer = FirmwareFrame.Request(GetSet.GETDATA, command, payload);
            int count = FwAdapter.Read(ref buffer, command.ToString());
            // Any count below the reply header size, including a negative one, gives an empty
            // array instead of a partial frame.
            if (count < FirmwareFrame.ReplyHeaderSize)
                return Array.Empty<byte>();
            // Trimming to count drops unused bytes past the reply, so later parsing sees only
            // received data.
            Array.Resize(ref buffer, count);
            return buffer;
        }

        private List<byte> Read(FirmwareCommand command, params byte[] payload)
        {
            byte[] reply = ReadRaw(command, payload);
            return FirmwareFrame.ReplyPayload(command, reply, reply.Length);
        }

        /// <summary>
        /// The layout is the prefix bytes, then the address through AddUInt32, then the length as
        /// two bytes, low first. Length 300 (0x012C) gives 0x2C, 0x01. Only the low 16 bits of the
        /// length are sent.
        /// </summary>
        private static byte[] Address(uint address, int length, params byte[] prefix)
        {
            List<byte> payload = new List<byte>(prefix);
            FirmwareFrame.AddUInt32(payload, address);
            payload.Add((byte)length);
            payload.Add((byte)(length >> 8));
            return payload.ToArray();
        }

        private int WriteMemory(FirmwareMemory memory, FirmwareBank bank, uint address, List<byte> data)
        {
            // A memory write payload is memory, bank, address, the data count as length, then the
            // data itself.
            List<byte> payload = new List<byte>(Address(address, data.Count, (byte)memory, (byte)bank));
            payload.AddRange(data);
            return Write(FirmwareCommand.WriteMemory, payload.ToArray());
        }
        #endregion

        #region Identity
        public string GetFirmwareVersion() => Encoding.ASCII.GetString(Read(FirmwareCommand.Version, (byte)VersionCheck.Firmware).ToArray());
        public string GetFPGAVersion() => Encoding.ASCII.GetString(Read(FirmwareCommand.Version, (byte)VersionCheck.FPGA).ToArray());
        public string GetSerailNumber() => Encoding.ASCII.GetString(Read(FirmwareCommand.SerialNumber).ToArray());
        public int SetDMABufferSize(BufferSize bufferSize) => Write(FirmwareCommand.DMABufferSize, (byte)bufferSize);
        #endregion

        #region Role and mode
        /// <summary>
        /// Every role command sends the interface type byte before the role byte.
        /// </summary>
        public int SetHDMIToSinkTestingMode() => Write(FirmwareCommand.TesterRole, (byte)SC_Type.HDMI, (byte)OperationRole.Sink);
        public int SetHDMIToSourceTestingMode() => Write(FirmwareCommand.TesterRole, (byte)SC_Type.HDMI, (byte)OperationRole.Source);
        public int SetHDMIToCableTestingMode() => Write(FirmwareCommand.TesterRole, (byte)SC_Type.HDMI, (byte)OperationRole.CableTesting);
        public int SetPDTesterRole(OperationRolePD rolePD) => Write(FirmwareCommand.TesterRole, (byte)SC_Type.PD, (byte)rolePD);
        public int SetDPTesterRole(OperationRole role) => Write(FirmwareCommand.TesterRole, (byte)SC_Type.DP, (byte)role);
        public int SetDPLegacyTesterRole(OperationRole role) => Write(FirmwareCommand.TesterRole, (byte)SC_Type.DPLegacy, (byte)role);
        public int SetModeOfOperation(OperationMode mode, SC_Type scType) => Write(FirmwareCommand.ModeOfOperation, (byte)scType, (byte)mode);
        public int Control_Command(ControlCmds controlCmds) => Write(FirmwareCommand.Control, (byte)controlCmds);
        public int SwitchToDPOverTypeC() => Write(FirmwareCommand.DPType, (byte)DPTypeConfig.DP_OVER_TYPE_C);
        public int SwitchToDpLegacy() => Write(FirmwareCommand.DPType, (byte)DPTypeConfig.DP_LEGACY);
        public int SetDPSnifferControl(OperationController operation) => Write(FirmwareCommand.DPSnifferControl, (byte)operation);
        public int SDCardAccess(SDCard sDCard) => Write(FirmwareCommand.SDCardAccess, (byte)sDCard);
        public int ControllerPowerReset(byte delayTime) => Write(FirmwareCommand.ControllerPowerReset, delayTime);
        public int SetDefaultVDM() => Write(FirmwareCommand.DefaultVDM);
        public int ConfigureVDM(byte msb, byte lsb, OperationRole role) => Write(FirmwareCommand.ConfigureVDM, msb, lsb, (byte)role);
        public int Configure_VDM_Response(List<byte> response) => Write(FirmwareCommand.VDMResponse, response.ToArray());
        public int EnterInFVT() => Write(FirmwareCommand.FVTMode);
        #endregion

        #region Hot plug
        /// <summary>
        /// The plain HPD calls are the timed variants with both time bytes set to zero.
        /// </summary>
        public int SetHPDoNHDMI(HDMiHPdStates state) => SetHPDoNHDMITimeDuration(state, 0, 0);
        public int SetHPDoNHDMITimeDuration(HDMiHPdStates state, byte timeInSeconds, byte timeInMs) => Write(FirmwareCommand.HDMIHPD, (byte)state, timeInSeconds, timeInMs);
        /// <summary>
        /// timeDuration is cast to one byte, so only its low 8 bits are sent: 300 becomes 44.
        /// </summary>
        public int SetAttentionVDMInitiate(HPDControl control, int timeDuration) => Write(FirmwareCommand.AttentionVDMHPD, (byte)control, (byte)timeDuration);
        public int SetLegDPHPD(HPDControl control) => SetLegDPHPDWithTimeDuration(control, 0, 0);
        public int SetLegDPHPDWithTimeDuration(HPDControl control, byte timeInMs, byte timeInUs) => Write(FirmwareCommand.LegacyDPHPD, (byte)control, timeInMs, timeInUs);
        public int AttentionVDMHPD_IRQ() => Write(FirmwareCommand.AttentionVDMHPDIRQ);
        #endregion

        #region DP link training
        /// <summary>
        /// The two link training calls differ only in their second byte, 0x14 here and 0x20 in
        /// EnableLT_2_0.
        /// </summary>
        public int EnableLT_1_4(LaneCount laneCount, LinkRate linkRate, byte lane_0_1, byte lane_2_3, SSC ssc) => Write(FirmwareCommand.LinkTraining, 0x14, (byte)laneCount, (byte)linkRate, lane_0_1, lane_2_3, (byte)ssc);
        public int EnableLT_2_0(LaneCount laneCount, LinkRate linkRate, byte lane_0_1, byte lane_2_3, SSC ssc) => Write(FirmwareCommand.LinkTraining, 0x20, (byte)laneCount, (byte)linkRate, lane_0_1, lane_2_3, (byte)ssc);
        public int DefaultlinkTrainingdisable() => Write(FirmwareCommand.LinkTrainingDisable);
        public int DefaultDPCDSet() => Write(FirmwareCommand.DefaultDPCDSet);
        /// <summary>
        /// The emphasis level is sent before the voltage level, the reverse of the enum names'
        /// order.
        /// </summary>
        public int SwingadjustmentLT(Operation operation, DPLaneCount laneCount, LinkRate linkRate, VOLTAGE_SWING_PRE_EMPHASIS emphLevel, VOLTAGE_SWING_PRE_EMPHASIS voltLevel) => Write(FirmwareCommand.SwingAdjustment, (byte)operation, (byte)laneCount, (byte)linkRate, (byte)emphLevel, (byte)voltLevel);
        #endregion

        #region Register reads
        /// <summary>Copies the tester's own DPCD into the DUT data buffer (read it with <see cref="GetDUTData"/>).</summary>
        public List<byte> GetDataFromDPCD(uint address, int length) => Read(FirmwareCommand.ReadTesterMemory, Address(address, length, (byte)FirmwareMemory.DPCD));
        public List<byte> GetDataFromEDID(uint address, int length) => Read(FirmwareCommand.ReadTesterMemory, Address(address, length, (byte)FirmwareMemory.EDID));
        /// <summary>Reads the DUT's DPCD over AUX into the DUT data buffer; <see cref="GetDPCDReadStatus"/> turns 1 when done.</summary>
        public List<byte> GetDUTDataFromDPCD(uint address, int length) => Read(FirmwareCommand.ReadDutDPCD, Address(address, length));
        /// <summary>Reads the next lastOffset+1 bytes of the DUT's EDID (sequential I2C-over-AUX read) into the DUT data buffer.</summary>
        public List<byte> GetDUTDataFromEDID(int lastOffset) => Read(FirmwareCommand.ReadDutEDID, (byte)lastOffset, (byte)(lastOffset >> 8));
        /// <summary>
        /// A DUT DPCD read runs in three steps: start it with GetDUTDataFromDPCD, poll here until
        /// the status is 1, then fetch the bytes with GetDUTData.
        /// </summary>
        public int GetDPCDReadStatus()
        {
            List<byte> status = Read(FirmwareCommand.DPCDReadStatus);
            // An empty reply payload counts as status 0, the same as not done.
            return status.Count > 0 ? status[0] : 0;
        }
        public List<byte> GetDUTData() => Read(FirmwareCommand.DutData);
        /// <summary>
        /// The DUT and cable SCDCS reads share one command and differ only in the bank byte in
        /// front of the address.
        /// </summary>
        public List<byte> GetDUTSCDCSData(uint address, int length) => Read(FirmwareCommand.ReadDutSCDCS, Address(address, length, (byte)FirmwareBank.Dut));
        public List<byte> GetCableSCDCSData(uint address, int length) => Read(FirmwareCommand.ReadDutSCDCS, Address(address, length, (byte)FirmwareBank.Cable));
        /// <summary>E-DDC read of the DUT's EDID: segment, offset in the segment, length.</summary>
        public List<byte> GetDutEDIDData(int segment, uint offset, int length) => Read(FirmwareCommand.ReadDutEDIDSegment, Address(offset, length, (byte)FirmwareBank.Dut, (byte)segment));
        /// <summary>
        /// The prefix sends the bank byte before the segment byte.
        /// </summary>
        public List<byte> GetCableEDIDData(int segment, uint offset, int length) => Read(FirmwareCommand.ReadDutEDIDSegment, Address(offset, length, (byte)FirmwareBank.Cable, (byte)segment));
        /// <summary>
        /// select is sent unchanged as the first payload byte.
        /// </summary>
        public List<byte> GetScdcsData(uint address, int length, int select) => Read(FirmwareCommand.ReadTesterSCDCS, Address(address, length, (byte)select));
        /// <summary>The tester's own EDID: 128-byte block, offset in the block, length.</summary>
        public List<byte> GetEDIDdata(int block, uint offset, int length) => Read(FirmwareCommand.ReadTesterEDID, Address((uint)(block * 128) + offset, length));
        #endregion

        #region Register writes
        /// <summary>
        /// All three SCDCS writes go through WriteMemory, which picks the bank by method.
        /// </summary>
        public int SetSCDCSWrite(uint address, List<byte> data, int select) => WriteMemory(FirmwareMemory.SCDCS, FirmwareBank.Tester, address, data);
        public int SetDutSCDCSWrite(uint address, List<byte> data, int select) => WriteMemory(FirmwareMemory.SCDCS, FirmwareBank.Dut, address, data);
        public int SetCableSCDCSWrite(uint address, List<byte> data, int select) => WriteMemory(FirmwareMemory.SCDCS, FirmwareBank.Cable, address, data);
        /// <summary>
        /// DUT_SELECT writes the DUT bank; any other ConfigCtrl value writes the tester bank.
        /// </summary>
        public int SetDataToTesterDPCD(uint address, List<byte> data, ConfigCtrl configCtrl) => WriteMemory(FirmwareMemory.DPCD, configCtrl == ConfigCtrl.DUT_SELECT ? FirmwareBank.Dut : FirmwareBank.Tester, address, data);
        public int SetDataToTesterEDID(uint address, List<byte> data) => WriteMemory(FirmwareMemory.EDID, FirmwareBank.Tester, address, data);
        /// <summary>
        /// The address is block × 128 + offset: block 1 with offset 5 gives 133. The product is
        /// computed as int before the cast to uint.
        /// </summary>
        public int SetEDIDWrite(int block, uint offset, List<byte> data) => WriteMemory(FirmwareMemory.EDID, FirmwareBank.Tester, (uint)(block * 128) + offset, data);
        #endregion

        #region ADC
        public int SetLSADCBasicConfig(OperationController operation) => Write(FirmwareCommand.LSADCBasicConfig, (byte)operation);
        public int SetLSADCReadChannel(int channel) => Write(FirmwareCommand.LSADCReadChannel, (byte)channel);
        /// <summary>
        /// The payload is the operation byte followed by one byte per channel in list order; an
        /// empty list sends the operation alone.
        /// </summary>
        public int SetChannelsforLsadc(List<LSADCChannel> channels, SetOperation operation)
        {
            List<byte> payload = new List<byte>() { (byte)operation };
            channels.ForEach(channel => payload.Add((byte)channel));
            return Write(FirmwareCommand.LSADCChannels, payload.ToArray());
        }
        /// <summary>Reads an LSADC register; dataBuffer gets the reply payload (LE16 value first).</summary>
        public int Read_LSADC_Reg(ref byte[] dataBuffer, int channel)
        {
            // dataBuffer is replaced by a new array, and the return value is its length.
            dataBuffer = Read(FirmwareCommand.ReadLSADCReg, (byte)channel).ToArray();
            return dataBuffer.Length;
        }
        public int HSADCStreamerConfig(DMAController controller) => Write(FirmwareCommand.HSADCStreamerConfig, (byte)controller);
        public int SetHSADCBasicConfig(OperationController operation) => Write(FirmwareCommand.HSADCBasicConfig, (byte)operation);
        public int SetHSADCControlConfig(HSADCChannel channel, HSADCLineSelect line) => Write(FirmwareCommand.HSADCControlConfig, (byte)channel, (byte)line);
        /// <summary>
        /// The duration goes as two bytes, low first: 1000 ms gives 0xE8, 0x03; longer durations
        /// lose their upper bits.
        /// </summary>
        public int SetHSADCTriggerPoint(HSADCChannel channel, HSADCLineSelect line, HSADCTriggerPoint triggerPoint, HSADCTriggerDirection direction, int durationInMilliseconds)
            => Write(FirmwareCommand.HSADCTriggerPoint, (byte)channel, (byte)line, (byte)triggerPoint, (byte)direction, (byte)durationInMilliseconds, (byte)(durationInMilliseconds >> 8));
        #endregion

        #region DMA
        /// <summary>
        /// The DMA type, controller and transaction type bytes are sent in that order.
        /// </summary>
        public int Configure_CC_DMA_SBU(DMAType dmaType, DMAController controller, TxnType txnType) => Write(FirmwareCommand.ConfigureDMA, (byte)dmaType, (byte)controller, (byte)txnType);
        /// <summary>Whole DMA reply: 16-byte header (0xD0, valid count LE16, ...) then the captured bytes.</summary>
        public int ReadDMAData(DMAType dmaType, out byte[] readBuffer)
        {
            // ReadRaw is used instead of Read, so the header stays in the buffer and callers parse
            // it themselves. The result is empty when the reply was shorter than the reply header.
            readBuffer = ReadRaw(FirmwareCommand.ReadDMA, (byte)dmaType);
            return readBuffer.Length;
        }
        public int GetDDRData(ref byte[] readBuffer)
        {
            // Like the DMA read, the DDR read returns the whole trimmed reply, header included.
            readBuffer = ReadRaw(FirmwareCommand.ReadDDR);
            return readBuffer.Length;
        }
        public int Get_Streamer_Data(ref byte[] readBuffer)
        {
            // The streamer data also comes back as the whole reply, not just its payload.
            readBuffer = ReadRaw(FirmwareCommand.ReadStreamer);
            return readBuffer.Length;
        }
        public int ReadHSADCStreamerData(ref byte[] readBuffer)
        {
            // HSADC streamer data likewise keeps the reply header; a short reply gives length 0.
            readBuffer = ReadRaw(FirmwareCommand.ReadHSADCStreamer);
            return readBuffer.Length;
        }
        #endregion
    }
}
