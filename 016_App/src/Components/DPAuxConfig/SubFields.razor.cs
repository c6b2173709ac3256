/*
 * Lays out the editable subfields of one field inside a container 60% wide and picks an editor for
 * each entry from its FieldType. Type 1 becomes a TextFields text box and type 2 a ComboFields
 * drop-down. Each editor receives the SubFieldDP object itself as MatchingSubfield, so edits write
 * straight back into the shared object. Null entries and any other FieldType values produce no
 * output.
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
    public class SubFields : ComponentBase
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
        [Parameter] public List<SubFieldDP> Subfields { get; set; }
        /// <summary>
        /// Holds the entry most recently handed to a child during rendering. It is overwritten at
        /// each matching entry and is read only to pass that entry on.
        /// </summary>
        SubFieldDP eachSubfield;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "width:60%");
            foreach (SubFieldDP subField in Subfields)
            {
                if (subField != null)
                {
                    if (subField.FieldType == 1)
                    {
                        eachSubfield = subField;
                        builder.OpenComponent<TextFields>(2);
                        builder.AddComponentParameter(3, "MatchingSubfield", eachSubfield);
                        builder.CloseComponent();
                    }
                    // This is a separate if and not an else-if. A subfield has a single FieldType
                    // value, so at most one of the two editors is emitted per entry.
                    if (subField.FieldType == 2)
                    {
                        eachSubfield = subField;
                        builder.OpenComponent<ComboFields>(4);
                        builder.AddComponentParameter(5, "MatchingSubfield", eachSubfield);
                        builder.CloseComponent();
                    }
                }
            }
            builder.CloseElement();
        }
    }
}
