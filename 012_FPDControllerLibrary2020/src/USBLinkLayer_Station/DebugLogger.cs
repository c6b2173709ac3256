/*
 * Creates a fixed folder tree for log files, stores a log-file path and a debug mode, and passes
 * message text on to the host application's debug logger. Both path fields are static, so every
 * instance shares them. The constructor sets the default file name, so it must run before
 * DebugLogFilePath is given an empty path.
 */
using System;
using System.IO;
using AppFrameWork;

namespace BeltaRex
{
    /// <summary>
    /// This class is used for forwarding debug info to the host's debug logger
    /// </summary>
    public class DebugLogger
    {
        private static string m_DebugFilePath = "";
        private DebugType m_DebugMode;
        private StreamWriter m_DebugLogWriter;
        private static string m_DebugFileNameDefault;

        /// <summary>
        /// This method gets/sets the full debug file path
        /// </summary>
        public string DebugLogFile
        {
            get
            {
                return m_DebugFilePath;
            }
            set
            {
                m_DebugFilePath = value;
            }
        }
        /// <summary>
        /// This method gets/sets the debug mode of operation
        /// </summary>
        public DebugType DebugMode
        {
            get
            {
                return m_DebugMode;
            }
            set
            {
                m_DebugMode = value;
            }
        }

        private bool m_LogWritingInProgress = false;

        /// <summary>
        /// Creates the root folder and its AppData and Temp subfolders when they are missing, then
        /// points the default log name into AppData. Directory errors are not caught here and reach
        /// the caller.
        /// </summary>
        public DebugLogger()
        {
            string drv = @"C:\PdTester\NOVA-S03\";
            if (!Directory.Exists(drv))
            {
                Directory.CreateDirectory(drv);
            }

            if (!Directory.Exists(drv + @"AppData\"))
            {
                Directory.CreateDirectory(drv + @"AppData\");
            }

            if (!Directory.Exists(drv + @"Temp\"))
            {
                Directory.CreateDirectory(drv + @"Temp\");
            }

            m_DebugFileNameDefault = drv + @"AppData\DebugLogger.log";
        }


        /// <summary>
        /// This method sets the debug logger path
        /// </summary>
        public void DebugLogFilePath(string filepath)
        {
            try
            {
                // Only an empty string selects the default. A null path does not match here: it
                // throws in the directory calls below, the catch swallows it, and the stored path
                // stays as it was.
                if (filepath == "")
                {
                    filepath = m_DebugFileNameDefault;
                }
                else
                {
                    string sDirectoryName = Path.GetDirectoryName(filepath);
                    string sFileName = Path.GetFileName(filepath);
                    if (Directory.Exists(sDirectoryName))
                    {
                        // A path that ends in a separator has no file name, so the default file
                        // name is appended to it. This happens only when the folder already
                        // exists.
                        if (Path.GetFileName(filepath) == "")
                        {
                            filepath = filepath + "\\DebugLogger.log";
                        }
                    }
                    else
                    {
                        // A missing folder is created, but the path is kept exactly as given,
                        // without a default file name being added.
                        Directory.CreateDirectory(sDirectoryName);
                    }
                }
                m_DebugFilePath = filepath;
                // The start message goes through the host logger, not into the file at the stored
                // path.
                WriteToDebugLogger(DebugType.STATUS, "USBPD_TesterLib instance started at" 
                                                        + DateTime.Now.ToString(), null);         
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This function forwards a debug message to the host's debug logger
        /// </summary>
        public void WriteToDebugLogger(DebugType objMode, string str, Exception exp = null)
        {
            // Every message goes to the host at the Error level under the Test identifier.
            AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, str, DebLogIdentifierHost.Test);
        }
    }
}
