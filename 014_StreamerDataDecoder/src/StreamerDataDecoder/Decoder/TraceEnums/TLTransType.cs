/*
 * Numbers the transaction types a decoded trace entry can carry, with Unknown for anything
 * unmatched.
 */
namespace HDMIProtocolDecode
{
    public enum TLTransType
    {
        /// <summary>
        /// Numbering starts at 1 and each later member adds one, so Unknown is 16 and
        /// default(TLTransType), which is 0, has no name.
        /// </summary>
        ContentofaReadRequest=1,
        ContentofaReadResponse,
        ContentofaWriteRequest,
        ContentofaWriteResponse,
        ContentofaNotificationPacket,
        ContentofaNotificationAcknowledgementPacket,
        ContentofaHotPlugEventPacket,
        ContentofanInterDomainRequest,
        ContentofanInterDomainResponse,
        CreditGrantPacket,
        PathCreditsyncPacket,
        SharedBuffersCreditSyncPacket,
        FollowUpPacket,
        InterDomainTimeStampPacket,
        IdlePacket,
        Unknown
    }

}
