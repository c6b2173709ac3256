/*
 * Renders one register's subfields as a collapsible block. A grey header row shows a chevron when
 * `SubFieldsCount` is above zero, and a click on that row toggles the block's visibility. Below
 * it, each entry of `SubFields` becomes a one-row table with the display name and an editor. The
 * editor type depends on the JSON subfield whose name matches. During rendering,
 * `GetSubFieldsData` stores the match in `MacthingSubFld` before each row's editor is chosen.
 * `eachSubfield` keeps the last subfield given an editor, which is the target that
 * `OnOptionSelect` writes to.
 */
using System;
using System.Collections.Generic;
using DPAuxDecoder.Models;
using DPDecoder.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;

namespace SideBandApp.Components
{
    public class SCDCSEditorSubfields : ComponentBase
    {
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
        private SideBandApp.Models.Connection.ConnectionModal ConModal { get; set; }
        [Inject]
        private SideBandApp.Models.CCPacket CCPacket { get; set; }
        [Inject]
        private SideBandApp.Models.Analyzer.AnalyzerModal AnalyzerModal { get; set; }
        [Inject]
        private SideBandApp.Models.Exerciser.ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Holds one of two literal style strings, applied to the subfield container. Its starting
        /// value means the block begins expanded.
        /// </summary>
        public string showHide { get; set; } = "display:block";
        /// <summary>
        /// Recomputed at the start of every render, so it always follows the current
        /// `SubFieldsCount`.
        /// </summary>
        private bool haschild = true;
        [Parameter]
        public List<SCDCSpldsubEle> SubFields { get; set; }
        [Parameter]
        public List<SubField> JsonSubFields { get; set; }
        public List<RegisterMetaData> registerMetaDatas { get; set; }
        [Parameter]
        public int SubFieldsCount { get; set; }
        [Parameter]
        public int Address { get; set; }

