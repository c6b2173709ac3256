/*
 * Byte-backed tag marking an AUX message as none, request or response.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum AUXMessageType : byte
    {
        None,
        Req,
        Res,
    }
}
