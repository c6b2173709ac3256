/*
 * Holds the settings for one command: message type, VDM command, SVID and SOP type, defaulting to
 * MSG_REQUEST, CMD_DISCOVER_IDENT, SVID 0 and SOP.
 */
using SelvaDex;

namespace NorveVo
{
    public class PDCommandParameter
    {
        public MsgType msgType = MsgType.MSG_REQUEST;
        public VDM_CMD vdmCmd = VDM_CMD.CMD_DISCOVER_IDENT;
        public uint SVID = 0;
        public SOP_TYPE sopType = SOP_TYPE.SOP;
        public PDCommandParameter()
        {
            msgType = MsgType.MSG_REQUEST;
            vdmCmd = VDM_CMD.CMD_DISCOVER_IDENT;
            SVID = 0;
            sopType = SOP_TYPE.SOP;
        }
        /// <summary>
        /// Only the message type is required, so new PDCommandParameter(m) keeps SOP,
        /// CMD_DISCOVER_IDENT and SVID 0.
        /// </summary>
        public PDCommandParameter(MsgType msg, SOP_TYPE sop = SOP_TYPE.SOP, VDM_CMD vdm = VDM_CMD.CMD_DISCOVER_IDENT, uint svid = 0)
        {
            msgType = msg;
            vdmCmd = vdm;
            SVID = svid;
            sopType = sop;
        }
    }
}
