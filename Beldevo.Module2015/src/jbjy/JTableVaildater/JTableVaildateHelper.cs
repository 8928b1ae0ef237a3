/*
 * Runs formula validation over one unit's stored table data. JTableVaildateDataManager loads the
 * unit's process data using CodeDBName and DataDBName and turns it into a DataSet. Tables with no
 * rows are dropped before the validator runs. A unit with no process data, or with only empty
 * tables, counts as passing.
 */
using System.Collections.Generic;
using IxvoLia.CustomControl;
using System.Windows.Controls;
using System.Windows;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using System.Data;
using IxvoLia.JTableLibUnity;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using Beldevo.Common.Validation;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.ValidTip;
using Beldevo.Module2015.jbjy.JTableVaildater;

namespace Beldevo.Module2015.jbjy.JTableVaildater
{
    public class JTableVaildateHelper
    {
        public static bool Vaildate(Beldevo.Formula.ValidTipService.JTableValidate validate, string dwdm, string CodeDBName, string DataDBName)
        {
            IDALJTableDataState dalDataState =
                DALResolver.Instance.Resolve<IDALJTableDataState>();
            JTableVaildateDataManager manager = new JTableVaildateDataManager();
            JTableProcessData m_data = manager.Get(dwdm, CodeDBName, DataDBName);
            // No stored process data for this unit is treated as a pass, and nothing is written.
            if (m_data == null) return true;
            DataSet dataSet = manager.Get(m_data);

            // Names are collected first and removed in a second loop, because removing from Tables
            // while enumerating it would break the foreach.
            List<string> removeTableNames = new List<string>();
            /*当dataSet没有数据时,去掉该table*/
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.Rows.Count == 0)
                {
                    removeTableNames.Add(table.TableName);
                }
            }
            foreach (string removeTableName in removeTableNames)
            {
                dataSet.Tables.Remove(removeTableName);
            }


            if (dataSet.Tables.Count > 0)
            {
                // The validator receives ZXXCFMode shifted up by one, so a stored mode of 0 is
                // passed as 1.
                bool vaildateResult = validate.ValidateAndSaveModelValidtipList(dataSet, m_data.Setting, m_data.ZXXCFMode + 1);

                if (!vaildateResult)
                {
                    // On failure the data-state row for the unit code taken from m_data.Setting is
                    // updated in DataDBName; a passing result writes nothing here.
                    dalDataState.UpdateVaildInfo(m_data.Setting.DWDM, 1, 0, DataDBName);
                }
                return vaildateResult;
            }
            return true;
        }
    }

}
