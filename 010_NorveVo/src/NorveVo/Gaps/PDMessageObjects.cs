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
    }

    /// <summary>
    /// Vendor defined message data objects.
    /// </summary>
    public class VendorDefinedMessage
    {
        private List<UInt32> m_VDMDataObject = new List<UInt32>();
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
