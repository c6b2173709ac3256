using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvaDex
{
    /// <summary>
    /// [Serializable] puts every instance field, private ones included, into the serialized form,
    /// so renaming or retyping a field changes that form.
    /// </summary>
    [Serializable]
    public class PDMessage
    {
        // Enum for message type
        public MsgType msgType = MsgType.NONE;
        /// <summary>
        /// An unset message holds NONE in msgType and msgTypeSec, not the Unknown used by
        /// PdPacketDecode and PDPacketInfo.
        /// </summary>
        public MsgTypeSec msgTypeSec = MsgTypeSec.NONE;
        // Enum for message ID
        public int msgID;
        // Enum for message type Source or Sink
        public Port_Power_Role msgPwrRole;
        // Enum for type of port. DFP, UFP, UUT, Cable
        public PD_PORT_Type msgDataRole;
        // Enum for VDO command and command types
        public VDM_CMD vdmCmd;
        public VDM_CMD_Type vdmCmdType;
        /// <summary>
        /// The constructor leaves the QC fields at these initializers.
        /// </summary>
        public VDM_CMD_QC vdmCmd_QC = VDM_CMD_QC.Unknown;
        public VDM_CMD_Type_QC vdmCmdType_QC = VDM_CMD_Type_QC.UNKNOWN;
        public SOP_TYPE sopType = SOP_TYPE.NONE;
        public QC_Legacy_Field QCField = null;
        // BIST Type
        public BIST_TYPE BistType;
        // Used to update error
        private string ErrorDesc;
        public PDErrorType ErrorType;
        public string ErrorTypeDesc;
        // Variable to hold number of data objects in the message. Will be 0 for GoodCRC and hardreset
        public int iDataObjCnt = 0;
        // Variable to hold the message header
        private uint m_Header = 0;
        // Variable to hold the extended message header
        private uint m_ExtHeader = 0;
        // Variable to hold the data objects
        private List<uint> m_PayloadList = null;
        private System.Collections.Generic.List<uint> m_List5bSymb = null;
        private System.Collections.Generic.List<uint> m_List4bData = null;
        public System.Collections.Generic.List<PdMsgField> m_FieldDetails = null;
        private int iHdrInd = 0;
        private int iPayloadInd = 0;
        private int iCrcInd = 0;
        // CRC from controller
        public uint m_CRCPkt;
        // CRC calculated
        public uint m_CRCResidue;
        public uint m_CRCComp;
        // Serial pin bits may contain truncated bits in begining or at middle. It doesn not contain any bits at end
        public List<UsbPdBit> BitList = null;
        // List of PDO decorded values
        public List<PDOData> PdoList = null;
        // Variable to hold Rp value
        public RpValue rpVal;
        public RpValue FPGAStartRp = RpValue.NONE;
        public RpValue FPGAStopRp = RpValue.NONE;
        // Store Rp value store for calculate Rp value
        public double dStartRpVolt;
        public double dStopRpVolt;
        // Used to update Start time of a BIT sequqnce
        public double dStartIndex;
        // Used to update end time of a BIT sequqnce
        public double dStopIndex;
        // Used to update Start reading in micro sec
        public double dStartTime = 0;
        // Used to update End reading in micro sec
        public double dStopTime = 0;
        public double dTempstopInd;
        public double dStopIndEop;
        public long StartTickIndex = 0;
        public long StopTickIndex = 0;
        // Used to update Average Bit Interval
        public double dAvgBitInt = 0;
        // Used to update Average Bit Interval for 32 bits
        public double dAvgBitInt_32Bits = 0;
        // Voltage max for entire packet including Preamble and HysMax
        public double dMsgVoltMax;
        // Voltage min for entire packet including Preamble and HysMin
        public double dMsgVoltMin;
        // Voltage max for entire packet without Preamble and HysMax
        public double dMsgVoltMaxHys;
        // Voltage min for entire packet without Preamble and HysMin
        public double dMsgVoltMinHys;
        // Used to update Average Bit Interval
        public double dSampleInt = 0;
        // Data Rate used to update bits per sec.
        public double dDataRate = 0;
        // Used to hold PDO bytes
        public List<byte> PdoByteList = null;
        public double EloadConfiguredLoad = 0;
        // Used to hold the list of error
        public List<PDMessageErrorDetails> msgErrorLst = null;
        // Used to hold serial bit list after swap
        public string Afterswap = "";
        // Used to hold serial bit list before swap
        public string Beforeswap = "";
        // Flag to store hysteresis check
        public bool hesaderErrDec = false;
        public int MsgInd = 0;
        public uint uiNoOfPaddedZeros_FPGA = 0;
        // Flag to store Tester message state. TRUE -- Tester message; FALSE -- device message. It is Useful for analysis of messages: like responses for requests etc
        public bool IsTesterMsg = false;
        // Message description
        public string MsgDesc;
        // Private Variable to store Global Index of the message
        private int m_GlobalIndex = 0;
        // FSM state
        public MsgTypeSec fsmState_Present = MsgTypeSec.NONE;
        public MsgTypeSec fsmState_Previous = MsgTypeSec.NONE;

        public System.Collections.Generic.List<uint> List5bSymb
        {
            get
            {
                return this.m_List5bSymb;
            }
            set
            {
                this.m_List5bSymb = value;
            }
        }

        public System.Collections.Generic.List<uint> List4bData
        {
            get
            {
                return this.m_List4bData;
            }
            set
            {
                this.m_List4bData = value;
            }
        }

        public System.Collections.Generic.List<uint> PayloadList
        {
            get
            {
                return m_PayloadList;
            }
            set
            {
                m_PayloadList = value;
            }
        }

        public uint Header
        {
            get
            {
                return m_Header;
            }
            set
            {
                m_Header = value;
            }
        }

        public uint ExtHeader
        {
            get
            {
                return m_ExtHeader;
            }
            set
            {
                m_ExtHeader = value;
            }
        }

        /// <summary>
        /// Stored zero-based but read one-based: setting 5 makes GlobalIndex return 6, while
        /// ActualGlobalIndex returns 5.
        /// </summary>
        public int GlobalIndex
        {
            get
            {
                return m_GlobalIndex+1;
            }
            set
            {
                m_GlobalIndex = value;
            }
        }
        public int ActualGlobalIndex
        {
            get
            {
                return m_GlobalIndex;
            }
        }
        public int PlotIndex = 0;
        public int iGrpCmdInd = 0;
        public object AUXPldInfo = null;
        public string DPAuxPacketDirection;
        public int I2CAddress = 0;
        public string DPDesc = "";
        public DPEnum.Enums.AuxCommandType AuxCmd = DPEnum.Enums.AuxCommandType.None;
        public DPEnum.Enums.TransactionType AuxTransTy = DPEnum.Enums.TransactionType.None;
        public DPEnum.Enums.AUXMessageType AuxMsgTy = DPEnum.Enums.AUXMessageType.None;
        // Message catagory:: CTRL, NCTRL, DATA or error(Padding sync).
        public MsgCatagory m_MsgCategory;
        // Used to store the Hold bits - Will be Useful in fsm impl
        public List<short> AdditionalBits = null;
        // Used to store the Specification revision
        public SpecificationRevision_PD SpecRevAlgn;
        public int Address = 0;
        // Private variable to store packet count.
        private static int m_TotalPacketCount;
        /// <summary>
        /// After construction every list and QCField is non-null, except BitList, which stays null
        /// until assigned.
        /// </summary>
        public PDMessage()
        {
            m_MsgCategory = MsgCatagory.UNKNOWN;
            msgID = 0;
            msgPwrRole = Port_Power_Role.NONE;
            msgDataRole = PD_PORT_Type.NONE;
            m_Header =0 ;
            m_ExtHeader = 0;
            m_CRCPkt = 0;
            m_PayloadList = new List<uint>();
            iDataObjCnt = 0;
            sopType = SOP_TYPE.NONE;
            ErrorDesc = "";
            ErrorTypeDesc = "";
            ErrorType = PDErrorType.NO_ERROR;
            m_List5bSymb = new System.Collections.Generic.List<uint>();
            m_List4bData = new System.Collections.Generic.List<uint>();
            m_FieldDetails = new System.Collections.Generic.List<PdMsgField>();
            iHdrInd = 0;
            iPayloadInd = 0;
            iCrcInd = 0;
            
            MsgDesc = "";
            QCField = new QC_Legacy_Field();
            vdmCmd = VDM_CMD.Unknown;
            vdmCmdType = VDM_CMD_Type.UNKNOWN;
            msgType = MsgType.NONE;
            msgTypeSec = MsgTypeSec.NONE;
            dStartIndex = 0;
            dStopIndex = 0;
            dStartTime = 0;
            dStopTime = 0;
            dAvgBitInt = 0;
            dAvgBitInt_32Bits = 0;
            dMsgVoltMax = 0;
            dMsgVoltMin = 0;
            dMsgVoltMaxHys = 0;
            dMsgVoltMinHys = 0;
            dSampleInt = 0;
            dDataRate = 0;
            IsTesterMsg = false;
            BitList = null;
            PdoList = new List<PDOData>();
            PdoByteList = new List<byte>();
            rpVal = RpValue.NONE;
            PlotIndex = 0;
            msgErrorLst = new List<PDMessageErrorDetails>();
            BistType = BIST_TYPE.Reserved;
            DPAuxPacketDirection = "";
            AdditionalBits = new List<short>();
            SpecRevAlgn = SpecificationRevision_PD.Reserved;
            Address = 0;
        }
        /// <summary>
        /// Each non-empty text is appended with a trailing space, so "A" then "B" gives "A B ".
        /// </summary>
        public void UpdateError(String str)
        {
            if (str != "")
            {
                ErrorDesc = ErrorDesc+str+" ";
            }
        }
        /// <summary>
        /// NO_ERROR is ignored. Other types are appended one per line, repeats included. GetError
        /// does not return this text.
        /// </summary>
        public void UpdateErrorType(PDErrorType err)
        {
            if (err != PDErrorType.NO_ERROR)
            {
                ErrorTypeDesc = ErrorTypeDesc + err.ToString()+"\n";
            }
        }
        public string GetError()
        {
            return ErrorDesc;
        }
        // Return destail about a packet
        public string GetPakcetDescription()
        {
            string str = "";
            // Only group command timing packets of the ELOAD or DPDN kinds get a built
            // description; everything else uses MsgDesc.
            if (msgType == MsgType.GroupCmdTimingPkt)
            {
                switch (msgTypeSec)
                {
                    case MsgTypeSec.GRP_CMD_ELOAD:
                        // MsgInd 3 with a load of 1.5 gives "3 - 1.5A". ToString uses the current
                        // culture, so the decimal mark can differ.
                        str = MsgInd.ToString() + " - " + EloadConfiguredLoad.ToString() + "A";
                        break;
                    case MsgTypeSec.GRP_CMD_DPDN_ASSER:
                        str = QCField.D_plusor_minus.ToString()+ " - "+ QCField.Channel_oper.ToString();
                        break;
                    default:
                        str = MsgDesc;
                        break;
                }
            }
            else
                str = MsgDesc;
            return str;
        }
        // Get the payload bytes.
        public string GetPayloadData()
        {
            string str = "";
            // Each byte becomes two upper-case hex digits with a 0x prefix and a trailing dash.
            // {0x0A, 0xFF} gives "0x0A-0xFF-", and an empty list gives "".
            for (int i = 0; i < PdoByteList.Count; i++)
            {
                str += "0x" + PdoByteList[i].ToString("X").PadLeft(2, '0') + "-";
            }
            return str;
        }
        // Decide tester message or UUT mesage
        public string GetTesterMessage()
        {
            string str = "";
            // Element tester should also print "CAB"
            if (IsTesterMsg)
            {
                // SOP1 or SOP2 traffic from a cable plug is labelled CAB whichever side sent it.
                if((sopType == SOP_TYPE.SOP1 || sopType == SOP_TYPE.SOP2) && msgPwrRole == Port_Power_Role.CablePlug)
                {
                    str = "CAB";
                }
                else
                {
                    str = "T";
                }
            }
            else
            {
                if ((sopType == SOP_TYPE.SOP1 || sopType == SOP_TYPE.SOP2) && msgPwrRole == Port_Power_Role.CablePlug)
                {
                    str = "CAB";
                }
                else
                    str = "DUT";
            }
            // Rp_Asserted and Detach always read as T, overriding the labels above.
            if (msgType == MsgType.Rp_Asserted || msgType == MsgType.Detach)
                str = "T";
            return str;
        }
        public override string ToString()
        {
            string str = "";
            string sMsg = $"Message type: {msgType}";
            if (msgTypeSec != MsgTypeSec.NONE)
            { sMsg += $" - {msgTypeSec}"; }
            str = sMsg;
            if(msgType == MsgType.VendorDefined)
            {
                string sLoc = $"{sMsg} - {vdmCmd} - {vdmCmdType}";
                str = sLoc;
            }
            // Ends with the one-based GlobalIndex, as in "Message type: VendorDefined - <vdmCmd> -
            // <vdmCmdType> - 6".
            str = str + $" - {GlobalIndex}";
            return str;
        }
        // Compare two packets. Need to compare with the Packet Start time as well.  
        public override bool Equals(object obj)
        {
            // Any exception leaves the result false.
            bool bEqual = false;
            try
            {
                if (obj is PDMessage)
                {
                    PDMessage msg = (PDMessage)obj;
                    if (msg != null)
                    {
                        // Equality needs matching type, subtype, SOP, VDM and QC fields and tester
                        // flag. IDs, roles and payload are not compared.
                        if (msgType == msg.msgType && msgTypeSec == msg.msgTypeSec && sopType == msg.sopType && vdmCmd == msg.vdmCmd
                            && vdmCmd_QC == msg.vdmCmd_QC && vdmCmdType_QC == msg.vdmCmdType_QC && IsTesterMsg == msg.IsTesterMsg && vdmCmdType == msg.vdmCmdType)
                        {
                            // BIST messages never compare equal, not even to themselves.
                            if (msgType == MsgType.BIST)
                            {

                                bEqual = false;
                                // Compare the start times
                                /* Packet transmission is considered as equal when:
                                 * If the packet type matched
                                 * AND time between the two continuous packets is greater than or equal to 220us 
                                 * */
                            }
                            else
                            {
                                bEqual = true;
                                // Uses the argument's start and this message's stop, so the order
                                // of the two messages matters. With dStopTime 1.000 and
                                // msg.dStartTime 1.150 the gap is 150, below 220, so they are
                                // equal. At 1.250 the gap is 250 and they are not. A negative gap
                                // also counts as equal.
                                double dTdiff = msg.dStartTime - this.dStopTime;
                                dTdiff = dTdiff * 1000;
                                if (dTdiff >= 220)
                                    bEqual = false;
                                else
                                    bEqual = true;
                            }
                        }
                    }

                }

            }
            catch (Exception)
            {

            }
            return bEqual;

        }
        // Get the message name for displaying in the output excel and for Testsequencer
        public string GetMessageName()
        {
            // Uses only msgType; the subtype is not part of the name.
            return msgType.ToString();
        }
    }
}
