/*
 * Two application states, REMOTE (0) and LOCAL (1).
 */
namespace AppFrameWork
{
    public enum BRIVATRAAppState
    {
        REMOTE,
        LOCAL
    }
}
