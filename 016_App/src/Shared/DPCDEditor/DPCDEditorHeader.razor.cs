using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using DPAuxDecoder.Models;

namespace SideBandApp.Components
{
    /// <summary>
    /// A fixed column header above a scroll region that hosts DPCDEditorData, passing its
    /// parameters through.
    /// </summary>
    public class DPCDEditorHeader : ComponentBase
    {
        [Inject] private BaseModal BaseModal { get; set; }
        #region instance
        /// <summary>Gets or sets a value.</summary>
        /// <value>The m js runtime.</value>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>Gets or sets the apex p lot model.</summary>
        /// <value>The apex p lot model.</value>
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }
        #region New Changes

        /// <summary>Gets or sets the register meta data.</summary>
        /// <value>The register meta data.</value>
        [Parameter]
        public List<RegisterMetaData> registerMetaData { get; set; }

        /// <summary>Gets or sets the number of sub fields.</summary>
        /// <value>The number of sub fields.</value>
        [Parameter]
        public int SubFieldsCount { get; set; }
        #endregion
        /// <summary>Gets or sets the dpcd reg list.</summary>
        /// <value>The dpcd reg list.</value>
        [Parameter]
       public List<DPCDPldMainEle> dpcdRegList { get; set; }

        /// <summary>Gets or sets the dp lyt size.</summary>
        /// <value>The dp lyt size.</value>
        [Parameter]
        public string dpLytSize { get; set; }

        [Parameter]
        public bool srcSnkSwitch { get; set; }

        #endregion

     

        /// <summary>Builds the render tree of the component.</summary>
        /// <param name="__builder">The rendering component's render tree builder.</param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "dpcd-header");
            __builder.AddAttribute(2, "b-9p1k2ku2l4");
            __builder.AddMarkupContent(3, "<table class=\"display\" b-9p1k2ku2l4><thead b-9p1k2ku2l4><tr b-9p1k2ku2l4><th class=\"col-4 zero-pad\" style=\"width:800px\" b-9p1k2ku2l4>Parameter</th>\r\n                <th class=\"col-4 zero-pad\" style=\"width:800px\" b-9p1k2ku2l4>Field Data</th></tr></thead></table>\r\n    ");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "dpcd-scroll");
            // The two strings are joined with one space, so each must be a CSS declaration list
            // that still parses after joining. A null dpLytSize adds nothing.
            __builder.AddAttribute(6, "style", dpLytSize+ " " + BaseModal.DPFieldHeight);
            __builder.AddAttribute(7, "id", "scroll-dpcd");
            __builder.AddAttribute(8, "b-9p1k2ku2l4");
            __builder.OpenComponent<SideBandApp.Components.DPCDEditorData>(9);
           
            // Parameter names must match DPCDEditorData's [Parameter] properties exactly. Blazor
            // throws when a passed name has no matching property.
            __builder.AddComponentParameter(10, "registerMetaData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<DPAuxDecoder.Models.RegisterMetaData>>(registerMetaData));
            __builder.AddComponentParameter(11, "SubFieldsCount", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(SubFieldsCount));
            __builder.AddComponentParameter(12, "dpcdRegList", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<DPAuxDecoder.Models.DPCDPldMainEle>>(dpcdRegList));
           
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
