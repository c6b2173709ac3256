using System.ComponentModel;

namespace AppFrameWork
{
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    /// <summary>
    /// This description is used by LS ADC control 
    /// </summary>
    [System.Serializable]
    public enum LSADCChannel
    {
        /// <summary>
        /// Several names here share one number. For example, 0 is LSADC_PD1_CC1_VOLTAGE_MONI,
        /// VBUS_CURRENT and Channel_0_CC2_OR_SBU1_RAW, and a switch can hold only one of them as a
        /// case label.
        /// </summary>
        LSADC_PD1_CC1_VOLTAGE_MONI = 0,
        [Description("VBUS_CURRENT")]
        VBUS_CURRENT = 0,
        [Description("D_PLUS")]
        D_PLUS = 1,
        [Description("D_MINUS")]
        D_MINUS = 2,
        Channel_4_VCONN2_CURR = 4,
        /// <summary>
        /// This refers to HS_ADC_SBU2 declared below, which C# allows. The value is 10.
        /// </summary>
        SBU2 = HS_ADC_SBU2,
        [Description("CC1_VOLTAGE")]
        CC1_VOLTAGE = 3,
        [Description("CC2_VOLTAGE")]
        CC2_VOLTAGE = 4,
        CC2 = CC2_VOLTAGE,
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
        /// <summary>
        /// AC is 14 and DC is 13. Enum.GetValues lists by number, so DC comes before AC there.
        /// </summary>
        [Description("VBUS_RIPPLE_VOLTAGE_AC")]
        VBUS_RIPPLE_VOLTAGE_AC = 14,
        VBUS_RIPPLE_VOLTAGE_DC = 13,
        PPVCONN = 15,
        VCC5V = 16,
        VCC15V = 17,
        CC1 = CC1_VOLTAGE,
        SBU1 = HS_ADC_SBU1,
        NONE = 14,
        LSADC_PD1_CC2_VOLTAGE_MONI = 1,
        VBUS = VBUS_DC_VOLTAGE,
        Channel_0_CC2_OR_SBU1_RAW = 0,
        Channel_5 = 5,
        Channel_14 = 14,
        // Sideband calibration channels: same number as SideBandCalibrationChannels
        LSADC_PD1_DAT_VOLTAGE_MONI = 2,
        LSADC_PD2_CC1_VOLTAGE_MONI = 3,
        LSADC_PD2_CC2_VOLTAGE_MONI = 4,
        LSADC_PD2_DAT_VOLTAGE_MONI = 5,
        Channel_3 = 3,
        LSADC_PWR_IN_VOLTAGE_MONITOR_PD1 = 6,
        LSADC_PD2_DPDM_LOOPBACK_DM = 11,
        LSADC_PWR_IN_VOLTAGE_MONITOR_PD2 = 7,
        LSADC_PD2_DPDM_LOOPBACK_DP = 10

    }
}
