using Brivatra.Core.CC.Decode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // CCDecodeHelper keeps the last Source_Capabilities in statics

namespace SonarQubeCppDMs.Tests;

public class CCDecodePacketTests
{
    public CCDecodePacketTests() => TestHost.Init();

    static PDMessage Decode(List<byte> raw, out string type, int idx = 0)
    {
        var msg = new PDMessage();
        type = new CCDecodePacket(raw, msg, idx).DecodeCCPacket();
        return msg;
    }

    static void AssertCrcGood(PDMessage msg, List<byte> crcBytes)
    {
        Assert.Equal(CcLine.Crc32(crcBytes), msg.m_CRCPkt);
        Assert.Equal(msg.m_CRCPkt, msg.m_CRCComp);
        Assert.Equal(0xC704DD7Bu, msg.m_CRCResidue);
        Assert.Empty(msg.msgErrorLst);
        Assert.Equal("", msg.ErrorTypeDesc);
    }

    static List<byte> Bytes(ushort hdr, params uint[] dos)
    {
        var b = new List<byte> { (byte)hdr, (byte)(hdr >> 8) };
        foreach (uint d in dos) b.AddRange(BitConverter.GetBytes(d));
        return b;
    }

    [Fact] // J15: Source_Capabilities, Request, GoodCRC as on the CC line
    public void J15_DecodesSourceCapRequestGoodCrc()
    {
        uint pdo5V3A = (1u << 26) | (100u << 10) | 300, pdo9V3A = (180u << 10) | 300;
        ushort capHdr = CcLine.Header(0x01, 2, 1, 1, 3);
        var cap = Decode(CcLine.Packet(CcLine.SOP, capHdr, new[] { pdo5V3A, pdo9V3A }), out string capType);

        Assert.Equal("SourceCap", capType);
        Assert.Equal(SOP_TYPE.SOP, cap.sopType);
        Assert.Equal(capHdr, cap.Header);
        Assert.Equal(3, cap.msgID);
        Assert.Equal(Port_Power_Role.Source, cap.msgPwrRole);
        Assert.Equal(PD_PORT_Type.DFP, cap.msgDataRole);
        Assert.Equal(Bytes(capHdr, pdo5V3A, pdo9V3A).Skip(2), cap.PdoByteList);
        AssertCrcGood(cap, Bytes(capHdr, pdo5V3A, pdo9V3A));
        Assert.Equal(2, cap.PdoList.Count);
        Assert.Equal(5.0, cap.PdoList[0].GetPDOElement(PDOEnum.Voltage).DecValue);
        Assert.Equal(1u, cap.PdoList[0].GetPDOElement(PDOEnum.USB_Communications_Capable).ParamValue);
        Assert.Equal(9.0, cap.PdoList[1].GetPDOElement(PDOEnum.Voltage).DecValue);
        Assert.Equal(3.0, cap.PdoList[1].GetPDOElement(PDOEnum.Max_Current).DecValue);
        Assert.Equal("FS: 5V 3A; FS: 9V 3A; ", cap.MsgDesc);

        uint rdo = (2u << 28) | (150u << 10) | 300;
        ushort reqHdr = CcLine.Header(0x02, 1, 0, 0, 4);
        var req = Decode(CcLine.Packet(CcLine.SOP, reqHdr, new[] { rdo }), out string reqType);
        Assert.Equal("Request", reqType);
        Assert.Equal(Port_Power_Role.Sink, req.msgPwrRole);
        Assert.Equal(PD_PORT_Type.UFP, req.msgDataRole);
        AssertCrcGood(req, Bytes(reqHdr, rdo));
        Assert.Equal(2u, req.PdoList[0].GetPDOElement(PDOEnum.Object_Position).ParamValue);
        Assert.Equal(1.5, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Current).DecValue);
        Assert.Equal(3.0, req.PdoList[0].GetPDOElement(PDOEnum.Max_Current).DecValue);

