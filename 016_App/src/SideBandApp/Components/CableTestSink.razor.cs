using EthernetRead;
using SelvaDex;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components
{
    public partial class CableTestSink
    {
        /// <summary>
        /// Parameter for read
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> ReadSink { get; set; }
        /// <summary>
        /// Parameter for read
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> ReadSource { get; set; }
        /// <summary>
        /// Parameter for write
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> WriteSrc { get; set; }
        /// <summary>
        /// Parameter for write
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> WriteSnk { get; set; }
        /// <summary>
        /// Parameter for SinkPort
        /// </summary>
        [Parameter]
        public PortInformation SinkPort { get; set; }
        /// <summary>
        /// Property to inject port information into this component.
        /// </summary>
        [Inject]
        private PortInformation PortInfo { get; set; }
        /// <summary>
        /// Property to inject ExerciserModal service into this component.
        /// </summary>
        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
        /// <summary>
        /// Property to inject JSRuntime into this component.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Property to inject NavigationManager into this component.
        /// </summary>
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Property to inject AnalyzerModal service into this component.
        /// </summary>
        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }
        /// <summary>
        /// Represents the model associated with the current instance.
        /// </summary>
        [Inject]
        private BaseModal BaseModal { get; set; }
        /// <summary>
        ///Property to inject ConnectionModal service into this component.
        /// </summary>
        [Inject]
        private ConnectionModal ConModal { get; set; }
        /// <summary>
        ///Property to inject ApexPlotModel into this component.
        /// </summary>
        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }
        /// <summary>
        /// Property to inject IToastService service into this component.
        /// </summary>
        [Inject]
        private IToastService toastService { get; set; }
        /// <summary>
        /// Property to inject BaseModal service into this component.
        /// </summary>
        [Inject]
        private BaseModal BaseModel { get; set; }
        /// <summary>
        /// Property to inject SpinnerService service into this component.
        /// </summary>
        [Inject]
        private SpinnerService _spinnerService { get; set; }
        /// <summary>
        /// Property to inject CCPacket service into this component.
        /// </summary>
        [Inject]
        private CCPacket CCPacket { get; set; }

        /// <summary>
        /// Parameter representing the Src property.
        /// </summary>
        [Parameter]
        public bool Src { get; set; } = true;

        /// <summary>
        /// Parameter representing the Snk property.
        /// </summary>
        [Parameter]
        public bool Snk { get; set; } = true;

        /// <summary>
        /// Parameter representing the Snf property.
        /// </summary>
        [Parameter]
        public bool Snf { get; set; } = true;

        public async Task NavigateToNewTabSnk()
        {
            // Failures are swallowed here and in every handler below, so callers never get an
            // error.
            try
            {
                ExerciserModal.SrcSwitch = false;
                ExerciserModal.singleSnk = false;
                string navigationUrl = "/Sink";
                // Calls window.open with "_blank" to open /Sink in a new tab. The flags are
                // cleared before the tab opens.
                await JsRuntime.InvokeAsync<object>("open", navigationUrl, "_blank");
            }
            catch (Exception ex)
            {
            }
        }
        public void ContractPaneSnk()
        {
            try
            {
                ExerciserModal.ContractSnk = true;
                BaseModal.layoutSizeSnk = 3;
                // Contracted layout: sink shrinks to 3 while source and sniffer take the rest.
                BaseModal.layoutSizeSrc = 60;
                BaseModal.layoutSizeSnf = 39;
                // forceLoad makes the browser reload /Exerciser instead of routing inside the app.
                // The sizes are set before this call so they are in place when the page reloads.
                NavigationManager.NavigateTo("/Exerciser", true);
            }
            catch (Exception ex)
            {
            }
        }
        public void ExpandPane()
        {
            try
            {
                ExerciserModal.ContractSnk = false;
                // Expanded layout splits the three panes 33/33/34, which sums to 100.
                BaseModal.layoutSizeSnk = 33;
                BaseModal.layoutSizeSrc = 33;
                BaseModal.layoutSizeSnf = 34;
                NavigationManager.NavigateTo("/Exerciser", true);
            }
            catch (Exception ex)
            {
            }
        }
        #region FIELD_EDITOR
        public void edidFieldSnk()
        {
            try
            {
                // Toggles only while the sink area is active and a SinkPort is bound; otherwise
                // the call does nothing.
                if (ExerciserModal. SinkArea)
                {
                    if (SinkPort != null)
                    {
                        // Each call flips the flag, so two calls restore the original state.
                        SinkPort.fieldOnEdidSnk = !SinkPort.fieldOnEdidSnk;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        public void scdcsFieldSnk()
        {
            try
            {
                if (ExerciserModal.SinkArea)
                {
                    if (SinkPort != null)
                    {
                        SinkPort.fieldOnScdcSnk = !SinkPort.fieldOnScdcSnk;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion FIELD_EDITOR
        #region GRID
        public void gridEnableEDIDSnk()
        {
            try
            {
                // Flips a flag on the shared ExerciserModal, not on SinkPort, and has no SinkArea
                // check.
                ExerciserModal.gridOnEDIDSnk = !ExerciserModal.gridOnEDIDSnk;
            }
            catch (Exception ex)
            {
            }
        }
        public void gridEnableSCDCSSnk()
        {
            try
            {
                ExerciserModal.gridOnSCDCSSnk = !ExerciserModal.gridOnSCDCSSnk;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion GRID
        #region SPINNER
        public void setLoadingIconSnk(bool isLoading)
        {
            try
            {
                ExerciserModal.loadingIconSnk = isLoading;
                // Not awaited, so the flag is set at once but the icon updates only when the
                // queued render runs.
                InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion SPINNER
        /// <summary>
        /// Initialize the EDID and SCDC data
        /// </summary>
        public void InitializeSnk()
        {
            // If SinkPort or the sink data is null, the exception is swallowed and no re-render is
            // requested.
            try
            {
                SinkPort.edidRawdataModelSink = DataHandle.Instance.DPAUXDataSnk.RawDataEDID;
                // Rows hold 7 values, plus one extra row that is always added. For example, 15
                // values give 15 / 7 = 2, then 3 rows; 14 values also give 3 rows; an empty set
                // gives 1 row.
                SinkPort.RowCntEDIDSink = SinkPort.edidRawdataModelSink.Values.Count / 7;
                SinkPort.RowCntEDIDSink += 1;
                SinkPort.scdcsRawdataModelSink = DataHandle.Instance.DPAUXDataSnk.RawDataSCDCS;
                // The SCDCS grid uses the same 7-per-row count plus one extra row as the EDID
                // grid.
                SinkPort.RowCntSCDCSSink = SinkPort.scdcsRawdataModelSink.Values.Count / 7;
                SinkPort.RowCntSCDCSSink += 1;
                // Queued through InvokeAsync so StateHasChanged runs on the renderer's context
                // even when called off the UI thread. It is not awaited, so this method returns
                // before the re-render.
                InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
            catch (Exception ex)
            {
            }
        }
    }
}
