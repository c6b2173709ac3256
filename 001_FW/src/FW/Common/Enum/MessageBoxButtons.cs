namespace AppFrameWork
{
    /// <summary>
    /// Defines the Message Box Buttons
    /// </summary>
    public enum MessageBoxButtons
    {
        /// <summary>
        /// The numbers match System.Windows.Forms.MessageBoxButtons and sit in the low bits, so
        /// they OR with an icon and a default button. For example, YesNo (4) | Question (32) |
        /// Button2 (256) = 292.
        /// </summary>
        AbortRetryIgnore = 2,
        OK = 0,
        OKCancel = 1,
        RetryCancel = 5,
        YesNo = 4,
        YesNoCancel = 3
    }
}
