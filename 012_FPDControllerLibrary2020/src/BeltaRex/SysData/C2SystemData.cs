/*
 * Reads the device's FRAM image, splits it into marked blocks and decodes each block into
 * calibration tables, system details, license fields, rework bytes, Ethernet register settings and
 * custom cable entries. LoadSysDataFromFRAM checks the image header, then calls
 * DecodeSideBandFRAMBlock repeatedly; each call finds the next two-byte 0x0A 0x0A marker, reads a
 * block id and hands the bytes to the matching decoder. Every decoder reads through the one shared
 * FramData cursor, ReadOffset, so the order of reads inside each decoder must match the FRAM
 * layout exactly. The classes after C2SystemData are the containers those decoders fill.
 */
using AppFrameWork;
using SelvaDex;
using BeltaRex.SysData.C2SysData;
using BeltaRex.SysData.Data;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BeltaRex.SysData
{
    /// <summary>
    /// Holds everything decoded from FRAM. Its collections are created once in the constructor and
    /// filled in place by LoadSysDataFromFRAM, so callers keep the same instances before and after
    /// a load.
    /// </summary>
    public class C2SystemData
    {
        #region PublicMembers

        /// <summary>
        /// Revision byte, read as the first field of the SYSTEM_DETAILS block; it can also be set
        /// from outside through FRAMRev.
        /// </summary>
        private int m_FRAMRev;
        /// <summary>
        /// Holds the same four dictionary instances as BANK1, BANK2, BANK3 and HighSpeedADC, in
        /// that order, so list index 0..3 matches FRAM bank numbers 1..4 and entries decoded into a
        /// bank show up here too.
        /// </summary>
        public List<Dictionary<LSADCChannel, ChannelCalibrationData>> MemoryBankList { get; private set; }
        public Dictionary<LSADCChannel, ChannelCalibrationData> BANK1_CalData { get; private set; }
        public Dictionary<LSADCChannel, ChannelCalibrationData> BANK2_CalData { get; private set; }
        public Dictionary<LSADCChannel, ChannelCalibrationData> BANK3_CalData { get; private set; }
        public Dictionary<LSADCChannel, ChannelCalibrationData> HighSpeedADC_CalData { get; private set; }
        public Dictionary<eLOAD_PPS_MODULE, EloadPPSCalibrationData> ELoad_CalData { get; private set; }
        public Dictionary<eLOAD_PPS_MODULE, EloadPPSCalibrationData> Pps_CalData { get; private set; }
        public Dictionary<FunctionVBUSEnum, FunctionalVBUSData> FunctionVbus_CalData { get; private set; }
        public Dictionary<EthernetSettingEnum, SOM_ETH_Settings> ETH_Setting_CalData { get; private set; }
        public Dictionary<IrDropCableLocation, CustomizedCableIRDrop> CustomizedCableIRDrop_CalData { get; private set; }
        public NoiseCalibration NoiseCalData { get; private set; }
        public QC_FunctionalCalibrationData QC_FuncCalData { get; private set; }
        public C2ReworkInformation C2ReworkInformation { get; private set; }
        public CableIRDropCalibration CableIRDropCalibration { get; private set; }
        public QC_Leagecy_ResitanceCalibration QC_Leagecy { get; private set; }
        public F1R_EXT_IR_Drop_Calibration F1R_Calibration { get; private set; }

        public SysInfo Systemdata => m_SysData;
        public SystemSerialNumber SystemSerialNumberData { get; private set; }

        public CustomBlock_16_SubBlock_1 CustomBlock { get; private set; }
        public TBT_SelfCalibration TBT_Self_Calibration_Data { get; private set; }

        public int FRAMRev { get => m_FRAMRev; set => m_FRAMRev = value; }

        /// <summary>
        /// These three come straight from the first three header bytes of the Ethernet settings
        /// sub-block, in this order.
        /// </summary>
        public int EthernetSetting { get; private set; }
        public int EthernetSettingCount { get; private set; }
        public int EthernetSettingValidCount { get; private set; }
        /// <summary>
        /// Built as four decimal bytes joined by dots in the order they sit in FRAM; stays null
        /// until an IP_Address_Gateway block is decoded.
        /// </summary>
        public string? IPAddress { get; private set; }
        public string? Gatway { get; private set; }
       
        #endregion PublicMembers

        #region PrivateMembers

        /// <summary>
        /// Owns the raw FRAM bytes and the read cursor that every Decode method advances; the
        /// methods depend on this shared position rather than on offsets passed to them.
        /// </summary>
        private readonly FramData mFramData;
        private readonly SysInfo m_SysData;        

        #endregion PrivateMembers

        #region Constructor

        /// <summary>
        /// Set once the header marker and length check pass, before any block is decoded, so it
        /// stays true even if later blocks fail to decode.
        /// </summary>
        public bool IsFramDataRead = false;
        public bool BoardVersion = false;

        public C2SystemData()
        {
            BANK1_CalData = new Dictionary<LSADCChannel, ChannelCalibrationData>();
            BANK2_CalData = new Dictionary<LSADCChannel, ChannelCalibrationData>();
            BANK3_CalData = new Dictionary<LSADCChannel, ChannelCalibrationData>();
            HighSpeedADC_CalData = new Dictionary<LSADCChannel, ChannelCalibrationData>();
            // The list is filled with the bank dictionaries created just above, so those four must
            // exist before they are added.
            this.MemoryBankList = new List<Dictionary<LSADCChannel, ChannelCalibrationData>>();
            this.MemoryBankList.Add(this.BANK1_CalData);
            this.MemoryBankList.Add(this.BANK2_CalData);
            this.MemoryBankList.Add(this.BANK3_CalData);
            this.MemoryBankList.Add(this.HighSpeedADC_CalData);
            ELoad_CalData = new Dictionary<eLOAD_PPS_MODULE, EloadPPSCalibrationData>();
            Pps_CalData = new Dictionary<eLOAD_PPS_MODULE, EloadPPSCalibrationData>();
            m_SysData = new SysInfo();
            NoiseCalData = new NoiseCalibration();
            this.QC_FuncCalData = new QC_FunctionalCalibrationData();
            this.C2ReworkInformation = new C2ReworkInformation();
            this.CableIRDropCalibration = new CableIRDropCalibration();
            this.QC_Leagecy = new QC_Leagecy_ResitanceCalibration();
            this.F1R_Calibration = new F1R_EXT_IR_Drop_Calibration();
            this.ETH_Setting_CalData = new Dictionary<EthernetSettingEnum, SOM_ETH_Settings>();
            this.FunctionVbus_CalData = new Dictionary<FunctionVBUSEnum, FunctionalVBUSData>();
            this.CustomizedCableIRDrop_CalData = new Dictionary<IrDropCableLocation, CustomizedCableIRDrop>();
            SystemSerialNumberData = new SystemSerialNumber();
            mFramData = new FramData();
            CustomBlock = new CustomBlock_16_SubBlock_1();
            TBT_Self_Calibration_Data = new TBT_SelfCalibration();
        }

        #endregion Constructor

        #region PublicMethod

        /// <summary>
        /// Returns false without decoding any blocks when the header marker or the stored length is
        /// wrong; otherwise decodes blocks until the data runs out and returns true whatever the
        /// individual blocks returned.
        /// </summary>
        public bool LoadSysDataFromFRAM()
        {
            // Clearing first keeps bytes from an earlier load out of the new image.
            mFramData.RawData.Clear();
            mFramData.GetFRAMdata();
            // The code treats ReadOffset as the index of the last consumed byte, so -1 makes the
            // first read start at index 0.
            mFramData.ReadOffset = -1;
            var data = mFramData.Get2ByteInt();
            // The image must start with the same 0x0A0A marker that opens every block.
            if (data != 0x0A0A) return false;
            int length = mFramData.Get2ByteInt();
            // The second word must equal the total byte count; for example an image of 300 bytes
            // must store 300 here, otherwise nothing is decoded.
            if (length != mFramData.RawData.Count) return false;

            IsFramDataRead = true;
            int blockEnd = 0;
            bool enct = false;
            do
            {
                // Each call scans forward from the current cursor to the next block marker; the
                // loop keeps going while a block was found or unread bytes remain, and ends once
                // the scanner moves the cursor to the end after finding no more markers.
                enct = DecodeSideBandFRAMBlock(mFramData.ReadOffset, ref blockEnd);
            }while (enct || mFramData.ReadOffset < mFramData.RawData.Count - 1);

            return true;
        }

        #endregion PublicMethod

        #region PrivateMethod

        /// <summary>
        /// Reads eight one-byte rework values in a fixed order: four add-on board, two SOM board,
        /// two sniffer board. A read failure is logged and returns false, leaving the fields read
        /// so far filled in.
        /// </summary>
        private bool DecodeC2ReworkInformation()
        {
            bool ret = true;
            try
            {
                C2ReworkInformation.Add_On_Board_Rework1 = mFramData.Get1ByteInt();
                C2ReworkInformation.Add_On_Board_Rework2 = mFramData.Get1ByteInt();
                C2ReworkInformation.Add_On_Board_Rework3 = mFramData.Get1ByteInt();
                C2ReworkInformation.Add_On_Board_Rework4 = mFramData.Get1ByteInt();
                C2ReworkInformation.SOM_Board_Rework1 = mFramData.Get1ByteInt();
                C2ReworkInformation.SOM_Board_Rework2 = mFramData.Get1ByteInt();
                C2ReworkInformation.HS_Sniffer_Board_Rework1 = mFramData.Get1ByteInt();
                C2ReworkInformation.HS_Sniffer_Board_Rework2 = mFramData.Get1ByteInt();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "C2SystemData : DecodeC2ReworkInformation()" + ex?.ToString(), DebLogIdentifierHost.ApplicationDebLogIndent);
                ret = false;
            }
            return ret;
        }

        private bool DecodeADCCalibrationData()
        {
            bool ret = true;
            // Record layout: bank number, channel id, a reserved byte, the type byte, then pairs
            // of two-byte words ending at a 0x3b byte.
            int _bankno = mFramData.Get1ByteInt();
            int _Channel = mFramData.Get1ByteInt();
            int _reserved = 0;
            FWAppObj.FWHost.ApplicationType = AppType.C2_Application;
            // The application type is assigned on the line above, so this branch runs on every
            // call: the channel byte is mapped through GetSB_Calibration_Channels and one reserved
            // byte is consumed.
            if (FWAppObj.FWHost.ApplicationType == AppType.C2_Application)
            {
                _Channel = (int)GetSB_Calibration_Channels((SideBandCalibrationChannels)_Channel);
                _reserved = mFramData.Get1ByteInt();
              
            }
            int _Type = mFramData.Get1ByteInt();            

            ChannelCalibrationData channelCalData = new();
            try
            {
                channelCalData.Channel = (LSADCChannel)_Channel;
                // The type byte is compared with the characters 'A' and 'V'; any other value
                // leaves the cursor after the type byte and returns false, which stops the
                // caller's record loop for this block.
                if (_Type == 'A')
                {
                    channelCalData.Type = BeltaRexDataType.ADC_Current_10mA_Step;
                }
                else if (_Type == 'V')
                {
                    channelCalData.Type = BeltaRexDataType.ADC_Voltgae_100mV_Step;
                }
                else
                {
                    channelCalData.Type = BeltaRexDataType.NONE;
                    return false;
                }

                // The loop normally ends at the break below, because the counter i moves by one
                // per pass while each pass consumes four bytes.
                for (var i = mFramData.ReadOffset; i < mFramData.RawData.Count; i++)
                {
                    double _spValue = 0;
                    // Each point is a two-byte set-point value followed by the two-byte ADC
                    // reading taken at it; for example the words 500 and 1234 add one point with
                    // reading 1234 for set point 500.
                    _spValue = mFramData.Get2ByteInt();
                    int mLData = mFramData.Get2ByteInt();
                    ChannelElement channelLSADC = new(mLData, 0);
                    channelCalData.AddCalData(channelLSADC, _spValue);

                    // A 0x3b right after the last pair marks the end of the point list; it is
                    // consumed so the cursor sits on it and the next record or marker follows.
                    if (mFramData.RawData[mFramData.ReadOffset + 1] == 0x3b)
                    {
                        mFramData.ReadOffset++;
                        break;
                    }
                }
                // The slope is computed only after every point of the record has been added.
                channelCalData.SlopCalculation();
                // Records whose channel maps to NONE are decoded and discarded, so their bytes are
                // still consumed.
                if (channelCalData.Channel != LSADCChannel.NONE)
                {
                    // The bank byte, not the FRAM block id, picks the dictionary; a record with
                    // bank 3 is stored in BANK3 even though no block id case below names bank 3.
                    // Bank numbers outside 1..4 store nothing, and a channel already present in a
                    // bank keeps its first entry.
                    switch (_bankno)
                    {
                        case 1:
                            if (!BANK1_CalData.ContainsKey(channelCalData.Channel))
                                BANK1_CalData.Add(channelCalData.Channel, channelCalData);
                            break;
                        case 2:
                            if (!BANK2_CalData.ContainsKey(channelCalData.Channel))
                                BANK2_CalData.Add(channelCalData.Channel, channelCalData);
                            break;
                        case 3:
                            if (!BANK3_CalData.ContainsKey(channelCalData.Channel))
                                BANK3_CalData.Add(channelCalData.Channel, channelCalData);
                            break;
                        case 4:
                            if (!HighSpeedADC_CalData.ContainsKey(channelCalData.Channel))
                                HighSpeedADC_CalData.Add(channelCalData.Channel, channelCalData);
                            break;
                    }
                }

            }

            catch (Exception ex)
            {

                // An exception here is only logged; ret stays true, so the caller's record loop
                // keeps going.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "C2SystemData : DecodeADCCalibrationData()" + ex?.ToString(), DebLogIdentifierHost.ApplicationDebLogIndent);
            }
            return ret;
        }

        /// <summary>
        /// Reads three header bytes, then a list of entries of one id byte, one page byte, a
        /// two-byte register address and two-byte register data, each followed by one skipped byte.
        /// The list ends after the entry whose id is Address8; a repeated id makes Dictionary.Add
        /// throw, which reaches the caller's catch.
        /// </summary>
        private bool DecodeEthernetSettings()
        {
            bool ret = true;
            int _SomEthernetAddress = mFramData.Get1ByteInt();
            int _noEthernetSettings = mFramData.Get1ByteInt();
            int _validEthernetSettings = mFramData.Get1ByteInt();
            int _PageNumber = 0;
            int _regAdd = 0;
            int _regData = 0;
            EthernetSetting = _SomEthernetAddress;
            EthernetSettingCount = _noEthernetSettings;
            EthernetSettingValidCount = _validEthernetSettings;
            EthernetSettingEnum _SomEnthernetVal = EthernetSettingEnum.None;
            do
            {
                _SomEnthernetVal = (EthernetSettingEnum)mFramData.Get1ByteInt();
                _PageNumber = mFramData.Get1ByteInt();
                 _regAdd = mFramData.Get2ByteInt();
                _regData = mFramData.Get2ByteInt();
                ETH_Setting_CalData.Add(_SomEnthernetVal, new SOM_ETH_Settings(_SomEnthernetVal, _PageNumber, _regAdd, _regData));
                // Skips the separator byte that follows each six-byte entry.
                mFramData.ReadOffset++;

            } while (_SomEnthernetVal != EthernetSettingEnum.Address8);
            return ret;
        }

        /// <summary>
        /// Reads exactly twenty single bytes into the custom block in fixed order; this runs
        /// straight after the Ethernet entries, so it relies on DecodeEthernetSettings leaving the
        /// cursor just before these bytes.
        /// </summary>
        private bool DecodeCustomBlock16_SubBlock_1()
        {
           CustomBlock.BUSIDLE_TWO_TONE_5M_PK_PK = mFramData.Get1ByteInt();
           CustomBlock.BUSIDLE_TWO_TONE_OFFSET = mFramData.Get1ByteInt();
           CustomBlock.BUSIDLE_TWO_TONE_750K_PK_PK = mFramData.Get1ByteInt();
           CustomBlock.BUSIDLE_Voltage_Divider_Selection = mFramData.Get1ByteInt();
           CustomBlock.DATA5 = mFramData.Get1ByteInt();
           CustomBlock.DATA6 = mFramData.Get1ByteInt();
           CustomBlock.DATA7 = mFramData.Get1ByteInt();
           CustomBlock.DATA8 = mFramData.Get1ByteInt();
           CustomBlock.DATA9 = mFramData.Get1ByteInt();
           CustomBlock.DATA10 = mFramData.Get1ByteInt();
           CustomBlock.DATA11 = mFramData.Get1ByteInt();
           CustomBlock.DATA12 = mFramData.Get1ByteInt();
           CustomBlock.DATA13 = mFramData.Get1ByteInt();
           CustomBlock.DATA14 = mFramData.Get1ByteInt();
           CustomBlock.DATA15 = mFramData.Get1ByteInt();
           CustomBlock.DATA16 = mFramData.Get1ByteInt();
           CustomBlock.DATA17 = mFramData.Get1ByteInt();
           CustomBlock.DATA18 = mFramData.Get1ByteInt();
           CustomBlock.DATA19 = mFramData.Get1ByteInt();
           CustomBlock.DATA20 = mFramData.Get1ByteInt();            
            return true;
        }
        /// <summary>
        /// Each entry is one location byte, a 20-character name, one verification byte and three
        /// two-byte resistance words, followed by one skipped byte. The list ends after the REW
        /// location entry, and a repeated location makes Dictionary.Add throw.
        /// </summary>
        private bool DecodeCustomizedCable()
        {
            var ret = true;
            IrDropCableLocation _cableLocation = IrDropCableLocation.REI;
            do
            {
                int _cableBitVal = mFramData.Get1ByteInt();
                // The same byte supplies both the location and the base cable type.
                _cableLocation = (IrDropCableLocation)(_cableBitVal & 0xff);
                CableType _type = (CableType)(_cableBitVal & 0xff);
                string _name = mFramData.GetString(20);
                int verification = mFramData.Get1ByteInt();
                // The words are stored in FRAM as VBUS, CC2, CC1; the constructor call below takes
                // them in the order CC1, CC2.
                int vbus = mFramData.Get2ByteInt();
                int cc2 = mFramData.Get2ByteInt();
                int cc1 = mFramData.Get2ByteInt();
                // Shifts the type by three; for example a byte value of 1 gives CableType value 4.
                CableType customCableType = (CableType)(_type + 4 - 1);
                // Drops every character that is not a letter, digit or underscore, including
                // padding; a stored "Cab-1 X" becomes "Cab1X".
                _name = Regex.Replace(_name, @"[^0-9a-zA-Z_]+", "");
                CustomizedCableIRDrop_CalData.Add(_cableLocation, new CustomizedCableIRDrop(customCableType, _cableLocation, _name, verification, vbus, cc1, cc2));
                mFramData.ReadOffset++;
            }
            while (_cableLocation != IrDropCableLocation.REW);

            return ret;
        }
        /// <summary>
        /// Compares the due date with the current local time; a due date earlier than now gives
        /// negative TotalDays and marks the calibration expired. A due date later today still
        /// counts as success because the fraction of a day is positive.
        /// </summary>
        private void ValdiateCalibrationStatus(DateTime dueDate)
        {
            try
            {
                DateTime calibDate = DateTime.Now;
                TimeSpan calibrationExpiry = dueDate - calibDate;

                if (calibrationExpiry.TotalDays < 0)
                {
                    m_SysData.calibStatus = CalibrationStatus.CalibrationExpired;
                }
                else
                    m_SysData.calibStatus = CalibrationStatus.CalibrationSuccess;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "valdiateCalibrationStatus -->>" + ex?.ToString(), DebLogIdentifierHost.ApplicationDebLogIndent);
            }
        }
        /// <summary>
        /// Finds the next block marker at or after start, reads its block id and decodes that
        /// block. Returns false when no marker is found, on an unknown id, or on a block whose end
        /// check fails; the caller loops anyway while bytes remain. blockEnd is carried between
        /// calls and is used by several blocks as the size test.
        /// </summary>
        private bool DecodeSideBandFRAMBlock(int start, ref int blockEnd)
        {
            var ret = true;
            try
            {
                if (start > mFramData.RawData.Count)
                    ret = false;
                SBE_FRAM_BLOCKID framBlock = SBE_FRAM_BLOCKID.NONE;
                var blk_End = mFramData.RawData.Count;

                bool enct = false;
                do
                {
                    // Stops the scan when fewer than two bytes remain after start, so the two-byte
                    // check below never reads past the list.
                    if (start + 2 >= mFramData.RawData.Count)
                        break;
                    // The marker is tested at start + 1 and start + 2 because the cursor is set to
                    // start and the next read begins one byte later.
                    if (mFramData.RawData[start + 1] == 0x0A &&
                        mFramData.RawData[start + 2] == 0x0A)
                    {
                        enct = true;
                        mFramData.ReadOffset = start;
                    }
                    else
                    {
                        start++;
                    }
                } while (!enct && start < mFramData.RawData.Count - 1);
                if (!enct)
                {
                    // Moving the cursor to the end makes the caller's loop condition fail, which
                    // ends decoding.
                    mFramData.ReadOffset = mFramData.RawData.Count;
                    return false;
                }

                var data = mFramData.Get2ByteInt();
                if (data != 0x0A0A) return false;
                int BLK_FRAM_BLK_END = blk_End;
                framBlock = (SBE_FRAM_BLOCKID)mFramData.Get1ByteInt();
                // Each case sets ret on success; ids that no case handles return false.
                ret = false;
                switch (framBlock)
                {
                    case SBE_FRAM_BLOCKID.NONE:
                        ret = false;
                        // A NONE block marks all data as consumed for the blockEnd test.
                        blockEnd = mFramData.RawData.Count;

                        break;
                    case SBE_FRAM_BLOCKID.SYSTEM_DETAILS:

                        // Decodes the block only when the image is longer than the previous
                        // block's end.
                        if (mFramData.RawData.Count > blockEnd)
                        {
                            m_FRAMRev = mFramData.Get1ByteInt();
                            m_SysData.SysSerialNumber = mFramData.Get2ByteInt();
                            m_SysData.IDN = mFramData.GetString(50);
                            m_SysData.SOM_SerialNumber = mFramData.Get2ByteInt();
                            m_SysData.SOM_Revision = mFramData.Get1ByteInt();
                            m_SysData.BaseBoard_SerialNumber = mFramData.Get2ByteInt();
                            m_SysData.BaseBoard_Revision = mFramData.Get1ByteInt();
                            m_SysData.SnifferBoard_Number = mFramData.Get2ByteInt();
                            m_SysData.SnifferBoard_Revision = mFramData.Get1ByteInt();
                            var low = mFramData.Get2ByteInt();
                            var high = mFramData.Get2ByteInt();
                            // License and Usage are each two 16-bit words stored low word first;
                            // low 0x0001 and high 0x0002 give 0x00020001, which is 131073.
                            m_SysData.License = high << 16 | low;
                            low = mFramData.Get2ByteInt();
                            high = mFramData.Get2ByteInt();
                            m_SysData.Usage = high << 16 | low;
                            // An optional 0x3b after the last field is consumed, so blockEnd lands
                            // on it.
                            if (mFramData.RawData[mFramData.ReadOffset + 1] == 0x3b)
                            {
                                mFramData.ReadOffset++;
                            }
                            blockEnd = mFramData.ReadOffset;
                            ret = true;
                        }
                        else ret = false;
                        break;
                    case SBE_FRAM_BLOCKID.MANUFACTURING_DETAILS:
                        if (mFramData.RawData.Count > blockEnd)
                        {
                            int month = mFramData.Get1ByteInt();
                            int year = mFramData.Get2ByteInt();
                            // Only month and year are stored, so the day is fixed to the first; a
                            // month of 0 or above 12 makes the DateTime constructor throw, which
                            // is caught below and the call returns false.
                            m_SysData.Manufacturing_Date = new DateTime(year, month, 1);
                            m_SysData.MfrLocation = (ManufacturingLocation)mFramData.Get1ByteInt();

                            if (mFramData.RawData[mFramData.ReadOffset + 1] == 0x3b)
                            {
                                mFramData.ReadOffset++;
                            }
                            blockEnd = mFramData.ReadOffset;
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                        break;

                    case SBE_FRAM_BLOCKID.CALIBRATION_DETAILS:
                        // This block's size test uses a fixed threshold instead of the previous
                        // block's end.
                        blockEnd = 92;
                        if (mFramData.RawData.Count > blockEnd)
                        {
                            // Both dates are stored as day byte, month byte, then a two-byte year;
                            // an invalid combination throws in the DateTime constructor and the
                            // block returns false.
                            int date = mFramData.Get1ByteInt();
                            int month = mFramData.Get1ByteInt();
                            int year = mFramData.Get2ByteInt();
                            m_SysData.Calibration_Date = new DateTime(year, month, date);
                            date = mFramData.Get1ByteInt();
                            month = mFramData.Get1ByteInt();
                            year = mFramData.Get2ByteInt();
                            m_SysData.Calibration_Due = new DateTime(year, month, date);
                            // The status is worked out as soon as the due date is known, before
                            // the name is read.
                            ValdiateCalibrationStatus(m_SysData.Calibration_Due);
                            m_SysData.NAME = mFramData.GetString(20);


                            if (mFramData.RawData[mFramData.ReadOffset + 1] == 0x3b)
                            {
                                mFramData.ReadOffset++;
                            }
                            blockEnd = mFramData.ReadOffset;
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                        break;

                    case SBE_FRAM_BLOCKID.ADC_BANK1_CALIBRATION:
                    case SBE_FRAM_BLOCKID.ADC_BANK2_CALIBRATION:
                    case SBE_FRAM_BLOCKID.ADC_HIGH_SPEED_CALIBRATION:
                        // Decodes records one after another until a record returns false or the
                        // next two bytes are the 0x0A 0x0A marker of the following block. The
                        // check reads two bytes past the cursor, so running off the end of the
                        // data throws and is caught below.
                        bool isTwoTermination = false;
                        bool retVal = false;
                        do
                        {                          
                            retVal = DecodeADCCalibrationData();
                            isTwoTermination = mFramData.RawData[mFramData.ReadOffset + 1] == 0x0A &&
                                            mFramData.RawData[mFramData.ReadOffset + 2] == 0x0A;
                        } while (retVal && !isTwoTermination);
                        blockEnd = mFramData.ReadOffset;
                        ret = true;
                        break;

                    case SBE_FRAM_BLOCKID.TEMPORARY_LICENSE:
                        if (mFramData.RawData.Count > blockEnd)
                        {
                            m_SysData.TEMP_LICENSE = mFramData.Get2ByteInt();
                            m_SysData.License_Start_Date = mFramData.Get1ByteInt();
                            m_SysData.License_Start_Month = mFramData.Get1ByteInt();
                            m_SysData.License_Start_Year = mFramData.Get2ByteInt();
                            m_SysData.License_End_Date = mFramData.Get1ByteInt();
                            m_SysData.License_End_Month = mFramData.Get1ByteInt();
                            m_SysData.License_End_Year = mFramData.Get2ByteInt();
                            m_SysData.License_LastRun_Date = mFramData.Get1ByteInt();
                            m_SysData.License_LastRun_Month = mFramData.Get1ByteInt();
                            m_SysData.License_LastRun_Year = mFramData.Get2ByteInt();
                            // The end byte is looked for 21 bytes past the last field; the cursor
                            // jumps over that gap only when the byte there matches.
                            if (mFramData.RawData[mFramData.ReadOffset + 21] == 0x3b)
                            {
                                mFramData.ReadOffset += 21;
                            }
                            blockEnd = mFramData.ReadOffset;
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }

                        break;
                    case SBE_FRAM_BLOCKID.C2_REWORK_INFORMATION:
                        // The decoder's return value is not used; success here depends only on the
                        // 0x3b check below.
                        DecodeC2ReworkInformation();
                        if (mFramData.RawData[mFramData.ReadOffset + 21] == 0x3b)
                        {
                            mFramData.ReadOffset += 21;
                            ret = true;
                        }
                        else
                            ret = false;
                        blockEnd = mFramData.ReadOffset;
                        break;
                    case SBE_FRAM_BLOCKID.SOM_ETH_SETTINGS:
                        // The custom block is read right after the Ethernet entries because both
                        // belong to the same FRAM block. blockEnd is not updated for this block.
                        DecodeEthernetSettings();
                        DecodeCustomBlock16_SubBlock_1();
                        if (mFramData.RawData[mFramData.ReadOffset + 21] == 0x3b)
                        {
                            mFramData.ReadOffset += 21;
                            ret = true;
                        }
                        else
                            ret = false;
                        break;
                    case SBE_FRAM_BLOCKID.IP_Address_Gateway:
                        if (mFramData.RawData.Count > blockEnd)
                        {
                            IPAddress = $"{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}";
                            Gatway = $"{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}.{mFramData.Get1ByteInt()}";
                            // The terminator result is overwritten, so ret ends up true whether or
                            // not the 0x3b is present.
                            if (mFramData.RawData[mFramData.ReadOffset + 1] == 0x3b)
                            {
                                mFramData.ReadOffset += 1;
                                ret = true;
                            }
                            else
                                ret = false;
                            blockEnd = mFramData.ReadOffset;
                            ret = true;
                        }
                        else
                            ret = false;
                        break;

                    case SBE_FRAM_BLOCKID.CABLE_IR_DROP_CUSTOMIZED:
                        DecodeCustomizedCable();
                        // DecodeCustomizedCable leaves the cursor after the separator of the REW
                        // entry, which becomes the new block end.
                        blockEnd = mFramData.ReadOffset;
                        ret = true;
                        break;
                    case SBE_FRAM_BLOCKID.SYSTEM_SERIAL_NUMBER:
                        if (mFramData.RawData.Count > blockEnd)
                        {

                            SystemSerialNumberData.SYSTEM_SERIAL_NUMBER = mFramData.Get2ByteInt();
                            SystemSerialNumberData.SOM_BOARD_NUMBER = mFramData.Get2ByteInt();
                            SystemSerialNumberData.SOM_BOARD_REV = mFramData.Get1ByteInt();
                            SystemSerialNumberData.BASE_BOARD_NUMBER = mFramData.Get2ByteInt();
                            SystemSerialNumberData.BASE_BOARD_REV = mFramData.Get1ByteInt();
                            SystemSerialNumberData.SNIFFER_NUMBER = mFramData.Get2ByteInt();
                            SystemSerialNumberData.SNIFFER_Rev = mFramData.Get1ByteInt();
                            // Logs the decoded serial numbers at trace level using the object's
                            // ToString.
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Trace, $"{SystemSerialNumberData}", DebLogIdentifierHost.SystemDebLogIndent);
                            if (mFramData.RawData[mFramData.ReadOffset + 21] == 0x3b)
                            {
                                mFramData.ReadOffset += 21;
                                ret = true;
                            }
                            else
                                ret = false;
                            blockEnd = mFramData.ReadOffset;
                            // As in the IP block, ret ends up true whether or not the terminator
                            // matched.
                            ret = true;
                        }
                        else
                            ret = false;
                        break;

                }
            }
            catch (Exception ex)
            {
                // Exceptions from any block end up here; ret is then whatever the case had set,
                // which is false for most cases that failed partway.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "C2SystemData : DecodeBlock()" + ex?.ToString(), DebLogIdentifierHost.ApplicationDebLogIndent);
            }
            return ret;
        }

        /// <summary>
        /// Translates a sideband calibration channel id into the LSADC channel used as the
        /// dictionary key. The PD1 D+/D- loopback channels, both high-speed ADC measurements, NONE
        /// and unknown ids return NONE, which makes DecodeADCCalibrationData discard the record.
        /// </summary>
        private LSADCChannel GetSB_Calibration_Channels(SideBandCalibrationChannels channel)
        {
            switch (channel)
            {
                case SideBandCalibrationChannels.LSADC_PD1_CC1_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD1_CC1_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PD1_CC2_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD1_CC2_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PD1_DAT_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD1_DAT_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PD2_CC1_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD2_CC1_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PD2_CC2_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD2_CC2_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PD2_DAT_VOLTAGE_MONI:
                    {
                        return LSADCChannel.LSADC_PD2_DAT_VOLTAGE_MONI;
                    }
                case SideBandCalibrationChannels.LSADC_PWR_IN_VOLTAGE_MONITOR_PD1:
                    {
                        return LSADCChannel.LSADC_PWR_IN_VOLTAGE_MONITOR_PD1;
                    }
                case SideBandCalibrationChannels.LSADC_PWR_IN_VOLTAGE_MONITOR_PD2:
                    {
                        return LSADCChannel.LSADC_PWR_IN_VOLTAGE_MONITOR_PD2;
                    }
                case SideBandCalibrationChannels.LSADC_PD1_DPDM_LOOPBACK_DP:
                    {
                        return LSADCChannel.NONE;
                    }
                case SideBandCalibrationChannels.LSADC_PD1_DPDM_LOOPBACK_DM:
                    {
                        return LSADCChannel.NONE;
                    }
                case SideBandCalibrationChannels.LSADC_PD2_DPDM_LOOPBACK_DP:
                    {
                        return LSADCChannel.LSADC_PD2_DPDM_LOOPBACK_DP;
                    }
                case SideBandCalibrationChannels.LSADC_PD2_DPDM_LOOPBACK_DM:
                    {
                        return LSADCChannel.LSADC_PD2_DPDM_LOOPBACK_DM;
                    }
                case SideBandCalibrationChannels.LSADC_CHANNEL_HIGH_SPEED_ADC_MEASUREMENT_1:
                    {
                        return LSADCChannel.NONE;
                    }
                case SideBandCalibrationChannels.LSADC_CHANNEL_HIGH_SPEED_ADC_MEASUREMENT_2:
                    {
                        return LSADCChannel.NONE;
                    }
                case SideBandCalibrationChannels.NONE:
                default:
                    {
                        return LSADCChannel.NONE;
                    }
            }
        }

        #endregion PrivateMethod
    }

    #region Channels

    /// <summary>
    /// Calibration points for one LSADC channel; Channel and Type stay NONE until
    /// DecodeADCCalibrationData sets them from the record.
    /// </summary>
    public class ChannelCalibrationData : ChannelBaseClass
    {
        #region PublicMembers

        public LSADCChannel Channel { get; set; }
        public BeltaRexDataType Type { get; set; }

        #endregion PublicMembers

        #region Constructor

        public ChannelCalibrationData()
        {
            this.Type = BeltaRexDataType.NONE;
            this.Channel = LSADCChannel.NONE;
            // Each instance gets its own sorted point list, so points added in any order are kept
            // in key order.
            CalData = new System.Collections.SortedList();
        }

        #endregion Constructor
    }

    /// <summary>
    /// Same layout as ChannelCalibrationData but keyed by an eLoad/PPS module; the FRAM decoder in
    /// this file never fills these.
    /// </summary>
    public class EloadPPSCalibrationData : ChannelBaseClass
    {
        #region PublicMembers

        public eLOAD_PPS_MODULE Channel { get; set; }
        public BeltaRexDataType Type { get; set; }

        #endregion PublicMembers

        #region Constructor

        public EloadPPSCalibrationData()
        {
            this.Type = BeltaRexDataType.NONE;
            this.Channel = eLOAD_PPS_MODULE.NONE;
            CalData = new System.Collections.SortedList();
        }

        #endregion Constructor
    }

    /// <summary>
    /// Same layout keyed by a functional VBUS channel; likewise not filled by the FRAM decoding in
    /// this file.
    /// </summary>
    public class FunctionalVBUSData : ChannelBaseClass
    {
        #region PublicMembers

        public FunctionVBUSEnum Channel { get; set; }
        public BeltaRexDataType Type { get; set; }

        #endregion PublicMembers

        #region Constructor

        public FunctionalVBUSData()
        {
            this.Type = BeltaRexDataType.NONE;
            this.Channel = FunctionVBUSEnum.NONE;
            CalData = new System.Collections.SortedList();
        }

        #endregion Constructor
    }


    /// <summary>
    /// One Ethernet register write as decoded from FRAM: the setting id, a page number, a register
    /// address and the value for it.
    /// </summary>
    public class SOM_ETH_Settings
    {
        #region Public Props

        public EthernetSettingEnum EthernetAddress { get; set; }
        public int PageNumber { get; set; }
        public int RegisterAddress { get; set; }
        public int RegisterData { get; set; }

        #endregion Public Props

        #region Constructor

        public SOM_ETH_Settings(EthernetSettingEnum ethernetAddress, int pageNumber, int registerAddress, int registerData)
        {
            this.EthernetAddress = ethernetAddress;
            this.PageNumber = pageNumber;
            this.RegisterAddress = registerAddress;
            this.RegisterData = registerData;
        }

        #endregion Constructor
    }

    /// <summary>
    /// One customized cable entry decoded from FRAM; VbusImpedance starts at zero and is not read
    /// from FRAM, unlike the other values.
    /// </summary>
    public class CustomizedCableIRDrop
    {
        public string CableName;
        public int VbusImpedance;
        public IrDropCableLocation CableLocation { get; private set; }
        public CableType Type { get; private set; }
        public int CableVerificationBit { get; private set; }
        public int VBUSresistancePA { get; private set; }
        public int CC1ResistncePA { get; private set; }

        public int CC2ResistancePA { get; private set; }

        /// <summary>
        /// Takes CC1 before CC2, while FRAM stores CC2 first; DecodeCustomizedCable passes them in
        /// this order.
        /// </summary>
        public CustomizedCableIRDrop(CableType cableType, IrDropCableLocation cableLocation, string cableName, int cableVerification, int vbusPA, int cc1PA, int cc2PA)
        {
            CableLocation = cableLocation;
            Type = cableType;
            CableName = cableName;
            CableVerificationBit = cableVerification;
            VBUSresistancePA = vbusPA;
            CC1ResistncePA = cc1PA;
            CC2ResistancePA = cc2PA;
            VbusImpedance = 0;
        }
    }
    /// <summary>
    /// The FRAM decoding in C2SystemData does not assign these six resistances, so they keep their
    /// zero defaults after a load.
    /// </summary>
    public class F1R_EXT_IR_Drop_Calibration
    {
        #region PublicMembers
        public int Type_EXT_PA_VBUS_IR_Drop_Resistance = 0;
        public int Type_EXT_PA_CC2_IR_Drop_Resistance = 0;
        public int Type_EXT_PA_CC1_IR_Drop_Resistance = 0;
        public int Type_EXT_PB_VBUS_IR_Drop_Resistance = 0;
        public int Type_EXT_PB_CC2_IR_Drop_Resistance = 0;
        public int Type_EXT_PB_CC1_IR_Drop_Resistance = 0;

        #endregion PublicMembers
    }
    #endregion Channels

    /// <summary>
    /// Holds raw noise calibration bytes; the list starts empty and the FRAM decoder in this file
    /// adds nothing to it.
    /// </summary>
    public class NoiseCalibration
    {
        public List<byte> NoiseCalData;
        public NoiseCalibration()
        {
            NoiseCalData = new List<byte>();

        }
    }
    /// <summary>
    /// Resistance and D+/D- level values that all default to zero; none of them are assigned by the
    /// FRAM decoding in this file.
    /// </summary>
    public class QC_FunctionalCalibrationData
    {
        public int DP_0_6 = 0x00;
        public int DP_3_3 = 0x00;
        public int DM_0_6 = 0x00;
        public int DM_3_3 = 0x00;
        public int r50_OHM = 0x00;
        public int r100_OHM = 0x00;
        public int r150_OHM = 0x00;
        public int r500K_OHM = 0x00;
        public int r1M_OHM = 0x00;
        public int r1_5M_OHM = 0x00;
        public int r2M_OHM = 0x00;
        public int r2_5M_OHM = 0x00;
    }
    /// <summary>
    /// Compensation and lower, upper and middle limits for three resistances; all default to zero
    /// and are not set by the FRAM decoder above.
    /// </summary>
    public class QC_Leagecy_ResitanceCalibration
    {
        public int RDCP_DAT_RES_COMPENSATION = 0x00;
        public int RDCP_DAT_LOWER_RESISTANCE = 0x00;
        public int RDCP_DAT_UPPER_RESISTANCE = 0x00;
        public int RDM_DWN_RES_COMPENSATION = 0x00;
        public int RDM_DWN_LOWER_RESISTANCE = 0x00;
        public int RDM_DWN_UPPER_RESISTANCE = 0x00;
        public int RDAT_LKG_RES_COMPENSATION = 0x00;
        public int RDAT_LKG_LOWER_RESISTANCE = 0x00;
        public int RDAT_LKG_UPPER_RESISTANCE = 0x00;
        public int RDAT_LKG_MIDDLE_RESISTANCE = 0x00;
    }
}
