extern alias standin;
using System.Net;
using AppFrameWork;
using BeltaRex;
using Brivatra.Core.APIController;
using DPAuxDecoder.Enums;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using Xunit;
using Bank = standin::Brivatra.Core.APIController.FirmwareBank;
using Memory = standin::Brivatra.Core.APIController.FirmwareMemory;

namespace GRLHDMIAPILib.Tests
{
    /// <summary>The PD / DP jobs through BrivatraSBController against the tester stand-in.</summary>
    [Collection("Tester")]
    public class SideBandControllerTests : TesterFixture
    {
        /// <summary>
        /// The operation mode is set before the role: the test below expects OperationRole.Source
        /// to land on the tester as OperationRolePD.Source once the protocol is PD.
        /// </summary>
        private BrivatraSBController ConnectController(ProtocolName protocol, OperationRole role)
        {
            Connect();
            BrivatraSBController controller = new BrivatraSBController();
            controller.SetOperationMode(protocol, OperationMode.Exerciser);
            controller.SetControllerMode(role);
            return controller;
        }

        [Fact]
        public void PDAndDPRoles_AndDPAltModeReachTheTester()
        {
            BrivatraSBController controller = ConnectController(ProtocolName.PD, OperationRole.Source);
            Assert.Equal((int)SC_Type.PD, (int)tester.Protocol);
            Assert.Equal((byte)OperationRolePD.Source, tester.Role);
            Assert.Equal(((int)SC_Type.PD, (int)OperationMode.Exerciser), ((int)tester.ModeProtocol, (int)tester.Mode));

            controller.SetOperationMode(ProtocolName.DP_leg_mode, OperationMode.Exerciser);
            controller.SetControllerMode(OperationRole.Sink);
            Assert.Equal((int)SC_Type.DP, (int)tester.Protocol);
            Assert.Equal((byte)OperationRole.Sink, tester.Role);
            // DP_leg_mode sets the tester's protocol to DP, but its mode protocol becomes
            // DPLegacy.
            Assert.Equal(((int)SC_Type.DPLegacy, (int)OperationMode.Exerciser), ((int)tester.ModeProtocol, (int)tester.Mode));
            Assert.True(controller.EnterToDPStandardMode() > 0);
            Assert.Equal((int)DPTypeConfig.DP_LEGACY, (int)tester.DPType);
        }

        [Fact]
        public void DPHotPlug_OffOnPulseAndIrq()
        {
            BrivatraSBController controller = ConnectController(ProtocolName.DP_alt_mode, OperationRole.Sink);

            Assert.True(controller.SetHPDOFF());
            Assert.False(tester.DpHpdHigh);
            Assert.True(controller.SetHPDON());
            Assert.True(tester.DpHpdHigh);
            Assert.True(controller.AttentionVDMHPD_IRQ());
            Assert.Equal(1, tester.HpdIrqCount);
            Assert.True(controller.SetDPHPDPulse(2.5));
            // 2.5 is accepted and 256 rejected: the pulse width has an upper limit, and going over
            // it returns false.
            Assert.False(controller.SetDPHPDPulse(256));
        }

        [Fact]
        public void DPCD_ReadWholeByNameFromAddress_WriteField_DefaultSet()
        {
            tester.Write(Bank.Tester, Memory.DPCD, 0, new byte[] { 0x14, 0x0A, 0x84 });
            BrivatraSBController controller = ConnectController(ProtocolName.DisplayPort, OperationRole.Sink);

            // A return of 0 means success for these DPCD read and write calls.
            Assert.Equal(0, controller.ReadRegisterData(true));
            Dictionary<int, byte[]> first = controller.ReadRegisterDataWithSTAddress(true, 0, 3);
            Assert.Equal(new byte[] { 0x14, 0x0A, 0x84 }, first[0]);
            Assert.Equal(0x0A, controller.ReadDPCDRegisterDataWithName(DPCDFieldName.MAX_LINK_RATE, DPCDSubFields.MAXLINKRATE)[0]);
            Assert.Equal(new byte[] { 0x0A, 0x84 }, controller.ReadDPCDFromTesterwithSTadd(0x01, 2));

            Assert.Equal(0, controller.WriteDPCDSpecificRegData(0x1E, DPCDFieldName.MAX_LINK_RATE, DPCDSubFields.MAXLINKRATE));
            Assert.Equal(0x1E, tester.Memory(Bank.Tester, Memory.DPCD)[0x01]);
            // UpdateRegisterData only stages the byte; nothing reaches the tester until
            // WriteRegisterData.
            controller.UpdateRegisterData(0x02, new List<byte>() { 0x82 }, true);   // raw address write
            Assert.Equal(0, controller.WriteRegisterData(true));
            Assert.Equal(0x82, tester.Memory(Bank.Tester, Memory.DPCD)[0x02]);

            controller.DefaultDPCDSet();
            Assert.Equal(new standin::TesterStandIn.Tester().Read(Bank.Tester, Memory.DPCD, 0, 16), tester.Read(Bank.Tester, Memory.DPCD, 0, 16));
        }

