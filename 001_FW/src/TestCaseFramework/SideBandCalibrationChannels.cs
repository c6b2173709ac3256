namespace AppFrameWork
{
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    public enum SideBandCalibrationChannels
    {
        /// <summary>
        /// Two naming sets share the values 0 to 14, e.g. VBUS_Voltage and
        /// LSADC_PD2_DAT_VOLTAGE_MONI are both 5; a switch cannot list two names of one value.
        /// </summary>
        VBUS_Voltage = 5,
        VBUS_Current = 0,
        CC1_Voltage = 3,
        CC1_Current = 6,
        CC2_Voltage = 4,
        CC2_Current = 7,
        D_PLUS = 1,
        D_MINUS = 2,
        LSADC_CHANNEL_HIGH_SPEED_ADC_MEASUREMENT_1 = 12,
        Free_Channel1 = 8,
        Free_Channel2 = 9,
        LSADC_PD2_DAT_VOLTAGE_MONI = 5,
        HS_ADC_SBU2 = 10,
        HS_ADC_SBU1 = 11,
        VBUS_Ripple_Current = 12,
        VBUS_Ripple_Voltage_DC = 13,
        VBUS_Ripple_Voltage_AC = 14,
        LSADC_PD1_CC1_VOLTAGE_MONI = 0,
        LSADC_PD1_DAT_VOLTAGE_MONI = 2,
        LSADC_PD2_CC2_VOLTAGE_MONI = 4,
        LSADC_PD2_CC1_VOLTAGE_MONI = 3,
        LSADC_PWR_IN_VOLTAGE_MONITOR_PD1 = 6,
        LSADC_PWR_IN_VOLTAGE_MONITOR_PD2 = 7,
        LSADC_PD1_DPDM_LOOPBACK_DP = 8,
        LSADC_PD1_DPDM_LOOPBACK_DM = 9,
        LSADC_PD1_CC2_VOLTAGE_MONI = 1,
        LSADC_PD2_DPDM_LOOPBACK_DP = 10,
        LSADC_PD2_DPDM_LOOPBACK_DM = 11,
        LSADC_CHANNEL_HIGH_SPEED_ADC_MEASUREMENT_2 = 13,
        /// <summary>
        /// NONE equals VBUS_Ripple_Voltage_AC (14), so a test for NONE also holds for that channel.
        /// </summary>
        NONE = 14,
    }
}
