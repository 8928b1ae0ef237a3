/*
 * Builds the "z9" indicator table from a single query on the j5 source. GetZBData works only at
 * level number 0: it creates one output DataTable for each entry in ZbbuildinfoZ and fills it
 * through CreateDataZ, which copies nine selected j5 columns into columns z01 to z09 row by row.
 * Finished tables are stored in DataSave under the detail table name plus '$' plus the level code.
 * CreateDataZ also keeps the raw query result in j5table_nodj. Any exception is logged and
 * reported as false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using log4net;

namespace Beldevo.Module2015.Indicators
{
    public class Zb9Table : ZBBase
    {
        private readonly ILog log = LogManager.GetLogger(typeof(Zb9Table));
        public Zb9Table(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            
            IndicatorCode = "z9";
            // The dictionary is replaced rather than added to, so GetZBData loops exactly once,
            // over the single "z9$3" entry.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZ.Add("z9$3", new ZBInfodetial("z9", "3", string.Empty, true));
        }
        #region 获取数据       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns>是否获取成功</returns> 
        public override bool GetZBData()
        {
            try
            {
                // Any level other than 0 reports success without building anything and leaves
                // DataSave as it was.
                if (LevelNumber != 0) { return true; }
                // Each call starts a fresh dictionary, so a repeated call drops the earlier tables
                // instead of failing on a duplicate key in Add.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string zkey in ZbbuildinfoZ.Keys)
                {
                    //创建表实例
                    DataTable dt = null;
                    //创建表
                    if (!CreateTable(ZbbuildinfoZ[zkey].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    //获取数据
                    if (!CreateDataZ(ZbbuildinfoZ[zkey].Tablenamedetial, ZbbuildinfoZ[zkey].LevelCode, IndicatorCount, ref dt))
                    {
                        return false;
                    }
                    // CreateTable's out value is checked even after both calls succeed, so a
                    // missing table still fails the build.
                    if (dt == null) { return false; }
                    DataSave.Add(ZbbuildinfoZ[zkey].Tablenamedetial + '$' + ZbbuildinfoZ[zkey].LevelCode, dt);
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("获取综9表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// Fills dt with one row per j5 row returned for RegionCode. The method returns true on
        /// every path that does not throw; exceptions from the query or from SetRow reach the catch
        /// in GetZBData.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt) 
        {
            // Each target column is read back by name below, so the list's order does not set the
            // mapping. Note that z04 to z09 come from var_j5_5, 7, 9, 10, 11 and 12, skipping 4, 6
            // and 8.
            List<string> strColl5 = new List<string>();
            strColl5.Add(GetDataColumnNameByVariable(var_j5_1_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_2_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_3_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_5_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_7_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_9_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_10_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_11_1_var));
            strColl5.Add(GetDataColumnNameByVariable(var_j5_12_1_var));
            j5table_nodj = ZbDataAccess.SelectData_nodj(RegionCode, j5_name, strColl5, Conn);
            // A null or empty query result still returns true and leaves dt with no rows.
            if (j5table_nodj != null && j5table_nodj.Rows.Count > 0)
            {//xuhao dqdm lsjbdm xxdm z01 z02 z03 z04 z05 z06 z07 z08 z09
                // xuhao numbers the output rows from 1 in source order. lsjbdm is fixed at 3, the
                // same as the level code of the only build entry, and xxdm gets the same source
                // dqdm value as dqdm.
                int xuhao = 1;
                for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["xuhao"] = xuhao;
                    xuhao++;
                    string dqdm = j5table_nodj.Rows[i]["dqdm"].ToString();
                    dr["dqdm"] = dqdm;
                    dr["lsjbdm"] = 3;
                    dr["xxdm"] = j5table_nodj.Rows[i]["dqdm"];
                    SetRow(dr, "z01", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_1_1_var));
                    SetRow(dr, "z02", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_2_1_var));
                    SetRow(dr, "z03", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_3_1_var));
                    SetRow(dr, "z04", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_5_1_var));
                    SetRow(dr, "z05", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_7_1_var));
                    SetRow(dr, "z06", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_9_1_var));
                    SetRow(dr, "z07", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_10_1_var));
                    SetRow(dr, "z08", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_11_1_var));
                    SetRow(dr, "z09", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_12_1_var));
                    // CompleteRow runs on every row before it is added, after all nine z columns
                    // are set.
                    CompleteRow(dr, IndicatorCount);
                    dt.Rows.Add(dr);
                }
            }
            return true;
        }

        #endregion
    }
}
