namespace AppFrameWork
{
    /// <summary>
    /// This is used to select the various HSADC User DAT that can be programed into the FPGA
    /// These need to be same as the PD resource DLL to communicate with the FPGA
    /// </summary>
    public enum HSADCUserDat
    {
        /// <summary>
        /// No member is 0, so an unset field matches no name. NONE is 0x0F (15), and every value
        /// fits in four bits.
        /// </summary>
        Tx_Group_1_C = 0x01,
        Tx_Group_2_C = 0x02,
        Tx_Group_3_C = 0x03,
        Tx_Group_1_SRC = 0x04,
        Tx_Group_2_SRC = 0x05,
        Tx_Group_1_SNK = 0x06,
        Tx_Group_3_SNK = 0x07,

        BusIdle_Noise = 0x08,
        Alt_0_1 = 0x09,
        Cont_Zer = 0x0A,
        BitRate = 0x0B,
        EyeDig = 0x0C,

        NONE = 0x0F
    }
}
