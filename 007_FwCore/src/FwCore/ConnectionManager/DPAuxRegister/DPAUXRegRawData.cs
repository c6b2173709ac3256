using System.Collections.Generic;
using System.Linq;

namespace Brivatra.Core.ConnectionManager.Extracted
{
    /// <summary>
    /// This class is responsible to get, store the IT6610 AUX register read/write data .
    /// </summary>
    public class DPAUXRawData
    {
        /// <summary>
        /// Holds the SCDCS data dumber. If not required available can be changed to nullable type
        /// </summary>
        public Dictionary<uint, byte> RawDataSCDCS = null;
        /// <summary>
        /// Holds the EDID data dumber. If not required available can be changed to nullable type
        /// </summary>
        public Dictionary<uint, byte> RawDataEDID = null;
        /// <summary>
        /// Holds the DPCD data dumber. If not required available can be changed to nullable type
        /// </summary>
        public Dictionary<uint, byte> RawDataDPCD = null;

        /// <summary>
        /// All three maps start empty, so the Add methods can write without null checks.
        /// </summary>
        public DPAUXRawData()
        {
            RawDataSCDCS = new Dictionary<uint, byte>();
            RawDataEDID = new Dictionary<uint, byte>();
            RawDataDPCD = new Dictionary<uint, byte>();
        }

        /// <summary>
        /// Adds SCDCS registry data to RawDataSCDCS dictionary.
        /// </summary>
        /// <param name="stAddress">Start address of the data to be added.</param>
        /// <param name="Length">Length of the data to be added.</param>
        /// <param name="data">Byte array of the data to be added.</param>
        public void AddDataToDPSinkRegisterSCDCS(uint stAddress, uint Length, List<byte> data)
        {
            // Keys are absolute register addresses: data[i] goes to stAddress + i and overwrites
            // any earlier value. For example, stAddress 0x10 with Length 3 fills 0x10, 0x11 and
            // 0x12. data must hold at least Length bytes or the indexer throws.
            Dictionary<uint, byte> TempData = RawDataSCDCS;
            for (int i = 0; i < Length; i++)
            {
                if (TempData.ContainsKey(stAddress))
                {
                    TempData[stAddress] = data[i];
                }
                else
                {
                    TempData.Add(stAddress, data[i]);
                }
                stAddress++;
            }
        }

        /// <summary>
        /// Adds DPCD registry data to RawDataDPCD and RawDataEDID dictionary.
        /// </summary>
        /// <param name="stAddress">Start address of the data to be added.</param>
        /// <param name="Length">Length of the data to be added.</param>
        /// <param name="data">Byte array of the data to be added.</param>
        /// <param name="isDPCD">True if DPCD registry data, False if EDID registry data</param>
        public void AddDataToDPSinkRegisterDPCD(uint stAddress, uint Length, List<byte> data, bool isDPCD)
        {
            Dictionary<uint, byte> TempData = RawDataDPCD;
            // False selects the EDID map, so DPCD and EDID bytes never share a map.
            if (!isDPCD)
                TempData = RawDataEDID;
            for (int i = 0; i < Length; i++)
            {
                if (TempData.ContainsKey(stAddress))
                {
                    TempData[stAddress] = data[i];
                }
                else
                {
                    TempData.Add(stAddress, data[i]);
                }
                stAddress++;
            }
        }

        /// <summary>
        /// Adds SCDCS or EDID registry data to the RawDataSCDCS or RawDataEDID dictionary.
        /// </summary>
        /// <param name="stAddress">Start address of the data to be added.</param>
        /// <param name="Length">Length of the data to be added.</param>
        /// <param name="data">Byte array of the data to be added.</param>
        /// <param name="isSCDCS">True if To be added registry data is SCDCS registry data, False if EDID registry data</param>
        public uint AddDataToDPSinkRegisterEDID(uint stAddress, uint Length, List<byte> data, bool isSCDCS = false)
        {
            Dictionary<uint, byte> TempData = RawDataSCDCS;
            int TempCount = RawDataSCDCS.Count;
            if (!isSCDCS)
            {
                TempData = RawDataEDID;
                TempCount = RawDataEDID.Count;
            }

            // The count is taken before the write and decides whether older entries are trimmed
            // first.
            return AddDataToDict(stAddress, Length, data, TempData, TempCount, isSCDCS ? RawDataSCDCS : RawDataEDID);
        }

        private uint AddDataToDict(uint stAddress, uint Length, List<byte> data, Dictionary<uint, byte> TempData, int tempcount, Dictionary<uint, byte> RawData)
        {
            // When the map already holds more entries than this write's Length, the entries at
            // enumeration positions Length to count-1 are removed. For example, 256 entries with
            // Length 128 removes positions 128 to 255.
            if (tempcount > Length)
            {
                int Key1 = (int)Length;
                int Key2 = tempcount;
                // Keys are collected first because each removal would shift the positions that
                // ElementAt reads.
                List<int> temp = new List<int>();
                for (int i = Key1; i < Key2; i++)
                {
                    int elm = (int)(RawData.Keys.ElementAt(i));
                    temp.Add(elm);
                }

                foreach (int item in temp)
                {
                    RawData.Remove((uint)item);
                }
            }
            for (int i = 0; i < Length; i++)
            {
                if (TempData.ContainsKey(stAddress))
                {
                    TempData[stAddress] = data[i];
                }
                else
                {
                    TempData.Add(stAddress, data[i]);
                }
                stAddress++;
            }
            // Returns the address after the last byte written. For example, start 0x00 with Length
            // 128 returns 0x80, so a following block can continue there.
            return stAddress;
        }
    }
}
