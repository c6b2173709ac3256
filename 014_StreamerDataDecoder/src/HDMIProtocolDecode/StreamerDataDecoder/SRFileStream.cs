/*
 * Loads a text capture of hex byte values into a queue when constructed and hands the bytes out in
 * order through GetBytes, so each byte can be read only once.
 */
using Brivatra.Core.CC.Decode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static HDMIProtocolDecode.StreamerDataDecoder.StreamerDataDecoderPreference;
using Brivatra.Core.ConnectionManager;

namespace HDMIProtocolDecode.StreamerDataDecoder
{
    public class SRFileStream : ISRStreamer
    {
        private string sRDataFile = "";
        private Queue<byte> srData = new Queue<byte>();

        public SRFileStream(string filePath)
        {
            // Tokens are split on single spaces and trimmed, so runs of spaces give empty tokens,
            // which are skipped. Each token is parsed as base 16, so "1F" gives 31. A missing file
            // or a token that is not hex ends parsing without an error and keeps the bytes queued
            // so far.
            try
            {
                using StreamReader sr = new StreamReader(filePath);
                int i = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] values = line.Split(" ");
                    foreach (string val in values)
                    {
                        string value = val.Trim();
                        if (value != "")
                        {
                            srData.Enqueue(Convert.ToByte(value, 16));
                        }
                    }
                    i++;

                }
            }
            catch (Exception ex)
            { }
        }

        public bool IsBytesAvailable(int numberOfBytes)
        {
            if (numberOfBytes <= srData.Count)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A count of 0 or less returns all queued bytes, and a positive count is capped at what is
        /// queued. With 10 bytes queued, 4 returns 4 and leaves 6, while 20 returns 10.
        /// </summary>
        public byte[] GetBytes(int numberOfBytes)
        {
            byte[] bytes = new byte[numberOfBytes > 0 ? Math.Min(numberOfBytes, srData.Count) : srData.Count];   // 0: all the bytes
            for (int j = 0; j < bytes.Length; j++)
                bytes[j] = srData.Dequeue();
            return bytes;
        }
    }
}
