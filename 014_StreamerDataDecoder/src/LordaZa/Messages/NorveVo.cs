using System.Collections.Concurrent;
using Brivatra.CC;
using Brivatra.CC.Decode;
using Brivatra.Core;
using Brivatra.Core.CC.Decode;
using Brivatra.Helper;
using TelviNor;
using ntf;
using DPDecoder;
using System.Reflection.PortableExecutable;

namespace ntf.Q.PPDUTester
{
}
