namespace AppFrameWork
{
    /// <summary>
    /// Plot actions such as zoom, pan, undo or marker updates, with NONE as the last value.
    /// </summary>
    public enum SignalActivity
    {
        ZOOM_IN,
        ZOOM_OUT,
        PAN,
        FIT,
        UNDO,
        MOVE,
        SCREEN_SHOT,
        UpdateMarkerH,
        UpdateMarkerV,
        NONE
    }
}
