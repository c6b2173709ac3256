using EthernetRead;
using HDMIProtocolDecode;
using TelviNor;
using Xunit;

namespace StreamerDataDecoder.Tests
{
    /// <summary>
    /// HDMI DDC/HPD sniffer DMA records (32 bytes each) -> I2C transactions, HPD events, DDC CSV.
    /// </summary>
    public class HdmiDdcDecodeTests
    {
        private long tick = 1000;

        // DDC event record: magic 0x00FFFF0E (LE), u64 start/stop ticks, byte 20 data/address, byte 23 TxnType.
        private List<byte> Ddc(TxnType txn, byte data = 0)
        {
            byte[] rec = new byte[32];
            BitConverter.GetBytes(0x00FFFF0Eu).CopyTo(rec, 0);
            BitConverter.GetBytes(tick).CopyTo(rec, 4);
            BitConverter.GetBytes(tick + 90).CopyTo(rec, 12);
            rec[20] = data;
            rec[23] = (byte)txn;
            tick += 100;
            return rec.ToList();
        }

        // HPD record: magic 0x00FFFF20 (LE); start time as two LE dwords (high at 4, low at 8); event at 16 (1 removed, 2 asserted).
        private static List<byte> Hpd(uint eventCode, uint ticks)
        {
            byte[] rec = new byte[32];
            BitConverter.GetBytes(0x00FFFF20u).CopyTo(rec, 0);
            BitConverter.GetBytes(ticks).CopyTo(rec, 8);
            BitConverter.GetBytes(eventCode).CopyTo(rec, 16);
            return rec.ToList();
        }

        private List<byte> Write(byte addr, params byte[] data)
        {
            var l = new List<byte>();
            l.AddRange(Ddc(TxnType.START)); l.AddRange(Ddc(TxnType.DATA, addr)); l.AddRange(Ddc(TxnType.ACK));
            foreach (byte d in data) { l.AddRange(Ddc(TxnType.DATA, d)); l.AddRange(Ddc(TxnType.ACK)); }
            return l;
        }

        private List<byte> Read(byte addr, params byte[] data)
        {
            var l = new List<byte>();
            l.AddRange(Ddc(TxnType.START)); l.AddRange(Ddc(TxnType.DATA, addr)); l.AddRange(Ddc(TxnType.ACK));
            for (int i = 0; i < data.Length; i++)
            {
                l.AddRange(Ddc(TxnType.DATA, data[i]));
                l.AddRange(Ddc(i == data.Length - 1 ? TxnType.NCK : TxnType.ACK));
            }
            l.AddRange(Ddc(TxnType.STOP));
            return l;
        }

        [Fact]
        public void DmaStream_EdidReadScdcWriteAndHpd_DecodeToTransactionsAndCsv()
        {
            TestHost.Ensure();
            var stream = new DMAStreamEngine();
            stream.ResetList();

            // HPD assert, EDID read (write offset 0 to 0xA0, repeated START, read 0xA1), SCDC write 0x03 to 0x20 at 0xA8, HPD removed
            var capture = new List<byte>();
            capture.AddRange(Hpd(2, 100_000_000));
            capture.AddRange(Write(0xA0, 0x00));
            capture.AddRange(Read(0xA1, 0x00, 0xFF, 0xFF));
            capture.AddRange(Write(0xA8, 0x20, 0x03));
            capture.AddRange(Ddc(TxnType.STOP));
            capture.AddRange(Hpd(1, 200_000_000));
            // the tester's DMA reads arrive in chunks that need not end on a record boundary
            DataHandle.Instance.RawDataMod.ClearHdmiRawData();
            DataHandle.Instance.RawDataMod.AddRawData(capture.GetRange(0, 100));
            DataHandle.Instance.RawDataMod.AddRawData(capture.GetRange(100, capture.Count - 100));
            stream.decodeDma.DecodePackets1();

            List<PktIMsg> msgs = stream.decodeDma.TotalmsgList;
            Assert.Equal(new[] { TxnType.HPD, TxnType.START, TxnType.DATA, TxnType.ACK, TxnType.DATA, TxnType.ACK,
                                 TxnType.START, TxnType.ACK, TxnType.NCK, TxnType.STOP,
                                 TxnType.START, TxnType.ACK, TxnType.STOP, TxnType.HPD },
                         msgs.Select(m => m.txnType).ToArray());
            Assert.Equal(MsgType.HPD_Asserted, msgs[0].msgType);
            Assert.Equal(1.0 - 0.0017, msgs[0].dStartTime, 6);
            Assert.Equal(MsgType.HPD_Removed, msgs[13].msgType);

            PktIMsg edidRead = msgs[7];
            Assert.Equal(0x50, edidRead.Address);
            Assert.Equal(TxnOperation.Read, edidRead.txnOper);
            Assert.Equal(new byte[] { 0x00, 0xFF, 0xFF }, edidRead.Coltiondata);
            Assert.Equal(TxnOperation.Write, msgs[2].txnOper);

            PktIMsg scdcWrite = msgs[11];
            Assert.Equal(0x54, scdcWrite.Address);
            Assert.Equal(TxnOperation.Write, scdcWrite.txnOper);
            Assert.Equal(new byte[] { 0x20, 0x03 }, scdcWrite.Coltiondata);
            Assert.Equal(Enumerable.Range(0, 14), msgs.Select(m => m.iPktInd));

            string csv = "";
            stream.decodeDma.GenerateCSVDDC(ref csv, true);
            string[] lines = File.ReadAllLines(csv);
            File.Delete(csv);
            Assert.Equal(15, lines.Length);
            Assert.Contains("Read, 0x50, 0x00-0xFF-0xFF-", lines[8]);
            Assert.Contains("HPD_Asserted", lines[1]);
        }

        [Fact]
        public void TransactionSplitOverTwoDmaReads_IsDecodedWhenItsStopArrives()
        {
            TestHost.Ensure();
            var decodeDma = new DecodeDma();
            List<byte> first = Read(0xA1, 0x5A);
            List<byte> scdc = Write(0xA8, 0x20, 0x03);
            scdc.AddRange(Ddc(TxnType.STOP));
            first.AddRange(scdc.GetRange(0, 3 * 32 + 5));

            decodeDma.Decodepkts(first);
            Assert.Equal(new[] { TxnType.START, TxnType.ACK, TxnType.NCK, TxnType.STOP }, decodeDma.TotalmsgList.Select(m => m.txnType).ToArray());

            decodeDma.Decodepkts(scdc.GetRange(3 * 32 + 5, scdc.Count - (3 * 32 + 5)));
            Assert.Equal(7, decodeDma.TotalmsgList.Count);
            Assert.Equal(TxnOperation.Write, decodeDma.TotalmsgList[5].txnOper);
            Assert.Equal(new byte[] { 0x20, 0x03 }, decodeDma.TotalmsgList[5].Coltiondata);
        }

        [Fact]
        public void HpdOnlyCapture_ReportsHpdEventsBeforeAnyDdcTraffic()
        {
            TestHost.Ensure();
            var decodeDma = new DecodeDma();
            List<byte> hpd = Hpd(2, 100_000_000);
            hpd.AddRange(Hpd(1, 300_000_000));

            decodeDma.Decodepkts(hpd);

            Assert.Equal(new[] { MsgType.HPD_Asserted, MsgType.HPD_Removed }, decodeDma.TotalmsgList.Select(m => m.msgType).ToArray());
            Assert.Equal(3.0 - 0.0017, decodeDma.TotalmsgList[1].dStartTime, 6);
        }
    }
}
