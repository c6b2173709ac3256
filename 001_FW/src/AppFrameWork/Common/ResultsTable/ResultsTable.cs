/*
 * ResultsTable keeps result rows in memory and, in write mode, spills them to a binary file one
 * chunk of ChunkLength rows at a time, so m_RowData holds only one chunk. AddRowData numbers each
 * row and calls WriteResultIntoFile when the buffer fills. That method picks a reference slot and
 * calls WriteChunkRef or WriteChunkData, which record where each chunk's BinaryFormatter data
 * starts. SaveLastChunk flushes the partial tail and closes the file, after which GetRow can load
 * any chunk through ReadResultFromFile using the stored offsets. In read mode the constructor
 * opens an existing file instead and loads chunk 0.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace AppFrameWork
{
    public class ResultsTable : IResultsTable
    {
        #region Overrided functions
        /// <summary>
        /// When true, the column-2 value of the last row of each written chunk is appended to
        /// m_StopIndexList for GetBusRowIndex.
        /// </summary>
        public bool IsBusResult
        {
            get { return m_IsBusElement; }
            set { m_IsBusElement = value; }
        }

        public long ChunkLength
        {
            get { return m_ChunkLength; }
            set { m_ChunkLength = value; }
        }

        /// <summary>
        /// Number of chunk-offset slots in each reference block of the file. m_DataStart is derived
        /// from it once, in InitializeTable.
        /// </summary>
        public int PARTIAL_CHUNK_COUNT
        {
            get { return m_PARTIAL_CHUNK_COUNT; }
            set { m_PARTIAL_CHUNK_COUNT = value; }
        }

        public string RefFileName
        {
            get { return m_RefFileName; }
            set { m_RefFileName = value; }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                m_DisplayName = value;
            }
        }

        public List<ResultsColumnMetaData> ColumsMetaData
        {
            get
            {
                return m_ColumsMetaData;
            }
            set
            {
                m_ColumsMetaData = value;
            }
        }

        public virtual bool AddColumnMetaData(ResultsColumnMetaData metaData)
        {
            m_ColumsMetaData.Add(metaData);
            return true;
        }

        /// <summary>
        /// -1 means the last row of the in-memory chunk; positions count within that chunk, not the
        /// whole table. On an empty buffer or a bad index, RemoveAt throws and false is returned
        /// with m_TotalRows unchanged.
        /// </summary>
        public virtual  bool RemoveRow(int index = -1)
        {
            try
            {
                if (index == -1)
                {
                    index = m_RowData.Count - 1;
                }

                m_RowData.RemoveAt(index);
                m_TotalRows--;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual bool AddRowData(ArrayList rowData)
        {
            // Inserting the running row count at position 0 changes the caller's list and shifts
            // its values up by one, so the caller's element 1 becomes element 2.
            rowData.Insert(0, m_TotalRows);
            m_RowData.Add(rowData);

            // The buffer is written when it holds exactly ChunkLength rows (the 100000th row with
            // the defaults), and it is cleared only if that write succeeds.
            if (m_RowData.Count == m_ChunkLength)
            {
                if (WriteResultIntoFile())
                {
                    m_RowData.Clear();
                }

                if (IsBusResult == true)
                {
                    // rowData[2] must be a boxed double or the unboxing cast throws, and nothing
                    // in this method catches it.
                    m_StopIndexList.Add((double)rowData[2]);
                }
            }

            // The count is incremented last, so the number inserted above is the row's zero-based
            // position in the whole table.
            m_TotalRows++;
            return true;
        }

        /// <summary>
        /// index is a position in the chunk now in memory and also becomes the row's first element.
        /// An index past that chunk only logs a status message and stores nothing. The method
        /// returns true even after an exception.
        /// </summary>
        public virtual bool EditRowData(ArrayList rowData, int index)
        {
            try
            {
                rowData.Insert(0, index);
                if (index < m_RowData.Count)
                {
                    m_RowData.RemoveAt(index);
                    m_RowData.Insert(index, rowData);
                }
                else
                {
                    m_Host.WriteToDebugLogger(DebugModeType.STATUS, "AppFramework : EditRowData() -> Target row index is not in present chunk", DebLogIdentifierHost.NONE);
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAFlashResultsTable : AddRowData() -> Internal Check1", ex);
            }
            return true;
        }

        /// <summary>
        /// Scans m_StopIndexList in chunk order and returns the first row number of the first chunk
        /// whose recorded value is not below signalIndex. Example: with the list [5.0, 9.5],
        /// ChunkLength 100000 and a signal of 7.0, i = 1 and the result is 100000. A signal above
        /// every entry, or an empty list, returns 0.
        /// </summary>
        public long GetBusRowIndex(double signalIndex)
        {
            long index = 0;
            try
            {
                for (int i = 0; i < m_StopIndexList.Count; i++)
                {
                    if (signalIndex <= m_StopIndexList[i])
                    {
                        index = (i * ChunkLength);
                        break;
                    }

                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : GetBusRowIndex() - ", e);
            }

            return index;
        }

        /// <summary>
        /// Writes any rows still buffered as a final, shorter chunk, recording its last column-2
        /// value first for bus results. It then closes the file, even when the buffer was empty.
        /// Returns false only when an exception reaches the handler.
        /// </summary>
        public bool SaveLastChunk()
        {
            try
            {

                if (m_RowData.Count > 0)
                {
                    if (IsBusResult)
                    {
                        m_StopIndexList.Add((double)m_RowData[m_RowData.Count - 1][2]);
                    }

                    if (WriteResultIntoFile())
                    {
                    }
                }
                CloseFile();
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : SaveLastChunk() - ", ex);
                return false;
            }
            return true;
        }
        #endregion

        #region Private data memebrs

        #region Member variables
        protected Host m_Host;
        protected bool m_IsBusElement = false;
        protected string m_Name;
        /// <summary>
        /// File position of the slot that will receive the next chunk's data offset.
        /// WriteResultIntoFile sets it just before WriteChunkData uses it.
        /// </summary>
        protected long m_WriteChunkDataPosOffset;
        private FileStream fileStream = null;
        private BinaryFormatter binFrmtr = null;
        private BinaryWriter binWriter = null;
        /// <summary>
        /// Position of the last slot of the most recent reference block; with the defaults this is
        /// 808 after the first block.
        /// </summary>
        protected long m_PrevRefPos;
        protected long m_ChunkLength;
        /// <summary>
        /// Number of chunks written so far, which is also the number of the chunk being filled.
        /// </summary>
        protected int m_ChunkIndex;
        /// <summary>
        /// (PARTIAL_CHUNK_COUNT + 1) * 8, which is 808 by default. It is the byte length of a
        /// reference block and, in the first block, the position of its last slot.
        /// </summary>
        protected int m_DataStart;
        /// <summary>
        /// Rows added across all chunks. In read mode it is taken from the constructor's lPktCnt
        /// instead.
        /// </summary>
        protected long m_TotalRows;
        /// <summary>
        /// Number of the chunk that m_RowData currently holds. GetRow compares against it to decide
        /// whether a file read is needed.
        /// </summary>
        protected int m_CurrentChunkIndex;
        protected int EIGHT_BYTE = 8;
        protected string m_FileName;
        protected int m_PARTIAL_CHUNK_COUNT;
        private string m_RefFileName;
        protected string m_DisplayName;
        protected List<ResultsColumnMetaData> m_ColumsMetaData;
        protected List<ArrayList> m_RowData;
        protected List<double> m_StopIndexList = null;
        private bool IsReadMode = false;
        /// <summary>
        /// Tells WriteChunkRef whether to write the file header or to append a linked reference
        /// block.
        /// </summary>
        protected bool IsFirstChunk = true;
        /// <summary>
        /// Static, so all instances share one lock and one flag, and the AssemblyResolve handler is
        /// attached only once.
        /// </summary>
        private static readonly object s_ResolveLock = new object();
        private static bool s_ResolveHooked = false;
        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// In read mode, name is the existing file's path and dispName serves as Name, DisplayName
        /// and RefFileName. Otherwise both paths are built under the host's AppDataFolder; for
        /// example, name "Results" gives AppData\Results.bin and AppData\ResultsRef.bin. Exceptions
        /// are only logged, so the object can come back partly set up.
        /// </summary>
        public ResultsTable(string name,string dispName, Host hostInstance, bool readMode = false,long lPktCnt = 0)
        {
            try
            {
                IsReadMode = readMode;
                IsBusResult = false;
                m_Host = hostInstance;
                if (readMode)
                {
                    m_Name = dispName;
                    m_DisplayName = dispName;
                    m_FileName = name;
                    m_RefFileName = dispName;
                }
                else
                {
                    m_Name = name;
                    m_DisplayName = dispName;
                    m_FileName = m_Host.AppDataFolder + "AppData\\" + Name + ".bin";
                    m_RefFileName = m_Host.AppDataFolder + "AppData\\" + Name + "Ref.bin";
                }

                m_ColumsMetaData = new List<ResultsColumnMetaData>();
                InitializeTable(readMode, lPktCnt);
                // The flag is checked and set under the lock so concurrent constructors attach the
                // handler just once.
                lock (s_ResolveLock)
                {
                    if (!s_ResolveHooked)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        s_ResolveHooked = true;
                    }
                }
            }
            catch(Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsTable() : ", ex);
            }
        }

        /// <summary>
        /// Compares only the simple assembly name, the text before the first comma, with assemblies
        /// already loaded, so any loaded version satisfies the request. Returning null lets
        /// resolution fail as it would without the handler.
        /// </summary>
        public static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assemblyRequired = null;
            try
            {
                string strAssemblyName = args.Name.Split(',')[0];
                Assembly[] asemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly assembly in asemblies)
                {
                    if (strAssemblyName == assembly.FullName.Split(',')[0])
                    {
                        assemblyRequired = assembly;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsTable : CurrentDomain_AssemblyResolve() : ", ex);
            }
            return assemblyRequired;
        }

        /// <summary>
        /// Closes any stream left from an earlier call, makes sure the AppData folder exists, and
        /// opens m_FileName with FileMode.Create, which empties an existing file.
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (binWriter != null)
                {
                    binWriter.Close();
                }

                if (!Directory.Exists(m_Host.AppDataFolder + "AppData\\"))
                {
                    Directory.CreateDirectory(m_Host.AppDataFolder + "AppData\\");
                }

                fileStream = new FileStream(m_FileName, FileMode.Create, FileAccess.Write);
                binWriter = new BinaryWriter(fileStream);

                return true;
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsTable() : CreateFile()", ex);
                return false;
            }
        }

        /// <summary>
        /// Swaps two rows of the in-memory chunk through a one-item ArrayList. Out-of-range indexes
        /// throw to the caller.
        /// </summary>
        public bool Interchange(int index1, int index2)
        {
            ArrayList buff = new ArrayList();
            buff.Add(m_RowData[index1]);

            m_RowData[index1] = m_RowData[index2];
            m_RowData[index2] = (ArrayList)buff[0];

            return true;
        }

        /// <summary>
        /// Clears only the in-memory chunk and resets the row count; chunks already written stay in
        /// the file.
        /// </summary>
        public bool RemoveAll(ArrayList rows)
        {
            m_RowData.Clear();
            m_TotalRows = 0;
            return true;
        }

        /// <summary>
        /// index is a position in the in-memory chunk, and the table-wide count drops by one.
        /// </summary>
        public bool RemoveRowData(ArrayList rowData, int index)
        {
            m_RowData.RemoveAt(index);
            m_TotalRows--;

            return true;
        }

        /// <summary>
        /// Maps a table-wide row number to a chunk and an offset within it; with ChunkLength
        /// 100000, row 250000 is chunk 2, element 50000. Returns null for rows at or past the
        /// total, or on any error.
        /// </summary>
        public ArrayList GetRow(int index)
        {
            try
            {
                if (index >= m_TotalRows)
                    return null;

                int chunkIndexNeeded = (int)(index / m_ChunkLength);

                if (chunkIndexNeeded != m_CurrentChunkIndex)
                {
                    // CanWrite is false once the stream is closed, so other chunks become
                    // reachable only after CloseFile. While writing, only the current chunk can be
                    // read.
                    if (fileStream != null && fileStream.CanWrite)
                        return null;

                    // Loading replaces m_RowData, so the buffer now holds the requested chunk and
                    // the index is updated to match.
                    ReadResultFromFile(chunkIndexNeeded);
                    m_CurrentChunkIndex = chunkIndexNeeded;

                    return m_RowData[(int)(index - m_CurrentChunkIndex * m_ChunkLength)];
                }
                else
                {
                    return m_RowData[(int)(index - m_CurrentChunkIndex * m_ChunkLength)];
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsTable : GetRow() - ", ex);
                return null;
            }
        }

        public ArrayList GetTableRow(int index)
        {
            return GetRow(index);
        }

        #endregion

        #region private functions
        /// <summary>
        /// Chooses the reference slot for chunk m_ChunkIndex and then writes the chunk. Inside the
        /// first block the slot is m_PrevRefPos - (PARTIAL_CHUNK_COUNT - m_ChunkIndex) * 8; with
        /// the defaults, chunk 1 goes to 808 - 792 = 16 and chunk 100 to 808. Chunk 0 instead
        /// writes the header through WriteChunkRef.
        /// </summary>
        protected bool WriteResultIntoFile()
        {
            try
            {
                int divisible = 0;
                int remainder = 0;

                // Past the first block, a remainder of 1 starts a new reference block that itself
                // holds this chunk's offset, and the method returns early after advancing the
                // counters. Other remainders count back from m_PrevRefPos.
                if (m_ChunkIndex > m_PARTIAL_CHUNK_COUNT)
                {
                    divisible = m_ChunkIndex / PARTIAL_CHUNK_COUNT;
                    remainder = m_ChunkIndex % PARTIAL_CHUNK_COUNT;

                    if (remainder == 1)
                    {
                        IsFirstChunk = false;
                        WriteChunkRef();
                        m_ChunkIndex++;
                        m_CurrentChunkIndex = m_ChunkIndex;

                        return true;
                    }
                    else if (remainder == 0)
                    {
                        m_WriteChunkDataPosOffset = m_PrevRefPos - EIGHT_BYTE;
                    }
                    else
                    {
                        m_WriteChunkDataPosOffset = m_PrevRefPos - ((PARTIAL_CHUNK_COUNT - remainder) * EIGHT_BYTE);
                    }
                }
                else
                {
                    m_WriteChunkDataPosOffset = m_PrevRefPos - ((PARTIAL_CHUNK_COUNT - m_ChunkIndex) * EIGHT_BYTE);
                }

                if (m_ChunkIndex == 0)
                {
                    IsFirstChunk = true;
                    WriteChunkRef();
                }
                else
                {
                    WriteChunkData();
                }

                // After a write the buffer becomes the next chunk, so both indexes advance
                // together.
                m_ChunkIndex++;
                m_CurrentChunkIndex = m_ChunkIndex;
            }
            catch (Exception e)
            {
                // On failure the counters are left unchanged and false tells AddRowData to keep
                // the rows in memory.
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : WriteDataIntoFile() - ", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For the first chunk, writes ChunkLength at offset 0 and, at offset 8, the value 816
        /// (m_DataStart + 8), where chunk 0's data will begin. For a later block, stores the file
        /// length, which is the new block's start, in the previous block's last slot, then appends
        /// m_DataStart plus that length, where this block's chunk data will follow. Both cases then
        /// append PARTIAL_CHUNK_COUNT zero slots, record the last slot in m_PrevRefPos and
        /// serialize m_RowData after them.
        /// </summary>
        private void WriteChunkRef()
        {
            try
            {
                string directoryPath = Path.GetDirectoryName(m_FileName);
                if (!Directory.Exists(directoryPath)) Directory.CreateDirectory(directoryPath);

                if (IsFirstChunk)
                {
                    binWriter.Write(this.m_ChunkLength);
                    binWriter.Write((long)m_DataStart + (long)EIGHT_BYTE);
                }
                else
                {
                    fileStream.Position = m_PrevRefPos;
                    binWriter.Write(fileStream.Length);

                    fileStream.Position = fileStream.Length;
                    binWriter.Write(m_DataStart + fileStream.Length);
                }

                for (int i = 0; i < PARTIAL_CHUNK_COUNT; i++)
                {
                    binWriter.Write((long)0);
                }

                m_PrevRefPos = binWriter.BaseStream.Length - EIGHT_BYTE;

                binFrmtr = new BinaryFormatter();

                binFrmtr.Serialize(fileStream, m_RowData);
            }
            catch (Exception e)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : WriteChunkRef() - ", e);
                // Rethrown so that WriteResultIntoFile returns false.
                throw;
            }
        }

        /// <summary>
        /// Writes the current end-of-file position into the slot chosen by WriteResultIntoFile,
        /// then appends the serialized chunk at that same position, so the slot points at the
        /// chunk's first byte. The length is read first because it marks where the data will go.
        /// </summary>
        private void WriteChunkData()
        {
            try
            {
                string directoryPath = Path.GetDirectoryName(m_FileName);
                if (!Directory.Exists(directoryPath)) Directory.CreateDirectory(directoryPath);

                long currFileLength = fileStream.Length;

                fileStream.Position = m_WriteChunkDataPosOffset;
                binWriter.Write(currFileLength);

                fileStream.Position = currFileLength;

                binFrmtr = new BinaryFormatter();

                binFrmtr.Serialize(fileStream, m_RowData);
            }
            catch (Exception e)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : WriteChunkData() - ", e);
                throw;
            }
        }

        /// <summary>
        /// GetRow depends on this call, since it loads other chunks only after the stream can no
        /// longer write.
        /// </summary>
        public bool CloseFile()
        {
            try
            {
                if(fileStream != null)
                {
                    fileStream.Close();
                }

                if(binWriter != null)
                {
                    binWriter.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : CloseFile() - ", ex);
                return false;
            }
        }

        /// <summary>
        /// Finds the slot holding chunk index's data offset, reads that offset and deserializes the
        /// List&lt;ArrayList&gt; stored there into m_RowData. In write mode, chunks beyond
        /// m_ChunkIndex are refused with a log entry. A missing file leaves m_RowData unchanged and
        /// still returns true.
        /// </summary>
        public bool ReadResultFromFile(int index)
        {
            FileStream fsRead = null;
            BinaryReader binRead = null;
            BinaryFormatter binRed = null;

            try
            {
                if (IsReadMode || index <= m_ChunkIndex)
                {
                    long offsetRefPostn = 0;

                    // Larger indexes follow the chain of reference blocks. The link at m_DataStart
                    // gives the second block, each further hop reads the link PARTIAL_CHUNK_COUNT
                    // * 8 bytes past a block start, and the slot is remainder * 8 into the block
                    // reached. With the default 100, index 205 gives divisible 2 and remainder 3:
                    // one hop and an offset of 24.
                    if (index > PARTIAL_CHUNK_COUNT)
                    {
                        int divisible = index / (PARTIAL_CHUNK_COUNT + 1);
                        int remainder = index % (PARTIAL_CHUNK_COUNT + 1);

                        fsRead = new FileStream(m_FileName, FileMode.Open, FileAccess.Read);
                        binRead = new BinaryReader(fsRead);

                        fsRead.Position = m_DataStart;
                        long temp_RefPos = binRead.ReadInt64();
                        long next_RefPos = temp_RefPos;

                        for (int i = 2; i <= divisible; i++)
                        {
                            fsRead.Position = next_RefPos + (PARTIAL_CHUNK_COUNT * EIGHT_BYTE);
                            next_RefPos = binRead.ReadInt64();
                        }

                        offsetRefPostn = next_RefPos + (remainder * EIGHT_BYTE);

                        binRead.Close();
                        fsRead.Close();
                    }
                    else
                    {
                        // Slots in the first block start right after the ChunkLength header, so
                        // chunk 0 is read from 8 and chunk 3 from 32.
                        offsetRefPostn = (index * EIGHT_BYTE) +  EIGHT_BYTE;
                    }

                    if (File.Exists(m_FileName))
                    {
                        //Read Data File.
                        fsRead = new FileStream(m_FileName, FileMode.Open, FileAccess.Read);
                        binRead = new BinaryReader(fsRead);

                        fsRead.Position = offsetRefPostn;
                        long dataPos = binRead.ReadInt64();
                        binRead.Close();
                        fsRead.Close();

                        fsRead = new FileStream(m_FileName, FileMode.Open, FileAccess.Read);
                        fsRead.Position = dataPos;

                        binRed = new BinaryFormatter { Binder = new KnownTypesBinder(typeof(List<ArrayList>), typeof(ArrayList)) };
                        m_RowData = (List<ArrayList>)binRed.Deserialize(fsRead);
                        fsRead.Close();
                    }
                }
                else
                {
                    m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : ReadDataFromFile() - Index = " + index, DebLogIdentifierHost.NONE);
                }
            }
            catch (Exception ex)
            {
                if (fsRead != null)
                {
                    fsRead.Close();
                }

                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsTable : ReadDataFromFile() - ", ex);

                return false;
            }

            return true;
        }

        public long GetTotalRows()
        {
            return m_TotalRows;
        }

        #region Serialization and Desearialization funtionality

        private bool SerializeData()
        {
            return true;
        }

        private bool LoadData(int index)
        {        
        return true;
        }

        #endregion

        #region General Funtionality

        /// <summary>
        /// Resets all chunk bookkeeping to its defaults. Write mode then creates an empty file;
        /// read mode takes the row count from lPktCnt and loads chunk 0, which matches
        /// m_CurrentChunkIndex 0.
        /// </summary>
        protected void InitializeTable(bool readMode, long lPktCnt = 0)
        {
            try
            {
                m_StopIndexList = new List<double>();
                m_RowData = new List<ArrayList>();
                //Default values
                m_PARTIAL_CHUNK_COUNT = 100;
                m_ChunkLength = 100000;
                m_ChunkIndex = 0;
                // Computed once from the slot count here, so changing PARTIAL_CHUNK_COUNT later
                // does not update it.
                m_DataStart = (PARTIAL_CHUNK_COUNT * 8) + 8;
                m_TotalRows = 0;
                m_CurrentChunkIndex = 0;
                m_WriteChunkDataPosOffset = 0;
                m_PrevRefPos = 0;
                IsFirstChunk = true;

                if (!readMode)
                {
                    CreateFile();
                }
                else
                {
                    m_TotalRows = lPktCnt;
                    ReadResultFromFile(0);
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsTale::Initialize() : " , ex);
            }
        }
        #endregion
        #endregion
    }
}
