/*
 * Writes a DataSet into a MemoryStream with DataSetStreamWriter and reads it back with
 * DataSetStreamReader, checking table order, column types, cell values and a table with no rows.
 * The stream must be rewound between the two steps. A second test checks the empty value
 * TypeConverter.Converter gives for several types.
 */
using System;
using System.Data;
using System.IO;
using Pellania.DataTableExtend;
using Xunit;

namespace AnnualReport.Tests.Pellania
{
    public class DataSetStreamTests
    {
        [Fact]
        public void DataSetWrittenAndReadBackKeepsTablesTypesAndValues()
        {
            var xx = new DataTable("xx");
            xx.Columns.Add("dm", typeof(string));
            xx.Columns.Add("rs", typeof(long));
            xx.Columns.Add("bl", typeof(double));
            // This first row fills every column, so the long and double column types and their
            // values can be checked after the round trip.
            xx.Rows.Add("110101", 42L, 1.5);
            // The table's last row holds an '@', the mark around the next table's name.
            xx.Rows.Add("a@b,c \"d\"", DBNull.Value, null);
            // This table has columns but no rows and sits between two tables that do have rows, so
            // the test shows that a zero-row table neither takes nor shifts rows from the table
            // after it.
            var empty = new DataTable("empty");
            empty.Columns.Add("id", typeof(int));
            var js = new DataTable("js");
            js.Columns.Add("xm", typeof(string));
            js.Rows.Add("张三");
            var dataSet = new DataSet();
            dataSet.Tables.Add(xx);
            dataSet.Tables.Add(empty);
            dataSet.Tables.Add(js);

            var stream = new MemoryStream();
            new DataSetStreamWriter().Parse(stream, dataSet);
            // The writer leaves the stream at its end, so the reader would find nothing without
            // this rewind.
            stream.Position = 0;
            DataSet read = new DataSetStreamReader().Parse(stream);

            Assert.Equal(new[] { "xx", "empty", "js" }, new[] { read.Tables[0].TableName, read.Tables[1].TableName, read.Tables[2].TableName });
            DataTable t = read.Tables[0];
            Assert.Equal(typeof(long), t.Columns["rs"].DataType);
            Assert.Equal(typeof(double), t.Columns["bl"].DataType);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(42L, t.Rows[0]["rs"]);
            Assert.Equal(1.5, t.Rows[0]["bl"]);
            Assert.Equal("a@b,c \"d\"", t.Rows[1]["dm"]);
            // Empty cells come back as the column type's default.
            Assert.Equal(0L, t.Rows[1]["rs"]);
            Assert.Equal(0.0, t.Rows[1]["bl"]);
            Assert.Empty(read.Tables[1].Rows);
            Assert.Equal("张三", read.Tables[2].Rows[0]["xm"]);
        }

        /// <summary>
        /// byte[] gives null here, while string, DateTime and bool give a value: an empty string,
        /// MinValue and false.
        /// </summary>
        [Fact]
        public void ConverterGivesEachTypesEmptyValue()
        {
            Assert.Equal(string.Empty, TypeConverter.Converter(typeof(string)));
            Assert.Equal(DateTime.MinValue, TypeConverter.Converter(typeof(DateTime)));
            Assert.Equal(false, TypeConverter.Converter(typeof(bool)));
            Assert.Null(TypeConverter.Converter(typeof(byte[])));
        }
    }
}
