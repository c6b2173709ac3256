/*
 * Helper routines for report graphs: folder cleanup under the application data folder, axis bounds
 * and tick spacing, evenly spaced time points, image paths, and a dump of samples to a text file.
 * Five of the methods catch exceptions and log the stack trace instead of throwing, so failures in
 * the value-returning ones show up as 0 or null results.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelvaDex.ReportHelpers
{
    public class ReportHelper
    {
        /// <summary>
        /// Root for image folders; DeleteExistsPictures adds a backslash after it, while
        /// GetReportFilePath appends to it directly.
        /// </summary>
        private string picPath;

        public ReportHelper()
        {
            picPath = FWAppObj.FWHost.AppDataFolder;
        }

        public ReportHelper(int width, int height)
        {
            picPath = FWAppObj.FWHost.AppDataFolder;
        }

        /// <summary>
        /// Leaves an empty folder named directName under picPath: it is created if missing,
        /// otherwise its files are deleted and the folder is removed and recreated.
        /// Directory.Delete is non-recursive, so leftover subfolders make it throw and the error is
        /// only logged.
        /// </summary>
        public void DeleteExistsPictures(string directName)
        {
            try
            {
                var path = picPath + "\\" + directName;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    foreach (FileInfo file in di.EnumerateFiles())
                    {
                        file.Delete();
                    }
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path);
                        Directory.CreateDirectory(path);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
        }

        /// <summary>
        /// Floor of the smallest sample, so 4.7 gives 4 and -0.2 gives -1; an empty list gives 0,
        /// and a null list is logged and also gives 0.
        /// </summary>
        public double FindAxisMin(List<double> points)
        {
            double minVal = 0;
            try
            {
                if (points.Count > 0)
                {
                    var tVal = points.Min();
                    minVal = Math.Floor(tVal);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
            return minVal;
        }

        /// <summary>
        /// Ceiling of the largest sample, so 5.2 gives 6; an empty or null list gives 0.
        /// </summary>
        public double FindAxisMax(List<double> points)
        {
            double maxVal = 0;
            try
            {
                if (points.Count > 0)
                {
                    var tVal = points.Max();
                    maxVal = Math.Ceiling(tVal);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
            return maxVal;
        }

        /// <summary>
        /// Range divided by unitDivisor, so 3 to 7 with 10 gives 0.4; defInterval is used whenever
        /// max is zero or below, even if min is lower still.
        /// </summary>
        public double FindIntervalPerUnit(double min, double max, double unitDivisor=10, double defInterval=1)
        {
            double interval = 0;
            try
            {
                if (max > 0)
                {
                    var tempVal = max - min;
                    interval = tempVal / unitDivisor;
                }
                else
                {
                    interval = defInterval;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
            return interval;
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise gives one point per sample, starting at
        /// 0 with step diffTime / count, so the last point stops short of diffTime.
        /// </summary>
        public List<double> GetXAxisPoints(List<double> yPoints, double diffTime)
        {
            List<double> dRet = null;
            try
            {
                if (yPoints?.Count > 0)
                {
                    dRet = new List<double>();
                    var timeDiff = diffTime / yPoints.Count;
                    dRet = Enumerable.Range(0, yPoints.Count).Select(x => (x * timeDiff)).ToList();
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Always, ex.StackTrace);
            }
            return dRet;
        }

        /// <summary>
        /// With directory Tx and i 2, the result is picPath followed by Tx\Tx_PDO_2.png.
        /// </summary>
        public string GetReportFilePath(string directory, int i)
        {
            string picName = directory + "_PDO_" + i.ToString();
            return picPath + directory + "\\" + picName + ".png";
        }

        /// <summary>
        /// Appends one value per line to a file in the local application data folder, so repeated
        /// calls keep adding to it; an empty list writes nothing.
        /// </summary>
        public void WritePointsToTextFile(string fileName, List<double> points)
        {
            if (points.Count > 0)
            {
                String filemane = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + fileName;
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(filemane, true))
                {
                    for (int cnt = 0; cnt < points.Count; cnt++)
                    {
                        file.WriteLine(points[cnt].ToString());
                    }
                }
            }
        }
    }
}
