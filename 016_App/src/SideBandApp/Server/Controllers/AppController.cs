/*
 * Exposes the host application's state, message-box traffic, firmware-update prompts, settings and
 * files to a web client over routes under api/App. Each action reads or writes members of the
 * shared static FWAppObj.FWHost, so the controller keeps no state of its own besides the property
 * bag it copies from ControllerHelper. Message boxes run in two directions: GetMessageBox hands
 * the pending UIMessage to the client, and PutMessageBoxResponse writes the client's answer back
 * into UIMessageResponse. Several actions bracket their work with Start and Stop entries in the
 * host's debug log.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using AppFrameWork;
using System;
using System.IO;
using SideBandApp.Models;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace SideBandApp.Controller
{
    /// <summary>
    /// With [controller] resolved from the class name, every action here is reached at api/App/
    /// followed by its own route template, for example api/App/GetAppState.
    /// </summary>
    [EnableCors("MyPolicy")]
    [Route("api/[controller]")]
    [ApiController]
    public class AppController : ControllerBase
    {
        /// <summary>
        /// Copied from the static ControllerHelper.PropertyBag each time a controller instance is
        /// built, so ControllerHelper must have set that static first; otherwise this field holds
        /// null and the project-name actions fail.
        /// </summary>
        private readonly PropertyBag _propertyBag = ControllerHelper.PropertyBag;

        [HttpGet("GetAppState")]
        public SideBandApp.Models.StatusModel GetAppState()
        {
            // Combines the host's current state with its Ethernet connection status into one model
            // for the client.
            return new SideBandApp.Models.StatusModel(FWAppObj.FWHost.HostState, FWAppObj.FWHost.EthernetConnectionStatus);
        }

        [HttpGet("GetAppMode")]
        public void GetAppMode()
        {
            try
            {
                // This GET sets Host_APIState to false; an exception is only written to the debug
                // log, so the client still gets a success response.
                FWAppObj.FWHost.Host_APIState = false;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, ex.ToString(), DebLogIdentifierHost.Invoke);
            }
        }


        [HttpPut("PutAppMode/{isAppModeCts}")]
        public void PutAppMode(bool isAppModeCts)
        {
            // Model binding turns the route segment into a bool, so PutAppMode/true turns API mode
            // on; a segment that is not a bool fails binding, and the ApiController attribute
            // answers with a 400 before this runs.
            FWAppObj.FWHost.Host_APIState = isAppModeCts;
            // Blocks the request thread for two seconds after the flag is written, so the response
            // reaches the client only after that delay.
            Thread.Sleep(2000);
        }

        [HttpGet("GetMessageBox")]
        public WebUIMessage GetMessageBox()
        {
            // With no host the action returns null, which ASP.NET Core sends as an empty 204
            // response.
            if (FWAppObj.FWHost != null)
            {
                if (FWAppObj.FWHost.UIMessage != null)
                {
                    // Mode and state are refreshed on the pending message before its validity is
                    // checked, so the stored message carries current values whether or not it is
                    // returned.
                    FWAppObj.FWHost.UIMessage.IsAppModeAPI = FWAppObj.FWHost.Host_APIState;
                    FWAppObj.FWHost.UIMessage.AppState = FWAppObj.FWHost.HostState;
                }
                // A valid pending message is returned as is; otherwise a fresh WebUIMessage is
                // sent whose only field set here is IsAppModeAPI, and only when API mode is on.
                if (FWAppObj.FWHost.UIMessage != null && FWAppObj.FWHost.UIMessage.IsValid)
                {
                    return FWAppObj.FWHost.UIMessage;
                }
                else
                {
                    WebUIMessage webmsg = new WebUIMessage();
                    if (FWAppObj.FWHost.Host_APIState)
                    {
                        webmsg.IsAppModeAPI = true;
                    }
                    return webmsg;
                }
            }

            return null;
        }

        [HttpGet("GetUpdateEloadFirmware")]
        public void GetUpdateEloadFirmware()
        {
            // The same display call runs three times in a fixed order: a progress notice with code
            // 9 and its text, then the setup dialog with its image and title, then code 9 again
            // with empty text.
            FWAppObj.FWHost.ShowMessage("", "", "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 9, "Eload-Firmware update is in progress. Please wait for few minutes", false, null);

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            FWAppObj.FWHost.ShowMessage("Please refer above setup image and connect e-load firmware update USB port of C2 to the test PC using USB Mini-B cable where C2 Browser Application is running", "EloadFWUpdate.png", "Update Eload Firmware", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 0, "", false, null);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            FWAppObj.FWHost.ShowMessage("", "", "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 9, "", false, null);
        }

        [HttpGet("GetUpdateFirmware")]
        public void GetUpdateFirmware()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            // Same three-step order as the e-load action, but with code 7 and an OK/Cancel setup
            // dialog.
            FWAppObj.FWHost.ShowMessage("", "", "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 7, "Firmware update is in progress. Please wait for few minutes", false, null);

            FWAppObj.FWHost.ShowMessage("Please refer above setup image and connect firmware update USB port of C2 to the test PC using standard USB Type-B cable where C2 Browser Application is running", "C2FWUpdate.png", "Update C2 Firmware", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 0, "", false, null);
            FWAppObj.FWHost.ShowMessage("", "", "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false, ResponseButton.Cancel, 400, 7, "", false, null);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpPut("PutMessageBoxResponse")]
        public void PutMessageBoxResponse(WebUIMessageReply reply)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            // The reply's text input and combo selection are copied first and HasResponse is set
            // last, so a reader of that flag finds the other fields already filled.
            FWAppObj.FWHost.UIMessageResponse.UserTextBoxInput = reply.UserTextBoxInput;
            FWAppObj.FWHost.UIMessageResponse.SelectedComboBoxValue = reply.SelectedComboBoxValue;
            // The button is carried across by its name; if that name is not a ResponseButton
            // member, TryParse writes the enum's default into the field, its false result is
            // ignored, and the request still succeeds.
            Enum.TryParse<ResponseButton>(reply.ResponseButton.ToString(), out FWAppObj.FWHost.UIMessageResponse.ResponseButton);
            FWAppObj.FWHost.UIMessageResponse.HasResponse = true;
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpGet("GetSoftwareVersion")]
        public string GetSwVersion()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            // Reports the version of the assembly that contains this controller, in four-part form
            // such as 1.2.3.4.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #region Project Folder Name
        // Set Folder Name
        [HttpPut("PutProjectFolderName/{PutProjectFolderName}")]
        public void PutProjectFolderName(string PutProjectFolderName)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            // The route value is stored as the project name in the shared property bag, where
            // GetProjectFolderName reads it back.
            _propertyBag.UpdateProperty(PropertyItem.ProjectName, PutProjectFolderName);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        // Get Folder Name
        [HttpPut("GetProjectFolderName")]
        public string GetProjectFolderName()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            string ProjectName = "New Project";

            // Returns whatever PutProjectFolderName last stored in the shared property bag.
            ProjectName = _propertyBag.GetPropertyValue(PropertyItem.ProjectName);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return ProjectName;
        }
        #endregion

        #region GetDebugLogs
        [HttpGet("GetDebugLogs")]
        public async Task<ActionResult> GetDebugLogs()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);

            // When the debug file is absent the action returns null, sent as an empty 204
            // response, and no Stop entry is logged.
            if (System.IO.File.Exists(FWAppObj.FWHost.DebugFileName))
            {
                var memStream = new MemoryStream();

                // The log is read fully into memory and the file is closed before the response is
                // built, so the file handle is not held while the body goes to the client.
                using (var stream = new FileStream(FWAppObj.FWHost.DebugFileName, FileMode.Open))
                {
                    await stream.CopyToAsync(memStream);
                }
                // Rewinding is required: after the copy the position sits at the end, and the
                // result would send an empty body.
                memStream.Seek(0, SeekOrigin.Begin);
                // FileStreamResult disposes the memory stream after writing it, and passing a file
                // name makes the response an attachment named after the log file.
                FileStreamResult FileRes = File(memStream, "application/octet-stream", Path.GetFileName(FWAppObj.FWHost.DebugFileName));

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
                return FileRes;
            }
            return null;
        }
        #endregion

        [HttpGet("GetURLVersionExtension")]
        public string GetURLVersionExtension()
        {
            // Loads the assembly by name and reads the file version stored in its file on disk.
            Assembly ass = Assembly.Load("USB_PDModuleC2");
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(ass.Location);
            string version = "v" + fvi.FileVersion.Substring(2);

            return version;
        }

        [HttpGet("GetAppStatusMode")]
        public AppState GetAppStatusMode()
        {
            AppState state = AppState.Idle;

            bool isModeON = true;
            if (isModeON)
            {
                state = AppState.CTS;
            }
            return state;
        }

        [HttpGet("GetPdModeStatus")]
        public PdState GetPdModeStatus()
        {
            PdState state = PdState.Disconnected;
            return state;
        }

    }
}
