/*
 * Each option is a single bit, with values matching WinForms MessageBoxOptions.
 */
namespace AppFrameWork
{
    public enum MessageBoxOptions
    {
        DefaultDesktopOnly = 131072,
        None = 0,
        RightAlign = 524288,
        RtlReading = 1048576,
        ServiceNotification = 2097152
    }
}
