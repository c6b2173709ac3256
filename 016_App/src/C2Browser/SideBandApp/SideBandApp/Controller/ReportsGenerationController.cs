/*
 * Lets the client store and read back seven report fields in the shared property bag:
 * manufacturer, model number, remarks, serial number, test engineer, test lab and report folder
 * path. The POST handler writes each field under its PropertyItem key, and the GET handler reads
 * the same seven keys. A value posted earlier is therefore what a later GET returns.
 */
using AppFrameWork;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using SideBandApp.Models;
using System;
namespace SideBandApp.Controller
{
    [Route("api/[controller]")]
    [EnableCors("MyPolicy")]
    [ApiController]
    public class ReportsGenerationController : ControllerBase
    {
        /// <summary>
        /// Global Property Bag holder object
        /// </summary>
        readonly PropertyBag _propertyBag = ControllerHelper.PropertyBag;

        /// <summary>
        /// Unlike the GET handler, this method has no try/catch. A failing update ends the request
        /// with the exception, and the fields after it are not written.
        /// </summary>
        [HttpPost("PostUpdateReportInputs")]
        public void PostUpdateReportInputs([FromBody] ReportInputs ReportInputs)
        {
            _propertyBag.UpdateProperty(PropertyItem.ManufacturerName, ReportInputs.Manufacturer);
            _propertyBag.UpdateProperty(PropertyItem.ModelNumber, ReportInputs.ModelNumber);
            _propertyBag.UpdateProperty(PropertyItem.Remarks, ReportInputs.Remarks);
            _propertyBag.UpdateProperty(PropertyItem.SerialNumber, ReportInputs.SerialNumber);
            _propertyBag.UpdateProperty(PropertyItem.TestEngineer, ReportInputs.TestEngineer);
            _propertyBag.UpdateProperty(PropertyItem.TestLab, ReportInputs.TestLab);
            _propertyBag.UpdateProperty(PropertyItem.ReportFolderPath, ReportInputs.ReportFolderPath);
        }

        [HttpGet("GetReportInputs")]
        public ReportInputs GetReportInputs()
        {
            ReportInputs controlState = new ReportInputs();

            try
            {
                string manufacturer = _propertyBag.GetPropertyValue(PropertyItem.ManufacturerName);
                string modelNumber = _propertyBag.GetPropertyValue(PropertyItem.ModelNumber);
                string remarks = _propertyBag.GetPropertyValue(PropertyItem.Remarks);
                string serialNumber = _propertyBag.GetPropertyValue(PropertyItem.SerialNumber);
                string testEngineer = _propertyBag.GetPropertyValue(PropertyItem.TestEngineer);
                string testLab = _propertyBag.GetPropertyValue(PropertyItem.TestLab);
                string reportFolderPath = _propertyBag.GetPropertyValue(PropertyItem.ReportFolderPath);

                // All seven reads finish before any assignment. If one read throws, the catch logs
                // it and the returned object keeps only the values set by the ReportInputs
                // constructor.
                controlState.Manufacturer = manufacturer;
                controlState.ModelNumber = modelNumber;
                controlState.Remarks = remarks;
                controlState.SerialNumber = serialNumber;
                controlState.TestEngineer = testEngineer;
                controlState.TestLab = testLab;
                controlState.ReportFolderPath = reportFolderPath;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller still receives a ReportInputs
                // object rather than an error status.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "GetReportInputs() -->>" + ex?.ToString(), DebLogIdentifierHost.MAIN_MSG);
            }

            return controlState;
        }
    }
}
