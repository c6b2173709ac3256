/*
 * Option panel choices: FivePort 0, IR_Drop_Calibration 1, ConfigController 2.
 */
namespace AppFrameWork
{
    public enum OptionsPanel
    {
        FivePort,
        IR_Drop_Calibration,
        ConfigController
    }
}
