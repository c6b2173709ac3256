/*
 * Defines the contract shared by the DMA and Ethernet transports, with common state such as the
 * connection flag, logging switches, delays and buffer size. A factory picks the concrete adapter
 * from an enum value.
 */
using AppFrameWork;
using System;
using System.Reflection;

namespace Brivatra.Core.Connection
{
    public enum FirmwareAdapterType
    {
        DMA = 0,
        Ethernet = 1,
        /// <summary>
        /// Aliases share numeric values, so EthernetAdapter, ENET and HDMI all build an
        /// EthernetAdapter, while USB and FTDI build a DMAAdapter.
        /// </summary>
        EthernetAdapter = Ethernet,
        ENET = Ethernet,
        HDMI = Ethernet,
        USB = DMA,
        FTDI = DMA
    }

    public class FirmwareAdapterEngine
    {
        public FirmwareAdapterEngine()
        {

        }

        #region Public Methods
        public FirmwareAdapter CreateAdapter(FirmwareAdapterType firmwareAdapterType)
        {
            FirmwareAdapter firmwareAdapter = null;
            try
            {
                switch (firmwareAdapterType)
                {
                    case FirmwareAdapterType.DMA:
                        firmwareAdapter = new DMAAdapter();
                        break;
                    case FirmwareAdapterType.Ethernet:
                        firmwareAdapter = new EthernetAdapter();
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger((DebugModeType)DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}{ex}");
            }
            // Any value other than 0 or 1, such as (FirmwareAdapterType)2, matches no case and
            // returns null.
            return firmwareAdapter;
        }


        #endregion Public Methods
    }

    public abstract class FirmwareAdapter
    {
        protected bool _isHwConnected = false;

        protected bool _isReadLog = false;
        protected bool _isWriteLog = true;

        public byte[] outputBytes = null;

        /// <summary>
        /// Delays in milliseconds that EthernetAdapter sleeps after each read and each write.
        /// </summary>
        public int ReadDelay  = 500;
        public int WriteDelay =400;

        /// <summary>
        /// Size of each freshly allocated receive buffer.
        /// </summary>
        public int BufferSize = 65536;


        protected FirmwareAdapter() { }

        #region Abstract Methods
        public abstract bool IsHwConnected { get; }
        public abstract void OpenConnection();
        public abstract int Read(ref byte[] readBuffer, string sApiAction, bool DmaStarted = false);
        /// <summary>
        /// The default returns 1 without any I/O; DMAAdapter overrides it with a native
        /// send-and-receive.
        /// </summary>
        public virtual int Read(byte[] writeBuffer, ref byte[] readBuffer)
        {
            return 1;
        }

        public abstract int Write(byte[] writeBuffer, string sApiAction);
        public abstract void CloseConnection();
        #endregion Abstract Methods
    }
}
