/*
 * Dialog response buttons; None is 0, so an unset response reads as None.
 */
namespace AppFrameWork
{
    public enum ResponseButton
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }
}
