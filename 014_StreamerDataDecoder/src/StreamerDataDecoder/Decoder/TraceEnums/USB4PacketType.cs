/*
 * Lists packet kinds by link or channel; an unset value defaults to FWAssert, which is 0.
 */
namespace HDMIProtocolDecode
{
    public enum USB4PacketType
    {
        FWAssert,
        CC,
        SBU,
        AUX,
        DPMainLink,
        USB4MainLink,
        USB3,
        USB2,
        Unknown
    }
}
