namespace AppFrameWork
{
    /// <summary>
    /// Holds the application host shared by every layer.
    /// </summary>
    public static class FWAppObj
    {
        public static Host FWHost;
    }
}

namespace AppFrameWork.AppObjects
{
    /// <summary>
    /// The same shared host, as reached through AppFrameWork.AppObjects.
    /// </summary>
    public static class FWAppObj
    {
        public static Host FWHost
        {
            get { return AppFrameWork.FWAppObj.FWHost; }
            set { AppFrameWork.FWAppObj.FWHost = value; }
        }
    }
}
