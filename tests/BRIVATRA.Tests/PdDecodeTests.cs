/*
 * Builds USB PD message headers and data objects bit by bit and checks what UsbPDHelper decodes
 * from them. The local helpers form one path: Header packs a 16-bit header word and Le turns
 * 32-bit words into bytes. TypeOf picks the message type from the header fields, and Payload hands
 * the header details and the bytes to GetPdoDataListRev3. An optional PDMessage passed through
 * Payload collects side results such as the BIST type or the secondary message type. The tests
 * cover control, data, structured VDM and extended messages, short payloads, the vendor table and
 * LSADC count scaling.
 */
using AppFrameWork;
using SelvaDex;
using Xunit;

namespace BRIVATRA.Tests
{
    /// <summary>SelvaDex: PD header and payload field decode, on messages built from the USB PD 3.x layouts.</summary>
    public class PdDecodeTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so TestHost.Create() runs before each one.
        /// </summary>
        public PdDecodeTests() { TestHost.Create(); }

        // Message header (PD 3.x 6.2.1.1): [4:0] type, [5] data role, [7:6] spec rev (10b = 3.0), [8] power role, [11:9] id, [14:12] #DO, [15] extended
        static uint Header(uint type, uint dataRole, uint powerRole, uint msgId, uint nDO, uint ext = 0) =>
            type | dataRole << 5 | 2u << 6 | powerRole << 8 | msgId << 9 | nDO << 12 | ext << 15;

        /// <summary>
        /// Splits each word low byte first, so Le(0x12345678) gives 78 56 34 12, and n words give
        /// 4n bytes.
        /// </summary>
        static List<byte> Le(params uint[] words) => words.SelectMany(w => new[] { (byte)w, (byte)(w >> 8), (byte)(w >> 16), (byte)(w >> 24) }).ToList();

        /// <summary>
        /// The masks take bits [4:0] as the type, [14:12] as the data-object count, [7:6] as the
        /// spec revision and [15] as the extended flag. Type value 1 decodes to SourceCap with
        /// extended 0 and to Source_Cap_Extended with extended 1, as the tests below check.
        /// </summary>
        static MsgType TypeOf(uint h) => UsbPDHelper.GetPD_MsgType(h & 0x1F, (h >> 12) & 7, (h >> 6) & 3, (h >> 15) & 1);

        /// <summary>
        /// Decodes the header for its details and passes the same message type again for the
        /// payload. When no PDMessage is given, a new one is used and discarded, so only callers
        /// that pass their own can read what the decode stores on it.
        /// </summary>
        static List<PDOData> Payload(uint h, List<byte> bytes, PDMessage msg = null) =>
            UsbPDHelper.GetPdoDataListRev3(UsbPDHelper.GetHeaderDetails(h, SOP_TYPE.SOP, TypeOf(h)), SOP_TYPE.SOP, bytes, TypeOf(h), false, msg ?? new PDMessage());

        [Fact]
        public void Header_OfASourceCapabilities_DecodesEveryField()
        {
            // Worked value: 0x0001 + 1<<5 (0x0020) + 2<<6 (0x0080) + 1<<8 (0x0100) + 3<<9 (0x0600)
            // + 2<<12 (0x2000) = 0x27A1, the number the description shows.
            uint h = Header(1, dataRole: 1, powerRole: 1, msgId: 3, nDO: 2);
            Assert.Equal(MsgType.SourceCap, TypeOf(h));

            PDOData hdr = UsbPDHelper.GetHeaderDetails(h, SOP_TYPE.SOP, TypeOf(h));
            Assert.Equal("SourceCap; Header = 0x000027A1", hdr.PdoDesc);
            // Data role 1 reads as DFP and power role 1 reads as Source, while bits [7:6] = 2 read
            // as Revision 3.
            Assert.Equal("DFP", hdr.GetPDOElement(PDOEnum.Port_Data_Role).Desc);
            Assert.Equal("Revision 3", hdr.GetPDOElement(PDOEnum.Spec_Rev).Desc);
            Assert.Equal("Source", hdr.GetPDOElement(PDOEnum.Port_Power_Role).Desc);
            Assert.Equal(3u, hdr.GetPDOElement(PDOEnum.Message_ID).ParamValue);
            Assert.Equal(2u, hdr.GetPDOElement(PDOEnum.No_of_Data_objects).ParamValue);
            Assert.Equal(0u, hdr.GetPDOElement(PDOEnum.Extended).ParamValue);
        }

