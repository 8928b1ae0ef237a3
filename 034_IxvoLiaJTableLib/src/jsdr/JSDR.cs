namespace IxvoLia.JTableLib.jsdr
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using GemBox.Spreadsheet;
    using IxvoLia.JTableLib.Common;

    /// <summary>
    /// 决算导入: carries values from a final-accounts Excel workbook into the report tables, as its
    /// setting workbook (jsdr\setting\&lt;year&gt;\setting_jsdr.xlsx) lays down. The setting's first
    /// sheet holds one line per value below a header line: source sheet, source cell (A1 form),
    /// target data table, target column. A setting that does not parse gives an ArgumentException,
    /// a file that cannot be opened an IOException (the view tells the two apart).
    /// </summary>
    public class JSDR
    {
        private readonly List<string[]> items = new List<string[]>();

        public JSDR(string settingPath)
        {
            if (!File.Exists(settingPath))
            {
                throw new FileNotFoundException("决算导入配置文件不存在", settingPath);
            }
            ExcelFile setting = ExcelFile.Load(settingPath);
            if (setting.Worksheets.Count == 0)
            {
                throw new ArgumentException("决算导入配置文件没有工作表");
            }
            ExcelWorksheet sheet = setting.Worksheets[0];
            for (int i = 1; i < sheet.Rows.Count; i++)
            {
                string[] item = new string[4];
                bool empty = true;
                for (int k = 0; k < 4; k++)
                {
                    object value = sheet.Cells[i, k].Value;
                    item[k] = value == null ? string.Empty : value.ToString().Trim();
                    empty = empty && item[k].Length == 0;
                }
                if (empty)
                {
                    continue;
                }
                if (Array.Exists(item, s => s.Length == 0))
                {
                    throw new ArgumentException(string.Format("第{0}行配置不完整", i + 1));
                }
                items.Add(item);
            }
        }

        /// <summary>
        /// Writes each configured value of excelfile into the table whose data table it names
        /// (matched ignoring case); a source sheet that is missing gives an ArgumentException.
        /// </summary>
        public void Import(ExcelFile excelfile, IList<JTable> tables)
        {
            if (excelfile == null)
            {
                throw new ArgumentException("无法识别的Excel文件");
            }
            foreach (string[] item in items)
            {
                if (!excelfile.Worksheets.Contains(item[0]))
                {
                    throw new ArgumentException(string.Format("Excel文件中没有工作表{0}", item[0]));
                }
                object value = excelfile.Worksheets[item[0]].Cells[item[1]].Value;
                foreach (JTable table in tables)
                {
                    if (table.Setting != null && string.Compare(table.Setting.DataTableName, item[2], true) == 0)
                    {
                        table.SetValue(item[2], item[3], value);
                    }
                }
            }
        }
    }
}
