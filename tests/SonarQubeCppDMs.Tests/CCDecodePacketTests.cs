/*
 * Checks the CC-line packet decoder end to end. Each test builds USB PD messages as bit sequences
 * with PdBits, packs them into the byte form the decoder reads, and asserts on the fields the
 * decoder fills into a PDMessage. The tests cover control and data messages, a structured VDM on
 * SOP', a VCONN-powered device's identity, CRC checking and a Hard Reset ordered set. A Request is
 * decoded against the Source_Capabilities decoded before it, so the decodes within a test run in
 * order and share that state.
 */
using Brivatra.Core.CC.Decode;
using NorveVo.Tests;
using Xunit;

namespace SonarQubeCppDMs.Tests;

public class CCDecodePacketTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the test host is ensured before each one.
    /// </summary>
    public CCDecodePacketTests() => TestHost.Ensure();

    /// <summary>
    /// Returns the message the decoder filled; the message name that DecodeCCPacket returns comes
    /// back through type, and idx goes to the decoder unchanged.
    /// </summary>
    static PDMessage Decode(List<byte> raw, out string type, int idx = 0)
    {
        var msg = new PDMessage();
        type = new CCDecodePacket(raw, msg, idx).DecodeCCPacket();
        return msg;
    }

    /// <summary>
    /// For a correct packet, the CRC carried in the packet equals the CRC-32 of its header and data
    /// bytes and the decoder's own computed CRC. The residue must be the fixed value a passing
    /// check leaves, and there must be no errors and no error text.
    /// </summary>
    static void AssertCrcGood(PDMessage msg, List<byte> crcBytes)
    {
        Assert.Equal(PdBits.Crc32(crcBytes), msg.m_CRCPkt);
        Assert.Equal(msg.m_CRCPkt, msg.m_CRCComp);
        Assert.Equal(0xC704DD7Bu, msg.m_CRCResidue);
        Assert.Empty(msg.msgErrorLst);
        Assert.Equal("", msg.ErrorTypeDesc);
    }

    /// <summary>The decoder's input: the BMC-decoded bits packed LSB first, at least 12 bytes, then a zero byte.</summary>
    static List<byte> Packed(List<int> bits)
    {
        while (bits.Count % 8 != 0 || bits.Count < 64 + 20 + 8) bits.Add(0);
        // Pads the caller's list in place to whole bytes and to at least 92 bits, then appends 8
        // zero bits. For example, an empty list becomes 96 + 8 = 104 bits, which is 13 bytes.
        bits.AddRange(new int[8]);
        // Byte i takes bits[8i] as bit 0 up to bits[8i+7] as bit 7, so bits are packed least
        // significant first.
        return Enumerable.Range(0, bits.Count / 8).Select(i => (byte)Enumerable.Range(0, 8).Sum(k => bits[8 * i + k] << k)).ToList();
    }

    /// <summary>
    /// Builds the expected bytes: the 16-bit header with its low byte first, then each data object
    /// in BitConverter's machine byte order.
    /// </summary>
    static List<byte> Bytes(ushort hdr, params uint[] dos)
    {
        var b = new List<byte> { (byte)hdr, (byte)(hdr >> 8) };
        foreach (uint d in dos) b.AddRange(BitConverter.GetBytes(d));
        return b;
    }

    [Fact] // Source_Capabilities, Request, GoodCRC as on the CC line
    public void DecodesSourceCapRequestGoodCrc()
    {
        // Fixed PDOs hold voltage in 50 mV units from bit 10 and maximum current in 10 mA units.
        // So 100 and 300 give 5 V and 3 A, and 180 gives 9 V. Bit 26 is the USB communications
        // flag checked below.
        uint pdo5V3A = (1u << 26) | (100u << 10) | 300, pdo9V3A = (180u << 10) | 300;
        // Header of message type 0x01 with message ID 3 and two data objects; the asserts expect
        // it to be read as Source and DFP.
        ushort capHdr = PdBits.Header(0x01, true, true, 3, 2);
        var cap = Decode(Packed(PdBits.Message(capHdr, new[] { pdo5V3A, pdo9V3A })), out string capType);

        Assert.Equal("SourceCap", capType);
        Assert.Equal(SOP_TYPE.SOP, cap.sopType);
        Assert.Equal(capHdr, cap.Header);
        Assert.Equal(3, cap.msgID);
        Assert.Equal(Port_Power_Role.Source, cap.msgPwrRole);
        Assert.Equal(PD_PORT_Type.DFP, cap.msgDataRole);
        // PdoByteList holds the data objects without the two header bytes.
        Assert.Equal(Bytes(capHdr, pdo5V3A, pdo9V3A).Skip(2), cap.PdoByteList);
        AssertCrcGood(cap, Bytes(capHdr, pdo5V3A, pdo9V3A));
        Assert.Equal(2, cap.PdoList.Count);
        Assert.Equal(5.0, cap.PdoList[0].GetPDOElement(PDOEnum.Voltage).DecValue);
        Assert.Equal(1u, cap.PdoList[0].GetPDOElement(PDOEnum.USB_Communications_Capable).ParamValue);
        Assert.Equal(9.0, cap.PdoList[1].GetPDOElement(PDOEnum.Voltage).DecValue);
        Assert.Equal(3.0, cap.PdoList[1].GetPDOElement(PDOEnum.Max_Current).DecValue);
        // Each PDO adds its short description followed by "; ", including a trailing separator.
        Assert.Equal("FS: 5V 3A; FS: 9V 3A; ", cap.MsgDesc);

        // Requests object position 2, which in the capabilities just decoded is the 9 V PDO. The
        // fields 150 and 300 are in 10 mA units, giving 1.5 A operating and 3 A maximum.
        uint rdo = (2u << 28) | (150u << 10) | 300;
        ushort reqHdr = PdBits.Header(0x02, false, false, 4, 1);
        var req = Decode(Packed(PdBits.Message(reqHdr, new[] { rdo })), out string reqType);
        Assert.Equal("Request", reqType);
        Assert.Equal(Port_Power_Role.Sink, req.msgPwrRole);
        Assert.Equal(PD_PORT_Type.UFP, req.msgDataRole);
        AssertCrcGood(req, Bytes(reqHdr, rdo));
        Assert.Equal(2u, req.PdoList[0].GetPDOElement(PDOEnum.Object_Position).ParamValue);
        Assert.Equal(1.5, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Current).DecValue);
        Assert.Equal(3.0, req.PdoList[0].GetPDOElement(PDOEnum.Max_Current).DecValue);

        // With no data objects, the GoodCRC carries only a header and a CRC, so PdoByteList stays
        // empty.
        ushort ackHdr = PdBits.Header(0x01, true, true, 4, 0);
        var good = Decode(Packed(PdBits.Message(ackHdr, Array.Empty<uint>())), out string goodType);
        Assert.Equal("GoodCRC", goodType);
        Assert.Equal(4, good.msgID);
        Assert.Empty(good.PdoByteList);
        AssertCrcGood(good, Bytes(ackHdr));
    }

    [Fact] // structured VDM: Discover Identity ACK from a cable plug on SOP'
    public void StructuredVdmDiscoverIdentityAckOnSopPrime()
    {
        // VDM header: SVID field 0xFF00, the structured bit 15, version bits from bit 13, command
        // type 01 in bits 7..6 and command 1. The asserts expect this to read as a Discover
        // Identity ACK.
        uint vdmHdr = (0xFF00u << 16) | (1u << 15) | (1u << 13) | (1u << 6) | 0x01;
        uint idHdr = (3u << 27) | (3u << 21) | 0x05AC; // passive cable, Type-C plug, VID 0x05AC
        uint cert = 0x00000123, product = 0x12340100;
        ushort hdr = PdBits.Header(0x0F, false, true, 1, 4);
        // The ordered set Sync1, Sync1, Sync3, Sync3 replaces the default SOP, so the decoder
        // reports SOP1 and the expected power role becomes CablePlug.
        var msg = Decode(Packed(PdBits.Message(hdr, new[] { vdmHdr, idHdr, cert, product }, sop: new[] { PdBits.Sync1, PdBits.Sync1, PdBits.Sync3, PdBits.Sync3 })), out string type);

        Assert.Equal("VendorDefined", type);
        Assert.Equal(SOP_TYPE.SOP1, msg.sopType);
        Assert.Equal(Port_Power_Role.CablePlug, msg.msgPwrRole);
        Assert.Equal(VDM_CMD.Discover_ID, msg.vdmCmd);
        Assert.Equal(VDM_CMD_Type.Responder_ACK, msg.vdmCmdType);
        AssertCrcGood(msg, Bytes(hdr, vdmHdr, idHdr, cert, product));
        // PdoList[1] is the ID Header VDO, the second data object after the VDM header.
        PDOElement vid = msg.PdoList[1].GetPDOElement(PDOEnum.USB_Vendor_ID);
        Assert.Equal(0x05ACu, vid.ParamValue);
        Assert.Equal("Apple", vid.Desc);
        Assert.Equal(VDM_PRODUCT_Type_Cable.Passive_Cable.ToString(), msg.PdoList[1].GetPDOElement(PDOEnum.Product_Type_UFP_Cable).Desc);
    }

    [Fact] // Discover Identity ACK (PD 3.0) of a VCONN-powered device: its product-type VDO has the VPD layout
    public void StructuredVdmDiscoverIdentityOfAVconnPoweredDeviceDecodesTheVpdVdo()
    {
        uint vdmHdr = (0xFF00u << 16) | (1u << 15) | (1u << 13) | (1u << 6) | 0x01;
        uint idHdr = (6u << 27) | 0x05AC, vpd = (10u << 7) | 1;   // VCONN-powered device; VBUS impedance 10, charge through supported
        ushort hdr = PdBits.Header(0x0F, false, false, 1, 5);
        // The data objects are the VDM header, the ID header, zero cert and product VDOs, and the
        // VPD VDO fifth, which is why it is PdoList[4].
        var msg = Decode(Packed(PdBits.Message(hdr, new[] { vdmHdr, idHdr, 0u, 0u, vpd })), out _);

        Assert.Equal(10u, msg.PdoList[4].GetPDOElement(PDOEnum.VBus_Imp).ParamValue);
        Assert.Equal(1u, msg.PdoList[4].GetPDOElement(PDOEnum.Charge_Through_Supp).ParamValue);
    }

    [Fact] // a CRC that does not match header+data must be flagged
    public void CorruptedCrcIsFlagged()
    {
        uint rdo = (1u << 28) | (300u << 10) | 300;
        ushort hdr = PdBits.Header(0x02, false, false, 0, 1);
        // crcXor flips one bit of the transmitted CRC and leaves header and data intact. The
        // computed CRC therefore still equals the true one and differs from the packet's CRC.
        var msg = Decode(Packed(PdBits.Message(hdr, new[] { rdo }, crcXor: 0x00010000)), out string type);

        Assert.Equal("Request", type);
        Assert.Equal(PdBits.Crc32(Bytes(hdr, rdo)), msg.m_CRCComp);
        Assert.NotEqual(msg.m_CRCComp, msg.m_CRCPkt);
        Assert.Contains(msg.msgErrorLst, e => e.PDErrType == PDErrorType.CRC_ERROR);
        Assert.Contains(PDErrorType.CRC_ERROR.ToString(), msg.ErrorTypeDesc);
    }

    [Fact] // a Request is read against the PDO it selects in the last Source_Capabilities
    public void RequestForBatteryPdoIsDecodedAsPower()
    {
        // Battery PDO: type 01 in bits 31..30, maximum voltage 400 x 50 mV = 20 V, minimum voltage
        // 100 x 50 mV = 5 V, and maximum power 240 x 250 mW = 60 W.
        uint fixed5V = (100u << 10) | 300, battery = (1u << 30) | (400u << 20) | (100u << 10) | 240;
        // Decoded only for its side effect: the decoder keeps these capabilities for the Request
        // that follows.
        Decode(Packed(PdBits.Message(PdBits.Header(0x01, true, true, 0, 2), new[] { fixed5V, battery })), out _);

        // Object position 2 selects the battery PDO, so the 10-bit fields are power in 250 mW
        // units: 200 gives 50 W operating and 240 gives 60 W maximum.
        uint rdo = (2u << 28) | (200u << 10) | 240;
        var req = Decode(Packed(PdBits.Message(PdBits.Header(0x02, false, false, 0, 1), new[] { rdo })), out _);
        Assert.Equal(50.0, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Power).DecValue);
        Assert.Equal(60.0, req.PdoList[0].GetPDOElement(PDOEnum.Max_Power).DecValue);
        // A battery request has no operating-current field, so looking that field up yields an
        // element of type Unknown.
        Assert.Equal(PDOEnum.Unknown, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Current).PdoType);
    }

    [Fact] // Hard Reset ordered set: no header, no CRC
    public void HardResetOrderedSet()
    {
        // An ordered set has no header or CRC, so decoding it must raise no CRC error.
        var msg = Decode(Packed(PdBits.OrderedSet(PdBits.Rst1, PdBits.Rst1, PdBits.Rst1, PdBits.Rst2)), out string type);
        Assert.Equal("Hard_Reset", type);
        Assert.Equal(SOP_TYPE.HARD_RESET, msg.sopType);
        Assert.Empty(msg.msgErrorLst);
    }
}
