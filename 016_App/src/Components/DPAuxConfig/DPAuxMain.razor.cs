/*
 * Renders one flex row for each entry of modesFlds. Each row holds the field's name in a label
 * column 30% wide, followed by a SubFields component that receives that entry's SubFields list and
 * draws its editors. The row style keeps the content on one line, cuts overflow with an ellipsis
 * and adds 20px of bottom padding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Components.DPAuxConfig.AUXModel;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components.DPAuxConfig
{
    public class DPAuxMain:ComponentBase
    {
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] IToastService toastService { get; set; }
        [Inject] BaseModal BaseModel { get; set; }
        [Inject] SpinnerService _spinnerService { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ConnectionModal ConModal { get; set; }
        [Inject] CCPacket CCPacket { get; set; }
        [Inject] AnalyzerModal AnalyzerModal { get; set; }
        [Inject] ExerciserModal ExerciserModal { get; set; }
        [Parameter] public List<AltModesFlds> modesFlds { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null modesFlds throws here, and an empty list renders nothing.
            foreach (AltModesFlds eachField in modesFlds)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "style", "display:flex;white-space: nowrap; overflow: hidden;text-overflow: ellipsis;padding-bottom: 20px;");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "style", "width:30%");
                builder.AddContent(4, eachField.FieldName);
                builder.CloseElement();
                builder.AddMarkupContent(5, "\r\n        ");
                builder.OpenComponent<SubFields>(6);
                // The list reference itself is handed down. Edits that the child editors make to
                // each SubFieldDP's Value therefore land on the same objects held in modesFlds.
                builder.AddComponentParameter(7, "Subfields", eachField.SubFields);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
    }    
}
