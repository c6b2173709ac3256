namespace AppFrameWork
{
    public enum ProtocolName
    {
        None = 0,
        HDMI
        ,
        PD
        ,
        DPAltModeTypeC
        ,
        DPLegacy
        ,
        USB4,
        MIPI,
        TypeC,
        TBT,
        MHL,
        DDC,
        SPD,
        SBTx,
        G3_Sniffer,
        Programmable_load,
        E_LSUSB3HOST,
        E_LSHDTX = HDMI,
        E_LSUSB4HOST = PD,
        E_LSUSB4HOSTBRIDGE = DPAltModeTypeC,
        C2PD = PD,
        UsbPD = PD,
        PD_PDO = PD,
        DP = DPAltModeTypeC,
        DisplayPort = DPAltModeTypeC,
        DISPLAYPORT = DPAltModeTypeC,
        TypeC_DP = DPAltModeTypeC,
        DP_AltMode = DPAltModeTypeC,
        DP_Alt_Mode = DPAltModeTypeC,
        DP_alt_mode = DPAltModeTypeC,
        DP_Legacy = DPLegacy,
        DP_Legacy_Mode = DPLegacy,
        DP_leg_mode = DPLegacy,
        Legacy_DP = DPLegacy,
        LEGACY_DP = DPLegacy,
        Legacy = DPLegacy
    }
}
