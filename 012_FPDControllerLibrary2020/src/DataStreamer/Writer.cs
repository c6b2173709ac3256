/*
 * Drives streaming capture from the test board through two controller objects. Start methods reset
 * the per-port CC-line decoders and the data manager, prepare the signal folder and channel setup,
 * and enable DMA. StartDataRead then launches background threads that poll DMA and route each
 * buffer by its first byte into the port A decoder or the LSADC data manager and file; HSADC and
 * QD data have their own read loops. Volatile flags shared with those threads handle shutdown: a
 * stop request, a stream-empty mark and a per-thread finished flag. StopStreamer arms a timer that
 * forces the stream-empty marks and then waits on the finished flags. Further members page and
 * export decoded PD messages, pad Gen2 ADC channel lists to equal lengths, and average register
 * reads.
 */
using AppFrameWork;
using DPAuxDecoder.Models;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;
using NorveVo.AMS_validation;
using PrivoFen.C2Gen2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;

namespace BeltaRex
{
    /// <summary>
    /// Holds the board controllers, both port decoders, the active channel setup and the flags that
    /// the worker threads poll. The static m_dataStreamerService field and
    /// getDatastreamerServiceObj let callers share one instance.
    /// </summary>
    public class DataStreamService
    {
        private SifferPort SnifferPipe;
        #region variables
        //PRIVATE
        private static bool IsstreamerStopEnabled = false;
        private bool m_SendDataToSniffer = false;
        /// <summary>
        /// When true, InitDataStreamService opens one CSV writer per ADC file, and StopStreamer and
        /// DPStopStreamer log the decoded PD messages of port A, and of port B when it is enabled.
        /// It starts false.
        /// </summary>
        private bool logData = false;
        private bool m_IsFunctionalVbus_ChSelection = false;
        /// <summary>
        /// When true (the default), InitDataStreamService deletes the test's signal folder and
        /// everything in it before recreating it, so files from an earlier run of the same test
        /// name are not mixed with the new capture. Set it false to keep them.
        /// </summary>
        public bool IsNoiseGroup_DRP_DutExecuted= true;
        private PortA_SSLine_Selection m_SSLineselection = PortA_SSLine_Selection.Select_PortA_DpCurrent_ForQCtest;
        /// <summary>
        /// Per-port CC-line buffers and decoders, built once in the constructor and reused across
        /// runs, so the start and reset methods clear their lists rather than replacing the
        /// objects. Port B raw bytes and message logs are written only while m_EnablePortB is set.
        /// </summary>
        public CClineStreamerData m_objCClinestreamer_PortA = null;
        public CClineStreamerData m_objCClinestreamer_PortB = null;
        private double m_LSADCSampleRate = 0;
        /// <summary>
        /// Waveform writers keyed by channel index. Key 40 is reserved for the HSADC CC-line
        /// capture added by StopHsadcRead. InitDataStreamService and ResetLSADC_CCLine_Data replace
        /// both fields with new empty dictionaries, so a reference taken earlier keeps the old set.
        /// </summary>
        public Dictionary<int, BRIVATRAWfm> dictBrivatraWmfSignalData = null;
        public Dictionary<int, BRIVATRAWfm> dictBrivatraWmfQDSignalData = null;

        //FILE STructures
        private StreamWriter m_ADC1_DataFile;
        private StreamWriter m_ADC2_DataFile;
        private StreamWriter m_ADC3_DataFile;
        private StreamWriter m_ADC4_DataFile;
        private StreamWriter m_ADC5_DataFile;
        private StreamWriter m_ADC6_DataFile;
        private StreamWriter m_ADC7_DataFile;
        private StreamWriter m_ADC0_DataFile;
        private StreamWriter m_ADC_Raw_DataFile;

        /// <summary>
        /// A cable value from 0 through TestCable.C2DP14_NA makes StartStreamer add partner current
        /// channels for that port and makes StartStreamer_PDM enable cable drop compensation for
        /// it. Any value outside that range turns both off for the port.
        /// </summary>
        private TestCable m_testCable_P1;
        private TestCable m_testCable_P2;

        public bool IsStop_CC_Read = false;
        public bool IsStop_LSADC_Read = false;
        /// <summary>
        /// ResetBoard_PDM reads m_objTester.m_databuffer_PDC right after each m_c2Gen2Tester call,
        /// to collect the command bytes that call produced.
        /// </summary>
        PD_Controller m_objTester;
        PD_Controller_C2Gen2 m_c2Gen2Tester;

        //Volatile Variabless
        public int m_iDMAReadFreq = 100;
        /// <summary>
        /// Each worker thread sets its finished flag in a finally block when its loop exits, so the
        /// flag is set even after an exception. StopStreamer, DPStopStreamer, StopHSADCThread and
        /// InteruptLasdcRead poll these flags, and StartDataRead and SafeAbortAllThreads clear the
        /// LSADC and CC-line ones before threads are started again.
        /// </summary>
        private volatile bool m_ADCDataReadingStopped = false;
        private volatile bool m_CClineDataReadStopped = false;
        private volatile bool m_HSADCDataReadingStopped = false;
        /// <summary>
        /// Stop request polled by the LSADC, CC-line and QD loops. It also guards StopStreamer and
        /// DPStopStreamer, which return at once when it is already true. InitDataStreamService and
        /// DPStartStreamer clear it again.
        /// </summary>
        private volatile bool m_StopStreamer = false;
        private volatile bool m_StopHSADCStreamer = false;
        /// <summary>
        /// Second half of the LSADC loop's exit test, and of the CC-line loop's under the
        /// programmable-load protocol. Those loops run while the stop request is false or this mark
        /// is false, so after a stop they keep draining until ReadLsadcData sees a final partial
        /// frame or InteruptLasdcRead forces the mark true.
        /// </summary>
        private volatile bool m_IsLSADCStreamEmpty = false;
        /// <summary>
        /// The HSADC counterpart: ReadHsadcData sets it when the requested record length is
        /// reached, StopHSADCThread sets it after about 25 s of waiting, and InteruptLasdcRead sets
        /// it on timeout.
        /// </summary>
        private volatile bool m_IsHSADCStreamEmpty = false;

        //RunTime Variables
        public static DataStreamService m_dataStreamerService = null;
        /// <summary>
        /// DMA buffers to read. This list is replaced by ConfigureDMABufferRegister and rebuilt by
        /// StartStreamer_PDM; the SB list below is rebuilt by StartStreamer and cleared by
        /// DPStartStreamer.
        /// </summary>
        private List<DMAList> m_DMAReadList;
        private List<DMAListSB> m_DMAReadListSB;
        /// <summary>
        /// Active channel setup, replaced by the configuration passed to StartStreamer or
        /// StartStreamer_PDM. StartDataRead starts an LSADC thread only when GetAllChannelsSB on it
        /// is non-empty, and ConfigStreamerForC2Gen2 appends converted Gen2 channels to its lists.
        /// </summary>
        public LSADC_Configuration m_AdcChnConfig = null;
        /// <summary>
        /// Built in InitDataStreamService as the host AppDataFolder, then SignalFiles, then the
        /// test name. All signal and CC-line packet files of a run go here.
        /// </summary>
        private string m_SignalDirPath = "";
        private string m_CCLineFilePD = "";
        private string m_Testname = "";
        /// <summary>
        /// Target record length for the HSADC thread, replaced by StartHsadcRead. ReadHsadcData
        /// marks the stream empty once the data manager holds more samples than this.
        /// </summary>
        private double m_RecordLenToCapture = 5e+06;

        /// <summary>
        /// Sub-sampling ratio passed to the board and the data manager. StartDataRead multiplies
        /// the LSADC sample interval by ratio + 1, so the default 50 makes the stored interval 51
        /// times the board's tick interval.
        /// </summary>
        private int m_SubSampleRatio = 50;
        private bool m_EnableQD = false;
        private bool m_EnableHSADC = false;
        private bool m_EnablePortB = false;
        /// <summary>
        /// Returns the decoder's own list, not a copy, so Clear on the result (as the start and
        /// reset methods do) empties port A's decoded messages.
        /// </summary>
        public List<PDMessage> GetCCLineMsg { get { return m_objCClinestreamer_PortA.objpdDecode.m_MsgList; } }
        /// <summary>
        /// One-shot arm set just before each CC DMA buffer is routed. In Incough mode,
        /// AddRawDataToRespectiveDMA accepts a CC-line buffer only while it is set and then clears
        /// it.
        /// </summary>
        private bool m_CCLineAddData = false;
        /// <summary>
        /// Sum of the firmware sample counts divided by 2, used only for the progress percentage in
        /// ReadHsadcData. StartHsadcRead resets it to 0.
        /// </summary>
        private int m_HsadcSampleCount = 0;
        /// <summary>
        /// Created in StopStreamer with that call's interval. InteruptLasdcRead disposes it when it
        /// first fires, which ends the repeat firing that System.Timers.Timer does by default.
        /// </summary>
        private System.Timers.Timer m_SendLSADCStopTimer;
        public TestCable TestCable_P1 { get => m_testCable_P1; set => m_testCable_P1 = value; }
        public TestCable TestCable_P2 { get => m_testCable_P2; set => m_testCable_P2 = value; }
        /// <summary>
        /// QD channel settings kept in insertion order. GetQDDelataval returns the raw value of the
        /// first entry for a channel.
        /// </summary>
        private List<Qd_Channels_Config> QdConfigChannels = null;
        private List<LSADCDebugData> m_LSDCTimeStamps = new List<LSADCDebugData>();
        /// <summary>
        /// Worker thread references. Stop paths set them to null instead of joining, so a non-null
        /// reference means only that a thread was started and not yet released here.
        /// </summary>
        public Thread m_Qdthread = null;
        public Thread m_HSADCthread = null;
        public Thread m_LSADCthread = null;
        public Thread m_CClinethread = null;

        private uint LSADC_FPGA_FILTER_IND = 8;
        public uint LSADC_FPGA_QUATI_VOLT = 36;
        private uint LSADC_FPGA_QUATI_CURRENT = 15;

        /// <summary>
        /// A worker sets its own state to BUSY when it starts; only the stop paths set STOP.
        /// StartDataRead creates a new LSADC thread only when the reference is null or the state is
        /// STOP.
        /// </summary>
        public StreamerThreadState HSADCState = StreamerThreadState.NONE;
        public StreamerThreadState LSADCState = StreamerThreadState.NONE;
        public StreamerThreadState CCLineADCState = StreamerThreadState.NONE;
        public StreamerThreadState QDDataState = StreamerThreadState.NONE;
        /// <summary>
        /// The CC-line loop reads only while this is true and otherwise waits 100 ms. The loop sets
        /// it true again after every read, so reading pauses only when a caller sets it false
        /// between reads.
        /// </summary>
        public bool TriggerCClineMsgRead = true;

        public static bool enSniffer = true;
        #endregion
        #region PUBLIC
        /// <summary>
        /// Used to clear the CCLine messages in Port A.
        /// </summary>
        public void ClearCClineMessage_PortA()
        {
            // Clears port A's decoded messages in place. Other holders of the list returned by
            // GetCCLineMsg see it empty too.
            m_objCClinestreamer_PortA.objpdDecode.m_MsgList.Clear();
        }
        /// <summary>
        /// Used to clear the CCLine messages in Port B.
        /// </summary>
        public void ClearCClineMessage_PortB()
        {
            m_objCClinestreamer_PortB.objpdDecode.m_MsgList.Clear();
        }
        /// <summary>
        /// Getter for the CCLine message in Port B.
        /// </summary>
        public List<PDMessage> GetCCLineMsg_PortB { get { return m_objCClinestreamer_PortB.objpdDecode.m_MsgList; } }
        /// <summary>
        /// These getters return the decoder lists themselves. Changes made through them affect the
        /// decoder, and the port A AMS setter replaces the decoder's list outright.
        /// </summary>
        public List<PDMessage> GetAssertionMsgs { get { return m_objCClinestreamer_PortA.objpdDecode.m_AssertionMsgs; } }
        public List<PDMessage> GetAssertionMsgs_PortB { get { return m_objCClinestreamer_PortB.objpdDecode.m_AssertionMsgs; } }
        public List<AtomicMessageSequence> GetAMSList_PortA { get { return m_objCClinestreamer_PortA.objpdDecode.m_AMSSeqLst; } set => m_objCClinestreamer_PortA.objpdDecode.m_AMSSeqLst = value; }
        public List<AtomicMessageSequence> GetAMSList_PortB { get { return m_objCClinestreamer_PortB.objpdDecode.m_AMSSeqLst; } }
        public bool IsFunctionalVbus_ChSelection => m_IsFunctionalVbus_ChSelection;

        public void Set_PorA_SSLine_Selection(PortA_SSLine_Selection sel)
        {
            m_SSLineselection = sel;
        }
        /// <summary>
        /// Passing true replaces the shared instance with a new one that has fresh controllers and
        /// empty decoders. Code that still holds the old instance keeps using it.
        /// </summary>
        public static DataStreamService getDatastreamerServiceObj(bool isNewinstance)
        {
            if (m_dataStreamerService == null || isNewinstance)
                m_dataStreamerService = new DataStreamService();
            return m_dataStreamerService;
        }
        #endregion
        public bool enablePortB
        {
            get
            {
                return m_EnablePortB;
            }
        }
        #region Properties

