/*
 * Describes one expected sequence by name, completion status, secondary status, SOP type and a
 * mandatory flag, and Compare tests an obtained AtomicMessageSequence against it.
 */
using System;
using System.Reflection;
using AppFrameWork;
using SelvaDex;
namespace NorveVo.AMS_validation
{
    public class MergeAMS
    {
        public AMSName AMSTitle = AMSName.NONE;
        public AMSStatus Status = AMSStatus.NOT_VERIFIED;
        public AMSStatus_Secondary SecStatus = AMSStatus_Secondary.UNKNOWN;
        public bool IsMandate = false;

        public SOP_TYPE SopTy = SOP_TYPE.NONE;

        public MergeAMS(AMSName aMSTitle, AMSStatus status, AMSStatus_Secondary secStatus, bool isMandate, SOP_TYPE sopTyp = SOP_TYPE.SOP)
        {
            AMSTitle = aMSTitle;
            Status = status;
            SecStatus = secStatus;
            IsMandate = isMandate;
            SopTy = sopTyp;
        }

        /// <summary>
        /// A null sequence gives false. With CheckStatus, name, status, secondary status and SOP
        /// type must all match; without it only name and SOP type must match. IsMandate never takes
        /// part in the match.
        /// </summary>
        public bool Compare(AtomicMessageSequence obtMsgSeq, bool CheckStatus)
        {
            bool retVal = false;
            try
            {
                if (obtMsgSeq != null)
                {
                    if (CheckStatus)
                    {
                        if (AMSTitle == obtMsgSeq.m_AMSName && Status == obtMsgSeq.AMSCompletionStatus
                                    && SecStatus == obtMsgSeq.SecAMSStat && SopTy == obtMsgSeq.SopType)
                            retVal = true;
                    }
                    else
                    {
                        if (AMSTitle == obtMsgSeq.m_AMSName && SopTy == obtMsgSeq.SopType)
                            retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, $"{MethodBase.GetCurrentMethod().Name}----{e}");
            }

            return retVal;
        }

        public override string ToString()
        {
            string msg = "";
            try
            {
                msg = $"{AMSTitle}: Stat:{Status} SecStat:{SecStatus} SOP:{SopTy} Mandate:{IsMandate}";
            }
            catch (Exception)
            {

            }
            return msg;
        }
    }
}
