namespace SelvaDex.ClassModule
{
    /// <summary>Parameters of the tester's FVT mode (BrivatraSBController.EnterInFVT).</summary>
    public class FVTParameters
    {
        /// <summary>
        /// Each setting is a raw byte, and nothing here checks its range.
        /// </summary>
        public byte LTCRData { get; set; }
        public byte BypassFLL { get; set; }
    }
}
