/*
 * Shared helpers for the summary-table calculations of ZBBase. They find rows in the DataTables
 * held in DataSave by xuhao, reserved code or region, and read cell values by turning a variable
 * name into a column name through the static dictionary in DJBDataColumnMapping. They also build
 * or overwrite summary rows by adding the z01..zNN columns of several rows or tables, scaling
 * values by 1/100 where the table or indicator rules call for it. GetDJBDataColumnName must fill
 * that dictionary before any variable lookup. Until then the dictionary is null and
 * GetDataColumnNameByVariable would throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Zbinfor;
using log4net;
using IxvoLia.View.buildforms;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.View.Indicators
{    
    //综表类的计算基类
    public partial class ZBBase
    {
        #region 综表基类

        #region z4jd中z3中插入过来的行中，需要有jb1中的行
        /// <summary>
        /// Only when LevelNumber is -1, this works on four z4jd tables: the two "z4jd_1_2" tables
        /// and the two "z4jd_1_2f" tables. In each it adjusts one row and then hands the table to
        /// AddZ3Rows or AddZ3FRows together with that row's lsjbdm. If no row matches, lsjbdm keeps
        /// the previous table's value (empty for the first table).
        /// </summary>
        protected void AddZ4JDDataZColumns()
        {
            if (this.LevelNumber == -1)
            {
                //由JBLIB带过来的变量，用来做"Z3"直接相加
                string lsjbdm = string.Empty;
                // The "$1" tables are adjusted with SelectJB figures fetched with "12", and the
                // "$2" tables with "22".
                DataTable lstb = this.DataSave["z4jd_1_2$1"];
                for (int i = 0; i < lstb.Rows.Count; i++)
                {
                    // The match is an exact string match on xuhao, so "32" must be stored without
                    // padding or decimals.
                    if (lstb.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = (lstb.Rows[i]["lsjbdm"].ToString());
                        string s_z05 = string.Empty;
                        s_z05 = lstb.Rows[i]["z05"].ToString();
                        // The new z05 is the old z05 plus jb1_1 minus jb1_2 plus jb1_3 minus
                        // jb1_4. Each term is read through SelectJB for this region, with the
                        // column name resolved from the variable. double.Parse throws if the
                        // stored z05 is empty or not numeric.
                        lstb.Rows[i]["z05"] = (
                            double.Parse(s_z05)//累加额
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn)
                            );
                        //z05,z02
                        double z05 = double.Parse(lstb.Rows[i]["z05"].ToString());
                        // z05 is read back after the write, so Z02 and Z13 use the adjusted value.
                        // The mixed "z05"/"Z05" spellings reach the same column because DataTable
                        // column lookup falls back to a case-insensitive match.
                        double z03 = double.Parse(lstb.Rows[i]["Z03"].ToString());
                        double z04 = double.Parse(lstb.Rows[i]["Z04"].ToString());
                        double z06 = double.Parse(lstb.Rows[i]["Z06"].ToString());
                        double z09 = double.Parse(lstb.Rows[i]["Z09"].ToString());
                        double z18 = double.Parse(lstb.Rows[i]["Z18"].ToString());
                        double z26 = double.Parse(lstb.Rows[i]["Z26"].ToString());
                        double z21 = double.Parse(lstb.Rows[i]["Z21"].ToString());
                        // Example: Z03=1, Z04=2, Z05=3, Z06=4, Z09=5 gives Z02=15. With Z18=6,
                        // Z10=9; with Z26=10, Z01=25; with Z21=1, Z13=2.
                        double z02 = (z03 + z04 + z05 + z06 + z09);
                        lstb.Rows[i]["Z02"] = z02;
                        //z10
                        double z10 = (z02 - z18);
                        lstb.Rows[i]["Z10"] = z10;
                        //z13
                        double z13 = (z05 - z21);
                        lstb.Rows[i]["Z13"] = z13;
                        //z01
                        double z01 = (z02 + z26);
                        lstb.Rows[i]["Z01"] = z01;
                        // Only the first row with the wanted xuhao is adjusted; any later
                        // duplicates are left as they are.
                        break;
                    }
                }
                // The table goes in by ref, so the rows AddZ3Rows adds land in the same table that
                // DataSave holds.
                AddZ3Rows(ref lstb, lsjbdm);
                // Same steps as above for the "$2" table, with "22" in place of "12".
                lstb = this.DataSave["z4jd_1_2$2"];
                for (int i = 0; i < lstb.Rows.Count; i++)
                {
                    if (lstb.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = (lstb.Rows[i]["lsjbdm"].ToString());
                        string s_z05 = string.Empty;
                        s_z05 = lstb.Rows[i]["z05"].ToString();
                        lstb.Rows[i]["z05"] = (
                            double.Parse(s_z05)//累加额
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn)
                            );
                        //z05,z02
                        double z05 = double.Parse(lstb.Rows[i]["z05"].ToString());
                        double z03 = double.Parse(lstb.Rows[i]["Z03"].ToString());
                        double z04 = double.Parse(lstb.Rows[i]["Z04"].ToString());
                        double z06 = double.Parse(lstb.Rows[i]["Z06"].ToString());
                        double z09 = double.Parse(lstb.Rows[i]["Z09"].ToString());
                        double z18 = double.Parse(lstb.Rows[i]["Z18"].ToString());
                        double z26 = double.Parse(lstb.Rows[i]["Z26"].ToString());
                        double z21 = double.Parse(lstb.Rows[i]["Z21"].ToString());
                        double z02 = (z03 + z04 + z05 + z06 + z09);
                        lstb.Rows[i]["Z02"] = z02;
                        //z10
                        double z10 = (z02 - z18);
                        lstb.Rows[i]["Z10"] = z10;
                        //z13
                        double z13 = (z05 - z21);
                        lstb.Rows[i]["Z13"] = z13;
                        //z01
                        double z01 = (z02 + z26);
                        lstb.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                AddZ3Rows(ref lstb, lsjbdm);
                // The "f" tables key on xuhao "26" instead of "32" and are passed to AddZ3FRows
                // instead of AddZ3Rows.
                lstb = this.DataSave["z4jd_1_2f$1"];
                for (int i = 0; i < lstb.Rows.Count; i++)
                {
                    if (lstb.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = (lstb.Rows[i]["lsjbdm"].ToString());
                        string s_z05 = string.Empty;
                        s_z05 = lstb.Rows[i]["z05"].ToString();
                        lstb.Rows[i]["z05"] = (
                            double.Parse(s_z05)//累加额
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn)
                            );
                        //z05,z02
                        double z05 = double.Parse(lstb.Rows[i]["z05"].ToString());
                        double z03 = double.Parse(lstb.Rows[i]["Z03"].ToString());
                        double z04 = double.Parse(lstb.Rows[i]["Z04"].ToString());
                        double z06 = double.Parse(lstb.Rows[i]["Z06"].ToString());
                        double z09 = double.Parse(lstb.Rows[i]["Z09"].ToString());
                        double z18 = double.Parse(lstb.Rows[i]["Z18"].ToString());
                        double z26 = double.Parse(lstb.Rows[i]["Z26"].ToString());
                        double z21 = double.Parse(lstb.Rows[i]["Z21"].ToString());
                        double z02 = (z03 + z04 + z05 + z06 + z09);
                        lstb.Rows[i]["Z02"] = z02;
                        //z10
                        double z10 = (z02 - z18);
                        lstb.Rows[i]["Z10"] = z10;
                        //z13
                        double z13 = (z05 - z21);
                        lstb.Rows[i]["Z13"] = z13;
                        //z01
                        double z01 = (z02 + z26);
                        lstb.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                AddZ3FRows(ref lstb, lsjbdm);
                // Same steps as the previous block, with "22" for the "$2" table.
                lstb = this.DataSave["z4jd_1_2f$2"];
                for (int i = 0; i < lstb.Rows.Count; i++)
                {
                    if (lstb.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = (lstb.Rows[i]["lsjbdm"].ToString());
                        string s_z05 = string.Empty;
                        s_z05 = lstb.Rows[i]["z05"].ToString();
                        lstb.Rows[i]["z05"] = (
                            double.Parse(s_z05)//累加额
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)
                            + this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)
                            - this.IndicatorDal.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn)
                            );
                        //z05,z02
                        double z05 = double.Parse(lstb.Rows[i]["z05"].ToString());
                        double z03 = double.Parse(lstb.Rows[i]["Z03"].ToString());
                        double z04 = double.Parse(lstb.Rows[i]["Z04"].ToString());
                        double z06 = double.Parse(lstb.Rows[i]["Z06"].ToString());
                        double z09 = double.Parse(lstb.Rows[i]["Z09"].ToString());
                        double z18 = double.Parse(lstb.Rows[i]["Z18"].ToString());
                        double z26 = double.Parse(lstb.Rows[i]["Z26"].ToString());
                        double z21 = double.Parse(lstb.Rows[i]["Z21"].ToString());
                        double z02 = (z03 + z04 + z05 + z06 + z09);
                        lstb.Rows[i]["Z02"] = z02;
                        //z10
                        double z10 = (z02 - z18);
                        lstb.Rows[i]["Z10"] = z10;
                        //z13
                        double z13 = (z05 - z21);
                        lstb.Rows[i]["Z13"] = z13;
                        //z01
                        double z01 = (z02 + z26);
                        lstb.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                AddZ3FRows(ref lstb, lsjbdm);

            }
        }
        #endregion


        #region 获取表中指定的DataRow（添加Z3，Z3F使用）

        //在表中权根据关系代码找到对应的行
        protected DataRow GetDataRow(DataTable table, string lsgxdm)
        {
            // A null or empty table, or an empty code, yields null without querying.
            if (table == null || table.Rows.Count == 0 || string.IsNullOrEmpty(lsgxdm))
                return null;
            // Matches on the reserved column, and single quotes are doubled so the filter
            // expression stays valid. For example "a'b" becomes reserved='a''b'. Only the first
            // match is returned.
            DataRow[] drs = table.Select(string.Format("reserved='{0}'", lsgxdm.Replace("'", "''")));
            if (drs.Length > 0)
            {
                return drs[0];
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 获取表中指定的原始表中的行对应值

        protected double ToDouble(object obj)
        {
            if (obj is System.Double)
                return (double)obj;
            else
                return Convert.ToDouble(obj);
        }

        protected int ToInt(object obj)
        {
            if (obj is int)
                return (int)obj;
            else
                return Convert.ToInt32(obj);
        }

        //取得drrow中变量var对应的datarow中的值，如果drow为空，则返回0
        protected double GetRowData(DataRow drow, string var)
        {
            // A missing row counts as 0 so callers can add terms without null checks.
            if (drow == null)
                return 0.0;
            // The column comes from the variable mapping, so the variable must be registered by
            // GetDJBDataColumnName.
            return ToDouble(drow[GetDataColumnNameByVariable(var)]);
        }
        //取得drname所对应的datarow中变量var对应的datarow中的值，如果drow为空，则返回0
        protected double GetRowData(string drname, string var)
        {
            // Looks the row up by name in DJDataRow. An absent key or a null entry both give 0.
            if (this.DJDataRow.ContainsKey(drname) && this.DJDataRow[drname] != null)
                return ToDouble(this.DJDataRow[drname][GetDataColumnNameByVariable(var)]);
            return 0.0;
        }

        /// <summary>
        /// Builds one new row in dt for each row of the first table named in Addtablename. Each
        /// z01..z{number} column is the sum of that column across all named tables, matched by
        /// xuhao. Example: number=2, first table xuhao 5 has z01=2, and a second table's xuhao 5
        /// row has z01=3, so the new xuhao 5 row gets z01=5. The other tables need at least as many
        /// rows as the first, unique xuhao values, and every xuhao of the first table, otherwise
        /// indexing, Dictionary.Add or the lookup throws. The method returns true whenever it
        /// completes.
        /// </summary>
        protected bool CreateDataByAdd(string name, string lsjbdm, int number, List<string> Addtablename, ref DataTable dt)
        {
            DataTable mainTable = DataSave[Addtablename[0]];//第一个结果的原始表
            int rowNumber = mainTable.Rows.Count;//行数
            string columnName = string.Empty;//列名
            List<Dictionary<int, DataRow>> list = new List<Dictionary<int, DataRow>>();
            // Starts at index 1 because index 0 is the main table, which supplies the starting
            // values and row order.
            for (int i = 1; i < Addtablename.Count; i++)//第二个结果原始表开始
            {
                Dictionary<int, DataRow> mData = new Dictionary<int, DataRow>();
                DataTable mTable = DataSave[Addtablename[i]];
                for (int j = 0; j < rowNumber; j++)
                {
                    // Reads only the first rowNumber rows of each extra table, indexed by xuhao
                    // for direct lookup below.
                    mData.Add(Convert.ToInt32(mTable.Rows[j]["xuhao"]), mTable.Rows[j]);
                }
                list.Add(mData);
            }

            for (int j = 0; j < rowNumber; j++)
            {
                DataRow newrow = dt.NewRow();
                // The main table's xuhao both labels the new row and keys the lookup into every
                // other table.
                int rowNumds = Convert.ToInt32(mainTable.Rows[j]["xuhao"]);
                newrow.BeginEdit();
                newrow["xuhao"] = rowNumds;
                newrow["dqdm"] = RegionCode;
                newrow["lsjbdm"] = lsjbdm;
                newrow["dwdm"] = UnitCode;
                double value = 0;
                for (int j1 = 1; j1 <= number; j1++)
                {
                    value = 0;
                    // "z{0:D2}" pads to two digits, so j1=1 gives "z01" and j1=12 gives "z12".
                    columnName = string.Format("z{0:D2}", j1);
                    value = Convert.ToDouble(mainTable.Rows[j][columnName]);
                    for (int lcount = 0; lcount < list.Count; lcount++)
                    {
                        // Throws KeyNotFoundException if this table has no row with the same
                        // xuhao.
                        DataRow onerow = list[lcount][rowNumds];
                        value += Convert.ToDouble(onerow[columnName]);
                    }
                    newrow[columnName] = value;
                }
                newrow.EndEdit();
                dt.Rows.Add(newrow);
            }
            return true;
        }


        //相同行的多个datarow相加，前提3中原因，列数一致，首行都是xuhao，列名相同；
        //三个datarow如果一个包含另外一个，相当于datatable中批量计算的结果
        protected DataRow SumDataRow(DataRow[] drs)
        {
            // Adds several rows of the same table column by column. An empty array gives null, and
            // a single row is returned as that same instance. Otherwise a new detached row is
            // created from the first row's table and is not added to it. Any exception is logged
            // and turned into null.
            try
            {
                if (drs.Length == 0)
                    return null;
                else if (drs.Length == 1)
                    return drs[0];
                //取第一个作为数据模板
                DataRow drNew = drs[0].Table.NewRow();
                DataTable dataTable = drs[0].Table;
                int iColumn = dataTable.Columns.Count;
                double sum = 0;
                string columnname = string.Empty;
                drNew.BeginEdit();
                for (int i = 0; i < iColumn; i++)
                {
                    columnname = dataTable.Columns[i].ColumnName;
                    // Only columns whose names start with "j_" or "calculate" or end with "_avg"
                    // are summed. Every other column of the new row keeps its default value.
                    if (columnname.StartsWith("j_") || columnname.StartsWith("calculate") || columnname.EndsWith("_avg"))
                    {
                        sum = 0;
                        for (int j = 0; j < drs.Length; j++)
                        {
                            sum += ToDouble(drs[j][columnname]);
                        }
                        // Example: three rows with j_a values 1, 2 and 4 give j_a = 7.
                        drNew[i] = sum;
                    }
                }
                drNew.EndEdit();
                return drNew;
            }
            catch (Exception ex)
            {
                log.Error("多datarow相加出现错误", ex);
                return null;
            }
        }
        /// <summary>
        /// 给某一综表的指定行插入行
        /// </summary>
        /// <param name="dt">综表</param>
        /// <param name="rowadd">插入的行数</param>
        /// <param name="lsjbdm">对应的历史级别代码</param>
        /// <param name="rownumber">安装插入行的参考行</param>
        protected void AddByrow(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {
            // Sums the z columns of every row whose xuhao is listed in rownumber. The result is
            // appended as a new row with xuhao rowadd, placed at the end of the table. With no
            // matching rows the new row holds zeros.
            List<DataRow> AddList = new List<DataRow>();
            for (int i = 0, count = dt.Rows.Count; i < count; i++)
            {

                int xuhao = Convert.ToInt32(dt.Rows[i]["xuhao"]);
                if (rownumber.Contains(xuhao) && rownumber.Contains(xuhao))
                {
                    AddList.Add(dt.Rows[i]);
                }
            }
            DataRow addrow = dt.NewRow();
            addrow.BeginEdit();
            addrow["xuhao"] = rowadd;
            addrow["dqdm"] = RegionCode;
            addrow["lsjbdm"] = lsjbdm;
            addrow["dwdm"] = UnitCode;
            // The number of z columns is the column count minus five non-z columns. For example,
            // 30 columns give z01..z25, and every one of those names must exist.
            int temcount = (dt.Columns.Count - 5);
            double value = 0;
            string tem = string.Empty;
            for (int i = 1; i <= temcount; i++)
            {
                tem = string.Format("z{0:D2}", i);
                value = 0;
                for (int j = 0; j < AddList.Count; j++)
                {
                    value += Convert.ToDouble(AddList[j][tem]);
                }
                addrow[tem] = value;
            }
            addrow.EndEdit();
            // The new row is added after the scan, so it is never counted among its own sources.
            dt.Rows.Add(addrow);
        }
        protected void UpdateByrow(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {
            // Like AddByrow, but overwrites the existing row whose xuhao equals rowadd. If several
            // rows share that xuhao, the last one is used. If none does, updaterow stays null and
            // BeginEdit throws.
            int temcount = (dt.Columns.Count - 5);
            double value = 0;
            string tem = string.Empty;
            DataRow updaterow = null;
            List<DataRow> AddList = new List<DataRow>();
            for (int i = 0, count = dt.Rows.Count; i < count; i++)
            {

                int xuhao = Convert.ToInt32(dt.Rows[i]["xuhao"]);
                if (xuhao == rowadd)
                {
                    updaterow = dt.Rows[i];
                }
                // If rowadd is itself in rownumber, its current values are collected before they
                // are overwritten and therefore count toward the new total.
                if (rownumber.Contains(xuhao))
                {
                    AddList.Add(dt.Rows[i]);
                }


            }

            updaterow.BeginEdit();
            for (int i = 1; i <= temcount; i++)
            {
                tem = string.Format("z{0:D2}", i);
                value = 0;
                for (int j = 0; j < AddList.Count; j++)
                {
                    value += Convert.ToDouble(AddList[j][tem]);
                }
                updaterow[tem] = value;
            }
            updaterow.EndEdit();
        }
        /// <summary>
        /// 将结果数组作为新行添加到综表
        /// </summary>
        /// <param name="dt">综表</param>
        /// <param name="result">结果数组，下标从1开始对应列</param>
        /// <param name="lsjbdm">对应的历史级别代码</param>
        /// <param name="xuhao">新行的序号</param>
        protected bool Addrow(ref DataTable dt, double[] result, string lsjbdm, int xuhao)
        {
            // result[i] fills column z{i}, and index 0 is never read. Example: result[3]=250
            // stores 2.5 in z03 of a non-z6 table.
            DataRow newrow = dt.NewRow();
            newrow.BeginEdit();
            newrow["xuhao"] = xuhao;
            newrow["dqdm"] = RegionCode;
            newrow["lsjbdm"] = lsjbdm;
            newrow["dwdm"] = UnitCode;
            string columnName = string.Empty;
            // The loop stops at result.Length-1, so a result of length 13 fills z01..z12.
            for (int i = 1; i < result.Length; i++)
            {
                columnName = string.Format("z{0:D2}", i);
                // For tables whose name starts with "z6", only columns z01..z09 keep raw values.
                // From z10 on they are divided by 100 like every other table's values, so
                // result[10]=250 still becomes 2.5.
                if (dt.TableName.StartsWith("z6") && i <= 9)
                {
                    newrow[columnName] = result[i];
                }
                else
                {
                    newrow[columnName] = result[i] / 100.0;
                }
            }
            newrow.EndEdit();
            dt.Rows.Add(newrow);
            return true;
        }

        #endregion

        /// <summary>
        /// 根据变量获取datatable型对应的列数名称-基表专用
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        protected static string GetDataColumnNameByVariable(string var)
        {
            // Static lookup through the shared mapping. An unknown variable is logged and gives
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
        /// <summary>
        /// ============参照基表的SetRow函数，根据数据Open的方式得到生成的综表Datarow的数据=============
        /// </summary>
        /// <param name="nowRow">生成的综表datarow</param>
        /// <param name="rownamere">综表datarow的列名</param>
        /// <param name="dr">原始datarow</param>
        /// <param name="rownamedr">原始datarow的列名</param>
        protected void SetRow(DataRow nowRow, string rownamere, DataRow dr, string rownamedr)
        {
            // Copies one value from a source row into the summary row. A missing source row or a
            // DBNull value is written as DataBuild.DEF_DATA. Otherwise, whether the value is
            // copied raw or divided by 100 depends on the IndicatorCode prefix and the target
            // column. Example: source 1234 into z02 under a "z9" indicator stores 12.34.
            if (dr != null && !dr.IsNull(rownamedr))
            {
                // For "z9" and "z8_1" indicators only z01 stays raw.
                if (IndicatorCode.StartsWith("z9") || IndicatorCode.StartsWith("z8_1"))
                {
                    if (rownamere == "z01")
                    {
                        nowRow[rownamere] = dr[rownamedr];
                    }
                    else
                    {
                        nowRow[rownamere] = Convert.ToDouble(dr[rownamedr]) / 100;
                    }
                }
                else if (IndicatorCode.StartsWith("z8_2"))//z8_2总表特殊处理
                {//z8_2总表的列名和z8_3（z8_1），z8_4（z9），z8_5（z10）的列名正好相反
                    // For "z8_2" indicators, z01 and z11..z25 stay raw and the remaining columns
                    // are divided by 100.
                    if (rownamere == "z01" || rownamere == "z11" || rownamere == "z12" ||
                        rownamere == "z13" || rownamere == "z14" || rownamere == "z15" ||
                        rownamere == "z16" || rownamere == "z17" || rownamere == "z18" ||
                        rownamere == "z19" || rownamere == "z20" || rownamere == "z21" ||
                        rownamere == "z22" || rownamere == "z23" || rownamere == "z24" ||
                        rownamere == "z25")
                    {
                        nowRow[rownamere] = dr[rownamedr];
                    }
                    else
                    {
                        nowRow[rownamere] = Convert.ToDouble(dr[rownamedr]) / 100;
                    }
                }
                else if (IndicatorCode.StartsWith("z10"))//z10专用
                {
                    // For "z10" indicators only z05, z06 and z07 stay raw.
                    if (rownamere == "z05" || rownamere == "z06" || rownamere == "z07")
                    {
                        nowRow[rownamere] = dr[rownamedr];
                    }
                    else
                    {
                        nowRow[rownamere] = Convert.ToDouble(dr[rownamedr]) / 100;
                    }
                }
                else
                {
                    nowRow[rownamere] = Convert.ToDouble(dr[rownamedr]) / 100;
                }
            }//如果数据库为null或者对应的原始表中没有改行改列,则直接设为null
            else
            {
                nowRow[rownamere] = DataBuild.DEF_DATA;
            }
        }
        /// <summary>
        /// Writes values/100 into the named column inside its own edit block. Example: 50 is stored
        /// as 0.5.
        /// </summary>
        protected void SetRow(DataRow re, string rownamere, double values)
        {
            re.BeginEdit();
            if (!string.IsNullOrEmpty(values.ToString()))
            {
                re[rownamere] = values / 100.0;
            }
            else
            {
                re[rownamere] = DataBuild.DEF_DATA;
            }
            re.EndEdit();
        }
        #region 从根据对应明细表得到的DataTable类型中获取到对应的列，用于简化搜索DataTable，获取对应DataRow
        /// <summary>
        /// 从根据对应明细表得到的DataTable类型中获取到对应的列，用于简化搜索DataTable，获取对应DataRow
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="linenum">行编号</param>
        /// <param name="dqdmsign">地区编号</param>
        /// <returns></returns>
        protected DataRow SelectDataTable(DataTable dt, string linenum, string dqdmsign = null)
        {
            // Linear scan for the first row whose xuhao text equals linenum. A null, empty or
            // whitespace-only dqdmsign ignores region. Otherwise dqdm must also equal dqdmsign.
            // Returns null when no row qualifies.
            DataRow myduSameRow = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (linenum == dt.Rows[i]["xuhao"].ToString())
                {
                    if (dqdmsign != null && dqdmsign != string.Empty && dqdmsign.Trim().Length != 0)
                    {
                        if (dqdmsign == dt.Rows[i]["dqdm"].ToString())
                        {
                            myduSameRow = dt.Rows[i];
                            break;
                        }
                        // A row with the right xuhao but another region is skipped, and the scan
                        // goes on to later rows with the same xuhao.
                        continue;
                    }
                    myduSameRow = dt.Rows[i];
                    break;
                }
            }
            return myduSameRow;
        }
        #endregion

        /// <summary>
        /// ============在引用某行可能不存在的情况下，程序设为0============
        /// </summary>

        protected double GetDouble(object obj)
        {
            if (obj != null)
            {
                return ToDouble(obj);
            }
            else
            {
                return 0.0;
            }
        }
        //表的列与列累加运算，剔除列名结果列（xuhao）
        protected double ColumnsPlusResult(List<double> columnValues)
        {
            // A null or empty list gives 0. Example: [1, 2, 3] gives 6.
            if (columnValues == null || columnValues.Count == 0)
            {
                return 0.0;
            }
            double result = 0.0;
            foreach (double values in columnValues)
            {
                result += values;
            }
            return result;
        }
        //表的列与列相减运算，剔除列名结果列（xuhao）

        protected double ColumnsMinusResult(List<double> columnValues)
        {
            if (columnValues == null || columnValues.Count == 0)
            {
                return 0.0;
            }
            // The first value minus all the rest. Example: [10, 3, 2] gives 5. A single value is
            // returned unchanged, and an empty or null list gives 0.
            double result = columnValues[0];
            for (int i = 1; i < columnValues.Count; i++)
            {
                result -= columnValues[i];
            }
            return result;
        }
        #region 完善指定dataRow的null值
        /// <summary>
        /// 完善指定dataRow的null值
        /// </summary>
        /// <param name="row">dataRow</param>
        /// <param name="Endnum">列数</param>
        protected void CompleteRow(DataRow row, int Endnum)
        {
            // Replaces DBNull in columns z01..z{Endnum} with DataBuild.DEF_DATA and leaves
            // non-null cells unchanged. Every one of those column names must exist in the row's
            // table, or IsNull throws.
            string name = string.Empty;
            row.BeginEdit();
            for (int i = 1; i <= Endnum; i++)
            {
                name = string.Format("z{0:D2}", i);
                if (row.IsNull(name))
                {
                    row[name] = DataBuild.DEF_DATA;
                }
            }
            row.EndEdit();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// 结构类,所有Z4JD转换到综表的表需要知道
    /// </summary>
    public class ZBInfor
    {
        //Z=Z3+Z3f
        public int Znum;
        public int Znumf;
        //Z4JD_1_2
        public string Tablename;
        //Z4JD_X11
        public string Tablenamef;
        //构建类构造函数
        public ZBInfor(int znum, int znumf, string tablename, string tablenamef)
        {
            // Stores the four values as given, with no checks.
            Znum = znum;
            Znumf = znumf;
            Tablename = tablename;
            Tablenamef = tablenamef;
        }
    }
    /// <summary>
    /// 结构类,综表转换到综表的表需要知道
    /// </summary>
    public class ZBInfodetial
    {
        //Z=Z3+Z3f
        public string Tablenamedetial;
        //历史级别代码
        public string Lsjbdm;
        //历史隶属关系代码
        public string Lsgxdm;
        //缺省true为直接数字对应相加,false1:表的是否够位数的构建(S)，将结果对应的字符串相加
        public bool Buildway;
        //Dictionary关联结果编号
        public List<string> Addtablename;
        //构建类构造函数
        public ZBInfodetial(string tablenamedetial, string lsjbdm, string lsgxdm, bool buildway)
        {
            // This form sets Lsgxdm and leaves Addtablename null, for entries found by relation
            // code.
            Tablenamedetial = tablenamedetial;
            Lsjbdm = lsjbdm;
            Lsgxdm = lsgxdm;
            Buildway = buildway;
        }
        public ZBInfodetial(string tablenamedetial, string lsjbdm, List<string> addTablename, bool buildway)
        {
            // This form sets Addtablename and leaves Lsgxdm null. The list is copied, so later
            // changes to the caller's list do not affect it. CreateDataByAdd treats its first name
            // as the table that fixes row order.
            Tablenamedetial = tablenamedetial;
            Lsjbdm = lsjbdm;
            Buildway = buildway;
            Addtablename = new List<string>(addTablename);
        }
    }

    /// <summary>
    /// Holds the process-wide map from variable names to database column names. It is shared by
    /// every ZBBase through GetDataColumnNameByVariable.
    /// </summary>
    public class DJBDataColumnMapping
    {
        /// <summary>
        /// 变量名称到datatable的列名称缓存
        /// </summary>
        public static Dictionary<string, string> VariableToDataColumnNameDic = null;
        static ILog log = log4net.LogManager.GetLogger(typeof(DJBDataColumnMapping));
        /// <summary>
        /// 读取基层表位置和数据库列名的对应关系
        /// </summary>
        /// <returns></returns>
        public static bool GetDJBDataColumnName()
        {
            try
            {
                // Each call replaces the dictionary with a fresh one. If an exception stops the
                // build, the partly filled dictionary stays in place, the error is logged and
                // false is returned.
                VariableToDataColumnNameDic = new Dictionary<string, string>();
                // Reads all table mappings from the "jtable" folder under the application base
                // directory.
                List<ModelJTableMapping> lTableMapping = ReporterConfigratrue.ReadAllMapping(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2016"));
                for (int i = 0; i < lTableMapping.Count; i++)
                {
                    string tn = lTableMapping[i].Sign;
                    for (int j = 0; j < lTableMapping[i].Items.Count; j++)
                    {
                        // Data cells not saved by ExcelSystemSave are keyed by their row and
                        // column position.
                        if (lTableMapping[i].Items[j].IsDataCell && lTableMapping[i].Items[j].DataOption != ReadWriteOptions.ExcelSystemSave)
                        {
                            string columnname = lTableMapping[i].Items[j].DataColumnName;
                            // OrgPos holds "row,column". Leading zeros are stripped from both
                            // parts, so "003,012" in table sign "jb1" gives var_jb1_3_12_var. A
                            // part made only of zeros has no nonzero character and stays
                            // unchanged, for example "000".
                            string[] orgv = lTableMapping[i].Items[j].OrgPos.Split(',');
                            string rowname = orgv[0];
                            string columngname = orgv[1];
                            for (int c = 0; c < rowname.Count(); c++)
                            {
                                if (rowname[c] != '0')
                                {
                                    rowname = rowname.Substring(c);
                                    break;
                                }
                            }
                            for (int c = 0; c < columngname.Count(); c++)
                            {
                                if (columngname[c] != '0')
                                {
                                    columngname = columngname.Substring(c);
                                    break;
                                }
                            }
                            string var = "var_" + tn + "_" + rowname + "_" + columngname + "_var";
                            // A duplicate variable makes Add throw, which ends the whole build
                            // through the catch block.
                            VariableToDataColumnNameDic.Add(var, columnname);
                        }
                        else if (lTableMapping[i].Items[j].DataOption == ReadWriteOptions.ExcelSystemSave)
                        {
                            string columnname = lTableMapping[i].Items[j].DataColumnName;
                            // ExcelSystemSave cells are keyed by their column name instead of a
                            // position, as var_{sign}_{column}_var.
                            string var = "var_" + tn + "_" + columnname + "_var";
                            VariableToDataColumnNameDic.Add(var, columnname);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取基表数据库字段和位置的匹配关系出错", ex);
                return false;
            }
        }


    }
}
