/*
 * Holds one decoded message as a plain record: start and stop times, start and stop ticks, a
 * category, a type and a text description, each behind a read-write property.
 */
using TelviNor;

namespace HDMIProtocolDecode
{
    public class SBUMsg : iMsg
    {
        private double startTime = 0.0;
        private double stopTime = 0.0;
        /// <summary>
        /// A new message starts as UNKNOWN and NONE, with zero times and ticks and an empty
        /// description, until a caller assigns them.
        /// </summary>
        private MsgCategory msgCat = MsgCategory.UNKNOWN;
        private MsgType msgTyp = MsgType.NONE;
        private long startTick = 0;
        private long stopTick = 0;
        private string msgDes = "";


        public double dStartTime { get => startTime; set => startTime = value; }
        public double dStopTime { get => stopTime; set => stopTime = value; }
        public MsgCategory msgCategory { get => msgCat; set => msgCat = value; }
        public MsgType msgType { get => msgTyp; set => msgTyp = value; }
        public long dStartTick { get => startTick; set => startTick = value; }
        public long dStopTick { get => stopTick; set => stopTick = value; }
        public string MsgDesc { get => msgDes; set => msgDes = value; }
    }
}
