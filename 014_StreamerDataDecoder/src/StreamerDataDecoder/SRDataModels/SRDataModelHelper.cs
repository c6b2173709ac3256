/*
 * Reads fixed-width unsigned integers and byte ranges out of a byte list for the packet models.
 * The return type is dynamic so callers can assign the result straight to ushort, uint or ulong
 * properties. A range that runs past the end comes back as null or -1 rather than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HDMIProtocolDecode.StreamerDataDecoder.SRDataModels
{
    public static  class SRDataModelHelper
    {
        /// <summary>
        /// Widths 2, 4 and 8 go through BitConverter in the machine's byte order; on a
        /// little-endian machine the bytes 34 12 give 0x1234. A 3-byte value gets a zero fourth
        /// byte appended before conversion to UInt32, so 01 02 03 gives 0x030201 there. Any other
        /// width returns the raw array, and a range past the end returns -1.
        /// </summary>
        public static dynamic GetIntValue(List<byte> bytes, int startIndex, int numOfBytes)
        {
            try
            {
                byte[] data = GetByteArray(bytes, startIndex, numOfBytes);
                if (data != null)
                {
                    if (numOfBytes == 2)
                        return BitConverter.ToUInt16(data);
                    if (numOfBytes == 4)
                        return BitConverter.ToUInt32(data);
                    if (numOfBytes == 8)
                        return BitConverter.ToUInt64(data);
                    if ((numOfBytes > 2) && (numOfBytes < 4))
                    {
                        List<byte> datalist = data.ToList();
                        datalist.Add(0x00); // append last byte

                        data = datalist.ToArray();
                        return BitConverter.ToUInt32(data);
                    }
                    if (data == null)
                        return -1;
                    else
                        return data;
                }
                else
                {
                    if (data == null)
                        return -1;
                    else
                        return data;
                }
                
            }
            catch (Exception ex) { }
            // Reached only when a conversion throws.
            return new byte[0];
        }

        /// <summary>
        /// Copies numOfBytes bytes from startIndex. It returns null when the range runs past the
        /// end: with 5 bytes, start 3 and width 4, the end is 7 &gt; 5. An empty list returns a
        /// zero-filled array of the requested width instead.
        /// </summary>
        public static dynamic GetByteArray(List<byte> bytes, int startIndex, int numOfBytes)
        {
            byte[] data = new byte[numOfBytes];
            try
            {
                if (bytes.Count > 0)
                {
                    int endIndex = startIndex + numOfBytes;
                    if (!(endIndex > bytes.Count))
                    {
                        int i = 0;
                        for (int index1 = startIndex; index1 < endIndex; index1++)
                        {
                            data[i] = bytes[index1];
                            i++;
                        }
                    }
                    else
                    {
                        data = null;
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex); }
            return data;
        }

        /// <summary>
        /// Works like GetByteArray but returns a List. It returns null when startIndex is at or
        /// beyond the end or when fewer than numOfBytes remain: with 8 bytes and start 6, width 2
        /// succeeds and width 3 gives null.
        /// </summary>
        public static dynamic GetByteList(List<byte> bytes, int startIndex, int numOfBytes)
        {
            List<byte> listData = new List<byte>();
            try
            {
                if ((bytes.Count > startIndex) && (!((bytes.Count - startIndex) < numOfBytes)))
                {
                    listData = bytes.ToList().GetRange(startIndex, numOfBytes);
                }
                else
                {
                    listData = null;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex); listData = null; }
            return listData;
        }
    }
}
