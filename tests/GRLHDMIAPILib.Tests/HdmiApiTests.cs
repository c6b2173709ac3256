/*
 * Drives GRLEMAPI against the fixture's tester and checks both what the API returns and what lands
 * in the tester's memory banks, roles and hot-plug line. Most tests seed the tester's EDID or
 * SCDCS memory, call Connect, select a mode with SetHDMIMode, then read, edit and write back.
 * Others load an EDID file into a fresh GRLEMAPI and work offline. BuildEdid assembles EDIDs from
 * CTA data blocks, and RunSinkEdidCheck runs one HDMI 2.0 sink-EDID check with its CDF field
 * switched on only for that run. Membership in the "Tester" collection keeps these tests from
 * running in parallel with others in that collection.
 */
extern alias standin;
using System.Xml;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using Xunit;
using Bank = standin::Brivatra.Core.APIController.FirmwareBank;
using Memory = standin::Brivatra.Core.APIController.FirmwareMemory;

namespace GRLHDMIAPILib.Tests
{
    /// <summary>The HDMI jobs through GRLEMAPI against the tester stand-in.</summary>
    [Collection("Tester")]
    public class HdmiApiTests : TesterFixture
    {
        [Fact]
        public void DiscoverIP_ReturnsAddressTheTesterAnnounces()
        {
            // This replaces the fixture's server with one that announces itself, which DiscoverIP
            // needs in order to find the tester.
            server = new standin::TesterStandIn.TesterServer(tester);
            server.Start(announce: true);

            // UDP 1500 is shared by every loopback address: a stand-in of a test project running alongside may answer
            // first, or hold the port for a moment
            string ip = Environment.GetEnvironmentVariable("TESTER_IP"), found = null;
            // The loop makes up to 10 tries. An answer with a different address doesn't end it
            // either, so a reply from another project's tester is simply retried.
            for (int i = 0; i < 10 && found != ip; i++)
            {
                try { found = new GRLEMAPI().DiscoverIP(); }
                catch (System.Net.Sockets.SocketException) { Thread.Sleep(500); }
            }
            Assert.Equal(ip, found);
        }

        [Fact]
        public void ConnectStatusChanged_ReadsIdentityAndSetsBufferSize()
        {
            tester.FirmwareVersion = "7.1.0-j2";

            GRLEMAPI api = Connect();

            Assert.True(api.ConnectStatus());
            Assert.Equal("7.1.0-j2", api.GetFirmwareVersion());
            // Connecting is expected to set the tester's DMA buffer size to the BufferSize member
            // _33554432.
            Assert.Equal((int)Brivatra.Core.APIController.BufferSize._33554432, (int)tester.DMABufferSize);
        }

        [Fact]
        public void ConnectStatusChanged_NoTester_ReturnsFalse()
        {
            // Without Connect first, the check is expected to report no connection.
            Assert.False(new GRLEMAPI().ConnectStatusChanged());
        }

        [Fact]
        public void SetHDMIMode_SetsTesterRoleAndTheModeRegisterReadsUse()
        {
            GRLEMAPI api = Connect();

            // Source testing is expected to set the tester's protocol to HDMI, its role to Source,
            // and the host's OperationModeSelect to Source.
            api.SetHDMIMode(OperationModeSelection.HDMI_SourceTesting);
            Assert.Equal((int)Brivatra.Core.APIController.SC_Type.HDMI, (int)tester.Protocol);
            Assert.Equal((byte)Brivatra.Core.APIController.OperationRole.Source, tester.Role);
            Assert.Equal(OperationModeSelection.Source, FWAppObj.FWHost.OperationModeSelect);

            api.SetHDMIMode(OperationModeSelection.CableSinkMode);
            Assert.Equal((byte)Brivatra.Core.APIController.OperationRole.CableTesting, tester.Role);
        }

