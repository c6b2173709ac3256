/*
 * Marker orientation: HORIZONTAL is 0, VERTICAL is 1.
 */
namespace AppFrameWork
{
    public enum MarkerType
    {
        HORIZONTAL,
        VERTICAL
    }
}
