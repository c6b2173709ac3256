/*
 * Builds editable field descriptions for three CEA extension data structures by appending SubField
 * entries to metaDataJson.SubFields, each naming a bit range of a byte labelled B<n>. The three
 * methods share the same bookkeeping: the byte label resumes from the BCount field unless the list
 * is empty, advances with a postfix increment on the last field of each byte, and is written back
 * into BCount on exit. The ref StartIndex cursor moves one position per byte described, in step
 * with the labels, so a caller can chain these methods across consecutive blocks of EdidRawData.
 * Only the two YCbCr 4:2:0 methods read raw data, and they read it to size their variable part.
 */
using System;
using System.Collections.Generic;
namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        /// <summary>
        /// Describes one fixed four-byte descriptor: three bytes of single-bit speaker flags
        /// followed by a byte whose upper nibble holds the ACAT value. Count only affects the names
        /// of the first byte's fields, shown as Count + 1, so a Count of 0 gives "Speaker Descritor
        /// 1". StartIndex and the byte label each advance by exactly four, and no raw byte is read,
        /// so the size never depends on EdidRawData.
        /// </summary>
        private void CreateHDMI3dSpeakerAllocationDescriptors(ref int StartIndex, int Count)
        {
            int bytecount;
            int NoOfBytes = metaDataJson.SubFields.Count;
            // An empty list means no earlier block has been described, so labels restart at B0
            // even if BCount still holds a value from an earlier pass; otherwise labels continue
            // where the previous method stopped.
            if (NoOfBytes == 0)
                bytecount = 0;
            else
                bytecount = BCount;
            // Flag fields use FieldType 3 with a two-entry map from 0 to false and 1 to true; bit
            // 6 of this first byte gets no field.
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "(Speaker Allocation Byte 1)_FLW / FRW", ByteDescription = "B" + bytecount + "-b7:7", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "FLC/FRC", ByteDescription = "B" + bytecount + "-b5:5", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "BC", ByteDescription = "B" + bytecount + "-b4:4", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "BL/BR", ByteDescription = "B" + bytecount + "-b3:3", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "FC", ByteDescription = "B" + bytecount + "-b2:2", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "LFE1", ByteDescription = "B" + bytecount + "-b1:1", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            // The postfix increment labels this field with the current byte and then moves to the
            // next one, so it must stay on the last field of the byte; moving it earlier would
            // shift the remaining bits onto the following byte label.
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Descritor " + (Count + 1) + "FL/FR", ByteDescription = "B" + bytecount++ + "-b0:0", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            // The raw cursor advances once per byte, matching the label step above.
            StartIndex = StartIndex + 1;
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 TpSiL/TpSiR", ByteDescription = "B" + bytecount + "-b7:7", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 SiL/SiR", ByteDescription = "B" + bytecount + "-b6:6", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 TpBc", ByteDescription = "B" + bytecount + "-b5:5", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 LFE2", ByteDescription = "B" + bytecount + "-b4:4", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 LS/RS", ByteDescription = "B" + bytecount + "-b3:3", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 TpFC", ByteDescription = "B" + bytecount + "-b2:2", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 TpC", ByteDescription = "B" + bytecount + "-b1:1", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 2 TpFL/TpFR", ByteDescription = "B" + bytecount++ + "-b0:0", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            StartIndex = StartIndex + 1;
            // Only bits 4 to 0 of the third byte are described; bits 7 to 5 get no field.
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 3 LSd/LRd", ByteDescription = "B" + bytecount + "-b4:4", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 3 TpLS/TpRS", ByteDescription = "B" + bytecount + "-b3:3", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 3 BtFL/BtFR", ByteDescription = "B" + bytecount + "-b2:2", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 3 BtFC", ByteDescription = "B" + bytecount + "-b1:1", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Speaker Allocation Byte 3 TpBL/TpBR", ByteDescription = "B" + bytecount++ + "-b0:0", FieldType = 3, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            StartIndex = StartIndex + 1;
            // The ACAT value is a four-bit number, so it uses FieldType 1 with no checkbox
            // entries, and its own postfix increment closes the fourth byte.
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Audio Channel Allocation Type (ACAT)Value", ByteDescription = "B" + bytecount++ + "-b7:4", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // Storing the advanced label lets the next method continue the numbering; for example,
            // starting at B5 this leaves BCount at 9.
            BCount = bytecount;
        }
        /// <summary>
        /// Describes a YCbCr 4:2:0 Video Data Block whose size comes from its header byte.
        /// StartIndex must point at that header on entry. On exit it has moved past the header, the
        /// extended tag and Lenofdatablock - 1 SVD bytes, which is Lenofdatablock + 1 bytes in all.
        /// </summary>
        private void CreateYCbCr420VideoDataBlock(ref int StartIndex)
        {
            int bytecount;
            int NoOfBytes = metaDataJson.SubFields.Count;
            if (NoOfBytes == 0)
                bytecount = 0;
            else
                bytecount = BCount;
            // Tag and length share the header byte, so the tag field leaves bytecount unchanged
            // and the length field increments it.
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Tag (YCbCr 4:2:0 Video Data Block)", ByteDescription = "B" + bytecount + "-b7:5", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // The length is read before StartIndex moves, so it comes from the header byte itself,
            // keeping only the bits selected by LenMask.
            byte Lenofdatablock = (byte)(EdidRawData[StartIndex] & LenMask);
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Length of YCbCr 4:2:0 Video Data Block", ByteDescription = "B" + bytecount++ + "-b4:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "ExtendedTag (YCbCr 4:2:0 Video Data Block)", ByteDescription = "B" + bytecount++ + "-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // The length counts the extended tag byte, hence the minus one; for a length of 4 the
            // loop adds three SVD fields and StartIndex ends five bytes past the header. A length
            // of 0 makes the bound -1 in int arithmetic, so the loop adds nothing.
            for (int i = 0; i < Lenofdatablock - 1; i++)
            {
                metaDataJson.SubFields.Add(new SubField { SubFieldName = "YCbCr 4:2:0 only SVD", ByteDescription = "B" + bytecount++ + "-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                StartIndex = StartIndex + 1;
            }
            // The label after the last SVD is saved so the next block continues from it.
            BCount = bytecount;
        }
        /// <summary>
        /// Uses the same layout as the video data block above, but the bytes after the extended tag
        /// are described as capability bit map bytes.
        /// </summary>
        private void CreateYCbCr420CapabilityBitMap(ref int StartIndex)
        {
            int bytecount;
            int NoOfBytes = metaDataJson.SubFields.Count;
            if (NoOfBytes == 0)
                bytecount = 0;
            else
                bytecount = BCount;
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Tag (YCbCr 4:2:0 Capability Bit Map)", ByteDescription = "B" + bytecount + "-b7:5", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // Read at the header byte before the cursor advances, as in the video data block.
            byte Lenofdatablock = (byte)(EdidRawData[StartIndex] & LenMask);
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Length of YCbCr 4:2:0 Capability Bit Map", ByteDescription = "B" + bytecount++ + "-b4:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "ExtendedTag (YCbCr 4:2:0 Capability Bit Map)", ByteDescription = "B" + bytecount++ + "-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            StartIndex = StartIndex + 1;
            // With a length of 0 or 1, only the header and extended tag fields are added and
            // StartIndex moves by two; a length of 3 adds two bitmap bytes and moves it by four.
            if (Lenofdatablock > 1)
                for (int i = 0; i < Lenofdatablock - 1; i++)
                {
                    metaDataJson.SubFields.Add(new SubField { SubFieldName = "YCbCr 4:2:0 Capability Bit Map", ByteDescription = "B" + bytecount++ + "-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                    StartIndex = StartIndex + 1;
                }
            // BCount now labels the byte that follows the last bitmap byte.
            BCount = bytecount;
        }
    }
}
