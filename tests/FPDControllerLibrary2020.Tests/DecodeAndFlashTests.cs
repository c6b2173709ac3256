using AppFrameWork;
using BeltaRex;
using SelvaDex;
using Xunit;

namespace FPDControllerLibrary2020.Tests
{
    /// <summary>012 jobs that need no tester link: CC-line DMA decoding, firmware message dumps,
    /// flashing the PHY/FPGA SPI flash through the LibMPSSE stand-in.</summary>
    public class DecodeAndFlashTests
    {
        /// <summary>
        /// The same per-process folder that C2TesterTests gives its host.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "FPDControllerLibrary2020.Tests." + Environment.ProcessId);

        static DecodeAndFlashTests()
        {
            // Whichever test class runs first creates the one shared host.
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Root);
            // Created here because the host may already exist, and the CSV and image files below
            // go into this folder.
            Directory.CreateDirectory(Root);
        }

        #region CC-line DMA bytes -> PD messages

        /// <summary>One captured PD message as the CC-line DMA holds it (NorveVo.Tests PdBits: USB PD 5.3-5.6 bits, capture trailer).</summary>
        private static List<byte> CapturedMessage(ushort header, uint[] dataObjects, bool tester, ulong start, ulong stop)
            => NorveVo.Tests.PdBits.CapturePacket(NorveVo.Tests.PdBits.Message(header, dataObjects), tester, start, stop);

        /// <summary>DMA read of the CC line: 0xD0, valid count LE16, 13 header bytes, the captured bytes.</summary>
        private static byte[] CcLineDma(List<byte> captured)
        {
            // The count is the number of captured bytes, not messages, as LE16.
            List<byte> dma = new List<byte>() { 0xD0, (byte)captured.Count, (byte)(captured.Count >> 8) };
            dma.AddRange(new byte[13]);
            dma.AddRange(captured);
            return dma.ToArray();
        }

        [Fact]
        public void CClineDma_DecodesPDMessagesAndWritesCsv()
        {
            // Source_Capabilities (DFP, source, rev 3.0, 1 object: fixed 5 V 3 A) from the DUT, GoodCRC (UFP, sink) from the tester
            ushort srcCapHeader = 1 | 1 << 5 | 2 << 6 | 1 << 8 | 1 << 12;
            // 100 * 50 mV = 5 V and 300 * 10 mA = 3 A. 102400 + 300 = 0x0001912C, the data word
            // the CSV shows.
            uint fixed5V3A = 100u << 10 | 300u;
            // This is 0x81, the "0x0081" row of the sniffer list in the theory below.
            ushort goodCrcHeader = 1 | 2 << 6;
            // Durations of 600 and 200 ticks and a 100-tick gap match the sniffer rows' Duration
            // and Delta columns.
            List<byte> captured = CapturedMessage(srcCapHeader, new[] { fixed5V3A }, false, 1000, 1600);
            captured.AddRange(CapturedMessage(goodCrcHeader, new uint[0], true, 1700, 1900));
            CClineStreamerData streamer = new CClineStreamerData(0);

            Assert.True(streamer.AddCClineRawData(CcLineDma(captured)));
            streamer.DecodeCClineData();
            streamer.m_strFileName = Path.Combine(Root, "CCline_" + Guid.NewGuid().ToString("N") + ".csv");
            streamer.LogPDMessagesIntoCSV("CCline");

            List<PDMessage> messages = streamer.objpdDecode.m_MsgList;
            Assert.Equal(2, messages.Count);
            Assert.Equal((MsgType.SourceCap, false, (uint)srcCapHeader), (messages[0].msgType, messages[0].IsTesterMsg, messages[0].Header));
            Assert.Equal((MsgType.GoodCRC, true), (messages[1].msgType, messages[1].IsTesterMsg));
            string[] csv = File.ReadAllLines(streamer.m_strFileName);
            // The two messages decode into the last two of the four lines.
            Assert.Equal(4, csv.Length);
            Assert.Contains("0x0001912C", csv[2]);
            Assert.Contains(">T", csv[3]);
        }

