/*
 * Ethernet link state: CONNECTED is 0, DISCONNECTED is 1.
 */
namespace AppFrameWork
{
    public enum EthernetConnectionState
    {
        CONNECTED,
        DISCONNECTED
    }
}
