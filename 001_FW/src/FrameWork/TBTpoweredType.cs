/*
 * Three small enums for a TBT device: its role, its power source and its version.
 */
namespace AppFrameWork
{
    public enum TBTDeviceType
    {
        Host = 0,
        Device = 1,
        Other = 2
    }

    public enum TBTPoweredtype
    {
        Self_Powered = 0,
        Bus_Powered = 1,
        Unknown = 2
    }

    public enum TBTVersion
    {
        TBT_3 = 0,
        TBT_4 = 1
    }
}
