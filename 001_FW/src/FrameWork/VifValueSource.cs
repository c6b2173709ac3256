/*
 * Says whether a value came from the Vif file or was returned by the device.
 */
namespace AppFrameWork
{
    public enum VifValueSource
    {
        VifFileInput = 0,
        DeviceReturnedInput = 1
    }
}
