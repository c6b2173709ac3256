using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>Raw C2Gen2 LSADC DMA buffers -> timestamped samples -> calibrated queries.</summary>
    public class RealTimeDataTests
    {
        const long T0 = 100000;
        const int TicksPerSample = 100;          // 1 us per sample at the 100 MHz clock
        /// <summary>
        /// 128 samples per packet at 100 ticks each gives 12800 ticks per chunk.
        /// </summary>
        const long ChunkTicks = 128 * TicksPerSample;

        /// <summary>
        /// C2Gen2 DMA read: 16-byte header (length LE in bytes 1..2) then 268-byte packets:
        /// FF FF FF FF, 7-byte LE timestamp, channel byte, 128 LE16 samples.
        /// </summary>
        static byte[] DmaBuffer(params (long ts, byte ch, ushort[] samples)[] packets)
        {
            List<byte> payload = new List<byte>();
            foreach (var p in packets)
            {
                payload.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
                // Only the low 7 bytes of the timestamp are written, low byte first.
                for (int i = 0; i < 7; i++) payload.Add((byte)(p.ts >> (8 * i)));
                payload.Add(p.ch);
                foreach (ushort s in p.samples) { payload.Add((byte)s); payload.Add((byte)(s >> 8)); }
            }
            byte[] header = new byte[16];
            header[0] = 0xD0;
            // The length counts payload bytes only, not the 16-byte header, and fits 16 bits. With
            // 268-byte packets, at most 244 packets fit in one buffer.
            header[1] = (byte)payload.Count;
            header[2] = (byte)(payload.Count >> 8);
            return header.Concat(payload).ToArray();
        }

        static ushort[] Ramp(int first, int step) => Enumerable.Range(0, 128).Select(i => (ushort)(first + i * step)).ToArray();

        static GRLRTDataManager Feed(Host host, byte[] buffer, int chunks)
        {
            GRLRTDataManager dm = host.RTDataManager;
            dm.SetSampleIntervalTicks(TicksPerSample);
            dm.AddRawADCData(buffer.Length, buffer);
            // Decoding runs off this thread. Poll up to 200 x 20 ms = 4 s until enough chunks
            // exist and a max timestamp has been set.
            for (int i = 0; i < 200 && (dm.RTDataStore.Count < chunks || dm.GetCurrentMaxADCTimeStamp() == 0); i++)
                Thread.Sleep(20);
            return dm;
        }

        [Fact]
        public void RawBuffer_DecodesToTimestampedCalibratedSamples()
        {
            Host host = TestHost.Create();
            byte[] dma = DmaBuffer((T0, 5, Ramp(1000, 8)), (T0 + ChunkTicks, 5, Ramp(2024, 8)),
                                   (T0 + 2 * ChunkTicks, 5, Ramp(3048, 1)), (T0 + 3 * ChunkTicks, 5, Ramp(3048, 1)));
            GRLRTDataManager dm = Feed(host, dma, 2);

            Assert.Equal(new[] { T0, T0 + ChunkTicks }, dm.RTDataStore.Take(2).Select(c => c.TimeStamp));
            Assert.Equal(Ramp(1000, 8), dm.RTDataStore[0].ChannelInfo[5].Data);

            // default calibration: the Gen2 VBUS scale, 0.15625 mV a count behind the divider of 6
            Assert.Equal(1000 * 6 * 0.15625 / 1000, dm.GetValueAtTime(5, T0), 6);
            // T0 + 50 ticks lies halfway between codes 1000 and 1008, so the interpolated value is
            // 1004.
            Assert.Equal(1004 * 6 * 0.15625 / 1000, dm.GetValueAtTime(5, T0 + TicksPerSample / 2), 6);  // between samples 0 and 1
            // The mean of Ramp(1000, 8) over its 128 samples is 1000 + 8 * 127 / 2 = 1508.
            Assert.Equal(1508 * 6 * 0.15625 / 1000, dm.GetAverageValue(5, T0, ChunkTicks), 6);
            // At 100 MHz a tick is 1e-8 s.
            Assert.Equal(T0 * 1e-8, dm.GetTimeForTicks(T0), 12);
        }

        [Fact]
        public void CapturedChannel_TransfersToAWfmThatReadsBackInVolts()
        {
            Host host = TestHost.Create();
            GRLRTDataManager dm = Feed(host, DmaBuffer((T0, 5, Ramp(1000, 8)), (T0 + ChunkTicks, 5, Ramp(2024, 8)),
                                                       (T0 + 2 * ChunkTicks, 5, Ramp(0, 1)), (T0 + 3 * ChunkTicks, 5, Ramp(0, 1))), 2);
            string file = Path.Combine(host.AppDataFolder, "SignalFiles", "VBUS_DC_VOLTAGE_5.gwfm");
            BRIVATRAWfm wfm = new BRIVATRAWfm(file, true, BRIVATRAWfmType.AdcWaveForm);        // as 012 Writer prepares each channel
            wfm.SetStreamProperties(-1, 1e6, 1, 0, 12, 0, 0, false, false, 5);
            // Key 5 matches the channel byte in the packets.
            dm.m_DictBrivatraWmfSignalData = new Dictionary<int, BRIVATRAWfm> { { 5, wfm } };

            dm.TransferDataToFile(file);

            BRIVATRAWfm read = new BRIVATRAWfm(file, false, BRIVATRAWfmType.AdcWaveForm);
            Assert.True(read.ReadWaveform());
            // Two decoded chunks of 128 samples each give 256.
            Assert.Equal(256, read.RecordLength);
            Assert.Equal(T0, read.m_StartTickIndex);
            Assert.Equal(1000 * 6 * 0.15625 / 1000, read.GetSafeData(0), 6);
            // Index 129 is sample 1 of the second chunk: 2024 + 8 = 2032.
            Assert.Equal(2032 * 6 * 0.15625 / 1000, read.GetSafeData(129), 6);
        }

        [Fact]
        public void ValueAfterTheLastDecodedChunk_IsNotInvented()
        {
            Host host = TestHost.Create();
            GRLRTDataManager dm = Feed(host, DmaBuffer((T0, 5, Ramp(1000, 8)), (T0 + ChunkTicks, 5, Ramp(2024, 8)), (T0 + 2 * ChunkTicks, 5, Ramp(0, 1))), 1);
            // A single retry keeps the query below from waiting on chunks that will never arrive.
            dm.m_retryCount = 1;

            // Five chunks past T0 is beyond the decoded data, so -1 is returned rather than an
            // extrapolated value.
            Assert.Equal(-1, dm.GetValueAtTime(5, T0 + 5 * ChunkTicks));
        }

        [Fact]
        public void BufferWithoutSyncPattern_AddsNoSamples()
        {
            Host host = TestHost.Create();
            byte[] dma = DmaBuffer((T0, 5, Ramp(1000, 8)), (T0 + ChunkTicks, 5, Ramp(2024, 8)), (T0 + 2 * ChunkTicks, 5, Ramp(0, 1)));
            // Every 0xFF after the header is replaced, so no sync pattern remains anywhere in the
            // payload.
            for (int i = 16; i < dma.Length; i++)
                if (dma[i] == 0xFF) dma[i] = 0xFE;
            host.RTDataManager.AddRawADCData(dma.Length, dma);
            // There is nothing to poll for here. The empty store only shows that no chunk appeared
            // within 200 ms.
            Thread.Sleep(200);

            Assert.Empty(host.RTDataManager.RTDataStore);
        }
    }
}
