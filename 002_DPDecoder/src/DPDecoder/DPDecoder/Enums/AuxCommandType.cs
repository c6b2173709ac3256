/*
 * Byte-backed AUX command kinds; the decode engine checks Wr and Rd and sets DecodeError on failed
 * packets.
 */
namespace DPAuxDecoder.Enums
{
    public enum AuxCommandType : byte
    {
        None,
        Wr,
        Rd,
        WriteStatusUpdateRequest,
        ACK_A,
        NAK_A,
        DEF_A,
        ACK_I,
        NAK_I,
        DEF_I,
        DecodeError,
        Reserved,
        HPD_Asserted,
        HPD_Removed,
        TestStart,
        TestRunning,
        TestStop,
        SourceRemoved,
        SourceDetect,
        TestProc
    }
}
