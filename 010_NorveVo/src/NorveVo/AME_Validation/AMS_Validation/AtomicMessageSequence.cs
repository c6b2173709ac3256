using System;
using System.Collections.Generic;
using AppFrameWork;
using SelvaDex;

namespace NorveVo.AMS_validation
{
#if AMS_ENUMS_SECOND_COPY // AMSType/AMSStatus/AMSStatus_Secondary are built from AMS_validation/AMStructure.cs
    public enum AMSType
    {
        UNKNOWN = 0,
        INTERRUPTABLE = 1,
        UNINTERRUPTIBLE = 2,
    }

    public enum AMSStatus
    {
        NONE = 0,
        COMPLETE = 1,
        COMPLETE_WITHDELAY = 2,
        ERROR = 3,
        ERROR_RESOLVED = 4,
        Aborted = 5,
        ERROR_UNCOMPLETED = 6,
        NOT_VERIFIED = 7,
        NOT_SET = 8
    }

    public enum AMSStatus_Secondary
    {
        UNKNOWN = -1,
        A = 0,
        B = 1,
        C = 2,
        D = 3,
        E = 4,
        F = 5,
        G = 6,
        H = 7,
        I = 8,
        J = 9,
        K = 10,
        L = 11,
        M = 12,
        N = 13,
        O = 14,
        P = 15,
        Q = 16,
        R = 17,
        S = 18,
        T = 19,
        U = 20,
        V = 21,
        W = 22,
        X = 23,
        Y = 24,
        Z = 25,
        NOT_SET = 26
    }
#endif

    /// <summary>
    /// Data structure representing an Atomic Message Sequence (AMS)
    /// 
    /// Contains information about sequence including a list of expected messages,
    /// AMS state and most importanlty a list of violations found by the library
    /// 
    /// Has recursive structure allowing a complex AMS to contain simplier AMS at any level within the hierarchically
    /// </summary>
    [Serializable()]
    public class AtomicMessageSequence
    {
        public AtomicMessageSequence(int iStartIndex, int iStopIndex, AMSType amsType = AMSType.UNKNOWN, Port_Power_Role powRle = Port_Power_Role.NONE)
        {
            _spPDMessageIndex = iStopIndex;
            _stPDMessageIndex = iStartIndex;
            m_AMSType = amsType;
            m_AMSCompletionStatus = AMSStatus.NOT_VERIFIED;
            m_ChildAMSLst = new List<AtomicMessageSequence>();
            _ExpectedAMS = new ExpectedAMSSequence();
            m_AMSName = AMSName.NONE;
            _errorDesc = "";
            _SopType = SOP_TYPE.NONE;
            m_SecAMSStat = AMSStatus_Secondary.NOT_SET;
            bIsTesterInit = null;
            amsIndex = -1;

            this.PowRle = powRle;
        }

        public AtomicMessageSequence()
        {
            _spPDMessageIndex = -1;
            _stPDMessageIndex = -1;
            m_AMSType = AMSType.UNKNOWN;
            m_AMSCompletionStatus = AMSStatus.NOT_VERIFIED;
            m_ChildAMSLst = new List<AtomicMessageSequence>();
            _ExpectedAMS = new ExpectedAMSSequence();
            m_AMSName = AMSName.NONE;
            _errorDesc = "";
            _SopType = SOP_TYPE.NONE;
            m_SecAMSStat = AMSStatus_Secondary.NOT_SET;
            bIsTesterInit = null;
            amsIndex = -1;
            this.PowRle = Port_Power_Role.NONE;
        }

        #region private members
        private int _stPDMessageIndex;
        private int _spPDMessageIndex;
        private string _errorDesc;
        private List<AtomicMessageSequence> m_ChildAMSLst = null;
        private ExpectedAMSSequence _ExpectedAMS = null;
        private SOP_TYPE _SopType;
        private AMSStatus_Secondary m_SecAMSStat = AMSStatus_Secondary.NOT_SET;
        private bool? bIsTesterInit;
        private int amsIndex = - 1;

        private Port_Power_Role PowRle;
        #endregion

        public int GlobalSpIndex => _spPDMessageIndex;

        /// <summary>
        /// AMS name
        /// </summary>
        public AMSName m_AMSName;
        private AMSStatus m_AMSCompletionStatus;
        public AMSStatus AMSCompletionStatus => m_AMSCompletionStatus;
        public List<AtomicMessageSequence> ChildAMSLst => m_ChildAMSLst;
        public ExpectedAMSSequence ExpAMS => this._ExpectedAMS;
        public AMSType AMSType => this.m_AMSType;
        public int GlobalStIndex => this._stPDMessageIndex;
        public string ErrorDesc => this._errorDesc;
        private AMSType m_AMSType;
        public SOP_TYPE SopType => this._SopType;
        public AMSStatus_Secondary SecAMSStat => this.m_SecAMSStat;
        public bool? BIsTesterInit => this.bIsTesterInit;
        public int AmsIndex => amsIndex;

        public Port_Power_Role PwrRole => PowRle;

        #region Public Methods
        /// <summary>
        /// Sets the AMS status
        /// </summary>
        public void UpdateAMSStatus(AMSStatus stat)
        {
            this.m_AMSCompletionStatus = stat;
        }

        public void UpdateSOPType(SOP_TYPE sop)
        {
            this._SopType = sop;
        }

        public void UpdateAMSInitiator(bool? bIsTester)
        {
            this.bIsTesterInit = bIsTester;
        }

