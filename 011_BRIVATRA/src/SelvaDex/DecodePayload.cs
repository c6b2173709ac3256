/*
 * Decodes the raw payload bytes of several status, battery, manufacturer, security,
 * firmware-update, PPS, country and EPR control messages into PDOData objects. Each decoded field
 * becomes a PDOElement in ElementList, and bit sub-fields go into that element's SubElementList
 * with a short text label. The methods share one pattern: create the PDOData first, read bytes by
 * index, append elements in payload order, and on any exception log it through FWAppObj.FWHost and
 * return whatever was built so far. Calls share no state. EPR_Extended_Control_Message also writes
 * msgTypeSec on the PDMessage passed to it.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvaDex
{
    public partial class DecodePayload
    {
        /// <summary>
        /// Decodes up to seven status bytes, one PDOElement per byte in byte order. Bytes 0 and 1
        /// are always read; bytes 2 to 6 are read only while Datasize reaches 3 to 7. Datasize, not
        /// pdoList.Count, decides how far decoding goes. If Datasize is larger than the list, the
        /// first missing index throws and the catch returns the elements already added. portrole
        /// only changes how byte 3's over-voltage bit is reported.
        /// </summary>
        public PDOData Status_Msg_PData(List<byte> pdoList, uint Datasize, Port_Power_Role portrole)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                // The result is created before any byte is read, so a short payload still returns
                // a non-null PDOData with the elements decoded up to the failing index. Only a
                // failure in this constructor would leave null to return.
                PD_PDO_struct_obj = new PDOData(debug_str);
                // The text set here is not passed anywhere later, and decoding does not stop. A
                // payload shorter than two bytes ends in the catch when pdoList[0] or pdoList[1]
                // is read.
                if (Datasize < 6)
                {
                    debug_str = "Insufficient Status msg";
                }
                // UOE and RDOFAIL are declared outside the inner block because the byte 3 block
                // further down uses both as values for its reserved sub-elements.
                UInt32 UOE; UInt32 RDOFAIL;
                {
                    UInt32 temp; UInt32 oper_mode;
                    string temp_str = string.Empty;
                    string fieldtype = "[7:0]";
                    UInt32 OPMODE; UInt32 IFB; UInt32 xST; UInt32 xINT;
                    string str_IFB = ""; string str_xSt = ""; string str_xINT = ""; string str_BATT = "";


                    // Byte 0 is the temperature. The element stores the raw byte as both its raw
                    // and its decoded value, with an empty label and the field tag "[0]".
                    temp = pdoList[0];
                    fieldtype = "[0]";
                    temp_str = "Temp: ";
                    if (temp == 0)
                    {
                        temp_str += "Not_Supported";
                    }
                    if (temp == 1)
                    {
                        temp_str += "Temp<2˚C";
                    }
                    else if (temp > 1 && temp <= 255)
                    {
                        temp_str += temp.ToString() + "˚C";
                    }

                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Internal_Temp, temp, temp, "", fieldtype, 8));


                    // Byte 1 is split into single-bit flags at bits 1 to 4 and a three-bit value
                    // at bits 5 to 7. For example, 0x26 (0010 0110) gives OPMODE 1, IFB 1, xST 0,
                    // xINT 0 and UOE 1.
                    oper_mode = pdoList[1];
                    fieldtype = "[1]";
                    OPMODE = (oper_mode >> 1) & 0x01;
                    IFB = (oper_mode >> 2) & 0x01;
                    xST = (oper_mode >> 3) & 0x01;
                    xINT = (oper_mode >> 4) & 0x01;
                    UOE = (oper_mode >> 5) & 0x07;
                    // RDOFAIL stays zero for the whole method and is only used as the value of
                    // Reserved placeholder sub-elements.
                    RDOFAIL = 0;
                    str_IFB = "";
                    str_BATT = "Extenal Power";



                    // The AC/DC suffix is chosen by IFB only when OPMODE is set. With OPMODE 0,
                    // str_IFB stays empty and str_BATT is not used, because the Supply_Type
                    // sub-element is replaced by a Reserved one below.
                    if (OPMODE == 1)
                    {
                        str_IFB = "External_Supply(Set)";
                        if (IFB == 0)
                        {
                            str_BATT += "(DC)";
                        }
                        else
                        {
                            str_BATT += "(AC)";
                        }
                    }
                    if (xST == 1)
                    {
                        str_xSt = "Internal_power:Battery ;";
                    }
                    if (xINT == 1)
                    {
                        str_xINT = "Internal_Power:Non-Battery";
                    }
                    // The parent element keeps the whole byte 1 value. Its sub-elements are always
                    // added in the same five-slot order, so consumers can rely on position:
                    // unconstrained power, supply type or reserved, UOE, then the two
                    // internal-power flags.
                    PDOElement PDElement = new PDOElement(PDOEnum.Present_Input, oper_mode, oper_mode, "", fieldtype, 8);

                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, OPMODE, OPMODE, str_IFB, "", 0));
                    // The second slot depends on OPMODE. When OPMODE is 1 it reports IFB with the
                    // AC/DC label. Otherwise it is a Reserved entry with value 0, so the list
                    // still has five sub-elements.
                    if (OPMODE == 1)
                    {
                        PDElement.SubElementList.Add(new PDOElement(PDOEnum.Supply_Type, IFB, IFB, str_BATT, "", 0));
                    }
                    else
                    {
                        PDElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, RDOFAIL, RDOFAIL, "", "", 0));
                    }
                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Reserved, UOE, UOE, "", "", 0));
                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, xST, xST, str_xSt, "", 0));
                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, xINT, xINT, str_xINT, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDElement);
                }
                // From here on, each byte has its own block, gated by Datasize. A block that is
                // skipped adds nothing, so the number of top-level elements follows Datasize (up
                // to seven) rather than staying fixed.
                if (Datasize >= 3)
                {
                    UInt32 batinp;

                    string fieldtype = "[2]";
                    UInt32 BATINPHS; UInt32 BATINPFB; string str_batinpHS = ""; string str_batinpFb = "";
                    batinp = pdoList[2];
                    fieldtype = "[2]";
                    // Byte 2 is split into nibbles: the high nibble counts hot-swap batteries and
                    // the low nibble counts fixed batteries. For example, 0x21 gives HS 2 and FB
                    // 1, labelled "HS:(2)" and "FB:(1)".
                    BATINPHS = (batinp >> 4) & 0x0F;
                    BATINPFB = (batinp) & 0x0F;
                    PDOElement PDElement = null;

                    str_batinpHS = "HS:(" + BATINPHS.ToString() + ")";
                    str_batinpFb = "FB:(" + BATINPFB.ToString() + ")";

                    PDElement = new PDOElement(PDOEnum.Present_Battery_Input, batinp, batinp, "", fieldtype, 8);

                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, BATINPHS, BATINPHS, str_batinpHS, "", 0));
                    PDElement.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, BATINPFB, BATINPFB, str_batinpFb, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDElement);
                }
                if (Datasize >= 4)
                {
                    uint bat_status;
                    string fieldtype = "[3]";
                    UInt32 OCP, OTP, OVP, CS_FR;
                    string str_OCP = "", str_OTP = "", str_OVP = "", str_CSFR = "";
                    bat_status = pdoList[3];
                    fieldtype = "[3]";
                    // Byte 3 holds event flags at bits 1 to 4. For example, 0x16 (0001 0110) gives
                    // OCP 1, OTP 1, OVP 0 and CS_FR 1.
                    OCP = (bat_status >> 1) & 0x01;
                    OTP = (bat_status >> 2) & 0x01;
                    OVP = (bat_status >> 3) & 0x01;
                    CS_FR = (bat_status >> 4) & 0x01;

                    str_OCP = ""; str_OTP = ""; str_OVP = ""; str_CSFR = "";
                    if (OCP == 1)
                    {
                        str_OCP = "OCP_E(set);";
                    }
                    if (OTP == 1)
                    {
                        str_OTP = "OTP_E(set);";
                    }
                    // The OVP label is produced only when the port is a sink. For a source, the
                    // bit is still extracted but never labelled.
                    if ((OVP == 1) && (portrole == Port_Power_Role.Sink))
                    {
                        str_OVP = "OVP_E(set);";
                    }

                    if (CS_FR == 1)
                    {
                        str_CSFR = "CF(set), CV(clear);";
                    }


                    PDOElement PDOEle = new PDOElement(PDOEnum.Event_Flags, bat_status, bat_status, "", fieldtype, 8);

                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, OCP, OCP, str_OCP, "", 0));
                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, OTP, OTP, str_OTP, "", 0));

                    // The third sub-element depends on the port role. A sink gets the OVP bit; any
                    // other role gets a Reserved entry with value 0 from RDOFAIL. Either way the
                    // list keeps five entries.
                    if (portrole == Port_Power_Role.Sink)
                    {
                        PDOEle.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, OVP, OVP, str_OVP, "", 0));
                    }
                    else
                    {
                        PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Reserved, RDOFAIL, RDOFAIL, "", "", 0));
                    }
                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Reserved, UOE, UOE, "", "", 0));
                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Mode, CS_FR, CS_FR, str_CSFR, "", 0));

                    PD_PDO_struct_obj.ElementList.Add(PDOEle);
                }

                if (Datasize >= 5)
                {
                    uint temperature_status; uint over_light_load; uint over_temp_2;
                    string fieldtype = "[4]";
                    string temp_str_2;
                    temperature_status = pdoList[4];
                    fieldtype = "[4]";
                    // Byte 4 holds a two-bit temperature state at bits 1 to 2, and the five bits
                    // above it are kept as a Reserved value. For example, 0x05 gives over_temp_2 2
                    // ("Warning") and over_light_load 0.
                    over_temp_2 = (temperature_status >> 1) & 3;
                    over_light_load = (temperature_status >> 3) & 0x1F;

                    temp_str_2 = "";
                    // All four values of the two-bit field have a label, so temp_str_2 is never
                    // left empty after these checks.
                    if (over_temp_2 == 0)
                    {
                        temp_str_2 = "Not_Supported";
                    }
                    if (over_temp_2 == 1)
                    {
                        temp_str_2 = "Normal";
                    }
                    if (over_temp_2 == 2)
                    {
                        temp_str_2 = "Warning";
                    }
                    if (over_temp_2 == 3)
                    {
                        temp_str_2 = "Over_Temp";

                    }

                    PDOElement temp_PDOEle = new PDOElement(PDOEnum.Temperature, temperature_status, temperature_status, "", fieldtype, 8);
                    temp_PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Temperature, over_temp_2, over_temp_2, temp_str_2, "", 0));
                    temp_PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Reserved, over_light_load, over_light_load, "", "", 0));

                    PD_PDO_struct_obj.ElementList.Add(temp_PDOEle);
                }


                if (Datasize >= 6)
                {
                    uint powersource_status; uint powerlimit;
                    string fieldtype = "[5]";
                    uint thrmal_shutdown; uint over_current; uint uncons_pwr; uint input_range; uint input_supply;
                    powersource_status = pdoList[5];
                    fieldtype = "[5]";
                    // Byte 5 holds five single-bit limit reasons at bits 1 to 5 and a two-bit
                    // value at bits 6 to 7. For example, 0xC4 (1100 0100) sets only over_current
                    // among the flags and gives powerlimit 3, which is reported as Reserved.
                    thrmal_shutdown = (powersource_status >> 1) & 1;
                    over_current = (powersource_status >> 2) & 1;
                    input_range = (powersource_status >> 3) & 1;
                    uncons_pwr = (powersource_status >> 4) & 1;
                    input_supply = (powersource_status >> 5) & 1;
                    powerlimit = (powersource_status >> 6) & 3;
                    string str_reserved = "Reserved";
                    string str_cable = "", str_ports = "", str_ext = "", str_event = "", str_temp = "";
                    // A flag that is clear leaves its label empty. The sub-element is still added
                    // with value 0, so the Power_Status list always has six entries.
                    if (thrmal_shutdown == 1)
                        str_cable = "Source power limited due to cable supported current";
                    if (over_current == 1)
                        str_ports = "Source power limited due to insufficient power available while sourcing other ports";
                    if (input_range == 1)
                        str_ext = "Source power limited due to insufficient external power";
                    if (uncons_pwr == 1)
                        str_event = "Source power limited due to Event Flags in place (Event Flags must also be set)";
                    if (input_supply == 1)
                        str_temp = "Source power limited due to temperature";
                    var PDOEle_1 = new PDOElement(PDOEnum.Power_Status, powersource_status, powersource_status, "", fieldtype, 8);
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Power_Status, thrmal_shutdown, thrmal_shutdown, str_cable, "", 0));
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Power_Status, over_current, over_current, str_ports, "", 0));
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Power_Status, input_range, input_range, str_ext, "", 0));
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Power_Status, uncons_pwr, uncons_pwr, str_event, "", 0));
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Power_Status, input_supply, input_supply, str_temp, "", 0));
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Reserved, powerlimit, powerlimit, "", "", 0));

                    PD_PDO_struct_obj.ElementList.Add(PDOEle_1);
                }

                if (Datasize >= 7)
                {
                    uint power_state;
                    string fieldtype = "[6]";
                    uint sleep_state; uint wake_state; uint reserved_6; string str_sleepstate = "", str_wakestate = "";
                    power_state = pdoList[6];
                    fieldtype = "[6]";
                    // Byte 6 packs a three-bit sleep state in bits 0 to 2, a three-bit indicator
                    // state in bits 3 to 5, and two reserved bits. For example, 0x0B gives
                    // sleep_state 3 ("S3"), wake_state 1 ("On LED") and reserved_6 0.
                    sleep_state = (power_state) & 7;
                    wake_state = (power_state >> 3) & 7;
                    reserved_6 = (power_state >> 6) & 3;

                    str_sleepstate = "";

                    // Values 0 to 6 each have their own label. Only 7 falls through to "Reserved",
                    // so a three-bit field can never end here unlabelled.
                    if (sleep_state == 0)
                    {
                        str_sleepstate = "Status not supported";
                    }
                    else if (sleep_state == 1)
                    {
                        str_sleepstate = "S0";
                    }
                    else if (sleep_state == 2)
                    {
                        str_sleepstate = "Modern Standby";
                    }
                    else if (sleep_state == 3)
                    {
                        str_sleepstate = "S3";
                    }
                    else if (sleep_state == 4)
                    {
                        str_sleepstate = "S4";
                    }
                    else if (sleep_state == 5)
                    {
                        str_sleepstate = "S5 (Off with battery, wake events supported)";
                    }
                    else if (sleep_state == 6)
                    {
                        str_sleepstate = " G3(Off with no battery, wake eventsnot supported)";
                    }
                    else
                    {
                        str_sleepstate = "Reserved";
                    }
                    str_wakestate = "";
                    // Only values 0 to 3 have indicator labels. Values 4 to 7 fall into the final
                    // else and are labelled "Reserved".
                    if (wake_state == 0)
                    {
                        str_wakestate = "Off LED";
                    }
                    else if (wake_state == 1)
                    {
                        str_wakestate = "On LED";
                    }
                    else if (wake_state == 2)
                    {
                        str_wakestate = "Blinking LED";
                    }
                    else if (wake_state == 3)
                    {
                        str_wakestate = "Breathing LED";
                    }
                    else
                    {
                        str_wakestate = "Reserved";
                    }
                    var PDOEle_2 = new PDOElement(PDOEnum.Power_State_Change, power_state, power_state, "", fieldtype, 8);

                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Power_State_Change, sleep_state, sleep_state, str_sleepstate, "", 0));
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Power_State_Change, wake_state, wake_state, str_wakestate, "", 0));
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Reserved, reserved_6, reserved_6, "", "", 0));

                    PD_PDO_struct_obj.ElementList.Add(PDOEle_2);
                }
            }
            catch (Exception ex)
            {
                // Any exception, most often an index past the end of pdoList, is written to the
                // debug logger with the method name. Execution then falls through to the return,
                // so the caller receives the elements added before the failure.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Status_Msg()" + ex.ToString(), 0);
            }

            return PD_PDO_struct_obj;
        }

        /// <summary>
        /// Decodes a single reference byte into one Battery_Cap_Ref element. The label prefix
        /// depends on whether the index is in the fixed range or the hot-swappable range, followed
        /// by the number itself.
        /// </summary>
        public PDOData Get_BatteryCap_Data(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                // An empty list is only noted here. The read of pdoList[0] below then throws, and
                // the catch returns the PDOData with an empty ElementList.
                if (pdoList.Count <= 0)
                {
                    debug_str = "Insufficient Get_BatteryCap Message";
                }
                {
                    UInt32 Index;
                    string Batt_cap = String.Empty; string fieldtype = "[7:0]";
                    Index = (UInt32)pdoList[0];
                    Batt_cap = "";
                    fieldtype = "[7:0]";
                    // Indexes 0 to 3 get the fixed prefix and 4 to 7 the hot-swappable prefix.
                    // Anything from 8 up has no prefix and is just the number. For example, 5
                    // becomes "Hot_Swappable batteries:5" and 9 becomes "9".
                    if (Index >= 0 && Index <= 3)
                    {
                        Batt_cap += "Fixed batteries:";
                    }
                    if (Index >= 4 && Index <= 7)
                    {
                        Batt_cap += "Hot_Swappable batteries:";
                    }
                    Batt_cap += Index.ToString();
                    PDOElement PDElement = new PDOElement(PDOEnum.Battery_Cap_Ref, Index, Index, Batt_cap, fieldtype, 0);
                    PD_PDO_struct_obj.ElementList.Add(PDElement);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Get_BatteryCap_Data()" + ex.ToString(), 0);

            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Decodes the same single-byte battery reference as Get_BatteryCap_Data, with the same
        /// label rules. It differs only in tagging the element Battery_Status_Ref, leaving the
        /// field tag empty, and passing 8 as the last constructor argument.
        /// </summary>
        public PDOData Get_Battery_Status_Msg(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count <= 0)
                {
                    debug_str = "Insufficient Get_Battery_Status Message";
                }
                {
                    UInt32 Index;
                    string Batt_cap = String.Empty;
                    // An empty list makes this read throw. The catch then returns a PDOData with
                    // no elements.
                    Index = (UInt32)pdoList[0];
                    Batt_cap = "";
                    if (Index >= 0 && Index <= 3)
                    {
                        Batt_cap += "Fixed batteries:";
                    }
                    if (Index >= 4 && Index <= 7)
                    {
                        Batt_cap += "Hot_Swappable batteries:";
                    }
                    Batt_cap += Index.ToString();
                    PDOElement PDElement = new PDOElement(PDOEnum.Battery_Status_Ref, Index, Index, Batt_cap, "", 8);
                    PD_PDO_struct_obj.ElementList.Add(PDElement);

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Get_Battery_Status_Msg()" + ex.ToString(), 0);

            }
            return PD_PDO_struct_obj;
        }

        /// <summary>
        /// Decodes nine bytes as four little-endian 16-bit fields followed by one flag byte. Each
        /// field becomes a top-level element tagged with its bit range. The two capacity fields
        /// carry both the raw number and that number times 0.1. A list shorter than nine bytes
        /// throws at the first missing index, and the fields decoded before it are kept.
        /// </summary>
        public PDOData Battery_Capabilities_Data(List<byte> pdoList, UInt32 DataSize)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                string fieldtype_VendorID = "[15:0]";
                string fieldtype_ProductID = "[31:16]";
                string fieldtype_Design = "[47:32]";
                string fieldtype_LastFull = "[63:48]";
                string fieldtype_Invalid = "[71:64]";
                string PDO_Desc = "BCDB";

                // DataSize is only compared here, and the result is not acted on. The actual limit
                // is the length of pdoList, because every read below indexes it directly.
                if (DataSize < 9)
                {
                    debug_str = "Insufficient Battery Capaabilities Message";
                }
                {
                    UInt32 Vendor_ID;
                    // The low byte comes first. For example, bytes 0x34, 0x12 give 0x1234. The
                    // same order is used for the product ID and both capacity fields.
                    Vendor_ID = (UInt32)((pdoList[1] << 8) | pdoList[0]);
                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, Vendor_ID, Vendor_ID, String.Empty, fieldtype_VendorID, 16));

                    UInt32 Product_ID;
                    Product_ID = (UInt32)((pdoList[3] << 8) | pdoList[2]);
                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Product_ID, Product_ID, Product_ID, String.Empty, fieldtype_ProductID, 16));

                    UInt32 Battery_DesignCap;
                    double design_cap;
                    Battery_DesignCap = (UInt32)((pdoList[5] << 8) | pdoList[4]);
                    // The raw 16-bit value is scaled by 0.1 into the element's decoded value. For
                    // example, bytes 0x10, 0x02 give 0x0210 = 528, which becomes 52.8.
                    design_cap = (double)Battery_DesignCap * 0.1;

                    string str_design_cap = "";
                    // Zero and 0xFFFF are sentinels with their own labels. Every other value
                    // leaves the label empty, and only the scaled number describes it.
                    if (Battery_DesignCap == 0)
                    {
                        str_design_cap += "Battery not present;";
                    }
                    else if (Battery_DesignCap == 0xFFFF)
                    {
                        str_design_cap += "Design Capacity Unknown";
                    }
                    // The parent carries the bit-range tag. The single sub-element repeats the raw
                    // and scaled values with the sentinel label, so the label sits one level down.
                    var PDOEle = new PDOElement(PDOEnum.Battery_Design_capacity, Battery_DesignCap, design_cap, String.Empty, fieldtype_Design, 16);
                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Battery_Design_capacity, Battery_DesignCap, design_cap, str_design_cap, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle);


                    UInt32 Battery_Last_FullCharge_capacity;
                    double last_full_charge;
                    Battery_Last_FullCharge_capacity = (UInt32)((pdoList[7] << 8) | pdoList[6]);
                    last_full_charge = (double)Battery_Last_FullCharge_capacity * 0.1;
                    string str_last_full_charge_cap = "";
                    if (Battery_Last_FullCharge_capacity == 0)
                    {
                        str_last_full_charge_cap += "Battery not present;";
                    }
                    else if (Battery_Last_FullCharge_capacity == 0xFFFF)
                    {
                        str_last_full_charge_cap += "Last Full charge Capacity Unknown";
                    }
                    var PDOEle_1 = new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, Battery_Last_FullCharge_capacity, last_full_charge, String.Empty, fieldtype_LastFull, 16);
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, Battery_Last_FullCharge_capacity, last_full_charge, str_last_full_charge_cap, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle_1);

                    UInt32 Invalid_Battery_ref; UInt32 Reserved_Invalid_Battery;
                    UInt32 Battery_Type;
                    // Byte 8 uses only bit 0 as the invalid-reference flag. Bits 1 to 7 are kept
                    // as a seven-bit Reserved value. For example, 0x03 gives flag 1 and reserved
                    // 1.
                    Battery_Type = (UInt32)pdoList[8];
                    Invalid_Battery_ref = Battery_Type & 0x01;
                    Reserved_Invalid_Battery = (Battery_Type >> 1) & 0x7F;
                    string str_Invalid_Battery_ref = "";
                    string str_Reserved_Invalid_Battery = "";
                    // When bit 0 is set, the parent and the flag sub-element both get the "Invalid
                    // battery ref" label, and the reserved sub-element stays unlabelled. When it
                    // is clear, only the reserved sub-element is labelled.
                    if (Invalid_Battery_ref == 1)
                    {
                        str_Invalid_Battery_ref += "Invalid battery ref";
                    }
                    else
                    {
                        str_Reserved_Invalid_Battery = "Reserved";
                    }
                    var PDOEle_2 = new PDOElement(PDOEnum.Battery_Type, Battery_Type, Battery_Type, str_Invalid_Battery_ref, fieldtype_Invalid, 8);
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Invalid_Battery_ref, Invalid_Battery_ref, Invalid_Battery_ref, str_Invalid_Battery_ref, "", 0));
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved_Invalid_Battery, Reserved_Invalid_Battery, str_Reserved_Invalid_Battery, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle_2);

                    // PdoDesc is assigned only after all nine bytes are read. A short payload
                    // returns the partial element list with PdoDesc not set by this method.
                    PD_PDO_struct_obj.PdoDesc = PDO_Desc;

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Battery_Capabilities_Data()" + ex.ToString(), 0);

            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Decodes a target byte and a battery-reference byte. The reference is split into nibbles
        /// only when the target is 1. Any other target produces one Reserved element with value 0
        /// in the second position.
        /// </summary>
        public PDOData Get_Manufacturer_Info(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 1)
                {
                    debug_str = "Insufficient Battery Capaabilities Message";
                }
                {
                    UInt32 Manufacturer_info_Target;
                    UInt32 HS_Reference;
                    UInt32 Manufacturer_info_HS_ref;
                    UInt32 Manufacturer_info_FB_ref;
                    string Battery_ref = String.Empty; string str_TInfo = "";
                    Manufacturer_info_Target = (UInt32)pdoList[0];
                    str_TInfo = "Reserved";
                    // Only 0 and 1 have names. Every other target value keeps the "Reserved" label
                    // set just above.
                    if (Manufacturer_info_Target == 0x00)
                    {
                        str_TInfo = "Port/Cable_Plug";
                    }

                    if (Manufacturer_info_Target == 0x01)
                    {
                        str_TInfo = "Battery";
                    }
                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_info_Target, Manufacturer_info_Target, Manufacturer_info_Target, str_TInfo, "", 0));

                    // Byte 1 is read whatever the target is. A one-byte payload therefore throws
                    // here, after the target element has already been added, so the result holds
                    // that single element.
                    HS_Reference = (UInt32)pdoList[1];
                    Manufacturer_info_HS_ref = (HS_Reference >> 4) & 0x0F;
                    Manufacturer_info_FB_ref = (HS_Reference) & 0x0F;
                    Battery_ref = "Reserved";
                    PDOElement PDElement = null;
                    UInt32 reserved = 0;
                    if (Manufacturer_info_Target == 0x01)
                    {
                        // For example, 0x12 gives HS 1 and FB 2, labelled "HS:(1); FB:(2)". The
                        // sub-elements are added fixed-first, then hot-swap, which is the opposite
                        // of the order in the label.
                        Battery_ref = "HS:(" + Manufacturer_info_HS_ref.ToString() + "); FB:(" + Manufacturer_info_FB_ref.ToString() + ")";

                        PDElement = new PDOElement(PDOEnum.Manufacturer_info_Ref, HS_Reference, HS_Reference, Battery_ref, "", 0);

                        PDElement.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, Manufacturer_info_FB_ref, Manufacturer_info_FB_ref, "", "", 0));
                        PDElement.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, Manufacturer_info_HS_ref, Manufacturer_info_HS_ref, "", "", 0));
                    }
                    else
                    {
                        PDElement = new PDOElement(PDOEnum.Reserved, reserved, reserved, "", "", 0);
                    }
                    PD_PDO_struct_obj.ElementList.Add(PDElement);
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Get_Manufacturer_Info()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Decodes a two-byte control message: byte 0 is the control type and byte 1 is a data
        /// byte. It stores the type byte in PdoRawData and builds a description string. It also
        /// writes the matching secondary message type into the caller's PDMessage.
        /// </summary>
        public PDOData EPR_Extended_Control_Message(List<byte> pdoList, PDMessage msg)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 1)
                {
                    debug_str = "Insufficient Extended Control Message";
                }
                {
                    UInt32 Extended_Control_msg;
                    Extended_Control_msg = (UInt32)pdoList[0];
                    // PdoRawData is set before any element is added, so it already holds the type
                    // byte if a later read fails.
                    PD_PDO_struct_obj.PdoRawData = Extended_Control_msg;
                    string str_msg = "[7:0]";
                    string str_Control = "Reserved";
                    // Types 1 to 4 each set both the label and msg.msgTypeSec. Any other value
                    // leaves msgTypeSec unchanged and keeps "Reserved". If msg is null, a type
                    // from 1 to 4 throws here, before the type element is added.
                    if (Extended_Control_msg == 0x01)
                    {
                        str_Control = "EPR_Get_Source_Cap";
                        msg.msgTypeSec = MsgTypeSec.EPR_Get_Source_Cap;
                        
                    }

                    if (Extended_Control_msg == 0x02)
                    {
                        str_Control = "EPR_Get_Sink_Cap";
                        msg.msgTypeSec = MsgTypeSec.EPR_Get_Sink_Cap;
                        
                    }

                    if (Extended_Control_msg == 0x03)
                    {
                        str_Control = "EPR_KeepAlive";
                        msg.msgTypeSec = MsgTypeSec.EPR_KeepAlive;
                        
                    }
                    if (Extended_Control_msg == 0x04)
                    {
                        str_Control = "EPR_KeepAlive_Ack";
                        msg.msgTypeSec = MsgTypeSec.EPR_KeepAlive_Ack;

                    }

                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Type, Extended_Control_msg, Extended_Control_msg, str_Control, str_msg, 0));
                    byte data;
                    // The second byte is always labelled Reserved, whatever its value. A one-byte
                    // payload throws here, after the type element has been added.
                    data = pdoList[1];
                    string str_Data_msg = "[15:8]";
                    string str_Data = "Reserved";
                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Data, data, data, str_Data, str_Data_msg, 0));

                    // The description is assembled only when both bytes were read. For example,
                    // type 3 gives "EPR Extended Control Message -->EPR_KeepAlive".
                    PD_PDO_struct_obj.PdoDesc = "EPR Extended Control Message -->" + str_Control;
                }
            }
            catch (Exception ex)
            {
                // This log line also appends debug_str. For an empty payload it therefore carries
                // the insufficient-length text set above, together with the exception.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> EPR_Extended_Control_Message()" + ex.ToString() + debug_str, 0);
            }
            return PD_PDO_struct_obj;

        }

        /// <summary>
        /// Decodes a little-endian vendor ID and product ID, then turns each remaining byte into
        /// one Manufacturer_String element labelled with the character for that byte. The string is
        /// split byte by byte, not joined into one element.
        /// </summary>
        public PDOData Manufacturer_Info_Data(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                // With fewer than four bytes the method returns at once with an empty ElementList.
                // This is the only method here that stops on a length check instead of relying on
                // the catch.
                if (pdoList.Count < 4)
                {
                    debug_str = "Insufficient Manufacturer_Info Message";
                    return PD_PDO_struct_obj;
                }
                {
                    UInt32 VID;
                    UInt32 PID;
                    // The low byte comes first. For example, bytes 0x34, 0x12, 0x78, 0x56 give VID
                    // 0x1234 and PID 0x5678.
                    VID = (UInt32)((pdoList[1] << 8) | pdoList[0]);
                    PID = (UInt32)((pdoList[3] << 8) | pdoList[2]);

                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VID, VID, "", "", 16));
                    PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Product_ID, PID, PID, "", "", 16));
                    for (int i = 4; i < pdoList.Count; i++)
                    {
                        // Convert.ToChar maps each byte to the character with that code, from 0 to
                        // 255. For example, 0x41 becomes "A". A payload of exactly four bytes adds
                        // no string elements.
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_String, pdoList[i], pdoList[i], Convert.ToChar(pdoList[i]).ToString(), "", 8));

                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Manufacturer_Info_Data()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }








        /// <summary>
        /// Wraps every payload byte, in order, as its own Security_Req_Data_Block element, with no
        /// further decoding.
        /// </summary>
        public PDOData Security_Request_msg(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                // The short-length text is not acted on. Any length is accepted, and an empty list
                // simply yields an empty ElementList without throwing, because the loop below
                // never runs.
                if (pdoList.Count < 3)
                {
                    debug_str = "Insufficient Security_Request Message";
                }
                {
                    for (int i = 0; i < pdoList.Count; i++)
                    {
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Security_Req_Data_Block, pdoList[i], pdoList[i], "", "", 0));
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Security_Request_msg()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Uses the same byte-per-element wrapping as Security_Request_msg, tagged
        /// Security_Resp_Data_Block. It accepts any length, including an empty list.
        /// </summary>
        public PDOData Security_Response_msg(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 3)
                {
                    debug_str = "Insufficient Security_Response Message";
                }
                {
                    for (int i = 0; i < pdoList.Count; i++)
                    {
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Security_Resp_Data_Block, pdoList[i], pdoList[i], "", "", 0));
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Security_Response_msg()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }

        /// <summary>
        /// Wraps each payload byte as a Firmware_Update_Req_Data_Block element, in payload order.
        /// The length check is not acted on, so every length is decoded.
        /// </summary>
        public PDOData FW_Update_Request(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 3)
                {
                    debug_str = "Insufficient FW_Update_Request Message";
                }
                {
                    for (int i = 0; i < pdoList.Count; i++)
                    {
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Req_Data_Block, pdoList[i], pdoList[i], "", "", 0));
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> FW_Update_Request()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Wraps each payload byte as a Firmware_Update_Resp_Data_Block element. It follows the
        /// same rules as FW_Update_Request, so an empty list returns an empty ElementList.
        /// </summary>
        public PDOData FW_Update_Response(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 3)
                {
                    debug_str = "Insufficient FW_Update_Response Message";
                }
                {
                    for (int i = 0; i < pdoList.Count; i++)
                    {
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Resp_Data_Block, pdoList[i], pdoList[i], "", "", 0));
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> FW_Update_Response()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }

        /// <summary>
        /// Decodes four bytes: a little-endian 16-bit voltage scaled by 0.02, a current byte scaled
        /// by 0.05, and a flag byte. Each field is a top-level element with one or more labelled
        /// sub-elements. A list shorter than four bytes throws at the first missing index and keeps
        /// what was added.
        /// </summary>
        public PDOData PPS_Status_Data(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 1)
                {
                    debug_str = "Insufficient PPS_Status Message";
                }
                {
                    string fieldtype = "";
                    UInt32 C_OutoutV;
                    string str_ouputV = String.Empty;
                    double current_Outputvolt;
                    // For example, bytes 0xE8, 0x03 give 1000, which scales to 20.0. The value
                    // 0xFFFF is labelled "Source Not support" instead, although its scaled number
                    // is still stored.
                    C_OutoutV = (UInt32)((pdoList[1] << 8) | pdoList[0]);
                    fieldtype = "[1:0]";
                    current_Outputvolt = (double)C_OutoutV * 0.02;


                    str_ouputV = "";
                    if (C_OutoutV == 0xFFFF)
                    {
                        str_ouputV = "Source Not support";
                    }
                    var PDOEle = new PDOElement(PDOEnum.Output_Voltage, C_OutoutV, current_Outputvolt, "", fieldtype, 0);
                    PDOEle.SubElementList.Add(new PDOElement(PDOEnum.Output_Voltage, C_OutoutV, current_Outputvolt, str_ouputV, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle);

                    UInt32 C_OutputA;
                    double current_Output;
                    C_OutputA = (UInt32)pdoList[2];

                    // For example, a raw 60 scales to 3.0. Only 0xFF gets the "Source Not support"
                    // label, and it still keeps its scaled value of 12.75.
                    current_Output = (double)C_OutputA * 0.05;
                    fieldtype = "[2]";
                    string str_outputA = "";
                    if (C_OutputA == 0xFF)
                    {
                        str_outputA = "Source Not support";
                    }
                    var PDOEle_1 = new PDOElement(PDOEnum.Output_Current, C_OutputA, current_Output, "", fieldtype, 0);
                    PDOEle_1.SubElementList.Add(new PDOElement(PDOEnum.Output_Current, C_OutputA, current_Output, str_outputA, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle_1);

                    UInt32 FLAG;
                    UInt32 OverTemp; UInt32 OMF; UInt32 Reserved;
                    FLAG = (UInt32)pdoList[3];

                    fieldtype = "[3]";
                    // The flag byte carries a two-bit temperature state at bits 1 to 2, an
                    // operating-mode bit at bit 3, and a four-bit Reserved field above it. For
                    // example, 0x0A gives OverTemp 1 ("Normal"), OMF 1 and Reserved 0.
                    OverTemp = (FLAG >> 1) & 0x03;
                    OMF = (FLAG >> 3) & 0x01;
                    Reserved = (FLAG >> 4) & 0x0F;
                    string str_Ovetemp = "";
                    string str_omf = "";
                    string str_reserved = "";
                    if (OverTemp == 0)
                    {
                        str_Ovetemp = "Not_Supported";
                    }
                    if (OverTemp == 1)
                    {
                        str_Ovetemp = "Normal";
                    }
                    if (OverTemp == 2)
                    {
                        str_Ovetemp = "Warning";
                    }
                    if (OverTemp == 3)
                    {
                        str_Ovetemp = "Over_Temp";

                    }
                    // The mode bit always gets a label, "CL(set)" when it is 1 and "CV(clear)"
                    // when it is 0. This differs from the status event flags, where a clear bit
                    // leaves the label empty.
                    if (OMF == 1)
                        str_omf = "CL(set)";
                    else
                        str_omf = "CV(clear)";

                    var PDOEle_2 = new PDOElement(PDOEnum.Real_time_Flags, FLAG, FLAG, "", fieldtype, 0);
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Temperature, OverTemp, OverTemp, str_Ovetemp, "", 0));
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Operating_Mode_Flag, OMF, OMF, str_omf, "", 0));
                    PDOEle_2.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Reserved, Reserved, str_reserved, "", 0));
                    PD_PDO_struct_obj.ElementList.Add(PDOEle_2);

                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> PPS_Status_Data()" + ex.ToString(), 0);
            }

            return PD_PDO_struct_obj;
        }

        /// <summary>
        /// Treats byte 0 as a Length element and every byte after it as a separate Country_Code
        /// element. The length byte is not compared with the actual number of bytes that follow.
        /// </summary>
        public PDOData Country_Code_msg(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 1)
                {
                    debug_str = "Insufficient Country_Code Message";
                }
                {
                    {
                        // An empty list throws on this read, so the catch returns an empty
                        // ElementList. A one-byte list yields only the Length element.
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Length, pdoList[0], pdoList[0], "", "", 0));
                        for (int i = 1; i < pdoList.Count; i++)
                        {
                            PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, pdoList[i], pdoList[i], "", "", 0));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Country_Code_msg()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }
        /// <summary>
        /// Wraps every byte, including the first, as a Country_Code element. There is no separate
        /// length element as in Country_Code_msg, and an empty list returns an empty ElementList.
        /// </summary>
        public PDOData Country_Info_msg(List<byte> pdoList)
        {
            PDOData PD_PDO_struct_obj = null; string debug_str = "";
            try
            {
                PD_PDO_struct_obj = new PDOData(debug_str);
                if (pdoList.Count < 3)
                {
                    debug_str = "Insufficient Country_Info Message";
                }
                {
                    for (int i = 0; i < pdoList.Count; i++)
                    {
                        PD_PDO_struct_obj.ElementList.Add(new PDOElement(PDOEnum.Country_Code, pdoList[i], pdoList[i], "", "", 0));
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Instant, "BeltaRex : DecodePayload -> Country_Info_msg()" + ex.ToString(), 0);
            }
            return PD_PDO_struct_obj;
        }



    }
}