        [Fact]
        public void ControlMessageTypes_KeepTheirOwnNames()
        {
            // the aliases other folders use (PSReady, Ping_i, SOFT_RESET_MESSAGE, ...) must not take over the names the decode shows
            string[] names = { "GoodCRC", "GotoMin", "Accept", "Reject", "Ping", "PS_RDY", "Get_Source_Cap", "Get_Sink_Cap", "DR_Swap", "PR_Swap", "VCONN_Swap", "Wait", "SoftReset" };
            // Each control type from 1 to 13 is decoded with no data objects, revision bits 2 and
            // no extended flag, and its enum name must equal names[t - 1].
            for (uint t = 1; t <= 13; t++)
                Assert.Equal(names[t - 1], UsbPDHelper.GetPD_MsgType(t, 0, 2, 0).ToString());
            // The interruptible class of a control message is carried by the enum description, not
            // by its name.
            Assert.Equal("Non-Interruptible", EnumHelper.GetEnumDescription(MsgType.SoftReset));
            Assert.Equal("Interruptible", EnumHelper.GetEnumDescription(MsgType.Ping));
        }

        [Fact]
        public void SourceCapabilities_FixedAndPps_DecodeToVoltsAndAmps()
        {
            // 100 × 50 mV = 5 V in [19:10] and 300 × 10 mA = 3 A in [9:0].
            uint fixed5V3A = 100u << 10 | 300u;                          // 50 mV / 10 mA units
            // Bits [31:30] = 3 mark an augmented PDO: 210 × 100 mV = 21 V maximum, 33 × 100 mV =
            // 3.3 V minimum and 60 × 50 mA = 3 A.
            uint pps3v3to21V3A = 3u << 30 | 210u << 17 | 33u << 8 | 60u;  // APDO: 100 mV / 50 mA units
            List<PDOData> pdos = Payload(Header(1, 1, 1, 0, 2), Le(fixed5V3A, pps3v3to21V3A));

            Assert.Equal(2, pdos.Count);
            Assert.Equal("FS: 5V 3A", pdos[0].PdoDesc);
            Assert.Equal(5.0, pdos[0].GetPDOElement(PDOEnum.Voltage).DecValue);
            Assert.Equal(3.0, pdos[0].GetPDOElement(PDOEnum.Max_Current).DecValue);
            Assert.Equal("Augmented_PDO", pdos[1].GetPDOElement(PDOEnum.Supply_Type).Desc);
            // Scaled values such as 33 × 0.1 need not be exact in double, so the APDO values are
            // compared to six decimal places.
            Assert.Equal(21.0, pdos[1].GetPDOElement(PDOEnum.Max_Voltage).DecValue, 6);
            Assert.Equal(3.3, pdos[1].GetPDOElement(PDOEnum.Min_Voltage).DecValue, 6);
            Assert.Equal(3.0, pdos[1].GetPDOElement(PDOEnum.Max_Current).DecValue, 6);
        }

        [Fact]
        public void Request_BuiltForTheTester_HasTheSpecLayout_AndDecodesBack()
        {
            // The result must equal Header(2, 0, 0, 0, 1) = 2 | 2<<6 | 1<<12 = 0x1082, sent as the
            // bytes 0x82, 0x10.
            List<byte> header = UsbPDHelper.GetPktHeader(MsgType.Request, Port_Power_Role.Sink, PD_PORT_Type.UFP, false, 1, SpecRevision.PD_3_0);
            // In the expected word below, 2 A lands in [19:10] as 200 and 3 A lands in [9:0] as
            // 300, both in 10 mA units.
            List<byte> rdo = UsbPDHelper.GetRequestPayLoad(1, 3.0, 2.0, setGivebackflag: true);

            uint h = Header(2, 0, 0, 0, 1);
            Assert.Equal(new byte[] { (byte)h, (byte)(h >> 8) }, header);
            Assert.Equal(Le(1u << 28 | 1u << 27 | 200u << 10 | 300u), rdo);  // position 1, GiveBack, 2 A operating, 3 A max

            // Single() also checks that one request word decodes to exactly one data object.
            PDOData req = Payload(h, rdo).Single();
            Assert.Equal("PDO#1; OpCurrent = 2A; MinCurrent = 3A", req.PdoDesc);    // with GiveBack set, [9:0] is the minimum operating current
            Assert.Equal(1u, req.GetPDOElement(PDOEnum.Object_Position).ParamValue);
            Assert.Equal(1u, req.GetPDOElement(PDOEnum.Give_Back_Flag).ParamValue);
        }

