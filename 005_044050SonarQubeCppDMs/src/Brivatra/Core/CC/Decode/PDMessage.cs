/*
 * Holds everything known about one decoded message: raw header, extended header, payload words and
 * CRC values, timing and voltage measurements, type classification (SOP type, message types, VDM
 * commands, aux command fields), decoded PDO records and accumulated error text. The constructor
 * resets these to neutral values, so a new instance starts with empty lists except BitList, which
 * stays null. Error text is only appended through UpdateError and UpdateErrorType and read back
 * with GetError. Equals lets two messages of the same kind that arrive close together be treated
 * as one event.
 */
using System;
using System.Collections.Generic;
using Brivatra.Core.CC.Decode;
using DPAuxDecoder.Enums;

namespace Brivatra.Core.CC.Decode
{
    #region "PDMessage"

    [Serializable]
    public class PDMessage
    {

        #region Local Variable

        public MsgCatagory m_MsgCategory;  // Catagory Identifier

        private int m_GlobalIndex = 0;
        public PacketIndexInfo PktInd = null;
        static int m_TotalPacketCount;
        /// <summary>
        /// GlobalIndex reads back one higher than it stores: setting 5 makes GlobalIndex return 6
        /// while ActualGlobalIndex returns 5. Copying GlobalIndex from one message to another
        /// therefore shifts it by one; ActualGlobalIndex gives the stored value.
        /// </summary>
        public int GlobalIndex { get => m_GlobalIndex + 1; set => m_GlobalIndex = value; }
        public int ActualGlobalIndex => m_GlobalIndex;
        public BIST_TYPE BistType;  //SECONDTOP ADDITION
        public string DPAuxPacketDirection;

        /// <summary>
        /// Symbol and data buffers, created empty by the constructor and replaceable through
        /// List5bSymb and List4bData.
        /// </summary>
        private List<UInt32> m_List5bSymb = null;
        private List<UInt32> m_List4bData = null;

        private int iHdrInd = 0;
        private int iPayloadInd = 0;
        private int iCrcInd = 0;

        #endregion //Local Variable

        /// <summary>
        /// Constructor
        /// </summary> 
        public PDMessage()
        {
            m_MsgCategory = MsgCatagory.UNKNOWN;  // Catagory = UNKOWN
            msgID = 0;
            msgPwrRole = Port_Power_Role.NONE;
            msgDataRole = PD_PORT_Type.NONE;
            m_Header = 0x0;
            m_ExtHeader = 0x0;
            m_CRCPkt = 0x0;
            m_PayloadList = new List<uint>();
            iDataObjCnt = 0;
            sopType = SOP_TYPE.NONE;
            ErrorDesc = "";
            ErrorTypeDesc = "";
            ErrorType = PDErrorType.NO_ERROR;
            m_List5bSymb = new List<UInt32>();
            m_List4bData = new List<UInt32>();
            iHdrInd = iPayloadInd = iCrcInd = 0;
            MsgDesc = "";
            vdmCmd = VDM_CMD.Unknown;
            vdmCmdType = VDM_CMD_Type.UNKNOWN;
            msgType = MsgType.NONE;
            msgTypeSec = MsgTypeSec.NONE;
            dStartIndex = dStopIndex = 0;
            dStartTime = dStopTime = 0;
            dAvgBitInt = 0;
            dAvgBitInt_32Bits = 0;
            dMsgVoltMax = dMsgVoltMin = dMsgVoltMaxHys = dMsgVoltMinHys = 0;
            dSampleInt = 0;
            dDataRate = 0;
            IsTesterMsg = false;//INFO for tester message or our tansmit message
            // BitList is the one collection left null, so code that reads it must check for null
            // first.
            BitList = null;
            PdoList = new List<PDOData>();
            PdoByteList = new List<byte>();
            rpVal = RpValue.NONE;
            PlotIndex = 0;
            msgErrorLst = new List<PDMessageErrorDetails>();
            BistType = BIST_TYPE.Reserved;//SECONDTOP ADDITION
            DPAuxPacketDirection = "";
            AdditionalBits = new List<short>();
            PktInd = new PacketIndexInfo();

        }

        #region Properties

        public List<uint> List5bSymb { get => m_List5bSymb; set => m_List5bSymb = value; }
        public List<uint> List4bData { get => m_List4bData; set => m_List4bData = value; }

