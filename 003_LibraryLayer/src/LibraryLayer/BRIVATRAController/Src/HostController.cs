/// <summary>
/// Declares a delegate type taking a bool and returning int, next to an empty HostController class.
/// </summary>
delegate int notifyUIDecodedVal(bool val);

namespace Brivatra.AppController
{
    class HostController
    {
        public HostController()
        {
        }
    }
}
