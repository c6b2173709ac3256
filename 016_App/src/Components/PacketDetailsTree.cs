/*
 * Wraps a TreeNode child in two container divs and passes it the packet to display, chosen by the
 * protocol held on the static FWAppObj.FWHost. DP, PD and MHL get the PDMessage packetDetailData,
 * and HDMI gets the PktIMsg packetDetailDataHDMI. For any other protocol only the empty containers
 * render. isChild is passed on to TreeNode as isChildElements in both cases.
 */
using Microsoft.AspNetCore.Components;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Microsoft.JSInterop;
using SelvaDex;
using System.Collections.Generic;
using AppFrameWork;
using HDMIProtocolDecode;
using Brivatra.Core.Connection;
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace SideBandApp.Components
{
    public class PacketDetailsTree : ComponentBase
    {
        [Parameter]
        public PDMessage packetDetailData { get; set; }
        [Parameter]
        public PktIMsg packetDetailDataHDMI { get; set; }

        [Parameter]
        public bool isChild { get; set; }

        [Parameter]
        public Dictionary<int,Byte> HdmiPktDetail { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "selected-pkt-detail-table-div col-0.5");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container");
            // The protocol is read on every render, so a change appears only when this component
            // renders again.
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP || FWAppObj.FWHost.ProtocolName == ProtocolName.PD
                || FWAppObj.FWHost.ProtocolName == ProtocolName.MHL)
            {
                builder.OpenComponent<TreeNode>(4);
                // Parameter names are matched by string against TreeNode's properties, and a name
                // that TreeNode lacks makes rendering throw.
                builder.AddComponentParameter(5, "eachPacketDetailData", packetDetailData);
               builder.AddComponentParameter(6, "isChildElements", isChild);
                builder.CloseComponent();
            }
            else if(FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
            {
                // Sequence numbers distinct from the DP/PD/MHL branch let the renderer treat the
                // two TreeNode uses as separate components.
                builder.OpenComponent<TreeNode>(7);
                builder.AddComponentParameter(8, "eachPacketDetailDataHDMI", packetDetailDataHDMI);
                builder.AddComponentParameter(9, "isChildElements", isChild);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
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
        private ExerciserModal ExerciserModal { get; set; }

        [Inject]
        private AnalyzerModal AnalyzerModal { get; set; }

    }
}
