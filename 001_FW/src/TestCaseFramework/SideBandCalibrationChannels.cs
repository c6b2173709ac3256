namespace AppFrameWork
{
    public enum SideBandCalibrationChannels
    {
        VBUS_Voltage = 5,
        VBUS_Current = 0,
        CC1_Voltage = 3,
        CC1_Current = 6,
        CC2_Voltage = 4,
        CC2_Current = 7,
        D_PLUS = 1,
        D_MINUS = 2,
        Free_Channel1 = 8,
        Free_Channel2 = 9,
        HS_ADC_SBU2 = 10,
        HS_ADC_SBU1 = 11,
        VBUS_Ripple_Current = 12,
        VBUS_Ripple_Voltage_DC = 13,
        VBUS_Ripple_Voltage_AC = 14,
    }
}
