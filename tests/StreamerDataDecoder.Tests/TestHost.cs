using AppFrameWork;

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
