namespace AppFrameWork
{
    /// <summary>
    /// This extracts the IP Address configuration including DHCP and power on default setting
    /// </summary>
    public enum IPConfigType
    {
        Default,
        Static,
        Not_Set
    }
}
