/*
 * Holds what was matched for one chunk of an extended message: the captured message index,
 * requested message type, whether the tester sent it, retry count, GoodCRC index and first
 * captured index. SpecRev starts at REV30 and AMSValidationEngine overwrites it with the owning
 * element's aligned revision. GoodCRCInd is the only other value that can change after
 * construction.
 */
using System;
using SelvaDex;
namespace NorveVo.AMS_validation
{
    /// <summary>
    /// DTO for Chunk details for extended messages
    /// </summary>
    public class ChunkDetails
    {
        private int _ObtPDMsgIndex;
        private MsgType m_ReqMsgType;
        private MsgTypeSec m_ReqMsgTypeSec;
        private bool bIsTesterMsg;
        private int _RetryCount;
        private int _bGoodCRCInd;
        private int _FirstObt_PDMsgInd;
        private ChunkTy Type = ChunkTy.None;


        public SpecificationRevision_PD SpecRev = SpecificationRevision_PD.REV30;

        public ChunkDetails(int obtPDMsgIndex, MsgType reqMsgType, MsgTypeSec reqMsgTypeSec,
                                bool bIsTesterMsg, int retryCount, int bGoodCRCInd, int firstObt_PDMsgInd)
        {
            this._ObtPDMsgIndex = obtPDMsgIndex;
            this.m_ReqMsgType = reqMsgType;
            this.m_ReqMsgTypeSec = reqMsgTypeSec;
            this.bIsTesterMsg = bIsTesterMsg;
            this._RetryCount = retryCount;
            this._bGoodCRCInd = bGoodCRCInd;
            this._FirstObt_PDMsgInd = firstObt_PDMsgInd;
            this.SpecRev = SpecificationRevision_PD.REV30;
        }

        public override string ToString()
        {
            // Shows the first obtained index, not ObtPDMsgIndex, as Pkt.
            return $"Pkt:{_FirstObt_PDMsgInd} GcInd:{_bGoodCRCInd} {m_ReqMsgType} {bIsTesterMsg}";
        }

        public bool IsTesterMsg => bIsTesterMsg;
        public int ObtPDMsgIndex => _ObtPDMsgIndex;

        public int GoodCRCInd
        {
            get { return _bGoodCRCInd; }
            set { _bGoodCRCInd = value; }
        }
    }
}
