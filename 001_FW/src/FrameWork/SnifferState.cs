/*
 * Sniffer modes with explicit values, None being 0.
 */
namespace AppFrameWork
{
    public enum SnifferState
    {
        None = 0,
        DPAltMode = 1, // Sniffer mode 
        PDSnifferMode = 2,//USB PD Sniffer mode
        SnifferPD3_0 = 4,
        ON = 5,
        /// <summary>
        /// Every name from here on reuses value 1 or 2, so a switch cannot list an alias beside its
        /// base member.
        /// </summary>
        SnifferPD2_0 = PDSnifferMode,
        DPOverTypeC = DPAltMode,
        NewSnifferDP = DPAltMode,
        Cable1 = DPAltMode,
        USBPD = PDSnifferMode,
        Incough = PDSnifferMode,
        Cable2 = PDSnifferMode,
    }
}
