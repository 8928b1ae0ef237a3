/*
 * Helpers that build and finish rows of an analysis table. CreateTable sets up the schema.
 * GetDataFromLastYear copies last-year figures into mapped columns, using a mapping sheet loaded
 * once. GetDataInTable and GetDataInTableBySubtract walk the f-columns in groups of three and fill
 * the third column from the first two, as a percent change or as a difference. CompleteRow then
 * replaces missing values with DataBuild.DEF_DATA and rounds the rest. The values -1 and -999999
 * act as markers: any computed cell that reads one of them gets -999999 instead of a number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using log4net;
using log4net.Config;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using System.IO;
using System.Windows;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public partial class FXBBase
    {
        /// <summary>
        /// The key columns are followed by double columns f01 to fNN. For example, number = 3 adds
        /// f01, f02 and f03.
        /// </summary>
        protected void CreateTable(string name, int number, out DataTable fxb)
        {
            fxb = new DataTable(name);
            fxb.Columns.Add("dqdm", System.Type.GetType("System.String"));
            fxb.Columns.Add("levelnum", System.Type.GetType("System.Int32"));
            fxb.Columns.Add("lsjbdm", System.Type.GetType("System.Int32"));
            for (int i = 1; i <= number; i++)
            {
                string cName = string.Format("f{0:D2}", i);
                fxb.Columns.Add(cName, System.Type.GetType("System.Double"));
            }
            // The schooldif column is added only when Schooldif is non-null and not blank. Callers
            // that write row["schooldif"] must set Schooldif before calling this.
            if (Schooldif != string.Empty && Schooldif != null && Schooldif.Trim().Length != 0)
            {
                fxb.Columns.Add("schooldif", System.Type.GetType("System.String"));
            }

        }

        protected virtual bool GetDataFromLastYear(DataRow row)
        {
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            if (dal == null)
            {
                return false;
            }
            string lastYearColName = string.Empty;
            string currentYearColName = string.Empty;
            if (currentYearLastYearComparerDataTable == null)
            {
                // The mapping comes from the first sheet of
                // FileData/{CurrentYear}/Fxb/setting_fxbdb.xls under the application directory.
                currentYearLastYearComparerDataTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("FileData/{0}/Fxb/setting_fxbdb.xls", UserContext.Instance.CurrentYear)), 0);
            }
            // Last year's data is read for this region and school category, at the level stored in
            // the row's lsjbdm.
            DataTable dt = dal.SelectLastYearFxbByLsjbdm(TablenameLastyear, DQDM, Schooldif, row["lsjbdm"].ToString());
            if (dt != null)
            {
                // A table with zero rows or several rows returns false and leaves the row
                // unchanged. Only a null result writes the -999999 markers.
                if (dt.Rows.Count != 1)
                {
                    return false;
                }
                else
                {
                    // This covers each mapping row whose table2017 equals Tablename and that names
                    // a last-year column. The value from that column is copied into the
                    // current-year column named in fxb_2017. A blank value becomes -999999.
                    for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
                    {
                        if (currentYearLastYearComparerDataTable.Rows[i]["table2017"].ToString() == Tablename)
                        {
                            lastYearColName = currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2016)"].ToString();
                            if (!string.IsNullOrWhiteSpace(lastYearColName))
                            {
                                currentYearColName = currentYearLastYearComparerDataTable.Rows[i]["fxb_2017"].ToString();
                                if (!string.IsNullOrWhiteSpace(dt.Rows[0][lastYearColName].ToString()))
                                {
                                    // The value is written as text, and the DataTable converts it
                                    // to the double type of the column.
                                    row[currentYearColName] = dt.Rows[0][lastYearColName].ToString();
                                }
                                else
                                {
                                    row[currentYearColName] = -999999d;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //当去年的fxb数据中没有对应地区对应学校级别代码时，需要显示-999999.
                for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
                {
                    if (currentYearLastYearComparerDataTable.Rows[i]["table2017"].ToString() == Tablename)
                    {
                        //当对应的上年fxb指标不为空时，才需要进行显示或判断操作。
                        if (!string.IsNullOrWhiteSpace(currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2016)"].ToString()))
                        {
                            currentYearColName = currentYearLastYearComparerDataTable.Rows[i]["fxb_2017"].ToString();
                            row[currentYearColName] = -999999d;
                        }
                    }
                }
            }
            return true;
        }

        protected virtual void GetDataInTable(DataRow row)
        {
            string currentName1 = string.Empty;
            string currentName2 = string.Empty;
            string currentName3 = string.Empty;
            // Columns are taken in triples (j, j+1, j+2). For Num = 6 these are (f01, f02, f03)
            // and (f04, f05, f06).
            for (int j = 1; j <= Num; j += 3)
            {
                currentName1 = string.Format("f{0:D2}", j);
                currentName2 = string.Format("f{0:D2}", j + 1);
                currentName3 = string.Format("f{0:D2}", j + 2);
                // The arguments are target, then second, then first. So f03 = (f02 - f01) / f01 *
                // 100: with f01 = 100 and f02 = 120, f03 = 20.
                GetMinus_ex(row, currentName3, currentName2, currentName1);
            }
        }

        protected virtual void GetDataInTableBySubtract(DataRow row)
        {
            string currentName1 = string.Empty;
            string currentName2 = string.Empty;
            string currentName3 = string.Empty;
            for (int j = 1; j <= Num; j += 3)
            {
                currentName1 = string.Format("f{0:D2}", j);
                currentName2 = string.Format("f{0:D2}", j + 1);
                currentName3 = string.Format("f{0:D2}", j + 2);
                // Same triples, but the third column gets second minus first. With f01 = 8 and f02
                // = 10, f03 = 2.
                GetMinus(row, currentName3, currentName2, currentName1);
            }
        }

        /// <summary>
        /// Null and NaN cells become DEF_DATA. All other cells are rounded half away from zero to
        /// two places, so 1.125 becomes 1.13.
        /// </summary>
        protected void CompleteRow(DataRow row, int numlen)
        {
            string currentName = string.Empty;
            for (int j = 1; j <= numlen; j++)
            {
                currentName = string.Format("f{0:D2}", j);
                if (row.IsNull(currentName))
                {
                    row[currentName] = DataBuild.DEF_DATA;
                }
                else if (double.IsNaN(Convert.ToDouble(row[currentName])))
                {
                    row[currentName] = DataBuild.DEF_DATA;
                }
                else
                {
                    row[currentName] = Math.Round(double.Parse(row[currentName].ToString()), 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        protected double GetDouble(DataRow dr, string n)
        {
            // A null row or a null cell returns DEF_DATA. Otherwise the trimmed text is parsed,
            // and text that does not parse throws.
            if (dr == null || dr.IsNull(n))
            {
                return DataBuild.DEF_DATA;
            }
            return double.Parse(dr[n].ToString().Trim());
        }

        protected void GetMinus(DataRow row, string n1, string n2, string n3)
        {
            // Math.Round with no mode uses round-half-to-even, so 1.125 becomes 1.12 here, unlike
            // in CompleteRow.
            double v1 = Math.Round(GetDouble(row, n2), 2);
            double v2 = Math.Round(GetDouble(row, n3), 2);
            //被减数或减数有为't'和'-'等，则结果也为't'和'-'等
            if (v1 == -1d || v2 == -1d || v1 == -999999d || v2 == -999999d)
            {
                row[n1] = -999999d;
            }
            else
            {
                // The result is the n2 value minus the n3 value.
                row[n1] = v1 - v2;
            }
        }
        protected void GetMinus_ex(DataRow row, string n1, string n2, string n3)
        {
            double v1 = Math.Round(GetDouble(row, n2), 2);
            double v2 = Math.Round(GetDouble(row, n3), 2);
            //有无效值或除数为0时，结果为-999999
            if (v2 == -1d || v1 == -1d || v2 == -999999d || v1 == -999999d || v2 == 0)
            {
                row[n1] = -999999d;
            }
            else
            {
                // This is the percent change of n2 relative to n3. For example, n2 = 150 and n3 =
                // 120 give 25.
                row[n1] = (v1 - v2) / v2 * 100;
            }
        }

        public Dictionary<string, DataTable> GetSaveData()
        {
            // This returns the live dictionary, so changes the caller makes also change DataSave.
            return DataSave;
        }
        /// <summary>
        /// This switches the instance to summed mode. A new list is built from dqdm_list, so later
        /// changes to the caller's list have no effect here.
        /// </summary>
        public void SetXzhz(int levelxz, int levelxianjixz, List<string> dqdm_list)
        {
            this.xzhz = true;
            // Each field receives its own level argument.
            this.levelxzhz = levelxz;
            this.levelxianjixzhz = levelxianjixz;
            this.DQDM_list = new List<string>(dqdm_list);
        }

        /// <summary>
        /// 生成顺序号
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected string GenerateOrder(int d)
        {
            // Widths below two digits are zero-padded: 7 gives "z07" and 123 gives "z123".
            return string.Format("z{0:D2}", d);
        }


        /// <summary>
        /// 对于一组坐标 ，取得他们之和
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double GetSum(DataTable dt, int[][] points)
        {
            // The loop passes pos[0] and the z-name built from pos[1] to GetPointData and adds the
            // results. An empty array gives 0.
            double d = 0;
            foreach (int[] pos in points)
            {
                d += dt.GetPointData(pos[0], GenerateOrder(pos[1]));
            }
            return d;
        }
    }
}
