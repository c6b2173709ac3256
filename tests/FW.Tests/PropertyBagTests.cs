using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>Settings in AppRoot/AppProperty.json through the host's PropertyBag.</summary>
    public class PropertyBagTests
    {
        [Fact]
        public void UpdatedSettings_AreThereAfterARestart()
        {
            Host host = TestHost.Create();
            // A fresh data folder yields an empty RecentIPs list, not null.
            Assert.Empty((List<string>)host.PropertyBag.GetPropertyValue(PropertyItem.RecentIPs));
            host.PropertyBag.UpdateProperty(PropertyItem.IPAddress, "127.0.0.1");
            host.PropertyBag.UpdateProperty(PropertyItem.RecentIPs, new List<string> { "127.0.0.1", "127.0.0.2" });

            // A second Host on the same folder reads AppProperty.json. Updates must therefore
            // reach the file when they are made, since the first host is never closed.
            Host restarted = TestHost.Create(host.AppDataFolder);
            Assert.True(File.Exists(Path.Combine(host.AppDataFolder, "AppProperty.json")));
            Assert.Equal("127.0.0.1", restarted.PropertyBag.GetPropertyValue(PropertyItem.CS_C2IpAddress));   // same setting, old name
            Assert.Equal(new List<string> { "127.0.0.1", "127.0.0.2" }, (List<string>)restarted.PropertyBag.GetPropertyValue(PropertyItem.RecentIPs));
        }

        [Fact]
        public void EnumSetting_ComesBackAsTheEnum()
        {
            Host host = TestHost.Create();
            // The stored type is the enum type, so a reload returns a ProtocolName rather than a
            // string or number.
            host.PropertyBag.AddProperty(PropertyItem.MW_RunState, typeof(ProtocolName), ProtocolName.None, ProtocolName.None);
            host.PropertyBag.UpdateProperty(PropertyItem.MW_RunState, ProtocolName.HDMI);

            object value = TestHost.Create(host.AppDataFolder).PropertyBag.GetPropertyValue(PropertyItem.MW_RunState);
            Assert.Equal(ProtocolName.HDMI, value);
        }

        [Fact]
        public void ValueOfAnotherType_IsRefused()
        {
            Host host = TestHost.Create();
            // The type fixed here is enforced on update. A string is refused even though it would
            // parse as 5002.
            host.PropertyBag.AddProperty(PropertyItem.CS_C2PortNumber, typeof(int), 5002, 5002);

            Assert.Throws<Exception>(() => host.PropertyBag.UpdateProperty(PropertyItem.CS_C2PortNumber, "5002"));
            // Reading a key that has no entry in this bag throws as well.
            Assert.Throws<Exception>(() => host.PropertyBag.GetPropertyValue(PropertyItem.CS_SerialNumber));
        }
    }
}
