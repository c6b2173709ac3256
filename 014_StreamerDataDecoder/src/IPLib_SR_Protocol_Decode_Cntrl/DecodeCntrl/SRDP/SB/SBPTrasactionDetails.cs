/*
 * Classifies a raw SB transaction from its second byte, and for the fourth byte also into read or
 * write command or response. It also picks the metadata node that describes a given transaction
 * type. DetectTransType reads the top two bits of byte 1, and for RT transactions calls
 * DetectRTTransactionType to choose addressed or broadcast. DetectTransSubType reads bit 0 of byte
 * 1 and bit 7 of byte 3. It keeps its result in an instance field, so a later call on too-short
 * data returns the sub type found by the earlier call. GetTransTypeSpecificJsonNode is independent
 * of the other methods and works only on the metadata list passed in.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace HDMIProtocolDecode
{
    using System.Linq;

    using Brivatra.Helper;

    /// <summary>
    /// The SB PTrasaction details.
    /// </summary>
    internal class SBPTrasactionDetails
    {
        /// <summary>
        /// Starts as Null and keeps the last sub type detected, because DetectTransSubType returns
        /// this field rather than a local.
        /// </summary>
        private SBTransSubType TransSubType;

        public SBPTrasactionDetails()
        {
            this.TransSubType = SBTransSubType.Null;
        }

        public SBTransType DetectTransType(List<byte> RawData)
        {
            // Default result; it is returned unchanged when RawData is null, has fewer than two
            // bytes, or an exception is logged.
            SBTransType transType = SBTransType.ATTransaction;
            try
            {
                if (RawData != null && RawData.Count >= 2)
                {
                    byte symbol = RawData[1];
                    // Takes bits 7 and 6 of byte 1 and casts them to SBTransType by numeric value.
                    // For example, 0xC5 gives (0xC5 >> 6) & 3 = 3.
                    SBTransType retTransType = (SBTransType)((symbol >> 6) & 0b11);

                    switch (retTransType)
                    {
                        case SBTransType.ATTransaction:
                            {
                                transType = SBTransType.ATTransaction;
                                break;
                            }
                        case SBTransType.RTTransaction:
                            {
                                // Bit 5 of the same byte tells the two RT forms apart. A 0 gives
                                // addressed and a 1 gives broadcast.
                                int Type = this.DetectRTTransactionType(symbol);
                                if (Type == 0)
                                    transType = SBTransType.AddressedRTTransaction;
                                else
                                {
                                    if (Type == 1) transType = SBTransType.BroadcastRTTransaction;
                                }

                                break;
                            }
                        case SBTransType.LTTransaction:
                            {
                                transType = SBTransType.LTTransaction;
                                break;
                            }
                        default:
                            {
                                transType = SBTransType.Unknown;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DetectTransType()--", ex);
            }

            return transType;
        }

        public SBTransSubType DetectTransSubType(List<byte> RawData, SBTransType TransType)
        {
            try
            {
                // LT transactions have no read or write sub type, so Null is returned at once
                // without touching the stored field.
                if (TransType == SBTransType.LTTransaction & TransType != SBTransType.Unknown)
                {
                    return SBTransSubType.Null;
                }

                
                // Needs at least four bytes, because byte 3 holds the read/write bit. With fewer
                // bytes the stored field is returned as it was.
                if (RawData != null && RawData.Count >= 4)
                {
                    byte symbol = RawData[1]; 
                    byte data = RawData[3];

                    int ReadWriteType = (data >> 7) & 0b1;

                    // Bit 0 of byte 1 chooses response (0) or command (1), and bit 7 of byte 3
                    // chooses read (0) or write (1). For example, byte 1 = 0x01 with byte 3 = 0x80
                    // gives Write_Command.
                    if (((int)symbol & 0b1) == 0)
                    {
                        if (ReadWriteType == 0)
                            TransSubType = SBTransSubType.Read_Response;
                        else
                            TransSubType = SBTransSubType.Write_Response;
                    }
                    else
                    {
                        if (ReadWriteType == 0)
                            TransSubType = SBTransSubType.Read_Command;
                        else
                            TransSubType = SBTransSubType.Write_Command;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "DetectTransSubType()--", ex);
            }

            return TransSubType;
        }


        public int DetectRTTransactionType(byte StxSymbol)
        {
            // For example, symbol 0xA0 gives (0xA0 >> 5) & 1 = 1, which is broadcast in
            // DetectTransType.
            int CurTranType = ((int)StxSymbol >> 5) & 0b1;

            return CurTranType;
        }

        public RegisterMetadata GetTransTypeSpecificJsonNode(List<RegisterMetadata> MetaData, object TransType)
        {
            // Returned as an empty node when no entry's MainFieldManip matches the type name.
            RegisterMetadata retData = new RegisterMetadata();
            try
            {
                if (MetaData != null)
                {
                    foreach (var data in MetaData)
                    {
                        // The match ignores case and compares against the type's ToString(), so it
                        // uses the enum member name.
                        if (data.MainFieldManip.ToLower().Equals(TransType.ToString().ToLower()))
                        {
                            retData = data;
                            break;
                        }
                    }
                }

                // Subfields whose FieldLink contains "$" take their DataIndex, Description and
                // SubFields from the first metadata entry with the same FieldLink. These writes
                // change the subfield objects held in the caller's metadata, so later calls see
                // the resolved values.
                foreach (var subfield in retData.SubFields)
                {
                    foreach (var Field in MetaData)
                    {
                        if (subfield.FieldLink.Contains("$") && subfield.FieldLink == Field.FieldLink)
                        {
                            subfield.DataIndex = Field.DataIndex;
                            subfield.Description = Field.Description;
                            subfield.SubFields = Field.SubFields;

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetTransTypeSpecificJsonNode()--", ex);
            }

            return retData;
        }
    }
}
