using AppFrameWork;

namespace SonarQubeCppDMs.Tests;

// The decoder logs through FWAppObj.FWHost; give it a host rooted in a temp folder.
internal static class TestHost
{
    public static void Init()
    {
        if (FWAppObj.FWHost == null)
            new Host(Path.Combine(Path.GetTempPath(), "SonarQubeCppDMs.Tests"));
    }
}
