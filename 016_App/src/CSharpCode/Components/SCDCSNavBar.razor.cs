/*
 * Blazor navigation-bar code-behind that loads EDID and SCDCS files, edits the video
 * identification codes (VICs) of the sink's EDID, and triggers HPD pulses on the connected tester.
 * EDID files found in the app-data EDID_FILES folder are read as raw binary or as hex text from
 * XML, checked for size and header in EdidWriteToController, then written through AppController.
 * VIC editing reads the sink's raw EDID into GetEdidData, which SetVic1,
 * SetDetailedTimingDescriptors and CalculateCheckSum all change in place before SetVIC writes it
 * back. GetVIC must run before SetVIC, because SetVIC accepts only VICs found in the CompVicData
 * snapshot that GetVIC stores. Popup state and page disabling are shared through BaseModal and the
 * cascading disablePage callback.
 */
using AppFrameWork;
using DPDecoder.Models;
using LanriNex;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Brivatra.Helper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System.Reflection;
using System.Xml;
using static Brivatra.Helper.CommonHelper;

namespace SideBandApp.Components
{
    public partial class SCDCSNavBar : ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SCDCSModel DPCDModel { get; set; }
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        public string[] filePaths { get; set; } = new string[] { };

        [Inject] IToastService toastService { get; set; }
        [Inject] SpinnerService _spinnerService { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ConnectionModal ConModal { get; set; }
        [Inject] CCPacket CCPacket { get; set; }
        [Inject] AnalyzerModal AnalyzerModal { get; set; }
        public int prog;
        public string showHide { get; set; } = "display:none";
        /// <summary>
        /// Initial column class depends on which host mode flag is set, checked in order source,
        /// sink, cable; for example, with only the sink flag set it is "col-6". showHideUpload
        /// later overwrites this value.
        /// </summary>
        public string colSize { get; set; } = FWAppObj.FWHost.IsHdmiSrcEnabled ? "col-7" : FWAppObj.FWHost.IsHdmiSinkEnabled ? "col-6" : FWAppObj.FWHost.IsHdmiCableEnabled ? "col-9" : "col-6";
        /// <summary>
        /// Narrow companion column: "col-1" when the cable flag is set, otherwise "col-2".
        /// </summary>
        public string colSize1
        {
            get;
            set;
        } = FWAppObj.FWHost.IsHdmiCableEnabled ? "col-1" : "col-2";
        /// <summary>
        /// Working copy of the sink EDID bytes. GetVIC and SetVIC refill it from the sink's raw
        /// EDID, and the VIC and timing edits change it in place before it is written back.
        /// </summary>
        private List<byte> GetEdidData = new List<byte>();
        public List<string> FileNames = new List<string>();
        private string selectedFile;
        public static int m_CEA_ByteOffset;
        private PopUpModal PopupValues;
        /// <summary>
        /// Supplied by an ancestor component; invoking it tells the parent that the page-disable
        /// state in BaseModel has changed.
        /// </summary>
        [CascadingParameter] public EventCallback disablePage { get; set; }
        /// <summary>
        /// Set to true once an EDID has passed validation and been sent to the controller.
        /// </summary>
        private bool fileUploaded = false;
        [Parameter]
        public EventCallback<string> OnSearch { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnButtonPressing { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> isSCDCSwitch { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnSave { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnFileSave { get; set; }
        [Parameter] public List<SCDCSpldMainEle> dpcdRegList { get; set; }
        public string search { get; set; }
        public bool Checkpadsize { get; set; }
        /// <summary>
        /// Rebuilds FileNames from the EDID_FILES folder, creating the folder first if needed. Any
        /// exception leaves the list as far as it was filled.
        /// </summary>
        private void GetEdidFilesName()
        {
            try
            {
                FileNames.Clear();
                string[] allowedExtensions = new string[] { ".bin", ".xml" };
                // DirectoryInfo reads the folder only when GetFiles is called, so creating the
                // directory after building this object still lets the query succeed.
                DirectoryInfo di = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                // The extension is lowercased before matching, so ".BIN" and ".Xml" also pass.
                // Sorting by extension puts every .bin file ahead of every .xml file.
                FileInfo[] files = (from file in di.GetFiles()
                                    where (allowedExtensions.Any((a) => { return file.Extension.ToLower().EndsWith(a); }))
                                    orderby file.Extension ascending
                                    select file).ToArray();
                foreach (var item in files)
                {
                    FileNames.Add(item.Name);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the EDID file whose name exactly equals FileName and passes its bytes to
        /// EdidWriteToController. Nothing happens if no file matches, and any read or parse error
        /// is caught here.
        /// </summary>
        private void AddEdidFile(string FileName)
        {
            try
            {
                string[] allowedExtensions = new string[] { ".bin", ".xml" };
                DirectoryInfo di = new DirectoryInfo(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                if (!Directory.Exists(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES"))
                {
                    Directory.CreateDirectory(FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES");
                }
                FileInfo[] files = (from file in di.GetFiles()
                                    where (allowedExtensions.Any((a) => { return file.Extension.ToLower().EndsWith(a); }))
                                    orderby file.Extension ascending
                                    select file).ToArray();
                foreach (var item in files)
                {
                    // Only the first file whose name matches is processed; both branches break
                    // after writing.
                    if (item.Name == FileName)
                    {
                        List<byte> blockdata = new List<byte>();
                        // The branch is chosen with a substring test on the name, and ".bin" is
                        // tested before ".xml".
                        if (FileName.Contains(".bin"))
                        {
                            blockdata.Clear();
                            using (FileStream fs = File.OpenRead(item.FullName!))
                            {

                                using (BinaryReader reader = new BinaryReader(fs))
                                {
                                    //Till End of the file
                                    while (reader.BaseStream.Position != reader.BaseStream.Length)
                                    {
                                        blockdata.Add(reader.ReadByte());

                                    }

                                }
                            }
                            // Size and header checks happen inside EdidWriteToController, not
                            // here.
                            EdidWriteToController(FileName, blockdata);
                            break;
                        }
                        else if (FileName.Contains(".xml"))
                        {
                            blockdata.Clear();
                            string str = "";
                            {
                                XmlDocument xDoc = new XmlDocument();
                                // A null resolver stops XmlDocument from fetching external
                                // resources while loading the file.
                                xDoc.XmlResolver = null;
                                xDoc.Load(item.FullName!);
                                string xmlcontents = xDoc.InnerXml;
                                XmlElement? root = xDoc.DocumentElement;
                                // Only DATA elements directly under the root are visited. The
                                // number of their child nodes sets how many BLOCKn tag names are
                                // looked up.
                                XmlNodeList blocknodes = root.SelectNodes("DATA");
                                foreach (XmlNode node in blocknodes)
                                {
                                    for (int block = 0; block < node.ChildNodes.Count; block++)
                                    {
                                        // The BLOCKn lookup searches the whole document, and the
                                        // trimmed text of each element's first child is appended
                                        // to one hex string.
                                        XmlNodeList blockdatalist = xDoc.GetElementsByTagName("BLOCK" + block.ToString());
                                        for (int blocklistcount = 0; blocklistcount <= blockdatalist.Count - 1; blocklistcount++)
                                        {
                                            if (blockdatalist[blocklistcount].ChildNodes.Count > 0)
                                            {
                                                str += blockdatalist[blocklistcount].ChildNodes.Item(0).InnerText.Trim();
                                            }
                                        }
                                    }
                                }
                                // Each pair of hex characters becomes one byte; for example,
                                // "00FF" gives 0x00 and 0xFF. A string of odd length makes
                                // Substring throw, and the catch ends the load without writing.
                                for (int i = 0; i < str.Length; i += 2)
                                {
                                    string hsub = str.Substring(i, 2);
                                    int ind = Convert.ToInt32(hsub, 16);
                                    blockdata.Add(Convert.ToByte(ind));

                                }
                                EdidWriteToController(FileName, blockdata);
                                break;

                            }

                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts only a 256-byte image whose first eight bytes are the fixed EDID header 00 FF FF
        /// FF FF FF FF 00. Anything else only raises an error toast. In offline mode the image is
        /// also saved as the default EDID file, and success is confirmed by reading the data back.
        /// </summary>
        private void EdidWriteToController(string FileName, List<byte> blockdata)
        {
            // 256 bytes is the base EDID block plus one 128-byte extension, so files of 128 or 384
            // bytes are rejected here.
            if (blockdata.Count == 256)
            {
                if (blockdata[0] == 0 && blockdata[1] == 0xFF && blockdata[2] == 0xFF && blockdata[3] == 0xFF && blockdata[4] == 0xFF && blockdata[5] == 0xFF && blockdata[6] == 0xFF && blockdata[7] == 0x00)
                {
                    FWAppObj.FWHost.CurrEdidFileName = FileName;

                    //Reset the store data values based on the file selection - Only in Offline Mode
                    if (CCPacket.IsOfflineMode && FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.OfflineMode)
                    {
                        // The default EDID file is replaced only when both offline flags agree.
                        CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                    }

                    // The controller write happens in every mode once validation has passed.
                    AppController.objEthExecEngine.WriteEDID(false, blockdata, true);
                    fileUploaded = true;
                    // Records the byte count of the written image, which is always 256 on this
                    // path.
                    FWAppObj.FWHost.ReadBlocksCount = blockdata.Count;

                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.OfflineMode)
                    {
                        // Both register sets are read, once with the shared flag and once with its
                        // negation, so that the sink raw EDID is refreshed before the comparison.
                        AppController.RegisterRead(SCDCSModel.boolvalue, false);
                        AppController.RegisterRead(!SCDCSModel.boolvalue, false);

                        // The written bytes count as confirmed only if the refreshed raw EDID
                        // equals the source image byte for byte and in order. On a match the
                        // parent is notified through OnButtonPressing.
                        List<byte> writtenData = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                        bool isWritten = blockdata.SequenceEqual(writtenData);
                        if (isWritten)
                        {
                            toastService.ShowSuccess("The File is Updated to the Tester", "");
                            OnButtonPressing.InvokeAsync();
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
        /// <summary>
        /// forceLoad is true, so the Exerciser page is loaded as a full browser reload rather than
        /// a client-side route change.
        /// </summary>
        public void OnSwitch()
        {
            try
            {
                NavigationManager.NavigateTo("/Exerciser", true);

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Toggles the flag that SingleUpload reads to decide whether an upload is an SCDCS file or
        /// an EDID file.
        /// </summary>
        private void SelectSCDCS()
        {
            try
            {
                ExerciserModal.OfflineLoad = !ExerciserModal.OfflineLoad;

            }
            catch (Exception)
            {
            }
        }

        //Handle the Upload EDID Event
        private async Task SingleUpload(InputFileChangeEventArgs e)
        {
            // Three gates apply in order: the name must contain ".bin" or ".gpkt"
            // (case-sensitive), it must contain the role word (case-insensitive), and the stream
            // must not exceed 512000 bytes. For example, "my_scdcs.bin" passes when OfflineLoad is
            // true but is rejected when it is false.
            try
            {
                List<byte> blockdata = new List<byte>();
                if (e.File.Name.Contains(".bin") || e.File.Name.Contains(".gpkt"))
                {
                    string CheckRole = ExerciserModal.OfflineLoad ? "SCDCS" : "EDID";
                    if (e.File.Name.Contains(CheckRole, StringComparison.OrdinalIgnoreCase))
                    {
                        var ms = new MemoryStream();
                        // OpenReadStream throws when the file is larger than the given limit; the
                        // catch below then ends the upload with no message.
                        await e.File.OpenReadStream(512000).CopyToAsync(ms);
                        var buffer = ms.ToArray();
                        blockdata.AddRange(buffer);
                        // The uploaded bytes are saved without any size or header check, to the
                        // default SCDCS file or the default EDID file according to OfflineLoad.
                        if (ExerciserModal.OfflineLoad)
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultSCDCSFile);
                        }
                        else
                        {
                            CommonHelper.CreateNewFile(blockdata, FWAppObj.FWHost.DefaultEDIDFile);
                        }
                        toastService.ShowSuccess(CheckRole + " File is Loaded Successfuly", "");
                    }
                    else
                    {
                        toastService.ShowError("The File is Invalid", "");
                    }
                }
                else
                {
                    toastService.ShowError("Only bin and gpkt files are supported", "");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles the VIC popup. Only when this opens it does the code build the popup contents,
        /// disable the page and notify the parent; closing just flips the flag.
        /// </summary>
        public void PopUpOnDpDataSave(System.EventArgs sender)
        {
            try
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                if (BaseModel.displayPopup)
                {
                    PopupValues = (PopUpModal.GetPopUpValues("Get/Set Video Identification Code", "", PopUpIcon.None, "",PopUpButtons.Click, true));
                    BaseModel.setPageDisable("page-disable");
                    disablePage.InvokeAsync();
                }


            }
            catch (Exception) { }
        }

        /// <summary>
        /// Remembers whether any combo-box entry has already been reported as selected. It is set
        /// in MatchTheComboBoxVal and is not reset in this component.
        /// </summary>
        private bool ComBoxSelectedMatch;

        /// <summary>
        /// Decides whether a combo-box entry is marked selected. Key 0 never is. Before any match,
        /// the first nonzero key is accepted; after that, only a key equal to
        /// CheckModeSelectedValue is. For example, with keys 1, 2, 3 and selected value 2, keys 1
        /// and 2 return true and key 3 returns false.
        /// </summary>
        public bool MatchTheComboBoxVal(KeyValuePair<int, string> eachDictVal)
        {
            bool Result = false;
            try
            {

                if (eachDictVal.Key != 0)
                {
                    switch (eachDictVal.Key)
                    {
                        // The pattern guard accepts the selected value, or any key while no match
                        // has been recorded yet.
                        case var value when value == BaseModel.CheckModeSelectedValue || !ComBoxSelectedMatch:
                            ComBoxSelectedMatch = true;
                            Result = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// Closes or opens the popup by toggling it, clears the page-disable class and notifies the
        /// parent. The button name is not used.
        /// </summary>
        public void SaveFile(string buttonName)
        {
            try
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                BaseModel.setPageDisable(null);
                disablePage.InvokeAsync();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the comma-separated list of supported VICs from the sink's current raw EDID and
        /// stores it twice: VicData is the editable copy, and CompVicData is the reference that
        /// SetVIC checks entries against.
        /// </summary>
        private void GetVIC()
        {
            try
            {
                BaseModel.setPageDisable(null);
                BaseModel.VicData = "";
                GetEdidData = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                byte[] newData = CommonHelper.GetSupportedVic(GetEdidData).ToArray();
                // A separator " ," is added after every value except the last; for example, VICs
                // 16, 4 and 3 give "16 ,4 ,3".
                for (int i = 0; i < newData.Count(); i++)
                {
                    if (i == newData.Count() - 1)
                        BaseModel.VicData += newData[i].ToString();
                    else
                        BaseModel.VicData += newData[i].ToString() + " ,";
                }
                BaseModel.CompVicData = BaseModel.VicData;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Applies the VICs entered in VicData to the EDID. Entries may be separated by commas or
        /// newlines. Every entry must appear in CompVicData from the last GetVIC call; otherwise
        /// nothing is written. After a successful edit, an HPD pulse is started so the sink EDID is
        /// re-read.
        /// </summary>
        private void SetVIC()
        {
            try
            {
                BaseModel.setPageDisable(null);

                GetEdidData = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                string Vic_Set = BaseModel.VicData;
                string Comp_Vic = BaseModel.CompVicData;

                string fname = "";
                byte iValue = 0; ;
                List<byte> iData = null;
                int m_CEA_ByteOffset = 0;

                int DataBlockStartIndex = 0;

                // An empty entry skips the whole method, leaving VicData and GetEdidData as they
                // were.
                if (!string.IsNullOrEmpty(BaseModel.VicData))
                {
                    // Newlines become commas so that both separators split the same way.
                    Vic_Set = Vic_Set.Replace('\n', ',');
                    Comp_Vic = Comp_Vic.Replace('\n', ',');

                    string[] split = Vic_Set.Split(",");
                    string[] split2 = Comp_Vic.Split(",");



                    // Whitespace is removed from every entry, so " 16 " matches the "16" stored by
                    // GetVIC.
                    for (int i = 0; i < split.Length; i++)
                        split[i] = RemoveSpace(split[i]);
                    for (int i = 0; i < split2.Length; i++)
                        split2[i] = RemoveSpace(split2[i]);

                    // Every entered value must appear in the supported list; the check stops at
                    // the first one that is missing. Duplicates and order are not checked. An
                    // empty entry, for example from a trailing comma, fails unless the supported
                    // list also has one.
                    bool containsAllComponentsOfset1 = true;
                    foreach (string component in split)
                    {
                        bool componentFound = split2.Contains(component);
                        if (!componentFound)
                        {
                            containsAllComponentsOfset1 = false;
                            break;
                        }
                    }
                    iData = new List<byte>();
                    // Values are parsed as base 10. A value above 255 or a non-number makes
                    // Convert.ToByte throw, and the catch skips the rest, including the clearing
                    // of VicData.
                    if (containsAllComponentsOfset1)
                    {
                        split.ToList().ForEach(i =>
                        {
                            iData.Add(Convert.ToByte(i, 10));
                        });

                        // The order of the entries is kept: it becomes the new order of the video
                        // data block, and the first entry selects the timing written into the base
                        // block.
                        SetVIC(iData.ToArray());
                        // A 250 ms pause lets the EDID write settle before the HPD pulse is
                        // started with the zero arguments used for the default duration.
                        CommonHelper.Sleep(250);
                        int hpdanhType = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetHPDoNHDMITimeDuration(HDMiHPdStates.START, 0, 0);
                        if (hpdanhType > 0)
                        {
                            toastService.ShowSuccess("HPD Pulse is initiated with default 100ms duration", "");
                        }
                        else
                        {
                            toastService.ShowError("HPD Pulse is not initiated", "");
                        }

                    }
                    else
                    {
                        // On rejection, the popup toggle is flipped and the page re-enabled before
                        // the error is shown and logged.
                        BaseModel.displayPopup = !BaseModel.displayPopup;
                        BaseModel.setPageDisable(null);
                        toastService.ShowError("The VIC's Entered is not Supported . Recheck the VIC value is present in supported VIC's", "VIC Settings");
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "The VIC's Entered is not Supported . Recheck the VIC value is present in supported VIC's");
                    }
                    // On both paths the working EDID and the entry text are cleared, so the next
                    // SetVIC needs a fresh GetVIC.
                    GetEdidData.Clear();
                    BaseModel.VicData = "";
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Rewrites the first CTA video data block, then replaces the first detailed timing
        /// descriptor (offset 54) with the timing of the first VIC. The device is written and
        /// re-read only when SetVic1 reports success. An empty array makes First() throw, which the
        /// catch turns into a false result.
        /// </summary>
        private bool SetVIC(byte[] byteArray)
        {
            bool IsVICSet = false;
            try
            {
                IsVICSet = SetVic1(byteArray);
                // The descriptor is built and placed into GetEdidData even when SetVic1 returned
                // false; in that case it is simply not written to the device.
                List<byte> DTDByteValues = GetDTDInformation(byteArray.First());
                SetDetailedTimingDescriptors(DTDByteValues, 54);

                // Both register sets are read back after the write, which refreshes the sink raw
                // EDID that GetVIC reads next.
                if (IsVICSet)
                {
                    AppController.objEthExecEngine.WriteEDID(false, GetEdidData, true);
                    AppController.RegisterRead(SCDCSModel.boolvalue, false);
                    AppController.RegisterRead(!SCDCSModel.boolvalue, false);
                    OnButtonPressing.InvokeAsync();
                }
            }
            catch (Exception)
            {
            }
            return IsVICSet;
        }

        /// <summary>
        /// Copies 18 descriptor bytes into GetEdidData starting at StartIndex, then refreshes the
        /// checksum. A list shorter than 18 throws on indexing, and the error is logged.
        /// </summary>
        public void SetDetailedTimingDescriptors(List<byte> DTDByteValues, int StartIndex = 54)
        {
            try
            {
                // 18 is the fixed size of an EDID detailed timing descriptor; with the default
                // start, bytes 54 to 71 are replaced.
                for (int i = 0; i < 18; i++)
                {
                    GetEdidData[StartIndex++] = DTDByteValues[i];
                }
                //Calculate CheckSum
                CalculateCheckSum(0);
            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                                        (MethodBase.GetCurrentMethod().Name) + ex.ToString());
            }
        }


        /// <summary>
        /// The first byte of the block at BlockStartIndex is read as an extension tag. When it is
        /// 0x02, the CTA block is validated against a copy of the data. The checksum helper is then
        /// called from index 0 in every case.
        /// </summary>
        public void CalculateCheckSum(int BlockStartIndex)
        {
            try
            {
                // Called with index 0, this reads the first header byte of the base block, which
                // is 0x00 in any image that passed validation, so the CTA validation is not
                // reached.
                int MAXCEA_EXT_FLAG = GetEdidData[BlockStartIndex];
                if (MAXCEA_EXT_FLAG == 0x02)
                {
                    //Validate the CEA Block and Refresh the Bit Gloabl Local Structures
                    CEABlockValidationClass.ValidateCEABlockData(BlockStartIndex, GetEdidData.ToArray());
                }
                // The index passed is 0 whatever BlockStartIndex was.
                CommonHelper.CalculateCheckSum(GetEdidData, 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get the 18 Byte DTD Information based on the VIC Number
        /// </summary>
        /// <param name="VICNumber">VIC Number</param>
        /// <returns></returns>
        private List<byte> GetDTDInformation(int VICNumber)
        {
            // The descriptor is looked up in the CTA_DTD format list, which is loaded fresh on
            // each call.
            VIDEO_FORMAT_STRUCTURE selVideoFormat = VIDEO_FORMAT_STRUCTURE.CTA_DTD;
            List<byte> DTDInformation = new List<byte>();
            try
            {
                VideoFormatEngine videoFormatEngine = new VideoFormatEngine();
                videoFormatEngine.SetVideoFormatLists();
                int selIndex = 0;
                // The VIC is mapped to a list index: below 64 it is VIC − 1, otherwise VIC − 29.
                // For example, VIC 16 gives index 15 and VIC 93 gives index 64.
                if (VICNumber < 64)
                {
                    selIndex = VICNumber - 1;
                }
                else
                {
                    selIndex = VICNumber - 29;
                }

                VideoFormatDetails tempVideoFormat = videoFormatEngine.GetVideoFormatDetails(selIndex, selVideoFormat);

                // The clock is divided by 10000 and truncated; for example, 148500000 gives 14850,
                // stored low byte first as 0x02, 0x3A.
                int pixelClockValVal = (int)(tempVideoFormat.PIXEL_CLOCK / 10000.0);
                int hActiveVal = tempVideoFormat.H_ACTIVE_PIXELS;
                // Blanking is total minus active; for example, 2200 − 1920 = 280 horizontal
                // pixels.
                int hBlankingVal = tempVideoFormat.H_TOTAL_PIXELS - tempVideoFormat.H_ACTIVE_PIXELS;
                int vActiveVal = (int)tempVideoFormat.V_ACTIVE.LowLimit;
                // The lower limits of the vertical ranges are used for both active lines and total
                // lines.
                int vBlankingVal = (int)(tempVideoFormat.V_TOTAL.LowLimit - tempVideoFormat.V_ACTIVE.LowLimit);
                int hSyncOffsetVal = tempVideoFormat.VID_TO_HS_CLOCKS;
                int hSyncPulseWidthVal = tempVideoFormat.HS_LEN_CLOCKS;
                // The vertical sync offset is the blanking minus the sync-to-video distance; for
                // example, 45 − 36 gives 9.
                int vSyncOffsetVal = vBlankingVal - tempVideoFormat.VS_TO_VID;
                int vSyncPulseWidthVal = tempVideoFormat.VS_LEN;
                int hSizeVal = 0;
                int vSizeVal = 0;
                // The physical size written depends on the aspect ratio; unlisted ratios fall back
                // to the same values as 4:3.
                switch (tempVideoFormat.CEA_Code.AspectRatio)
                {
                    case ASPECTRATIO._16_9_AR:
                        hSizeVal = 800;
                        vSizeVal = 450;
                        break;
                    case ASPECTRATIO._256_135_AR:
                        hSizeVal = 800;
                        vSizeVal = 422;
                        break;

                    case ASPECTRATIO._4_3_AR:
                        hSizeVal = 600;
                        vSizeVal = 450;
                        break;
                    case ASPECTRATIO._64_27_AR:
                        hSizeVal = 800;
                        vSizeVal = 337;
                        break;
                    default:
                        hSizeVal = 600;
                        vSizeVal = 450;
                        break;
                }
                byte hBorderVal = 0x00, vBorderVal = 0x00;


                // 0x0C sets bits 3 and 2 of the flag group. The polarity tests may add 0x02 and
                // 0x01. All four bits shift left by one into the feature byte.
                byte flags_2_1 = 0x0C;
                byte flags_7_6 = 0x00;

                //Interlace of the Video Format
                if (tempVideoFormat.Format.Contains('i'))
                    flags_7_6 = 0x01;

                if (tempVideoFormat.VS_POLARITY != POLARITY.Negetive)
                {
                    flags_2_1 |= 0x02; //Vsync Value Update
                }

                if (tempVideoFormat.HS_POLARITY != POLARITY.Negetive)
                {
                    flags_2_1 |= 0x01; //Hsync Value Update
                }

                byte Feature_Support = 0x00;
                // Only bit 0 of the interlace flag reaches bit 7. For example, a progressive
                // format with both polarities not negative gives flags 0x0F and a feature byte of
                // 0x1E.
                Feature_Support = (byte)(Feature_Support | (flags_7_6 << 7));
                Feature_Support = (byte)(Feature_Support | (flags_2_1 << 1));
                byte hActiveHiValue = (byte)(hActiveVal >> 8);
                byte hBlankingHiValue = (byte)(hBlankingVal >> 8);
                // The high nibbles of active and blanking share one byte; for example, 1920
                // (0x780) and 280 (0x118) give 0x71.
                byte hActBlankVal = (byte)(((hActiveHiValue) << 4) | (hBlankingHiValue));
                byte vActiveHiValue = (byte)(vActiveVal >> 8);
                byte vBlankingHiValue = (byte)(vBlankingVal >> 8);
                byte vActBlankVal = (byte)((vActiveHiValue << 4) | (vBlankingHiValue));
                byte hSyncOffsetHiBits = 0x00;
                // Bits 9–8 of the four sync values are packed two bits each, from bits 7–6 down to
                // bits 1–0, in the order h-offset, h-width, v-offset, v-width.
                hSyncOffsetHiBits = (byte)(hSyncOffsetHiBits | (((hSyncOffsetVal >> 8) & 0x3) << 6));
                hSyncOffsetHiBits = (byte)(hSyncOffsetHiBits | (((hSyncPulseWidthVal >> 8) & 0x3) << 4));
                hSyncOffsetHiBits = (byte)(hSyncOffsetHiBits | (((vSyncOffsetVal >> 8) & 0x3) << 2));
                hSyncOffsetHiBits = (byte)(hSyncOffsetHiBits | ((vSyncPulseWidthVal >> 8) & 0x3));

                // Appended in descriptor order: clock (2 bytes), horizontal active, blanking and
                // high nibbles, vertical active, blanking and high nibbles, sync bytes, size,
                // borders, flags.
                DTDInformation.Add((byte)((pixelClockValVal) & (0xFF)));
                DTDInformation.Add((byte)(pixelClockValVal >> 8));
                DTDInformation.Add((byte)((hActiveVal) & (0xFF)));
                DTDInformation.Add((byte)((hBlankingVal) & (0xFF)));
                DTDInformation.Add((byte)(hActBlankVal));
                DTDInformation.Add((byte)(vActiveVal & 0xFF));
                DTDInformation.Add((byte)(vBlankingVal & 0xFF));
                DTDInformation.Add((byte)(vActBlankVal));
                DTDInformation.Add((byte)((hSyncOffsetVal) & (0xFF)));
                DTDInformation.Add((byte)(hSyncPulseWidthVal & 0xFF));
                // The vertical sync offset goes into the high nibble and the width into the low
                // nibble, and the cast keeps only the low 8 bits of the result.
                DTDInformation.Add((byte)(((vSyncOffsetVal << 4) | vSyncPulseWidthVal)));
                DTDInformation.Add((byte)hSyncOffsetHiBits);
                DTDInformation.Add((byte)(hSizeVal));
                DTDInformation.Add((byte)(vSizeVal));
                // The size high nibbles share one byte; for 16:9, 800 (0x320) and 450 (0x1C2) give
                // 0x31, after low bytes 0x20 and 0xC2.
                DTDInformation.Add((byte)(((hSizeVal >> 8) << 4) | (vSizeVal >> 8)));
                DTDInformation.Add((byte)(hBorderVal));
                DTDInformation.Add((byte)(vBorderVal));
                DTDInformation.Add((byte)(Feature_Support));
            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                                        (MethodBase.GetCurrentMethod().Name) + ex.ToString());
            }
            return DTDInformation;
        }

        /// <summary>
        /// Splitting with a null separator splits on whitespace; dropping empty parts and joining
        /// them removes all whitespace, so " 1 6 " becomes "16".
        /// </summary>
        private string RemoveSpace(string strdata)
        {
            strdata = string.Join("", strdata.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
            return strdata;
        }

        /// <summary>
        /// Replaces the VIC list of the first video data block in the first CTA extension with
        /// revision 3. The bytes after it shift to fit and the DTD offset byte is adjusted. It
        /// returns true when no extension, no matching extension or no video block is found. It
        /// returns false when a zero-length data block is reached first, or on an exception.
        /// </summary>
        private bool SetVic1(byte[] VICNumberArray)
        {
            bool ret = true;
            try
            {
                // Byte 126 of the base block holds the number of extension blocks that follow.
                int extBlkCnt = GetEdidData[126];

                if (extBlkCnt >= 1)
                {
                    int BlockStartIndex = 128;
                    for (int extension_block_num = 0; extension_block_num < extBlkCnt; extension_block_num++)
                    {
                        // Extension n starts at (n + 1) × 128: 128 for the first, 256 for the
                        // second.
                        BlockStartIndex = (extension_block_num + 1) * 128;
                        int BlockStartIndex_Old = BlockStartIndex;

                        int m_CEA_ExtensionMajorRev = GetEdidData[BlockStartIndex];
                        int m_CEA_DTD_ByteOffset = GetEdidData[BlockStartIndex + 2];

                        // Only blocks tagged 0x02 with revision 0x03 are edited; other extensions
                        // are skipped.
                        if (m_CEA_ExtensionMajorRev == 0x02)
                        {
                            int NoOfVicsToFill = VICNumberArray.Length;
                            int m_CEA_ExtensionMinorRev = GetEdidData[BlockStartIndex + 1];
                            if (m_CEA_ExtensionMinorRev == 0x03)
                            {
                                // Skips the four header bytes. The byte at block offset 2 bounds
                                // the data-block walk relative to this point.
                                BlockStartIndex += 4;
                                int LastPossibleBlockToCheck = BlockStartIndex + m_CEA_DTD_ByteOffset;

                                // Each header byte gives the block type in bits 7–5 and the
                                // payload length in bits 4–0; the walk jumps over payload + 1
                                // bytes until a video block (tag 2) appears.
                                while (BlockStartIndex <= LastPossibleBlockToCheck)
                                {
                                    int BlockTag = (GetEdidData[BlockStartIndex] & 0xE0) >> 5;
                                    int NoOfBytesFilled = (GetEdidData[BlockStartIndex] & 0x1F) + 1;
                                    if (BlockTag == 0x02)
                                    {
                                        //Video Data Block
                                        byte[] TempStore = new byte[GetEdidData.Count];
                                        // For example, header 0x44 is a video block (tag 2) with 4
                                        // VIC bytes.
                                        int VideoBlockLen = GetEdidData[BlockStartIndex] & 0x1F;
                                        List<byte> AfterVideoBlockData = new List<byte>();

                                        // Everything after the old video block, to the end of the
                                        // image, is saved for shifting.
                                        AfterVideoBlockData.AddRange(GetEdidData.GetRange((BlockStartIndex + VideoBlockLen + 1),
                                            GetEdidData.Count - (BlockStartIndex + VideoBlockLen + 1)));
                                        // The final byte of the image is dropped from the saved
                                        // tail.
                                        AfterVideoBlockData.RemoveAt(AfterVideoBlockData.Count - 1);

                                        // The new image has the same length as the old one; bytes
                                        // before the block are copied unchanged.
                                        for (int j1 = 0; j1 < BlockStartIndex; j1++)
                                        {
                                            TempStore[j1] = GetEdidData[j1];
                                        }

                                        //Update the New Data to the Array
                                        TempStore[BlockStartIndex] = (byte)((GetEdidData[BlockStartIndex] & 0xE0) | (VICNumberArray.Length));
                                        for (int j3 = 0; j3 < VICNumberArray.Length; j3++)
                                        {
                                            TempStore[BlockStartIndex + j3 + 1] = VICNumberArray[j3];
                                        }

                                        // The tail starts right after the new VICs. When the list
                                        // grows, tail bytes that would fall past the end are cut
                                        // off. When it shrinks, the bytes left at the end stay
                                        // zero from the new array.
                                        for (int j4 = 0; j4 < AfterVideoBlockData.Count; j4++)
                                        {
                                            if ((BlockStartIndex + VICNumberArray.Length + 1 + j4) < TempStore.Length)
                                                TempStore[BlockStartIndex + VICNumberArray.Length + 1 + j4] = AfterVideoBlockData[j4];
                                        }

                                        // The working list is replaced in place with the rebuilt
                                        // image.
                                        GetEdidData.Clear();
                                        GetEdidData.AddRange(TempStore);

                                        //Check if the NoOfVicsToFill is > or < old length
                                        //If it is greater, need to increase the offset Value by the difference
                                        //If it is lesser, need to decrease the offset value by the difference
                                        if (NoOfVicsToFill > VideoBlockLen)
                                        {
                                            // The DTD offset moves by the size change; for
                                            // example, going from 4 VICs to 2 lowers it by 2, and
                                            // going from 4 to 6 raises it by 2.
                                            GetEdidData[(extension_block_num + 1) * 128 + 2] = (byte)((m_CEA_DTD_ByteOffset) + (NoOfVicsToFill - VideoBlockLen));
                                        }
                                        else if (NoOfVicsToFill < VideoBlockLen)
                                        {
                                            GetEdidData[(extension_block_num + 1) * 128 + 2] = (byte)((m_CEA_DTD_ByteOffset) - (VideoBlockLen - NoOfVicsToFill));
                                        }

                                        //Refresh controls after Data Updated
                                        CommonHelper.RefreshControls(GetEdidData, (BlockStartIndex_Old % 127));

                                        // Only the first video block of the first matching
                                        // extension is changed before returning.
                                        BlockStartIndex += VideoBlockLen + 1;
                                        return ret;
                                    }
                                    else
                                    {
                                        // A data block with zero payload length ends the walk with
                                        // false instead of looping on the same byte.
                                        NoOfBytesFilled = (GetEdidData[BlockStartIndex] & 0x1F) + 1;
                                        if (NoOfBytesFilled == 1)
                                        {
                                            return false;
                                        }
                                        BlockStartIndex += NoOfBytesFilled;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                                        (MethodBase.GetCurrentMethod().Name) + ex.ToString());
                ret = false;
            }


            // Also reached after all extensions have been scanned with no edit.
            return ret;
        }

        //this value is "display: block" or "display: none"
        public void showHideUpload()
        {
            try
            {
                // The initial value "display:none" has no space, so it never equals "display:
                // block"; the first call therefore shows the upload area with "col-7".
                if (showHide == "display: block")
                {
                    showHide = "display: none";
                    colSize = "col-9";
                }
                else
                {
                    showHide = "display: block";
                    colSize = "col-7";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records the chosen file name and toggles the upload area. The bytes read come from the
        /// file named before this selection, because FilePathConfig.FileName is updated only after
        /// the read.
        /// </summary>
        public void multiSelectedFile(ChangeEventArgs e)
        {
            try
            {
                selectedFile = e.Value.ToString();
                List<byte> blockdata = new List<byte>();
                // A missing file makes OpenRead throw, and the catch skips the name update and the
                // toggle.
                using (FileStream fs = File.OpenRead(FilePathConfig.Trace_File_Folder + "\\" + FilePathConfig.FileName))
                {

                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        //Till End of the file
                        while (reader.BaseStream.Position != reader.BaseStream.Length)
                        {
                            blockdata.Add(reader.ReadByte());

                        }

                    }
                }
                FilePathConfig.FileName = selectedFile;
                showHideUpload();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as SaveFile: toggle the popup, clear page disabling and notify the parent;
        /// the button name is not used.
        /// </summary>
        public void HidePopUPModal(string buttonName)
        {
            try
            {
                BaseModel.displayPopup = !BaseModel.displayPopup;
                BaseModel.setPageDisable(null);
                disablePage.InvokeAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts an HPD pulse from the text in hPDpulseLength. An empty text asks for the default
        /// pulse, but only when a device is connected. Otherwise the value must be whole seconds
        /// from 0 to 255 with at most one decimal digit.
        /// </summary>
        public void SetHPDPulse()
        {
            try
            {
                int ret = -1;
                bool IsChecked = false;
                // The popup is toggled before validation, so it closes even when the input is
                // rejected.
                HidePopUPModal("");
                // With an empty text and no device connected, IsChecked stays false and the range
                // error below is shown.
                if (BaseModel.hPDpulseLength == string.Empty)
                {

                    if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                    {
                        IsChecked = true;
                        ret = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetHPDoNHDMITimeDuration(HDMiHPdStates.START, 0, 0);
                    }
                        
                }
                else
                {
                    int SecVal = 0;
                    int MSecVal = 0;
                    // Non-numeric text makes Convert.ToDecimal throw; the catch shows the parse
                    // message and leaves the text and flag as they were.
                    Decimal pulseLength = Convert.ToDecimal(BaseModel.hPDpulseLength);
                    // The decimal's text is split at the point: for example, "2.5" gives 2 s and
                    // 5, and "2.25" gives 25, which is rejected because only 0 to 9 is allowed. A
                    // decimal keeps its scale, so "2.0" becomes 2 and 0.
                    if (pulseLength.ToString().Contains('.'))
                    {
                        string[] TimeArray = pulseLength.ToString().Split('.');
                        SecVal = int.Parse(TimeArray[0]);
                        MSecVal = int.Parse(TimeArray[1]);
                        if ((SecVal >= 0 && SecVal <= 255) && (MSecVal >= 0 && MSecVal <= 9))
                            IsChecked = true;
                    }
                    else
                    {
                        // Whole numbers are truncated to an int; for example, "300" fails the 0 to
                        // 255 check and "-1" fails the lower bound.
                        SecVal = (int)pulseLength;

                        if (SecVal >= 0 && SecVal <= 255)
                            IsChecked = true;
                    }
                    if (IsChecked)
                        ret = AppController.objEthExecEngine._dataHandleObj.FwAPI.SetHPDoNHDMITimeDuration(HDMiHPdStates.START, (byte)SecVal, (byte)MSecVal);
                }

                // The range message takes priority; a positive return value from the controller
                // call means the pulse was started.
                if (!IsChecked)
                {
                    toastService.ShowError("Please Verify the Delay Entered is within the range (Delay <= 255.9) ", "Attention Message");
                }
                else if (ret > 0)
                {
                    toastService.ShowSuccess("HPD Pulse is Initiated", "");
                }
                else
                {
                    toastService.ShowError("HPD is not Initiated", "");
                }
                // The input and the selection flag are cleared after every attempt that did not
                // throw.
                BaseModel.hPDpulseLength = string.Empty;
                BaseModel.isHPDPusleSelected = false;
            }
            catch (Exception ex)
            {
                // Any exception, including parse failures and controller errors, is reported with
                // its own message plus the input hint.
                toastService.ShowError(ex.Message.ToString() + " - Enter in terms numbers (Max 255.9)","");
            }
        }
    }
}
