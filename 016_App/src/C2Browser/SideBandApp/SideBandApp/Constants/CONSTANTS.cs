/*
 * Central lookup values for the side-band UI: color codes per key, column width strings, a list of
 * packet types, test labels, and single values for an image path, a time gap and a tooltip. All
 * members are static and shared by every caller. The dictionaries use the default string comparer,
 * so keys match case-sensitively and "sbu" would not find "SBU".
 */
using System.Collections.Generic;

namespace SideBandApp.Constants
{
    public static class CONSTANTS
    {
        public static readonly IDictionary<string, string> COLORS = new Dictionary<string, string>    
        {
            { "SBU", "#F0E68C" },
            { "L0L1","#d1a5ff" },
            { "CC", "#9abed4" }
        };

        /// <summary>
        /// Widths are CSS length strings, most as percentages and TimeStamp as a fixed pixel value.
        /// Unlike COLORS, this field is not readonly, so the reference itself can be replaced at
        /// run time.
        /// </summary>
        public static Dictionary<string,string> TableColumn = new Dictionary<string, string>
        {
            { "PacketIndex", "4%" },
            { "PacketType", "8%" },
            { "TimeStamp", "250px" },
            { "PacketName", "10%" },
            { "PacketDescription", "28%" },
            { "Error","9%" },
            { "HeaderList","50%" },
        };

        /// <summary>
        /// Like TableColumn, this list and the next are not readonly, so any caller can reassign or
        /// modify them for every other user.
        /// </summary>
        public static List<string> PACKET_TYPE = new List<string>()
        {
            "Packet",
            "Transaction"
        };

        public static List<string> ANAYZER_TEST_SUMMARY = new List<string>()
        {
             "Test 1",
             "Test 2",
             "Test 3",
             "Test 4",
             "Test 5",
             "Test 6",
             "Test 7",
             "Test 8",
             "Test 9"
        };
        public static readonly IDictionary<string, string> TableColumnCollapse = new Dictionary<string, string>
        {
           { "TimeStamp", "9%" },
            { "TransType", "9%" },
            { "TransDescription","15%" },
        };

   
        public static readonly string PACKET = "Packet";

        public static readonly string IMAGES_PATH = "../../images/";

        public static readonly int LIVE_MODE_TIME_GAP = 500;

        /// <summary>
        /// SB and SBU share one color, and L0L1 and AUX share another. SBU here differs from its
        /// entry in COLORS, so the two maps cannot be used interchangeably.
        /// </summary>
        public static readonly IDictionary<string, string> ARROW_COLORS = new Dictionary<string, string>
        {
            { "SB", "#eda910" },
            { "L0L1","#d1a5ff" },
            { "CC", "#9abed4" },
            {"SBU","#eda910"},
            {"AUX", "#d1a5ff"}
        };

        public static readonly string UPLOAD_TOOLTIP_MSG = "Decode capture from file. \n\n Place the capture(.txt) file in \"SideBandApp/AppData/\"";
    }
}
