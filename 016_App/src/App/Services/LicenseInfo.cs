/*
 * Records one licensed module: its name, its LicenseType status and the remaining days of a
 * temporary license, all taken from the constructor arguments.
 */
using AppFrameWork;

namespace SideBandApp.Models
{
    public class LicenseInfo
    {
        public string ModuleName;

        public LicenseType ModuleStatus;

        public int RemainingDays_TempLicense;

        public LicenseInfo(string moduleName, LicenseType moduleStatus, int tempLicenseRemainDays)
        {
            ModuleName = moduleName;
            ModuleStatus = moduleStatus;
            RemainingDays_TempLicense = tempLicenseRemainDays;
        }
    }
}
