/*
 * Drives an HDMI tester over Ethernet. It finds the unit by listening for a UDP announcement,
 * connects through the shared DataHandle, picks sink, source or cable mode, and then reads, edits
 * and writes EDID and SCDCS register images. The images live in _hdmiHelperMethds (RawDataEDID,
 * RawDataSCDCS) and in MainBlockBytes. The EDID editors reload MainBlockBytes from RawDataEDID,
 * patch extension data blocks and recompute checksums, and WriteEDIDToTester or WriteSCDCSToTester
 * push the images out in chunks of up to 128 bytes. Mode flags set on the helper (CheckIfSrc,
 * ConfigureMode, cableConfigureMode) decide which memory is read and which firmware write command
 * is used, so mode setup must come before those transfers.
 */
using AppFrameWork;
using EthernetRead;
using LanriNex.BRIVATRA_API_Lib;
using Brivatra.AppController;
using Brivatra.Core.APIController;
using Brivatra.Core.ConnectionManager;
using Brivatra.Helper;
using HDMIProtocolDecode;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml;
using static LanriNex.HDMIHelperMethds;

namespace LanriNex.BRIVATRA_API_Lib
{
    /// <summary>
    /// Public facade over one tester. Instances share DataHandle.Instance and the static
    /// FWAppObj.FWHost, so two instances drive the same connection and host settings. The helper,
    /// execution engine and test engine are per instance, so EDID and SCDCS images staged through
    /// one instance are not seen by another.
    /// </summary>
    public class GRLEMAPI
    {
        /// <summary>
        /// Process-wide DataHandle.Instance. It carries the IP address, the open connection and
        /// FwAPI, which every firmware command in this class goes through; FwAPI exists only after
        /// ConnectStatusChanged has called CreateFirmwareAPI.
        /// </summary>
        private EthernetRead.DataHandle _dataHandleObj;
        /// <summary>
        /// Used for the bulk register reads in ReadCompleteEDID and ReadCompleteSCDCS; every other
        /// tester access goes through _dataHandleObj.FwAPI.
        /// </summary>
        private EthernetRead.ExecutionEngine objEthExecEngine = null;
        /// <summary>
        /// Holds the EDID and SCDCS images plus the mode flags that steer reads and writes; unlike
        /// the static HPDCtrlCheck, this state starts fresh for each new GRLEMAPI.
        /// </summary>
        private HDMIHelperMethds _hdmiHelperMethds;
        /// <summary>
        /// Created in online mode (argument false) by the constructor and replaced by
        /// InitializeTestEngine; the compliance-test wrappers skip the engine call while it is
        /// null.
        /// </summary>
        private TestEngine m_TestEngine = null;

        /// <summary>
        /// FWVersion, FPGAVersion and SerialNumber are filled by ConnectStatusChanged on a
        /// successful connect and keep their earlier values when a later connect fails.
        /// </summary>
        private string FWVersion = string.Empty;
        private string FPGAVersion = string.Empty;
        private string SerialNumber = string.Empty;
        /// <summary>
        /// Opens no connection. ConnectStatusChanged, or InitializeAppFrmWrk for FWAppObj.FWHost
        /// alone, has to run before any method that uses FwAPI or writes to FWAppObj.FWHost, or
        /// those calls fail on a missing object.
        /// </summary>
        public GRLEMAPI()
        {
            _dataHandleObj = DataHandle.Instance;
            _hdmiHelperMethds = new HDMIHelperMethds();
            objEthExecEngine = new ExecutionEngine();
            m_TestEngine = new TestEngine(false);
        }

