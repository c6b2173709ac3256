/*
 * Renders the Source pane of the exerciser page as a Blazor component: a header whose Read and
 * Write buttons forward clicks to callbacks supplied by the parent, then an EDID section and an
 * SCDC section, each with a field editor and a byte grid that can be shown or hidden. Toggle state
 * is split between the SourcePort parameter (field editors, raw data, row counts) and the injected
 * ExerciserModal (grid toggles, loading flag), and BuildRenderTree reads both on every render.
 * InitializeSrc copies raw data from the DataHandle singleton into SourcePort and derives grid row
 * counts, and both Refresh Grid buttons call it. The pane resize methods write layout sizes to
 * BaseModal and then force a full reload of the exerciser page so the new split takes effect.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using static SideBandApp.Constants.CONSTANTS;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using SideBandApp.Models;
using EthernetRead;

namespace SideBandApp.Components
{
    public class CableTestSource : ComponentBase
    {
        /// <summary>
        /// Scope attribute added to every element built in code so the component's scoped styles
        /// match; the same token is written inline in the raw markup strings below and must be
        /// changed in both places together.
        /// </summary>
        private const string CssScope = "b-bx0y2b3d7x";

        #region Injected Services

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; } = default!;

        [Inject]
        private NavigationManager NavigationManager { get; set; } = default!;

        [Inject]
        private PortInformation PortInfo { get; set; } = default!;

        [Inject]
        private ExerciserModal ExerciserModal { get; set; } = default!;

        [Inject]
        private BaseModal BaseModal { get; set; } = default!;

        [Inject]
        private ConnectionModal ConModal { get; set; } = default!;

        [Inject]
        private ApexPlotModal apexPLotModel { get; set; } = default!;

        [Inject]
        private IToastService toastService { get; set; } = default!;

        [Inject]
        private BaseModal BaseModel { get; set; } = default!;

        [Inject]
        private SpinnerService _spinnerService { get; set; } = default!;

        [Inject]
        private CCPacket CCPacket { get; set; } = default!;

        #endregion

        #region Parameter Block

        [Parameter]
        public bool Src { get; set; } = true;

        [Parameter]
        public bool Snk { get; set; } = true;

        [Parameter]
        public bool Snf { get; set; } = true;

        [Parameter]
        public EventCallback<MouseEventArgs> ReadSink { get; set; }


        [Parameter]
        public EventCallback<MouseEventArgs> ReadSource { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> WriteSrc { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> WriteSnk { get; set; }

        /// <summary>
        /// Per-port state for the Source side; port-dependent markup is rendered only when this is
        /// non-null.
        /// </summary>
        [Parameter]
        public PortInformation SourcePort { get; set; } = default!;

        #endregion

        /// <summary>
        /// Shrinks the source pane to 3 and gives sink 60 and the third pane 39, then reloads; any
        /// exception is swallowed, so a failed call leaves no trace.
        /// </summary>
        public void ContractPaneSrc()
        {
            try
            {
                ExerciserModal.ContractSrc = true;
                BaseModal.layoutSizeSnk = 60;
                BaseModal.layoutSizeSrc = 3;
                BaseModal.layoutSizeSnf = 39;
                // The true argument forces a full page load rather than client-side navigation, so
                // the layout is rebuilt from the new BaseModal sizes.
                NavigationManager.NavigateTo("/Exerciser", true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Restores a near-even 33/33/34 split and clears the contracted flag, then reloads the
        /// page the same way.
        /// </summary>
        public void ExpandPane()
        {
            try
            {
                ExerciserModal.ContractSrc = false;

                BaseModal.layoutSizeSnk = 33;
                BaseModal.layoutSizeSrc = 33;
                BaseModal.layoutSizeSnf = 34;

                NavigationManager.NavigateTo("/Exerciser", true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Flips the EDID field-editor flag only while ExerciserModal.SrcArea is true and a port is
        /// bound; otherwise the click has no effect.
        /// </summary>
        public void edidFieldSrc()
        {
            try
            {
                if ((ExerciserModal.SrcArea == true) && (SourcePort != null))
                {
                    SourcePort.fieldOnEdidSrc = !SourcePort.fieldOnEdidSrc;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same rule as the EDID toggle, but for the SCDC field editor.
        /// </summary>
        public void scdcsFieldSrc()
        {
            try
            {
                if ((ExerciserModal.SrcArea == true) && (SourcePort != null))
                {
                    SourcePort.fieldOnScdcSrc = !SourcePort.fieldOnScdcSrc;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Grid toggles live on ExerciserModal rather than on the port, so they need no null check
        /// and work even with no port bound.
        /// </summary>
        public void gridEnableEDIDSrc()
        {
            try
            {
                ExerciserModal.gridOnEDIDSrc = !ExerciserModal.gridOnEDIDSrc;
            }
            catch (Exception)
            {
            }
        }
        public void gridEnableSCDCSSrc()
        {
            try
            {
                ExerciserModal.gridOnSCDCSSrc = !ExerciserModal.gridOnSCDCSSrc;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the loading flag that greys out the SCDC field block and swaps its editor for a
        /// spinner.
        /// </summary>
        public void setLoadingIconSrc(bool isLoading)
        {
            try
            {
                ExerciserModal.loadingIconSrc = isLoading;
                // InvokeAsync runs StateHasChanged on the renderer's synchronization context,
                // which is required when this is called from outside a UI event, for example from
                // a background read.
                InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reloads both EDID and SCDC raw data at once, so either Refresh Grid button refreshes
        /// both grids.
        /// </summary>
        public void InitializeSrc() {
            try {

                SourcePort.edidRawdataModelSrc = DataHandle.Instance.DPAUXDataSrc.RawDataEDID;
                // Rows are derived by integer division by 7 plus one, e.g. 128 values gives 128 /
                // 7 = 18, then 19 rows.
                SourcePort.RowCntEDIDSrc = SourcePort.edidRawdataModelSrc.Values.Count /7;
                SourcePort.RowCntEDIDSrc += 1;
                SourcePort.scdcsRawdataModelSrc = DataHandle.Instance.DPAUXDataSrc.RawDataSCDCS;
                SourcePort.RowCntSCDCSSrc = SourcePort.scdcsRawdataModelSrc.Values.Count /7;
                SourcePort.RowCntSCDCSSrc += 1;
                // Re-renders explicitly because this method may also run outside an event handler.
                InvokeAsync(() => {
                    StateHasChanged();
                });
            }
            catch (Exception){
            }
        }

        /// <summary>
        /// Uses the name-only AddAttribute overload, so the scope token is added as an attribute
        /// with no value.
        /// </summary>
        private static void Scope(RenderTreeBuilder builder, int sequence)
        {
            builder.AddAttribute(sequence, CssScope);
        }

        /// <summary>
        /// Sequence numbers are fixed literals tied to each source position, not runtime counters,
        /// so the diff can match frames between renders even when conditional blocks are skipped;
        /// keep them unique and increasing when adding markup.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Header with read / write actions
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "editor-header col-12");
            Scope(builder, 2);
            builder.AddMarkupContent(3, "<div class=\"editor-type col-2\" b-bx0y2b3d7x>Source</div>\r\n        ");

            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", "editor-btn col-2");
            // The button only forwards the click to the parent's ReadSource callback; reading is
            // done elsewhere.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ReadSource));
            Scope(builder, 7);
            builder.AddContent(8, "Read");
            builder.CloseElement();

            builder.AddMarkupContent(9, "\r\n        ");

            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "editor-btn col-2");
            builder.AddAttribute(12, "style", "margin-left: 2%;margin-right: 33%;");
            // Forwards to the parent's WriteSrc callback.
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WriteSrc));
            Scope(builder, 14);
            builder.AddContent(15, "Write");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(16, "\r\n\r\n");

            // Editor area
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "editor-area");
            Scope(builder, 19);

            // EDID heading
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "Exerciser-field-heading");
            Scope(builder, 22);
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "header-label");
            // Passing this as the receiver makes the component re-render after the handler
            // returns, which is why the toggle methods need no StateHasChanged call.
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, edidFieldSrc));
            Scope(builder, 26);
            builder.AddMarkupContent(27, "\r\n            EDID Field Editor Src\r\n        ");
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n        ");
            builder.OpenElement(29, "span");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, gridEnableEDIDSrc));
            Scope(builder, 31);
            builder.AddContent(32, "Grid");
            builder.CloseElement();
            builder.CloseElement();

            // The EDID field editor is shown only when a port is bound and its EDID field flag is
            // set.
            if (SourcePort != null && SourcePort.fieldOnEdidSrc)
            {
                builder.OpenElement(33, "div");
                Scope(builder, 34);
                builder.OpenComponent<EDIDComponent>(35);
                builder.AddComponentParameter(36, "PortInfoSource", SourcePort);
                builder.CloseComponent();
                builder.CloseElement();
            }

            // The grid heading and Refresh button appear whenever the grid flag is set, but the
            // grid itself is added only when a port is bound.
            if (ExerciserModal.gridOnEDIDSrc)
            {
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "Exerciser-field-heading");
                Scope(builder, 39);
                builder.AddMarkupContent(40, "<span class=\"header-label\" b-bx0y2b3d7x>\r\n                EDID Register-Editor\r\n            </span>\r\n            ");
                builder.OpenElement(41, "button");
                builder.AddAttribute(42, "class", "grid-refresh col-2 zero-pad");
                builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InitializeSrc));
                Scope(builder, 44);
                builder.AddContent(45, "Refresh Grid");
                builder.CloseElement();
                builder.CloseElement();

                if (SourcePort != null)
                {
                    builder.OpenComponent<ByteGrid>(46);
                    builder.AddComponentParameter(47, "rawdata", SourcePort.edidRawdataModelSrc);
                    // Row count comes from InitializeSrc; until Refresh Grid runs, the grid uses
                    // whatever count the port already holds.
                    builder.AddComponentParameter(48, "RowCnt", SourcePort.RowCntEDIDSrc);
                    builder.CloseComponent();
                }
            }

            // SCDC heading
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "Exerciser-field-heading");
            Scope(builder, 51);
            builder.OpenElement(52, "span");
            builder.AddAttribute(53, "class", "header-label");
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, scdcsFieldSrc));
            Scope(builder, 55);
            builder.AddMarkupContent(56, "\r\n            SCDC Field-Editor Src\r\n        ");
            builder.CloseElement();
            builder.AddMarkupContent(57, "\r\n        ");
            builder.OpenElement(58, "span");
            builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, gridEnableSCDCSSrc));
            Scope(builder, 60);
            builder.AddContent(61, "Grid");
            builder.CloseElement();
            builder.CloseElement();

            // The SCDC field block is gated the same way as the EDID one, but it also reacts to
            // the loading flag.
            if (SourcePort != null && SourcePort.fieldOnScdcSrc)
            {
                builder.OpenElement(62, "div");
                // While loading, the whole block gets the inactive class, and the spinner below
                // replaces the editor.
                builder.AddAttribute(63, "class", ExerciserModal.loadingIconSrc ? "div-inactive" : "");
                Scope(builder, 64);
                builder.OpenElement(65, "div");
                Scope(builder, 66);

                if (ExerciserModal.loadingIconSrc)
                {
                    builder.OpenElement(67, "div");
                    builder.AddAttribute(68, "class", "dpcd-editor-bar-Loader");
                    Scope(builder, 69);
                    builder.OpenElement(70, "img");
                    // IMAGES_PATH comes from the static import of CONSTANTS.
                    builder.AddAttribute(71, "src", IMAGES_PATH + "Spinner-1s-217px.svg");
                    Scope(builder, 72);
                    builder.CloseElement();
                    builder.AddMarkupContent(73, "\r\n                        ");
                    builder.AddMarkupContent(74, "<p class=\"loader-text\" b-bx0y2b3d7x>Loading...</p>");
                    builder.CloseElement();
                }
                else if (SourcePort != null)
                {
                    builder.OpenElement(75, "div");
                    Scope(builder, 76);
                    builder.OpenComponent<SCDCSEditorHeader>(77);
                    builder.AddComponentParameter(78, "PortInfoSource", SourcePort);
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            if (ExerciserModal.gridOnSCDCSSrc)
            {
                builder.OpenElement(79, "div");
                builder.AddAttribute(80, "class", "Exerciser-field-heading");
                Scope(builder, 81);
                builder.AddMarkupContent(82, "<span class=\"header-label\" b-bx0y2b3d7x>\r\n                SCDCS Register-Editor\r\n            </span>\r\n            ");
                builder.OpenElement(83, "button");
                builder.AddAttribute(84, "class", "grid-refresh col-2 zero-pad");
                // Calls the same InitializeSrc as the EDID button, so both grids are reloaded.
                builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InitializeSrc));
                Scope(builder, 86);
                builder.AddContent(87, "Refresh Grid");
                builder.CloseElement();
                builder.CloseElement();

                if (SourcePort != null)
                {
                    builder.OpenComponent<ByteGrid>(88);
                    builder.AddComponentParameter(89, "rawdata", SourcePort.scdcsRawdataModelSrc);
                    // Row count comes from InitializeSrc, as for the EDID grid.
                    builder.AddComponentParameter(90, "RowCnt", SourcePort.RowCntSCDCSSrc);
                    builder.CloseComponent();
                }
            }

            // Closes the editor-area div that wraps both sections; every element opened above must
            // be closed in order or the render tree is malformed.
            builder.CloseElement();
        }
    }
}
