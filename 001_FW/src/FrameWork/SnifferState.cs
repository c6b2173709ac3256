namespace AppFrameWork
{
    public enum SnifferState
    {
        None = 0,
        DPAltMode = 1, // Sniffer mode 
        PDSnifferMode = 2,//USB PD Sniffer mode
        SnifferPD2_0 = 3,
        SnifferPD3_0 = 4,
        ON = 5,
        DPOverTypeC = DPAltMode,
        NewSnifferDP = DPAltMode,
        Cable1 = DPAltMode,
        USBPD = PDSnifferMode,
        Incough = PDSnifferMode,
        Cable2 = PDSnifferMode,
    }
}
