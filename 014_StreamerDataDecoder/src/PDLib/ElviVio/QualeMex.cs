using static BrivatraCc.BRIVATRAEnums;
using TelviNor;
using Brivatra.Core;
using static TelviNor.PD_Cmd;
using static TelviNor.RalsaVio;

namespace ntf.Q.PPDUTester
{
}
