/*
 * Builds battery status data objects in two steps: BatteryInfoField sets a flags byte held in
 * Battery_Info, and AddBatteryStatusPDO packs that byte with a capacity into a word appended to a
 * list of at most seven. Call BatteryInfoField first, since the packing reads whatever flags it
 * last stored, which is zero before the first call.
 */
namespace NorveVo
{
    using System;
    using System.Collections.Generic;

    using SelvaDex;

    /// <summary>
    /// Battery status message data objects.
    /// </summary>
    public class BatteryStatusMesaage
    {
        private const int PDOCountLimit = 7;
        private List<UInt32> m_BatteryStatusPowerDataObject;
        private UInt32 Battery_Info = 0;

        public BatteryStatusMesaage()
        {
            this.m_BatteryStatusPowerDataObject = new List<UInt32>();
        }

        public List<UInt32> GetByteData()
        {
            return this.m_BatteryStatusPowerDataObject;
        }

        public bool ClearDataObjects()
        {
            this.m_BatteryStatusPowerDataObject.Clear();
            return true;
        }

        public bool AddBatteryStatusPDO(UInt32 BatteryPresentCapacity)
        {
            if (this.m_BatteryStatusPowerDataObject.Count >= PDOCountLimit)
                return false;

            UInt32 Temp_pdo = 0;

            Temp_pdo = Temp_pdo | (this.Battery_Info << 8);

            // Flags sit in bits 8 to 15 and capacity in bit 16 and up; e.g. flags 0x6 and capacity
            // 0x1234 give 0x12340600.
            Temp_pdo = Temp_pdo | (BatteryPresentCapacity << 16);

            this.m_BatteryStatusPowerDataObject.Add(Temp_pdo);

            return true;
        }

        public UInt32 BatteryInfoField(BatteryStatus batteryStatus, bool InvalidBatteryReference = false, bool BatteryisPresent = false)
        {
            this.Battery_Info = 0;

            if (InvalidBatteryReference)
                this.Battery_Info |= 0x1;

            if (BatteryisPresent)
                this.Battery_Info |= 0x2;

            // Status fills bits 2 and 3: Charging adds nothing, Discharging 0x4, Idle 0x8, and any
            // other status leaves both clear; e.g. present and discharging give 0x6.
            if (batteryStatus == BatteryStatus.Charging)
                this.Battery_Info |= 0x0;
            else if (batteryStatus == BatteryStatus.Discharging)
                this.Battery_Info |= 0x4;
            else if (batteryStatus == BatteryStatus.Idle)
                this.Battery_Info |= 0x8;

            return this.Battery_Info;
        }
    }
}
