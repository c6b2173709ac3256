using System;
using System.Collections;
using System.Collections.Generic;

namespace AppFrameWork
{
    /// <summary>
    /// Defines contract for all the Result table.Enforce user must Initialize and Dispose it.
    /// </summary>
    public interface IResultsTable
    {
        #region Properties

        /// <summary>
        /// Implementers must provide a setter as well as a getter for each property here.
        /// </summary>
        bool IsBusResult { get; set; }

        /// <summary>
        /// This is used to get the maximum chunk length in the number of rows required for every partial read operation from the table
        /// </summary>
        long ChunkLength { get; set; }

        /// <summary>
        /// This is used to add the Column info in the table such as header, decimal/hex format, Header font color etc.
        /// </summary>
        List<ResultsColumnMetaData> ColumsMetaData { get; set; }

        /// <summary>
        /// This is the display name of the table if generated as a Dev express control
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// This is the name used to register the result table in the framework to access it and is updated during add view and other functionalities
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// This is the cut off number of rows that will trigger the partial read of the table using the call back from the framework. This can be used to reduce the memory requirement for maxing out of memory in huge number of result tables combined and used in a single test
        /// </summary>
        int PARTIAL_CHUNK_COUNT { get; set; }

        /// <summary>
        /// This is the reference to the waveform that will be needed to retrieve the signal for displaying it. This is mostly required if the module has overridden the complete toolbar using the property 'Customizable' is returned as true, then the framework will not be invoking any callbacks
        /// </summary>
        string RefFileName { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The row methods below take an int index while GetTotalRows returns long. A table with
        /// more than int.MaxValue (2,147,483,647) rows has rows that no index can reach.
        /// </summary>
        bool AddColumnMetaData(ResultsColumnMetaData metaData);

        /// <summary>
        /// This method is used to add the row to the result table
        /// </summary>
        bool AddRowData(ArrayList rowData);

        /// <summary>
        /// This method is called by the framework when the frame row result contains Single byte data(SD)
        /// </summary>
        bool EditRowData(ArrayList rowData, int index);

        /// <summary>
        /// This method is used to close the special file attached to the Result table if the result table is generated using a special result file
        /// </summary>
        bool CloseFile();

        /// <summary>
        /// This method is used to open the special file attached to the Result table if the result table is generated using a special result file
        /// </summary>
        bool CreateFile();

        /// <summary>
        /// This is used to get the list of array lists from the special result file if the result table is generated using a special result file
        /// </summary>
        ArrayList GetTableRow(int index);

        /// <summary>
        /// This is used to get the count of all the rows in the special result file if the result table is generated using a special result file
        /// </summary>
        long GetTotalRows();

        /// <summary>
        /// This is called to save the last chunk of data data from the result table if the result table is generated using a special result file
        /// </summary>
        bool SaveLastChunk();

        /// <summary>
        /// This is called from the framework to interchange the two rows of result table
        /// </summary>
        bool Interchange(int index1, int index2);

        /// <summary>
        /// This is called to identify a row of data from special result file if the result table is generated using a special result file
        /// </summary>
        long GetBusRowIndex(double signalIndex);

        /// <summary>
        /// This is used to remove all the rows in the special result file if the result table is generated using a special result file
        /// </summary>
        bool RemoveAll(ArrayList rowData);

        /// <summary>
        /// This is used to remove row from result file if the result table is generated using a special result file
        /// </summary>
        bool RemoveRowData(ArrayList rowData, int index);

        #endregion Methods
    }
}
