/*
 * Holds the context of the transaction in progress: current address, message, transaction and
 * command types, MOT and an I2C read count. Every value except the read count is fixed at
 * construction, and UpdateI2CReadCount is the only way to change state afterward.
 */
using DPAuxDecoder.Enums;

namespace DPAuxDecoder.Models
{
    public class TransactionReference
    {
        /// <summary>
        /// The default state is address -1, all types None and MOT 2, matching DPAuxPacket's
        /// initial MOT.
        /// </summary>
        public TransactionReference()
        {
            CurrentAddress = -1;
            MsgType = AUXMessageType.None;
            TransactType = TransactionType.None;
            CmdType = AuxCommandType.None;
            MOT = 2;
            I2CReadCount = 0;
        }

        public TransactionReference(int currentAddress, AUXMessageType msgType, TransactionType transactType, AuxCommandType cmdType, byte mOT)
        {
            CurrentAddress = currentAddress;
            MsgType = msgType;
            TransactType = transactType;
            CmdType = cmdType;
            MOT = mOT;
            // The read count always starts at 0, whichever constructor is used.
            I2CReadCount = 0;
        }

        public int CurrentAddress { get; private set; }
        public AUXMessageType MsgType { get; private set; }
        public TransactionType TransactType { get; private set; }
        public AuxCommandType CmdType { get; private set; }
        public byte MOT { get; private set; }
        public int I2CReadCount { get; private set; }
        public void UpdateI2CReadCount(int readCnt)
        {
            I2CReadCount = readCnt;
        }
    }
}
