namespace AppFrameWork
{
    /// <summary>
    /// It can be used to create report panel and add to the controls
    /// </summary>
    public interface IBaseReportPanel
    {
        /// <summary>
        /// It can be used to generate report.
        /// </summary>
        void GenerateReport();
    }
}
