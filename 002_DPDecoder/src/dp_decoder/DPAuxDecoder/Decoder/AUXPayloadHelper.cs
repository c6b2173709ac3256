/*
 * Builds display text for decoded AUX payloads. GetShortDesc overloads turn a single DPCD
 * sub-field or main field into a short label. GetDPCDPayloadDetails and GetEDIDPayloadDetails walk
 * a payload's elements to build a concatenated short description plus quoted per-field detail
 * lines. Labels are chosen by switching on the field enum and decoding the field's Value into a
 * rate, lane count, status or pattern name. Fields with no case give an empty string. Each public
 * method logs exceptions to the debug logger and returns the text built up to that point.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using DPAuxDecoder.Models;
using System;
using System.Diagnostics.SymbolStore;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DPAuxDecoder.Decoder
{
    /// <summary>
    /// This class is to holds the funtions helpful to get the payload details or short  description details
    /// for DCPD and EDID payload 
    /// </summary>
    public class AUXPayloadHelper
    {
        private int TempInd = 0;
        // MaxLinkRate should not display bits, instead 1.62, 2.7, 5.4 and 8.1 bandwidths.
        public string GetShortDesc(DPCDPldSubEle payload)
        {
            // Stays empty for a null payload or a sub-field with no case below.
            string msDesc = "";
            try
            {
                if (payload != null)
                {
                    switch (payload.SubFldName)
                    {
                        // Both rate fields decode Value through GetLinkSpeed. Example: Value 0x14
                        // gives "Bandwidth:5.4G".
                        case DPCDSubFields.LINKBWSET:
                            msDesc = "Bandwidth:";
                            msDesc = GetLinkSpeed(payload, msDesc);
                            break;
                        case DPCDSubFields.MAXLINKRATE:
                            msDesc = "Link Rate:";
                            msDesc = GetLinkSpeed(payload, msDesc);
                            break;
                        case DPCDSubFields.TRAININGPATTERNSET:
                            msDesc = "TPS:";
                            break;
                        case DPCDSubFields.MAXLANECOUNT:
                            msDesc = "Lane Count:";

                            // Only 1, 2 and 4 are printed as lane counts; any other value, such as
                            // 3, gives "Lane Count:Res".
                            if (payload.Value == 0x01 || payload.Value == 0x02 || payload.Value == 0x04)
                            {
                                msDesc += $"{payload.Value}";
                            }
                            else
                            {
                                msDesc += "Res";
                            }
                            break;
                        case DPCDSubFields.LANE0CHANNELEQDONE:
                        case DPCDSubFields.LANE1CHANNELEQDONE:
                        case DPCDSubFields.LANE2CHANNELEQDONE:
                        case DPCDSubFields.LANE3CHANNELEQDONE:
                            // Stripping letters from the enum name leaves only the lane digit.
                            // Example: LANE2CHANNELEQDONE with Value 1 gives "L2:EQ:Done", and any
                            // Value other than 1 gives "Notset".
                            string strstatus = Regex.Replace(payload.SubFldName.ToString(), "[a-zA-Z]", "");
                            string strretstatus = "";
                            strretstatus = GetStatus(payload);
                            msDesc = "L" + strstatus + ":EQ:" + strretstatus;
                            break;
                        case DPCDSubFields.LANE0CRDONE:
                        case DPCDSubFields.LANE1CRDONE:
                        case DPCDSubFields.LANE2CRDONE:
                        case DPCDSubFields.LANE3CRDONE:
                            // Same digit extraction as above; LANE1CRDONE with Value 1 gives
                            // "Lane1:CR:Done".
                            string strStatus = Regex.Replace(payload.SubFldName.ToString(), "[a-zA-Z]", "");
                            string strRetStatus = "";
                            strRetStatus = GetStatus(payload);
                            msDesc = "Lane" + strStatus + ":CR:" + strRetStatus;
                            break;
                        case DPCDSubFields.LANE0SYMBOLLOCKED:
                        case DPCDSubFields.LANE1SYMBOLLOCKED:
                        case DPCDSubFields.LANE2SYMBOLLOCKED:
                        case DPCDSubFields.LANE3SYMBOLLOCKED:
                            // Same digit extraction; LANE3SYMBOLLOCKED with Value 0 gives
                            // "Lane3:Sy-Lock:Notset".
                            string strSymbollocked = Regex.Replace(payload.SubFldName.ToString(), "[a-zA-Z]", "");
                            string strStatusSymbollocked = "";
                            strStatusSymbollocked = GetStatus(payload);
                            msDesc = "Lane" + strSymbollocked + ":Sy-Lock:" + strStatusSymbollocked;
                            break;
                        case DPCDSubFields.TRAININGPATTERNSELECT:
                            msDesc = "LTPS:";
                            // 0 reads as "Prog/Dis", 1 and 2 are printed as numbers, and anything
                            // else is "Res".
                            if (payload.Value == 0x00)
                            {
                                msDesc += "Prog/Dis";
                            }
                            else if (payload.Value == 0x01 || payload.Value == 0x02)
                            {
                                msDesc += $"{payload.Value}";
                            }
                            else
                            {
                                msDesc += "Res";
                            }
                            break;

                        case DPCDSubFields.VOLTAGESWINGSET:
                            msDesc = $"VSwing:Lane{payload.Value}";
                            break;

                        case DPCDSubFields.PREEMPHASISSET:
                            msDesc = $"PreEm:Lane{payload.Value}";
                            break;

                        case DPCDSubFields.NOAUXTRANSACTIONLINKTRAINING:
                            msDesc = "LT-AUX-Req";
                            // Label and suffix are joined with no separator, so Value 0 yields
                            // "LT-AUX-ReqAUX-Req"; the MSTEN and SETPOWERSTATE labels below are
                            // built the same way.
                            msDesc += (payload.Value == 0) ? "AUX-Req" : "AUX-NR";
                            break;
                        case DPCDSubFields.MSTEN:
                            msDesc = "TransMod";
                            msDesc += (payload.Value == 0) ? "SST" : "MST";
                            break;
                        case DPCDSubFields.SETPOWERSTATE:
                            msDesc = "PowSt";
                            // Power states are coded 1, 2 and 5; for example Value 2 gives
                            // "PowStD3(Pow-down)", and any other value gives "PowStRes".
                            if (payload.Value == 0x01)
                            {
                                msDesc += "D0(Normal-op)";
                            }
                            else if (payload.Value == 0x02)
                            {
                                msDesc += "D3(Pow-down)";
                            }
                            else if (payload.Value == 0x05)
                            {
                                msDesc += "D3(Aux-pow)Ready-to-rep";
                            }
                            else msDesc += "Res";
                            break;
                        case DPCDSubFields.INTERLANEALIGNDONE:
                            msDesc = $"InterLDone:{payload.Value}";
                            break;

                        case DPCDSubFields.LINKSTATUSUPDATED:
                            msDesc = $"LnkStat:{payload.Value}";
                            break;

                        case DPCDSubFields.RECEIVEPORT0STATUS:
                        case DPCDSubFields.RECEIVEPORT1STATUS:
                            msDesc = $"RecvStat:{payload.Value}";
                            break;

                        case DPCDSubFields.LINKQUALPATTERNSET:
                            msDesc = "LQuPat:";
                            // Values 0–7 name a pattern; any larger value leaves only "LQuPat:".
                            switch (payload.Value)
                            {
                                case 0:
                                    msDesc += "NoTrans";
                                    break;
                                case 1:
                                    msDesc += "D10.2";
                                    break;
                                case 2:
                                    msDesc += "SymErrMgmPat";
                                    break;
                                case 3:
                                    msDesc += "PRBS7";
                                    break;
                                case 4:
                                    msDesc += "80-bit";
                                    break;
                                case 5:
                                    msDesc += "CP250P1";
                                    break;
                                case 6:
                                    msDesc += "CP250P2";
                                    break;
                                case 7:
                                    msDesc += "CP250P3";
                                    break;
                            }
                            break;

                        case DPCDSubFields.VOLTAGESWINGLANE0:
                        case DPCDSubFields.VOLTAGESWINGLANE1:
                        case DPCDSubFields.VOLTAGESWINGLANE2:
                        case DPCDSubFields.VOLTAGESWINGLANE3:
                            msDesc = $"Adj VSwing: L{payload.Value}";
                            break;
                        case DPCDSubFields.PREEMPHASISLANE0:
                        case DPCDSubFields.PREEMPHASISLANE1:
                        case DPCDSubFields.PREEMPHASISLANE2:
                        case DPCDSubFields.PREEMPHASISLANE3:
                            msDesc = $"Adj Pre emp: L{payload.Value}";
                            break;

                        case DPCDSubFields.LANECOUNTSET:
                            msDesc = $"Set Lane count:{payload.Value}";
                            break;
                        case DPCDSubFields.SPREADAMP:
                            msDesc = (payload.Value == 0) ? "Spread AMP: NS" : "Spread AMP: Set";
                            break;

                        case DPCDSubFields.TRAININGAUXRDINTERVAL:
                            // Only values 0–4 set a description; any other value returns an empty
                            // string.
                            switch (payload.Value)
                            {
                                case 0:
                                    msDesc = "100us ML CR; 400us ML EQ";
                                    break;
                                case 1:
                                    msDesc = "100us ML CR; 4ms ML EQ";
                                    break;
                                case 2:
                                    msDesc = "100us ML CR; 8ms ML EQ";
                                    break;
                                case 3:
                                    msDesc = "100us ML CR; 12ms ML EQ";
                                    break;
                                case 4:
                                    msDesc = "100us ML CR; 16ms ML EQ";
                                    break;
                            }
                            break;
                        case DPCDSubFields.EXTENDEDRECEIVERCAPABILITYFIELDPRESENT:
                            msDesc = (payload.Value == 0) ? "Ext Recv Cap: No" : "Ext Recv Cap: Yes";
                            break;


                        // Fields ending in 70 are labelled as the count's LSB and those ending in
                        // 148 as its MSB, each followed by the raw Value.
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE070:
                            msDesc = $"L0 Err LSB {payload.Value}";
                            break;

                        case DPCDSubFields.SYMBOLERRORCOUNTLANE170:
                            msDesc = $"L1 Err LSB {payload.Value}";
                            break;

                        case DPCDSubFields.SYMBOLERRORCOUNTLANE270:
                            msDesc = $"L2 Err LSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE370:
                            msDesc = $"L3 Err LSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE0148:
                            msDesc = $"L0 Err MSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE1148:
                            msDesc = $"L1 Err MSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE2148:
                            msDesc = $"L2 Err MSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE3148:
                            msDesc = $"L3 Err MSB {payload.Value}";
                            break;
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE0VALID:

                        case DPCDSubFields.SYMBOLERRORCOUNTLANE1VALID:
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE2VALID:
                        case DPCDSubFields.SYMBOLERRORCOUNTLANE3VALID:
                            // Only the lane digit is kept, so SYMBOLERRORCOUNTLANE0VALID gives "L0
                            // Sym Err Cnt Valid "; Value is not shown.
                            string strErrCntNumber = Regex.Replace(payload.SubFldName.ToString(), "[a-zA-Z]", "");
                            msDesc = "L" + strErrCntNumber + " Sym Err Cnt Valid ";
                            break;
                        case DPCDSubFields.MinorRevisionnumber:
                            // msDesc is still empty here, so += acts as plain assignment.
                            msDesc += $"MinRev:{payload.Value}";
                            break;

                        case DPCDSubFields.MajorRevisionnumber:
                            msDesc += $"MaxRev:{payload.Value}";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return msDesc;
        }

        /// <summary>
        /// Value is the link-rate code, where each unit stands for 0.27 Gbps: 0x06 is 1.62G, 0x0A
        /// is 2.7G, 0x14 is 5.4G and 0x1E is 8.1G. Any other code appends "Res".
        /// </summary>
        private static string GetLinkSpeed(DPCDPldSubEle payload, string Ret)
        {
            if (payload.Value == 0x06)
            {
                Ret += "1.62G";
            }
            else if (payload.Value == 0x0A)
            {
                Ret += "2.7G";
            }
            else if (payload.Value == 0x14)
            {
                Ret += "5.4G";
            }
            else if (payload.Value == 0x1E)
            {
                Ret += "8.1G";
            }
            else
            {
                Ret += "Res";
            }
            return Ret;
        }

        private static string GetStatus(DPCDPldSubEle payload)
        {
            string strretstatus;
            // Only 1 counts as done; 0 and every other value read "Notset".
            strretstatus = payload.Value == 0x01 ? "Done" : "Notset";
            return strretstatus;
        }

        /// <summary>
        /// To get the description for the dcpd payload
        /// </summary>
        /// <param name="payload"></param>
        /// <returns></returns>
        public string GetShortDesc(DPCDPldMainEle payload)
        {
            // Only the four lane-status fields and SINK_STATUS get a prefix; every other main
            // field yields an empty string.
            string msDesc = "";
            try
            {
                if (payload != null)
                {
                    if (payload != null)
                    {
                        switch (payload.MainFldName)
                        {
                            case DPCDFieldName.LANE0_1_CR_STATUS:
                            case DPCDFieldName.LANE2_3_CR_STATUS:
                            case DPCDFieldName.LANE0_1_EQ_INTERLANE_STATUS:
                            case DPCDFieldName.LANE2_3_EQ_INTERLANE_STATUS:
                                // Stripping letters and underscores leaves the lane pair digits.
                                // Example: LANE0_1_CR_STATUS gives "01" and the label "L01::", to
                                // which the sub-field labels are appended by
                                // GetDPCDPayloadDetails.
                                string strStatus = Regex.Replace(payload.MainFldName.ToString(), "[a-zA-Z_]", "");
                                msDesc = "L" + strStatus + "::";
                                break;
                            case DPCDFieldName.SINK_STATUS:
                                msDesc = "SnkSt::";
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return msDesc;
        }

        public string GetShortDesc(EDIDPayload payload)
        {
            string msDesc = "";
            try
            {
                if (payload != null)
                {
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return msDesc;
        }

        public string GetEDIDPayloadDetails(EDIDPayload payload, out string pldDet)
        {
            // A null payload throws on SubFlds inside the try, so the exception is logged and
            // empty strings come back.
            string shDesc = "";
            pldDet = "";
            try
            {
                for (int Loopi = 0; Loopi < payload.SubFlds.Count; Loopi++)
                {
                    var subFld = payload.SubFlds[Loopi];
                    // Each detail line is wrapped in double quotes with the newline inside them.
                    // Value is printed in upper-case hex without padding, so 10 becomes "0xA".
                    pldDet += $"\"{subFld.FldNameDisp},0x{subFld.Value.ToString("X")} {subFld.Desc}\n\"";
                    shDesc += GetShortDesc(subFld);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
            return shDesc;
        }

        /// <summary>
        /// To get the dpcd payload details like short name for csv and detail field by field description for hover
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="pldDet"></param>
        /// <param name="subFldDet"></param>
        /// <param name="shDesc"></param>
        public void GetDPCDPayloadDetails(DPCDPayload payload, out string pldDet, out string subFldDet, out string shDesc)
        {
            // Outputs are cleared before the try, so on an exception the caller still gets the
            // partial strings built so far.
            pldDet = "";
            subFldDet = "";
            shDesc = "";
            try
            {
                for (int Loopi = 0; Loopi < payload.MainElements.Count; Loopi++)
                {
                    var x = payload.MainElements[Loopi];
                    // The main element's quoted line goes to pldDet and its label plus a space to
                    // shDesc, so shDesc reads like "SnkSt:: " followed by the sub-field labels.
                    pldDet += $"\"{x.MainFldName},0x{x.Value.ToString("X")} {x.Desc}\n\"";
                    shDesc += GetShortDesc(x) + " ";

                    // Sub-element labels go to shDesc, each followed by a space, and their quoted
                    // lines go to subFldDet.
                    for (int Loopj = 0; Loopj < payload.MainElements[Loopi].PldSubElements.Count; Loopj++)
                    {
                        var pldSubEle = payload.MainElements[Loopi].PldSubElements[Loopj];
                        shDesc += GetShortDesc(pldSubEle) + " ";
                        subFldDet += $"\"{pldSubEle.SubFldDispName},0x{pldSubEle.Value.ToString("X")} {pldSubEle.Desc}\n\"";
                    }

                    // A quoted dashed line closes each main element's group in subFldDet,
                    // including groups with no sub-elements.
                    subFldDet += "\"-------\n\"";
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Information, $"{MethodBase.GetCurrentMethod().Name} -> {ex}");
            }
        }
    }
}
