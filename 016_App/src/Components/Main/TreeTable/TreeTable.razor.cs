/*
 * Renders the packet list as a virtualized table when the selected view is the packet view, and
 * only a placeholder div otherwise. The protocol reported by FWAppObj.FWHost picks the layout: PD,
 * DP and USB4 share a message layout, HDMI gets a transaction layout, and other protocols render
 * nothing. In offline mode Virtualize pulls pages on demand through the two provider methods,
 * which query AppController and also store each page in the injected CCPacket. Otherwise it shows
 * the dataPD or dataHdmi list passed in. Clicking a row records its index for highlighting and
 * passes the row object to the matching callback parameter.
 */
using SideBandApp.Constants;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Brivatra.AppController;
using HDMIProtocolDecode;
using SelvaDex;
using AppFrameWork;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace SideBandApp.Components
{
    public class TreeTable : ComponentBase
    {
        public Dictionary<int, byte>? dmadata;
        /// <summary>
        /// Index of the last clicked row, compared against each row's index to apply the highlight
        /// class; it stays -1 until a row is clicked.
        /// </summary>
        private int rowIndex { get; set; } = -1;
        private PacketData PacketData;
        public bool tableHeaderDisplay = true;

        [Parameter] public EventCallback<int> tableRowClicked { get; set; }
        /// <summary>
        /// Receives the clicked row object; the PD/DP/USB4 layout raises tableRowClickedPD and the
        /// HDMI layout raises tableRowClickedHDMI.
        /// </summary>
        [Parameter] public EventCallback<PDMessage> tableRowClickedPD { get; set; }
        [Parameter] public EventCallback<PktIMsg> tableRowClickedHDMI { get; set; }
        /// <summary>
        /// Set through isRowActive, which each TableRow calls back into.
        /// </summary>
        private int PacketIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Read only outside offline mode, where its Count decides whether a Virtualize is
        /// rendered. It must be non-null when its layout renders online, since Count is read
        /// directly.
        /// </summary>
        [Parameter] public List<PktIMsg>? dataHdmi { get; set; }
        [Parameter] public List<PDMessage>? dataPD { get; set; }
        [Parameter] public bool hdmi { get; set; }
        public bool UpdateGridDet { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private BrowserService Browser { get; set; }
        [Inject] private BaseModal BaseModal { get; set; }
        [Inject] private CCPacket CCPacket { get; set; }
        [Inject] private ApexPlotModal apexPLotModel { get; set; }
        [Inject] private IToastService toastService { get; set; }
        [Inject] private BaseModal BaseModel { get; set; }
        [Inject] private SpinnerService _spinnerService { get; set; }
        [Inject] private ConnectionModal ConModal { get; set; }
        [Inject] private AnalyzerModal AnalyzerModal { get; set; }
        [Inject] private ExerciserModal ExerciserModal { get; set; }


        #region Populate Tables Data
        /// <summary>
        /// Items provider for offline PD/DP/USB4 mode. Virtualize asks for a window of rows; for
        /// StartIndex 40 and Count 25 this passes 40 and 65 as the bounds to AppController. The
        /// page is also stored in CCPacket.tableDataPD, so that shared service holds the last page
        /// fetched. The total from GetPacketCount sizes the scroll area. There is no await, so the
        /// ValueTask completes synchronously.
        /// </summary>
        private async ValueTask<ItemsProviderResult<PDMessage>> getUSBDataFromBE(ItemsProviderRequest request)
        {
            var startIndex = request.StartIndex;
            var count = request.Count;

            CCPacket.tableDataPD = AppController.GetUSB4Packets(startIndex, startIndex + count);

            var totalCount = (int)AppController.GetPacketCount();
            return new ItemsProviderResult<PDMessage>(CCPacket.tableDataPD, totalCount);
        }

        /// <summary>
        /// Same paging as getUSBDataFromBE, applied to HDMI transactions, with the page stored in
        /// CCPacket.tableData.
        /// </summary>
        private async ValueTask<ItemsProviderResult<PktIMsg>> getHDMIDataFromBE(ItemsProviderRequest request)
        {
            var startIndex = request.StartIndex;
            var count = request.Count;

            CCPacket.tableData = AppController.GetHDMITransactionPacketsData(startIndex, startIndex + count);

            var totalCount = (int)AppController.GetPacketCount();
            return new ItemsProviderResult<PktIMsg>(CCPacket.tableData, totalCount);
        }
        #endregion Populate_Tables_Data

        /// <summary>
        /// Lets code outside the renderer's context ask for a re-render; InvokeAsync dispatches
        /// StateHasChanged onto the component's synchronization context.
        /// </summary>
        public void notifyStateChanged()
        {
            try
            {
                InvokeAsync(() =>
                {
                    StateHasChanged(); ;
                });
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Target of the isRowActive callback given to every TableRow. It only records the index,
        /// and because the callback is bound to this component, Blazor re-renders it afterwards.
        /// </summary>
        public void isRowActive(int index)
        {
            try
            {
                PacketIndex = index;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs while the click handler builds its argument, before the callback is invoked. That
        /// way rowIndex is already updated when the follow-up re-render moves the highlight. PD
        /// rows are keyed on ActualGlobalIndex.
        /// </summary>
        private PDMessage rowClicked(PDMessage usb4PktFields)
        {
            rowIndex = usb4PktFields.ActualGlobalIndex;
            return usb4PktFields;
        }

        /// <summary>
        /// HDMI counterpart of rowClicked, keyed on iPktInd.
        /// </summary>
        private PktIMsg rowClickedHDMI(PktIMsg usb4PktFields)
        {
            rowIndex = usb4PktFields.iPktInd;
            return usb4PktFields;
        }

        #region Render
        /// <summary>
        /// Row template shared by both PD Virtualize modes: a tr whose class marks the highlighted
        /// row, a click handler, and a TableRow component that receives the message as its data
        /// parameter.
        /// </summary>
        private RenderFragment<PDMessage> PDRowTemplate => tableDataVirtual => rowBuilder =>
        {
            rowBuilder.OpenElement(0, "tr");
            rowBuilder.AddAttribute(1, "class", tableDataVirtual.ActualGlobalIndex == rowIndex ? "ams-row-highlight" : "");
            rowBuilder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => tableRowClickedPD.InvokeAsync(rowClicked(tableDataVirtual))));
            rowBuilder.OpenComponent<TableRow>(3);
            rowBuilder.AddComponentParameter(4, "data", tableDataVirtual);
            rowBuilder.AddComponentParameter(5, "isRowActive", EventCallback.Factory.Create<int>(this, isRowActive));
            rowBuilder.CloseComponent();
            rowBuilder.CloseElement();
        };

        /// <summary>
        /// HDMI row template with the same shape; it passes the row as dataHDMI and compares
        /// iPktInd.
        /// </summary>
        private RenderFragment<PktIMsg> HDMIRowTemplate => tableDataVirtual => rowBuilder =>
        {
            rowBuilder.OpenElement(0, "tr");
            rowBuilder.AddAttribute(1, "class", tableDataVirtual.iPktInd == rowIndex ? "ams-row-highlight" : "");
            rowBuilder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => tableRowClickedHDMI.InvokeAsync(rowClickedHDMI(tableDataVirtual))));
            rowBuilder.OpenComponent<TableRow>(3);
            rowBuilder.AddComponentParameter(4, "dataHDMI", tableDataVirtual);
            rowBuilder.AddComponentParameter(5, "isRowActive", EventCallback.Factory.Create<int>(this, isRowActive));
            rowBuilder.CloseComponent();
            rowBuilder.CloseElement();
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Any view other than the packet view renders only an empty div with id
            // transtreetable.
            if (!string.Equals(BaseModal.selectedTableView, CONSTANTS.PACKET))
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "id", "transtreetable");
                builder.CloseElement();
                return;
            }

            // PD, DP and USB4 share this layout; only PD gets the seperate-scroll-pd class, while
            // DP and USB4 use seperate-scroll-dp.
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.PD || FWAppObj.FWHost.ProtocolName == ProtocolName.DP || FWAppObj.FWHost.ProtocolName == ProtocolName.USB4)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "protocol-container");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", FWAppObj.FWHost.ProtocolName == ProtocolName.PD ? "seperate-scroll-pd" : "seperate-scroll-dp");
                builder.AddAttribute(6, "id", HTMLElementsId.TreeTableScrollBarId);
                builder.OpenElement(7, "table");
                builder.AddAttribute(8, "class", "analyzerDataPackets");

                builder.OpenElement(9, "thead");
                builder.OpenElement(10, "tr");
                builder.AddMarkupContent(11, "<th class=\"tableheaderSniff\">PktIndex</th>");
                // Exerciser mode shows times without an hour field and adds a TesterMessage
                // column; other modes include hours.
                if (FWAppObj.FWHost.AppModePage == AppModePage.Exerciser)
                {
                    builder.AddMarkupContent(12, "<th class=\"tableheaderSniff\">StartTime [m:s:ms:us]</th>");
                    builder.AddMarkupContent(13, "<th class=\"tableheaderSniff\">StopTime [m:s:ms:us]</th>");
                    builder.AddMarkupContent(14, "<th class=\"tableheaderSniff\">TesterMessage</th>");
                }
                else
                {
                    builder.AddMarkupContent(15, "<th class=\"tableheaderSniff\">StartTime [h:m:s:ms:us]</th>");
                    builder.AddMarkupContent(16, "<th class=\"tableheaderSniff\">StopTime [h:m:s:ms:us]</th>");
                }
                builder.AddMarkupContent(17, "<th class=\"tableheaderSniff\">MessageType</th>");
                builder.AddMarkupContent(18, "<th class=\"tableheaderSniff\">MsgPowerRole</th>");
                builder.AddMarkupContent(19, "<th class=\"tableheaderSniff\">MsgDescription</th>");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(20, "tbody");
                // Offline mode pages rows from AppController through the provider; otherwise the
                // in-memory dataPD list is used, and an empty list leaves tbody empty. Virtualize
                // takes either Items or ItemsProvider, not both, so each mode opens its own
                // component with distinct sequence numbers.
                if (SRDecoderHelper.IsOfflineMode)
                {
                    builder.OpenComponent<Virtualize<PDMessage>>(21);
                    builder.AddComponentParameter(22, "ItemsProvider", new ItemsProviderDelegate<PDMessage>(getUSBDataFromBE));
                    // Estimated row height in pixels, which Virtualize uses to work out which rows
                    // are in view.
                    builder.AddComponentParameter(23, "ItemSize", 20f);
                    builder.AddComponentParameter(24, "ChildContent", PDRowTemplate);
                    builder.CloseComponent();
                }
                else if (dataPD.Count > 0)
                {
                    builder.OpenComponent<Virtualize<PDMessage>>(25);
                    builder.AddComponentParameter(26, "Items", dataPD);
                    builder.AddComponentParameter(27, "ItemSize", 20f);
                    builder.AddComponentParameter(28, "ChildContent", PDRowTemplate);
                    builder.CloseComponent();
                }
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "protocol-container");
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "seperate-scroll");
                builder.AddAttribute(33, "id", HTMLElementsId.TreeTableScrollBarId);
                builder.OpenElement(34, "table");
                builder.AddAttribute(35, "class", "analyzerDataPackets");

                builder.OpenElement(36, "thead");
                builder.OpenElement(37, "tr");
                builder.AddMarkupContent(38, "<th class=\"tableheaderSniff\">PktIndex</th>");
                // Unlike the PD layout, the Exerciser HDMI header has no TesterMessage column.
                if (FWAppObj.FWHost.AppModePage == AppModePage.Exerciser)
                {
                    builder.AddMarkupContent(39, "<th class=\"tableheaderSniff\">StartTime [m:s:ms:us]</th>");
                    builder.AddMarkupContent(40, "<th class=\"tableheaderSniff\">StopTime [m:s:ms:us]</th>");
                }
                else
                {
                    builder.AddMarkupContent(41, "<th class=\"tableheaderSniff\">StartTime [h:m:s:ms:us]</th>");
                    builder.AddMarkupContent(42, "<th class=\"tableheaderSniff\">StopTime [h:m:s:ms:us]</th>");
                }
                builder.AddMarkupContent(43, "<th class=\"tableheaderSniff\">Address</th>");
                builder.AddMarkupContent(44, "<th class=\"tableheaderSniff\">TxnType</th>");
                builder.AddMarkupContent(45, "<th class=\"tableheaderSniff\">TxnOperation</th>");
                builder.AddMarkupContent(46, "<th class=\"tableheaderSniff\">Data / Description</th>");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(47, "tbody");
                // Same offline/online choice as the PD branch, using the HDMI provider and
                // dataHdmi.
                if (SRDecoderHelper.IsOfflineMode)
                {
                    builder.OpenComponent<Virtualize<PktIMsg>>(48);
                    builder.AddComponentParameter(49, "ItemsProvider", new ItemsProviderDelegate<PktIMsg>(getHDMIDataFromBE));
                    builder.AddComponentParameter(50, "ItemSize", 20f);
                    builder.AddComponentParameter(51, "ChildContent", HDMIRowTemplate);
                    builder.CloseComponent();
                }
                else if (dataHdmi.Count > 0)
                {
                    builder.OpenComponent<Virtualize<PktIMsg>>(52);
                    builder.AddComponentParameter(53, "Items", dataHdmi);
                    builder.AddComponentParameter(54, "ItemSize", 20f);
                    builder.AddComponentParameter(55, "ChildContent", HDMIRowTemplate);
                    builder.CloseComponent();
                }
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        #endregion Render


        /// <summary>
        /// Formats at most the first ten entries in the dictionary's enumeration order, which is
        /// not guaranteed to follow key order. For the values 10, 255 and 3, BitConverter gives
        /// "0A-FF-03", which is split, prefixed and joined into "0x0A, 0xFF, 0x03". An empty
        /// dictionary yields "0x", and any exception, such as one from a null argument, yields an
        /// empty string.
        /// </summary>
        public string convertListOfBytesToString(Dictionary<int, byte> pldData)
        {
            string returnData = "";
            try
            {
                List<Byte> dma = new List<byte>();
                dma = pldData.Take(10).Select(kvp => kvp.Value).ToList();
                String payloadData = BitConverter.ToString(dma.ToArray());
                string[] arr = payloadData.Split('-');
                string[] modifiedArray = arr.Select(s => "0x" + s).ToArray();
                returnData = string.Join(", ", modifiedArray);
            }
            catch (Exception)
            {
            }
            return returnData;
        }
    }
}
