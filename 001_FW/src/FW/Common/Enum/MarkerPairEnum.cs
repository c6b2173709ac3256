/*
 * Marker arrangement: SINGLE is 0, PAIR is 1.
 */
namespace AppFrameWork
{
    public enum MarkerPair
    {
        SINGLE,
        PAIR
    }
}
