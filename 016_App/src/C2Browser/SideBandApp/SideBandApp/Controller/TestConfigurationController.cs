/*
 * Accepts a request to run selected tests with a rerun count. It clears the five-port flag on the
 * shared host, then checks that the host is idle before going further. When the host is not Idle,
 * it logs an error and shows the user a message instead of proceeding. ShouldMoiBeAdded maps a
 * certification set to the PDAppMode values that belong to it. The property bag reference comes
 * from ControllerHelper, as in the reports controller.
 */
using C2MoiConfigurations = AppFrameWork.C2MoiConfigurations;
using AppFrameWork;
using Brivatra.AppController;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
namespace SideBandApp.Controller
{
    [Route("api/[controller]")]
    [EnableCors("MyPolicy")]
    [ApiController]
    public class TestConfigurationController
    {
        /// <summary>
        /// Global Property Bag holder object
        /// </summary>
        readonly PropertyBag _propertyBag = ControllerHelper.PropertyBag;

        /// <summary>
        /// FivePortEnabled is set to false before the idle check, so it is cleared even when
        /// ExecuteTestCases turns the request away.
        /// </summary>
        [HttpPost("PostTestListToExecute/{RerunCount}")]
        public void PostTestListToExecute(int RerunCount, [FromBody] List<string> selectedTestIds)
        {
            FWAppObj.FWHost.FivePortEnabled = false;
            ExecuteTestCases(RerunCount, selectedTestIds);
        }

        [HttpGet("StopTestExecution")]
        public void StopTestExecution()
        {
        }

        /// <summary>
        /// Returns a newly built CommonTestConfiguration, so the client receives whatever defaults
        /// its constructor sets.
        /// </summary>
        [HttpGet("GetCommonTestConfiguration")]
        public C2MoiConfigurations.CommonTestConfiguration GetCommonTestCaseCfg()
        {
            C2MoiConfigurations.CommonTestConfiguration controlState = new C2MoiConfigurations.CommonTestConfiguration();

            return controlState;
        }

        /// <summary>
        /// Returns true when moiName is one of the modes listed under the case matching the switch
        /// value. A match returns at once, while a miss breaks out to the final return false.
        /// </summary>
        private bool ShouldMoiBeAdded(PDAppMode moiName)
        {
            switch (MoiCertification.ISTQB_TYPE_H_MOI_SET)
            {
                // UNKNOWN accepts every mode without looking at moiName.
                case MoiCertification.UNKNOWN:
                    return true;

                // Example: under COMMON, INSTANCE_4_MOI_ISTQBF3 returns true. Any other mode, such
                // as INSTANCE_1_MOI_ISTQBC1, breaks out and yields false.
                case MoiCertification.COMMON:
                    if (moiName == PDAppMode.INSTANCE_4_MOI_ISTQBF3)
                    {
                        return true;
                    }
                    break;

                case MoiCertification.ISTQB_TYPE_B_MOI_SET:
                    if ((moiName == PDAppMode.INSTANCE_6_MOI_ISTQBL3) ||
                        (moiName == PDAppMode.INSTANCE_4_MOI_ISTQBF3) ||
                        (moiName == PDAppMode.INSTANCE_2_MOI_ISTQBC3) ||
                        (moiName == PDAppMode.INSTANCE_3_MOI_ISTQBC2) ||
                        (moiName == PDAppMode.INSTANCE_1_MOI_ISTQBC1))
                    {
                        return true;
                    }
                    break;

                // The C2 set has the longest list, seven modes, including instances 7 and 8 but
                // not instances 6, 9 or 10.
                case MoiCertification.C2_MOI_SET:
                    if ((moiName == PDAppMode.INSTANCE_4_MOI_ISTQBF3) ||
                        (moiName == PDAppMode.INSTANCE_2_MOI_ISTQBC3) ||
                        (moiName == PDAppMode.INSTANCE_3_MOI_ISTQBC2) ||
                        (moiName == PDAppMode.INSTANCE_5_MOI_ISTQBL2) ||
                        (moiName == PDAppMode.INSTANCE_1_MOI_ISTQBC1) ||
                        (moiName == PDAppMode.INSTANCE_7_MOI_ISTQBB3) ||
                        (moiName == PDAppMode.INSTANCE_8_MOI_ISTQBB2))
                    {
                        return true;
                    }
                    break;

                case MoiCertification.ISTQB_TYPE_A_MOI_SET:
                    if (moiName == PDAppMode.INSTANCE_7_MOI_ISTQBB3)
                    {
                        return true;
                    }
                    break;

                case MoiCertification.ISTQB_TYPE_E_MOI_SET:
                    if ((moiName == PDAppMode.INSTANCE_4_MOI_ISTQBF3) ||
                        (moiName == PDAppMode.INSTANCE_2_MOI_ISTQBC3) ||
                        (moiName == PDAppMode.INSTANCE_3_MOI_ISTQBC2) ||
                        (moiName == PDAppMode.INSTANCE_1_MOI_ISTQBC1) ||
                        (moiName == PDAppMode.INSTANCE_10_MOI_ISTQBU3))
                    {
                        return true;
                    }
                    break;

                case MoiCertification.ISTQB_TYPE_G_MOI_SET:
                    if ((moiName == PDAppMode.INSTANCE_4_MOI_ISTQBF3) ||
                     (moiName == PDAppMode.INSTANCE_2_MOI_ISTQBC3) ||
                     (moiName == PDAppMode.INSTANCE_3_MOI_ISTQBC2) ||
                     (moiName == PDAppMode.INSTANCE_5_MOI_ISTQBL2) ||
                     (moiName == PDAppMode.INSTANCE_1_MOI_ISTQBC1) ||
                     (moiName == PDAppMode.INSTANCE_10_MOI_ISTQBU3) ||
                     (moiName == PDAppMode.INSTANCE_9_MOI_ISTQBU1))
                    {
                        return true;
                    }
                    break;

                // The H set accepts only instances 15 and 16, which no other case lists.
                case MoiCertification.ISTQB_TYPE_H_MOI_SET:
                    if ((moiName == PDAppMode.INSTANCE_15_MOI_ISTQBB3) ||
                     (moiName == PDAppMode.INSTANCE_16_MOI_ISTQBB2))
                    {
                        return true;
                    }
                    break;
            }

            // Reached after any break, and also when the switch value matches no case.
            return false;
        }

        private void ExecuteTestCases(int RerunCount, List<string> selectedTestIds)
        {
            try
            {
                // Only Idle lets the method continue. Any other state is treated as a run already
                // in progress, and the request is dropped with a log entry and a message to the
                // user.
                if (FWAppObj.FWHost.HostState != HostState.Idle)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "TestConfigurationController : critical error : " + "App state: " +
                        FWAppObj.FWHost.HostState.ToString(), DebLogIdentifierHost.MAIN_MSG);

                    FWAppObj.FWHost.ShowMessage("Test execution is already in progress. To stop the ongoing test execution, " +
                        "force stop the C2 Browser application and launch it again", null);
                    return;
                }
            }
            catch (Exception ex)
            {
                // A failure while reading or reporting the host state is logged and swallowed, so
                // the HTTP call still completes without an error status.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "TestConfigurationController : critical error : " +
                    ex.ToString(), DebLogIdentifierHost.MAIN_MSG);
            }
        }
    }
}
