/*
 * Runs HDMI streamer capture in the background and, on stop, packages the results into a zip
 * archive. StartDMAread starts a worker thread that polls the execution engine for streamer data
 * every second and runs a 200 ms timer that decodes buffered packets through DecodeDma. A static
 * stop flag ends the worker loop. StopStreamer sets that flag, stops the timer and sends the stop
 * command. It then writes the DDC CSV and the metadata JSON, bundles them with the capture file,
 * and deletes the capture and metadata files.
 */
using System;
using System.Timers;
using System.Threading;
using System.Collections.Generic;
using NorveVo;
using SelvaDex;
using EthernetRead;
using Brivatra.Helper;
using AppFrameWork;
using System.IO;
using Newtonsoft.Json;
using System.Linq;



namespace HDMIProtocolDecode
{
    public class PktRawData
    {
        public string RawData { get; set; }
        public List<byte> ByteList = new List<byte>();
        public List<uint> _32BitUintList = new List<uint>();
    }

    public class DMAStreamEngine
    {
        /// <summary>
        /// Static, so one stop request ends the worker loop of every instance; StartDMAread resets
        /// it before starting a thread.
        /// </summary>
        private static bool IsstreamerStopEnabled = false;
        public System.Timers.Timer HDMIpackettimer;
        private ExecutionEngine ExecutionEng = null;
        public Thread dmaDataThread = null;

        public DecodeDma decodeDma = null;

        public DMAStreamEngine()
        {
            this.ExecutionEng = new ExecutionEngine();
            this.decodeDma = new DecodeDma();
        }

        public void ConfigureStreamer()
        {
        }

        /// <summary>
        /// Starts at most one worker: dmaDataThread stays set until StopStreamer clears it, so
        /// repeated calls do nothing in between.
        /// </summary>
        public void StartDMAread()
        {
            if (dmaDataThread == null)
            {
                IsstreamerStopEnabled = false;
                dmaDataThread = new Thread(WorkerDMAdataRead);
                dmaDataThread.Start();
            }
        }

        private void WorkerDMAdataRead()
        {
            // The timer is created on the worker thread, but its Elapsed handler runs on
            // thread-pool threads, separately from the read loop.
            HDMIpackettimer = new System.Timers.Timer(200);
            HDMIpackettimer.Elapsed += DecodeHDMIPacketsTimerElapse;
            HDMIpackettimer.Start();
            while (true)
            {
                // The flag is checked once per pass, so after a stop the loop may finish a read
                // and up to a second of sleep before it exits.
                if (IsstreamerStopEnabled) break;
                ExecutionEng.ReadStreamerData();
                
                Thread.Sleep(1000);
            }
        }

        public void StopStreamer()
        {
            try
            {
                // Acts only for the HDMI protocol and only when a timer exists, that is, after a
                // capture has started; otherwise the call does nothing.
                if (FWAppObj.FWHost.ProtocolName == AppFrameWork.ProtocolName.HDMI)
                {
                    IsstreamerStopEnabled = true;
                    if (HDMIpackettimer != null)
                    {
                        if (HDMIpackettimer.Enabled) HDMIpackettimer.Stop();
                        // Clearing dmaDataThread lets a later StartDMAread start a new worker; the
                        // old thread is not joined and exits on its own once it sees the flag.
                        HDMIpackettimer = null;
                        dmaDataThread = null;
                        this.ExecutionEng.ConfigureHDMIStreamer(OperationSet.StopTest);
                        FWAppObj.FWHost.IsHdmiSnifferCheck = false;
                        string tempDDCData = "";
                        // GenerateCSVDDC fills tempDDCData through ref, and the value is used
                        // below as the DDC file's path for the archive.
                        decodeDma.GenerateCSVDDC(ref tempDDCData);


                        //Storing Meta Data
                        var metadata = new PacketCapture
                        {
                            TraceFileVersion = CommonHelper.TraceFileVersion,
                            SelectedTechnology = (byte)CommonHelper.ConfigureModeValue,
                            TesterMode = (byte)(FWAppObj.FWHost.AppModePage == AppModePage.Console ? 1 : 0),
                            TesterRole = (byte)(FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source ? 1 :
                                         FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink ? 2 :
                                         FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Capture ? 3 : 0)
                        };
                        
                       // TesterRole is encoded as Source 1, Sink 2, Capture 3 and otherwise 0, and
                       // TesterMode is 1 only in console mode; the serialized object is written to
                       // the fixed metadata path.
                       string json = JsonConvert.SerializeObject(metadata);
                       
                       System.IO.File.WriteAllText(FilePathConfig.Testing_MetaData, json);

                        //Compress files and store it in compressed folder
                         string TempFolderPath = Path.Combine(FWAppObj.FWHost.PD_Capture_Folder, FWAppObj.FWHost.StreamerTimestamp);
                        Directory.CreateDirectory(TempFolderPath);

                         string[] sourceFiles = {FWAppObj.FWHost.HDMI_Capture_FileName , tempDDCData, FilePathConfig.Testing_MetaData};
                        // File.Copy without overwrite throws if a file with the same name is
                        // already in the timestamp folder; the catch then logs it and the zip and
                        // cleanup steps are skipped.
                        sourceFiles.ToList().ForEach(i => File.Copy(i, Path.Combine(TempFolderPath, Path.GetFileName(i)))); 
                         CommonHelper.CompressToZipFile(FWAppObj.FWHost.PD_TraceFiles, FWAppObj.FWHost.StreamerTimestamp, TempFolderPath);

                        // Clean up: delete subfolders
                        if (Directory.Exists(TempFolderPath))
                                Directory.Delete(TempFolderPath, true);

                        // Delete Intermidiate Files
                         if (File.Exists(FWAppObj.FWHost.HDMI_Capture_FileName)) File.Delete(FWAppObj.FWHost.HDMI_Capture_FileName);

                        if (File.Exists(FilePathConfig.Testing_MetaData)) File.Delete(FilePathConfig.Testing_MetaData);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DMAStreamEngine : StopStreamer() -> ", e);
            }
        }
        
 
        private void DecodeHDMIPacketsTimerElapse(object source, ElapsedEventArgs e)
        {
            // The timer is paused during decoding so a long DecodePackets1 run is not overlapped
            // by the next tick. The null checks cover StopStreamer clearing the field from another
            // thread.
            if (HDMIpackettimer != null)
            {
                HDMIpackettimer.Stop();
            }

            decodeDma.DecodePackets1();

            if (HDMIpackettimer != null)
            {
                HDMIpackettimer.Start();
            }
        }

        public void ResetList()
        {
            // Clears DecodeDma's buffered data without touching the worker thread or the timer.
            decodeDma.ResetDatabuffer();
        }
    }
}
