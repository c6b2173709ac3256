/*
 * Static facade the GUI calls to drive a capture and exerciser device over one ExecutionEngine,
 * with stream and decode helpers built once in the static constructor. Calls are routed by
 * FWAppObj.FWHost.ProtocolName, and IsDebugMode and SRDecoderHelper.IsOfflineMode choose between
 * the device path and the file path. Capture starts clear old output files and buffers before the
 * streamers run. Stopping writes CSV, JSON metadata and trace files into a timestamped zip.
 * Register reads load raw bytes into source or sink DPAUXRawData stores and then decode them
 * through DecEngSrc or DecEngSnk. Writes go the other way: raw data is rebuilt from the edited
 * decoded data before the engine sends it. packetStartIndex is a shared cursor that the live-mode
 * getters advance between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EthernetRead;
using BeltaRex;
using HDMIProtocolDecode;
using Brivatra.Core.APIController;
using Brivatra.Core.ConnectionManager.Extracted;
using SelvaDex;
using NorveVo;
using AppFrameWork;
using static System.Reflection.MethodBase;
using System.Threading;
using System.IO;
using System.Timers;
using Brivatra.Helper;
using Newtonsoft.Json;
using Brivatra.Core.Connection;

namespace Brivatra.AppController
{
    public static class AppController
    {
        public static System.Timers.Timer Sbpackettimer;
        public static Thread m_Sbmsgthread = null;
        public static bool IsDebugMode = false;
        /// <summary>
        /// Set by DecodeCaptureFile and invoked by CallBackMethod; it stays null until
        /// DecodeCaptureFile has run once.
        /// </summary>
        private static notifyUIDecodedVal isDecodedFileDecoded;
        static PacketSummary pktSummary = null;
        /// <summary>
        /// Created for HDMI by the static constructor and replaced by SetConnectionType; every
        /// method reads this field at call time, so each call uses whichever instance is current.
        /// </summary>
        public static ExecutionEngine objEthExecEngine = null;
        public static DataStreamService ObjCtrlrHlpr = null;
        static GUIController _guiCtrl = null;
        public static GUIController GuiCtrl { get => _guiCtrl; set => _guiCtrl = value; }
        public static DMAStreamEngine dMAStream = null;
        public static C2SnifferNew c2SnifferNew = null;
        /// <summary>
        /// Read cursor for live-mode paging. GetUSB4Packets_LiveMode and GetHDMIPackets_LiveMode
        /// both read and advance this one value, so mixing the two moves the same cursor.
        /// </summary>
        public static int packetStartIndex = 0;
        private static string IpAddress = "";
        public static bool TriggerCClineMsgRead = true;
        public static bool m_QIDataReadStopped = false;
        public static bool s_StopStreamer = true;
        private static readonly object s_Decodelock = new object();
        /// <summary>
        /// DecEngSrc is bound to the source AUX raw data and DecEngSnk to the sink's; the read,
        /// decode and write methods choose between them by their isSrc flag.
        /// </summary>
        static DPSinkRegisterDecodeEngine DecEngSrc = null, DecEngSnk = null;
        private static int iLen { get; set; }
        /// <summary>
        /// Runs once, before the first use of any member. A throw from any of these constructors
        /// leaves the type unusable, because every later access raises TypeInitializationException.
        /// </summary>
        static AppController()
        {
            objEthExecEngine = new ExecutionEngine(FirmwareAdapterType.HDMI);
            _guiCtrl = new GUIController();
            ObjCtrlrHlpr = new DataStreamService();
            packetStartIndex = 0;
            c2SnifferNew = new C2SnifferNew(new List<LSADCChannel>());
            dMAStream = new DMAStreamEngine();
            // Each decode engine pairs a raw AUX store from DataHandle with its matching
            // decoded-data store, sink here and source on the next line.
            DecEngSnk = new DPSinkRegisterDecodeEngine(EthernetRead.DataHandle.Instance.DPAUXDataSnk, SRDecoderHelper.PktDataMang.DPSinkData);
            DecEngSrc = new DPSinkRegisterDecodeEngine(EthernetRead.DataHandle.Instance.DPAUXDataSrc, SRDecoderHelper.PktDataMang.DPSrcData);
            // Folder creation comes last and logs its own errors, so a missing or locked folder
            // cannot abort the constructor.
            DirectoryCreation();
        }

        /// <summary>
        /// Stores the address and also pushes it into the data handle of the engine that exists at
        /// this moment.
        /// </summary>
        public static void SetIpAddress(string UserIpAddress)
        {
            IpAddress = UserIpAddress;
            objEthExecEngine._dataHandleObj.IPAddress = UserIpAddress;
        }

        /// <summary>
        /// USB4, PD, DisplayPort and MIPI count messages in the port A CC-line streamer, and HDMI
        /// counts the DMA decoder's message list; any other protocol reports 0.
        /// </summary>
        public static long GetPacketCount()
        {
            long pktCount = 0;

            if ((FWAppObj.FWHost.ProtocolName == ProtocolName.USB4 || FWAppObj.FWHost.ProtocolName == ProtocolName.PD || FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort || FWAppObj.FWHost.ProtocolName == ProtocolName.MIPI))
                pktCount = ObjCtrlrHlpr.m_objCClinestreamer_PortA.TotalmsgList.Count;
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                pktCount = dMAStream.decodeDma.TotalmsgList.Count;

            return pktCount;
        }

        public static long GetTransCount()
        {
            return 0;
        }

        public static PacketSummary GetPacketCountSummary()
        {
            if (pktSummary == null)
            {
                try
                {
                }
                catch (Exception ex)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Info, "GetPacketCountSummary==>", ex);
                }
            }
            return pktSummary;
        }

        /// <summary>
        /// Wraps the UI callback in the class's delegate type so CallBackMethod can report
        /// completion later, then starts decoding through ConfigureData.
        /// </summary>
        public static void DecodeCaptureFile(Func<bool, int> notifyUIMethod)
        {
            isDecodedFileDecoded = new notifyUIDecodedVal(notifyUIMethod);
            ConfigureData();
            Console.WriteLine("DecodeCaptureFile method");
        }

        /// <summary>
        /// The null check turns a call made before DecodeCaptureFile into a no-op instead of a
        /// NullReferenceException.
        /// </summary>
        public static void CallBackMethod(bool val)
        {
            if (isDecodedFileDecoded != null)
            {
                isDecodedFileDecoded(val);
            }
        }

        /// <summary>
        /// Debug mode goes to StartPacketDecode. Otherwise only live mode (IsOfflineMode false)
        /// starts the HDMI DMA path, and offline mode does nothing here. Exceptions are printed,
        /// not rethrown.
        /// </summary>
        public static bool ConfigureData()
        {
            bool fValid = false;
            try
            {
                Console.WriteLine("IsDebugMode={0}", IsDebugMode);
                if (IsDebugMode)
                {
                    StartPacketDecode();
                }
                else
                {
                    if (!SRDecoderHelper.IsOfflineMode)
                    {
                        StartPktDecode();
                       
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fValid;
        }

        /// <summary>
        /// Buffers are cleared first so the new stream does not mix with data from the previous
        /// run. The streamer is then reset before it is configured, and DMA reading starts only
        /// after both steps.
        /// </summary>
        private static void StartPktDecode()
        {
            ResetBufferData();
            objEthExecEngine.ConfigureHDMIStreamer(OperationSet.RESET);
            objEthExecEngine.ConfigureHDMIStreamer(OperationSet.WRITE);
            //Decoder engine threads start
            dMAStream.StartDMAread();
        }

        /// <summary>
        /// Empties the HDMI raw data, the DMA decoder buffer, and the port A message and raw
        /// stores, then sets IsHdmiSnifferCheck.
        /// </summary>
        public static void ResetBufferData()
        {
            // Reset the Raw Data
            DataHandle.Instance.RawDataMod.ClearHdmiRawData();
            dMAStream.decodeDma.ResetDatabuffer();
            ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetMessageDetails();
            ObjCtrlrHlpr.m_objCClinestreamer_PortA.ResetRawData();
            FWAppObj.FWHost.IsHdmiSnifferCheck = true;
        }

        /// <summary>
        /// Does nothing in debug mode. The DP sniffer is enabled when sniffer mode is ON or the
        /// protocol is DisplayPort. Any exception is swallowed, so HostState stays as it was when a
        /// step fails.
        /// </summary>
        public static void StartCapture()
        {
            try
            {
                if (!IsDebugMode)
                {
                    if (FWAppObj.FWHost.SnifferMode == SnifferState.ON
                        || FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort)
                        objEthExecEngine.DPSnifferControl(OperationController.WRITE);

                    LSADC_Configuration conf = new LSADC_Configuration();
                    // These eight LSADC channels are used both to reset the plot and to start the
                    // streamer, so the plot and the stream cover the same set.
                    List<LSADCChannel> lSADCChannel = new List<LSADCChannel>() { LSADCChannel.CC1, LSADCChannel.CC2, LSADCChannel.SBU1, LSADCChannel.SBU2, LSADCChannel.PPVCONN, LSADCChannel.VBUS, LSADCChannel.VCC5V, LSADCChannel.VCC15V };

                    c2SnifferNew.ResetPlot(lSADCChannel);
                    // Old signal and streamer files are removed before streaming so the new
                    // capture's files start empty.
                    ClearFilesForCaptures();

                    ObjCtrlrHlpr.StartStreamerSB("", lSADCChannel, 1000, false, false, false, false, true, true);
                    // Capture state is set only after StartStreamerSB returns without throwing.
                    FWAppObj.FWHost.HostState = HostState.Capture;
                }
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// DisplayPort variant: it clears files, enables the DP sniffer, and zeroes the PD total
        /// packet count and plot index so counting restarts at 0 for the new stream.
        /// </summary>
        public static void StartCaptureDP()
        {
            try
            {
                if (!IsDebugMode)
                {
                    ClearFilesForCaptures();

                    objEthExecEngine.DPSnifferControl(OperationController.WRITE);

                    ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_TotalPacketCount = 0;
                    PDmessageDecodeEngine.m_plotind = 0;
                    ObjCtrlrHlpr.DPStartStreamer();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The signal folder is deleted recursively and recreated empty. Then every top-level file
        /// in the LSADC channel folder is deleted, along with the LSADC and PD streamer data files
        /// if present.
        /// </summary>
        private static void ClearFilesForCaptures()
        {
            if (Directory.Exists(HelperC2Lib.DirSignalPath)) Directory.Delete(HelperC2Lib.DirSignalPath, true);
            Directory.CreateDirectory(HelperC2Lib.DirSignalPath);

            // Directory.GetFiles throws if LSADCChannelData does not exist. The caller's catch
            // then ends the start before the streamer runs.
            Directory.GetFiles(FWAppObj.FWHost.LSADCChannelData).ToList().ForEach(File.Delete);

            if (File.Exists(FilePathConfig.Lsadc_Streamer_Data))
            {
                File.Delete(FilePathConfig.Lsadc_Streamer_Data);
            }

            if (File.Exists(FilePathConfig.PD_Streamer_Data)) File.Delete(FilePathConfig.PD_Streamer_Data);
        }

        /// <summary>
        /// Streaming and saving are stopped only outside debug mode and only for USB4, PD,
        /// DisplayPort and MIPI. HostState still becomes Idle for HDMI or debug mode, where nothing
        /// is stopped here.
        /// </summary>
        public static void StopCapture()
        {
            try
            {
                if (!IsDebugMode && (FWAppObj.FWHost.ProtocolName == ProtocolName.USB4 || FWAppObj.FWHost.ProtocolName == ProtocolName.PD
                        || FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort
                        || FWAppObj.FWHost.ProtocolName == ProtocolName.MIPI))
                {
                    StopDecoding();
                    c2SnifferNew.GetDataStoreHandle.ClearFileStreamer();
                }
                FWAppObj.FWHost.HostState = HostState.Idle;

            }
            catch (Exception) { }
        }

        public static void ClearCapture()
        {
        }

        public static void ClearAppData()
        {
        }

        public static void WritePktsToCSV()
        {
        }

        /// <summary>
        /// Clamps endIndex to the current count, then fetches only if stindex is below it. For
        /// example, with 50 packets, 40..100 becomes 40..50, while 60..70 returns an empty list.
        /// </summary>
        public static List<PDMessage> GetUSB4Packets(int stindex, int endIndex)
        {
            var filterPkts = new List<PDMessage>();
            long pktCount = AppController.GetPacketCount();

            if (endIndex > pktCount)
                endIndex = (int)pktCount;

            if (stindex < pktCount && endIndex <= pktCount)
            {
                filterPkts = GetPDData(stindex, endIndex);
            }
            return filterPkts;
        }

        /// <summary>
        /// Same clamping as GetUSB4Packets, but it reads HDMI transactions from the DMA decoder.
        /// </summary>
        public static List<PktIMsg> GetHDMITransactionPacketsData(int stindex, int endIndex)
        {
            var filterPkts = new List<PktIMsg>();
            long pktCount = AppController.GetPacketCount();

            if (endIndex > pktCount)
                endIndex = (int)pktCount;

            if (stindex < pktCount && endIndex <= pktCount)
            {
                filterPkts = GetHDMITransactionData(stindex, endIndex);
            }
            return filterPkts;
        }

        /// <summary>
        /// Returns up to pktCnt messages starting at packetStartIndex. A count of 0 is replaced
        /// with 10000 as the upper bound. Exceptions are swallowed and leave the cursor unchanged.
        /// </summary>
        public static List<PDMessage> GetUSB4Packets_LiveMode(int pktCnt)
        {
            var filterPkts = new List<PDMessage>();
            try
            {
                int pktCount = (int)AppController.GetPacketCount();
                if (pktCount == 0)
                    pktCount = 10000;
                if (pktCount > 0)
                {
                    var stindex = packetStartIndex;
                    var endIndex = stindex + pktCnt;
                    if (endIndex > pktCount)
                        endIndex = pktCount;

                    if (stindex < pktCount && endIndex <= pktCount)
                    {
                        // Both branches make the same call. Example: cursor 100, pktCnt 50, count
                        // 120 clamps endIndex to 120; since 150 > 120, the else branch fetches
                        // 100..120.
                        if ((stindex + pktCnt) <= pktCount)
                        {
                            filterPkts = GetPDData(stindex, endIndex);
                        }
                        else if (packetStartIndex < pktCount)
                        {
                            filterPkts = GetPDData(stindex, endIndex);
                        }
                        // The cursor moves by the number of messages actually returned, so a short
                        // or empty batch leaves the rest for the next call.
                        packetStartIndex = stindex + filterPkts.Count;
                    }
                }
            }
            catch (Exception)
            {
            }
            return filterPkts;
        }

        /// <summary>
        /// HDMI counterpart of GetUSB4Packets_LiveMode, with the same clamping and the same 10000
        /// bound when the count is 0.
        /// </summary>
        public static List<PktIMsg> GetHDMIPackets_LiveMode(int pktCnt)
        {
            var filterPkts = new List<PktIMsg>();
            try
            {
                int pktCount = (int)AppController.GetPacketCount();
                if (pktCount == 0)
                    pktCount = 10000;
                if (pktCount > 0)
                {
                    var stindex = packetStartIndex;
                    var endIndex = stindex + pktCnt;
                    if (endIndex > pktCount)
                        endIndex = pktCount;
                    if (stindex < pktCount && endIndex <= pktCount)
                    {
                        if ((stindex + pktCnt) <= pktCount)
                        {
                            filterPkts = GetHDMITransactionData(stindex, endIndex);
                        }
                        else if (packetStartIndex < pktCount)
                        {
                            filterPkts = GetHDMITransactionData(stindex, endIndex);
                        }
                        // Advances the shared cursor that the USB4 live getter also uses.
                        packetStartIndex = stindex + filterPkts.Count;
                    }
                }
            }
            catch (Exception)
            {
            }
            return filterPkts;
        }


        /// <summary>
        /// Entry point for debug and offline decoding; it forwards to StartDecoding.
        /// </summary>
        private static void StartPacketDecode()
        {
            StartDecoding();
        }

        /// <summary>
        /// Runs start, wait and stop in sequence. The result is WaitForPacket's value, or false if
        /// anything throws. StopDecoding also runs the full save-and-zip path.
        /// </summary>
        public static bool ConfigureOfflineData()
        {
            bool fValid = false;
            try
            {
                StartPacketDecode();
                fValid = WaitForPacket();
                StopDecoding();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fValid;
        }

        public static List<HDMIMsg> GetHDMIPackets(int startindex, int stopindex)
        {
            return new List<HDMIMsg>();
        }

        public static void loadTraceFile(string traceFilePath)
        {
        }

        public static bool WaitForPacket(int timeDelayInSec = 60)
        {
            bool fstatus = false;
            return fstatus;
        }

        /// <summary>
        /// Holds the calling thread in a loop until the wall-clock time since entry reaches the
        /// limit. Values of 0 or below are raised to 1 ms. Ticks are 100 ns, so 5 ms is 50,000
        /// ticks.
        /// </summary>
        public static void WaitFor(int waitTimeMilliSec)
        {
            try
            {
                if (waitTimeMilliSec <= 0)
                    waitTimeMilliSec = 1;
                long startV = DateTime.Now.Ticks;
                long timediff = 0;
                long endV = DateTime.Now.Ticks;
                timediff = (endV - startV);
                int val = 0;
                while (true)
                {
                    val++;
                    endV = DateTime.Now.Ticks;
                    timediff = (endV - startV);
                    TimeSpan tspan = new TimeSpan(timediff);
                    if (tspan.TotalMilliseconds >= waitTimeMilliSec)
                    {
                        break;
                    }
                    val = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }


        /// <summary>
        /// Stops the active streamer, writes the CSV and metadata, copies the capture files into a
        /// timestamped folder, zips it, and deletes the temporary files. Any failure is logged, and
        /// the steps after the failing one are skipped.
        /// </summary>
        private static void StopDecoding()
        {
            try
            {

                // Builds a trace file name from the current time, with dashes, colons, spaces and
                // slashes turned into underscores so the text is valid in a file name.
                string saveLocation = "API_" + System.DateTime.Now.ToString().Replace('-', '_').Replace(':', '_').Replace(' ', '_').Replace('/', '_');


                // DisplayPort and MIPI use the DP streamer stop; every other protocol stops the SB
                // streamer.
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort || FWAppObj.FWHost.ProtocolName == ProtocolName.MIPI)
                    ObjCtrlrHlpr.DPStopStreamer(true);
                else
                    ObjCtrlrHlpr.StopStreamer(1000, true);

                string CSV_FilePath = "";
                // GenerateCSVPD fills CSV_FilePath through ref, and that path is copied into the
                // archive below.
                ObjCtrlrHlpr.GenerateCSVPD(ref CSV_FilePath);

                // TesterMode is 1 for the protocol analyzer page and 0 otherwise. TesterRole is 1
                // for DP_Source, 2 for DP_Sink, 3 for DP_DFP, and 0 for any other selection.
                PacketCapture packetCapture = new PacketCapture();
                packetCapture.TraceFileVersion = CommonHelper.TraceFileVersion;
                packetCapture.SelectedTechnology = (byte)CommonHelper.ConfigureModeValue;
                packetCapture.TesterMode = (byte)(FWAppObj.FWHost.AppModePage == AppModePage.ProtocolAnalyzer ? 1 : 0);
                packetCapture.TesterRole = (byte)(FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.DP_Source ? 1 :
                    (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.DP_Sink ? 2 : 
                    (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.DP_DFP ? 3 : 0)));

                string jsonString = JsonConvert.SerializeObject(packetCapture);
                // The metadata is serialized with Json.NET and written to disk, so it can be
                // copied as a file and deleted after zipping.
                File.WriteAllText(FilePathConfig.Testing_MetaData, jsonString);

                // The temporary folder is named by StreamerTimestamp, and the same value names the
                // zip file.
                string TempFolderPath = Path.Combine(FWAppObj.FWHost.PD_Capture_Folder, FWAppObj.FWHost.StreamerTimestamp);
                Directory.CreateDirectory(TempFolderPath);

                string[] filesList = new string[] { };
                // USB4 also saves the signal trace and adds its .grltrace file, giving four files
                // instead of three. Because the path is joined by plain concatenation,
                // DirSignalPath must end with a separator for it to point inside that folder.
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.USB4)
                {
                    c2SnifferNew.SaveTrace(HelperC2Lib.DirSignalPath, saveLocation);
                    filesList = new string[]
                    {
                        FWAppObj.FWHost.m_pdsaveLocation,
                        CSV_FilePath,
                        HelperC2Lib.DirSignalPath + saveLocation + ".grltrace",
                        FilePathConfig.Testing_MetaData
                    };
                }
                else
                {
                    filesList = new string[] { FWAppObj.FWHost.m_pdsaveLocation , CSV_FilePath, FilePathConfig.Testing_MetaData };
                }

                // File.Copy without overwrite throws if the target name already exists or a source
                // file is missing, which skips the zip and cleanup.
                filesList.ToList().ForEach(i => File.Copy(i, Path.Combine(TempFolderPath, Path.GetFileName(i))));

                // Compress the directory to a zip file and then delete the directory
                CommonHelper.CompressToZipFile(FWAppObj.FWHost.PD_TraceFiles, FWAppObj.FWHost.StreamerTimestamp, TempFolderPath);
                // The folder is removed only after CompressToZipFile returns, so the zip holds the
                // only copy of these files.
                if (Directory.Exists(TempFolderPath)) Directory.Delete(TempFolderPath, true);

                // Clear a few files
                if (File.Exists(FWAppObj.FWHost.m_pdsaveLocation)) File.Delete(FWAppObj.FWHost.m_pdsaveLocation);
                if (File.Exists(FilePathConfig.Testing_MetaData)) File.Delete(FilePathConfig.Testing_MetaData);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{GetCurrentMethod().Name}{ex}", DebLogIdentifierHost.AppController);
            }
        }

        private static void StartDecoding()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Sets the shared flag that ConfigureData, RegisterRead and RegisterReadDpcd check to
        /// choose files over the device.
        /// </summary>
        public static void SetOfflineMode(bool isFileMode)
        {
            SRDecoderHelper.IsOfflineMode = isFileMode;
        }

        /// <summary>
        /// isSCDCS chooses SCDCS over EDID, and isSrc chooses the source store over the sink. Both
        /// offline and live data go through CEA metadata generation and decoding afterwards.
        /// </summary>
        public static bool RegisterRead(bool isSCDCS, bool isSrc)
        {
            bool fError = false;
            try
            {
                uint readAddress = 0;
                // This local hides the iLen property; 512 is only the fallback handed to
                // CheckLengthForRegisterRead.
                int iLen = 512;
                if (SRDecoderHelper.IsOfflineMode)
                {
                    RegisterReadOfflineMethod(isSCDCS, isSrc);
                }
                else
                {
                    DPAUXRawData dPAUXData = EthernetRead.DataHandle.Instance.DPAUXDataSrc;
                    if (!isSrc)
                        dPAUXData = EthernetRead.DataHandle.Instance.DPAUXDataSnk;
                    // SCDCS always uses 2. EDID divides the configured length by 128, then by 2
                    // again for the source. A length of 512 gives 4 for the sink and 2 for the
                    // source, and integer division turns 300 into 2 and 1.
                    int iSampleCount = (isSCDCS) ? 2 : (isSrc) ? (CheckLengthForRegisterRead(iLen) / 128) / 2 : CheckLengthForRegisterRead(iLen) / 128;
                    var resultData = objEthExecEngine.SCDC_EDID_RegisterRead(iSampleCount, !isSCDCS, isSrc);
                    // The result is stored from address 0, with its length taken from the returned
                    // byte count.
                    dPAUXData.AddDataToDPSinkRegisterEDID(readAddress, (uint)resultData.Count, resultData, isSCDCS);
                }

                HDMIExerciser.CeaBlockImplementation ceaBlockEdid = new HDMIExerciser.CeaBlockImplementation();
                ceaBlockEdid.GenerateMetaData(isSrc);
                UpdateDecodedData(isSCDCS, isSrc);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{GetCurrentMethod()}", ex);
                Console.WriteLine(ex);
            }
            return fError;
        }


        /// <summary>
        /// For HDMI, the engine (source or sink) and the register set (SCDCS or EDID) follow the
        /// flags. DisplayPort, MIPI, DPLegacy and PD always use the sink engine, and there isSCDCS
        /// means DPCD. Other protocols decode nothing.
        /// </summary>
        public static void UpdateDecodedData(bool isSCDCS, bool isSrc = false)
        {
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
            {
                if (isSCDCS)
                {
                    if (isSrc)
                        DecEngSrc.DecodeandUpdateSCDCSRegData(0);
                    else
                        DecEngSnk.DecodeandUpdateSCDCSRegData(0);
                }
                else
                {
                    if (isSrc)
                        DecEngSrc.DecodeandUpdateEDIDRegData(0);
                    else
                        DecEngSnk.DecodeandUpdateEDIDRegData(0);
                }
            }
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DisplayPort || FWAppObj.FWHost.ProtocolName == ProtocolName.MIPI || FWAppObj.FWHost.ProtocolName == ProtocolName.DPLegacy || FWAppObj.FWHost.ProtocolName == ProtocolName.PD)
            {
                // The DPCD count is DPCDTotalCountReq only when a custom read was requested;
                // otherwise 0 is passed.
                if (isSCDCS)
                    DecEngSnk.DecodeandUpdateDPCDRegData(FWAppObj.FWHost.DPCDStartAddress, 
                        FWAppObj.FWHost.isCustomReadClicked?(int)FWAppObj.FWHost.DPCDTotalCountReq: 0);
                else
                    DecEngSnk.DecodeandUpdateEDIDRegData(0);
            }
        }

        /// <summary>
        /// With the HDMI cable enabled, the length is ReadBlocksCount. Otherwise it comes from
        /// ReadBlocksCount.txt in the working directory, falling back to ReadBlocksCount if that
        /// file is missing. If reading fails, the error is logged and the value held so far is
        /// returned.
        /// </summary>
        private static int CheckLengthForRegisterRead(int iLen)
        {
            try
            {
                if (FWAppObj.FWHost.IsHdmiCableEnabled)
                {
                    iLen = FWAppObj.FWHost.ReadBlocksCount;
                }
                else
                {
                    // This assigns the shared FilePathConfig.FileName, so other code reading that
                    // property sees this name afterwards.
                    FilePathConfig.FileName = "ReadBlocksCount.txt";
                    if (File.Exists(FilePathConfig.FileName))
                    {
                        using (StreamReader objReader = File.OpenText(FilePathConfig.FileName))
                        {
                            string sLine = "";
                            // Every line is parsed and the last one wins. A non-numeric line
                            // throws FormatException, leaving the previous line's value or the
                            // passed default.
                            while ((sLine = objReader.ReadLine()) != null)
                            {
                                iLen = Convert.ToInt32(sLine);
                            }
                        }
                    }
                    else
                        iLen = FWAppObj.FWHost.ReadBlocksCount;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{GetCurrentMethod().Name}{ex}", DebLogIdentifierHost.AppController);
            }
            return iLen;
        }

        /// <summary>
        /// Loads the SCDCS or EDID default file into the source or sink store at address 0. A
        /// missing file is replaced with 100 zero bytes.
        /// </summary>
        private static void RegisterReadOfflineMethod(bool isSCDCS, bool isSrc)
        {
            int iLen = 100;
            byte[] content = null;
            DPAUXRawData dPAUXData = EthernetRead.DataHandle.Instance.DPAUXDataSrc;
            if (!isSrc)
                dPAUXData = EthernetRead.DataHandle.Instance.DPAUXDataSnk;
            if (isSCDCS)
            {
                if (File.Exists(FWAppObj.FWHost.DefaultSCDCSFile))
                {
                    content = File.ReadAllBytes(FWAppObj.FWHost.DefaultSCDCSFile);
                }
                else
                {
                    content = new byte[iLen];
                }
                dPAUXData.AddDataToDPSinkRegisterEDID(0, (uint)content.Length, content.ToList(), isSCDCS);
            }
            else
            {
                if (File.Exists(FWAppObj.FWHost.DefaultEDIDFile))
                {
                    content = File.ReadAllBytes(FWAppObj.FWHost.DefaultEDIDFile);
                }
                else
                {
                    content = new byte[iLen];
                }
                dPAUXData.AddDataToDPSinkRegisterEDID(0, (uint)content.Length, content.ToList(), isSCDCS);
            }
        }

        public static bool CustoumDPCDRegisterRead()
        {
            bool fError = false;
            return fError;
        }

        /// <summary>
        /// Always uses the sink store. After the read or offline load, it generates metadata and
        /// decodes through UpdateDecodedData with isSrc left false.
        /// </summary>
        public static bool RegisterReadDpcd(bool isDPCD)
        {
            bool fError = false;
            try
            {
                uint readAddress = 0;
                int iLen = 0;

                if (SRDecoderHelper.IsOfflineMode)
                {
                    RegisterReadOFflineDataDP(isDPCD);
                }
                else
                {
                    // A custom read clears the existing DPCD raw data and reads from
                    // DPCDStartAddress with a length value of 1.
                    if(FWAppObj.FWHost.isCustomReadClicked)
                    {
                        EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                        readAddress = (uint)FWAppObj.FWHost.DPCDStartAddress;
                        iLen = 1;
                    }
                    else
                    {
                        // Without a custom read, the address is 0. With a role swap, DPCD uses 13,
                        // and EDID uses 8 for MIPI or 1 otherwise. Without a swap, DPCD uses 13
                        // and EDID uses 2.
                        int byteCount = FWAppObj.FWHost.ProtocolName ==  ProtocolName.MIPI ? 8 : 1;
                        iLen = (ExecutionEngine.DpRoleSwap || ExecutionEngine.DpLegRoleSwap ) ?
                            (isDPCD ? 13 : byteCount) : (isDPCD ? 13 : 2);
                    }
                    
                    var resultData = objEthExecEngine.DPCD_EDID_RegisterRead(readAddress, (uint)iLen, isDPCD);                    
                    EthernetRead.DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(readAddress, (uint)resultData.Count, resultData, isDPCD);
                }
                HDMIExerciser.CeaBlockImplementation ceaBlockEdid = new HDMIExerciser.CeaBlockImplementation();
                ceaBlockEdid.GenerateMetaData();
                UpdateDecodedData(isDPCD);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        /// <summary>
        /// Offline DP load into the sink store. A missing DPCD or EDID file is replaced with 8727
        /// zero bytes.
        /// </summary>
        private static void RegisterReadOFflineDataDP(bool isDPCD)
        {
            int iLen = 8727;
            byte[] content = null;
            uint readAddress = 0;
            if (isDPCD)
            {
                if (File.Exists(FWAppObj.FWHost.DefaultDPCDFile))
                {
                    if (FWAppObj.FWHost.isCustomReadClicked)
                    {
                        EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Clear();
                        readAddress = (uint)FWAppObj.FWHost.DPCDStartAddress;
                        // A custom read takes DPCDTotalCountReq bytes from DPCDStartAddress and
                        // stores them at that address. Start 256 with count 16 takes bytes 256 to
                        // 271. GetRange throws if that range runs past the end of the file.
                        content = File.ReadAllBytes(FWAppObj.FWHost.DefaultDPCDFile).ToList()
                            .GetRange((int)readAddress, FWAppObj.FWHost.DPCDTotalCountReq).ToArray();
                    }
                    else
                        content = File.ReadAllBytes(FWAppObj.FWHost.DefaultDPCDFile);
                }
                else
                {
                    content = new byte[iLen];
                }
            }
            else 
            {
                // offline sample EDID file
                if (File.Exists(FWAppObj.FWHost.DefaultEDIDFile))
                {
                    content = File.ReadAllBytes(FWAppObj.FWHost.DefaultEDIDFile);
                }
                else
                {
                    content = new byte[iLen];
                }
            }

            DPAUXRawData objtempDec = EthernetRead.DataHandle.Instance.DPAUXDataSnk;
            objtempDec.AddDataToDPSinkRegisterDPCD(readAddress, (uint)content.Length, content.ToList(), isDPCD);
        }

        /// <summary>
        /// Only the sink is written. The raw data is rebuilt from the decoded values first, so the
        /// engine sends the edited bytes. DPCD is rebuilt from DPCDStartAddress when isDPCDSelected
        /// is set, otherwise from 0, and then the AddressLocation entries are written.
        /// </summary>
        public static bool DPCDWrite(bool isDPCD, List<int> AddressLocation = null)
        {
            bool fError = false;
            try
            {
                if (isDPCD)
                {
                    DecEngSnk.UpdateDPCDRawDataUsingDecData(FWAppObj.FWHost.isDPCDSelected? FWAppObj.FWHost.DPCDStartAddress:0);
                    objEthExecEngine.CustoumDPCDWrite(AddressLocation);
                }
                else
                {
                    // For EDID, both the base EDID raw data and the CEA extension raw data are
                    // rebuilt before WriteEDIDDPCD sends them.
                    DecEngSnk.UpdateEDIDRawDataUsingDecData();
                    DecEngSnk.UpdateEdidCeaRawDataUsingDecData();
                    objEthExecEngine.WriteEDIDDPCD(true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        /// <summary>
        /// Here isDPCD true selects SCDCS; false selects EDID plus CEA. isSrc chooses both the
        /// decode engine and the target passed to the engine's write.
        /// </summary>
        public static bool SCDCSWrite(bool isDPCD, bool isSrc)
        {
            bool fError = false;
            try
            {
                if (isDPCD)
                {
                    if (isSrc)
                        DecEngSrc.UpdateSCDCSRawDataUsingDecData(0);
                    else
                        DecEngSnk.UpdateSCDCSRawDataUsingDecData(0);
                    objEthExecEngine.WriteSCDCS(isSrc);
                }
                else   //For Edid Data
                {
                    if (isSrc)
                    {
                        DecEngSrc.UpdateEDIDRawDataUsingDecData();
                        DecEngSrc.UpdateEdidCeaRawDataUsingDecData();
                    }
                    else
                    {
                        DecEngSnk.UpdateEDIDRawDataUsingDecData();
                        DecEngSnk.UpdateEdidCeaRawDataUsingDecData();
                    }
                    objEthExecEngine.WriteEDID(isSrc, null, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        public static bool EDIDRead()
        {
            bool fError = false;
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        /// <summary>
        /// Forwards the mode to the engine. Exceptions are printed, and the method returns false.
        /// </summary>
        public static bool SelectMode(OperationMode ModeValue)
        {
            bool fError = false;
            try
            {
                objEthExecEngine.SelectMode(ModeValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        /// <summary>
        /// Forwards the DMA type, reset action and transaction type to the engine; exceptions are
        /// printed.
        /// </summary>
        public static bool Configure_CC_DMA_SBU(DMAType dMAType, DMAController dMAReset, TxnType txn)
        {
            bool fError = false;
            try
            {
                objEthExecEngine.Configure_CC_DMA_SBU(dMAType, dMAReset,txn);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;

        }

        /// <summary>
        /// Wraps the streamer helper's read so an exception yields an empty list instead of
        /// propagating.
        /// </summary>
        public static List<PDMessage> GetPDData(int stindex, int spindex)
        {
            List<PDMessage> pdMessageList = new List<PDMessage>();
            try
            {
                pdMessageList = ObjCtrlrHlpr.GetPDData( stindex,  spindex);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return pdMessageList;
        }

        /// <summary>
        /// HDMI counterpart of GetPDData, reading from the DMA decoder.
        /// </summary>
        public static List<PktIMsg> GetHDMITransactionData(int stindex, int spindex)
        {
            List<PktIMsg> pdMessageList = new List<PktIMsg>();
            try
            {
                pdMessageList = dMAStream.decodeDma.GetHDMITransactionData(stindex, spindex);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return pdMessageList;
        }

        /// <summary>
        /// Unlike the other wrappers, this returns the engine's own result, or false if the call
        /// throws.
        /// </summary>
        public static bool ConnectDMA()
        {
            bool fError = false;
            try
            {
                fError = objEthExecEngine.ConnectDMA();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;

        }

        /// <summary>
        /// Closes the current engine's connection. Exceptions are printed, and the method returns
        /// false.
        /// </summary>
        public static bool DisconnectDMA()
        {
            bool fError = false;
            try
            {
                objEthExecEngine.CloseConnection();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return fError;
        }

        /// <summary>
        /// Creates the packet and trace folders if they are missing. Failures are logged rather
        /// than thrown because this runs inside the static constructor.
        /// </summary>
        private static void DirectoryCreation()
        {
            try
            {
                if (!Directory.Exists(FilePathConfig.PKT_File_Folder))
                {
                    Directory.CreateDirectory(FilePathConfig.PKT_File_Folder);
                }
                if (!Directory.Exists(FilePathConfig.Trace_File_Folder))
                {
                    Directory.CreateDirectory(FilePathConfig.Trace_File_Folder);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{GetCurrentMethod().Name}{ex}", DebLogIdentifierHost.AppController);
            }
        }



        /// <summary>
        /// Replaces the engine used by every later call; the previous instance is not closed here.
        /// SetIpAddress writes only to the engine present when it runs, so an address set before
        /// this call is not copied to the new engine.
        /// </summary>
        public static void SetConnectionType(FirmwareAdapterType firmwareAdapterType)
        {
            try
            {
                objEthExecEngine = new ExecutionEngine(firmwareAdapterType);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"{GetCurrentMethod().Name}{ex}", DebLogIdentifierHost.AppController);
            }
        }
    }
}
