/*
 * Renders a list of DPCD register entries as one block per register: a title row with the register
 * name and, under it, a DPCDEditorSubfields child that receives the register's sub-elements and
 * the matching metadata sub-fields. Runs of consecutive "Reserved" entries are folded so that only
 * the first entry of each run is shown. ReservedFieldCheck tracks this in fields it updates in
 * list order. For each shown entry, getFieldType runs first and leaves its lookup in CurrDecData
 * and SubFieldsCount, which the child parameters then read. A hovered DPCD address held by
 * ExerciserModal highlights the matching block, and after rendering that block is scrolled into
 * view.
 */
namespace SideBandApp.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using SideBandApp.Models;
    using SideBandApp.Models.Analyzer;
    using SideBandApp.Models.Connection;
    using DPAuxDecoder.Models;
    using SelvaDex;
    using SideBandApp.Models.Exerciser;

    public class DPCDEditorData:ComponentBase
    {
        /// <summary>Gets or sets a value.</summary>
        /// <value>The m js runtime.</value>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>Gets or sets the DPCD model.</summary>
        /// <value>The DPCD model.</value>
        [Inject] private SCDCSModel DPCDModel { get; set; }
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }

        /// <summary>Gets or sets the register meta data.</summary>
        /// <value>The register meta data.</value>
        [Parameter]
        public List<RegisterMetaData> registerMetaData { get; set; }

        /// <summary>Gets or sets the number of sub fields.</summary>
        /// <value>The number of sub fields.</value>
        [Parameter]
        public int SubFieldsCount { get; set; }

        /// <summary>Gets or sets the current dec data.</summary>
        /// <value>The current dec data.</value>
        public RegisterMetaData CurrDecData;
        /// <summary>Gets or sets the dpcd reg list.</summary>
        /// <value>The dpcd reg list.</value>
        [Parameter]
        public List<DPCDPldMainEle> dpcdRegList { get; set; }

        [Parameter]
        public bool srcSnkSwitch { get; set; }

        /// <summary>Gets or sets the st address.</summary>
        /// <value>The st address.</value>
        public string StAddress = "";
        /// <summary>Gets or sets the sp address.</summary>
        /// <value>The sp address.</value>
        public string SpAddress = "";

        /// <summary>Handles the mouse out.</summary>
       public void MouseOut()
        {
            // Any exception from the hover service is caught and ignored, so a failed mouse-out
            // does not propagate to the event handler.
            try
            {

                BaseModel.MouseOut();
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>Handles the mouse over.</summary>
        /// <param name="item">The item.</param>
        public void MouseOver(object item)
        {
            try
            {
                // The hovered element is stored before BaseModel.MouseOver runs, so that call
                // already sees the new item.
                BaseModel.ObjectDataOnHover = item;
                BaseModel.MouseOver();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>Ons the after render asynchronous.</summary>
        /// <param name="firstRender">if set to <c>true</c> [first render].</param>
        /// <returns>A Task.</returns>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            try
            {
                string ScrolltoComponent = "ScrolltotopRG";
                // Scrolls only while exactly one hover entry exists; with zero or several entries
                // nothing is done. The key type is not checked here, unlike in GetClassOnHover.
                if (ExerciserModal.HoverRegToByte.Count == 1)
                {

                    // The JS function gets the id that BuildRenderTree gives only to a block for
                    // which GetClassOnHover is true.
                    await JsRuntime.InvokeVoidAsync("ScrollIntoViewMode", ScrolltoComponent);
                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>Gets the class on hover.</summary>
        /// <param name="item">The item.</param>
        /// <returns>A bool.</returns>
        public bool GetClassOnHover(object item)
        {
            bool flag = false;
            try
            {
                // A highlight needs exactly one hover entry whose key is DPCDAddr and whose value
                // equals the item's Addr; every other case, including a thrown exception, returns
                // false.
                if (ExerciserModal.HoverRegToByte.Count == 1)
                {
                    RegisterDataType key = ExerciserModal.HoverRegToByte.ElementAt(0).Key;
                    int val = 0;
                    ExerciserModal.HoverRegToByte.TryGetValue(key, out val);
                    if (key == RegisterDataType.DPCDAddr)
                    {
                        // Addr is read through dynamic, so any item with an Addr member works; an
                        // item without one throws, is caught, and gives false.
                        if (val == ((dynamic)item).Addr)
                        {
                            flag = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }
            return flag;
        }
        /// <summary>Gets the type of the field.</summary>
        /// <param name="decData">The dec data.</param>
        /// <returns>A RegisterMetaData.</returns>
        public RegisterMetaData getFieldType(DPCDPldMainEle decData)
        {
            try
            {
                // Builds the metadata key as uppercase hex padded to five digits plus "h"; for
                // example Addr 514 gives "202", then "00202h". Addresses needing more than five
                // hex digits are neither padded nor cut.
                string FormattedAddres = decData.Addr.ToString("X").PadLeft(5, '0') + "h";
                // The lookup result is kept in the CurrDecData field rather than returned;
                // BuildRenderTree reads it right after this call.
                CurrDecData = registerMetaData.Find(x => x.Address.Equals(FormattedAddres));
                if (CurrDecData != null)
                {
                    // Only set on a hit; on a miss SubFieldsCount keeps whatever the previous call
                    // or the parameter left in it.
                    SubFieldsCount = CurrDecData.SubFields.Count;
                }
                else
                {
                    // An empty metadata object is used on a miss so CurrDecData is not null when
                    // BuildRenderTree reads its SubFields.
                    CurrDecData = new RegisterMetaData();
                }
                
                
            }

            catch (Exception ex)
            {

            }

            // Always returns null; callers take the result from CurrDecData and SubFieldsCount
            // instead.
            return null;
        }

        /// <summary>The is last reserved.</summary>
        bool IsLastReserved;

        /// <summary>Builds the render tree of the component.</summary>
        /// <param name="__builder">The rendering component's render tree builder.</param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sequence numbers are fixed per source position, as Blazor's diffing expects, so the
            // same numbers repeat on every loop pass.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "b-izddqeu30y");
            // Unless both lists are set, only the empty outer div is rendered.
            if (registerMetaData != null && dpcdRegList != null)
            {
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "b-izddqeu30y");
                {
                    // Entries are visited in list order, which ReservedFieldCheck relies on to
                    // detect runs of Reserved entries.
                    foreach (var currEle in dpcdRegList)
                    {
                        if (ReservedFieldCheck(currEle))
                        {
                            // Called for its side effects; it must come before the child
                            // parameters below, which read CurrDecData and SubFieldsCount for this
                            // entry.
                            var DPCdomElement = getFieldType(currEle);
                            __builder.OpenElement(4, "table");
                            __builder.AddAttribute(5, "style", "width:500px");
                            __builder.AddAttribute(6, "b-izddqeu30y");
                            __builder.AddMarkupContent(7, "<thead b-izddqeu30y></thead>\r\n                    ");
                            __builder.OpenElement(8, "tbody");
                            __builder.AddAttribute(9, "style", "position:relative");
                            __builder.AddAttribute(10, "b-izddqeu30y");
                            __builder.OpenElement(11, "tr");
                            __builder.AddAttribute(12, "id", "editor-data");
                            __builder.AddAttribute(13, "class", "editor-data col-5");
                            __builder.AddAttribute(14, "b-izddqeu30y");
                            __builder.OpenElement(15, "td");
                            __builder.AddAttribute(16, "b-izddqeu30y");
                            __builder.AddContent(17, currEle.MainFldName);
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.OpenElement(18, "div");
                            // GetClassOnHover decides both the id and the class, so the matched
                            // block gets both the id that OnAfterRenderAsync scrolls to and the
                            // highlight class.
                            __builder.AddAttribute(19, "id",(GetClassOnHover(currEle))?"ScrolltotopRG":"TempScrollRG");
                            __builder.AddAttribute(20, "class", (GetClassOnHover(currEle)) ? "changebackonhover" : "");
                            __builder.AddAttribute<MouseEventArgs>(21, "onmouseout", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(MouseOut)));
                            // A foreach gives a fresh loop variable per pass, so each block's
                            // handler reports its own element on hover.
                            __builder.AddAttribute<MouseEventArgs>(22, "onmouseover", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (e) => this.MouseOver(currEle)));
                            __builder.AddAttribute(23, "b-izddqeu30y");
                            __builder.OpenComponent<SideBandApp.Components.DPCDEditorSubfields>(24);
                            __builder.AddComponentParameter(25, "SubFields", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<DPAuxDecoder.Models.DPCDPldSubEle>>(currEle.PldSubElements));
                            // CurrDecData here is the value getFieldType just set for currEle, or
                            // an empty object when no metadata matched.
                            __builder.AddComponentParameter(26, "JsonSubFields", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<DPAuxDecoder.Models.SubField>>(CurrDecData.SubFields));
                            __builder.AddComponentParameter(27, "SubFieldsCount", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(SubFieldsCount));
                            __builder.AddComponentParameter(28, "dpcdRegList", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<DPAuxDecoder.Models.DPCDPldMainEle>>(dpcdRegList));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                    }
                };

                __builder.CloseElement();
            }

            __builder.CloseElement();
        }

        /// <summary>Reserveds the field check.</summary>
        /// <param name="currEle">The curr ele.</param>
        /// <returns>A bool.</returns>
        public bool ReservedFieldCheck(DPCDPldMainEle currEle)
        {
            // Returns false only for a Reserved entry that directly follows another Reserved
            // entry; every other entry is shown.
            var flag = true;


            try
            {
                // IsLastReserved is a field, so its value carries from one call to the next,
                // including from the last entry of one render to the first entry of the next.
                if (IsLastReserved)
                {

                    if (currEle.MainFldName.ToString() == "Reserved")
                    {

                        // Each further Reserved entry moves SpAddress, so StAddress and SpAddress
                        // end up holding the first and last addresses of the run. Example:
                        // Reserved at 10, 11 and 12 shows only 10 and leaves StAddress "10" and
                        // SpAddress "12", both in decimal.
                        SpAddress = $"{currEle.Addr}";
                        flag = false;
                    }
                    else
                    {

                        // A non-reserved entry ends the run and clears both addresses; it is still
                        // shown.
                        IsLastReserved = false;

                        StAddress = "";
                        SpAddress = "";
                    }



                }

                else
                {
                    if (currEle.MainFldName.ToString() == "Reserved")
                    {

                        // The first Reserved entry of a run is shown, and its address opens the
                        // run as StAddress.
                        IsLastReserved = true;
                        StAddress = $"{currEle.Addr}";
                    }

                }
            }
            catch (Exception ex)
            {


            }
            // If MainFldName is null the ToString call throws before flag changes; the exception
            // is caught and the entry is shown.
            return flag;
        }
    }
}
