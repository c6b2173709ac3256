/*
 * Static helpers for decoding and building USB Power Delivery messages. GetHeaderDetails and
 * GetExtendedHeaderDetails split raw 16-bit headers into labelled PDOElement entries.
 * GetPD_MsgType and GetIntegerFromMessageType map between header type codes and MsgType values,
 * and GetPktHeader and GetRequestPayLoad run the other way to build outgoing header and Request
 * bytes. Many small lookups turn cable, VDM, alternate-mode and vendor codes into display strings,
 * and further methods handle number formatting, ADC scaling and searches over decoded packet
 * lists. The only state is a set of public static fields such as VIDlist and NO_DECIMAL_DIGITS;
 * most methods catch exceptions, log them and return a default.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SelvaDex
{
    /// <summary>
    /// Helper functions for PD module
    /// </summary>
    public static class UsbPDHelper
    {
        /// <summary>
        /// One C2LicenseInfo instance, created when the class is first used and held in a public
        /// static field. Reassigning it or changing its contents affects every caller in the
        /// process.
        /// </summary>
        public static C2LicenseInfo LicenseInfo = new C2LicenseInfo();
        /// <summary>
        /// Public static map from an integer key to a string. It is created empty here, and its
        /// contents are shared by all callers for the life of the process.
        /// </summary>
        public static Dictionary<int, string> VendorList = new Dictionary<int, string>();
        /// <summary>
        /// Vendor records that GetVendorInfo searches before its built-in table. A record matches
        /// when any of its values equals the vendor ID in decimal text, and its "name" entry is
        /// returned. While this list is empty, every lookup goes to the switch table.
        /// </summary>
        public static List<Dictionary<string, string>> VIDlist = new List<Dictionary<string, string>>();
        /// <summary>
        /// Shared static list of MetaDataElements. Entries added through this field are visible to
        /// every other user of the class.
        /// </summary>
        public static List<MetaDataElements> metaDataEle = new List<MetaDataElements>();
        /// <summary>
        /// Two separate static PDOData lists, one named for the DUT and one for the tester.
        /// Capability data for each side can therefore be held at the same time without one
        /// overwriting the other.
        /// </summary>
        public static List<PDOData> m_DUT_src_capList = new List<PDOData>();
        public static List<PDOData> m_Tester_src_capList = new List<PDOData>();
        public static int iExpLen_CW_to_EndofTimestamp = 18;
        /// <summary>
        /// Shared user-facing text asking for the test case to be re-run after an incomplete
        /// capture. Keeping it in one public field gives every caller the same wording.
        /// </summary>
        public static string m_IncompleteErrDesc = "Incomplete capture, please re-run the test case";
        /// <summary>
        /// Number of mantissa digits after the point used by FormatNumber. That method's fixed
        /// string offsets are all derived from this value through NO_DECIMAL_DIGITS + 5. With 8,
        /// the scientific string is 13 characters long for a one-digit exponent, so changing this
        /// field moves every index FormatNumber uses.
        /// </summary>
        public static int NO_DECIMAL_DIGITS = 8;
        /// <summary>
        /// Shared label text for packet numbering. It is a public static, so a change made by any
        /// caller is seen everywhere.
        /// </summary>
        public static string PacketDesc = "Packet#";
        /// <summary>
        /// Decodes header of the USB-PD packet
        /// </summary>
        /// <param name="uiHeader"></param>
        /// <param name="sopType"></param>
        /// <param name="msgType"></param>
        /// <returns></returns>
        public static PDOData GetHeaderDetails(UInt32 uiHeader, SOP_TYPE sopType, MsgType msgType)
        {

            // Created before the try so that a PDOData always comes back, even for a zero header
            // or when decoding throws. In those cases it may have no elements and no description.
            PDOData pdo = new PDOData("");
            try
            {
                // A zero header is treated as no header at all. The empty PDOData is returned
                // without PdoRawData, elements or description being set.
                if (uiHeader == 0) return pdo;
                // The full raw header is stored so callers can show or re-decode the original bits
                // alongside the split fields.
                pdo.PdoRawData = uiHeader;
                // Bits [7:6] carry the revision code. The code below treats 0 and 1 as revision
                // 2.0 or lower, 2 as revision 3 and 3 as reserved. Several later choices depend on
                // this value: the width of the type field, whether bit 4 is listed, and whether
                // bit 15 is typed as Extended.
                UInt32 specRev = (uiHeader >> 6) & 0x3;
                // Bit-range labels stored with each element for display. The type and bit-4 labels
                // are replaced further down for revision 3 headers, where the type field grows to
                // five bits.
                string parity_rn = "[3:0]";
                string extHeaderRn = "[4]";
                string portDataRn = "[5]";
                string specRevRn = "[7:6]";
                string portPowerRoleRn = "[8]";
                string msgIdRn = "[11:9]";
                string noOfDataObjRn = "[14:12]";
                string extendRn = "[15]";
                // The type field is read from bits [4:0] by default and narrowed to [3:0] for
                // revision codes 0 and 1. Example: header 0x1161 has revision code 1 (0x1161 >> 6
                // is 0x45, and 0x45 & 3 is 1), so its type is 0x1161 & 0x0F = 1.
                UInt32 parity = uiHeader & 0x1F;
                if (specRev <= 1)   // Rev2.0 or lower
                {
                    parity = uiHeader & 0x0F;
                }
                // Worked example, continuing with 0x1161: bit 4 is 0, bit 5 (data role) is 1 and
                // bit 8 (power role) is 1. Bits [11:9] (message ID) are 0, bits [14:12] (data
                // object count) are 1 and bit 15 is 0. Each field is masked to its own width, so
                // no neighbouring bits leak into it.
                UInt32 extHeader = (uiHeader >> 4) & 0x1;       // 1 bit
                UInt32 portData = (uiHeader >> 5) & 0x1;        // 1 bit
                UInt32 portPowerRole = (uiHeader >> 8) & 0x1;   // 1 bit
                UInt32 msgID = (uiHeader >> 9) & 0x7;           // 3 bits
                UInt32 noOfDO = (uiHeader >> 12) & 0x7;         // 3 bits
                UInt32 extended = (uiHeader >> 15) & 0x1;       // 1 bit


                // Any non-zero data object count marks a data message, and a count of 0 marks a
                // control message. 0x1161 carries one object, so it is labelled Data Message.
                string strDataObj = "";
                if (noOfDO == 0) strDataObj = "Control Message";
                else strDataObj = "Data Message";
                string specRevDesc;
                // Revision code 3 is shown as Reserved. Codes 0 to 2 print as the code plus one,
                // so 0x1161 (code 1) shows as Revision 2 and code 2 shows as Revision 3.
                if (specRev == 3)   // Reserved (Rev 4)
                {
                    specRevDesc = "Reserved";
                }
                else
                {
                    specRevDesc = "Revision " + (specRev + 1).ToString();
                }
                // For revision codes 2 and 3, the type mask is widened back to five bits and the
                // type label becomes [4:0]. The separate Reserved element for bit 4 is skipped for
                // these headers, because that bit is part of the type field.
                if (specRev >= 2)   // Rev 3
                {
                    parity_rn = "[4:0]";
                    extHeaderRn = "[5]";
                    extendRn = "[15]";
                    parity = uiHeader & 0x1F;
                }

                // Both role strings start empty and are filled by SOP type below. For non-SOP
                // packets, dataRoleDesc is always the NONE name.
                string pwrRoleDesc = "";
                string dataRoleDesc = "";
                // On SOP packets, bit 8 is the power role (0 Sink, 1 Source) and bit 5 the data
                // role (0 UFP, 1 DFP); 0x1161 decodes as Source and DFP. For any other SOP type,
                // bit 8 distinguishes DFP_UFP from CablePlug and no data role is decoded.
                if (sopType == SOP_TYPE.SOP)
                {
                    if (portPowerRole == 0)
                        pwrRoleDesc = Port_Power_Role.Sink.ToString();
                    else pwrRoleDesc = Port_Power_Role.Source.ToString();

                    if (portData == 0)
                        dataRoleDesc = PD_PORT_Type.UFP.ToString();
                    else dataRoleDesc = PD_PORT_Type.DFP.ToString();
                }
                else
                {
                    if (portPowerRole == 0)
                        pwrRoleDesc = Port_Power_Role.DFP_UFP.ToString();
                    else pwrRoleDesc = Port_Power_Role.CablePlug.ToString();

                    dataRoleDesc = PD_PORT_Type.NONE.ToString();
                }

                // Elements are appended in rising bit order. The Message_Type element takes its
                // description from the msgType argument, not from a name derived from the bits
                // here, so the caller must already have decoded the type.
                pdo.ElementList.Add(new PDOElement(PDOEnum.Message_Type, parity, (double)parity, msgType.ToString(), parity_rn, 0));
                // Bit 4 gets its own Reserved entry only below revision 3. For newer headers it is
                // already covered by the five-bit type value recorded just above.
                if (specRev < 2)    // Rev 2.0 only
                    pdo.ElementList.Add(new PDOElement(PDOEnum.Reserved, extHeader, (double)extHeader, "", extHeaderRn, 0));
                // On SOP packets, bit 5 is a Port_Data_Role element. For other SOP types the same
                // bit is stored as Reserved with the NONE description, so Port_Data_Role lookups
                // on those headers find nothing.
                if(sopType==SOP_TYPE.SOP)
                pdo.ElementList.Add(new PDOElement(PDOEnum.Port_Data_Role, portData, portData, dataRoleDesc, portDataRn));
                else pdo.ElementList.Add(new PDOElement(PDOEnum.Reserved, portData, portData, dataRoleDesc, portDataRn));
                // The spec revision element keeps the raw code (0 to 3) as its value; only the
                // description carries the "Revision N" text.
                pdo.ElementList.Add(new PDOElement(PDOEnum.Spec_Rev, specRev, (double)specRev, specRevDesc, specRevRn, 0));
                // Both branches record bit 8 as Port_Power_Role. They differ only in the
                // description prepared earlier and in which PDOElement constructor overload is
                // called.
                if (sopType == SOP_TYPE.SOP)
                    pdo.ElementList.Add(new PDOElement(PDOEnum.Port_Power_Role, portPowerRole, (double)portPowerRole, pwrRoleDesc, portPowerRoleRn, 0));
                else pdo.ElementList.Add(new PDOElement(PDOEnum.Port_Power_Role, portPowerRole, portPowerRole, pwrRoleDesc, portPowerRoleRn));
                // Message ID and data object count are stored as plain values. Only the count gets
                // a description, Control Message or Data Message.
                pdo.ElementList.Add(new PDOElement(PDOEnum.Message_ID, msgID, msgID, "", msgIdRn));
                pdo.ElementList.Add(new PDOElement(PDOEnum.No_of_Data_objects, noOfDO, noOfDO, strDataObj, noOfDataObjRn));
                // Bit 15 is typed as Extended only for revision code 2; for every other code it is
                // stored as Reserved. Callers that look up PDOEnum.Extended, as GetPdoDataListRev3
                // does, therefore find it only on revision 3 headers.
                if (specRev == 2)   // Rev 3
                    pdo.ElementList.Add(new PDOElement(PDOEnum.Extended, extended, extended, "", extendRn));
                else pdo.ElementList.Add(new PDOElement(PDOEnum.Reserved, extended, extended, "", "[15]"));

                // The description joins the caller's message type with the header padded to eight
                // hex digits. For example, SourceCap with header 0x1161 gives "SourceCap; Header =
                // 0x00001161".
                string decStr = msgType.ToString() + "; Header = " + GetHexString(uiHeader, 32);
                pdo.PdoDesc = decStr;
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the partly filled PDOData is still
                // returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetHeaderDetails()" + ex, 0);
            }
            return pdo;
        }

        /// <summary>
        /// Gets the PDO data list from the PD Payload
        /// </summary>
        /// <param name="pdoHdr"></param>
        /// <param name="sopType"></param>
        /// <param name="pdoList"></param>
        /// <param name="pdMsgType"></param>
        /// <param name="IsTestermsg"></param>
        /// <returns>PDO data as a list of PDO elements ; return null if Raw data is empty/null</returns>
        public static List<PDOData> GetPdoDataListRev3(PDOData pdoHdr, SOP_TYPE sopType, List<byte> pdoList, MsgType pdMsgType, bool IsTestermsg, PDMessage msg)
        {
            // Stays empty when decoding throws or when an extended message arrives with no payload
            // bytes, so callers always receive a list.
            List<PDOData> retPdList = new List<PDOData>();
            try
            {
               
                DecodePayload dp = new DecodePayload();
                // The Extended element of the already decoded header decides the path. A value of
                // 1 sends the payload to extended decoding, and anything else to ordinary data
                // object decoding.
                PDOElement pe = pdoHdr.GetPDOElement(PDOEnum.Extended, "");
                bool bIsExt = false;
                if (pe.ParamValue == 1) bIsExt = true;  // 1-Extended present, 0:Extended not present
                // Spec revision and power role are read from the same header. Only the standard
                // path below uses them.
                PDOElement spPdoElement = pdoHdr.GetPDOElement(PDOEnum.Spec_Rev, "");
                PDOElement prtrlPdoElement = pdoHdr.GetPDOElement(PDOEnum.Port_Power_Role, "");
                // Converts the raw power-role bit to an enum whose meaning depends on the SOP
                // type: Sink or Source on SOP, DFP_UFP or CablePlug on other SOP types.
                Port_Power_Role portPowRole = GetPD_Port_PowerRole(prtrlPdoElement.ParamValue, sopType);

                if (bIsExt)
                {
                    string decStr = "";
                    // Extended decoding needs at least one payload byte. With none, the result
                    // stays an empty list and nothing is decoded.
                    if (pdoList.Count >= 1)
                        {
                        // The extended path hands the whole header and raw byte list to
                        // DecodePayload, which works out chunking and sizes from them itself.
                        retPdList=dp.GetExtendedPdoDataList(pdMsgType, pdoHdr, pdoList, sopType, msg);
                        }
                    else
                    {
                        // This text is built up but never returned or logged, so an empty extended
                        // payload shows up to callers only as an empty list.
                        decStr += "Insufficient data to decode extended header";
                    }
                }
                else
                {
                    // The standard path passes DecodePayload the numeric revision code, the role
                    // derived above and whether the message came from the tester. DecodePayload
                    // returns one PDOData per data object.
                    retPdList = dp.GetPdoDataList(pdMsgType, pdoList, spPdoElement.ParamValue, portPowRole, IsTestermsg,msg);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and the list built so far is returned, which is empty unless
                // DecodePayload had already returned.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetPdoDataListRev3() -> ", e);
            }
            return retPdList;
        }

        /// <summary>
        /// Gets id of the packet type
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static int GetIntegerFromMessageType(MsgType msg)
        {
            // Message types not listed in any region give 0. Numbers repeat across regions:
            // SourceCap, Source_Cap_Extended and GoodCRC all give 1. The result is only meaningful
            // together with the message class, which GetPktHeader supplies through the data object
            // count and extended flag.
            int retVal = 0;
            #region Revision 2 or lower
            // Data message codes. These are the same numbers GetPD_MsgType decodes when the data
            // object count is non-zero, so encoding and decoding agree for these types.
            if (msg == MsgType.SourceCap) retVal = 1;
            else if (msg == MsgType.Request) retVal = 2;
            else if (msg == MsgType.BIST) retVal = 3;
            else if (msg == MsgType.SinkCap) retVal = 4;
            else if (msg == MsgType.Battery_Status) retVal = 5;
            else if (msg == MsgType.Alert) retVal = 6;
            else if (msg == MsgType.Get_Country_Info) retVal = 7;
            else if (msg == MsgType.VendorDefined) retVal = 0xF;
            #endregion
            #region Extended MsgType
            else if (msg == MsgType.Source_Cap_Extended) retVal = 1;
            else if (msg == MsgType.Status) retVal = 2;
            else if (msg == MsgType.Get_Battery_Cap) retVal = 3;
            else if (msg == MsgType.Get_Battery_Status) retVal = 4;
            else if (msg == MsgType.Battery_Capabilities) retVal = 5;
            else if (msg == MsgType.Get_Manufacturer_Info) retVal = 6;
            else if (msg == MsgType.Manufacturer_Info) retVal = 7;
            else if (msg == MsgType.Security_Request) retVal = 8;
            else if (msg == MsgType.Security_Response) retVal = 9;
            else if (msg == MsgType.Firmware_Update_Request) retVal = 10;
            else if (msg == MsgType.Firmware_Update_Response) retVal = 11;
            else if (msg == MsgType.PPS_Status) retVal = 12;
            else if (msg == MsgType.Country_Info) retVal = 13;
            else if (msg == MsgType.Country_Codes) retVal = 14;
            else if (msg == MsgType.Sink_Cap_Extended) retVal = 15;
            else if (msg == MsgType.Extended_Control) retVal = 16;
            else if (msg == MsgType.EPR_Source_Capabilities) retVal = 17;
            else if (msg == MsgType.EPR_Sink_Caps) retVal = 18;
            #endregion
            #region Control Message Types
            // This starts a new if chain rather than continuing with else-if. A data or extended
            // type matched above keeps its value, because it equals none of these control types,
            // so the result is the same as a single chain. Control codes jump from 13 to 16,
            // leaving 14 and 15 unassigned.
            if (msg == MsgType.GoodCRC) retVal = 1;
            else if (msg == MsgType.GotoMin) retVal = 2;
            else if (msg == MsgType.Accept) retVal = 3;
            else if (msg == MsgType.Reject) retVal = 4;
            else if (msg == MsgType.Ping) retVal = 5;
            else if (msg == MsgType.PS_RDY) retVal = 6;
            else if (msg == MsgType.Get_Source_Cap) retVal = 7;
            else if (msg == MsgType.Get_Sink_Cap) retVal = 8;
            else if (msg == MsgType.DR_Swap) retVal = 9;
            else if (msg == MsgType.PR_Swap) retVal = 10;
            else if (msg == MsgType.VCONN_Swap) retVal = 11;
            else if (msg == MsgType.Wait) retVal = 12;
            else if (msg == MsgType.SoftReset) retVal = 13;
            else if (msg == MsgType.Not_Supported) retVal = 16;
            else if (msg == MsgType.Get_SourceCap_Extended) retVal = 17;
            else if (msg == MsgType.Get_Status) retVal = 18;
            else if (msg == MsgType.FR_Swap) retVal = 19;
            else if (msg == MsgType.Get_PPS_Status) retVal = 20;
            else if (msg == MsgType.Get_Country_Codes) retVal = 21;
            else if (msg == MsgType.Get_Sink_Cap_Ext) retVal = 22;


            #endregion
            // Example: Get_Status returns 18 and Request returns 2. An unlisted type, such as
            // Unknown, returns 0.
            return retVal;
        }

        /// <summary>
        /// Gets the description of the given packet
        /// </summary>
        /// <param name="pkt"></param>
        /// <param name="pdoList"></param>
        /// <returns></returns>
        public static string GetPayloadDesc(MsgType pkt, List<PDOData> pdoList)
        {
            // Stays empty when the list is empty or an exception occurs, so callers always get a
            // string.
            string decStr = "";
            try
            {
                // An empty list skips all work. A null list throws inside the try and is logged,
                // and the result stays empty.
                if (pdoList.Count > 0)
                {
                    // Capability messages hold one PDO per offered supply. Every description is
                    // appended followed by "; ", which leaves a trailing separator: PDOs described
                    // "A" and "B" give "A; B; ".
                    if (pkt == MsgType.SourceCap || pkt == MsgType.SinkCap || pkt == MsgType.EPR_Source_Capabilities || pkt == MsgType.EPR_Sink_Caps)
                    {
                        for (int i = 0; i < pdoList.Count; i++)
                        {
                            decStr += pdoList[i].PdoDesc + "; ";
                        }
                    }
                    else
                    {
                        // Every other message type uses only the first PDO's description. The rest
                        // of the list is ignored.
                        decStr = pdoList[0].PdoDesc;
                        // Handle for (string (string(0x88)) desc
                        string temp = pdoList[0].PdoDesc;
                        // Everything from the first "0x" onward is cut off, along with any
                        // trailing hex. "Discover ID 0x1234" becomes "Discover ID " with its
                        // trailing space kept. A description with no "0x" is returned unchanged.
                        if (temp.Contains("0x"))
                        {
                            int index = temp.IndexOf("0x");
                            temp = temp.Remove(index);
                        }
                        decStr = temp;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetPayloadDesc()" + e, 0);
            }
            return decStr;
        }


        /// <summary>
        /// Gets the VDM command type description
        /// </summary>
        /// <param name="vdmType"></param>
        /// <returns></returns>
        public static string GetVDMCommandTypeDesc(VDM_CMD_Type vdmType)
        {
            // Maps the four VDM command types and UNKNOWN to short labels. Any other enum value
            // leaves the empty string.
            string vdmCmdTypeStr = "";
            try
            {
                if (vdmType == VDM_CMD_Type.Initiator)
                    vdmCmdTypeStr = "INIT";
                else if (vdmType == VDM_CMD_Type.Responder_ACK)
                    vdmCmdTypeStr = "ACK";
                else if (vdmType == VDM_CMD_Type.Responder_BUSY)
                    vdmCmdTypeStr = "BUSY";
                else if (vdmType == VDM_CMD_Type.Responder_NAK)
                    vdmCmdTypeStr = "NAK";
                else if (vdmType == VDM_CMD_Type.UNKNOWN)
                    vdmCmdTypeStr = "UNKNOWN";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVDMCommandTypeDesc()" + e, 0);
            }
            return vdmCmdTypeStr;
        }


        /// <summary>
        /// Gets the enum Msgtype from the give integer value
        /// </summary> 
        /// <param name="iMsgVal"></param>
        /// <param name="iDataObjCnt"></param>
        /// <param name="iSpecRev"></param>
        /// <param name="iExtended"></param>
        /// <returns></returns>
        public static MsgType GetPD_MsgType(UInt32 iMsgVal, UInt32 iDataObjCnt, UInt32 iSpecRev, UInt32 iExtended)
        {
            // Starts at Unknown, which survives only if an exception stops the chains below. On
            // every normal path the base table sets at least Reserved.
            MsgType msgType = MsgType.Unknown;

            try
            {
                #region RevisionType

                // Base table. A zero data object count selects control codes 1 to 13; any other
                // count selects data codes 1 to 4 and 15. Unlisted codes become Reserved, so on
                // this path Unknown is never returned.
                if (iDataObjCnt == 0)
                {
                    if (iMsgVal == 1) msgType = MsgType.GoodCRC;
                    else if (iMsgVal == 2) msgType = MsgType.GotoMin;
                    else if (iMsgVal == 3) msgType = MsgType.Accept;
                    else if (iMsgVal == 4) msgType = MsgType.Reject;
                    else if (iMsgVal == 5) msgType = MsgType.Ping;
                    else if (iMsgVal == 6) msgType = MsgType.PS_RDY;
                    else if (iMsgVal == 7) msgType = MsgType.Get_Source_Cap;
                    else if (iMsgVal == 8) msgType = MsgType.Get_Sink_Cap;
                    else if (iMsgVal == 9) msgType = MsgType.DR_Swap;
                    else if (iMsgVal == 10) msgType = MsgType.PR_Swap;
                    else if (iMsgVal == 11) msgType = MsgType.VCONN_Swap;
                    else if (iMsgVal == 12) msgType = MsgType.Wait;
                    else if (iMsgVal == 13) msgType = MsgType.SoftReset;
                    else msgType = MsgType.Reserved;
                }
                else
                {
                    // Example: code 1 with two data objects gives SourceCap, and code 15 gives
                    // VendorDefined. Code 5 gives Reserved here unless the revision 3 table below
                    // replaces it.
                    if (iMsgVal == 1) msgType = MsgType.SourceCap;
                    else if (iMsgVal == 2) msgType = MsgType.Request;
                    else if (iMsgVal == 3) msgType = MsgType.BIST;
                    else if (iMsgVal == 4) msgType = MsgType.SinkCap;
                    else if (iMsgVal == 0xF) msgType = MsgType.VendorDefined;
                    else msgType = MsgType.Reserved;

                }

                #region RevHigher

                // Revision codes 2 and 3 overlay the base result. New control codes 16 to 24 and
                // data codes 5 to 12 replace it, and codes not listed keep the base value, so
                // control code 3 is still Accept.
                if (iSpecRev >= 2)      // Rev 3
                {
                    if (iDataObjCnt == 0)
                    {
                        if (iMsgVal == 16) msgType = MsgType.Not_Supported;
                        else if (iMsgVal == 17) msgType = MsgType.Get_SourceCap_Extended;
                        else if (iMsgVal == 18) msgType = MsgType.Get_Status;
                        else if (iMsgVal == 19) msgType = MsgType.FR_Swap;
                        else if (iMsgVal == 20) msgType = MsgType.Get_PPS_Status;
                        else if (iMsgVal == 21) msgType = MsgType.Get_Country_Codes;
                        else if (iMsgVal == 22) msgType = MsgType.Get_Sink_Cap_Ext;
                        else if (iMsgVal == 23) msgType = MsgType.Get_Source_Info;
                        else if (iMsgVal == 24) msgType = MsgType.Get_Revision;
                    }
                    else
                    {
                        // Example: code 6 with one data object and revision code 2 gives Alert.
                        // The same bits with revision code 1 never reach this block and stay
                        // Reserved.
                        if (iMsgVal == 5) msgType = MsgType.Battery_Status;
                        else if (iMsgVal == 6) msgType = MsgType.Alert;
                        else if (iMsgVal == 7) msgType = MsgType.Get_Country_Info;
                        else if (iMsgVal == 8) msgType = MsgType.Enter_USB;
                        else if (iMsgVal == 9) msgType = MsgType.EPR_Request;
                        else if (iMsgVal == 10) msgType = MsgType.EPR_Mode;
                        else if (iMsgVal == 11) msgType = MsgType.Source_Info;
                        else if (iMsgVal == 12) msgType = MsgType.Revision;
                    }
                    // A set extended bit overrides both earlier results, whatever the data object
                    // count. Code 1 with two objects, revision code 2 and extended 1 gives
                    // Source_Cap_Extended rather than SourceCap. The extended bit is ignored below
                    // revision 3 because this check sits inside that block.
                    if (iExtended == 1)
                    {
                        // Code 0 and any unlisted code, such as 19 or 29, become Reserved. Code 30
                        // is the only value above 18 that maps to a named type.
                        if (iMsgVal == 0) msgType = MsgType.Reserved;
                        else if (iMsgVal == 1) msgType = MsgType.Source_Cap_Extended;
                        else if (iMsgVal == 2) msgType = MsgType.Status;
                        else if (iMsgVal == 3) msgType = MsgType.Get_Battery_Cap;
                        else if (iMsgVal == 4) msgType = MsgType.Get_Battery_Status;
                        else if (iMsgVal == 5) msgType = MsgType.Battery_Capabilities;
                        else if (iMsgVal == 6) msgType = MsgType.Get_Manufacturer_Info;
                        else if (iMsgVal == 7) msgType = MsgType.Manufacturer_Info;
                        else if (iMsgVal == 8) msgType = MsgType.Security_Request;
                        else if (iMsgVal == 9) msgType = MsgType.Security_Response;
                        else if (iMsgVal == 10) msgType = MsgType.Firmware_Update_Request;
                        else if (iMsgVal == 11) msgType = MsgType.Firmware_Update_Response;
                        else if (iMsgVal == 12) msgType = MsgType.PPS_Status;
                        else if (iMsgVal == 13) msgType = MsgType.Country_Info;
                        else if (iMsgVal == 14) msgType = MsgType.Country_Codes;
                        else if (iMsgVal == 15) msgType = MsgType.Sink_Cap_Extended;
                        else if (iMsgVal == 16) msgType = MsgType.Extended_Control;
                        else if (iMsgVal == 17) msgType = MsgType.EPR_Source_Capabilities;
                        else if (iMsgVal == 18) msgType = MsgType.EPR_Sink_Caps;
                        else if (iMsgVal == 30) msgType = MsgType.Vendor_Defined_Extended;
                        else msgType = MsgType.Reserved;
                    }
                }
                #endregion

                #endregion
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetPD_MsgType()" + e, 0);
            }
            // Callers get Reserved or a named type in normal use, and Unknown only after a logged
            // exception.
            return msgType;
        }

        /// <summary>
        /// Gets the enum VDM command
        /// </summary>
        /// <param name="uiVdmCmd"></param>
        /// <returns></returns>
        public static VDM_CMD GetVDMCommandEnum(UInt32 uiVdmCmd)
        {
            // Codes outside 1 to 0x1F, including 0 and anything from 0x20 up, keep this Reserved
            // default.
            VDM_CMD vdm_cmd = VDM_CMD.Reserved;
            try
            {
                // Codes 1 to 6 map one-to-one to the standard structured VDM commands, from
                // Discover_ID to Attention.
                if (uiVdmCmd == 0x01)
                {
                    vdm_cmd = VDM_CMD.Discover_ID;
                }
                else if (uiVdmCmd == 0x02)
                {
                    vdm_cmd = VDM_CMD.Discover_SVID;
                }
                else if (uiVdmCmd == 0x03)
                {
                    vdm_cmd = VDM_CMD.Discover_Mode;
                }
                else if (uiVdmCmd == 0x04)
                {
                    vdm_cmd = VDM_CMD.Enter_Mode;
                }
                else if (uiVdmCmd == 0x05)
                {
                    vdm_cmd = VDM_CMD.Exit_Mode;
                }
                else if (uiVdmCmd == 0x06)
                {
                    vdm_cmd = VDM_CMD.Attention;
                }
                else if (uiVdmCmd >= 0x7 && uiVdmCmd <= 0xF)
                {
                    // Codes 0x07 to 0x0F are set to Reserved explicitly, which gives the same
                    // result as the default.
                    vdm_cmd = VDM_CMD.Reserved;
                }
                else if (uiVdmCmd >= 0x10 && uiVdmCmd <= 0x1F)
                {
                    // This value is always replaced below, because each code from 0x10 to 0x1F is
                    // handled by one of the three inner branches.
                    vdm_cmd = VDM_CMD.SVID_Specific_18;
                    // 0x10 and 0x11 map to named members. Codes 0x12 to 0x1F are cast straight to
                    // VDM_CMD, so their result depends on the enum having members whose numeric
                    // values equal those codes. 0x12 becomes whatever member has value 18.
                    if (uiVdmCmd == 0x10)
                    {
                        vdm_cmd = VDM_CMD.DP_StatusUpdate;
                    }
                    else if (uiVdmCmd == 0x11)
                    {
                        vdm_cmd = VDM_CMD.DP_Configure;
                    }
                    else
                        vdm_cmd = (VDM_CMD)uiVdmCmd;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVDMCommandEnum()" + e, 0);
            }
            // Exceptions are logged and whatever value had been set is returned, which is Reserved
            // at the latest.
            return vdm_cmd;
        }

        /// <summary>
        ///  Gets the port power role
        /// </summary>
        /// <param name="uprtrl">Port power role (This can be power role or Data Role) based on SOP type</param>
        /// <param name="soptyp"></param>
        /// <returns>Port power role enum</returns>
        public static Port_Power_Role GetPD_Port_PowerRole(UInt32 uprtrl, SOP_TYPE soptyp)
        {
            // NONE is the result for any value other than 0 or 1, so a caller passing an unmasked
            // field gets NONE rather than an error.
            Port_Power_Role role = Port_Power_Role.NONE;
            try
            {
                // The bit means different things depending on SOP type, matching GetHeaderDetails.
                // On SOP, 0 is Sink and 1 is Source; on other SOP types, 0 is DFP_UFP and 1 is
                // CablePlug.
                if (soptyp == SOP_TYPE.SOP)
                {
                    if (uprtrl == 0)
                        role = Port_Power_Role.Sink;
                    else if (uprtrl == 1)
                        role = Port_Power_Role.Source;
                }
                else
                {
                    if (uprtrl == 0)
                        role = Port_Power_Role.DFP_UFP;
                    else if (uprtrl == 1)
                        role = Port_Power_Role.CablePlug;
                }

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetPD_Port_Role()" + e, 0);
            }
            return role;
        }


        /// <summary>
        /// Get Spec Revision
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string GetSpecRevision(int Value)
        {
            // Maps the two-bit header code to decimal text: 0 gives 1.0, 1 gives 2.0 and 2 gives
            // 3.0. Code 3, and any other integer including negatives, gives Reserved.
            // GetHeaderDetails instead prints Revision N+1 for the same code.
            string strSpecRev = string.Empty;
            try
            {
                if (Value == 0)
                    strSpecRev = "Revision 1.0";
                else if (Value == 1)
                    strSpecRev = "Revision 2.0";
                else if (Value == 2)
                    strSpecRev = "Revision 3.0";
                else
                    strSpecRev = "Reserved";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetSpecRevision()" + e, 0);
            }
            return strSpecRev;
        }


        /// <summary>
        /// Get supply type
        /// </summary>
        /// <param name="uiVal"></param>
        /// <returns></returns>
        public static PowerSupplyType GetSupplyType(UInt32 uiVal)
        {
            // AVS is returned for any value above 3. The PDO supply-type field is two bits wide,
            // so callers that pass the masked field always get one of the four listed types.
            PowerSupplyType supply = PowerSupplyType.AVS;
            try
            {
                if (uiVal == 0)
                    supply = PowerSupplyType.Fixed;
                else if (uiVal == 1)
                    supply = PowerSupplyType.Battery;
                else if (uiVal == 2)
                    supply = PowerSupplyType.Variable;
                else if (uiVal == 3)        // Serves for SPR/EPR PPS & EPR_AVS
                    supply = PowerSupplyType.Augmented_PDO;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetSupplyType()" + e, 0);
            }
            return supply;
        }


        #region Cable Description

        /// <summary>
        /// Get Cable_Type C to Type-A/Type-B
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetCableTypeCtoTypeABC(int ind)
        {
            // Codes 0 to 3 name the connector type; any other value stays Reserved.
            string strVal = "Reserved";
            try
            {
                if (ind == 0)
                    strVal = "TYPE-A";
                else if (ind == 1)
                    strVal = "TYPE-B";
                else if (ind == 2)
                    strVal = "TYPE-C";
                else if (ind == 3)
                    strVal = "Captive";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableTypeCtoTypeABC()" + e, 0);
            }
            return strVal;
        }


        /// <summary>
        /// Get cable plug
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetCableTypeCtoPlugRecep(int ind)
        {
            // Codes 0 and 1 are Reserved here, and 2 and 3 match GetCableTypeCtoTypeABC. Values
            // outside 0 to 3 return an empty string rather than Reserved.
            string strVal = "";
            try
            {
                if (ind == 0 || ind == 1)
                    strVal = "Reserved";
                else if (ind == 2)
                    strVal = "TYPE-C";
                else if (ind == 3)
                    strVal = "Captive";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableTypeCtoPlugRecep()" + e, 0);
            }
            return strVal;
        }


        /// <summary>
        /// Get cable latency
        /// </summary>
        /// <param name="iCab"></param>
        /// <returns></returns>
        public static string GetCableLatency(int iCab)
        {
            // Code 0 and codes above 10 stay Reserved. Codes 1 to 7 are 10 ns bands, and codes 8
            // to 10 step in 1000 ns units.
            string ret = "Reserved";
            try
            {
                switch (iCab)
                {
                    case 1: ret = "10ns"; break;
                    case 2: ret = "10ns - 20ns"; break;
                    case 3: ret = "20ns - 30ns"; break;
                    case 4: ret = "30ns - 40ns"; break;
                    case 5: ret = "40ns - 50ns"; break;
                    case 6: ret = "50ns - 60ns"; break;
                    case 7: ret = "60ns - 70ns"; break;
                    case 8: ret = "1000ns"; break;
                    case 9: ret = "2000ns"; break;
                    case 10: ret = "3000ns"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableLatency()" + e, 0);
            }
            return ret;
        }


        /// <summary>
        /// Get cable termination type
        /// </summary>
        /// <param name="iInd"></param>
        /// <returns></returns>
        public static string GetCableTerminationType(int iInd)
        {
            // Codes 0 to 3 say which ends are active and whether VCONN is needed. Other values
            // return Unknown rather than Reserved.
            string ret = "Unknown";
            try
            {
                switch (iInd)
                {
                    case 0: ret = "Both ends passive, VCONN not reqd"; break;
                    case 1: ret = "Both ends passive, VCONN reqd"; break;
                    case 2: ret = "One end active, one end passive, VCONN reqd"; break;
                    case 3: ret = "Both ends active, VCONN reqd"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableTerminationType()" + e, 0);
            }
            return ret;
        }


        /// <summary>
        /// Get cable superspeed
        /// </summary>
        /// <param name="iInd"></param>
        /// <returns></returns>
        public static string GetCableSuperSpeedSupported(int iInd)
        {
            // Codes 0 to 2 name the highest supported USB signalling level; 3 and above stay
            // Reserved. GetAMA_SuperSpeedSupported shares 0 to 2 and also defines 3.
            string ret = "Reserved";
            try
            {
                switch (iInd)
                {
                    case 0: ret = "USB 2.0 only"; break;
                    case 1: ret = "USB 3.1 Gen 1"; break;
                    case 2: ret = "USB 3.1 Gen 2"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableSuperSpeedSupported()" + e, 0);
            }
            return ret;
        }


        /// <summary>
        /// Get cable Vbus current handling cap
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetCableVbusCurrentHandlingCap(int ind)
        {
            // Only codes 1 and 2 are defined, as 3A and 5A. Code 0, code 3 and all others return
            // Reserved.
            string strVal = "Reserved";
            try
            {
                if (ind == 1)
                    strVal = "3A";
                else if (ind == 2)
                    strVal = "5A";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableVbusCurrentHandlingCap()" + e, 0);
            }
            return strVal;
        }


        /// <summary>
        /// Get cable Max Vbus voltage
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetCableMaximumVbusVoltage(int ind)
        {
            // Each step in the code adds 10 V to 20 V: 0 gives 20V, 1 gives 30V, up to 3 giving
            // 50V. Other values stay Reserved.
            string strVal = "Reserved";
            try
            {
                if (ind == 0)
                    strVal = "20V";
                else if (ind == 1)
                    strVal = "30V";
                else if (ind == 2)
                    strVal = "40V";
                else if (ind == 3)
                    strVal = "50V";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetCableVbusCurrentHandlingCap()" + e, 0);
            }
            return strVal;
        }


        /// <summary>
        /// Get SBU type
        /// </summary>
        /// <param name="uiSBUVal"></param>
        /// <returns></returns>
        public static string GetSBUType(UInt32 uiSBUVal)
        {
            string typestr = "";
            // Any non-zero value counts as Active, not only 1.
            if (uiSBUVal == 0)
                typestr = "Passive";
            else
                typestr = "Active";
            return typestr;
        }


        /// <summary>
        /// Get SBU compatibility
        /// </summary>
        /// <param name="uiSBUSupVal"></param>
        /// <returns></returns>
        public static string GetSBU_Compatibility(UInt32 uiSBUSupVal)
        {
            string str = "";
            // The sense is inverted: 0 means Supported and any other value means Not supported.
            if (uiSBUSupVal == 0)
                str = "Supported";
            else
                str = "Not supported";
            return str;
        }


        /// <summary>
        /// Get USB3 power
        /// </summary>
        /// <param name="uiPowVal"></param>
        /// <returns></returns>
        public static string GetU3_Power(UInt32 uiPowVal)
        {
            string str = "Reserved";
            // Codes 0 to 6 step down from above 10 mW to below 50 µW; 7 and above stay Reserved.
            // This method has no try block, and a switch over integer constants has nothing in it
            // that throws.
            switch (uiPowVal)
            {
                case 0x0:
                    str = ">10mw";
                    break;
                case 0x1:
                    str = "5-10mw";
                    break;
                case 0x2:
                    str = "1-5mw";
                    break;
                case 0x3:
                    str = "0.5-1mw";
                    break;
                case 0x4:
                    str = "0.2-0.5mw";
                    break;
                case 0x5:
                    str = "50-200uw";
                    break;
                case 0x6:
                    str = "<50uw";
                    break;
            }
            return str;
        }

        #endregion

        /// <summary>
        /// reverse bits
        /// </summary>
        /// <param name="iInput"></param>
        /// <param name="iNoOfBits"></param>
        /// <returns></returns>
        public static UInt32 ReverseNumber(uint iInput, int iNoOfBits)
        {
            // Mirrors the lowest iNoOfBits bits: bit i moves to bit iNoOfBits-1-i, and higher
            // input bits are dropped. Input 0b0011 with 4 bits gives 0b1100 (12); input 1 with 3
            // bits gives 0b100 (4).
            UInt32 retValue = 0;
            try
            {
                // iCntr counts down from the top position while i counts up from the bottom, so
                // each pass copies one bit across the middle. With iNoOfBits 0 or less the loop
                // never runs and 0 is returned.
                int iCntr = iNoOfBits - 1;
                for (int i = 0; i < iNoOfBits; i++)
                {
                    UInt32 val = (iInput >> i) & 0x1;
                    retValue |= (val << iCntr);
                    iCntr--;
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ModuleHelper : ReverseNumber() : ", ex);
            }
            return retValue;
        }

        /// <summary>
        /// Get VCONN power
        /// </summary>
        /// <param name="iInd"></param>
        /// <returns></returns>
        public static string GetAMA_VCONN_Power(int iInd)
        {
            // Codes 0 to 6 map to power levels from 1W to 6W. Code 7 and any other value return
            // Unknown.
            string ret = "Unknown";
            try
            {
                switch (iInd)
                {
                    case 0: ret = "1W"; break;
                    case 1: ret = "1.5W"; break;
                    case 2: ret = "2W"; break;
                    case 3: ret = "3W"; break;
                    case 4: ret = "4W"; break;
                    case 5: ret = "5W"; break;
                    case 6: ret = "6W"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetAMA_VCONN_Power()" + e, 0);
            }
            return ret;
        }


        /// <summary>
        /// Gets superspeed support
        /// </summary>
        /// <param name="iInd"></param>
        /// <returns></returns>
        public static string GetAMA_SuperSpeedSupported(int iInd)
        {
            // Matches GetCableSuperSpeedSupported for codes 0 to 2 and adds code 3 for a
            // billboard-only device. Values above 3 stay Reserved.
            string ret = "Reserved";
            try
            {
                switch (iInd)
                {
                    case 0: ret = "USB 2.0 only"; break;
                    case 1: ret = "USB 3.1 Gen 1"; break;
                    case 2: ret = "USB 3.1 Gen 2"; break;
                    case 3: ret = "USB 2.0 Billboard only"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetAMA_SuperSpeedSupported()" + e, 0);
            }
            return ret;
        }


        /// <summary>
        /// Gets the VDM Version
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetVDMVersion(int ind)
        {
            // Only code 0 is named. Every other value, including 1, is Reserved.
            string retVal = "Reserved";
            try
            {
                if (ind == 0)
                    retVal = "Version 1.0";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVDMVersion()" + e, 0);
            }
            return retVal;
        }


        /// <summary>
        /// Gets Product type for DFP device
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetProductTypeDFP(int ind)
        {
            // Codes 0 to 4 are named. Any other value reaches the final else, which returns
            // "Reserved " with a trailing space. The "Reserved" default without the space survives
            // only if an exception occurs, so string comparisons must allow for the space.
            string strPT = "Reserved";
            try
            {
                if (ind == 0)
                    strPT = "Undefined";
                else if (ind == 1)
                    strPT = "PDUSB Hub";
                else if (ind == 2)
                    strPT = "PDUSB Host";
                else if (ind == 3)
                    strPT = "Power Brick";
                else if (ind == 4)
                    strPT = "Alt Mode Controller";
                else strPT = "Reserved ";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetProductType()" + e, 0);
            }
            return strPT;
        }


        /// <summary>
        /// Gets product type for UFP device
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetProductTypeUFP(int ind)
        {
            // Codes 0, 1, 2 and 5 are named. Codes 3, 4 and every other value return "Reserved "
            // with a trailing space, as in GetProductTypeDFP.
            string strPT = "Reserved";
            try
            {
                if (ind == 0)
                    strPT = "Undefined";
                else if (ind == 1)
                    strPT = "PDUSB Hub";
                else if (ind == 2)
                    strPT = "PDUSB Peripheral";
                else if (ind == 5)
                    strPT = "Alt Mode Adaptor";
                else strPT = "Reserved ";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetProductType()" + e, 0);
            }
            return strPT;
        }


        /// <summary>
        /// Gets product type for passive/active cable/active cable
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetProductTypeCable_Plug(int ind)
        {
            // Only 0, 3 and 4 are named. Codes 1, 2 and all others return "Reserved " with a
            // trailing space.
            string strPT = "Reserved";
            try
            {
                if (ind == 0)
                    strPT = "Undefined";
                else if (ind == 3)
                    strPT = "Passive Cable";
                else if (ind == 4)
                    strPT = "Active Cable";
                else strPT = "Reserved ";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetProductType()" + e, 0);
            }
            return strPT;
        }


        /// <summary>
        /// Get DP device type
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetDPDevType(int ind)
        {
            // 0 means Source and every other value means Sink, so an unexpected code is shown as
            // Sink rather than rejected.
            string str = "";
            try
            {
                if (ind == 0)
                    str = "Source";
                else
                    str = "Sink";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetDPDevType()" + e, 0);
            }
            return str;
        }


        /// <summary>
        /// Gets DP lane count
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetDPLaneCount(int ind)
        {
            // Codes 0, 1 and 2 give lane counts of 1, 2 and 4. Other codes return an empty string
            // rather than Reserved.
            string str = "";
            try
            {
                if (ind == 0)
                    str = "1";
                else if (ind == 1)
                    str = "2";
                else if (ind == 2)
                    str = "4";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetDPLaneCount()" + e, 0);
            }
            return str;
        }


        /// <summary>
        /// Gets Dp MaxDR
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public static string GetDPMaxDR(int ind)
        {
            // Codes 0 to 3 give the four rate names in rising order. Any other code returns an
            // empty string.
            string str = "";
            try
            {
                if (ind == 0)
                    str = "RBR";
                else if (ind == 1)
                    str = "HBR";
                else if (ind == 2)
                    str = "HBR2";
                else if (ind == 3)
                    str = "HBR3";
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetDPMaxDR()" + e, 0);
            }
            return str;
        }


        /// <summary>
        /// Gets the Vendor information for the given data value
        /// </summary>   
        /// <param name="iVendorID"></param>
        /// <returns></returns>
        public static string GetVendorInfo(Int32 iVendorID)
        {
            // Starts empty. The list search may return early; otherwise the switch below always
            // overwrites this, including through its default case.
            string stVendor = "";

            try
            {
                // First pass over the loaded VIDlist records. ContainsValue checks every value in
                // a record whatever its key, so an ID stored under any key matches. The first
                // matching record wins.
                for (int i = 0; i < VIDlist.Count; i++)
                {
                    if (VIDlist[i].ContainsValue(iVendorID.ToString()))
                    {
                        // The matched record's "name" value is returned at once. If that record
                        // has no "name" key, TryGetValue sets stVendor to null, and null is
                        // returned.
                        VIDlist[i].TryGetValue("name", out stVendor);
                        return stVendor;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure during the list search is logged, and the built-in table below is used
                // instead.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVendorID() -> From file : ", e);
            }
            try
            {
                #region VendorId List

                // Built-in table keyed by the decimal vendor ID. It is reached whenever VIDlist is
                // empty, has no record holding the ID, or throws while being searched.
                switch (iVendorID)
                {
                    // Cases are ordered by their decimal text (10006 comes before 1003), which
                    // does not affect switch matching. C# rejects duplicate case labels, so each
                    // ID can have only one name here.
                    case 10006:
                        stVendor = "YUEN DA ELECTRONIC PRODUCTS FACTORY";
                        break;
                    case 10013:
                        stVendor = "Gionee Communication Equipment Co., Ltd. ShenZhen";
                        break;
                    case 10018:
                        stVendor = "FOOSUNG TECH";
                        break;
                    case 10022:
                        stVendor = "Universal Electronics Inc. (DBA: TVIEW)";
                        break;
                    case 1003:
                        stVendor = "Atmel Corporation";
                        break;
                    case 1006:
                        stVendor = "Mitsumi";
                        break;
                    case 1008:
                        stVendor = "Hewlett Packard";
                        break;
                    case 10112:
                        stVendor = "M31 Technology Corp.";
                        break;
                    case 10113:
                        stVendor = "Liteconn Co., Ltd.";
                        break;
                    case 10120:
                        stVendor = "Sanwin (HK) Electronic Technology Co., Ltd.";
                        break;
                    case 10121:
                        stVendor = "Suzhou WEIJU Electronics Technology Co., Ltd.";
                        break;
                    case 10144:
                        stVendor = "Mondokey Limited";
                        break;
                    case 10149:
                        stVendor = "Advantest Corporation";
                        break;
                    case 10150:
                        stVendor = "iRobot Corporation";
                        break;
                    case 10182:
                        stVendor = "Shenzhen Huiding Technology Co. Ltd.";
                        break;
                    case 1020:
                        stVendor = "Elitegroup Computer Systems";
                        break;
                    case 1021:
                        stVendor = "Xilinx Inc.";
                        break;
                    case 10226:
                        stVendor = "Sibridge Tech.";
                        break;
                    case 1027:
                        stVendor = "Future Technology Devices International Limited";
                        break;
                    case 10275:
                        stVendor = "Dongguan Jiumutong Industry Co., Ltd.";
                        break;
                    case 10289:
                        stVendor = "Power Integrations";
                        break;
                    case 10291:
                        stVendor = "Oculus VR, Inc.";
                        break;
                    case 10300:
                        stVendor = "HIGH TEK HARNESS ENTERPRISE CO., LTD.";
                        break;
                    case 10313:
                        stVendor = "Astronics Advanced Electronic Systems Corp.";
                        break;
                    case 10316:
                        stVendor = "Full in Hope Co., Ltd.";
                        break;
                    case 1032:
                        stVendor = "Quanta Computer Inc.";
                        break;
                    case 10329:
                        stVendor = "Viconn Technology (HK) Co., Ltd.";
                        break;
                    case 1033:
                        stVendor = "NEC Corporation";
                        break;
                    case 1037:
                        stVendor = "VIA Technologies, Inc.";
                        break;
                    case 10373:
                        stVendor = "Quantec SA";
                        break;
                    case 10374:
                        stVendor = "Seeed Technology Limited";
                        break;
                    case 10375:
                        stVendor = "Specwerkz";
                        break;
                    case 1038:
                        stVendor = "MCCI Corporation";
                        break;
                    case 10388:
                        stVendor = "Hovercam";
                        break;
                    case 10390:
                        stVendor = "TTAF Elektronik Sanayi ve Ticaret Ltd. Sti.";
                        break;
                    case 10398:
                        stVendor = "Esselte Leitz GmbH & Co. KG";
                        break;
                    case 10406:
                        stVendor = "E-SEEK Inc.";
                        break;
                    case 1041:
                        stVendor = "BUFFALO INC.";
                        break;
                    case 10414:
                        stVendor = "Zynaptic Limited";
                        break;
                    case 10423:
                        stVendor = "Pleora Technologies Inc.";
                        break;
                    case 10431:
                        stVendor = "Vitetech Int'l Co., Ltd.";
                        break;
                    case 1044:
                        stVendor = "Giga-Byte Technology Co., Ltd.";
                        break;
                    case 10446:
                        stVendor = "Changzhou Shi Wujin Miqi East Electronic Co., Ltd.";
                        break;
                    case 10451:
                        stVendor = "Golden Transmart International Co., Ltd.";
                        break;
                    case 1046:
                        stVendor = "Nuvoton Technology Corp.";
                        break;
                    case 10466:
                        stVendor = "Surplus Electronic Technology Co., Ltd.";
                        break;
                    case 10467:
                        stVendor = "Apollo Electrical Technology Co., Ltd.";
                        break;
                    case 10470:
                        stVendor = "BIAMP SYSTEMS";
                        break;
                    case 10474:
                        stVendor = "Dongguan City Guangye Electronic Co., Ltd.";
                        break;
                    case 10491:
                        stVendor = "Shin Hwa Contech Co., Ltd.";
                        break;
                    case 10503:
                        stVendor = "Mimetics Inc.";
                        break;
                    case 10509:
                        stVendor = "IBCONN Technologies (Shenzhen) Co., Ltd.";
                        break;
                    case 10510:
                        stVendor = "Fugoo Inc.";
                        break;
                    case 10518:
                        stVendor = "Yota Devices Ltd.";
                        break;
                    case 10519:
                        stVendor = "Pan Xin Precision Electronics Co., Ltd.";
                        break;
                    case 10522:
                        stVendor = "Anker Technology Co., Limited";
                        break;
                    case 10530:
                        stVendor = "Dongguan Digi-in Digital Technology Co., Ltd.";
                        break;
                    case 1054:
                        stVendor = "Creative Labs";
                        break;
                    case 10540:
                        stVendor = "GENUSION, Inc.";
                        break;
                    case 10544:
                        stVendor = "Ineda Systems Inc.";
                        break;
                    case 10546:
                        stVendor = "Peraso Technologies, Inc.";
                        break;
                    case 10549:
                        stVendor = "Nanjing Magewell Electronics Co., Ltd.";
                        break;
                    case 10560:
                        stVendor = "Shenzhen Yiwanda Electronics Co., Ltd.";
                        break;
                    case 1057:
                        stVendor = "Nokia Corporation";
                        break;
                    case 10575:
                        stVendor = "Dollar Connection Ltd.";
                        break;
                    case 10590:
                        stVendor = "Britelite Enterprises";
                        break;
                    case 10591:
                        stVendor = "Tecvox Connectivity, LLC";
                        break;
                    case 10593:
                        stVendor = "Miselu Inc.";
                        break;
                    case 10595:
                        stVendor = "FingerQ Macao Commercial Offshore Limited";
                        break;
                    case 1060:
                        stVendor = "Microchip-SMSC";
                        break;
                    case 10603:
                        stVendor = "Xacti Corporation";
                        break;
                    case 10615:
                        stVendor = "Shenzhen Zowee Technology Co., Ltd.";
                        break;
                    case 10643:
                        stVendor = "ADPlaus Technology Limited";
                        break;
                    case 10646:
                        stVendor = "Unwired Technology";
                        break;
                    case 1065:
                        stVendor = "Cirrus Logic Inc.";
                        break;
                    case 10657:
                        stVendor = "Union Electric Plug & Connector Corp.";
                        break;
                    case 10674:
                        stVendor = "Canova Tech";
                        break;
                    case 10685:
                        stVendor = "Silicon Works";
                        break;
                    case 10695:
                        stVendor = "HANRICO ANFU ELECTRONICS CO., LTD.";
                        break;
                    case 10700:
                        stVendor = "Kodak Alaris";
                        break;
                    case 10702:
                        stVendor = "JGR Optics Inc.";
                        break;
                    case 10703:
                        stVendor = "Richtek Technology Corporation";
                        break;
                    case 1071:
                        stVendor = "Molex Inc.";
                        break;
                    case 10717:
                        stVendor = "Embedded Micro";
                        break;
                    case 10718:
                        stVendor = "Korea Electric Terminal Co., Ltd.";
                        break;
                    case 10719:
                        stVendor = "SMIT(HK) Limited";
                        break;
                    case 1072:
                        stVendor = "Fujitsu Component Limited";
                        break;
                    case 10720:
                        stVendor = "ARCCRA Technology Co., Ltd.";
                        break;
                    case 10725:
                        stVendor = "Dongguan Kechenda Electronic Technology Co., Ltd.";
                        break;
                    case 10726:
                        stVendor = "Fengshun Peiying Electro-Acoustic Co., Ltd.";
                        break;
                    case 10727:
                        stVendor = "Brunel University";
                        break;
                    case 10730:
                        stVendor = "Kinesis Corporation";
                        break;
                    case 10736:
                        stVendor = "WirePath Home Systems dba Snap AV";
                        break;
                    case 10748:
                        stVendor = "Namsung Corporation";
                        break;
                    case 10749:
                        stVendor = "Bad Elf, LLC";
                        break;
                    case 10750:
                        stVendor = "GEO Semiconductor Inc.";
                        break;
                    case 10751:
                        stVendor = "Thalmic Labs Inc.";
                        break;
                    case 10752:
                        stVendor = "NTLab";
                        break;
                    case 10753:
                        stVendor = "Amuseway Korea Co., Ltd.";
                        break;
                    case 10767:
                        stVendor = "Shenzhen Giec Electronics Co., Ltd.";
                        break;
                    case 10768:
                        stVendor = "Powerway Electronics Co., Ltd.";
                        break;
                    case 10769:
                        stVendor = "P3 Ingenieurgesellschaft mbH";
                        break;
                    case 10770:
                        stVendor = "Vreo Limited";
                        break;
                    case 10772:
                        stVendor = "Apogee Inc.";
                        break;
                    case 10781:
                        stVendor = "Oxford Nanopore Technologies";
                        break;
                    case 10782:
                        stVendor = "Obsidian Technology";
                        break;
                    case 10783:
                        stVendor = "Lucent Trans Electronics Co., Ltd.";
                        break;
                    case 10784:
                        stVendor = "GUOGUANG GROUP CO., LTD.";
                        break;
                    case 10787:
                        stVendor = "Artec Design";
                        break;
                    case 10788:
                        stVendor = "CNPLUS";
                        break;
                    case 10789:
                        stVendor = "Fourstar Group";
                        break;
                    case 10790:
                        stVendor = "Tragant International Co., Ltd.";
                        break;
                    case 10791:
                        stVendor = "DongGuan LianGang Optoelectronic Technology Co., Ltd.";
                        break;
                    case 10792:
                        stVendor = "The Hig, LLC";
                        break;
                    case 10793:
                        stVendor = "PayPal, Inc.";
                        break;
                    case 10797:
                        stVendor = "Atrust Computer Corp.";
                        break;
                    case 10798:
                        stVendor = "VIA Alliance Semiconductor Co., Ltd.";
                        break;
                    case 10799:
                        stVendor = "BSUN Electronics Co., Ltd.";
                        break;
                    case 1080:
                        stVendor = "Advanced Micro Devices";
                        break;
                    case 10800:
                        stVendor = "KORR Medical Technologies";
                        break;
                    case 10807:
                        stVendor = "RTD Embedded Technologies, Inc.";
                        break;
                    case 10808:
                        stVendor = "Electronic Design Inc.";
                        break;
                    case 10816:
                        stVendor = "Shenzhen Choseal Industrial Co., Ltd.";
                        break;
                    case 10817:
                        stVendor = "Canyon Semiconductor";
                        break;
                    case 10818:
                        stVendor = "Spectra7 Microsystems Corp.";
                        break;
                    case 10820:
                        stVendor = "FUEL3D Technologies Limited";
                        break;
                    case 10821:
                        stVendor = "Meizu Technology Co., Ltd.";
                        break;
                    case 10822:
                        stVendor = "Hubei Yingtong Telecommunication Cable Inc.";
                        break;
                    case 10827:
                        stVendor = "EMULEX Corporation";
                        break;
                    case 10828:
                        stVendor = "Tianjin SharpNow Technology Co., Ltd.";
                        break;
                    case 10829:
                        stVendor = "Wilder Technologies";
                        break;
                    case 10836:
                        stVendor = "Black Diamond Advanced Technology, LLC";
                        break;
                    case 10837:
                        stVendor = "Diodes Inc.";
                        break;
                    case 10845:
                        stVendor = "Zhejiang Wanli Jo Ju Automation Technonolgy Co., Ltd.";
                        break;
                    case 10846:
                        stVendor = "DuPont";
                        break;
                    case 10848:
                        stVendor = "Oscadi SAS";
                        break;
                    case 1085:
                        stVendor = "Lexmark International Inc.";
                        break;
                    case 10852:
                        stVendor = "Zhejiang Songcheng Electronics Co., Ltd.";
                        break;
                    case 10853:
                        stVendor = "FreeWave Technologies, Inc.";
                        break;
                    case 10854:
                        stVendor = "JoyLabz LLC";
                        break;
                    case 10859:
                        stVendor = "VSN Mobil";
                        break;
                    case 10860:
                        stVendor = "Silego Technology";
                        break;
                    case 10862:
                        stVendor = "Bare Conductive Ltd.";
                        break;
                    case 10871:
                        stVendor = "American Printing House for the Blind";
                        break;
                    case 10872:
                        stVendor = "mySkin, Inc.";
                        break;
                    case 10873:
                        stVendor = "S.E. Technologies Limited";
                        break;
                    case 10874:
                        stVendor = "Beijing Casue Technology Co., Ltd.";
                        break;
                    case 10875:
                        stVendor = "Bellwether Electronic Corp.";
                        break;
                    case 10878:
                        stVendor = "VAIO Corporation";
                        break;
                    case 10879:
                        stVendor = "Perixx Computer GmbH";
                        break;
                    case 10882:
                        stVendor = "Printek, Inc.";
                        break;
                    case 10883:
                        stVendor = "Autodesk Inc.";
                        break;
                    case 10884:
                        stVendor = "ATE Systems";
                        break;
                    case 10885:
                        stVendor = "Hank Electronics Ltd.";
                        break;
                    case 10888:
                        stVendor = "DFU Technology Ltd.";
                        break;
                    case 10892:
                        stVendor = "Sonnet Technologies, Inc.";
                        break;
                    case 10893:
                        stVendor = "Keysight Technologies Inc.";
                        break;
                    case 10894:
                        stVendor = "Starlink Electronics Corp.";
                        break;
                    case 10895:
                        stVendor = "Manutronics Vietnam Joint Stock Company";
                        break;
                    case 10900:
                        stVendor = "G2 Touch Co., Ltd.";
                        break;
                    case 10901:
                        stVendor = "Flipkart Internet Pvt. Ltd.";
                        break;
                    case 10902:
                        stVendor = "Micromax Informatics Ltd";
                        break;
                    case 10903:
                        stVendor = "Broadway Semiconductor, Inc.";
                        break;
                    case 10904:
                        stVendor = "Calix";
                        break;
                    case 10907:
                        stVendor = "Doblet Inc.";
                        break;
                    case 10909:
                        stVendor = "LawMate International Co., Ltd.";
                        break;
                    case 10910:
                        stVendor = "SEIKO SOLUTIONS Inc.";
                        break;
                    case 10911:
                        stVendor = "Mobelisk LLC";
                        break;
                    case 10912:
                        stVendor = "Casco Products Corp.";
                        break;
                    case 10917:
                        stVendor = "Pen Generations, Inc.";
                        break;
                    case 10918:
                        stVendor = "ChengFong International Limited";
                        break;
                    case 10922:
                        stVendor = "Virtium Technology, Inc.";
                        break;
                    case 10923:
                        stVendor = "Field and Company LLC, dba Leef USA";
                        break;
                    case 10927:
                        stVendor = "Xiamen Hanin Electronic Technology Co., Ltd.";
                        break;
                    case 10928:
                        stVendor = "GM Global Technology Operations LLC";
                        break;
                    case 10929:
                        stVendor = "Tesco Stores Ltd.";
                        break;
                    case 10931:
                        stVendor = "Key Asic Inc.";
                        break;
                    case 10941:
                        stVendor = "Meeteasy Technology Limited";
                        break;
                    case 10942:
                        stVendor = "Bluink Ltd";
                        break;
                    case 10943:
                        stVendor = "Revolabs, Inc.";
                        break;
                    case 10944:
                        stVendor = "POWA Technologies Ltd.";
                        break;
                    case 10945:
                        stVendor = "Lattice Semiconductor Corp";
                        break;
                    case 10947:
                        stVendor = "Foshan Nanhai Saga Audio Equipment Co., Ltd.";
                        break;
                    case 10948:
                        stVendor = "BlackBox Biometrics, Inc.";
                        break;
                    case 10949:
                        stVendor = "PhotoFast Co., Ltd.";
                        break;
                    case 10957:
                        stVendor = "Silergy Corp.";
                        break;
                    case 10958:
                        stVendor = "Tonetron Electronic Ltd.";
                        break;
                    case 10959:
                        stVendor = "Ruffy Controls Inc.";
                        break;
                    case 10963:
                        stVendor = "Shenzhen Hali-Power Industrial Co., Ltd.";
                        break;
                    case 10969:
                        stVendor = "Zound Industries International AB";
                        break;
                    case 10970:
                        stVendor = "McCarthy Music Corp.";
                        break;
                    case 10971:
                        stVendor = "I-PEX USA LLC";
                        break;
                    case 10972:
                        stVendor = "Absolute USA";
                        break;
                    case 10973:
                        stVendor = "SEE-PLUS INDUSTRIAL LTD.";
                        break;
                    case 10979:
                        stVendor = "Jiuzhou Digital (Hong Kong) Limited";
                        break;
                    case 10988:
                        stVendor = "Ambiq Micro, Inc.";
                        break;
                    case 10989:
                        stVendor = "Technology Launch, LLC";
                        break;
                    case 10990:
                        stVendor = "Adapt-IP Company";
                        break;
                    case 10991:
                        stVendor = "Coronado Electronics, Inc.";
                        break;
                    case 10992:
                        stVendor = "Zhejiang Yuesui Electron Stock Co., Ltd.";
                        break;
                    case 10993:
                        stVendor = "Innovation Spring Tech, Inc.";
                        break;
                    case 10996:
                        stVendor = "ROLI Ltd.";
                        break;
                    case 10997:
                        stVendor = "Libratone A/S";
                        break;
                    case 10999:
                        stVendor = "Shenzhen Hazens Automotive Electronics (SZ) Co., Ltd.";
                        break;
                    case 11000:
                        stVendor = "Jiangsu Toppower Automotive Electronics Co., Ltd.";
                        break;
                    case 11001:
                        stVendor = "Drapho Electronics Technology Co., Ltd.";
                        break;
                    case 11006:
                        stVendor = "IntriCon";
                        break;
                    case 11012:
                        stVendor = "Spark Labs, Inc.";
                        break;
                    case 11013:
                        stVendor = "Warn Industries";
                        break;
                    case 11017:
                        stVendor = "Shenzhen Lidacheng Technology Co., Ltd.";
                        break;
                    case 11018:
                        stVendor = "AMICCOM Electronics Corporation";
                        break;
                    case 1102:
                        stVendor = "Alps Electric Co., Ltd.";
                        break;
                    case 11022:
                        stVendor = "Le Shi Zhi Xin Electronic Technology (Tian Jin) Limited";
                        break;
                    case 11023:
                        stVendor = "Best Integration Technology Co., Ltd.";
                        break;
                    case 11024:
                        stVendor = "Cardiac Insight, Inc.";
                        break;
                    case 11028:
                        stVendor = "EverPro Technologies Company, Ltd.";
                        break;
                    case 11029:
                        stVendor = "Rosenberger Hochfrequenztechnik";
                        break;
                    case 11030:
                        stVendor = "Spirometrix, Inc.";
                        break;
                    case 11031:
                        stVendor = "Jaguar Land Rover";
                        break;
                    case 11033:
                        stVendor = "JBSignal Co.";
                        break;
                    case 11035:
                        stVendor = "Dongguan City Sanji Electronics Co., Ltd.";
                        break;
                    case 11038:
                        stVendor = "AI-MUSICS TECHNOLOGY Inc.";
                        break;
                    case 11039:
                        stVendor = "KinnexA, Inc.";
                        break;
                    case 11042:
                        stVendor = "Metra Electronics Corp.";
                        break;
                    case 11043:
                        stVendor = "Red Hat, Inc.";
                        break;
                    case 11044:
                        stVendor = "KeepKey, LLC";
                        break;
                    case 11047:
                        stVendor = "FluxData Incorporated";
                        break;
                    case 1105:
                        stVendor = "Texas Instruments";
                        break;
                    case 11052:
                        stVendor = "S1nn GmbH & Co. KG";
                        break;
                    case 11060:
                        stVendor = "Seemahale Telecoms";
                        break;
                    case 11061:
                        stVendor = "Assem Technology Co., Ltd.";
                        break;
                    case 11062:
                        stVendor = "Dongguan City Jianghan Electronics Co., Ltd.";
                        break;
                    case 11063:
                        stVendor = "Huizhou Desay SV Automotive Co., Ltd.";
                        break;
                    case 11064:
                        stVendor = "Ningbo Rixing Electronics Co., Ltd.";
                        break;
                    case 11068:
                        stVendor = "Technikos Sports Inc.";
                        break;
                    case 11069:
                        stVendor = "GuangDong YuanFeng Automotive Electroics Co., Ltd.";
                        break;
                    case 11070:
                        stVendor = "NewAE Technology Inc.";
                        break;
                    case 11071:
                        stVendor = "ATL-SD Co., Ltd.";
                        break;
                    case 11079:
                        stVendor = "Huizhou Aorora Science & Technology Co., Ltd.";
                        break;
                    case 11080:
                        stVendor = "Sounding Audio Industrial Limited";
                        break;
                    case 11081:
                        stVendor = "GECO Incorporated";
                        break;
                    case 11082:
                        stVendor = "Yueqing Huaxin Electronic Co., Ltd.";
                        break;
                    case 11090:
                        stVendor = "Dongguan Evermax Electronics Technology Co., Ltd.";
                        break;
                    case 11098:
                        stVendor = "Universal Audio, Inc.";
                        break;
                    case 11100:
                        stVendor = "B&B Exporting Limited";
                        break;
                    case 11101:
                        stVendor = "GSL Solutions, Inc.";
                        break;
                    case 11104:
                        stVendor = "Viking Technology";
                        break;
                    case 1112:
                        stVendor = "KYE Systems Corp.";
                        break;
                    case 1115:
                        stVendor = "Renesas Electronics Corp.";
                        break;
                    case 1118:
                        stVendor = "Microsoft Corporation";
                        break;
                    case 1121:
                        stVendor = "Primax Electronics";
                        break;
                    case 1123:
                        stVendor = "EATON";
                        break;
                    case 1128:
                        stVendor = "Wieson Technologies Co., Ltd.";
                        break;
                    case 1131:
                        stVendor = "American Megatrends";
                        break;
                    case 1133:
                        stVendor = "Logitech Inc.";
                        break;
                    case 1146:
                        stVendor = "Semtech Corporation";
                        break;
                    case 1150:
                        stVendor = "Avago Technologies Inc.";
                        break;
                    case 1151:
                        stVendor = "Plantronics, Inc.";
                        break;
                    case 1154:
                        stVendor = "Kyocera Corporation";
                        break;
                    case 1155:
                        stVendor = "STMicroelectronics";
                        break;
                    case 1161:
                        stVendor = "Foxconn / Hon Hai";
                        break;
                    case 1165:
                        stVendor = "ITE Tech Inc.";
                        break;
                    case 1177:
                        stVendor = "Yamaha Corporation";
                        break;
                    case 1188:
                        stVendor = "Hitachi, Ltd.";
                        break;
                    case 1191:
                        stVendor = "Visioneer";
                        break;
                    case 1193:
                        stVendor = "Canon Inc.";
                        break;
                    case 1200:
                        stVendor = "Nikon Corporation";
                        break;
                    case 1201:
                        stVendor = "Pan International";
                        break;
                    case 1204:
                        stVendor = "Cypress Semiconductor";
                        break;
                    case 1205:
                        stVendor = "ROHM Co., Ltd.";
                        break;
                    case 1207:
                        stVendor = "Compal Electronics, Inc.";
                        break;
                    case 1208:
                        stVendor = "Seiko Epson Corp.";
                        break;
                    case 1211:
                        stVendor = "I-O Data Device, Inc.";
                        break;
                    case 1221:
                        stVendor = "Fujitsu Ltd.";
                        break;
                    case 1227:
                        stVendor = "FUJIFILM Corporation";
                        break;
                    case 1238:
                        stVendor = "Mentor Graphics";
                        break;
                    case 1240:
                        stVendor = "Microchip Technology Inc.";
                        break;
                    case 1241:
                        stVendor = "Holtek Semiconductor, Inc.";
                        break;
                    case 1242:
                        stVendor = "Panasonic Corporation";
                        break;
                    case 1245:
                        stVendor = "Sharp Corporation";
                        break;
                    case 1250:
                        stVendor = "Exar Corporation";
                        break;
                    case 1254:
                        stVendor = "Identiv, Inc.";
                        break;
                    case 1256:
                        stVendor = "Samsung Electronics Co., Ltd.";
                        break;
                    case 1260:
                        stVendor = "Tokyo Electron Device Limited";
                        break;
                    case 1266:
                        stVendor = "Chicony Electronics Co., Ltd.";
                        break;
                    case 1271:
                        stVendor = "Newnex Technology Corp.";
                        break;
                    case 1273:
                        stVendor = "Brother Industries, Ltd.";
                        break;
                    case 1276:
                        stVendor = "SUNPLUS TECHNOLOGY CO., LTD.";
                        break;
                    case 1278:
                        stVendor = "PFU Limited";
                        break;
                    case 1281:
                        stVendor = "Fujikura/DDK";
                        break;
                    case 1282:
                        stVendor = "Acer, Inc.";
                        break;
                    case 1287:
                        stVendor = "Hosiden Corporation";
                        break;
                    case 1293:
                        stVendor = "Belkin International, Inc.";
                        break;
                    case 1300:
                        stVendor = "FCI Electronics";
                        break;
                    case 1302:
                        stVendor = "Longwell Electronics/Longwell Company";
                        break;
                    case 1305:
                        stVendor = "Star Micronics Co., LTD";
                        break;
                    case 1309:
                        stVendor = "American Power Conversion";
                        break;
                    case 1314:
                        stVendor = "ACON, Advanced-Connectek, Inc.";
                        break;
                    case 1317:
                        stVendor = "PLX Technology, Inc.";
                        break;
                    case 1329:
                        stVendor = "Wacom Technology Corp.";
                        break;
                    case 1337:
                        stVendor = "Shyh Shiun Terminals Co. LTD";
                        break;
                    case 1343:
                        stVendor = "Synopsys, Inc.";
                        break;
                    case 1356:
                        stVendor = "Sony Corporation";
                        break;
                    case 1360:
                        stVendor = "Fuji Xerox Co., Ltd.";
                        break;
                    case 1367:
                        stVendor = "ATEN International Co. Ltd.";
                        break;
                    case 1369:
                        stVendor = "Cadence Design Systems, Inc.";
                        break;
                    case 1386:
                        stVendor = "WACOM Co., Ltd.";
                        break;
                    case 1389:
                        stVendor = "EIZO Corporation";
                        break;
                    case 1390:
                        stVendor = "Elecom Co., Ltd.";
                        break;
                    case 1394:
                        stVendor = "Conexant Systems, Inc.";
                        break;
                    case 1398:
                        stVendor = "BAFO/Quality Computer Accessories";
                        break;
                    case 1403:
                        stVendor = "Y-E Data, Inc.";
                        break;
                    case 1404:
                        stVendor = "AVM GmbH";
                        break;
                    case 1410:
                        stVendor = "Roland Corporation";
                        break;
                    case 1412:
                        stVendor = "RATOC Systems, Inc.";
                        break;
                    case 1423:
                        stVendor = "Alcor Micro, Corp.";
                        break;
                    case 1424:
                        stVendor = "OMRON Corporation";
                        break;
                    case 1447:
                        stVendor = "Bose Corporation";
                        break;
                    case 1449:
                        stVendor = "OmniVision Technologies, Inc.";
                        break;
                    case 1452:
                        stVendor = "Apple";
                        break;
                    case 1453:
                        stVendor = "Y.C. Cable U.S.A., Inc";
                        break;
                    case 14627:
                        stVendor = "National Instruments";
                        break;
                    case 1470:
                        stVendor = "Tyco Electronics Corp., a TE Connectivity Ltd. company";
                        break;
                    case 1473:
                        stVendor = "MegaChips Corporation";
                        break;
                    case 1478:
                        stVendor = "Qualcomm, Inc";
                        break;
                    case 1480:
                        stVendor = "Foxlink/Cheng Uei Precision Industry Co., Ltd.";
                        break;
                    case 1482:
                        stVendor = "Ricoh Company Ltd.";
                        break;
                    case 1498:
                        stVendor = "Microtek International Inc.";
                        break;
                    case 1504:
                        stVendor = "Symbol Technologies";
                        break;
                    case 1507:
                        stVendor = "Genesys Logic, Inc.";
                        break;
                    case 1509:
                        stVendor = "Fuji Electric Co., Ltd.";
                        break;
                    case 1525:
                        stVendor = "Unixtar Technology Inc.";
                        break;
                    case 1529:
                        stVendor = "Datalogic ADC";
                        break;
                    case 1535:
                        stVendor = "LeCroy Corporation";
                        break;
                    case 1539:
                        stVendor = "Novatek Microelectronics Corp.";
                        break;
                    case 1545:
                        stVendor = "SMK Manufacturing Inc.";
                        break;
                    case 1551:
                        stVendor = "Joinsoon Electronics Mfg. Co., Ltd.";
                        break;
                    case 1555:
                        stVendor = "TransAct Technologies Incorporated";
                        break;
                    case 1561:
                        stVendor = "Seiko Instruments Inc.";
                        break;
                    case 1582:
                        stVendor = "JPC/MAIN SUPER Inc.";
                        break;
                    case 1593:
                        stVendor = "Chrontel, Inc.";
                        break;
                    case 1611:
                        stVendor = "Analog Devices, Inc. Development Tools";
                        break;
                    case 1612:
                        stVendor = "Ji-Haw Industrial Co., Ltd";
                        break;
                    case 1614:
                        stVendor = "Suyin Corporation";
                        break;
                    case 1615:
                        stVendor = "WIBU-Systems AG";
                        break;
                    case 1621:
                        stVendor = "Space Shuttle Hi-Tech Co.,Ltd.";
                        break;
                    case 1622:
                        stVendor = "Glory Mark Electronic Ltd.";
                        break;
                    case 1623:
                        stVendor = "Tekcon Electronics Corp.";
                        break;
                    case 1624:
                        stVendor = "Sigma Designs, Inc.";
                        break;
                    case 1631:
                        stVendor = "Good Way Technology Co., Ltd. & GWC technology Inc";
                        break;
                    case 1632:
                        stVendor = "TSAY-E (BVI) International Inc.";
                        break;
                    case 1633:
                        stVendor = "Hamamatsu Photonics K.K.";
                        break;
                    case 1642:
                        stVendor = "Total Technologies, Ltd.";
                        break;
                    case 1659:
                        stVendor = "Prolific Technology, Inc.";
                        break;
                    case 16700:
                        stVendor = "Dell Inc.";
                        break;
                    case 1680:
                        stVendor = "Golden Bridge Electech Inc.";
                        break;
                    case 1689:
                        stVendor = "Tektronix, Inc.";
                        break;
                    case 1690:
                        stVendor = "Askey Computer Corporation";
                        break;
                    case 1691:
                        stVendor = "Technicolor SA";
                        break;
                    case 1709:
                        stVendor = "Greatland Electronics Taiwan Ltd.";
                        break;
                    case 1710:
                        stVendor = "Testronic Labs";
                        break;
                    case 1720:
                        stVendor = "Pixela Corporation";
                        break;
                    case 1724:
                        stVendor = "Oki Data Corporation";
                        break;
                    case 1727:
                        stVendor = "Leoco Corporation";
                        break;
                    case 1732:
                        stVendor = "Bizlink Technology, Inc.";
                        break;
                    case 1736:
                        stVendor = "SIIG, Inc.";
                        break;
                    case 1739:
                        stVendor = "Synaptics Inc.";
                        break;
                    case 1747:
                        stVendor = "Mitsubishi Electric Corporation";
                        break;
                    case 1758:
                        stVendor = "Heisei Technology Co., Ltd.";
                        break;
                    case 1802:
                        stVendor = "Oki Electric Industry Co., Ltd.";
                        break;
                    case 1805:
                        stVendor = "Comoss Electronic Co., Ltd.";
                        break;
                    case 1809:
                        stVendor = "Magic Control Technology Corp.";
                        break;
                    case 1816:
                        stVendor = "Imation Corp.";
                        break;
                    case 1838:
                        stVendor = "Sunix Co., Ltd.";
                        break;
                    case 1846:
                        stVendor = "Lorom Industrial Co., Ltd.";
                        break;
                    case 1848:
                        stVendor = "Mad Catz, Inc.";
                        break;
                    case 1892:
                        stVendor = "Cyber Power Systems, Inc.";
                        break;
                    case 1899:
                        stVendor = "HID Global GmbH";
                        break;
                    case 1913:
                        stVendor = "Fairchild Semiconductor";
                        break;
                    case 1921:
                        stVendor = "SanDisk Corporation";
                        break;
                    case 1937:
                        stVendor = "Copartner Technology Corporation";
                        break;
                    case 1954:
                        stVendor = "National Technical Systems";
                        break;
                    case 1971:
                        stVendor = "Plustek, Inc.";
                        break;
                    case 1975:
                        stVendor = "TIME Interconnect Ltd.";
                        break;
                    case 1994:
                        stVendor = "AVerMedia Technologies, Inc.";
                        break;
                    case 1996:
                        stVendor = "Carry Technology Co., Ltd.";
                        break;
                    case 1999:
                        stVendor = "Casio Computer Co., Ltd.";
                        break;
                    case 2039:
                        stVendor = "Century Corporation";
                        break;
                    case 2058:
                        stVendor = "Evermuch Technology Co., Ltd.";
                        break;
                    case 2101:
                        stVendor = "Action Star Enterprise Co., Ltd.";
                        break;
                    case 2112:
                        stVendor = "Argosy Research Inc.";
                        break;
                    case 2122:
                        stVendor = "Wipro Limited";
                        break;
                    case 2159:
                        stVendor = "MEC IMEX INC/HPT";
                        break;
                    case 2205:
                        stVendor = "Icron Technologies Corporation";
                        break;
                    case 2233:
                        stVendor = "RadioShack Corporation";
                        break;
                    case 2247:
                        stVendor = "TAI TWUN ENTERPRISE CO., LTD.";
                        break;
                    case 2276:
                        stVendor = "Pioneer Corporation";
                        break;
                    case 2278:
                        stVendor = "Gemalto SA";
                        break;
                    case 2310:
                        stVendor = "FARADAY Technology Corp.";
                        break;
                    case 2313:
                        stVendor = "Audio-Technica Corp.";
                        break;
                    case 2316:
                        stVendor = "Silicon Motion, Inc. - Taiwan";
                        break;
                    case 2334:
                        stVendor = "Garmin International";
                        break;
                    case 2352:
                        stVendor = "Toshiba Corporation";
                        break;
                    case 2362:
                        stVendor = "Pixart Imaging, Inc.";
                        break;
                    case 2363:
                        stVendor = "Plextor LLC";
                        break;
                    case 2366:
                        stVendor = "J.S.T. Mfg. Co., Ltd.";
                        break;
                    case 2385:
                        stVendor = "Kingston Technology Company";
                        break;
                    case 2389:
                        stVendor = "NVIDIA";
                        break;
                    case 2395:
                        stVendor = "Medialogic Corporation";
                        break;
                    case 2397:
                        stVendor = "Polycom, Inc.";
                        break;
                    case 2468:
                        stVendor = "Contech Research, Inc.";
                        break;
                    case 2472:
                        stVendor = "Lin Shiung Enterprise Co., Ltd.";
                        break;
                    case 2475:
                        stVendor = "Japan Cash Machine Co., Ltd.";
                        break;
                    case 2498:
                        stVendor = "NISCA Corporation";
                        break;
                    case 2508:
                        stVendor = "Workbit Corporation";
                        break;
                    case 2511:
                        stVendor = "Electronics Testing Center, Taiwan";
                        break;
                    case 2522:
                        stVendor = "A-FOUR TECH CO., LTD.";
                        break;
                    case 2555:
                        stVendor = "Altera";
                        break;
                    case 2578:
                        stVendor = "Cambridge Silicon Radio Ltd.";
                        break;
                    case 2583:
                        stVendor = "HOYA Corporation";
                        break;
                    case 2631:
                        stVendor = "Hirose Electric Co., Ltd.";
                        break;
                    case 2636:
                        stVendor = "COMPUTEX Co., Ltd.";
                        break;
                    case 2640:
                        stVendor = "Mimaki Engineering Co., Ltd.";
                        break;
                    case 2652:
                        stVendor = "Broadcom Corp.";
                        break;
                    case 2667:
                        stVendor = "Green House Co., Ltd.";
                        break;
                    case 2702:
                        stVendor = "Japan Aviation Electronics Industry Ltd. (JAE)";
                        break;
                    case 2703:
                        stVendor = "Young Chang Co. Ltd.";
                        break;
                    case 2727:
                        stVendor = "Wincor Nixdorf GmbH & Co KG";
                        break;
                    case 2733:
                        stVendor = "Rohde & Schwarz GmbH & Co. KG";
                        break;
                    case 2760:
                        stVendor = "Vimicro Corporation";
                        break;
                    case 2787:
                        stVendor = "Allion Labs, Inc.";
                        break;
                    case 2821:
                        stVendor = "ASUSTek Computer Inc.";
                        break;
                    case 2849:
                        stVendor = "Yokogawa Electric Corporation";
                        break;
                    case 2851:
                        stVendor = "Pan-Asia Electronics Co., Ltd.";
                        break;
                    case 2876:
                        stVendor = "Olivetti S.p.A";
                        break;
                    case 2894:
                        stVendor = "Musical Electronics Ltd.";
                        break;
                    case 2922:
                        stVendor = "Maxim Integrated Products";
                        break;
                    case 2965:
                        stVendor = "ASIX Electronics Corporation";
                        break;
                    case 2997:
                        stVendor = "Murata Manufacturing Co., Ltd.";
                        break;
                    case 3010:
                        stVendor = "Seagate Technology LLC";
                        break;
                    case 3034:
                        stVendor = "Realtek Semiconductor Corp.";
                        break;
                    case 3035:
                        stVendor = "Ericsson AB";
                        break;
                    case 3044:
                        stVendor = "Elka International Ltd.";
                        break;
                    case 3056:
                        stVendor = "Pace Micro Technology PLC";
                        break;
                    case 3108:
                        stVendor = "Taiyo Yuden Co., Ltd.";
                        break;
                    case 3129:
                        stVendor = "Aeroflex";
                        break;
                    case 3141:
                        stVendor = "Sonix Technology Co., Ltd.";
                        break;
                    case 3161:
                        stVendor = "Dong Guan Shinko Wire Co., Ltd.";
                        break;
                    case 3170:
                        stVendor = "Chant Sincere Co., Ltd";
                        break;
                    case 3176:
                        stVendor = "Whanam Electronics Co., Ltd.";
                        break;
                    case 3190:
                        stVendor = "Solid State System Co., Ltd.";
                        break;
                    case 3209:
                        stVendor = "Honda Tsushin Kogyo Co., Ltd";
                        break;
                    case 3245:
                        stVendor = "Motorola Solutions";
                        break;
                    case 3255:
                        stVendor = "Singatron Enterprise Co. Ltd.";
                        break;
                    case 3268:
                        stVendor = "emsys Embedded Systems GmbH";
                        break;
                    case 32902:
                        stVendor = "Intel Corporation";
                        break;
                    case 3294:
                        stVendor = "Z-Com INC.";
                        break;
                    case 3313:
                        stVendor = "e-CONN ELECTRONIC CO., LTD.";
                        break;
                    case 3314:
                        stVendor = "ENE Technology Inc.";
                        break;
                    case 3351:
                        stVendor = "NALTEC, Inc.";
                        break;
                    case 3402:
                        stVendor = "NF Corporation";
                        break;
                    case 3403:
                        stVendor = "Grape Systems Inc.";
                        break;
                    case 3409:
                        stVendor = "Volex (Asia) Pte Ltd";
                        break;
                    case 3425:
                        stVendor = "MEILU ELECTRONICS (SHENZHEN) CO., LTD.";
                        break;
                    case 3441:
                        stVendor = "Hirakawa Hewtech Corp.";
                        break;
                    case 3452:
                        stVendor = "Taiwan Line Tek Electronic Co., Ltd.";
                        break;
                    case 3468:
                        stVendor = "C-MEDIA ELECTRONICS INC.";
                        break;
                    case 3472:
                        stVendor = "Sure-Fire Electrical Corporation";
                        break;
                    case 3495:
                        stVendor = "IOGEAR, Inc.";
                        break;
                    case 3504:
                        stVendor = "Micro-Star International Co., Ltd.";
                        break;
                    case 3537:
                        stVendor = "Contek Electronics Co., Ltd.";
                        break;
                    case 3540:
                        stVendor = "Custom Engineering SPA";
                        break;
                    case 3641:
                        stVendor = "Smart Modular Technologies, Inc.";
                        break;
                    case 3658:
                        stVendor = "Shenzhen Bao Hing Electric Wire & Cable Mfr. Co.";
                        break;
                    case 3677:
                        stVendor = "Neltron Industrial Co., Ltd.";
                        break;
                    case 3690:
                        stVendor = "Megawin Technology Co., Ltd.";
                        break;
                    case 3698:
                        stVendor = "Hsi-Chin Electronics Co., Ltd.";
                        break;
                    case 3725:
                        stVendor = "MediaTek Inc.";
                        break;
                    case 3728:
                        stVendor = "CRU";
                        break;
                    case 3744:
                        stVendor = "Ours Technology Inc.";
                        break;
                    case 3762:
                        stVendor = "Y-S ELECTRONIC CO., LTD.";
                        break;
                    case 3778:
                        stVendor = "Sweetray Industrial Ltd.";
                        break;
                    case 3779:
                        stVendor = "Axell Corporation";
                        break;
                    case 3782:
                        stVendor = "InnoVISION Multimedia Limited";
                        break;
                    case 3790:
                        stVendor = "TaiSol Electronics Co., Ltd.";
                        break;
                    case 3812:
                        stVendor = "Sunrich Technology (H.K.) Ltd.";
                        break;
                    case 3848:
                        stVendor = "CSL Wire & Plug (Shen Zhen) Company";
                        break;
                    case 3868:
                        stVendor = "Funai Electric Co., Ltd.";
                        break;
                    case 3873:
                        stVendor = "IOI Technology Corporation";
                        break;
                    case 3890:
                        stVendor = "YFC-BonEagle Electric Co., Ltd.";
                        break;
                    case 3896:
                        stVendor = "Nien-Yi Industrial Corp.";
                        break;
                    case 3916:
                        stVendor = "WORLDWIDE CABLE OPTO CORP.";
                        break;
                    case 3923:
                        stVendor = "Taiyo Cable (Dongguan) Co. Ltd.";
                        break;
                    case 3924:
                        stVendor = "Kawai Musical Instruments Mfg. Co., Ltd.";
                        break;
                    case 3936:
                        stVendor = "GuangZhou Chief Tech Electronic Technology Co. Ltd.";
                        break;
                    case 3944:
                        stVendor = "UQUEST, LTD.";
                        break;
                    case 3991:
                        stVendor = "CviLux Corporation";
                        break;
                    case 4046:
                        stVendor = "Sony Mobile Communications";
                        break;
                    case 4087:
                        stVendor = "CHI SHING COMPUTER ACCESSORIES CO., LTD.";
                        break;
                    case 4100:
                        stVendor = "LG Electronics Inc.";
                        break;
                    case 4134:
                        stVendor = "Newly Corporation";
                        break;
                    case 4143:
                        stVendor = "WENZHOU YIHUA CONNECTOR CO.,LTD.";
                        break;
                    case 4168:
                        stVendor = "Targus Group International";
                        break;
                    case 4183:
                        stVendor = "ON Semiconductor";
                        break;
                    case 4184:
                        stVendor = "Western Digital Technologies, Inc.";
                        break;
                    case 4227:
                        stVendor = "CANON ELECTRONICS INC.";
                        break;
                    case 4228:
                        stVendor = "PANTECH CO., LTD.";
                        break;
                    case 4235:
                        stVendor = "Grand-tek Technology Co., Ltd.";
                        break;
                    case 4236:
                        stVendor = "Robert Bosch GmbH";
                        break;
                    case 4238:
                        stVendor = "Lotes Co., Ltd.";
                        break;
                    case 4266:
                        stVendor = "Cables To Go";
                        break;
                    case 4267:
                        stVendor = "Universal Global Scientific Industrial Co., Ltd.";
                        break;
                    case 4292:
                        stVendor = "Silicon Laboratories, Inc.";
                        break;
                    case 4301:
                        stVendor = "Kycon Inc.";
                        break;
                    case 4362:
                        stVendor = "Moxa Inc.";
                        break;
                    case 4370:
                        stVendor = "Golden Bright (Sichuan) Electronic Technology Co Ltd";
                        break;
                    case 4382:
                        stVendor = "VSO ELECTRONICS CO., LTD.";
                        break;
                    case 4469:
                        stVendor = "Sheng Yih Technologies Co., Ltd.";
                        break;
                    case 4505:
                        stVendor = "Sierra Wireless Inc.";
                        break;
                    case 4506:
                        stVendor = "DONG GUAN JALINK ELECTRONICES CO.,LTD";
                        break;
                    case 4522:
                        stVendor = "GlobalMedia Group, LLC";
                        break;
                    case 4528:
                        stVendor = "ATECH FLASH TECHNOLOGY";
                        break;
                    case 4643:
                        stVendor = "SKYCABLE ENTERPRISE CO., LTD.";
                        break;
                    case 4703:
                        stVendor = "ADATA Technology Co., Ltd.";
                        break;
                    case 4716:
                        stVendor = "Aristocrat Technologies";
                        break;
                    case 4717:
                        stVendor = "Bel Stewart";
                        break;
                    case 4742:
                        stVendor = "MARVELL SEMICONDUCTOR, INC.";
                        break;
                    case 4756:
                        stVendor = "RISO KAGAKU CORP.";
                        break;
                    case 4792:
                        stVendor = "Zhejiang Xinya Electronic Technology Co., Ltd.";
                        break;
                    case 4818:
                        stVendor = "LINE TECH INDUSTRIAL CO., LTD.";
                        break;
                    case 4823:
                        stVendor = "Better Holdings (HK) Limited";
                        break;
                    case 4907:
                        stVendor = "Konica Minolta, Inc.";
                        break;
                    case 4976:
                        stVendor = "Swissbit AG";
                        break;
                    case 4989:
                        stVendor = "Pericom Semiconductor Corp.";
                        break;
                    case 5008:
                        stVendor = "TomTom International B.V.";
                        break;
                    case 5075:
                        stVendor = "AzureWave Technologies, Inc.";
                        break;
                    case 5117:
                        stVendor = "Initio Corporation";
                        break;
                    case 5118:
                        stVendor = "Phison Electronics Corp.";
                        break;
                    case 5134:
                        stVendor = "Telechips, Inc.";
                        break;
                    case 5145:
                        stVendor = "ABILITY ENTERPRISE CO., LTD.";
                        break;
                    case 5148:
                        stVendor = "Leviton Manufacturing";
                        break;
                    case 5271:
                        stVendor = "Panstrong Company Ltd.";
                        break;
                    case 5293:
                        stVendor = "CTK Corporation";
                        break;
                    case 5296:
                        stVendor = "StarTech.com Ltd.";
                        break;
                    case 5325:
                        stVendor = "MOAI ELECTRONICS CORPORATION";
                        break;
                    case 5376:
                        stVendor = "Ellisys";
                        break;
                    case 5404:
                        stVendor = "VeriSilicon Holdings Co., Ltd.";
                        break;
                    case 5421:
                        stVendor = "JMicron Technology Corp.";
                        break;
                    case 5422:
                        stVendor = "HLDS (Hitachi-LG Data Storage, Inc.)";
                        break;
                    case 5440:
                        stVendor = "Phihong Technology Co., Ltd.";
                        break;
                    case 5451:
                        stVendor = "PNY Technologies Inc.";
                        break;
                    case 5453:
                        stVendor = "Rapid Conn, Connect County Holdings Bhd";
                        break;
                    case 5454:
                        stVendor = "D & M Holdings, Inc.";
                        break;
                    case 5480:
                        stVendor = "Sunf Pu Technology Co., Ltd";
                        break;
                    case 5488:
                        stVendor = "ALLTOP TECHNOLOGY CO., LTD.";
                        break;
                    case 5510:
                        stVendor = "Palconn Technology Co., Ltd.";
                        break;
                    case 5528:
                        stVendor = "Kunshan Guoji Electronics Co., Ltd.";
                        break;
                    case 5538:
                        stVendor = "Freescale Semiconductor, Inc.";
                        break;
                    case 5544:
                        stVendor = "Shen Zhen Teamspower Electronics Co., Ltd.";
                        break;
                    case 5546:
                        stVendor = "Hong Kong Gearway Electronics Co., Ltd.";
                        break;
                    case 5593:
                        stVendor = "Apexone Microelectronics Inc.";
                        break;
                    case 5645:
                        stVendor = "Samtec";
                        break;
                    case 5694:
                        stVendor = "HongLin Electronics Co., Ltd.";
                        break;
                    case 5766:
                        stVendor = "ZOOM Corporation";
                        break;
                    case 5797:
                        stVendor = "Shenzhen Zhengerya Technology Co., Ltd.";
                        break;
                    case 5804:
                        stVendor = "Dongguan ChingLung Wire & Cable Co., Ltd.";
                        break;
                    case 5836:
                        stVendor = "silex technology, Inc.";
                        break;
                    case 5946:
                        stVendor = "Roche Diagnostics";
                        break;
                    case 5960:
                        stVendor = "MQP Electronics Ltd.";
                        break;
                    case 5964:
                        stVendor = "ASMedia Technology Inc.";
                        break;
                    case 5998:
                        stVendor = "UD electronic corp.";
                        break;
                    case 6001:
                        stVendor = "Shenzhen Alex Connector Co., Ltd.";
                        break;
                    case 6002:
                        stVendor = "System Level Solutions, Inc.";
                        break;
                    case 6018:
                        stVendor = "Spreadtrum Hong Kong Limited";
                        break;
                    case 6024:
                        stVendor = "ShenZhen Litkconn Technology Co., Ltd.";
                        break;
                    case 6053:
                        stVendor = "Advanced Connection Technology Inc.";
                        break;
                    case 6095:
                        stVendor = "Hip Hing Cable & Plug Mfy. Ltd.";
                        break;
                    case 6121:
                        stVendor = "DisplayLink (UK) Ltd.";
                        break;
                    case 6127:
                        stVendor = "Lenovo";
                        break;
                    case 6133:
                        stVendor = "K.K. Rocky";
                        break;
                    case 6185:
                        stVendor = "Dongguan YuQiu Electronics Co., Ltd.";
                        break;
                    case 6193:
                        stVendor = "Gwo Jinn Industries Co., Ltd.";
                        break;
                    case 6297:
                        stVendor = "Linkiss Co., Ltd.";
                        break;
                    case 6351:
                        stVendor = "Tung Shu Mei Industrial Co., Ltd.";
                        break;
                    case 6353:
                        stVendor = "Google Inc.";
                        break;
                    case 6394:
                        stVendor = "Kuang Ying Computer Equipment Co., Ltd.";
                        break;
                    case 6421:
                        stVendor = "Nordic Semiconductor ASA";
                        break;
                    case 6448:
                        stVendor = "Shenzhen Xianhe Technology Co., Ltd.";
                        break;
                    case 6449:
                        stVendor = "Ningbo Broad Telecommunication Co., Ltd.";
                        break;
                    case 6473:
                        stVendor = "Lab126";
                        break;
                    case 6481:
                        stVendor = "Hyperstone GmbH";
                        break;
                    case 6487:
                        stVendor = "BIOS Corporation";
                        break;
                    case 6557:
                        stVendor = "Dexxon Data Media";
                        break;
                    case 6632:
                        stVendor = "Industrial Technology Research Institute";
                        break;
                    case 6639:
                        stVendor = "Pak Heng Technology (Shenzhen) Co., Ltd.";
                        break;
                    case 6655:
                        stVendor = "Best Buy China Ltd.";
                        break;
                    case 6666:
                        stVendor = "USB-IF non-workshop";
                        break;
                    case 6709:
                        stVendor = "Artesyn Technologies Inc.";
                        break;
                    case 6720:
                        stVendor = "TERMINUS TECHNOLOGY INC.";
                        break;
                    case 6730:
                        stVendor = "Silicon Image";
                        break;
                    case 6786:
                        stVendor = "Proconn Technology Co., Ltd.";
                        break;
                    case 6794:
                        stVendor = "Simula Technology Inc.";
                        break;
                    case 6795:
                        stVendor = "SGS Taiwan Ltd.";
                        break;
                    case 6830:
                        stVendor = "Johnson Component & Equipments Co., Ltd.";
                        break;
                    case 6859:
                        stVendor = "Salcomp Plc";
                        break;
                    case 6885:
                        stVendor = "Jianduan Technology (Shenzhen) Co., Ltd";
                        break;
                    case 6893:
                        stVendor = "High Top Precision Electronic Co., Ltd.";
                        break;
                    case 6894:
                        stVendor = "SHEN ZHEN REX TECHNOLOGY CO., LTD.";
                        break;
                    case 6895:
                        stVendor = "Octekconn Incorporation";
                        break;
                    case 6944:
                        stVendor = "MStar Semiconductor, Inc.";
                        break;
                    case 6984:
                        stVendor = "Plastron Precision Co., Ltd.";
                        break;
                    case 7013:
                        stVendor = "The Hong Kong Standards and Testing Centre Ltd.";
                        break;
                    case 7048:
                        stVendor = "ShenMing Electron (Dong Guan) Co., Ltd.";
                        break;
                    case 7065:
                        stVendor = "Shenzhen Yuanchuan Electronic";
                        break;
                    case 7108:
                        stVendor = "Ford Motor Co.";
                        break;
                    case 7118:
                        stVendor = "Contac Cable Industrial Limited";
                        break;
                    case 7119:
                        stVendor = "Sunplus Innovation Technology Inc.";
                        break;
                    case 7134:
                        stVendor = "P-TWO INDUSTRIES, INC.";
                        break;
                    case 7158:
                        stVendor = "Orient Semiconductor Electronics, Ltd.";
                        break;
                    case 7207:
                        stVendor = "SHENZHEN DNS INDUSTRIES CO., LTD.";
                        break;
                    case 7217:
                        stVendor = "LS Mtron";
                        break;
                    case 7229:
                        stVendor = "NONIN MEDICAL INC.";
                        break;
                    case 7275:
                        stVendor = "Philips & Lite-ON Digital Solutions Corporation";
                        break;
                    case 7320:
                        stVendor = "ALPINE ELECTRONICS, INC.";
                        break;
                    case 7347:
                        stVendor = "Aces Electronics Co., Ltd.";
                        break;
                    case 7348:
                        stVendor = "OPEX CORPORATION";
                        break;
                    case 7390:
                        stVendor = "Telecommunications Technology Association (TTA)";
                        break;
                    case 7434:
                        stVendor = "Visteon Corporation";
                        break;
                    case 7465:
                        stVendor = "Horng Tong Enterprise Co., Ltd.";
                        break;
                    case 7490:
                        stVendor = "DRAGON JOY LIMITED";
                        break;
                    case 7501:
                        stVendor = "Pegatron Corporation";
                        break;
                    case 7516:
                        stVendor = "Fresco Logic Inc.";
                        break;
                    case 7517:
                        stVendor = "QIXING INDUSTRIAL (HK) CO.";
                        break;
                    case 7529:
                        stVendor = "Walta Electronic Co., Ltd.";
                        break;
                    case 7543:
                        stVendor = "Yueqing Changling Electronic Instrument Corp., Ltd.";
                        break;
                    case 7580:
                        stVendor = "SONIM TECHNOLOGIES, INC.";
                        break;
                    case 7584:
                        stVendor = "Parade Technologies, Inc.";
                        break;
                    case 7647:
                        stVendor = "L&T Technology Services";
                        break;
                    case 7649:
                        stVendor = "Actions Microelectronics Co., Ltd.";
                        break;
                    case 7666:
                        stVendor = "China Telecommunication Technology Labs - Terminals";
                        break;
                    case 7682:
                        stVendor = "GLOBEMASTER TECHNOLOGIES CO., LTD.";
                        break;
                    case 7696:
                        stVendor = "Point Grey Research Inc.";
                        break;
                    case 7731:
                        stVendor = "KOBIAN CANADA INC.";
                        break;
                    case 7751:
                        stVendor = "HUNG TA H.T.ENTERPRISE CO., LTD.";
                        break;
                    case 7758:
                        stVendor = "Etron Technology, Inc.";
                        break;
                    case 7795:
                        stVendor = "COMLINK ELECTRONICS CO., LTD.";
                        break;
                    case 7818:
                        stVendor = "HIBEST Electronic (DongGuan) Co., Ltd.";
                        break;
                    case 7825:
                        stVendor = "Other World Computing";
                        break;
                    case 7863:
                        stVendor = "WIN WIN PRECISION INDUSTRIAL CO., LTD.";
                        break;
                    case 7879:
                        stVendor = "Gefen Inc.";
                        break;
                    case 7881:
                        stVendor = "MOSER BAER INDIA LIMITED";
                        break;
                    case 7898:
                        stVendor = "AIRTIES WIRELESS NETWORKS";
                        break;
                    case 7910:
                        stVendor = "SHENZHEN EVERWIN PRECISION TECHNOLOGY CO., LTD.";
                        break;
                    case 7923:
                        stVendor = "JIANGXI SHIP ELECTRONICS CO., LTD.";
                        break;
                    case 7976:
                        stVendor = "Cal-Comp Electronics & Communications";
                        break;
                    case 7977:
                        stVendor = "Analogix Semiconductor, Inc.";
                        break;
                    case 7989:
                        stVendor = "Amphenol ShouhMin Industry (ShenZhen) Co., Ltd";
                        break;
                    case 7996:
                        stVendor = "Chang Yang Electronics Company Ltd.";
                        break;
                    case 8053:
                        stVendor = "Innostor Co., Ltd.";
                        break;
                    case 8073:
                        stVendor = "Dongguan Goldconn Electronics Co., Ltd.";
                        break;
                    case 8074:
                        stVendor = "Morning Star Industrial Co., Ltd.";
                        break;
                    case 8117:
                        stVendor = "Unify GmbH & Co. KG";
                        break;
                    case 8137:
                        stVendor = "NXP Semiconductors";
                        break;
                    case 8193:
                        stVendor = "D-Link Corporation";
                        break;
                    case 8205:
                        stVendor = "Belkin Electronic (Changzhou) Co., Ltd.";
                        break;
                    case 8220:
                        stVendor = "Freeport Resources Enterprises Corp.";
                        break;
                    case 8232:
                        stVendor = "DETAS TECHNOLOGY LTD.";
                        break;
                    case 8284:
                        stVendor = "Shenzhen Tronixin Electronics Co., Ltd.";
                        break;
                    case 8294:
                        stVendor = "Unicorn Electronics Components Co., Ltd.";
                        break;
                    case 8317:
                        stVendor = "CESI Technology Co., Ltd.";
                        break;
                    case 8334:
                        stVendor = "Luxshare-ICT";
                        break;
                    case 8341:
                        stVendor = "CE LINK LIMITED";
                        break;
                    case 8342:
                        stVendor = "Microconn Electronic Co., Ltd.";
                        break;
                    case 8367:
                        stVendor = "Shenzhen CARVE Electronics Co., Ltd.";
                        break;
                    case 8384:
                        stVendor = "FENGHUA KINGSUN CO., LTD.";
                        break;
                    case 8386:
                        stVendor = "Sumitomo Electric Ind., Ltd., Optical Comm. R&D Lab";
                        break;
                    case 8430:
                        stVendor = "Emotiva Audio Corp.";
                        break;
                    case 8439:
                        stVendor = "XIMEA s.r.o.";
                        break;
                    case 8457:
                        stVendor = "VIA Labs, Inc.";
                        break;
                    case 8492:
                        stVendor = "Shenzhen Linoya Electronic Co., Ltd.";
                        break;
                    case 8493:
                        stVendor = "Dong Guan City Wanhong Electric Co., Ltd.";
                        break;
                    case 8494:
                        stVendor = "Amphenol AssembleTech (Xiamen) Co., Ltd.";
                        break;
                    case 8524:
                        stVendor = "Y Soft Corporation";
                        break;
                    case 8550:
                        stVendor = "JVC KENWOOD Corporation";
                        break;
                    case 8564:
                        stVendor = "Transcend Information, Inc.";
                        break;
                    case 8566:
                        stVendor = "TMC/Allion Test Labs";
                        break;
                    case 8584:
                        stVendor = "CalDigit";
                        break;
                    case 8613:
                        stVendor = "Genesis Technology USA, Inc.";
                        break;
                    case 8617:
                        stVendor = "Saleae LLC";
                        break;
                    case 8627:
                        stVendor = "Dongguan Teconn Electronics Technology Co., Ltd.";
                        break;
                    case 8644:
                        stVendor = "Netcom Technology (HK) Limited";
                        break;
                    case 8659:
                        stVendor = "Compupack Technology Co., Ltd.";
                        break;
                    case 8695:
                        stVendor = "Wuerth-Elektronik eiSos GmbH & Co. KG";
                        break;
                    case 8709:
                        stVendor = "3eYamaichi Electronics Co., Ltd.";
                        break;
                    case 8710:
                        stVendor = "Wiretek International Investment Ltd.";
                        break;
                    case 8756:
                        stVendor = "T-CONN PRECISION CORPORATION";
                        break;
                    case 8831:
                        stVendor = "JalviRia";
                        break;
                    case 8839:
                        stVendor = "Shenzhen Oversea Win Technology Co., Ltd.";
                        break;
                    case 8840:
                        stVendor = "Dt&C (Digital Technology and Certification)";
                        break;
                    case 8842:
                        stVendor = "Hotron Precision Electronic Ind. Corp.";
                        break;
                    case 8875:
                        stVendor = "Trigence Semiconductor, Inc.";
                        break;
                    case 8888:
                        stVendor = "Motorola Mobility Inc.";
                        break;
                    case 8904:
                        stVendor = "Karming Electronic (Shenzhen) Co., Ltd.";
                        break;
                    case 8981:
                        stVendor = "Avery Design Systems, Inc.";
                        break;
                    case 8983:
                        stVendor = "Huawei Device Co., Ltd.";
                        break;
                    case 8993:
                        stVendor = "iKingdom Corp. (d.b.a. iConnectivity)";
                        break;
                    case 9008:
                        stVendor = "Tensorcom";
                        break;
                    case 9036:
                        stVendor = "Zenverge Inc.";
                        break;
                    case 9048:
                        stVendor = "Greenconn Corporation";
                        break;
                    case 9051:
                        stVendor = "KangXiang Electronic Co., Ltd.";
                        break;
                    case 9130:
                        stVendor = "IXT Systems International Ltd.";
                        break;
                    case 9132:
                        stVendor = "Marunix Electron Limited";
                        break;
                    case 9184:
                        stVendor = "BitifEye Digital Test Solutions GmbH";
                        break;
                    case 9216:
                        stVendor = "Shenzhen ChuangYi Hardware Precision Mould Co., Ltd.";
                        break;
                    case 9223:
                        stVendor = "Incasolution Co., Ltd.";
                        break;
                    case 9242:
                        stVendor = "The Silanna Group Pty. Ltd.";
                        break;
                    case 9292:
                        stVendor = "Minebea Co., Ltd.";
                        break;
                    case 9299:
                        stVendor = "BAANTO";
                        break;
                    case 9300:
                        stVendor = "Velosti Technology Limited";
                        break;
                    case 9338:
                        stVendor = "Suzhou Jutze Technologies Co., Ltd";
                        break;
                    case 9355:
                        stVendor = "SYNCONN INTERCONNECT INC.";
                        break;
                    case 9382:
                        stVendor = "Shenzhen Pangngai Industrial Co., Ltd.";
                        break;
                    case 9390:
                        stVendor = "Shenzhen Rapoo Technology Co., Ltd.";
                        break;
                    case 9422:
                        stVendor = "Shenzhen Deren Electronic Co., Ltd.";
                        break;
                    case 9423:
                        stVendor = "Lytro, Inc.";
                        break;
                    case 9424:
                        stVendor = "Smith Micro Software, Inc.";
                        break;
                    case 9453:
                        stVendor = "ZEN FACTORY GROUP (ASIA) LTD.";
                        break;
                    case 9481:
                        stVendor = "Chain-In Electronic Co., Ltd.";
                        break;
                    case 9515:
                        stVendor = "TOP Exactitude Industry (ShenZhen) Co., Ltd.";
                        break;
                    case 9525:
                        stVendor = "ShenZhen Hogend Precision Technology Co., Ltd.";
                        break;
                    case 9527:
                        stVendor = "Norel Systems Ltd.";
                        break;
                    case 9556:
                        stVendor = "ASSA ABLOY AB";
                        break;
                    case 9589:
                        stVendor = "Weida Hi-Tech Co., Ltd.";
                        break;
                    case 9593:
                        stVendor = "Dongguan Wisechamp Electronic Co., Ltd.";
                        break;
                    case 9613:
                        stVendor = "Sequans Communications";
                        break;
                    case 9636:
                        stVendor = "ALGOLTEK, INC.";
                        break;
                    case 9642:
                        stVendor = "Top Victory Investments Ltd. (HK)";
                        break;
                    case 9651:
                        stVendor = "DongGuan Elinke Industrial Co., Ltd.";
                        break;
                    case 9679:
                        stVendor = "Corning Cable Systems LLC";
                        break;
                    case 9714:
                        stVendor = "Dongguan Jinyue Electronics Co., Ltd.";
                        break;
                    case 9723:
                        stVendor = "RICOH IMAGING COMPANY, LTD.";
                        break;
                    case 9742:
                        stVendor = "DongGuan HYX Industrial Co., Ltd.";
                        break;
                    case 9753:
                        stVendor = "Advanced Silicon SA";
                        break;
                    case 9755:
                        stVendor = "INTELLIGENT ENERGY, LTD.";
                        break;
                    case 9756:
                        stVendor = "EISST Limited";
                        break;
                    case 9771:
                        stVendor = "JXT Precision Electronics Technical Co., Ltd.";
                        break;
                    case 9779:
                        stVendor = "Inno Audio & Video (HK) Limited";
                        break;
                    case 9841:
                        stVendor = "Innovative Logic";
                        break;
                    case 9842:
                        stVendor = "GoPro";
                        break;
                    case 9846:
                        stVendor = "Basler AG";
                        break;
                    case 9896:
                        stVendor = "UNIREX CORPORATION";
                        break;
                    case 9904:
                        stVendor = "Zhejiang Senda Electronics Co., Ltd.";
                        break;
                    case 9917:
                        stVendor = "Integral Memory Plc.";
                        break;
                    case 9919:
                        stVendor = "Broadway System, Inc.";
                        break;
                    case 9973:
                        stVendor = "Morning Star Digital Connector Co., Ltd.";
                        break;
                    case 9984:
                        stVendor = "MITACHI CO., LTD.";
                        break;
                    case 9999:
                        stVendor = "HGST, a Western Digital Company";
                        break;
                    // IDs found in neither the list nor this table return "Unknown Vendor ID".
                    // This path therefore never returns an empty string.
                    default:
                        stVendor = "Unknown Vendor ID";
                        break;
                }
                #endregion
            }
            catch (Exception e)
            {
                // This catch is only a safeguard: a switch over integer constants that assigns
                // string literals has no step that throws.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVendorID() -> ", e);
            }
            return stVendor;
        }

        /// <summary>
        /// Tries to get the given data role from header element
        /// </summary>
        /// <param name="data"></param>
        /// <param name="element"></param>
        /// <param name="retElement"></param>
        /// <returns></returns>
        public static bool TryGetHeaderMsgElement(PDOData data, PDOEnum element, out PDOElement retElement)
        {
            // A fresh default element is handed out when nothing matches, so callers must check
            // the return value rather than test the element.
            retElement = new PDOElement();
            bool retVal = false;
            try
            {
                // Linear scan in which the first element of the requested type wins. A header can
                // hold several Reserved entries (bits 4, 5 and 15 in some cases), and only the
                // lowest-bit one is found.
                for (int i = 0; i < data.ElementList.Count; i++)
                {
                    if (data.ElementList[i].PdoType == element)
                    {
                        retElement = data.ElementList[i];
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> TryGetHeaderMsgElement()" + e, 0);
            }
            // False with a default element is also what comes back when data is null, since the
            // resulting exception is caught and logged.
            return retVal;
        }

        /// <summary>
        /// Gets the pdo message element
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="element"></param>
        /// <param name="retElement"></param>
        /// <returns></returns>
        public static bool TryGetPayloadMsgElement(List<PDOData> dataList, PDOEnum element, out PDOElement retElement)
        {
            // As in TryGetHeaderMsgElement, a default element is returned on failure, so the bool
            // is the only reliable signal.
            retElement = new PDOElement();
            bool retVal = false;

            try
            {
                // PDOs are scanned in list order and the elements within each in order. The inner
                // break leaves the current PDO, and the retVal check then stops the outer loop, so
                // the earliest match across the whole list is returned.
                for (int j = 0; j < dataList.Count; j++)
                {
                    for (int i = 0; i < dataList[j].ElementList.Count; i++)
                    {
                        if (dataList[j].ElementList[i].PdoType == element)
                        {
                            retVal = true;
                            retElement = dataList[j].ElementList[i];
                            break;
                        }
                    }
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> TryGetPayloadMsgElement()" + e, 0);
            }
            return retVal;
        }

        /// <summary>
        /// Get expected data role from tester mode
        /// </summary>
        /// <param name="modeTester"></param>
        /// <returns></returns>
        public static PD_PORT_Type GetTesterDataRole(ControllerConfigEnum modeTester)
        {
            // A tester configured as Source is expected to be DFP and one configured as Sink to be
            // UFP. Any other configuration gives NONE.
            PD_PORT_Type dataRole = PD_PORT_Type.NONE;
            try
            {
                if (modeTester == ControllerConfigEnum.Source)
                    dataRole = PD_PORT_Type.DFP;
                else if (modeTester == ControllerConfigEnum.Sink)
                    dataRole = PD_PORT_Type.UFP;
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetTesterDataRole()" + e, 0);
            }
            return dataRole;
        }

        /// <summary>
        /// Gets the VDM Command type
        /// </summary>
        /// <param name="PDpacketlist"></param>
        /// <param name="pdpacket"></param>
        /// <param name="vdmpacket"></param>
        /// <param name="vdmresponse"></param>
        /// <returns></returns>
        public static bool GetVDMPacketType(List<PdPacketDecode> PDpacketlist, out PdPacketDecode pdpacket, VDM_CMD vdmpacket, VDM_CMD_Type vdmresponse = VDM_CMD_Type.UNKNOWN)
        {
            // Returns the first packet whose command and command type both match. vdmresponse
            // defaults to UNKNOWN, so a call that omits it finds only packets whose type is
            // UNKNOWN, not packets of any type.
            bool result = false;
            // A new default packet is returned when nothing matches, so callers must check the
            // bool before using its fields.
            pdpacket = new PdPacketDecode();
            try
            {
                for (int i = 0; i < PDpacketlist.Count; i++)
                {
                    if (PDpacketlist[i].vdmCmd == vdmpacket && PDpacketlist[i].vdmCmdType == vdmresponse)
                    {
                        pdpacket = PDpacketlist[i];
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetVDMPacketType()" + e, 0);
            }
            return result;
        }



        /// <summary>
        /// Gets the first packet of the given message type from the packet list
        /// </summary>
        /// <param name="PDpacketlist"></param>
        /// <param name="pdpacket"></param>
        /// <param name="msgtp"></param>
        /// <returns></returns>
        public static bool GetMsgtypefromPDtransactionlst(List<PdPacketDecode> PDpacketlist, out PdPacketDecode pdpacket, MsgType msgtp)
        {
            // The first packet with the given message type wins, and later ones are ignored. With
            // no match, the result is false and pdpacket is a new default PdPacketDecode.
            bool result = false;
            pdpacket = new PdPacketDecode();
            try
            {
                for (int i = 0; i < PDpacketlist.Count; i++)
                {
                    if (PDpacketlist[i].msgType == msgtp)
                    {
                        pdpacket = PDpacketlist[i];
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetMsgtypefromPDtransactionlst()" + e, 0);
            }
            return result;
        }

        /// <summary>
        ///  Gets hex string for the given decimal value
        /// </summary>
        /// <param name="uiNum">decimal number</param>
        /// <param name="iBitCnt">Desired bit count for hex representation; -1: Auto detect smallest len</param>
        /// <returns></returns>
        public static string GetHexString(uint uiNum, int iBitCnt)
        {
            // Stays empty only if formatting throws.
            string hexStr = "";
            try
            {
                // The digit count is the bit count rounded up to whole nibbles: 32 bits give 8
                // digits and 10 bits give 3. PadLeft never truncates, so a value wider than that
                // prints in full; 0x1234 with 8 bits gives "0x1234".
                if (iBitCnt >= 0)
                {
                    int i = iBitCnt / 4;
                    if ((iBitCnt % 4) > 0) i++;
                    hexStr = uiNum.ToString("X").PadLeft(i, '0');
                    hexStr = "0x" + hexStr;
                }
                else
                {
                    // For a negative bit count, the width is the smallest of 2, 4, 6 or 8 digits
                    // that holds the value. 0xAB gives "0xAB", 0x1234 gives "0x1234" and 0x12345
                    // gives "0x012345". A uint never exceeds 0xFFFFFFFF, so eight digits is the
                    // widest result.
                    int iBits = 2;
                    if (uiNum <= 0xFF) { iBits = 2; }
                    else if (uiNum <= 0xFFFF) { iBits = 4; }
                    else if (uiNum <= 0xFFFFFF) { iBits = 6; }
                    else if (uiNum <= 0xFFFFFFFF) { iBits = 8; }
                    else { iBits = 10; }
                    hexStr = uiNum.ToString("X").PadLeft(iBits, '0');
                    hexStr = "0x" + hexStr;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetHexString() -> ", e);
            }
            return hexStr;
        }

        /// <summary>
        ///  Gets hex value only for the given decimal value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetHexValue(uint val)
        {
            // Uppercase hex with no prefix and no padding, so 255 gives "FF" and 0 gives "0".
            string hexStr = "";
            try
            {
                hexStr = val.ToString("X");
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetHexString() -> ", e);
            }
            return hexStr;
        }
        /// <summary>
        ///  Left padding zero for given decimal value
        /// </summary>
        /// <param name="val"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string LeftPaddingZero(string val, int length)
        {
            // Pads to the given total width with leading zeros: ("1F", 4) gives "001F". Longer
            // input is returned unchanged. A null value or a negative length throws inside the
            // try, which logs the error and returns an empty string.
            string hexStr = "";
            try
            {
                hexStr = val.PadLeft(length, '0');
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetHexString() -> ", e);
            }
            return hexStr;
        }
        /// <summary>
        /// Write debug log
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        public static void WriteDebugLog(String str, Exception ex)
        {
            // Writes at Information level with the exception attached, the same call most methods
            // here make directly.
            FWAppObj.FWHost.WriteToDebugLogger(AppFrameWork.DebugModeType.Information, str, ex);
        }

        /// <summary>
        /// to use in ADC Reader
        /// Separated this function to get the value alone for the read ADC value
        /// </summary>
        /// <param name="m_ChannelInd"></param>
        public static bool MultiplicationFactor(LSADC_Channel m_ChannelInd, out double Multiplicationfactor)
        {
            // The return value selects the formula in Get12BitDecodedVoltage. Isweep, Vbus and
            // Vout return true and use the offset formula with this factor as a divisor. Every
            // other channel returns false, and its voltage is simply multiplied by the factor.
            bool retVal = false;
            // -1 is kept, with a false return, for channels not listed below.
            // Get12BitDecodedVoltage then multiplies by -1 and takes the magnitude.
            Multiplicationfactor = -1;
            try
            {
                if (m_ChannelInd == LSADC_Channel.Isweep)
                {
                    // Isweep divides its offset-corrected reading by 0.5, which doubles it.
                    retVal = true;
                    // IASNSE pin is 0.5 ohm across load
                    Multiplicationfactor = 0.5 * 1;

                }

                else if (m_ChannelInd == LSADC_Channel.Vbus)
                {
                    retVal = true;
                    // A factor of 1.0 means Vbus and Vout readings keep only the offset
                    // correction, with no further scaling.
                    Multiplicationfactor = 1.0;
                }

                else if (m_ChannelInd == LSADC_Channel.Vout)
                {
                    retVal = true;
                    Multiplicationfactor = 1.0;
                }

                else if (m_ChannelInd == LSADC_Channel.VCC2)
                {
                    // VCC2, IBUS and VBAT set a factor but leave the return false. Their raw ADC
                    // voltage is therefore multiplied by 3, 11 or 3 rather than going through the
                    // offset formula.
                    Multiplicationfactor = 3.0;

                }
                else if (m_ChannelInd == LSADC_Channel.IBUS)
                {
                    Multiplicationfactor = 11.0;
                }

                else if (m_ChannelInd == LSADC_Channel.VBAT)
                {
                    Multiplicationfactor = 3.0;
                }
            }

            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "ADCWfmReader-> GetMultiplicationFactor()" + e, 0);
            }
            return retVal;
        }


        /// <summary>
        /// 12 Bit data is converted to voltage value
        /// Range is calculated based on Channel used
        /// </summary>
        /// <param name="ChannelInd"></param>
        /// <returns>voltage value</returns>
        public static double Get12BitDecodedVoltage(LSADC_Channel ChannelInd, uint rawdata)
        {
            // -1 signals failure. The catch sets it again, so callers can test for -1 after an
            // exception.
            double decodedVoltageValue = -1;
            try
            {
                double MultipFactor = 0;

                // The factor and its formula selector are fetched first, because the branch below
                // depends on both.
                bool val = MultiplicationFactor(ChannelInd, out MultipFactor);

                // Converts the 12-bit code to volts at 2.5 V full scale. A code of 2048 gives 1.25
                // V, and the largest 12-bit code, 4095, gives just under 2.5 V.
                double voltage = (double)(0.0006103515625 * rawdata); // 2.5 / 4096

                if (val == true)
                {

                    // Offset path: for Vbus (factor 1), a code of 2048 gives 1.25 × 3 − 4.095 =
                    // −0.345, reported as 0.345 after Math.Abs. For Isweep (factor 0.5), the same
                    // code gives −0.69, reported as 0.69.
                    decodedVoltageValue = ((voltage * 3.0) - 4.095) / MultipFactor;

                }
                else
                {
                    // Scale path: for VBAT (factor 3), a code of 2048 gives 3.75. For an unlisted
                    // channel the factor is −1, so the result is the raw ADC voltage, made
                    // positive below.
                    decodedVoltageValue = voltage * MultipFactor;
                }
                // The magnitude is taken after either formula, so readings on the other side of
                // the offset come out positive with the same size and their sign is lost.
                decodedVoltageValue = Math.Abs(decodedVoltageValue); // always a positive value

            }


            catch (Exception e)
            {
                decodedVoltageValue = -1;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "ADCWfmReader-> Get12BitDecodedVoltage()" + e, 0);
            }
            return decodedVoltageValue;
        }

        /// <summary>
        /// To get Comcode header
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="powRole"></param>
        /// <param name="dataRole"></param>
        /// <param name="bIsExt"></param>
        /// <param name="iNoDataObj"></param>
        /// <param name="specRev"></param>
        /// <returns></returns>
        public static List<byte> GetPktHeader(MsgType msgType, Port_Power_Role powRole, PD_PORT_Type dataRole, bool bIsExt, int iNoDataObj, SpecRevision specRev)
        {
            // Holds the two header bytes, low byte first. It is empty if an exception occurs.
            List<byte> retList = new List<byte>();
            try
            {
                // Only PD_2_0 is encoded as revision code 1. Every other SpecRevision value,
                // including NONE, is encoded as code 2, which GetHeaderDetails reads back as
                // Revision 3.
                byte specRevVal = 0;
                if (specRev == SpecRevision.PD_2_0)
                    specRevVal = 1;
                else specRevVal = 2;
                // The type code from GetIntegerFromMessageType fills the low bits of the first
                // byte without masking. Codes up to 31 fit bits [4:0], as the revision 3 layout
                // decoded in GetHeaderDetails expects.
                int msgId = GetIntegerFromMessageType(msgType);
                byte bfirstByte = (byte)msgId;
                // The data role's integer value goes to bit 5 and the revision code to bits [7:6],
                // the same positions GetHeaderDetails reads back.
                bfirstByte |= (byte)((int)dataRole << 5);
                bfirstByte |= (byte)(specRevVal << 6);

                // The second byte carries the power role's integer value in bit 0 (header bit 8)
                // and the data object count from bit 4 (header bits [14:12]). Bits [3:1], the
                // message ID, are left 0.
                byte bSecByte = (byte)powRole;
                bSecByte |= (byte)(iNoDataObj << 4);
                // 0x80 in the second byte is header bit 15, the extended flag that GetPD_MsgType
                // checks for revision 3 headers.
                if (bIsExt) bSecByte |= 0x80;

                // Example: Request (code 2) as PD_3_0 with one data object, not extended, gives a
                // first byte of 0x82 plus the data role bit. The second byte is 0x10 plus the
                // power role bit.
                retList.Add(bfirstByte);
                retList.Add(bSecByte);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "ADCWfmReader-> GetRequestHeader()" + e, 0);
            }
            return retList;
        }

        /// <summary>
        /// To get four byte Request payload
        /// </summary>
        /// <param name="iPDOIndex"></param>
        /// <param name="dMaxCurrInAmpsOrBattInWatt"></param>
        /// <param name="dOpCurrInAmpsorBattInWatt"></param>
        /// <param name="setGivebackflag"></param>
        /// <param name="setCapMismatchbit"></param>
        /// <param name="SetUnchunkedExtnSupp"></param>
        /// <param name="specrev"></param>
        /// <param name="UsbCommunicationCapable"></param>
        /// <param name="bIsBatterySupply"></param>
        /// <param name="noUSBSuspend"></param>
        /// <returns></returns>
        public static List<byte> GetRequestPayLoad(uint iPDOIndex, double dMaxCurrInAmpsOrBattInWatt, double dOpCurrInAmpsorBattInWatt, bool setGivebackflag = false,
            bool setCapMismatchbit = false, bool SetUnchunkedExtnSupp = false, SpecRevision specrev = SpecRevision.PD_3_0,
            bool UsbCommunicationCapable = false, bool bIsBatterySupply = false, bool noUSBSuspend = false)
        {
            // Holds the four request bytes, least significant first. It is empty if an exception
            // occurs.
            List<byte> retList = new List<byte>();

            try
            {
                // Non-battery requests use 10 mA units, so amps are multiplied by 100. Battery
                // requests use 250 mW units, so watts are multiplied by 4, and 15 W becomes 60.
                double multValue = 100;
                if (bIsBatterySupply)
                    multValue = 4;  // 250mW Battery Output
                double maxCurrVal = dMaxCurrInAmpsOrBattInWatt * multValue;    // Current in 10mA units/Power in 250mw units // MaxCurrAmps/0.01 = val
                // Rounding before the cast keeps a product such as 2.9999999 from truncating to
                // 299. The ten-bit mask then wraps anything above 1023, so 10.24 A gives 1024 &
                // 0x3FF = 0.
                maxCurrVal = Math.Round(maxCurrVal);
                UInt32 iMaxCurr = ((UInt32)maxCurrVal) & 0x3FF;
                double opCurrVal = dOpCurrInAmpsorBattInWatt * multValue;    // OpCurrAmps/0.01 = val
                opCurrVal = Math.Round(opCurrVal);
                UInt32 iOpCurr = ((UInt32)opCurrVal) & 0x3FF;

                UInt32 nReqVal = 0;
                // The object position goes into bits [31:28] only when it is 1 to 7. Any other
                // index leaves those bits 0.
                if (iPDOIndex >= 1 && iPDOIndex <= 7)
                    nReqVal |= (iPDOIndex << 28);
                else nReqVal = 0;
                // The operating value fills bits [19:10] and the maximum value bits [9:0]. Index
                // 1, 3 A maximum and 2 A operating give 1<<28 | 200<<10 | 300 = 0x1003212C.
                nReqVal = nReqVal | (((UInt32)iOpCurr) << 10) | ((UInt32)iMaxCurr);

                // Split least significant byte first, so the example above becomes the bytes 2C 21
                // 03 10.
                byte lsbByte = (byte)(nReqVal & 0xFF);
                byte midByte = (byte)((nReqVal >> 8) & 0xFF);
                byte thirdByte = (byte)((nReqVal >> 16) & 0xFF);
                byte mSbByte = (byte)((nReqVal >> 24) & 0xFF);

                // In the top byte, 0x08 is bit 27 and 0x04 is bit 26 of the request object. Bits
                // 24 to 27 of nReqVal are always 0 before this point, so each flag alone decides
                // its bit.
                byte giveBackFlag = 0x08;
                byte capMisMatchflag = 0x04;


                if (setGivebackflag) mSbByte |= giveBackFlag;
                if (setCapMismatchbit) mSbByte |= capMisMatchflag;
                // Bit 23 (0x80 of the third byte) is set on request and then cleared for PD_2_0.
                // The clear runs after the set, so a PD_2_0 revision overrides
                // SetUnchunkedExtnSupp.
                if (SetUnchunkedExtnSupp) thirdByte |= 0x80;       // Set Unchunked Extended message support for Spec Rev3.o
                if (specrev == SpecRevision.PD_2_0) thirdByte &= 0x7F;   // Unset Unchunked Extended message support for Spec Rev2.o
                
                // 0x02 and 0x01 in the top byte are bits 25 and 24. Flags are only ever OR-ed in,
                // so passing false leaves the bit at the 0 it already holds.
                if (UsbCommunicationCapable) mSbByte |= 0x02;  //sets UsbCommunicationCapable, only if the product supports USB, else unset
                if (noUSBSuspend) mSbByte |= 0x01;//sets No USB suspend, only if the product doesnot supports USB, else unset


                if (iPDOIndex == 2

                    )
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "######" + nReqVal, 0);
                // Bytes are added in the order built above, least significant first, matching
                // ConvertUNITtoBYTE's layout for a 32-bit object.
                retList.Add(lsbByte);
                retList.Add(midByte);
                retList.Add(thirdByte);
                retList.Add(mSbByte);
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "ADCWfmReader-> GetRequestHeader()" + e, 0);
            }

            return retList;
        }
        /// <summary>
        /// To get name value pair for Pd message header
        /// </summary>
        /// <param name="pdoMessage"></param>
        /// <returns></returns>
        public static List<KeyValuePair<string, string>> GetHeaderNameValuePair(PDMessage pdoMessage)
        {
            // Pairs come out in GetHeaderDetails' rising bit order. The list is empty if decoding
            // throws.
            List<KeyValuePair<string, string>> hdrElements = new List<KeyValuePair<string, string>>();
            try
            {
                // Re-decodes the message's raw header rather than reading stored elements, so the
                // output reflects the header bits combined with the message's own msgType and
                // sopType.
                PDOData hdr = UsbPDHelper.GetHeaderDetails(pdoMessage.Header, pdoMessage.sopType, pdoMessage.msgType);
                foreach (PDOElement lmsg in hdr.ElementList)
                {
                    if (lmsg.PdoType == PDOEnum.Port_Data_Role)
                    {
                        // Bit values are cast to PortDataRole, SpecRevision and PortPowerRole for
                        // display, and a value with no matching member prints as its number.
                        // Non-SOP headers have no Port_Data_Role element, so their bit 5 prints
                        // through the last branch as a Reserved raw value.
                        PortDataRole portPowerrole = (PortDataRole)(int)lmsg.ParamValue;
                        hdrElements.Add(new KeyValuePair<string, string>(lmsg.PdoType.ToString(), portPowerrole.ToString()));
                    }
                    else if (lmsg.PdoType == PDOEnum.Spec_Rev)
                    {
                        SpecRevision SpecRev = (SpecRevision)(int)lmsg.ParamValue;
                        hdrElements.Add(new KeyValuePair<string, string>(lmsg.PdoType.ToString(), SpecRev.ToString()));
                    }

                    else if (lmsg.PdoType == PDOEnum.Port_Power_Role)
                    {
                        PortPowerRole portPowerrole = (PortPowerRole)(int)lmsg.ParamValue;
                        hdrElements.Add(new KeyValuePair<string, string>(lmsg.PdoType.ToString(), portPowerrole.ToString()));
                    }

                    else if (lmsg.PdoType == PDOEnum.Message_Type)
                    {
                        // The message type text comes from pdoMessage.msgType, not from the bits
                        // stored in the element.
                        hdrElements.Add(new KeyValuePair<string, string>(lmsg.PdoType.ToString(), pdoMessage.msgType.ToString()));
                    }
                    else
                        hdrElements.Add(new KeyValuePair<string, string>(lmsg.PdoType.ToString(), lmsg.ParamValue.ToString()));

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "NorveVo - UsbPdHelper() -> GetHeaderNameValuePair() --" + ex.ToString(), 0);
            }
            return hdrElements;
        }


        /// <summary>
        /// to get name value pair for payload common function for Source cap, sink cap, request.
        /// </summary>
        /// <param name="pdoMessage"></param>
        /// <returns></returns>
        public static List<Dictionary<string, string>> GetPayLoadNameValuePair(PDMessage pdoMessage)
        {
            // One dictionary per PDO, in PdoList order. There is no try block here, so a null
            // PdoList or a repeated key raises an exception to the caller.
            List<Dictionary<string, string>> pdoElements = new List<Dictionary<string, string>>();
            List<PDOData> PdoList = pdoMessage.PdoList;
            for (int i = 0; i < PdoList.Count; i++)
            {
                PDOData PDO = PdoList[i];
                Dictionary<string, string> pdoElement = new Dictionary<string, string>();
                foreach (PDOElement pdo in PDO.ElementList)
                {
                    string pdoTypeKey = pdo.PdoType.ToString();
                    string pdoValue = pdo.ParamValue.ToString();
                    // Reserved fields can appear several times in one PDO, so the bit range is
                    // appended to keep keys distinct, as in "Reserved[29:28]". Two non-Reserved
                    // elements of the same type in one PDO would still make Add throw.
                    if (pdo.PdoType == PDOEnum.Reserved)// to differentiate reserved
                    {
                        pdoTypeKey += pdo.BitIndexRange;
                    }
                    // Element types from VBatmin to VBatop, by enum order, show the decoded number
                    // instead of raw bits. Other elements show their description when it is
                    // non-empty, and their raw value otherwise.
                    if (pdo.PdoType >= PDOEnum.VBatmin && pdo.PdoType <= PDOEnum.VBatop)
                    {
                        pdoValue = pdo.DecValue.ToString();
                    }
                    else if (pdo.Desc != "")
                        pdoValue = pdo.Desc;
                    pdoElement.Add(pdoTypeKey, pdoValue);
                }
                // Each PDO's dictionary is added even when it is empty, so the output list always
                // has as many entries as PdoList.
                pdoElements.Add(pdoElement);
            }
            return pdoElements;
        }

        /// <summary>
        /// Convert Public UInt32 to byte 
        /// </summary>
        /// <param name="dataobjs"></param>
        /// <returns></returns>
        public static List<byte> ConvertUNITtoBYTE(List<UInt32> dataobjs)
        {
            // Each 32-bit object becomes four bytes, least significant first, so 0x1003212C gives
            // 2C 21 03 10. The empty catch returns whatever was built before an exception, such as
            // an empty list for null input.
            List<byte> ret = new List<byte>();
            try
            {
                for (int i = 0; i < dataobjs.Count; i++)
                {
                    ret.Add((byte)(dataobjs[i] & 0xFF));
                    ret.Add((byte)((dataobjs[i] >> 8) & 0xFF));
                    ret.Add((byte)((dataobjs[i] >> 16) & 0xFF));
                    ret.Add((byte)((dataobjs[i] >> 24) & 0xFF));
                }
            }
            catch (Exception)
            {

            }
            return ret;
        }

        /// <summary>
        /// Formats the time with S appended at end 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="inUnits"></param>
        /// <returns></returns>
        public static string FormatTime(double value, Units inUnits)
        {
            // The sign is removed before formatting and restored afterwards, so FormatNumber only
            // sees zero or positive values; then "S" is appended. 0.0015 in SI units gives
            // "1.50000000 mS" and −0.0015 gives "-1.50000000 mS". An empty FormatNumber result
            // gives just "S" or "-S".
            bool isnegative = false;
            if (value < 0)
            {
                isnegative = true;
                value *= -1;
            }
            String retStr;
            retStr = FormatNumber(value, inUnits);
            if (isnegative)
            {
                retStr = "-" + retStr + 'S';
            }
            else
            {
                retStr = retStr + 'S';
            }

            return retStr;
        }

        /// <summary>
        /// Format the given value based on no of digit decimal precision by converting into para, Tera, Giga, Mega, Kilo, etc.,
        /// </summary>
        /// <param name="value"></param>
        /// <param name="inUnits"></param>
        /// <returns></returns>
        public static string FormatNumber(double value, Units inUnits)
        {
            // Stays empty on an invalid or unparsable value, and on any exception.
            string retStr = "";
            try
            {
                double doubleValue = value;
                // SI_Unit and Volt values are used as they are. Any other unit is first scaled to
                // base units by ConvertToBaseUnits, so 2.5 with m_Op becomes 0.0025.
                if (inUnits != Units.SI_Unit && inUnits != Units.Volt)
                {
                    doubleValue = ConvertToBaseUnits(value, inUnits);
                }

                string stPad = "";
                // Builds the format "0.00000000E+0": one leading digit, NO_DECIMAL_DIGITS decimals
                // and a signed exponent. 1234.5 becomes "1.23450000E+3".
                stPad = stPad.PadRight(NO_DECIMAL_DIGITS, '0');
                retStr = doubleValue.ToString("0." + stPad + "E+0");

                // val is the string length for a one-digit exponent: 1 + 1 + 8 + 2 + 1 = 13.
                // Output shorter than that, such as "NaN", did not follow the format and is logged
                // and rejected.
                int val = NO_DECIMAL_DIGITS + 5;
                if (retStr.Length < val)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Invalid value passed : " + value.ToString() + ", Modified : " + retStr, 0);
                    return "";
                }
                int powVal = 0;
                // The exponent digits start at index val − 1 (12), so "1.23450000E+3" yields 3 and
                // "1.00000000E+10" yields 10.
                if (!int.TryParse(retStr.Substring(val - 1), out powVal))
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Invalid exponential power : " + retStr, 0);
                    return "";
                }
                StringBuilder sb = new StringBuilder(retStr);
                // Index val − 2 (11) holds the exponent sign. '+' selects the large-value prefixes
                // K, M and G.
                if (retStr[val - 2] == '+')
                {
                    switch (powVal)
                    {
                        // Each case keeps the mantissa and, for powers not divisible by three,
                        // moves the point one or two places right. It then cuts from index val − 3
                        // (the 'E') and appends the prefix. 1234.5 (power 3) gives "1.23450000 K".
                        case 0: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); retStr = sb.ToString(); break;
                        // Power 1 removes the point and reinserts it after two digits, so 12.5
                        // becomes "12.5000000" with no prefix.
                        case 1: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); retStr = sb.ToString(); break;
                        // Power 2 puts the point after three digits, so 125 becomes "125.000000".
                        case 2: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); retStr = sb.ToString(); break;
                        case 3: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" K"); retStr = sb.ToString(); break;
                        // Same point moves as powers 1 and 2, now with K: 12345 gives "12.3450000
                        // K" and power 5 gives three integer digits. Powers above 11 match no case
                        // and return the raw scientific string, such as "1.00000000E+12".
                        case 4: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" K"); retStr = sb.ToString(); break;
                        case 5: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" K"); retStr = sb.ToString(); break;
                        case 6: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" M"); retStr = sb.ToString(); break;
                        case 7: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" M"); retStr = sb.ToString(); break;
                        case 8: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" M"); retStr = sb.ToString(); break;
                        case 9: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" G"); retStr = sb.ToString(); break;
                        case 10: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" G"); retStr = sb.ToString(); break;
                        case 11: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" G"); retStr = sb.ToString(); break;
                    }
                }
                else
                {
                    // Negative powers use the same trimming, but the point moves the other way.
                    // Power 1 keeps three integer digits because 10^−1 is 100 m, and power 2 keeps
                    // two. 0.15 gives "150.000000 m" and 0.015 gives "15.0000000 m".
                    switch (powVal)
                    {
                        case 0: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); retStr = sb.ToString(); break;
                        case 1: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" m"); retStr = sb.ToString(); break;
                        case 2: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" m"); retStr = sb.ToString(); break;
                        case 3: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" m"); retStr = sb.ToString(); break;
                        // The pattern repeats per prefix group: 0.00015 (power 4) gives
                        // "150.000000 µ". Powers beyond 15 match no case and return the scientific
                        // string unchanged.
                        case 4: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" µ"); retStr = sb.ToString(); break;
                        case 5: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" µ"); retStr = sb.ToString(); break;
                        case 6: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" µ"); retStr = sb.ToString(); break;
                        case 7: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" n"); retStr = sb.ToString(); break;
                        case 8: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" n"); retStr = sb.ToString(); break;
                        case 9: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" n"); retStr = sb.ToString(); break;
                        case 10: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" p"); retStr = sb.ToString(); break;
                        case 11: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" p"); retStr = sb.ToString(); break;
                        case 12: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" p"); retStr = sb.ToString(); break;
                        case 13: sb.Remove(1, 1); sb.Insert(3, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" f"); retStr = sb.ToString(); break;
                        case 14: sb.Remove(1, 1); sb.Insert(2, '.'); sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" f"); retStr = sb.ToString(); break;
                        case 15: sb.Remove((val - 3), ((retStr.Length) - (val - 3))); sb.Append(" f"); retStr = sb.ToString(); break;

                    }
                }
            }
            catch (Exception e)
            {
                // On failure, the partly transformed retStr is returned, which may still be in
                // scientific form.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "ModuleHelper : FormatNumber() : ", e);
            }
            return retStr;
        }


        /// <summary>
        /// To get number string with base in 0x/O/b
        /// </summary>
        /// <param name="fmt"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string ConvertFormat(NumberFormat fmt, int val)
        {
            // Decimal text is both the default and the result if anything throws, because it is
            // set before the try.
            string ret = val.ToString();
            try
            {
                if (fmt == NumberFormat.Hex)
                {
                    // Hex uses uppercase digits after a 0x prefix. Negative values print their
                    // 32-bit two's complement, so −1 gives "0xFFFFFFFF".
                    ret = "0x" + string.Format("{0:X}", val);
                }
                else if (fmt == NumberFormat.Decimal)
                {
                    ret = val.ToString();
                }
                else if (fmt == NumberFormat.Binary)
                {
                    // Binary and octal get a "b" or "O" prefix. Convert.ToString prints negative
                    // values as 32-bit two's complement digits.
                    ret = "b" + System.Convert.ToString(val, 2);
                }
                else if (fmt == NumberFormat.Octal)
                {
                    ret = "O" + System.Convert.ToString(val, 8);
                }
                else if (fmt == NumberFormat.ASCII)
                {
                    // Codes of 33 and above are shown as the character itself with a space on each
                    // side, so 65 gives " A ". Convert.ToChar throws for values above 65535, and
                    // the empty catch then leaves the decimal text.
                    if (val >= 33)
                    {
                        ret = " " + System.Convert.ToChar(val) + " ";
                    }
                    else
                    {
                        // Values 1 to 32 map to the control-character labels in the order listed.
                        // 0 and negative values fall to default and give "NA".
                        switch (val)
                        {
                            case 1: ret = "NUL"; break;
                            case 2: ret = "SOH"; break;
                            case 3: ret = "STH"; break;
                            case 4: ret = "ETX"; break;
                            case 5: ret = "ENQ"; break;
                            case 6: ret = "ACK"; break;
                            case 7: ret = "BEL"; break;
                            case 8: ret = "BS"; break;
                            case 9: ret = "TAB"; break;
                            case 10: ret = "LF"; break;
                            case 11: ret = "VT"; break;
                            case 12: ret = "FF"; break;
                            case 13: ret = "CR"; break;
                            case 14: ret = "SO"; break;
                            case 15: ret = "SI"; break;
                            case 16: ret = "DLE"; break;
                            case 17: ret = "DC1"; break;
                            case 18: ret = "DC2"; break;
                            case 19: ret = "DC3"; break;
                            case 20: ret = "DC4"; break;
                            case 21: ret = "NAK"; break;
                            case 22: ret = "SYN"; break;
                            case 23: ret = "ETB"; break;
                            case 24: ret = "CAN"; break;
                            case 25: ret = "EM"; break;
                            case 26: ret = "SUB"; break;
                            case 27: ret = "ESC"; break;
                            case 28: ret = "FS"; break;
                            case 29: ret = "GS"; break;
                            case 30: ret = "RS"; break;
                            case 31: ret = "US"; break;
                            case 32: ret = "(space)"; break;
                            default: ret = "NA"; break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Converts arbitrary base value to SI base value 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="inUnits"></param>
        /// <returns></returns>
        public static double ConvertToBaseUnits(double value, Units inUnits)
        {
            // Multiplies by the power of ten for the unit's prefix: 3 with K_Op gives 3000, and 3
            // with u_Op gives 0.000003. Units not listed, such as Volt, pass through unchanged.
            double retVal = 0;
            switch (inUnits)
            {
                case Units.G_Op: retVal = value * 1000000000; break;
                case Units.M_Op: retVal = value * 1000000; break;
                case Units.K_Op: retVal = value * 1000; break;
                case Units.SI_Unit: retVal = value * 1; break;
                case Units.m_Op: retVal = value * 0.001; break;
                case Units.u_Op: retVal = value * 0.000001; break;
                case Units.n_Op: retVal = value * 0.000000001; break;
                case Units.p_Op: retVal = value * 0.000000000001; break;
                case Units.f_Op: retVal = value * 0.000000000000001; break;
                default: retVal = value; break;
            }
            return retVal;
        }

        /// <summary>
        /// to convert VIFelement into dynamic function for enums 
        /// </summary>
        /// <param name="enumTy"></param>
        /// <param name="ele"></param>
        /// <returns></returns>
        public static dynamic ConvertVIFElementToDynamicObject(USB_PD_Module_C2_Enums enumTy, VIFElementType ele)
        {
            // Null is the result when the type is not found, no description matches, or anything
            // throws, since the catch is empty. Callers must check for null before using the
            // dynamic value.
            dynamic enumVal = null;
            try
            {
                // The type name is the enum member's description prefixed with this namespace, and
                // it is looked up only in the executing assembly. A description naming a type
                // elsewhere makes GetType return null, and null is returned.
                Assembly assembly = Assembly.GetExecutingAssembly();
                string typeName = EnumHelper.GetEnumDescription(enumTy) ?? "";
                double dval;
                uint uval;
                typeName = "SelvaDex." + EnumHelper.GetEnumDescription(enumTy);
                Type type = assembly.GetType(typeName);
                if (type != null)
                {
                    // Class types get either the element itself, when the target is
                    // VIFElementType, or a new VIFElementClass built from its decoded and spec
                    // values.
                    if (type.IsClass)
                    {
                        if (type == typeof(VIFElementType))
                            enumVal = ele;
                        else
                        {
                            // An unparsable decoded value becomes −1 and an unparsable spec value
                            // becomes uint.MaxValue. The VIFElementClass therefore always receives
                            // numbers, and these sentinels mark missing data.
                            bool success = double.TryParse(ele.DecodedValue.ToString(), out dval);
                            if (!success)
                                dval = -1;

                            success = uint.TryParse(ele.SpecValue.ToString(), out uval);
                            if (!success)
                                uval = 4294967295;
                            // Milli units are divided by 1000 so the stored number is in base
                            // units: 500 with mA becomes 0.5. The units field is passed on
                            // unchanged, and the spec value is not scaled.
                            if (ele.Units == MeasurementUnit.mA || ele.Units == MeasurementUnit.msec || ele.Units == MeasurementUnit.mW || ele.Units == MeasurementUnit.mV)
                                dval = dval / 1000;
                                VIFElementClass enumValue = new VIFElementClass(dval, uval, ele.Units);
                            enumVal = enumValue;
                        }
                    }
                    else if (type.IsEnum)
                    {
                        // Characters from U+2070 to U+209C (superscript and subscript forms), and
                        // the trademark and registered signs, are replaced with spaces before
                        // matching. A decoded value written with such marks can then still match a
                        // plain enum description.
                        char sub_superscr_minlim = '\u2070';
                        char sub_superscr_maxlim = '\u209C';
                        char tmsym = '\u2122';
                        char tmsym1 = '\u00AE';
                        ele.DecodedValue = new string(ele.DecodedValue.Select(c => (c < sub_superscr_minlim || c > sub_superscr_maxlim) && (c != tmsym && c != tmsym1) ? c : ' ').ToArray());
                        ele.DecodedValue.Replace(" ", "");
                        // The lookup key is "<spec value>:<decoded value>", which
                        // GetEnumForDescription matches against the enum members' descriptions to
                        // pick a member.
                        string decval = ele.SpecValue + ":" + ele.DecodedValue;
                        List<USB_PD_Module_C2_Enums> ConvertSpecToFullNumber = new List<USB_PD_Module_C2_Enums>();
                        if (ConvertSpecToFullNumber.Contains(enumTy))
                        {
                            int dec = 0;
                            int.TryParse(ele.SpecValue, out dec);
                            bool success = Enum.IsDefined(type, dec);
                            if (success)
                            {
                                var enumcurr = Enum.ToObject(type, dec);
                                enumVal = enumcurr;

                            }
                            else
                            {
                                enumVal = null;
                            }
                        }
                        else
                        {
                            var val = (EnumHelper.GetEnumForDescription(decval, type));
                            enumVal = val;
                        }
                        // For the spec revision element, the description match is overridden by
                        // the spec value alone: "2" gives PD_3_0, "1" gives PD_2_0 and anything
                        // else gives NONE. This uses the same code numbering as GetPktHeader's
                        // revision encoding.
                        if (enumTy == USB_PD_Module_C2_Enums.PD_Specification_Revision)
                        {
                            if (ele.SpecValue == "2")
                            {
                                enumVal = SpecRevision.PD_3_0;
                            }
                            else if (ele.SpecValue == "1")
                            {
                                enumVal = SpecRevision.PD_2_0;
                            }
                            else
                            {
                                enumVal = SpecRevision.NONE;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return enumVal;
        }

        /// <summary>
        /// Function for Delaying the code based on the given input 
        /// </summary>
        /// <param name="DelayInMilliSec">input delay in millisecond</param>
        public static void TimerDelay(int DelayInMilliSec)
        {


            // Busy-waits by polling DateTime.Now until the deadline has passed, so the calling
            // thread does no other work for the whole delay. A zero or negative delay returns
            // almost at once, and a system clock change during the wait lengthens or shortens it.
            DateTime currentTime = DateTime.Now;
            DateTime delayTime = currentTime.Add(new TimeSpan(0, 0, 0, 0, DelayInMilliSec));

            while (true)
            {
                if (DateTime.Now > delayTime)
                    return;

            }

        }

        /// <summary>
        /// Codes 0 to 3 name the highest supported USB speed in bracketed notation; 4 and above
        /// stay Reserved.
        /// </summary>
        public static string GetUSBHighestSpeed(int iInd)
        {
            string ret = "Reserved";
            try
            {
                switch (iInd)
                {
                    case 0: ret = "[USB 2.0] only"; break;
                    case 1: ret = "[USB 3.2] Gen1"; break;
                    case 2: ret = "[USB 3.2] /[USB4] Gen2"; break;
                    case 3: ret = "[USB4] Gen3"; break;
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetUSBHighestSpeed()" + e, 0);
            }
            return ret;
        }
        /// <summary>
        /// Copies the bytes from istartind up to but not including istopind, with the stop clamped
        /// to the list length. Indices 2 to 10 of a 6-byte list give bytes 2 to 5. A start at or
        /// past the stop gives an empty list; the start is not clamped, so a negative start throws
        /// to the caller.
        /// </summary>
        public static List<byte> GetRawbytes(int istartind, int istopind, List<byte> rawDataList)
        {
            List<byte> retval = new List<byte>();
            if (istopind > rawDataList.Count)
                istopind = rawDataList.Count;

            for (int i = istartind; i < istopind; i++)
            {
                retval.Add(rawDataList[i]);
            }
            return retval;
        }

        public static PDOData GetExtendedHeaderDetails(UInt32 uiHeader)
        {

            // Same contract as GetHeaderDetails: a PDOData always comes back, and it is empty for
            // a zero header or left partly filled after a logged exception.
            PDOData pdo = new PDOData("");
            try
            {
                if (uiHeader == 0) return pdo;
                // Extended header layout: data size in bits [8:0], a reserved bit 9, the
                // request-chunk flag in bit 10, the chunk number in bits [14:11] and the chunked
                // flag in bit 15. For 0x8010: chunked is 1, chunk number 0, it is a response, and
                // the data size is 16.
                UInt32 iDataSize = (uiHeader) & 0x1FF;
                UInt32 iReserved = (uiHeader >> 9) & 0x1;
                UInt32 Request_chunk = (uiHeader >> 10) & 0x1;
                UInt32 iChunkNo = (uiHeader >> 11) & 0xF;
                UInt32 iChunkedFlag = (uiHeader >> 15) & 0x1;


                // The range labels are attached as written: chunkNoRn "[10]" goes on Request_Chunk
                // and reqchkrn "[14:11]" on Chunk_Number. Each element therefore still shows the
                // bits it was read from.
                string datasizrn = "[8:0]";
                string reservedRn = "[9]";
                string chunkNoRn = "[10]";
                string reqchkrn = "[14:11]";
                string extendRn = "[15]";

                pdo.PdoRawData = uiHeader;
                string decStr = "";
                string strReq_resp = "";
                // Chunked messages are described as Ext/Chk#<chunk>/Req/#<size> or
                // Ext/Chk#<chunk>/Res/#<size>, so 0x8010 gives "Ext/Chk#0/Res/#16". Unchunked
                // headers show only the UnChunked name, and strReq_resp stays empty.
                if (iChunkedFlag != 0)
                {
                    decStr = "Ext/Chk#" + iChunkNo.ToString() + "/";
                    if (Request_chunk != 0)
                    {
                        decStr += "Req/#";
                        strReq_resp = (Request_chk.Request_Chunk).ToString();
                    }
                    else
                    {
                        decStr += "Res/#";
                        strReq_resp = (Request_chk.Response_Chunk).ToString();

                    }
                    decStr += iDataSize.ToString();
                }
                else
                    decStr = ChunkEnum.UnChunked.ToString();

                pdo.PdoDesc = decStr;
                pdo.ElementList.Add(new PDOElement(PDOEnum.DataSize, iDataSize, (double)iDataSize, "Data Size", datasizrn, 0));
                pdo.ElementList.Add(new PDOElement(PDOEnum.Reserved, iReserved, (double)iReserved, "Reserved", reservedRn, 0));
                pdo.ElementList.Add(new PDOElement(PDOEnum.Request_Chunk, Request_chunk, (double)Request_chunk, strReq_resp, chunkNoRn, 0));
                pdo.ElementList.Add(new PDOElement(PDOEnum.Chunk_Number, iChunkNo, (double)iChunkNo, "Chunk number", reqchkrn, 0));
                // The chunked-flag element carries the whole summary string as its description
                // rather than a short label, so it shows the same text as PdoDesc.
                pdo.ElementList.Add(new PDOElement(PDOEnum.Chunked, iChunkedFlag, (double)iChunkedFlag, decStr, extendRn, 0));

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, "BeltaRex : UsbPDHelper -> GetExtendedHeaderDetails()" + e, 0);
            }
            return pdo;
        }
    }
}