        ushort ackHdr = CcLine.Header(0x01, 0, 1, 1, 4);
        var good = Decode(CcLine.Packet(CcLine.SOP, ackHdr, Array.Empty<uint>()), out string goodType);
        Assert.Equal("GoodCRC", goodType);
        Assert.Equal(4, good.msgID);
        Assert.Empty(good.PdoByteList);
        AssertCrcGood(good, Bytes(ackHdr));
    }

    [Fact] // structured VDM: Discover Identity ACK from a cable plug on SOP'
    public void StructuredVdmDiscoverIdentityAckOnSopPrime()
    {
        uint vdmHdr = (0xFF00u << 16) | (1u << 15) | (1u << 13) | (1u << 6) | 0x01;
        uint idHdr = (3u << 27) | (3u << 21) | 0x05AC; // passive cable, Type-C plug, VID 0x05AC
        uint cert = 0x00000123, product = 0x12340100;
        ushort hdr = CcLine.Header(0x0F, 4, 1, 0, 1);
        var msg = Decode(CcLine.Packet(CcLine.SOPPrime, hdr, new[] { vdmHdr, idHdr, cert, product }), out string type);

        Assert.Equal("VendorDefined", type);
        Assert.Equal(SOP_TYPE.SOP1, msg.sopType);
        Assert.Equal(Port_Power_Role.CablePlug, msg.msgPwrRole);
        Assert.Equal(VDM_CMD.Discover_ID, msg.vdmCmd);
        Assert.Equal(VDM_CMD_Type.Responder_ACK, msg.vdmCmdType);
        AssertCrcGood(msg, Bytes(hdr, vdmHdr, idHdr, cert, product));
        PDOElement vid = msg.PdoList[1].GetPDOElement(PDOEnum.USB_Vendor_ID);
        Assert.Equal(0x05ACu, vid.ParamValue);
        Assert.Equal("Apple", vid.Desc);
        Assert.Equal(VDM_PRODUCT_Type_Cable.Passive_Cable.ToString(), msg.PdoList[1].GetPDOElement(PDOEnum.Product_Type_UFP_Cable).Desc);
    }

    [Fact] // a CRC that does not match header+data must be flagged
    public void CorruptedCrcIsFlagged()
    {
        uint rdo = (1u << 28) | (300u << 10) | 300;
        ushort hdr = CcLine.Header(0x02, 1, 0, 0, 0);
        var msg = Decode(CcLine.Packet(CcLine.SOP, hdr, new[] { rdo }, crcXor: 0x00010000), out string type);

        Assert.Equal("Request", type);
        Assert.Equal(CcLine.Crc32(Bytes(hdr, rdo)), msg.m_CRCComp);
        Assert.NotEqual(msg.m_CRCComp, msg.m_CRCPkt);
        Assert.Contains(msg.msgErrorLst, e => e.PDErrType == PDErrorType.CRC_ERROR);
        Assert.Contains(PDErrorType.CRC_ERROR.ToString(), msg.ErrorTypeDesc);
    }

    [Fact] // a Request is read against the PDO it selects in the last Source_Capabilities
    public void RequestForBatteryPdoIsDecodedAsPower()
    {
        uint fixed5V = (100u << 10) | 300, battery = (1u << 30) | (400u << 20) | (100u << 10) | 240;
        Decode(CcLine.Packet(CcLine.SOP, CcLine.Header(0x01, 2, 1, 1, 0), new[] { fixed5V, battery }), out _);

        uint rdo = (2u << 28) | (200u << 10) | 240;
        var req = Decode(CcLine.Packet(CcLine.SOP, CcLine.Header(0x02, 1, 0, 0, 0), new[] { rdo }), out _);
        Assert.Equal(50.0, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Power).DecValue);
        Assert.Equal(60.0, req.PdoList[0].GetPDOElement(PDOEnum.Max_Power).DecValue);
        Assert.Equal(PDOEnum.Unknown, req.PdoList[0].GetPDOElement(PDOEnum.Operational_Current).PdoType);
    }

    [Fact] // Hard Reset ordered set: no header, no CRC
    public void HardResetOrderedSet()
    {
        var msg = Decode(CcLine.Packet(CcLine.HardReset, 0, Array.Empty<uint>()), out string type);
        Assert.Equal("Hard_Reset", type);
        Assert.Equal(SOP_TYPE.HARD_RESET, msg.sopType);
        Assert.Empty(msg.msgErrorLst);
    }
}
