/*
 * Loads, once in the static constructor, the columns marked in the first sheet of
 * jtable/2016/setting.xlsx under the application base directory, and tells whether a column counts
 * as a fen column: its name starts with "j_" and it is not marked.
 */
namespace IxvoLia.JTableLibUnity
{
    using IxvoLia.Unity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;

    public static class FenColumnConfigHelper
    {
        private static Dictionary<string, string> _notFenColumnDictionary;

        static FenColumnConfigHelper()
        {
            AddNotFenColumnData();
        }

        private static void AddNotFenColumnData()
        {
            _notFenColumnDictionary = new Dictionary<string, string>();
            DataTable outertable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"jtable/2016/" + "setting.xlsx"), 0);
            for (int i = 0; i < outertable.Rows.Count; i++)
            {
                DataRow excelrow = outertable.Rows[i];
                GenericKV<string, string, string> keyRow = new GenericKV<string, string, string>();
                keyRow.Key1 = excelrow.Get<string>("table2016");
                keyRow.Key2 = excelrow.Get<string>("column2016");
                keyRow.Key3 = excelrow.Get<string>("notfen");
                // Rows with an empty notfen cell are skipped, and a column2016 name already
                // present keeps its first row, so a repeated name does not make Add throw.
                if (!string.IsNullOrEmpty(keyRow.Key3) && !_notFenColumnDictionary.Keys.Contains<string>(keyRow.Key2))
                {
                    _notFenColumnDictionary.Add(keyRow.Key2, keyRow.Key3);
                }
            }
        }

        public static bool IsFenColumn(string DataColumnName, string DataTableName)
        {
            // E.g. an unmarked "j_a1" gives true, while a marked "j_a1" or any "a1" gives false.
            if (DataColumnName.StartsWith("j_") && !_notFenColumnDictionary.Keys.Contains<string>(DataColumnName))
            {
                return true;
            }
            return false;
        }
    }
}
