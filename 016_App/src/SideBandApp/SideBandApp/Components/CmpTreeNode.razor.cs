/*
 * Code-behind for a tree node that shows the details of one decoded packet, passed in either as a
 * Type C PD message or as an HDMI message. A PD message's header is decoded into pdoheader, and
 * decode values are formatted as hex text. Two handlers open and close the header field and the
 * child nodes, each flipping a boolean and an inline style string together. Each method swallows
 * its own exceptions, so a failure leaves the earlier state in place.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;
using System.Transactions;
using AppFrameWork;


namespace SideBandApp.Components
{
    public partial class TreeNode : ComponentBase
    {
        [Inject]
        private Models.Analyzer.ApexPlotModal apexPLotModel { get; set; }

        [Inject]
        private Models.IToastService toastService { get; set; }

        [Inject]
        private Models.BaseModal BaseModel { get; set; }
        
        [Inject]
        private Models.SpinnerService _spinnerService { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private Models.Connection.ConnectionModal ConModal { get; set; }
        
        [Inject]
        Models.CCPacket CCPacket { get; set; }

        [Inject]
        Models.Analyzer.AnalyzerModal AnalyzerModal { get; set; }
        
        [Inject]
        Models.Exerciser.ExerciserModal ExerciserModal { get; set; }

        public  CClinePktData CCpktDesc = new CClinePktData();
        /// <summary>
        /// Holds the decoded PD header and starts as an empty placeholder; only
        /// GetPacketDescriptionDetails replaces it.
        /// </summary>
        SelvaDex.PDOData pdoheader = new SelvaDex.PDOData("");

        bool childVisible = true, childContentVisible = true;

        private PacketData packetData;

        string toggleImg = "collapse.png";

        /// <summary>
        /// The starting value has no space after the colon, so it never equals "display: block",
        /// and the first toggle always sets "display: block".
        /// </summary>
        public string showHide { get; set; } = "display:none";
        public string showHide1 { get; set; } = "display:none";

        [Parameter]
        public SelvaDex.PDMessage eachPacketDetailData { get; set; }  //For Type C

        [Parameter]
        public HDMIProtocolDecode.PktIMsg eachPacketDetailDataHDMI { get; set; }  //For HDMI


        private bool haschild;

        [Parameter]
        public bool isChildElements { get; set; } //Whether it is highest element tree node or child to parent tree

        /// <summary>
        /// Decodes only when a Type C message is present; with an HDMI message or a failed decode,
        /// pdoheader keeps its previous value.
        /// </summary>
        void GetPacketDescriptionDetails()
        {
            try
            {
                if (eachPacketDetailData != null)
                {
                    pdoheader = SelvaDex.UsbPDHelper.GetHeaderDetails(eachPacketDetailData.Header, eachPacketDetailData.sopType, eachPacketDetailData.msgType);
                }

            }
            catch (Exception)
            {
            }
        }

        void ExpandCollapseHeaderField()
        {
            try
            {
                // The flag and the style string flip in the same call, so each click changes both.
                childContentVisible = !childContentVisible;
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

        void ExpandCollapseTreeNode()
        {
            try
            {
                childVisible = !childVisible;
                if (showHide1 == "display: block")
                {
                    showHide1 = "display: none";
                }
                else
                {
                    showHide1 = "display: block";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A generic value such as a list {1, 2} is walked item by item and gives " 0x…" for each
        /// item, one after another; any other value is cast to int and gives one " 0x…" part.
        /// </summary>
        string getdecodeValue(dynamic DecodeValue)
        {
            string strReturn = "";
            try
            {
                if (DecodeValue.GetType().IsGenericType)
                {
                    foreach (int item in DecodeValue)
                    {
                        strReturn += " 0x" + Helpers.hexConversionValue(item, null, false);
                    }
                }
                else
                {
                    strReturn = " 0x" + Helpers.hexConversionValue((int)DecodeValue, null, false);
                }
            }
            catch(Exception)
            { 

            }
            // If the cast or the conversion throws, this returns the text built before the
            // failure, which is empty when the first step fails.
            return strReturn;
        }
    }
}
