/*
 * Handles the analyzer toolbar of a Blazor page: it loads saved captures from disk, starts and
 * stops live capture, and clears the decoded tables. A loaded file is either a trace archive,
 * which is unzipped into temp folders to find its metadata JSON, CC packet file (.gpkt) and nested
 * channel-data archive, or a raw .gpkt file. Its bytes go to the port A line streamer for HDMI or
 * PD/DP decoding, and then the page is force-reloaded. Behaviour branches on the protocol held in
 * shared static host settings, which the code also writes (operation mode, page mode, file name,
 * timestamp). The component subscribes to the analyzer modal's change event in OnInitialized and
 * must unsubscribe in Dispose.
 */
using HDMIProtocolDecode;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Exerciser;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection.PortableExecutable;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace SideBandApp.Components
{
    public partial class AnalyzerControls
    {
        [Inject] private IWebHostEnvironment env { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        /// <summary>
        /// Used by ClearData to redraw the chart; BaseModel below injects the same type and is the
        /// one the other methods use.
        /// </summary>
        [Inject] private BaseModal BaseModal { get; set; }
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        /// <summary>
        /// Carries the one-shot isDefaultAPIPassed flag read in OnInitialized and the CallApexChart
        /// trigger used after PD loads and captures.
        /// </summary>
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Its TesterMode string must contain "Exerciser" for the PD start-up sequence in
        /// OnInitialized to run.
        /// </summary>
        [Inject] private SideBandApp.Models.Connection.ConnectionModal ConModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }
        [Parameter]
        public bool showViewControlDiv { get; set; } = false;
        [Parameter]
        public EventCallback<string> OnClick { get; set; }
        [Parameter]
        public EventCallback startPolling { get; set; }

        [Parameter]
        public EventCallback<bool> setOfflineMode { get; set; }

        [Parameter]
        public EventCallback<bool> loadingIcon { get; set; }

        [Parameter]
        public EventCallback updatePacketCount { get; set; }

        [Parameter]
        public EventCallback<bool> showTableHeader { get; set; }

        [Parameter]
        public EventCallback DMADatafrmBE { get; set; }

        [Parameter]
		public EventCallback<MouseEventArgs> DPAux { get; set; }

		[Parameter]
		public EventCallback<ChangeEventArgs> LiveDataUpdate { get; set; }

		/// <summary>
		/// Plain property, not a component parameter, so a parent cannot set it through markup.
		/// </summary>
		public bool updateTableHeader { get; set; } = false;
        [Parameter]
        public EventCallback<bool> ClearCapture { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> AttachDetachSwitch { get; set; }

        /// <summary>
        /// Static, so the value is shared by every instance of this component rather than held per
        /// page.
        /// </summary>
        public static int OnSelectValue { get; set; }
        public static int OnOptionValue { get; set; }

        public List<String> FileNames = new List<string>();
        public string startAndStopTooltipText { get; set; } = "Start Test Execution";

        /// <summary>
        /// singleSelectedFile reads only index 0; with the default empty array that read throws and
        /// the catch leaves the selection unchanged.
        /// </summary>
        public string[] filePaths { get; set; } = new string[] { };

        /// <summary>
        /// Inline CSS style for the upload panel. The initial value has no space after the colon,
        /// so the first showHideUpload call does not match "display: block" and switches the panel
        /// to "display: block".
        /// </summary>
        public string showHide { get; set; } = "display:none";

        /// <summary>
        /// Page address captured at initialization; both load paths navigate back to it with
        /// forceLoad so the page rebuilds from the newly decoded data.
        /// </summary>
        private string Url = "";
        private TreeTable treeTable;
        public string selectedFile;

        private bool ComBoxSelectedMatch;
        
        private IReadOnlyList<IBrowserFile> selectedFiles;

        /// <summary>
        /// Subscribes to execution changes and, in PD exerciser mode, runs a one-shot start-up
        /// sequence guarded by isDefaultAPIPassed.
        /// </summary>
        protected override void OnInitialized()
        {
            try
            {
                Url = NavigationManager.Uri.ToString();
                // Every subscription here must be matched by the removal in Dispose, otherwise the
                // modal keeps calling ExecutionChange on a discarded component.
                AnalyzerModal.OnChange += ExecutionChange;
                // All three conditions must hold: PD protocol, the default-API flag set, and an
                // exerciser tester mode.
                if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD && BaseModel.isDefaultAPIPassed && ConModal.TesterMode.Contains("Exerciser"))
                {
                    // When the exerciser is not a PD source, operation mode 0 is written to the
                    // host settings first and then SrcsinkChange is called, so the engine call
                    // follows the new mode value.
                    if (!ExerciserModal.isPDSource)
                    {
                        AppFrameWork.FWAppObj.FWHost.OperationModeSelect = AppFrameWork.OperationModeSelection.Operation_Mode_0;
                        Brivatra.AppController.AppController.objEthExecEngine.SrcsinkChange();
                    }
                    // Flips attach state; for example true becomes false, and that false value
                    // sends the Detach control command just below.
                    ExerciserModal.AttachDetach = !ExerciserModal.AttachDetach;
                    if (!ExerciserModal.AttachDetach)
                    {
                        AppFrameWork.FWAppObj.FWHost.CtrlCommand = AppFrameWork.ControlCommand.Detach;
                        Brivatra.AppController.AppController.objEthExecEngine.ControlState();
                    }
                    // Clearing the flag keeps this sequence from running again on later
                    // initializations until something sets it back to true.
                    BaseModel.isDefaultAPIPassed = false;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads one trace archive: saves it to a working file, reads the metadata to set page and
        /// operation mode, feeds the raw bytes to the protocol decoder and reloads the page.
        /// </summary>
        private async Task LoadTraceFile(InputFileChangeEventArgs e)
        {
			try
			{
				bool ErrorStatus = false;

				// Uses Contains, not an extension check, so any name that includes the trace
				// extension anywhere passes.
				if (e.File.Name.Contains(".grltrace"))
				{
					string MetaDataFile = String.Empty;
					string RawDataFile = String.Empty;

					// GetMultipleFiles throws when more than 10 files are chosen; the outer catch
					// then ends the load with no message.
					selectedFiles = e.GetMultipleFiles(10);

					// Only a single-file selection is processed; any other count skips decoding
					// and the reload.
					if (selectedFiles.Count == 1)
					{
						// Points the shared file-name setting at a fixed relative working file,
						// which is deleted first so the new upload replaces the previous one.
						AppFrameWork.FilePathConfig.FileName = "TestingFile.grltrace";
						if (File.Exists(AppFrameWork.FilePathConfig.FileName))
						{
							File.Delete(AppFrameWork.FilePathConfig.FileName);
						}

						foreach (var file in selectedFiles)
						{
							// Passing file.Size as the maximum lifts the browser-file default size
							// limit, so large traces can be read without the stream throwing.
							Stream stream = file.OpenReadStream(file.Size);
							var path = AppFrameWork.FilePathConfig.FileName;
							FileStream fs = File.Create(path);
							await stream.CopyToAsync(fs);
							stream.Close();
							fs.Close();
						}

						// Unzips the working file into the Temp1 folder and returns the paths of
						// the metadata JSON and the .gpkt raw file, or leaves them empty when
						// absent.
						UpdateMetaDataFilePath(ref MetaDataFile, ref RawDataFile);

						/****    ------------------        Indentifying Test Mode & Test Role  ------------------          ****/
						if (MetaDataFile != String.Empty)
						{
							string fileData = File.ReadAllText(MetaDataFile);

							//deserialize JSON directly from a file

							Brivatra.Helper.PacketCapture jsonData = JsonConvert.DeserializeObject<Brivatra.Helper.PacketCapture>(fileData);
							if (jsonData != null)
							{
								// The trace's recorded technology must equal the active protocol;
								// on a mismatch an error toast is shown and ErrorStatus blocks
								// decoding, though the page still reloads below.
								if ((jsonData.SelectedTechnology == (int)AppFrameWork.FWAppObj.FWHost.ProtocolName))
								{
									// Only version 1 metadata sets the page and role; other
									// versions leave the current modes as they are and still go on
									// to decoding.
									if (jsonData.TraceFileVersion == 1)
									{
										// Tester role picks the operation mode: source gives mode
										// 0, sink mode 1, DRP mode 2; any other role leaves the
										// mode unchanged.
										if (jsonData.TesterMode == (int)AppFrameWork.AppMode.Exerciser)
										{
											AppFrameWork.FWAppObj.FWHost.AppModePage = AppFrameWork.AppModePage.Exerciser;
											if (jsonData.TesterRole == (int)AppFrameWork.DataDecodeRole.SourceMode)
											{
												AppFrameWork.FWAppObj.FWHost.OperationModeSelect = AppFrameWork.OperationModeSelection.Operation_Mode_0;
											}
											else if (jsonData.TesterRole == (int)AppFrameWork.DataDecodeRole.SinkMode)
											{
												AppFrameWork.FWAppObj.FWHost.OperationModeSelect = AppFrameWork.OperationModeSelection.Operation_Mode_1;
											}
											else if (jsonData.TesterRole == (int)AppFrameWork.DataDecodeRole.DRPMode)
											{
												AppFrameWork.FWAppObj.FWHost.OperationModeSelect = AppFrameWork.OperationModeSelection.Operation_Mode_2;
											}
										}
										else if (jsonData.TesterMode == (int)AppFrameWork.AppMode.RawDataCapture)
										{
											AppFrameWork.FWAppObj.FWHost.AppModePage = AppFrameWork.AppModePage.RawData;
										}
									}
								}
								else
								{
									ErrorStatus = true;
									toastService.ShowError("Select The Respective Module File", "");
									// Blocks the current thread for one second after the toast is
									// queued, before the page reload that follows.
									System.Threading.Thread.Sleep(1000);
								}
							}
						}
						/****    ------------------        Indentifying Test Mode & Test Role  ------------------          ****/

						if (!ErrorStatus)
						{
							byte[] RawDataBytes = null;
							// For non-PD protocols with a .gpkt in the archive this reads that
							// file directly; otherwise it falls back to the nested extraction done
							// by GetFileNamePD. It stays null if nothing was found.
							RawDataBytes = AssignRawDataBytes(e, RawDataFile, AppFrameWork.FilePathConfig.FileName, RawDataBytes);

							if (RawDataBytes != null)
							{
								// HDMI path clears the HDMI raw data, DMA buffer, message details
								// and raw data before loading the new bytes, so the decode sees
								// only this file, then decodes from the streamer's raw data list.
								if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
								{

									EthernetRead.DataHandle.Instance.RawDataMod.ClearHdmiRawData();
									Brivatra.AppController.AppController.dMAStream.decodeDma.ResetDatabuffer();
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetMessageDetails();
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetRawData();
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.UpdateRawBytesToRawDataList(RawDataBytes);

									Brivatra.AppController.AppController.dMAStream.decodeDma.Decodepkts(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.m_RawDataList);
								}
								else if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode)
								{
									// PD and both DP modes decode through the CC line decoder; the
									// message list gathers assertion messages first, then decoded
									// messages.
									List<SelvaDex.PDMessage> MsgList = null;

									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetMessageDetails();
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetRawData();
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.UpdateRawBytesToRawDataList(RawDataBytes);
									Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.DecodeCClineData();

									MsgList = new List<SelvaDex.PDMessage>();
									MsgList.AddRange(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_AssertionMsgs);
									MsgList.AddRange(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_MsgList);
								}
							}
						}
						// Reloads even when ErrorStatus is set, so a rejected file still refreshes
						// the page.
						NavigationManager.NavigateTo(Url, true);
					}
				}
				else
				{
					ErrorStatus = true;
					toastService.ShowError("Only .grltrace File is supported", "");
				}
			}
			catch (Exception) { }
		}

        /// <summary>
        /// Returns raw bytes for decoding. For non-PD protocols with a .gpkt path it reads that
        /// file whole. Otherwise it extracts the working trace again, reads its CC packet file,
        /// reloads channel data for the chart and deletes the temp folder. If no source is found,
        /// the incoming value is returned unchanged.
        /// </summary>
        private byte[] AssignRawDataBytes(InputFileChangeEventArgs e, string RawDataFile, string PDTrace, byte[] RawDataBytes)
        {
            if (RawDataFile != String.Empty && AppFrameWork.FWAppObj.FWHost.ProtocolName != AppFrameWork.ProtocolName.PD)
            {
                RawDataBytes = File.ReadAllBytes(RawDataFile);
            }
            else
            {
                string CCPacket = string.Empty;
                string ChannelDataPath = String.Empty;
                string FilePath = String.Empty;
                GetFileNamePD(e, ref CCPacket, ref ChannelDataPath, ref FilePath, PDTrace);

                if (CCPacket != String.Empty)
                {
                    if (System.IO.File.Exists(CCPacket))
                    {
                        // Reads byte by byte until the stream position reaches its length, which
                        // yields the full file contents in order.
                        BinaryReader br1 = new BinaryReader(new FileStream(CCPacket, FileMode.Open, FileAccess.Read));
                        List<byte> PortAdata1 = new List<byte>();

                        while (br1.BaseStream.Position < br1.BaseStream.Length)
                        {
                            PortAdata1.Add(br1.ReadByte());
                        }
                        br1.Close();

                        RawDataBytes = PortAdata1.ToArray();
                    }
                }

                if (ChannelDataPath != String.Empty)
                {
                    if (System.IO.File.Exists(ChannelDataPath))
                    {
                        // Reloads the nested channel-data trace, blocks 2.5 seconds, then triggers
                        // the chart redraw.
                        Brivatra.AppController.AppController.c2SnifferNew.ReloadSavedTrace(ChannelDataPath);
                        System.Threading.Thread.Sleep(2500);
                        BaseModel.CallApexChart();
                    }
                }

                if (FilePath != String.Empty)
                {
                    if (Directory.Exists(FilePath))
                    {
                        // Deletes the Temp extraction folder reported by GetFileNamePD once its
                        // files have been read, so extracted copies do not pile up between loads.
                        Directory.Delete(FilePath, true);
                    }
                }
            }

            return RawDataBytes;
        }

        /// <summary>
        /// Recreates an empty Temp1 folder, unzips the working trace into it, and selects files by
        /// extension. Only top-level files are scanned, the match is case-sensitive, and when
        /// several files share an extension the last one enumerated wins.
        /// </summary>
        private static void UpdateMetaDataFilePath(ref string MetaDataFile, ref string RawDataFile)
        {
            // Temp1 is kept apart from the Temp folder that GetFileNamePD uses, so both
            // extractions of the same archive can exist at once.
            string TargPath = AppFrameWork.FWAppObj.FWHost.PD_Capture_Folder + "\\Temp1";

            if (Directory.Exists(TargPath))
            {
                Directory.Delete(TargPath, true);
            }

            Directory.CreateDirectory(TargPath);

            if (File.Exists(AppFrameWork.FilePathConfig.FileName))
            {
                using (ZipArchive archive = ZipFile.Open(AppFrameWork.FilePathConfig.FileName, ZipArchiveMode.Read))
                {
                    archive.ExtractToDirectory(TargPath);
                }
                if (Directory.Exists(TargPath))
                {
                    DirectoryInfo d = new DirectoryInfo(TargPath);
                    FileInfo[] Files = d.GetFiles().ToArray();
                    foreach (FileInfo file in Files)
                    {
                        switch (Path.GetExtension(file.ToString()))
                        {
                            case ".json":
                                MetaDataFile = file.FullName;
                                break;
                            case ".gpkt":
                                RawDataFile = file.FullName;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a single file chosen for the active protocol, decodes it the same way as
        /// LoadTraceFile and reloads the page. Unlike LoadTraceFile it does not read metadata or
        /// change page and operation modes.
        /// </summary>
        private async Task SingleUpload(InputFileChangeEventArgs e)
        {
            try
            {
                // Accepted pairs: HDMI and both DP modes need a .gpkt name, PD needs a
                // trace-archive name; any other pair shows the toast at the end.
                if (((AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI) && (e.File.Name.Contains(".gpkt"))) || ((AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD) && (e.File.Name.Contains(".grltrace"))) || ((AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode) && (e.File.Name.Contains(".gpkt"))) || ((AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode) && (e.File.Name.Contains(".gpkt"))))
                {
                    // Module token that the file name must also contain; for example, under DP
                    // legacy mode "cap_DP_Legacy_1.gpkt" passes, while "cap_1.gpkt" fails with the
                    // invalid-module toast.
                    string FileModule = AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode ? "DP_Alt_Mode" : AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode ? "DP_Legacy" : AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD ? "PD" : "HDMI";
                    if (e.File.Name.Contains(FileModule))
                    {
                        // Starts as a one-byte array, not null, and stays that way in the PD
                        // branch if the archive holds no CC packet file.
                        byte[] RawDataBytes = new byte[1];
                        if (AppFrameWork.FWAppObj.FWHost.ProtocolName != AppFrameWork.ProtocolName.PD)
                        {
                            // Non-PD files are raw packet data, copied whole into memory.
                            MemoryStream ms = new MemoryStream();
                            await e.File.OpenReadStream(e.File.Size).CopyToAsync(ms);
                            RawDataBytes = ms.ToArray();
                        }
                        else
                        {
                            string CCPacket = string.Empty;
                            string ChannelDataPath = String.Empty;
                            string FilePath = String.Empty;
                            // PD writes the upload to a relative path in the current directory
                            // without updating the shared file-name setting.
                            string TracePath = "TestingFile.grltrace";
                            using (Stream stream = e.File.OpenReadStream(e.File.Size))
                            using (FileStream fs = File.Create(TracePath))
                            {
                                await stream.CopyToAsync(fs);
                            }
                            // The trace path has no directory part, so GetFileNamePD searches the
                            // current working directory for it.
                            GetFileNamePD(e, ref CCPacket, ref ChannelDataPath, ref FilePath, TracePath);

                            if (CCPacket != String.Empty)
                            {
                                if (System.IO.File.Exists(CCPacket))
                                {
                                    BinaryReader br1 = new BinaryReader(new FileStream(CCPacket, FileMode.Open, FileAccess.Read));
                                    List<byte> PortAdata1 = new List<byte>();

                                    while (br1.BaseStream.Position < br1.BaseStream.Length)
                                    {
                                        PortAdata1.Add(br1.ReadByte());
                                    }
                                    br1.Close();

                                    RawDataBytes = PortAdata1.ToArray();
                                }
                            }

                            if (ChannelDataPath != String.Empty)
                            {
                                if (System.IO.File.Exists(ChannelDataPath))
                                {
                                    Brivatra.AppController.AppController.c2SnifferNew.ReloadSavedTrace(ChannelDataPath);
                                    System.Threading.Thread.Sleep(2500);
                                    BaseModel.CallApexChart();
                                }
                            }

                            if (FilePath != String.Empty)
                            {
                                if (Directory.Exists(FilePath))
                                {
                                    Directory.Delete(FilePath, true);
                                }
                            }
                        }

                        // Same HDMI reset-then-decode order as in LoadTraceFile.
                        if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
                        {
                            EthernetRead.DataHandle.Instance.RawDataMod.ClearHdmiRawData();
                            Brivatra.AppController.AppController.dMAStream.decodeDma.ResetDatabuffer();
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetMessageDetails();
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetRawData();
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.UpdateRawBytesToRawDataList(RawDataBytes);

                            Brivatra.AppController.AppController.dMAStream.decodeDma.Decodepkts(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.m_RawDataList);
                        }
                        else if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode)
                        {
                            List<SelvaDex.PDMessage> MsgList = null;

                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetMessageDetails();
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetRawData();
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.UpdateRawBytesToRawDataList(RawDataBytes);
                            Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.DecodeCClineData();

                            MsgList = new List<SelvaDex.PDMessage>();
                            MsgList.AddRange(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_AssertionMsgs);
                            MsgList.AddRange(Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_MsgList);
                        }
                        // Reload runs only after a successful module-name check.
                        NavigationManager.NavigateTo(Url, true);
                    }
                    else
                    {
                        toastService.ShowError($"Selected File is InValid on {AppFrameWork.FWAppObj.FWHost.ProtocolName} Module", "File Load");
                    }
                }
                else
                {
                    toastService.ShowError(AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD ? "Please Select .grltrace File" : "Please Select.gpkt File ", "File Load");
                }
            }
            catch (Exception) { }
        }

        

        /// <summary>
        /// Finds the named trace archive in its folder, unzips it into Temp, and returns the CC
        /// packet path, the nested channel-data archive path and the Temp folder. It also records
        /// offline channels from the nested archive. Outputs stay empty if the file is not found or
        /// any step throws.
        /// </summary>
        private void GetFileNamePD(InputFileChangeEventArgs e, ref string CCPacketFile, ref string ChannelDataFile, ref string TempFolderPath, string TraceFileLocation = "")
        {
            try
            {
                string FilePath = String.Empty;
                string[] allowedExtensions = {
                ".grltrace"
                };

                // Removes the file name from the path to get its folder; every occurrence of that
                // name text is removed, and a bare name leaves an empty string.
                var path = TraceFileLocation.Replace(Path.GetFileName(TraceFileLocation), "");
                if (path == String.Empty)
                {
                    path = Directory.GetCurrentDirectory();
                }
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                // Keeps only files whose lowercased extension ends with the trace extension;
                // ordering by extension does not reorder them, since they all share it.
                FileInfo[] files = dirInfo.GetFiles()
                           .Where(file => allowedExtensions
                           .Any(file.Extension.ToLower().EndsWith))
                           .OrderBy(file => file.Extension)
                           .ToArray();

                foreach (FileInfo file in files)
                {
                    // Case-sensitive exact name match against the requested trace file.
                    if (Path.GetFileName(TraceFileLocation) == file.Name)
                    {
                        FilePath = file.FullName; //.grltrace

                        string Extension = Path.GetExtension(FilePath);

                        if (Extension == ".grltrace")
                        {
                            // Temp is wiped and recreated on each call, so earlier extractions are
                            // lost.
                            string TargPath = AppFrameWork.FWAppObj.FWHost.PD_Capture_Folder + "\\Temp";

                            if (Directory.Exists(TargPath))
                            {
                                Directory.Delete(TargPath, true);
                            }

                            Directory.CreateDirectory(TargPath);
                            if (File.Exists(FilePath))
                            {
                                using (ZipArchive archive = ZipFile.Open(FilePath, ZipArchiveMode.Read))
                                {
                                    archive.ExtractToDirectory(TargPath);
                                }
                                if (Directory.Exists(TargPath))
                                {
                                    DirectoryInfo d = new DirectoryInfo(TargPath);
                                    FileInfo[] Files = d.GetFiles().ToArray();
                                    foreach (FileInfo file1 in Files)
                                    {
                                        string Extension1 = Path.GetExtension(file1.ToString());
                                        // A .gpkt entry is the CC packet data; a nested trace
                                        // entry is the channel-data archive, which is itself
                                        // unzipped to list channels.
                                        if (Extension1 == ".gpkt")
                                        {
                                            CCPacketFile = file1.FullName;
                                        }
                                        else if (Extension1 == ".grltrace")
                                        {
                                            ChannelDataFile = file1.FullName;
											string ChannelDataPath = TargPath + "\\ChannelDataTemp";
                                            if (Directory.Exists(ChannelDataPath))
                                            {
                                                Directory.Delete(ChannelDataPath, true);
                                            }

                                            Directory.CreateDirectory(ChannelDataPath);

                                            if (File.Exists(ChannelDataFile))
                                            {
                                                using (ZipArchive archive = ZipFile.Open(ChannelDataFile, ZipArchiveMode.Read))
                                                {
                                                    archive.ExtractToDirectory(ChannelDataPath);
                                                }

                                                if (Directory.Exists(ChannelDataPath))
                                                {
                                                    // Channel sample files end in "_DS.bin", and their
                                                    // leading number names the channel.
                                                    string[] listlar = Directory.GetFiles(ChannelDataPath, "*_DS.bin");
                                                    // Replaced with a new list for each nested archive,
                                                    // so only the last one processed sets the available
                                                    // channels.
                                                    AnalyzerModal.ChannelAvailableOffline = new List<AppFrameWork.LSADCChannel>();

                                                    foreach (string listlarBin in listlar)
                                                    {
                                                        int FileNumLsa = -1;
                                                        string FileName = Path.GetFileName(listlarBin);
                                                        // Parses the text before the first underscore; for
                                                        // example "3_DS.bin" yields 3, while "A_DS.bin"
                                                        // fails and is skipped.
                                                        bool isParsed = Int32.TryParse(Path.GetFileName(listlarBin).Split('_')[0], out FileNumLsa);
                                                        if (isParsed)
                                                        {
                                                            // Any parsed integer is cast to the channel enum
                                                            // without a range check.
                                                            AnalyzerModal.ChannelAvailableOffline.Add((AppFrameWork.LSADCChannel)FileNumLsa);
                                                        }
                                                    }

                                                    // Only the channel listing is needed, so the
                                                    // extracted channel files are deleted right after it
                                                    // is built.
                                                    if (Directory.Exists(ChannelDataPath))
                                                    {
                                                        Directory.Delete(ChannelDataPath, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Reported to the caller, which deletes this folder after
                                    // reading the CC packet file.
                                    TempFolderPath = TargPath;
                                }



                                
                            }

                        }
                    }
                }




            }
            catch (Exception) { }
        }

        /// <summary>
        /// HDMI-only save that generates the DDC CSV; TestName is passed by ref starting empty.
        /// </summary>
        private void OnFileSave()
        {
            try
            {
                string TestName = "";
                if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
                {
                    Brivatra.AppController.AppController.dMAStream.decodeDma.GenerateCSVDDC(ref TestName, true);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Handler for the analyzer modal's change event. The toggle is not awaited, so it runs up
        /// to its first await and the re-render is queued through InvokeAsync, which runs it on the
        /// renderer's context even when the event is raised from another thread.
        /// </summary>
        public void ExecutionChange()
        {
            try
            {
                startAndStopTestExectuion();
                InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removes the handler added in OnInitialized.
        /// </summary>
        public void Dispose()
        {
            try
            {
                AnalyzerModal.OnChange -= ExecutionChange;
            }
            catch (Exception) { }
        }


        public void showViewControls()
        {
            // Changes a parameter value locally; Blazor replaces it with the parent's value the
            // next time the parent passes parameters.
            showViewControlDiv = !showViewControlDiv;
        }

        /// <summary>
        /// Resets backend buffers and both packet tables. For PD it also resets the plot and flags
        /// an apex state change before asking the chart to redraw.
        /// </summary>
        private void ClearData()
        {
            try
            {
                Brivatra.AppController.AppController.ResetBufferData();
                CCPacket.tableDataPD.Clear();
                CCPacket.tableData.Clear();
                if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD)
                {
                    //graph reset api
                    apexPLotModel.Reset();
                    AnalyzerModal.isApexStateChangeReq = true;
                    BaseModal.CallApexChart();
                }
                loadingIcon.InvokeAsync(false);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Toggles live capture. Starting resets the packet index, clears the capture, builds a
        /// timestamped stream name and starts the protocol-specific capture, then tells the parent
        /// to poll. Stopping halts the streamer or capture and disables polling.
        /// </summary>
        public async Task startAndStopTestExectuion()
        {
            try
            {
                _spinnerService.Show();
                // Awaits a 3 ms delay, so the method yields to its caller here before any state is
                // toggled.
                await Task.Delay(0003);
				// Offline mode is cleared on both start and stop.
				Brivatra.AppController.AppController.SetOfflineMode(false);
				// The flag is flipped before the branch, so the branch follows the new state:
				// false becomes true and starts capture.
				AnalyzerModal.isExecutionStarted = !AnalyzerModal.isExecutionStarted;
                if (AnalyzerModal.isExecutionStarted)
                {
                    Brivatra.AppController.AppController.packetStartIndex = 0;
                    // Live runs point the shared file-name setting away from any loaded trace.
                    AppFrameWork.FilePathConfig.FileName = "DEB1.txt";
                    CCPacket.LiveModeRunningStatus = true;
                    ResetPacketCount();
                    startAndStopTooltipText = "Stop Test Execution";
                    ClearCapture.InvokeAsync(true);

                    //File Name Timestamp
                    string ServiceStackTimeStamp = (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode) ? "DP_Alt_Mode_" : (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode) ? "DP_Legacy_" : AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD ? "PD_" : AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI ? "HDMI_" : "_";

                    AppFrameWork.FWAppObj.FWHost.StreamerTimestamp = ServiceStackTimeStamp +  Brivatra.Helper.CommonHelper.GetTimestampDetails();
                    
                    if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
                    {
                        Brivatra.AppController.AppController.ConfigureData();
                    }

                    loadingIcon.InvokeAsync(true);
                    if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD)
                    {
                        //graph reset api
                        apexPLotModel.Reset();
                        // PD resets the plot before starting capture, then asks the chart to
                        // redraw.
                        Brivatra.AppController.AppController.StartCapture();
                        BaseModel.CallApexChart();
                    }
                    loadingIcon.InvokeAsync(true);
                    if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode)
                    {
                        Brivatra.AppController.AppController.StartCaptureDP();
                    }
                    loadingIcon.InvokeAsync(true);
                    // Parent callbacks are started without awaiting, in this order: polling,
                    // offline off, table header shown, DMA data, loading icon off.
                    startPolling.InvokeAsync();
                    setOfflineMode.InvokeAsync(false);
                    showTableHeader.InvokeAsync(true);
                    DMADatafrmBE.InvokeAsync(true);
                    loadingIcon.InvokeAsync(false);
                }
                else
                {
                    startAndStopTooltipText = "Start Test Execution";
                    if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
                    {
                        // HDMI stops the DMA streamer; PD and both DP modes stop the capture.
                        Brivatra.AppController.AppController.dMAStream.StopStreamer();
                    }
                    else if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Alt_Mode || AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.DP_Legacy_Mode)
                    {
                        Brivatra.AppController.AppController.StopCapture();
                    }
                    if (AppFrameWork.FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.PD)
                    {
                        BaseModel.CallApexChart();
                    }
                    // Disables the live polling timer so no more live updates arrive after
                    // stopping.
                    CCPacket.LiveModePollingTimer.Enabled = false;
                    CCPacket.LiveModeRunningStatus = false;
                }
                _spinnerService.Hide();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Logs the value, switches the parent into offline mode and returns 1 in every case,
        /// including when the callback throws.
        /// </summary>
        public int notifyUI(bool val)
        {
            try
            {
                Console.WriteLine("callback function executed--------{0}", val);

                setOfflineMode.InvokeAsync(true);
            }
            catch (Exception) { }
            return 1;
        }

        public void showHideUpload()
        {
            try
            {
                // Comparison needs the exact spacing "display: block"; any other value, including
                // the initial one, switches the panel to shown.
                if (showHide == "display: block")
                {
                    showHide = "display: none";
                }
                else
                {
                    showHide = "display: block";
                }
            }
            catch (Exception) { }


        }
        public void singleSelectedFile()
        {
            try
            {

                // Throws on an empty array; the catch then skips the upload.
                selectedFile = filePaths[0];

                Console.WriteLine("Selected file is " + selectedFile);
                AppFrameWork.FilePathConfig.FileName = selectedFile;
                UploadFile();

            }
            catch (Exception) { }


        }
        public void multiSelectedFile(ChangeEventArgs e)
        {
            try
            {
                // Takes the chosen path from the change event, stores it as the shared file name
                // and runs the offline upload sequence.
                selectedFile = e.Value.ToString();
                Console.WriteLine("Selected file is " + selectedFile);
                AppFrameWork.FilePathConfig.FileName = selectedFile;
                UploadFile();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Offline load sequence. It is async void, so callers cannot await it and exceptions must
        /// stay inside the catch. It clears expanded tree rows, enters offline mode, waits 10 ms,
        /// then clears the capture and updates the parent's icon, offline flag and header.
        /// </summary>
        public async void UploadFile()
        {
            try
            {
                Console.WriteLine("Upload file");
                
                CCPacket.subTreeDataExapnded.Clear();
                loadingIcon.InvokeAsync(true);
                Brivatra.AppController.AppController.SetOfflineMode(true);
                ResetPacketCount();
                await Task.Delay(0010);
                ClearCapture.InvokeAsync(true);
                Console.WriteLine("Offline: After data read");
                CCPacket.LiveModeRunningStatus = false;
                loadingIcon.InvokeAsync(false);
                setOfflineMode.InvokeAsync(true);
                showTableHeader.InvokeAsync(true);
            }
            catch (Exception) { }
        }

        private void ResetPacketCount()
        {
        }


        public void LoadFile()
        {
            try
            {
                // Directory.Delete throws if the signal folder is missing; the catch then also
                // skips recreating it and reloading.
                Directory.Delete(NorveVo.HelperC2Lib.DirSignalPath, true);
                Directory.CreateDirectory(NorveVo.HelperC2Lib.DirSignalPath);
                string filePath = "C:\\BRIVATRA\\BRIVATRA_SB\\BRIVATRA_SBE_PD\\ExerciserCap_22_07_2022_15_27_12\\API_22_07_2022_15_26_52.grltrace";


                // Reloads a saved trace from a fixed absolute path into the sniffer.
                Brivatra.AppController.AppController.c2SnifferNew.ReloadSavedTrace(filePath);
            }
            catch (Exception) { }
        }
    }

}