        [Fact]
        public void EDID_ReadEditWriteBackReread_SaveAndLoadFiles()
        {
            // The EDID holds a video block listing VICs 16 and 4, an HDMI 1.4 VSDB and an audio
            // block.
            List<byte> edid = BuildEdid(VideoBlock(16, 4), Hdmi14Vsdb, new byte[] { 0x23, 0x09, 0x07, 0x07 });   // audio: L-PCM 2 ch
            edid[24] = 0x06;                                                     // feature support: sRGB, preferred timing
            // Byte 24 changed after BuildEdid, so the base-block checksum is recomputed to keep
            // the first 128 bytes summing to 0 mod 256.
            edid[127] = Checksum(edid.Take(127));
            tester.Write(Bank.Tester, Memory.EDID, 0, edid);
            GRLEMAPI api = Connect();
            api.SetHDMIMode(OperationModeSelection.HDMI_SinkTesting);

            Assert.True(api.ReadCompleteEDID());
            Assert.Equal(edid, api.ReadEDIDBlock(0, 256));
            // Reading the EDID is also expected to fill the static
            // HDMIHelperMethds.MainBlockBytes.
            Assert.Equal(edid, HDMIHelperMethds.MainBlockBytes);
            // The VICs come back in the order the video block lists them.
            Assert.Equal(new byte[] { 16, 4 }, api.GetSupportedVICs());

            api.Set_HDMI14DeepColor(0x30);                                       // DC_36bit | DC_30bit, VSDB byte 6
            api.SetColorEncoding(0x02);                                          // YCbCr 4:2:2 only: base byte 24 bits 4-3, CTA byte 3 bits 5-4
            api.UpdateAudioDataBlock(new List<byte>() { 0x09, 0x7F, 0x07 });    // SAD byte 2: 32 to 192 kHz
            byte[] edited = api.ReadEDIDBlock(0, 256);
            // The offset is 141: the extension block starts at 128, then come the 4-byte CTA
            // header, the 3-byte video block (tag and two VICs), and byte 6 of the VSDB.
            Assert.Equal(0x30, edited[128 + 4 + 3 + 6]);
            // Byte 24 goes from 0x06 to 0x16, setting bit 4 for 4:2:2. The audio offset adds 7
            // bytes for the VSDB, then 2 more to reach the changed SAD byte past the block's tag.
            Assert.Equal((0x16, 0x50, 0x7F), (edited[24], edited[128 + 3], edited[128 + 4 + 3 + 7 + 2]));
            Assert.Equal(0, edited.Take(128).Sum(b => b) % 256);
            Assert.Equal(0, edited.Skip(128).Sum(b => b) % 256);                 // checksum recalculated
            Assert.True(api.WriteEDIDToTester());
            Assert.Equal(edited, tester.Read(Bank.Tester, Memory.EDID, 0, 256));

            // A fresh GRLEMAPI reads the edited EDID from the tester, which shows the edits
            // reached the tester and not only the first instance.
            GRLEMAPI reread = new GRLEMAPI();
            Assert.True(reread.ReadCompleteEDID());
            Assert.Equal(edited, reread.ReadEDIDBlock(0, 256));

            string dir = Directory.CreateTempSubdirectory("edid").FullName;
            // WriteEDIDFile writes to the static FilePathConfig.EDID_File, so the path must be set
            // first.
            FilePathConfig.EDID_File = Path.Combine(dir, "saved.bin");
            api.WriteEDIDFile();
            Assert.Equal(edited, File.ReadAllBytes(FilePathConfig.EDID_File));
            Assert.Equal(edited, new GRLEMAPI().ReadEDIDFile(FilePathConfig.EDID_File));

            string xml = Path.Combine(dir, "edid.xml");
            // The XML carries the unedited EDID as uppercase hex from Convert.ToHexString, one
            // element per 128-byte block.
            File.WriteAllText(xml, $"<EDID><DATA><BLOCK0>{Convert.ToHexString(edid.Take(128).ToArray())}</BLOCK0>" +
                $"<BLOCK1>{Convert.ToHexString(edid.Skip(128).ToArray())}</BLOCK1></DATA></EDID>");
            GRLEMAPI fromXml = new GRLEMAPI();
            Assert.Equal(edid, fromXml.ReadEDIDFile(xml));
            // ReadEDIDFile also loads the EDID into the instance, so ReadEDIDBlock returns it.
            Assert.Equal(edid, fromXml.ReadEDIDBlock(0, 256));

            string bad = Path.Combine(dir, "bad.xml");
            // The XML is cut off mid-element, so reading it is expected to fail with XmlException.
            File.WriteAllText(bad, "<EDID><DATA><BLOCK0>00FFFFFF");
            Assert.Throws<XmlException>(() => new GRLEMAPI().ReadEDIDFile(bad));
        }

