/*
 * Default button values 0, 256 and 512, matching the WinForms MessageBoxDefaultButton numbers.
 */
namespace AppFrameWork
{
    public enum MessageBoxDefaultButton
    {
        Button1 = 0,
        Button2 = 256,
        Button3 = 512
    }
}
