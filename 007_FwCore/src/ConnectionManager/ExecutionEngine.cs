/*
 * Drives a test adapter through the shared DataHandle singleton. It opens and closes the
 * connection, sets the tester role and operating mode, reads and writes EDID, SCDCS and DPCD
 * register data, and pulls HDMI capture data over DMA. Most public methods first check
 * IsDeviceConnected, forward to the firmware API object on DataHandle, and log any exception
 * through the host debug logger rather than throwing. Register reads go from a public entry point
 * through a sink, source or cable dispatcher into loop helpers; each helper requests a chunk,
 * waits, fetches it with GetDUTData and appends a fixed-size slice through PrintHDMIRegisterData,
 * and the collected bytes are then saved to a timestamped .gpkt file. Write methods send the raw
 * register dictionaries in 128-byte chunks when connected and save them to files when not.
 * ConnectDMA creates the firmware API object before opening the connection, and a per-instance
 * lock keeps SCDC/EDID reads and DMA capture reads from running at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using AppFrameWork;
using Brivatra.Core.APIController;
using Brivatra.Core.Connection;
using Brivatra.Helper;
using SelvaDex;

namespace EthernetRead
{
    /// <summary>
    /// Execution engine to run the data transaction at fixed time interval
    /// And it will call the next layer module s to decode the same
    /// </summary>
    public class ExecutionEngine
    {

        #region Member Variable

        /// <summary>
        /// Iteration count to get raw data from device
        /// </summary> 
        private const int Itr = 1;
        private const int ReadFreq = 1;
        /// <summary>
        /// Points at the process-wide DataHandle.Instance. Each constructor writes its adapter type
        /// onto that shared object, so the last engine built decides the adapter type that every
        /// engine sees.
        /// </summary>
        public DataHandle _dataHandleObj;
        private readonly ReadRawData DatRdHelp = null;
        private FirmwareAdapterType _fwAdapterType;
        /// <summary>
        /// StopCapture sets this flag and then polls stopStatus. When the device reports
        /// disconnected, StopCapture clears this flag itself and marks the stop as done.
        /// </summary>
        private bool stopRead = false;
        private bool stopStatus = false;
        /// <summary>
        /// ConnectDMA fills this and serialNumber, which are exposed through FWVersion and
        /// SerialNo. ConnectDMA clears fwVersion at its start, so a failed connect leaves it empty,
        /// while serialNumber keeps whatever the last successful connect stored.
        /// </summary>
        private string fwVersion = "";
        private string serialNumber = "";

        public bool s_StDecode = true;
        public int s_iValidChunkCnt;
        public int s_iSpInd = 0, s_iStInd = 0;
        public System.Threading.Thread MsgreadingThread = null;
        /// <summary>
        /// GetRegisterData and AddHdmiRawData both take this lock, so a register read and a DMA
        /// read issued through this engine never overlap on the firmware API. The lock belongs to
        /// this instance, not to the shared DataHandle.
        /// </summary>
        private readonly object s_Decodelock = new object();
        /// <summary>
        /// Counts the calls to setFileNum that found an oversized existing file. This class never
        /// resets it, so the count carries over between files and captures.
        /// </summary>
        private int UndefinedFileNum = 0;
        public static bool AccessSrc;
        public static bool PdRoleSwap;
        /// <summary>
        /// Together with DpLegRoleSwap, this selects the per-request read size in
        /// DPCD_EDID_RegisterRead. When either flag is set, EDID reads use 16 bytes on DP and 256
        /// on other protocols instead of 128.
        /// </summary>
        public static bool DpRoleSwap;
        public static bool DpLegRoleSwap;
        #endregion

        #region Properties
        /// <summary>
        /// Total byte count which has received from controller
        /// </summary>
        public static double DataSentBytes { get; private set; }

        public static int TotalBytes { get; private set; }
        public string FWVersion { get { return fwVersion; } }
        public string SerialNo { get { return serialNumber; } }
        #endregion

        /// <summary>
        /// Start only enables this timer when a caller has assigned one. This class neither creates
        /// the timer nor attaches an Elapsed handler.
        /// </summary>
        public Timer DataFetchTimer { get; set; }

        /// <summary>
        /// Defaults to the Ethernet adapter and pushes that choice onto the shared DataHandle
        /// before creating the raw-data reader.
        /// </summary>
        public ExecutionEngine()
        {
            _fwAdapterType = FirmwareAdapterType.EthernetAdapter;
            _dataHandleObj = DataHandle.Instance;
            _dataHandleObj.FwAdapterType = _fwAdapterType;
            DatRdHelp = new ReadRawData();
        }
        /// <summary>
        /// Runs the default constructor first, so the shared DataHandle briefly holds the Ethernet
        /// type before it is overwritten with the requested one.
        /// </summary>
        public ExecutionEngine(FirmwareAdapterType fwAdapterType) : this()
        {
            _fwAdapterType = fwAdapterType;
            _dataHandleObj.FwAdapterType = _fwAdapterType;
        }
        public void OpenConnection()
        {
            _dataHandleObj.Open();
        }
        public void CloseConnection()
        {
            _dataHandleObj.Close();
        }

        public void ConfigureStreamer()
        {

        }

        /// <summary>
        /// Performs one capture pass when the device is connected. Otherwise it only logs, and the
        /// capture file and raw-data store are left untouched.
        /// </summary>
        public void ReadStreamerData()
        {
            if (_dataHandleObj.IsDeviceConnected())
                AddHdmiData();
            else
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + "Connection fails!!!", DebLogIdentifierHost.Controller);
        }
        public void Start()
        {
            if (DataFetchTimer != null)
            {
                DataFetchTimer.Enabled = true;
            }
        }
        /// <summary>
        /// Helps to stop the data read from device
        /// </summary>
        public bool StopCapture()
        {
            bool result = false;
            try
            {
                // stopRead is set before stopStatus is cleared, so any stop acknowledgement has to
                // arrive after this call starts waiting.
                stopRead = true;
                stopStatus = false;
                // Polls every 10 ms for as long as the device stays connected. It returns only
                // when stopStatus becomes true or the connection drops.
                while (true)
                {
                    if (_dataHandleObj.IsDeviceConnected())
                    {
                        System.Threading.Thread.Sleep(10);
                        if (stopStatus)
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, MethodBase.GetCurrentMethod().Name, DebLogIdentifierHost.Controller);
                            break;
                        }
                    }
                    else
                    {
                        // With the device gone there is nothing left to acknowledge, so both flags
                        // are reset here and the stop counts as complete.
                        stopRead = false;
                        stopStatus = true;
                        break;
                    }
                }
                // Either exit from the loop reports success. False is returned only when an
                // exception reaches the catch.
                result = true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return result;
        }

        /// <summary>
        /// Reads HDMI EDID or SCDCS registers in 128-byte units through GetRegisterData and saves
        /// any non-empty result under the HDMI offline folder. readBlocks is the number of loop
        /// passes. In sink mode each pass yields 128 bytes, while an EDID read in source mode (or
        /// cable mode with isSrc) yields 256, so readBlocks = 2 there gives 512 bytes.
        /// </summary>
        public List<byte> SCDC_EDID_RegisterRead(int readBlocks, bool isEDID, bool isSrc)
        {
            List<byte> sinkData = new List<byte>();
            try
            {
                // Makes one attempt to reopen a dropped connection; the check below decides
                // whether the read goes ahead.
                if (!_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.Open();
                }
                if (_dataHandleObj.IsDeviceConnected())
                {
                    sinkData = GetRegisterData(readBlocks, isEDID, isSrc);
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, MethodBase.GetCurrentMethod().Name + "Device not connected", DebLogIdentifierHost.Controller);
                }
                // Only non-empty reads are saved, for example OfflineData +
                // ExerciserLiveModeFiles\HDMI\EDIDDataFiles\EDID_Reg_Data_<timestamp>.gpkt.
                // CheckDirectory is called on the folder before the file name is appended.
                if (sinkData.Count > 0)
                {
                    string DefaultFile = FWAppObj.FWHost.OfflineData + "ExerciserLiveModeFiles\\HDMI\\" + (isEDID ? "EDIDDataFiles" : "SCDCSDataFiles") + "\\";
                    CommonHelper.CheckDirectory(DefaultFile);
                    DefaultFile = DefaultFile + (isEDID ? "EDID" : "SCDCS") + "_Reg_Data_" + CommonHelper.GetTimestampDetails() + ".gpkt";
                    CommonHelper.CreateNewFile(sinkData, DefaultFile);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            // sinkData is assigned before the file is written, so an exception while saving is
            // logged and the bytes already read are still returned. With no connection the list is
            // empty.
            return sinkData;
        }

        /// <summary>
        /// Reads a fixed set of DPCD ranges and concatenates the requested byte counts in the order
        /// the dictionary enumerates them.
        /// </summary>
        public List<byte> CustomDPCDRegisterRead()
        {
            // Each key is a DPCD start address and each value is the number of bytes kept from
            // that read. The counts add up to 23 bytes in total.
            Dictionary<uint, int> DPCDData = new Dictionary<uint, int>()
            {
                {0x00000000,11},
                {0x00000100,2},
                {0x00000200,1},
                {0x00000206,2},
                {0x00068000,5},
                {0x00068028,1},
                {0x000F0000,1}
            };
            List<byte> custombytes = new List<byte>();
            if (_dataHandleObj.IsDeviceConnected())
            {
                foreach (KeyValuePair<uint, int> item in DPCDData)
                {
                    byte[] dpcdBuf = null;
                    // The request's return value is discarded. The bytes are fetched afterwards
                    // from GetDUTData, once the wait has passed.
                    var val = _dataHandleObj.FwAPI.GetDataFromDPCD(item.Key, item.Value).ToArray();
                    // Waits one second per range, so the seven ranges take at least seven seconds.
                    CommonHelper.Sleep(1000);
                    dpcdBuf = _dataHandleObj.FwAPI.GetDUTData().ToArray();
                    // Keeps only the first item.Value bytes of the fetched buffer. A shorter
                    // buffer makes GetRange throw, and since this method has no try block the
                    // exception reaches the caller.
                    List<byte> reganydata = new List<byte>(dpcdBuf.ToList().GetRange(0, item.Value));
                    custombytes.AddRange(reganydata);
                }
            }

            return custombytes;
        }
        /// <summary>
        /// Reads DPCD or EDID over the DP path. len is the number of chunk requests, not a byte
        /// count. The chunk size comes from the role-swap flags, the protocol and the custom-read
        /// settings below, and the bytes are saved under the DPAltMode offline folder when any were
        /// read.
        /// </summary>
        public List<byte> DPCD_EDID_RegisterRead(uint startAddr, uint len, bool isDPCD = true)
        {
            List<byte> regData = new List<byte>();
            try
            {
                int MaxReadSize = 0;
                int EDIDHDMIMAxByteSize = FWAppObj.FWHost.ProtocolName == ProtocolName.DP ? 16 : 256;
                // Worked cases: with neither swap flag set, DPCD uses 0x400 (1024) and EDID uses
                // 128. With a swap flag set, DPCD stays at 0x400 and EDID uses 16 on DP and 256 on
                // other protocols. So len = 2 for DPCD without a swap requests 2 × 1024 bytes from
                // the chosen start address.
                MaxReadSize = (DpRoleSwap || DpLegRoleSwap) ? isDPCD ? 0x400 : EDIDHDMIMAxByteSize : (isDPCD ? 0x400 : 128);
                // A custom DPCD read replaces the computed size with the count the host asked for.
                // EDID reads are not affected.
                if (FWAppObj.FWHost.isCustomReadClicked && isDPCD)
                {
                    MaxReadSize = FWAppObj.FWHost.DPCDTotalCountReq;
                }
                if (!_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.Open();
                }
                if (_dataHandleObj.IsDeviceConnected())
                {
                    regData = GetRegisterDataDPCD(isDPCD, len, MaxReadSize);
                }
                else
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, MethodBase.GetCurrentMethod().Name + "Device not connected", DebLogIdentifierHost.Controller);
                }
                // Follows the same save rule as the HDMI read: nothing is written for an empty
                // result, and an exception while saving still returns the bytes read.
                if (regData.Count > 0)
                {
                    string DefaultFile = FWAppObj.FWHost.OfflineData + "ExerciserLiveModeFiles\\DPAltMode\\" + (isDPCD ? "DPCDDataFiles" : "EDIDDataFiles") + "\\";
                    CommonHelper.CheckDirectory(DefaultFile);
                    DefaultFile = DefaultFile + (isDPCD ? "DPCD" : "EDID") + "_Reg_Data_" + CommonHelper.GetTimestampDetails() + ".gpkt";
                    FileStream fileName = CommonHelper.CreateNewFile(regData, DefaultFile);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return regData;
        }
        /// <summary>
        /// Chooses the start address and dispatches to the sink or source loop. Any other operation
        /// mode returns an empty list.
        /// </summary>
        private List<byte> GetRegisterDataDPCD(bool isDPCD, uint len, int MaxReadSize)
        {
            List<byte> regRawData = new List<byte>();

            try
            {
                // EDID starting read start  address
                uint dpcdAddress = 0x00000000;
                // A custom read starts at the host's DPCD start address; otherwise reading begins
                // at zero. This applies to EDID reads as well as DPCD reads.
                if (FWAppObj.FWHost.isCustomReadClicked)
                    dpcdAddress = (uint)FWAppObj.FWHost.DPCDStartAddress;
                int iReadCnt = (int)len;
                int iReadMaxSize = MaxReadSize;
                // EDID number of reads needs to be done
                // Read data from EDID and add date into repository
                if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                {
                    // Both loops return the address just past the last chunk. The source branch
                    // below uses that value so its second pass continues where the first one
                    // stopped.
                    dpcdAddress = DPTypeCRegRdSinkMode(isDPCD, MaxReadSize, regRawData, dpcdAddress, iReadCnt, iReadMaxSize);
                }
                else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                {
                    dpcdAddress = DPTypeCRegRdSrcMode(isDPCD, regRawData, dpcdAddress, iReadCnt, iReadMaxSize);
                    // The extension check runs only for EDID reads in DP source mode. DP legacy
                    // reads and DPCD reads return after the first pass.
                    if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP)
                    {
                        if (!isDPCD)
                        {
                            if (regRawData.Count > 0)
                            {
                                // Byte 126 of an EDID base block is its extension block count.
                                // With 16-byte DP reads and len = 8, the first pass collects the
                                // 128-byte base block. If this byte is 1, eight more reads of the
                                // same chunk size follow, starting at address 128. Fewer than 127
                                // collected bytes make this index throw, and the catch below logs
                                // it and returns what was read.
                                int exetnlcnt = regRawData[126];
                                if (exetnlcnt == 1)
                                {
                                    iReadCnt = exetnlcnt * 8;
                                    dpcdAddress = DPTypeCRegRdSrcMode(isDPCD, regRawData, dpcdAddress, iReadCnt, iReadMaxSize);
                                }
                                else
                                {
                                    Console.WriteLine("Edid Data Doesn't contain 2nd block data");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return regRawData;
        }

        #region DPCD/EDID Read 

        /// <summary>
        /// Source-mode loop. For each chunk it asks the tester to fetch DPCD or EDID data from the
        /// device under test, waits, reads the result with GetDUTData, advances the address by the
        /// chunk size and appends the chunk. It returns the address after the last chunk.
        /// </summary>
        private uint DPTypeCRegRdSrcMode(bool isDPCD, List<byte> regRawData, uint dpcdAddress, int iReadCnt, int iReadMaxSize)
        {
            for (int i = 0; i < iReadCnt; i++)
            {
                uint targetAddress = dpcdAddress;
                byte[] dpcdBuf = null;
                if (isDPCD)
                {
                    // Only the side effect of the request matters here; the data is collected
                    // later through GetDUTData.
                    _ = _dataHandleObj.FwAPI.GetDUTDataFromDPCD(dpcdAddress, iReadMaxSize).ToArray();
                    CommonHelper.Sleep(500);
                    int status = 0;
                    // Polls the read status up to 20 times with 100 ms between polls. Together
                    // with the 500 ms wait, one DPCD chunk can take about 2.5 s before the loop
                    // gives up.
                    int loop = 0, maxloop = 20;
                    while (loop < maxloop)
                    {
                        loop++;
                        status = _dataHandleObj.FwAPI.GetDPCDReadStatus();
                        CommonHelper.Sleep(100);
                        if (status == 1)
                        {
                            break;
                        }
                    }
                    // A status still at 0 after the polls is logged, but the loop still fetches
                    // and appends whatever buffer GetDUTData returns for this chunk.
                    if (status == 0)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DPCD Data didn't receive from the tester", DebLogIdentifierHost.Controller);
                    }
                }
                else
                {
                    // The EDID request passes the chunk size minus one and no address. In this
                    // branch the address advances only for the log line and for the returned
                    // value.
                    _ = _dataHandleObj.FwAPI.GetDUTDataFromEDID(iReadMaxSize - 1).ToArray();
                    CommonHelper.Sleep(500);
                }
                dpcdBuf = _dataHandleObj.FwAPI.GetDUTData().ToArray();
                // targetAddress was captured before this increment, so the log line shows the
                // chunk's start address, for example 0x000, 0x400 and 0x800 for 1024-byte chunks.
                dpcdAddress += (uint)iReadMaxSize;

                PrintHDMIRegisterData(isDPCD, regRawData, iReadMaxSize, targetAddress, dpcdBuf.ToList());
            }
            return dpcdAddress;
        }

        /// <summary>
        /// Sink-mode loop: reads the tester's own DPCD or EDID at the current address and waits 200
        /// ms per chunk. MaxReadSize sets the request size, while iReadMaxSize sets the address
        /// step and the slice size. GetRegisterDataDPCD passes the same value for both.
        /// </summary>
        private uint DPTypeCRegRdSinkMode(bool isDPCD, int MaxReadSize, List<byte> regRawData, uint dpcdAddress, int iReadCnt, int iReadMaxSize)
        {
            for (int i = 0; i < iReadCnt; i++)
            {
                uint targetAddress = dpcdAddress;
                byte[] dpcdBuf = null;

                if (isDPCD)
                    _ = _dataHandleObj.FwAPI.GetDataFromDPCD(dpcdAddress, MaxReadSize).ToArray();
                else
                    _ = _dataHandleObj.FwAPI.GetDataFromEDID(dpcdAddress, MaxReadSize).ToArray();
                CommonHelper.Sleep(200);
                dpcdBuf = _dataHandleObj.FwAPI.GetDUTData().ToArray();
                dpcdAddress += (uint)iReadMaxSize;
                PrintHDMIRegisterData(isDPCD, regRawData, iReadMaxSize, targetAddress, dpcdBuf.ToList());
            }

            return dpcdAddress;
        }

        #endregion

        #region SCDC EDID Read

        /// <summary>
        /// Reads HDMI register data in 128-byte units starting at address 0, holding the decode
        /// lock, and picks the loop by operation mode. In cable mode isSrc chooses the source-side
        /// or sink-side loop; sink and source modes ignore it. Exceptions are logged and the bytes
        /// collected so far are returned.
        /// </summary>
        private List<byte> GetRegisterData(int readBlocks, bool isEDID, bool isSrc)
        {
            List<byte> regRawData = new List<byte>();

            try
            {
                // EDID starting read start  address
                uint dpcdAddress = 0x00000000;

                // EDID number of reads needs to be done
                int iReadCnt = readBlocks;

                // Each request covers 128 bytes, the size of one EDID block.
                int iReadMaxSize = 128;

                // Read data from EDID and add date into repository
                uint targetAddress = dpcdAddress;
                List<byte> dpcdBuf = null;

                // Holding this lock keeps a DMA capture read in AddHdmiRawData from interleaving
                // with these register requests.
                lock (s_Decodelock)
                {
                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                    {
                        RegRdSinkMode(isEDID, regRawData, dpcdAddress, iReadCnt, iReadMaxSize, ref targetAddress, ref dpcdBuf);
                    }
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                    {
                        RegRdSrcMode(isEDID, regRawData, dpcdAddress, iReadCnt, iReadMaxSize, ref targetAddress, ref dpcdBuf);
                    }
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                    {
                        if (isSrc)
                            RegRdSrcMode(isEDID, regRawData, dpcdAddress, iReadCnt, iReadMaxSize, ref targetAddress, ref dpcdBuf);
                        else
                            RegRdSinkMode(isEDID, regRawData, dpcdAddress, iReadCnt, iReadMaxSize, ref targetAddress, ref dpcdBuf);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return regRawData;
        }

        /// <summary>
        /// Source-side HDMI loop that asks the tester to read the device under test, or the cable
        /// in cable mode. SCDCS pass i reads 128 bytes at offset 128 × i. EDID pass i reads block i
        /// in two 128-byte halves at offsets 0 and 128, so readBlocks = 2 issues four requests and
        /// collects 512 bytes. Each request waits 500 ms before GetDUTData is read.
        /// </summary>
        private void RegRdSrcMode(bool isEDID, List<byte> regRawData, uint dpcdAddress, int iReadCnt, int iReadMaxSize, ref uint address, ref List<byte> dpcdBuf)
        {
            for (int i = 0; i < iReadCnt; i++)
            {
                // address is reset to the start address on every pass and never advanced, so all
                // log lines from this loop show that start address.
                address = dpcdAddress;
                dpcdBuf = null;
                if (!isEDID)
                {
                    // Both variants use the same offset rule; only the API call differs between
                    // the cable target and the device-under-test target.
                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                        _ = _dataHandleObj.FwAPI.GetCableSCDCSData((uint)iReadMaxSize * (uint)i, iReadMaxSize);
                    else
                        _ = _dataHandleObj.FwAPI.GetDUTSCDCSData((uint)iReadMaxSize * (uint)i, iReadMaxSize);
                    CommonHelper.Sleep(500);
                    dpcdBuf = _dataHandleObj.FwAPI.GetDUTData();
                    PrintHDMIRegisterData(isEDID, regRawData, iReadMaxSize, address, dpcdBuf);
                }
                else
                {
                    for (uint j = 0; j < 2; j++)
                    {
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                            _ = _dataHandleObj.FwAPI.GetCableEDIDData(i, dpcdAddress + (uint)iReadMaxSize * (uint)j, iReadMaxSize);
                        else
                            _ = _dataHandleObj.FwAPI.GetDutEDIDData(i, dpcdAddress + (uint)iReadMaxSize * (uint)j, iReadMaxSize);
                        CommonHelper.Sleep(500);
                        dpcdBuf = _dataHandleObj.FwAPI.GetDUTData();
                        PrintHDMIRegisterData(isEDID, regRawData, iReadMaxSize, address, dpcdBuf);
                    }
                }
            }
        }

        /// <summary>
        /// Sink-side HDMI loop that reads the tester's own registers. SCDCS pass i reads 128 bytes
        /// at offset 128 × i, and EDID pass i reads block i at the start address. These calls
        /// return the data directly, so there is no wait and no separate GetDUTData fetch.
        /// </summary>
        private void RegRdSinkMode(bool isEDID, List<byte> regRawData, uint dpcdAddress, int iReadCnt, int iReadMaxSize, ref uint address, ref List<byte> dpcdBuf)
        {
            for (int i = 0; i < iReadCnt; i++)
            {
                address = dpcdAddress;
                dpcdBuf = null;
                if (!isEDID)
                {
                    dpcdBuf = _dataHandleObj.FwAPI.GetScdcsData((uint)iReadMaxSize * (uint)i, iReadMaxSize, 0);
                }
                else
                {
                    dpcdBuf = _dataHandleObj.FwAPI.GetEDIDdata(i, dpcdAddress, iReadMaxSize);
                }
                PrintHDMIRegisterData(isEDID, regRawData, iReadMaxSize, address, dpcdBuf);
            }
        }

        /// <summary>
        /// Appends the first iReadMaxSize bytes of a fetched buffer to the shared result list and
        /// logs them. Every read loop depends on this call to accumulate its result. A null buffer
        /// or one shorter than iReadMaxSize throws, and the exception propagates to the try block
        /// of the read method that started the loop.
        /// </summary>
        private static void PrintHDMIRegisterData(bool isEDID, List<byte> regRawData, int iReadMaxSize, uint address, List<byte> dpcdBuf)
        {
            List<byte> tempRegData = new(dpcdBuf.ToList().GetRange(0, iReadMaxSize));
            regRawData.AddRange(tempRegData);

            // Formats the bytes as space-separated, 0x-prefixed hex and the address as hex with an
            // h suffix. Address 0x80 with bytes 00 and FF logs as "80h,0x00 0xFF".
            string sbuf = "0x" + BitConverter.ToString(tempRegData.ToArray(), 0, tempRegData.Count).Replace("-", " 0x");
            string addrBuf = $"{address:X}h" + "," + sbuf;
            string views = "";
            // The first argument is labelled EDID on HDMI but DPCD on DP and DP legacy, matching
            // what each caller passes. Any other protocol leaves the label empty.
            if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                views = isEDID ? "EDID" : "SCDCS";
            else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP || FWAppObj.FWHost.ProtocolName == ProtocolName.DPLegacy)
                views = isEDID ? "DPCD" : "EDID";
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, $"{views} max({iReadMaxSize}b) data:{addrBuf}", DebLogIdentifierHost.Controller);
        }


        #endregion
        /// <summary>
        /// Sends the start or stop command the host currently holds. Any other command value, or no
        /// connection, sends nothing.
        /// </summary>
        public void ControlState()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    if (FWAppObj.FWHost.CtrlCommand == ControlCommand.Start)
                    {
                        _dataHandleObj.FwAPI.Control_Command(ControlCmds.Start);
                    }
                    else if (FWAppObj.FWHost.CtrlCommand == ControlCommand.Stop)
                    {
                        _dataHandleObj.FwAPI.Control_Command(ControlCmds.Stop);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        public void SrcsinkChange()
        {
            RegisterReadConfiguration();
        }

        /// <summary>
        /// Puts the tester in the role that matches the current protocol and operation mode, after
        /// setting the adapter's read and write delays to 100 for every protocol. Only HDMI has a
        /// cable case; in the other protocols' branches that check OperationModeSelect, a cable
        /// selection sends no role.
        /// </summary>
        private void RegisterReadConfiguration()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.FwAPI.FwAdapter.ReadDelay = 100;
                    _dataHandleObj.FwAPI.FwAdapter.WriteDelay = 100;
                    // The branch order matters here. DP and DP legacy are each tested together
                    // with their one-shot flag before the plain protocol check, so a set flag
                    // takes precedence for exactly one call.
                    if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                    {
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        {
                            _dataHandleObj.FwAPI.SetHDMIToSinkTestingMode();
                        }
                        else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            _dataHandleObj.FwAPI.SetHDMIToSourceTestingMode();
                        }
                        else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                        {
                            _dataHandleObj.FwAPI.SetHDMIToCableTestingMode();
                        }
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.PD_PDO)
                    {
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        {
                            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Sink);
                        }
                        else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            // The PD source role is sent as SourceInv rather than as a plain
                            // source value.
                            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.SourceInv);
                        }
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP && CommonHelper.PdDPsourceSink)
                    {
                        // This branch follows the PD operation selection rather than
                        // OperationModeSelect, and it sets a PD role while the protocol is DP.
                        if (FWAppObj.FWHost.PDOperationSelection == PDOperSelect.Sink)
                        {
                            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.Sink);
                        }
                        else if (FWAppObj.FWHost.PDOperationSelection == PDOperSelect.Source)
                        {
                            _dataHandleObj.FwAPI.SetPDTesterRole(OperationRolePD.SourceInv);
                        }
                        // Clearing the flag makes it one-shot: the next call with DP selected
                        // falls through to the DP tester-role branch below.
                        CommonHelper.PdDPsourceSink = false;
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DP)
                    {
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        {
                            _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Sink);
                        }
                        else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Source);
                        }
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DPLegacy && CommonHelper.DPLegDPsourceSink)
                    {
                        // This branch uses the DP tester-role call, not the DP legacy one, and
                        // reads the PD operation selection. The flag is then cleared, so later
                        // calls use the legacy branch.
                        if (FWAppObj.FWHost.PDOperationSelection == PDOperSelect.Sink)
                        {
                            _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Sink);
                        }
                        else if (FWAppObj.FWHost.PDOperationSelection == PDOperSelect.Source)
                        {
                            _dataHandleObj.FwAPI.SetDPTesterRole(OperationRole.Source);
                        }
                        CommonHelper.DPLegDPsourceSink = false;
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DPLegacy)
                    {
                        if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        {
                            _dataHandleObj.FwAPI.SetDPLegacyTesterRole(OperationRole.Sink);
                        }
                        else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        {
                            _dataHandleObj.FwAPI.SetDPLegacyTesterRole(OperationRole.Source);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        /// <summary>
        /// Writes 256 SCDCS bytes from the source-side or sink-side raw dictionary as two 128-byte
        /// writes at offsets 0 and 128. The sink, device-under-test or cable variant is chosen by
        /// the current mode. Without a connection it stores and saves the whole dictionary instead.
        /// "Write Done" is printed on every exit, including after a logged exception.
        /// </summary>
        public void WriteSCDCS(bool isSrc)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    /*Written to RX.*/
                    List<byte> bytes = new List<byte>();
                    // Values come out in the dictionary's enumeration order. Fewer than 256 values
                    // make one of the GetRange calls throw, which the catch logs.
                    if (isSrc)
                        bytes = _dataHandleObj.DPAUXDataSrc.RawDataSCDCS.Values.ToList().GetRange(0, 128);
                    else
                        bytes = _dataHandleObj.DPAUXDataSnk.RawDataSCDCS.Values.ToList().GetRange(0, 128);
                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        _dataHandleObj.FwAPI.SetSCDCSWrite(uint.Parse("0"), bytes, 0);
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        _dataHandleObj.FwAPI.SetDutSCDCSWrite(uint.Parse("0"), bytes, 0);
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                        _dataHandleObj.FwAPI.SetCableSCDCSWrite(uint.Parse("0"), bytes, 0);
                    if (isSrc)
                        bytes = _dataHandleObj.DPAUXDataSrc.RawDataSCDCS.Values.ToList().GetRange(128, 128);
                    else
                        bytes = _dataHandleObj.DPAUXDataSnk.RawDataSCDCS.Values.ToList().GetRange(128, 128);
                    if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                        _dataHandleObj.FwAPI.SetSCDCSWrite(uint.Parse("128"), bytes, 0);
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                        _dataHandleObj.FwAPI.SetDutSCDCSWrite(uint.Parse("128"), bytes, 0);
                    else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                        _dataHandleObj.FwAPI.SetCableSCDCSWrite(uint.Parse("128"), bytes, 0);
                }
                else
                {
                    // The offline path takes the whole dictionary, not just 256 bytes.
                    byte[] dataToBeWritten = null;
                    if (isSrc)
                        dataToBeWritten = _dataHandleObj.DPAUXDataSrc.RawDataSCDCS.Values.ToArray();
                    else
                        dataToBeWritten = _dataHandleObj.DPAUXDataSnk.RawDataSCDCS.Values.ToArray();
                    string defaultFilePath = FWAppObj.FWHost.OfflineData + "ExerciserLiveModeFiles\\HDMI\\Written_Data_Files\\SCDCSDataFiles" + "\\";
                    if (!Directory.Exists(defaultFilePath))
                        Directory.CreateDirectory(defaultFilePath);
                    // Passes the dictionary's own values back to its register store starting at 0,
                    // with the final flag set to true; the result is discarded.
                    if (isSrc)
                        _ = DataHandle.Instance.DPAUXDataSrc.AddDataToDPSinkRegisterEDID(0, (uint)dataToBeWritten.Length, dataToBeWritten.ToList(), true);
                    else
                        _ = DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterEDID(0, (uint)dataToBeWritten.Length, dataToBeWritten.ToList(), true);
                    // Saves one timestamped copy under the written-data folder, then writes the
                    // same bytes to the host's default SCDCS file.
                    defaultFilePath = defaultFilePath + "SCDCS_Reg_Data_" + CommonHelper.GetTimestampDetails() + ".gpkt";
                    CommonHelper.CreateNewFile(dataToBeWritten.ToList(), defaultFilePath);

                    CommonHelper.CreateNewFile(dataToBeWritten.ToList(), FWAppObj.FWHost.DefaultSCDCSFile);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            finally
            {
                Console.WriteLine("Write Done");
            }
        }

        /// <summary>
        /// When connected, sends the source-side DPCD dictionary to the tester in 0x80-byte chunks.
        /// When not connected, it replaces the DPCD file with the dictionary's raw bytes.
        /// </summary>
        public void WriteDPCDDP()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    /*Written to RX.*/
                    uint st_adrs = uint.Parse("0");
                    byte[] dtwrt = new byte[0x400];
                    dtwrt = _dataHandleObj.DPAUXDataSrc.RawDataDPCD.Values.ToArray();
                    // Sends at most 100 chunks (12800 bytes), and ends earlier at the first empty
                    // chunk. With 0x400 bytes it writes eight chunks at 0x000, 0x080 … 0x380 and
                    // breaks on the ninth.
                    for (int iCount = 0; iCount < 100; iCount++)
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, $"DPCD Write start address:{st_adrs}", DebLogIdentifierHost.Controller);
                        List<byte> chunk = dtwrt.Skip(iCount * 0x80).Take(0x80).ToList();
                        // The start-address log line comes before this check, so one extra address
                        // is logged when the loop ends on an empty chunk.
                        if (chunk.Count == 0)
                            break;
                        _dataHandleObj.FwAPI.SetDataToTesterDPCD(st_adrs, chunk, 0);
                        st_adrs = st_adrs + 0x80;
                    }
                }
                else
                {
                    // Offline DPCD is saved from the source-side dictionary, the same one the
                    // connected path sends.
                    byte[] dataToBeWritten = _dataHandleObj.DPAUXDataSrc.RawDataDPCD.Values.ToArray();
                    // Deleting the file first and then opening it with FileMode.Create leaves it
                    // holding exactly the dictionary bytes.
                    if (File.Exists(FilePathConfig.DPCD_File))
                    {
                        File.Delete(FilePathConfig.DPCD_File);
                    }
                    using (FileStream fs = new FileStream(FilePathConfig.DPCD_File, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(dataToBeWritten, 0, dataToBeWritten.Length);
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            finally
            {
                Console.WriteLine("Write Done");
            }
        }

        /// <summary>
        /// Writes selected DPCD addresses from the sink-side dictionary to the tester. The
        /// addresses are grouped into runs of consecutive values so that each run goes out in one
        /// write. An empty list writes nothing.
        /// </summary>
        public void CustoumDPCDWrite(List<int> AddressLocation)
        {
            // Each distinct address is keyed by the last value of the consecutive run that starts
            // at it, so all members of a run share one key. For 5, 3, 4, 10, 11: 3 gives 3,4,5 and
            // so key 5; 4 and 5 also give 5; 10 and 11 give 11. The result is the runs 3–5 and
            // 10–11, each ordered ascending.
            if (AddressLocation.Count > 0)
            {
                //get Sequence List
                IEnumerable<IOrderedEnumerable<int>> seqlist = AddressLocation.Distinct()
               .GroupBy(num => AddressLocation.Where(candidate => candidate >= num)
                                        .OrderBy(candidate => candidate)
                                        .TakeWhile((candidate, index) => candidate == num + index)
                                        .Last())
               .Where(seq => seq.Count() >= 0).Select(seq => seq.OrderBy(num => num));

                foreach (IOrderedEnumerable<int> sequence in seqlist)
                {
                    List<byte> dataBytes = new List<byte>();
                    if (_dataHandleObj.DPAUXDataSnk.RawDataDPCD.ContainsKey((uint)sequence.First()))
                    {
                        // A run's data is taken from the dictionary's values starting at the index
                        // of its first key. It lines up with the run's addresses only while the
                        // keys from that index onward are consecutive in enumeration order. A run
                        // longer than the remaining values makes GetRange throw, and since this
                        // method has no try block the exception reaches the caller.
                        int location = _dataHandleObj.DPAUXDataSnk.RawDataDPCD.Keys.ToList().FindIndex(x => x == sequence.First());
                        dataBytes = location != -1 ? _dataHandleObj.DPAUXDataSnk.RawDataDPCD.Values.ToList().GetRange(location, sequence.Count()) : new List<byte>();
                    }
                    else
                    {
                        // A run whose first address is not a dictionary key is logged and skipped,
                        // and the other runs are still written.
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "CustoumDPCDWrite => Address index was not found", DebLogIdentifierHost.Controller);
                    }
                    if (dataBytes.Count > 0)
                    {
                        // Sink mode writes with the normal control value; every other mode uses
                        // override.
                        _dataHandleObj.FwAPI.SetDataToTesterDPCD((uint)sequence.First(), dataBytes, FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink ? ConfigCtrl.Normal : ConfigCtrl.Override);
                    }
                }
            }
        }
        /// <summary>
        /// When connected, sends the sink-side EDID or DPCD dictionary to the tester in 128-byte
        /// chunks. Without a connection it hands caller-supplied bytes to the register store (or
        /// takes the dictionary as it is) and saves them under the DPAltMode written-data folder;
        /// for EDID it also writes the default EDID file. custombytesOffline is read only on the
        /// offline path.
        /// </summary>
        public void WriteEDIDDPCD(bool IsEdid = true, List<byte> custombytesOffline = null)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    List<byte> custombytes = new List<byte>();

                    /*Written to RX.*/
                    if (IsEdid)
                        custombytes = _dataHandleObj.DPAUXDataSnk.RawDataEDID.Values.ToList();
                    else
                        custombytes = _dataHandleObj.DPAUXDataSnk.RawDataDPCD.Values.ToList();
                    uint st_adrs = uint.Parse("0");
                    int iReadMaxSize = 128;
                    int ind = 0, result = -1;
                    if (custombytes == null)
                    {
                        custombytes = new List<byte>();
                        custombytes.AddRange(_dataHandleObj.DPAUXDataSrc.RawDataEDID.Values.ToList());
                    }
                    // Data shorter than 128 bytes goes out as a single chunk of its own length,
                    // and an empty list sends nothing.
                    if (custombytes.Count < iReadMaxSize)
                        iReadMaxSize = custombytes.Count;
                    for (int i = 0; i < custombytes.Count; i++)
                    {
                        List<byte> tempRegData = new(custombytes.GetRange(ind, iReadMaxSize));
                        ind = ind + iReadMaxSize;
                        // Together with the loop's i++, this steps i by 128 per pass. For 256
                        // bytes, chunks 0–127 and 128–255 are written at addresses 0 and 128, then
                        // i reaches 256 and the loop ends. For a length above 128 that is not a
                        // multiple of 128, the last GetRange throws after the full chunks are
                        // written, and the catch logs it.
                        i = i + 127;
                        if (IsEdid)
                            result = _dataHandleObj.FwAPI.SetDataToTesterEDID(st_adrs, tempRegData);
                        else
                            result = _dataHandleObj.FwAPI.SetDataToTesterDPCD(st_adrs, tempRegData, 0);
                        st_adrs = st_adrs + 128;
                    }
                }
                else
                {
                    if (custombytesOffline == null)
                    {
                        custombytesOffline = new List<byte>();
                        custombytesOffline.AddRange(IsEdid ? _dataHandleObj.DPAUXDataSnk.RawDataEDID.Values.ToList() : _dataHandleObj.DPAUXDataSnk.RawDataDPCD.Values.ToList());
                    }
                    else
                    {
                        // Caller-supplied bytes are handed to the sink-side register store from
                        // address 0 before they are saved. Without them, the dictionary values are
                        // saved as they are.
                        DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterEDID(0, (uint)custombytesOffline.Count, custombytesOffline);
                    }
                    string defaultFilePath = FWAppObj.FWHost.OfflineData + "ExerciserLiveModeFiles\\DPAltMode\\Written_Data_Files\\" + (IsEdid ? "EDIDDataFiles" : "DPCDDataFiles") + "\\";
                    if (!Directory.Exists(defaultFilePath))
                        Directory.CreateDirectory(defaultFilePath);
                    defaultFilePath = defaultFilePath + (IsEdid ? "EDID" : "DPCD") + "_Reg_Data_" + CommonHelper.GetTimestampDetails() + ".gpkt";
                    CommonHelper.CreateNewFile(custombytesOffline, defaultFilePath);
                    if (IsEdid)
                        CommonHelper.CreateNewFile(custombytesOffline, FWAppObj.FWHost.DefaultEDIDFile);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }

        /// <summary>
        /// Sends HDMI EDID, or SCDCS when IsEdid is false, from the source-side or sink-side EDID
        /// dictionary or from the caller's bytes, in 128-byte chunks when connected. Otherwise it
        /// stores and saves the bytes under the HDMI written-data folder and to the default EDID
        /// file.
        /// </summary>
        public void WriteEDID(bool isSrc, List<byte> custombytes = null, bool IsEdid = true)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    /*Written to RX.*/
                    uint st_adrs = uint.Parse("0");
                    int iReadMaxSize = 128;
                    int ind = 0, ThreeDPackCount = 0;
                    if (custombytes == null)
                    {
                        custombytes = new List<byte>();
                        if (isSrc)
                            custombytes.AddRange(_dataHandleObj.DPAUXDataSrc.RawDataEDID.Values.ToList());
                        else
                            custombytes.AddRange(_dataHandleObj.DPAUXDataSnk.RawDataEDID.Values.ToList());
                    }
                    if (custombytes.Count < iReadMaxSize)
                        iReadMaxSize = custombytes.Count;
                    for (int i = 0; i < custombytes.Count; i++)
                    {
                        List<byte> tempRegData = new(custombytes.GetRange(ind, iReadMaxSize));
                        ind = ind + iReadMaxSize;
                        // Together with the loop's i++, this steps i by 129 per pass. 256 bytes
                        // still give two chunks (i goes 0, then 129, then 258 ends the loop), and
                        // 384 bytes give three.
                        i = i + 128;
                        // For EDID, st_adrs stays 0 and ThreeDPackCount selects the 128-byte
                        // block. For SCDCS the address is 128 × ThreeDPackCount, i.e. 0, 128 and
                        // 256 for successive chunks.
                        if (IsEdid)
                            _dataHandleObj.FwAPI.SetEDIDWrite(ThreeDPackCount, st_adrs, tempRegData);
                        else
                        {
                            if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Sink)
                                _dataHandleObj.FwAPI.SetSCDCSWrite(uint.Parse((st_adrs + (128 * ThreeDPackCount)).ToString()), tempRegData, 0);
                            else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Source)
                                _dataHandleObj.FwAPI.SetDutSCDCSWrite(uint.Parse((st_adrs + (128 * ThreeDPackCount)).ToString()), tempRegData, 0);
                            else if (FWAppObj.FWHost.OperationModeSelect == OperationModeSelection.Cable)
                                _dataHandleObj.FwAPI.SetCableSCDCSWrite(uint.Parse((st_adrs + (128 * ThreeDPackCount)).ToString()), tempRegData, 0);

                        }
                        // Counts the chunks sent so far, starting at 0.
                        ThreeDPackCount++;
                    }
                }
                else
                {
                    // The offline path always works on the EDID dictionaries and EDID file names,
                    // whatever IsEdid is.
                    if (custombytes == null)
                    {
                        custombytes = new List<byte>();
                        if (isSrc)
                            custombytes.AddRange(_dataHandleObj.DPAUXDataSrc.RawDataEDID.Values.ToList());
                        else
                            custombytes.AddRange(_dataHandleObj.DPAUXDataSnk.RawDataEDID.Values.ToList());
                    }
                    else
                    {
                        if (isSrc)
                            DataHandle.Instance.DPAUXDataSrc.AddDataToDPSinkRegisterEDID(0, (uint)custombytes.Count, custombytes);
                        else
                            DataHandle.Instance.DPAUXDataSnk.AddDataToDPSinkRegisterEDID(0, (uint)custombytes.Count, custombytes);
                    }
                    string defaultFilePath = FWAppObj.FWHost.OfflineData + "ExerciserLiveModeFiles\\HDMI\\Written_Data_Files\\EDIDDataFiles" + "\\";
                    if (!Directory.Exists(defaultFilePath))
                        Directory.CreateDirectory(defaultFilePath);
                    defaultFilePath = defaultFilePath + "EDID_Reg_Data_" + CommonHelper.GetTimestampDetails() + ".gpkt";
                    CommonHelper.CreateNewFile(custombytes, defaultFilePath);
                    // The timestamped copy and the host's default EDID file are both given the
                    // same bytes.
                    CommonHelper.CreateNewFile(custombytes, FWAppObj.FWHost.DefaultEDIDFile);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        /// <summary>
        /// This method and the forwarding methods after it, up to SetChannelsforLsadc, act only
        /// when connected and return silently otherwise. They have no try block, so firmware API
        /// exceptions reach the caller.
        /// </summary>
        public void DPSnifferControl(OperationController OperationCtrl)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetDPSnifferControl(OperationCtrl);
            }
        }
        public void SwitchToDPOverTypeC()
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SwitchToDPOverTypeC();
            }
        }
        public void SwitchToDpLegacy()
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SwitchToDpLegacy();
            }
        }
        public void AccessSDCard(SDCard sDCard)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SDCardAccess(sDCard);
            }
        }
        public void ControllerReset(byte DelayTime)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.ControllerPowerReset(DelayTime);
            }
        }
        public void SetDefaultVDM()
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetDefaultVDM();
            }
        }
        public void PD_Config(OperationRolePD rolePD)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetPDTesterRole(rolePD);
            }
        }
        public void LSADC_Basic_Config(OperationController OperationRole)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetLSADCBasicConfig(OperationRole);
            }
        }
        public void SetLSADCReadChannel(int ChannelNo)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetLSADCReadChannel(ChannelNo);
            }
        }

        public void SetChannelsforLsadc(List<LSADCChannel> DMAchannels,SetOperation operation=SetOperation.Write)
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.SetChannelsforLsadc(DMAchannels,operation);
            }
        }
        /// <summary>
        /// Maps the current protocol to a stream type for the operating mode. HDMI and DP legacy
        /// map directly. PD and DP both depend on the sniffer mode, with PD 2.0 giving PD and PD
        /// 3.0 giving PDSNK. Any other sniffer mode or protocol sends nothing.
        /// </summary>
        public void SelectMode(OperationMode ModeValue)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    if (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI)
                    {
                        _dataHandleObj.FwAPI.SetModeOfOperation(ModeValue, SC_Type.HDMI);
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.PD_PDO || FWAppObj.FWHost.ProtocolName == ProtocolName.DP)
                    {
                        if (FWAppObj.FWHost.SnifferMode == SnifferState.SnifferPD2_0)
                            _dataHandleObj.FwAPI.SetModeOfOperation(ModeValue, SC_Type.PD);
                        else if (FWAppObj.FWHost.SnifferMode == SnifferState.SnifferPD3_0)
                            _dataHandleObj.FwAPI.SetModeOfOperation(ModeValue, SC_Type.PDSNK);
                    }
                    else if (FWAppObj.FWHost.ProtocolName == ProtocolName.DPLegacy)
                    {
                        _dataHandleObj.FwAPI.SetModeOfOperation(ModeValue, SC_Type.DPLegacy);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        /// <summary>
        /// Forwards without a try block, like the earlier wrappers.
        /// </summary>
        public void Configure_CC_DMA_SBU(DMAType dMAType, DMAController dMAReset,
            TxnType txn)
        {

            if (_dataHandleObj.IsDeviceConnected())
            {
                _dataHandleObj.FwAPI.Configure_CC_DMA_SBU(dMAType, dMAReset, txn);
            }
        }
        /// <summary>
        /// Connection sequence: create the firmware API object, open the connection, and if
        /// connected read the firmware version and serial number, query the FPGA version, then set
        /// the DMA buffer size. Returns true once the device reports connected.
        /// </summary>
        public bool ConnectDMA()
        {
            bool result = false;
            try
            {
                fwVersion = "";
                _dataHandleObj.CreateFirmwareAPI();
                OpenConnection();
                if (_dataHandleObj.IsDeviceConnected())
                {
                    // result is set before the version queries, so an exception from them is
                    // logged and the method still returns true, possibly with fwVersion still
                    // empty.
                    result = true;
                    fwVersion = _dataHandleObj.FwAPI.GetFirmwareVersion();
                    serialNumber = _dataHandleObj.FwAPI.GetSerailNumber();
                    string get_fpga = _dataHandleObj.FwAPI.GetFPGAVersion();
                    _dataHandleObj.FwAPI.SetDMABufferSize(BufferSize.Buffer4);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return result;
        }

        /// <summary>
        /// Each preset picks the DMA controller and transaction type for one HDMI streaming
        /// configuration. All three use a peripheral DMA write, and any other value sends nothing.
        /// </summary>
        public void ConfigureHDMIStreamer(OperationSet dataval)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    switch (dataval)
                    {
                        case OperationSet.Config1:
                            _dataHandleObj.FwAPI.Configure_CC_DMA_SBU(DMAType.PerpherialDMAWrite,
                        DMAController.AUXSBUConfig, TxnType.AUXConfReadDisableER);
                            break;
                        case OperationSet.Config2:
                            _dataHandleObj.FwAPI.Configure_CC_DMA_SBU(DMAType.PerpherialDMAWrite,
                        DMAController.HDMIStreamer, TxnType.HDMI_OP_SetConfig);
                            break;
                        case OperationSet.Config3:
                            _dataHandleObj.FwAPI.Configure_CC_DMA_SBU(DMAType.PerpherialDMAWrite,
                        DMAController.HDMIADC, TxnType.Read_HDMI_ADC);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }

        /// <summary>
        /// Forwards the HSADC streamer selection when connected. This method and the HSADC setters
        /// below log exceptions instead of throwing.
        /// </summary>
        public void ConfigureHSADCStreamer(DMAController dataval)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.FwAPI.HSADCStreamerConfig(dataval);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        public void SetHSADCBasicConfig(OperationController OperationRole)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.FwAPI.SetHSADCBasicConfig(OperationRole);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        public void SetHSADCControlConfig(HSADCChannel hSADCChannel, HSADCLineSelect hSADCLine)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.FwAPI.SetHSADCControlConfig(hSADCChannel, hSADCLine);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        /// <summary>
        /// DurationInMilliseconds is passed through unchanged, along with the channel, line,
        /// trigger point and direction.
        /// </summary>
        public void SetHSADCTriggerPoint(HSADCChannel hSADCChannel, HSADCLineSelect hSADCLine, HSADCTriggerPoint triggerPoint, HSADCTriggerDirection triggerDirection, int DurationInMilliseconds)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    _dataHandleObj.FwAPI.SetHSADCTriggerPoint(hSADCChannel, hSADCLine, triggerPoint, triggerDirection, DurationInMilliseconds);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }
        #region DMA Capture
        #region HDMI(AUX/SBU) DMA Capture
        /// <summary>
        /// Calls AddHdmiRawData up to Itr times and stops early when a read returns false. With Itr
        /// at 1, each call makes one DMA read.
        /// </summary>
        private void AddHdmiData()
        {
            try
            {
                int iCount = 0;
                int iItr = Itr;
                while (iCount < iItr)
                {
                    bool result = true;
                    result = AddHdmiRawData();
                    if(!result)
                    {
                        break;
                    }
                    iCount++;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
        }

        /// <summary>
        /// Returns false once 20 calls have found the file larger than 50000 KB. The size is
        /// converted as 0.001 × bytes, so a 60,000,000-byte file counts as 60000 KB and bumps the
        /// counter. A missing or smaller file leaves the counter unchanged and returns true.
        /// </summary>
        private bool setFileNum(string filePath)
        {
            bool doCreateNewFile = true;
            if (File.Exists(filePath))
            {
                long length = new System.IO.FileInfo(filePath).Length;
                double kb = 0.001 * length;
                if (kb > 50000)
                {
                    UndefinedFileNum++;
                    if (UndefinedFileNum >= 20)
                        doCreateNewFile = false;
                }
            }

            return doCreateNewFile;
        }

        /// <summary>
        /// Appends the bytes as one text line of space-separated, 0x-prefixed hex ending in \n.
        /// FileMode.Append creates the file if it does not exist.
        /// </summary>
        public static void AppendToFile(string fileToWrite, byte[] transactionBytes)
        {
            var currentDir = Directory.GetCurrentDirectory();

            using (FileStream fs = new FileStream(fileToWrite, System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    string strBuf = "0x" + BitConverter.ToString(transactionBytes, 0, transactionBytes.Length).Replace("-", " 0x");
                    sw.Write(strBuf);
                    sw.Write("\n");
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Reads one DMA buffer under the decode lock and checks its 16-byte header. On success it
        /// hands the payload to the raw-data store and appends it to the HDMI capture file. Header
        /// and count problems are only logged and still return true. False is returned only when an
        /// exception is caught, and that is what stops AddHdmiData.
        /// </summary>
        private bool AddHdmiRawData()
        {
            bool isRead = true;
            try
            {
                byte[] readRawData = null;
                lock (s_Decodelock)
                {
                    DataHandle.Instance.FwAPI.ReadDMAData(DMAType.PerpherialDMAWrite, out readRawData);
                    // The buffer must be longer than the 16-byte header. A null buffer throws here
                    // and is reported as a failed read.
                    if (readRawData.Length > 16)
                    {
                        // A valid buffer starts with 0xD0. Any other first byte is logged as a
                        // decimal value and the buffer is dropped.
                        if (readRawData[0] == 0xD0)
                        {
                            var byteList = readRawData.ToList();
                            var headerByte = byteList.GetRange(0, 16);
                            // The payload length is stored little-endian in header bytes 1 and 2:
                            // header[1] = 0x20 and header[2] = 0x01 give 0x0120 = 288 bytes.
                            int validByteCnt = ((int)headerByte[2] << 8) | headerByte[1];
                            if (validByteCnt > 0)
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Data Read - valid byte count is " + validByteCnt.ToString(), DebLogIdentifierHost.Controller);
                                // If the buffer holds fewer than 16 + count bytes, nothing is
                                // stored or written and no message is logged for it.
                                if (byteList.Count >= (16 + validByteCnt))
                                {
                                    DataHandle.Instance.RawDataMod.AddRawData(byteList.GetRange(16, validByteCnt));
                                    bool minigun = true;
                                    if (minigun)
                                    {
                                        // Bytes after the payload are expected to be zero. The
                                        // first non-zero one is logged with its index and the scan
                                        // stops.
                                        for (int i = (validByteCnt + 16); i < byteList.Count; i++)
                                        {
                                            if (byteList[i] != 0)
                                            {
                                                List<byte> b = new List<byte>();
                                                Console.WriteLine("Data is not proper "+ byteList[i].ToString("X"));
                                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Verbose, "Unknown Data is Found after Valid Count at index : " + i.ToString(), DebLogIdentifierHost.Controller);
                                                break;
                                            }                                            
                                        }
                                    }
                                    // When the host raises this flag, the capture file name is
                                    // rebuilt from the data folder and the streamer timestamp, and
                                    // the flag is cleared. Later reads append to that same file
                                    // until the flag is raised again.
                                    if (FWAppObj.FWHost.IsHdmiSnifferCheck)
                                    {
                                        FWAppObj.FWHost.HDMI_Capture_FileName = FWAppObj.FWHost.HDMI_Data_Folder + "\\" + FWAppObj.FWHost.StreamerTimestamp + ".gpkt";
                                        FWAppObj.FWHost.IsHdmiSnifferCheck = false;
                                    }
                                    // Only the payload is written, without the header or trailing
                                    // bytes. FileMode.Append creates the file on the first write.
                                    using (var writeStream = new FileStream(FWAppObj.FWHost.HDMI_Capture_FileName, System.IO.FileMode.Append))
                                    {
                                        writeStream.Write(byteList.GetRange(16, validByteCnt).ToArray(), 0, validByteCnt);
                                        writeStream.Close();
                                    }
                                }
                            }
                            else
                            {
                                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Error - valid byte count is 0", DebLogIdentifierHost.Controller);
                            }
                        }
                        else
                        {
                            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Error - Invalid Header {readRawData[0]}", DebLogIdentifierHost.Controller);
                        }
                    }
                    else
                    {
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, $"Error - Header Count is not proper", DebLogIdentifierHost.Controller);
                    }
                }
            }
            catch (Exception ex)
            {
                isRead = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, MethodBase.GetCurrentMethod().Name + ex, DebLogIdentifierHost.Controller);
            }
            return isRead;
        }
        #endregion
        #endregion
    }
}
