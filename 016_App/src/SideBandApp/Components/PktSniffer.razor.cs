/*
 * Renders the capture panel of the analyzer view through a hand-built render tree. At the top is a
 * header with a start/stop button and, for the SPD protocol only, a menu that exports packet
 * details. Below it sits either a loading spinner or a TreeTable packet list beside a PacketData
 * detail pane. Nearly all state lives in the injected AnalyzerModal: list and detail data are read
 * from it at render time, and a row click writes the chosen packet's data back into it before
 * asking the captured PacketData instance to refresh. Each handler here catches and discards any
 * exception.
 */
using AppFrameWork;
using PelvoTec;
using PelvoTec.DataPoints;
using HDMIProtocolDecode;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SideBandApp.Constants;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Timers;

namespace SideBandApp.Components
{
    public class PktSniffer : ComponentBase
    {
        /// <summary>
        /// Attribute name added, with no value, to every element built below and also written into
        /// every raw markup string, so both kinds of element carry the same marker for the
        /// component's scoped styles.
        /// </summary>
        private const string ScopeId = "b-yhi5ciq9xr";

        /// <summary>
        /// Filled by reference capture while rendering, together with packetData; both stay null
        /// until the component has rendered once with loadingIcon false.
        /// </summary>
        TreeTable treetable;
        PacketData packetData;

        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }
        [Inject]
        private ExerciserModal ExerciserModal { get; set; }
        [Inject]
        private BaseModal BaseModal { get; set; }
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

        bool loadingIcon;

