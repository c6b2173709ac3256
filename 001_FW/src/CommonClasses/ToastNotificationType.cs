/*
 * Four toast severities numbered 0 to 3 by order, so Success is the default.
 */
namespace AppFrameWork
{
    public enum ToastNotificationType
    {
        Success,
        Error,
        Warning,
        Information
    }
}
