using ntf.Q.PPDUTester;
using static BrivatraCc.BRIVATRAEnums;
using Brivatra.Core;
using Brivatra.Core.Enumeration;
using Brivatra.Core.DUT.PropertyList;
using Brivatra.Core.CBus;
using Brivatra.Core.Messages;
using Brivatra.CC;
using Brivatra.CC.Decode;
using TelviNor;
using static TelviNor.PD_Cmd;
using static TelviNor.RalsaVio;
using Brivatra.Helper;
using Brivatra.Helper.Utils;
using Brivatra.Core.Utilities;
using ntf;
using static Brivatra.Core.Utility;
using BrivatraCc;
using static BrivatraCc.TypeCLib;
using static DPDecoder.Globals;



namespace ntf.Q.PPDUTester
{
}
