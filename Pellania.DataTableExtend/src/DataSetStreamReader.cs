/*
 * Reads a stream into a DataSet, one table per pass, until the position reaches the stream's
 * length. A fresh DataTableStreamReader parses each table's header and columns, then reads one row
 * at a time until it reports its end.
 */
using System.Data;
using System.IO;

namespace Pellania.DataTableExtend
{
    public class DataSetStreamReader
    {
        public DataSet Parse(Stream stream)
        {
            DataSet dataSet = new DataSet();
            while (stream.Position != stream.Length)
            {

                DataTableStreamReader reader = new DataTableStreamReader();
                DataTable table = reader.Parse(stream);
                while (!reader.ReadToEnd)
                {
                    reader.Next(1);
                }
                dataSet.Tables.Add(table);
            }
            return dataSet;
        }
    }
}
