using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// This description is used by LS ADC control 
    /// </summary>
    [System.Serializable]
    public enum LSADCChannel
    {
        [Description("VBUS_CURRENT")]
        VBUS_CURRENT = 0,
        [Description("D_PLUS")]
        D_PLUS = 1,
        [Description("D_MINUS")]
        D_MINUS = 2,
        [Description("CC1_VOLTAGE")]
        CC1_VOLTAGE = 3,
        [Description("CC2_VOLTAGE")]
        CC2_VOLTAGE = 4,
        [Description("VBUS_VOLTAGE")]
        VBUS_DC_VOLTAGE = 5,
        [Description("CC1_CURRENT")]
        CC1_CURRENT = 6,
        [Description("CC2_CURRENT")]
        CC2_CURRENT = 7,
        [Description("FREE_CHANNEL1")]
        FREE_CHANNEL1 = 8,
        [Description("FREE_CHANNEL2")]
        FREE_CHANNEL2 = 9,
        [Description("HS_ADC_SBU2")]
        HS_ADC_SBU2 = 10,
        [Description("HS_ADC_SBU1")]
        HS_ADC_SBU1 = 11,
        [Description("VBUS_RIPPLE_CURRENT")]
        VBUS_RIPPLE_CURRENT = 12,
        [Description("VBUS_RIPPLE_VOLTAGE_AC")]
        VBUS_RIPPLE_VOLTAGE_AC = 14,
        VBUS_RIPPLE_VOLTAGE_DC = 13,
        NONE = 14

    }
}
