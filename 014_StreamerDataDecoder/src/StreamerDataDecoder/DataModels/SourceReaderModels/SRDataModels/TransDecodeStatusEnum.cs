/*
 * Four statuses combine whether Pat was found with the bytes available, and None marks no status.
 */
namespace HDMIProtocolDecode.StreamerDataDecoder.SRDataModels
{
    public enum TransDecodeStatusEnum
    {
        PatFound_ExpBytes,
        PatFound_LessBytes,
        PatNotFound_BytesAvail,
        None
    }
}
