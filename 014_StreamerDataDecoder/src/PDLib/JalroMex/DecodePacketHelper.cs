using Brivatra.Core;
using ntf;
using Brivatra.Core.Enumeration;
using Brivatra.Core.CC.Decode;
using Brivatra.Core.Utilities;
using Brivatra.Helper;
using Brivatra.Core.Utilities.EventListener;
using Brivatra.Helper.Utils;
using TelviNor;
using ntf.Q.CM;
using BrivatraCc;
using static DPDecoder.Globals;

namespace Brivatra.CC.Decode
{
}
