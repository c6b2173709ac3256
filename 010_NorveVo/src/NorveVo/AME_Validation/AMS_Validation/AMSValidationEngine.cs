/*
 * Aligns the USB PD specification revision recorded on each atomic message sequence's expected
 * elements, their chunks and the matched captured messages. AMSValidator walks the sequences in
 * order and carries one revision from sequence to sequence. It returns the revision to REV30 when
 * a soft reset or data reset message lies between two sequences, or when a sequence is a
 * Hard_Reset. It reads a new revision from the header of a tester-sent Request or
 * Get_Source_Cap_Extended in Power_Negotiation, or from the first message of a tester-initiated
 * SOP' sequence. Otherwise it reapplies a lower revision already in force. UpdateSpecRev writes
 * the chosen revision onto a sequence and its direct children through UpdateSpecRevForCurrAMSEle,
 * which also stamps SpecRevAlgn on the captured messages.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using SelvaDex;
namespace NorveVo.AMS_validation
{
    class AMSValidationEngine
    {
        public AMSValidationEngine() 
        {

        }

        /// <summary>
        /// tespoint 15.1.5 RES_5 MsgValids. ECB_59. AMS ORDER: Power negotiation
        /// </summary>
        /// <param name="ams"></param>
        public void ExecuteAMSValidation(AtomicMessageSequence ams)
        {
            try
            {
                
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "ExecuteAMSValidation : " + e.ToString(), DebLogIdentifierHost.PDLib);
            }
        }

        /// <summary>
        /// tespoint 8.3.6 RES_ 3MsgTimeout/Retry ECB_
        /// </summary>
        /// <param name="ams"></param>

        public void ValTimeDiff(AtomicMessageSequence ams)
        {
            try
            {
                if (ams != null)
                {
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "ValTimeDiff : " + e.ToString(), DebLogIdentifierHost.PDLib);
            }
        }
        /// <summary>
        ///testpoint 9.2.2.3 RES_5MsgValids /n ECB_ 172 SpecRevAlgn on init
        /// </summary>
        public void AMSValidator(List<AtomicMessageSequence> seqLst, List<PDMessage> msgList)
        {
            // The revision in currSpecRevAMS carries over from one sequence to the next, so a
            // lower revision found once stays in force for every later sequence until a reset
            // brings it back to REV30. A null seqLst does nothing. Any exception in the loop lands
            // in the catch at the end and stops the walk for all remaining sequences. This
            // includes a null BIsTesterInit reaching .Value below or an index outside msgList.
            try
            {
                if (seqLst != null)
                {
                    // No revision is known before the first sequence, so REV30 is assumed.
                    SpecificationRevision_PD currSpecRevAMS = SpecificationRevision_PD.REV30;

                    for (int i = 0; i < seqLst.Count; i++)
                    {
                        AtomicMessageSequence CurrSeq = seqLst[i];

                        PDMessage msg = null;
                        // The first sequence has no preceding gap, so no reset search is made for
                        // it.
                        if (i != 0)
                        {
                            // The search window runs from the previous sequence's stop index to
                            // this one's start, both exclusive; when the previous sequence is
                            // unnamed (NONE) its start index is used instead, widening the window.
                            // Example: previous stop 40 and current start 50 search
                            // ActualGlobalIndex 41 to 49; a NONE previous sequence starting at 30
                            // makes it 31 to 49.
                            int StInd = seqLst[i - 1].GlobalSpIndex;
                            // litle hack to make leftover sequences treat as a existing sequence.
                            if (seqLst[i - 1].m_AMSName == AMSName.NONE)
                                StInd = seqLst[i - 1].GlobalStIndex;

                            int SpInd = seqLst[i].GlobalStIndex;

                            // Find Message for the current AMS
                            // message should be found between Stop index and start index
                            msg = msgList.Find(x => (x.msgType == MsgType.SOFT_RESET_MESSAGE || x.msgType == MsgType.PD_DATARESET_MESSAGE)
                                    && x.ActualGlobalIndex > StInd && x.ActualGlobalIndex < SpInd);
                        }                        

                        // A soft reset or data reset between sequences, or a Hard_Reset sequence
                        // itself, drops any lower revision back to REV30.
                        if (msg != null || seqLst[i].m_AMSName == AMSName.Hard_Reset)
                            currSpecRevAMS = SpecificationRevision_PD.REV30;

                        // A new revision is read from the capture only while the revision is
                        // REV30; once a lower revision is in force, the branch after this block
                        // reapplies it to every element of the sequence from index 0.
                        if (currSpecRevAMS == SpecificationRevision_PD.REV30)
                        {
                            if (seqLst[i].m_AMSName == AMSName.Power_Negotiation)
                            {
                                // Finds the first tester-sent Request or Get_Source_Cap_Extended
                                // element; the revision in its captured header decides the
                                // revision for what follows.
                                int iIndex = CurrSeq.ExpAMS.AmsElement.FindIndex(x => x.IsTesterMsg == true
                                                                                    && (x.ReqMsgType == MsgType.REQUEST
                                                                                    || x.ReqMsgType == MsgType.GET_SOURCE_CAP_EXTENDED));

                                if(iIndex >= 0)
                                {
                                    AMSElement ams = CurrSeq.ExpAMS.AmsElement[iIndex];
                                    // A negative obtained index means the element was not matched
                                    // to a captured message, so there is no header to read and
                                    // REV30 stays.
                                    if(ams.ObtainedPDMsgIndex >= 0)
                                    {
                                        PDMessage msgFound = msgList[ams.ObtainedPDMsgIndex];
                                        // ObtainedPDMsgIndex is a position in msgList; the
                                        // header's SpecRevision field value is cast straight to
                                        // the enum.
                                        uint prlspr = UsbPDHelper.GetHeaderDetails(msgFound.Header, msgFound.sopType, msgFound.msgType).GetPDOElement(PDOEnum.SpecRevision).ParamValue;
                                        currSpecRevAMS = (SpecificationRevision_PD)prlspr;
                                        // Elements before iIndex keep their earlier revision; only
                                        // the request element and those after it, plus the same
                                        // positions in child sequences, are updated.
                                        UpdateSpecRev(iIndex, currSpecRevAMS, CurrSeq, msgList);
                                    }
                                    else
                                        currSpecRevAMS = SpecificationRevision_PD.REV30;
                                }
                                else
                                    currSpecRevAMS = SpecificationRevision_PD.REV30;
                            }
                            else
                            {
                                // Decodde Sop Message
                                if (CurrSeq.SopType == SOP_TYPE.SOPPrime
                                                && CurrSeq.BIsTesterInit.Value
                                                && CurrSeq.ExpAMS.AmsElement[0].ObtainedPDMsgIndex >= 0)
                                {
                                    // For a tester-initiated SOP' sequence the first element's
                                    // captured message supplies the revision, applied from element
                                    // 0.
                                    PDMessage req = msgList[CurrSeq.ExpAMS.AmsElement[0].ObtainedPDMsgIndex];

                                    uint prlspr = UsbPDHelper.GetHeaderDetails(req.Header, req.sopType, req.msgType).GetPDOElement(PDOEnum.SpecRevision).ParamValue;
                                    currSpecRevAMS = (SpecificationRevision_PD)prlspr;
                                    UpdateSpecRev(0, currSpecRevAMS, CurrSeq, msgList);
                                }
                            }
                        }
                        else if (currSpecRevAMS >= 0 && currSpecRevAMS < SpecificationRevision_PD.REV30)
                        {
                            // Revision already aligned to a lower one
                            UpdateSpecRev(0, currSpecRevAMS, CurrSeq, msgList);
                        }
                    }
                }  
            }
            catch(Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "AMSValidator : " + e.ToString(), DebLogIdentifierHost.PDLib);
            }
        }

        /// <summary>
        /// Applies the revision to the sequence's own elements from StInd onward, then to each
        /// direct child sequence starting at the same element position; grandchildren are not
        /// visited. An exception in one child is logged and skips the remaining children.
        /// </summary>
        private static void UpdateSpecRev(int StInd,SpecificationRevision_PD PktDecSpecRev, AtomicMessageSequence CurrSeq, List<PDMessage> msgLst)
        {
            try
            {
                UpdateSpecRevForCurrAMSEle(StInd, PktDecSpecRev, CurrSeq, msgLst);
                // child AMS
                for (int i = 0; i < CurrSeq.ChildAMSLst.Count; i++)
                {
                    UpdateSpecRevForCurrAMSEle(StInd, PktDecSpecRev, CurrSeq.ChildAMSLst[i], msgLst);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "UpdateSpecRev : " + e.ToString(), DebLogIdentifierHost.PDLib);
            }
        }

        /// <summary>
        /// Has no catch of its own, so a bad index into msgLst throws out to UpdateSpecRev.
        /// </summary>
        private static void UpdateSpecRevForCurrAMSEle(int StInd, SpecificationRevision_PD PktDecSpecRev, AtomicMessageSequence CurrSeq, List<PDMessage> msgLst)
        {
            for (int j = StInd; j < CurrSeq.ExpAMS.AmsElement.Count; j++)
            {
                AMSElement currAMSelement = CurrSeq.ExpAMS.AmsElement[j];
                currAMSelement.SpecRev = PktDecSpecRev;

                // Only elements matched to a captured message (index 0 or more) mark that message
                // with SpecRevAlgn.
                if (currAMSelement.ObtainedPDMsgIndex >= 0)
                    msgLst[currAMSelement.ObtainedPDMsgIndex].SpecRevAlgn = PktDecSpecRev;

                // Chunks take the element's just-set revision, so every chunk of an element ends
                // with the same revision as the element.
                SpecificationRevision_PD revToBeUpdated = currAMSelement.SpecRev;
                for (int k = 0; k < currAMSelement.ChunkDetails.Count; k++)
                {
                    ChunkDetails cd = currAMSelement.ChunkDetails[k];

                    cd.SpecRev = revToBeUpdated;
                    // Only chunks with an index above 0 mark their captured message.
                    if (cd.ObtPDMsgIndex > 0)
                    {
                        msgLst[cd.ObtPDMsgIndex].SpecRevAlgn = PktDecSpecRev;
                    }
                }
            }
        }
    }
}
