/*
 * Holds exerciser UI state for the source and sink ports: EDID, CEA, SCDCS and DPCD register lists
 * with backup copies, address size lists, raw register byte maps and many view flags. The layout
 * height is kept as an immutable HeightState. IncrementHeight swaps that state and notifies
 * listeners added through AddSateChangeListners, while ReadSrc raises OnRead for its subscribers.
 * CheckDisabledisreq derives a flag from the host protocol, the operation mode and ExecutionEngine
 * switches. Reset returns fields to their initial values without touching event subscribers.
 */
using AppFrameWork;
using DPAuxDecoder.Models;
using DPDecoder.Models;
using EthernetRead;
using SelvaDex;
using SideBandApp.Data;
using DPAuxDecoder;

namespace SideBandApp.Models.Exerciser
{
    public class ExerciserModal
    {
        /// <summary>
        /// Replaced rather than changed, since HeightState has no setter; the constructor and Reset
        /// both start it at the 550px offset.
        /// </summary>
        private HeightState _state;

        public PortInformation PortInfoSrc;

        public PortInformation PortInfoSnk;

        /// <summary>
        /// Multicast delegate built by AddSateChangeListners; it stays null until the first
        /// listener is added.
        /// </summary>
        private Action _listners;

        /// <summary>
        /// Mode and role flags, all false until set; Reset sets each one back to false.
        /// </summary>
        public bool sourceSink, sourceSinkRead, PdsourceSink, PdDPsourceSink, DPLegDPsourceSink, dpsourceSink,DpLegacyMode;

        public bool AttachDetach = true;

        public bool singleSnk { get; set; } = true;

        public bool PDSwitchInDP, ALtModeDPSwitchInDPLeg;

        public bool isSCDC, isDPCD;

        public List<int> DpcdAddressLoc = new List<int>();

        public string Searchstring { get; set; } = string.Empty;

        public List<EDIDPayload> EDIDPayloadListModel = new List<EDIDPayload>();
        public List<EDIDPayload> EDIDPayloadListModelHdmiSrc = new List<EDIDPayload>();
        public List<EDIDPayload> EDIDPayloadListModelHdmiSnk = new List<EDIDPayload>();

        public List<EDIDPayload> EDIDPayload = new List<EDIDPayload>();

        public List<DPAuxDecoder.Models.EDIDPayload> completeEDIDPayloadList { get; set; } = new List<EDIDPayload>();

        public List<SCDCSpldMainEle> scdcsRegListModelSink = new List<SCDCSpldMainEle>();

        public List<SCDCSpldMainEle> scdcsRegListModelSrc = new List<SCDCSpldMainEle>();
        public List<DPCDPldMainEle> dpcdRegList = new List<DPCDPldMainEle>();

        public List<EDIDCEAMainEle> EDIDCEARegList = new List<EDIDCEAMainEle>();
        public List<EDIDCEAMainEle> EDIDCEARegListHdmiSrc = new List<EDIDCEAMainEle>();
        public List<EDIDCEAMainEle> EDIDCEARegListHdmiSnk = new List<EDIDCEAMainEle>();

        /// <summary>
        /// The BackUp lists and the Backup map are separate instances from the working lists; Reset
        /// gives each one a fresh empty collection.
        /// </summary>
        public List<EDIDPayload> BackUpEDIDPayLoad { get; set; } = new List<EDIDPayload>();

        public List<EDIDCEAMainEle> BackUpEDIDCEARegList { get; set; } = new List<EDIDCEAMainEle>();

        public bool scdcsEdid;

        public List<DPCDPldMainEle> BackUPSearchDPCDData { get; set; } = new List<DPCDPldMainEle>();

        public List<byte> DPCDDefaultRawData = new List<byte>();

        public Dictionary<uint, byte> Backup = new Dictionary<uint, byte>();

        public List<SCDCSpldMainEle> BackUpSCDCSRegList { get; set; } = new List<SCDCSpldMainEle>();

        public bool OfflineLoad;

        public PopUpModal PopupValues;

        public byte[] CustomdpcdRegList;

        public List<int> addrSizeListSCDCS = new List<int>();
        public List<int> addrSizeListEDID = new List<int>();
        public List<int> addrSizeListEdidCea = new List<int>();
        public List<string> addrSizeListDPCDField = new List<string>();
        public List<string> addrSizeListEDIDField = new List<string>();
        public List<string> addrSizeListEDIDCeaField = new List<string>();
        /// <summary>
        /// The unique id strings default to "d" and "e", and Reset restores the same values.
        /// </summary>
        public string dpcdUniqueId { get; set; } = "d";
        public string edidUniqueId { get; set; } = "e";

        public Dictionary<string, AddressDetailsModel> AddressData = new Dictionary<string, AddressDetailsModel>();

