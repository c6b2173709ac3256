/*
 * Blazor page at the root route that connects the app to a tester over Ethernet and configures
 * what the tester does. Its handlers find the tester's IP address by listening for UDP
 * announcements, connect or disconnect through AppController, and choose the protocol (HDMI,
 * USB-PD, DP over Type-C or standard DP), the port role and the analyzer or exerciser mode. Most
 * handlers write shared state on the static FWAppObj.FWHost and on injected models, and they call
 * Reset first so captured data from the previous setup is cleared. Errors and results are shown by
 * flipping displayPopup, filling PopupValues and invoking the disablePage cascading callback,
 * which the layout uses to grey out the page until HidePopUp runs.
 */
using AppFrameWork;
using Brivatra.AppController;
using Brivatra.Helper;

using EthernetRead;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Components;
using Brivatra.Core.APIController;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Brivatra.Core.Connection;
using System.Text.Json;
using System.Reflection.Metadata.Ecma335;
using static System.Runtime.InteropServices.JavaScript.JSType;
using Brivatra.Core.ConnectionManager;
using BeltaRex;
using static BeltaRex.PD_Helper;
using static Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers;
using SideBandApp.Components;
using System.Security.Policy;
using HDMIProtocolDecode;
using System.Diagnostics.CodeAnalysis;
using DPDecoder;
using static SideBandApp.Models.BaseModal;
using SelvaDex;
using SideBandApp.Data;

namespace SideBandApp.Pages
{
    [Route("/")]
    public partial class ConnectionSetup 
    {
        [Inject] private IToastService toastService { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }

        [Inject] private CCPacket CCPacket { get; set; }

        /// <summary>
        /// Title, message, icon, image and buttons of the popup currently shown; each handler
        /// overwrites it just before it raises the popup.
        /// </summary>
        private PopUpModal PopupValues;

        [Inject] private BaseModal BaseModal { get; set; }

        [Inject] private ApexPlotModal apexPLotModel { get; set; }

        /// <summary>
        /// The code reads and writes through both BaseModal and BaseModel, two injected properties
        /// of the same type; whether they are one object depends on the DI registration.
        /// </summary>
        [Inject] private BaseModal BaseModel { get; set; }

        [Inject] private SpinnerService _spinnerService { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Inject] private AnalyzerModal AnalyzerModal { get; set; }

        [Inject] private ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Protocol choices offered on the page. OnOptionSelect casts the key straight to
        /// ProtocolName, so each key must equal the numeric value of the matching ProtocolName
        /// member.
        /// </summary>
        private readonly Dictionary<int, string> ModeSelection = new Dictionary<int, string>()
        {
            {1, "HDMI"},
            {2, "USB-PD"},
            {3, "DP Over Type-C"},
            {4, "Standard DP"}
        };

        FirmwareAdapterType ConnectionType = FirmwareAdapterType.USB;

        /// <summary>
        /// Invoked after every popup change so the parent layout re-reads BaseModal's page-disable
        /// class and redraws.
        /// </summary>
        [CascadingParameter]
        public EventCallback disablePage { get; set; }

        /// <summary>
        /// Static, so the last chosen protocol key is shared by every instance of the page;
        /// MatchTheComboBoxVal compares against it.
        /// </summary>
        public static int OnOptionValue { get; set; }

        /// <summary>
        /// Latches to true on the first match in MatchTheComboBoxVal and is not reset by the code
        /// shown, so only the first call can match without a key comparison.
        /// </summary>
        private bool ComBoxSelectedMatch;

        public static int OnSelectValue { get; set; }

        

