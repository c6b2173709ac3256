/*
 * Splits a captured list of PD messages into atomic message sequences and hands them to the
 * validation engine. GenerateAMSList walks the list, and each tester-to-DUT message that is not a
 * grouped command or a skipped type starts a sequence, which GetAtomicMsgSeq builds through the
 * shared PDStateMachine. After a complete reset or power role swap, GetNextAMS keeps chaining the
 * following sequence onto it until one no longer fits, and that one is kept as a separate
 * sequence. AddAMSToList numbers each sequence in LstAMS, and the state machine merges the list
 * before validation.
 */
using AppFrameWork;
using SelvaDex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVo.AMS_validation
{
    public class AMSGenerator
    {
        public PDStateMachine objStateMachine = null;
        
        private List<AtomicMessageSequence> LstAMS = null;

        private AMSValidationEngine ValEngine = null;

        public AMSGenerator()
        {
            objStateMachine = new PDStateMachine();
            LstAMS = new List<AtomicMessageSequence>();
            ValEngine = new AMSValidationEngine();
        }

        /// <summary>
        /// LstAMS is rebuilt on each call. An exception reaching this method is logged, and the
        /// list is returned as built up to that point.
        /// </summary>
        public List<AtomicMessageSequence> GenerateAMSList(List<PDMessage> msgList, List<MsgType> skipMsgs = null)
        {
            List<PDMessage> groupedAmsMsgs = new List<PDMessage>();
            List<List <PDMessage>> skippedMessages = new List<List<PDMessage>>();
            LstAMS = new List<AtomicMessageSequence>();
            // A null skip list means no message type is skipped.
            skipMsgs = skipMsgs ?? new List<MsgType>();

            try
            {
                DateTime StartTimeStamp = DateTime.Now;

                int globalSpIndex = 0;
                for (int i = 0; i <= msgList.Count - 1; i++)
                {
                    var pdmsg = msgList[i];

                    // Only tester-to-DUT messages start a sequence; grouped command asserts,
                    // partial grouped commands and types listed in skipMsgs never do.
                    if (pdmsg.m_MsgCategory == MsgCatagory.TESTER_DUT && (pdmsg.msgType != MsgType.Grouped_Cmd_Assert && pdmsg.msgType != MsgType.Partial_Grouped_Cmd) && !skipMsgs.Contains(pdmsg.msgType))
                    {
                        AtomicMessageSequence at;

                        List<AtomicMessageSequence> addtionalAMS;
                        at = GetAtomicMsgSeq(msgList, pdmsg, out addtionalAMS);
                        // A null result means GetAtomicMsgSeq hit an exception; the message is
                        // skipped and the scan goes on.
                        if (at == null)
                            continue;
                        globalSpIndex = at.GlobalSpIndex;
                        // Jumping to the sequence's stop index, with the loop's i++ moving past
                        // it, keeps messages already inside a sequence from starting another. For
                        // example, a sequence covering positions 4 to 9 resumes the scan at 10.
                        i = at.GlobalSpIndex;
                   
                        AddAMSToList(at);
                        
                        if (addtionalAMS.Count > 0)
                        {
                            AddAMSToList(addtionalAMS);
                            // Chained leftovers lie after the first sequence, so the scan resumes
                            // after the last of them.
                            i = addtionalAMS[addtionalAMS.Count - 1].GlobalSpIndex;
                        }
                        groupedAmsMsgs.Clear();
                        groupedAmsMsgs.Add(pdmsg);
                        skippedMessages.Add(groupedAmsMsgs);
                    }
                }
                this.MergeAMS();

                DateTime endTimestamp = DateTime.Now;
                TimeSpan diff = endTimestamp.Subtract(StartTimeStamp);
                
                WriteToCSV(LstAMS, diff);
                
                ValEngine.AMSValidator(LstAMS, msgList);
            }
            catch(Exception Ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMSGenerator -> GenerateAMSList " + Ex.ToString());
            }
            finally
            {
                // Runs whether or not an exception occurred, logging the DUT role details the
                // state machine ended with.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DUT role after Swap or PDC");
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, objStateMachine.DUTState.DictDUTDetails.ToString(true));
            }
            return LstAMS;
        }
        
        /// <summary>
        /// Replaces LstAMS with the state machine's merged list; if merging throws, the error is
        /// logged and LstAMS stays unmerged. The per-sequence dumps run only when enDebPrint is
        /// true.
        /// </summary>
        private void MergeAMS()
        {
            try
            {
                bool enDebPrint = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS merge Bef");
                if (enDebPrint)
                {
                    for (int i=0;i<LstAMS.Count;i++)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, LstAMS[i].ToString());
                    }
                }
                LstAMS = objStateMachine.MergeAtomicSequences(LstAMS);
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS merge Aft");

                if (enDebPrint)
                {
                    for (int i = 0; i < LstAMS.Count; i++)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, LstAMS[i].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"MergeAMS-->{ex}");
            }
        }

        /// <summary>
        /// Returns the sequence that starts at pdmsg, and puts any following sequence that could
        /// not be chained onto it into amsList. Only a complete SOP or NONE sequence named
        /// Hard_Reset, Soft_Reset or Power_Role_Swap is extended, and only if its secondary status
        /// is neither COMPLETE_WAIT nor SEQUENCE_REJECTED. On an exception it logs and returns
        /// null.
        /// </summary>
        public AtomicMessageSequence GetAtomicMsgSeq(List<PDMessage> msgList, PDMessage pdmsg,
            out List<AtomicMessageSequence> amsList)
        {
            AtomicMessageSequence ams = null;
            amsList = new List<AtomicMessageSequence>();
            try
            {
                // The stop index starts at -1 and the power role comes from the starting message
                // before the state machine evaluates the sequence by reference.
                AtomicMessageSequence at = new AtomicMessageSequence(pdmsg.ActualGlobalIndex, -1, AMSType.UNKNOWN, pdmsg.msgPwrRole);
                
                objStateMachine.ValidateAtomicMessageSequence(ref at, pdmsg, msgList);

                if (at.AMSCompletionStatus == AMSStatus.COMPLETE && 
                    (at.SopType == SOP_TYPE.SOP || at.SopType == SOP_TYPE.NONE))
                {
                    if (at.m_AMSName == AMSName.Hard_Reset || at.m_AMSName == AMSName.Soft_Reset || at.m_AMSName == AMSName.Power_Role_Swap)
                    {
                        if (at.SecAMSStat != AMSStatus_Secondary.COMPLETE_WAIT && 
                            at.SecAMSStat != AMSStatus_Secondary.SEQUENCE_REJECTED)
                        {
                            bool amsAppendStatus = false;
                            AtomicMessageSequence atPrms = GetNextAMS(msgList, at, out amsAppendStatus);
                            if (atPrms != null)
                            {
                                // Calls GetNextAMS again while the last call chained its result
                                // onto at. For example, two appendable sequences followed by an
                                // unrelated one take three calls, and the third ends the loop.
                                while (amsAppendStatus)
                                {
                                    amsAppendStatus = false;
                                    atPrms = GetNextAMS(msgList, at, out amsAppendStatus);
                                    // A null after an append means a Power_Negotiation was
                                    // chained; a null without an append means the list ended or a
                                    // grouped command assert came first. Either way nothing extra
                                    // is reported.
                                    if (atPrms == null)
                                        break;
                                }
                                // Only a sequence that was found but not chained is reported
                                // separately, so the caller numbers it after at.
                                if (atPrms != null && amsAppendStatus == false)
                                {
                                    amsList.Add(atPrms);
                                }
                            }
                        }
                    }
                }
                ams = at;
            }
            catch (Exception Ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMSGenerator -> GetAtomicMsgSeq() " + Ex.ToString());
            }
            return ams;
        }

        /// <summary>
        /// Evaluates the sequence that begins at the next tester-to-DUT message after amseq's stop
        /// index, and sets isAmsAppended if it appends that sequence to amseq. It returns null at
        /// the end of the list, before an open grouped command assert, or after chaining a
        /// Power_Negotiation; otherwise it returns the candidate. Exceptions, such as from an empty
        /// element list or an index of -1, reach the caller.
        /// </summary>
        private AtomicMessageSequence GetNextAMS(List<PDMessage> msgList, AtomicMessageSequence amseq, out bool isAmsAppended)
        {
            isAmsAppended = false;
            int globalIndex = amseq.GlobalSpIndex + 1;
            AtomicMessageSequence tAmsWihGrpCmdAssert = null;
            AtomicMessageSequence outAmseq = null;
            if (globalIndex < msgList.Count)
            {
                PDMessage msgNext = null;
                // If no later message qualifies, the loop ends with globalIndex and msgNext at the
                // last message, which is evaluated anyway.
                for (int i = globalIndex; i < msgList.Count; i++)
                {
                    msgNext = msgList[i];
                    globalIndex = i;
                    if (msgNext.m_MsgCategory == MsgCatagory.TESTER_DUT && 
                        (msgNext.msgType != MsgType.Grouped_Cmd_Assert && msgNext.msgType != MsgType.Partial_Grouped_Cmd))
                    {
                        break;
                    }
                }

                bool isGrpCmdAssertFnd = false;
                // An open grouped command assert between the two sequences ends chaining: null
                // comes back with isAmsAppended false.
                CheckGrpCmdAsrt(msgList, amseq, ref tAmsWihGrpCmdAssert, msgNext, ref isGrpCmdAssertFnd);
                if (isGrpCmdAssertFnd) return tAmsWihGrpCmdAssert;

                outAmseq = new AtomicMessageSequence(globalIndex, -1, AMSType.UNKNOWN, Port_Power_Role.NONE);
                msgNext = msgList[globalIndex];
                objStateMachine.ValidateAtomicMessageSequence(ref outAmseq, msgNext, msgList);

                /*Added below condition of Hrd Reset,SftReset as for atomic messages after control group
                 * transmits reset first BRIVATRA may not aware of hard reset Start, if it considers only
                 * The appending BRIVATRA initiates without a start(wrong start) 
                 * by updating the condition to include hard and soft Resets we validated using time to elimiate this.
                 */

                bool isAmsAppendable = true;

                // Only unnamed sequences, a Source_startup_Cable_Plug_Discover_Identity, or a soft
                // reset, discover identity or discover SVIDs whose SOP type is not NONE may be
                // chained. Any other candidate is returned unappended.
                if ((outAmseq.m_AMSName == AMSName.NONE || outAmseq.m_AMSName == AMSName.Source_startup_Cable_Plug_Discover_Identity) || 
                    (outAmseq.m_AMSName == AMSName.Soft_Reset && outAmseq.SopType != SOP_TYPE.NONE) || 
                    (outAmseq.m_AMSName == AMSName.Discover_Identity && outAmseq.SopType != SOP_TYPE.NONE) || 
                    (outAmseq.m_AMSName == AMSName.Discover_SVIDs && outAmseq.SopType != SOP_TYPE.NONE))
                {

                    if (amseq.m_AMSName == AMSName.Hard_Reset)
                    {
                        int lasAmsEleIndex = amseq.ExpAMS.AmsElement.Last().ObtainedPDMsgIndex;
                        PDMessage lastMsg = msgList[lasAmsEleIndex];

                        int firstAmsEleIndex = outAmseq.ExpAMS.AmsElement.First().ObtainedPDMsgIndex;
                        PDMessage firstMsg = msgList[firstAmsEleIndex];
                        // Measures the gap from the end of the reset's last matched message to the
                        // start of the candidate's first one; a gap above max_g stops the append.
                        // For example, a stop of 10.0 and a start of 11.5 give 1.5 and are
                        // chained, while a start of 12.0 gives 2.0 and is not.
                        double tDiffBetweenMsgs = firstMsg.dStartTime - lastMsg.dStopTime;

                        //1.9249999999999998 equals tHardResetComplete + tReq2Hreset + 2 uSec delta timing to do curve adjustment
                        double max_g = 1.9249999999999998;

                        if (tDiffBetweenMsgs > max_g)
                        {
                            isAmsAppendable = false;
                        }
                    }
                    else if (amseq.m_AMSName == AMSName.Power_Role_Swap)
                    {
                        int lasAmsEleIndex = amseq.ExpAMS.AmsElement.Last().ObtainedPDMsgIndex;
                        PDMessage lastMsg = msgList[lasAmsEleIndex];

                        int firstAmsEleIndex = outAmseq.ExpAMS.AmsElement.First().ObtainedPDMsgIndex;
                        PDMessage firstMsg = msgList[firstAmsEleIndex];


                        // After a power role swap, the candidate is chained only if its first
                        // message comes from the same side, tester or DUT, as the swap's last
                        // message.
                        if (lastMsg.IsTesterMsg != firstMsg.IsTesterMsg)
                            isAmsAppendable = false;
                    }

                    if (isAmsAppendable == true)
                    {
                        isAmsAppended = true;
                        amseq.AppendAMS(outAmseq);

                        // A chained Power_Negotiation returns null, which ends the caller's loop
                        // without a separate sequence.
                        if (outAmseq.m_AMSName == AMSName.Power_Negotiation)
                        {
                            outAmseq = null;
                        }
                    }
                    else
                    {
                        isAmsAppended = false;
                    }

                }
                else if(outAmseq.m_AMSName == amseq.m_AMSName && 
                    (amseq.m_AMSName == AMSName.Hard_Reset || amseq.m_AMSName == AMSName.Soft_Reset))
                {
                    //setting 2 hard resets or 2 soft resets should be considered as broken        
                    isAmsAppended = false;
                }
            }
            else
            {
                outAmseq = null;
            }
            return outAmseq;
        }

        /// <summary>
        /// Sets IsGrpCmdAssertFnd and nulls retAMS when msgList holds a Grouped_Cmd_Assert_Open
        /// message whose ActualGlobalIndex lies strictly between amseq's last message and msgCurr.
        /// Otherwise both refs are left untouched, and errors are only logged.
        /// </summary>
        private static void CheckGrpCmdAsrt(List<PDMessage> msgList, AtomicMessageSequence amseq,
            ref AtomicMessageSequence retAMS, PDMessage msgCurr, ref bool IsGrpCmdAssertFnd)
        {
            try
            {
                if (msgCurr != null)
                {
                    PDMessage CurrAMSLastMsg = null;
                    if (amseq.GlobalSpIndex < msgList.Count)
                        CurrAMSLastMsg = msgList[amseq.GlobalSpIndex];
                    if (CurrAMSLastMsg != null)
                    { 
                        PDMessage AmsGrpCmdAssert = msgList.Find(x => x.msgType == MsgType.Grouped_Cmd_Assert &&
                            x.msgTypeSec == MsgTypeSec.Grouped_Cmd_Assert_Open && x.ActualGlobalIndex > CurrAMSLastMsg.ActualGlobalIndex &&
                            x.ActualGlobalIndex < msgCurr.ActualGlobalIndex);
                        if (AmsGrpCmdAssert != null)
                        {
                            retAMS = null;
                            IsGrpCmdAssertFnd = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS generator -> CheckGrpCmdAsrt " + Ex.ToString());
            }
        }

        public void WriteToCSV(List<AtomicMessageSequence> lstMsgSeq, TimeSpan time)
        {
            try
            {
            }
            catch(Exception Ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "AMS generator -> writeToCSV " + Ex.ToString());
            }
        }

        /// <summary>
        /// Numbers the sequence with the list count before adding it, so sequences get 0, 1, 2 in
        /// the order added; a null is ignored and takes no number.
        /// </summary>
        public void AddAMSToList(AtomicMessageSequence ams)
        {
            if (ams != null)
            {
                ams.UpdateAMSIndex(LstAMS.Count);
                LstAMS.Add(ams);
            }
        }
        public void AddAMSToList(List<AtomicMessageSequence> amsLst)
        {
            if (amsLst != null)
            {
                for (int i = 0; i < amsLst.Count; i++)
                {
                    AddAMSToList(amsLst[i]);
                }
            }
        }

    }
}
