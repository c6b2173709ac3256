/*
 * Kinds of UI message; unnumbered, so the values follow declaration order from 0.
 */
namespace AppFrameWork
{
    public enum UiMessageType
    {
        C2ConnectivityChange,
        C2TestCaseResultCreated,
        C2StatusLog,
        C2TestRunSummaryLog,
        C2ToastNotification
    }
}
