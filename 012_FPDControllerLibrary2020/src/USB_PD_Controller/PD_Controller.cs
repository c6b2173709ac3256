/*
 * Drives a test controller by building fixed-layout byte frames and sending each one through
 * WriteReg, and keeps a static table of Ethernet links, keyed by controller index, that all
 * instances share. Link setup runs through UpdateBRIVATRAControllerConfig and
 * InitBRIVATRAEthernetlink, after which EthernetCommunication returns the link for the current
 * ControllerIndex. LSADC setup is a set of separate register writes: Configure_LSADC selects
 * channels per converter and records the widest channel count, which GetLsadcSampleIntervalTicks
 * later reads, then enable, sub-sampling and QD masks and deltas follow. SendCommand turns a
 * command description into a short runtime message, a VDM, or a call to a dedicated reset, swap or
 * BIST sender, and PrepareCableTesterMode chains configuration steps with fixed pauses. Most
 * methods catch every exception instead of throwing, usually logging it to m_DebugLog.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Threading;
using NorveVo;
using SelvaDex;
using System.Linq;

namespace BeltaRex
{
    public partial class PD_Controller
    {
        //Get data from PD controller
        public double CURRENT_LIMIT = 5.1;
        public String status = "DISCONNECTED";
        /// <summary>
        /// Holds the process-wide DataHandle singleton, so every PD_Controller instance refers to
        /// the same object.
        /// </summary>
        public EthernetRead.DataHandle _dataHandleObj = EthernetRead.DataHandle.Instance;
        /// <summary>
        /// Created empty in the constructor; the RawPackets setter can replace it, and PacketLength
        /// throws if it is ever set to null.
        /// </summary>
        private List<FWMessage> m_RawPackets;
        private List<SelvaDex.PdPacketDecode> m_PDTransactionsList;

        /// <summary>
        /// Created first in the constructor so the catch blocks below have a logger; most methods
        /// report their caught exceptions here.
        /// </summary>
        public DebugLogger m_DebugLog = null;

        public PacketLogBulkLP objpacketlog = null;

        public int Noise_750k_count = 0;
        public int Noise_5M_Count = 0;
        private byte[] m_databuffer = new byte[11];

        private Boolean m_operationStatus = false;
        public int DelayinMilliSec = 15;
        private bool m_ControllerStatus = false;

        public bool GetConnectionStatus => m_ControllerStatus;
        /// <summary>
        /// Widest channel count across the three LSADC groups, rewritten by every GetChannleList
        /// call; GetLsadcSampleIntervalTicks multiplies it by 41, so it stays 0 until a channel
        /// configuration has run.
        /// </summary>
        public int m_ChannleConfigCount = 0;
        public bool IsTesterCommEn = true;
        public byte[] m_databuffer_PDC = new byte[10];

        private string C2ControllerNum = "";

        /// <summary>
        /// Returns the link for the current ControllerIndex from the static table shared by all
        /// instances, creating one on demand when the table already has some entry but not this
        /// index.
        /// </summary>
        public static BrivatraEthernetLink_C2 EthernetCommunication
        {
            get
            {
                // An empty table yields null rather than a new link, so callers must register at
                // least one controller first, as InitBRIVATRAEthernetlink does for index 0.
                if (m_ControllerLst.Count > 0)
                {
                    if (m_ControllerLst.ContainsKey(ControllerIndex))
                        return m_ControllerLst[ControllerIndex];
                    else
                    {
                        // A lazily created entry always uses the fixed default address; a later
                        // UpdateBRIVATRAControllerConfig for this index with another address is
                        // ignored because the key now exists.
                        m_ControllerLst.Add(ControllerIndex, new BrivatraEthernetLink_C2("192.168.255.1"));
                        return m_ControllerLst[ControllerIndex];
                    }
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Does nothing for an unknown index; the disposed link stays in the table, so
        /// EthernetCommunication keeps returning it for that index.
        /// </summary>
        public static void DisposeBRIVATRAControllerLink(int ControllerInd)
        {
           if (m_ControllerLst.ContainsKey(ControllerInd))
               m_ControllerLst[ControllerInd].Dispose();
        }

        /// <summary>
        /// Opens the port of an already registered link; an unknown index is silently skipped
        /// rather than created.
        /// </summary>
        public static void initiateBRIVATRAControllerLink(int ControllerInd)
        {
            if (m_ControllerLst.ContainsKey(ControllerInd))
                m_ControllerLst[ControllerInd].InitilizePort();
        }

        /// <summary>
        /// Dictionary.Clear only drops the references, so links should be disposed per index
        /// beforehand if their ports must close. The returned flag stays false on every path, and
        /// any exception is swallowed without logging.
        /// </summary>
        public static bool ClearBRIVATRAControllerEthernetConfig()
        {
            bool bStaus = false;
            try
            {
                m_ControllerLst.Clear();
            }
            catch (Exception ex)
            {
            }

            return bStaus;
        }

        /// <summary>
        /// Registers a link only when the index is new: the first address given for an index wins
        /// and repeated calls leave it unchanged. The result is false on every path.
        /// </summary>
        public static bool UpdateBRIVATRAControllerConfig(int ControllerInd, string IpAdd= "192.168.255.1")
        {
            bool bStaus = false;
            try
            {
                if (!m_ControllerLst.ContainsKey(ControllerInd) )
                {
                    m_ControllerLst.Add(ControllerInd, new BrivatraEthernetLink_C2(IpAdd));
                }
            }
            catch (Exception ex)
            {
            }

            return bStaus;
        }

        /// <summary>
        /// Writes the timestamp interval into payload byte 7 of a frame whose byte 3 selects
        /// register 0x10.
        /// </summary>
        public void ConfigureTimestampInsertion(int TimestampInterval = 0)
        {
            try
            {
                // Zero is treated as "not given" and mapped to 254, so an interval of 0 can never
                // reach the device.
                if (TimestampInterval == 0)
                {
                    TimestampInterval = 254;
                }

                byte[] ConfigureLsadcOnlyRegister = new byte[] { 0xFE, 0x81, 0x02, 0x10, 0x02, 0x00, 0x00, 0xFB, 0x00, 0x00, 0xF0 };
                // The cast keeps only the low 8 bits: 300 becomes 44, and 256 becomes 0.
                ConfigureLsadcOnlyRegister[7] = (byte)TimestampInterval;
                // The template already holds 0xF0 in byte 10, so this OR leaves it unchanged.
                ConfigureLsadcOnlyRegister[10] = (byte)(ConfigureLsadcOnlyRegister[10] | 0xF0);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcOnlyRegister, ConfigureLsadcOnlyRegister.Length, "Time stamp configuration");
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : ConfigureTimestampInsertion() -> ", exp);
            }
        }

        /// <summary>
        /// Builds one control byte for register 0x18: bits 0, 1 and 2 enable LSADC0, 1 and 2, bit 3
        /// is set whenever any of them is enabled, and bit 4 requests a reset. For example,
        /// enabling LSADC0 and LSADC2 gives 0b1101 = 0x0D, and adding the reset gives 0x1D; with
        /// every flag false the byte written is 0.
        /// </summary>
        public void EnableLSADCs(bool resetLSADC, bool enLSADC0, bool enLSADC1, bool enLSADC2)
        {
            try
            {
                byte[] ConfigureLsadcOnlyRegister = new byte[] { 0xFE, 0x81, 0x02, 0x18, 0x02, 0x00, 0x00, 0x00 };

                UInt32 uConfigureLsadcOnlyRegister = 0;
                if (enLSADC0)
                    uConfigureLsadcOnlyRegister |= (1 << 0) | (1 << 3);
                if (enLSADC1)
                    uConfigureLsadcOnlyRegister |= (1 << 1) | (1 << 3);

                if (enLSADC2)
                    uConfigureLsadcOnlyRegister |= (1 << 2) | (1 << 3);

                if (resetLSADC)
                    uConfigureLsadcOnlyRegister |= 1 << 4;

                ConfigureLsadcOnlyRegister[7] = (byte)uConfigureLsadcOnlyRegister;
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcOnlyRegister, ConfigureLsadcOnlyRegister.Length, "Enable LSADC");
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : EnableLSADCs() -> ", exp);
            }
        }

        /// <summary>
        /// Returns the channel list for one converter, padded with unused channel IDs so all three
        /// converters get as many slots as the largest configured group; the configuration lists
        /// are copied, so padding never changes lsadcConfig.
        /// </summary>
        List<LSADC_Channel> GetChannleList(AppFrameWork.LSADC_Configuration lsadcConfig, int iLsadcIndex)
        {
            List<LSADC_Channel> lstCHannel = new List<LSADC_Channel>();

            int istart = 0;
            int iEnd = 0;


            // Each converter has its own ID window: LSADC0 uses IDs 0–5, LSADC1 uses 9–14, LSADC2
            // uses 6–8. Any other index leaves an empty list and an empty window, so the result is
            // empty.
            if (iLsadcIndex == 0)
            {
                istart = 0;
                iEnd = 6;
                lstCHannel = new List<LSADC_Channel>(lsadcConfig.PortA_Channels);
            }
            else if (iLsadcIndex == 1)
            {
                istart = 9;
                iEnd = 15;
                lstCHannel = new List<LSADC_Channel>(lsadcConfig.PortB_Channels);
            }
            else if (iLsadcIndex == 2)
            {
                istart = 6;
                iEnd = 9;
                lstCHannel = new List<LSADC_Channel>(lsadcConfig.Dp_Dm_Channels);
            }

            int Maxchannelcount = 0;


            // The maximum is taken over all three groups regardless of which converter is
            // requested, and is stored in m_ChannleConfigCount as a side effect.
            if (Maxchannelcount < lsadcConfig.PortA_Channels.Count)
                Maxchannelcount = lsadcConfig.PortA_Channels.Count;

            if (Maxchannelcount < lsadcConfig.PortB_Channels.Count)
                Maxchannelcount = lsadcConfig.PortB_Channels.Count;

            if (Maxchannelcount < lsadcConfig.Dp_Dm_Channels.Count)
                Maxchannelcount = lsadcConfig.Dp_Dm_Channels.Count;

            m_ChannleConfigCount = Maxchannelcount;

            int iAddChannel = Maxchannelcount - lstCHannel.Count;

            // Example: PortA has [2, 0], PortB has four channels, Dp_Dm has one, so the maximum is
            // 4 and LSADC0 gets [2, 0, 1, 3]. Padding stops when the window runs out, so a group
            // whose window is smaller than the maximum (LSADC2 has only three IDs) can stay
            // shorter; duplicates already in the configuration are kept.
            for (int i = istart; i < iEnd; i++)
            {
                if (!lstCHannel.Contains((LSADC_Channel)i))
                {
                    if (lstCHannel.Count < Maxchannelcount)
                        lstCHannel.Add((LSADC_Channel)i);
                }
            }

            return lstCHannel;
        }

        /// <summary>
        /// Packs the channel list into one LSADC channel-select frame: byte 3 picks the converter's
        /// register, bytes 7–9 hold a 3-bit channel code per slot, and byte 10 holds the slot count
        /// and SPI clock. An empty list writes nothing and only logs.
        /// </summary>
        private void Configure_LSADC(AppFrameWork.LSADC_Configuration lsadcConfig, LSADC_SPI_CLOCK clk, int iLsadcIndex)
        {
            try
            {
                byte[] ConfigurePortALsadcRegister = new byte[] { 0xFE, 0x81, 0x02, 0x04, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                int iChannelStarting = 0;
                List<LSADC_Channel> lstCHannel = GetChannleList(lsadcConfig, iLsadcIndex);

                if (iLsadcIndex == 0)
                {
                    ConfigurePortALsadcRegister[3] = (byte)LSPDT_Platform_Register_Addr.LSADC_SAR0_CONTROL_N_CHN_SEL_ADDR;
                }
                else if (iLsadcIndex == 1)
                {
                    ConfigurePortALsadcRegister[3] = (byte)LSPDT_Platform_Register_Addr.LSADC_SAR1_CONTROL_N_CHN_SEL_ADDR;
                    // Channel codes are relative to the converter's first channel, so LSADC1 and
                    // LSADC2 subtract the numeric value of their first enum member before masking.
                    iChannelStarting = (int)LSADC_Channel.PORT_B_VCONN;
                }
                else if (iLsadcIndex == 2)
                {
                    ConfigurePortALsadcRegister[3] = (byte)LSPDT_Platform_Register_Addr.LSADC_SAR2_CONTROL_N_CHN_SEL_ADDR;
                    iChannelStarting = (int)LSADC_Channel.DP_Current;
                }

                if (lstCHannel.Count > 0)
                {
                    // The low 3 bits hold count minus one, so 1 to 8 slots encode as 0 to 7; a
                    // ninth slot would wrap to 0.
                    UInt32 uConfigurePortALsadcRegister = (byte)((lstCHannel.Count - 1) & 0x07);
                    // The clock value lands in bits 3 and up; the final byte cast drops anything
                    // that shifts past bit 7.
                    uConfigurePortALsadcRegister |= (UInt32)(clk) << 3;

                    UInt32 uLsadcChannel = 0;
                    // Slot i occupies bits 3i to 3i+2. Example for LSADC0 with [2, 0, 5]: 2 | 0<<3
                    // | 5<<6 = 322 = 0x142, giving byte 7 = 0x42, byte 8 = 0x01, byte 9 = 0x00,
                    // and byte 10 = 2 | (clock << 3).
                    for (int iLoop = 0; iLoop < lstCHannel.Count; iLoop++)
                    {
                        // Two channels get fixed codes instead of their relative IDs:
                        // PORT_B_VBUS_VOLTAGE on LSADC1 is always code 7 (0b111), and DM_Voltage
                        // on LSADC2 is always code 3 (0b11).
                        if ((iLsadcIndex == 1) && (lstCHannel[iLoop] == (LSADC_Channel.PORT_B_VBUS_VOLTAGE)))
                        {
                            uLsadcChannel |= 0b11_1u << (iLoop * 3);
                            continue;
                        }
                        else if ((iLsadcIndex == 2) && (lstCHannel[iLoop] == (LSADC_Channel.DM_Voltage)))
                        {
                            uLsadcChannel |= 0b11u << (iLoop * 3);
                            continue;
                        }
                        // The & 0x07 keeps each code inside its 3-bit field so it cannot spill
                        // into the next slot.
                        int LsadcChannelId = ((int)lstCHannel[iLoop] - iChannelStarting) & 0x07;
                        uLsadcChannel |= (UInt32)LsadcChannelId << (iLoop * 3);
                    }

                    // The 24 packed bits go out least significant byte first; slots beyond the
                    // eighth shift past bit 23 and are not sent.
                    ConfigurePortALsadcRegister[7] = (byte)(uLsadcChannel & 0xFF);
                    ConfigurePortALsadcRegister[8] = (byte)((uLsadcChannel >> 8) & 0xFF);
                    ConfigurePortALsadcRegister[9] = (byte)((uLsadcChannel >> 16) & 0xFF);

                    ConfigurePortALsadcRegister[10] = (byte)uConfigurePortALsadcRegister;

                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigurePortALsadcRegister, ConfigurePortALsadcRegister.Length, "Configure Port A Channels");
                }
                else
                {
                    m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : Configure_LSADC() -> No LSADC channels configured ", null);
                }
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : Configure_LSADC() -> ", exp);
            }
        }

        /// <summary>
        /// Configure_LSADC catches its own exceptions, and this wrapper returns false on every
        /// path, so the result carries no success information.
        /// </summary>
        public bool ConfigurePortA_LSADC0(AppFrameWork.LSADC_Configuration cfgList, LSADC_SPI_CLOCK clk)
        {
            bool bStatus = false;
            try
            {
                Configure_LSADC(cfgList, clk, 0);
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "PD_Controller : ConfigurePortA_LSADC0() -> ", exp);
            }

            return bStatus;
        }

        /// <summary>
        /// Same path as the Port A wrapper, selecting LSADC1 and its register.
        /// </summary>
        public void ConfigurePortB_LSADC1(AppFrameWork.LSADC_Configuration cfgList, LSADC_SPI_CLOCK clk)
        {
            try
            {
                Configure_LSADC(cfgList, clk, 1);
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : ConfigurePortB_LSADC1() -> ", exp);
            }
        }

        /// <summary>
        /// Selects LSADC2, the converter for the D+/D− channels, through the shared Configure_LSADC
        /// path.
        /// </summary>
        public void ConfigurePortA_LSADC2(AppFrameWork.LSADC_Configuration cfgList, LSADC_SPI_CLOCK clk)
        {
            try
            {
                Configure_LSADC(cfgList, clk, 2);
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : ConfigurePortA_LSADC2() -> ", exp);
            }
        }

        /// <summary>
        /// Builds a 16-bit channel mask for register 0x1C: channel indices 0–7 set bits of byte 7,
        /// and indices 8–15 set bits of byte 8.
        /// </summary>
        public void ConfigureLsadcSampling(AppFrameWork.LSADC_Configuration channelList)
        {
            try
            {
                byte[] ConfigureLsadcSubSampeRegister = new byte[] { 0xFE, 0x81, 0x02, 0x1C, 0x02, 0x00, 0x00, 0x00, 0x00 };
                var channels = channelList.GetAllChannels();
                for (int iLoop = 0; iLoop < channels.Count; iLoop++)
                {
                    int iIndex = (int)channels[iLoop];
                    // Example: channel 10 sets bit 2 of byte 8 (0x04) and channel 3 sets 0x08 in
                    // byte 7; an index of 16 or more also wraps into byte 8 through the modulo.
                    if (iIndex > 7)
                        ConfigureLsadcSubSampeRegister[8] = (byte)(ConfigureLsadcSubSampeRegister[8] | (1 << (iIndex % 8)));
                    else
                        ConfigureLsadcSubSampeRegister[7] = (byte)(ConfigureLsadcSubSampeRegister[7] | (1 << (iIndex)));
                }

                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegister, ConfigureLsadcSubSampeRegister.Length, "Configure LSADC Sub Sampling");
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : ConfigureLsadcSampling() -> ", exp);
            }
        }

        /// <summary>
        /// Writes seven sub-sampling registers, 0x20 to 0x3C in steps of 4, one per channel pair,
        /// in a fixed order. Each write is separate, so an exception partway leaves the earlier
        /// registers already changed.
        /// </summary>
        public void SetLsadcSubsamplingRate(int ch01, int ch23, int ch45, int ch67, int ch89, int ch1011, int ch1213, int ch14)
        {
            try
            {
                //////set delta for Port A
                ///channel 0 and 1 delta
                byte[] ConfigureLsadcSubSampeRegister = new byte[] { 0xFE, 0x81, 0x02, 0x20, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // Only the low 16 bits of each pair value are used and they are written twice,
                // little-endian, so both channels of the pair get the same rate: ch01 = 0x0123
                // gives bytes 7–10 = 23 01 23 01.
                ConfigureLsadcSubSampeRegister[7] = (byte)(ch01 & 0xFF);
                ConfigureLsadcSubSampeRegister[8] = (byte)((ch01 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegister[9] = (byte)(ch01 & 0xFF);
                ConfigureLsadcSubSampeRegister[10] = (byte)((ch01 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegister, ConfigureLsadcSubSampeRegister.Length, "Set Sub Sampling Ration for Channel");

                ///channel 2 and 3 delta

                byte[] ConfigureLsadcSubSampeRegistre4 = new byte[] { 0xFE, 0x81, 0x02, 0x24, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre4[7] = (byte)(ch23 & 0xFF);
                ConfigureLsadcSubSampeRegistre4[8] = (byte)((ch23 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre4[9] = (byte)(ch23 & 0xFF);
                ConfigureLsadcSubSampeRegistre4[10] = (byte)((ch23 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre4, ConfigureLsadcSubSampeRegistre4.Length, "Set Sub Sampling Ration for Channel");

                ///Channel 4 and 5 delta
                byte[] ConfigureLsadcSubSampeRegistre5 = new byte[] { 0xFE, 0x81, 0x02, 0x28, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre5[7] = (byte)(ch45 & 0xFF);
                ConfigureLsadcSubSampeRegistre5[8] = (byte)((ch45 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre5[9] = (byte)(ch45 & 0xFF);
                ConfigureLsadcSubSampeRegistre5[10] = (byte)((ch45 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre5, ConfigureLsadcSubSampeRegistre5.Length, "Set Sub Sampling Ration for Channel");

                ///Channel 6 and 7 delta
                byte[] ConfigureLsadcSubSampeRegistre6 = new byte[] { 0xFE, 0x81, 0x02, 0x2C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre6[7] = (byte)(ch67 & 0xFF);
                ConfigureLsadcSubSampeRegistre6[8] = (byte)((ch67 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre6[9] = (byte)(ch67 & 0xFF);
                ConfigureLsadcSubSampeRegistre6[10] = (byte)((ch67 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre6, ConfigureLsadcSubSampeRegistre6.Length, "Set Sub Sampling Ration for Channel");

                ///set delta for Port B
                ///chanel 8&9 delta
                byte[] ConfigureLsadcSubSampeRegistre7 = new byte[] { 0xFE, 0x81, 0x02, 0x30, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre7[7] = (byte)(ch89 & 0xFF);
                ConfigureLsadcSubSampeRegistre7[8] = (byte)((ch89 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre7[9] = (byte)(ch89 & 0xFF);
                ConfigureLsadcSubSampeRegistre7[10] = (byte)((ch89 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre7, ConfigureLsadcSubSampeRegistre7.Length, "Set Sub Sampling Ration for Channel");

                ///chanel 10 and 11 delta
                byte[] ConfigureLsadcSubSampeRegistre8 = new byte[] { 0xFE, 0x81, 0x02, 0x34, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre8[7] = (byte)(ch1011 & 0xFF);
                ConfigureLsadcSubSampeRegistre8[8] = (byte)((ch1011 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre8[9] = (byte)(ch1011 & 0xFF);
                ConfigureLsadcSubSampeRegistre8[10] = (byte)((ch1011 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre8, ConfigureLsadcSubSampeRegistre8.Length, "Set Sub Sampling Ration for Channel");

                ///chanel 12 and 13 delta
                byte[] ConfigureLsadcSubSampeRegistre9 = new byte[] { 0xFE, 0x81, 0x02, 0x38, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigureLsadcSubSampeRegistre9[7] = (byte)(ch1213 & 0xFF);
                ConfigureLsadcSubSampeRegistre9[8] = (byte)((ch1213 >> 8) & 0xFF);
                ConfigureLsadcSubSampeRegistre9[9] = (byte)(ch1213 & 0xFF);
                ConfigureLsadcSubSampeRegistre9[10] = (byte)((ch1213 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre9, ConfigureLsadcSubSampeRegistre9.Length, "Set Sub Sampling Ration for Channel");

                ///chanel 14 delta
                byte[] ConfigureLsadcSubSampeRegistre10 = new byte[] { 0xFE, 0x81, 0x02, 0x3C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // Channel 14 has no partner, so only bytes 7–8 are filled and bytes 9–10 stay
                // zero.
                ConfigureLsadcSubSampeRegistre10[7] = (byte)(ch14 & 0xFF);
                ConfigureLsadcSubSampeRegistre10[8] = (byte)((ch14 >> 8) & 0xFF);
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureLsadcSubSampeRegistre10, ConfigureLsadcSubSampeRegistre10.Length, "Set Sub Sampling Ration for Channel");

            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : SetLsadcSubsamplingRate() -> ", exp);
            }
        }

        /// <summary>
        /// Writes the QD channel mask to register 0x40 using the same bit layout as
        /// ConfigureLsadcSampling; GetAllChannels is called again on each loop pass.
        /// </summary>
        public void ConfigureQd(AppFrameWork.LSADC_Configuration channelList)
        {
            try
            {
                byte[] ConfigureQdRegister = new byte[] { 0xFE, 0x81, 0x02, 0x40, 0x02, 0x00, 0x00, 0x00, 0x00 };
                // A null configuration skips the loop and writes an all-zero mask, which clears
                // every QD channel bit.
                if (null != channelList)
                {
                    for (int iLoop = 0; iLoop < channelList.GetAllChannels().Count; iLoop++)
                    {
                        int iIndex = (int)channelList.GetAllChannels()[iLoop];
                        if (iIndex > 7)
                            ConfigureQdRegister[8] = (byte)(ConfigureQdRegister[8] | (1 << (iIndex % 8)));
                        else
                            ConfigureQdRegister[7] = (byte)(ConfigureQdRegister[7] | (1 << (iIndex)));
                    }
                }
                WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQdRegister, ConfigureQdRegister.Length, "Configure LSADC Sub Sampling");
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : ConfigureQd() -> ", exp);
            }
        }

        /// <summary>
        /// Writes the QD delta for each channel pair to registers 0x44 to 0x60 in steps of 4, using
        /// the same doubled 16-bit layout as SetLsadcSubsamplingRate except where noted.
        /// </summary>
        public void SetQdDeltaValue(UInt32 ch01, UInt32 ch23, UInt32 ch45, UInt32 ch67, UInt32 ch89, UInt32 ch1011, UInt32 ch1213, UInt32 ch14)
        {
            try
            {
                //////set delta for Port A
                ///channel 0 and 1 delta
                byte[] ConfigureQuietDeltaRegister = new byte[] { 0xFE, 0x81, 0x02, 0x44, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // A zero argument skips that register entirely, so 0 leaves the device's current
                // delta unchanged instead of clearing it.
                if (ch01 != 0)
                {
                    ConfigureQuietDeltaRegister[7] = (byte)(ch01 & 0xFF);
                    ConfigureQuietDeltaRegister[8] = (byte)((ch01 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister[9] = (byte)(ch01 & 0xFF);
                    ConfigureQuietDeltaRegister[10] = (byte)((ch01 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister, ConfigureQuietDeltaRegister.Length, "Set Sub Sampling Ration for Channel");
                }
                ///channel 2 and 3 delta
                if (ch23 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister2 = new byte[] { 0xFE, 0x81, 0x02, 0x48, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister2[7] = (byte)(ch23 & 0xFF);
                    ConfigureQuietDeltaRegister2[8] = (byte)((ch23 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister2[9] = (byte)(ch23 & 0xFF);
                    ConfigureQuietDeltaRegister2[10] = (byte)((ch23 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister2, ConfigureQuietDeltaRegister2.Length, "Set Sub Sampling Ration for Channel");
                }
                ///Channel 4 and 5 delta
                if (ch45 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister3 = new byte[] { 0xFE, 0x81, 0x02, 0x4C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister3[7] = (byte)(ch45 & 0xFF);
                    ConfigureQuietDeltaRegister3[8] = (byte)((ch45 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister3[9] = (byte)(ch45 & 0xFF);
                    ConfigureQuietDeltaRegister3[10] = (byte)((ch45 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister3, ConfigureQuietDeltaRegister3.Length, "Set Sub Sampling Ration for Channel");
                }
                ///Channel 6 and 7 delta
                if (ch67 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister4 = new byte[] { 0xFE, 0x81, 0x02, 0x50, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister4[7] = (byte)(ch67 & 0xFF);
                    ConfigureQuietDeltaRegister4[8] = (byte)((ch67 >> 8) & 0xFF);
                    // The channel 6/7 pair is written as the full 32-bit value, little-endian, so
                    // its upper half fills bytes 9–10: 0x00020001 gives 01 00 02 00 instead of a
                    // repeated low half.
                    ConfigureQuietDeltaRegister4[9] = (byte)((ch67 >> 16) & 0xFF);
                    ConfigureQuietDeltaRegister4[10] = (byte)((ch67 >> 24) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister4, ConfigureQuietDeltaRegister4.Length, "Set Sub Sampling Ration for Channel");
                }
                ///set delta for Port B
                ///chanel 8&9 delta
                if (ch89 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister5 = new byte[] { 0xFE, 0x81, 0x02, 0x54, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister5[7] = (byte)(ch89 & 0xFF);
                    ConfigureQuietDeltaRegister5[8] = (byte)((ch89 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister5[9] = (byte)(ch89 & 0xFF);
                    ConfigureQuietDeltaRegister5[10] = (byte)((ch89 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister5, ConfigureQuietDeltaRegister5.Length, "Set Sub Sampling Ration for Channel");
                }
                ///chanel 10 and 11 delta
                if (ch1011 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister6 = new byte[] { 0xFE, 0x81, 0x02, 0x58, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister6[7] = (byte)(ch1011 & 0xFF);
                    ConfigureQuietDeltaRegister6[8] = (byte)((ch1011 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister6[9] = (byte)(ch1011 & 0xFF);
                    ConfigureQuietDeltaRegister6[10] = (byte)((ch1011 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister6, ConfigureQuietDeltaRegister6.Length, "Set Sub Sampling Ration for Channel");
                }
                ///chanel 12 and 13 delta
                if (ch1213 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister7 = new byte[] { 0xFE, 0x81, 0x02, 0x5C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    ConfigureQuietDeltaRegister7[7] = (byte)(ch1213 & 0xFF);
                    ConfigureQuietDeltaRegister7[8] = (byte)((ch1213 >> 8) & 0xFF);
                    ConfigureQuietDeltaRegister7[9] = (byte)(ch1213 & 0xFF);
                    ConfigureQuietDeltaRegister7[10] = (byte)((ch1213 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister7, ConfigureQuietDeltaRegister7.Length, "Set Sub Sampling Ration for Channel");
                }
                ///chanel 14 delta
                if (ch14 != 0)
                {
                    byte[] ConfigureQuietDeltaRegister8 = new byte[] { 0xFE, 0x81, 0x02, 0x60, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    // As with sub-sampling, channel 14 fills only bytes 7–8.
                    ConfigureQuietDeltaRegister8[7] = (byte)(ch14 & 0xFF);
                    ConfigureQuietDeltaRegister8[8] = (byte)((ch14 >> 8) & 0xFF);
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister8, ConfigureQuietDeltaRegister8.Length, "Set Sub Sampling Ration for Channel");
                }
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : SetQdDeltaValue() -> ", exp);
            }
        }

        /// <summary>
        /// For the cable tester, the interval is 41 ticks per slot times the widest group count
        /// from the last channel configuration; every other application type gets a fixed 1650.
        /// </summary>
        public Int64 GetLsadcSampleIntervalTicks()
        {
            Int64 duration = 0;

            try
            {
                if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.CABLE_TESTER)
                {
                    // Example: a widest group of 4 channels gives 164 ticks; before any channel
                    // configuration the count is 0, so the result is 0.
                    duration = 41 * m_ChannleConfigCount;
                }
                else
                {
                    duration = 1650;
                }
            }
            catch (Exception exp)
            {
                // A failure while reading the application type reports 0 rather than the fixed
                // value.
                duration = 0;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : GetLsadcSampleRate() -> ", exp);
            }

            return duration;
        }

        /// <summary>
        /// Only acts for the cable tester application; bIsNewVbus is accepted but not read here.
        /// The non-QC+ path sends three frames and the QC+ path sends only one.
        /// </summary>
        public void Switch_LSADC_Ch8_Path_Between_PortA_TxRx_And_DpCurrent(bool isQCPlus = true, bool bIsNewVbus = false)
        {
            try
            {
                if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.CABLE_TESTER)
                {
                    //////Ch8 is connected to PortB CC line
                    if (!isQCPlus)
                    {
                        //Bring Idet line from functional card to protocol card
                        byte[] functionalcardSetCmd = new byte[] { 0x6B, 0x01, 0x23, 0x04, 0x06, 0x02, 0xFD, 0xE9 };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, functionalcardSetCmd, functionalcardSetCmd.Length, "Switch LSADC Ch8 Path");

                        ///Ch8, resistance for LSADC is 200R, change switch
                        byte[] ConfigurePortALsadcRegister = new byte[] { 0xFE, 0x81, 0x02, 0x14, 0x02, 0x00, 0x00, 0x02 };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigurePortALsadcRegister, ConfigurePortALsadcRegister.Length, "Switch LSADC Ch8 Path");

                        ///Ch7 NTC measurement path
                        byte[] ConfigureQuietDeltaRegister8 = new byte[] { 0xFE, 0x81, 0x02, 0x1C, 0x02, 0x00, 0x00, 0xFF, 0xFF };
                        // Register 0x1C is the same sub-sampling mask that ConfigureLsadcSampling
                        // writes, so this sets all 16 channel bits and replaces whatever mask was
                        // configured before.
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister8, ConfigureQuietDeltaRegister8.Length, "Switch LSADC Ch8 Path");
                    }
                    else
                    {
                        ///Ch8 resistance for LSADC is 10K, disable switches
                        byte[] functionalcardSetCmd = new byte[] { 0x6B, 0x01, 0x23, 0x04, 0x06, 0x02, 0xFF, 0xFF };
                        // The QC+ path sends only the FF FF functional-card frame, leaving
                        // registers 0x14 and 0x1C as they were.
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, functionalcardSetCmd, functionalcardSetCmd.Length, "Switch LSADC Ch8 Path");
                    }
                }
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : Switch_LSADC_Ch8_Path() -> ", exp);
            }
        }

        /// <summary>
        /// Sends the same functional-card frames as the Ch8 switch, FD E9 to enable and FF FF to
        /// disable, but without checking the application type.
        /// </summary>
        public void Enable_Vbus_CC_Resistance_Functional_4_1_1(bool bEnableResistance)
        {
            try
            {
                if (bEnableResistance)
                {
                    //Bring Idet line from functional card to protocol card
                    byte[] functionalcardSetCmd = new byte[] { 0x6B, 0x01, 0x23, 0x04, 0x06, 0x02, 0xFD, 0xE9 };
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, functionalcardSetCmd, functionalcardSetCmd.Length, "Switch LSADC Ch8 Path");
                }
                else
                {
                    byte[] functionalcardSetCmd = new byte[] { 0x6B, 0x01, 0x23, 0x04, 0x06, 0x02, 0xFF, 0xFF };
                    WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, functionalcardSetCmd, functionalcardSetCmd.Length, "Switch LSADC Ch8 Path");
                }
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : Switch_LSADC_Ch8_Path() -> ", exp);
            }
        }

        /// <summary>
        /// Only acts for the cable tester application; the new-Vbus path sends the functional-card
        /// frame, sets register 0x14, and fills the 0x1C mask with all ones.
        /// </summary>
        public void Switch_VbusVoltage_Bet_LSADC0_LSADC_2(bool bIsNewVbus = false)
        {
            try
            {
                if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.CABLE_TESTER)
                {
                    if (bIsNewVbus)
                    {
                        //Bring Idet line from functional card to protocol card
                        byte[] functionalcardSetCmd = new byte[] { 0x6B, 0x01, 0x23, 0x04, 0x06, 0x02, 0xFD, 0xE9 };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, functionalcardSetCmd, functionalcardSetCmd.Length, "Switch Vbus voltage path");

                        // Register 0x14 is also written by the Ch8 switch with 0x02; each write
                        // replaces the whole byte, so whichever of the two methods runs last
                        // decides its value.
                        byte[] ConfigurePortALsadcRegister = new byte[] { 0xFE, 0x81, 0x02, 0x14, 0x02, 0x00, 0x00, 0x08 };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigurePortALsadcRegister, ConfigurePortALsadcRegister.Length, "Switch Vbus voltage path");

                        ///Ch7 NTC measurement path
                        byte[] ConfigureQuietDeltaRegister8 = new byte[] { 0xFE, 0x81, 0x02, 0x1C, 0x02, 0x00, 0x00, 0xFF, 0xFF };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigureQuietDeltaRegister8, ConfigureQuietDeltaRegister8.Length, "Switch Vbus voltage path");
                    }
                    else
                    {
                        // The disable path clears only register 0x14; it does not send the FF FF
                        // functional-card frame or restore the 0x1C mask.
                        byte[] ConfigurePortALsadcRegister = new byte[] { 0xFE, 0x81, 0x02, 0x14, 0x02, 0x00, 0x00, 0x00 };
                        WriteReg((byte)LSPDT_Platform_Register_Addr.INTR_REG_ADDR, 0, ConfigurePortALsadcRegister, ConfigurePortALsadcRegister.Length, "Switch Vbus voltage path - disable");
                    }
                }
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : Switch_LSADC_Ch8_Path() -> ", exp);
            }
        }

        private int m_InterfaceDataLimit = 490;
        private byte m_bMode = 1;
        private UInt16 m_EloadConfigurationIndex = 1;

        /// <summary>
        /// Counts the raw packets currently held; it reads m_RawPackets directly, so it throws if
        /// that list was replaced with null.
        /// </summary>
        public int PacketLength
        {
            get { return m_RawPackets.Count; }
        }

        public List<SelvaDex.PdPacketDecode> PDTransactionsList
        {
            get { return m_PDTransactionsList; }
            set { m_PDTransactionsList = value; }
        }

        public List<FWMessage> RawPackets
        {
            get { return m_RawPackets; }
            set { m_RawPackets = value; }
        }

        /// <summary>
        /// Overwritten by every SendCommand call from cmd.SVID, including with 0, before any branch
        /// runs.
        /// </summary>
        public UInt32 m_SVID_Runtime = 0;
        private UInt32 m_iSVID = 0x000000;


        public double PortBVconn = 1.5;
        public double PortBVconnCC1 = 1.5;
        public double VbusVolt_PortA = 0;
        public double VbusCrnt_PortA = 0;
        public double VbusVolt_PortB = 0;
        public double VbusCrnt_PortB = 0;
        public double CC2Volt_PortA = 0;
        public double CC2Crnt_PortA = 0;
        public double CC2Volt_PortB = 0;
        public double CC2Crnt_PortB = 0;
        public double PortAVconn = 1.5;
        public double PortAVconnCC1 = 1.5;
        /// <summary>
        /// Sets up the logger, a packet log bound to the current ControllerIndex, and empty packet
        /// lists; failures are logged rather than thrown.
        /// </summary>
        public PD_Controller()
        {
            try
            {
                m_DebugLog = new DebugLogger();
                objpacketlog = new PacketLogBulkLP(null, ControllerIndex);
                // Subscribes to a static event, so every constructed instance stays referenced by
                // DraleLor and receives status changes until it unsubscribes.
                DraleLor.OnConnectionStatusChange += statusupdate;
                m_PDTransactionsList = new List<SelvaDex.PdPacketDecode>();
                m_RawPackets = new List<FWMessage>();
                FW_APIDescription = "";
            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : USB_PD_Controller() -> ", exp);
            }

        }

        public double DEFAULT_SRC_CURRENT = 2.0;
        public double DEFAULT_SINK_CURRENT = 0.1;
        public double DEFAULT_SRC_VOLTAGE = 5;
        public double DEFAULT_SINK_VOLTAGE = 5;
        /// <summary>
        /// Ensures a link exists and its port is open before any frame is sent over Ethernet.
        /// </summary>
        public void InitBRIVATRAEthernetlink()
        {
            try
            {
                // Seeds index 0 with the default address only when the table is empty, so
                // EthernetCommunication no longer returns null.
                if (m_ControllerLst.Count == 0)
                    UpdateBRIVATRAControllerConfig(0, "192.168.255.1");

                // If ControllerIndex is not 0, this getter call creates a second default-address
                // entry for that index.
                if (!EthernetCommunication.IsPortOpen)
                {
                    EthernetCommunication.InitilizePort();
                }

            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "TesterLib : USB_PD_Controller : InitBRIVATRAEthernetlink() -> ", exp);
            }
        }

        /// <summary>
        /// Recreates the packet log only in USB bulk-loop mode and only when it is missing; every
        /// non-exception path returns true.
        /// </summary>
        public bool InitDraleLor()
        {
            bool bStatus = false;
            try
            {
                if (ControllerComm == ControllerCommSelect.C1_USB_Bulkloop)
                {
                    if (objpacketlog == null)
                    {
                        objpacketlog = new PacketLogBulkLP(null, ControllerIndex);
                    }
                    bStatus = true;
                }
                else
                    bStatus = true;
            }
            catch (Exception exp)
            {
                bStatus = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "PD_Controller : InitDraleLor() -> ", exp);
            }

            return bStatus;
        }

        /// <summary>
        /// Dispatches one command: ordinary messages become a three-byte runtime frame, swap
        /// messages go to their dedicated senders, resets and BIST go to their own methods, and
        /// when msgType is NONE a VDM is sent instead.
        /// </summary>
        public bool SendCommand(PDCommandParameter cmd)
        {
            bool bStatus = true;

            try
            {
                MsgType _msgType = cmd.msgType;
                VDM_CMD _vdmCmd = cmd.vdmCmd;
                SOP_TYPE _sopType = cmd.sopType;
                m_SVID_Runtime = cmd.SVID;     // SVID variable is used to send cable discover, enter mode, exit mode command, and this value has been set by match SVID command.

                if (_msgType != MsgType.NONE)
                {
                    // Byte 1 starts as 0x40 and is OR-ed with the message number below; some
                    // message types replace the 0x40 with 0x80 first.
                    byte[] dataBytes = { 0x00, 0x40, 0x00 };
                    byte RmtMsgNum = 0;
                    bool RunTimemsg = true;

                    if (_msgType == MsgType.GoodCRC)
                        RmtMsgNum = 0x1;
                    else if (_msgType == MsgType.GotoMin)
                        RmtMsgNum = 0x2;
                    else if (_msgType == MsgType.Accept)
                        RmtMsgNum = 0x3;
                    else if (_msgType == MsgType.Reject)
                        RmtMsgNum = 0x4;
                    else if (_msgType == MsgType.Ping)
                        RmtMsgNum = 0x5;
                    else if (_msgType == MsgType.PSReady)
                        RmtMsgNum = 0x6;
                    else if (_msgType == MsgType.GetSourceCap)
                        RmtMsgNum = 0x7;
                    else if (_msgType == MsgType.GetSinkCap)
                        RmtMsgNum = 0x8;
                    else if (_msgType == MsgType.DRSwap)
                    {
                        // The swap branches set RunTimemsg to false, so any RmtMsgNum assigned
                        // here is never sent; the swap senders' own results are not captured and
                        // bStatus stays true.
                        RunTimemsg = false;
                        SendDRSwap(DR_SWAP_ENUM.Send);
                        RmtMsgNum = 0x9;
                    }
                    else if (_msgType == MsgType.PRSwap)
                    {
                        RunTimemsg = false;
                        SendPRSwap(PR_SWAP_ENUM.Send);
                    }
                    else if (_msgType == MsgType.VCONNSwap)
                    {
                        RunTimemsg = false;
                        SendVCONNSwap(VCONN_SWAP_ENUM.Send);
                        RmtMsgNum = 11;
                    }
                    else if (_msgType == MsgType.Wait)
                        RmtMsgNum = 0xC;
                    else if (_msgType == MsgType.Get_Manufacturer_Info)
                    {
                        dataBytes[1] = 0x80;
                        RmtMsgNum = 0x11;
                    }
                    else if (_msgType == MsgType.Security_Request)
                    {
                        dataBytes[1] = 0x80;
                        RmtMsgNum = 0x12;
                    }
                    else if (_msgType == MsgType.Get_Battery_Cap)
                    {
                        dataBytes[1] = 0x80;
                        RmtMsgNum = 0x14;
                    }
                    else if (_msgType == MsgType.Get_PPS_SourceCap)
                    {
                        dataBytes[1] = 0x80;
                        RmtMsgNum = 0x18;
                    }
                    else if (_msgType == MsgType.Source_Capabilities)
                    {
                        // Source_Capabilities keeps number 0, so the frame sent is 00 40 00.
                        RmtMsgNum = 0;
                    }
                    else if (_msgType == MsgType.Get_Revision_Data_Block_GRLON)
                    {
                        // This message is sent as a VDM with an empty payload; its result is not
                        // captured, so the method returns true.
                        RunTimemsg = false;
                        SendRuntimeCommand(_vdmCmd, new byte[0], _sopType);
                    }
                    else
                    {
                        // Resets and BIST return their sender's result; any message type not
                        // matched above returns false without sending anything.
                        RunTimemsg = false;
                        if (_msgType == MsgType.HardReset)
                            bStatus = this.SendHardReset();
                        else if (_msgType == MsgType.CableReset)
                            bStatus = this.SendCableReset();
                        else if (_msgType == MsgType.SoftReset)
                            bStatus = this.SendSoftReset();
                        else if (_msgType == MsgType.BIST_MODE_II)
                            bStatus = this.SendBIST_CM2(_sopType);
                        else if (_msgType == MsgType.BIST_Test_Data)
                            bStatus = this.Send_BIST_Test_Data_Temp(_sopType);
                        else
                            bStatus = false;
                    }

                    if (RunTimemsg)
                    {
                        // Example: Ping gives 0x40 | 0x05 = 0x45, so the frame is 00 45 00;
                        // Get_Battery_Cap gives 0x80 | 0x14 = 0x94.
                        dataBytes[1] |= RmtMsgNum;
                        bStatus = SendRuntimeCommand(0x0, dataBytes, _sopType);
                    }
                }
                else
                {
                    // The VDM path ignores SendRuntimeCommand's result, so it reports true unless
                    // an exception occurs.
                    if (_vdmCmd != VDM_CMD.NoAction)
                    {
                        SendRuntimeCommand(_vdmCmd, new byte[0], _sopType);
                    }
                }
            }
            catch (Exception exp)
            {
                bStatus = false;
                string strDesc = cmd.msgType.ToString() + " ; " + cmd.vdmCmd.ToString() + ";";
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "ComplianceTest : SendCommand() -> " + strDesc, exp);
            }

            return bStatus;
        }


        /// <summary>
        /// Runs the cable-tester setup as a fixed sequence: initiate, select mode, set VCONN,
        /// enable termination, enable the 5.1 current setting, mask packet errors, then enable
        /// debug. It returns true only if every step finishes without an exception.
        /// </summary>
        public bool PrepareCableTesterMode(double VconnVolt = 5, bool Isvconn3v = false, bool bIsDeterministic = true)
        {
            bool bStatus = false;
            try
            {
                this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_INITIATE);
                // VPD devices first set message revision 3.0 and use the dedicated cable-tester
                // mode; other devices pass through attached-sink mode, with 100 ms pauses between
                // the writes.
                if (IsVPDdevice)
                {
                    this.SetTesterMsgRevNum((int)Native_Revision.Pdrevision30, true);
                    this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_MODE_CABLETESTER);
                }
                else
                {
                    this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_MODE_ATTACHED_SNK);
                    Thread.Sleep(100);
                    this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_CABLE_TESTER);
                    Thread.Sleep(100);
                }

                // The host tester sets VCONN through the Gen2 method and ignores Isvconn3v; every
                // other application type passes both values to SetVCONN_Voltage.
                if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.HOST_TESTER)
                {
                    SetTesterVCONNVoltageForGen2(VconnVolt);
                }
                else
                {
                    SetVCONN_Voltage(VconnVolt, Isvconn3v);
                }

                Thread.Sleep(50);
                // Termination is enabled only after VCONN is set, and 200 ms pass before the
                // current setting is applied.
                this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_CONTROLER_TERM_ON);
                Thread.Sleep(200);
                this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_CURRENT_5P1_ON);
                Thread.Sleep(50);
                MaskPacketErrors(MaskPacketError.MaskAllErrors);
                this.SetControllerConfiguration(ControllerConfigEnum.CONFIG_DEBUG_ON);
                // In deterministic mode the sink TX-OK behaviour is switched off as the final
                // step; otherwise it is left as it was.
                if (bIsDeterministic)
                    Enable_Disable_SinkTxOK(false);
                bStatus = true;
            }
            catch (Exception exp)
            {
                bStatus = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : PD_Controller -> PrepareCableTesterMode()" + exp, null);
            }

            return bStatus;
        }

        /// <summary>
        /// Turns off the noise-line, message-ID increment, alternate-CC and baud-rate noise options
        /// one by one, then sends DISABLE_CONFIGURATION; an exception stops the sequence at that
        /// step and is logged.
        /// </summary>
        public void DisableGroupNoise()
        {
            try
            {
                Set_NoiseParameters(NoiseControlEnum.NoiseLine_Disable, false);
                Set_NoiseParameters(NoiseControlEnum.MSGID_INC_Enable, false);
                Set_NoiseParameters(NoiseControlEnum.Alt_CCline_Disable, false);
                Set_NoiseParameters(NoiseControlEnum.BaudRate_Disable, false);
                SetControllerConfiguration(ControllerConfigEnum.DISABLE_CONFIGURATION);


            }
            catch (Exception exp)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : PD_Controller -> DisableGroupNoise()" + exp, null);
            }

        }
    }
}
