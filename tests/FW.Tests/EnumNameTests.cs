using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>Enums with alias members: names shown or written (plot legend, .gwfm file names, channel log, toast, settings keys) stay the first commit's.</summary>
    public class EnumNameTests
    {
        [Fact]
        public void SharedValues_KeepTheOriginalName()
        {
            // Every value here is shared with an alias member. The expected string is the name
            // that appears in plot legends, file names and settings keys, so renaming or
            // reordering members changes what gets written.
            Assert.Equal(new[] { "VBUS_CURRENT", "D_PLUS", "D_MINUS", "CC1_VOLTAGE", "CC2_VOLTAGE", "CC1_CURRENT", "CC2_CURRENT", "HS_ADC_SBU2", "VBUS_RIPPLE_VOLTAGE_AC" },
                new[] { LSADCChannel.VBUS_CURRENT, LSADCChannel.D_PLUS, LSADCChannel.D_MINUS, LSADCChannel.CC1_VOLTAGE, LSADCChannel.CC2_VOLTAGE, LSADCChannel.CC1_CURRENT, LSADCChannel.CC2_CURRENT, LSADCChannel.HS_ADC_SBU2, LSADCChannel.VBUS_RIPPLE_VOLTAGE_AC }.Select(c => c.ToString()));
            Assert.Equal(new[] { "PortB_VBUS_CURRENT", "PortB_CC2_CURRENT", "PORTA_VBUS_VOLTAGE", "FREE_CHANNEL_1", "PORTA_CC2_CURRENT", "PortB_CC2_VOLTAGE", "PORTA_FUNC_OUT", "PORTA_D_PLUS", "PORTA_D_MINUS" },
                new[] { 0, 1, 3, 7, 9, 12, 15, 16, 17 }.Select(n => ((C2Gen2_LSADC_Channel)n).ToString()));
            Assert.Equal(new[] { "PD", "DPAltModeTypeC", "DPLegacy" }, new[] { ProtocolName.PD, ProtocolName.DPAltModeTypeC, ProtocolName.DPLegacy }.Select(p => p.ToString()));
            // These names are the keys in the settings file. If a different name came back, values
            // stored under the old key would no longer be found, as PropertyBagTests reads
            // IPAddress back through CS_C2IpAddress.
            Assert.Equal(new[] { "CS_C2IpAddress", "CS_IPAddressHistory", "RG_Manufacturer", "RG_Test_Lab", "RG_Remarks", "RG_ReportPath", "ETHERNET_BUFFER_SIZE" },
                new[] { PropertyItem.CS_C2IpAddress, PropertyItem.CS_IPAddressHistory, PropertyItem.RG_Manufacturer, PropertyItem.RG_Test_Lab, PropertyItem.RG_Remarks, PropertyItem.RG_ReportPath, PropertyItem.ETHERNET_BUFFER_SIZE }.Select(p => p.ToString()));
        }
    }
}
