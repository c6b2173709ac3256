/*
 * Records what one expected step of an atomic message sequence asks for, and where a matching
 * message was later found in the captured PD message list. The request is its message type,
 * secondary type, VDM command or BIST type, and which side sends it. Each constructor builds one
 * kind of request, and the Update methods are the only way to set the observed indices and retry
 * count. Chunk details accumulate through AddChunkDetails. Observed indices start at -1, meaning
 * no matching message has been recorded yet.
 */
using SelvaDex;
using System.Collections.Generic;

namespace NorveVo.AMS_validation
{
    public class AMSElement
    {
        #region Properites

        public SpecificationRevision_PD SpecRev = SpecificationRevision_PD.V3_0;
        /// <summary>
        /// Every constructor creates this list empty, so ChunkDetails does not return null for a
        /// newly built element.
        /// </summary>
        private List<ChunkDetails> ChunkDet = null;
        
        /// <summary>
        /// Position of the matched message in the captured list; it stays -1 until
        /// UpdatePDMessageIndex is called.
        /// </summary>
        private int _ObtPDMsgIndex;
        public int ObtainedPDMsgIndex
        {
            get => _ObtPDMsgIndex;
        }
        private MsgType m_ReqMsgType;

        public MsgType ReqMsgType
        {
            get => m_ReqMsgType;
        }

        private MsgTypeSec m_ReqMsgTypeSec;

        public MsgTypeSec ReqMsgTypeSec
        {
            get => m_ReqMsgTypeSec;
        }

        private bool bIsTesterMsg;

        public bool IsTesterMsg
        {
            get => bIsTesterMsg;
        }

        private VDM_CMD vdmCMD;
        public VDM_CMD VdmCMD
        {
            get => vdmCMD;
        }

        private VDM_CMD_Type vdmCMDTy;
        public VDM_CMD_Type VdmCMDTy
        {
            get => vdmCMDTy;
        }

        /// <summary>
        /// Only the parameterless constructor sets this to -1; the other three leave it at 0 until
        /// UpdateRetryCount runs.
        /// </summary>
        private int _RetryCount;
        public int RetryCount
        {
            get => _RetryCount;
        }

        /// <summary>
        /// Set only through UpdateGoodCRCIndex and -1 until then.
        /// </summary>
        private int _bGoodCRCInd;
        public int GoodCRCInd
        {
            get => _bGoodCRCInd;
        }

        private BIST_TYPE _BistTy;
        public BIST_TYPE BistType
        {
            get => _BistTy;
            set => _BistTy = value;
        }
        
        private int _FirstObt_PDMsgInd;
        public int FirstObtainedPDMsgIndex
        {
            get => _FirstObt_PDMsgInd;
        }
        
        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds to it changes this element.
        /// </summary>
        public List<ChunkDetails> ChunkDetails
        {
            get => ChunkDet;
        }
        
        #endregion Properites

        #region Constructors

        public AMSElement(MsgType msTy, bool btstr, MsgTypeSec msgTySec = MsgTypeSec.Message_Type_NA)
        {
            _ObtPDMsgIndex = -1;
            m_ReqMsgType = msTy;
            m_ReqMsgTypeSec = msgTySec;
            bIsTesterMsg = btstr;
            vdmCMD = VDM_CMD.VDM_CMD_NONE;
            vdmCMDTy = VDM_CMD_Type.NONE;
            _bGoodCRCInd = -1;
            _FirstObt_PDMsgInd = -1;
            ChunkDet = new List<ChunkDetails>();
            _BistTy = BIST_TYPE.BIST_TYPE_NONE;
            SpecRev = SpecificationRevision_PD.V3_0;
        }
        
        /// <summary>
        /// Builds a VDM request: the message type is always VDM and the secondary type is not
        /// applicable.
        /// </summary>
        public AMSElement(VDM_CMD vdm, VDM_CMD_Type vdmty, bool tstr)
        {
            _ObtPDMsgIndex = -1;
            m_ReqMsgType = MsgType.VDM;
            m_ReqMsgTypeSec = MsgTypeSec.Message_Type_NA;
            vdmCMD = vdm;
            vdmCMDTy = vdmty;
            bIsTesterMsg = tstr;
            _bGoodCRCInd = -1;
            _FirstObt_PDMsgInd = -1;
            ChunkDet = new List<ChunkDetails>();
            _BistTy = BIST_TYPE.BIST_TYPE_NONE;
            SpecRev = SpecificationRevision_PD.V3_0;
        }
        
        /// <summary>
        /// Builds a request carrying a BIST type; the last assignment to m_ReqMsgType wins, so
        /// ReqMsgType ends as msTy.
        /// </summary>
        public AMSElement(MsgType msTy, BIST_TYPE bistTy, bool tstr)
        {
            _BistTy = bistTy;
            _ObtPDMsgIndex = -1;
            m_ReqMsgType = MsgType.VDM;
            m_ReqMsgTypeSec = MsgTypeSec.Message_Type_NA;
            vdmCMD = VDM_CMD.VDM_CMD_NONE;
            vdmCMDTy = VDM_CMD_Type.NONE;
            bIsTesterMsg = tstr;
            _bGoodCRCInd = -1;
            _FirstObt_PDMsgInd = -1;
            ChunkDet = new List<ChunkDetails>();
            m_ReqMsgType = msTy;
            SpecRev = SpecificationRevision_PD.V3_0;
        }
        
        /// <summary>
        /// Builds a placeholder element with type UNKNOWN, no tester flag and every index at -1.
        /// </summary>
        public AMSElement()
        {
            _ObtPDMsgIndex = -1;
            m_ReqMsgType = MsgType.UNKNOWN;
            m_ReqMsgTypeSec = MsgTypeSec.Message_Type_NA;
            vdmCMD = default(VDM_CMD);
            vdmCMDTy = VDM_CMD_Type.NONE;
            bIsTesterMsg = false;
            _RetryCount = -1;
            _bGoodCRCInd = -1;
            _BistTy = BIST_TYPE.BIST_TYPE_NONE;
            _FirstObt_PDMsgInd = -1;
            ChunkDet = new List<ChunkDetails>();
            SpecRev = SpecificationRevision_PD.V3_0; 
        }
        #endregion Constructors

        #region public methods

        /// <summary>
        /// UpdatePDMessageIndex and UpdateFirstPDMessageIndex overwrite without checks, so a later
        /// call replaces an earlier match and negative values are stored as given.
        /// </summary>
        public void UpdatePDMessageIndex(int msgInd)
        {
            _ObtPDMsgIndex = msgInd;
        }
        public void UpdateRetryCount(int i)
        {
            _RetryCount = i;
        }
        public void UpdateGoodCRCIndex(int obtInd)
        {
            _bGoodCRCInd = obtInd;
        }
        
        public void UpdateFirstPDMessageIndex(int msgInd)
        {
            _FirstObt_PDMsgInd = msgInd;
        }

        public void AddChunkDetails(ChunkDetails det)
        {
            ChunkDet.Add(det);
        }
        /// <summary>
        /// Gives a one-line summary for debug logs; RetryCount, the VDM fields and chunk details
        /// are left out.
        /// </summary>
        public override string ToString()
        {
            return $"MTy:{ReqMsgType}, MTySec:{ReqMsgTypeSec}, IsTstr:{IsTesterMsg}, Msg:{_ObtPDMsgIndex}, " +
                $"GC:{_bGoodCRCInd} Rev:{SpecRev}";
        }

        #endregion public methods
    }
}
