/*
 * Gives every layer one static table of file and folder paths, computed once when the class is
 * first used. Writable data files and folders sit in an AppData folder under
 * Host.DefaultRootDirectory. Metadata and test case lists resolve against
 * AppContext.BaseDirectory, the folder the program runs from. The fields are public and writable,
 * so any assignment changes the path for every later reader.
 */
using System;
using System.IO;

namespace AppFrameWork
{
    /// <summary>
    /// Names and locations of the files the capture, decode and exerciser layers read and write,
    /// under the application folder (Host.DefaultRootDirectory); the metadata the decoders ship sits beside
    /// the program (RegisterMetaData, SBMetaData, AppData/TestCase_List.json).
    /// </summary>
    public static class FilePathConfig
    {
        public static string separator = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Static fields are initialized in textual order, so separator must stay above this line.
        /// AppData ends with a separator, which lets the lines below build paths by plain
        /// concatenation, as in AppData + "Reports". It follows DefaultRootDirectory, not a root
        /// passed to Host's constructor, so a Host built with another root keeps its own folders
        /// elsewhere.
        /// </summary>
        static readonly string AppData = Path.Combine(Host.DefaultRootDirectory, "AppData") + separator;

        public static string FileName = "TestingFile.grltrace";
        /// <summary>
        /// Trace_File_Folder and Report_Folder have no trailing separator, unlike PKT_File_Folder,
        /// so a file name appended to them needs a separator added first.
        /// </summary>
        public static string Trace_File_Folder = AppData + "TraceFiles";
        public static string Report_Folder = AppData + "Reports";
        public static string PKT_File_Folder = AppData + "PacketFiles" + separator;
        public static string Raw_Data_File_Extension = ".bin";
        public static string AUX_Pkt_Raw_Data = "AUX_Pkt_Raw_Data_";
        public static string CC_Pkt_Raw_Data = "CC_Pkt_Raw_Data_";
        public static string SB_Pkt_Raw_Data = "SB_Pkt_Raw_Data_";
        public static string CCPacket_Data = AppData + "CCPacket_Data.bin";
        public static string Saved_Raw_Byte_Data = AppData + "Saved_Raw_Byte_Data.bin";
        public static string Testing_MetaData = AppData + "Testing_MetaData.json";
        public static string Lsadc_Streamer_Data = AppData + "Lsadc_Streamer_Data.bin";
        public static string PD_Streamer_Data = AppData + "PD_Streamer_Data.bin";
        public static string DPCD_File = AppData + "DPCD_File.bin";
        public static string EDID_File = AppData + "EDID_File.bin";
        /// <summary>
        /// These paths resolve against the program folder, not the application data folder, so they
        /// go with the installed program rather than with the user's data.
        /// </summary>
        public static string TestCase_List = Path.Combine(AppContext.BaseDirectory, "AppData", "TestCase_List.json");
        public static string DPCDMetaData = Path.Combine(AppContext.BaseDirectory, "RegisterMetaData", "DPCDMetaData.json");
        public static string EDIDMetaData = Path.Combine(AppContext.BaseDirectory, "RegisterMetaData", "EDIDMetaData.json");
        public static string EDIDCEAMetaData = Path.Combine(AppContext.BaseDirectory, "RegisterMetaData", "EDIDCEAMetaData.json");
        public static string SCDCSMetaData = Path.Combine(AppContext.BaseDirectory, "RegisterMetaData", "SCDCSMetaData.json");
        public static string ControlPacket_Json_FilePath = Path.Combine(AppContext.BaseDirectory, "SBMetaData", "ControlPacket.json");
        public static string LinkManagement_Json_FilePath = Path.Combine(AppContext.BaseDirectory, "SBMetaData", "LinkManagement.json");
        public static string TimeSync_Json_FilePath = Path.Combine(AppContext.BaseDirectory, "SBMetaData", "TimeSync.json");
        public static string SBPacket_Json_FilePath = Path.Combine(AppContext.BaseDirectory, "SBMetaData", "SBPacket.json");
    }
}