        #endregion
        #region PUBLIC METHODS
        /// <summary>
        /// Builds the controller objects, both port decoders and empty channel and DMA lists, and
        /// sets every thread state to NONE. Starting a capture is left to the start methods.
        /// </summary>
        public DataStreamService()
        {
            if (m_SendDataToSniffer)
            {
                SnifferPipe = new SifferPort();
            }
            m_objTester = new PD_Controller();
            m_c2Gen2Tester = new PD_Controller_C2Gen2(m_objTester);
            m_objCClinestreamer_PortA = new CClineStreamerData((int)CommunicationPORT.Port_A_Comm);
            m_objCClinestreamer_PortB = new CClineStreamerData((int)CommunicationPORT.Port_B_Comm);
            m_AdcChnConfig = new LSADC_Configuration();
            m_DMAReadList = new List<DMAList>();
            m_DMAReadListSB = new List<DMAListSB>();

            HSADCState = StreamerThreadState.NONE;
            LSADCState = StreamerThreadState.NONE;
            CCLineADCState = StreamerThreadState.NONE;
            QDDataState = StreamerThreadState.NONE;
            TriggerCClineMsgRead = true;
            QdConfigChannels = new List<Qd_Channels_Config>();
            m_SSLineselection = PortA_SSLine_Selection.Select_PortA_DpCurrent_ForQCtest;
            m_IsFunctionalVbus_ChSelection = false;
            IsStop_CC_Read = false;
            IsStop_LSADC_Read = false;
        }
        public void UpdateVbusVoltageChannelSelection(bool bIsFunctional)
        {
            m_IsFunctionalVbus_ChSelection = bIsFunctional;
        }
        /// <summary>
        /// Registers Port_Channels with the LSADC and then sets the sub-sampling ratio of each of
        /// those channels to m_SubSampleRatio. It does nothing when FWAppObj.FWHost is null.
        /// InitDataStreamService calls it, so m_AdcChnConfig must already hold the new setup by
        /// then.
        /// </summary>
        public bool ConfigStreamer()
        {
            bool bstatus = false;

            try
            {
                if (FWAppObj.FWHost != null)
                {
                    int addIndex = 0;

                    m_objTester.SetChannelsforLsadc(m_AdcChnConfig.Port_Channels, SetOperation.Insert);

                    foreach (var adcchannels in m_AdcChnConfig.Port_Channels)
                    {
                        // The channel's enum value is the index Set_LSADC_Sampling_Rate expects.
                        addIndex = (int)adcchannels;
                        m_objTester.Set_LSADC_Sampling_Rate(addIndex, m_SubSampleRatio);
                    }
                }
            }
            catch (System.Exception e)
            {
                bstatus = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PD3_CTS_Factory-> ConfigStreamer()" + e?.ToString(), DebLogIdentifierHost.None);
            }
            return bstatus;
        }