        /// <summary>
        /// Blocks until a datagram carrying the marker string and an IP-Address field arrives, or
        /// until the time budget runs out, and then returns the address text. It returns an empty
        /// string when nothing usable arrives. Datagrams without the marker are ignored, and any
        /// receive or parse exception is swallowed so that listening continues.
        /// </summary>
        public string DiscoverIP()
        {
            var ip = string.Empty;
            Stopwatch st = new Stopwatch();
            // The socket binds to this port on every local interface. Bind sits outside the try
            // block, so a port already in use throws straight to the caller instead of being
            // retried.
            var port = 1500;
            using (var client = new UdpClient())
            {
                // Each Receive gives up after 15 s by throwing a SocketException, which the catch
                // below absorbs before the loop tries again.
                client.Client.SendTimeout = 15000; // 15 sec
                client.Client.ReceiveTimeout = 15000;
                client.Client.Bind(new IPEndPoint(IPAddress.Any, port));
                var endPoint = new IPEndPoint(0, 0);
                st.Start();
                // The 20 s limit is checked only between receives, so the worst case is about 30
                // s. A receive that starts at 14.9 s can block until about 29.9 s before the loop
                // condition is checked again.
                while (st.Elapsed < TimeSpan.FromSeconds(20))
                {
                    try
                    {
                        var recvBuffer = client.Receive(ref endPoint);
                        var receivedMessage = System.Text.Encoding.UTF8.GetString(recvBuffer);
                        // Only datagrams that contain this marker are parsed; anything else on the
                        // port is dropped and listening resumes.
                        if (receivedMessage.Contains("BRIVATRA-Phobos"))
                        {
                            var IpAddrVar = receivedMessage.Split(";");
                            foreach (var item in IpAddrVar)
                            {
                                if (item.Contains("IP-Address"))
                                {
                                    ip = item.Split(":")[1];
                                    Console.WriteLine("Dynamic IP Address : {0}", ip);
                                    return ip;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            // Reached only when no address was found in time, so the empty initial value is
            // returned.
            st.Stop();
            return ip;
        }

        /// <summary>
        /// Connects to the given address and, on success, caches the version and serial strings and
        /// sets the DMA buffer size. Each call replaces FWAppObj.FWHost with a new Host, which
        /// drops any protocol or mode chosen earlier, so SetHDMIMode has to be called again after
        /// every reconnect.
        /// </summary>
        public bool ConnectStatusChanged(string IpAddress = "192.168.255.1")
        {
            var status = false;
            FWAppObj.FWHost = new Host("");
            // Null or empty falls back to the default address; a whitespace-only string is passed
            // through unchanged.
            _dataHandleObj.IPAddress = string.IsNullOrEmpty(IpAddress)?"192.168.255.1": IpAddress;
            // CreateFirmwareAPI must come before Open and before any FwAPI use below, because
            // FwAPI is what the later calls dereference.
            _dataHandleObj.CreateFirmwareAPI();
            _dataHandleObj.Open();
            if (_dataHandleObj.IsDeviceConnected())
            {
                status = true;
                // These three reads and the buffer-size setting run once per successful connect;
                // later calls such as GetFirmwareVersion query the device again instead of using
                // the cached strings.
                FWVersion = _dataHandleObj.FwAPI.GetFirmwareVersion();
                SerialNumber = _dataHandleObj.FwAPI.GetSerailNumber();
                FPGAVersion = _dataHandleObj.FwAPI.GetFPGAVersion();
                _dataHandleObj.FwAPI.SetDMABufferSize(BufferSize._33554432);
            }
            return status;
        }

        /// <summary>
        /// Asks the DataHandle for the link state without reconnecting or touching cached data.
        /// </summary>
        public bool ConnectStatus()
        {
            return _dataHandleObj.IsDeviceConnected();
        }

        /// <summary>
        /// Marks the host as HDMI and sets ConfigureModeValue before branching, so an unmatched
        /// mode or a disconnected tester still leaves those settings in place. Only the helper's
        /// mode flags and the firmware mode depend on the branch that runs.
        /// </summary>
        public void SetHDMIMode(OperationModeSelection operationMode)
        {
            FWAppObj.FWHost.ProtocolName = ProtocolName.HDMI;
            FWAppObj.FWHost.AppModePage = AppModePage.HDMI;
            CommonHelper.ConfigureModeValue = 1;
            // Exactly one of the three setters runs; any other OperationModeSelection value
            // changes nothing on the tester or in the helper.
            if (operationMode == OperationModeSelection.HDMI_SinkTesting)
            {
                SetToSinkTestingMode();
            }
            else if (operationMode == OperationModeSelection.HDMI_SourceTesting)
            {
                SetToSourceTestingMode();
            }
            else if (operationMode == OperationModeSelection.HDMI_CableTesting)
            {
                SetToCableTestingMode();
            }
        }
        
        /// <summary>
        /// With no connection it only logs. The helper's ConfigureMode and
        /// FWHost.OperationModeSelect keep their previous values, so later SCDCS writes keep
        /// following the old routing.
        /// </summary>
        private void SetToSinkTestingMode()
        {            
            if (_dataHandleObj.IsDeviceConnected())
            {                
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Set Sink Mode");
                _dataHandleObj.FwAPI.SetHDMIToSinkTestingMode();
                _hdmiHelperMethds.ConfigureMode = HDMIHelperMethds.ConfigureModes.Sink;
                FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.HDMI_SinkTesting;
                // CheckIfSrc false makes ReadCompleteEDID read memory 2 and is passed on to the
                // SCDC/EDID register reads.
                _hdmiHelperMethds.CheckIfSrc = false;
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
            }
        }

        private void SetToSourceTestingMode()
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Set Source Mode");
                _dataHandleObj.FwAPI.SetHDMIToSourceTestingMode();
                _hdmiHelperMethds.ConfigureMode = HDMIHelperMethds.ConfigureModes.Source;
                FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.HDMI_SourceTesting;
                // CheckIfSrc true makes ReadCompleteEDID read memory 1.
                _hdmiHelperMethds.CheckIfSrc = true;
              }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
            }
        }

        /// <summary>
        /// Cable mode leaves CheckIfSrc as it was; SetToCableSinkTestingMode or
        /// SetToCableSourceTestingMode picks the direction afterwards.
        /// </summary>
        private void SetToCableTestingMode()
        {
            if (_dataHandleObj.IsDeviceConnected())
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Set Cable Testing Mode");
                _dataHandleObj.FwAPI.SetHDMIToCableTestingMode();
                _hdmiHelperMethds.ConfigureMode = HDMIHelperMethds.ConfigureModes.Cable;
                FWAppObj.FWHost.OperationModeSelect = OperationModeSelection.HDMI_CableTesting;
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
            }
        }
        /// <summary>
        /// Changes only helper flags, with no firmware call, so it works without a connection. The
        /// returned value is the CheckIfSrc just set (false), not a success flag. Under
        /// ConfigureModes.Cable this sub-mode makes WriteSCDCSToTester use SetSCDCSWrite.
        /// </summary>
        public bool SetToCableSinkTestingMode()
        {           
            _hdmiHelperMethds.cableConfigureMode = HDMIHelperMethds.CableConfigureModes.Sink;
            _hdmiHelperMethds.CheckIfSrc = false;
            return _hdmiHelperMethds.CheckIfSrc;
        }
        /// <summary>
        /// Returns the CheckIfSrc just set (true). Under ConfigureModes.Cable this sub-mode routes
        /// SCDCS pushes to SetCableSCDCSWrite.
        /// </summary>
        public bool SetToCableSourceTestingMode()
        {
            _hdmiHelperMethds.cableConfigureMode = HDMIHelperMethds.CableConfigureModes.Source;
            _hdmiHelperMethds.CheckIfSrc = true;
            return _hdmiHelperMethds.CheckIfSrc;
        }

        /// <summary>
        /// Succeeds only when the firmware returns a positive value. The static HPDCtrlCheck is set
        /// to On whenever the tester is connected, even if the firmware call reports failure, and
        /// it is shared by every instance.
        /// </summary>
        public bool SetHotPlugOn()
        {
            var status = false;
            if (_dataHandleObj.IsDeviceConnected())
            {
                var val = _dataHandleObj.FwAPI.SetHPDoNHDMI(HDMiHPdStates.Hot_Plug_On_HDMI);
                HDMIHelperMethds.HPDCtrlCheck = HDMIHelperMethds.HPDCtrl.On;
                if (val > 0) status = true;
            }
            else
            {
                // A disconnected tester is logged and reported as false; HPDCtrlCheck is not
                // touched on this path.
                status = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
            }
            return status;
        }

        /// <summary>
        /// Mirror of SetHotPlugOn: positive firmware result means success, and the static
        /// HPDCtrlCheck is set to Off whenever the tester is connected.
        /// </summary>
        public bool SetHotPlugOFF()
        {
            var status = false;
            if (_dataHandleObj.IsDeviceConnected())
            {
                var val = _dataHandleObj.FwAPI.SetHPDoNHDMI(HDMiHPdStates.Hot_Plug_Off_HDMI);
                HDMIHelperMethds.HPDCtrlCheck = HDMIHelperMethds.HPDCtrl.Off;
                if (val > 0) status = true;
            }
            else
            {
                status = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
            }
            return status;
        }

        /// <summary>
        /// For For Sink and Source, It will Always EDID Memory Of DUT is TX1  For Cable SInk It Will Be Active Mem On Read. For Complete EDID Read = Memory Must Be TX1.
        /// Set TX1 Memory As Active From UI For The Testing
        /// </summary>
        /// <returns></returns>
        public bool ReadCompleteEDID()
        {

            // The image is stored from address 0, so the register map keys start at zero.
            UInt32 BaseAddress = 0;
            // Memory 1 is read when the helper is in source direction (CheckIfSrc true) and memory
            // 2 otherwise. The second argument is true here and false in ReadCompleteSCDCS, which
            // is what separates the two reads at this call.
            int dutMemory = _hdmiHelperMethds.CheckIfSrc ? 1 : 2;
            List<Byte> ReadEDIDByteVal = objEthExecEngine.SCDC_EDID_RegisterRead(dutMemory, true, _hdmiHelperMethds.CheckIfSrc);
            // The stored length is the number of bytes actually read; an empty list stores
            // nothing, and the method then returns false.
            _hdmiHelperMethds.AddDataTOEDIDRegister(BaseAddress, (uint)ReadEDIDByteVal.Count, ReadEDIDByteVal);
            // MainBlockBytes is refreshed from the whole image so that later editors and
            // WriteEDIDFile work on what was just read.
            MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
            if (ReadEDIDByteVal.Count > 0) return true;
            else return false;
        }
        /// <summary>
        /// Sends the helper's EDID image in chunks of up to 128 bytes, each addressed by its block
        /// number with offset 0. It returns true if any chunk write returned a positive value; a
        /// failure in a later chunk does not clear that. An empty image sends nothing and returns
        /// false.
        /// </summary>
        public bool WriteEDIDToTester()
        {
            bool status = false;
            int MaxReadCount = 128;
            uint startAddress = 0;
            int startIndex = 0;
            int blockNo = 0;

            var byteArray = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
            // An image shorter than 128 bytes goes out as one chunk of its full length; for
            // example, 100 bytes give a single 100-byte write to block 0.
            if (byteArray.Length < MaxReadCount)
                MaxReadCount = byteArray.Length;
            for (int i = 0; i < byteArray.Length; i++)
            {
                List<byte> writeBytes = new List<byte>();
                // Above 128 bytes the image length has to be a multiple of 128. With 200 bytes the
                // second GetRange asks for bytes 128 to 255 and throws, and nothing in this method
                // catches that.
                writeBytes.AddRange(byteArray.ToList().GetRange(startIndex, MaxReadCount));
                startIndex = startIndex + MaxReadCount;
                // Together with the loop's own i++, i moves by 129 per chunk. For 256 bytes i
                // takes the values 0 and 129, giving two writes to blocks 0 and 1.
                i = i + 128;
                var val = _dataHandleObj.FwAPI.SetEDIDWrite(blockNo, startAddress, writeBytes);
                if (val > 0) status = true;
                blockNo = blockNo + 1;
            }
            return status;
        }
        /// <summary>
        /// Served by the helper; no FwAPI call is made here, so call ReadCompleteEDID first for the
        /// result to reflect the tester.
        /// </summary>
        public byte[] ReadEDIDBlock(int startAddress, int numberOfBytes)
        {
            return _hdmiHelperMethds.GetEdidData(startAddress, numberOfBytes);
        }
        /// <summary>
        /// Single-byte counterpart of ReadEDIDBlock, answered by the helper.
        /// </summary>
        public byte ReadEDIDByte(int address)
        {
            return _hdmiHelperMethds.ReadEDIDByte(address);
        }
        /// <summary>
        /// Stages bytes in the helper image from startAddress onward; within this class only
        /// WriteEDIDToTester sends the image to the tester. Any exception, including a null array
        /// failing on Length, is turned into false.
        /// </summary>
        public bool WriteEDIDBlock(int startAddress, byte[] byteArray)
        {
            try
            {
                _hdmiHelperMethds.AddDataTOEDIDRegister((uint)startAddress, (uint)byteArray.Length, byteArray.ToList());
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Stages one byte through the helper and returns the helper's result; the tester sees it
        /// only after WriteEDIDToTester.
        /// </summary>
        public bool WriteEDIDByte(int address, byte value)
        {
            return _hdmiHelperMethds.WriteEDIDByte(address, value);
        }
        /// <summary>
        /// When the helper accepts the VIC bytes, the whole image is sent to the tester and read
        /// back, which also refreshes MainBlockBytes. The results of the send and the read-back are
        /// not checked, and the method returns true in every case.
        /// </summary>
        public bool SetVIC(byte[] byteArray)
        {
            bool status = true;
            var write_status = _hdmiHelperMethds.SetVIC(byteArray);
            if(write_status)
            {
                WriteEDIDToTester();
                ReadCompleteEDID();
            }
            return status;
        }
        /// <summary>
        /// Works from the current RawDataEDID image, so the answer reflects the last read or staged
        /// edit rather than a fresh device read.
        /// </summary>
        public byte[] GetSupportedVICs()
        {
            var DataBlock = _hdmiHelperMethds.RawDataEDID.Values.ToArray().ToList();
            return CommonHelper.GetSupportedVic(DataBlock).ToArray();
        }
        /// <summary>
        /// Always reads memory 2, whatever the mode, and stores the result from address 0; it
        /// returns false when no bytes came back.
        /// </summary>
        public bool ReadCompleteSCDCS()
        {
            List<Byte> ReadEDIDByteVal = objEthExecEngine.SCDC_EDID_RegisterRead(2, false, _hdmiHelperMethds.CheckIfSrc);
            _hdmiHelperMethds.AddDataTOSCDCSRegister(0, (uint)ReadEDIDByteVal.Count, ReadEDIDByteVal);
            if (ReadEDIDByteVal.Count > 0) return true;
            else return false;
        }
        /// <summary>
        /// Sends the SCDCS image in chunks of up to 128 bytes at offsets MaxReadCount times
        /// blockNo. For 256 bytes the offsets are 0 and 128. For 64 bytes MaxReadCount becomes 64
        /// and one write goes to offset 0. The same multiple-of-128 rule as for EDID applies above
        /// 128 bytes.
        /// </summary>
        public bool WriteSCDCSToTester()
        {
            bool status = false;
            int startIndex = 0;
            int MaxReadCount = 128;
            int blockNo = 0;

            var byteArray = _hdmiHelperMethds.RawDataSCDCS.Values.ToArray();
            if (byteArray.Length < MaxReadCount)
                MaxReadCount = byteArray.Length;
            for (int i = 0; i < byteArray.Length; i++)
            {
                List<byte> writeBytes = new List<byte>();
                writeBytes.AddRange(byteArray.ToList().GetRange(startIndex, MaxReadCount));
                startIndex = startIndex + MaxReadCount;
                i = i + 128;
                // -1 stays when ConfigureMode matches none of the branches, so that chunk is
                // skipped silently and does not count as a success.
                int val = -1;
                // Sink and Source modes use different firmware commands for the same image, so
                // SetHDMIMode must have set ConfigureMode before this push.
                if (_hdmiHelperMethds.ConfigureMode == HDMIHelperMethds.ConfigureModes.Sink)
                    val = _dataHandleObj.FwAPI.SetSCDCSWrite((uint)(MaxReadCount * blockNo), writeBytes, 0);
                else if (_hdmiHelperMethds.ConfigureMode == HDMIHelperMethds.ConfigureModes.Source)
                    val = _dataHandleObj.FwAPI.SetDutSCDCSWrite((uint)(MaxReadCount * blockNo), writeBytes, 0);
                else if (_hdmiHelperMethds.ConfigureMode == HDMIHelperMethds.ConfigureModes.Cable)
                {
                    // In cable mode the sub-mode picks the command: Sink reuses SetSCDCSWrite and
                    // anything else uses SetCableSCDCSWrite.
                    if (_hdmiHelperMethds.cableConfigureMode == HDMIHelperMethds.CableConfigureModes.Sink)
                        val = _dataHandleObj.FwAPI.SetSCDCSWrite((uint)(MaxReadCount * blockNo), writeBytes, 0);
                    else
                        val = _dataHandleObj.FwAPI.SetCableSCDCSWrite((uint)(MaxReadCount * blockNo), writeBytes, 0);
                }

                blockNo = blockNo + 1;
                // One positive result is enough for true; a later failing chunk does not reset it.
                if (val > 0) status = true;
            }
            return status;
        }
        /// <summary>
        /// Slice of the helper's SCDCS image. The FLT, FRL and CED accessors below all read through
        /// here with (0, 256) and then index the returned array.
        /// </summary>
        public byte[] ReadSCDCSBlock(int startAddress, int numberOfBytes)
        {
            return _hdmiHelperMethds.GetSCDCSData(startAddress, numberOfBytes);
        }
        /// <summary>
        /// Single-byte read from the helper's SCDCS image; no tester access here.
        /// </summary>
        public byte ReadSCDCSByte(int address)
        {
            return _hdmiHelperMethds.ReadSCDCSByte(address);
        }
        /// <summary>
        /// Stages SCDCS bytes in the helper image; WriteSCDCSToTester is what pushes them in this
        /// class. Any exception, such as a null array, becomes false.
        /// </summary>
        public bool WriteSCDCSBlock(int startAddress, byte[] byteArray)
        {
            try
            {
                _hdmiHelperMethds.AddDataTOSCDCSRegister((uint)startAddress, (uint)byteArray.Length, byteArray.ToList());
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Used by every Set_FLT and Set_FRL method below; what it returns becomes their result.
        /// </summary>
        public bool WriteSCDCSByte(int address, byte value)
        {
            return _hdmiHelperMethds.WriteSCDCSByte(address, value);
        }
      
        /// <summary>
        /// Combines two image bytes little-endian: byte 80 is the low half and byte 81 the high
        /// half, so 0x34 and 0x12 give 0x1234 (4660). All 16 bits are kept, including the top bit
        /// that Get_CED reads as a valid flag.
        /// </summary>
        public int ReadData0ErrorRegister()
        {
            int data0ErrorReg = 0;
            byte[] errRegVal = ReadSCDCSBlock(80, 2);
            data0ErrorReg = errRegVal[0];
            data0ErrorReg |= (errRegVal[1] << 8);
            return data0ErrorReg;

        }

        /// <summary>
        /// Same little-endian combination over bytes 82 (low) and 83 (high).
        /// </summary>
        public int ReadData1ErrorRegister()
        {
            int data1ErrorReg = 0;
            byte[] errRegVal = ReadSCDCSBlock(82, 2);
            data1ErrorReg = errRegVal[0];
            data1ErrorReg |= (errRegVal[1] << 8);
            return data1ErrorReg;
        }

        /// <summary>
        /// Same little-endian combination over bytes 84 (low) and 85 (high).
        /// </summary>
        public int ReadData2ErrorRegister()
        {
            int data2ErrorReg = 0;
            byte[] errRegVal = ReadSCDCSBlock(84, 2);
            data2ErrorReg = errRegVal[0];
            data2ErrorReg |= (errRegVal[1] << 8);
            return data2ErrorReg;
        }

        /// <summary>
        /// Sets bit 0 of SCDCS byte 0x20 through CheckScramblerEnabled, which reads from, writes to
        /// and reads back from the tester.
        /// </summary>
        public bool SetScramblerEnabled()
        {
            var status = CheckScrambler(1);
            return status;
        }
        /// <summary>
        /// Clears bit 0 of SCDCS byte 0x20 through the same read, modify, push and read-back
        /// sequence.
        /// </summary>
        public bool ResetScramblerEnabled()
        {
            return CheckScrambler(0);
        }

        /// <summary>
        /// Queries the device on each call instead of returning the cached FWVersion, so it needs
        /// FwAPI to exist.
        /// </summary>
        public string GetFirmwareVersion()
        {
            return _dataHandleObj.FwAPI.GetFirmwareVersion();
        }

        /// <summary>
        /// Walks each extension after the base block and, inside those whose first byte is 2 and
        /// second byte 3, scans the data blocks for one with tag code 7 whose next byte is 18. It
        /// rewrites that block's header and three payload bytes. Checksums are recomputed for every
        /// extension visited, and any exception is logged and reported as false.
        /// </summary>
        public bool Set_HDMI_20_AudioDataBlock(List<byte> blockData)
        {
            var status = true;
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                // Byte 126 of the base block is the number of extension blocks that follow.
                // Extension n (from 0) starts at (n + 1) * 128, so a value of 2 means extensions
                // at 128 and 256.
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        // Byte 2 of the extension gives the offset, relative to the extension
                        // start, where the data block scan stops; the blocks lie between index + 4
                        // and index + count.
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                var end_of_sb = index + count;
                                // Skips the four-byte extension header so that index lands on the
                                // first data block header.
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    // In each data block header the top three bits are the tag
                                    // code and the low five bits the payload length; for example,
                                    // 0xE3 gives tag code 7 and length 3.
                                    var blkcode = MainBlockBytes[index] >> 5;
                                    if (blkcode == 7 && MainBlockBytes[index + 1] == 18)
                                    {
                                        // Keeping bits 7 to 5 and ORing 0xEC always yields 0xEC
                                        // here, because the tag bits are already 111. The length
                                        // field becomes 12 (0xEC & 0x1F).
                                        MainBlockBytes[index] = (byte)((MainBlockBytes[index] & 0xE0) | 0xEC);
                                        // Only blockData[1] and blockData[2] are used, so the list
                                        // needs at least three elements; a shorter list throws and
                                        // the method returns false.
                                        MainBlockBytes[++index] = blockData[1];
                                        MainBlockBytes[++index] = blockData[2];
                                        MainBlockBytes[++index] = 0x01; //BitMap
                                    }
                                    else
                                    {
                                        // Moves past the header byte plus its payload; header 0x47
                                        // (tag 2, length 7) advances index by 8.
                                        var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                        index += NoOFBits;
                                    }
                                }
                            }
                        }
                        // Runs once per extension after its scan, whether or not a block was
                        // changed.
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Set Audio Data Block");
            }
            catch (Exception e)
            {
                // Any exception, including reading past the array on a malformed image, ends the
                // edit with false after logging.
                status = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return status;
        }

        /// <summary>
        /// Overwrites the payload of the first tag-code-1 data block in each qualifying extension
        /// with blockData. The length byte is left unchanged, so blockData should have exactly that
        /// many bytes: longer data runs into the following blocks and shorter data leaves old
        /// trailing bytes. Unlike the other editors, nothing happens unless the tester is
        /// connected.
        /// </summary>
        public void UpdateAudioDataBlock(List<byte> blockData)
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                    int blockSize = 128;
                    // blockSize - 2 is byte 126, the extension count, the same value the other
                    // editors read directly.
                    int blockCount = MainBlockBytes[blockSize - 2];
                    if (blockCount >= 1)
                    {
                        int index = 128;
                        for (var counter = 0; counter < blockCount; counter++)
                        {
                            index = (counter + 1) * 128;
                            int mainSubIndex = index;
                            int Header = MainBlockBytes[index];
                            int count = MainBlockBytes[index + 2];
                            if (Header == 2)
                            {
                                int tag = MainBlockBytes[index + 1];
                                if (tag == 3)
                                {
                                    bool dataUpdated = false;
                                    int endofSB = index + count;
                                    index = index + 4;
                                    while (index < endofSB)
                                    {
                                        var blkcode = MainBlockBytes[index] >> 5;
                                        // Computed before the match test so that non-matching
                                        // blocks can be skipped by header plus payload.
                                        var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;

                                        if (blkcode == 1)
                                        {
                                            dataUpdated = true;
                                            for(int i=0;i< blockData.Count;i++)
                                            {
                                                // Pre-increment puts the first written byte right
                                                // after the header. For header 0x23 (tag 1, length
                                                // 3), a three-byte blockData fills the payload
                                                // exactly.
                                                MainBlockBytes[++index] = blockData[i];
                                            }
                                            // Stops scanning this extension after the first match;
                                            // the checksum below still runs for it.
                                            break;
                                        }                                           
                                        index += NoOFBits;
                                    }
                                }
                            }
                            // Recomputed for each extension, changed or not.
                            _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }

        /// <summary>
        /// Writes two colour-encoding bits into base block byte 24 and mirrors them into byte 3 of
        /// each qualifying extension. There is no try/catch, so exceptions reach the caller, and
        /// with an extension count of 0 only the base block changes.
        /// </summary>
        public void SetColorEncoding(byte ColorEncodingValue)
        {
            MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
            // Clears bits 4:3 (mask 0x18) and inserts ColorEncodingValue & 3 there. Value 2 gives
            // 0x10 and value 7 behaves like 3, because higher bits are masked off.
            MainBlockBytes[24] = (byte)((MainBlockBytes[24] & ~0x18) | ((ColorEncodingValue & 0x03) << 3));
            // The base block checksum is fixed before the extensions are touched, since byte 24
            // has just changed.
            _hdmiHelperMethds.CalculateCheckSum(0);
            int index = 128;
            int blockCount = MainBlockBytes[126];
            for (var counter = 0; counter < blockCount; counter++)
            {
                index = (counter + 1) * 128;
                int mainSubIndex = index;
                var Header = MainBlockBytes[index];
                var count = MainBlockBytes[index + 2];
                if (Header == 2)
                {
                    var tag = MainBlockBytes[index + 1];
                    if (tag == 3)
                    {
                        // index + 3 is the fourth byte of the extension header itself, not a data
                        // block.
                        index = index + 3;
                        // Bit 0 of the argument drives bit 5 (0x20) and bit 1 drives bit 4 (0x10).
                        // Value 2 clears 0x20 and sets 0x10; value 3 sets both.
                        if ((ColorEncodingValue & 0x01) > 0)
                        {
                            MainBlockBytes[index] = (byte)(MainBlockBytes[index] | 0x20);
                        }
                        else
                        {
                            MainBlockBytes[index] = (byte)(MainBlockBytes[index] & ~0x20);
                        }
                        if ((ColorEncodingValue & 0x02) > 0)
                        {
                            MainBlockBytes[index] = (byte)(MainBlockBytes[index] | 0x10);
                        }
                        else
                        {
                            MainBlockBytes[index] = (byte)(MainBlockBytes[index] & ~0x10);
                        }
                    }
                }
                _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
            }
        }

        /// <summary>
        /// Finds tag-code-3 blocks whose three bytes after the header are 0x03, 0x0C, 0x00 and
        /// merges the argument into the byte six past the header. Bits 7 and 3 to 0 are kept (mask
        /// 0x8F) and the argument is ORed in. An existing 0xF8 with argument 0x10 gives 0x88 | 0x10
        /// = 0x98. Argument bits outside 0x70 are ORed in too.
        /// </summary>
        public void Set_HDMI14DeepColor(byte VSDB14_Byte6_DC)
        {
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                var DC_Found = false;
                                index = index + 4;
                                var end_of_sb = index + count;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;
                                    // This length excludes the header byte, which is why the
                                    // advance below adds 1.
                                    var noofbits = MainBlockBytes[index] & 0x1F;
                                    if (blkcode == 3)
                                    {
                                        if (MainBlockBytes[index + 1] == 0x03
                                            && MainBlockBytes[index + 2] == 0x0c
                                            && MainBlockBytes[index + 3] == 0)
                                        {
                                            DC_Found = true;
                                            // Header + 6 is the byte that carries the flags being
                                            // merged.
                                            index = index + 6;
                                            MainBlockBytes[index] = (byte)((MainBlockBytes[index] & 0x8f) | VSDB14_Byte6_DC);
                                        }
                                    }
                                    // Moves to the next data block header: payload length plus one
                                    // header byte.
                                    index = index + noofbits + 1;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }

        /// <summary>
        /// Finds tag-code-3 blocks whose three bytes after the header are 0xD8, 0x5D, 0xC4 and
        /// replaces the byte seven past the header with the argument as a whole. An argument of
        /// 0x07 leaves 0x07 whatever was there before. Exceptions are logged and not reported to
        /// the caller.
        /// </summary>
        public void Set_HDMI20DeepColor(byte VSDB20_Byte7_DC)
        {
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                var DC_Found = false;
                                index = index + 4;
                                var end_of_sb = index + count;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;
                                    var noofbits = MainBlockBytes[index] & 0x1F;
                                    if (blkcode == 3)
                                    {
                                        if (MainBlockBytes[index + 1] == 0xD8
                                            && MainBlockBytes[index + 2] == 0x5D
                                            && MainBlockBytes[index + 3] == 0xC4)
                                        {
                                            DC_Found = true;
                                            // Header + 7 is overwritten outright; no bits of the
                                            // old value are kept, unlike the merge in
                                            // Set_HDMI14DeepColor.
                                            index = index + 7;
                                            MainBlockBytes[index] = (byte)(VSDB20_Byte7_DC);
                                        }
                                    }
                                    index = index + noofbits + 1;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }
        /// <summary>
        /// Prefixes blockData with 0x0F and hands the first tag-code-7 block with extended tag 15
        /// to CommonHelper.SetVIC. The caller's list is modified in place, so reusing it adds a
        /// second prefix. On a match the edited copy becomes MainBlockBytes, is stored whole into
        /// the EDID image from address 0, and the method returns without visiting later extensions.
        /// </summary>
        public void Write_420VideoCapabilityDataBlock(List<byte> blockData)
        {
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                blockData.Insert(0, 0x0F);
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                bool DataUpdated = false;
                                var end_of_sb = index + count;
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;

                                    var exttag = MainBlockBytes[index + 1];
                                    if (blkcode == 7 && exttag == 15)
                                    {
                                        DataUpdated = true;
                                        List<byte> edid = MainBlockBytes.ToList();
                                        // CommonHelper.SetVIC edits the list copy, not
                                        // MainBlockBytes, which is why the copy is converted back
                                        // on the next line.
                                        index = CommonHelper.SetVIC(blockData.ToArray(), edid, index, mainSubIndex, count, counter);
                                        MainBlockBytes = edid.ToArray();
                                        // Only the match path stores the image back here; without
                                        // a match, only the per-extension checksum calls touch it.
                                        _hdmiHelperMethds.AddDataTOEDIDRegister(0, (uint)MainBlockBytes.Length, MainBlockBytes.ToList()); //Set EDID16 Raw Data.
                                        return;
                                    }
                                    var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                    index += NoOFBits;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }
        /// <summary>
        /// Same flow as Write_420VideoCapabilityDataBlock, but it matches extended tag 5 and adds
        /// no prefix. A one-element list is padded with 0x00 so that two bytes are passed on, and
        /// that padding changes the caller's list.
        /// </summary>
        public void Write_ColorimetryDataBlock(List<byte> blockData)
        {
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                if (blockData.Count == 1) // Only two bytes First will be 0x05, second Colorimetry byte
                {
                    blockData.Add(0x00);
                }
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                bool DataUpdated = false;
                                var end_of_sb = index + count;
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;

                                    var exttag = MainBlockBytes[index + 1];
                                    if (blkcode == 7 && exttag == 5)
                                    {
                                        DataUpdated = true;
                                        List<byte> edid = MainBlockBytes.ToList();
                                        index = CommonHelper.SetVIC(blockData.ToArray(), edid, index, mainSubIndex, count, counter);
                                        MainBlockBytes = edid.ToArray();
                                        _hdmiHelperMethds.AddDataTOEDIDRegister(0, (uint)MainBlockBytes.Length, MainBlockBytes.ToList()); //Set EDID16 Raw Data.
                                        return;
                                    }
                                    var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                    index += NoOFBits;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }

        /// <summary>
        /// Same flow as the other extended-tag writers, matching extended tag 14. The value 14 is
        /// inserted at the front of the caller's list, so the list passed in grows by one element
        /// on each call.
        /// </summary>
        public void Write_420VideoDataBlock(List<byte> blockData)
        {
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                blockData.Insert(0, 14);
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                bool DataUpdated = false;
                                var end_of_sb = index + count;
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;

                                    var exttag = MainBlockBytes[index + 1];
                                    if (blkcode == 7 && exttag == 14)
                                    {
                                        DataUpdated = true;
                                        List<byte> edid = MainBlockBytes.ToList();
                                        index = CommonHelper.SetVIC(blockData.ToArray(), edid, index, mainSubIndex, count, counter);
                                        MainBlockBytes = edid.ToArray();
                                        _hdmiHelperMethds.AddDataTOEDIDRegister(0, (uint)MainBlockBytes.Length, MainBlockBytes.ToList()); //Set EDID16 Raw Data.
                                        return;
                                    }
                                    var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                    index += NoOFBits;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }

        /// <summary>
        /// Collects the VIC bytes of every tag-code-7 block with extended tag 14 across all
        /// qualifying extensions, in scan order. An exception is logged and whatever was collected
        /// so far is returned. The same per-extension checksum call as in the writers runs here
        /// too.
        /// </summary>
        public List<byte> Get_420VideoDataBlock()
        {
            List<byte> _420VideoDataBlock = new List<byte>();
            try
            {
                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                bool DataUpdated = false;
                                var end_of_sb = index + count;
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;

                                    var exttag = MainBlockBytes[index + 1];
                                    if (blkcode == 7 && exttag == 14)
                                    {
                                        // The length field counts the extended-tag byte, so one is
                                        // subtracted; header 0xE4 gives 4 - 1 = 3 VICs.
                                        int NumberOfVICS = (MainBlockBytes[index] & 0x1F) - 1; //Remove 1 for Extended tag
                                        // Steps over the header and the extended-tag byte. After
                                        // the copy loop, index sits on the next block header, so
                                        // the scan carries on and can collect from further
                                        // matching blocks.
                                        index = index + 2;
                                        for (int i = 0; i < NumberOfVICS; i++)
                                        {
                                            _420VideoDataBlock.Add(MainBlockBytes[index++]);
                                        }
                                    }
                                    else
                                    {
                                        var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                        index += NoOFBits;
                                    }
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return _420VideoDataBlock;
        }

       

        /// <summary>
        /// Writes the given bytes into tag-code-3 blocks whose three bytes after the header are
        /// 0xD8, 0x5D, 0xC4, starting four bytes past the header. A three-byte list is first
        /// prefixed with 0x01 (which changes the caller's list), so [a, b, c] is written as 01, a,
        /// b, c. The length byte is not changed, so the data must fit the existing payload.
        /// </summary>
        public void WriteHF_VSDB_Block(List<byte> hFVSDB_Data)
        {
            try
            {

                MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();
                if (hFVSDB_Data.Count == 3)
                {
                    hFVSDB_Data.Insert(0, 0x01);
                }
                var blockCount = MainBlockBytes[126];
                if (blockCount >= 1)
                {
                    int index = 128;
                    for (var counter = 0; counter < blockCount; counter++)
                    {
                        index = (counter + 1) * 128;
                        int mainSubIndex = index;
                        var Header = MainBlockBytes[index];
                        var count = MainBlockBytes[index + 2];
                        if (Header == 2)
                        {
                            var tag = MainBlockBytes[index + 1];
                            if (tag == 3)
                            {
                                bool DataUpdated = false;
                                var end_of_sb = index + count;
                                index = index + 4;
                                while (index < end_of_sb)
                                {
                                    var blkcode = MainBlockBytes[index] >> 5;
                                    if (blkcode == 3)
                                    {
                                        if (MainBlockBytes[index + 1] == 0xD8
                                            && MainBlockBytes[index + 2] == 0x5D
                                            && MainBlockBytes[index + 3] == 0xC4)
                                        {
                                            DataUpdated = true;
                                            // Header + 4 is the first byte after the header and
                                            // the three identifier bytes.
                                            index = index + 4;
                                            for (var i = 0; i < hFVSDB_Data.Count; i++)
                                            {
                                                MainBlockBytes[index + i] = (hFVSDB_Data[i]);
                                            }
                                        }
                                    }
                                    var NoOFBits = (MainBlockBytes[index] & 0x1F) + 1;
                                    index += NoOFBits;
                                }
                            }
                        }
                        _hdmiHelperMethds.CalculateCheckSum(mainSubIndex);
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }

        /// <summary>
        /// Prepares an empty work space for Host To Initialize.
        /// </summary>
        public void InitializeAppFrmWrk()
        {
            // Gives FWAppObj.FWHost a new Host, the same step ConnectStatusChanged performs,
            // discarding any protocol and mode already set on the previous host.
            FWAppObj.FWHost = new Host("");
        }

        /// <summary>
        /// Initializes Testing Process with Test Parameters.
        /// </summary>
        public bool InitializeTestEngine(bool OffLineModeTesting)
        {
            try
            {
                
                // The constructor always creates an engine and nothing here sets it to null, so
                // this call replaces the engine with one built for the requested mode.
                if (m_TestEngine != null)
                {
                    m_TestEngine = new TestEngine(OffLineModeTesting);
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, "Initialize");
                }
                // True once the replacement is in place; the false return below is reached only
                // when building the engine throws, after logging.
                return (m_TestEngine != null ? true : false);
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }


            return false;
        }
        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3] EDID HF1 2.3
        /// HDMI HF VSDB Requirement Test
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_HF_VSDB_Requirement_Test()
        {
            string rtnVal = "";
            List<TestReturnValue> 
                ListTestVals = new List<TestReturnValue>();
            try
            {
                
                // With no engine the empty list is returned. If the engine call throws, the
                // exception is logged and the empty list is returned too, since ListTestVals is
                // assigned only after the call completes.
                if (m_TestEngine != null)
                { 
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_53_VSDB_Requirement_Test();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        // Builds a local summary of the form "StepName#Result;" for each step; two
                        // steps give "A#X;B#Y;". The caller receives only the list.
                        rtnVal += ListTestVals[i].TestStepName +"#" + ListTestVals[i].Result.ToString()+";";

                    }
                }


            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }
        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF4 2.6
        /// HDMI Sink EDID Video Format Declaration Test.
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_Video_Format_Declaration_Test()
        {
            string rtnVal = "";
            List<TestReturnValue> ListTestVals = new List<TestReturnValue>();
            try
            {
                // Same forwarding pattern: the engine's list is returned, or an empty list when
                // the engine is missing or throws.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_EDID_HF_26_Video_Format_Declaration_Test();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }

                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }

        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 4.1
        /// EDID_Independent_View_HF_VSDB Test
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_Independent_View_HF_VSDB()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the independent-view engine test; missing engine or engine exception
                // yields an empty list.
                if (m_TestEngine != null)
                { 
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_41_Independent_View_HF_VSDB();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }


            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }


        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 3.5
        /// HDMI YCbCr420 Deep Color HF VSDB  Test 
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_YCbCr420_Deep_Color_HF_VSDB()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the YCbCr420 deep colour engine test with the same empty-list
                // fallback.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_35_YCbCr420_Deep_Color_HF_VSDB();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }

            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }

        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 3.9
        /// HDMI 3D and Multi-Stream Audio Data Block Test
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_3D_and_MultiStream_Audio_Data_Block()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the 3D and multi-stream audio engine test with the same empty-list
                // fallback.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_HF2_39_EDID_3D_and_MultiStream_Audio_Data_Block();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }
               
              
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }
        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 3.2
        /// YCbCr420 BT.2020 Data Block Test 
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_YCbCr420_BT_2020_Data_Block_Test()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the YCbCr420 BT.2020 engine test with the same empty-list fallback.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_32_YCbCr420_BT_2020_Data_Block_Test();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }


            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }

        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 1.0
        /// HDMI Sink HDMI HDMI 6G_HF_VSDB Test 
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_6G_HF_VSDB_Test()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the 6G HF VSDB engine test with the same empty-list fallback.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_10_6G_HF_VSDB_Test();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }


            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }

