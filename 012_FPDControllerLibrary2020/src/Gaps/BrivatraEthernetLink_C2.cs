/*
 * Holds one TCP connection to the tester and moves framed commands and replies over it. Every
 * public operation takes m_Lock, which is reentrant, so Write and Transfer can call InitilizePort
 * while already holding it to connect lazily. A failed send or receive closes the connection, and
 * the next call reconnects. Transfer sends one command frame, then reads a 3-byte header and
 * exactly the payload length it announces. Connection changes are reported through DraleLor:
 * connected after each successful connect, and disconnected only when an open connection is
 * closed.
 */
using System.Net;
using System.Net.Sockets;

namespace BeltaRex
{
    /// <summary>
    /// The C2 Ethernet link: one TCP connection per controller to the tester's C2 link port. Every transfer is a
    /// frame [endpoint][length LE16][bytes]: commands go to endpoint 0x02, the tester answers a read-type command
    /// with one frame from endpoint 0x81 (the same endpoints the C2 USB link uses). The address is the one given,
    /// unless the tester-address setting TESTER_IP is set.
    /// </summary>
    public class BrivatraEthernetLink_C2 : IDisposable
    {
        public const int Port = 5003;
        public const byte CommandEndpoint = 0x02;
        public const byte ReplyEndpoint = 0x81;

        /// <summary>
        /// Sets the reply cap used by ReadDataStreamer.
        /// </summary>
        public int m_databuffersize = 8 * 1024;
        public bool m_UseEthernetLink = true;

        private readonly IPAddress m_Address;
        private TcpClient m_Client = null;
        private NetworkStream m_Stream = null;
        private readonly object m_Lock = new object();

        public BrivatraEthernetLink_C2(string ipAddress)
        {
            // TESTER_IP overrides the given address; IPAddress.Parse throws if the chosen string
            // is not a valid address.
            m_Address = IPAddress.Parse(Environment.GetEnvironmentVariable("TESTER_IP") ?? ipAddress);
        }

        public bool IsPortOpen => m_Client != null && m_Client.Connected;

        public bool InitilizePort()
        {
            lock (m_Lock)
            {
                try
                {
                    // Drops any previous connection first, so a reconnect starts from a fresh
                    // socket.
                    Close();
                    m_Client = new TcpClient() { NoDelay = true, ReceiveTimeout = 5000, SendTimeout = 5000 };
                    // Wait returns false after 2 s and the connect is treated as a timeout; a
                    // failed connect throws from Wait. Both cases reach the catch, which closes
                    // and logs.
                    if (!m_Client.ConnectAsync(m_Address, Port).Wait(2000))
                        throw new SocketException((int)SocketError.TimedOut);
                    m_Stream = m_Client.GetStream();
                    DraleLor.UpdateConnectionStatus(true);
                    return true;
                }
                catch (Exception ex)
                {
                    Close();
                    AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, $"BrivatraEthernetLink_C2 : InitilizePort() {m_Address}:{Port} -> {ex.Message}", AppFrameWork.DebLogIdentifierHost.Test);
                    return false;
                }
            }
        }

        public bool Write(byte[] buffer, string sApiDesc)
        {
            lock (m_Lock)
            {
                if (!IsPortOpen && !InitilizePort())
                    return false;
                return Send(buffer);
            }
        }

        /// <summary>
        /// The cap is 65535, the largest length the 16-bit header can announce, so Read never
        /// shortens a reply.
        /// </summary>
        public bool Read(ref byte[] buffer, string sApiDesc) => Transfer(ref buffer, ushort.MaxValue);

        /// <summary>
        /// By default the cap is 8192 + 16 = 8208 bytes. A longer reply has already been read in
        /// full from the stream and is then truncated.
        /// </summary>
        public bool ReadDataStreamer(ref byte[] buffer, string sApiDesc) => Transfer(ref buffer, Math.Max(m_databuffersize, 1024) + 16);

        private bool Transfer(ref byte[] buffer, int maxReply)
        {
            lock (m_Lock)
            {
                if (!IsPortOpen && !InitilizePort())
                    return false;
                if (!Send(buffer))
                    return false;
                try
                {
                    byte[] header = ReadExactly(3);
                    // The length is little-endian in header bytes 1 and 2; for example, 81 00 02
                    // announces 512 bytes. The payload is consumed before the endpoint check so
                    // the stream stays aligned on the next frame.
                    byte[] reply = ReadExactly(header[1] | header[2] << 8);
                    // A reply from another endpoint returns false, leaves buffer unchanged and
                    // keeps the connection open.
                    if (header[0] != ReplyEndpoint)
                        return false;
                    buffer = reply.Length > maxReply ? reply.Take(maxReply).ToArray() : reply;
                    return true;
                }
                catch (Exception ex)
                {
                    AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BrivatraEthernetLink_C2 : Read() -> " + ex.Message, AppFrameWork.DebLogIdentifierHost.Test);
                    // Timeouts and early end of stream close the connection, so the next call
                    // reconnects.
                    Close();
                    return false;
                }
            }
        }

        private bool Send(byte[] buffer)
        {
            try
            {
                byte[] frame = new byte[buffer.Length + 3];
                frame[0] = CommandEndpoint;
                // Writes the payload length little-endian after the endpoint byte, matching the
                // reply header layout.
                frame[1] = (byte)buffer.Length;
                frame[2] = (byte)(buffer.Length >> 8);
                buffer.CopyTo(frame, 3);
                m_Stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "BrivatraEthernetLink_C2 : Write() -> " + ex.Message, AppFrameWork.DebLogIdentifierHost.Test);
                Close();
                return false;
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] data = new byte[count];
            // Throws if the connection ends before count bytes arrive; Transfer catches this.
            m_Stream.ReadExactly(data, 0, count);
            return data;
        }

        private void Close()
        {
            // The open state is captured before disposal, so the disconnect event fires only when
            // a live connection goes down.
            bool wasOpen = IsPortOpen;
            m_Stream?.Dispose();
            m_Client?.Dispose();
            m_Stream = null;
            m_Client = null;
            if (wasOpen)
                DraleLor.UpdateConnectionStatus(false);
        }

        public void Dispose()
        {
            lock (m_Lock)
                Close();
        }
    }
}
