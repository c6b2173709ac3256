/*
 * Programs an SPI flash with the file named by m_strFilename through the native LibMPSSE DLL, then
 * reads it back to verify. Flash_PHY drives the whole sequence: it resets the library, opens and
 * configures an SPI channel and reads one ID byte. If that byte is one of three accepted values,
 * it erases the chip, writes the file in 256-byte pages from address 0 and compares a full
 * read-back. Channel 1 is tried when channel 0 gives no accepted ID. The verify result travels
 * back through the shared m_bFlashVerified field, which FlashWrite sets and Flash_PHY reads, and
 * errors are mostly logged through m_DebugLog rather than thrown.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using SelvaDex;

namespace BeltaRex
{
    public class FlashFPGA
    {
        /// <summary>
        /// Opcodes of the standard SPI NOR flash command set; each goes out as the first byte of a
        /// transfer.
        /// </summary>
        private const byte WRITE_STATUS_CMD = 0x01;
        private const byte WRITE_CMD = 0x02;
        private const byte READ_CMD = 0x03;
        private const byte WRITE_DISABLE_CMD = 0x04;
        private const byte READ_STATUS_CMD = 0x05;
        private const byte WRITE_ENABLE_CMD = 0x06;    
        private const byte FAST_READ_CMD = 0x0B;
        private const byte CHIP_ERASE_CMD = 0xC7;
        private const byte SECTOR_ERASE_CMD = 0xD8;
        private const byte READ_ID = 0X9F;
        private const byte Release_Deep_POWER_Down = 0xAB;
        /// <summary>
        /// Number of zero bytes clocked after the read-ID header so the device's reply can be
        /// received.
        /// </summary>
        private const byte RD_ID_SIZE = 4;
        private const byte DUMMY_SIZE = 1;
        /// <summary>
        /// Command frames put the opcode at offset 0 and a 24-bit address, high byte first, at
        /// offsets 1 to 3, so data starts at DATA_OFFSET.
        /// </summary>
        private const byte DATA_OFFSET = 4;
        private const byte COMMAND_OFFSET = 0x00;
        private const byte ADDRESS_1_OFFSET = 0x01;
        private const byte ADDRESS_2_OFFSET = 0x02;
        private const byte ADDRESS_3_OFFSET = 0x03;
        /// <summary>
        /// Used only as the one-byte chip-erase command in FlashErase.
        /// </summary>
        private byte[] WriteBuffer = new byte[256];
        private byte[] ReadBuffer = new byte[0x100005];
        private static int TestAddress;
        private const byte OVERHEAD_SIZE = 4;
        private const uint MAX_DATA = 0x100000;
        private FT_STATUS ftStatus;
        /// <summary>
        /// Set by FlashWrite only after a full read-back matches the file; Flash_PHY turns a false
        /// value into FT_FAILED_TO_WRITE_DEVICE.
        /// </summary>
        private bool m_bFlashVerified = false;
        /// <summary>
        /// Assigned in the constructor from the caller's logger or a new one; the catch blocks log
        /// through it.
        /// </summary>
        public DebugLogger m_DebugLog = null;
        private PD_Controller m_PdCtrlr = null;
        /// <summary>
        /// Path of the image to program; it must name a readable file before Flash_PHY runs, since
        /// FlashWrite opens it.
        /// </summary>
        public string m_strFilename = "";

        /// <summary>
        /// LibMPSSE entry points. Buffers are passed as ref to their first element, which hands the
        /// native code a pointer to the array start; the size argument says how many bytes it reads
        /// or writes there, so each array must be at least that long.
        /// </summary>
        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Init_libMPSSE();

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Cleanup_libMPSSE();

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS FT_WriteGPIO(UInt32 ftHandle, byte dir, byte value);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_GetNumChannels(ref UInt32 numChannels);
        
        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_OpenChannel(uint index, ref UInt32 ftHandle);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_CloseChannel(UInt32 ftHandle);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_InitChannel(UInt32 ftHandle, ref SPIChannelConfig config);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_GetChannelInfo(UInt32 index, ref FT_DEVICE_LIST_INFO_NODE ChanInfo);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS FT_ReadGPIO(UInt32 ftHandle,ref byte value);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_Write(UInt32 ftHandle, ref byte buffer,uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_Read(UInt32 ftHandle, ref byte buffer, uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_ReadWrite(UInt32 ftHandle, ref byte inbuffer,ref byte outbuffer, uint SizeToTransfer, ref uint SizeTransferred, uint TransferOptions);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_IsBusy(UInt32 ftHandle,ref Boolean State);

        [DllImport("LibMPSSE.Dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern FT_STATUS SPI_ChangeCS(UInt32 ftHandle, uint ConfigOptions);
        
        /// <summary>
        /// Uses the supplied logger, or creates a DebugLogger when null is passed.
        /// </summary>
        public FlashFPGA(DebugLogger debugLog)
        {
            try
            {
                if (debugLog != null)
                {
                    m_DebugLog = debugLog;
                }
                else
                {
                    m_DebugLog = new DebugLogger();
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Creates a fresh PD_Controller on every call and returns its InitDraleLor result; an
        /// exception is logged and gives false.
        /// </summary>
        public bool InitDraleLor()
        {
            bool status = false;
            try
            {
                m_PdCtrlr = new PD_Controller();
                status = m_PdCtrlr.InitDraleLor();
            }
            catch (Exception ex)
            {
                status = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> InitDraleLor()" + ex);
            }
            return status;
        }
        
        /// <summary>
        /// Returns FT_OK only when the last channel close succeeded and the read-back matched; no
        /// channels gives FT_DEVICE_NOT_OPENED, and an exception returns whatever status was stored
        /// last.
        /// </summary>
        public FT_STATUS Flash_PHY(bool is8KFlash = false)
        {
            FT_STATUS ft_status = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
            try
            {
                UInt32 m_FwVersion = 0;
                FT_DEVICE_LIST_INFO_NODE ChanInfo=new FT_DEVICE_LIST_INFO_NODE();
                UInt32 channels = 0;
                byte val=0;
                
                // Cleanup before Init lets each call start from a fresh library state.
                Cleanup_libMPSSE();
                Init_libMPSSE();
                ft_status = SPI_GetNumChannels(ref channels);
                
                if (channels == 0)
                {
                    m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "/nCould not able to open the port, check the connection");
                    ft_status = FT_STATUS.FT_DEVICE_NOT_OPENED;
                    return ft_status;
                }

                // m_FwVersion receives the channel handle from SPI_OpenChannel and is passed as
                // the handle to every later SPI call.
                ft_status = SPI_OpenChannel(0, ref m_FwVersion);
                
                Thread.Sleep(10);
                ft_status = SPI_CloseChannel(m_FwVersion);
                Thread.Sleep(10);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
                
                ft_status = SPI_GetChannelInfo(0, ref ChanInfo);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
                
                ft_status = SPI_OpenChannel(0, ref m_FwVersion);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
                // Initialises the open channel with the bus-4 settings from Configuration before
                // any flash command is sent.
                ft_status = Flash_8K_1K(m_FwVersion);
                Thread.Sleep(10);
                val = FlashReadID(m_FwVersion);
                Thread.Sleep(250);
                // Only these three values of the byte received after the read-ID opcode lead to
                // erasing and programming; any other value on channel 0 moves on to channel 1.
                if (val == 0x20 || val == 0x16 || val == 0xBA)
                {
                    ft_status = FlashErase(m_FwVersion);
                    TestAddress = 0;
                    // FlashWrite reports through m_bFlashVerified rather than a return value, so
                    // the check after closing decides the result.
                    FlashWrite(m_FwVersion, 0, WRITE_CMD);
                    Thread.Sleep(100);
                    ft_status = SPI_CloseChannel(m_FwVersion);
                    if (!m_bFlashVerified)
                        ft_status = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
                }
                else
                {
                    ft_status = SPI_CloseChannel(m_FwVersion);
                    // Second attempt on channel 1 runs the same configure, read-ID, erase and
                    // write sequence.
                    ft_status = SPI_OpenChannel(1, ref m_FwVersion);
                    if (ft_status != FT_STATUS.FT_OK)
                        Cleanup_libMPSSE();
                    ft_status = Flash_8K_1K(m_FwVersion);
                    Thread.Sleep(10);
                    val = FlashReadID(m_FwVersion);
                    Thread.Sleep(250);
                    if (val == 0x20 || val == 0x16 || val == 0xBA)
                    {
                        ft_status = FlashErase(m_FwVersion);
                        TestAddress = 0;
                        FlashWrite(m_FwVersion, 0, WRITE_CMD);
                        Thread.Sleep(100);
                        ft_status = SPI_CloseChannel(m_FwVersion);
                        if (!m_bFlashVerified)
                            ft_status = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
                    }
                    else
                    {
                        // Neither channel gave an accepted ID, so the channel is closed, the
                        // result is forced to failure and the ID byte is logged.
                        ft_status = SPI_CloseChannel(m_FwVersion);
                        ft_status = FT_STATUS.FT_FAILED_TO_WRITE_DEVICE;
                        m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "/nFlashFPGA : Flash_PHY : " + ft_status.ToString() + " : Read ID = " + val);
                    }
                }
                // Releases the library after either channel attempt; the early return for zero
                // channels and the exception path skip this.
                Cleanup_libMPSSE();
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA : Flash_PHY() -> ", ex);
            }
            return ft_status;
        }

        /// <summary>
        /// Builds the bus-4 channel configuration and applies it with SPI_InitChannel, returning
        /// that call's status; a failure also releases the library.
        /// </summary>
        private FT_STATUS Flash_8K_1K(UInt32 fthandle)
        {
            FT_STATUS ft_status = FT_STATUS.FT_OK;
            try
            {
                SPIChannelConfig channelconfig = Configuration(fthandle, 4);
                ft_status = SPI_InitChannel(fthandle, ref channelconfig);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA : Flash_8K() -> ", ex);
            }
            return ft_status;
        }
        
        /// <summary>
        /// Wakes the device, then exchanges an 8-byte read-ID frame and returns the byte received
        /// right after the opcode; if an exception stops it before the transfer, 0 is returned.
        /// </summary>
        private byte FlashReadID(UInt32 fthandle)
        {
            uint sizetransferred = 0;
            uint size = RD_ID_SIZE;
            byte[] buff = new byte[RD_ID_SIZE + DATA_OFFSET];
            byte[] ID_buffer = new byte[RD_ID_SIZE + DATA_OFFSET];
            byte[] rbuff = new byte[DATA_OFFSET];
            byte[] releaseDwnBuff = new byte[DATA_OFFSET];
            try
            {
                releaseDwnBuff[0] = Release_Deep_POWER_Down;
                FT_STATUS ft_status = new FT_STATUS();
                buff[0] = READ_ID;
                buff[ADDRESS_1_OFFSET] = 0x00;
                buff[ADDRESS_2_OFFSET] = 0x00;
                buff[ADDRESS_3_OFFSET] = 0x00;
                sizetransferred = 0;
                for (sizetransferred = 0; sizetransferred < size; sizetransferred++)
                {
                    buff[DATA_OFFSET + sizetransferred] = 0;
                }
                sizetransferred = 0;
                // One-byte release-from-deep-power-down command; the 10 ms pause lets the device
                // wake before the ID request.
                ft_status = SPI_ReadWrite(fthandle, ref rbuff[0], ref releaseDwnBuff[0], 0x01, ref sizetransferred, 0x06);
                Thread.Sleep(10);
                // Full duplex: 8 bytes go out (opcode, three zero address bytes, four zero bytes)
                // while 8 come back into ID_buffer, whose index 0 arrives during the opcode.
                ft_status = SPI_ReadWrite(fthandle, ref ID_buffer[0], ref buff[0], (size + 0x04), ref sizetransferred, 0x06);
                Thread.Sleep(2);
                sizetransferred = 0;

                // Prints all eight received bytes to the console for inspection.
                for (sizetransferred = 0; sizetransferred < (RD_ID_SIZE + DATA_OFFSET); sizetransferred++)
                {
                    Console.WriteLine("ID : " + ID_buffer[sizetransferred]);
                }
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> FLashReadID()" + ex);
            }
            return ID_buffer[1];
        }
        
        /// <summary>
        /// Sends the single write-enable opcode; a failed write releases the library, and the
        /// status is returned either way.
        /// </summary>
        private FT_STATUS WriteEnable(UInt32 fthandle)
        {
            FT_STATUS ft_status = FT_STATUS.FT_OK;
            try
            {
                Byte nCmd;
                uint dwNumBytesToRW = 0x00;

                nCmd = WRITE_ENABLE_CMD;
                ft_status = SPI_Write(fthandle, ref nCmd, 0x01, ref dwNumBytesToRW, 0x06);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
                else
                    Console.WriteLine("write Enable is success");
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> WriteEnable()" + ex);
            }
            return ft_status;
        }

        /// <summary>
        /// Same pattern as WriteEnable with the write-disable opcode; FlashWrite calls it after the
        /// last page.
        /// </summary>
        private FT_STATUS WriteDisable(UInt32 fthandle)
        {
            FT_STATUS ft_status = FT_STATUS.FT_OK;
            try
            {
                byte nCmd;
                uint dwNumBytesToRW = 0x00;

                nCmd = WRITE_DISABLE_CMD;
                ft_status = SPI_Write(fthandle, ref nCmd, 0x01, ref dwNumBytesToRW, 0x06);
                if (ft_status != FT_STATUS.FT_OK)
                    Cleanup_libMPSSE();
                else
                    Console.WriteLine("write Disable is success");
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> writeDisable()" + ex);
            }
            return ft_status;
        }

        /// <summary>
        /// Clears the status register and erases the whole chip, waiting on status bits between
        /// steps. The order is write-enable, wait for the write-enable latch 0x02, write status
        /// 0x00, wait until bits 0x1C read clear, write-enable again, wait for the latch, chip
        /// erase, then wait until the busy bit 0x01 clears. The returned status is that of the last
        /// status read.
        /// </summary>
        private FT_STATUS FlashErase(UInt32 fthandle)
        {
            FT_STATUS ft_status = FT_STATUS.FT_OK;
            try
            {
                byte[] statusCmd = new byte[2];
                // 0x05 and 0x01 are the read-status and write-status opcodes, the same values as
                // READ_STATUS_CMD and WRITE_STATUS_CMD; write_enable below equals
                // WRITE_ENABLE_CMD.
                statusCmd[0] = 0x05;
                statusCmd[1] = 0x00;

                byte[] statusWrite = new byte[2];
                statusWrite[0] = 0x01;
                statusWrite[1] = 0x00;

                byte[] rbuff = new byte[2];
                uint size = (uint)0;

                byte write_enable = 0x06;
                {
                    uint sizetransferred = 0;
                    ft_status = SPI_Write(fthandle, ref write_enable, 1, ref sizetransferred, 6);

                    while (true)
                    {
                        // Two-byte exchange: the read-status opcode goes out and the status byte
                        // comes back in rbuff[1].
                        ft_status = SPI_ReadWrite(fthandle, ref rbuff[0], ref statusCmd[0], 2, ref size, 6);
                        if ((rbuff[1] & 0x02) == 0x02)
                            break;
                    }

                    // Writes 0x00 to the status register; a completed status write clears the
                    // write-enable latch, which is why write-enable is sent again before the
                    // erase.
                    ft_status = SPI_Write(fthandle, ref statusWrite[0], 2, ref size, 6);

                    while (true)
                    {
                        ft_status = SPI_ReadWrite(fthandle, ref rbuff[0], ref statusCmd[0], 2, ref size, 6);
                        if ((rbuff[1] & 0x1C) == 0x00)
                            break;
                    }
                    ft_status = SPI_Write(fthandle, ref write_enable, 1, ref sizetransferred, 6);

                    while (true)
                    {
                        ft_status = SPI_ReadWrite(fthandle, ref rbuff[0], ref statusCmd[0], 2, ref size, 6);
                        if ((rbuff[1] & 0x02) == 0x02)
                            break;
                    }

                    WriteBuffer[0] = CHIP_ERASE_CMD;
                    {
                        ft_status = SPI_Write(fthandle, ref WriteBuffer[0], 1, ref sizetransferred, 6);
 
                        while (true)
                        {
                            ft_status = SPI_ReadWrite(fthandle, ref rbuff[0], ref statusCmd[0], 2, ref size, 6);
                            // Chip erase is complete once the busy bit 0x01 reads clear.
                            if ((rbuff[1] & 0x01) == 0x00)
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BRIVATRAUsbPDContorllerLib: FlashFPGA -> FlashErase()" + ex);
            }
            return ft_status;
        }

        /// <summary>
        /// Sends one 260-byte frame from data (opcode, 24-bit address, 256 data bytes), so data
        /// must hold at least 260 bytes, then a write-enable byte so the next page program is
        /// accepted.
        /// </summary>
        private FT_STATUS PAGE_PROGRAM(UInt32 fthandle, byte[] data)
        {
            FT_STATUS ft_status = FT_STATUS.FT_OK;
            byte[] rbuff = new byte[2];
            byte[] statuscmd = new byte[2];
            statuscmd[0] = 0x05;
            statuscmd[1] = 0x00;

            byte[] test_buff = new byte[10];
            byte WRITE_EN = 0x06;

            Boolean IsSPIBusy = false;

            uint n = 0;

            try
            {
                ft_status = SPI_IsBusy(fthandle, ref IsSPIBusy);
                if (IsSPIBusy == true)
                {

                    ft_status = SPI_Write(fthandle, ref data[0], (256 + 4), ref n, 6);
                    Thread.Sleep(1);
                    IsSPIBusy = false;
                    ft_status = SPI_IsBusy(fthandle, ref IsSPIBusy);

                    ft_status = SPI_Write(fthandle, ref WRITE_EN, 1, ref n, 6);
                }
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : FlashFPGA -> Page_Program()" + ex);
            } 
            return ft_status;
        }

        /// <summary>
        /// Programs the file at m_strFilename from Address in 256-byte pages and verifies it by
        /// reading everything back; any Command other than WRITE_CMD only clears m_bFlashVerified.
        /// </summary>
        private void FlashWrite(UInt32 fthandle, int Address, byte Command)
        {
            try
            {
                m_bFlashVerified = false;
                FT_STATUS ft_status = FT_STATUS.FT_OK;
                byte[] data_buffer = new byte[256 + DATA_OFFSET];
                uint n = 0;
                byte[] Tempbuffer;
                using (FileStream FS = new FileStream(m_strFilename, FileMode.Open, FileAccess.Read))
                {
                    Tempbuffer = new byte[FS.Length + OVERHEAD_SIZE];
                }

                // ReadFile loads the whole image; a missing file already throws from the
                // FileStream above, which is logged and leaves m_bFlashVerified false.
                Tempbuffer = ReadFile(m_strFilename);
                int File_ReadLen = Tempbuffer.Length;
                int LENGTH = 0;
                int count = Address;
                if (Command == WRITE_CMD)
                {
                    // One write-enable goes out before the loop; each PAGE_PROGRAM sends the next
                    // one after its page.
                    ft_status = WriteEnable(fthandle);

                    while (File_ReadLen > 0)
                    {
                        // Copies up to 256 image bytes behind the 4-byte header, and LENGTH keeps
                        // the image position across pages. Example: a 600-byte image fills the
                        // pages at 0x000000 and 0x000100 with bytes 0–511, then the third pass
                        // copies bytes 512–599 to 0x000200 and leaves the loop.
                        for (int index = DATA_OFFSET; index < 256 + DATA_OFFSET; index++, LENGTH++)
                        {
                            if (LENGTH == Tempbuffer.Length)
                                break;
                            data_buffer[index] = Tempbuffer[LENGTH];
                        }
                        data_buffer[COMMAND_OFFSET] = Command;
                        data_buffer[ADDRESS_1_OFFSET] = (byte)((count & 0xff0000) >> 16);
                        data_buffer[ADDRESS_2_OFFSET] = (byte)((count & 0x00ff00) >> 8);
                        data_buffer[ADDRESS_3_OFFSET] = (byte)((count & 0x0000ff)); //Limit the address with size of the flash present

                        ft_status = PAGE_PROGRAM(fthandle, data_buffer);
                        count += 0x100;
                        if (LENGTH == Tempbuffer.Length)
                            break;
                    }
                    ft_status = WriteDisable(fthandle);

                    // Read-back runs in 0x1000-byte chunks, each transfer 4 bytes longer for the
                    // read header.
                    uint readcount = 0x1000;
                    byte[] write_buff = new byte[readcount + 0x04];
                    byte[] read_buff = new byte[readcount + 0x04];
                    byte[] compare_test_buff = new byte[Tempbuffer.Length];
                    LENGTH = 0;
                    for (int j = 0; j < Tempbuffer.Length; j += 0x1000)
                    {
                        Address = j;
                        read_buff[0] = READ_CMD;
                        read_buff[1] = (byte)((Address & 0xff0000) >> 16);
                        read_buff[2] = (byte)((Address & 0x00ff00) >> 8);
                        read_buff[3] = (byte)((Address & 0x0000ff));
                        // Full duplex: the read header goes out from read_buff while write_buff
                        // receives, so the flash data starts at write_buff[4].
                        ft_status = SPI_ReadWrite(fthandle, ref write_buff[0], ref read_buff[0], (readcount + 0x04), ref n, 0x06);
                        for (int k = 0; k < 0x1000; k++, LENGTH++)
                        {
                            if (LENGTH == Tempbuffer.Length)
                                break;

                            // Chunk j lands at compare_test_buff[j..], and LENGTH stops the copy
                            // at the image end, so a 600-byte image needs one read and copies 600
                            // bytes.
                            compare_test_buff[(k + j)] = write_buff[(k + 0x04)];
                        }
                    }
                    LENGTH = 0;
                    // Counts matching bytes; only a count equal to the image length marks the
                    // flash as verified.
                    for (int i = 0; i < Tempbuffer.Length; i++)
                    {
                        if (compare_test_buff[i] == Tempbuffer[i])
                            LENGTH++;
                    }

                    if (LENGTH == Tempbuffer.Length)
                    {
                        Console.WriteLine("Program Varifying Success");
                        m_bFlashVerified = true;
                    }
                    else
                    {
                        Console.WriteLine("Program written Failed");
                    }
                }
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : FlashWrite() -> ", ex);
            }
        }

        /// <summary>
        /// Reads ByteCount bytes from Address with the given read opcode into a local buffer sized
        /// ByteCount plus the 4 header bytes.
        /// </summary>
        private void FlashRead(UInt32 fthandle, int Address, UInt32 ByteCount, byte Command)
        {
            try
            {
                uint n = 0;

                byte[] readbuff = new byte[ByteCount + 0x04];
                byte[] writebuff = new byte[ByteCount + 0x04];

                writebuff[0] = Command;
                writebuff[1] = (byte)((Address & 0xff0000) >> 16);
                writebuff[2] = (byte)((Address & 0x00ff00) >> 8);
                writebuff[3] = (byte)((Address & 0x0000ff));

                FT_STATUS ft_status = FT_STATUS.FT_OK;
                ft_status = SPI_ReadWrite(fthandle, ref readbuff[0], ref writebuff[0], ByteCount + 0x04, ref n, 0x06);
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : FlashRead() -> ", ex);
            }
        }

        /// <summary>
        /// Returns settings for bus 3 or 4, both with a ClockRate of 15000000 but with different
        /// latency timer, options and pin values; any other bus value returns a default
        /// SPIChannelConfig.
        /// </summary>
        public SPIChannelConfig Configuration(UInt32 fthandle, int bus)
        {
            SPIChannelConfig channelconfig = new SPIChannelConfig();
            try
            {


                SPIChannelConfig channelconfig1 = new SPIChannelConfig();
                SPIChannelConfig channelconfig2 = new SPIChannelConfig();
                if (bus == 3)
                {
                    channelconfig1.ClockRate = 15000000;
                    channelconfig1.LatencyTimer = 5;
                    channelconfig1.ConfigOptions = 32;
                    channelconfig1.Pins = 0xD8DB09BB;
                    channelconfig = channelconfig1;

                }
                if (bus == 4)
                {
                    channelconfig2.ClockRate = 15000000;
                    channelconfig2.LatencyTimer = 2;
                    channelconfig2.ConfigOptions = 36;
                    channelconfig2.Pins = 0xD8DB08DB;
                    channelconfig = channelconfig2;
                }
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex: FlashFPGA : Configuration() -> ", ex);
            }
            return channelconfig;
        }

        /// <summary>
        /// Reads the whole file by looping until Read returns 0, because one Read call may return
        /// fewer bytes than asked; the length is cast to int, and any exception gives null.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            byte[] buffer = null;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    int length = (int)fs.Length;  // get file length
                    buffer = new byte[length];            // create buffer
                    int count;                            // actual number of bytes read
                    int sum = 0;                          // total number of bytes read

                    // read until Read method returns 0 (end of the stream has been reached)
                    while ((count = fs.Read(buffer, sum, length - sum)) > 0)
                        sum += count;  // sum is a buffer offset for next reading
                }
            }
            catch (Exception)
            {
            }
            return buffer;
        }

    }
}
