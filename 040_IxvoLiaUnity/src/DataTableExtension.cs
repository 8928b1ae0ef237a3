using System;
using System.Data;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Typed reading of one cell of a DataTable, as the data layers and table views read them.
    /// </summary>
    public static class DataTableExtension
    {
        /// <summary>
        /// The value in row rowIndex, column columnName as T; an empty (DBNull) cell gives default(T).
        /// </summary>
        public static T Achieve<T>(this DataTable table, int rowIndex, string columnName)
        {
            return table.Rows[rowIndex].Get<T>(columnName);
        }

        /// <summary>
        /// Writes value into row rowIndex, column columnName (the split and recompute of the table
        /// collections write their results so).
        /// </summary>
        public static void SetRow<T>(this DataTable table, int rowIndex, string columnName, T value)
        {
            table.Rows[rowIndex][columnName] = value;
        }
    }
}
