using AppFrameWork;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FW.Tests
{
    /// <summary>A Host on its own temporary application folder, made the shared FWAppObj.FWHost.</summary>
    static class TestHost
    {
        public static Host Create(string root = null)
        {
            root ??= Path.Combine(Path.GetTempPath(), "FW.Tests", Guid.NewGuid().ToString("N"));
            FWAppObj.FWHost = null;
            Host host = new Host(root);
            FWAppObj.FWHost = host;
            return host;
        }
    }
}
