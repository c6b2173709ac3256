// Stand-in for the tester's C2 link side: what 012's BrivatraEthernetLink_C2 and (through the libusbK stand-in,
// stubs/libusbK) the C2 USB link DraleLor_C2 talk to. TCP port 5003 on the stand-in's loopback address; every
// transfer is a frame [endpoint][length LE16][bytes]. Commands (PD_Controller.WriteReg 0xD5 frames) come on
// endpoint 0x02 (0x04: streamer pipe); a read-type command gets one frame back from 0x81 (0x83); write-only
// commands get none. USB writes are padded to 512 bytes, so commands are parsed by their own lengths.
// State: the command log, FPGA registers, VBUS/VCONN source settings, the FRAM, DMA streaming, the PPS firmware version,
// and the CC-line capture of the PD messages it sends (runtime commands 0x50), BMC-decoded bits as the CC-line decoder reads them,
// and of the DP hot-plug changes the Tester makes while its DP sniffer is on (the CC-line capture carries the DP AUX traffic).
using System.Net;
using System.Net.Sockets;

namespace TesterStandIn
{
    public class C2Tester
    {
        public const int FramSize = 8192;

        /// <summary>Every command received, as sent (USB padding included).</summary>
        public List<byte[]> Commands { get; } = new List<byte[]>();
        /// <summary>FPGA registers written with FE 81 02 reg 02 00 00 data (LE).</summary>
        public Dictionary<byte, uint> FpgaRegisters { get; } = new Dictionary<byte, uint>();
        public int VbusMode { get; private set; }
        public int VbusMilliVolts { get; private set; }
        public int VbusMilliAmps { get; private set; }
        public int VconnMilliVolts { get; private set; }
        public int VconnMilliAmps { get; private set; }
        /// <summary>FRAM: 6B 01 'P'|'V' n+2 addrHi addrLo data writes; 6B 01 'R' n addrHi addrLo then 6B 01 'G' reads.
        /// Holds no licence key unless one is written to it.</summary>
        public byte[] Fram { get; } = new byte[FramSize];
        public string PPSFirmwareVersion { get; set; } = "PPS-FW-1.0.7";
        /// <summary>Streaming state per DMA type (FE 02 dma controller; controller 1 enables, 2 disables, 3 resets).</summary>
        public Dictionary<byte, byte> Streaming { get; } = new Dictionary<byte, byte>();

        private int framReadOffset, framReadLength;
        private ulong sampleTick = 128 * 2000;

        /// <summary>Handles one command; returns the reply for a read-type command, else null.</summary>
        public List<byte> Handle(byte[] command)
        {
            lock (this)
            {
                Commands.Add(command);
                if (command.Length == 0)
                    return null;
                switch (command[0])
                {
                    case 0x6B when command.Length >= 3 && command[1] == 0x01:
                        return Fram6B(command);
                    case 0xFC when command.Length >= 4 && command[1] == 0x00 && command[2] == 0xE1 && command[3] == 0xD2:
                        return System.Text.Encoding.ASCII.GetBytes(PPSFirmwareVersion).ToList();
                    case 0x38 when command.Length >= 6:
                        VbusMode = command[1];
                        VbusMilliVolts = command[2] | command[3] << 8;
                        VbusMilliAmps = command[4] | command[5] << 8;
                        return null;
                    case 0x16 when command.Length >= 6 && command[1] == 0x14:
                        VconnMilliVolts = command[2] | command[3] << 8;
                        VconnMilliAmps = command[4] | command[5] << 8;
                        return null;
                    case 0xFE when command.Length >= 8 && command[1] == 0x81 && command[2] == 0x02:
                        uint value = 0;
                        for (int i = 0; i < 4 && 7 + i < command.Length; i++)
                            value |= (uint)command[7 + i] << (8 * i);
                        FpgaRegisters[command[3]] = value;
                        return null;
                    case 0xFE when command.Length >= 4 && command[1] == 0x02:
                        Streaming[command[2]] = command[3];
                        return null;
                    case 0xFE when command.Length >= 4 && command[1] == 0x01 && command[2] == 0x01:
                        return DmaRead(command[3]);
                    case 0x50 when command.Length >= 7 && command[3] >= 3:
                        SendPDMessage((SopOrderedSet)command[1], (ushort)(command[5] | command[6] << 8));
                        return null;
                    default:
                        return null;
                }
            }
        }

