/*
 * Icon values match the WinForms MessageBoxIcon numbers; Error, Hand and Stop all equal 16.
 */
namespace AppFrameWork
{
    public enum MessageBoxIcon
    {
        Asterisk = 64,
        Error = 16,
        Exclamation = 48,
        Hand = 16,
        Information = 64,
        None = 0,
        Question = 32,
        Stop = 16,
        Warning = 48
    }
}
