/*
 * Decodes USB Power Delivery message headers into labelled PDOData element lists and description
 * strings, and turns small numeric fields from decoded payloads into display text.
 * GetHeaderDetails splits a header word into bit fields and stores each one as a PDOElement with
 * its bit-range label. The message type name it stores must already be known, and GetPD_MsgType
 * derives it from the type, data-object count, revision and extended fields. GetPdoDataListRev3
 * then reads the Extended, Spec_Rev and Port_Power_Role elements back from that header to choose
 * between DecodePayload's extended and standard decoders. The remaining helpers search element
 * lists, map vendor IDs to names through the shared VIDlist and a built-in table, and render cable
 * and mode fields as text. Most methods catch exceptions, log them through the framework host and
 * return their starting default instead of throwing.
 */
#nullable disable warnings
using System.Collections.Generic;
using System;

namespace Brivatra.Core.CC.Decode
{
    /// <summary>
    /// Static holder for decode helpers and shared lookup state. It has no instance state, so every
    /// caller in the process sees the same three static lists. Most methods initialise their result
    /// to a fallback value ("", "Reserved", "Unknown", NONE, Unknown or an empty list) before any
    /// work, so a caught exception still returns something the display can show.
    /// </summary>
    public static class CCDecodeHelper
    {       
        /// <summary>
        /// Shared list of PDOData entries. Being static and initialised once, it lives for the
        /// whole process and is shared by every caller. Anything added here stays until some caller
        /// clears or replaces it.
        /// </summary>
        public static List<PDOData> m_DUT_src_capList = new List<PDOData>();
        /// <summary>
        /// Second shared list of PDOData entries, kept apart from m_DUT_src_capList so the two sets
        /// do not mix. It is static like its sibling, so its contents outlive any single decode
        /// call.
        /// </summary>
        public static List<PDOData> m_Tester_src_capList = new List<PDOData>();

        /// <summary>
        /// Vendor lookup table that GetVendorInfo searches before its built-in switch. Each
        /// dictionary is one vendor record. A record matches when any of its values equals the
        /// decimal text of the requested ID, and its "name" entry is what gets returned. When the
        /// list is empty, every lookup goes straight to the built-in table.
        /// </summary>
        public static List<Dictionary<string, string>> VIDlist = new List<Dictionary<string, string>>();

        /// <summary>
        /// Formats a number as "0x" followed by uppercase hex digits. A non-negative iBitCnt sets
        /// the minimum digit count from a field width in bits, so fields of the same width line up.
        /// A negative iBitCnt sizes the padding from the value itself, to a whole number of bytes.
        /// Padding never truncates: a value wider than the requested width keeps all of its digits.
        /// </summary>
        public static string GetHexString(uint uiNum, int iBitCnt)
        {
            // Starts empty, so an exception inside the try returns "" rather than a partial
            // string.
            string retHex = "";
            try
            {
                // Zero counts as a width here. With iBitCnt 0 the minimum length is 0, so no
                // padding happens: 0 gives "0x0" and 0xAB gives "0xAB".
                if(iBitCnt >= 0)
                {
                    // Digits needed is the bit count divided by 4, rounded up, because each hex
                    // digit holds four bits. For 32 bits, 32/4 = 8 with remainder 0, so 8 digits.
                    // For 10 bits, 10/4 = 2 with remainder 2, so the remainder step below raises
                    // it to 3.
                    int iLen = iBitCnt / 4;
                    int iRemaind = iBitCnt % 4;

                    // A partial nibble still needs a whole digit. For example, a 10-bit field with
                    // value 5 becomes "0x005", and 0x3FF becomes "0x3FF".
                    if(iRemaind > 0)
                    {
                        iLen = iLen + 1;
                    }

                    // The "X" format gives uppercase hex with no prefix. PadLeft adds leading
                    // zeros only up to iLen and leaves longer strings unchanged, so 0x12345 with
                    // an 8-bit width still prints all five digits.
                    retHex = uiNum.ToString("X").PadLeft(iLen, '0');
                    // The prefix is added after padding, so the zeros sit between "0x" and the
                    // digits, as in "0x00001161".
                    retHex = "0x" + retHex;
                }
                else
                {
                    // Negative widths select padding by magnitude: 2 digits up to 255, 4 up to
                    // 65535, 6 up to 16777215, and 8 above. For example, 42 gives "0x2A", 300
                    // gives "0x012C" and 0x12345 gives "0x012345".
                    int iLen = 2;

                    if(uiNum <= 255)
                    {
                        iLen = 2;
                    }
                    else if(uiNum <= (UInt32)65535)
                    {
                        iLen = 4;
                    }
                    else if(uiNum <= (UInt32)16777215)
                    {
                        iLen = 6;
                    }
                    else if(uiNum <= (UInt32)4294967295)
                    {
                        iLen = 8;
                    }
                    else
                    {
                        iLen = 10;
                    }

                    // Same formatting as the width-driven branch, but the padding length comes
                    // from the magnitude checks above instead of from a bit count.
                    retHex = uiNum.ToString("X").PadLeft(iLen, '0');
                    retHex = "0x" + retHex;
                }             
            }
            catch(Exception ex)
            {
                // Logs at Error level with the method name in front of the exception text. The
                // caller still receives retHex, which is "" if the failure happened before the
                // assignment.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetHexString()" + ex.ToString());
            }

            // Callers always get a string back, never an exception from this method.
            return retHex;
        }

        /// <summary>
        /// Turns a raw header word into a PDOData whose ElementList holds one PDOElement per header
        /// field, in a fixed order: message type, then bit 4 if the revision is below 2, data role,
        /// revision, power role, message ID, data-object count, then bit 15. msgType is stored as
        /// given, not decoded from the bits, so callers should compute it first, for example with
        /// GetPD_MsgType using the same type, count, revision and extended values. sopType changes
        /// how the role bits are named and tagged.
        /// </summary>
        public static PDOData GetHeaderDetails(uint uiHeader, SOP_TYPE sopType, MsgType msgType)
        {
            // The result starts with an empty description and no elements. If the header is zero
            // or an exception hits early, that object is returned with whatever was added so far.
            PDOData gnrlData = new PDOData("");

            try
            {
                // A header of zero is treated as "nothing to decode". The method returns before
                // PdoRawData, any element or the description is set, so callers can recognise an
                // empty header by its empty ElementList.
                if(uiHeader == 0)
                {
                    return gnrlData;
                }

                // The raw header is kept so later code can re-read bits that are not broken out as
                // elements.
                gnrlData.PdoRawData = uiHeader;

                // The low four bits give the message type for revision fields below 2. The value
                // is widened to five bits below once the revision is known.
                UInt32 iMsgType = uiHeader & 0xF;
                // Bit 4 is reported on its own only for revision fields 0 and 1. From revision
                // field 2 up it becomes the top bit of the 5-bit message type.
                UInt32 iReserved = (uiHeader >> 4) & 0x01;
                // Bit 5 is the port data role for SOP traffic. For other SOP types it is still
                // extracted but tagged as Reserved below.
                UInt32 iPort_DataRole = (uiHeader >> 5) & 0x01;
                // Bits 7:6 give the revision field, 0 to 3. Its value drives the message-type
                // width, whether bit 4 is listed, and whether bit 15 is reported as Extended.
                UInt32 iSpec_Rev = (uiHeader >> 6) & 0x03;
                // Bit 8 is the power role for SOP traffic and distinguishes the two cable-side
                // roles for other SOP types, as mapped below.
                UInt32 iPort_PowerRole = (uiHeader >> 8) & 0x01;
                // Bits 11:9 form a 3-bit message ID, 0 to 7, reported without any description
                // text.
                UInt32 iMessageID = (uiHeader >> 9) & 0x07;
                // Bits 14:12 give the number of data objects, 0 to 7. Zero is what makes the
                // message a control message below, matching the split GetPD_MsgType uses.
                UInt32 iNumDataObj = (uiHeader >> 12) & 0x07;
                // Bit 15 is the extended flag. It is reported as Extended only when the revision
                // field equals 2. GetPdoDataListRev3 later reads it back through the Extended
                // element.
                UInt32 isExtended = (uiHeader >> 15) & 0x01;

                // Bit-range labels shown beside each element's value. The message-type label
                // widens to "[4:0]" for revision fields of 2 and above.
                string mstStr = "[3:0]";
                string rsvStr = "[4]";
                string pdrStr = "[5]";
                string revStr = "[7:6]";
                string prStr = "[8]";
                string mdidStr = "[11:9]";
                string nroStr = "[14:12]";
                string extStr = "[]";



                string dt_nroStr = "";
                // A zero data-object count labels the message as a control message and any other
                // count as a data message. The text is attached to the No_of_Data_objects element.
                if(iNumDataObj == 0)
                {
                    dt_nroStr = "Control Message";
                }
                else
                {
                    dt_nroStr = "Data Message";
                }

                string revStatus;
                // The revision field is shown one higher than its raw value: 0 gives "Revision 1",
                // 1 gives "Revision 2", 2 gives "Revision 3", and 3 gives "Reserved".
                if(iSpec_Rev == 0x03)
                {
                    revStatus = "Reserved";
                }
                else
                {
                    // Adds 1 in UInt32 arithmetic before formatting. The field is at most 2 on
                    // this path, so the text is "Revision 1" to "Revision 3".
                    revStatus = "Revision " + (iSpec_Rev + 1).ToString();
                }

                // From revision field 2 up the message type takes five bits. For example, header
                // 0x11B2 has revision field 2, so the type is 0x11B2 & 0x1F = 0x12 and bit 4 is
                // not listed on its own. The bit-15 label only matters on this path.
                if(iSpec_Rev >= 2)
                {
                    mstStr = "[4:0]";
                    extStr = "[15]";
                    // Re-masks the raw header instead of the earlier 4-bit value so bit 4 is
                    // included. Anything that reads the Message_Type element later sees the 5-bit
                    // number.
                    iMsgType = uiHeader & 0x1F;
                }


                string prDt = "";
                string prDtStr = "";

                // For SOP, bit 8 value 0 is named Sink and 1 Source, and bit 5 value 0 is named
                // UFP and 1 DFP. These names match what GetPD_Port_PowerRole returns for the same
                // inputs.
                if(sopType == SOP_TYPE.SOP)
                {
                    if(iPort_PowerRole == 0)
                    {
                        prDt = Port_Power_Role.Sink.ToString();
                    }
                    else
                    {
                        prDt = Port_Power_Role.Source.ToString();
                    }

                    if(iPort_DataRole == 0)
                    {
                        prDtStr = PD_PORT_Type.UFP.ToString();
                    }
                    else
                    {
                        prDtStr = PD_PORT_Type.DFP.ToString();
                    }
                }
                else
                {
                    // For SOP types other than SOP, bit 8 value 0 is named DFP_UFP and 1
                    // CablePlug. The data-role text becomes NONE because bit 5 has no role meaning
                    // there.
                    if(iPort_PowerRole == 0)
                    {
                        prDt = Port_Power_Role.DFP_UFP.ToString();
                    }
                    else
                    {
                        prDt = Port_Power_Role.CablePlug.ToString();
                    }

                    prDtStr = PD_PORT_Type.NONE.ToString();
                }


                // The first element always carries the caller's msgType name as its text, paired
                // with the masked type number, which is 4 or 5 bits depending on the revision
                // field.
                gnrlData.ElementList.Add(new PDOElement(PDOEnum.Message_Type, iMsgType, iMsgType, msgType.ToString(), mstStr));

                // Bit 4 is listed separately only while the type field is 4 bits wide. Otherwise
                // it would be reported twice, once inside the 5-bit type and once as a reserved
                // bit.
                if(iSpec_Rev < 2)
                {
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Reserved, iReserved, iReserved, "", rsvStr));
                }

