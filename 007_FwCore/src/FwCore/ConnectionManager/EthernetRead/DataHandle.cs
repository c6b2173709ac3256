using Brivatra.Core.APIController;
using Brivatra.Core.Connection;
using Brivatra.Core.ConnectionManager.Extracted;
using System.Collections.Concurrent;
using System.Net.Sockets;
namespace EthernetRead
{
    /// <summary>
    /// Data handler for the EthernetRead module
    /// </summary>
    /// <remarks> This class is a singleton and has to be maintained as one.</remarks>
    public class DataHandle
    {
        private static DataHandle instance;
        private static readonly object padlock = new();
        private FirmwareAPI _fwAPI;

        /// <summary>
        /// Instance of the validator data
        /// </summary>
        public ValidatorData Validator { get; set; }
        /// <summary>
        /// Instance of the throughput data
        /// </summary>
        public ThroughPutData ThroughPut { get; set; }

        /// <summary>
        /// Instance of the raw data
        /// </summary>
        public RawData RawDataMod { get; set; }

        public DPAUXRawData DPAUXDataSrc { get; set; }

        public DPAUXRawData DPAUXDataSnk { get; set; }

        public string IPAddress { get; set; }

        /// <summary>
        /// Gets the FirmwareAPI instance.
        /// </summary>
        /// <value>An instance of the FirmwareAPI class.</value>
        public FirmwareAPI FwAPI
        {
            get { return _fwAPI; }
        }

        /// <summary>
        /// Gets or sets the type/config of the firmware adapter.
        /// </summary>
        /// <value>The type/config of the firmware adapter.</value>
        public FirmwareAdapterType FwAdapterType { get; set; }

        private DataHandle()
        {
            Validator = new ValidatorData();
            ThroughPut = new ThroughPutData();
            RawDataMod = new RawData();
            // Source and sink AUX data are kept in separate maps.
            DPAUXDataSrc = new DPAUXRawData();
            DPAUXDataSnk = new DPAUXRawData();
        }

        /// <summary>
        /// Instance of this class
        /// </summary>
        public static DataHandle Instance
        {
            get
            {
                // Every access takes the lock, so concurrent first calls still create exactly one
                // instance.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new DataHandle();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Uses FwAdapterType and IPAddress as they are at the time of the call, so set both first.
        /// Each call replaces the previous FirmwareAPI and connects over TCP to port 5002.
        /// </summary>
        public void CreateFirmwareAPI()
        {
            _fwAPI = new FirmwareAPI(FwAdapterType, IPAddress, SocketType.Stream, ProtocolType.Tcp, 5002);
        }

        /// <summary>
        /// Open and Close need a FirmwareAPI created by CreateFirmwareAPI or IsDeviceConnected.
        /// Before that _fwAPI is null and they throw.
        /// </summary>
        public void Open() { _fwAPI.FwAdapter.OpenConnection(); return; }

        public void Close() { _fwAPI.FwAdapter.CloseConnection(); return; }

        public bool IsDeviceConnected()
        {
            // Creates the API on first query, using the current adapter type and IP address.
            if (_fwAPI == null)
            {
                CreateFirmwareAPI();
            }
            return _fwAPI.FwAdapter.IsHwConnected;
        }
    }
}