        /// <summary>
        /// Requirement no. [CTS 1.4_Ref_4.2.3]: EDID HF2 3.1
        /// HDMI YCbCr420 Data Block
        /// </summary>
        /// <returns></returns>
        public List<TestReturnValue> HDMI20_Sink_EDID_YCbCr420_Data_Block_Test()
        {
            string rtnVal = "";
            List<TestReturnValue>
                ListTestVals = new List<TestReturnValue>();
            try
            {
                // Forwards to the YCbCr420 data block engine test with the same empty-list
                // fallback.
                if (m_TestEngine != null)
                {
                    ListTestVals = m_TestEngine.Sink_EDID_HF2_31_YCbCr420_Data_Block_Test();
                    for (int i = 0; i < ListTestVals.Count; i++)
                    {
                        rtnVal += ListTestVals[i].TestStepName + "#" + ListTestVals[i].Result.ToString() + ";";

                    }
                }


            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return ListTestVals;
        }

        /// <summary>
        /// Loads EDID bytes from an XML or binary file into MainBlockBytes starting at index 0,
        /// stores the whole array into the helper image from address 0, and returns it. The array
        /// is not resized: bytes past the file's length keep their old contents, and a file larger
        /// than the array throws. A missing file skips loading, but the current array is still
        /// stored and returned.
        /// </summary>
        public byte[] ReadEDIDFile(string filename)
        {
            var fName = filename;

            if (File.Exists(fName))
            {
                // Resets the file attributes to Normal, clearing a read-only flag, before the file
                // is opened.
                File.SetAttributes(filename, FileAttributes.Normal);
                // A case-sensitive substring test: "EDID.XML" takes the binary path, while a path
                // containing ".xml" anywhere, even in a folder name, takes the XML path.
                if (filename.Contains(".xml"))
                {
                    string HexStringRead = "";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filename);
                    string pxmlString = doc.InnerXml;

                    XmlElement oldRoot = doc.DocumentElement;
                    // Only DATA elements directly under the document root are visited.
                    XmlNodeList list = oldRoot.SelectNodes("DATA");
                    foreach (XmlNode _node in list)
                    {
                        for(int i=0;i< _node.ChildNodes.Count;i++)
                        {
                            // GetElementsByTagName searches the whole document. For a DATA node
                            // with N children, BLOCK0 to BLOCK(N-1) are gathered from anywhere in
                            // the file, and the trimmed text of each element's first child is
                            // appended.
                            XmlNodeList elemList = doc.GetElementsByTagName("BLOCK" + i);
                            for (int j = 0; j <= (elemList.Count - 1); j++)
                            {
                                if (elemList[j].ChildNodes.Count > 0)
                                    HexStringRead += elemList[j].ChildNodes.Item(0).InnerText.Trim();
                            }
                        }
                        
                    }

                    int counter = 0;
                    // Reads the text as hex pairs: "00FFFF" gives 0x00, 0xFF, 0xFF. An odd-length
                    // string makes the last Substring throw, and non-hex text makes
                    // Convert.ToInt32 throw.
                    for (int i = 0; i < HexStringRead.Length; i+=2)
                    {
                        int intValue;
                        string lineByte = HexStringRead.Substring(i, 2); // Get Each Byte

                        intValue = Convert.ToInt32(lineByte, 16);
                        MainBlockBytes[counter++] = (byte)intValue;
                    }
                }
                else
                {
                    using (BinaryReader br = new BinaryReader(File.Open(fName, FileMode.Open)))
                    {
                        // Copies byte by byte for the stream's length, so the array must be at
                        // least as long as the file.
                        for (int i = 0; i < br.BaseStream.Length; i++)
                        {
                            MainBlockBytes[i] = br.ReadByte();
                        }
                    }
                }
            }
            // Runs even when the file does not exist, storing the array's full length from address
            // 0.
            _hdmiHelperMethds.AddDataTOEDIDRegister(0, (uint)MainBlockBytes.Length, MainBlockBytes.ToList());
            return MainBlockBytes;
        }

