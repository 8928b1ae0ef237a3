/*
 * Static helpers that move DataTable contents to and from spreadsheets through GemBox.Spreadsheet,
 * using WPF save dialogs and message boxes to talk to the user. The export methods share one
 * pipeline. They optionally rename columns in the caller's table from name pairs, slice the rows
 * into fixed-size chunks of cloned tables, and write each chunk as a worksheet with a bold header
 * row and fitted column widths. They then save either one workbook or one file per chunk. They
 * differ in where the path comes from (dialog, parameter or both), the chunk size, the output
 * format, and whether a failure comes back as false, a message box or an exception. The two import
 * methods load a workbook and turn one sheet into a DataTable whose first row supplies the column
 * names.
 */
using GemBox.Spreadsheet;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace IxvoLia.Unity
{
    /// <summary>
    /// The export methods rename columns of the DataTable passed in when columnNames is given, so a
    /// caller that reuses the table afterwards sees the new names.
    /// </summary>
    public static class GemBoxExcelHelper
    {
        /// <summary>
        /// Runs once, before the first access to any member, so the licence call precedes every
        /// ExcelFile created below; if it threw, every later use of the class would fail with
        /// TypeInitializationException.
        /// </summary>
        static GemBoxExcelHelper()
        {
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
        }

        /// <summary>
        /// Called before a workbook is loaded (the 2017 formula palette): the first call runs the
        /// static constructor above, which sets the licence.
        /// </summary>
        public static void Initial()
        {
        }

        /// <summary>
        /// Rows per worksheet for ExportToExcelMultiSheet, its only reader; it is a mutable static,
        /// so changing it affects every later call in the process.
        /// </summary>
        static int maxColumnCount = 65500;

        /// <summary>
        /// Asks for a path (unless savePath gives the file to write), then writes one .xlsx per 65535-row chunk. It returns false if the
        /// dialog is cancelled, the old file cannot be deleted, or a save fails. Renaming and
        /// dropping columns change the caller's table in place.
        /// </summary>
        public static bool ExportToExcel(this DataTable table, string headText, List<string[]> columnNames = null, string[] tableKeepedColumnsNames = null, string savePath = null)
        {
            // Keep-list filtering runs before renaming, so tableKeepedColumnsNames must hold the
            // table's current names, not the new names from columnNames; a null or empty list
            // keeps every column.
            if (tableKeepedColumnsNames != null && tableKeepedColumnsNames.Length > 0)
            {
                // Names are gathered first and removed in a second loop, so the Columns collection
                // is not changed while it is being walked by index.
                List<string> removeList = new List<string>();
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    removeList.Add(table.Columns[i].ColumnName);
                }
                // What is left in removeList is the set to drop; keep-list entries that match no
                // column are ignored, and if none match, every column is dropped.
                removeList.RemoveAll(itor => tableKeepedColumnsNames.Contains(itor, StringComparer.OrdinalIgnoreCase));
                for (int i = 0; i < removeList.Count; i++)
                {
                    table.Columns.Remove(removeList[i]);
                }
            }

            // 改表头名称
            if (columnNames != null)
            {
                string[] item = null;
                // columnNames is searched by name for each column, so it may hold fewer entries
                // than the table has columns.
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    // Matching is case-insensitive on the first element; the first matching pair
                    // wins when names repeat, and entries with fewer than two elements are passed over.
                    item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                    // An empty replacement name leaves the column unchanged; a replacement equal
                    // to another column's name makes the ColumnName setter throw
                    // DuplicateNameException, which this method does not catch.
                    if (item != null && !string.IsNullOrEmpty(item[1]))
                    {
                        table.Columns[i].ColumnName = item[1];
                    }
                }
            }

            // 总数据量
            int dataRows = table.Rows.Count + 1;
            // 需要分割的份数
            int fileCount = dataRows / 65535 + (dataRows % 65535 > 0 ? 1 : 0);
            // The +1 in dataRows counts the header row, and fileCount is a ceiling division by
            // 65535: 100000 rows give 100001, which is one full chunk plus a remainder of 34466,
            // so fileCount is 2, holding rows 0 to 65534 and 65535 to 99999. An empty table gives
            // one chunk with headers only.
            var tableList = new System.Data.DataTable[fileCount];
            for (int i = 0; i < fileCount; i++)
            {
                // Clone copies the schema, including renamed columns, but no rows; ImportRow then
                // copies each row's values and state into the chunk and leaves the source rows in
                // place.
                tableList[i] = table.Clone();
                // j walks the half-open slice from i*65535 to (i+1)*65535; the break ends the
                // final, shorter chunk at the source's last row.
                for (int j = i * 65535; j < (i + 1) * 65535; j++)
                {
                    if (j >= table.Rows.Count)
                    {
                        break;
                    }
                    tableList[i].ImportRow(table.Rows[j]);
                }
            }
            // A non-empty savePath skips the dialog because the && short-circuits before
            // ShowDialog; the dialog object is still built but shown only when no path was given.
            string sFileName = savePath ?? string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "excel（*.xlsx）|*.xlsx";
            if (string.IsNullOrEmpty(sFileName) && sfd.ShowDialog() == true)
            {
                sFileName = sfd.FileName;
            }
            // A cancelled dialog lands here: the notice is shown and nothing is deleted or
            // written.
            if (string.IsNullOrEmpty(sFileName))
            {
                System.Windows.MessageBox.Show("未设置文件名，导出取消");
                return false;
            }
            // Only the chosen path itself is deleted. When the table splits into several files,
            // the names written carry a number suffix, so an older report.xlsx is removed while
            // report1.xlsx and report2.xlsx are created beside it; older numbered files are not
            // deleted here.
            if (System.IO.File.Exists(sFileName))
            {
                try
                {
                    System.IO.File.Delete(sFileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("所选文件被其他程序占用无法清除，请手动删除或更改文件名称！");
                    return false;
                }
            }
            for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
            {
                string fileName = string.Empty;
                // Numbering applies only with several chunks: report.xlsx with two chunks becomes
                // report1.xlsx and report2.xlsx, while a single chunk is written back as
                // report.xlsx.
                if (tableList.Length > 1)
                {
                    fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sFileName), string.Format("{0}{1}{2}", System.IO.Path.GetFileNameWithoutExtension(sFileName), fileIndex + 1, System.IO.Path.GetExtension(sFileName)));
                }
                else
                {
                    fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sFileName), string.Format("{0}{1}", System.IO.Path.GetFileNameWithoutExtension(sFileName), System.IO.Path.GetExtension(sFileName)));
                }
                // Each chunk gets its own workbook holding exactly one sheet.
                ExcelFile excelFile = new ExcelFile();
                // The sheet name uses the zero-based chunk index (headText_0, headText_1), unlike
                // the one-based file suffix above.
                ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                // Data goes in at A1 with the column names in row 0, so row 0 is the header row
                // styled below and data starts at row 1.
                excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                // A fresh CellStyle replaces whatever row 0 had, and then only the font weight is
                // set to bold.
                excelWorksheet.Rows[0].Style = new CellStyle();
                excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                // CalculateMaxUsedColumns bounds the loop to columns holding data; each one is
                // auto-fitted with scaling 1 over the rows from the header to the last row of the
                // sheet.
                int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                for (int col = 0; col < columnCount; col++)
                {
                    excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                }
                try
                {
                    // SaveOptions.XlsxDefault fixes the format to xlsx whatever extension fileName
                    // has.
                    excelFile.Save(fileName, SaveOptions.XlsxDefault);
                }
                catch (Exception e)
                {
                    // A message containing the searched substring gets the fixed file-is-open
                    // prompt, and any other shows the exception text; returning here leaves the
                    // files from earlier chunks already saved.
                    if (e.Message.IndexOf("使用") != -1)
                        MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                    else
                        MessageBox.Show(e.Message, "提示");
                    return false;
                }
            }

            return true;
        }

        /// <summary> 
        /// 导出到Excel,适合数据量大，耗时Exec
        /// </summary>
        public static void ExportToExcelMultiSheet(DataTable table, string headText, List<string[]> columnNames = null)
        {
            #region 检查 //检查数据,拆分数据,生成文件(根据具体情况选择)
            // 改表头名称
            if (columnNames != null)
            {
                string[] item = null;
                // The same first-match, case-insensitive pair lookup as ExportToExcel, but with no
                // keep-list step before it.
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                    if (item != null && !string.IsNullOrEmpty(item[1]))
                    {
                        table.Columns[i].ColumnName = item[1];
                    }
                }
            }

            // 总数据量
            int dataRows = table.Rows.Count;
            // 需要分割的份数
            int fileCount = dataRows / maxColumnCount + (dataRows % maxColumnCount > 0 ? 1 : 0);
            // Here dataRows has no header term and the chunk size is maxColumnCount, so each sheet
            // holds up to 65500 data rows plus its header: 131000 rows give exactly 2 chunks, and
            // 131001 give 3.
            var tableList = new DataTable[fileCount];
            for (int i = 0; i < fileCount; i++)
            {
                tableList[i] = table.Clone();
                for (int j = i * maxColumnCount; j < (i + 1) * maxColumnCount; j++)
                {
                    if (j >= table.Rows.Count)
                    {
                        break;
                    }
                    tableList[i].ImportRow(table.Rows[j]);
                }
            }
            string sFileName = string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "excel（*.xlsx）|*.xlsx";
            // There is no path parameter, so the dialog always opens; a cancel shows the notice
            // and returns without writing.
            if (sfd.ShowDialog() == true)
            {
                sFileName = sfd.FileName;
            }
            if (string.IsNullOrEmpty(sFileName))
            {
                System.Windows.MessageBox.Show("未设置文件名，导出取消");
                return;
            }
            #endregion 结束 // 如果数据量大将要分开文件存储需要此方法

            // Every chunk becomes one sheet of a single workbook that is saved once at the end, so
            // nothing is written until all sheets are built; the method returns void, so callers
            // learn of failure only through the message box.
            try
            {
                ExcelFile excelFile = new ExcelFile();
                for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
                {
                    ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                    excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                    excelWorksheet.Rows[0].Style = new CellStyle();
                    excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                    excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                    int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                    for (int col = 0; col < columnCount; col++)
                    {
                        excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                    }
                }
                // 存储数据
                excelFile.Save(sFileName, SaveOptions.XlsxDefault);
            }
            catch (Exception e)
            {
                if (e.Message.IndexOf("使用") != -1)
                    MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                else
                    MessageBox.Show(e.Message, "提示");
            }
        }
        /// <summary>
        /// 导出到Excel,适合数据量大
        /// </summary>
        public static bool ExportToExcelMultiExcelFile(DataTable table, string headText, int maxRowCount, List<string[]> columnNames = null)
        {
            #region 检查
            // 改表头名称
            if (columnNames != null)
            {
                string[] item = null;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                    if (item != null && !string.IsNullOrEmpty(item[1]))
                    {
                        table.Columns[i].ColumnName = item[1];
                    }
                }
            }

            // 总数据量
            int dataRows = table.Rows.Count;
            // 需要分割的份数
            int fileCount = dataRows / maxRowCount + (dataRows % maxRowCount > 0 ? 1 : 0);
            // maxRowCount is the number of data rows per file and must be positive: 0 throws
            // DivideByZeroException in the fileCount line above, before the dialog opens and
            // outside the try. With 250 rows and maxRowCount 100 there are 2 full chunks plus 50
            // left over, so 3 files.
            var tableList = new DataTable[fileCount];
            for (int i = 0; i < fileCount; i++)
            {
                tableList[i] = table.Clone();
                for (int j = i * maxRowCount; j < (i + 1) * maxRowCount; j++)
                {
                    if (j >= table.Rows.Count)
                    {
                        break;
                    }
                    tableList[i].ImportRow(table.Rows[j]);
                }
            }
            string sFileName = string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "excel（*.xlsx）|*.xlsx";
            if (sfd.ShowDialog() == true)
            {
                sFileName = sfd.FileName;
            }
            if (string.IsNullOrEmpty(sFileName))
            {
                System.Windows.MessageBox.Show("未设置文件名，导出取消");
                return false;
            }
            #endregion

            try
            {
                // The chunk number is inserted just before the last dot, so data.xlsx becomes
                // data1.xlsx, data2.xlsx and so on; unlike ExportToExcel, even a single chunk is
                // written as data1.xlsx. A name with no dot gives -1, and Insert then throws,
                // which the catch reports.
                int dotIndex = sFileName.LastIndexOf('.');
                for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
                {
                    // Each chunk is saved inside the loop, so an exception part-way leaves the
                    // earlier numbered files on disk and returns false.
                    ExcelFile excelFile = new ExcelFile();
                    ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                    excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                    excelWorksheet.Rows[0].Style = new CellStyle();
                    excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                    excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                    int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                    for (int col = 0; col < columnCount; col++)
                    {
                        excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                    }
                    // 存储数据
                    excelFile.Save(sFileName.Insert(dotIndex, (fileIndex + 1).ToString()), SaveOptions.XlsxDefault);
                }
                return true;
            }
            catch (Exception e)
            {
                if (e.Message.IndexOf("使用") != -1)
                    MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                else
                    MessageBox.Show(e.Message, "提示");
                return false;
            }
        }
        /// <summary>
        /// 导出多个数据表到一个Excel文件中,每个数据表保存到一个sheet本中(名称取sheetNames中同一位置的名称),格式随文件扩展名
        /// </summary>
        public static bool ExportToExcel(string fileName, List<DataTable> tables, string[] sheetNames, List<string[]> columnNames = null)
        {
            try
            {
                // All tables go into one workbook, one unchunked sheet each, and the sheet name is
                // taken from sheetNames at the same index. sheetNames needs at least tables.Count
                // entries, or the indexer throws and the catch reports it.
                ExcelFile excelFile = new ExcelFile();
                for (int index = 0; index < tables.Count; index++)
                {
                    DataTable table = tables[index];
                    // 改表头名称
                    if (columnNames != null)
                    {
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            // This lookup has no length check in the predicate. A matching
                            // one-element entry is returned first and then fails the Length > 1
                            // test, so the column keeps its name even if a later pair for it
                            // exists; an empty array throws at item1[0], which is caught below.
                            string[] item = columnNames.Find(item1 => string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                            if (item != null && item.Length > 1 && !string.IsNullOrEmpty(item[1]))
                            {
                                table.Columns[i].ColumnName = item[1];
                            }
                        }
                    }
                    ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(sheetNames[index]);
                    excelWorksheet.InsertDataTable(table, new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                    excelWorksheet.Rows[0].Style = new CellStyle();
                    excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                    excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                    int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                    for (int col = 0; col < columnCount; col++)
                    {
                        excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                    }
                }
                // 存储数据
                excelFile.Save(fileName);
                return true;
            }
            catch (Exception e)
            {
                if (e.Message.IndexOf("使用") != -1)
                    MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                else
                    MessageBox.Show(e.Message, "提示");
                return false;
            }
        }
        /// <summary>
        /// 导出相同表头的多数据表到一个Excel文件中,每数据表保存到一个sheet本中
        /// </summary>
        public static bool ExportToMergedExcel(string fileName, DataTable table, string headText, List<string[]> columnNames = null)
        {
            #region 检查
            // There is no dialog and no try: the path comes from the caller, and any exception
            // from renaming, chunking or Save reaches the caller, so a normal return is always
            // true.
            ExcelFile excelFile = new ExcelFile();

            // 改表头名称
            if (columnNames != null)
            {
                string[] item = null;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                    if (item != null && !string.IsNullOrEmpty(item[1]))
                    {
                        table.Columns[i].ColumnName = item[1];
                    }
                }
            }
            // 总数据量
            int dataRows = table.Rows.Count + 1;
            // 需要分割的份数
            int fileCount = dataRows / 65535 + (dataRows % 65535 > 0 ? 1 : 0);
            // Each chunk holds at most 65535 data rows, so with its header a sheet fits the .xls
            // limit noted at the Save call. 70000 rows give dataRows 70001 and fileCount 2, so
            // sheet headText_0 holds 65535 rows and headText_1 holds 4465.
            var tableList = new DataTable[fileCount];
            for (int i = 0; i < fileCount; i++)
            {
                tableList[i] = table.Clone();
                for (int j = i * 65535; j < (i + 1) * 65535; j++)
                {
                    if (j >= table.Rows.Count)
                    {
                        break;
                    }
                    tableList[i].ImportRow(table.Rows[j]);
                }
            }
            #endregion 结束 // 如果数据量大将要分开文件存储需要此方法

            // All chunks become sheets of one workbook, unlike ExportToExcel, which writes one
            // file per chunk.
            for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
            {
                ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                excelWorksheet.Rows[0].Style = new CellStyle();
                excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                for (int col = 0; col < columnCount; col++)
                {
                    excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                }
            }
            // 存储数据
            excelFile.Save(fileName, SaveOptions.XlsDefault);    // 总共文件大小65535，行数65536行，列数256 如果超出则保存不了
            return true;
        }

        /// <summary>
        /// 导出相同表头的多数据表到一个Excel文件中,每数据表保存到一个sheet本中
        /// </summary>
        public static bool ExportToMergedExcel(DataTable table, string headText, List<string[]> columnNames = null)
        {
            string sFileName = string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "excel（*.xls）|*.xls";
            // Layout, chunking and .xls output match the fileName overload. Here the path comes
            // from an .xls dialog and all the work sits inside the try, so a cancel or any failure
            // returns false; only failures show a message.
            if (sfd.ShowDialog() == true)
            {
                sFileName = sfd.FileName;
                try
                {
                    #region 检查
                    ExcelFile excelFile = new ExcelFile();

                    // 改表头名称
                    if (columnNames != null)
                    {
                        string[] item = null;
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                            if (item != null && !string.IsNullOrEmpty(item[1]))
                            {
                                table.Columns[i].ColumnName = item[1];
                            }
                        }
                    }
                    // 总数据量
                    int dataRows = table.Rows.Count + 1;
                    // 需要分割的份数
                    int fileCount = dataRows / 65535 + (dataRows % 65535 > 0 ? 1 : 0);
                    var tableList = new DataTable[fileCount];
                    for (int i = 0; i < fileCount; i++)
                    {
                        tableList[i] = table.Clone();
                        for (int j = i * 65535; j < (i + 1) * 65535; j++)
                        {
                            if (j >= table.Rows.Count)
                            {
                                break;
                            }
                            tableList[i].ImportRow(table.Rows[j]);
                        }
                    }
                    #endregion 结束 // 如果数据量大将要分开文件存储需要此方法
                    for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
                    {
                        ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                        excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                        excelWorksheet.Rows[0].Style = new CellStyle();
                        excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                        excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                        int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                        for (int col = 0; col < columnCount; col++)
                        {
                            excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                        }
                    }
                    // 存储数据
                    excelFile.Save(sFileName, SaveOptions.XlsDefault);    // 总共文件大小65535，行数65536行，列数256 如果超出则保存不了
                    return true;
                }
                catch (Exception e)
                {
                    if (e.Message.IndexOf("使用") != -1)
                    {
                        MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                        return false;
                    }
                    MessageBox.Show(e.Message, "提示");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 导出相同表头的多数据表到一个Excel文件中,每数据表保存到一个sheet本中
        /// </summary>
        public static bool ExportToMergedExcel(DataTable table, string headText, string defaultFileName, List<string[]> columnNames = null)
        {
            string sFileName = string.Empty;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.Filter = "Execl files (*.xlsx)|*.xlsx";
            sfd.RestoreDirectory = true;
            // defaultFileName pre-fills the dialog. With OverwritePrompt false, picking an
            // existing file gets no confirmation, and RestoreDirectory puts the process's current
            // directory back after the dialog closes.
            sfd.FileName = defaultFileName;
            sfd.OverwritePrompt = false;

            if (sfd.ShowDialog() == true)
            {
                sFileName = sfd.FileName;
                try
                {
                    #region 检查
                    ExcelFile excelFile = new ExcelFile();

                    // 改表头名称
                    if (columnNames != null)
                    {
                        string[] item = null;
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            item = columnNames.Find(item1 => item1.Length >= 2 && string.Compare(item1[0], table.Columns[i].ColumnName, true) == 0);
                            if (item != null && !string.IsNullOrEmpty(item[1]))
                            {
                                table.Columns[i].ColumnName = item[1];
                            }
                        }
                    }
                    // 总数据量
                    int dataRows = table.Rows.Count + 1;
                    // 需要分割的份数
                    int fileCount = dataRows / 65535 + (dataRows % 65535 > 0 ? 1 : 0);
                    var tableList = new DataTable[fileCount];
                    for (int i = 0; i < fileCount; i++)
                    {
                        tableList[i] = table.Clone();
                        for (int j = i * 65535; j < (i + 1) * 65535; j++)
                        {
                            if (j >= table.Rows.Count)
                            {
                                break;
                            }
                            tableList[i].ImportRow(table.Rows[j]);
                        }
                    }
                    #endregion 结束 // 如果数据量大将要分开文件存储需要此方法
                    // Chunks stay at 65535 rows and sheets are named as in the .xls overloads,
                    // although this overload saves as xlsx.
                    for (int fileIndex = 0; fileIndex < tableList.Length; fileIndex++)
                    {
                        ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add(string.Format("{0}_{1}", headText, fileIndex));
                        excelWorksheet.InsertDataTable(tableList[fileIndex], new InsertDataTableOptions(0, 0) { ColumnHeaders = true });

                        excelWorksheet.Rows[0].Style = new CellStyle();
                        excelWorksheet.Rows[0].Style.Font = new ExcelFont();
                        excelWorksheet.Rows[0].Style.Font.Weight = ExcelFont.BoldWeight;

                        int columnCount = excelWorksheet.CalculateMaxUsedColumns();
                        for (int col = 0; col < columnCount; col++)
                        {
                            excelWorksheet.Columns[col].AutoFit(1, excelWorksheet.Rows[0], excelWorksheet.Rows[excelWorksheet.Rows.Count - 1]);
                        }
                    }
                    // 存储数据
                    excelFile.Save(sFileName, SaveOptions.XlsxDefault);
                    return true;
                }
                catch (Exception e)
                {
                    if (e.Message.IndexOf("使用") != -1)
                    {
                        MessageBox.Show("指定覆盖的文件已经打开，请先关闭后再试！", "提示");
                        return false;
                    }
                    MessageBox.Show(e.Message, "提示");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 将Excel转化为DataTable
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="sheetIndex">所在Sheet索引</param>
        public static DataTable ExportToDatatable(string filePath, int sheetIndex)
        {
            // Exceptions from Load, such as a missing or unreadable file, reach the caller;
            // nothing here catches them.
            ExcelFile exFile = ExcelFile.Load(filePath);
            // An index past the last sheet falls back to the first sheet instead of failing: with
            // 3 sheets, index 5 reads sheet 0.
            if (sheetIndex >= exFile.Worksheets.Count)
            {
                sheetIndex = 0;
            }
            ExcelWorksheet exSheet = exFile.Worksheets[sheetIndex];
            // Row 0 becomes the column names, and every row and used column is read; the library
            // resolves column types, preferring strings and formatting with the current culture.
            CreateDataTableOptions dtOptions = new CreateDataTableOptions()
            {
                ColumnHeaders = true,
                StartRow = 0,
                NumberOfRows = exSheet.Rows.Count,
                NumberOfColumns = exSheet.CalculateMaxUsedColumns(),
                Resolution = ColumnTypeResolution.AutoPreferStringCurrentCulture
            };
            return exSheet.CreateDataTable(dtOptions);
        }
        /// <summary>
        /// 将Excel转化为DataTable
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="sheetName">所在Sheet名称</param>
        public static DataTable ExportToDatatable(string filePath, string sheetName)
        {
            ExcelFile exFile = ExcelFile.Load(filePath);
            // Unlike the index overload, a missing sheet name returns null instead of falling
            // back, so callers must check the result.
            if (!exFile.Worksheets.Contains(sheetName))
            {
                return null;
            }
            ExcelWorksheet exSheet = exFile.Worksheets[sheetName];
            CreateDataTableOptions dtOptions = new CreateDataTableOptions()
            {
                ColumnHeaders = true,
                StartRow = 0,
                NumberOfRows = exSheet.Rows.Count,
                NumberOfColumns = exSheet.CalculateMaxUsedColumns(),
                Resolution = ColumnTypeResolution.AutoPreferStringCurrentCulture
            };
            return exSheet.CreateDataTable(dtOptions);
        }
    }
}
