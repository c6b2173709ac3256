/*
 * Lists link phases and outcome states with values counting up from 0, so None is 9.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum PhaseIndex
    {
        LTDis_Phase,
        RecvCapsRead,
        CR_Phase,
        EQ_SL_Phase,
        Post_LT,
        General,
        DownSpread,
        DontCare,
        NoResponse,
        None,
    }
}
