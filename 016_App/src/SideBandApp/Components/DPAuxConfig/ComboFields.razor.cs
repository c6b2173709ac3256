/*
 * Renders a drop-down for one SubFieldDP whose ComboBoxEntries pair stored keys with display
 * texts. Each entry becomes an option showing its text, and the option whose key equals the
 * subfield's current Value is marked selected. When the user picks an option, its text is looked
 * up again to find the key, and that key becomes the new Value. The model holds keys while the
 * page shows texts.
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
    public class ComboFields : ComponentBase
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
        [Parameter] public SubFieldDP MatchingSubfield { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.OpenElement(1, "select");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnOptionSelect(e)));
            builder.AddAttribute(3, "class", "outcome");
            builder.AddAttribute(4, "style", "width:452px");
            foreach (KeyValuePair<string, string> entry in MatchingSubfield.ComboBoxEntries)
            {
                // matchTheComboBoxVal has no await, so its task is already complete and Result
                // returns the key comparison at once.
                bool isSelected = matchTheComboBoxVal(entry).Result;
                if (isSelected)
                {
                    builder.OpenElement(5, "option");
                    builder.AddAttribute(6, "selected");
                    builder.AddContent(7, entry.Value);
                    builder.CloseElement();
                }
                else
                {
                    // The options carry no value attribute, so on change the browser reports the
                    // chosen option's text as the select's value.
                    builder.OpenElement(8, "option");
                    builder.AddContent(9, entry.Value);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        public void OnOptionSelect(ChangeEventArgs e)
        {
            string edidVal = e.Value.ToString();
            // Scans in enumeration order and stops at the first entry with that text. If two
            // entries share a text, the first one's key wins, and a text with no match leaves
            // Value unchanged.
            foreach (var eachDictVal in MatchingSubfield.ComboBoxEntries)
            {
                if(eachDictVal.Value == edidVal)
                {
                    MatchingSubfield.Value = eachDictVal.Key;
                    break;
                }
            }
        }

        public async Task<bool> matchTheComboBoxVal(KeyValuePair<string,string> eachDictVal)
        {
            return MatchingSubfield.Value == eachDictVal.Key;
        }
    }
}
