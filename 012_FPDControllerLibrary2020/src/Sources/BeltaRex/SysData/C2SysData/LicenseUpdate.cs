/*
 * Writes license data into FRAM through FramData: a combined license key word and, when temporary
 * licenses are given, a temporary key word plus start and end dates. Update picks one of two
 * nearly identical routines from FWAppObj.FWHost.ApplicationType, and they differ only in key
 * width and FRAM offsets. Each routine ORs its input lists into bit masks, writes the key, then
 * parses the dates and checks them with IsTodayOrLater before writing them. Any parse failure,
 * past date or exception ends with false and a log entry, but writes already sent stay in FRAM.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using BeltaRex.SysData.Data;

namespace BeltaRex.SysData.C2SysData
{
    public class LicenseUpdate
    {
        /// <summary>
        /// Both routines write through this instance, and FramData.Write reads ApplicationType
        /// itself to choose the command byte it sends, independent of the branch taken in Update.
        /// </summary>
        private readonly FramData mFramData;

        public LicenseUpdate()
        {
            mFramData = new FramData();
        }

        /// <summary>
        /// Returns true only when the chosen routine returns true. startDate and endDate default to
        /// empty, which works only when keyValueTempLicense is empty; with temporary licenses an
        /// empty date splits into one part and fails.
        /// </summary>
        public bool Update(List<int> keyValueLicense, List<int> keyValueTempLicense, string startDate = "", string endDate = "")
        {
            bool isSuccess = true;
            try
            {
                // ApplicationType cast from 0 selects the C2 routine, and every other value takes
                // the Gen2 routine.
                if (FWAppObj.FWHost.ApplicationType == (AppType)0) // For C2
                    isSuccess = UpdateLicenseData_C2(keyValueLicense, keyValueTempLicense, startDate, endDate);
                else // For C2-Gen2
                    isSuccess = UpdateLicenseData_C2_Gen2(keyValueLicense, keyValueTempLicense, startDate, endDate);
            }
            catch (Exception ee)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                    "C2SystemData : DecodeBlock()", ee);
                // Both routines catch their own exceptions, so this handler only sees failures
                // outside them, such as while reading ApplicationType.
                return false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Compares a day, month and year with the local current date field by field, year first: a
        /// later year gives true, an equal year defers to the month, and an equal month needs the
        /// day to be today's or later. For example, the current year with a month one higher
        /// returns true whatever the day.
        /// </summary>
        private static bool IsTodayOrLater(int date, int month, int year)
        {
            DateTime today = DateTime.Now;
            if (year != today.Year)
                return year > today.Year;
            if (month != today.Month)
                return month > today.Month;
            return date >= today.Day;
        }

        /// <summary>
        /// C2 layout: the key word goes to offset 72 as two bytes, and the temporary block fills
        /// offsets 924 to 933 in the order key (2 bytes), start day, start month, start year (2
        /// bytes), end day, end month, end year (2 bytes).
        /// </summary>
        private bool UpdateLicenseData_C2(List<int> keyValueLicense, List<int> keyValueTempLicense, string startDate,
            string endDate)
        {
            try
            {
                int keyval = 0;
                int tempkeyval = 0;

                // ORs every license value into one mask; an empty list leaves 0, which is still
                // written.
                foreach (int res in keyValueLicense)
                {
                    keyval = keyval | res;
                }

                if (keyValueTempLicense.Count > 0)
                {
                    // Bit 0x80000 is set whenever temporary licenses are present, alongside the
                    // permanent bits.
                    keyval = 0x80000 | keyval;
                }

                // The key is written before any date is checked, so a later false return does not
                // undo it; FramData.Write sends the value low byte first.
                mFramData.Write(keyval, FramByte.TWO, 72);

                if (keyValueTempLicense.Count > 0)
                {
                    foreach (int res in keyValueTempLicense)
                    {
                        tempkeyval = tempkeyval | res;
                    }

                    // Dates are expected as day/month/year separated by '/'. Exactly three parts
                    // are required, and a non-numeric part throws in Convert.ToInt32, which the
                    // catch turns into false.
                    string[] stringsperatedddate = startDate.Split('/');
                    int date = 0;
                    int month = 0;
                    int year = 0;
                    if (stringsperatedddate.Length == 3)
                    {
                        date = Convert.ToInt32(stringsperatedddate[0]);
                        month = Convert.ToInt32(stringsperatedddate[1]);
                        year = Convert.ToInt32(stringsperatedddate[2]);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"date {date} / month {month} / year {year}", DebLogIdentifierHost.Host_Logger);
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"LicenseUpdate : Update() -- 1 ", DebLogIdentifierHost.Host_Logger);

                        // The log suffixes -- 1 to -- 4 mark where it failed: bad start format,
                        // bad end format, past end date, past start date.
                        return false;
                    }

                    // A start date earlier than today rejects the whole temporary block before any
                    // of it is written.
                    if (IsTodayOrLater(date, month, year))
                    {
                        // The temporary key and start date are written before the end date is
                        // parsed, so a bad or past end date leaves them in FRAM.
                        mFramData.Write(tempkeyval, FramByte.TWO, 924);
                        mFramData.Write(date, FramByte.ONE, 926);
                        mFramData.Write(month, FramByte.ONE, 927);
                        mFramData.Write(year, FramByte.TWO, 928);

                        stringsperatedddate = endDate.Split('/');
                        if (stringsperatedddate.Length == 3)
                        {
                            date = Convert.ToInt32(stringsperatedddate[0]);
                            month = Convert.ToInt32(stringsperatedddate[1]);
                            year = Convert.ToInt32(stringsperatedddate[2]);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                                $"LicenseUpdate : Update() -- 2", DebLogIdentifierHost.Host_Logger);
                            return false;
                        }

                        // The end date is only compared with today, not with the start date.
                        if (IsTodayOrLater(date, month, year))
                        {
                            mFramData.Write(date, FramByte.ONE, 930);
                            mFramData.Write(month, FramByte.ONE, 931);
                            mFramData.Write(year, FramByte.TWO, 932);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                                $"LicenseUpdate : Update() -- 3", DebLogIdentifierHost.Host_Logger);
                            return false;
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"LicenseUpdate : Update() -- 4", DebLogIdentifierHost.Host_Logger);
                        return false;
                    }
                }
            }
            catch (Exception ee)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                    "C2SystemData : DecodeBlock()", ee);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same steps and checks as UpdateLicenseData_C2; only the key width and the offsets
        /// differ.
        /// </summary>
        private bool UpdateLicenseData_C2_Gen2(List<int> keyValueLicense, List<int> keyValueTempLicense,
            string startDate, string endDate)
        {
            try
            {
                int keyval = 0;
                int tempkeyval = 0;

                foreach (int res in keyValueLicense)
                {
                    keyval = keyval | res;
                }

                if (keyValueTempLicense.Count > 0)
                {
                    keyval = 0x80000 | keyval;
                }

                // Here the key is written as four bytes, low byte first, at offset 75.
                mFramData.Write(keyval, FramByte.FOUR, 75);

                if (keyValueTempLicense.Count > 0)
                {
                    foreach (int res in keyValueTempLicense)
                    {
                        tempkeyval = tempkeyval | res;
                    }

                    string[] stringsperatedddate = startDate.Split('/');
                    int date = 0;
                    int month = 0;
                    int year = 0;
                    if (stringsperatedddate.Length == 3)
                    {
                        date = Convert.ToInt32(stringsperatedddate[0]);
                        month = Convert.ToInt32(stringsperatedddate[1]);
                        year = Convert.ToInt32(stringsperatedddate[2]);
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"date {date} / month {month} / year {year}", DebLogIdentifierHost.Host_Logger);
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"LicenseUpdate : Update() -- 1 ", DebLogIdentifierHost.Host_Logger);

                        return false;
                    }

                    if (IsTodayOrLater(date, month, year))
                    {
                        // The Gen2 temporary block uses the same field order at offsets 2435 to
                        // 2444: key at 2435, start date at 2437 to 2440, end date at 2441 to 2444.
                        mFramData.Write(tempkeyval, FramByte.TWO, 2435);
                        mFramData.Write(date, FramByte.ONE, 2437);
                        mFramData.Write(month, FramByte.ONE,2438);
                        mFramData.Write(year, FramByte.TWO, 2439);

                        stringsperatedddate = endDate.Split('/');
                        if (stringsperatedddate.Length == 3)
                        {
                            date = Convert.ToInt32(stringsperatedddate[0]);
                            month = Convert.ToInt32(stringsperatedddate[1]);
                            year = Convert.ToInt32(stringsperatedddate[2]);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                                $"LicenseUpdate : Update() -- 2", DebLogIdentifierHost.Host_Logger);
                            return false;
                        }

                        if (IsTodayOrLater(date, month, year))
                        {
                            mFramData.Write(date, FramByte.ONE, 2441);
                            mFramData.Write(month, FramByte.ONE, 2442);
                            mFramData.Write(year, FramByte.TWO, 2443);
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                                $"LicenseUpdate : Update() -- 3", DebLogIdentifierHost.Host_Logger);
                            return false;
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                            $"LicenseUpdate : Update() -- 4", DebLogIdentifierHost.Host_Logger);
                        return false;
                    }
                }
            }
            catch (Exception ee)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT,
                    "C2SystemData : DecodeBlock()", ee);
                return false;
            }

            return true;
        }
    }
}
