using TelviNor;
using Brivatra.Core;

namespace ntf.Q.PPDUTester
{
}
