using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json.Linq;

namespace AppFrameWork
{
    /// <summary>
    /// The HostFramework Supports Multiple Modules. Every module needs to implement this interface
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// This call back framework calls when the Module DLL is loaded
        /// </summary>
        /// <param name="host">Reference of the Class Host</param>
        bool Initiaize(Host host);

        /// <summary>
        /// This call back framework calls when the Module DLL is Loaded and Checks for License for the module to be enabled or not
        /// </summary>
        bool CheckLicense();

        /// <summary>
        /// This Method executes the complete test method selected by the test engineer in GUI until completion
        /// </summary>
        bool WorkerMethod();

        /// <summary>
        /// Unloads the Module. Frees the resources occupied by the Dll. This will be called when all the test selected for execution in a specific module is completed and there is no other test selection from other modules (if any are there followed by fresh selection from test selection)
        /// This method gives an opportunity for the application to release the resources which can then used by the modules that are loaded from the test execution
        /// </summary>
        bool UnLoad();

        /// <summary>
        /// This call when the VIM status is updated to be OK before each App execution
        /// </summary>
        bool PrepareExecute();

        /// <summary>
        /// This is the list of files extensions the application would like to support. This is used for opening documents using the application
        /// </summary>
        string GetFileExtention();

        /// <summary>
        /// This is used to get array of option menu items need to be added under Menu Options
        /// </summary>
        List<string> GetOptionMenu();

        /// <summary>
        /// This is used to provide an opportunity to the Module to update the Bus diagram Colors
        /// </summary>
        List<Color> UpdateBusdiagramColor();

        /// <summary>
        /// This framework retrieves App Name to be displayed through this call
        /// </summary>
        string AppLicenseName { get; set; }

        /// <summary>
        /// This framework retrieves App Title name to be displayed through this call back during Co mmon license
        /// </summary>
        string AppDisplayName { get; set; }

        /// <summary>
        /// This framework retrieves the Help file name to be displayed through this call back
        /// </summary>
        string HelpFileLocation { get; set; }

        /// <summary>
        /// This framework retrieves App Panels count from call back
        /// </summary>
        int PanelCount { get; set; }

        /// <summary>
        /// This framework retrieves the License type of the App from call back
        /// </summary>
        LicenseType License { get; set; }

        /// <summary>
        /// This framework retrieves the App Version displayed on the application from the call back
        /// </summary>
        string AppVersion { get; set; }

        /// <summary>
        /// This is used to get the App Data folder
        /// </summary>
        string AppDataFolder { get; set; }

        /// <summary>
        /// This is used to update the Signal plot frame size
        /// </summary>
        int SignalPlotWidth { get; set; }

        /// <summary>
        /// This is used to update the signal plot frame height
        /// </summary>
        int SignalPlotHeight { get; set; }

        /// <summary>
        /// This is used to Show or Hide Logger Window
        /// </summary>
        bool ShowLogger { get; set; }

        /// <summary>
        /// This is used to hide or show Signal Window
        /// </summary>
        bool ShowSignalWindow { get; set; }

        /// <summary>
        /// This is used to hide or show Progress Window
        /// </summary>
        bool ShowProgressPanel { get; set; }

        /// <summary>
        /// This is used to hide or show Thumbnail after every run
        /// </summary>
        bool ShowThumbNailViewer { get; set; }

        /// <summary>
        /// This is used to show and hide Result Table after a test completion
        /// </summary>
        bool ShowFlashResultTable { get; set; }

        /// <summary>
        /// This is used to enable or disable the preferable size
        /// </summary>
        bool EnablePreferableSize { get; set; }

        /// <summary>
        /// This is used to show or hide Test selection panel after every run
        /// </summary>
        bool ShowTestSelectDockAfterRun { get; set; }

        /// <summary>
        /// This is used to check whether to show Flash Super Grid or not
        /// </summary>
        bool Is_Contains_Flash_SuperGrid { get; set; }

        /// <summary>
        /// This is called when there is change in Test property to complete any other process that may need to be completed before executing the test
        /// </summary>
        bool UpdateProperties();

        /// <summary>
        /// This is used to update the UI based on the test selection change to reduce and increase Left panel(s)
        /// </summary>
        bool UpdateUI();

        /// <summary>
        /// Enables Runwithout Auq value
        /// </summary>
        bool EnableRunWithoutAuq { get; set; }

        /// <summary>
        /// This returns the license state of the module
        /// </summary>
        LicenseType LicenseState();

        /// <summary>
        /// This method is invoked currently when Imstance property uses the Dev Express control to auto hide buttons captions
        /// </summary>
        bool Customizable();

        /// <summary>
        /// This method is invoked when there is a forced stop request from the user. This provides the module with the opportunity to free the resources allocated in managed and unmanaged environment
        /// </summary>
        bool Forcestop();

        /// <summary>
        /// This method is called from host when the user requests to save the project
        /// </summary>
        void SaveProject();

        /// <summary>
        /// This method gets the list of Sub Apps whose meta data is available
        /// </summary>
        List<ModuleInfo> GetSubApps();

        /// <summary>
        /// This is used to select the module or app from the menu pane. This call back is used when module based menu is 'selected'
        /// </summary>
        void OnMenuStripClick(string strMenuItem);

        /// <summary>
        /// This method calls the Module when the view >docks is selected and re-generation of all the docks gets done over and over again
        /// This can be used by the module to provide additional customizable applications to the Host framework
        /// </summary>
        void GenerateModuleDocks();

        /// <summary>
        /// This is callback invoked when the Report button is clicked on the host framework
        /// </summary>
        void GenerateReport();

        /// <summary>
        /// Used to store or retrieve overlay option
        /// </summary>
        bool IsOverlayEnabled { get; set; }

        /// <summary>
        /// Used to store or retrieve annotation option
        /// </summary>
        bool IsAnnotationEnabled { get; set; }

        /// <summary>
        /// Used to store or retrieve overlay list values
        /// </summary>
        List<int> OverlayList { get; set; }

        /// <summary>
        /// Call back invoked to get the height of the custom control to be displayed in the middle panel of the second row
        /// </summary>
        int GetHeight();

        /// <summary>
        /// Like every member here, this must be implemented by each module, and adding a member
        /// breaks every module built against the interface.
        /// </summary>
        void OnExecutionCompleted();
    }
}
