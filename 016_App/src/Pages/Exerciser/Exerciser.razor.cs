using AppFrameWork;
using Brivatra.AppController;
using Brivatra.Core.ConnectionManager.Extracted;
using Brivatra.Helper;
using EthernetRead;
using HDMIProtocolDecode;
using Microsoft.AspNetCore.Components;
using SideBandApp.Models;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Pages
{
    /// <summary>
    /// The exerciser page: hosts the protocol's tool bar and the EDID / SCDCS / DPCD editors (or, in HDMI cable
    /// testing, the source and sink panes) and gives the bars their Read / Write / Save handlers.
    /// </summary>
    public partial class Exerciser : ComponentBase, IDisposable
    {
        [Inject] protected ExerciserModal ExerciserModal { get; set; }
        [Inject] protected BaseModal BaseModal { get; set; }
        [Inject] protected IToastService toastService { get; set; }
        [Inject] protected SpinnerService _spinnerService { get; set; }

        protected static ProtocolName Protocol => FWAppObj.FWHost.ProtocolName;

        /// <summary>HDMI source mode edits the DUT's memories (the Src store), every other mode the tester's own (Snk).</summary>
        protected static bool IsSrc => Protocol == ProtocolName.HDMI && FWAppObj.FWHost.IsHdmiSrcEnabled;

        protected override void OnInitialized()
        {
            BaseModal.ExerciserStateChanged += Refresh;
            // EDID length of the HDMI reads until an EDID file sets it (the tool bars take 256-byte EDIDs only)
            if (FWAppObj.FWHost.ReadBlocksCount == 0)
                FWAppObj.FWHost.ReadBlocksCount = 256;
            LoadDecodedData(IsSrc);
        }

        public void Dispose()
        {
            BaseModal.ExerciserStateChanged -= Refresh;
        }

        private void Refresh()
        {
            InvokeAsync(StateHasChanged);
        }

        /// <summary>Points the editors at the decoded register data and the register metadata of the last read.</summary>
        protected void LoadDecodedData(bool isSrc)
        {
            DPSinkRegisterDecodedData decData = isSrc ? SRDecoderHelper.PktDataMang.DPSrcData : SRDecoderHelper.PktDataMang.DPSinkData;
            DPAuxDecoder.Helper metaData = DPAuxDecoder.Helper.GetHelperObj;
            ExerciserModal.registerMetaDataModel = metaData.SCDCSMetaData;
            ExerciserModal.registerMetaDataModelDPCD = metaData.DPCDMetaData;
            ExerciserModal.registerMetaDataModelCea = metaData.EDIDMetaData.Concat(metaData.EDIDCeaMetaData).ToList();
            ExerciserModal.EDIDPayloadListModel = decData.EDIDDecData.SubFlds;
            ExerciserModal.EDIDCEARegList = decData.EDIDCEADecData.MainElements;
            ExerciserModal.dpcdRegList = decData.DPCDDecData.MainElements;
            if (isSrc)
                ExerciserModal.scdcsRegListModelSrc = decData.SCDCSDecData.MainElements;
            else
                ExerciserModal.scdcsRegListModelSink = decData.SCDCSDecData.MainElements;
        }

        /// <summary>Read: the selected memory from the tester, decoded into the editor.</summary>
        protected void ReadRegisters()
        {
            try
            {
                _spinnerService.Show();
                if (Protocol == ProtocolName.HDMI)
                {
                    AppController.RegisterRead(ExerciserModal.isSCDC, IsSrc);
                }
                else
                {
                    FWAppObj.FWHost.isCustomReadClicked = false;
                    FWAppObj.FWHost.DPCDStartAddress = 0;
                    AppController.RegisterReadDpcd(ExerciserModal.isDPCD);
                    if (ExerciserModal.isDPCD)
                        ExerciserModal.DPCDDefaultRawData = DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Values.ToList();
                }
                LoadDecodedData(IsSrc);
                toastService.ShowSuccess(EditorName() + " is read from the Tester", "");
            }
            catch (Exception ex)
            {
                toastService.ShowError(EditorName() + " read failed: " + ex.Message, "");
            }
            finally
            {
                _spinnerService.Hide();
            }
        }

        /// <summary>Write: the edited fields back into the raw memory, then to the tester.</summary>
        protected void WriteRegisters()
        {
            try
            {
                if (Protocol == ProtocolName.HDMI)
                {
                    AppController.SCDCSWrite(ExerciserModal.isSCDC, IsSrc);
                }
                else
                {
                    AppController.DPCDWrite(ExerciserModal.isDPCD, ExerciserModal.DpcdAddressLoc);
                    ExerciserModal.DpcdAddressLoc.Clear();
                }
                toastService.ShowSuccess(EditorName() + " is written to the Tester", "");
            }
            catch (Exception ex)
            {
                toastService.ShowError(EditorName() + " write failed: " + ex.Message, "");
            }
        }

        /// <summary>Save: the memory shown in the editor to a .bin file (EDID into the EDID_FILES list of the tool bars).</summary>
        protected void SaveToFile()
        {
            try
            {
                string name = EditorName();
                DPAUXRawData rawData = IsSrc ? DataHandle.Instance.DPAUXDataSrc : DataHandle.Instance.DPAUXDataSnk;
                Dictionary<uint, byte> data = name == "SCDCS" ? rawData.RawDataSCDCS : name == "DPCD" ? rawData.RawDataDPCD : rawData.RawDataEDID;
                if (data.Count == 0)
                {
                    toastService.ShowError("Read the " + name + " before saving it", "");
                    return;
                }
                string folder = name == "EDID" ? FWAppObj.FWHost.AppDataFolder + "\\EDID_FILES" : FWAppObj.FWHost.OfflineData + "ExerciserSavedFiles";
                CommonHelper.CheckDirectory(folder);
                string fileName = Path.Combine(folder, name + "_" + CommonHelper.GetTimestampDetails() + ".bin");
                CommonHelper.CreateNewFile(data.OrderBy(x => x.Key).Select(x => x.Value).ToList(), fileName);
                toastService.ShowSuccess("Saved to " + fileName, "");
            }
            catch (Exception ex)
            {
                toastService.ShowError("Save failed: " + ex.Message, "");
            }
        }

        protected string EditorName()
        {
            if (Protocol == ProtocolName.HDMI)
                return ExerciserModal.isSCDC ? "SCDCS" : "EDID";
            return ExerciserModal.isDPCD ? "DPCD" : "EDID";
        }

        /// <summary>EDID / SCDCS (HDMI) or EDID / DPCD (DP) switch of the tool bars.</summary>
        protected void SwitchEditor()
        {
            if (Protocol == ProtocolName.HDMI)
            {
                ExerciserModal.isSCDC = !ExerciserModal.isSCDC;
                SCDCSModel.boolvalue = ExerciserModal.isSCDC;
            }
            else
            {
                ExerciserModal.isDPCD = !ExerciserModal.isDPCD;
            }
        }

        /// <summary>Custom DPCD read of the address popup (start address and byte count in FWHost); the popup's × closes it.</summary>
        protected void ReadCustomDPCD()
        {
            try
            {
                FWAppObj.FWHost.isCustomReadClicked = true;
                AppController.RegisterReadDpcd(true);
                LoadDecodedData(false);
                toastService.ShowSuccess("DPCD is read from address " + FWAppObj.FWHost.DPCDStartAddress, "");
            }
            catch (Exception ex)
            {
                toastService.ShowError("DPCD read failed: " + ex.Message, "");
            }
        }

        /// <summary>Back from custom to default read: the bar restored the default DPCD bytes; decode them again.</summary>
        protected void RestoreDPCD()
        {
            FWAppObj.FWHost.isCustomReadClicked = false;
            FWAppObj.FWHost.DPCDStartAddress = 0;
            AppController.UpdateDecodedData(true);
            LoadDecodedData(false);
        }

        /// <summary>Tester role of DP alt mode, as ConnectionSetup sets the DP sink / source port.</summary>
        protected void DPSrcSnkSwitch()
        {
            ExerciserModal.dpsourceSink = !ExerciserModal.dpsourceSink;
            FWAppObj.FWHost.OperationModeSelect = ExerciserModal.dpsourceSink ? OperationModeSelection.OperationMode_SourceEmulator : OperationModeSelection.OperationMode_SinkMonitor;
            ExecutionEngine.DpRoleSwap = ExerciserModal.dpsourceSink;
            AppController.objEthExecEngine.SrcsinkChange();
        }

        /// <summary>Tester role of DP legacy: the role goes to the tester with the next SrcsinkChange (DPLegDPsourceSink).</summary>
        protected void DPLegSrcSnkSwitch()
        {
            ExerciserModal.DpLegacyMode = !ExerciserModal.DpLegacyMode;
            FWAppObj.FWHost.OperationModeSelect = ExerciserModal.DpLegacyMode ? OperationModeSelection.MST : OperationModeSelection.SST;
            FWAppObj.FWHost.PDOperationSelection = ExerciserModal.DpLegacyMode ? PDOperSelect.Source : PDOperSelect.Sink;
            ExecutionEngine.DpLegRoleSwap = ExerciserModal.DpLegacyMode;
            CommonHelper.DPLegDPsourceSink = true;
            AppController.objEthExecEngine.SrcsinkChange();
        }

        /// <summary>HDMI tester role (ModeChangesView): sink or source testing.</summary>
        protected void HdmiSrcSnkSwitch()
        {
            ExerciserModal.sourceSink = !ExerciserModal.sourceSink;
            FWAppObj.FWHost.IsHdmiSrcEnabled = ExerciserModal.sourceSink;
            FWAppObj.FWHost.IsHdmiSinkEnabled = !ExerciserModal.sourceSink;
            FWAppObj.FWHost.OperationModeSelect = ExerciserModal.sourceSink ? OperationModeSelection.OperationMode_SourceEmulator : OperationModeSelection.OperationMode_SinkMonitor;
            AppController.objEthExecEngine.SrcsinkChange();
            LoadDecodedData(IsSrc);
        }

        /// <summary>PD tester role (PDNavBar).</summary>
        protected void PDSrcSnkSwitch()
        {
            ExerciserModal.PdsourceSink = !ExerciserModal.PdsourceSink;
            FWAppObj.FWHost.OperationModeSelect = ExerciserModal.PdsourceSink ? OperationModeSelection.Source : OperationModeSelection.Sink;
            AppController.objEthExecEngine.SrcsinkChange();
        }

        /// <summary>Attach / detach switch of the DP and PD bars.</summary>
        protected void AttachDetachSwitch()
        {
            ExerciserModal.AttachDetach = !ExerciserModal.AttachDetach;
            FWAppObj.FWHost.CtrlCommand = ExerciserModal.AttachDetach ? ControlCommand.Attach : ControlCommand.Detach;
            AppController.objEthExecEngine.ControlState();
        }

        /// <summary>Cable testing: EDID and SCDCS of one side (sink = the tester's, source = the cable's), into its pane.</summary>
        protected void ReadPort(bool isSrc)
        {
            try
            {
                _spinnerService.Show();
                AppController.RegisterRead(false, isSrc);
                AppController.RegisterRead(true, isSrc);
                DPSinkRegisterDecodedData decData = isSrc ? SRDecoderHelper.PktDataMang.DPSrcData : SRDecoderHelper.PktDataMang.DPSinkData;
                DPAUXRawData rawData = isSrc ? DataHandle.Instance.DPAUXDataSrc : DataHandle.Instance.DPAUXDataSnk;
                PortInformation port = isSrc ? ExerciserModal.PortInfoSrc : ExerciserModal.PortInfoSnk;
                port.registerMetaDataModel = DPAuxDecoder.Helper.GetHelperObj.SCDCSMetaData;
                port.registerMetaDataModelCeaHdmi = DPAuxDecoder.Helper.GetHelperObj.EDIDMetaData.Concat(DPAuxDecoder.Helper.GetHelperObj.EDIDCeaMetaData).ToList();
                port.EDIDPayloadListModelHdmi = decData.EDIDDecData.SubFlds;
                port.EDIDCEARegListHdmi = decData.EDIDCEADecData.MainElements;
                port.scdcsRegListModelHdmi = decData.SCDCSDecData.MainElements;
                if (isSrc)
                {
                    port.edidRawdataModelSrc = rawData.RawDataEDID;
                    port.RowCntEDIDSrc = rawData.RawDataEDID.Count / 7 + 1;
                    port.scdcsRawdataModelSrc = rawData.RawDataSCDCS;
                    port.RowCntSCDCSSrc = rawData.RawDataSCDCS.Count / 7 + 1;
                    ExerciserModal.SrcArea = true;
                }
                else
                {
                    port.edidRawdataModelSink = rawData.RawDataEDID;
                    port.RowCntEDIDSink = rawData.RawDataEDID.Count / 7 + 1;
                    port.scdcsRawdataModelSink = rawData.RawDataSCDCS;
                    port.RowCntSCDCSSink = rawData.RawDataSCDCS.Count / 7 + 1;
                    ExerciserModal.SinkArea = true;
                }
                toastService.ShowSuccess((isSrc ? "Source" : "Sink") + " EDID and SCDCS are read", "");
            }
            catch (Exception ex)
            {
                toastService.ShowError("Read failed: " + ex.Message, "");
            }
            finally
            {
                _spinnerService.Hide();
            }
        }

        /// <summary>Cable testing: EDID and SCDCS of one side back to the tester.</summary>
        protected void WritePort(bool isSrc)
        {
            try
            {
                AppController.SCDCSWrite(false, isSrc);
                AppController.SCDCSWrite(true, isSrc);
                toastService.ShowSuccess((isSrc ? "Source" : "Sink") + " EDID and SCDCS are written", "");
            }
            catch (Exception ex)
            {
                toastService.ShowError("Write failed: " + ex.Message, "");
            }
        }
    }
}