        /// <summary>
        /// Returns false for every name, so SelectTechnologyType always takes its first branch and
        /// picks HDMI.
        /// </summary>
        private bool GetLicencisedPrototype(string prototypeName)
        {
            return false;
        }
        /// <summary>
        /// Points AppController at the chosen IP address and connects; on success it records
        /// firmware version and serial number and selects HDMI if no protocol is set yet.
        /// </summary>
        public async Task ConnectDMA()
        {
            try
            {
                _spinnerService.Show();
                // The short await yields to the renderer so the spinner can appear before the
                // blocking connection work starts.
                await Task.Delay(3);
                ConModal.TesterConnectionStatus = "Not Connected";
                if (BaseModel.isDynamicIPSelected)
                {
                    AppController.SetIpAddress(BaseModal.IPAddress);
                }

                else
                {
                    // With a static address, IPAddress is overwritten too, so the address
                    // remembered after a successful connect is the static one.
                    AppController.SetIpAddress(BaseModal.StaticIPAddress);
                    BaseModel.IPAddress = BaseModel.StaticIPAddress;
                }

                if (AppController.ConnectDMA())
                {
                    ConModal.TesterConnectionStatus = "Connected";
                    ConModal.FWversion = AppController.objEthExecEngine.FWVersion;
                    ConModal.SerialNumber = AppController.objEthExecEngine.SerialNo;
                    // Stores the address in the host's property bag; this only runs when the
                    // connection succeeds.
                    SideBandApp.Controller.ControllerHelper.RememberTesterAddress(FWAppObj.FWHost.PropertyBag, BaseModel.IPAddress);
                    if (!BaseModel.isHDMISelected)
                    {
                        FWAppObj.FWHost.ProtocolName = ProtocolName.HDMI;
                        OnOptionSelect(ModeSelection[1]);
                        BaseModel.isHDMISelected = true;
                    }
                }
                else
                {
                    // displayPopup is toggled, not set, so the popup only appears when the toggle
                    // lands on true; if a popup is already open, this call closes it instead.
                    BaseModal.displayPopup = !BaseModal.displayPopup;
                    if (BaseModal.displayPopup)
                    {
                        PopupValues = PopUpModal.GetPopUpValues("IP Address Info", "Invalid IP address", PopUpIcon.Error, "", PopUpButtons.OK,false);
                        BaseModal.setPageDisable("page-disable");
                        await disablePage.InvokeAsync();
                    }
                }

                // The colour follows the status string, which is reset to "Not Connected" at the
                // start of each call.
                if (ConModal.TesterConnectionStatus == "Connected")
                {
                    ConModal.statusColor = "color:#009601";
                }
                else
                {
                    ConModal.statusColor = "color:red";
                }
                _spinnerService.Hide();
            }
            catch (Exception ex)
            {
                // Any exception in connecting or reading the version hides the spinner, logs the
                // method name with the exception, and shows a connection-failure popup through the
                // same toggle.
                _spinnerService.Hide();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex);
                BaseModal.displayPopup = !BaseModal.displayPopup;
                if (BaseModal.displayPopup)
                {
                    PopupValues = PopUpModal.GetPopUpValues("Connection Info", "Could not connect to the tester.", PopUpIcon.Error, "", PopUpButtons.OK, false);
                    BaseModal.setPageDisable("page-disable");
                    await disablePage.InvokeAsync();
                }
            }
        }

        /// <summary>
        /// Copies ReadMe.txt from the app data folder into wwwroot\Docs under the current
        /// directory, creating the folder if needed and overwriting an existing copy. The source
        /// path is plain concatenation, so AppDataFolder must end with a separator. Any failure is
        /// caught and ignored.
        /// </summary>
        private void GetReadMEFile()
        {
            try
            {
                string ReadMeFilePath = FWAppObj.FWHost.AppDataFolder + "ReadMe.txt";

                string destinationFolder = Directory.GetCurrentDirectory() + "\\wwwroot\\Docs\\";

                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                destinationFolder += "ReadMe.txt";


                System.IO.File.Copy(ReadMeFilePath, destinationFolder, true);

            }
            catch(Exception ex)
            {

            }
           

        }