        [Theory]
        [InlineData("0x0001912C", 2)]
        [InlineData("0x0001912D", 1)]
        public void SnifferVsTester_CountsMatchingMessages(string snifferSourceCapData, int passCount)
        {
            ushort srcCapHeader = 1 | 1 << 5 | 2 << 6 | 1 << 8 | 1 << 12;
            List<byte> captured = CapturedMessage(srcCapHeader, new[] { 100u << 10 | 300u }, false, 1000, 1600);
            captured.AddRange(CapturedMessage(1 | 2 << 6, new uint[0], true, 1700, 1900));
            CClineStreamerData streamer = new CClineStreamerData(0);
            streamer.AddCClineRawData(CcLineDma(captured));
            streamer.DecodeCClineData();
            streamer.m_strFileName = Path.Combine(Root, "CCline_" + Guid.NewGuid().ToString("N") + ".csv");
            streamer.LogPDMessagesIntoCSV("CCline");
            // tester rows: the CSV just written (column header first); sniffer rows: a sniffer export with Data/Duration/Delta columns
            streamer.BRIVATRATesterList = File.ReadAllLines(streamer.m_strFileName).Skip(1).Select(line => line.Split(',')).ToList();
            streamer.SnifferDetailsList = new List<string[]>()
            {
                new[] { "Index", "Data", "Duration", "Delta" },
                new[] { "1", "0x" + srcCapHeader.ToString("X4") + " " + snifferSourceCapData, "600", "0" },
                new[] { "2", "0x0081", "200", "100" },
            };
            // The result file is written to the working directory under a name not known
            // beforehand, so the listings before and after find it.
            string[] before = Directory.GetFiles(".");

            streamer.ExtractSnifferHeaderIndex();

            string results = Directory.GetFiles(".").Except(before).Single(f => f.Contains("PDC2_PktStreaming_ValidationResult"));
            string[] rows = File.ReadAllLines(results);
            // Deleted so the next theory case finds only its own file.
            File.Delete(results);
            Assert.Equal("Pass Count," + passCount, rows[^2]);
            Assert.StartsWith(srcCapHeader.ToString("X4") + "," + snifferSourceCapData + "," + srcCapHeader.ToString("X4") + ",0x0001912C ,True," + (passCount == 2), rows[1]);
        }

        [Fact]
        public void SnifferDataDifferingInALaterWord_IsNotValidated()
        {
            CClineStreamerData streamer = new CClineStreamerData(0);

            // The first words match, so a difference in the second word alone makes the validation
            // fail.
            Assert.False(streamer.PDOValidation("0x0001912C 0x0002D12C", "0x0001912C 0x0002D0C8", out _));
            Assert.True(streamer.PDOValidation("0x0001912C 0x0002D12C", "0x0001912C 0x0002D12C", out _));
        }

        [Fact]
        public void CClineDmaOfAnotherChannel_IsNotAdded()
        {
            byte[] dma = CcLineDma(CapturedMessage(1 | 2 << 6, new uint[0], true, 10, 20));
            // Only the 0xD0 id is taken as CC-line data. 0xD2 is the LSADC frame id seen in the
            // streamer test.
            dma[0] = 0xD2;
            CClineStreamerData streamer = new CClineStreamerData(0);

            Assert.False(streamer.AddCClineRawData(dma));
            Assert.False(streamer.DecodeCClineData());
            Assert.Empty(streamer.objpdDecode.m_MsgList);
        }

        #endregion

        #region firmware message dump

