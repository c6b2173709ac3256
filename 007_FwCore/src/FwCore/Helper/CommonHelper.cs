using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivatra.Helper
{
    /// <summary>
    /// Helpers shared by the tester path, the decoders and the application.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>Version written into the capture metadata (PacketCapture.TraceFileVersion).</summary>
        public static int TraceFileVersion { get; set; } = 1;
        /// <summary>Selected technology (AppFrameWork.ProtocolName value) of the current session.</summary>
        public static int ConfigureModeValue { get; set; }
        /// <summary>Set when the PD role of the DP page changed; the next SrcsinkChange applies it.</summary>
        public static bool PdDPsourceSink { get; set; }
        /// <summary>Set when the role of the DP legacy page changed; the next SrcsinkChange applies it.</summary>
        public static bool DPLegDPsourceSink { get; set; }

        public static void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public static void CheckDirectory(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>Writes the bytes to a new file (replacing an old one) and returns its closed stream.</summary>
        public static FileStream CreateNewFile(List<byte> data, string path)
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fileStream.Write(data.ToArray(), 0, data.Count);
                return fileStream;
            }
        }

        /// <summary>Time stamp for file names.</summary>
        public static string GetTimestampDetails()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
        }

        /// <summary>Packet time (seconds) as text.</summary>
        public static string GetTimestampDetails(double seconds)
        {
            return seconds.ToString("0.000000000") + " s";
        }

        public static string GetCurrentDateAndTime()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }

        /// <summary>Decimal value of the text; -1 if it is not a number.</summary>
        public static int GetIntValue(string value)
        {
            return int.TryParse(value, out int result) ? result : -1;
        }

        /// <summary>Hex text ("01 A2 ...") of the first count bytes.</summary>
        public static Task<string> ConvertBytesToString(List<byte> data, int count)
        {
            return Task.Run(() => string.Join(" ", data.Take(count).Select(b => b.ToString("X2"))));
        }

        /// <summary>Zips sourceFolder into destinationFolder/name.grltrace (the trace file the analyzer loads).</summary>
        public static void CompressToZipFile(string destinationFolder, string name, string sourceFolder)
        {
            CheckDirectory(destinationFolder);
            string zipFile = Path.Combine(destinationFolder, name + ".grltrace");
            if (File.Exists(zipFile))
                File.Delete(zipFile);
            ZipFile.CreateFromDirectory(sourceFolder, zipFile);
        }

        #region EDID
        /// <summary>Sets the last byte of the 128-byte EDID block so that the block sums to 0.</summary>
        public static void CalculateCheckSum(List<byte> edidData, int blockStartIndex)
        {
            int endIndex = blockStartIndex + 128 - 1;
            int checkSum = 0;
            for (int i = blockStartIndex; i < endIndex; i++)
                checkSum += edidData[i];
            edidData[endIndex] = (byte)(0x100 - (checkSum % 0x100));
        }

        /// <summary>Recomputes the checksum of the block that holds the given block number.</summary>
        public static void RefreshControls(List<byte> edidData, int startIndex)
        {
            int blockStartIndex = (((startIndex % 127) + 1) * 128) - 128;
            CalculateCheckSum(edidData, blockStartIndex);
        }

        /// <summary>VICs of the Video Data Blocks of the CTA-861 extension blocks.</summary>
        public static List<byte> GetSupportedVic(List<byte> edidData)
        {
            List<byte> vics = new List<byte>();
            int extensions = edidData.Count > 126 ? edidData[126] : 0;
            for (int block = 1; block <= extensions && (block + 1) * 128 <= edidData.Count; block++)
            {
                int start = block * 128;
                if (edidData[start] != 0x02)
                    continue;
                int end = start + edidData[start + 2];
                for (int index = start + 4; index < end;)
                {
                    int tag = edidData[index] >> 5;
                    int length = edidData[index] & 0x1F;
                    if (tag == 2)
                    {
                        for (int i = index + 1; i <= index + length; i++)
                        {
                            byte svd = edidData[i];
                            vics.Add((svd >= 129 && svd <= 192) ? (byte)(svd & 0x7F) : svd);
                        }
                    }
                    index += length + 1;
                }
            }
            return vics;
        }

        /// <summary>
        /// Replaces the extended-tag data block at index of the CTA-861 block starting at blockStartIndex with
        /// blockData (extended tag and payload), moves the DTD offset by the size change and redoes the checksum.
        /// Returns the index after the new block.
        /// </summary>
        public static int SetVIC(byte[] blockData, List<byte> edidData, int index, int blockStartIndex, int dtdOffset, int blockNumber)
        {
            int oldLength = (edidData[index] & 0x1F) + 1;
            List<byte> newBlock = new List<byte>() { (byte)((7 << 5) | blockData.Length) };
            newBlock.AddRange(blockData);
            edidData.RemoveRange(index, oldLength);
            edidData.InsertRange(index, newBlock);
            int growth = newBlock.Count - oldLength;
            int checksumIndex = blockStartIndex + 127 + growth;
            if (growth > 0)
                edidData.RemoveRange(checksumIndex - growth, growth);
            else if (growth < 0)
                edidData.InsertRange(checksumIndex, new byte[-growth]);
            edidData[blockStartIndex + 2] = (byte)(dtdOffset + growth);
            CalculateCheckSum(edidData, blockStartIndex);
            return index + newBlock.Count;
        }
        #endregion
    }

    /// <summary>Metadata stored with a capture (Testing_MetaData JSON).</summary>
    public class PacketCapture
    {
        public int TraceFileVersion { get; set; }
        public byte SelectedTechnology { get; set; }
        public byte TesterMode { get; set; }
        public byte TesterRole { get; set; }
    }
}

namespace Brivatra.Helper.ClientServerSharedModels
{
    /// <summary>Column metadata of the protocol tables shown by the GUI.</summary>
    public class ProtTableColumnCollec
    {
    }
}
