using System.Collections.Concurrent;
using Brivatra.CC;
using Brivatra.CC.Decode;
using Brivatra.ConnectionManager;
using Brivatra.Core;
using Brivatra.Core.CBus;
using Brivatra.Core.CC.Decode;
using Brivatra.Core.DUT;
using Brivatra.Core.DUT.PropertyList;
using Brivatra.Core.Enumeration;
using Brivatra.Core.Messages;
using Brivatra.Core.Utilities;
using Brivatra.Helper;
using Brivatra.Helper.Utils;
using TelviNor;
using ntf;
using static TelviNor.PD_Cmd;
using static TelviNor.RalsaVio;
using ntf.Q.CM;
using static ntf.NTFPDMessages;
using static DPDecoder.Globals;
using static Brivatra.Core.AppLogger;
using BrivatraCc;
using DPDecoder;
using Brivatra.Core.Enumeration.Speed;
using DataType = Brivatra.Core.Enumeration.DataType;
using System.Reflection.PortableExecutable;
using AppFrameWork.global_defines;

namespace ntf.Q.PPDUTester
{
}
