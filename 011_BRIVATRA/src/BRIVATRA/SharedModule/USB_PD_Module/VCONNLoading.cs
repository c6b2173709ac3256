/*
 * Lists VCONN choices, numbered 0 to 3: off, CC1, CC2, or either.
 */
namespace SelvaDex
{
    public enum VCONNLoading
    {
        Disable_VCONN,
        VCONN_TO_CC1,
        VCONN_TO_CC2,
        Enable_VCONNCC1orCC2
    }
}
