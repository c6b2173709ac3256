using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>Plug-in modules found in the host's Libraries folder, enabled only behind their licence check.</summary>
    public class ModuleManagerTests
    {
        [Fact]
        public void PluginInLibraries_IsListed_ButNotEnabledWithoutLicence()
        {
            string root = Path.Combine(Path.GetTempPath(), "FW.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Libraries"));
            // A fresh root holding only this DLL in Libraries makes exactly one module to find.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "plugins", "FW.TestModule.dll"), Path.Combine(root, "Libraries", "FW.TestModule.dll"));

            Host host = TestHost.Create(root);
            ModuleInfo info = Assert.Single(host.ModuleManager.Modules);
            Assert.Equal(("TEST_PLUGIN", "Test Plug-in", "1.2.3.0"), (info.AppLicenseName, info.AppDisplayName, info.Version));
            Assert.Equal(new List<string> { "TEST_PLUGIN" }, info.GetAllLicense());

            // LoadModule is given the display name, not the licence name. It refuses because no
            // TEST_PLUGIN licence is present, and ActiveModule stays null.
            Assert.False(host.ModuleManager.LoadModule("Test Plug-in"));
            Assert.Null(host.ModuleManager.ActiveModule);
        }
    }
}
