/*
 * Plain data holders for decoded PD traffic. PdPacketDecode carries one decoded packet's enums and
 * display strings. PDPacketInfo carries a packet's header, payload, timing and voltage
 * measurements. ConfigSampling carries channel sampling settings. The classes have no behavior
 * beyond constructors that reset fields to starting values, so callers fill the public fields
 * directly.
 */
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    public class PdPacketDecode
    {
        public string strIsTester = "";
        public bool IsTesterMsg = false;
        // Device initiated or controller initiated
        public SOP_TYPE soptp = SOP_TYPE.NONE;
        public MsgType msgType = MsgType.Unknown;
        public MsgTypeSec msgTypeSec = MsgTypeSec.Unknown;
        public uint msgID = 0;
        public Port_Power_Role msgPwrRole = Port_Power_Role.NONE;
        public PD_PORT_Type msgDataRole = PD_PORT_Type.NONE;
        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public VDM_CMD_Type vdmCmdType = VDM_CMD_Type.UNKNOWN;
        // device role
        public string strPortDataRole = "";
        // packet type
        public string strPackettype = "";
        // message ID
        public string strmsgid = "";
        // packet decode 
        public string strpacketdecode = "";
        // header value
        public string strheader = "";
        //List<string> holds object values
        public List<string> payloadlist = null;
        public string strStartTime = "";
        public string strStopTime = "";
        /// <summary>
        /// Set independently of strStartTime and strStopTime; nothing here keeps the string and
        /// numeric forms in step.
        /// </summary>
        public double dStartTime = 0;
        public double dStopTime = 0;
        public string MsgDesc = "";
        private string strErrorDesc = "";
        private string strErrorTypeDesc = "";
        /// <summary>
        /// The initializer leaves this null, but the constructor replaces it with an empty list, as
        /// it does for payloadlist.
        /// </summary>
        public List<PDOData> PdoList = null;
        public int iDataObjCnt = 0;
        private uint m_Header = 0;

        public PdPacketDecode()
        {
            try
            {
                // Overrides the NONE initializer, so a new packet reports SOP unless a caller
                // changes it.
                soptp = SOP_TYPE.SOP;
                msgID = 0;
                msgPwrRole = Port_Power_Role.NONE;
                msgDataRole = PD_PORT_Type.NONE;
                m_Header = 0;
                PdoList = new List<PDOData>();
                strPortDataRole = "";
                strPackettype = "";
                strmsgid = "";
                strpacketdecode = "";
                payloadlist = new List<string>();
                strheader = "";
                strStartTime = "";
                strStopTime = "";
                vdmCmd = VDM_CMD.Unknown;
                vdmCmdType = VDM_CMD_Type.UNKNOWN;
                msgType = MsgType.Unknown;
                msgTypeSec = MsgTypeSec.Unknown;
                dStartTime = 0;
                dStopTime = 0;
                IsTesterMsg = false;
            }
            catch (Exception)
            {

            }
        }
       
    }
    public class PDPacketInfo
    {
        /// <summary>
        /// A new packet counts as a control message until a caller clears this flag.
        /// </summary>
        public bool IsCtrlMsg = true; 
        public SOP_TYPE sopType = SOP_TYPE.NONE;
        public MsgType msgType = MsgType.Unknown;
        public MsgTypeSec msgTypeSub = MsgTypeSec.Unknown;
        public PD_PORT_Type msgDataRole = PD_PORT_Type.NONE;
        public Port_Power_Role msgPwrRole = Port_Power_Role.NONE;
        public int msgID = 0;
        public double dAvgBitInterval = 0;
        public double dAvgBitInt32 = 0;
        public double dSampleInterval = 0;
        public int iBitCount = 0;
        public double dStartIndex = 0;
        public double dStopIndex = 0;
        public uint Header = 0;
        /// <summary>
        /// Shows "-" until a header string is set, unlike the other string fields, which start
        /// empty.
        /// </summary>
        public string HeaderStr = "-";
        public List<uint> PayloadList = new List<uint>();
        // variables for volt limits
        public double VoltMinPkt = 0;
        public double VoltMaxPkt = 0;
        public double VoltLowPkt = 0;
        public double VoltHighPkt = 0;
        public string PktPDOInfo = "";
        public double dDataRate = 0;
        public bool IsTesterMsg = false;
        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public VDM_CMD_Type vdmCmdType = VDM_CMD_Type.UNKNOWN;
        /// <summary>
        /// Reassigns the same defaults as the field initializers. sopType therefore stays NONE
        /// here, unlike PdPacketDecode, which starts at SOP.
        /// </summary>
        public PDPacketInfo()
        {
            IsCtrlMsg = true;
            msgType = MsgType.Unknown;
            msgTypeSub = MsgTypeSec.Unknown;
            msgDataRole = PD_PORT_Type.NONE;
            msgPwrRole = Port_Power_Role.NONE;
            msgID = 0;
            dAvgBitInterval = 0;
            dAvgBitInt32 = 0;
            dSampleInterval = 0;
            iBitCount = 0;
            dStartIndex = 0;
            dStopIndex = 0;
            Header = 0;
            HeaderStr = "-";
            PayloadList = new List<uint>();
            sopType = SOP_TYPE.NONE;
            VoltMinPkt = 0;
            VoltMaxPkt = 0;
            VoltLowPkt = 0;
            VoltHighPkt = 0;
            PktPDOInfo = "";
            dDataRate = 0;
            IsTesterMsg = false;
            vdmCmd = VDM_CMD.Unknown;
            vdmCmdType = VDM_CMD_Type.UNKNOWN;


        }
    }
   public class ConfigSampling
    {
        /// <summary>
        /// False after the parameterless constructor and true after the two-argument one, so the
        /// constructor used decides whether sampling is requested.
        /// </summary>
        public bool IsSamplingRequired = false;
        public byte No_Of_Channels_Config = 0;
        public uint SamplingOffset = 0;
        public bool ClearSampling = false;
        public ConfigSampling()
        {
            IsSamplingRequired = false;
            No_Of_Channels_Config = 0;
            SamplingOffset = 0;
            ClearSampling = false;
        }
        /// <summary>
        /// ClearSampling is not assigned here and keeps its false initializer.
        /// </summary>
        public ConfigSampling(int NoOfChannels, uint Offset)
        {
            IsSamplingRequired = true;
            // The int is cast to byte, so in an unchecked context counts above 255 wrap; for
            // example, 300 becomes 44.
            No_Of_Channels_Config = (byte)NoOfChannels;
            SamplingOffset = Offset;

        }
    }
    
}
