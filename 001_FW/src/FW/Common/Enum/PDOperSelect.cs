/*
 * Sink is 0 and Source is 1; the remaining names alias these two values.
 */
namespace AppFrameWork
{
    public enum PDOperSelect
    {
        Sink,
        Source,
        PDSink = Sink,
        PDSource = Source,
        PD_DP_SOURCE = Source
    }
}