        /// <summary>
        /// Write to EDID File
        /// </summary>
        public void WriteEDIDFile()
        {
            // store EDID as File
            string fileName = FilePathConfig.EDID_File;
            // Takes the bytes from the helper's EDID image, not from the current MainBlockBytes,
            // and refreshes MainBlockBytes with them.
            MainBlockBytes = _hdmiHelperMethds.RawDataEDID.Values.ToArray();

            // FileMode.Create truncates an existing file, so the result holds exactly the image
            // bytes.
            using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                for (int i = 0; i < MainBlockBytes.Length; i++)
                {
                    writer.Write(MainBlockBytes[i]);
                }
            }
        }

        /// <summary>
        ///  It Will Always Start At First Descriptor His Count For Number OF Descriptors [0-5];
        /// </summary>
        /// <param name="DTDByteValues"></param>
        public void SetDetailedTimingDescriptors(List<byte> DTDByteValues, int StartIndex = 54)
        {
            // Copies exactly 18 bytes, one descriptor, into MainBlockBytes at StartIndex without
            // reloading it from the helper image first. Descriptor slots are 18 bytes apart, so 54
            // is the first and 72 the second. With fewer than 18 input bytes, the copy stops
            // part-way, the exception is logged and the checksum is not recomputed.
            try
            {
                for (int i = 0; i < 18; i++)
                {
                    MainBlockBytes[StartIndex++] = DTDByteValues[i];
                }
                // Base block checksum only, since the descriptors lie in block 0.
                _hdmiHelperMethds.CalculateCheckSum(0);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
        }
        /// <summary>
        /// Para 7 has 422 Supported and bits[17:16] Same As PARA 5
        /// </summary>
        /// <param name="vicList"></param>
        /// <param name="Is420Enabled"></param>
        /// <param name="DeepColorSupport"></param>
        /// <param name="_420OnlyVICs"></param>
        public void SetMaxTMDSClockRate(byte[] vicList, bool Is420Enabled, DeepColor DeepColorSupport, byte[] _420OnlyVICs = null)
        {
            try
            {
                double maxPixelClock;
                double maxPixelClock_420 = 0;
                // The highest pixel clock among the listed VICs; the 340 and 165 thresholds below
                // are compared against this value after the colour-depth multiplier.
                maxPixelClock = _hdmiHelperMethds.GetMaxPixelClockValue(vicList);
                if (_420OnlyVICs != null)
                {
                    maxPixelClock_420 = _hdmiHelperMethds.GetMaxPixelClockValue(_420OnlyVICs);
                }
                if (Is420Enabled)
                {
                    // The 4:2:0-only clock is halved and used only when Is420Enabled is true. With
                    // vicList max 297 and 4:2:0-only max 594, the halved 297 does not exceed 297,
                    // so the maximum stays 297.
                    maxPixelClock_420 /= 2;//for 420 only option tmds will be same as VIC/2
                    if (maxPixelClock_420 > maxPixelClock)
                        maxPixelClock = maxPixelClock_420;
                }
                // Multiplier per deep-colour depth; a DeepColor value outside the four cases keeps
                // 1.
                double colorDepth = 1;
                switch (DeepColorSupport)
                {
                    case DeepColor.DC_24Bits:
                        {
                            colorDepth = 1;
                            break;
                        }
                    case DeepColor.DC_30Bits:
                        {
                            colorDepth = 1.25;
                            break;
                        }
                    case DeepColor.DC_36Bits:
                        {
                            colorDepth = 1.5;
                            break;
                        }
                    case DeepColor.DC_48Bits:
                        {
                            colorDepth = 2;
                            break;
                        }
                }

                maxPixelClock *= colorDepth;
                // Above 340 both VSDBs get clock / 5; between 165 and 340 only VSDB14 does and
                // VSDB20 gets 0; at 165 or below both get 0. For example, 297 × 1.5 = 445.5 gives
                // (byte)89.1 = 89 in both, 297 × 1 gives 59 in VSDB14 only, and 148.5 gives 0 in
                // both.
                if (maxPixelClock > 340)
                {
                    _hdmiHelperMethds.SetMaxTMDValueInVSDB14((byte)(maxPixelClock / 5));
                    _hdmiHelperMethds.SetMaxTMDValueInVSDB20((byte)(maxPixelClock / 5));
                }
                else if (maxPixelClock > 165)
                {
                    _hdmiHelperMethds.SetMaxTMDValueInVSDB14((byte)(maxPixelClock / 5));
                    _hdmiHelperMethds.SetMaxTMDValueInVSDB20(0);
                }
                else
                {

                    _hdmiHelperMethds.SetMaxTMDValueInVSDB14(0);
                    _hdmiHelperMethds.SetMaxTMDValueInVSDB20(0);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());

            }
        }
        /// <summary>
        /// Read-modify-write of SCDCS byte 0x35, bit 5 (0x20), on the helper's 256-byte image; the
        /// other bits are kept. 0x80 with enable gives 0xA0, and 0xA0 with disable gives 0x80. The
        /// result is WriteSCDCSByte's, and false when disconnected or on an exception.
        /// </summary>
        public bool Set_FLT_No_Timeout(bool enable)
        {
            bool result = false;
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    // mSCDCSDataBuffer is overwritten by every accessor in this group, so it holds
                    // only the snapshot from the latest call.
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = mSCDCSDataBuffer[0x35];
                    if (enable)
                        valueRead |= 0x20;
                    else
                        valueRead &= 0xDF;
                    result = WriteSCDCSByte(0x35, valueRead);
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return result;
        }
        /// <summary>
        /// Reports bit 5 of byte 0x35. False also means disconnected or failed, which cannot be
        /// told apart from a cleared bit.
        /// </summary>
        public bool Get_FLT_No_Timeout()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)((mSCDCSDataBuffer[0x35] & 0x20) >> 5);
                    if (valueRead == 0x01)
                        return true;
                    else
                        return false;
                    
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Read-modify-write of byte 0x40, bit 6 (0x40): 0x01 with enable gives 0x41, and 0x41 with
        /// disable gives 0x01.
        /// </summary>
        public bool Set_FLT_Ready(bool enable)
        {
            byte valueRead = 0;
            bool result = false;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)(mSCDCSDataBuffer[0x40]);
                    if (enable)
                        valueRead |= 0x40;
                    else
                        valueRead &= 0xBF;
                    result = WriteSCDCSByte(0x40, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Reports bit 6 of byte 0x40; false also covers a disconnected tester or an exception.
        /// </summary>
        public bool Get_FLT_Ready()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)((mSCDCSDataBuffer[0x40] & 0x40) >> 6);
                    if (valueRead == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex.ToString());
            }

            return false;
        }
        /// <summary>
        /// Byte 0x10 holds several flags. The value written always has bit 7 cleared, and then bit
        /// 5 is set or cleared: 0x88 with enable gives 0x08 | 0x20 = 0x28.
        /// </summary>
        public bool Set_FLT_Update(bool enable)
        {
            byte valueRead = 0;
            bool result = false;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)(mSCDCSDataBuffer[0x10] & (~0x80));
                    if (enable)
                        valueRead |= 0x20;
                    else
                        valueRead &= 0xDF;
                    result = WriteSCDCSByte(0x010, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Masking off bit 7 first does not change the outcome; only bit 5 of byte 0x10 decides the
        /// result.
        /// </summary>
        public bool Get_FLT_Update()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)(mSCDCSDataBuffer[0x10] & (~0x80));
                    valueRead = (byte)((valueRead & 0x20) >> 5);
                    if (valueRead == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Writes the whole byte 0x41 without reading it first: request0 goes in the low nibble and
        /// request1 in the high nibble, so values 2 and 1 give 0x21. request0 is not masked, so an
        /// enum value above 15 would also set high-nibble bits.
        /// </summary>
        public bool Set_Ln1_Ln0_LTP_req(LinkTrainingPattern request1 = LinkTrainingPattern.NoLTP, LinkTrainingPattern request0 = LinkTrainingPattern.NoLTP)
        {
            byte valueRead = 0;
            bool result = false;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    valueRead = (byte)((byte)request0 | ((byte)request1 << 4));
                    result = WriteSCDCSByte(0x41, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }
        /// <summary>
        /// Low nibble of byte 0x41; from 0x21 this gives pattern value 1. NoLTP is also returned
        /// when disconnected or on an exception.
        /// </summary>
        public LinkTrainingPattern Get_Ln0_LTP_req()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    LinkTrainingPattern valueRead = (LinkTrainingPattern)((byte)(mSCDCSDataBuffer[0x41] & 0x0F));
                    return valueRead;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return LinkTrainingPattern.NoLTP;
        }
        /// <summary>
        /// High nibble of byte 0x41 shifted down; from 0x21 this gives pattern value 2.
        /// </summary>
        public LinkTrainingPattern Get_Ln1_LTP_req()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    LinkTrainingPattern valueRead = (LinkTrainingPattern)((mSCDCSDataBuffer[0x41] & 0xF0) >> 4);
                    return valueRead;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return LinkTrainingPattern.NoLTP;
        }

        /// <summary>
        /// Same packing as Set_Ln1_Ln0_LTP_req but into byte 0x42: request2 goes low and request3
        /// high.
        /// </summary>
        public bool Set_Ln3_Ln2_LTP_req(LinkTrainingPattern request3 = LinkTrainingPattern.NoLTP, LinkTrainingPattern request2 = LinkTrainingPattern.NoLTP)
        {
            byte valueRead = 0;
            bool result = false;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    valueRead = (byte)((byte)request2 | ((byte)request3 << 4));
                    result = WriteSCDCSByte(0x42, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return false;
        }
        /// <summary>
        /// Low nibble of byte 0x42, with NoLTP as the fallback on a disconnected tester or an
        /// exception.
        /// </summary>
        public LinkTrainingPattern Get_Ln2_LTP_req()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    LinkTrainingPattern ltp = (LinkTrainingPattern)((mSCDCSDataBuffer[0x42] & 0x0F));
                    return ltp;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return LinkTrainingPattern.NoLTP;
        }
        /// <summary>
        /// High nibble of byte 0x42 shifted down, with the same NoLTP fallback.
        /// </summary>
        public LinkTrainingPattern Get_Ln3_LTP_req()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    LinkTrainingPattern valueRead = (LinkTrainingPattern)((mSCDCSDataBuffer[0x42] & 0xF0) >> 4);
                    return valueRead;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            return LinkTrainingPattern.NoLTP;
        }
        /// <summary>
        /// Writes the enum value as the whole byte 0x31 with no read first, so any other bits in
        /// that byte end up as whatever the enum value holds.
        /// </summary>
        public bool Set_FRL_Rate(FRL_Rate fRL_Rate = FRL_Rate.Disable_FRL)
        {
            byte valueRead = 0;
            bool result = false;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    valueRead = (byte)(fRL_Rate);
                    result = WriteSCDCSByte(0x31, valueRead);
                    return result;
                }
            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Only the low nibble of byte 0x31 is read back; Disable_FRL is also the answer on a
        /// disconnected tester or an exception.
        /// </summary>
        public FRL_Rate Get_FRL_Rate()
        {
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    var valueRead = (FRL_Rate)(mSCDCSDataBuffer[0x31] & 0x0f);
                    return valueRead;
                }

            }
            catch (Exception ex)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + ex.ToString());
            }
            return FRL_Rate.Disable_FRL;
        }

        /// <summary>
        /// Read-modify-write of byte 0x10, bit 4 (0x10), keeping bit 7 as read, unlike
        /// Set_FLT_Update. 0x20 with enable gives 0x30.
        /// </summary>
        public bool Set_FRL_Start(bool enable)
        {
            bool result = false;
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = mSCDCSDataBuffer[0x10];
                    if (enable)
                        valueRead |= 0x10;
                    else
                        valueRead &= 0xEF;

                    result = WriteSCDCSByte(0x10, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Reports bit 4 of byte 0x10.
        /// </summary>
        public bool Get_FRL_Start()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)((mSCDCSDataBuffer[0x10] & 0x10) >> 4);
                    if (valueRead == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Read-modify-write of byte 0x35, bit 7, which shares the byte with the no-timeout bit 5;
        /// each setter keeps the other's bit. 0x20 with enable gives 0xA0.
        /// </summary>
        public bool Set_FRL_Max(bool enable)
        {
            bool result = false;
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = mSCDCSDataBuffer[0x35];
                    if (enable)
                        valueRead |= (0x80);
                    else
                        valueRead &= (0x7F);

                    result = WriteSCDCSByte(0x35, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }

            
            return false;
        }

        /// <summary>
        /// Reports bit 7 of byte 0x35.
        /// </summary>
        public bool Get_FRL_Max()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)((mSCDCSDataBuffer[0x35] & 0x80) >> 7);
                    if (valueRead == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }
        /// <summary>
        /// Read-modify-write of byte 0x10, bit 3 (0x08). Byte 0x10 is shared with FLT update (bit
        /// 5) and FRL start (bit 4), so each setter keeps the others' bits: 0x10 with enable gives
        /// 0x18.
        /// </summary>
        public bool Set_Source_Test_Update(bool enable)
        {
            bool result = false;
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = mSCDCSDataBuffer[0x10];
                    if (enable)
                        valueRead |= 0x08;
                    else
                        valueRead &= 0xF7;

                    result = WriteSCDCSByte(0x10, valueRead);
                    return result;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Reports bit 3 of byte 0x10.
        /// </summary>
        public bool Get_Source_Test_Update()
        {
            byte valueRead = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    valueRead = (byte)((mSCDCSDataBuffer[0x10] & 0x08) >> 3);
                    if (valueRead == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }
        /// <summary>
        /// Each counter is two image bytes: the low byte plus the high byte's bits 6 to 0 form a
        /// 15-bit count, and the high byte's bit 7 is the valid flag. Bytes 0x10 and 0x83 give
        /// count 0x0310 (784) with valid true. The result is true whenever connected, even for a
        /// channel not listed, which leaves zeros.
        /// </summary>
        public bool Get_CED(EDC_Channel eDC_Channel, out int errorCount, out bool validFlag)
        {
            errorCount = 0;
            validFlag = false;
            int valueshld = 0;
            try
            {
                if (_dataHandleObj.IsDeviceConnected())
                {
                    mSCDCSDataBuffer = ReadSCDCSBlock(0, 256);
                    if (eDC_Channel.Equals(EDC_Channel.Ch0_Ln0))
                    {
                        valueshld = mSCDCSDataBuffer[80];
                        valueshld = (((mSCDCSDataBuffer[81] & 0x7F) << 8) | valueshld);
                        errorCount = valueshld;
                        valueshld = ((mSCDCSDataBuffer[81] & 0x80) >> 7);
                        if (valueshld == 1)
                            validFlag = true;
                        else
                            validFlag = false;
                    }
                    else if (eDC_Channel.Equals(EDC_Channel.Ch1_Ln1))
                    {
                        valueshld = mSCDCSDataBuffer[82];
                        valueshld = (((mSCDCSDataBuffer[83] & 0x7F) << 8) | valueshld);
                        errorCount = valueshld;
                        valueshld = ((mSCDCSDataBuffer[83] & 0x80) >> 7);
                        if (valueshld == 1)
                            validFlag = true;
                        else
                            validFlag = false;
                    }
                    else if (eDC_Channel.Equals(EDC_Channel.Ch2_Ln2))
                    {
                        valueshld = mSCDCSDataBuffer[84];
                        valueshld = (((mSCDCSDataBuffer[85] & 0x7F) << 8) | valueshld);
                        errorCount = valueshld;
                        valueshld = ((mSCDCSDataBuffer[85] & 0x80) >> 7);
                        if (valueshld == 1)
                            validFlag = true;
                        else
                            validFlag = false;
                    }
                    else if (eDC_Channel.Equals(EDC_Channel.Ln3_Valid))
                    {
                        // The lane 3 pair starts at 87, not 86; byte 86 is the one the lane
                        // overload reports as checksum.
                        valueshld = mSCDCSDataBuffer[87];
                        valueshld = (((mSCDCSDataBuffer[88] & 0x7F) << 8) | valueshld);
                        errorCount = valueshld;
                        valueshld = ((mSCDCSDataBuffer[88] & 0x80) >> 7);
                        if (valueshld == 1)
                            validFlag = true;
                        else
                            validFlag = false;
                    }
                    else if (eDC_Channel.Equals(EDC_Channel.RS_C_Valid))
                    {
                        valueshld = mSCDCSDataBuffer[89];
                        valueshld = (((mSCDCSDataBuffer[90] & 0x7F) << 8) | valueshld);
                        errorCount = valueshld;
                        valueshld = ((mSCDCSDataBuffer[90] & 0x80) >> 7);
                        if (valueshld == 1)
                            validFlag = true;
                        else
                            validFlag = false;
                    }
                    else
                    {
                        errorCount = 0;
                        validFlag = false;
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }
        /// <summary>
        /// Adds up the counts whose valid bit is set. For example, 0x05/0x80 counts 5, 0x10/0x00
        /// counts nothing because it is invalid, and 0x02/0x81 counts 258, for a total of 263.
        /// Lane4 also adds the pair at 87/88. A lane other than Lane3 or Lane4 keeps the zero
        /// buffer, giving 0, 0 and true.
        /// </summary>
        public bool Get_CED(FRL_Lane fRL_Lane, out int errorCount, out int checksum)
        {
            errorCount = 0;
            checksum = 0;
            try
            {
                // This nine-byte zero buffer becomes the result source when neither lane case
                // replaces it.
                byte[] edcreg = new byte[9];
                if (_dataHandleObj.IsDeviceConnected())
                {
                    if (fRL_Lane.Equals(FRL_Lane.Lane3))
                    {
                        // Seven bytes from address 80 cover three counter pairs plus the byte at
                        // 86.
                        edcreg = ReadSCDCSBlock(80, 7);
                    }
                    else if (fRL_Lane.Equals(FRL_Lane.Lane4))
                    {
                        edcreg = ReadSCDCSBlock(80, 9);
                    }
                    int valueshld = edcreg[0];
                    valueshld = (((edcreg[1] & 0x7F) << 8) | valueshld);
                    byte vali = (byte)((edcreg[1] & 0x80) >> 7);
                    if (vali == 1)
                        errorCount += valueshld;
                    else
                        errorCount += 0;

                    valueshld = edcreg[2];
                    valueshld = (((edcreg[3] & 0x7F) << 8) | valueshld);
                    vali = (byte)((edcreg[3] & 0x80) >> 7);
                    if (vali == 1)
                        errorCount += valueshld;
                    else
                        errorCount += 0;

                    valueshld = edcreg[4];
                    valueshld = (((edcreg[5] & 0x7F) << 8) | valueshld);
                    vali = (byte)((edcreg[5] & 0x80) >> 7);
                    if (vali == 1)
                        errorCount += valueshld;
                    else
                        errorCount += 0;

                    // Byte 86 is returned as the checksum as it stands, without masking.
                    checksum = edcreg[6];
                    if (fRL_Lane.Equals(FRL_Lane.Lane4))
                    {
                        valueshld = edcreg[7];
                        valueshld = (((edcreg[8] & 0x7F) << 8) | valueshld);
                        vali = (byte)((edcreg[8] & 0x80) >> 7);
                        if (vali == 1)
                            errorCount += valueshld;
                        else
                            errorCount += 0;
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info, MethodBase.GetCurrentMethod().Name + e.ToString());
            }
            return false;
        }
        /// <summary>
        /// When packets exist, the decoder's own list is returned, not a copy, so changes made by
        /// the caller affect the capture data; otherwise a new empty list is returned.
        /// </summary>
        public List<HDMIMsg> Get_DDC_Pkts()
        {
            List<HDMIMsg> DDCList = new();
            if (AppController.dMAStream.decodeDma.TotalmsgListPktdata.Count > 0)
            {
                return AppController.dMAStream.decodeDma.TotalmsgListPktdata;
            }
            return DDCList;
        }
        /// <summary>
        /// Same sharing rule for decoded messages: the live list when it is non-empty, a fresh
        /// empty list otherwise.
        /// </summary>
        public List<PktIMsg> Get_DDC_Decoded_Pkts()
        {
            List<PktIMsg> DDCList = new();
            if (AppController.dMAStream.decodeDma.TotalmsgList.Count > 0)
            {
                return AppController.dMAStream.decodeDma.TotalmsgList;
            }
            return DDCList;
        }
        /// <summary>
        /// Names the capture after the host protocol and a timestamp, so under HDMI it starts with
        /// "HDMI_" and an unknown protocol gives "_". SetHDMIMode or another protocol setup must
        /// run first because FWAppObj.FWHost.ProtocolName decides the prefix.
        /// </summary>
        public void StartCapture()
        {
            string prefixValue = FWAppObj.FWHost.ProtocolName == ProtocolName.DP_AltMode ? "DP_Alt_Mode_" : (FWAppObj.FWHost.ProtocolName == ProtocolName.DP_Legacy ? "DP_Legacy_" : (FWAppObj.FWHost.ProtocolName == ProtocolName.PD ? "PD_" : (FWAppObj.FWHost.ProtocolName == ProtocolName.HDMI ? "HDMI_" : "_")));
            FWAppObj.FWHost.StreamerTimestamp = prefixValue + CommonHelper.GetTimestampDetails();
            AppController.ConfigureData();
        }
        public void StopCapture()
        {
            // Stops the DMA streamer that StartCapture's ConfigureData call set running.
            AppController.dMAStream.StopStreamer();
        }

        /// <summary>
        /// Splits an address into a chunk index and an offset within that chunk. With startAddress
        /// 300 and MaxReadCount 128, DivRem gives 2, chunks 0 to 127 and 128 to 255 miss, 256 to
        /// 383 matches, and the outputs are BlockId 2 and OffsetAddress 44. A MaxReadCount of 0
        /// makes DivRem throw, and a negative address leaves both outputs at 0.
        /// </summary>
        private static void GetBlockIdOffsetAdd(int startAddress, out int BlockId, out int OffsetAddress, int MaxReadCount)
        {
            int startValue = 0;
            int counterId = 0;
            BlockId = 0;
            OffsetAddress = 0;
            int count = Math.DivRem(startAddress, MaxReadCount, out int remainder);

            // Up to count + 1 ranges are tested; the address falls inside the range at i == count
            // at the latest.
            for (int i = 0; i <= count; i++)
            {
                //for every block of 128 bytes we need to check if in its range
                if (Enumerable.Range(startValue, MaxReadCount).Contains(startAddress))
                {
                    BlockId = counterId;
                    OffsetAddress = -(MaxReadCount * BlockId) + startAddress;
                    break;
                }
                else
                {
                    startValue = startValue + MaxReadCount;
                    counterId = counterId + 1;
                }
            }
        }

        /// <summary>
        /// The text form of the bit is discarded; only the success flag reaches the public
        /// scrambler methods.
        /// </summary>
        private bool CheckScrambler(int value)
        {
            var strReadVal = "";
            return CheckScramblerEnabled(value, out strReadVal);
        }

        /// <summary>
        /// Reads the SCDCS image from the tester, changes bit 0 of byte 0x20, stages that byte,
        /// pushes the whole image, and reads it back. strValue ends with the read-back bit when the
        /// address is present. A failed staging write returns false before anything is pushed.
        /// </summary>
        private bool CheckScramblerEnabled(int setValue, out String strValue)
        {
            strValue = "";
            bool result = false;
            int totalBytes = 1;
            byte[] scramblerVal;
            uint newBaseAddress = 0;
            // Only bit 0 counts, so 2 acts like 0 and 3 like 1.
            setValue &= 0x01;
            newBaseAddress = 0x20;
            int maxBytesToRead = (int)1;
            scramblerVal = new byte[maxBytesToRead];
            // A fresh read is needed so that the other bits of byte 0x20 are taken from the device
            // and kept when the byte is rewritten.
            ReadCompleteSCDCS();
            if (_hdmiHelperMethds.RawDataSCDCS.ContainsKey(newBaseAddress))
            {
                // If address 0x20 is missing from the image, the byte stays 0, so the value
                // written is just setValue.
                scramblerVal[0] = _hdmiHelperMethds.RawDataSCDCS[newBaseAddress];
                

            }
            strValue = Convert.ToString(scramblerVal[0] & 0x1);
            // Clears bit 0 and inserts the new bit: 0x02 with setValue 1 gives 0x03, and 0x03 with
            // setValue 0 gives 0x02.
            scramblerVal[0] = (byte)((scramblerVal[0] & 0xFE) | setValue);
            _hdmiHelperMethds.AddDataTOSCDCSRegister(newBaseAddress, (uint)scramblerVal.Length, scramblerVal.ToList());
               
            // The success of this single-byte staging call decides whether the image is pushed to
            // the tester below.
            result = WriteSCDCSByte((int)newBaseAddress, scramblerVal[0]);
            strValue = Convert.ToString(scramblerVal[0] & 0x1);
            if (result)
            {
                // The whole SCDCS image is sent and its result is not checked; the read that
                // follows refreshes the image so that strValue reflects the device.
                WriteSCDCSToTester();
                newBaseAddress = 0x20;
                maxBytesToRead = (int)1;
                totalBytes = 1;
                ReadCompleteSCDCS();
                byte[] xData = _hdmiHelperMethds.RawDataSCDCS.Values.ToArray();
                if (xData != null && xData.Length > 0)
                    result = true;
                if (_hdmiHelperMethds.RawDataSCDCS.ContainsKey(newBaseAddress))
                {
                    // strValue takes bit 0 of the value read back.
                    strValue = Convert.ToString(_hdmiHelperMethds.RawDataSCDCS[newBaseAddress] & 0x1);
                }
            }
            else
            {
                return false;
            }
            return result;


        }


    }
}
