using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GemBox.Spreadsheet;

namespace IxvoLia.Common
{
    /// <summary>
    /// Small text files beside the data (the package's defaultpath_version.ini, the last folders chosen in
    /// defaultpath_*.ini).
    /// </summary>
    public static class FileHelper
    {
        public static void SetTxtFileContent(string filePath, string content)
        {
            File.WriteAllText(filePath, content);
        }

        /// <summary>
        /// The text of the file, or an empty string while it does not exist yet (the callers test its length).
        /// </summary>
        public static string GetTxtFileContent(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllText(filePath) : string.Empty;
        }

        /// <summary>
        /// The rows of <paramref name="table"/> written to .xls files in <paramref name="folder"/>, one sheet each,
        /// with the column names as the first row; an .xls sheet holds 65536 rows, so a longer table is split over
        /// several files, in row order. Returns the files written.
        /// </summary>
        public static List<string> OutToExcel(string folder, DataTable table)
        {
            const int maxRows = 65535;
            Directory.CreateDirectory(folder);
            List<string> files = new List<string>();
            int start = 0;
            do
            {
                DataTable part = table.Clone();
                for (int i = start; i < table.Rows.Count && i < start + maxRows; i++)
                {
                    part.ImportRow(table.Rows[i]);
                }
                ExcelFile excel = new ExcelFile();
                ExcelWorksheet sheet = excel.Worksheets.Add(string.IsNullOrEmpty(table.TableName) ? "Sheet1" : table.TableName);
                sheet.InsertDataTable(part, new InsertDataTableOptions(0, 0) { ColumnHeaders = true });
                string file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".xls");
                excel.Save(file);
                files.Add(file);
                start += maxRows;
            }
            while (start < table.Rows.Count);
            return files;
        }
    }
}
