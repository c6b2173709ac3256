namespace AppFrameWork
{
    /// <summary>
    /// Callback type for status updates; a handler receives a single StatusObject on each call.
    /// </summary>
    public delegate void UpdateStatus(StatusObject statusObj);
}
