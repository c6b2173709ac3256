namespace AppFrameWork
{
    /// <summary>
    /// Describes the input type of the device that is being connected to the VIM
    /// Device type can be a VIF file or Source/Sink from the Category selection
    /// </summary>
    public enum DeviceTypeInput
    {
        /// <summary>
        /// VifFile is 0, so an unset field reads as VifFile rather than Unknown.
        /// </summary>
        VifFile = 0,
        CategorySelection = 1,
        Unknown = 2,
    }
}
