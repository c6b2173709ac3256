/*
 * Holds one decoded firmware message: tester flag, status, SOP type, 16-bit header, 32-bit payload
 * words, and start and stop times kept as raw firmware values, scaled doubles and their text. The
 * constructor creates both payload lists empty, so callers can add to them without null checks.
 */
using System;
using System.Collections.Generic;
using SelvaDex;

namespace BeltaRex
{
    public class FWMessage
    {
        public UInt32 firmTimeValStart;
        public UInt32 firmTimeValStop;
        public bool IsTesterMsg = false;
        public FwMsgStatus MsgStatus = FwMsgStatus.NONE;
        public SOP_TYPE sopType = SOP_TYPE.NONE;
        public UInt32 Header = 0;
        public List<UInt32> PayloadList = null;
        public List<byte> PayloadByteList = null;
        public MsgType msgType = MsgType.NONE;

        public double dStartTime = 0.0;
        public double dStopTime = 0.0;

        public string strStartTime = "";
        public string strStopTime = "";
        
        public FWMessage()
        {
            MsgStatus = FwMsgStatus.NONE;
            IsTesterMsg = false;
            sopType = SOP_TYPE.NONE;
            Header = 0;
            PayloadList = new List<uint>();
            PayloadByteList = new List<byte>();
            msgType = MsgType.NONE;
        }
    }
}
