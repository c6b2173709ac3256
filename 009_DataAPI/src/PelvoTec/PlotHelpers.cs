/*
 * Holds static display flags shared across the application, and a table that maps trace file
 * version numbers to the software versions that can read them.
 */
using System;
using System.Collections.Generic;

namespace PelvoTec
{
    public static class PlotHelper
    {
        public static bool IsLiveUpdate = false;
        public static bool IsMsgsCollapseAll = true;
        public static bool IsWfmDisplayUpdate = true;

        public static uint BRIVATRATraceFileVersion = 2;
        public static Dictionary<uint, String> SWTraceFileVersionCompatibility = new Dictionary<uint, string>();
        /// <summary>
        /// The Count check fills the table only once, so repeated calls do not hit the
        /// duplicate-key exception thrown by Dictionary.Add.
        /// </summary>
        public static void UpdateTraceFileCompatibility()
        {
            if (SWTraceFileVersionCompatibility.Count == 0)
            {
                SWTraceFileVersionCompatibility.Add(0, "1.6.2.0 or previous versions");
                SWTraceFileVersionCompatibility.Add(1, "1.6.2.9 or between 1.6.3.19");
                SWTraceFileVersionCompatibility.Add(2, "1.6.3.13");
            }

        }
    }
}
