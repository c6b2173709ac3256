/*
 * Renders an editor view of register entries. For each entry in scdcRegList it draws a table row
 * with the field name and byte range, then a hover-aware div that hosts an SCDCSEditorSubfields
 * child. That child gets the entry's payload sub-elements and the metadata matched to it by
 * address. The metadata lookup runs inside the render loop and leaves its result in CurrDecData
 * and SubFieldsCount, which the same iteration then reads. Hover events go to BaseModel outside
 * Designer mode. When ExerciserModal.HoverRegToByte holds exactly one entry, the matching entry is
 * highlighted and scrolled to after rendering.
 */
using AppFrameWork;
using DPAuxDecoder.Models;
using DPDecoder.Models;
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
    public class SCDCSEditorData : ComponentBase
    {
        /// <summary>
        /// Added as a valueless attribute on each rendered element so scoped stylesheet selectors
        /// match this component's markup.
        /// </summary>
        private const string CssScope = "b-p7pe31ff9a";

        [Inject]  private IJSRuntime JsRuntime { get; set; }   
        [Inject] private SCDCSModel DPCDModel { get; set; }
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }
        /// <summary>
        /// Holds metadata for the entry being rendered; getFieldType overwrites it on each loop
        /// iteration, and the same iteration reads it for JsonSubFields.
        /// </summary>
        public RegisterMetaData CurrDecData = null;
        [Parameter] public List<RegisterMetaData> registerMetaData { get; set; }

        [Parameter] public int SubFieldsCount { get; set; }
        [Parameter] public List<SCDCSpldMainEle> scdcRegList { get; set; }
        [Parameter] public bool srcSnkSwitch { get; set; }
        /// <summary>
        /// Clears hover state through BaseModel, except in Designer mode; any exception is
        /// swallowed so it does not reach the event dispatcher.
        /// </summary>
        public void MouseOut()
        {
            try
            {
                if (FWAppObj.FWHost.OperationModeSelect != OperationModeSelection.Designer)
                {
                    BaseModel.MouseOut();
                }
            }
            catch (Exception ex)
            {
            }
        }
        public void MouseOver(object item)
        {
            try
            {
                if (FWAppObj.FWHost.OperationModeSelect != OperationModeSelection.Designer)
                {
                    // The hovered object is set first so it is already in place when MouseOver is
                    // called.
                    BaseModel.ObjectDataOnHover = item;
                    BaseModel.MouseOver();
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs after every render, not only the first. With exactly one hovered byte, the
        /// highlighted div carries the id ScrolltotopRG, and that id is passed to the page's
        /// ScrollIntoViewMode script.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            try
            {
                var ID = "ScrolltotopRG";
                if (ExerciserModal.HoverRegToByte.Count == 1)
                    await JsRuntime.InvokeVoidAsync("ScrollIntoViewMode", ID);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Highlights only when the single hovered key is SCDCSReg and its byte lies strictly
        /// between StAddr and EndAddr, or equals Addr. Example: StAddr 4, EndAddr 8, byte 6 gives
        /// true; byte 8 gives false unless Addr is 8.
        /// </summary>
        public bool GetClassOnHover(dynamic item)
        {
            bool BlueFlag = false;
            try
            {
                if (FWAppObj.FWHost.OperationModeSelect != OperationModeSelection.Designer && ExerciserModal.HoverRegToByte.Count == 1)
                {
                    RegisterDataType firstKey = ExerciserModal.HoverRegToByte.ElementAt(0).Key;
                    ExerciserModal.HoverRegToByte.TryGetValue(firstKey, out int firstValue);
                    //This For Register

                    if (firstKey == RegisterDataType.SCDCSReg)
                    {
                        if ((firstValue > item.StAddr && firstValue < item.EndAddr) || (firstValue == item.Addr))
                        {
                            BlueFlag = true;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
            }
            return BlueFlag;
        }
        /// <summary>
        /// Result goes into CurrDecData, and the return value is always null. Example: Addr 10
        /// formats as "A", pads to "0A", becomes "0Ah", and the first entry whose Address text
        /// contains "0Ah" is taken.
        /// </summary>
        public DPAuxDecoder.Models.RegisterMetaData getFieldType(SCDCSpldMainEle decData)
        {
            try
            {
                string FormattedAddres = decData.Addr.ToString("X").PadLeft(2, '0') + "h";
                CurrDecData = registerMetaData.Find(x => x.Address.Contains(FormattedAddres));
                if (CurrDecData != null)
                {
                    // Only a match updates SubFieldsCount; without one, it keeps the previous
                    // item's count or the parameter value.
                    SubFieldsCount = CurrDecData.SubFields.Count;
                }
                else
                {
                    // With no match, an empty instance is assigned so the CurrDecData reference
                    // read for JsonSubFields is not null.
                    CurrDecData = new RegisterMetaData();
                }
            }

            catch (Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Sequence numbers are fixed per source position, so each loop iteration reuses 4 through
        /// 36.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, CssScope);
            if (registerMetaData != null && scdcRegList != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, CssScope);
                foreach (var item in scdcRegList)
                {
                    // Must run before the child parameters below, since it sets CurrDecData and
                    // SubFieldsCount for this item.
                    getFieldType(item);
                    builder.OpenElement(4, "table");
                    builder.AddAttribute(5, "style", "width:700px");
                    builder.AddAttribute(6, CssScope);
                    builder.AddMarkupContent(7, "<thead " + CssScope + "></thead>");
                    builder.OpenElement(8, "tbody");
                    builder.AddAttribute(9, "style", "position:relative");
                    builder.AddAttribute(10, CssScope);
                    builder.OpenElement(11, "tr");
                    builder.AddAttribute(12, "id", "editor-data");
                    builder.AddAttribute(13, "class", "editor-data col-5");
                    builder.AddAttribute(14, CssScope);
                    // EndAddr is exclusive. StAddr 5 with EndAddr 6 shows "B 5"; StAddr 4 with
                    // EndAddr 8 takes the else branch and shows "B 4 : B 7".
                    if (item.StAddr == item.EndAddr - 1)
                    {
                        builder.OpenElement(15, "td");
                        builder.AddAttribute(16, CssScope);
                        builder.AddContent(17, item.MainFldName);
                        builder.AddContent(18, "\u2003 B ");
                        builder.AddContent(19, item.StAddr);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(20, "td");
                        builder.AddAttribute(21, CssScope);
                        builder.AddContent(22, item.MainFldName);
                        builder.AddContent(23, "\u2003 B ");
                        builder.AddContent(24, item.StAddr);
                        builder.AddContent(25, " : B ");
                        builder.AddContent(26, item.EndAddr - 1);
                        builder.CloseElement();
                    }
                    // Closes tr, tbody and table, in that order.
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(27, "div");
                    // The highlighted entry gets the id that OnAfterRenderAsync scrolls to; all
                    // other entries share TempScrollRG.
                    builder.AddAttribute(28, "id", GetClassOnHover(item) ? "ScrolltotopRG" : "TempScrollRG");
                    builder.AddAttribute(29, "class", GetClassOnHover(item) ? "changebackonhover" : "");
                    builder.AddAttribute(30, "onmouseout", EventCallback.Factory.Create<MouseEventArgs>(this, MouseOut));
                    // The lambda captures this iteration's item, so hovering reports the entry
                    // under the pointer.
                    builder.AddAttribute(31, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => MouseOver(item)));
                    builder.AddAttribute(32, CssScope);
                    builder.OpenComponent<SCDCSEditorSubfields>(33);
                    builder.AddComponentParameter(34, "SubFields", item.PldSubElements);
                    builder.AddComponentParameter(35, "JsonSubFields", CurrDecData.SubFields);
                    builder.AddComponentParameter(36, "SubFieldsCount", SubFieldsCount);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                // Closes the inner div, which is opened only when both lists are present.
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

}
