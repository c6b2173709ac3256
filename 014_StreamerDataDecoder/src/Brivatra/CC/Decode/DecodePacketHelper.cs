using Brivatra.Core;
using ntf;
using Brivatra.Core.CC.Decode;
using Brivatra.Helper;
using TelviNor;

namespace Brivatra.CC.Decode
{
}
