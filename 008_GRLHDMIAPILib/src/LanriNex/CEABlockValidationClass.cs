namespace LanriNex
{
    /// <summary>
    /// Checks the first four data blocks of a CEA extension block. Returns 0 when they pass, 1 when
    /// a tag repeats, 2 when the DTD offset disagrees with the block lengths, and 3 when a tag 1 or
    /// tag 4 length is not a multiple of 3. A later error overwrites an earlier one.
    /// </summary>
    public class CEABlockValidationClass
    {
        public static int ValidateCEABlockData(int BlockStartIndex, byte[] MainBlockBytes)
        {
            int NoOfExtensions = 0;
            int ErrorValue = 0;
            int DataBlockTag;
            bool IsVideoBlockPresent = false;
            bool IsAudioBlockPresent = false;
            bool IsVendorBlockPresent = false;
            bool IsVendorBlock2101Present = false;

            byte DtdOffset = 0;
            byte VideoDataBlockLength = 0;
            byte AudioDataBlockLength = 0;
            byte VendorDataBlockLength = 0;
            byte VendorDataBlock2101Length = 0;

            // Byte 2 of the extension block holds the DTD offset, and data blocks start at byte 4.
            BlockStartIndex += 2;
            DtdOffset = MainBlockBytes[BlockStartIndex];

            BlockStartIndex += 2;

            // Only four headers are read. A repeated tag, or a tag outside 1 to 4, does not move
            // the index, so the remaining passes read the same header again.
            for (int j = 0; j < 4; j++)
            {
                // The tag is in bits 7:5 and the payload length is in bits 4:0.
                DataBlockTag = (MainBlockBytes[BlockStartIndex] & 0xE0) >> 5;
                switch (DataBlockTag)
                {
                    case 1:  //Check Audio
                        AudioDataBlockLength = (byte)(MainBlockBytes[BlockStartIndex] & 0x1F);
                        if ((AudioDataBlockLength % 3) != 0)
                        {
                            ErrorValue = 3; //Audio Data Block Error in which size is not perfectly even integers of (n*3)
                        }
                        if (IsAudioBlockPresent)
                        {
                            ErrorValue = 1;   //Multiple Occurance Of Same Data Block
                        }
                        else
                        {
                            NoOfExtensions++;
                            BlockStartIndex += (AudioDataBlockLength + 1);
                            IsAudioBlockPresent = true;
                        }
                        break;

                    case 2:  //Check Video
                        VideoDataBlockLength = (byte)(MainBlockBytes[BlockStartIndex] & 0x1F);
                        if (IsVideoBlockPresent)
                        {
                            ErrorValue = 1;  //Multiple Occurance Of Same Data Block
                        }
                        else
                        {
                            NoOfExtensions++;
                            // video data block content is determined by analyzing the block header (the first byte)       
                            BlockStartIndex += (VideoDataBlockLength + 1);
                            IsVideoBlockPresent = true;
                        }
                        break;

                    case 3: //Check Vendor
                        VendorDataBlockLength = (byte)(MainBlockBytes[BlockStartIndex] & 0x1F);
                        if (IsVendorBlockPresent)
                        {
                            ErrorValue = 1;      //Multiple Occurance Of Same Data Block
                        }
                        else
                        {
                            NoOfExtensions++;
                            BlockStartIndex += (VendorDataBlockLength + 1);
                            IsVendorBlockPresent = true;
                        }
                        break;
                    case 4: // Check Vendor2101
                        VendorDataBlock2101Length = (byte)(MainBlockBytes[BlockStartIndex] & 0x1F);
                        if ((VendorDataBlock2101Length % 3) != 0)
                        {
                            ErrorValue = 3; //Video Data Block2101 Error in which size is not perfectly even integers of (n*3)
                        }
                        if (IsVendorBlock2101Present)
                        {
                            ErrorValue = 1;  //Multiple Occurance Of Same Data Block
                        }
                        else
                        {
                            NoOfExtensions++;
                            BlockStartIndex += (VendorDataBlock2101Length + 1);
                            IsVendorBlock2101Present = true;
                        }
                        break;
                }
            }

            if (ErrorValue == 0)
            {
                // The expected offset is the 4-byte block header, plus one header byte and the
                // payload for each block counted. Example: lengths 5, 3, 7 and 3 give 5+3+7+3+4+4
                // = 26. This is only checked when nothing else failed.
                if (DtdOffset != (VideoDataBlockLength + AudioDataBlockLength + VendorDataBlockLength + VendorDataBlock2101Length + 4 + NoOfExtensions))
                {
                    ErrorValue = 2;     // D offset Error If All datablocks (4 bytes) are not taken Then It is Considered As Error and in that Case dtd offset value is Wrong
                }
            }
            return ErrorValue;
        }
    }
}
