using AppFrameWork;

// The decoders share process-wide state (002's register metadata singleton, SRDecoderHelper, DataHandle): run the tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace StreamerDataDecoder.Tests
{
    /// <summary>The application host the decoders log to (one per test run, in a temporary folder).</summary>
    internal static class TestHost
    {
        private static readonly object hostLock = new object();

        public static void Ensure()
        {
            lock (hostLock)
            {
                if (FWAppObj.FWHost == null)
                    new Host(Path.Combine(Path.GetTempPath(), "StreamerDataDecoder.Tests"));
            }
        }
    }
}
