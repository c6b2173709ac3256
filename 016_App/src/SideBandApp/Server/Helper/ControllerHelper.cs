/*
 * Holds the process-wide host and its property bag for the controllers, and keeps the recent
 * tester addresses in order. The first read of GetControllerHelper creates the single instance,
 * whose constructor builds a new Host and publishes its PropertyBag in the static field;
 * controllers copy that field when built, so this must happen before any of them is created.
 */
using AppFrameWork;

namespace SideBandApp.Controller
{
    public class ControllerHelper
    {
        public static PropertyBag PropertyBag;
        private static ControllerHelper _mModuleHelper;

        private ControllerHelper()

        {
            FWAppObj.FWHost = new Host("");
            PropertyBag = FWAppObj.FWHost.PropertyBag;
        }

        public static ControllerHelper GetControllerHelper
        {
            get
            {
                if (_mModuleHelper == null)
                {
                    _mModuleHelper = new ControllerHelper();
                }
                return _mModuleHelper;
            }
        }

        /// <summary>A tester address that connected: the address in use, and first in the recent addresses of these settings.</summary>
        public static void RememberTesterAddress(PropertyBag propertyBag, string ipAddress)
        {
            // Copies the stored list, or starts an empty one, so the bag's list is unchanged until
            // UpdateProperty; with stored [A, B] and address B, Remove then Insert gives [B, A],
            // and a new address C gives [C, A, B].
            List<string> recentIPs = new List<string>(propertyBag.GetPropertyValue(PropertyItem.RecentIPs) ?? new List<string>());
            recentIPs.Remove(ipAddress);
            recentIPs.Insert(0, ipAddress);
            propertyBag.UpdateProperty(PropertyItem.IPAddress, ipAddress);
            propertyBag.UpdateProperty(PropertyItem.RecentIPs, recentIPs);
        }
    }
}
