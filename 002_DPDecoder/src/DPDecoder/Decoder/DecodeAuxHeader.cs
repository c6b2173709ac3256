/*
 * Decodes the header of a captured DisplayPort AUX packet from the first 32-bit chunk of its data.
 * DecodeHeaderFields checks the bit count and calls DecodeCOMMFields to set the transaction type,
 * MOT bit and command type. For a request it then reads the 20-bit address and the length byte;
 * for a response it takes the address from the shared transaction reference. It attaches a payload
 * descriptor: a DPCD payload named by address range for native transactions, or an EDID payload
 * found in register metadata otherwise. Each request replaces HelperObj.TransactRef in the finally
 * block and later responses read it, so packets must be decoded in capture order.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using DPAuxDecoder.Models;
using System;
using System.Reflection;
using System.Text;

namespace DPAuxDecoder.Decoder
{
    /// <summary>
    /// this class performs the decode of AUX header
    /// </summary>
    public class DecodeAuxHeader
    {
        /// <summary>
        /// Helper object from Helper.GetHelperObj; its TransactRef carries the current request's
        /// address and transaction type over to the packets that follow it.
        /// </summary>
        private Helper HelperObj = null;
        public DecodeAuxHeader()
        {
            HelperObj = Helper.GetHelperObj;
        }

        /// <summary>
        /// To Decode the header fields.
        /// </summary>
        /// <param name="auxPacket"></param>
        public void DecodeHeaderFields(DPAuxPacket auxPacket)
        {
            // Stays null for responses, so the finally block falls back to auxPacket.Address; for
            // requests it holds the 20-bit address decoded from the chunk.
            int? address = null;
            try
            {
                // With no 32-bit chunks nothing is decoded, but the finally block still runs and,
                // for a request, still replaces TransactRef using auxPacket.Address.
                if (auxPacket.DataChunk32b.Count > 0)
                {
                    // WITH ADR, CMD, LEN
                    int len = Constants.COMMBITCOUNT;
                    // Minimum header size: COMMBITCOUNT plus the address and length bits for a
                    // request, or plus 4 for a response.
                    if (auxPacket.MsgType == AUXMessageType.Req)
                        len += Constants.ADDRESSBITCOUNT + Constants.LENGTHBITCOUNT;
                    else
                        len += 4; // Response carries CMD and ACK/NAK bits

                    // A short packet only gets a BitCnt_Header_Pkt error with the real count;
                    // decoding goes on with whatever bits the chunk holds.
                    if (auxPacket.TotalBitCount < len)
                    {
                        var lerr = new Models.Error(ErrorType.BitCnt_Header_Pkt);
                        lerr.UdpateErrorDesc($"Total bit count : {auxPacket.TotalBitCount}");
                        auxPacket.AddError(lerr);
                    }

                    // Must run before the branches below, because the payload choice depends on
                    // the TransactType it sets.
                    DecodeCOMMFields(auxPacket);
                    //update the address for native req case.
                    // AUX response has no address, it is taken from the current transaction instead

                    if (auxPacket.MsgType == AUXMessageType.Req)
                    {
                        int addBitPos = 8;
                        // Address is bits 8–27 of chunk 0. Example: chunk 0x90012305 shifted right
                        // by 8 is 0x900123, and masking with 0xFFFFF leaves 0x00123.
                        address = (int)((auxPacket.DataChunk32b[0] >> addBitPos) & 0Xfffff);
                        // Native AUX allows only a 20 bit address (max value is 0Xfffff)
                        auxPacket.UpdateAddress((int)address);

                        // The low byte stores length minus one, so raw 0 means 1 byte and 0xFF
                        // means 256; in the example chunk 0x90012305 the raw value 0x05 gives a
                        // data length of 6.
                        int dataLen = ((int)auxPacket.DataChunk32b[0]) & 0xFF;
                        //length of the packet will be lenraw+1
                        auxPacket.UpdateDataLength(dataLen + 1);
                    }
                    else
                    {
                        // A response refers to a request, so the address is taken from TransactRef
                        if (HelperObj.TransactRef != null)
                            auxPacket.UpdateAddress(HelperObj.TransactRef.CurrentAddress);
                    }

                    // To decode DP CD pay load
                    dynamic? pldInfo = null;

                    // Native packets get a DPCD payload tagged with the DPCD region of the
                    // address; any other transaction type is looked up as EDID. For a response,
                    // TransactType was copied from TransactRef by UpdateCommandTypeResponse.
                    if (auxPacket.TransactType == TransactionType.Nat)
                    {
                        pldInfo = new DPCDPayload();
                        DPCDAddressMapping ln = FindAddressLocationDPCD(auxPacket.Address);
                        pldInfo.UpdateFieldName(ln);
                    }
                    else //EDID Payload                    
                    {                        
                        RegisterMetaData metaData= null;
                        int startIndex, endIndex;
                        // Returns the metadata entry matching the address along with its start and
                        // end indices; when no entry matches it returns null and pldInfo stays
                        // null.
                        metaData = HelperObj.GetMatchingEDIDFromMetaData(auxPacket.Address, metaData, out startIndex, out endIndex);
                        if(metaData != null)
                        {
                            I2CFieldId subFldName = I2CFieldId.Reserved;
                            // A metadata field name that does not parse as an I2CFieldId is
                            // recorded as Reserved.
                            if (!Enum.TryParse<I2CFieldId>(metaData.MainFldNameManip, out subFldName))
                            {
                                subFldName = I2CFieldId.Reserved;
                            }

                            pldInfo = new EDIDPayload(subFldName, 0, "", auxPacket.Address, startIndex, endIndex, metaData.MainFldNameManip, "", null, -1);
                        }
                    }

                    // Called even when pldInfo is still null because no EDID metadata matched.
                    auxPacket.UpdateFieldInfo(pldInfo);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the packet keeps whatever fields were set
                // before the failure.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            finally
            {//Update transactioInfo
                // Runs after an exception or an empty chunk list too. Only requests create a new
                // TransactRef; responses leave it unchanged so that they can read the request's
                // type and address.
                if (auxPacket.MsgType == AUXMessageType.Req)
                {
                    if (HelperObj.TransactRef != null)
                    {
                        // For an I2C request whose previous reference has MOT other than 2 and the
                        // same address and transaction type, the stored address is advanced by the
                        // previous read count. Example: previous reference at 0x50 with
                        // I2CReadCount 16 gives a new reference address of 0x60.
                        if (auxPacket.TransactType == TransactionType.I2C)
                        {
                            // EDID - MOT - READ - IT IS A READ in sink device.
                            if (HelperObj.TransactRef.MOT != 2)
                            {
                                if (HelperObj.TransactRef.CurrentAddress == auxPacket.Address)
                                {
                                    if (HelperObj.TransactRef.TransactType == auxPacket.TransactType)
                                    {
                                        // If address is still null (an exception before it was
                                        // decoded), adding leaves it null and the constructor
                                        // below falls back to auxPacket.Address.
                                        address += HelperObj.TransactRef.I2CReadCount;
                                    }
                                }
                            }
                        }
                    }
                    //Update Current transaction                    
                    HelperObj.TransactRef = new TransactionReference(address ?? auxPacket.Address, auxPacket.MsgType, auxPacket.TransactType, auxPacket.CmdType, auxPacket.MOT);
                }

                //FOR TEST PURPOSE
                string csData = $"{auxPacket.MsgType},{auxPacket.TransactType},{auxPacket.CmdType}";
                // Logs message type, transaction type and command type as one comma-separated line
                // for every packet, including ones whose decode failed.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, csData);
            }
        }

        /// <summary>
        /// Common fields decode
        /// </summary>
        private void DecodeCOMMFields(DPAuxPacket auxPacket)
        {
            try
            {
                // All command bits sit in the top nibble of chunk 0.
                uint ui32 = auxPacket.DataChunk32b[0];

                if (auxPacket.MsgType == AUXMessageType.Req)
                {
                    byte bitCmdType = 0;
                    // THIS IS RELEVANT FOR I2C ONLY - NATIVE SHOULD ALWAYS BE 7 FOR COMMAND
                    byte bitCmdTypeRange = 7;
                    // For a request, bit 31 set means native and clear means I2C; bit 30 is the
                    // MOT bit, used only for I2C.
                    var bit31 = (byte)((ui32 >> 31) & 1);
                    byte motBit = (byte)((ui32 >> 30) & 1);
                    // Returns the mask applied to the command bits: 7 keeps bits 28–30 for native,
                    // 3 keeps bits 28–29 for I2C. Example: top nibble 0x9 (1001) is native with
                    // command 1, Rd; 0x5 (0101) is I2C with MOT 1 and command 1, Rd.
                    bitCmdTypeRange = UpdateTransactionType(auxPacket, bit31, bitCmdTypeRange, motBit);

                    // For Native Bits 28-30, for I2C Bits 28,29
                    bitCmdType = (byte)((ui32 >> 28) & bitCmdTypeRange);

                    UpdateCommandTypeRequest(auxPacket, bitCmdType);
                }
                else
                {
                    byte bitCmdType = 0;
                    byte bit3210 = 0;
                    
                    // A response carries no transaction-type bit, so both readings are taken: bits
                    // 30–31 as the I2C reply and bits 28–29 as the native reply. Example: top
                    // nibble 0x4 (0100) gives 1 for I2C (NAK_I) and 0 for native (ACK_A).
                    bit3210 = (byte)((ui32 >> 30) & 3);
                    // FOR TEST PURPOSE, HELPS IN FINDING WHICH RESPONSE SHOULD BE CHECKED IN ANALYSIS.
                    bitCmdType = (byte)((ui32 >> 28) & 3);

                    // Both raw values are stored because which one applies is decided only from
                    // TransactRef.
                    auxPacket.NatCmdByte = bitCmdType;
                    auxPacket.I2CCmdByte = bit3210;
                    
                    // bitCmdType is passed as Bit10 (native reply) and bit3210 as Bit32 (I2C
                    // reply).
                    UpdateCommandTypeResponse(auxPacket, bitCmdType, bit3210);
                }

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
        }

        /// <summary>
        /// Picks the reply field that matches TransactRef's transaction type and copies that type
        /// onto the packet. Value 3, no TransactRef, or any other transaction type leaves the
        /// command Reserved and the packet's transaction type unchanged.
        /// </summary>
        private void UpdateCommandTypeResponse(DPAuxPacket auxPacket, byte Bit10, byte Bit32)
        {
            // The transaction type of a response is taken from the current transaction
            AuxCommandType auxCmd = AuxCommandType.Reserved;
            if (HelperObj.TransactRef != null)
            {
                // I2C Response with ACK_I comes for Write Content, even before starting the read, it will come again for READ request Content.
                if (HelperObj.TransactRef.TransactType == TransactionType.I2C)
                {
                    switch (Bit32)
                    {
                        case 0:
                            auxCmd = AuxCommandType.ACK_I;                            
                            break;
                        case 1:
                            auxCmd = AuxCommandType.NAK_I;
                            break;
                        case 2:
                            auxCmd = AuxCommandType.DEF_I;
                            break;
                    }
                    auxPacket.UpdateTransactionType(TransactionType.I2C);
                }
                else if (HelperObj.TransactRef.TransactType == TransactionType.Nat)
                {
                    switch (Bit10)
                    {
                        case 0:
                            auxCmd = AuxCommandType.ACK_A;                            
                            break;
                        case 1:
                            auxCmd = AuxCommandType.NAK_A;
                            break;
                        case 2:
                            auxCmd = AuxCommandType.DEF_A;
                            break;
                    }
                    
                    auxPacket.UpdateTransactionType(TransactionType.Nat);
                }
            }
            
            auxPacket.UpdateCommandType(auxCmd);
        }

        /// <summary>
        /// Sets Nat first and then overrides it with I2C when Bit3 (bit 31) is 0. The MOT bit is
        /// recorded only in the I2C case, where the returned mask narrows from 7 to 3.
        /// </summary>
        private byte UpdateTransactionType(DPAuxPacket auxPacket, byte Bit3,
                                                    byte CmdTypeBitRange, byte motBit)
        {
            // Native ops are always command identifier bit is set
            auxPacket.UpdateTransactionType(TransactionType.Nat);

            if (Bit3 == 0)         // I2CTransaction
            {
                // I2C Transactions, It means the packet is I2C over AUX Type
                auxPacket.UpdateTransactionType(TransactionType.I2C);

                // Is MOT bit, BIT30
                auxPacket.UpdateMOTBit(motBit);
                CmdTypeBitRange = 3;
            }

            return CmdTypeBitRange;
        }
        /// <summary>
        /// Codes 0, 1 and 2 map to Wr, Rd and WriteStatusUpdateRequest; 3 for I2C, or 3–7 for
        /// native, leaves the command as None.
        /// </summary>
        private void UpdateCommandTypeRequest(DPAuxPacket auxPacket, byte BitCmdType)
        {//        COMMAND Identifier Field 
            AuxCommandType auxCmd = AuxCommandType.None;
            switch (BitCmdType)
            {
                case 0:
                    //Command type
                    auxCmd = AuxCommandType.Wr;
                    break;
                case 1:
                    //Command type
                    auxCmd = AuxCommandType.Rd;
                    break;
                case 2:
                    //Command type
                    auxCmd = AuxCommandType.WriteStatusUpdateRequest;
                    break;
            }
            auxPacket.UpdateCommandType(auxCmd);
        }

        /// <summary>
        /// To get the DPCD address location.
        /// </summary>
        /// <returns></returns>
        private DPCDAddressMapping FindAddressLocationDPCD(int address)
        {
            // Ranges are inclusive and tested in order. Addresses in the gaps, such as
            // 0x00800–0x00FFF or 0x01800–0x01FFF, stay Reserved. Example: 0x00202 falls in
            // 0x00200–0x002FF and gives Link_Sink_Device_Status.
            DPCDAddressMapping location = DPCDAddressMapping.Reserved;
            try
            {
                if ((address >= 0x00000) && (address <= 0x000FF))
                {
                    location = DPCDAddressMapping.Receiver_Capability;
                }
                else if ((address >= 0x00100) && (address <= 0x001FF))
                {
                    location = DPCDAddressMapping.Link_Configuration;
                }
                else if ((address >= 0x00200) && (address <= 0x002FF))
                {
                    location = DPCDAddressMapping.Link_Sink_Device_Status;
                }
                else if ((address >= 0x00300) && (address <= 0x003FF))
                {
                    location = DPCDAddressMapping.Source_Device_specific;
                }
                else if ((address >= 0x00400) && (address <= 0x004FF))
                {
                    location = DPCDAddressMapping.Sink_Device_specific;
                }
                else if ((address >= 0x00500) && (address <= 0x005FF))
                {
                    location = DPCDAddressMapping.Branch_Device_specific;
                }
                else if ((address >= 0x00600) && (address <= 0x006FF))
                {
                    location = DPCDAddressMapping.Link_Sink_Device_Power_Control;
                }
                else if ((address >= 0x00700) && (address <= 0x007FF))
                {
                    location = DPCDAddressMapping.eDP_specific;
                }
                else if ((address >= 0x01000) && (address <= 0x017FF))
                {
                    location = DPCDAddressMapping.Sideband_MSG_Buffers;
                }
                else if ((address >= 0x02000) && (address <= 0x021FF))
                {
                    location = DPCDAddressMapping.DPRX_Event_Status_Indicator;
                }
                else if ((address >= 0x02200) && (address <= 0x022FF))
                {
                    location = DPCDAddressMapping.Extended_Receiver_Capability;
                }
                else if ((address >= 0x03000) && (address <= 0x030FF))
                {
                    location = DPCDAddressMapping.Protocol_Converter_Extension;
                }
                else if ((address >= 0x60000) && (address <= 0x61CFF))
                {
                    location = DPCDAddressMapping.Multi_touch_for_eDP;
                }
                else if ((address >= 0x68000) && (address <= 0x69FFF))
                {
                    location = DPCDAddressMapping.HDCP_1_3_and_HDCP2_2;
                }//Repeater
                else if ((address >= 0xF0000) && (address <= 0xF02FF))
                {
                    location = DPCDAddressMapping.LT_tunable_PHY_Repeater;
                }
                else if ((address >= 0xFFF00) && (address <= 0xFFFFF))
                {
                    location = DPCDAddressMapping.MyDP_specific;
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged; Reserved or the region found so far is returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return location;
        }
    }
}
