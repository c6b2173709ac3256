/*
 * Appends field descriptors for an HDMI 2.1 vendor-specific data block to metaDataJson.SubFields,
 * one SubField per value or flag. Each descriptor carries a byte label, a bit range, a field type
 * and a default, plus either a value-to-text map for combo boxes or a 0/1 map for check boxes.
 * Byte labels continue from the shared BCount unless the list is empty, and the next label is
 * written back to BCount on every exit so later descriptors keep counting. StartIndex is passed by
 * reference, advances one per byte described and is compared with VSDBEndIndex after each byte, so
 * a short block yields only its leading fields. Bytes left after the last named field are filled
 * with full-byte Reserved entries.
 */
using AppFrameWork;
using Brivatra.Core.ConnectionManager;
using Newtonsoft.Json;
using System.ComponentModel;

namespace HDMIExerciser;

public partial class CeaBlockImplementation
{
    /// <summary>
    /// Reads no EDID bytes. It only lays out descriptors, each with DefaultValue 0, and uses
    /// StartIndex and VSDBEndIndex purely as a counter and a limit for how many bytes the block
    /// holds. ByteDescription is written as B&lt;label&gt;-b&lt;high&gt;:&lt;low&gt;.
    /// </summary>
    private void GenerateHDMI_2_1_VSDB(ref int StartIndex, int VSDBEndIndex)
    {
        // i is the byte label for the next descriptor. An empty list starts labels at B0;
        // otherwise they follow on from BCount. For example, BCount 5 makes the version byte B5
        // and the max TMDS byte B6.
        int i = metaDataJson.SubFields.Count == 0 ? 0 : BCount;

        // HDMI 2.1 VSDB Version
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "HDMI 2.1 VSDB Version", ByteDescription = $"B{i++}-b7:0", FieldType = 1, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        // The version and max TMDS rate bytes are added before any limit test, so they appear even
        // when VSDBEndIndex is at or below the incoming StartIndex.
        StartIndex += 1;

        // Max TMDS Character Rate
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Max TMDS Character Rate", ByteDescription = $"B{i++}-b7:0", FieldType = 1, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        StartIndex += 1;

        // This first test uses >=, so landing exactly on the end index after the two leading bytes
        // stops here. For example, StartIndex 10 and VSDBEndIndex 12 give 12 >= 12 and return with
        // the label raised by 2. The later tests use >, so there a byte is still described when
        // StartIndex equals VSDBEndIndex.
        if (StartIndex >= VSDBEndIndex)
        {
            // BCount is stored before each return so numbering carries over to whatever
            // descriptors are added next.
            BCount = i;
            return;
        }

        // The flags of one byte share the label B{i}. Only the last flag of the byte uses i++, so
        // the label moves on once the byte is complete. Bit 5 of this byte gets no descriptor.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Sink Support (SS) SCDC Present", ByteDescription = $"B{i}-b7:7", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });

        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS SCDC Read Capable", ByteDescription = $"B{i}-b6:6", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });

        // SS Color Content Bits Per Component Indication
        // SS Support for Scrambling for TDMS Character rate of Less than 340 Mcsc
        // SS 3D Independent view support
        // SS 3D Dual view support
        // SS 3D OSD disparity support
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS Color Content Bits Per Component Indication", ByteDescription = $"B{i}-b4:4", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS Support for Scrambling for TDMS Character rate of Less than 340 Mcsc", ByteDescription = $"B{i}-b3:3", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS 3D Independent view support", ByteDescription = $"B{i}-b2:2", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS 3D Dual view support", ByteDescription = $"B{i}-b1:1", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SS 3D OSD disparity support", ByteDescription = $"B{i++}-b0:0", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        StartIndex += 1;
        // Example with StartIndex entering at 10 and VSDBEndIndex 13: after this byte StartIndex
        // is 13, and 13 > 13 is false. The FRL byte below is therefore still added, and the next
        // test stops at 14.
        if(StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // FieldType 2 descriptors carry a ComboBoxEntries map from field value to text, here
        // values 0 to 6 over bits 7:4. The FieldType 3 flags carry the 0/1 CheckBoxEntries map
        // instead. Bit 3 of this byte has no descriptor.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "The level of FRL support that the Sink is capable of", ByteDescription = $"B{i}-b7:4", FieldType = 2, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = new Dictionary<byte, string> { { 0, "Fixed Rate Link is not supported" }, { 1, "Fixed Rate Link at 3 Gbps per Lane on 3 Lanes (0, 1, and 2) is supported" }, { 2, "Fixed Rate Link at 3 and 6 Gbps per Lane on 3 Lanes (0, 1, and 2) is supported" }, { 3, "Fixed Rate Link at 6 Gbps per Lane on 4 Lanes (0, 1, 2, and 3) is supported" }, { 4, "Fixed Rate Link at 6 and 8 Gbps per Lane on 4 Lanes (0, 1, 2, and 3) is supported" }, { 5, "Fixed Rate Link at 6, 8, and 10 Gbps per Lane on 4 Lanes (0, 1, 2, and 3) is supported" }, { 6, "Fixed Rate Link at 6, 8, 10, and 12 Gbps per Lane on 4 Lanes(0, 1, 2, and 3) is supported" } }, CheckBoxEntries = null });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Sink Supports 16bits/componet Deep Color 4:2:0 Pixel Endcoding", ByteDescription = $"B{i}-b2:2", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Sink Supports 12bits/componet Deep Color 4:2:0 Pixel Endcoding", ByteDescription = $"B{i}-b1:1", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Sink 3Supports 10bits/componet Deep Color 4:2:0 Pixel Endcoding", ByteDescription = $"B{i++}-b0:0", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        StartIndex += 1;
        if(StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // Bits 7:6 of this byte get no descriptor; six flags cover bits 5 down to 0, and the last
        // one advances the label.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM Setting (The Sink imposes no limit on rate-of-change variation in MVRR values)", ByteDescription = $"B{i}-b5:5", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM_The Sink shall support fractional and integer media", ByteDescription = $"B{i}-b4:4", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM_Fast Vactive", ByteDescription = $"B{i}-b3:3", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM_Auto Low-Latency Mode", ByteDescription = $"B{i}-b2:2", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM_Frame Accurate Packet Area start location", ByteDescription = $"B{i}-b1:1", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "MVRR_ALLM_The Sink shall support negative MVRR values when VRR and FVA are enabled", ByteDescription = $"B{i++}-b0:0", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        StartIndex += 1;
        if(StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // One byte split into a 2-bit field at b7:6 and a 6-bit field at b5:0. Both are FieldType
        // 1 with no entry maps, and only the second uses i++.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VRRmax [9:8]_The upper limit on the frame rate (in Hz)", ByteDescription = $"B{i}-b7:6", FieldType = 1, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VRRmin The lowest frame rate in Hz", ByteDescription = $"B{i++}-b5:0", FieldType = 1, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        StartIndex += 1;
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // Full-byte value with no maps, labelled and counted the same way as the version byte.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "TMDS Character Rate", ByteDescription = $"B{i++}-b7:0", FieldType = 1, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        StartIndex += 1;
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // Six flags for this byte; bits 5:4 get no descriptor. The label advances on the b0 flag.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_The Sink supports VESA DSC 1.2a. or Not", ByteDescription = $"B{i}-b7:7", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_The Sink does not support decoding of compressed Video Timings", ByteDescription = $"B{i}-b6:6", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_Sink supports decoding of the primary [4:4:4] and [4:2:2]", ByteDescription = $"B{i}-b3:3", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_Future Versions of This Specification may permit Sinks", ByteDescription = $"B{i}-b2:2", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_The Sink supports Compressed Video Transport of 12 bpc video", ByteDescription = $"B{i}-b1:1", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "SSVD_The Sink supports Compressed Video Transport of 10 bpc video", ByteDescription = $"B{i++}-b0:0", FieldType = 3, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
        StartIndex += 1;
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }
        
        // Two combo-box fields share this byte, at b7:4 and b3:0. The label advances only on the
        // second, and each field has its own value-to-text map.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Deep Color Sink Support", ByteDescription = $"B{i}-b7:4", FieldType = 2, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = new Dictionary<byte, string> { { 0x80, "no support for Compressed Video Transport" }, { 0x0, "3 Gbps" }, { 0x1, "6 Gbps 3 Lanes" }, { 0x2, "6 Gbps 4 Lanes" }, { 0x3, "8 Gbps" }, { 0x4, "10 Gbps" }, { 0x5, "12 Gbps" } }, CheckBoxEntries = null });
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "DSC Max FRL Ratet", ByteDescription = $"B{i++}-b3:0", FieldType = 2, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = new Dictionary<byte, string> { { 0x0, "0: VESA DSC 1.2a is not supported" }, { 0x1, "1: up to 1 slice and up to(340 MHz / KSliceAdjust) pixel clock per slice" }, { 0x2, "2: up to 2 slices and up to(340 MHz / KSliceAdjust) pixel clock per slice" }, { 0x3, "3: up to 4 slices and up to(340 MHz / KSliceAdjust) pixel clock per slice" }, { 0x4, "4: up to 8 slices and up to(340 MHz / KSliceAdjust) pixel clock per slice" }, { 0x5, "5: up to 8 slices and up to(400 MHz / KSliceAdjust) pixel clock per slice" }, { 0x6, "6: up to 12 slices and up to(400 MHz / KSliceAdjust) pixel clock per slice" }, { 0x7, "7: up to 16 slices and up to(400 MHz / KSliceAdjust) pixel clock per slice" } }, CheckBoxEntries = null });
        StartIndex += 1;
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // The reserved bits and DSC TotalChunkBytes below split one byte. Neither StartIndex nor i
        // changes between them, so the test that follows sees the same StartIndex as the one
        // before it.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Reserved bit", ByteDescription = $"B{i}-b7:6", FieldType = 0x01, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // The b5:0 field completes the shared byte, so i++ and the StartIndex step happen here.
        metaDataJson.SubFields.Add(new SubField() { SubFieldName = "DSC TotalChunkBytes", ByteDescription = $"B{i++}-b5:0", FieldType = 0x01, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
        StartIndex += 1;
        if (StartIndex > VSDBEndIndex)
        {
            BCount = i;
            return;
        }

        // Any bytes still left before VSDBEndIndex become full-byte Reserved descriptors, one per
        // byte. For example, StartIndex 20 and VSDBEndIndex 23 add three descriptors, for 20, 21
        // and 22, and end with StartIndex 23. When StartIndex already equals VSDBEndIndex, none
        // are added.
        while (VSDBEndIndex > StartIndex)
        {
            // Each Reserved byte takes its own label, so i stays in step with StartIndex through
            // the loop.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Reserved", ByteDescription = $"B{i++}-b7:0", FieldType = 0x01, DefaultValue = 0x00, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex += 1;
        }
        // The final label is saved so the descriptors of the next block continue the B numbering
        // instead of restarting it.
        BCount = i;
    }
}