        /// <summary>
        /// Clears per-session state before a new selection. With isTechSelct true it also resets
        /// the host, BaseModal and ConModal; with false those are kept, so the connection and
        /// protocol choice survive. The packet, analyzer, exerciser and plot models, buffer data,
        /// and the raw EDID, DPCD and SCDCS lists for both sink and source are always cleared. An
        /// exception stops the remaining steps and is ignored.
        /// </summary>
        public void Reset(bool isTechSelct = true)
        {
            try
            {
                if(isTechSelct)
                {
                    FWAppObj.FWHost.Reset();
                    BaseModal.Reset();
                    ConModal.Reset();

                }
               
                CCPacket.Reset();
                AnalyzerModal.Reset();
                ExerciserModal.Reset();
                apexPLotModel.Reset();
                AppController.ResetBufferData();
                DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Clear();
                DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                DataHandle.Instance.DPAUXDataSnk.RawDataSCDCS.Clear();
                DataHandle.Instance.DPAUXDataSrc.RawDataEDID.Clear();
                DataHandle.Instance.DPAUXDataSrc.RawDataDPCD.Clear();
                DataHandle.Instance.DPAUXDataSrc.RawDataSCDCS.Clear();
            }
            catch(Exception ex)
            { }
            
        }

        /// <summary>
        /// Writes firmware to the tester's SD card through FirmwareUpdateManager and reports
        /// success or failure in a popup; nothing here catches exceptions.
        /// </summary>
        public async Task UpdateFirmware()
        {
            _spinnerService.Show();
            await Task.Delay(3);
            string destinationFolder = string.Empty;
            FirmwareUpdateManager objfirmwareUpdateManager = new FirmwareUpdateManager();
            // destinationFolder is passed by ref and may be filled in by the update manager; it is
            // not read afterwards here.
            bool isFWUpdated = objfirmwareUpdateManager.UpdatedFWtoSDcard(ref destinationFolder);
            _spinnerService.Hide();
            // Blocks for half a second after the spinner is hidden and before the popup is raised.
            CommonHelper.Sleep(500);
            if (!isFWUpdated)
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                if (BaseModel.displayPopup)
                {
                    PopupValues = PopUpModal.GetPopUpValues("Firmware Update Info", "Firmware update failed. Please update the firmware manually." + BeltaRex.PD_Helper.ManualFWUpdateDesc, PopUpIcon.Information, "Setup Images/FirmwareSetup.png", PopUpButtons.OK,false);
                    BaseModel.setPageDisable("page-disable");
                    await disablePage.InvokeAsync();
                }
            }
            else
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                if (BaseModel.displayPopup)
                {
                    PopupValues = PopUpModal.GetPopUpValues("Firmware Update Info", "Firmware Update Successful.\n Power Cycle the NOVA-S03 Board once.", PopUpIcon.None, "", PopUpButtons.OK,false);
                    BaseModel.setPageDisable("page-disable");
                    await disablePage.InvokeAsync();
                }
            }
        }

        /// <summary>
        /// Closes the popup by toggling displayPopup, clears the page-disable class, and notifies
        /// the layout. The callback is not awaited, so the method returns before the layout has
        /// finished updating.
        /// </summary>
        public void HidePopUp(string buttonName)
        {
            try
            {
                BaseModal.displayPopup = !BaseModal.displayPopup;
                BaseModal.setPageDisable(null); // this will undisable the page
                disablePage.InvokeAsync(); // this will call the cascading value to main layout page
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Disconnects through AppController and marks the status as not connected in red; if the
        /// disconnect throws, the status is left as it was.
        /// </summary>
        public void DisconnectDMA()
        {
            try
            {
                AppController.DisconnectDMA();
                ConModal.TesterConnectionStatus = "Not Connected";
                ConModal.statusColor = "color:red";
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// The checkbox value is cast to bool and stored in both the packet model and the decoder
        /// helper, so both read the same offline flag; then a protocol is reselected, which resets
        /// captured data.
        /// </summary>
        public void SetAppMode(ChangeEventArgs e)
        {
            try
            {
                CCPacket.IsOfflineMode = SRDecoderHelper.IsOfflineMode = (bool)e.Value;
                SelectTechnologyType();
            }
            catch
            (Exception ex)
            {

            }
        }
        /// <summary>
        /// Picks the first protocol for which GetLicencisedPrototype returns false and applies it
        /// through OnOptionSelect. If every check returned true, prototypeName would stay empty,
        /// OnOptionSelect would match no entry, and only ProtocolName would be unchanged.
        /// </summary>
        private void SelectTechnologyType()
        {
            try
            {
                string prototypeName = string.Empty;
                if (!GetLicencisedPrototype(ModeSelection[1]))
                {
                    FWAppObj.FWHost.ProtocolName = ProtocolName.HDMI;
                    prototypeName = ModeSelection[1];
                }
                else if (!GetLicencisedPrototype(ModeSelection[2]))
                {
                    FWAppObj.FWHost.ProtocolName = ProtocolName.C2PD;
                    prototypeName = ModeSelection[2];
                }
                else if (!GetLicencisedPrototype(ModeSelection[3]))
                {
                    FWAppObj.FWHost.ProtocolName = ProtocolName.TypeC_DP;
                    prototypeName = ModeSelection[3];
                }
                else if (!GetLicencisedPrototype(ModeSelection[4]))
                {
                    FWAppObj.FWHost.ProtocolName = ProtocolName.Legacy_DP;
                    prototypeName = ModeSelection[4];
                }
                OnOptionSelect(prototypeName);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Switches the tester to sniffer (analyzer) mode; captured data is cleared without a full
        /// reset, and only when the page was in exerciser mode.
        /// </summary>
        private void AnalyzerModeSelect()
        {
            try
            {

                if (BaseModel.isExerciser)
                {
                    Reset(false);
                }

                FWAppObj.FWHost.AppModePage = AppModePage.Protocol_Page_Anlayzer;
                AppController.SelectMode(OperationMode.SnifferMode);
                // The status text is the enum name plus " Mode", for example "SnifferMode Mode".
                ConModal.TesterMode = OperationMode.SnifferMode.ToString() + " Mode";

                // HDMI keeps its own exerciser view, so the exerciser flag is only cleared for the
                // other protocols; USB-PD also clears its PD-exerciser flag.
                if (FWAppObj.FWHost.ProtocolName != ProtocolName.HDMI)
                {
                    BaseModel.OnExerciserSelect(false);
                }
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.C2PD)
                {
                    BaseModel.isPDExerciserSelected(false);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Mirror of AnalyzerModeSelect for exerciser mode: captured data is cleared only when
        /// switching from analyzer mode, and the non-HDMI exerciser flag and the USB-PD flag are
        /// set to true.
        /// </summary>
        private void ExerciserModeSelect()
        {
            try
            {
                if (!BaseModel.isExerciser)
                {
                    Reset(false);
                }
                FWAppObj.FWHost.AppModePage = AppModePage.Protocol_Page_Exerciser;
                AppController.SelectMode(OperationMode.ExerciserMode);
                ConModal.TesterMode = OperationMode.ExerciserMode.ToString() + " Mode";

                if (FWAppObj.FWHost.ProtocolName != ProtocolName.HDMI)
                {
                    BaseModel.OnExerciserSelect(true);
                }
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.C2PD)
                {
                    BaseModel.isPDExerciserSelected(true);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sets the DP over Type-C port role from the selected option. An unknown value only
        /// changes ProtocolName.
        /// </summary>
        private void SelectDPAltModePort(ChangeEventArgs e)
        {
            try
            {
                string SelectedvalueBack = e.Value.ToString();

                FWAppObj.FWHost.ProtocolName = ProtocolName.TypeC_DP;
                if (SelectedvalueBack == SelvaDex.SelectPort.DP_Sink_Port.ToString())
                {
                    FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.OperationMode_SinkMonitor;
                    // The chosen flag is toggled and the other is set to its inverse, so the sink
                    // and source flags always end up opposite; a repeated click on the same role
                    // flips both.
                    ConModal.DPAltModeSink = !ConModal.DPAltModeSink;
                    ConModal.DPAltModeSrc = !ConModal.DPAltModeSink;
                    // DpRoleSwap is false for the sink role and true for the source role;
                    // SrcsinkChange is called after OperationModeSelect and DpRoleSwap are set, so
                    // the engine sees the new role.
                    ExecutionEngine.DpRoleSwap = false;
                    AppController.objEthExecEngine.SrcsinkChange();
                }

                else if (SelectedvalueBack == SelvaDex.SelectPort.DP_Src_Port.ToString())
                {
                    FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.OperationMode_SourceEmulator;
                    ConModal.DPAltModeSrc = !ConModal.DPAltModeSrc;
                    ConModal.DPAltModeSink = !ConModal.DPAltModeSrc;
                    ExecutionEngine.DpRoleSwap = true;
                    AppController.objEthExecEngine.SrcsinkChange();
                }

            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sets the HDMI port role after a full reset. Exactly one of the sink, source and cable
        /// flags becomes true, and the same three values are copied to the host before
        /// SrcsinkChange, so the engine reads a consistent selection. An unknown value leaves the
        /// flags as Reset left them.
        /// </summary>
        public void SelectPort(ChangeEventArgs e)
        {
            try
            {
                Reset(true);
                string SelectedvalueBack = e.Value.ToString();
                FWAppObj.FWHost.ProtocolName = ProtocolName.HDMI;
                if (SelectedvalueBack == SelvaDex.SelectPort.Hdmi_Sink_Port.ToString())
                {
                    ConModal.HdmiSinkSelect = true;
                    ConModal.HdmiCableSelect = false;
                    ConModal.HdmiSrcSelect = false;
                    FWAppObj.FWHost.IsHdmiSinkEnabled = ConModal.HdmiSinkSelect;
                    FWAppObj.FWHost.IsHdmiSrcEnabled = ConModal.HdmiSrcSelect;
                    FWAppObj.FWHost.IsHdmiCableEnabled = ConModal.HdmiCableSelect;
                    FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.OperationMode_SinkMonitor;
                    AppController.objEthExecEngine.SrcsinkChange();
                }
                else if (SelectedvalueBack == SelvaDex.SelectPort.Hdmi_Src_Port.ToString())
                {
                    ConModal.HdmiSinkSelect = false;
                    ConModal.HdmiCableSelect = false;
                    ConModal.HdmiSrcSelect = true;
                    FWAppObj.FWHost.IsHdmiSrcEnabled = ConModal.HdmiSrcSelect;
                    FWAppObj.FWHost.IsHdmiSinkEnabled = ConModal.HdmiSinkSelect;
                    FWAppObj.FWHost.IsHdmiCableEnabled = ConModal.HdmiCableSelect;
                    FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.OperationMode_SourceEmulator;
                    AppController.objEthExecEngine.SrcsinkChange();
                }
                else if (SelectedvalueBack == SelvaDex.SelectPort.Hdmi_Cable_Port.ToString())
                {
                    ConModal.HdmiSinkSelect = false;
                    ConModal.HdmiCableSelect = true;
                    ConModal.HdmiSrcSelect = false;
                    FWAppObj.FWHost.IsHdmiCableEnabled = ConModal.HdmiCableSelect;
                    FWAppObj.FWHost.IsHdmiSrcEnabled = ConModal.HdmiSrcSelect;
                    FWAppObj.FWHost.IsHdmiSinkEnabled = ConModal.HdmiSinkSelect;
                    FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.OperationMode_CableMode;
                    AppController.objEthExecEngine.SrcsinkChange();
                }

                // In offline mode the HDMI EDID and SCDCS defaults are taken from files under the
                // offline data folder instead of a tester.
                if (CCPacket.IsOfflineMode)
                {
                    FWAppObj.FWHost.DefaultEDIDFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\HDMI\\EDID_File.bin";
                    FWAppObj.FWHost.DefaultSCDCSFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\HDMI\\SCDCS_File.bin";
                }

            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Applies a protocol chosen by its display name. A name not in ModeSelection does nothing;
        /// a match resets everything, stores the key in OnOptionValue and CommonHelper, and sets
        /// the protocol-specific flags.
        /// </summary>
        public void OnOptionSelect(string sekectedComboboxEntry)
        {
            try
            {
                foreach(var eachModeSelectionData in ModeSelection)
                {
                    if(eachModeSelectionData.Value == sekectedComboboxEntry)
                    {
                        Reset(true);
                        int key = eachModeSelectionData.Key;
                        OnOptionValue = key;
                        CommonHelper.ConfigureModeValue = key;
                        // The key becomes the protocol enum by cast, so choosing "USB-PD" gives
                        // key 2 and ProtocolName (ProtocolName)2.
                        FWAppObj.FWHost.ProtocolName = (ProtocolName)CommonHelper.ConfigureModeValue;
                        // PD state is cleared for every choice; only key 2 sets it again below.
                        BaseModal.OnPDDeselect();
                        // HDMI opens on the exerciser page; the other protocols leave AppModePage
                        // as the reset set it.
                        if (key == 1)
                        {
                            BaseModel.OnExerciserSelect(true);
                            BaseModal.IsDDCPacketsSelected(false);
                            FWAppObj.FWHost.AppModePage = AppModePage.Protocol_Page_Exerciser;
                        }
                        if (key == 2)
                        {
                            FWAppObj.FWHost.SnifferMode = SnifferState.USBPD;
                            BaseModal.OnPDSelect();
                            BaseModal.IsDDCPacketsSelected(true);
                        }
                        if (key == 3)
                        {
                            FWAppObj.FWHost.SnifferMode = SnifferState.DPOverTypeC;
                            if (CCPacket.IsOfflineMode)
                            {
                                FWAppObj.FWHost.DefaultEDIDFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\DPAltMode\\EDID_File.bin";
                                FWAppObj.FWHost.DefaultDPCDFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\DPAltMode\\DPCD_File.bin";
                            }
                            BaseModel.isExerciser = false;
                            BaseModal.OnDPSelect();
                            BaseModal.IsDDCPacketsSelected(true);
                        }
                        // Standard DP uses the same DP alt-mode default files and flags as DP over
                        // Type-C but does not set SnifferMode.
                        if (key == 4)
                        {
                            if (CCPacket.IsOfflineMode)
                            {
                                FWAppObj.FWHost.DefaultEDIDFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\DPAltMode\\EDID_File.bin";
                                FWAppObj.FWHost.DefaultDPCDFile = FWAppObj.FWHost.OfflineData + "ExerciserDefaultFiles\\DPAltMode\\DPCD_File.bin";
                            }
                            BaseModel.isExerciser = false;
                            BaseModal.OnDPSelect();
                            BaseModal.IsDDCPacketsSelected(true);
                        }
                        // Marks that a configuration was applied; the break stops the loop after
                        // the first matching entry.
                        ConModal.IsConfigClicked = true;
                        break;
                    }
                }

            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Decides whether a combo box entry should be shown as selected. Key 0 never matches.
        /// Otherwise an entry matches when its key equals OnOptionValue (CheckBool true) or
        /// OnSelectValue (CheckBool false), or when nothing has matched yet. For example, with
        /// OnOptionValue 3 and a fresh instance, entries 1 to 4 give true, false, true, false:
        /// entry 1 matches because the latch is still clear, and entry 3 matches by key.
        /// </summary>
        public bool MatchTheComboBoxVal(KeyValuePair<int, string> eachDictVal, bool CheckBool)
        {
            bool result = false;
            try
            {
                if (eachDictVal.Key != 0)
                {
                    int key = eachDictVal.Key;
                    if (CheckBool)
                    {
                        if (key == OnOptionValue || !ComBoxSelectedMatch)
                        {
                            ComBoxSelectedMatch = true;
                            result = true;
                            return result;
                        }


                        return result;
                    }

                    if (eachDictVal.Key == OnSelectValue || !ComBoxSelectedMatch)
                    {
                        ComBoxSelectedMatch = true;
                        result = true;
                        return result;
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Listens on UDP port 1500 for the tester's announcement and stores the address it reports
        /// in BaseModal.IPAddress, then shows an error popup if no address was found.
        /// </summary>
        private async Task DiscoverIPAddress()
        {
            _spinnerService.Show();
            await Task.Delay(3);

            Stopwatch sw = new Stopwatch();
            try
            {
                int Port = 1500;
                using (UdpClient udpUnicast = new UdpClient())
                {
                    // Receive is a blocking call limited by the 15-second receive timeout, and the
                    // 20-second loop limit is only checked between receives. A receive started
                    // near the end of the window can stretch the whole search to about 35 seconds.
                    udpUnicast.Client.SendTimeout = 15000;
                    udpUnicast.Client.ReceiveTimeout = 15000;

                    // Binding to IPAddress.Any on the fixed port accepts datagrams from any sender
                    // on any interface; if the port is already bound, the exception goes to the
                    // outer catch and the popup check still runs.
                    udpUnicast.Client.Bind(new IPEndPoint(IPAddress.Any, Port));
                    IPEndPoint RecvEndPt = new IPEndPoint(0, 0);
                    sw.Start();
                    while (sw.Elapsed < TimeSpan.FromSeconds(20))
                    {

                        try
                        {
                            byte[] data = udpUnicast.Receive(ref RecvEndPt);

                            string retStr = Encoding.UTF8.GetString(data);
                            // Only replies containing the fixed marker are parsed. The reply is
                            // split on ';' and the first segment containing "IP-Address" is split
                            // on ':', keeping element 1, so "IP-Address:<value>" yields "<value>".
                            // Any text after a second colon in that segment is dropped.
                            if (retStr.Contains("BRIVATRA-Phobos"))
                            {
                                string[] strPart = retStr.Split(";");
                                foreach (string s in strPart)
                                {
                                    if (s.Contains("IP-Address"))
                                    {
                                        BaseModel.isDynamicIPSelected = true;
                                        BaseModal.IPAddress = s.Split(":")[1];
                                        Console.WriteLine("Dynamic IP Address : " + BaseModal.IPAddress);
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            // A receive timeout lands here, is logged, and the loop keeps waiting
                            // until the 20 seconds pass.
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + Ex);
                        }

                        // The loop stops as soon as IPAddress is non-empty, including a value set
                        // before the search, in which case it ends after the first receive
                        // attempt.
                        if (BaseModal.IPAddress != "")
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            sw.Stop();
            _spinnerService.Hide();
            CommonHelper.Sleep(500);
            // The failure popup depends only on IPAddress being empty after the search; as
            // elsewhere, it appears only if the displayPopup toggle lands on true.
            if (BaseModal.IPAddress == "")
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                if (BaseModel.displayPopup)
                {
                    PopupValues = PopUpModal.GetPopUpValues("Discover IP Address Details", "Could Not able to Get IP Address\n Please check the ethernect is connected properly and the tester is booted.", PopUpIcon.Error, "", PopUpButtons.OK,false);
                    BaseModel.setPageDisable("page-disable");
                    await disablePage.InvokeAsync();
                    return;
                }
            }
        }
    }
}
