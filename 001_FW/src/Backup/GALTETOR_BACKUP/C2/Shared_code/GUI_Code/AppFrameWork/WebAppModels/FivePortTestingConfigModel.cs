/*
 * Models the settings of one port in five-port testing: identity, cable and DUT text, selected
 * suites, repeat settings and a bundle of per-suite configurations. The constructors fill every
 * string, list and nested object, so a new model has no null members.
 */
using System.Collections.Generic;
using AppFrameWork.C2MoiConfigurations;

namespace AppFrameWork.WebAppModels
{
    public class FivePortTestingConfigModel
    {
        public string PortNumber;
        public string NewProjectName;
        public string CableType;
        public bool IsEnabled;
        public bool IsVifLoaded;
        public string DutType;
        /// <summary>
        /// MoiSelected and RepeatCondition hold names as plain strings, and both start empty.
        /// </summary>
        public List<string> MoiSelected;
        public FivePortMoiConfig moiConf;
        public int RepeatCount;
        public string COMPort;
        public List<string> RepeatCondition;
        public FivePortTestingConfigModel()
        {
            PortNumber = "";
            NewProjectName = "";
            CableType = "";
            IsEnabled = false;
            IsVifLoaded = false;
            DutType = "";
            MoiSelected = new List<string>();
            moiConf = new FivePortMoiConfig();
            // COMPort starts as label text with a trailing space rather than a port name.
            RepeatCount = 1;
            COMPort = "Serial COM Port ";
            RepeatCondition = new List<string>();
        }
    }

    public class FivePortMoiConfig
    {
        public FunctionalConfiguration functionalConfiguration;
        public BC_1_2_Configuration bc_1_2TestConfiguration;
        public CBConfiguration cbChargerConfiguration;
        public MfiChargerConfiguration mfiChargerConfiguration;
        public DeterministicConfiguration deterministicConfig;
        public DpAltModeConfiguration dpAltModeConfiguration;
        public Pd2Configuration pd2Configuration;
        public Qc3Configuration qc3Configuration;
        public Qc4Configuration qc4Configuration;
        public SptConfiguration sptConfiguration;
        public TbtConfiguration tbtConfiguration;
        public PDMConfiguration pdmConfiguration;

        /// <summary>
        /// Creates one instance of each of the twelve configuration classes it holds, each starting
        /// from the defaults in C2MoiConfigurations; Pd3Configuration and CommonTestConfiguration
        /// have no field here.
        /// </summary>
        public FivePortMoiConfig()
        {
            functionalConfiguration = new FunctionalConfiguration();
            bc_1_2TestConfiguration = new BC_1_2_Configuration();
            cbChargerConfiguration = new CBConfiguration();
            mfiChargerConfiguration = new MfiChargerConfiguration();
            deterministicConfig = new DeterministicConfiguration();
            dpAltModeConfiguration = new DpAltModeConfiguration();
            pd2Configuration = new Pd2Configuration();
            qc3Configuration = new Qc3Configuration();
            qc4Configuration = new Qc4Configuration();
            sptConfiguration = new SptConfiguration();
            tbtConfiguration = new TbtConfiguration();
            pdmConfiguration = new PDMConfiguration();
        }
    }
}
