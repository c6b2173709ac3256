/*
 * Turns tester settings into short byte packets and sends each one through WriteReg of a single
 * wrapped BeltaRex.PD_Controller, which all the public methods reach through _pdControllerObj.
 * Each method starts from a fixed header, puts its arguments at fixed offsets (multi-byte numbers
 * low byte first) and makes one or more writes; the PPS firmware query is the only ReadReg call.
 * Every method catches and logs its own exceptions, so on failure the Boolean methods return
 * false, GetPPSFWVersion returns what it has collected so far, and the void methods simply return.
 * Besides the controller object, state is shared through its m_ChannleConfigCount, set by
 * ConfigureLSADC, and through the static PD_Controller.CommPORT, set by SetEloadVBUSLimit and
 * still set after that call returns.
 */
using NorveVo;
using SelvaDex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;
using AppFrameWork;

namespace PrivoFen.C2Gen2
{
    /// <summary>
    /// Each WriteReg call in this class passes 0xD5 as the first argument and 0 as the second, so
    /// only the packet contents and the log text differ between operations. Within the 0x16 0x35
    /// 0x02 family, byte 3 picks the EPR operation: 0x00 unchunked, 0x01 source caps, 0x02 request,
    /// 0x03 mode exit, 0x04 to 0x09 from EPRConfiguration, and 0x0A Vbus/Eload. Within the 0x16
    /// 0x37 0x00 family, byte 3 picks the switch and byte 4 carries its value.
    /// </summary>
    public class PD_Controller_C2Gen2
    {
        /// <summary>
        /// This is the only instance state. When a controller is handed to the constructor, it is
        /// shared with the caller and with any other wrapper built on it, so writes from both land
        /// on the same object.
        /// </summary>
        private BeltaRex.PD_Controller _pdControllerObj;

        /// <summary>
        /// Creates a private controller of its own, so nothing configured through another
        /// PD_Controller instance applies to this wrapper.
        /// </summary>
        public PD_Controller_C2Gen2()
        {
            _pdControllerObj = new BeltaRex.PD_Controller();
        }
        /// <summary>
        /// Keeps the caller's controller instead of creating one. Passing null is not checked here:
        /// every later method then fails inside its try block, logs the error, and returns its
        /// default value.
        /// </summary>
        public PD_Controller_C2Gen2(BeltaRex.PD_Controller pdCtrlerObj)
        {
            _pdControllerObj = pdCtrlerObj;
        }
        /// <summary>
        /// Sends a single 11-byte packet. Only bit 4 of the 32-bit value can ever be set, so the
        /// packet carries either 0x10 or all zeros in bytes 7 to 10. The WriteReg result becomes
        /// the return value, and an exception leaves it false.
        /// </summary>
        public Boolean ResetLSADC(bool resetLSADC)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                // Byte 3 is 0x18, the same value EnableLSADCs uses. This packet is 11 bytes long
                // and EnableLSADCs sends 8, and neither method sets the bits the other one writes.
                byte[] bDataToTransfer = new byte[] { 0xFE, 0x81, 0x02, 0x18, 0x02, 0x00, 0x00, 0x10, 0x00, 0x00, 0x00 };
                uint dataToTransfer = 0;
                // With resetLSADC false the word stays 0, so the packet still goes out, with a
                // zero payload.
                if (resetLSADC == true) dataToTransfer |= 0x00000010;

