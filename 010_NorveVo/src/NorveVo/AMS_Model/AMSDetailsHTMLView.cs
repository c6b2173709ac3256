/*
 * Carries one atomic message sequence's summary for display: its index, name, start and stop
 * indices, status and child count. These are public fields, copied once from the constructor
 * arguments and writable afterwards.
 */
using SelvaDex;

namespace NorveVo.AMS_validation
{
    public class AMSDetailsHTMLView
    {
        public AMSName AMSName = AMSName.NONE;
        public int AMSStartIndex = 0;
        public int AMSStopIndex = 0;
        public int AMSIndex = 0;
        public AMSStatus AMSStatus = AMSStatus.UNKNOWN;
        public int ChildAMSCout = 0;
        public AMSDetailsHTMLView(int amsIndex, AMSName amsName, int amsStartIndex, int amsStopIndex, AMSStatus amsStatus, int childAMSCount)
        {
            AMSIndex = amsIndex;
            AMSName = amsName;
            AMSStartIndex = amsStartIndex;
            AMSStopIndex = amsStopIndex;
            AMSStatus = amsStatus;
            ChildAMSCout = childAMSCount;
        }
    }
}
