using System.ComponentModel;

namespace SelvaDex
{
    /// <summary>
    /// The number before the colon in each Description equals the member's value, so keep the two
    /// in step when adding members.
    /// </summary>
    public enum VDM_PRODUCT_Type_DFP
    {
        [Description("0:Undefined")]
        Undefined = 0,
        [Description("1:PDUSB Hub")]
        Hub,  /*PDUSB Hub*/
        [Description("2:PDUSB Host")]
        Host,  /*PDUSB Host*/
        [Description("3:Power Brick")]
        Power_Brick,
        /*Alternate Mode Controller (AMC)-This product is capable of controlling Displayport, or other Alternate Mode
          concurrently with PD and or USB. For a given physical connection, a device that supports Alternate Mode
          functions both as an AMC and an Alternate Mode Device, respectively on either end of the cable.
          A device may only support one AMC instance at any given time, irrespective if how many physical ports it includes.*/
        [Description("4:Alternate Mode Controller (AMC)")]
        AMC,
        /// <summary>
        /// Reserved and UNKNOWN have no Description and take 5 and 6 by counting on.
        /// </summary>
        Reserved,
        UNKNOWN
    }
    public enum VDM_PRODUCT_Type_UFP
    {
        [Description("0:Undefined")]
        Undefined = 0,
        [Description("1:PDUSB Hub")]
        Hub,  /*PDUSB Hub*/
        [Description("2:PDUSB Peripheral")]
        Peripheral,  /*PDUSB Peripheral*/
        [Description("3:PSD")]
        PSD,    /*PSD*/
        [Description("4:Reserved")]
        Reserved,
        /*Alternate Mode Adapter(AMA) - A device that functions as an Adapter, allowing one physical connector
          to support multiple Alternate Modes Adaptive*/
        [Description("5:Alternate Mode Adapter(AMA)")]
        AMA,
        /// <summary>
        /// VPD is 6 with an empty Description, and UNKNOWN follows at 7.
        /// </summary>
        [Description("")]
        VPD,
        UNKNOWN
    }

    public enum VDM_PRODUCT_Type_Cable
    {
        [Description("")]
        Undefined = 0,
        [Description("")]
        Reserved,
        /// <summary>
        /// Values 2 and 5 are skipped, so casting either gives no named member. UNKNOWN counts on
        /// from VCONN_POWERED_DEVICE to 7.
        /// </summary>
        [Description("3:Passive Cable")]
        Passive_Cable = 3,
        [Description("4:Active Cable")]
        Active_Cable,
        [Description("6:Vconn Powered Device")]
        VCONN_POWERED_DEVICE = 6,
        UNKNOWN
    }
    public enum VIF_Product_Type
    {
        [Description("0:Port Product")]
        PORT = 0,
        [Description("1:Cable")]
        CABLE,
        [Description("2:Re-timer")]
        RE_TIMER,

        /// <summary>
        /// NONE is pinned at 3, one past RE_TIMER.
        /// </summary>
        NONE = 3,
    }
}
