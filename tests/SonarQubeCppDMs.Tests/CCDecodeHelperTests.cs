using Brivatra.Core.CC.Decode;
using NorveVo.Tests;
using Xunit;

namespace SonarQubeCppDMs.Tests;

public class CCDecodeHelperTests
{
    public CCDecodeHelperTests() => TestHost.Ensure();

    [Fact] // header fields, data objects, vendor name, CRC-32
    public void HeaderPayloadVendorAndCrc()
    {
        ushort hdr = PdBits.Header(0x01, true, true, 5, 1); // Source_Capabilities, Rev 3.0, Source/DFP, MessageID 5
        PDOData h = CCDecodeHelper.GetHeaderDetails(hdr, SOP_TYPE.SOP, MsgType.SourceCap);
        Assert.Equal(1u, h.GetPDOElement(PDOEnum.Message_Type).ParamValue);
        Assert.Equal("[4:0]", h.GetPDOElement(PDOEnum.Message_Type).BitIndexRange);
        Assert.Equal("Revision 3", h.GetPDOElement(PDOEnum.Spec_Rev).Desc);
        Assert.Equal("Source", h.GetPDOElement(PDOEnum.Port_Power_Role).Desc);
        Assert.Equal("DFP", h.GetPDOElement(PDOEnum.Port_Data_Role).Desc);
        Assert.Equal(5u, h.GetPDOElement(PDOEnum.Message_ID).ParamValue);
        Assert.Equal("Data Message", h.GetPDOElement(PDOEnum.No_of_Data_objects).Desc);
        Assert.Equal(0u, h.GetPDOElement(PDOEnum.Extended).ParamValue);

        uint pdo20V5A = (1u << 29) | (400u << 10) | 500;
        var bytes = BitConverter.GetBytes(pdo20V5A).ToList();
        List<PDOData> pdos = CCDecodeHelper.GetPdoDataListRev3(h, SOP_TYPE.SOP, bytes, MsgType.SourceCap, false, new PDMessage());
        Assert.Single(pdos);
        Assert.Equal(20.0, pdos[0].GetPDOElement(PDOEnum.Voltage).DecValue);
        Assert.Equal(5.0, pdos[0].GetPDOElement(PDOEnum.Max_Current).DecValue);
        Assert.Equal(1u, pdos[0].GetPDOElement(PDOEnum.Dual_Role_Power).ParamValue);
        Assert.Equal("Fixed", pdos[0].GetPDOElement(PDOEnum.Supply_Type).Desc);

        Assert.Equal("Apple", CCDecodeHelper.GetVendorInfo(0x05AC));
        Assert.Equal("Unknown Vendor ID", CCDecodeHelper.GetVendorInfo(0xFFFE));

        var crcIn = new List<uint> { hdr };
        bytes.ForEach(b => crcIn.Add(b));
        var crc = new CalculateCRC();
        uint residue = crc.FindCRC(crcIn);
        var wire = new List<byte> { (byte)hdr, (byte)(hdr >> 8) };
        wire.AddRange(bytes);
        Assert.Equal(PdBits.Crc32(wire), crc.m_CRCComp);
        Assert.Equal(0xC704DD7Bu, residue);
    }

    [Fact] // PD 2.0 header: 4-bit message type, bit 4 and bit 15 reserved
    public void Rev2HeaderHasNoExtendedBit()
    {
        uint hdr = 0x8000u | (1u << 12) | (1u << 6) | 0x12; // bit15 and bit4 set, Rev 2.0
        PDOData h = CCDecodeHelper.GetHeaderDetails(hdr, SOP_TYPE.SOP, MsgType.Request);
        Assert.Equal(2u, h.GetPDOElement(PDOEnum.Message_Type).ParamValue);
        Assert.Equal("[3:0]", h.GetPDOElement(PDOEnum.Message_Type).BitIndexRange);
        Assert.Equal("Revision 2", h.GetPDOElement(PDOEnum.Spec_Rev).Desc);
        Assert.Equal(PDOEnum.Unknown, h.GetPDOElement(PDOEnum.Extended).PdoType);
        Assert.Equal(1u, h.GetPDOElement(PDOEnum.Reserved, "[4]").ParamValue);
        Assert.Equal(MsgType.Request, CCDecodeHelper.GetPD_MsgType(2, 1, 1, 0));
    }

