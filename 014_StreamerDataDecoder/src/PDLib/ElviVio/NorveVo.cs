using ntf.Q.PPDUTester;
using Brivatra.Core;
using Brivatra.CC;
using Brivatra.CC.Decode;
using TelviNor;
using Brivatra.Helper;
using ntf;



namespace ntf.Q.PPDUTester
{
}
