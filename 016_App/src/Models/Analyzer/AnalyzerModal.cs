/*
 * Holds shared analyzer view state: captured packet and PD message lists, DMA byte data with its
 * check counters, alt-mode fields, offline ADC channels and several flags. Reset returns every
 * field to its initial value, using fresh lists rather than clearing the old ones, so a reference
 * held to a previous list keeps its contents.
 */
using AppFrameWork;
using SelvaDex;
using HDMIProtocolDecode;
using SideBandApp.Components.DPAuxConfig.AUXModel;
using System;
using System.Collections.Generic;

namespace SideBandApp.Models.Analyzer
{
    public class AnalyzerModal
    {
        public List<PktIMsg> TempList = new List<PktIMsg>();
        public List<PDMessage> TempListPD = new List<PDMessage>();
        public Dictionary<int, byte> dmadata;
        public bool LiveUpdatePoll= true;
        public bool DPSnifferControl;
        public byte dmadataSingle;
        public bool hdic;
        public List<AltModesFlds> AltFlds = new List<AltModesFlds>();
        public bool isApexStateChangeReq;

        public List<LSADCChannel> ChannelAvailableOffline = new List<LSADCChannel>();
        public bool isExecutionStarted { get; set; }
        public int dmadataCheck;
        public int dmadataSingleCheck;



        public event Action OnChange;

        /// <summary>
        /// Each call toggles the flag, so two calls restore the previous state. Subscribers are
        /// notified through OnChange, and nothing is raised when there are none.
        /// </summary>
        public void TriggerExecution()
        {
            isExecutionStarted = !isExecutionStarted;
            OnChange?.Invoke();
        }

        /// <summary>
        /// Unlike TriggerExecution, this does not raise OnChange, so listeners are not told about
        /// the reset.
        /// </summary>
        public void Reset()
        {
            TempList = new List<PktIMsg>();
            TempListPD = new List<PDMessage>();
            dmadata = null;
            DPSnifferControl = false;
            dmadataSingle = 0;
            hdic = false;
            isExecutionStarted = false;
            dmadataCheck = 0;
            dmadataSingleCheck = 0;
            AltFlds = new List<AltModesFlds>();
            isApexStateChangeReq = false;
            ChannelAvailableOffline = new List<LSADCChannel>();
            LiveUpdatePoll = true;
        }
    }
}
