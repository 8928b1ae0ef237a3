/*
 * Builds indicator table z9 from nine columns of j5 source data. A static map holds one build
 * entry keyed "z9$3", and every instance uses it as its build list. GetZBData returns true without
 * building anything when LevelNumber is non-zero. Otherwise, for each entry it creates an empty
 * table, fills one row per source row through CreateDataZ, and stores the table in DataSave. Any
 * exception is logged and reported as false.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class Z9 : ZBBase
    {

        /// <summary>
        /// log
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z9));

        /// <summary>
        /// Shared by all instances and filled once by the static constructor. Each instance points
        /// ZbbuildinfoZ at this same dictionary, so a change through either reference affects every
        /// Z9.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;

        static Z9()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZlocal.Add("z9$3", new ZBInfodetial("z9", "3", string.Empty, true));
        }
        public Z9(string dqdm, string dqmc,int levelnumber,int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {

            ZBBH = "z9";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        public override bool GetZBData()
        {
            try
            {
                if (LevelNumber != 0) //过录单位，不录入指标数据，返回true
                    return true;

                // DataSave is replaced on each call, so tables from an earlier call are dropped.
                this.DataSave = new Dictionary<string, DataTable>();
                DataTable dataTemp;
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dataTemp = null;
                    // A failure to create or fill a table ends the loop with false, leaving
                    // DataSave holding only the tables finished before it.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, this.Znum, out dataTemp))
                        return false;
                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, this.Znum, ref dataTemp))
                        return false;

                    if (dataTemp == null)
                        return false;
                    // The key joins detail name and lsjbdm with '$'; for example, name N with code
                    // 3 gives "N$3".
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dataTemp);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综9表数据出现错误", ex);
                return false;
            }

        }

        /// <summary>
        /// Reads the nine j5 columns for this area, applying the extra filters only when IsXZHZ is
        /// set, and appends one row per result row into dt.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // These nine variables map in the same order to z01 to z09 below, so a column added
            // here needs a matching SetRow.
            List<string> colName = new List<string>();
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_1_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_2_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_3_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_5_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_7_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_9_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_10_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_11_1_var));
            colName.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_12_1_var));

            if (IsXZHZ)
            {
                // The result is stored in the inherited j5table_nodj field, replacing whatever an
                // earlier call left there.
                j5table_nodj = this.dalzb.SelectData_nodj(this.DQDM, this.j5_name, colName, this.Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
            }
            else
            {
                j5table_nodj = this.dalzb.SelectData_nodj(this.DQDM, this.j5_name, colName, this.Conn);
            }
            // A null or empty result leaves dt without rows but still returns true, so GetZBData
            // stores an empty table.
            if (j5table_nodj == null || j5table_nodj.Rows.Count == 0)
            {

            }
            else
            {
                //拼接一张数据的整体信息表，用于写入到这个数据表
                DataRow ZBDataRowItem;
                // Rows are numbered from 1 in source order; three source rows get xuhao 1, 2 and
                // 3.
                int xuhao = 1;

                for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                {
                    ZBDataRowItem = dt.NewRow();
                    ZBDataRowItem["xuhao"] = xuhao;
                    xuhao++;

                    string dqdm = j5table_nodj.Rows[i]["dqdm"].ToString();
                    ZBDataRowItem["dqdm"] = dqdm;
                    // lsjbdm is fixed at 3 for every row, and dwdm takes the same dqdm value as
                    // the dqdm column.
                    ZBDataRowItem["lsjbdm"] = 3;
                    ZBDataRowItem["dwdm"] = j5table_nodj.Rows[i]["dqdm"];

                    SetRow(ZBDataRowItem, "z01", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_1_1_var));
                    SetRow(ZBDataRowItem, "z02", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_2_1_var));
                    SetRow(ZBDataRowItem, "z03", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_3_1_var));
                    SetRow(ZBDataRowItem, "z04", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_5_1_var));
                    SetRow(ZBDataRowItem, "z05", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_7_1_var));
                    SetRow(ZBDataRowItem, "z06", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_9_1_var));
                    SetRow(ZBDataRowItem, "z07", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_10_1_var));
                    SetRow(ZBDataRowItem, "z08", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_11_1_var));
                    SetRow(ZBDataRowItem, "z09", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_12_1_var));


                    // CompleteRow runs after the nine values are set and before the row is added
                    // to dt.
                    CompleteRow(ZBDataRowItem, this.Znum);
                    dt.Rows.Add(ZBDataRowItem);
                }
            }
            return true;
        }
    }
}
