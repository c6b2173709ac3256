/*
 * Names DPCD address regions; the decode engine labels Link_Configuration and
 * Link_Sink_Device_Status responses as sequence start and end.
 */
namespace DPAuxDecoder.Enums
{
    public enum DPCDAddressMapping
    {
        Receiver_Capability,
        Link_Configuration,
        Link_Sink_Device_Status,
        Source_Device_specific,
        Sink_Device_specific,
        Branch_Device_specific,
        Link_Sink_Device_Power_Control,
        eDP_specific,
        Sideband_MSG_Buffers,
        DPRX_Event_Status_Indicator,
        Extended_Receiver_Capability,
        Protocol_Converter_Extension,
        Multi_touch_for_eDP,
        HDCP_1_3_and_HDCP2_2,
        LT_tunable_PHY_Repeater,
        MyDP_specific,
        Reserved,
    }
}
