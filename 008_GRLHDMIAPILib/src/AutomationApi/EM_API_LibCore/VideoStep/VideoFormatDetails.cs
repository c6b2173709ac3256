using System;

namespace LanriNex
{
    /// <summary>
    /// Holds the two bounds for one timing value. The comparison against them is done by callers;
    /// this class only stores them.
    /// </summary>
    public class LIMITER
    {
        /// <summary>
        /// Lowlimit is used to check for &lt; lowlimit
        /// </summary>
        public double LowLimit = 0;
        /// <summary>
        /// HighLimit is used to check for &gt; high limit
        /// </summary>
        public double HighLimit = 0;

        /// <summary>
        /// Constructor sets the low and the high limit
        /// </summary>
        /// <param name="lowlimit">lowlimit is used to check for &lt; lowlimit</param>
        /// <param name="highlimit">HighLimit is used to check for &gt; high limit</param>
        public LIMITER(double lowlimit, double highlimit)
        {
            this.LowLimit = lowlimit;
            this.HighLimit = highlimit;
        }
        /// <summary>
        /// Constructor sets both to nolimit will result that the value must be = nolimit
        /// </summary>
        /// <param name="nolimit">value has to be equal the set value</param>
        public LIMITER(double nolimit)
        {
            // With both bounds equal, the accepted range shrinks to a single exact value.
            this.LowLimit = nolimit;
            this.HighLimit = nolimit;
        }
    }
    /// <summary>
    /// Pairs a CEA format number with its aspect ratio, because the default format uses number 1
    /// together with 4:3.
    /// </summary>
    public class CEA_CODE
    {
        /// <summary>
        /// format number
        /// </summary>
        public int FormatNumber = 0;
        /// <summary>
        /// aspect ratio code
        /// </summary>
        public ASPECTRATIO AspectRatio;
        /// <summary>
        /// constructor for cea code
        /// </summary>
        /// <param name="formatNumber">CEA format number</param>
        /// <param name="aspectRatio">aspect ratio of the format</param>
        public CEA_CODE(int formatNumber, ASPECTRATIO aspectRatio)
        {
            this.FormatNumber = formatNumber;
            this.AspectRatio = aspectRatio;
        }
    }
    /// <summary>
    /// The field initializers describe a complete 640 x 480p @ 60 Hz format, so the parameterless
    /// constructor yields a usable default.
    /// </summary>
    public class VideoFormatDetails
    {
       public string Format = "640 x 480p @ 60 Hz";
       public CEA_CODE CEA_Code = new CEA_CODE(1, ASPECTRATIO.AR4_3);
       public double PIXEL_CLOCK = 25.2e6;
        public Int32 H_TOTAL_PIXELS = 800;
        /// <summary>
        /// Horizontal blanking is 800 - 640 = 160 clocks. That is 16 before hsync, 96 of hsync, and
        /// the remaining 48 after it.
        /// </summary>
        public Int32 H_ACTIVE_PIXELS = 640;
       public Int32 VID_TO_HS_CLOCKS = 16;
       public POLARITY HS_POLARITY = POLARITY.NEGATIVE;
       public Int32 HS_LEN_CLOCKS = 96;
       /// <summary>
       /// Holds 60, which matches the "@ 60 Hz" in Format, while the pixel clock itself is in
       /// PIXEL_CLOCK.
       /// </summary>
       public double PixelClockRate_Hz = 60;

       // vertical signal timing details
       public LIMITER V_TOTAL = new LIMITER(1050);
       public LIMITER V_ACTIVE = new LIMITER(1005);
       public Int32 VS_TO_VID = 35;
       public Int32 VS_LEN = 2;
       public POLARITY VS_POLARITY = POLARITY.NEGATIVE;
       /// <summary>
       /// A single-value limiter, so only an offset of exactly 0 fits.
       /// </summary>
       public LIMITER HV_OFFSET = new LIMITER(0);
       /// <summary>
       /// Results start as passing with empty error strings. ResetVideoStepResults must restore
       /// exactly these defaults, so keep the two lists in sync when adding a field.
       /// </summary>
       public bool H_TOTAL_PIXELS_RESULT = true;
        public bool H_ACTIVE_PIXELS_RESULT = true;
        public bool VID_TO_HS_CLOCKS_RESULT = true;
        public bool HS_POLARITY_RESULT = true;
        public bool HS_LEN_CLOCKS_RESULT = true;
        public bool V_TOTAL_RESULT = true;
        public bool V_ACTIVE_RESULT = true;
        public bool VS_TO_VID_RESULT = true;
        public bool VS_LEN_RESULT = true;
        public bool VS_POLARITY_RESULT = true;
        public string H_TOTAL_PIXELS_ERROR_STRING = "";
        public string H_ACTIVE_PIXELS_ERROR_STRING = "";
        public string VID_TO_HS_CLOCKS_ERROR_STRING = "";
        public string HS_POLARITY_ERROR_STRING = "";
        public string HS_LEN_CLOCKS_ERROR_STRING = "";
        public string V_TOTAL_ERROR_STRING = "";
        public string V_ACTIVE_ERROR_STRING = "";
        public string VS_TO_VID_ERROR_STRING = "";
        public string VS_LEN_ERROR_STRING = "";
        public string VS_POLARITY_ERROR_STRING = "";


