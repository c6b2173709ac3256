// Stand-in for the libusbK .NET bindings (libusbK.dll with its C# wrapper, namespace libusbK) and the libusbK
// example classes StmTestParameters and UsbStream (the modified UsbStream with `transferreddata`), with only
// the members DraleLor_C2 (012) calls. None of these can be had here (Windows driver stack, not on NuGet).
// The "USB bus" is the tester stand-in's C2 link port on TESTER_IP (loopback only, default 127.0.0.1), port 5003:
// the device is present when that port answers, and is the tester's VID 0x227F / PID 0x0003 with bulk pipes
// 0x02/0x04 OUT and 0x81/0x83 IN. A bulk OUT transfer is sent as [endpoint][length LE16][data]; the tester
// answers read-type commands with one [endpoint][length LE16][data] frame from the paired IN endpoint.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace libusbK
{
    public enum KLST_FLAG { NONE = 0 }

    public struct KLST_DEV_COMMON_INFO
    {
        public int Vid;
        public int Pid;
        public int MI;
        public string InstanceID;
    }

    public struct KLST_DEVINFO_HANDLE
    {
        public KLST_DEV_COMMON_INFO Common { get; internal set; }
    }

    public enum USBD_PIPE_TYPE : byte { UsbdPipeTypeControl, UsbdPipeTypeIsochronous, UsbdPipeTypeBulk, UsbdPipeTypeInterrupt }

    [StructLayout(LayoutKind.Sequential)]
    public struct WINUSB_PIPE_INFORMATION
    {
        public USBD_PIPE_TYPE PipeType;
        public byte PipeId;
        public ushort MaximumPacketSize;
        public byte Interval;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct USB_INTERFACE_DESCRIPTOR
    {
        public byte bLength;
        public byte bDescriptorType;
        public byte bInterfaceNumber;
        public byte bAlternateSetting;
        public byte bNumEndpoints;
        public byte bInterfaceClass;
        public byte bInterfaceSubClass;
        public byte bInterfaceProtocol;
        public byte iInterface;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WINUSB_SETUP_PACKET
    {
        public byte RequestType;
        public byte Request;
        public ushort Value;
        public ushort Index;
        public ushort Length;
    }

    /// <summary>Where the stand-in bus is: the tester stand-in's C2 link port.</summary>
    internal static class StandInBus
    {
        public const int Port = 5003;
        public const int Vid = 0x227F;
        public const int Pid = 0x0003;
        public static readonly byte[] Pipes = { 0x81, 0x02, 0x83, 0x04 };

        public static IPAddress Address
        {
            get
            {
                IPAddress address = IPAddress.Parse(Environment.GetEnvironmentVariable("TESTER_IP") ?? "127.0.0.1");
                if (!IPAddress.IsLoopback(address))
                    throw new InvalidOperationException($"the libusbK stand-in reaches loopback only, not {address}");
                return address;
            }
        }

        public static TcpClient Connect()
        {
            TcpClient client = new TcpClient() { NoDelay = true };
            try
            {
                if (!client.ConnectAsync(Address, Port).Wait(1000))
                    throw new SocketException((int)SocketError.TimedOut);
                return client;
            }
            catch (Exception)
            {
                client.Dispose();
                return null;
            }
        }
    }

    /// <summary>Device list: the tester, when the stand-in answers.</summary>
    public class LstK
    {
        private readonly List<KLST_DEVINFO_HANDLE> devices = new List<KLST_DEVINFO_HANDLE>();
        private int position = -1;

        public LstK(KLST_FLAG flags)
        {
            using TcpClient probe = StandInBus.Connect();
            if (probe != null)
                devices.Add(new KLST_DEVINFO_HANDLE() { Common = new KLST_DEV_COMMON_INFO() { Vid = StandInBus.Vid, Pid = StandInBus.Pid, InstanceID = "0001" } });
        }

        public bool Count(ref int count)
        {
            count = devices.Count;
            return true;
        }

        public bool MoveNext(out KLST_DEVINFO_HANDLE deviceInfo)
        {
            position++;
            deviceInfo = position < devices.Count ? devices[position] : default;
            return position < devices.Count;
        }

        public bool Free()
        {
            devices.Clear();
            return true;
        }
    }

    /// <summary>An opened device: one connection to the stand-in; IN frames are queued per endpoint.</summary>
    public class UsbK : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();
        private readonly ConcurrentDictionary<byte, BlockingCollection<byte[]>> inFrames = new ConcurrentDictionary<byte, BlockingCollection<byte[]>>();

        internal UsbK(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
            new Thread(ReceiveLoop) { IsBackground = true, Name = "libusbK stand-in IN" }.Start();
        }

        internal bool IsOpen => client.Connected;

        internal bool WritePipe(byte pipeId, byte[] buffer, int offset, int length)
        {
            try
            {
                byte[] frame = new byte[length + 3];
                frame[0] = pipeId;
                frame[1] = (byte)length;
                frame[2] = (byte)(length >> 8);
                Array.Copy(buffer, offset, frame, 3, length);
                lock (sendLock)
                    stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal byte[] ReadPipe(byte pipeId, int timeoutMs)
        {
            return Queue(pipeId).TryTake(out byte[] data, timeoutMs) ? data : null;
        }

        private BlockingCollection<byte[]> Queue(byte pipeId) => inFrames.GetOrAdd(pipeId, _ => new BlockingCollection<byte[]>());

        private void ReceiveLoop()
        {
            try
            {
                byte[] header = new byte[3];
                while (true)
                {
                    stream.ReadExactly(header, 0, 3);
                    byte[] data = new byte[header[1] | header[2] << 8];
                    stream.ReadExactly(data, 0, data.Length);
                    Queue(header[0]).Add(data);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The overlapped argument is ignored. The setup packet and buffer go out as one frame on
        /// endpoint 0x00, and nothing is read back into buffer, so a device-to-host request
        /// (RequestType bit 7 set) still reports bufferLength bytes but gets no data. libusbK
        /// instead fills buffer from the device for such requests.
        /// </summary>
        public bool ControlTransfer(WINUSB_SETUP_PACKET setupPacket, IntPtr buffer, int bufferLength, out int lengthTransferred, IntPtr overlapped)
        {
            byte[] data = new byte[8 + bufferLength];
            data[0] = setupPacket.RequestType;
            data[1] = setupPacket.Request;
            BitConverter.GetBytes(setupPacket.Value).CopyTo(data, 2);
            BitConverter.GetBytes(setupPacket.Index).CopyTo(data, 4);
            BitConverter.GetBytes(setupPacket.Length).CopyTo(data, 6);
            if (bufferLength > 0 && buffer != IntPtr.Zero)
                Marshal.Copy(buffer, data, 8, bufferLength);
            bool success = WritePipe(0x00, data, 0, data.Length);
            lengthTransferred = success ? bufferLength : 0;
            return success;
        }

        public bool Free()
        {
            Dispose();
            return true;
        }

        public void Dispose()
        {
            stream.Dispose();
            client.Dispose();
        }
    }
}

namespace libusbK.Examples
{
    /// <summary>Stream test parameters of the libusbK examples: which device and pipe, and the stream sizes.</summary>
    public class StmTestParameters
    {
        public int Vid;
        public int Pid;
        public int AltInterfaceId;
        public int PipeId;
        public int MaxTransfersTotal;
        public string LogFilename;
        public int TransferBufferSize;
        public int MaxPendingTransfers;
        public int MaxPendingIO;

        public StmTestParameters(int vid, int pid, int altInterfaceId, int pipeId, int maxTransfersTotal, string logFilename, int transferBufferSize, int maxPendingTransfers, int maxPendingIO)
        {
            Vid = vid;
            Pid = pid;
            AltInterfaceId = altInterfaceId;
            PipeId = pipeId;
            MaxTransfersTotal = maxTransfersTotal;
            LogFilename = logFilename;
            TransferBufferSize = transferBufferSize;
            MaxPendingTransfers = maxPendingTransfers;
            MaxPendingIO = maxPendingIO;
        }

        /// <summary>Opens the device with Vid/Pid and finds PipeId on it.</summary>
        public bool ConfigureDevice(out WINUSB_PIPE_INFORMATION pipeInfo, out UsbK usb, out USB_INTERFACE_DESCRIPTOR interfaceDescriptor)
        {
            pipeInfo = default;
            interfaceDescriptor = default;
            usb = null;
            if (Vid != StandInBus.Vid || Pid != StandInBus.Pid)
                return false;
            TcpClient client = StandInBus.Connect();
            if (client == null)
                return false;
            usb = new UsbK(client);
            return FindPipeAndInterface(usb, out interfaceDescriptor, out pipeInfo);
        }

        /// <summary>
        /// The interface descriptor and the pipe information are fixed values in this stub (bulk,
        /// 512-byte packets), and PipeId is checked only against the four endpoints in
        /// StandInBus.Pipes. The libusbK example instead queries the opened device's interface
        /// settings and pipes.
        /// </summary>
        public bool FindPipeAndInterface(UsbK usb, out USB_INTERFACE_DESCRIPTOR interfaceDescriptor, out WINUSB_PIPE_INFORMATION pipeInfo)
        {
            interfaceDescriptor = new USB_INTERFACE_DESCRIPTOR() { bLength = 9, bDescriptorType = 4, bNumEndpoints = 4, bInterfaceClass = 0xFF, bAlternateSetting = (byte)AltInterfaceId };
            pipeInfo = default;
            if (usb == null || !usb.IsOpen || Array.IndexOf(StandInBus.Pipes, (byte)PipeId) < 0)
                return false;
            pipeInfo = new WINUSB_PIPE_INFORMATION() { PipeType = USBD_PIPE_TYPE.UsbdPipeTypeBulk, PipeId = (byte)PipeId, MaximumPacketSize = 512 };
            return true;
        }
    }
}

namespace UsbStream
{
    /// <summary>Bulk stream on one pipe of an opened device (synchronous use).</summary>
    public class UsbStream
    {
        public static bool UseCallbacks = false;

        /// <summary>True when the last Write was sent.</summary>
        public bool transferreddata = false;

        private readonly libusbK.UsbK usb;
        private readonly byte pipeId;
        private readonly int timeout;
        private bool started = false;

        public UsbStream(libusbK.UsbK usb, byte pipeId, int transferBufferSize, int maxPendingTransfers, int maxPendingIO, bool useTimeout, int timeout)
        {
            this.usb = usb;
            this.pipeId = pipeId;
            this.timeout = useTimeout ? timeout : Timeout.Infinite;
        }

        public bool Start()
        {
            started = usb != null && usb.IsOpen;
            return started;
        }

        public bool Stop(int timeoutCancelMs)
        {
            started = false;
            return true;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            transferreddata = started && (pipeId & 0x80) == 0 && usb.WritePipe(pipeId, buffer, offset, count);
        }

        /// <summary>Reads the next IN transfer of the pipe (pending transfers keep the data for up to a second).</summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (!started || (pipeId & 0x80) == 0)
                return 0;
            byte[] data = usb.ReadPipe(pipeId, Math.Max(timeout, 1000));
            if (data == null)
                return 0;
            int length = Math.Min(count, data.Length);
            Array.Copy(data, 0, buffer, offset, length);
            return length;
        }
    }
}
