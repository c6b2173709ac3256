/*
 * Extension methods that look up atomic message sequences and PD messages by their global index
 * ranges, plus a text dump of per-key DUT power, data and Vconn roles. Every lookup uses
 * List.Find, so it returns the first match in list order, not the lowest index, and null when
 * nothing matches. Exceptions inside a lookup are caught and null is returned; the two sequence
 * lookups also log the exception.
 */
using System;
using System.Collections.Generic;
using NorveVo.AMS_validation;
using AppFrameWork;
using SelvaDex;
using System.Collections.Concurrent;
namespace NorveVo
{
    public static class LibExtension
    {
        public static AtomicMessageSequence GetAMSForMsg(this List<AtomicMessageSequence> amsSeq, int TotMsgLstCnt, bool getNextAms = false)
        {
            AtomicMessageSequence result = null;
            try
            {
                // Ranges are inclusive at both ends, so a count equal to GlobalSpIndex still
                // matches. Only one level of children is searched: for a parent 10..50 holding
                // child 20..30, a count of 25 returns the child and 40 returns the parent.
                result = amsSeq.Find(x => (TotMsgLstCnt >= x.GlobalStIndex) && (TotMsgLstCnt <= x.GlobalSpIndex));
                if (result != null)
                {
                    for (int i = 0; i < result.ChildAMSLst.Count; i++ )
                    {
                        if ((TotMsgLstCnt >= result.ChildAMSLst[i].GlobalStIndex) && (TotMsgLstCnt <= result.ChildAMSLst[i].GlobalSpIndex))
                        {
                            result = result.ChildAMSLst[i];
                            break;
                        }
                    }
                }

                // This replaces any match found above with the first sequence starting strictly
                // after the count: with sequences starting at 10 and 60, a count of 25 returns the
                // one at 60.
                if (getNextAms)
                {
                    result = amsSeq.Find(x => x.GlobalStIndex > TotMsgLstCnt);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetAMSIndexForMsg-> " + e.ToString(), DebLogIdentifierHost.BRIVATRATestHost);
            }
            return result;
        }

        /// <summary>
        /// Writes one newline-terminated line per entry; an empty dictionary gives an empty string.
        /// Because of the extra bool parameter, this method is reached only by calls that pass that
        /// argument.
        /// </summary>
        public static string ToString(this Dictionary<int,PowerDataRoles> dutBehavior,bool temp)
        {
            string result = "";
            foreach(var objItem in dutBehavior)
            {
                result += $"{objItem.Key} Pow:{objItem.Value.PowerRole_DUT} Dat:{objItem.Value.DataRole_DUT} Vconn Src:{objItem.Value.IsVconnSource}\n";
            }

            return result;
        }

       

        public static PDMessage GetNextPDMessage(this List<PDMessage> msgLst, int GlobalInd,int GlbSpInd = -1)
        {
            PDMessage result = null;
            try
            {
                // A stop index of -1 means no upper bound; any other value is an inclusive upper
                // limit on ActualGlobalIndex. BEK and BEK response messages are skipped in both
                // branches.
                if(GlbSpInd == -1)
                    result = msgLst.Find(x => ((x.m_MsgCategory == MsgCatagory.PD_MSG) && (x.ActualGlobalIndex > GlobalInd) && (x.msgType != MsgType.BEK_MSG) && (x.msgType != MsgType.BEK_RESPONSE_MSG)));
                else
                {
                    result = msgLst.Find(x => ((x.m_MsgCategory == MsgCatagory.PD_MSG) && (x.ActualGlobalIndex > GlobalInd) && (x.msgType != MsgType.BEK_MSG) && (x.msgType != MsgType.BEK_RESPONSE_MSG) && (x.ActualGlobalIndex <= GlbSpInd)));
                }
            }
            catch (Exception) { }
            return result;
        }

        public static PDMessage GetNextAssertionMessage(this List<PDMessage> msgLst, int GlobalInd, SelvaDex.MsgTypeSec secType, int glbSpInd = -1,int msgId = -1)
        {
            PDMessage result = null;
            try
            {
                int GlbSpInd = glbSpInd;
                if(GlbSpInd == -1)
                {
                    // The list's count, not a message index, becomes the inclusive upper bound on
                    // ActualGlobalIndex.
                    GlbSpInd = msgLst.Count;
                }
                // A msgId of -1 skips the message ID filter.
                if(msgId == -1)
                    result = msgLst.Find(x => (x.ActualGlobalIndex > GlobalInd) && (x.msgTypeSec == secType) && (x.ActualGlobalIndex <= GlbSpInd));
                else
                {
                    result = msgLst.Find(x => (x.ActualGlobalIndex > GlobalInd) && (x.msgTypeSec == secType) && (x.ActualGlobalIndex <= GlbSpInd) && (x.msgID == msgId));
                }
            }
            catch (Exception) { }
            return result;
        }

        public static AtomicMessageSequence GetNextAMS(this List<AtomicMessageSequence> amsSeq, int glbStartIndex, int glbStopIndex = 0)
        {
            AtomicMessageSequence result = null;
            try
            {
                // A stop index of 0 or less means no upper bound; otherwise the sequence must end
                // strictly before it.
                if (glbStopIndex > 0)
                    result = amsSeq.Find(x => x.GlobalStIndex > glbStartIndex && x.GlobalSpIndex < glbStopIndex);
                else
                    result = amsSeq.Find(x => x.GlobalStIndex > glbStartIndex);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetAMSIndexForMsg-> " + e.ToString(), DebLogIdentifierHost.BRIVATRATestHost);
            }
            return result;
        }
    }
}
