namespace AppFrameWork
{
    /// <summary>
    /// Describes the type of DUT defined by the user
    /// </summary>
    public enum HSADCDUTType
    {
        /// <summary>
        /// Values follow position from Cons (0) to None (7). An unset field reads as Cons.
        /// </summary>
        Cons,
        Prov,
        DRP,
        PC,
        CP,
        Cable,
        VPD,
        None,
    }
}
