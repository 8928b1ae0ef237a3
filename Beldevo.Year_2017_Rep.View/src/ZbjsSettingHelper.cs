/*
 * Loads the current year's indicator-explanation rules from an Excel sheet into memory, then
 * answers tooltip lookups by table name and cell. Each rule holds a table name, a position written
 * as "row,col", optional row and column spans, and the tooltip text. GetTooltip scans the rules in
 * sheet order and returns the tooltip of the first rule whose exact position or spanned rectangle
 * contains the cell. Instance creates one helper on first access and keeps it, so the year current
 * at that moment decides which file is read.
 */
using IxvoLia.Configuration;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// 指标解释配置帮助类
    /// </summary>
    public class ZbjsSettingHelper
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static ZbjsSettingHelper _instance;
        /// <summary>
        /// 配置集合
        /// </summary>
        private List<GenericKV<string, string, string, string, string>> _settingList;
        /// <summary>
        /// 单例
        /// </summary>
        public static ZbjsSettingHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ZbjsSettingHelper();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ZbjsSettingHelper()
        {
            _settingList = new List<GenericKV<string, string, string, string, string>>();
            // If CurrentYear formats as 2017, this reads
            // FileData/2017/IndexInterpretation/setting_zbjs.xlsx under the application base
            // directory.
            string settingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("FileData/{0}/IndexInterpretation/setting_zbjs.xlsx", UserContext.Instance.CurrentYear));
            DataTable dt = GemBoxExcelHelper.ExportToDatatable(settingPath, 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                GenericKV<string, string, string, string, string> item = new GenericKV<string, string, string, string, string>();
                // Keys 1 to 5 map to the columns table, position, row_num, column_num and tooltip;
                // all are kept as strings and parsed only during lookup.
                item.Key1 = row.Get<string>("table");
                item.Key2 = row.Get<string>("position");
                item.Key3 = row.Get<string>("row_num");
                item.Key4 = row.Get<string>("column_num");
                item.Key5 = row.Get<string>("tooltip");
                _settingList.Add(item);
            }
        }
        /// <summary>
        /// 获取提示信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public string GetTooltip(string tableName, int rowIndex, int columnIndex)
        {
            // A null table name matches no rule and falls through to return null.
            if (tableName != null)
            {
                GenericKV<string, string, string, string, string> resultSetting = null;
                foreach (GenericKV<string, string, string, string, string> setting in _settingList)
                {
                    if (setting.Key1 == tableName)
                    {
                        int coordinateRowIndex, coordinateColumnIndex;
                        // This is a plain string comparison, so a position such as "3,4" matches
                        // row 3, column 4 here only when written without spaces.
                        if (setting.Key2 == string.Format("{0},{1}", rowIndex, columnIndex))
                        {
                            resultSetting = setting;
                            break;//如果是坐标的话，找到直接退出。
                        }
                        else//非坐标
                        {
                            string[] add = setting.Key2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            // A range rule needs exactly two position parts and both a row span
                            // and a column span.
                            if (add != null && add.Length == 2 && !string.IsNullOrEmpty(setting.Key3) && !string.IsNullOrEmpty(setting.Key4))//区域提示
                            {
                                coordinateRowIndex = Convert.ToInt32(add[0]);
                                coordinateColumnIndex = Convert.ToInt32(add[1]);
                                // The spans count cells including the start: position "2,3" with
                                // row_num 2 and column_num 3 covers rows 2 to 3 and columns 3 to
                                // 5.
                                int rowEnd = coordinateRowIndex + (Convert.ToInt32(setting.Key3) - 1);
                                int columnEnd = coordinateColumnIndex + (Convert.ToInt32(setting.Key4) - 1);
                                if (rowIndex >= coordinateRowIndex && rowIndex <= rowEnd && columnIndex >= coordinateColumnIndex && columnIndex <= columnEnd)
                                {
                                    resultSetting = setting;
                                    break;//如果是区域的话，找到直接退出。
                                }
                            }
                        }
                    }
                }
                // With no matching rule the method returns null.
                if (resultSetting != null)
                {
                    return resultSetting.Key5;
                }
            }
            return null;
        }
    }
}