                // Only SOP headers get a Port_Data_Role element, so a lookup for that tag on any
                // other SOP type finds nothing.
                if(sopType == SOP_TYPE.SOP)
                {
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Port_Data_Role, iPort_DataRole, iPort_DataRole, prDtStr, pdrStr));
                }
                else
                {
                    // On non-SOP headers bit 5 is tagged Reserved with the text NONE. A header
                    // with revision field below 2 then holds two or three Reserved elements, and
                    // TryGetHeaderMsgElement returns the first of them, which is bit 4.
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Reserved, iPort_DataRole, iPort_DataRole, prDtStr, pdrStr));
                }

                // Spec_Rev keeps the raw 0 to 3 value, not the displayed revision number.
                // GetPdoDataListRev3 passes this raw value on to the standard payload decoder.
                gnrlData.ElementList.Add(new PDOElement(PDOEnum.Spec_Rev, iSpec_Rev, iSpec_Rev, revStatus, revStr));

                // Both SOP branches add a Port_Power_Role element, so every non-zero header has
                // one, and GetPdoDataListRev3 can convert its value back with
                // GetPD_Port_PowerRole. The text differs only through prDt, chosen above.
                if(sopType == SOP_TYPE.SOP)
                {
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Port_Power_Role, iPort_PowerRole, iPort_PowerRole, prDt, prStr));
                }
                else
                {
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Port_Power_Role, iPort_PowerRole, iPort_PowerRole, prDt, prStr));
                }

                // The message ID is added as a bare number with its bit range and no text.
                gnrlData.ElementList.Add(new PDOElement(PDOEnum.Message_ID, iMessageID, iMessageID, "", mdidStr));
                // The count element carries the control or data label from above, so a display can
                // show both the number and the message class.
                gnrlData.ElementList.Add(new PDOElement(PDOEnum.No_of_Data_objects, iNumDataObj, iNumDataObj, dt_nroStr, nroStr));

                // An Extended element exists only when the revision field is exactly 2. For fields
                // 0, 1 and 3, bit 15 is recorded as a Reserved element with the fixed "[15]"
                // label. Code that reads the Extended element relies on headers coming down this
                // branch.
                if(iSpec_Rev == 2)
                {
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Extended, isExtended, isExtended, "", extStr));
                }
                else
                {
                    // The label is written as "[15]" here directly rather than through extStr.
                    gnrlData.ElementList.Add(new PDOElement(PDOEnum.Reserved, isExtended, isExtended, "", "[15]"));
                }

                // Builds a summary such as "SourceCap; Header = 0x00001161". A 32-bit width is
                // always used, so the header appears as eight hex digits whatever its size.
                string hdrDesc = msgType.ToString() + "; Header = " + GetHexString(uiHeader, 32);

                gnrlData.PdoDesc = hdrDesc;
            }
            catch(Exception ex)
            {
                // A failure is logged at Error level, and the partly built PDOData is still
                // returned with the elements added before the exception.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetHeaderDetails()" + ex.ToString());
            }

            // Traced example: header 0x1161 with SOP gives type 1, bit 4 = 0, data role 1 (DFP),
            // revision field 1 ("Revision 2"), power role 1 (Source), message ID 0, one data
            // object (Data Message), and bit 15 = 0 listed as Reserved.
            return gnrlData;

        }

        /// <summary>
        /// Decodes a message payload into a list of PDOData, using fields from an already built
        /// header. pdoHdr must contain Extended, Spec_Rev and Port_Power_Role elements as produced
        /// by GetHeaderDetails. The raw payload bytes, message type, tester flag and message object
        /// are forwarded unchanged to DecodePayload. The method returns an empty list when the
        /// payload cannot be decoded.
        /// </summary>
        public static List<PDOData> GetPdoDataListRev3(PDOData pdoHdr, SOP_TYPE sopType, List<byte> pdoList, MsgType pdMsgType, bool IsTestermsg,PDMessage msg)
        {
            List<PDOData> pdoDataList = new List<PDOData>();

            try
            {
                // A new decoder is created for each call, so no decoder state carries over between
                // messages.
                DecodePayload decPayload = new DecodePayload();

                // GetHeaderDetails creates an element tagged Extended only for revision field 2.
                // Headers with other revisions hold bit 15 under the Reserved tag instead.
                PDOElement exdElemt = pdoHdr.GetPDOElement(PDOEnum.Extended);
                bool isExtended = false;

                // Only a value of exactly 1 selects the extended path. Any other value leads to
                // the standard data-object decoder.
                if(exdElemt.ParamValue == 1)
                {
                    isExtended = true;
                }

                // The raw 0 to 3 revision value is taken from the header so the standard decoder
                // can interpret data objects for that revision.
                PDOElement srrElemt = pdoHdr.GetPDOElement(PDOEnum.Spec_Rev);
                PDOElement pprElemt = pdoHdr.GetPDOElement(PDOEnum.Port_Power_Role);
                // The header's bit-8 value is turned back into a Port_Power_Role with the same
                // sopType. The standard decoder then receives Sink or Source for SOP, and DFP_UFP
                // or CablePlug otherwise.
                Port_Power_Role ppr = GetPD_Port_PowerRole(pprElemt.ParamValue, sopType);

                if(isExtended)
                {
                    string log = "";

                    // The extended decoder needs at least one payload byte. With an empty payload
                    // the returned list stays empty and nothing is decoded.
                    if(pdoList.Count >= 1)
                    {
                        // The whole header PDOData is passed to the extended path, along with the
                        // bytes and the message object, so it can read further header fields
                        // itself.
                        pdoDataList = decPayload.GetExtendedPdoDataList(pdMsgType, pdoHdr, pdoList, sopType, msg);
                    }
                    else
                    {
                        log += "Insufficient data to decode extended header";
                    }
                }
                else
                {
                    // The standard path receives the derived revision value and power role instead
                    // of the header object, plus IsTestermsg so the decoder can tell which side
                    // sent the message.
                    pdoDataList = decPayload.GetPdoDataList(pdMsgType, pdoList, srrElemt.ParamValue, ppr, IsTestermsg, msg);
                }
            }
            catch(Exception ex)
            {
                // Errors are logged at Error level. The list returned is whatever was assigned
                // before the exception, which is the empty starting list if a decoder call threw.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetPdoDataListRev3()" + ex.ToString());
            }

            // Callers get a list even on failure, so they can check Count instead of catching.
            return pdoDataList;
        }

        /// <summary>
        /// Maps a power-role bit to a role name that depends on the SOP type: for SOP, 0 gives Sink
        /// and 1 Source; otherwise 0 gives DFP_UFP and 1 CablePlug. Any other value, such as 2,
        /// returns NONE, because only 0 and 1 are matched.
        /// </summary>
        public static Port_Power_Role GetPD_Port_PowerRole(UInt32 uprtrl, SOP_TYPE soptyp)
        {
            Port_Power_Role retPpr = Port_Power_Role.NONE;

            try
            {

                // The SOP check comes first because the same bit value means a different role on
                // non-SOP traffic. This keeps the result consistent with the names
                // GetHeaderDetails writes into the header element.
                if(soptyp == SOP_TYPE.SOP)
                {
                    if(uprtrl == 0)
                    {
                        retPpr = Port_Power_Role.Sink;
                    }
                    else if(uprtrl == 1)
                    {
                        retPpr = Port_Power_Role.Source;
                    }
                }
                else
                {
                    // Cable-side mapping used for every SOP type that is not SOP.
                    if(uprtrl == 0)
                    {
                        retPpr = Port_Power_Role.DFP_UFP;
                    }
                    else if(uprtrl == 1)
                    {
                        retPpr = Port_Power_Role.CablePlug;
                    }
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetPD_Port_PowerRole()" + ex.ToString());
            }

            // NONE is returned for unmatched values and after any logged exception.
            return retPpr;
        }

        /// <summary>
        /// Builds a one-line payload summary from decoded PDOs. Capability messages list every
        /// entry. Other message types show only the first entry's text, cut before its first hex
        /// value. An empty list gives "".
        /// </summary>
        public static string GetPayloadDesc(MsgType pkt, List<PDOData> pdoList)
        {
            string strDesc = "";

            try
            {
                // With no decoded objects there is nothing to summarise, and the empty string is
                // returned.
                if(pdoList.Count > 0)
                {
                    // Only SourceCap and SinkCap list all objects, because each data object there
                    // is a separate capability worth showing.
                    if(pkt == MsgType.SourceCap || pkt == MsgType.SinkCap)
                    {
                        for(int pdoCnt = 0; pdoCnt < pdoList.Count; pdoCnt++)
                        {

                            // Each description gets "; " appended, including the last one. For
                            // example, two PDOs described "A" and "B" produce "A; B; ", so callers
                            // that display it see a trailing separator.
                            strDesc = strDesc + pdoList[pdoCnt].PdoDesc + "; ";


                        }
                    }
                    else
                    {
                        // Non-capability messages are summarised by their first PDO alone. Any
                        // later PDOs in the list are ignored here.
                        strDesc = pdoList[0].PdoDesc;

                        // The cut happens only when "0x" occurs somewhere in the text. A
                        // description without hex values is returned whole.
                        if(strDesc.Contains("0x"))
                        {
                            int lstInd = strDesc.IndexOf("0x");
                            // Remove(index) drops everything from the first "0x" to the end. For
                            // example, "Request; 0x1234 extra" becomes "Request; ", keeping any
                            // text and spaces before the hex value.
                            strDesc = strDesc.Remove(lstInd);
                        }
                    }

                }
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetPayloadDesc()" + ex.ToString());
            }

            return strDesc;
        }

        /// <summary>
        /// Finds the first element with the requested PdoType across all decoded PDOs, scanning
        /// PDOs in list order and each PDO's elements in order. It returns true with that element,
        /// or false with a new default PDOElement. Later duplicates, such as the same field in a
        /// second data object, are never reached.
        /// </summary>
        public static bool TryGetPayloadMsgElement(List<PDOData> dataList, PDOEnum element, out PDOElement retElement)
        {
            // retElement is never left unassigned: a blank PDOElement stands in when nothing
            // matches or an exception occurs.
            retElement = new PDOElement();
            bool rslt = false;            



            try
            {
                // Outer loop over PDOs. Its order decides which duplicate wins, so PDO 0 takes
                // precedence.
                for(int i=0;i<dataList.Count;i++)
                {
                    for(int j=0;j<dataList[i].ElementList.Count;j++)
                    {
                        // Matching compares only the PdoType tag, not the value or bit range.
                        if(dataList[i].ElementList[j].PdoType == element)
                        {
                            rslt = true;
                            retElement = dataList[i].ElementList[j];
                            // This break leaves only the inner loop. The rslt check below is what
                            // stops the outer scan.
                            break;
                        }
                    }

                    // Without this second break the outer loop would carry on, and a match in a
                    // later PDO would replace the first one found.
                    if(rslt)
                    {
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "TryGetPayloadMsgElement()" + ex.ToString());
            }

            return rslt;
        }

        /// <summary>
        /// Maps a vendor-defined-message command number to VDM_CMD: 1 to 6 get named commands, 0x10
        /// and 0x11 get the two DP commands, and 0x12 to 0x1F are cast straight to the enum.
        /// Everything else, including 0, 7 to 0x0F and anything above 0x1F, returns Reserved.
        /// </summary>
        public static VDM_CMD GetVDMCommandEnum(UInt32 uiVdmCmd)
        {
            // Reserved is the starting value, so inputs that match no branch need no explicit
            // else.
            VDM_CMD retVal = VDM_CMD.Reserved;

            try
            {
                // Commands 1 to 6 are checked one by one against fixed values.
                if(uiVdmCmd == 0x01)
                {
                    retVal = VDM_CMD.Discover_ID;
                }
                else if(uiVdmCmd == 0x02)
                {
                    retVal = VDM_CMD.Discover_SVID;
                }
                else if(uiVdmCmd == 0x03)
                {
                    retVal = VDM_CMD.Discover_Mode;
                }
                else if(uiVdmCmd == 0x04)
                {
                    retVal = VDM_CMD.Enter_Mode;
                }
                else if(uiVdmCmd == 0x05)
                {
                    retVal = VDM_CMD.Exit_Mode;
                }
                else if(uiVdmCmd == 0x06)
                {
                    retVal = VDM_CMD.Attention;
                }
                else if(uiVdmCmd >= 0x07 && uiVdmCmd <= 0x0F)
                {
                    // Values 7 to 0x0F are set to Reserved explicitly, giving the same result as
                    // the default.
                    retVal = VDM_CMD.Reserved;
                }
                else if(uiVdmCmd >= 0x10 && uiVdmCmd <= 0x1F)
                {
                    // Values 0x10 to 0x1F form a separate block, decoded by the checks below.
                    retVal = VDM_CMD.SVID_Specific_18;

                    // 0x10 and 0x11 get dedicated DP members ahead of the generic cast.
                    if(uiVdmCmd == 0x10)
                    {
                        retVal = VDM_CMD.DP_StatusUpdate;
                    }
                    else if(uiVdmCmd == 0x11)
                    {
                        retVal = VDM_CMD.DP_Configure;
                    }
                    else
                    {
                        // The raw number becomes the enum value. For 0x12 to 0x1F the result is
                        // whichever VDM_CMD member has that numeric value, or an unnamed value
                        // that shows as the number itself when no member matches.
                        retVal = (VDM_CMD)uiVdmCmd;
                    }
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Error, "GetVDMCommandEnum()" + ex.ToString());
            }

            // The Reserved default is also returned after a logged exception.
            return retVal;
        }

        /// <summary>
        /// Works out the message type from header fields in three passes, where a later pass
        /// overrides an earlier one. Pass one uses the basic control and data tables. Pass two
        /// applies only when iSpecRev is 2 or more and adds newer control and data types. Pass
        /// three applies only when iSpecRev is 2 or more and iExtended is 1, and replaces the
        /// result with the extended-message table. Callers should pass the 5-bit type field for
        /// revisions 2 and up, as GetHeaderDetails extracts it.
        /// </summary>
        public static MsgType GetPD_MsgType(uint iMsgVal, uint iDataObjCnt, uint iSpecRev, uint iExtended)
        {
            // Unknown is returned only if an exception occurs before the first assignment.
            // Otherwise every path sets at least Reserved.
            MsgType retMt = MsgType.Unknown;

            try
            {

                // A data-object count of zero selects the control-message table, matching the
                // control/data label GetHeaderDetails attaches to the count.
                if(iDataObjCnt == 0)
                {
                    if(iMsgVal == 0x01)
                    {
                        retMt = MsgType.GoodCRC;
                    }
                    else if(iMsgVal == 0x02)
                    {
                        retMt = MsgType.GotoMin;
                    }
                    else if(iMsgVal == 0x03)
                    {
                        retMt = MsgType.Accept;
                    }
                    else if(iMsgVal == 0x04)
                    {
                        retMt = MsgType.Reject;
                    }
                    else if(iMsgVal == 0x05)
                    {
                        retMt = MsgType.Ping;
                    }
                    else if(iMsgVal == 0x06)
                    {
                        retMt = MsgType.PS_RDY;
                    }
                    else if(iMsgVal == 0x07)
                    {
                        retMt = MsgType.Get_Source_Cap;
                    }
                    else if(iMsgVal == 0x08)
                    {
                        retMt = MsgType.Get_Sink_Cap;
                    }
                    else if(iMsgVal == 0x09)
                    {
                        retMt = MsgType.DR_Swap;
                    }
                    else if(iMsgVal == 0x0A)
                    {
                        retMt = MsgType.PR_Swap;
                    }
                    else if(iMsgVal == 0x0B)
                    {
                        retMt = MsgType.VCONN_Swap;
                    }
                    else if(iMsgVal == 0x0C)
                    {
                        retMt = MsgType.Wait;
                    }
                    else if(iMsgVal == 0x0D)
                    {
                        retMt = MsgType.SoftReset;
                    }
                    else
                    {
                        // Unlisted control values, including 0 and anything above 0x0D, become
                        // Reserved here. Pass two may still rename values 0x10 to 0x18.
                        retMt = MsgType.Reserved;
                    }
                }
                else
                {
                    // With a non-zero count the data-message table is used. Only 1 to 4 and 0x0F
                    // have names at this stage.
                    if(iMsgVal == 0x01)
                    {
                        retMt = MsgType.SourceCap;
                    }
                    else if(iMsgVal == 0x02)
                    {
                        retMt = MsgType.Request;
                    }
                    else if(iMsgVal == 0x03)
                    {
                        retMt = MsgType.BIST;
                    }
                    else if(iMsgVal == 0x04)
                    {
                        retMt = MsgType.SinkCap;
                    }
                    else if(iMsgVal == 0x0F)
                    {
                        retMt = MsgType.VendorDefined;
                    }
                    else
                    {
                        // Data values 5 to 0x0E and above 0x0F become Reserved unless the revision
                        // pass below renames them.
                        retMt = MsgType.Reserved;
                    }
                }


                // Types added in later revisions are recognised only when the revision field is 2
                // or more. For example, control value 0x12 gives Reserved at revision field 1 but
                // Get_Status at revision field 2.
                if(iSpecRev >= 2)
                {
                    // This is the same control/data split as pass one. Values not listed here keep
                    // their pass-one result.
                    if(iDataObjCnt == 0)
                    {
                        if(iMsgVal == 0x10)
                        {
                            retMt = MsgType.Not_Supported;
                        }
                        else if(iMsgVal == 0x11)
                        {
                            retMt = MsgType.Get_SourceCap_Extended;
                        }
                        else if(iMsgVal == 0x12)
                        {
                            retMt = MsgType.Get_Status;
                        }
                        else if(iMsgVal == 0x13)
                        {
                            retMt = MsgType.FR_Swap;
                        }
                        else if(iMsgVal == 0x14)
                        {
                            retMt = MsgType.Get_PPS_Status;
                        }
                        else if(iMsgVal == 0x15)
                        {
                            retMt = MsgType.Get_Country_Codes;
                        }
                        else if(iMsgVal == 0x16)
                        {
                            retMt = MsgType.Get_Sink_Cap_Ext;
                        }
                        else if(iMsgVal == 0x17)
                        {
                            retMt = MsgType.Get_Source_Info;
                        }
                        else if(iMsgVal == 0x18)
                        {
                            retMt = MsgType.Get_Revision;
                        }
                    }
                    else
                    {
                        // Data values 5 to 0x0C override pass one. For example, a message with one
                        // data object and type 0x05 gives Reserved at revision field 1 and
                        // Battery_Status at revision field 2.
                        if(iMsgVal == 0x05)
                        {
                            retMt = MsgType.Battery_Status;
                        }
                        else if(iMsgVal == 0x06)
                        {
                            retMt = MsgType.Alert;
                        }
                        else if(iMsgVal == 0x07)
                        {
                            retMt = MsgType.Get_Country_Info;
                        }
                        else if(iMsgVal == 0x08)
                        {
                            retMt = MsgType.Enter_USB;
                        }
                        else if(iMsgVal == 0x09)
                        {
                            retMt = MsgType.EPR_Request;
                        }
                        else if(iMsgVal == 0x0A)
                        {
                            retMt = MsgType.EPR_Mode;
                        }
                        else if(iMsgVal == 0x0B)
                        {
                            retMt = MsgType.Source_Info;
                        }
                        else if(iMsgVal == 0x0C)
                        {
                            retMt = MsgType.Revision;
                        }
                    }

                    // The extended flag is checked after the control/data passes and only inside
                    // the revision check. It replaces any earlier result, whatever the data-object
                    // count. With iSpecRev below 2 the flag is ignored.
                    if(iExtended == 1)
                    {
                        // Extended values use a separate table. For example, type 0x01 gives
                        // GoodCRC as a control message, but with iExtended 1 at revision field 2
                        // it gives Source_Cap_Extended.
                        if(iMsgVal == 0x0)
                        {
                            retMt = MsgType.Reserved;
                        }
                        else if(iMsgVal == 0x1)
                        {
                            retMt = MsgType.Source_Cap_Extended;
                        }
                        else if(iMsgVal == 0x2)
                        {
                            retMt = MsgType.Status;
                        }
                        else if(iMsgVal == 0x3)
                        {
                            retMt = MsgType.Get_Battery_Cap;
                        }
                        else if(iMsgVal == 0x4)
                        {
                            retMt = MsgType.Get_Battery_Status;
                        }
                        else if(iMsgVal == 0x5)
                        {
                            retMt = MsgType.Battery_Capabilities;
                        }
                        else if(iMsgVal == 0x6)
                        {
                            retMt = MsgType.Get_Manufacturer_Info;
                        }
                        else if(iMsgVal == 0x7)
                        {
                            retMt = MsgType.Manufacturer_Info;
                        }
                        else if(iMsgVal == 0x8)
                        {
                            retMt = MsgType.Security_Request;
                        }
                        else if(iMsgVal == 0x9)
                        {
                            retMt = MsgType.Security_Response;
                        }
                        else if(iMsgVal == 0xA)
                        {
                            retMt = MsgType.Firmware_Update_Request;
                        }
                        else if(iMsgVal == 0xB)
                        {
                            retMt = MsgType.Firmware_Update_Response;
                        }
                        else if(iMsgVal == 0xC)
                        {
                            retMt = MsgType.PPS_Status;
                        }
                        else if(iMsgVal == 0xD)
                        {
                            retMt = MsgType.Country_Info;
                        }
                        else if(iMsgVal == 0xE)
                        {
                            retMt = MsgType.Country_Codes;
                        }
                        else if(iMsgVal == 0xF)
                        {
                            retMt = MsgType.Sink_Cap_Extended;
                        }
                        else if(iMsgVal == 0x10)
                        {
                            retMt = MsgType.Extended_Control;
                        }
                        else if(iMsgVal == 0x11)
                        {
                            retMt = MsgType.EPR_Source_Capabilities;
                        }
                        else if(iMsgVal == 0x12)
                        {
                            retMt = MsgType.EPR_Sink_Caps;
                        }
                        else
                        {
                            // Extended values above 0x12 become Reserved, overriding whatever pass
                            // one or two produced.
                            retMt = MsgType.Reserved;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors go to the logger at Space level, and the value assigned so far is
                // returned.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space,"GetPD_MsgType()" + ex.ToString());
            }

            // The result is always a MsgType. Callers can pass it directly as the msgType argument
            // of GetHeaderDetails.
            return retMt;
        }

        /// <summary>
        /// Maps a 2-bit supply-type code: 0 Fixed, 1 Battery, 2 Variable, 3 Augmented_PDO. Any
        /// larger value returns Reserved, so callers may pass an unmasked value and still get a
        /// defined result.
        /// </summary>
        public static PowerSupplyType GetSupplyType(UInt32 uiVal)
        {
            PowerSupplyType retVal = PowerSupplyType.Reserved;

            try
            {
                // The comparisons run in order, so the first match wins and the Reserved default
                // is kept for anything above 3.
                if(uiVal == 0)
                {
                    retVal = PowerSupplyType.Fixed;
                }
                else if(uiVal == 0x01)
                {
                    retVal = PowerSupplyType.Battery;
                }
                else if(uiVal == 0x02)
                {
                    retVal = PowerSupplyType.Variable;
                }
                else if(uiVal == 0x03)
                {
                    retVal = PowerSupplyType.Augmented_PDO;
                }
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space,"GetSupplyType()" + ex.ToString());
            }
            // Reserved also comes back after a logged exception.
            return retVal;
        }

        /// <summary>
        /// Looks up a vendor name in two stages. It first scans VIDlist and returns the "name" of
        /// the first record holding the ID's decimal text as any value. If none match, it uses the
        /// built-in switch, which ends in "Unknown Vendor ID". List records therefore take
        /// precedence over the built-in names for the same ID.
        /// </summary>
        public static string GetVendorInfo(int iVendorID)
        {
            // "" remains the value only if the list scan finds nothing. The switch below always
            // assigns a new value.
            string strVend = "";
            try
            {
                // Records are checked in list order, and the first match returns at once, so a
                // duplicate record later in the list is never consulted.
                for(int i = 0; i < VIDlist.Count; i++)
                {
                    // ContainsValue checks every value in the record, not one particular key,
                    // against the ID as plain decimal text. For example, ID 1234 matches a value
                    // "1234" but not "01234" or "0x04D2".
                    if(VIDlist[i].ContainsValue(iVendorID.ToString()))
                    {
                        // If the matching record has no "name" key, TryGetValue sets strVend to
                        // null and that null is returned. The built-in table is not consulted in
                        // that case.
                        VIDlist[i].TryGetValue("name", out strVend);
                        return strVend;
                    }
                }
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetVendorInfo()" + ex.ToString());
            }
            //built-in vendor IDs
            try
            {
                // Fallback table keyed by decimal ID. The case order has no effect on which entry
                // is chosen. Each label must be unique, and the compiler rejects a duplicate, so
                // adding an ID that is already present fails to build instead of silently
                // shadowing the existing entry.
                switch(iVendorID)
                {
                    // Each case compares the whole int argument, so negative IDs or IDs outside
                    // the listed values reach the default branch.
                    case 10006:
                        strVend = "YUEN DA ELECTRONIC PRODUCTS FACTORY";
                        break;

                    case 10013:
                        strVend = "Gionee Communication Equipment Co., Ltd. ShenZhen";
                        break;

                    case 10018:
                        strVend = "FOOSUNG TECH";
                        break;

                    case 10022:
                        strVend = "Universal Electronics Inc. (DBA: TVIEW)";
                        break;

                    case 1003:
                        strVend = "Atmel Corporation";
                        break;

                    case 1006:
                        strVend = "Mitsumi";
                        break;

                    case 1008:
                        strVend = "Hewlett Packard";
                        break;

                    case 10112:
                        strVend = "M31 Technology Corp.";
                        break;

                    case 10113:
                        strVend = "Liteconn Co., Ltd.";
                        break;

                    case 10120:
                        strVend = "Sanwin (HK) Electronic Technology Co., Ltd.";
                        break;

                    case 10121:
                        strVend = "Suzhou WEIJU Electronics Technology Co., Ltd.";
                        break;

                    case 10144:
                        strVend = "Mondokey Limited";
                        break;

                    case 10149:
                        strVend = "Advantest Corporation";
                        break;

                    case 10150:
                        strVend = "iRobot Corporation";
                        break;

                    case 10182:
                        strVend = "Shenzhen Huiding Technology Co. Ltd.";
                        break;

                    case 1020:
                        strVend = "Elitegroup Computer Systems";
                        break;

                    case 1021:
                        strVend = "Xilinx Inc.";
                        break;

                    case 10226:
                        strVend = "Sibridge Tech.";
                        break;

                    case 1027:
                        strVend = "Future Technology Devices International Limited";
                        break;

                    case 10275:
                        strVend = "Dongguan Jiumutong Industry Co., Ltd.";
                        break;

                    case 10289:
                        strVend = "Power Integrations";
                        break;

                    case 10291:
                        strVend = "Oculus VR, Inc.";
                        break;

                    case 10300:
                        strVend = "HIGH TEK HARNESS ENTERPRISE CO., LTD.";
                        break;

                    case 10313:
                        strVend = "Astronics Advanced Electronic Systems Corp.";
                        break;

                    case 10316:
                        strVend = "Full in Hope Co., Ltd.";
                        break;

                    case 1032:
                        strVend = "Quanta Computer Inc.";
                        break;

                    case 10329:
                        strVend = "Viconn Technology (HK) Co., Ltd.";
                        break;

                    case 1033:
                        strVend = "NEC Corporation";
                        break;

                    case 1037:
                        strVend = "VIA Technologies, Inc.";
                        break;

                    case 10373:
                        strVend = "Quantec SA";
                        break;

                    case 10374:
                        strVend = "Seeed Technology Limited";
                        break;

                    case 10375:
                        strVend = "Specwerkz";
                        break;

                    case 1038:
                        strVend = "MCCI Corporation";
                        break;

                    case 10388:
                        strVend = "Hovercam";
                        break;

                    case 10390:
                        strVend = "TTAF Elektronik Sanayi ve Ticaret Ltd. Sti.";
                        break;

                    case 10398:
                        strVend = "Esselte Leitz GmbH & Co. KG";
                        break;

                    case 10406:
                        strVend = "E-SEEK Inc.";
                        break;

                    case 1041:
                        strVend = "BUFFALO INC.";
                        break;

                    case 10414:
                        strVend = "Zynaptic Limited";
                        break;

                    case 10423:
                        strVend = "Pleora Technologies Inc.";
                        break;

                    case 10431:
                        strVend = "Vitetech Int'l Co., Ltd.";
                        break;

                    case 1044:
                        strVend = "Giga-Byte Technology Co., Ltd.";
                        break;

                    case 10446:
                        strVend = "Changzhou Shi Wujin Miqi East Electronic Co., Ltd.";
                        break;

                    case 10451:
                        strVend = "Golden Transmart International Co., Ltd.";
                        break;

                    case 1046:
                        strVend = "Nuvoton Technology Corp.";
                        break;

                    case 10466:
                        strVend = "Surplus Electronic Technology Co., Ltd.";
                        break;

                    case 10467:
                        strVend = "Apollo Electrical Technology Co., Ltd.";
                        break;

                    case 10470:
                        strVend = "BIAMP SYSTEMS";
                        break;

                    case 10474:
                        strVend = "Dongguan City Guangye Electronic Co., Ltd.";
                        break;

                    case 10491:
                        strVend = "Shin Hwa Contech Co., Ltd.";
                        break;

                    case 10503:
                        strVend = "Mimetics Inc.";
                        break;

                    case 10509:
                        strVend = "IBCONN Technologies (Shenzhen) Co., Ltd.";
                        break;

                    case 10510:
                        strVend = "Fugoo Inc.";
                        break;

                    case 10518:
                        strVend = "Yota Devices Ltd.";
                        break;

                    case 10519:
                        strVend = "Pan Xin Precision Electronics Co., Ltd.";
                        break;

                    case 10522:
                        strVend = "Anker Technology Co., Limited";
                        break;

                    case 10530:
                        strVend = "Dongguan Digi-in Digital Technology Co., Ltd.";
                        break;

                    case 1054:
                        strVend = "Creative Labs";
                        break;

                    case 10540:
                        strVend = "GENUSION, Inc.";
                        break;

                    case 10544:
                        strVend = "Ineda Systems Inc.";
                        break;

                    case 10546:
                        strVend = "Peraso Technologies, Inc.";
                        break;

                    case 10549:
                        strVend = "Nanjing Magewell Electronics Co., Ltd.";
                        break;

                    case 10560:
                        strVend = "Shenzhen Yiwanda Electronics Co., Ltd.";
                        break;

                    case 1057:
                        strVend = "Nokia Corporation";
                        break;

                    case 10575:
                        strVend = "Dollar Connection Ltd.";
                        break;

                    case 10590:
                        strVend = "Britelite Enterprises";
                        break;

                    case 10591:
                        strVend = "Tecvox Connectivity, LLC";
                        break;

                    case 10593:
                        strVend = "Miselu Inc.";
                        break;

                    case 10595:
                        strVend = "FingerQ Macao Commercial Offshore Limited";
                        break;

                    case 1060:
                        strVend = "Microchip-SMSC";
                        break;

                    case 10603:
                        strVend = "Xacti Corporation";
                        break;

                    case 10615:
                        strVend = "Shenzhen Zowee Technology Co., Ltd.";
                        break;

                    case 10643:
                        strVend = "ADPlaus Technology Limited";
                        break;

                    case 10646:
                        strVend = "Unwired Technology";
                        break;

                    case 1065:
                        strVend = "Cirrus Logic Inc.";
                        break;

                    case 10657:
                        strVend = "Union Electric Plug & Connector Corp.";
                        break;

                    case 10674:
                        strVend = "Canova Tech";
                        break;

                    case 10685:
                        strVend = "Silicon Works";
                        break;

                    case 10695:
                        strVend = "HANRICO ANFU ELECTRONICS CO., LTD.";
                        break;

                    case 10700:
                        strVend = "Kodak Alaris";
                        break;

                    case 10702:
                        strVend = "JGR Optics Inc.";
                        break;

                    case 10703:
                        strVend = "Richtek Technology Corporation";
                        break;

                    case 1071:
                        strVend = "Molex Inc.";
                        break;

                    case 10717:
                        strVend = "Embedded Micro";
                        break;

                    case 10718:
                        strVend = "Korea Electric Terminal Co., Ltd.";
                        break;

                    case 10719:
                        strVend = "SMIT(HK) Limited";
                        break;

                    case 1072:
                        strVend = "Fujitsu Component Limited";
                        break;

                    case 10720:
                        strVend = "ARCCRA Technology Co., Ltd.";
                        break;

                    case 10725:
                        strVend = "Dongguan Kechenda Electronic Technology Co., Ltd.";
                        break;

                    case 10726:
                        strVend = "Fengshun Peiying Electro-Acoustic Co., Ltd.";
                        break;

                    case 10727:
                        strVend = "Brunel University";
                        break;

                    case 10730:
                        strVend = "Kinesis Corporation";
                        break;

                    case 10736:
                        strVend = "WirePath Home Systems dba Snap AV";
                        break;

                    case 10748:
                        strVend = "Namsung Corporation";
                        break;

                    case 10749:
                        strVend = "Bad Elf, LLC";
                        break;

                    case 10750:
                        strVend = "GEO Semiconductor Inc.";
                        break;

                    case 10751:
                        strVend = "Thalmic Labs Inc.";
                        break;

                    case 10752:
                        strVend = "NTLab";
                        break;

                    case 10753:
                        strVend = "Amuseway Korea Co., Ltd.";
                        break;

                    case 10767:
                        strVend = "Shenzhen Giec Electronics Co., Ltd.";
                        break;

                    case 10768:
                        strVend = "Powerway Electronics Co., Ltd.";
                        break;

                    case 10769:
                        strVend = "P3 Ingenieurgesellschaft mbH";
                        break;

                    case 10770:
                        strVend = "Vreo Limited";
                        break;

                    case 10772:
                        strVend = "Apogee Inc.";
                        break;

                    case 10781:
                        strVend = "Oxford Nanopore Technologies";
                        break;

                    case 10782:
                        strVend = "Obsidian Technology";
                        break;

                    case 10783:
                        strVend = "Lucent Trans Electronics Co., Ltd.";
                        break;

                    case 10784:
                        strVend = "GUOGUANG GROUP CO., LTD.";
                        break;

                    case 10787:
                        strVend = "Artec Design";
                        break;

                    case 10788:
                        strVend = "CNPLUS";
                        break;

                    case 10789:
                        strVend = "Fourstar Group";
                        break;

                    case 10790:
                        strVend = "Tragant International Co., Ltd.";
                        break;

                    case 10791:
                        strVend = "DongGuan LianGang Optoelectronic Technology Co., Ltd.";
                        break;

                    case 10792:
                        strVend = "The Hig, LLC";
                        break;

                    case 10793:
                        strVend = "PayPal, Inc.";
                        break;

                    case 10797:
                        strVend = "Atrust Computer Corp.";
                        break;

                    case 10798:
                        strVend = "VIA Alliance Semiconductor Co., Ltd.";
                        break;

                    case 10799:
                        strVend = "BSUN Electronics Co., Ltd.";
                        break;

                    case 1080:
                        strVend = "Advanced Micro Devices";
                        break;

                    case 10800:
                        strVend = "KORR Medical Technologies";
                        break;

                    case 10807:
                        strVend = "RTD Embedded Technologies, Inc.";
                        break;

                    case 10808:
                        strVend = "Electronic Design Inc.";
                        break;

                    case 10816:
                        strVend = "Shenzhen Choseal Industrial Co., Ltd.";
                        break;

                    case 10817:
                        strVend = "Canyon Semiconductor";
                        break;

                    case 10818:
                        strVend = "Spectra7 Microsystems Corp.";
                        break;

                    case 10820:
                        strVend = "FUEL3D Technologies Limited";
                        break;

                    case 10821:
                        strVend = "Meizu Technology Co., Ltd.";
                        break;

                    case 10822:
                        strVend = "Hubei Yingtong Telecommunication Cable Inc.";
                        break;

                    case 10827:
                        strVend = "EMULEX Corporation";
                        break;

                    case 10828:
                        strVend = "Tianjin SharpNow Technology Co., Ltd.";
                        break;

                    case 10829:
                        strVend = "Wilder Technologies";
                        break;

                    case 10836:
                        strVend = "Black Diamond Advanced Technology, LLC";
                        break;

                    case 10837:
                        strVend = "Diodes Inc.";
                        break;

                    case 10845:
                        strVend = "Zhejiang Wanli Jo Ju Automation Technonolgy Co., Ltd.";
                        break;

                    case 10846:
                        strVend = "DuPont";
                        break;

                    case 10848:
                        strVend = "Oscadi SAS";
                        break;

                    case 1085:
                        strVend = "Lexmark International Inc.";
                        break;

                    case 10852:
                        strVend = "Zhejiang Songcheng Electronics Co., Ltd.";
                        break;

                    case 10853:
                        strVend = "FreeWave Technologies, Inc.";
                        break;

                    case 10854:
                        strVend = "JoyLabz LLC";
                        break;

                    case 10859:
                        strVend = "VSN Mobil";
                        break;

                    case 10860:
                        strVend = "Silego Technology";
                        break;

                    case 10862:
                        strVend = "Bare Conductive Ltd.";
                        break;

                    case 10871:
                        strVend = "American Printing House for the Blind";
                        break;

                    case 10872:
                        strVend = "mySkin, Inc.";
                        break;

                    case 10873:
                        strVend = "S.E. Technologies Limited";
                        break;

                    case 10874:
                        strVend = "Beijing Casue Technology Co., Ltd.";
                        break;

                    case 10875:
                        strVend = "Bellwether Electronic Corp.";
                        break;

                    case 10878:
                        strVend = "VAIO Corporation";
                        break;

                    case 10879:
                        strVend = "Perixx Computer GmbH";
                        break;

                    case 10882:
                        strVend = "Printek, Inc.";
                        break;

                    case 10883:
                        strVend = "Autodesk Inc.";
                        break;

                    case 10884:
                        strVend = "ATE Systems";
                        break;

                    case 10885:
                        strVend = "Hank Electronics Ltd.";
                        break;

                    case 10888:
                        strVend = "DFU Technology Ltd.";
                        break;

                    case 10892:
                        strVend = "Sonnet Technologies, Inc.";
                        break;

                    case 10893:
                        strVend = "Keysight Technologies Inc.";
                        break;

                    case 10894:
                        strVend = "Starlink Electronics Corp.";
                        break;

                    case 10895:
                        strVend = "Manutronics Vietnam Joint Stock Company";
                        break;

                    case 10900:
                        strVend = "G2 Touch Co., Ltd.";
                        break;

                    case 10901:
                        strVend = "Flipkart Internet Pvt. Ltd.";
                        break;

                    case 10902:
                        strVend = "Micromax Informatics Ltd";
                        break;

                    case 10903:
                        strVend = "Broadway Semiconductor, Inc.";
                        break;

                    case 10904:
                        strVend = "Calix";
                        break;

                    case 10907:
                        strVend = "Doblet Inc.";
                        break;

                    case 10909:
                        strVend = "LawMate International Co., Ltd.";
                        break;

                    case 10910:
                        strVend = "SEIKO SOLUTIONS Inc.";
                        break;

                    case 10911:
                        strVend = "Mobelisk LLC";
                        break;

                    case 10912:
                        strVend = "Casco Products Corp.";
                        break;

                    case 10917:
                        strVend = "Pen Generations, Inc.";
                        break;

                    case 10918:
                        strVend = "ChengFong International Limited";
                        break;

                    case 10922:
                        strVend = "Virtium Technology, Inc.";
                        break;

                    case 10923:
                        strVend = "Field and Company LLC, dba Leef USA";
                        break;

                    case 10927:
                        strVend = "Xiamen Hanin Electronic Technology Co., Ltd.";
                        break;

                    case 10928:
                        strVend = "GM Global Technology Operations LLC";
                        break;

                    case 10929:
                        strVend = "Tesco Stores Ltd.";
                        break;

                    case 10931:
                        strVend = "Key Asic Inc.";
                        break;

                    case 10941:
                        strVend = "Meeteasy Technology Limited";
                        break;

                    case 10942:
                        strVend = "Bluink Ltd";
                        break;

                    case 10943:
                        strVend = "Revolabs, Inc.";
                        break;

                    case 10944:
                        strVend = "POWA Technologies Ltd.";
                        break;

                    case 10945:
                        strVend = "Lattice Semiconductor Corp";
                        break;

                    case 10947:
                        strVend = "Foshan Nanhai Saga Audio Equipment Co., Ltd.";
                        break;

                    case 10948:
                        strVend = "BlackBox Biometrics, Inc.";
                        break;

                    case 10949:
                        strVend = "PhotoFast Co., Ltd.";
                        break;

                    case 10957:
                        strVend = "Silergy Corp.";
                        break;

                    case 10958:
                        strVend = "Tonetron Electronic Ltd.";
                        break;

                    case 10959:
                        strVend = "Ruffy Controls Inc.";
                        break;

                    case 10963:
                        strVend = "Shenzhen Hali-Power Industrial Co., Ltd.";
                        break;

                    case 10969:
                        strVend = "Zound Industries International AB";
                        break;

                    case 10970:
                        strVend = "McCarthy Music Corp.";
                        break;

                    case 10971:
                        strVend = "I-PEX USA LLC";
                        break;

                    case 10972:
                        strVend = "Absolute USA";
                        break;

                    case 10973:
                        strVend = "SEE-PLUS INDUSTRIAL LTD.";
                        break;

                    case 10979:
                        strVend = "Jiuzhou Digital (Hong Kong) Limited";
                        break;

                    case 10988:
                        strVend = "Ambiq Micro, Inc.";
                        break;

                    case 10989:
                        strVend = "Technology Launch, LLC";
                        break;

                    case 10990:
                        strVend = "Adapt-IP Company";
                        break;

                    case 10991:
                        strVend = "Coronado Electronics, Inc.";
                        break;

                    case 10992:
                        strVend = "Zhejiang Yuesui Electron Stock Co., Ltd.";
                        break;

                    case 10993:
                        strVend = "Innovation Spring Tech, Inc.";
                        break;

                    case 10996:
                        strVend = "ROLI Ltd.";
                        break;

                    case 10997:
                        strVend = "Libratone A/S";
                        break;

                    case 10999:
                        strVend = "Shenzhen Hazens Automotive Electronics (SZ) Co., Ltd.";
                        break;

                    case 11000:
                        strVend = "Jiangsu Toppower Automotive Electronics Co., Ltd.";
                        break;

                    case 11001:
                        strVend = "Drapho Electronics Technology Co., Ltd.";
                        break;

                    case 11006:
                        strVend = "IntriCon";
                        break;

                    case 11012:
                        strVend = "Spark Labs, Inc.";
                        break;

                    case 11013:
                        strVend = "Warn Industries";
                        break;

                    case 11017:
                        strVend = "Shenzhen Lidacheng Technology Co., Ltd.";
                        break;

                    case 11018:
                        strVend = "AMICCOM Electronics Corporation";
                        break;

                    case 1102:
                        strVend = "Alps Electric Co., Ltd.";
                        break;

                    case 11022:
                        strVend = "Le Shi Zhi Xin Electronic Technology (Tian Jin) Limited";
                        break;

                    case 11023:
                        strVend = "Best Integration Technology Co., Ltd.";
                        break;

                    case 11024:
                        strVend = "Cardiac Insight, Inc.";
                        break;

                    case 11028:
                        strVend = "EverPro Technologies Company, Ltd.";
                        break;

                    case 11029:
                        strVend = "Rosenberger Hochfrequenztechnik";
                        break;

                    case 11030:
                        strVend = "Spirometrix, Inc.";
                        break;

                    case 11031:
                        strVend = "Jaguar Land Rover";
                        break;

                    case 11033:
                        strVend = "JBSignal Co.";
                        break;

                    case 11035:
                        strVend = "Dongguan City Sanji Electronics Co., Ltd.";
                        break;

                    case 11038:
                        strVend = "AI-MUSICS TECHNOLOGY Inc.";
                        break;

                    case 11039:
                        strVend = "KinnexA, Inc.";
                        break;

                    case 11042:
                        strVend = "Metra Electronics Corp.";
                        break;

                    case 11043:
                        strVend = "Red Hat, Inc.";
                        break;

                    case 11044:
                        strVend = "KeepKey, LLC";
                        break;

                    case 11047:
                        strVend = "FluxData Incorporated";
                        break;

                    case 1105:
                        strVend = "Texas Instruments";
                        break;

                    case 11052:
                        strVend = "S1nn GmbH & Co. KG";
                        break;

                    case 11060:
                        strVend = "Seemahale Telecoms";
                        break;

                    case 11061:
                        strVend = "Assem Technology Co., Ltd.";
                        break;

                    case 11062:
                        strVend = "Dongguan City Jianghan Electronics Co., Ltd.";
                        break;

                    case 11063:
                        strVend = "Huizhou Desay SV Automotive Co., Ltd.";
                        break;

                    case 11064:
                        strVend = "Ningbo Rixing Electronics Co., Ltd.";
                        break;

                    case 11068:
                        strVend = "Technikos Sports Inc.";
                        break;

                    case 11069:
                        strVend = "GuangDong YuanFeng Automotive Electroics Co., Ltd.";
                        break;

                    case 11070:
                        strVend = "NewAE Technology Inc.";
                        break;

                    case 11071:
                        strVend = "ATL-SD Co., Ltd.";
                        break;

                    case 11079:
                        strVend = "Huizhou Aorora Science & Technology Co., Ltd.";
                        break;

                    case 11080:
                        strVend = "Sounding Audio Industrial Limited";
                        break;

                    case 11081:
                        strVend = "GECO Incorporated";
                        break;

                    case 11082:
                        strVend = "Yueqing Huaxin Electronic Co., Ltd.";
                        break;

                    case 11090:
                        strVend = "Dongguan Evermax Electronics Technology Co., Ltd.";
                        break;

                    case 11098:
                        strVend = "Universal Audio, Inc.";
                        break;

                    case 11100:
                        strVend = "B&B Exporting Limited";
                        break;

                    case 11101:
                        strVend = "GSL Solutions, Inc.";
                        break;

                    case 11104:
                        strVend = "Viking Technology";
                        break;

                    case 1112:
                        strVend = "KYE Systems Corp.";
                        break;

                    case 1115:
                        strVend = "Renesas Electronics Corp.";
                        break;

                    case 1118:
                        strVend = "Microsoft Corporation";
                        break;

                    case 1121:
                        strVend = "Primax Electronics";
                        break;

                    case 1123:
                        strVend = "EATON";
                        break;

                    case 1128:
                        strVend = "Wieson Technologies Co., Ltd.";
                        break;

                    case 1131:
                        strVend = "American Megatrends";
                        break;

                    case 1133:
                        strVend = "Logitech Inc.";
                        break;

                    case 1146:
                        strVend = "Semtech Corporation";
                        break;

                    case 1150:
                        strVend = "Avago Technologies Inc.";
                        break;

                    case 1151:
                        strVend = "Plantronics, Inc.";
                        break;

                    case 1154:
                        strVend = "Kyocera Corporation";
                        break;

                    case 1155:
                        strVend = "STMicroelectronics";
                        break;

                    case 1161:
                        strVend = "Foxconn / Hon Hai";
                        break;

                    case 1165:
                        strVend = "ITE Tech Inc.";
                        break;

                    case 1177:
                        strVend = "Yamaha Corporation";
                        break;

                    case 1188:
                        strVend = "Hitachi, Ltd.";
                        break;

                    case 1191:
                        strVend = "Visioneer";
                        break;

                    case 1193:
                        strVend = "Canon Inc.";
                        break;

                    case 1200:
                        strVend = "Nikon Corporation";
                        break;

                    case 1201:
                        strVend = "Pan International";
                        break;

                    case 1204:
                        strVend = "Cypress Semiconductor";
                        break;

                    case 1205:
                        strVend = "ROHM Co., Ltd.";
                        break;

                    case 1207:
                        strVend = "Compal Electronics, Inc.";
                        break;

                    case 1208:
                        strVend = "Seiko Epson Corp.";
                        break;

                    case 1211:
                        strVend = "I-O Data Device, Inc.";
                        break;

                    case 1221:
                        strVend = "Fujitsu Ltd.";
                        break;

                    case 1227:
                        strVend = "FUJIFILM Corporation";
                        break;

                    case 1238:
                        strVend = "Mentor Graphics";
                        break;

                    case 1240:
                        strVend = "Microchip Technology Inc.";
                        break;

                    case 1241:
                        strVend = "Holtek Semiconductor, Inc.";
                        break;

                    case 1242:
                        strVend = "Panasonic Corporation";
                        break;

                    case 1245:
                        strVend = "Sharp Corporation";
                        break;

                    case 1250:
                        strVend = "Exar Corporation";
                        break;

                    case 1254:
                        strVend = "Identiv, Inc.";
                        break;

                    case 1256:
                        strVend = "Samsung Electronics Co., Ltd.";
                        break;

                    case 1260:
                        strVend = "Tokyo Electron Device Limited";
                        break;

                    case 1266:
                        strVend = "Chicony Electronics Co., Ltd.";
                        break;

                    case 1271:
                        strVend = "Newnex Technology Corp.";
                        break;

                    case 1273:
                        strVend = "Brother Industries, Ltd.";
                        break;

                    case 1276:
                        strVend = "SUNPLUS TECHNOLOGY CO., LTD.";
                        break;

                    case 1278:
                        strVend = "PFU Limited";
                        break;

                    case 1281:
                        strVend = "Fujikura/DDK";
                        break;

                    case 1282:
                        strVend = "Acer, Inc.";
                        break;

                    case 1287:
                        strVend = "Hosiden Corporation";
                        break;

                    case 1293:
                        strVend = "Belkin International, Inc.";
                        break;

                    case 1300:
                        strVend = "FCI Electronics";
                        break;

                    case 1302:
                        strVend = "Longwell Electronics/Longwell Company";
                        break;

                    case 1305:
                        strVend = "Star Micronics Co., LTD";
                        break;

                    case 1309:
                        strVend = "American Power Conversion";
                        break;

                    case 1314:
                        strVend = "ACON, Advanced-Connectek, Inc.";
                        break;

                    case 1317:
                        strVend = "PLX Technology, Inc.";
                        break;

                    case 1329:
                        strVend = "Wacom Technology Corp.";
                        break;

                    case 1337:
                        strVend = "Shyh Shiun Terminals Co. LTD";
                        break;

                    case 1343:
                        strVend = "Synopsys, Inc.";
                        break;

                    case 1356:
                        strVend = "Sony Corporation";
                        break;

                    case 1360:
                        strVend = "Fuji Xerox Co., Ltd.";
                        break;

                    case 1367:
                        strVend = "ATEN International Co. Ltd.";
                        break;

                    case 1369:
                        strVend = "Cadence Design Systems, Inc.";
                        break;

                    case 1386:
                        strVend = "WACOM Co., Ltd.";
                        break;

                    case 1389:
                        strVend = "EIZO Corporation";
                        break;

                    case 1390:
                        strVend = "Elecom Co., Ltd.";
                        break;

                    case 1394:
                        strVend = "Conexant Systems, Inc.";
                        break;

                    case 1398:
                        strVend = "BAFO/Quality Computer Accessories";
                        break;

                    case 1403:
                        strVend = "Y-E Data, Inc.";
                        break;

                    case 1404:
                        strVend = "AVM GmbH";
                        break;

                    case 1410:
                        strVend = "Roland Corporation";
                        break;

                    case 1412:
                        strVend = "RATOC Systems, Inc.";
                        break;

                    case 1423:
                        strVend = "Alcor Micro, Corp.";
                        break;

                    case 1424:
                        strVend = "OMRON Corporation";
                        break;

                    case 1447:
                        strVend = "Bose Corporation";
                        break;

                    case 1449:
                        strVend = "OmniVision Technologies, Inc.";
                        break;

                    case 1452:
                        strVend = "Apple";
                        break;

                    case 1453:
                        strVend = "Y.C. Cable U.S.A., Inc";
                        break;

                    case 14627:
                        strVend = "National Instruments";
                        break;

                    case 1470:
                        strVend = "Tyco Electronics Corp., a TE Connectivity Ltd. company";
                        break;

                    case 1473:
                        strVend = "MegaChips Corporation";
                        break;

                    case 1478:
                        strVend = "Qualcomm, Inc";
                        break;

                    case 1480:
                        strVend = "Foxlink/Cheng Uei Precision Industry Co., Ltd.";
                        break;

                    case 1482:
                        strVend = "Ricoh Company Ltd.";
                        break;

                    case 1498:
                        strVend = "Microtek International Inc.";
                        break;

                    case 1504:
                        strVend = "Symbol Technologies";
                        break;

                    case 1507:
                        strVend = "Genesys Logic, Inc.";
                        break;

                    case 1509:
                        strVend = "Fuji Electric Co., Ltd.";
                        break;

                    case 1525:
                        strVend = "Unixtar Technology Inc.";
                        break;

                    case 1529:
                        strVend = "Datalogic ADC";
                        break;

                    case 1535:
                        strVend = "LeCroy Corporation";
                        break;

                    case 1539:
                        strVend = "Novatek Microelectronics Corp.";
                        break;

                    case 1545:
                        strVend = "SMK Manufacturing Inc.";
                        break;

                    case 1551:
                        strVend = "Joinsoon Electronics Mfg. Co., Ltd.";
                        break;

                    case 1555:
                        strVend = "TransAct Technologies Incorporated";
                        break;

                    case 1561:
                        strVend = "Seiko Instruments Inc.";
                        break;

                    case 1582:
                        strVend = "JPC/MAIN SUPER Inc.";
                        break;

                    case 1593:
                        strVend = "Chrontel, Inc.";
                        break;

                    case 1611:
                        strVend = "Analog Devices, Inc. Development Tools";
                        break;

                    case 1612:
                        strVend = "Ji-Haw Industrial Co., Ltd";
                        break;

                    case 1614:
                        strVend = "Suyin Corporation";
                        break;

                    case 1615:
                        strVend = "WIBU-Systems AG";
                        break;

                    case 1621:
                        strVend = "Space Shuttle Hi-Tech Co.,Ltd.";
                        break;

                    case 1622:
                        strVend = "Glory Mark Electronic Ltd.";
                        break;

                    case 1623:
                        strVend = "Tekcon Electronics Corp.";
                        break;

                    case 1624:
                        strVend = "Sigma Designs, Inc.";
                        break;

                    case 1631:
                        strVend = "Good Way Technology Co., Ltd. & GWC technology Inc";
                        break;

                    case 1632:
                        strVend = "TSAY-E (BVI) International Inc.";
                        break;

                    case 1633:
                        strVend = "Hamamatsu Photonics K.K.";
                        break;

                    case 1642:
                        strVend = "Total Technologies, Ltd.";
                        break;

                    case 1659:
                        strVend = "Prolific Technology, Inc.";
                        break;

                    case 16700:
                        strVend = "Dell Inc.";
                        break;

                    case 1680:
                        strVend = "Golden Bridge Electech Inc.";
                        break;

                    case 1689:
                        strVend = "Tektronix, Inc.";
                        break;

                    case 1690:
                        strVend = "Askey Computer Corporation";
                        break;

                    case 1691:
                        strVend = "Technicolor SA";
                        break;

                    case 1709:
                        strVend = "Greatland Electronics Taiwan Ltd.";
                        break;

                    case 1710:
                        strVend = "Testronic Labs";
                        break;

                    case 1720:
                        strVend = "Pixela Corporation";
                        break;

                    case 1724:
                        strVend = "Oki Data Corporation";
                        break;

                    case 1727:
                        strVend = "Leoco Corporation";
                        break;

                    case 1732:
                        strVend = "Bizlink Technology, Inc.";
                        break;

                    case 1736:
                        strVend = "SIIG, Inc.";
                        break;

                    case 1739:
                        strVend = "Synaptics Inc.";
                        break;

                    case 1747:
                        strVend = "Mitsubishi Electric Corporation";
                        break;

                    case 1758:
                        strVend = "Heisei Technology Co., Ltd.";
                        break;

                    case 1802:
                        strVend = "Oki Electric Industry Co., Ltd.";
                        break;

                    case 1805:
                        strVend = "Comoss Electronic Co., Ltd.";
                        break;

                    case 1809:
                        strVend = "Magic Control Technology Corp.";
                        break;

                    case 1816:
                        strVend = "Imation Corp.";
                        break;

                    case 1838:
                        strVend = "Sunix Co., Ltd.";
                        break;

                    case 1846:
                        strVend = "Lorom Industrial Co., Ltd.";
                        break;

                    case 1848:
                        strVend = "Mad Catz, Inc.";
                        break;

                    case 1892:
                        strVend = "Cyber Power Systems, Inc.";
                        break;

                    case 1899:
                        strVend = "HID Global GmbH";
                        break;

                    case 1913:
                        strVend = "Fairchild Semiconductor";
                        break;

                    case 1921:
                        strVend = "SanDisk Corporation";
                        break;

                    case 1937:
                        strVend = "Copartner Technology Corporation";
                        break;

                    case 1954:
                        strVend = "National Technical Systems";
                        break;

                    case 1971:
                        strVend = "Plustek, Inc.";
                        break;

                    case 1975:
                        strVend = "TIME Interconnect Ltd.";
                        break;

                    case 1994:
                        strVend = "AVerMedia Technologies, Inc.";
                        break;

                    case 1996:
                        strVend = "Carry Technology Co., Ltd.";
                        break;

                    case 1999:
                        strVend = "Casio Computer Co., Ltd.";
                        break;

                    case 2039:
                        strVend = "Century Corporation";
                        break;

                    case 2058:
                        strVend = "Evermuch Technology Co., Ltd.";
                        break;

                    case 2101:
                        strVend = "Action Star Enterprise Co., Ltd.";
                        break;

                    case 2112:
                        strVend = "Argosy Research Inc.";
                        break;

                    case 2122:
                        strVend = "Wipro Limited";
                        break;

                    case 2159:
                        strVend = "MEC IMEX INC/HPT";
                        break;

                    case 2205:
                        strVend = "Icron Technologies Corporation";
                        break;

                    case 2233:
                        strVend = "RadioShack Corporation";
                        break;

                    case 2247:
                        strVend = "TAI TWUN ENTERPRISE CO., LTD.";
                        break;

                    case 2276:
                        strVend = "Pioneer Corporation";
                        break;

                    case 2278:
                        strVend = "Gemalto SA";
                        break;

                    case 2310:
                        strVend = "FARADAY Technology Corp.";
                        break;

                    case 2313:
                        strVend = "Audio-Technica Corp.";
                        break;

                    case 2316:
                        strVend = "Silicon Motion, Inc. - Taiwan";
                        break;

                    case 2334:
                        strVend = "Garmin International";
                        break;

                    case 2352:
                        strVend = "Toshiba Corporation";
                        break;

                    case 2362:
                        strVend = "Pixart Imaging, Inc.";
                        break;

                    case 2363:
                        strVend = "Plextor LLC";
                        break;

                    case 2366:
                        strVend = "J.S.T. Mfg. Co., Ltd.";
                        break;

                    case 2385:
                        strVend = "Kingston Technology Company";
                        break;

                    case 2389:
                        strVend = "NVIDIA";
                        break;

                    case 2395:
                        strVend = "Medialogic Corporation";
                        break;

                    case 2397:
                        strVend = "Polycom, Inc.";
                        break;

                    case 2468:
                        strVend = "Contech Research, Inc.";
                        break;

                    case 2472:
                        strVend = "Lin Shiung Enterprise Co., Ltd.";
                        break;

                    case 2475:
                        strVend = "Japan Cash Machine Co., Ltd.";
                        break;

                    case 2498:
                        strVend = "NISCA Corporation";
                        break;

                    case 2508:
                        strVend = "Workbit Corporation";
                        break;

                    case 2511:
                        strVend = "Electronics Testing Center, Taiwan";
                        break;

                    case 2522:
                        strVend = "A-FOUR TECH CO., LTD.";
                        break;

                    case 2555:
                        strVend = "Altera";
                        break;

                    case 2578:
                        strVend = "Cambridge Silicon Radio Ltd.";
                        break;

                    case 2583:
                        strVend = "HOYA Corporation";
                        break;

                    case 2631:
                        strVend = "Hirose Electric Co., Ltd.";
                        break;

                    case 2636:
                        strVend = "COMPUTEX Co., Ltd.";
                        break;

                    case 2640:
                        strVend = "Mimaki Engineering Co., Ltd.";
                        break;

                    case 2652:
                        strVend = "Broadcom Corp.";
                        break;

                    case 2667:
                        strVend = "Green House Co., Ltd.";
                        break;

                    case 2702:
                        strVend = "Japan Aviation Electronics Industry Ltd. (JAE)";
                        break;

                    case 2703:
                        strVend = "Young Chang Co. Ltd.";
                        break;

                    case 2727:
                        strVend = "Wincor Nixdorf GmbH & Co KG";
                        break;

                    case 2733:
                        strVend = "Rohde & Schwarz GmbH & Co. KG";
                        break;

                    case 2760:
                        strVend = "Vimicro Corporation";
                        break;

                    case 2787:
                        strVend = "Allion Labs, Inc.";
                        break;

                    case 2821:
                        strVend = "ASUSTek Computer Inc.";
                        break;

                    case 2849:
                        strVend = "Yokogawa Electric Corporation";
                        break;

                    case 2851:
                        strVend = "Pan-Asia Electronics Co., Ltd.";
                        break;

                    case 2876:
                        strVend = "Olivetti S.p.A";
                        break;

                    case 2894:
                        strVend = "Musical Electronics Ltd.";
                        break;

                    case 2922:
                        strVend = "Maxim Integrated Products";
                        break;

                    case 2965:
                        strVend = "ASIX Electronics Corporation";
                        break;

                    case 2997:
                        strVend = "Murata Manufacturing Co., Ltd.";
                        break;

                    case 3010:
                        strVend = "Seagate Technology LLC";
                        break;

                    case 3034:
                        strVend = "Realtek Semiconductor Corp.";
                        break;

                    case 3035:
                        strVend = "Ericsson AB";
                        break;

                    case 3044:
                        strVend = "Elka International Ltd.";
                        break;

                    case 3056:
                        strVend = "Pace Micro Technology PLC";
                        break;

                    case 3108:
                        strVend = "Taiyo Yuden Co., Ltd.";
                        break;

                    case 3129:
                        strVend = "Aeroflex";
                        break;

                    case 3141:
                        strVend = "Sonix Technology Co., Ltd.";
                        break;

                    case 3161:
                        strVend = "Dong Guan Shinko Wire Co., Ltd.";
                        break;

                    case 3170:
                        strVend = "Chant Sincere Co., Ltd";
                        break;

                    case 3176:
                        strVend = "Whanam Electronics Co., Ltd.";
                        break;

                    case 3190:
                        strVend = "Solid State System Co., Ltd.";
                        break;

                    case 3209:
                        strVend = "Honda Tsushin Kogyo Co., Ltd";
                        break;

                    case 3245:
                        strVend = "Motorola Solutions";
                        break;

                    case 3255:
                        strVend = "Singatron Enterprise Co. Ltd.";
                        break;

                    case 3268:
                        strVend = "emsys Embedded Systems GmbH";
                        break;

                    case 32902:
                        strVend = "Intel Corporation";
                        break;

                    case 3294:
                        strVend = "Z-Com INC.";
                        break;

                    case 3313:
                        strVend = "e-CONN ELECTRONIC CO., LTD.";
                        break;

                    case 3314:
                        strVend = "ENE Technology Inc.";
                        break;

                    case 3351:
                        strVend = "NALTEC, Inc.";
                        break;

                    case 3402:
                        strVend = "NF Corporation";
                        break;

                    case 3403:
                        strVend = "Grape Systems Inc.";
                        break;

                    case 3409:
                        strVend = "Volex (Asia) Pte Ltd";
                        break;

                    case 3425:
                        strVend = "MEILU ELECTRONICS (SHENZHEN) CO., LTD.";
                        break;

                    case 3441:
                        strVend = "Hirakawa Hewtech Corp.";
                        break;

                    case 3452:
                        strVend = "Taiwan Line Tek Electronic Co., Ltd.";
                        break;

                    case 3468:
                        strVend = "C-MEDIA ELECTRONICS INC.";
                        break;

                    case 3472:
                        strVend = "Sure-Fire Electrical Corporation";
                        break;

                    case 3495:
                        strVend = "IOGEAR, Inc.";
                        break;

                    case 3504:
                        strVend = "Micro-Star International Co., Ltd.";
                        break;

                    case 3537:
                        strVend = "Contek Electronics Co., Ltd.";
                        break;

                    case 3540:
                        strVend = "Custom Engineering SPA";
                        break;

                    case 3641:
                        strVend = "Smart Modular Technologies, Inc.";
                        break;

                    case 3658:
                        strVend = "Shenzhen Bao Hing Electric Wire & Cable Mfr. Co.";
                        break;

                    case 3677:
                        strVend = "Neltron Industrial Co., Ltd.";
                        break;

                    case 3690:
                        strVend = "Megawin Technology Co., Ltd.";
                        break;

                    case 3698:
                        strVend = "Hsi-Chin Electronics Co., Ltd.";
                        break;

                    case 3725:
                        strVend = "MediaTek Inc.";
                        break;

                    case 3728:
                        strVend = "CRU";
                        break;

                    case 3744:
                        strVend = "Ours Technology Inc.";
                        break;

                    case 3762:
                        strVend = "Y-S ELECTRONIC CO., LTD.";
                        break;

                    case 3778:
                        strVend = "Sweetray Industrial Ltd.";
                        break;

                    case 3779:
                        strVend = "Axell Corporation";
                        break;

                    case 3782:
                        strVend = "InnoVISION Multimedia Limited";
                        break;

                    case 3790:
                        strVend = "TaiSol Electronics Co., Ltd.";
                        break;

                    case 3812:
                        strVend = "Sunrich Technology (H.K.) Ltd.";
                        break;

                    case 3848:
                        strVend = "CSL Wire & Plug (Shen Zhen) Company";
                        break;

                    case 3868:
                        strVend = "Funai Electric Co., Ltd.";
                        break;

                    case 3873:
                        strVend = "IOI Technology Corporation";
                        break;

                    case 3890:
                        strVend = "YFC-BonEagle Electric Co., Ltd.";
                        break;

                    case 3896:
                        strVend = "Nien-Yi Industrial Corp.";
                        break;

                    case 3916:
                        strVend = "WORLDWIDE CABLE OPTO CORP.";
                        break;

                    case 3923:
                        strVend = "Taiyo Cable (Dongguan) Co. Ltd.";
                        break;

                    case 3924:
                        strVend = "Kawai Musical Instruments Mfg. Co., Ltd.";
                        break;

                    case 3936:
                        strVend = "GuangZhou Chief Tech Electronic Technology Co. Ltd.";
                        break;

                    case 3944:
                        strVend = "UQUEST, LTD.";
                        break;

                    case 3991:
                        strVend = "CviLux Corporation";
                        break;

                    case 4046:
                        strVend = "Sony Mobile Communications";
                        break;

                    case 4087:
                        strVend = "CHI SHING COMPUTER ACCESSORIES CO., LTD.";
                        break;

                    case 4100:
                        strVend = "LG Electronics Inc.";
                        break;

                    case 4134:
                        strVend = "Newly Corporation";
                        break;

                    case 4143:
                        strVend = "WENZHOU YIHUA CONNECTOR CO.,LTD.";
                        break;

                    case 4168:
                        strVend = "Targus Group International";
                        break;

                    case 4183:
                        strVend = "ON Semiconductor";
                        break;

                    case 4184:
                        strVend = "Western Digital Technologies, Inc.";
                        break;

                    case 4227:
                        strVend = "CANON ELECTRONICS INC.";
                        break;

                    case 4228:
                        strVend = "PANTECH CO., LTD.";
                        break;

                    case 4235:
                        strVend = "Grand-tek Technology Co., Ltd.";
                        break;

                    case 4236:
                        strVend = "Robert Bosch GmbH";
                        break;

                    case 4238:
                        strVend = "Lotes Co., Ltd.";
                        break;

                    case 4266:
                        strVend = "Cables To Go";
                        break;

                    case 4267:
                        strVend = "Universal Global Scientific Industrial Co., Ltd.";
                        break;

                    case 4292:
                        strVend = "Silicon Laboratories, Inc.";
                        break;

                    case 4301:
                        strVend = "Kycon Inc.";
                        break;

                    case 4362:
                        strVend = "Moxa Inc.";
                        break;

                    case 4370:
                        strVend = "Golden Bright (Sichuan) Electronic Technology Co Ltd";
                        break;

                    case 4382:
                        strVend = "VSO ELECTRONICS CO., LTD.";
                        break;

                    case 4469:
                        strVend = "Sheng Yih Technologies Co., Ltd.";
                        break;

                    case 4505:
                        strVend = "Sierra Wireless Inc.";
                        break;

                    case 4506:
                        strVend = "DONG GUAN JALINK ELECTRONICES CO.,LTD";
                        break;

                    case 4522:
                        strVend = "GlobalMedia Group, LLC";
                        break;

                    case 4528:
                        strVend = "ATECH FLASH TECHNOLOGY";
                        break;

                    case 4643:
                        strVend = "SKYCABLE ENTERPRISE CO., LTD.";
                        break;

                    case 4703:
                        strVend = "ADATA Technology Co., Ltd.";
                        break;

                    case 4716:
                        strVend = "Aristocrat Technologies";
                        break;

                    case 4717:
                        strVend = "Bel Stewart";
                        break;

                    case 4742:
                        strVend = "MARVELL SEMICONDUCTOR, INC.";
                        break;

                    case 4756:
                        strVend = "RISO KAGAKU CORP.";
                        break;

                    case 4792:
                        strVend = "Zhejiang Xinya Electronic Technology Co., Ltd.";
                        break;

                    case 4818:
                        strVend = "LINE TECH INDUSTRIAL CO., LTD.";
                        break;

                    case 4823:
                        strVend = "Better Holdings (HK) Limited";
                        break;

                    case 4907:
                        strVend = "Konica Minolta, Inc.";
                        break;

                    case 4976:
                        strVend = "Swissbit AG";
                        break;

                    case 4989:
                        strVend = "Pericom Semiconductor Corp.";
                        break;

                    case 5008:
                        strVend = "TomTom International B.V.";
                        break;

                    case 5075:
                        strVend = "AzureWave Technologies, Inc.";
                        break;

                    case 5117:
                        strVend = "Initio Corporation";
                        break;

                    case 5118:
                        strVend = "Phison Electronics Corp.";
                        break;

                    case 5134:
                        strVend = "Telechips, Inc.";
                        break;

                    case 5145:
                        strVend = "ABILITY ENTERPRISE CO., LTD.";
                        break;

                    case 5148:
                        strVend = "Leviton Manufacturing";
                        break;

                    case 5271:
                        strVend = "Panstrong Company Ltd.";
                        break;

                    case 5293:
                        strVend = "CTK Corporation";
                        break;

                    case 5296:
                        strVend = "StarTech.com Ltd.";
                        break;

                    case 5325:
                        strVend = "MOAI ELECTRONICS CORPORATION";
                        break;

                    case 5376:
                        strVend = "Ellisys";
                        break;

                    case 5404:
                        strVend = "VeriSilicon Holdings Co., Ltd.";
                        break;

                    case 5421:
                        strVend = "JMicron Technology Corp.";
                        break;

                    case 5422:
                        strVend = "HLDS (Hitachi-LG Data Storage, Inc.)";
                        break;

                    case 5440:
                        strVend = "Phihong Technology Co., Ltd.";
                        break;

                    case 5451:
                        strVend = "PNY Technologies Inc.";
                        break;

                    case 5453:
                        strVend = "Rapid Conn, Connect County Holdings Bhd";
                        break;

                    case 5454:
                        strVend = "D & M Holdings, Inc.";
                        break;

                    case 5480:
                        strVend = "Sunf Pu Technology Co., Ltd";
                        break;

                    case 5488:
                        strVend = "ALLTOP TECHNOLOGY CO., LTD.";
                        break;

                    case 5510:
                        strVend = "Palconn Technology Co., Ltd.";
                        break;

                    case 5528:
                        strVend = "Kunshan Guoji Electronics Co., Ltd.";
                        break;

                    case 5538:
                        strVend = "Freescale Semiconductor, Inc.";
                        break;

                    case 5544:
                        strVend = "Shen Zhen Teamspower Electronics Co., Ltd.";
                        break;

                    case 5546:
                        strVend = "Hong Kong Gearway Electronics Co., Ltd.";
                        break;

                    case 5593:
                        strVend = "Apexone Microelectronics Inc.";
                        break;

                    case 5645:
                        strVend = "Samtec";
                        break;

                    case 5694:
                        strVend = "HongLin Electronics Co., Ltd.";
                        break;

                    case 5766:
                        strVend = "ZOOM Corporation";
                        break;

                    case 5797:
                        strVend = "Shenzhen Zhengerya Technology Co., Ltd.";
                        break;

                    case 5804:
                        strVend = "Dongguan ChingLung Wire & Cable Co., Ltd.";
                        break;

                    case 5836:
                        strVend = "silex technology, Inc.";
                        break;

                    case 5946:
                        strVend = "Roche Diagnostics";
                        break;

                    case 5960:
                        strVend = "MQP Electronics Ltd.";
                        break;

                    case 5964:
                        strVend = "ASMedia Technology Inc.";
                        break;

                    case 5998:
                        strVend = "UD electronic corp.";
                        break;

                    case 6001:
                        strVend = "Shenzhen Alex Connector Co., Ltd.";
                        break;

                    case 6002:
                        strVend = "System Level Solutions, Inc.";
                        break;

                    case 6018:
                        strVend = "Spreadtrum Hong Kong Limited";
                        break;

                    case 6024:
                        strVend = "ShenZhen Litkconn Technology Co., Ltd.";
                        break;

                    case 6053:
                        strVend = "Advanced Connection Technology Inc.";
                        break;

                    case 6095:
                        strVend = "Hip Hing Cable & Plug Mfy. Ltd.";
                        break;

                    case 6121:
                        strVend = "DisplayLink (UK) Ltd.";
                        break;

                    case 6127:
                        strVend = "Lenovo";
                        break;

                    case 6133:
                        strVend = "K.K. Rocky";
                        break;

                    case 6185:
                        strVend = "Dongguan YuQiu Electronics Co., Ltd.";
                        break;

                    case 6193:
                        strVend = "Gwo Jinn Industries Co., Ltd.";
                        break;

                    case 6297:
                        strVend = "Linkiss Co., Ltd.";
                        break;

                    case 6351:
                        strVend = "Tung Shu Mei Industrial Co., Ltd.";
                        break;

                    case 6353:
                        strVend = "Google Inc.";
                        break;

                    case 6394:
                        strVend = "Kuang Ying Computer Equipment Co., Ltd.";
                        break;

                    case 6421:
                        strVend = "Nordic Semiconductor ASA";
                        break;

                    case 6448:
                        strVend = "Shenzhen Xianhe Technology Co., Ltd.";
                        break;

                    case 6449:
                        strVend = "Ningbo Broad Telecommunication Co., Ltd.";
                        break;

                    case 6473:
                        strVend = "Lab126";
                        break;

                    case 6481:
                        strVend = "Hyperstone GmbH";
                        break;

                    case 6487:
                        strVend = "BIOS Corporation";
                        break;

                    case 6557:
                        strVend = "Dexxon Data Media";
                        break;

                    case 6632:
                        strVend = "Industrial Technology Research Institute";
                        break;

                    case 6639:
                        strVend = "Pak Heng Technology (Shenzhen) Co., Ltd.";
                        break;

                    case 6655:
                        strVend = "Best Buy China Ltd.";
                        break;

                    case 6666:
                        strVend = "USB-IF non-workshop";
                        break;

                    case 6709:
                        strVend = "Artesyn Technologies Inc.";
                        break;

                    case 6720:
                        strVend = "TERMINUS TECHNOLOGY INC.";
                        break;

                    case 6730:
                        strVend = "Silicon Image";
                        break;

                    case 6786:
                        strVend = "Proconn Technology Co., Ltd.";
                        break;

                    case 6794:
                        strVend = "Simula Technology Inc.";
                        break;

                    case 6795:
                        strVend = "SGS Taiwan Ltd.";
                        break;

                    case 6830:
                        strVend = "Johnson Component & Equipments Co., Ltd.";
                        break;

                    case 6859:
                        strVend = "Salcomp Plc";
                        break;

                    case 6885:
                        strVend = "Jianduan Technology (Shenzhen) Co., Ltd";
                        break;

                    case 6893:
                        strVend = "High Top Precision Electronic Co., Ltd.";
                        break;

                    case 6894:
                        strVend = "SHEN ZHEN REX TECHNOLOGY CO., LTD.";
                        break;

                    case 6895:
                        strVend = "Octekconn Incorporation";
                        break;

                    case 6944:
                        strVend = "MStar Semiconductor, Inc.";
                        break;

                    case 6984:
                        strVend = "Plastron Precision Co., Ltd.";
                        break;

                    case 7013:
                        strVend = "The Hong Kong Standards and Testing Centre Ltd.";
                        break;

                    case 7048:
                        strVend = "ShenMing Electron (Dong Guan) Co., Ltd.";
                        break;

                    case 7065:
                        strVend = "Shenzhen Yuanchuan Electronic";
                        break;

                    case 7108:
                        strVend = "Ford Motor Co.";
                        break;

                    case 7118:
                        strVend = "Contac Cable Industrial Limited";
                        break;

                    case 7119:
                        strVend = "Sunplus Innovation Technology Inc.";
                        break;

                    case 7134:
                        strVend = "P-TWO INDUSTRIES, INC.";
                        break;

                    case 7158:
                        strVend = "Orient Semiconductor Electronics, Ltd.";
                        break;

                    case 7207:
                        strVend = "SHENZHEN DNS INDUSTRIES CO., LTD.";
                        break;

                    case 7217:
                        strVend = "LS Mtron";
                        break;

                    case 7229:
                        strVend = "NONIN MEDICAL INC.";
                        break;

                    case 7275:
                        strVend = "Philips & Lite-ON Digital Solutions Corporation";
                        break;

                    case 7320:
                        strVend = "ALPINE ELECTRONICS, INC.";
                        break;

                    case 7347:
                        strVend = "Aces Electronics Co., Ltd.";
                        break;

                    case 7348:
                        strVend = "OPEX CORPORATION";
                        break;

                    case 7390:
                        strVend = "Telecommunications Technology Association (TTA)";
                        break;

                    case 7434:
                        strVend = "Visteon Corporation";
                        break;

                    case 7465:
                        strVend = "Horng Tong Enterprise Co., Ltd.";
                        break;

                    case 7490:
                        strVend = "DRAGON JOY LIMITED";
                        break;

                    case 7501:
                        strVend = "Pegatron Corporation";
                        break;

                    case 7516:
                        strVend = "Fresco Logic Inc.";
                        break;

                    case 7517:
                        strVend = "QIXING INDUSTRIAL (HK) CO.";
                        break;

                    case 7529:
                        strVend = "Walta Electronic Co., Ltd.";
                        break;

                    case 7543:
                        strVend = "Yueqing Changling Electronic Instrument Corp., Ltd.";
                        break;

                    case 7580:
                        strVend = "SONIM TECHNOLOGIES, INC.";
                        break;

                    case 7584:
                        strVend = "Parade Technologies, Inc.";
                        break;

                    case 7647:
                        strVend = "L&T Technology Services";
                        break;

                    case 7649:
                        strVend = "Actions Microelectronics Co., Ltd.";
                        break;

                    case 7666:
                        strVend = "China Telecommunication Technology Labs - Terminals";
                        break;

                    case 7682:
                        strVend = "GLOBEMASTER TECHNOLOGIES CO., LTD.";
                        break;

                    case 7696:
                        strVend = "Point Grey Research Inc.";
                        break;

                    case 7731:
                        strVend = "KOBIAN CANADA INC.";
                        break;

                    case 7751:
                        strVend = "HUNG TA H.T.ENTERPRISE CO., LTD.";
                        break;

                    case 7758:
                        strVend = "Etron Technology, Inc.";
                        break;

                    case 7795:
                        strVend = "COMLINK ELECTRONICS CO., LTD.";
                        break;

                    case 7818:
                        strVend = "HIBEST Electronic (DongGuan) Co., Ltd.";
                        break;

                    case 7825:
                        strVend = "Other World Computing";
                        break;

                    case 7863:
                        strVend = "WIN WIN PRECISION INDUSTRIAL CO., LTD.";
                        break;

                    case 7879:
                        strVend = "Gefen Inc.";
                        break;

                    case 7881:
                        strVend = "MOSER BAER INDIA LIMITED";
                        break;

                    case 7898:
                        strVend = "AIRTIES WIRELESS NETWORKS";
                        break;

                    case 7910:
                        strVend = "SHENZHEN EVERWIN PRECISION TECHNOLOGY CO., LTD.";
                        break;

                    case 7923:
                        strVend = "JIANGXI SHIP ELECTRONICS CO., LTD.";
                        break;

                    case 7976:
                        strVend = "Cal-Comp Electronics & Communications";
                        break;

                    case 7977:
                        strVend = "Analogix Semiconductor, Inc.";
                        break;

                    case 7989:
                        strVend = "Amphenol ShouhMin Industry (ShenZhen) Co., Ltd";
                        break;

                    case 7996:
                        strVend = "Chang Yang Electronics Company Ltd.";
                        break;

                    case 8053:
                        strVend = "Innostor Co., Ltd.";
                        break;

                    case 8073:
                        strVend = "Dongguan Goldconn Electronics Co., Ltd.";
                        break;

                    case 8074:
                        strVend = "Morning Star Industrial Co., Ltd.";
                        break;

                    case 8117:
                        strVend = "Unify GmbH & Co. KG";
                        break;

                    case 8137:
                        strVend = "NXP Semiconductors";
                        break;

                    case 8193:
                        strVend = "D-Link Corporation";
                        break;

                    case 8205:
                        strVend = "Belkin Electronic (Changzhou) Co., Ltd.";
                        break;

                    case 8220:
                        strVend = "Freeport Resources Enterprises Corp.";
                        break;

                    case 8232:
                        strVend = "DETAS TECHNOLOGY LTD.";
                        break;

                    case 8284:
                        strVend = "Shenzhen Tronixin Electronics Co., Ltd.";
                        break;

                    case 8294:
                        strVend = "Unicorn Electronics Components Co., Ltd.";
                        break;

                    case 8317:
                        strVend = "CESI Technology Co., Ltd.";
                        break;

                    case 8334:
                        strVend = "Luxshare-ICT";
                        break;

                    case 8341:
                        strVend = "CE LINK LIMITED";
                        break;

                    case 8342:
                        strVend = "Microconn Electronic Co., Ltd.";
                        break;

                    case 8367:
                        strVend = "Shenzhen CARVE Electronics Co., Ltd.";
                        break;

                    case 8384:
                        strVend = "FENGHUA KINGSUN CO., LTD.";
                        break;

                    case 8386:
                        strVend = "Sumitomo Electric Ind., Ltd., Optical Comm. R&D Lab";
                        break;

                    case 8430:
                        strVend = "Emotiva Audio Corp.";
                        break;

                    case 8439:
                        strVend = "XIMEA s.r.o.";
                        break;

                    case 8457:
                        strVend = "VIA Labs, Inc.";
                        break;

                    case 8492:
                        strVend = "Shenzhen Linoya Electronic Co., Ltd.";
                        break;

                    case 8493:
                        strVend = "Dong Guan City Wanhong Electric Co., Ltd.";
                        break;

                    case 8494:
                        strVend = "Amphenol AssembleTech (Xiamen) Co., Ltd.";
                        break;

                    case 8524:
                        strVend = "Y Soft Corporation";
                        break;

                    case 8550:
                        strVend = "JVC KENWOOD Corporation";
                        break;

                    case 8564:
                        strVend = "Transcend Information, Inc.";
                        break;

                    case 8566:
                        strVend = "TMC/Allion Test Labs";
                        break;

                    case 8584:
                        strVend = "CalDigit";
                        break;

                    case 8613:
                        strVend = "Genesis Technology USA, Inc.";
                        break;

                    case 8617:
                        strVend = "Saleae LLC";
                        break;

                    case 8627:
                        strVend = "Dongguan Teconn Electronics Technology Co., Ltd.";
                        break;

                    case 8644:
                        strVend = "Netcom Technology (HK) Limited";
                        break;

                    case 8659:
                        strVend = "Compupack Technology Co., Ltd.";
                        break;

                    case 8695:
                        strVend = "Wuerth-Elektronik eiSos GmbH & Co. KG";
                        break;

                    case 8709:
                        strVend = "3eYamaichi Electronics Co., Ltd.";
                        break;

                    case 8710:
                        strVend = "Wiretek International Investment Ltd.";
                        break;

                    case 8756:
                        strVend = "T-CONN PRECISION CORPORATION";
                        break;

                    case 8831:
                        strVend = "Northbay Test Systems Inc.";
                        break;

                    case 8839:
                        strVend = "Shenzhen Oversea Win Technology Co., Ltd.";
                        break;

                    case 8840:
                        strVend = "Dt&C (Digital Technology and Certification)";
                        break;

                    case 8842:
                        strVend = "Hotron Precision Electronic Ind. Corp.";
                        break;

                    case 8875:
                        strVend = "Trigence Semiconductor, Inc.";
                        break;

                    case 8888:
                        strVend = "Motorola Mobility Inc.";
                        break;

                    case 8904:
                        strVend = "Karming Electronic (Shenzhen) Co., Ltd.";
                        break;

                    case 8981:
                        strVend = "Avery Design Systems, Inc.";
                        break;

                    case 8983:
                        strVend = "Huawei Device Co., Ltd.";
                        break;

                    case 8993:
                        strVend = "iKingdom Corp. (d.b.a. iConnectivity)";
                        break;

                    case 9008:
                        strVend = "Tensorcom";
                        break;

                    case 9036:
                        strVend = "Zenverge Inc.";
                        break;

                    case 9048:
                        strVend = "Greenconn Corporation";
                        break;

                    case 9051:
                        strVend = "KangXiang Electronic Co., Ltd.";
                        break;

                    case 9130:
                        strVend = "IXT Systems International Ltd.";
                        break;

                    case 9132:
                        strVend = "Marunix Electron Limited";
                        break;

                    case 9184:
                        strVend = "BitifEye Digital Test Solutions GmbH";
                        break;

                    case 9216:
                        strVend = "Shenzhen ChuangYi Hardware Precision Mould Co., Ltd.";
                        break;

                    case 9223:
                        strVend = "Incasolution Co., Ltd.";
                        break;

                    case 9242:
                        strVend = "The Silanna Group Pty. Ltd.";
                        break;

                    case 9292:
                        strVend = "Minebea Co., Ltd.";
                        break;

                    case 9299:
                        strVend = "BAANTO";
                        break;

                    case 9300:
                        strVend = "Velosti Technology Limited";
                        break;

                    case 9338:
                        strVend = "Suzhou Jutze Technologies Co., Ltd";
                        break;

                    case 9355:
                        strVend = "SYNCONN INTERCONNECT INC.";
                        break;

                    case 9382:
                        strVend = "Shenzhen Pangngai Industrial Co., Ltd.";
                        break;

                    case 9390:
                        strVend = "Shenzhen Rapoo Technology Co., Ltd.";
                        break;

                    case 9422:
                        strVend = "Shenzhen Deren Electronic Co., Ltd.";
                        break;

                    case 9423:
                        strVend = "Lytro, Inc.";
                        break;

                    case 9424:
                        strVend = "Smith Micro Software, Inc.";
                        break;

                    case 9453:
                        strVend = "ZEN FACTORY GROUP (ASIA) LTD.";
                        break;

                    case 9481:
                        strVend = "Chain-In Electronic Co., Ltd.";
                        break;

                    case 9515:
                        strVend = "TOP Exactitude Industry (ShenZhen) Co., Ltd.";
                        break;

                    case 9525:
                        strVend = "ShenZhen Hogend Precision Technology Co., Ltd.";
                        break;

                    case 9527:
                        strVend = "Norel Systems Ltd.";
                        break;

                    case 9556:
                        strVend = "ASSA ABLOY AB";
                        break;

                    case 9589:
                        strVend = "Weida Hi-Tech Co., Ltd.";
                        break;

                    case 9593:
                        strVend = "Dongguan Wisechamp Electronic Co., Ltd.";
                        break;

                    case 9613:
                        strVend = "Sequans Communications";
                        break;

                    case 9636:
                        strVend = "ALGOLTEK, INC.";
                        break;

                    case 9642:
                        strVend = "Top Victory Investments Ltd. (HK)";
                        break;

                    case 9651:
                        strVend = "DongGuan Elinke Industrial Co., Ltd.";
                        break;

                    case 9679:
                        strVend = "Corning Cable Systems LLC";
                        break;

                    case 9714:
                        strVend = "Dongguan Jinyue Electronics Co., Ltd.";
                        break;

                    case 9723:
                        strVend = "RICOH IMAGING COMPANY, LTD.";
                        break;

                    case 9742:
                        strVend = "DongGuan HYX Industrial Co., Ltd.";
                        break;

                    case 9753:
                        strVend = "Advanced Silicon SA";
                        break;

                    case 9755:
                        strVend = "INTELLIGENT ENERGY, LTD.";
                        break;

                    case 9756:
                        strVend = "EISST Limited";
                        break;

                    case 9771:
                        strVend = "JXT Precision Electronics Technical Co., Ltd.";
                        break;

                    case 9779:
                        strVend = "Inno Audio & Video (HK) Limited";
                        break;

                    case 9841:
                        strVend = "Innovative Logic";
                        break;

                    case 9842:
                        strVend = "GoPro";
                        break;

                    case 9846:
                        strVend = "Basler AG";
                        break;

                    case 9896:
                        strVend = "UNIREX CORPORATION";
                        break;

                    case 9904:
                        strVend = "Zhejiang Senda Electronics Co., Ltd.";
                        break;

                    case 9917:
                        strVend = "Integral Memory Plc.";
                        break;

                    case 9919:
                        strVend = "Broadway System, Inc.";
                        break;

                    case 9973:
                        strVend = "Morning Star Digital Connector Co., Ltd.";
                        break;

                    case 9984:
                        strVend = "MITACHI CO., LTD.";
                        break;

                    case 9999:
                        strVend = "HGST, a Western Digital Company";
                        break;



                    // Any ID missing from both VIDlist and this table gets a fixed placeholder
                    // string. Callers can therefore always display the result but cannot tell an
                    // unknown ID apart from a real name without comparing the text.
                    default:
                        strVend = "Unknown Vendor ID";
                        break;
                }

            }
            catch(Exception ex)
            {
                // This logger call passes the exception as a separate argument, unlike the
                // string-concatenating calls elsewhere. After a failure the returned value is
                // whatever the switch had assigned, or "" if it threw first.
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetVendorInfo()", ex);
            }

            // Reached only when the list scan did not return early.
            return strVend;

        }

        /// <summary>
        /// Two-way mapping: 0 gives "Plug" and every other value, including negatives, gives
        /// "Receptacle".
        /// </summary>
        public static string GetCableTypeCtoPlugRecep(int ind)
        {
            string type = "";
            try
            {
                // Only zero is tested, so any non-zero bit pattern counts as a receptacle.
                if(ind == 0)
                    type = "Plug";
                else
                    type = "Receptacle";
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableTypeCtoPlugRecep()" + ex.ToString());
            }
            return type;
        }

        /// <summary>
        /// Turns a latency code into text. Codes 1 to 7 map to 10 ns steps, ending at "60ns -
        /// 70ns", and codes 8 to 10 map to 1000, 2000 and 3000 ns. Code 0 and anything above 10
        /// stay "Reserved".
        /// </summary>
        public static string GetCableLatency(int iCab)
        {
            // The default covers every code the switch does not list, so no default case is
            // needed.
            string retVal = "Reserved";
            try
            {
                // Cases fall on exact integer codes with no ranges, so for example code 11 gives
                // "Reserved" and not "3000ns".
                switch(iCab)
                {
                    case 1:
                        retVal = "10ns";
                        break;

                    case 2:
                        retVal = "10ns - 20ns";
                        break;

                    case 3:
                        retVal = "20ns - 30ns";
                        break;

                    case 4:
                        retVal = "30ns - 40ns";
                        break;

                    case 5:
                        retVal = "40ns - 50ns";
                        break;

                    case 6:
                        retVal = "50ns - 60ns";
                        break;

                    case 7:
                        retVal = "60ns - 70ns";
                        break;

                    // The text jumps from nanosecond ranges to single values from code 8 up, so
                    // the step between codes changes here.
                    case 8:
                        retVal = "1000ns";
                        break;

                    case 9:
                        retVal = "2000ns";
                        break;

                    case 10:
                        retVal = "3000ns";
                        break;
                }
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableLatency()" + ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Turns a 2-bit termination code into text: 0 and 1 mean both ends passive, without or
        /// with VCONN needed; 2 means one end active; 3 means both ends active. Other values give
        /// "Unknown", not "Reserved" as in the sibling helpers.
        /// </summary>
        public static string GetCableTerminationType(int iInd)
        {
            // A caller that tells unmapped codes apart by text must check for "Unknown" here.
            string retVal = "Unknown";

            try
            {
                switch(iInd)
                {
                    case 0:
                        retVal = "Both ends passive, VCONN not reqd";
                        break;

                    case 1:
                        retVal = "Both ends passive, VCONN reqd";
                        break;

                    case 2:
                        retVal = "One end active, one end passive, VCONN reqd";
                        break;

                    case 3:
                        retVal = "Both ends active, VCONN reqd";
                        break;
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableTerminationType()" + ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Maps a cable speed code with USB 3.1 naming: 0 USB 2.0 only, 1 Gen 1, 2 Gen 2. Code 3
        /// and anything higher give "Reserved".
        /// </summary>
        public static string GetCableSuperSpeedSupported(int iInd)
        {
            string retVal = "Reserved";

            try
            {
                switch(iInd)
                {
                    case 0:
                        retVal = "USB 2.0 only";
                        break;

                    case 0x1:
                        retVal = "USB 3.1 Gen 1";
                        break;

                    case 0x2:
                        retVal = "USB 3.1 Gen 2";
                        break;
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableSuperSpeedSupported()" + ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Maps the same kind of speed code with USB 3.2 / USB4 naming and one more defined value:
        /// 3 gives "[USB4] Gen3". Codes above 3 give "Reserved". Pick this helper or
        /// GetCableSuperSpeedSupported depending on which wording and code range the decoded object
        /// uses.
        /// </summary>
        public static string GetUSBHighestSpeed(int iInd)
        {
            string retVal = "Reserved";

            try
            {
                switch(iInd)
                {
                    case 0:
                        retVal = "[USB 2.0] only";
                        break;

                    case 0x1:
                        retVal = "[USB 3.2] Gen1";
                        break;

                    case 0x2:
                        retVal = "[USB 3.2] /[USB4] Gen2";
                        break;

                    case 0x3:
                        retVal = "[USB4] Gen3";
                        break;
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetUSBHighestSpeed()" + ex.ToString());
            }

            return retVal;
        }


        /// <summary>
        /// Maps a 3-bit power code to a range of milliwatts or microwatts. The value falls as the
        /// code rises: 0 is "&gt;10mw" and 6 is "&lt;50uw". Code 7 and anything higher give
        /// "Reserved". This helper has no try/catch, since a switch over UInt32 with string
        /// constants needs none.
        /// </summary>
        public static string GetU3_Power(UInt32 uiPowVal)
        {
            string retVal = "Reserved";

            // An unsigned argument means negative inputs cannot reach this switch, unlike the
            // int-based helpers.
            switch(uiPowVal)
            {
                case 0x0:
                    retVal = ">10mw";
                    break;

                case 1:
                    retVal = "5-10mw";
                    break;

                case 2:
                    retVal = "1-5mw";
                    break;

                case 3:
                    retVal = "0.5-1mw";
                    break;

                case 4:
                    retVal = "0.2-0.5mw";
                    break;

                case 5:
                    retVal = "50-200uw";
                    break;

                case 6:
                    retVal = "<50uw";
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Only 0 means "Supported"; every non-zero value, not just 1, gives "Not supported".
        /// </summary>
        public static string GetSBU_Compatibility(UInt32 uiSBUSupVal)
        {
            string retVal = "";

            // The test is against zero, so a value from a wider mask still falls into one of the
            // two results.
            if(uiSBUSupVal == 0)
            {
                retVal = "Supported";
            }
            else
            {
                retVal = "Not supported";
            }

            return retVal;
        }

        /// <summary>
        /// Two-way mapping: 0 gives "Passive" and any non-zero value gives "Active".
        /// </summary>
        public static string GetSBUType(UInt32 uiSBUVal)
        {
            string retVal = "";

            if(uiSBUVal == 0)
            {
                retVal = "Passive";
            }
            else
            {
                retVal = "Active";
            }

            return retVal;
        }
        /// <summary>
        /// Maps a cable current code: 1 gives "3A" and 2 gives "5A". Code 0, code 3 and anything
        /// else give "Reserved".
        /// </summary>
        public static string GetCableVbusCurrentHandlingCap(int ind)
        {
            string current = "Reserved";
            try
            {
                // Zero is not listed, so a zero code reports "Reserved" and not a current value.
                if(ind == 0x1)
                    current = "3A";
                else if(ind == 0x2)
                    current = "5A";
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableVbusCurrentHandlingCap()" + ex.ToString());
            }
            return current;
        }

        /// <summary>
        /// Maps a connector code to "TYPE-A", "TYPE-B" or "TYPE-C" for 0, 1 and 2. Any other code,
        /// such as 3, gives "Reserved".
        /// </summary>
        public static string GetCableTypeCtoTypeABC(int ind)
        {
            string type = "Reserved";
            try
            {
                // The checks run in order and the first match returns its name. Values outside 0
                // to 2 keep the default.
                if(ind == 0x00)
                    type = "TYPE-A";
                else if(ind == 0x01)
                    type = "TYPE-B";
                else if(ind == 0x2)
                    type = "TYPE-C";
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableTypeCtoTypeABC()" + ex.ToString());
            }
            return type;
        }

        /// <summary>
        /// Maps a 2-bit maximum-voltage code in 10 V steps: 0 gives 20V, 1 gives 30V, 2 gives 40V,
        /// 3 gives 50V. Values outside 0 to 3 keep "Reserved".
        /// </summary>
        public static string GetCableMaximumVbusVoltage(int ind)
        {
            string sVbusMaxVltg = "Reserved";
            try
            {
                // The mapping follows 20 + 10 × code, so code 2 gives 40V. The explicit if-chain
                // keeps out-of-range codes at "Reserved" instead of extrapolating past 50V.
                if(ind == 0)
                    sVbusMaxVltg = "20V";
                else if(ind == 1)
                    sVbusMaxVltg = "30V";
                else if(ind == 2)
                    sVbusMaxVltg = "40V";
                else if(ind == 3)
                    sVbusMaxVltg = "50V";
            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetCableVbusCurrentHandlingCap()" + ex.ToString());
            }
            return sVbusMaxVltg;
        }

        /// <summary>
        /// Maps a VCONN power code to watts: 0 gives 1W, 1 gives 1.5W, and 2 to 6 give 2W to 6W.
        /// Code 7 and anything else give "Unknown". The steps are not even: codes 0 to 2 differ by
        /// half a watt, and codes 2 to 6 by one watt.
        /// </summary>
        public static string GetAMA_VCONN_Power(int iInd)
        {
            string retVal = "Unknown";

            try
            {
                // Only exact codes 0 to 6 are matched, and the "Unknown" default covers the rest.
                switch(iInd)
                {
                    case 0:
                        retVal = "1W";
                        break;

                    case 1:
                        retVal = "1.5W";
                        break;

                    case 2:
                        retVal = "2W";
                        break;

                    case 3:
                        retVal = "3W";
                        break;

                    case 4:
                        retVal = "4W";
                        break;

                    case 5:
                        retVal = "5W";
                        break;

                    case 6:
                        retVal = "6W";
                        break;

                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetAMA_VCONN_Power()" + ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Maps a speed code with USB 3.1 naming like GetCableSuperSpeedSupported, plus code 3,
        /// which means "USB 2.0 Billboard only". Codes above 3 give "Reserved".
        /// </summary>
        public static string GetAMA_SuperSpeedSupported(int iInd)
        {
            string retVal = "Reserved";

            try
            {
                switch(iInd)
                {
                    case 0:
                        retVal = "USB 2.0 only";
                        break;

                    case 1:
                        retVal = "USB 3.1 Gen 1";
                        break;

                    case 2:
                        retVal = "USB 3.1 Gen 2";
                        break;

                    case 3:
                        retVal = "USB 2.0 Billboard only";
                        break;
                }

            }
            catch(Exception ex)
            {
                AppFrameWork.FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Space, "GetAMA_SuperSpeedSupported()" + ex.ToString());
            }

            return retVal;
        }
        /// <summary>
        /// Finds the first element in a single header whose PdoType matches. Headers from
        /// GetHeaderDetails can hold several Reserved elements, so a Reserved lookup returns the
        /// earliest one in list order: bit 4 when the revision field is below 2. Unlike the payload
        /// search, an exception is swallowed without logging and false is returned.
        /// </summary>
        public static bool TryGetHeaderMsgElement(PDOData data, PDOEnum element, out PDOElement retElement)
        {
            // retElement always has a value: a new default PDOElement when nothing matches or an
            // exception occurs.
            retElement = new PDOElement();
            bool rslt = false;
            try
            {             
                // Scans only this PDOData's elements, in insertion order, which for headers
                // follows the bit layout GetHeaderDetails builds.
                for (int i = 0; i < data.ElementList.Count; i++)
                {
                    if (data.ElementList[i].PdoType == element)
                    {
                        retElement = data.ElementList[i];
                        rslt = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            // True only when a matching element was found before any exception.
            return rslt;
        }

    }
}
