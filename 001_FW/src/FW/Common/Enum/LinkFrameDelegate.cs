namespace AppFrameWork
{
    public delegate void DelegateLinkFrame(int streamIndex, int frameIndex);

    /// <summary>
    /// Describes the linksignal method
    /// </summary>
    /// <param name="startIndex">sample index of the starting point of the signal</param>
    /// <param name="endIndex">sample index of the ending point of the signal</param>
    /// <param name="BusOffset"> bus diagram offset in the signal</param>
    /// <param name="signalEvent">will the signal</param>
    public delegate void DelegateLinkSignal(double startIndex, double endIndex, int BusOffset, SignalActivity signalEvent = SignalActivity.NONE);

    public delegate void DelegateOnRunButtonClick();

    /// <summary>
    /// Used to reset a Read API function FW API mode
    /// </summary>
    public delegate void DelegateResetFWReadAPI();

    public delegate void DelegateStatusLogger(bool IsInvokeRequired, string status);
    public delegate void DelegateStatusMessage(bool IsInvokeRequired);
    public delegate void DelegateThumbNailViewer(bool IsInvokeRequired, string location, TestResult testResult, string testInformation, string thumbNailDescription);
    /// <summary>
    /// When several handlers are attached, invoking this delegate returns only the last handler's
    /// result.
    /// </summary>
    public delegate bool DelegateAbortDataReadThread(bool IsInvokeRer, bool updateTstResult);
    public delegate void DelegateForceStopEvents(bool IsInvokeRer);
    public delegate void DelegateResultLogger(string strResultInfo);
    public delegate void DelegateUpdateFrmFromImage(int iMsgIndex);

    /// <summary>
    /// iEventIndex takes a HostEvents value, whose last member COUNT only marks the end of the
    /// list.
    /// </summary>
    public delegate void DelegateHostEvents(HostEvents iEventIndex, bool enable);
}
