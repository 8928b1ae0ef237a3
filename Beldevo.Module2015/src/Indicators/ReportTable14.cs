/*
 * Builds the z14 indicator tables for the current region. The static constructor gathers 28 column
 * names once, and every instance reuses them. The instance constructor registers seven entries
 * built from a relation code and nine built from a list of other entries' keys, all keyed as
 * table$level. GetZBData walks that registry, creating each table with CreateTable, filling it
 * with CreateDataZ, and storing it in DataSave under the same table$level key. CreateDataZ copies
 * per-unit values from two queries into z columns and then derives the total columns from them.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Z14表联系信息
    /// </summary>
    public class ReportTable14 : ZBBase
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReportTable14));

        /// <summary>
        /// 综14表数据项关于表二、三多选一的变量
        /// </summary>
        private static List<string> var;
        /// <summary>
        /// 静态构造函数，初始化综14表数据项关于表二、三多选一的变量
        /// </summary>
        static ReportTable14()
        {
            // This runs once, before any instance exists. Every variable that CreateDataZ reads by
            // column name is in this list, and both queries in CreateDataZ receive the whole list.
            var =
                new List
                    <string>();
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_3_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_4_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_4_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_5_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_6_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_6_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_7_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_7_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_8_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_8_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_10_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_11_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_12_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_14_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_14_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_15_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_17_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_17_2_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_18_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_20_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_21_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_22_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_23_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_24_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_25_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_26_1_var));
            var.Add(
                GetDataColumnNameByVariable(var_j1_2f1_27_1_var));
            var.Add(
                    GetDataColumnNameByVariable(var_j1_2f1_28_1_var));
        }


        /// <summary>
        /// 构造函数，初始化相关表之间的关系
        /// </summary>
        /// <param name="dqdm">当前单位代码</param>
        /// <param name="dqmc">当前单位名称</param>
        /// <param name="levelnumber">当前单位等级</param>
        /// <param name="znum">当前单位填报大类</param>
        /// <param name="znumf">当前单位选填的非大类</param>
        /// <param name="tablename">当前表带的表</param>
        /// <param name="tablenamef">当前表不带的表,需要进行关系合并的表</param>
        public ReportTable14(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {

            IndicatorCode = "z14";

            // Each key is a table name, then '$', then a level code of 0, 1 or 2. GetZBData
            // rebuilds the DataSave key the same way, so the two key sets line up. Dictionary.Add
            // throws on a repeated key, so each table$level pair can be registered only once.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            //添加数据库所在的表
            ZbbuildinfoZ.Add("z14_1_1$1", new ZBInfodetial("z14_1_1", "1", lsgxdm11, true));//新基础E12
            ZbbuildinfoZ.Add("z14_1_1$2", new ZBInfodetial("z14_1_1", "2", lsgxdm21, true));//新基础E32
            ZbbuildinfoZ.Add("z14_1_2$1", new ZBInfodetial("z14_1_2", "1", lsgxdm12, true));//老基础E12
            ZbbuildinfoZ.Add("z14_1_2$2", new ZBInfodetial("z14_1_2", "2", lsgxdm22, true));//老基础E32
            ZbbuildinfoZ.Add("z14_2$1", new ZBInfodetial("z14_2", "1", lsgxdm14, true));//新基础E18
            ZbbuildinfoZ.Add("z14_2$2", new ZBInfodetial("z14_2", "2", lsgxdm24, true));//老基础E18
            // z14_3 has only a level-2 entry, so it feeds z14$2 alone and has no level-0 or
            // level-1 table.
            ZbbuildinfoZ.Add("z14_3$2", new ZBInfodetial("z14_3", "2", lsgxdm25, true));//老基础E34
            // From here on, each entry gets a list of keys it draws on. Level 0 draws on levels 1
            // and 2 of the same table. z14_1 draws on its z14_1_1 and z14_1_2 parts. z14 draws on
            // z14_1 and z14_2, plus z14_3 at level 2.
            List<string> sourceLsjbdm = new List<string>();
            sourceLsjbdm.Add("z14_1_1$1");
            sourceLsjbdm.Add("z14_1_1$2");
            ZbbuildinfoZ.Add("z14_1_1$0", new ZBInfodetial("z14_1_1", "0", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1_2$1");
            sourceLsjbdm.Add("z14_1_2$2");
            ZbbuildinfoZ.Add("z14_1_2$0", new ZBInfodetial("z14_1_2", "0", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_2$1");
            sourceLsjbdm.Add("z14_2$2");
            ZbbuildinfoZ.Add("z14_2$0", new ZBInfodetial("z14_2", "0", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1_1$1");
            sourceLsjbdm.Add("z14_1_2$1");
            ZbbuildinfoZ.Add("z14_1$1", new ZBInfodetial("z14_1", "1", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1_1$2");
            sourceLsjbdm.Add("z14_1_2$2");
            ZbbuildinfoZ.Add("z14_1$2", new ZBInfodetial("z14_1", "2", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1$1");
            sourceLsjbdm.Add("z14_1$2");
            ZbbuildinfoZ.Add("z14_1$0", new ZBInfodetial("z14_1", "0", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1$1");
            sourceLsjbdm.Add("z14_2$1");
            ZbbuildinfoZ.Add("z14$1", new ZBInfodetial("z14", "1", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14_1$2");
            sourceLsjbdm.Add("z14_2$2");
            sourceLsjbdm.Add("z14_3$2");
            ZbbuildinfoZ.Add("z14$2", new ZBInfodetial("z14", "2", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
            sourceLsjbdm.Add("z14$1");
            sourceLsjbdm.Add("z14$2");
            ZbbuildinfoZ.Add("z14$0", new ZBInfodetial("z14", "0", sourceLsjbdm, false));
            sourceLsjbdm.Clear();
        }

        /// <summary>
        /// 获取综14表数据
        /// </summary>
        /// <returns></returns>
        public override bool GetZBData()
        {
            try
            {
                DataTable temp;

                // DataSave is replaced on every call, so a failed call leaves it holding only the
                // tables built before the failure.
                DataSave = new Dictionary
                    <string,
                        DataTable>();
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    temp = null;
                    //数据表创建
                    if(!CreateTable(ZbbuildinfoZ[key].Tablenamedetial,IndicatorCount,out temp))
                    {
                        // A false from CreateTable or CreateDataZ ends the loop at once, and the
                        // remaining entries are not built.
                        return false;
                    }
                    //数据填充
                    if(!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial,ZbbuildinfoZ[key].LevelCode,ZbbuildinfoZ[key].RelationCode,IndicatorCount,ref  temp))
                    {
                        return false;
                    }
                    // CreateDataZ can return true without touching dt, so this check also catches
                    // CreateTable handing back no table.
                    if (temp == null) return false;
                    // This rebuilds the registry key; for example, "z14_1_2" with level "0" gives
                    // "z14_1_2$0".
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, temp);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its details and turned into a false result instead
                // of propagating.
                log.Error("获取综14表数据出现错误", ex);
                return false;

            }
        }

        /// <summary>
        /// 获取综14数据库相关数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">临时机构代码</param>
        /// <param name="Lsgxdm">临时关系代吗</param>
        /// <param name="number">表大类</param>
        /// <param name="dt">需要填充的数据表</param>
        /// <returns>成功true，失败false</returns>
        private bool CreateDataZ(string name, string lsjbdm, string Lsgxdm, int number, ref DataTable dt)
        {
            //等级编码为0，中央单位无数据
            if (RegionCode == "00") return true;
            // The result goes into an inherited field, keyed by RegionCode and the given relation
            // code. Each row of this result becomes one output row. A null or empty result leaves
            // dt without rows but still counts as success, so GetZBData stores an empty table.
            j1_2f1table_nodj = ZbDataAccess.SelectData_bydwdm(RegionCode, xxlbdm11, Lsgxdm, j1_2f1_name, var, Conn);
          
            //无数据，只有选择事业单位的时候是没有的数据的，如果选择的是行政单位，则存在两张表不能同时为空
            if (j1_2f1table_nodj == null || j1_2f1table_nodj.Rows.Count == 0) return true;
            // Numbering restarts at 1 on every call, so each table in DataSave is numbered 1..n on
            // its own, in query row order.
            int xuHao = 1; //序号，综14表里面的序号应该是独立的序号
            //基础表中带有dj的表查询不带有dj的表中是否有数据否则没有数据补偿
            j1_2f1table_nodjlike1 = ZbDataAccess.SelectZ14Data_bydwdm(RegionCode, xxlbdm11, Lsgxdm, lsgxdmlike1, j1_2f1_name, var,
                                                               Conn);

            // Only the first query drives this loop. The second query, which also uses
            // lsgxdmlike1, serves only as a lookup for z06 and z10.
            for (int j = 0; j < j1_2f1table_nodj.Rows.Count; j++)
            {
                DataRow drTemp = dt.NewRow();
                drTemp["xuhao"] = xuHao;
                xuHao++;
                // dqdm and dwdm come from the query row and become dqdm and xxdm. lsjbdm is the
                // level code passed in, the same for every row of this table.
                string temporaryString = j1_2f1table_nodj.Rows[j]["dqdm"].ToString();
                drTemp["dqdm"] = temporaryString;
                drTemp["lsjbdm"] = lsjbdm;
                drTemp["xxdm"] = j1_2f1table_nodj.Rows[j]["dwdm"];

                // Each SetRow call names the target z column, the source row and the source column
                // name resolved from a variable.
                SetRow(drTemp, "z05", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_3_1_var));
                // The lookup matches on the unit code just stored in xxdm. The first matching row
                // supplies z06 and z10 from the same source columns that feed z05 and z09 from the
                // first query. With no match, z06 and z10 stay null and drop out of the z03 total.
                if (j1_2f1table_nodjlike1 != null && j1_2f1table_nodjlike1.Rows.Count != 0)
                {
                    string dwdm = string.Format(" dwdm='{0}' ", drTemp["xxdm"].ToString());
                    DataRow[] drdjs = j1_2f1table_nodjlike1.Select(dwdm);
                    if (drdjs != null && drdjs.Length > 0)
                    {
                        SetRow(drTemp, "z06", drdjs[0], GetDataColumnNameByVariable(var_j1_2f1_3_1_var));
                        SetRow(drTemp, "z10", drdjs[0], GetDataColumnNameByVariable(var_j1_2f1_5_1_var));
                    }
                }
                // z17, z21, z25 and z29 get no SetRow here. Like z01 to z04, they are filled only
                // by the totals below.
                SetRow(drTemp, "z07", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_4_1_var));
                SetRow(drTemp, "z08", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_4_2_var));
                SetRow(drTemp, "z09", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_5_1_var));
                SetRow(drTemp, "z11", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_6_1_var));
                SetRow(drTemp, "z12", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_6_2_var));
                SetRow(drTemp, "z13", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_7_1_var));
                SetRow(drTemp, "z14", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_7_2_var));
                SetRow(drTemp, "z15", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_8_1_var));
                SetRow(drTemp, "z16", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_8_2_var));

                SetRow(drTemp, "z18", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_10_1_var));
                SetRow(drTemp, "z19", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_11_1_var));
                SetRow(drTemp, "z20", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_12_1_var));

                SetRow(drTemp, "z22", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_14_1_var));
                SetRow(drTemp, "z23", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_14_2_var));
                SetRow(drTemp, "z24", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_15_1_var));

                SetRow(drTemp, "z26", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_17_1_var));
                SetRow(drTemp, "z27", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_17_2_var));
                SetRow(drTemp, "z28", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_18_1_var));

                SetRow(drTemp, "z30", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_20_1_var));
                SetRow(drTemp, "z31", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_21_1_var));
                SetRow(drTemp, "z32", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_22_1_var));
                SetRow(drTemp, "z33", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_23_1_var));
                SetRow(drTemp, "z34", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_24_1_var));
                SetRow(drTemp, "z35", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_25_1_var));
                SetRow(drTemp, "z36", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_26_1_var));
                SetRow(drTemp, "z37", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_27_1_var));
                // z38 is copied, but none of the totals below include it.
                SetRow(drTemp, "z38", j1_2f1table_nodj.Rows[j], GetDataColumnNameByVariable(var_j1_2f1_28_1_var));

                //计算z03事业单位本年实际收入合计
                List<double> values = new List<double>();
                // Totals add only non-null columns. If every input is null, values stays empty and
                // the total is left null rather than set to zero. For example, with only z06 and
                // z12 set, values holds those two numbers and z03 is computed from them.
                if (!drTemp.IsNull("z06")) //+z06
                {
                    values.Add(GetDouble(drTemp["z06"]));
                }
                if (!drTemp.IsNull("z08")) //+z08
                {
                    values.Add(GetDouble(drTemp["z08"]));
                }
                if (!drTemp.IsNull("z10")) //+z10
                {
                    values.Add(GetDouble(drTemp["z10"]));
                }
                if (!drTemp.IsNull("z12")) //+z12
                {
                    values.Add(GetDouble(drTemp["z12"]));
                }
                if (!drTemp.IsNull("z14")) //+z14
                {
                    values.Add(GetDouble(drTemp["z14"]));
                }
                if (!drTemp.IsNull("z16")) //+z16
                {
                    values.Add(GetDouble(drTemp["z16"]));
                }
                if (values.Count != 0)
                {
                    drTemp["z03"] = ColumnsPlusResult(values);
                }


                //计算z02科教文卫体单位本年实际收入合计
                values = new List<double>();
                // z02 uses the same pattern over z05, z07, z09, z11, z13 and z15. With z05 = 100,
                // z09 = 20 and the rest null, values holds 100 and 20.
                if (!drTemp.IsNull("z05")) //+z05
                {
                    values.Add(GetDouble(drTemp["z05"]));
                }
                if (!drTemp.IsNull("z07")) //+z07
                {
                    values.Add(GetDouble(drTemp["z07"]));
                }
                if (!drTemp.IsNull("z09")) //+z09
                {
                    values.Add(GetDouble(drTemp["z09"]));
                }
                if (!drTemp.IsNull("z11")) //+z11
                {
                    values.Add(GetDouble(drTemp["z11"]));
                }
                if (!drTemp.IsNull("z13")) //+z13
                {
                    values.Add(GetDouble(drTemp["z13"]));
                }
                if (!drTemp.IsNull("z15")) //+z15
                {
                    values.Add(GetDouble(drTemp["z15"]));
                }
                if (values.Count != 0)
                {
                    drTemp["z02"] = ColumnsPlusResult(values);
                }

                // z04 reads z02 and z03, so both blocks above must run first. values is filled in
                // the order z02, z03, and ColumnsMinusResult receives that list. If z02 is null,
                // the list holds only z03.
                values = new List<double>();
                if (!drTemp.IsNull("z02")) //+z02
                {
                    values.Add(GetDouble(drTemp["z02"]));
                }
                if (!drTemp.IsNull("z03")) //-z03
                {
                    values.Add(GetDouble(drTemp["z03"]));
                }
                if (values.Count != 0)
                {
                    drTemp["z04"] = ColumnsMinusResult(values);
                }

                //计算z17非独立核算分支机构实际收入合计
                values = new List<double>();
                // z17 is computed from z18, z19 and z20, which were copied from the first query.
                if (!drTemp.IsNull("z18")) //+z18
                {
                    values.Add(GetDouble(drTemp["z18"]));
                }
                if (!drTemp.IsNull("z19")) //+z19
                {
                    values.Add(GetDouble(drTemp["z19"]));
                }
                if (!drTemp.IsNull("z20")) //+z20
                {
                    values.Add(GetDouble(drTemp["z20"]));
                }
                if (values.Count != 0)
                {
                    drTemp["z17"] = ColumnsPlusResult(values);
                }

                //计算z01本年实际收入合计
                values = new List<double>();
                // z01 reads z02 and z17, so it has to follow both of those blocks.
                if (!drTemp.IsNull("z02")) //+z02
                {
                    values.Add(GetDouble(drTemp["z02"]));
                }
                if (!drTemp.IsNull("z17")) //+z17
                {
                    values.Add(GetDouble(drTemp["z17"]));
                }
                if (values.Count !=0)
                {
                    drTemp["z01"] = ColumnsPlusResult(values);
                }


                //计算z21非独立核算分支机构事业收入合计
                values = new List<double>();
                // Only z22 and z24 go into z21; z23 is copied but not added.
                if (!drTemp.IsNull("z22")) //+z22
                {
                    values.Add(GetDouble(drTemp["z22"]));
                }
                if (!drTemp.IsNull("z24")) //+z24
                {
                    values.Add(GetDouble(drTemp["z24"]));
                }
                if (values.Count !=0)
                {
                    drTemp["z21"] = ColumnsPlusResult(values);
                }


                //计算z25非独立核算分支机构经营收入合计
                values = new List<double>();
                // Only z26 and z28 go into z25; z27 is copied but not added.
                if (!drTemp.IsNull("z26")) //+z26
                {
                    values.Add(GetDouble(drTemp["z26"]));
                }
                if (!drTemp.IsNull("z28")) //+z28
                {
                    values.Add(GetDouble(drTemp["z28"]));
                }
                if(values.Count !=0 )
                {
                    drTemp["z25"] = ColumnsPlusResult(values);
                }


                //计算z29非独立核算分支机构收入合计
                values = new List<double>();
                // z29 collects z30 through z37 only.
                if (!drTemp.IsNull("z30")) //+z30
                {
                    values.Add(GetDouble(drTemp["z30"]));
                }
                if (!drTemp.IsNull("z31")) //+z31
                {
                    values.Add(GetDouble(drTemp["z31"]));
                }
                if (!drTemp.IsNull("z32")) //+z32
                {
                    values.Add(GetDouble(drTemp["z32"]));
                }
                if (!drTemp.IsNull("z33")) //+z33
                {
                    values.Add(GetDouble(drTemp["z33"]));
                }
                if (!drTemp.IsNull("z34")) //+z34
                {
                    values.Add(GetDouble(drTemp["z34"]));
                }
                if (!drTemp.IsNull("z35")) //+z35
                {
                    values.Add(GetDouble(drTemp["z35"]));
                }
                if (!drTemp.IsNull("z36")) //+z36
                {
                    values.Add(GetDouble(drTemp["z36"]));
                }
                if (!drTemp.IsNull("z37")) //+z37
                {
                    values.Add(GetDouble(drTemp["z37"]));
                }
                if(values.Count != 0)
                {
                    drTemp["z29"] = ColumnsPlusResult(values);
                }
                // CompleteRow runs after every total is set and before the row joins dt. It gets
                // the same IndicatorCount that CreateTable used for this table.
                CompleteRow(drTemp,IndicatorCount);
                dt.Rows.Add(drTemp);
            }
            // Success here means the rows were built; it says nothing about whether the second
            // query matched any unit.
            return true;
        }
    }
}
