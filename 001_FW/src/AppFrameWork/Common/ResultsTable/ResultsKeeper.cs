/*
 * ResultsKeeper is a registry of IResultsTable objects keyed by each table's Name. Callers add
 * tables, push, edit, swap and remove rows by table name, and close all table files together.
 * AddRow and EditRow catch any failure, including an unknown name, log it through the host given
 * to the constructor and return false. Interchange, RemoveAll and RemoveAt have no handler, so an
 * unknown name raises KeyNotFoundException to the caller; otherwise they return true. It also
 * exposes an UpdateResult event and a frame-update delegate, which UnRegisterEvent clears
 * together.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace AppFrameWork
{
    public class ResultsKeeper
    {
        #region Fixed data members

        private Dictionary<string, IResultsTable> m_ResultsTables;
        Host m_Host;

        #endregion

        #region Public properties & Event handler
        public event EventHandler UpdateResult;
        public DelegateUpdateFrmFromImage objDeleUpdateFrameinfo;

        #endregion
        #region Public Methods

        public ResultsKeeper(Host host)
        {
            m_Host = host;
            m_ResultsTables = new Dictionary<string, IResultsTable>();
        }

        /// <summary>
        /// Only forgets the tables: it calls neither SaveLastChunk nor CloseFile on them, which
        /// CloseResultTablesFile does.
        /// </summary>
        public void ClearResults()
        {
            try
            {
                m_ResultsTables.Clear();
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> ClearResults", ex);
            }
        }

        public void UnRegisterEvent()
        {
            try
            {
                // Assigning null inside the declaring class drops every subscriber at once.
                UpdateResult = null;
                objDeleUpdateFrameinfo = null;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> UnRegisterEvent", ex);
            }
        }

        /// <summary>
        /// Passes a null sender and null args. Returns false whenever the invocation throws, which
        /// includes the case where no subscriber exists and the event is therefore null.
        /// </summary>
        public bool InvokeEventUpdateResult()
        {
            bool xRetVal = true;
            try
            {
                UpdateResult.Invoke(null, null);
            }
            catch (Exception ex)
            {
                xRetVal = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> InvokeEventUpdateResult", ex);
            }
            return xRetVal;
        }


        /// <summary>
        /// An unknown name returns null instead of throwing.
        /// </summary>
        public IResultsTable GetTable(string tableName)
        {
            if (m_ResultsTables.ContainsKey(tableName))
            {
                return m_ResultsTables[tableName];
            }
            else
                return null;
        }

        /// <summary>
        /// Removes the table from the registry without closing its file. An unknown name is
        /// ignored.
        /// </summary>
        public void ClearTable(string tableName)
        {
            if (m_ResultsTables.ContainsKey(tableName))
            {
                m_ResultsTables.Remove(tableName);
            }
        }

        /// <summary>
        /// For each table, writes its remaining rows and then closes its file. The first exception
        /// ends the loop, so tables after it are not processed, and the method returns false.
        /// </summary>
        public bool CloseResultTablesFile()
        {
            try
            {
                foreach (KeyValuePair<string, IResultsTable> entry in m_ResultsTables)
                {
                    entry.Value.SaveLastChunk();
                    entry.Value.CloseFile();
                }
                return true;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> AddTable", ex);
                return false;
            }
          
        }

        public void AddTable(IResultsTable resultTable)
        {
            try
            {
                Type type = resultTable.GetType();
                // Dictionary.Add throws on a duplicate Name, so the table already registered under
                // that name is kept and the error is only logged. A null table throws earlier, at
                // GetType, and is also only logged.
                m_ResultsTables.Add(resultTable.Name, resultTable);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> AddTable", ex);
            }
        }

        public void LoadFlashPanel(string tabelname)
        {
            try
            {
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "ResultsKeeper -> LoadFlashPanel", ex);
                return;
            }
        }

        #endregion

        /// <summary>
        /// rowData goes to the table unchanged. A missing table name throws KeyNotFoundException,
        /// which is logged as a status message and gives false.
        /// </summary>
        public bool AddRow(string tableName, ArrayList rowData)
        {
            try
            {
                m_ResultsTables[tableName].AddRowData(rowData);
                return true;
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsKeeper : AddRow() -> ",  ex);
                return false;
            }
        }

        /// <summary>
        /// index is passed straight to the table's EditRowData, which decides what it refers to.
        /// </summary>
        public bool EditRow(string tableName, ArrayList rowData, int index)
        {
            try
            {
                m_ResultsTables[tableName].EditRowData(rowData, index);
                return true;
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ResultsKeeper : EditRow() -> ", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns false for an unknown table instead of throwing, unlike the indexer-based methods
        /// around it.
        /// </summary>
        public bool AddTableColumnMetaData(string tableName, ResultsColumnMetaData columMdata)
        {
            if (m_ResultsTables.ContainsKey(tableName))
            {
                m_ResultsTables[tableName].ColumsMetaData.Add(columMdata);
                return true;
            }
            return false;
        }

        public bool Interchange(string tableName, int index1, int index2)
        {
            m_ResultsTables[tableName].Interchange(index1, index2);
            return true;
        }

        public bool RemoveAll(string tableName, ArrayList rowData)
        {
            m_ResultsTables[tableName].RemoveAll(rowData);
            return true;
        }

        public bool RemoveAt(string tableName, ArrayList rowData, int index)
        {
            m_ResultsTables[tableName].RemoveRowData(rowData, index);
            return true;
        }

     
    }
}
