/*
 * Writes every table of a DataSet to one stream in order, each through a fresh
 * DataTableStreamWriter: header and column definitions first, then rows one at a time, flushing
 * the stream after each row.
 */
using System.Data;
using System.IO;

namespace Pellania.DataTableExtend
{
    public class DataSetStreamWriter
    {
        public DataSetStreamWriter()
        { }

        public void Parse(Stream stream, DataSet dataset)
        {
            for (int i = 0; i < dataset.Tables.Count; i++)
            {
                DataTable table = dataset.Tables[i];
                DataTableStreamWriter writer = new DataTableStreamWriter();
                writer.Parse(stream, table);
                while (writer.ParseNext())
                {
                    stream.Flush();
                }
            }
        }
    }
}