        [Inject]
        CCPacket CCPacket { get; set; }
        /// <summary>
        /// Set to true whenever a row click finds its packet; nothing shown here sets it back to
        /// false.
        /// </summary>
        public bool UpdateGridDet { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The left border is added only when the packet detail overview is hidden and a row
            // has been clicked; otherwise the null is joined as empty text, giving "tree-table-div
            // " with a trailing space.
            string borderClass = BaseModal.hideOverViews["hidePacketDetail"] && BaseModal.rowClicked ? "analyzer-left-border" : null;

            // Sequence numbers are fixed per source position, and Blazor's diff relies on them, so
            // each branch below uses its own numbers (14 vs 15, 40–47 vs 48–59) and any new
            // element needs a number not used elsewhere.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tree-table-div " + borderClass);
            builder.AddAttribute(2, ScopeId);

            // Header with capture control and protocol options
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "panel-heading");
            builder.AddAttribute(5, ScopeId);

            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "data-toggle", "tooltip");
            builder.AddAttribute(8, "class", "btn btn-img-custom analyzer-control-btn");
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, startStopExecution));
            builder.AddAttribute(10, ScopeId);

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "style", "display:flex;margin-left: 40px;");
            builder.AddAttribute(13, ScopeId);
            // The icon reflects the execution flag as of this render, so after a click the swapped
            // icon shows only once the component renders again.
            if (AnalyzerModal.isExecutionStarted)
            {
                builder.AddMarkupContent(14, "<img class=\"img-width\" src=\"/images/stop.png\" b-yhi5ciq9xr>");
            }
            else
            {
                builder.AddMarkupContent(15, "<img class=\"img-width\" src=\"/images/start.png\" b-yhi5ciq9xr>");
            }
            builder.AddMarkupContent(16, "                Get Captures\r\n            ");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n        ");
            builder.AddMarkupContent(18, "<span class=\"header-label\" b-yhi5ciq9xr>\r\n            Protocol List\r\n        </span>\r\n        ");
            builder.AddMarkupContent(19, "<label class=\"form-check-label check-box-label\" hidden=\"hidden\" b-yhi5ciq9xr><input type=\"checkbox\" checked=\"checked\" class=\"form-check-input\" id=\"isFileMode\" b-yhi5ciq9xr>\r\n            update Live Data\r\n        </label>");

            // The export menu is built only for SPD, matching the same check inside OnFileSave.
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.SPD)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "align-items-end col-1 ");
                builder.AddAttribute(22, ScopeId);
                builder.AddMarkupContent(23, "<button type=\"button\" class=\"pull-right\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\" b-yhi5ciq9xr><i class=\"fa fa-ellipsis-v\" style=\"font-size:20px; margin-top:7px;padding-right: 10px;\" b-yhi5ciq9xr></i></button>\r\n                ");

                builder.OpenElement(24, "ul");
                builder.AddAttribute(25, "class", "dropdown-menu");
                builder.AddAttribute(26, ScopeId);
                builder.OpenElement(27, "li");
                builder.AddAttribute(28, ScopeId);
                builder.OpenElement(29, "a");
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnFileSave));
                builder.AddAttribute(31, ScopeId);
                builder.AddContent(32, "Packet Details");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(33, "\r\n\r\n    ");

            // Packet list and packet data
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "flexview");
            builder.AddAttribute(36, ScopeId);
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "custom-col-packets");
            builder.AddAttribute(39, ScopeId);

            // While loadingIcon is true neither child component is created, so treetable and
            // packetData keep the instances captured at an earlier render, or null if there was
            // none.
            if (loadingIcon)
            {
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "bar-Loader");
                builder.AddAttribute(42, ScopeId);
                builder.OpenElement(43, "img");
                builder.AddAttribute(44, "src", CONSTANTS.IMAGES_PATH + "Spinner-1s-217px.svg");
                builder.AddAttribute(45, ScopeId);
                builder.CloseElement();
                builder.AddMarkupContent(46, "\r\n                    ");
                builder.AddMarkupContent(47, "<p class=\"loader-text\" b-yhi5ciq9xr>Loading...</p>");
                builder.CloseElement();
            }
            else
            {
                // TreeTable receives the packet list and a callback that returns the clicked
                // packet's index. PacketData receives the multi-entry and single-entry detail data
                // and their check values, all read from AnalyzerModal at this render.
                builder.OpenComponent<TreeTable>(48);
                builder.AddComponentParameter(49, "dataHdmi", AnalyzerModal.TempList);
                builder.AddComponentParameter(50, "hdmi", AnalyzerModal.hdic);
                builder.AddComponentParameter(51, "tableRowClicked", EventCallback.Factory.Create<int>(this, selectedTblRow));
                builder.AddComponentReferenceCapture(52, value => treetable = (TreeTable)value);
                builder.CloseComponent();

                builder.OpenComponent<PacketData>(53);
                builder.AddComponentParameter(54, "dmaProtData", AnalyzerModal.dmadata);
                builder.AddComponentParameter(55, "singleProtData", AnalyzerModal.dmadataSingle);
                builder.AddComponentParameter(56, "singleProtDataCheck", AnalyzerModal.dmadataSingleCheck);
                builder.AddComponentParameter(57, "dmaProtDataCheck", AnalyzerModal.dmadataCheck);
                builder.AddComponentParameter(58, "dma1data", AnalyzerModal.hdic);
                builder.AddComponentReferenceCapture(59, value => packetData = (PacketData)value);
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Takes the first packet in TempList whose iPktInd equals the clicked index. A packet with
        /// DmaData entries is shown as a list, and dmadataCheck holds its count; one without
        /// entries is shown from DatarAdd, with dmadataSingleCheck set to 1. Each path zeroes the
        /// other check value, so a packet with 3 DmaData entries ends with dmadataCheck 3 and
        /// dmadataSingleCheck 0. If no index matches, AnalyzerModal is left as it was, but
        /// PacketData is still told to refresh.
        /// </summary>
        public void selectedTblRow(int currentDataIndx)
        {
            try
            {               
                foreach (var pktMsg in AnalyzerModal.TempList)
                {
                    if (pktMsg.iPktInd == currentDataIndx)
                    {
                        if (pktMsg.DmaData.Count() != 0)
                        {
                            UpdateGridDet = true;
                            AnalyzerModal.dmadata = pktMsg.DmaData;
                            AnalyzerModal.dmadataCheck = AnalyzerModal.dmadata.Count;
                            AnalyzerModal.dmadataSingleCheck = 0;
                            break;
                        }
                        else
                        {
                            UpdateGridDet = true;
                            AnalyzerModal.dmadataSingle = pktMsg.DatarAdd;
                            AnalyzerModal.dmadataSingleCheck = 1;
                            AnalyzerModal.dmadataCheck = 0;                           
                            break;
                        }
                    }
                }
               
                // The refresh request goes straight to the child instance captured at the last
                // render.
                packetData.notifyNewState();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// The export runs only for SPD. path starts empty and is passed by reference to
        /// GenerateCSVDDC with true as the second argument; whatever path it writes back is not
        /// read here.
        /// </summary>
        private void OnFileSave()
        {
            try
            {
                string path = string.Empty;
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.SPD)
                {                
                    Brivatra.AppController.AppController.dMAStream.decodeDma.GenerateCSVDDC(ref path, true);

                }
               
            }
            catch (Exception)
            {
            }
        }

        public void startStopExecution()
        {
            try
            {
               
                // The start/stop toggle itself is done by AnalyzerModal.TriggerExecution; this
                // handler only forwards the click.
                AnalyzerModal.TriggerExecution();
            }
            catch (Exception)
            {
            }
        }
    }
}
