/*
 * Renders, when dma1data is true, a grid of 4 rows by 7 columns of text inputs that show packet
 * bytes as "0x"-prefixed hex, with cells indexed 0 to 27 across the rows. Each cell asks getByte
 * for its value. getByte either shows singleProtData in the first cell only, or fills cells from
 * dmaProtData until as many cells as the dictionary has entries are used, leaving the rest blank
 * so the "--" placeholder shows. The counters are instance fields that advance during one render
 * and reset at its end, so getByte gives meaningful results only when called in order from
 * BuildRenderTree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivatra.AppController;
using Microsoft.AspNetCore.Components.Rendering;
using SideBandApp.Models;
namespace SideBandApp.Components
{
    public class PacketData : ComponentBase
    {

        /// <summary>
        /// Index range [cellCountStart, cellCountStop) of the current row; it moves forward by 7
        /// per row and is reset to 0..7 after the table.
        /// </summary>
        public int cellCountStart = 0;
        public int cellCountStop = 7;
        /// <summary>
        /// dictCount counts the cells already given a value in the current render; remCount caches
        /// the dictionary size.
        /// </summary>
        public int dictCount = 0,remCount;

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

        [Parameter]

        public Dictionary< int,byte> dmaProtData { get; set; }

        [Parameter]
        public byte singleProtData { get; set; }

        [Parameter]
        public bool dma1data { get; set; }
        [Parameter]

        public int dmaProtDataCheck { get; set; }


        [Parameter]
        public int singleProtDataCheck { get; set; }

        /// <summary>
        /// This method used to get byte for particular address in PACKET DATA
        /// </summary>
        /// <param name="addrLoc"></param>
        /// <returns></returns>
        public string getByte(int addrLoc)
        {
            string dmaByt = string.Empty;
            try
            {
                // Values 0 and 1, or any negative value, select the single-byte path; 2 and above
                // read dmaProtData.
                if (dmaProtDataCheck < 2)
                {

                    // For example, singleProtData 0x0A formats as "A", is padded to "0A" and gives
                    // "0x0A".
                    dmaByt = "0x" + singleProtData.ToString("X").PadLeft(2, '0');
                    // Only the first call in a render returns the byte; dictCount then blocks
                    // every later cell.
                    if (dictCount >= 1)
                    {
                        dmaByt = string.Empty;
                        return string.Empty;
                    }
                    else
                    {
                        dictCount++;
                    }
                }
                else
                {
                    Byte Out1 = 0;
                    // A null dictionary throws here and the catch returns an empty string, since
                    // dmaByt is still empty at this point.
                    remCount = dmaProtData.Count();
                    // A missing key leaves Out1 at 0, so that cell shows "0x00".
                    dmaProtData.TryGetValue(addrLoc, out Out1);
                    dmaByt = "0x" + Out1.ToString("X").PadLeft(2, '0');
                    // With 3 entries, cells 0, 1 and 2 are looked up by their index (dictCount
                    // reaches 3), and cell 3 onward returns empty.
                    if (remCount <= dictCount)
                    {
                        return string.Empty;
                    }
                    dictCount++;
                }

            }
            catch (Exception) { }
            return dmaByt;
        }

        public void notifyNewState()
        {
            // The try covers only scheduling the call; StateHasChanged itself runs later on the
            // component's dispatcher.
            try
            {
                //Invoke render for thread safty.
                InvokeAsync(() =>
                {
                    this.StateHasChanged();
                });
            }
            catch (Exception) { }
        }
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {

            if (dma1data)
            {

                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "style", "display: table-caption");
                builder.AddMarkupContent(2, "<div class=\"dmaProtclass\" >Packet Data</div>\r\n        ");
                builder.OpenElement(3, "tbody");
                for (int g = 1; g < 5; g++)
                {
                    builder.OpenElement(4, "tr");

                    for (int k = cellCountStart; k < cellCountStop; k++)
                    {
                        builder.OpenElement(5, "td");
                        builder.AddAttribute(6, "class", "col-1");

                        builder.AddAttribute(7, "style", "padding-left:0px;padding-right:0px;");

                        builder.OpenElement(8, "input");
                        builder.AddAttribute(9, "style", "width:37px");
                        builder.AddAttribute(10, "type", "text");
                        builder.AddAttribute(11, "value", getByte(k));
                        builder.AddAttribute(12, "placeholder", "--");
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    cellCountStart = cellCountStop;
                    cellCountStop = cellCountStop + 7;
                }
                builder.CloseElement();
                builder.CloseElement();
                // These resets must run after every table render, or the next render would start
                // at index 28 and the single byte would stay hidden.
                cellCountStart = 0;
                cellCountStop = 7;
                dictCount = 0;
            }
        }
    }
}
