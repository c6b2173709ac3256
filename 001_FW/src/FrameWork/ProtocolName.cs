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
    }
}
