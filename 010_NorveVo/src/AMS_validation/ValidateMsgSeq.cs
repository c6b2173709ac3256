/*
 * Describes one expected message in a message sequence being validated: its message type, the VDM
 * command and response kind (in a plain and a QC variant), SOP type, whether the tester sent it,
 * and its occurrence and packet indexes. Each constructor first calls Init to set the tester flag,
 * SOP type and occurrence index, then fills the fields for its own kind of message. The three VDM
 * constructors set IsVDMmsg_Validating, and the two that take a response kind also store VDM as
 * the message type when none is given. Get_MsgName turns an underscore-separated name into a
 * space-separated one.
 */
using System;

namespace NorveVo.AMS_validation
{
    public class ValidateMsgSeq
    {
        public SelvaDex.MsgType MsgTyp = SelvaDex.MsgType.NONE;

        /// <summary>
        /// VdmInt and VdmResp are filled only by the VDM_CMD constructors, while the QC pair below
        /// is filled only by the QC constructor.
        /// </summary>
        public SelvaDex.VDM_CMD VdmInt = SelvaDex.VDM_CMD.NONE;
        public SelvaDex.VDM_CMD_Type VdmResp = SelvaDex.VDM_CMD_Type.NA;

        public SelvaDex.VDM_CMD_QC VdmInt_QC = SelvaDex.VDM_CMD_QC.QC_NONE;
        public SelvaDex.VDM_CMD_Type_QC VdmResp_QC = SelvaDex.VDM_CMD_Type_QC.NONE;

        public SelvaDex.SOP_TYPE soptype = SelvaDex.SOP_TYPE.NONE;
        public bool IstesterMsg = false;
        public bool IsVDMmsg_Validating = false;
        /// <summary>
        /// The default of 1 does not survive construction, because every constructor calls Init,
        /// which overwrites it with occurInd, whose default is 0.
        /// </summary>
        public int iOccurnInd = 1;
        public int iPktIndex = 0;
        //below params added to support messagewise retry response error
        public bool IsMsgRetryEn = false;
        /// <summary>
        /// No constructor sets ExpMsg or IsMsgRetryEn, so they keep null and false unless a caller
        /// assigns them.
        /// </summary>
        public SelvaDex.PDMessage ExpMsg = null;
        public SelvaDex.MsgTypeSec SecMsgTy = SelvaDex.MsgTypeSec._;


        /// <summary>
        /// Passing MsgType.NONE, the default, stores VDM instead. An exception is logged in MsgBox
        /// mode and not rethrown, so the object may be left partly filled.
        /// </summary>
        public ValidateMsgSeq(SelvaDex.VDM_CMD_QC vdmint, SelvaDex.VDM_CMD_Type_QC vdmrsp, bool Iststrmsg, int occurInd = 0, SelvaDex.SOP_TYPE soptyp = SelvaDex.SOP_TYPE.SOP,
            int pktIndex = 0, SelvaDex.MsgType msgtype = SelvaDex.MsgType.NONE, bool QcData=true)
        {
            try
            {
                Init(Iststrmsg, soptyp, occurInd);
                IsVDMmsg_Validating = true;
                VdmInt_QC = vdmint;
                VdmResp_QC = vdmrsp;
                if (msgtype == SelvaDex.MsgType.NONE)
                    MsgTyp = SelvaDex.MsgType.VDM;
                else
                    MsgTyp = msgtype;
                iPktIndex = pktIndex;

            }
            catch (System.Exception e)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.MsgBox, "ValidateMsgSeq -> ValidateMsgSeq() " + e);
            }
        }
        /// <summary>
        /// IsVDMmsg_Validating stays false here, so this entry is treated as a non-VDM message.
        /// </summary>
        public ValidateMsgSeq(SelvaDex.MsgType tstermsg, bool Iststermsg, int occurInd = 0, SelvaDex.SOP_TYPE soptyp = SelvaDex.SOP_TYPE.SOP, int pktIndex = 0, SelvaDex.MsgTypeSec secMsgTy = SelvaDex.MsgTypeSec._)
        {
            Init(Iststermsg, soptyp, occurInd);
            MsgTyp = tstermsg;
            iPktIndex = pktIndex;
            SecMsgTy = secMsgTy;

        }
        /// <summary>
        /// Only the command is set: MsgTyp stays NONE, VdmResp stays NA and iPktIndex stays 0.
        /// </summary>
        public ValidateMsgSeq(SelvaDex.VDM_CMD vdmint, bool Iststrmsg, int occurInd = 0, SelvaDex.SOP_TYPE soptyp = SelvaDex.SOP_TYPE.SOP)
        {
            Init(Iststrmsg, soptyp, occurInd);
            IsVDMmsg_Validating = true;

            VdmInt = vdmint;

        }
        public ValidateMsgSeq(SelvaDex.VDM_CMD vdmint, SelvaDex.VDM_CMD_Type vdmrsp, bool Iststrmsg, int occurInd = 0, SelvaDex.SOP_TYPE soptyp = SelvaDex.SOP_TYPE.SOP,
            int pktIndex = 0, SelvaDex.MsgType msgtype = SelvaDex.MsgType.NONE)
        {
            try
            {
                Init(Iststrmsg, soptyp, occurInd);
                IsVDMmsg_Validating = true;

                VdmInt = vdmint;
                VdmResp = vdmrsp;
                if (msgtype == SelvaDex.MsgType.NONE)
                    MsgTyp = SelvaDex.MsgType.VDM;
                else
                    MsgTyp = msgtype;
                iPktIndex = pktIndex;

            }
            catch (System.Exception e)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.MsgBox, "ValidateMsgSeq -> ValidateMsgSeq() " + e);
            }
        }

        public void Init(bool Iststrmsg, SelvaDex.SOP_TYPE soptyp = SelvaDex.SOP_TYPE.SOP, int occurInd = 0)
        {
            try
            {
                iOccurnInd = occurInd;
                IstesterMsg = Iststrmsg;
                soptype = soptyp;
            }
            catch (System.Exception e)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.MsgBox, "ValidateMsgSeq -> Init() " + e);
            }
        }
        /// <summary>
        /// For example, "Get_Source_Cap" becomes "Get Source Cap". A null input makes Replace
        /// throw, which is swallowed, so an empty string is returned.
        /// </summary>
        public string Get_MsgName(string msgInt)
        {
            string msgname = "";

            try
            {
                msgname = msgInt.Replace('_', ' ');
            }
            catch (Exception)
            {

            }

            return msgname;
        }
    }
}
