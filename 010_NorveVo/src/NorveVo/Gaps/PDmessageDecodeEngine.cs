/*
 * Turns each CC-line packet cut from the capture into a PDMessage. The bits before the code-word
 * index are unpacked and handed to PDClassFactory. If that yields a known SOP, UsbPDHelper fills
 * in the header details, payload objects and description, and the message joins m_MsgList.
 * Otherwise the same bytes are decoded by the inherited DP AUX decoder, either as an assertion
 * record or as an AUX frame, and stored in m_AuxPacketList. Each packet that passes the bounds
 * check and decodes without an exception is also appended to m_TotalMessageList. The AMS list is
 * rebuilt from m_MsgList only when its count has changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFrameWork;
using DPAuxDecoder;
using DPAuxDecoder.Models;
using NorveVo.AMS_validation;
using SelvaDex;

namespace NorveVo
{
    /// <summary>
    /// Decodes the CC-line packets cut from the tester's capture (PDMessageStSpCwInd) into PD messages.
    /// Packet layout: [captured bits, LSB first][code word 0 + 16 ones + 0, starting in byte iCodeWordIndex]
    /// [hx byte: bit 7 = sent by the tester][start time 8 bytes][stop time 8 bytes][Rp 8 bytes][sync 4 bytes];
    /// each time is two LE 32-bit words, upper word first, in ticks of HelperC2Lib.TimeStampMultiplier.
    /// PD messages go through PDClassFactory and UsbPDHelper, anything else through the DP AUX decoder it inherits.
    /// </summary>
    public class PDmessageDecodeEngine : DPAuxDecodeEngine
    {
        /// <summary>
        /// Holds the PD and AUX messages together, in arrival order.
        /// </summary>
        public List<PDMessage> m_TotalMessageList = new List<PDMessage>();
        /// <summary>
        /// Holds only the PD messages; each one's GlobalIndex is its position in this list.
        /// </summary>
        public List<PDMessage> m_MsgList = new List<PDMessage>();
        public List<PDMessage> m_AssertionMsgs = new List<PDMessage>();

        private int m_PortIndex = 0;
        private PDClassFactory m_PDClassFactory = new PDClassFactory();
        private List<AtomicMessageSequence> m_AMSList = new List<AtomicMessageSequence>();
        /// <summary>
        /// Holds the m_MsgList count at the moment m_AMSList was last built or set.
        /// </summary>
        private int m_AMSMsgCount = 0;

        public PDmessageDecodeEngine(int port)
        {
            m_PortIndex = port;
            m_AuxPacketList = new List<DPAuxPacket>();
        }

        public DPAuxPacket prevPkt
        {
            get => PrevPacket;
            set => PrevPacket = value;
        }

        /// <summary>
        /// AMS of the decoded PD messages (AMSGenerator), made again when messages were added.
        /// </summary>
        public List<AtomicMessageSequence> m_AMSSeqLst
        {
            get
            {
                // Rebuilds whenever the message count differs from the one recorded, so repeated
                // reads without new messages reuse the cached list.
                if (m_AMSMsgCount != m_MsgList.Count)
                {
                    m_AMSMsgCount = m_MsgList.Count;
                    m_AMSList = new AMSGenerator().GenerateAMSList(m_MsgList);
                }
                return m_AMSList;
            }
            set
            {
                // Recording the current count makes the getter keep returning the assigned list
                // until more PD messages arrive.
                m_AMSList = value;
                m_AMSMsgCount = m_MsgList.Count;
            }
        }

        public string DecodeCClineInfo(PDMessageStSpCwInd pkt, out bool bresult)
        {
            bresult = false;
            PDMessage msg = new PDMessage();
            try
            {
                List<byte> raw = pkt.Rawdatalst;
                int cw = pkt.iCodeWordIndex;
                // The hx byte, start time and stop time take bytes cw+2 through cw+18, so cw+19
                // bytes are needed; for example, cw = 10 needs at least 29 bytes. A shorter packet
                // returns the new message's description with bresult false.
                if (cw < 0 || cw + 19 > raw.Count)
                    return msg.MsgDesc;

                List<UsbPdBit> bitList = new List<UsbPdBit>();
                // Unpacks only the bytes before the code word, LSB first, giving cw*8 bits; for
                // example, byte 0x05 yields 1,0,1,0,0,0,0,0.
                for (int i = 0; i < cw; i++)
                    for (int b = 0; b < 8; b++)
                        bitList.Add(new UsbPdBit((short)((raw[i] >> b) & 1), 0, 0, false));

                msg.IsTesterMsg = (raw[cw + 2] & 0x80) != 0;
                // The start time is read from the 8 bytes at cw+3 and the stop time from the 8
                // bytes at cw+11.
                msg.dStartTime = GetTime(raw, cw + 3);
                msg.dStopTime = GetTime(raw, cw + 11);
                msg.MsgInd = pkt.iMsgInd;
                // The inherited plot counter advances for every packet reaching this point, PD or
                // AUX alike.
                msg.PlotIndex = m_plotind++;
                if (m_LogBMCDecoded)
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "BMC decoded bits: " + string.Concat(bitList.Select(x => x.BitValue)));

                // The factory fills msg through ref, including sopType, which picks the branch
                // below.
                m_PDClassFactory.DecodePD_Message(bitList, ref msg);
                if (msg.sopType != SOP_TYPE.UNKNOWN && msg.sopType != SOP_TYPE.NONE)
                {
                    msg.m_MsgCategory = MsgCatagory.PDMessage;
                    // A zero header skips payload decoding, and the description then falls back to
                    // the message type name.
                    if (msg.Header != 0)
                    {
                        PDOData hdr = UsbPDHelper.GetHeaderDetails(msg.Header, msg.sopType, msg.msgType);
                        msg.PdoList = UsbPDHelper.GetPdoDataListRev3(hdr, msg.sopType, msg.PdoByteList, msg.msgType, msg.IsTesterMsg, msg);
                        msg.MsgDesc = UsbPDHelper.GetPayloadDesc(msg.msgType, msg.PdoList);
                        PDOElement ele;
                        // For vendor-defined messages, the VDM command and command type come from
                        // payload elements when they are present.
                        if (msg.msgType == MsgType.VendorDefined && UsbPDHelper.TryGetPayloadMsgElement(msg.PdoList, PDOEnum.Command, out ele))
                            msg.vdmCmd = UsbPDHelper.GetVDMCommandEnum(ele.ParamValue);
                        if (msg.msgType == MsgType.VendorDefined && UsbPDHelper.TryGetPayloadMsgElement(msg.PdoList, PDOEnum.Command_Type, out ele))
                            msg.vdmCmdType = (VDM_CMD_Type)ele.ParamValue;
                    }
                    if (msg.MsgDesc == "")
                        msg.MsgDesc = msg.msgType.ToString();
                    msg.GlobalIndex = m_MsgList.Count;
                    m_MsgList.Add(msg);
                    bresult = true;
                }
                else
                {
                    // DecodeAssertionMessage fills auxPkt in place, while DecodeDPAuxPacket
                    // returns the packet to keep; both see only the bytes before the code word.
                    DPAuxPacket auxPkt = new DPAuxPacket();
                    if (raw[0] == 0x10)     // the firmware's assertion record (hot plug, test control), not an AUX frame
                        DecodeAssertionMessage(raw.GetRange(0, cw), auxPkt);
                    else
                        auxPkt = DecodeDPAuxPacket(raw.GetRange(0, cw), auxPkt);
                    // Here GlobalIndex indexes m_AuxPacketList, not m_MsgList.
                    msg.GlobalIndex = m_AuxPacketList.Count;
                    m_AuxPacketList.Add(auxPkt);
                    msg.m_MsgCategory = MsgCatagory.DP_Aux_Packets;
                    msg.AUXPldInfo = auxPkt;
                    msg.MsgDesc = auxPkt.AsrtDesc;
                    bresult = true;
                }
                m_TotalMessageList.Add(msg);
                m_TotalPacketCount++;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDmessageDecodeEngine : DecodeCClineInfo() -> " + ex);
            }
            return msg.MsgDesc;
        }

        public List<PDMessage> GetCCLineData_SignalMask()
        {
            // Returns a new list, so callers can enumerate it while decoding keeps appending; the
            // PDMessage objects themselves are shared.
            return new List<PDMessage>(m_TotalMessageList);
        }

        private static double GetTime(List<byte> raw, int ind)
        {
            // Casting through uint keeps a top byte of 0x80 or more from sign-extending into the
            // 64-bit value. For example, the bytes 01 00 00 00 02 00 00 00 give hi = 1 and lo = 2,
            // which is 4294967298 ticks before scaling.
            ulong hi = (uint)(raw[ind] | raw[ind + 1] << 8 | raw[ind + 2] << 16 | raw[ind + 3] << 24);
            ulong lo = (uint)(raw[ind + 4] | raw[ind + 5] << 8 | raw[ind + 6] << 16 | raw[ind + 7] << 24);
            return ((hi << 32) | lo) * HelperC2Lib.TimeStampMultiplier;
        }
    }
}
