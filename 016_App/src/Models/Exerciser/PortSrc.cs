/*
 * Wraps one PortInformation for the source side, created in the constructor.
 */
namespace SideBandApp.Models.Exerciser
{
    public class PortSrc
    {
        public PortInformation SourcePortHdmi;


        public PortSrc()
        {
            SourcePortHdmi = new PortInformation();
        }
    }
}
