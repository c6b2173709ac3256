/*
 * Decodes header words of transport-layer packets. GetPacketType reads bits 16 to 26 and bit 27 of
 * a header to choose control, link management or time sync. DetectTransactionType then takes that
 * packet type and reads bits 28 to 31 and 8 to 15 of the first data word to name the specific
 * transaction. Any combination not listed yields Unknown. UpdateIndexWithDataSize turns a metadata
 * index written as a digit plus "Read Size" or "Write Size" into a plain number.
 * GetNumberofRecords counts the list entries after the first one. The class holds no state, so its
 * methods can be called in any order.
 */
using AppFrameWork;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace HDMIProtocolDecode
{
    class TL_Details
    {
        public TL_Details()
        {
        }

        public TLTransType DetectTransactionType(PacketType PktType, List<uint> RawByteData)
        {
            TLTransType TransType = TLTransType.Unknown;
            // At least two words are required, though only the first is read. A null list or a
            // shorter one gives Unknown.
            if (RawByteData != null && RawByteData.Count > 1)
            {
                uint data = RawByteData[0];
                // Type comes from bits 28 to 31 and Id from bits 8 to 15. For example, 0x10001000
                // gives Type 1 and Id 0x10 = 16, which a control packet reads as
                // ContentofaReadRequest.
                uint Type = (data >> 28) & 0xF;
                uint Id = (data >> 8) & 0xFF;
                if (PktType == PacketType.ContrlPacket)
                {
                    switch (Type)
                    {
                        case 1:
                            {
                                // For types 1 and 2, an Id of 16 and an Id above 16 pick the two
                                // directions, and an Id below 16 stays Unknown.
                                if (Id == 16)
                                    TransType = TLTransType.ContentofaReadRequest;
                                else if (Id > 16)
                                    TransType = TLTransType.ContentofaReadResponse;
                                break;
                            }
                        case 2:
                            {
                                if (Id == 16)
                                    TransType = TLTransType.ContentofaWriteResponse;
                                else if (Id > 16)
                                    TransType = TLTransType.ContentofaWriteRequest;
                                break;
                            }
                        case 3:
                            {
                                TransType = TLTransType.ContentofaNotificationPacket;
                                break;
                            }
                        case 4:
                            {
                                TransType = TLTransType.ContentofaNotificationAcknowledgementPacket;
                                break;
                            }
                        case 5:
                            {
                                TransType = TLTransType.ContentofaHotPlugEventPacket;
                                break;
                            }
                        case 6:
                            {
                                TransType = TLTransType.ContentofanInterDomainRequest;
                                break;
                            }
                        case 7:
                            {
                                TransType = TLTransType.ContentofanInterDomainResponse;
                                break;
                            }
                        default:
                            {
                                TransType = TLTransType.Unknown;
                                break;
                            }

                    }
                }
                else if (PktType == PacketType.TimeSync)
                {
                    switch (Type)
                    {
                        // Time sync needs an exact pair: Type 1 with Id 60, or Type 2 with Id 28.
                        // Any other pair stays Unknown.
                        case 1:
                            {
                                if (Id == 60)
                                    TransType = TLTransType.FollowUpPacket;
                                break;
                            }
                        case 2:
                            {
                                if (Id == 28)
                                    TransType = TLTransType.InterDomainTimeStampPacket;
                                break;
                            }
                        default:
                            {
                                TransType = TLTransType.Unknown;
                                break;
                            }
                    }

                }
                else if (PktType == PacketType.LinkManageMent)
                {
                    switch (Type)
                    {
                        // For link management, only Type 0 depends on the Id: 0 means idle and 4
                        // means path credit sync. Types 1 and 2 ignore the Id.
                        case 0:
                            {
                                if (Id == 0)
                                    TransType = TLTransType.IdlePacket;
                                else if (Id == 4)
                                    TransType = TLTransType.PathCreditsyncPacket;
                                break;
                            }
                        case 1:
                            {
                                TransType = TLTransType.CreditGrantPacket;
                                break;
                            }
                        case 2:
                            {
                                TransType = TLTransType.SharedBuffersCreditSyncPacket;
                                break;
                            }
                        default:
                            {
                                TransType = TLTransType.Unknown;
                                break;
                            }
                    }
                }
            }
            return TransType;
        }

        public string UpdateIndexWithDataSize(SubField sField, double DataSize)
        {
            string retData = "";
            try
            {
                // The index must contain a '+'. Otherwise an error is logged and an empty string
                // is returned.
                if (sField.DataIndex != null && sField.DataIndex.Contains("+"))
                {
                    // Only the one character just before the first '+' is read as the offset. If
                    // '+' is the first character, the index is -1 and the exception is caught,
                    // giving an empty string.
                    int indexP = sField.DataIndex.IndexOf("+") - 1;
                    int indexVal = Brivatra.Helper.CommonHelper.GetIntValue(sField.DataIndex[indexP].ToString());

                    DataSize += indexVal;
                    // The matched "digit+Read Size" or "digit+Write Size" text is replaced by the
                    // sum. For example, "3+Read Size" with a DataSize of 8 becomes "11".
                    retData = System.Text.RegularExpressions.Regex.Replace(sField.DataIndex, @"\d\+Read Size|\d\+Write Size", DataSize.ToString());
                }
                else
                    FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "Index value can not be Null");
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "ReplaceNandPerformAddOp()-->", ex);
            }
            return retData;
        }

        public int GetNumberofRecords(List<uint> Records)
        {
            // The first entry is not counted. An empty list gives -1, and a null list throws
            // NullReferenceException.
            return (Records.Count - 1);
        }

        public PacketType GetPacketType(uint Header)
        {
            PacketType retVal;
            // Type is the 11 bits from 16 to 26 and LTRId is bit 27. For example, 0x08000000 gives
            // Type 0 and LTRId 1, which is LinkManageMent, and 0x00030000 gives Type 3 and LTRId
            // 0, which is TimeSync.
            uint Type = (Header >> 16) & 0b11111111111;
            uint LTRId = (Header >> 27) & 0x1;
            switch (Type)
            {
                case 0:
                    {
                        if (LTRId == 0)
                        {
                            retVal = PacketType.ContrlPacket;
                        }
                        else if (LTRId == 1)
                        {
                            retVal = PacketType.LinkManageMent;
                        }
                        else
                        {
                            retVal = PacketType.Unknown;
                        }
                        break;
                    }
                case 1:
                    {
                        // Type 1 is link management whatever bit 27 holds.
                        if (LTRId == 1 || LTRId == 0)
                        {
                            retVal = PacketType.LinkManageMent;
                        }
                        else
                        {
                            retVal = PacketType.Unknown;
                        }
                        break;
                    }
                case 3:
                    {
                        // Type 3 is time sync only when bit 27 is clear.
                        if (LTRId == 0)
                        {
                            retVal = PacketType.TimeSync;
                        }
                        else
                        {
                            retVal = PacketType.Unknown;
                        }
                        break;
                    }
                default:
                    {
                        retVal = PacketType.Unknown;
                        break;
                    }
            }
            return retVal;
        }
    }
}
