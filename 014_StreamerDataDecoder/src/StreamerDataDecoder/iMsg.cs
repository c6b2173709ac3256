/*
 * Any decoded message exposes start and stop times as doubles, matching ticks as longs, a
 * description and a category.
 */
using Brivatra.CC.Decode;
using SelvaDex;
using Brivatra;

namespace HDMIProtocolDecode
{
    public interface iMsg
    {
        public double dStartTime { get; set; }
        public double dStopTime { get; set; }

        public long dStartTick { get; set; }
        public long dStopTick { get; set; }

        public String MsgDesc { get; set; }
        public TelviNor.MsgCategory msgCategory { get; set; }
    }
}