        private List<byte> Fram6B(byte[] command)
        {
            char kind = (char)command[2];
            if ((kind == 'P' || kind == 'V') && command.Length >= 6)
            {
                int count = command[3] - 2;
                int address = command[4] << 8 | command[5];
                for (int i = 0; i < count && 6 + i < command.Length && address + i < FramSize; i++)
                    Fram[address + i] = command[6 + i];
            }
            else if (kind == 'R' && command.Length >= 6)
            {
                framReadLength = command[3];
                framReadOffset = command[4] << 8 | command[5];
            }
            else if (kind == 'G')
                return Enumerable.Range(framReadOffset, framReadLength).Select(a => a < FramSize ? Fram[a] : (byte)0xFF).ToList();
            return null;
        }

        /// <summary>K-codes of the SOP ordered sets (USB PD 5.4.1.2): SOP, SOP', SOP''.</summary>
        public enum SopOrderedSet : byte { SOP, SOP1, SOP2 }
        private static readonly int[][] SopKCodes = { new[] { Sync1, Sync1, Sync1, Sync2 }, new[] { Sync1, Sync1, Sync3, Sync3 }, new[] { Sync1, Sync3, Sync1, Sync3 } };
        private static readonly int[] Data5b = { 0x1E, 0x09, 0x14, 0x15, 0x0A, 0x0B, 0x0E, 0x0F, 0x12, 0x13, 0x16, 0x17, 0x1A, 0x1B, 0x1C, 0x1D };
        private const int Sync1 = 0x18, Sync2 = 0x11, Sync3 = 0x06, Eop = 0x0D;

        /// <summary>CC-line capture buffer (DMA 0).</summary>
        public List<byte> CcCapture { get; } = new List<byte>();
        private readonly int[] messageIds = new int[3];
        private readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Sends a control message (header given, message ID its own per SOP) and captures it: the BMC-decoded
        /// bits (preamble, SOP, 4b5b header and CRC-32, EOP) packed LSB first, then the code word F0 FF 8F (bit 7: sent by
        /// the tester), start and stop time in 10 ns ticks (upper LE word first), Rp and sync bytes.</summary>
        private void SendPDMessage(SopOrderedSet sop, ushort header)
        {
            int sopIndex = Math.Min((int)sop, 2);
            header = (ushort)(header & ~0x0E00 | messageIds[sopIndex] << 9);
            messageIds[sopIndex] = (messageIds[sopIndex] + 1) & 7;
            List<int> bits = Enumerable.Range(0, 64).Select(i => i & 1).ToList();
            void Add5b(int symbol) { for (int i = 0; i < 5; i++) bits.Add((symbol >> i) & 1); }
            foreach (int k in SopKCodes[sopIndex]) Add5b(k);
            List<byte> bytes = new List<byte>() { (byte)header, (byte)(header >> 8) };
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            bytes.AddRange(BitConverter.GetBytes(~crc));
            foreach (byte b in bytes) { Add5b(Data5b[b & 0xF]); Add5b(Data5b[b >> 4]); }
            Add5b(Eop);
            ulong start = (ulong)(clock.Elapsed.Ticks * 10);
            ulong stop = start + (ulong)bits.Count * 333;
            for (int i = 0; i < bits.Count; i += 8)
                CcCapture.Add((byte)Enumerable.Range(0, 8).Sum(k => i + k < bits.Count ? bits[i + k] << k : 0));
            CaptureTrailer(start, stop);
        }

        /// <summary>Records a DP hot-plug change (the firmware's assertion record 10 00 00 00 00 00 00 event: 02 HPD removed,
        /// 03 HPD asserted) in the CC-line capture, which carries the DP AUX traffic in DP mode; afterMs: when, from now.</summary>
        public void CaptureHpd(bool asserted, int afterMs)
        {
            lock (this)
            {
                ulong start = (ulong)(clock.Elapsed.Ticks * 10) + (ulong)afterMs * 100000;
                CcCapture.AddRange(new byte[] { 0x10, 0, 0, 0, 0, 0, 0, asserted ? (byte)0x03 : (byte)0x02 });
                CaptureTrailer(start, start + 64 * 333);
            }
        }

