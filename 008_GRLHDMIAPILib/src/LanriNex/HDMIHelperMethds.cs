/*
 * Keeps EDID and SCDC register contents as address-to-byte dictionaries and edits the EDID image
 * in place. It walks CEA-861 extension blocks to patch a maximum TMDS value inside vendor-specific
 * data blocks, replaces the VIC list of the video data block, builds an 18-byte detailed timing
 * descriptor from a video format table, and recomputes 128-byte block checksums. Two byte stores
 * are involved: the static 256-byte MainBlockBytes array, used by the TMDS setters and the
 * instance checksum, and the RawDataEDID dictionary, used by the VIC and DTD writers. Both paths
 * finish by copying their whole byte image back into RawDataEDID from address 0 through
 * AddDataTOEDIDRegister. Several editing methods catch exceptions and write them to the host debug
 * logger instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppFrameWork;
using EthernetRead;
using LanriNex;
using Brivatra.AppController;

namespace LanriNex
{
    /// <summary>
    /// Each instance owns its own register dictionaries, but MainBlockBytes, mSCDCSDataBuffer and
    /// HPDCtrlCheck are static, so every instance shares one EDID working array.
    /// </summary>
    public class HDMIHelperMethds
    {
        public enum ConfigureModes
        {
            Sink, Source, Cable
        }
        public enum CableConfigureModes
        {
            Sink, Source
        }
        public enum HPDCtrl
        {
            On, Off
        }
        /// <summary>
        /// NONE is -1, so the remaining members count up from 0: Ch0_Ln0 is 0 and RS_C_Valid is 4.
        /// </summary>
        public enum EDC_Channel
        {
            NONE = -1,
            Ch0_Ln0,
            Ch1_Ln1,
            Ch2_Ln2,
            Ln3_Valid,
            RS_C_Valid
        }
        /// <summary>
        /// Each member's value equals its lane count, so casting to int gives the number of lanes;
        /// NONE is 0.
        /// </summary>
        public enum FRL_Lane
        {
            NONE = 0,
            Lane3 = 3,
            Lane4 = 4
        }

        public enum VIDEO_FORMAT_STRUCTURE
        {
            DEFAULT = 0,
            FRAME_PACKING = 1,
            SIDE_BY_SIDE_HALF = 2,
            TOP_AND_BOTTOM = 3,
            TYPE_4K_2K = 4,
            UNKNOWN
        }

        /// <summary>
        /// Members 0 to 6 take implicit values in declaration order, no member has the value 7, and
        /// the reserved run starts again at 8.
        /// </summary>
        public enum FRL_Rate
        {
            /*0x0: Disable_FRL - The STA will stop all FRL related operations and output video clock only TMDS mode*/
            Disable_FRL = 0,
            /*0x1: 3Gbps per lane on 3 Lanes - FRL(3 lanes x 3Gbps per lane) = 9 Gbps total*/
            FRL_3Gbps_per_Lane_on_3_Lanes,
            /*0x2: 6Gbps per lane on 3 Lanes - FRL(3 lanes x 6 Gbps per lane)  = 18 Gbps total*/
            FRL_6Gbps_per_Lane_on_3_Lanes,
            /*0x3: 6Gbps per lane on 4 Lanes - FRL(4 lanes x 6Gbps per lane) = 24 Gbps total*/
            FRL_6Gbps_per_Lane_on_4_Lanes,
            /*0x4: 8Gbps per lane on 4 Lanes - FRL(4 lanes x 8Gbps per lane) = 32 Gbps total*/
            FRL_8Gbps_per_Lane_on_4_Lanes,
            /*0x5:10 Gbps per lane on 4 Lanes - FRL(4 lanes x 10Gbps per lane) = 40 Gbps total*/
            FRL_10_Gbps_per_Lane_on_4_Lanes,
            /*0x6:12 Gbps per lane on 4 Lanes - FRL(4 lanes x 12Gbps per lane) = 48 Gbps total*/
            FRL_12_Gbps_per_Lane_on_4_Lanes,
            /// <summary>
            /// The explicit 8 makes REVERVED9 to REVERVED15 take the values 9 to 15, so a four-bit
            /// field maps to a named member for every value except 7.
            /// </summary>
            REVERVED8 = 8,
            REVERVED9,
            REVERVED10,
            REVERVED11,
            REVERVED12,
            REVERVED13,
            REVERVED14,
            REVERVED15
        }

        /// <summary>
        /// Disabled is 0, so DC_24Bits to DC_48Bits take the values 1 to 4.
        /// </summary>
        public enum DeepColor
        {
            Disabled,
            /*8 bits per component*/
            DC_24Bits,
            /*10 bits per component*/
            DC_30Bits,
            /*12 bits per component*/
            DC_36Bits,
            /*16 bits per component*/
            DC_48Bits,
        }

        /// <summary>
        /// SKIPPED is the first member, so it is the default value of an uninitialised TestResult.
        /// </summary>
        public enum TestResult
        {
            /// <summary>
            /// When Test is Skipped
            /// </summary>
            SKIPPED,
            PASS,
            FAIL
        }

        /// <summary>
        /// The sixteen members cover the values 0 to 0xF in order, so any four-bit pattern value
        /// casts to a named member: NoLTP is 0, LTP1 to LTP8 are 1 to 8, and SPECIAL_E and
        /// SPECIAL_F are 14 and 15.
        /// </summary>
        public enum LinkTrainingPattern
        {
            NoLTP,
            LTP1,
            LTP2,
            LTP3,
            LTP4,
            LTP5,
            LTP6,
            LTP7,
            LTP8,
            RESERVED_9,
            RESERVED_A,
            RESERVED_B,
            RESERVED_C,
            RESERVED_D,
            SPECIAL_E,
            SPECIAL_F
        }

        private DataHandle _dataHandleObj;

        /// <summary>
        /// 256 bytes hold the base block at offsets 0 to 127 and one extension block at 128 to 255;
        /// the TMDS setters reach offsets up to (count + 1) * 128 - 1, so only an extension count
        /// of 0 or 1 in byte 126 stays inside this array.
        /// </summary>
        public static byte[] MainBlockBytes = new byte[0x100];
        public static byte[] mSCDCSDataBuffer = new byte[0x100];
        /// <summary>
        /// Sparse map from register address to value; only addresses first added by
        /// AddDataTOSCDCSRegister can later be read back or changed by WriteSCDCSByte.
        /// </summary>
        public Dictionary<uint, byte> RawDataSCDCS = null;
        /// <summary>
        /// Sparse map from EDID offset to byte; SetVic1 and SetDetailedTimingDescriptors copy its
        /// values into a list and treat the list index as the EDID offset.
        /// </summary>
        public Dictionary<uint, byte> RawDataEDID = null;
        public ConfigureModes ConfigureMode { get; set; }
        public CableConfigureModes cableConfigureMode { get; set; }

        public static HPDCtrl HPDCtrlCheck { get; set; }
        public bool CheckIfSrc { get; set; }

        /// <summary>
        /// Both dictionaries start empty, so the read methods return 0 or an empty array until data
        /// has been added.
        /// </summary>
        public HDMIHelperMethds()
        {
            RawDataSCDCS = new Dictionary<uint, byte>();
            RawDataEDID = new Dictionary<uint, byte>();
            _dataHandleObj = DataHandle.Instance;
        }

        /// <summary>
        /// For each CEA revision 3 extension, looks for vendor-specific blocks (tag 3) whose three
        /// bytes after the header match the ones tested below, and writes MaxTMDValue into the byte
        /// five past that block's header.
        /// </summary>
        public void SetMaxTMDValueInVSDB20(byte MaxTMDValue)
        {
            try
            {
                // Byte 126 of the base block holds the number of extension blocks; a value of 0
                // skips all work, including the checksum update.
                int NoOfExtensions = MainBlockBytes[126];
                if (NoOfExtensions >= 1)
                {
                    int ExtensionDataStartIndex = 128;
                    for (int i = 0; i < NoOfExtensions; i++)
                    {
                        // Extension i starts at (i + 1) * 128, for example offset 128 for the
                        // first extension.
                        ExtensionDataStartIndex = (i + 1) * 128;
                        int BlockStartIndex = ExtensionDataStartIndex;
                        // Byte 0 of an extension is its tag; only tag 0x02 is parsed, but the
                        // checksum call at the end of the loop runs for every extension.
                        int CEADataStartIndicator = MainBlockBytes[ExtensionDataStartIndex + 0];
                        // Byte 2 is the offset from the block start to the first DTD, so the data
                        // block collection spans offsets 4 to DtdOffset - 1 within the block.
                        int
                        DtdOffset = MainBlockBytes[ExtensionDataStartIndex + 2];
                        if (CEADataStartIndicator == 0x02)
                        {
                            int CEARevisionNumber = MainBlockBytes[ExtensionDataStartIndex + 1];
                            // Only revision 3 blocks are searched; other revisions get only a
                            // checksum update.
                            if (CEARevisionNumber == 3)
                            {
                                // Example: a block at 128 with DtdOffset 0x20 has data blocks at
                                // 132 to 159, and the scan stops when the index reaches 160.
                                int CeaExtBlockIndex = ExtensionDataStartIndex + DtdOffset; // DataBlockCollection +DTD starting index
                                ExtensionDataStartIndex += 4; //From here DataBlockCollection tags start ...
                                while (ExtensionDataStartIndex < CeaExtBlockIndex)
                                {
                                    // The top three bits of a header byte give the tag and the low
                                    // five bits give the payload length without the header; for
                                    // example 0x67 is tag 3 with a length of 7.
                                    int DataBlockTag = MainBlockBytes[ExtensionDataStartIndex] >> 5; // Divide by 32 ...
                                    if (DataBlockTag == 3) // Vendor specific data block
                                    {
                                        // The added 1 counts the header byte, so this is the
                                        // distance to the next header.
                                        int VendorDataBlockLength = (MainBlockBytes[ExtensionDataStartIndex] & 0x1F) + 1;
                                        if (
                                            MainBlockBytes[ExtensionDataStartIndex + 1] == 0xD8 &&
                                            MainBlockBytes[ExtensionDataStartIndex + 2] == 0x5D &&
                                            MainBlockBytes[ExtensionDataStartIndex + 3] == 0xC4
                                        )
                                        {
                                            // The target byte sits five bytes past the header; the
                                            // index is moved there before the write.
                                            ExtensionDataStartIndex += 5;
                                            MainBlockBytes[ExtensionDataStartIndex] = MaxTMDValue;

                                        }
                                        ExtensionDataStartIndex += VendorDataBlockLength;
                                    }
                                    else
                                    {
                                        int NoOfBytesToSkip = (MainBlockBytes[ExtensionDataStartIndex] & 0x1F) + 1;
                                        ExtensionDataStartIndex += NoOfBytesToSkip;
                                    }
                                }

                            }
                        }
                        // This overload also runs the CEA validation and then copies the whole
                        // MainBlockBytes array into RawDataEDID.
                        CalculateCheckSum(BlockStartIndex);
                    }
                }
            }
            catch (Exception e)
            {
                // The method name is prefixed to the exception text so the log entry shows where
                // it failed.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ClassMessage, MethodBase.GetCurrentMethod().Name + e.ToString(), DebLogIdentifierHost.MacroPage);
            }
        }

        /// <summary>
        /// Same walk as SetMaxTMDValueInVSDB20, but it matches a different three-byte identifier
        /// and writes MaxTMDValue seven bytes past the block header.
        /// </summary>
        public void SetMaxTMDValueInVSDB14(byte MaxTMDValue)
        {
            try
            {
                int NoOfExtensions = MainBlockBytes[126];
                if (NoOfExtensions >= 1)
                {
                    int ExtensionDataStartIndex = 128;
                    for (int i = 0; i < NoOfExtensions; i++)
                    {
                        ExtensionDataStartIndex = (i + 1) * 128;
                        int BlockStartIndex = ExtensionDataStartIndex;
                        int CEADataStartIndicator = MainBlockBytes[ExtensionDataStartIndex + 0];
                        int
                        DtdOffset = MainBlockBytes[ExtensionDataStartIndex + 2];
                        if (CEADataStartIndicator == 0x02)
                        {
                            int CEARevisionNumber = MainBlockBytes[ExtensionDataStartIndex + 1];
                            if (CEARevisionNumber == 3)
                            {
                                int CeaExtBlockIndex = ExtensionDataStartIndex + DtdOffset; // DataBlockCollection +DTD starting index
                                ExtensionDataStartIndex += 4; //From here DataBlockCollection tags start ...
                                while (ExtensionDataStartIndex < CeaExtBlockIndex)
                                {
                                    int DataBlockTag = MainBlockBytes[ExtensionDataStartIndex] >> 5; // Divide by 32 ...
                                    if (DataBlockTag == 3) // Vendor specific data block
                                    {
                                        int VendorDataBlockLength = (MainBlockBytes[ExtensionDataStartIndex] & 0x1F) + 1;
                                        // These three bytes follow the header byte of the vendor
                                        // block being tested.
                                        if (
                                            MainBlockBytes[ExtensionDataStartIndex + 1] == (0x03) &&
                                            MainBlockBytes[ExtensionDataStartIndex + 2] == (0x0C) &&
                                            MainBlockBytes[ExtensionDataStartIndex + 3] == (0x00)
                                        )
                                        {
                                            // The target byte is seven bytes past the header; the
                                            // index is moved there before the write.
                                            ExtensionDataStartIndex += 7;
                                            MainBlockBytes[ExtensionDataStartIndex] = MaxTMDValue;

                                        }
                                        ExtensionDataStartIndex += VendorDataBlockLength;
                                    }
                                    else
                                    {
                                        int NoOfBytesToSkip = (MainBlockBytes[ExtensionDataStartIndex] & 0x1F) + 1;
                                        ExtensionDataStartIndex += NoOfBytesToSkip;
                                    }
                                }

                            }
                        }
                        CalculateCheckSum(BlockStartIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ClassMessage, MethodBase.GetCurrentMethod().Name + e.ToString(), DebLogIdentifierHost.MacroPage);
            }
        }

        #region EDID


        /// <summary>
        /// Returns the largest pixel clock among the given VICs, after dividing PIXEL_CLOCK by
        /// 1,000,000; an empty list returns 0.0, and if a lookup throws, the largest value found so
        /// far is returned after logging.
        /// </summary>
        public double GetMaxPixelClockValue(byte[] vicList)
        {
            double maxPixelclk = 0.0;
            try
            {
                VIDEO_FORMAT_STRUCTURE vidType = VIDEO_FORMAT_STRUCTURE.DEFAULT;
                VideoFormatEngine videoFormatEngine = new VideoFormatEngine();
                videoFormatEngine.SetVideoFormatLists();
                foreach (byte vicNumber in vicList)
                {
                    int videoFormatIndex = 0;
                    // VICs below 64 map to table index VIC - 1 and higher ones to VIC - 29; for
                    // example VIC 16 gives index 15 and VIC 96 gives index 67.
                    if (vicNumber < 64)
                        videoFormatIndex = vicNumber - 1;
                    else
                        videoFormatIndex = vicNumber - 29;
                    VideoFormatDetails videoFormat = videoFormatEngine.GetVideoFormatDetails(videoFormatIndex, (LanriNex.VIDEO_FORMAT_STRUCTURE)vidType);
                    if (maxPixelclk < (videoFormat.PIXEL_CLOCK / 1000000.0))
                        maxPixelclk = (videoFormat.PIXEL_CLOCK / 1000000.0);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ClassMessage, MethodBase.GetCurrentMethod().Name + e.ToString(), DebLogIdentifierHost.MacroPage);
            }
            return maxPixelclk;
        }

        #endregion

        #region SCDCRawData

        /// <summary>
        /// Writes Length bytes from data to consecutive addresses starting at stAddress,
        /// overwriting keys that exist and adding ones that don't; data must hold at least Length
        /// items or the list indexer throws, and nothing here catches it.
        /// </summary>
        public void AddDataTOSCDCSRegister(uint stAddress, uint Length, List<byte> data)
        {
            Dictionary<uint, byte> SCDCData = RawDataSCDCS;
            for (int i = 0; i < Length; i++)
            {
                if (SCDCData.ContainsKey(stAddress))
                {
                    SCDCData[stAddress] = data[i];
                }
                else
                {
                    SCDCData.Add(stAddress, data[i]);
                }
                stAddress++;
            }
        }

        #endregion

        #region EDIDRawData

        /// <summary>
        /// Same write pattern as the SCDC version; the checksum and VIC/DTD writers call it with
        /// address 0 to push an entire EDID image.
        /// </summary>
        public void AddDataTOEDIDRegister(uint stAddress, uint Length, List<byte> data)
        {
            Dictionary<uint, byte> EDIDData = RawDataEDID;
            for (int i = 0; i < Length; i++)
            {
                if (EDIDData.ContainsKey(stAddress))
                {
                    EDIDData[stAddress] = data[i];
                }
                else
                {
                    EDIDData.Add(stAddress, data[i]);
                }
                stAddress++;
            }
        }

        /// <summary>
        /// Only changes an address that is already in the map and returns false otherwise, so this
        /// method never adds new addresses.
        /// </summary>
        public bool WriteEDIDByte(int address, byte value)
        {
            if (RawDataEDID.ContainsKey((uint)address))
            {
                RawDataEDID[(uint)address] = value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Like WriteEDIDByte: returns false for an address that was never added.
        /// </summary>
        public bool WriteSCDCSByte(int address, byte value)
        {
            if (RawDataSCDCS.ContainsKey((uint)address))
            {
                RawDataSCDCS[(uint)address] = value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns numberOfBytes bytes from consecutive addresses, or an empty array as soon as any
        /// address in the range is missing, so callers never get partial data; for example, with
        /// addresses 0 to 255 stored, a request for 10 bytes at 250 returns an empty array.
        /// </summary>
        public byte[] GetEdidData(int startAddress, int numberOfBytes)
        {
            byte[] byteArray = new byte[numberOfBytes];
            Dictionary<uint, byte> EDIDData = RawDataEDID;
            int endAddress = startAddress + numberOfBytes;
            int count = 0;
            for (uint address = (uint)startAddress; address < endAddress; address++)
            {
                if (EDIDData.ContainsKey(address))
                {
                    byteArray[count] = EDIDData[address];
                    count++;
                }
                else
                {
                    return new byte[0];
                }
            }
            return byteArray;
        }

        /// <summary>
        /// Same all-or-nothing range read as GetEdidData, over the SCDC map.
        /// </summary>
        public byte[] GetSCDCSData(int startAddress, int numberOfBytes)
        {
            byte[] byteArray = new byte[numberOfBytes];
            Dictionary<uint, byte> SCDCSData = RawDataSCDCS;
            int endAddress = startAddress + numberOfBytes;
            int count = 0;
            for (uint address = (uint)startAddress; address < endAddress; address++)
            {
                if (SCDCSData.ContainsKey(address))
                {
                    byteArray[count] = SCDCSData[address];
                    count++;
                }
                else
                {
                    return new byte[0];
                }
            }
            return byteArray;
        }

        /// <summary>
        /// Reads from the DP AUX sink data held by the DataHandle singleton: its DPCD map when
        /// isDPCD is true, otherwise its EDID map, with the same all-or-nothing rule for missing
        /// addresses.
        /// </summary>
        public static byte[] GetDPRegisterData(bool isDPCD, int startAddress, int numberOfBytes)
        {
            Dictionary<uint, byte> DPAUX_Data = DataHandle.Instance.DPAUXDataSnk.RawDataDPCD;
            if (!isDPCD)
                DPAUX_Data = DataHandle.Instance.DPAUXDataSnk.RawDataEDID;
            byte[] byteArray = new byte[numberOfBytes];
            int endAddress = startAddress + numberOfBytes;
            int count = 0;
            for (uint address = (uint)startAddress; address < endAddress; address++)
            {
                if (DPAUX_Data.ContainsKey((uint)address))
                {
                    byteArray[count] = DPAUX_Data[(uint)address];
                    count++;
                }
                else
                {
                    return new byte[0];
                }
            }
            return byteArray;
        }

        /// <summary>
        /// Returns 0 both for a missing address and for an empty map, so a stored zero cannot be
        /// told apart from an absent byte.
        /// </summary>
        public byte ReadEDIDByte(int address)
        {
            byte returnValue = 0;
            if (RawDataEDID.Count > 0)
            {
                if (RawDataEDID.ContainsKey((uint)address))
                {
                    return RawDataEDID[(uint)address];
                }
                else
                    return returnValue;
            }
            else
              return returnValue;
        }

        /// <summary>
        /// Same rule as ReadEDIDByte: 0 for a missing address or an empty map.
        /// </summary>
        public byte ReadSCDCSByte(int address)
        {
            byte returnValue = 0;
            if (RawDataSCDCS.Count > 0)
            {
                if (RawDataSCDCS.ContainsKey((uint)address))
                {
                    return RawDataSCDCS[(uint)address];
                }
                else
                    return returnValue;
            }
            else
              return returnValue;
        }
        #endregion

        #region VIC Code

        /// <summary>
        /// Replaces the video data block VIC list, then builds a DTD from the first VIC and writes
        /// it at offset 54. The result reflects only the VIC update, so the DTD is written even
        /// when that returns false, and an empty array makes First throw here, uncaught.
        /// </summary>
        public bool SetVIC(byte[] byteArray)
        {
            bool validVic = false;
            validVic = SetVic1(byteArray);

            // Method to update DTD only
            List<byte> dtdByteList = GetDTDInformation(byteArray.First());
            SetDetailedTimingDescriptors(dtdByteList);
            return validVic;

        }

        /// <summary>
        /// Overwrites 18 bytes starting at StartIndex (54 by default) in a list copy of
        /// RawDataEDID, recomputes the checksum of block 0 only, and writes the list back from
        /// address 0.
        /// </summary>
        public void SetDetailedTimingDescriptors(List<byte> DTDByteValues, int StartIndex = 54)
        {
            try
            {
                List<byte> Data = RawDataEDID.Values.ToArray().ToList();
                for (int i = 0; i < 18; i++)
                {
                    // A DTD list with fewer than 18 bytes, such as the empty list
                    // GetDTDInformation returns after a failure, throws here and is logged, and
                    // RawDataEDID stays unchanged because the write-back comes later.
                    Data[StartIndex++] = DTDByteValues[i];
                }
                CalculateCheckSum(Data, 0);
                AddDataTOEDIDRegister(0x00, (uint)Data.Count, Data);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ClassMessage, MethodBase.GetCurrentMethod().Name + e.ToString(), DebLogIdentifierHost.MacroPage);
            }
        }

        /// <summary>
        /// SocDTD_PixelClock
        /// SocDTD_HorizontalActive
        /// SocDTD_HorizontalBlanking
        /// SocDTD_HorLogicActive+HorLogicBlank+VertLogicActive+VertLogicBlank
        /// SocDTD_HSyncOffSet
        /// SocDTD_HSyncPulseLength
        /// SocDTD_VertSyncOffSet+VertSyncPulseWidth
        /// SocDTD_HSyncPulse+HSyncOffset+Vsync-Pusle+VSyncOffset
        /// SocDTD_HlogicActive+Hlogicblank
        /// SocDTD_VlogicActive+VlogicBlank
        /// SocDTD_HlogicSync+SynType
        /// SocDTD_DTDOption+Stereo
        /// </summary>
        /// <param name="VICNumber"></param>
        /// <returns></returns>
        private List<byte> GetDTDInformation(int VICNumber)
        {
            // Filled in the descriptor's byte order below; if the format lookup throws, whatever
            // was added so far is returned, possibly an empty list.
            List<byte> dtdBytes = new List<byte>();
            try
            {
                VIDEO_FORMAT_STRUCTURE vidType = VIDEO_FORMAT_STRUCTURE.DEFAULT;
                VideoFormatEngine videoFormatEngine = new VideoFormatEngine();
                videoFormatEngine.SetVideoFormatLists();
                // Same VIC-to-table-index mapping as GetMaxPixelClockValue.
                int videoFormatIndex = 0;
                if (VICNumber < 64)
                    videoFormatIndex = VICNumber - 1;
                else
                    videoFormatIndex = VICNumber - 29;
                VideoFormatDetails videoFormat = videoFormatEngine.GetVideoFormatDetails(videoFormatIndex, (LanriNex.VIDEO_FORMAT_STRUCTURE)vidType);
                // The descriptor stores the clock in units of 10 kHz; for example a PIXEL_CLOCK of
                // 148500000 gives 14850 (0x3A02), written low byte first.
                int pixelClock = (int)(videoFormat.PIXEL_CLOCK / 10000.0d);

                int hAddrPixels = videoFormat.H_ACTIVE_PIXELS;
                // Blanking is total minus active; for example 2200 - 1920 gives 280.
                int hBlanking = videoFormat.H_TOTAL_PIXELS - videoFormat.H_ACTIVE_PIXELS;
                int vAddrPixels = (int)videoFormat.V_ACTIVE.LowLimit;
                int vBlanking = (int)(videoFormat.V_TOTAL.LowLimit - videoFormat.V_ACTIVE.LowLimit);
                int hSyncOffset = videoFormat.VID_TO_HS_CLOCKS;
                int hSyncPulseWidth = videoFormat.HS_LEN_CLOCKS;
                // The vertical sync offset is the blanking left after VS_TO_VID; for example
                // blanking 45 with VS_TO_VID 41 gives 4.
                int vSyncOffset = vBlanking - videoFormat.VS_TO_VID;
                int vSyncPulseWidth = videoFormat.VS_LEN;

                int imageSizeWidthInMM = 0;
                int imageSizeHeightInMM = 0;

                // The image size in millimetres depends only on the aspect ratio; unlisted ratios
                // fall back to 600 by 450.
                switch (videoFormat.CEA_Code.AspectRatio)
                {
                    case ASPECTRATIO.AR16_9:
                        imageSizeWidthInMM = 800;
                        imageSizeHeightInMM = 450;
                        break;
                    case ASPECTRATIO.AR256_135:
                        imageSizeWidthInMM = 800;
                        imageSizeHeightInMM = 422;
                        break;
                    case ASPECTRATIO.AR4_3:
                        imageSizeWidthInMM = 600;
                        imageSizeHeightInMM = 450;
                        break;
                    case ASPECTRATIO.AR64_27:
                        imageSizeWidthInMM = 800;
                        imageSizeHeightInMM = 337;
                        break;
                    default:
                        imageSizeWidthInMM = 600;
                        imageSizeHeightInMM = 450;
                        break;
                }

                // Sync
                byte hSyncPolarity = 0x0c;
                byte rgbSignalMode = 0x00;

                if (videoFormat.Format.Contains('i'))
                {
                    rgbSignalMode = 0x01;
                }

                if (videoFormat.VS_POLARITY == POLARITY.POSITIVE)
                {
                    hSyncPolarity |= 0x02;
                }
                if (videoFormat.HS_POLARITY == POLARITY.POSITIVE)
                {
                    hSyncPolarity |= 0x01;
                }

                // Example: progressive with both polarities positive gives 0x0F << 1 = 0x1E; the
                // same timing interlaced gives 0x9E.
                byte vSyncPolarity = 0x00;
                vSyncPolarity = (byte)(vSyncPolarity | (rgbSignalMode << 7));
                vSyncPolarity = (byte)(vSyncPolarity | (hSyncPolarity << 1));

                // bits 3-0 
                // Horizontal Addressable Video (in pixels) 
                byte hAddrPixelMsn = (byte)(hAddrPixels >> 8);

                // Upper bits of blanking, combined with the upper bits of the active width into
                // one byte.
                byte hBlankMsn = (byte)(hBlanking >> 8);

                // The active width goes in the upper nibble and the blanking in the lower one; for
                // example 1920 (0x780) and 280 (0x118) give 0x71.
                byte hMsnByte = (byte)((hAddrPixelMsn << 4) | hBlankMsn);

                // Vertical Active Video (in pixels) 
                byte vAddrPixelMsn = (byte)(vAddrPixels >> 8);

                byte vBlankMsn = (byte)(vBlanking >> 8);

                // Same nibble packing for the vertical values; for example 1080 (0x438) and 45
                // give 0x40.
                byte vMsnByte = (byte)((vAddrPixelMsn << 4) | vBlankMsn);

                // Packs bits 9 and 8 of the four sync values into one byte: horizontal offset in
                // bits 7-6, horizontal width in 5-4, vertical offset in 3-2 and vertical width in
                // 1-0.
                byte hSyncOffsetMsn = 0x00;
                hSyncOffsetMsn = (byte)(hSyncOffsetMsn | (((hSyncOffset >> 8) & 0x03) << 6));
                hSyncOffsetMsn = (byte)(hSyncOffsetMsn | (((hSyncPulseWidth >> 8) & 0x03) << 4));
                hSyncOffsetMsn = (byte)(hSyncOffsetMsn | (((vSyncOffset >> 8) & 0x03) << 2));
                hSyncOffsetMsn = (byte)(hSyncOffsetMsn | (((vSyncPulseWidth >> 8) & 0x03)));

                dtdBytes.Add((byte)(pixelClock & 0xFF));
                dtdBytes.Add((byte)((pixelClock >> 8) & 0xFF));
                dtdBytes.Add((byte)(hAddrPixels & 0xFF));
                dtdBytes.Add((byte)(hBlanking & 0xFF));
                dtdBytes.Add(hMsnByte);
                dtdBytes.Add((byte)(vAddrPixels & 0xFF));
                dtdBytes.Add((byte)(vBlanking & 0xFF));
                dtdBytes.Add(vMsnByte);
                dtdBytes.Add((byte)(hSyncOffset & 0xFF));
                dtdBytes.Add((byte)(hSyncPulseWidth & 0xFF));
                // The vertical offset goes in the upper nibble and the pulse width in the lower
                // one; for example an offset of 4 and a width of 5 give 0x45, and the byte cast
                // drops any higher bits.
                dtdBytes.Add((byte)((vSyncOffset << 4) | (vSyncPulseWidth & 0xFF)));
                dtdBytes.Add(hSyncOffsetMsn);
                // The low eight bits of each size go here, and the upper bits follow in the next
                // byte.
                dtdBytes.Add((byte)(imageSizeWidthInMM & 0xFF));
                dtdBytes.Add((byte)(imageSizeHeightInMM & 0xFF));

                // The upper nibble holds the width's high bits and the lower nibble the height's;
                // for example 800 (0x320) and 450 (0x1C2) give 0x31.
                dtdBytes.Add((byte)((((imageSizeWidthInMM >> 8) & 0xFF) << 4) | ((imageSizeHeightInMM >> 8) & 0xFF)));
                dtdBytes.Add((byte)(0x00));                                     // Right and bottom border; (Not defined in API yet)
                dtdBytes.Add((byte)(0x00));                                     // Right and bottom border; (Not defined in API yet)

                // The sync and interlace flags built above form the eighteenth and last descriptor
                // byte.
                dtdBytes.Add(vSyncPolarity);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ClassMessage, MethodBase.GetCurrentMethod().Name + e.ToString(), DebLogIdentifierHost.MacroPage);
            }
            return dtdBytes;
        }

        /// <summary>
        /// Replaces the VIC list of the first video data block found in a CEA extension block with the given VICs
        /// </summary>
        /// <param name="VICNumberArray"></param>
        /// <returns></returns>
        private bool SetVic1(byte[] VICNumberArray)
        {
            // Defaults to true, so the method also returns true when there are no extensions or no
            // video data block is found, even though nothing is changed.
            bool returnValue = true;
            try
            {
                // The list index is used as the EDID offset for all reads and writes below.
                List<byte> byteValues = RawDataEDID.Values.ToArray().ToList();
                // The extension count from byte 126 decides how many 128-byte blocks are scanned.
                int NoOfExtensions = byteValues[126];
                if (NoOfExtensions >= 1)
                {
                    int ExtensionDataStartIndex = 128;
                    for (int i = 0; i < NoOfExtensions; i++)
                    {
                        ExtensionDataStartIndex = (i + 1) * 128;
                        int BlockStartIndex = ExtensionDataStartIndex;
                        int CEADataStartIndicator = byteValues[ExtensionDataStartIndex];
                        int
                        DtdOffset = byteValues[ExtensionDataStartIndex + 2];
                        if (CEADataStartIndicator == 0x02)
                        {
                            // The new list length is used later to adjust the DTD offset.
                            int TotalVICGiven = VICNumberArray.Length;
                            int CEARevisionNumber = byteValues[ExtensionDataStartIndex + 1];
                            if (CEARevisionNumber == 3)
                            {
                                int CeaExtBlockIndex = ExtensionDataStartIndex + DtdOffset; // DataBlockCollection +DTD starting index
                                ExtensionDataStartIndex += 4;
                                while (ExtensionDataStartIndex < CeaExtBlockIndex)
                                {
                                    int DataBlockTag = byteValues[ExtensionDataStartIndex] >> 5; // Divide by 32 ...
                                    int NoOfBytesToSkip = (byteValues[ExtensionDataStartIndex] & 0x1F) + 1;
                                    // Tag 2 marks a video data block; only the first one found is
                                    // rewritten.
                                    if (DataBlockTag == 2) // Video data block
                                    {
                                        byte[] output = new byte[byteValues.Count];
                                        int dataBlockLength = (byteValues[ExtensionDataStartIndex] & 0x1F);
                                        List<byte> remainingBlocks = new List<byte>();
                                        // Takes every byte after the old video block up to the end
                                        // of this extension; for example, with the block at 128
                                        // and a header at 132 of length 4, the range is 137 to
                                        // 255, which is 119 bytes.
                                        remainingBlocks.AddRange(byteValues.GetRange(ExtensionDataStartIndex + dataBlockLength + 1, BlockStartIndex + 128 - (ExtensionDataStartIndex + dataBlockLength + 1)));
                                        // Drops the checksum byte from that tail, which leaves 137
                                        // to 254 in the example.
                                        remainingBlocks.RemoveAt(remainingBlocks.Count - 1);
                                        int start = 0;
                                        // copy the non-related bytes to the final output
                                        // (everything before and after the deleted bytes)
                                        for (int j = 0; j < ExtensionDataStartIndex; j++)
                                        {
                                            // start is 0, so everything before the video block
                                            // header is copied unchanged.
                                            output[j] = byteValues[j + start];
                                        }
                                        // Keeps the tag bits (0xE0) and puts the new VIC count in
                                        // the low five bits, so the array must hold at most 31
                                        // VICs; for example header 0x44 with three VICs becomes
                                        // 0x43.
                                        output[ExtensionDataStartIndex] = (byte)(byteValues[ExtensionDataStartIndex] & 0xE0 | VICNumberArray.Length);
                                        for (int a = 0; a < VICNumberArray.Length; a++)
                                        {
                                            output[ExtensionDataStartIndex + a + 1] = VICNumberArray[a];
                                        }

                                        for (int x = 0; x < remainingBlocks.Count; x++)
                                        {
                                            // The shifted tail is cut before the checksum byte at
                                            // BlockStartIndex + 127. When the list shrinks, the
                                            // freed positions before it stay zero from the new
                                            // array, for example offsets 253 and 254 when four
                                            // VICs become two.
                                            if (ExtensionDataStartIndex + VICNumberArray.Length + 1 + x < BlockStartIndex + 127)
                                                output[ExtensionDataStartIndex + VICNumberArray.Length + 1 + x] = (byte)remainingBlocks[x];
                                        }
                                        // Copies everything from this block's checksum byte to the
                                        // end unchanged; the checksum is recomputed just after.
                                        for (int y = BlockStartIndex + 127; y < byteValues.Count; y++)
                                        {
                                            output[y] = byteValues[y];
                                        }

                                        byteValues.Clear();
                                        byteValues.AddRange(output);
                                        // Moves the DTD offset by the change in block length; for
                                        // example 0x20 with four VICs replaced by two becomes
                                        // 0x1E.
                                        byteValues[((i + 1) * 128) + 2] = (byte)(DtdOffset + (TotalVICGiven - dataBlockLength));
                                        // For a block at 128, 128 % 127 is 1, which
                                        // RefreshControls turns back into block start 128 before
                                        // recomputing its checksum.
                                        RefreshControls(byteValues, BlockStartIndex % 127);
                                        ExtensionDataStartIndex += dataBlockLength + 1;
                                        // Writes the whole edited image back to RawDataEDID
                                        // starting at address 0.
                                        AddDataTOEDIDRegister(0, (uint)byteValues.Count, byteValues);

                                        // Returns after the first video data block, so later
                                        // blocks and extensions are left untouched.
                                        return returnValue;
                                    }
                                    else
                                    {
                                        NoOfBytesToSkip = (byteValues[ExtensionDataStartIndex] & 0x1F) + 1;
                                        // A header with a zero length, such as a padding byte of
                                        // 0x00, stops the scan with false and changes nothing.
                                        if (NoOfBytesToSkip == 1)
                                            return false;
                                        ExtensionDataStartIndex += NoOfBytesToSkip;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions here are not logged; the caller only sees false.
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Turns an index back into a block start as (StartIndex % 127) * 128; for example 1 gives
        /// 128 and 2 gives 256.
        /// </summary>
        public static void RefreshControls(List<byte> GetEdidData, int StartIndex)
        {
            int BlockStartIndex = (((StartIndex % 127) + 1) * 128) - 128;//To get blostart index
            CalculateCheckSum(GetEdidData, BlockStartIndex);
        }

        /// <summary>
        /// Sums the first 127 bytes of the block and stores in byte 127 the value that makes the
        /// block total 0 modulo 256.
        /// </summary>
        public static void CalculateCheckSum(List<byte> GetEdidData, int BlockStartIndex)
        {
            int checkSum = 0;

            int endIndex;
            endIndex = BlockStartIndex + 128 - 1;
            for (int i = BlockStartIndex; i < endIndex; i++)
            {
                checkSum += GetEdidData[i];
            }

            // For example a sum of 0x1234 leaves 0x34, so the stored byte is 0xCC; a sum that is
            // already a multiple of 256 gives 0x100, which the byte cast turns into 0.
            byte dataAdd = (byte)(0x100 - (checkSum % 0x100));

            GetEdidData[endIndex] = dataAdd;
        }

        /// <summary>
        /// Calculate checksum for the data block
        /// </summary>
        /// <param name="BlockStartIndex"> Starting Index of data block in bytearray</param>
        public void CalculateCheckSum(int BlockStartIndex)
        {
            // Byte 0 of the block decides whether the CEA data block check runs before the
            // checksum.
            int CEADataStartIndicator = MainBlockBytes[BlockStartIndex];
            switch ((CEADataStartIndicator))
            {
                case 0x02:
                    CEABlockValidationClass.ValidateCEABlockData(BlockStartIndex, MainBlockBytes);
                    break;
            }

            // Same checksum rule as the list overload, applied to MainBlockBytes.
            int checkSum = 0;

            int endIndex;
            endIndex = BlockStartIndex + 128 - 1;
            for (int i = BlockStartIndex; i < endIndex; i++)
            {
                checkSum += MainBlockBytes[i];
            }

            byte dataAdd = (byte)(0x100 - (checkSum % 0x100));
            MainBlockBytes[endIndex] = dataAdd;
            // Copies all 256 bytes of MainBlockBytes into RawDataEDID at addresses 0 to 255,
            // overwriting any existing values.
            AddDataTOEDIDRegister(0x00, (uint)MainBlockBytes.Length, MainBlockBytes.ToList());
        }

        /// <summary>
        /// Data Block Validation of a CEA extension block
        /// </summary>
        public static int ValidateCEABlockData(int BlockStartIndex)
        {
            // Checks the first four headers after the block header. It returns 0 if all is well, 1
            // for a repeated tag, 2 for a DTD offset mismatch, or 3 for a tag 1 or 4 length that
            // is not a multiple of 3. A later error overwrites an earlier one.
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

            // Byte 2 of the extension holds the DTD offset.
            BlockStartIndex += 2;
            DtdOffset = MainBlockBytes[BlockStartIndex];

            // Data blocks start four bytes into the extension.
            BlockStartIndex += 2;

            // A tag outside 1 to 4, or a repeated tag, does not advance the index, so the same
            // header is read again on the remaining passes.
            for (int j = 0; j < 4; j++)
            {
                DataBlockTag = (MainBlockBytes[BlockStartIndex] & 0xE0) >> 5;
                switch (DataBlockTag)
                {
                    case 1:  //Check Audio
                        AudioDataBlockLength = (byte)(MainBlockBytes[BlockStartIndex] & 0x1F);
                        if ((AudioDataBlockLength % 3) != 0)
                        {
                            ErrorValue = 3; //Audio Data Block Error in which size is not perfectly even integers of (n*3)
                        }
                        // For the same block, the duplicate code 1 replaces a length error 3 set
                        // just above.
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
                // The DTD offset must equal the four header bytes plus every payload length plus
                // one header byte per block; for example audio 3, video 4 and vendor 6 give 4 + 13
                // + 3 = 20.
                if (DtdOffset != (VideoDataBlockLength + AudioDataBlockLength + VendorDataBlockLength + VendorDataBlock2101Length + 4 + NoOfExtensions))
                {
                    ErrorValue = 2;     // D offset Error If All datablocks (4 bytes) are not taken Then It is Considered As Error and in that Case dtd offset value is Wrong
                }
            }
            return ErrorValue;
        }

        #endregion
    }
}
