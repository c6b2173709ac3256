/*
 * Vconn voltage choices; the values do not follow voltage size, since _5_75V is 0 and _2_75V is 1.
 */
namespace AppFrameWork
{
    public enum VconnVoltage
    {
        _5_75V = 0,
        _2_75V = 1,
        _4_25V = 2,
        _4_75V = 3,
        NOT_SET = 4
    }
}
