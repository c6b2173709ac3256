/*
 * Maps an application mode, fixed when the object is built, to the name and version of the
 * compliance test specification for that mode, and exposes them as two public string fields. The
 * constructor stores the mode and fills both fields at once, so a new instance is ready to read.
 * Calling UpdateCTSDetails again recomputes from the same stored mode, because only the
 * constructor assigns it.
 */
using AppFrameWork;
using System;

namespace TestEngine
{
    public class C2_CTS_Info
    {
        /// <summary>
        /// Public and writable, so callers may change this and strCTS_Name, but a later
        /// UpdateCTSDetails call writes the mode's values back over any change.
        /// </summary>
        public string strCTS_Version = "";
        public string strCTS_Name = "";
        /// <summary>
        /// Chooses the specification; it is private and set only in the constructor, so it stays
        /// fixed for the object's life.
        /// </summary>
        PDAppMode m_pdAppMode = PDAppMode.NONE;


        /// <summary>
        /// Sets the mode before calling UpdateCTSDetails, because the lookup reads m_pdAppMode;
        /// reversing the two steps would give the result for NONE.
        /// </summary>
        public C2_CTS_Info(PDAppMode pdAppMode)
        {
            this.m_pdAppMode = pdAppMode;
            UpdateCTSDetails();
        }

        /// <summary>
        /// Tests the stored mode against each known value in turn, and the first match writes both
        /// fields; for example USBPD_3_1_EPR gives version "v1.3 RC12" and name "PD Merged". Any
        /// unlisted mode, NONE included, falls to the final branch.
        /// </summary>
        public void UpdateCTSDetails()
        {
            try
            {
                if (m_pdAppMode == PDAppMode.USBPD)
                {
                    this.strCTS_Version = "v1.19";
                    this.strCTS_Name = "Power Delivery 3.0 Tests";
                }
                else if (m_pdAppMode == PDAppMode.USBPD_SPR_EPR)
                {
                    this.strCTS_Version = "v0.74";
                    this.strCTS_Name = "USB Type-C and PD Source Power Requirements Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.QC4)
                {
                    this.strCTS_Version = "v1.0";
                    this.strCTS_Name = "QC4 Test specification";
                }
                else if (m_pdAppMode == PDAppMode.PD_VENDOR)
                {
                    this.strCTS_Version = "v1.14";
                    this.strCTS_Name = "Deterministic PD Compliance MOI";
                }
                else if (m_pdAppMode == PDAppMode.TYPEC)
                {
                    this.strCTS_Version = "v0.82";
                    this.strCTS_Name = "USB Type-C Functional Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.PD_COMPLAINCE)
                {
                    this.strCTS_Version = "v1.09";
                    this.strCTS_Name = "PD Communication Engine MOI";
                }
                else if (m_pdAppMode == PDAppMode.DISPLAYPORT_ALT_MODE)
                {
                    this.strCTS_Version = "v4";
                    this.strCTS_Name = "Displayport Alternate Mode";
                }
                else if (m_pdAppMode == PDAppMode.QC)
                {
                    this.strCTS_Version = "v1.4";
                    this.strCTS_Name = "Quick charge legacy";
                }
                else if (m_pdAppMode == PDAppMode.THUNDERBOLT_ALT_MODE)
                {
                    this.strCTS_Version = "Rev1.5 Ver0.9";
                    this.strCTS_Name = "USB Type-C Thunderbolt Alternate Mode Electrical " +
                        " Host / Device Compliance Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.CBC)
                {
                    this.strCTS_Version = "v1.0";
                    this.strCTS_Name = "Chrome Book Charger Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.MFI)
                {
                    this.strCTS_Version = "v1.0";
                    this.strCTS_Name = "MFi Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.USBPD3_1)
                {
                    // This branch leaves the version empty just as the fallback does, so an empty
                    // version alone does not show that the mode was unrecognised; check the name
                    // as well.
                    this.strCTS_Version = "";
                    this.strCTS_Name = "BC 1.2 Test Specification";
                }
                else if (m_pdAppMode == PDAppMode.USBPD_3_1_EPR)
                {
                    this.strCTS_Version = "v1.3 RC12";
                    this.strCTS_Name = "PD Merged";
                }
                else if (m_pdAppMode == PDAppMode.QC3_Plus)
                {
                    this.strCTS_Version = "v1.2";
                    this.strCTS_Name = "Quick Charger 3+";
                }
                else
                {
                    // Fallback for every mode not matched above: an empty version and the name
                    // "NOT AVAILABLE".
                    this.strCTS_Version = "";
                    this.strCTS_Name = "NOT AVAILABLE";
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the fields keep whatever was assigned
                // before the failure and the caller is not told.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Debug,
                "USB-PD : C2_XML_Report_Generation : GetTestsFromGroup() -> ", ex);
            }
        }
    }
}
