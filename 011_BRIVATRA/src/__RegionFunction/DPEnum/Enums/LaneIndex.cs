/*
 * Names lanes L0 to L3 (values 0 to 3), with None as 4.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum LaneIndex
    {
        L0, L1, L2, L3, None
    }
}
