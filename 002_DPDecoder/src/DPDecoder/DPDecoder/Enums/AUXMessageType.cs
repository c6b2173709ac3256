/*
 * Lists AUX message directions; the decode engine assigns Req or Res.
 */
namespace DPAuxDecoder.Enums
{
    public enum AUXMessageType : byte
    {
        None,
        Req,
        Res,
        FW_Assert
    }
}
