using System;
using System.Collections.Generic;
namespace AppFrameWork.RealTimeDataModule
{
    public class HSADCHelper
    {
        /// <summary>
        /// HSADC capture save the data in multiple capture by splitting the total datacount
        /// -- CaptureCnt
        /// </summary>
        public int CaptureCnt = 0;

        /// <summary>
        /// Total waveform data conuts  w.r.t to captureCnt
        /// </summary>
        public int DataCnt = 0;

        public double ExpDataCnt = 0;

        /// <summary>
        /// Static, so it is shared by every instance and the constructor does not reset it.
        /// </summary>
        public static bool IsHSADCMultiCap  =true;

        public List<HSADCCaptureDetails> TraceFiles = null;
        public HSADCHelper()
        {
            CaptureCnt = 0;
            DataCnt = 0;
            TraceFiles = new List<HSADCCaptureDetails>();
            ExpDataCnt = 0;
        }
        /// <summary>Getting the captured HSADC filename for as HSADCCaptureDetail</summary>
        /// <param name="userDat">UserDat 1 for CapR & EPR 1 for CapP</param>
        /// <param name="dutTy">UUT or Cable</param>
        /// <param name="vCLev">VC voltage level</param>
        /// <param name="fileFound">IF Hsadc found will be True else False</param>
        /// <returns></returns>
        public string GetCapture(HSADCUserDat userDat, HSADCDUTType dutTy, HSADCVcVltLev vCLev, out bool fileFound)
        {
            // Returns an empty string with fileFound false when nothing matches, when TraceFiles
            // is null, or when the lookup throws; the exception is logged and not rethrown.
            var strFile = "";
            fileFound = false;
            try
            {
                if (TraceFiles != null)
                {
                    // Find returns the first match in list order. For Cable the search repeats
                    // with the VC level as well, so a cable capture at another level gives not
                    // found.
                    var srchList = TraceFiles.Find(x => x.DUTTy == dutTy && x.UserDat == userDat);
                    if (dutTy == HSADCDUTType.Cable)
                        srchList = TraceFiles.Find(x => x.DUTTy == dutTy && x.UserDat == userDat && x.VCLev == vCLev);

                    if (srchList != null)
                    {
                        fileFound = true;
                        strFile = srchList.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "HSADC Helper GetCapture " + ex.ToString(), DebLogIdentifierHost.NONE);
            }
            return strFile;
        }
    }
}
