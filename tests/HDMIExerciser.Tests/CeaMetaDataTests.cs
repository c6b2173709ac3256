using AppFrameWork;
using DPAuxDecoder;
using DPAuxDecoder.Decoder;
using DPAuxDecoder.Models;
using EthernetRead;
using HDMIExerciser;
using Xunit;

namespace HDMIExerciser.Tests
{
    using SubField = DPAuxDecoder.Models.SubField;

    /// <summary>CEA-861 extension metadata generated from a sink EDID and read back by 002's GetDPCDMetaDetails.</summary>
    public class CeaMetaDataTests
    {
        /// <summary>256-byte EDID: E-EDID 1.4 base block with one extension, then a CEA-861 rev 3 block with video, audio
        /// (LPCM + AC-3), speaker, HDMI 1.4 VSDB, HF-VSDB, video capability and colorimetry blocks, two DTDs, padding, checksum.</summary>
        static byte[] Edid()
        {
            var e = new byte[256];
            new byte[] { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x04, 0x43, 0x34, 0x12, 0x01, 0x00, 0x00, 0x00, 0x01, 0x20, 0x01, 0x03, 0x80, 0x3C, 0x22, 0x78, 0x0A }.CopyTo(e, 0);
            e[126] = 1;
            byte[] cea =
            {
                0x02, 0x03, 0x2C, 0xF1,                               // tag, revision 3, DTDs at 2Ch, underscan/audio/4:4:4/4:2:2, 1 native DTD
                0x45, 0x90, 0x04, 0x03, 0x5F, 0x61,                   // video: VIC 16 (native), 4, 3, 95, 97
                0x26, 0x09, 0x07, 0x07, 0x15, 0x07, 0x50,             // audio: LPCM 2 ch 32-48 kHz 16/20/24 bit; AC-3 6 ch 640 kbit/s
                0x83, 0x01, 0x00, 0x00,                               // speaker allocation: FL/FR
                0x67, 0x03, 0x0C, 0x00, 0x10, 0x00, 0x38, 0x3C,       // HDMI 1.4 VSDB: 1.0.0.0, deep colour 30/36, 300 MHz
                0x67, 0xD8, 0x5D, 0xC4, 0x01, 0x78, 0x80, 0x00,       // HF-VSDB: version 1, 600 Mcsc, SCDC present
                0xE2, 0x00, 0x0F,                                     // video capability
                0xE3, 0x05, 0xC0, 0x00,                               // colorimetry: BT2020 RGB / YCC
            };
            cea.CopyTo(e, 128);
            new byte[] { 0x02, 0x3A, 0x80, 0x18, 0x71, 0x38, 0x2D, 0x40, 0x58, 0x2C, 0x45, 0x00, 0xC4, 0x8E, 0x21, 0x00, 0x00, 0x1E }.CopyTo(e, 0xAC);
            new byte[] { 0x01, 0x1D, 0x00, 0x72, 0x51, 0xD0, 0x1E, 0x20, 0x6E, 0x28, 0x55, 0x00, 0xC4, 0x8E, 0x21, 0x00, 0x00, 0x1E }.CopyTo(e, 0xBE);
            e[127] = (byte)(256 - e.Take(127).Sum(b => b) % 256);
            e[255] = (byte)(256 - e.Skip(128).Take(127).Sum(b => b) % 256);
            return e;
        }

        static int Byte(RegisterMetaData field, SubField sub) => field.StAddr + int.Parse(sub.ByteDescription[1..sub.ByteDescription.IndexOf('-')]);

        [Fact]
        public void GenerateMetaData_CeaBlockJson_IsReadBackBy002WithEachFieldOnItsBytes()
        {
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "HDMIExerciser.Tests", Guid.NewGuid().ToString("N")));
            byte[] edid = Edid();
            DataHandle.Instance.DPAUXDataSnk.RawDataEDID = edid.Select((b, i) => (b, i)).ToDictionary(x => (uint)x.i, x => x.b);
            File.Delete(FilePathConfig.EDIDCEAMetaData);

            new CeaBlockImplementation().GenerateMetaData();
            new DPAUXDecodeEngine().GetDPCDMetaDetails();

            List<RegisterMetaData> cea = Helper.GetHelperObj.EDIDCeaMetaData;
            Assert.Equal(new[] { ("CEA Extension Header", "80h:83h"), ("CEA Data Block Collection Video Data", "84h:ABh"), ("3 Detailed Timing Descriptor", "ACh:BDh"),
                                 ("4 Detailed Timing Descriptor", "BEh:CFh"), ("Padding", "D0h:FEh"), ("Checksum", "FFh:FFh") },
                         cea.Select(f => (f.FieldName, f.Address)));
            RegisterMetaData blocks = Helper.GetHelperObj.GetMatchingEDIDCEAFromMetaData(0x90, null, out int st, out int sp);
            Assert.Equal((0x84, 0xAB), (st, sp));

            // every subfield points at the EDID byte and bits that hold it
            SubField[] formats = blocks.SubFields.Where(s => s.SubFieldName == "Audio Code Format").ToArray();
            Assert.Equal(new[] { 1, 2 }, formats.Select(s => (edid[Byte(blocks, s)] >> 3) & 0xF));        // LPCM, AC-3
            Assert.All(formats, s => Assert.Equal("Linear PCM", s.ComboBoxEntries["1"]));
            Assert.Equal(new[] { "Bit Rate 24 bit", "Bit Rate 20 bit", "Bit Rate 16 bit" },
                         blocks.SubFields.Where(s => s.SubFieldName.StartsWith("Bit Rate")).Select(s => s.SubFieldName));
            SubField ac3Value = Assert.Single(blocks.SubFields, s => s.SubFieldName == "Audio code format dependent value");
            Assert.Equal(0x50, edid[Byte(blocks, ac3Value)]);
            SubField rate48 = blocks.SubFields.First(s => s.SubFieldName == "Audio Frequency 48 KHz");
            Assert.Equal(("B8-b2:2", 3, true), (rate48.ByteDescription, rate48.FieldType, rate48.CheckBoxEntries["1"]));
            Assert.Equal(0x3C, edid[Byte(blocks, blocks.SubFields.Single(s => s.SubFieldName == "Max_TMDS_Clock"))]);
            Assert.Equal(0x78, edid[Byte(blocks, blocks.SubFields.Single(s => s.SubFieldName == "Max TMDS Character Rate"))]);
            Assert.Equal(0x05, edid[Byte(blocks, blocks.SubFields.Last(s => s.SubFieldName == "Extended Tag Code"))]);   // colorimetry
        }
    }
}
