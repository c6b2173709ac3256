/*
 * Renders one DPCD sub-field as a description label, a hex text input and a label showing the
 * allowed maximum. Each keystroke goes through the DpcdSubfieldValue setter, which filters the
 * text, checks it against MaxVal and writes the parsed number into DPCDSubField.Value. A change
 * event then adds the parent element's address to ExerciserModal.DpcdAddressLoc.
 */
using DPAuxDecoder.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;

namespace SideBandApp.Components
{
    public class DPCDTextBox : ComponentBase
    {
        /// <summary>
        /// Holds either the int taken from DPCDSubField.Value or the filtered hex string typed by
        /// the user, so the getter must handle both.
        /// </summary>
        public dynamic _dpcdSubfieldValue;

        [Parameter]
        public SubField MacthingSubFld { get; set; }

        [Parameter]
        public DPCDPldMainEle DPCDPldMainEle { get; set; }

        [Parameter]
        public DPCDPldSubEle DPCDSubField { get; set; }

        [Inject]
        private ApexPlotModal apexPLotModel { get; set; }

        [Inject]
        private IToastService toastService { get; set; }

        [Inject]
        private BaseModal BaseModel { get; set; }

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

        [Inject]
        private ExerciserModal ExerciserModal { get; set; }

        protected override void OnInitialized()
        {


            _dpcdSubfieldValue = DPCDSubField.Value;
        }

        /// <summary>
        /// Re-reads the model value each time parameters arrive, so the box shows the current
        /// sub-field value after a re-render.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                // Update the _dpcdSubfieldValue when a new parameter is received
                _dpcdSubfieldValue = DPCDSubField.Value;
            }
            catch (Exception ex) 
            { 
            
            }
        }
        private string DpcdSubfieldValue
        {
            // An int is shown as uppercase hex (26 becomes "1A"), and a string is shown as already
            // filtered.
            get => ((object)_dpcdSubfieldValue) is int intValue ? intValue.ToString("X") : _dpcdSubfieldValue.ToString();
            set
            {
                string regex = @"[^a-fA-F0-9]";
                // Removes every non-hex character, so "0x1G" becomes "01".
                _dpcdSubfieldValue = System.Text.RegularExpressions.Regex.Replace(value, regex, "");

                // Empty text leaves DPCDSubField.Value unchanged.
                if (_dpcdSubfieldValue != "")
                {
                    // Too-large input clears the box and shows a warning without touching the
                    // model.
                    if (Convert.ToInt32(_dpcdSubfieldValue, 16) > DPCDSubField.MaxVal)
                    {
                        _dpcdSubfieldValue = "";
                        toastService.ShowWarning("Please enter inputs within valid range", "");
                        return;
                    }
                    DPCDSubField.Value = Convert.ToInt32(_dpcdSubfieldValue, 16);
                }
            }
        }


        public int getMaxSize()
        {
            // Bit width of the field: StBit 2 and EndBit 5 give 4 bits, so the maximum is 15.
            int MaxSize = DPCDSubField.EndBit - DPCDSubField.StBit + 1;

            int MaxValue = (int)Math.Pow(2, MaxSize) - 1;
            return MaxValue;
        }

        public void updatData()
        {
            try
            {
                ExerciserModal.DpcdAddressLoc.Add(DPCDPldMainEle.Addr);
            }
            catch (Exception e)
            {
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Hex digits needed for the field width, rounded up: 8 bits gives (7+4)/4 = 2, and 1
            // bit gives 1.
            int maxLength = (DPCDSubField.EndBit - DPCDSubField.StBit + 4) / 4;

            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "style", "height:2px");
            builder.AddContent(2, MacthingSubFld.BitDescription);
            builder.CloseElement();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "style", "height:19px");
            builder.AddAttribute(6, "type", "text");
            builder.AddAttribute(7, "maxlength", maxLength);
            // Fires only when the input is committed, after the oninput binder below has already
            // updated the value.
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updatData));
            builder.AddAttribute(9, "value", BindConverter.FormatValue(DpcdSubfieldValue));
            // Binds every keystroke through the DpcdSubfieldValue setter, so filtering and range
            // checks run as the user types.
            builder.AddAttribute(10, "oninput", EventCallback.Factory.CreateBinder(this, new Action<string>(newValue => DpcdSubfieldValue = newValue), DpcdSubfieldValue));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n");

            // Shows the allowed maximum in decimal and then in hex.
            builder.OpenElement(12, "label");
            builder.AddContent(13, DPCDSubField.MaxVal);
            builder.AddContent(14, " Hex: ");
            builder.AddContent(15, DPCDSubField.MaxVal.ToString("X"));
            builder.CloseElement();
        }

    }

}
