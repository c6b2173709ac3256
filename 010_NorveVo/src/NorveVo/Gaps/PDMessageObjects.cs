using System;
using System.Collections.Generic;

namespace NorveVo
{
    /// <summary>
    /// Source capabilities message data objects (GroupMessageConfiguration).
    /// </summary>
    public class SourceCapability
    {
        private List<UInt32> m_SourcePowerDataObject = new List<UInt32>();
        private bool m_IsEPR;

        public SourceCapability(bool isEPR)
        {
            m_IsEPR = isEPR;
        }

        public ushort msgHeader;
        public ushort extendedHeader;
        public List<UInt32> m_SrcPowerDataObject => m_SourcePowerDataObject;
        public List<UInt32> GetByteData() => m_SourcePowerDataObject;
    }

    /// <summary>
    /// Sink capabilities message data objects.
    /// </summary>
    public class SinkCapability
    {
        private List<UInt32> m_SinkPowerDataObject = new List<UInt32>();
    }

    /// <summary>
    /// Request message data object.
    /// </summary>
    public class RequestMessage
    {
        private List<UInt32> m_RequestDataObject = new List<UInt32>();
        private bool m_IsEPR;

        public RequestMessage(bool isEPR)
        {
            m_IsEPR = isEPR;
        }

        public ushort msgHeader;
        public ushort extendedHeader;
        public List<UInt32> GetByteData() => m_RequestDataObject;
    }

    /// <summary>
    /// Vendor defined message data objects.
    /// </summary>
    public class VendorDefinedMessage
    {
        private List<UInt32> m_VDMDataObject = new List<UInt32>();

        public List<UInt32> GetByteData()
        {
            return m_VDMDataObject;
        }

        /// <summary>
        /// VDM header (USB PD 6.4.4.1): SVID [31:16], VDM type [15], version [14:13], object position [10:8],
        /// command type [7:6], command [4:0].
        /// </summary>
        public void AddStructuredVDMHeader(byte command, byte commandType, byte objectPosition, byte version, UInt32 svid, byte vdmType)
        {
            m_VDMDataObject.Add((svid << 16) | ((UInt32)(vdmType & 0x1) << 15) | ((UInt32)(version & 0x3) << 13)
                | ((UInt32)(objectPosition & 0x7) << 8) | ((UInt32)(commandType & 0x3) << 6) | (UInt32)(command & 0x1F));
        }

        /// <summary>
        /// ID Header VDO (USB PD 6.4.4.3.1): USB host [31], USB device [30], product type UFP [29:27], modal operation [26],
        /// product type DFP [25:23], USB vendor ID [15:0].
        /// </summary>
        public void AddID_HeaderVDO(UInt32 vid, byte productTypeDFP, byte productTypeUFP, bool usbHost, bool usbDevice, bool modalOperation)
        {
            m_VDMDataObject.Add((usbHost ? 1u << 31 : 0) | (usbDevice ? 1u << 30 : 0) | ((UInt32)(productTypeUFP & 0x7) << 27)
                | (modalOperation ? 1u << 26 : 0) | ((UInt32)(productTypeDFP & 0x7) << 23) | (vid & 0xFFFF));
        }

        /// <summary>Cert Stat VDO: the XID.</summary>
        public void AddCertStatVDO(UInt32 xid)
        {
            m_VDMDataObject.Add(xid);
        }

        /// <summary>Product VDO: USB product ID [31:16], bcdDevice [15:0].</summary>
        public void AddProductVDO(UInt16 pid, UInt16 bcdDevice)
        {
            m_VDMDataObject.Add(((UInt32)pid << 16) | bcdDevice);
        }

        /// <summary>
        /// AMA VDO: hardware version [31:28], firmware version [27:24], VDO version [23:21], VCONN power [7:5],
        /// VCONN required [4], VBUS required [3], USB highest speed [2:0].
        /// </summary>
        public void AMA_VDO(byte hwVersion, byte fwVersion, byte vdoVersion, byte vconnPower, byte usbSpeed, bool vconnRequired, bool vbusRequired)
        {
            m_VDMDataObject.Add(((UInt32)(hwVersion & 0xF) << 28) | ((UInt32)(fwVersion & 0xF) << 24) | ((UInt32)(vdoVersion & 0x7) << 21)
                | ((UInt32)(vconnPower & 0x7) << 5) | (vconnRequired ? 1u << 4 : 0) | (vbusRequired ? 1u << 3 : 0) | (UInt32)(usbSpeed & 0x7));
        }

        /// <summary>Discover SVIDs responder VDO: SVID n [31:16], SVID n+1 [15:0] (0 ends the list).</summary>
        public void Discover_SVID_Responder_VDO(UInt16 svid0, UInt16 svid1)
        {
            m_VDMDataObject.Add(((UInt32)svid0 << 16) | svid1);
        }

        /// <summary>Discover Modes responder VDO: mode n [31:16], mode n+1 [15:0], laid out like the SVID VDO.</summary>
        public void Discover_Mode_Responder_VDO(UInt16 mode0, UInt16 mode1)
        {
            m_VDMDataObject.Add(((UInt32)mode0 << 16) | mode1);
        }
    }

    /// <summary>
    /// VDM response reaction read from the VDM type bit (HelperC2Lib.GetHeaderDetails).
    /// </summary>
    public enum VdmRespTypes
    {
        VdmRespReaction1 = 0,
        VdmRespReaction2 = 1,
    }
}
