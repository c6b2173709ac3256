/*
 * Draws a label and a text box for one SubFieldDP and writes the typed text back into its Value
 * when the box changes. The box starts out showing the current Value. The change handler checks
 * the text against a hex-style pattern before storing it. Two helpers convert between a hex string
 * and a byte list, using two characters per byte.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Components.DPAuxConfig.AUXModel;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System.Text.RegularExpressions;

namespace SideBandApp.Components.DPAuxConfig
{
    public class TextFields : ComponentBase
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
        List<byte> pldBytes = new List<byte>();
        [Parameter] public SubFieldDP MatchingSubfield { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With no subfield nothing is rendered, so the parent gets an empty slot.
            if (MatchingSubfield != null)
            {
                string fieldValue = "";
                if (MatchingSubfield.Value != "")
                {
                    fieldValue = MatchingSubfield.Value;
                }
                builder.OpenElement(0, "div");
                builder.OpenElement(1, "span");
                builder.AddAttribute(2, "style", "height:2px;width: 65%;text-overflow: ellipsis;display: inline-block;max-width: 100%; margin-bottom: 5px;");
                builder.AddContent(3, MatchingSubfield.SubFieldName);
                builder.CloseElement();
                builder.AddMarkupContent(4, "\r\n        ");
                builder.OpenElement(5, "input");
                builder.AddAttribute(6, "style", "height:19px");
                builder.AddAttribute(7, "type", "text");
                builder.AddAttribute(8, "value", fieldValue);
                // A text input's onchange fires when the box loses focus after an edit, not on
                // each keystroke. The new text then goes to updatVDM.
                builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => updatVDM(e.Value.ToString())));
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        public void updatVDM(string val)
        {
                try
                {
                    // Matches only hex digits, commas, the letter x, whitespace and asterisks, in
                    // any order or count. Inside the brackets the * is a literal character, and an
                    // empty string also matches.
                    string pattern = @"^[A-Fa-f0-9,x\s*]*$";
                    Regex reg = new Regex(pattern);
                    if (reg.IsMatch(val))
                    {
                        Console.WriteLine("true");
                    }
                    else
                    {
                        Console.WriteLine("false");
                    }
                    // The text is stored whether or not it matched. The match decides only what
                    // gets written to the console.
                    MatchingSubfield.Value = val;
                }
                catch (Exception)
                {
                }
        }
        /// <summary>
        /// Reads the string two characters at a time as hex, so "0A1F" gives bytes 10 and 31. With
        /// an odd length, the last Substring runs past the end and throws.
        /// </summary>
        public List<byte> ToByteList(string val)
        {
            return Enumerable.Range(0, val.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(val.Substring(x, 2), 16))
                    .ToList();
        }
        public string convertListOfBytesToString(List<byte> pldData)
        {
            string pldValStr = "";
            // BitConverter.ToString yields text such as "0A-1F". Splitting on the dashes and
            // joining with no separator gives "0A1F", the form that ToByteList reads back. An
            // empty list gives an empty string.
            string str = BitConverter.ToString(pldData.ToArray());
            String[] dataArray = str.Split('-');
            var array = dataArray.Select(s => s).ToArray();
            pldValStr = string.Join("", array);
            return pldValStr;
        }

    }
}
