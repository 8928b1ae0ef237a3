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
            table.Rows.Add("110101", 42, "一行\r\n二行");
            table.Rows.Add("110102", 7, "b");

            var stream = new MemoryStream();
            var writer = new DataTableStreamWriter();
            writer.Parse(stream, table);
            while (writer.ParseNext()) { }

            stream.Position = 0;
            var reader = new DataTableStreamReader();
            var read = reader.Parse(stream);
            reader.Next(2);

            Assert.Equal("xx", read.TableName);
            Assert.Equal(typeof(int), read.Columns["rs"].DataType);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("一行\r\n二行", read.Rows[0]["bz"]);
            Assert.Equal("110102", read.Rows[1]["dm"]);
            Assert.Equal(7, read.Rows[1]["rs"]);
        }
    }
}
