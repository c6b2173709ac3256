/*
 * Builds the field descriptions for one four-byte audio descriptor in EdidRawData and appends them
 * as SubField entries to metaDataJson. Only the low nibble of the first byte is read from the raw
 * data, and it decides how the last two bytes are laid out: Linear PCM, One Bit Audio, or two
 * reserved bytes. Every entry gets a default value of 0, so the entries give each field's byte
 * number, bit range and control type, not the decoded values. The caller's StartIndex and the
 * shared BCount counter both move past the descriptor, so consecutive descriptors must be built in
 * order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        /// <summary>
        /// StartIndex is passed by ref and advances by exactly four bytes in every branch, leaving
        /// it on the next descriptor. Count is used only for the label, shown one-based, so Count 0
        /// reads "Audio Descriptor 1". Both StartIndex and StartIndex + 1 must be valid positions
        /// in EdidRawData, because those two bytes are read.
        /// </summary>
        private void CreateHDMI3dAudioDescriptors(ref int StartIndex, int Count)
        {
            // Working copy of the byte counter used in the "B<n>" labels; it is written back to
            // BCount only at the end.
            int BCountVal;
            // When no entries exist yet, numbering restarts at B0 whatever BCount holds, so a
            // descriptor built into an empty list is labelled B0 through B3.
            if (metaDataJson.SubFields.Count == 0)
                BCountVal = 0;
            else
                BCountVal = BCount;

            // Any coding type other than 0x1 or 0x9, including 0, falls through to the reserved
            // layout below.
            int AudioCodingType = 0;
            int AudioChannelCount = 0;

            // The 0xF mask keeps bits 3:0, matching the "b3:0" label. For example, 0x21 gives 1
            // (Linear PCM), 0x39 gives 9 (One Bit Audio) and 0x0F gives 15 (reserved).
            AudioCodingType = EdidRawData[StartIndex] & 0xF;
            // The combo box offers only the two codes that the branches below handle specially.
            // The label's post-increment moves the counter on to the channel byte.
            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Audio Descriptor " + (Count + 1) + " (Audio Code Format)",
                ByteDescription = "B" + (BCountVal++) + "-b3:0",
                FieldType = DataTypes.ComboBox,
                DefaultValue = 0x0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = new Dictionary<byte, string>
                {
                    {0x1, "Linear PCM"},
                    {0x9, "One Bit Audio"}
                },
                CheckBoxEntries = null
            });
            // Move past the coding-type byte so the next read sees the channel byte.
            StartIndex = StartIndex + 1;

            // The 0x7 mask keeps bits 2:0, matching the "b2:0" label. Going by the field name, the
            // stored value is the channel count minus one, so 0x5 means six channels.
            AudioChannelCount = EdidRawData[StartIndex] & 0x7;
            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Max Number of Channels - 1",
                ByteDescription = "B" + (BCountVal++) + "-b2:0",
                FieldType = DataTypes.TextBox,
                DefaultValue = 0x0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });
            // StartIndex now points at the sample-rate byte, which is the first of the two bytes
            // whose layout depends on the coding type.
            StartIndex = StartIndex + 1;

            // The Linear PCM layout uses two further bytes: seven sample-rate flags in bits 6:0 of
            // the first, then three bit-depth flags in bits 2:0 of the second.
            if (AudioCodingType == 0x1) //Linear PCM;
            {
                // The seven rate flags share one byte number because BCountVal is not incremented
                // until the 32 KHz entry. Bit 7 of this byte gets no entry.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 192 KHz",
                    ByteDescription = "B" + BCountVal + "-b6:6",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // Each checkbox maps bit value 0 to false and 1 to true. The flags run from bit 6
                // down to bit 0.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 176.4 KHz",
                    ByteDescription = "B" + BCountVal + "-b5:5",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 96 KHz",
                    ByteDescription = "B" + BCountVal + "-b4:4",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 88.2 KHz",
                    ByteDescription = "B" + BCountVal + "-b3:3",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 48 KHz",
                    ByteDescription = "B" + BCountVal + "-b2:2",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 44.1 KHz",
                    ByteDescription = "B" + BCountVal + "-b1:1",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // The post-increment on this last rate flag closes the sample-rate byte, so the
                // bit-depth flags get the next byte number.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 32 KHz",
                    ByteDescription = "B" + (BCountVal++) + "-b0:0",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // Keeps the raw index in step with BCountVal so both point at the bit-depth byte.
                StartIndex = StartIndex + 1;

                // The bit-depth flags cover bits 2:0 only; bits 7:3 of this byte get no entry.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Bit Rate 24 bit",
                    ByteDescription = "B" + BCountVal + "-b2:2",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Bit Rate 20 bit",
                    ByteDescription = "B" + BCountVal + "-b1:1",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // The post-increment on the last bit-depth flag moves the counter past the
                // descriptor's fourth byte.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Bit Rate 16 bit",
                    ByteDescription = "B" + (BCountVal++) + "-b0:0",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // After this step StartIndex is four past its entry value, the same as in the
                // other two branches.
                StartIndex = StartIndex + 1;
            }
            else if (AudioCodingType == 0x9) //One Bit Audio
            {
                // One Bit Audio uses the same sample-rate flag byte as Linear PCM, but its fourth
                // byte is described as a single whole-byte value instead of bit-depth flags.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 192 KHz",
                    ByteDescription = "B" + BCountVal + "-b6:6",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 176.4 KHz",
                    ByteDescription = "B" + BCountVal + "-b5:5",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 96 KHz",
                    ByteDescription = "B" + BCountVal + "-b4:4",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 88.2 KHz",
                    ByteDescription = "B" + BCountVal + "-b3:3",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 48 KHz",
                    ByteDescription = "B" + BCountVal + "-b2:2",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 44.1 KHz",
                    ByteDescription = "B" + BCountVal + "-b1:1",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // The post-increment on the final rate flag moves the counter on to the fourth
                // byte.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio Frequency 32 KHz",
                    ByteDescription = "B" + (BCountVal++) + "-b0:0",
                    FieldType = DataTypes.CheckBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0, false},
                        {1, true}
                    }
                });

                // Advances the raw index in step with the counter before the fourth byte is
                // described.
                StartIndex = StartIndex + 1;

                // The "b7:0" range covers the whole byte, so it is a free text value with no
                // checkbox or combo mapping.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Audio code format dependent value",
                    ByteDescription = "B" + (BCountVal++) + "-b7:0",
                    FieldType = DataTypes.TextBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });

                // Brings StartIndex to four past its entry value, matching the other branches.
                StartIndex = StartIndex + 1;
            }
            else
            {
                // For any other coding type, both remaining bytes are labelled reserved but still
                // consumed, so the descriptor stays four bytes long and the descriptors after it
                // remain aligned.
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Reserved",
                    ByteDescription = "B" + (BCountVal++) + "-b7:0",
                    FieldType = DataTypes.TextBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });
                // Each reserved byte advances the raw index separately, keeping it in step with
                // the counter's post-increments.
                StartIndex = StartIndex + 1;

                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = "Reserved",
                    ByteDescription = "B" + (BCountVal++) + "-b7:0",
                    FieldType = DataTypes.TextBox,
                    DefaultValue = 0x0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });
                // StartIndex is now four past its entry value, the same as in the Linear PCM and
                // One Bit Audio branches.
                StartIndex = StartIndex + 1;
            }
            // Every branch post-increments BCountVal four times, so BCount grows by four per call.
            // For example, with entries already present, BCount 5 and a first byte of 0x21, the
            // labels are B5, B6, B7 (seven rate flags) and B8 (three bit-depth flags), and BCount
            // ends at 9.
            BCount = BCountVal;
        }
    }
}
