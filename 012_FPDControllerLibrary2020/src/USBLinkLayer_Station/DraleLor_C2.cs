/*
 * Opens a libusbK link to a USB device with vendor id 0x227F and keeps it in static state shared
 * by the whole process. That state is one device handle with a write stream and a read stream and,
 * when PD_Controller.IsEnableEndpoint2 is set, a second handle with its own stream pair.
 * InitilizeLink finds the device and calls InitilizePort, which builds and starts the streams and
 * sets IsPortOpen. A WMI watcher started by InitUSBevent clears IsPortOpen when the device goes
 * away and rebuilds the streams when it returns. The bulk methods pad caller bytes into 512-byte
 * packets and write them; the read variants then wait briefly and read the reply.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using libusbK;

using System.Threading;
using System.Management;
using libusbK.Examples;
using NorveVo;
using AppFrameWork;

namespace BeltaRex
{
    public class DraleLor_C2
    {
        /// <summary>
        /// The same parameters object serves twice: first to open the handle, then with PipeId
        /// changed to find the second pipe on that handle.
        /// </summary>
        private static StmTestParameters objUsbTestParams;
        private static StmTestParameters objUsbTestParamsStreamer;
        /// <summary>
        /// Holds the pipe found for PipeId 0x81, and this pipe backs stmRead.
        /// </summary>
        private static WINUSB_PIPE_INFORMATION pipeInfoRead;
        private static WINUSB_PIPE_INFORMATION pipeInfoReadStreamer;
        private static UsbK objUsbKStreamer;
        private static UsbK objUsbK;
        /// <summary>
        /// Serves as the out target of the enumeration loop in InitilizeLink and ends up holding
        /// the last entry that matched the vendor id.
        /// </summary>
        private static KLST_DEVINFO_HANDLE deviceInfo;
        /// <summary>
        /// Stays null until InitUSBevent runs; Dispose stops it.
        /// </summary>
        private static ManagementEventWatcher m_mewWatcher = null;
        private static UsbStream.UsbStream stmWrite;
        private static UsbStream.UsbStream stmRead;
        private static UsbStream.UsbStream stmWriteStreamer;
        private static UsbStream.UsbStream stmReadStreamer;        
        private DebugLogger m_DebugLog = null;
        /// <summary>
        /// Set from the result of stmWrite.Start() and cleared on device removal. The bulk methods
        /// skip the stream write or read when it is false.
        /// </summary>
        static private bool IsPortOpen = false;
        public DraleLor_C2()
        {
            try
            {
                m_DebugLog = new DebugLogger();
                // Suppressing finalization stops the finalizer from calling Dispose when this
                // instance is collected, because Dispose would stop the shared static streams and
                // the watcher for every user.
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "DraleLor_C2 : InitilizeLink() -> ", ex);
            }
        }


        /// <summary>
        /// Initilizing the usb event hadling 
        /// </summary>
        public static void InitUSBevent()
        {
            try
            {
                m_mewWatcher = new ManagementEventWatcher();
                WqlEventQuery query = new WqlEventQuery();

                // __InstanceOperationEvent covers creation, deletion and modification, and the
                // condition admits any Plug and Play entity, so changes to unrelated devices also
                // raise the handler. WMI polls once per second.
                query.EventClassName = "__InstanceOperationEvent";
                query.WithinInterval = new System.TimeSpan(0, 0, 1);

                query.Condition = "TargetInstance ISA 'Win32_PnPEntity'";
                // The handler is attached before Start so that the first events are not missed.
                m_mewWatcher.EventArrived += new EventArrivedEventHandler(m_mewWatcher_EventArrived);

                m_mewWatcher.Query = query;

                m_mewWatcher.Start();
            }
            catch (Exception ex)
            {
                m_mewWatcher?.Stop();
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> InitUSBevent()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
        }
        /// <summary>
        /// Returns true only when a device with vendor id 0x227F is listed and InitilizePort then
        /// succeeds; any exception is logged and gives false.
        /// </summary>
        public static bool InitilizeLink()
        {
            bool success = false;
            try
            {
                int counter = 0;
                LstK lstRootHubKLst = new LstK(KLST_FLAG.NONE);
                List<KLST_DEVINFO_HANDLE> lstRootKlstDevinfo = new List<KLST_DEVINFO_HANDLE>();
                lstRootHubKLst.Count(ref counter);

                // Each entry is copied into a list first; MoveNext writes it into the static
                // deviceInfo as it goes.
                while (lstRootHubKLst.MoveNext(out deviceInfo))
                {
                    lstRootKlstDevinfo.Add(deviceInfo);
                }

                for (int i = 0; i < lstRootKlstDevinfo.Count; i++)
                {
                    // Only the vendor id is compared. If several devices match, the loop keeps
                    // running and the last one found is kept.
                    if (lstRootKlstDevinfo[i].Common.Vid == 0x227F)
                    {
                        deviceInfo = lstRootKlstDevinfo[i];
                        success = true;
                    }
                }

                // The port is opened from the vendor and product ids given to StmTestParameters;
                // InitilizePort does not read deviceInfo.
                if (success)
                    success = InitilizePort();
                lstRootHubKLst.Free();

            }
            catch (Exception ex)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, $"DraleLor_C2 : InitilizeLink() -> {ex}", DebLogIdentifierHost.Test);
            }
            return success;
        }

        private static void m_mewWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                ManagementBaseObject managementBaseObject = (ManagementBaseObject)e.NewEvent["TargetInstance"];


                // The event itself is not examined. Every event triggers a new query for
                // Win32_PnPEntity entries whose DeviceID matches the pattern for vendor 227F,
                // product 0003, instance 0001.
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity where DeviceID Like \"USB\\\\VID_227F&PID_0003\\\\0001\"");


                ManagementObjectCollection moc = mos.Get();

                uint vendorId = 0x227F;
                uint productId = 0x003;
                string classGuid = "ecfb0cfd-74c4-4f52-bbf7-343461cd72ac";

                uint _vendorId = 0;
                uint _productId = 0;
                bool isDeviceAttached = false;

                foreach (ManagementObject o in moc)
                {

                    string caption = (string)o["Description"];

                    string deviceId = (string)o["DeviceID"];

                    // A DeviceID such as USB\VID_227F&PID_0003\0001 splits on backslashes into
                    // USB, VID_227F&PID_0003 and 0001. The middle part splits on & into VID_227F
                    // and PID_0003, and splitting each on _ leaves hex digits, so 227F parses to
                    // 0x227F and 0003 to 3.
                    string[] hardwareIds = deviceId.Split('\\');

                    if (hardwareIds.Length > 1)
                    {

                        string[] desc = hardwareIds[1].Split('&');

                        if (desc.Length > 0)
                        {

                            if (desc[0].StartsWith("VID"))
                            {
                                string[] vendorDesc = desc[0].Split('_');
                                if (vendorDesc.Length > 0)
                                    _vendorId = Convert.ToUInt32(vendorDesc[1], 16);

                                if (desc.Length > 1)
                                {

                                    string[] productDesc = desc[1].Split('_');
                                    if (productDesc.Length > 0)
                                        _productId = Convert.ToUInt32(productDesc[1], 16);

                                }


                                if (_vendorId == vendorId && _productId == productId)
                                {

                                    // Passing the WMI string through Guid normalises it to the
                                    // lowercase hyphenated form, so upper- and lowercase spellings
                                    // compare equal. A missing ClassGuid throws and ends in the
                                    // catch below.
                                    Guid guid = new Guid((string)o["ClassGuid"]);


                                    if (guid.ToString() == classGuid)
                                    {
                                        isDeviceAttached = true;
                                        break;
                                    }
                                }
                            }


                        }
                    }

                }

                // Any PnP change while the device is present counts as an attach, and any change
                // while it is absent counts as a detach.
                if (isDeviceAttached)
                {
                    //this Code is to add a device
                    Attachevent_EventArrived();
                }
                else
                {
                    //this Code is to remove a device
                    Detachevent_EventArrived();
                }


            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> m_mewWatcher_EventArrived()" + ex?.ToString(), DebLogIdentifierHost.Test);

            }
        }

        /// <summary>
        /// Only marks the link as closed. Streams and handles stay allocated until the next attach
        /// replaces them.
        /// </summary>
        private static void Detachevent_EventArrived()
        {
            try
            {
                IsPortOpen = false;
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Detachevent_EventArrived()" + ex?.ToString(), DebLogIdentifierHost.Test);

            }
        }

        private static void Attachevent_EventArrived()
        {
            try
            {
                // Because unrelated PnP events also arrive here, this check stops the link being
                // rebuilt while the port is already open.
                if (!IsPortOpen)
                {
                    // Streams are stopped before the handles they use are freed, and then
                    // InitilizePort builds new ones. The null-conditional calls handle the case
                    // where nothing has been built yet, including the streamer pair when endpoint
                    // 2 is disabled.
                    stmWrite?.Stop(5);
                    stmRead?.Stop(5);
                    stmWriteStreamer?.Stop(5);
                    stmReadStreamer?.Stop(5);
                    objUsbK?.Free();
                    objUsbKStreamer?.Free();
                    InitilizePort();
                }

            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Attachevent_EventArrived()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }

        }
        /// <summary>
        /// Returns false, without starting the main streams or changing IsPortOpen, as soon as any
        /// pipe lookup fails. Otherwise the result comes from those lookups, so it can be true even
        /// when IsPortOpen ends up false.
        /// </summary>
        private static bool InitilizePort()
        {
            bool success = false;
            try
            {

                WINUSB_PIPE_INFORMATION pipeInfoWrite;
                USB_INTERFACE_DESCRIPTOR ifaceDescriptor_UsbK, ifaceDescriptorRead_UsbK;

                //Bulk Write & Read EndPoints 
                WINUSB_PIPE_INFORMATION pipeInfoReadSt;
                USB_INTERFACE_DESCRIPTOR ifaceDescriptor_UsbKSt, ifaceDescriptorRead_UsbKSt;

                // These ids must match the ones the WMI handler checks, or attach events will not
                // rebuild this link.
                int vendorId = 0x227F;
                int productId = 0x0003;
                // In USB endpoint addressing bit 7 (0x80) marks an IN endpoint, so 1|0x80 is 0x81
                // and 3|0x80 is 0x83, while 2 and 4 are OUT endpoints.
                byte pipeIdWrite = 1 | 0x80; // Endpoint Write
                byte pipeIdRead = 2; //Endpoint Read
                byte pipeIdWriteStreamer = 3 | 0x80;//Endpoint Write
                byte pipeIdReadStreamer = 4;//Endpoint Read


                objUsbTestParams = new StmTestParameters(vendorId, productId, 0, pipeIdWrite, 1024, null, -1, 4, 64);
                // Sets the IN bit again on whatever PipeId the constructor stored; 0x81|0x80 is
                // still 0x81.
                objUsbTestParams.PipeId |= 0x80;

                // Supplies the handle objUsbK and the pipe information for 0x81, which becomes the
                // read pipe.
                if (objUsbTestParams.ConfigureDevice(out pipeInfoRead, out objUsbK, out ifaceDescriptor_UsbK))
                    success = true;
                else
                    return false;


                // With PipeId switched to 2, FindPipeAndInterface finds the OUT pipe on the
                // already open handle, and that pipe backs stmWrite. If no buffer size was set,
                // the size is rounded up to whole packets covering 1024 bytes: 64-byte packets
                // give 64*((1024+63)/64) = 64*16 = 1024, and 500-byte packets give 500*3 = 1500.
                objUsbTestParams.PipeId = pipeIdRead;

                //Here , we are inilializing the pipe Bulk EndPoint
                if (objUsbTestParams.FindPipeAndInterface(objUsbK, out ifaceDescriptorRead_UsbK, out pipeInfoWrite))
                    success = true;
                else
                    return false;

                // calculate buffer size if not set
                if (objUsbTestParams.TransferBufferSize == -1)
                    objUsbTestParams.TransferBufferSize = pipeInfoWrite.MaximumPacketSize * ((1024 + pipeInfoWrite.MaximumPacketSize - 1) / pipeInfoWrite.MaximumPacketSize);


                //Initilize the USB Write Stream
                stmWrite = new UsbStream.UsbStream(objUsbK, pipeInfoWrite.PipeId,
                                                            objUsbTestParams.TransferBufferSize,
                                                            objUsbTestParams.MaxPendingTransfers,
                                                            objUsbTestParams.MaxPendingIO,
                                                            true,
                                                            3000);

                //Initilize the USB Read Stream
                stmRead = new UsbStream.UsbStream(objUsbK, pipeInfoRead.PipeId,
                                                            objUsbTestParams.TransferBufferSize,
                                                            objUsbTestParams.MaxPendingTransfers,
                                                            objUsbTestParams.MaxPendingIO,
                                                            true,
                                                            1);



                // The second handle, with endpoints 0x83 and 4, is set up only when this flag is
                // on. Its streams are started here, before the main pair.
                if (PD_Controller.IsEnableEndpoint2)
                {

                    //This support only for bulk write endpoint
                    objUsbTestParamsStreamer = new StmTestParameters(vendorId, productId, 0, pipeIdWriteStreamer, 1024, null, -1, 4, 64);
                    // Same IN-bit handling as the main pair, here giving 0x83.
                    objUsbTestParamsStreamer.PipeId |= 0x80;


                    //Initilizing the Bulkwrite endpoint3
                    if (objUsbTestParamsStreamer.ConfigureDevice(out pipeInfoReadStreamer, out objUsbKStreamer, out ifaceDescriptor_UsbKSt))
                        success = true;
                    else
                        return false;


                    // Endpoint 4 is looked up on the second handle and backs stmWriteStreamer; the
                    // buffer size is rounded the same way as for the main pair.
                    objUsbTestParamsStreamer.PipeId = pipeIdReadStreamer;


                    if (objUsbTestParamsStreamer.FindPipeAndInterface(objUsbKStreamer, out ifaceDescriptorRead_UsbKSt, out pipeInfoReadSt))
                        success = true;
                    else
                        return false;

                    // calculate buffer size if not set
                    if (objUsbTestParamsStreamer.TransferBufferSize == -1)
                        objUsbTestParamsStreamer.TransferBufferSize = pipeInfoReadSt.MaximumPacketSize * ((1024 + pipeInfoReadSt.MaximumPacketSize - 1) / pipeInfoReadSt.MaximumPacketSize);


                    //Initilize the USB Write Stream
                    stmWriteStreamer = new UsbStream.UsbStream(objUsbKStreamer, pipeInfoReadSt.PipeId,
                                                                objUsbTestParamsStreamer.TransferBufferSize,
                                                                objUsbTestParamsStreamer.MaxPendingTransfers,
                                                                objUsbTestParamsStreamer.MaxPendingIO,
                                                                true,
                                                                3000);

                    //Initilize the USB Read Stream
                    stmReadStreamer = new UsbStream.UsbStream(objUsbKStreamer, pipeInfoReadStreamer.PipeId,
                                                                objUsbTestParamsStreamer.TransferBufferSize,
                                                                objUsbTestParamsStreamer.MaxPendingTransfers,
                                                                objUsbTestParamsStreamer.MaxPendingIO,
                                                                true,
                                                                1);

                    stmWriteStreamer.Start();
                    stmReadStreamer.Start();

                }
                // UseCallbacks is a static UsbStream flag. It is cleared only after the streamer
                // pair has already started, and before the main pair starts.
                Thread.Sleep(10);


                //Currently its supports only synchronous transfer
                UsbStream.UsbStream.UseCallbacks = false;

                // IsPortOpen takes only the start result of the write stream.
                IsPortOpen = stmWrite.Start();
                stmRead.Start();

            }
            catch (Exception ex)
            {
                success = false;

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> InitilizePort()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
            return success;
        }

        public static bool CntrlTransfr(UsbK usb, byte interfaceNumber, BM_TEST_TYPE testType, byte[] dataBuffer)
        {
            bool success = false;

            try
            {
                int transferLength;
                WINUSB_SETUP_PACKET setupPacket;

                int length = 64;
                byte[] outData = new byte[length];

                //Control Packet Format [Report ID, EEPROMRW, Random Number Seed]
                outData[0] = 0x14; // Report ID
                outData[1] = 0x03; // EEPROM Operations

                //Default SetupPacket 
                setupPacket.RequestType = 0x40;
                // RequestType 0x40 means host-to-device, vendor request, device recipient. wValue
                // carries the test type and wIndex the interface number.
                setupPacket.Request = 0xE1;
                setupPacket.Value = (ushort)(int)testType;
                setupPacket.Index = (byte)interfaceNumber;
                setupPacket.Length = 64;


                // The data stage is the first 64 bytes of dataBuffer, so it must be at least that
                // long. A null handle or buffer throws and returns false.
                success = usb.ControlTransfer(setupPacket,
                                             Marshal.UnsafeAddrOfPinnedArrayElement(dataBuffer, 0),
                                              64,
                                             out transferLength,
                                             IntPtr.Zero);
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }


        //Write the Bulk[1024 size] EndPoint_1
        public static bool Write_Blk(byte[] buffer)
        {
            // A null buffer, a buffer longer than 512 bytes, or a stream that was never created
            // throws inside the try and returns false.
            bool success = false;
            try
            {
                byte[] writeData; //For Bulk Data Write and Read
                int size = 512;
                // Caller bytes go into a zeroed 512-byte packet, so shorter commands are sent
                // padded with zeros.
                writeData = new byte[size];
                string dataPacket;
                for (int i = 0; i < buffer.Length; i++)
                {
                    writeData[i] = buffer[i];
                }

                // When the port is closed the write is skipped, but the result is still read from
                // the stream's transferreddata flag.
                if (IsPortOpen)
                    stmWrite.Write(writeData, 0, writeData.Length);


                // A fixed 15 ms wait comes before the flag is read.
                Thread.Sleep(15);

                if (stmWrite.transferreddata)
                    success = true;
                else
                    success = false;
                dataPacket = "";
                // Each byte of the caller's buffer, not the padded packet, is logged as two
                // uppercase hex digits: 10 becomes "0x0A, ".
                for (int Index = 0; Index < buffer.Length; Index++)
                {
                    dataPacket += ("0x" + buffer[Index].ToString("X").ToUpper().PadLeft(2, '0') + ", ");
                }

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PacketBulkLoop:FW Write:" + dataPacket.ToString(), DebLogIdentifierHost.Test);

            }
            catch (Exception ex)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Write_Blk()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
            return success;
        }


        //Read the Bulk[1024 size] EndPoint_2
        public static bool Read_Blk(ref byte[] buffer)
        {
            // Works as a request and reply: the caller's bytes are sent as a padded 512-byte
            // request, and the reply comes back in place of the caller's array.
            bool success = false;
            try
            {
                byte[] writeData; //For Bulk Data Write and Read

                int size = 512;
                writeData = new byte[size];

                for (int i = 0; i < buffer.Length; i++)
                    writeData[i] = buffer[i];

                if (IsPortOpen)
                    stmWrite.Write(writeData, 0, writeData.Length);


                // Waits 5 ms, less than Write_Blk's 15 ms, before the write flag is checked.
                Thread.Sleep(5);

                if (stmWrite.transferreddata)
                    success = true;
                else
                    success = false;


                if (success)
                {
                    // A new 513-byte array replaces the caller's array through the ref parameter.
                    // If the write check failed, the original array is left in place.
                    buffer = new byte[513];
                    if (IsPortOpen)
                    {
                        // Success needs at least one byte read. The byte count is not passed back,
                        // so callers get the whole 513-byte array. If the port closed after the
                        // write check, the zeroed array is returned with success still true.
                        success = stmRead.Read(buffer, 0, buffer.Length) > 0;
                    }
                }


            }
            catch (Exception ex)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Read_Blk()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
            return success;
        }


        //Write the Bulk[1024 size] EndPoint_3
        public static bool Write_Blk_Streamer(byte[] buffer)
        {
            // Matches Write_Blk but uses the second handle. When endpoint 2 is disabled the
            // streamer stream is null, so the call ends in the catch with false.
            bool success = false;
            try
            {
                byte[] writeData; //For Bulk Data Write and Read
                int size = 512;
                writeData = new byte[size];
                string dataPacket;
                for (int i = 0; i < buffer.Length; i++)
                {
                    writeData[i] = buffer[i];
                }

                if (IsPortOpen)
                    stmWriteStreamer.Write(writeData, 0, writeData.Length);


                Thread.Sleep(15);

                if (stmWriteStreamer.transferreddata)
                    success = true;
                else
                    success = false;
                dataPacket = "";
                for (int Index = 0; Index < buffer.Length; Index++)
                {
                    dataPacket += ("0x" + buffer[Index].ToString("X").ToUpper().PadLeft(2, '0') + ", ");
                }

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "PacketBulkLoop:FW Write:" + dataPacket.ToString(), DebLogIdentifierHost.Test);

            }
            catch (Exception ex)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Write_Blk()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
            return success;
        }


        //Read the Bulk[1024 size] EndPoint_4
        public static bool Read_Blk_Streamer(ref byte[] buffer)
        {
            // Matches Read_Blk but sends the request on stmWriteStreamer and reads from
            // stmReadStreamer, then waits another 5 ms after the read.
            bool success = false;
            try
            {
                byte[] writeData; //For Bulk Data Write and Read

                int size = 512;
                writeData = new byte[size];

                for (int i = 0; i < buffer.Length; i++)
                    writeData[i] = buffer[i];

                if (IsPortOpen)
                    stmWriteStreamer.Write(writeData, 0, writeData.Length);


                Thread.Sleep(5);

                if (stmWriteStreamer.transferreddata)
                    success = true;
                else
                    success = false;


                if (success)
                {
                    buffer = new byte[513];
                    if (IsPortOpen)
                    {
                        success = stmReadStreamer.Read(buffer, 0, buffer.Length) > 0;

                        Thread.Sleep(5);
                    }
                }


            }
            catch (Exception ex)
            {
                success = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Read_Blk_Streamer()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
            return success;
        }

        ~DraleLor_C2()
        {
            Dispose();
        }
        /// <summary>
        /// Stops the shared main streams and then the watcher, which affects every user of the
        /// static link. The streamer pair and handles are left as they are. If stmWrite is null or
        /// InitUSBevent never ran, the exception is logged and the remaining stops are skipped.
        /// </summary>
        public void Dispose()
        {
            try
            {
                stmWrite.Stop(5);
                stmRead.Stop(5);
                m_mewWatcher.Stop();
            }
            catch (Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DraleLor_C2-> Dispose()" + ex?.ToString(), DebLogIdentifierHost.Test);
            }
        }

    }
}
