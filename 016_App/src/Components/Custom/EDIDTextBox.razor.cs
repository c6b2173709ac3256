/*
 * Shows one EDID payload field as a text input of comma-separated hex bytes and writes edits back
 * into the field's PldData. BuildRenderTree formats the current bytes with
 * convertListOfBytesToString, and the input's change event passes the typed text to updatData,
 * which parses it back into bytes. Because the display form uses a "0x" prefix, which
 * Convert.ToByte accepts in base 16, displayed values round-trip unchanged.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models;
using SideBandApp.Models.Exerciser;
using Microsoft.JSInterop;
using SideBandApp.Models.Connection;
using System.Collections.Generic;
using DPAuxDecoder.Models;
using Microsoft.AspNetCore.Components.Rendering;

namespace SideBandApp.Components
{
    public class EDIDTextBox : ComponentBase
    {
        [Parameter]
        public SubField MacthingSubFld { get; set; }
        [Parameter]
        public EDIDPayload EDIDSubField { get; set; }
        [Parameter]
        public Boolean isdisabled { get; set; }

        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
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

        /// <summary>
        /// Parses the typed text into bytes and replaces PldData only after every part has parsed.
        /// Invalid input therefore leaves the old data in place and shows an error toast.
        /// </summary>
        public void updatData(String val)
        {
            try
            {
                var hexByte = new List<byte>();
                // The separator must be exactly a comma followed by a space: "0x1A, 0x2B" gives
                // [0x1A, 0x2B], while "1A,2B" falls to the single-byte branch and fails to parse.
                if (val.Contains(", "))
                {
                    var hexAry = val.Split(", ");
                    hexByte = hexAry.Select(s => Convert.ToByte(s, 16)).ToList();
                }
                else
                {
                    // A single value such as "7F" or "0x7F" gives [0x7F]; a value above FF throws
                    // an OverflowException, which the catch reports.
                    String hex = val;
                    Byte hexVal = Convert.ToByte(hex, 16);
                    hexByte.Add(hexVal);
                }
                EDIDSubField.PldData = hexByte;
            }
            catch (Exception e)
            {
                toastService.ShowError("Invalid payload value: " + e.Message);
            }
        }

        /// <summary>
        /// BitConverter.ToString turns [0x1A, 0x2B] into "1A-2B"; splitting on '-' and prefixing
        /// each part yields "0x1A, 0x2B".
        /// </summary>
        public String convertListOfBytesToString(List<byte> pldData)
        {
            String hexString = "";
            try
            {
                String hexString1 = BitConverter.ToString(pldData.ToArray());
                var hexAry = hexString1.Split('-');
                var hexArry_1 = hexAry.Select(s => "0x" + s).ToArray();
                hexString = String.Join(", ", hexArry_1);
            }
            catch (Exception e)
            {
            }
            return hexString;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (EDIDSubField != null)
            {
                String fldValue = "";
                // An empty list is skipped so the box shows an empty string; formatting it would
                // give a lone "0x".
                if (EDIDSubField.PldData.Count > 0)
                {
                    fldValue = convertListOfBytesToString(EDIDSubField.PldData);
                }
                // When CheckDisabledisreq returns true, the input is greyed and read-only;
                // otherwise it is editable. Both forms keep the same change handler.
                if (ExerciserModal.CheckDisabledisreq(isdisabled, false) == true)
                {
                    builder.OpenElement(0, "input");
                    builder.AddAttribute(1, "style", "height:19px; color: rgb(170, 170, 170); border-color: rgba(118, 118, 118, 0.3);");
                    builder.AddAttribute(2, "readonly", true);
                    builder.AddAttribute(3, "type", "text");
                    builder.AddAttribute(4, "value", fldValue);
                    builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => updatData(e.Value.ToString())));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(6, "input");
                    builder.AddAttribute(7, "style", "height:19px");
                    builder.AddAttribute(8, "type", "text");
                    builder.AddAttribute(9, "value", fldValue);
                    builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => updatData(e.Value.ToString())));
                    builder.CloseElement();
                }
            }
        }
    }
}
