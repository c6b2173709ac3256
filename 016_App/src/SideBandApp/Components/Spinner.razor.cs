/*
 * Shows a full-screen loading overlay while SpinnerService signals that work is in progress. On
 * initialization the component subscribes to the service's OnShow and OnHide events, whose
 * handlers flip IsVisible and request a re-render. Every render emits the stylesheet, and the dark
 * overlay with its rotating circle icon is added only while IsVisible is true. Hiding waits half a
 * second before re-rendering and skips its re-render if a show arrives during that wait.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;

namespace SideBandApp.Components
{
    public class Spinner: ComponentBase
    {
        #region Fields
        [Inject]
        SpinnerService _spinnerService { get; set; }
        [Inject]
        ApexPlotModal apexPLotModel { get; set; }
        [Inject]
        IToastService toastService { get; set; }
        [Inject]
        BaseModal BaseModel { get; set; }
        [Inject]
        IJSRuntime JsRuntime { get; set; }
        [Inject]
        ConnectionModal ConModal { get; set; }
        [Inject]
        CCPacket CCPacket { get; set; }
        [Inject]
        AnalyzerModal AnalyzerModal { get; set; }
        [Inject]
        ExerciserModal ExerciserModal { get; set; }
        /// <summary>
        /// Set only by the two event handlers. It stays false until the first OnShow, so at first
        /// only the style block renders.
        /// </summary>
        protected bool IsVisible { get; set; }
        #endregion
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block is written on every render, visible or not, so the classes and
            // rotation keyframes exist before the overlay markup appears.
            builder.AddMarkupContent(0, "<style>\r\n\r\n    .loading-container {\r\n        z-index: 5000;\r\n        width: 100vw;\r\n        height: 100vh;\r\n    }\r\n\r\n    .loading-container i {\r\n        color: white;\r\n    }\r\n\r\n    .loading-icon {\r\n        position: fixed;\r\n        top: 30%;\r\n        left: 50%;\r\n        margin-left: -55px; /* Negative half of width. */\r\n    }\r\n\r\n    .loading-overlay {\r\n        position: fixed;\r\n        top: 0;\r\n        left: 0;\r\n        background: rgba(0,0,0,0.8);\r\n        z-index: 4000;\r\n        width: 100%;\r\n        height: 100%;\r\n    }\r\n\r\n    @-webkit-keyframes infiniteRotate {\r\n        0% { -webkit-transform: rotate(0deg); }\r\n        100% { -webkit-transform: rotate(360deg); }\r\n    }\r\n    /* Standard syntax */\r\n    @keyframes infinite-rotate {\r\n        0% { -webkit-transform: rotate(0deg); }\r\n        100% { -webkit-transform: rotate(360deg); }\r\n    }\r\n    .spin {\r\n        -webkit-animation: infiniteRotate 2s linear infinite; /* Safari */\r\n        animation: infiniteRotate 2s linear infinite;\r\n    }\r\n\r\n</style>");
            if (IsVisible)
            {
                builder.AddMarkupContent(1, "<div class=\"loading-overlay\"><div class=\"loading-container\"><svg color=\"white\" width=\"100\" height=\"100\" aria-hidden=\"true\" focusable=\"false\" data-prefix=\"fas\" data-icon=\"circle-notch\" class=\"spin loading-icon\" role=\"img\" xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 512 512\"><path fill=\"currentColor\" d=\"M288 39.056v16.659c0 10.804 7.281 20.159 17.686 23.066C383.204 100.434 440 171.518 440 256c0 101.689-82.295 184-184 184-101.689 0-184-82.295-184-184 0-84.47 56.786-155.564 134.312-177.219C216.719 75.874 224 66.517 224 55.712V39.064c0-15.709-14.834-27.153-30.046-23.234C86.603 43.482 7.394 141.206 8.003 257.332c.72 137.052 111.477 246.956 248.531 246.667C393.255 503.711 504 392.788 504 256c0-115.633-79.14-212.779-186.211-240.236C302.678 11.889 288 23.456 288 39.056z\"></path></svg></div></div>");
            }
        }
        protected override void OnInitialized()
        {
            // These events come from the service rather than from a UI event of this component, so
            // Blazor does not re-render on its own. Each handler therefore calls StateHasChanged
            // itself.
            _spinnerService.OnShow += ShowLoadingSpinner;
            _spinnerService.OnHide += HideLoadingSpinner;
        }
        /// <summary>
        /// Method to show loading spinner
        /// </summary>
        public void ShowLoadingSpinner()
        {
            IsVisible = true;
            if (IsVisible)
            {
                StateHasChanged();
            }
        }
        /// <summary>
        /// Method to HIde loading Spinner
        /// </summary>
        public async void HideLoadingSpinner()
        {
            IsVisible = false;
            // Because the method is async void, the service's event invocation returns at this
            // await and does not wait out the delay.
            await Task.Delay(500);
            // For example, a hide at 0 ms followed by a show at 200 ms sets IsVisible to true and
            // re-renders. At 500 ms this check then fails, so the overlay stays up.
            if (IsVisible == false)
            {
                StateHasChanged();
            }
        }
    }
}
