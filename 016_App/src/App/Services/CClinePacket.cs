/*
 * Flattens one packet record into public fields for display, converting its start and stop ticks
 * to times through the host's RTDataManager.
 */
using AppFrameWork;

namespace SideBandApp.Models
{
    public class CClinePacket
    {
        public int Channel;

        public string Description;

        public List<string> Header_Payload;

        public int Index;

        public bool? IsTesterPkt;

        public string PktType;

        public string SOPType;

        public double StartTime;

        public double StopTime;

        public double XaxisLocation;

        public string PowerRole;

        public string DataRole;

        public string DpDesc;

        /// <summary>
        /// Leaves PowerRole and DataRole null, while the other strings start empty and
        /// Header_Payload starts as an empty list.
        /// </summary>
        public CClinePacket()
        {
            Index = 0;
            StartTime = 0;
            StopTime = 0;
            Channel = 0;
            IsTesterPkt = false;
            PktType = "";
            Description = "";
            SOPType = "";
            XaxisLocation = 0;
            Header_Payload = new List<string>();
            DpDesc = "";
        }

        public CClinePacket(CClinePktData pktfullData)
        {
            // On null input an error is logged and every field keeps its type default: numbers are
            // 0, strings and Header_Payload are null, and IsTesterPkt is null because it is a
            // nullable bool.
            if (pktfullData == null)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, " CClinePacket null ");
                return;
            }

            Index = pktfullData.Index;
            StartTime = FWAppObj.FWHost.RTDataManager.GetTimeForTicks(pktfullData.StartTick);
            StopTime = FWAppObj.FWHost.RTDataManager.GetTimeForTicks(pktfullData.StopTick);
            Channel = pktfullData.Channel;
            IsTesterPkt = pktfullData.IsTesterPkt;
            PktType = pktfullData.PktType;
            Description = pktfullData.Description;
            SOPType = pktfullData.SOPType;
            Header_Payload = pktfullData.Header_Payload;
            // XaxisLocation is not taken from the record and starts at 0.
            XaxisLocation = 0;
            DataRole = pktfullData.DataRole;
            PowerRole = pktfullData.PowerRole;
            DpDesc = pktfullData.DPAuxRawData;
        }
    }
}
