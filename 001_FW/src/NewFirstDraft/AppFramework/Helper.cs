/*
 * Decodes 64-bit doubles, 32-bit ints, 16-bit unsigned values and ASCII text from byte arrays in
 * either byte order. It also renders integers as hex, binary, octal or ASCII labels, scales values
 * by SI prefix, formats magnitudes as mantissa-plus-prefix strings with V, A, S or B/s suffixes,
 * and computes a 16-bit CRC. The catch blocks that log go through the shared Helpers.m_Host
 * reference, which only Helpers.Initialize sets, so Initialize has to run before any call that can
 * reach such a catch. FormatVolt, FormatTime and FormatThroughput strip the sign and pass the
 * magnitude to FormatNumber, which may call ConvertToBaseUnits and then rewrites a
 * scientific-notation string into a shorter mantissa with a prefix letter; the caller then puts
 * the sign and suffix back. Two small data holders, one for a start/end index pair and one for a
 * status message with a wait time, sit alongside the helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AppFrameWork 
{
    class Helper
    {
    };

    /// <summary>
    /// Holds a pair of 64-bit indices, both zero after construction.
    /// </summary>
    public class UndoInfo
    {
        public long StartIndex;
        public long EndIndex;

        public UndoInfo()
        {
            StartIndex = 0;
            EndIndex = 0;
        } // ctor
    };

    public static class Helpers
    {
        public static string AppName = "BRIVATRA Automated Test Solution";
        /// <summary>
        /// Shared host used by every logging catch block in Helpers; it stays null until Initialize
        /// assigns it.
        /// </summary>
        public static Host m_Host;

        /// <summary>
        /// Mantissa decimal places used by FormatNumber; the template, minLength and every fixed
        /// index there are derived from it, so changing it shifts all those positions.
        /// </summary>
        public static int NO_DECIMAL_DIGITS = 8;


        /// <summary>
        /// Stores the host for later logging and always returns true; calling it again replaces the
        /// host.
        /// </summary>
        public static bool Initialize(Host host)
        {
            m_Host = host;

            return (true);
        }  //  Initialize

        /// <summary>
        /// Reads 8 bytes starting at start and returns them as a double, returning -1 when fewer
        /// than 8 bytes remain and 0 after logging if the copy or conversion throws.
        /// </summary>
        public static Double GetDoubleFromByte(Byte[] byteArray, int start, bool isLittleEndian)
        {
            Byte[] destByteArray = new byte[8];
            Double recordLength = 0.0;

            // Guards the upper end only; a negative start passes this check and fails inside the
            // try, giving 0.
            if (start + 8 > byteArray.Length)
                return (-1);

            try
            {
                // For big-endian input the bytes are reversed into destByteArray so that
                // byteArray[start] becomes the last byte; for little-endian input they are copied
                // in order.
                if (isLittleEndian == false)
                {
                    destByteArray[7] = byteArray[start + 0];//start
                    destByteArray[6] = byteArray[start + 1];
                    destByteArray[5] = byteArray[start + 2];//start+2
                    destByteArray[4] = byteArray[start + 3];//start+3
                    destByteArray[3] = byteArray[start + 4];
                    destByteArray[2] = byteArray[start + 5];
                    destByteArray[1] = byteArray[start + 6];//start+6
                    destByteArray[0] = byteArray[start + 7];//start+7
                }
                else
                {
                    destByteArray[0] = byteArray[start + 0];
                    destByteArray[1] = byteArray[start + 1];
                    destByteArray[2] = byteArray[start + 2];
                    destByteArray[3] = byteArray[start + 3];
                    destByteArray[4] = byteArray[start + 4];
                    destByteArray[5] = byteArray[start + 5];
                    destByteArray[6] = byteArray[start + 6];
                    destByteArray[7] = byteArray[start + 7];

                }

                // BitConverter reads destByteArray in the host's byte order, so the reversal above
                // yields the right value on a little-endian host.
                recordLength = BitConverter.ToDouble(destByteArray, 0);
            }
            catch (Exception ex)
            {
                // Logging here dereferences m_Host, so Initialize must have run before this path
                // is hit.
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "Error in Byte to Double Conversion", ex);
                recordLength = 0;
            }

            return (recordLength);
        } // GetDoubleFromByte

        /// <summary>
        /// Assembles a signed 32-bit value from 4 bytes by shifting and adding; there is no bounds
        /// check up front, so out-of-range reads land in the catch.
        /// </summary>
        public static int GetInt32FromByteArray(Byte[] byteArray, int start, bool isLittleEndian)
        {

            int Int32 = 0;
            try
            {
                if (isLittleEndian == false)
                {
                    // Big-endian example: bytes 01 02 03 04 give 0x01020304 = 16909060; a first
                    // byte of 0x80 or more shifted by 24 sets the sign bit and yields a negative
                    // result.
                    Int32 = byteArray[start + 3];
                    Int32 += byteArray[start + 2] << 8;
                    Int32 += byteArray[start + 1] << 16;
                    Int32 += byteArray[start] << 24;
                }
                else
                {
                    Int32 = byteArray[start];
                    Int32 += byteArray[start + 1] << 8;
                    Int32 += byteArray[start + 2] << 16;
                    Int32 += byteArray[start + 3] << 24;
                }
            }
            catch (Exception ex)
            {
                // Returns whatever was accumulated before the exception, which is 0 when the first
                // read fails but can be a partial sum when an out-of-range index is reached later.
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ERROR:WfmReader:GetInt32: Can not convert the byte Array to Int: Index=" + start.ToString(), ex);
            }
            return (Int32);
        } // GetInt32FromByteArray

        /// <summary>
        /// Copies numberOfBytes bytes from start and decodes them as ASCII.
        /// </summary>
        public static string GetStringFromByteArray(Byte[] byteArray, int start, int numberOfBytes)
        {
            Encoding encodeAscii = Encoding.ASCII;
            // A negative numberOfBytes throws here, before the try, so that exception goes to the
            // caller instead of being logged.
            byte[] destByteArray = new byte[numberOfBytes];
            try
            {
                Buffer.BlockCopy(byteArray, start, destByteArray, 0, numberOfBytes);
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ERROR:WfmReader:GetString: Can not convert the byte Array to String: Index=" + start.ToString(), ex);
            }

            // If the copy failed, destByteArray is still all zero bytes, so the result is
            // numberOfBytes NUL characters; bytes above 0x7F decode to '?' under the ASCII
            // encoding.
            return (encodeAscii.GetString(destByteArray));
        } // GetStringFromByteArray

        /// <summary>
        /// Three modes: a byte array gives one " 0x.." token per byte, a single value gives one
        /// token with a leading space, and isaddress gives "0x" plus at least five hex digits with
        /// no leading space.
        /// </summary>
        public static string hexConversionValue(int value = 0, byte[] MultipleValues = null, bool isaddress = false)
        {
            string hexValue = string.Empty;
            if (isaddress == false)
            {
                // An empty, non-null array skips the loop and returns an empty string rather than
                // formatting value.
                if (MultipleValues != null)
                {
                    foreach (var i in MultipleValues)
                    {
                        // Example: bytes {0x0A, 0xFF} give " 0x0A 0xFF"; PadLeft only widens
                        // values shorter than two digits.
                        hexValue = hexValue + " 0x" + i.ToString("X").PadLeft(2, '0');
                    }
                }
                else
                {
                    hexValue = " 0x" + value.ToString("X").PadLeft(2, '0');
                }


            }
            else
            {
                // Example: 4096 gives "0x01000"; a negative value prints all eight hex digits of
                // its two's-complement form, e.g. -1 gives "0xFFFFFFFF".
                hexValue = "0x" + value.ToString("X").PadLeft(5, '0');

            }

            return hexValue;
        }


        /// <summary>
        /// Combines 2 bytes into an unsigned 16-bit value; there is no try block, so an
        /// out-of-range start throws to the caller.
        /// </summary>
        public static UInt16 GetUShortFromByteArray(Byte[] byteArray, int start, bool isLittleEndian)
        {
            UInt16 Int16 = 0;
            if (isLittleEndian == true)
            {
                // Little-endian example: bytes 34 12 give 0x1234 = 4660; the big-endian branch
                // reads the same two bytes the other way round.
                Int16 = byteArray[start];
                Int16 += (UInt16)(byteArray[start + 1] << 8);
            }
            else
            {
                Int16 = byteArray[start + 1];
                Int16 += (UInt16)(byteArray[start] << 8);
            }
            return (Int16);
        } // GetUShortFromByteArray

        /// <summary>
        /// Multiplies value by the power of ten named by the prefix, e.g. 2.5 with MILLI gives
        /// 0.0025 and 3 with GIGA gives 3e9.
        /// </summary>
        public static Double ConvertToBaseUnits(Double value, Units inUnits)
        {
            Double outValue = 0;
            switch (inUnits)
            {
                case Units.GIGA:
                    outValue = value * 1e9;
                    break;
                case Units.MEGA:
                    outValue = value * 1e6;
                    break;
                case Units.KILO:
                    outValue = value * 1e3;
                    break;
                case Units.BASE_UNIT:
                    outValue = value * 1;
                    break;
                case Units.MILLI:
                    outValue = value * 1e-3;
                    break;
                case Units.MICRO:
                    outValue = value * 1e-6;
                    break;
                case Units.NANO:
                    outValue = value * 1e-9;
                    break;
                case Units.PICO:
                    outValue = value * 1e-12;
                    break;
                case Units.FEMTO:
                    outValue = value * 1e-15;
                    break;
                // Any unit not listed, such as a non-prefix unit, passes the value through
                // unchanged.
                default:
                    outValue = value;
                    break;
            }

            return (outValue);
        }  // ConvertToBaseUnits

        /// <summary>
        /// Formats a voltage or current with a prefix letter and a trailing V, or A when inUnits is
        /// AMPERE.
        /// </summary>
        public static String FormatVolt(Double value, Units inUnits)
        {

            string outStr = "";
            try
            {
                string suffix = "V";
                // Only AMPERE switches the suffix; every other unit value keeps "V".
                if (inUnits == Units.AMPERE)
                    suffix = "A";

                bool neg = false;
                // FormatNumber reads fixed character positions that assume no leading minus sign,
                // so the sign is removed here and added back after formatting.
                if (value < 0.0)
                {
                    neg = true;
                    value = value * -1.0;
                }
                // BASE_UNIT is passed regardless of inUnits, so the value is formatted as given
                // and never rescaled by a prefix.
                outStr = FormatNumber(value, Units.BASE_UNIT);   // Helper class contains various routine to convert
                if (neg == true)
                {
                    outStr = "-" + outStr + suffix;
                }
                else
                {
                    outStr = outStr + suffix;  // append a V or A
                }

                // remove the decimal if it is the last char

                if (outStr[outStr.Length - 1] == '.')
                {
                    outStr = outStr.Remove(outStr.Length - 1, 1);
                }

            }
            catch (Exception ex)
            {
                // On an exception the string built so far is returned, which may be empty.
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "FormatVolt", ex);

            }

            return (outStr);
        } // FormatVolt

        /// <summary>
        /// Same sign handling as FormatVolt, but the given unit is forwarded so a prefixed value is
        /// converted to base units before formatting, and "S" is appended.
        /// </summary>
        public static String FormatTime(Double value, Units inUnits)
        {
            // Unit = S
            bool neg = false;
            if (value < 0.0)
            {
                neg = true;
                value = value * -1.0;
            }
            // SECONDS, like BASE_UNIT, makes FormatNumber skip ConvertToBaseUnits.
            string outStr = FormatNumber(value, inUnits);   // Helper class contains various routine to convert
            if (neg == true)
            {
                outStr = "-" + outStr + "S";
            }
            else
            {
                outStr = outStr + "S";  // append a S for second
            }
            return (outStr);
        } // FormatTime

        /// <summary>
        /// Same pattern as FormatTime with a "B/s" suffix; the unit is forwarded, so a KILO value
        /// of 2 is formatted as 2000.
        /// </summary>
        public static String FormatThroughput(Double value, Units inUnits)
        {
            // Unit = B/s
            bool neg = false;
            if (value < 0.0)
            {
                neg = true;
                value = value * -1.0;
            }
            string outStr = FormatNumber(value, inUnits);   // Helper class contains various routine to convert
            if (neg == true)
            {
                outStr = "-" + outStr + "B/s";
            }
            else
            {
                outStr = outStr + "B/s";  // append B/s for bytes per second
            }
            return (outStr);
        } // FormatThroughput



        /// <summary>
        /// Converts value to base units if a prefix was given, prints it in scientific notation
        /// with NO_DECIMAL_DIGITS decimals, then rewrites the mantissa so the exponent is absorbed
        /// into a prefix letter; it returns "" on an unparseable result.
        /// </summary>
        public static String FormatNumber(Double value, Units inUnits)
        {

            string outStr = "";
            try
            {
                Double locV = value;

                // Example: 1.5 with KILO becomes 1500 before formatting; BASE_UNIT and SECONDS
                // skip the conversion.
                if ((inUnits != Units.BASE_UNIT) && (inUnits != Units.SECONDS))
                {
                    // means a prefix has been specified.
                    // convert to base
                    locV = ConvertToBaseUnits(value, inUnits);
                }


                string fmtStr = "";
                // With 8 digits the format becomes "0.00000000E+0", so 1234.5 prints as
                // "1.23450000E+3"; the mantissa is rounded to 8 places before the exponent is
                // read, so rounding can raise the exponent.
                fmtStr = fmtStr.PadRight(NO_DECIMAL_DIGITS, '0');  // prepare a template fmt based on input

                // 5 more spaces beyond the decimal digits.
                outStr = locV.ToString("0." + fmtStr + "E+0");


                // The 13 comes from one leading digit, the point, 8 decimals, 'E', the sign and at
                // least one exponent digit; index 11 holds the exponent sign and the exponent
                // number starts at index 12.
                int minLength = NO_DECIMAL_DIGITS + 5;

                // A finite value always reaches 13 characters; shorter output such as "NaN" is
                // logged and turned into "".
                if (outStr.Length < minLength)
                {
                    m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "Invalid value passed : " + value.ToString() + ", Modified : " + outStr, DebLogIdentifierHost.NONE);
                    return ("");
                }
                int pow = 0;
                // The parsed text includes the sign, so "+3" gives 3 and "-3" gives -3; a parse
                // failure is logged and returns "".
                if (Int32.TryParse(outStr.Substring(minLength - 1), out pow) == false)
                {
                    m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "Invalid exponential power : " + outStr, DebLogIdentifierHost.NONE);
                    return ("");
                }

                // All case bodies below edit this builder, and every one starts by keeping only
                // the first 10 characters (the mantissa) and dropping the exponent text.
                StringBuilder locSB = new StringBuilder(outStr);

                // truncate the string at the end length of 13
                if (outStr[minLength - 2] == '+') //for positive powers
                {
                    // Exponents 0 to 11 are handled; any other exponent matches no case and the
                    // full scientific string is returned unchanged.
                    switch (pow)
                    {
                        case 0:
                            // Example: 1.2345 prints as "1.23450000E+0" and comes out as
                            // "1.23450000".
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            outStr = locSB.ToString();
                            break;
                        case 1:
                            // Example: 12.345 gives "1.23450000"; removing the point at index 1
                            // gives "123450000", and inserting a point at index 2 gives
                            // "12.3450000".
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            // With 8 decimals the truncated mantissa is always 10 characters, so
                            // this padding only matters if NO_DECIMAL_DIGITS is made very small.
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            outStr = locSB.ToString();

                            break;
                        case 2:
                            // Same as case 1 but with the point reinserted at index 3, e.g. 123.45
                            // gives "123.450000".
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            outStr = locSB.ToString();
                            break;
                        case 3:
                            // Exponents that are multiples of three keep the mantissa as is and
                            // only add the prefix, e.g. 1234.5 gives "1.23450000 K".
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" K");
                            outStr = locSB.ToString();
                            break;
                        case 4:
                            // Example: 12345 gives "12.3450000 K"; cases 5, 7, 8, 10 and 11 repeat
                            // the one- or two-place shift with K, M or G.
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" K");
                            outStr = locSB.ToString();
                            break;
                        case 5:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" K");
                            outStr = locSB.ToString();
                            break;
                        case 6:
                            // Example: 2500000 gives "2.50000000 M".
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" M");
                            outStr = locSB.ToString();
                            break;
                        case 7:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" M");
                            outStr = locSB.ToString();
                            break;
                        case 8:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" M");
                            outStr = locSB.ToString();
                            break;
                        case 9:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" G");
                            outStr = locSB.ToString();
                            break;
                        case 10:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" G");
                            outStr = locSB.ToString();
                            break;
                        case 11:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" G");
                            outStr = locSB.ToString();
                            break;

                    }
                }
                else //for negative powers
                {
                    // Taken whenever index 11 is not '+'; pow here still carries the sign parsed
                    // from the exponent text. Each case body truncates the mantissa like the
                    // positive branch and appends a lowercase or µ prefix letter.
                    switch (pow)
                    {
                        case 0:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            outStr = locSB.ToString();
                            break;
                        case 1:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" m");
                            outStr = locSB.ToString();
                            break;
                        case 2:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" m");
                            outStr = locSB.ToString();
                            break;
                        case 3:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" m");
                            outStr = locSB.ToString();
                            break;
                        case 4:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" µ");
                            outStr = locSB.ToString();
                            break;
                        case 5:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" µ");
                            outStr = locSB.ToString();
                            break;
                        case 6:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" µ");
                            outStr = locSB.ToString();
                            break;
                        case 7:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" n");
                            outStr = locSB.ToString();
                            break;
                        case 8:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" n");
                            outStr = locSB.ToString();
                            break;
                        case 9:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" n");
                            outStr = locSB.ToString();
                            break;
                        case 10:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" p");
                            outStr = locSB.ToString();
                            break;
                        case 11:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" p");
                            outStr = locSB.ToString();
                            break;
                        case 12:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" p");
                            outStr = locSB.ToString();
                            break;
                        case 13:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 4)
                                locSB.Append('0', 4 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 3)
                                locSB.Insert(3, '.');
                            locSB.Append(" f");
                            outStr = locSB.ToString();
                            break;
                        case 14:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            if (locSB.Length < 3)
                                locSB.Append('0', 3 - locSB.Length);
                            locSB.Remove(1, 1);
                            if (locSB.Length > 2)
                                locSB.Insert(2, '.');
                            locSB.Append(" f");
                            outStr = locSB.ToString();
                            break;
                        case 15:
                            locSB.Remove(minLength - 3, outStr.Length - (minLength - 3));
                            locSB.Append(" f");
                            outStr = locSB.ToString();
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the partially built outStr is returned after logging.
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ModuleHelper : FormatNumber() : ", ex);
            }

            return (outStr);
        } // FormatNumber

        /// <summary>
        /// Renders an integer in the chosen base or as an ASCII label; an unknown format returns
        /// the plain decimal text.
        /// </summary>
        public static String ConvertFormat(NumberFormat fmt, int val)
        {
            // Also the fallback value if a conversion below throws before reassigning it.
            string value = val.ToString();
            try
            {
                if (fmt == NumberFormat.HEX)
                {
                    // Example: 255 gives "0xFF" in uppercase with no padding.
                    value = "0x" + String.Format("{0:X}", val);
                }
                else if (fmt == NumberFormat.Decimal)
                {
                    value = val.ToString();
                }
                else if (fmt == NumberFormat.Binary)
                {
                    // Example: 5 gives "b101"; a negative value prints its 32-bit two's-complement
                    // pattern.
                    value = "b" + Convert.ToString(val, 2);
                }
                else if (fmt == NumberFormat.Octal)
                {
                    // Example: 8 gives "O10".
                    value = "O" + Convert.ToString(val, 8);
                }
                else if (fmt == NumberFormat.ASCII)
                {
                    // Values of 33 and above become the character padded with one space on each
                    // side, e.g. 65 gives " A ".
                    if (val >= 33)
                    {
                        value = " " + Convert.ToChar(val).ToString() + " ";
                    }
                    else
                    {
                        // Values 1 to 32 map to the fixed labels below, with 32 giving "(space)".
                        switch (val)
                        {
                            case 1:
                                value = "NUL";
                                break;
                            case 2:
                                value = "SOH";
                                break;
                            case 3:
                                value = "STH";
                                break;
                            case 4:
                                value = "ETX";
                                break;
                            case 5:
                                value = "ENQ";
                                break;
                            case 6:
                                value = "ACK";
                                break;
                            case 7:
                                value = "BEL";
                                break;
                            case 8:
                                value = "BS";
                                break;
                            case 9:
                                value = "TAB";
                                break;
                            case 10:
                                value = "LF";
                                break;
                            case 11:
                                value = "VT";
                                break;
                            case 12:
                                value = "FF";
                                break;
                            case 13:
                                value = "CR";
                                break;
                            case 14:
                                value = "SO";
                                break;
                            case 15:
                                value = "SI";
                                break;
                            case 16:
                                value = "DLE";
                                break;
                            case 17:
                                value = "DC1";
                                break;
                            case 18:
                                value = "DC2";
                                break;
                            case 19:
                                value = "DC3";
                                break;
                            case 20:
                                value = "DC4";
                                break;
                            case 21:
                                value = "NAK";
                                break;
                            case 22:
                                value = "SYN";
                                break;
                            case 23:
                                value = "ETB";
                                break;
                            case 24:
                                value = "CAN";
                                break;
                            case 25:
                                value = "EM";
                                break;
                            case 26:
                                value = "SUB";
                                break;
                            case 27:
                                value = "ESC";
                                break;
                            case 28:
                                value = "FS";
                                break;
                            case 29:
                                value = "GS";
                                break;
                            case 30:
                                value = "RS";
                                break;
                            case 31:
                                value = "US";
                                break;
                            case 32:
                                value = "(space)";
                                break;

                            // Zero and negative values end up here and give "NA".
                            default:
                                value = "NA";
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Values above 65535 make Convert.ToChar throw; the empty catch leaves value as the
            // decimal text set at the start.
            return (value);

        } // ConvertFormat

        /// <summary>
        /// Computes a 16-bit CRC over input, seeding the register with reg and returning the ones'
        /// complement of the final register masked to 16 bits.
        /// </summary>
        public static int Compute_CRC_16_BITS(int[] input,int reg)
        {
            int checksumValue = reg;
            try
            {
                // 0x1000 + 0x20 + 0x1 = 0x1021; the x^16 term is implicit in testing bit 15 before
                // shifting.
                const int poly = (0x1 << 12) + (0x1 << 5) + (0x1 << 0);   // polynomial of 1021 hex

                for (int i = 0; i < input.Length; i++)
                {
                    // Feeds bits 16 down to 0 of each word, most significant first, so a 16-bit
                    // word contributes a leading zero bit followed by its 16 bits; bits above 16
                    // are ignored.
                    for (int bitNo = 0; bitNo < 17; bitNo++)  // 16 bit CRC also one additional zero bit 
                    {
                        bool inbit = ((((input[i]) >> (16 - bitNo)) & 1) == 1);
                        bool crcbit = (((checksumValue >> (15)) & 1) == 1);  // this is a 16 bit number
                        // Bits pushed above bit 15 during the 17 shifts never reach bit 15 again
                        // and do not affect the result, since they are cleared by the mask after
                        // each word.
                        checksumValue = checksumValue << 1;   // move one place left

                        if (crcbit ^ inbit)   // XOR
                            checksumValue ^= poly;
                    }

                    checksumValue = checksumValue & 0xffff;  // mask to 16 bits
                }

                // Example: an empty input with reg 0xFFFF skips the loop and returns ~0xFFFF
                // masked to 16 bits, which is 0x0000.
                checksumValue = ~checksumValue;  // complment it 

                checksumValue = checksumValue & 0xffff;  // mask to 16 bits



            }
            catch (Exception ex)
            {
                // A null input throws on input.Length before the loop, so reg is returned as
                // passed, without complement or mask.
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "HostHelper : Compute_CRC_16_BITS() -> ", ex);
            }

            return (checksumValue);

        } // Compute_CRC_16_BITS
    }// Helpers class

    /// <summary>
    /// Pairs a status message with a wait time; both fields are public and writable after
    /// construction.
    /// </summary>
    public class StatusObject
    {
        public string StatusMsg = "";
        public int WaitTime = 0;


        /// <summary>
        /// Stores the waitTimeSeconds argument unchanged in WaitTime, defaulting to 0.
        /// </summary>
        public StatusObject(string statusMsg, int waitTimeSeconds = 0)
        {
            StatusMsg = statusMsg;
            WaitTime = waitTimeSeconds;
        } // ctor

    } // class
}  // namespace AppFrameWork