        [Fact]
        public void SCDCS_ReadCountersSetFlagsWriteBack()
        {
            tester.Write(Bank.Tester, Memory.SCDCS, 0x50, new byte[] { 0x34, 0x92, 0x07, 0x00 });   // Ch0: 0x1234 valid, Ch1: 7 not valid
            GRLEMAPI api = Connect();
            api.SetHDMIMode(OperationModeSelection.HDMI_SinkTesting);

            Assert.True(api.ReadCompleteSCDCS());
            // Ch0's bytes 0x34 and 0x92 give the raw register 0x9234; bit 15 is the valid flag and
            // the low 15 bits are the count 0x1234. Ch1's 0x07 and 0x00 give count 7 with the flag
            // clear.
            Assert.Equal(0x9234, api.ReadData0ErrorRegister());
            api.Get_CED(HDMIHelperMethds.EDC_Channel.Ch0_Ln0, out int count0, out bool valid0);
            api.Get_CED(HDMIHelperMethds.EDC_Channel.Ch1_Ln1, out int count1, out bool valid1);
            Assert.Equal((0x1234, true, 7, false), (count0, valid0, count1, valid1));

            Assert.True(api.Set_FLT_Ready(true));
            Assert.True(api.Set_FRL_Rate(HDMIHelperMethds.FRL_Rate.FRL_6Gbps_per_Lane_on_3_Lanes));
            Assert.True(api.Set_Ln1_Ln0_LTP_req(HDMIHelperMethds.LinkTrainingPattern.LTP5, HDMIHelperMethds.LinkTrainingPattern.LTP1));
            Assert.True(api.WriteSCDCSToTester());
            // FLT_Ready is bit 6 of register 0x40, and the FRL rate is the low nibble of 0x31.
            Assert.Equal(0x40, tester.Memory(Bank.Tester, Memory.SCDCS)[0x40] & 0x40);
            Assert.Equal(0x02, tester.Memory(Bank.Tester, Memory.SCDCS)[0x31] & 0x0F);
            // 0x51 packs Ln1's LTP5 in the high nibble and Ln0's LTP1 in the low one.
            Assert.Equal(0x51, tester.Memory(Bank.Tester, Memory.SCDCS)[0x41]);

            // The scrambler bit, bit 0 of 0x20, is checked with no separate write-back call.
            Assert.True(api.SetScramblerEnabled());
            Assert.Equal(0x01, tester.Memory(Bank.Tester, Memory.SCDCS)[0x20] & 0x01);
            // Rereading SCDCS returns the values just written, which confirms the earlier writes
            // reached the tester.
            Assert.True(api.ReadCompleteSCDCS());
            Assert.True(api.Get_FLT_Ready());
            Assert.Equal(HDMIHelperMethds.LinkTrainingPattern.LTP5, api.Get_Ln1_LTP_req());
        }

        [Fact]
        public void HotPlug_OffAndOnReachTheTester()
        {
            GRLEMAPI api = Connect();

            Assert.True(api.SetHotPlugOFF());
            Assert.False(tester.HdmiHpdHigh);
            // Hot-plug off is also expected to be recorded in the static
            // HDMIHelperMethds.HPDCtrlCheck.
            Assert.Equal(HDMIHelperMethds.HPDCtrl.Off, HDMIHelperMethds.HPDCtrlCheck);
            Assert.True(api.SetHotPlugOn());
            Assert.True(tester.HdmiHpdHigh);
        }

        [Fact]
        public void Capture_DecodesTheDDCReadsTheTesterServed()
        {
            // 128 bytes of i * 3, with the cast wrapping values above 255, are placed in the DUT
            // bank the source-mode read uses.
            List<byte> scdcs = Enumerable.Range(0, 128).Select(i => (byte)(i * 3)).ToList();
            tester.Write(Bank.Dut, Memory.SCDCS, 0, scdcs);
            GRLEMAPI api = Connect();
            api.SetHDMIMode(OperationModeSelection.HDMI_SourceTesting);

            // Capture starts before ReadCompleteSCDCS so that the DDC traffic of that read is
            // recorded.
            api.StartCapture();
            Assert.True(api.ReadCompleteSCDCS());
            // Decoding may lag, so the loop polls up to 20 s for a decoded read before stopping
            // the capture.
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!api.Get_DDC_Decoded_Pkts().Any(p => p.txnOper == TelviNor.TxnOperation.Read) && DateTime.Now < until)
                Thread.Sleep(500);
            api.StopCapture();

