namespace IxvoLia.JTableLib.jsdr
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using GemBox.Spreadsheet;
    using IxvoLia.JTableLib.Common;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.Model;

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

        /// <summary>
        /// 批量决算导入 (no table open): the school's tables named in tableNames are read through the report
        /// tables' data interface (JTableContext.DataAchieve), each configured value of excelfile goes into
        /// its column of the table's first row (a new row carrying the school's codes when the school has
        /// none yet), and the tables are saved as a temporary save does (State 1, DataValid 0).
        /// </summary>
        public void BatchImport(ExcelFile excelfile, IList<string> tableNames, ModelSchoolInfo school)
        {
            if (excelfile == null)
            {
                throw new ArgumentException("无法识别的Excel文件");
            }
            IDataAchieve dataAchieve = JTableContext.Instance.DataAchieve;
            if (dataAchieve == null)
            {
                throw new InvalidOperationException("数据获取接口没有对象实现");
            }
            string[] names = tableNames.ToArray();
            DataSet dataset = dataAchieve.Achieve(names, school.XXDM);
            foreach (string[] item in items)
            {
                if (!excelfile.Worksheets.Contains(item[0]))
                {
                    throw new ArgumentException(string.Format("Excel文件中没有工作表{0}", item[0]));
                }
                DataTable table = dataset.Tables.Cast<DataTable>().FirstOrDefault(t => string.Compare(t.TableName, item[2], true) == 0);
                if (table == null || !table.Columns.Contains(item[3]))
                {
                    continue;
                }
                if (table.Rows.Count == 0)
                {
                    DataRow row = table.NewRow();
                    SetIfColumn(row, "dwdm", school.XXDM);
                    SetIfColumn(row, "dqdm", school.DQDM);
                    SetIfColumn(row, "lsgxdm", school.LSGXDM);
                    SetIfColumn(row, "xxlbdm", school.XXLBDM);
                    SetIfColumn(row, "cxfldm", school.CXFLDM);
                    table.Rows.Add(row);
                }
                object value = excelfile.Worksheets[item[0]].Cells[item[1]].Value;
                table.Rows[0][item[3]] = value ?? DBNull.Value;
            }
            ModelJTableDataState dataState = dataAchieve.AchieveDataState(school.XXDM) ?? new ModelJTableDataState() { DWDM = school.XXDM, DQDM = school.DQDM, DWOption = 0 };
            dataState.State = 1;
            dataState.DataValid = 0;
            dataState.UpdateTime = DateTime.Now;
            if (!dataAchieve.Save(dataState, names, dataset))
            {
                throw new InvalidOperationException(string.Format("学校{0}的决算导入数据保存失败", school.XXDM));
            }
        }

        private static void SetIfColumn(DataRow row, string column, object value)
        {
            if (row.Table.Columns.Contains(column))
            {
                row[column] = value;
            }
        }
    }
}
