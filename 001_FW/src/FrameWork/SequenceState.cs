/*
 * Run modes for a sequence: a single pass, continuous repeats, or stopped.
 */
namespace AppFrameWork
{
    public enum SequenceState
    {
        SINGLE = 0,
        CONTINUOUS = 1,
        STOP = 2
    }
}
