/*
 * Groups FwMsgCfg entries in a BindingList, tags them with a config type that starts as AfterPDC,
 * and sums their TxTimer values. The constructor subscribes list_AddingNew to ListChanged, so
 * every list change re-checks the last entry.
 */
using System.ComponentModel;

namespace BeltaRex
{
    public class FwMsgGrp
    {
        public BindingList<FwMsgCfg> msgList = null;
        public FwMsgCfgType cfgType = FwMsgCfgType.Unknown;

        public FwMsgGrp()
        {
            msgList = new BindingList<FwMsgCfg>();
            cfgType = FwMsgCfgType.AfterPDC;
            msgList.ListChanged += new ListChangedEventHandler(list_AddingNew);
        }

        /// <summary>
        /// Adds each entry's TxTimer cast to int; an empty list gives 0.
        /// </summary>
        public int GetTotalTime_TX()
        {
            int TotalTime = 0;
            for(int c =0; c<msgList.Count; c++)
            {
                TotalTime += (int)msgList[c].TxTimer;
            }
            return TotalTime;
        }
        
        public int GetTotalTime_TxRx()
        {
            int TotalTime = 0;
            for (int c = 0; c < msgList.Count; c++)
            {
                TotalTime += (int)msgList[c].TxTimer;
            }
            return TotalTime;
        }

        /// <summary>
        /// Runs on every ListChanged event, not just additions, and looks only at the last entry. A
        /// non-PD entry with an empty strmsgtype gets PD_Controller.FW_APIDescription once, because
        /// IsDescChecked is then set.
        /// </summary>
        public void list_AddingNew(object sender, ListChangedEventArgs e)
        {
            if (msgList.Count > 0 )
            {
                if (msgList[msgList.Count - 1].IsNonPDmsg 
                    && msgList[msgList.Count-1].strmsgtype == ""
                    && !msgList[msgList.Count-1].IsDescChecked)
                {
                    msgList[msgList.Count-1].strmsgtype = PD_Controller.FW_APIDescription;
                    msgList[msgList.Count - 1].IsDescChecked = true;
                }
            }
        }
    }
}
