/*
 * Marks which long-running screen action a spinner belongs to; values start at 1, so 0 has no
 * name.
 */
namespace AppFrameWork
{
    public enum SpinnerDescriptionMapping
    {
        ConnectionSetup_Connect = 1,
        ConnectionSetup_ScanNetwork = 2,
        ProductCapability_Getcaps = 3,
        Options_FivePort_Check = 4,
        Options_CC_Apply = 5,
        Options_CC_Send = 6,
        ConnectionSetup_UpdateFirmware = 7,
        Options_IR_DROP_Calibrate = 8,
        ConnectionSetup_UpdateEloadFirmware = 9
    }
}
