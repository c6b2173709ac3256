/*
 * Keeps a list of 32-bit BIST data objects that callers read through GetByteData, which returns
 * the list itself, and empty with ClearDataObjects.
 */
namespace NorveVo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// BIST message data objects.
    /// </summary>
    internal class BISTMessage
    {
        private const int PDOCountLimit = 7;
        private List<UInt32> m_BISTMsgPowerDataObject;

        public List<UInt32> GetByteData()
        {
            return this.m_BISTMsgPowerDataObject;
        }

        public bool ClearDataObjects()
        {
            this.m_BISTMsgPowerDataObject.Clear();
            return true;
        }

        public BISTMessage()
        {
            this.m_BISTMsgPowerDataObject = new List<UInt32>();
        }

        /// <summary>
        /// Returns true without adding anything to the list.
        /// </summary>
        public bool AddBistDataObj()
        {
            return true;
        }
    }
}
