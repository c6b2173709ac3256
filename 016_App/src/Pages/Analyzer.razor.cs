/*
 * Renders the /Analyzer page, which shows captured packets for the active protocol: HDMI
 * (E_LSHDTX) or the PD group (USB4 host, USB4 host bridge, USB3 host). BuildRenderTree lays out
 * the AnalyzerControls toolbar, split panes and optional panels. The toolbar's callbacks lead back
 * into this class, which forwards commands to AppController, its execution engine or
 * FWAppObj.FWHost. For live capture, StartPolling attaches a protocol-specific handler to the
 * shared CCPacket.LiveModePollingTimer. Each tick fetches a batch of packets and appends it to
 * CCPacket.tableData or tableDataPD on the render thread. Panel visibility flags live in the
 * injected BaseModal, so they survive the forced page reloads used to apply them.
 */
using AppFrameWork;
using SelvaDex;
using SideBandApp.Components;
using SideBandApp.Components.DPAuxConfig;
using SideBandApp.Constants;
using System.Collections.Generic;
using HDMIProtocolDecode;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Brivatra.Core.Connection;
using Brivatra.Helper;
using Blazor.SplitPanel.Components;
using Blazor.SplitPanel.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json.Linq;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.IO;
using System.Linq;
using System.Timers;
using SideBandApp.Components.DPAuxConfig.AUXModel;

namespace SideBandApp.Pages
{

    /// <summary>
    /// Component state is split between private fields, which reset on every page load, and
    /// injected services (BaseModal, CCPacket, AnalyzerModal, ExerciserModal), whose values persist
    /// across the forced reloads done by HideOrShowOverview and HideOrShowDPAUX.
    /// </summary>
    [Route("/Analyzer")]
    public class Analyzer : ComponentBase, IDisposable
    {
        /// <summary>
        /// Scoped-CSS attribute added to every element this component emits, so its isolated
        /// stylesheet rules match them; it must equal the scope the stylesheet was built with.
        /// </summary>
        private const string CssScope = "b-f16bhwr43j";

