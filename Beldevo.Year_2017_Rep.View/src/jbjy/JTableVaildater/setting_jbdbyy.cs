/*
 * Finds the prior-year tables that jtable/2016/setting.xlsx lists for one current-year base table,
 * and loads one unit's rows from them. Instance hands out one shared object, and its Lazy reads
 * the sheet on the first GetLastSql call; later calls reuse it. Havesetting_jbdbyyFile only checks
 * that the file exists and does not read it.
 */
using System;
using System.Data;
using System.IO;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    /// <summary>
    /// 基表对比设置：校验时取上年数据所用的对比表（与 JTableDataCompar2014 读同一个设置表 jtable/2016/setting.xlsx，
    /// 列 table2015 为上年表、table2016 为本年表）。
    /// </summary>
    public class setting_jbdbyy
    {
        private static setting_jbdbyy _Instance;
        private static readonly string settingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2016/setting.xlsx");
        // Read once, on the first unit checked (the batch check asks for every unit, from parallel tasks).
        private readonly Lazy<DataTable> settings = new Lazy<DataTable>(() => GemBoxExcelHelper.ExportToDatatable(settingFile, 0));

        public static setting_jbdbyy Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new setting_jbdbyy();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// 是否有基表对比设置文件
        /// </summary>
        public bool Havesetting_jbdbyyFile
        {
            get { return File.Exists(settingFile); }
        }

        /// <summary>
        /// 本单位在上年账套中与本年表对应的各表；设置中没有对应上年表时为 null
        /// </summary>
        public DataSet GetLastSql(string tableName, string dwdm, short xxlbdm, ModelComparedSetting comparSetting)
        {
            var jTableDao = DALResolver.Instance.Resolve<IDALJTable>();
            DataSet lastDataSet = null;
            // The first access to settings.Value reads the sheet. With Lazy's default mode,
            // concurrent first callers wait on a single read, and a read failure is cached and
            // thrown again on every later call.
            foreach (DataRow row in settings.Value.Rows)
            {
                var lastTable = row.Get<string>("table2015");
                // Skips rows for other tables, rows with no prior table, and prior tables already
                // added. For example, two rows that map j1_2 to the same table2015 load it only
                // once.
                if (row.Get<string>("table2016") != tableName || string.IsNullOrEmpty(lastTable)
                    || (lastDataSet != null && lastDataSet.Tables.Contains(lastTable)))
                {
                    continue;
                }
                var table = jTableDao.SelectTableInfoWhereDWDM(comparSetting.LastDataBase, lastTable, dwdm);
                if (table != null)
                {
                    // The set is created on the first table found, so the result stays null when
                    // no table is found.
                    lastDataSet = lastDataSet ?? new DataSet();
                    // Copy adds a table that belongs to no other DataSet, since a DataTable can
                    // sit in only one DataSet.
                    lastDataSet.Tables.Add(table.Copy());
                }
            }
            return lastDataSet;
        }
    }
}
