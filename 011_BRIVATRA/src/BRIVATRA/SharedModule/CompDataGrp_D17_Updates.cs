/*
 * Tracks which hardware license modules are enabled and the date window of an evaluation license.
 * C2LicenseMod pairs a module with its license type. C2LicenseInfo keeps one such entry per module
 * in a dictionary, fills it with Not_Valid entries on construction, and changes it through
 * UpdateLicenseMod and the date setters. GetLicenseStatus treats Regular_License and Eval_License
 * as enabled. UpdateDemoLicense downgrades evaluation entries by comparing against LicStopDate, so
 * the stop date must be set before that call.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    /// <summary>
    /// These classes are created as part of IR4.7.0.
    /// </summary>
    /// 
    public class C2LicenseMod
    {
        public C2_hardwareLicense moduleType = C2_hardwareLicense.Unknown;
        public LicenseType licType = LicenseType.Not_Valid;
        public C2LicenseMod(C2_hardwareLicense mod, LicenseType type)
        {
            moduleType = mod;
            licType = type;
        }

    }
    public class C2LicenseInfo
    {
        
        /// <summary>
        /// Keyed by module. Each value is the same mutable entry that GetLicenseMod hands out, so
        /// changing a returned entry changes the stored state.
        /// </summary>
        public Dictionary<C2_hardwareLicense, C2LicenseMod> LicenseList = new Dictionary<C2_hardwareLicense, C2LicenseMod>();
        /// <summary>
        /// Both dates stay at DateTime.MinValue until a setter receives a nonzero year.
        /// </summary>
        public DateTime LicStartDate = new DateTime();
        public DateTime LicStopDate = new DateTime();
        public C2LicenseInfo() 
        {
            InitLicense();

        }
        public void InitLicense()
        {
            // Every enum value except Unknown and Reserved gets a Not_Valid entry. AddLicenseMod
            // uses Dictionary.Add, so running this again on a filled list throws on the first
            // duplicate key.
            foreach (int _val in Enum.GetValues(typeof(C2_hardwareLicense)))
            {
                C2_hardwareLicense lic = (C2_hardwareLicense)_val;
                if (lic == C2_hardwareLicense.Unknown)
                    continue;
                if (lic == C2_hardwareLicense.Reserved)
                    continue;
                AddLicenseMod(lic, new C2LicenseMod(lic, LicenseType.Not_Valid));
            }
        }
        public void AddLicenseMod(C2_hardwareLicense licType, C2LicenseMod licMod)
        {
            
            LicenseList.Add(licType, licMod);
        }
        public C2LicenseMod GetLicenseMod(C2_hardwareLicense licMod)
        {
            // A missing module gets a fresh Unknown/Not_Valid placeholder that is not stored, so
            // callers never receive null.
            C2LicenseMod retlicmod = new C2LicenseMod(C2_hardwareLicense.Unknown, LicenseType.Not_Valid);
            if (LicenseList.ContainsKey(licMod))
                retlicmod = LicenseList[licMod];
           
                return retlicmod;
        }
        public bool GetLicenseStatus(C2_hardwareLicense licMod)
        {
            bool status = false;
            if (LicenseList.ContainsKey(licMod))
            {
                if (LicenseList[licMod].licType == LicenseType.Regular_License)
                    status = true;
                if (LicenseList[licMod].licType == LicenseType.Eval_License)
                    status = true;
            }
            return status;
        }
        public void UpdateLicenseMod(C2_hardwareLicense licMod, LicenseType type)
        {
            try
            {
                // Modules not already in the list are ignored rather than added.
                if (LicenseList.ContainsKey(licMod))
                    LicenseList[licMod].licType = type;
                    
            }
            catch (Exception)
            {

            }
        }
        public void UpdateStartDate(int Date, int Month, int Year)
        {
            try
            {
                // A zero year leaves the date unchanged. An impossible day or month, such as Month
                // 13, makes the DateTime constructor throw; the exception is swallowed and the
                // previous date is kept.
                if (Year != 0)
                {
                    LicStartDate = new DateTime(Year, Month, Date);
                }
            }
            catch (Exception)
            {

            }
        }
        public void UpdateStopDate( int Date, int Month, int Year)
        {
            try
            {
                if(Year != 0)
                { LicStopDate = new DateTime(Year, Month, Date); }
            }
            catch (Exception)
            {

            }
        }
        public void ResetLicense()
        {
            foreach (KeyValuePair<C2_hardwareLicense, C2LicenseMod> lic in LicenseList)
            {
                lic.Value.licType = LicenseType.Not_Valid;
            }
        }
        public void UpdateDemoLicense()
        {
           
            foreach (KeyValuePair<C2_hardwareLicense, C2LicenseMod> lic in LicenseList)
            {
                // Only evaluation entries are touched. Each stays Eval_License while now is
                // strictly before LicStopDate and becomes Not_Valid otherwise, which includes an
                // unset stop date of DateTime.MinValue.
                if (lic.Value.licType == LicenseType.Eval_License)
                {
                    lic.Value.licType = LicenseType.Not_Valid;
                    DateTime present = DateTime.Now;
                    int iRes = DateTime.Compare(present, LicStopDate);
                    if (iRes < 0)
                        lic.Value.licType = LicenseType.Eval_License;
                    else
                        lic.Value.licType = LicenseType.Not_Valid;
                }
            }
        }
    }
}
