/*
 * Talks to the hardware over a System.Net.Sockets socket whose address and port are set by
 * CreateSocket, which must run before OpenConnection has anything to connect. Write sends a
 * buffer. Read sends its buffer as a request through Write and then receives the reply into a
 * fresh array. Both hold the same lock object, which the owning thread can re-enter, so a request
 * and its reply are not interleaved with another thread's traffic. Each exchange sleeps for the
 * base class's configurable delays. Failures are caught, logged, and clear _isHwConnected, which
 * gates every send and receive.
 */
using AppFrameWork;
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Brivatra.Core.Connection
{
    public class EthernetAdapter : FirmwareAdapter
    {
        private IPAddress _address;
        private Socket _hwConnection = null;
        private int _port;

        /// <summary>
        /// Serialises Read and Write per instance; Read re-enters this lock when it calls Write.
        /// </summary>
        private readonly object s_Decodelock = new object();

        public EthernetAdapter()
        {
            base._isHwConnected = false;
            // Default port, replaced by the value CreateSocket receives.
            _port = 5002;

        }

        #region Public Methods
        public Socket HwConnection { get => _hwConnection; }
        public override bool IsHwConnected { get => _isHwConnected; }

        #endregion Public Methods

        #region Public Methods
        public override void OpenConnection()
        {
            try
            {
                // With no socket from CreateSocket, nothing is connected and only the current
                // status is logged.
                if (_hwConnection != null)
                {
                    if (_isHwConnected)
                    {
                        // An open connection is disconnected with reuse allowed, then reconnected
                        // below to the same address and port.
                        CloseConnection();
                    }
                    else
                    {
                        // A socket that is not marked connected is closed and replaced by a new
                        // one of the same socket and protocol type, with NoDelay set again.
                        SocketType socketType = _hwConnection.SocketType;
                        ProtocolType protocolType = _hwConnection.ProtocolType;
                        _hwConnection.Close();
                        _hwConnection = new Socket(socketType, protocolType);
                        _hwConnection.NoDelay = true;
                    }
                    _hwConnection.Connect(_address, _port);
                    // The flag follows the socket's own state. A failed Connect throws instead,
                    // and the catch clears the flag.
                    _isHwConnected = _hwConnection.Connected;
                }
                FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, $"Ethernet connection status:{IsHwConnected}");
            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
        }

        #endregion Public Methods

        #region Virtual Methods
        public override int Read(ref byte[] readBuffer, string sApiAction, bool DmaStarted)
        {
            int retValue = 0;
            // Turns read logging on for this instance from here on, overriding the base default of
            // off.
            _isReadLog = true;
            // outputBytes is public and holds the request until a received reply replaces it.
            outputBytes = readBuffer;

            try
            {
                lock (s_Decodelock)
                {
                    if ((_hwConnection != null) && (_isHwConnected))
                    {
                        Write(readBuffer, sApiAction);
                        readBuffer = new byte[BufferSize];
                        // Receive blocks until data arrives and returns the byte count, which
                        // becomes the result. The buffer stays BufferSize long, so bytes past that
                        // count remain zero.
                        retValue = _hwConnection.Receive(readBuffer);
                        outputBytes = readBuffer;
                    }
                    // ReadDelay (500 ms by default) applies even when no socket is connected; in
                    // that case 0 is returned and the unchanged request is what gets logged.
                    Thread.Sleep(ReadDelay);
                    if (_isReadLog)
                    {
                        if (readBuffer != null)
                        {
                            // With DmaStarted the whole buffer is logged, otherwise at most 300
                            // bytes; for example, a 65536-byte reply logs only its first 300.
                            int bufferSize = (DmaStarted) ? readBuffer.Length : Math.Min(300, readBuffer.Length);
                            string sResponse = "0x" + BitConverter.ToString(readBuffer, 0, bufferSize).Replace("-", " 0x");
                            FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, "Read: " + sApiAction + ": " + sResponse);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
            return retValue;
        }

        public override int Write(byte[] writeBuffer, string sApiAction)
        {
            int retValue = 0;
            try
            {
                lock (s_Decodelock)
                {
                    if ((_hwConnection != null) && (_isHwConnected))
                    {
                        // Send returns the number of bytes sent; when disconnected, nothing is
                        // sent and 0 is returned.
                        retValue = _hwConnection.Send(writeBuffer);
                    }
                    // WriteDelay defaults to 400 ms and applies whether or not anything was sent.
                    Thread.Sleep(WriteDelay);
                    if (_isWriteLog)
                    {
                        if (writeBuffer != null)
                        {
                            string sRequest = "0x" + BitConverter.ToString(writeBuffer, 0, writeBuffer.Length).Replace("-", " 0x");
                            FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, "API Write: " + sApiAction + ":" + sRequest);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
            return retValue;
        }

        public override void CloseConnection()
        {
            try
            {
                if ((_hwConnection != null) && (_isHwConnected))
                {
                    // Disconnect(true) lets the same socket be connected again, which
                    // OpenConnection relies on when it reconnects.
                    _hwConnection.Disconnect(true);
                    _isHwConnected = _hwConnection.Connected;
                }
                FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, $"Ethernet disconnection status:{IsHwConnected}");
            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
        }

        #endregion Virtual Methods

        #region Public Methods

        public void CreateSocket(string ipAddress, SocketType socketType, ProtocolType protocolType, int port = 5002)
        {
            try
            {
                _port = port;
                // The TESTER_IP environment variable, when set, overrides the supplied address.
                // Text that does not parse throws before a new socket is created, so only _port
                // changes and the error is logged.
                _address = IPAddress.Parse(Environment.GetEnvironmentVariable("TESTER_IP") ?? ipAddress);
                _hwConnection = new Socket(socketType, protocolType);
                _hwConnection.NoDelay = true;
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
        }

        #endregion Public Methods
    }
}
