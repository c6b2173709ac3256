/*
 * Turns raw payload bytes of status, battery, manufacturer, security, firmware, country and
 * sink-capability messages into PDOData trees of PDOElement entries. Each public method takes a
 * byte list, creates an empty PDOData, then appends one PDOElement per field, hanging bit-field
 * breakdowns off a parent element's SubElementList. Multi-byte fields are assembled little-endian,
 * low byte first, and scaled fields keep the raw integer beside the scaled double. The methods
 * share no state and can be called in any order. The only outside effects are
 * EPR_Extended_Control_Message writing msg.msgTypeSec, and the debug-log write made when decoding
 * throws, after which the partly filled PDOData is still returned.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
namespace Brivatra.Core.CC.Decode;

public partial class DecodePayload

{


   /// <summary>
   /// Decodes up to five status bytes: temperature, present input, battery input, event flags and
   /// temperature status. Datasize, not pdoList.Count, decides how many of bytes three to five are
   /// decoded. If the list is shorter than Datasize, the missing index throws, the exception is
   /// logged, and the elements already added are returned. portrole only changes how bit 3 of the
   /// event-flags byte is shown.
   /// </summary>
   public PDOData Status_Msg_PData(List<byte> pdoList, uint Datasize, Port_Power_Role portrole)
   {
      // pd is assigned before any indexing, so the caller gets null only if constructing PDOData
      // itself throws.
      PDOData pd = null;
      try
      {

         pd = new PDOData("");

         // Fewer than three bytes yields an empty PDOData rather than a partial decode, so the
         // first two bytes are never shown on their own.
         if (Datasize < 3)
         {
            pd = new PDOData("");
            return pd;
         }

         // Byte1
         uint InternalTemp = pdoList[0];
         // Byte 0 is shown as a temperature: 0 means not supported, 1 means below 2˚C, and any
         // other value is printed as degrees, so 45 becomes "Temp: 45˚C". The raw byte is also
         // stored as the double value.
         string InternalTempStr = "Temp: ";
         if (InternalTemp == 0) InternalTempStr = InternalTempStr + "Not_Supported";
         if (InternalTemp == 1) InternalTempStr = InternalTempStr + "Temp<2˚C";
         else if (InternalTemp > 1 && InternalTemp <= 255) InternalTempStr = InternalTempStr + InternalTemp.ToString() + "˚C";
         
         
         pd.ElementList.Add(new PDOElement(PDOEnum.Internal_Temp, InternalTemp, (double)InternalTemp, InternalTempStr, ""));


         // Byte2
         uint PresentInput = pdoList[1];

         // Unconstrainted_Power
         uint UnconstrainedPower = (PresentInput >> 1) & 0x01;
         // Supply_type
         uint PowerType = (PresentInput >> 2) & 0x01;
         // Internal_Rechargeable_Power_Available
         uint OnlyBatteryAvailable = (PresentInput >> 3) & 0x01;
         // Internal_Nonrechargeable_Power_Available
         uint OnlyNonBatteryAvailable = (PresentInput >> 4) & 0x01;
         // Reserved
         uint ReservedByte = 0x0;

         // Unconstrained_Power
         string ExternalPowerStr = "";
         // Supply Type
         string PowerTypeStr = "Extenal Power";
         //Internal_Rechargeable_Power_Available
         string BatterySupply = "";
         //Internal_Nonrechargeable_Power_Available
         string NonBatterySupply = "";

         // The supply-type bit is only interpreted when the unconstrained bit is set. Example:
         // byte 0x06 has bits 1 and 2 set, giving External_Supply(Set) and the AC suffix. Byte
         // 0x04 leaves both strings at their defaults because bit 1 is clear.
         if (UnconstrainedPower == 1)
         {
            ExternalPowerStr = "External_Supply(Set)";
            if (PowerType == 0)
               PowerTypeStr = PowerTypeStr + "(DC)";
            else
               PowerTypeStr = PowerTypeStr + "(AC)";
         }

         // Bits 3 and 4 are tested independently, so both internal-power strings can be filled at
         // once.
         if (OnlyBatteryAvailable == 1)
            BatterySupply = "Internal_power:Battery ;";
         if (OnlyNonBatteryAvailable == 1)
            NonBatterySupply = "Internal_Power:Non-Battery";

         // The parent element carries the whole byte with empty text; the four children below are
         // added in the same order on every call.
         PDOElement presentInput = new PDOElement(PDOEnum.Present_Input, PresentInput, 
                                                       PresentInput, "", 
                                                       "");
         presentInput.SubElementList.Add(new PDOElement(PDOEnum.Unconstrained_Power, UnconstrainedPower, 
                                                         UnconstrainedPower, ExternalPowerStr, ""));
         // When bit 1 is clear, a zero Reserved element takes the supply-type slot, so the child
         // count stays at four either way.
         if (UnconstrainedPower == 1)
            presentInput.SubElementList.Add(new PDOElement(PDOEnum.Supply_Type, PowerType, 
                                                            PowerType, PowerTypeStr, ""));
         else
            presentInput.SubElementList.Add(new PDOElement(PDOEnum.Reserved, ReservedByte, 
                                                             ReservedByte, "", ""));

         presentInput.SubElementList.Add(new PDOElement(PDOEnum.Internal_battery, OnlyBatteryAvailable, 
                                                         OnlyBatteryAvailable, BatterySupply, ""));
         presentInput.SubElementList.Add (new PDOElement(PDOEnum.Internal_battery, OnlyNonBatteryAvailable, 
                                                         OnlyNonBatteryAvailable, NonBatterySupply, ""));
         pd.ElementList.Add(presentInput);

         
         // Byte3
         // Battery Status
         if (Datasize >= 3)

         {

            // Byte 2 splits into two 4-bit counts: the high nibble is hot-swappable and the low
            // nibble fixed, so 0x21 gives HS:(2) and FB:(1).
            uint PresentBatteryInput = pdoList[2];
            uint HotSwapBatt = (PresentBatteryInput >> 4) & 0x0F;
            uint FixedBatt = (PresentBatteryInput & 0x0F);

            PDOElement batteryInput = null;

            // The counts are only decoded when byte 1 reported internal battery power (bit 3).
            // Otherwise a zero Reserved element takes this slot, so a third top-level element is
            // added either way.
            if (OnlyBatteryAvailable != 0)
            {
               string HotSwapStr = "HS:(" + HotSwapBatt.ToString() + ")";
               string FixedBattStr = "FB:(" + FixedBatt.ToString() + ")";
               batteryInput = new PDOElement(PDOEnum.Present_Battery_Input, PresentBatteryInput,
                                                         PresentBatteryInput, "", "");
               batteryInput.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwapBatt,
                                                         (double)HotSwapBatt, HotSwapStr, ""));
               batteryInput.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, FixedBatt,
                                                         (double)FixedBatt, FixedBattStr, ""));
            }

            else
            {
               batteryInput = new PDOElement(PDOEnum.Reserved, ReservedByte, 
                                                         ReservedByte, "", "");
            }

            pd.ElementList.Add(batteryInput);
         }

         //Byte 4
         //Event_flags
         if (Datasize >= 4 )

         {
            // Only bits 1 to 4 of byte 3 are read; bit 0 and bits 5 to 7 are not decoded. Example:
            // 0x0A sets bits 1 and 3, giving OCP text and, only for a Sink port, OVP text.
            uint EventFlags = pdoList[3];

            uint OCPevent = (EventFlags >> 1) & 0x01;
            uint OTPEvent = (EventFlags >> 2) & 0x01;
            uint OVPEvent = (EventFlags >> 3) & 0x01;
            uint Mode = (EventFlags >> 4) & 0x01;

            string OCPStr = "";
            string OTPStr = "";
            string OVPStr = "";
            string CEvent = "";

            if (OCPevent == 1) OCPStr = "OCP_E(set);";
            if (OTPEvent == 1) OTPStr = "OTP_E(set);";
            // The OVP text needs both the bit and a Sink port role; for any other role the bit
            // gets no text.
            if ((OVPEvent == 1) && (portrole == Port_Power_Role.Sink)) OVPStr = "OVP_E(set);";
            if (Mode == 1) CEvent = "CF(set), CV(clear);";


            PDOElement eventflags = new PDOElement(PDOEnum.Event_Flags, EventFlags,
                                                   EventFlags, "", "");
            eventflags.SubElementList.Add(new PDOElement(PDOEnum.OCP_Event, OCPevent,
                                                         OCPevent, OCPStr, ""));
            eventflags.SubElementList.Add(new PDOElement(PDOEnum.OTP_Event, OTPEvent,
                                                         OTPEvent, OTPStr, ""));
            // Only the OVP/Reserved element depends on the role. The Mode element that follows is
            // added in both cases, because the else governs just the next statement.
            if(portrole == Port_Power_Role.Sink)
            eventflags.SubElementList.Add(new PDOElement(PDOEnum.OVP_Event, OVPEvent,
                                                         OVPEvent, OVPStr, ""));
            else
                 eventflags.SubElementList.Add(new PDOElement(PDOEnum.Reserved, ReservedByte,
                                                         ReservedByte, "", ""));
                 eventflags.SubElementList.Add(new PDOElement(PDOEnum.Mode, Mode,
                                                         Mode, CEvent, ""));
            pd.ElementList.Add(eventflags);
         }


         //Byte 5
         //Temperature_Status
         if (Datasize >= 5)
         {
            // Only bits 2:1 of byte 4 are decoded, into one of four labels; e.g. 0x04 gives code
            // 2, Warning. The parent keeps the whole byte and the child the 2-bit code, both
            // tagged PDOEnum.Temperature.
            uint TempStatus = pdoList[4];

            uint TempCode = (TempStatus >> 1) & 0x03;

            string TempStr = "";
            if (TempCode == 0) TempStr = "Not_Supported";
            if (TempCode == 1) TempStr = "Normal";
            if (TempCode == 2) TempStr = "Warning";
            if (TempCode == 3) TempStr = "Over_Temp";



            PDOElement temperaturestatus = new PDOElement(PDOEnum.Temperature, TempStatus,
                                                      TempStatus, "", "");
            temperaturestatus.SubElementList.Add(new PDOElement(PDOEnum.Temperature, TempCode,
                                                         TempCode, TempStr, ""));

            pd.ElementList.Add(temperaturestatus);
         }


         }

      catch (Exception ex)
      {
         // Any exception, such as an index past the end of pdoList, is logged here. The elements
         // added so far are then returned instead of rethrowing.
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Status_Msg()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Reads only the first byte, a battery reference. Values 0 to 3 are labelled fixed and 4 to 7
   /// hot-swappable, with the number appended, so 5 gives "Hot_Swappable batteries:5" and 9 gives
   /// just "9". An empty list throws on index 0, which is logged, and an empty PDOData comes back.
   /// </summary>
   public PDOData Get_BatteryCap_Data(List<byte> pdoList)
   {
      PDOData pd = null;
      try
      {
         pd = new PDOData("");

         // Battery Info Reference
         string BattTypeStr = "";
         uint BattType = pdoList[0];
         string BattDesc = "[7:0]";
         if (BattType >= 0 && BattType <= 3)
            BattTypeStr += "Fixed batteries:";
         if (BattType >= 4 && BattType <= 7)
            BattTypeStr += "Hot_Swappable batteries:";
         BattTypeStr += BattType.ToString();

         PDOElement batteryInfoRef = new PDOElement(PDOEnum.Battery_Cap_Ref, BattType, BattType, BattTypeStr, BattDesc);
         pd.ElementList.Add(batteryInfoRef);
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Get_BatteryCap_Data()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Uses the same single-byte reference decode as Get_BatteryCap_Data, but stores the result as
   /// Battery_Status_Ref and adds no bit-range label.
   /// </summary>
   public PDOData Get_Battery_Status_Msg(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         // Battery Info Reference
         uint BattStatusRef = pdoList[0];
         string BatteryStatusRefStr = "";
         if (BattStatusRef >= 0 && BattStatusRef <= 3)
            BatteryStatusRefStr += "Fixed batteries:";
         if (BattStatusRef >= 4 && BattStatusRef <= 7)
            BatteryStatusRefStr += "Hot_Swappable batteries:";
         BatteryStatusRefStr += BattStatusRef.ToString();

         PDOElement batteryStatusRef = new PDOElement(PDOEnum.Battery_Status_Ref, BattStatusRef, BattStatusRef, BatteryStatusRefStr, "");
         pd.ElementList.Add(batteryStatusRef);
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Get_Battery_Status_Msg()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Decodes a nine-byte battery capabilities block: two 16-bit IDs, two 16-bit capacities and a
   /// battery-type byte. Each 16-bit field is little-endian, so bytes 0x34, 0x12 give 0x1234.
   /// Fields are read in order, so a short list throws at the first missing byte, and the caller
   /// receives the elements already added.
   /// </summary>
   public PDOData Battery_Capabilities_Data(List<byte> pdoList, uint DataSize)
   {
      PDOData pd = null;

      try {
         pd = new PDOData("");

         // These bit-range strings are passed as the last PDOElement argument and label where each
         // field sits in the payload.
         string vendorID = "[15:0]";
         string productID = "[31:16]";
         string designCapacity = "[47:32]";
         string lastFullCapacity = "[63:48]";
         string batteryType = "[71:64]";

         uint vendorIDbyte = (((uint)pdoList[1]) << 8) | ((uint)pdoList[0]);
         uint productIDbyte = (((uint)pdoList[3]) << 8) | ((uint)pdoList[2]);

         pd.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, vendorIDbyte, vendorIDbyte, string.Empty, vendorID));
         pd.ElementList.Add(new PDOElement(PDOEnum.Product_ID, productIDbyte, productIDbyte, string.Empty, productID));

         // Capacity is scaled by 0.1 for the double value, e.g. 0x01F4 (500) gives 50.0. The
         // values 0 and 0xFFFF get explanatory text, but their scaled value is still computed the
         // same way.
         uint designCapacityByte = (((uint)pdoList[5]) << 8) | ((uint)pdoList[4]);
         double  designCapVal = designCapacityByte * 0.1;

         string designCapacityStr = "";
         if (designCapacityByte == 0)
         {
            designCapacityStr += "Battery not present;";
         }
         else if (designCapacityByte == 0xffff)
         {
            designCapacityStr += "Design Capacity Unknown";
         }

         //separate child element with only description text
         PDOElement designCapacitySubEle = new PDOElement(PDOEnum.Battery_Design_capacity, designCapacityByte,
                                             designCapVal, string.Empty, designCapacity);
         // The parent carries the raw and scaled values with the bit-range label. A child with the
         // same values carries the text, which stays empty for ordinary capacities.
         designCapacitySubEle.SubElementList.Add(new PDOElement(PDOEnum.Battery_Design_capacity, designCapacityByte,
                                             designCapVal, designCapacityStr, ""));
         pd.ElementList.Add(designCapacitySubEle);

         //byte7
         uint lastFullCapacityByte = (((uint)pdoList[7]) << 8) | ((uint)pdoList[6]);
         // Applies the same 0.1 scaling and 0/0xFFFF text handling as design capacity, here to
         // bytes 6 and 7.
         double lastFullCapVal = lastFullCapacityByte * 0.1;

         string lastFullCapacityStr = "";
         if (lastFullCapacityByte == 0)
         {
            lastFullCapacityStr += "Battery not present;";
         }
         else if (lastFullCapacityByte == 0xffff)
         {
            lastFullCapacityStr += "Last Full charge Capacity Unknown";
         }

         //separate child element with only description text
         PDOElement lastFullCapacitySubEle = new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, lastFullCapacityByte,
                                             lastFullCapVal, string.Empty, lastFullCapacity);
         lastFullCapacitySubEle.SubElementList.Add(new PDOElement(PDOEnum.Battery_Last_FullCharge_capacity, lastFullCapacityByte,
                                             lastFullCapVal, lastFullCapacityStr, ""));
         pd.ElementList.Add(lastFullCapacitySubEle);


         //BYTE8
         uint batteryTypeByte = pdoList[8];
         // Only bit 0 of byte 8 is decoded, and the same "Invalid battery ref" text is put on both
         // the parent and its child.
         uint invalidbattrefType = (batteryTypeByte & 0x01);

         string invalidbattrefTypeStr = "";
         if (invalidbattrefType == 1)
         {
            invalidbattrefTypeStr += "Invalid battery ref";
         }

         //separate child element with only description text
         PDOElement batteryTypeSubEle = new PDOElement(PDOEnum.Battery_Type, batteryTypeByte,
                                             batteryTypeByte, invalidbattrefTypeStr, batteryType);
         batteryTypeSubEle.SubElementList.Add(new PDOElement(PDOEnum.Invalid_Battery_ref, invalidbattrefType,
                                                 invalidbattrefType, invalidbattrefTypeStr, ""));
         pd.ElementList.Add(batteryTypeSubEle);

      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Battery_Capabilities_Data()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Decodes a target byte followed by a reference byte. Target 0 is Port/Cable_Plug, 1 is
   /// Battery, and any other value is Reserved. The reference byte is read before the target is
   /// checked, so a one-byte list throws after the target element has been added.
   /// </summary>
   public PDOData Get_Manufacturer_Info(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         // Battery Info Reference
         uint ManufacturerInfoTarget = pdoList[0];
         string ManufactInfoTgrStr = "Reserved";
         if (ManufacturerInfoTarget == 0x0) ManufactInfoTgrStr = "Port/Cable_Plug";
         if (ManufacturerInfoTarget == 0x1) ManufactInfoTgrStr = "Battery";

         pd.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_info_Target, ManufacturerInfoTarget,
                              ManufacturerInfoTarget, ManufactInfoTgrStr, ""));

         // Byte2 Reference
         uint ManufacturerInfoRef = pdoList[1];
         // The high nibble is the hot-swappable count and the low nibble the fixed count, so 0x13
         // gives "HS:(1); FB:(3)". Children are added fixed first, the reverse of the order in
         // Status_Msg_PData.
         uint HotSwapBatt = (ManufacturerInfoRef >> 4) & 0x0F;
         uint FixedBatt = (ManufacturerInfoRef & 0x0F);


         string ManufactInfoRefStr = "Reserved";

         PDOElement manufactInfoRef = null;
         uint ReservedBytes = 0x0;

         // The reference is broken into counts only for target 1. Every other target gets a zero
         // Reserved element here, so two top-level elements result whenever both bytes are
         // present.
         if (ManufacturerInfoTarget == 0x1)
         {
            ManufactInfoRefStr = "HS:(" + HotSwapBatt.ToString() + "); FB:(" + FixedBatt.ToString() + ")";
            // Device
            manufactInfoRef = new PDOElement(PDOEnum.Manufacturer_info_Ref, ManufacturerInfoRef,
                                                ManufacturerInfoRef, ManufactInfoRefStr,
                                                "");
            manufactInfoRef.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, FixedBatt,
                                                         FixedBatt, "", ""));
            manufactInfoRef.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwapBatt,
                                                         HotSwapBatt, "", ""));
         }
         else
            // Cable Plug
            manufactInfoRef = new PDOElement(PDOEnum.Reserved, ReservedBytes,
                                                ReservedBytes, "", ""); ;

         pd.ElementList.Add(manufactInfoRef);

      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Get_Manufacturer_Info()" + ex.ToString());
      }


      return pd;
   }

   /// <summary>
   /// Decodes a two-byte control message: byte 0 is the type and byte 1 a data byte shown as
   /// Reserved. Types 1 to 4 get a name and also write the matching MsgTypeSec into msg, changing
   /// the caller's message; any other type is labelled Reserved and msg is left as it was.
   /// PdoRawData is set before byte 1 is read and PdoDesc after, so a one-byte payload leaves
   /// PdoRawData and the Type element set but PdoDesc untouched.
   /// </summary>
   public PDOData EPR_Extended_Control_Message(List<byte> pdoList, PDMessage msg)
   {
      PDOData pd = null;
      string exception = "";
      try
      {
         pd = new PDOData("");

         // An empty list does not return here. The text is only kept so that the exception thrown
         // by pdoList[0] below is logged with it appended.
         if (pdoList.Count < 1)
         {
               exception = "Insufficient Extended Control Message";
         }

         uint ControlType = pdoList[0];
         pd.PdoRawData = ControlType;

         string ControlDesc = "[7:0]";
         string ControlTypeStr = "Reserved";

         if (ControlType == 0x1) { ControlTypeStr = "EPR_Get_Source_Cap"; msg.msgTypeSec = MsgTypeSec.EPR_Get_Source_Cap; }
         else if (ControlType == 0x2) { ControlTypeStr = "EPR_Get_Sink_Cap"; msg.msgTypeSec = MsgTypeSec.EPR_Get_Sink_Cap; }
         else if (ControlType == 0x3) { ControlTypeStr = "EPR_KeepAlive"; msg.msgTypeSec = MsgTypeSec.EPR_KeepAlive; }
         else if (ControlType == 0x4) { ControlTypeStr = "EPR_KeepAlive_Ack"; msg.msgTypeSec = MsgTypeSec.EPR_KeepAlive_Ack; }

         pd.ElementList.Add(new PDOElement(PDOEnum.Type, ControlType,
                                                            ControlType, ControlTypeStr, ControlDesc));


         byte DataByte = pdoList[1];

         string DataDesc = "[15:8]";
         string DataByteStr = "Reserved";

         pd.ElementList.Add(new PDOElement(PDOEnum.Data, (UInt32)DataByte,DataByte, 
                                                           DataByteStr, DataDesc));
         // Example: type 0x3 gives "EPR Extended Control Message -->EPR_KeepAlive".
         pd.PdoDesc = "EPR Extended Control Message -->" + ControlTypeStr;
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> EPR_Extended_Control_Message()" + ex.ToString() + exception);
      }

      return pd;
   }

   /// <summary>
   /// Needs at least four bytes; with fewer, an empty PDOData is returned without logging. Bytes
   /// 0-1 and 2-3 form little-endian vendor and product IDs. Every later byte becomes its own
   /// Manufacturer_String element whose text is that byte as a single character, e.g. 0x41 gives
   /// "A".
   /// </summary>
   public PDOData Manufacturer_Info_Data(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         if (pdoList.Count < 4)
         {
            return pd;
         }

         uint VID = (((uint)pdoList[1]) << 8) | ((uint)pdoList[0]);
         uint PID = (((uint)pdoList[3]) << 8) | ((uint)pdoList[2]);
         pd.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VID, VID, "",""));

         pd.ElementList.Add(new PDOElement(PDOEnum.Product_ID, PID, PID, "", ""));

         for (int i = 4; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Manufacturer_String, (UInt32)pdoList[i],pdoList[i] , Convert.ToChar(pdoList[i]).ToString(), ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Manufacturer_Info_Data()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Copies each payload byte into its own Security_Req_Data_Block element with no decoding; an
   /// empty list yields an empty PDOData.
   /// </summary>
   public PDOData Security_Request_msg(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         for (int i = 0; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Security_Req_Data_Block, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Security_Request_msg()" + ex.ToString());
      }

      return pd;
   }


   /// <summary>
   /// Does the same per-byte copy as Security_Request_msg, tagged as response data blocks.
   /// </summary>
   public PDOData Security_Response_msg(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         for (int i = 0; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Security_Resp_Data_Block, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Security_Response_msg()" + ex.ToString());
      }

      return pd;
   }


   /// <summary>
   /// Copies each byte into a Firmware_Update_Req_Data_Block element, one per byte, without
   /// interpreting it.
   /// </summary>
   public PDOData FW_Update_Request(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         for (int i = 0; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Req_Data_Block, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> FW_Update_Request()" + ex.ToString());
      }

      return pd;
   }


   /// <summary>
   /// Does the same per-byte copy as FW_Update_Request, tagged as response data blocks.
   /// </summary>
   public PDOData FW_Update_Response(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         for (int i = 0; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Firmware_Update_Resp_Data_Block, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> FW_Update_Response()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Decodes a 16-bit output voltage, an 8-bit output current and a flags byte. The fourth byte is
   /// not read, so three bytes are enough for a full decode.
   /// </summary>
   public PDOData PPS_Status_Data(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         // Byte1
         uint OutVoltage = (uint)((pdoList[1] << 8) | pdoList[0]);
         // Voltage is little-endian and scaled by 0.02, so 0x01F4 (500) gives 10.0. 0xFFFF gets
         // the not-supported text, and its scaled value is still computed and stored.
         double OutVoltageVal = (double)OutVoltage * 0.02;
         string OutVoltageStr = "";
         if (OutVoltage == 0xffff)
            OutVoltageStr = "Source Not support";
         PDOElement outVoltage = new PDOElement(PDOEnum.Output_Voltage, OutVoltage,
                                                   OutVoltageVal,"","");
         outVoltage.SubElementList.Add(new PDOElement(PDOEnum.Output_Voltage, OutVoltage,
                                                     OutVoltageVal, OutVoltageStr,""));
         pd.ElementList.Add(outVoltage);

         // Byte2
         uint OutCurrent = pdoList[2];
         // Current is scaled by 0.05, so 60 gives 3.0; 0xFF gets the not-supported text.
         double OutCurrentVal = (double)OutCurrent * 0.05;

         string OutCurrentStr = "";
         if (OutCurrent == 0xff)
            OutCurrentStr = "Source Not support";

         PDOElement outCurrent = new PDOElement(PDOEnum.Output_Current, OutCurrent,
                                                   OutCurrentVal, "", "");
         outCurrent.SubElementList.Add(new PDOElement(PDOEnum.Output_Current, OutCurrent,
                                                     OutCurrentVal, OutCurrentStr, ""));
         pd.ElementList.Add(outCurrent);

         // Byte3

         uint RTTStatus = pdoList[3];
         // As in Status_Msg_PData, only bits 2:1 give the temperature code, while the parent keeps
         // the whole flags byte.
         uint TempCode = (RTTStatus >> 1) & 0x03;

         string TempStr = "";
         if (TempCode == 0) TempStr = "Not_Supported";
         if (TempCode == 1) TempStr = "Normal";
         if (TempCode == 2) TempStr = "Warning";
         if (TempCode == 3) TempStr = "Over_Temp";


         PDOElement realTimeTemp = new PDOElement(PDOEnum.Real_time_Flags, RTTStatus,
                                                   RTTStatus, "", "");
         realTimeTemp.SubElementList.Add(new PDOElement(PDOEnum.Temperature, TempCode,
                                                      TempCode, TempStr, ""));

         pd.ElementList.Add(realTimeTemp);


         // Byte4 Reserved
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> PPS_Status_Data()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Byte 0 is stored as a Length element, and every later byte as a separate Country_Code
   /// element. The loop runs to the end of the list rather than stopping at the length value. An
   /// empty list throws on index 0, which is logged, and an empty PDOData is returned.
   /// </summary>
   public PDOData Country_Code_msg(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         // Length
         pd.ElementList.Add(new PDOElement(PDOEnum.Length, (UInt32)pdoList[0], pdoList[0], "", ""));

         // Country Code
         for (int i = 1; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Country_Code, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Country_Code_msg()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Unlike Country_Code_msg, no length byte is split off: every byte, including the first,
   /// becomes a Country_Code element.
   /// </summary>
   public PDOData Country_Info_msg(List<byte> pdoList)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         for (int i = 0; i < pdoList.Count; i++)
         {
            pd.ElementList.Add(new PDOElement(PDOEnum.Country_Code, (UInt32)pdoList[i], pdoList[i], "", ""));
         }
      }
      catch (Exception ex)
      {
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> Country_Info_msg()" + ex.ToString());
      }

      return pd;
   }

   /// <summary>
   /// Decodes a 21-byte sink capabilities block in fixed order: IDs, versions, load step and
   /// characteristics, compliance, touch temperature, battery counts, sink modes and three power
   /// values. The length of pdoList decides how far decoding gets. A short list throws at the first
   /// missing byte, and the elements already added are returned.
   /// </summary>
   public PDOData SnkCapExt(List<byte> pdoList, uint DataSize)
   {
      PDOData pd = null;

      try
      {
         pd = new PDOData("");

         uint VID = (((uint)pdoList[1]) << 8) | ((uint)pdoList[0]);
         uint PID = (((uint)pdoList[3]) << 8) | ((uint)pdoList[2]);

         // XID is four bytes, little-endian: bytes 0x78, 0x56, 0x34, 0x12 give 0x12345678.
         uint XID = (((uint)pdoList[7]) << 24) | (((uint)pdoList[6]) << 16) | (((uint)pdoList[5]) << 8) | ((uint)pdoList[4]);

         uint FWVer = pdoList[8];
         uint HWVer = pdoList[9];
         uint SKEDBVer = pdoList[10];

         pd.ElementList.Add(new PDOElement(PDOEnum.Vendor_ID, VID, VID, "", ""));

         pd.ElementList.Add(new PDOElement(PDOEnum.Product_ID, PID, PID, "", ""));

         pd.ElementList.Add(new PDOElement(PDOEnum.XID, XID, XID, "", ""));

         pd.ElementList.Add(new PDOElement(PDOEnum.FW_Version, FWVer, FWVer, "", ""));
         pd.ElementList.Add(new PDOElement(PDOEnum.HW_Version, HWVer, HWVer, "", ""));
         pd.ElementList.Add(new PDOElement(PDOEnum.SKEDB_Version, SKEDBVer, SKEDBVer, "", ""));


         // 12th byte
         //Load step
         uint LoadStep = pdoList[11];
         // Only bits 1:0 are decoded: 0 is 150mA/us, 1 is 500mA/us, and 2 or 3 fall to Reserved.
         // The element stores the 2-bit code, not the whole byte.
         uint Load = (LoadStep & 0x03);
         string LoadStr = "";
         if (Load == 0)
            LoadStr = "150mA/us";
         else if (Load == 1)
            LoadStr = "500mA/us";
         else LoadStr = "Reserved";

         pd.ElementList.Add(new PDOElement(PDOEnum.Load_Step, Load, Load, LoadStr, ""));

         //2bytes load char
         uint LoadChar = (((uint)pdoList[13]) << 8) | ((uint)pdoList[12]);
         // The little-endian 16-bit value from bytes 12-13 is handed to getSnkLoadCharac, and the
         // element it returns is appended unchanged.
         PDOElement elementLoadChar = getSnkLoadCharac(LoadChar);
         pd.ElementList.Add(elementLoadChar);

         // 15th byte
         uint Compliance = (uint)pdoList[14];

         // Bits 0 to 2 are the three compliance flags, and bits 7:3 are kept as a 5-bit reserved
         // value; e.g. 0x05 sets LPS and PS2 only.
         uint LPS = (Compliance & 0x01);
         uint PS1 = ((Compliance >> 1) & 0x01);
         uint PS2 = ((Compliance >> 2) & 0x01);
         uint ReservedBytes = ((Compliance >> 3) & 0x1F);

         // LPS Complaint
         string LPSStr = "";
         // PS1 Complaint
         string PS1Str = "";
         //PS2 Complaint
         string PS2Str = "";

         if (LPS == 1)
            LPSStr = "LPSComplaint(Set)";

         if (PS1 == 1)
            PS1Str = "; PS1Complaint(Set)";

         if (PS2 == 1)
            PS2Str = "; PS2Complaint(Set)";

         PDOElement compliance = new PDOElement(PDOEnum.Compliance, Compliance,
                                                Compliance, "", "");
         compliance.SubElementList.Add(new PDOElement(PDOEnum.LPS, LPS,
                                                      LPS, LPSStr, ""));
         compliance.SubElementList.Add(new PDOElement(PDOEnum.PS1, PS1,
                                                      PS1, PS1Str, ""));
         compliance.SubElementList.Add(new PDOElement(PDOEnum.PS2, PS2,
                                                      PS2, PS2Str, ""));
         compliance.SubElementList.Add(new PDOElement(PDOEnum.Reserved, ReservedBytes, ReservedBytes, "Reserved Bytes", ""));
         pd.ElementList.Add(compliance);

         // 16th byte
         uint TouchTemp = pdoList[15];

         // Values 0 to 3 get names and anything higher stays Reserved. The label is wrapped as
         // "TT:Temp(...)", so 2 gives "TT:Temp(TS1)".
         string TempStr = "Reserved";
         if (TouchTemp == 0) TempStr = "Not Applicable";
         if (TouchTemp == 1) TempStr = "default";
         if (TouchTemp == 2) TempStr = "TS1";
         if (TouchTemp == 3) TempStr = "TS2";

         string TempArray = "TT:Temp(" + TempStr + ")";
         pd.ElementList.Add(new PDOElement(PDOEnum.Touch_Temp, TouchTemp, TouchTemp, TempArray, ""));


         // 17th byte

         uint Battrefs = pdoList[16];
         // Uses the same nibble split as the battery byte in Status_Msg_PData, but here it is
         // decoded unconditionally.
         uint HotSwapBatt = (Battrefs >> 4) & 0x0F;
         uint FixedBatt = (Battrefs & 0x0F);

         string HotSwapStr = "HS:(" + HotSwapBatt.ToString() + ")";
         string FixedBattStr = "FB:(" + FixedBatt.ToString() + ")";
         PDOElement batteries = new PDOElement(PDOEnum.Batteries, Battrefs,
                                               Battrefs, "", "");
         batteries.SubElementList.Add(new PDOElement(PDOEnum.Hot_Swap_Batteries, HotSwapBatt,
                                                     HotSwapBatt, HotSwapStr, ""));
         batteries.SubElementList.Add(new PDOElement(PDOEnum.Fixed_Batteries, FixedBatt,
                                                     FixedBatt, FixedBattStr, ""));



         pd.ElementList.Add(batteries);

         // 18th byte
         string PPSSupportedStr = "";
         string VbusPoweredStr = "";
         string MainsPoweredStr = "";
         string BattPoweredStr = "";
         string BattEssUnlimitedStr = "";
         string Byte18ReservedStr = "";

         // Bits 0 to 4 are separate mode flags and bits 7:5 a 3-bit reserved value. The parent's
         // text stays empty, and each flag's child has text only when its bit is set.
         uint SinkModes = (uint)pdoList[17];
         uint PPSSupported = SinkModes & 0x01;
         uint VbusPowered = (SinkModes >> 1) & 0x01;
         uint MainsPowered = (SinkModes >> 2) & 0x01;
         uint BattPowered = (SinkModes >> 3) & 0x01;
         uint BattEssUnlimited = (SinkModes >> 4) & 0x01;
         uint Byte18Reserved = (SinkModes >> 5) & 0x07;


         if (PPSSupported == 1)
            PPSSupportedStr = "PPS charging supported";

         if (VbusPowered == 1)
            VbusPoweredStr = "VBus powered";

         if (MainsPowered == 1)
            MainsPoweredStr = "Mains powered";

         if (BattPowered == 1)
            BattPoweredStr = "Battery powered";

         if (BattEssUnlimited == 1)
            BattEssUnlimitedStr = "Battery essential unlimited";

         PDOElement sinkModes = new PDOElement(PDOEnum.SinkModes, SinkModes, SinkModes, Byte18ReservedStr, "");
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.PPS_Charging_Sup, PPSSupported,
                                                     PPSSupported, PPSSupportedStr, ""));
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.VBus_Powered, VbusPowered,
                                                    VbusPowered, VbusPoweredStr, ""));
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.Mains_Powered, MainsPowered,
                                                     MainsPowered, MainsPoweredStr, ""));
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.Battery_Powered, BattPowered,
                                                    BattPowered, BattPoweredStr, ""));
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.Battery_Ess_Unlimited, BattEssUnlimited,
                                                    BattEssUnlimited, BattEssUnlimitedStr, ""));
         sinkModes.SubElementList.Add(new PDOElement(PDOEnum.Reserved, Byte18Reserved, Byte18Reserved, "Reserved Bytes", ""));
         pd.ElementList.Add(sinkModes);

         //Byte 19
         uint SnkMinimumPDP = (uint)pdoList[18];
         // Each of the three power bytes keeps its low 7 bits as the value and bit 7 as a reserved
         // flag, so 0x8F gives 15 and reserved 1. The parent keeps the whole byte.
         uint MinPDP_measure = (SnkMinimumPDP & 0x7F);
         uint MinPDPReserved = (SnkMinimumPDP >> 7) & 0x01;

         PDOElement minimumPDP = new PDOElement(PDOEnum.Snk_Min_PDP, SnkMinimumPDP, SnkMinimumPDP, "", "");
         minimumPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Min_PDP, MinPDP_measure, MinPDP_measure, "", ""));
         minimumPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, MinPDPReserved, MinPDPReserved, "", ""));
         pd.ElementList.Add(minimumPDP);

         //Byte 20
         uint SnkOptPDP = (uint)pdoList[19];
         // Applies the same 7-bit value and reserved-bit split to byte 19, and then to byte 20
         // below.
         uint OptPDP_measure = (SnkOptPDP & 0x7F);
         uint OptPDPReserved = (SnkOptPDP >> 7) & 0x01;
         PDOElement opPDP = new PDOElement(PDOEnum.Snk_Opr_PDP, SnkOptPDP, SnkOptPDP, "", "");
         opPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Opr_PDP, OptPDP_measure, OptPDP_measure, "", ""));
         opPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, OptPDPReserved, OptPDPReserved, "", ""));
         pd.ElementList.Add(opPDP);

         //Byte 21
         uint SnkMaxPDP = (uint)pdoList[20];
         uint MaxPDP_measure = (SnkMaxPDP & 0x7F);
         uint MaxPDPReserved = (SnkMaxPDP >> 7) & 0x01;
         PDOElement maxPDP = new PDOElement(PDOEnum.Snk_Max_PDP, SnkMaxPDP, SnkMaxPDP, "", "");
         maxPDP.SubElementList.Add(new PDOElement(PDOEnum.Snk_Max_PDP, MaxPDP_measure, MaxPDP_measure, "", ""));
         maxPDP.SubElementList.Add(new PDOElement(PDOEnum.Reserved, MaxPDPReserved, MaxPDPReserved, "", ""));
         pd.ElementList.Add(maxPDP);
      }
      catch (Exception ex)
      {
         // Logs any failure, such as a list shorter than 21 bytes, and falls through to return the
         // partly filled result.
         FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "BeltaRex : DecodePayload -> SnkCapExt()" + ex.ToString());
      }

      return pd;
   }
}
