/*
 * Renders a row of two switch-styled checkboxes, SINK/SOURCE and ATTACH/DETACH, placed among empty
 * grid column divs. Neither toggle holds state here: the checked values come from
 * ExerciserModal.PdsourceSink and ExerciserModal.AttachDetach at each render, and clicks are
 * handed to the parent through SrcSnkSwitch and AttachDetachSwitch. A toggle therefore changes
 * only after the parent updates the model and this component renders again. Two private helpers
 * forward to the shared AppController engine to switch to DP over Type-C and to apply the default
 * VDM setup, and each discards any exception.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Microsoft.JSInterop;
using System;
using Microsoft.AspNetCore.Components.Rendering;
using Brivatra.AppController;

namespace SideBandApp.Components

{
    public class PDNavBar : ComponentBase
    {
        bool ComBoxSelectedMatch;
        int CheckComboSelectedValue;
        string CheckComboSelectedString = "";

        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
        [Inject]
        private BaseModal BaseModel { get; set; }

        [Inject]
        private SCDCSModel DPCDModel { get; set; }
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

        [Parameter]
        public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> StartHSADC { get; set; }
        [Parameter]
        public EventCallback<MouseEventArgs> PdDPsourceSink { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> AttachDetachSwitch { get; set; }
     
        /// <summary>
        /// Property For Enable/Disable For PD Content
        /// </summary>
        public static bool PD_Enabled { get; set; }

        /// <summary>
        /// Function for Switch Pair set to DP Over TypeC side
        /// </summary>
        private void SwitchDP()
        {
            // Any exception from the engine is discarded, so the caller learns nothing of a
            // failure.
            try
            {
                AppController.objEthExecEngine.SwitchToDPOverTypeC();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Default cofiguration set for VDM
        /// </summary>
        private void VDMConfig()
        {
            // Same pattern as SwitchDP: errors from SetDefaultVDM are discarded.
            try
            {
                AppController.objEthExecEngine.SetDefaultVDM();
            }
            catch (Exception) { }
        }
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Layout inside the row: a col-1 Source/Sink switch, an empty col-2 spacer, a col-2
            // Attach/Detach switch, then empty col-3 and col-1 spacers.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-1 zero-pad");

            builder.OpenElement(4, "label");
            builder.AddAttribute(5, "class", "toggle label-style");
            // Matches the input id "SourceSink" below; the input is also nested inside this label,
            // so a click on either caption toggles it.
            builder.AddAttribute(6, "for", "SourceSink");
            builder.AddAttribute(7, "style", "display:flex;margin-bottom: -4px;");
            builder.AddMarkupContent(8, "<label class=\"switch-style\" style=\"margin-right: 4px; margin-left:10px\" >SINK</label>\r\n            ");
            builder.OpenElement(9, "input");
            builder.AddAttribute(10, "class", "toggle__input");
            builder.AddAttribute(11, "name", "sourceSink");
            builder.AddAttribute(12, "type", "checkbox");
            builder.AddAttribute(13, "id", "SourceSink");
            // Bound one way: the box shows the model value but a click does not write it back, so
            // only SrcSnkSwitch can change the model.
            builder.AddAttribute(14, "checked", ExerciserModal.PdsourceSink);
            builder.AddAttribute(15, "onclick", SrcSnkSwitch);
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n            <div class=\"toggle__fill\" style=\"margin-top: 7px;\" ></div>\r\n            ");
            builder.AddMarkupContent(17, "<label class=\"switch-style\" style=\" margin-left: 4px; margin-right: -13px;\" >SOURCE</label>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n    <div class=\"col-2\" ></div>\r\n    ");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-2 zero-pad");
            builder.OpenElement(21, "label");
            builder.AddAttribute(22, "class", "toggle label-style");
            // Pairs with the id "AttAchDetach" on the input below; the two strings must match
            // exactly, case included.
            builder.AddAttribute(23, "for", "AttAchDetach");
            builder.AddAttribute(24, "style", "display:flex;margin-bottom: -4px;");
            builder.AddMarkupContent(25, "<label class=\"switch-style\" style=\"margin-right: 4px; margin-left:10px\" >ATTACH</label>\r\n            ");
            builder.OpenElement(26, "input");
            builder.AddAttribute(27, "class", "toggle__input");
            builder.AddAttribute(28, "name", "attachDetach");
            builder.AddAttribute(29, "type", "checkbox");
            builder.AddAttribute(30, "id", "AttAchDetach");
            // Same one-way pattern as the Source/Sink box: AttachDetachSwitch must update
            // ExerciserModal.AttachDetach for the box to follow.
            builder.AddAttribute(31, "checked", ExerciserModal.AttachDetach);
            builder.AddAttribute(32, "onclick", AttachDetachSwitch);
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n            <div class=\"toggle__fill\" style=\"margin-top: 7px;\" ></div>\r\n            ");
            builder.AddMarkupContent(34, "<label class=\"switch-style\" style=\" margin-left: 4px; margin-right: -13px;\" >DETACH</label>");
            builder.CloseElement();
            builder.CloseElement();
            // Closing spacer columns, after which the row div is closed.
            builder.AddMarkupContent(35, "\r\n    <div class=\"col-3\" ></div>\r\n\r\n    <div class=\"col-1\" ></div>");
            builder.CloseElement();
        }
    }

}
