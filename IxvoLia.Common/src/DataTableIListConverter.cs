using System;
using System.Collections;
using System.Data;
using System.Reflection;

namespace IxvoLia.Common
{
    /// <summary>
    /// A list of models as a table for the Excel export of the no-data screens: one column per named
    /// property, in the order given, one row per item.
    /// </summary>
    public static class DataTableIListConverter
    {
        public static DataTable ToDataTable(IList list, string[] propertyNames)
        {
            DataTable table = new DataTable();
            foreach (string name in propertyNames)
            {
                table.Columns.Add(name, typeof(object));
            }
            foreach (object item in list)
            {
                DataRow row = table.NewRow();
                foreach (string name in propertyNames)
                {
                    PropertyInfo property = item.GetType().GetProperty(name);
                    row[name] = property == null ? DBNull.Value : (property.GetValue(item, null) ?? DBNull.Value);
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }

    /// <summary>
    /// The machine facts the task pools size themselves by.
    /// </summary>
    public static class WindowsInfo
    {
        public static int CPUCoreCount
        {
            get { return Environment.ProcessorCount; }
        }
    }
}
