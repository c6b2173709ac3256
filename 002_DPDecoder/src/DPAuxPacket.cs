/*
 * Holds the decoded state of one AUX packet: message, transaction and command types, address, MOT,
 * raw 32-bit data chunks, payload bytes, errors and timing. Most properties have private setters,
 * so decoders fill them through the Add and Update methods. The order of calls matters for the
 * command type, because UpdateTransactionType re-applies the stored command through
 * UpdateCommandType. ToString builds a one-line summary and adds extra fields only for I2C
 * requests and I2C responses.
 */
using DPAuxDecoder.Enums;
using Brivatra.Core.CC.Decode;
using System.Collections.Generic;

namespace DPAuxDecoder.Models
{
    /// <summary>
    /// This class holds the deciphered content for each packet
    /// </summary>
    public class DPAuxPacket
    {
        public double dObtTime;
        public PacketIndexInfo PktInd = null;
        public List<Error> ErrorDetails { get; private set; }
        public List<uint> DataChunk32b { get; private set; }

        public List<byte> PayloadData { get; set; }

        public bool isBytesWritten {  get; set; }
        public int TotalBitCount { get; private set; }

        public ulong TimeStamp = 0;
        public AUXMessageType MsgType { get; set; }
        public TransactionType TransactType { get; private set; }
        public AuxCommandType CmdType { get; set; }
        public byte NatCmdByte{ get; set; }
        public byte I2CCmdByte { get; set; }
        public byte MOT { get; private set; }
        /// <summary>
        /// Declared dynamic, so UpdateFieldInfo can store an object of any type and callers reach
        /// its members without a cast.
        /// </summary>
        public dynamic FieldInfo { get; private set; }
        public int DataBitIndex { get; private set; }
        public string Data32bDesc { get; set; }
        public int DataLengthBy { get; private set; }

        public int TestProcInd = 0;
        public string AdditionalDesc = "";
        public string ShortPayloadDesc = "";

        public DPAuxPacket()
        {
            DataChunk32b = new List<uint>();
            ErrorDetails = new List<Error>();
            Data32bDesc = "";
            // MOT starts at 2, the same default that TransactionReference's parameterless
            // constructor uses.
            MOT = 2;
            PktInd = new PacketIndexInfo();
            // Stays -1 until UpdateDataLength records a length, so -1 means no length has been set
            // yet.
            this.DataLengthBy = -1;
            this.PayloadData = new List<byte>();
        }
        public void UpdateActualGlbInd(int ind)
        {
            ActualGlbInd = ind;
        }
        public void AddError(Error errorEle)
        {
            ErrorDetails.Add(errorEle);
        }

        public void AddDataChunk(uint dataCh)
        {
            DataChunk32b.Add(dataCh);
        }

        public void UpdateBitCount(int totalCount)
        {
            TotalBitCount = totalCount;
        }

        public void UpdateMessageType(AUXMessageType msgType)
        {
            MsgType = msgType;
        }

        public void UpdateTransactionType(TransactionType transactType)
        {
            TransactType = transactType;
            // Re-running the command rule lets a command set before the transaction type still be
            // corrected. For example, if CmdType is WriteStatusUpdateRequest and the transaction
            // then becomes Nat, CmdType ends up as None.
            UpdateCommandType(CmdType);
        }
        public void UpdateCommandType(AuxCommandType cmdType)
        {
            CmdType = cmdType;
            // Native transactions never keep WriteStatusUpdateRequest and reset it to None. For
            // I2C or any other transaction type, the command is stored unchanged.
            if (TransactType == TransactionType.Nat && CmdType == AuxCommandType.WriteStatusUpdateRequest)
                CmdType = AuxCommandType.None;
        }
        public void UpdateMOTBit(byte mot)
        {
            MOT = mot;
        }
        public void UpdateFieldInfo(object info)
        {
            FieldInfo = info;
        }

        public void UpdateDataBitIndex(int bitIndex)
        {
            DataBitIndex = bitIndex;
        }

        public void UpdateDataLength(int dataLength)
        {
            DataLengthBy = dataLength;
        }

        public void UpdateAddress(int address)
        {
            Address = address;
        }

        public int Address { get; private set; }
        public int UpdatedStAddr { get; set; }

        public double StartTime = 0.0;
        public double StopTime = 0.0;
        public ulong StartTick = 0;

        public int ActualGlbInd = 0;


        public string AsrtDesc = "";

        public override string ToString()
        {
            string desc1 = "";
            // Always lists the types, global index and address. MOT with the updated start address
            // is added only for I2C requests, and the payload byte count only for I2C responses.
            string baseDesc = $"MessgType : {MsgType.ToString()}, TransactionType : {TransactType.ToString()}, CommandType : {CmdType.ToString()}, ActualGlobalIndex : {this.ActualGlbInd} Addr: {this.Address}";
            if (TransactType == TransactionType.I2C && MsgType == AUXMessageType.Req)
            {
                baseDesc += $" MOT: {MOT} Upd Addr: {UpdatedStAddr}";
            }
            if (TransactType == TransactionType.I2C && MsgType == AUXMessageType.Res)
            {
                baseDesc += $" DataList: {PayloadData.Count}";
            }
            desc1 = baseDesc;
            return desc1;
        }

        public int TestCnd = -1;
    }
}
