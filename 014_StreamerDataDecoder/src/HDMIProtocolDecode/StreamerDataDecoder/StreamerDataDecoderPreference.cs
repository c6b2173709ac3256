/*
 * Declares the three kinds of file the streamer data decoder can be given.
 */
namespace HDMIProtocolDecode.StreamerDataDecoder
{
    public static class StreamerDataDecoderPreference
    {
        public enum FileType
        {
            NewDataFile,
            Offline,
            Recorded
        }
    }
}
