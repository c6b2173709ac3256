/*
 * Implements IModule with fixed answers: Initiaize records the Host it receives and succeeds, the
 * licence reads as expired, and the other members return constants or empty lists, or do nothing.
 */
using System.Drawing;
using AppFrameWork;

[assembly: System.Reflection.AssemblyVersion("1.2.3.0")]

namespace FW.TestModule
{
    /// <summary>A plug-in as the host loads it; this machine holds no licence for it.</summary>
    public class UnlicensedModule : IModule
    {
        /// <summary>
        /// Because the field is static, it holds the Host from the latest Initiaize call on any
        /// instance. It stays null until such a call is made.
        /// </summary>
        public static Host InitializedWith;

        public bool Initiaize(Host host) { InitializedWith = host; return true; }
        /// <summary>
        /// This is always false, because LicenseState is fixed at EXPIRED. The settable License
        /// property is never read here, so assigning it does not change the result.
        /// </summary>
        public bool CheckLicense() => LicenseState() != LicenseType.EXPIRED;
        public LicenseType LicenseState() => LicenseType.EXPIRED;
        public bool WorkerMethod() => true;
        public bool UnLoad() => true;
        public bool PrepareExecute() => true;
        public string GetFileExtention() => ".gwfm";
        public List<string> GetOptionMenu() => new List<string>();
        public List<Color> UpdateBusdiagramColor() => new List<Color>();
        public string AppLicenseName { get; set; } = "TEST_PLUGIN";
        public string AppDisplayName { get; set; } = "Test Plug-in";
        public string HelpFileLocation { get; set; }
        public int PanelCount { get; set; }
        public LicenseType License { get; set; } = LicenseType.EXPIRED;
        public string AppVersion { get; set; }
        public string AppDataFolder { get; set; }
        public int SignalPlotWidth { get; set; }
        public int SignalPlotHeight { get; set; }
        public bool ShowLogger { get; set; }
        public bool ShowSignalWindow { get; set; }
        public bool ShowProgressPanel { get; set; }
        public bool ShowThumbNailViewer { get; set; }
        public bool ShowFlashResultTable { get; set; }
        public bool EnablePreferableSize { get; set; }
        public bool ShowTestSelectDockAfterRun { get; set; }
        public bool Is_Contains_Flash_SuperGrid { get; set; }
        public bool UpdateProperties() => true;
        public bool UpdateUI() => true;
        public bool EnableRunWithoutAuq { get; set; }
        public bool Customizable() => false;
        public bool Forcestop() => true;
        public void SaveProject() { }
        /// <summary>
        /// This returns null rather than an empty list, unlike GetOptionMenu and
        /// UpdateBusdiagramColor.
        /// </summary>
        public List<ModuleInfo> GetSubApps() => null;
        public void OnMenuStripClick(string strMenuItem) { }
        public void GenerateModuleDocks() { }
        public void GenerateReport() { }
        public bool IsOverlayEnabled { get; set; }
        public bool IsAnnotationEnabled { get; set; }
        public List<int> OverlayList { get; set; }
        public int GetHeight() => 0;
        public void OnExecutionCompleted() { }
    }
}
