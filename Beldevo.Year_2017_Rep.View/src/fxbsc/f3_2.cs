/*
 * Builds analysis table 3-2 for one region and stores it in DataSave. GetFXBData creates the empty
 * table through the base class and hands it to GetFXbDataf. GetFXbDataf makes one row, or three
 * rows when DQDM is "00" and xzhz is false, each tagged by dqdm, levelnum and lsjbdm.
 * GetDataJYBandLevel fills each row with percentages computed from six source tables read through
 * dalfxb. All of them read inherited state (DQDM, LevelNumber, xzhz, Fubiao, Num, Tablename), and
 * the Fubiao flag decides which column set every percentage lands in.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// 分析表3-2逸社分析表的相关内容 
    /// </summary>
    public class f3_2 : FXBBase
    {
        /// <summary>
        /// Holds no state of its own: every argument goes straight to FXBBase, and the methods
        /// below read it back through inherited members such as DQDM, LevelNumber, Num, Tablename
        /// and Fubiao.
        /// </summary>
        public f3_2(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }
        /// <summary>
        /// 逸社分析表
        /// </summary>
        /// <returns></returns>
        public override bool GetFXBData()
        {
            // Entry point for the table. It creates the empty table, fills it, and registers it in
            // DataSave. A false result from the filling step, or any exception, returns false
            // before DataSave.Add runs, so a failed build never leaves a partial table registered
            // under this key.
            try
            {
                // Starts as null and is assigned by CreateTable through its out parameter, which
                // builds Num columns for the name Tablename + "$empty".
                DataTable fxbdt = null;
                //建立逸社分析表表格
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                //填入该地区的年报表的历史数据
                if (Fubiao)//填入本年报表
                {
                    // Both branches pass the current value of Fubiao, so the flag given to
                    // GetFXbDataf always matches the Fubiao property that GetDataJYBandLevel reads
                    // when it picks columns. With true, only current-year values are computed,
                    // into columns f01 to f36.
                    if (!GetFXbDataf(ref fxbdt, true))
                        return false;
                }
                else//填入年报表的上一年的数据
                {
                    // With false, GetFXbDataf first copies last-year data into the rows. It then
                    // writes the current-year percentages into every third column (f02, f05, …
                    // f107) and runs the subtraction step on each row.
                    if (!GetFXbDataf(ref fxbdt, false))
                        return false;
                }
                // The same key that was given to CreateTable is used here, so whatever later reads
                // DataSave finds the finished table under Tablename + "$empty".
                DataSave.Add(Tablename + "$empty", fxbdt);

                // Only reached when GetFXbDataf reported success and the table was stored.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from CreateTable, the filling step or DataSave.Add ends up here;
                // it is logged with its stack, and false is returned instead of being rethrown.
                log.Error("分析表3-2的GetFXBData出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 核心计算
        /// </summary>
        /// <returns></returns>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // rowa is the row that is always produced. It is created from fxbdt so that it has
                // the table's schema, but it is only attached to the table at the end of this
                // method, after all values are set.
                DataRow rowa = fxbdt.NewRow();
                rowa["dqdm"] = DQDM;
                rowa["levelnum"] = LevelNumber;
                // The value 3 is kept for any single-row case. It is replaced by 2 when DQDM is
                // "00", in either xzhz mode.
                rowa["lsjbdm"] = 3;
                //地区平级的时候需要分"总计" "高中" "初中"三种情况
                DataRow rowb = null;
                // rowb and rowc stay null unless DQDM is "00" and xzhz is false. The later code
                // that touches them (the copy branch for "00" and the LevelNumber -1 branch)
                // depends on that pairing.
                DataRow rowc = null;
                // When DQDM is "00" and xzhz is false, three rows are produced, with lsjbdm 2, 0
                // and 1. Each of these values is also passed as the remark for its row, so the
                // data query can be split three ways.
                if (DQDM == "00" && !xzhz)
                {
                    // rowa becomes the lsjbdm 2 row of the set; rowb and rowc below carry 0 and 1
                    // with the same dqdm and levelnum.
                    rowa["lsjbdm"] = 2;
                    rowb = fxbdt.NewRow();
                    rowb["dqdm"] = DQDM;
                    rowb["levelnum"] = LevelNumber;
                    rowb["lsjbdm"] = 0;
                    rowc = fxbdt.NewRow();
                    rowc["dqdm"] = DQDM;
                    rowc["levelnum"] = LevelNumber;
                    rowc["lsjbdm"] = 1;
                }

                #region//本年度的值上年度分析表的数据直接Copy，不需要计算
                // The copy of last year's values runs only for the non-Fubiao table. It comes
                // before any current-year calculation, so current-year values written later
                // replace anything it put in the same columns.
                if (!isFubiao)
                {
                    // In xzhz mode with DQDM "00" only rowa exists; its lsjbdm is raised from 3 to
                    // 2 here, since the earlier block that sets 2 runs only when xzhz is false.
                    if (xzhz && DQDM == "00")
                    {
                        // This is the only place where the xzhz row for DQDM "00" gets lsjbdm 2.
                        // In the Fubiao path this branch is skipped, so that row keeps lsjbdm 3.
                        rowa["lsjbdm"] = 2;
                        GetDataFromLastYear(rowa);
                    }
                    else if (DQDM == "00")
                    {
                        // Reaching this branch means xzhz is false and DQDM is "00". All three
                        // rows were therefore created above, and each one receives last year's
                        // data.
                        GetDataFromLastYear(rowa);
                        GetDataFromLastYear(rowb);
                        GetDataFromLastYear(rowc);
                    }
                    else
                    {
                        // Any other region code has only rowa to fill from last year.
                        GetDataFromLastYear(rowa);
                    }
                }
                #endregion

                #region//本年度计算
                // LevelNumber picks how the current-year values are read. Values other than -1, 0,
                // 1 and 2 match no case: the row then gets no current-year data, but it is still
                // completed and added below.
                switch (LevelNumber)
                {
                    case -1://地区级别是全省的情况
                        // When xzhz is false at level -1, the three-row set is used. This relies
                        // on rowb and rowc having been created, which happens only when DQDM is
                        // "00".
                        if (!xzhz)//程序性校正的时候比较特殊
                        {
                            // rowb and rowc are attached before they are filled. Changes made
                            // later through the same DataRow references still show in the table.
                            // The resulting row order is lsjbdm 0, then 1, then 2, because rowa is
                            // added last at the end of the method.
                            fxbdt.Rows.Add(rowb);
                            fxbdt.Rows.Add(rowc);
                            // isSum true with remark 2 makes every query below sum the source
                            // columns and pass 2 as the final selector. Remarks 0 and 1 for rowb
                            // and rowc pass 0 and 1 instead. A false result stops the whole table.
                            if (!GetDataJYBandLevel(rowa, true, 2))
                                return false;
                            if (!GetDataJYBandLevel(rowb, true, 0))
                                return false;
                            if (!GetDataJYBandLevel(rowc, true, 1))
                                return false;
                            // For the previous-year table, the subtraction step runs on rowb and
                            // rowc here. The step for rowa runs later, after the switch, so every
                            // row gets it exactly once.
                            if (!isFubiao)
                            {
                                GetDataInTableBySubtract(rowb);
                                GetDataInTableBySubtract(rowc);
                            }
                            // CompleteRow is called with the table's column count once each row's
                            // values are final. It runs for rowb and rowc here, and for rowa after
                            // the switch.
                            CompleteRow(rowb, Num);
                            CompleteRow(rowc, Num);
                        }
                        else
                        {
                            // In xzhz mode, GetDataJYBandLevel takes the xzhz branch and never
                            // inspects remark. The 3 passed here only matches the lsjbdm default,
                            // and whether the query sums depends on DQDM being "00".
                            if (!GetDataJYBandLevel(rowa, true, 3))
                                return false;
                        }
                        break;
                    case 0://地市级别
                    case 1://县(市区)级别
                    case 2:
                        // Levels 0, 1 and 2 read the region's own unsummed values when xzhz is
                        // false (selector 2). With xzhz set, they follow the same per-region or
                        // summed xzhz branch as level -1.
                        if (!GetDataJYBandLevel(rowa, false, 4))
                            return false;
                        break;
                }
                //年报有相应地区数据的没有值的插入0指标值替代
                if (!isFubiao)
                {
                    // For rowa, the subtraction step comes after the current-year values are in
                    // place and before CompleteRow, which matches the order used for rowb and
                    // rowc.
                    GetDataInTableBySubtract(rowa);
                }
                CompleteRow(rowa, Num);
                // rowa is attached last, so it always follows rowb and rowc in the table when
                // those exist.
                fxbdt.Rows.Add(rowa);
                #endregion
                // Returning true lets GetFXBData store the table; any false return above leaves it
                // unstored.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3-1的GetFXbDataf出错！", ex);
                // Exceptions here are logged and turned into false, so the caller's own catch
                // block is not reached for errors raised in this method.
                return false;
            }
        }

        /// <summary>
        /// 青年极技干部的学历和级别的情况
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="isSum">在地市级别和县级别出现的时候。。需要计算下级地方数据</param>
        /// <param name="remark">在地区级别小于0的时候标记</param>
        /// <returns></returns>
        private bool GetDataJYBandLevel(DataRow row, bool isSum, int remark)
        {
            try
            {
                // A one-element list holding "1" is passed as the same filter argument to all six
                // queries; it is never changed afterwards.
                List<string> jzglList = new List<string>();
                jzglList.Add("1");
                // The six tables are read in the same way and each feeds a block of six
                // percentages. Any that comes back null or empty leaves its block of columns
                // untouched in the row.
                DataTable zcgbDT = null, zcjbDT = null, zcgRYXLDT = null, zcgRYJBDT = null, zcgRZGJBDT = null, z4dDT = null;
                // xzhz mode ignores both isSum and remark: the choice between summed and
                // per-region reading depends only on whether DQDM is "00".
                if (xzhz)//县域的情况
                {
                    if (DQDM == "00")
                    {
                        // With DQDM "00" in xzhz mode, the columns are summed over the regions in
                        // DQDM_list, grouped by xuhao. The aliases keep the column names
                        // unchanged, so the parsing below works for both summed and raw results.
                        zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                        zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                        zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                        zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                        zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                        z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                    DQDM_list, jzglList);
                    }
                    else
                    {
                        // For any other region in xzhz mode, the raw columns of that single DQDM
                        // are read, and no selector argument is passed.
                        zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList);
                        zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList);
                        zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList);
                        zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList);
                        zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                   DQDM, jzglList);
                        z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                   DQDM, jzglList);
                    }
                }
                else
                {
                    // Outside xzhz mode, isSum chooses summed columns, and remark is turned into
                    // the final selector 0, 1 or 2 of every query.
                    if (isSum)//地市级别和县级别的情况
                    {
                        // remark 0 is the value passed for the lsjbdm 0 row (rowb), so the six
                        // summed queries receive selector 0.
                        if (remark == 0)
                        {
                            zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 0);
                            zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 0);
                            zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 0);
                            zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 0);
                            zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 0);
                            z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 0);
                        }
                        else if (remark == 1)
                        {
                            zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 1);
                            zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 1);
                            zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 1);
                            zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 1);
                            zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 1);
                            z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 1);
                        }
                        else
                        {
                            zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 2);
                            zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                     DQDM, jzglList, 2);
                            zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 2);
                            zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                        DQDM, jzglList, 2);
                            zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 2);
                            z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73",
                                                                       DQDM, jzglList, 2);
                        }

                    }
                    else
                    {
                        // isSum false only happens at levels 0 to 2. There, raw columns for DQDM
                        // are read with selector 2, and remark (4) is not consulted.
                        zcgbDT = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                  DQDM, jzglList, 2);
                        zcjbDT = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList, 2);
                        zcgRYXLDT = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList, 2);
                        zcgRYJBDT = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList, 2);
                        zcgRZGJBDT = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList, 2);
                        z4dDT = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73",
                                                                    DQDM, jzglList, 2);
                    }
                }

                #region//职称干部的总数
                // Source table for the first block of six percentages. They go to f01–f06 when
                // Fubiao is set and to f02, f05, f08, f11, f14, f17 otherwise.
                if (zcgbDT != null && zcgbDT.Rows.Count != 0)
                {
                    for (int i = 0; i < zcgbDT.Rows.Count; i++)
                    {
                        // Only rows whose xuhao reads as "1" are used. If several such rows come
                        // back, each one overwrites the same columns and the last one wins; if
                        // none match, the block is left as it was.
                        string xuhao = zcgbDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            // An empty cell, including a database null (whose ToString is an empty
                            // string), counts as 0. Any other text that Double.Parse cannot read
                            // throws, and the catch at the end turns that into a false result for
                            // the whole table.
                            double a = zcgbDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z02"].ToString().Trim());
                            double b = zcgbDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z03"].ToString().Trim());
                            double c = zcgbDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z12"].ToString().Trim());
                            double d = zcgbDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z20"].ToString().Trim());
                            double e = zcgbDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z33"].ToString().Trim());
                            double f = zcgbDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z81"].ToString().Trim());
                            double g = zcgbDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z84"].ToString().Trim());
                            double h = zcgbDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(zcgbDT.Rows[i]["z73"].ToString().Trim());


                            // The loop with a switch runs each case exactly once in order, so it
                            // amounts to six straight assignments. The loop bounds (1–6 here,
                            // 7–12, 13–18 and so on below) only pick which block's cases apply.
                            for (int p = 1; p <= 6; p++)
                            {
                                switch (p)
                                {
                                    case 1:
                                        // Column mapping used in every block: with Fubiao, metric
                                        // j of block k goes to column 6k+j+1, consecutive from f01
                                        // to f36. Without it, the same metric goes to 2+3(6k+j),
                                        // every third column from f02 to f107. For example, block
                                        // 5 (z4d), metric 5 gives f36 or f107.
                                        if (Fubiao)
                                        {
                                            // a is the base count for every ratio in the block.
                                            // a*100/a always gives 100 when a is non-zero; when a
                                            // is 0, each of the six columns receives -999999
                                            // instead of a division.
                                            row["f01"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算职称合计
                                        }
                                        else
                                        {
                                            row["f02"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算职称合计
                                        }

                                        break;
                                    case 2:
                                        if (Fubiao)
                                        {
                                            // Worked example with a=200, b=30, c=20, d=10:
                                            // 100*(30+20-10)/200 = 20. The result can be negative:
                                            // if b=c=0 and d=5 with a=100, the column gets -5.
                                            row["f02"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算具有研究生及以上学历合计
                                        }
                                        else
                                        {
                                            row["f05"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算具有研究生及以上学历合计
                                        }
                                        break;
                                    case 3:
                                        if (Fubiao)
                                        {
                                            // Rounding uses two decimals with AwayFromZero. With
                                            // a=800 and e=1 the ratio is 0.125, which becomes 0.13
                                            // (banker's rounding would give 0.12); with a=3 and
                                            // e=1 it becomes 33.33.
                                            row["f03"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科学历教师合计
                                        }
                                        else
                                        {
                                            row["f08"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科学历教师合计
                                        }
                                        break;
                                    case 4:
                                        if (Fubiao)
                                        {
                                            // f and g are added before dividing: with a=200, f=40
                                            // and g=20 the column gets 100*60/200 = 30.
                                            row["f04"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//专科及以下学历教师所占比例合计
                                        }
                                        else
                                        {
                                            row["f11"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//专科及以下学历教师所占比例合计
                                        }
                                        break;
                                    case 5:
                                        if (Fubiao)
                                        {
                                            // With a=200 and h=50 this metric is 25; it uses the
                                            // same z73 column in every block.
                                            row["f05"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//35岁及以下教师所占比例合计
                                        }
                                        else
                                        {
                                            row["f14"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//35岁及以下教师所占比例合计
                                        }
                                        break;
                                    case 6:
                                        if (Fubiao)
                                        {
                                            // d appears twice in each block: it is subtracted in
                                            // the second metric and used alone here. With a=200
                                            // and d=10 this gives 5.
                                            row["f06"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//新增职称合计
                                        }
                                        else
                                        {
                                            row["f17"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//新增职称合计
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region//助教干部的总数
                // Second source table, same formulas and base a, written to f07–f12 with Fubiao or
                // f20, f23, f26, f29, f32, f35 without it.
                if (zcjbDT != null && zcjbDT.Rows.Count != 0)
                {
                    for (int i = 0; i < zcjbDT.Rows.Count; i++)
                    {
                        string xuhao = zcjbDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double a = zcjbDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z02"].ToString().Trim());
                            double b = zcjbDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z03"].ToString().Trim());
                            double c = zcjbDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z12"].ToString().Trim());
                            double d = zcjbDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z20"].ToString().Trim());
                            double e = zcjbDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z33"].ToString().Trim());
                            double f = zcjbDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z81"].ToString().Trim());
                            double g = zcjbDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z84"].ToString().Trim());
                            double h = zcjbDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(zcjbDT.Rows[i]["z73"].ToString().Trim());
                            // p runs 7 to 12 so that the case labels line up with the Fubiao
                            // column numbers f07 to f12.
                            for (int p = 7; p <= 12; p++)
                            {
                                switch (p)
                                {
                                    case 7:
                                        if (Fubiao)
                                        {
                                            // A non-zero a again yields exactly 100 here, and an a
                                            // of 0 yields the -999999 value across all six columns
                                            // of this block.
                                            row["f07"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算职称合计
                                        }
                                        else
                                        {
                                            row["f20"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算职称合计
                                        }
                                        break;
                                    case 8:
                                        if (Fubiao)
                                        {
                                            // Same b+c-d numerator as in the first block; for
                                            // example a=50, b=10, c=5, d=5 gives 20.
                                            row["f08"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算具有研究生及以上学历合计
                                        }
                                        else
                                        {
                                            row["f23"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算具有研究生及以上学历合计
                                        }
                                        break;
                                    case 9:
                                        if (Fubiao)
                                        {
                                            row["f09"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科学历教师合计
                                        }
                                        else
                                        {
                                            row["f26"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科学历教师合计
                                        }
                                        break;
                                    case 10:
                                        if (Fubiao)
                                        {
                                            row["f10"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//专科及以下学历教师所占比例合计
                                        }
                                        else
                                        {
                                            row["f29"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//专科及以下学历教师所占比例合计
                                        }
                                        break;
                                    case 11:
                                        if (Fubiao)
                                        {
                                            row["f11"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//35岁及以下教师所占比例合计
                                        }
                                        else
                                        {
                                            row["f32"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//35岁及以下教师所占比例合计
                                        }
                                        break;
                                    case 12:
                                        if (Fubiao)
                                        {
                                            row["f12"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//新增职称合计
                                        }
                                        else
                                        {
                                            row["f35"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//新增职称合计
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region//学历的教师总数
                // Third source table. With Fubiao its block goes to f13–f18; without it, to f38,
                // f41, f44, f47, f50, f53.
                if (zcgRYXLDT != null && zcgRYXLDT.Rows.Count != 0)
                {
                    for (int i = 0; i < zcgRYXLDT.Rows.Count; i++)
                    {
                        string xuhao = zcgRYXLDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double a = zcgRYXLDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z02"].ToString().Trim());
                            double b = zcgRYXLDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z03"].ToString().Trim());
                            double c = zcgRYXLDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z12"].ToString().Trim());
                            double d = zcgRYXLDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z20"].ToString().Trim());
                            double e = zcgRYXLDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z33"].ToString().Trim());
                            double f = zcgRYXLDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z81"].ToString().Trim());
                            double g = zcgRYXLDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z84"].ToString().Trim());
                            double h = zcgRYXLDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYXLDT.Rows[i]["z73"].ToString().Trim());
                            // Case labels 13 to 18 again equal the Fubiao column numbers. The
                            // non-Fubiao column for case p is 2+3(p-1), so case 13 maps to f38.
                            for (int p = 13; p <= 18; p++)
                            {
                                switch (p)
                                {
                                    case 13:
                                        if (Fubiao)
                                        {
                                            row["f13"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算小学
                                        }
                                        else
                                        {
                                            row["f38"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算小学
                                        }
                                        break;
                                    case 14:
                                        if (Fubiao)
                                        {
                                            // The formula is the same b+c-d ratio over a as in the
                                            // other blocks, even though the trailing comments
                                            // differ from block to block.
                                            row["f14"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算初中
                                        }
                                        else
                                        {
                                            row["f41"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算初中
                                        }
                                        break;
                                    case 15:
                                        if (Fubiao)
                                        {
                                            row["f15"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算高中
                                        }
                                        else
                                        {
                                            row["f44"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算高中
                                        }
                                        break;
                                    case 16:
                                        if (Fubiao)
                                        {
                                            row["f16"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);// 计算专科
                                        }
                                        else
                                        {
                                            row["f47"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);// 计算专科
                                        }
                                        break;
                                    case 17:
                                        if (Fubiao)
                                        {
                                            row["f17"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算本科
                                        }
                                        else
                                        {
                                            row["f50"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算本科
                                        }
                                        break;
                                    case 18:
                                        if (Fubiao)
                                        {
                                            row["f18"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算研究生及以上
                                        }
                                        else
                                        {
                                            row["f53"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算研究生及以上
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region//级别的教师的总数
                // Fourth source table, written to f19–f24 with Fubiao or f56, f59, f62, f65, f68,
                // f71 without it.
                if (zcgRYJBDT != null && zcgRYJBDT.Rows.Count != 0)
                {
                    for (int i = 0; i < zcgRYJBDT.Rows.Count; i++)
                    {
                        string xuhao = zcgRYJBDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double a = zcgRYJBDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z02"].ToString().Trim());
                            double b = zcgRYJBDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z03"].ToString().Trim());
                            double c = zcgRYJBDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z12"].ToString().Trim());
                            double d = zcgRYJBDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z20"].ToString().Trim());
                            double e = zcgRYJBDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z33"].ToString().Trim());
                            double f = zcgRYJBDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z81"].ToString().Trim());
                            double g = zcgRYJBDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z84"].ToString().Trim());
                            double h = zcgRYJBDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRYJBDT.Rows[i]["z73"].ToString().Trim());
                            // Case labels 19 to 24 follow the same 2+3(p-1) rule for the
                            // non-Fubiao columns; for example, case 24 gives f71.
                            for (int p = 19; p <= 24; p++)
                            {
                                switch (p)
                                {
                                    case 19:
                                        if (Fubiao)
                                        {
                                            row["f19"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算研究系列
                                        }
                                        else
                                        {
                                            row["f56"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算研究系列
                                        }
                                        break;
                                    case 20:
                                        if (Fubiao)
                                        {
                                            // With a=40, b=12, c=8, d=4 this is 100*16/40 = 40.
                                            row["f20"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算教授级
                                        }
                                        else
                                        {
                                            row["f59"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算教授级
                                        }
                                        break;
                                    case 21:
                                        if (Fubiao)
                                        {
                                            row["f21"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算副教授级
                                        }
                                        else
                                        {
                                            row["f62"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算副教授级
                                        }
                                        break;
                                    case 22:
                                        if (Fubiao)
                                        {
                                            row["f22"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//计算讲师(高校)/中师/小高
                                        }
                                        else
                                        {
                                            row["f65"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//计算讲师(高校)/中师/小高
                                        }
                                        break;
                                    case 23:
                                        if (Fubiao)
                                        {
                                            row["f23"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算助教(高校)/小一
                                        }
                                        else
                                        {
                                            row["f68"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算助教(高校)/小一
                                        }
                                        break;
                                    case 24:
                                        if (Fubiao)
                                        {
                                            row["f24"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算未评职级
                                        }
                                        else
                                        {
                                            row["f71"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算未评职级
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region//任职工的教师总数
                // Fifth source table, written to f25–f30 with Fubiao or f74, f77, f80, f83, f86,
                // f89 without it.
                if (zcgRZGJBDT != null && zcgRZGJBDT.Rows.Count != 0)
                {
                    for (int i = 0; i < zcgRZGJBDT.Rows.Count; i++)
                    {
                        string xuhao = zcgRZGJBDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double a = zcgRZGJBDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z02"].ToString().Trim());
                            double b = zcgRZGJBDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z03"].ToString().Trim());
                            double c = zcgRZGJBDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z12"].ToString().Trim());
                            double d = zcgRZGJBDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z20"].ToString().Trim());
                            double e = zcgRZGJBDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z33"].ToString().Trim());
                            double f = zcgRZGJBDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z81"].ToString().Trim());
                            double g = zcgRZGJBDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z84"].ToString().Trim());
                            double h = zcgRZGJBDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(zcgRZGJBDT.Rows[i]["z73"].ToString().Trim());
                            // Case labels 25 to 30 map to f74–f89 without Fubiao; case 30 gives
                            // 2+3*29 = 89.
                            for (int p = 25; p <= 30; p++)
                            {
                                switch (p)
                                {
                                    case 25:
                                        if (Fubiao)
                                        {
                                            row["f25"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算研究系列
                                        }
                                        else
                                        {
                                            row["f74"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);//计算研究系列
                                        }
                                        break;
                                    case 26:
                                        if (Fubiao)
                                        {
                                            row["f26"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算研究生及以上
                                        }
                                        else
                                        {
                                            row["f77"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);//计算研究生及以上
                                        }
                                        break;
                                    case 27:
                                        if (Fubiao)
                                        {
                                            row["f27"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科
                                        }
                                        else
                                        {
                                            row["f80"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);//计算本科
                                        }
                                        break;
                                    case 28:
                                        if (Fubiao)
                                        {
                                            row["f28"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//计算专科及以下
                                        }
                                        else
                                        {
                                            row["f83"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);//计算专科及以下
                                        }
                                        break;
                                    case 29:
                                        if (Fubiao)
                                        {
                                            row["f29"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算35岁及以下
                                        }
                                        else
                                        {
                                            row["f86"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);//计算35岁及以下
                                        }
                                        break;
                                    case 30:
                                        if (Fubiao)
                                        {
                                            // Last metric of the block: with a=120 and d=9,
                                            // 100*9/120 = 7.5.
                                            row["f30"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算任职新职称教师数
                                        }
                                        else
                                        {
                                            row["f89"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);//计算任职新职称教师数
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region//z4d表的教师总数
                // Sixth source table, filling the last block: f31–f36 with Fubiao or f92 up to
                // f107 without it. These are the highest columns either mapping reaches.
                if (z4dDT != null && z4dDT.Rows.Count != 0)
                {
                    for (int i = 0; i < z4dDT.Rows.Count; i++)
                    {
                        string xuhao = z4dDT.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double a = z4dDT.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z02"].ToString().Trim());
                            double b = z4dDT.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z03"].ToString().Trim());
                            double c = z4dDT.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z12"].ToString().Trim());
                            double d = z4dDT.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z20"].ToString().Trim());
                            double e = z4dDT.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z33"].ToString().Trim());
                            double f = z4dDT.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z81"].ToString().Trim());
                            double g = z4dDT.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z84"].ToString().Trim());
                            double h = z4dDT.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(z4dDT.Rows[i]["z73"].ToString().Trim());
                            // Case labels 31 to 36 map to f92, f95, f98, f101, f104 and f107
                            // without Fubiao.
                            for (int p = 31; p <= 36; p++)
                            {
                                switch (p)
                                {
                                    case 31:
                                        if (Fubiao)
                                        {
                                            row["f31"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f92"] = a == 0 ? -999999 : Math.Round(a * 100 / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 32:
                                        if (Fubiao)
                                        {
                                            row["f32"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f95"] = a == 0 ? -999999 : Math.Round((100 * (b + c - d)) / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 33:
                                        if (Fubiao)
                                        {
                                            row["f33"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f98"] = a == 0 ? -999999 : Math.Round(100 * e / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 34:
                                        if (Fubiao)
                                        {
                                            // With a=90, f=10 and g=5 this metric is 100*15/90 =
                                            // 16.666…, stored as 16.67.
                                            row["f34"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f101"] = a == 0 ? -999999 : Math.Round(100 * (f + g) / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 35:
                                        if (Fubiao)
                                        {
                                            row["f35"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f104"] = a == 0 ? -999999 : Math.Round(100 * h / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 36:
                                        if (Fubiao)
                                        {
                                            row["f36"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            row["f107"] = a == 0 ? -999999 : Math.Round(100 * d / a, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
                #endregion

                // Reached once all six blocks have been processed. A block whose table was null,
                // empty or had no xuhao "1" row simply left its columns unchanged.
                return true;
            }
            catch (Exception ex)
            {
                // Database and parse errors from any of the six queries or blocks are logged with
                // this method's name and reported as false. GetFXbDataf then returns false without
                // adding rowa to the table.
                log.Error("分析表3-2的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }
    }
}