        public void UpdateSecondaryAMSStat(AMSStatus_Secondary sec)
        {
            m_SecAMSStat = sec;
        }

        public void UpdateAMSType(AMSType ty)
        {
            try
            {
                this.m_AMSType = ty;
            }
            catch (Exception)
            {

            }
        }

        public void UpdateErrorDescription(string strErr)
        {
            if (_errorDesc != "")
                _errorDesc = _errorDesc + "\n" + strErr;
            else
                _errorDesc = strErr ?? "";
        }

        /// <summary>
        /// Add Child Elements to Sequence
        /// </summary>
        /// <param name="ch"></param>
        public void AddAMSChild (AtomicMessageSequence ch)
        {
            if (ch != null)
            {
                if (ch.GlobalStIndex >= 0 || ch.GlobalSpIndex >= 0)
                    this._spPDMessageIndex = Math.Max(ch.GlobalStIndex, ch.GlobalSpIndex);
                m_ChildAMSLst.Add(ch);
            }

        }

        /// <summary>
        /// Update the Expected AMS Sequence
        /// </summary>
        /// <param name="lstele"></param>
        public void UpdateObtainedAMSSeq(ExpectedAMSSequence lstele)
        {
            try
            {
                this._ExpectedAMS = lstele;
            }
            catch (Exception)
            {

            }
        }

        public void UpdateStopIndex(int index)
        {
            if (ChildAMSLst != null && ChildAMSLst.Count > 0)
            {
                this._spPDMessageIndex = ChildAMSLst[ChildAMSLst.Count - 1].GlobalSpIndex;
            }
            else
            {
                this._spPDMessageIndex = index;
            }
        }

        public void UpdateStartIndex(int index)
        {
            this._stPDMessageIndex = index;
        }

        /// <summary>
        /// Appended AMS is added to the final AMS
        /// Incomplete/others are merged with AMS using this function
        /// </summary>
        /// <param name="ams"></param>
        public void AppendAMS(AtomicMessageSequence ams)
        {
            _spPDMessageIndex = ams._spPDMessageIndex;
            UpdateErrorDescription(ams.ErrorDesc);
            this.m_AMSCompletionStatus = ams.m_AMSCompletionStatus;

            for (int i = 0; i < ams._ExpectedAMS.AmsElement.Count; i++)
            {
                this._ExpectedAMS.AddElement(ams._ExpectedAMS.AmsElement[i]);
            }
        }

        public void UpdateAMSIndex(int i)
        {
            this.amsIndex = i;
        }

        public int GetLastValidMsgInd()
        {
            int Ind = -1;
            try
            {
                AMSElement ActIndElem = ExpAMS.AmsElement.FindLast(x => x.ObtainedPDMsgIndex > 0);

                if (ActIndElem != null)
                {
                    Ind = ActIndElem.ObtainedPDMsgIndex;

                    if (ActIndElem.GoodCRCInd > 0)
                    {
                        Ind = ActIndElem.GoodCRCInd;
                    }
                }
            }
            catch(Exception)
            {

            }

            return Ind;
        }

        public override string ToString()
        {
            return $"{this.m_AMSName}:{this.AMSCompletionStatus} St:{this.GlobalStIndex} Sp:{this.GlobalSpIndex} ChildAMSCnt:{this.ChildAMSLst.Count}";
        }

        /// <summary>
        /// Finds the first child AMS with the given name and SOP type
        /// </summary>
        /// <param name="amsName"></param>
        /// <param name="SopType"></param>
        /// <returns></returns>
        public AtomicMessageSequence GetDesiredChildList (AMSName amsName, SOP_TYPE SopType)
        {
            AtomicMessageSequence ams = null;
            try
            {
                for (int i = 0; i < ChildAMSLst.Count; i++)
                {
                    if (amsName == ChildAMSLst[i].m_AMSName
                        && SopType == ChildAMSLst[i].SopType)
                    {
                        ams = ChildAMSLst[i];
                        break;
                    }
                }
            }
            catch (Exception e) 
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "GetDesiredChildList() " + e.ToString()); 
            }

            return ams;
        }

        public AtomicMessageSequence GetDesiredChildList(GetDesiredAMS_Param expParam)
        {
            AtomicMessageSequence ams = null;
            try
            {
                for (int i = 0; i < ChildAMSLst.Count; i++)
                {
                    AMSStatus status = AMSStatus.COMPLETE;
                  
                    if(expParam.ChkAMSStatus == false)
                        status = ChildAMSLst[i].AMSCompletionStatus;

                    if (expParam.reqAMS == ChildAMSLst[i].m_AMSName
                         && expParam.SopTy.Contains(ChildAMSLst[i].SopType)
                         && expParam.IsTesterInit == ChildAMSLst[i].BIsTesterInit
                         && status == ChildAMSLst[i].AMSCompletionStatus)
                    {
                        ams = ChildAMSLst[i];
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "GetDesiredChildList() " + e.ToString());
            }

            return ams;
        }

        public string GetRevisionState()
        {
            string msg = "";
            int msgCount = ExpAMS.AmsElement.Count;
            for (int i = 0; i < msgCount; i++)
            {
                msg += $"{ExpAMS.AmsElement[i].ObtainedPDMsgIndex}:{ExpAMS.AmsElement[i].SpecRev}, ";
            }

            return msg;
        }
        #endregion
    }
}