        [Fact]
        public void LinkTraining_LaneLevelsEnable14And20SwingDisable()
        {
            BrivatraSBController controller = ConnectController(ProtocolName.DP_leg_mode, OperationRole.Source);

            byte lanes01 = controller.SetLane_0_1(VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_2, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_3, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_0);
            byte lanes23 = controller.SetLane_2_3(VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_1);
            // 0x39 = 00 11 10 01 from the top: lane 1 pre-emphasis 0 and swing 3, lane 0
            // pre-emphasis 2 and swing 1. 0x55 is level 1 in all eight fields.
            Assert.Equal((0x39, 0x55), (lanes01, lanes23));                   // 2 bits each: swing, pre-emphasis per lane

            controller.EnableLT_1_4(LaneCount.LANE_4, LinkRate.HBR2, lanes01, lanes23, SSC.ENABLE);
            // The first byte tells 1.4 (0x14) from 2.0 (0x20) link training; with SSC not
            // supported the last byte is 0.
            Assert.Equal(new byte[] { 0x14, (byte)LaneCount.LANE_4, (byte)LinkRate.HBR2, 0x39, 0x55, (byte)SSC.ENABLE }, tester.LinkTraining);
            controller.EnableLT_2_0(LaneCount.LANE_4, LinkRate.gbps_lane_8_1, lanes01, lanes23, SSC.SSC_NotSupport);
            Assert.Equal(new byte[] { 0x20, (byte)LaneCount.LANE_4, (byte)LinkRate.gbps_lane_8_1, 0x39, 0x55, 0 }, tester.LinkTraining);
            controller.SwingadjustmentLT(Operation.Enable, DPLaneCount.FourLane, LinkRate.HBR2, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_2, VOLTAGE_SWING_PRE_EMPHASIS.LEVEL_3);
            Assert.Equal(new byte[] { (byte)Operation.Enable, (byte)DPLaneCount.FourLane, (byte)LinkRate.HBR2, 2, 3 }, tester.SwingAdjustment);

            controller.DefaultlinkTrainingdisable();
            Assert.Empty(tester.LinkTraining);
        }

        [Fact]
        public void VDMConfigureSendAttach_EnterDPAltMode()
        {
            BrivatraSBController controller = ConnectController(ProtocolName.PD, OperationRole.Sink);

            Assert.True(controller.ConfigureVDM(0xFE, 0x40, OperationRole.SINK) > 0);
            Assert.Equal(new byte[] { 0xFE, 0x40, (byte)OperationRole.SINK }, tester.LastVDM);
            Assert.True(controller.Detach() > 0);
            Assert.False(tester.Attached);

            VendorDefinedMessage discoverIdentity = new VendorDefinedMessage();
            discoverIdentity.AddStructuredVDMHeader(0x01, 0, 0, 0, 0xFF00, 1);   // REQ Discover Identity, PD SID, structured
            controller.SendVendorDefinedMessage(discoverIdentity, VDM_CMD.Discover_Identity);
            Assert.Equal(new byte[] { 0x80, 1, 0x4F, 0x10, 0x01, 0x80, 0x00, 0xFF }, tester.LastVDM);

            Assert.True(controller.Attach() > 0);
            Assert.True(tester.Attached);

            // capture: the CC-line messages the tester's PD controller (C2 link) sends are decoded and listed
            using standin::TesterStandIn.C2Link link = standin::TesterStandIn.C2Link.Start(IPAddress.Parse(Environment.GetEnvironmentVariable("TESTER_IP")));
            try
            {
                PD_Controller pd = new PD_Controller();
                controller.SetPDController(pd);
                controller.StartCapture();
                // Gives the capture a moment to start before the command is sent.
                Thread.Sleep(500);
                Assert.True(pd.SendCommand(new PDCommandParameter() { msgType = MsgType.GetSourceCap }));
                DateTime until = DateTime.Now.AddSeconds(10);
                // Polls up to 10 s, because captured messages arrive asynchronously.
                while (controller.GetMessages(false).Count == 0 && DateTime.Now < until)
                    Thread.Sleep(200);
                controller.StopCapture();
                PDMessage sent = Assert.Single(controller.GetMessages(false));
                Assert.NotEmpty(controller.GetMessages());
                // AppController's packet count must equal the full message list.
                Assert.Equal(controller.GetMessages().Count, Brivatra.AppController.AppController.GetPacketCount());   // what the analyzer table pages through
                Assert.Equal((MsgType.Get_Source_Cap, true), (sent.msgType, sent.IsTesterMsg));
                Assert.Equal(1, controller.GetCaptureStatus());
                Assert.Equal(StreamerThreadState.STOP, Brivatra.AppController.AppController.ObjCtrlrHlpr.LSADCState);
                string trace = Path.Combine(FWAppObj.FWHost.PD_TraceFiles, FWAppObj.FWHost.StreamerTimestamp + ".grltrace");
                using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(trace))
                    Assert.Contains(zip.Entries, e => e.Name.EndsWith(".csv"));             // the saved trace holds the decoded messages
            }
            finally
            {
                // EthernetCommunication is static; it is disposed even when an assertion fails,
                // and may be null.
                PD_Controller.EthernetCommunication?.Dispose();
            }

            Assert.True(controller.EnterToDPAltMode() > 0);
            Assert.Equal((int)DPTypeConfig.DP_OVER_TYPE_C, (int)tester.DPType);
        }
    }
}
