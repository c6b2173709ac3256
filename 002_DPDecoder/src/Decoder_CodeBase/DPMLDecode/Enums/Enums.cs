/*
 * Enumerations for decoder settings and states: data rate mode, transport mode, pixel format with
 * a bit-depth set per format, scope channel, source type and symbol lock status.
 */
namespace DPDecoder.DPMLDecode.Enums
{
    public enum DataRateMode
    {
        AUTO, MANUAL
    }

    public enum ModeOfTransport
    {
        SST, MST
    }

    public enum PixelFormat
    {
        RGB, YCbCr422, Y
    }

    public enum RGBBPP
    {
        BPP18, BPP24, BPP30, BPP36, BPP48
    }

    public enum ScopeChannel
    {
        CH1, CH2, Ch3, Ch4
    }

    public enum SourceType
    {
        LIVE, OFFLINE
    }

    public enum SymbolLockStatus
    {
        /// <summary>
        /// Locked is value 0, so it is the default of an unset SymbolLockStatus.
        /// </summary>
        Locked, Error_NoData, Error_InvalidSymbol, Unknown_Error
    }
    public enum YBPP
    {
        BPP8, BPP10, BPP12, BPP16
    }

    public enum YCbCr422BPP
    {
        BPP16, BPP20, BPP24, BPP32
    }

}
