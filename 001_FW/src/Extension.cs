/*
 * Extension methods that convert two channel enums to and from strings and ints, memoizing each
 * result in static concurrent dictionaries. The file also has rounding and truncation helpers for
 * doubles, a case-insensitive string-to-enum parser, a hex dump of a byte list and a truncating
 * double-to-string formatter. Most methods catch exceptions, log them through
 * FWAppObj.FWHost.WriteToDebugLogger and return a fallback value instead of throwing. The caches
 * are shared by all callers and threads, and entries are never removed. A small class holding a
 * start and end pair of doubles closes the file.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Collections.Concurrent;

namespace AppFrameWork
{
    public static class Extension
    {
        /// <summary>
        /// Each cache grows by one entry per distinct key. String keys are stored exactly as given
        /// while parsing ignores case, so "abc" and "ABC" become separate entries that map to the
        /// same member.
        /// </summary>
        private static readonly ConcurrentDictionary<LSADC_Channel, string> _gen1ChannelEnumToStringCache = new ConcurrentDictionary<LSADC_Channel, string>();
        private static readonly ConcurrentDictionary<string, LSADC_Channel> _strToGen1ChannelEnumCache = new ConcurrentDictionary<string, LSADC_Channel>();
        private static readonly ConcurrentDictionary<C2Gen2_LSADC_Channel, string> _gen2ChannelEnumToStringCache = new ConcurrentDictionary<C2Gen2_LSADC_Channel, string>();
        private static readonly ConcurrentDictionary<string, C2Gen2_LSADC_Channel> _strToGen2ChannelEnumCache = new ConcurrentDictionary<string, C2Gen2_LSADC_Channel>();
        private static readonly ConcurrentDictionary<C2Gen2_LSADC_Channel, int> _gen2ChannelEnumToIntCache = new ConcurrentDictionary<C2Gen2_LSADC_Channel, int>();
        private static readonly ConcurrentDictionary<int, C2Gen2_LSADC_Channel> _intToGen2ChannelEnumCache = new ConcurrentDictionary<int, C2Gen2_LSADC_Channel>();
        private static readonly ConcurrentDictionary<LSADC_Channel, int> _gen1ChannelEnumToIntCache = new ConcurrentDictionary<LSADC_Channel, int>();
        private static readonly ConcurrentDictionary<int, LSADC_Channel> _intToGen1ChannelEnumCache = new ConcurrentDictionary<int, LSADC_Channel>();

        public static string EnumToStringCached(this LSADC_Channel val)
        {
            string returnValue = string.Empty;
            try
            {
                // The factory runs only on a cache miss. Two concurrent first calls may both run
                // it, but only one value is kept. If anything throws, the error is logged and an
                // empty string is returned.
                returnValue = _gen1ChannelEnumToStringCache.GetOrAdd(val, en => en.ToString());
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static LSADC_Channel StringToGen1ChannelEnumCached(this string val)
        {
            LSADC_Channel returnValue = LSADC_Channel.NONE;
            try
            {
                // The parsed value is passed as a value, not as a factory, so Enum.Parse runs on
                // every call before the lookup. A null or unknown string throws there, is logged
                // at Info level, and NONE is returned.
                returnValue = _strToGen1ChannelEnumCache.GetOrAdd(
                    val,
                    (LSADC_Channel)Enum.Parse(typeof(LSADC_Channel), val, true)
                    );
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static string EnumToStringCached(this C2Gen2_LSADC_Channel val)
        {
            string returnValue = string.Empty;
            try
            {
                returnValue = _gen2ChannelEnumToStringCache.GetOrAdd(val, en => en.ToString());
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static C2Gen2_LSADC_Channel StringToGen2ChannelEnumCached(this string val)
        {
            // FREE_CHANNEL_1 is the fallback returned when parsing fails, not NONE as in the
            // first-generation version.
            C2Gen2_LSADC_Channel returnValue = C2Gen2_LSADC_Channel.FREE_CHANNEL_1;
            try
            {
                // As with the first-generation parser, Enum.Parse runs before the lookup on every
                // call, hit or miss.
                returnValue = _strToGen2ChannelEnumCache.GetOrAdd(
                    val, 
                    (C2Gen2_LSADC_Channel)Enum.Parse(typeof(C2Gen2_LSADC_Channel), val, true)
                    );
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static int EnumToIntCached(this C2Gen2_LSADC_Channel val)
        {
            int returnValue = -1;
            try
            {
                // The cast is evaluated on each call and the cached entry always equals it. The -1
                // fallback is reached only if the dictionary itself throws.
                returnValue = _gen2ChannelEnumToIntCache.GetOrAdd(val, (int)val);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static C2Gen2_LSADC_Channel IntToGen2ChannelEnumCached(this int val)
        {
            C2Gen2_LSADC_Channel returnValue = C2Gen2_LSADC_Channel.FREE_CHANNEL_1;
            try
            {
                // Casting an int to an enum does not check that the value names a member. Any int
                // is cached and returned unchanged as a C2Gen2_LSADC_Channel, so callers must
                // validate the range themselves.
                returnValue = _intToGen2ChannelEnumCache.GetOrAdd(val, (C2Gen2_LSADC_Channel)val);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static int EnumToIntCached(this LSADC_Channel val)
        {
            int returnValue = -1;
            try
            {
                returnValue = _gen1ChannelEnumToIntCache.GetOrAdd(val, (int)val);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }
        public static LSADC_Channel IntToGen1ChannelEnumCached(this int val)
        {
            LSADC_Channel returnValue = LSADC_Channel.NONE;
            try
            {
                // Undefined ints pass through unchecked here too, so NONE is returned only when
                // the lookup throws.
                returnValue = _intToGen1ChannelEnumCache.GetOrAdd(val, (LSADC_Channel)val);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }

        /// <summary>
        /// Convert the folder path.
        /// </summary>
        /// <param name="param">value to be converted</param>
        /// <returns>converted value</returns>
        public static string ToFolderPath(this string param)
        {
            // Only '/', space and ':' become '_', and every other character is kept. For example,
            // "a/b c:d" gives "a_b_c_d". There is no try block, so a null string throws to the
            // caller.
            return param.Replace('/', '_').Replace(' ', '_').Replace(':', '_');
        }
        
        /// <summary>
        /// Rounding off with 3 digits. 
        /// </summary>
        /// <param name="value">Rounding off value</param>     
        /// <returns>Rounded off value.</returns>
        public static double RoundOff3digits(this double value)
        {
            double returnVal = -1;
            try
            {
                // This truncates toward zero rather than rounding: 1.23456 becomes 1234.56, then
                // 1234, then 1.234, and -1.2349 becomes -1.234. The int cast also limits the input
                // to values whose product fits in an int.
                int temp = (int)(value * 1000);
                returnVal = temp / 1000.0;
            }
            catch (Exception ex)
            {
                returnVal = -1;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "ModuleHelper->  RoundOff3digits()" + ex, DebLogIdentifierHost.NONE);

            }
            return returnVal;
        }

        /// <summary>
        /// Rounding off with precision.
        /// </summary>
        /// <param name="noOfDigits">Precision value</param>
        public static double RoundUp(this double value, int noOfDigits)
        {
            double result = 0;
            try
            {
                // Midpoints round away from zero, so 2.5 with 0 digits gives 3 and -2.5 gives -3.
                // This is ordinary rounding, not a ceiling. A digit count outside 0 to 15 makes
                // Math.Round throw, which is logged, and 0 is returned.
                result = Math.Round(value, noOfDigits, MidpointRounding.AwayFromZero); 
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Extension=>RoundUp()" + ex, DebLogIdentifierHost.NONE);
            }
            return result;
        }        

        /// <summary>
        /// Round down with precision
        /// </summary>
        /// <param name="noOfDigits">Precision value</param>
        public static double RoundDown(this double value, int noOfDigits)
        {
            double result = 0;
            try
            {
                // Math.Pow accepts negative exponents, so noOfDigits -1 truncates to tens: 123
                // becomes 12.3, then 12, then 120.
                double powerVal = Math.Pow(10, noOfDigits);
                // Math.Truncate cuts toward zero, not toward negative infinity. With 2 digits,
                // 2.789 gives 2.78 and -2.789 gives -2.78.
                result = Math.Truncate(value * powerVal) / powerVal;  
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Extension=>RoundDown()" + ex, DebLogIdentifierHost.NONE);
            }
            return result;
        }


        /// <summary>
        /// To convert string value to Enum.
        /// </summary>
        /// <typeparam name="T">enum type</typeparam>
        /// <param name="val">value to be convert</param>
        /// <returns>converted value</returns>
        public static T ToEnum<T>(this string val)
        {
            T returnValue = default(T);
            try
            {
                // Matching ignores case, and numeric strings such as "5" are accepted too. On a
                // null or unknown string, or a T that is not an enum, the error is logged and
                // default(T) is returned. For an enum, that is the member with value zero.
                returnValue = (T)Enum.Parse(typeof(T), val, true);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Extension=>ToEnum()" + ex, DebLogIdentifierHost.NONE);
            }
            return returnValue;
        }

        public static string ConvertToString(this List< byte> ByteLst, int Count)
        {
            string returnStr = "";
            try
            {
                int count = Count;
                // The count is clamped to the list length. A negative Count prints nothing, and a
                // null list throws inside the try and yields "".
                if (ByteLst.Count < count)
                    count = ByteLst.Count;
                for (int j = 0; j < count; j++)
                {
                   
                       // The "X" format does not pad, so bytes {0x0A, 0xFF} print as "0xA 0xFF ",
                       // with a trailing space after each byte.
                       returnStr = returnStr + "0x" + ByteLst[j].ToString("X") + " ";
                       
                   
                        
                    
                }


            }
            catch (Exception)
            {
            }
            return returnStr;
        }
        /// <summary>
        /// This method will convert the double value to string without rounding off.
        /// </summary>

        public static string GetDecimalWithoutRounding(this double val, int noOfDigits = 3)
        {
            string returnVal = string.Empty;
            try
            {
                // Convert.ToString formats with the current culture, so the decimal separator
                // searched for below comes from the same culture.
                string tempVal = Convert.ToString(val);

                // Short strings are returned unchanged. For example, "1.5" with 3 digits is
                // returned before any separator handling.
                if (tempVal.Length <= noOfDigits)
                    returnVal = tempVal;
                else if (tempVal.Length > noOfDigits)
                {
                    // Exponent forms such as "1E-05" are rewritten through decimal as "0.00001" so
                    // that truncation works on plain digits. Values outside decimal's range throw,
                    // are logged, and an empty string is returned.
                    if (tempVal.Contains("E") || tempVal.Contains("e"))
                    {
                        decimal decimalVal = decimal.Parse(tempVal, System.Globalization.NumberStyles.Float);
                        tempVal = Convert.ToString(decimalVal);
                    }
                    int sepIndex = tempVal.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
                    // Example with "." as separator: "3.14159" with 3 digits gives sepIndex 1 and
                    // keepLength 1+1+3=5, so the result is "3.141". With 0 digits, keepLength
                    // equals sepIndex, giving "3".
                    int keepLength = noOfDigits > 0 ? sepIndex + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Length + noOfDigits : sepIndex;
                    // A string with no separator, such as "12345", is returned whole even when it
                    // is longer than noOfDigits.
                    if (sepIndex < 0 || tempVal.Length <= keepLength)
                        returnVal = tempVal;
                    else
                        returnVal = tempVal.Substring(0, keepLength);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetDecimalWithoutRounding" + ex, DebLogIdentifierHost.NONE);
            }
            return returnVal;
        }
    }

    /// <summary>
    /// Plain holder for a start and end value as public mutable fields. The constructor does not
    /// check that start is less than or equal to end.
    /// </summary>
    public class EyeUI
    {
        public double StartOfUI;
        public double EndOfUI;
        public EyeUI(double start, double end)
        {
            StartOfUI = start;
            EndOfUI = end;
        }
    }

}
