/*
 * Reads a delimited text file one row at a time through IDataReader, so a consumer can stream it
 * instead of loading it whole. Read asks the base class for the next line's values and keeps them
 * in currentLineValues, and every column accessor reads that array, so accessors see the row
 * fetched by the latest Read. Column names and the field count come from Header. Each field is
 * reported as a string, and an empty one is reported as DBNull.
 */
using System;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    /// <summary>
    /// The file that FileDataWriter writes (table name, header, then one row a line), read row by
    /// row as an IDataReader, so SQLServerHepler can hand it to SqlBulkCopy without loading it
    /// whole. An empty field reads as DBNull.
    /// </summary>
    class SqlServerFileDataReader : FileDataReader, IDataReader
    {
        public SqlServerFileDataReader(string filePath, string fieldTerminator = ",")
            : base(filePath, fieldTerminator)
        {
        }

        public bool Read()
        {
            currentLineValues = GetLineValue();
            // GetLineValue returning null marks the end of the file and ends the caller's read
            // loop.
            return currentLineValues != null;
        }

        public int FieldCount
        {
            // With no header, zero columns are reported.
            get { return Header == null ? 0 : Header.Length; }
        }

        public object GetValue(int i)
        {
            string value = currentLineValues[i];
            // Both null and the empty string become DBNull, so an empty field reads as NULL rather
            // than as ''.
            return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
        }

        public int GetValues(object[] values)
        {
            // Fills no more slots than the caller's array has or the header has columns. For
            // example, a 3-slot array with 5 columns fills 3 and returns 3.
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public string GetName(int i) { return Header[i]; }
        /// <summary>
        /// Matches header names case-insensitively and returns -1 when no column matches.
        /// </summary>
        public int GetOrdinal(string name) { return Array.FindIndex(Header, h => string.Equals(h, name, StringComparison.OrdinalIgnoreCase)); }
        public bool IsDBNull(int i) { return GetValue(i) == DBNull.Value; }
        public string GetString(int i) { return currentLineValues[i]; }
        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        /// <summary>
        /// Every column is typed as string whatever its content; the typed getters below convert
        /// the value GetValue returns.
        /// </summary>
        public Type GetFieldType(int i) { return typeof(string); }
        public string GetDataTypeName(int i) { return typeof(string).Name; }
        public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        /// <summary>
        /// Parses the raw string rather than GetValue, so an empty field reaches Guid.Parse as an
        /// empty string, not as DBNull.
        /// </summary>
        public Guid GetGuid(int i) { return Guid.Parse(GetString(i)); }
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public IDataReader GetData(int i) { throw new NotSupportedException(); }
        /// <summary>
        /// Null here means no schema information is offered.
        /// </summary>
        public DataTable GetSchemaTable() { return null; }
        public bool NextResult() { return false; }
        public int Depth { get { return 0; } }
        /// <summary>
        /// The reader counts as closed once the underlying stream reader's BaseStream is null.
        /// </summary>
        public bool IsClosed { get { return reader.BaseStream == null; } }
        /// <summary>
        /// -1 is the IDataReader value for a reader that changes no rows.
        /// </summary>
        public int RecordsAffected { get { return -1; } }
    }
}
