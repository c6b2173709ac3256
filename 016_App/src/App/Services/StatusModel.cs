/*
 * Pairs the host application state with the Ethernet connection state, both taken from the
 * constructor arguments.
 */
using AppFrameWork;

namespace SideBandApp.Models
{
    public class StatusModel
    {
        public HostState AppState;

        public EthernetConnectionState ConnectionState;

        public StatusModel(HostState appState, EthernetConnectionState connectionState)
        {
            AppState = appState;
            ConnectionState = connectionState;
        }
    }
}
