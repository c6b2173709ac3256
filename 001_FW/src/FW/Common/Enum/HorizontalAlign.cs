/*
 * Alignment choices listed out of numeric order; Left is 0 and so the default.
 */
namespace AppFrameWork
{
    public enum HorizontalAlign
    {
        Center = 1,
        Left = 0,
        Right = 2,
        Stretch = 3
    }
}
