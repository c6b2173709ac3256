/*
 * Enumerations for VDM command kinds. One general type set has responder aliases that share
 * values. A QC set holds response types and command codes with explicit values.
 */
using System;

namespace SelvaDex
{
    [Serializable]
    public enum VDM_CMD_Type
    {

        [System.ComponentModel.Description("Interruptible")]
        Initiator = 0,
        Responder_ACK,
        /// <summary>
        /// Alias of Responder_ACK (1), so Responder_NAK continues at 2, Responder_BUSY at 3 and
        /// UNKNOWN at 4.
        /// </summary>
        ACK = Responder_ACK,
        Responder_NAK,
        NAK = Responder_NAK,
        Responder_BUSY,
        BUSY = Responder_BUSY,
        UNKNOWN,
        NONE = UNKNOWN,

        [System.ComponentModel.Description("Interruptible")]
        Unstructured_VDM = 5,
        NA,

    }

    [Serializable]
    public enum VDM_CMD_Type_QC
    {
        ACK = 0xA0,
        NACK = 0x50,
        Device_Cmd = 0xFF,
        UNKNOWN = 0x0,
        NONE = UNKNOWN,
    }
    [Serializable]
    public enum VDM_CMD_QC
    {
        Charger_Case_Temp = 0x10,
        Charger_Connector_Temp = 0xB,
        Voltage_at_Connector = 0x6,
        Charger_Type = 0xC,
        Charger_Protocol_Version = 0xE,
        Charger_Status = 0x8,
        Charger_Temp = 0x9,
        Unknown = 0x0,
        QC_NONE = Unknown,
    }
}
