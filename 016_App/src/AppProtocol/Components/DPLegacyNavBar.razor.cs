/*
 * Hand-built Blazor toolbar for the DPLegacy exerciser page. It sends its controls either to
 * parent callbacks or to local handlers that change shared models and the execution engine. On
 * first initialization, while BaseModel.isDefaultAPIPassed is set, it pushes the host into the
 * source role and SST mode, then clears that flag. EDID files in AppDataFolder\EDID_FILES are
 * listed into FileNames, and a chosen file is parsed into bytes. Those bytes are checked as a
 * 256-byte EDID, written through the engine and, in SST, read back for comparison. One popup is
 * driven by BaseModel.displayPopup, which each open and close call toggles rather than sets, so
 * opening and closing calls must stay paired.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using AppFrameWork;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Brivatra.Helper;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System.Xml;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using EthernetRead;
using DPAuxDecoder.Models;

namespace SideBandApp.Components
{
    /// <summary>
    /// Has no markup file of its own: BuildRenderTree emits every element, and the injected
    /// singletons and static FWAppObj.FWHost carry all state across renders.
    /// </summary>
    public class DPLegacyNavBar : ComponentBase
    {
        /// <summary>
        /// Attribute name added with no value to the elements rendered here so that the scoped
        /// stylesheet matches them. The same string is typed inside each AddMarkupContent literal,
        /// so the two must change together.
        /// </summary>
        private const string CssScope = "b-ob75dzpu8i";

        /// <summary>
        /// Filled by GetEdidFilesName and read by BuildRenderTree to build the dropdown items. It
        /// is cleared and rebuilt on every refresh, so it only reflects the directory as of the
        /// last dropdown click.
        /// </summary>
        public List<string> FileNames = new List<string>();

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Holds the shared popup flag, the popup contents, the page-disable class and the HPD
        /// pulse input typed by the user.
        /// </summary>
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
        /// Invoked after BaseModel.setPageDisable changes, so the cascading parent can re-render
        /// with or without the disabled overlay.
        /// </summary>
        [CascadingParameter]
        public EventCallback disablePage { get; set; }

        /// <summary>
        /// Parent handler for the sink/source checkbox. This component never changes DpLegacyMode
        /// itself; it only shows it.
        /// </summary>
        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> SrcSnkSwitch { get; set; }

        /// <summary>
        /// Parent handler for the Read button. EdidWriteToController also invokes it after a
        /// verified write, so the parent re-reads the data.
        /// </summary>
        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> OnButtonPressing { get; set; }

        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> RestoreDPCDData { get; set; }

        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> OnSave { get; set; }

        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> OnFileSave { get; set; }

        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> isSCDCSwitch { get; set; }

        /// <summary>
        /// Never bound to a control here. It is only handed to the popup as its ReadDPCD callback.
        /// </summary>
        [Parameter]
        public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> ReadDPCD { get; set; }

        private PopUpModal PopupValues;
        /// <summary>
        /// Runs once per component instance. The whole body is gated on isDefaultAPIPassed, and
        /// that flag is cleared only on the last step. If an engine call throws before then, the
        /// flag stays set and the next initialization repeats the setup.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                if (BaseModel.isDefaultAPIPassed)
                {
                    // When the exerciser model is not in its source-sink state, set the global
                    // helper flag and select the DP source operation. Then ask the engine to apply
                    // the role change.
                    if (!ExerciserModal.DPLegDPsourceSink)
                    {
                        CommonHelper.DPLegDPsourceSink = true;
                        FWAppObj.FWHost.PDOperationSelection = PDOperSelect.PD_DP_SOURCE;
                        AppController.objEthExecEngine.SrcsinkChange();
                    }
                    // When not in DpLegacyMode, the SST mode and the cleared role-swap flag are
                    // set first. Only after that come the two engine calls, which run in this
                    // order.
                    if (!ExerciserModal.DpLegacyMode)
                    {
                        FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.SST;
                        EthernetRead.ExecutionEngine.DpLegRoleSwap = false;
                        AppController.objEthExecEngine.SrcsinkChange();
                        AppController.objEthExecEngine.SwitchToDpLegacy();
                    }
                    BaseModel.isDefaultAPIPassed = false;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Opens the HPD settings popup. In any mode other than SST the call does nothing. Because
        /// displayPopup is toggled, a call while the popup is open closes the flag instead, and no
        /// new popup values are built.
        /// </summary>
        public void PopUpOnDpDataSave()
        {
            try
            {
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.SST)
                {
                    BaseModel.displayPopup = !BaseModel.displayPopup;
                    if (BaseModel.displayPopup)
                    {
                        string title = " Configure Hot Plug Detect (HPD) ";
                        string message = "";
                        PopUpIcon icon = PopUpIcon.None;
                        string Value = "";
                        PopUpButtons Button = PopUpButtons.Click;
                        // Popup with the HPD title, an empty message, no icon and a single Click
                        // button. The popup renders these values the next time BuildRenderTree
                        // runs.
                        BaseModel.PopupValues = PopUpModal.GetPopUpValues(title, message, icon, Value, Button, true);
                        BaseModel.setPageDisable("page-disable");
                        // The returned task is not awaited, so this method returns before the
                        // parent handler finishes. Exceptions raised in that handler are not
                        // caught by the try block here.
                        disablePage.InvokeAsync();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Used as the popup's HidePopUp callback and called directly at the start of SetHPDPulse.
        /// buttonName is ignored. The flag is flipped, not set to false, so calling this while no
        /// popup is shown turns displayPopup back on.
        /// </summary>
        public void HidePopUPModal(string buttonName)
        {
            try
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                // Passing null clears the page-disable class that the opening methods set to
                // "page-disable".
                BaseModel.setPageDisable(null);
                disablePage.InvokeAsync();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Bound to the "Select Edid File" button, so the list is refreshed each time the dropdown
        /// opens. The directory is created when missing, so a first run lists nothing instead of
        /// throwing. If anything throws after the Clear, FileNames may be empty or partly filled,
        /// and no message is shown.
        /// </summary>
        private void GetEdidFilesName()
        {
            try
            {
                FileNames.Clear();
                string[] allowedExtensions = new string[] { ".bin", ".xml" };
                // DirectoryInfo does not require the folder to exist when it is built. GetFiles
                // below runs after the folder has been created.
                var directory = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");

                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                FileInfo[] files = directory
              .GetFiles()
              .Where(file => allowedExtensions.Any(file.Extension.ToLower().EndsWith))
              .OrderBy(file => file.Extension)
              .ToArray();

                foreach (FileInfo file in files)
                {
                    FileNames.Add(file.Name);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Handler for each dropdown item. It lists the directory again and acts on the first file
        /// whose name matches FileName exactly. If the file has vanished since the list was built,
        /// nothing happens and no toast is shown. Any read, parse or conversion error reaches the
        /// catch below.
        /// </summary>
        private void AddEdidFile(string FileName)
        {
            try
            {
                string[] allowedExtensions = new string[] { ".bin", ".xml" };
                var directory = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");

                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                FileInfo[] files = directory
              .GetFiles()
              .Where(file => allowedExtensions.Any(file.Extension.ToLower().EndsWith))
              .OrderBy(file => file.Extension)
              .ToArray();

                foreach (FileInfo file in files)
                {
                    if (file.Name == FileName)
                    {
                        List<byte> blockdata = new List<byte>();
                        // The branch is chosen by substring, with ".bin" tested first. A name such
                        // as "edid.bin.xml" therefore takes the binary branch.
                        if (FileName.Contains(".bin"))
                        {
                            blockdata.Clear();
                            using (FileStream fs = File.OpenRead(file.FullName))
                            {
                                using (BinaryReader bs = new BinaryReader(fs))
                                {
                                    // Reads one byte at a time until the stream position reaches
                                    // its length, so blockdata ends up holding the whole file
                                    // unchanged.
                                    while (bs.BaseStream.Position != bs.BaseStream.Length)
                                    {
                                        blockdata.Add(bs.ReadByte());
                                    }
                                }
                            }
                            EdidWriteToController(FileName, blockdata);
                            break;
                        }
                        else if (FileName.Contains(".xml"))
                        {
                            blockdata.Clear();
                            string Hex = "";
                            XmlDocument doc = new XmlDocument();
                            // With no resolver, Load does not fetch external DTDs or entities
                            // referenced by the file.
                            doc.XmlResolver = null;
                            doc.Load(file.FullName);
                            string docString = doc.InnerXml;
                            XmlElement? root = doc.DocumentElement;
                            // Selects the DATA elements that are direct children of the root. If
                            // the document has no root, data is null and the foreach below throws,
                            // which ends in the error toast.
                            XmlNodeList? data = root?.SelectNodes("DATA");
                            foreach (XmlNode node in data)
                            {
                                // For each DATA node, i counts that node's children. For each i,
                                // the elements named "BLOCK" + i are searched across the whole
                                // document, not only inside this node. Example: a DATA node with
                                // two children appends the trimmed first-child text of BLOCK0,
                                // then of BLOCK1. A second DATA node would repeat the same lookups
                                // and append them again.
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    XmlNodeList Block_info = doc.GetElementsByTagName("BLOCK" + i);
                                    for (int j = 0; j <= Block_info.Count - 1; j++)
                                    {
                                        if (Block_info[j].ChildNodes.Count > 0)
                                        {
                                            Hex += Block_info[j].ChildNodes.Item(0).InnerText.Trim();
                                        }
                                    }
                                }
                            }
                            // Turns the joined hex text into bytes two characters at a time.
                            // Example: "00FFAB" gives 0x00, 0xFF, 0xAB. An odd length makes
                            // Substring throw, and a non-hex pair makes Convert throw; both end in
                            // the catch.
                            for (int i = 0; i < Hex.Length; i += 2)
                            {
                                string hexPair = Hex.Substring(i, 2);
                                int HexToInt = Convert.ToInt32(hexPair, 16);
                                blockdata.Add((byte)HexToInt);
                            }
                            EdidWriteToController(FileName, blockdata);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The toast text includes the full exception string, stack trace included.
                toastService.ShowError("The Uploaded File have not written to the board" + ex);
            }
        }

        /// <summary>
        /// Accepts only exactly 256 bytes, which is two 128-byte EDID blocks. The first eight bytes
        /// must be the standard EDID header 00 FF FF FF FF FF FF 00. Anything else gets the "Select
        /// the Proper EDID File" toast, and nothing is written.
        /// </summary>
        private void EdidWriteToController(string FileName, List<byte> blockdata)
        {
            try
            {
                if (blockdata.Count == 256)
                {
                    if (blockdata[0] == 0x00 && blockdata[1] == 0xFF && blockdata[2] == 0xFF && blockdata[3] == 0xFF && blockdata[4] == 0xFF && blockdata[5] == 0xFF && blockdata[6] == 0xFF && blockdata[7] == 0x00)
                    {
                        // The file name, the sink DPCD model (loaded from offset 0 with 256 bytes)
                        // and ReadBlocksCount are all updated before the engine write.
                        FWAppObj.FWHost.CurrEdidFileName = FileName;
                        DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0, (uint)blockdata.Count, blockdata, false);
                        FWAppObj.FWHost.ReadBlocksCount = (int)blockdata.Count;
                        // Only when offline and in SST are the bytes also saved to the default
                        // EDID file.
                        if (CCPacket.IsOfflineMode && FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.SST)
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                        }
                        // Sends the validated 256 bytes to the engine as EDID data.
                        AppController.objEthExecEngine.WriteEDIDDPCD(true, blockdata);
                        // Verification runs only in SST; in MST no result toast is shown either
                        // way.
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.SST)
                        {
                            // Compares against RawDataEDID's values in the dictionary's
                            // enumeration order. Success needs the same count and the same bytes
                            // in the same order.
                            List<byte> Compare = DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                            bool check = blockdata.SequenceEqual(Compare);
                            if (check)
                            {
                                toastService.ShowSuccess("The File is Updated to the Tester");
                                // Triggers the same parent handler as the Read button, so the page
                                // shows the data just written.
                                OnButtonPressing.InvokeAsync();
                            }
                            else
                            {
                                toastService.ShowError("The Uploaded File have not written to the Tester ");

                            }
                        }
                    }
                    else
                    {
                        toastService.ShowError("Select the Proper EDID File");
                    }
                }
                else
                {
                    toastService.ShowError("Select the Proper EDID File");
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Bound to the offline DPCD checkbox. OfflineLoad decides whether SingleUpload treats the
        /// next file as DPCD or EDID, and where it saves it.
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
        /// Handles the offline upload control. The name must contain ".bin" or ".gpkt", compared
        /// case-sensitively. It must also contain "DPCD" when OfflineLoad is set, or "EDID"
        /// otherwise, ignoring case. Example: with OfflineLoad false, "myedid.bin" is accepted and
        /// "DPCD_1.bin" gets "The File is Invalid".
        /// </summary>
        private async Task SingleUpload(InputFileChangeEventArgs e)
        {
            try
            {
                List<byte> blockdata = new List<byte>();
                if (e.File.Name.Contains(".bin") || e.File.Name.Contains(".gpkt"))
                {
                    string CheckRole = ExerciserModal.OfflineLoad ? "DPCD" : "EDID";
                    if (e.File.Name.Contains(CheckRole, StringComparison.OrdinalIgnoreCase))
                    {
                        MemoryStream ms = new MemoryStream();
                        // Streams larger than 512000 bytes make the read throw. That exception
                        // ends in the empty catch, so no toast appears.
                        await e.File.OpenReadStream(maxAllowedSize: 512000).CopyToAsync(ms);
                        byte[] uploadedFile = ms.ToArray();
                        blockdata.AddRange(uploadedFile);
                        // The bytes are saved as uploaded, with no length or header check like the
                        // one EdidWriteToController applies.
                        if (ExerciserModal.OfflineLoad)
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultDPCDFile);
                        }
                        else
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                        }
                        toastService.ShowSuccess(CheckRole + " File is Loaded Successfuly");
                    }
                    else
                        toastService.ShowError("The File is Invalid");
                }
                else
                {
                    toastService.ShowError("Only bin and gpkt files are supported");
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Closes the HPD popup first, using the toggle in HidePopUPModal, and then reads the input
        /// text. The firmware call gets whole milliseconds (0–255) and one tenths digit (0–9) as
        /// two bytes. A return value above zero counts as success.
        /// </summary>
        public void SetHPDPulse()
        {
            try
            {
                int ret = -1;
                bool IsValidPulseInput = false;
                HidePopUPModal("");
                // An empty input sends a pulse with both times zero, but only when a device is
                // connected. With no device, IsValidPulseInput stays false, and the range error
                // toast is shown.
                if (BaseModel.hPDpulseLength == string.Empty)
                {
                    if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                    {
                        IsValidPulseInput = true;
                        ret = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPDPulseWidth, 0, 0);
                    }
                }
                else
                {
                    int TimeInMs = 0;
                    int TimeInUs = 0;
                    // Parsing goes through decimal, so text that is not a number, or is too large,
                    // throws into the catch. The catch shows the exception message.
                    decimal PulseLengthDeciamlMs = Convert.ToDecimal(BaseModel.hPDpulseLength);
                    if (PulseLengthDeciamlMs.ToString().Contains('.'))
                    {
                        // Splits the decimal's text at the point. Example: "12.5" gives 12 ms and
                        // 5, which is valid. "12.50" keeps its scale as "12.50" and gives 50,
                        // which fails the 0–9 check. "255.9" is the largest accepted value.
                        string[] MsUsValues = PulseLengthDeciamlMs.ToString().Split('.');
                        TimeInMs = Int32.Parse(MsUsValues[0]);
                        TimeInUs = Int32.Parse(MsUsValues[1]);
                        if (TimeInMs >= 0 && TimeInMs <= 255 && TimeInUs >= 0 && TimeInUs <= 9)
                        {
                            IsValidPulseInput = true;
                        }
                    }
                    else
                    {
                        // A whole-number value goes through this branch with the second byte left
                        // at 0. Example: "300" is rejected, "-1" is rejected, and "7" sends 7 and
                        // 0.
                        TimeInMs = (int)PulseLengthDeciamlMs;
                        if (TimeInMs >= 0 && TimeInMs <= 255)
                        {
                            IsValidPulseInput = true;
                        }
                    }
                    if (IsValidPulseInput)
                    {
                        // The range checks above keep both values inside a byte, so these casts do
                        // not wrap.
                        ret = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPDPulseWidth, (byte)TimeInMs, (byte)TimeInUs);
                    }
                }
                if (!IsValidPulseInput)
                {
                    toastService.ShowError("Please Verify the Delay Entered is within the range (Delay <= 259.9) ", "Attention Message");
                }
                else if (ret > 0)
                    toastService.ShowSuccess("HPD Pulse is Initiated");
                else
                    toastService.ShowError("HPD is not Initiated");
                // The input and the selection flag are reset after every attempt that does not
                // throw. When an exception is thrown, they keep their values.
                BaseModel.hPDpulseLength = string.Empty;
                BaseModel.isHPDPusleSelected = false;
            }
            catch (Exception ex)
            {
                toastService.ShowError(ex.Message.ToString() + " - Enter in terms numbers (Max 255.9)");
            }
        }

        /// <summary>
        /// Flips between default and custom DPCD read. Turning custom read on resets the start
        /// address to 0, the count to 1, and empties the raw DPCD data and both exerciser
        /// collections. Turning it off empties them too and reloads DPCDDefaultRawData from offset
        /// 0. Then the parent is asked to restore its view. Both paths end with
        /// ChangeExerciserState.
        /// </summary>
        public void DPCDSwitch()
        {
            try
            {
                FWAppObj.FWHost.isDPCDSelected = !FWAppObj.FWHost.isDPCDSelected;
                if (FWAppObj.FWHost.isDPCDSelected)
                {
                    FWAppObj.FWHost.DPCDStartAddress = 0;
                    FWAppObj.FWHost.DPCDTotalCountReq = 1;
                    DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                    ExerciserModal.dpcdRegList = new List<DPCDPldMainEle>();
                    ExerciserModal.dpcdRawdataModel = new Dictionary<uint, byte>();
                }
                else
                {
                    ExerciserModal.dpcdRegList = new List<DPCDPldMainEle>();
                    ExerciserModal.dpcdRawdataModel = new Dictionary<uint, byte>();
                    DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                    // Reloads the stored default DPCD bytes starting at offset 0, with their count
                    // as the length. This is different from the EDID write, which passes false as
                    // the last argument.
                    DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(0, (uint)ExerciserModal.DPCDDefaultRawData.Count, ExerciserModal.DPCDDefaultRawData, true);
                    RestoreDPCDData.InvokeAsync();
                }
                BaseModel.ChangeExerciserState();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Available only while custom read is selected; otherwise it shows an error toast.
        /// CustomAdressInfo is set to true whether the toggle opens or closes the popup. The
        /// address and count are reset to 0 and 1 only when it opens.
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
                        string title = "Address Information";
                        string message = "";
                        PopUpIcon icon = PopUpIcon.None;
                        string Value = "";
                        PopUpButtons Button = PopUpButtons.Click;
                        BaseModel.PopupValues = PopUpModal.GetPopUpValues(title, message, icon, Value, Button, true);
                        BaseModel.setPageDisable("page-disable");
                        disablePage.InvokeAsync();
                        FWAppObj.FWHost.DPCDStartAddress = 0;
                        FWAppObj.FWHost.DPCDTotalCountReq = 1;
                    }
                }
                else
                {
                    toastService.ShowError("Select Custoum Read Option to Enable this feature");
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The sequence numbers are fixed constants in source order. Blazor diffing relies on them
        /// staying the same for the same code location, so they must not be computed or reused
        /// elsewhere. The popup is emitted first, only while displayPopup is true. Its callbacks
        /// route back to HidePopUPModal, SetHPDPulse and the parent's ReadDPCD.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (BaseModel.displayPopup)
            {
                builder.OpenComponent<PopUp>(0);
                builder.AddComponentParameter(1, "PopUpValues", BaseModel.PopupValues);
                builder.AddComponentParameter(2, "HidePopUp", EventCallback.Factory.Create<string>(this, HidePopUPModal));
                // The factory also accepts a parameterless method, so SetHPDPulse ignores the
                // mouse event data.
                builder.AddComponentParameter(3, "SetHPDPulse", EventCallback.Factory.Create<MouseEventArgs>(this, SetHPDPulse));
                builder.AddComponentParameter(4, "ReadDPCD", EventCallback.Factory.Create<MouseEventArgs>(this, ReadDPCD));
                builder.CloseComponent();
            }

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "flex-center flex-spacebw");
            builder.AddAttribute(7, CssScope);

            // Sink / source toggle
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "flex-center flex-gap-toggle flex-margin-start");
            builder.AddAttribute(10, CssScope);
            builder.AddMarkupContent(11, "<label class b-ob75dzpu8i>SINK</label>");
            builder.OpenElement(12, "label");
            builder.AddAttribute(13, "class", "switcharea");
            builder.AddAttribute(14, CssScope);
            builder.OpenElement(15, "input");
            builder.AddAttribute(16, "type", "checkbox");
            builder.AddAttribute(17, "name", "sourceSink");
            builder.AddAttribute(18, "id", "SourceSink");
            // Shows DpLegacyMode, but clicks go to the parent's SrcSnkSwitch. The box only changes
            // when the parent updates the model and this component re-renders.
            builder.AddAttribute(19, "checked", ExerciserModal.DpLegacyMode);
            builder.AddAttribute(20, "onclick", SrcSnkSwitch);
            builder.AddAttribute(21, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(22, "<span class=\"sliderarea round\" b-ob75dzpu8i></span>");
            builder.CloseElement();
            builder.AddMarkupContent(24, "<label class b-ob75dzpu8i>SOURCE</label>");
            builder.CloseElement();

            // EDID / DPCD toggle
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "flex-center flex-gap-toggle flex-margin-start");
            builder.AddAttribute(28, CssScope);
            builder.AddMarkupContent(29, "<label b-ob75dzpu8i>EDID</label>");
            builder.OpenElement(30, "label");
            builder.AddAttribute(31, "class", "switcharea");
            builder.AddAttribute(32, CssScope);
            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "type", "checkbox");
            builder.AddAttribute(35, "name", "isSCDC");
            builder.AddAttribute(36, "id", "isSCDC");
            builder.AddAttribute(37, "checked", ExerciserModal.isDPCD);
            builder.AddAttribute(38, "onclick", isSCDCSwitch);
            builder.AddAttribute(39, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(40, "<span class=\"sliderarea round\" b-ob75dzpu8i></span>");
            builder.CloseElement();
            builder.AddMarkupContent(42, "<label b-ob75dzpu8i>DPCD</label>");
            builder.CloseElement();

            // Default / custom read toggle
            string readLabelClass = !ExerciserModal.isDPCD ? "disable-gray-color" : "";
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "flex-center flex-gap-toggle flex-margin-start");
            builder.AddAttribute(46, CssScope);
            builder.OpenElement(47, "label");
            builder.AddAttribute(48, "class", readLabelClass);
            builder.AddAttribute(49, CssScope);
            builder.AddContent(50, "Default Read");
            builder.CloseElement();
            builder.OpenElement(52, "label");
            builder.AddAttribute(53, "class", "switcharea");
            builder.AddAttribute(54, CssScope);
            builder.OpenElement(55, "input");
            builder.AddAttribute(56, "type", "checkbox");
            builder.AddAttribute(57, "name", "DPCDRead");
            builder.AddAttribute(58, "id", "DPCDRead");
            builder.AddAttribute(59, "checked", FWAppObj.FWHost.isDPCDSelected);
            // Clicking runs DPCDSwitch, which flips isDPCDSelected. That flag also drives this
            // checkbox's checked state and the Read button's disabled state.
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DPCDSwitch));
            builder.AddAttribute(61, "disabled", !ExerciserModal.isDPCD);
            builder.AddAttribute(62, CssScope);
            builder.CloseElement();
            builder.AddMarkupContent(63, "<span class=\"sliderarea round\" b-ob75dzpu8i></span>");
            builder.CloseElement();
            builder.OpenElement(65, "label");
            builder.AddAttribute(66, "class", readLabelClass);
            builder.AddAttribute(67, CssScope);
            builder.AddContent(68, "Custom Read");
            builder.CloseElement();
            builder.CloseElement();

            // Offline file upload
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, CssScope);
            // The DPCD/EDID choice and the upload control appear only in offline mode. Outside it,
            // only the empty wrapper div is emitted.
            if (CCPacket.IsOfflineMode)
            {
                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "flex-center flex-gapExerciser");
                builder.AddAttribute(73, CssScope);
                builder.OpenElement(74, "div");
                builder.AddAttribute(75, CssScope);
                builder.OpenElement(76, "input");
                builder.AddAttribute(77, "type", "checkbox");
                builder.AddAttribute(78, "checked", ExerciserModal.OfflineLoad);
                builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectDPCD));
                builder.AddAttribute(80, CssScope);
                builder.CloseElement();
                builder.AddMarkupContent(82, "<label b-ob75dzpu8i>DPCD</label>");
                builder.CloseElement();
                builder.OpenElement(84, "div");
                builder.AddAttribute(85, CssScope);
                builder.OpenComponent<InputFile>(86);
                builder.AddComponentParameter(87, "style", "width: 2%;height: 4vh;position: fixed;");
                builder.AddComponentParameter(88, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, SingleUpload));
                builder.CloseComponent();
                builder.AddMarkupContent(89, "<i class=\"fa fa-upload uploadstylefont\" b-ob75dzpu8i></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // Read / write buttons
            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "flex-center flex-gapExerciser");
            builder.AddAttribute(93, CssScope);
            builder.OpenElement(94, "button");
            // Read is disabled while custom read is selected. Write has no disabled condition.
            builder.AddAttribute(95, "disabled", FWAppObj.FWHost.isDPCDSelected);
            builder.AddAttribute(96, "class", "btn operation-read-write-btn");
            builder.AddAttribute(97, "onclick", OnButtonPressing);
            builder.AddAttribute(98, CssScope);
            builder.AddContent(99, "Read");
            builder.CloseElement();
            builder.OpenElement(101, "button");
            builder.AddAttribute(102, "class", "operation-read-write-btn");
            builder.AddAttribute(103, "onclick", OnSave);
            builder.AddAttribute(104, CssScope);
            builder.AddContent(105, "Write");
            builder.CloseElement();
            builder.CloseElement();

            // EDID file selection
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "flex-center flex-gapExerciser");
            builder.AddAttribute(109, CssScope);
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "dropdown");
            builder.AddAttribute(112, CssScope);
            builder.OpenElement(113, "button");
            // Clicking refreshes FileNames through GetEdidFilesName. The list items below come
            // from that refreshed list on the re-render that follows the handler.
            builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetEdidFilesName));
            builder.AddAttribute(115, "type", "button");
            builder.AddAttribute(116, "class", "btn btn-primary-own dropdown-toggle");
            builder.AddAttribute(117, "data-toggle", "dropdown");
            builder.AddAttribute(118, "aria-haspopup", "true");
            builder.AddAttribute(119, "aria-expanded", "false");
            // File selection is blocked in MST and while the DPCD side is selected.
            builder.AddAttribute(120, "disabled", FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.MST || ExerciserModal.isDPCD);
            builder.AddAttribute(121, CssScope);
            builder.AddContent(122, "Select Edid File");
            builder.CloseElement();
            builder.OpenElement(124, "ul");
            builder.AddAttribute(125, "class", "dropdown-menu");
            builder.AddAttribute(126, CssScope);
            builder.AddMarkupContent(127, "<li class=\"dropdown-header\" b-ob75dzpu8i>BIN Files</li>");
            // Two passes over the same list: the first emits the names containing ".bin", and the
            // second those containing ".xml". Each lambda captures its own loop variable, so every
            // item passes its own file name to AddEdidFile.
            foreach (string Fn in FileNames)
            {
                if (Fn.Contains(".bin"))
                {
                    builder.OpenElement(128, "li");
                    builder.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddEdidFile(Fn)));
                    builder.AddAttribute(130, CssScope);
                    builder.OpenElement(131, "a");
                    builder.AddAttribute(132, CssScope);
                    builder.AddContent(133, Fn);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.AddMarkupContent(134, "<li class=\"divider\" b-ob75dzpu8i></li>");
            builder.AddMarkupContent(135, "<li class=\"dropdown-header\" b-ob75dzpu8i>XML Files</li>");
            foreach (string Fn in FileNames)
            {
                if (Fn.Contains(".xml"))
                {
                    builder.OpenElement(136, "li");
                    builder.AddAttribute(137, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddEdidFile(Fn)));
                    builder.AddAttribute(138, CssScope);
                    builder.OpenElement(139, "a");
                    builder.AddAttribute(140, CssScope);
                    builder.AddContent(141, Fn);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Sub menu
            builder.OpenElement(143, "div");
            builder.AddAttribute(144, "class", "align-items-end");
            builder.AddAttribute(145, CssScope);
            builder.AddMarkupContent(146, "<button type=\"button\" class=\"btn btn-img-custom flex-center\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\" b-ob75dzpu8i><i class=\"fa fa-ellipsis-v\" style=\"font-size:20px; padding-right: 8px;\" b-ob75dzpu8i></i>Sub Menu</button>");
            builder.OpenElement(147, "ul");
            builder.AddAttribute(148, "class", "dropdown-menu");
            builder.AddAttribute(149, CssScope);
            builder.OpenElement(150, "li");
            // The HPD item is only grayed in offline mode or MST, and its click handler stays
            // attached. PopUpOnDpDataSave then does nothing unless the mode is SST.
            builder.AddAttribute(151, "class", CCPacket.IsOfflineMode || FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.MST ? "disable-gray-color" : "");
            builder.AddAttribute(152, CssScope);
            builder.OpenElement(153, "a");
            builder.AddAttribute(154, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PopUpOnDpDataSave));
            builder.AddAttribute(155, CssScope);
            builder.AddContent(156, "HPD Settings");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(157, "<li class=\"divider\" b-ob75dzpu8i></li>");
            builder.OpenElement(158, "li");
            builder.AddAttribute(159, "class");
            builder.AddAttribute(160, CssScope);
            builder.OpenElement(161, "a");
            // Opens the address popup through SetAddressDetails. That method shows an error toast
            // unless custom read is selected.
            builder.AddAttribute(162, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetAddressDetails));
            builder.AddAttribute(163, CssScope);
            builder.AddContent(164, "Custoum Address Info ");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(165, "<li class=\"divider\" b-ob75dzpu8i></li>");
            builder.OpenElement(166, "li");
            builder.AddAttribute(167, CssScope);
            builder.OpenElement(168, "a");
            // Save goes straight to the parent's OnFileSave handler.
            builder.AddAttribute(169, "onclick", OnFileSave);
            builder.AddAttribute(170, CssScope);
            builder.AddContent(171, "Save");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
