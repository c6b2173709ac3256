/*
 * Static helpers shared across the USB-PD test tool: global settings and compliance limits,
 * engineering-notation formatting of values, bit-field and 5b/4b symbol decoding, a histogram
 * estimate of a signal's low and high levels, and debug and results logging. FormatNumber sits at
 * the centre of the formatting path. FormatVolt and FormatTime strip the sign, call it and add a
 * unit, and the logging and results-table routines format their times through them. Bit extraction
 * flows from GetBitValuefromPayload into ConvertBintoInt. LogLSADCDebugData and LogDMA_DebugData
 * use append false to start a fresh file and append true to add entries. Many methods catch their
 * own exceptions and return a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.IO;

using AppFrameWork;
using SelvaDex;
using DPDecoder;

namespace NorveVo
{
    /// <summary>
    /// Static class with no instances. Every public field is process-wide mutable state, so a value
    /// set by one caller, such as NO_DECIMAL_DIGITS or DUTType, is seen by every later caller.
    /// </summary>
    static public class HelperC2Lib
    {
        #region "Variables"

        /// <summary>
        /// Host handle captured once when the class is first used. Most error paths below report
        /// through it and swallow the exception, so callers get a default return value rather than
        /// an exception.
        /// </summary>
        static Host m_Host = FWAppObj.FWHost;

        public static double TimeStampMultiplier = 10e-9;
        public static bool VI_FileLoaded = false;
        public static bool VI_DeviceLoaded = false;
        public static bool UpdateSnkCap = false;
        public static string AppName = "USB-PD Compliance Test Solution";

        /// <summary>
        /// The trailing backslash lets callers append a file name directly. The folder is read from
        /// the host once at type initialisation, so the string is fixed from then on.
        /// </summary>
        public static string DirSignalPath = FWAppObj.FWHost.AppDataFolder + "SignalFiles" + "\\";
        public static string DirDebugFilePath = "";


        public static USBPDDeviceType DUTType = USBPDDeviceType.SourceOrSink;

        public static int EYE_DIAG_WIDTH = 600, EYE_DIAG_HEIGHT = 400;
        public static int VOLT_MultInt_mV = 50;
        public static int CURR_MultInt_mA = 10;
        public static int POWER_MultInt_mW = 250;

        public static bool UpdateBISTResult = false;
        public static int BISTPktIndex = -1;
        
        public static double Limit_InterFrameGap_Min = 25e-6;   // In seconds
        /// <summary>
        /// The bit-rate window and the UI window below describe the same range. 1/330e3 is about
        /// 3030 ns and 1/270e3 about 3704 ns, which the UI limits hold as 3030e-9 and 3700e-9 s.
        /// </summary>
        public static double Limit_BR_Min = 270e3, Limit_BR_Max = 330e3;    // In bps
        public static double Limit_UI_Min = 3030e-9, Limit_UI_Max = 3700e-9; // In seconds
        public static double Limit_RiseFallTime_Min = 300e-9;   // In seconds
        public static double Limit_Volt_Swing_Min = 1.05, Limit_Volt_Swing_Max = 1.200;  // In Volts
        public static double Limit_pBitRate_Max = 0.25; // In percentage

        public static string ED_SelPkt_Filename_FULL = "";
        public static string ED_SelPkt_Filename_ONE = "";
        public static string ED_SelPkt_Filename_ZERO = "";

        public static string FILEAPTH_ProdCap = "";
        public static string XML_FILE_PATH_COMMON = "";
        public static string XML_FILE_PATH_CABLE = "";

        public static bool Val_Cable = false;
        public static bool IsFirstRun = true;

        public static bool IsReportSave = true;
        public static TestResult IsNoiseCalibarted = TestResult.NotRun; 
        public static int RpAssetion = 0;

        public static string NoiseIDN = "";
        public static string NoiseVersion = "";

        public static double IrDropImp = 0.0;
        public static string PC_TID = "";
        public static string PC_VID = "";
        public static string PC_PID = "";

        public static double NOISE_REF_VOLT = -0.05;
        public static double NOISE_REF_VOLT_Gen1_NG2 = +0.24;
        public static double NOISE_REF_VOLT_Gen1_NG3 = -0.360;

        /// <summary>
        /// Mantissa digit count used by FormatNumber. Its string positions are derived from this
        /// value (splitIndex = digits + 5), so changing it moves every cut point and also the 7- or
        /// 8-digit fractions that TimeFormat regroups.
        /// </summary>
        public static int NO_DECIMAL_DIGITS = 8;

        /// <summary>
        /// Bin count shared with CalculateVHighVLow. That method also divides the voltage span by a
        /// literal 256 and uses 255 as the last bin, so the constant and those literals must change
        /// together.
        /// </summary>
        private const int NUMBER_OF_HISTOGRAM_BINS = 256;

        #endregion "Variables"

        /// <summary>
        /// Maps a protocol-layer command subtype to a display colour. Any subtype not listed in the
        /// switch keeps the initial gray, the same as DRP_UNATTACHED.
        /// </summary>
        public static Color GetColor(CommandSubType elementType)
        {
            Color color = Color.Gray;

            try
            {
                switch (elementType)
                {
                    case CommandSubType.PRL_HR_SOP_RESET1: color = Color.Coral; break;
                    case CommandSubType.PRL_HR_PRLIDLE: color = Color.Yellow; break;
                    case CommandSubType.PRL_HR_CRC_FAIL_SOP: color = Color.LightPink; break;
                    case CommandSubType.PRL_HR_CRC_FAIL_SOPP: color = Color.LightPink; break;
                    case CommandSubType.PRL_HR_CRC_FAIL_SOPPP: color = Color.LightPink; break;
                    case CommandSubType.PRL_HC_SOP_GOODCRC: color = Color.LightGreen; break;
                    case CommandSubType.PRL_HR_SOPP_HARDRESET: color = Color.White; break;
                    case CommandSubType.PRL_HC_SOPP_GOODCRC: color = Color.LightSteelBlue; break;
                    case CommandSubType.PRL_CR_CABLERESET: color = Color.LightPink; break;
                    case CommandSubType.PRL_CR_SOP_RECV_INVALID: color = Color.Salmon; break;
                    case CommandSubType.PRL_CR_SOPP_RECV_INVALID: color = Color.PaleVioletRed; break;
                    case CommandSubType.PRL_CR_SOPPP_RECV_INVALID: color = Color.PaleVioletRed; break;
                    case CommandSubType.PRL_CR_SOPP_UNSUPPORTED: color = Color.MediumPurple; break;
                    case CommandSubType.PRL_CR_SOPPP_UNSUPPORTED: color = Color.PaleVioletRed; break;
                    case CommandSubType.PRL_ESOP_SOP_VDM: color = Color.MediumSpringGreen; break;
                    case CommandSubType.PRL_ESOPP_SOPP_VDM: color = Color.MediumSpringGreen; break;
                    case CommandSubType.PRL_ESOPP_SOP_VDM_RSP: color = Color.White; break;
                    case CommandSubType.PRL_ESOPP_SOPP_VDM_RSP: color = Color.White; break;
                    case CommandSubType.PRL_ES_SOP_SENDER_RESPONSETYPE: color = Color.MediumSeaGreen; break;
                    case CommandSubType.PRL_ES_SOPJ_VDM_BUSY: color = Color.MediumSeaGreen; break;
                    case CommandSubType.PRL_ES_SOP_VDM_RSP: color = Color.MediumSeaGreen; break;
                    case CommandSubType.DRP_UNATTACHED: color = Color.Gray; break;
                    case CommandSubType.DRP_ATTACHED: color = Color.Orange; break;
                    case CommandSubType.PRL_CR_CABLERESET_COLLIDE: color = Color.Pink; break;
                }
            }
            catch (Exception ) { }

            return color;
        }

        /// <summary>
        /// Mirrors the low iNoOfBits bits: bit i of the input moves to bit (iNoOfBits-1-i), and
        /// bits above the window are dropped. Example (6, 3): bits 0,1,2 are 0,1,1 and land at
        /// positions 2,1,0, giving 0b011 = 3. A width of 0 or less returns 0.
        /// </summary>
        public static UInt32 ReverseNumber(UInt32 iInput, int iNoOfBits)
        {
            UInt32 Output = 0;
           
                try
                {
                    UInt32 val;
                    int n = iNoOfBits - 1;

                    for (int i = 0; i < iNoOfBits; i++)
                    {
                        val = (iInput >> i) & 1;
                        Output |= (val << n);
                        n--;
                    }
                }
                catch (Exception ex)
                {
                    m_Host.WriteToDebugLogger(DebugModeType.Debug, "ModuleHelper : ReverseNumber() : ", ex);
                }
            return Output;
        }
            

        /// <summary>
        /// Scales a prefixed value to its base unit by a power of ten, e.g. 2.5 MHz gives 2.5e6 and
        /// 40 mV gives 0.04. Units.V, Units.S and any unit not listed fall to the default and pass
        /// through unchanged.
        /// </summary>
        public static double ConvertToBaseUnits(double value, Units inUnits)
        {
            double OutValue = 0;
            switch (inUnits)
            {
                case Units.GHz: OutValue = value * 1e9; break;
                case Units.MHz: OutValue = value * 1e6; break;
                case Units.kHz: OutValue = value * 1e3; break;
                case Units.Hz: OutValue = value * 1e0; break;

                case Units.mV: OutValue = value * 1e-3; break;

                case Units.uVolt: OutValue = value * 1e-6; break;
                case Units.nVolt: OutValue = value * 1e-9; break;
                case Units.pVolt: OutValue = value * 1e-12; break;
                case Units.fVolt: OutValue = value * 1e-15; break;

                default: OutValue = value; break;
            }

            return OutValue;
        }

        /// <summary>
        /// Formats the magnitude through FormatNumber and re-attaches the sign, because
        /// FormatNumber's fixed character positions expect the mantissa to start at index 0.
        /// Example: -0.0125 with Units.V becomes "12.5000000 m" for the magnitude, giving
        /// "-12.5000000 mV". If FormatNumber returns "", the result is just "V" or "-V".
        /// </summary>
        public static string FormatVolt(double value, Units inUnits)
        {
            bool setFlag = false;

            if (value < 0)
            {
                setFlag = true;
                value *= -1;
            }
            string strVolt = FormatNumber(value, inUnits);
            if (setFlag)
            {
                strVolt = "-" + strVolt + "V";
            }
            else
            {
                strVolt = strVolt + "V";
            }
            return strVolt;


        }

        /// <summary>
        /// Same sign handling as FormatVolt with an "S" suffix. For example, 3e-6 becomes
        /// "3.00000000 µS", while 1.5 becomes "1.50000000S" because an exponent of 0 adds no prefix
        /// and no space.
        /// </summary>
        public static string FormatTime(double value, Units inUnits)
        {
            bool setFlag = false;
            if (value < 0)
            {
                setFlag = true;
                value *= -1;
            }
            string strTime = FormatNumber(value, inUnits);
            if (setFlag)
            {
                strTime = "-" + strTime + "S";
            }
            else
            {
                strTime = strTime + "S";
            }
            return strTime;
        }

        /// <summary>
        /// Regroups the fractional digits of a time string into dot-separated groups. The "S" is
        /// replaced by a space and trimmed, then the text is split on '.'. Only a fraction that
        /// parses entirely as an integer of 7 or 8 characters is rewritten. A trailing prefix
        /// letter such as "µ" makes the parse fail, which leaves the string as given.
        /// </summary>
        public static string TimeFormat(string timestr)
        {
            try
            {
                string[] str = timestr.Replace("S", " ").Trim().Split('.');
                string validatemask = "000.##";

                if (str.Length >= 2)
                {
                    string strIntPart = str[0];
                    int val = 0;
                    int len = str[1].Length;

                    if (int.TryParse(str[1], out val))
                    {
                        if (len == 7)
                            timestr = strIntPart + "." + (val / 10000).ToString(validatemask) + "." + ((val % 10000) / 10).ToString(validatemask) + "." + ((val % 10000) % 10).ToString(validatemask);
                        else if (len == 8)
                            timestr = strIntPart + "." + (val / 100000).ToString(validatemask) + "." + ((val % 100000) / 100).ToString(validatemask) + "." + ((val % 100000) % 100).ToString(validatemask);
                    }
                }
                // Applies to whatever string results at this point, rewritten or not. Only a
                // 6-character string that still holds an "S" gains a space before it.
                if (timestr.Length == 6) timestr = timestr.Replace("S", " S");
            }
            catch (Exception ex) 
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "TimeFormat -->>" + ex, DebLogIdentifierHost.None);
            }

            return timestr;
        }

        /// <summary>
        /// Writes the value in exponent notation with NO_DECIMAL_DIGITS mantissa digits, converting
        /// it to base units first unless it is already V or S. It then uses fixed character
        /// positions to turn the exponent into an engineering prefix. With 8 digits,
        /// "1.23450000E+3" is 13 characters long: splitIndex is 13, the exponent sign sits at index
        /// 11, the exponent digits start at index 12 and the mantissa ends before index 10.
        /// </summary>
        public static string FormatNumber(double value, Units inUnits)
        {

            string strValValue = "";
            try
            {
                double tmpValue = value;
                if (inUnits != Units.V && inUnits != Units.S)
                {
                    tmpValue = ConvertToBaseUnits(value, inUnits);
                }


                string delayFormat = "";
                delayFormat = delayFormat.PadRight(NO_DECIMAL_DIGITS, '0');
                // For a non-negative value this format gives one integer digit, so the point sits
                // at index 1. A leading minus sign would shift every position by one, which is why
                // FormatVolt and FormatTime pass only the magnitude.
                strValValue = tmpValue.ToString("0." + delayFormat + "E+0");
                int splitIndex = NO_DECIMAL_DIGITS + 5;

                // A result shorter than splitIndex cannot hold a mantissa plus an exponent (for
                // example "NaN"), so it is logged and "" is returned.
                if (strValValue.Length < splitIndex)
                {
                    m_Host.WriteToDebugLogger(DebugModeType.Debug, "Invalid value passed : " + value.ToString() + ", Modified : " + strValValue, DebLogIdentifierHost.None);
                    return "";
                }

                int exponent = 0;
                // Reads from the first exponent digit to the end, so a two-digit exponent such as
                // "E-12" parses as 12. The sign is tested separately on the next branch.
                if (!int.TryParse(strValValue.Substring(splitIndex - 1), out exponent))
                {
                    m_Host.WriteToDebugLogger(DebugModeType.Debug, "Invalid exponential power : " + strValValue, DebLogIdentifierHost.None);
                    return "";
                }

                StringBuilder sb = new StringBuilder(strValValue);

                // Positive exponents map in groups of three. A remainder of 0 keeps one integer
                // digit. A remainder of 1 or 2 removes the point at index 1 and reinserts it after
                // two or three digits, and K, M or G is appended from 3 upward. For example,
                // "1.25000000E+4" becomes "12.5000000 K". Exponents above 11 match no case, and
                // the raw exponent string is returned.
                if (strValValue[splitIndex - 2] == '+')
                {
                    switch (exponent)
                    {
                        case 0:
                            // Cutting from splitIndex-3 drops "E+x", including a second exponent
                            // digit when there is one, and leaves the mantissa. Removing and
                            // reinserting the point keeps the length, so the same cut works after
                            // the point moves.
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            strValValue = sb.ToString();
                            break;
                        case 1:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            strValValue = sb.ToString();
                            break;
                        case 2:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            strValValue = sb.ToString();
                            break;
                        case 3:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" K");
                            strValValue = sb.ToString();
                            break;
                        case 4:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" K");
                            strValValue = sb.ToString();
                            break;
                        case 5:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" K");
                            strValValue = sb.ToString();
                            break;
                        case 6:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" M");
                            strValValue = sb.ToString();
                            break;
                        case 7:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" M");
                            strValValue = sb.ToString();
                            break;
                        case 8:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" M");
                            strValValue = sb.ToString();
                            break;
                        case 9:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" G");
                            strValValue = sb.ToString();
                            break;
                        case 10:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" G");
                            strValValue = sb.ToString();
                            break;
                        case 11:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" G");
                            strValValue = sb.ToString();
                            break;
                    }
                }
                else
                {
                    // Negative exponents move the point the other way. An exponent of 1 gives
                    // three integer digits with "m", 2 gives two and 3 keeps one, and the same
                    // 3/2/1 pattern repeats for µ, n, p and f. For example, "1.25000000E-1"
                    // (0.125) becomes "125.000000 m". Exponents beyond 15 return the raw string.
                    switch (exponent)
                    {
                        case 0:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            strValValue = sb.ToString();
                            break;
                        case 1:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" m");
                            strValValue = sb.ToString();
                            break;
                        case 2:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" m");
                            strValValue = sb.ToString();
                            break;
                        case 3:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" m");
                            strValValue = sb.ToString();
                            break;
                        case 4:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" µ");
                            strValValue = sb.ToString();
                            break;
                        case 5:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" µ");
                            strValValue = sb.ToString();
                            break;
                        case 6:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" µ");
                            strValValue = sb.ToString();
                            break;
                        case 7:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" n");
                            strValValue = sb.ToString();
                            break;
                        case 8:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" n");
                            strValValue = sb.ToString();
                            break;
                        case 9:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" n");
                            strValValue = sb.ToString();
                            break;
                        case 10:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" p");
                            strValValue = sb.ToString();
                            break;
                        case 11:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" p");
                            strValValue = sb.ToString();
                            break;
                        case 12:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" p");
                            strValValue = sb.ToString();
                            break;
                        case 13:
                            sb.Remove(1, 1);
                            sb.Insert(3, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" f");
                            strValValue = sb.ToString();
                            break;
                        case 14:
                            sb.Remove(1, 1);
                            sb.Insert(2, '.');
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" f");
                            strValValue = sb.ToString();
                            break;
                        case 15:
                            sb.Remove(splitIndex - 3, strValValue.Length - (splitIndex - 3));
                            sb.Append(" f");
                            strValValue = sb.ToString();
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // An unexpected failure is logged, and whatever strValValue held at that moment is
                // returned.
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "ModuleHelper : FormatNumber() : ", ex);
            }

            return strValValue;
        }

        /// <summary>
        /// Builds a short tag from the decoded revision field: values 2, 1 and 0 give "/R3", "/R2"
        /// and "/R1", and anything else gives "/R-". Soft, hard and cable resets return "/-"
        /// without decoding the header, and an exception returns just "/".
        /// </summary>
        public static string GetHeaderDetails(PDMessage pkt)
        {
            
                string str = "/";

                try
                {
                    if (pkt.msgType == MsgType.SoftReset || pkt.msgType == MsgType.HardReset || pkt.msgType == MsgType.CableReset)
                        return "/-";

                    PDOData hm = UsbPDHelper.GetHeaderDetails(pkt.Header, pkt.sopType, pkt.msgType);

                    PDOElement MsgIDoe = hm.GetPDOElement(PDOEnum.Rev, "");
                    PDOElement VDMSignificance = hm.GetPDOElement(PDOEnum.VDMSignificance, "");

                    // When the message carries PDOs, the significance field of the first PDO
                    // replaces the one decoded from the header.
                    if (pkt.PdoList.Count > 0)
                    {
                        VDMSignificance = pkt.PdoList[0].GetPDOElement(PDOEnum.VDMSignificance, "");
                    }

                    string vdmresp = "";
                    // Only RsvVDM messages get the extra tag. For example, revision value 1 with
                    // reaction type 1 gives "/R2/VdmR1/", and any other significance value gives
                    // "/R2/VdmErr/".
                    if (pkt.msgType == MsgType.RsvVDM)
                    {
                        vdmresp = "/";

                        if (VDMSignificance.ParamValue == (uint)VdmRespTypes.VdmRespReaction1)
                            vdmresp += "VdmR1/";
                        else if (VDMSignificance.ParamValue == (uint)VdmRespTypes.VdmRespReaction2)
                            vdmresp += "VdmR2/";
                        else
                            vdmresp += "VdmErr/";
                    }

                    if (MsgIDoe.DecValue == 2)
                    {
                        str = str + "R3" + vdmresp;
                    }
                    else if (MsgIDoe.DecValue == 1)
                        str = str + "R2" + vdmresp;
                    else if (MsgIDoe.DecValue == 0)
                        str = str + "R1" + vdmresp;
                    else
                        str = str + "R-" + vdmresp;
                }
                catch (Exception ex)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PD: ModuleHelper : GetHeaderDetails", ex);
                }

                return str;
        }
            
        /// <summary>
        /// Renders an integer in the requested base with a marker: 255 gives "0xFF", "b11111111" or
        /// "O377". Decimal and any unmatched format return "255". tmpstr starts as the decimal
        /// text, so an exception, such as ToChar on a value above 65535, also yields decimal.
        /// </summary>
        public static string ConvertFormat(NumberFormat fmt, int val)
        {
            string tmpstr = val.ToString();

            try
            {
                if (fmt == NumberFormat.Hex)
                {
                    tmpstr = "0x" + string.Format("{0:X}", val);
                }
                else if (fmt == NumberFormat.Decimal)
                {
                    tmpstr = val.ToString();
                }
                else if (fmt == NumberFormat.Binary)
                {
                    tmpstr = "b" + System.Convert.ToString(val, 2);
                }
                else if (fmt == NumberFormat.Octal)
                {
                    tmpstr = "O" + System.Convert.ToString(val, 8);
                }
                else if (fmt == NumberFormat.ASCII)
                {
                    // Values from 33 upward print as the character itself between two spaces.
                    // Values 1 to 32 use the name table below, and 0 or negatives fall to the
                    // default "NA".
                    if (val >= 33)
                    {
                        tmpstr = " " + (System.Convert.ToChar(val)).ToString() + " ";
                    }
                    else
                    {
                        switch (val)
                        {
                            case 1: tmpstr = "NUL"; break;
                            case 2: tmpstr = "SOH"; break;
                            case 3: tmpstr = "STH"; break;
                            case 4: tmpstr = "ETX"; break;
                            case 5: tmpstr = "ENQ"; break;
                            case 6: tmpstr = "ACK"; break;
                            case 7: tmpstr = "BEL"; break;
                            case 8: tmpstr = "BS"; break;
                            case 9: tmpstr = "TAB"; break;
                            case 10: tmpstr = "LF"; break;
                            case 11: tmpstr = "VT"; break;
                            case 12: tmpstr = "FF"; break;
                            case 13: tmpstr = "CR"; break;
                            case 14: tmpstr = "SO"; break;
                            case 15: tmpstr = "SI"; break;
                            case 16: tmpstr = "DLE"; break;
                            case 17: tmpstr = "DC1"; break;
                            case 18: tmpstr = "DC2"; break;
                            case 19: tmpstr = "DC3"; break;
                            case 20: tmpstr = "DC4"; break;
                            case 21: tmpstr = "NAK"; break;
                            case 22: tmpstr = "SYN"; break;
                            case 23: tmpstr = "ETB"; break;
                            case 24: tmpstr = "CAN"; break;
                            case 25: tmpstr = "EM"; break;
                            case 26: tmpstr = "SUB"; break;
                            case 27: tmpstr = "ESC"; break;
                            case 28: tmpstr = "FS"; break;
                            case 29: tmpstr = "GS"; break;
                            case 30: tmpstr = "RS"; break;
                            case 31: tmpstr = "US"; break;
                            case 32: tmpstr = "(space)"; break;
                            default: tmpstr = "NA"; break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return tmpstr;
        }

       
        /// <summary>
        /// Maps a 5-bit code to its 4-bit data value and reports its class through symbType. The
        /// sixteen data codes decode to 0–15 as commented. Six control codes are returned unchanged
        /// with K_CODE. Any other input, including values outside 0–31, gives ERROR with a result
        /// of 0, so callers must check symbType, because 0 is also the decoded value of code 30.
        /// </summary>
        public static uint Decode5b4b(int i5BitValue, out PDSymbType symbType)
        {
            uint res = 0;
            symbType = PDSymbType.D_CODE;

            switch (i5BitValue)
            {
                case 30: res = 0; break;                    // 0000
                case 9: res = 1; break;                    // 0001
                case 20: res = 2; break;                    // 0010
                case 21: res = 3; break;                    // 0011
                case 10: res = 4; break;                    // 0100
                case 11: res = 5; break;                    // 0101
                case 14: res = 6; break;                    // 0110
                case 15: res = 7; break;                    // 0111
                case 18: res = 8; break;                    // 1000
                case 19: res = 9; break;                    // 1001
                case 22: res = 10; break;                    // 1010
                case 23: res = 11; break;                    // 1011
                case 26: res = 12; break;                    // 1100
                case 27: res = 13; break;                    // 1101
                case 28: res = 14; break;                    // 1110
                case 29: res = 15; break;                    // 1111

                case 24: symbType = PDSymbType.K_CODE; res = 24; break;
                case 17: symbType = PDSymbType.K_CODE; res = 17; break;
                case 7: symbType = PDSymbType.K_CODE; res = 7; break;
                case 25: symbType = PDSymbType.K_CODE; res = 25; break;
                case 13: symbType = PDSymbType.K_CODE; res = 13; break;
                case 6: symbType = PDSymbType.K_CODE; res = 6; break;

                default: symbType = PDSymbType.ERROR; res = 0; break;
            }

            return res;
        }

        /// <summary>
        /// Treats the array as bits, most significant first: {1,0,1,1} gives 8+0+2+1 = 11. Each
        /// entry is multiplied rather than tested, so entries other than 0 or 1 add their weighted
        /// value too. An empty array returns 0.
        /// </summary>
        public static int ConvertBintoInt(int[] bindata)
        {
            int val = 0;

            for (int i = 0; i < bindata.Length; i++)
            {
                int exp = bindata.Length - i - 1;
                val = val + (int)(bindata[i] * Math.Pow(2, exp));
            }

            return val;
        }

        /// <summary>
        /// Extracts the inclusive bit field from stopindex down to startindex by copying each bit,
        /// most significant first, into an array that ConvertBintoInt sums. Example: pdodata 0xABCD
        /// with stop 7 and start 4 reads bits 1,1,0,0 of 0xCD and returns 12. stopindex must not be
        /// below startindex, or the array length goes negative; equal indices return a single bit.
        /// </summary>
        public static int GetBitValuefromPayload(int stopindex, int startindex, uint pdodata)
        {
            int res = 0;
            int index = 0;

            int[] numberArray = new int[stopindex - startindex + 1];

            for (int i = stopindex; i >= startindex; i--)
            {
                numberArray[index] = (int)((pdodata >> i) & 1);
                index++;
            }

            res = ConvertBintoInt(numberArray);

            return res;
        }

        /// <summary>
        /// Tests one bit. C# masks a uint shift count to its low five bits, so a bitpos of 32 reads
        /// bit 0 again.
        /// </summary>
        public static bool GetBit(int bitpos, uint pdodata)
        {
            bool result = false;
            int bit = (int)((pdodata >> bitpos) & 1);

            if (bit == 1)
                result = true;

            return result;
        }

        /// <summary>
        /// Integer form of GetBit, returning 0 or 1 under the same shift rule.
        /// </summary>
        public static int GetBitVal(int bitpos, uint pdodata)
        {
            int bit = (int)((pdodata >> bitpos) & 1);

            return bit;
        }
        /// <summary>
        /// Translates a numeric role code into display text. Codes 0–5 have names, and everything
        /// else, including negatives, gives "Unknown".
        /// </summary>
        public static string GetDeviceType(int iDevID)
        {
            string device = "Unknown";

            switch (iDevID)
            {
                case 0: device = "Consumer Only"; break;
                case 1: device = "Consumer/Provider"; break;
                case 2: device = "Provider/Consumer"; break;
                case 3: device = "Provider Only"; break;
                case 4: device = "Dual Role Port"; break;
                case 5: device = "Cable"; break;
                default: device = "Unknown"; break;
            }
            return device;
        }

        /// <summary>
        /// Parses "0x"- or "0X"-prefixed text as hex and anything else as unsigned decimal. A
        /// failed parse leaves value at 0, so bad input and "0" give the same result. The UInt32 is
        /// cast to int, so in the default unchecked context inputs above int.MaxValue wrap; for
        /// example, "0xFFFFFFFF" returns -1. A null string throws inside the try, and the method
        /// returns 0.
        /// </summary>
        public static int GetValueFromHex(string str)
        {
            UInt32 value = 0;

            try
            {
                if (str.Trim().ToUpper().StartsWith("0X"))
                {
                    str = str.Remove(0, 2);
                    if (UInt32.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                    { }
                }
                else
                {
                    if (UInt32.TryParse(str, out value))
                    { }

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "USBPD : ModuleHelper : GetValueFromHex() -> ", ex);
            }

            return (int)value;

        }

        /// <summary>
        /// Estimates the low and high levels of a two-level signal from a 256-bin voltage histogram
        /// of samples stIndex (inclusive) to spIndex (exclusive). Both outputs start at the range
        /// bounds, so after an exception they stay at dMinVolt and dMaxVolt while the method
        /// returns false. Results are bin lower edges, where bin b maps to dMinVolt + b × (dMaxVolt
        /// − dMinVolt)/256. For example, a 0–1.28 V range gives 5 mV bins, and bin 40 is 0.20 V.
        /// </summary>
        public static bool CalculateVHighVLow(ISignal m_Signal, long stIndex, long spIndex, Double dMinVolt, Double dMaxVolt, out double dLowLevel, out double dHighLevel)
        {

            bool status = true;

            dHighLevel = dMaxVolt;
            dLowLevel = dMinVolt;

            try
            {
                long[] nData = new long[NUMBER_OF_HISTOGRAM_BINS];
                long[] vData = new long[NUMBER_OF_HISTOGRAM_BINS];

                double colVoltMin = dMinVolt;
                double colVoltMax = dMaxVolt;
                double colVoltIncr = (colVoltMax - colVoltMin) / 256;
                // Samples whose bin index falls outside 0–255 are not counted. Because the int
                // cast truncates toward zero, a sample less than one bin width below dMinVolt
                // still lands in bin 0.
                for (long j = stIndex; j < spIndex; j++)
                {
                    int index = (int)((m_Signal.GetSafeData(j) - colVoltMin) / colVoltIncr);
                    if (index >= 0 && index < NUMBER_OF_HISTOGRAM_BINS)
                    {
                        nData[index]++;
                        vData[index] = 0;
                    }
                }

                // Smooths each bin by adding the following bins with falling weights 0.5, 0.45,
                // and so on. With j = i+10, the inner loop covers up to nine neighbours (weights
                // down to 0.1), fewer near the top because j is capped at 255, and the total is
                // divided by 2.75. Every peak search below reads these smoothed counts.
                for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    int j = i + 10;

                    if (j >= NUMBER_OF_HISTOGRAM_BINS)
                        j = 255;

                    double k = 0.500000d;
                    double ndata = nData[i];
                    for (int l = i + 1; l < j; l++)
                    {
                        ndata += (double)nData[l] * (double)k;
                        k -= 0.050000d;
                    }
                    vData[i] = (long)(ndata / 2.75d);
                }

                // MaxLevel is the first bin holding the largest smoothed count. It is the dominant
                // level, which may turn out to be either the low or the high one.
                int MaxAmp = 0;
                int MaxLevel = 0;
                for (int i = 0; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (vData[i] > MaxAmp)
                    {
                        MaxAmp = (int)vData[i];
                        MaxLevel = i;
                    }
                }

                // Walks up from the main peak to the first bin that falls below a tenth of it,
                // marking the upper edge of that peak. It stays 0 if no bin falls that low.
                int LowerBaudLevel = 0;
                int LowerPoint = 0;
                for (int i = MaxLevel; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (vData[i] < MaxAmp / 10)
                    {
                        LowerBaudLevel = i;
                        break;
                    }
                }

                // From just past that edge, finds the strongest bin that also exceeds a tenth of
                // the main peak, i.e. the largest second peak above it. UpperBaudLevel stays 0
                // when no bin qualifies.
                double dTenthMax = 0;
                int UpperBaudLevel = 0;
                double dTenthMin = 0;
                int UpperPoint = 0;
                dTenthMax = (MaxAmp) / 10;
                for (int i = LowerBaudLevel + 1; i < NUMBER_OF_HISTOGRAM_BINS; i++)
                {
                    if (vData[i] > dTenthMax)
                    {
                        dTenthMax = vData[i];
                        UpperBaudLevel = i;
                    }
                }

                // Mirror of the two steps above, searching downward. LowerPoint is the first bin
                // below the peak that falls under a tenth of it, and UpperPoint becomes the
                // strongest qualifying bin at or below that point.
                for (int i = MaxLevel; i >= 0; i--)
                {
                    if (vData[i] < MaxAmp / 10)
                    {
                        LowerPoint = i;
                        break;
                    }
                }

                dTenthMin = MaxAmp / 10;
                UpperPoint = LowerPoint;
                for (int i = LowerPoint; i >= 0; i--)
                {
                    if (vData[i] > dTenthMin)
                    {
                        dTenthMin = vData[i];
                        UpperPoint = i;
                    }
                }


                // A zero index means no second peak was found on that side, or it sat in bin 0.
                // The method then falls back to the strongest bin in the lower 128 bins as the low
                // level and the strongest in the upper 128 as the high level.
                if (UpperPoint == 0 || UpperBaudLevel == 0)
                {
                    int MaxAmp1 = Int32.MinValue;
                    int MaxAmp2 = Int32.MinValue;
                    int MaxLevel1 = 0;
                    int MaxLevel2 = 0;

                    //segregating the histogram in 2 half cyles
                    //Lower half cycle
                    for (int i = 0; i < (NUMBER_OF_HISTOGRAM_BINS >> 1); i++)
                    {
                        if (MaxAmp1 < vData[i])
                        {
                            MaxAmp1 = (int)vData[i];
                            MaxLevel1 = i;
                        }
                    }

                    //Upper half cycle
                    for (int i = (NUMBER_OF_HISTOGRAM_BINS >> 1); i < NUMBER_OF_HISTOGRAM_BINS; i++)
                    {
                        if (MaxAmp2 < vData[i])
                        {
                            MaxAmp2 = (int)vData[i];
                            MaxLevel2 = i;
                        }
                    }

                    dLowLevel = (MaxLevel1 * colVoltIncr) + colVoltMin;
                    dHighLevel = (MaxLevel2 * colVoltIncr) + colVoltMin;
                }
                else
                {
                    // With peaks on both sides, the farther side peak is paired with the main one.
                    // If the peak below is nearer, the main peak is taken as low and the peak
                    // above as high; otherwise the main peak is high and the peak below is low.
                    // Example: main 100, above 180, below 60 gives distances 40 < 80, so low is
                    // bin 100 and high is bin 180.
                    if ((MaxLevel - UpperPoint) < (UpperBaudLevel - MaxLevel))
                    {
                        dHighLevel = ((UpperBaudLevel) * colVoltIncr) + colVoltMin;
                        dLowLevel = ((MaxLevel) * colVoltIncr) + colVoltMin;
                    }
                    else
                    {
                        dHighLevel = ((MaxLevel) * colVoltIncr) + colVoltMin;
                        dLowLevel = ((UpperPoint) * colVoltIncr) + colVoltMin;
                    }
                }

            }
            catch (Exception ex)
            {
                status = false;
                m_Host.WriteToDebugLogger(DebugModeType.Error, "USB-PD : ModuleHelper: CalculateVHighVLow() -> ", ex);
            }

            return status;
        }

        public static void LogMemoryUsage(string strMsg)
        {
        }

        /// <summary>
        /// Writes one line to a fixed debug log file. overWrite is passed as StreamWriter's append
        /// argument, so the default true adds to the file and false replaces it.
        /// </summary>
        public static void MemoryUsageInfo(string str, bool overWrite = true)
        {
            try
            {
                StreamWriter ws = new StreamWriter(@"C:\BRIVATRA\AppData\Logger2.log", overWrite);
                ws.WriteLine(str);
                ws.Close();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "USBPD : ModuleHelper : LogMemoryUsage() -> ", ex);
            }
        }

        /// <summary>
        /// With append false, the file is recreated with a header row of four counter columns and
        /// eight channel columns. With append true, one data row is added, so callers start a log
        /// with false and then use true. Rows end with a trailing comma, and ChDataLog must hold at
        /// least eight entries.
        /// </summary>
        public static void LogLSADCDebugData(LSADCDebugData debugData, bool append)
        {

            try
            {
                string valueToWrite = "";

                StreamWriter ws = new StreamWriter(@"C:\BRIVATRA\AppData\LsadcDebugLog.csv", append);
                if (!append)
                {
                    valueToWrite = "DMA Count,"+ "CLK Tick Index," + "LSADC Clk Tick," + "Estimated Tick,";
                    for (int i = 0; i < 8; i++)
                    {
                        valueToWrite += "Channel " + i.ToString() + ",";
                    }
                }
                else
                {
                    valueToWrite += debugData.m_DmaCount.ToString() + ",";
                    valueToWrite += debugData.m_TimeInd.ToString() + ",";
                    valueToWrite += debugData.m_Timestamp.ToString() + ",";
                    valueToWrite += debugData.m_EstiClkTick.ToString() + ",";
                    for (int i = 0; i < 8; i++)
                    {
                        valueToWrite += debugData.ChDataLog[i].ToString() + ",";
                    }
                }

                ws.WriteLine(valueToWrite);
                ws.Close();
              
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "USBPD : ModuleHelper : LogMemoryUsage() -> ", ex);
            }
        }

        /// <summary>
        /// Appends a titled block to the named results table: one row holding only testName, then
        /// one row per message. If the table lookup returns null, nothing is written.
        /// </summary>
        private static void AddPktListIntoTable_Msg(string tabName, string testName, List<PDMessage> msgList)
        {

            try
            {
                IResultsTable resTable = FWAppObj.FWHost.ResultsKeeper.GetTable(tabName);

                if (resTable != null)
                {
                    resTable.AddRowData(new System.Collections.ArrayList() { testName });
                    double svIndex = 0;

                    for (int i = 0; i < msgList.Count; i++)
                    {
                        System.Collections.ArrayList rKeyData = new System.Collections.ArrayList();

                        PDMessage pkt = msgList[i];

                        rKeyData.Add(pkt.sopType.ToString());
                        rKeyData.Add(pkt.msgDataRole.ToString() + "/" + pkt.msgPwrRole.ToString());
                        rKeyData.Add(pkt.msgID.ToString());
                        rKeyData.Add(pkt.msgType.ToString());
                        rKeyData.Add(pkt.MsgDesc);

                        string pktRefStart = FormatTime(pkt.dStartTime, Units.S);
                        rKeyData.Add(pktRefStart);

                        string pktRefStop = FormatTime(pkt.dStopTime, Units.S);
                        rKeyData.Add(pktRefStop);

                        // Direction column: "T->" for tester messages and "    <-D" for the
                        // others. Invalid messages get a blank, whichever side sent them, because
                        // that check runs last.
                        string strDirection = "T->";
                        if (!pkt.IsTesterMsg)
                            strDirection = "    <-D";
                        if (pkt.msgType == MsgType.Invalid)
                            strDirection = " ";
                        rKeyData.Add(strDirection);

                        rKeyData.Add(((int)pkt.msgType).ToString());
                        rKeyData.Add("0x" + pkt.Header.ToString("X").PadLeft(4, '0'));

                        // Payload entries are written as hex padded to at least eight digits, each
                        // followed by '-', e.g. "0x0000012C-".
                        string strData = "";
                        for (int j = 0; j < pkt.PdoByteList.Count; j++)
                        {
                            strData = strData + "0x" + pkt.PdoByteList[j].ToString("X").PadLeft(8, '0') + "-";
                        }

                        rKeyData.Add(strData);
                        rKeyData.Add("");
                        rKeyData.Add("");

                        // Gap column: the first row gets the integer 0. Each later row gets the
                        // time from the previous message's stop index to this one's start index.
                        // For example, stop 1000 and start 1300 at a 1e-8 s sample interval give
                        // 3e-6 s, shown as "3.00000000 µS".
                        if (i == 0)
                        {
                            svIndex = pkt.dStopIndex;
                            rKeyData.Add(0);
                        }
                        else
                        {
                            double val = (pkt.dStartIndex - svIndex) * pkt.dSampleInt;
                            rKeyData.Add(FormatTime(val, Units.S));
                            svIndex = pkt.dStopIndex;
                        }

                        rKeyData.Add(msgList[i].GetError());

                        resTable.AddRowData(rKeyData);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PDProtocolDecode : AddPktListIntoTable_Msg", ex);
            }
        }

        /// <summary>
        /// When append is false, the file is recreated holding only the current date and time.
        /// Otherwise the method adds a line stamped by GetTime_CPU with str and, when raw bytes are
        /// given, a second line of two-digit hex bytes separated by spaces.
        /// </summary>
        public static void LogDMA_DebugData(string str, byte[] arrRawData, bool append)
        {

            try
            {
                string valueToWrite = "";

                StreamWriter ws = new StreamWriter(@"C:\BRIVATRA\AppData\LsadcDMA_DebugLog.log", append);

                if (!append)
                {
                    valueToWrite = DateTime.Now.ToString();
                }
                else
                {
                    valueToWrite = GetTime_CPU() + " : " + str;

                    if (arrRawData != null)
                    {
                        string strRawData = "";

                        for (int i = 0; i < arrRawData.Length; i++)
                        {
                            strRawData = strRawData + arrRawData[i].ToString("X").PadLeft(2, '0') + " ";
                        }

                        valueToWrite = valueToWrite + "\n" + strRawData;
                    }
                }

                ws.WriteLine(valueToWrite);
                ws.Close();

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "USBPD : ModuleHelper : LogDMA_DebugData() -> ", ex);
            }
        }

        /// <summary>
        /// Dumps a message list as fixed-width, comma-separated text to a protocol log file. A
        /// non-empty str is written first as a caption followed by a rule line, and a null list
        /// closes the file after that caption. Each call also posts the short date to the host
        /// logger at Error level.
        /// </summary>
        public static void LogProtocolData(string str, List<PDMessage> list, bool append = true)
        {

            try
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, DateTime.Now.ToShortDateString(), DebLogIdentifierHost.None);

                StreamWriter ws = new StreamWriter(@"C:\BRIVATRA\AppData\ProtLog.log", append);

                if (str != "")
                {
                    ws.WriteLine(str);
                    ws.WriteLine("#########################################################################################");
                }

                if (list == null)
                {
                    ws.Close();
                    return;
                }

                int strWidth = 20;

                for (int i = 0; i < list.Count; i++)
                {
                    string valueToWrite = "";

                    // Columns: 1-based row number, SOP type, data/power roles, ID, type, data
                    // rate, start and stop times, start and stop tick indices, description, header
                    // and payload. The data rate goes through FormatNumber with Units.S, so it
                    // gets a prefix but no unit. The tick indices go through FormatTime, so they
                    // carry an "S" like the times.
                    valueToWrite = valueToWrite + (i + 1).ToString().PadRight(5) + ",";
                    valueToWrite = valueToWrite + (list[i].sopType.ToString()).PadRight(10) + ",";
                    valueToWrite = valueToWrite + (list[i].msgDataRole.ToString() + "/" + list[i].msgPwrRole.ToString()).ToString().PadRight(20) + ",";
                    valueToWrite = valueToWrite + (list[i].msgID.ToString()).PadRight(4) + ",";
                    valueToWrite = valueToWrite + (list[i].msgType.ToString()).PadRight(strWidth) + ",";
                    valueToWrite = valueToWrite + FormatNumber(list[i].dDataRate, Units.S).ToString().PadRight(10) + ",";
                    valueToWrite = valueToWrite + FormatTime(list[i].dStartTime, Units.S).ToString() + ",";
                    valueToWrite = valueToWrite + FormatTime(list[i].dStopTime, Units.S).ToString() + ",";
                    valueToWrite = valueToWrite + FormatTime(list[i].StartTickIndex, Units.S).ToString() + ",";
                    valueToWrite = valueToWrite + FormatTime(list[i].StopTickIndex, Units.S).ToString() + ",";
                    valueToWrite = valueToWrite + (list[i].MsgDesc.ToString()).PadRight(strWidth) + ",";

                    valueToWrite = valueToWrite + ("0x" + list[i].Header.ToString("X").PadLeft(4, '0')).ToString().PadRight(10) + ",";

                    string strData = "";
                    for (int j = 0; j < list[i].PdoByteList.Count; j++)
                    {
                        // Payload bytes here are padded to two hex digits, unlike the eight-digit
                        // entries in the results table.
                        strData = strData + "0x" + list[i].PdoByteList[j].ToString("X").PadLeft(2, '0') + "-";
                    }

                    valueToWrite = valueToWrite + strData.PadRight(30) + ",";

                    ws.WriteLine(valueToWrite);
                }

                ws.Close();

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "USBPD : ModuleHelper : LogMemoryUsage() -> ", ex);
            }

        }

        /// <summary>
        /// Truncates toward zero at three decimals rather than rounding: 1.2349 gives 1.234 and
        /// -1.2349 gives -1.234. An exception caught here yields -1.
        /// </summary>
        public static double RoundOff3digits(double value)
        {
            double outvalue = -1;

            try
            {
                int val = ((int)(value * 1000));
                outvalue = (double)val / (double)1000;
            }
            catch (Exception ex)
            {
                outvalue = -1;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ModuleHelper->  RoundOff3digits()" + ex, DebLogIdentifierHost.None);
            }

            return outvalue;
        }

        /// <summary>
        /// A value of exactly 5 gets a fixed window of 4.75 to 5.45, whatever iTolerancePerc is.
        /// Any other value gets a symmetric band; for example, 9 with 5 gives a tilt of 0.45 and
        /// limits of 8.55 to 9.45. The product is computed as a double, so small percentages are
        /// not lost to integer division.
        /// </summary>
        public static void GetValueLimits(double vltValue, int iTolerancePerc, out double minLimit, out double maxLimit)
        {
            try
            {
                if (vltValue == 5)
                {
                    minLimit = 4.75;
                    maxLimit = 5.45;
                }
                else
                {
                    double tiltLimit = (vltValue * iTolerancePerc) / 100;
                    minLimit = vltValue - tiltLimit;
                    maxLimit = vltValue + tiltLimit;
                }
            }
            catch (Exception ex)
            {
                minLimit = vltValue;
                maxLimit = vltValue;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ModuleHelper->  GetVoltageLimits()" + ex, DebLogIdentifierHost.None);
            }
        }

        /// <summary>
        /// Builds a timestamped CSV name from DateTime.Now.ToString() with '/' and ':' replaced by
        /// '_', so the exact name depends on the current culture and may contain spaces. The method
        /// creates the target folder if needed but not the file. If that step throws, only the bare
        /// file name is returned.
        /// </summary>
        public static string GenerateValidationFile()
        {
            string strFileNameStart = DateTime.Now.ToString().Replace('/', '_').Replace(':', '_');

            string strFileName = "PDC2_PktStreaming" + strFileNameStart + ".csv";

            try
            {
                string strFileAppPath = @"C:\Temp\USB_PD\";
                if (!Directory.Exists(strFileAppPath)) Directory.CreateDirectory(strFileAppPath);
                strFileName = strFileAppPath + strFileName;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "CClineStreamerData : GenerateValidationFile() - " + ex.ToString(), DebLogIdentifierHost.None);
            }

            return strFileName;

        }

        /// <summary>
        /// Builds a compact clock stamp for log lines by joining current-time fields with
        /// underscores, without zero padding, so its length varies with the time of day.
        /// </summary>
        public static string GetTime_CPU()
        {
            string TimeST = "";
            TimeST = TimeST + System.DateTime.Now.Hour.ToString();
            TimeST = TimeST + "_" + System.DateTime.Now.Hour.ToString();
            TimeST = TimeST + "_" + System.DateTime.Now.Minute.ToString();
            TimeST = TimeST + "_" + System.DateTime.Now.Second.ToString();
            TimeST = TimeST + "_" + System.DateTime.Now.Millisecond.ToString();
            return TimeST;
        }


    }


}
