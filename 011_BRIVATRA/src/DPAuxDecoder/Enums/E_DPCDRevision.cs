/*
 * DPCD revisions 1.0 to 1.4 take values 0 to 4, then Reserved.
 */
namespace DPAuxDecoder.Enums
{
    public enum DPCDRevision
    {
        DPCD_r1_0,
        DPCD_r1_1,
        DPCD_r1_2,
        DPCD_r1_3,
        DPCD_r1_4,
        Reserved,
    }
}
