/*
 * Data objects passed between the framework host and the user interface: trace metadata, log and
 * toast items, test-case and run summaries, configuration models, and web message boxes with their
 * replies. UIEventMessage bundles several of these into a single message. Most classes only set
 * defaults in their constructors. TraceFileMetaData and TestResultSummaryModel are the only
 * classes with methods.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
namespace AppFrameWork
{
    /// <summary>
    /// Stores metadata values by MetaDataTyp key; the constructor creates the dictionary, so
    /// DataSet is not null unless a caller replaces it.
    /// </summary>
    [Serializable]

    public class TraceFileMetaData
    {
        public Dictionary<MetaDataTyp, object> DataSet = null;
        public TraceFileMetaData()
        {
            DataSet = new Dictionary<MetaDataTyp, object>();
        }

        /// <summary>
        /// A null value is ignored even when overWrite is set, so an entry can be replaced here but
        /// not cleared. Without overWrite, the first value stored for a key stays: adding 5 and
        /// then 7 for one key keeps 5.
        /// </summary>
        public void AddMetaData(MetaDataTyp name, object value, bool overWrite = false)
        {
            if (value != null)
            {
                if (!DataSet.ContainsKey(name))
                    DataSet.Add(name, value);
                else
                {
                    if (overWrite)
                        DataSet[name] = value;
                }
            }
        }

        public dynamic GetMetaData(MetaDataTyp name, out bool status)
        {
            // status2 records only whether the key exists, and tmp2 is null when it does not.
            var status2 = DataSet.TryGetValue(name, out dynamic tmp2);
            if (tmp2 == null)
            {
                // When no value is found, the member's Description text is treated as a type name.
                // If it names a value type, a default instance is returned (0 for System.Int32,
                // for example); otherwise the result stays null.
                Type type = Type.GetType(EnumHelper.GetEnumDescription(name) ?? "");
                if (type != null && type.IsValueType)
                {
                    tmp2 = Activator.CreateInstance(type);
                }
            }
            // status stays false even when a default value was built, so callers must check it to
            // tell a stored value from a default.
            status = status2;
            return tmp2;
        }
    }

    public class LogItem
    {
        public string ImageSource { get; set; }
        public LogType LogType { get; set; }
        public string Message { get; set; }
        public string TimeStamp { get; set; }

        public int WaitTimeSeconds { get; set; }
    }
    public class ToastNotification
    {
        public ToastNotificationType Type;
        public string NotificationMessage;
    }
    public class TestCaseInfo
    {
        public string TestCaseID;
        public PDAppMode TestCaseMoi;
        public TestResult TestStatus = TestResult.NOT_EXECUTED;
    }
    public class TestRunCompletedInfo
    {
        public List<MoiExecutionSummaryInfo> MOIs;
        public string CaptureLocation;
        public TestRunCompletedInfo()
        {
            // MOIs starts empty, so a run with no suites still has a list to read.
            MOIs = new List<MoiExecutionSummaryInfo>();
        }
    }

    /// <summary>
    /// Per-suite counters filled by callers; nothing here keeps TotalTestCaseCount equal to the sum
    /// of the other counts.
    /// </summary>
    public class MoiExecutionSummaryInfo
    {
        public PDAppMode Moi;
        public int SelectedCount;
        public int PassCount;
        public int FailCount;
        public int NSCount;
        public int othersCount;
        public int IncCount;
        public int TotalTestCaseCount;
        public int NACount;
        public int WarningCount;
    }

    public class UIEventMessage
    {
        public bool ConnectionStatus { get; set; }
        public bool ExecutionStatus { get; set; }
        public ToastNotification ToastNotification { get; set; }
        public UiMessageType MessageType { get; set; }
        public LogItem StatusLogMessage { get; set; }
        public TestCaseInfo TestCaseInfo { get; set; }
        public TestRunCompletedInfo RunSummary { get; set; }
    }

    public class C2ConfigurationModel
    {
        public int PortType;
        public int ControllerMode;
        public int CableType;
        public int PDSpecType;
        public int AppMode;
        public int CableEmulation;
        public int RpLevel;
        public int FixtureSelection;
        public C2ConfigurationModel()
        {
            // PortType starts at 1, while every other setting starts at 0.
            PortType = 1;
            ControllerMode = 0;
            CableType = 0;
            PDSpecType = 0;
            AppMode = 0;
            CableEmulation = 0;
            RpLevel = 0;
            FixtureSelection = 0;
        }
    }

    public class ProductCapabilityModel
    {
        public string VifFileName;
        public AppExecutionMode ExecutionMode;
        public  int RerenderRandomNum;
        public Dictionary<string, PortModel> Ports;
        
        public ProductCapabilityModel()
        {
            // VifFileName starts as prompt text rather than a file name. Ports starts with exactly
            // the keys PortA and PortB, so indexing any other key throws KeyNotFoundException.
            VifFileName = "Load XML VIF File";
            ExecutionMode = AppExecutionMode.InformationalMode;
            RerenderRandomNum = 0;
            Ports = new Dictionary<string, PortModel>()
            {
                { "PortA", new PortModel() },
                { "PortB", new PortModel() }
            };
        }
    };

    public class PortModel
    {
        public string Port;
        public string DutType;
        public string CableType;
        public string PortLable;
        public string StateMachineType;

        public PortModel()
        {
            Port = "";
            DutType = "Provider Only";
            CableType = "BRIVATRA-SPL Test Cable 1";
            PortLable = "";
            StateMachineType = "";
        }
    }

    public class TestResultSummaryModel
    {
        public int PassCount;
        public int FailCount;
        public int IncompleteCount;
        public int OtherCount;
        public int TotalTestCaseCount;
        public string RepeatLoop;

        public PortNumber ExPortNumber;

        /// <summary>
        /// IncompleteCount is not set here but starts at 0 as an int field.
        /// </summary>
        public TestResultSummaryModel()
        {
            PassCount = 0;
            FailCount = 0;
            OtherCount = 0;
            TotalTestCaseCount = 0;
            RepeatLoop = "";
            ExPortNumber = PortNumber.NONE;
        }

        /// <summary>
        /// Replaces the counts instead of adding to them: calling with 3, 1, 0, 0 twice leaves
        /// PassCount at 3, and TotalTestCaseCount is left as it was.
        /// </summary>
        public void AddTestResultsCount(int pass, int fail, int other,int incomplete)
        {
            PassCount = pass;
            FailCount = fail;
            OtherCount = other;
            IncompleteCount = incomplete;  
        }

        public void UpdateExPortNumber(PortNumber num)
        {
            ExPortNumber = num;
        }
    }

    #region WebApp - UI Message Objects
    public class WebUIMessage
    {
        public int SpinnerId = 0;
        public string SpinnerDesc = "";
        public int Index;
        public bool HasInput;
        public bool IsValid;
        public string Title;
        public string Message;
        public MessageBoxButtons Buttons;
        public MessageBoxIcon Icon;
        public MessageBoxDefaultButton DefaultButton;
        public string ImageName;
        public List<string> ComboBoxEntries;
        public bool ShowTimer;
        public ResponseButton DefaultResponseButton;
        public int TimerCount;
        public bool MandatePopUp;
        public bool IsAppModeAPI;
        public HostState AppState;
        /// <summary>
        /// Only IsValid gets a non-default value here; lists such as ComboBoxEntries start null,
        /// and the other flags start false.
        /// </summary>
        public WebUIMessage()
        {
            IsValid = true;
        }
    }
    public class WebUIMessageReply
    {
        /// <summary>
        /// Starts false, so a reply reads as unanswered until HasResponse is set.
        /// </summary>
        public bool HasResponse = false;
        public ResponseButton ResponseButton;
        public string UserTextBoxInput;
        public string SelectedComboBoxValue;
        public WebUIMessageReply()
        {

        }
    }
    #endregion
}