        /// <summary>
        /// Overwritten for each subfield during rendering. After a render it holds the match for
        /// the last entry in `SubFields`, or null.
        /// </summary>
        public SubField MacthingSubFld;
        /// <summary>
        /// Assigned only when the matching JSON field has type 1, 2 or 3. It then keeps the last
        /// such subfield after rendering ends.
        /// </summary>
        private SCDCSpldsubEle eachSubfield;
        /// <summary>
        /// Drives the chevron direction. It is flipped together with `showHide`, so the icon points
        /// down exactly while the block is shown.
        /// </summary>
        private bool childVisible = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // For example, a `SubFieldsCount` of 0 renders an empty div in place of the chevron.
            // The row stays clickable and still toggles the block.
            haschild = SubFieldsCount > 0;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.AddAttribute(2, "style", "background-color: lightgrey;");
            // Attaching the handler through `EventCallback` with this component as receiver makes
            // Blazor re-render after each click, which redraws the icon and applies the new
            // `showHide` style.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExpandCollapseFields));
            if (haschild)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "col-1");
                if (childVisible)
                {
                    builder.AddMarkupContent(6, "<i class=\"fa fa-fw fa-chevron-down  align-vif-table-toggle-icons\"></i>");
                }
                else
                {
                    builder.AddMarkupContent(7, "<i class=\"fa fa-fw fa-chevron-right align-vif-table-toggle-icons\"></i>");
                }
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(8, "<div></div>");
            }
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "subfield_position");
            builder.AddAttribute(11, "style", showHide);
            // `SubFields` must be non-null, because a null list throws here during rendering. The
            // same sequence numbers are reused on every pass, as Blazor allows inside a loop.
            foreach (var v in SubFields)
            {
                // This call must come before the `MacthingSubFld` checks below, because it resets
                // the field to null and looks up the match for this row.
                GetSubFieldsData(v);
                builder.OpenElement(12, "table");
                builder.AddAttribute(13, "style", "width:100%");
                builder.AddAttribute(14, "class", "");
                builder.AddMarkupContent(15, "<thead></thead>");
                builder.OpenElement(16, "tbody");
                builder.OpenElement(17, "tr");
                builder.OpenElement(18, "td");
                builder.AddAttribute(19, "class", "field_names col-6");
                builder.AddAttribute(20, "style", "padding-left:30px");
                builder.AddContent(21, v.SubFldDispName);
                builder.CloseElement();
                builder.OpenElement(22, "td");
                builder.AddAttribute(23, "class", "col-6");
                // If no JSON field matches, or its `FieldType` is not 1, 2 or 3, the value cell is
                // left empty.
                if (MacthingSubFld != null)
                {
                    if (MacthingSubFld.FieldType == 1)
                    {
                        eachSubfield = v;
                        // The text box receives the JSON field under the parameter name
                        // `MacthingSubFld`, while the combo box and check box receive it as
                        // `JsonSubField`.
                        builder.OpenComponent<SCDCSTextBox>(24);
                        builder.AddAttribute(25, "MacthingSubFld", MacthingSubFld);
                        builder.AddAttribute(26, "DPCDSubField", eachSubfield);
                        builder.CloseComponent();
                    }
                    if (MacthingSubFld.FieldType == 2)
                    {
                        eachSubfield = v;
                        builder.OpenComponent<SCDCSComboBox>(27);
                        builder.AddAttribute(28, "JsonSubField", MacthingSubFld);
                        builder.AddAttribute(29, "DPCDSubField", eachSubfield);
                        builder.CloseComponent();
                    }
                    if (MacthingSubFld.FieldType == 3)
                    {
                        eachSubfield = v;
                        builder.OpenComponent<CheckBox>(30);
                        builder.AddAttribute(31, "JsonSubField", MacthingSubFld);
                        builder.AddAttribute(32, "DPCDSubField", eachSubfield);
                        builder.CloseComponent();
                    }
                }
                // These four closes end the `td`, `tr`, `tbody` and `table` opened for this
                // subfield, in reverse order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Each click flips both pieces of state. Any exception is swallowed, so a click never
        /// surfaces an error.
        /// </summary>
        private void ExpandCollapseFields()
        {
            try
            {
                // The check is an exact string comparison. Any value other than `"display:block"`
                // counts as hidden and is switched to `"display:block"`.
                if (showHide == "display:block")
                {
                    showHide = "display:none";
                }
                else
                {
                    showHide = "display:block";
                }

                childVisible = !childVisible;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Maps the selected display text back to its entry key and stores the parsed number in
        /// `eachSubfield.Value`. Keys containing 'b' are parsed as binary after the 'b' is trimmed
        /// from both ends, and all other keys as hex. For example, "10b" becomes "10" and then 2,
        /// while "1A" becomes 26. If no entry matches or parsing throws, the value stays unchanged
        /// and the error is swallowed.
        /// </summary>
        public void OnOptionSelect(ChangeEventArgs e)
        {
            try
            {
                var ComboText = e.Value.ToString();
                foreach (var i in MacthingSubFld.ComboBoxEntries)
                {
                    if (i.Value == ComboText)
                    {
                        // `Contains` looks for 'b' anywhere in the key, but `Trim` removes it only
                        // at the start and end.
                        if (i.Key.Contains('b'))
                        {
                            var binaryVal = i.Key.Trim('b');
                            eachSubfield.Value = Convert.ToInt32(binaryVal, 2);
                            // Stops at the first entry whose text matches, so duplicate display
                            // texts resolve to the earliest key.
                            break;
                        }
                        else
                        {
                            eachSubfield.Value = Convert.ToInt32(i.Key, 16);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Resets `MacthingSubFld` first, so a row with no match never inherits the previous row's
        /// field. `Find` returns the first JSON subfield whose name equals the display name
        /// exactly, case included.
        /// </summary>
        public void GetSubFieldsData(SCDCSpldsubEle decSubEle)
        {
            try
            {
                MacthingSubFld = null;
                // A null `JsonSubFields` or display name throws here. The exception is caught, so
                // `MacthingSubFld` stays null and the row gets no editor.
                var ChildFld = JsonSubFields.Find(x => x.SubFieldName == decSubEle.SubFldDispName.ToString());
                if (ChildFld != null)
                {
                    MacthingSubFld = ChildFld;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
