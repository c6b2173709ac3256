using AppFrameWork;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVATRA.Tests
{
    /// <summary>A Host on its own temporary application folder, made the shared FWAppObj.FWHost (the decoders log through it).</summary>
    static class TestHost
    {
        public static Host Create()
        {
            string root = Path.Combine(Path.GetTempPath(), "BRIVATRA.Tests", Guid.NewGuid().ToString("N"));
            FWAppObj.FWHost = null;
            Host host = new Host(root);
            FWAppObj.FWHost = host;
            return host;
        }
    }
}