        [Fact]
        public void Bist_CarrierModeOfPd3_IsCarrierMode2()
        {
            var msg = new PDMessage();
            // Type 3 is BIST here, and mode 5 in [31:28] must come out as Carrier Mode 2 on both
            // the PDMessage and the object's description.
            PDOData bdo = Payload(Header(3, 0, 1, 0, 1), Le(5u << 28), msg).Single();
            Assert.Equal(BIST_TYPE.BIST_Carrier_Mode2, msg.BistType);      // what the AMS validation waits for after a BIST carrier request
            Assert.Equal("BIST_Carrier_Mode2", bdo.PdoDesc);
        }

        [Fact]
        public void StructuredVdm_DiscoverIdentityAck_DecodesHeaderAndIdentity()
        {
            // Bits [14:13] = 1 are the VDM version field, [7:6] = 1 the command type and [4:0] = 1
            // the command.
            uint vdmHeader = 0xFF00u << 16 | 1u << 15 | 1u << 13 | 1u << 6 | 1u;     // PD SID, structured, v2.0, ACK, Discover Identity
            // Product type 2 sits in [29:27], bit 26 is the modal flag, and the low 16 bits are
            // the vendor ID that the vendor table names.
            uint idHeader = 1u << 31 | 1u << 30 | 2u << 27 | 1u << 26 | 0x05AC;       // host+device, peripheral, modal, VID Apple
            uint productVdo = 0x1234u << 16 | 0x0100;
            // The four objects are the VDM header, the ID header, a zero certification word and
            // the product VDO, so vdos[3] holds the product ID in its upper 16 bits.
            List<PDOData> vdos = Payload(Header(15, 0, 1, 0, 4), Le(vdmHeader, idHeader, 0, productVdo));

            Assert.Equal(4, vdos.Count);
            Assert.Equal(VDM_CMD.Discover_ID, UsbPDHelper.GetVDMCommandEnum(vdos[0].GetPDOElement(PDOEnum.Command).ParamValue));
            Assert.Equal("ACK", vdos[0].GetPDOElement(PDOEnum.Command_Type).Desc);
            Assert.Equal("Apple", vdos[1].GetPDOElement(PDOEnum.USB_Vendor_ID).Desc);
            Assert.Equal("Peripheral", vdos[1].GetPDOElement(PDOEnum.Product_Type_UFP_Cable).Desc);
            Assert.Equal(0x1234u, vdos[3].GetPDOElement(PDOEnum.USB_Product_ID).ParamValue);
        }

        [Fact]
        public void StructuredVdm_DiscoverIdentityOfAnActiveCable_DecodesCableVdo2()
        {
            uint vdmHeader = 0xFF00u << 16 | 1u << 15 | 1u << 13 | 1u << 6 | 1u;     // PD SID, structured, v2.0, ACK, Discover Identity
            uint idHeader = 4u << 27 | 0x05AC;                                         // active cable, VID Apple
            uint cableVdo2 = 4u << 12;                                                 // U3 power 100b: 0.2-0.5 mW
            uint h = Header(15, 0, 1, 0, 6);
            List<byte> bytes = Le(vdmHeader, idHeader, 0, 0, 0, cableVdo2);
            // This is decoded as SOP1 directly rather than through Payload, which uses SOP. Of the
            // six objects, cable VDO1 sits at index 4 and cable VDO2 at index 5.
            List<PDOData> vdos = UsbPDHelper.GetPdoDataListRev3(UsbPDHelper.GetHeaderDetails(h, SOP_TYPE.SOP1, TypeOf(h)), SOP_TYPE.SOP1, bytes, TypeOf(h), false, new PDMessage());

            Assert.Equal(6, vdos.Count);
            // Assert.Single fails if HW_Version appears in that object's element list zero times
            // or more than once.
            Assert.Single(vdos[4].ElementList, e => e.PdoType == PDOEnum.HW_Version);          // cable VDO1 lists each field once
            Assert.Equal(4u, vdos[5].GetPDOElement(PDOEnum.U3_Power).ParamValue);
            Assert.Equal("0.2-0.5mw", vdos[5].GetPDOElement(PDOEnum.U3_Power).Desc);
        }

