/*
 * Drives the hardware through four native routines in libcomm.so, called by P/Invoke: initialise,
 * connect, send a command, and send a command then receive a reply. Each public operation calls
 * one routine, and CheckHardwareConnected then turns its integer result into the shared
 * _isHwConnected flag, where a negative value means disconnected. The command-style Read wraps the
 * two-buffer Read, so both read paths share one native call, one delay and one logging block.
 * Exceptions are caught, logged through the framework debug logger, and clear the flag, so callers
 * learn of failure from IsHwConnected and the returned code.
 */
using AppFrameWork;
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Brivatra.Core.Connection
{
    public class DMAAdapter : FirmwareAdapter
    {
        /// <summary>
        /// Native entry points are resolved from libcomm.so in the process working directory, and
        /// CheckHardwareConnected treats any return value below zero as failure.
        /// </summary>
        [DllImport("./libcomm.so", EntryPoint = "connect_sys")]
        private static extern int connect_sys();

        [DllImport("./libcomm.so", EntryPoint = "lib_init")]
        private static extern int lib_init();

        [DllImport("./libcomm.so", EntryPoint = "send_command")]
        private static extern int send_command(byte[] TxBuffer);

        [DllImport("./libcomm.so", EntryPoint = "recv_command")]
        private static extern int recv_command(byte[] TxBuffer, byte[] RxBuffer);

        public DMAAdapter()
        {
            // The adapter starts disconnected until a native call reports a non-negative result.
            base._isHwConnected = false;
        }

        #region Override Methods
        public override bool IsHwConnected { get => _isHwConnected; }

        public override void OpenConnection()
        {
            try
            {
                int retValue = connect_sys();
                // A negative return from connect_sys clears the flag and zero or positive sets it;
                // the log line reports that outcome.
                CheckHardwareConnected(retValue);
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, $"DMA connection status:{IsHwConnected}");
            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
        }

        public override int Read(ref byte[] readBuffer, string sApiAction, bool Dmastarted)
        {
            // The incoming buffer is the command to send. A fresh BufferSize-byte buffer (65536 by
            // default) receives the reply and replaces the caller's array, and the native return
            // code is passed back unchanged.
            byte[] rxBuffer = new byte[BufferSize];
            int retvalue = Read(readBuffer, ref rxBuffer);
            readBuffer = rxBuffer;
            return retvalue;
        }

        public override int Read(byte[] writeBuffer, ref byte[] readBuffer)
        {
            int retValue = -1;
            try
            {
                // retValue stays -1 if the native call throws, so callers get a negative code on
                // failure.
                retValue = recv_command(writeBuffer, readBuffer);
                CheckHardwareConnected(retValue);

                // Waits 100 ms after every native receive, whether or not logging runs.
                System.Threading.Thread.Sleep(100);
                if (_isReadLog)
                {
                    if (writeBuffer != null)
                    {
                        // For {0x01, 0xA0}, BitConverter gives "01-A0", the replace makes "01
                        // 0xA0", and the prefix yields "0x01 0xA0".
                        string sRequest = "0x" + BitConverter.ToString(writeBuffer, 0, writeBuffer.Length).Replace("-", " 0x");
                        FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, "Read command:" + sRequest);
                    }
                    if (readBuffer != null)
                    {
                        // At most the first 300 bytes of the reply are logged, so a 65536-byte
                        // buffer does not flood the debug log.
                        int bufferSize = 300;
                        if (readBuffer.Length < 300)
                        {
                            bufferSize = readBuffer.Length;
                        }
                        string sResponse = BitConverter.ToString(readBuffer, 0, bufferSize).Replace("-", " 0x");
                        FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, "Read buffer:" + sResponse);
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
            int retValue = -1;
            try
            {
                retValue = send_command(writeBuffer);
                CheckHardwareConnected(retValue);

                // Uses the same fixed 100 ms pause as Read. The command is logged under sApiAction
                // only when _isWriteLog is set, and the base class sets it by default.
                System.Threading.Thread.Sleep(100);
                if (_isWriteLog)
                {
                    if (writeBuffer != null)
                    {
                        string sRequest = "0x" + BitConverter.ToString(writeBuffer, 0, writeBuffer.Length).Replace("-", " 0x");
                        FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, sApiAction + ":" + sRequest);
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

        #endregion Override Methods

        #region Public Methods

        /// <summary>
        /// lib_init
        /// </summary>
        public int Initiate()
        {
            // Calls lib_init and, like the other operations, derives IsHwConnected from its return
            // code. It returns -1 if the call throws.
            int retValue = -1;
            try
            {
                retValue = lib_init();
                CheckHardwareConnected(retValue);
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Informational, $"DMA initiate status:{IsHwConnected}");
            }
            catch (Exception ex)
            {
                _isHwConnected = false;
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger((AppFrameWork.DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
            return retValue;
        }
        #endregion Public Methods

        #region Private Methods

        private void CheckHardwareConnected(int retValue)
        {
            // Example: a return of -1 gives false, while 0 or 5 gives true.
            _isHwConnected = (retValue < 0) ? false : true;
        }

        #endregion Private Methods
        /// <summary>
        /// Performs no action for this adapter, so IsHwConnected keeps whatever the last native
        /// call set.
        /// </summary>
        public override void CloseConnection()
        {
        }
    }
}
