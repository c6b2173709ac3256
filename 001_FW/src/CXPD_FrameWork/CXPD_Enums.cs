/*
 * Names three RD states plus ERROR, which is 0 and so the default value.
 */
namespace AppFrameWork
{
    public enum RD
    {
        ERROR = 0,
        RDN = 1,
        RDP = 2,
        NEUTRAL = 3,
    }
}