        private static void WriteChannelListToDebugLogger(LSADC_Configuration adcconfigDummychnl)
        {
            string strChannelConfigmsg = "";
            int Adcchannel_index = 0;

            strChannelConfigmsg += $"Port A channel count : {adcconfigDummychnl.Port_Channels.Count}\n";
            for (int i = 0; i < adcconfigDummychnl.Port_Channels.Count; i++)
            {
                Adcchannel_index = (int)adcconfigDummychnl.Port_Channels[i];
                strChannelConfigmsg += $"{(LSADCChannel)Adcchannel_index} - {Adcchannel_index}\n";
            }
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, strChannelConfigmsg, DebLogIdentifierHost.None);
        }
        private static void WriteGen2ChannelListToDebugLogger(LSADC_Configuration adcconfigDummychnl)
        {
            string strChannelConfigmsg = "";
            int Adcchannel_index = 0;

            strChannelConfigmsg += $"ADC2 channels count : {adcconfigDummychnl.Gen2_ADC2_Channels.Count}\n";
            for (int i=0;i< adcconfigDummychnl.Gen2_ADC2_Channels.Count; i++)
            {
                Adcchannel_index = (int)adcconfigDummychnl.Gen2_ADC2_Channels[i];
                strChannelConfigmsg += $"{(C2Gen2_LSADC_Channel)Adcchannel_index} - {Adcchannel_index}\n";
            }
            strChannelConfigmsg += $"ADC0 channels count : {adcconfigDummychnl.Gen2_ADC0_Channels.Count}\n";
            for (int i = 0; i < adcconfigDummychnl.Gen2_ADC0_Channels.Count; i++)
            {
                Adcchannel_index = (int)adcconfigDummychnl.Gen2_ADC0_Channels[i];
                strChannelConfigmsg += $"{(C2Gen2_LSADC_Channel)Adcchannel_index} - {Adcchannel_index}\n";
            }
            strChannelConfigmsg += $"ADC1 channels count : {adcconfigDummychnl.Gen2_ADC1_Channels.Count}\n";
            for (int i = 0; i < adcconfigDummychnl.Gen2_ADC1_Channels.Count; i++)
            {
                Adcchannel_index = (int)adcconfigDummychnl.Gen2_ADC1_Channels[i];
                strChannelConfigmsg += $"{(C2Gen2_LSADC_Channel)Adcchannel_index} - {Adcchannel_index}\n";
            }

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, strChannelConfigmsg, DebLogIdentifierHost.None);
        }
        /// <summary>
        /// Prepares one capture run. It clears the packet count and all stop and empty flags, which
        /// re-arms the worker loops and StopStreamer's guard. It then replaces the waveform
        /// dictionaries, rebuilds the signal folder, points both decoders at their packet files,
        /// optionally disables the board DMA, resets the data manager and applies the LSADC channel
        /// setup. Any exception is logged and the rest of the steps are skipped.
        /// </summary>
        private void InitDataStreamService(bool notPDMMoi = true)
        {
            try
            {
                m_CClinePktCount = 0;
                m_StopHSADCStreamer = false;
                m_StopStreamer = false;
                m_IsLSADCStreamEmpty = false;
                m_IsHSADCStreamEmpty = false;
                dictBrivatraWmfQDSignalData = new Dictionary<int, BRIVATRAWfm>();
                dictBrivatraWmfSignalData = new Dictionary<int, BRIVATRAWfm>();

                m_LSDCTimeStamps = new List<LSADCDebugData>();

                string date = DateTime.Now.ToString();
                date = date.Replace("/", "_");
                date = date.Replace(":", "_");
                date = date.Replace(" ", "_");
                // The verbatim segment "SignalFiles\\\\" puts two backslashes into the path. With
                // test name PD_Test the folder becomes AppDataFolder + SignalFiles\\PD_Test\. The
                // start methods have already turned spaces in the name into underscores.
                m_SignalDirPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles\\\\" + m_Testname +"\\";
                FWAppObj.FWHost.RTDataManager.m_StrSignalPlotFolderLoc = m_SignalDirPath;
                
                // Deletion removes the folder itself, so it has to come before CreateDirectory
                // below. Otherwise the packet files would have no folder to go into.
                if(IsNoiseGroup_DRP_DutExecuted)
                DeleteFilesifExisted(m_SignalDirPath);

                // Port A writes CCLinePkts.gbin and port B writes CCLinePkts_PortB.gbin in the
                // same folder.
                m_CCLineFilePD = m_SignalDirPath + "CCLinePkts.gbin";
                string portBData = m_SignalDirPath + "CCLinePkts_PortB.gbin";
                Directory.CreateDirectory(m_SignalDirPath);

                m_objCClinestreamer_PortA.m_strCClineFilenamePD = m_CCLineFilePD;
                m_objCClinestreamer_PortB.m_strCClineFilenamePD = portBData;

                // StartStreamer passes true, so LSADC and CC DMA are disabled before
                // reconfiguring. StartStreamer_PDM passes false and leaves the board DMA state as
                // it is.
                if (notPDMMoi)
                ResetBoard();

                FWAppObj.FWHost.ApplicationType = AppType.IRP;
                FWAppObj.FWHost.RTDataManager.ResetDataManager();

                // ApplicationType is set to IRP just above, so this branch runs on every call.
                if(FWAppObj.FWHost.ApplicationType == AppType.IRP)
                {
                    ConfigStreamer();
                    // The cast values passed to LSADC_Basic_Config follow the run phase in this
                    // class: 2 here during setup, 1 in StartStreamer after DMA is enabled, and 0
                    // in StopStreamer.
                    m_objTester.LSADC_Basic_Config((OperationController)2);
                }

                if (logData)
                {
                    m_ADC_Raw_DataFile = new StreamWriter("C:\\LabData\\AppData\\ADC_RAW_DATA.csv");
                    m_ADC0_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_VBUS_CURRENT.csv");
                    m_ADC1_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_CC2_CURRENT.csv");
                    m_ADC2_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_CC1_CURRENT.csv");
                    m_ADC3_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_VBUS_VOLTAGE.csv");
                    m_ADC4_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_CC2_VOLTAGE.csv");
                    m_ADC5_DataFile = new StreamWriter("C:\\LabData\\AppData\\PORTA_CC1_VOLTAGE.csv");
                    m_ADC6_DataFile = new StreamWriter("C:\\LabData\\AppData\\ADC6.csv");
                    m_ADC7_DataFile = new StreamWriter("C:\\LabData\\AppData\\CH7_Timestamp.csv");
                }
                HelperC2Lib.LogDMA_DebugData("", null, false);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                        "DataStreamService : InitDataStreamService() -> ", ex
                        );
            }
        }
        /// <summary>
        /// This method returns FW messages,which needs to be sent for resetting the board based on PDMoi.
        /// </summary>
        /// <returns></returns>
        public FwMsgGrp ResetBoard_PDM()
        {
            FwMsgGrp listfw = new FwMsgGrp();
            try
            {
                FwMsgCfg fwCfg = null;
                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                if (m_EnablePortB)
                {
                    m_c2Gen2Tester.ConfigCClinePktStreaming_TimeStartStop(false, (int)CommunicationPORT.Port_B_Comm);
                    fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                    listfw.msgList.Add(fwCfg);
                }
                fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.ConfigCClinePktStreaming_TimeStartStop(false, (int)CommunicationPORT.Port_A_Comm);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                // Port A is stopped on every call, whether or not port B is enabled.
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                if (m_EnablePortB)
                {
                    m_c2Gen2Tester.ConfigCClinePktStreamMsg_StartStop(false, (int)CommunicationPORT.Port_B_Comm);
                    fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                    listfw.msgList.Add(fwCfg);
                }
                fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.ConfigCClinePktStreamMsg_StartStop(false, (int)CommunicationPORT.Port_A_Comm);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_objTester.EnableLSADCs(true, false, false, false);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.CClinePktStreaming_TimerReset();
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                // The four DMA buffers are reset in order: CC-line port A, CC-line port B, LSADC
                // ports A and B, then HSADC with LSADC QD.
                m_c2Gen2Tester.ResetDMAData(DMAList.DMA0_CCLinePortA);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.ResetDMAData(DMAList.DMA1_CCLinePortB);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.ResetDMAData(DMAList.DMA2_LSADC_Port_A_B);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                fwCfg = new FwMsgCfg(false, false, SOP_TYPE.UnKnown, true);
                m_c2Gen2Tester.ResetDMAData(DMAList.DMA3_HSADC_AND_LSADC_QD);
                fwCfg.MsgHdrPld.AddRange(m_objTester.m_databuffer_PDC);
                listfw.msgList.Add(fwCfg); fwCfg = null;

                m_CClinePktCount = 0;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ResetBoard_PDM -->>" + e?.ToString(), DebLogIdentifierHost.None);
            }
            return listfw;
        }
        /// <summary>
        /// Disables LSADC DMA first. It then disables CC DMA with the setting that matches the
        /// sniffer mode: Port_A_Configuration for Incough, and the DP_DM setting for NewSnifferDP
        /// or the G3_Sniffer protocol. In any other mode CC DMA is left as it is. Finally it waits
        /// 100 ms and clears the packet count.
        /// </summary>
        public void ResetBoard()
        {            
            m_objTester.Streaming_Start_Stop(DMAType.LSADC_DMA, DMAController.Disable);

            if(FWAppObj.FWHost.SnifferMode == SnifferState.Incough)
            m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Disable, TransactionInfo.Port_A_Configuration);
            else if(FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP || FWAppObj.FWHost.ProtocolName == ProtocolName.G3_Sniffer)
            m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Disable, TransactionInfo.Port_A_Configuration_DP_DM);

            Thread.Sleep(100);
            m_CClinePktCount = 0;
        }
        /// <summary>
        /// When true (the default), StopStreamer and DPStopStreamer call AttachDetach(2) before
        /// stopping, unless the caller passes IOPHandle true.
        /// </summary>
        public bool isDetachreq = true;
        /// <summary>
        /// This method is used to configure the DMA Buffer register with the respective bufferlist
        /// You need to configure this before you call Start Data Read
        /// </summary>
        /// <param name="dmaList">List of DMA to configure</param>
        public void ConfigureDMABufferRegister(List<DMAList> dmaList)
        {
            // The list is replaced, not appended to, so only the buffers passed in the latest call
            // are kept.
            m_DMAReadList.Clear();
            m_DMAReadList.AddRange(dmaList);
        }
        /// <summary>
        /// This method is used to configure the DMA Buffer register with the respective bufferlist
        /// You need to configure this before you call Start Data Read
        /// </summary>
        /// <param name="dmaList">List of DMA to configure</param>
        public void ConfigureDMABufferRegisterSB(List<DMAListSB> dmaList)
        {
            m_DMAReadListSB.Clear();
            m_DMAReadListSB.AddRange(dmaList);
        }

        /// <summary>
        /// When true, each QD and LSADC DMA read is written to the debug log as comma-separated
        /// two-digit hex bytes, up to 1024 bytes for LSADC.
        /// </summary>
        public static bool m_LogRawDmaData = false;
        public static bool m_LogRawDmaData_HSADC = false;

        private void ConfigureFile()
        {
            try
            {
                int adccnl_count = m_AdcChnConfig.GetAllChannelsSB().Count;
                m_LSADCSampleRate = (m_objTester.GetADCSampleRate_FPGA() / adccnl_count);
                FWAppObj.FWHost.RTDataManager.LSADCSampleRate = m_LSADCSampleRate;
                string fileName;
                BRIVATRAWfm grlwfm;
                string TestnameMod = m_Testname;

                if (TestnameMod.Length > 25)
                    TestnameMod = TestnameMod.Substring(0, 25);

                int permissinChNo = 0;
                for (int count = 0; count < adccnl_count; count++)
                {
                    permissinChNo = (int)m_AdcChnConfig.GetAllChannelsSB()[count];
                    foreach (DMAListSB list in m_DMAReadListSB)
                    {
                        fileName = "";
                        double Multiplicationfactor = 0;
                        bool IsCurrentCh = IsCurrentmultiplicationFactorSB((byte)permissinChNo, out Multiplicationfactor);
                        if (list == DMAListSB.DMA2_HSADC)
                        {
                            fileName = m_AdcChnConfig.GetAllChannelsSB()[count].ToString() + "_" + permissinChNo.ToString() + ".qd.gwfm";
                        }
                        else
                        {
                            fileName = m_AdcChnConfig.GetAllChannelsSB()[count].ToString() + "_" + permissinChNo.ToString() + ".gwfm";
                        }
                        grlwfm = new BRIVATRAWfm(m_SignalDirPath + fileName, true, BRIVATRAWfmType.GRLWFMSpectra);
                        grlwfm.SetStreamProperties(-1, m_LSADCSampleRate, m_SubSampleRatio, 0, 12, 0, Multiplicationfactor, IsCurrentCh, false, permissinChNo);
                        if ((int)list == 0 || list == DMAListSB.DMA3_RESERVED)
                        {
                            dictBrivatraWmfSignalData.Add(permissinChNo, grlwfm);
                        }
                        else
                        {
                            grlwfm = new BRIVATRAWfm(m_SignalDirPath + fileName, true, BRIVATRAWfmType.GRLWFMU16);
                            dictBrivatraWmfQDSignalData.Add(permissinChNo, grlwfm);
                        }
                    }
                }

                if (m_EnableHSADC)
                {
                    fileName = TestnameMod + "_CCLine_CH_HSADC.gwfm";
                    grlwfm = new BRIVATRAWfm(m_SignalDirPath + fileName, true, BRIVATRAWfmType.GRLWFMSpectra);
                    grlwfm.SetStreamProperties(-1, m_LSADCSampleRate, m_SubSampleRatio, 0, 12, 0, 0, false, false, 40);
                    dictBrivatraWmfSignalData.Add(40, grlwfm);
                }

                FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData = dictBrivatraWmfSignalData;

                if (m_EnableQD)
                    FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfQDSignalData = dictBrivatraWmfQDSignalData;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Read service : ConfigureFile() -> ", e);
            }
        }
        /// <summary>
        /// Adds the partner current channels for each port whose cable is in range, builds a
        /// configuration from the list, and resets both packet counters and the shared plot index
        /// before delegating to the configuration overload. The caller's list is changed in place.
        /// </summary>
        public void StartStreamer(string testname, List<LSADC_Channel> ADCChnlList, int SubSamplingRatio, bool EnableQD, bool EnableHsadc, bool EnablePortB, bool enCabIRDrop_PortA = false, bool bEnableLSADC = true, bool bEnableCCLine = true)
        {
            try
            {
                if (m_testCable_P1 >= 0 && m_testCable_P1 <= TestCable.C2DP14_NA)
                    AddCurrentChannels(ADCChnlList, true);
                if (m_testCable_P2 >= 0 && m_testCable_P2 <= TestCable.C2DP14_NA)
                    AddCurrentChannels(ADCChnlList, false);
                LSADC_Configuration AdcConfig = new LSADC_Configuration();
                AdcConfig.AddChannelConfiguration(ADCChnlList);
                m_objCClinestreamer_PortA.objpdDecode.m_TotalPacketCount = 0;
                m_objCClinestreamer_PortB.objpdDecode.m_TotalPacketCount = 0;
                PDmessageDecodeEngine.m_plotind = 0;
                StartStreamer(testname, AdcConfig, SubSamplingRatio, EnableQD, EnableHsadc, EnablePortB, enCabIRDrop_PortA);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Read service : StartStreamer() -> ", e);
            }
        }
        /// <summary>
        /// Unlike the list overload, this adds no partner channels and resets only port A's packet
        /// counter before delegating.
        /// </summary>
        public void StartStreamerSB(string testname, List<LSADCChannel> ADCChnlList, int SubSamplingRatio, bool EnableQD, bool EnableHsadc, bool EnablePortB, bool enCabIRDrop_PortA = false, bool bEnableLSADC = true, bool bEnableCCLine = true)
        {
            try
            {
                LSADC_Configuration AdcConfig = new LSADC_Configuration();
                AdcConfig.AddChannelConfigurationSB(ADCChnlList);
                m_objCClinestreamer_PortA.objpdDecode.m_TotalPacketCount = 0;
                PDmessageDecodeEngine.m_plotind = 0;
                StartStreamer(testname, AdcConfig, SubSamplingRatio, EnableQD, EnableHsadc, EnablePortB, enCabIRDrop_PortA);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $" Read service : {System.Reflection.MethodInfo.GetCurrentMethod().Name}  -> {e} ");
            }
        }
        /// <summary>
        /// Adds a partner channel for each trigger channel in the list, skipping any partner that
        /// is already there, so duplicates are never added. Both ports share the first two rules;
        /// port B uses its own enum members for the last two. For example, a port A list holding
        /// only CH_5_VCONN1_CURR gains CH_2_VBUS_CURR. StartStreamer calls this once per port on
        /// the same list, so both ports' pairs can end up in it.
        /// </summary>
        private static void AddCurrentChannels(List<LSADC_Channel> ADCChnlList, bool bIsPortA)
        {
            LSADC_Channel chVbusCurr_cc1cc2 = LSADC_Channel.CH_5_VCONN1_CURR;
            LSADC_Channel chVbusCurr_cc = LSADC_Channel.CH_4_VCONN2_CURR;
            LSADC_Channel chVbus = LSADC_Channel.CH_2_VBUS_CURR;
            LSADC_Channel chVbusV_cc1cc2 = LSADC_Channel.CH_1_CC2_OR_SBU1_RAW;

            if (!bIsPortA)
            {//For PortB added configuration to read Cc1Cc2,VCONN and GND
                chVbusCurr_cc1cc2 = LSADC_Channel.CH_14_PORTB_VCONN1_CURR;
                chVbusCurr_cc = LSADC_Channel.CH_13_PORTB_VCONN2_CURR;
                chVbus = LSADC_Channel.CH_11_VBUS_CURR;
                chVbusV_cc1cc2 = LSADC_Channel.CH_10_PORTB_CC2_R;
            }

            if (ADCChnlList.Contains((LSADC_Channel)3) || ADCChnlList.Contains(LSADC_Channel.CH_18_VBUS_IRC))
            {
                if (!ADCChnlList.Contains((LSADC_Channel)0))
                    ADCChnlList.Add((LSADC_Channel)0);
            }

            if (ADCChnlList.Contains(LSADC_Channel.CH_12))
            {
                if (!ADCChnlList.Contains((LSADC_Channel)9))
                    ADCChnlList.Add((LSADC_Channel)9);
            }

            if (ADCChnlList.Contains(chVbusCurr_cc1cc2))
            {
                if (!ADCChnlList.Contains(chVbus))
                    ADCChnlList.Add(chVbus);
            }

            if (ADCChnlList.Contains(chVbusCurr_cc))
            {
                if (!ADCChnlList.Contains(chVbusV_cc1cc2))
                    ADCChnlList.Add(chVbusV_cc1cc2);
            }
        }
        private static void AddCurrentChannelsSB(List<LSADCChannel> ADCChnlList, bool bIsPortA = false)
        {
            LSADCChannel chVbus = LSADCChannel.Channel_3;
            LSADCChannel chVbusCurr_cc = LSADCChannel.Channel_4_VCONN2_CURR;
            LSADCChannel chCurrent_6 = (LSADCChannel)6;
            LSADCChannel chCurrent_7 = (LSADCChannel)7;

            if (ADCChnlList.Contains(LSADCChannel.Channel_5))
            {
                if (!ADCChnlList.Contains(LSADCChannel.Channel_0_CC2_OR_SBU1_RAW))
                    ADCChnlList.Add(LSADCChannel.Channel_0_CC2_OR_SBU1_RAW);
            }

            if (ADCChnlList.Contains(chVbus))
            {
                if (!ADCChnlList.Contains(chCurrent_6))
                    ADCChnlList.Add(chCurrent_6);
            }

            if (ADCChnlList.Contains(chVbusCurr_cc))
            {
                if (!ADCChnlList.Contains(chCurrent_7))
                    ADCChnlList.Add(chCurrent_7);
            }
        }

        /// <summary>
        /// Restarts CC-line capture in the DP sniffer modes without touching m_AdcChnConfig, so
        /// StartDataRead starts an LSADC thread only if the previous channel setup is non-empty. CC
        /// DMA is disabled, the method waits 100 ms, and CC DMA is enabled again with the DP_DM
        /// setting for NewSnifferDP or the G3_Sniffer protocol, before the threads are started.
        /// </summary>
        public void DPStartStreamer()
        {
            m_objTester.InitBRIVATRAEthernetlink();

            WritePacketDatatoFile.Resetpreviousdata();
            TriggerCClineMsgRead = true;
            // Clearing the stop request here re-arms the worker loops and lets StopStreamer and
            // DPStopStreamer run again. This path does not go through InitDataStreamService.
            m_StopStreamer = false;
            m_DMAReadListSB.Clear();
            m_objCClinestreamer_PortA.ResetMessageDetails();
            m_objCClinestreamer_PortA.ResetRawData();
            GetCCLineMsg.Clear();
            GetAssertionMsgs.Clear();

            if(FWAppObj.FWHost.SnifferMode== SnifferState.NewSnifferDP || FWAppObj.FWHost.ProtocolName == ProtocolName.G3_Sniffer)
            m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Disable, (TxnType)0);            

            Thread.Sleep(100);
            m_CClinePktCount = 0;

            if (FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP)
                 m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Enable, TransactionInfo.Port_A_Configuration_DP_DM);
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.G3_Sniffer)
                 m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Enable, TransactionInfo.Port_A_Configuration_DP_DM);

            StartDataRead();
        }

        /// <summary>
        /// Full start sequence. It records the options, resets port A's decoder, and stores the
        /// channel setup before InitDataStreamService, because ConfigStreamer inside it reads
        /// Port_Channels. It then enables LSADC DMA (which ResetBoard inside the init has just
        /// disabled), applies LSADC setting 1, enables CC DMA for the Incough or NewSnifferDP mode,
        /// and starts the threads. A null testname throws at Replace and is logged, so the run does
        /// not start.
        /// </summary>
        public void StartStreamer(string testname, LSADC_Configuration ADCChnlList, int SubSamplingRatio, bool EnableQD, bool EnableHsadc, bool EnablePortB, bool EnableTesterCableIRDrop_PortA = false)
        {
            try
            {
                m_objTester.InitBRIVATRAEthernetlink();
                WritePacketDatatoFile.Resetpreviousdata();
                m_EnablePortB = EnablePortB;
                TriggerCClineMsgRead = true;
                m_EnableHSADC = EnableHsadc;
                m_EnableQD = EnableQD;
                m_DMAReadListSB.Clear();
                m_SubSampleRatio = SubSamplingRatio;
                FWAppObj.FWHost.RTDataManager.SubSamplingRatioHSADC = m_SubSampleRatio;
                m_Testname = testname.Replace(" ", "_");
                m_objCClinestreamer_PortA.ResetMessageDetails();
                m_objCClinestreamer_PortA.ResetRawData();
                GetCCLineMsg.Clear();
                GetAssertionMsgs.Clear();
                m_AdcChnConfig = ADCChnlList;
                // The SB list is cleared above and then holds only the LSADC buffer for this run.
                m_DMAReadListSB.Add(DMAListSB.DMA1_LSADC);
                InitDataStreamService(true);
                m_objTester.Streaming_Start_Stop(DMAType.LSADC_DMA, DMAController.Enable);

                m_objTester.LSADC_Basic_Config((OperationController)1);

                if (FWAppObj.FWHost.SnifferMode == SnifferState.Incough)
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Enable, TransactionInfo.Port_A_Configuration);
                else if(FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP)
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Enable, TransactionInfo.Port_A_Configuration_DP_DM);

                StartDataRead();
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $" Read service : {System.Reflection.MethodInfo.GetCurrentMethod().Name}  -> {e} ");
            }
        }
        /// <summary>
        /// Start path used with PDM. It applies cable drop compensation per port, builds
        /// m_DMAReadList (LSADC always, QD buffer only when EnableQD), and calls
        /// InitDataStreamService without a board reset. Unlike StartStreamer, it does not enable
        /// LSADC or CC DMA itself.
        /// </summary>
        public void StartStreamer_PDM(string testname, LSADC_Configuration ADCChnlList, int SubSamplingRatio, bool EnableQD, bool EnableHsadc, bool EnablePortB, bool EnableTesterCableIRDrop_PortA = false)
        {
            try
            {

                WritePacketDatatoFile.Resetpreviousdata();

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Tester cable drop compensation : " + EnableTesterCableIRDrop_PortA.ToString());                
                
                bool bEnablePortA_CableDrop = false;
                bool bEnablePortB_CableDrop = false;
                // The name is compared before spaces are replaced, so only the exact text "IR Drop
                // Calibration" turns compensation off for both ports. In that case both flags stay
                // false.
                if (!testname.Equals("IR Drop Calibration"))
                {
                    if (m_testCable_P1 >= 0 && m_testCable_P1 <= TestCable.C2DP14_NA)
                        bEnablePortA_CableDrop = true;

                    if (m_testCable_P2 >= 0 && m_testCable_P2 <= TestCable.C2DP14_NA)
                        bEnablePortB_CableDrop = true;
                }

                // Port A is always configured, with enable false when its cable is out of range.
                // Port B is configured only when EnablePortB is set.
                m_objTester.CableIrDropConfiguration(bEnablePortA_CableDrop, ADCChnlList, IrDropCableTypes.Post_IrDrop_Normal, m_testCable_P1,ControllerPort.PortA);

                if (EnablePortB)
                {
                    m_objTester.CableIrDropConfiguration(bEnablePortB_CableDrop, ADCChnlList, IrDropCableTypes.Post_IrDrop_Normal, m_testCable_P2, ControllerPort.PortB);
                }

                m_EnablePortB = EnablePortB;
                TriggerCClineMsgRead = true;
                m_EnableHSADC = EnableHsadc;
                m_EnableQD = EnableQD;
                m_DMAReadList.Clear();
                m_SubSampleRatio = SubSamplingRatio;
                FWAppObj.FWHost.RTDataManager.SubSamplingRatioHSADC = m_SubSampleRatio;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,"DataStreamerSertvice -->>StartStreamer()-->> SubSampleRatio -->>" + m_SubSampleRatio.ToString());
                m_Testname = testname.Replace(" ", "_");
                m_objCClinestreamer_PortA.ResetMessageDetails();
                m_objCClinestreamer_PortA.ResetRawData();
                GetCCLineMsg.Clear();
                GetAssertionMsgs.Clear();
                m_AdcChnConfig = ADCChnlList;
                
                m_DMAReadList.Add(DMAList.DMA2_LSADC_Port_A_B);
                if (EnableQD)
                    m_DMAReadList.Add(DMAList.DMA3_HSADC_AND_LSADC_QD);
                InitDataStreamService(false);

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,"C2Lib: StartStreamer(): " + HelperC2Lib.GetTime_CPU());
                StartDataRead();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                        "StartStreamer_PDM -->>" + ex?.ToString()
                        );
            }
        }
        ///
        /// <summary>
        /// This method is used to start the streaming data from BK_Board
        /// </summary>
        public void StartDataRead()
        {
            try
            {
                IsstreamerStopEnabled = false;
                m_ADCDataReadingStopped = false;
                m_CClineDataReadStopped = false;

                if (m_AdcChnConfig.GetAllChannelsSB().Count > 0)
                {
                    // The interval stored in the data manager is the board's LSADC interval times
                    // (ratio + 1). For example, 20 ticks with ratio 50 gives 1020 ticks per stored
                    // sample.
                    long LsadcSampleRate = m_objTester.GetLsadcSampleIntervalTicks();
                    FWAppObj.FWHost.RTDataManager.SetSampleIntervalTicks(LsadcSampleRate * (m_SubSampleRatio + 1));
                }


                if (m_AdcChnConfig.GetAllChannelsSB().Count <= 0)
                {
                    m_ADCDataReadingStopped = true;
                }
                else
                {
                    SafeAbortAllThreads();

                    IsstreamerStopEnabled = false;

                    if (m_LSADCthread == null || LSADCState == StreamerThreadState.STOP)
                    {
                        m_LSADCthread = new Thread(WorkerThreadLSADC);
                        if (!m_LSADCthread.IsAlive)
                            m_LSADCthread.Start();
                    }
                }

                if (m_CClinethread == null )
                {
                    m_CClinethread = new Thread(WorkerThreadCCline);
                    m_CClinethread.Start();
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Read service : {System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {ex}");
            }
        }

        /// <summary>
        /// A background thread is started to read the HSADC data. 
        /// </summary>
        /// <param name="RecordLenToCapture">Number of hsadc samples to read</param>
        public void StartHsadcRead(double RecordLenToCapture = 10000000)
        {
            m_StopHSADCStreamer = false;
            m_HSADCDataReadingStopped = false;
            m_IsHSADCStreamEmpty = false;
            m_RecordLenToCapture = RecordLenToCapture;
            m_DMACount_HS = 0;
            m_HsadcSampleCount = 0;
            
            m_HSADCthread = new Thread(WorkerThreadHSADC);
            m_HSADCthread.Start();
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "HSADC read started");
        }
        /// <summary>
        /// Stop the HSADC Read thread , HSADC read thread will be aborted after RecordLenToCapture reached
        /// </summary>
        /// <param name="writeDatatofile"></param>
        /// <param name="fileName"></param>
        /// <param name="chToSave"></param>
        public void StopHsadcRead(bool writeDatatofile, string fileName = "", LSADC_Channel chToSave = LSADC_Channel.CH_26_CCLine_CH)
        {
            if (fileName != "")
            {
                fileName = fileName.Replace(" ", "_") + "_CCLine_CH_HSADC.gwfm";
                BRIVATRAWfm grlwfm = new BRIVATRAWfm(m_SignalDirPath + fileName, true, BRIVATRAWfmType.GRLWFMSpectra);
                grlwfm.SetStreamProperties(-1, m_LSADCSampleRate, m_SubSampleRatio, 0, 12, 0, 0, false, false, 40);
                if (dictBrivatraWmfSignalData.ContainsKey(40))
                    dictBrivatraWmfSignalData[40] = grlwfm;
                else
                    dictBrivatraWmfSignalData.Add(40, grlwfm);
                if (FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData.ContainsKey(40))
                    FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData[40] = grlwfm;
                else
                    FWAppObj.FWHost.RTDataManager.m_DictBrivatraWmfSignalData.Add(40, grlwfm);
            }

            StopHSADCThread();

            if (writeDatatofile)
            {
                FWAppObj.FWHost.RTDataManager.TransferDataToFile(fileName, LSADC_Channel.CH_26_CCLine_CH);
            }
        }
        /// <summary>
        /// Sets the stop request and polls the finished flag every 500 ms. After the 51st poll
        /// (about 25.5 s) it also marks the stream empty so the worker loop can end. After 71 polls
        /// (about 35.5 s) it gives up. It then calls Thread.Abort on the thread whether or not it
        /// finished, releases the reference and marks the state STOP.
        /// </summary>
        public void StopHSADCThread()
        {
            try
            {
                m_StopHSADCStreamer = true;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "HSADC stop started");
                int rdErrorChkCount = 0;

                while (!m_HSADCDataReadingStopped)
                {
                    if (rdErrorChkCount > 70)
                    {
                        break;
                    }
                    WaitFor(500);
                    rdErrorChkCount++;
                    if (rdErrorChkCount > 50)
                    {
                        m_IsHSADCStreamEmpty = true;
                    }
                }

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"HSADC read thread aborted, Stop HSADC {m_StopHSADCStreamer} , Read stopped flag {m_HSADCDataReadingStopped} and st empty {m_IsHSADCStreamEmpty}");
                if (m_HSADCthread != null)
                {
                    m_HSADCthread.Abort();
                    m_HSADCthread = null;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_HSADCthread thread Aborted()");
                    HSADCState = StreamerThreadState.STOP;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DataStreamService : StopHSADCThread() -> ", e);
            }
        }

        /// <summary>
        /// Stops DP sniffer capture. It returns at once if a stop is already in effect, detaches
        /// when allowed, sets the stop request, resets CC DMA with the SBU setting for NewSnifferDP
        /// or the G3_Sniffer protocol, and resets the DP sniffer. It then waits without a time
        /// limit for the CC-line thread's finished flag before releasing the reference. The LSADC
        /// thread is not waited for here.
        /// </summary>
        public void DPStopStreamer(bool IOPHandle = false)
        {
            try
            {
                if (m_StopStreamer)
                    return;

                if (!IOPHandle)
                {
                    if (isDetachreq)
                        m_objTester.AttachDetach(2);
                }
                
                m_StopStreamer = true;

                if (FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP)
                {
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Reset, TransactionInfo.Port_A_Configuration_SBU);
                }
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.G3_Sniffer)
                {
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Reset, TransactionInfo.Port_A_Configuration_SBU);
                }

                m_objTester.DPSnifferControl(OperationController.reset);
                while (!m_CClineDataReadStopped)
                {
                    Thread.Sleep(100);
                }
   
                if (m_CClinethread != null)
                {
                    m_CClinethread = null;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_CClinethread: thread Aborted()");
                    CCLineADCState = StreamerThreadState.STOP;
                }


                if (logData)
                {
                    m_objCClinestreamer_PortA.LogPDMessageIntoFile();
                    if (m_EnablePortB)
                        m_objCClinestreamer_PortB.LogPDMessageIntoFile();

                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DataStreamService : DPStopStreamer() -> ", e);
            }
        }
        /// <summary>
        /// This method stops the entire streaming
        /// </summary>
        public void StopStreamer(int lsadcStopInterupt = 1000, bool IOPHandle = false)
        {
            try
            {
                if (m_StopStreamer)
                    return;

                m_objTester.m_ChannleConfigCount = 0;
                if (!IOPHandle)
                {
                    if (isDetachreq)
                        m_objTester.AttachDetach(2);
                }
                m_StopStreamer = true;
                m_objTester.SetChannelsforLsadc(m_AdcChnConfig.Port_Channels, SetOperation.Reset);
                m_objTester.Streaming_Start_Stop(DMAType.LSADC_DMA, DMAController.Reset);
                m_objTester.LSADC_Basic_Config((OperationController)0);
                if (FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP)
                {
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Reset, TransactionInfo.Port_A_Configuration_SBU);
                    m_objTester.DPSnifferControl(OperationController.reset);
                }
                else if (FWAppObj.FWHost.SnifferMode == SnifferState.Incough)
                {
                    m_objTester.Configure_CC_DMA_SBU(DMAType.CC_DMA, DMAController.Reset, (TxnType)3);
                }

                // The wait below cannot end on the LSADC side until the stream is marked empty,
                // and ReadLsadcData sleeps 9 s per batch once stopped. This timer forces the empty
                // mark after the interval. InteruptLasdcRead sets both finished flags itself after
                // at most about one minute, so with the default interval the wait is bounded at
                // roughly 1 min 1 s.
                m_SendLSADCStopTimer = new System.Timers.Timer();
                m_SendLSADCStopTimer.Interval = lsadcStopInterupt;
                m_SendLSADCStopTimer.Elapsed += InteruptLasdcRead;
                m_SendLSADCStopTimer.Start();
                while (!m_CClineDataReadStopped || !m_ADCDataReadingStopped)
                {
                    Thread.Sleep(100);
                }
                m_SendLSADCStopTimer.Dispose();

                IsstreamerStopEnabled = true;

                if (m_LSADCthread != null)
                {
                    m_LSADCthread = null;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_LSADCthread: thread Aborted()");
                    LSADCState = StreamerThreadState.STOP;
                }

                if (m_CClinethread != null)
                {
                    m_CClinethread = null;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_CClinethread: thread Aborted()");
                    CCLineADCState = StreamerThreadState.STOP;
                }

                if (m_Qdthread != null)
                {
                    m_Qdthread = null;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_Qdthread: thread Aborted()");
                    QDDataState = StreamerThreadState.STOP;
                }

                if (logData)
                {
                    m_objCClinestreamer_PortA.LogPDMessageIntoFile();
                    if (m_EnablePortB)
                        m_objCClinestreamer_PortB.LogPDMessageIntoFile();

                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DataStreamService : StopStreamer() -> ", e);
            }
            // These two steps run only when the try block did not return early, so a repeated
            // StopStreamer call does not write the raw CC-line bytes a second time.
            IsstreamerStopEnabled = false;
            WriteDataIntoFile(LSADCChannel.Channel_14);
        }
        /// <summary>
        /// Forces any previous CC-line and LSADC threads to end before new ones start. It saves the
        /// stop and empty flags, sets both true so the loops exit, and joins those two threads with
        /// no timeout. It drops the HSADC and QD references without joining them. Finally it
        /// restores the saved flags and clears the finished flags for the next run. A thread that
        /// ended normally still has state BUSY, so it is joined too, and that join returns at once.
        /// </summary>
        public void SafeAbortAllThreads()
        {
            bool stopStreamer = m_StopStreamer, isLSADCStreamEmpty = m_IsLSADCStreamEmpty;
            try
            {
                IsstreamerStopEnabled = true;
                m_StopStreamer = m_IsLSADCStreamEmpty = true;

                if (m_CClinethread != null)
                {
                    if (m_CClinethread.IsAlive || CCLineADCState == StreamerThreadState.BUSY)
                    {
                        m_CClinethread.Join();
                        m_CClinethread = null;
                    }
                }

                if (m_LSADCthread != null)
                {
                    if (m_LSADCthread.IsAlive || LSADCState == StreamerThreadState.BUSY)
                    {
                        m_LSADCthread.Join();
                        m_LSADCthread = null;
                    }
                }

                if (m_HSADCthread != null)
                {
                    if (m_HSADCthread.IsAlive || HSADCState == StreamerThreadState.BUSY)
                    {
                        m_HSADCthread = null;
                    }
                }

                if (m_Qdthread != null)
                {
                    if (m_Qdthread.IsAlive || QDDataState == StreamerThreadState.BUSY)
                    {
                        m_Qdthread = null;
                    }
                }
            }

            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"DataStreamServive : {System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {e}");
            }

            m_StopStreamer = stopStreamer; m_IsLSADCStreamEmpty = isLSADCStreamEmpty;
            m_ADCDataReadingStopped = m_CClineDataReadStopped = false;
            IsstreamerStopEnabled = false;
        }
        /// <summary>
        /// Only Channel_14 triggers a write: port A's raw CC-line bytes, plus port B's when port B
        /// is enabled. Any other channel does nothing.
        /// </summary>
        private void WriteDataIntoFile(LSADCChannel chToSave = LSADCChannel.Channel_14)
        {
            try
            {
                if (chToSave == LSADCChannel.Channel_14)
                {
                    m_objCClinestreamer_PortA.WriteRawBytesToFile();
                    if (m_EnablePortB)
                        m_objCClinestreamer_PortB.WriteRawBytesToFile();
                }

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DataStreamService : StopStreamer() -> ", e);
            }
        }
       
        /// <summary>
        /// Timer handler and fallback for StopStreamer, running on a thread pool thread. It
        /// disposes the timer, marks both LSADC and HSADC streams empty, then waits up to one
        /// minute, polling every 100 ms, for each running thread to report finished. A stream whose
        /// thread reference is null is not waited for. It then releases every thread reference, and
        /// after 100 ms it sets all three finished flags so StopStreamer's wait ends even if a
        /// worker is still inside a read.
        /// </summary>
        private void InteruptLasdcRead(object sender, ElapsedEventArgs e)
        {
            try
            {
                string currentTime = FWAppObj.FWHost.GetCurrentDateAndTime();
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, currentTime + ":InteruptLasdcRead triggered");
                m_SendLSADCStopTimer.Dispose();
                m_IsLSADCStreamEmpty = true;
                m_IsHSADCStreamEmpty = true;
                DateTime startTime = System.DateTime.Now;
                int timeoutMinutes = 1;
                DateTime endTime = DateTime.Now.AddMinutes(timeoutMinutes);

                DateTime CurrentTime = startTime;
                while ((!m_CClineDataReadStopped && m_CClinethread != null) || (!m_ADCDataReadingStopped && m_LSADCthread != null) || (!m_HSADCDataReadingStopped && m_HSADCthread != null))
                {
                    Thread.Sleep(100);
                    CurrentTime = DateTime.Now;
                    if (CurrentTime > endTime)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"InteruptLasdcRead -> WARNING -> CCline flag {m_CClineDataReadStopped} , ADC flag -> {m_ADCDataReadingStopped} , start time {startTime} and current time {CurrentTime}");
                        break;
                    }
                }

                if (m_LSADCthread != null)
                {
                    m_LSADCthread = null;
                    LSADCState = StreamerThreadState.STOP;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_LSADCthread: thread Aborted()");
                }

                if (m_CClinethread != null)
                {
                    m_CClinethread = null;
                    CCLineADCState = StreamerThreadState.STOP;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_CClinethread: thread Aborted()");
                }

                if (m_Qdthread != null)
                {
                    m_Qdthread = null;
                    QDDataState = StreamerThreadState.STOP;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_Qdthread: thread Aborted()");
                }

                if (m_HSADCthread != null)
                {
                    m_HSADCthread = null;
                    HSADCState = StreamerThreadState.STOP;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"m_HSADCthread thread Aborted()");
                }
                Thread.Sleep(100);

                m_CClineDataReadStopped = true;
                m_ADCDataReadingStopped = true;
                m_HSADCDataReadingStopped = true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "InteruptLasdcRead -->> " + ex?.ToString());
            }
        }
        /// <summary>
        /// Worker Thread that reads Qd Sample  and Channel Index 
        /// </summary>
        public void WorkerThreadQD()
        {
            try
            {
                int ContinousDMAFreq = 100;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                    "C2Lib: WorkerThreadQD(): " + HelperC2Lib.GetTime_CPU());

                while (!m_StopStreamer)
                {
                    WaitFor(ContinousDMAFreq);

                    if (ReadQdData())
                    {
                        ContinousDMAFreq = 0;
                    }
                    else
                    {
                        if (ContinousDMAFreq < 2000)
                            ContinousDMAFreq += 100;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "C2Lib : WorkerThreadQD() -> ", e);
            }
        }
        #endregion



        private bool GetADC(LSADCChannel lSADC_Channel, out ulong rawCount, out int count, out int maxRepeatedCount)
        {
            rawCount = 0;
            count = 0;
            maxRepeatedCount = 0;
            try
            {
                byte[] dataBuffer = new byte[0];
                m_objTester._dataHandleObj.FwAPI.Read_LSADC_Reg(ref dataBuffer, (int)lSADC_Channel);
                count = GetLSDACRegisterValue(dataBuffer, lSADC_Channel);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, System.Reflection.MethodBase.GetCurrentMethod().Name+ " -> " + e?.ToString());
                return false;
            }
            return true;
        }

        private int GetLSDACRegisterValue(byte[] dataBuffer, LSADCChannel channel)
        {
            int val = 0;
            try
            {
                val = (int)((dataBuffer[1] << 8) | (dataBuffer[0]));
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, System.Reflection.MethodBase.GetCurrentMethod().Name + " -> " + e?.ToString());
            }
            return val;
        }
        /// <summary>
        /// Worker thread that reads LSADC DATA.
        /// Writes the LSADC DATA 
        /// </summary>
        public void WorkerThreadLSADC()
        {
            try
            {
                try
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                        System.Reflection.MethodBase.GetCurrentMethod().Name + " -> " +HelperC2Lib.GetTime_CPU()
                        );
                    LSADCState = StreamerThreadState.BUSY;

                    while (!m_StopStreamer || !m_IsLSADCStreamEmpty)
                    {
                        ReadLsadcData();
                    }
                    m_ADCDataReadingStopped = true;
                }
                catch (Exception ex)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {ex}");
                }
            }
            finally
            {
                m_ADCDataReadingStopped = true;
            }
        }
        /// <summary>
        /// Worker Thread that reads HSADC sample data
        /// </summary>
        public void WorkerThreadHSADC()
        {
            try
            {
                try
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                        "C2Lib: WorkerThreadHSADC(): " + HelperC2Lib.GetTime_CPU());
                    HSADCState = StreamerThreadState.BUSY;
                    while (!m_StopHSADCStreamer || !m_IsHSADCStreamEmpty)
                    {
                        ReadHsadcData(m_RecordLenToCapture);
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "-----End of HSADC read----");
                    m_HSADCDataReadingStopped = true;
                }
                catch (Exception e)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "C2Lib : WorkerThreadHSADC() -> ", e);
                }
            }
            finally
            {
                m_HSADCDataReadingStopped = true;
            }
        }

        bool m_IsLsadcRunning = false;
        /// <summary>
        /// Worker Thread Function that invokes the continous DMA read and Add Data to Respective DMA Buffers
        /// This function needs to be invoked by PDC to kickstart the streamer.
        /// </summary>
        public void WorkerThreadCCline()
        {
            try
            {
                try
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, 
                        System.Reflection.MethodBase.GetCurrentMethod().Name + " -> " + HelperC2Lib.GetTime_CPU()
                        );

                    CCLineADCState = StreamerThreadState.BUSY;

                    int SendStopPacket = 0;
                    
                    if (FWAppObj.FWHost.ProtocolName == ProtocolName.Programmable_load)
                    {
                        while (!m_StopStreamer || !m_IsLSADCStreamEmpty)
                        {
                            SendStopPacket++;
                            if (TriggerCClineMsgRead)
                            {
                                ReadCCLineData();
                                TriggerCClineMsgRead = true;
                            }
                            else
                            {
                                WaitFor(100);
                            }
                        }
                    }
                    else
                    {
                        while (!m_StopStreamer)
                        {
                            SendStopPacket++;
                            if (TriggerCClineMsgRead)
                            {
                                ReadCCLineData();
                                TriggerCClineMsgRead = true;
                            }
                            else
                            {
                                WaitFor(100);
                            }
                        }
                    }

                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodInfo.GetCurrentMethod().Name} ->> Stop : {DateTime.Now}");
                    m_CClineDataReadStopped = true;
                }
                catch (Exception e)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {e}");
                }
            }
            finally
            {
                m_CClineDataReadStopped = true;
            }
        }
        int m_CClinePktCount = 0;
        /// <summary>
        /// Function used to invoke the Read DMA Data
        /// </summary>
        /// <returns></returns>
        public bool ReadCCLineData()
        {
            bool bstatus = false;
            try
            {
                int cnt = 0, ContinousDMAFreq = 1;

                while (cnt < ContinousDMAFreq)
                {
                    byte[] CC = m_objTester.ReadDMA(DMAType.CC_DMA).ToArray();

                    WaitFor(50);
                    m_CCLineAddData = true;
                    if (!AddRawDataToRespectiveDMA(CC) || m_StopStreamer)
                    {
                        break;
                    }

                    cnt++;
                }

                if (m_objCClinestreamer_PortA.m_bEnDecode)
                {
                    bstatus = m_objCClinestreamer_PortA.DecodeCClineData();
                }
            }
            catch (Exception ex)
            {
                bstatus = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"DMADataFactory : {System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {ex}");
            }
            finally
            {

            }
            return bstatus;
        }

        /// <summary>
        /// Appends the bytes to the file, creating it if it is missing, as FileMode.Append does. It
        /// has no handler, so I/O errors and a null array reach the caller.
        /// </summary>
        public static void AppendToFile(string fileToWrite, byte[] transactionBytes)
        {
            string fullPath = Directory.GetCurrentDirectory();
            using (FileStream fs = new FileStream(fileToWrite,
                                        FileMode.Append, FileAccess.Write))
            {
                fs.Write(transactionBytes, 0, transactionBytes.Length);
                fs.Close();
            }
        }
        int UndefinedFileNum = 0;
        private bool setFileNum(string filePath)
        {
            bool setFlag = true;

            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                long fileSize = fi.Length;
                double doubleFileSize = 0.001 * fileSize;
                if (doubleFileSize > 50000.0)
                {
                    UndefinedFileNum++;
                    if (UndefinedFileNum >= 20)
                        setFlag = false;
                }
            }
            return setFlag;
        }

        /// <summary>
        /// Spins on DateTime.Now until at least the requested milliseconds have passed, without
        /// sleeping the thread. Zero or negative requests wait 1 ms, and the accuracy depends on
        /// how often DateTime.Now updates.
        /// </summary>
        private void WaitFor(int waitTimeMilli)
        {
            try
            {
                if (waitTimeMilli <= 0)
                    waitTimeMilli = 1;

                long start = DateTime.Now.Ticks;
                long current = start;
                long diff = current - start;

                int count = 0;
                while (true)
                {
                    count++;
                    current = DateTime.Now.Ticks;
                    diff = current - start;

                    TimeSpan t2 = new TimeSpan(diff);
                    if (t2.TotalMilliseconds >= (double)waitTimeMilli)
                    {
                        break;
                    }
                    count = 0;
                }
            }
            catch (System.Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                        "DataStreamService-> WaitFor()" + ex?.ToString()
                        );
            }

        }
        /// <summary>
        /// Read counters used only in log text. The LSADC and QD reads share the first one;
        /// StartHsadcRead resets the HSADC one.
        /// </summary>
        int m_DMACount = 0;
        int m_DMACount_HS = 0;

        /// <summary>
        /// This method reads Qd data from DMA
        /// </summary>
        private bool ReadQdData()
        {
            bool status = true;
            try
            {
                for (int index = 0; index < byteArr.Length; index++)
                {
                    byteArr[index] = 0;
                }
                byteArr = m_objTester.ReadDMAData(DMAList.DMA3_HSADC_AND_LSADC_QD, "");

                m_DMACount++;

                QDDataState = StreamerThreadState.BUSY;

                if (m_LogRawDmaData)
                {
                    string strLogQdData = "QD : ,";
                    for (int i = 0; i < byteArr.Length; i++)
                    {
                        strLogQdData = strLogQdData + byteArr[i].ToString("X").ToUpper().PadLeft(2, '0') + ",";
                    }
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, strLogQdData);
                }


                int dataLen = byteArr[1];
                dataLen = (int)((dataLen << 8) | byteArr[0]);

                int RowCnt = (int)((byteArr[2] >> 4) & 0x0F); //Row count read fron Reg-57
                int rowFrame_Cnt = (int)(byteArr[2] & 0x0F); //Reg-57 -> Row Frame Count

                if (rowFrame_Cnt != 0)
                {
                    FWAppObj.FWHost.RTDataManager.AddQdData(byteArr.Length, byteArr);
                }

                if (dataLen < byteArr.Length && RowCnt > 0 && rowFrame_Cnt == 0)
                {
                    if (m_StopStreamer)
                        status = false;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Read service : DMAReadContinuous_LSADC()" + ex?.ToString());
            }
            return status;
        }

        /// <summary>
        /// Read HSADC Data from DMA
        /// </summary>
        /// <param name="RecordLenToCapture">Number of HSADC samples to read</param>
        private void ReadHsadcData(double RecordLenToCapture = 5e+06)
        {
            try
            {
                for (int count = 0; count < m_iDMAReadFreq; count++)
                {
                    byte[] byteArr = null;
                    m_objTester._dataHandleObj.FwAPI.ReadHSADCStreamerData(ref byteArr);

                    FWAppObj.FWHost.RTDataManager.AddRawHSADCData(byteArr.Length, byteArr);
                    m_DMACount_HS++;

                    //for debugging purpose
                    if (!m_LogRawDmaData_HSADC)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "HSADC Read :" + DateTime.Now.ToString());
                        int byteCount = 12;
                        if (byteArr.Length < 12)
                            byteCount = byteArr.Length;

                        string strLogHSADCData = "HSADC: Valid DMACount " + m_DMACount_HS.ToString() + ",";
                        for (int i = 0; i < byteCount; i++)
                        {
                            strLogHSADCData = strLogHSADCData + byteArr[i].ToString("X").ToUpper().PadLeft(2, '0') + ",";
                        }
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, strLogHSADCData);
                    }
                    int dataLen = byteArr[1];
                    dataLen = (int)((dataLen << 8) | byteArr[2]);

                    int RowCnt = (int)((byteArr[2] >> 4) & 0x0F); //Row count read fron Reg-57
                    int rowFrame_Cnt = (int)(byteArr[2] & 0x0F); //Reg-57 -> Row Frame Count

                    if (dataLen < byteArr.Length && RowCnt > 0 && rowFrame_Cnt == 0)
                    {
                        if (m_StopStreamer)
                            m_IsHSADCStreamEmpty = true;
                    }

                    int iFWSampleCount = byteArr[1];
                    iFWSampleCount |= byteArr[2] << 8;

                    m_HsadcSampleCount += iFWSampleCount / 2;

                    double LSADC_SamplingRate = PD_Controller.m_HSADC_Capturetime * 50000;
                    int perCompleted = (int)((m_HsadcSampleCount / LSADC_SamplingRate) * 100);

                    if (perCompleted > 100)
                        perCompleted = 100;

                    FWAppObj.FWHost.StatusMessage = "Processing data " + perCompleted.ToString("##.##") + "% ... ";
                    FWAppObj.FWHost.UpdateStatusDelegate.Invoke(
                                new StatusObject("Processing data " + perCompleted.ToString("##.##") + "% ... ", 0)
                                );

                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, DateTime.Now.ToString() + " : HSADC RD# " + m_DMACount_HS.ToString() + ", DMA cnt frm FW: " + iFWSampleCount.ToString() + ", HS sample cnt: " + m_HsadcSampleCount.ToString());

                    //Check Completion of No of Samples
                    if (FWAppObj.FWHost.RTDataManager.HsadcData.RecordLength > RecordLenToCapture )
                    {
                        m_IsHSADCStreamEmpty = true;
                        break;
                    }
                    if (m_IsHSADCStreamEmpty)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Read service : ReadHsadcData()" + ex?.ToString());
            }
        }
        private int m_CalByteCount = 0;

        /// <summary>
        /// Reads up to m_iDMAReadFreq LSADC buffers and routes each through
        /// AddRawDataToRespectiveDMA. It uses the same header layout as ReadQdData to mark the
        /// stream empty when a final partial frame arrives after a stop request.
        /// </summary>
        private void ReadLsadcData()
        {
            try
            {
                for (int count = 0; count < m_iDMAReadFreq; count++)
                {
                    byte[] byteArr = new byte[1024];
                    byteArr = m_objTester.ReadDMA(DMAType.LSADC_DMA).ToArray();

                    m_DMACount++;

                    AddRawDataToRespectiveDMA(byteArr);

                    if (m_LogRawDmaData)
                    {
                        int byteCount = 1024;
                        if (byteArr.Length < 1024)
                            byteCount = byteArr.Length;

                        string strLogPortCData = "LSADC: DMACount " + m_DMACount.ToString() + ",";
                        for (int i = 0; i < byteCount; i++)
                        {
                            strLogPortCData = strLogPortCData + byteArr[i].ToString("X").ToUpper().PadLeft(2, '0') + ",";
                        }
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, 
                            System.Reflection.MethodBase.GetCurrentMethod().Name + " -> LSADC DATA -> " + strLogPortCData
                            );
                    }
                    int dataLen = byteArr[1];
                    dataLen = (int)((dataLen << 8) | byteArr[0]);

                    int RowCnt = (int)((byteArr[2] >> 4) & 0x0F); //Row count read fron Reg-57
                    int rowFrame_Cnt = (int)(byteArr[2] & 0x0F); //Reg-57 -> Row Frame Count

                    if (dataLen < byteArr.Length && RowCnt > 0 && rowFrame_Cnt == 0)
                    {
                        if (m_StopStreamer)
                            m_IsLSADCStreamEmpty = true;
                    }

                    
                    // Once a stop is requested, each batch ends after a 9 s sleep, so the worker
                    // rereads the buffer about every 9 s until the empty mark is set.
                    // SafeAbortAllThreads' join can wait that long.
                    if (m_StopStreamer)
                    {
                        Thread.Sleep(9000);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, $"Read Service -> DMA Read Continous LSADC -> {System.Reflection.MethodInfo.GetCurrentMethod().Name} -> {ex}");
            }
        }

        /// <summary>
        /// This function adds streamed data to "CCLinePkts.gbin" file.
        /// </summary>
        /// <param name="ChData">Raw data sent to FW and Received back from FW.</param>
        private bool AddRawDataToRespectiveDMA(byte[] ChData)
        {
            bool isCclineConversionDone = false;

            if (ChData != null)
            {
                if (ChData[0] == (int)DMAReadTypeChar.CClineChannel_A //208
                    && m_CCLineAddData
                    && FWAppObj.FWHost.SnifferMode == SnifferState.Incough
                    )
                {
                    isCclineConversionDone = m_objCClinestreamer_PortA.AddCClineRawData(ChData);
                    m_CCLineAddData = false;
                    return isCclineConversionDone;
                }
                else if ((ChData[0] == (int)DMAReadTypeChar.CClineChannel_A
                    && FWAppObj.FWHost.SnifferMode == SnifferState.NewSnifferDP)
                    || FWAppObj.FWHost.ProtocolName == ProtocolName.G3_Sniffer)
                {
                    isCclineConversionDone = m_objCClinestreamer_PortA.AddCClineRawData(ChData);
                    m_CCLineAddData = false;
                    return isCclineConversionDone;
                }
                else if (ChData[0] == (int)DMAReadTypeChar.LSADCChannel)
                {
                    FWAppObj.FWHost.RTDataManager.AddRawADCData(ChData.Length, ChData);
                    using (FileStream FS = new FileStream(FilePathConfig.Lsadc_Streamer_Data, FileMode.Append))
                    {
                        FS.Write((ChData.ToArray()), 0, ChData.Length);
                        FS.Close();
                    }
                    return true;
                }
            }
            else
            {
                return isCclineConversionDone;
            }
            return isCclineConversionDone;
        }
        /// <summary>
        /// State kept between calls to GenerateDataForTesting: the next channel to write, the
        /// previous timestamp and the running total of samples written.
        /// </summary>
        private TestSignal testSignalData = new TestSignal();
        private byte[] byteArr = new byte[1024];

        private int lastDataChannel = 0;
        private int requiredChannels = 6;
        private int numberOfChannels = 4;
        private int timeStampFrequency = 1;
        private int timeStampCount = 1234;
        private long previousTimeStamp = 0;
        private int numberOfSamplesAdded = 0;
        private bool IsCurrentmultiplicationFactor(byte ChannelInd, out double Multiplicationfactor)
        {
            bool IsCurrentCh = false;
            Multiplicationfactor = -1;
            try
            {
                if (ChannelInd == 0) // For Vconn Currents have forecfully added ch 5 to both VCONN_CUR_INTEM and CC2_VOLTAGE_INTERM.
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 0.5;
                }
                else if (ChannelInd == 1)//For Vbus Currents CH2 have forecfully added to VBUS Path to both VBUS_CURR_INTEM   and CC1_VOLTAGE_INTERM ,CC2_VOLTAGE_INTERM.
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 1;
                }
                else if (ChannelInd == 2)
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 1;
                }
                else if (ChannelInd == 5)
                {
                    Multiplicationfactor = 3;
                }
                else if (ChannelInd == 3 || ChannelInd == 18)
                {
                    Multiplicationfactor = 11;
                }
                else if (ChannelInd == 4)
                {
                    Multiplicationfactor = 3;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "LSADCDataReader-> GetMultiplicationFactor()" + ex?.ToString());
            }

            return IsCurrentCh;
        }

        private bool IsCurrentmultiplicationFactorSB(byte ChannelInd, out double Multiplicationfactor)
        {
            bool IsCurrentCh = false;
            Multiplicationfactor = -1;
            try
            {
                if (ChannelInd == 0) // For Vconn Currents have forecfully added ch 5 to both VCONN_CUR_INTEM and CC2_VOLTAGE_INTERM.
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 0.5;
                }
                else if (ChannelInd == 7)//For Vbus Currents CH2 have forecfully added to VBUS Path to both VBUS_CURR_INTEM   and CC1_VOLTAGE_INTERM ,CC2_VOLTAGE_INTERM.
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 1;
                }
                else if (ChannelInd == 6)
                {
                    IsCurrentCh = true;
                    Multiplicationfactor = 1;
                }
                else if (ChannelInd == 3)
                {
                    Multiplicationfactor = 3;
                }
                else if (ChannelInd == 5)
                {
                    Multiplicationfactor = 11;
                }
                else if (ChannelInd == 4)
                {
                    Multiplicationfactor = 3;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "LSADCDataReader-> GetMultiplicationFactor()" + ex?.ToString());
            }

            return IsCurrentCh;
        }
        #region Qic_Process

        /// <summary>
        /// Entries are appended without a duplicate check. GetQDDelataval uses the first entry for
        /// a channel, so later duplicates have no effect.
        /// </summary>
        public void AddQDConfiguation(Qd_Channels_Config QDconfig)
        {
            try
            {
                QdConfigChannels.Add(QDconfig);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "LSADCDataReader-> AddQDConfiguation()" + e?.ToString());
            }

        }
        public void ClearQDConfiguation()
        {
            try
            {
                QdConfigChannels.Clear();
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "LSADCDataReader-> UpdateQDVoltage()" + e?.ToString());
            }
        }
        /// <summary>
        /// Returns the raw value of the first entry whose channel matches, or 0 when none matches.
        /// Any exception is swallowed and also gives 0.
        /// </summary>
        public uint GetQDDelataval(int chnl)
        {
            uint returnval = 0;
            try
            {
                for (int i = 0; i < QdConfigChannels.Count; i++)
                {
                    if ((int)QdConfigChannels[i].m_Channel == chnl)
                    {
                        returnval = QdConfigChannels[i].uiRawVal;
                        break;
                    }
                }

            }
            catch (Exception)
            {
            }
            return returnval;
        }
        /// <summary>
        /// Returns a new list of the configured channels in insertion order, so changing it does
        /// not affect the stored configuration.
        /// </summary>
        public List<LSADC_Channel> GetQdchannelsConfig()
        {
            List<LSADC_Channel> returnval = new List<LSADC_Channel>();

            for (int i = 0; i < QdConfigChannels.Count; i++)
            {
                returnval.Add(QdConfigChannels[i].m_Channel);
            }
            return returnval;
        }
        #endregion Qic_Process
        private LSADC_Configuration AddADCDummychnls_ToGetEqualNoOfSamplesFromAll_3ADC(LSADC_Configuration adcconfig)
        {
            LSADC_Configuration dummychnl = new LSADC_Configuration();
            if (adcconfig != null)
            {
                dummychnl.AddChannelConfigurationSB(adcconfig.GetAllChannelsSB());
                if (adcconfig.Port_Channels.Count > 0)
                {
                    if (adcconfig.PortB_Channels.Count == 0 && adcconfig.Dp_Dm_Channels.Count == 0)
                        return adcconfig;
                }
                else if (adcconfig.PortB_Channels.Count > 0)
                {
                    if (adcconfig.Port_Channels.Count == 0 && adcconfig.Dp_Dm_Channels.Count == 0)
                        return adcconfig;
                }
                else if (adcconfig.Dp_Dm_Channels.Count > 0)
                {
                    if (adcconfig.Port_Channels.Count == 0 && adcconfig.PortB_Channels.Count == 0)
                        return adcconfig;
                }

                int highestSubscriptionCount = 0;

                if (adcconfig.Port_Channels.Count > adcconfig.PortB_Channels.Count)
                {
                    if (adcconfig.Port_Channels.Count > adcconfig.Dp_Dm_Channels.Count)
                        highestSubscriptionCount = adcconfig.Port_Channels.Count;
                    else
                        highestSubscriptionCount = adcconfig.Dp_Dm_Channels.Count;
                }
                else
                {
                    if (adcconfig.PortB_Channels.Count > adcconfig.Dp_Dm_Channels.Count)
                        highestSubscriptionCount = adcconfig.PortB_Channels.Count;
                    else
                        highestSubscriptionCount = adcconfig.Dp_Dm_Channels.Count;
                }
                AddDummychnls(dummychnl, highestSubscriptionCount, adcconfig.Port_Channels.Count < adcconfig.PortB_Channels.Count ? 0 : 1);
                AddDummychnls(dummychnl, highestSubscriptionCount, adcconfig.Port_Channels.Count < adcconfig.Dp_Dm_Channels.Count ? 0 : 2);
                AddDummychnls(dummychnl, highestSubscriptionCount, adcconfig.PortB_Channels.Count < adcconfig.Dp_Dm_Channels.Count ? 1 : 2);

                int adconchnlcount = dummychnl.Port_Channels.Count;
                int Port_B_Channel_Count = dummychnl.PortB_Channels.Count;
                int Dp_Dm_Channels_Count = dummychnl.Dp_Dm_Channels.Count;

                if (adconchnlcount != Port_B_Channel_Count || Port_B_Channel_Count != Dp_Dm_Channels_Count)
                {
                    int highestsamplecount = Math.Min(Math.Min(adconchnlcount, Port_B_Channel_Count), Dp_Dm_Channels_Count);
                    int remainingsamplesPortAChannel = adconchnlcount % highestsamplecount;
                    int remainingsamplesPortBChannel = Port_B_Channel_Count % highestsamplecount;
                    int remainingsamplesDp_Dm_Channel = Dp_Dm_Channels_Count % highestsamplecount;

                    dummychnl.Port_Channels.RemoveRange(adconchnlcount - remainingsamplesPortAChannel, remainingsamplesPortAChannel);
                    dummychnl.PortB_Channels.RemoveRange(Port_B_Channel_Count - remainingsamplesPortBChannel, remainingsamplesPortBChannel);
                    dummychnl.Dp_Dm_Channels.RemoveRange(Dp_Dm_Channels_Count - remainingsamplesDp_Dm_Channel, remainingsamplesDp_Dm_Channel);
                }
            }
            return dummychnl;
        }
        private void AddDummychnls(LSADC_Configuration adccnl, int highschnls, int adc)
        {
            int sttchnl = 0;
            int lastchnl = 0;
            int requireddummychnl = highschnls;

            if (adc == (int)LSADC.ADC0)
            {
                sttchnl = 0;
                requireddummychnl = highschnls - adccnl.Port_Channels.Count;
                lastchnl = 8;
            }
            
            {
                for (int i = sttchnl; i <= lastchnl; i++)
                {
                    if (requireddummychnl > 0)
                    {
                        LSADCChannel channel = (LSADCChannel)i;
                        if (adc == (int)LSADC.ADC0)
                        {
                            if (!adccnl.Port_Channels.Contains(channel))
                            {
                                adccnl.Port_Channels.Add(channel);
                                requireddummychnl--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the channels m_time_ms / 10 times, waiting 10 ms between reads, and collects each
        /// channel's values. It then writes the average, minimum and maximum into the entries of
        /// the last read. For example, 50 ms gives 5 reads; values 1.0, 1.2, 1.1, 0.9 and 1.3 give
        /// an average of 1.1, a minimum of 0.9 and a maximum of 1.3. Under 10 ms no read happens
        /// and an empty list is returned.
        /// </summary>
        public List<LSADC_DataRead> MovingAvgFilter_withoutABS(List<LSADC_Channel> lsadclst, int m_time_ms)
        {
            List<LSADC_DataRead> readData = null;
            try
            {
                readData = new List<LSADC_DataRead>();
                Dictionary<LSADC_Channel, List<double>> lstAdcChnl = new Dictionary<LSADC_Channel, List<double>>();
                int MavigFIlterCount = m_time_ms / 10;
                for (int MvgCnt = 0; MvgCnt < MavigFIlterCount; MvgCnt++)
                {
                    readData = m_objTester.ReadLSADCregisters_withoutAbs(lsadclst);
                    for (int i = 0; i < readData.Count; i++)
                    {
                        if (lstAdcChnl.ContainsKey(readData[i].m_Channel))
                        {
                            lstAdcChnl[readData[i].m_Channel].Add(readData[i].dValue);
                        }
                        else
                            lstAdcChnl.Add(readData[i].m_Channel, new List<double> { readData[i].dValue });
                    }
                    WaitFor(10);
                }
                List<double> listval = new List<double>();
                foreach (KeyValuePair<LSADC_Channel, List<double>> lstval in lstAdcChnl)
                {
                    listval = new List<double>();
                    listval.AddRange(lstval.Value);
                    for (int s = 0; s < readData.Count; s++)
                    {
                        if (readData[s].m_Channel == lstval.Key)
                        {
                            readData[s].dValue = listval.Average();
                            readData[s].dminVolt = listval.Min();
                            readData[s].dmaxVolt = listval.Max();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "TBTPwrtesting-> MovingAvgFilter()" + e?.ToString());
            }
            return readData;
        }

        /// <summary>
        /// Builds a synthetic 1024-byte LSADC-style buffer: a fixed 8-byte header, a timestamp,
        /// then 2-byte samples that cycle through 6 channels, stopping two bytes before the end. It
        /// uses and updates the fields above, so each call continues from the previous one. It
        /// sleeps 100 ms first.
        /// </summary>
        public byte[] GenerateDataForTesting()
        {
            Thread.Sleep(100);

            byte[] byteArr = new byte[1024];
            requiredChannels = 6;
            numberOfChannels = 4;
            timeStampFrequency = 504;

            bool IsSendTimestampInfo = true;
            int channelBits = 8;
            int timestampBits = 8;
            int samplesPerSecond = 0;

            long samplerTimerInterval = 2000;
            byteArr[0] = 0xF8;
            byteArr[1] = 0x03;
            byteArr[2] = 0xC1;
            byteArr[3] = 0x00;
            byteArr[4] = 0x00;
            byteArr[5] = 0x00;
            byteArr[6] = 0xF0;
            byteArr[7] = 0x12;
            int BytesPtrindex = 8;

            // The timestamp moves forward by the cumulative sample total × 2000 / 4, and that
            // total is never reset. If 100 samples have been written so far, the step is 50000
            // over the previous timestamp.
            long timestamp = previousTimeStamp + ((numberOfSamplesAdded * samplerTimerInterval) / numberOfChannels);

            long returnval = timestamp;
            // Splits the timestamp into four byte pairs, each holding 8 low bits and then a 0x70
            // byte carrying the next 4 bits, 48 bits in all. For example, 0x1234 becomes 0x34,
            // 0x72, 0x01, 0x70, then 0x00, 0x70 twice.
            for (int i = 0; i < 4; i++)
            {
                byteArr[BytesPtrindex++] = (byte)(returnval & 0xff);
                returnval >>= 8;
                byteArr[BytesPtrindex++] = (byte)(0x70 | (returnval & 0x0f));
                returnval >>= 4;
            }
            previousTimeStamp = timestamp;


            while (BytesPtrindex < byteArr.Length - 2)
            {
                int startingChannel = lastDataChannel;
                for (int TimeSampling_ind = 0; TimeSampling_ind < 6; TimeSampling_ind++)
                {
                    if (BytesPtrindex + 2 >= byteArr.Length)
                        break;

                    // Each sample puts the low 8 bits of the value first, then the channel in the
                    // high nibble with the remaining value bits: channel 2 with value 0x5A3 gives
                    // 0xA3 then 0x25. After channel 5, the else branch sets 0 and the increment
                    // makes the next channel 1, so that step writes no bytes and resumes at
                    // channel 1.
                    if (startingChannel < requiredChannels)
                    {
                        byte[] tempByteArr = new byte[2];
                        int testData = testSignalData.getSampleValue(startingChannel);
                        byteArr[BytesPtrindex++] = (byte)(testData & 0xFF);

                        byteArr[BytesPtrindex++] = (byte)(startingChannel << 4 | (testData >> 8));

                        numberOfSamplesAdded++;
                    }
                    else
                    {
                        startingChannel = 0;
                    }
                    startingChannel++;
                    lastDataChannel = startingChannel;
                }
            }

            return byteArr;
        }

        /// <summary>
        /// Sends the filter to the decoder of the chosen port. Any other port value is ignored.
        /// </summary>
        public void ConfigureMessageFilter(List<MsgCatagory> filterData,CommunicationPORT porttype = CommunicationPORT.Port_A_Comm)
        {
            if (porttype == CommunicationPORT.Port_A_Comm)
            {
                m_objCClinestreamer_PortA.ConfigureMessageFilter(filterData);
            }
            else if (porttype == CommunicationPORT.Port_B_Comm)
            {
                m_objCClinestreamer_PortB.ConfigureMessageFilter(filterData);
            }
        }

        /// <summary>
        /// Delegates to the chosen port's decoder. Any port other than A or B returns null.
        /// </summary>
        public PDMessage GetNextPacket(int startIndex = -1, CommunicationPORT porttype = CommunicationPORT.Port_A_Comm)
        {
            if (porttype == CommunicationPORT.Port_A_Comm)
            {
                return m_objCClinestreamer_PortA.GetNextPacket(startIndex);
            }
            else if (porttype == CommunicationPORT.Port_B_Comm)
            {
                return m_objCClinestreamer_PortB.GetNextPacket(startIndex);
            }

            return null;
        }
        public PDMessage GetPreviousPacket(int startIndex = -1, CommunicationPORT porttype = CommunicationPORT.Port_A_Comm)
        {
            if (porttype == CommunicationPORT.Port_A_Comm)
            {
                return m_objCClinestreamer_PortA.GetPreviousPacket(startIndex);
            }
            else if (porttype == CommunicationPORT.Port_B_Comm)
            {
                return m_objCClinestreamer_PortB.GetPreviousPacket(startIndex);
            }

            return null;
        }
        /// <summary>
        /// Deletes files three levels deep (the folder, its child folders and their child folders),
        /// removes those folders, and then removes the folder itself. Directory.Delete without the
        /// recursive flag throws when a folder still has content, for example from a deeper level.
        /// Every exception is swallowed, so the folder can be left partly deleted.
        /// </summary>
        private void DeleteFilesifExisted(string foldername)
        {
            try
            {
                //Check if folder exists
                if (Directory.Exists(foldername))
                {
                    string[] files = Directory.GetFiles(foldername);
                    string[] childFolders = Directory.GetDirectories(foldername);
                    for (int i = 0; i < files.Length; i++)
                    {
                        File.Delete(files[i]);
                    }


                    for (int i = 0; i < childFolders.Length; i++) //child folders
                    {
                        files = Directory.GetFiles(childFolders[i]);
                        string[] nextChildFolder = Directory.GetDirectories(childFolders[i]);

                        for (int k = 0; k < files.Length; k++)
                        {
                            File.Delete(files[k]);
                        }

                        for (int k = 0; k < nextChildFolder.Length; k++)
                        {
                            string[] files1 = Directory.GetFiles(nextChildFolder[k]);
                            for (int j = 0; j < files1.Length; j++)
                            {
                                File.Delete(files1[j]);
                            }
                            Directory.Delete(nextChildFolder[k]);
                        }
                        //now delete child directories  
                        Directory.Delete(childFolders[i]);
                    }
                    Directory.Delete(foldername);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// The second argument is a count, not an end index. With 50 messages, (10, 20) returns
        /// messages 10 to 29, and (40, 20) returns the 10 messages from 40 onward. A start at or
        /// past the message count returns an empty list.
        /// </summary>
        public List<PDMessage> GetPDData(int stindex, int endindex)
        {
            List<PDMessage> list = new List<PDMessage>();
            int mesgCount = m_objCClinestreamer_PortA.TotalmsgList.Count;
            if (mesgCount > (stindex + endindex))
                list = m_objCClinestreamer_PortA.TotalmsgList.GetRange(stindex, endindex);
            else if(mesgCount > stindex)
                list = m_objCClinestreamer_PortA.TotalmsgList.GetRange(stindex, mesgCount - stindex);
            return list;
        }
        /// <summary>
        /// Writes port A's messages as CSV into the Capture_files folder under the report folder,
        /// named with the host's streamer timestamp. The filepath argument is changed only when
        /// there are messages to write. The decoded and raw columns are wrapped in double quotes
        /// because they can span several lines.
        /// </summary>
        public void GenerateCSVPD(ref string filepath)
        {
            Brivatra.Helper.CommonHelper.CheckDirectory(FilePathConfig.Report_Folder);

            List<PDMessage> packets = m_objCClinestreamer_PortA.TotalmsgList;
            if (packets.Count > 0 && packets != null)
            {
                filepath = FilePathConfig.Report_Folder + "\\Capture_files\\" + FWAppObj.FWHost.StreamerTimestamp + ".csv";
                TextWriter tsw = new StreamWriter(filepath);
                tsw.WriteLine("Global_Index, StartTime, StopTime, MsgOrigin, StrMsgType, MsgTypeSec, SopType, PortRole, MsgID, MsgDesc, Header, DecodedData, RawData, Payload, Afterswap, Beforeswap");
                for (int i = 0; i < packets.Count; i++)
                {
                    string CVSmessage = "";
                    string DeviateStartMsg = packets[i].ActualGlobalIndex.ToString();
                    CVSmessage += DeviateStartMsg + ",";
                    string STMessageStartTime = Brivatra.Helper.CommonHelper.GetTimestampDetails(packets[i].dStartTime);
                    CVSmessage += STMessageStartTime + ",";
                    string STMessageStopTime = Brivatra.Helper.CommonHelper.GetTimestampDetails(packets[i].dStopTime);
                    CVSmessage += STMessageStopTime + ",";
                    string MessageSender = "";
                    // Direction column: tester messages show C-> for SOP1 or SOP2_DBG with the
                    // sink power role and T-> otherwise; other messages show <-C or <-D by the
                    // same test. BIST TX CM2 and CM0 messages are always T->.
                    if (packets[i].IsTesterMsg)
                    {
                        if ((packets[i].sopType == SOP_TYPE.SOP1 || packets[i].sopType == SOP_TYPE.SOP2_DBG) && packets[i].msgPwrRole == Port_Power_Role.Sink)
                        {
                            MessageSender = "C->";
                        }
                        else
                        {
                            MessageSender = "T->";
                        }
                    }
                    else
                    {
                        if ((packets[i].sopType == SOP_TYPE.SOP1 || packets[i].sopType == SOP_TYPE.SOP2_DBG) && packets[i].msgPwrRole == Port_Power_Role.Sink)
                        {
                            MessageSender = "<-C";
                        }
                        else
                            MessageSender = "<-D";
                    }

                    if(packets[i].msgType == MsgType.BIST_TX_CM2 || packets[i].msgType == MsgType.BIST_TX_CM0)
                        MessageSender = "T->";

                    CVSmessage += MessageSender + ",";
                    string strMessageType = packets[i].msgType.ToString();

                    if (packets[i].IsTesterMsg)
                    {
                        strMessageType = packets[i].msgType.ToString();
                    }
                    else
                    {
                        strMessageType = packets[i].msgType.ToString();
                    }
                    CVSmessage += strMessageType + ",";
                    string msgTypeSecstrmsg = "";
                    if (packets[i].msgTypeSec != MsgTypeSec.Unknown)
                    {
                        msgTypeSecstrmsg = packets[i].msgTypeSec.ToString();
                    }
                    CVSmessage += msgTypeSecstrmsg + ",";
                    string SOPConvertMsgType = packets[i].sopType.ToString(); //SopType
                    CVSmessage += SOPConvertMsgType + ",";
                    string HeaderDetails = HelperC2Lib.GetHeaderDetails(packets[i]);
                    string RoleDetails = packets[i].msgDataRole.ToString() + "/" + packets[i].msgPwrRole.ToString() + HeaderDetails;
                    CVSmessage += RoleDetails + ",";
                    string strMsgID = packets[i].msgID.ToString();
                    CVSmessage += strMsgID + ",";
                    string strMsgDescription = packets[i].MsgDesc;

                    // For accepted EPR load messages in the EPR category, the description is
                    // replaced by the configured load followed by A.
                    if (packets[i].msgType == MsgType.eprLoadAccepted && packets[i].m_MsgCategory == MsgCatagory.EPR_Message)
                    {
                        strMsgDescription = (packets[i].EloadConfiguredLoad).ToString() + "A";
                    }
                    CVSmessage += strMsgDescription + ",";

                    string hexstring1 = "0x" + packets[i].Header.ToString("X4"); ;
                    CVSmessage += hexstring1 + ",";

                    string DecodedData = "";
                    string RawData = "";
                    if (packets[i] != null)
                    {
                        (DecodedData, RawData) = DecodedPacketFormat(packets[i]);
                    }

                    CVSmessage += '"' + DecodedData + '"' + ",";
                    CVSmessage += '"' + RawData + '"' + ",";

                    string hexstring = "";
                    // Payload bytes are written as 0x followed by two hex digits, each followed by
                    // a dash: 0x01 and 0xA0 give 0x01-0xA0-.
                    for (int sp = 0; sp < packets[i].PdoByteList.Count; sp++)
                    {
                        hexstring = hexstring + "0x" + packets[i].PdoByteList[sp].ToString("X").PadLeft(2, '0') + "-";
                    }
                    CVSmessage += hexstring + ",";

                    string Afterswap = packets[i].Afterswap;
                    CVSmessage += Afterswap + ",";

                    string Beforeswap = packets[i].Beforeswap;
                    CVSmessage += Beforeswap + ",";

                    tsw.WriteLine(CVSmessage);
                }

                tsw.Close();
            }
        }
        /// <summary>
        /// Returns the decoded text as lines joined with newlines, together with the payload bytes
        /// as hex. A DPCD payload gives a register count, one line per register and its sub-fields,
        /// and the register values as raw bytes. An EDID payload is decoded only when the address
        /// is 0 to 127 and the top field is BlockName. Every other case, and any exception, gives
        /// two empty strings.
        /// </summary>
        private (string, string) DecodedPacketFormat(PDMessage pktdata)
        {
            string strvalue = "";
            List<string> final_data_to_write = new List<string>();
            List<byte> rawdata = new List<byte>();
            if (pktdata == null || pktdata.AUXPldInfo == null)
            {
                return ("", "");
            }

            try
            {
                if (pktdata.AUXPldInfo is DPCDPayload m_dpcd_payload)
                {
                    final_data_to_write.Add($"Registers Count: {m_dpcd_payload.MainElements.Count}");
                    for (int loop_index = 0; loop_index < m_dpcd_payload.MainElements.Count; loop_index++)
                    {
                        DPCDPldMainEle mainele = m_dpcd_payload.MainElements[loop_index];
                        rawdata.Add((byte)mainele.Value);
                        final_data_to_write.Add($"---{mainele.MainFldName} ({Helpers.hexConversionValue(mainele.Addr, null, true)}) : {Helpers.hexConversionValue(mainele.Value)}---");
                        List<DPCDPldSubEle> subeles = mainele.PldSubElements;
                        if (subeles != null)
                        {
                            foreach (DPCDPldSubEle subele in subeles)
                            {
                                final_data_to_write.Add($"{subele.SubFldDispName} : {Helpers.hexConversionValue(subele.Value)} : {subele.BitRangeDesc}");
                            }
                        }
                    }
                    strvalue = Helpers.hexConversionValue(0, rawdata.ToArray());
                }
                else if(pktdata.Address >= 0 && pktdata.Address <= 127 && pktdata.AUXPldInfo is EDIDPayload edidpld)
                {
                    if (edidpld.FldName == EDIDFldName.BlockName)
                    {
                        List<EDIDPayload> EDIDBlocks = edidpld.SubFlds;
                        foreach (EDIDPayload blocks in EDIDBlocks)
                        {
                            final_data_to_write.Add($"---{blocks.FldName}---");
                            List<EDIDPayload> subblocks = blocks.SubFlds;
                            foreach (EDIDPayload subblk in subblocks)
                            {
                                final_data_to_write.Add($"{subblk.FldName} : {subblk.ByteRangeDesc}");
                                rawdata.AddRange(subblk.PldData);
                                final_data_to_write.Add("Payload : " + Helpers.hexConversionValue(0, subblk.PldData.ToArray()));
                            }
                        }
                        strvalue = Helpers.hexConversionValue(0, rawdata.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing data: " + ex.Message);
                return ("", "");
            }
            return (string.Join("\n", final_data_to_write), strvalue);
        }

        /// <summary>
        /// Clears the per-run data without touching threads or the board: the test name, port A's
        /// messages and raw data, the waveform dictionaries, the data manager, both packet
        /// counters, the plot index and the plot folder location. Port B's decoded messages are not
        /// cleared here.
        /// </summary>
        public void ResetLSADC_CCLine_Data()
        {
            try
            {
                m_Testname = "";
                m_objCClinestreamer_PortA.ResetMessageDetails();
                m_objCClinestreamer_PortA.ResetRawData();
                GetCCLineMsg.Clear();
                GetAssertionMsgs.Clear();
                dictBrivatraWmfQDSignalData = new Dictionary<int, BRIVATRAWfm>();
                dictBrivatraWmfSignalData = new Dictionary<int, BRIVATRAWfm>();
                m_LSDCTimeStamps = new List<LSADCDebugData>();
                FWAppObj.FWHost.RTDataManager.ResetDataManager();
                m_objCClinestreamer_PortA.objpdDecode.m_TotalPacketCount = 0;
                m_objCClinestreamer_PortB.objpdDecode.m_TotalPacketCount = 0;
                PDmessageDecodeEngine.m_plotind = 0;
                WritePacketDatatoFile.Resetpreviousdata();
                FWAppObj.FWHost.RTDataManager.m_StrSignalPlotFolderLoc = "";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error,
                "DataStreamservice : ResetLSADC_CCLine_Data() -> ", e
                );
            }
        }
        /// <summary>
        /// Replaces the contents of port A's message list in place, so readers of GetCCLineMsg see
        /// the given packets.
        /// </summary>
        public void AddDummyPackets(List<PDMessage> packets)
        {
            m_objCClinestreamer_PortA.objpdDecode.m_MsgList.Clear();
            m_objCClinestreamer_PortA.objpdDecode.m_MsgList.AddRange(packets);
        }
        public void AddDummyAssertions(List<PDMessage> assertions)
        {
            m_objCClinestreamer_PortA.objpdDecode.m_AssertionMsgs.Clear();
            m_objCClinestreamer_PortA.objpdDecode.m_AssertionMsgs.AddRange(assertions);
        }

        /// <summary>
        /// Applies the LSADC setup for the Gen2 controller. It builds a padded channel set, resets
        /// the LSADC, and starts CC-line packet timing and message streaming for one port only: B
        /// when port B is enabled, A otherwise. It then configures ADC0 to ADC2 from the padded
        /// set, turns averaging off, sets mode 0, enables each ADC whose list is not empty, sets
        /// each ADC's sample rate from m_SubSampleRatio, and enables sub-sampling on the unpadded
        /// channels.
        /// </summary>
        public bool ConfigStreamerForC2Gen2()
        {
            bool status = false;

            try
            {
                uint FILTER_IND = LSADC_FPGA_FILTER_IND;
                uint VOLT_QUAT = LSADC_FPGA_QUATI_VOLT;

                if (FWAppObj.FWHost != null)
                {

                    // The padding step also appends the converted Gen2 channels to
                    // m_AdcChnConfig's own lists, so the enable decisions below see those lists
                    // after the append.
                    LSADC_Configuration adcconfigDummychnl = AddADCDummychnls_ToGetEqualNoOfSamplesFromAll_3ADCForGen2(m_AdcChnConfig);
                    WriteGen2ChannelListToDebugLogger(adcconfigDummychnl);
                    m_c2Gen2Tester.ResetLSADC(true);
                    
                    if (!m_EnablePortB)
                    {
                        m_c2Gen2Tester.ConfigCClinePktStreaming_TimeStartStop(true, (int)CommunicationPORT.Port_A_Comm);                                     
                    }
                    else
                    {
                        m_c2Gen2Tester.ConfigCClinePktStreaming_TimeStartStop(true, (int)CommunicationPORT.Port_B_Comm);
                    }

                    if (!m_EnablePortB)
                    {
                        //Port A CC1 and CC2
                        m_c2Gen2Tester.ConfigCClinePktStreamMsg_StartStop(true, (int)CommunicationPORT.Port_A_Comm);
                    }
                    else
                    {
                        m_c2Gen2Tester.ConfigCClinePktStreamMsg_StartStop(true, (int)CommunicationPORT.Port_B_Comm);
                    }

                    bool enable_Sonic_Adc0_adc1_adc2 = false;
                    bool enable_Sonic_Adc1_adc1_adc2 = false;
                    bool enable_Sonic_Adc2_adc1_adc2 = false;
                    if (m_AdcChnConfig.Gen2_ADC0_Channels.Count > 0)
                    {
                        enable_Sonic_Adc0_adc1_adc2 = true;
                    }
                    if(m_AdcChnConfig.Gen2_ADC1_Channels.Count>0)
                    {
                        enable_Sonic_Adc1_adc1_adc2 = true;
                    }
                    if(m_AdcChnConfig.Gen2_ADC2_Channels.Count > 0)
                        enable_Sonic_Adc2_adc1_adc2 = true;

                    List<C2Gen2_LSADC_Channel> c2Gen2Channels = adcconfigDummychnl.GetAllGen2Channels();

                    m_c2Gen2Tester.ConfigureLSADC(FWAppObj.FWHost.RTDataManager.Get_C2Gen2_LSADC0_Channels(c2Gen2Channels), LSADC_SPI_CLOCK.SPI_CLK_DIV20,(int)LSADC.ADC0);
                    m_c2Gen2Tester.ConfigureLSADC(FWAppObj.FWHost.RTDataManager.Get_C2Gen2_LSADC1_Channels(c2Gen2Channels), LSADC_SPI_CLOCK.SPI_CLK_DIV20,(int)LSADC.ADC1);
                    m_c2Gen2Tester.ConfigureLSADC(FWAppObj.FWHost.RTDataManager.Get_C2Gen2_LSADC2_Channels(c2Gen2Channels), LSADC_SPI_CLOCK.SPI_CLK_DIV20,(int)LSADC.ADC2);
                    m_c2Gen2Tester.EnableLSADCAverager((int)c2Gen2AverageCountType.averageCount0);// Remove averaging.
                    m_c2Gen2Tester.SetLSADCOperationMode(0);
                    m_c2Gen2Tester.EnableLSADCs(enable_Sonic_Adc0_adc1_adc2, enable_Sonic_Adc1_adc1_adc2, enable_Sonic_Adc2_adc1_adc2,false);
                    
                    m_c2Gen2Tester.ConfigureSampleRate((int)LSADC.ADC0, m_SubSampleRatio); //ADC0
                    m_c2Gen2Tester.ConfigureSampleRate((int)LSADC.ADC1, m_SubSampleRatio); //ADC1
                    m_c2Gen2Tester.ConfigureSampleRate((int)LSADC.ADC2, m_SubSampleRatio); //ADC2
                    m_c2Gen2Tester.EnableSubSamplerForLSADCs(m_AdcChnConfig.GetAllGen2Channels());
                }
            }
            catch (Exception e)
            {
                status = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PD3_CTS_Factory-> ConfigStreamer()" + e?.ToString());
            }
            return status;
        }
        /// <summary>
        /// Sorts the configured channels by ADC into a new configuration and appends them to the
        /// input's Gen2 lists. If only one ADC has channels, it returns the input itself. Otherwise
        /// it pads each ADC with unused channel indexes up to the largest count. For example, ADC0
        /// with 3 channels, ADC1 with {9} and ADC2 empty become ADC1 {9, 10, 11} and ADC2 {18, 19,
        /// 20}.
        /// </summary>
        private LSADC_Configuration AddADCDummychnls_ToGetEqualNoOfSamplesFromAll_3ADCForGen2(LSADC_Configuration adcConfig)
        {
            LSADC_Configuration dummyConfig = new LSADC_Configuration();
            if (adcConfig != null)
            {
                List<C2Gen2_LSADC_Channel> c2Gen2Channels = FWAppObj.FWHost.RTDataManager.Convert_LSADC_Channels_To_C2Gen2_LSADC_Channels(adcConfig);
                dummyConfig.AddGen2ChannelConfiguration(c2Gen2Channels.ToArray());
                adcConfig.Gen2_ADC0_Channels.AddRange(dummyConfig.Gen2_ADC0_Channels);
                adcConfig.Gen2_ADC1_Channels.AddRange(dummyConfig.Gen2_ADC1_Channels);
                adcConfig.Gen2_ADC2_Channels.AddRange(dummyConfig.Gen2_ADC2_Channels);
                if (adcConfig.Gen2_ADC0_Channels.Count > 0)
                {
                    if (adcConfig.Gen2_ADC1_Channels.Count == 0 && adcConfig.Gen2_ADC2_Channels.Count == 0)
                        return adcConfig;
                }
                else if (adcConfig.Gen2_ADC1_Channels.Count > 0)
                {
                    if (adcConfig.Gen2_ADC0_Channels.Count == 0 && adcConfig.Gen2_ADC2_Channels.Count == 0)
                        return adcConfig;
                }
                else if (adcConfig.Gen2_ADC2_Channels.Count > 0)
                {
                    if (adcConfig.Gen2_ADC0_Channels.Count == 0 && adcConfig.Gen2_ADC1_Channels.Count == 0)
                        return adcConfig;
                }

                int highestSubscriptionCount = 0;

                if (adcConfig.Gen2_ADC0_Channels.Count > adcConfig.Gen2_ADC1_Channels.Count)
                {
                    if (adcConfig.Gen2_ADC0_Channels.Count > adcConfig.Gen2_ADC2_Channels.Count)
                        highestSubscriptionCount = adcConfig.Gen2_ADC0_Channels.Count;
                    else
                        highestSubscriptionCount = adcConfig.Gen2_ADC2_Channels.Count;
                }
                else
                {
                    if (adcConfig.Gen2_ADC1_Channels.Count > adcConfig.Gen2_ADC2_Channels.Count)
                        highestSubscriptionCount = adcConfig.Gen2_ADC1_Channels.Count;
                    else
                        highestSubscriptionCount = adcConfig.Gen2_ADC2_Channels.Count;
                }
                // Each call pads the ADC with fewer channels in one pair, and the second ADC of
                // the pair when their counts are equal. Padding an ADC already at the target count
                // adds nothing.
                AddDummychnlsForGen2(dummyConfig, highestSubscriptionCount, adcConfig.Gen2_ADC0_Channels.Count < adcConfig.Gen2_ADC1_Channels.Count ? 0 : 1);
                AddDummychnlsForGen2(dummyConfig, highestSubscriptionCount, adcConfig.Gen2_ADC0_Channels.Count < adcConfig.Gen2_ADC2_Channels.Count ? 0 : 2);
                AddDummychnlsForGen2(dummyConfig, highestSubscriptionCount, adcConfig.Gen2_ADC1_Channels.Count < adcConfig.Gen2_ADC2_Channels.Count ? 1 : 2);

                int PortAcount = dummyConfig.Gen2_ADC0_Channels.Count;
                int PortBCount = dummyConfig.Gen2_ADC1_Channels.Count;
                int PortC_count = dummyConfig.Gen2_ADC2_Channels.Count;

                // If padding could not equalize the counts, each list is cut to a multiple of the
                // smallest count. For example, counts 5, 3 and 3 leave 3, 3 and 3.
                if (PortAcount != PortBCount || PortBCount != PortC_count)
                {
                    int highestsamplecount = Math.Min(Math.Min(PortAcount, PortBCount), PortC_count);
                    int remainingsamplesPortAChannel = PortAcount % highestsamplecount;
                    int remainingsamplesPortBChannel = PortBCount % highestsamplecount;
                    int remainingsamplesDp_Dm_Channel = PortC_count % highestsamplecount;

                    dummyConfig.Gen2_ADC0_Channels.RemoveRange(PortAcount - remainingsamplesPortAChannel, remainingsamplesPortAChannel);
                    dummyConfig.Gen2_ADC1_Channels.RemoveRange(PortBCount - remainingsamplesPortBChannel, remainingsamplesPortBChannel);
                    dummyConfig.Gen2_ADC2_Channels.RemoveRange(PortC_count - remainingsamplesDp_Dm_Channel, remainingsamplesDp_Dm_Channel);
                }
            }

            return dummyConfig;
        }
        /// <summary>
        /// Adds the lowest unused indexes from the ADC's own range (ADC0 0 to 8, ADC1 9 to 17, ADC2
        /// 18 to 26) until the list reaches highschnls. Each range has 9 indexes, so a target above
        /// 9 leaves the list short. Any other adc value adds nothing.
        /// </summary>
        private void AddDummychnlsForGen2(LSADC_Configuration adccnl, int highschnls, int adc)
        {
            int sttchnl = 0;
            int lastchnl = 0;
            int requireddummychnl = highschnls;

            if (adc == (int)LSADC.ADC0)
            {
                sttchnl = 0;
                requireddummychnl = highschnls - adccnl.Gen2_ADC0_Channels.Count;
                lastchnl = 8;
            }
            else if (adc == (int)LSADC.ADC1)
            {
                sttchnl = 9;
                requireddummychnl = highschnls - adccnl.Gen2_ADC1_Channels.Count;
                lastchnl = 17;
            }
            else if (adc == (int)LSADC.ADC2)
            {
                sttchnl = 18;
                requireddummychnl = highschnls - adccnl.Gen2_ADC2_Channels.Count;
                lastchnl = 26;
            }
            {

                for (int i = sttchnl; i <= lastchnl; i++)
                {
                    if (requireddummychnl > 0)
                    {

                        C2Gen2_LSADC_Channel channel = (C2Gen2_LSADC_Channel)i;
                        if (adc == (int)LSADC.ADC0)
                        {
                            if (!adccnl.Gen2_ADC0_Channels.Contains(channel))
                            {
                                adccnl.Gen2_ADC0_Channels.Add(channel);
                                requireddummychnl--;
                            }
                        }
                        else if (adc == (int)LSADC.ADC1)
                        {
                            if (!adccnl.Gen2_ADC1_Channels.Contains(channel))
                            {
                                adccnl.Gen2_ADC1_Channels.Add(channel);
                                requireddummychnl--;
                            }
                        }
                        else if (adc == (int)LSADC.ADC2)
                        {
                            if (!adccnl.Gen2_ADC2_Channels.Contains(channel))
                            {
                                adccnl.Gen2_ADC2_Channels.Add(channel);
                                requireddummychnl--;
                            }
                        }
                    }
                }
            }
        }
    }
}
