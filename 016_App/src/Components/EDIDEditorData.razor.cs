/*
 * Renders EDID register rows and CEA extension rows as div wrappers, each around an
 * EDIDEditorSubfields child, building the render tree by hand. For each row, a lookup method
 * matches the row's address against registerMetaData and leaves the match in the shared
 * CurrDecData field and a count property, and the render step reads those right away, so the
 * lookup must run just before that row's child is built. Hover state in HoverRegToByte picks which
 * rows get the highlight class and scroll-target id. After each render, a script call scrolls that
 * row into view. Exceptions are caught and ignored throughout.
 */
using AppFrameWork;
using DPAuxDecoder.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SideBandApp.Components
{
    public class EDIDEditorData : ComponentBase
    {
        [Parameter] public List<RegisterMetaData> registerMetaData { get; set; }
        /// <summary>
        /// Scratch slot overwritten by every lookup. On a miss it becomes a fresh RegisterMetaData
        /// instead of null, so the render step can dereference it.
        /// </summary>
        public RegisterMetaData? CurrDecData ;
        [Parameter]
        public int SubFieldsCount { get; set; }

        [Parameter]
        public List<EDIDPayload>? EDIDPayload { get; set; }
        [Parameter]
        public List<DPDecoder.Models.EDIDCEAMainEle>? EDIDCEARegList { get; set; }
        [Parameter]
        public int SubFieldsCountCEA { get; set; }

        [Parameter]
        public bool isdisabled { get; set; }

        [Inject]
        private ExerciserModal ExerciserModel { get; set; }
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

        public void MouseOut()
        {
            try
            {
                // Forwarding is skipped only when the protocol is not SBTx and both DPCD flags are
                // set.
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.SBTx || !FWAppObj.FWHost.isDPCDSelected || ExerciserModal.isDPCD == false)
                {
                    BaseModel.MouseOut();
                }
            }
            catch (Exception)
            {
            }
        }
        public void MouseOver(object item)
        {
            try
            {
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.SBTx || !FWAppObj.FWHost.isDPCDSelected || ExerciserModal.isDPCD == false)
                {
                    // The hovered item is stored before MouseOver is called, so BaseModel can read
                    // it during that call.
                    BaseModel.ObjectDataOnHover = item;
                    BaseModel.MouseOver();
                }
            }
            catch (Exception)
            {
            }

        }

        public RegisterMetaData? getFieldType(EDIDPayload decData)
        {
            try
            {
                // Builds an exact key from two uppercase hex addresses of at least two digits,
                // e.g. StAddr 10 and EndAddr 17 give "0Ah:11h".
                string? addr = decData.StAddr.ToString("X2") + "h:" + decData.EndAddr.ToString("X2") + "h";
                CurrDecData = registerMetaData.Find(x => x.Address.Equals(addr));
                if (CurrDecData != null)
                {
                    // On a miss this property is not reset, so it keeps the previous row's count.
                    SubFieldsCount = CurrDecData.SubFields.Count();
                }
                else
                {
                    CurrDecData = new RegisterMetaData();
                }
            }

            catch (Exception)
            {
            }
            // Always returns null; callers get the result through CurrDecData and SubFieldsCount.
            return null;
        }
        public RegisterMetaData? getFieldTypeCEA(DPDecoder.Models.EDIDCEAMainEle decData)
        {
            try
            {
                // Addr 5 gives "05h". Matching uses Contains, so the first metadata entry whose
                // address includes that text wins, e.g. "05h:07h" or "00h:05h".
                string FormattedAddres = decData.Addr.ToString("X").PadLeft(2, '0') + "h";
                CurrDecData = registerMetaData.Find(x => x.Address.Contains(FormattedAddres));
                if (CurrDecData != null)
                {
                    SubFieldsCountCEA = CurrDecData.SubFields.Count();
                }
                else
                {
                    CurrDecData = new RegisterMetaData();
                }
            }

            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Runs after every render, not only the first.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            try
            {
                string idToScroll = "ScrolltotopRG";

                // "ScrolltotopRG" is the id BuildRenderTree gives to hovered rows.
                if (ExerciserModal.HoverRegToByte.Count == 1)
                {
                    await JsRuntime.InvokeVoidAsync("ScrollIntoViewMode", idToScroll);
                }
            }
            catch (Exception)
            {
            }
        }

        // Checks whether the hovered byte falls within the item's address range
        public bool GetClassOnHover(dynamic item)
        {
            bool OnHoverClass = false;
            try
            {
                // Analyzer mode never highlights, and highlighting needs exactly one hover entry.
                if (FWAppObj.FWHost.OperationModeSelect != OperationModeSelection.Analyzer && ExerciserModel.HoverRegToByte.Count == 1)
                {
                    KeyValuePair<SelvaDex.RegisterDataType, int> Firstitem = ExerciserModel.HoverRegToByte.ElementAt(0);
                    SelvaDex.RegisterDataType key = Firstitem.Key;
                    // Looks up the value for the same key as the first entry, so region is that
                    // entry's byte.
                    ExerciserModel.HoverRegToByte.TryGetValue(key, out int region);

                    // Check based on the register type
                    switch (key)
                    {
                        case SelvaDex.RegisterDataType.EDid:
                            // Inclusive range: with StAddr 8 and EndAddr 17, bytes 8 through 17
                            // highlight.
                            if ((region >= item.StAddr)
                                && (region <= item.EndAddr))
                            {
                                OnHoverClass = true;
                            }
                            break;

                        case SelvaDex.RegisterDataType.EDidCEAEXT:
                            // Exclusive range, plus an exact match on Addr. With StAddr 4, EndAddr
                            // 8 and Addr 4, bytes 4 to 7 highlight. If the dynamic item lacks a
                            // member named here, binding throws and the catch leaves false.
                            if (((region > item.StAddr)
                                            && (region < item.EndAddr))
                                            || (region == item.Addr))
                            {
                                OnHoverClass = true;
                            }
                            break;

                    }

                }
            }
            catch (Exception)
            {
            }
            return OnHoverClass;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is emitted unless metadata and at least one row list are present.
            if (registerMetaData == null || (EDIDPayload == null && EDIDCEARegList == null))
            {
                return;
            }

            // Sequence numbers are fixed per source position, so every loop pass reuses the same
            // numbers for its elements.
            builder.OpenElement(0, "div");

            if (EDIDPayload != null)
            {
                foreach (var item in EDIDPayload)
                {
                    // Must run before parameters 210 and 211, which read the CurrDecData and
                    // SubFieldsCount values this call just set.
                    getFieldType(item);
                    bool hovered = GetClassOnHover(item);

                    builder.OpenElement(1, "div");
                    // Every hovered row shares the scroll-target id, and all other rows get a
                    // placeholder id.
                    builder.AddAttribute(2, "id", hovered ? "ScrolltotopRG" : "TempScrollRG");
                    builder.AddAttribute(3, "class", hovered ? "changebackonhover" : "");
                    builder.AddAttribute(4, "onmouseout", EventCallback.Factory.Create<MouseEventArgs>(this, MouseOut));
                    // Each lambda captures its own loop item, so hovering a row reports that row.
                    builder.AddAttribute(5, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => MouseOver(item)));

                    builder.OpenComponent<EDIDEditorSubfields>(6);
                    builder.AddComponentParameter(7, "isdisabled", isdisabled);
                    builder.AddComponentParameter(8, "JsonSubFields", CurrDecData.SubFields);
                    builder.AddComponentParameter(9, "SubFieldsCount", SubFieldsCount);
                    builder.AddComponentParameter(10, "EDIDPayloadSubFields", item.SubFlds);
                    // Decimal addresses joined by "___B:", e.g. "Header", 0 and 7 give
                    // "Header___B:0___B:7".
                    builder.AddComponentParameter(11, "FieldName", item.FldName.ToString() + "___B:" + item.StAddr.ToString() + "___B:" + item.EndAddr.ToString());
                    builder.CloseComponent();

                    builder.CloseElement();
                }
            }

            if (EDIDCEARegList != null)
            {
                foreach (var item in EDIDCEARegList)
                {
                    getFieldTypeCEA(item);
                    bool hovered = GetClassOnHover(item);

                    builder.OpenElement(12, "div");
                    builder.AddAttribute(13, "id", hovered ? "ScrolltotopRG" : "TempScrollRG");
                    builder.AddAttribute(14, "class", hovered ? "changebackonhover" : "");
                    builder.AddAttribute(15, "onmouseout", EventCallback.Factory.Create<MouseEventArgs>(this, MouseOut));
                    builder.AddAttribute(16, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs _) => MouseOver(item)));

                    builder.OpenComponent<EDIDEditorSubfields>(17);
                    builder.AddComponentParameter(18, "isdisabled", isdisabled);
                    builder.AddComponentParameter(19, "SubFields", item.PldSubElements);
                    builder.AddComponentParameter(20, "JsonSubFields", CurrDecData.SubFields);
                    builder.AddComponentParameter(21, "SubFieldsCountCEA", SubFieldsCountCEA);
                    // The end address is reduced by one, so StAddr 4 and EndAddr 8 give
                    // "___B:4___B:7". This matches the exclusive upper bound in the CEA hover
                    // check.
                    builder.AddComponentParameter(22, "FieldName", item.MainFldName + "___B:" + item.StAddr.ToString() + "___B:" + (item.EndAddr - 1).ToString());
                    builder.CloseComponent();

                    builder.CloseElement();
                }
            }

            // Closes the outer div opened before both loops.
            builder.CloseElement();
        }

    }
}
