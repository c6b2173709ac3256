using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// Used for New UI , saved as XML, do not change
    /// </summary>
    [System.Serializable]
    public enum MetaDataTyp
    {
        /// <summary>
        /// Each Description names the .NET type of the stored value. None has no Description.
        /// </summary>
        [Description("System.Boolean")]
        IsEPRTestCase = 0,
        [Description("System.Boolean")]
        IsC2Gen2Capture = 1,
        [Description("System.String")]
        SWVersion = 2,
        [Description("System.UInt32")]
        TraceFileVersion = 3,
        None = 4,
        [Description("System.Boolean")]
        IsC1orC2 = 5,
        /// <summary>
        /// IsEpr has no Description and reads as 0, the same as IsEPRTestCase.
        /// </summary>
        IsEpr = IsEPRTestCase
    }
}
