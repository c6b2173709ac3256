/*
 * Renders a settings panel only when BaseModel.CheckModeSelectedValue is 1, showing the selected
 * mode name, a Sink/Source switch, the EDID file name and a Close button. The mode name comes from
 * Updatefields through a small number-to-name table, so in this panel it is always "HDMI". The
 * switch's checked state is read from ExerciserModal.sourceSink and its click goes to the parent's
 * SrcSnkSwitch, while a click on the slider runs Colorchange, which rewrites static style strings
 * that the next render reads. The Close button calls the parent's HidePopUp with an empty string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;

namespace SideBandApp.Components
{
    public class ModeChangesView : ComponentBase
    {

        /// <summary>
        /// Callback for the source/sink switch
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }
        [Parameter]
        public EventCallback<string> HidePopUp { get; set; }

        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
        [Inject]
        private BaseModal BaseModel { get; set; }

        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }
        [Inject]
        private IToastService toastService { get; set; }

        [Inject]
        private SpinnerService _spinnerService { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ConnectionModal ConModal { get; set; }

        [Inject]
        private CCPacket CCPacket { get; set; }


        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }

        /// <summary>
        /// Holds the last name found by Updatefields; it keeps its old value when a lookup misses.
        /// </summary>
        public string SelectedMode { get; set; } = "";

        /// <summary>
        /// Function to Update Fields
        /// </summary>
        /// <returns></returns>
        public string Updatefields()
        {
            try
            {
                // A value that is not in the table (anything but 1, 2 or 3) skips this branch and
                // gives an empty string; any exception is discarded with the same result.
                if (ModeSelected.ContainsKey(BaseModel.CheckModeSelectedValue))
                {
                    SelectedMode = ModeSelected[BaseModel.CheckModeSelectedValue];
                    return SelectedMode;
                }
            }
            catch (Exception) { }
            return string.Empty;
        }
        /// <summary>
        /// Maps mode numbers to names: 1 to "HDMI", 2 to "PD", 3 to "DP".
        /// </summary>
        Dictionary<int, string> ModeSelected = new Dictionary<int, string>()
        {
            {1,"HDMI"},
            {2,"PD"},
            {3,"DP"}
        };

        /// <summary>
        /// Static, so these colours are shared by every instance of this component; at start Sink
        /// is green and Source red.
        /// </summary>
        public static string statusColorSink { get; set; } = "color:#009601";
        public static string statusColorSource { get; set; } = "color:red";
        /// <summary>
        /// CSS Color Change
        /// </summary>
        public void Colorchange()
        {
            try
            {
                // The two checks are complementary, so exactly one label is green: sourceSink true
                // gives Sink green and Source red, and false gives the reverse.
                if (ExerciserModal.sourceSink)
                {
                    statusColorSink = "Color:#009601";
                }
                else
                {
                    statusColorSink = "Color:red";
                }
                if (!ExerciserModal.sourceSink)
                {
                    statusColorSource = "Color:#009601";
                }
                else
                {
                    statusColorSource = "Color:red";
                }

            }
            catch (Exception) { }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Any other mode value renders nothing at all.
            if (BaseModel.CheckModeSelectedValue == 1)
            {
                // Sequence numbers identify each call site to the renderer's diff, so each must
                // stay a fixed literal that is unique within this method.
                builder.OpenElement(0, "div");
                builder.OpenElement(1, "label");
                builder.AddContent(2, "Selected Mode: ");
                builder.AddContent(3, Updatefields());
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(4, "\r\n    ");
                builder.OpenElement(5, "div");
                builder.AddMarkupContent(6, "<label>Tester Role:</label>\r\n        ");
                builder.OpenElement(7, "label");
                builder.AddAttribute(8, "class", "testerfont");
                // Read at render time, so a colour set by Colorchange appears only once the
                // component renders again.
                builder.AddAttribute(9, "style", statusColorSink);
                builder.AddContent(10, "Sink");
                builder.CloseElement();
                builder.AddMarkupContent(11, "\r\n        ");
                builder.OpenElement(12, "label");
                builder.AddAttribute(13, "class", "switch");
                builder.OpenElement(14, "input");
                builder.AddAttribute(15, "type", "checkbox");
                builder.AddAttribute(16, "checked", ExerciserModal.sourceSink);
                builder.AddAttribute(17, "onclick", SrcSnkSwitch);
                builder.CloseElement();
                builder.AddMarkupContent(18, "\r\n            ");
                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "slider");
                // Created with this component as receiver, so after Colorchange runs the component
                // re-renders and picks up the new colours.
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Colorchange));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(22, "\r\n        ");
                builder.OpenElement(23, "label");
                builder.AddAttribute(24, "class", "testerfont");
                builder.AddAttribute(25, "style", statusColorSource);
                builder.AddContent(26, "Source");
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(27, "div");
                builder.OpenElement(28, "label");
                builder.AddContent(29, "Edid Updated File : ");
                builder.AddContent(30, BaseModel.EdidFilename);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(31, "\r\n    ");
                builder.OpenElement(32, "div");
                // Captured by the lambda below and never reassigned, so HidePopUp always receives
                // an empty string.
                string buttonName = "";
                builder.OpenElement(33, "a");
                // The button is nested in a link to /Exerciser, so a click both raises HidePopUp
                // and lands on that anchor.
                builder.AddAttribute(34, "href", "/Exerciser");
                builder.OpenElement(35, "button");
                builder.AddAttribute(36, "class", "popupButtons buttonclass ");
                builder.AddAttribute(37, "style", "width:50%; float:right; font-size: 15px; background-color: Red");
                builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => HidePopUp.InvokeAsync(buttonName)));
                builder.AddContent(39, "Close");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}
