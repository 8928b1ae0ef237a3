/*
 * Builds the indicator z14 summary tables with one row per unit, read straight from source queries
 * rather than from a preloaded table. A static dictionary lists the blocks under "name$code" keys,
 * and a static column list names the source fields every query returns. GetZBData walks the
 * dictionary and calls CreateDataZ once per entry, summed entries included. For each unit,
 * CreateDataZ queries the rows for the entry's Lsgxdm, fills two columns from a second, narrower
 * query, and derives the total columns. Each finished table goes into DataSave under the entry's
 * key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using IxvoLia.DataAccess;
using IxvoLia.Common;
using IxvoLia.Model;
using log4net;
using System.Windows;


namespace IxvoLia.View.Indicators
{
    /// <summary>
    /// 
    /// 
    ///     //  综合14.高等学校学历继续教育招生情况
    /// </summary>
    /// 
    public class Table14Report : ZBBase
    {
        /// <summary>
        /// Shared by all instances. It stays null until the static constructor below assigns it.
        /// </summary>
        protected static Dictionary<string,ZBInfodetial> ZbbuildinfoZlocal;      

        /// <summary>
        /// Arguments pass unchanged to ZBBase.
        /// </summary>
        public Table14Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            this.IndicatorCode ="z14";
            // Points the instance at the shared dictionary, not a copy.
            this.ZbbuildinfoZ=ZbbuildinfoZlocal;
        }
        //  j1_2f1表字段数据筛选条件
        private static List<string> var = new List<string>();
        /// <summary>
        /// 调用的日志记录
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Table14Report));
        /// <summary>
        /// The static field initializer for var runs before this body, so the list already exists
        /// when columns are added to it.
        /// </summary>
        static Table14Report()
        {
            ZbbuildinfoZlocal = null;
            //F.2f1表	普通本科专科共计
           
            //j1_f1.f2f1表：高等教育学历教育招生情况
          
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_3_1_var));
            // The list ends up with 28 source column names, matching the variables read into z05
            // to z38 further down. Both queries in CreateDataZ return only these columns.
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_4_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_4_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_5_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_6_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_6_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_7_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_7_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_8_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_8_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_10_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_11_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_12_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_14_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_14_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_15_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_17_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_17_2_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_18_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_20_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_21_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_22_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_23_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_24_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_25_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_26_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_27_1_var));
            var.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_28_1_var));

          
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();

            // Same layout as the z13 dictionary: direct entries for codes "1" and "2" carry an
            // Lsgxdm filter, and only z14_3 lacks a code "1" entry.
            ZbbuildinfoZlocal.Add("z14_1_1$1", new ZBInfodetial("z14_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z14_1_1$2", new ZBInfodetial("z14_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z14_1_2$1", new ZBInfodetial("z14_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z14_1_2$2", new ZBInfodetial("z14_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z14_2$1", new ZBInfodetial("z14_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z14_2$2", new ZBInfodetial("z14_2", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z14_3$2", new ZBInfodetial("z14_3", "2", ZBBase.lsgxdm25, true));

            // Summed entries list their parts, and each is inserted after every key it names. The
            // list object is reused: it is cleared and refilled for each entry.
            List<string> temtTalenamelist1 = new List<string>();
            temtTalenamelist1.Add("z14_1_1$1");
            temtTalenamelist1.Add("z14_1_1$2");
            ZbbuildinfoZlocal.Add("z14_1_1$0", new ZBInfodetial("z14_1_1", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_1_2$1");
            temtTalenamelist1.Add("z14_1_2$2");
            ZbbuildinfoZlocal.Add("z14_1_2$0", new ZBInfodetial("z14_1_2", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_2$1");
            temtTalenamelist1.Add("z14_2$2");
            ZbbuildinfoZlocal.Add("z14_2$0", new ZBInfodetial("z14_2", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            
            temtTalenamelist1.Add("z14_1_1$1");
            temtTalenamelist1.Add("z14_1_2$1");
            ZbbuildinfoZlocal.Add("z14_1$1", new ZBInfodetial("z14_1", "1", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_1_1$2");
            temtTalenamelist1.Add("z14_1_2$2");
            ZbbuildinfoZlocal.Add("z14_1$2", new ZBInfodetial("z14_1", "2", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_1$1");
            temtTalenamelist1.Add("z14_1$2");
            ZbbuildinfoZlocal.Add("z14_1$0", new ZBInfodetial("z14_1", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_1$1");
            temtTalenamelist1.Add("z14_2$1");
            ZbbuildinfoZlocal.Add("z14$1", new ZBInfodetial("z14", "1", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14_1$2");
            temtTalenamelist1.Add("z14_2$2");
            temtTalenamelist1.Add("z14_3$2");
            // Three parts here against two for z14$1, because z14_3 appears only under code "2".
            ZbbuildinfoZlocal.Add("z14$2", new ZBInfodetial("z14", "2", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z14$1");
            temtTalenamelist1.Add("z14$2");
            ZbbuildinfoZlocal.Add("z14$0", new ZBInfodetial("z14", "0", temtTalenamelist1, false));
            
        }

        /// <summary>
        /// Overrides GetZBData itself, so this report takes no preloading step and has no finally
        /// cleanup. Every entry is passed to CreateDataZ with its own Lsgxdm, whatever its Buildway
        /// flag, and the Addtablename lists are not read here.
        /// </summary>
        public override bool GetZBData()
        {
            try
            {

                DataSave = new Dictionary<string, DataTable>();//数据结果集
                foreach (string item in this.ZbbuildinfoZ.Keys)
                {
                    DataTable drinputtemp = null;//创建一个存放保存结果的虚表
                    // Each table has base.ZColumnCount value columns, and CompleteRow receives the
                    // same count.
                    if (!this.CreateTable(ZbbuildinfoZ[item].Tablenamedetial, base.ZColumnCount, out drinputtemp))
                    {
                        return false;
                    }
                    if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, ZbbuildinfoZ[item].Lsgxdm, base.ZColumnCount, ref drinputtemp))
                    {
                        return false;
                    }
                    if (drinputtemp == null)
                    {
                        return false;
                    }

                    // The key has the same "name$code" form as the dictionary key.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + "$" + ZbbuildinfoZ[item].Lsjbdm, drinputtemp);
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the queries or from row filling are logged, and false is
                // returned.
                log.Error("获取综14表数据出现错误", e);
                return false;
            }
        }

        //计算综14表的数据

        private bool CreateDataZ(string name, string lsjbdm, string Lsgxdm, int number, ref DataTable dt)
        {
            // For region "00" the table is left with no rows but still counts as success, so
            // GetZBData stores an empty table.
            if (RegionCode == "00")
            {
                return true;
            }
            // Township summaries pass the extra division and area arguments. Both paths restrict
            // to school type xxlbdm11 and the given Lsgxdm.
            if (IsTownshipSummary)
            {
                j1_2f1table_nodj = IndicatorDal.SelectData_bydwdm(RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_2f1_name, var, Conn, AdministrativeDivision, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
            }
            else
            {
                j1_2f1table_nodj = IndicatorDal.SelectData_bydwdm(RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_2f1_name, var, Conn);
            }
            // 行修改完色的序号
            int indexR = 1;

            // A null or empty result also returns true with no rows.
            if (j1_2f1table_nodj != null && j1_2f1table_nodj.Rows.Count != 0)
            {
                if (IsTownshipSummary)
                {
                    // This second query adds the lsgxdmlike1 condition. It supplies only z06 and
                    // z10, matched to the main rows by dwdm.
                    j1_2f1table_nodjlike1 = IndicatorDal.SelectZ14Data_bydwdm(RegionCode, ZBBase.xxlbdm11, Lsgxdm, ZBBase.lsgxdmlike1, j1_2f1_name, var, Conn, AdministrativeDivision, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
                }
                else
                {
                    j1_2f1table_nodjlike1 = IndicatorDal.SelectZ14Data_bydwdm(RegionCode, ZBBase.xxlbdm11, Lsgxdm, ZBBase.lsgxdmlike1, j1_2f1_name, var, Conn);
                }
                // Each source row becomes one output row, so xuhao runs 1, 2, 3… in source order.
                for (int i = 0; i < j1_2f1table_nodj.Rows.Count; i++)
                {
                    #region  循环给对应行的列赋值

                    DataRow newrow = dt.NewRow();

                    //序号列

                    newrow["xuhao"] = indexR;
                    // 行修改完色的序号++
                    indexR++;

                    // Region, code and unit come straight from the source row. The unit code is
                    // used next to find its match in the narrower result.
                    string dqdm = j1_2f1table_nodj.Rows[i]["dqdm"].ToString();

                    // 地区代码
                    newrow["dqdm"] = dqdm;

                    // 类型单位
                    newrow["lsjbdm"] = lsjbdm;
                    // 单位代码

                    newrow["dwdm"] = j1_2f1table_nodj.Rows[i]["dwdm"];
                    //招生总数-合计（本科学制五年及以上) 列
                    SetRow(newrow, "z05", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_3_1_var));
                    //招生总数-合计（本科学制五年及以上)-省内生源
                    if (j1_2f1table_nodjlike1 != null && j1_2f1table_nodjlike1.Rows.Count != 0)
                    {
                        // Only the first matching row is used. When no row matches, z06 and z10
                        // stay null and are skipped in the sums below.
                        string dwdmf1f1like = string.Format(" dwdm='{0}' ", newrow["dwdm"].ToString());
                        DataRow[] drf1f1like = j1_2f1table_nodjlike1.Select(dwdmf1f1like);
                       if( drf1f1like!=null&& drf1f1like.Length!=0)
                       {
                        
                         // z06 and z10 take the same variables as z05 and z09, but read from the
                         // narrower result.
                         SetRow(newrow, "z06", drf1f1like[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_3_1_var));
                         SetRow(newrow, "z10", drf1f1like[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_5_1_var));
                      }
                    }
                    //招生总数-合计（本科学制五年及以上)-军内生源
                    SetRow(newrow, "z07", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_4_1_var));
                    //招生总数-合计（本科学制五年及以上)-外省市生源
                    SetRow(newrow, "z08", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_4_2_var));

                    // Every other column copies its variable one-to-one, in the same
                    // column-to-variable pairing the z13 report uses.
                    SetRow(newrow, "z09", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_5_1_var));
                    SetRow(newrow, "z11", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_6_1_var));
                    SetRow(newrow, "z12", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_6_2_var));
                    SetRow(newrow, "z13", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_7_1_var));
                    SetRow(newrow, "z14", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_7_2_var));
                    SetRow(newrow, "z15", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_8_1_var));
                    SetRow(newrow, "z16", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_8_2_var));
                    SetRow(newrow, "z18", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_10_1_var));
                    SetRow(newrow, "z19", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_11_1_var));
                    SetRow(newrow, "z20", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_12_1_var));
                    SetRow(newrow, "z22", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_14_1_var));
                    SetRow(newrow, "z23", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_14_2_var));
                    SetRow(newrow, "z24", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_15_1_var));
                    SetRow(newrow, "z26", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_17_1_var));
                    SetRow(newrow, "z27", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_17_2_var));
                    SetRow(newrow, "z28", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_18_1_var));
                    SetRow(newrow, "z30", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_20_1_var));
                    SetRow(newrow, "z31", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_21_1_var));
                    SetRow(newrow, "z32", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_22_1_var));
                    SetRow(newrow, "z33", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_23_1_var));
                    SetRow(newrow, "z34", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_24_1_var));
                    SetRow(newrow, "z35", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_25_1_var));
                    SetRow(newrow, "z36", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_26_1_var));
                    SetRow(newrow, "z37", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_27_1_var));
                    SetRow(newrow, "z38", j1_2f1table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2f1_28_1_var));

                    //按序号逐行读取行号，根据统计汇总规则进行逐行计算汇总以及差额核查。


                    if (i != -1) //如果不是合计行进行计算
                    {
                        // i starts at 0, so this block runs for every row. Each derived column is
                        // set only when at least one of its inputs is non-null, and null inputs
                        // are left out of the list rather than counted as 0.
                        List<double> listnum = new List<double>();

                        //Z03 = Z06 + Z08 + Z10 + Z12 + Z14 + Z16
                        if (!newrow.IsNull("z06")) listnum.Add(GetDouble(newrow["z06"]));
                        if (!newrow.IsNull("z08")) listnum.Add(GetDouble(newrow["z08"]));
                        if (!newrow.IsNull("z10")) listnum.Add(GetDouble(newrow["z10"]));
                        if (!newrow.IsNull("z12")) listnum.Add(GetDouble(newrow["z12"]));
                        if (!newrow.IsNull("z14")) listnum.Add(GetDouble(newrow["z14"]));
                        if (!newrow.IsNull("z16")) listnum.Add(GetDouble(newrow["z16"]));

                        // z03 sums whichever of z06, z08, z10, z12, z14 and z16 are present. If
                        // z06 and z10 had no match, only the other four can contribute.
                        if (listnum.Count != 0) newrow["z03"] = ColumnsPlusResult(listnum);
                        List<double> listnum1 = new List<double>();

                        //Z02 = Z05 + Z07 + Z09 + Z11 + Z13 + Z15

                        if (!newrow.IsNull("z05")) listnum1.Add(GetDouble(newrow["z05"]));
                        if (!newrow.IsNull("z07")) listnum1.Add(GetDouble(newrow["z07"]));
                        if (!newrow.IsNull("z09")) listnum1.Add(GetDouble(newrow["z09"]));
                        if (!newrow.IsNull("z11")) listnum1.Add(GetDouble(newrow["z11"]));
                        if (!newrow.IsNull("z13")) listnum1.Add(GetDouble(newrow["z13"]));
                        if (!newrow.IsNull("z15")) listnum1.Add(GetDouble(newrow["z15"]));
                        // Must run before z04 and z01, which both read z02.
                        if (listnum1.Count != 0) newrow["z02"] = ColumnsPlusResult(listnum1);

                        List<double> listnum2 = new List<double>();
                        if (!newrow.IsNull("z02")) listnum2.Add(GetDouble(newrow["z02"]));
                        if (!newrow.IsNull("z03")) listnum2.Add(GetDouble(newrow["z03"]));
                        // z02 is added before z03, so the difference is taken in that order. If
                        // one of them is null the list holds only the other.
                        if (listnum2.Count != 0) newrow["z04"] = ColumnsMinusResult(listnum2);

                        List<double> listnum3 = new List<double>();
                        if (!newrow.IsNull("z18")) listnum3.Add(GetDouble(newrow["z18"]));
                        if (!newrow.IsNull("z19")) listnum3.Add(GetDouble(newrow["z19"]));
                        if (!newrow.IsNull("z20")) listnum3.Add(GetDouble(newrow["z20"]));
                        // z17 must be set before z01, which reads it.
                        if (listnum3.Count != 0) newrow["z17"] = ColumnsPlusResult(listnum3);
                        List<double> listnum4 = new List<double>();
                        if (!newrow.IsNull("z02")) listnum4.Add(GetDouble(newrow["z02"]));
                        if (!newrow.IsNull("z17")) listnum4.Add(GetDouble(newrow["z17"]));
                        // z01 combines z02 and z17, following the formula z1 = z2 + z17 that the
                        // z13 report uses.
                        if (listnum4.Count != 0) newrow["z01"] = ColumnsPlusResult(listnum4);

                        List<double> listnum5 = new List<double>();
                        if (!newrow.IsNull("z22")) listnum5.Add(GetDouble(newrow["z22"]));
                        if (!newrow.IsNull("z24")) listnum5.Add(GetDouble(newrow["z24"]));

                        // z23 is not part of z21.
                        if (listnum5.Count != 0) newrow["z21"] = ColumnsPlusResult(listnum5);
                        List<double> listnum6 = new List<double>();
                        if (!newrow.IsNull("z26")) listnum6.Add(GetDouble(newrow["z26"]));
                        if (!newrow.IsNull("z28")) listnum6.Add(GetDouble(newrow["z28"]));

                        // z27 is not part of z25.
                        if (listnum6.Count != 0) newrow["z25"] = ColumnsPlusResult(listnum6);
                        List<double> listnum7 = new List<double>();
                        if (!newrow.IsNull("z30")) listnum7.Add(GetDouble(newrow["z30"]));
                        if (!newrow.IsNull("z31")) listnum7.Add(GetDouble(newrow["z31"]));
                        if (!newrow.IsNull("z32")) listnum7.Add(GetDouble(newrow["z32"]));
                        if (!newrow.IsNull("z33")) listnum7.Add(GetDouble(newrow["z33"]));
                        if (!newrow.IsNull("z34")) listnum7.Add(GetDouble(newrow["z34"]));
                        if (!newrow.IsNull("z35")) listnum7.Add(GetDouble(newrow["z35"]));
                        if (!newrow.IsNull("z36")) listnum7.Add(GetDouble(newrow["z36"]));
                        if (!newrow.IsNull("z37")) listnum7.Add(GetDouble(newrow["z37"]));


                        //Z29 = Z30 + Z31 + Z32 + Z33 + Z34 + Z35 + Z36 + Z37
                        if (listnum7.Count != 0) newrow["z29"] = ColumnsPlusResult(listnum7);

                        // Runs after every derived column is set, with the same column count the
                        // table was created with.
                        CompleteRow(newrow, ZColumnCount);

                        // Rows are appended in source order, matching their xuhao numbers.
                        dt.Rows.Add(newrow);
                    }
                    #endregion

                }
            }
            // Returns true whether or not any rows were produced. Failures surface only as
            // exceptions caught by GetZBData.
            return true;
        }

    }



}
