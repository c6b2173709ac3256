using Brivatra.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AppFrameWork;

namespace HDMIProtocolDecode
{
    /// <summary>
    /// A class for providing support methods.
    /// </summary>
    public static class SRDecoderHelper
    {
        /// <summary>
        /// To indicate if the file were having packet is a GPKT file.
        /// </summary>
        public static bool isGPKTFileType = false;

        /// <summary>
        /// To determine if the environment is online or offline.
        /// </summary>
        public static bool IsOfflineMode = false;

        /// <summary>
        /// The SB register space.
        /// </summary>
        public static Dictionary<string, string> dictSBRegSpace = new Dictionary<string, string>();

        /// <summary>
        /// The PktDataMang.
        /// </summary>
        public static PacketDataManager PktDataMang = new PacketDataManager();

        public static List<PacketInfo> sortedPacketsList = new List<PacketInfo>();

        /// <summary>
        /// The total packets.
        /// </summary>
        public static int totalPacketCount = 0;

        /// <summary>
        /// The total CC Packets.
        /// </summary>
        public static int CCPacketCnt = 0;

        /// <summary>
        /// The total SBU Packets.
        /// </summary>
        public static int SBUPacketCnt = 0;

        public static int AUXPacketCnt = 0;

        public static int LOL1PacketCnt = 0;

        public static int CCPktPrevIndex = 0;

        public static int SBPktPrevIndex = 0;

        public static int AUXPktPrevIndex = 0;

        /// <summary>
        /// The FW Assert count.
        /// </summary>
        public static int FWAssertCnt = 0;

        /// <summary>
        /// The StopExecution.
        /// </summary>
        public static bool StopExecution = false;

        /// <summary>
        /// The TransactionCnt.
        /// </summary>
        public static int TransactionCnt = 0;

        /// <summary>
        /// To provide the debug data flag.
        /// </summary>
        public static bool LogDebugData = false;

        /// <summary>
        /// Field initializers run before this body, so these assignments leave the same empty list,
        /// new manager and online mode that the declarations already set.
        /// </summary>
        static SRDecoderHelper()
        {
            sortedPacketsList = new List<PacketInfo>();
            PktDataMang = new PacketDataManager();
            IsOfflineMode = false;
        }

