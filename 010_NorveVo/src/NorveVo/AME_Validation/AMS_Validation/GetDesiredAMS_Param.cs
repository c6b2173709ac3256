/*
 * Carries the search criteria that AtomicMessageSequence.GetDesiredChildList matches against child
 * sequences: AMS name, accepted SOP types, initiator, and whether the child must be COMPLETE.
 */
using System.Collections.Generic;
using SelvaDex;


namespace NorveVo.AMS_validation
{
    public class GetDesiredAMS_Param
    {
        public int iStAMSInd;
        public int iSpAMSIndex;
        public AMSName reqAMS;
        public List<SOP_TYPE> SopTy;
        public bool IsTesterInit = false;
        /// <summary>
        /// When true the child must be COMPLETE; when false any status passes. The constructor
        /// taking indices defaults it to false and the one without defaults it to true.
        /// </summary>
        public bool ChkAMSStatus = false;

        public GetDesiredAMS_Param(int iStAMSInd, int iSpAMSIndex,AMSName reqAMS, SOP_TYPE sopTy = SOP_TYPE.SOP, 
                                    bool isAllSop = false, bool isTstrInit = false, bool chkAMSStatus = false)
        {
            this.iStAMSInd = iStAMSInd;
            this.iSpAMSIndex = iSpAMSIndex;

            InitCommonParam(reqAMS, sopTy, isAllSop, isTstrInit, chkAMSStatus);
        }

        public GetDesiredAMS_Param(AMSName reqAMS, SOP_TYPE sopTy = SOP_TYPE.SOP, 
                                    bool isAllSop = false, bool isTstrInit = false, bool chkAMSStatus = true)
        {
            InitCommonParam(reqAMS, sopTy, isAllSop, isTstrInit, chkAMSStatus);
        }

        private void InitCommonParam(AMSName reqAMS, SOP_TYPE sopTy, bool isAllSop, bool isTstrInit, bool chkAMSStatus)
        {
            this.reqAMS = reqAMS;
            SopTy = new List<SOP_TYPE>();
            SopTy.Add(sopTy);
            // isAllSop replaces the single sopTy with five SOP kinds, so sopTy is then ignored.
            if (isAllSop)
            {
                SopTy.Clear();
                SopTy.Add(SOP_TYPE.SOP);
                SopTy.Add(SOP_TYPE.SOPPrime);
                SopTy.Add(SOP_TYPE.SOPDoublePrime);
                SopTy.Add(SOP_TYPE.SOPPrimeDbg);
                SopTy.Add(SOP_TYPE.SOPDoublePrimeDbg);
            }
            this.IsTesterInit = isTstrInit;
            this.ChkAMSStatus = chkAMSStatus;
        }
    }
}
