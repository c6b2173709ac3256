/*
 * Writes rows through ResultsTable in fixed-length chunks, saves them to a .bin file, and checks
 * that the rows come back either through the host's ResultsKeeper or by reopening the file in read
 * mode. Fill writes a string and a double per row, and the tests expect each row read back to
 * start with its long row index, so row i reads as {i, "pkt" + i, i * 0.5}.
 */
using System.Collections;
using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>Chunked on-disk results tables kept by the host's ResultsKeeper.</summary>
    public class ResultsTableTests
    {
        /// <summary>
        /// Row i holds "pkt" + i and i * 0.5. SaveLastChunk after the loop writes the final, partly
        /// filled chunk; for example, 7 rows with ChunkLength 3 leave row 6 alone in a third chunk.
        /// </summary>
        static ResultsTable Fill(Host host, string name, int rows, int chunkLength)
        {
            ResultsTable table = new ResultsTable(name, name + " results", host) { ChunkLength = chunkLength };
            for (int i = 0; i < rows; i++)
                table.AddRowData(new ArrayList { "pkt" + i, i * 0.5 });
            table.SaveLastChunk();
            return table;
        }

        [Fact]
        public void RowsWrittenInChunks_ReadBackFromTheFile()
        {
            Host host = TestHost.Create();
            host.ResultsKeeper.AddTable(Fill(host, "Packets", 7, 3));

            IResultsTable table = host.ResultsKeeper.GetTable("Packets");
            Assert.Equal(7, table.GetTotalRows());
            Assert.Equal(new ArrayList { 1L, "pkt1", 0.5 }, table.GetTableRow(1));
            Assert.Equal(new ArrayList { 3L, "pkt3", 1.5 }, table.GetTableRow(3));   // first row of the second chunk
            Assert.Equal(new ArrayList { 4L, "pkt4", 2.0 }, table.GetTableRow(4));
            Assert.Equal(new ArrayList { 6L, "pkt6", 3.0 }, table.GetTableRow(6));
            // Row 0 is read after rows of later chunks, so reading has to go back to the first
            // chunk.
            Assert.Equal(new ArrayList { 0L, "pkt0", 0.0 }, table.GetTableRow(0));
            // Index 7 equals the row count, one past the last row.
            Assert.Null(table.GetTableRow(7));
        }

        [Fact]
        public void TableFile_OpensAgainInReadMode()
        {
            Host host = TestHost.Create();
            // A chunk length of 100000 keeps all 5 rows in one chunk.
            Fill(host, "Saved", 5, 100000);

            // The path is where Fill's table "Saved" was written: AppDataFolder + "AppData\\" +
            // name + ".bin"; the last argument is the row count.
            ResultsTable read = new ResultsTable(host.AppDataFolder + "AppData\\Saved.bin", "Saved", host, true, 5);
            Assert.Equal(new ArrayList { 3L, "pkt3", 1.5 }, read.GetTableRow(3));
        }

        [Fact]
        public void TableFile_InReadMode_ReadsRowsOfTheLaterChunks()
        {
            Host host = TestHost.Create();
            Fill(host, "Chunked", 7, 3);

            // ChunkLength is set to the 3 the table was written with; row 4 lies in the second
            // chunk, which holds rows 3 to 5.
            ResultsTable read = new ResultsTable(host.AppDataFolder + "AppData\\Chunked.bin", "Chunked", host, true, 7) { ChunkLength = 3 };
            Assert.Equal(new ArrayList { 4L, "pkt4", 2.0 }, read.GetTableRow(4));
        }

        [Fact]
        public void TableFile_WithARowOfAnotherType_IsNotReadBack()
        {
            Host host = TestHost.Create();
            ResultsTable table = new ResultsTable("Odd", "Odd results", host);
            // A System.Version cell is neither a string nor a number like Fill's cells, and the
            // test expects row 0 of that file to read back as null.
            table.AddRowData(new ArrayList { "pkt0", new Version(1, 2) });
            table.SaveLastChunk();

            ResultsTable read = new ResultsTable(host.AppDataFolder + "AppData\\Odd.bin", "Odd", host, true, 1);
            Assert.Null(read.GetTableRow(0));
        }
    }
}
