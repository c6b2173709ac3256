/*
 * Renders one collapsible block of an EDID editor: a grey header row, then a table with a name and
 * an EDIDTextBox for each entry of EDIDPayloadSubFields, then one small table per entry of
 * SubFields whose input control is chosen from a JSON subfield definition. Before each input is
 * built, GetSubFieldsData or GetSubFieldDataCea looks up the matching SubField by name. The result
 * goes into the shared MacthingSubFld field, which the render loop then passes on, so each lookup
 * must run just before its control is opened. Clicking the header row calls ExpandCollapseFields,
 * which flips the chevron state and the display style of the table that holds both kinds of rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DPAuxDecoder.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models;
using SideBandApp.Models.Exerciser;
using DPDecoder.Models;
using Microsoft.JSInterop;
using SideBandApp.Models.Connection;

namespace SideBandApp.Components
{
    public class EDIDEditorSubfields : ComponentBase
    {
        /// <summary>
        /// Recomputed at the start of each render from SubFieldsCount. Together with haschildCea it
        /// decides whether the header shows a chevron and the field name.
        /// </summary>
        Boolean haschild = true;
        Boolean haschildCea = true;
        /// <summary>
        /// Picks the chevron icon: down while true, right while false. It starts true to match the
        /// initially visible table.
        /// </summary>
        Boolean childVisible = true;
        /// <summary>
        /// Inline style applied to the outer table; ExpandCollapseFields toggles it between shown
        /// and hidden.
        /// </summary>
        public String showHide { get; set; } = "display:block";
        EDIDPayload eachSubfield;
        EDIDCEApldsubEle eachSubfieldValue;
        /// <summary>
        /// Running counter used as the id attribute of each CEA subfield table. It is incremented
        /// after every table and carries over from one render to the next.
        /// </summary>
        Int32 subFields;
        /// <summary>
        /// Result of the latest name lookup. It is overwritten before each row is rendered and
        /// passed to that row's child component.
        /// </summary>
        public SubField MacthingSubFld;
        [Parameter]
        public List<EDIDPayload> EDIDPayloadSubFields { get; set; }
        [Parameter]
        public List<SubField> JsonSubFields { get; set; }
        [Parameter]
        public Int32 SubFieldsCount { get; set; }
        [Parameter]
        public List<EDIDCEApldsubEle> SubFields { get; set; }
        [Parameter]
        public Int32 SubFieldsCountCEA { get; set; }
        [Parameter]
        public Boolean isdisabled { get; set; }
        [Parameter]
        public String FieldName { get; set; }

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
        /// Click handler for the header row. It flips childVisible and swaps showHide so both
        /// change together: starting from "display:block", the first click yields "display: none"
        /// and the second "display: block".
        /// </summary>
        private void ExpandCollapseFields()
        {
            try
            {
                childVisible = !childVisible;
                if (showHide == "display: none")
                {
                    showHide = "display: block";
                }
                else
                {
                    showHide = "display: none";
                }
            }
            catch(Exception e)
            {

            }

        }

        /// <summary>
        /// Finds the first JSON definition whose SubFldNameManip equals the payload's FldName text
        /// and stores it in MacthingSubFld, or stores null when none matches.
        /// </summary>
        public void GetSubFieldsData(EDIDPayload decSubEle)
        {
            try
            {
                var match = JsonSubFields.Find(x => x.SubFldNameManip == decSubEle.FldName.ToString());
                if (match != null)
                {
                    MacthingSubFld = match;
                }
                else
                {
                    MacthingSubFld = null;
                }
            }
            catch(Exception e)
            {

            }
        }
        /// <summary>
        /// Same lookup for a CEA subfield, but it matches SubFieldName against the display name
        /// SubFldDispName.
        /// </summary>
        public void GetSubFieldDataCea(EDIDCEApldsubEle decSubEle)
        {
            try
            {
                var match = JsonSubFields.Find(x => x.SubFieldName == decSubEle.SubFldDispName.ToString());
                if (match != null)
                {
                    MacthingSubFld = match;
                }
                else
                {
                    MacthingSubFld = null;
                }
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Builds the markup by hand. The header row div is closed before the table opens, while
        /// the outer div and the table stay open until the last two CloseElement calls.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A count of zero or less counts as no children, so the header then shows neither
            // chevron nor name.
            haschild = SubFieldsCount > 0;
            haschildCea = SubFieldsCountCEA > 0;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-12");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.AddAttribute(4, "style", "background-color: lightgrey;");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExpandCollapseFields));
            if (haschild == true || haschildCea == true)
            {
                builder.OpenElement(6, "div");
                if (childVisible)
                {
                    builder.AddMarkupContent(7, "<i class=\"fa fa-fw fa-chevron-down  align-vif-table-toggle-icons\"></i>");
                }
                else
                {
                    builder.AddMarkupContent(8, "<i class=\"fa fa-fw fa-chevron-right align-vif-table-toggle-icons\"></i>");
                }
                builder.CloseElement();
                if (FieldName != null)
                {
                    builder.OpenElement(9, "div");
                    builder.AddContent(10, FieldName);
                    builder.CloseElement();
                }
            }
            else
            {
                // Empty placeholder keeps the header row present even when there is nothing to
                // expand.
                builder.AddMarkupContent(11, "<div></div>");
            }
            builder.CloseElement();

            builder.OpenElement(12, "table");
            builder.AddAttribute(13, "class", "subfield_position");
            // Hiding this table also hides the CEA tables, since they are added inside it after
            // its tbody.
            builder.AddAttribute(14, "style", showHide);
            builder.AddMarkupContent(15, "<thead></thead>");

            builder.OpenElement(16, "tbody");
            builder.AddAttribute(17, "class", "container zero-pad col-12");
            builder.AddAttribute(18, "style", "display:block;width:100%");
            if (EDIDPayloadSubFields != null)
            {
                foreach (var eachPayload in EDIDPayloadSubFields)
                {
                    builder.OpenElement(19, "tr");
                    builder.AddAttribute(20, "class", "row");
                    builder.AddAttribute(21, "style", "margin:3px");

                    builder.OpenElement(22, "td");
                    builder.AddAttribute(23, "class", "col-6");
                    builder.AddAttribute(24, "style", "position:relative");
                    builder.AddContent(25, eachPayload.FldName);
                    builder.CloseElement();

                    builder.OpenElement(26, "td");
                    builder.AddAttribute(27, "class", "col-6");
                    // Must run before the component attributes are added, because MacthingSubFld
                    // is read just below.
                    GetSubFieldsData(eachPayload);
                    builder.OpenComponent<EDIDTextBox>(28);
                    builder.AddAttribute(29, "isdisabled", isdisabled);
                    builder.AddAttribute(30, "MacthingSubFld", MacthingSubFld);
                    builder.AddAttribute(31, "EDIDSubField", eachPayload);
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Rendered only when SubFieldsCountCEA is positive and the list exists; a positive
            // count with a null list renders no CEA rows.
            if (haschildCea == true && SubFields != null)
            {
                foreach (var each in SubFields)
                {
                    // Sets MacthingSubFld for this row; with no match, the value cell below is
                    // left empty.
                    GetSubFieldDataCea(each);
                    builder.OpenElement(32, "table");
                    builder.AddAttribute(33, "style", "width:100%");
                    builder.AddAttribute(34, "id", subFields);
                    builder.AddMarkupContent(35, "<thead></thead>");
                    builder.OpenElement(36, "tbody");
                    builder.OpenElement(37, "tr");

                    builder.OpenElement(38, "td");
                    builder.AddAttribute(39, "class", "field_names col-6");
                    builder.AddAttribute(40, "style", "padding-left:30px");
                    builder.AddContent(41, each.SubFldDispName);
                    builder.CloseElement();

                    builder.OpenElement(42, "td");
                    builder.AddAttribute(43, "class", "col-6");
                    if (MacthingSubFld != null)
                    {
                        // FieldType selects the control: 1 gives a text box, 2 a combo box and 3 a
                        // check box, while any other value leaves the cell empty. The same
                        // sequence numbers are reused in each iteration, which Blazor's diff
                        // accepts inside a loop.
                        if (MacthingSubFld.FieldType == 1)
                        {
                            eachSubfieldValue = each;
                            builder.OpenComponent<SCDCSTextBox>(44);
                            builder.AddAttribute(45, "isdisabled", isdisabled);
                            builder.AddAttribute(46, "MacthingSubFld", MacthingSubFld);
                            builder.AddAttribute(47, "EDIDCEASubField", eachSubfieldValue);
                            builder.CloseComponent();
                        }
                        if (MacthingSubFld.FieldType == 2)
                        {
                            eachSubfieldValue = each;
                            builder.OpenComponent<SCDCSComboBox>(48);
                            builder.AddAttribute(49, "isdisabled", isdisabled);
                            builder.AddAttribute(50, "JsonSubField", MacthingSubFld);
                            builder.AddAttribute(51, "EDIDCEASubField", eachSubfieldValue);
                            builder.CloseComponent();
                        }
                        if (MacthingSubFld.FieldType == 3)
                        {
                            eachSubfieldValue = each;
                            builder.OpenComponent<CheckBox>(52);
                            builder.AddAttribute(53, "isdisabled", isdisabled);
                            builder.AddAttribute(54, "JsonSubField", MacthingSubFld);
                            builder.AddAttribute(55, "EDIDCEASubField", eachSubfieldValue);
                            builder.CloseComponent();
                        }
                    }
                    builder.CloseElement();

                    // Closes the row, tbody and table of this CEA entry, in that order.
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    subFields++;
                }
            }

            // Closes the outer table opened for the payload rows, then the col-12 wrapper div.
            builder.CloseElement();
            builder.CloseElement();
        }

    }
}
