/*
 * Copies live capture data from the host's real-time data manager into a local DataStore on a
 * one-shot 15 ms timer that each tick restarts. Two counters remember how far the shared chunk
 * store and CC-line packet store have been consumed, so each tick copies only entries appended
 * since the last one. SaveTrace halts the ticks through forceStop and waits on waitForSafeSaver
 * before writing the store, ResetPlot replaces the store and restarts the timer, and
 * PlotMemoryHandling trims consumed chunks from the shared store and rewinds the chunk counter to
 * match.
 */
namespace NorveVo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;

    using AppFrameWork;
    using PelvoTec;
    using SelvaDex;

    /// <summary>
    /// The c 2 sniffer.
    /// </summary>
    public class C2SnifferNew
    {
        /// <summary>
        /// Staging buffer for chunks taken in the current tick; emptied once they are written to
        /// the data store.
        /// </summary>
        private List<RTDataChunk> _dataChunks;

        private DataStore _dataStore = null;

        private bool forceStop = false;

        /// <summary>
        /// Index in the shared RTDataStore of the first chunk not yet copied; it must match that
        /// list's layout, which is why PlotMemoryHandling zeroes it after trimming.
        /// </summary>
        public int _signalCounter;

        /// <summary>
        /// Index in the shared CC-line packet store of the first packet not yet copied.
        /// </summary>
        private int _packetCounter;

        /// <summary>
        /// The measurement channels.
        /// </summary>
        public List<LSADCChannel> _measurementChannels;

        /// <summary>
        /// The signal timer.
        /// </summary>
        public System.Timers.Timer SignalUpdateTimer;

        /// <summary>
        /// The read packetdatafromfile
        /// </summary>
        public ReadPacketDatafromFile CClinepacketread = null;

        /// <summary>
        /// True while a tick is copying data; SaveTrace polls it so it does not save in the middle
        /// of a copy.
        /// </summary>
        private bool waitForSafeSaver = false;

        private List<CClinePktData> cclinePackets = new List<CClinePktData>();

        #region Properties

        /// <summary>
        /// The force stop.
        /// </summary>
        public bool ForceStop
        {
            get { return this.forceStop; }
            set { this.forceStop = value; }
        }

        /// <summary>
        /// The get data store handle.
        /// </summary>
        public DataStore GetDataStoreHandle => this._dataStore;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="C2SnifferNew"/> class.
        /// </summary>
        public C2SnifferNew(List<LSADCChannel> measurementChannels)
        {
            this._measurementChannels = measurementChannels;
            // The static reset event rewinds the counters and staging buffer but keeps the current
            // data store.
            GRLRTDataManager.ResetSniffer += this.GRLRTDataManager_ResetSniffer;
            this.Initialize();
        }

        /// <summary>
        /// Initialize sniffer.
        /// </summary>
        public void Initialize()
        {
            this.forceStop = false;
            this._dataStore = new DataStore();
            this._dataChunks = new List<RTDataChunk>();

            //Init Packet Zoom Class
            this.CClinepacketread = new ReadPacketDatafromFile();

            this.SignalUpdateTimer = new System.Timers.Timer();
            this.SignalUpdateTimer.Elapsed += this.SignalUpdate_Timer_Tick;
            // With AutoReset off the timer fires once per Start; the tick stops and restarts it
            // itself, so ticks never overlap.
            this.SignalUpdateTimer.AutoReset = false;
            this.SignalUpdateTimer.Interval = 15;
            this.SignalUpdateTimer.Start();

            PlotHelper.UpdateTraceFileCompatibility();
        }

        /// <summary>
        /// The grlrt data manager_ reset sniffer.
        /// </summary>
        private void GRLRTDataManager_ResetSniffer()
        {
            try
            {
                this._signalCounter = 0;
                this._packetCounter = 0;
                this._dataChunks = new List<RTDataChunk>();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(
                    DebugModeType.Error,
                    "C2SnifferNew - GRLRTDataManager_ResetSniffer(): " + ex,
                    DebLogIdentifierHost.None);
            }
        }

        /// <summary>
        /// Reset the plot.
        /// </summary>
        /// <param name="measurementChannels">
        /// The measurement channels.
        /// </param>
        public void ResetPlot(List<LSADCChannel> measurementChannels)
        {
            try
            {
                // Stopping first keeps a tick from writing into the old store while it is
                // replaced; the counters are not rewound here.
                this.SignalUpdateTimer.Stop();
                this.forceStop = false;
                this._measurementChannels = measurementChannels;
                this._dataStore = new DataStore();
                this._dataChunks = new List<RTDataChunk>();

                //Reset CCline Packet Zoom Class
                this.CClinepacketread = new ReadPacketDatafromFile();

                this.SignalUpdateTimer.Start();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "C2Sniffer-> ResetPlot()" + ex, DebLogIdentifierHost.None);
            }
        }

        public bool SaveTrace(string strDir, string strFilename)
        {
            // Setting forceStop makes the next tick return before its try block, so the timer is
            // not restarted and captures stay halted until ResetPlot or Initialize.
            this.forceStop = true;

            int waitCounter = 5, N = 0;
            // Waits at most six delays: N reaches 6, exceeds waitCounter and breaks, after which
            // the save goes ahead even if a tick is still copying.
            while (this.waitForSafeSaver)
            {
                UsbPDHelper.TimerDelay(1000);
                N++;
                if (N > waitCounter)
                {
                    break;
                }
            }

            bool b_retVal = false;

            if (this._dataStore != null)
                b_retVal = this._dataStore.SaveTrace(strDir, strFilename);
            else
                b_retVal = false;

            return b_retVal;
        }

        public void ReloadSavedTrace(string strfilename)
        {
            //Load old Trace into Active Trace
            string comment = "";
            bool compatible;
            // Loads into the active store; the returned comment and compatibility flag are
            // discarded, and a Fail packet load state is put back to StandBy.
            this._dataStore.LoadTrace(strfilename, out comment, out compatible);
            if (this._dataStore.CClinePktLoadstate == HostState.Fail)
                this._dataStore.CClinePktLoadstate = HostState.StandBy;
        }

        /// <summary>
        /// checks USBPD CC packets.
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Elapsed Event Args parameter.</param>
        private void SignalUpdate_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            if (this.forceStop)
                return;

            this.SignalUpdateTimer.Stop();
            waitForSafeSaver = true;

            try
            {
                cclinePackets.Clear();

                List<RTDataChunk> DataChunks = FWAppObj.FWHost.RTDataManager.RTDataStore;
                int ccLen = FWAppObj.FWHost.RTDataManager.RTCCLinePktStore != null ?
                            FWAppObj.FWHost.RTDataManager.RTCCLinePktStore.Count : 0;
                List<CClinePktData> ccList = FWAppObj.FWHost.RTDataManager.RTCCLinePktStore;

                // Both lengths are read once up front, so entries appended during this tick are
                // left for the next one.
                int lenRTdataStore = FWAppObj.FWHost.RTDataManager.RTDataStore.Count;

                if ((lenRTdataStore > 0) &&
                    (lenRTdataStore > _signalCounter))
                {

                    // DataChunks is the same list as RTDataStore, read from the saved index up to
                    // the snapshot length; null chunks are skipped.
                    for (int i = _signalCounter; i < lenRTdataStore; i++)
                    {
                        if (this.forceStop)
                        {
                            break;
                        }
  
                        if (DataChunks[i] != null)
                            this._dataChunks.Add(DataChunks[i]);
                    }
                }

                if (ccLen > 0)
                {

                    // Only packets past _packetCounter are taken; e.g. with 10 stored and a
                    // counter of 7, indexes 7 to 9 are copied.
                    for (int i=_packetCounter; i< ccLen; i++)
                    {
                        if (this.forceStop)
                        {
                            break;
                        }

                        cclinePackets.Add(ccList[i]);
                    }

                    if (cclinePackets != null || cclinePackets.Any())
                    {
                        for (int i = 0; i < cclinePackets.Count; i++)
                        {
                            if (this.forceStop)
                            {
                                break;
                            }

                            if (cclinePackets[i] != null)
                            {
                                // Packets are keyed by their Index, so a packet whose index is
                                // already in the store is not added again.
                                if (!this._dataStore.PacketData.ContainsKey(cclinePackets[i].Index))
                                {
                                    _dataStore.PacketData.Add(cclinePackets[i].Index, cclinePackets[i]);
                                }
                            }
                        }
                    }
                }

                if (this._dataChunks.Count > 0)
                {
                    foreach (RTDataChunk rtData in this._dataChunks)
                    {
                        foreach (var channelInfo in rtData.ChannelInfo)
                        {
                            if (this.forceStop)
                            {
                                break;
                            }

                            // Each chunk's channel samples go to the store with the chunk's
                            // timestamp and sample period; forceStop ends only the channel loop of
                            // the current chunk.
                            this._dataStore.AddRawData(
                                   channelInfo.Key,
                                   channelInfo.Value.Data,
                                   rtData.TimeStamp,
                                   (long)rtData.TicksPerSample);
                        }
                    }

                    this._dataChunks.Clear();
                }

                // Counters advance to the snapshot lengths even when forceStop cut a loop short,
                // so entries skipped that way are not revisited.
                this._packetCounter = ccLen;
                this._signalCounter = lenRTdataStore;
                
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "", DebLogIdentifierHost.None);


                FWAppObj.FWHost.WriteToDebugLogger(
                    DebugModeType.Info, 
                    "C2SnifferNew -> SignalUpdate_Timer_Tick()" + ex, 
                    DebLogIdentifierHost.None);
            }
            finally
            {
                // Restarting in finally keeps polling alive after an exception, which is logged
                // and otherwise dropped.
                this.SignalUpdateTimer.Start();
            }

            // Exceptions are caught above, so the flag is cleared on both the normal and the error
            // path.
            waitForSafeSaver = false;
        }

        /// <summary>
        /// The plot memory handling.
        /// </summary>
        /// <returns>
        /// The bool.
        /// </returns>
        public bool PlotMemoryHandling()
        {
            bool b_retval = false; 

            {
                //Remove processed raw data from RTData store
                FWAppObj.FWHost.RTDataManager.RTDataStore.RemoveRange(0, this._signalCounter);

                // Zeroing keeps the next tick reading from the start of the trimmed list; the
                // method returns false in every case.
                this._signalCounter = 0;
                GC.Collect();
            }

            return b_retval;
        }
        /// <summary>
        /// This function is used to read the packets from file
        /// </summary>
        /// <param name="iMsgInd">
        /// Message Index
        /// </param>
        public void ReadCClinedatefromFile(int iMsgInd)
        {
            // Rewinding the counter together with clearing the shared packet store keeps the next
            // tick's start index inside the emptied list before ReadFile runs.
            this._packetCounter = 0;
            FWAppObj.FWHost.RTDataManager.RTCCLinePktStore.Clear();

            this.CClinepacketread.ReadFile(iMsgInd);
        }
    }
}
