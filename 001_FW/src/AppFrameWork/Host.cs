/*
 * Builds and holds the state that one running application shares. Construction resolves the root
 * folder, derives the data folders and file paths under it and creates the folders. It then
 * registers the host as FWAppObj.FWHost if none is set, and builds the settings bag and the data,
 * results and module managers in that order. The three WriteToDebugLogger overloads funnel into
 * one locked file append. The ShowMessage overloads replace UIMessage with a numbered message
 * record for the web UI and clear the previous reply. Reset clears selections and the message but
 * keeps folders, settings and managers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace AppFrameWork
{
    /// <summary>
    /// The application host shared by every layer through FWAppObj.FWHost: debug logger, message box
    /// for the web UI, application state, folders, settings bag, real-time data manager, results and modules.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// The lock is static, so appends from every Host instance and every thread are serialized,
        /// even when hosts write to different log files.
        /// </summary>
        static readonly object m_LogLock = new object();

        public GRLRTDataManager RTDataManager;
        public PropertyBag PropertyBag;
        public ResultsKeeper ResultsKeeper;
        public ModuleManager ModuleManager;
        public TraceFileMetaData TraceMetaDat { get; set; } = new TraceFileMetaData();
        /// <summary>
        /// The message starts with IsValid false, so until ShowMessage runs there is no box to
        /// show.
        /// </summary>
        public WebUIMessage UIMessage = new WebUIMessage() { IsValid = false };
        public WebUIMessageReply UIMessageResponse = new WebUIMessageReply();
        public UpdateStatus UpdateStatusDelegate;

        public ProtocolName ProtocolName { get; set; }
        public OperationModeSelection OperationModeSelect { get; set; }
        public AppType ApplicationType { get; set; }
        public SnifferState SnifferMode { get; set; }
        public AppModePage AppModePage { get; set; }
        public PDOperSelect PDOperationSelection { get; set; }
        public ControlCommand CtrlCommand { get; set; }
        public HostState HostState { get; set; }
        /// <summary>
        /// The platform is read once, when the host is constructed.
        /// </summary>
        public PlatformID Host_OSType { get; set; } = Environment.OSVersion.Platform;
        public EthernetConnectionState EthernetConnectionStatus { get; set; } = EthernetConnectionState.DISCONNECTED;

        /// <summary>Application root folder; ends with a directory separator.</summary>
        public string AppDataFolder { get; }
        public string RootDirectory { get; set; }
        public string OfflineData { get; set; }
        public string DebugFileName { get; set; }
        public string LSADCChannelData { get; set; }
        public string PD_Capture_Folder { get; set; }
        public string PD_Data_Folder { get; set; }
        public string PD_TraceFiles { get; set; }
        public string HDMI_Data_Folder { get; set; }
        public string HDMI_Capture_FileName { get; set; }
        public string TestResPath { get; set; }
        public string MetaDataFileName { get; set; } = "TraceMetaData.xml";
        public string PDMMetaFileName { get; set; } = "PDMMetaData.xml";
        public string DefaultEDIDFile { get; set; }
        public string DefaultDPCDFile { get; set; }
        public string DefaultSCDCSFile { get; set; }
        public string StreamerTimestamp { get; set; } = "";
        public string m_pdsaveLocation { get; set; }
        public string AppDisplayName { get; set; } = "SideBand";
        public string StatusMessage { get; set; }
        public string CurrEdidFileName { get; set; }

        public bool isDPCDSelected { get; set; }
        public bool isCustomReadClicked { get; set; }
        public bool IsHdmiCableEnabled { get; set; }
        public bool IsHdmiSrcEnabled { get; set; }
        public bool IsHdmiSinkEnabled { get; set; }
        public bool IsHdmiSnifferCheck { get; set; }
        public bool IsEPRMode { get; set; }
        public bool Host_APIState { get; set; }
        public bool CheckPdSaveLocation { get; set; } = true;
        public bool CRCDataToLogger { get; set; }
        public bool IsC2V_DMAAccess { get; set; }
        public bool IsGen2DefGradOffVal { get; set; }
        public bool FivePortEnabled { get; set; }

        public int DPCDStartAddress { get; set; }
        public int DPCDTotalCountReq { get; set; }
        public int ReadBlocksCount { get; set; }
        public int ProgressValue { get; set; }
        public int m_databuffersize { get; set; } = 65536;

        public Host() : this("")
        {
        }

        /// <param name="rootDirectory">application folder; "" for the user's local application data</param>
        public Host(string rootDirectory)
        {
            // A null root and an empty root both fall back to DefaultRootDirectory.
            if (string.IsNullOrEmpty(rootDirectory))
                rootDirectory = DefaultRootDirectory;
            // GetFullPath makes a relative root absolute against the current directory. Trimming
            // and then appending gives exactly one trailing separator: "C:\Data" and "C:\Data\"
            // both become "C:\Data\".
            AppDataFolder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(rootDirectory)) + Path.DirectorySeparatorChar;
            RootDirectory = AppDataFolder;
            string appData = Path.Combine(AppDataFolder, "AppData");
            OfflineData = Path.Combine(AppDataFolder, "OfflineData") + Path.DirectorySeparatorChar;
            DebugFileName = Path.Combine(appData, "DebugLogger.log");
            LSADCChannelData = Path.Combine(appData, "LSADCChannelData");
            PD_Capture_Folder = Path.Combine(AppDataFolder, "Captures");
            PD_Data_Folder = Path.Combine(appData, "PD_Data");
            PD_TraceFiles = Path.Combine(AppDataFolder, "TraceFiles");
            HDMI_Data_Folder = Path.Combine(appData, "HDMI_Data");
            TestResPath = Path.Combine(appData, "TestResults.xml");
            // CreateDirectory does nothing for a folder that exists and creates missing parent
            // folders. If it fails, for example without access rights, the exception leaves the
            // constructor and no host is built.
            foreach (string folder in new[] { appData, OfflineData, LSADCChannelData, PD_Capture_Folder, PD_Data_Folder, PD_TraceFiles, HDMI_Data_Folder, Path.Combine(AppDataFolder, "Libraries"), Path.Combine(AppDataFolder, "SignalFiles") })
                Directory.CreateDirectory(folder);
            // By default a status update only stores its text in StatusMessage; callers can
            // replace the delegate.
            UpdateStatusDelegate = status => StatusMessage = status.StatusMsg;
            // Only the first host constructed becomes the shared one; later hosts leave it
            // unchanged. It is set before the calls below, so code they run that reaches
            // FWAppObj.FWHost already finds a host.
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = this;
            Helpers.Initialize(this);

            PropertyBag = new PropertyBag(AppDataFolder);
            // the settings the application reads and writes, with their defaults; AppProperty.json overrides them
            foreach (PropertyItem item in new[] { PropertyItem.IPAddress, PropertyItem.ManufacturerName, PropertyItem.ModelNumber, PropertyItem.SerialNumber,
                                                  PropertyItem.TestLab, PropertyItem.TestEngineer, PropertyItem.Remarks, PropertyItem.ReportFolderPath, PropertyItem.ProjectName })
                PropertyBag.AddProperty(item, typeof(string), "", "");
            // Two separate list instances are passed, so changing one of the two values does not
            // change the other.
            PropertyBag.AddProperty(PropertyItem.RecentIPs, typeof(List<string>), new List<string>(), new List<string>());
            PropertyBag.AddProperty(PropertyItem.SpyBufferSize, typeof(int), 62, 62);
            // Loading comes after every AddProperty call, so the file has registered entries whose
            // values it can replace.
            PropertyBag._LoadProperyFile();
            // The managers are created after the settings are loaded. ResultsKeeper and
            // ModuleManager receive this host, so they can read what was set up above.
            RTDataManager = new GRLRTDataManager(AppDataFolder);
            ResultsKeeper = new ResultsKeeper(this);
            ModuleManager = new ModuleManager(this);
            // The Libraries folder passed here is one of the folders created above.
            ModuleManager.Initialize(Path.Combine(AppDataFolder, "Libraries"));
        }

        /// <summary>The user's local application data folder of this application.</summary>
        public static string DefaultRootDirectory
        {
            // SpecialFolderOption.Create creates the local application data folder if it is
            // missing. The returned path has no trailing separator, and it is recomputed on each
            // read.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BRIVATRA", "SideBand"); }
        }

        public bool WriteToDebugLogger(DebugModeType mode, string message)
        {
            // Overloads without an identifier log NONE, and overloads without an exception pass
            // null, so all three share one line format.
            return WriteLog(mode, message, DebLogIdentifierHost.NONE, null);
        }

        public bool WriteToDebugLogger(DebugModeType mode, string message, DebLogIdentifierHost identifier)
        {
            return WriteLog(mode, message, identifier, null);
        }

        public bool WriteToDebugLogger(DebugModeType mode, string message, Exception exp)
        {
            return WriteLog(mode, message, DebLogIdentifierHost.NONE, exp);
        }

        private bool WriteLog(DebugModeType mode, string message, DebLogIdentifierHost identifier, Exception exp)
        {
            try
            {
                // The line holds the time stamp, mode, identifier and message, separated by tabs.
                // An exception is appended after a space through its ToString, which adds its
                // stack trace, so one entry can span several lines.
                string line = GetCurrentDateAndTime() + "\t" + mode + "\t" + identifier + "\t" + message + (exp != null ? " " + exp : "");
                // Only the file append is locked; the text is built outside the lock to keep the
                // locked part short.
                lock (m_LogLock)
                {
                    // AppendAllText creates a missing file but not a missing folder; the folder
                    // comes from the constructor.
                    File.AppendAllText(DebugFileName, line + Environment.NewLine);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a locked file or a missing folder, is swallowed, and the
                // caller only sees false.
                return false;
            }
        }

        /// <summary>
        /// Web style message box: fills UIMessage, which the web UI reads (GET api/App/GetMessageBox),
        /// and clears the previous reply. An empty message and an empty spinner text close the box.
        /// </summary>
        public void ShowMessage(string msg, string imageName = "", string title = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
            bool showTimer = false, ResponseButton defaultResponseButton = ResponseButton.None, int timerCount = 0,
            int spinnerId = 0, string strMessage = "", bool mandatePopUp = false, List<string> comboBoxEntries = null)
        {
            // The reply is replaced before the new message, so an answer given to the previous box
            // cannot be read as the answer to this one.
            UIMessageResponse = new WebUIMessageReply();
            // Index is one more than the previous message's Index, even when the new message is
            // invalid. HasInput is true for any non-null list, even an empty one. IsValid needs a
            // message or spinner text: msg "" with strMessage "Loading" gives true, and both empty
            // give false, which closes the box.
            UIMessage = new WebUIMessage()
            {
                Index = UIMessage.Index + 1,
                Message = msg,
                ImageName = imageName,
                Title = title,
                Buttons = buttons,
                Icon = icon,
                DefaultButton = defaultButton,
                ShowTimer = showTimer,
                DefaultResponseButton = defaultResponseButton,
                TimerCount = timerCount,
                SpinnerId = spinnerId,
                SpinnerDesc = strMessage,
                MandatePopUp = mandatePopUp,
                ComboBoxEntries = comboBoxEntries,
                HasInput = comboBoxEntries != null,
                IsAppModeAPI = Host_APIState,
                AppState = HostState,
                IsValid = !string.IsNullOrEmpty(msg) || !string.IsNullOrEmpty(strMessage)
            };
            // The call is logged even when it only closes the box.
            WriteToDebugLogger(DebugModeType.STATUS, "ShowMessage : " + title + " " + msg + " " + strMessage, DebLogIdentifierHost.NONE);
        }

        /// <summary>
        /// WinForms style message box, shown through the same UIMessage.
        /// </summary>
        public void ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
            MessageBoxOptions options, bool hasInput, List<string> comboBoxEntries, bool showTimer, ResponseButton defaultResponseButton,
            int timerCount, bool mandatePopUp)
        {
            // This overload uses no image, no spinner id and no spinner text.
            ShowMessage(msg, "", title, buttons, icon, defaultButton, showTimer, defaultResponseButton, timerCount, 0, "", mandatePopUp, comboBoxEntries);
            // Set after the call so that hasInput wins over the value derived from
            // comboBoxEntries; true with a null list still asks for input.
            UIMessage.HasInput = hasInput;
        }

        public Task<string> ConvertBytesToString(List<byte> data, int count = -1)
        {
            // A negative count, which is the default, converts the whole list. The conversion runs
            // on the thread pool, and its result comes back through the task.
            return Task.Run(() => data.ConvertToString(count < 0 ? data.Count : count));
        }

        public string GetCurrentDateAndTime()
        {
            // Local time in 24-hour form with milliseconds, which is the format of each debug log
            // line.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public string[] GetGen1ChannelEnumNames(string enumName, LSADC_Channel channel)
        {
            // The names come from the enum type of channel, so the value passed for channel does
            // not change the result.
            return Enum.GetNames(channel.GetType());
        }

        /// <summary>
        /// Back to the state after start: no protocol, role or mode selected, no message shown.
        /// </summary>
        public void Reset()
        {
            // ApplicationType, AppModePage, folder paths, settings and managers are kept. The new
            // UIMessage also restarts the Index count, so the next ShowMessage numbers from the
            // fresh message.
            ProtocolName = default;
            OperationModeSelect = default;
            SnifferMode = default;
            PDOperationSelection = default;
            CtrlCommand = default;
            HostState = default;
            isDPCDSelected = false;
            IsHdmiCableEnabled = IsHdmiSrcEnabled = IsHdmiSinkEnabled = IsHdmiSnifferCheck = false;
            UIMessage = new WebUIMessage() { IsValid = false };
            UIMessageResponse = new WebUIMessageReply();
        }
    }
}
