/*
 * Builds the z8_1 indicator table for a second-level region with a six-character code. GetZBData
 * drives the work: GetJBDJData loads four region-filtered source tables and one unfiltered
 * relation table into DJDataTable, and GetDjDataRow then sums each table's rows per lsgxdm group
 * into DJDataRow. CreateDataZ adds one output row per row of the j3 source, or a single
 * placeholder row when there is none, and copies eight j3 values into z01–z05 and z25–z27.
 * CreateDataZ1 fills z08–z24 of each row as three-part sums over the grouped rows and then derives
 * z07 and z06 from them. The calls must run in this order, because CreateDataZ1 reads the
 * DJDataTable and DJDataRow entries the two loaders fill, and the finished table goes into
 * DataSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Beldevo.Common;
using log4net;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// The grouped rows and source tables live in ZBBase fields, so GetJBDJData, GetDjDataRow and
    /// CreateDataZ1 talk to each other only through that shared state and not through parameters.
    /// </summary>
    public class Comprehensive81Report : ZBBase
    {
        /// <summary>
        /// Only GetZBData's catch block writes to this logger, so a failure anywhere in the build
        /// shows up as one logged error and a false return.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(Comprehensive81Report));

        /// <summary>
        /// All constructor arguments go straight to ZBBase; this class only adds its indicator code
        /// and build entry.
        /// </summary>
        public Comprehensive81Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            // IndicatorCode must be set before the next lines, because the build-entry key and the
            // ZBInfodetial are both built from it.
            this.IndicatorCode = "z8_1";
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // The constructor registers one entry, keyed "z8_1$3" (code, "$", level "3"), so
            // GetZBData's loop produces one table for this indicator unless something else adds
            // entries.
            ZbbuildinfoZ.Add(IndicatorCode + "$" + "3", new ZBInfodetial(IndicatorCode, "3", string.Empty, true));
        }

        /// <summary>
        /// 获取综8_1表数据（qk）
        /// </summary>
        /// <returns></returns>
        public override bool GetZBData()
        {
            // CreateDataZ1 can throw (for example an out-of-range res index or a duplicate
            // dictionary key). The catch turns any such exception into a logged error and a false
            // result.
            try
            {
                // Levels other than 2 count as success with nothing built, and DataSave is left as
                // it was.
                if (base.LevelNumber != 2)
                {
                    return true;
                }
                // A region code that is not exactly six characters also returns true without
                // loading or building anything.
                if (base.RegionCode.Length != 6)
                {
                    return true;
                }
                // The source tables and grouped rows must exist before CreateDataZ runs, because
                // CreateDataZ1 reads them through DJDataTable and DJDataRow.
                if (!this.GetJBDJData())
                {
                    return false;
                }
                // DataSave is replaced on every full run, so tables from an earlier call do not
                // survive.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;
                // Each build entry gets its own table; with the constructor's single entry this
                // loop runs once.
                foreach (string dataname in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // CreateTable supplies the empty table, sized by IndicatorCount, that
                    // CreateDataZ fills in place.
                    if (!this.CreateTable(ZbbuildinfoZ[dataname].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // IndicatorCount is also passed as CreateDataZ1's "number"; it must be at
                    // least 10 for res[10] to exist.
                    if (!this.CreateDataZ(ZbbuildinfoZ[dataname].Tablenamedetial, ZbbuildinfoZ[dataname].LevelCode, IndicatorCount, ref dt))
                    {
                        return false;
                    }
                    // This guard rejects a table that came back null even though the build steps
                    // reported success.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The key is the table name, '$' and the level code. A second entry with the
                    // same pair would make Add throw, which the catch reports as false.
                    DataSave.Add(ZbbuildinfoZ[dataname].Tablenamedetial + '$' + ZbbuildinfoZ[dataname].LevelCode, dt);
                }
                return true;

            }
            catch (Exception e)
            {
                // The exception object is logged along with the message, so the stack trace is
                // kept even though callers only see false.
                log.Error("获取综8_1表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// 获取界别数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //基本服务
            j1_2table = ZbDataAccess.SelectDJB(j1_2dj_z1name, RegionCode, Conn);
            // These four tables are filtered by RegionCode when loaded. The relation table loaded
            // below is not, which is why CreateDataZ1 adds its own dqdm condition when selecting
            // from it.
            j2_2table = ZbDataAccess.SelectDJB(j2_2dj_z1name, RegionCode, Conn);
            j1_2f2table = ZbDataAccess.SelectDJB(j1_2f2dj_z1name, RegionCode, Conn);
            j2_2ftable = ZbDataAccess.SelectDJB(j2_2fdj_z1name, RegionCode, Conn);

            //新的上下级关系表
            j1_2f2_all_z1_z2table = ZbDataAccess.SelectDJBWithOutDqdm(j1_2f2_all_z1_z2djname, Conn);

            //加入界别字典
            DJDataTable = new Dictionary<string, DataTable>();
            // The entries are keyed by source name so that GetDjDataRow and CreateDataZ1 can look
            // tables up by the same name fields. Two equal names would make Add throw.
            DJDataTable.Add(j1_2dj_z1name, j1_2table);
            DJDataTable.Add(j2_2dj_z1name, j2_2table);
            DJDataTable.Add(j1_2f2dj_z1name, j1_2f2table);
            DJDataTable.Add(j2_2fdj_z1name, j2_2ftable);
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);

            // GetDjDataRow reads the DJDataTable entries added above, so it has to run after them.
            if (!this.GetDjDataRow())
            {
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // The eight j3 items are read in this order. Items 1–5 go to z01–z05 and items 6–8 go
            // to z25–z27 further down.
            List<string> cols = new List<string>();
            cols.Add(GetDataColumnNameByVariable(var_j3_1_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_2_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_3_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_4_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_5_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_6_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_7_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j3_8_1_var));
            // The query is limited to RegionCode and to these eight columns plus the dqdm read
            // below; the last argument is passed as null.
            j3table_nodj = ZbDataAccess.SelectData_nodj(RegionCode, j3_name, cols, Conn, null);
            DataRow dr = null;
            // A null result and an empty result both take the else branch, so the output table
            // always gets at least one row.
            if (j3table_nodj != null && j3table_nodj.Rows.Count != 0)
            {
                // index gives the 1-based xuhao sequence. For three j3 rows, xuhao becomes 1, 2
                // and 3 in query order.
                int index = 1;
                for (int i = 0; i < j3table_nodj.Rows.Count; i++)
                {
                    dr = dt.NewRow();
                    dr["xuhao"] = index; index++;
                    // Each output row takes its dqdm and xxdm from the j3 row, not from
                    // RegionCode, so one table can hold rows for several codes.
                    string dqdmzhuti = j3table_nodj.Rows[i]["dqdm"].ToString();
                    dr["dqdm"] = dqdmzhuti;
                    // lsjbdm is always written as 3 here, whatever lsjbdm argument was passed in.
                    dr["lsjbdm"] = 3;
                    dr["xxdm"] = dqdmzhuti;
                    //第1项
                    SetRow(dr, "z01", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_1_1_var));
                    //第2项
                    SetRow(dr, "z02", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_2_1_var));
                    //第3项
                    SetRow(dr, "z03", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_3_1_var));
                    //第4项
                    SetRow(dr, "z04", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_4_1_var));
                    //第5项
                    SetRow(dr, "z05", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_5_1_var));
                    //第6项
                    SetRow(dr, "z25", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_6_1_var));
                    //第7项
                    SetRow(dr, "z26", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_7_1_var));
                    //第8项
                    SetRow(dr, "z27", j3table_nodj.Rows[i], GetDataColumnNameByVariable(var_j3_8_1_var));

                    // CompleteRow runs after the eight copied values and before CreateDataZ1, so
                    // the computed columns later overwrite whatever CompleteRow set for them.
                    this.CompleteRow(dr, IndicatorCount);
                    // The row is added before CreateDataZ1 fills it. Because the same DataRow
                    // object is then updated, the values written afterwards land in the table.
                    dt.Rows.Add(dr);

                    // None of CreateDataZ1's inputs come from this j3 row, so every output row
                    // gets the same z06–z24 values for RegionCode.
                    CreateDataZ1(name, lsjbdm, number, dr);
                }
            }
            else
            {
                //创建一个空行
                dr = dt.NewRow();
                // The placeholder row uses RegionCode for both dqdm and xxdm and leaves z01–z05
                // and z25–z27 unset.
                dr["xuhao"] = 1;
                dr["dqdm"] = RegionCode;
                dr["lsjbdm"] = 3;
                dr["xxdm"] = RegionCode;
                this.CompleteRow(dr, IndicatorCount);
                dt.Rows.Add(dr);

                // The computed columns are filled even when there is no j3 data, so z06–z24 still
                // appear on the placeholder row.
                CreateDataZ1(name, lsjbdm, number, dr);
            }


            // Every path that finishes returns true; failures reach the caller only as exceptions.
            return true;
        }

       

        /// <summary>
        /// Folds the three parts into res[3]: in CreateDataZ1, index 6 holds the *_21_22 terms, 9
        /// the *_24 terms and 10 the *_25 terms. Example: res[6]=4, res[9]=2 and res[10]=1 store
        /// and return 7. Other indexes such as res[8] do not affect the result.
        /// </summary>
        public double AddDataZColumns(double[] res)
        {
           // 第（3）项 ＝ (6) 项 + (9) 项 + (10) 项。
            res[3] = res[6] + res[9] + res[10];
            return res[3];
        }

       

        /// <summary>
        /// 计算隔行数据 z8_1
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool CreateDataZ1(string name, string lsjbdm, int number, DataRow dr)
        {
            // A single array is reused for every item below, so each block must assign res[6],
            // res[9] and res[10] itself or values from the previous item leak in. With number
            // below 10 the writes to res[9] or res[10] throw.
            double[] res = new double[number + 1];
            res[0] = 0;

            // These three rows stay null when the relation table is missing. They are read only in
            // item (19).
            DataRow dr_j1_2f2_23 = null;
            DataRow dr_j1_2f2_24 = null;
            DataRow dr_j1_2f2_25 = null;
            //获取新的上下级关系的行
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                //上级行
                string selectExpress = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", RegionCode);
                // The relation table was loaded without a region filter, so every selection here
                // restricts dqdm to RegionCode and also filters on the source code prefix and on
                // lsgxdm.
                DataRow[] dr_j1_2f2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(selectExpress);
                SumDataRow(dr_j1_2f2);

                string selectExpress_j1_2f2_23 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%')and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", RegionCode);
                DataRow[] dr_j1_2f2_23s = DJDataTable[j1_2f2_all_z1_z2djname].Select(selectExpress_j1_2f2_23);
                // dr_j1_2f2_23 sums the relation rows whose sourcelsgxdm starts with "2" and whose
                // lsgxdm is 11, 12, 21 or 22. Item (19) subtracts it from the 21/22 part.
                dr_j1_2f2_23 = SumDataRow(dr_j1_2f2_23s);

                string selectExpress_j1_2f2_24 = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='24')", RegionCode);
                DataRow[] dr_j1_2f2_24s = DJDataTable[j1_2f2_all_z1_z2djname].Select(selectExpress_j1_2f2_24);
                SumDataRow(dr_j1_2f2_24s);

                string selectExpress_j1_2f2_25 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='24')", RegionCode);
                DataRow[] dr_j1_2f2_25s = DJDataTable[j1_2f2_all_z1_z2djname].Select(selectExpress_j1_2f2_25);
                // Whatever the variable names say, dr_j1_2f2_24 sums the sourcelsgxdm "2%" rows
                // with lsgxdm 24. Item (19) subtracts it from the 24 part.
                dr_j1_2f2_24 = SumDataRow(dr_j1_2f2_25s);

                string selectExpress_j1_2f2_27 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='25')", RegionCode);
                DataRow[] dr_j1_2f2_27s = DJDataTable[j1_2f2_all_z1_z2djname].Select(selectExpress_j1_2f2_27);
                // dr_j1_2f2_25 sums the sourcelsgxdm "2%" rows with lsgxdm 25 and is used in item
                // (19)'s 25 part.
                dr_j1_2f2_25 = SumDataRow(dr_j1_2f2_27s);
            }
          

            #region 获取(8)项数据

            // Item (8) sums variable 3_1 over the four tables. Only the 21/22 part adds jb1_22's
            // var_jb1_3_1 and subtracts var_jb1_4_1.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_3_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_3_1_var)
                + this.GetRowData(j1_2f2_21_22, var_j1_2f2_3_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_3_1_var)
                + this.GetRowData(jb1_22, var_jb1_3_1_var) - this.GetRowData(jb1_22, var_jb1_4_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_3_1_var) + this.GetRowData(j2_2_24, var_j2_2_3_1_var)
            + this.GetRowData(j1_2f2_24, var_j1_2f2_3_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_3_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_3_1_var) + this.GetRowData(j2_2_25, var_j2_2_3_1_var)
              + this.GetRowData(j1_2f2_25, var_j1_2f2_3_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_3_1_var);

            // ResVal is res[6] + res[9] + res[10]. For example, parts of 5, 0 and 2 write 7 into
            // z08.
            double ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z08", ResVal);
            }
           
            #endregion

            #region 获取(9)项数据

            // Items (9) through (11) follow item (8) with variables 4_1, 5_1 and 6_1, without the
            // jb1_22 adjustment.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_4_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_4_1_var) + this.GetRowData(j1_2f2_21_22, var_j1_2f2_4_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_4_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_4_1_var) + this.GetRowData(j2_2_24, var_j2_2_4_1_var) + this.GetRowData(j1_2f2_24, var_j1_2f2_4_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_4_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_4_1_var) + this.GetRowData(j2_2_25, var_j2_2_4_1_var) + this.GetRowData(j1_2f2_25, var_j1_2f2_4_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_4_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z09", ResVal);
            }

            #endregion

            #region 获取(10)项数据

            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_5_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_5_1_var) + this.GetRowData(j1_2f2_21_22, var_j1_2f2_5_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_5_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_5_1_var) + this.GetRowData(j2_2_24, var_j2_2_5_1_var) + this.GetRowData(j1_2f2_24, var_j1_2f2_5_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_5_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_5_1_var) + this.GetRowData(j2_2_25, var_j2_2_5_1_var) + this.GetRowData(j1_2f2_25, var_j1_2f2_5_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_5_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z10", ResVal);
            }

            #endregion

            #region 获取(11)项数据

            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_6_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_6_1_var) + this.GetRowData(j1_2f2_21_22, var_j1_2f2_6_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_6_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_6_1_var) + this.GetRowData(j2_2_24, var_j2_2_6_1_var) + this.GetRowData(j1_2f2_24, var_j1_2f2_6_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_6_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_6_1_var) + this.GetRowData(j2_2_25, var_j2_2_6_1_var) + this.GetRowData(j1_2f2_25, var_j1_2f2_6_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_6_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z11", ResVal);
            }

            #endregion

            #region 获取(12)项数据

            // Item (12) uses variable 7_1 from the two j2 tables only, so the j1 tables contribute
            // nothing to z12.
            res[6] = this.GetRowData(j2_2_21_22, var_j2_2_7_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_7_1_var);

            res[9] = this.GetRowData(j2_2_24, var_j2_2_7_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_7_1_var);

            res[10] = this.GetRowData(j2_2_25, var_j2_2_7_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_7_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z12", ResVal);
            }

            #endregion

            #region  获取(13)项数据

            // Item (13) uses variable 7_1 from the two j1 tables. Only its 21/22 part adds
            // var_jb1_1_1 and subtracts var_jb1_2_1 from jb1_22.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_7_1_var) + this.GetRowData(j1_2f2_21_22, var_j1_2f2_7_1_var) + this.GetRowData(jb1_22, var_jb1_1_1_var) - this.GetRowData(jb1_22, var_jb1_2_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_7_1_var) + this.GetRowData(j1_2f2_24, var_j1_2f2_7_1_var) ;

            res[10] = this.GetRowData(j1_2_25, var_j1_2_7_1_var) + this.GetRowData(j1_2f2_25, var_j1_2f2_7_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z13", ResVal);
            }

            #endregion

            #region 获取(14)项数据

            // Item (14) sums variable 8_1 over the four tables. The 21/22 part alone also adds
            // var_j5_20_1 from J5Variable.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_8_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_8_1_var)
                    + this.GetRowData(j1_2f2_21_22, var_j1_2f2_8_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_8_1_var)
                    + this.GetRowData(J5Variable, var_j5_20_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_8_1_var) + this.GetRowData(j2_2_24, var_j2_2_8_1_var)
                    + this.GetRowData(j1_2f2_24, var_j1_2f2_8_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_8_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_8_1_var) + this.GetRowData(j2_2_25, var_j2_2_8_1_var)
                    + this.GetRowData(j1_2f2_25, var_j1_2f2_8_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_8_1_var);


            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z14", ResVal);
            }

            #endregion


            #region 获取(15)项数据

            // Items (15) and (16) repeat the four-table pattern with variables 9_1 and 10_1.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_9_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_9_1_var)
                    + this.GetRowData(j1_2f2_21_22, var_j1_2f2_9_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_9_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_9_1_var) + this.GetRowData(j2_2_24, var_j2_2_9_1_var)
                + this.GetRowData(j1_2f2_24, var_j1_2f2_9_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_9_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_9_1_var) + this.GetRowData(j2_2_25, var_j2_2_9_1_var)
                    + this.GetRowData(j1_2f2_25, var_j1_2f2_9_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_9_1_var);


            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z15", ResVal);
            }

            #endregion


            #region 获取(16)项数据

            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_10_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_10_1_var)
                    + this.GetRowData(j1_2f2_21_22, var_j1_2f2_10_1_var) + this.GetRowData(j2_2f_21_22, var_j2_2f_10_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_10_1_var) + this.GetRowData(j2_2_24, var_j2_2_10_1_var)
                + this.GetRowData(j1_2f2_24, var_j1_2f2_10_1_var) + this.GetRowData(j2_2f_24, var_j2_2f_10_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_10_1_var) + this.GetRowData(j2_2_25, var_j2_2_10_1_var)
                    + this.GetRowData(j1_2f2_25, var_j1_2f2_10_1_var) + this.GetRowData(j2_2f_25, var_j2_2f_10_1_var);


            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z16", ResVal);
            }

            #endregion


            #region 获取(17)项数据

            // Item (17) pairs var_j1_2_27_1 with var_j2_2_23_1. With res[10] fixed at 0, z17
            // covers only the 21/22 and 24 groups.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_27_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_23_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_27_1_var) + this.GetRowData(j2_2_24, var_j2_2_23_1_var);

            // 该值为固定0
            res[10] = 0;

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z17", ResVal);
            }
            #endregion


            #region 获取(18)项数据

            // Item (18) adds calculate1 and 26_1 from j1_2 to calculate1 and 22_1 from j2_2, again
            // with no 25 part.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_calculate1_var) + this.GetRowData(j1_2_21_22, var_j1_2_26_1_var)
                + this.GetRowData(j2_2_21_22, var_j2_2_calculate1_var) + this.GetRowData(j2_2_21_22, var_j2_2_22_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_calculate1_var) + this.GetRowData(j1_2_24, var_j1_2_26_1_var)
                + this.GetRowData(j2_2_24, var_j2_2_calculate1_var) + this.GetRowData(j2_2_24, var_j2_2_22_1_var);

            res[10] = 0;

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z18", ResVal);
            }

            #endregion


            #region 获取(19)项数据

            // Item (19) draws on wider groups: lsgxdm 11, 12, 21 and 22 for res[6], and 14 and 24
            // for res[9]. Each part is 35_1 minus 36_1, less var_j1_2f2_7_1 from the matching
            // relation row.
            res[6] = this.GetRowData(j1_2_11_12_21_22, var_j1_2_35_1_var) - this.GetRowData(j1_2_11_12_21_22, var_j1_2_36_1_var) - this.GetRowData(dr_j1_2f2_23, var_j1_2f2_7_1_var);

            res[9] = this.GetRowData(j1_2_14_24, var_j1_2_35_1_var) - this.GetRowData(j1_2_14_24, var_j1_2_36_1_var) - this.GetRowData(dr_j1_2f2_24, var_j1_2f2_7_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_35_1_var) - this.GetRowData(j1_2_25, var_j1_2_36_1_var) - this.GetRowData(dr_j1_2f2_25, var_j1_2f2_7_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z19", ResVal);
            }
            #endregion


            #region 获取(20)项数据

            // Item (20) reuses item (17)'s variables but over the 21/22 and 25 groups.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_27_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_23_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_27_1_var) + this.GetRowData(j2_2_25, var_j2_2_23_1_var);

            res[8] = 0;
            // Zeroing res[9] leaves z20 = res[6] + res[10]. res[8] is not read by AddDataZColumns.
            res[9] = 0;

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z20", ResVal);
            }

            #endregion


            #region  获取(21)项数据

            // Item (21) pairs var_j1_2_24_1 with var_j2_2_20_1 over all three groups.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_24_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_20_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_24_1_var) + this.GetRowData(j2_2_24, var_j2_2_20_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_24_1_var) + this.GetRowData(j2_2_25, var_j2_2_20_1_var);


            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z21", ResVal);
            }

            #endregion

            #region  获取(22)项数据

            // Each part of item (22) is j1_2 11_1 + 15_1 − 35_1 plus j2_2 11_1.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_11_1_var) + this.GetRowData(j1_2_21_22, var_j1_2_15_1_var)
                - this.GetRowData(j1_2_21_22, var_j1_2_35_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_11_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_11_1_var) + this.GetRowData(j1_2_24, var_j1_2_15_1_var)
                - this.GetRowData(j1_2_24, var_j1_2_35_1_var) + this.GetRowData(j2_2_24, var_j2_2_11_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_11_1_var) + this.GetRowData(j1_2_25, var_j1_2_15_1_var)
                - this.GetRowData(j1_2_25, var_j1_2_35_1_var) + this.GetRowData(j2_2_25, var_j2_2_11_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z22", ResVal);
            }

            #endregion

            #region  获取(23)项数据

            // Item (23) is written to z23 but is not one of the five terms of z06 below.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_12_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_12_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_12_1_var) + this.GetRowData(j2_2_24, var_j2_2_12_1_var);

            res[10] = this.GetRowData(j1_2_25, var_j1_2_12_1_var) + this.GetRowData(j2_2_25, var_j2_2_12_1_var);

            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z23", ResVal);
            }

            #endregion

            #region  获取(24)项数据

            // Each part of item (24) takes j1_2 19_1 + 21_1, minus 22_1, 24_1 and 26_1, and adds
            // the matching j2_2 15_1 + 17_1 minus 18_1, 20_1 and 22_1.
            res[6] = this.GetRowData(j1_2_21_22, var_j1_2_19_1_var) + this.GetRowData(j1_2_21_22, var_j1_2_21_1_var)
                 - this.GetRowData(j1_2_21_22, var_j1_2_22_1_var) - this.GetRowData(j1_2_21_22, var_j1_2_24_1_var) - this.GetRowData(j1_2_21_22, var_j1_2_26_1_var)
                 + this.GetRowData(j2_2_21_22, var_j2_2_15_1_var) + this.GetRowData(j2_2_21_22, var_j2_2_17_1_var)
                 - this.GetRowData(j2_2_21_22, var_j2_2_18_1_var) - this.GetRowData(j2_2_21_22, var_j2_2_20_1_var) - this.GetRowData(j2_2_21_22, var_j2_2_22_1_var);

            res[9] = this.GetRowData(j1_2_24, var_j1_2_19_1_var) + this.GetRowData(j1_2_24, var_j1_2_21_1_var)
               - this.GetRowData(j1_2_24, var_j1_2_22_1_var) - this.GetRowData(j1_2_24, var_j1_2_24_1_var) - this.GetRowData(j1_2_24, var_j1_2_26_1_var)
               + this.GetRowData(j2_2_24, var_j2_2_15_1_var) + this.GetRowData(j2_2_24, var_j2_2_17_1_var)
               - this.GetRowData(j2_2_24, var_j2_2_18_1_var) - this.GetRowData(j2_2_24, var_j2_2_20_1_var) - this.GetRowData(j2_2_24, var_j2_2_22_1_var);

            // The 25 part uses a different term set: it adds calculate1 from both tables and does
            // not subtract j1_2 26_1 or j2_2 22_1.
            res[10] = this.GetRowData(j1_2_25, var_j1_2_19_1_var) + this.GetRowData(j1_2_25, var_j1_2_calculate1_var)
                 + this.GetRowData(j1_2_25, var_j1_2_21_1_var) - this.GetRowData(j1_2_25, var_j1_2_22_1_var) - this.GetRowData(j1_2_25, var_j1_2_24_1_var)
                + this.GetRowData(j2_2_25, var_j2_2_15_1_var) + this.GetRowData(j2_2_25, var_j2_2_calculate1_var) + this.GetRowData(j2_2_25, var_j2_2_17_1_var) - this.GetRowData(j2_2_25, var_j2_2_18_1_var) - this.GetRowData(j2_2_25, var_j2_2_20_1_var);


            ResVal = this.AddDataZColumns(res);
            if (dr != null)
            {
                SetRow(dr, "z24", ResVal);
            }

            #endregion

            #region  计算z06,z07
            //z07 = z08+z09+z10+z11+z12+z13+z14+z15+z17+z18+z19
            List<double> dz = new List<double>();
            // Unlike the item writes above, this part reads dr without a null check, so callers
            // must pass a row. Both calls in CreateDataZ do.
            if (!dr.IsNull("z08"))
            {
                dz.Add(GetDouble(dr["z08"]));
            }
            if (!dr.IsNull("z09"))
            {
                dz.Add(GetDouble(dr["z09"]));
            }
            if (!dr.IsNull("z10"))
            {
                dz.Add(GetDouble(dr["z10"]));
            }
            if (!dr.IsNull("z11"))
            {
                dz.Add(GetDouble(dr["z11"]));
            }
            if (!dr.IsNull("z12"))
            {
                dz.Add(GetDouble(dr["z12"]));
            }
            if (!dr.IsNull("z13"))
            {
                dz.Add(GetDouble(dr["z13"]));
            }
            if (!dr.IsNull("z14"))
            {
                dz.Add(GetDouble(dr["z14"]));
            }
            if (!dr.IsNull("z15"))
            {
                dz.Add(GetDouble(dr["z15"]));
            }
            if (!dr.IsNull("z17"))
            {
                dz.Add(GetDouble(dr["z17"]));
            }
            if (!dr.IsNull("z18"))
            {
                dz.Add(GetDouble(dr["z18"]));
            }
            if (!dr.IsNull("z19"))
            {
                dz.Add(GetDouble(dr["z19"]));
            }
            // Only non-null items are included; z16 is not among them. When all eleven are null,
            // z07 keeps the value it already had.
            if (dz.Count != 0)
            {
                dr["z07"] = ColumnsPlusResult(dz);
            }

            //z06 = z07+z20+z21+z22+z24
            List<double> dz1 = new List<double>();
            // z07 must be computed first because it is the first term of z06. Changing the order
            // would feed a stale z07 into z06.
            if (!dr.IsNull("z07"))
            {
                dz1.Add(GetDouble(dr["z07"]));
            }
            if (!dr.IsNull("z20"))
            {
                dz1.Add(GetDouble(dr["z20"]));
            }
            if (!dr.IsNull("z21"))
            {
                dz1.Add(GetDouble(dr["z21"]));
            }
            if (!dr.IsNull("z22"))
            {
                dz1.Add(GetDouble(dr["z22"]));
            }
            if (!dr.IsNull("z24"))
            {
                dz1.Add(GetDouble(dr["z24"]));
            }
            // As with z07, z06 is written only when at least one of its five inputs is non-null.
            if (dz1.Count != 0)
            {
                dr["z06"] = ColumnsPlusResult(dz1);
            }
            #endregion

            return true;

        }

        /// <summary>
        /// 获取界别数据
        /// </summary>
        /// <returns></returns>
        private bool GetDjDataRow()
        {
            // The dictionary is rebuilt on each call, so an earlier run's group rows are dropped.
            // Add would throw if two group-name fields held the same key.
            DJDataRow = new Dictionary<string, DataRow>();
            string expression = string.Empty;
            DataRow[] dataRows = null;

            // When a source table is null, none of its group keys are added, and later reads for
            // those groups depend on how GetRowData handles a missing key.
            if (DJDataTable[j1_2dj_z1name] != null)
            {
                // The lsgxdm filter fragments are joined with OrOperator into one DataTable.Select
                // expression. Here the combined row covers codes 11, 12, 21 and 22.
                expression = lsgxdm11 + OrOperator + lsgxdm12 + OrOperator + lsgxdm21 + OrOperator + lsgxdm22;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                // SumDataRow folds every matching row into one row, which is stored under the
                // group key that CreateDataZ1 passes to GetRowData.
                DataRow dr = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_11_12_21_22, dr);

                // The j1_2 table is summed into ten groups: the combinations 11+12+21+22, 11+21,
                // 14+24, 11+12 and 21+22, and then 14, 24, 25, 11 and 21 on their own.
                expression = lsgxdm11 + OrOperator + lsgxdm21;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr3 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_11_21, dr3);

                // The 14+24 group feeds the 24 part of item (19). The plain 24 group serves every
                // other item.
                expression = lsgxdm14 + OrOperator + lsgxdm24;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr7 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_14_24, dr7);

                expression = lsgxdm11 + OrOperator + lsgxdm12;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr50 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_11_12, dr50);

                expression = lsgxdm21 + OrOperator + lsgxdm22;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr51 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_21_22, dr51);

                expression = lsgxdm14;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr52 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_14, dr52);

                expression = lsgxdm24;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr53 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_24, dr53);

                expression = lsgxdm25;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr54 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_25, dr54);

                expression = lsgxdm11;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr55 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_11, dr55);

                expression = lsgxdm21;
                dataRows = DJDataTable[j1_2dj_z1name].Select(expression);
                DataRow dr56 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2_21, dr56);
            }

            // The j1_2f2 table gets nine groups. It adds 11+12+14 and 21+22+24+25 and has no 11+21
            // or 11+12+21+22 combination.
            if (DJDataTable[j1_2f2dj_z1name] != null)
            {
                expression = lsgxdm11 + OrOperator + lsgxdm12 + OrOperator + lsgxdm14;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr26 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_11_12_14, dr26);

                expression = lsgxdm21 + OrOperator + lsgxdm22 + OrOperator + lsgxdm24 + OrOperator + lsgxdm25;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr27 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_21_22_24_25, dr27);

                expression = lsgxdm11 + OrOperator + lsgxdm12;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr57 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_11_12, dr57);

                expression = lsgxdm21 + OrOperator + lsgxdm22;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr58 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_21_22, dr58);

                expression = lsgxdm14;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr59 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_14, dr59);

                expression = lsgxdm24;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr60 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_24, dr60);

                expression = lsgxdm25;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr61 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_25, dr61);

                expression = lsgxdm11;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr62 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_11, dr62);

                expression = lsgxdm21;
                dataRows = DJDataTable[j1_2f2dj_z1name].Select(expression);
                DataRow dr63 = SumDataRow(dataRows);
                DJDataRow.Add(j1_2f2_21, dr63);
            }

            // The j2_2 table gets seven groups: 11+12, 21+22, 14, 24, 25, 11 and 21.
            if (DJDataTable[j2_2dj_z1name] != null)
            {
                expression = lsgxdm11 + OrOperator + lsgxdm12;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr34 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_11_12, dr34);

                expression = lsgxdm21 + OrOperator + lsgxdm22;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr35 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_21_22, dr35);

                expression = lsgxdm14;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr38 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_14, dr38);

                expression = lsgxdm24;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr39 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_24, dr39);

                expression = lsgxdm25;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr40 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_25, dr40);


                expression = lsgxdm11;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr64 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_11, dr64);

                expression = lsgxdm21;
                dataRows = DJDataTable[j2_2dj_z1name].Select(expression);
                DataRow dr65 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2_21, dr65);
            }

            // The j2_2f table gets the same seven groups as j2_2, under its own key names.
            if (DJDataTable[j2_2fdj_z1name] != null)
            {
                expression = lsgxdm11 + OrOperator + lsgxdm12;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr46 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_11_12, dr46);

                expression = lsgxdm21 + OrOperator + lsgxdm22;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr47 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_21_22, dr47);

                expression = lsgxdm14;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr48 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_14, dr48);

                expression = lsgxdm24;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr49 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_24, dr49);

                expression = lsgxdm25;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr850 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_25, dr850);


                expression = lsgxdm11;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr860 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_11, dr860);

                expression = lsgxdm21;
                dataRows = DJDataTable[j2_2fdj_z1name].Select(expression);
                DataRow dr861 = SumDataRow(dataRows);
                DJDataRow.Add(j2_2f_21, dr861);
            }

            // Every path reaching here returns true. A duplicate key or a bad Select expression
            // throws instead, and GetZBData's catch handles it.
            return true;
        }
    }

}
