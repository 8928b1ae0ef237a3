/*
 * Loads a sheet of table and column names with tooltips from an Excel file and answers tooltip
 * lookups by 2016 table name and column name. The shared copy is built lazily through Instance,
 * and the file is read in the constructor, so the first access does file I/O. The constructor is
 * public, so other instances can also be created.
 */
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

namespace IxvoLia.JTableLib
{
    public class JTableSettingHelper
    {
        private static JTableSettingHelper _instance;
        /// <summary>
        /// From the constructor, Key1–Key3 hold the table names for 2014–2016, Key4 the name,
        /// Key5–Key7 the column names for 2014–2016, Key8 the tooltip and Key9 the position.
        /// </summary>
        List<GenericKV<string, string, string, string, string, string, string, string, string>> _settingList;

        public static JTableSettingHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JTableSettingHelper();
                }

                return _instance;
            }
        }


        public JTableSettingHelper()
        {
            _settingList=new List<GenericKV<string,string,string,string,string,string,string,string,string>>();
            // The path is resolved against the application's base directory, and only the first
            // sheet (index 0) is read.
            DataTable dt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2016/setting.xlsx"), 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow item = dt.Rows[i];
                GenericKV<string, string, string, string, string, string, string, string, string> ocv = new GenericKV<string, string, string, string, string, string, string, string, string>();
                ocv.Key1 = item.Get<string>("table2014");
                ocv.Key2 = item.Get<string>("table2015");
                ocv.Key3 = item.Get<string>("table2016");

                ocv.Key4 = item.Get<string>("name");
                ocv.Key5 = item.Get<string>("column2014");
                ocv.Key6 = item.Get<string>("column2015");
                ocv.Key7 = item.Get<string>("column2016");
                ocv.Key8 = item.Get<string>("tooltip");
                ocv.Key9 = item.Get<string>("position");

                // A row with an empty name cell is skipped, whatever its other cells hold.
                if (!string.IsNullOrEmpty(ocv.Key4))
                {
                    _settingList.Add(ocv);
                }
            }
        }
 
        public string GetTooltip(string tableName,string columnName)
        {

            if(columnName!=null)
            {
                // The table name matches as a substring and the column name must match exactly, so
                // "Bal" matches "BalanceSheet". The first matching row in sheet order wins.
                var exist= _settingList.FirstOrDefault(i => i.Key3.Contains(tableName) && i.Key7 == columnName);
                if(exist!=null)
                {
                    return exist.Key8;
                }
            }
 
            // Returns null when columnName is null or when no row matches.
            return null;

        }
   
    }
}
