/*
 * Byte-backed AUX command kinds: requests first, then _A and _I variants, DecodeError, Reserved.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum AuxCommandType : byte
    {
        None,
        Wr,
        Rd,
        WriteStatusUpdateRequest,
        ACK_A,
        NAK_A,
        DEF_A,
        ACK_I,
        NAK_I,
        DEF_I,
        DecodeError,
        Reserved,
    }
}
