/*
 * Keeps the sampled signal data for several low-speed channels and one high-speed channel, plus a
 * sorted map of decoded line packets, and moves all of it into and out of a zipped .grltrace file.
 * Live capture feeds AddRawData and AddHSAdcRawData. These create one DataStream per channel on
 * first use and widen a shared time window held in 10 ns clock ticks. SaveTrace, SaveHSAdcTrace
 * and SaveMultiHSADCInTrace close those streams, serialize each one beside its buffer files, and
 * pack them with metadata into the archive, deleting the loose files as they go. LoadTrace
 * reverses this: it extracts the archive to a temp folder, restores host metadata and packets,
 * rebuilds each channel through DecodeLSADCData and takes the time window from the first channel.
 * The query methods then read the rebuilt streams and return empty results or zero for absent
 * channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFrameWork;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PelvoTec.DataPoints;
using AppFrameWork.C2MoiConfigurations;

namespace PelvoTec
{

    /// <summary>
    /// Callers reach the per-channel streams only through channel numbers. Each display and value
    /// query checks ContainsKey first, but the start and end time getters index directly.
    /// </summary>
    public class DataStore
    {
        /// <summary>
        /// Low-speed channel streams keyed by channel number. The key also appears in the name of
        /// every file written for that channel on save; for channel 3 these are 3_DS.bin and
        /// 3_DF_ch_3.bin.
        /// </summary>
        Dictionary<int, DataStream> _chData;
        /// <summary>
        /// High-speed streams. AddHSAdcRawData always stores under key 5, and both HS save methods
        /// clear this map when they finish, whether they succeed or fail.
        /// </summary>
        Dictionary<int, DataStream> _chHsData;
        /// <summary>
        /// Earliest and latest sample times seen, counted in ticks of CLOCK_TICK_TIME; MinTime and
        /// MaxTime convert them to seconds.
        /// </summary>
        long m_MinTimeScale;
        long m_MaxTimeScale;
        /// <summary>
        /// Each read builds a fresh list of the low-speed channel numbers, so a caller may keep it
        /// while channels are added. Its order follows the dictionary's enumeration.
        /// </summary>
        public List<int> GetChannelData
        {
            get
            {
                return _chData.Keys.ToList();
            }
        }
        /// <summary>
        /// Example: a tick count of 250,000,000 times this factor gives 2.5 s in MinTime or
        /// MaxTime.
        /// </summary>
        private double CLOCK_TICK_TIME = 0.00000001;//10 nano sec
       
        public bool TestApp = false;
        /// <summary>
        /// LoadTrace raises this with a null sender when the archive has no CClineData.bin, after
        /// the packet files have been copied back into SignalFiles.
        /// </summary>
        public EventHandler<int> PDmessagefetchEvent = null;
        /// <summary>
        /// Packets added live are keyed by their Index, but packets restored from CClineData.bin
        /// are keyed by list position 0..n-1.
        /// </summary>
        public SortedDictionary<int, CClinePktData> PacketData = null;
        /// <summary>
        /// Lets the first non-empty batch set m_MinTimeScale outright. The field starts at 0, so a
        /// plain minimum would never rise to the real start time.
        /// </summary>
        bool MinTimeSacleUpdated = false;
        /// <summary>
        /// LoadTrace sets this to Loading on entry, Ready on success and Error on failure.
        /// </summary>
        public HostState SignalLoadstate = HostState.Loading;
        public HostState CClinePktLoadstate = HostState.Loading;

        /// <summary>
        /// Only LoadTrace fills this, from SignalData.deb when the archive has one; the constructor
        /// leaves it empty.
        /// </summary>
        private List<RTDataChunk> m_LSADCRawData = null;
        public List<RTDataChunk> LSADCRawData { get {
                return m_LSADCRawData;
            } }

        /// <summary>
        /// LoadTrace replaces this from calibrationdetails.deb when that file is present; otherwise
        /// it keeps what it held.
        /// </summary>
        private Dictionary<LSADC_Channel, CalibrationData> m_CalibData = null;
        public Dictionary<LSADC_Channel, CalibrationData> CalibrationData
        {
            get
            {
                return m_CalibData;
            }
        }


        //automation 
        #region Automation
        bool IsDebugMode = false;
        #endregion
        /// <summary>
        /// Creates empty containers and zeroes the time window; any exception is logged and
        /// swallowed.
        /// </summary>
        public DataStore()
        {
            try
            {
                _chData = new Dictionary<int, DataStream>();
                _chHsData = new Dictionary<int, DataStream>();
                PacketData = new SortedDictionary<int, CClinePktData>();
                m_MinTimeScale = 0;
                m_MaxTimeScale = 0;
                m_LSADCRawData = new List<RTDataChunk>();
                m_CalibData = new Dictionary<LSADC_Channel, CalibrationData>();
                IsDebugMode = false;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore Initialize ::" + e.ToString());
            }
        }
        bool m_StopAddPoints = false;
        /// <summary>
        /// Ignored unless PlotHelper.IsLiveUpdate is set. SortedDictionary.Add throws on a repeated
        /// Index, so a duplicate stops the loop and the exception reaches the caller, with the
        /// earlier packets of the batch already stored.
        /// </summary>
        public void AddData(List<CClinePktData> cclinePktDatas)
        {
            if (!PlotHelper.IsLiveUpdate)
                return;

            for (int i = 0; i < cclinePktDatas.Count; i++)
                PacketData.Add(cclinePktDatas[i].Index, cclinePktDatas[i]);
        }
        /// <summary>
        /// Same rule as the list overload, for a single packet; a duplicate Index throws.
        /// </summary>
        public void AddData(CClinePktData cclinePktData)
        {
            if (!PlotHelper.IsLiveUpdate)
                return;

            PacketData.Add(cclinePktData.Index, cclinePktData);
        }
        public void ClearPacketData()
        {
            PacketData.Clear();
        }
        /// <summary>
        /// Writes the low-speed capture to folderName/toBeSavedFileName, appending .grltrace when
        /// missing and replacing any existing file. Entry order is: the two packet files from
        /// SignalFiles; then, per channel, its JSON stream, Raw display buffer and data file; then
        /// optional protocol captures, debug dumps, test result, PDMMetaFileName file and trace
        /// metadata. Most source files are deleted once added, so they are gone for any later save
        /// of the same session.
        /// </summary>
        public bool SaveTrace(string folderName, string toBeSavedFileName)
        {
            bool retvalue = false;
            ZipArchive zArchive = null;
            try
            {
                // Raised for the whole save and lowered after it, on success or failure.
                m_StopAddPoints = true;
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                if (Directory.Exists(folderName))
                {
                    string fileToBeSaved = Path.Combine(folderName, toBeSavedFileName);
                    // Example: 'run1' becomes 'run1.grltrace', and 'run1.zip' becomes
                    // 'run1.zip.grltrace', since only an exact .grltrace extension is kept.
                    if (Path.GetExtension(fileToBeSaved) != ".grltrace")
                    {
                        fileToBeSaved += ".grltrace";
                    }
                    if (File.Exists(fileToBeSaved))
                    {
                        File.Delete(fileToBeSaved);
                    }
                    // ZipArchiveMode.Create throws if the target file already exists, which is why
                    // the existing file is deleted just above.
                    using (zArchive = ZipFile.Open(fileToBeSaved, ZipArchiveMode.Create))
                    {
                        // Both packet files must exist. A missing one makes CreateEntryFromFile
                        // throw, which skips everything after it and returns false.
                        string CClinePktDataPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\mdata.gdat";
                        zArchive.CreateEntryFromFile(CClinePktDataPath, "mdata.gdat");
                        File.Delete(CClinePktDataPath);
                        CClinePktDataPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\pktdata.gpkt";
                        zArchive.CreateEntryFromFile(CClinePktDataPath, "pktdata.gpkt");
                        File.Delete(CClinePktDataPath);

                        // For each channel, Close and the buffer clears run before any of the
                        // channel's files is read into the archive.
                        foreach (int channel in _chData.Keys)
                        {
                            DataStream currentData = _chData[channel];
                            currentData.Close();
                            currentData.m_Buffer0.ClearBuffer();
                            currentData.m_Buffer1.ClearDataBuffer();
                            currentData.m_Buffer2.ClearDataBuffer();
                            string rawfilename = Path.GetFileName(currentData.m_Buffer0.FileName);
                            // Builds the display-buffer path next to m_Buffer0's file by prefixing
                            // its name with Raw. For ch_3.bin this is Rawch_3.bin, the pattern
                            // LoadTrace searches for. FileMode.Append adds to any file already at
                            // that path.
                            string renamedrawfilename = currentData.m_Buffer0.FileName.Replace(rawfilename, "Raw" + rawfilename) ?? "";
                            using (var fssrb = new FileStream(renamedrawfilename, FileMode.Append))
                            {
                                // m_Buffer3's samples are written little-endian: 0x1234 becomes
                                // byte 0x34 then 0x12. DecodeLSADCData reassembles them in the
                                // same order.
                                List<ushort> shorts = currentData.m_Buffer3.GetRawData();
                                List<byte> bytes = new List<byte>();
                                for (int i = 0; i < shorts.Count; i++)
                                {
                                    //first low byte then high byte
                                    bytes.Add((byte)(shorts[i] & 0xFF));
                                    bytes.Add((byte)((shorts[i] >> 8) & 0xFF));
                                }
                                fssrb.Write(bytes.ToArray(), 0, bytes.Count);
                            }
                            // Cleared only after its contents are on disk.
                            currentData.m_Buffer3.ClearDataBuffer();
                            // The JSON snapshot of the stream is written into folderName itself
                            // and deleted once zipped.
                            string fileName = Path.Combine(folderName, channel.ToString() + "_DS.bin");
                            JSONSerializer.SerializeData(currentData, fileName);
                            string bufferfile = currentData.RawFileName;
                            // An error here is logged and the loop moves on to the next channel,
                            // so the archive can lack one channel's entries while the method still
                            // returns true.
                            try
                            {
                                zArchive.CreateEntryFromFile(fileName, Path.GetFileName(fileName));
                                zArchive.CreateEntryFromFile(renamedrawfilename, Path.GetFileName(renamedrawfilename));
                                File.Delete(fileName);
                                File.Delete(renamedrawfilename);

                                // Stored as <channel>_DF_ch_<channel>.bin. LoadTrace finds it by
                                // searching for <channel>_DF_.
                                zArchive.CreateEntryFromFile(bufferfile, channel.ToString() + "_DF_ch_" + channel.ToString() + ".bin");
                                File.Delete(bufferfile);
                            }
                            catch (Exception e)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Critical ! PLOT::DataStore SaveTrace :: Error when creating zip file" + e.ToString());
                            }
                        }
                        // The port captures are optional and, unlike the other sources, are not
                        // deleted after zipping.
                        string ccpacketdataPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\SampleCapture\\CClineProt.gbin";
                        if (File.Exists(ccpacketdataPath))
                            zArchive.CreateEntryFromFile(ccpacketdataPath, Path.GetFileName(ccpacketdataPath));

                        ccpacketdataPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\SampleCapture\\CClineProt_PortB.gbin";
                        if (File.Exists(ccpacketdataPath))
                            zArchive.CreateEntryFromFile(ccpacketdataPath, Path.GetFileName(ccpacketdataPath));

                        // A new configuration object supplies EnableDebugMode. When it is set,
                        // calibration and live signal data are added as .deb entries that
                        // LoadTrace can restore.
                        CommonTestConfiguration testTargetConfig = new CommonTestConfiguration();
                        if (testTargetConfig != null)
                            IsDebugMode = testTargetConfig.EnableDebugMode;
                        else
                            IsDebugMode = false;

                        if (IsDebugMode)
                            DebugData(zArchive);

                        // When TestResPath names an existing file, it is stored as testresult.deb
                        // and then deleted.
                        string strFilePath = FWAppObj.FWHost.TestResPath ?? "";
                        if (File.Exists(strFilePath))
                        {
                            zArchive.CreateEntryFromFile(strFilePath, "testresult.deb");
                            DeleteTestRes(strFilePath);
                        }

                        strFilePath = FWAppObj.FWHost.AppDataFolder + FWAppObj.FWHost.PDMMetaFileName;
                        if (File.Exists(strFilePath))
                        {
                            zArchive.CreateEntryFromFile(strFilePath, FWAppObj.FWHost.PDMMetaFileName ?? "");
                            DeleteTestRes(strFilePath);
                        }

                        // Trace metadata is added last, after every data entry.
                        AddTraceInfo(zArchive);

                        zArchive.Dispose();
                    }
                    // Runs after the archive block has closed and resets each channel's m_Buffer0
                    // file buffer.
                    foreach (KeyValuePair<int, DataStream> entry in _chData)
                    {
                        entry.Value.m_Buffer0.ResetFileBuffer();
                    }
                }
                retvalue = true;
            }
            catch (Exception e)
            {
                // On failure the archive is disposed to release the file; the partial .grltrace
                // file is left in place.
                zArchive?.Dispose();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore SaveTrace ::" + e.StackTrace);
                retvalue = false;
            }
            m_StopAddPoints = false;
            return retvalue;
        }

        /// <summary>
        /// Refreshes the host's trace metadata with the current trace-file version and an IsEpr
        /// flag taken from ApplicationType, serializes it to AppDataFolder plus MetaDataFileName,
        /// and adds it under that name. LoadTrace reads these same keys back: the version gates
        /// DecodeLSADCData and IsEpr restores ApplicationType.
        /// </summary>
        private void AddTraceInfo(ZipArchive zArchive)
        {
            FWAppObj.FWHost.TraceMetaDat.AddMetaData(MetaDataTyp.TraceFileVersion, PlotHelper.BRIVATRATraceFileVersion, false);
            string filename = FWAppObj.FWHost.AppDataFolder + FWAppObj.FWHost.MetaDataFileName;
            if (FWAppObj.FWHost.ApplicationType == AppType.EPR)
                FWAppObj.FWHost.TraceMetaDat.AddMetaData(MetaDataTyp.IsEpr, true, true);
            else
                FWAppObj.FWHost.TraceMetaDat.AddMetaData(MetaDataTyp.IsEpr, false, true);

            // If serialization leaves no file, the metadata entry is skipped without an error.
            JSONSerializer.SerializeData(FWAppObj.FWHost.TraceMetaDat, filename);

            if (File.Exists(filename))
            {
                zArchive.CreateEntryFromFile(filename, FWAppObj.FWHost.MetaDataFileName ?? "");
                DeleteTestRes(filename);
            }

        }
        /// <summary>
        /// Packs the files directly inside inpFilesFolderPath into
        /// folderName/toBeSavedFileName(.grltrace), replacing an existing archive. Source files are
        /// kept and entries use bare file names. An input folder with no files yields an empty
        /// archive and true.
        /// </summary>
        public bool ZipAllFilesInFolder(string folderName, string toBeSavedFileName, string inpFilesFolderPath)
        {
            bool retvalue = false;
            ZipArchive zArchive = null;
            try
            {
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                if (Directory.Exists(folderName))
                {
                    string fileToBeSaved = folderName + "\\" + toBeSavedFileName;
                    if (Path.GetExtension(fileToBeSaved) != ".grltrace")
                    {
                        fileToBeSaved += ".grltrace";
                    }
                    if (File.Exists(fileToBeSaved))
                    {
                        File.Delete(fileToBeSaved);
                    }
                    using (zArchive = ZipFile.Open(fileToBeSaved, ZipArchiveMode.Create))
                    {
                        // Directory.GetFiles lists only the top level. A missing input folder
                        // throws, and the catch returns false.
                        string[] allfilePaths = Directory.GetFiles(inpFilesFolderPath);
                        for (int i = 0; i < allfilePaths.Length; i++)
                        {
                            zArchive.CreateEntryFromFile(allfilePaths[i], Path.GetFileName(allfilePaths[i]));
                        }
                        zArchive.Dispose();
                    }
                    retvalue = true;
                }
                else
                {
                    retvalue = false;
                }
            }
            catch (Exception e)
            {
                zArchive?.Dispose();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore ZipAllFilesInFolder ::" + e.ToString());
                retvalue = false;
            }
            return retvalue;
        }
        /// <summary>
        /// Deletes one file and logs any failure instead of throwing, so a file that cannot be
        /// deleted does not abort the archive being built around it.
        /// </summary>
        private static void DeleteTestRes(string strlocation)
        {
            try
            {
                File.Delete(strlocation);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore DeleteTestRes ::" + ex.ToString());
            }
        }
        /// <summary>
        /// Saves only the high-speed streams. Each gets a JSON snapshot named
        /// &lt;iHsadcInd&gt;_&lt;channel&gt;_DS.bin and its data file stored as
        /// &lt;iHsadcInd&gt;&lt;channel&gt;_DF_&lt;name&gt;; both are deleted after zipping. No
        /// packet files or metadata are added. The finally block empties _chHsData whatever the
        /// outcome, so the next AddHSAdcRawData starts a fresh stream.
        /// </summary>
        public bool SaveHSAdcTrace(string folderName, string toBeSavedFileName, int iHsadcInd)
        {
            bool retvalue = false;
            ZipArchive zArchive = null;
            try
            {
                m_StopAddPoints = true;
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                if (Directory.Exists(folderName))
                {
                    string fileToBeSaved = folderName + "\\" + toBeSavedFileName;
                    if (Path.GetExtension(fileToBeSaved) != ".grltrace")
                    {
                        fileToBeSaved += ".grltrace";
                    }
                    if (File.Exists(fileToBeSaved))
                    {
                        File.Delete(fileToBeSaved);
                    }
                    using (zArchive = ZipFile.Open(fileToBeSaved, ZipArchiveMode.Create))
                    {
                        foreach (int channel in _chHsData.Keys)
                        {
                            DataStream currentData = _chHsData[channel];
                            currentData.Close();
                            string bufferfile = currentData.RawFileName;
                            // Example: iHsadcInd 1 and channel 5 give 1_5_DS.bin. On load, that
                            // name splits into three parts on '_' and is keyed through channelName
                            // % 10.
                            string fileName = folderName + "\\" + iHsadcInd.ToString() + "_" + channel.ToString() + "_DS.bin";
                            JSONSerializer.SerializeData(currentData, fileName);
                            try
                            {
                                zArchive.CreateEntryFromFile(fileName, Path.GetFileName(fileName));
                                File.Delete(fileName);

                                var bufferName = Path.GetFileName(bufferfile);
                                // Example: iHsadcInd 1, channel 5 and buffer ch5_5_5.bin give the
                                // entry 15_DF_ch5_5_5.bin.
                                zArchive.CreateEntryFromFile(bufferfile, iHsadcInd.ToString() + channel.ToString() + "_DF_" + bufferName);
                                File.Delete(bufferfile);
                            }
                            catch (Exception e)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Critical ! PLOT::DataStore SaveTrace :: Error when creating zip file" + e.ToString());
                            }
                        }
                        zArchive.Dispose();
                    }
                    foreach (KeyValuePair<int, DataStream> entry in _chHsData)
                    {
                        entry.Value.m_Buffer0.ResetFileBuffer();
                    }
                }
                retvalue = true;
            }
            catch (Exception e)
            {
                zArchive?.Dispose();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore SaveTrace ::" + e.ToString());
                retvalue = false;
            }
            finally
            {
                if (_chHsData != null)
                {
                    _chHsData.Clear();
                }
            }
            m_StopAddPoints = false;
            return retvalue;
        }

        /// <summary>
        /// Packs the channels the same way as SaveHSAdcTrace, but appends trace metadata. That
        /// gives LoadTrace the version entry it checks before decoding channels. The finally block
        /// clears _chHsData and lowers m_StopAddPoints even when an exception escapes.
        /// </summary>
        public bool SaveMultiHSADCInTrace(string folderName, string toBeSavedFileName, int iHsadcInd)
        {
            bool retvalue = false;
            ZipArchive zArchive = null;
            try
            {
                m_StopAddPoints = true;
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                if (Directory.Exists(folderName))
                {
                    string fileToBeSaved = folderName + "\\" + toBeSavedFileName;
                    if (Path.GetExtension(fileToBeSaved) != ".grltrace")
                    {
                        fileToBeSaved += ".grltrace";
                    }
                    if (File.Exists(fileToBeSaved))
                    {
                        File.Delete(fileToBeSaved);
                    }
                    using (zArchive = ZipFile.Open(fileToBeSaved, ZipArchiveMode.Create))
                    {
                        foreach (int channel in _chHsData.Keys)
                        {
                            DataStream currentData = _chHsData[channel];
                            currentData.Close();
                            string bufferfile = currentData.RawFileName;
                            string fileName = folderName + "\\" + iHsadcInd.ToString() + "_" + channel.ToString() + "_DS.bin";
                            JSONSerializer.SerializeData(currentData, fileName);
                            try
                            {
                                zArchive.CreateEntryFromFile(fileName, Path.GetFileName(fileName));
                                File.Delete(fileName);

                                var bufferName = Path.GetFileName(bufferfile);
                                zArchive.CreateEntryFromFile(bufferfile, iHsadcInd.ToString() + channel.ToString() + "_DF_" + bufferName);
                                File.Delete(bufferfile);
                            }
                            catch (Exception e)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + e);
                            }
                        }

                        // Buffers are reset before the metadata entry is added, while the archive
                        // is still open.
                        foreach (KeyValuePair<int, DataStream> entry in _chHsData)
                        {
                            entry.Value.m_Buffer0.ResetFileBuffer();
                        }
                        AddTraceInfo(zArchive);
                        zArchive.Dispose();
                    }
                }
                retvalue = true;
            }
            catch (Exception e)
            {
                zArchive?.Dispose();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + e);
                retvalue = false;
            }
            finally
            {
                _chHsData?.Clear();
                m_StopAddPoints = false;
            }

            return retvalue;
        }

        /// <summary>
        /// Writes two JSON dumps in AppDataFolder, the channel calibration info and the live data
        /// store, and adds them as calibrationdetails.deb and SignalData.deb. LoadTrace restores
        /// these into CalibrationData and LSADCRawData. Errors are logged, and an error in the
        /// first dump skips the second. The dump files stay on disk.
        /// </summary>
        private static void DebugData(ZipArchive zArchive)
        {
            try
            {
                //Save calibration data for debugging
                string strFilePath = FWAppObj.FWHost.AppDataFolder + "calibrationdetails.deb";
                if (File.Exists(strFilePath)) File.Delete(strFilePath);
                JSONSerializer.SerializeData(FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo, strFilePath);
                zArchive.CreateEntryFromFile(strFilePath, "calibrationdetails.deb");

                //Save data packets for debugging
                strFilePath = FWAppObj.FWHost.AppDataFolder + "\\SignalData.deb";
                if (File.Exists(strFilePath)) File.Delete(strFilePath);
                JSONSerializer.SerializeData(FWAppObj.FWHost.RTDataManager.RTDataStore, strFilePath);
                zArchive.CreateEntryFromFile(strFilePath, "SignalData.deb");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DebugData -> " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads a .grltrace archive in this order: reject other extensions, close open channel
        /// files, wipe SignalFiles\Temp and the test-result file, extract, restore metadata,
        /// restore packets, rebuild channels, restore debug dumps, then set the time window. It
        /// returns false with errorMsg set for a wrong extension, a missing file or an escaping
        /// exception. IsCClinebin tells the caller whether packets came from CClineData.bin.
        /// </summary>
        public bool LoadTrace(string fileName, out string errorMsg, out bool IsCClinebin)
        {
            bool retvalue = true;
            IsCClinebin = false;
            try
            {
                // CClinePktLoadstate is changed again only on the error paths; a successful load
                // leaves it at Loading.
                SignalLoadstate = HostState.Loading;
                CClinePktLoadstate = HostState.Loading;
                errorMsg = "SUCCESS";

                m_StopAddPoints = true;
                string strFileExtension = System.IO.Path.GetExtension(fileName);
                // The comparison is exact and case-sensitive, so '.GRLTRACE' is rejected.
                if (strFileExtension != ".grltrace")
                {
                    errorMsg = "Not a valid file";
                    SignalLoadstate = HostState.Error;
                    CClinePktLoadstate = HostState.Error;
                    return false;
                }

                string folderName = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\Temp";
                // Channels from a previous load read their data files from this temp folder, so
                // those files are closed before DeletePrevData removes it.
                CloseFileSteamer();
                DeletePrevData(folderName);

                if (!File.Exists(fileName))
                {
                    errorMsg = "File Not Found: " + fileName;
                    SignalLoadstate = HostState.Error;
                    CClinePktLoadstate = HostState.Error;
                    return false;
                }
                // The temp folder is removed again just before extraction, because
                // ExtractToDirectory throws when a target file already exists.
                using (ZipArchive zArchive = ZipFile.Open(fileName, ZipArchiveMode.Read))
                {
                    //Delete data contained in tempfolder
                    if (Directory.Exists(folderName))
                        Directory.Delete(folderName, recursive: true);
                    ZipFileExtensions.ExtractToDirectory(zArchive, folderName);
                }
                if (Directory.Exists(folderName))
                {

                    // Metadata is optional. Without it, or if it deserializes to null, IsEPRMode
                    // is forced to false and ApplicationType keeps its current value.
                    string strFilepath = Path.Combine(folderName, FWAppObj.FWHost.MetaDataFileName);
                    if (File.Exists(strFilepath ?? ""))
                    {
                        FWAppObj.FWHost.TraceMetaDat = (TraceFileMetaData)JSONSerializer.DeserializeData(strFilepath ?? "", typeof(TraceFileMetaData));
                        if (FWAppObj.FWHost.TraceMetaDat != null)
                        {
                            // Each key is applied only when GetMetaData returns a value, so a file
                            // lacking a key leaves that host setting unchanged.
                            bool? retvalue1 = FWAppObj.FWHost.TraceMetaDat.GetMetaData(MetaDataTyp.IsC1orC2, out _);
                            if (retvalue1 != null)
                                FWAppObj.FWHost.IsEPRMode = (bool)retvalue1;

                            bool? retvalue2 = FWAppObj.FWHost.TraceMetaDat.GetMetaData(MetaDataTyp.IsEpr, out _);
                            if (retvalue2 != null)
                            {
                                if ((bool)retvalue2)
                                    FWAppObj.FWHost.ApplicationType = AppType.EPR;
                                else
                                    FWAppObj.FWHost.ApplicationType = AppType.GRLwH;
                            }
                        }
                        else
                        {
                            FWAppObj.FWHost.IsEPRMode = false;
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.IsEPRMode = false;

                    }
                    // Packets come from one of two sources: a binary CClineData.bin, or the
                    // mdata.gdat and pktdata.gpkt pair written by SaveTrace.
                    string strFilePath = Path.Combine(folderName, "CClineData.bin");
                    // The formatter is built with a KnownTypesBinder given the packet list, packet
                    // and string list types. The same formatter is also passed into
                    // DecodeLSADCData.
                    IFormatter formatter = new BinaryFormatter { Binder = new KnownTypesBinder(typeof(List<CClinePktData>), typeof(CClinePktData), typeof(List<string>)) };
                    if (File.Exists(strFilePath))
                    {
                        IsCClinebin = true;
                        using (Stream stream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
                        {
                            List<CClinePktData> temp = (List<CClinePktData>)formatter.Deserialize(stream);
                            PacketData.Clear();
                            // Packets are re-keyed by list position, so keys run 0..Count-1
                            // whatever each packet's Index is.
                            for (int i = 0; i < temp.Count; i++)
                            {
                                if (!PacketData.ContainsKey(i))
                                {
                                    PacketData.Add(i, temp[i]);
                                }
                            }
                            // Any packet files left in SignalFiles are removed, since this trace's
                            // packets now come from CClineData.bin.
                            string CClinePktDatapath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\mdata.gdat";
                            string CClinePktDatapath1 = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\pktdata.gpkt";
                            if (File.Exists(CClinePktDatapath))
                                File.Delete(CClinePktDatapath);
                            if (File.Exists(CClinePktDatapath1))
                                File.Delete(CClinePktDatapath1);
                        }
                    }
                    else
                    {
                        // Old SignalFiles copies are deleted first because File.Copy without
                        // overwrite throws when the target exists. Either archived file may be
                        // absent and is then skipped.
                        PacketData.Clear();
                        string CClinePktDatapath = Path.Combine(folderName, "mdata.gdat");
                        string CClinePktDatapath2 = Path.Combine(folderName, "pktdata.gpkt");

                        string CClinePktDatapath1 = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\mdata.gdat";
                        string CClinePktDatapath11 = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\pktdata.gpkt";
                        if (File.Exists(CClinePktDatapath1))
                            File.Delete(CClinePktDatapath1);
                        if (File.Exists(CClinePktDatapath11))
                            File.Delete(CClinePktDatapath11);

                        if (File.Exists(CClinePktDatapath))
                            File.Copy(CClinePktDatapath, CClinePktDatapath1);
                        if (File.Exists(CClinePktDatapath2))
                            File.Copy(CClinePktDatapath2, CClinePktDatapath11);
                        // Listeners are notified only after both copies, so the files are in place
                        // when they read them.
                        PDmessagefetchEvent?.Invoke(null, 1000000);
                    }
                    // Channels from the previous session are dropped before decoding; their files
                    // were closed at the start.
                    _chData.Clear();

                    // Three file groups are found by name: stream snapshots (*_DS.bin), data files
                    // (*_DF_*) and display buffers (Rawch_*.bin). DecodeLSADCData matches them per
                    // channel.
                    string[] allDataStreamFiles = Directory.GetFiles(folderName, "*_DS.bin");
                    string[] allRawDataFiles = Directory.GetFiles(folderName, "*_DF_*");
                    string[] displayBuffData = Directory.GetFiles(folderName, "Rawch_*.bin");

                    DecodeLSADCData(ref errorMsg, ref retvalue, formatter, allDataStreamFiles, allRawDataFiles, displayBuffData);
                    // These debug dumps are present only when the trace was saved with debug mode
                    // enabled.
                    string filepath = folderName + "\\calibrationdetails.deb";
                    if (File.Exists(filepath ?? ""))
                    {
                        m_CalibData = (Dictionary<LSADC_Channel, CalibrationData>)JSONSerializer.DeserializeData(folderName + "\\calibrationdetails.deb", typeof(Dictionary<LSADC_Channel, CalibrationData>));
                    }
                    filepath = folderName + "\\SignalData.deb";
                    if (File.Exists(filepath ?? ""))
                    {
                        m_LSADCRawData = (List<RTDataChunk>)JSONSerializer.DeserializeData(folderName + "\\SignalData.deb", typeof(List<RTDataChunk>));
                    }
                }
                // The time window comes from the first channel's m_Buffer0 only; other channels do
                // not widen it. With no channels, the previous window is kept.
                if (_chData.Count > 0)
                {
                    bool firstone = true;
                    foreach (int key in _chData.Keys)
                    {
                        if (firstone)
                        {
                            m_MinTimeScale = _chData[key].m_Buffer0.StartTime;
                            m_MaxTimeScale = _chData[key].m_Buffer0.EndTime;
                            firstone = false;
                            break;
                        }
                    }
                }
                // m_Buffer0 of every loaded channel is closed before returning, here and in the
                // catch block.
                foreach (int channel in _chData.Keys)
                {
                    _chData[channel].m_Buffer0.Close();
                }
                // Set even when DecodeLSADCData reported a channel failure through retvalue.
                SignalLoadstate = HostState.Ready;
            }
            catch (Exception e)
            {
                retvalue = false;
                errorMsg = "Unknown Error, Could not load the trace file";
                SignalLoadstate = HostState.Error;
                foreach (int channel in _chData.Keys)
                {
                    _chData[channel].m_Buffer0.Close();
                }
                SignalLoadstate = HostState.Error;
                CClinePktLoadstate = HostState.Error;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore LoadTrace ::" + e.ToString());
            }
            m_StopAddPoints = false;
            return retvalue;
        }

        /// <summary>
        /// Rebuilds _chData from the extracted files. The metadata trace version must be at least
        /// the current one; a missing version counts as 0. An older file shows a message with the
        /// mapped application version and returns with no channels loaded. For each DS file whose
        /// name starts with an integer n, it deserializes the stream, loads Rawch_&lt;n&gt;.bin
        /// into m_Buffer3 and loads the data file through DataStream.LoadTrace. An exception is
        /// logged and ends decoding, keeping channels already added.
        /// </summary>
        private void DecodeLSADCData(ref string errorMsg, ref bool retVal, IFormatter objFormator, string[] allDataStreamFiles, string[] allRawDataFiles, string[] displayBuffData)
        {
            try
            {
                bool bRetVal;
                uint? iTraceVersion = FWAppObj.FWHost.TraceMetaDat.GetMetaData(MetaDataTyp.TraceFileVersion, out bRetVal) ?? (uint)0;
                if (iTraceVersion < PlotHelper.BRIVATRATraceFileVersion)
                {
                    string msgToDisplay = "Signal capture could not be loaded. Please use BRIVATRA-C2 Browser Application ";
                    // An unknown version leaves version null, which adds nothing when concatenated
                    // into the message.
                    PlotHelper.SWTraceFileVersionCompatibility.TryGetValue((uint)iTraceVersion, out string? version);
                    FWAppObj.FWHost.ShowMessage(msgToDisplay + version + " to load the signal capture", "", "Trace file version compatibility", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (string fileName in allDataStreamFiles)
                {
                    string onlyfileName = Path.GetFileName(fileName);
                    string[] splitNames = onlyfileName.Split('_');
                    int channelName = -1;
                    // Files whose name does not start with an integer are skipped.
                    bool isInt = int.TryParse(splitNames[0], out channelName);
                    if (isInt)
                    {
                        DataStream objPoints = (DataStream?)JSONSerializer.DeserializeData(fileName, typeof(DataStream));
                        // Find returns null when no Rawch_<n>.bin exists. Opening that null path
                        // then throws, and the catch below ends decoding.
                        string bufferDisplayFilenames = displayBuffData.ToList().Find(x => Path.GetFileName(x) == "Rawch_" + channelName.ToString() + ".bin");

                        using (var ss = new FileStream(bufferDisplayFilenames, FileMode.Open, FileAccess.Read))
                        {
                            BinaryReader br = new BinaryReader(new FileStream(bufferDisplayFilenames, FileMode.Open, FileAccess.Read));
                            List<byte> source = new List<byte>();
                            while (br.BaseStream.Position < br.BaseStream.Length)
                            {
                                source.Add(br.ReadByte());
                            }
                            br.Close();
                            List<UInt16> result = new List<UInt16>();
                            // Pairs bytes low then high, so 0x34, 0x12 gives 0x1234, the reverse
                            // of SaveTrace's split. An odd byte count makes source[i + 1] throw.
                            for (int i = 0; i < source.Count; i = i + 2)
                            {
                                result.Add((UInt16)(((source[i + 1] & 0xFF) << 8) | (source[i] & 0xFF)));
                            }
                            objPoints.m_Buffer3.AddRawData(result, 2000);

                        }
                        // Takes the first data file whose name contains '<n>_DF_'. If none
                        // matches, the empty string is passed to DataStream.LoadTrace unchanged.
                        string dFilename = GetRawDataFile(allRawDataFiles, splitNames[0] + "_DF_");
                        retVal = objPoints.LoadTrace(dFilename);

                        if (retVal)
                        {
                            string name = channelName.ToString();
                            int nameLength = name.Length;
                            // Names with three or more parts, as the HS save methods write
                            // (<iHsadcInd>_<channel>_DS.bin), are keyed by channelName % 10:
                            // 1_5_DS.bin has channelName 1 and key 1. Two-part names such as
                            // 3_DS.bin keep 3. A key already present makes Add throw, ending
                            // decoding.
                            if (splitNames.Length > 2)
                            {
                                int channel = channelName % 10;
                                _chData.Add(channel, objPoints);
                            }
                            else
                                _chData.Add(channelName, objPoints);
                        }
                        else
                        {
                            // A failed channel is left out of _chData, and its number is appended
                            // to errorMsg.
                            retVal = false;
                            errorMsg += "\n Channel " + channelName.ToString() + " unable to load the file";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore DecodeLSADCData ::" + ex.ToString());
            }
        }
        /// <summary>
        /// Removes the whole temp folder and the test-result file. A failure is logged rather than
        /// thrown.
        /// </summary>
        private static void DeletePrevData(string folderName)
        {
            try
            {
                if (Directory.Exists(folderName))
                {
                    Directory.Delete(folderName, true);
                }
                if (File.Exists(FWAppObj.FWHost.TestResPath))
                    File.Delete(FWAppObj.FWHost.TestResPath);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore DeletePrevData ::" + e.ToString());
            }
        }
        /// <summary>
        /// Does a linear substring search on bare file names, and the first match in the given
        /// order wins. No match, or an error, returns an empty string.
        /// </summary>
        private string GetRawDataFile(string[] strFileNames, string searchStr)
        {
            string retValue = "";
            try
            {
                foreach (string strFile in strFileNames)
                {
                    string onlyfileName = Path.GetFileName(strFile);
                    if (onlyfileName.Contains(searchStr))
                    {
                        retValue = strFile;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                retValue = "";
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::DataStore LoadTrace ::" + e.ToString());
            }
            return retValue;
        }
        /// <summary>
        /// Appends a batch of samples for a low-speed channel. The first batch for a channel
        /// creates its DataStream, backed by ch_&lt;channel&gt;.bin, and records startTime; later
        /// batches only append. A copy of points is passed on, so the caller can reuse its list.
        /// Non-empty batches widen the shared window: m_MinTimeScale keeps the smallest start seen
        /// and m_MaxTimeScale the largest start + count × interval. Errors are logged and
        /// swallowed.
        /// </summary>
        public void AddRawData(int channel, List<ushort> points, long startTime, long sampleInterval)
        {
            try
            {
                if (!_chData.ContainsKey(channel))
                {
                    string fileName = "ch_" + channel.ToString() + ".bin";
                    DataStream objPoints = new DataStream(fileName, channel, 1000000, 250000, 50000, null);

                    // In TestApp mode the stream gets a fixed Gradient of 1 and Offset of 2.
                    if (TestApp)
                    {
                        objPoints.Gradient = 1;
                        objPoints.Offset = 2;
                    }
                    else
                    {
                        Dictionary<LSADCChannel, CalibrationData> temp3 = FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo;
                        int lsadcChannel = channel;
                        if (FWAppObj.FWHost.ApplicationType == AppType.GRLwH)
                        {
                            //if Channel ind is 8 =Functional VBus for IID and PPS, if Channel is 15 = TVS
                            if (channel == 8 && FWAppObj.FWHost.RTDataManager.bIsChIndex_8_For_Functional)
                                lsadcChannel = 15;
                            else if (channel == 3 && FWAppObj.FWHost.RTDataManager.bIsChIndex_3_For_Func_Vbus_Ctrl)
                                lsadcChannel = 18;
                        }
                    }
                    // StartTime is set only when the stream is created, from the first batch's
                    // startTime.
                    _chData.Add(channel, objPoints);
                    _chData[channel].StartTime = startTime;  
                    if (points.Count > 0)
                    {
                        // Only batches with samples touch the minimum. An empty first batch still
                        // creates the stream but leaves the window alone.
                        if (!MinTimeSacleUpdated)
                        {
                            m_MinTimeScale = startTime;
                            MinTimeSacleUpdated = true;
                        }
                        if (m_MinTimeScale > startTime)
                        {
                            m_MinTimeScale = startTime;
                        }

                    }
                }
                //copying points to avoid intemporal changes in list content
                List<ushort> pointsToadd = [];
                pointsToadd.AddRange(points);
                _chData[channel].AddData(pointsToadd, sampleInterval);

                if (points.Count > 0)
                {
                    // Example: startTime 1,000 ticks, 500 samples and an interval of 4 ticks give
                    // t = 3,000; at 10 ns per tick, MaxTime becomes 30 µs.
                    long t = startTime + points.Count * sampleInterval;
                    if (m_MaxTimeScale.Equals(double.NaN) || m_MaxTimeScale < t)
                    {
                        m_MaxTimeScale = t;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT:: AddRawDataPoints ::" + ex.ToString());
            }
        }
        /// <summary>
        /// High-speed counterpart of AddRawData. It stores into _chHsData but updates the same
        /// min/max window, so HS samples also move MinTime and MaxTime.
        /// </summary>
        public void AddHSAdcRawData(int channel, List<ushort> points, long startTime, long sampleInterval)
        {
            try
            {
                // The channel argument is overwritten, so every call feeds key 5 with backing file
                // ch5_5_5.bin.
                channel = 5;//Currently only channel 5 is getting fed to this function;
                if (!_chHsData.ContainsKey(channel))
                {
                    string fileName = "ch5_5_" + channel.ToString() + ".bin";
                    DataStream objPoints = new DataStream(fileName, channel, 1000000, 250000, 50000, null);

                    if (TestApp)
                    {
                        objPoints.Gradient = 1;
                        objPoints.Offset = 2;
                    }
                    else
                    {
                        Dictionary<LSADCChannel, CalibrationData> temp3 = FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo;
                        int lsadcChannel = channel;
                        if (FWAppObj.FWHost.ApplicationType == AppType.GRLwH)
                        {
                            //if Channel ind is 8 =Functional VBus for IID and PPS, if Channel is 15 = TVS
                            if (channel == 8 && FWAppObj.FWHost.RTDataManager.bIsChIndex_8_For_Functional)
                                lsadcChannel = 15;
                            else if (channel == 3 && FWAppObj.FWHost.RTDataManager.bIsChIndex_3_For_Func_Vbus_Ctrl)
                                lsadcChannel = 18;
                        }
                    }
                    _chHsData.Add(channel, objPoints);
                    _chHsData[channel].StartTime = startTime;
                    if (points.Count > 0)
                    {
                        if (!MinTimeSacleUpdated)
                        {
                            m_MinTimeScale = startTime;
                            MinTimeSacleUpdated = true;
                        }
                        if (m_MinTimeScale > startTime)
                        {
                            m_MinTimeScale = startTime;
                        }

                    }
                }
                //copying points to avoid intemporal changes in list content
                List<ushort> pointsToadd = [];
                pointsToadd.AddRange(points);
                _chHsData[channel].AddData(pointsToadd, sampleInterval);

                if (points.Count > 0)
                {
                    long t = startTime + points.Count * sampleInterval;
                    if (m_MaxTimeScale.Equals(double.NaN) || m_MaxTimeScale < t)
                    {
                        m_MaxTimeScale = t;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT:: AddRawDataPoints ::" + ex.ToString());
            }
        }
        /// <summary>
        /// Example: m_MinTimeScale of 150,000,000 ticks gives 1.5 s.
        /// </summary>
        public double MinTime
        {
            get { return m_MinTimeScale * CLOCK_TICK_TIME; }
        }

        public double MaxTime
        {
            get { return m_MaxTimeScale * CLOCK_TICK_TIME; }
        }
        /// <summary>
        /// Clears packets and low-speed channels and sets the window to 0. _chHsData and
        /// MinTimeSacleUpdated are not touched, and channel files are not closed here.
        /// </summary>
        public void ClearAllData()
        {
            if (PacketData != null)
            {
                PacketData.Clear();
            }
            m_MinTimeScale = 0;
            m_MaxTimeScale = 0;
            if (_chData != null)
                _chData.Clear();
        }
        /// <summary>
        /// Only a positive channelNumber selects a channel, and a missing one throws
        /// KeyNotFoundException. Zero or the default -1 uses the first channel in enumeration
        /// order. With no channels, the result is 0.
        /// </summary>
        public double GetSignalEndTime(int channelNumber = -1)
        {
            if (_chData.Count > 0)
            {
                if (channelNumber > 0)
                    return _chData[channelNumber].EndTime;
                else
                    return _chData[_chData.First().Key].EndTime;
            }
            else
                return 0;
        }
        /// <summary>
        /// Same selection rules as GetSignalEndTime, but returns StartTime.
        /// </summary>
        public double GetSignalStartTime(int channelNumber = -1)
        {
            if (_chData.Count > 0)
            {
                if (channelNumber > 0)
                    return _chData[channelNumber].StartTime;
                else
                    return _chData[_chData.First().Key].StartTime;
            }
            else
                return 0;
        }

        /// <summary>
        /// An unknown channel yields an empty ShortDisplayPoint instead of throwing.
        /// </summary>
        public ShortDisplayPoint GetDisplayPoints(int channel)
        {
            ShortDisplayPoint retValue = new ShortDisplayPoint();
            if (!_chData.ContainsKey(channel)) return retValue;
            retValue = _chData[channel].GetDisplayPoints();
            return retValue;
        }
        /// <summary>
        /// Hands the range and point count to the stream's GetPaddedDisplayPoints; an unknown
        /// channel gets an empty result.
        /// </summary>
        public ShortDisplayPoint GetDisplayPointsOffline(int channel, double startTime, double endTime, int numberOfPoints, bool addFirstAndLast = true)
        {
            ShortDisplayPoint retValue = new ShortDisplayPoint();
            if (!_chData.ContainsKey(channel)) return retValue;
            retValue = _chData[channel].GetPaddedDisplayPoints(startTime, endTime, numberOfPoints);
            return retValue;
        }
        /// <summary>
        /// Returns an empty list for an unknown channel, otherwise the stream's series over the
        /// range.
        /// </summary>
        public List<BasePoint> GetDisplaySeries(int channel, double startTime, double endTime, int numberOfPoints, bool addFirstAndLast = true)
        {
            List<BasePoint> retValue = [];
            if (!_chData.ContainsKey(channel)) return retValue;
            retValue = _chData[channel].GetDisplaySeries(startTime, endTime, numberOfPoints);
            return retValue;
        }
        /// <summary>
        /// Maps a time to an index, assuming evenly spaced points and using the first gap as the
        /// spacing. The time is first clamped to the series range. Example: with points at 0, 0.5
        /// and 1.0 s, dTimeStamp 1.26 clamps to 1.0 and gives 2, while 0.74 gives 1.48, truncated
        /// to 1. An empty list returns -1 and a single point returns 0.
        /// </summary>
        public int GetIndex(double dTimeStamp, List<BasePoint> basePoints)
        {
            if (basePoints.Count < 1)
                return -1;
            if (basePoints.Count == 1)
                return 0;

            double startTime = basePoints[0].TimeStampInSeconds;
            double endTime = basePoints[basePoints.Count - 1].TimeStampInSeconds;

            dTimeStamp = dTimeStamp < startTime ? startTime : dTimeStamp;
            dTimeStamp = dTimeStamp > endTime ? endTime : dTimeStamp;

            // The cast truncates, so a time between two points maps to the earlier one rather than
            // the nearest.
            double timeBetweenPoints = basePoints[1].TimeStampInSeconds - startTime;
            return (int)((dTimeStamp - startTime) / timeBetweenPoints);
        }

        /// <summary>
        /// Returns 0 for a channel that is not loaded; otherwise returns the stream's
        /// GetVoltageAtTime result.
        /// </summary>
        public double GetValueAtTimeForChannel(int channel, double timeStamp)
        {
            double retVal = 0;
            if (_chData.ContainsKey(channel))
            {
                retVal = _chData[channel].GetVoltageAtTime(timeStamp);
            }
            return retVal;
        }
        /// <summary>
        /// Closes m_Buffer0 of every low-speed channel. Unlike CloseFileSteamer, it checks no file
        /// size and lets exceptions reach the caller.
        /// </summary>
        public void ClearFileStreamer()
        {
            try
            {
                if (_chData != null)
                {
                    foreach (int channel in _chData.Keys)
                    {
                        _chData[channel].m_Buffer0.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Closes only channels whose m_Buffer0 file size is above zero, and logs errors instead of
        /// throwing. LoadTrace calls this before wiping the temp folder.
        /// </summary>
        public void CloseFileSteamer()
        {
            try
            {
                if (_chData != null)
                {
                    foreach (int channel in _chData.Keys)
                    {
                        if (_chData[channel].m_Buffer0.GetFilsize > 0)
                            _chData[channel].m_Buffer0.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PLOT::Close File streamer ::" + ex.ToString());
            }
        }
        /// <summary>
        /// Reports the first listed channel's m_Buffer0 size in MB (bytes / 1,048,576): 5,242,880
        /// bytes gives 5.0. NaN means there are no channels or the file is empty.
        /// </summary>
        public double GetCurrentFileSize()
        {
            double fileSize = double.NaN;
            if (_chData.Count > 0 && GetChannelData.Count > 0)
            {
                if (_chData[GetChannelData[0]].m_Buffer0.GetFilsize > 0)
                    fileSize = (double)(_chData[GetChannelData[0]].m_Buffer0.GetFilsize / (1024.0 * 1024.0));//Convert Bytes to MB
            }
            return fileSize;
        }
    }
}