        /// <summary>Code word F0 FF 8F (bit 7: sent by the tester), start and stop time (upper LE word first), Rp and sync bytes
        /// and one more: the CC-line reader (CClineStreamerData) takes the next record to start 31 bytes after the FF.</summary>
        private void CaptureTrailer(ulong start, ulong stop)
        {
            CcCapture.AddRange(new byte[] { 0xF0, 0xFF, 0x8F });
            foreach (ulong t in new[] { start, stop })
            {
                CcCapture.AddRange(BitConverter.GetBytes((uint)(t >> 32)));
                CcCapture.AddRange(BitConverter.GetBytes((uint)t));
            }
            CcCapture.AddRange(new byte[13]);
        }

        /// <summary>DMA read reply: 16-byte header (0xD0 + DMA, valid count LE16, 13 x 0) and the data: for DMA 0 the CC-line
        /// capture taken since the last read; while the LSADC
        /// DMA streams (DMA 2) the data are LSADC samples of the VBUS voltage it sources, as the C2Gen2 decoder
        /// (GRLRTDataManager.DecodeLSADCRawDataForC2Gen2) reads them: two packets of FF FF FF FF, a 7-byte LE timestamp
        /// (10 ns ticks, 50 kS/s), channel 5 (VBUS) and 128 LE16 samples (count of VBUS on the LsadcCount scale).</summary>
        private List<byte> DmaRead(byte dma)
        {
            List<byte> data = new List<byte>();
            bool lsadcOn = Streaming.TryGetValue(1, out byte controller) && controller == 1;
            if (dma == 0)
            {
                data.AddRange(CcCapture);
                CcCapture.Clear();
            }
            else if (dma == 2 && lsadcOn)
            {
                int count = LsadcCount(VbusMilliVolts);
                for (int packet = 0; packet < 2; packet++, sampleTick += 128 * 2000)
                {
                    data.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
                    data.AddRange(BitConverter.GetBytes(sampleTick).Take(7));
                    data.Add(5);
                    for (int i = 0; i < 128; i++)
                        data.AddRange(new[] { (byte)count, (byte)(count >> 8) });
                }
            }
            List<byte> reply = new List<byte>() { (byte)(0xD0 + dma), (byte)data.Count, (byte)(data.Count >> 8) };
            reply.AddRange(new byte[13]);
            reply.AddRange(data);
            return reply;
        }

        /// <summary>LSADC count of a voltage it sources, on the Gen2 scale 001's ConvertADCToActualVoltage decodes:
        /// 0.15625 mV a count behind the channel's divider (VBUS 6, VCONN 1).</summary>
        public static int LsadcCount(int milliVolts, int divider = 6) => Math.Min(0xFFFF, milliVolts * 32 / 5 / divider);
    }

    public class C2Link : IDisposable
    {
        public const int Port = 5003;

        public C2Tester Tester { get; }
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private volatile bool stopped;

        public C2Link(C2Tester tester, IPAddress address)
        {
            if (!IPAddress.IsLoopback(address))
                throw new ArgumentException($"the tester stand-in serves loopback only, not {address}");
            Tester = tester;
            listener = new TcpListener(address, Port);
        }

        /// <summary>Starts the C2 link port of a tester stand-in on address.</summary>
        public static C2Link Start(IPAddress address, C2Tester tester = null)
        {
            C2Link link = new C2Link(tester ?? new C2Tester(), address);
            link.listener.Start();
            new Thread(link.AcceptLoop) { IsBackground = true, Name = "TesterStandIn C2 accept" }.Start();
            return link;
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "TesterStandIn C2 client" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[3];
                while (true)
                {
                    stream.ReadExactly(header, 0, 3);
                    byte[] command = new byte[header[1] | header[2] << 8];
                    stream.ReadExactly(command, 0, command.Length);
                    if (header[0] != 0x02 && header[0] != 0x04)
                        continue; // control transfers: nothing to answer
                    List<byte> reply = Tester.Handle(command);
                    if (reply == null)
                        continue;
                    byte[] frame = new byte[reply.Count + 3];
                    frame[0] = (byte)(header[0] == 0x02 ? 0x81 : 0x83);
                    frame[1] = (byte)reply.Count;
                    frame[2] = (byte)(reply.Count >> 8);
                    reply.CopyTo(frame, 3);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception) { }
            finally
            {
                client.Dispose();
                lock (clients) clients.Remove(client);
            }
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
            lock (clients)
                clients.ForEach(c => c.Dispose());
        }
    }
}
