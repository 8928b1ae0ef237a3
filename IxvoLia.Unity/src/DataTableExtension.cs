using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Writing one cell of a DataTable (read with DataRowExtension.Achieve), and marking a table.
    /// </summary>
    public static class DataTableExtension
    {
        /// <summary>
        /// Writes value into row rowIndex, column columnName (the split and recompute of the table
        /// collections write their results so).
        /// </summary>
        public static void SetRow<T>(this DataTable table, int rowIndex, string columnName, T value)
        {
            table.Rows[rowIndex][columnName] = value;
        }
    
        /// <summary>
        /// Marks the table with the object that made it (a JTable marks the data it hands out, so
        /// that it can be told where a table came from); kept beside the table, not in it, so that
        /// the table's copies and XML carry no view object.
        /// </summary>
        public static void Tag(this DataTable table, object tag)
        {
            tags.AddOrUpdate(table, tag);
        }

        private static readonly ConditionalWeakTable<DataTable, object> tags = new ConditionalWeakTable<DataTable, object>();
    }
}