            Assert.NotEmpty(api.Get_DDC_Pkts());
            List<HDMIProtocolDecode.PktIMsg> packets = api.Get_DDC_Decoded_Pkts();
            // 0x54 is the 7-bit SCDC address. The read must be preceded by a write, and it must
            // return all 128 seeded bytes.
            Assert.Contains(packets, p => p.Address == 0x54 && p.txnOper == TelviNor.TxnOperation.Write);
            Assert.Contains(packets, p => p.Address == 0x54 && p.txnOper == TelviNor.TxnOperation.Read && p.Coltiondata.SequenceEqual(scdcs));
        }

        [Fact]
        public void SetVIC_ReplacesTheVICsAndWritesTheFirstVICsDTD()
        {
            tester.Write(Bank.Tester, Memory.EDID, 0, BuildEdid(VideoBlock(16, 4), Hdmi14Vsdb));
            GRLEMAPI api = Connect();
            api.SetHDMIMode(OperationModeSelection.HDMI_SinkTesting);
            Assert.True(api.ReadCompleteEDID());

            // 97 and 16 replace the listed VICs 16 and 4, and the timing of the first one, 97, is
            // written as a detailed timing descriptor.
            Assert.True(api.SetVIC(new byte[] { 97, 16 }));

            List<byte> written = tester.Read(Bank.Tester, Memory.EDID, 0, 256);
            Assert.Equal(new byte[] { 97, 16 }, api.GetSupportedVICs());
            // CTA-861 VIC 97, 3840x2160p60: 594 MHz, H 3840/560 (front 176, sync 88), V 2160/90 (front 8, sync 10), +H +V, 16:9
            byte[] dtd = { 0x08, 0xE8, 0x00, 0x30, 0xF2, 0x70, 0x5A, 0x80, 0xB0, 0x58, 0x8A, 0x00, 0x20, 0xC2, 0x31, 0x00, 0x00, 0x1E };
            // Byte 54 is where the base EDID block's first 18-byte detailed timing descriptor
            // starts.
            Assert.Equal(dtd, written.GetRange(54, 18));
            Assert.Equal(0, written.Take(128).Sum(b => b) % 256);
            Assert.Equal(0, written.Skip(128).Sum(b => b) % 256);
            // After SetVIC, the API's copy of the EDID matches what the tester now holds.
            Assert.Equal(written, api.ReadEDIDBlock(0, 256));
        }

        [Fact]
        public void Write_ColorimetryAnd420CapabilityDataBlocks_ReplaceTheBlocksInTheEDID()
        {
            byte[] colorimetry = { 0xE3, 0x05, 0x03, 0x00 };                             // extended tag 5: xvYCC601/709
            string file = Path.Combine(Directory.CreateTempSubdirectory("colorimetry").FullName, "edid.bin");
            // The blocks are a 2-byte video block, the 4-byte colorimetry block, the VSDB, and a
            // 3-byte YCbCr 4:2:0 capability block (extended tag 15).
            File.WriteAllBytes(file, BuildEdid(VideoBlock(16), colorimetry, Hdmi14Vsdb, new byte[] { 0xE2, 0x0F, 0x00 }).ToArray());
            GRLEMAPI api = new GRLEMAPI();
            api.ReadEDIDFile(file);

            api.Write_ColorimetryDataBlock(new List<byte>() { 0x05, 0xC3, 0x01 });         // BT2020 YCC/RGB, xvYCC, MD0
            api.Write_420VideoCapabilityDataBlock(new List<byte>() { 0x01 });              // extended tag 15: SVD 1 also 4:2:0

            byte[] edid = api.ReadEDIDBlock(0, 256);
            // The skip passes the 4-byte CTA header and the 2-byte video block.
            Assert.Equal(new byte[] { 0xE3, 0x05, 0xC3, 0x01 }, edid.Skip(128 + 4 + 2).Take(4));
            // The replacement blocks keep their sizes, so the VSDB stays in place and unchanged.
            Assert.Equal(Hdmi14Vsdb, edid.Skip(128 + 4 + 2 + 4).Take(Hdmi14Vsdb.Length));
            Assert.Equal(new byte[] { 0xE2, 0x0F, 0x01 }, edid.Skip(128 + 4 + 2 + 4 + Hdmi14Vsdb.Length).Take(3));
            Assert.Equal(0, edid.Skip(128).Sum(b => b) % 256);
        }

