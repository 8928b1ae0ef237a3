using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GemBox.Spreadsheet;

namespace IxvoLia.Common
{
    /// <summary>
    /// Small text files beside the data (the package's defaultpath_version.ini, the last folders chosen in
    /// defaultpath_*.ini), and a code table written out as .xls files for the code views' export.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// An .xls sheet holds 65536 rows: the header and at most this many data rows.
        /// </summary>
        private const int XlsMaxDataRows = 65535;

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
        /// Writes the table with its column names as header into .xls files in the folder, as many as its rows
        /// need, and gives their paths in order (the views copy the first to the chosen name, the others with
        /// an index).
        /// </summary>
        public static List<string> OutToExcel(string folder, DataTable table)
        {
            Directory.CreateDirectory(folder);
            List<string> files = new List<string>();
            int start = 0;
            do
            {
                DataTable part = table.Clone();
                for (int i = start; i < table.Rows.Count && i < start + XlsMaxDataRows; i++)
                {
                    part.ImportRow(table.Rows[i]);
                }
                ExcelFile excelFile = new ExcelFile();
                ExcelWorksheet sheet = excelFile.Worksheets.Add(string.IsNullOrEmpty(table.TableName) ? "Sheet1" : table.TableName);
                sheet.InsertDataTable(part, new InsertDataTableOptions(0, 0) { ColumnHeaders = true });
                string file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".xls");
                excelFile.Save(file, SaveOptions.XlsDefault);
                files.Add(file);
                start += XlsMaxDataRows;
            }
            while (start < table.Rows.Count);
            return files;
        }
    }
}