        public List<uint> PayloadList { get => m_PayloadList; set => m_PayloadList = value; }
        public uint Header { get => m_Header; set => m_Header = value; }
        public uint ExtHeader { get => m_ExtHeader; set => m_ExtHeader = value; }

        #endregion //Properties

        //PDMsgType type
        public SOP_TYPE sopType = SOP_TYPE.NONE;

        public MsgType msgType = MsgType.NONE;
        public MsgTypeSec msgTypeSec = MsgTypeSec.NONE;

        public int msgID = 0;

        public Port_Power_Role msgPwrRole = Port_Power_Role.NONE;
        public PD_PORT_Type msgDataRole = PD_PORT_Type.NONE;

        public VDM_CMD vdmCmd = VDM_CMD.Unknown;
        public VDM_CMD_Type vdmCmdType = VDM_CMD_Type.UNKNOWN;
        public VDM_CMD_QC vdmCmd_QC = VDM_CMD_QC.Unknown;
        public VDM_CMD_Type_QC vdmCmdType_QC = VDM_CMD_Type_QC.UNKNOWN;

        public double dStartIndex = 0;
        public double dStopIndex = 0;
        public double dStartTime = 0;
        public double dStopTime = 0;
        public double dTempstopInd = 0;
        public double dStopIndEop = 0;

        public UInt64 StartTickIndex = 0;
        public UInt64 StopTickIndex = 0;

        public double dAvgBitInt = 0;
        public double dAvgBitInt_32Bits = 0;
        public double dMsgVoltMax = 0;
        public double dMsgVoltMin = 0;
        public double dMsgVoltMaxHys = 0;
        public double dMsgVoltMinHys = 0;

        public double dSampleInt = 0;
        public double dDataRate = 0;

        public bool IsTesterMsg = false;
        public string MsgDesc = "";

        public PDErrorType ErrorType = PDErrorType.NO_ERROR;

        private string ErrorDesc = "";
        public string ErrorTypeDesc = "";

        public UInt32 uiNoOfPaddedZeros_FPGA = 0;

        public int iDataObjCnt = 0;

        private UInt32 m_Header = 0;
        private UInt32 m_ExtHeader = 0;
        private List<UInt32> m_PayloadList = null;
        public UInt32 m_CRCPkt = 0;
        public UInt32 m_CRCResidue = 0;
        public UInt32 m_CRCComp = 0;


        public List<UsbPdBit> BitList = null;
        public List<PDOData> PdoList = null;

        public MsgTypeSec fsmState_Present = MsgTypeSec.NONE;
        public MsgTypeSec fsmState_Previous = MsgTypeSec.NONE;

        public RpValue rpVal = RpValue.NONE;
        public RpValue FPGAStartRp = RpValue.NONE;
        public RpValue FPGAStopRp = RpValue.NONE;

        public double dStartRpVolt = 0;
        public double dStopRpVolt = 0;

        //details or more info about individual PDO
        public List<byte> PdoByteList = null;
        public double EloadConfiguredLoad = 0;

        public List<PDMessageErrorDetails> msgErrorLst = null;

        //Temporary index
        public int MsgInd = 0;
        public int PlotIndex = 0;

        public int iGrpCmdInd = 0;

        public dynamic AUXPldInfo = null;

        public AuxCommandType AuxCmd = AuxCommandType.None;
        public TransactionType AuxTransTy = TransactionType.None;
        public AUXMessageType AuxMsgTy = AUXMessageType.None;
        public List<short> AdditionalBits = null;

        /// <summary>
        /// Each non-empty string is appended followed by a space, so "A" then "B" yields "A B ";
        /// duplicates are kept.
        /// </summary>
        public void UpdateError(string str)
        {
            if (str != "")
            {
                ErrorDesc += str + " ";
            }
        }

        /// <summary>
        /// Each error type other than NO_ERROR adds its enum name and a newline; repeated calls
        /// with the same type repeat the line.
        /// </summary>
        public void UpdateErrorType(PDErrorType err)
        {
            if (err != PDErrorType.NO_ERROR)
            {
                ErrorTypeDesc += err.ToString() + "\n";
            }
        }

        public string GetError()
        {
            return this.ErrorDesc;
        }

        public override string ToString()
        {
            string desc = "";
            desc = $"MType : {this.msgType}, SecMType : {this.msgTypeSec}, msgind : {this.MsgInd}, globalindex : {this.GlobalIndex}";

            // For vendor-defined messages the VDM text is prepended directly, with no separator
            // before "MType".
            if (this.msgType == MsgType.VendorDefined)
            {
                desc = $"V type : {this.vdmCmd} and V cmd type : {this.vdmCmdType}" + desc;
            }

            return desc;
        }

