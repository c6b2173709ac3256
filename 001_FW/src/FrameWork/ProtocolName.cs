namespace AppFrameWork
{
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    public enum ProtocolName
    {
        None = 0,
        HDMI
        ,
        PD
        ,
        E_LSHDTX = HDMI,
        DP_AltMode = DPAltModeTypeC,
        DP_Alt_Mode = DPAltModeTypeC,
        DisplayPort = DPAltModeTypeC,
        DISPLAYPORT = DPAltModeTypeC,
        E_LSUSB4HOST = PD,
        /// <summary>
        /// Takes the alias above plus one: E_LSUSB4HOST is PD (2), so this is 3. Aliasing that line
        /// to this or a later member makes the values circular and fails to compile.
        /// </summary>
        DPAltModeTypeC
        ,
        DPLegacy
        ,
        USB4,
        MIPI,
        TypeC,
        TBT,
        MHL,
        SPD,
        SBTx,
        G3_Sniffer,
        Programmable_load,
        E_LSUSB3HOST,
        C2PD = PD,
        UsbPD = PD,
        PD_PDO = PD,
        DP_Legacy = DPLegacy,
        DP_Legacy_Mode = DPLegacy,
        DP_leg_mode = DPLegacy,
        Legacy_DP = DPLegacy,
        LEGACY_DP = DPLegacy,
        Legacy = DPLegacy,
        DP = DPAltModeTypeC,
        DDC = DPAltModeTypeC,
        E_LSUSB4HOSTBRIDGE = DPAltModeTypeC,
        TypeC_DP = DPAltModeTypeC,
        DP_alt_mode = DPAltModeTypeC,
    }
}
