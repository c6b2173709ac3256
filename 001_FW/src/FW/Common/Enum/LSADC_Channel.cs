namespace AppFrameWork
{
    /// <summary>
    /// This description is used by LS ADC control 
    /// </summary>
    [System.Serializable]
    public enum LSADC_Channel
    {
        PORTA_VBUS_CURRENT = 0,
        PORTA_CC2_CURRENT = 1,
        PORTA_CC1_CURRENT = 2,
        PORTA_VBUS_VOLTAGE = 3,
        PORTA_CC2_VOLTAGE = 4,
        PORTA_CC1_VOLTAGE = 5,
        PORTA_D_PLUS = 6,
        PORTA_D_MINUS = 7,
        PORTA_D_PLUS_CURRENT = 8,
        PortB_VBUS_CURRENT = 9,
        PortB_CC2_CURRENT = 10,
        PortB_CC1_CURRENT = 11,
        // Names used by the callers. The place and order of this block keep ToString() of every channel above
        // (compared by name with C2Gen2_LSADC_Channel); check that before moving or adding a name.
        CH_2_VBUS_CURR = 2,
        ELOAD_OCP2 = 45,
        IBUS = 50,
        CH_12 = 12,
        Vout = 48,
        CH_14_PORTB_VCONN1_CURR = 14,
        /// <summary>
        /// This refers to PortB_VBUS_VOLTAGE declared further down. Its value is 12, the same as
        /// CH_12.
        /// </summary>
        PORT_B_VBUS_VOLTAGE = PortB_VBUS_VOLTAGE,
        CH_26_CCLine_CH = 26,
        CH_13_PORTB_VCONN2_CURR = 13,
        Time = 44,
        DM_Voltage = PORTA_D_MINUS,
        /// <summary>
        /// 9 is also PortB_VBUS_CURRENT, so the two compare equal.
        /// </summary>
        PORT_B_VCONN = 9,//first channel of LSADC1
        VCC2 = 49,
        DP_Current = 6,//first channel of LSADC2
        CH_10_PORTB_CC2_R = 10,
        CH_5_VCONN1_CURR = 5,
        CH_18_VBUS_IRC = 18,
        CH_1_CC2_OR_SBU1_RAW = 1,
        /// <summary>
        /// AllChannels is NONE, which is 26, the same number as CH_26_CCLine_CH.
        /// </summary>
        AllChannels = NONE,
        CH_11_VBUS_CURR = 11,
        CH_4_VCONN2_CURR = 4,
        VBAT = 51,
        Vbus = 47,
        Isweep = 46,
        PortB_VBUS_VOLTAGE = 12,
        PortB_CC2_VOLTAGE = 13,
        PortB_CC1_VOLTAGE = 14,
        PORTA_QC_D_PLUS_CURRENT_FUNC_TEST = 15,
        PortB_RES = 16,
        PortB_TEST = 17,
        PORTA_VBUS_VOLTAGE_CUST = 18,
        P3_CH1 = 19,
        P3_CH2 = 20,
        P3_CH3 = 21,
        P3_CH4 = 22,
        P3_CH5 = 23,
        P3_CH6 = 24,
        P3_CH7 = 25,
        NONE = 26,
        Reserved = 27,//Reserved channel for Current Pair
        HSADC_CCLine = 40,//CCLine1 and CCLine3 are used for Tbt3 Cable and Active cable
        PortBHSADC_CCLine = 41,
        PORTA_EXT_VBUS_SENSE_VOLTAGE = 42,
        PORTB_EXT_VBUS_SENSE_VOLTAGE = 43,
        /// <summary>
        /// Unknown through Unknown3 take 30 to 33. Numbers 28, 29 and 34 to 39 are not used by any
        /// name.
        /// </summary>
        Unknown = 30,//FW ADC Test7. If failed,user will have to rectify BATT measuremnt issue and rerun test
        Unknown1 = 31,//FW ADC Test8
        Unknown2 = 32,//FW ADC Test10
        Unknown3 = 33//DP BATT ADC Test
    }
}