        /// <summary>
        /// Updates a SB Register space dictionary.
        /// </summary>
        /// <param name="metaData">The meta data</param>
        public static void UpdateSBRegSpaceDict(List<RegisterMetadata> metaData)
        {
            foreach (RegisterMetadata node in metaData)
            {
                if (string.Equals(node.FieldName, "SB RegisterFields"))
                {
                    List<SubField> subField = node.SubFields;
                    // The dictionary is replaced, not cleared, for each node named "SB
                    // RegisterFields", so only the last such node's addresses remain. A repeated
                    // Address within one node makes Add throw, and nothing here catches it.
                    SRDecoderHelper.dictSBRegSpace = new Dictionary<string, string>();
                    foreach (SubField field in subField)
                    {
                        SRDecoderHelper.dictSBRegSpace.Add(field.Address, field.SubFieldName);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a given data to a file.
        /// </summary>
        /// <param name="fileToWrite">The file.To provide the file name and path where the given data should be appended.</param>
        /// <param name="transactionBytes">The Transaction byte data to append.</param>
        public static void AppendToFile(string fileToWrite, byte[] transactionBytes)
        {
            // FileMode.Append creates the file if it does not exist and writes after any existing
            // content.
            using (FileStream outSb = new FileStream(fileToWrite, FileMode.Append, FileAccess.Write))
            {
                outSb.Write(transactionBytes, 0, transactionBytes.Length);
                outSb.Close();
            }
        }

        /// <summary>
        /// To provide the #comboBoxEntries description.
        /// </summary>
        /// <param name="sField">To provide the SubField node.</param>
        /// <param name="DecodeValue">To provide the decode value.</param>
        /// <returns>The description value.</returns>
        public static string GetSBComboBoxDesc(SubField sField, object DecodeValue)
        {
            string subFieldDesc = "";

            if (sField.ComboBoxEntries != null && sField.ComboBoxEntries.Count > 0)
            {
                // The "X" entry is the fallback description: it stays only if no numeric key
                // matches DecodeValue.
                if (sField.ComboBoxEntries.ContainsKey("X"))
                {
                    subFieldDesc = sField.ComboBoxEntries["X"];
                }

                foreach (var cbeNode in sField.ComboBoxEntries)
                {
                    // Keys that do not parse as an int, including "X", are skipped.
                    if (int.TryParse(cbeNode.Key.Trim(), out int keyValue))
                    {
                        // The comparison is bound at run time to DecodeValue's actual type. A type
                        // that cannot be compared with int throws here, uncaught.
                        if (keyValue == (dynamic)DecodeValue)
                        {
                            subFieldDesc = cbeNode.Value;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The same text is returned as the description when the entry table is null or
                // empty.
                subFieldDesc = "ComboBoxEntries not available";
                FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Warning, "GetSBComboBoxDesc() > ComboBoxEntries not available");
            }

            return subFieldDesc;
        }

        /// <summary>
        /// To provide the #Timestamps suitable to display.
        /// </summary>
        /// <param name="timeInSec">The time stamp in sec.</param>
        /// <returns>The formatted timestamp.</returns>
        public static string GetTimeFormattedText_ms_us_ns(double timeInSec)
        {
            string textToDisplay = "";
            // Any failure returns the empty string.
            try
            {
                // The cast truncates toward zero. Example: 2.5 gives seconds 2 and decimalPart
                // 0.5.
                double seconds = (int)timeInSec;
                double decimalPart = timeInSec - seconds;

                // For non-negative input, D9 pads to nine digits so the two inserts split ms, us
                // and ns. Example: 0.5 s becomes "500000000", then "500:000:000", and with 2
                // seconds the result is "2:500:000:000".
                string decimalString = ((long)(decimalPart * 1000000000.0)).ToString("D9");

                if (decimalString.Length > 3)
                    decimalString = decimalString.Insert(3, ":");
                if (decimalString.Length > 7)
                    decimalString = decimalString.Insert(7, ":");

                textToDisplay = ((int)seconds).ToString() + ":" + decimalString;
                textToDisplay = textToDisplay.Split('.')[0];
            }
            catch (Exception ex)
            {

            }
            return textToDisplay;
        }

        /// <summary>
        /// To provide the register description based on the type.
        /// </summary>
        /// <param name="regType">To provide the register type.</param>
        /// <returns>The register description.</returns>
        public static string GetDescriptionForRegisterEnum(int regType)
        {
            string description = string.Empty;
            try
            {
                if (Enum.IsDefined(typeof(RegisterAddressType), regType))
                {
                    description = AppFrameWork.EnumHelper.GetEnumDescription((RegisterAddressType)regType);
                }
                else
                {
                    // GetValues returns the members ordered by value. The loop stops at the first
                    // member above regType and takes the one before it, the member whose range
                    // regType falls in. Below the smallest member the smallest is used. Above the
                    // largest the description stays empty. Example: with members 0, 16 and 32,
                    // regType 20 takes member 16's description.
                    RegisterAddressType[] types = Enum.GetValues<RegisterAddressType>();

                    for (int i = 0; i < types.Length; i++)
                    {
                        if (i == 0)
                        {
                            if (regType < (int)types[i])
                            {
                                description = AppFrameWork.EnumHelper.GetEnumDescription(types[i]);
                                break;
                            }
                        }
                        else
                        {
                            if (regType < (int)types[i])
                            {
                                description = AppFrameWork.EnumHelper.GetEnumDescription(types[i - 1]);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
            return description;
        }
    }
}
