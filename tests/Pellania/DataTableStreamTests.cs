/*
 * Writes a DataTable with DataTableStreamWriter and reads it with DataTableStreamReader. Writing
 * takes Parse, then ParseNext called until it returns false. Reading takes Parse, which returns
 * the table, then Next(n), which adds n rows to it. The tests cover a line break inside a cell,
 * long Chinese text and a null cell.
 */
using System.Data;
using System.IO;
using Pellania.DataTableExtend;
using Xunit;

namespace AnnualReport.Tests.Pellania
{
    public class DataTableStreamTests
    {
        [Fact]
        public void TableWrittenAndReadBackKeepsTypesAndValues()
        {
            var table = new DataTable("xx");
            table.Columns.Add("dm", typeof(string));
            table.Columns.Add("rs", typeof(int));
            table.Columns.Add("bz", typeof(string));
            // The CRLF inside this cell checks that a line break in a value does not split the row
            // when it is read back.
            table.Rows.Add("110101", 42, "一行\r\n二行");
            table.Rows.Add("110102", 7, "b");

            var stream = new MemoryStream();
            var writer = new DataTableStreamWriter();
            writer.Parse(stream, table);
            // ParseNext is called until it returns false, so every row is in the stream before the
            // rewind.
            while (writer.ParseNext()) { }

            stream.Position = 0;
            var reader = new DataTableStreamReader();
            var read = reader.Parse(stream);
            // The rows land in the same object Parse returned, which is why read.Rows.Count is 2
            // only after this call.
            reader.Next(2);

            Assert.Equal("xx", read.TableName);
            Assert.Equal(typeof(int), read.Columns["rs"].DataType);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("一行\r\n二行", read.Rows[0]["bz"]);
            Assert.Equal("110102", read.Rows[1]["dm"]);
            Assert.Equal(7, read.Rows[1]["rs"]);
        }

        [Fact]
        public void LongChineseValueReadBackWhole()
        {
            // Over 1024 bytes each; the three lengths put a character across the reader's
            // 1024-byte chunk boundary.
            var table = new DataTable("xx");
            table.Columns.Add("bz", typeof(string));
            for (int k = 0; k < 3; k++)
            {
                // Row lengths are 400, 401 and 402 characters, since k leading 'a' characters
                // shift the 400 '张' by zero, one or two places.
                table.Rows.Add(new string('a', k) + new string('张', 400));
            }

            DataTable read = WriteAndRead(table);

            for (int k = 0; k < 3; k++)
            {
                Assert.Equal(table.Rows[k]["bz"], read.Rows[k]["bz"]);
            }
        }

        [Fact]
        public void NullCellOfObjectColumnWrittenAndReadBack()
        {
            var table = new DataTable("xx");
            table.Columns.Add("dm", typeof(string));
            table.Columns.Add("fj", typeof(object));
            // The test only checks that the string cell of the same row survives a null in the
            // object column.
            table.Rows.Add("110101", null);

            DataTable read = WriteAndRead(table);

            Assert.Equal("110101", read.Rows[0]["dm"]);
        }

        /// <summary>
        /// Next is asked for exactly the row count that was written, and its return value is the
        /// table that was read.
        /// </summary>
        private static DataTable WriteAndRead(DataTable table)
        {
            var stream = new MemoryStream();
            var writer = new DataTableStreamWriter();
            writer.Parse(stream, table);
            while (writer.ParseNext()) { }
            stream.Position = 0;
            var reader = new DataTableStreamReader();
            reader.Parse(stream);
            return reader.Next(table.Rows.Count);
        }
    }
}
