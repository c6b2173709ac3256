/*
 * Holds one HSADC capture's file name together with the user-data, device-type and VC-level values
 * that HSADCHelper.GetCapture matches when it searches its TraceFiles list.
 */
namespace AppFrameWork.RealTimeDataModule
{
    public class HSADCCaptureDetails
    {
        public HSADCUserDat UserDat = HSADCUserDat.NONE;
        public string FileName = "";
        public HSADCDUTType DUTTy = HSADCDUTType.None;
        public HSADCVcVltLev VCLev = HSADCVcVltLev.None;
        public HSADCCaptureDetails(HSADCUserDat userDat,string fileName,HSADCDUTType dUTTy,HSADCVcVltLev vCLev)
        {
            UserDat = userDat;
            FileName = fileName;
            DUTTy = dUTTy;
            VCLev = vCLev;
        }
    }
}
