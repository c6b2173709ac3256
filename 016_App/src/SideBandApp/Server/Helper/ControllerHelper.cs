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
    }
}
