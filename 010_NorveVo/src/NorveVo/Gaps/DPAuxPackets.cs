using System.Collections.Generic;
using NorveVo.DP_Aux_Decode;
using SelvaDex;

namespace NorveVo.BaseMsg_Decode
{
    /// <summary>
    /// One DP AUX packet as DP_ConfigRegMapping.GetDPConfigReg reads it.
    /// </summary>
    public class DPAuxPackets
    {
        public MsgTypeSec m_PacketSubType = MsgTypeSec.NONE;
        public List<byte> m_PacketDataList = new List<byte>();
        public CommandDirection m_PacketDirection = CommandDirection.NONE;
    }
}