        public Dictionary<RegisterDataType, int> HoverRegToByte = new Dictionary<RegisterDataType, int>();

        public bool isPDSource = false;

        public bool CustomAdressInfo;

        /// <summary>
        /// Creates both port objects and sets the starting layout height, which stays in place
        /// until IncrementHeight runs.
        /// </summary>
        public ExerciserModal()
        {
            PortInfoSrc = new PortInformation();
            PortInfoSnk = new PortInformation();
            _state = new HeightState("height:calc(100vh - 550px)");
        }

        /// <summary>
        /// Returns the current snapshot; a reference taken earlier keeps its old height after
        /// IncrementHeight replaces the state.
        /// </summary>
        public HeightState GetState()
        {
            return _state;
        }

        /// <summary>
        /// The result does not depend on the previous height. Every call sets the 130px offset, so
        /// a second call yields the same value but still notifies listeners.
        /// </summary>
        public void IncrementHeight()
        {
            string currentHeight = _state.Height;
            currentHeight = "height:calc(100vh - 130px)";
            _state = new HeightState(currentHeight);
            BroadCastStateChange();
        }

        /// <summary>
        /// Combines with +=, so adding the same handler twice makes it run twice per broadcast.
        /// </summary>
        public void AddSateChangeListners(Action listner)
        {
            _listners += listner;
        }

        /// <summary>
        /// Requires at least one listener to be added before IncrementHeight runs: the delegate is
        /// invoked without a null check, and a null delegate throws NullReferenceException.
        /// </summary>
        private void BroadCastStateChange()
        {
            _listners.Invoke();
        }

        /// <summary>
        /// Raised by ReadSrc; with no subscribers the call does nothing because of the
        /// null-conditional invoke.
        /// </summary>
        public event Action OnRead;

        public void ReadSrc()
        {
            OnRead?.Invoke();
        }

