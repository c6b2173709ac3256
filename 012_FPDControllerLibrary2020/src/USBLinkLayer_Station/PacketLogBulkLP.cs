/*
 * Sends firmware command packets and reads their responses over the transport chosen by
 * PD_Controller.ControllerComm. C2_Ethernet_Comm uses the Ethernet link, but only when that object
 * exists and its m_UseEthernetLink is set. C2_USBlink_bulkLoop uses the static bulk methods of
 * DraleLor_C2. Any other selection, the serial port included, does nothing and returns false, and
 * exceptions are logged and also give false.
 */
using System;
using BeltaRex;
using NorveVo;
using AppFrameWork;

namespace BeltaRex
{
    public class PacketLogBulkLP
    {
        static bool IsWriteFalse;
        public static bool isWriteFalseProp
        {
            get
            {
                return IsWriteFalse;
            }
        }

        public MyList<FWMsgInfo> m_Blkpacketlist = null;
        public DebugLogger m_DebugLog = null;

        public PacketLogBulkLP(DebugLogger DebugLog, int controllerIndex = 0)
        {
            try
            {
                // A null logger argument gets a new DebugLogger, whose constructor creates the log
                // folders.
                if (DebugLog == null)
                    m_DebugLog = new DebugLogger();
                else
                    m_DebugLog = DebugLog;

                // The packet list starts empty.
                m_Blkpacketlist = new MyList<FWMsgInfo>();

                if (PD_Controller.ControllerComm == ControllerCommSelect.Serial_COM_port)
                {
                }


            }
            catch (Exception ex)
            {
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "BeltaRex : PacketLogBulkLP -> PacketLogBulkLP()" + ex?.ToString(), null);
            }



        }


        /// <summary>
        /// This Routine Writes (Sends) Commands Packet To FW
        /// </summary>
        /// <param name="buffer">Command Data Buffer</param>
        /// <param name="controllerIndex">ControllerIndex [We Use Port id]</param>
        /// <param name="sApiDesc">APIDescription[Optional]</param>
        /// <returns>true : success, false : there is some Error</returns>
        public bool WriteFWCommand(byte[] buffer, int controllerIndex = 0, int Delay = 10, string sApiDesc = "")
        {
            bool success = false;
            try
            {


                // The Ethernet check is nested inside the combined test, so every value other than
                // these two falls through with success still false.
                if (PD_Controller.ControllerComm == ControllerCommSelect.C2_USBlink_bulkLoop ||
                    PD_Controller.ControllerComm == ControllerCommSelect.C2_Ethernet_Comm)
                {
                    if (PD_Controller.ControllerComm == ControllerCommSelect.C2_Ethernet_Comm)
                    {
                        if (PD_Controller.EthernetCommunication != null)
                        {
                            // When the link object is missing or m_UseEthernetLink is cleared,
                            // nothing is sent and false is returned.
                            if (PD_Controller.EthernetCommunication.m_UseEthernetLink)
                                success = PD_Controller.EthernetCommunication.Write(buffer, sApiDesc);
                        }
                    }
                    else
                        success = DraleLor_C2.Write_Blk(buffer);
                }


                // A buffer longer than 512 bytes throws here after the send and turns the result
                // into false.
                byte[] receivedata = new byte[512];
                for (int i = 0; i < buffer.Length; i++)
                {
                    receivedata[i] = buffer[i];
                }
            }
            catch (Exception ex)
            {
                success = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "PacketLogBulkLP : WriteFWCommand() -> ", ex);
            }
            return success;
        }

        /// <summary>
        /// This Routine Reads Response Packet To FW
        /// </summary>
        /// <param name="inBuffer">Command Data Buffer</param>
        /// <param name="controllerIndex">ControllerIndex [We Use Port id]</param>
        /// <param name="sApiDesc">APIDescription[Optional]</param>
        /// <returns>true : success, false : there is some Error</returns>
        public bool ReadFWCommand(ref byte[] inBuffer, int controllerIndex = 0, string sApiDesc = "", bool isDataReadCommand = false)
        {
            bool success = false;
            try
            {
                // On the USB path Read_Blk sends inBuffer as the request and may replace it with a
                // new 513-byte reply array.
                if (PD_Controller.ControllerComm == ControllerCommSelect.C2_USBlink_bulkLoop ||
                    PD_Controller.ControllerComm == ControllerCommSelect.C2_Ethernet_Comm)
                {
                    if (PD_Controller.ControllerComm == ControllerCommSelect.C2_Ethernet_Comm)
                    {
                        if (PD_Controller.EthernetCommunication != null)
                        {
                            if (PD_Controller.EthernetCommunication.m_UseEthernetLink)
                            {
                                // isDataReadCommand selects the Ethernet data-streamer read. The
                                // USB path does not look at it and always uses the main endpoint
                                // pair.
                                if (!isDataReadCommand)
                                    success = PD_Controller.EthernetCommunication.Read(ref inBuffer, sApiDesc);
                                else
                                    success = PD_Controller.EthernetCommunication.ReadDataStreamer(ref inBuffer, sApiDesc);

                            }
                        }
                    }
                    else
                        success = DraleLor_C2.Read_Blk(ref inBuffer);
                }
                else if (PD_Controller.ControllerComm == ControllerCommSelect.Serial_COM_port)
                {
                }

            }
            catch (Exception ex)
            {
                success = false;
                m_DebugLog.WriteToDebugLogger(DebugType.STATUS, "PacketLogBulkLP : WriteFWCommand() -> ", ex);
            }
            return success;
        }
    }
}
