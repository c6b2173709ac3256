/*
 * Dialog outcomes numbered as in System.Windows.Forms.DialogResult, so integer casts keep their
 * meaning.
 */
namespace AppFrameWork
{
    public enum DialogResult
    {
        Abort = 3,
        Cancel = 2,
        Ignore = 5,
        No = 7,
        None = 0,
        OK = 1,
        Retry = 4,
        Yes = 6,
    }
}