        [Theory]
        [InlineData(new byte[] { 16, 97 }, HDMIHelperMethds.DeepColor.DC_24Bits, 118, 118)]   // 594 MHz (VIC 97) > 340: both VSDBs, 594/5
        [InlineData(new byte[] { 16, 4 }, HDMIHelperMethds.DeepColor.DC_36Bits, 44, 0)]       // 148.5 MHz x 1.5 = 222.75 > 165: H14b only
        public void SetMaxTMDSClockRate_FromTheVICTimings(byte[] vics, HDMIHelperMethds.DeepColor deepColor, int vsdb14, int hfVsdb)
        {
            // The 8-byte H14b VSDB is followed by the HF-VSDB, whose byte 5 the test reads as its
            // maximum TMDS rate.
            byte[] h14b = { 0x67, 0x03, 0x0C, 0x00, 0x10, 0x00, 0x00, 0x00 };             // byte 7: Max_TMDS_Clock
            string file = Path.Combine(Directory.CreateTempSubdirectory("tmds").FullName, "edid.bin");
            File.WriteAllBytes(file, BuildEdid(VideoBlock(vics), h14b, HfVsdb(0x80)).ToArray());
            GRLEMAPI api = new GRLEMAPI();
            api.ReadEDIDFile(file);

            api.SetMaxTMDSClockRate(vics, false, deepColor);

            byte[] edid = api.ReadEDIDBlock(0, 256);
            // 128 + 4 skips to the end of the CTA header; vics.Length + 1 skips the video block's
            // tag byte and its VICs.
            int h14Index = 128 + 4 + vics.Length + 1;
            // The values are in 5 MHz units, rounded down: 594 / 5 = 118.8 gives 118, and 222.75 /
            // 5 = 44.55 gives 44.
            Assert.Equal((vsdb14, hfVsdb), (edid[h14Index + 7], edid[h14Index + h14b.Length + 5]));
            Assert.Equal(0, edid.Skip(128).Sum(b => b) % 256);
        }

        [Fact]
        public void HDMI20SinkEDID_HFVSDBRequirement_PassesAndFails()
        {
            Action<bool> scdc = value => HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_SCDC = value;
            // With HfVsdb(0x80), every step is expected to pass, including the SCDC_Present check.
            List<TestReturnValue> pass = RunSinkEdidCheck(scdc, api => api.HDMI20_Sink_EDID_HF_VSDB_Requirement_Test(), VideoBlock(16, 97), Hdmi14Vsdb, HfVsdb(0x80));
            Assert.DoesNotContain(pass, r => r.Result == HDMIHelperMethds.TestResult.FAIL);
            Assert.Contains(pass, r => r.TestStepName == "Check SCDC_Present in HF VSDB" && r.Result == HDMIHelperMethds.TestResult.PASS);

            // HfVsdb(0x00) is expected to fail exactly one step, the SCDC_Present check.
            List<TestReturnValue> fail = RunSinkEdidCheck(scdc, api => api.HDMI20_Sink_EDID_HF_VSDB_Requirement_Test(), VideoBlock(16, 97), Hdmi14Vsdb, HfVsdb(0x00));
            TestReturnValue failed = Assert.Single(fail, r => r.Result == HDMIHelperMethds.TestResult.FAIL);
            Assert.Equal("Check SCDC_Present in HF VSDB", failed.TestStepName);
        }

        [Fact]
        public void HDMI20SinkEDID_HFVSDBRequirement_NoH14bVSDBBeforeItFails()
        {
            // Only the video block precedes the HF-VSDB here, so the step requiring an H14b VSDB
            // before it is expected to fail alone.
            List<TestReturnValue> results = RunSinkEdidCheck(value => HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_SCDC = value,
                api => api.HDMI20_Sink_EDID_HF_VSDB_Requirement_Test(), VideoBlock(16, 97), HfVsdb(0x80));
            TestReturnValue failed = Assert.Single(results, r => r.Result == HDMIHelperMethds.TestResult.FAIL);
            Assert.Equal("Check if HF VSDB is present after 1.4 VSDB", failed.TestStepName);
        }

