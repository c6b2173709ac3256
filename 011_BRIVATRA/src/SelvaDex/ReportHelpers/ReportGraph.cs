/*
 * Turns sampled voltage and current readings into the data for one report image. CreateReportGraph
 * spreads the samples evenly over the measured time span and derives padded axis bounds and tick
 * spacing through ReportHelper. It then runs the chart steps in a fixed order and packs the image
 * path and fixed size into a ReportPictureData. Axis lists and bounds are fields, so each call
 * overwrites what the previous one left.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelvaDex.ReportHelpers
{
    public class ReportGraph
    {
        private int picWidth;
        private int picHeight;
        private string picPath;
        private string axisPtFontStyle;
        private string axisTitleFontStyle;
        private double dYAxisMin = 0;
        private double dYAxisMax = 0;
        private double dY2AxisMin = 0;
        private double dY2AxisMax = 0;
        private double voltSUnit;
        private double curSUnit;
        private double dXAxisMin = 0;
        private double dXAxisMax = 0;
        private double timeSUnit;
        private float axisTitleFntSize;
        private float axisPtFntSize;
        private List<double> xAxisPoints;
        private List<double> yAxisPoints;
        private List<double> x2AxisPoints;
        private List<double> y2AxisPoints;
        private ReportHelper reportHelper;

        public ReportGraph()
        {
            reportHelper = new ReportHelper();
            axisPtFontStyle = "Consolas";
            axisTitleFontStyle = "Arial";
            axisPtFntSize = 1.5f;
            axisTitleFntSize = 10.3f;
            picWidth = 850;
            picHeight = 500;
            timeSUnit = 0.500;
            voltSUnit = 1;
            curSUnit = 0.005;
        }
        
        /// <summary>
        /// Returns null when both lists are null or empty, or when a step throws; the two time
        /// arguments matter only through their difference.
        /// </summary>
        public ReportPictureData CreateReportGraph(string testName, int pdoIndex, List<double> vltPoints, List<double> curPoints,
            double actualVoltStTime, double actualVoltSpTime,string picName)
        {
            ReportPictureData reportData = null;
            try
            {
                if (vltPoints?.Count > 0 || curPoints?.Count>0)
                {
                    if (vltPoints?.Count > 0)
                    {
                        // With voltage present, the time axis follows the voltage sample count; if
                        // curPoints is null, FindAxisMin and FindAxisMax log and return 0, so the
                        // current axis spans -1 to 1.
                        yAxisPoints = vltPoints;
                        y2AxisPoints = curPoints;
                        var timeDiff = actualVoltSpTime - actualVoltStTime;
                        // Example: 4 voltage samples over a 2.0 s span give time points 0, 0.5,
                        // 1.0 and 1.5.
                        xAxisPoints = reportHelper.GetXAxisPoints(yAxisPoints, timeDiff);
                        dXAxisMin = xAxisPoints.Min();
                        dXAxisMax = xAxisPoints.Max();
                        // Bounds are floored or ceiled and then padded by one, so samples from 4.7
                        // to 5.2 give an axis from 3 to 7.
                        dYAxisMin = reportHelper.FindAxisMin(yAxisPoints)-1;
                        dYAxisMax = reportHelper.FindAxisMax(yAxisPoints)+1;
                        dY2AxisMin = reportHelper.FindAxisMin(y2AxisPoints)-1;
                        dY2AxisMax = reportHelper.FindAxisMax(y2AxisPoints)+1;
                        // Ten ticks across the range, so 3 to 7 gives 0.4.
                        voltSUnit = reportHelper.FindIntervalPerUnit(dYAxisMin, dYAxisMax,10,1);
                        timeSUnit = reportHelper.FindIntervalPerUnit(dXAxisMin, dXAxisMax,10,0.5);
                        curSUnit = reportHelper.FindIntervalPerUnit(dY2AxisMin, dY2AxisMax,10,0.005);
                        CreatChart();
                        CreateChartArea();
                        SetChartAxisStyle();
                        AddChartAreaToChart();
                    }
                    else
                    {
                        // Only current is present here; yAxisPoints is not set in this branch, so
                        // its bounds come from whatever list an earlier call left, or fall to -1
                        // and 1 if there is none.
                        y2AxisPoints = curPoints;
                        var timeDiff = actualVoltSpTime - actualVoltStTime;
                        xAxisPoints = reportHelper.GetXAxisPoints(y2AxisPoints, timeDiff);
                        // Unlike the voltage branch, the time bounds here are floored and ceiled,
                        // so 0 to 1.5 becomes 0 to 2.
                        dXAxisMin = reportHelper.FindAxisMin(xAxisPoints);
                        dXAxisMax = reportHelper.FindAxisMax(xAxisPoints);
                        dYAxisMin = reportHelper.FindAxisMin(yAxisPoints)-1;
                        dYAxisMax = reportHelper.FindAxisMax(yAxisPoints)+1;
                        dY2AxisMin = reportHelper.FindAxisMin(y2AxisPoints)-1;
                        dY2AxisMax = reportHelper.FindAxisMax(y2AxisPoints)+1;
                        voltSUnit = reportHelper.FindIntervalPerUnit(dYAxisMin, dYAxisMax,10,1);
                        timeSUnit = reportHelper.FindIntervalPerUnit(dXAxisMin, dXAxisMax,10,0.5);
                        curSUnit = reportHelper.FindIntervalPerUnit(dY2AxisMin, dY2AxisMax,10,0.005);
                        CreatChart();
                        CreateChartArea();
                        SetChartAxisStyle();
                        AddChartAreaToChart();
                    }

                    var path = reportHelper.GetReportFilePath(testName, pdoIndex);
                    reportData = GetReportData(path, testName, picName);
                    ResetChart();
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, and the method returns whatever reportData held,
                // which is null if the failure came before it was built.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
            return reportData;
        }

        private void CreatChart()
        {
                    
        }

        private void CreateChartArea()
        {
            
        }

        private void ResetChart()
        {
            
        }

        private void SetChartAxisStyle()
        {

        }

        private void AddChartAreaToChart()
        {

        }

        /// <summary>
        /// An empty or null picName falls back to the file name without extension, so test Tx at
        /// PDO 2 gives title Tx_PDO_2 and description Tx Report.
        /// </summary>
        private ReportPictureData GetReportData(string path, string test, string picName)
        {
            if (string.IsNullOrEmpty(picName))
            {
                var picNameFromPath = Path.GetFileNameWithoutExtension(path);
                picName = picNameFromPath;
            }
            ReportPictureData reportData = new ReportPictureData
            {
                Description = test + " Report",
                Location = path,
                Title = picName,
                Width = picWidth,
                Height = picHeight
            };
            return reportData;
        }
    }
}
