/*
 * Turns the raw EDID bytes captured for the source or sink side into a JSON description of the CEA
 * extension block layout, then writes that description to a metadata file. GenerateMetaData loads
 * the bytes into the shared static EdidRawData and walks each 128-byte extension block. It hands
 * CEA blocks (tag 0x02) to GenerateCEA_Ext_Block, which emits the header, the data block
 * collection, the detailed timing descriptors, the padding and the checksum in byte order. Each
 * emitter fills the shared metaDataJson field, serializes it and appends the string to
 * edidFirstBlocks, which GenerateMetaData writes out as one JSON array at the end. Inside the data
 * block collection, the handlers pass the read position by ref and append subfields to one shared
 * entry, while BCount carries the relative byte number used in the ByteDescription labels from one
 * handler to the next. Tags, lengths and the audio format code decide which fields appear, but no
 * byte values are copied in: every DefaultValue set here is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using Brivatra.Core.ConnectionManager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AppFrameWork;

namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        /// <summary>
        /// Static, so every instance shares it; it is replaced whole on each GenerateMetaData call,
        /// and every parser indexes it by absolute EDID offset, where 128 is the first byte of the
        /// first extension block.
        /// </summary>
        public static byte[] EdidRawData;
        /// <summary>
        /// Reset to 128 on each run and raised by 128 for each CEA block parsed; block map blocks
        /// and unknown blocks leave it unchanged.
        /// </summary>
        public static int LastBlockEndIndex;
        /// <summary>
        /// Copied from byte 126 of the base block, the number of extension blocks that follow it.
        /// </summary>
        public static int m_ExtBlockCount;

        /// <summary>
        /// The StartIndex argument does not choose where parsing begins, because both branches
        /// start at 128. Any exception ends the run silently in the empty catch, and entries
        /// already added to edidFirstBlocks stay there. For example, EDID data of only 128 bytes
        /// throws at the read of index 128, so no file is written. This method never clears
        /// edidFirstBlocks.
        /// </summary>
        public void GenerateMetaData(bool isSrc = false, int StartIndex = 128)
        {
            try
            {

                string FilePath = FilePathConfig.EDIDCEAMetaData;

                // The raw byte count is kept in ediddataCnt because CeaDataBlock checks it against
                // 512 when it picks the end address of the data block collection.
                if (isSrc) ediddataCnt = EthernetRead.DataHandle.Instance.DPAUXDataSrc.RawDataEDID.Values.Count;
                else ediddataCnt = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.Count;

                EdidRawData = new byte[256];

                // The 256-byte buffer allocated above is replaced by this array. The array's
                // length equals the dictionary count, and its bytes come in the order the Values
                // collection enumerates them.
                if (isSrc) EdidRawData = EthernetRead.DataHandle.Instance.DPAUXDataSrc.RawDataEDID.Values.ToArray();
                else EdidRawData = EthernetRead.DataHandle.Instance.DPAUXDataSnk.RawDataEDID.Values.ToArray();

                LastBlockEndIndex = 128;
                m_ExtBlockCount = EdidRawData[126];

                int ExtBlockTag = EdidRawData[128];

                // With a single extension, only a CEA block at offset 128 is parsed. Tag 0xF0 is
                // only dispatched in the multi-block branch below.
                if (m_ExtBlockCount == 1)
                {
                    switch (ExtBlockTag)
                    {
                        case 0x02:
                            GenerateCEA_Ext_Block(128);
                            LastBlockEndIndex = LastBlockEndIndex + 128;
                            break;
                        default:
                            Console.WriteLine("Unknown Extension Block");
                            break;

                    }
                }
                else if (m_ExtBlockCount <= 127)
                {
                    // Extension block i starts at 128 + 128 * i, so with three extensions the tags
                    // are read at 128, 256 and 384. A count of 0 also reaches this branch, and
                    // then the loop body never runs.
                    StartIndex = 128;
                    for (int i = 0; i < m_ExtBlockCount; i++)
                    {
                        ExtBlockTag = EdidRawData[StartIndex];
                        switch (ExtBlockTag)
                        {
                            case 0x02:
                                GenerateCEA_Ext_Block(StartIndex);
                                LastBlockEndIndex = LastBlockEndIndex + 128;
                                break;
                            case 0xF0:
                                // A block map is passed by its start offset only and does not
                                // advance LastBlockEndIndex.
                                ReadExtBlockMap(StartIndex);
                                break;
                            default:
                                Console.WriteLine("Unknown Extension Block");
                                break;

                        }
                        // The offset advances for every tag, unknown ones included, so a block
                        // that is not recognised does not shift the positions of the blocks after
                        // it.
                        StartIndex = StartIndex + 128;

                    }
                }

                // Both branches write the entries as a JSON array, with ",\n" between entries. An
                // existing file is deleted first, so the append-mode writer starts from an empty
                // file. The two branches differ only in newlines: this one ends with "]\n", and
                // the other puts the newline after "[".
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                    using (StreamWriter w = new StreamWriter(FilePath, true))
                    {
                        w.Write("[");
                        foreach (string member in edidFirstBlocks)
                        {
                            w.Write(member);
                            if (member != edidFirstBlocks.Last())
                                w.WriteLine(",");
                        }
                        w.WriteLine("]");
                        w.Close();
                    }
                }
                else if (!File.Exists(FilePath))
                {
                    using (StreamWriter w = new StreamWriter(FilePath, true))
                    {
                        w.WriteLine("[");
                        foreach (string member in edidFirstBlocks)
                        {
                            w.Write(member);
                            if (member != edidFirstBlocks.Last())
                                w.WriteLine(",");
                        }
                        w.Write("]");
                        w.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only revision 3 is parsed. The end index is the block's last byte, the checksum, so a
        /// block at 128 gives 255.
        /// </summary>
        public void GenerateCEA_Ext_Block(int StartIndex)
        {
            int CEA_Ext_Block_End_Idx = 0;
            try
            {
                int Revision_Num = EdidRawData[StartIndex + 1];

                if (Revision_Num == 3)
                {
                    CEA_Ext_Block_End_Idx = StartIndex + 127;

                    // The header covers four bytes: the tag, the revision, the DTD offset d and
                    // the flags byte. StartIndex then moves to block + 4.
                    CeaExtensionHeader(StartIndex);
                    StartIndex = StartIndex + 4;

                    // Reads byte 2 of the block, the offset d from the block start to the first
                    // DTD. A value of 4 means no data blocks sit between the header and the DTDs.
                    int ByteOff = EdidRawData[StartIndex - 2];

                    if (ByteOff != 4)
                    {
                        CeaDataBlock(StartIndex);
                        // Lands on block + d. For example, a block at 128 with d = 32 goes from
                        // 132 to 132 + 28 = 160.
                        StartIndex = StartIndex + (EdidRawData[StartIndex - 2] - 4);
                    }

                    // Detailed Timing Block
                    int TimingBlockCount = 3;
                    //18 == DTD Block 18 bytes
                    while (EdidRawData[StartIndex] != 0x00 || EdidRawData[StartIndex + 1] != 0x00)
                    {
                        // The loop stops at two zero bytes or when fewer than 18 bytes remain
                        // before the checksum. With the end at 255, any StartIndex of 238 or more
                        // breaks, while a DTD at 237 covers 237..254 and still fits.
                        if (StartIndex >= CEA_Ext_Block_End_Idx - 17)
                        {
                            break;
                        }
                        // The number passed in starts at 3 and rises by one for each descriptor in
                        // this block.
                        DetailedTimingDescriptor(StartIndex, TimingBlockCount);
                        TimingBlockCount++;
                        StartIndex = StartIndex + 18;

                    }
                }
                else
                {
                    Console.WriteLine("CEA Revision number is not = 3");

                }

                //Padding
                if (CEA_Ext_Block_End_Idx - StartIndex > 0)
                {
                    // The padding length runs up to the checksum index but does not include it.
                    Padding(StartIndex, CEA_Ext_Block_End_Idx - StartIndex);
                }
                StartIndex = StartIndex + (CEA_Ext_Block_End_Idx - StartIndex);

                // For revision 3, StartIndex now equals the end index, so CheckSum receives the
                // offset of the block's last byte (block + 127).
                CheckSum(StartIndex);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Emits one entry for the four header bytes, using absolute hex offsets for the Address,
        /// so a block at 128 gives "80h:83h". The subfield labels B0..B3 are relative to the block
        /// start. Byte 3 is split into bit fields: bit 7 underscan, bit 6 audio, bits 5 and 4 the
        /// YCbCr formats, and bits 3:0 the native DTD count.
        /// </summary>
        public void CeaExtensionHeader(int StartIndex)
        {
            int FieldBStart = StartIndex;
            int FieldBEnd = StartIndex + 3;

            metaDataJson = new EdidFirstBlockMetaDataJson
            {
                FieldName = "CEA Extension Header",
                Description = "",
                SubFields = new List<SubField>
                {
                    new SubField { SubFieldName = "Tag", ByteDescription = "B0-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "Revision Number", ByteDescription = "B1-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "Byte Offset", ByteDescription = "B2-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "Underscan", ByteDescription = "B3-b7:7", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "Audio Device Support", ByteDescription = "B3-b6:6", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "YCbCr 4:4:4 Support", ByteDescription = "B3-b5:5", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "YCbCr 4:2:2 Support", ByteDescription = "B3-b4:4", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                    new SubField { SubFieldName = "Total Number of native DTDs", ByteDescription = "B3-b3:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null },
                },

                Address = $"{FieldBStart:X}h:{FieldBEnd:X}h"
            };

            // metaDataJson is a shared field that the next emitter replaces, so it is serialized
            // and stored right away.
            string jsonString = JsonConvert.SerializeObject(metaDataJson);
            edidFirstBlocks.Add(jsonString);
        }

        /// <summary>
        /// Reads d again from two bytes before StartIndex, so callers must pass block + 4. EndIndex
        /// becomes block + d, the first DTD byte. Every data block becomes subfields of one entry,
        /// and the do-while runs at least once.
        /// </summary>
        public void CeaDataBlock(int StartIndex)
        {

            byte ByteLength = EdidRawData[StartIndex - 2];
            metaDataJson = new EdidFirstBlockMetaDataJson();
            metaDataJson.FieldName = "CEA Data Block Collection Video Data";
            metaDataJson.Description = "";
            metaDataJson.SubFields = new List<SubField>();

            int FieldBstart = StartIndex;
            if (ByteLength != 4)
            {
                EndIndex = StartIndex + (ByteLength - 4);

                do
                {
                    // The tag is the top bits of the header byte after TagMask. 0x20 is audio,
                    // 0x40 video, 0x60 vendor specific, 0x80 speaker allocation, and 0xE0 means an
                    // extended tag follows.
                    int Tag = (EdidRawData[StartIndex] & TagMask);
                    switch (Tag)
                    {
                        case 0x20:
                            AudioBlockData(ref StartIndex);
                            break;
                        case 0x40:
                            VideoBlockData(ref StartIndex);
                            break;
                        case 0x60:
                            VendorSpecficData(ref StartIndex);
                            break;
                        case 0xE0:
                            // The extended tag is the byte after the header; the 0xFF mask leaves
                            // the byte value unchanged.
                            int extTag = (EdidRawData[StartIndex + 1] & 0xFF);
                            switch (extTag)
                            {
                                case 0:

                                    CreateVideoCapabilityDataBlock(ref StartIndex);
                                    break;
                                case 0x5:
                                    CreateColorimetryBlock(ref StartIndex);
                                    break;
                                case 0x12:
                                    CreateHDMI20AudioDataBlock(ref StartIndex);
                                    break;
                                case 0xE:
                                    CreateYCbCr420VideoDataBlock(ref StartIndex);
                                    break;
                                case 0xF:
                                    CreateYCbCr420CapabilityBitMap(ref StartIndex);
                                    break;
                                default:
                                    metaDataJson.SubFields.Add(new SubField
                                    {
                                        SubFieldName = "Reserved",
                                        ByteDescription = $"B{BCount}-b7:0",
                                        FieldType = 1,
                                        DefaultValue = 0,
                                        Units = "null",
                                        Multipliers = null,
                                        ComboBoxEntries = null,
                                        CheckBoxEntries = null
                                    });
                                    // An unknown extended block is skipped by the length in its
                                    // header. A header at 150 with length 5 moves the next read to
                                    // 156.
                                    StartIndex = StartIndex + (EdidRawData[StartIndex] & LenMask) + 1;
                                    break;
                            }
                            break;
                        case 0x80:
                            SpeakerAllocationBlockData(ref StartIndex);
                            break;
                        default:
                            metaDataJson.SubFields.Add(new SubField
                            {
                                SubFieldName = "Reserved",
                                ByteDescription = $"B{BCount}-b7:0",
                                FieldType = 1,
                                DefaultValue = 0,
                                Units = "null",
                                Multipliers = null,
                                ComboBoxEntries = null,
                                CheckBoxEntries = null
                            });
                            // An unknown top-level tag advances only one byte, so the bytes after
                            // it are read again as possible headers.
                            StartIndex = StartIndex + 1;
                            break;
                    }
                } while (StartIndex < EndIndex);

                int FieldBend;
                // The end address is normally the last byte consumed, StartIndex - 1. When the raw
                // EDID holds 512 bytes, it is one lower.
                if (ediddataCnt == 512)
                {
                    FieldBend = StartIndex - 2;
                }
                else
                {
                    FieldBend = StartIndex - 1;
                }
                metaDataJson.Address = $"{FieldBstart:X}h:{FieldBend:X}h";
                string jsonString = JsonConvert.SerializeObject(metaDataJson);
                edidFirstBlocks.Add(jsonString);
            }
        }

        /// <summary>
        /// FieldBstart is 0 when the entry has no subfields yet and BCount otherwise, so the B
        /// numbers count from the first data block of the collection. The tag and the length share
        /// the header byte, and the post-increment in the second label moves the count to the next
        /// byte. For a first block, the header is B0 and BCount becomes 1.
        /// </summary>
        private void AudioBlockData(ref int StartIndex)
        {
            int FieldBstart;
            int count = metaDataJson.SubFields.Count;
            if (count == 0) FieldBstart = 0;
            else FieldBstart = BCount;

            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Tag Audio Block",
                ByteDescription = $"B{FieldBstart}-b7:5",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Length of Audio Block",
                ByteDescription = $"B{FieldBstart++}-b4:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            BCount = FieldBstart;

            // Saves the running total before this block, then adds the length plus one for the
            // header, so a length of 6 adds 7.
            m_AudioBytePrevFieldLen = TotalLengthofFields;
            m_AudioByteLen = (EdidRawData[StartIndex] & LenMask);
            TotalLengthofFields += (m_AudioByteLen + 1);

            StartIndex = StartIndex + 1;
            // Reads one short audio descriptor for every three length bytes, so a length of 6
            // gives two descriptors. Each call moves StartIndex by 3.
            for (int i = 0; i < m_AudioByteLen; i = i + 3)
            {
                CreateCEAShortAudioBlock(ref StartIndex);
            }
        }
        // CEA-861 Short Audio Descriptor (3 bytes): format code and channels, sample rates, bit depths or format dependent value
        private void CreateCEAShortAudioBlock(ref int StartIndex)
        {
            // Labels continue from BCount, which AudioBlockData set just past the header.
            int FieldBstart = metaDataJson.SubFields.Count == 0 ? 0 : BCount;
            // The format code is bits 6:3 of the first byte. For example, 0x09 gives format 1,
            // Linear PCM, and bits 2:0 hold 1, which means two channels.
            int AudioFormatCode = (EdidRawData[StartIndex] >> 3) & 0xF;
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Audio Code Format", ByteDescription = $"B{FieldBstart}-b6:3", FieldType = DataTypes.ComboBox, DefaultValue = 0, Units = "null", Multipliers = null, CheckBoxEntries = null,
                ComboBoxEntries = new Dictionary<byte, string> { { 1, "Linear PCM" }, { 2, "AC-3" }, { 3, "MPEG-1" }, { 4, "MP3" }, { 5, "MPEG2" }, { 6, "AAC LC" }, { 7, "DTS" }, { 8, "ATRAC" }, { 9, "One Bit Audio" }, { 10, "Enhanced AC-3" }, { 11, "DTS-HD" }, { 12, "MAT" }, { 13, "DST" }, { 14, "WMA Pro" }, { 15, "Extension" } } });
            metaDataJson.SubFields.Add(new SubField { SubFieldName = "Max Number of Channels - 1", ByteDescription = $"B{FieldBstart++}-b2:0", FieldType = DataTypes.TextBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // Bit 6 maps to index 0 ("192") and bit 0 to index 6 ("32") through Frequencies[6 -
            // bit].
            string[] Frequencies = { "192", "176.4", "96", "88.2", "48", "44.1", "32" };
            for (int bit = 6; bit >= 0; bit--)
                metaDataJson.SubFields.Add(new SubField { SubFieldName = $"Audio Frequency {Frequencies[6 - bit]} KHz", ByteDescription = $"B{FieldBstart}-b{bit}:{bit}", FieldType = DataTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            FieldBstart++;
            // For Linear PCM, third-byte bits 2, 1 and 0 become 24, 20 and 16 bit through 16 + 4 *
            // bit. Other formats get one byte-wide value instead.
            if (AudioFormatCode == 0x1) //Linear PCM
                for (int bit = 2; bit >= 0; bit--)
                    metaDataJson.SubFields.Add(new SubField { SubFieldName = $"Bit Rate {16 + 4 * bit} bit", ByteDescription = $"B{FieldBstart}-b{bit}:{bit}", FieldType = DataTypes.CheckBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = new Dictionary<int, bool> { { 0, false }, { 1, true } } });
            else
                metaDataJson.SubFields.Add(new SubField { SubFieldName = "Audio code format dependent value", ByteDescription = $"B{FieldBstart}-b7:0", FieldType = DataTypes.TextBox, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
            // FieldBstart points at the third byte here, so adding 1 makes BCount the first byte
            // of the next descriptor.
            BCount = FieldBstart + 1;
            StartIndex = StartIndex + 3;
        }
        /// <summary>
        /// Each short video descriptor is one byte and one subfield. For a first block of length 4,
        /// the header is B0, the descriptors are B1..B4, BCount ends at 5 and StartIndex moves 5
        /// bytes.
        /// </summary>
        private void VideoBlockData(ref int StartIndex)
        {
            int FieldBstart;
            int count = metaDataJson.SubFields.Count;
            if (count == 0) FieldBstart = 0;
            else FieldBstart = BCount;

            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Tag Video Block",
                ByteDescription = $"B{FieldBstart}-b7:5",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });
            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Length of Video Data Block",
                ByteDescription = $"B{FieldBstart++}-b4:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            m_VideoBytePrevFieldLen = TotalLengthofFields;
            // The post-increment steps past the header in the same read that takes the length.
            m_VideoByteLen = (EdidRawData[StartIndex++] & LenMask);
            // Adds the payload length plus the header byte to the running total, with the previous
            // total saved just above.
            TotalLengthofFields += (m_VideoByteLen + 1);

            for (int i = 0; i < m_VideoByteLen; i++)
            {
                metaDataJson.SubFields.Add(new SubField
                {
                    SubFieldName = $"Short Video Descriptor {i + 1}",
                    ByteDescription = $"B{FieldBstart++}-b7:0",
                    FieldType = 1,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });
                StartIndex = StartIndex + 1;
            }
            BCount = FieldBstart;

        }

        /// <summary>
        /// VendorBlockEndIndex is the block's last byte, the header offset plus the length.
        /// </summary>
        private void VendorSpecficData(ref int StartIndex)
        {
            int FieldBstart;
            int count = metaDataJson.SubFields.Count;
            if (count == 0) FieldBstart = 0;
            else FieldBstart = BCount;
            int VendorBlockEndIndex = 0;

            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Tag Vendor Specification Block",
                ByteDescription = $"B{FieldBstart}-b7:5",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });
            metaDataJson.SubFields.Add(new SubField
            {
                SubFieldName = "Length of Vendor Specification Byte",
                ByteDescription = $"B{FieldBstart++}-b4:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            m_VendorSpecificBytePrevFieldLen = TotalLengthofFields;
            m_VendorSpecificByteLen = (EdidRawData[StartIndex] & LenMask);
            VendorBlockEndIndex = StartIndex + m_VendorSpecificByteLen;
            TotalLengthofFields += (m_VendorSpecificByteLen + 1);

            StartIndex = StartIndex + 1;
            // The three registration bytes are only read when the length is at least 5. They are
            // stored least significant byte first.
            if (m_VendorSpecificByteLen >= 5)
            {
                byte RegByte1 = 0;
                byte RegByte2 = 0;
                byte RegByte3 = 0;
                RegByte1 = EdidRawData[StartIndex++];
                RegByte2 = EdidRawData[StartIndex++];
                RegByte3 = EdidRawData[StartIndex++];
                metaDataJson.SubFields.Add(new SubField { SubFieldName = "24 Bit IEEE-Registration Byte1", ByteDescription = $"B{FieldBstart++}-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                metaDataJson.SubFields.Add(new SubField { SubFieldName = "24 Bit IEEE - Registration Byte2", ByteDescription = $"B{FieldBstart++}-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                metaDataJson.SubFields.Add(new SubField { SubFieldName = "24 Bit IEEE - Registration Byte3", ByteDescription = $"B{FieldBstart++}-b7:0", FieldType = 1, DefaultValue = 0, Units = "null", Multipliers = null, ComboBoxEntries = null, CheckBoxEntries = null });
                BCount = FieldBstart;

                // Sub-parsers are chosen by the exact registration bytes, and each receives the
                // block's last offset as its bound.
                if ((RegByte1 == 0x03) && (RegByte2 == 0x0c) && (RegByte3 == 0x00))
                {
                    GenerateHDMI_1_4_VSDB(ref StartIndex, VendorBlockEndIndex);
                }
                else if ((RegByte1 == 0xD8) && (RegByte2 == 0x5D) && (RegByte3 == 0xC4))
                {
                    GenerateHDMI_2_1_VSDB(ref StartIndex, VendorBlockEndIndex);
                }
            }
            // Resets the position to the byte after the block, whatever the sub-parsers consumed.
            // A header at 160 with length 10 continues at 171.
            StartIndex = VendorBlockEndIndex + 1;
        }
    }
}
