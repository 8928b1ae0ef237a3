/*
 * Holds the shared state and numeric helpers for region-based analysis tables. Each instance is
 * constructed with a region, a level, a column count and the current and last-year table names.
 * CreateTable builds a work table with f01, f02 … double columns, and the helpers fill and finish
 * its rows. GetDataFromLastYear copies mapped last-year values into a row, GetMinus and
 * GetMinus_ex derive differences and percentage changes, and CompleteRow replaces missing or NaN
 * values with DataBuild.DEF_DATA and rounds the rest. The static mapping table is loaded once and
 * then shared by every instance, while CustFXBExtend reads and writes z-numbered columns of rows
 * keyed by xuhao.
 */
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.Unity;
using IxvoLia.View.buildforms;
using IxvoLia.View.dqdm;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// BaseClass
    /// </summary>
    public class FXBBase
    {
        /// <summary>
        /// 地区代码
        /// </summary>
        protected string DQDM = string.Empty;

        /// <summary>
        /// 地区名称
        /// </summary>
        protected string RegionName = string.Empty;

        /// <summary>
        /// 地区级别
        /// </summary>
        protected int LevelNumber = 3;

        /// <summary>
        /// 条目总数
        /// </summary>
        protected int Num;

        /// <summary>
        /// 上一年条目总数
        /// </summary>
        protected int Numlastyear;

        /// <summary>
        /// 上一年表名
        /// </summary>
        protected string TablenameLastyear = string.Empty;

        /// <summary>
        /// 表名
        /// </summary>
        protected string Tablename = string.Empty;

        /// <summary>
        /// 学校差额补件标识
        /// </summary>
        protected string Schooldif = string.Empty;

        /// <summary>
        /// 是否是附表
        /// </summary>
        protected bool Fubiao;

        //当前学年统计表数据
        protected string var_z9_var = "z9_fxb";//用于存储当前学年的我省初中阶段九年一贯制学校招生情况数据
        protected string var_z1_var = "z1_fxb";//用于存储当前学年的分地区分省份分类型分性质分办学规模的学校数和学生数数据
        protected string var_z8_1_var = "z8_1_fxb";//用于存储当前学年的分地区 分类型 分性质 小学学校数及规模数据
        protected string var_z8_2_var = "z8_2_fxb";//用于存储当前学年的分地区 分类型 分性质 初中学校数及规模数据
        protected string var_z10_var = "z10_fxb";//用于存储当前学年的分地区分类型分性质分学段的学校（部分）数
        protected string var_z3j_1_var = "z3j_1_fxb";//用于存储当前学年的分地区小学专任教师数*
        protected string var_z5_1_var = "z5_1_fxb";//用于存储当前学年的分地区分类型分性质分学历小学校长和专任教师数*
        protected string var_z4ja_1_var = "z4ja_1_fxb";//用于存储当前学年的分地区分类型分性质分学用统计小学专任教师专业合格数据
        protected string var_z4jb_1_var = "z4jb_1_fxb";//用于存储当前学年的分地区分类型分性质分学用统计小学专任教师专业不合格数据
        protected string var_z4jc_1_var = "z4jc_1_fxb";//用于存储当前学年的分地区分类型分性质分学用统计小学专任教师跨科目专业大专合格数据
        protected string var_z4jd_1_var = "z4jd_1_fxb";//用于存储当前学年的分地区分类型分性质分学用统计小学专任教师跨科目专业大专不合格数据
        protected string var_z6_1_var = "z6_1_fxb";//用于存储当前学年的分地区小学毕业生数、招生数
        protected string var_z3j_2_var = "z3j_2_fxb";//用于存储当前学年的分地区年初中专任教师数（教职工）
        protected string var_z5_2_var = "z5_2_fxb";//用于存储当前学年的分地区分类型分性质初中校长和专任教师数
        protected string var_z4ja_2_var = "z4ja_2_fxb";//用于存储当前学年的分地区分类型分性质分学用统计初中专任教师专业合格数据
        protected string var_z4jb_2_var = "z4jb_2_fxb";//用于存储当前学年的分地区分类型分性质分学用统计初中专任教师专业不合格数据
        protected string var_z4jc_2_var = "z4jc_2_fxb";//用于存储当前学年的分地区分类型分性质分学用统计初中专任教师跨科目专业大专合格数据
        protected string var_z4jd_2_var = "z4jd_2_fxb";//用于存储当前学年的分地区分类型分性质分学用统计初中专任教师跨科目专业大专不合格数据
        protected string var_z6_2_var = "z6_2_fxb";//用于存储当前学年的分地区分类型分性质初中毕业生数、招生数
        protected string var_z15_1_var = "z15_1_fxb";//用于存储当前学年的分地区小学危房数据
        protected string var_z3_1_var = "z3_1_fxb";//用于存储当前学年的分地区小学专任教师数（教职工）
        protected string var_z3_var = "z3_fxb";//用于存储当前学年的分地区普通中学教职工数
        protected string var_z4_var = "z4_fxb";//用于存储当前学年的分地区专任教师数
        protected string var_z4a_var = "z4a_fxb";//用于存储当前学年的分地区普通初中校专任教师学历达标数
        protected string var_z4b_var = "z4b_fxb";//用于存储当前学年的分地区普通中学教师学历不合格数
        protected string var_z4c_var = "z4c_fxb";//用于存储当前学年的分地区普通高中教师学历达标
        protected string var_z4d_var = "z4d_fxb";//用于存储当前学年的分地区普通高中教师学历不达标
        /// <summary>
        /// Becomes true only through SetXzhz, which also fills DQDM_list, TownshipLevel and
        /// CountyLevel; before that call the list is null and both levels stay -1.
        /// </summary>
        protected bool xzhz;
        protected List<String> DQDM_list;
        protected int TownshipLevel = -1;
        protected int CountyLevel = -1;
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(FXBBase));
        /// <summary>
        /// Static and public, so the mapping workbook read by GetDataFromLastYear is loaded once
        /// and then shared by every instance until something sets it back to null.
        /// </summary>
        public static DataTable currentYearLastYearComparerDataTable = null;
        /// <summary>
        /// Resolved once in the constructor; GetDataFromLastYear resolves its own instance instead
        /// of reading this field.
        /// </summary>
        protected IDALFxb dalfxb;

        /// <summary>
        /// 缓存数据，存储一些不在FXB之中的中间数据
        /// </summary>
        protected Dictionary<string, DataTable> DataSave;

        /// <summary>
        /// Stores the arguments as given without checking them; num bounds the column loop in
        /// GetDataInTable, and the DataSave cache starts empty.
        /// </summary>
        public FXBBase(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
        {
            DQDM = dqdm;
            RegionName = dqmc;
            LevelNumber = levelnumber;
            Num = num;
            Numlastyear = numlastyear;
            TablenameLastyear = tablenamelastyear;
            Tablename = tablename;
            Schooldif = schooldif;
            Fubiao = fubiao;
            dalfxb = DALResolver.Instance.Resolve<IDALFxb>();
            DataSave = new Dictionary<string, DataTable>();
        }

        /// <summary>
        /// 取得主表数据的方法,返回bool型
        /// 主要和从模块中抽象util方法供父类、子类作为实现单元
        /// </summary>
        /// <returns>是否成功</returns>
        public virtual bool GetFXBData()
        {
            // The base version does no work and always reports success; because it is virtual, it
            // can be replaced to load real data.
            try
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region 辅助方法

        /// <summary>
        /// create the temp Table for computing function
        /// </summary>
        /// <param name="name">Table Name</param>
        /// <param name="number">Column Number</param>
        /// <param name="fxb">DateTable result</param>
        protected void CreateTable(string name, int number, out DataTable fxb)
        {
            fxb = new DataTable(name);
            fxb.Columns.Add("dqdm", typeof(string));
            fxb.Columns.Add("levelnum", typeof(int));
            fxb.Columns.Add("lsjbdm", typeof(int));
            // Names are zero-padded to two digits to match the names built by GetDataInTable and
            // CompleteRow, so 7 gives f07 and 12 gives f12; number 12 yields f01 through f12 after
            // dqdm, levelnum and lsjbdm.
            for (int i = 1; i <= number; i++)
            {
                string z;
                if (i < 10)
                {
                    z = "f0" + i;
                }
                else
                {
                    z = "f" + i;
                }
                fxb.Columns.Add(z, typeof(double));
            }
            // The schooldif text column exists only when Schooldif has non-whitespace text; a null
            // value fails the second test, so Trim is never reached on null.
            if (Schooldif != string.Empty && Schooldif != null && Schooldif.Trim().Length != 0)
            {
                fxb.Columns.Add("schooldif", typeof(string));
            }
        }

        /// <summary>
        ///  核算指标（带*）的该学年数据和上一学年数据
        ///  使用全局缓存数据
        /// </summary>
        /// <param name="row">addTable</param>
        /// <returns>是否成功</returns>
        protected virtual bool GetDataFromLastYear(DataRow row)
        {
            // Returns false without touching the row if no data access object can be resolved.
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            if (dalFxb == null)
            {
                return false;
            }
            string lastF = string.Empty;
            string f = string.Empty;
            // Loaded lazily on first use from a settings workbook under the application base
            // directory; later calls reuse the static copy.
            if (currentYearLastYearComparerDataTable == null)
            {
                currentYearLastYearComparerDataTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bbdb/setting_fxbdb.xls"), 0);
            }
            // Looks up last year's row for this region, Schooldif and the row's lsjbdm, so the row
            // must already have lsjbdm set before this call.
            DataTable table = dalFxb.SelectLastYearFxbByLsjbdm(TablenameLastyear, DQDM, Schooldif, row["lsjbdm"].ToString());
            if (table != null)
            {
                // Zero or several matching rows count as failure and leave the row unchanged,
                // whereas a null table falls through to the -1 branch below.
                if (table.Rows.Count != 1)
                {
                    return false;
                }
                // Each mapping row for the current Tablename that names a last-year column copies
                // that column's value into the mapped current-year column of row; mapping rows
                // with a blank last-year column are skipped.
                for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
                {
                    if (currentYearLastYearComparerDataTable.Rows[i]["table2016"].ToString() == Tablename)
                    {
                        lastF = currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString();
                        if (!string.IsNullOrWhiteSpace(lastF))
                        {
                            f = currentYearLastYearComparerDataTable.Rows[i]["fxb_2016"].ToString();
                            if (!string.IsNullOrWhiteSpace(table.Rows[0][lastF].ToString()))
                            {
                                row[f] = table.Rows[0][lastF].ToString();
                            }
                            else
                            {
                                // A blank last-year value is written as -1, which GetMinus and
                                // GetMinus_ex treat as missing and turn into -99999.
                                row[f] = -1;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no last-year table at all, every mapped column is set to -1, so later
                // comparisons yield -99999 rather than a number.
                for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
                {
                    if (currentYearLastYearComparerDataTable.Rows[i]["table2016"].ToString() == Tablename)
                    {
                        if (!string.IsNullOrWhiteSpace(currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString()))
                        {
                            f = currentYearLastYearComparerDataTable.Rows[i]["fxb_2016"].ToString();
                            row[f] = -1;
                        }
                    }
                }
            }

            // Reaching here counts as success even when every mapped value was set to -1.
            return true;
        }

        /// <summary>
        /// delta values of last two line in table
        /// </summary>
        /// <param name="row">datarow</param>
        protected virtual void GetDataInTable(DataRow row)
        {
            string frm1 = string.Empty, frm2 = string.Empty, to = string.Empty;
            int n1 = 0;
            // Walks the columns in groups of three: for i = 1, 4, 7 … the third column receives
            // the percentage change from the first to the second, e.g. f01 = 200 and f02 = 250
            // give f03 = 25.
            for (int i = 1; i <= Num; i += 3)
            {
                if (i < 10)
                {
                    frm1 = "f" + 0 + i;
                }
                else
                {
                    frm1 = "f" + i;
                }
                n1 = i + 1;

                if (n1 < 10)
                {
                    frm2 = "f" + 0 + n1;
                }
                else
                {
                    frm2 = "f" + n1;
                }

                n1 = i + 2;
                if (n1 < 10)
                {
                    to = "f" + 0 + n1;
                }
                else
                {
                    to = "f" + n1;
                }
                // Argument order matters: GetMinus_ex divides by its last argument, so frm1 is the
                // base value and frm2 the compared one.
                GetMinus_ex(row, to, frm2, frm1);
            }
        }

        /// <summary>
        /// compute function for results add in tempTable
        /// </summary>
        /// <param name="row">addTable row</param>
        /// <param name="numlen">Column Number</param>
        protected void CompleteRow(DataRow row, int numlen)
        {
            string z = string.Empty;
            // Every f column up to numlen ends as either DataBuild.DEF_DATA for DBNull or NaN, or
            // its value rounded to two decimals; midpoints round away from zero, so 0.125 becomes
            // 0.13 and -0.125 becomes -0.13.
            for (int i = 1; i <= numlen; i++)
            {
                if (i < 10)
                {
                    z = "f0" + i;
                }
                else
                {
                    z = "f" + i;
                }
                if (row.IsNull(z) == true)
                {
                    row[z] = DataBuild.DEF_DATA;
                }
                else if (double.IsNaN(Convert.ToDouble(row[z])) == true)
                {
                    row[z] = DataBuild.DEF_DATA;
                }
                else
                {
                    row[z] = Math.Round(double.Parse(row[z].ToString()), 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// Get the value of row, -1 as default;
        /// </summary>
        /// <param name="dr">datarow</param>
        /// <param name="n">column</param>
        /// <returns>value</returns>
        protected double GetDouble(DataRow dr, string n)
        {
            // A missing row or a DBNull cell yields DataBuild.DEF_DATA instead of throwing; any
            // other cell must parse as a double after trimming.
            if (dr == null || dr.IsNull(n) == true)
            {
                return DataBuild.DEF_DATA;
            }
            return double.Parse(dr[n].ToString().Trim());
        }

        /// <summary>
        /// minus method for row
        /// </summary>
        /// <param name="row">minus datarow</param>
        /// <param name="n1">frm</param>
        /// <param name="n2">to1</param>
        /// <param name="n3">to2</param>
        protected void GetMinus(DataRow row, string n1, string n2, string n3)
        {
            // Stores n2 minus n3 in n1, each operand first rounded to two decimals; for example
            // 12.5 and 5 give 7.5.
            double t = Math.Round(GetDouble(row, n2), 2);
            double d = Math.Round(GetDouble(row, n3), 2);
            if (t == -1 || d == -1 || t == -99999 || d == -99999 || t == DataBuild.DEF_DATA || d == DataBuild.DEF_DATA)//有-99999的不需要减，直接赋值为-99999
            {
                row[n1] = -99999;
                return;
            }
            row[n1] = t - d;
        }

        /// <summary>
        /// Stores the percentage change from n3 to n2 in n1, each first rounded to two decimals: n2
        /// = 90 and n3 = 120 give (90 - 120) / 120 * 100 = -25.
        /// </summary>
        protected void GetMinus_ex(DataRow row, string n1, string n2, string n3)
        {
            double d = Math.Round(GetDouble(row, n2), 2);
            double d1 = Math.Round(GetDouble(row, n3), 2);
            // A zero base is also treated as missing, which keeps the division from producing
            // infinity or NaN.
            if (d1 == -1 || d == -1 || d1 == DataBuild.DEF_DATA || d == DataBuild.DEF_DATA || d1 == 0)
            {
                row[n1] = -99999;
                return;
            }
            row[n1] = (d - d1) / d1 * 100;
        }
        #endregion

        /// <summary>
        /// 得到缓存数据
        /// </summary>
        /// <returns>缓存数据</returns>
        public Dictionary<string, DataTable> GetSaveData()
        {
            // Returns the live DataSave dictionary rather than a copy, so changes a caller makes
            // are seen by this instance.
            return DataSave;
        }

        /// <summary>
        /// 汇总的情况点洗需要手动控制其其汇总的是哪一级
        /// </summary>
        /// <param name="levelxz"></param>
        /// <param name="levelxianjixz"></param>
        public void SetXzhz(int levelxz, int levelxianjixz, List<string> dqdm_list)
        {
            this.xzhz = true;
            this.TownshipLevel = levelxz;
            this.CountyLevel = levelxianjixz;
            // Copying dqdm_list keeps later changes to the caller's list from affecting this
            // instance.
            this.DQDM_list = new List<string>(dqdm_list);
        }

        #region 辅助处理方法
        protected string GenerateOrder(int d)
        {
            // Builds z-prefixed two-digit column names, unlike the f-prefixed names of
            // CreateTable: 5 gives z05 and 12 gives z12; CustFXBExtend.GenerateOrder builds the
            // same names.
            return "z" + (d >= 10 ? d.ToString() : "0" + d);
        }

        /// <summary>
        /// 根据坐标求和
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <param name="points">[[行号,列名]...]</param>
        /// <returns>和</returns>
        protected double GetSum(DataTable dt, int[][] points)
        {
            double v = 0.0;
            foreach (var point in points)
            {
                // Each point is a xuhao row number and a column number; a missing row or an
                // unparsable cell adds 0, so {{3, 5}, {4, 5}} sums z05 of rows 3 and 4.
                v += CustFXBExtend.GetPointData(dt, point[0], GenerateOrder(point[1]));
            };
            return v;
        }
        #endregion
    }

    /// <summary>
    /// Extension helpers for tables whose rows are identified by a xuhao column and whose data
    /// columns use z-numbered names.
    /// </summary>
    public static class CustFXBExtend
    {
        /// <summary>
        /// 处理更改当前列
        /// </summary>
        public static void UpdateCurrYearData(this DataRow dr, int start, int step, Func<List<double?>> values)
        {
            // Writes list items into the z columns start, start + step, and so on, leaving a
            // column untouched when its item is null; start 3, step 2 and [1, null, 4] set z03 = 1
            // and z07 = 4 and leave z05 as it was.
            string order_key = "";
            int tmp = start;
            // values is invoked again for the count and for each read, so it must return the same
            // list on every call for positions to line up.
            for (int ii = 0; ii < values.Invoke().Count; ii++)
            {
                order_key = GenerateOrder(tmp);
                if (values.Invoke()[ii] != null && values.Invoke()[ii] != new double?())
                {
                    dr[order_key] = values.Invoke()[ii];
                }
                tmp += step;
            }
        }

        public static double GetPointData(this DataTable dt, int x, string y)
        {
            // Matches xuhao by its string form, so 3 matches "3" but not "03", and only the first
            // matching row is used.
            DataRow dr = dt.AsEnumerable().Where(t => t["xuhao"].ToString() == x.ToString()).FirstOrDefault();
            if (dr != null)
            {
                // Passing the cell through SumStr turns blank or non-numeric text into 0 instead
                // of throwing.
                return SumStr(new string[] { dr[y].ToString() });
            }
            return 0;
        }

        /// <summary>
        /// Adds every item that parses as a double and skips the rest, so an empty array or an
        /// array of only non-numeric text returns 0.
        /// </summary>
        public static double SumStr(string[] strParams)
        {
            double result = 0;
            double temp = 0;
            foreach (var item in strParams)
            {
                if (double.TryParse(item, out temp))
                {
                    result += temp;
                }
            }

            return result;
        }

        public static string GenerateOrder(this int d)
        {
            return "z" + (d >= 10 ? d.ToString() : "0" + d);
        }

    }
}
