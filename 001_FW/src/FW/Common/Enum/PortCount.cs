namespace AppFrameWork
{
    /// <summary>
    /// This is the port count for the VIM device connected in the framework
    /// </summary>
    public enum PortCount
    {
        /// <summary>
        /// The number is not the port count: Two_Port is 1.
        /// </summary>
        Single_Port = 0,
        Two_Port = 1,
        Unknown = 2,
    }
}