        [Fact]
        public void StructuredVdm_DiscoverIdentityOfAVconnPoweredDevice_DecodesTheVpdVdo()
        {
            uint vdmHeader = 0xFF00u << 16 | 1u << 15 | 1u << 13 | 1u << 6 | 1u;     // PD SID, structured, v2.0, ACK, Discover Identity
            uint idHeader = 6u << 27 | 0x05AC;                                         // VCONN-powered device, VID Apple
            uint vpdVdo = 10u << 7 | 1u;                                               // VBUS impedance 10, charge through supported
            // Product type 6 in [29:27] selects the VPD layout for the fifth object, with the
            // impedance value 10 shifted to bit 7 and the charge-through flag in bit 0.
            List<PDOData> vdos = Payload(Header(15, 0, 1, 0, 5), Le(vdmHeader, idHeader, 0, 0, vpdVdo));

            Assert.Equal(5, vdos.Count);
            Assert.Equal("VPD support charge through", vdos[4].GetPDOElement(PDOEnum.Charge_Through_Supp).Desc);
            Assert.Equal(10u, vdos[4].GetPDOElement(PDOEnum.VBus_Imp).ParamValue);
        }

        [Fact]
        public void ExtendedMessage_PpsStatus_DecodesExtendedHeaderAndValues()
        {
            uint ext = 1u << 15 | 4;                                    // chunked, chunk 0, response, 4 data bytes
            // The two-byte extended header comes first. Then 0x03E8 = 1000 × 20 mV = 20 V and 40 ×
            // 50 mA = 2 A, and two zero bytes fill the second 32-bit object.
            var bytes = new List<byte> { (byte)ext, (byte)(ext >> 8), 0xE8, 0x03, 40, 0x00, 0, 0 };   // 1000 x 20 mV, 40 x 50 mA
            // nDO 2 covers the 8 bytes: 2 of extended header plus 6 of data and padding.
            uint h = Header(12, 0, 1, 0, 2, ext: 1);
            Assert.Equal(MsgType.PPS_Status, TypeOf(h));

            List<PDOData> data = Payload(h, bytes);
            // Object 0 describes the extended header itself: chunked, chunk 0, response, 4 data
            // bytes.
            Assert.Equal("Ext/Chk#0/Res/#4", data[0].PdoDesc);
            Assert.Equal(4u, UsbPDHelper.GetExtendedHeaderDetails(ext).GetPDOElement(PDOEnum.DataSize).ParamValue);
            Assert.Equal(20.0, data[1].GetPDOElement(PDOEnum.Output_Voltage).DecValue, 6);
            Assert.Equal(2.0, data[1].GetPDOElement(PDOEnum.Output_Current).DecValue, 6);
        }

        [Fact]
        public void ExtendedMessage_SourceCapExtended_PeakCurrentInTenAndFivePercentSteps()
        {
            uint ext = 1u << 15 | 22;                                   // chunked, chunk 0, 22 data bytes
            var bytes = new List<byte> { (byte)ext, (byte)(ext >> 8) };
            // The 2 header bytes plus 22 data bytes make the 24 bytes that nDO 6 declares.
            bytes.AddRange(new byte[22]);
            // Overload 15 in [4:0] reads in 10 % steps as 150 %, and duty cycle 4 in [14:11] reads
            // in 5 % steps as 20 %.
            uint peak = 15u | 10u << 5 | 4u << 11;                      // 150 % overload, 200 ms, 20 % duty cycle
            // Peak current occupies data bytes 14 and 15, offset by the 2 extended-header bytes
            // and stored low byte first.
            bytes[2 + 14] = (byte)peak; bytes[2 + 15] = (byte)(peak >> 8);
            uint h = Header(1, 0, 1, 0, 6, ext: 1);
            Assert.Equal(MsgType.Source_Cap_Extended, TypeOf(h));

            // Index 1 is the first object after the extended header.
            PDOElement pk = Payload(h, bytes)[1].GetPDOElement(PDOEnum.Peak_Current);
            Assert.Equal(150.0, pk.SubElementList.Single(e => e.PdoType == PDOEnum.Overload_percent).DecValue, 6);
            Assert.Equal(20.0, pk.SubElementList.Single(e => e.PdoType == PDOEnum.Duty_Cycle).DecValue, 6);
        }

