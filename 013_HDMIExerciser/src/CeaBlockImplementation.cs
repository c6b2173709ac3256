/*
 * Builds JSON metadata describing the byte sections of a data map for an editor. Each section
 * method fills a shared EdidFirstBlockMetaDataJson with SubField entries that give a byte and bit
 * position, an editor type and a default. It then sets a hex address range, serializes the object
 * with Newtonsoft.Json and appends the string to edidFirstBlocks. DetailedTimingDescriptor,
 * Padding, CheckSum and ReadExtBlockMap each start a fresh metaDataJson.
 * SpeakerAllocationBlockData adds to whichever one is current and reads its length from
 * EdidRawData. Calls therefore follow byte order, and running counters such as TotalLengthofFields
 * and BCount carry positions from one block to the next.
 */
using Brivatra.Core.ConnectionManager;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace HDMIExerciser
{
    public partial class CeaBlockImplementation
    {
        /// <summary>
        /// Holds one serialized JSON string per finished section, in call order. Only the four
        /// methods that build a new metaDataJson append here; SpeakerAllocationBlockData adds no
        /// string of its own.
        /// </summary>
        public List<string> edidFirstBlocks = new List<string>();
        /// <summary>
        /// Section currently being built. The section methods replace it.
        /// SpeakerAllocationBlockData needs it to be non-null because it appends straight to its
        /// SubFields.
        /// </summary>
        EdidFirstBlockMetaDataJson metaDataJson = null;
        public int m_VideoByteLen = 0; // number of data bytes of Video Block 
        public int m_AudioByteLen = 0; // number of data bytes of Audio Block
        public int m_VendorSpecificByteLen = 0;// number of data bytes of vendor specific Block
        public int m_ColorimetryBlockLen = 0;  // number of data bytes of Colorimetry Block
        public int m_VideoCapabilityDataBlockLen = 0; // number of data bytes of video capability data Block
        /// <summary>
        /// Set to TotalLengthofFields just before this block's size is added, so it holds the
        /// running total at the block's header byte; for the first block after construction that is
        /// 4.
        /// </summary>
        public int m_SpeakerAllocationBytePrevFieldLen = 0;
        public int m_HDMI_VIC_length = 0;
        public int m_HDMI_3D_length = 0;
        public int m_CEA_3D_MultiPresent = 0;
        /// <summary>
        /// Payload byte count taken from the low five bits of the block's header byte, not counting
        /// the header itself.
        /// </summary>
        public int m_SpeakerAllocationByteLen = 0;
        public int m_AudioBytePrevFieldLen = 0;
        public int m_VideoBytePrevFieldLen = 0;
        public int m_VendorSpecificBytePrevFieldLen = 0;
        public int m_ColorimetryBlockPrevFieldLen = 0;
        public int m_VideoCapabilityDataBlockPrevFieldLen = 0;
        public int m_HDMI_VIC_PrevFieldLen = 0;
        public int m_HDMI_3D_PrevFieldLen = 0;
        public bool m_HDMI_Video_Present = false;
        public bool m_LatencyPresent = false;
        public bool m_ILatencyPresent = false;

        private int EndIndex = 0;
        /// <summary>
        /// Selects the top three bits of a header byte (bits 7:5), the position the Tag subfield
        /// describes.
        /// </summary>
        private byte TagMask = 0xE0;
        /// <summary>
        /// Selects the low five bits (4:0) that hold the payload length; e.g. header 0x83 &amp;
        /// 0x1F = 3.
        /// </summary>
        private byte LenMask = 0x1F;
       

        /// <summary>
        /// Running sum of described bytes, starting at 4. Each block adds its payload length plus
        /// one for its header byte.
        /// </summary>
        private int TotalLengthofFields = 4;
        /// <summary>
        /// Next free byte number for ByteDescription labels, carried across blocks that share one
        /// metaDataJson.
        /// </summary>
        private int BCount = 0;
        private int ediddataCnt = 0;

        /// <summary>
        /// Appends the Speaker Allocation subfields to the current metaDataJson and moves the
        /// caller's StartIndex past the block. StartIndex must point at the header byte, whose low
        /// five bits give the payload length. Each loop pass describes three bytes: eight flag
        /// bits, three flag bits and one reserved byte, moving StartIndex by three. Example: header
        /// 0x83 gives length 3, so there is one pass; StartIndex ends 4 further on and
        /// TotalLengthofFields grows by 4.
        /// </summary>
        public void SpeakerAllocationBlockData(ref int StartIndex)
        {
            int b_counter;
            var bcount = metaDataJson.SubFields.Count;
            
            // Numbering restarts at B0 when the section has no subfields yet; otherwise it
            // continues from the BCount left by the previous block.
            if (bcount == 0)
                b_counter = 0;
            else
                b_counter = BCount;

            // Tag and length share one header byte, so both use the same b_counter value; only the
            // length entry post-increments it.
            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Tag (Speaker Allocation Block)",
                ByteDescription = "B"+ b_counter+"-b7:5",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            m_SpeakerAllocationBytePrevFieldLen = TotalLengthofFields;
            // Only the header byte is read from EdidRawData. The payload entries below are fixed
            // descriptions with DefaultValue 0, not the data's bits.
            m_SpeakerAllocationByteLen = (EdidRawData[StartIndex] & LenMask);
            // Adds one for the header; e.g. a total of 4 and a length of 3 give 8, which becomes
            // the next block's prev-field length.
            TotalLengthofFields += (m_SpeakerAllocationByteLen + 1);
            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Length of Speaker Allocation Block",
                ByteDescription = "B" + b_counter++ + "-b4:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            // Moves off the header byte onto the first payload byte.
            StartIndex++;
            // Steps by three because each pass describes three bytes. A length of 0 emits no
            // payload entries. A length not divisible by 3 still runs a full final pass; e.g. 4
            // gives two passes covering six bytes.
            for (int i = 0; i < m_SpeakerAllocationByteLen; i += 3)
            {
                // First payload byte: eight single-bit checkbox flags from b7 down to b0, all
                // labelled with the same b_counter. The last one (FL/FR) post-increments it.
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FLW / FRW",
                    ByteDescription = "B" + b_counter+ "-b7:7",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
               
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_RLC/RRC",
                    ByteDescription = "B" + b_counter+ "-b6:6",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
              
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FLC/FRC",
                    ByteDescription = "B" + b_counter + "-b5:5",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
              
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_RC",
                    ByteDescription = "B" + b_counter + "-b4:4",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
             

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_RL/RR",
                    ByteDescription = "B" + b_counter + "-b3:3",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
             

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FC",
                    ByteDescription = "B" + b_counter + "-b2:2",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
             

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_LFE",
                    ByteDescription = "B" + b_counter + "-b1:1",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
             

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FL/FR",
                    ByteDescription = "B" + b_counter++ + "-b0:0",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
                // Each StartIndex++ matches one described byte, keeping the caller's index in step
                // with the B-numbering.
                StartIndex++;

                // Second payload byte: only bits 2:0 get flags, and bits 7:3 have no entry.
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FCH",
                    ByteDescription = "B" + b_counter + "-b2:2",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
              

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_TC",
                    ByteDescription = "B" + b_counter + "-b1:1",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
              

                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Speaker designations_FLH/FRH",
                    ByteDescription = "B" + b_counter++ + "-b0:0",
                    FieldType = 3,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    CheckBoxEntries = new Dictionary<int, bool>
                    {
                        {0,false},
                        {1,true}
                    }
                });
                StartIndex++;

                // Third payload byte is described as one reserved 8-bit field.
                metaDataJson.SubFields.Add(new SubField()
                {
                    SubFieldName = "Reserved",
                    ByteDescription = "B" + b_counter++ + "-b7:0",
                    FieldType = 1,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers = null,
                    ComboBoxEntries = null,
                    CheckBoxEntries = null
                });
                StartIndex++;


            }
            // Saves the next free byte number so a following block in the same section continues
            // the numbering; e.g. starting at 0 with one pass leaves 4.
            BCount = b_counter;
        }

        /// <summary>
        /// Starts a new section for an 18-byte block at StartIndex and emits 18 whole-byte text
        /// fields, B0 through B17. Nothing is read from raw data. StartIndex is passed by value, so
        /// the caller advances its own index by 18. DTDNum only prefixes the name; e.g. 2 gives "2
        /// Detailed Timing Descriptor".
        /// </summary>
        public void DetailedTimingDescriptor(int StartIndex = 0, int DTDNum = 0)
        {
            metaDataJson = new EdidFirstBlockMetaDataJson();
            metaDataJson.FieldName = $"{DTDNum} Detailed Timing Descriptor";
            metaDataJson.Description = "";
            metaDataJson.SubFields = new List<SubField>();
            int startAddress = StartIndex;


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Pixel Clock",
                ByteDescription = "B0-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Pixel Clock",
                ByteDescription = "B1-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Active",
                ByteDescription = "B2-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Blanking",
                ByteDescription = "B3-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Active : H Blanking",
                ByteDescription = "B4-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "V Active",
                ByteDescription = "B5-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "V Blanking",
                ByteDescription = "B6-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "V Active : V Blanking",
                ByteDescription = "B7-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Sync Offset",
                ByteDescription = "B8-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Sync Pulse Width",
                ByteDescription = "B9-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "VS Offset: VS Pulse Width",
                ByteDescription = "B10-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "HS Offset: HS Pulse Width: VS Offset: VS Pulse Width",
                ByteDescription = "B11-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Image Size",
                ByteDescription = "B12-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "V Image Size",
                ByteDescription = "B13-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H&V Image Size",
                ByteDescription = "B14-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "H Border",
                ByteDescription = "B15-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "V Border",
                ByteDescription = "B16-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });


            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Flags",
                ByteDescription = "B17-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });

            // Inclusive end: start 0x36 (54) gives 54 + 17 = 71 = 0x47, so Address reads
            // "36h:47h". The X format writes uppercase hex without padding.
            var endAddress = startAddress + 18 - 1;
            metaDataJson.Address = $"{startAddress:X}h:{endAddress:X}h";
         
            // Serialized at once, so later changes to metaDataJson do not alter this string.
            var result = JsonConvert.SerializeObject(metaDataJson);

            edidFirstBlocks.Add(result);

        }
       
        /// <summary>
        /// Starts a Padding section spanning PaddingLen bytes from Startindex. It lists a single
        /// subfield labelled B0 however long the run is.
        /// </summary>
        public void Padding(int Startindex=0,int PaddingLen=0)
        {


            metaDataJson = new EdidFirstBlockMetaDataJson();
            metaDataJson.FieldName = "Padding";
            metaDataJson.Description = "";
            metaDataJson.SubFields = new List<SubField>();
            var startAddress = Startindex;
            metaDataJson.SubFields.Add(new SubField()
            {
                SubFieldName = "Padding",
                ByteDescription = "B0-b7:0",
                FieldType = 1,
                DefaultValue = 0,
                Units = "null",
                Multipliers = null,
                ComboBoxEntries = null,
                CheckBoxEntries = null
            });
            // Only the local copy moves, and the caller's index is unchanged. E.g. start 0x70 and
            // length 15 give end 0x7E, "70h:7Eh"; a length of 0 gives an end one below the start.
            Startindex += PaddingLen;
            var endAddress = Startindex - 1;
            metaDataJson.Address = $"{startAddress:X}h:{endAddress:X}h";
            

           var result = JsonConvert.SerializeObject(metaDataJson);

            edidFirstBlocks.Add(result);
          
          
        }
       
        /// <summary>
        /// Adds a one-byte Checksum section whose start and end are equal, e.g. 127 gives
        /// "7Fh:7Fh". It only labels the byte and computes no sum.
        /// </summary>
        public void CheckSum(int StartIndex)
        {
            var startAddress = StartIndex;
            var endAddress = StartIndex;
            metaDataJson = new EdidFirstBlockMetaDataJson()
            {
                FieldName = "Checksum",
                Description = "",
                SubFields = new List<SubField>()
                {
                    new SubField 
                    {
                        SubFieldName = "Checksum",
                        ByteDescription = "B0-b7:0",
                        FieldType = 1,
                        DefaultValue =0,
                        Units = "null",
                        Multipliers = null,
                        ComboBoxEntries = null,
                        CheckBoxEntries= null
                    }
                },
                Address = $"{startAddress:X}h:{endAddress:X}h"
            };
           

            var result = JsonConvert.SerializeObject(metaDataJson);

            edidFirstBlocks.Add(result);
           

        }
       
        /// <summary>
        /// Adds a Block Map section covering 128 bytes from StartIndex, with one subfield for its
        /// first byte; e.g. 128 gives "80h:FFh".
        /// </summary>
        public void ReadExtBlockMap(int StartIndex)
        {
            metaDataJson = new EdidFirstBlockMetaDataJson();
            metaDataJson.FieldName = "Block Map";
            metaDataJson.Description = "";
            var startAddress = StartIndex;
            metaDataJson.SubFields = new List<SubField>()
            {
                new SubField
                {
                    SubFieldName = "Block Tag",
                    ByteDescription = "B0-b7:0",
                    FieldType = 1,
                    DefaultValue = 0,
                    Units = "null",
                    Multipliers =  null,
                    ComboBoxEntries = null,
                    CheckBoxEntries =  null
                }
            };
            StartIndex += 128;


            var endAddress = StartIndex - 1;
            metaDataJson.Address = $"{startAddress:X}h:{endAddress:X}h";
           
            // The caller's StartIndex is not moved, but the shared LastBlockEndIndex advances by
            // the same 128 bytes.
            LastBlockEndIndex += 128;

            var result = JsonConvert.SerializeObject(metaDataJson);

            edidFirstBlocks.Add(result);

        }
    }

    /// <summary>
    /// Shape of one serialized section: a name, an inclusive hex byte range written "starth:endh",
    /// a description the methods here leave empty, and its subfields in byte order.
    /// </summary>
    public class EdidFirstBlockMetaDataJson
    {
        public string FieldName { get; set; }
        public string Address { get; set; }
        public string Description { get; set; }
        public List<SubField> SubFields { get; set; }
    }
    /// <summary>
    /// One editable part of a section. ByteDescription reads "B&lt;byte&gt;-b&lt;high
    /// bit&gt;:&lt;low bit&gt;" counted from the section start, and FieldType takes a DataTypes
    /// code. CheckBoxEntries maps 0 to false and 1 to true for flag bits, while whole-byte text
    /// fields leave both entry maps null.
    /// </summary>
    public class SubField
    {
        public string SubFieldName { get; set; }
        public string ByteDescription { get; set; }
        public int FieldType { get; set; }
        public int DefaultValue { get; set; }
        /// <summary>
        /// Set here to the text "null", which serializes as a JSON string, unlike Multipliers,
        /// which is a real null.
        /// </summary>
        public string Units { get; set; }
        public object Multipliers { get; set; }
        public Dictionary<byte, string> ComboBoxEntries { get; set; }
        public Dictionary<int,bool> CheckBoxEntries { get; set; }
        /// <summary>
        /// Re-exposes the DataTypes constants under SubField; e.g. SubField.SubFieldTypes.CheckBox
        /// is 3.
        /// </summary>
        public class SubFieldTypes : DataTypes { }
    }
    /// <summary>FieldType codes of the metadata editors: 1 = TextBox (also plain labels), 2 = ComboBox, 3 = CheckBox.</summary>
    public class DataTypes
    {
        public const int Label = 1, TextBox = 1, ComboBox = 2, CheckBox = 3;
    }
}
