/*
 * Holds the ordered expected elements of one atomic message sequence and looks them up by message
 * type, by VDM command or by first obtained message index. The two GetObtIndex lookups return the
 * matched element's ObtainedPDMsgIndex and report its list position through EleIndex. Both values
 * are -1 when nothing matches, and a matched element that was never captured can still return a
 * negative packet index.
 */
using System;
using System.Collections.Generic;
using SelvaDex;
namespace NorveVo.AMS_validation
{
    public class ExpectedAMSSequence
    {
        private List<AMSElement> _amsElement ;

        public List<AMSElement> AmsElement => _amsElement;

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, so changes through either reference
        /// are shared.
        /// </summary>
        public ExpectedAMSSequence(List<AMSElement> eleLst)
        {
            _amsElement = eleLst;
        }

        public ExpectedAMSSequence()
        {
            _amsElement = new List<AMSElement>();
        }

        public void AddElement (AMSElement ele)
        {
            _amsElement.Add(ele);
        }

        /// <summary>
        /// Tester msg for most of the AMS will uniquely identified by (reqMsgTy + IsTesterMsg)
        /// EXCEPTIONS: VDM 
        /// 
        /// For DUT messages, (reqMsgType + IsTesterMsg + FirstObtIndex) pair should be given
        /// 
        /// The above assumptions proof to be correct - we can change it anytime if not
        /// </summary>
        /// <param name="msgTy"></param>
        /// <param name="EleIndex"></param>
        /// <param name="initiatorCheck"></param>
        /// <param name="initiatorChckVal"></param>
        /// <returns></returns>
        public int GetObtIndex(MsgType msgTy, out int EleIndex, bool initiatorCheck = false, bool initiatorChckVal = false)
        {
            int iPktIndex = -1;
            EleIndex = -1;
            AMSElement ele = new AMSElement();
            try
            {
                // With initiatorCheck the element's IsTesterMsg must also equal initiatorChckVal;
                // without it the first element of that type is taken whichever side sent it.
                if (initiatorCheck)
                {
                    ele = AmsElement.Find(x => x.ReqMsgType == msgTy && x.IsTesterMsg == initiatorChckVal);
                    EleIndex = AmsElement.FindIndex(x => x.ReqMsgType == msgTy && x.IsTesterMsg == initiatorChckVal);
                }
                else
                {
                    ele = AmsElement.Find(x => x.ReqMsgType == msgTy);
                    EleIndex = AmsElement.FindIndex(x => x.ReqMsgType == msgTy);
                }


                if (ele != null)
                {
                    iPktIndex = ele.ObtainedPDMsgIndex;
                }
            }
            catch (Exception)
            {

            }
            return iPktIndex;
        }

        public int GetObtIndex(VDM_CMD cmd, VDM_CMD_Type cmdTy, bool isDUT, out int EleIndex)
        {
            int iPktIndex = -1;
            EleIndex = -1;

            try
            {
                // IsTesterMsg is compared with the isDUT argument exactly as passed.
                AMSElement ele = AmsElement.Find(x => x.VdmCMD == cmd && x.VdmCMDTy == cmdTy && x.IsTesterMsg == isDUT);
                EleIndex = AmsElement.FindIndex(x =>  x.VdmCMD == cmd && x.VdmCMDTy == cmdTy && x.IsTesterMsg == isDUT);

                if (ele != null)
                {
                    iPktIndex = ele.ObtainedPDMsgIndex;
                }
            }
            catch (Exception)
            {
              
            }

            return iPktIndex;
        }

        /// <summary>
        /// Matches on FirstObtainedPDMsgIndex rather than ObtainedPDMsgIndex and returns null when
        /// no element has that index.
        /// </summary>
        public AMSElement GetAMSElementbyMsgIndex(int msgInd)
        {
            AMSElement ele = null;
            try
            {
                ele = AmsElement.Find(x => x.FirstObtainedPDMsgIndex == msgInd);
            }
            catch (Exception)
            {

            }
            return ele;
        }
    }
}
