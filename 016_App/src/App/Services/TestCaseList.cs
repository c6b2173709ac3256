namespace SideBandApp.Models
{
    /// <summary>
    /// Node of a test case tree; children holds nested nodes and may be null.
    /// </summary>
    public class TestCaseList
    {
        public string key;
        public string title;

        /// <summary>
        /// para to get CTSVersion in a List.
        /// </summary>
        public string ctsVersion;


        public List<TestCaseList> children;
    }
}
