/*
 * When first initialized, this Razor component code-behind loads a list of test cases from a JSON
 * file on disk and exposes a string callback for its close action.
 */
using AppFrameWork;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using SideBandApp.Models;
using SideBandApp.Models.Analyzer;
using SideBandApp.Models.Connection;
using SideBandApp.Models.Exerciser;
using System.Collections.Generic;
using System.IO;

namespace SideBandApp.Components
{
    public partial class AnalyzerTestSummary : ComponentBase
    {
        #region On Close Button Click ActionSpecific To AnalyzerTestSummary;

        /// <summary>
        /// Set by the parent component; it is invoked with a string argument.
        /// </summary>
        [Parameter] public EventCallback<string> OnClick { get; set; }
        #region Inject Properties;

        [Inject] BaseModal? BaseModal { get; set; }
        [Inject] ApexPlotModal apexPLotModel { get; set; }
        [Inject] IToastService? toastService { get; set; }
        [Inject] BaseModal BaseModel { get; set; }
        [Inject] SpinnerService _spinnerService { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] ConnectionModal ConModal { get; set; }
        [Inject] CCPacket CCPacket { get; set; }
        [Inject] AnalyzerModal AnalyzerModal { get; set; }
        [Inject] ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// This stays null when the configured file is missing, so readers must handle null.
        /// </summary>
        private List<SideBandApp.Models.TestCaseList> TestCaseList { get; set; }


        #endregion
        protected override void OnInitialized()
        {
            // A missing file is skipped without error.
            if (File.Exists(FilePathConfig.TestCase_List))
            {

                // The using block disposes the reader, releasing the file handle once the text is
                // read.
                using (var r = new StreamReader(FilePathConfig.TestCase_List))
                {
                    var json = r.ReadToEnd();
                    // The file must hold a JSON array; malformed JSON makes DeserializeObject
                    // throw during initialization.
                    this.TestCaseList = JsonConvert.DeserializeObject<List<SideBandApp.Models.TestCaseList>>(json);

                }
            }

            base.OnInitialized();
        }

        #endregion
    }
}
