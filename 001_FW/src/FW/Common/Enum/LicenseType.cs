/*
 * License kinds with fixed numbers 0 to 6; each primary member carries its display text in a
 * Description attribute, read through System.ComponentModel.
 */
using System;
using System.ComponentModel;
namespace AppFrameWork
{
    /// <summary>
    /// This Enum has to be same as the Licensing EXE 
    /// </summary>
    public enum LicenseType
    {
        [Description("Demo")]
        DEMO = 0,
        [Description("Evaluation")]
        EVAL = 1,
        [Description("Permanent")]
        PERM = 2,
        [Description("Expired")]
        EXPIRED = 3,
        [Description("Developer Demo")]
        DEMO_DEVELOPER = 4,
        [Description("Developer Permanent")]
        PERM_DEVELOPER = 5,
        [Description("Unlicensed")]
        UNLICENSED = 6,
        /// <summary>
        /// Alias names reuse existing numbers: Regular_License is 2, Eval_License is 1, Not_Valid
        /// is 6.
        /// </summary>
        Regular_License = PERM,
        Eval_License = EVAL,
        Not_Valid = UNLICENSED
    }
}
