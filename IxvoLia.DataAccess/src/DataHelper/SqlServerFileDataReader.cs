/*
 * Exposes the lines of a delimited file, parsed by the FileDataReader base class, as a
 * forward-only IDataReader whose fields are all strings. Read loads the next line into
 * currentLineValues, which every getter indexes, so a successful Read must come before any getter.
 * Header supplies both the column names and the column count.
 */
using System;
using System.Data;

namespace IxvoLia.DataAccess.DataHelper
{
    /// <summary>
    /// Streams the rows of a file that FileDataWriter wrote (table name line, header line, then one
    /// line per row) to SqlBulkCopy; an empty field is read as NULL.
    /// </summary>
    internal class SqlServerFileDataReader : FileDataReader, IDataReader
    {
        public SqlServerFileDataReader(string filePath, string fieldTerminator = ",")
            : base(filePath, fieldTerminator)
        {
        }

        /// <summary>
        /// Returns false once GetLineValue yields null at the end of the file; currentLineValues is
        /// then null, so no getter may be called after that.
        /// </summary>
        public bool Read()
        {
            currentLineValues = GetLineValue();
            return currentLineValues != null;
        }

        public int FieldCount
        {
            get { return Header.Length; }
        }

        /// <summary>
        /// Null and empty fields alike become DBNull.Value, so a column can never carry an empty
        /// string; any other text comes back unchanged.
        /// </summary>
        public object GetValue(int i)
        {
            return string.IsNullOrEmpty(currentLineValues[i]) ? (object)DBNull.Value : currentLineValues[i];
        }

        public bool IsDBNull(int i)
        {
            return GetValue(i) == DBNull.Value;
        }

        public string GetName(int i)
        {
            return Header[i];
        }

        public int GetOrdinal(string name)
        {
            // Matches ignoring case and returns -1 when no header matches, as Array.FindIndex
            // does.
            return Array.FindIndex(Header, h => string.Equals(h, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Every column reports string, so any conversion to a target column type happens after
        /// this reader hands the value over.
        /// </summary>
        public Type GetFieldType(int i)
        {
            return typeof(string);
        }

        public int GetValues(object[] values)
        {
            // Fills only as many slots as both the array and the header allow: a 3-slot array
            // against 5 columns gets 3 values and returns 3.
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public string GetString(int i) { return currentLineValues[i]; }
        public string GetDataTypeName(int i) { return GetFieldType(i).Name; }

        public int Depth { get { return 0; } }
        public bool IsClosed { get { return reader.BaseStream == null; } }
        public int RecordsAffected { get { return -1; } }
        public bool NextResult() { return false; }
        public DataTable GetSchemaTable() { return null; }

        /// <summary>
        /// The typed getters run Convert on GetValue's result, so a field read as DBNull makes them
        /// throw rather than return a default.
        /// </summary>
        public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        /// <summary>
        /// Parses the raw string rather than GetValue's result, so an empty field reaches
        /// Guid.Parse unchanged.
        /// </summary>
        public Guid GetGuid(int i) { return Guid.Parse(GetString(i)); }
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public IDataReader GetData(int i) { throw new NotSupportedException(); }
    }
}
