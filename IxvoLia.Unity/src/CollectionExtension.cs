using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Lists as the views use them: an ObservableCollection a view follows (SelectCellViewModel's
    /// table mappings), and a DataTable for an Excel export (the formula list).
    /// </summary>
    public static class CollectionExtension
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        /// <summary>
        /// One column per public readable property of T (named after it), one row per item; an
        /// empty value is DBNull.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> source)
        {
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyInfo property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (T item in source)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Only the named properties (matched without regard to case), as columns named as given and in
        /// that order: the columns a bulk copy writes into a table of that layout.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> source, string[] propertyNames)
        {
            PropertyInfo[] properties = propertyNames
                .Select(name => typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase))
                .ToArray();
            DataTable table = new DataTable(typeof(T).Name);
            for (int i = 0; i < propertyNames.Length; i++)
            {
                table.Columns.Add(propertyNames[i], Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType);
            }
            foreach (T item in source)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < properties.Length; i++)
                {
                    row[i] = properties[i].GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
