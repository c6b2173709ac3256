/*
 * Holds the name, step, outcome and description of one test step's result.
 */
namespace LanriNex
{
    public class TestReturnValue
    {
        public string TestName;
        public HDMIHelperMethds.TestResult Result;
        public string TestStepName;
        public string ResultDesciption;

        public TestReturnValue(string testName, HDMIHelperMethds.TestResult result, string description, string stepName)
        {
            TestName = testName;
            Result = result;
            ResultDesciption = description;
            TestStepName = stepName;
        }

        /// <summary>
        /// This shorter form leaves TestName and TestStepName null.
        /// </summary>
        public TestReturnValue( HDMIHelperMethds.TestResult result, string description)
        {
            
            Result = result;
            ResultDesciption = description;
        }
    }
}
