/*
 * Orders sequence steps, counting up from 0.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum VDMSeqSt
    {
        ID,
        SVID,
        Mode,
        Enter,
        DPStatus,
        /// <summary>
        /// DPCfg and Attention share DPStatus's value 4, so they compare equal and Exit follows at
        /// 5.
        /// </summary>
        DPCfg = DPStatus,
        Attention = DPStatus,
        Exit,
        None,
    }
}
