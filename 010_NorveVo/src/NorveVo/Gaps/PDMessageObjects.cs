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
