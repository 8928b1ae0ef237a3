/*
 * Runs formula validation on one unit's report data and marks the unit's state when validation
 * does not pass. Vaildate loads process data through JTableVaildateDataManager, builds its DataSet
 * and drops empty tables. It hands the rest to the validator, adding a previous-year DataSet when
 * a comparison setting names a previous database.
 */
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using Beldevo.Year_2017_Rep.FormulaService;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Year_2017_Rep.View.jblr;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;


namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    public class JTableVaildateHelper
    {
       

        public static bool Vaildate(IxvoLia.Formula.ValidTipService.JTableValidate validate, string dwdm, string CodeDBName, string DataDBName)
        {
            var dataState = DataAccess.DALResolver.Instance.Resolve<IDALJTableDataState>();
            var dSManager = new JTableVaildateDataManager();
            var processData = dSManager.Get(dwdm, CodeDBName, DataDBName);
            // No process data counts as passed.
            if (processData == null) return true;
            var vdDataSet = dSManager.Get(processData);

            var vdTableNames = new List<string>();
            foreach (DataTable keyValue in vdDataSet.Tables)
            {
                if (keyValue.Rows.Count == 0)
                {
                    vdTableNames.Add(keyValue.TableName);
                }
            }
            // Removal happens after the loop, because changing Tables while enumerating it throws
            // InvalidOperationException.
            foreach (var name in vdTableNames)
            {
                vdDataSet.Tables.Remove(name);
            }

            // If every table was empty, validation is skipped and true is returned.
            if (vdDataSet.Tables.Count > 0)
            {
                var result = false;
                //当设置基表对比，并且选择上年账套后才有上年sql语句
                if (setting_jbdbyy.Instance.Havesetting_jbdbyyFile && JTableDataCompar2014.Instance.comparSetting != null && !string.IsNullOrEmpty(
                    JTableDataCompar2014.Instance.comparSetting.LastDataBase) &&
                   JTableDataCompar2014.Instance.comparSetting.LastDataBase != "无上年账套")
                {
                    DataSet lastSql = null;
                    // The previous-year data is keyed on the first remaining table's name.
                    lastSql = setting_jbdbyy.Instance.GetLastSql(vdDataSet.Tables[0].TableName, processData.Setting.DWDM, processData.Setting.XXLBDM, JTableDataCompar2014.Instance.comparSetting);
                    if (lastSql != null)
                    {
                        // ZXXCFMode is passed one higher, e.g. 0 becomes 1.
                        result = validate.ValidateAndSaveModelValidtipList(vdDataSet, lastSql, processData.Setting, processData.ZXXCFMode + 1);
                    }
                    //当上年有该汇总表，但是本年需要把表隐藏时
                    else
                    {
                        result = validate.ValidateAndSaveModelValidtipList(vdDataSet, processData.Setting, processData.ZXXCFMode + 1);
                    }
                }
                else
                {
                    result = validate.ValidateAndSaveModelValidtipList(vdDataSet, processData.Setting, processData.ZXXCFMode + 1);
                }
                
                if (!result)
                {
                    // On failure, writes 1 and Status.Commit for the unit into DataDBName.
                    dataState.UpdateVaildInfo(processData.Setting.DWDM, (short)1, (short)Status.Commit, DataDBName);
                }
                return result;
            }
            return true;
        }
    }
}
