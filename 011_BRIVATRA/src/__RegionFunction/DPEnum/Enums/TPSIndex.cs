/*
 * TPS1 through TPS4 take values 0 to 3, and None is 4.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum TPSIndex
    {
        TPS1,
        TPS2,
        TPS3,
        TPS4,
        None
    }
}
