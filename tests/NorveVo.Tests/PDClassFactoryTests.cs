using SelvaDex;
using Xunit;

namespace NorveVo.Tests
{
    /// <summary>BMC bit lists built from the USB-PD spec decoded by PDClassFactory.DecodePD_Message.</summary>
    public class PDClassFactoryTests
    {
        // Fixed supply PDO: 5 V (100 x 50 mV, bits 19:10), 3 A (300 x 10 mA, bits 9:0)
        const uint Pdo5V3A = (100u << 10) | 300u;

        static PDMessage Decode(List<int> bits, out bool result)
        {
            TestHost.Create();
            var msg = new PDMessage();
            result = new PDClassFactory().DecodePD_Message(PdBits.ToUsbPdBits(bits), ref msg);
            return msg;
        }

        [Fact]
        public void SourceCapabilitiesMessageIsDecoded()
        {
            ushort header = PdBits.Header(1, dfp: true, source: true, id: 3, nDO: 1);

            PDMessage msg = Decode(PdBits.Message(header, new[] { Pdo5V3A }), out bool ok);

            Assert.True(ok);
            Assert.Equal(SOP_TYPE.SOP, msg.sopType);
            Assert.Equal(header, msg.Header);
            Assert.Equal(MsgType.SourceCap, msg.msgType);
            Assert.Equal(3, msg.msgID);
            Assert.Equal(Port_Power_Role.Source, msg.msgPwrRole);
            Assert.Equal(PD_PORT_Type.DFP, msg.msgDataRole);
            Assert.Equal(BitConverter.GetBytes(Pdo5V3A), msg.PdoByteList.ToArray());
            Assert.Equal(PdBits.Crc32(new[] { (byte)header, (byte)(header >> 8) }.Concat(BitConverter.GetBytes(Pdo5V3A))), msg.m_CRCPkt);
            Assert.Equal("", msg.ErrorTypeDesc);
        }

        [Fact]
        public void Rev30ControlMessageFromSinkIsDecoded()
        {
            // Not_Supported (type 16) exists only from Rev 3.0 on: the spec revision field must be read
            PDMessage msg = Decode(PdBits.Message(PdBits.Header(16, dfp: false, source: false, id: 1, nDO: 0), new uint[0]), out bool ok);

            Assert.True(ok);
            Assert.Equal(MsgType.Not_Supported, msg.msgType);
            Assert.Equal(Port_Power_Role.Sink, msg.msgPwrRole);
            Assert.Equal(PD_PORT_Type.UFP, msg.msgDataRole);
            Assert.Empty(msg.PdoByteList);
            Assert.Equal("", msg.ErrorTypeDesc);
        }

        [Fact]
        public void CorruptedCrcIsReported()
        {
            ushort header = PdBits.Header(2, dfp: false, source: false, id: 0, nDO: 1);

            PDMessage msg = Decode(PdBits.Message(header, new[] { 0x1304B12Cu }, crcXor: 0x1), out _);

            Assert.Equal(MsgType.Request, msg.msgType);
            Assert.Contains("CRC", msg.ErrorTypeDesc);
            Assert.NotEqual(msg.m_CRCComp, msg.m_CRCPkt);
        }

        [Fact]
        public void CablePlugMessageGetsCableRoles()
        {
            // SOP' (Sync1 Sync1 Sync3 Sync3); bit 8 = cable plug
            ushort header = PdBits.Header(15, dfp: false, source: true, id: 0, nDO: 1);
            var bits = PdBits.Message(header, new[] { 0xFF008001u }, sop: new[] { PdBits.Sync1, PdBits.Sync1, PdBits.Sync3, PdBits.Sync3 });

            PDMessage msg = Decode(bits, out bool ok);

            Assert.True(ok);
            Assert.Equal(SOP_TYPE.SOP_PRIME, msg.sopType);
            Assert.Equal(MsgType.VendorDefined, msg.msgType);
            Assert.Equal(Port_Power_Role.CABLE_PLUG_UFP, msg.msgPwrRole);
            Assert.Equal(PD_PORT_Type.CABLE, msg.msgDataRole);
        }

        [Fact]
        public void HardResetOrderedSetIsRecognised()
        {
            PDMessage msg = Decode(PdBits.OrderedSet(PdBits.Rst1, PdBits.Rst1, PdBits.Rst1, PdBits.Rst2), out bool ok);

            Assert.True(ok);
            Assert.Equal(SOP_TYPE.HARD_RESET, msg.sopType);
            Assert.Equal(MsgType.COMMAND_HARD_RESET_ORDERED_SET, msg.msgType);
        }
    }
}
