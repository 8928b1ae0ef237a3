/*
 * Builds the data tables for the budget income and expenditure report. The static constructor
 * builds two things that every instance shares: the list of expenditure column names to query, and
 * a tree of table descriptors keyed as "table$level". GetZBData walks those descriptors and, for
 * each one, creates an empty table with CreateTable, fills it with CreateDataZ, and stores it in
 * DataSave. CreateDataZ fetches per-unit expenditure rows and copies source columns into z05–z38.
 * It then derives the subtotal columns z01–z04, z17, z21, z25 and z29 in a fixed order, and calls
 * CompleteRow before appending each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 收支预算
    /// </summary>
    public class Z14 : ZBBase
    {
        /// <summary>
        /// Column names for the expenditure query, resolved once in the static constructor. Both
        /// query branches in CreateDataZ pass this list, so it decides which source columns come
        /// back.
        /// </summary>
        private static List<string> var;
        /// <summary>
        /// Static descriptor map shared by every instance through ZbbuildinfoZ. Leaf entries carry
        /// a relation code and true; combined entries carry a list of sub-keys and false.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// Each instance gets its own logger field, and all of them are bound to the Z14 type.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z14));
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">地区级别</param>
        /// <param name="znum">综1表列数</param>
        /// <param name="znumf">分栏数</param>
        /// <param name="tablename">表名称</param>
        /// <param name="tablenamef">分栏表名称</param>
        public Z14(string dqdm, string dqmc, int levelnumber, int znum, int znumf,
             string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // Report code for this table set. The instance constructor sets it after the base
            // constructor has already run.
            ZBBH = "z14";
            // Points the inherited descriptor map at the shared static map. GetZBData iterates
            // this map, so every Z14 instance builds the same set of tables.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        static Z14()
        {
            #region 静态信息
            // Each entry is resolved through GetDataColumnNameByVariable, so the list holds column
            // names, not variables. SetRow and the rowfilter in CreateDataZ look up the same names
            // through the same call.
            var = new List<string> { GetDataColumnNameByVariable(var_j1_2f1_3_1_var), //一般公共预算支出                                  
                                GetDataColumnNameByVariable(var_j1_2f1_4_1_var), //中央补助
                                GetDataColumnNameByVariable(var_j1_2f1_4_2_var), //地方上解上级             
                                GetDataColumnNameByVariable(var_j1_2f1_5_1_var), //补助下级
                                GetDataColumnNameByVariable(var_j1_2f1_6_1_var), //动用预算稳定调节基金
                                GetDataColumnNameByVariable(var_j1_2f1_6_2_var), //待偿还以前预算稳定调节基金
                                GetDataColumnNameByVariable(var_j1_2f1_7_1_var), //政府间贷款转贷            
                                GetDataColumnNameByVariable(var_j1_2f1_7_2_var), //偿还中央政府转借本息
                                GetDataColumnNameByVariable(var_j1_2f1_8_1_var), //调出土地出让金计提的各项资金   
                                GetDataColumnNameByVariable(var_j1_2f1_8_2_var), //超收安排支出
                                GetDataColumnNameByVariable(var_j1_2f1_10_1_var),//偿还上年预算稳定调节基金
                                GetDataColumnNameByVariable(var_j1_2f1_11_1_var),//转贷其他地区贷款
                                GetDataColumnNameByVariable(var_j1_2f1_12_1_var),//调出预算稳定调节基金
                                GetDataColumnNameByVariable(var_j1_2f1_14_1_var), // 政府性基金预算支出
                                GetDataColumnNameByVariable(var_j1_2f1_14_2_var), //地方债券还本支出
                                GetDataColumnNameByVariable(var_j1_2f1_15_1_var),//调出政府性基金预算稳定调节基金  
                                GetDataColumnNameByVariable(var_j1_2f1_17_1_var),//国有资本经营预算支出
                                GetDataColumnNameByVariable(var_j1_2f1_17_2_var),//调出国有资本经营预算稳定调节基金
                                GetDataColumnNameByVariable(var_j1_2f1_18_1_var),//国有资本经营预算稳定调节基金动用
                                GetDataColumnNameByVariable(var_j1_2f1_20_1_var),//社会保险基金预算支出  
                                GetDataColumnNameByVariable(var_j1_2f1_21_1_var),//base_j1_2f1_21_1_var  机关事业单位养老保险调剂金的拨出金额
                                GetDataColumnNameByVariable(var_j1_2f1_22_1_var),//base_j1_2f1_22_1_var  企业职工基本养老保险基金支出
                                GetDataColumnNameByVariable(var_j1_2f1_23_1_var),//base_j1_2f1_23_1_var  职工基本医疗保险基金支出 
                                GetDataColumnNameByVariable(var_j1_2f1_24_1_var),//base_j1_2f1_24_1_var  工伤保险基金支出  
                                GetDataColumnNameByVariable(var_j1_2f1_25_1_var),//base_j1_2f1_25_1_var  失业保险基金支出
                                GetDataColumnNameByVariable(var_j1_2f1_26_1_var),//base_j1_2f1_26_1_var  城乡居民基本养老保险基金支出
                                GetDataColumnNameByVariable(var_j1_2f1_27_1_var),//base_j1_2f1_27_1_var  城乡居民基本医疗保险基金支出
                                GetDataColumnNameByVariable(var_j1_2f1_28_1_var),//base_j1_2f1_28_1_var  工伤保险费预算支出
                              };

            ZbbuildinfoZlocal = null;
            // Keys follow "table$level". Level "1" is marked 本级 and "2" is marked 汇总, and each
            // leaf has its own relation code. z14_3 gets only a "$2" leaf and no "$1" entry.
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            #region 收支预算
            //z14_1_1
            ZbbuildinfoZlocal.Add("z14_1_1$1", new ZBInfodetial("z14_1_1", "1", lsgxdm11, true)); // 收支预算（本级）
            // Each leaf uses a distinct lsgxdm value. Adding the same key twice would throw during
            // type initialisation.
            ZbbuildinfoZlocal.Add("z14_1_1$2", new ZBInfodetial("z14_1_1", "2", lsgxdm21, true)); // 收支预算（汇总）
            //z14_1_2
            ZbbuildinfoZlocal.Add("z14_1_2$1", new ZBInfodetial("z14_1_2", "1", lsgxdm12, true)); // 收支预算（本级）
            ZbbuildinfoZlocal.Add("z14_1_2$2", new ZBInfodetial("z14_1_2", "2", lsgxdm22, true)); // 收支预算（汇总）
            //z14_2
            ZbbuildinfoZlocal.Add("z14_2$1", new ZBInfodetial("z14_2", "1", lsgxdm14, true)); // 收支预算（本级）
            ZbbuildinfoZlocal.Add("z14_2$2", new ZBInfodetial("z14_2", "2", lsgxdm24, true)); // 收支预算（汇总）
            //z14_3
            ZbbuildinfoZlocal.Add("z14_3$2", new ZBInfodetial("z14_3", "2", lsgxdm25, true)); // 收支预算（汇总）

            // One list is cleared and refilled before each combined entry is added, so each entry
            // is built right after its sub-keys are filled in.
            List<string> subKeys = new List<string>();
            //z14_1_1
            subKeys.Add("z14_1_1$1");
            subKeys.Add("z14_1_1$2");
            // Level "0" entries pair the "$1" and "$2" keys of the same table. Each sub-key they
            // name is added to the map before the entry that refers to it.
            ZbbuildinfoZlocal.Add("z14_1_1$0", new ZBInfodetial("z14_1_1", "0", subKeys, false)); // 收支预算
            //z14_1_2
            subKeys.Clear();
            subKeys.Add("z14_1_2$1");
            subKeys.Add("z14_1_2$2");
            ZbbuildinfoZlocal.Add("z14_1_2$0", new ZBInfodetial("z14_1_2", "0", subKeys, false)); // 收支预算
            //z14_2
            subKeys.Clear();
            subKeys.Add("z14_2$1");
            subKeys.Add("z14_2$2");
            ZbbuildinfoZlocal.Add("z14_2$0", new ZBInfodetial("z14_2", "0", subKeys, false)); // 收支预算

            //z14_1
            subKeys.Clear();
            subKeys.Add("z14_1_1$1");
            subKeys.Add("z14_1_2$1");
            // z14_1 groups z14_1_1 and z14_1_2 level by level. "$1" takes both "$1" leaves, and
            // "$2" takes both "$2" leaves.
            ZbbuildinfoZlocal.Add("z14_1$1", new ZBInfodetial("z14_1", "1", subKeys, false)); // 收支预算（本级）
            subKeys.Clear();
            subKeys.Add("z14_1_1$2");
            subKeys.Add("z14_1_2$2");
            ZbbuildinfoZlocal.Add("z14_1$2", new ZBInfodetial("z14_1", "2", subKeys, false)); // 收支预算（汇总）
            subKeys.Clear();
            subKeys.Add("z14_1$1");
            subKeys.Add("z14_1$2");
            ZbbuildinfoZlocal.Add("z14_1$0", new ZBInfodetial("z14_1", "0", subKeys, false)); // 收支预算

            //z14
            subKeys.Clear();
            subKeys.Add("z14_1$1");
            subKeys.Add("z14_2$1");
            // The top-level "$1" entry lists only z14_1 and z14_2. z14_3 has no "$1" leaf, so it
            // appears only in the "$2" list below.
            ZbbuildinfoZlocal.Add("z14$1", new ZBInfodetial("z14", "1", subKeys, false)); // 收支预算（本级）
            subKeys.Clear();
            subKeys.Add("z14_1$2");
            subKeys.Add("z14_2$2");
            subKeys.Add("z14_3$2");
            // Three sub-keys here against two for "$1": z14_3 contributes only at the summary
            // level.
            ZbbuildinfoZlocal.Add("z14$2", new ZBInfodetial("z14", "2", subKeys, false)); // 收支预算（汇总）
            subKeys.Clear();
            subKeys.Add("z14$1");
            subKeys.Add("z14$2");
            // Root of the tree, grouping both levels of z14.
            ZbbuildinfoZlocal.Add("z14$0", new ZBInfodetial("z14", "0", subKeys, false)); // 收支预算
            #endregion
            #endregion

        }

        /// <summary>
        /// 综14表数据结构
        /// </summary>
        public override bool GetZBData()
        {
            try
            {
                // DataSave is replaced on every call, so tables from an earlier call are dropped.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;
                // The loop covers combined entries as well as leaves, so CreateTable and
                // CreateDataZ also run for the "$0" and grouping keys, each with its own
                // Tablenamedetial, Lsjbdm and Lsgxdm.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;

                    // A failure here returns at once, leaving DataSave with only the tables built
                    // before this key.
                    if (CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt) == false)
                    {
                        return false;
                    }
                    // Runs after CreateTable succeeds and fills the same dt in place. The call can
                    // return true without adding any row.
                    if (CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, ZbbuildinfoZ[key].Lsgxdm, Znum, ref dt) == false)
                    {
                        return false;
                    }
                    //表数据真实为空
                    if (dt == null)
                    {
                        // A null table ends the whole build with false, even though earlier keys
                        // already succeeded.
                        return false;
                    }
                    // The stored key is Tablenamedetial, '$' and Lsjbdm joined together. A
                    // repeated pair would make Add throw, and the catch below turns that into a
                    // logged false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception e)
            {
                // Every exception from the loop, including duplicate keys and query errors, lands
                // here and is logged with this message before returning false.
                log.Error("获取综14表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// Fills dt in place for one descriptor. It returns true both when rows were added and when
        /// nothing applies, and callers cannot tell the two apart.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, string Lsgxdm,
         int number, ref DataTable dt)
        {
            #region 单位库需要计算、汇总库 直接以查询方式获得数据
            // Rows are only computed for region level 2, with DQDM not "00". Every other case
            // returns true, and dt keeps the empty shape CreateTable gave it.
            if (DQDM == "00" || LevelNumber != 2)
            {//福建汇总(不可能执行） 或者地市汇总
                return true;
            }
            //收支预算_支出
            //库中 不同地区已经按照不同的方式重新汇总
            if(IsXZHZ)
            {
                // This branch adds the Xzhz filter sets to the region and attribute filters. Both
                // branches query the same table name with the same column list.
                j1_2f1table_nodj = dalzb.SelectData_ByDwdmXzhz(DQDM, j1_2f1_name, var, Conn,
                       ZBBase.xxlbdm11, Lsgxdm,
                        XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS,
                        XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXzhz, GxsxdmXzhz,
                        XxbsXzhz, MzxxXzhz, PhxXzhz, ZHLGXzhz);
            }
            else
            {
                // This branch queries by the region, the fixed category code xxlbdm11 and this
                // descriptor's Lsgxdm, without the Xzhz filters.
                j1_2f1table_nodj = dalzb.SelectData_bydwdm(DQDM, ZBBase.xxlbdm11, Lsgxdm, j1_2f1_name, var, Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
            }
            //本级
            int xuhao = 1;
            // With no main rows, the second query is skipped and dt gets no rows, yet the method
            // still returns true.
            if (j1_2f1table_nodj != null && j1_2f1table_nodj.Rows.Count > 0)
            {
                // The second query adds the extra code lsgxdmlike1. Its rows are matched later by
                // dwdm to fill z06 and z10, and it uses the same filter branch as the main query.
                if (IsXZHZ)
                {
                    // 获得追加项 中债务还本支出数据
                    j1_2f1table_nodjlike1 = dalzb.SelectZ14Data_ByDwdmXzhz(
                        DQDM, ZBBase.xxlbdm11, Lsgxdm, ZBBase.lsgxdmlike1,
                        j1_2f1_name, var, Conn,
                        XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS,
                        XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXzhz, GxsxdmXzhz,
                        XxbsXzhz, MzxxXzhz, PhxXzhz, ZHLGXzhz);
                }
                else
                {
                    // 获得追加项 中债务还本支出数据
                    j1_2f1table_nodjlike1 = dalzb.SelectZ14Data_bydwdm(
                        DQDM, ZBBase.xxlbdm11, Lsgxdm, ZBBase.lsgxdmlike1,
                        j1_2f1_name, var, Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
                }
                // One output row per main-query row, in the order the query returned them.
                for (int i = 0; i < j1_2f1table_nodj.Rows.Count; i++)
                {
                    DataRow newRow = dt.NewRow();
                    //序号  
                    newRow["xuhao"] = xuhao;
                    // xuhao starts at 1 on each call, so every table numbers its rows from 1.
                    xuhao++;
                    string dqdm = j1_2f1table_nodj.Rows[i]["dqdm"].ToString();
                    newRow["dqdm"] = dqdm;
                    newRow["lsjbdm"] = lsjbdm;
                    newRow["dwdm"] = j1_2f1table_nodj.Rows[i]["dwdm"];
                    //从财政支出表中获取指标
                    //一般公共预算支出
                    SetRow(newRow, "z05", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_3_1_var));
                    // z06 and z10 come from the second query, not from the main row. If no row
                    // matches this dwdm, both stay unset and drop out of the z03 sum below.
                    if (j1_2f1table_nodjlike1 != null && j1_2f1table_nodjlike1.Rows.Count > 0)
                    {
                        // 地方债券还本支出 归属债务还本支出
                        string rowfilter8 = string.Format(" dwdm='{0}' ", newRow["dwdm"].ToString());
                        // If several rows share the dwdm, only the first one is used.
                        DataRow[] dr2 = j1_2f1table_nodjlike1.Select(rowfilter8);
                        if (dr2 != null && dr2.Length > 0)
                        {
                            // z06 reads the same 3_1 column that z05 read from the main row, but
                            // from the second query's row. Likewise, z10 mirrors z09 on the 5_1
                            // column.
                            SetRow(newRow, "z06", dr2[0], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_3_1_var));
                            SetRow(newRow, "z10", dr2[0], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_5_1_var));
                        }
                    }
                    // The remaining source columns map one to one. z01–z04, z17, z21, z25 and z29
                    // are skipped here because they are derived below.
                    SetRow(newRow, "z07", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_4_1_var));

                    SetRow(newRow, "z08", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_4_2_var));
                    SetRow(newRow, "z09", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_5_1_var));
                    SetRow(newRow, "z11", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_6_1_var));
                    SetRow(newRow, "z12", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_6_2_var));
                    SetRow(newRow, "z13", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_7_1_var));
                    SetRow(newRow, "z14", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_7_2_var));
                    SetRow(newRow, "z15", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_8_1_var));
                    SetRow(newRow, "z16", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_8_2_var));
                    
                    SetRow(newRow, "z18", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_10_1_var));
                    SetRow(newRow, "z19", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_11_1_var));
                    SetRow(newRow, "z20", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_12_1_var));

                    // z23 is filled here, but the z21 subtotal below does not include it.
                    SetRow(newRow, "z22", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_14_1_var));
                    SetRow(newRow, "z23", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_14_2_var));
                    SetRow(newRow, "z24", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_15_1_var));

                    // z27 is filled here, but the z25 subtotal below does not include it.
                    SetRow(newRow, "z26", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_17_1_var));
                    SetRow(newRow, "z27", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_17_2_var));
                    SetRow(newRow, "z28", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_18_1_var));


                    SetRow(newRow, "z30", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_20_1_var));
                    SetRow(newRow, "z31", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_21_1_var));
                    SetRow(newRow, "z32", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_22_1_var));
                    SetRow(newRow, "z33", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_23_1_var));
                    SetRow(newRow, "z34", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_24_1_var));
                    SetRow(newRow, "z35", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_25_1_var));
                    SetRow(newRow, "z36", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_26_1_var));
                    SetRow(newRow, "z37", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_27_1_var));
                    // z38 is filled here, but the z29 subtotal below does not include it.
                    SetRow(newRow, "z38", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(var_j1_2f1_28_1_var));

                    //从支出表中获取的信息计算指标
                    #region
                    //z03 = z06 z08 z10 z12 z14 z16，z02 = z05 z07 z09 z11 z13 z15
                    {                                                                                         
                      
                        int index;                        
                        index = i;
                        if (index != -1)
                        {                            
                            //第03列
                            //z03=z06+z08+z10+z12+z14+z16
                            List<double> temp = new List<double>();
                            // Null columns are skipped rather than treated as zero. For example,
                            // with z06 = 10, z08 null, z10 = 5 and the rest null, the list passed
                            // on is [10, 5].
                            if(!newRow.IsNull("z06")) temp.Add(GetDouble(newRow["z06"]));
                            if (!newRow.IsNull("z08")) temp.Add(GetDouble(newRow["z08"]));
                            if (!newRow.IsNull("z10")) temp.Add(GetDouble(newRow["z10"]));
                            if (!newRow.IsNull("z12")) temp.Add(GetDouble(newRow["z12"]));
                            if (!newRow.IsNull("z14")) temp.Add(GetDouble(newRow["z14"]));
                            if (!newRow.IsNull("z16")) temp.Add(GetDouble(newRow["z16"]));
                            // If all six columns are null, z03 is left unset and later reaches
                            // CompleteRow as an unassigned cell.
                            if (temp.Count > 0)
                            {
                                // z03 must be set before the z04 block reads it.
                                newRow["z03"] = ColumnsPlusResult(temp);
                            }

                            List<double> temp1 = new List<double>();
                            if (!newRow.IsNull("z05")) temp1.Add(GetDouble(newRow["z05"]));
                            if (!newRow.IsNull("z07")) temp1.Add(GetDouble(newRow["z07"]));
                            if (!newRow.IsNull("z09")) temp1.Add(GetDouble(newRow["z09"]));
                            if (!newRow.IsNull("z11")) temp1.Add(GetDouble(newRow["z11"]));
                            if (!newRow.IsNull("z13")) temp1.Add(GetDouble(newRow["z13"]));
                            if (!newRow.IsNull("z15")) temp1.Add(GetDouble(newRow["z15"]));
                            if (temp1.Count > 0)
                            {
                                newRow["z02"] = ColumnsPlusResult(temp1);
                            }
                        }
                    }
                    //z04为总表中的预算支出
                    {
                        List<double> temp = new List<double>();
                        // The list holds z02 then z03 in that order. If z02 is null, z03 becomes
                        // the only operand passed to ColumnsMinusResult.
                        if(!newRow.IsNull("z02")) temp.Add(GetDouble(newRow["z02"]));
                        if (!newRow.IsNull("z03")) temp.Add(GetDouble(newRow["z03"]));

                        if (temp.Count > 0)
                        {
                            newRow["z04"] = ColumnsMinusResult(temp);
                        }
                    }

                    //z17预算支出汇总
                    //z01总计
                    {
                        // z17 is computed before z01, because the z01 block reads it.
                        List<double> temp = new List<double>();
                        if (!newRow.IsNull("z18")) temp.Add(GetDouble(newRow["z18"]));
                        if (!newRow.IsNull("z19")) temp.Add(GetDouble(newRow["z19"]));
                        if (!newRow.IsNull("z20")) temp.Add(GetDouble(newRow["z20"]));

                        if (temp.Count > 0)
                        {
                            newRow["z17"] = ColumnsPlusResult(temp);
                        }

                    }
                    //z01
                    {
                        // This block depends on z02 and z17 from the blocks above. Moving it
                        // earlier would read them while they are still unset.
                        List<double> temp = new List<double>();
                        if (!newRow.IsNull("z02")) temp.Add(GetDouble(newRow["z02"]));
                        if (!newRow.IsNull("z17")) temp.Add(GetDouble(newRow["z17"]));
                        if (temp.Count > 0)
                        {
                            newRow["z01"] = ColumnsPlusResult(temp);
                        }
                    }

                    //z21	政府性基金支出小计
                    {
                        List<double> temp = new List<double>();
                        // Only z22 and z24 go into z21.
                        if (!newRow.IsNull("z22")) temp.Add(GetDouble(newRow["z22"]));
                        if (!newRow.IsNull("z24")) temp.Add(GetDouble(newRow["z24"]));
                        if (temp.Count > 0)
                        {
                            newRow["z21"] = ColumnsPlusResult(temp);
                        }
                    }
                    //z25国有资本经营预算支出小计
                    {
                        List<double> temp = new List<double>();
                        // Only z26 and z28 go into z25.
                        if (!newRow.IsNull("z26")) temp.Add(GetDouble(newRow["z26"]));
                        if (!newRow.IsNull("z28")) temp.Add(GetDouble(newRow["z28"]));
                        if (temp.Count > 0)
                        {
                            newRow["z25"] = ColumnsPlusResult(temp);
                        }
                    }
                    //z29社会保险基金预算支出小计
                    {
                        List<double> temp = new List<double>();
                        // z30 through z37 go into z29; z38 does not.
                        if (!newRow.IsNull("z30")) temp.Add(GetDouble(newRow["z30"]));
                        if (!newRow.IsNull("z31")) temp.Add(GetDouble(newRow["z31"]));
                        if (!newRow.IsNull("z32")) temp.Add(GetDouble(newRow["z32"]));
                        if (!newRow.IsNull("z33")) temp.Add(GetDouble(newRow["z33"]));
                        if (!newRow.IsNull("z34")) temp.Add(GetDouble(newRow["z34"]));
                        if (!newRow.IsNull("z35")) temp.Add(GetDouble(newRow["z35"]));
                        if (!newRow.IsNull("z36")) temp.Add(GetDouble(newRow["z36"]));
                        if (!newRow.IsNull("z37")) temp.Add(GetDouble(newRow["z37"]));
                        if (temp.Count > 0)
                        {
                            newRow["z29"] = ColumnsPlusResult(temp);
                        }
                    }
                    #endregion

                    //凡是不赋值的全部都置零
                    CompleteRow(newRow, Znum);
                    // The row is appended only after CompleteRow, so cells left unset during the
                    // derivations are filled before the row joins dt.
                    dt.Rows.Add(newRow);
                }
            }
            // Reached both after filling rows and when the main query returned nothing.
            return true;
            #endregion
        }
    }
}
