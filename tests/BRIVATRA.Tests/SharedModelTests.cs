/*
 * Checks shared model code: reassembly of chunked extended PD messages, the names that DPCD field
 * members print, and how an evaluation licence depends on its stop date. Helper_ChunkModeDecode
 * keeps collected bytes between calls, so the order of calls in the chunk test matters.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using SelvaDex;
using Xunit;

namespace BRIVATRA.Tests
{
    public class SharedModelTests
    {
        public SharedModelTests() { TestHost.Create(); }

        /// <summary>
        /// Bit 15 marks the message as chunked, [14:11] hold the chunk number, bit 10 marks a
        /// request, and the low bits give the total data size of 40.
        /// </summary>
        static PDOData ExtHeader(uint chunk, bool request) =>
            UsbPDHelper.GetExtendedHeaderDetails(1u << 15 | chunk << 11 | (request ? 1u << 10 : 0) | 40);

        [Fact]
        public void ChunkedExtendedMessage_IsReassembledInChunkOrder_AndChunk0StartsAnew()
        {
            // One decoder instance holds the bytes across all the calls below.
            var decode = new Helper_ChunkModeDecode();
            // Chunk 0 carries bytes 0–25 and chunk 1 carries bytes 26–39, and 26 + 14 = 40, the
            // size the header states.
            var chunk0 = Enumerable.Range(0, 26).Select(i => (byte)i).ToList();
            var chunk1 = Enumerable.Range(26, 14).Select(i => (byte)i).ToList();

            Assert.Equal(chunk0, decode.GetExtendedChunk_Unchunk_PDOList(ExtHeader(0, false), true, chunk0, new List<byte>()));
            Assert.Equal(chunk0.Concat(chunk1), decode.GetExtendedChunk_Unchunk_PDOList(ExtHeader(1, false), true, chunk1, new List<byte>()));
            // a new message (chunk 0 again) drops what was collected
            Assert.Equal(chunk1, decode.GetExtendedChunk_Unchunk_PDOList(ExtHeader(0, false), true, chunk1, new List<byte>()));
            // unchunked: the bytes as they are
            Assert.Equal(chunk1, decode.GetExtendedChunk_Unchunk_PDOList(UsbPDHelper.GetExtendedHeaderDetails(14), false, chunk1, new List<byte>()));
        }

        [Fact]
        public void DpcdFieldNames_TheMonitorMarkersTakeNoRegistersName()
        {
            // decoded registers are shown by their field name; the UI monitor's marker members (RESERVED, ..._MSB) must not take a register's name
            Assert.Equal("RESERVED", DPCDFieldName.RESERVED.ToString());
            // Each asserted register member prints its own name, which is what the decoded
            // register display shows.
            Assert.Equal("LANE2_3_STATUS_ESI", DPCDFieldName.LANE2_3_STATUS_ESI.ToString());
            Assert.Equal("SUPPORTED_LINK_RATES", DPCDFieldName.SUPPORTED_LINK_RATES.ToString());
            Assert.Equal("EDP_COMPRESSION_ALGORITHM_REVISION", DPCDFieldName.EDP_COMPRESSION_ALGORITHM_REVISION.ToString());
        }

        [Fact]
        public void EvalLicence_CountsOnlyUntilItsStopDate()
        {
            var lic = new C2LicenseInfo();
            Assert.False(lic.GetLicenseStatus(C2_hardwareLicense.C2_Module));            // nothing licensed by default

            lic.UpdateLicenseMod(C2_hardwareLicense.C2_Module, LicenseType.Eval_License);
            // Stop dates one day either side of now keep the outcome independent of the date the
            // test runs.
            DateTime tomorrow = DateTime.Now.AddDays(1), yesterday = DateTime.Now.AddDays(-1);
            lic.UpdateStopDate(tomorrow.Day, tomorrow.Month, tomorrow.Year);
            lic.UpdateDemoLicense();
            Assert.True(lic.GetLicenseStatus(C2_hardwareLicense.C2_Module));

            lic.UpdateStopDate(yesterday.Day, yesterday.Month, yesterday.Year);
            lic.UpdateDemoLicense();
            Assert.False(lic.GetLicenseStatus(C2_hardwareLicense.C2_Module));
        }
    }
}
