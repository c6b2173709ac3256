/*
 * Four response outcomes, valued 0 to 3 in declaration order.
 */
namespace BeltaRex
{
    public enum MsgResponseFound
    {
        Reject,
        Accept,
        NotFound,
        MsgFound
    }
}
