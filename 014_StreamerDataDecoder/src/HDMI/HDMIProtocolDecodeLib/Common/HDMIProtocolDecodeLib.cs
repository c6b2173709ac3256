/*
 * Declares the enumerations the decode library uses to name packet field groups, index kinds and
 * types, packet kinds, sideband transaction kinds and subtypes, field links, decode errors and
 * register addresses. The file holds only enum declarations and no logic. Members without an
 * explicit value take consecutive ordinals from 0 in declaration order, so inserting or reordering
 * members changes every later number. Where a value is given explicitly, the number itself carries
 * meaning and is kept regardless of declaration order.
 */
using System;
using System.Collections.Concurrent;
using Brivatra.CC.Decode;
using Brivatra.Core;
using Brivatra.Core.CC.Decode;
using Brivatra.Helper;
using NorveVo;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using static System.Runtime.InteropServices.JavaScript.JSType;
using TelviNor;
using ntf;
namespace HDMIProtocolDecode
{
    #region Decode Library code

    #region Decode Library Enumeration
    public enum PktFieldsGrpEnum
    {
        HeaderList,
        PayloadList
    }

    public enum IndexKind
    {
        Fixed,
        Variable,
        UnKnown
    }

    public enum IndexType
    {
        Bit,
		Byte,
        Repeat,
        DataWord,
        UnKnown
    }

    public enum PacketType
    {
        SB,
        ContrlPacket,
        LinkManageMent,
        TimeSync,
        L0L1,
        Unknown
    }

    /// <summary>
    /// Values are explicit and out of declaration order: ATTransaction is 0, RTTransaction 1,
    /// LTTransaction 2, BroadcastRTTransaction 3, AddressedRTTransaction 4 and Unknown 5. Casting
    /// any int from 0 to 5 therefore yields a named member.
    /// </summary>
    public enum SBTransType
    {
        LTTransaction = 0x02,
        ATTransaction = 0x00,
        AddressedRTTransaction = 0x04,
        BroadcastRTTransaction = 0x03,
        RTTransaction = 0x1,
        Unknown = 0x05
    }
    /// <summary>
    /// Implicit ordinals run from Read_Response = 0 to Null = 4.
    /// </summary>
    public enum SBTransSubType
    {
        Read_Response,
        Read_Command,
        Write_Command,
        Write_Response,
        Null,
    }
    public enum SB_AMSNameEnum
    {
        LT = 0x02,
        AT = 0x00,
        AddressedRT = 0x04,
        BroadcastRT = 0x03,
        Unknown = 0x04,
        NotAssigned = 0x05
    }
    public enum FieldName
    {
        AT,
        AddressedRT,
        BroadCastRT,
        DataSymbols,
        SBRegisterFields
    }

    public enum FieldLink
    {
        AT_RT_Data_Symbols,
        /// <summary>
        /// Three members share this line but still number in order: Spl_Reg_Tag = 1, SB_Reg_Fields
        /// = 2, Spl_Size = 3.
        /// </summary>
        Spl_Reg_Tag,SB_Reg_Fields,Spl_Size
    }

    public enum ErrorType
    {
        InvalidRawDataCount,
        InvalidRawDataBit,
        InvalidPacketData,
        InvalidRawDataByte,
        InsufficientPacketData,
        OverStuffedPacketData,
        Unknown
    }

    /// <summary>
    /// Each member's value is the first address of the range given in its Description, and the
    /// numeric suffix is the range's last address. For example, Undefined_7 = 2 covers 2 to 7 and
    /// VendorSpecific_127 = 19 covers 19 to 127. The Description text is read through
    /// System.ComponentModel.DescriptionAttribute.
    /// </summary>
    public enum RegisterAddressType
    {
        [System.ComponentModel.Description("Vendor ID")]
        VendorID_0 = 0, // vendor ID.

        [System.ComponentModel.Description("Product ID")]
        ProductID_1 = 1, // Product ID.

        [System.ComponentModel.Description("Undefined 2 to 7")]
        Undefined_7 = 2, // Undefined 2 to 7.

        [System.ComponentModel.Description("Op code")]
        OpCode_8 = 8, // Op code.

        [System.ComponentModel.Description("Meta Data")]
        MetaData_9 = 9, // Meta Data.

        [System.ComponentModel.Description("Undefined 10 to 11")]
        Undefined_11 = 10, // Undefined 10 to 11.


        [System.ComponentModel.Description("Link Configuration")]
        LinkConfiguration_12 = 12, // Link Configuration.

        [System.ComponentModel.Description("TxFFE")]
        TFFE_13 = 13, // TxFFE.

       

        [System.ComponentModel.Description("Side Band Channel Version")]
        SideBandChannelVersion_15 = 15, // Side Band Channel Version.

        [System.ComponentModel.Description("Vendor Specific 16 to 17")]
        VendorSpecific_17 = 16, // Vendor Specific 16 to 17 .

        [System.ComponentModel.Description("Data")]
        Data_18 = 18, // Data.

        [System.ComponentModel.Description("Vendor Specific 19 to 127")]
        VendorSpecific_127 = 19, // Vendor Specific 19 to 127 .

        [System.ComponentModel.Description("N/A")]
        Not_Applicable_255 = 128, // N/A.

    }
    #endregion

    #endregion
}
