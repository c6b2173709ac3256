/*
 * Writes and reads sampled waveforms in several file formats and checks the values, timing and
 * edges that each reader reports. BRIVATRAWfm files are filled by streaming ADC codes through
 * AddPoints after SetStreamProperties and calibration set-up, closed with CloseWriteFile, then
 * reopened with the write flag false and loaded by ReadWaveform. The other formats are built byte
 * by byte or as text in a temp file and handed to their reader. Square supplies a shared 0 V / 3.3
 * V pattern, and Edges asks for crossings of 1.65 V, so expected edges fall half a sample before
 * each level change.
 */
using System.Text;
using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>BRIVATRA .wfm write/read; Agilent .bin, scope CSV and .gpd reading with edge and statistics queries.</summary>
    public class WaveformFileTests
    {
        // a 0 V / 3.3 V square wave, 10 samples per level: rising edges at 10, 30, falling at 20, 40
        static readonly double[] Square = Enumerable.Range(0, 50).Select(i => (i / 10) % 2 == 1 ? 3.3 : 0.0).ToArray();

        /// <summary>
        /// 1.65 V is the midpoint of Square's levels, and both directions are requested. The list
        /// is passed by ref for the signal to fill. For example, sample 9 is 0 and sample 10 is
        /// 3.3, so the interpolated crossing is at 9.5.
        /// </summary>
        static List<EdgeData> Edges(ISignal signal, long start, long stop)
        {
            List<EdgeData> edges = new List<EdgeData>();
            signal.FindEdgeCrossings(start, stop, new Edge(1.65, 0.2, EdgeType.BOTH), ref edges);
            return edges;
        }

        [Fact]
        public void BrivatraWfm_WrittenFromStreamedSamples_ReadsBackCalibratedVolts()
        {
            Host host = TestHost.Create();
            string file = Path.Combine(host.AppDataFolder, "VBUS.gwfm");
            // The codes ramp by 10 from 1000 to 2990. With the calibration below, sample 50 is
            // code 1500, which reads as 1.4 V.
            ushort[] codes = Enumerable.Range(0, 200).Select(i => (ushort)(1000 + 10 * i)).ToArray();

            BRIVATRAWfm writer = new BRIVATRAWfm(file, true, BRIVATRAWfmType.AdcWaveForm);
            // The final argument, 5, is the same value passed first to AddCalibrationData below.
            writer.SetStreamProperties(-1, 1e6, 1, 0, 12, 0, 0, false, false, 5);
            // At 100 ticks per sample from tick 5000, the 200 codes span ticks 5000 to 25000; the
            // reader is expected to restore the start tick.
            writer.ADCSampleRateTicks = 100;
            writer.m_StartTickIndex = 5000;
            writer.m_StopTickIndex = 5000 + 100 * codes.Length;
            writer.m_WfmHeader.AddCalibrationData(5, 0.1, 1000, 0);   // volts = code / 1000 - 0.1
            foreach (ushort code in codes)
                writer.AddPoints(code, -1);
            writer.CloseWriteFile();

            BRIVATRAWfm reader = new BRIVATRAWfm(file, false, BRIVATRAWfmType.AdcWaveForm);
            Assert.True(reader.ReadWaveform());
            Assert.Equal(codes.Length, reader.RecordLength);
            Assert.Equal(5000, reader.m_StartTickIndex);
            Assert.Equal(1000 / 1000.0 - 0.1, reader.GetSafeData(0), 9);
            Assert.Equal(1500 / 1000.0 - 0.1, reader.GetSafeData(50), 9);
            // Ticks 5000 to 15000 at 100 ticks per sample select exactly the first 100 samples.
            Assert.True(reader.GetAverageValue(5000, 5000 + 100 * 100, out double avg));
            Assert.Equal(1495 / 1000.0 - 0.1, avg, 9);   // mean of codes 1000..1990
        }

        [Fact]
        public void BrivatraWfm_NextEdgeBeyondTheFirstChunk_IsFound()
        {
            Host host = TestHost.Create();
            string file = Path.Combine(host.AppDataFolder, "Long.gwfm");
            BRIVATRAWfm writer = new BRIVATRAWfm(file, true, BRIVATRAWfmType.AdcWaveForm);
            writer.SetStreamProperties(-1, 1e6, 1, 0, 12, 0, 0, false, false, 5);
            writer.ADCSampleRateTicks = 100;
            writer.m_WfmHeader.AddCalibrationData(5, 0, 1000, 0);       // volts = code / 1000
            // Samples 0 to 1049999 read as 0 V and the rest as 3 V, so the only crossing lies far
            // past the first chunk.
            for (int i = 0; i < 1100000; i++)                              // longer than the 1000000-sample chunk
                writer.AddPoints(i < 1050000 ? 0 : 3000, -1);
            writer.CloseWriteFile();

            BRIVATRAWfm reader = new BRIVATRAWfm(file, false, BRIVATRAWfmType.AdcWaveForm);
            Assert.True(reader.ReadWaveform());
            double edge = 0;
            EdgeType type = EdgeType.NO_EDGE;
            // The search runs on a task so that a search that never returns fails the test after
            // the 30 s wait instead of hanging it.
            Task<bool> search = Task.Run(() => reader.FindNextEdge(10, -1, new Edge(1.5, 0.2, EdgeType.BOTH), ref edge, ref type));
            Assert.True(search.Wait(30000) && search.Result);
            // 1.5 V is halfway between 0 V and 3 V, so the interpolated crossing lies halfway
            // between the last low sample and the first high one.
            Assert.Equal((1049999.5, EdgeType.RISING), (edge, type));
        }

        [Fact]
        public void BrivatraWfm_Channel40Values_AreItsWeightedSamples()
        {
            Host host = TestHost.Create();
            string file = Path.Combine(host.AppDataFolder, "HSADC.gwfm");
            BRIVATRAWfm writer = new BRIVATRAWfm(file, true, BRIVATRAWfmType.AdcWaveForm);
            writer.SetStreamProperties(-1, 1e6, 1, 0, 12, 0, 0, false, false, 40);
            writer.ADCSampleRateTicks = 100;
            writer.m_WfmHeader.AddCalibrationData(40, 0, 1000, 0);       // volts = code / 1000, weighted over 9 samples
            for (int i = 0; i < 100; i++)
                writer.AddPoints(1000 + 10 * i, -1);
            writer.CloseWriteFile();

            BRIVATRAWfm reader = new BRIVATRAWfm(file, false, BRIVATRAWfmType.AdcWaveForm);
            Assert.True(reader.ReadWaveform());
            // Samples 50 to 58 hold codes 1500 to 1580. The expected 1.54 V is code 1540, their
            // middle, which is what a weighting symmetric about the middle sample yields on a
            // linear ramp.
            Assert.Equal(1.54, reader.GetSafeData(50), 9);                // samples 50..58 of the ramp
            // Reading by the timestamp of sample 50 is expected to give the same weighted value as
            // reading by index.
            Assert.Equal(1.54, reader.GetValueAtTime(reader.getSampleTimestamp(50)), 9);
            // This reloads only the 50 samples from 0 as the current chunk.
            Assert.True(reader.ReadWaveform(0, 50));
            // Sample 45 weights samples 45 to 53, codes 1450 to 1530, with middle 1490. Samples 50
            // to 53 lie past the loaded chunk, so the expected value needs data beyond its end.
            Assert.Equal(1.49, reader.GetSafeData(45), 9);                // the chunk's last samples, weighted with the next ones
        }

        [Fact]
        public void StreamSignal_HighLowOfASecondChunk_AreThatChunks()
        {
            TestHost.Create();
            // The signal is filled directly: a 50-sample chunk, with MinValue and MaxValue set by
            // hand instead of computed.
            StreamBaseSignal signal = new StreamBaseSignal { ChunkLength = Square.Length, MinValue = 0, MaxValue = 3.3 };
            Square.CopyTo(signal.DataChunkBuffer, 0);
            signal.CalculateVHighVLow();
            Assert.Equal((3.3, 0.0), (Math.Round(signal.HighValue, 1), Math.Round(signal.LowValue, 1)));
            Square.Select(v => v / 3.3 + 1).ToArray().CopyTo(signal.DataChunkBuffer, 0);   // a 1 V / 2 V square wave
            (signal.MinValue, signal.MaxValue) = (0.5, 2.5);
            // Recomputed after the range changes to 0.5 to 2.5, the levels must follow the new
            // chunk (2 and 1), not the 3.3 and 0 of the first.
            signal.CalculateVHighVLow();
            Assert.Equal((2.0, 1.0), (Math.Round(signal.HighValue, 1), Math.Round(signal.LowValue, 1)));
        }

        [Fact]
        public void ScopeSignal_HighLowOfASecondChunk_AreThatChunks()
        {
            TestHost.Create();
            // The first CalculateVHighVLow result isn't checked; it only leaves state from a first
            // chunk that the second call must replace.
            BaseSignal signal = new BaseSignal { ChunkLength = Square.Length, MinValue = -0.5, MaxValue = 3.8 };
            Square.CopyTo(signal.DataChunkBuffer, 0);
            signal.CalculateVHighVLow();
            Square.Select(v => v / 3.3 + 1).ToArray().CopyTo(signal.DataChunkBuffer, 0);   // a 1 V / 2 V square wave, as CsvWfmFormat reads the next chunk
            (signal.MinValue, signal.MaxValue) = (0.5, 2.5);
            signal.CalculateVHighVLow();
            Assert.Equal((2.0, 1.0), (Math.Round(signal.HighValue, 1), Math.Round(signal.LowValue, 1)));
        }

        [Fact]
        public void AgilentBin_ReadsSamplesAndEdges()
        {
            TestHost.Create();
            // A GUID name gives each run its own temp file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            using (BinaryWriter w = new BinaryWriter(File.Create(file), Encoding.ASCII))
            {
                // Pads with NUL bytes to the fixed field width n. A string longer than n would be
                // written in full, but every string passed here fits.
                byte[] Text(string s, int n) => Encoding.ASCII.GetBytes(s.PadRight(n, '\0'));
                w.Write(Text("AG10", 4)); w.Write(0); w.Write(1);                       // file header: cookie, version, size, 1 waveform
                w.Write(140); w.Write(1); w.Write(1); w.Write(Square.Length); w.Write(1); // waveform header: NORMAL
                w.Write(5e-5f); w.Write(0.0); w.Write(1e-6); w.Write(-1e-5);             // x display range/origin, increment, origin
                w.Write(2); w.Write(1);                                                  // x units s, y units V
                w.Write(Text("10 DEC 2026", 16)); w.Write(Text("12:00:00", 16)); w.Write(Text("DSO", 24)); w.Write(Text("CH1", 16));
                w.Write(0.0); w.Write(0u);
                w.Write(12); w.Write((short)1); w.Write((short)4); w.Write(Square.Length * 4); // data header: float32 points
                // Samples are stored as float32, so 3.3 comes back only to float precision, which
                // is why the value check allows 5 decimals.
                foreach (double v in Square) w.Write((float)v);
            }

            AgilentBINFormat signal = new AgilentBINFormat(file);
            Assert.True(signal.ReadWaveform());
            Assert.Equal(Square.Length, signal.RecordLength);
            // SampleRate is expected to equal the x increment written in the waveform header.
            Assert.Equal(1e-6, signal.SampleRate);
            Assert.Equal(3.3, signal.GetSafeData(15), 5);
            // The crossings at 9.5, 19.5, 29.5 and 39.5 alternate between rising and falling, as
            // Square's level changes do.
            Assert.Equal(new[] { (9.5, EdgeType.RISING), (19.5, EdgeType.FALLING), (29.5, EdgeType.RISING), (39.5, EdgeType.FALLING) },
                         Edges(signal, 0, Square.Length).Select(e => (Math.Round(e.EdgeValue, 3), e.Type)));
        }

        [Fact]
        public void NotAnAgilentFile_IsRefused()
        {
            TestHost.Create();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            // A 12-byte file whose first four bytes are "XX10" where an Agilent file has "AG10".
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes("XX10\0\0\0\0\u0001\0\0\0"));

            Assert.Throws<InvalidDataException>(() => new AgilentBINFormat(file, true));
        }

        [Fact]
        public void BrivatraWfm_MissingFile_IsRefused()
        {
            Host host = TestHost.Create();
            string file = Path.Combine(host.AppDataFolder, "Missing.gwfm");

            // The file is never created; the two-argument constructor with true is expected to
            // throw FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new BRIVATRAWfm(file, true));
        }

        [Fact]
        public void ScopeCsv_ReadsSamplesStatisticsAndEdges()
        {
            TestHost.Create();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            StringBuilder csv = new StringBuilder();
            // The first three rows carry a label, a value and a unit in the first three columns.
            // Later rows leave those columns empty, and every row then gives time and value.
            string[] header = { "Record Length," + Square.Length + ",Points", "Sample Interval,1e-06,s", "Trigger Point,0,Samples" };
            for (int i = 0; i < Square.Length; i++)
                csv.AppendLine((i < header.Length ? header[i] : ",,") + "," + (i * 1e-6).ToString("R") + "," + Square[i].ToString("R") + ",");
            File.WriteAllText(file, csv.ToString());

            CsvWfmFormat signal = new CsvWfmFormat(file);
            // RecordLength and SampleRate are checked before ReadWaveform, so they come from the
            // header rows read by the constructor.
            Assert.Equal(Square.Length, signal.RecordLength);
            Assert.Equal(1e-6, signal.SampleRate);
            Assert.True(signal.ReadWaveform());
            Assert.Equal(0.0, signal.MinValue);
            Assert.Equal(3.3, signal.MaxValue);
            Assert.Equal((3.3, 0.0), (Math.Round(signal.HighValue, 1), Math.Round(signal.LowValue, 1)));
            Assert.Equal(3.3, signal.GetSafeData(12));
            Assert.Equal(new[] { 9.5, 19.5, 29.5, 39.5 }, Edges(signal, 0, Square.Length).Select(e => Math.Round(e.EdgeValue, 3)));
        }

        [Fact]
        public void ScopeCsv_ChunkFromALaterSample_HoldsThoseSamples()
        {
            TestHost.Create();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            string[] header = { "Record Length," + Square.Length + ",Points", "Sample Interval,1e-06,s", "Trigger Point,0,Samples" };
            File.WriteAllLines(file, Square.Select((v, i) => (i < header.Length ? header[i] : ",,") + "," + (i * 1e-6).ToString("R") + "," + v.ToString("R") + ","));

            CsvWfmFormat signal = new CsvWfmFormat(file);
            // This loads 10 samples from sample 25, that is samples 25 to 34. GetSafeData still
            // takes absolute indices: 29 is in the low run 20 to 29, while 30 and 34 are in the
            // high run 30 to 39.
            Assert.True(signal.ReadWaveform(25, 10));
            Assert.Equal(new[] { 0.0, 3.3, 3.3 }, new[] { signal.GetSafeData(29), signal.GetSafeData(30), signal.GetSafeData(34) });
            // Loading a partial chunk leaves RecordLength at the whole file's length.
            Assert.Equal(Square.Length, signal.RecordLength);
        }

        [Fact]
        public void Gpd_DecodesTwelveBitPairsWithTheChannelScale()
        {
            TestHost.Create();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gpd");
            int[] codes = Enumerable.Range(0, 40).Select(i => (i / 10) % 2 == 1 ? 2703 : 0).ToArray();  // 2703 * 2.5 / 4096 * 2 = 3.3 V
            // A 100-byte header, then 3 bytes for each pair of 12-bit codes: 40 codes make 20
            // pairs and 60 bytes.
            byte[] file_ = new byte[100 + codes.Length / 2 * 3];
            file_[0] = 4;                                                  // channel 4: voltage x2
            BitConverter.GetBytes(1000000).CopyTo(file_, 1);               // sample rate
            BitConverter.GetBytes(codes.Length).CopyTo(file_, 5);          // record length
            for (int i = 0; i < codes.Length; i += 2)
            {
                // Each pair occupies 3 bytes from offset 100 + 3 * (i / 2).
                int at = 100 + i / 2 * 3;
                // The two low bytes come first. The third byte holds the first code's high nibble
                // in bits 0 to 3 and the second code's in bits 4 to 7; for example, 2703 is 0xA8F,
                // giving low byte 0x8F and high nibble 0xA.
                file_[at] = (byte)codes[i];
                file_[at + 1] = (byte)codes[i + 1];
                file_[at + 2] = (byte)((codes[i] >> 8) | ((codes[i + 1] >> 8) << 4));
            }
            File.WriteAllBytes(file, file_);

            ADCWfmReader signal = new ADCWfmReader(file);
            Assert.True(signal.ReadWaveform());
            Assert.Equal(codes.Length, signal.RecordLength);
            Assert.Equal(1e-6, signal.SampleRate);
            // 2703 * 2.5 / 4096 * 2 is about 3.2996 V.
            Assert.Equal(2703 * 2.5 / 4096 * 2, signal.GetSafeData(15), 9);
            Assert.Equal(2703 * 2.5 / 4096 * 2, signal.GetSafeData(codes.Length - 1), 9);   // the last 3-byte pair too
            // Only 40 samples are written, so the level stays high from sample 30 to the end, and
            // there is no fourth edge.
            Assert.Equal(new[] { 9.5, 19.5, 29.5 }, Edges(signal, 0, codes.Length).Select(e => Math.Round(e.EdgeValue, 3)));
        }
    }
}
