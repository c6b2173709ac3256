/*
 * Renders the register editor's header: a fixed two-column title table ("Parameter", "Field
 * Data"), then one or two scrolling panes that each host an `SCDCSEditorData` component. In
 * exerciser mode the panes get their metadata, subfield count and register list from the source
 * and sink port objects. The `ExerciserModal.SrcArea` and `SinkArea` flags, and whether each port
 * parameter is set, decide which panes appear. In every other mode a single pane gets the
 * component's own parameters, plus `dpLytSize` as inline style. The whole tree is rebuilt on each
 * render.
 */
using System.Collections.Generic;
using AppFrameWork;
using DPAuxDecoder.Models;
using DPDecoder.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components
{
    public class SCDCSEditorHeader : ComponentBase
    {
        [Inject]
        private SideBandApp.Models.BaseModal BaseModel { get; set; }
        [Inject]
        private SpinnerService _spinnerService { get; set; }
        [Inject]
        private ConnectionModal ConModal { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private IToastService toastService { get; set; }
        [Inject]
        private Models.Exerciser.PortInformation portinformation { get; set; }
        [Inject]
        private CCPacket CCPacket { get; set; }
        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }
        [Inject]
        private SideBandApp.Models.Exerciser.ExerciserModal ExerciserModal { get; set; }
        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }

        [Parameter]
        public List<RegisterMetaData> registerMetaData { get; set; }
        [Parameter]
        public int SubFieldsCount { get; set; }
        [Parameter]
        public List<SCDCSpldMainEle> scdcRegList { get; set; }
        [Parameter]
        public string dpLytSize { get; set; }
        [Parameter]
        public bool srcSnkSwitch { get; set; }
        [Parameter]
        public Models.Exerciser.PortInformation PortInfoSink { get; set; }
        [Parameter]
        public Models.Exerciser.PortInformation PortInfoSource { get; set; }

        /// <summary>
        /// Each branch uses its own fixed sequence numbers (3–9, 10–16, 17–24), so the Blazor diff
        /// can match elements between renders even when the branch changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dpcd-header");
            // The title row is emitted as one static markup block. It sits outside the scroll
            // panes, so it stays in place while the field rows scroll.
            builder.AddMarkupContent(2, "<table class=\"display\"><thead><tr style=\"height: 27px;\"><th class=\"col-4 zero-pad\" style=\"width:800px\">Parameter</th><th class=\"col-4 zero-pad\" style=\"width:800px\">Field Data</th></tr></thead></table>");
            // The mode is read from the static host object rather than a parameter. A mode change
            // shows up only when something else causes this component to re-render.
            if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.ExerciserMode)
            {
                // The source and sink checks are independent. With both flags true and both ports
                // set, two panes are rendered one after the other. With neither, only the title
                // table appears.
                if (ExerciserModal.SrcArea && PortInfoSource != null)
                {
                    builder.OpenElement(3, "div");
                    builder.AddAttribute(4, "class", "dpcd-scroll");
                    builder.AddAttribute(5, "id", "scroll-scdcs");
                    builder.OpenComponent<SCDCSEditorData>(6);
                    // The source pane takes all three values from the source port object, not from
                    // this component's parameters.
                    builder.AddAttribute(7, "registerMetaData", PortInfoSource.registerMetaDataModel);
                    builder.AddAttribute(8, "SubFieldsCount", PortInfoSource.SubFieldsCount);
                    builder.AddAttribute(9, "scdcRegList", PortInfoSource.scdcsRegListModelHdmi);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                if (ExerciserModal.SinkArea && PortInfoSink != null)
                {
                    // Only the sink pane reacts to `srcSnkSwitch`. When it is true, the sink pane
                    // gets the full-size scroll class. The source pane always keeps `dpcd-scroll`.
                    var dclass = srcSnkSwitch == false ? "dpcd-scroll" : "dpcd-scroll-full";
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", dclass);
                    builder.AddAttribute(12, "id", "scroll-scdcs");
                    builder.OpenComponent<SCDCSEditorData>(13);
                    builder.AddAttribute(14, "registerMetaData", PortInfoSink.registerMetaDataModel);
                    builder.AddAttribute(15, "SubFieldsCount", PortInfoSink.SubFieldsCount);
                    builder.AddAttribute(16, "scdcRegList", PortInfoSink.scdcsRegListModelHdmi);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            else
            {
                // Outside exerciser mode this is the only pane. It forwards the component's
                // parameters as given.
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "dpcd-scroll");
                builder.AddAttribute(19, "id", "scroll-scdcs");
                // Only this branch applies `dpLytSize`, so the layout-size style has no effect in
                // exerciser mode.
                builder.AddAttribute(20, "style", dpLytSize);
                builder.OpenComponent<SCDCSEditorData>(21);
                builder.AddAttribute(22, "registerMetaData", registerMetaData);
                builder.AddAttribute(23, "SubFieldsCount", SubFieldsCount);
                builder.AddAttribute(24, "scdcRegList", scdcRegList);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
