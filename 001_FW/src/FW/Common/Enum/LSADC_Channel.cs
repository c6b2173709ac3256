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
        Unknown = 30,//FW ADC Test7. If failed,user will have to rectify BATT measuremnt issue and rerun test
        Unknown1 = 31,//FW ADC Test8
        Unknown2 = 32,//FW ADC Test10
        Unknown3 = 33//DP BATT ADC Test
    }
}
