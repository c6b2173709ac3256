namespace BeltaRex.SysRead
{
    /// <summary>
    /// FRAM layout sheets of the C2 revision updates (rows "ID,start address,byte count,value,description,decoding"
    /// joined with '|', as UpdateFRAM_Rev.UpdateSystemSerialNumber builds one). The rows of revisions 2-9 are in
    /// no copy of the repo: each sheet here is empty, so an update writes nothing for it.
    /// </summary>
    public class FramSheet
    {
        public string GetUpdateC2Rev2() => string.Empty;
        public string GetUpdateC2Rev3() => string.Empty;
        public string GetUpdateC2Rev4() => string.Empty;
        public string GetUpdateC2Rev5() => string.Empty;
        public string GetUpdateC2Rev6and7() => string.Empty;
        public string GetUpdateC2Rev8() => string.Empty;
        public string GetUpdateC2Rev9() => string.Empty;

        /// <summary>End of the FRAM image: with the block delimiter at 1418 it ends ";;;;" at 1421 (image length 1422).</summary>
        public string GetENDOfFram() => "DILIMTER,1419,1,;,,1|DILIMTER,1420,1,;,,1|DILIMTER,1421,1,;,,1";
    }
}

namespace BeltaRex
{
    public static class PD_Helper
    {
        /// <summary>The board's system data as loaded from FRAM (C2SystemData.LoadSysDataFromFRAM).</summary>
        public static SysData.C2SystemData BoardCaliData { get; set; } = new SysData.C2SystemData();

        /// <summary>The manual steps shown when the firmware copy to the controller's SD card fails (016 FirmwareUpdateManager).</summary>
        public static string ManualFWUpdateDesc = "\nCopy BOOT.BIN, image.ub, start.sh and the folders of the application's Firmware_Files folder to the SD card of the controller, then power cycle the controller.";
    }
}
