using AppFrameWork;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NorveVo.Tests
{
    /// <summary>A Host on its own temporary application folder, made the shared FWAppObj.FWHost.</summary>
    static class TestHost
    {
        public static Host Create()
        {
            string root = Path.Combine(Path.GetTempPath(), "NorveVo.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            FWAppObj.FWHost = null;
            Host host = new Host(root);
            FWAppObj.FWHost = host;
            return host;
        }
    }
}
