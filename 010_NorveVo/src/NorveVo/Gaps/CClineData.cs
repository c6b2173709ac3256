using System;
using System.Collections.Generic;

namespace AppFrameWork
{
    /// <summary>
    /// List of CC-line packets that tells when one is added (used by 010, 012, 014).
    /// </summary>
    public class CClinerawdata<T> : List<T>
    {
        public event EventHandler OnAdd;

        public new void Add(T item)
        {
            base.Add(item);
            OnAdd?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace NorveVo
{
    /// <summary>
    /// One CC-line packet as cut from the raw capture: raw bytes, code word index, port and message index.
    /// </summary>
    public class PDMessageStSpCwInd
    {
        public List<byte> Rawdatalst = new List<byte>();
        public int iCodeWordIndex = 0;
        public byte iPortInd = 0;
        public int iMsgInd = 0;
        public string msgDesc = "";

        public PDMessageStSpCwInd(int codeWordIndex)
        {
            iCodeWordIndex = codeWordIndex;
        }
    }

    /// <summary>
    /// Byte queue over a list, read from Index on.
    /// </summary>
    public class CClineQueuebyteArr<T> : List<T>
    {
        public int Index = 0;

        public void EnqueueRange(IEnumerable<T> items)
        {
            AddRange(items);
        }

        public List<T> DequeueRange(int count)
        {
            if (count > Count - Index)
                count = Count - Index;
            List<T> items = GetRange(Index, count);
            Index += count;
            return items;
        }
    }

    /// <summary>
    /// One 10-byte record of mdata.gdat.
    /// </summary>
    public class CClineMetaData
    {
        public int iPacketBytestartInd;
        public int icordwordind;
        public int imsgInd;
        public int iportInd;

        public CClineMetaData(int packetBytestartInd, int cordwordind, int msgInd, int portInd)
        {
            iPacketBytestartInd = packetBytestartInd;
            icordwordind = cordwordind;
            imsgInd = msgInd;
            iportInd = portInd;
        }
    }

    public class ReadPacketDatafromFile : ModifyCaptureFile.ReadPacketDatafromFile_UT { }

    public class WritePacketDatatoFile : ModifyCaptureFile.WritePacketDatatoFile_UT { }
}
