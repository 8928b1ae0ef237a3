/*
 * Loads tooltip rules for the current year from a spreadsheet and finds the tooltip text for a
 * given table cell. The Instance property creates a shared helper on first access, and its
 * constructor reads the spreadsheet into a list. GetTooltip then scans that list. A rule matches
 * either by its exact start coordinate or by a rectangle that the start coordinate and the row and
 * column counts define.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// 菲小白使用提示设置
    /// </summary>
   public class FxbjsSettingHelper
    {
        private static FxbjsSettingHelper _instance;
        public static FxbjsSettingHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FxbjsSettingHelper();
                }
                return _instance;
            }
        }
        /// <summary>
        /// One entry per spreadsheet row: Key1 is the table name, Key2 the "row,column" start, Key3
        /// the row count, Key4 the column count and Key5 the tooltip text.
        /// </summary>
        private List<GenericKV<string, string, string, string, string>> _settingList;
        public FxbjsSettingHelper()
        {          
            // The file read is FileData/{CurrentYear}/IndexInterpretation/setting_fxbjs.xlsx under
            // the application base directory, taking sheet index 0.
            _settingList = new List<GenericKV<string, string, string, string, string>>();
            //读取菲小白设置
            DataTable dt = GemBoxExcelHelper.ExportToDatatable(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("FileData/{0}/IndexInterpretation/setting_fxbjs.xlsx",UserContext.Instance.CurrentYear)), 0);
            for (int i = 0; i < dt.Rows.Count; i++)//遍历每一行
            {
                DataRow row = dt.Rows[i];
                GenericKV<string, string, string, string, string> settingItem = new GenericKV<string, string, string, string, string>();
                settingItem.Key1 = row.Get<string>("table");
                settingItem.Key2 = row.Get<string>("position");
                settingItem.Key3 = row.Get<string>("row_num");
                settingItem.Key4 = row.Get<string>("column_num");
                settingItem.Key5 = row.Get<string>("tooltip");
                // Rows are added in file order, so when rules overlap, the earlier row wins in
                // GetTooltip.
                _settingList.Add(settingItem);
            }
        }

        /// <summary>
        /// 获取tooltip
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public string GetTooltip(string tableName, int rowIndex, int columnIndex)
        {
            // A null table name skips the search and yields null.
            if (tableName != null)
            {
                GenericKV<string, string, string, string, string> matchItem = null;
                foreach (var setItem in _settingList)
                {
                    //限制在当前指标的范围内
                    if (setItem.Key1 != tableName)
                        continue;

                    //如果位置正好在指标的起始位置
                    if (setItem.Key2 == string.Format("{0},{1}", rowIndex, columnIndex))
                    {
                        // The exact text comparison needs Key2 written like "3,2" with no spaces,
                        // and it matches even when the counts are empty.
                        matchItem = setItem;
                        break;
                    }

                    //如果单元格的坐标在起始坐标到终止坐标之间
                    string[] start = setItem.Key2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (start != null
                        && start.Length == 2
                        && !string.IsNullOrEmpty(setItem.Key3)
                        && !string.IsNullOrEmpty(setItem.Key4))
                    {
                        // Example: start "3,2", Key3 "2", Key4 "4" gives rows 3 to 4 and columns 2
                        // to 5. Cell (4,5) matches, but (5,2) does not. Convert.ToInt32 throws on
                        // non-numeric text.
                        int startRow = Convert.ToInt32(start[0]);
                        int startColumn = Convert.ToInt32(start[1]);
                        int leftRow = startRow + (Convert.ToInt32(setItem.Key3) - 1);
                        int rightColumn = startColumn + (Convert.ToInt32(setItem.Key4) - 1);
                        if (rowIndex >= startRow && rowIndex <= leftRow && columnIndex >= startColumn && columnIndex <= rightColumn)
                        {
                            matchItem = setItem;
                            break;
                        }
                    }
                }

                // The first matching rule is used; with no match the method returns null.
                if (matchItem != null)
                {
                    return matchItem.Key5;
                }
            }
            return null;
        }
    }
}
