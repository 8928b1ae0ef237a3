/*
 * Validates a single unit by its code, outside the background processor. It loads the unit,
 * fetches its tables and drops the empty ones. It then validates and saves tips and, on failure,
 * updates the unit's data state. The result is true when the unit is not found or all its tables
 * are empty.
 */
using System.Collections.Generic;
using System.Data;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.Formula.ValidTipService;

namespace IxvoLia.View.jbjy.JTableVaildater
{
    /// <summary>
    /// 基表校验工具类
    /// </summary>
    public class JTableVaildateHelper
    {
        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="validate"></param>
        /// <param name="dwdm"></param>
        /// <param name="CodeDBName">The code database Name.</param>
        /// <param name="DataDBName">Name of the data database.</param>
        /// <returns></returns>
        public static bool Vaildate(Formula.ValidTipService.JTableValidate validate, string dwdm, string CodeDBName, string DataDBName)
        {
            IDALJTableDataState dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            // Only the by-code overloads are used, so the manager is built without a processor.
            JTableVaildateDataManager manager = new JTableVaildateDataManager();
            JTableProcessData data = manager.Get(dwdm, CodeDBName, DataDBName);
            if (data == null) return true;
            DataSet dataSet = manager.Get(data);
            // Names are collected first because removing tables while enumerating dataSet.Tables
            // would invalidate the enumerator.
            List<string> removeKey = new List<string>();
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.Rows.Count == 0)
                {
                    removeKey.Add(table.TableName);
                }
            }

            foreach (string key in removeKey)
            {
                dataSet.Tables.Remove(key);
            }
            if (dataSet.Tables.Count > 0)
            {
                // The validation mode passed on is the unit's ZXXCFMode plus one; for example,
                // mode 1 becomes 2.
                var result = validate.ValidateAndSaveModelValidtipList(dataSet, data.Setting, data.ZXXCFMode + 1);
                if (!result)
                {
                    dataStateDAL.UpdateVaildInfo(data.Setting.DWDM, 1, 0, DataDBName);
                }
                return result;
            }
            return true;
        }
    }
}
