/*
 * Row-level helpers for the ZBBase indicator builders. They read numeric cells by mapping design
 * variables to column names, sum rows taken from several tables or from one table, and fill the
 * padded value columns (z01, z02, … z10, …) with totals or a placeholder. Most writers add to or
 * change a caller-supplied DataTable, which must already have xuhao, dqdm, lsjbdm and the zNN
 * columns, and they stamp RegionCode into dqdm. Variable lookups go through
 * GetDataColumnNameByVariable and the shared DJBDataColumnMapping dictionary, and named rows come
 * from the class's DJDataRow dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.Module2015.buildforms;
using Beldevo.Model;
using System.Windows.Forms;
using Beldevo.Common;
using Beldevo.Formula;
using DevExpress.Xpf.Grid;
using System.Linq;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        /// <summary>
        /// Maps var to a column through GetDataColumnNameByVariable, then parses that cell's text
        /// as a double; a null row gives 0, and an empty or non-numeric cell makes double.Parse
        /// throw.
        /// </summary>
        protected double GetRowData(DataRow drow, string var)
        {
            if (drow == null)
            {
                return 0;
            }
            string cname = drow[GetDataColumnNameByVariable(var)].ToString();
            return double.Parse(cname);
        }


        /// <summary>
        /// 由字典表名和变量获取数据
        /// </summary>
        /// <param name="drname"></param>
        /// <param name="var"></param>
        /// <returns></returns>
        protected double GetRowData(string drname, string var)
        {
            // Returns 0 both when drname is not a key and when its stored row is null, so a caller
            // sees the same value for a missing row and a zero cell.
            if (DJDataRow.ContainsKey(drname) && DJDataRow[drname] != null)
            {
                string cname = DJDataRow[drname][GetDataColumnNameByVariable(var)].ToString();
                return double.Parse(cname);
            }
            return 0;
        }


        /// <summary>
        /// Adds the tables named in Addtablename (looked up in DataSave) cell by cell into new rows
        /// of dt, covering columns z01 through z{number}. For example, with two tables whose row 0
        /// holds z01 = 3 and z01 = 5, the new row gets z01 = 8. Returns false when row counts or
        /// row xuhao values differ, and true otherwise.
        /// </summary>
        protected bool CreateDataByAdd(string name,string lsjbdm, int number, List<string> Addtablename, ref DataTable dt)
        {
            List<DataTable> dts = new List<DataTable>();
            for (int i=0;i<Addtablename.Count;i++)
            {
                dts.Add(DataSave[Addtablename[i]]);
            }
            // The first table sets the row count and the xuhao of each new row; an empty
            // Addtablename list makes dts[0] throw.
            DataTable tempdt = dts[0];
            int temprownumber =tempdt.Rows.Count;
            for (int i=1;i<dts.Count;i++)
            {
                if (dts[i].Rows.Count != temprownumber)
                {
                    return false;
                }
            }
            // Rows are paired by position, not by key, so every table must list the same xuhao
            // values in the same order.
            for (int i=0;i<temprownumber;i++)
            {
                DataRow tempdr = dt.NewRow();
                string xuhao = tempdt.Rows[i]["xuhao"].ToString();
                tempdr["xuhao"] = xuhao; //赋值行号
                for (int j=1;j<dts.Count;j++) //判断其他表是否行号一致
                {
                    // Returning false here leaves in dt the rows already added for earlier
                    // positions; the current row has not been added yet.
                    if (dts[j].Rows[i]["xuhao"].ToString() != xuhao)
                    {
                        return false;
                    }
                }
                tempdr["dqdm"] = RegionCode;//预算单位
                tempdr["lsjbdm"] = lsjbdm;
                for (int j=1;j<=number;j++) //循环计算每一列
                {
                    // Builds the two-digit column name: j = 7 gives "z07" and j = 12 gives "z12".
                    string temp = "z";
                    if (j < 10)
                    {
                        temp = temp + "0" + j;
                    }
                    else temp = temp + j;
                    double result=  double.Parse(tempdt.Rows[i][temp].ToString());
                    for (int k=1;k<dts.Count;k++)
                    {
                        result += double.Parse(dts[k].Rows[i][temp].ToString());
                    }
                    tempdr[temp] = result;
                }
                dt.Rows.Add(tempdr);
            }
            return true;
        }

        /// <summary>
        /// 行合并
        /// </summary>
        /// <param name="drs"></param>
        /// <returns></returns>
        protected DataRow SumDataRow(DataRow[] drs)
        {
            // Zero rows give null and one row is returned as the same object from its own table.
            // Two or more rows give a detached row of a new table that keeps only the columns
            // starting with "j_" or "calculate" or ending with "_avg". Each of those columns is
            // typed double and holds the sum across drs. Any exception is logged and turns into
            // null.
            try
            {
                if (drs.Length == 0)
                {
                    return null;
                }
                if (drs.Length == 1)
                {
                    return drs[0];
                }
                // DJBBeginnum is set to the source index of the first kept column, or stays -1 if
                // none match; the 0- and 1-row paths return before this line, so they leave its
                // earlier value in place.
                DJBBeginnum = -1;//此表从第几个科目
                DataTable newTable = new DataTable();
                for (int i = 0; i < drs[0].Table.Columns.Count; i++)
                {
                    if (drs[0].Table.Columns[i].ColumnName.StartsWith("j_") || drs[0].Table.Columns[i].ColumnName.StartsWith("calculate") || drs[0].Table.Columns[i].ColumnName.EndsWith("_avg"))
                    {
                        if (DJBBeginnum == -1)
                        {
                            DJBBeginnum = i;
                        }
                        newTable.Columns.Add(drs[0].Table.Columns[i].ColumnName, Type.GetType("System.Double"));
                    }
                }
                // The row is created from newTable but never added to its Rows. Example: two rows
                // with j_a = 1.5 and 2 give j_a = 3.5.
                DataRow dr = newTable.NewRow();
                for (int j = 0; j < newTable.Columns.Count; j++)
                {
                    double value = 0;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        // Source column is looked up by the new column's name.
                        value += double.Parse(drs[i][newTable.Columns[j].ColumnName].ToString());
                    }
                    dr[j] = value;
                }
                return dr;
            }
            catch(Exception ex)
            {
                log.Error("多datarow相加出现错误",ex);
                return null;
            }
        }
        

        /// <summary>
        /// 行合并
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rowadd"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="rownumber"></param>
        protected void AddByrow(ref DataTable dt, int rowadd,string lsjbdm, List<int> rownumber)
        {
            // Adds a new row numbered rowadd whose zNN cells are the sums of the rows whose xuhao
            // values are listed in rownumber. If a listed xuhao is absent, Select returns an empty
            // array and [0] throws. An empty rownumber makes drs[0] throw.
            List<DataRow> drs = new List<DataRow>();
            for (int j = 0; j < rownumber.Count; j++)
            {
                // The filter compares xuhao with a quoted literal, so 5 becomes xuhao='5'.
                string mysql = string.Format("xuhao='{0}'", rownumber[j]);
                drs.Add(dt.Select(mysql)[0]);
            }
            DataRow dr = dt.NewRow();
            dr["xuhao"] = rowadd;
            dr["dqdm"] = RegionCode;
            dr["lsjbdm"] = lsjbdm;
            // Treats every column beyond three as a zNN column, so a table with 3 + 20 columns
            // sums z01 through z20. The columns must be numbered without gaps.
            for (int i = 1; i <= drs[0].Table.Columns.Count - 3; i++)
            {
                double value = 0;
                string name = "z";
                if (i < 10)
                {
                    name = name + "0" + i;
                }
                else
                {
                    name = name + i;
                }
                for (int j = 0; j < drs.Count; j++)
                {
                    value += double.Parse(drs[j][name].ToString());
                }
                dr[name] = value;
            }
            dt.Rows.Add(dr);
        }
        /// <summary>
        /// 行合并如果字表已有这行数据则进行操作
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rowadd"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="rownumber"></param>
        protected void UpdateByrow(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {
            // Overwrites the zNN cells of the existing row numbered rowadd with the sums of the
            // listed rows. The scan does not break, so if rowadd appears more than once, the last
            // match is updated. A row with that xuhao must already exist, or dr stays null.
            DataRow dr = null;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Convert.ToInt32 compares xuhao numerically here, while the Select below
                    // matches it as text.
                    if (Convert.ToInt32(dt.Rows[i]["xuhao"]) == rowadd)
                    {
                        dr = dt.Rows[i];
                    }
                }
            }
            List<DataRow> drs = new List<DataRow>();
            for (int j = 0; j < rownumber.Count; j++)
            {
                string mysql = string.Format("xuhao='{0}'", rownumber[j]);
                drs.Add(dt.Select(mysql)[0]);
            }
            for (int i = 1; i <= drs[0].Table.Columns.Count - 3; i++)
            {
                double value = 0;
                string name = "z";
                if (i < 10)
                {
                    name = name + "0" + i;
                }
                else
                {
                    name = name + i;
                }
                for (int j = 0; j < drs.Count; j++)
                {
                    value += double.Parse(drs[j][name].ToString());
                }
                dr[name] = value;
            }
        }

        /// <summary>
        /// 新建一行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="result"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="xuhao"></param>
        protected bool Addrow(ref DataTable dt, double[] result, string lsjbdm, int xuhao)
        {
            // Writes result[i] into z{i}; index 0 is skipped, so a 13-element array fills z01
            // through z12. The row is appended and the method returns true.
            DataRow dr = dt.NewRow();
            dr["xuhao"] = xuhao;
            dr["dqdm"] = RegionCode;
            dr["lsjbdm"] = lsjbdm;
            for (int i = 1; i < result.Count(); i++)
            {
                string name = "z";
                if (i < 10)
                {
                    name = name + "0" + i;
                }
                else
                {
                    name = name + i;
                }
                dr[name] = result[i];
            }
            dt.Rows.Add(dr);
            return true;
        }

        /// <summary>
        /// 根据设计变量名得到对应数据库列名
        /// </summary>
        /// <param name="var">设计变量</param>
        /// <returns>列名</returns>
        protected static string GetDataColumnNameByVariable(string var)
        {
            // An unmapped variable is logged and gives null, and callers that index a DataRow with
            // that name then fail.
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
        /// 设置需要填充的科目数据
        /// </summary>
        /// <param name="re"></param>
        /// <param name="rownamere"></param>
        /// <param name="dt"></param>
        /// <param name="rowname"></param>
        protected void SetRow(DataRow re, string rownamere, DataRow dt, string rowname)
        {
            // Copies the source cell, or writes DataBuild.DEF_DATA when the source row is null or
            // the cell holds DBNull.
            if (dt != null && !dt.IsNull(rowname))
            {
                re[rownamere] = dt[rowname];
            }
            else
            {
                re[rownamere] = DataBuild.DEF_DATA;
            }
        }
        /// <summary>
        /// 直接赋值
        /// </summary>
        /// <param name="re"></param>
        /// <param name="rownamere"></param>
        /// <param name="values"></param>
        protected void SetRow(DataRow re, string rownamere, double values)
        {
            // Writes the value into column rownamere of re.
            if (!string.IsNullOrEmpty(values.ToString()))
            {
                re[rownamere] = values;
            }
            else
            {
                re[rownamere] = DataBuild.DEF_DATA;
            }
        }

        /// <summary>
        /// 根据给出的行号，从表数据里取得相对应的行
        ///将dqdmsign除去该句中等于null 则为所有地区
        /// </summary>
        /// <param name="dt">数据来源</param>
        /// <param name="linenum">行号</param>
        /// <param name="dqdmsign">地区代码</param>
        /// <returns></returns>
        protected DataRow SelectDataTable(DataTable dt, string linenum, string dqdmsign = null)
        {
            // Returns the first row whose xuhao text equals linenum, or null if there is none. A
            // non-blank dqdmsign also requires dqdm to match, while null, empty or whitespace
            // accepts any region. For example, linenum "3" with dqdmsign null returns the first
            // row numbered 3.
            DataRow row = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (linenum == dt.Rows[i]["xuhao"].ToString())
                {
                    if (dqdmsign != null && dqdmsign != string.Empty && dqdmsign.Trim().Length != 0)
                    {
                        if (dqdmsign == dt.Rows[i]["dqdm"].ToString())
                        {
                            //地区代码为dqdmsign
                            row = dt.Rows[i];
                            break;
                        }
                        else
                        {
                            continue; //继续寻找
                        }
                    }
                    else
                    {
                        //所有地区不理会Dqdmsign可以直接返回
                        row = dt.Rows[i];
                        break;
                    }
                }
            }
            return row;
        }

        protected double GetDouble(Object obj)
        {
            // Null gives 0; otherwise the text is trimmed before parsing. DBNull is not null, so
            // it reaches Parse as an empty string.
            return (obj == null) ? 0 : Double.Parse(obj.ToString().Trim());
        }
        /// <summary>
        /// 类似Excel指定列（或行）求和公式,
        /// </summary>
        /// <param name="columnValues">需要计算的单元格列表,即Excel中引用单元格列表</param>
        /// <returns></returns>
        protected double ColumnsPlusResult(List<double> columnValues) {
            // A null or empty list sums to 0.
            if (columnValues == null || columnValues.Count == 0) return 0;
            double total = 0;
            foreach (double value in columnValues) {
                double val = value;
                total += val;
            }
            return total;
        }
        /// <summary>
        /// 减法
        /// </summary>
        /// <param name="columnValues"></param>
        /// <returns></returns>
        protected double ColumnsMinusResult(List<double> columnValues)
        {
            if (columnValues == null || columnValues.Count == 0) return 0;
            // The first value minus all the others: [10, 3, 2] gives 5, and a single value is
            // returned as is.
            double total =columnValues[0];
            for (int i = 1; i < columnValues.Count; i++)
            {
                total = total - columnValues[i];
            }
            return total;
        }

        /// <summary>
        /// 空值补为--
        /// </summary>
        /// <param name="row"></param>
        /// <param name="Endnum"></param>
        protected void CompleteRow(DataRow row,int Endnum)
        {
            // Fills each DBNull cell from z01 through z{Endnum} with DataBuild.DEF_DATA and leaves
            // filled cells unchanged; Endnum below 1 changes nothing.
            string temp = string.Empty;
            for (int i=1;i<=Endnum;i++)
            {
                if (i < 10)
                {
                    temp = "z0" + i;
                }
                else                
                    temp = "z" + i;                
                if (row.IsNull(temp))
                {
                    row[temp] = DataBuild.DEF_DATA;
                }
            }
        }

        /// <summary>
        /// 是否需要生成_0三级科目
        /// </summary>
        public bool GenerateLevelNum3
        {
            // Reads and writes _GenerateLevelNum3 directly, with no check.
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }

        /// <summary>
        /// 综表编号
        /// </summary>
        public string IndicatorCode
        {
            // Reads and writes indicatorCode directly, with no check.
            get { return indicatorCode; }
            set { indicatorCode = value; }
        }

        /// <summary>
        /// 链接
        /// </summary>
        public ConnectionBase Conn
        {
            // Reads and writes _Conn directly; a null value is accepted.
            get { return _Conn; }
            set { _Conn = value; }
        }
    }
}
