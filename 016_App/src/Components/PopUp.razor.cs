/*
 * Renders a modal pop-up by hand through BuildRenderTree instead of Razor markup, and handles
 * hot-plug (HPD) control from the same dialog. Content and buttons come from the PopUpValues
 * parameter. Protocol-specific controls, chosen by FWAppObj.FWHost.ProtocolName, are read from and
 * written to injected shared models (BaseModal, CCPacket, ExerciserModal) and to FWAppObj.FWHost,
 * so values typed here persist outside the dialog. Clicks that the parent must act on are passed
 * back through EventCallback parameters, with HidePopUp carrying the chosen button text. HPD radio
 * changes go straight to the device through AppController's firmware API when a device is
 * connected.
 */
using AppFrameWork;
using Brivatra.AppController;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Constants;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.Reflection;
namespace SideBandApp.Components
{
    /// <summary>
    /// Each Build* helper writes a fixed block of render-tree sequence numbers. The blocks are
    /// spaced so they never overlap, and a helper called twice gets a base value far enough past
    /// the first call's range. The diffing relies on stable, unique sequence numbers, so any new
    /// element needs numbers outside the ranges already in use.
    /// </summary>
    public class PopUp : ComponentBase
    {
        /// <summary>
        /// Added as a valueless attribute on every element this component emits, so style rules
        /// keyed on that attribute apply to this markup; markup strings repeat it inline for the
        /// same reason.
        /// </summary>
        private const string ScopeId = "b-zyqxtywj18";

        [Inject]
        private BaseModal BaseModel { get; set; }
        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }
        [Inject] 
        IToastService toastService { get; set; }
        [Inject]
        SpinnerService _spinnerService { get; set; }
        [Inject]
        IJSRuntime JsRuntime { get; set; } 
        [Inject]
        private ConnectionModal ConModal { get; set; }  
        [Inject]
        CCPacket CCPacket { get; set; }
        [Inject]
        AnalyzerModal AnalyzerModal { get; set; }
        /// <summary>
        /// CustomAdressInfo, together with FWHost.isDPCDSelected, decides whether DisplayPort and
        /// legacy DP show the DPCD read form instead of the HPD controls.
        /// </summary>
        [Inject]
        ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// When null, BuildRenderTree emits nothing, so the parent can hide the pop-up by clearing
        /// this value.
        /// </summary>
        [Parameter]
        public PopUpModal PopUpValues { get; set; }

        /// <summary>
        /// Receives an empty string when the header close button is clicked, or the visible text of
        /// a footer button such as "Retry", so the parent can tell which choice closed the dialog.
        /// </summary>
        [Parameter]
        public EventCallback<string> HidePopUp { get; set; }

        /// <summary>
        /// Both VIC callbacks are always invoked with false by the buttons that BuildVICButton
        /// creates.
        /// </summary>
        [Parameter]
        public EventCallback<bool> GetVIC { get; set; }

