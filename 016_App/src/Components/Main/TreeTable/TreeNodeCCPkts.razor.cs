/*
 * Renders one PDO header as a collapsible block. The block has a clickable caption row with a
 * chevron icon and the header's description, then a table with each element's bit range, type, raw
 * value in hex, decoded value and description. Clicking the caption flips childVisible and swaps
 * the table's inline style between hidden and shown, and the re-render after the click applies
 * both. A header with no elements renders nothing.
 */
using SelvaDex;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components
{
    public class TreeNodeCCPkts : ComponentBase
    {

        [Parameter] public PDOData PdoHeader { get; set; }
        /// <summary>
        /// Inline style for the field table; it starts hidden, and ExpandCollapseTreeNode swaps it
        /// between the two display values.
        /// </summary>
        public string showHide { get; set; } = "display:none";
        /// <summary>
        /// Picks which chevron icon the caption shows; it is toggled together with showHide on each
        /// click.
        /// </summary>
        bool childVisible = true;

        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Flips both visibility flags. The check compares against "display: block", with a space,
        /// so the initial "display:none" takes the else branch and the first click shows the table.
        /// </summary>
        private void ExpandCollapseTreeNode()
        {
            try
            {
                this.childVisible = !this.childVisible;
                if (showHide == "display: block")
                {
                    showHide = "display: none";
                }
                else
                {
                    showHide = "display: block";
                }
            }
            catch (Exception)
            {

            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A header without elements renders nothing, not even the caption.
            if (PdoHeader.ElementList.Count == 0)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "overflow-x:auto;");

            // Clickable caption that toggles the field table
            builder.OpenElement(2, "div");
            // The callback is bound to this component, so Blazor re-renders it after the handler
            // runs, which puts the new style and icon on the page.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExpandCollapseTreeNode));
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "style", "display:flex; padding:10px 0px");
            builder.OpenElement(6, "div");
            // The two icons use different sequence numbers (7 and 8), so the diff treats a toggle
            // as one frame replaced by another.
            if (childVisible)
            {
                builder.AddMarkupContent(7, "<i class=\"fa fa-fw fa-chevron-right align-vif-table-toggle-icons\"></i>");
            }
            else
            {
                builder.AddMarkupContent(8, "<i class=\"fa fa-fw fa-chevron-down  align-vif-table-toggle-icons\"></i>");
            }
            builder.CloseElement();
            if (PdoHeader.PdoDesc != null)
            {
                builder.OpenElement(9, "div");
                builder.AddContent(10, PdoHeader.PdoDesc);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Field table
            builder.OpenElement(11, "table");
            builder.AddAttribute(12, "style", showHide);
            builder.AddMarkupContent(13, "<tr><th>Bits</th><th>Field-Type</th><th>Spec-Value</th><th>Decoded-Value</th><th>Description</th></tr>");
            for (int index = 0; index < PdoHeader.ElementList.Count; index++)
            {
                var element = PdoHeader.ElementList[index];
                builder.OpenElement(14, "tr");
                builder.OpenElement(15, "td");
                builder.AddContent(16, element.BitIndexRange);
                builder.CloseElement();
                builder.OpenElement(17, "td");
                // Cast to object so the object overload of AddContent is used, which renders the
                // value's string form.
                builder.AddContent(18, (object)element.PdoType);
                builder.CloseElement();
                builder.OpenElement(19, "td");
                // Raw value as uppercase hex without padding; for example 255 becomes "0xFF".
                builder.AddContent(20, "0x" + element.ParamValue.ToString("X"));
                builder.CloseElement();
                builder.OpenElement(21, "td");
                builder.AddContent(22, (object)element.DecValue);
                builder.CloseElement();
                builder.OpenElement(23, "td");
                builder.AddContent(24, element.Desc);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