        /// <summary>
        /// Branches are tested in order and the first match decides. HDMI with
        /// ExecutionEngine.AccessSrc outside PassiveSniff gives true, unless ischeckboxreq and
        /// isSCDC are both true. DisplayPort with DpRoleSwap, or Legacy with DpLegRoleSwap, gives
        /// true. Otherwise the result equals isdisabled in PassiveSniff and is false in any other
        /// mode. Example: HDMI in PassiveSniff skips the first branch and falls through to the
        /// PassiveSniff branch, so with isdisabled true the result is true.
        /// </summary>
        public bool CheckDisabledisreq(bool isdisabled, bool ischeckboxreq = false)
        {
            bool isupdated = false;
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI && ExecutionEngine.AccessSrc && FWAppObj.FWHost.OperationModeSelect != OperationModeSelection.PassiveSniff)
            {
                if(!ischeckboxreq)
                { 
                 isupdated = true;
                }
                else
                {
                    if (!isSCDC)
                    {
                        isupdated = true;
                    }
                }
                    
            }

            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort && ExecutionEngine.DpRoleSwap)
            {
                isupdated = true;
            }

            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.Legacy && ExecutionEngine.DpLegRoleSwap)
            {
                isupdated = true;
            }
            
            else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.PassiveSniff)
            {
                if (isdisabled)
                {
                    isupdated = true;
                }
            }

            return isupdated;
        }

        /// <summary>
        /// Plain auto-properties; the switch and contract flags default to false, and Reset sets
        /// them back to false.
        /// </summary>
        public bool SnkSwitch
        {
            get;
            set;
        }

        public bool SrcSwitch
        {
            get;
            set;
        }

        
        public bool ContractSrc
        {
            get;
            set;
        }

        public bool ContractSnk
        {
            get;
            set;
        }

        public bool SrcArea
        {
            get;
            set;
        } = false;

        public bool SinkArea
        {
            get;
            set;
        } = false;

        public bool loadingIconSnk
        {
            get;
            set;
        } = false;

        public bool loadingIconSrc
        {
            get;
            set;
        } = false;

        public bool loadingIcon
        {
            get;
            set;
        } = false;

        /// <summary>
        /// The register metadata lists and raw byte maps are null until assigned, and Reset sets
        /// them back to null, so readers must handle null.
        /// </summary>
        public List<RegisterMetaData> registerMetaDataModel { get; set; }

        public List<RegisterMetaData> registerMetaDataModelDPCD { get; set; }

        public List<RegisterMetaData> registerMetaDataModelCea { get; set; }

        public Dictionary<uint, Byte> scdcsRawdataModel { get; set; }

        public Dictionary<uint, Byte> dpcdRawdataModel { get; set; }

        public Dictionary<uint, Byte> edidRawdataModel { get; set; }

        /// <summary>
        /// The counts and the grid and field flags start at 0 or false, and Reset restores those
        /// values.
        /// </summary>
        public int SubFieldsCount { get; set; }

        public int SubFieldsCountCEA { get; set; }

        public int RowCntSCDCS { get; set; }

        public int RowCntDPCD { get; set; }

        public int RowCntEDID{ get; set; }

        public bool gridOnSCDCSSnk { get; set; }

        public bool gridOnSCDCSSrc { get; set; }

        public bool gridOnEDIDSrc { get; set; }

        public bool gridOnEDIDSnk { get; set; }

        public bool fieldOnScdc
        {
            get; set;
        }

        public bool fieldOnEdid
        {
            get; set;
        }

        /// <summary>
        /// Puts fields back to their initial values without broadcasting a state change, so height
        /// listeners are not told that the height returned to the 550px offset. _listners, OnRead
        /// subscribers, PopupValues, CustomdpcdRegList and DpcdAddressLoc are left as they were.
        /// </summary>
        public void Reset()
        {
            // New port objects are created first, so code holding the old PortInformation
            // instances keeps the previous data.
            PortInfoSrc = new PortInformation();
            PortInfoSnk = new PortInformation();

            _state = new HeightState("height:calc(100vh - 550px)");
            PortInfoSrc.Reset();
            PortInfoSnk.Reset();
            sourceSink = false;
            sourceSinkRead = false;
            PdsourceSink = false;
            PdDPsourceSink = false;
            DPLegDPsourceSink = false;
            dpsourceSink = false;
            DpLegacyMode = false;
            AttachDetach = true;
            PDSwitchInDP = false;
            ALtModeDPSwitchInDPLeg = false;
            isSCDC = false;
            isDPCD = false;
            scdcsEdid = false;
            OfflineLoad = false;
            SnkSwitch = false;
            SrcSwitch = false;


            singleSnk = true;
            ContractSrc = false;
            ContractSnk = false;
            SrcArea = false;
            SinkArea = false;
            loadingIconSnk = false;
            loadingIconSrc = false;
            loadingIcon = false;

            // Each list gets a new instance instead of being cleared, so references taken before
            // Reset still hold the old contents.
            EDIDPayloadListModel = new List<EDIDPayload>();
            EDIDPayloadListModelHdmiSrc = new List<EDIDPayload>();
            EDIDPayloadListModelHdmiSnk = new List<EDIDPayload>();
            EDIDPayload = new List<EDIDPayload>();
            completeEDIDPayloadList = new List<EDIDPayload>();
            scdcsRegListModelSink = new List<SCDCSpldMainEle>();
            scdcsRegListModelSrc = new List<SCDCSpldMainEle>();
            dpcdRegList = new List<DPCDPldMainEle>();
            EDIDCEARegList = new List<EDIDCEAMainEle>();
            EDIDCEARegListHdmiSrc = new List<EDIDCEAMainEle>();
            EDIDCEARegListHdmiSnk = new List<EDIDCEAMainEle>();
            BackUPSearchDPCDData = new List<DPCDPldMainEle>();
            BackUpEDIDCEARegList = new List<EDIDCEAMainEle>();
            BackUpEDIDPayLoad = new List<EDIDPayload>();
            BackUpSCDCSRegList = new List<SCDCSpldMainEle>();


            // Metadata lists and raw maps go back to null, matching their state after
            // construction.
            registerMetaDataModel = null;
            registerMetaDataModelDPCD = null;
            registerMetaDataModelCea = null;
            scdcsRawdataModel = null;
            dpcdRawdataModel = null;
            edidRawdataModel = null;
            SubFieldsCount = 0;
            SubFieldsCountCEA = 0;
            RowCntSCDCS = 0;
            RowCntDPCD = 0;
            RowCntEDID = 0;
            gridOnSCDCSSnk = false;
            gridOnSCDCSSrc = false;
            gridOnEDIDSrc = false;
            gridOnEDIDSnk = false;
            fieldOnScdc = false;
            fieldOnEdid = false;
            addrSizeListSCDCS = new List<int>();
            addrSizeListEDID = new List<int>();
            addrSizeListEdidCea = new List<int>();
            addrSizeListDPCDField = new List<string>();
            addrSizeListEDIDField = new List<string>();
            addrSizeListEDIDCeaField = new List<string>();
            dpcdUniqueId = "d";
            edidUniqueId = "e";
            Searchstring = string.Empty;
            AddressData = new Dictionary<string, AddressDetailsModel>();
            HoverRegToByte = new Dictionary<RegisterDataType, int>();
            isPDSource = false;
            CustomAdressInfo = false;
            Backup = new Dictionary<uint, Byte>();
            DPCDDefaultRawData = new List<byte>();
        }
    }
}
