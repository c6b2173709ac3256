/*
 * Drives a tester device through a shared firmware API and global host state: it selects the
 * protocol and capture or generate mode, sets sink or source roles, starts and stops capture,
 * queries decoded PD messages, reads and writes DPCD and EDID registers, controls HPD and sets
 * link-training parameters. SetOperationMode stores the protocol in FWAppObj.FWHost, and
 * SetControllerMode, StartCapture and the HPD methods branch on it later, so it must be called
 * first. Register methods clear ErrorMsg on entry and set it on failure so that GetErrorMsg can
 * report it. UpdateRegisterData queues DPCD start addresses that WriteRegisterData pushes and then
 * clears, and ReadRegisterData(false) keeps an EDID snapshot that the EDID write path compares
 * against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivatra.Core.APIController;
using NorveVo;
using AppFrameWork;
using Brivatra.AppController;
using EthernetRead;
using BeltaRex;
using SelvaDex;
using Brivatra.Helper;
using System.Reflection;
using DPAuxDecoder.Models;
using DPAuxDecoder.Enums;
using HDMIProtocolDecode;


namespace LanriNex.BRIVATRA_API_Lib
{
    #region Public Class

    /// <summary>
    /// Holds no device connection of its own; connection checks go either to
    /// m_SBHDMICenter.ConnectStatus() or to the shared DataHandle singleton, and most work is
    /// delegated to AppController and the firmware API.
    /// </summary>
    public class BrivatraSBController
    {
        #region Private members
        /// <summary>
        /// PD controller used by SetVendorDefinedMessageResponse; SetPDController can replace it
        /// but never leaves it null.
        /// </summary>
        private PD_Controller m_SBController;
        private DataHandle _dataHandleObj;
        /// <summary>
        /// Its ConnectStatus() gates GetControllerMode, the register read and write methods and the
        /// HPD methods, while other methods check _dataHandleObj.IsDeviceConnected() instead.
        /// </summary>
        private GRLEMAPI m_SBHDMICenter;
        private NorveVo.C2SnifferNew m_objSniffer;
        /// <summary>
        /// True from StartCapture until StopCapture; it stops a second StartCapture from restarting
        /// the streamer and is reported inverted by GetCaptureStatus.
        /// </summary>
        private bool StreamerStatus = false;
        private bool m_hostCreated = false;
        /// <summary>
        /// Built by SetOperationMode as the mode name plus "Mode" (for example "CaptureMode") and
        /// parsed back by GetOperationMode; stays empty until a non-HDMI, non-None protocol is
        /// accepted.
        /// </summary>
        string TesterOperationMode = string.Empty;
        /// <summary>
        /// DPCD start addresses queued by UpdateRegisterData and sent in one batch by
        /// WriteRegisterData(true), which then empties it; repeated addresses are not filtered out.
        /// </summary>
        List<int> DPCDAddressInfo = null;
        /// <summary>
        /// Snapshot of the cached EDID bytes taken by ReadRegisterData(false); the EDID branch of
        /// WriteRegisterData compares it with the bytes staged before its own read-back.
        /// </summary>
        List<byte> EDIDRegisterData = null;

        /// <summary>
        /// Status codes that the register methods return cast to int, or use as dictionary keys.
        /// </summary>
        private enum ErrorType
        {
            NoError = 0,
            ReadError = -1,
            WriteError = -2,
            other = -3
        }

        /// <summary>
        /// Text of the last register-method failure; each of those methods clears it on entry, so
        /// it describes only the latest call.
        /// </summary>
        private string ErrorMsg = string.Empty;

        #endregion

        /// <summary>
        /// Takes the DataHandle singleton, so every instance shares one device connection object;
        /// the two lists start empty rather than null so later Add and Clear calls need no null
        /// checks.
        /// </summary>
        public BrivatraSBController()
        {
            m_SBController = new PD_Controller();
            _dataHandleObj = EthernetRead.DataHandle.Instance;
            m_SBHDMICenter = new GRLEMAPI();
            m_objSniffer = new C2SnifferNew(new List<LSADCChannel>());
            DPCDAddressInfo = new List<int>();
            EDIDRegisterData = new List<byte>();
        }

        /// <summary>
        /// Works from the protocol that SetOperationMode stored, not from a parameter. PD switches
        /// the sniffer to Cable2 and DP alt mode to Cable1, while DP legacy leaves the sniffer as
        /// it is. The int results of the role setters are discarded, so the caller gets no success
        /// signal.
        /// </summary>
        public void SetControllerMode(OperationRole operation)
        {
            // A PG role or an HDMI protocol skips every branch and only prints the console note
            // below.
            if ((operation != OperationRole.PG) && FWAppObj.FWHost.ProtocolName != ProtocolName.HDMI)
            {

                if (FWAppObj.FWHost.ProtocolName == ProtocolName.PD)
                {
                    FWAppObj.FWHost.SnifferMode = SnifferState.Cable2;

                    if (operation == OperationRole.Sink)
                    {
                        SetPDTesterRoleToSink();
                    }
                    else
                    {
                        SetPDTesterRoleToSource();
                    }

                }
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_alt_mode)
                {
                    FWAppObj.FWHost.SnifferMode = SnifferState.Cable1;
                    if (operation == OperationRole.Sink)
                    {
                        SetDPTesterRoleToSink();
                    }
                    else
                    {
                        SetDPTesterRoleToSource();
                    }
                }
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_leg_mode)
                {
                    if (operation == OperationRole.Sink)
                    {
                        SetDPLegacyTesterRoleToSink();
                    }
                    else
                    {
                        SetDPLegacyTesterRoleToSource();
                    }

                }
                else
                {
                    // Reached when the stored protocol is None, that is, SetOperationMode has not
                    // accepted a protocol yet.
                    Console.WriteLine("Select the SetOperationMode First and then Proceed");
                }
            }
            else
            {
                Console.WriteLine("Only PD, DP Alt Mode and DP Standard or Supported");
            }
        }

        /// <summary>
        /// Passes the two bytes straight to the firmware API and returns its result unchanged.
        /// </summary>
        public int ConfigureVDM(byte MSB, byte LSB, OperationRole operation)
        {
            return _dataHandleObj.FwAPI.ConfigureVDM(MSB, LSB, operation);
        }

        /// <summary>
        /// The configuration goes through m_SBController, so a controller injected with
        /// SetPDController takes effect here; the int returned is the local ret, which stays 0.
        /// </summary>
        public int SetVendorDefinedMessageResponse(VDM_CMD cmdType, VendorDefinedMessage responseMessage, SOP_TYPE sopType = SOP_TYPE.SOP)
        {

            int ret = 0;
            m_SBController.Configure_VDM_Response(cmdType, responseMessage, sopType);

            return ret;
        }

        /// <summary>
        /// Returns up to 512 DPCD bytes from startadress, or an empty list when the device is
        /// offline, the count is outside 1..512, the DUT read never completes or any call throws;
        /// each failure is logged instead of thrown. In source mode the worst case is about 2.5 s:
        /// a 500 ms wait plus 20 polls with 100 ms each.
        /// </summary>
        public List<byte> ReadDPCDFromTesterwithSTadd(uint startadress, int numberofbytes)
        {
            List<byte> ReadData = new List<byte>();
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    if ((numberofbytes > 0) && (numberofbytes <= 512))
                    {
                        // As sink the tester reads its own DPCD and is given a fixed 100 ms with
                        // no status polling.
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        {
                            _dataHandleObj.FwAPI.GetDataFromDPCD(startadress, numberofbytes);
                            CommonHelper.Sleep(100);
                        }
                        else
                        {
                            // As source the request goes to the DUT, which answers later, so
                            // completion is polled below.
                            _dataHandleObj.FwAPI.GetDUTDataFromDPCD(startadress, numberofbytes);
                            CommonHelper.Sleep(500);
                            var Status = 0;
                            int count = 0, max_count = 20;

                            // Each pass polls once and then sleeps 100 ms, even when the poll
                            // already reports completion with status 1.
                            while (count < max_count)
                            {
                                count++;
                                Status = _dataHandleObj.FwAPI.GetDPCDReadStatus();
                                CommonHelper.Sleep(100);
                                if (Status == 1)
                                    break;
                            }

                            // Only a final status of 0 aborts; any other value that is not 1 falls
                            // through to the buffer read.
                            if (Status == 0)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, "DPCD Data didn't receive from the tester");
                                return ReadData;
                            }
                        }
                        // GetRange throws when the buffer holds fewer than numberofbytes entries;
                        // the catch below logs it and the empty list is returned.
                        ReadData = _dataHandleObj.FwAPI.GetDUTData().ToList().GetRange(0, numberofbytes);
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, MethodBase.GetCurrentMethod().Name + " => Valid Count to Read DPCD 512 bytes Max");
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, MethodBase.GetCurrentMethod().Name + " => Device not Connected");
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, MethodBase.GetCurrentMethod().Name + " => " + ex.Message);
            }

            return ReadData;
        }
        /// <summary>
        /// Frames a VDM as four header bytes followed by the payload, and sends it only when the
        /// device is connected; the return is 0 whether or not it was sent. Example: Enter_Mode
        /// with SOP and a two-word payload gives 8 payload bytes and the header 0x83, 0x02, 0x4F,
        /// 0x20.
        /// </summary>
        public int SendVendorDefinedMessage(VendorDefinedMessage initiateMessage, VDM_CMD cmdType, SOP_TYPE sopType = SOP_TYPE.SOP)
        {
            int ret = 0;
            byte CommandType = 0;
            byte SOP = 0;
            // Only plain SOP gets a command byte; for any other SOP type the first byte stays 0,
            // and a command not listed below leaves the code at 0 and yields 0x80.
            if (sopType == SOP_TYPE.SOP)
            {
                if (cmdType == VDM_CMD.Discover_Identity)
                    CommandType = 0x00;
                else if (cmdType == VDM_CMD.Discover_SVIDS)
                    CommandType = 0x1;
                else if (cmdType == VDM_CMD.Discover_MODES)
                    CommandType = 0x02;
                else if (cmdType == VDM_CMD.Enter_Mode)
                    CommandType = 0x03;
                else if (cmdType == VDM_CMD.Exit_Mode)
                    CommandType = 0x04;
                else if (cmdType == VDM_CMD.Attention)
                    CommandType = 0x05;
                else if (cmdType == VDM_CMD.DisplayPort_Status_Update)
                    CommandType = 0x06;
                else if (cmdType == VDM_CMD.DisplayPort_Configure)
                    CommandType = 0x07;

                // Bit 7 is set on top of the command code, so for example Discover_MODES (0x02)
                // becomes 0x82.
                SOP = (byte)(CommandType | 0x80);
            }


            // GetByteData returns 32-bit words, and UsbPDHelper converts them into the byte list
            // sent to the tester.
            List<uint> VDM = initiateMessage.GetByteData();
            List<byte> VDMByte = UsbPDHelper.ConvertUNITtoBYTE(VDM);

            int count = 1;
            // Word count derived from the byte total, so 8 bytes give 2; the initial 1 is always
            // overwritten.
            count = (VDMByte.Count) / 4;

            List<byte> SendDataConstantBytes = new List<byte>();
            SendDataConstantBytes.Add(SOP);
            SendDataConstantBytes.Add((byte)count);
            SendDataConstantBytes.Add((byte)(0x40 | 0x0F));
            // The word count goes into the upper nibble, and the byte cast drops higher bits, so a
            // count of 16 would become 0x00.
            SendDataConstantBytes.Add((byte)(count << 4));
            SendDataConstantBytes.AddRange(VDMByte);
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.Configure_VDM_Response(SendDataConstantBytes);
            }
            return ret;
        }

        /// <summary>
        /// Both sources come from the port-A line streamer: true returns its full TotalmsgList of
        /// bus events, and false returns only its decoder's m_MsgList. The freshly allocated list
        /// is replaced in both branches.
        /// </summary>
        public List<PDMessage> GetMessages(bool includeAllBusEvents = true)
        {
            List<PDMessage> msgList = new List<PDMessage>();
            if (includeAllBusEvents)
            {
                msgList = AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.TotalmsgList;
            }
            else
            {
                msgList = AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_MsgList;
            }
            return msgList;
        }
        /// <summary>
        /// Empties only the decoder's m_MsgList, the list that GetMessages(false) returns, and
        /// returns 0.
        /// </summary>
        public int ClearPDMessages()
        {
            int ret = 0;
            AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.objpdDecode.m_MsgList.Clear();
            return ret;
        }
        /// <summary>
        /// HDMI and None are ignored silently, leaving all host state unchanged. For the others the
        /// protocol becomes the global ProtocolName, and CommonHelper.ConfigureModeValue is set to
        /// 2, 3 or 4 for PD, DP alt and DP legacy. Only PD and DP alt also choose a sniffer cable.
        /// </summary>
        public void SetOperationMode(ProtocolName protocolSelected, OperationMode operationMode)
        {
            if (protocolSelected != ProtocolName.HDMI && protocolSelected != ProtocolName.None)
            {
                FWAppObj.FWHost.ProtocolName = protocolSelected;

                if (protocolSelected == ProtocolName.PD)
                {
                    FWAppObj.FWHost.SnifferMode = SnifferState.Cable2;
                    CommonHelper.ConfigureModeValue = 2;
                }
                else if (protocolSelected == ProtocolName.DP_alt_mode)
                {
                    FWAppObj.FWHost.SnifferMode = SnifferState.Cable1;
                    CommonHelper.ConfigureModeValue = 3;
                }
                else if (protocolSelected == ProtocolName.DP_leg_mode)
                {
                    CommonHelper.ConfigureModeValue = 4;

                }
                AppController.SelectMode(operationMode);

                // Remembered as text (for example Generate gives "GenerateMode") so that
                // GetOperationMode can recover it.
                TesterOperationMode = "" + operationMode.ToString() + "Mode";

                if (operationMode == OperationMode.Capture)
                    FWAppObj.FWHost.AppModePage = AppModePage.CapturePage;
                else
                    FWAppObj.FWHost.AppModePage = AppModePage.GeneratePage;

            }
        }

        /// <summary>
        /// Returns a boxed OperationMode, or an empty string if no mode was stored, so callers must
        /// check the runtime type; any stored text without "Generate" maps to Capture.
        /// </summary>
        public object GetOperationMode()
        {
            if (!string.IsNullOrEmpty(TesterOperationMode))
            {
                if (TesterOperationMode.Contains(OperationMode.Generate.ToString()))
                {
                    return OperationMode.Generate;
                }
                else
                {
                    return OperationMode.Capture;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Ignored while a capture is flagged as running. The timestamp gets a protocol prefix, for
        /// example "PD_" plus the helper's timestamp. HDMI and None still set the flag and
        /// timestamp but start no capture.
        /// </summary>
        public void StartCapture()
        {
            if (StreamerStatus == false)
            {
                StreamerStatus = true;
                string Ptype = FWAppObj.FWHost.ProtocolName == ProtocolName.DP_alt_mode ? "DP_Alt_Mode_" :
                    FWAppObj.FWHost.ProtocolName == ProtocolName.DP_leg_mode ? "DP_Legacy_" :
                    FWAppObj.FWHost.ProtocolName == ProtocolName.PD ? "PD_" :
                    FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI ? "HDMI_" : "_";

                FWAppObj.FWHost.StreamerTimestamp = Ptype +  CommonHelper.GetTimestampDetails();

                if (FWAppObj.FWHost.ProtocolName == ProtocolName.PD)
                    AppController.StartCapture();
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_alt_mode || FWAppObj.FWHost.ProtocolName == ProtocolName.DP_leg_mode)
                    AppController.StartCaptureDP();

            }
        }
        /// <summary>
        /// Clears the flag and stops capture without checking whether a capture was running.
        /// </summary>
        public void StopCapture()
        {
            StreamerStatus = false;
            AppController.StopCapture();
        }

        /// <summary>
        /// Reports 0 while StartCapture's flag is set and 1 once stopped, the reverse of the flag's
        /// own sense.
        /// </summary>
        public int GetCaptureStatus()
        {
            int CurrentStatus = 0;

            if (StreamerStatus == false)
                CurrentStatus = 1;

            return CurrentStatus;
        }

        /// <summary>
        /// Returns 0 for sink, 1 for any other selection and -1 when the device is not connected;
        /// the value comes from host state, not from a device query.
        /// </summary>
        public int GetControllerMode()
        {
            if (m_SBHDMICenter.ConnectStatus())
            {
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                    return 0;
                else
                    return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Pass-through to the firmware attach command; its status is returned as is.
        /// </summary>
        public int Attach()
        {
            return _dataHandleObj.FwAPI.Control_Command(ControlCmds.ATTACH);
        }

        /// <summary>
        /// Pass-through to the firmware detach command; its status is returned as is.
        /// </summary>
        public int Detach()
        {
            return _dataHandleObj.FwAPI.Control_Command(ControlCmds.DETACH);
        }

        /// <summary>
        /// The host selection and ExecutionEngine.PdRoleSwap are set before the firmware call and
        /// are not rolled back if that call fails.
        /// </summary>
        private int SetPDTesterRoleToSink()
        {
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Sink;
            ExecutionEngine.PdRoleSwap = false;
            return _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Sink);
        }
        /// <summary>
        /// Mirrors the sink setter with PdRoleSwap set to true.
        /// </summary>
        private int SetPDTesterRoleToSource()
        {
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Source;
            ExecutionEngine.PdRoleSwap = true;
            return _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Source);
        }
        /// <summary>
        /// Sets the PD role on the firmware before the DP role; the PD call's result is discarded
        /// and only the DP role's result is returned.
        /// </summary>
        private int SetDPTesterRoleToSink()
        {
            FWAppObj.FWHost.PDOperationSelection = PDOperSelect.PDSink;
            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Sink);
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Sink;
            ExecutionEngine.DpRoleSwap = false;
            return _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Sink);
        }
        /// <summary>
        /// Mirrors the DP sink setter with source roles and DpRoleSwap set to true.
        /// </summary>
        private int SetDPTesterRoleToSource()
        {
            FWAppObj.FWHost.PDOperationSelection = PDOperSelect.PDSource;
            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Source);
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Source;
            ExecutionEngine.DpRoleSwap = true;
            return _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Source);
        }
        /// <summary>
        /// Sets the legacy role and then the generic DP role; only the second call's result is
        /// returned.
        /// </summary>
        private int SetDPLegacyTesterRoleToSink()
        {
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Sink;
            ExecutionEngine.DpLegRoleSwap = false;
            _dataHandleObj.FwAPI.SetDPLegacyTesterRole(OperationRole.Sink);
            FWAppObj.FWHost.PDOperationSelection = PDOperSelect.PDSink;
            return _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Sink);
        }
        /// <summary>
        /// Mirrors the legacy sink setter with source roles and DpLegRoleSwap set to true.
        /// </summary>
        private int SetDPLegacyTesterRoleToSource()
        {
            FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.Source;
            ExecutionEngine.DpLegRoleSwap = true;
            _dataHandleObj.FwAPI.SetDPLegacyTesterRole(OperationRole.Source);
            FWAppObj.FWHost.PDOperationSelection = PDOperSelect.PDSource;
            return _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Source);
        }

        /// <summary>
        /// Pass-through to the firmware switch into DP over Type-C.
        /// </summary>
        public int EnterToDPAltMode()
        {
            return _dataHandleObj.FwAPI.SwitchToDPOverTypeC();
        }
        /// <summary>
        /// Pass-through to the firmware switch into DP legacy.
        /// </summary>
        public int EnterToDPStandardMode()
        {
            return _dataHandleObj.FwAPI.SwitchToDpLegacy();
        }
        /// <summary>
        /// Pass-through to the firmware EnterInFVT call.
        /// </summary>
        public int EnterInFVT()
        {
            return _dataHandleObj.FwAPI.EnterInFVT();
        }

        /// <summary>
        /// Returns the assertion list typed as object; GetAssertionMsg converts it back.
        /// </summary>
        public object GetAssertionMessages()
        {
            List<PDMessage> msgListPDMsg = new List<PDMessage>();
            msgListPDMsg = AppController.ObjCtrlrHlpr.GetAssertionMsgs;
            return msgListPDMsg;
        }

        /// <summary>
        /// Returns the iOccur-th match (1-based) for the given severity, or null when there are
        /// fewer matches or iOccur is 0 or less. Example: in [Error, Warning, Error], iOccur 2 with
        /// Error returns the element at index 2.
        /// </summary>
        public object GetAssertionMsg(MsgTypeSec msgTypeSec = MsgTypeSec.Error, int iOccur = 1)
        {
            PDMessage pdMsg = null;
            // The dynamic conversion restores the List<PDMessage> at run time.
            List<PDMessage> lstMessage = (dynamic)GetAssertionMessages();

            int iOccurCount = 0;
            for (int i = 0; i < lstMessage.Count; i++)
            {
                if (lstMessage[i].msgTypeSec == msgTypeSec)
                {
                    iOccurCount++;
                    if (iOccurCount == iOccur)
                    {
                        pdMsg = lstMessage[i];
                        break;
                    }
                }
            }
            return pdMsg;
        }

        /// <summary>
        /// Same 1-based occurrence search as GetAssertionMsg, run over every bus event from
        /// GetMessages().
        /// </summary>
        public object GetPDMsg(MsgType msgType = MsgType.eResetPD, int iOccur = 1)
        {
            PDMessage pdMsg = null;
            List<PDMessage> lstMessage = GetMessages();

            int iOccurCount = 0;
            for (int i = 0; i < lstMessage.Count; i++)
            {
                if (lstMessage[i].msgType == msgType)
                {
                    iOccurCount++;
                    if (iOccurCount == iOccur)
                    {
                        pdMsg = lstMessage[i];
                        break;
                    }
                }
            }
            return pdMsg;
        }

        /// <summary>
        /// Returns an empty string for a null message or when GetMessageName throws; the exception
        /// is logged.
        /// </summary>
        public string GetMsgName(PDMessage pdMsg)
        {
            string strMsgName = string.Empty;

            try
            {
                if (pdMsg != null)
                {
                    strMsgName = pdMsg.GetMessageName();
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, MethodBase.GetCurrentMethod().Name + ex);
            }

            return strMsgName;
        }

        /// <summary>
        /// Counts the PDOs of the first Source Capabilities message only and returns 0 when there
        /// is none; a null collection or null PdoList throws inside the try, is logged and also
        /// yields 0.
        /// </summary>
        public int GetListOfPDOFromPDMessage(List<PDMessage> msgCollec)
        {
            int noOfPdos = 0;
            try
            {
                List<PDOData> listofPDO = null;
                for (int i = 0; i < msgCollec.Count; i++)
                {
                    PDMessage tmpMessage = msgCollec[i];
                    if (tmpMessage.msgType == MsgType.eSrc_Cap)
                    {
                        listofPDO = tmpMessage.PdoList;
                        noOfPdos = listofPDO.Count;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.General, MethodBase.GetCurrentMethod().Name + ex);
            }
            return noOfPdos;
        }

        /// <summary>
        /// Resets the host's real-time data manager, which holds the captured data.
        /// </summary>
        public void ClearCaptureData()
        {
            FWAppObj.FWHost.RTDataManager.ResetDataManager();
        }
        /// <summary>
        /// A null argument installs a fresh controller, so m_SBController is never null afterwards.
        /// </summary>
        public void SetPDController(PD_Controller pdCtrler)
        {
            if (pdCtrler != null)
            {
                m_SBController = pdCtrler;
            }
            else { m_SBController = new PD_Controller(); }
        }
        /// <summary>
        /// Reads the CC-line list from the controller helper, which is a different source from the
        /// streamer lists used by GetMessages.
        /// </summary>
        public List<PDMessage> GetPDMessages()
        {
            List<PDMessage> msgListPDMsg = new List<PDMessage>();
            msgListPDMsg = AppController.ObjCtrlrHlpr.GetCCLineMsg;
            return msgListPDMsg;
        }

        /// <summary>
        /// Same 1-based occurrence search as GetPDMsg, run over the CC-line list.
        /// </summary>
        public object GetPDMessage(MsgType msgType = MsgType.eResetPD, int iOccur = 1)
        {
            PDMessage pdMsg = null;
            List<PDMessage> lstMessage = GetPDMessages();

            int iOccurCount = 0;
            for (int i = 0; i < lstMessage.Count; i++)
            {
                if (lstMessage[i].msgType == msgType)
                {
                    iOccurCount++;
                    if (iOccurCount == iOccur)
                    {
                        pdMsg = lstMessage[i];
                        break;
                    }
                }
            }
            return pdMsg;
        }
        /// <summary>
        /// Count of the CC-line list that GetPDMessages returns.
        /// </summary>
        public int GetTotalPDMessageCount()
        {
            int totalCount = 0;
            totalCount = AppController.ObjCtrlrHlpr.GetCCLineMsg.Count;
            return totalCount;
        }
        /// <summary>
        /// Returns null when iMsgInd is not below the list count.
        /// </summary>
        public PDMessage GetPDMessageFromIndex(int iMsgInd)
        {
            List<PDMessage> msgListPDMsg = new List<PDMessage>();
            PDMessage pdTmpMsg = null;
            msgListPDMsg = AppController.ObjCtrlrHlpr.GetCCLineMsg;
            if (msgListPDMsg.Count > iMsgInd)
            {
                pdTmpMsg = msgListPDMsg[iMsgInd];
            }
            return pdTmpMsg;
        }

        /// <summary>
        /// Asks AppController to read DPCD or EDID registers and returns 0 or -1 as ErrorType; an
        /// EDID read also refreshes EDIDRegisterData from the cached bytes for WriteRegisterData to
        /// compare.
        /// </summary>
        public int ReadRegisterData(bool isDPCD)
        {
            ErrorMsg = string.Empty;
            if (m_SBHDMICenter.ConnectStatus())
            {
                AppController.RegisterReadDpcd(isDPCD);

                if (!isDPCD)
                    EDIDRegisterData = DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();

                return (int)ErrorType.NoError;
            }
            else
            {
                ErrorMsg = "Error : Device is not Connected";
                return (int)ErrorType.ReadError;
            }
        }

        /// <summary>
        /// Returns a single-entry dictionary keyed by the status code, with the bytes as value, or
        /// null on error. The bound is checked against the cached register count. Example: with 256
        /// cached EDID bytes, start 250 and count 6 reach 256 and pass, while count 7 reaches 257
        /// and fails.
        /// </summary>
        public Dictionary<int, byte[]> ReadRegisterDataWithSTAddress(bool isDPCD, int startAddress, int numberofBytes = 1)
        {
            Dictionary<int, byte[]> dicReg = new Dictionary<int, byte[]>();
            ErrorMsg = string.Empty;

            byte[] ReadData = null;
            int retValue = (int)ErrorType.ReadError;

            int MaxBytes = startAddress + numberofBytes;
            if (MaxBytes > (isDPCD ? DataHandle.Instance.DPAUXDataSnk.RawDataDPCD.Count : DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Count))
            {
                ErrorMsg = "ERROR : Number of bytes exceeding the Max value";
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ERROR : Number of bytes exceeding the Max value");
                retValue = (int)ErrorType.ReadError;
            }
            else
            {
                ReadData = HDMIHelperMethds.GetDPRegisterData(isDPCD, startAddress, numberofBytes);
                retValue = (int)ErrorType.NoError;
            }
            // Callers read the one key to learn the status before using the value.
            dicReg.Add(retValue, ReadData);
            return dicReg;
        }

        /// <summary>
        /// Looks up a field and then a subfield in the decoded DPCD model and returns a
        /// single-entry dictionary of status code to value; on any failure the value is 0 and
        /// ErrorMsg names the cause.
        /// </summary>
        public Dictionary<int, byte> ReadDPCDRegisterDataWithName(DPCDFieldName fieldName, DPCDSubFields dPCDSub)
        {
            Dictionary<int, byte> dic = new Dictionary<int, byte>();
            int retValue = (int)ErrorType.ReadError;
            byte Result = 0;

            try
            {
                ErrorMsg = string.Empty;

                List<DPCDPldMainEle> MainElements = SRDecoderHelper.PktDataMang.DPSinkData.DPCDDecData.MainElements;
                if (MainElements != null)
                {
                    // Find returns the first main element with this name.
                    DPCDPldMainEle SelectedDPCDData = MainElements.Find(x => x.MainFldName == fieldName);
                    if (SelectedDPCDData != null)
                    {
                        List<DPCDPldSubEle> lisSubComp = SelectedDPCDData.PldSubElements;
                        DPCDPldSubEle SelectedDPCDSUb = lisSubComp.Find(x => x.SubFldName == dPCDSub);
                        if (SelectedDPCDSUb != null)
                        {
                            Result = (byte)SelectedDPCDSUb.Value;
                            retValue = (int)ErrorType.NoError;
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"ERROR : {dPCDSub} is not a subfield of {SelectedDPCDData.MainFldName}");
                            ErrorMsg = $"ERROR : {dPCDSub} is not a subfield of {SelectedDPCDData.MainFldName}";
                            retValue = (int)ErrorType.ReadError;
                        }

                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"ERROR : {fieldName} Is not a part of DPCDRegister List");
                        ErrorMsg = $"ERROR : {fieldName} Is not a part of DPCDRegister List";
                        retValue = (int)ErrorType.ReadError;
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ERROR :DPCD Register data  Is null here");
                    ErrorMsg = "ERROR :DPCD Register data  Is null here";
                    retValue = (int)ErrorType.ReadError;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ERROR : " + ex.Message);
                // ErrorMsg keeps the full exception text, while the log gets only its message.
                ErrorMsg = $"ERROR : {ex}";
                retValue = (int)ErrorType.ReadError;
            }

            dic.Add(retValue, Result);
            return dic;
        }

        /// <summary>
        /// Changes one subfield in the decoded DPCD model and then asks AppController to write the
        /// register at the field's address. Returns 0 only when the value was stored; every other
        /// path returns WriteError with ErrorMsg set. A null model means nothing has been decoded
        /// yet, hence the hint to read first.
        /// </summary>
        public int WriteDPCDSpecificRegData(byte data, DPCDFieldName fieldName, DPCDSubFields dPCDSub)
        {
            ErrorMsg = string.Empty;
            int retValue = (int)ErrorType.WriteError;
            List<int> NeedtoWriteAddr = new List<int>();
            List<DPCDPldMainEle> MainElements = SRDecoderHelper.PktDataMang.DPSinkData.DPCDDecData.MainElements;

            if (MainElements != null)
            {
                DPCDPldMainEle SelectedDPCDData = MainElements.Find(x => x.MainFldName == fieldName);
                if (SelectedDPCDData != null)
                {
                    NeedtoWriteAddr.Add(SelectedDPCDData.Addr);
                    // The position of the element with this address lets the assignment below
                    // index the shared model list directly.
                    int Index1 = MainElements.FindIndex(x => x.Addr == SelectedDPCDData.Addr);
                    if (Index1 != -1)
                    {
                        List<DPCDPldSubEle> lisSubComp = SelectedDPCDData.PldSubElements;
                        DPCDPldSubEle SelectedDPCDSUb = lisSubComp.Find(x => x.SubFldName == dPCDSub);
                        if (SelectedDPCDSUb != null)
                        {

                            // Values above the subfield's MaxVal are rejected before anything is
                            // changed; for example MaxVal 3 and data 5 return WriteError.
                            if (data > SelectedDPCDSUb.MaxVal)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Please enter inputs within valid range");
                                Console.WriteLine("Please enter inputs within valid range");
                                ErrorMsg = "Input byte enter is not in valid range";
                                return retValue;
                            }

                            var index = lisSubComp.FindIndex(x => x.SubFldName == SelectedDPCDSUb.SubFldName);
                            // Writes straight into the shared decoder model, so the new value is
                            // visible to later reads such as ReadDPCDRegisterDataWithName.
                            HDMIProtocolDecode.SRDecoderHelper.PktDataMang.DPSinkData.DPCDDecData.MainElements[Index1].PldSubElements[index].Value = data;
                            retValue = (int)ErrorType.NoError;
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Subfield Name entered Cound not able to find on RegisterData");
                            ErrorMsg = "Subfield Name entered Cound not able to find on RegisterData";
                        }

                        // Runs after the subfield branch whichever way it went, then empties the
                        // one-address list.
                        AppController.DPCDWrite(true, NeedtoWriteAddr);
                        NeedtoWriteAddr.Clear();
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Selected fieldName Address is not Matched to the metadata");
                        ErrorMsg = "Selected fieldName Address is not Matched to the metadata";
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"ERROR : {fieldName} Is not a part of DPCDRegister List");
                    ErrorMsg = $"ERROR : {fieldName} Is not a part of DPCDRegister List";
                }
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ERROR :ReadRegisterData atleast once before Writing data");
                ErrorMsg = "ERROR :ReadRegisterData atleast once before Writing data";
            }
            return retValue;
        }

        /// <summary>
        /// Stages raw bytes in the sink register cache; only DPCD start addresses are queued,
        /// because the EDID write path sends the whole EDID.
        /// </summary>
        public void UpdateRegisterData(uint stAddr, List<byte> Rawdata, bool isDPCD)
        {
            if (isDPCD)
            {
                DPCDAddressInfo.Add((int)stAddr);
            }
            DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterDPCD(stAddr, (uint)Rawdata.Count, Rawdata, isDPCD);
        }

        /// <summary>
        /// DPCD pushes every queued address and empties the queue. EDID is writable only as sink
        /// and is checked by reading it back. A disconnected device returns WriteError with
        /// ErrorMsg left empty.
        /// </summary>
        public int WriteRegisterData(bool isDPCD)
        {
            ErrorMsg = string.Empty;
            int retValue = (int)ErrorType.WriteError;
            if (m_SBHDMICenter.ConnectStatus())
            {
                if (isDPCD)
                {
                    AppController.objEthExecEngine.CustoumDPCDWrite(DPCDAddressInfo);
                    DPCDAddressInfo.Clear();
                    retValue = (int)ErrorType.NoError;
                }
                else
                {
                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                    {
                        AppController.objEthExecEngine.WriteEDIDDPCD(true);
                        // Captured before the read-back below, because ReadRegisterData(false)
                        // overwrites EDIDRegisterData, and the check compares the staged bytes
                        // with the bytes read back.
                        List<byte> Currrentdata = DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToList();
                        int ReadStatus = ReadRegisterData(false);

                        if (ReadStatus == 0)
                        {
                            bool check = EDIDRegisterData.SequenceEqual(Currrentdata);
                            if (check)
                            {
                                retValue = (int)ErrorType.NoError;
                                Console.WriteLine("The EDID file was written to the tester");
                            }
                            else
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "The EDID file was not Updated to the tester");
                                Console.WriteLine("The EDID file was not Updated to the tester");
                                ErrorMsg = "The EDID file was not Updated to the tester";
                            }
                        }
                        else
                        {
                            Console.WriteLine("Write action was not completed");
                            ErrorMsg = "Write action was not completed";
                        }
                    }
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "EDID data on source is not Editable");
                        ErrorMsg = "EDID data on source is not Editable";
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Replaces the global host with a fresh one; if construction throws, the log call goes
        /// through whatever host FWAppObj.FWHost still references.
        /// </summary>
        public void StartHost()
        {
            try
            {
                FWAppObj.FWHost = new Host("");
                m_hostCreated = true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "BrivatraC2Controller : StartHost()", ex);
            }
        }

        /// <summary>
        /// DP alt mode raises HPD through an Attention VDM and DP legacy through the legacy HPD
        /// call; for any other protocol retVal stays -1 and false is returned. Only a positive
        /// result records On in HDMIHelperMethds.HPDCtrlCheck.
        /// </summary>
        public bool SetHPDON()
        {
            bool Status = false;
            if (m_SBHDMICenter.ConnectStatus())
            {
                int retVal = -1;
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_alt_mode)
                    retVal = _dataHandleObj.FwAPI.SetAttentionVDMInitiate(HPDControl.HPD_ON, 0);
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_leg_mode)
                    retVal = _dataHandleObj.FwAPI.SetLegDPHPD(HPDControl.HPD_ON);

                if (retVal > 0)
                {
                    HDMIHelperMethds.HPDCtrlCheck = HDMIHelperMethds.HPDCtrl.On;
                    Status = true;
                }
            }
            return Status;
        }
        /// <summary>
        /// Mirror of SetHPDON that records Off after a positive result.
        /// </summary>
        public bool SetHPDOFF()
        {
            bool Status = false;
            if (m_SBHDMICenter.ConnectStatus())
            {
                int retVal = -1;
                if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_alt_mode)
                    retVal = _dataHandleObj.FwAPI.SetAttentionVDMInitiate(HPDControl.HPD_OFF, 0);
                else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_leg_mode)
                    retVal = _dataHandleObj.FwAPI.SetLegDPHPD(HPDControl.HPD_OFF);
                if (retVal > 0)
                {
                    HDMIHelperMethds.HPDCtrlCheck = HDMIHelperMethds.HPDCtrl.Off;
                    Status = true;
                }
            }
            return Status;
        }
        /// <summary>
        /// Converts the duration to text and splits it at the decimal point into an integer part (0
        /// to 255) and a one-digit fraction (0 to 9). Example: 1.5 sends (1, 5) and 7 sends (7, 0),
        /// while 12.25 (fraction 25) or 300 returns false without a firmware call. Exceptions are
        /// printed to the console and give false.
        /// </summary>
        public bool SetDPHPDPulse(double hPDTimeDuration)
        {
            string hPDTimeDurationStr = hPDTimeDuration.ToString();
            bool Status = false;

            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    int retVal = -1;

                    bool proceedflag = false;
                    // Check if the input is empty or null, use the default timing
                    if (string.IsNullOrEmpty(hPDTimeDurationStr))
                    {
                        retVal = _dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPD_PULSE, 0, 0);
                        proceedflag = true;
                    }
                    else
                    {
                        int integerPart = 0;
                        int fractionalPart = 0;

                        // Check if hPDTimeDuration is a decimal number (with a single decimal place)
                        if (decimal.TryParse(hPDTimeDurationStr, out decimal value))
                        {
                            string[] splittedValueStr = value.ToString().Split('.'); // Format: 1.5
                            if (splittedValueStr.Length == 2)
                            {
                                integerPart = int.Parse(splittedValueStr[0]); // Will handle 0 to 255
                                fractionalPart = int.Parse(splittedValueStr[1]); // Will handle 0 to 9

                            }
                            else
                            {
                                integerPart = (int)value;
                            }

                            if (integerPart >= 0 && integerPart <= 255 && fractionalPart >= 0 && fractionalPart <= 9)
                            {
                                proceedflag = true;
                                retVal = _dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPD_PULSE, (byte)integerPart, (byte)fractionalPart);
                            }
                        }
                    }
                    // Invalid durations end here with false and no firmware call.
                    if (!proceedflag)
                    {
                        return Status;
                    }

                    if (retVal > 0)
                    {
                        Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }

            return Status;
        }


        /// <summary>
        /// Reports the last state recorded by SetHPDON or SetHPDOFF; pulses do not update it and
        /// the device is not queried.
        /// </summary>
        public HDMIHelperMethds.HPDCtrl GetHPDStatus()
        {
            if (HDMIHelperMethds.HPDCtrlCheck == HDMIHelperMethds.HPDCtrl.On)
            {
                return HDMIHelperMethds.HPDCtrl.On;
            }
            else
            {
                return HDMIHelperMethds.HPDCtrl.Off;
            }
        }
        /// <summary>
        /// Sends an Attention VDM with HPD_OFF and the given duration; durations of 256 or more are
        /// refused with a console note, and only a positive firmware result gives true.
        /// </summary>
        public bool SetHPDPulse(int timeDuration)
        {
            bool Status = false;
            if (m_SBHDMICenter.ConnectStatus())
            {
                if (timeDuration < 256)
                {
                    int retVal = _dataHandleObj.FwAPI.SetAttentionVDMInitiate(HPDControl.HPD_OFF, timeDuration);
                    if (retVal > 0)
                    {
                        Status = true;
                    }
                }
                else
                {
                    Console.WriteLine("Time Duration should be less than 256ms");
                }
            }
            return Status;
        }

        /// <summary>
        /// The default -1 sends a pulse with (0, 0). Otherwise the decimal is split at its point
        /// like SetDPHPDPulse, but decimal keeps trailing zeros: 2.0 sends (2, 0), while 2.50 gives
        /// fraction 50 and is rejected. Returns true only for a positive firmware result.
        /// </summary>
        public bool HotPlugPluseSTDDP(decimal hPDTimeDuration = -1)
        {
            bool Status = false;
            if (m_SBHDMICenter.ConnectStatus())
            {
                int retVal = -1;
                int integerPart = 0;
                int fractionalPart = 0;

                if (hPDTimeDuration==-1)
                {
                    retVal = _dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPD_PULSE, (byte)integerPart, (byte)fractionalPart);                    
                }
                else
                {
                    // Check if integerPart is valid and split fractional part if needed
                    bool proceedflag = false;
                    string[] splittedValueStr;

                    // Check if hPDTimeDuration is a decimal number (with a single decimal place)
                    if (hPDTimeDuration.ToString().Contains('.'))
                    {
                        splittedValueStr = hPDTimeDuration.ToString().Split('.'); // Format: 1.5
                        integerPart = int.Parse(splittedValueStr[0]);
                        fractionalPart = int.Parse(splittedValueStr[1]);

                        if (integerPart >= 0 && integerPart <= 255 && fractionalPart >= 0 && fractionalPart <= 9)
                        {
                            proceedflag = true;
                        }
                    }
                    else
                    {
                        // Handle case when there's no decimal point, assuming it's a whole number
                        integerPart = (int)hPDTimeDuration;
                        if (integerPart >= 0 && integerPart <= 255)
                        {
                            proceedflag = true;
                        }
                    }

                    // If the input is valid, call SetLegDPHPDWithTimeDuration
                    if (proceedflag)
                    {                        
                        retVal = _dataHandleObj.FwAPI.SetLegDPHPDWithTimeDuration(HPDControl.HPD_PULSE, (byte)integerPart, (byte)fractionalPart);
                    }
                }

                // Check if the action was successful and update the Status accordingly
                if (retVal > 0)
                    Status = true;

            }
            return Status;
        }

        /// <summary>
        /// True means only that the device was connected; the firmware result in retVal is not
        /// inspected.
        /// </summary>
        public bool AttentionVDMHPD_IRQ()
        {
            bool Status = false;
            if (m_SBHDMICenter.ConnectStatus())
            {
                int retVal = _dataHandleObj.FwAPI.AttentionVDMHPD_IRQ();
                Status = true;
            }
            return Status;
        }

        /// <summary>
        /// An empty ErrorMsg, meaning no failure since the last register call, returns a help text
        /// that lists the status codes instead.
        /// </summary>
        public string GetErrorMsg()
        {
            if (ErrorMsg != string.Empty)
            {
                return ErrorMsg;
            }
            else
            {
                return $"Pass this API Once when Error is Occurred with Other API for Error Description" +
                    "\nNoError = 0,\nReadError = -1,\nWriteError = -2 ";
            }
        }

        /// <summary>
        /// Packs four 2-bit settings into one byte: bits 0-1 hold lane 0 voltage swing, bits 2-3
        /// lane 0 pre-emphasis, bits 4-5 lane 1 voltage swing and bits 6-7 lane 1 pre-emphasis.
        /// Example: underlying values 1, 2, 3 and 0 give 0x01 | 0x08 | 0x30 = 0x39; higher bits of
        /// each value are masked off.
        /// </summary>
        public byte SetLane_0_1(VOLTAGE_SWING_PRE_EMPHASIS Voltlevelzero, VOLTAGE_SWING_PRE_EMPHASIS Emphlevelzero, VOLTAGE_SWING_PRE_EMPHASIS Voltlevelone, VOLTAGE_SWING_PRE_EMPHASIS Emphlevelone)
        {
            byte data = 0x00;

            data |=(byte)((int)Voltlevelzero & 3);
            data |=(byte)(((int)Emphlevelzero & 3) << 2);
            data |=(byte)(((int)Voltlevelone & 3) << 4);
            data |=(byte)(((int)Emphlevelone & 3) << 6);

            return data;
        }

        /// <summary>
        /// Uses the same bit layout as SetLane_0_1, for lanes 2 and 3.
        /// </summary>
        public byte SetLane_2_3(VOLTAGE_SWING_PRE_EMPHASIS Voltlevelzero, VOLTAGE_SWING_PRE_EMPHASIS Emphlevelzero, VOLTAGE_SWING_PRE_EMPHASIS Voltlevelone, VOLTAGE_SWING_PRE_EMPHASIS Emphlevelone)
        {
            byte data = 0x00;

            data |= (byte)((int)Voltlevelzero & 3);
            data |= (byte)(((int)Emphlevelzero & 3) << 2);
            data |= (byte)(((int)Voltlevelone & 3) << 4);
            data |= (byte)(((int)Emphlevelone & 3) << 6);

            return data;
        }
        /// <summary>
        /// Takes the packed lane bytes from SetLane_0_1 and SetLane_2_3 and passes everything to
        /// the firmware.
        /// </summary>
        public void EnableLT_1_4(LaneCount lanecount, LinkRate linkRate, byte Lane_0_1, byte Lane_2_3, SSC ssc)
        {
            _dataHandleObj.FwAPI.EnableLT_1_4(lanecount, linkRate, Lane_0_1, Lane_2_3, ssc);
        }

        /// <summary>
        /// Same hand-off as EnableLT_1_4, to the firmware's 2.0 link-training call.
        /// </summary>
        public void EnableLT_2_0(LaneCount lanecount, LinkRate linkRate, byte Lane_0_1, byte Lane_2_3, SSC ssc)
        {
            _dataHandleObj.FwAPI.EnableLT_2_0(lanecount, linkRate, Lane_0_1, Lane_2_3, ssc);

        }
        /// <summary>
        /// Pass-through to the firmware call that disables default link training.
        /// </summary>
        public void DefaultlinkTrainingdisable()
        {
            _dataHandleObj.FwAPI.DefaultlinkTrainingdisable();
        }
        /// <summary>
        /// Pass-through to the firmware call that sets default DPCD values.
        /// </summary>
        public void DefaultDPCDSet()
        {
            _dataHandleObj.FwAPI.DefaultDPCDSet();
        }
        /// <summary>
        /// Passes the operation, lane count, rate and levels to the firmware unchanged, without
        /// packing them into lane bytes.
        /// </summary>
        public void SwingadjustmentLT(Operation Set, DPLaneCount lanecount, LinkRate linkRate, VOLTAGE_SWING_PRE_EMPHASIS Emphlevel, VOLTAGE_SWING_PRE_EMPHASIS Voltlevel)
        {
            _dataHandleObj.FwAPI.SwingadjustmentLT(Set, lanecount, linkRate, Emphlevel, Voltlevel);
        }
    }
    #endregion
}
