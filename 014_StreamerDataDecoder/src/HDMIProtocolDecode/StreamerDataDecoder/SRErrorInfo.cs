/*
 * Pairs an error type with a text description of that error.
 */
namespace HDMIProtocolDecode.StreamerDataDecoder
{
    public class SRErrorInfo
    {
        public ErrorType errType;
        public string errDesc;

        public SRErrorInfo()
        {}
    }
}
