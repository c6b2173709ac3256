extern alias standin;
using AppFrameWork;
using Brivatra.Core.APIController;
using Brivatra.Core.Connection;
using EthernetRead;
using Xunit;
using standin::TesterStandIn;
using Bank = standin::Brivatra.Core.APIController.FirmwareBank;
using Memory = standin::Brivatra.Core.APIController.FirmwareMemory;

namespace FwCore.Tests
{
    /// <summary>
    /// All tests share FWAppObj.FWHost, DataHandle.Instance, static flags and the server, so
    /// running them in parallel would mix their state.
    /// </summary>
    [CollectionDefinition("Tester", DisableParallelization = true)]
    public class TesterCollection { }

    /// <summary>
    /// The tester jobs through ExecutionEngine, against the tester stand-in on TESTER_IP (FwCore.runsettings: 127.0.0.4).
    /// </summary>
    [Collection("Tester")]
    public class ExecutionEngineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Tester. Memory
        /// written before Connect is what the server serves.
        /// </summary>
        private readonly Tester tester = new Tester();
        private TesterServer server;

        /// <summary>
        /// Runs once per process. TESTER_IP is set only when it is absent, so the runsettings value
        /// wins. The host folder is per process.
        /// </summary>
        static ExecutionEngineTests()
        {
            if (Environment.GetEnvironmentVariable("TESTER_IP") == null)
                Environment.SetEnvironmentVariable("TESTER_IP", "127.0.0.4");
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "FwCore.Tests." + Environment.ProcessId));
        }

        public void Dispose()
        {
            // server is null when a test never called Connect.
            server?.Dispose();
            // DpRoleSwap is static; it is reset so a value from one test does not carry into the
            // next.
            ExecutionEngine.DpRoleSwap = false;
        }

        private ExecutionEngine Connect(FirmwareAdapterType adapterType = FirmwareAdapterType.EthernetAdapter)
        {
            server = new TesterServer(tester);
            server.Start(announce: false);
            ExecutionEngine engine = new ExecutionEngine(adapterType);
            engine._dataHandleObj.IPAddress = "192.168.255.1";
            Assert.True(engine.ConnectDMA());
            return engine;
        }

        private static ExecutionEngine SetRole(ExecutionEngine engine, ProtocolName protocol, OperationModeSelection role)
        {
            // SrcsinkChange reads the protocol and role from the host, so these must be set first.
            FWAppObj.FWHost.ProtocolName = protocol;
            FWAppObj.FWHost.OperationModeSelect = role;
            engine.SrcsinkChange();
            return engine;
        }

        /// <summary>Base EDID block (header, extension count, checksum) plus a CTA-861 block, per VESA E-EDID 1.4 / CTA-861.</summary>
        private static List<byte> BuildEdid(byte serial)
        {
            // Fixed 8-byte header, then ID bytes. The serial at byte 12 makes each test's EDID
            // different.
            List<byte> edid = new List<byte>() { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x1E, 0x4C, 0x34, 0x12, serial, 0, 0, 0 };
            while (edid.Count < 126)
                edid.Add((byte)(edid.Count * 7));
            // An extension count of 1 makes the EDID 256 bytes.
            edid.Add(0x01);
            // The checksum makes the block sum to 0 mod 256. When the sum is already 0, 0x100 cast
            // to byte gives 0, which is still correct.
            edid.Add((byte)(0x100 - edid.Sum(b => b) % 0x100));
            List<byte> cta = new List<byte>() { 0x02, 0x03, 0x08, 0x00, 0x43, 0x10, 0x04, 0x03 };
            while (cta.Count < 127)
                cta.Add(0x00);
            cta.Add((byte)(0x100 - cta.Sum(b => b) % 0x100));
            edid.AddRange(cta);
            return edid;
        }

        /// <summary>
        /// 13 is odd, so the first 256 bytes are all distinct and a misplaced chunk or offset shows
        /// up.
        /// </summary>
        private static List<byte> Pattern(int count, int seed) => Enumerable.Range(0, count).Select(i => (byte)(i * 13 + seed)).ToList();

        [Theory]
        [InlineData(FirmwareAdapterType.EthernetAdapter)]
        [InlineData(FirmwareAdapterType.DMA)]
        public void ConnectDMA_ReadsIdentityAndSetsBufferSize(FirmwareAdapterType adapterType)
        {
            // Set before Connect because ConnectDMA reads the identity.
            tester.FirmwareVersion = "4.5.6-test";
            tester.SerialNumber = "SB-2026-0042";

            ExecutionEngine engine = Connect(adapterType);

            Assert.Equal("4.5.6-test", engine.FWVersion);
            Assert.Equal("SB-2026-0042", engine.SerialNo);
            // ConnectDMA also sets the tester's DMA buffer size.
            Assert.Equal((int)BufferSize.Buffer4, (int)tester.DMABufferSize);
        }

        [Fact]
        public void ConnectDMA_TesterNotRunning_ReturnsFalseAndReadsNothing()
        {
            ExecutionEngine engine = new ExecutionEngine(FirmwareAdapterType.EthernetAdapter);
            engine._dataHandleObj.IPAddress = "192.168.255.1";

            // No server is started, so the connection fails.
            Assert.False(engine.ConnectDMA());
            // FWVersion stays an empty string, not null.
            Assert.Equal("", engine.FWVersion);
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Sink;
            // With the sink role and no connection, the read returns an empty list rather than
            // throwing.
            Assert.Empty(engine.SCDC_EDID_RegisterRead(2, true, false));
        }

        [Fact]
        public void SrcsinkChangeSelectModeControlState_SetTesterRoleModeAndAttach()
        {
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Source);
            engine.SelectMode(OperationMode.Exerciser);
            FWAppObj.FWHost.CtrlCommand = ControlCommand.Start;
            engine.ControlState();

            Assert.Equal((int)SC_Type.HDMI, (int)tester.Protocol);
            Assert.Equal((byte)OperationRole.Source, tester.Role);
            Assert.Equal((int)OperationMode.Exerciser, (int)tester.Mode);
            Assert.True(tester.Attached);
            Assert.Equal(100, engine._dataHandleObj.FwAPI.FwAdapter.ReadDelay);
        }

        [Fact]
        public void SrcsinkChange_PendingPDRoleOnDP_SetsPDRoleOnceThenDPRole()
        {
            ExecutionEngine engine = Connect();
            FWAppObj.FWHost.PDOperationSelection = PDOperSelect.Source;
            // Static flag. The first DP role change sets the PD role; the repeated call then sets
            // the DP role, so the pending PD role is used once.
            Brivatra.Helper.CommonHelper.PdDPsourceSink = true;
            SetRole(engine, ProtocolName.DP, OperationModeSelection.Sink);
            Assert.Equal((int)SC_Type.PD, (int)tester.Protocol);
            Assert.Equal((byte)OperationRolePD.SourceInv, tester.Role);

            SetRole(engine, ProtocolName.DP, OperationModeSelection.Sink);
            Assert.Equal((int)SC_Type.DP, (int)tester.Protocol);
            Assert.Equal((byte)OperationRole.Sink, tester.Role);
        }

        [Fact]
        public void SCDC_EDID_RegisterRead_SinkEDID_ReturnsTesterEdidAndSavesIt()
        {
            List<byte> edid = BuildEdid(0x5A);
            tester.Write(Bank.Tester, Memory.EDID, 0, edid);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Sink);

            List<byte> read = engine.SCDC_EDID_RegisterRead(2, true, false);

            Assert.Equal(edid, read);
            // The folder is shared by every test in the process, so the newest file is the one
            // this read saved.
            string saved = Directory.GetFiles(FWAppObj.FWHost.OfflineData, "*EDID_Reg_Data_*.gpkt").OrderBy(File.GetLastWriteTimeUtc).Last();
            Assert.Equal(edid, File.ReadAllBytes(saved));
        }

        [Fact]
        public void SCDC_EDID_RegisterRead_SourceSCDCS_ReadsDutScdcs()
        {
            List<byte> scdcs = Pattern(256, 3);
            tester.Write(Bank.Dut, Memory.SCDCS, 0, scdcs);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Source);

            Assert.Equal(scdcs, engine.SCDC_EDID_RegisterRead(2, false, true));
        }

        [Fact]
        public void DPCD_EDID_RegisterRead_SinkDPCD_ReadsTesterDpcd()
        {
            List<byte> dpcd = Pattern(0x400, 11);
            tester.Write(Bank.Tester, Memory.DPCD, 0, dpcd);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.DP, OperationModeSelection.Sink);

            Assert.Equal(dpcd, engine.DPCD_EDID_RegisterRead(0, 1));
        }

        [Fact]
        public void DPCD_EDID_RegisterRead_SourceDPCDAndEDID_ReadDutMemories()
        {
            List<byte> dpcd = Pattern(0x400, 29);
            List<byte> edid = BuildEdid(0x21).GetRange(0, 128);
            // Extension count 0 and a recomputed checksum make this a single valid 128-byte block.
            edid[126] = 0;
            edid[127] = (byte)(0x100 - edid.Take(127).Sum(b => b) % 0x100);
            tester.Write(Bank.Dut, Memory.DPCD, 0, dpcd);
            tester.Write(Bank.Dut, Memory.EDID, 0, edid);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.DP, OperationModeSelection.Source);

            Assert.Equal(dpcd, engine.DPCD_EDID_RegisterRead(0, 1));
            // false selects the EDID instead of DPCD.
            Assert.Equal(edid, engine.DPCD_EDID_RegisterRead(0, 1, false));
        }

        [Fact]
        public void DPLegacyBar_SstMst_SetLegacyRolesAndReadTesterEdid()
        {
            List<byte> edid = BuildEdid(0x3C);
            tester.Write(Bank.Tester, Memory.EDID, 0, edid);
            // For DPLegacy, SST gives the tester the Sink role and MST the Source role.
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.DPLegacy, OperationModeSelection.SST);
            Assert.Equal((int)SC_Type.DPLegacy, (int)tester.Protocol);
            Assert.Equal((byte)OperationRole.Sink, tester.Role);
            Assert.Equal(edid, engine.DPCD_EDID_RegisterRead(0, 2, false));

            SetRole(engine, ProtocolName.DPLegacy, OperationModeSelection.MST);
            Assert.Equal((byte)OperationRole.Source, tester.Role);
        }

        [Fact]
        public void WriteSCDCS_Sink_WritesBothHalvesToTester()
        {
            List<byte> scdcs = Pattern(256, 77);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Sink);
            // Cleared because DataHandle data persists between tests.
            engine._dataHandleObj.DPAUXDataSnk.RawDataSCDCS.Clear();
            engine._dataHandleObj.DPAUXDataSnk.AddDataToDPSinkRegisterSCDCS(0, 256, scdcs);

            engine.WriteSCDCS(false);

            Assert.Equal(scdcs, tester.Read(Bank.Tester, Memory.SCDCS, 0, 256));
        }

        [Fact]
        public void WriteEDID_Sink_WritesEveryBlockToTester()
        {
            List<byte> edid = BuildEdid(0x33);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Sink);

            // A copy is passed so the expected bytes cannot change through the call.
            engine.WriteEDID(false, new List<byte>(edid));

            Assert.Equal(edid, tester.Read(Bank.Tester, Memory.EDID, 0, 256));
        }

        [Fact]
        public void WriteDPCDDP_Connected_WritesEachChunkAtItsAddress()
        {
            List<byte> dpcd = Pattern(0x400, 41);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.DP, OperationModeSelection.Sink);
            engine._dataHandleObj.DPAUXDataSrc.RawDataDPCD.Clear();
            engine._dataHandleObj.DPAUXDataSrc.AddDataToDPSinkRegisterDPCD(0, 0x400, dpcd, true);

            engine.WriteDPCDDP();

            Assert.Equal(dpcd, tester.Read(Bank.Tester, Memory.DPCD, 0, 0x400));
        }

        [Fact]
        public void CustoumDPCDWrite_Sink_WritesEachRunOfAddresses()
        {
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.DP, OperationModeSelection.Sink);
            DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
            DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0x100, 4, new List<byte>() { 0x0A, 0x82, 0x21, 0x00 }, true);
            DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0x600, 1, new List<byte>() { 0x02 }, true);

            // 0x100 to 0x102 form one run of addresses and 0x600 another.
            engine.CustoumDPCDWrite(new List<int>() { 0x100, 0x101, 0x102, 0x600 });

            Assert.Equal(new List<byte>() { 0x0A, 0x82, 0x21, 0x00 }, tester.Read(Bank.Tester, Memory.DPCD, 0x100, 4));
            Assert.Equal(0x02, tester.Read(Bank.Tester, Memory.DPCD, 0x600, 1)[0]);
        }

        [Fact]
        public void ReadStreamerData_AfterDdcRead_QueuesCapturedTransactionAndAppendsCaptureFile()
        {
            List<byte> scdcs = Pattern(128, 5);
            tester.Write(Bank.Dut, Memory.SCDCS, 0, scdcs);
            ExecutionEngine engine = SetRole(Connect(), ProtocolName.HDMI, OperationModeSelection.Source);
            // The streamer is configured before the DDC read so that the read is captured.
            engine.Configure_CC_DMA_SBU(DMAType.PerpherialDMAWrite, DMAController.HDMIStreamer, TxnType.HDMI_OP_SetConfig);
            engine.SCDC_EDID_RegisterRead(1, false, true);
            DataHandle.Instance.RawDataMod.ClearHdmiRawData();
            // A unique timestamp gives a fresh capture file, so it holds only this test's bytes.
            FWAppObj.FWHost.StreamerTimestamp = "FwCoreTests_" + Guid.NewGuid().ToString("N");
            FWAppObj.FWHost.IsHdmiSnifferCheck = true;

            engine.ReadStreamerData();

            List<byte> payload = DataHandle.Instance.RawDataMod.GetRawData();
            // 32-byte DDC records: START, 0xA8 ACK, offset ACK, START, 0xA9 ACK, 128 data bytes (ACK, last NACK), STOP
            Assert.Equal(32 * (1 + 2 + 2 + 1 + 2 + 2 * 128 + 1), payload.Count);
            // Byte 23 of each 32-byte record is its kind: the first must be START and the last
            // STOP.
            List<byte> records = Enumerable.Range(0, payload.Count / 32).Select(i => payload[i * 32 + 23]).ToList();
            // Records with 0xFF at byte 23 carry a byte at offset 20: 0xA8, the offset 0x00, 0xA9,
            // then the 128 data bytes.
            List<byte> dataBytes = Enumerable.Range(0, payload.Count / 32).Where(i => payload[i * 32 + 23] == 0xFF).Select(i => payload[i * 32 + 20]).ToList();
            Assert.Equal(0x11, records.First());
            Assert.Equal(0x10, records.Last());
            Assert.Equal(new byte[] { 0xA8, 0x00, 0xA9 }.Concat(scdcs), dataBytes);
            Assert.Equal(payload, File.ReadAllBytes(FWAppObj.FWHost.HDMI_Capture_FileName));
        }

        [Fact]
        public void ReadStreamerData_NothingCaptured_QueuesNothing()
        {
            ExecutionEngine engine = Connect();
            DataHandle.Instance.RawDataMod.ClearHdmiRawData();

            engine.ReadStreamerData();

            // With nothing captured, nothing is queued.
            Assert.True(DataHandle.Instance.RawDataMod.RawBytes.IsEmpty);
        }

        [Fact]
        public void ReadDataThenValidationEngine_DdrPattern_NoMismatch()
        {
            Connect();
            DataHandle.Instance.RawDataMod.ClearHdmiRawData();
            DataHandle.Instance.ThroughPut.AddWriteFrequency(3);

            new ReadRawData().ReadData();
            // ReadData queues one entry for each write given to AddWriteFrequency.
            Assert.Equal(3, DataHandle.Instance.RawDataMod.RawBytes.Count);
            new ValidateRawData().ValidationEngine();

            Assert.Null(DataHandle.Instance.ThroughPut.Error);
        }
    }
}