        [Fact]
        public void HDMI20SinkEDID_YCbCr420DeepColor_AnotherVendorsVSDBLeavesTheCDFCheckAlone()
        {
            byte[] amdVsdb = { 0x65, 0x1A, 0x00, 0x00, 0x01, 0x01 };     // a VSDB of another vendor (OUI 00-00-1A) after the HF-VSDB
            // Both YCbCr 4:2:0 CDF fields are set together through chained assignment.
            List<TestReturnValue> results = RunSinkEdidCheck(value => HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 = HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420 = value,
                api => api.HDMI20_Sink_EDID_YCbCr420_Deep_Color_HF_VSDB(), VideoBlock(16, 97), Hdmi14Vsdb, HfVsdb(0x80), amdVsdb);
            // The third result is the CDF step, which must pass despite the other vendor's VSDB.
            Assert.Equal(("Check CDF fields Sink_HDMI_YCBCR_420", HDMIHelperMethds.TestResult.PASS), (results[2].TestStepName, results[2].Result));
        }

        [Fact]
        public void HDMI20SinkEDID_3DAudio_ACATZeroFails()
        {
            // HDMI Audio Data Block (extended tag 18): one 3D audio descriptor (L-PCM) and the 3D speaker allocation, ACAT = 0
            byte[] hdmiAudio = { 0xEB, 0x12, 0x00, 0x01, 0x01, 0x07, 0x07, 0x07, 0x03, 0x00, 0x00, 0x00 };
            List<TestReturnValue> results = RunSinkEdidCheck(value => HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_3D_AUDI0 = value,
                api => api.HDMI20_Sink_EDID_3D_and_MultiStream_Audio_Data_Block(), VideoBlock(16), Hdmi14Vsdb, hdmiAudio);
            TestReturnValue failed = Assert.Single(results, r => r.Result == HDMIHelperMethds.TestResult.FAIL);
            Assert.Equal("Check HDMI 3D Speaker Allocation Descriptor Byte 3", failed.TestStepName);
        }

        [Fact]
        public void HDMI20SinkEDID_VideoFormatDeclaration_VSDBBeforeVideoBlockPasses()
        {
            // H14b VSDB with HDMI_Video_Present and HDMI_VIC 1 (4K30), before the video data block that lists its VIC 95
            byte[] h14bHdmiVic = { 0x6B, 0x03, 0x0C, 0x00, 0x10, 0x00, 0x00, 0x00, 0x20, 0x00, 0x20, 0x01 };
            // The VSDB comes before the video block, and the check is expected to accept that
            // order.
            List<TestReturnValue> results = RunSinkEdidCheck(value => HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340 = value,
                api => api.HDMI20_Sink_EDID_Video_Format_Declaration_Test(), h14bHdmiVic, VideoBlock(16, 95));
            Assert.DoesNotContain(results, r => r.Result == HDMIHelperMethds.TestResult.FAIL);
            Assert.Equal(HDMIHelperMethds.TestResult.PASS, results[3].Result);
        }

        /// <summary>Runs one HDMI 2.0 sink-EDID CTS check, offline, on an EDID file of these CTA blocks, with its CDF field set for the run.</summary>
        private static List<TestReturnValue> RunSinkEdidCheck(Action<bool> cdfField, Func<GRLEMAPI, List<TestReturnValue>> check, params byte[][] blocks)
        {
            string file = Path.Combine(Directory.CreateTempSubdirectory("cts").FullName, "edid.bin");
            File.WriteAllBytes(file, BuildEdid(blocks).ToArray());
            // The CDF field is static. It is set for the run and cleared in finally, so it is
            // cleared even when the check throws.
            cdfField(true);
            try
            {
                GRLEMAPI api = new GRLEMAPI();
                // The test engine is initialized before the EDID file is loaded.
                Assert.True(api.InitializeTestEngine(true));
                api.ReadEDIDFile(file);
                return check(api);
            }
            finally
            {
                cdfField(false);
            }
        }
    }
}
