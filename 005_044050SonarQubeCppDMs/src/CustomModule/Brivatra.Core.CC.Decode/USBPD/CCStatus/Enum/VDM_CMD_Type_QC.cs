using System;

namespace Brivatra.Core.CC.Decode;

/// <summary>
/// QC PAS PD VDM CMD Type
/// </summary>
[Serializable]
public enum VDM_CMD_Type_QC
{
    /// <summary>
    /// ACK
    /// </summary>
    ACK = 0xA0,

    /// <summary>
    /// NACK
    /// </summary>
    NACK = 0x50,

    /// <summary>
    /// Device_Cmd
    /// </summary>
    Device_Cmd = 0xFF,

    /// <summary>
    /// UNKNOWN
    /// </summary>
    UNKNOWN = 0x00,
}
