using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public partial class ZBBase
    {
        /// <summary>
        /// 获取变量对应的字段名
        /// </summary>
        protected static string GetDataColumnNameByVariable(string var)
        {
            // Looks the variable up in the shared mapping. An unknown variable is logged and gives
            // null, which callers then use as a column name.
            if (DJBDataColumnMapping.VariableToDataColumnNameDic.ContainsKey(var))
            {
                return DJBDataColumnMapping.VariableToDataColumnNameDic[var];
            }
            else
            {
                log.Error(string.Format("综表获取字段名{0}失败", var));
                return null;
            }
        }

        #region 方法
        /// <summary>
        /// 添加z4jd相应的z列数据
        /// </summary>
        protected void AddZ4JDDataZColumns()
        {
            // All four table adjustments run only when LevelNumber is -1; at any other level the
            // method changes nothing.
            if (this.LevelNumber == -1)
            {
                // Finds the first row of this table whose xuhao reads "32", rewrites its z05 and
                // the columns derived from it, and stops there.
                DataTable z4jd_1_2_1dt = DataSave["z4jd_1_2$1"];
                // This variable is shared by all four blocks. A table with no matching row passes
                // on the code found in an earlier block, or the empty string if none matched.
                string lsjbdm_z4jd_1_2 = string.Empty;
                for (int i = 0; i < z4jd_1_2_1dt.Rows.Count; i++)
                {
                    if (z4jd_1_2_1dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm_z4jd_1_2 = z4jd_1_2_1dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = z4jd_1_2_1dt.Rows[i]["z05"].ToString();
                        // The new z05 is the old value plus the jb1_1_1 and jb1_3_1 figures, minus
                        // the jb1_2_1 and jb1_4_1 figures, each fetched by SelectJB for DQDM with
                        // "12". Example: 100 + 10 − 4 + 6 − 2 = 110. double.Parse throws if the
                        // cell text is empty or not numeric.
                        z4jd_1_2_1dt.Rows[i]["z05"] = double.Parse(z05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12",Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                                                                        + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // z05 is read again after the write so the derived columns below use the
                        // adjusted value.
                        double z05value = double.Parse(z4jd_1_2_1dt.Rows[i]["z05"].ToString());
                        double Z03 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z03"].ToString());
                        double Z04 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z04"].ToString());
                        double Z06 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z06"].ToString());
                        double Z09 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z09"].ToString());
                        double Z18 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z18"].ToString());
                        double Z26 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z26"].ToString());
                        double Z21 = double.Parse(z4jd_1_2_1dt.Rows[i]["Z21"].ToString());
                        // Z02 = Z03+Z04+z05+Z06+Z09, then Z10 = Z02−Z18, Z13 = z05−Z21 and Z01 =
                        // Z02+Z26. Z01 needs Z02 first. Example: 1+2+110+3+4 gives Z02 120; with
                        // Z18 20, Z21 10 and Z26 5 this gives Z10 100, Z13 100 and Z01 125.
                        double Z02 = Z03 + Z04 + z05value + Z06 + Z09;
                        z4jd_1_2_1dt.Rows[i]["Z02"] = Z02;
                        double Z10 = Z02 - Z18;
                        z4jd_1_2_1dt.Rows[i]["Z10"] = Z10;
                        double Z13 = z05value - Z21;
                        z4jd_1_2_1dt.Rows[i]["Z13"] = Z13;
                        double Z01 = Z02 + Z26;
                        z4jd_1_2_1dt.Rows[i]["Z01"] = Z01;
                        // Only the first matching row is adjusted; any later row with the same
                        // xuhao keeps its values.
                        break;
                    }
                }

                // Runs whether or not a row matched, with whatever lsjbdm value is current.
                AddZ3Rows(ref z4jd_1_2_1dt, lsjbdm_z4jd_1_2);
                // Same steps as above for the second table, but the SelectJB figures are fetched
                // with "22" instead of "12".
                DataTable z4jd_1_2_2dt = DataSave["z4jd_1_2$2"];
                for (int i = 0; i < z4jd_1_2_2dt.Rows.Count; i++)
                {
                    if (z4jd_1_2_2dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm_z4jd_1_2 = z4jd_1_2_2dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = z4jd_1_2_2dt.Rows[i]["z05"].ToString();
                        z4jd_1_2_2dt.Rows[i]["z05"] = double.Parse(z05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                                                                        + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z05value = double.Parse(z4jd_1_2_2dt.Rows[i]["z05"].ToString());
                        double Z03 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z03"].ToString());
                        double Z04 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z04"].ToString());
                        double Z06 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z06"].ToString());
                        double Z09 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z09"].ToString());
                        double Z18 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z18"].ToString());
                        double Z26 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z26"].ToString());
                        double Z21 = double.Parse(z4jd_1_2_2dt.Rows[i]["Z21"].ToString());
                        double Z02 = Z03 + Z04 + z05value + Z06 + Z09;
                        z4jd_1_2_2dt.Rows[i]["Z02"] = Z02;
                        double Z10 = Z02 - Z18;
                        z4jd_1_2_2dt.Rows[i]["Z10"] = Z10;
                        double Z13 = z05value - Z21;
                        z4jd_1_2_2dt.Rows[i]["Z13"] = Z13;
                        double Z01 = Z02 + Z26;
                        z4jd_1_2_2dt.Rows[i]["Z01"] = Z01;
                        break;
                    }
                }
                // The table is passed by ref, so AddZ3Rows works on the DataSave table itself.
                AddZ3Rows(ref z4jd_1_2_2dt, lsjbdm_z4jd_1_2);

                // The "f" tables use the same formulas, but the marked row is the one whose xuhao
                // is "26", and they are passed on to AddZ3FRows.
                DataTable z4jd_1_2f_1dt = DataSave["z4jd_1_2f$1"];
                for (int i = 0; i < z4jd_1_2f_1dt.Rows.Count; i++)
                {
                    if (z4jd_1_2f_1dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm_z4jd_1_2 = z4jd_1_2f_1dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = z4jd_1_2f_1dt.Rows[i]["z05"].ToString();
                        z4jd_1_2f_1dt.Rows[i]["z05"] = double.Parse(z05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn)
                                                                            - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                                                                            + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                                                                            - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        double z05value = double.Parse(z4jd_1_2f_1dt.Rows[i]["z05"].ToString());
                        double Z03 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z03"].ToString());
                        double Z04 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z04"].ToString());
                        double Z06 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z06"].ToString());
                        double Z09 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z09"].ToString());
                        double Z18 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z18"].ToString());
                        double Z26 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z26"].ToString());
                        double Z21 = double.Parse(z4jd_1_2f_1dt.Rows[i]["Z21"].ToString());
                        double Z02 = Z03 + Z04 + z05value + Z06 + Z09;
                        z4jd_1_2f_1dt.Rows[i]["Z02"] = Z02;
                        double Z10 = Z02 - Z18;
                        z4jd_1_2f_1dt.Rows[i]["Z10"] = Z10;
                        double Z13 = z05value - Z21;
                        z4jd_1_2f_1dt.Rows[i]["Z13"] = Z13;
                        double Z01 = Z02 + Z26;
                        z4jd_1_2f_1dt.Rows[i]["Z01"] = Z01;
                        break;
                    }
                }
                AddZ3FRows(ref z4jd_1_2f_1dt, lsjbdm_z4jd_1_2);
                // Second "f" table: xuhao "26" and SelectJB with "22".
                DataTable z4jd_1_2f_2dt = DataSave["z4jd_1_2f$2"];
                for (int i = 0; i < z4jd_1_2f_2dt.Rows.Count; i++)
                {
                    if (z4jd_1_2f_2dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm_z4jd_1_2 = z4jd_1_2f_2dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = z4jd_1_2f_2dt.Rows[i]["z05"].ToString();
                        z4jd_1_2f_2dt.Rows[i]["z05"] = double.Parse(z05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                                                                        + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                                                                        - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z05value = double.Parse(z4jd_1_2f_2dt.Rows[i]["z05"].ToString());
                        double Z03 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z03"].ToString());
                        double Z04 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z04"].ToString());
                        double Z06 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z06"].ToString());
                        double Z09 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z09"].ToString());
                        double Z18 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z18"].ToString());
                        double Z26 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z26"].ToString());
                        double Z21 = double.Parse(z4jd_1_2f_2dt.Rows[i]["Z21"].ToString());
                        double Z02 = Z03 + Z04 + z05value + Z06 + Z09;
                        z4jd_1_2f_2dt.Rows[i]["Z02"] = Z02;
                        double Z10 = Z02 - Z18;
                        z4jd_1_2f_2dt.Rows[i]["Z10"] = Z10;
                        double Z13 = z05value - Z21;
                        z4jd_1_2f_2dt.Rows[i]["Z13"] = Z13;
                        double Z01 = Z02 + Z26;
                        z4jd_1_2f_2dt.Rows[i]["Z01"] = Z01;
                        break;
                    }
                }
                AddZ3FRows(ref z4jd_1_2f_2dt, lsjbdm_z4jd_1_2);
            }
        }

        /// <summary>
        /// 获取表里对应的DataRow
        /// </summary>
        /// <param name="table"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        protected DataRow GetDataRow(DataTable table, string lsgxdm)
        {
            // A null or empty table, or an empty code, gives null without running a query.
            if (table == null || table.Rows.Count == 0 || string.IsNullOrEmpty(lsgxdm))
            {
                return null;
            }

            // Matches the code against the reserved column. Single quotes are doubled so a quote
            // inside the code stays inside the filter literal. When several rows match, the first
            // one returned is used.
            DataRow[] drow = table.Select(string.Format("reserved='{0}'", lsgxdm.Replace("'", "''")));
            if (drow.Length > 0)
            {
                return drow[0];
            }

            return null;
        }

        protected double ToDouble(object obj)
        {
            if (obj is double)
            {
                return (double)obj;
            }
            return Convert.ToDouble(obj);
        }

        protected int ToInt(object obj)
        {
            // A boxed int is unboxed directly. Otherwise Convert.ToInt32 rounds to the nearest
            // even number, for example 2.5 → 2, and throws for DBNull.
            if (obj is int)
            {
                return (int)obj;
            }
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 获取DataRow表里对应的行和值
        /// </summary>
        /// <param name="drow">DataRow对象</param>
        /// <param name="var">这里的variable为变量转换对象的key值，即抄表变量，例如variable=var_jb3_row_2</param>
        /// <returns></returns>
        protected double GetRowData(DataRow drow, string var)
        {
            // A missing row reads as 0, so callers can add up values from rows that may not exist.
            if (drow == null)
            {
                return 0;
            }
            return this.ToDouble(drow[GetDataColumnNameByVariable(var)]);
        }

        /// <summary>
        /// 获取DJDataRow字典中对应的行和值
        /// </summary>
        /// <param name="drname">为DJDataRow字典中的Key值,采用DJB表名$weizhi的形式,例如jb1_3_1$1</param>
        /// <param name="var">这里的variable为变量转换对象的key值，即抄表变量，例如variable=var_jb3_row_2</param>
        /// <returns></returns>
        protected double GetRowData(string drname, string var)
        {
            // The key has the form of a DJB table name plus $position. A missing key or a null
            // entry reads as 0. Otherwise the cell is found through the variable's mapped column
            // name.
            if (this.DJDataRow.ContainsKey(drname) && this.DJDataRow[drname] != null)
            {
                return this.ToDouble((this.DJDataRow[drname])[GetDataColumnNameByVariable(var)]);
            }
            return 0;

        }

        /// <summary>
        ///高层自动根据添加的表生成第一行固定数据的表
        /// </summary>
        /// <param name="name">第1行0级的的名称</param>
        /// <param name="lsjbdm">第一行0级的历史集团代码</param>
        /// <param name="number">以1开始计算的合计列数</param>
        /// <param name="Addtablename">选择添加采用的单位的表名，如z1_1g$1</param>
        /// <param name="dt">生成的dt表</param>
        /// <returns></returns>
        protected bool CreateDataByAdd(string name, string lsjbdm, int number, List<string> Addtablename, ref DataTable dt)
        {
            // The first named table is the base, and its row count sets how many rows are read
            // from every other table. Those tables are read by position, so each needs at least
            // that many rows.
            DataTable tabledate = DataSave[Addtablename[0]];
            int rownum = tabledate.Rows.Count;
            string strcolumn = string.Empty;
            List<Dictionary<int, DataRow>> temp = new List<Dictionary<int, DataRow>>();
            // Each other table is indexed by xuhao so its rows can be matched to base rows
            // whatever their order. A repeated xuhao makes Dictionary.Add throw.
            for (int i = 1; i < Addtablename.Count; i++)
            {
                Dictionary<int, DataRow> templist = new Dictionary<int, DataRow>();
                DataTable table = DataSave[Addtablename[i]];
                for (int j = 0; j < rownum; j++)
                {
                    templist.Add(this.ToInt(table.Rows[j]["xuhao"]), table.Rows[j]);
                }
                temp.Add(templist);
            }

            // One new row is built for each base row, carrying the base row's xuhao and the given
            // lsjbdm.
            for (int i = 0; i < rownum; i++)//首先这里将第一个名字作为启动的 --这个不要求一定需要是空
            {
                DataRow drnew = dt.NewRow();
                int xuhao = this.ToInt(tabledate.Rows[i]["xuhao"]);
                drnew.BeginEdit();
                drnew["xuhao"] = xuhao;
                drnew["dqdm"] = DQDM;
                drnew["lsjbdm"] = lsjbdm;
                drnew["dwdm"] = DWDM;
                double rowsum = 0;
                // Fills z01 up to z{number}, with the column name from the "z{0:D2}" format (j = 3
                // gives "z03"). Each cell is the base value plus the value in the row with the
                // same xuhao in each other table, for example 10 + 5 + 7 = 22. A xuhao missing
                // from any other table throws KeyNotFoundException.
                for (int j = 1; j <= number; j++)
                {
                    rowsum = 0;
                    strcolumn = string.Format("z{0:D2}", j);
                    rowsum = this.ToDouble(tabledate.Rows[i][strcolumn]);
                    for (int k = 0; k < temp.Count; k++)
                    {
                        DataRow table = temp[k][xuhao];
                        rowsum += this.ToDouble(table[strcolumn]);
                    }
                    drnew[strcolumn] = rowsum;
                }
                drnew.EndEdit();
                dt.Rows.Add(drnew);
            }
            // Returns true whenever it finishes without an exception.
            return true;
        }

        /// <summary>
        /// 将DataRow数据相加
        /// </summary>
        /// <param name="drs">DataRow集合</param>
        /// <returns></returns>
        protected DataRow SumDataRow(DataRow[] drs)
        {
            try
            {
                // No rows gives null. A single row is returned as that same row, not a new one, so
                // changes to the result change the source row.
                if (drs.Length == 0)
                {
                    return null;
                }

                if (drs.Length == 1)
                {
                    return drs[0];
                }

                // The sum row is created from the first row's table but never added to it. The
                // other rows are read by the same column names.
                DataRow drnew = drs[0].Table.NewRow();
                DataTable table = drs[0].Table;
                int colLen = table.Columns.Count;
                double sum = 0;
                string colname = string.Empty;
                drnew.BeginEdit();
                int i, j;
                for (i = 0; i < colLen; i++)
                {
                    colname = table.Columns[i].ColumnName;
                    // Only columns starting with "j_" or "calculate", or ending with "_avg", are
                    // summed. Other columns keep the new row's defaults, and _avg columns are
                    // added like the rest.
                    if (colname.StartsWith("j_") || colname.StartsWith("calculate") || colname.EndsWith("_avg"))
                    {
                        sum = 0;
                        for (j = 0; j < drs.Length; j++)
                        {
                            sum += this.ToDouble(drs[j][colname]);
                        }
                        drnew[i] = sum;
                    }
                }
                drnew.EndEdit();
                return drnew;
            }
            catch (Exception ex)
            {
                // Any failure, including a null array or a column missing from one row, is logged
                // and gives null.
                log.Error("多datarow相加出现错误", ex);
                return null;
            }
        }


        /// <summary>
        ///根据添加的表生成固定的表
        /// </summary>
        /// <param name="rowadd">新增行的序号</param>
        /// <param name="lsjbdm">行的历史集团代码</param>
        /// <param name="rownumber">需要的各个行之和</param>
        protected void AddByrow(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)//表的名称和列的名称要一样
        {
            List<DataRow> templist = new List<DataRow>();
            // Collects the existing rows whose xuhao is in rownumber. This happens before the new
            // row is added, so the new row is never part of its own sum.
            for (int i = 0, j = dt.Rows.Count; i < j; i++)
            {
                int xuhao = this.ToInt(dt.Rows[i]["xuhao"]);
                if (rownumber.Contains(xuhao) && rownumber.Contains(xuhao))
                {
                    templist.Add(dt.Rows[i]);
                }
            }
            DataRow drnew = dt.NewRow();
            drnew.BeginEdit();
            drnew["xuhao"] = rowadd;
            drnew["dqdm"] = DQDM;
            drnew["lsjbdm"] = lsjbdm;
            drnew["dwdm"] = DWDM;
            // Assumes five non-z columns, so the remaining count gives z01..zNN. Example: 25
            // columns give z01 to z20.
            int number = dt.Columns.Count - 5;//结果要减去5列
            double rowsum = 0;
            string strcolumn = string.Empty;
            for (int i = 1; i <= number; i++)
            {
                strcolumn = string.Format("z{0:D2}", i);
                rowsum = 0;
                for (int j = 0; j < templist.Count; j++)
                {
                    // Each z column of the new row is the column sum over the selected rows; with
                    // no rows selected, every column is 0.
                    rowsum += this.ToDouble(templist[j][strcolumn]);
                }
                drnew[strcolumn] = rowsum;
            }
            drnew.EndEdit();
            // The new row is appended at the end of the table, not placed by xuhao.
            dt.Rows.Add(drnew);
        }

        /// <summary>
        /// 根据添加的表更新对应的列值
        /// </summary>
        /// <param name="rowadd"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="rownumber"></param>
        protected void UpdateByrow(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {

            int number = dt.Columns.Count - 5;//结果要减去5列
            double rowsum = 0;
            string strcolumn = string.Empty;
            DataRow drnew = null;
            List<DataRow> templist = new List<DataRow>();
            // One pass finds the target row (the last row whose xuhao equals rowadd) and the
            // source rows. If the target is also listed in rownumber, its old value is included in
            // the sum.
            for (int i = 0, j = dt.Rows.Count; i < j; i++)
            {
                int xuhao = this.ToInt(dt.Rows[i]["xuhao"]);
                if (xuhao == rowadd)
                {
                    drnew = dt.Rows[i];
                }

                if (rownumber.Contains(xuhao))
                {
                    templist.Add(dt.Rows[i]);
                }

            }
            // Throws NullReferenceException when no row has xuhao equal to rowadd.
            drnew.BeginEdit();
            for (int i = 1; i <= number; i++)
            {
                strcolumn = string.Format("z{0:D2}", i);
                rowsum = 0;
                for (int j = 0; j < templist.Count; j++)
                {
                    rowsum += this.ToDouble(templist[j][strcolumn]);
                }
                // Overwrites each z column of the existing row; no row is added.
                drnew[strcolumn] = rowsum;
            }
            drnew.EndEdit();
        }

        /// <summary>
        /// 增加一行，各z列为result
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="result">数据</param>
        protected bool Addrow(ref DataTable dt, double[] result, string lsjbdm, int xuhao)
        {
            DataRow drnew = dt.NewRow();
            drnew.BeginEdit();
            drnew["xuhao"] = xuhao;
            drnew["dqdm"] = DQDM;
            drnew["lsjbdm"] = lsjbdm;
            drnew["dwdm"] = DWDM;
            string strcolumn = string.Empty;
            // Starts at index 1, so result[0] is never written and result[i] goes to z{i:D2]. A
            // result of length n fills z01 to z(n−1).
            for (int i = 1; i < result.Length; i++)
            {
                strcolumn = string.Format("z{0:D2}", i);
                // For tables whose name starts with "z6", z01 to z09 are stored as they are and
                // z10 onward are divided by 100. Every other table divides all columns, for
                // example 2500 → 25.
                if (dt.TableName.StartsWith("z6"))
                {
                    if (i <= 9)
                    {
                        drnew[strcolumn] = result[i];
                    }
                    else
                    {
                        drnew[strcolumn] = result[i] / 100d;
                    }
                }
                else
                {
                    drnew[strcolumn] = result[i] / 100d;
                }
            }
            drnew.EndEdit();
            dt.Rows.Add(drnew);

            // Always returns true once the row is added.
            return true;
        }

        /// <summary>
        /// 响应的将datatable中的响应的DataRow赋值以改变大数据显示方式
        /// </summary>
        /// <param name="re"></param>前一个DataRow
        /// <param name="rownamere"></param>前一个列名称
        /// <param name="dt"></param> 后一个DataRow
        /// <param name="rowname"></param>后一个列名称
        protected void SetRow(DataRow re, string rownamere, DataRow dt, string rowname)
        {
            // A missing source row or a null source cell makes the target cell DEF_DATA.
            if (dt != null && !dt.IsNull(rowname))
            {
                if (ZBBH.StartsWith("z9") || ZBBH.StartsWith("z8_1")) //不同表的差别
                {
                    if (rownamere == "z01")
                    {
                        re[rownamere] = dt[rowname];
                    }
                    else
                    {
                        re[rownamere] = this.ToDouble(dt[rowname]) / 100d;
                    }
                }
                else if (ZBBH.StartsWith("z8_2"))
                {
                    if (rownamere == "z01" || rownamere == "z11" || rownamere == "z12" ||
                                rownamere == "z13" || rownamere == "z14" || rownamere == "z15" ||
                                rownamere == "z16" || rownamere == "z17" || rownamere == "z18" ||
                                rownamere == "z19" || rownamere == "z20" || rownamere == "z21" ||
                                rownamere == "z22" || rownamere == "z23" || rownamere == "z24" ||
                                rownamere == "z25")
                    {
                        re[rownamere] = dt[rowname];
                    }
                    else
                    {
                        re[rownamere] = this.ToDouble(dt[rowname]) / 100d;
                    }
                }
                else if (ZBBH.StartsWith("z10"))
                {
                    if (rownamere == "z05" || rownamere == "z06" || rownamere == "z07")
                    {
                        re[rownamere] = dt[rowname];
                    }
                    else
                    {
                        re[rownamere] = this.ToDouble(dt[rowname]) / 100d;
                    }
                }
                else
                {
                    // For any other ZBBH prefix, every column is scaled by 100.
                    re[rownamere] = this.ToDouble(dt[rowname]) / 100d;
                }
            }
            else
            {
                re[rownamere] = DataBuild.DEF_DATA;
            }
        }

        /// <summary>
        /// Writes the value divided by 100 into the named column inside one edit, for example 1234
        /// → 12.34.
        /// </summary>
        protected void SetRow(DataRow re, string rownamere, double values)
        {
            re.BeginEdit();
            if (!string.IsNullOrEmpty(values.ToString()))
            {
                re[rownamere] = values / 100d;
            }
            else
            {
                re[rownamere] = DataBuild.DEF_DATA;
            }
            re.EndEdit();
        }
        /// <summary>
        /// 选择相应的DataRow
        /// </summary>
        /// <param name="dt">表格</param>
        /// <param name="linenum">行编码</param>
        protected DataRow SelectDataTable(DataTable dt, string linenum, string dqdmsign = null)
        {
            DataRow drnew = null;
            // Returns the first row whose xuhao text equals linenum, or null if none does.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (linenum == dt.Rows[i]["xuhao"].ToString())
                {
                    // A null, empty or whitespace-only dqdmsign means no area filter. Otherwise
                    // the row's dqdm must equal dqdmsign exactly, untrimmed, and rows that differ
                    // are skipped.
                    if (dqdmsign != null && dqdmsign != string.Empty && dqdmsign.Trim().Length != 0)
                    {
                        if (dqdmsign == dt.Rows[i]["dqdm"].ToString())
                        {
                            drnew = dt.Rows[i];
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        drnew = dt.Rows[i];
                        break;
                    }

                }
            }
            return drnew;
        }

        /// <summary>
        /// 获取的Object转化的数值，为null时返回0
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected double GetDouble(object obj)
        {
            return obj == null ? 0 : this.ToDouble(obj);
        }

        /// <summary>
        /// 求Columns(列表)的和
        /// </summary>
        /// <param name="columnValues">columns的values</param>
        /// <returns></returns>
        protected double ColumnsPlusResult(List<double> columnValues)
        {
            // A null or empty list sums to 0.
            if (columnValues == null || columnValues.Count == 0)
            {
                return 0;
            }
            double result = 0;
            foreach (double v in columnValues)
            {
                result += v;
            }
            return result;
        }

        /// <summary>
        /// 求Columns(列表)的差
        /// </summary>
        /// <param name="columnValues">columns的values</param>
        /// <returns></returns>
        protected double ColumnsMinusResult(List<double> columnValues)
        {
            if (columnValues == null || columnValues.Count == 0)
            {
                return 0;
            }
            // Subtracts every later value from the first, for example [10, 3, 2] → 5. A single
            // value is returned as it is, and a null or empty list gives 0.
            double result = columnValues[0];
            for (int i = 1; i < columnValues.Count; i++)
            {
                result = result - columnValues[i];
            }
            return result;
        }

        /// <summary>
        /// 对一行记录补全以填补之前相加为空的结果
        /// </summary>
        /// <param name="row"></param>
        /// <param name="Endnum"></param>
        protected void CompleteRow(DataRow row, int Endnum)
        {
            string strcolumn = string.Empty;
            row.BeginEdit();
            // Fills only the null cells from z01 to z{Endnum} with DEF_DATA and leaves existing
            // values alone. An Endnum of 0 or less changes nothing.
            for (int i = 1; i <= Endnum; i++)
            {
                strcolumn = string.Format("z{0:D2}", i);
                if (row.IsNull(strcolumn))
                {
                    row[strcolumn] = DataBuild.DEF_DATA;
                }
            }
            row.EndEdit();
        }

        #endregion


    }
}