        /// <summary>Dump record: (length &lt;&lt; 1 | tester), SOP (bits 0-2) + status (bits 3-5), LE16 header, LE32 data
        /// objects, start and stop timestamp (LE32, 2.005 us ticks); length counts the bytes after the first, minus one.</summary>
        private static List<byte> Record(bool tester, int sop, int status, ushort header, uint[] dataObjects, uint start, uint stop)
        {
            List<byte> body = new List<byte>() { (byte)(sop | status << 3), (byte)header, (byte)(header >> 8) };
            dataObjects.ToList().ForEach(d => body.AddRange(BitConverter.GetBytes(d)));
            body.AddRange(BitConverter.GetBytes(start));
            body.AddRange(BitConverter.GetBytes(stop));
            // First record: a body of 1 + 2 + 4 + 4 + 4 = 15 bytes gives length 14, and the byte
            // 14 << 1 = 0x1C.
            List<byte> record = new List<byte>() { (byte)((body.Count - 1) << 1 | (tester ? 1 : 0)) };
            record.AddRange(body);
            return record;
        }

        [Fact]
        public void UpdateMsgs_ParsesTheDump()
        {
            List<byte> dump = Record(false, 0, 0, 0x1161, new[] { 0x0001912Cu }, 1000, 1200);
            dump.AddRange(Record(true, 4, 0, 0x0201, new uint[0], 1300, 1350)); // tester's SOP' record: SOP code + 3
            dump.AddRange(new byte[4]);
            FWReader reader = new FWReader();

            Assert.True(reader.UpdateMsgs(dump));

            Assert.Equal(2, reader.MsgList.Count);
            FWMessage dut = reader.MsgList[0], tester = reader.MsgList[1];
            Assert.Equal((false, SOP_TYPE.SOP, FwMsgStatus.TxSuccess, 0x1161u), (dut.IsTesterMsg, dut.sopType, dut.MsgStatus, dut.Header));
            Assert.Equal(new[] { 0x0001912Cu }, dut.PayloadList);
            Assert.Equal(1000 * 2.005e-6, dut.dStartTime, 12);
            // Only the DUT's stop time gets 25 us added: 1200 * 2.005e-6 + 25e-6 = 2.431e-3 s. The
            // tester's stop below has none.
            Assert.Equal(1200 * 2.005e-6 + 25.0e-6, dut.dStopTime, 12);
            Assert.Equal((true, SOP_TYPE.SOP1, 1350 * 2.005e-6), (tester.IsTesterMsg, tester.sopType, tester.dStopTime));
        }

        [Fact]
        public void TruncatedRecord_IsReported()
        {
            List<byte> dump = Record(false, 0, 0, 0x1161, new[] { 0x0001912Cu }, 1000, 1200);
            // Cuts into the stop timestamp, so the first record, index 0, is short.
            dump.RemoveRange(dump.Count - 3, 3);
            FWReader reader = new FWReader();

            Assert.False(reader.UpdateMsgs(dump));
            Assert.Equal("Insufficient data payload. Index = 0", reader.ErrMsg);
            Assert.Empty(reader.MsgList);
        }

        #endregion

        #region flash the PHY/FPGA SPI flash

        [Fact]
        public void FlashPHY_WritesTheFileAndVerifiesIt()
        {
            // the flash file of the LibMPSSE stand-in: $LIBMPSSE_FLASH_FILE, else LibMPSSE_flash.bin in the working directory
            string flash = Environment.GetEnvironmentVariable("LIBMPSSE_FLASH_FILE") ?? "LibMPSSE_flash.bin";
            byte[] image = new byte[3000];
            // The fixed seed gives the same image on every run.
            new Random(31).NextBytes(image);
            string imageFile = Path.Combine(Root, "phy_image.bin");
            File.WriteAllBytes(imageFile, image);
            FlashFPGA flasher = new FlashFPGA(null) { m_strFilename = imageFile };
            // Flash_PHY reports on the console. Its output is captured here and restored in
            // finally even if it throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            FT_STATUS status;
            try { status = flasher.Flash_PHY(); }
            finally { Console.SetOut(console); }

            Assert.Equal(FT_STATUS.FT_OK, status);
            Assert.Contains("Program Varifying Success", output.ToString());
            using FileStream written = File.OpenRead(flash);
            byte[] readBack = new byte[image.Length];
            written.ReadExactly(readBack);
            Assert.Equal(image, readBack);
        }

        #endregion
    }
}
