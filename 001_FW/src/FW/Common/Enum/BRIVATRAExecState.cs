/*
 * Two execution states, ONLINE (0) and OFFLINE (1).
 */
namespace AppFrameWork
{
    public enum BRIVATRAExecState
    {
        ONLINE,
        OFFLINE
    }
}
