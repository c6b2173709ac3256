/*
 * Builds short command byte sequences for the tester's controller and sends them with WriteReg to
 * I2C address 0xD5, register 0x00, as part of the partial PD_Controller class. Most public methods
 * turn an enum or flag into a fixed byte array whose first byte selects the controller command and
 * whose later bytes are its arguments. They then write the array and wait briefly before returning
 * WriteReg's result. SetControllerConfiguration hands its VBUS modes to the VBUS voltage setters
 * instead. SetStreamerBufferSize also updates the Ethernet data buffer size and the real-time ADC
 * decode timer on the host side. Exceptions are caught in each method, logged through m_DebugLog,
 * and turned into a false return.
 */
using AppFrameWork;
using System;
using System.Threading;
using System.Management;
using SelvaDex;

namespace BeltaRex
{
    public partial class PD_Controller
    {
        /// <summary>
        /// Turns one ControllerConfigEnum value into its command bytes through a long if/else
        /// chain, then does one common write at the end. Most branches only choose wBuffer, and the
        /// arrays run from one byte (e.g. 0x36 alone) to nine (PPS_TIMER_90ms). The
        /// VDM_MODE_ALL_RESPONSE_ENABLE and three VBUS_*_Config branches return early through the
        /// VBUS voltage setters. The two GEN2_PHY cap branches issue extra writes before the common
        /// one.
        /// </summary>
        public bool SetControllerConfiguration(ControllerConfigEnum tMode)
        {
            // Stays false unless the final WriteReg reports success or an early-return setter
            // supplies its own result.
            bool ret_val = false;
            try
            {
                // Every command in this file targets this same I2C address and register offset, so
                // the payload alone picks the operation.
                byte i2c_wAddress = 0xD5;
                byte i2c_RegAddr = 0x00;
                // Default payload is a one-byte zero array. A mode not matched below keeps it, and
                // the common write still sends that single zero byte. The four
                // CPU_ANALOG_ON_RESET_GPIO branches overwrite its only element in place, so they
                // also send exactly one byte.
                byte[] wBuffer = new byte[1];

                // The first matching branch wins. Several modes map to identical bytes, for
                // example TESTER_RESPONSE_ALL, TESTER_RESPONSE_ALL_PDC_PSR and EMARKER_DISABLE all
                // send 5A 00 00 00 00. Only the log text, which carries the enum name, tells such
                // calls apart.
                if (tMode == ControllerConfigEnum.GENERAL_RESET)
                {
                    // The leading 20 is decimal, i.e. 0x14, the same command byte used by
                    // LOW_SPEED and HIGH_SPEED. The second byte picks the sub-setting: 00, 03, 04,
                    // 05 here and 0C for USBCOMMCONTROL_CLK_DEFAULT.
                    wBuffer = new byte[] { 20, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.USBCOMMCONTROL_BMC5_CLK)
                {
                    wBuffer = new byte[] { 20, 0x03 };
                }
                else if (tMode == ControllerConfigEnum.USBCOMMCONTROL_CLK_SELECTION)
                    wBuffer = new byte[] { 20, 0x04 };
                else if (tMode == ControllerConfigEnum.CPU_ANALOG_ADC_5P5)
                    wBuffer = new byte[] { 20, 0x05 };
                else if (tMode == ControllerConfigEnum.CPU_ANALOG_ON_RESET_GPIO_Reset)
                    wBuffer[0] = 0x10;
                else if (tMode == ControllerConfigEnum.CPU_ANALOG_ON_RESET_GPIO_UnReset)
                    wBuffer[0] = 0x11;
                else if (tMode == ControllerConfigEnum.CPU_ANALOG_ON_RESET_GPIO_SetHigh)
                    wBuffer[0] = 0x12;
                else if (tMode == ControllerConfigEnum.CPU_ANALOG_ON_RESET_GPIO_SetLow)
                    wBuffer[0] = 0x0E;
                else if (tMode == ControllerConfigEnum.TRAFFIC_GEN_ACTIVE_HIGH_CC1)
                    wBuffer = new byte[] { 0x17, 0x00 };
                else if (tMode == ControllerConfigEnum.TRAFFIC_GEN_ACTIVE_HIGH_CC2)
                    wBuffer = new byte[] { 0x17, 0x01 };
                else if (tMode == ControllerConfigEnum.TRAFFIC_GEN_ACTIVE_LOW_CC1)
                    wBuffer = new byte[] { 0x17, 0x02 };
                else if (tMode == ControllerConfigEnum.TRAFFIC_GEN_ACTIVE_LOW_CC2)
                    wBuffer = new byte[] { 0x17, 0x03 };
                else if (tMode == ControllerConfigEnum.BMC_WAIT_3479)
                    wBuffer = new byte[] { 0x18, 0x00 };
                else if (tMode == ControllerConfigEnum.BMC_WAIT_312_500)
                    wBuffer = new byte[] { 0x18, 0x01 };
                else if (tMode == ControllerConfigEnum.BMC_Send_Data_316_78)
                    wBuffer = new byte[] { 0x18, 0x04 };
                else if (tMode == ControllerConfigEnum.BMC_Send_Data_416_25)
                    wBuffer = new byte[] { 0x18, 0x02 };
                else if (tMode == ControllerConfigEnum.BMC_Rx_EN)
                    wBuffer = new byte[] { 0x18, 0x05 };
                else if (tMode == ControllerConfigEnum.USBPDPHY_ENABLE)
                    wBuffer = new byte[] { 0x1C, 0x0B };
                else if (tMode == ControllerConfigEnum.PHY_DATA_VERIFICATION_16_01)
                    wBuffer = new byte[] { 0x19, 0x00 };
                else if (tMode == ControllerConfigEnum.PHY_DATA_VERIFICATION_20_4)
                    wBuffer = new byte[] { 0x19, 0x01 };
                else if (tMode == ControllerConfigEnum.PHY_DATA_VERIFICATION_DIS)
                    wBuffer = new byte[] { 0x19, 0x02 };
                else if (tMode == ControllerConfigEnum.BMC_Mask_VBus_LDO_drop_detect)
                    wBuffer = new byte[] { 0x1A, 0x00 };
                else if (tMode == ControllerConfigEnum.BMC_Mask_VBUS_3V_present)
                    wBuffer = new byte[] { 0x1A, 0x01 };
                else if (tMode == ControllerConfigEnum.BMC_Mask_VBUS_DROP) wBuffer = new byte[] { 0x1A, 0x02 };
                else if (tMode == ControllerConfigEnum.HPD_Extend_Mask_En) wBuffer = new byte[] { 0x1B, 0x03 };
                else if (tMode == ControllerConfigEnum.Expert_Mode_ERP1p0_16) wBuffer = new byte[] { 0x1C, 0x06 };
                else if (tMode == ControllerConfigEnum.Manual_Psource_OCP) wBuffer = new byte[] { 0x1C, 0x0A };
                else if (tMode == ControllerConfigEnum.HRESET_REPETITION_3_TIME)
                    wBuffer = new byte[] { 0x1D, 0x00 };
                else if (tMode == ControllerConfigEnum.HRESET_REPETITION_2_TIME)
                    wBuffer = new byte[] { 0x1D, 0x01 };
                else if (tMode == ControllerConfigEnum.HRESET_REPETITION_1_TIME)
                    wBuffer = new byte[] { 0x1D, 0x02 };
                else if (tMode == ControllerConfigEnum.HRESET_REPETITION_DISABLE)
                    wBuffer = new byte[] { 0x1D, 0x06 };
                else if (tMode == ControllerConfigEnum.AUTO_CRC_HW_DISABLE_REDAH)
                    wBuffer = new byte[] { 0x60, 0x00 };
                else if (tMode == ControllerConfigEnum.AUTO_CRC_HW_DISABLE_REDAH_SIDEBAND)
                    wBuffer = new byte[] { 0x60, 0x01 };
                else if (tMode == ControllerConfigEnum.AUTO_CRC_HW_DISABLE_FAST_MODE)
                    wBuffer = new byte[] { 0x60, 0x02 };
                else if (tMode == ControllerConfigEnum.AUTO_CRC_HW_DISABLE_FAST_MODE_SIDEBAND)
                    wBuffer = new byte[] { 0x60, 0x03 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE)
                    wBuffer = new byte[] { 0x5A, 0x08, 0x00, 0x00, 0x10 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_ALL)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x00, 0x00, 0x00 }; //0 - Send all packets
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_CLEAR_HARD_RESET)
                    wBuffer = new byte[] { 0x5A, 0x09, 0x00, 0x00, 0x00 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE_NO_SR)
                    wBuffer = new byte[] { 0x5A, 0x01, 0x00, 0x00, 0x10 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE_PDC_PSR)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x00, 0x00, 0x10 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_ALL_PDC_PSR)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x00, 0x00, 0x00 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE_PDC_PSR_BYPASS_HR)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x01, 0x00, 0x00 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_ALL_BYPASS_HR_R_X)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x00, 0x00, 0x00 };
                else if (tMode == ControllerConfigEnum.ETHERNET_DEGRADE)
                    wBuffer = new byte[] { 0x6f, 0x02 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE_R_X)
                    wBuffer = new byte[] { 0x5A, 0x00, 0x04, 0x00, 0x00 };
                else if (tMode == ControllerConfigEnum.I2C_DEGRADE_DISABLE)
                    wBuffer = new byte[] { 0x16, 0x17, 0x00 };
                else if (tMode == ControllerConfigEnum.TESTER_RESPONSE_NONE_NO_PSR)
                    wBuffer = new byte[] { 0x70 };
                else if (tMode == ControllerConfigEnum.GEN2_PHY_12V_CAP_VAL)
                {
                    // This mode sends three payloads in order: 1D 03, then 1E 0E, then 1F 01. The
                    // first two are written here, each followed by the completion wait. The third
                    // is left in wBuffer for the common write at the end. The results of the two
                    // inner writes are not kept, so only the last write decides the return value.
                    wBuffer = new byte[] { 0x1D, 0x03 };
                    WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + tMode.ToString());
                    for (int k = 0; k < 10; k++) { Thread.Sleep(1); } //Wait Command Completion
                    // 1E 0E and 1F 01 are the payloads that TX_INV_POLARITY_HIGH and
                    // TX_INV_POLARITY_LOW send alone. This mode is therefore the 1D step followed
                    // by both of those.
                    wBuffer = new byte[] { 0x1E, 0x0E };
                    WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + tMode.ToString());
                    for (int k = 0; k < 10; k++) { Thread.Sleep(1); } //Wait Command Completion
                    wBuffer = new byte[] { 0x1F, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.GEN2_PHY_9V_CAP_VAL)
                {
                    // Same three-step sequence as the 12 V branch. Only the first payload differs:
                    // 1D 04 instead of 1D 03.
                    wBuffer = new byte[] { 0x1D, 0x04 };
                    WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + tMode.ToString());
                    for (int k = 0; k < 10; k++) { Thread.Sleep(1); } //Wait Command Completion
                    wBuffer = new byte[] { 0x1E, 0x0E };
                    WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + tMode.ToString());
                    for (int k = 0; k < 10; k++) { Thread.Sleep(1); } //Wait Command Completion
                    wBuffer = new byte[] { 0x1F, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.TX_INV_POLARITY_HIGH)
                    wBuffer = new byte[] { 0x1E, 0x0E };
                else if (tMode == ControllerConfigEnum.TX_INV_POLARITY_LOW)
                    wBuffer = new byte[] { 0x1F, 0x01 };
                else if (tMode == ControllerConfigEnum.GEN2_PHY_CAP_VAL_DEFAULT)
                {
                    // Sends only the 1D step (argument 05), with no 1E/1F follow-up writes.
                    wBuffer = new byte[] { 0x1D, 0x05 };
                }
                else if (tMode == ControllerConfigEnum.AUTONETGOTIATE_ONLY)
                {
                    wBuffer = new byte[] { 0x36 };
                }
                else if (tMode == ControllerConfigEnum.HARDRESET_AUTONETGOTIATE)
                {
                    wBuffer = new byte[] { 0x37 };
                }
                else if (tMode == ControllerConfigEnum.VDM_MODE_ALL_RESPONSE_ENABLE)
                {
                    // Picks the setter by the host's application type. Returning directly skips
                    // the common write and completion wait below, so the caller gets the setter's
                    // own result.
                    if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.GEN2)
                    {
                        // Passes zero for every argument. The VBUS_*_Config branches below differ
                        // from this only in a second argument of 5, 12 or 20 and a third argument
                        // of 1.
                        return SetTesterVBUSVoltageForGen2(0, 0, 0, 0, 0, 0, 0);
                    }
                    else
                    {
                        return SetTesterVBUSVoltage(0, 0, 0);
                    }

                }
                else if (tMode == ControllerConfigEnum.VBUS_5V_Config)
                {
                    if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.GEN2)
                    {
                        // The 5 here matches the 5V in the mode name. The other four GEN2
                        // arguments stay zero, as in every GEN2 VBUS branch.
                        return SetTesterVBUSVoltageForGen2(0, 5, 1, 0, 0, 0, 0);
                    }
                    else
                    {
                        return SetTesterVBUSVoltage(0, 5, 1);
                    }

                }
                else if (tMode == ControllerConfigEnum.VBUS_12V_Config)
                {
                    if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.GEN2)
                    {
                        return SetTesterVBUSVoltageForGen2(0, 12d, 1, 0, 0, 0, 0);
                    }
                    else
                    {
                        return SetTesterVBUSVoltage(0, 12, 1);
                    }
                }
                else if (tMode == ControllerConfigEnum.VBUS_20V_Config)
                {
                    if (AppFrameWork.FWAppObj.FWHost.ApplicationType == AppType.GEN2)
                    {
                        return SetTesterVBUSVoltageForGen2(0, 20, 1, 0, 0, 0, 0);
                    }
                    else
                    {
                        return SetTesterVBUSVoltage(0, 20, 1);
                    }
                }
                else if (tMode == ControllerConfigEnum.USBPD_VBUS_CTRL_12V)
                {
                    // The USBPD_VBUS_CTRL and VBUS_CTRL single-byte branches send only a command
                    // byte (0x28–0x30) with no argument.
                    wBuffer = new byte[] { 0x28 };
                }
                else if (tMode == ControllerConfigEnum.USBPD_VBUS_CTRL_5V)
                {
                    // 0x029 is simply 0x29, the same single byte that TesterPortRole_Source sends.
                    wBuffer = new byte[] { 0x029 };
                }
                else if (tMode == ControllerConfigEnum.USBPD_VBUS_CTRL_Up)
                {
                    wBuffer = new byte[] { 0x2a };
                }
                else if (tMode == ControllerConfigEnum.USBPD_VBUS_CTRL_Down)
                {
                    wBuffer = new byte[] { 0x2b };
                }
                else if (tMode == ControllerConfigEnum.VBUS_CTRL_Down_pion_values)
                {
                    // VBUS_CTRL_Down_pion_values and VBUS_CTRL_Up share command byte 0x3C and
                    // differ only in the argument byte: 01 versus 00.
                    wBuffer = new byte[] { 0x3C, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.VBUS_CTRL_Up)
                {
                    wBuffer = new byte[] { 0X3C, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.VBUS_CTRL_15V)
                {
                    wBuffer = new byte[] { 0x2d };
                }
                else if (tMode == ControllerConfigEnum.VBUS_CTRL_20V)
                {
                    wBuffer = new byte[] { 0x2E };
                }
                else if (tMode == ControllerConfigEnum.VBUS_CTRL_Down)
                {
                    wBuffer = new byte[] { 0x2F };
                }
                else if (tMode == ControllerConfigEnum.USBPD_VBUS_CTRL_8P5V)
                {
                    wBuffer = new byte[] { 0x30 };
                }
                else if (tMode == ControllerConfigEnum.SEND_RESET_1)
                {
                    // SEND_RESET_1/0 and CABLE_RESET_VBUS_1/0 send the same 43 01 and 43 00 pairs.
                    // The SEND_HARD_RESET_IN_FAULT variants append a third byte, 01.
                    wBuffer = new byte[] { 0x43, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.SEND_RESET_0)
                {
                    wBuffer = new byte[] { 0x43, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.SEND_HARD_RESET_IN_FAULT_1)
                {
                    wBuffer = new byte[] { 0x43, 0x01, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.SEND_HARD_RESET_IN_FAULT_0)
                {
                    wBuffer = new byte[] { 0x43, 0x00, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.TEST1_DEACTIVATION_CAPMEAS)
                {
                    // TEST1 deactivation (0x62) and activation (0x61) are bare command bytes.
                    // TEST3 instead uses 0x63 with an argument of 01 or 00.
                    wBuffer = new byte[] { 0x62 };
                }
                else if (tMode == ControllerConfigEnum.TEST3_ACTIVATION_CAPMEAS)
                {
                    wBuffer = new byte[] { 0x63, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.TEST3_DEACTIVATION_CAPMEAS)
                {
                    wBuffer = new byte[] { 0x63, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.TEST_DATA_OBJECT_01100)
                {
                    wBuffer = new byte[] { 0x53 };
                }
                else if (tMode == ControllerConfigEnum.BIST_CARRIER_MODE2)
                {
                    wBuffer = new byte[] { 0x54 };
                }
                else if (tMode == ControllerConfigEnum.TESTER_CABLERESET_NO)
                {
                    wBuffer = new byte[] { 0x58 };
                }
                else if (tMode == ControllerConfigEnum.ADC_RATE_CONFIG_16MS)
                {
                    // Command 0x64 takes 01 for the 16 ms setting and 00 for the 32 ms setting.
                    wBuffer = new byte[] { 0x64, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.ADC_RATE_CONFIG_32MS)
                {
                    wBuffer = new byte[] { 0x64, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.TESTER_GCRCSENT_EN)
                {
                    // Command 0x57 toggles with argument 01 (enable) or 00 (disable).
                    wBuffer = new byte[] { 0x57, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.TESTER_GCRCSENT_DIS)
                {
                    wBuffer = new byte[] { 0x57, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.TEST1_ACTIVATION_CAPMEAS)
                {
                    wBuffer = new byte[] { 0x61 };
                }
                else if (tMode == ControllerConfigEnum.CABLE_RESET_VBUS_1)
                {
                    wBuffer = new byte[] { 0x43, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.CABLE_RESET_VBUS_0)
                {
                    wBuffer = new byte[] { 0x43, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.EMARKER_DISABLE)
                {
                    // EMARKER_DISABLE and EMARKER_ENABLE reuse the five-byte 0x5A command and
                    // differ only in the last byte, 00 versus 10. EMARKER_ENABLE sends the same
                    // bytes as TESTER_RESPONSE_NONE_PDC_PSR.
                    wBuffer = new Byte[] { 0x5A, 0x00, 0x00, 0x00, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.EMARKER_ENABLE)
                {
                    wBuffer = new Byte[] { 0x5A, 0x00, 0x00, 0x00, 0x10 };
                }
                else if (tMode == ControllerConfigEnum.LOW_SPEED)
                {
                    // LOW_SPEED and HIGH_SPEED use command 0x14 (the decimal 20 of the
                    // USBCOMMCONTROL branches) with argument 0A or 0B.
                    wBuffer = new byte[] { 0x14, 0x0A };
                }
                else if (tMode == ControllerConfigEnum.HIGH_SPEED)
                {
                    wBuffer = new byte[] { 0x14, 0x0B };
                }
                else if (tMode == ControllerConfigEnum.BMC_Rx_DIS)
                {
                    wBuffer = new byte[] { 0x18, 0x09 };
                }
                else if (tMode == ControllerConfigEnum.USB_I2C)
                {
                    // Command 0x6F with an argument from 01 to 07 covers USB_I2C, USB_HID,
                    // I2C_DEGRADE, ETHERNET_DEGRADE and the COMM_MODE branches. USB_I2C equals
                    // I2C_DEGRADE, USB_HID equals ETHERNET_DEGRADE, and COMM_MODE_5 equals
                    // COMM_MODE_5_ALT byte for byte.
                    wBuffer = new Byte[] { 0x6f, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.USB_HID)
                {
                    wBuffer = new Byte[] { 0x6f, 0x02 };
                }
                else if (tMode == ControllerConfigEnum.I2C_DEGRADE)
                {
                    wBuffer = new Byte[] { 0x6f, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_3)
                {
                    wBuffer = new Byte[] { 0x6f, 0x03 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_4)
                {
                    wBuffer = new Byte[] { 0x6f, 0x04 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_5)
                {
                    wBuffer = new Byte[] { 0x6f, 0x05 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_5_ALT)
                {
                    wBuffer = new Byte[] { 0x6f, 0x05 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_6)
                {
                    wBuffer = new Byte[] { 0x6f, 0x06 };
                }
                else if (tMode == ControllerConfigEnum.COMM_MODE_7)
                {
                    wBuffer = new Byte[] { 0x6f, 0x07 };
                }
                else if (tMode == ControllerConfigEnum.TESTER_TYPE_C_1_5_ENABLE)
                {
                    // One of the few three-byte payloads: 0x65 followed by two argument bytes.
                    wBuffer = new byte[] { 0x65, 0x02, 0x82 };
                }
                else if (tMode == ControllerConfigEnum.ModeIntegrationTest2)
                {
                    wBuffer = new byte[] { 0x3F, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.ModeIntegrationTest3)
                {
                    wBuffer = new byte[] { 0x40 };
                }
                else if (tMode == ControllerConfigEnum.ERR_REC_NONE_ESTOP)
                {
                    // ERR_REC_NONE_ESTOP sends 0x3E with an argument. The hard-reset request that
                    // follows sends the bare byte 0x39.
                    wBuffer = new byte[] { 0x3E, 0x02 };
                }
                else if (tMode == ControllerConfigEnum.ERR_REC_HARD_RESET_REQUEST)
                {
                    wBuffer = new byte[] { 0x39 };
                }
                else if (tMode == ControllerConfigEnum.TRANSMIT_A3_PACKET)
                {
                    // TRANSMIT_A3_PACKET and TRANSMIT_A2_PACKET send 0x36 with three argument
                    // bytes, differing only in the last one (01 versus 00). AUTONETGOTIATE_ONLY
                    // sends 0x36 alone.
                    wBuffer = new byte[] { 0x36, 0x00, 0x00, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.VDM_RESP_Alter_port_mode_asbled_NAK)
                {
                    // Uses command byte 0xB6 with the same argument bytes as TRANSMIT_A3_PACKET.
                    wBuffer = new byte[] { 0xB6, 0x00, 0x00, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.TRANSMIT_A2_PACKET)
                {
                    wBuffer = new byte[] { 0x36, 0x00, 0x00, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.USBCOMMCONTROL_CLK_DEFAULT)
                {
                    wBuffer = new byte[] { 20, 0x0C };
                }
                else if (tMode == ControllerConfigEnum.RESER_TESTER_EOP)
                {
                    // This branch and ERP2p0_TX_DIS both send 6B 01 03 01 followed by one
                    // differing byte: 40 versus 30.
                    wBuffer = new byte[] { 0x6b, 0x01, 0x03, 0x01, 0x40 };
                }
                else if (tMode == ControllerConfigEnum.ERP2p0_TX_DIS)
                {
                    wBuffer = new byte[] { 0x6b, 0x01, 0x03, 0x01, 0x30 };
                }
                else if (tMode == ControllerConfigEnum.TesterPortRole_Source)
                {
                    wBuffer = new byte[] { 0x29 };
                }
                else if (tMode == ControllerConfigEnum.Normal_CC)
                {
                    // Normal_CC, Normal_VCONN and RX1P8_CHANGE share command byte 0x1C with
                    // USBPDPHY_ENABLE, Expert_Mode_ERP1p0_16 and Manual_Psource_OCP, and only the
                    // argument differs. RX1P8_CHANGE and Expert_Mode_ERP1p0_16 both send 1C 06.
                    wBuffer = new byte[] { 0x1c, 0x00 };
                }
                else if (tMode == ControllerConfigEnum.Normal_VCONN)
                {
                    wBuffer = new byte[] { 0x1c, 0x07 };
                }
                else if (tMode == ControllerConfigEnum.RX1P8_CHANGE)
                {
                    wBuffer = new byte[] { 0x1c, 0x06 };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_90ms)
                {
                    // PPS_TIMER_90ms is nine bytes while the other PPS timer payloads are eight.
                    // Because WriteReg receives wBuffer.Length, the written length always follows
                    // the array.
                    wBuffer = new byte[] { 0xFe, 0x81, 0x02, 0x1c, 0x02, 0x00, 0x00, 0xff, 0xff };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_30ms)
                {
                    // 30 ms and 10 ms share the prefix FE 01 02 60 02 00 00 and differ in the last
                    // byte, 03 versus 01. 125 ms and 135 ms put 64 where this has 60 and use the
                    // same two last bytes. PPS_TIMER_DEFAULT is the 60 form ending in 00.
                    wBuffer = new byte[] { 0xFe, 0x01, 0x02, 0x60, 0x02, 0x00, 0x00, 0x03 };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_10ms)
                {
                    wBuffer = new byte[] { 0xFe, 0x01, 0x02, 0x60, 0x02, 0x00, 0x00, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_125ms)
                {
                    wBuffer = new byte[] { 0xFe, 0x01, 0x02, 0x64, 0x02, 0x00, 0x00, 0x01 };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_135ms)
                {
                    wBuffer = new byte[] { 0xFe, 0x01, 0x02, 0x64, 0x02, 0x00, 0x00, 0x03 };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_145ms)
                {
                    // The 145 ms and 150 ms settings use a 6B-led command instead, differing only
                    // in the last byte: 5F versus 9F.
                    wBuffer = new byte[] { 0x6B, 0x01, 0x27, 0x04, 0x06, 0x02, 0xff, 0x5F };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_150ms)
                {
                    wBuffer = new byte[] { 0x6B, 0x01, 0x27, 0x04, 0x06, 0x02, 0xff, 0x9F };
                }
                else if (tMode == ControllerConfigEnum.PPS_TIMER_DEFAULT)
                {
                    wBuffer = new byte[] { 0xFe, 0x01, 0x02, 0x60, 0x02, 0x00, 0x00, 0x00 };
                }

                // Common write for every branch that did not return early. The log text carries
                // the enum name, e.g. "Setting Controller Configuaton :LOW_SPEED".
                ret_val = WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + tMode.ToString());
                // Ten separate Thread.Sleep(1) calls give a delay of at least about 10 ms. Each
                // sleep can run longer than requested depending on the system timer resolution.
                for (int j = 0; j < 10; j++) { Thread.Sleep(1); } //Wait Command Completion

            }
            catch (Exception ex)
            {
                // Any exception gives false after its full text is logged, including one thrown
                // inside an early-return VBUS setter.
                ret_val = false;
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> SetControllerConfiguration()" + ex);
            }

            return ret_val;
        }

        /// <summary>
        /// Sets the controller's streamer buffer from the SpyBufferSize property, not from the
        /// argument. bufferSize only names the operation in the WriteReg log text. Each accepted
        /// size sends FE 01 00 05 plus one selector byte. It also sets the Ethernet data buffer
        /// size and the ADC decode timer on the host, keeping them in step with the value sent.
        /// </summary>
        public bool SetStreamerBufferSize(STREAMER_BUFFER_SIZE bufferSize)
        {
            bool ret_val = false;
            try
            {
                byte[] wBuffer = new byte[1];
                byte i2c_wAddress = 0xD5;
                byte i2c_RegAddr = 0x00;
                // Read as dynamic, so the == comparisons below bind at run time. A property value
                // whose type cannot be compared with an int throws, and the catch turns that into
                // a false return.
                dynamic spyBufferSize = FWAppObj.FWHost.PropertyBag.GetPropertyValue(PropertyItem.SpyBufferSize);
                if (spyBufferSize == 62)
                {
                    wBuffer = new byte[5] { 0xFE, 0x01, 0x00, 0x05, 0x05 };
                    // Assigned through the class name, so the setting is shared rather than per
                    // instance. It is the size in KB times 1024, e.g. 62 * 1024 = 63488 bytes.
                    EthernetCommunication.m_databuffersize = 62 * 1024;
                    // Larger buffers get a larger decode timer value: 80 for 62 KB, 30 for 8 KB
                    // and 10 for 1 KB.
                    FWAppObj.FWHost.RTDataManager.LS_ADC_DECODE_TIMER = 80d;
                }
                else if (spyBufferSize == 8)
                {
                    // The selector bytes are 05, 01 and 00 for 62, 8 and 1 KB respectively.
                    wBuffer = new byte[5] { 0xFE, 0x01, 0x00, 0x05, 0x01 };
                    EthernetCommunication.m_databuffersize = 8 * 1024;
                    FWAppObj.FWHost.RTDataManager.LS_ADC_DECODE_TIMER = 30d;
                }
                else if (spyBufferSize == 1)
                {
                    wBuffer = new byte[5] { 0xFE, 0x01, 0x00, 0x05, 0x00 };
                    EthernetCommunication.m_databuffersize = 1 * 1024;
                    FWAppObj.FWHost.RTDataManager.LS_ADC_DECODE_TIMER = 10d;
                }
                else
                {
                    //Invalid configuration in the property file
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.TYPE_ERROR, string.Format("Invalid buffer size configured in the property file = {0}", spyBufferSize));
                }

                // Runs even when the property value matched none of the three sizes. In that case
                // wBuffer is still the initial one-byte zero array, and neither host setting has
                // changed.
                ret_val = WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Setting Controller Configuaton :" + bufferSize.ToString());
                for (int i = 0; i < 10; i++) { Thread.Sleep(1); } //Wait Command Completion
            }
            catch (Exception ex)
            {
                ret_val = false;
                // The log label names SetControllerConfiguration, so exceptions from this method
                // appear under that name.
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> SetControllerConfiguration()" + ex);
            }

            return ret_val;
        }
        /// <summary>
        /// Sets how the tester answers messages by sending one of three five-byte 0x5A commands.
        /// REQUEST sends the same bytes as TESTER_RESPONSE_NONE_PDC_PSR in
        /// SetControllerConfiguration, and REQUEST_SR the same as TESTER_RESPONSE_NONE.
        /// </summary>
        public bool SetControllerMsgResponseConf(TesterResponseConfigEnum tMode)
        {
            bool ret_val = false;
            try
            {
                // Starts as five zero bytes, so a mode matching none of the three branches sends
                // 00 00 00 00 00, without the 0x5A command byte.
                byte[] wBuffer = new byte[5];
                byte i2c_wAddress = 0xD5;
                byte i2c_RegAddr = 0x00;
                if (tMode == TesterResponseConfigEnum.REQUEST)
                {
                    wBuffer = new byte[5] { 0x5A, 0x00, 0x00, 0x00, 0x10 };
                }
                else if (tMode == TesterResponseConfigEnum.REQUEST_SR)
                {
                    wBuffer = new byte[5] { 0x5A, 0x08, 0x00, 0x00, 0x10 };
                }
                else if (tMode == TesterResponseConfigEnum.Reset_All)
                {
                    // Reset_All clears all four mask bytes, the same payload as
                    // TESTER_RESPONSE_ALL.
                    wBuffer = new byte[5] { 0x5A, 0x00, 0x00, 0x00, 0x00 };
                }
                ret_val = WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Set controller message response");
                for (int i = 0; i < 10; i++) { Thread.Sleep(1); } //Wait Command Completion

            }
            catch (Exception ex)
            {
                ret_val = false;
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> SetControllerConfiguration()" + ex);
            }

            return ret_val;
        }

        /// <summary>
        /// Builds the 0x5A message-suppression command from a 32-bit mask. With bEnCommand false
        /// the mask bytes stay zero, giving 5A 00 00 00 00. Unlike the other writers here, no
        /// completion wait follows the write.
        /// </summary>
        public bool ConfigNotToSendPkt(bool bEnCommand, MsgType msgType, VDM_CMD vdmCmd = VDM_CMD.Reserved, bool isPdc_PSR = true)
        {
            bool ret_val = false;
            try
            {
                byte i2c_wAddress = 0xD5;
                byte i2c_RegAddr = 0x00;
                byte[] wBuffer;

                wBuffer = new byte[] { 0x5A, 0x00, 0x00, 0x00, 0x00 };
                if (true == bEnCommand)
                {
                    // GetMsgTypebytes_NotToSend returns the mask from the message type, VDM
                    // command and PDC/PSR flag. vdmCmd defaults to VDM_CMD.Reserved and isPdc_PSR
                    // to true when the caller leaves them out.
                    uint u24MsgReq = GetMsgTypebytes_NotToSend(msgType, vdmCmd, isPdc_PSR);
                    // Packs the mask least-significant byte first: for 0x00123456 the buffer
                    // becomes 5A 56 34 12 00. All four bytes are copied, so bits 24–31 land in
                    // wBuffer[4].
                    wBuffer[1] = (byte)(u24MsgReq & 0xFF);
                    wBuffer[2] = (byte)((u24MsgReq >> 8) & 0xFF);
                    wBuffer[3] = (byte)((u24MsgReq >> 16) & 0xFF);
                    wBuffer[4] = (byte)((u24MsgReq >> 24) & 0xFF);
                }

                // If this call or the mask lookup throws, ret_val stays false because the
                // assignment never completes.
                ret_val = WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Disable tester packet");

            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> SetControllerConfiguration()" + ex);
            }

            return ret_val;
        }

        public bool ConfigNoAcpt_PDC()
        {
            bool ret_val = false;
            try
            {
                byte[] wBuffer = new byte[] { 0x5A, 0x04, 0x00, 0x00, 0x00 };
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> SetControllerConfiguration()" + ex);
            }

            return ret_val;
        }

        /// <summary>
        /// Sends one of four 0x66 PHY error commands, and the last three add a SOP selector byte
        /// taken from msg. A phyErr value not listed leaves the one-byte zero buffer, which is
        /// still written.
        /// </summary>
        public bool Set_BmcPhyMsgError(PHY_MSG_ERROR phyErr, MsgType msg)
        {
            bool ret_val = false;
            try
            {
                byte i2c_wAddress = 0xD5;
                byte i2c_RegAddr = 0x00;
                byte[] wBuffer = new byte[1];
                // SOP2 gives 0x02. SOP1 and every other MsgType give 0x01, since 0x01 is also the
                // starting value.
                byte bSOP = 0x01;
                if (msg == MsgType.SOP1)
                    bSOP = 0x01;
                else if(msg == MsgType.SOP2)
                    bSOP = 0x02;

                if (phyErr == PHY_MSG_ERROR.PHY_MSG_1_BistSOPs)
                {
                    // PHY_MSG_1_BistSOPs takes no SOP argument, so bSOP has no effect for it.
                    wBuffer = new byte[] { 0x66, 0x01 };
                }
                else if (phyErr == PHY_MSG_ERROR.PHY_MSG_2_PhyEncErr)
                {
                    // The literal 0x01 in the third slot is replaced by bSOP on the next line,
                    // e.g. msg SOP2 gives 66 02 02.
                    wBuffer = new byte[] { 0x66, 0x02, 0x01 };
                    wBuffer[2] = bSOP;
                }
                else if (phyErr == PHY_MSG_ERROR.PHY_MSG_3_MsgIDCabRst)
                {
                    wBuffer = new byte[] { 0x66, 0x03, 0x01 };
                    wBuffer[2] = bSOP;
                }
                else if (phyErr == PHY_MSG_ERROR.PHY_MSG_4_MsgIDRpt)
                {
                    wBuffer = new byte[] { 0x66, 0x04, 0x01 };
                    wBuffer[2] = bSOP;
                }

                ret_val = WriteReg(i2c_wAddress, i2c_RegAddr, wBuffer, wBuffer.Length, "Message error");
                // Blocks for 300 ms after the write, much longer than the ten 1 ms sleeps used
                // elsewhere here, before returning.
                Thread.Sleep(300);
            }
            catch (Exception ex)
            {
                ret_val = false;
                m_DebugLog.WriteToDebugLogger(DebugType.EXCEPTION, "BeltaRex : PD_Controller -> Set_BmcPhyMsgError()" + ex);
            }

            return ret_val;
        }
    }
}
