/*
 * Labels the parts of a transaction element; an unset value defaults to TimeStamp.
 */
namespace HDMIProtocolDecode
{
    public enum USB4TransEleType
    {
        TimeStamp,
        TransIndex,
        TransType,
        TransDescription,
        TransCount,
        Error,
        Unknown
    }
}