                // Splits the 32-bit word low byte first into bytes 7 to 10. For 0x10 that gives 10
                // 00 00 00.
                bDataToTransfer[7] = (byte)(dataToTransfer & 0xFF);
                bDataToTransfer[8] = (byte)((dataToTransfer >> 8) & 0xFF);
                bDataToTransfer[9] = (byte)((dataToTransfer >> 16) & 0xFF);
                bDataToTransfer[10] = (byte)((dataToTransfer >> 24) & 0xFF);

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                // WriteReg sets bRetVal only as the final step of the try block, so any exception
                // means the method returns false.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Packs up to eight channel selections into three bits each, plus a channel-count and
        /// clock byte, and sends them in one 11-byte packet. The ADC index selects the packet's
        /// byte 3. An empty list leads only to a log message and no write. A null list throws, and
        /// the catch below logs it.
        /// </summary>
        public void ConfigureLSADC(List<C2Gen2_LSADC_Channel> c2Gen2ConfiguredChannels, LSADC_SPI_CLOCK clk, int iLsadcIndex)
        {
            try
            {
                // Byte 3 starts at 0x04, so any iLsadcIndex other than 1 or 2 ends up sending the
                // same value as index 0.
                byte[] LSADC_Configure_FPGA_Unchunked = { 0xFE, 0x81, 0x02, 0x04, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; //Configure the frequency.
                int irightShift = 0, offSetVal = 0;

                // Records the channel count on the shared controller before any packet is built,
                // so other code reading m_ChannleConfigCount sees the new count even if the write
                // fails. An empty list leaves the previous count in place.
                if (c2Gen2ConfiguredChannels.Count > 0)
                    _pdControllerObj.m_ChannleConfigCount = c2Gen2ConfiguredChannels.Count;

                if (iLsadcIndex == 0)
                    LSADC_Configure_FPGA_Unchunked[3] = 0x04;
                else if (iLsadcIndex == 1)
                    LSADC_Configure_FPGA_Unchunked[3] = 0x08;
                else if (iLsadcIndex == 2)
                    LSADC_Configure_FPGA_Unchunked[3] = 0x0C;

                if (c2Gen2ConfiguredChannels.Count > 0)
                {
                    // Subtraction binds tighter than &, so this is (Count - 1) & 7. One channel
                    // gives 0 and eight give 7. A ninth channel would wrap the field to 0.
                    UInt32 ConfiguredChannel = (UInt32)(c2Gen2ConfiguredChannels.Count - 1 & 0x07);
                    ConfiguredChannel = ConfiguredChannel | (UInt32)((int)clk << 3);
                    UInt32 channel_Sel = 0;

                    // The list position i, not the channel value, sets where each selection goes:
                    // bits i*3 to i*3+2. Eight channels fill 24 bits, which is exactly bytes 7 to
                    // 9.
                    for (int i = 0; i < c2Gen2ConfiguredChannels.Count; i++)
                    {
                        // These two pairings write a fixed code instead of one derived from the
                        // channel value: 7 for the VBUS_QD_C6 channel on index 1, and 3 for the
                        // CC_QD_C3 channel on index 2. The same channels on any other index go
                        // through the general path below.
                        if (iLsadcIndex == 1 && c2Gen2ConfiguredChannels[i] == C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C6)
                        {
                            // Multiplication binds tighter than the shift, so this is 7 << (i*3).
                            // At i = 2 that is 7 << 6 = 0x1C0.
                            channel_Sel = channel_Sel | (UInt32)(7 << i * 3);
                        }
                        else if (iLsadcIndex == 2 && c2Gen2ConfiguredChannels[i] == C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C3)
                        {
                            channel_Sel = channel_Sel | (UInt32)((int)3 << i * 3);
                        }
                        else
                        {
                            // Channels are sorted into three groups. Each group gives an offset
                            // that is subtracted from the channel's enum value to get its
                            // three-bit code.
                            if (c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_0_Layout_2_PortA) || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_0_Layout_1_PortB)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_1_Layout_2_PortB) || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_1_Layout_1_PortA)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_0_Layout_1_PortA)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C1))
                            {
                                // offSetVal is declared outside the loop. A channel that falls
                                // into none of the three groups reuses the offset set on the
                                // previous iteration, or 0 on the first one.
                                offSetVal = 0;
                            }
                            else if (c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_2_Layout_2_PortA) || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_2_Layout_1_PortB)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_3_Layout_2_PortA) || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_3_Layout_1_PortB)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_2_Layout_1_PortA)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C2))
                            {
                                offSetVal = 8;
                            }
                            else if (c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C4) || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C5)
                                || c2Gen2ConfiguredChannels[i].Equals(C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C6))
                            {
                                offSetVal = 16;
                            }
                            // Parsed as (value - offset) & 7. If a channel's value were 10 and its
                            // offset 8, the code would be 2. A difference of 8 or more wraps,
                            // because only three bits survive.
                            irightShift = (int)c2Gen2ConfiguredChannels[i] - offSetVal & 0x07;
                            // With code 2 at list position 1, this ORs in 2 << 3 = 0x10. Positions
                            // never overlap, so the order of the list decides which slot each code
                            // occupies.
                            channel_Sel = channel_Sel | (UInt32)((irightShift) << i * 3);
                        }
                    }

                    // Bytes 7 to 9 hold the 24 selection bits, low byte first. Bits above 23
                    // cannot occur because i is at most 7 once the count has wrapped.
                    LSADC_Configure_FPGA_Unchunked[7] = (byte)(channel_Sel & 0xFF);
                    LSADC_Configure_FPGA_Unchunked[8] = (byte)((channel_Sel >> 8) & 0xFF);
                    LSADC_Configure_FPGA_Unchunked[9] = (byte)((channel_Sel >> 16) & 0xFF);
                    // Byte 10 carries the count and clock byte built above, not bits 24 to 31 of
                    // channel_Sel.
                    LSADC_Configure_FPGA_Unchunked[10] = (byte)ConfiguredChannel;

                    // The WriteReg result is not checked, and the method returns nothing, so a
                    // failed write shows up only wherever WriteReg itself reports it.
                    _pdControllerObj.WriteReg(0xD5, 0, LSADC_Configure_FPGA_Unchunked, LSADC_Configure_FPGA_Unchunked.Length, MethodBase.GetCurrentMethod().Name);
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + "-> No LSADC channels configured ", DebLogIdentifierHost.Debmsg_Dll);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Sends an 8-byte packet with byte 3 set to 0xA8, and puts the caller's byte, 1 by
        /// default, into byte 7. Exceptions here are logged under DebugModeType.TBD, not
        /// DebugWithDebLogger.
        /// </summary>
        public void EnableLSADCAverager(Byte averageInPoint = 1)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                byte[] bEnableAverager = new byte[] { 0xFE, 0x81, 0x02, 0xA8, 0x03, 0x00, 0x00, 0x00 };
                bEnableAverager[7] = averageInPoint;
                _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bEnableAverager, bEnableAverager.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Same 8-byte shape as the averager packet, with byte 3 set to 0x14. The mode byte,
        /// default 0, goes unchanged into byte 7. The local array keeps the averager's name but
        /// this is a separate packet.
        /// </summary>
        public void SetLSADCOperationMode(Byte operationMode = 0)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                byte[] bEnableAverager = new byte[] { 0xFE, 0x81, 0x02, 0x14, 0x02, 0x00, 0x00, 0x00 };
                bEnableAverager[7] = operationMode;
                _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bEnableAverager, bEnableAverager.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Builds a three-bit enable mask in byte 7 of an 8-byte packet: bit 0 for ADC0, bit 1 for
        /// ADC1, bit 2 for ADC2. All false still sends a zero mask.
        /// </summary>
        public void EnableLSADCs(Boolean enLSADC0, Boolean enLSADC1, Boolean enLSADC2, Boolean enQC)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;
                byte bEnableLSADC0 = 0x01;
                byte bEnableLSADC1 = 0x02;
                byte bEnableLSADC2 = 0x04;

                byte[] bEnableLSADCWithGOSAB = new byte[] { 0xFE, 0x81, 0x02, 0x18, 0x02, 0x00, 0x00, 0x00 };
                uint uiTemp = 0;
                if (enLSADC0) uiTemp |= bEnableLSADC0;
                if (enLSADC1) uiTemp |= bEnableLSADC1;
                // enLSADC2 and enQC both map to bit 2, so either flag alone enables the third ADC.
                // Passing (false, false, false, true) gives byte 7 = 0x04.
                if (enLSADC2 | enQC) uiTemp |= bEnableLSADC2;
                bEnableLSADCWithGOSAB[7] = (byte)uiTemp;
                _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bEnableLSADCWithGOSAB, bEnableLSADCWithGOSAB.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Sends up to four 11-byte packets for the chosen ADC, one per channel pair, with byte 3
        /// stepping by 4 through a range reserved for that ADC. An adcNum outside 0 to 2 matches no
        /// case, so nothing is written and nothing is logged.
        /// </summary>
        public void ConfigureSampleRate(Byte adcNum, Int32 subSamplingRatio)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                // Each pair's label is appended to the method name to form WriteReg's log text, so
                // the controller's own logging can tell the channel pairs apart.
                string strMesg = String.Empty;
                byte[] bPPS_LSADC_Config_NSS = null;
                #region PPS ADC configurations of NSS
                // Case 0 uses byte-3 values 0x20 to 0x2C, case 1 uses 0x30 to 0x3C, and case 2
                // uses 0x40 to 0x4C, each in steps of 4.
                switch (adcNum)
                {
                    case 0:
                        #region adc0
                        strMesg = "CH0[PORTB]: VBUS Current, CH1[PORTB]: CC2 Current";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x20, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        // Only the low 16 bits of the ratio are used, and they are written twice,
                        // low byte first, in bytes 7-8 and again in 9-10. A ratio of 1000 (0x03E8)
                        // gives E8 03 E8 03. A ratio of 70000 keeps only 0x1170.
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        // The packets are written one after another with no result check. If one
                        // WriteReg throws, the remaining pairs of this ADC are skipped and the
                        // exception is logged.
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2[PORTB]: CC1 Current, CH3[PORTA]: VBUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x24, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH4[PORTA]: CC2 Voltage, CH5[PORTA]: CC1 Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x28, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH6[PORTA]: EXT VBUS Voltage, CH7: Free channel";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x2C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                    case 1:
                        #region adc1
                        strMesg = "CH0[PORTA]: VBUS Current, CH1[PORTA]: CC2 Current";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x30, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2[PORTA]: CC1 Current, CH3[PORTB]: VBUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x34, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH4[PORTB]: CC2 Voltage, CH5[PORTB]: CC1 Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x38, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        // In this packet only bytes 7 and 8 get the ratio, so bytes 9 and 10 go
                        // out as zero.
                        strMesg = "CH6[PORTB]: EXT VBUS Voltage, CH7: FUNC out";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x3C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                    case 2:
                        #region adc2
                        strMesg = "CH0: DPLUS Voltage, CH1: DMINUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x40, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2: DPLUS Current, CH3: EXT Connector";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x44, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        // For the fifth pair of ADC2, only bytes 7 and 8 are filled. Bytes 9 and
                        // 10 stay zero.
                        strMesg = "CH4: MA ADC Port2, CH5: FREE ADC";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x48, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(subSamplingRatio & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((subSamplingRatio >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        // No payload byte is set here, so this last packet for ADC2 sends byte 3 =
                        // 0x4C followed by zeros.
                        strMesg = "CH6: FREE ADC, CH7: FREE ADC";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x4C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Same structure as ConfigureSampleRate but with its own byte-3 ranges: 0x54 to 0x60 for
        /// ADC0, 0x64 to 0x70 for ADC1, 0x74 to 0x80 for ADC2. Each packet carries quanData's low
        /// 16 bits, and any other adcNum writes nothing.
        /// </summary>
        public void ConfigureQuantizer(Byte adcNum, Int32 quanData)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                string strMesg = String.Empty;
                byte[] bPPS_LSADC_Config_NSS = null;
                #region PPS ADC configurations of NSS
                switch (adcNum)
                {
                    case 0:
                        #region adc0
                        strMesg = "CH0[PORTB]: VBUS Current, CH1[PORTB]: CC2 Current";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x54, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        // A quanData of 300 (0x012C) gives 2C 01 2C 01 in bytes 7 to 10. Negative
                        // values are also masked to 16 bits: -1 becomes FF FF.
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2[PORTB]: CC1 Current, CH3[PORTA]: VBUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x58, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH4[PORTA]: CC2 Voltage, CH5[PORTA]: CC1 Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x5C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH6[PORTA]: EXT VBUS Voltage, CH7: Free channel";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x60, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                    case 1:
                        #region adc1
                        strMesg = "CH0[PORTA]: VBUS Current, CH1[PORTA]: CC2 Current";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x64, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2[PORTA]: CC1 Current, CH3[PORTB]: VBUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x68, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH4[PORTB]: CC2 Voltage, CH5[PORTB]: CC1 Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x6C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH6[PORTB]: EXT VBUS Voltage, CH7: FUNC out";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x70, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                    case 2:
                        #region adc2
                        strMesg = "CH0: DPLUS Voltage, CH1: DMINUS Voltage";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x74, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        strMesg = "CH2: DPLUS Current, CH3: EXT Connector";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x78, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        bPPS_LSADC_Config_NSS[9] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[10] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        // As in the sample-rate method, the fifth ADC2 packet fills only bytes 7
                        // and 8.
                        strMesg = "CH4: MA ADC Port2, CH5: FREE ADC";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x7C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        bPPS_LSADC_Config_NSS[7] = (byte)(quanData & 0xff);
                        bPPS_LSADC_Config_NSS[8] = (byte)((quanData >> 8) & 0xff);
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);

                        // Sends byte 3 = 0x80 with an all-zero payload.
                        strMesg = "CH6: FREE ADC, CH7: FREE ADC";
                        bPPS_LSADC_Config_NSS = new byte[] { 0xFE, 0x81, 0x02, 0x80, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bPPS_LSADC_Config_NSS, bPPS_LSADC_Config_NSS.Length, MethodBase.GetCurrentMethod().Name + strMesg);
                        #endregion
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Turns the channel list into one-bit-per-channel masks in bytes 7, 8 and 9, one byte per
        /// channel group, and sends them in a single 10-byte packet. The groups and offsets (0, 8,
        /// 16) match those in ConfigureLSADC, but this method lists two more channels in each of
        /// the first two groups.
        /// </summary>
        public void EnableSubSamplerForLSADCs(List<C2Gen2_LSADC_Channel> c2Gen2ChannelList)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                // Bytes 7 to 9 start at zero, so an empty list still writes a packet with every
                // channel cleared.
                byte[] bEnableSubSampler = new byte[] { 0xFE, 0x81, 0x02, 0x1C, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00 };
                int getList = 0;
                int channelPosistion = 0;
                // Each bit is ORed into its byte, so a duplicate entry has no further effect, and
                // the order of the list does not matter here.
                for (int enableChlList=0;enableChlList < c2Gen2ChannelList.Count; enableChlList++)
                {
                    // A channel that matches no case is skipped without logging.
                    switch (c2Gen2ChannelList[enableChlList]){
                        case C2Gen2_LSADC_Channel.LSADC_0_Layout_2_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_0_Layout_1_PortB:
                        case C2Gen2_LSADC_Channel.LSADC_1_Layout_2_PortB:
                        case C2Gen2_LSADC_Channel.LSADC_1_Layout_1_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_0_Layout_1_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C1:
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C3:
                        case C2Gen2_LSADC_Channel.LSADC_1_Layout_2_PortA:
                            getList = 0;
                            // The bit number is the enum value minus the group offset. If the
                            // value were 3, bit 3 (0x08) would be set. A position of 8 or more has
                            // its bit cut off when the result is cast to byte.
                            channelPosistion = (int)c2Gen2ChannelList[enableChlList] - getList;
                            bEnableSubSampler[7] = (byte)(bEnableSubSampler[7] | (1 << channelPosistion));
                            break;
                        case C2Gen2_LSADC_Channel.LSADC_2_Layout_2_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_2_Layout_1_PortB:
                        case C2Gen2_LSADC_Channel.LSADC_3_Layout_2_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_3_Layout_1_PortB:
                        case C2Gen2_LSADC_Channel.LSADC_2_Layout_1_PortA:
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1CC_QD_C2:
                        case C2Gen2_LSADC_Channel.LSADC_3_Layout_2_PortB:
                        case C2Gen2_LSADC_Channel.LSADC_2_Layout_2_PortB:
                            // The second group subtracts 8 and writes into byte 8. A value of 10
                            // would set bit 2 (0x04).
                            getList = 8;
                            channelPosistion = (int)c2Gen2ChannelList[enableChlList] - getList;
                            bEnableSubSampler[8] = (byte)(bEnableSubSampler[8] | (1 << channelPosistion));
                            break;
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C4:
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C5:
                        case C2Gen2_LSADC_Channel.LSADC_Port2Port1VBUS_QD_C6:
                            // The third group subtracts 16 and writes into byte 9.
                            getList = 16;
                            channelPosistion = (int)c2Gen2ChannelList[enableChlList] - getList;
                            bEnableSubSampler[9] = (byte)(bEnableSubSampler[9] | (1 << channelPosistion));
                            break;
                    }
                }
                _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bEnableSubSampler, bEnableSubSampler.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Sends one 10-byte packet with a 0 or 1 flag per ADC. The byte order is reversed: ADC0
        /// uses byte 9, ADC1 byte 8, and ADC2 byte 7.
        /// </summary>
        public void EnableQuantizerForLSADCs(Boolean isLSADC0, Boolean isLSADC1, Boolean isLSADC2)
        {
            try
            {
                byte DMAAddrC2Gen2 = 0xD5;

                // Byte 3 here is 0x50, which is four below the first packet ConfigureQuantizer
                // sends for ADC0.
                byte[] bEnableQuantizer = new byte[] { 0xFE, 0x81, 0x02, 0x50, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00 };

                if (isLSADC0)
                    bEnableQuantizer[9] = 0x01;
                if (isLSADC1)
                    bEnableQuantizer[8] = 0x01;
                if (isLSADC2)
                    bEnableQuantizer[7] = 0x01;
                _pdControllerObj.WriteReg(DMAAddrC2Gen2, 0, bEnableQuantizer, bEnableQuantizer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
        }
        /// <summary>
        /// Byte 1 chooses the port: 0x01 for port 1, 0x81 for port 2. Any other number leaves 0x00.
        /// Byte 7 is 0x05 when bStSp is true and 0 otherwise. The existing remark about stopping
        /// the timer before a CC request applies to that byte.
        /// </summary>
        public Boolean ConfigCClinePktStreaming_TimeStartStop(Boolean bStSp, Int32 iPortNumber = 1)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0xFE, 0x00, 0x02, 0x90, 0x00, 0x00, 0x00, 0x00};

                if (iPortNumber == 1)
                    bDataToTransfer[1] = 0x01;
                if (iPortNumber == 2)
                    bDataToTransfer[1] = 0x81;
                //CC Timer Stop befoe start CC Request.
                if (bStSp) bDataToTransfer[7] = 0x05;
                _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
                // The 10 ms pause after the write holds up the calling thread before the method
                // returns, so back-to-back calls are spaced by at least that much.
                Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends a 4-byte packet. Byte 1 is the port, chosen as in the timer method above, and byte
        /// 3 is 1 to start or 0 to stop. Unlike the timer method, it does not wait after writing.
        /// </summary>
        public Boolean ConfigCClinePktStreamMsg_StartStop(Boolean bStSp, Int32 iPortNumber = 1)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0xFE, 0x00, 0x06, 0x00 };
                if (iPortNumber == 1)
                    bDataToTransfer[1] = 0x01;
                else if (iPortNumber == 2)
                    bDataToTransfer[1] = 0x81;

                if (bStSp)
                    bDataToTransfer[3] = 0x01;
                _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends three packets in a fixed order, each led by 0xF1 rather than 0xFE. The last two
        /// differ only in their final byte, 0x02 and then 0x01. The three writes share one log
        /// label, and a throw part-way skips the rest.
        /// </summary>
        public Boolean CClinePktStreaming_TimerReset()
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bDataToTransfer = new byte[] { 0xF1, 0x02, 0x90, 0x00, 0x00, 0x00, 0x02 };
                _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "CC line timer reset");

                bDataToTransfer = new byte[] { 0xF1, 0x02, 0x14, 0x01, 0x00, 0x02 };
                _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "CC line timer reset");

                bDataToTransfer = new byte[] { 0xF1, 0x02, 0x14, 0x01, 0x00, 0x01 };
                _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "CC line timer reset");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        public bool ResetDMAData(BeltaRex.DMAList dmaNum)
        {
            bool bRetval = false;
            try
            {
                // This 3-byte default is sent for any DMAList value not handled below, so an
                // unlisted value still produces a write.
                byte[] bDataToTransfer = new byte[] { 0xF1, 0x00, 0x00 };
                // The four DMA entries send 0xFE 0x01 0x00 followed by an index from 0 to 3. The
                // two HSADC entries send a 9-byte packet whose last byte is 0x01 for reset and
                // 0x00 to clear the reset.
                if (dmaNum == BeltaRex.DMAList.DMA0_CCLinePortA)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x00, 0x00 };
                else if (dmaNum == BeltaRex.DMAList.DMA1_CCLinePortB)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x00, 0x01 };
                else if (dmaNum == BeltaRex.DMAList.DMA2_LSADC_Port_A_B)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x00, 0x02 };
                else if (dmaNum == BeltaRex.DMAList.DMA3_HSADC_AND_LSADC_QD)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x00, 0x03 };
                else if (dmaNum == BeltaRex.DMAList.FPGA_RESET_HSADC)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x02, 0x64, 0x02, 0x00, 0x00, 0x00, 0x01 };
                else if (dmaNum == BeltaRex.DMAList.FPGA_CLEAR_HSADC_RESET)
                    bDataToTransfer = new byte[] { 0xFE, 0x01, 0x02, 0x64, 0x02, 0x00, 0x00, 0x00, 0x00 };

                // The enum name goes into the log label. The WriteReg result is returned.
                bRetval = _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "Reset DMA :" + dmaNum.ToString());
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetval;
        }
        /// <summary>
        /// Packs one 10-byte packet: the operation mode, voltage and current limit as 16-bit
        /// millivolt and milliamp values, then four single-byte options taken from the low byte of
        /// each int argument. The WriteReg result is returned.
        /// </summary>
        public Boolean SetTesterVBUSVoltage(Int32 operationMode, Double dVoltageInV, Double dCurrentFoldbackLimitInA,
            Int32 iVBUSOCP_OUShootEnable, Int32 iPercOfOCPLimt, Int32 iOCPPPSEnalbe, Int32 iTriggerInd)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x38, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                bDataToTransfer[1] = (byte)operationMode;

                // The cast truncates toward zero. 5.0 V gives 5000 (0x1388), while 4.9999 V gives
                // 4999. Only 16 bits are sent, so anything above 65.535 V loses its high bits.
                UInt32 iVoltageInmV = (UInt32)(dVoltageInV * 1000);
                UInt32 iCurrentInmA = (UInt32)(dCurrentFoldbackLimitInA * 1000);

                // 5000 mV goes out as 88 13, and a 3.25 A limit (3250 = 0x0CB2) goes out as B2 0C
                // in bytes 4 and 5.
                bDataToTransfer[2] = (byte)(iVoltageInmV & 0xFF);
                bDataToTransfer[3] = (byte)((iVoltageInmV >> 8) & 0xFF);
                bDataToTransfer[4] = (byte)(iCurrentInmA & 0xFF);
                bDataToTransfer[5] = (byte)((iCurrentInmA >> 8) & 0xFF);
                // Each option is truncated to its low byte. An argument of 256 sends 0.
                bDataToTransfer[6] = (byte)(iVBUSOCP_OUShootEnable);
                bDataToTransfer[7] = (byte)(iPercOfOCPLimt);
                bDataToTransfer[8] = (byte)(iOCPPPSEnalbe);
                bDataToTransfer[9] = (byte)(iTriggerInd);

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                // This reset is redundant, because bRetVal is assigned only by the last statement
                // of the try block, but it keeps the false result explicit.
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }

        /// <summary>
        /// Same layout as the VBUS packet from byte 2 on. Bytes 0 and 1 are fixed at 0x16 0x14, so
        /// there is no operation-mode argument.
        /// </summary>
        public Boolean SetTesterVCONNVoltage(Double dVoltageInV, Double dCurrentFoldbackLimitInA,
            Int32 iVCONNOCP_OUShootEnable, Int32 iPercOfOCPLimt, Int32 iOCPPPSEnalbe, Int32 iTriggerInd)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x14, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // The same truncating conversion is used: 1.2 V gives 1200 mV (B0 04), and a 0.5 A
                // limit gives 500 mA (F4 01).
                UInt32 iVoltageInmV = (UInt32)(dVoltageInV * 1000);
                UInt32 iCurrentInmA = (UInt32)(dCurrentFoldbackLimitInA * 1000);

                bDataToTransfer[2] = (byte)(iVoltageInmV & 0xFF);
                bDataToTransfer[3] = (byte)((iVoltageInmV >> 8) & 0xFF);
                bDataToTransfer[4] = (byte)(iCurrentInmA & 0xFF);
                bDataToTransfer[5] = (byte)((iCurrentInmA >> 8) & 0xFF);
                bDataToTransfer[6] = (byte)(iVCONNOCP_OUShootEnable);
                bDataToTransfer[7] = (byte)(iPercOfOCPLimt);
                bDataToTransfer[8] = (byte)(iOCPPPSEnalbe);
                bDataToTransfer[9] = (byte)(iTriggerInd);

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Byte 3 is 1 for Gen1 and 2 for Gen2. Any other NoiseSel value sends 0.
        /// </summary>
        public Boolean NoiseSelection(BeltaRex.NoiseSel gen)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bDataToTransfer = new byte[] { 0x16, 0x35, 0x01, 0x00 };
                if (gen == BeltaRex.NoiseSel.Gen1)
                    bDataToTransfer[3] = 0x01;
                else if (gen == BeltaRex.NoiseSel.Gen2)
                    bDataToTransfer[3] = 0x02;
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "Noise Selection");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// The flag is inverted. true sends 0x00 in byte 4, and false sends 0x01.
        /// </summary>
        public Boolean EPRForceUnchunkedConfiguration(Boolean isSetUnchunked)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bDataToTransfer = new byte[] { 0x16, 0x35, 0x02, 0x00, 0x00 };
                if (isSetUnchunked == false)
                    bDataToTransfer[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bDataToTransfer, bDataToTransfer.Length, "EPR Force Unchunked configuration");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Builds a variable-length packet: a 7-byte prefix, two bytes each of the message and
        /// extended headers, then each value from GetByteData as four bytes, low byte first. The
        /// packet length therefore grows by four for every value.
        /// </summary>
        public Boolean EPRSourceConfiguration(Boolean isSWConfig, SourceCapability sourceCapabilityObj)
        {
            Boolean bRetVal = false;
            try
            {
                List<byte> EPRSrc_Config = new List<byte>();
                List<UInt32> PDOs = sourceCapabilityObj.GetByteData();
                // BitConverter follows the machine's byte order, which is little-endian on the
                // usual .NET targets. Only the first two bytes of each header are used.
                byte[] bh = BitConverter.GetBytes(sourceCapabilityObj.msgHeader);
                byte[] be = BitConverter.GetBytes(sourceCapabilityObj.extendedHeader);

                EPRSrc_Config.Add(0x16);
                EPRSrc_Config.Add(0x35);
                EPRSrc_Config.Add(0x02);
                EPRSrc_Config.Add(0x01);
                // Byte 4 is 1 when isSWConfig is true and 0 otherwise. Byte 5 is always 0.
                if (isSWConfig) EPRSrc_Config.Add(0x01); else EPRSrc_Config.Add(0x00);
                EPRSrc_Config.Add(0x00);
                // The count is cast to byte, so 256 objects would send 0.
                EPRSrc_Config.Add((byte)sourceCapabilityObj.m_SrcPowerDataObject.Count);
                EPRSrc_Config.Add(bh[0]);
                EPRSrc_Config.Add(bh[1]);
                EPRSrc_Config.Add(be[0]);
                EPRSrc_Config.Add(be[1]);
                // A value of 0x0001912C is appended as 2C 91 01 00.
                for (int i = 0; i < PDOs.Count; i++)
                {
                    EPRSrc_Config.Add((byte)(PDOs[i] & 0xFF));
                    EPRSrc_Config.Add((byte)((PDOs[i] >> 8) & 0xFF));
                    EPRSrc_Config.Add((byte)((PDOs[i] >> 16) & 0xFF));
                    EPRSrc_Config.Add((byte)((PDOs[i] >> 24) & 0xFF));
                }
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, EPRSrc_Config.ToArray(), EPRSrc_Config.Count, "EPR Source Configuration");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends 0x16 0x35 0x02 0x02, then a body that depends on the mode. Default and SW requests
        /// add a mode byte, a zero, an inverted send flag, both headers and the request values.
        /// SetSpecificPOD adds only 0x02 and the PDO number. Any other mode sends just the 4-byte
        /// prefix.
        /// </summary>
        public Boolean EPRRequestMessage(BeltaRex.EPRReqConfiguration eprReqConfig, Boolean isToSendSWConfigData, Byte PDONumber, RequestMessage requestMessageObj)
        {
            Boolean bRetVal = false;
            try
            {
                // The request object is read before the mode is checked, so a null
                // requestMessageObj throws even for SetSpecificPOD.
                List<byte> EPRSrc_Config = new List<byte>();
                List<UInt32> PDOs = requestMessageObj.GetByteData();
                byte[] bh = BitConverter.GetBytes(requestMessageObj.msgHeader);
                byte[] be = BitConverter.GetBytes(requestMessageObj.extendedHeader);

                EPRSrc_Config.Add(0x16);
                EPRSrc_Config.Add(0x35);
                EPRSrc_Config.Add(0x02);
                EPRSrc_Config.Add(0x02);
                // Unlike the source-capabilities packet, no count byte is added here, so the value
                // count can only be inferred from the packet length.
                if (eprReqConfig == BeltaRex.EPRReqConfiguration.DefaultEPRRequest || eprReqConfig == BeltaRex.EPRReqConfiguration.SWEPRRequest)
                {
                    if (eprReqConfig == BeltaRex.EPRReqConfiguration.DefaultEPRRequest)
                        EPRSrc_Config.Add(0x00);
                    else if (eprReqConfig == BeltaRex.EPRReqConfiguration.SWEPRRequest)
                        EPRSrc_Config.Add(0x01);
                    EPRSrc_Config.Add(0x00);
                    // The flag is inverted: isToSendSWConfigData true writes 0x00, and false
                    // writes 0x01.
                    if (isToSendSWConfigData) EPRSrc_Config.Add(0x00); else EPRSrc_Config.Add(0x01);
                    EPRSrc_Config.Add(bh[0]);
                    EPRSrc_Config.Add(bh[1]);
                    EPRSrc_Config.Add(be[0]);
                    EPRSrc_Config.Add(be[1]);
                    for (int i = 0; i < PDOs.Count; i++)
                    {
                        EPRSrc_Config.Add((byte)(PDOs[i] & 0xFF));
                        EPRSrc_Config.Add((byte)((PDOs[i] >> 8) & 0xFF));
                        EPRSrc_Config.Add((byte)((PDOs[i] >> 16) & 0xFF));
                        EPRSrc_Config.Add((byte)((PDOs[i] >> 24) & 0xFF));
                    }
                }
                else if (eprReqConfig == BeltaRex.EPRReqConfiguration.SetSpecificPOD)
                {
                    // Six bytes in total: the prefix, 0x02, then the PDO number passed through
                    // unchanged.
                    EPRSrc_Config.Add(0x02);
                    EPRSrc_Config.Add(PDONumber);
                }
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, EPRSrc_Config.ToArray(), EPRSrc_Config.Count, "EPR Request Message");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends a 6-byte packet in which byte 4 is the source flag and byte 5 the sink flag, each
        /// 0 or 1. Only those two flags go into the packet.
        /// </summary>
        public Boolean EPRModeExitConfiguration(Boolean isSetUnchunked, Boolean isSourceSendEPRModeExit, Boolean isSinkSendEPRModeEixt)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bGetVIFInfo = new byte[] { 0x16, 0x35, 0x02, 0x03, 0x00, 0x00 };
                if (isSourceSendEPRModeExit)
                    bGetVIFInfo[4] = 0x01;
                if (isSinkSendEPRModeEixt)
                    bGetVIFInfo[5] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bGetVIFInfo, bGetVIFInfo.Length, "EPR Mode exit configuration");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Byte 3 selects one of six EPR steps, 0x04 to 0x09, and byte 4 is 1 when isSend is true.
        /// An unlisted EPRConfig value leaves byte 3 at 0x00, which is the same selector
        /// EPRForceUnchunkedConfiguration uses.
        /// </summary>
        public Boolean EPRConfiguration(BeltaRex.EPRConfig eprConfig, Boolean isSend)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bGetVIFInfo = new byte[] { 0x16, 0x35, 0x02, 0x00, 0x00 };
                if (eprConfig == BeltaRex.EPRConfig.EPREntry)
                    bGetVIFInfo[3] = 0x04;
                else if (eprConfig == BeltaRex.EPRConfig.EPREnterModeConfig)
                    bGetVIFInfo[3] = 0x05;
                else if (eprConfig == BeltaRex.EPRConfig.EPREnterSuccededConfig)
                    bGetVIFInfo[3] = 0x06;
                else if (eprConfig == BeltaRex.EPRConfig.EPRSrcCapConfig)
                    bGetVIFInfo[3] = 0x07;
                else if (eprConfig == BeltaRex.EPRConfig.EPRModeWaitConfig)
                    bGetVIFInfo[3] = 0x08;
                else if (eprConfig == BeltaRex.EPRConfig.EPRModeEnterFailedConfig)
                    bGetVIFInfo[3] = 0x09;
                if (isSend)
                    bGetVIFInfo[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bGetVIFInfo, bGetVIFInfo.Length, "EPR configuration");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Byte 4 is a four-way setting from 0 to 3. Any unlisted enum value also sends 0, the same
        /// as DisableEPRBoardSelection.
        /// </summary>
        public Boolean EPRVbusAndELoadControlConfig(BeltaRex.EPRVbusEloadConfig eprVbusEloadConfig)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bGetVIFInfo = new byte[] { 0x16, 0x35, 0x02, 0x0A, 0x00 };
                if (eprVbusEloadConfig == BeltaRex.EPRVbusEloadConfig.DisableEPRBoardSelection)
                    bGetVIFInfo[4] = 0x00;
                else if (eprVbusEloadConfig == BeltaRex.EPRVbusEloadConfig.VbusOFFEloadOFF)
                    bGetVIFInfo[4] = 0x01;
                else if (eprVbusEloadConfig == BeltaRex.EPRVbusEloadConfig.VbusONEloadOFF)
                    bGetVIFInfo[4] = 0x02;
                else if (eprVbusEloadConfig == BeltaRex.EPRVbusEloadConfig.VbusOFFEloadON)
                    bGetVIFInfo[4] = 0x03;
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bGetVIFInfo, bGetVIFInfo.Length, "EPR Vbus and Eload control configuration");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends only the three bytes 0x16 0x35 0x03, without selector or payload, and returns the
        /// WriteReg result.
        /// </summary>
        public Boolean StopTestExecution()
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bGetVIFInfo = new byte[] { 0x16, 0x35, 0x03 };
                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bGetVIFInfo, bGetVIFInfo.Length, "Stop Test Eecution");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// The method only writes. It sends four settings in bytes 4 to 7, reads nothing back, and
        /// returns only the WriteReg result.
        /// </summary>
        public Boolean GetVIFInfo(Boolean isGRLSPLCableUsed, USBPDDeviceType usbPDDeviceType,
            bool isCaptiveCableValue, bool isSOPPCapableValue)
        {
            Boolean bRetVal = false;
            try
            {
                byte[] bGetVIFInfo = new byte[] { 0x16, 0x35, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00 };
                if (isGRLSPLCableUsed) bGetVIFInfo[4] = 0x01;
                // Maps the six named device types to 0 to 5. Any other value falls through to the
                // else branch and sends 6.
                if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_NONE)
                    bGetVIFInfo[5] = 0x00;
                else if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_RESERVED)
                    bGetVIFInfo[5] = 0x01;
                else if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_HUB)
                    bGetVIFInfo[5] = 0x02;
                else if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_PERIPHERAL)
                    bGetVIFInfo[5] = 0x03;
                else if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_CABLE_PD_3_0_OR_LOWER)
                    bGetVIFInfo[5] = 0x04;
                else if (usbPDDeviceType == USBPDDeviceType.USBPDDeviceType_CABLE_PD_3_1)
                    bGetVIFInfo[5] = 0x05;
                else
                    bGetVIFInfo[5] = 0x06;
                // Bytes 6 and 7 are 0 or 1 flags for the last two arguments.
                if (isCaptiveCableValue)
                    bGetVIFInfo[6] = 0x01;
                if (isSOPPCapableValue)
                    bGetVIFInfo[7] = 0x01;

                bRetVal = _pdControllerObj.WriteReg(0xD5, 0, bGetVIFInfo, bGetVIFInfo.Length, "Get VIF Info");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Read the PPS firmware version
        /// </summary>
        /// <returns>(Return "" if there is exception occurs</returns>
        public String GetPPSFWVersion()
        {
            String strRetVal = "";
            try
            {
                // The four bytes are handed to ReadReg by ref, so after the call the array can be
                // a different array, and its length is not fixed by this initializer.
                byte[] bReadFWMessage = new byte[] { 0xFC, 0x00, 0xE1, 0xD2 };
                // The empty string is passed as the controller's log label, and the third argument
                // is false.
                bool bOPStaus = _pdControllerObj.ReadReg(ref bReadFWMessage, "", false);
                for (int i = 0; i < bReadFWMessage.Length; i++)
                {
                    // The non-short-circuit & still works as a plain test here. When the read
                    // fails, the loop adds nothing and the result stays empty.
                    if (bReadFWMessage[i] != 0 & bOPStaus)
                    {
                        // Zero bytes are skipped, not treated as a terminator, so the bytes 0x41
                        // 0x00 0x42 produce "AB".
                        strRetVal += Convert.ToChar(bReadFWMessage[i]).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            finally
            {
                // This runs on both the success and the exception path, so a version line is
                // always logged, possibly with an empty value.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, "PPS firmware version:" + strRetVal, DebLogIdentifierHost.Debmsg_Dll);
            }
            return strRetVal;
        }
        /// <summary>
        /// Sends 0x16 0x37 0x00 with selector 0x00 and then 1 or 0. Other methods below reuse this
        /// 5-byte shape with selectors 0x02, 0x03, 0x04, 0x06 and 0x07.
        /// </summary>
        public Boolean SetVBUSCapacitance(Boolean bEnableVBUSCap)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x00, 0x00 };
                if (bEnableVBUSCap)
                    bDataToTransfer[4] = 0x01;

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Same shape with selector 0x02. true sends 1 in byte 4.
        /// </summary>
        public Boolean SetCCCapLoad(Boolean bEnableCCCapLoad)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x02, 0x00 };
                if (bEnableCCCapLoad)
                    bDataToTransfer[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Same shape with selector 0x03. true sends 1 in byte 4.
        /// </summary>
        public Boolean SetThumbScrewDetection(Boolean bEnableThumbScrew)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x03, 0x00 };
                if (bEnableThumbScrew)
                    bDataToTransfer[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// The value is inverted: the packet starts with 0x01, and enabling sends 0x00. Selector
        /// 0x04 is also used by SetUSB and SetEloadVCONNVoltageController, where true sends 0x01
        /// and not 0x00.
        /// </summary>
        public Boolean SetVBUSSwitch(Boolean bEnableTypeCVBUSSwitch)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x04, 0x01 };
                if (bEnableTypeCVBUSSwitch)
                    bDataToTransfer[4] = 0x00;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Selector 0x04 again, with true sending 0x01. This is the same byte SetVBUSSwitch sends
        /// for false, so each call to either method writes that one selector.
        /// </summary>
        public Boolean SetUSB(Boolean bPPSUSB)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x04, 0x00 };
                if (bPPSUSB)
                    bDataToTransfer[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Builds the same bytes as SetUSB: selector 0x04, and 0x01 when the flag is true.
        /// </summary>
        public Boolean SetEloadVCONNVoltageController(Boolean isFPGACtrl)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x04, 0x00 };
                if (isFPGACtrl)
                    bDataToTransfer[4] = 0x01;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Selector 0x07. The channel number is truncated to its low byte, so 256 sends 0. It is
        /// not range-checked here.
        /// </summary>
        public Boolean SetVCONNSenseSwitch(Int32 iChannel)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x07, 0x00 };
                bDataToTransfer[4] = (byte)(iChannel);
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Selector 0x06, with the channel truncated to one byte in the same way as the sense
        /// switch.
        /// </summary>
        public Boolean SetVCONNPowerSwitch(Int32 iChannel)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x00, 0x06, 0x00 };
                bDataToTransfer[4] = (byte)(iChannel);
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends an 11-byte packet with selector 0x06 in byte 3. Three 16-bit limits go low byte
        /// first into bytes 4 to 9, and a control byte goes in byte 10. The limits are always sent;
        /// the flags in byte 10 mark which ones are meant to be applied.
        /// </summary>
        public Boolean SetEloadVCONNLimit(UInt32 minVoltLimit, UInt32 maxVoltLimit, UInt32 maxCurLimit,
            Boolean isSetMinVolt, Boolean isSetMaxVolt, Boolean isSetMaxCur, Error_Clear error_Clear)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bStageAVoltCurControl = new byte[] { 0x16, 0x37, 0x01, 0x06, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
                // Only the low 16 bits of each UInt32 limit are sent. A limit of 70000 goes out as
                // 0x1170.
                bStageAVoltCurControl[4] = (byte)(minVoltLimit & 0xFF);
                bStageAVoltCurControl[5] = (byte)((minVoltLimit >> 8) & 0xFF);
                bStageAVoltCurControl[6] = (byte)(maxVoltLimit & 0xFF);
                bStageAVoltCurControl[7] = (byte)((maxVoltLimit >> 8) & 0xFF);
                bStageAVoltCurControl[8] = (byte)(maxCurLimit & 0xFF);
                bStageAVoltCurControl[9] = (byte)((maxCurLimit >> 8) & 0xFF);
                byte iErrorType = 0x00;
                byte iBitMap = 0x00;
                // Each limit has a two-bit field: 0x03 for minimum voltage, 0x0C for maximum
                // voltage, 0x30 for maximum current. The error-clear code supplies the top two
                // bits, so the fields never overlap.
                if (isSetMinVolt)
                {
                    iBitMap = (byte)(iBitMap | 0x03);
                }
                if (isSetMaxVolt)
                {
                    iBitMap = (byte)(iBitMap | 0x0C);
                }
                if (isSetMaxCur)
                {
                    iBitMap = (byte)(iBitMap | 0x30);
                }
                // For min-voltage and max-current set with OC_OT: 0x03 | 0x30 | 0x80 = 0xB3 in
                // byte 10.
                iErrorType = GetErrorClear(error_Clear);
                iBitMap = (byte)(iBitMap | iErrorType);
                bStageAVoltCurControl[10] = iBitMap;

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bStageAVoltCurControl, bStageAVoltCurControl.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Same packet as the VCONN limit method but with selector 0x05. Before writing, it may
        /// also change the static PD_Controller.CommPORT.
        /// </summary>
        public Boolean SetEloadVBUSLimit(UInt32 minVoltLimit, UInt32 maxVoltLimit, UInt32 maxCurLimit,
            Boolean isSetMinVolt, Boolean isSetMaxVolt, Boolean isSetMaxCur, Error_Clear error_Clear, ControllerPort port = ControllerPort.CommPortA)
        {
            Boolean bRetVal = false;
            try
            {
                // CommPORT is static, so the change affects every PD_Controller user and stays in
                // place after this call. A port value other than A or B leaves the existing
                // setting alone, and so does an exception thrown later in this method.
                if (port == ControllerPort.CommPortA)
                    BeltaRex.PD_Controller.CommPORT = BeltaRex.CommunicationPORT.Port_A_Comm;
                if (port == ControllerPort.CommPortB)
                    BeltaRex.PD_Controller.CommPORT = BeltaRex.CommunicationPORT.Port_B_Comm;
                byte dmaAddr = 0xD5;
                byte[] bStageAVoltCurControl = new byte[] { 0x16, 0x37, 0x01, 0x05, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
                bStageAVoltCurControl[4] = (byte)(minVoltLimit & 0xFF);
                bStageAVoltCurControl[5] = (byte)((minVoltLimit >> 8) & 0xFF);
                bStageAVoltCurControl[6] = (byte)(maxVoltLimit & 0xFF);
                bStageAVoltCurControl[7] = (byte)((maxVoltLimit >> 8) & 0xFF);
                bStageAVoltCurControl[8] = (byte)(maxCurLimit & 0xFF);
                bStageAVoltCurControl[9] = (byte)((maxCurLimit >> 8) & 0xFF);
                byte iErrorType = 0x00;
                byte iBitMap = 0x00;
                if (isSetMinVolt)
                {
                    iBitMap = (byte)(iBitMap | 0x03);
                }
                if (isSetMaxVolt)
                {
                    iBitMap = (byte)(iBitMap | 0x0C);
                }
                if (isSetMaxCur)
                {
                    iBitMap = (byte)(iBitMap | 0x30);
                }
                // With all three flags set and Error_Clear.None, byte 10 is 0x3F.
                iErrorType = GetErrorClear(error_Clear);
                iBitMap = (byte)(iBitMap | iErrorType);
                bStageAVoltCurControl[10] = iBitMap;

                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bStageAVoltCurControl, bStageAVoltCurControl.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Maps each of the four listed Error_Clear values to a code using only bits 6 and 7, which
        /// the callers OR into their bitmap. An unlisted value returns 0, the same as None.
        /// </summary>
        private byte GetErrorClear(Error_Clear error_Clear)
        {
            byte bErrorType = 0;
            try
            {
                switch (error_Clear)
                {
                    case Error_Clear.None:
                        bErrorType = 0x00;
                        break;
                    case Error_Clear.OC_OT__PDO_READ:
                        bErrorType = 0xC0;
                        break;
                    case Error_Clear.PDO_READ:
                        bErrorType = 0x40;
                        break;
                    case Error_Clear.OC_OT:
                        bErrorType = 0x80;
                        break;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bErrorType;
        }
        /// <summary>
        /// Sends 0x16 0x37 0x03 0x00 0x01, then the step count truncated to one byte in byte 5. A
        /// count of 300 sends 44 (0x2C).
        /// </summary>
        public Boolean SetMFiConfigControl(Int32 increSteps)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x03, 0x00, 0x01, 0x00 };
                bDataToTransfer[5] = (byte)increSteps;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Byte 5 is the configuration index as a single byte, followed by the current and the step
        /// duration as 16-bit values, low byte first.
        /// </summary>
        public Boolean SetMFiCurrentConfigurationl(Int32 configIndex, UInt32 curValInmA, UInt32 stepDurationInmSec)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x03, 0x01, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00 };
                bDataToTransfer[5] = (byte)configIndex;
                // 1500 mA goes out as DC 05 and a 200 ms step as C8 00. Values above 65535 lose
                // their high bits.
                bDataToTransfer[6] = (byte)(curValInmA & 0xFF);
                bDataToTransfer[7] = (byte)((curValInmA >> 8) & 0xFF);
                bDataToTransfer[8] = (byte)(stepDurationInmSec & 0xFF);
                bDataToTransfer[9] = (byte)((stepDurationInmSec >> 8) & 0xFF);
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TBD, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
        /// <summary>
        /// Sends selector 0x02 within the 0x03 group and the ExecutionState value cast to one byte
        /// in byte 4, with no check of the enum value.
        /// </summary>
        public Boolean SetMFiExecution(ExecutionState execStates)
        {
            Boolean bRetVal = false;
            try
            {
                byte dmaAddr = 0xD5;
                byte[] bDataToTransfer = new byte[] { 0x16, 0x37, 0x03, 0x02, 0x00 };
                bDataToTransfer[4] = (byte)execStates;
                bRetVal = _pdControllerObj.WriteReg(dmaAddr, 0, bDataToTransfer, bDataToTransfer.Length, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DebugWithDebLogger, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Debmsg_Dll);
            }
            return bRetVal;
        }
    }
}
