/*
 * Describes three CEA extension data blocks from raw EDID bytes as lists of SubField entries in
 * metaDataJson, one entry per named bit range. Each method starts at the block header at
 * StartIndex and appends entries labelled with a byte number and bit range, such as "B7-b3:3". It
 * advances StartIndex by reference past the bytes it has described. The byte number is taken from
 * BCount on entry, or is zero while SubFields is still empty, and is written back at the end, so
 * consecutive calls number bytes continuously. The video capability and colorimetry methods also
 * record their starting offset from TotalLengthofFields and add their length plus one header byte
 * to that running total.
 */
using static HDMIExerciser.CeaBlockImplementation;
using System;
using System.Collections.Generic;
using System.Reflection.PortableExecutable;
using System.Security.Principal;
using System.Reflection.Emit;

namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        public void CreateVideoCapabilityDataBlock(ref int StartIndex)
        {
            int BitCounter;
            // Numbering restarts at byte 0 only when no entries exist yet; otherwise it continues
            // from the count left by the previous block method.
            if (metaDataJson.SubFields.Count == 0)
                BitCounter = 0;
            else
                BitCounter = BCount;
            // The tag and length entries share the header byte: the tag uses BitCounter unchanged,
            // and the length entry's post-increment moves the counter on to the next byte.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Tag (Video Capability Block)", ByteDescription = "B" + BitCounter + "-b7:5", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // Saving the running total before adding this block records the offset at which this
            // block begins among all the fields described so far.
            m_VideoCapabilityDataBlockPrevFieldLen = TotalLengthofFields;
            // The header bits selected by LenMask give the payload length. The +1 below and the
            // reserved loop both treat it as counting the extended tag byte and everything after
            // it, but not the header itself.
            m_VideoCapabilityDataBlockLen = EdidRawData[StartIndex] &LenMask;
            // Example: with a total of 10 and a length of 3, the block spans 4 bytes and the total
            // becomes 14.
            TotalLengthofFields = TotalLengthofFields + m_VideoCapabilityDataBlockLen + 1;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Length of Video Capability Data Block", ByteDescription = "B" + BitCounter++ + "-b4:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex +1;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Extended Tag Code", ByteDescription = "B" + BitCounter++ + "-b7:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // All eight flags of the capability byte share one byte number; only the last one,
            // b0:0, post-increments BitCounter, so the next entry lands on a new byte.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Video Capability Descriptor Data Byte (VCDDB) Quantization Range", ByteDescription = "B" + BitCounter + "-b7:7", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } ,  });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB Quantization Range Selectable", ByteDescription = "B" + BitCounter + "-b6:6", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_PT1", ByteDescription = "B" + BitCounter + "-b5:5", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_PT0", ByteDescription = "B" + BitCounter + "-b4:4", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_IT1", ByteDescription = "B" + BitCounter + "-b3:3", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_IT0", ByteDescription = "B" + BitCounter + "-b2:2", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_CE1", ByteDescription = "B" + BitCounter + "-b1:1", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "VCDDB S_CE0", ByteDescription = "B" + BitCounter++ + "-b0:0", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            StartIndex = StartIndex + 1;
            // A length of 2 covers just the extended tag and capability byte, and any longer
            // payload is listed as reserved bytes. EndIndex is checked once, before the loop
            // starts. Example: a length of 4 runs index 2 and 3, adding two reserved entries and
            // moving StartIndex two more bytes.
            if (m_VideoCapabilityDataBlockLen > 2 && (StartIndex < EndIndex))
            {
                int index = 2;

                for (; index < m_VideoCapabilityDataBlockLen; index++)
                {
                    metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Reserved", ByteDescription = "B" + BitCounter++ + "-b7:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                    StartIndex = StartIndex + 1;
                }
            }
            // Writing the counter back lets the next block method continue numbering after this
            // block's last byte.
            BCount = BitCounter;
        }
        /// <summary>
        /// Builds the colorimetry block with a fixed layout of four bytes: header, extended tag,
        /// flag byte and metadata profile byte. The length read from the header changes the running
        /// total but not how many entries are added.
        /// </summary>
        public void CreateColorimetryBlock(ref int StartIndex)
        {
            int BitCounter;
            if (metaDataJson.SubFields.Count == 0)
                BitCounter = 0;
            else
                BitCounter = BCount;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Tag (Colorimetry Data Block)", ByteDescription = "B" + BitCounter + "-b7:5", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            m_ColorimetryBlockPrevFieldLen = TotalLengthofFields;
            // Header decoding matches the video capability block: the masked low bits give the
            // payload length, excluding the header byte.
            m_ColorimetryBlockLen = EdidRawData[StartIndex] & LenMask;
            TotalLengthofFields = TotalLengthofFields + m_ColorimetryBlockLen + 1;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Length of Colorimetry Data Block", ByteDescription = "B" + BitCounter++ + "-b4:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Extended Tag Code", ByteDescription = "B" + BitCounter++ + "-b7:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // Each colorimetry flag is one bit of the same byte, from b7 down to b0, offered as a
            // two-state checkbox that maps 0 to false and 1 to true.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Colorimetry Data Flags (CDF) BT2020 RGB", ByteDescription = "B" + BitCounter + "-b7:7", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } , });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF BT2020 YCC", ByteDescription = "B" + BitCounter + "-b6:6", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF BT2020 cYCC", ByteDescription = "B" + BitCounter + "-b5:5", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF Adobe RGB", ByteDescription = "B" + BitCounter + "-b4:4", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF Adobe YCC601", ByteDescription = "B" + BitCounter + "-b3:3", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF sYCC 601", ByteDescription = "B" + BitCounter + "-b2:2", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF xvYCC 709", ByteDescription = "B" + BitCounter + "-b1:1", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true }});
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "CDF xvYCC 601", ByteDescription = "B" + BitCounter++ + "-b0:0", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null",  Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            StartIndex = StartIndex + 1;
            // The last byte is split into an upper nibble shown as reserved and a lower nibble for
            // the metadata profile; only the second entry advances the byte number.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "RESERVED", ByteDescription = "B" + BitCounter + "-b7:4", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Future metadata profile", ByteDescription = "B" + BitCounter++ + "-b3:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // StartIndex ends exactly four bytes past the header, whatever length the header gave.
            StartIndex = StartIndex + 1;
            BCount = BitCounter;
        }

        /// <summary>
        /// Describes the HDMI audio block, then hands off to the 3D audio descriptor helpers for as
        /// many descriptors as the count byte announces. Unlike the two methods above, this one
        /// neither reads the length nor updates TotalLengthofFields.
        /// </summary>
        private void CreateHDMI20AudioDataBlock(ref int StartIndex)
        {
            int BitCounter;
            if (metaDataJson.SubFields.Count == 0)
                BitCounter = 0;
            else
                BitCounter = BCount;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Tag (HDMI Audio Block)", ByteDescription = "B" + BitCounter + "-b7:5", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            int noOf3dDescriptors;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Length of HDMI Audio Block", ByteDescription = "B" + BitCounter++ + "-b4:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Extended Tag Code", ByteDescription = "B" + BitCounter++ + "-b7:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // Only bits 2 to 0 of this byte get entries: the non-mixed flag at b2 and the two-bit
            // stream count at b1:0.
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Supports Multi Stream Audio Non Mixed", ByteDescription = "B" + BitCounter + "-b2:2", FieldType = SubField.SubFieldTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool>() { [0] = false, [1] = true } });
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "Max Stream Count", ByteDescription = "B" + BitCounter++ + "-b1:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // StartIndex now points at the fourth byte of the block, and its low three bits give
            // the descriptor count, from 0 to 7. Example: a byte of 0x0A gives 2.
            noOf3dDescriptors = (int)EdidRawData[StartIndex] & 0x07;
            metaDataJson.SubFields.Add(new SubField() { SubFieldName = "HDMI 3D Audio Descriptor Count", ByteDescription = "B" + BitCounter++ + "-b2:0", FieldType = SubField.SubFieldTypes.Label, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null,  CheckBoxEntries = null});
            StartIndex = StartIndex + 1;
            // BCount is stored before the loop, so any read of it during the helper calls sees the
            // numbering continue after the count byte.
            BCount = BitCounter;
            // StartIndex is passed by reference, so descriptor i starts where descriptor i-1
            // ended; the loop index is also passed to each call.
            for (int i = 0; i < noOf3dDescriptors; i++)
            {
                CreateHDMI3dAudioDescriptors(ref StartIndex, i);

            }
            // The speaker allocation entry is added once, after all the descriptors, and only when
            // at least one descriptor exists. With a count of zero the method ends after
            // describing four bytes.
            if (noOf3dDescriptors > 0)
                CreateHDMI3dSpeakerAllocationDescriptors(ref StartIndex, 1);
        }

    }
}
