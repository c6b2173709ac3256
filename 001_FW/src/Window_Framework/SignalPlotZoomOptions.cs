namespace AppFrameWork
{
    /// <summary>
    /// Members take 0, 1, 2 in the order of the labels listed inside.
    /// </summary>
    public enum SignalPlotZoomOptions
    {
        /*
 * CP Order
 *     "Time (ms/div)",
    "Amplitude (V/div)",
    "Pan (V)" };
 * */
        Horizontal,
        Vert_Scale,
        Vert_Pan
    }
}
