/*
 * Holds up to seven 32-bit alert data objects in a list. AddAlertDataObj packs three values into
 * one word and appends it, and ClearDataObjects empties the list. GetByteData returns the list
 * itself rather than a copy, so callers' changes show up here.
 */
namespace NorveVo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Alert message data objects.
    /// </summary>
    internal class AlertMessage
    {
        private const int PDOCountLimit = 7;
        private List<UInt32> m_AlertMsgPowerDataObject;
        public AlertMessage()
        {
            this.m_AlertMsgPowerDataObject = new List<UInt32>();
        }
        public List<UInt32> GetByteData()
        {
            return this.m_AlertMsgPowerDataObject;
        }

        public bool ClearDataObjects()
        {
            this.m_AlertMsgPowerDataObject.Clear();
            return true;
        }

        private bool AddAlertDataObj(UInt32 SwappableBatteries, UInt32 FixedBatteries , UInt32 Alert_Type)
        {
            if (this.m_AlertMsgPowerDataObject.Count >= PDOCountLimit)
                return false;

            UInt32 Temp_pdo = 0;

            // Fields are not masked, so a value wider than four bits spills into the next field;
            // e.g. swappable 1, fixed 2 and type 4 give 0x04210000.
            Temp_pdo = Temp_pdo | (SwappableBatteries <<16);

            Temp_pdo = Temp_pdo | (FixedBatteries << 20);

            Temp_pdo = Temp_pdo | (Alert_Type << 24);

            this.m_AlertMsgPowerDataObject.Add(Temp_pdo);

            return true;
        }
    }
}
