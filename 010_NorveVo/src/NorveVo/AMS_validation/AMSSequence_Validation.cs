/*
 * Reconstructs atomic message sequences (AMS) from a captured list of PD messages between a tester
 * and a device under test (DUT), grades each sequence, and tracks the DUT's power, data and VCONN
 * roles as sequences complete. ValidateAtomicMessageSequence is the entry point. It finds a start
 * packet with IsAMSStart, builds candidate paths with ExpectedMsgSequence, names the sequence with
 * GetAMSName, and matches packets through GetPDMessageSequence and its GetPDMsg and
 * GetPDMsgResponseFromList searches. GetAMSStatus then sets the status, and SetDUTPortBehavior
 * records role changes. The code treats each message's ActualGlobalIndex as its position in the
 * list, and DUTState and the swap flag persist between calls, so role results depend on the order
 * in which sequences are validated. MergeAtomicSequences later folds the sequences that follow an
 * EPR mode entry into it, and all failures are logged rather than thrown.
 */
using AppFrameWork;
using DPDecoder;
using PelvoTec;
using SelvaDex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorveVo.AMS_validation
{
    public  class PDStateMachine
    {
        /// <summary>
        /// Role and contract history of the DUT, keyed by the capture index at which each change
        /// takes effect. UpdateDUTPowerDataRoles_Default seeds key 0, and SetDUTPortBehavior and
        /// UpdateStateForSrcCap add entries. GetLastSeq reads the newest entry as the base for the
        /// next swap, so each swap flips whatever entry was added last.
        /// </summary>
        public DUTPortBehaviour DUTState;
        /// <summary>
        /// When true, GetDesiredSequence asks for a reply from the peer whenever the sender changes
        /// between consecutive expected elements. A GoodCRC then counts only if it comes from the
        /// side opposite the sender. When false, the same-side search is always used and a GoodCRC
        /// from either side counts.
        /// </summary>
        public bool ValidatePacketInitiator = true;
        /// <summary>
        /// Set after a completed, accepted SOP Power_Role_Swap or Soft_Reset, and cleared after any
        /// other completed SOP sequence. UpdatePowerNegotiationSeq reads it to decide whether the
        /// next Power_Negotiation needs evidence of a restart before it is recorded. Incomplete or
        /// non-SOP sequences leave it unchanged.
        /// </summary>
        bool IsPRSwaporSRPrevAMS = false;
        /// <summary>
        /// Stop index (GlobalSpIndex) of that Power_Role_Swap or Soft_Reset; the restart evidence
        /// must lie after this index and before the Source_Capabilities packet. It is reset to 0
        /// together with the flag.
        /// </summary>
        int SRPRSwapInd = 0;

        /// <summary>
        /// Starts with an empty role history. Until UpdateDUTPowerDataRoles_Default or a power
        /// negotiation adds an entry, GetLastSeq hands swap handling a freshly constructed
        /// PowerDataRoles.
        /// </summary>
        public PDStateMachine()
        {
            DUTState = new DUTPortBehaviour();
            ValidatePacketInitiator = true;
            IsPRSwaporSRPrevAMS = false;
            SRPRSwapInd = 0;
        }

        /// <summary>
        /// Returns every path the sequence started by msg may take, each as an ExpectedAMSSequence
        /// of AMSElements in the order they must appear. All paths from one call share the same
        /// first element, which GetPDMessageSequence relies on when it searches for the first
        /// packet using only the first path. When several paths match the same packet,
        /// GetDesiredSequence keeps the one added last, so the order in which paths are added
        /// matters. A null msg yields an empty list.
        /// </summary>
        public List<ExpectedAMSSequence> ExpectedMsgSequence(PDMessage msg, List<PDMessage> mslst)
        {
            List<ExpectedAMSSequence> amsSeqLst = new List<ExpectedAMSSequence>();

            try
            {
                // Reused for each path: after a path is added, a new list is assigned. Its Count
                // after the switch tells whether any case built a path at all.
                List<AMSElement> amsSq = new List<AMSElement>();

                if (msg != null)
                {
                    // Every element is stated relative to the initiator: bIsTesterMsg marks
                    // packets sent by the same side as msg, and !bIsTesterMsg marks packets from
                    // its peer. For example, a DUT-sent Source_Capabilities (false) expects the
                    // Request from the tester (true) and the Accept and PS_RDY back from the DUT
                    // (false).
                    bool bIsTesterMsg = msg.IsTesterMsg;

                    switch (msg.msgType)
                    {
                        // After the peer's Request, advertised capabilities end in one of three
                        // ways, all sent by the advertising side: Accept followed by PS_RDY,
                        // Reject, or Wait.
                        case MsgType.Source_Capabilities_i:
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Request_i, !bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Request_i, !bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Request_i, !bIsTesterMsg, MsgTypeSec.Generic));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, bIsTesterMsg, MsgTypeSec.Generic));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;


                        // A Request is answered by the peer. Only the Accept path continues, with
                        // the peer also sending PS_RDY.
                        case MsgType.Request_i:
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // Three answers are accepted from the peer: the sink capabilities, Reject,
                        // or Not_Supported.
                        case MsgType.Get_Sink_Cap_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Sink_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Sink_Capabilities_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Sink_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Sink_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // A VDM is matched on its command and command type rather than on a
                        // message type. The peer may answer with ACK, NAK, BUSY or Not_Supported.
                        // The last path holds the request alone, so an unanswered VDM can still be
                        // closed by the single-message fallback in MapExpectedAMSSeq_OnePlus.
                        case MsgType.VENDOR_DEFINED:

                            amsSq = new List<AMSElement>();
                            // The request keeps the captured command type, and each reply repeats
                            // msg.vdmCmd, so a reply for a different command never matches.
                            amsSq.Add(new AMSElement(msg.vdmCmd, msg.vdmCmdType, bIsTesterMsg));
                            amsSq.Add(new AMSElement(msg.vdmCmd, VDM_CMD_Type.ACK, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(msg.vdmCmd, msg.vdmCmdType, bIsTesterMsg));
                            amsSq.Add(new AMSElement(msg.vdmCmd, VDM_CMD_Type.NAK, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(msg.vdmCmd, msg.vdmCmdType, bIsTesterMsg));
                            amsSq.Add(new AMSElement(msg.vdmCmd, VDM_CMD_Type.BUSY, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(msg.vdmCmd, msg.vdmCmdType, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(msg.vdmCmd, msg.vdmCmdType, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;

                        // Power and fast role swaps share their paths: Reject, Accept with two
                        // PS_RDY packets, Not_Supported, or Wait from the peer. rspMstype keeps
                        // whichever of the two types arrived.
                        case MsgType.PR_Swap_i:
                        case MsgType.FR_Swap_i:
                            MsgType rspMstype = msg.msgType;
                            amsSq.Add(new AMSElement(rspMstype, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            // Abtestermsg picks the sender of the first PS_RDY so that it is the
                            // side currently acting as source; the second PS_RDY comes from the
                            // other side. Example: the tester sends PR_Swap as SINK, so the DUT is
                            // source, the flag becomes false, and the first PS_RDY is expected
                            // from the DUT. A tester sending as SOURCE leaves the flag true, so
                            // the tester sends first.
                            bool Abtestermsg = true;
                            if ((msg.msgPwrRole == Port_Power_Role.SINK && bIsTesterMsg) ||
                                (!bIsTesterMsg && (msg.msgPwrRole == Port_Power_Role.SOURCE)))
                                Abtestermsg = false;

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(rspMstype, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, Abtestermsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !Abtestermsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(rspMstype, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(rspMstype, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            // Only a fast role swap may also consist of the request alone.
                            if (rspMstype == MsgType.FR_Swap_i)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(rspMstype, bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            break;
                        // After a capability query, the peer's Source_Capabilities may be followed
                        // by the asker's Request and then Wait, Reject, or Accept with PS_RDY from
                        // the peer. The exchange may also stop after the capabilities.
                        // Not_Supported and Reject are direct refusals.
                        case MsgType.Get_Source_Cap_i:

                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Capabilities_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // The informational requests below share one pattern: the peer answers
                        // with the matching data message or with Not_Supported. Some also allow
                        // Reject, or no answer at all, which is expressed as a one-element path.
                        case MsgType.Get_Country_Info_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Country_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Country_Info_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Country_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Country_Codes_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Country_Codes_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Country_Codes_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Country_Codes_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Battery_Status_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Battery_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Battery_Status_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Battery_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Battery_Cap_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Battery_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Battery_Capabilities_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Battery_Cap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // Only the Source_Info reply is listed, so this request has neither a
                        // refusal path nor a one-element path.
                        case MsgType.Get_Source_Info_i:
                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Info_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Manufacturer_Info_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Manufacturer_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Manufacturer_Info_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Manufacturer_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Manufacturer_Info_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Manufacturer_Info_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Sink_Cap_Extended_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Sink_Cap_Extended_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Sink_Cap_Extended_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Sink_Cap_Extended_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Source_Cap_Extended_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_Extended_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Source_Cap_Extended_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Source_Cap_Extended_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_Status_i:
                            amsSq.Add(new AMSElement(MsgType.Get_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Status_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_Status_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Get_PPS_Status_i:
                            amsSq.Add(new AMSElement(MsgType.Get_PPS_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PPS_Status_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Get_PPS_Status_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // A Reserved message type yields paths only when the Extended bit of its
                        // header, read through UsbPDHelper, equals 1. Those paths are a
                        // Not_Supported reply, a Reserved reply from the peer, or no reply. Any
                        // other value leaves amsSq empty, and the fallback after the switch
                        // supplies a one-element path.
                        case MsgType.Reserved:
                            {
                                PDOElement ele = new PDOElement();
                                PDOData pdodata = UsbPDHelper.GetHeaderDetails(msg.Header, msg.sopType, msg.msgType);
                                UsbPDHelper.TryGetHeaderMsgElement(pdodata, PDOEnum.Extended, out ele);

                                if (ele.ParamValue == 1)
                                {

                                    amsSq.Add(new AMSElement(MsgType.Reserved, bIsTesterMsg));
                                    amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                                    amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                    amsSq = new List<AMSElement>();
                                    amsSq.Add(new AMSElement(MsgType.Reserved, bIsTesterMsg));
                                    amsSq.Add(new AMSElement(MsgType.Reserved, !bIsTesterMsg));
                                    amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                    amsSq = new List<AMSElement>();
                                    amsSq.Add(new AMSElement(MsgType.Reserved, bIsTesterMsg));
                                    amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                                }


                                break;
                            }
                        case MsgType.Alert_i:
                            amsSq.Add(new AMSElement(MsgType.Alert_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Alert_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // Ping, Cable_Reset and Hard_Reset expect no reply, so each has a single
                        // one-element path.
                        case MsgType.Ping_i:
                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Ping_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Cable_Reset_i:
                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Cable_Reset_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Hard_Reset:
                            amsSq.Add(new AMSElement(MsgType.Hard_Reset, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        case MsgType.Security_Request_i:
                            amsSq.Add(new AMSElement(MsgType.Security_Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Security_Response_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Security_Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.Security_Request_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // Carrier mode 2 and shared test mode entry expect a BIST packet from the
                        // peer whose secondary type is BIST_Data_Object. Test data mode expects
                        // nothing further. Any other BIST type builds no path here and falls to
                        // the one-element fallback.
                        case MsgType.BIST:

                            if (msg.BistType == BIST_TYPE.BIST_Carrier_Mode_2)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.BIST, BIST_TYPE.BIST_Carrier_Mode_2, bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.BIST, !bIsTesterMsg, MsgTypeSec.BIST_Data_Object)); //source will stop driving the idle
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.BistType == BIST_TYPE.BIST_Test_Data)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.BIST, bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            }
                            else if (msg.BistType == BIST_TYPE.BIST_Shared_Test_Mode_Entry)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.BIST, BIST_TYPE.BIST_Shared_Test_Mode_Entry, bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.BIST, !bIsTesterMsg, MsgTypeSec.BIST_Data_Object));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            break;
                        // A soft reset must be answered by Accept or Reject.
                        case MsgType.Soft_Reset:
                            MsgType gt = msg.msgType;
                            amsSq.Add(new AMSElement(gt, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(gt, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // The two Accept paths differ only in which side sends PS_RDY, so PS_RDY
                        // from either side completes the swap.
                        case MsgType.VCONN_Swap_i:
                            amsSq.Add(new AMSElement(MsgType.VCONN_Swap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.VCONN_Swap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.VCONN_Swap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.VCONN_Swap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.VCONN_Swap_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;
                        // A data role swap ends at the peer's answer; no PS_RDY is expected.
                        case MsgType.Data_Role_Swap_i:
                            MsgType ft = msg.msgType;
                            amsSq.Add(new AMSElement(ft, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(ft, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(ft, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(ft, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;

                        // These are the same three endings as Source_Capabilities, with
                        // EPR_Request in place of Request.
                        case MsgType.EPR_Source_Capabilities_i:
                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;

                        case MsgType.EPR_Request_i:
                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                            amsSq = new List<AMSElement>();
                            amsSq.Add(new AMSElement(MsgType.EPR_Request_i, bIsTesterMsg));
                            amsSq.Add(new AMSElement(MsgType.Wait_i, !bIsTesterMsg));
                            amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            break;

                        // Only the Enter action expects a reply: acknowledged, fail, or
                        // Not_Supported from the peer. Success, Fail, Exit and Acknowledge stand
                        // alone. Any other action builds nothing and falls to the fallback, which
                        // is built without a secondary type argument.
                        case MsgType.EPR_Mode:

                            if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Enter)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Enter));
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, !bIsTesterMsg, MsgTypeSec.EPR_Mode_Enter_Acknowledged));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Enter));
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, !bIsTesterMsg, MsgTypeSec.EPR_Mode_Fail));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Enter));
                                amsSq.Add(new AMSElement(MsgType.Not_Supported_i, !bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Success)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Success));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Fail)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Fail));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Exit)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Exit));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Acknowledge)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.EPR_Mode, bIsTesterMsg, MsgTypeSec.EPR_Mode_Acknowledge));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            break;
                        // An EPR source capability query mirrors Get_Source_Cap with EPR messages.
                        // Sink capability and keep-alive queries expect the matching
                        // Extended_Control reply from the peer. Other actions fall to the
                        // fallback.
                        case MsgType.Extended_Control:
                            if (msg.msgTypeSec == MsgTypeSec.EPR_Get_Source_Cap)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, bIsTesterMsg, MsgTypeSec.EPR_Get_Source_Cap));
                                amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, !bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, bIsTesterMsg, MsgTypeSec.EPR_Get_Source_Cap));
                                amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, !bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.EPR_Request_i, bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.Accept_i, !bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.PS_RDY_i, !bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));

                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, bIsTesterMsg, MsgTypeSec.EPR_Get_Source_Cap));
                                amsSq.Add(new AMSElement(MsgType.EPR_Source_Capabilities_i, !bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.EPR_Request_i, bIsTesterMsg));
                                amsSq.Add(new AMSElement(MsgType.Reject_i, !bIsTesterMsg));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_Get_Snk_Cap)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, bIsTesterMsg, MsgTypeSec.EPR_Get_Snk_Cap));
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, !bIsTesterMsg, MsgTypeSec.EPR_Snk_Cap));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            else if (msg.msgTypeSec == MsgTypeSec.EPR_KeepAlive)
                            {
                                amsSq = new List<AMSElement>();
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, bIsTesterMsg, MsgTypeSec.EPR_KeepAlive));
                                amsSq.Add(new AMSElement(MsgType.Extended_Control, !bIsTesterMsg, MsgTypeSec.EPR_KeepAlive_Ack));
                                amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                            }
                            break;
                    }
                    // This is the fallback for message types with no case and for cases that built
                    // nothing: the sequence is the message alone. For a non-null msg the returned
                    // list therefore holds at least one path, unless an exception is caught.
                    if (amsSq.Count == 0)
                    {
                        amsSq = new List<AMSElement>();
                        amsSq.Add(new AMSElement(msg.msgType, bIsTesterMsg));
                        amsSeqLst.Add(new ExpectedAMSSequence(amsSq));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and whatever paths were built before it are returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> ExpectedMsgSequence " + ex.ToString());
            }
            return amsSeqLst;
        }

        /// <summary>
        /// Maps the start packet to the name that later stages branch on. GetAMSStatus uses it to
        /// choose secondary statuses, SetDUTPortBehavior to choose which role change to record, and
        /// MergeAtomicSequences to find EPR mode entries. VDMs are named by command, and EPR_Mode
        /// and Extended_Control by their action; anything not listed keeps NONE.
        /// </summary>
        public static AMSName GetAMSName(PDMessage msg)
        {
            AMSName AMSNm = AMSName.NONE;

            try
            {
                switch (msg.msgType)
                {
                    case MsgType.Source_Capabilities_i:
                        AMSNm = AMSName.Power_Negotiation;
                        break;
                    case MsgType.PR_Swap_i:
                        AMSNm = AMSName.Power_Role_Swap;
                        break;
                    case MsgType.VENDOR_DEFINED:

                        // A VDM with any command not in this chain leaves the name as NONE.
                        if (msg.vdmCmd == VDM_CMD.Discover_Identity)
                            AMSNm = AMSName.Discover_Identity;
                        else if (msg.vdmCmd == VDM_CMD.Discover_SVIDs)
                            AMSNm = AMSName.Discover_SVIDs;
                        else if (msg.vdmCmd == VDM_CMD.Discover_Modes)
                            AMSNm = AMSName.Discover_Modes;
                        else if (msg.vdmCmd == VDM_CMD.Enter_Mode)
                            AMSNm = AMSName.DFP_to_UFP_Enter_Mode;
                        else if (msg.vdmCmd == VDM_CMD.Exit_Mode)
                            AMSNm = AMSName.DFP_to_UFP_Exit_Mode;
                        else if (msg.vdmCmd == VDM_CMD.Attention)
                            AMSNm = AMSName.Attention;
                        else if (msg.vdmCmd == VDM_CMD.DisplayPort_Configuration)
                            AMSNm = AMSName.DpConfigure;
                        else if (msg.vdmCmd == VDM_CMD.DisplayPort_Status)
                            AMSNm = AMSName.DpStatusUpdate;
                        else if (msg.vdmCmd == VDM_CMD.UVDM)
                            AMSNm = AMSName.UnstructuredVDM;

                        break;
                    case MsgType.Soft_Reset:
                        AMSNm = AMSName.Soft_Reset;
                        break;
                    case MsgType.Hard_Reset:
                        AMSNm = AMSName.Hard_Reset;
                        break;
                    case MsgType.VCONN_Swap_i:
                        AMSNm = AMSName.VCONN_Swap;
                        break;
                    case MsgType.Data_Role_Swap_i:
                        AMSNm = AMSName.Data_Role_Swap;
                        break;
                    case MsgType.Get_Status_i:
                        AMSNm = AMSName.Getting_Source_Sink_Status;
                        break;
                    case MsgType.Get_Sink_Cap_i:
                        AMSNm = AMSName.Get_Sink_Capabilities;
                        break;
                    case MsgType.Get_Source_Cap_i:
                        AMSNm = AMSName.Get_Source_Capabilities;
                        break;
                    case MsgType.Get_Country_Codes_i:
                        AMSNm = AMSName.Country_Codes;
                        break;
                    case MsgType.Get_Country_Info_i:
                        AMSNm = AMSName.Country_Info;
                        break;
                    case MsgType.Get_Battery_Cap_i:
                        AMSNm = AMSName.Getting_Battery_Capabilities;
                        break;
                    case MsgType.Get_Battery_Status_i:
                        AMSNm = AMSName.Getting_Battery_Status;
                        break;
                    case MsgType.Get_Source_Cap_Extended_i:
                        AMSNm = AMSName.Getting_Source_Extended_Capabilities;
                        break;
                    case MsgType.Get_Manufacturer_Info_i:
                        AMSNm = AMSName.Getting_Manufacturer_Information;
                        break;
                    case MsgType.Get_Sink_Cap_Extended_i:
                        AMSNm = AMSName.Getting_Sink_Extended_Capabilities;
                        break;
                    case MsgType.FR_Swap_i:
                        AMSNm = AMSName.Fast_Role_Swap;
                        break;
                    case MsgType.Get_PPS_Status_i:
                        AMSNm = AMSName.Get_PPS_Status;
                        break;
                    case MsgType.Request_i:
                        AMSNm = AMSName.Request;
                        break;
                    case MsgType.Reserved:
                        AMSNm = AMSName.Reserved;
                        break;
                    case MsgType.Alert_i:
                        AMSNm = AMSName.Alert;
                        break;
                    case MsgType.Ping_i:
                        AMSNm = AMSName.Ping;
                        break;
                    case MsgType.Cable_Reset_i:
                        AMSNm = AMSName.Cable_Reset;
                        break;
                    case MsgType.Security_Request_i:
                        AMSNm = AMSName.Security;
                        break;
                    case MsgType.BIST:
                        AMSNm = AMSName.Built_in_Self_Test_BIST;
                        break;
                    case MsgType.EPR_Source_Capabilities_i:
                        AMSNm = AMSName.EPR_Source_Capabilities;
                        break;
                    // Only these four actions are named; any other EPR_Mode action keeps NONE.
                    case MsgType.EPR_Mode:
                        if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Enter)
                            AMSNm = AMSName.EPR_Mode_Enter;
                        else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Success)
                            AMSNm = AMSName.EPR_Mode_Success;
                        else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Fail)
                            AMSNm = AMSName.EPR_Mode_Fail;
                        else if (msg.msgTypeSec == MsgTypeSec.EPR_Mode_Exit)
                            AMSNm = AMSName.EPR_Mode_Exit;
                        break;
                    case MsgType.EPR_Request_i:
                        AMSNm = AMSName.EPR_Request;
                        break;
                    case MsgType.Extended_Control:
                        if (msg.msgTypeSec == MsgTypeSec.EPR_Get_Source_Cap)
                            AMSNm = AMSName.EPR_Get_Src_Cap;
                        else if (msg.msgTypeSec == MsgTypeSec.EPR_Get_Snk_Cap)
                            AMSNm = AMSName.EPR_Get_Snk_Cap;
                        else if (msg.msgTypeSec == MsgTypeSec.EPR_KeepAlive)
                            AMSNm = AMSName.EPR_KeepAlive;
                        break;
                }

                // NONE is logged as an error but is still returned and stored on the sequence,
                // where it matches none of the name checks in later stages.
                if (AMSNm == AMSName.NONE)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS generator critical error: AMS name is not updated");
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> GetAMSName " + ex.ToString());
            }
            return AMSNm;
        }
        /// <summary>
        /// Matches the candidate paths against the capture, starting at firstPDM, and stores the
        /// chosen path on amsseq. The first packet is located once using the first path's first
        /// element, which all paths share. Its chunks are then followed, its position is copied
        /// into every path, and MapAllAMSElement walks the remaining elements. On failure, the
        /// status is set to UNKNOWN with a description instead.
        /// </summary>
        private bool GetPDMessageSequence(ref AtomicMessageSequence amsseq, List<ExpectedAMSSequence> amsSeqLst, List<PDMessage> mslst, PDMessage firstPDM)
        {
            bool bRet = false;
            bool binterrupted = false;
            // Starts as an empty path, so UpdateObtainedAMSSeq at the end receives a value even
            // when no path exists or the first packet is missing.
            ExpectedAMSSequence desiredSeq = new ExpectedAMSSequence();
            try
            {
                if (amsSeqLst != null && amsSeqLst.Count > 0)
                {
                    desiredSeq = amsSeqLst[0];
                    ValidateMsgSeq valMsg = new ValidateMsgSeq(desiredSeq.AmsElement[0].ReqMsgType, desiredSeq.AmsElement[0].IsTesterMsg, 0, firstPDM.sopType, 0, desiredSeq.AmsElement[0].ReqMsgTypeSec);
                    
                    // A VDM is keyed by command and command type instead of message type and
                    // secondary type, matching the VDM predicate in GetPDMsg.
                    if (firstPDM.msgType == MsgType.VENDOR_DEFINED)
                    {
                        valMsg = new ValidateMsgSeq(desiredSeq.AmsElement[0].VdmCMD, desiredSeq.AmsElement[0].VdmCMDTy, desiredSeq.AmsElement[0].IsTesterMsg, 0, firstPDM.sopType, 0, MsgType.VENDOR_DEFINED);
                    }

                    int FirstRetCnt = 0;
                    int FirstIndex = -1;
                    // GetPDMsg searches from firstPDM's own index inclusive, so firstPDM itself
                    // normally matches. When retransmissions of it follow, the last copy is
                    // returned, FirstIndex points at the first copy, and FirstRetCnt holds the
                    // number of repeats.
                    PDMessage msgFirst = GetPDMsg(mslst, valMsg, firstPDM.ActualGlobalIndex, out FirstRetCnt, out FirstIndex);

                    if (msgFirst != null)
                    {
                        bool bIsChkdMsg = false;
                        bIsChkdMsg = CheckExtChkdStatus(msgFirst);

                        // iLastValidGlbInd follows the last packet matched so far; AMSInterrupted
                        // starts looking for an interrupting sequence just after it.
                        int iLastValidGlbInd = msgFirst.ActualGlobalIndex;
                        PDMessage msgLast = msgFirst;
                        // Reserved packets are not followed for chunks. For other types,
                        // UpdateChunkDetails advances msgLast to the final chunk, so the search
                        // for the next element starts after it.
                        if (msgLast.msgType != MsgType.Reserved)
                        {
                            UpdateChunkDetails(mslst, desiredSeq, valMsg, msgFirst, 0, ref iLastValidGlbInd, ref bIsChkdMsg, ref msgLast);
                        }

                        UpdateFirstPktToAllAMS(amsSeqLst, FirstRetCnt, FirstIndex, msgFirst);
                        // msgLast is passed as the starting packet, so the reply search begins
                        // after the last chunk rather than after the first packet.
                        MapAllAMSElement(amsseq, amsSeqLst, mslst, ref bRet, ref binterrupted, ref desiredSeq, ref valMsg, msgLast, ref iLastValidGlbInd);
                    }
                    else
                    {
                        amsseq.UpdateAMSStatus(AMSStatus.UNKNOWN);
                        amsseq.UpdateErrorDescription("First packet of sequence is missing");
                    }
                }
                else
                {
                    amsseq.UpdateAMSStatus(AMSStatus.UNKNOWN);
                    amsseq.UpdateErrorDescription("No matching AMS");
                }
                // Runs on every path through the method, including the failure branches, so amsseq
                // always holds the last chosen path, or the empty one.
                amsseq.UpdateObtainedAMSSeq(desiredSeq);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> GetPDMessageSequence " + ex.ToString());
            }
            return bRet;
        }


        /// <summary>
        /// Follows a chunked extended message. While the latest packet reports itself as chunked,
        /// it looks for the next packet of the same type from the alternating side and records it
        /// as a chunk of element eleIndex. LastMessage and iLastValidGlbInd end on the final chunk
        /// found. The loop stops at a packet of another type, when no response is found, or when a
        /// chunk is not marked as chunked.
        /// </summary>
        private void UpdateChunkDetails(List<PDMessage> mslst, ExpectedAMSSequence desiredSeq, ValidateMsgSeq valMsg, PDMessage msgFirst, int eleIndex, ref int iLastValidGlbInd, ref bool IsChkdMsg, ref PDMessage LastMessage)
        {
            int iGoodRCind = 0;
            int oRetCnt = 0;
            int oFirstIndex = 0;

            try
            {
                while (IsChkdMsg)
                {
                    // Cleared first, so the loop ends unless the newly found chunk is itself
                    // marked as chunked.
                    IsChkdMsg = false;
                    PDMessage nxtMsg = GetPDMsgResponseFromList(mslst, LastMessage.ActualGlobalIndex + 1, valMsg, out iGoodRCind, out oRetCnt, out oFirstIndex, true);
                    if (nxtMsg != null)
                    {
                        // Chunks and chunk requests must share the first packet's message type;
                        // any other type ends the run without being recorded.
                        if (nxtMsg.msgType == msgFirst.msgType)
                        {
                            // Add Chunks to previous element
                            ChunkDetails obj = new ChunkDetails(nxtMsg.ActualGlobalIndex, nxtMsg.msgType, nxtMsg.msgTypeSec, nxtMsg.IsTesterMsg, oRetCnt, -1, oFirstIndex);
                            desiredSeq.AmsElement[eleIndex].AddChunkDetails(obj);

                            if (desiredSeq.AmsElement[eleIndex].GoodCRCInd <= 0)    // in case of chunked ext msg, preserve first instance of good crc only.
                                desiredSeq.AmsElement[eleIndex].UpdateGoodCRCIndex(iGoodRCind);
                            else
                            {
                                // Example: a first packet at 10, with its GoodCRC at 11 and a
                                // chunk at 12, sets the element's GoodCRC index to 11. The next
                                // pass finds GoodCRC 13 before chunk 14. Since 13 acknowledges the
                                // chunk at 12, it goes to ChunkDetails[count - 2], the entry
                                // before the one just added.
                                int count = desiredSeq.AmsElement[eleIndex].ChunkDetails.Count;
                                desiredSeq.AmsElement[eleIndex].ChunkDetails[count - 2].GoodCRCInd = iGoodRCind;
                            }

                            LastMessage = nxtMsg;
                            IsChkdMsg = CheckExtChkdStatus(nxtMsg);

                            // Chunk traffic alternates between the two sides, so the expected
                            // sender is flipped before looking for the next chunk.
                            valMsg.IstesterMsg = !valMsg.IstesterMsg;
                            iLastValidGlbInd = nxtMsg.ActualGlobalIndex;
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> UpdateChunkDetails " + ex.ToString());
            }
        }
        /// <summary>
        /// Reports whether a packet is a chunked extended message: the header's Extended bit must
        /// be 1, and the extended header's Chunked bit must also be 1. Extended_Control packets
        /// always report false. Any decoding exception is logged and reported as false.
        /// </summary>
        private bool CheckExtChkdStatus(PDMessage msgFirst)
        {
            bool bRet = false;
            try
            {
                if (msgFirst.msgType == MsgType.Extended_Control)
                {
                    return false;
                }
                PDOData pdodata = UsbPDHelper.GetHeaderDetails(msgFirst.Header, msgFirst.sopType, msgFirst.msgType);
                PDOElement ext = pdodata.GetPDOElement(PDOEnum.Extended);
                if (ext.PdoType == PDOEnum.Extended && ext.DecValue == 1)  // msg has ext hdr
                {
                    PDOData pdoextdata = UsbPDHelper.GetExtendedHeaderDetails(msgFirst.ExtHeader);
                    PDOElement chunked = pdoextdata.GetPDOElement(PDOEnum.Chunked);
                    if (chunked.PdoType == PDOEnum.Chunked && chunked.DecValue == 1)  // msg is chunked
                    {
                        bRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> IsExtChkd " + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// If every path has only one element, the first packet alone completes the sequence and
        /// bRet is set. Otherwise the remaining elements are mapped by MapExpectedAMSSeq_OnePlus.
        /// </summary>
        private void MapAllAMSElement(AtomicMessageSequence amsseq, List<ExpectedAMSSequence> amsSeqLst, List<PDMessage> mslst, ref bool bRet, ref bool binterrupted, ref ExpectedAMSSequence desiredSeq, ref ValidateMsgSeq valMsg, PDMessage msgFirst, ref int iLastValidGlbInd)
        {
            try
            {
                ExpectedAMSSequence seqElementFound = amsSeqLst.Find(x => x.AmsElement.Count > 1);
                if (seqElementFound != null)
                {
                    MapExpectedAMSSeq_OnePlus(amsseq, amsSeqLst, mslst, ref bRet, ref binterrupted, ref desiredSeq, ref valMsg, msgFirst, ref iLastValidGlbInd);
                }
                else
                {
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> MapAllAMSElement " + ex.ToString());
            }
        }
        /// <summary>
        /// The first packet is shared by all paths, so its index, retry count and first-copy index
        /// are written into element 0 of every path. Whichever path is picked later already carries
        /// them.
        /// </summary>
        private void UpdateFirstPktToAllAMS(List<ExpectedAMSSequence> amsSeqLst, int iRetryCount, int iFirstIndex, PDMessage msgFirst)
        {
            try
            {
                for (int i = 0; i < amsSeqLst.Count; i++)
                {
                    amsSeqLst[i].AmsElement[0].UpdatePDMessageIndex(msgFirst.ActualGlobalIndex);
                    amsSeqLst[i].AmsElement[0].UpdateRetryCount(iRetryCount);
                    amsSeqLst[i].AmsElement[0].UpdateFirstPDMessageIndex(iFirstIndex);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> UpdateFirstPktToAllAMS " + ex.ToString());
            }
        }
        /// <summary>
        /// Walks element positions 1 to 5. At each step it asks GetDesiredSequence for a packet,
        /// after the last matched one, that fits position i of some path. Matching ends
        /// successfully when the chosen path has no element left with ObtainedPDMsgIndex -1. When
        /// no packet fits, a one-element path is accepted if one exists; otherwise an interruptible
        /// sequence is checked for a nested sequence, and a non-interruptible one is only logged.
        /// </summary>
        private void MapExpectedAMSSeq_OnePlus(AtomicMessageSequence amsseq, List<ExpectedAMSSequence> amsSeqLst, List<PDMessage> mslst, ref bool bRet, ref bool binterrupted, ref ExpectedAMSSequence desiredSeq, ref ValidateMsgSeq valMsg, PDMessage msgFirst, ref int iLastValidGlbInd)
        {
            try
            {
                PDMessage msRet = msgFirst;
                // Five steps cover the longest paths that ExpectedMsgSequence builds, which have
                // five elements (indices 0 to 4).
                for (int i = 1; i < 6; i++)
                {
                    // Only paths long enough to have an element at position i can continue.
                    List<ExpectedAMSSequence> seqfine = amsSeqLst.FindAll(x => x.AmsElement.Count > i);
                    PDMessage ResMsg = GetDesiredSequence(mslst, ref desiredSeq, valMsg, msRet, ref iLastValidGlbInd, seqfine, i);
                    if (ResMsg != null)
                    {
                        msRet = ResMsg;
                        // The key for the next step is rebuilt from the packet just matched.
                        // SOP_TYPE.SOP and MsgTypeSec.Generic are passed regardless of that
                        // packet's own SOP and secondary type.
                        valMsg = new ValidateMsgSeq(msRet.msgType, msRet.IsTesterMsg, 0, SOP_TYPE.SOP, 0, MsgTypeSec.Generic);
                        // A path is finished once none of its elements is still unmatched.
                        AMSElement pendingEle = desiredSeq.AmsElement.Find(x => x.ObtainedPDMsgIndex == -1);
                        if (pendingEle == null)
                        {
                            bRet = true;
                            break;
                        }
                    }
                    else
                    {
                        // No further packet fits. If some path is the initiating packet alone, it
                        // replaces the current path, but only when at most one element of the
                        // current path was matched. Either way, mapping counts as successful, and
                        // GetAMSStatus later grades any gaps.
                        ExpectedAMSSequence iSingleMsg = amsSeqLst.Find(x => x.AmsElement.Count == 1);
                        if (iSingleMsg != null)     // single message type ams
                        {
                            List<AMSElement> lsta = desiredSeq.AmsElement.FindAll(x => x.ObtainedPDMsgIndex != -1);
                            if (lsta != null && lsta.Count <= 1)
                                desiredSeq = iSingleMsg;

                            bRet = true;
                        }
                        else if (amsseq.AMSType == AMSType.INTERRUPTIBLE)
                        {
                            binterrupted = AMSInterrupted(amsseq, mslst, iLastValidGlbInd);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Non interruptible AMS is interrupted or capture is incomplete", DebLogIdentifierHost.FILE);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> MapExpectedAMSSeq_OnePlus " + ex.ToString());
            }

        }
        /// <summary>
        /// Looks for the first valid, non-GoodCRC packet after the last matched packet. If one
        /// exists, it attaches a child sequence that starts just after that matched packet and
        /// validates it recursively through ValidateAtomicMessageSequence. The child may itself be
        /// interrupted, so children can nest.
        /// </summary>
        private bool AMSInterrupted(AtomicMessageSequence amsseq, List<PDMessage> mslst, int iLastValidGlbInd)
        {
            bool bRet = true;

            try
            {
                // A value of -1 means nothing was matched, and there must be at least one packet
                // after the last matched index.
                if (iLastValidGlbInd != -1 && (iLastValidGlbInd + 1) < mslst.Count)
                {
                    int sttindex = mslst.FindIndex(iLastValidGlbInd + 1, x => x.msgType != MsgType.GoodCRC && x.m_MsgCategory == MsgCatagory.PDMessage_Valid);  //  Find first AMS start indicator or unknown messages.
                    if (sttindex != -1)
                    {
                        PDMessage msIntr = mslst[sttindex];
                        // The child's type and role start as UNKNOWN and NONE;
                        // ValidateAtomicMessageSequence sets type, SOP and initiator once msIntr
                        // proves to be a start packet. The start index is the packet after the
                        // last match, even when GoodCRCs or invalid packets lie between it and
                        // msIntr.
                        AtomicMessageSequence childAMSele = new AtomicMessageSequence(iLastValidGlbInd + 1, -1, AMSType.UNKNOWN, Port_Power_Role.NONE);
                        amsseq.AddAMSChild(childAMSele);
                        ValidateAtomicMessageSequence(ref childAMSele, msIntr, mslst);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS interrupted-> " + ex.ToString(), DebLogIdentifierHost.FILE);
            }

            return bRet;
        }

        /// <summary>
        /// Finds the packet that follows msgFirst and fits element iElementIndex of one of the
        /// paths in seq. For each path it searches with GetPDMsgResponseFromList and credits the
        /// GoodCRC seen before the reply to the previous element. On a match it records the packet,
        /// its first-copy index and its retry count, then follows any chunks. All paths are tried
        /// without stopping, so when several match, desiredSeq ends on the last of them.
        /// </summary>
        private PDMessage GetDesiredSequence(List<PDMessage> mslst, ref ExpectedAMSSequence desiredSeq, ValidateMsgSeq valMsg, PDMessage msgFirst, ref int ilastValidGlobalInd, List<ExpectedAMSSequence> seq, int iElementIndex)
        {
            PDMessage ret = null;
            try
            {
                for (int i = 0; i < seq.Count; i++)
                {
                    bool bChkInit = false;

                    // With initiator checking on, a change of sender between the previous and the
                    // wanted element asks for a reply from the peer. The same sender, for example
                    // Accept then PS_RDY from one side, asks for the next packet from that side.
                    if (ValidatePacketInitiator)
                        if (seq[i].AmsElement[iElementIndex - 1].IsTesterMsg != seq[i].AmsElement[iElementIndex].IsTesterMsg)
                            bChkInit = true;

                    int FirstGoodRCInd = 0;
                    int FirstRetCnt = 0;
                    int FirstIndex = -1;
                    // The same search repeats for each path; results differ only when bChkInit
                    // differs between paths.
                    PDMessage msgGoodCRC = GetPDMsgResponseFromList(mslst, msgFirst.ActualGlobalIndex + 1, valMsg, out FirstGoodRCInd, out FirstRetCnt, out FirstIndex, bChkInit);

                    if (msgGoodCRC != null)
                    {
                        // The GoodCRC found before the reply acknowledges the previous element. If
                        // that element already has one, set from its first chunk, this GoodCRC
                        // belongs to its last chunk instead.
                        if (seq[i].AmsElement[iElementIndex - 1].GoodCRCInd <= 0)
                            seq[i].AmsElement[iElementIndex - 1].UpdateGoodCRCIndex(FirstGoodRCInd);
                        else
                        {
                            if (seq[i].AmsElement[iElementIndex - 1].ChunkDetails.Count > 0)
                            {
                                seq[i].AmsElement[iElementIndex - 1].ChunkDetails.Last().GoodCRCInd = FirstGoodRCInd;
                            }
                            else
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Unexpected error");
                            }
                        }

                        AMSElement reqdmessage = seq[i].AmsElement[iElementIndex];

                        // A reply counts only when message type, secondary type, VDM command and
                        // VDM command type all equal the expected element's values.
                        if (msgGoodCRC.msgType == reqdmessage.ReqMsgType && msgGoodCRC.msgTypeSec == reqdmessage.ReqMsgTypeSec && msgGoodCRC.vdmCmd == reqdmessage.VdmCMD && msgGoodCRC.vdmCmdType == reqdmessage.VdmCMDTy)
                        {
                            desiredSeq = seq[i];
                            desiredSeq.AmsElement[iElementIndex].UpdatePDMessageIndex(msgGoodCRC.ActualGlobalIndex);
                            desiredSeq.AmsElement[iElementIndex].UpdateFirstPDMessageIndex(FirstIndex);
                            ret = msgGoodCRC;
                            ilastValidGlobalInd = msgGoodCRC.ActualGlobalIndex;
                            reqdmessage.UpdateRetryCount(FirstRetCnt);

                            bool bIsChkdMsg = false;
                            bIsChkdMsg = CheckExtChkdStatus(msgGoodCRC);

                            // ret moves to the last chunk, so the next step searches after it.
                            // Reserved packets skip chunk handling, as in GetPDMessageSequence.
                            PDMessage msgLast = msgGoodCRC;
                            if (msgLast.msgType != MsgType.Reserved)
                            {
                                ValidateMsgSeq valMsgNew = new ValidateMsgSeq(msgGoodCRC.msgType, msgGoodCRC.IsTesterMsg, 0, msgGoodCRC.sopType, 0, msgGoodCRC.msgTypeSec);
                                UpdateChunkDetails(mslst, desiredSeq, valMsgNew, msgGoodCRC, iElementIndex, ref ilastValidGlobalInd, ref bIsChkdMsg, ref msgLast);
                            }
                            ret = msgLast;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> GetDesiredSequence " + ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Grades a mapped sequence from its chosen path. The status is COMPLETE when every element
        /// was matched, with secondary statuses for Wait, rejection and refusal. For any sequence
        /// except Hard_Reset, it then lowers the status to a partial one naming which side's packet
        /// or GoodCRC is missing. It also moves the stop index to the last matched packet or its
        /// GoodCRC. The returned value reflects only whether every element was matched, even when
        /// the status is then lowered for a missing GoodCRC.
        /// </summary>
        public bool GetAMSStatus(AtomicMessageSequence ele, List<PDMessage> msLst)
        {
            bool bRet = false;

            try
            {
                List<AMSElement> expams = ele.ExpAMS.AmsElement;
                AMSElement msMI = expams.Find(x => x.ObtainedPDMsgIndex == -1);  // there are missing AMS members
                AMSElement msMX = expams.FindLast(x => x.ObtainedPDMsgIndex != -1); // Last valid pd Message
                PDMessage goodCRCmsg = null;
                bool IsGC = false;

                // Nothing matched, so the sequence is closed one packet after its start.
                if(msMX == null)
                {
                    ele.UpdateStopIndex(ele.GlobalStIndex + 1);
                }
                else
                {
                    ele.UpdateStopIndex(msMX.ObtainedPDMsgIndex);
                    // When the last matched packet has a GoodCRC, the stop index moves onto that
                    // GoodCRC and the element records its position.
                    goodCRCmsg = VerifyGoodCRCresponse(msLst, msMX.ReqMsgType, msMX.ObtainedPDMsgIndex, msMX.IsTesterMsg, out int goodcrcind, out bool GCstat);

                    if (goodCRCmsg != null)
                    {
                        IsGC = true;
                        ele.UpdateStopIndex(goodCRCmsg.ActualGlobalIndex);
                        msMX.UpdateGoodCRCIndex(goodCRCmsg.ActualGlobalIndex);
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GC for last valid AMS ele missing", DebLogIdentifierHost.FILE);
                    }
                }

                if (msMI == null)  // Member not missing means complete
                {
                    bRet = true;
                    ele.UpdateAMSStatus(AMSStatus.COMPLETE);

                    // Any Wait element on a complete path marks COMPLETE_WAIT, and
                    // SetDUTPortBehavior then records no role change for swaps.
                    AMSElement EleMsgKnFound = expams.Find(x => x.ReqMsgType == MsgType.Wait_i);
                    if (EleMsgKnFound != null)
                    {
                        ele.UpdateSecondaryAMSStat(AMSStatus_Secondary.COMPLETE_WAIT);
                    }

                    if ((ele.m_AMSName == AMSName.Power_Role_Swap || ele.m_AMSName == AMSName.VCONN_Swap || ele.m_AMSName == AMSName.Data_Role_Swap || ele.m_AMSName == AMSName.Soft_Reset))           // Check if AMS is done with rejection
                    {
                        // Reject or Not_Supported on a complete swap or soft reset marks
                        // SEQUENCE_REJECTED, which also stops SetDUTPortBehavior from recording a
                        // role change.
                        if ((expams.Find(x => x.ReqMsgType == MsgType.Reject_i) != null) || (expams.Find(x => x.ReqMsgType == MsgType.Not_Supported_i) != null))
                        {
                            ele.UpdateSecondaryAMSStat(AMSStatus_Secondary.SEQUENCE_REJECTED);
                        }
                    }
                    if (ele.m_AMSName == AMSName.Fast_Role_Swap)
                    {
                        if(expams.Count == 0) // When tester doesn't implement Fast role swap but DUT sends PR or Soft reset 
                        {
                            ele.UpdateSecondaryAMSStat(AMSStatus_Secondary.SEQUENCE_REJECTED);
                        }
                    }
                    if (ele.m_AMSName == AMSName.Power_Negotiation)           // Check if AMS is done with rejection
                    {
                        // For power negotiation only Reject marks rejection; a Wait ending is
                        // covered by COMPLETE_WAIT above.
                        if ((expams.Find(x => x.ReqMsgType == MsgType.Reject_i) != null))
                        {
                            ele.UpdateSecondaryAMSStat(AMSStatus_Secondary.SEQUENCE_REJECTED);
                        }
                    }
                }
                // Hard_Reset sequences are never downgraded here. For all other sequences the
                // missing-packet check runs last, so it overrides a missing-GoodCRC status.
                if(ele.m_AMSName != AMSName.Hard_Reset)
                {
                    if (IsGC == false)
                    {
                        if (msMX != null)
                        {
                            // A missing GoodCRC is named after the side that should have sent it:
                            // a tester packet needs a DUT GoodCRC, and the reverse.
                            if(msMX.IsTesterMsg)
                                ele.UpdateAMSStatus(AMSStatus.PARTIAL_DUT_GOODCRC_MISSING);
                            else
                                ele.UpdateAMSStatus(AMSStatus.PARTIAL_TESTER_GOODCRC_MISSING);
                        }
                    }

                    if (msMI != null)
                    {
                        // A missing packet is named after the side expected to send it.
                        if (msMI.IsTesterMsg)
                        {
                            ele.UpdateAMSStatus(AMSStatus.PARTIAL_TESTER_PACKET_MISSING);
                        }
                        else
                        {
                            ele.UpdateAMSStatus(AMSStatus.PARTIAL_DUT_PACKET_MISSING);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> GetAMSStatus {ex}");
            }

            return bRet;
        }
        /// <summary>
        /// Validates one sequence starting at msg and fills amsEle. If msg is not a start packet,
        /// the method scans forward to the next start and only records the range of skipped leading
        /// packets. Full validation runs only when msg itself starts a sequence. The steps then run
        /// in a fixed order. Type, SOP and initiator come first, because mapping and
        /// UpdateStateForSrcCap read them. The name comes next, because GetAMSStatus reads it.
        /// GetAMSStatus runs before SetDUTPortBehavior, which reads the completion and secondary
        /// statuses.
        /// </summary>
        public void ValidateAtomicMessageSequence(ref AtomicMessageSequence amsEle, PDMessage msg, List<PDMessage> mslst)
        {
            try
            {
                if (msg != null)
                {
                    int staind = msg.ActualGlobalIndex;
                    bool FoundisAMSStart = false;
                    bool FoundisMisplacedGC = false;
                    AMSType IsAMSptseq = AMSType.UNKNOWN;

                    int indSeq = msg.ActualGlobalIndex;
                    // Each pass checks the packet loaded by the previous pass and then loads the
                    // packet at indSeq, so when a start is found, indSeq is that start's index.
                    // Example: msg at 40 is a GoodCRC and 41 is a Request. The passes check 40,
                    // then 40 again, then 41, which stops the loop with indSeq 41.
                    do
                    {
                        IsAMSptseq = IsAMSStart(msg);

                        if (IsAMSptseq != AMSType.UNKNOWN)
                        {
                            FoundisAMSStart = true;
                            indSeq = msg.ActualGlobalIndex;
                            break;
                        }
                        {
                            if(indSeq < mslst.Count)
                            {
                                msg = mslst[indSeq];
                                IsAMSptseq = IsAMSStart(msg);
                            }
                            else
                                FoundisMisplacedGC = true;
                        }
                        indSeq = indSeq + 1;
                    }
                    while (FoundisAMSStart == false && FoundisMisplacedGC == false);

                    if (indSeq != staind)           // indicates that misplaced GC or Misplaced invalid packets before start of a AMS is valid
                    {
                        // For a GoodCRC at 40 followed by a start at 41, the range 40 to 40 is
                        // recorded and nothing else is set on amsEle.
                        amsEle.UpdateStartIndex(staind);
                        amsEle.UpdateStopIndex(indSeq - 1);
                    }
                    else if (FoundisAMSStart)
                    {
                        amsEle.UpdateAMSType(IsAMSptseq);
                        amsEle.UpdateSOPType(msg.sopType);
                        amsEle.UpdateAMSInitiator(msg.IsTesterMsg);

                        List<ExpectedAMSSequence> AMSPathways = ExpectedMsgSequence(msg, mslst);

                        AMSName m_amsNm = GetAMSName(msg);
                        amsEle.m_AMSName = m_amsNm;

                        GetPDMessageSequence(ref amsEle, AMSPathways, mslst, msg);

                        // upto here if sequence is done w/o issue then it is COMPLETE
                        GetAMSStatus(amsEle, mslst);


                        // Role tracking is called for every validated sequence; SetDUTPortBehavior
                        // itself filters by status, SOP type and name.
                        SetDUTPortBehavior(amsEle, mslst);
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Valid st-ind to beg AMS is missing", DebLogIdentifierHost.FILE);
                    }
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS St indicator msg is null", DebLogIdentifierHost.FILE);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> ValidateAtomicMessageSequence {ex}");
            }
        }


        /// <summary>
        /// Seeds the role history at key 0 with the given data role, power role and VCONN state,
        /// with the contract marked as source PDO not yet received. It also sets DUTState's default
        /// state. Later swaps are derived from this entry until a newer one is added.
        /// </summary>
        public void UpdateDUTPowerDataRoles_Default(PD_PORT_Type data, Port_Power_Role powRole, bool IsVconnSrc)
        {
            PowerDataRoles Roles = new PowerDataRoles();

            Roles.UpdatePowerDataRole(data, powRole, IsVconnSrc, EPR_Contract_Status.Source_PDO_Not_Received);

            DUTState.UpdateDUTDefaultState(data, powRole);
            DUTState.AddDUTPortBehaviourToDict(0, Roles);
        }

        /// <summary>
        /// Records how a completed SOP sequence changes the DUT's roles. Each accepted swap copies
        /// the newest entry from GetLastSeq, flips one role, and adds the result to DUTState, keyed
        /// by the capture index where the change applies. Power negotiation and hard reset go
        /// through UpdatePowerNegotiationSeq even when incomplete or not on SOP. Finally the method
        /// sets or clears the flag that the next power negotiation reads.
        /// </summary>
        public void SetDUTPortBehavior(AtomicMessageSequence ele, List<PDMessage> msgLst)
        {
            try
            {
                if (ele != null)
                {
                    int Index = 0;

                    if (ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SopType == SOP_TYPE.SOP)
                    {
                        PowerDataRoles LastPDRole = null;
                        // LastPDRole is read before any entry is added for this sequence, so each
                        // swap flips the state left by earlier sequences.
                        LastPDRole = GetLastSeq();

                        if (ele.m_AMSName == AMSName.Power_Negotiation || ele.m_AMSName == AMSName.Hard_Reset)
                        {
                            Index = UpdatePowerNegotiationSeq(ele, msgLst);
                        }
                        else if (ele.m_AMSName == AMSName.VCONN_Swap)
                        {
                            // Only the Accept paths reach this point, since Reject and
                            // Not_Supported give SEQUENCE_REJECTED and Wait gives COMPLETE_WAIT.
                            // On those paths element 2 is the PS_RDY: its first copy becomes the
                            // key, and the VCONN source state is inverted.
                            if (ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED && ele.SecAMSStat != AMSStatus_Secondary.COMPLETE_WAIT)
                            {
                                Index = ele.ExpAMS.AmsElement[2].FirstObtainedPDMsgIndex;
                                PowerDataRoles Role = new PowerDataRoles();
                                Role.UpdatePowerDataRole(LastPDRole.DataRole_DUT, LastPDRole.PowerRole_DUT, !LastPDRole.IsVconnSource, EPR_Contract_Status.Source_PDO_Not_Received);
                                DUTState.AddDUTPortBehaviourToDict(Index, Role);
                            }
                        }
                        else if (ele.m_AMSName == AMSName.Power_Role_Swap)
                        {
                            if (ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED && ele.SecAMSStat != AMSStatus_Secondary.COMPLETE_WAIT)
                            {
                                IsPRSwaporSRPrevAMS = true;
                                PowerDataRoles Role = new PowerDataRoles();
                                Port_Power_Role RoleSet = Port_Power_Role.NONE;
                                // Example: the newest entry has the DUT as SINK, so the new entry
                                // makes it SOURCE, with the data role and VCONN state copied. The
                                // key is the first PS_RDY, element 2 of the Accept path.
                                if (LastPDRole.PowerRole_DUT == Port_Power_Role.SINK)
                                    RoleSet = Port_Power_Role.SOURCE;
                                else
                                    RoleSet = Port_Power_Role.SINK;

                                Index = ele.ExpAMS.AmsElement[2].FirstObtainedPDMsgIndex;
                                Role.UpdatePowerDataRole(LastPDRole.DataRole_DUT, RoleSet, LastPDRole.IsVconnSource, EPR_Contract_Status.Source_PDO_Not_Received);
                                DUTState.AddDUTPortBehaviourToDict(Index, Role);
                            }
                        }
                        else if (ele.m_AMSName == AMSName.Data_Role_Swap)
                        {
                            if (ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED && ele.SecAMSStat != AMSStatus_Secondary.COMPLETE_WAIT)
                            {
                                PowerDataRoles Role = new PowerDataRoles();
                                // The data role toggles: UFP becomes DFP, and anything else
                                // becomes UFP.
                                PD_PORT_Type powBhstn = PD_PORT_Type.UFP;
                                if (LastPDRole.DataRole_DUT == PD_PORT_Type.UFP)
                                    powBhstn = PD_PORT_Type.DFP;

                                // The change is keyed to the next valid packet after the Accept
                                // that is not a stub or GoodCRC. If there is none, a new PDMessage
                                // typed Hard_Reset is used. Like a following Source_Capabilities
                                // or Hard_Reset, that leaves the history unchanged.
                                Index = ele.ExpAMS.AmsElement[1].FirstObtainedPDMsgIndex;
                                PDMessage actulDR = null;
                                PDMessage nxtPDM = GetNextPDMessage(msgLst, Index);
                                if (nxtPDM == null)
                                {
                                    nxtPDM = new PDMessage();
                                    nxtPDM.msgType = MsgType.Hard_Reset;
                                }
                                actulDR = nxtPDM;
                                if (actulDR.msgType != MsgType.Source_Capabilities_i && actulDR.msgType != MsgType.Hard_Reset)
                                {
                                    Role.UpdatePowerDataRole(powBhstn, LastPDRole.PowerRole_DUT, LastPDRole.IsVconnSource, EPR_Contract_Status.Source_PDO_Not_Received);
                                    DUTState.AddDUTPortBehaviourToDict(actulDR.ActualGlobalIndex, Role);
                                }
                            }
                        }
                        else if (ele.m_AMSName == AMSName.EPR_Mode_Success)
                        {
                            // EPR mode success records an established EPR contract at the first
                            // copy of its only packet; roles are copied unchanged.
                            if (ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED)
                            {
                                PowerDataRoles Role = new PowerDataRoles();
                                EPR_Contract_Status powBhstn = EPR_Contract_Status.EPR_Contract_Established;
                                Index = ele.ExpAMS.AmsElement[0].FirstObtainedPDMsgIndex;
                                Role.UpdatePowerDataRole(LastPDRole.DataRole_DUT, LastPDRole.PowerRole_DUT, LastPDRole.IsVconnSource, powBhstn);
                                DUTState.AddDUTPortBehaviourToDict(Index, Role);
                            }
                        }
                        else if (ele.m_AMSName == AMSName.EPR_Mode_Exit)
                        {
                            // EPR mode exit sets the contract state back to Source_PDO_Synced,
                            // keyed the same way.
                            if (ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED)
                            {
                                PowerDataRoles Role = new PowerDataRoles();
                                EPR_Contract_Status powBhstn = EPR_Contract_Status.Source_PDO_Synced;
                                Index = ele.ExpAMS.AmsElement[0].FirstObtainedPDMsgIndex;
                                Role.UpdatePowerDataRole(LastPDRole.DataRole_DUT, LastPDRole.PowerRole_DUT, LastPDRole.IsVconnSource, powBhstn);
                                DUTState.AddDUTPortBehaviourToDict(Index, Role);
                            }
                        }
                        // The flag is set after an accepted, complete power role swap or soft
                        // reset, and cleared after any other complete SOP sequence. Only a power
                        // negotiation that directly follows one of these is therefore checked for
                        // restart evidence.
                        if ((ele.m_AMSName == AMSName.Power_Role_Swap || ele.m_AMSName == AMSName.Soft_Reset) 
                                && ele.AMSCompletionStatus == AMSStatus.COMPLETE && ele.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED && ele.SecAMSStat != AMSStatus_Secondary.COMPLETE_WAIT)
                        {
                            IsPRSwaporSRPrevAMS = true;
                            SRPRSwapInd = ele.GlobalSpIndex;
                        }
                        else
                        {
                            IsPRSwaporSRPrevAMS = false;
                            SRPRSwapInd = 0;
                        }
                    }
                    else
                    {
                        // Incomplete or non-SOP power negotiation and hard reset sequences still
                        // go through UpdatePowerNegotiationSeq, and the swap flag stays untouched.
                        if (ele.m_AMSName == AMSName.Power_Negotiation || ele.m_AMSName == AMSName.Hard_Reset)
                        {
                            Index = UpdatePowerNegotiationSeq(ele, msgLst);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> SetDUTPortBehavior {ex}");
            }
        }

        /// <summary>
        /// Records the DUT's roles at the first copy of the Source_Capabilities packet and returns
        /// that index, or 0 when the path has none. Right after a power role swap or soft reset, a
        /// power negotiation is recorded only under two conditions. Its Source_Capabilities index
        /// must be above 0. A Stb message, or a PE_SRC_Startup or PE_SNK_Startup state, must lie
        /// strictly between the swap's stop index and that index.
        /// </summary>
        int UpdatePowerNegotiationSeq(AtomicMessageSequence ele, List<PDMessage> msgLst)
        {
            int Index = 0;
            try
            {
                // Only the first Source_Capabilities element on the path is used, and the index of
                // its first copy is the key.
                AMSElement eleSourceCap = ele.ExpAMS.AmsElement.Find(x => x.ReqMsgType == MsgType.Source_Capabilities_i);
                if (eleSourceCap != null)
                {
                    Index = eleSourceCap.FirstObtainedPDMsgIndex;
                    PowerDataRoles objRole = new PowerDataRoles();

                    if (IsPRSwaporSRPrevAMS && ele.m_AMSName == AMSName.Power_Negotiation)
                    {
                        if (Index > 0)
                        {
                            // Example: a swap ending at 100 with Source_Capabilities at 130 is
                            // recorded only if such a packet sits somewhere from 101 to 129.
                            PDMessage msPRS = msgLst.Find(x => (x.msgType == MsgType.Stb || x.fsmState_Present == MsgTypeSec.PE_SRC_Startup || x.fsmState_Present == MsgTypeSec.PE_SNK_Startup) && x.ActualGlobalIndex > SRPRSwapInd && x.ActualGlobalIndex < Index);
                            if (msPRS != null)
                            {
                                UpdateStateForSrcCap(ele, Index, eleSourceCap, objRole);
                            }
                        }
                    }
                    else
                    {
                        UpdateStateForSrcCap(ele, Index, eleSourceCap, objRole);
                    }

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name} {ex}");
            }
            return Index;
        }

        /// <summary>
        /// Derives the DUT's roles from who started the negotiation: if the tester initiated it,
        /// the DUT is UFP and SINK, otherwise DFP and SOURCE. The DUT is marked as VCONN source
        /// when it sent the Source_Capabilities, and the contract state becomes Source_PDO_Synced.
        /// Example: the DUT sends Source_Capabilities at 12, so the entry at 12 holds DFP, SOURCE
        /// and VCONN source. This relies on UpdateAMSInitiator having set BIsTesterInit.
        /// </summary>
        void UpdateStateForSrcCap(AtomicMessageSequence ele, int Index, AMSElement eleSourceCap, PowerDataRoles objRole)
        {
            try
            {
                PD_PORT_Type powBhstn = PD_PORT_Type.DFP;
                Port_Power_Role powRole = Port_Power_Role.SOURCE;

                if (ele.BIsTesterInit.Value)
                {
                    powBhstn = PD_PORT_Type.UFP;
                    powRole = Port_Power_Role.SINK;
                }
                objRole.UpdatePowerDataRole(powBhstn, powRole, !eleSourceCap.IsTesterMsg, EPR_Contract_Status.Source_PDO_Synced);
                DUTState.AddDUTPortBehaviourToDict(Index, objRole);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name} {ex}");
            }
        }
        /// <summary>
        /// Returns the entry that enumerates last in DUTState's dictionary, or a new PowerDataRoles
        /// when the history is empty. Swap handling flips roles relative to this value.
        /// </summary>
        PowerDataRoles GetLastSeq()
        {
            PowerDataRoles LastPDRole = new PowerDataRoles();

            try
            {
                if (DUTState.GetDUTDetails.Count > 0)
                {
                    LastPDRole = DUTState.GetDUTDetails.Last().Value;

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> GetLastSeq {ex}");
            }
            return LastPDRole;
        }

        /// <summary>
        /// Returns the first valid packet with an index above Index, skipping All, Stb and GoodCRC
        /// entries, or null when none exists.
        /// </summary>
        PDMessage GetNextPDMessage(List<PDMessage> msgLst, int Index)
        {
            PDMessage nxtPDM = null;

            try
            {
                nxtPDM = msgLst.Find(x => x.ActualGlobalIndex > Index && x.m_MsgCategory == MsgCatagory.PDMessage_Valid && x.msgType != MsgType.All && x.msgType != MsgType.Stb && x.msgType != MsgType.GoodCRC);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> GetNextPDMessage {ex}");
            }

            return nxtPDM;
        }


        /// <summary>
        /// Scans from iStInd for the packet that answers the sender described by msgDetail. It
        /// expects a GoodCRC from the other side on the same SOP, then the next packet from the
        /// expected side: the peer when IsPeerResponseExp is true, the sender itself otherwise.
        /// Repeats from the sender before a GoodCRC count as retries, and repeats of the reply
        /// collapse to the last copy. iGcrcInd gets the list position of the last GoodCRC seen,
        /// FirstOccuranceIndex the reply's first copy, and iRetCnt its repeat count. Null means no
        /// reply was found.
        /// </summary>
        public PDMessage GetPDMsgResponseFromList(List<PDMessage> msgList, int iStInd, ValidateMsgSeq msgDetail, out int iGcrcInd, out int iRetCnt, out int FirstOccuranceIndex, bool IsPeerResponseExp = true)
        {
            PDMessage ret = null;
            // When msgDetail allows retries, up to two sender repeats are tolerated; the third
            // repeat before a GoodCRC ends the search with no result.
            int iMaxRetryRsend = 3;
            iGcrcInd = -1;
            iRetCnt = 0;
            FirstOccuranceIndex = -1;

            try
            {
                bool bIsRetryEnabled = true;

                // For a hard reset, the first packet from the reply side is returned even when no
                // GoodCRC preceded it.
                if (msgDetail.MsgTyp == MsgType.Hard_Reset)
                    bIsRetryEnabled = false;

                int RetryCount = 0;
                bool bIsRetryHarapari = false;
                bool bIsGoodCRCfound = false;
                bool msgDetailIstesterMsg = msgDetail.IstesterMsg;

                // This looks for the next packet from the same side. Flipping the side makes that
                // side's packets the reply candidates and the peer's packets the ones treated as
                // retries.
                if (IsPeerResponseExp == false)
                {
                    msgDetailIstesterMsg = !msgDetail.IstesterMsg;
                }

                for (int i = iStInd; i < msgList.Count; i++)
                {
                    PDMessage pdMsg = msgList[i];

                    // Stubs, All entries and packets outside the PDMessage_Valid category are
                    // ignored.
                    if (pdMsg.msgType == MsgType.All || pdMsg.msgType == MsgType.Stb || pdMsg.m_MsgCategory != MsgCatagory.PDMessage_Valid)                // Skip stubs messsages
                    { }
                    else
                    {                        

                        // A BIST packet on EDGE_SOP switches msgDetail's expected SOP type, so
                        // GoodCRCs on EDGE_SOP are accepted from then on.
                        if (pdMsg.msgType == MsgType.BIST && pdMsg.sopType == SOP_TYPE.EDGE_SOP)
                        {
                            msgDetail.soptype = SOP_TYPE.EDGE_SOP;
                        }


                        // A GoodCRC on the expected SOP from the side opposite the sender marks
                        // the sender's packet as acknowledged. With ValidatePacketInitiator off, a
                        // GoodCRC from either side counts.
                        if (msgDetail.soptype == pdMsg.sopType && pdMsg.msgType == MsgType.GoodCRC && (pdMsg.IsTesterMsg != msgDetail.IstesterMsg || ValidatePacketInitiator == false))
                        {
                            bIsGoodCRCfound = true;
                            iGcrcInd = i;
                        }
                        else if (pdMsg.IsTesterMsg == msgDetailIstesterMsg)
                        {
                            // A packet from the non-reply side after a GoodCRC means the reply
                            // never came; before a GoodCRC it is a retry, when retries are
                            // allowed.
                            if (bIsGoodCRCfound)
                                break;

                            if (msgDetail.IsMsgRetryEn)
                            {
                                bIsRetryHarapari = true;
                                RetryCount = RetryCount + 1;
                                if (RetryCount >= iMaxRetryRsend)
                                    break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // A soft or hard reset from the reply side is returned at once, even
                            // without a GoodCRC, so callers see the reset instead of a reply.
                            if (pdMsg.msgType == MsgType.Hard_Reset || pdMsg.msgType == MsgType.Soft_Reset)
                            {
                                ret = pdMsg;
                                break;
                            }
                            if (bIsGoodCRCfound && pdMsg.IsTesterMsg != msgDetailIstesterMsg && msgDetail.soptype == pdMsg.sopType)
                            {
                                int msgRetryCount = 0;
                                int skipCount = 0;
                                int Delr_cnt = 0;
                                // Counts the identical copies of the reply that follow it,
                                // skipping stubs; a run of stubs is added to skipCount only when
                                // another copy follows it. Example: reply at 30, stub at 31, copy
                                // at 32 and a different packet at 33 give msgRetryCount 1 and
                                // skipCount 1. msgList[32] is returned, with FirstOccuranceIndex
                                // 30 and iRetCnt 1.
                                for (int j = i + 1; j < msgList.Count; j++)
                                {
                                    if (msgList[j].msgType == MsgType.All || msgList[j].msgType == MsgType.Stb || msgList[j].m_MsgCategory != MsgCatagory.PDMessage_Valid)                // Skip stubs messsages
                                    {
                                        Delr_cnt = Delr_cnt + 1;
                                    }
                                    else if (pdMsg.Equals(msgList[j]))
                                    {
                                        skipCount = skipCount + Delr_cnt;
                                        Delr_cnt = 0;
                                        msgRetryCount = msgRetryCount + 1;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                FirstOccuranceIndex = i;

                                if (msgRetryCount != 0)
                                {
                                    pdMsg = msgList[i + msgRetryCount + skipCount];

                                    iRetCnt = msgRetryCount;
                                }
                                ret = pdMsg;
                                break;
                            }
                            else if (bIsRetryEnabled == false)
                            {
                                ret = pdMsg;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret = null;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> GetPDMsgResponseFromList " + ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Finds the first packet at or after iStartGlobalIndex from the side and of the type in
        /// msgDetail, then collapses the identical retransmissions that follow it. It returns the
        /// last copy, with FirstMsgIndex at the first copy and iRetryCount holding the number of
        /// repeats. It returns null when the start index is past the end or nothing matches.
        /// </summary>
        public PDMessage GetPDMsg(List<PDMessage> msgList, ValidateMsgSeq msgDetail, int iStartGlobalIndex, out int iRetryCount, out int FirstMsgIndex, bool bIsFirstOccurance = false)
        {
            PDMessage ret = null;
            FirstMsgIndex = -1;
            iRetryCount = 0;

            try
            {
                if (msgDetail.MsgTyp == MsgType.Hard_Reset)
                    msgDetail.soptype = SOP_TYPE.Hard_Reset;

                if (iStartGlobalIndex < msgList.Count)
                {
                    Predicate<PDMessage> pre;
                    // VDMs match on command and command type plus their _QC counterparts; other
                    // messages match on message type and secondary type. Both predicates require
                    // the same sender side.
                    if (msgDetail.MsgTyp == MsgType.VENDOR_DEFINED)
                        pre = x => x.IsTesterMsg == msgDetail.IstesterMsg && x.msgType == msgDetail.MsgTyp && x.vdmCmd == msgDetail.VdmInt && x.vdmCmdType == msgDetail.VdmResp && x.vdmCmd_QC == msgDetail.VdmInt_QC && x.vdmCmdType_QC == msgDetail.VdmResp_QC;
                    else
                        pre = x => x.IsTesterMsg == msgDetail.IstesterMsg && x.msgType == msgDetail.MsgTyp && x.msgTypeSec == msgDetail.SecMsgTy;

                    int Index = msgList.FindIndex(iStartGlobalIndex, pre);

                    if (Index != -1)
                    {
                        PDMessage msg = msgList[Index];
                        ret = msgList[Index];
                        FirstMsgIndex = Index;
                        PDMessage msgRetry = new PDMessage();
                        int skipCount = 0;
                        int Delr_cnt = 0;
                        // Example: match at 20, stub at 21, identical copy at 22 and a different
                        // packet at 23 give iRetryCount 1 and skipCount 1, so msgList[20 + 1 + 1]
                        // is returned while FirstMsgIndex stays 20. Stubs after the last copy are
                        // not counted, so the returned index never lands on them.
                        for (int i = Index + 1; i < msgList.Count; i++)
                        {
                            if (msgList[i].m_MsgCategory != MsgCatagory.PDMessage_Valid || msgList[i].msgType == MsgType.All || msgList[i].msgType == MsgType.Stb)                // Skip stubs messsages
                            {
                                Delr_cnt = Delr_cnt + 1;
                                continue;
                            }
                            else if (msg.Equals(msgList[i]))
                            {
                                msg = msgList[i];
                                skipCount = skipCount + Delr_cnt;
                                Delr_cnt = 0;
                                iRetryCount = iRetryCount + 1;
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (iRetryCount != 0)
                        {
                            ret = msgList[Index + iRetryCount + skipCount];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDStateMachine -> GetPDMsg() " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// Builds a PDMessage carrying the key fields of valMsg: type, VDM command and command type
        /// with their _QC forms, and sender side. Other fields keep PDMessage's defaults, and a
        /// null valMsg gives a message with only defaults.
        /// </summary>
        public PDMessage ConstructExpectedPDMessage(ValidateMsgSeq valMsg)
        {
            PDMessage ret = null;
            try
            {
                ret = new PDMessage();
                if (valMsg != null)
                {
                    ret.msgType = valMsg.MsgTyp;
                    ret.vdmCmd = valMsg.VdmInt;
                    ret.vdmCmdType = valMsg.VdmResp;
                    ret.vdmCmd_QC = valMsg.VdmInt_QC;
                    ret.vdmCmdType_QC = valMsg.VdmResp_QC;
                    ret.IsTesterMsg = valMsg.IstesterMsg;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> ConstructExpectedPDMessage {ex}");
            }

            return ret;
        }
        public PDMessage GetPDMsgResponse()
        {
            PDMessage ret = null;
            try
            {

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> GetPDMsgResponse {ex}");
            }
            return ret;
        }
        /// <summary>
        /// Looks for the GoodCRC that acknowledges a packet of msgtype from the given side,
        /// starting at msgInd. Same-side retransmissions are stepped over, so the GoodCRC after the
        /// last copy is found, and invalid-category entries in between are walked over. A soft,
        /// hard or cable reset in that position returns null, as does any other valid packet. On
        /// success the GoodCRC message is returned with MsgInd and GoodCrcmsgInd set to its list
        /// position. Example: Accept at 50 and GoodCRC at 51 return the message at 51.
        /// </summary>
        public static PDMessage VerifyGoodCRCresponse(List<PDMessage> msgList, MsgType msgtype, int msgInd, bool Istestermsg, out int GoodCrcmsgInd, out bool IsGoodCRCfound, bool skipRetryCheck = false)
        {
            PDMessage ret = null;
            GoodCrcmsgInd = -1;
            IsGoodCRCfound = false;

            try
            {
                // The scan stops at the first valid packet that is neither the wanted packet nor a
                // stub, so msgInd must point at the packet itself or at stubs before it.
                for (int i = msgInd; i < msgList.Count; i++)
                {
                    if (msgList[i].msgType == msgtype && msgList[i].IsTesterMsg == Istestermsg)
                    {
                        if ((i + 1) < msgList.Count)
                        {
                            // With skipRetryCheck set, a following packet of the same type ends
                            // the search with no result instead of being stepped over.
                            if (msgList[i + 1].msgType == msgtype && skipRetryCheck == true)
                            {
                                break;
                            }

                            else if (msgList[i + 1].msgType != msgtype && msgList[i + 1].msgType != MsgType.All && msgList[i + 1].msgType != MsgType.Stb) // Skip retries, stubs and start indicators
                            {
                                PDMessage msgtemp = msgList[i + 1];
                                // Advances to the first valid-category entry after the packet,
                                // moving i along so that i + 1 is that entry's position.
                                for (int k = i + 1; k < msgList.Count; k++)
                                {
                                    msgtemp = msgList[k];
                                    if (msgtemp.m_MsgCategory == MsgCatagory.PDMessage_Valid)
                                    {
                                        break;
                                    }
                                    i = k;
                                }
                                if (msgtemp.msgType == MsgType.Soft_Reset || msgtemp.msgType == MsgType.Hard_Reset || msgtemp.msgType == MsgType.Cable_Reset_i) // break if Soft reset is assigned, which indicates error condition
                                {
                                    return null;
                                }
                                else if (msgtemp.msgType == MsgType.GoodCRC)                          // Its a GoodCRC for sure
                                {
                                    IsGoodCRCfound = true;
                                    ret = msgtemp;
                                    ret.MsgInd = i + 1;
                                    GoodCrcmsgInd = i + 1;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (msgList[i].m_MsgCategory == MsgCatagory.PDMessage_Valid && msgList[i].msgType != MsgType.All && msgList[i].msgType != MsgType.Stb) // Skip stubs and misplaced packets and start indicators)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = null;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, "Rev3Helper :VerifyGoodCRCresponse()-> ", ex);
            }
            return ret;
        }

        /// <summary>
        /// Classifies a packet as the start of an interruptible or non-interruptible sequence from
        /// the description text that EnumHelper returns for its enum values. A packet whose
        /// description is neither string is UNKNOWN, which ValidateAtomicMessageSequence treats as
        /// not a start.
        /// </summary>
        public AMSType IsAMSStart(PDMessage msg)
        {
            AMSType amsType = AMSType.UNKNOWN;

            try
            {

                string category = EnumHelper.GetEnumDescription(msg.msgType);

                if (category.Equals("Interruptible"))
                    amsType = AMSType.INTERRUPTIBLE;
                else if (category.Equals("Non-Interruptible"))
                    amsType = AMSType.NON_INTERRUPTIBLE;

                // For a VDM the command type's description decides instead, unless the message
                // type already reported Interruptible. The result is reset first, so a command
                // type without a category makes the VDM UNKNOWN.
                if ((amsType == AMSType.UNKNOWN || amsType == AMSType.NON_INTERRUPTIBLE) && msg.msgType == MsgType.VENDOR_DEFINED)
                {
                    category = EnumHelper.GetEnumDescription(msg.vdmCmdType);

                    amsType = AMSType.UNKNOWN;
                    if (category.Equals("Interruptible"))
                        amsType = AMSType.INTERRUPTIBLE;
                    else if (category.Equals("Non-Interruptible"))
                        amsType = AMSType.NON_INTERRUPTIBLE;
                }

                // For EPR_Mode the action's description overrides the message type's result, but
                // only when it is one of the two category strings.
                if (msg.msgType == MsgType.EPR_Mode)
                {
                    string category1 = EnumHelper.GetEnumDescription(msg.msgTypeSec);

                    if (category1.Equals("Interruptible"))
                    {
                        amsType = AMSType.INTERRUPTIBLE;
                    }
                    else if (category1.Equals("Non-Interruptible"))
                    {
                        amsType = AMSType.NON_INTERRUPTIBLE;
                    }
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"PDStateMachine -> IsAMSStart {ex}");
            }

            return amsType;
        }

        /// <summary>
        /// Folds the sequences that follow each EPR_Mode_Enter into it as children, according to
        /// the expected list from ExpectedAMSSeq, and renumbers the remaining sequences from 0.
        /// Absorbed sequences are removed from amsSeq itself. When no sequence is named
        /// EPR_Mode_Enter, the same list object is returned unchanged; a null list returns an empty
        /// one.
        /// </summary>
        public List<AtomicMessageSequence> MergeAtomicSequences(List<AtomicMessageSequence> amsSeq)
        {
            List<AtomicMessageSequence> mergedSeq = new List<AtomicMessageSequence>();

            try
            {
                List<AMSName> ReqMergeSeq = new List<AMSName>();
                ReqMergeSeq.Add(AMSName.EPR_Mode_Enter);

                bool bFind = false;
                int amsIndex = 0;

                if (amsSeq != null)
                {
                    for (int i = 0; i < ReqMergeSeq.Count; i++)
                    {
                        // EPR_Mode_Enter is the only name in the merge list, so this check decides
                        // whether any merging happens.
                        AtomicMessageSequence ams = amsSeq.Find(x => x.m_AMSName == ReqMergeSeq[i]);
                        if (ams != null)
                        {
                            bFind = true;
                            break;
                        }
                    }


                    if (bFind)
                    {
                        // UpdateAMSIndex removes entries only after position i, so reading
                        // amsSeq.Count on every pass keeps the loop on the shortened list.
                        for (int i = 0; i < amsSeq.Count; i++)
                        {
                            var amsEle = amsSeq[i];

                            if (ReqMergeSeq.Contains(amsEle.m_AMSName))
                            {
                                var mergeAMSlst = ExpectedAMSSeq(amsEle.m_AMSName);
                                UpdateAMSIndex(mergeAMSlst, i, amsSeq);
                            }

                            // Indices are assigned after merging, so they count only the sequences
                            // left at the top level.
                            amsEle.UpdateAMSIndex(amsIndex);
                            mergedSeq.Add(amsEle);
                            amsIndex = amsIndex + 1;
                        }
                    }
                    else
                        return amsSeq;
                }


            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}----{ex}");
            }
            return mergedSeq;
        }


        /// <summary>
        /// Lists, in order, the sequences expected around an EPR mode entry: the entry itself
        /// first, then VCONN swap, SOP' soft reset, SOP' Discover_Identity, EPR mode success and
        /// EPR source capabilities, each expected COMPLETE. The fourth constructor argument is true
        /// only for the entry and for EPR_Source_Capabilities. Any other name gives an empty list.
        /// </summary>
        public List<MergeAMS> ExpectedAMSSeq(AMSName amsName)
        {
            List<MergeAMS> expAMSEleLst = new List<MergeAMS>();
            try
            {
                switch (amsName)
                {
                    case AMSName.EPR_Mode_Enter:
                        {
                            MergeAMS mergeAMS = new MergeAMS(AMSName.EPR_Mode_Enter, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, true, SOP_TYPE.SOP);
                            expAMSEleLst.Add(mergeAMS);

                            mergeAMS = new MergeAMS(AMSName.VCONN_Swap, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, false, SOP_TYPE.SOP);
                            expAMSEleLst.Add(mergeAMS);

                            mergeAMS = new MergeAMS(AMSName.Soft_Reset, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, false, SOP_TYPE.SOP_Prime);
                            expAMSEleLst.Add(mergeAMS);

                            mergeAMS = new MergeAMS(AMSName.Discover_Identity, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, false, SOP_TYPE.SOP_Prime);
                            expAMSEleLst.Add(mergeAMS);

                            mergeAMS = new MergeAMS(AMSName.EPR_Mode_Success, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, false, SOP_TYPE.SOP);
                            expAMSEleLst.Add(mergeAMS);

                            mergeAMS = new MergeAMS(AMSName.EPR_Source_Capabilities, AMSStatus.COMPLETE, AMSStatus_Secondary.NOT_SET, true, SOP_TYPE.SOP);
                            expAMSEleLst.Add(mergeAMS);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}----{ex}");
            }

            return expAMSEleLst;
        }

        /// <summary>
        /// Walks the sequences after amsIndex alongside the expected list, starting at expected
        /// index 1, since index 0 describes the EPR mode entry itself. A sequence that passes
        /// MergeAMS.Compare with false is removed from msgSeq and added as a child of the entry.
        /// The expected position advances only when Compare with true also passes, so several
        /// sequences can fill one slot. An unmatched expected entry is skipped unless its IsMandate
        /// is set, which ends merging. Returns the AmsIndex of the last absorbed sequence, or
        /// amsIndex when none was absorbed.
        /// </summary>
        public int UpdateAMSIndex(List<MergeAMS> expMergeAMS, int amsIndex, List<AtomicMessageSequence> msgSeq)
        {
            int retIndex = amsIndex;

            try
            {
                AtomicMessageSequence amsToMerge = msgSeq[amsIndex];

                int i = amsIndex + 1;
                int j = 1;
                while (i < msgSeq.Count && j < expMergeAMS.Count)
                {
                    MergeAMS mergeAMS = expMergeAMS[j];
                    AtomicMessageSequence amsSeq2 = msgSeq[i];

                    if (mergeAMS.Compare(amsSeq2, false))
                    {
                        if (mergeAMS.Compare(amsSeq2, true))
                            j++;
                        amsToMerge.AddAMSChild(amsSeq2);

                        retIndex = amsSeq2.AmsIndex;
                        // Removing at i shifts the next sequence into position i, so i is not
                        // advanced.
                        msgSeq.RemoveAt(i);
                    }
                    else
                    {
                        if (mergeAMS.IsMandate)
                        {
                            return retIndex;
                        }
                        j++;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"{MethodBase.GetCurrentMethod().Name}----{ex}");
            }
            return retIndex;
        }

    }
}
