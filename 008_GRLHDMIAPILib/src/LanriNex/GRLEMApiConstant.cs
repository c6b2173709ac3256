/*
 * Defines the value sets used to describe HDMI video timing: aspect ratio, HDMI version, sync
 * polarity and 3D or 4K frame structure, along with one static class of sink capability flags. The
 * enums carry plain integer values, and several members are aliases that share a value with
 * another member. The flag class keeps one process-wide set of booleans that any code can read or
 * write.
 */
namespace LanriNex
{
    /// <summary>
    /// Numbering starts at 1, so a default or zeroed ASPECTRATIO (0) matches no named member and
    /// should be treated as unset.
    /// </summary>
    public enum ASPECTRATIO
    {
        AR4_3 = 1,
        AR16_9 = 2,
        AR64_27 = 3,
        AR256_135 = 4,
        /// <summary>
        /// These underscore-prefixed names are aliases with identical values, for example _16_9_AR
        /// == AR16_9 == 2. Enum.ToString can return either name for a shared value, so compare by
        /// value rather than by name.
        /// </summary>
        _4_3_AR = AR4_3,
        _16_9_AR = AR16_9,
        _64_27_AR = AR64_27,
        _256_135_AR = AR256_135
    };
    /// <summary>
    /// Version_1_4 is 0, so an uninitialized HDMI_Version reads as 1.4; Version_2_0 takes 1
    /// implicitly.
    /// </summary>
    public enum HDMI_Version
    {
        Version_1_4 = 0,
        Version_2_0,
    }
    /// <summary>
    /// POSITIVE is 0 and is therefore the default; NEGATIVE is 1 and UNKNOWN is 2.
    /// </summary>
    public enum POLARITY
    {
        POSITIVE = 0,
        NEGATIVE,
        UNKNOWN,
        /// <summary>
        /// Alias of NEGATIVE, value 1; both spellings compare equal.
        /// </summary>
        Negetive = NEGATIVE,
    };
    /// <summary>
    /// Every flag starts false and keeps whatever value was last assigned, shared by all callers in
    /// the process. Nothing here resets the flags, so a caller that parses a new sink must clear or
    /// overwrite each one itself.
    /// </summary>
    public static class HDMI20_CDF_FIELDS
    {        
        public static bool HDMI_20_CDF_SINK_ABOVE_340 = false;//Above 340Mcsc
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420 = false;//Y420 Support,
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_VIDEO_FORMATTS = false;
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_YCC = false;
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_CYCC = false;
        public static bool HDMI_20_CDF_SINK_SCDC_Read_Request = false;
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 = false;
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12 = false;
        public static bool HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16 = false;
        public static bool HDMI_20_CDF_SINK_ONE_BIT_3D_AUDI0 = false;
        public static bool HDMI_20_CDF_SINK_ONE_BIT_MS_AUDIO_MIXED = false;
        public static bool HDMI_20_CDF_SINK_3D_AUDI0 = false;
        public static bool HDMI_20_CDF_SINK_MS_AUDIO_MIXED = false;
        public static bool HDMI_20_CDF_SINK_INDEPVIEW = false;
        public static bool HDMI_20_CDF_SINK_VIDEO_FORMATS_21BY9 = false;
        public static bool HDMI_20_CDF_SINK_SCDC = false;//SCDC SUPPORTED,
        public static bool HDMI_20_CDF_SINK_OSD_DISPARITY = false;
        public static bool HDMI_20_CDF_SINK_DUALVIEW = false;
        public static bool HDMI_20_CDF_SINK_LTE_340_MCSC_SCRAMBLING = false;
       //HDMI2.0 Spec- Sec2.2 Table 7-41: Video Formats supported by a Sink
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_65 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_66 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_67 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_68 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_69 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_70 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_71 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_72 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_73 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_74 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_75 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_76 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_77 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_78 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_79 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_80 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_81 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_82 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_83 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_84 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_85 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_86 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_87 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_88 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_89 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_90 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_91 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_92 = false;
        /// <summary>
        /// The 107 here is separate from HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_107 below;
        /// setting one does not change the other.
        /// </summary>
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_103 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_104 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_105 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_106 = false;
        public static bool HDMI_20_CDF_SINK_Video_Formats_21by9_107 = false;
        //Table 7-75: Y-only Video Formats supported by a Sink
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_96 = false;
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_97 = false;
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_101 = false;
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_102 = false;
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_107 = false;
        /// <summary>
        /// Declared after 107, but static fields with constant initializers do not depend on
        /// declaration order.
        /// </summary>
        public static bool HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_106 = false;
    }
    /// <summary>
    /// Implicit numbering gives DEFAULT 0 through UNKNOWN 5.
    /// </summary>
    public enum VIDEO_FORMAT_STRUCTURE
    {
        DEFAULT,        
        FRAME_PACKING,
        SIDE_BY_SIDE_HALF,
        TOP_AND_BOTTOM,
        TYPE_4K_2K,     
        UNKNOWN,
        /// <summary>
        /// Alias of DEFAULT, value 0, so a zeroed value reads as both DEFAULT and CTA_DTD.
        /// </summary>
        CTA_DTD = DEFAULT
    }
}
