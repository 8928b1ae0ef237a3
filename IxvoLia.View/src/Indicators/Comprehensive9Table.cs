/*
 * Builds the single table of the z9 indicator from the j5 source data. The static constructor
 * registers one build entry, keyed "z9$3". The instance constructor points ZbbuildinfoZ at that
 * entry. GetZBData then creates an empty table for each entry with CreateTable, fills it through
 * CreateDataZ and stores it in DataSave. Data is built only when LevelNumber is 0. CreateDataZ
 * copies nine j5 columns into z01 to z09, producing one output row per source row.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using IxvoLia.Configuration;
using log4net;

namespace IxvoLia.View.Indicators
{
    /// <summary>
    /// 综9 表
    /// </summary>
    public class Comprehensive9Table : ZBBase
    {
        /// <summary>
        /// 编报信息
        /// </summary>
        protected new static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Comprehensive9Table()
        {
            // The static dictionary is shared by every instance. Because the `new` modifier hides
            // the base member, the constructor must assign it to ZbbuildinfoZ for GetZBData to see
            // it.
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // The key is the table name, "$" and the level code. This matches the key GetZBData
            // builds for DataSave.
            ZbbuildinfoZlocal.Add("z9$3", new ZBInfodetial("z9", "3", string.Empty, true));
        }
        /// <summary>
        /// 日志句柄
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Comprehensive9Table));
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">地区级别</param>
        /// <param name="znum">指标个数</param>
        /// <param name="znumf">非调查指标个数</param>
        /// <param name="tablename">表名</param>
        /// <param name="tablenamef">非调查表名</param>
        /// <param name="dwdm">单位代码</param>
        public Comprehensive9Table(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // The assignments run after the base constructor, so GetZBData iterates only this
            // class's z9 entry.
            this.IndicatorCode = "z9";
            this.ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        /// <summary>
        /// 获取综合指标表数据
        /// </summary>
        /// <returns>成功则返回True</returns>
        public override bool GetZBData()
        {
            try
            {
                // Any level other than 0 returns true without building anything. The caller sees
                // success even though no tables are produced here.
                if (LevelNumber != 0)
                {
                    return true;
                }
                // A new dictionary is made on each call. A repeated key would make DataSave.Add
                // throw, which the catch turns into false.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string indexstring in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    // Gives dt its column layout, sized by ZColumnCount, before any rows are
                    // added.
                    if (!CreateTable(ZbbuildinfoZ[indexstring].Tablenamedetial, ZColumnCount, out dt))
                    {
                        return false;
                    }
                    if (!CreateDataZ(ZbbuildinfoZ[indexstring].Tablenamedetial, ZbbuildinfoZ[indexstring].Lsjbdm, ZColumnCount, ref dt))
                    {
                        return false;
                    }
                    // Stops a missing table from being stored in DataSave.
                    if (dt == null)
                    {
                        return false;
                    }
                    // For the entry ("z9", "3") the key is "z9$3".
                    DataSave.Add(ZbbuildinfoZ[indexstring].Tablenamedetial + "$" + ZbbuildinfoZ[indexstring].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception e)
            {
                // Every exception is logged and reported as false. Tables already added stay in
                // DataSave.
                log.Error("获取综9表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// 按机构类型获取数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">级别代码</param>
        /// <param name="number">列数</param>
        /// <param name="dt">数据</param>
        /// <returns>成功则返回True</returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // The nine j5 items (1, 2, 3, 5, 7, 9, 10, 11 and 12) are resolved to column names for
            // the query. Their order matches z01 to z09 below.
            List<string> list = new List<string>();
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_1_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_2_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_3_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_5_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_7_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_9_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_10_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_11_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_j5_12_1_var));

            // A township summary passes the seven region filters to the query. Otherwise all seven
            // are null. The final argument is null in both cases.
            if (IsTownshipSummary)
            {
                j5table_nodj = IndicatorDal.SelectData_nodj(RegionCode, j5_name, list, Conn, AdministrativeDivision, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, null);
            }
            else
            {
                j5table_nodj = IndicatorDal.SelectData_nodj(RegionCode, j5_name, list, Conn, null, null, null, null, null, null, null, null);
            }
            // A null or empty result adds no rows, but the method still returns true, so the
            // stored table is empty.
            if (j5table_nodj != null)
            {
                if (j5table_nodj.Rows.Count > 0)
                {
                    // x numbers the rows from 1 in query order. For example, three source rows get
                    // xuhao 1, 2 and 3.
                    int x = 1;//xuhao,无实际意义
                    for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                    {
                        DataRow rownew = dt.NewRow();
                        rownew["xuhao"] = x; x++;
                        string strdqdm = j5table_nodj.Rows[i]["dqdm"].ToString();
                        rownew["dqdm"] = strdqdm;
                        // The level is written as 3 whatever lsjbdm is passed. The only registered
                        // entry also uses level "3".
                        rownew["lsjbdm"] = 3;
                        // dwdm takes the source row's dqdm, so each row's unit code equals its
                        // region code.
                        rownew["dwdm"] = j5table_nodj.Rows[i]["dqdm"];
                        SetRow(rownew, "z01", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_1_1_var));
                        SetRow(rownew, "z02", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_2_1_var));
                        SetRow(rownew, "z03", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_3_1_var));
                        SetRow(rownew, "z04", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_5_1_var));
                        SetRow(rownew, "z05", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_7_1_var));
                        SetRow(rownew, "z06", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_9_1_var));
                        SetRow(rownew, "z07", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_10_1_var));
                        SetRow(rownew, "z08", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_11_1_var));
                        SetRow(rownew, "z09", j5table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_j5_12_1_var));
                        // Runs after z01 to z09 are set, with ZColumnCount, before the row is
                        // added to dt.
                        CompleteRow(rownew, ZColumnCount);
                        dt.Rows.Add(rownew);
                    }
                }
            }
            // Always returns true. Failures surface only as exceptions, which GetZBData catches.
            return true;
        }
    }
}
