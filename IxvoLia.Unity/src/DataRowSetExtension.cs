using System.Data;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Writing a DataRow column, the counterpart of DataRowExtension.Get.
    /// </summary>
    public static class DataRowSetExtension
    {
        public static void Set<T>(this DataRow row, string columnName, T value)
        {
            row[columnName] = value;
        }
    }
}