        /// <summary>
        /// constructor for videoStepDetails
        /// </summary>
        public VideoFormatDetails()
        {
            
        }
        /// <summary>
        /// constructors that fills all the videoStepDetails details
        /// </summary>
        /// <param name="sFormat">format description</param>
        /// <param name="pixelclockRate">pixel clock Rate</param>
        /// <param name="cea_code">CEA code</param>
        /// <param name="pixelclock">pixel clock</param>
        /// <param name="hTotalPix">h total pixels</param>
        /// <param name="hActivePix">h active pixels</param>
        /// <param name="vid_2_Hs">video to hsync clocks</param>
        /// <param name="hs_Polarity">horizontal polarity</param>
        /// <param name="hs_len_Clk">hsync length in clocks</param>
        /// <param name="v_total">v total limiter</param>
        /// <param name="vActive">v active limiter</param>
        /// <param name="vs_2_vid">vsync to video</param>
        /// <param name="vs_Len">sync pulse width</param>
        /// <param name="vs_Polarity">vertical sync polarity</param>
        /// <param name="hv_offset">horizontal vertical clock offsett limiter</param>
        public VideoFormatDetails(string sFormat, double pixelclockRate, CEA_CODE cea_code, double pixelclock, Int32 hTotalPix, Int32 hActivePix, Int32 vid_2_Hs, POLARITY hs_Polarity, Int32 hs_len_Clk, LIMITER v_total, LIMITER vActive, Int32 vs_2_vid, Int32 vs_Len, POLARITY vs_Polarity, LIMITER hv_offset)
        {
            // No null checks are made. cea_code and the limiters are stored by reference, so later
            // changes to those objects show up here. Result fields keep their passing defaults.
            this.Format = sFormat;
            this.CEA_Code = cea_code;
            this.PixelClockRate_Hz = pixelclockRate;
            this.H_ACTIVE_PIXELS = hActivePix;
            this.H_TOTAL_PIXELS = hTotalPix;
            this.VID_TO_HS_CLOCKS = vid_2_Hs;
            this.HS_POLARITY = hs_Polarity;
            this.HS_LEN_CLOCKS = hs_len_Clk;
            this.PIXEL_CLOCK = pixelclock;
            this.V_TOTAL = v_total;
            this.V_ACTIVE = vActive;
            this.VS_TO_VID = vs_2_vid;
            this.VS_LEN = vs_Len;
            this.VS_POLARITY = vs_Polarity;
            this.HV_OFFSET = hv_offset;
        }

        /// <summary>
        /// Returns every result to passing and clears every error string before a new check run.
        /// </summary>
        internal void ResetVideoStepResults()
        {
            this.H_TOTAL_PIXELS_RESULT = true;
            this.H_ACTIVE_PIXELS_RESULT = true;
            this.VID_TO_HS_CLOCKS_RESULT = true;
            this.HS_POLARITY_RESULT = true;
            this.HS_LEN_CLOCKS_RESULT = true;
            this.V_TOTAL_RESULT = true;
            this.V_ACTIVE_RESULT = true;
            this.VS_TO_VID_RESULT = true;
            this.VS_LEN_RESULT = true;
            this.VS_POLARITY_RESULT = true;
            this.H_TOTAL_PIXELS_ERROR_STRING = "";
            this.H_ACTIVE_PIXELS_ERROR_STRING = "";
            this.VID_TO_HS_CLOCKS_ERROR_STRING = "";
            this.HS_POLARITY_ERROR_STRING = "";
            this.HS_LEN_CLOCKS_ERROR_STRING = "";
            this.V_TOTAL_ERROR_STRING = "";
            this.V_ACTIVE_ERROR_STRING = "";
            this.VS_TO_VID_ERROR_STRING = "";
            this.VS_LEN_ERROR_STRING = "";
            this.VS_POLARITY_ERROR_STRING = "";
        }

        
    }
}
