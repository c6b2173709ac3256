/*
 * Numbers the DPCD address regions 0 to 15, with Reserved as 16. Each member's trailing comment
 * gives its hex address span, and some members cover two disjoint spans.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum DPCDAddressMapping
    {
        Receiver_Capability = 0,                        //00000h-0000Eh
        Link_Configuration = 1,                         //00100h-0010Ch
        /// <summary>
        /// Two spans here, so addresses 0020Dh through 00215h fall outside this region.
        /// </summary>
        Link_Sink_Device_Status = 2,                    //00200h-0020C,00216h-0021B
        Source_Device_specific = 3,                     //00300h-003FFh
        Sink_Device_specific = 4,                       //00400h-004FFh
        Branch_Device_specific = 5,                     //00500h-005FFh
        Link_Sink_Device_Power_Control = 6,             //00600h-0060F
        eDP_specific = 7,                               //00700h-0078Fh
        /// <summary>
        /// This region holds two equal-sized spans, 01000h-010FFh and 11000h-110FFh, so either span
        /// maps to 8.
        /// </summary>
        Sideband_MSG_Buffers = 8,                       //01000h-010FFh,11000h-110FFh
        DPRX_Event_Status_Indicator = 9,                //02000h-020FFh
        Extended_Receiver_Capability = 10,              //02200h-0220Ah,02210h-02283h
        Protocol_Converter_Extension = 11,              //02800h-02FFFh
        Multi_touch_for_eDP = 12,                       //03000h-030B0h
        HDCP_1_3_and_HDCP2_2 = 13,                      //68000h-680FF
        LT_tunable_PHY_Repeater = 14,                   //F0000h-F02FFh
        MyDP_specific = 15,                             //F1000h-F1001h
        Reserved = 16,
    }
}
