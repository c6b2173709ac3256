/*
 * Wraps one PortInformation for the sink side, created in the constructor.
 */
namespace SideBandApp.Models.Exerciser
{
    public class PortSink
    {
        public PortInformation SinkPortHdmi;

        public PortSink()
        {
            SinkPortHdmi = new PortInformation();
        }
    }
}