        [Fact]
        public void ExtendedMessage_VendorDefined_DecodesTheVdmHeader()
        {
            uint ext = 1u << 15 | 4;                                    // chunked, chunk 0, 4 data bytes
            var bytes = new List<byte> { (byte)ext, (byte)(ext >> 8) };
            bytes.AddRange(Le(0x05ACu << 16 | 0x1234));                 // unstructured VDM header: VID Apple, vendor use 0x1234
            uint h = Header(30, 0, 1, 0, 1, ext: 1);
            Assert.Equal(MsgType.Vendor_Defined_Extended, TypeOf(h));

            List<PDOData> data = Payload(h, bytes);
            Assert.Equal(0x05ACu, data[1].GetPDOElement(PDOEnum.Vendor_ID).ParamValue);
            Assert.Equal(0x1234u, data[1].GetPDOElement(PDOEnum.Vendor_Use).ParamValue);
        }

        [Fact]
        public void EprMode_Enter_SetsTheSecondaryMessageType()
        {
            var msg = new PDMessage();
            // Type 10 carries action 1 in [31:24] and data 140 in [23:16].
            PDOData eprmdo = Payload(Header(10, 0, 0, 0, 1), Le(1u << 24 | 140u << 16), msg).Single();   // Enter, 140 W
            Assert.Equal(MsgTypeSec.Enter, msg.msgTypeSec);
            // Both assertions pass only when MsgTypeSec.Enter and MsgTypeSec.EPR_Mode_Enter
            // compare equal.
            Assert.Equal(MsgTypeSec.EPR_Mode_Enter, msg.msgTypeSec);
            Assert.Equal(140u, eprmdo.GetPDOElement(PDOEnum.Data).ParamValue);
        }

        [Fact]
        public void ShortPayloads_GiveNoDataObjects()
        {
            uint srcCap = Header(1, 1, 1, 0, 2);
            // The header declares 2 objects (8 bytes) but only 3 bytes arrive, and the decoder
            // returns an empty list rather than a partial object or an exception.
            Assert.Empty(Payload(srcCap, new List<byte> { 0x2C, 0x91, 0x01 }));                  // 3 bytes: no whole data object
            // One byte cannot hold the two-byte extended header, so nothing is decoded.
            Assert.Empty(Payload(Header(12, 0, 1, 0, 1, ext: 1), new List<byte> { 0x04 }));     // extended header cut short
        }

        [Fact]
        public void VendorNames_FromTheBuiltInTable()
        {
            // An ID missing from the table, such as 0x7FFF, gives "Unknown Vendor ID".
            Assert.Equal("Apple", UsbPDHelper.GetVendorInfo(0x05AC));
            Assert.Equal("Intel Corporation", UsbPDHelper.GetVendorInfo(0x8086));
            Assert.Equal("Unknown Vendor ID", UsbPDHelper.GetVendorInfo(0x7FFF));
        }

        [Fact]
        public void LsadcCounts_ToVolts_BothScalings()
        {
            // 12-bit count over a 2.5 V reference; VCC2 is divided by 3, VBUS sensed with an offset of 4.095 V on a x3 stage
            Assert.Equal(2048 * 2.5 / 4096 * 3.0, UsbPDHelper.Get12BitDecodedVoltage(LSADC_Channel.VCC2, 2048), 9);
            // VCC2 at 2048 counts gives 3.75 V, and VBUS at 4000 counts gives 7.32421875 − 4.095 =
            // 3.22921875 V, compared to nine places.
            Assert.Equal(4000 * 2.5 / 4096 * 3.0 - 4.095, UsbPDHelper.Get12BitDecodedVoltage(LSADC_Channel.Vbus, 4000), 9);
            // For VCC2, MultiplicationFactor returns false but still sets the factor to 3.0
            // through its out parameter.
            Assert.False(UsbPDHelper.MultiplicationFactor(LSADC_Channel.VCC2, out double f));
            Assert.Equal(3.0, f);
        }
    }
}
