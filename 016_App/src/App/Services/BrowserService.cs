/*
 * Keeps the browser window size and table row height obtained through JS interop. Init stores the
 * runtime once and registers this object with the script function resizeListener.
 * SetBrowserDimensions is marked JSInvokable, so script code holding that object reference can
 * update the size fields.
 */
using Microsoft.JSInterop;

namespace SideBandApp.Models
{
    public class BrowserService
    {
        public int browserWidth;
        public int browserHeight;
        public int tableRowHeight;
        private IJSRuntime JS;
        public async void Init(IJSRuntime js)
        {
                // Only the first call registers; later calls, even with another runtime, do
                // nothing.
                if (JS == null)
                {
                    JS = js;
                    var test = await JS.InvokeAsync<string>("resizeListener", DotNetObjectReference.Create(this));
                }
            
            
        }

        [JSInvokable]
        public void SetBrowserDimensions(int jsBrowserWidth, int jsBrowserHeight)
        {
            Console.WriteLine("set BrowserdIMENSION{0}",jsBrowserHeight);
            this.browserWidth = jsBrowserWidth;
            this.browserHeight = jsBrowserHeight;
        }

        public async void setTableRowHeight(IJSRuntime js)
        {
            JS ??= js;
            int result = await JS.InvokeAsync<int>("getTableRowHeight");
            this.tableRowHeight = result;
        }

    }
}