        [Parameter]
        public EventCallback<bool> SetVIC { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> SrcSnkSwitch { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> SetHPDPulse { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> ReadDPCD { get; set; } 

        /// <summary>
        /// Maps the icon enum to an image path under CONSTANTS.IMAGES_PATH. Several enum values
        /// share one image, and any unlisted value falls back to the error image. BuildMessage
        /// calls this only when the icon is not None, so the None case is reached only by other
        /// callers.
        /// </summary>
        public string displayNotificationIcons()
        {
            switch (PopUpValues.PopUpIconInput)
            {
                case PopUpIcon.None:
                case PopUpIcon.Information:
                    return CONSTANTS.IMAGES_PATH + "popup/information.png";
                case PopUpIcon.Stop:
                case PopUpIcon.Error:
                case PopUpIcon.Hand:
                    return CONSTANTS.IMAGES_PATH + "popup/error.png";
                case PopUpIcon.Question:
                    return CONSTANTS.IMAGES_PATH + "popup/questionMark.png";
                case PopUpIcon.Exclamation:
                case PopUpIcon.Warning:
                    return CONSTANTS.IMAGES_PATH + "popup/warning.png";
                case PopUpIcon.Asterisk:
                    return CONSTANTS.IMAGES_PATH + "popup/asterisk.png";
                default:
                    {
                        return CONSTANTS.IMAGES_PATH + "popup/error.png";
                    }
            }
        }

        /// <summary>
        /// Handles a change on either HPD radio. e.Value is the radio's value attribute, "HPDON" or
        /// "HPDOFF", and any value not containing "HPDON" is treated as off. Both model flags are
        /// set before the device call, so the next render shows exactly one radio checked even when
        /// no device is connected or the protocol is none of the three handled ones. A null e.Value
        /// throws on ToString and ends in the catch, before any flag changes.
        /// </summary>
        public void ConfigureHPD(ChangeEventArgs e)
        {
            try
            {
                string val = e.Value.ToString();
                if (val.Contains("HPDON"))
                {
                    BaseModel.isHPDON = true;
                    BaseModel.isHPDOFF = false;
                    // The hardware command is sent only when a device is connected. Otherwise only
                    // the UI flags change, and an error is logged for the on case.
                    if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                    {
                        // Each protocol uses its own firmware call for the same HPD level: HDMI
                        // sets an HDMI HPD state, DisplayPort sends an attention VDM with the HPD
                        // level, and legacy DP sets the legacy HPD line.
                        if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetHPDoNHDMI(Brivatra.Core.APIController.HDMiHPdStates.ON);
                        }
                        else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DISPLAYPORT)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetAttentionVDMInitiate(Brivatra.Core.APIController.HPDControl.HPD_HIGH, (byte)0);
                        }
                        else if (FWAppObj.FWHost.ProtocolName == ProtocolName.LEGACY_DP)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetLegDPHPD(Brivatra.Core.APIController.HPDControl.HPD_HIGH);
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + "Connection Failed");
                    }
                }
                else
                {
                    BaseModel.isHPDOFF = true;
                    BaseModel.isHPDON = false;

                    if (AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected())
                    {
                        if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetHPDoNHDMI(Brivatra.Core.APIController.HDMiHPdStates.OFF);
                        }
                        else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DISPLAYPORT)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetAttentionVDMInitiate(Brivatra.Core.APIController.HPDControl.HPD_LOW, (byte)0);
                        }
                        else if (FWAppObj.FWHost.ProtocolName == ProtocolName.LEGACY_DP)
                        {
                            AppController.objEthExecEngine._dataHandleObj.FwAPI.SetLegDPHPD(Brivatra.Core.APIController.HPDControl.HPD_LOW);
                        }
                    } 
                }

            }
            catch (Exception ex)
            {
                // Logs the method name followed directly by the exception text. The exception is
                // swallowed, so the caller sees no failure.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name+ex);
            }
        }

        /// <summary>
        /// Bound to the ON/OFF-versus-Pulse switch. Flipping the flag makes the next render, which
        /// the event callback triggers, show the pulse form instead of the radios or the reverse.
        /// </summary>
        public void IsHPDPulseSelected()
        {
            BaseModel.isHPDPusleSelected = !BaseModel.isHPDPusleSelected;
        }

        /// <summary>
        /// Builds the dialog as a backdrop div wrapping a panel. Inside the panel come the header,
        /// an optional image, the message, an empty spacer div, optional protocol controls and the
        /// button row. The two closing calls at the end match the backdrop and panel opened here,
        /// so every helper must close whatever it opens.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (PopUpValues == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "className", "modal-backdrop");
            builder.AddAttribute(2, ScopeId);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "column");
            builder.AddAttribute(5, "class", "custom-scroll-popup popup-img-width-height flex-view outline");
            builder.AddAttribute(6, ScopeId);

            BuildHeader(builder);

            // The image section is skipped only when the path is exactly the empty string.
            if (PopUpValues.PopupImagePath != "")
            {
                BuildImage(builder);
            }

            BuildMessage(builder);
            builder.AddMarkupContent(55, $"<div class=\"form-group2 flexview\" {ScopeId}></div>");

            // Protocol controls are added only when this flag on the pop-up values is set.
            if (PopUpValues.SaveWithFileName)
            {
                BuildProtocolControls(builder);
            }

            BuildButtons(builder);

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits the title row with a close button. The close button reports an empty string
        /// through HidePopUp, which separates it from the named footer buttons.
        /// </summary>
        private void BuildHeader(RenderTreeBuilder builder)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "flexview");
            builder.AddAttribute(9, ScopeId);
            builder.OpenElement(10, "p");
            builder.AddAttribute(11, "class", "popup-title ");
            builder.AddAttribute(12, ScopeId);
            builder.OpenElement(13, "strong");
            builder.AddAttribute(14, "class", "popup-heder-font-align");
            builder.AddAttribute(15, ScopeId);
            builder.AddContent(16, PopUpValues.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(18, "button");
            builder.AddAttribute(19, "style", "margin-bottom: 15px");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "class", "close");
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HidePopUp.InvokeAsync("")));
            builder.AddAttribute(23, ScopeId);
            builder.AddContent(24, "×");
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a divider and a centred image whose source is PopupImagePath appended to
        /// CONSTANTS.IMAGES_PATH.
        /// </summary>
        private void BuildImage(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(25, $"<hr class=\"horizontal-ruler\" {ScopeId}>");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "style", "text-align:center");
            builder.AddAttribute(28, ScopeId);
            builder.OpenElement(29, "img");
            builder.AddAttribute(30, "class", "popup-img");
            builder.AddAttribute(31, "src", CONSTANTS.IMAGES_PATH + PopUpValues.PopupImagePath);
            builder.AddAttribute(32, "alt", "popup-image");
            builder.AddAttribute(33, ScopeId);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits two columns: the icon column, which is always opened but left empty when the icon
        /// is None, and the message column with PopUpValues.Message as text content.
        /// </summary>
        private void BuildMessage(RenderTreeBuilder builder)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "flexview");
            builder.AddAttribute(36, ScopeId);
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "form-group1 flexview");
            builder.AddAttribute(39, ScopeId);
            if (PopUpValues.PopUpIconInput != PopUpIcon.None)
            {
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, ScopeId);
                builder.OpenElement(42, "img");
                builder.AddAttribute(43, "src", displayNotificationIcons());
                builder.AddAttribute(44, "alt", "popup-icon");
                builder.AddAttribute(45, "class", "notification-icons");
                builder.AddAttribute(46, ScopeId);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "form-group2 display-message-div flexview");
            builder.AddAttribute(50, ScopeId);
            builder.OpenElement(51, "strong");
            builder.AddAttribute(52, "class", "displayMessage align-popup-message");
            builder.AddAttribute(53, ScopeId);
            builder.AddContent(54, PopUpValues.Message);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Chooses the extra controls by protocol. HDMI gets the VIC editor, a divider and HPD
        /// controls bound to a string pulse length with a 100ms default note. DisplayPort and
        /// legacy DP get the DPCD read form when DPCD is selected and custom address info is set,
        /// and otherwise HPD controls. DisplayPort binds an integer pulse with no note; legacy DP
        /// binds the string pulse with a 7ms note. Any other protocol adds nothing.
        /// </summary>
        private void BuildProtocolControls(RenderTreeBuilder builder)
        {
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
            {
                BuildVICEditor(builder);
                builder.AddMarkupContent(92, $"<hr class=\"lineclasscss\" {ScopeId}>");
                BuildHPDControls(builder, "TimeDuration :", false, "NOTE : If Set Pulse button is clicked Without Entering the Duration (Default : 100ms)");
            }
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DISPLAYPORT)
            {
                if (FWAppObj.FWHost.isDPCDSelected && ExerciserModal.CustomAdressInfo)
                {
                    BuildDPCDRead(builder, "Number of Bytes : (Max 1024)");
                }
                else
                {
                    BuildHPDControls(builder, "TimeDuration (ms) :", true, null);
                }
            }
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.LEGACY_DP)
            {
                if (FWAppObj.FWHost.isDPCDSelected && ExerciserModal.CustomAdressInfo)
                {
                    BuildDPCDRead(builder, "Number of Bytes :");
                }
                else
                {
                    BuildHPDControls(builder, "TimeDuration :", false, "NOTE : If Set Pulse button is clicked Without Entering the Duration (Default : 7ms)");
                }
            }
        }

        /// <summary>
        /// The textarea is two-way bound to BaseModel.VicData on every keystroke through oninput.
        /// The Get and Set buttons appear only when the pop-up's button set is Click.
        /// </summary>
        private void BuildVICEditor(RenderTreeBuilder builder)
        {
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "style", "display: flex;");
            builder.AddAttribute(58, ScopeId);
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, ScopeId);
            builder.OpenElement(61, "textarea");
            builder.AddAttribute(62, "cols", "40");
            builder.AddAttribute(63, "rows", "5");
            builder.AddAttribute(64, "style", "width:400px; height:100px;");
            builder.AddAttribute(65, "type", "text");
            builder.AddAttribute(66, "value", BindConverter.FormatValue(BaseModel.VicData));
            builder.AddAttribute(67, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => BaseModel.VicData = value, BaseModel.VicData));
            // Tells the renderer that the binder above updates "value", so the textarea's DOM
            // value is kept in step with the model across re-renders.
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(68, ScopeId);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "break");
            builder.AddAttribute(72, ScopeId);
            if (PopUpValues.Buttons.Equals(PopUpButtons.Click))
            {
                // BuildVICButton uses nine sequence numbers from its base: 73 covers 73 to 81,
                // which leaves 82 for the line break, and 83 covers 83 to 91, which leaves 92 for
                // the divider emitted after this editor.
                BuildVICButton(builder, 73, "Get VICs from EDID", GetVIC);
                builder.AddMarkupContent(82, $"<br {ScopeId}>");
                BuildVICButton(builder, 83, "Set VICs to EDID", SetVIC);
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps a button in an anchor pointing to /Exerciser, so a click invokes the callback with
        /// false and the anchor also leads to that page.
        /// </summary>
        private void BuildVICButton(RenderTreeBuilder builder, int sequence, string text, EventCallback<bool> callback)
        {
            builder.OpenElement(sequence, "a");
            builder.AddAttribute(sequence + 1, "href", "/Exerciser");
            builder.AddAttribute(sequence + 2, ScopeId);
            builder.OpenElement(sequence + 3, "button");
            builder.AddAttribute(sequence + 4, "class", "popupButtons buttonclass");
            builder.AddAttribute(sequence + 5, "style", "font-size: 15px;");
            builder.AddAttribute(sequence + 6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => callback.InvokeAsync(false)));
            builder.AddAttribute(sequence + 7, ScopeId);
            builder.AddContent(sequence + 8, text);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Always shows the mode switch, then either the pulse form or the steady ON/OFF radios,
        /// depending on BaseModel.isHPDPusleSelected. The remaining arguments pass straight through
        /// to BuildHPDPulse.
        /// </summary>
        private void BuildHPDControls(RenderTreeBuilder builder, string durationLabel, bool numericPulse, string defaultNote)
        {
            BuildHPDSwitch(builder);
            if (BaseModel.isHPDPusleSelected)
            {
                BuildHPDPulse(builder, durationLabel, numericPulse, defaultNote);
            }
            else
            {
                BuildHPDRadios(builder);
            }
        }

        /// <summary>
        /// Uses sequence numbers 200 to 215. The checkbox's checked state mirrors
        /// isHPDPusleSelected, and clicking it calls IsHPDPulseSelected to flip that flag.
        /// </summary>
        private void BuildHPDSwitch(RenderTreeBuilder builder)
        {
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "style", "display: flex; justify-content:center; align-items:center;gap: 12px;");
            builder.AddAttribute(202, ScopeId);
            builder.AddMarkupContent(203, $"<label {ScopeId}>HPD ON/OFF</label>");
            builder.OpenElement(204, "label");
            builder.AddAttribute(205, "class", "switcharea");
            builder.AddAttribute(206, ScopeId);
            builder.OpenElement(207, "input");
            builder.AddAttribute(208, "type", "checkbox");
            builder.AddAttribute(209, "name", "HPDOnOffPulse");
            builder.AddAttribute(210, "id", "HPDOnOffPulse");
            builder.AddAttribute(211, "checked", BaseModel.isHPDPusleSelected);
            builder.AddAttribute(212, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IsHPDPulseSelected));
            builder.AddAttribute(213, ScopeId);
            builder.CloseElement();
            builder.AddMarkupContent(214, $"<span class=\"sliderarea round\" {ScopeId}></span>");
            builder.CloseElement();
            builder.AddMarkupContent(215, $"<label {ScopeId}>HPD Pulse</label>");
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence numbers 220 to 247. With numericPulse true, the input binds to the integer
        /// BaseModel.HPDPulse; otherwise it binds to the string BaseModel.hPDpulseLength. Both
        /// bindings use distinct sequence numbers, so switching protocols does not reuse a slot for
        /// a different binder type.
        /// </summary>
        private void BuildHPDPulse(RenderTreeBuilder builder, string durationLabel, bool numericPulse, string defaultNote)
        {
            builder.OpenElement(220, "div");
            builder.AddAttribute(221, "style", "display:flex; align-items:center; padding:13px 50px");
            builder.AddAttribute(222, ScopeId);
            builder.AddMarkupContent(223, $"<label style=\"flex:1\" {ScopeId}>{durationLabel}</label>");
            builder.OpenElement(224, "input");
            // The duration input and the Set Pulse button are disabled while CCPacket reports
            // offline mode.
            builder.AddAttribute(225, "disabled", CCPacket.IsOfflineMode);
            builder.AddAttribute(226, "style", "flex:1");
            builder.AddAttribute(227, "type", "text");
            if (numericPulse)
            {
                builder.AddAttribute(228, "value", BindConverter.FormatValue(BaseModel.HPDPulse));
                builder.AddAttribute(229, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => BaseModel.HPDPulse = value, BaseModel.HPDPulse));
            }
            else
            {
                builder.AddAttribute(230, "value", BindConverter.FormatValue(BaseModel.hPDpulseLength));
                builder.AddAttribute(231, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => BaseModel.hPDpulseLength = value, BaseModel.hPDpulseLength));
            }
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(232, ScopeId);
            builder.CloseElement();
            builder.CloseElement();

            if (defaultNote != null)
            {
                // defaultNote is inserted as raw markup rather than encoded text, so it may
                // contain HTML. A null note leaves the paragraph out.
                builder.AddMarkupContent(233, $"<p style=\"text-align:center\" {ScopeId}><strong {ScopeId}>{defaultNote}</strong></p>");
            }

            builder.OpenElement(234, "div");
            builder.AddAttribute(235, "style", "display:flex; align-items:center; padding: 13px 50px; justify-content: center");
            builder.AddAttribute(236, ScopeId);
            builder.OpenElement(237, "div");
            builder.AddAttribute(238, ScopeId);
            builder.OpenElement(239, "a");
            builder.AddAttribute(240, "href", "/Exerciser");
            builder.AddAttribute(241, ScopeId);
            builder.OpenElement(242, "button");
            builder.AddAttribute(243, "disabled", CCPacket.IsOfflineMode);
            builder.AddAttribute(244, "class", "btn btn-primary-own");
            // The click is forwarded to the parent's SetHPDPulse callback with the mouse event,
            // and the surrounding anchor also points to /Exerciser.
            builder.AddAttribute(245, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetHPDPulse));
            builder.AddAttribute(246, ScopeId);
            builder.AddContent(247, "Set Pulse");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Groups the two HPD radios. Each BuildHPDRadio call uses twelve sequence numbers, so base
        /// 253 covers 253 to 264 and base 265 covers 265 to 276.
        /// </summary>
        private void BuildHPDRadios(RenderTreeBuilder builder)
        {
            builder.OpenElement(250, "div");
            builder.AddAttribute(251, "style", "display: flex;flex-direction: column;padding: 10px 25px;gap: 10px;");
            builder.AddAttribute(252, ScopeId);
            BuildHPDRadio(builder, 253, "HPDON", BaseModel.isHPDON, "Hot Plug On");
            BuildHPDRadio(builder, 265, "HPDOFF", BaseModel.isHPDOFF, "Hot Plug Off");
            builder.CloseElement();
        }

        /// <summary>
        /// The state string serves as the radio id, its value and the label's for target.
        /// ConfigureHPD reads it back through the change event. The shared name "HPD_ctrl" makes
        /// the browser keep only one radio selected.
        /// </summary>
        private void BuildHPDRadio(RenderTreeBuilder builder, int sequence, string state, bool isChecked, string text)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, ScopeId);
            builder.OpenElement(sequence + 2, "input");
            builder.AddAttribute(sequence + 3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ConfigureHPD));
            builder.AddAttribute(sequence + 4, "type", "radio");
            builder.AddAttribute(sequence + 5, "id", state);
            builder.AddAttribute(sequence + 6, "name", "HPD_ctrl");
            builder.AddAttribute(sequence + 7, "value", state);
            // The checked state comes from the BaseModel flags that ConfigureHPD sets, so a
            // re-render shows the last chosen state rather than the browser's own selection.
            builder.AddAttribute(sequence + 8, "checked", isChecked);
            builder.AddAttribute(sequence + 9, "disabled", CCPacket.IsOfflineMode);
            builder.AddAttribute(sequence + 10, ScopeId);
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 11, $"<label for=\"{state}\" {ScopeId}>{text}</label>");
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence numbers 300 to 329. The start address and byte count inputs bind as
        /// integers directly to FWAppObj.FWHost, where they stay after the dialog closes. Read
        /// forwards the click to the parent's ReadDPCD callback. The byte-count label text is
        /// supplied by the caller, and no limit is applied here.
        /// </summary>
        private void BuildDPCDRead(RenderTreeBuilder builder, string bytesLabel)
        {
            builder.OpenElement(300, "div");
            builder.AddAttribute(301, "style", "display:flex; align-items:center; padding:13px 50px");
            builder.AddAttribute(302, ScopeId);
            builder.AddMarkupContent(303, $"<label style=\"flex:1\" {ScopeId}>StartAdress :</label>");
            builder.OpenElement(304, "input");
            builder.AddAttribute(305, "style", "flex:1");
            builder.AddAttribute(306, "type", "text");
            builder.AddAttribute(307, "value", BindConverter.FormatValue(FWAppObj.FWHost.DPCDStartAddress));
            builder.AddAttribute(308, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => FWAppObj.FWHost.DPCDStartAddress = value, FWAppObj.FWHost.DPCDStartAddress));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(309, ScopeId);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(310, "div");
            builder.AddAttribute(311, "style", "display:flex; align-items:center; padding:13px 50px");
            builder.AddAttribute(312, ScopeId);
            builder.AddMarkupContent(313, $"<label style=\"flex:1\" {ScopeId}>{bytesLabel}</label>");
            builder.OpenElement(314, "input");
            builder.AddAttribute(315, "style", "flex:1");
            builder.AddAttribute(316, "type", "text");
            builder.AddAttribute(317, "value", BindConverter.FormatValue(FWAppObj.FWHost.DPCDTotalCountReq));
            builder.AddAttribute(318, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => FWAppObj.FWHost.DPCDTotalCountReq = value, FWAppObj.FWHost.DPCDTotalCountReq));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(319, ScopeId);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(320, "div");
            builder.AddAttribute(321, "style", "display:flex; align-items:center; padding: 13px 50px; justify-content: center");
            builder.AddAttribute(322, ScopeId);
            builder.OpenElement(323, "div");
            builder.AddAttribute(324, ScopeId);
            builder.OpenElement(325, "button");
            builder.AddAttribute(326, "class", "btn btn-primary-own");
            builder.AddAttribute(327, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ReadDPCD));
            builder.AddAttribute(328, ScopeId);
            builder.AddContent(329, "Read");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Picks the footer buttons from PopUpValues.Buttons. Any value not listed, including
        /// Click, leaves only the empty timer div in the row.
        /// </summary>
        private void BuildButtons(RenderTreeBuilder builder)
        {
            builder.OpenElement(378, "div");
            builder.AddAttribute(379, "class", "popupbuttons-align flexview");
            builder.AddAttribute(380, ScopeId);
            builder.AddMarkupContent(381, $"<div class=\"align-timer-text\" {ScopeId}></div>");
            if (PopUpValues.Buttons.Equals(PopUpButtons.OK))
            {
                // BuildPopUpButton uses eight sequence numbers from its base, offsets 0 to 7, so
                // bases 390, 400 and 410 stay apart, for example 400 covers 400 to 407.
                BuildPopUpButton(builder, 390, "Ok", "popupButtons btnCssOk");
            }
            else if (PopUpValues.Buttons.Equals(PopUpButtons.OKCancel))
            {
                BuildPopUpButton(builder, 390, "Ok", "popupButtons btn-primary");
                BuildPopUpButton(builder, 400, "Cancel", "popupButtons btn-secondary");
            }
            else if (PopUpValues.Buttons.Equals(PopUpButtons.AbortRetryIgnore))
            {
                BuildPopUpButton(builder, 390, "Abort", "popupButtons btn-danger");
                BuildPopUpButton(builder, 400, "Retry", "popupButtons btn-warning");
                BuildPopUpButton(builder, 410, "Ignore", "popupButtons btn-info");
            }
            else if (PopUpValues.Buttons.Equals(PopUpButtons.YesNoCancel))
            {
                BuildPopUpButton(builder, 390, "Yes", "popupButtons btn-success");
                BuildPopUpButton(builder, 400, "No", "popupButtons btn-warning");
                BuildPopUpButton(builder, 410, "Cancel", "popupButtons btn-danger");
            }
            else if (PopUpValues.Buttons.Equals(PopUpButtons.YesNo))
            {
                BuildPopUpButton(builder, 390, "Yes", "popupButtons btn-success");
                BuildPopUpButton(builder, 400, "No", "popupButtons btn-danger");
            }
            else if (PopUpValues.Buttons.Equals(PopUpButtons.RetryCancel))
            {
                BuildPopUpButton(builder, 390, "Retry", "popupButtons btn-warning");
                BuildPopUpButton(builder, 400, "Cancel", "popupButtons btn-danger");
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Each button reports its own visible text through HidePopUp. Clicking "Cancel" invokes
        /// HidePopUp with "Cancel", so the parent compares against these exact strings.
        /// </summary>
        private void BuildPopUpButton(RenderTreeBuilder builder, int sequence, string buttonName, string cssClass)
        {
            builder.OpenElement(sequence, "a");
            // The two-argument overload adds the href attribute with no explicit value.
            builder.AddAttribute(sequence + 1, "href");
            builder.AddAttribute(sequence + 2, ScopeId);
            builder.OpenElement(sequence + 3, "button");
            builder.AddAttribute(sequence + 4, "class", cssClass);
            builder.AddAttribute(sequence + 5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HidePopUp.InvokeAsync(buttonName)));
            builder.AddAttribute(sequence + 6, ScopeId);
            builder.AddContent(sequence + 7, buttonName);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