        /// <summary>
        /// Not symmetric: two messages count as equal when all the classification fields match, the
        /// type is not BIST, and obj starts less than 220 ms after this one stops, with times taken
        /// as seconds. Example: this stops at 1.000 and obj starts at 1.150, a 150 ms gap, so true;
        /// a start at 1.250 gives 250 ms, so false. A start before this stop gives a negative gap
        /// and also counts as equal. A null or non-PDMessage obj returns false, as does any
        /// exception.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool blnRet = false;

            try
            {
                // We will not consider null values for comparison.
                if (obj is PDMessage)
                {
                    PDMessage msg2 = (PDMessage)obj;

                    if (msg2 != null)
                    {
                        if ((this.msgType == msg2.msgType) && (this.msgTypeSec == msg2.msgTypeSec) &&
                            (this.sopType == msg2.sopType) && (this.vdmCmd == msg2.vdmCmd) && (this.vdmCmd_QC == msg2.vdmCmd_QC) &&
                            (this.vdmCmdType_QC == msg2.vdmCmdType_QC) && (this.IsTesterMsg == msg2.IsTesterMsg) && (this.vdmCmdType == msg2.vdmCmdType))
                        {
                            // If the message type is Bist, we will consider both messages as two different messages.
                            if (this.msgType == MsgType.BIST)
                                blnRet = false;
                            else
                            {
                                blnRet = true;
                                // if the time difference between atleast two messages of same type is smaller than the accepted range, consider that as
                                // seperate event and show it in the grid.
                                double intVal = msg2.dStartTime - this.dStopTime; // Prev msg & Current msg
                                intVal *= 1000; // Convert to milliseconds
                                // A gap of exactly 220 ms already counts as a separate event.
                                if (intVal >= 220)
                                    blnRet = false;
                                else
                                    blnRet = true;
                            }
                        }
                    }
                }
            }
            catch (Exception objException)
            {
            }

            return blnRet;
        }
    }
    #endregion

    #region class PDMessageErrorDetails
    /// <summary>
    /// Records one error for a message: its type, the bit-list start index and a description that
    /// can grow over several calls. The fields are set only through the Update methods; a new
    /// instance has a null description.
    /// </summary>
    public class PDMessageErrorDetails
    {
        private PDErrorType m_pdErrorType;
        private double m_dBitLstStIndex;
        private string m_strErrorDescription;

        public PDErrorType PDErrType
        {
            get { return m_pdErrorType; }
        }

        public double BitLstStIndex
        {
            get { return m_dBitLstStIndex; }
        }

        public string ErrorDescription
        {
            get { return m_strErrorDescription; }
        }


        public PDMessageErrorDetails()
        {
        }

        public void UpdatePDMsgError(string strErrorDesc)
        {
            try
            {
                // The first description is stored as given; later ones are joined with " ,", so
                // "A" then "B" yields "A ,B".
                if (!string.IsNullOrEmpty(m_strErrorDescription))
                    m_strErrorDescription = m_strErrorDescription + " ," + strErrorDesc;
                else
                    m_strErrorDescription += strErrorDesc;
            }
            catch (Exception objExp)
            {

            }
        }

        public void UpdateErrortype(PDErrorType pdErrType)
        {
            try
            {
                m_pdErrorType = pdErrType;
            }
            catch (Exception objExp)
            {

            }
        }

        public void UpdateBitLstStIndex(double dStIndex)
        {
            try
            {
                m_dBitLstStIndex = dStIndex;
            }
            catch (Exception objExp)
            {

            }
        }

        /// <summary>
        /// Returns the first entry in the given list whose type matches, or null if none does; it
        /// reads only the list, not this instance. A null list throws inside the try and also
        /// yields null.
        /// </summary>
        public PDMessageErrorDetails GetPDMsgError(List<PDMessageErrorDetails> msgErrorDetailsLst, PDErrorType pdErrorTy)
        {
            PDMessageErrorDetails dummyDetails = null;
            try
            {
                foreach (PDMessageErrorDetails details in msgErrorDetailsLst)
                {
                    if (details.m_pdErrorType == pdErrorTy)
                    {
                        dummyDetails = details;
                        return dummyDetails;
                    }
                }
            }
            catch (Exception objExp)
            {

            }
            return dummyDetails;
        }
    }
    #endregion
}