        /// <summary>
        /// Flips the named visibility flag in the injected BaseModal, then reloads the page at the
        /// Url captured in OnInitialized (forceLoad true), so BuildRenderTree runs from scratch
        /// with the new flag. A key missing from hideOverViews throws before the reload, and the
        /// catch leaves the page as it was.
        /// </summary>
        private void HideOrShowOverview(string value)
        {
            try
            {
                BaseModal.hideOverViews[value] = !BaseModal.hideOverViews[value];
                NavigationManager.NavigateTo(Url, true);
                InvokeAsync(() => { StateHasChanged(); });
            }
            catch (Exception ex)
            {
            }
        }
        [Inject] NavigationManager NavigationManager { get; set; }
        [Inject] AnalyzerModal AnalyzerModal { get; set; }
        [Inject] BaseModal BaseModal { get; set; }
        [Inject] CCPacket CCPacket { get; set; }
        [Inject] BrowserService Browser { get; set; }
        [Inject] ApexPlotModal apexPLotModel { get; set; }
        [Inject] IToastService toastService { get; set; }
        [Inject] BaseModal BaseModel { get; set; }
        [Inject] SpinnerService _spinnerService { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private IJSRuntime JS { get; set; }
        [Inject] ConnectionModal ConModal { get; set; }
        [Inject] ExerciserModal ExerciserModal { get; set; }
        private string Testerrole { get; set; } = "";
        private string CtrlCmds { get; set; } = "";
        /// <summary>
        /// Counts shown in the page, replaced wholesale by updatePacketCount from
        /// AppController.GetPacketCountSummary.
        /// </summary>
        private HDMIProtocolDecode.PacketSummary packetDetailsCount = new HDMIProtocolDecode.PacketSummary();
        /// <summary>
        /// Page size used by UpdateConfiguredData when it loads the first block of USB4 rows.
        /// </summary>
        private int tablePacketCount = 40;
        /// <summary>
        /// Current page URI, taken in OnInitialized and reused by HideOrShowOverview to reload the
        /// same address.
        /// </summary>
        private string Url = "";
        private bool offlineLoadingIcon = false;
        /// <summary>
        /// Set through setLoadingIcon; while true, the outer div gets the "div-inactive" class and
        /// the packet column shows a spinner instead of the tree table.
        /// </summary>
        private bool loadingIcon = false;
        private List<HDMIProtocolDecode.PktIMsg> dmaPackets = new List<HDMIProtocolDecode.PktIMsg>();
        /// <summary>
        /// Row picked in the PD table; passed to SelectedPacketDetail as packetDetailData once
        /// BaseModal.rowClicked is true.
        /// </summary>
        PDMessage packetFieldData = new PDMessage();
        public bool updateHead = false;
        /// <summary>
        /// Row picked in the HDMI table; passed to SelectedPacketDetail as HDMIpacketDetailData.
        /// </summary>
        PktIMsg packetFieldDataHDMI = new PktIMsg();
        /// <summary>
        /// Filled by the component reference capture in BuildRenderTree, so it stays null until the
        /// first TreeTable has rendered; setOfflineMode checks for null before using it.
        /// </summary>
        TreeTable treetable;
        protected string ProtocolHeight = "";
        PacketData packetData;
        AnalyzerControls analyzerControls;
        public System.Timers.Timer timer1;
        public int itrCount;
        public int MsgIndx;
        private int temp;
        public float scrollTop { get; set; }
        public float scrollHeight { get; set; }
        public float clientHeight { get; set; }
        public float scrollPosition { get; set; }
        public bool UpdateGridDet { get; set; }
        private List<HDMIProtocolDecode.PacketInfo> data { get; set; }
        /// <summary>
        /// Per-traffic-type toggles keyed "CC", "SBU" and "L0L1", all on at start;
        /// selectUsb4TrafficMethod flips one entry by key.
        /// </summary>
        public Dictionary<string, bool> selectUsb4Traffic = new Dictionary<string, bool>() { { "CC", true }, { "SBU", true }, { "L0L1", true } };
        /// <summary>
        /// Starts at the first entry of CONSTANTS.PACKET_TYPE and is replaced by
        /// onSelectPacketType.
        /// </summary>
        public string selectedPacketType = CONSTANTS.PACKET_TYPE[0];
        public int stopIndx = 2;
        /// <summary>
        /// Adapter choice sent to AppController.SetConnectionType; FTDI until SetConnectionType
        /// receives true.
        /// </summary>
        private FirmwareAdapterType ConnectionType = FirmwareAdapterType.FTDI;

        /// <summary>
        /// Hands off to AppController.ConfigureData; any exception is caught and ignored.
        /// </summary>
        public void getConfiguredData()
        {
            try
            {
                AppController.ConfigureData();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Leaves AnalyzerModal.dmadata pointing at the DmaData of the last packet in TempList
        /// whose DmaData is non-empty, because the assignment runs only when Count is at least 1.
        /// For example, with packets holding 4, 0 and 2 bytes, the result is the 2-byte list. With
        /// an empty TempList, or all lists empty, the earlier dmadata is returned unchanged.
        /// </summary>
        public Dictionary<int, byte> DispDmaData()
        {
            try
            {
                foreach (var pkt in AnalyzerModal.TempList)
                {
                    for (int i = 1; i <= pkt.DmaData.Count; i++)
                    {
                        AnalyzerModal.dmadata = pkt.DmaData;
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return AnalyzerModal.dmadata;
        }

        /// <summary>
        /// Finds the first packet in TempList whose iPktInd matches the index and stops there.
        /// Multi-byte packets publish their DmaData with dmadataCheck set to its length and
        /// dmadataSingleCheck 0. Packets without DMA data publish the single DatarAdd value with
        /// dmadataSingleCheck 1 and dmadataCheck 0, so the two check fields tell the packet view
        /// which form to show. If no packet matches, the modal fields keep their old values, but
        /// packetData is still notified.
        /// </summary>
        public void selectedTblRow(int currentDataIndx)
        {
            try
            {
                foreach (var pkt in AnalyzerModal.TempList)
                {
                    if (pkt.iPktInd == currentDataIndx)
                    {

                        if (pkt.DmaData.Count() != 0)
                        {

                            UpdateGridDet = true;
                            AnalyzerModal.dmadata = pkt.DmaData;
                            AnalyzerModal.dmadataCheck = AnalyzerModal.dmadata.Count;
                            AnalyzerModal.dmadataSingleCheck = 0;
                            break;
                        }
                        else
                        {
                            UpdateGridDet = true;
                            AnalyzerModal.dmadataSingle = pkt.DatarAdd;
                            AnalyzerModal.dmadataSingleCheck = 1;
                            AnalyzerModal.dmadataCheck = 0;
                            break;
                        }
                    }
                }

                packetData.notifyNewState();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// scrollMaxValue is the last zero-based row index: with 120 stored USB4 packets it becomes
        /// 119. tableData is then reloaded with tablePacketCount rows starting at index 0.
        /// </summary>
        public void UpdateConfiguredData()
        {
            try
            {
                CCPacket.scrollMaxValue = (int)CCPacket.getUSB4PktTableDataCount() - 1;
                CCPacket.tableData = CCPacket.getUSB4PacketsData(0, this.tablePacketCount);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Empties the displayed list first, then the stored packet data, then returns to live mode
        /// and asks AppController to clear the capture; an exception at any step skips the steps
        /// after it.
        /// </summary>
        public void ClearConfiguredData()
        {
            try
            {
                CCPacket.tableData.Clear();
                CCPacket.ClearData();
                CCPacket.IsOfflineMode = false;
                AppController.ClearCapture();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Has no try/catch, so an exception from the CSV write reaches the caller.
        /// </summary>
        public void LogPktData()
        {
            AppController.WritePktsToCSV();
        }

        /// <summary>
        /// InvokeAsync moves the re-render onto the renderer's synchronization context, so the
        /// toolbar callback can trigger it even from a non-UI thread.
        /// </summary>
        public void setLoadingIcon(bool isLoading)
        {
            try
            {
                loadingIcon = isLoading;

                InvokeAsync(() => { StateHasChanged(); });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Setting rowClicked makes BuildRenderTree add the packet detail pane, which takes 25 of
        /// the split next to the protocol pane's 75.
        /// </summary>
        public void tableRowClicked(PDMessage pktFields)
        {
            try
            {
                BaseModal.rowClicked = true;
                packetFieldData = pktFields;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// HDMI counterpart of tableRowClicked; the detail pane picks which stored row to show from
        /// the active protocol.
        /// </summary>
        public void tableRowClickedHDMI(PktIMsg pktFields)
        {
            try
            {
                BaseModal.rowClicked = true;
                packetFieldDataHDMI = pktFields;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Flips the stored sniffer flag first and then derives the enable or disable command from
        /// the new value, so the flag and the command sent to the engine agree.
        /// </summary>
        public void AltModeDp()
        {
            try
            {
                AnalyzerModal.DPSnifferControl = !AnalyzerModal.DPSnifferControl;
                OperationController op = AnalyzerModal.DPSnifferControl ? OperationController.E_ENABLE : OperationController.E_DISABLE;
                AppController.objEthExecEngine.DPSnifferControl(op);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs once per page load, including the forced reloads. It subscribes to
        /// ExerciserModal.OnRead so exerciser reads re-render this page; Dispose removes the
        /// subscription.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                ExerciserModal.OnRead += CallAnalyzer;

                // Inline height for the packet column: the viewport height minus 155px.
                ProtocolHeight = FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST ? "height: calc(100vh - 155px)" : "height: calc(100vh - 155px)";


                Url = NavigationManager.Uri.ToString();

                // A fresh load starts with no row selected, so the detail pane is hidden until a
                // row is clicked.
                BaseModal.rowClicked = false;
                BaseModal.selectedTableView = CONSTANTS.PACKET;

                CCPacket.subTreeDataExapnded.Clear();

                // a capture still running from before the page was left or reloaded: poll it again here (Dispose took the old handler off)
                if (CCPacket.LiveModeRunningStatus)
                {
                    // Uses the same protocol-to-handler mapping as StartPolling, so the reattached
                    // handler fills the same table that the capture was filling.
                    if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSHDTX)
                        CCPacket.LiveModePollingTimer.Elapsed += StartHDMIPolling1;
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOSTBRIDGE || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB3HOST)
                        CCPacket.LiveModePollingTimer.Elapsed += StartPDPolling;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Raised through ExerciserModal.OnRead, which may fire off the render thread; InvokeAsync
        /// queues StateHasChanged on the renderer.
        /// </summary>
        public void CallAnalyzer()
        {
            try
            {
                InvokeAsync(() => { StateHasChanged(); });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Detaches this instance's handlers from the shared timer but does not stop it, so a
        /// running capture keeps ticking between page instances. Removing a handler that was never
        /// attached leaves the event unchanged, so both removals are done without checking the
        /// protocol.
        /// </summary>
        public void Dispose()
        {
            try
            {
                ExerciserModal.OnRead -= CallAnalyzer;
                CCPacket.LiveModePollingTimer.Elapsed -= StartHDMIPolling1;
                CCPacket.LiveModePollingTimer.Elapsed -= StartPDPolling;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, even if the
        /// toolbar fires this more than once. Protocols outside the HDMI and PD groups start
        /// nothing. LiveUpdatePoll is set to true so that the live-scroll toggle begins in the
        /// running state.
        /// </summary>
        private void StartPolling()
        {
            try
            {
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSHDTX)
                {
                    CCPacket.LiveModePollingTimer.Elapsed -= StartHDMIPolling1;
                    CCPacket.LiveModePollingTimer.Elapsed += StartHDMIPolling1;
                    CCPacket.LiveModePollingTimer.Start();
                    CCPacket.LiveModePollingTimer.Enabled = true;
                    AnalyzerModal.LiveUpdatePoll = true;
                }
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOSTBRIDGE || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB3HOST)
                {
                    CCPacket.LiveModePollingTimer.Elapsed -= StartPDPolling;
                    CCPacket.LiveModePollingTimer.Elapsed += StartPDPolling;
                    CCPacket.LiveModePollingTimer.Start();
                    CCPacket.LiveModePollingTimer.Enabled = true;
                    AnalyzerModal.LiveUpdatePoll = true;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Flips LiveUpdatePoll rather than reading e.Value, then mirrors the new value onto the
        /// timer's Enabled flag. A paused timer raises no Elapsed events, so no packets are fetched
        /// until it is switched back on.
        /// </summary>
        void selectLiveScroll(ChangeEventArgs e)
        {
            AnalyzerModal.LiveUpdatePoll = !AnalyzerModal.LiveUpdatePoll;
            if (CCPacket.LiveModePollingTimer != null)
            {
                if (AnalyzerModal.LiveUpdatePoll)
                {
                    CCPacket.LiveModePollingTimer.Enabled = true;
                }
                else
                {
                    CCPacket.LiveModePollingTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Elapsed handler that runs on a thread-pool thread. The timer is disabled while packets
        /// are fetched so that a slow fetch cannot overlap the next tick. The table update and
        /// re-render are queued with InvokeAsync, because CCPacket.tableData is bound to the
        /// rendered TreeTable.
        /// </summary>
        public void StartHDMIPolling1(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (CCPacket.LiveModePollingTimer != null)
                {
                    CCPacket.LiveModePollingTimer.Enabled = false;
                }
                // Batch size passed to AppController.GetHDMIPackets_LiveMode on each tick.
                int hdmiPktsDataCount = 20;
                List<PktIMsg> tempTableData = AppController.GetHDMIPackets_LiveMode(hdmiPktsDataCount);
                InvokeAsync(() =>
                {
                    if (tempTableData.Count > 0)
                    {
                        // Caps the list: once it holds more than 50000 rows it is emptied before
                        // the new batch is added, so 50010 rows plus a batch of 20 leaves 20 rows.
                        if (CCPacket.tableData.Count > 50000)
                        {
                            CCPacket.tableData.Clear();
                        }
                        CCPacket.tableData.AddRange(tempTableData);
                    }
                    StateHasChanged();
                });


                // Re-enabled right after the UI work has been queued, not after it has run, so the
                // next interval starts counting at once.
                if (CCPacket.LiveModePollingTimer != null)
                {
                    CCPacket.LiveModePollingTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// PD-group counterpart of StartHDMIPolling1. It uses the same disable, fetch, queue and
        /// re-enable sequence and the same 50000-row cap, but fetches through
        /// GetUSB4Packets_LiveMode and fills CCPacket.tableDataPD, the list bound to the PD
        /// TreeTable.
        /// </summary>
        private void StartPDPolling(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (CCPacket.LiveModePollingTimer != null)
                {
                    CCPacket.LiveModePollingTimer.Enabled = false;
                }
                int tableDataCount = 20;
                var tempTableData = AppController.GetUSB4Packets_LiveMode(tableDataCount);
                InvokeAsync(() =>
                {
                    if (tempTableData.Count > 0)
                    {
                        if (CCPacket.tableDataPD.Count > 50000)
                        {
                            CCPacket.tableDataPD.Clear();
                        }
                        CCPacket.tableDataPD.AddRange(tempTableData);
                    }
                    StateHasChanged();
                });
                if (CCPacket.LiveModePollingTimer != null)
                {
                    CCPacket.LiveModePollingTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected override bool ShouldRender()
        {
            return true;
        }

        /// <summary>
        /// Acts only for E_LSUSB4HOST. It flips isPDSource and writes the matching
        /// OperationModeSelect to FWAppObj.FWHost before calling SrcsinkChange, which takes no
        /// arguments, so the mode has to be stored first.
        /// </summary>
        public void SrcSinkSwitch()
        {
            try
            {
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST)
                {
                    ExerciserModal.isPDSource = !ExerciserModal.isPDSource;
                    if (ExerciserModal.isPDSource)
                    {
                        FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.E_SOURCE;
                    }
                    else
                    {
                        FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.E_SINK;
                    }
                    AppController.objEthExecEngine.SrcsinkChange();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Flips AttachDetach, stores the matching control command on FWAppObj.FWHost (true means
        /// attach, false means detach), then calls ControlState, which takes no arguments, so the
        /// command has to be set first.
        /// </summary>
        public void CtrlStateSwitch()
        {
            try
            {
                ExerciserModal.AttachDetach = !ExerciserModal.AttachDetach;
                if (!ExerciserModal.AttachDetach)
                {
                    FWAppObj.FWHost.CtrlCommand = ControlCommand.E_COMMAND_STATE_DETACH;
                }
                else
                {
                    FWAppObj.FWHost.CtrlCommand = ControlCommand.E_COMMAND_STATE_ATTACH;
                }
                AppController.objEthExecEngine.ControlState();
            }
            catch (Exception ex)
            {
            }
        }

        private void SwitchExerciserMode()
        {
            AppController.SelectMode(OperationMode.E_EXERCISER);
        }

        /// <summary>
        /// Configures the PD port as sink, then sets the Testerrole label; the label is not changed
        /// if the engine call throws.
        /// </summary>
        private void PDExerSink()
        {
            try
            {
                AppController.objEthExecEngine.PD_Config(OperationRolePD.E_PORT_SINK);
                Testerrole = "Sink";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same as PDExerSink, but for the source role.
        /// </summary>
        private void PDExerSrc()
        {
            try
            {
                AppController.objEthExecEngine.PD_Config(OperationRolePD.E_PORT_SOURCE);
                Testerrole = "Source";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes the attach command before ControlState is called, as in CtrlStateSwitch; the
        /// CtrlCmds label changes only after the call returns.
        /// </summary>
        private void PDExerAttach()
        {
            try
            {
                FWAppObj.FWHost.CtrlCommand = ControlCommand.E_COMMAND_STATE_ATTACH;

                AppController.objEthExecEngine.ControlState();
                CtrlCmds = "Attach";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same sequence as PDExerAttach, but with the detach command.
        /// </summary>
        private void PDExerDetach()
        {
            try
            {
                FWAppObj.FWHost.CtrlCommand = ControlCommand.E_COMMAND_STATE_DETACH;

                AppController.objEthExecEngine.ControlState();
                CtrlCmds = "Detach";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Refreshes the packet counts before changing the offline flag, then asks the tree table
        /// to re-render, if it has rendered yet, so it picks up the new mode.
        /// </summary>
        public void setOfflineMode(bool value)
        {
            try
            {
                updatePacketCount();
                CCPacket.IsOfflineMode = value;
                if (treetable != null)
                {
                    treetable.notifyStateChanged();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets up both DMA directions, then resets and enables the streamer, selects line P of
        /// channel A and sets its falling-edge trigger. It then runs one timed read: it starts,
        /// waits for the sleep, and stops on all channels. Each step depends on the previous one,
        /// so the calls must stay in this order.
        /// </summary>
        public void HSADCStartStreamer()
        {
            try
            {
                AppController.objEthExecEngine.ConfigureHSADCStreamer(DMAController.TYPE_S2MM);
                AppController.objEthExecEngine.ConfigureHSADCStreamer(DMAController.TYPE_MM2S);
                AppController.objEthExecEngine.SetHSADCBasicConfig(OperationController.E_RESET);   //Streamer component Init
                AppController.objEthExecEngine.SetHSADCBasicConfig(OperationController.E_ENABLE);  //Streamer component Init
                AppController.objEthExecEngine.SetHSADCControlConfig(HSADCChannel.E_HSADC_LINE_A, HSADCLineSelect.E_LINE_P); //Set Ch A, Line P
                AppController.objEthExecEngine.SetHSADCTriggerPoint(HSADCChannel.E_HSADC_LINE_A, HSADCLineSelect.E_LINE_P, HSADCTriggerPoint.E_MEASUREMENT_POINT_01, HSADCTriggerDirection.E_FALLING, 500); //Trigger Level 500mv
                AppController.ObjCtrlrHlpr.StartHsadcRead(10000000);
                CommonHelper.Sleep(5000);  //Demosnstrating 05 second chunk
                AppController.ObjCtrlrHlpr.StopHsadcRead(false, string.Empty, LSADC_Channel.AllChannels);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Toggled locally by showViewControls; when the parent re-renders and sets parameters
        /// again, its value replaces the toggled one.
        /// </summary>
        [Parameter]
        public bool showViewControlDiv { get; set; }

        public void showViewControls()
        {
            try
            {
                showViewControlDiv = !showViewControlDiv;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Stores the choice both here and in BaseModal.selectedTableView. A null e.Value throws on
        /// ToString and the catch leaves both values as they were.
        /// </summary>
        private void onSelectPacketType(ChangeEventArgs e)
        {
            try
            {
                selectedPacketType = e.Value.ToString();
                BaseModal.selectedTableView = e.Value.ToString();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Clears both packet lists before switching the AppController mode with the checkbox
        /// value. The page's own IsOfflineMode flag is then reset to false whatever value was
        /// passed; setOfflineMode is the method that sets it.
        /// </summary>
        private void selectedModeToGetData(ChangeEventArgs e)
        {
            try
            {
                CCPacket.tableData.Clear();
                CCPacket.tableDataPD.Clear();
                AppController.SetOfflineMode((bool)e.Value);
                CCPacket.IsOfflineMode = false;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fetches the summary on the calling thread and queues only the re-render through
        /// InvokeAsync.
        /// </summary>
        public void updatePacketCount()
        {
            try
            {
                packetDetailsCount = AppController.GetPacketCountSummary();

                InvokeAsync(() => { StateHasChanged(); });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uses treetable without a null check, so a call before the first TreeTable render throws
        /// and the catch ignores it.
        /// </summary>
        public void showTableHeader(bool val)
        {
            try
            {
                treetable.tableHeaderDisplay = val;
                treetable.notifyStateChanged();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// An empty string is ignored; a key other than "CC", "SBU" or "L0L1" throws in the indexer
        /// and is caught, so the dictionary is left as it was.
        /// </summary>
        public void selectUsb4TrafficMethod(string val)
        {
            try
            {
                if (val != string.Empty)
                {
                    selectUsb4Traffic[val] = !selectUsb4Traffic[val];
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void ClearAppData()
        {
            try
            {
                AppController.ClearAppData();
            }
            catch (Exception ex)
            {
            }
        }

        public void DisconnectDMA()
        {
            try
            {
                AppController.DisconnectDMA();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// True selects the Ethernet adapter and false selects FTDI. The value is stored locally
        /// and sent to AppController; a non-bool e.Value fails the cast before anything changes.
        /// </summary>
        public void SetConnectionType(ChangeEventArgs e)
        {
            try
            {
                if ((bool)e.Value)
                {
                    ConnectionType = FirmwareAdapterType.ENET;
                }
                else
                {
                    ConnectionType = FirmwareAdapterType.FTDI;
                }
                Console.WriteLine("radio button ------> {0}", e.Value.ToString());
                AppController.SetConnectionType(ConnectionType);
            }
            catch (Exception ex)
            {
            }
        }

        public void EnableDMASelection(ChangeEventArgs e)
        {
            try
            {
                bool isDMASelected = (bool)e.Value;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Flips hideAuxConfig (false shows the DP AUX panel, as BuildRenderTree checks), loads the
        /// field list into AnalyzerModal.AltFlds, then force-reloads /Analyzer. AltFlds lives in
        /// the injected AnalyzerModal, so the loaded data survives the reload.
        /// </summary>
        public void HideOrShowDPAUX()
        {
            try
            {
                BaseModal.hideOverViews["hideAuxConfig"] = !BaseModal.hideOverViews["hideAuxConfig"];

                LoadDpFile();
                InvokeAsync(() => { StateHasChanged(); });
                NavigationManager.NavigateTo("/Analyzer", true);
            }
            catch (Exception ex)
            {
            }
        }

        public void LoadDpFile()
        {

            try
            {

                // Resolves AppData/DPAux.json under the application's base directory, not the
                // current working directory.
                String DpFileName = Path.Combine(AppContext.BaseDirectory, "AppData", "DPAux.json");
                AnalyzerModal.AltFlds = ReadJsonData(DpFileName, AnalyzerModal.AltFlds);
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Returns the list read from the file, or the list passed in when the file is missing
        /// (which is logged) or parsing fails. The file must hold a top-level JSON array; for
        /// example, a file containing [] replaces the current fields with an empty list.
        /// </summary>
        private static List<AltModesFlds> ReadJsonData(string FileName, List<AltModesFlds> ele)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    using (StreamReader r = File.OpenText(FileName))
                    {
                        JArray o = JArray.Parse(r.ReadToEnd());
                        if (o != null)
                        {
                            ele = o.ToObject<List<AltModesFlds>>();
                        }
                    }

                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.E_IMP_SILENT_DEBUG, "DP_AUX Json file is missing " + FileName, DebLogIdentifierHost.E_USB4);
                }

            }
            catch (Exception e)
            {
            }
            return ele;
        }

        /// <summary>
        /// Groups the three protocols that share the PD table, PD polling and PD detail view;
        /// OnInitialized and StartPolling test the same set inline.
        /// </summary>
        private bool IsPDProtocol()
        {
            return FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOSTBRIDGE || FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB3HOST;
        }

        /// <summary>
        /// Builds the markup by hand, without a Razor template. Each sequence number is a fixed
        /// literal tied to its source position so that the renderer's diff can match frames between
        /// renders; new frames need new unique numbers, not reused ones. The output is the toolbar,
        /// a horizontal split area, and the optional DP AUX panel.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", (loadingIcon ? "div-inactive" : "") + " analyzer-main-area");
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "packet-selection-complete-div");
            builder.AddAttribute(5, CssScope);
            builder.OpenComponent<AnalyzerControls>(6);
            // Each toolbar event is mapped to a method of this page; the string, bool or mouse
            // argument is passed through where the target method takes it.
            builder.AddAttribute(7, "LiveDataUpdate", EventCallback.Factory.Create<ChangeEventArgs>(this, selectLiveScroll));
            builder.AddAttribute(8, "SrcSnkSwitch", EventCallback.Factory.Create<MouseEventArgs>(this, SrcSinkSwitch));
            builder.AddAttribute(9, "AttachDetachSwitch", EventCallback.Factory.Create<MouseEventArgs>(this, CtrlStateSwitch));
            builder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<string>(this, HideOrShowOverview));
            builder.AddAttribute(11, "setOfflineMode", EventCallback.Factory.Create<bool>(this, setOfflineMode));
            builder.AddAttribute(12, "loadingIcon", EventCallback.Factory.Create<bool>(this, setLoadingIcon));
            builder.AddAttribute(13, "updatePacketCount", EventCallback.Factory.Create(this, updatePacketCount));
            builder.AddAttribute(14, "showTableHeader", EventCallback.Factory.Create<bool>(this, showTableHeader));
            // Wraps the parameterless ClearConfiguredData as a bool callback, so the bool the
            // toolbar sends is discarded.
            builder.AddAttribute(15, "ClearCapture", EventCallback.Factory.Create<bool>(this, ClearConfiguredData));
            // Pressing the toolbar's DMA data action starts live polling through StartPolling.
            builder.AddAttribute(16, "DMADatafrmBE", EventCallback.Factory.Create(this, StartPolling));
            builder.AddAttribute(17, "DPAux", EventCallback.Factory.Create<MouseEventArgs>(this, HideOrShowDPAUX));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "style", "margin:0");
            builder.AddAttribute(20, "class", "analyzer-main-div");
            builder.AddAttribute(21, CssScope);
            builder.OpenComponent<SplitArea>(22);
            builder.AddAttribute(23, "GutterSize", 8);
            builder.AddAttribute(24, "ChildContent", (RenderFragment)(mainArea =>
            {
                // The protocol pane is rendered when this flag is true.
                if (BaseModal.hideOverViews["hideProtocolList"])
                {
                    mainArea.OpenComponent<SplitPane>(25);
                    mainArea.AddAttribute(26, "CssClass", "protocol-split-pane");
                    mainArea.AddAttribute(27, "Size", (double?)75);
                    mainArea.AddAttribute(28, "ChildContent", (RenderFragment)(protocolPane =>
                    {
                        protocolPane.OpenElement(29, "div");
                        // Adds the left-border class only when hidePacketDetail is set and a row
                        // has been selected; otherwise null adds nothing after the base class.
                        protocolPane.AddAttribute(30, "class", "tree-table-div " + (BaseModal.hideOverViews["hidePacketDetail"] && BaseModal.rowClicked ? "analyzer-left-border" : null));
                        protocolPane.AddAttribute(31, CssScope);
                        protocolPane.OpenComponent<SplitArea>(32);
                        protocolPane.AddAttribute(33, "GutterSize", 8);
                        protocolPane.AddAttribute(34, "CssClass", "analyzer-split-area");
                        // Vertical split: the packet table sits above the optional chart pane.
                        protocolPane.AddAttribute(35, "Direction", SplitDirection.Vertical);
                        protocolPane.AddAttribute(36, "ChildContent", (RenderFragment)(analyzerArea =>
                        {
                            analyzerArea.OpenComponent<SplitPane>(37);
                            analyzerArea.AddAttribute(38, "CssClass", "protocol-area");
                            analyzerArea.AddAttribute(39, "ChildContent", (RenderFragment)(protocolArea =>
                            {
                                protocolArea.OpenElement(40, "div");
                                protocolArea.AddAttribute(41, "class", "flex-analyzer-grid");
                                protocolArea.AddAttribute(42, CssScope);
                                protocolArea.OpenElement(43, "div");
                                protocolArea.AddAttribute(44, "class", "custom-col-packets");
                                protocolArea.AddAttribute(45, "style", ProtocolHeight);
                                protocolArea.AddAttribute(46, CssScope);
                                // While loading, the spinner replaces the table entirely, so no
                                // TreeTable is rendered and the treetable reference keeps its last
                                // value.
                                if (loadingIcon)
                                {
                                    protocolArea.OpenElement(47, "div");
                                    protocolArea.AddAttribute(48, "class", "bar-Loader");
                                    protocolArea.AddAttribute(49, CssScope);
                                    protocolArea.OpenElement(50, "img");
                                    protocolArea.AddAttribute(51, "src", CONSTANTS.IMAGES_PATH + "Spinner-1s-217px.svg");
                                    protocolArea.AddAttribute(52, CssScope);
                                    protocolArea.CloseElement();
                                    protocolArea.OpenElement(53, "p");
                                    protocolArea.AddAttribute(54, "class", "loader-text");
                                    protocolArea.AddAttribute(55, CssScope);
                                    protocolArea.AddContent(56, "Loading...");
                                    protocolArea.CloseElement();
                                    protocolArea.CloseElement();
                                }
                                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSHDTX)
                                {
                                    // The HDMI and PD tables use separate sequence numbers, and
                                    // both capture their reference into the same treetable field.
                                    // Only one of them is rendered at a time, because the branches
                                    // depend on mutually exclusive protocol tests.
                                    protocolArea.OpenComponent<TreeTable>(57);
                                    protocolArea.AddAttribute(58, "dataHdmi", CCPacket.tableData);
                                    protocolArea.AddAttribute(59, "tableRowClickedHDMI", EventCallback.Factory.Create<PktIMsg>(this, tableRowClickedHDMI));
                                    protocolArea.AddComponentReferenceCapture(60, value => treetable = (TreeTable)value);
                                    protocolArea.CloseComponent();
                                }
                                else if (IsPDProtocol())
                                {
                                    protocolArea.OpenComponent<TreeTable>(61);
                                    protocolArea.AddAttribute(62, "dataPD", CCPacket.tableDataPD);
                                    protocolArea.AddAttribute(63, "tableRowClickedPD", EventCallback.Factory.Create<PDMessage>(this, tableRowClicked));
                                    protocolArea.AddComponentReferenceCapture(64, value => treetable = (TreeTable)value);
                                    protocolArea.CloseComponent();
                                }
                                protocolArea.CloseElement();
                                protocolArea.CloseElement();
                            }));
                            analyzerArea.CloseComponent();
                            // The chart pane is added only for E_LSUSB4HOST, not for the bridge or
                            // USB3 protocols in the PD group.
                            if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSUSB4HOST)
                            {
                                analyzerArea.OpenComponent<SplitPane>(65);
                                analyzerArea.AddAttribute(66, "CssClass", "protocol-split-pane-test");
                                analyzerArea.AddAttribute(67, "ChildContent", (RenderFragment)(chartArea =>
                                {
                                    chartArea.OpenComponent<PlotApexChartComponent>(68);
                                    chartArea.CloseComponent();
                                }));
                                analyzerArea.CloseComponent();
                            }
                        }));
                        protocolPane.CloseComponent();
                        protocolPane.CloseElement();
                    }));
                    mainArea.CloseComponent();
                }
                // Shown once a row has been clicked. It takes 25 of the split, alongside the
                // protocol pane's 75.
                if (BaseModal.rowClicked)
                {
                    mainArea.OpenComponent<SplitPane>(69);
                    mainArea.AddAttribute(70, "CssClass", "packet-deatil-split-pane");
                    mainArea.AddAttribute(71, "Size", (double?)25);
                    mainArea.AddAttribute(72, "ChildContent", (RenderFragment)(detailPane =>
                    {
                        detailPane.OpenElement(73, "div");
                        detailPane.AddAttribute(74, "class", "selected-packet-div");
                        detailPane.AddAttribute(75, CssScope);
                        // The same detail component is used for both protocols; which parameter is
                        // set decides whether it shows the PD or the HDMI row.
                        if (IsPDProtocol())
                        {
                            detailPane.OpenComponent<SelectedPacketDetail>(76);
                            detailPane.AddAttribute(77, "OnClick", EventCallback.Factory.Create<string>(this, HideOrShowOverview));
                            detailPane.AddAttribute(78, "packetDetailData", packetFieldData);
                            detailPane.CloseComponent();
                        }
                        else if (FWAppObj.FWHost.ProtocolName == ProtocolName.E_LSHDTX)
                        {
                            detailPane.OpenComponent<SelectedPacketDetail>(79);
                            detailPane.AddAttribute(80, "OnClick", EventCallback.Factory.Create<string>(this, HideOrShowOverview));
                            detailPane.AddAttribute(81, "HDMIpacketDetailData", packetFieldDataHDMI);
                            detailPane.CloseComponent();
                        }
                        detailPane.CloseElement();
                    }));
                    mainArea.CloseComponent();
                }
                // The test summary pane is rendered when this flag is true; its OnClick leads back
                // to HideOrShowOverview, like the detail pane's.
                if (BaseModal.hideOverViews["hideAnalyzerTestSummary"])
                {
                    mainArea.OpenComponent<SplitPane>(82);
                    mainArea.AddAttribute(83, "ChildContent", (RenderFragment)(summaryPane =>
                    {
                        summaryPane.OpenComponent<AnalyzerTestSummary>(84);
                        summaryPane.AddAttribute(85, "OnClick", EventCallback.Factory.Create<string>(this, HideOrShowOverview));
                        summaryPane.CloseComponent();
                    }));
                    mainArea.CloseComponent();
                }
            }));
            builder.CloseComponent();
            // This flag has the opposite sense to the others: the DP AUX panel is rendered when
            // hideAuxConfig is false, using the fields loaded by LoadDpFile.
            if (!BaseModal.hideOverViews["hideAuxConfig"])
            {
                builder.OpenElement(86, "div");
                builder.AddAttribute(87, "class", "dp-aux-config");
                builder.OpenComponent<SideBandApp.Components.DPAuxConfig.DPAuxMain>(88);
                builder.AddAttribute(89, "modesFlds", AnalyzerModal.AltFlds);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
