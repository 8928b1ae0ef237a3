/*
 * Builds and fills the analysis tables for one region code. Each table has a region-code column, a
 * level column and numbered double columns f01, f02 and so on. CreateTable sets up the schema.
 * GetDataFromLastYear writes last year's values into every third column of a row, starting at f01.
 * GetDataInTable fills each triple's third column with the percentage change, and CompleteRow
 * replaces empty cells and rounds the rest. The finished tables are kept by name in DataSave,
 * which GetSaveData returns. SetAggregate switches the instance to a multi-region total with its
 * own level values.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Model._2015;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Beldevo.Module2015.buildforms;

namespace Beldevo.Module2015.FxbAnalysis
{
    public class FXBBase
    {
        /// <summary>
        /// Region code. It is passed as-is to the last-year query and is not changed after
        /// construction.
        /// </summary>
        protected string DQDM = string.Empty;
        protected string DQMC = string.Empty;
        /// <summary>
        /// Level count. It defaults to 3, but the constructor always overwrites it.
        /// </summary>
        protected int LevelNumber = 3;
        /// <summary>
        /// Number of f columns that GetDataInTable walks in steps of three.
        /// </summary>
        protected int Num;
        /// <summary>
        /// Number of last-year values to copy. Copying n values uses columns up to f(3n-2), so Num
        /// should be at least that.
        /// </summary>
        protected int Numlastyear;
        protected string TablenameLastyear = string.Empty;
        protected string Tablename = string.Empty;
        /// <summary>
        /// When this is not blank, CreateTable adds a "schooldif" column, and the value also
        /// filters the last-year query.
        /// </summary>
        protected string Schooldif = string.Empty;
        /// <summary>
        /// Finished tables keyed by name. GetSaveData hands out this same dictionary, not a copy.
        /// </summary>
        protected Dictionary<string, System.Data.DataTable> DataSave;
        protected bool Fubiao;
        protected bool IsAggregate;
        protected List<string> DQDM_list;

        protected string var_z9_var = "z9_fxb"; //从表中取数据用 表9（单纯表9的数据，不包括表3、6）
        protected string var_z1_var = "z1_fxb"; //从表中取数据用 表1（单纯表1的数据，不包括表3、6）
        protected string var_z8_1_var = "z8_1_fxb"; //从表中取数据用 表8一
        protected string var_z8_2_var = "z8_2_fxb"; //从表中取数据用 表8二
        protected string var_z10_var = "z10_fxb"; //从表中取数据用 表10
        protected string var_z3j_1_var = "z3j_1_fxb"; //从表中取数据用 表3局属学校一（不管哪个级次，直接影射所有局属学校一）
        protected string var_z5_1_var = "z5_1_fxb";
        protected string var_z4ja_1_var = "z4ja_1_fxb";
        protected string var_z4jb_1_var = "z4jb_1_fxb";
        protected string var_z4jc_1_var = "z4jc_1_fxb";
        protected string var_z6_1_var = "z6_1_fxb";
        protected string var_z3j_2_var = "z3j_2_fxb"; //从表中取数据用 表3局属学校二
        protected string var_z5_2_var = "z5_2_fxb";
        protected string var_z4ja_2_var = "z4ja_2_fxb";
        protected string var_z4jb_2_var = "z4jb_2_fxb";
        protected string var_z4jc_2_var = "z4jc_2_fxb";
        protected string var_z6_2_var = "z6_2_fxb";
        protected string var_z15_1_var = "z15_1_fxb"; //本年学科专业数
        protected string var_z3_1_var = "z3_1_fxb"; //表三中高等教育
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FXBBase));
        /// <summary>
        /// Stays -1 until SetAggregate is called, like LevelCountyAggregate below.
        /// </summary>
        protected int LevelAggregate = -1;
        protected int LevelCountyAggregate = -1;


        public FXBBase(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
        {
            DQDM = dqdm;
            DQMC = dqmc;
            LevelNumber = levelnumber;
            Num = num;
            Numlastyear = numlastyear;
            TablenameLastyear = tablenamelastyear;
            Tablename = tablename;
            Schooldif = schooldif;
            Fubiao = fubiao;
            this.DataSave = new Dictionary<string, System.Data.DataTable>();
        }


        /// <summary>
        /// The base version does no work and always returns true. It is virtual so a derived class
        /// can supply the real loading.
        /// </summary>
        public virtual bool GetFXBData()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the table schema. With number = 12 the columns are dqdm, levelnum, f01 to f09,
        /// then f10 to f12; the zero padding below 10 keeps every name at three characters,
        /// matching the names the other methods generate.
        /// </summary>
        protected void CreateTable(string name, int number,out System.Data.DataTable fxb)
        {
            //创建一个名为fxb的实例
            fxb = new System.Data.DataTable(name);
            //创建列dqdm
            fxb.Columns.Add("dqdm", System.Type.GetType("System.String"));
            //创建列levelnum
            fxb.Columns.Add("levelnum", System.Type.GetType("System.Int32"));
            for (int i = 1; i <= number; i++)
            {
                string columnName = string.Empty;
                if (i < 10)
                {
                    columnName = "f0" + i;
                }
                else
                {
                    columnName = "f" + i;
                }
                fxb.Columns.Add(columnName, System.Type.GetType("System.Double"));

            }
            // The null check comes after the comparison with string.Empty but is still evaluated
            // before Trim, so a null Schooldif never reaches Trim.
            if (Schooldif != string.Empty && Schooldif != null && Schooldif.Trim().Length > 0)
            {
                fxb.Columns.Add("schooldif", System.Type.GetType("System.String"));
            }
        }

        /// <summary>
        /// Copies last year's f01..fN into columns spaced three apart: i = 1 goes to f01, i = 2 to
        /// f04, i = 3 to f07. Returns false when no DAL is registered or when the query returns a
        /// table without exactly one row.
        /// </summary>
        protected virtual bool GetDataFromLastYear(System.Data.DataRow row)
        {
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            if (dal == null)
            {
                return false;
            }
            string fillNum = string.Empty;
            string rowColumn = string.Empty;
            int thirdTable = 3;
            int rowc = 1;
            DataTable dba = dal.SelectLastYearFxb(TablenameLastyear, DQDM, Schooldif);
            // A null result is allowed through: every target column is then set to -1 so that
            // later calculations can recognise the missing year.
            if (dba != null)
            {
                if (dba.Rows.Count != 1)
                {
                    return false;
                }
            }

            for (int i = 1; i <= Numlastyear; i++)
            {
                if (i < 10)
                {
                    fillNum = "f0" + i;
                }
                else
                {
                    fillNum = "f" + i;
                }
                if (rowc < 10)
                {
                    rowColumn = "f0" + rowc;
                }
                else
                {
                    rowColumn = "f" + rowc;
                }

                if (dba == null)
                {
                    //当上一年没有数据时，设置为特定值
                    row[rowColumn] = -1;
                }
                else
                {
                    row[rowColumn] = dba.Rows[0][fillNum];
                }
                // Moves the target to the first column of the next triple.
                rowc = rowc + thirdTable;
            }
            return true;
        }

        /// <summary>
        /// For each triple (f01, f02, f03), (f04, f05, f06) and so on, puts the percent change from
        /// the first to the second column into the third. Example: f01 = 80 and f02 = 100 give f03
        /// = (100 - 80) / 80 * 100 = 25.
        /// </summary>
        protected virtual void GetDataInTable(System.Data.DataRow row)
        {
            string column1 = string.Empty;
            string column2 = string.Empty;
            string column3 = string.Empty;
            int currentnum = 0;
            for (int i = 1; i <= Num; i += 3)
            {
                if (i < 10)
                {
                    column1 = "f0" + i;
                }
                else
                {
                    column1 = "f" + i;
                }

                currentnum = i + 1;
                if (currentnum < 10)
                {
                    column2 = "f0" + currentnum;
                }
                else
                {
                    column2 = "f" + currentnum;
                }

                currentnum = i + 2;
                if (currentnum < 10)
                {
                    column3 = "f0" + currentnum;
                }
                else
                {
                    column3 = "f" + currentnum;
                }
                GetMinus_ex(row, column3, column2, column1);
            }
        }

        /// <summary>
        /// Fills empty cells up to numlen with DataBuild.DEF_DATA. Every other cell is rounded to
        /// two decimals with midpoint away from zero, so 2.24922 becomes 2.25 and 2.245 becomes
        /// 2.25. A cell whose text is not a number makes double.Parse throw.
        /// </summary>
        protected void CompleteRow(System.Data.DataRow row, int numlen)
        {

            string columnName = string.Empty;
            for (int i = 1; i <= numlen; i++)
            {
                if (i < 10)
                {
                    columnName = "f0" + i;
                }
                else
                {
                    columnName = "f" + i;
                }

                if (row.IsNull(columnName))
                {
                    row[columnName] = DataBuild.DEF_DATA;
                }
                else
                {
                    string rerensa = Math.Round(double.Parse(row[columnName].ToString()), 2, MidpointRounding.AwayFromZero).ToString();
                    row[columnName] = Math.Round(double.Parse(row[columnName].ToString()), 2, MidpointRounding.AwayFromZero);//将2.24922缩小到基础表的值2.25
                }
            }
        }

        /// <summary>
        /// A null row or a null cell both give DataBuild.DEF_DATA. Otherwise the cell text is
        /// trimmed and parsed, which throws on non-numeric text.
        /// </summary>
        protected double GetDouble(DataRow dr, string n)
        {
            if (dr == null || dr.IsNull(n))
            {
                return DataBuild.DEF_DATA;
            }
            return double.Parse(dr[n].ToString().Trim());
        }

        /// <summary>
        /// Writes n2 minus n3 into n1, for example 10.5 - 4.25 = 6.25. Both inputs are rounded to
        /// two decimals first, and a -1 or -99999 in either one gives -99999 instead.
        /// </summary>
        protected void GetMinus(DataRow row, string n1, string n2, string n3)
        {
            double temp1;
            double temp2;
            temp1 = Math.Round(GetDouble(row, n2), 2);
            temp2 = Math.Round(GetDouble(row, n3), 2);
            if (temp1 == -1 || temp2 == -1 || temp1 == -99999 || temp2 == -99999)
            {
                row[n1] = -99999;
            }
            else
            {
                row[n1] = temp1 - temp2;
            }
        }

        /// <summary>
        /// Percent-change variant: n1 = (n2 - n3) / n3 * 100. If either value is -1 (no last-year
        /// data) or DEF_DATA, or the base n3 is 0, it writes -99999, which also prevents dividing
        /// by zero.
        /// </summary>
        protected void GetMinus_ex(DataRow row, string n1, string n2, string n3) //专用于占比
        {
            double temp1;
            double temp2;
            temp1 = Math.Round(GetDouble(row, n2), 2);
            temp2 = Math.Round(GetDouble(row, n3), 2);
            if (temp2 == -1 || temp1 == -1 || temp2 == DataBuild.DEF_DATA || temp1 == DataBuild.DEF_DATA || temp2 == 0)
            {
                row[n1] = -99999;
            }
            else
            {
                row[n1] = (temp1 - temp2) / temp2 * 100;
            }

        }

        public Dictionary<string, System.Data.DataTable> GetSaveData()
        {
            return this.DataSave;
        }

        /// <summary>
        /// 多地区汇总的设置
        /// </summary>
        /// <param name="dqdm_list">参与汇总的地区代码</param>
        public void SetAggregate(int levelxz, int levelxianjixz, List<string> dqdm_list)
        {
            // The township level comes from levelxz and the county level from levelxianjixz.
            this.IsAggregate = true;
            this.LevelAggregate = levelxz;
            this.LevelCountyAggregate = levelxianjixz;
            // The list is copied, so later changes to the caller's list do not affect the
            // aggregate.
            this.DQDM_list = new List<string>(dqdm_list);
        }

        /// <summary>
        /// Builds a two-digit "z" column name: 5 gives "z05" and 12 gives "z12".
        /// </summary>
        protected string GenerateOrder(int d)
        {
            if (d >= 10)
            {
                return ($"z{d}");
            }
            return ($"z0{d}");
        }

        /// <summary>
        /// Each point is a pair: element 0 is passed straight to GetPointData, and element 1
        /// becomes the column name. The points {0,3} and {2,11} sum GetPointData(0, "z03") and
        /// GetPointData(2, "z11").
        /// </summary>
        protected double GetSum(System.Data.DataTable dt, int[][] points)
        {
            double sum = 0;
            foreach (int[] point in points)
            {
                sum += dt.GetPointData(point[0], GenerateOrder(point[1]));
            }
            return sum;
        }
    }
}
