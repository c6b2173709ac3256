using AppFrameWork;
using DPAuxDecoder;
using DPAuxDecoder.Decoder;
using DPAuxDecoder.Enums;
using DPAuxDecoder.Models;
using Xunit;
using static DPDecoder.Tests.AuxCapture;

namespace DPDecoder.Tests
{
    /// <summary>DP AUX captures -> DPAuxPacket (header, DPCD/EDID field tree), FW-assert records, session CSV.</summary>
    public class DPAuxDecodeTests
    {
        static DPAuxDecodeEngine NewSession()
        {
            EnsureHost();
            var engine = new DPAuxDecodeEngine { DPAUXLicenseState = true };   // as 010/012 set it before decoding
            // The engine keeps state between frames; a reply is decoded against the request before
            // it, since the Ack carries no address.
            engine.AuxDecodeEngine.DecodeStart();
            return engine;
        }

        static DPAuxPacket Decode(DPAuxDecodeEngine engine, string bits) => engine.DecodeDPAuxPacket(Frame(bits), new DPAuxPacket());

        [Fact]
        public void NativeDpcdRead_RequestAndReply_DecodeIntoReceiverCapabilityFields()
        {
            var engine = NewSession();
            // DPCD 1.2, 8.1 Gbps, 4 lanes + TPS3 + enhanced framing, downspread + no AUX handshake LT
            byte[] caps = { 0x12, 0x1E, 0xC4, 0x41, 0x00, 0x00, 0x01, 0x80, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            DPAuxPacket req = Decode(engine, NativeRead(0x00000, 16));
            DPAuxPacket rep = Decode(engine, Ack(caps));

            // DataLengthBy is LEN + 1 = 16.
            Assert.Equal((AUXMessageType.Req, TransactionType.Nat, AuxCommandType.Rd, 0, 16), (req.MsgType, req.TransactType, req.CmdType, req.Address, req.DataLengthBy));
            Assert.Empty(req.ErrorDetails);
            Assert.Equal((AUXMessageType.Res, TransactionType.Nat, AuxCommandType.ACK_A), (rep.MsgType, rep.TransactType, rep.CmdType));
            DPCDPayload pld = rep.FieldInfo;
            Assert.Equal(DPCDAddressMapping.Receiver_Capability, pld.FieldAddrMap);
            Assert.Equal(Enumerable.Range(0, 16), pld.MainElements.Select(m => m.Addr));
            Assert.Equal(DPCDFieldName.MAX_LINK_RATE, pld.GetMainEle(address: 1).MainFldName);
            DPCDPldSubEle rate = pld.GetSubEle(DPCDSubFields.MAXLINKRATE);
            // 0x1E = 30 x 0.27 Gbps = 8.1 Gbps, in bits 0-7 of MAX_LINK_RATE.
            Assert.Equal((0x1E, "8.1 Gbps", 0, 7), (rate.Value, rate.Desc, rate.StBit, rate.EndBit));
            // caps[2] = 0xC4: lane count 4 in the low bits, with bit 7 (enhanced framing) and bit
            // 6 (TPS3) set.
            Assert.Equal(4, pld.GetSubEle(DPCDSubFields.MAXLANECOUNT).Value);
            Assert.Equal(1, pld.GetSubEle(DPCDSubFields.NOAUXTRANSACTIONLINKTRAINING).Value);
            Assert.Equal((1, 2), (pld.GetSubEle(DPCDSubFields.MajorRevisionnumber).Value, pld.GetSubEle(DPCDSubFields.MinorRevisionnumber).Value));
            // Helper.DPCDRev is shared state set by this reply, not by the packet.
            Assert.Equal(DPCDRevision.DPCD_r1_2, Helper.DPCDRev);        // read from DPCD_REV at address 0
        }

        [Fact]
        public void NativeWrite_LinkBwSetAndLaneCountSet_DecodeTheWrittenValues()
        {
            var engine = NewSession();

            // 0x14 = 20 x 0.27 Gbps = 5.4 Gbps; 0x84 is lane count 4 with bit 7, enhanced framing,
            // set.
            DPAuxPacket req = Decode(engine, NativeWrite(0x00100, 0x14, 0x84));
            DPAuxPacket rep = Decode(engine, Ack());

            Assert.Equal((AUXMessageType.Req, AuxCommandType.Wr, 0x100, 2), (req.MsgType, req.CmdType, req.Address, req.DataLengthBy));
            DPCDPayload pld = req.FieldInfo;
            Assert.Equal(DPCDAddressMapping.Link_Configuration, pld.FieldAddrMap);
            Assert.Equal(new[] { DPCDFieldName.LINK_BW_SET, DPCDFieldName.LANE_COUNT_SET }, pld.MainElements.Select(m => m.MainFldName));
            DPCDPldSubEle bw = pld.GetSubEle(DPCDSubFields.LINKBWSET);
            Assert.Equal((0x14, "5.4 Gbps"), (bw.Value, bw.Desc));
            Assert.Equal(4, pld.GetSubEle(DPCDSubFields.LANECOUNTSET).Value);
            Assert.Equal(1, pld.GetSubEle(DPCDSubFields.ENHANCEDFRAMEEN).Value);
            // The reply takes the address of the write it answers.
            Assert.Equal((AUXMessageType.Res, TransactionType.Nat, AuxCommandType.ACK_A, 0x100), (rep.MsgType, rep.TransactType, rep.CmdType, rep.Address));
        }

        [Fact]
        public void NativeRead_SymbolErrorCounts_BothBytesOfEachLaneCarryTheLaneName()
        {
            var engine = NewSession();

            Decode(engine, NativeRead(0x00210, 8));
            DPAuxPacket rep = Decode(engine, Ack(new byte[] { 0x05, 0x80, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00 }));

            DPCDPayload pld = rep.FieldInfo;
            // Each lane's counter spans two bytes, and both bytes carry that lane's name.
            Assert.Equal(new[] { DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE0, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE1,
                                 DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE2, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3, DPCDFieldName.SYMBOL_ERROR_COUNT_LANE3 },
                         pld.MainElements.Select(m => m.MainFldName));
        }

        [Fact]
        public void I2COverAuxEdidRead_RepliesDecodeIntoEdidFieldsAtTheRunningOffset()
        {
            var engine = NewSession();
            byte[] edid = EdidBaseBlock();

            // An I2C write with MOT set to slave 0x50 sets the EDID offset to 0; each following
            // read continues from where the last one stopped.
            DPAuxPacket offset = Decode(engine, I2CWrite(0x50, true, 0x00));
            DPAuxPacket offsetAck = Decode(engine, Ack());
            DPAuxPacket read1 = Decode(engine, I2CRead(0x50, true, 16));
            DPAuxPacket data1 = Decode(engine, Ack(edid.Take(16)));
            Decode(engine, I2CRead(0x50, true, 16));
            // This reply covers offsets 10h-1Fh, so its first field continues the vendor block
            // started by data1.
            DPAuxPacket data2 = Decode(engine, Ack(edid.Skip(16).Take(16)));
            // An address-only read with MOT 0 ends the I2C transaction.
            DPAuxPacket stop = Decode(engine, I2CAddressOnlyRead(0x50));
            DPAuxPacket stopAck = Decode(engine, Ack());

            Assert.Equal((TransactionType.I2C, AuxCommandType.Wr, 1, 0x50), (offset.TransactType, offset.CmdType, (int)offset.MOT, offset.Address));
            Assert.Equal((AUXMessageType.Res, AuxCommandType.ACK_I), (offsetAck.MsgType, offsetAck.CmdType));
            Assert.Equal((AUXMessageType.Req, AuxCommandType.Rd, 16), (read1.MsgType, read1.CmdType, read1.DataLengthBy));
            Assert.Equal((AUXMessageType.Res, TransactionType.I2C, AuxCommandType.ACK_I), (data1.MsgType, data1.TransactType, data1.CmdType));

            EDIDPayload first = data1.FieldInfo;
            Assert.Equal(new[] { I2CFieldId.BlockZeroHeader, I2CFieldId.VendorProductID }, first.SubFlds.Select(f => f.FldName));
            Assert.Equal(edid.Take(8), first.SubFlds[0].SubFlds[0].PldData);
            EDIDPayload vendor = first.SubFlds[1];
            Assert.Equal(new[] { I2CFieldId.ManufacturerName, I2CFieldId.ProductCode, I2CFieldId.SerialNumber }, vendor.SubFlds.Select(f => f.FldName));
            Assert.Equal(new byte[] { 0x34, 0x12 }, vendor.SubFlds[1].PldData);

            EDIDPayload second = data2.FieldInfo;                     // bytes 10h-1Fh: rest of the vendor block, version, display parameters, colour
            Assert.Equal(new[] { I2CFieldId.VendorProductID, I2CFieldId.EDIDStructureVersionRevision, I2CFieldId.BasicDisplayParametersFeatures, I2CFieldId.ColorCharacteristics },
                         second.SubFlds.Select(f => f.FldName));
            Assert.Equal(new[] { (I2CFieldId.WeekofManufacture, 0x10), (I2CFieldId.YearofManufacture, 0x11) }, second.SubFlds[0].SubFlds.Select(f => (f.FldName, f.StAddr)));
            Assert.Equal(new byte[] { 0x01, 0x04 }, second.SubFlds[1].SubFlds.SelectMany(f => f.PldData));

            Assert.Equal((AUXMessageType.Req, AuxCommandType.Rd, 0, 24), (stop.MsgType, stop.CmdType, (int)stop.MOT, stop.TotalBitCount));
            Assert.Equal((AUXMessageType.Res, AuxCommandType.ACK_I), (stopAck.MsgType, stopAck.CmdType));
        }

        [Fact]
        public void BrokenSync_IsReportedAndTheFrameNotDecoded()
        {
            var engine = NewSession();

            DPAuxPacket noStop = engine.DecodeDPAuxPacket(Frame(NativeRead(0x00202, 6), stopSync: false), new DPAuxPacket());
            // With the stop SYNC alone missing, one error is logged and no data words are kept;
            // with both missing the command is DecodeError.
            DPAuxPacket noSync = engine.DecodeDPAuxPacket(Frame(NativeRead(0x00202, 6), startSync: false, stopSync: false), new DPAuxPacket());

            Error stopErr = Assert.Single(noStop.ErrorDetails);
            Assert.Equal((ErrorType.Sync_Stop, "Stop SYNC is missing"), (stopErr.ErrorTy, stopErr.Description));
            Assert.Empty(noStop.DataChunk32b);
            Error syncErr = Assert.Single(noSync.ErrorDetails);
            Assert.Equal((ErrorType.Sync_Start, "Start and stop SYNC is missing"), (syncErr.ErrorTy, syncErr.Description));
            Assert.Equal(AuxCommandType.DecodeError, noSync.CmdType);
        }

        [Fact]
        public void AssertionRecords_GiveHpdAndTestControlEvents()
        {
            var engine = NewSession();
            // Set to 1 so the reset to 0 by the HPD record below can be seen.
            DecodeAuxPayload.EDIDBlkInd = 1;

            var hpd = new DPAuxPacket();
            engine.DecodeAssertionMessage(new List<byte> { 0x10, 0, 0, 0, 0, 0, 0, 0x03 }, hpd);
            var start = new DPAuxPacket();
            engine.DecodeAssertionMessage(new List<byte> { 0x10, 0x01, 0x01, 0, 0x05, 0, 0, 0x80 }, start);
            var tooShort = new DPAuxPacket();
            // Three bytes are too short for a record: no message type, only the bare description.
            engine.DecodeAssertionMessage(new List<byte> { 0x10, 0, 0x03 }, tooShort);

            Assert.Equal((AUXMessageType.FW_Assert, AuxCommandType.HPD_Asserted), (hpd.MsgType, hpd.CmdType));
            Assert.Equal("FW Asrt Asrt: HPD_Asserted. Data:  10 0 0 0 0 0 0 3", hpd.AsrtDesc);
            Assert.Equal(0, DecodeAuxPayload.EDIDBlkInd);             // a new HPD restarts the EDID block count
            Assert.Equal((AuxCommandType.TestStart, 5), (start.CmdType, start.TestCnd));
            Assert.Equal((AUXMessageType.None, "FW Asrt"), (tooShort.MsgType, tooShort.AsrtDesc));
        }

        [Fact]
        public void Session_DecodeEnd_WritesTheCsvWithLinkTrainingSequenceMarked()
        {
            var engine = NewSession();
            // On Windows Path.Combine returns the rooted second argument as it is, so the folder
            // is E:\DPAux whatever the current directory.
            string folder = Path.Combine(Environment.CurrentDirectory, @"E:\DPAux");
            // The files already there are noted, so that only the CSV written by this session is
            // picked up below.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder).ToHashSet() : new HashSet<string>();

            // 0x0A = 10 x 0.27 Gbps = 2.7 Gbps; 0x82 is lane count 2 with enhanced framing.
            Decode(engine, NativeWrite(0x00100, 0x0A, 0x82));
            Decode(engine, Ack());
            Decode(engine, NativeRead(0x00202, 2));
            Decode(engine, Ack(new byte[] { 0x77, 0x00 }));
            Decode(engine, NativeWrite(0x00102, 0x00));
            Decode(engine, Ack());
            engine.AuxDecodeEngine.DecodeEnd();

            string csv = Assert.Single(Directory.GetFiles(folder), f => !before.Contains(f));
            string text = File.ReadAllText(csv);                      // detail cells are quoted and span lines
            Assert.StartsWith("Gl Ind,TS,Msg,ManDec,Addr,DataLen,Nat-Aux AddMap,Sh-Rd,Sh-Wr,Rd,Rd(Sub),Wr,Wr(sub),Add Info", text);
            // A request and its ACK make one row; LastIndexOf finds the second write, so the three
            // spans below do not overlap.
            int wr = text.IndexOf("Req->Nat->Wr->ACK_A"), rd = text.IndexOf("Req->Nat->Rd->ACK_A"), wr2 = text.LastIndexOf("Req->Nat->Wr->ACK_A");
            Assert.True(0 < wr && wr < rd && rd < wr2, text);
            Assert.Contains(",0x100,2,Link_Configuration,", text[wr..rd]);
            Assert.Contains("Bandwidth:2.7G", text[wr..rd]);
            Assert.Contains("Set Lane count:2", text[wr..rd]);
            Assert.Contains("Start of sequence", text[wr..rd]);
            Assert.Contains(",0x202,2,Link_Sink_Device_Status,", text[rd..wr2]);
            Assert.Contains("Lane0:CR:Done", text[rd..wr2]);
            Assert.Contains("End of sequence", text[rd..wr2]);
        }

        [Fact]
        public void MetadataFiles_AreEachLoadedIntoTheirOwnTable_AndAMissingOneLeavesNoDpcdDataBehind()
        {
            EnsureHost();
            // Building this engine loads the DPCD, EDID and SCDCS metadata into the shared Helper
            // object.
            new DPAUXDecodeEngine();
            Helper helper = Helper.GetHelperObj;
            Assert.Equal("00000h", helper.DPCDMetaData[0].Address);
            Assert.Equal("00h:07h", helper.EDIDMetaData[0].Address);
            Assert.Equal("01h", helper.SCDCSMetaData[0].Address);

            string edidPath = FilePathConfig.EDIDMetaData, scdcsPath = FilePathConfig.SCDCSMetaData;
            try
            {
                // Both paths point at a file that does not exist; the tables must then not hold
                // DPCD rows, such as address 00000h.
                FilePathConfig.EDIDMetaData = FilePathConfig.SCDCSMetaData = Path.Combine(Path.GetTempPath(), "missing-metadata.json");
                new DPAUXDecodeEngine().GetDPCDMetaDetails();
                Assert.DoesNotContain(helper.EDIDMetaData, m => m.Address == "00000h");
                Assert.DoesNotContain(helper.SCDCSMetaData, m => m.Address == "00000h");
            }
            finally
            {
                // The paths are static and shared with later tests, so they are restored even when
                // an assert fails.
                FilePathConfig.EDIDMetaData = edidPath;
                FilePathConfig.SCDCSMetaData = scdcsPath;
            }
        }
    }
}
