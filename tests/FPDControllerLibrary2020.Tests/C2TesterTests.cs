extern alias standin;
using System.Net;
using AppFrameWork;
using BeltaRex;
using BeltaRex.SysData;
using BeltaRex.SysData.C2SysData;
using Brivatra.Core.Connection;
using EthernetRead;
using PrivoFen.C2Gen2;
using SelvaDex;
using Xunit;
using standin::TesterStandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FPDControllerLibrary2020.Tests
{
    /// <summary>
    /// 012 jobs against the tester stand-in's C2 link port on TESTER_IP (FPDControllerLibrary2020.runsettings: 127.0.0.5),
    /// started here on loopback for each test.
    /// </summary>
    public class C2TesterTests : IDisposable
    {
        /// <summary>
        /// One link is made per test in the constructor and disposed in Dispose, and Tester exposes
        /// the state it records.
        /// </summary>
        private readonly C2Link link;
        private C2Tester Tester => link.Tester;

        static C2TesterTests()
        {
            if (Environment.GetEnvironmentVariable("TESTER_IP") == null)
                Environment.SetEnvironmentVariable("TESTER_IP", "127.0.0.5");
            // The host directory is named per process under the temp folder, so separate test runs
            // do not share it.
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "FPDControllerLibrary2020.Tests." + Environment.ProcessId));
        }

        public C2TesterTests()
        {
            // Starting the link in the constructor gives each test a new tester state.
            link = C2Link.Start(IPAddress.Parse(Environment.GetEnvironmentVariable("TESTER_IP")));
            PD_Controller.ControllerComm = ControllerCommSelect.C2_Ethernet_Comm;
            // Clearing before the update keeps controller entries from an earlier test out of the
            // configuration.
            PD_Controller.ClearBRIVATRAControllerEthernetConfig();
            PD_Controller.UpdateBRIVATRAControllerConfig(0, "192.168.255.1");
        }

        public void Dispose()
        {
            // The null-conditional covers tests that never opened an Ethernet link.
            PD_Controller.EthernetCommunication?.Dispose();
            link.Dispose();
        }

        /// <summary>The commands the tester got before a read-type command (it answers them in order).</summary>
        private List<byte[]> SentBeforeRead()
        {
            // The read returns only after its reply, and the tester answers in order, so all
            // earlier commands have been processed. Take then drops the read's own command, which
            // is the last one.
            new PD_Controller_C2Gen2(new PD_Controller()).GetPPSFWVersion();
            return Tester.Commands.Take(Tester.Commands.Count - 1).ToList();
        }

        #region tester commands over the C2 links

        [Fact]
        public void Ethernet_CommandsReachTheTester()
        {
            // The application type is set to GEN2 before InitBRIVATRAEthernetlink opens the link.
            FWAppObj.FWHost.ApplicationType = AppType.GEN2;
            PD_Controller pd = new PD_Controller();
            pd.InitBRIVATRAEthernetlink();

            Assert.True(pd.SetControllerConfiguration(ControllerConfigEnum.VBUS_12V_Config));
            pd.ConfigureTimestampInsertion(100);
            pd.SetLsadcSubsamplingRate(5, 6, 7, 8, 9, 10, 11, 12);
            string ppsVersion = new PD_Controller_C2Gen2(pd).GetPPSFWVersion();

            Assert.True(pd.GetConnectionStatus);
            // VBUS_12V_Config arrives at the tester as 12000 mV and 1000 mA.
            Assert.Equal((12000, 1000), (Tester.VbusMilliVolts, Tester.VbusMilliAmps));
            // time stamp register: the interval (100) in its low byte
            Assert.Equal(0xF0000064u, Tester.FpgaRegisters[0x10]);
            // sub-sampling: each channel pair's register (0x20 ... 0x3C) holds its own rate, for both channels (channel 14 alone)
            Assert.Equal(new uint[] { 0x50005, 0x60006, 0x70007, 0x80008, 0x90009, 0xA000A, 0xB000B, 0xC }, Enumerable.Range(0, 8).Select(i => Tester.FpgaRegisters[(byte)(0x20 + 4 * i)]));
            Assert.Equal(Tester.PPSFirmwareVersion, ppsVersion);
        }

        [Fact]
        public void Usb_CommandsReachTheTester()
        {
            // Switches to the USB bulk-loop link before the controller is built.
            PD_Controller.ControllerComm = ControllerCommSelect.C2_USBlink_bulkLoop;
            PD_Controller pd = new PD_Controller();
            Assert.True(DraleLor_C2.InitilizeLink());

            Assert.True(new PD_Controller_C2Gen2(pd).SetTesterVCONNVoltage(5.0, 0.5, 1, 80, 0, 0));
            string ppsVersion = new PD_Controller_C2Gen2(pd).GetPPSFWVersion();

            // 5.0 V and 0.5 A arrive as 5000 mV and 500 mA.
            Assert.Equal((5000, 500), (Tester.VconnMilliVolts, Tester.VconnMilliAmps));
            // Commands over this link reach the tester as 512-byte frames.
            Assert.Equal(512, Tester.Commands[0].Length);
            Assert.Equal(Tester.PPSFirmwareVersion, ppsVersion);
        }

        [Fact]
        public void QuantizerEnable_KeepsTheSubSamplerChannels()
        {
            PD_Controller_C2Gen2 c2Gen2 = new PD_Controller_C2Gen2(new PD_Controller());

            c2Gen2.EnableSubSamplerForLSADCs(new List<C2Gen2_LSADC_Channel>() { C2Gen2_LSADC_Channel.LSADC_0_Layout_2_PortA });
            c2Gen2.EnableQuantizerForLSADCs(true, false, false);
            // Used here only to wait until both writes have reached the tester.
            SentBeforeRead();

            // sub-sampler enable at 0x1C (rates 0x20 ... 0x4C), quantizer enable at 0x50 (values 0x54 ... 0x80)
            Assert.Equal(1u << (int)C2Gen2_LSADC_Channel.LSADC_0_Layout_2_PortA, Tester.FpgaRegisters[0x1C]);
            // The single true argument shows up as bit 16 (0x10000) of the quantizer enable
            // register.
            Assert.Equal(0x10000u, Tester.FpgaRegisters[0x50]);
        }

        [Fact]
        public void ResetBoardGroup_HoldsTheFramesSentToTheTester()
        {
            DataStreamService service = new DataStreamService();

            FwMsgGrp messages = service.ResetBoard_PDM();

            List<byte[]> sent = SentBeforeRead();
            List<byte[]> group = messages.msgList.Select(m => m.MsgHdrPld.ToArray()).ToList();
            // Ten frames reach the tester, two more than the group records, and sent[3] and
            // sent[4] have no entry.
            Assert.Equal(10, sent.Count);
            Assert.Equal(8, group.Count);
            // no entries for port B (not enabled); the timer reset entry holds its last frame
            Assert.Equal(new[] { sent[0], sent[1], sent[2], sent[5], sent[6], sent[7], sent[8], sent[9] }, group);
            // This is the last frame sent, and the eighth group entry carries it.
            Assert.Equal(new byte[] { 0xFE, 0x01, 0x00, 0x03 }, sent[9]);
            Assert.Equal("Reset DMA :DMA3_HSADC_AND_LSADC_QD", messages.msgList[7].strmsgtype);
        }

        [Fact]
        public void LsadcRegisterRead_DecodesTheVbusSet()
        {
            using TesterServer server = new TesterServer(new Tester() { C2 = Tester });
            // The server shares this test's C2Tester, so a VBUS setting sent over the C2 link is
            // what the LSADC read over TCP measures.
            server.Start(announce: false);
            DataHandle handle = DataHandle.Instance;
            handle.FwAdapterType = FirmwareAdapterType.Ethernet;
            handle.IPAddress = "192.168.255.1";
            handle.CreateFirmwareAPI();
            handle.Open();
            try
            {
                PD_Controller pd = new PD_Controller();
                List<double> read = new List<double>();
                foreach (double volts in new[] { 9.0, 15.0 })
                {
                    Assert.True(pd.SetTesterVBUSVoltage(0, volts, 1));
                    SentBeforeRead();   // the C2 side has the setting before the LSADC read on TCP 5002
                    // the channel goes out and is decoded as its LSADCChannel number (VBUS 5)
                    read.Add(pd.ReadLSADCregisters_withoutAbs(new List<LSADC_Channel>() { (LSADC_Channel)LSADCChannel.VBUS }).Single().dValue);
                }

                // Each reading must land within 0.01 V of the voltage just set, 9 V first and then
                // 15 V.
                Assert.Equal(9.0, read[0], 0.01);
                Assert.Equal(15.0, read[1], 0.01);
            }
            finally
            {
                // Closing in finally keeps the singleton handle from staying open into later tests
                // when an assertion fails.
                handle.Close();
            }
        }

        [Fact]
        public void NoTester_CommandFailsAndStaysDisconnected()
        {
            // With the link stopped, nothing answers at the tester address.
            link.Dispose();
            PD_Controller pd = new PD_Controller();

            Assert.False(pd.SetControllerConfiguration(ControllerConfigEnum.USBPD_VBUS_CTRL_5V));
            // The failed command also leaves the connection status false.
            Assert.False(pd.GetConnectionStatus);
        }

        #endregion

        #region system data in FRAM

        /// <summary>
        /// FRAM image as C2SystemData reads it: "0A0A" + LE16 length; blocks "0A 0A id" with their fields, each block
        /// closed by ';'; the image ends ";;;;". System details at 7 (licence word at 72), manufacturing at 81,
        /// calibration at 89, temporary licence at 921 (dates at 926-937), IP address/gateway at 959; 1422 bytes.
        /// </summary>
        private static byte[] FramImage(DateTime calibrationDate, DateTime calibrationDue)
        {
            // All offsets are fixed byte positions, and unused bytes stay zero.
            byte[] fram = new byte[1422];
            void Put(int at, params byte[] bytes) => bytes.CopyTo(fram, at);
            // Stores 16-bit values low byte first.
            void Put16(int at, int value) => Put(at, (byte)value, (byte)(value >> 8));
            Put(0, 0x0A, 0x0A);
            Put16(2, fram.Length);
            // Block id 0 is followed by 9, which the loader reports as FRAMRev.
            Put(7, 0x0A, 0x0A, 0x00, 9);
            // Serial 0x42 sits at 11, and the IDN text starts at 13.
            Put16(11, 0x42);
            Put(13, System.Text.Encoding.UTF8.GetBytes("BRIVATRA C2 SideBand"));
            // The SOM, base-board and sniffer serials are LE16 values, each followed by one
            // revision byte: 0x0101/2, 0x0202/3, 0x0303/4.
            Put16(63, 0x0101); Put(65, 2);
            Put16(66, 0x0202); Put(68, 3);
            Put16(69, 0x0303); Put(71, 4);
            // Bytes 72–79, including the licence word, stay zero, so License reads 0.
            Put(80, (byte)';');
            Put(81, 0x0A, 0x0A, 0x01, 6);
            // The 6 at 84 and the 2025 at 85–86 read back as 1 June 2025.
            Put16(85, 2025);
            Put(87, (byte)ManufacturingLocation.INDIA, (byte)';');
            // The calibration day and month sit at 92–93 and the year at 94–95. The due date
            // follows at 96–99 and the name at 100.
            Put(89, 0x0A, 0x0A, 0x02, (byte)calibrationDate.Day, (byte)calibrationDate.Month);
            Put16(94, calibrationDate.Year);
            Put(96, (byte)calibrationDue.Day, (byte)calibrationDue.Month);
            Put16(98, calibrationDue.Year);
            Put(100, System.Text.Encoding.UTF8.GetBytes("Lab 3"));
            Put(120, (byte)';');
            // Only the id of the temporary-licence block is written, so its dates stay zero.
            Put(921, 0x0A, 0x0A, 0x06);
            Put(958, (byte)';');
            Put(959, 0x0A, 0x0A, 0x09, 127, 0, 0, 5, 127, 0, 0, 1, (byte)';');
            // ";;;;" ends at 1421, the last byte of the 1422-byte image.
            Put(1418, (byte)';', (byte)';', (byte)';', (byte)';');
            return fram;
        }

        [Fact]
        public void LoadSysDataFromFRAM_ReadsTheTestersFram()
        {
            // Calibrated 100 days ago and due in 265 days puts today inside the window, which the
            // loader reports as CalibrationSuccess.
            DateTime calibrated = DateTime.Today.AddDays(-100);
            // The image is written straight into the tester's FRAM before C2SystemData reads it
            // over the link.
            FramImage(calibrated, DateTime.Today.AddDays(265)).CopyTo(Tester.Fram, 0);
            C2SystemData sysData = new C2SystemData();

            sysData.LoadSysDataFromFRAM();

            Assert.True(sysData.IsFramDataRead);
            Assert.Equal(9, sysData.FRAMRev);
            Assert.Equal(0x42, sysData.Systemdata.SysSerialNumber);
            Assert.Equal("BRIVATRA C2 SideBand", sysData.Systemdata.IDN);
            Assert.Equal((0x0101, 2, 0x0202, 3, 0x0303, 4), (sysData.Systemdata.SOM_SerialNumber, sysData.Systemdata.SOM_Revision,
                sysData.Systemdata.BaseBoard_SerialNumber, sysData.Systemdata.BaseBoard_Revision, sysData.Systemdata.SnifferBoard_Number, sysData.Systemdata.SnifferBoard_Revision));
            Assert.Equal(0, sysData.Systemdata.License);
            Assert.Equal(new DateTime(2025, 6, 1), sysData.Systemdata.Manufacturing_Date);
            Assert.Equal(calibrated, sysData.Systemdata.Calibration_Date);
            Assert.Equal("Lab 3", sysData.Systemdata.NAME);
            Assert.Equal(CalibrationStatus.CalibrationSuccess, sysData.Systemdata.calibStatus);
            Assert.Equal(("127.0.0.5", "127.0.0.1"), (sysData.IPAddress, sysData.Gatway));
        }

        [Fact]
        public void CalibrationDuePassed_IsExpired()
        {
            // A due date of yesterday gives CalibrationExpired.
            FramImage(DateTime.Today.AddYears(-1), DateTime.Today.AddDays(-1)).CopyTo(Tester.Fram, 0);
            C2SystemData sysData = new C2SystemData();

            sysData.LoadSysDataFromFRAM();

            Assert.Equal(CalibrationStatus.CalibrationExpired, sysData.Systemdata.calibStatus);
        }

        [Fact]
        public void TemporaryLicenceWithPastDate_IsRefusedAndNotWritten()
        {
            FWAppObj.FWHost.ApplicationType = AppType.C2;

            // Both dates lie wholly in the past, and Update returns false.
            bool updated = new LicenseUpdate().Update(new List<int>(), new List<int>() { 0x0002 }, "01/01/2020", "31/12/2020");

            Assert.False(updated);
            // Bytes 924–933, just past the block's 0A 0A 06 at 921, stay zero, so nothing was
            // written.
            Assert.All(Tester.Fram.Skip(924).Take(10), b => Assert.Equal(0, b));
        }

        [Fact]
        public void IrDropValues_AreWrittenToThePortBBlock()
        {
            FWAppObj.FWHost.ApplicationType = AppType.C2;

            // The arguments 114, 90, 95 are stored in the order 114, 95, 90, the order the comment
            // below names VBUS, CC2, CC1.
            Assert.True(new IRDropUpdate().UpdateIrDropValues(CableType.TYPE_C_CABLE, IrDropCableLocation.RC_CABLE, "Cable 7", 114, 90, 95));
            SentBeforeRead();

            // port B power block at 1241 + 70: cable type, name (20), verification 1, VBUS/CC2/CC1 twice (LE16), 'V' (C2) FRAM
            List<byte> expected = new List<byte>() { (byte)CableType.TYPE_C_CABLE };
            // "Cable 7" takes 7 bytes and is padded with 13 zeros to fill the 20-byte field.
            expected.AddRange(System.Text.Encoding.UTF8.GetBytes("Cable 7").Concat(new byte[13]));
            expected.Add(1);
            foreach (int value in new[] { 114, 95, 90, 114, 95, 90 })
                expected.AddRange(new[] { (byte)value, (byte)(value >> 8) });
            // 1 + 20 + 1 + 12 = 34 bytes, starting at 1311.
            Assert.Equal(expected, Tester.Fram.Skip(1311).Take(34));
            Assert.Equal((byte)'V', Tester.Commands[0][2]);
        }

        [Fact]
        public void IrDropCableNameLongerThanItsField_IsCutAndTheValuesStayInPlace()
        {
            FWAppObj.FWHost.ApplicationType = AppType.C2;

            // The 29-character name is longer than the 20-byte field.
            Assert.True(new IRDropUpdate().UpdateIrDropValues(CableType.TYPE_C_CABLE, IrDropCableLocation.RC_CABLE, "Cable 7 of the long-run bench", 114, 90, 95));
            SentBeforeRead();

            // name cut to its 20 bytes at 1312, then verification 1 and VBUS/CC2 (LE16) at their places
            Assert.Equal(System.Text.Encoding.UTF8.GetBytes("Cable 7 of the long-"), Tester.Fram.Skip(1312).Take(20));
            // Even after the name is cut, the verification byte stays at 1332, with VBUS 114 and
            // CC2 95 in their LE16 slots after it.
            Assert.Equal(new byte[] { 1, 114, 0, 95, 0 }, Tester.Fram.Skip(1332).Take(5));
        }

        #endregion

        #region streaming into GRLRTDataManager and files

        [Fact]
        public void StartStopStreamer_StreamsLsadcIntoDataManagerAndFile()
        {
            FWAppObj.FWHost.SnifferMode = SnifferState.Incough;
            PD_Controller pd = new PD_Controller();
            // VBUS is set to 5 V before streaming starts.
            pd.SetTesterVBUSVoltage(0, 5, 1);
            FilePathConfig.Lsadc_Streamer_Data = Path.Combine(Path.GetTempPath(), $"FPDControllerLibrary2020.Tests.{Environment.ProcessId}.Lsadc_Streamer_Data.bin");
            // Deleting the file first keeps bytes from an earlier run out of the checks.
            File.Delete(FilePathConfig.Lsadc_Streamer_Data);
            DataStreamService service = new DataStreamService();

            service.StartStreamerSB("", new List<LSADCChannel>() { LSADCChannel.VBUS }, 1000, false, false, false, false, true, true);
            // The sleeps give the reader threads time to start and to collect the sent message,
            // and the checks after them depend on that timing.
            Thread.Sleep(500);
            Assert.True(pd.SendCommand(new NorveVo.PDCommandParameter() { msgType = MsgType.GetSourceCap }));
            Thread.Sleep(1000);
            // Streaming[1] is 1 while the stream runs and 3 after StopStreamer.
            Assert.Equal(1, Tester.Streaming[1]);
            service.StopStreamer(1000, true);

            Assert.Equal(3, Tester.Streaming[1]);
            Assert.Equal(StreamerThreadState.STOP, service.LSADCState);
            byte[] stream = File.ReadAllBytes(FilePathConfig.Lsadc_Streamer_Data);
            // In integer arithmetic, 5000 × 32 = 160000, / 5 = 32000, / 6 = 5333, stored low byte
            // first as 0xD5, 0x14.
            int count = 5000 * 32 / 5 / 6;
            int first = Array.IndexOf(stream, (byte)0xD2);
            // The frame is found by its first 0xD2 byte, and its LE16 length must be 2 × 268 =
            // 536.
            Assert.True(first >= 0 && (stream[first + 1] | stream[first + 2] << 8) == 2 * 268, "LSADC DMA frame from the tester in the streamer file");
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, stream.Skip(first + 16).Take(4).ToArray());
            // At offset 27 from the frame start come channel 5 (VBUS) and the count 5333.
            Assert.Equal(new byte[] { 5, (byte)count, (byte)(count >> 8) }, stream.Skip(first + 16 + 11).Take(3).ToArray());
            // Exactly one CC line message is recorded: the Get_Source_Cap sent by the tester on
            // SOP.
            PDMessage sent = Assert.Single(service.GetCCLineMsg);
            Assert.Equal((MsgType.Get_Source_Cap, true, SOP_TYPE.SOP), (sent.msgType, sent.IsTesterMsg, sent.sopType));
            string csvPath = "";
            // GenerateCSVPD writes the CSV and returns its path through the ref argument.
            service.GenerateCSVPD(ref csvPath);
            string[] csv = File.ReadAllLines(csvPath);
            // The file holds one header line and one row for the message, and "T->" marks the row
            // as sent by the tester.
            Assert.Equal(2, csv.Length);
            Assert.StartsWith("0,", csv[1]);
            Assert.Contains(",T->," + MsgType.Get_Source_Cap + ",", csv[1]);
        }

        [Fact]
        public void StreamerStartedAgain_StopsTheReadersOfTheFirstStart()
        {
            FWAppObj.FWHost.SnifferMode = SnifferState.Incough;
            FilePathConfig.Lsadc_Streamer_Data = Path.Combine(Path.GetTempPath(), $"FPDControllerLibrary2020.Tests.{Environment.ProcessId}.Lsadc_Streamer_Data.bin");
            DataStreamService service = new DataStreamService();
            service.StartStreamerSB("", new List<LSADCChannel>() { LSADCChannel.VBUS }, 1000, false, false, false, false, true, true);
            Thread.Sleep(500);
            // Captures the reader threads of the first start before the second start replaces
            // these fields.
            Thread[] first = { service.m_LSADCthread, service.m_CClinethread };

            service.StartStreamerSB("", new List<LSADCChannel>() { LSADCChannel.VBUS }, 1000, false, false, false, false, true, true);
            // This is read right after the second call returns, so the first readers must already
            // have ended by then.
            bool firstStillRead = first.Any(t => t.IsAlive);
            Thread.Sleep(500);
            bool secondReads = service.m_LSADCthread.IsAlive && service.m_CClinethread.IsAlive;
            service.StopStreamer(1000, true);

            Assert.False(firstStillRead);
            Assert.True(secondReads);
        }

        #endregion
    }
}
