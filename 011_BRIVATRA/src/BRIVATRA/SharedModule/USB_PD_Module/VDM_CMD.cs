/*
 * Names Vendor Defined Message commands as integer codes, with several aliases sharing each value
 * so that different spellings compare equal. Codes 0 to 6 follow the structured VDM command
 * numbers of USB Power Delivery, 16 and 17 are the DisplayPort status and configure commands, and
 * codes from 32 up lie above what a 5-bit command field can hold.
 */
namespace SelvaDex
{
    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    [System.Serializable]
    public enum VDM_CMD
    {
        Reserved = 0,
        CMD_DISCOVER_IDENT = 1,
        Discover_ID = CMD_DISCOVER_IDENT,
        Discover_Identity = Discover_ID,
        DISCOVER_IDENTITY = Discover_ID,
        DisoverIdentity = Discover_ID,
        Discover_SVID = 2,
        Discover_SVIDs = Discover_SVID,
        Discover_SVIDS = Discover_SVID,
        DISCOVER_SVIDS = Discover_SVID,
        DisoverSVIDs = Discover_SVID,
        Discover_MODES = 3,
        /// <summary>
        /// Discover_Modes refers to Discover_Mode, which is declared on the next line; C# enums
        /// allow this forward reference, so both resolve to 3.
        /// </summary>
        Discover_Modes = Discover_Mode,
        Discover_Mode = Discover_MODES,
        DISCOVERMODE = Discover_Mode,
        DisoverModes = Discover_Mode,
        Enter_Mode = 4,
        ENTER_MODE = Enter_Mode,
        Exit_Mode = 5,
        Attention = 6,
        /// <summary>
        /// Unknown and its three aliases all equal 7, and no member takes a value from 8 to 15.
        /// </summary>
        Unknown = 7,
        NONE = Unknown,
        VDM_CMD_NONE = Unknown,
        NoAction = Unknown,
        DP_StatusUpdate = 16,
        DisplayPort_Status = DP_StatusUpdate,
        DisplayPort_Status_Update = DP_StatusUpdate,
        DisplayPort_Configuration = 17,
        DP_Configure = DisplayPort_Configuration,
        DisplayPort_Configure = DP_Configure,

        /// <summary>
        /// Codes 18 to 31 fill out the rest of the SVID-specific block that starts at 16.
        /// </summary>
        SVID_Specific_18 = 18,
        SVID_Specific_19 = 19,
        SVID_Specific_20 = 20,
        SVID_Specific_21 = 21,
        SVID_Specific_22 = 22,
        SVID_Specific_23 = 23,
        SVID_Specific_24 = 24,
        SVID_Specific_25 = 25,
        SVID_Specific_26 = 26,
        SVID_Specific_27 = 27,
        SVID_Specific_28 = 28,
        SVID_Specific_29 = 29,
        SVID_Specific_30 = 30,
        SVID_Specific_31 = 31,
        SVID_Cable = 32,

        Discover_Modes_SVID2 = 33,

        Discover_Modes_SVID3 = 34,

        Discover_Modes_SVID4 = 35,

        Discover_Modes_SVID5 = 36,

        Discover_Modes_SVID6 = 37,

        Discover_Modes_SVID7 = 38,

        Discover_Modes_SVID8 = 39,

        Discover_Modes_SVID9 = 40,

        Discover_Modes_SVID10 = 41,

        Discover_Modes_SVID11 = 42,

        Discover_Modes_SVID12 = 43,

        /// <summary>
        /// Unstructured_VDM and its alias UVDM both equal 44.
        /// </summary>
        Unstructured_VDM = 44,
        UVDM = Unstructured_VDM,
    }
}
