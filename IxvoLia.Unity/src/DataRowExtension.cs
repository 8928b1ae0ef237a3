using System;
using System.Data;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Typed reading of a DataRow column, as the code tables and Excel sheets are read.
    /// </summary>
    public static class DataRowExtension
    {
        /// <summary>
        /// The column's value as T; an empty (DBNull) cell gives default(T), another type is converted.
        /// </summary>
        public static T Get<T>(this DataRow row, string columnName)
        {
            object value = row[columnName];
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type);
        }

        /// <summary>
        /// The cell of row rowIndex, column columnName, read as Get reads it.
        /// </summary>
        public static T Achieve<T>(this DataTable table, int rowIndex, string columnName)
        {
            return table.Rows[rowIndex].Get<T>(columnName);
        }

        /// <summary>
        /// The cell of row rowIndex, column columnIndex, read as Get reads it.
        /// </summary>
        public static T Achieve<T>(this DataTable table, int rowIndex, int columnIndex)
        {
            return table.Rows[rowIndex].Get<T>(table.Columns[columnIndex].ColumnName);
        }
    }
}
