/*
 * Builds the list of subfield descriptors for an HDMI 1.4 vendor specific data block. It walks the
 * block's bytes in order and appends one SubField entry per bit field or whole byte to
 * metaDataJson.SubFields. Two counters move together: byteCount labels each entry as
 * "B<n>-b<high>:<low>", and the ref StartIndex indexes EdidRawData, so the few flag bytes read
 * from raw data always come from the byte being described. How far the walk goes depends on
 * m_VendorSpecificByteLen and on flag bits read from the raw bytes. Several results are kept in
 * class fields, and the shared BCount carries label numbering in and out.
 */
using System;
using System.Collections.Generic;

namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        /// <summary>
        /// Generates HDMI 1.4 VSDB (Vendor Specific Data Block) subfields.
        /// </summary>
        /// <param name="StartIndex">The starting index for subfields.</param>
        /// <param name="VSDBEndIndex">The ending index for subfields.</param>
        private void GenerateHDMI_1_4_VSDB(ref int StartIndex, int VSDBEndIndex)
        {
            // Declaration and Initialization
            int byteCount = (metaDataJson.SubFields.Count == 0) ? 0 : BCount;
            // VICLength and length_3D receive the two counts split out of the byte that holds
            // HDMI_VIC_LEN and HDMI_3D_LEN. They stay 0 unless the walk reaches that byte. When it
            // does, VICLength sets how many HDMI_VIC entries are added, and length_3D sets the
            // byte budget shared by the fixed 3D structure and mask groups and the per-entry 3D
            // loop near the end.
            int VICLength = 0, length_3D = 0;
            // cnt holds the low nibble of each per-entry 3D byte and decides whether a detail byte
            // follows it. prevFllength starts at 8 and grows by one for each optional byte
            // described from the latency bytes onward, by VICLength for the VIC bytes, and by 2
            // for each fixed 3D group. Two snapshots of it are stored in m_HDMI_VIC_PrevFieldLen
            // and m_HDMI_3D_PrevFieldLen for use outside this method.
            int cnt = 0, prevFllength = 8;
            // These three hold masked, unshifted bits of the flag byte that follows
            // Max_TMDS_Clock, so later tests compare them with 0x80, 0x40, 0x20 or 0. They stay
            // 0x00 when the block is shorter than 8, and in that case no code reads them, because
            // every read is nested inside the length-8 check.
            byte latencyPresentFields = 0x00;
            byte iLatencyPresentFields = 0x00;
            byte hdmivideoPresent = 0x00;

            // Source Address Components
            metaDataJson.SubFields.Add(
                new SubField
                {
                    SubFieldName = "Componets of Source Address(A.B)",  // Subfield for Source A.B
                    ByteDescription = $"B{byteCount++}-b7:0",
                    FieldType = 1,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });

            // Each StartIndex step matches a byteCount++ in a label, so the raw-data index and the
            // "B<n>" label advance one byte at a time in lockstep. If a byte is described without
            // both steps, the later reads of EdidRawData for the flag byte, the 3D multi bits, the
            // VIC and 3D lengths and the 3D structure nibbles would land on the wrong byte.
            StartIndex += 1;

            // Like the first source address byte, this one is added without any length check, so
            // every call appends at least these two whole-byte entries. The entries follow a
            // pattern used throughout the method. FieldType 1 entries carry neither entry map and
            // describe a plain numeric value. FieldType 2 entries carry ComboBoxEntries keyed by
            // the field's value. FieldType 3 entries are single bits with a {0: false, 1: true}
            // CheckBoxEntries map.
            metaDataJson.SubFields.Add(
                new SubField
                {
                    SubFieldName = "Componets of Source Address(C.D)",  // Subfield for Source C.D
                    ByteDescription = $"B{byteCount++}-b7:0",
                    FieldType = 1,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });

            // StartIndex is now two bytes past its value on entry. Every later byte is guarded by
            // a larger minimum of m_VendorSpecificByteLen, one threshold per byte from 6 upward. A
            // shorter block stops adding entries at the matching depth, leaves the nested ifs and
            // reaches the BCount write-back at the end.
            StartIndex += 1;

            // Check if VSD Byte length is at least 6
            if (m_VendorSpecificByteLen >= 6)
            {
                // Block 2: B5 (07 08 09)
                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support Supports AI",  //Subfield 1
                        ByteDescription = $"B{byteCount}-b7:7",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                // Bit fields that share a byte use byteCount without incrementing it. Only the
                // last field of the byte, DVI_Dual at bit 0, uses byteCount++. As a result all six
                // entries for this byte carry the same "B<n>" label, and the next entry gets the
                // next number. Bits 2 and 1 of this byte get no entry.
                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support DC_48bit",     //Subfield 2
                        ByteDescription = $"B{byteCount}-b6:6",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support DC_36bit", //Subfield 3
                        ByteDescription = $"B{byteCount}-b5:5",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support DC_30bit", //Subfield 4
                        ByteDescription = $"B{byteCount}-b4:4",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support DC_Y444 R",    //Subfield 5
                        ByteDescription = $"B{byteCount}-b3:3",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                // The post-increment closes this byte's label group. Moving it onto an earlier
                // field would split one byte's bits across two labels.
                metaDataJson.SubFields.Add(
                    new SubField
                    {
                        SubFieldName = "Sink Support DVI_Dual", //Subfield 6
                        ByteDescription = $"B{byteCount++}-b0:0",
                        FieldType = 3,
                        DefaultValue = 0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                    });

                // If the length reaches 7, StartIndex now points at the byte described as
                // Max_TMDS_Clock, a single whole-byte value.
                StartIndex += 1; //B5

                // Check if VSD Byte length is at least 7 and add field 2
                if (m_VendorSpecificByteLen >= 7)
                {
                    // Block 3: B6 (09 06 0A)
                    metaDataJson.SubFields.Add(
                        new SubField
                        {
                            SubFieldName = "Max_TMDS_Clock",    //Subfield 1
                            ByteDescription = $"B{byteCount++}-b7:0",
                            FieldType = 1,
                            DefaultValue = 0,
                            Units = "null",
                            Multipliers = null,
                            ComboBoxEntries = null,
                            CheckBoxEntries = null,
                        });
                    // After this step StartIndex points at the flag byte. That byte is read before
                    // its entries are added, so the masks taken from it match the position that
                    // the next "B<n>" label names.
                    StartIndex += 1; //B6

                    // Check if VSD Byte length is at least 8 and update fields
                    if (m_VendorSpecificByteLen >= 8)
                    {
                        // Update byte indices and flags
                        latencyPresentFields = (byte)(EdidRawData[StartIndex] & 0x40);
                        // Bit 7 (0x80) of the flag byte goes into hdmivideoPresent, bit 6 (0x40)
                        // into latencyPresentFields on the line above, and bit 5 (0x20) into
                        // iLatencyPresentFields. Bit 7 gates the Video and Audio Latency bytes,
                        // bit 6 gates the two interlaced latency bytes, and bit 5 gates the 3D
                        // byte and everything after it. For example, a raw byte 0xA0 gives
                        // hdmivideoPresent 0x80, latencyPresentFields 0x00 and
                        // iLatencyPresentFields 0x20.
                        hdmivideoPresent = (byte)(EdidRawData[StartIndex] & 0x80);
                        iLatencyPresentFields = (byte)(EdidRawData[StartIndex] & 0x20);

                        // Block 4: B7 (09 06 0B)
                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "Scanning and Latency Support - Latency Fields Present", //Subfield 1
                                ByteDescription = $"B{byteCount}-b7:7",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        // This byte gets seven entries, for bits 7, 6, 5, 3, 2, 1 and 0. Bit 4 has
                        // no entry. All seven share one label until CNC0 closes the byte.
                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "I Latency Fields Present",  //Subfield 2
                                ByteDescription = $"B{byteCount}-b6:6",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "HDMI Video Present", //Subfield 3
                                ByteDescription = $"B{byteCount}-b5:5",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "CNC3(Sink can pass the pixel data without filtering and analog reconstruction)", //Subfield 4
                                ByteDescription = $"B{byteCount}-b3:3",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "CNC2(Sink has specific processing for still pictures)", //Subfield 5
                                ByteDescription = $"B{byteCount}-b2:2",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "CNC1(Sink has specific processing for cinema content)", //Subfield 6
                                ByteDescription = $"B{byteCount}-b1:1",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        metaDataJson.SubFields.Add(
                            new SubField
                            {
                                SubFieldName = "CNC0(Sink has specific processing mode with low audio and video latency)", //Subfield 7
                                ByteDescription = $"B{byteCount++}-b0:0",
                                FieldType = 3,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                            });

                        // StartIndex now points at the first optional byte after the flags. Which
                        // field that byte is described as depends on the flag bits tested below. A
                        // byte skipped because its bit is clear does not advance StartIndex, so
                        // the next described field takes its position.
                        StartIndex += 1; //B7

                        // Check if VSD Byte length is at least 9 and add field 1
                        if (m_VendorSpecificByteLen >= 9)
                        {
                            // Only bit 7 (0x80) is tested here. When it is set, m_LatencyPresent
                            // is marked and one whole byte is described as Video Latency. When it
                            // is clear, neither Video Latency nor Audio Latency is described, and
                            // the following fields move up by two bytes in both the labels and the
                            // raw index.
                            if (hdmivideoPresent == 0x80)
                            {
                                m_LatencyPresent = true;
                                // Each optional single byte adds one to prevFllength, so by the
                                // VIC section the counter is 8 plus the number of optional bytes
                                // actually described.
                                prevFllength += 1;
                                // Block 5: B8 (09 06 0C)
                                metaDataJson.SubFields.Add(
                                    new SubField
                                    {
                                        SubFieldName = "Video Latency", //Subfield 1
                                        ByteDescription = $"B{byteCount++}-b7:0",
                                        FieldType = 1,
                                        DefaultValue = 0,
                                        Units = "null",
                                        Multipliers = null,
                                        ComboBoxEntries = null,
                                        CheckBoxEntries = null,
                                    });
                                StartIndex += 1; //B8
                            }

                            // This is an early exit. With fewer than 10 bytes and flag bits 7 and
                            // 6 both set, the walk stops right after Video Latency. For example,
                            // length 9 with flag byte 0xC0 adds Video Latency and returns before
                            // Audio Latency. With length 9 and flag byte 0x80, bit 6 is clear, so
                            // the exit is not taken and Audio Latency is still added.
                            if ((m_VendorSpecificByteLen < 10) && (hdmivideoPresent != 0) && latencyPresentFields != 0)
                            {
                                // Conditional logic based on byte length and field flags
                                BCount = byteCount;
                                // BCount is saved before returning because this path skips the
                                // write-back at the end of the method. Without it, the next
                                // generator would reuse label numbers already used here.
                                return;
                            }


                            // The same bit 7 test as before. When the bit is set, Audio Latency is
                            // described as the whole byte right after Video Latency.
                            if (hdmivideoPresent == 0x80)
                            {
                                prevFllength += 1;

                                // Block 6: B9 (09 06 0D)
                                metaDataJson.SubFields.Add(
                                    new SubField
                                    {
                                        SubFieldName = "Audio Latency", //Subfield 1
                                        ByteDescription = $"B{byteCount++}-b7:0",
                                        FieldType = 1,
                                        DefaultValue = 0,
                                        Units = "null",
                                        Multipliers = null,
                                        ComboBoxEntries = null,
                                        CheckBoxEntries = null,
                                    });

                                StartIndex += 1; //B9
                            }

                            // The length test has two branches: the length is at least 11, or flag
                            // bit 7 or 6 is clear. The second branch's own length-9 check always
                            // holds here, because this code runs only inside the length-9 block.
                            // So the block length limits the remaining fields only when both bits
                            // are set. For example, flags 0xC0 with length 10 fail both branches,
                            // the rest is skipped and BCount is written at the end. Flags 0x40
                            // with length 9 pass.
                            if (m_VendorSpecificByteLen >= 11 || (m_VendorSpecificByteLen >= 9 && (hdmivideoPresent == 0 || latencyPresentFields == 0)))
                            {
                                // Flag bit 6 (0x40) marks m_ILatencyPresent and adds one whole
                                // byte described as Interlaced Video Latency.
                                if (latencyPresentFields == 0x40)
                                {
                                    m_ILatencyPresent = true;
                                    prevFllength += 1;

                                    // Block 6: B10 (09 06 0E)
                                    metaDataJson.SubFields.Add(
                                        new SubField
                                        {
                                            SubFieldName = "Interlaced Video Latency",  //Subfield 1
                                            ByteDescription = $"B{byteCount++}-b7:0",
                                            FieldType = 1,
                                            DefaultValue = 0,
                                            Units = "null",
                                            Multipliers = null,
                                            ComboBoxEntries = null,
                                            CheckBoxEntries = null,
                                        });

                                    StartIndex += 1; //B10
                                }

                                // The same two-branch rule as the previous length test, with the
                                // threshold raised to 12 for the next byte. When both flag bits 7
                                // and 6 are set, a block of 11 bytes stops here.
                                if (m_VendorSpecificByteLen >= 12 || (m_VendorSpecificByteLen >= 9 && (hdmivideoPresent == 0 || latencyPresentFields == 0)))
                                {
                                    // Interlaced Audio Latency is also gated by flag bit 6. It
                                    // follows Interlaced Video Latency, so both interlaced bytes
                                    // are described or neither is.
                                    if (latencyPresentFields == 0x40)
                                    {
                                        prevFllength += 1;

                                        // Block 6: B11 (09 06 0F)
                                        metaDataJson.SubFields.Add(
                                            new SubField
                                            {
                                                SubFieldName = "Interlaced Audio Latency",  //Subfield 1
                                                ByteDescription = $"B{byteCount++}-b7:0",
                                                FieldType = 1,
                                                DefaultValue = 0,
                                                Units = "null",
                                                Multipliers = null,
                                                ComboBoxEntries = null,
                                                CheckBoxEntries = null,
                                            });
                                        StartIndex += 1; //B11
                                    }

                                    // This needs the threshold of 13, or either of flag bits 7 and
                                    // 6 clear, and also flag bit 5 (0x20). When bit 5 is clear,
                                    // the whole 3D section is skipped, including the VIC and 3D
                                    // length byte, the VIC list and the reserved fill. The method
                                    // then finishes at the BCount write-back. When the section
                                    // runs, m_HDMI_Video_Present is set to true.
                                    if ((m_VendorSpecificByteLen >= 13 || (m_VendorSpecificByteLen >= 9 && (hdmivideoPresent == 0 || latencyPresentFields == 0))) && iLatencyPresentFields == 0x20)
                                    {
                                        m_HDMI_Video_Present = true;
                                        prevFllength += 1;

                                        // Block 7: B12 (08 17 60)
                                        metaDataJson.SubFields.Add(
                                            new SubField
                                            {
                                                SubFieldName = "3D Present ( 3D Support By The Hdmi Sink)", //Subfield 1
                                                ByteDescription = $"B{byteCount}-b7:7",
                                                FieldType = 3,
                                                DefaultValue = 0,
                                                Units = "null",
                                                Multipliers = null,
                                                ComboBoxEntries = null,
                                                CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                            });

                                        // The multi bits are read from the byte being described,
                                        // using mask 0x60 without shifting. So
                                        // m_CEA_3D_MultiPresent is 0x00, 0x20, 0x40 or 0x60, while
                                        // the combo box below uses the shifted keys 0 to 3: 0x20
                                        // matches key 1 and 0x40 matches key 2. This stored value
                                        // decides later whether the fixed structure group and the
                                        // mask group are described.
                                        m_CEA_3D_MultiPresent = (EdidRawData[StartIndex] & 0x60);

                                        // This field spans bits 6:5, so it is a two-bit combo box
                                        // (FieldType 2) rather than a checkbox, and it shares the
                                        // label of the byte that starts with 3D Present.
                                        metaDataJson.SubFields.Add(
                                            new SubField
                                            {
                                                SubFieldName = "3D Multi present",  //Subfield 2
                                                ByteDescription = $"B{byteCount}-b6:5",
                                                FieldType = 2,
                                                DefaultValue = 0,
                                                Units = "null",
                                                Multipliers = null,
                                                ComboBoxEntries = new Dictionary<byte, string>() {
                                                    { 0x00, "3D_Structure_ALL and 3D_MASK fields are not present" },
                                                    { 0x01, "3D_Structure_ALL_15-0 is present" },
                                                    { 0x02, "3D_Structure_ALL_15-0 and 3D_MASK_15-0 are present" },
                                                    { 0x03, "RESERVED" } },
                                                CheckBoxEntries = null,
                                            });

                                        // Image Size spans bits 4:3 and closes the byte with
                                        // byteCount++. Bits 2:0 of this byte get no entry.
                                        metaDataJson.SubFields.Add(
                                            new SubField
                                            {
                                                SubFieldName = "Image Size",    //Subfield 3
                                                ByteDescription = $"B{byteCount++}-b4:3",
                                                FieldType = 2,
                                                DefaultValue = 0,
                                                Units = "null",
                                                Multipliers = null,
                                                ComboBoxEntries = new Dictionary<byte, string>() {
                                                    { 0x00, "No additional information" },
                                                    { 0x01, "Values indicate correct aspect ratio but the sizes are not guaranteed" },
                                                    { 0x02, "Values indicate correct sizes which are rounded to nearest centimeter" },
                                                    { 0x03, "Values indicate correct sizes in divided by 5 format" },
                                                },
                                                CheckBoxEntries = null,
                                            });

                                        // StartIndex now points at the byte that packs the VIC
                                        // count and the 3D length. That byte is read directly
                                        // below if the length test passes.
                                        StartIndex += 1; //B12 

                                        // The length test uses threshold 14, again with the
                                        // fallback that either of flag bits 7 and 6 is clear. Note
                                        // the fallback: when bit 7 or 6 is clear, this and the
                                        // later steps run without any limit from
                                        // m_VendorSpecificByteLen.
                                        if (m_VendorSpecificByteLen >= 14 || (m_VendorSpecificByteLen >= 9 && (hdmivideoPresent == 0 || latencyPresentFields == 0)))
                                        {
                                            prevFllength += 1;
                                            // The VIC count is the top three bits, so it ranges
                                            // from 0 to 7. The 3D length is the low five bits,
                                            // from 0 to 31. For example, a raw byte 0x47 gives
                                            // VICLength 2 and length_3D 7.
                                            VICLength = (EdidRawData[StartIndex] >> 5);
                                            length_3D = (EdidRawData[StartIndex] & 0x1F);
                                            // m_HDMI_VIC_length keeps the VIC count.
                                            // m_HDMI_VIC_PrevFieldLen keeps prevFllength counted
                                            // through this length byte, before the VIC bytes are
                                            // added. For example, with flag byte 0xE0 and a long
                                            // block the count is 8, plus one each for video,
                                            // audio, interlaced video and interlaced audio
                                            // latency, the 3D byte and this byte, which gives 14.
                                            // With VICLength 2, prevFllength then becomes 16.
                                            m_HDMI_VIC_length = VICLength;
                                            m_HDMI_VIC_PrevFieldLen = prevFllength;
                                            prevFllength += m_HDMI_VIC_length;

                                            // HDMI_VIC_LEN and HDMI_3D_LEN share one byte. The
                                            // first uses byteCount as it is, and the second uses
                                            // byteCount++, so both carry the same label.
                                            metaDataJson.SubFields.Add(
                                                new SubField
                                                {
                                                    SubFieldName = "HDMI_VIC_LEN",
                                                    ByteDescription = $"B{byteCount}-b7:5",
                                                    FieldType = 1,
                                                    DefaultValue = 0,
                                                    Units = "null",
                                                    Multipliers = null,
                                                    ComboBoxEntries = null,
                                                    CheckBoxEntries = null,
                                                });

                                            metaDataJson.SubFields.Add(
                                                new SubField
                                                {
                                                    SubFieldName = "HDMI_3D_LEN",
                                                    ByteDescription = $"B{byteCount++}-b4:0",
                                                    FieldType = 1,
                                                    DefaultValue = 0,
                                                    Units = "null",
                                                    Multipliers = null,
                                                    ComboBoxEntries = null,
                                                    CheckBoxEntries = null,
                                                });

                                            StartIndex += 1; //B13 

                                            // This is the same expression as the test before the
                                            // length byte. None of the values it checks change in
                                            // between, so whenever the length byte was described
                                            // this block runs as well.
                                            if (m_VendorSpecificByteLen >= 14 || (m_VendorSpecificByteLen >= 9 && (hdmivideoPresent == 0 || latencyPresentFields == 0)))
                                            {
                                                // The loop adds one whole-byte HDMI_VIC_n entry per
                                                // VIC, named from 1 upward, with one raw byte and
                                                // one label per entry. A VICLength of 0 adds none,
                                                // and at most 7 are added because the count has
                                                // three bits.
                                                for (int i = 0; i < VICLength; i++)
                                                {
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = $"HDMI_VIC_{i + 1}",
                                                            ByteDescription = $"B{byteCount++}-b7:0",
                                                            FieldType = 1,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = null,
                                                        });

                                                    StartIndex += 1; //B14 
                                                }

                                                // m_HDMI_3D_PrevFieldLen records prevFllength after
                                                // the VIC bytes, which is the count just before the
                                                // 3D area. Continuing the example with VICLength 2,
                                                // it is 16.
                                                m_HDMI_3D_PrevFieldLen = prevFllength;

                                                // blankReading counts the bytes inside the
                                                // HDMI_3D_LEN total taken by the fixed structure and
                                                // mask groups. They are subtracted before the
                                                // per-entry loop so that loop uses only the bytes
                                                // that remain.
                                                int blankReading = 0;

                                                // The two-byte structure group is described when the
                                                // multi bits are 0x20 or 0x40, which are combo keys
                                                // 1 and 2. The values 0x00 and 0x60 skip it. The
                                                // group adds 2 to both prevFllength and
                                                // blankReading.
                                                if (m_CEA_3D_MultiPresent == 0x40 || m_CEA_3D_MultiPresent == 0x20)
                                                {
                                                    prevFllength += 2;

                                                    blankReading += 2;

                                                    // The first byte of this group gets entries only for
                                                    // bit 7 and bit 0. Bits 6 through 1 have no entry,
                                                    // and the bit 0 field uses byteCount++ to close the
                                                    // label.
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_15_8 (Side-by-Side(Full) with all quincunx sub-sampling” 3D formats)", //Subfield 1
                                                            ByteDescription = $"B{byteCount}-b7:7",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_ALL_15_8 (Side-by-Side(Half) with horizontal sub-sampling” 3D formats)",   //Subfield 2
                                                            ByteDescription = $"B{byteCount++}-b0:0",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    StartIndex += 1; //B14  

                                                    // The second byte of the group gets entries for bits
                                                    // 6 through 0, one checkbox each. Bit 7 has no
                                                    // entry, and the bit 0 field closes the label.
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “Top-and-Bottom” 3D formats)",  //Subfield 3
                                                            ByteDescription = $"B{byteCount}-b6:6",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “L + depth + graphics + graphics-depth” 3D formats)",  // subfield 4
                                                            ByteDescription = $"B{byteCount}-b5:5",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “L + depth” 3D formats (for progressive video timing))",   //Subfield 5
                                                            ByteDescription = $"B{byteCount}-b4:4",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “Side-by-Side(Full)” 3D formats)",  //Subfield 6
                                                            ByteDescription = $"B{byteCount}-b3:3",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “Line alternative” 3D formats (for progressive video timing))",  //Subfield 7
                                                            ByteDescription = $"B{byteCount}-b2:2",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “Field alternative” 3D formats (for interlaced video timing))", //Subfield 8
                                                            ByteDescription = $"B{byteCount}-b1:1",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Structure_7_0 (Sink supports “Frame packing” 3D formats)",  //Subfield 9
                                                            ByteDescription = $"B{byteCount++}-b0:0",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    StartIndex += 1; //B16  
                                                }

                                                // The two-byte mask group is added only for 0x40,
                                                // which is combo key 2. So blankReading ends as 0
                                                // for 0x00 or 0x60, as 2 for 0x20, and as 4 for
                                                // 0x40.
                                                if (m_CEA_3D_MultiPresent == 0x40)
                                                {
                                                    prevFllength += 2;

                                                    blankReading += 2;


                                                    // In the mask group, the first byte's bits 7 down to
                                                    // 0 are the sixteenth down to the ninth VIC. The
                                                    // second byte's bits 7 down to 0 are the eighth down
                                                    // to the first. Each bit is its own checkbox, and
                                                    // the bit 0 field of each byte closes its label.
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Sixteen VIC",   //Subfield 1
                                                            ByteDescription = $"B{byteCount}-b7:7",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Fifteenth VIC",
                                                            ByteDescription = $"B{byteCount}-b6:6",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Fourteenth VIC",    //Subfield 2
                                                            ByteDescription = $"B{byteCount}-b5:5",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Thirteenth VIC",    //Subfield 3
                                                            ByteDescription = $"B{byteCount}-b4:4",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Twelfth VIC",   //Subfield 4
                                                            ByteDescription = $"B{byteCount}-b3:3",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Eleventh VIC",  //Subfield 5
                                                            ByteDescription = $"B{byteCount}-b2:2",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Tenth VIC",    //Subfield 6
                                                            ByteDescription = $"B{byteCount}-b1:1",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Ninth VIC",  //Subfield 7
                                                            ByteDescription = $"B{byteCount++}-b0:0",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });
                                                    StartIndex += 1; //B17  

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Eighth VIC",    //Subfield 8
                                                            ByteDescription = $"B{byteCount}-b7:7",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Seventh VIC",   //Subfield 9
                                                            ByteDescription = $"B{byteCount}-b6:6",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Sixth VIC", //Subfield 10
                                                            ByteDescription = $"B{byteCount}-b5:5",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Fifth VIC",  //Subfield 11
                                                            ByteDescription = $"B{byteCount}-b4:4",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Fourth VIC",    //Subfield 12
                                                            ByteDescription = $"B{byteCount}-b3:3",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Third VIC", //Subfield 13
                                                            ByteDescription = $"B{byteCount}-b2:2",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });


                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask Second VIC",    //Subfield 14
                                                            ByteDescription = $"B{byteCount}-b1:1",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = "3D_Mask First VIC", //Subfield 15
                                                            ByteDescription = $"B{byteCount++}-b0:0",
                                                            FieldType = 3,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = new Dictionary<int, bool>() { { 0, false }, { 1, true } },
                                                        });

                                                    StartIndex += 1; //B18  
                                                }

                                                // k numbers the entry pairs of 2D_VIC_order and
                                                // 3D_Structure, while the loop variable i counts
                                                // bytes. The two counters drift apart each time a
                                                // detail byte is consumed.
                                                var k = 0;

                                                // The value stored is the number of bytes left for
                                                // the per-entry loop. For example, length_3D 7 with
                                                // multi bits 0x40 gives a blankReading of 4, so 3
                                                // bytes remain. If length_3D is smaller than
                                                // blankReading, the negative difference is stored as
                                                // it is and the loop body does not run.
                                                m_HDMI_3D_length = length_3D - blankReading;

                                                for (var i = 0; i < (length_3D - blankReading); i++)
                                                {
                                                    // 2D_VIC_order spans bits 7:4 and uses byteCount
                                                    // without incrementing it, so it shares one label
                                                    // with the 3D_Structure nibble that follows.
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = $"2D_VIC_order_{k}",
                                                            ByteDescription = $"B{byteCount}-b7:4",
                                                            FieldType = 1,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = null,
                                                            CheckBoxEntries = null,
                                                        });

                                                    // cnt is read before StartIndex advances, so it
                                                    // comes from the same byte that these two entries
                                                    // describe. Its low nibble is the 3D_Structure code.
                                                    cnt = EdidRawData[StartIndex] & 0x0f;

                                                    // The combo keys cover the codes 0 through 6 and 8.
                                                    // Any other 4-bit code has no label in this map.
                                                    metaDataJson.SubFields.Add(
                                                        new SubField
                                                        {
                                                            SubFieldName = $"3D_Structure_{k}",      //Subfield 1
                                                            ByteDescription = $"B{byteCount++}-b3:0",
                                                            FieldType = 2,
                                                            DefaultValue = 0,
                                                            Units = "null",
                                                            Multipliers = null,
                                                            ComboBoxEntries = new Dictionary<byte, string>() {
                                                                { 0x00, "Frame packing" },
                                                                { 0x01, "Field Alternative" },
                                                                { 0x02, "Line Alternative" },
                                                                { 0x03, "Side-by-Side(Full)" },
                                                                { 0x04, "L + Depth" },
                                                                { 0x05, "L + Depth + graphics + graphic depth" },
                                                                { 0x06, "Top-and-Bottom" },
                                                                { 0x08, "Side-by-Side(Half)" }
                                                            },
                                                            CheckBoxEntries = null,
                                                        });

                                                    StartIndex += 1; //B19, B20, B21, B22, B23

                                                    // A 3D_Structure code of 8 through 15 means one
                                                    // extra detail byte follows the entry byte; code 8
                                                    // is Side-by-Side(Half). Codes 0 through 7 use a
                                                    // single byte.
                                                    if (cnt > 0x7)
                                                    {
                                                        metaDataJson.SubFields.Add(
                                                            new SubField
                                                            {
                                                                SubFieldName = $"3D_Detail_{k}",    //Subfield 2
                                                                ByteDescription = $"B{byteCount++}-b7:4",
                                                                FieldType = 2,
                                                                DefaultValue = 0,
                                                                Units = "null",
                                                                Multipliers = null,
                                                                ComboBoxEntries = new Dictionary<byte, string>() {
                                                                    { 0x00, "Support all of the horizontal sub-sampling and four quincunx matrix" },
                                                                    { 0x01, "(Horizontal sub-sampling) Support all four combination of sub sampling position" },
                                                                    { 0x02, "(Horizontal sub-sampling) Odd/Left picture, Odd/Right picture" },
                                                                    { 0x03, "(Horizontal sub-sampling) Odd/Left picture, Even/Right picture" },
                                                                    { 0x04, "(Horizontal sub-sampling) Even/Left picture, Odd/Right picture" },
                                                                    { 0x05, "(Horizontal sub-sampling) Even/Left picture, Even/Right picture" },
                                                                    { 0x06, "(quincunx matrix)Support all four combination of sub sampling position" },
                                                                    { 0x07, "(quincunx matrix)Odd/Left picture, Odd/Right picture" },
                                                                    { 0x08, "(quincunx matrix)Odd/Left picture, Even/Right picture" },
                                                                    { 0x09, "(quincunx matrix)Even/Left picture, Odd/Right picture" },
                                                                    { 0x0A, "(quincunx matrix)Even/Left picture, Even/Right picture" }
                                                                },
                                                                CheckBoxEntries = null,
                                                            });

                                                        // i is bumped for the detail byte so it counts
                                                        // against the remaining 3D length. For example, with
                                                        // 3 bytes remaining, a first byte with low nibble 8
                                                        // produces entry k=0 plus a detail byte, and i
                                                        // reaches 2 after the loop's own increment. A second
                                                        // byte with nibble 6 produces k=1 and i reaches 3,
                                                        // so the loop ends after 3 bytes and 2 entries.
                                                        i++;
                                                        StartIndex += 1; //B21, B23

                                                    }
                                                    // k advances once per entry whether or not a detail
                                                    // byte was consumed, so the names stay consecutive.
                                                    k++;
                                                }

                                                // Any bytes left between StartIndex and VSDBEndIndex
                                                // (exclusive) become whole-byte Reserved entries.
                                                // For example, StartIndex 20 and VSDBEndIndex 22 add
                                                // two Reserved entries and leave StartIndex at 22.
                                                // If StartIndex is already at or past the end,
                                                // nothing is added. This fill is reached only on the
                                                // deepest path through the nested checks.
                                                if (StartIndex < VSDBEndIndex)
                                                {
                                                    // Add reserved fields
                                                    for (int u = StartIndex; u < VSDBEndIndex; u++)
                                                    {
                                                        metaDataJson.SubFields.Add(
                                                            new SubField
                                                            {
                                                                SubFieldName = "Reserved",  //Subfield 1
                                                                ByteDescription = $"B{byteCount++}-b7:0",
                                                                FieldType = 1,
                                                                DefaultValue = 0,
                                                                Units = "null",
                                                                Multipliers = null,
                                                                ComboBoxEntries = null,
                                                                CheckBoxEntries = null,
                                                            });

                                                        // StartIndex moves with u, so after the fill the
                                                        // caller's index equals VSDBEndIndex, and byteCount
                                                        // has advanced by the same number of labels.
                                                        StartIndex += 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The label counter is written back on every path except the early exit, which does
            // its own write. byteCount began at 0 when SubFields was empty on entry, and otherwise
            // continued from BCount. A later generator that starts from BCount therefore continues
            // the numbering without gaps or repeats.
            BCount = byteCount;
        }
    }
}
