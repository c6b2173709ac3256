/*
 * Renders the sub-fields of one DPCD register: a grey clickable row whose chevron toggles the
 * block below it, and one table row per sub-element holding its name and an editor. For each
 * sub-element, GetSubFieldsData looks up its metadata by name in JsonSubFields and its owning
 * register in dpcdRegList. It leaves both in fields that the same loop pass reads to build a
 * DPCDTextBox for FieldType 1 or a DPCDComboBox for FieldType 2. OnOptionSelect turns a chosen
 * combo-box entry's key into a number and stores it on the sub-element held in eachSubfield.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DPAuxDecoder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using DPAuxDecoder.Models;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components
{
    public class DPCDEditorSubfields : ComponentBase
    {
        #region instance
        /// <summary>
        /// Set during rendering to the sub-element whose editor was built most recently;
        /// OnOptionSelect writes into whichever one it holds at that time.
        /// </summary>
        private DPCDPldSubEle eachSubfield;
        /// <summary>Gets or sets the apex p lot model.</summary>
        /// <value>The apex p lot model.</value>
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }
        /// <summary>Gets or sets the show hide.</summary>
        /// <value>The show hide.</value>
        public string showHide { get; set; } = "display:block";

        /// <summary>The haschild.</summary>
        bool haschild = true;

        /// <summary>The child visible.</summary>
        bool childVisible = true;
        
        /// <summary>Gets or sets the sub fields.</summary>
        /// <value>The sub fields.</value>
        [Parameter]
        public List<DPCDPldSubEle> SubFields { get; set; }

        /// <summary>Gets or sets the macthing sub fld.</summary>
        /// <value>The macthing sub fld.</value>
        public SubField MacthingSubFld;

        /// <summary>Gets or sets the register data.</summary>
        /// <value>The register data.</value>
        public DPCDPldMainEle RegisterData;

        /// <summary>
        /// Searched by GetSubFieldsData to find the register that owns a sub-element.
        /// </summary>
        [Parameter]
        public List<DPCDPldMainEle> dpcdRegList { get; set; }
        /// <summary>
        /// Metadata sub-fields, matched by SubFldNameManip against each sub-element's SubFldName.
        /// </summary>
        [Parameter]
        public List<SubField> JsonSubFields { get; set; }

        /// <summary>Gets or sets the register meta datas.</summary>
        /// <value>The register meta datas.</value>
        public List<RegisterMetaData> registerMetaDatas { get; set; }
        #region New Changes

        /// <summary>Gets or sets the number of sub fields.</summary>
        /// <value>The number of sub fields.</value>
        [Parameter]
        public int SubFieldsCount { get; set; }
        [Parameter]
        public int Address { get; set; }
        #endregion
        #endregion
        /// <summary>Expands the collapse fields.</summary>
        private void ExpandCollapseFields()
        {
            try
            {
                // Any showHide value other than exactly "display:block" counts as hidden, so the
                // next click shows the block.
                if(showHide == "display:block")
                {
                    showHide = "display:none";
                }
                else
                {
                    showHide = "display:block";
                }
               
                // childVisible flips on its own; both values start visible and each click flips
                // both, which keeps the chevron and the block in step.
                childVisible = childVisible?false:true;

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>Ons the option select.</summary>
        /// <param name="e">The ChangeEventArgs.</param>
        public void OnOptionSelect(ChangeEventArgs e)
        {
            try
            {
                // A null e.Value throws here; the exception is caught and no value changes.
                string selectedValue = e.Value.ToString();
        
                // Uses MacthingSubFld as left by the last GetSubFieldsData call during rendering.
                foreach (var item in MacthingSubFld.ComboBoxEntries)
                {
                    if (item.Value == selectedValue)
                    {
                        // Keys holding a 'b' that contain only 0s and 1s once b's are trimmed from
                        // both ends are read as binary, e.g. "10b" becomes "10" and then 2. Any
                        // other key is parsed as hex, e.g. "0A" gives 10, and a key that is not
                        // valid hex throws, is caught, and leaves Value unchanged.
                        if (item.Key.Contains('b') && item.Key.Trim('b').All(c => c == '0' || c == '1'))
                        {
                            //Adding a value to the subfield's eachSubfield.Value property.
                            string hexKey = item.Key.Trim('b');
                            eachSubfield.Value = Convert.ToInt32(hexKey,2);
                            break;
                        }
                        //Adding a value to the field's eachSubfield property.
                        eachSubfield.Value = Convert.ToInt32(item.Key, 16);
                        // Only the first entry whose Value equals the selection is used.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>Gets the sub fields data.</summary>
        /// <param name="decSubEle">The dec sub ele.</param>
        public void GetSubFieldsData(DPCDPldSubEle decSubEle)
        {
            try
            {
                // Matches on the name only: when several metadata entries share a name, the first
                // wins, and with none MacthingSubFld becomes null and no editor is built.
                MacthingSubFld = JsonSubFields.Find(x => x.SubFldNameManip == decSubEle.SubFldName.ToString());
                if (MacthingSubFld != null)
                {
                    // Finds the owning register by searching every register's PldSubElements for
                    // this sub-element; RegisterData is refreshed only when metadata matched.
                    RegisterData = dpcdRegList.Find(x => x.PldSubElements.Contains(decSubEle));

                }
               
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>Builds the render tree of the component.</summary>
        /// <param name="__builder">The rendering component's render tree builder.</param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Recomputed on every render from the parameter, so the chevron column appears only
            // when the register's metadata lists sub-fields.
            haschild = SubFieldsCount > 0;
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "row");
            __builder.AddAttribute(2, "style", "background-color: lightgrey;");
            // The whole grey row is clickable even without a chevron; the click toggles the block
            // below, and Blazor re-renders the component after the handler.
            __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(ExpandCollapseFields)));
            __builder.AddAttribute(4, "b-1h8va9k0ib");
            if (haschild)
            {
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "col-1");
                __builder.AddAttribute(7, "b-1h8va9k0ib");
                {

                    // A down chevron shows while the block is visible, a right chevron while it is
                    // collapsed.
                    if (childVisible)
                    {
                        __builder.AddMarkupContent(8, "<i class=\"fa fa-fw fa-chevron-down  align-vif-table-toggle-icons\" b-1h8va9k0ib></i>");
                    }
                    else
                    {
                        __builder.AddMarkupContent(9, "<i class=\"fa fa-fw fa-chevron-right align-vif-table-toggle-icons\" b-1h8va9k0ib></i>");
                    }
                };
                __builder.CloseElement();

            }

            else
            {
                // Each branch uses its own sequence numbers so Blazor's diff can tell the two
                // shapes apart.
                __builder.AddMarkupContent(10, "<div b-1h8va9k0ib></div>");
            }

            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\r\n\r\n");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "subfield_position");
            // showHide only hides the sub-field tables through CSS; they are still built while
            // collapsed.
            __builder.AddAttribute(14, "style", showHide);
            __builder.AddAttribute(15, "b-1h8va9k0ib");
            // SubFields must be non-null here. Each pass first refreshes MacthingSubFld and
            // RegisterData for the current sub-element.
            foreach (var decSubEle in SubFields)
            {
                GetSubFieldsData(decSubEle);
                __builder.OpenElement(16, "table");
                __builder.AddAttribute(17, "style", "width:100%");
                __builder.AddAttribute(18, "class", "table-bor odd-values");
                __builder.AddAttribute(19, "b-1h8va9k0ib");
                __builder.AddMarkupContent(20, "<thead b-1h8va9k0ib></thead>\r\n            ");
                __builder.OpenElement(21, "tbody");
                __builder.AddAttribute(22, "b-1h8va9k0ib");
                __builder.OpenElement(23, "tr");
                __builder.AddAttribute(24, "b-1h8va9k0ib");
                __builder.OpenElement(25, "td");
                __builder.AddAttribute(26, "class", "field_names col-6");
                __builder.AddAttribute(27, "style", "padding-left:30px");
                __builder.AddAttribute(28, "b-1h8va9k0ib");
                __builder.AddContent(29, decSubEle.SubFldName);
                __builder.CloseElement();
                __builder.AddMarkupContent(30, "\r\n                    ");
                __builder.OpenElement(31, "td");
                __builder.AddAttribute(32, "class", "col-6");
                __builder.AddAttribute(33, "b-1h8va9k0ib");
                // With no matching metadata, the value cell stays empty.
                if (MacthingSubFld != null)
                {
                    // FieldType 1 builds a text box; any value other than 1 or 2 leaves the cell
                    // empty.
                    if (MacthingSubFld.FieldType == 1)
                    {
                        // Set before the editor is opened; after the loop it holds the last
                        // sub-element that received an editor.
                        eachSubfield = decSubEle;

                        __builder.OpenComponent<SideBandApp.Components.DPCDTextBox>(34);
                        __builder.AddComponentParameter(35, "MacthingSubFld", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.SubField>(MacthingSubFld));
                        __builder.AddComponentParameter(36, "DPCDSubField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.DPCDPldSubEle>(eachSubfield));
                        __builder.AddComponentParameter(37, "DPCDPldMainEle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.DPCDPldMainEle>(RegisterData));

                        __builder.CloseComponent();
                    }
                    // A separate if rather than else-if; since FieldType cannot be 1 and 2 at
                    // once, at most one editor is built per sub-element.
                    if (MacthingSubFld.FieldType == 2)
                    {
                        eachSubfield = decSubEle;

                        __builder.OpenComponent<SideBandApp.Components.DPCDComboBox>(38);
                        // The combo box takes the metadata under the parameter name JsonSubField,
                        // unlike the text box's MacthingSubFld.
                        __builder.AddComponentParameter(39, "JsonSubField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.SubField>(MacthingSubFld));
                        __builder.AddComponentParameter(40, "DPCDSubField", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.DPCDPldSubEle>(eachSubfield));
                        __builder.AddComponentParameter(41, "DPCDPldMainEle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DPAuxDecoder.Models.DPCDPldMainEle>(RegisterData));
                        __builder.CloseComponent();

                    }

                }
                // These four calls close the td, tr, tbody and table, in that order.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

            }
            __builder.CloseElement();
            
        }
    }
}
