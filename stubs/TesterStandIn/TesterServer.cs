// Stand-in for the tester hardware's network side: TCP 5002 (FirmwareAPI requests, answered by Tester)
// and the UDP discovery announcement "BRIVATRA-Phobos;IP-Address:<ip>;..." sent to <ip>:1500 every second.
using System.Net;
using System.Net.Sockets;
using Brivatra.Core.APIController;

namespace TesterStandIn
{
    public class TesterServer : IDisposable
    {
        public const int Port = 5002;
        public const int DiscoveryPort = 1500;

        public Tester Tester { get; }
        public IPAddress Address { get; }
        private readonly TcpListener listener;
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>Listens on ip:5002; ip defaults to TESTER_IP, else 127.0.0.1. Only loopback addresses are served.</summary>
        public TesterServer(Tester tester, string ip = null)
        {
            Tester = tester;
            Address = IPAddress.Parse(ip ?? Environment.GetEnvironmentVariable("TESTER_IP") ?? "127.0.0.1");
            if (!IPAddress.IsLoopback(Address))
                throw new ArgumentException($"the tester stand-in serves loopback only, not {Address}");
            listener = new TcpListener(Address, Port);
        }

        public void Start(bool announce = true)
        {
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "TesterStandIn accept" }.Start();
            if (announce)
                new Thread(AnnounceLoop) { IsBackground = true, Name = "TesterStandIn discovery" }.Start();
        }

        public string Announcement => $"BRIVATRA-Phobos;IP-Address:{Address};Port:{Port};Serial:{Tester.SerialNumber};FW:{Tester.FirmwareVersion}";

        private void AnnounceLoop()
        {
            using UdpClient udp = new UdpClient(new IPEndPoint(Address, 0));
            byte[] message = System.Text.Encoding.UTF8.GetBytes(Announcement);
            while (!stop.IsCancellationRequested)
            {
                try { udp.Send(message, message.Length, new IPEndPoint(Address, DiscoveryPort)); }
                catch (SocketException) { }
                stop.Token.WaitHandle.WaitOne(1000);
            }
        }

        private void AcceptLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "TesterStandIn client" }.Start();
            }
        }

        /// <summary>Reads whole requests (header, then its payload length) and sends one reply per GETDATA request.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[FirmwareFrame.RequestHeaderSize];
                while (true)
                {
                    stream.ReadExactly(header);
                    byte[] request = new byte[FirmwareFrame.RequestHeaderSize + FirmwareFrame.RequestPayloadLength(header)];
                    header.CopyTo(request, 0);
                    stream.ReadExactly(request, FirmwareFrame.RequestHeaderSize, request.Length - FirmwareFrame.RequestHeaderSize);
                    byte[] reply;
                    try { reply = Tester.Handle(request); }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine($"TesterStandIn: {(FirmwareCommand)request[1]}: {ex.Message}");
                        reply = request[0] == (byte)GetSet.GETDATA ? FirmwareFrame.Reply((FirmwareCommand)request[1], 0, 0, 0, new List<byte>()) : null;
                    }
                    if (reply != null)
                        stream.Write(reply, 0, reply.Length);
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
            stop.Cancel();
            listener.Stop();
            lock (clients)
                clients.ForEach(c => c.Dispose());
        }
    }
}
