namespace AppFrameWork
{
    public enum SnifferState
    {
        None = 0,
        DPAltMode = 1, // Sniffer mode 
        PDSnifferMode = 2,//USB PD Sniffer mode
    }
}