    [Fact] // extended message: extended type table, extended header, PPS Status Data Block (PD 3.x 6.5.10)
    public void ExtendedPpsStatus()
    {
        uint hdr = 0x8000u | (2u << 12) | PdBits.Header(0x0C, true, true, 0, 0); // PPS_Status, 2 data objects
        PDOData h = CCDecodeHelper.GetHeaderDetails(hdr, SOP_TYPE.SOP, MsgType.PPS_Status);
        Assert.Equal(MsgType.PPS_Status, CCDecodeHelper.GetPD_MsgType(0x0C, 2, 2, 1));
        Assert.Equal(MsgType.Revision, CCDecodeHelper.GetPD_MsgType(0x0C, 1, 2, 0));

        var bytes = new List<byte> { 0x04, 0x80, 0xC2, 0x01, 0x28, 0x02 }; // Chunked, Data Size 4; 9 V, 2 A, temp Normal
        List<PDOData> list = CCDecodeHelper.GetPdoDataListRev3(h, SOP_TYPE.SOP, bytes, MsgType.PPS_Status, false, new PDMessage());
        Assert.Equal(2, list.Count);
        Assert.Equal(4u, list[0].GetPDOElement(PDOEnum.DataSize).ParamValue);
        Assert.Equal(1u, list[0].GetPDOElement(PDOEnum.Chunked).ParamValue);
        Assert.Equal("PPS_Status", list[1].PdoDesc);
        Assert.Equal(9.0, list[1].GetPDOElement(PDOEnum.Output_Voltage).DecValue, 6);
        Assert.Equal(2.0, list[1].GetPDOElement(PDOEnum.Output_Current).DecValue, 6);
        Assert.Equal("Normal", list[1].GetPDOElement(PDOEnum.Real_time_Flags).GetPDOSub_Element(PDOEnum.Temperature).Desc);
    }

    [Fact] // Source_Info data object (PD 3.1 6.4.11): [23:16] maximum, [15:8] present, [7:0] reported PDP
    public void SourceInfoPdpFields()
    {
        ushort hdr = PdBits.Header(0x0B, true, true, 0, 1);
        PDOData h = CCDecodeHelper.GetHeaderDetails(hdr, SOP_TYPE.SOP, MsgType.Source_Info);
        uint sido = (1u << 31) | (100u << 16) | (60u << 8) | 45; // guaranteed port, 100 W max, 60 W present, 45 W reported
        List<PDOData> list = CCDecodeHelper.GetPdoDataListRev3(h, SOP_TYPE.SOP, BitConverter.GetBytes(sido).ToList(), MsgType.Source_Info, false, new PDMessage());
        Assert.Equal(100u, list[0].GetPDOElement(PDOEnum.PortMaximumPDP).ParamValue);
        Assert.Equal(60u, list[0].GetPDOElement(PDOEnum.PortPresentPDP).ParamValue);
        Assert.Equal(45u, list[0].GetPDOElement(PDOEnum.PortReportedPDP).ParamValue);
    }

    [Fact] // peak current field (PD 3.x Source_Capabilities_Extended): overload in 10 % steps, duty cycle in 5 % steps
    public void PeakCurrentOverloadAndDutyCycle()
    {
        uint peak = (4u << 11) | (5u << 5) | 15; // 150 % overload for 100 ms at 20 % duty cycle
        PDOElement pc = new DecodePayload().GetPeakCurrentElement(PDOEnum.Peak_Current, peak);
        Assert.Equal(150.0, pc.GetPDOSub_Element(PDOEnum.Overload_percent).DecValue, 6);
        Assert.Equal(0.1, pc.GetPDOSub_Element(PDOEnum.Overload_Time).DecValue, 6);
        Assert.Equal(20.0, pc.GetPDOSub_Element(PDOEnum.Duty_Cycle).DecValue, 6);
    }

    [Fact] // a loaded vendor list is asked before the built-in table
    public void VendorListHookComesFirst()
    {
        CCDecodeHelper.VIDlist.Add(new Dictionary<string, string> { { "vid", "1452" }, { "name", "Listed Vendor" } });
        try { Assert.Equal("Listed Vendor", CCDecodeHelper.GetVendorInfo(1452)); }
        finally { CCDecodeHelper.VIDlist.Clear(); }
    }
}
