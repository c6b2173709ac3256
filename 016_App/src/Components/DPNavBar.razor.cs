/*
 * Renders the navigation bar of the DisplayPort exerciser page and runs its actions. It switches
 * the source/sink, EDID/DPCD, default/custom read and attach/detach states, loads EDID files into
 * the tester and uploads files for offline use. It also drives the HPD settings and address pop-up
 * and the HPD_IRQ and Save menu items. State is shared through the injected models and the static
 * FWAppObj.FWHost, so a value changed here is seen by the rest of the app. Most switches and
 * buttons call the parent's EventCallback parameters; the handlers defined here change model
 * fields and rely on the re-render after the event. Clicking the EDID dropdown fills FileNames,
 * the menu lists them, and choosing one reads the file and hands its bytes to
 * EdidWriteToController for checking and writing.
 */
using Brivatra.AppController;
using AppFrameWork;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DPAuxDecoder.Models;
using Brivatra.Core.APIController;
using Brivatra.Helper;
using AppFrameWork;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace SideBandApp.Components
{
    /// <summary>
    /// The markup is built by hand in BuildRenderTree, so every element, attribute and event
    /// binding of the bar is in this class.
    /// </summary>
    public class DPNavBar : ComponentBase
    {
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
        [Inject]
        private BaseModal BaseModel { get; set; }
        [Inject]
        private SCDCSModel DPCDModel { get; set; }
        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }
        [Inject]
        private IToastService toastService { get; set; }
        [Inject]
        private SpinnerService _spinnerService { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ConnectionModal ConModal { get; set; }
        [Inject]
        private CCPacket CCPacket { get; set; }
        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }
        /// <summary>
        /// Cascaded by a parent; it is invoked after BaseModel.setPageDisable so the parent
        /// re-renders with the page greyed out or restored.
        /// </summary>
        [CascadingParameter] public EventCallback disablePage { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> AttachDetachSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> VDM_Config { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> Attention_reqd { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> AltModeDp { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> OnSave { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> OnButtonPressing { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> RestoreDPCDData { get; set; }
        [Parameter]
        public EventCallback<InputFileChangeEventArgs> LoadFileDPData { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> OnFileSave { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> isSCDCSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> dpcdSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> ReadDPCD { get; set; }
        /// <summary>
        /// Filled by GetEdidFilesName when the EDID dropdown is clicked and read by
        /// RenderEdidFileItems. It stays empty until that first click.
        /// </summary>
        public List<string> FileNames = new List<string>();
        /// <summary>
        /// Runs once per component instance, but the whole body only acts while
        /// BaseModel.isDefaultAPIPassed is true. The flag is cleared at the end, so the defaults
        /// are applied a single time even if the bar is created again.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                if (BaseModel.isDefaultAPIPassed)
                {
                    // If the PD role flag is off, the PD role is forced to Source and
                    // SrcsinkChange is called so the engine applies the new selection.
                    if (!ExerciserModal.PdDPsourceSink)
                    {
                        CommonHelper.PdDPsourceSink = true;
                        FWAppObj.FWHost.PDOperationSelection = PDOperSelect.Source;
                        AppController.objEthExecEngine.SrcsinkChange();
                    }
                    // The DP role gets the same treatment: Source mode, no role swap, the
                    // DP-over-Type-C switch and the default VDM setup, called in that order.
                    if (!ExerciserModal.dpsourceSink)
                    {
                        FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Source;
                        EthernetRead.ExecutionEngine.DpRoleSwap = false;
                        AppController.objEthExecEngine.SrcsinkChange();
                        AppController.objEthExecEngine.SwitchToDPOverTypeC();
                        AppController.objEthExecEngine.SetDefaultVDM();
                    }
                    // The attach state is flipped, not set. Example: if AttachDetach starts true
                    // it becomes false, and the DisableSink control command is sent to the engine.
                    ExerciserModal.AttachDetach = !ExerciserModal.AttachDetach;
                    if (!ExerciserModal.AttachDetach)
                    {
                        FWAppObj.FWHost.CtrlCommand = ControlCommand.DisableSink;
                        AppController.objEthExecEngine.ControlState();
                    }
                    // Clearing the flag makes any later initialization skip this block.
                    BaseModel.isDefaultAPIPassed = false;
                }
            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// Opens the HPD settings pop-up, but only in Source mode; in Sink mode nothing happens.
        /// </summary>
        public void PopUpOnDpDataSave()
        {
            try
            {
                // CustomAdressInfo is set to false here and to true in SetAddressDetails, so it
                // records which of the two menu items last opened the shared pop-up.
                ExerciserModal.CustomAdressInfo = false;
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                {
                    // displayPopup is toggled; the page is disabled and the pop-up values are set
                    // only when the toggle leaves it shown.
                    BaseModel.displayPopup = !BaseModel.displayPopup;
                    if (BaseModel.displayPopup)
                    {
                        BaseModel.PopupValues = PopUpModal.GetPopUpValues(" Configure Hot Plug Detect (HPD) ", "", PopUpIcon.None, "", PopUpButtons.Click, true);
                        BaseModel.setPageDisable("page-disable");
                        // The callback is started without awaiting it, so this method returns
                        // before the parent finishes handling it.
                        this.disablePage.InvokeAsync();
                    }
                }
            }
            catch (Exception ex)
            {
            }


        }
        /// <summary>
        /// Switches between default and custom DPCD reads. Both branches empty the sink's raw DPCD
        /// buffer and the model's register list and raw-data map, and both end with
        /// ChangeExerciserState.
        /// </summary>
        public void DPCDSwitch()
        {
            try
            {
                FWAppObj.FWHost.isDPCDSelected = !FWAppObj.FWHost.isDPCDSelected;
                if (FWAppObj.FWHost.isDPCDSelected)
                {
                    // Turning custom read on resets the requested range to one register at address
                    // 0. SetAddressDetails uses the same reset.
                    FWAppObj.FWHost.DPCDStartAddress = 0;
                    FWAppObj.FWHost.DPCDTotalCountReq = 1;
                    EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                    ExerciserModal.dpcdRegList = new List<DPCDPldMainEle>();
                    ExerciserModal.dpcdRawdataModel = new Dictionary<uint, byte>();
                }
                else
                {
                    ExerciserModal.dpcdRegList = new List<DPCDPldMainEle>();
                    ExerciserModal.dpcdRawdataModel = new Dictionary<uint, byte>();
                    EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                    // Turning custom read off reloads the sink register buffer from
                    // DPCDDefaultRawData, starting at address 0 and covering its full count. Then
                    // the parent is asked through RestoreDPCDData to refresh its view.
                    EthernetRead.DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0, (uint)ExerciserModal.DPCDDefaultRawData.Count, ExerciserModal.DPCDDefaultRawData, true);
                    this.RestoreDPCDData.InvokeAsync();
                }
                BaseModel.ChangeExerciserState();
            }
            catch (Exception ex)
            {
            }
        }
        #region public void HidePopUPModal(string buttonName)
        /// <summary>
        /// hide dialog box
        /// </summary>
        public void HidePopUPModal(string buttonName)
        {
            // buttonName is not used. displayPopup is toggled rather than set to false, so this is
            // expected to run only while the pop-up is shown; page disabling is cleared in either
            // case.
            try
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                BaseModel.setPageDisable(null);
                this.disablePage.InvokeAsync();
            }
            catch (Exception ex) { }
        }
        #endregion
        #region Save DPCD Data To File

        /// <summary>
        /// Called from the pop-up. The pop-up is closed first, then the HPD pulse is sent only when
        /// a device is connected and the value is below 256.
        /// </summary>
        public void SetHPDPulse()
        {
            try
            {
                HidePopUPModal(string.Empty);
                if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                {
                    if (BaseModel.HPDPulse < 256)
                    {
                        // The firmware call's return value decides the toast: a value above 0
                        // counts as success. Zero or a negative value counts as failure.
                        int k = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetAttentionVDMInitiate(HPDControl.InitPulse, BaseModel.HPDPulse);
                        if (k > 0)
                        {
                            this.toastService.ShowSuccess("HPD Pulse is Initiated", "Attention Message");
                        }
                        else
                        {
                            this.toastService.ShowError("HPD is not Initiated", "Attention Message");
                        }
                    }
                    else
                    {
                        // Example: HPDPulse of 300 fails the check, so only this error toast
                        // appears and no command is sent.
                        this.toastService.ShowError("Please Verify the Delay Entered (Delay < 256)", "Attention Message");
                    }
                }
                else
                {
                    this.toastService.ShowError("Device is Not Connected", "Attention Message");
                }
                // Whatever the outcome, the selection flag is cleared and HPDPulse goes back to
                // 20, so the next pop-up starts from that value.
                BaseModel.isHPDPusleSelected = false;
                BaseModel.HPDPulse = 20;
            }
            catch (Exception ex) //Catch Exception  
            {
            }
        }
        /// <summary>
        /// Rebuilds FileNames from the EDID_FILES folder under the app data folder. The folder is
        /// created if it is missing, so an empty list is the result for a new install.
        /// </summary>
        private void GetEdidFilesName()
        {
            try
            {
                FileNames.Clear();
                var allowedExtensions = new[] { ".bin", ".xml" };
                // Creating the DirectoryInfo before the folder exists is fine, because the disk is
                // only read when GetFiles is called.
                var folder = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");


                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                // Extensions are lower-cased before matching, so "Panel.BIN" is kept. Sorting by
                // extension puts all .bin names before .xml names.
                var filesInFolder = folder.GetFiles().Where(file => allowedExtensions.Any(file.Extension.ToLower().EndsWith))
                               .OrderBy(file => file.Extension).ToArray();

                foreach (FileInfo fs in filesInFolder)
                {
                    FileNames.Add(fs.Name);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Rescans the folder and acts only on the file whose name matches FileName exactly. If no
        /// match is found, nothing is written and no toast appears.
        /// </summary>
        private void AddEdidFile(string FileName)
        {
            try
            {
                var allowedExtensions = new[] { ".bin", ".xml" };
                var folder = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");

                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                var filesInFolder = folder.GetFiles().Where(file => allowedExtensions.Any(file.Extension.ToLower().EndsWith))
                               .OrderBy(file => file.Extension).ToArray();
                foreach (FileInfo fss in filesInFolder)
                {
                    if (fss.Name == FileName)
                    {
                        List<byte> blockdata = new List<byte>();
                        // The format is chosen by a substring of the name, with .bin checked
                        // first. The first matching file ends the loop through the break.
                        if (FileName.Contains(".bin"))
                        {
                            blockdata.Clear();
                            using (FileStream fs = File.OpenRead(fss.FullName))
                            {
                                using (BinaryReader reader = new BinaryReader(fs))
                                {
                                    // Reads every byte of the file one at a time until the stream
                                    // position reaches its length, so blockdata ends up with the
                                    // whole file.
                                    while (reader.BaseStream.Position != reader.BaseStream.Length)
                                    {
                                        blockdata.Add(reader.ReadByte());
                                    }
                                }
                            }
                            EdidWriteToController(FileName, blockdata);
                            break;
                        }
                        else if (FileName.Contains(".xml"))
                        {
                            blockdata.Clear();
                            string firstAddBlock = "";
                            {
                                XmlDocument xmldoc = new XmlDocument();
                                xmldoc.Load(fss.FullName);
                                string xmlstringused = xmldoc.InnerXml;
                                XmlElement root = xmldoc.DocumentElement;
                                // Only DATA elements directly under the root are used. For each
                                // one, i runs from 0 to its child count minus 1, and every element
                                // named BLOCK0, BLOCK1 and so on is searched for across the whole
                                // document.
                                XmlNodeList DataList = root.SelectNodes("DATA");
                                foreach (XmlNode node in DataList)
                                {
                                    for (int i = 0; i < node.ChildNodes.Count; i++)
                                    {
                                        XmlNodeList n = xmldoc.GetElementsByTagName("BLOCK" + i.ToString());
                                        for (int j = 0; j <= n.Count - 1; j++)
                                        {
                                            if (n[j].ChildNodes.Count > 0)
                                            {
                                                // The trimmed text of each BLOCK element's first
                                                // child is appended. The result is one long string
                                                // of hex digits that keeps its document order.
                                                firstAddBlock += n[j].ChildNodes.Item(0).InnerText.Trim();
                                            }
                                        }
                                    }
                                }
                                // Each pair of hex digits becomes one byte; for example "00FF"
                                // gives 0 and 255. An odd number of digits makes the last
                                // Substring throw, and the catch below ends the method without
                                // writing.
                                for (int i = 0; i < firstAddBlock.Length; i += 2)
                                {
                                    int convint;
                                    string str = firstAddBlock.Substring(i, 2);
                                    convint = Convert.ToInt32(str, 16);
                                    blockdata.Add((byte)convint);
                                }
                                EdidWriteToController(FileName, blockdata);
                            }
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) { }

        }
        /// <summary>
        /// Accepts only exactly 256 bytes that begin with 0, six times 255, then 0, the fixed
        /// header pattern that EDID data starts with. Anything else gets the "Select the Proper
        /// EDID File" error.
        /// </summary>
        private void EdidWriteToController(string FileName, List<byte> blockdata)
        {
            try
            {
                // The length check comes first, so indexing bytes 0 to 7 below cannot go out of
                // range.
                if (blockdata.Count == 256)
                {
                    if (blockdata[0] == 0 && blockdata[1] == 255 && blockdata[2] == 255 && blockdata[3] == 255
                    && blockdata[4] == 255 && blockdata[5] == 255 && blockdata[6] == 255 && blockdata[7] == 0)
                    {
                        FWAppObj.FWHost.CurrEdidFileName = FileName;
                        // The bytes are loaded into the sink register buffer at address 0, and the
                        // block count is recorded before the tester write.
                        EthernetRead.DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0, (uint)blockdata.Count, blockdata, false);
                        FWAppObj.FWHost.ReadBlocksCount = blockdata.Count;

                        // In offline Source mode the bytes are also saved to the default EDID
                        // file.
                        if (CCPacket.IsOfflineMode && FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                        }

                        AppController.objEthExecEngine.WriteEDIDDPCD(true, blockdata);
                        // Only in Source mode is the result checked. The EDID buffer's values are
                        // compared in order with the bytes sent, and on a match the Read callback
                        // is invoked to refresh the display. In Sink mode no toast is shown.
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            var readdata = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                            bool isSame = blockdata.SequenceEqual(readdata);
                            if (isSame)
                            {
                                toastService.ShowSuccess("The File is Updated to the Tester", "");
                                this.OnButtonPressing.InvokeAsync();
                            }
                            else
                            {
                                toastService.ShowError("The Uploaded File have not written to the Tester ", "");
                            }
                        }
                    }
                    else
                    {
                        toastService.ShowError("Select the Proper EDID File", "");
                    }
                }
                else
                {
                    toastService.ShowError("Select the Proper EDID File", "");
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// OfflineLoad decides whether SingleUpload treats the next upload as DPCD or EDID data.
        /// </summary>
        private void SelectDPCD()
        {
            try
            {
                ExerciserModal.OfflineLoad = !ExerciserModal.OfflineLoad;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Handles the offline upload input. The name must contain ".bin" or ".gpkt", matched
        /// case-sensitively.
        /// </summary>
        private async Task SingleUpload(InputFileChangeEventArgs e)
        {
            try
            {
                List<byte> blockdata = new List<byte>();
                if (e.File.Name.Contains(".bin") || e.File.Name.Contains(".gpkt"))
                {
                    // The name must also contain the role word, matched without regard to case.
                    // Example: "panel_edid.bin" with OfflineLoad false gives CheckRole "EDID", so
                    // it is accepted and saved to the default EDID file.
                    var CheckRole = ExerciserModal.OfflineLoad ? "DPCD" : "EDID";
                    if (e.File.Name.Contains(CheckRole, System.StringComparison.OrdinalIgnoreCase))
                    {
                        var ms = new MemoryStream();
                        // 512000 is the largest size allowed for the read. A bigger file makes the
                        // read throw, which the catch absorbs, so nothing is saved and no toast is
                        // shown.
                        await e.File.OpenReadStream(512000).CopyToAsync(ms);
                        byte[] data = ms.ToArray();
                        blockdata.AddRange(data);
                        // The bytes are saved unchanged, without the length and header checks that
                        // EdidWriteToController applies.
                        if (ExerciserModal.OfflineLoad)
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultDPCDFile);
                        }
                        else
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                        }
                        toastService.ShowSuccess(CheckRole + " File is Loaded Successfuly", "");
                    }
                    else
                    {
                        toastService.ShowError($"The File is Invalid", "");
                    }
                }
                else
                {
                    toastService.ShowError("Only bin and gpkt files are supported", "");
                }

            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sends the HPD_IRQ attention message when a device is connected; otherwise it only writes
        /// a log entry. Exceptions are logged with the method name as well.
        /// </summary>
        private void HPD_IRQ()
        {
            try
            {
                if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                { AppController.objEthExecEngine._dataHandleObj.FwAPI.AttentionVDMHPD_IRQ(); }
                else
                { FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, MethodBase.GetCurrentMethod().Name + "Connection failed", DebLogIdentifierHost.Core); }
            }
            catch (Exception ex) { FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Core); }
        }
        /// <summary>
        /// Opens the address pop-up, but only while custom read is selected. CustomAdressInfo is
        /// set to true even when the toggle hides the pop-up.
        /// </summary>
        private void SetAddressDetails()
        {
            try
            {
                if (FWAppObj.FWHost.isDPCDSelected)
                {
                    BaseModel.displayPopup = !BaseModel.displayPopup;
                    ExerciserModal.CustomAdressInfo = true;
                    if (BaseModel.displayPopup)
                    {
                        BaseModel.PopupValues = PopUpModal.GetPopUpValues("Address Information", "", PopUpIcon.None, "", PopUpButtons.Click, true);
                        BaseModel.setPageDisable("page-disable");
                        this.disablePage.InvokeAsync();
                        // The range is reset to one register at address 0 each time the pop-up
                        // opens.
                        FWAppObj.FWHost.DPCDStartAddress = 0;
                        FWAppObj.FWHost.DPCDTotalCountReq = 1;
                    }
                }
                else
                {
                    toastService.ShowError("Select Custoum Read Option to Enable this feature", "");
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        /// <summary>
        /// Sequence numbers are fixed literals, so the renderer can match elements between renders.
        /// The helpers open their own regions, so the numbers inside them do not clash with these.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The pop-up is rendered first and only while displayPopup is true. It gets this
            // class's hide and HPD handlers plus the parent's ReadDPCD callback.
            if (BaseModel.displayPopup)
            {
                builder.OpenComponent<PopUp>(0);
                builder.AddComponentParameter(1, "PopUpValues", BaseModel.PopupValues);
                builder.AddComponentParameter(2, "HidePopUp", EventCallback.Factory.Create<string>(this, HidePopUPModal));
                builder.AddComponentParameter(3, "SetHPDPulse", EventCallback.Factory.Create<MouseEventArgs>(this, SetHPDPulse));
                builder.AddComponentParameter(4, "ReadDPCD", EventCallback.Factory.Create<MouseEventArgs>(this, ReadDPCD));
                builder.CloseComponent();
            }

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "flex-center flex-spacebw");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "flex-center flex-gap-toggle");
            builder.AddMarkupContent(9, "<label class=\"flex-margin-start\">SINK</label>");
            RenderSwitch(builder, 10, "sourceSink", "SourceSink", ExerciserModal.dpsourceSink, SrcSnkSwitch, false);
            builder.AddMarkupContent(11, "<label class>SOURCE</label>");
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "flex-center flex-gap-toggle flex-margin-start");
            builder.AddMarkupContent(14, "<label>EDID</label>");
            RenderSwitch(builder, 15, "isSCDC", "isSCDC", ExerciserModal.isDPCD, isSCDCSwitch, false);
            builder.AddMarkupContent(16, "<label>DPCD</label>");
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "flex-center flex-gap-toggle flex-margin-start");
            RenderLabel(builder, 19, "Default Read", !ExerciserModal.isDPCD);
            // This switch is bound to the local DPCDSwitch handler, not the dpcdSwitch parameter.
            // It and its labels are disabled and greyed while EDID mode is selected.
            RenderSwitch(builder, 20, "DPCDRead", "DPCDRead", FWAppObj.FWHost.isDPCDSelected, EventCallback.Factory.Create<MouseEventArgs>(this, DPCDSwitch), !ExerciserModal.isDPCD);
            RenderLabel(builder, 21, "Custom Read", !ExerciserModal.isDPCD);
            builder.CloseElement();

            builder.OpenElement(22, "div");
            // The DPCD checkbox and upload input exist only in offline mode; otherwise the
            // surrounding div is left empty.
            if (CCPacket.IsOfflineMode)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "flex-center flex-gapExerciser");
                builder.OpenElement(25, "div");
                builder.OpenElement(26, "input");
                builder.AddAttribute(27, "type", "checkbox");
                builder.AddAttribute(28, "checked", ExerciserModal.OfflineLoad);
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectDPCD));
                builder.CloseElement();
                builder.AddMarkupContent(30, "<label>DPCD</label>");
                builder.CloseElement();
                builder.OpenElement(31, "div");
                builder.OpenComponent<InputFile>(32);
                builder.AddComponentParameter(33, "style", "width: 2%;height: 4vh;position: fixed;");
                builder.AddComponentParameter(34, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, SingleUpload));
                builder.CloseComponent();
                builder.AddMarkupContent(35, "<i class=\"fa fa-upload uploadstylefont\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "flex-center flex-gap-toggle");
            // The attach switch and its labels are disabled in offline mode.
            RenderLabel(builder, 38, "DETACH", CCPacket.IsOfflineMode);
            RenderSwitch(builder, 39, "attachDetach", "AttAchDetach", ExerciserModal.AttachDetach, AttachDetachSwitch, CCPacket.IsOfflineMode);
            RenderLabel(builder, 40, "ATTACH", CCPacket.IsOfflineMode);
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "flex-center flex-gapExerciser");
            builder.OpenElement(43, "button");
            // Read is disabled while custom DPCD read is selected; Write is always enabled.
            builder.AddAttribute(44, "disabled", FWAppObj.FWHost.isDPCDSelected);
            builder.AddAttribute(45, "class", "btn operation-read-write-btn");
            builder.AddAttribute(46, "onclick", OnButtonPressing);
            builder.AddContent(47, "Read");
            builder.CloseElement();
            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "class", "operation-read-write-btn");
            builder.AddAttribute(50, "onclick", OnSave);
            builder.AddContent(51, "Write");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "flex-center flex-gapExerciser");
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "dropdown");
            builder.OpenElement(56, "button");
            // Clicking the button refreshes FileNames before the menu opens. The button is
            // disabled in Sink mode or when DPCD is selected.
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetEdidFilesName));
            builder.AddAttribute(58, "type", "button");
            builder.AddAttribute(59, "class", "btn btn-primary-own dropdown-toggle");
            builder.AddAttribute(60, "data-toggle", "dropdown");
            builder.AddAttribute(61, "aria-haspopup", "true");
            builder.AddAttribute(62, "aria-expanded", "false");
            builder.AddAttribute(63, "disabled", FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink || ExerciserModal.isDPCD);
            builder.AddContent(64, "Select Edid File");
            builder.CloseElement();
            builder.OpenElement(65, "ul");
            builder.AddAttribute(66, "class", "dropdown-menu");
            builder.AddMarkupContent(67, "<li class=\"dropdown-header\">BIN Files</li>");
            // The same FileNames list is rendered twice, filtered by extension, giving separate
            // .bin and .xml sections.
            RenderEdidFileItems(builder, 68, ".bin");
            builder.AddMarkupContent(69, "<li class=\"divider\"></li>");
            builder.AddMarkupContent(70, "<li class=\"dropdown-header\">XML Files</li>");
            RenderEdidFileItems(builder, 71, ".xml");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The class only greys the HPD items in offline or Sink mode; their handlers stay
            // bound. PopUpOnDpDataSave checks Source mode itself, and HPD_IRQ checks the
            // connection itself.
            string subMenuClass = CCPacket.IsOfflineMode || FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink ? "disable-gray-color" : "";
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "align-items-end");
            builder.AddMarkupContent(74, "<button type=\"button\" class=\"btn btn-img-custom flex-center\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\"><i class=\"fa fa-ellipsis-v\" style=\"font-size:20px; padding-right: 8px;\"></i>Sub Menu</button>");
            builder.OpenElement(75, "ul");
            builder.AddAttribute(76, "class", "dropdown-menu");
            RenderMenuItem(builder, 77, subMenuClass, EventCallback.Factory.Create<MouseEventArgs>(this, PopUpOnDpDataSave), "HPD Settings");
            builder.AddMarkupContent(78, "<li class=\"divider\"></li>");
            RenderMenuItem(builder, 79, subMenuClass, EventCallback.Factory.Create<MouseEventArgs>(this, HPD_IRQ), "HPD_IRQ");
            builder.AddMarkupContent(80, "<li class=\"divider\"></li>");
            RenderMenuItem(builder, 81, "", EventCallback.Factory.Create<MouseEventArgs>(this, SetAddressDetails), "Custoum Address Info ");
            builder.AddMarkupContent(82, "<li class=\"divider\"></li>");
            // A null class makes RenderMenuItem leave out the class attribute; the empty string
            // above still adds an empty one.
            RenderMenuItem(builder, 83, null, OnFileSave, "Save");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// The region gives the switch its own sequence space, so the numbers 0 to 9 inside can
        /// repeat across calls. The checkbox's checked and disabled states come from the caller,
        /// and clicks go to onClick.
        /// </summary>
        private static void RenderSwitch(RenderTreeBuilder builder, int sequence, string name, string id, bool isChecked, EventCallback<MouseEventArgs> onClick, bool isDisabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "switcharea");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "checkbox");
            builder.AddAttribute(4, "name", name);
            builder.AddAttribute(5, "id", id);
            builder.AddAttribute(6, "checked", isChecked);
            builder.AddAttribute(7, "onclick", onClick);
            builder.AddAttribute(8, "disabled", isDisabled);
            builder.CloseElement();
            builder.AddMarkupContent(9, "<span class=\"sliderarea round\"></span>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// isGrayed only changes the CSS class; the label is always rendered.
        /// </summary>
        private static void RenderLabel(RenderTreeBuilder builder, int sequence, string text, bool isGrayed)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", isGrayed ? "disable-gray-color" : "");
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Adds one list item per name containing the extension. Items inside the region reuse the
        /// same sequence numbers and are matched by position on re-render.
        /// </summary>
        private void RenderEdidFileItems(RenderTreeBuilder builder, int sequence, string extension)
        {
            builder.OpenRegion(sequence);
            foreach (string fileName in FileNames)
            {
                if (fileName.Contains(extension))
                {
                    builder.OpenElement(0, "li");
                    // foreach gives each iteration its own fileName, so each item's lambda loads
                    // the name shown in that item.
                    builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddEdidFile(fileName)));
                    builder.OpenElement(2, "a");
                    builder.AddContent(3, fileName);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// A null cssClass leaves out the class attribute, while an empty string still renders
        /// class="".
        /// </summary>
        private static void RenderMenuItem(RenderTreeBuilder builder, int sequence, string cssClass, EventCallback<MouseEventArgs> onClick, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "li");
            if (cssClass != null)
            {
                builder.AddAttribute(1, "class", cssClass);
            }
            builder.OpenElement(2, "a");
            builder.AddAttribute(3, "onclick", onClick);
            builder.AddContent(4, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
