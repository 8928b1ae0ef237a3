/*
 * Builds analysis table 3-1 for one region code and level. GetFXBData asks the base class for an
 * empty table keyed by Tablename plus "$empty", has GetFXbDataf fill it, and stores it in DataSave
 * under the same key only when filling succeeds. GetFXbDataf creates one row, or three rows with
 * lsjbdm 0, 1 and 2 when DQDM is "00" outside xzhz mode, optionally seeds them with last-year
 * data, and hands them to GetDataJYBandLevel. That method reads six source tables through dalfxb
 * and turns eight numeric columns of each table's xuhao "1" row into six rounded values. It writes
 * them into f-columns whose layout depends on Fubiao. The inherited Fubiao, xzhz, DQDM and
 * LevelNumber decide which rows, queries and columns are used, and each method logs its own
 * exceptions and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// 用于表3-1专任教师的学历情况取数逻辑处理
    /// </summary>
    public class f3_1 : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase and adds nothing. The class declares no
        /// fields, so every value the methods below read (DQDM, LevelNumber, Num, Tablename,
        /// Fubiao, xzhz) comes from this base initialisation or from other inherited members.
        /// </summary>
        public f3_1(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif,bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear,tablenamelastyear,tablename, schooldif,fubiao)
        {

        }

        /// <summary>
        /// Returns true only after the filled table has been added to DataSave. A false result from
        /// GetFXbDataf, or any exception, returns before the DataSave.Add call, so no table is
        /// stored for this key in that run.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {

                // Starts as null and is assigned by CreateTable through its out parameter. The
                // same table object is then filled by GetFXbDataf and handed to DataSave, so no
                // copy is made along the way.
                DataTable fxbdt = null;
                //生成填报数据表
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                // Both branches make the same call with isxiru equal to Fubiao. In Fubiao mode the
                // last-year steps in GetFXbDataf are skipped and GetDataJYBandLevel writes the
                // compact f01 to f36 layout. Otherwise last-year data is loaded and the spaced
                // layout from f02 to f107 applies.
                if (Fubiao)
                {
                    // A false result ends the method before the store below, so a partly filled
                    // table is not saved.
                    if (!GetFXbDataf(ref fxbdt, true))
                    {
                        return false;
                    }
                }
                else 
                {
                    if (!GetFXbDataf(ref fxbdt, false))
                    {
                        return false;
                    }
                }

                // The key is the same string given to CreateTable above. The table is stored only
                // after every row has been built, completed and appended.
                DataSave.Add(Tablename + "$empty", fxbdt);

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with its details and turned into false, so callers see
                // only the boolean result.
                log.Error("分析表3-1的GetFXBData出错！", ex);
                return false;
            }
        }


        /// <summary>
        /// Builds this region's rows, fills them and appends them to fxbdt. When isxiru is true,
        /// every last-year step (GetDataFromLastYear and GetDataInTable) is skipped. fxbdt is
        /// passed by ref but never reassigned here, so the caller's table receives the rows. The
        /// method returns false at the first failing GetDataJYBandLevel call; rows already appended
        /// stay in fxbdt, but GetFXBData then does not store the table.
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isxiru)
        {
            try
            {
                // NewRow only creates a row with the table's schema. It is not part of fxbdt until
                // Rows.Add at the end, so all filling of the main row below happens on a detached
                // row.
                DataRow row = fxbdt.NewRow();
                // Every row this method creates, main or extra, carries the same dqdm and levelnum
                // values; only lsjbdm tells them apart.
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // lsjbdm 3 is kept unless a "00" branch below sets it to 2. With xzhz on, DQDM
                // "00" and isxiru true, no branch changes it, so that row keeps 3.
                row["lsjbdm"] = 3;
                DataRow rowb = null;
                DataRow rowz = null;
                // For region "00" outside xzhz mode, three rows are produced. The main row becomes
                // lsjbdm 2, and rowb and rowz get 0 and 1, matching the remark values 2, 0 and 1
                // later passed to GetDataJYBandLevel for them. In every other case rowb and rowz
                // stay null and only row is used.
                if (DQDM == "00"&&!xzhz)
                {
                    row["lsjbdm"] = 2;
                    // rowb and rowz come from the same table, so they share its schema. They
                    // receive current figures only in the LevelNumber -1 case below.
                    rowb = fxbdt.NewRow();
                    rowb["dqdm"] = DQDM;
                    rowb["levelnum"] = LevelNumber;
                    rowb["lsjbdm"] = 0;
                    rowz = fxbdt.NewRow();
                    rowz["dqdm"] = DQDM;
                    rowz["levelnum"] = LevelNumber;
                    rowz["lsjbdm"] = 1;
                }
                // Last-year values are loaded before the current figures. Any column that
                // GetDataJYBandLevel writes afterwards overwrites the seeded value, and columns it
                // does not touch keep whatever GetDataFromLastYear left there.
                if (!isxiru)
                {
                    // In xzhz mode for region "00" there is only one row, so only it is seeded.
                    // lsjbdm is set to 2 here because the earlier block that also sets it runs
                    // only outside xzhz mode.
                    if (xzhz && DQDM == "00")
                    {
                        row["lsjbdm"] = 2;
                        //如果是行政汇总则直接取上年的数据到fxb表里 
                        GetDataFromLastYear( row);
                    }
                    else 
                    {
                        // Reaching this branch with DQDM "00" means xzhz is false. That means rowb
                        // and rowz were created above and are non-null when seeded.
                        if (DQDM == "00")
                        {

                            // The three "00" rows are seeded in the order lsjbdm 2, 0, 1, each by
                            // its own call.
                            GetDataFromLastYear( row);
                            GetDataFromLastYear( rowb);
                            GetDataFromLastYear( rowz);
                        }
                        else { GetDataFromLastYear(row); }
                    }
                    
                }
               
                //处理未特殊说明的行次/栏次
                switch (LevelNumber)
                {
                    // Level -1 always asks for summed figures (isSum true). Outside xzhz mode it
                    // uses rowb and rowz, which the code above creates only when DQDM is "00". In
                    // xzhz mode only the main row is filled.
                    case -1:
                        //学校的统计表需要把本、专科的数据填到指标为区域名称的科目上
                        //这样做主要是为表的公式计算统一，方便取数。
                        //学校的数据行次数量总是1当区域代码为00时，指标名称行次会填写在非普通高校标志列，需注意
                        if (!xzhz)
                        {
                            // rowb and rowz are appended before they are filled. DataTable keeps
                            // these same row objects, so later writes to them still reach the
                            // table. This also places them ahead of row, which is added last,
                            // giving the table order lsjbdm 0, 1, 2.
                            fxbdt.Rows.Add(rowb);
                            fxbdt.Rows.Add(rowz); 
                            //合计
                            if (!GetDataJYBandLevel(row, true,2))
                            {
                                // All three calls must succeed. The first failure ends the method
                                // with rowb and rowz already in fxbdt and the main row not yet
                                // added.
                                return false;
                            }
                            if (!GetDataJYBandLevel(rowb, true, 0))
                            {
                                return false;
                            }
                            // rowz uses remark 1, so its summed queries pass 1 as their last
                            // argument, while rowb's pass 0 and the main row's pass 2.
                            if (!GetDataJYBandLevel(rowz, true, 1))
                            {
                                return false;
                            }
                            // Uses the same isxiru guard as the seeding step. In Fubiao mode rowb
                            // and rowz skip GetDataInTable but still pass through CompleteRow.
                            if (!isxiru)
                            {
                                //获取上一年的数据并更新其后续年份
                                GetDataInTable(rowb); 
                                GetDataInTable(rowz);
                            }
                            // CompleteRow runs after the current figures are written, so it works
                            // on the final values. rowb and rowz get it here because the shared
                            // tail of the method handles only row.
                            CompleteRow(rowb, Num);
                            CompleteRow(rowz, Num);

                        }
                        else 
                        {
                            //合计
                            if (!GetDataJYBandLevel(row, true,4))
                            {
                                // In xzhz mode GetDataJYBandLevel takes its xzhz branch before
                                // checking isSum or remark, so the remark value 4 used here does
                                // not change the query.
                                return false;
                            }
                        }
                       
                        break;
                    // Levels 0, 1 and 2 ask for unsummed columns (isSum false). GetDataJYBandLevel
                    // ignores remark on that path and always passes 2 to the query, and in xzhz
                    // mode it uses its xzhz branch instead. A LevelNumber outside -1 to 2 fetches
                    // no current data, but row is still completed and added below.
                    case 0:
                    case 1:
                    case 2:
                        //合计
                        if (!GetDataJYBandLevel(row, false,3))
                        {
                            return false;
                        }
                        break;
                }

                //获取上一年的数据并更新其后续年份
                if (!isxiru)
                {
                    // Runs after the level-specific filling and before CompleteRow, and is skipped
                    // in Fubiao mode just like the seeding step.
                    GetDataInTable(row); 
                }
                //行次对比并填写息统行次关系
                CompleteRow(row,Num);
                // The main row is appended last, after rowb and rowz when they exist. It reaches
                // the table only if every earlier step returned true.
                fxbdt.Rows.Add(row);

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from any of the steps are logged and reported as false, and
                // GetFXBData passes that false on.
                log.Error("分析表3-1的GetFXbDataf出错！", ex);
                return false;
            }
        }


        /// <summary>
        /// 获取数据（研究生毕业生人数和专任教师数合计，女硕士和女博士研究生，优秀本科毕业生数，专任教师数）
        /// 普通本专科毕业生数，优秀本科毕业生数，专任教师数）
        /// </summary>
        ///<param name="isSum">是否选择合计</param>
        ///<param name="remark">0为本科，1为专科，2为高职</param>
        /// <returns></returns>
        private bool GetDataJYBandLevel(DataRow row, bool isSum,int remark)
        {
            // Fills up to 36 f-columns of row from six source tables (var_z3_var, var_z4_var and
            // var_z4a_var to var_z4d_var). xzhz mode takes precedence over isSum. Otherwise isSum
            // true selects summed columns with remark forwarded as the filter (0, 1, and any other
            // value sent as 2), and isSum false selects plain columns with filter 2. Tables that
            // come back null or empty leave their columns untouched.
            try
            {
                #region 获取院校所有数据
                // xh holds the single value "1" and is passed to every query. The parsing loops
                // below also keep only rows whose xuhao is "1".
                List<string> xh = new List<string>();
                xh.Add("1");
                // Each of the six tables later feeds exactly six target columns, 36 in total, in
                // the fixed order dt_z3, dt_z4, dt_z4a, dt_z4b, dt_z4c, dt_z4d.
                DataTable dt_z3 = null;
                DataTable dt_z4 = null;
                DataTable dt_z4a = null;
                DataTable dt_z4b = null;
                DataTable dt_z4c = null;
                DataTable dt_z4d = null;
                // In xzhz mode only DQDM decides the query shape; isSum and remark are not read on
                // this path.
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        // For region "00" each column is wrapped in sum and the query receives
                        // DQDM_list instead of DQDM. The aliases keep the names z02 to z73, so the
                        // same parsing code below works for both query shapes.
                        dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                        // The column list and filters are repeated for each of the six source
                        // tables. Changing a column therefore means editing every line of the
                        // branch, and the matching parsing block, alike.
                        dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                        dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                        dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                        dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                        dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, xh);
                    }
                    else 
                    {
                        // Other regions read the plain columns for DQDM alone, with no trailing
                        // filter argument.
                        dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);
                        dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);
                        dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);
                        dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);
                        dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);
                        dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh);

                    }

                }
                else if (isSum)
                {
                    if (remark == 0)
                    {
                        // remark 0 is the call made for rowb: summed columns for DQDM with 0 as
                        // the last argument.
                        dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                        dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                        dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                        dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                        dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                        dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 0);
                    }
                    else if (remark == 1)
                    {
                        // remark 1 is the call made for rowz: the same summed columns with 1 as
                        // the last argument.
                        dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                        dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                        dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                        dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                        dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                        dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 1);
                    }
                    else 
                    {
                        // Any remark other than 0 or 1 lands here and is sent as 2. The main row's
                        // remark 2 and any other value therefore produce identical queries.
                        dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);
                        dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);
                        dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);
                        dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);
                        dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);
                        dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, xh, 2);

                    }

                   
                }
                else 
                {
                    // This unsummed path is used by levels 0 to 2 outside xzhz mode. The filter
                    // argument is fixed at 2 whatever remark was passed.
                    dt_z3 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                    dt_z4 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                    dt_z4a = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                    dt_z4b = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                    dt_z4c = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                    dt_z4d = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, xh, 2);
                }
                #endregion
                #region 统计数据，归集到相关科目，即确定行次和栏次数据
                //数值过大精度丢失，归位处理
                double jw = 0.001;

                // jw scales every source value by one thousandth and nj multiplies by 1. Each
                // stored result is therefore value * 0.001 rounded to two decimals, with midpoints
                // rounded away from zero. For example, z02 = 2500 gives 2.5, and z02 = 1234 gives
                // 1.234, stored as 1.23.
                double nj = 1;

                // A null or empty result skips the block, leaving f01 to f06 (Fubiao) or f02, f05,
                // f08, f11, f14, f17 (otherwise) as they were before this call.
                if (dt_z3!=null&&dt_z3.Rows.Count!=0)
                {
                    //统计报表3_2数据到表3
                    for (int i = 0; i < dt_z3.Rows.Count; i++)
                    {
                        // Rows with any other xuhao are ignored. If several rows carry xuhao "1",
                        // each writes the same columns and the last one wins; nothing is added up
                        // across rows.
                        string xuhao = dt_z3.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            // Each column is read as text. A blank or DBNull value (whose ToString
                            // is empty) becomes 0, and any other text goes through double.Parse,
                            // so a non-numeric value throws and the outer catch returns false.
                            double z3z02 = dt_z3.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z02"].ToString().Trim());
                            double z3z03 = dt_z3.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z03"].ToString().Trim());
                            double z3z12 = dt_z3.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z12"].ToString().Trim());
                            double z3z20 = dt_z3.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z20"].ToString().Trim());
                            double z3z33 = dt_z3.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z33"].ToString().Trim());
                            double z3z81 = dt_z3.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z81"].ToString().Trim());
                            double z3z84 = dt_z3.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z84"].ToString().Trim());
                            double z3z73 = dt_z3.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z3.Rows[i]["z73"].ToString().Trim());
                            // The loop visits cases 1 to 6 once each in order, which is the same
                            // as six assignments in sequence. The case numbers are the positions 1
                            // to 36 used across all six tables.
                            for(int i1 = 1; i1<=6 ;i1++)
                            {
                                switch (i1)
                                {
                                    // Position n maps to column fNN, with NN = n in Fubiao mode
                                    // and NN = 3n - 1 otherwise. Position 1 gives f01 or f02 and
                                    // position 36 gives f36 or f107, so the non-Fubiao layout
                                    // leaves two untouched columns between consecutive values.
                                    case 1:
                                        if (Fubiao)
                                        {
                                            // Fubiao is read directly from the inherited state,
                                            // not through isxiru. Each case below picks between
                                            // two target columns in this same way.
                                            row["f01"] = Math.Round((z3z02 * jw) * nj,2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f02"] = Math.Round((z3z02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        
                                        break;
                                    case 2:
                                        if (Fubiao)
                                        {
                                            // The second value is z03 + z12 - z20, and it is
                                            // negative when z20 exceeds the other two. For
                                            // example, z03 = 1500, z12 = 300 and z20 = 200 give
                                            // 1600 * 0.001 = 1.6.
                                            row["f02"] = Math.Round((z3z03 + z3z12 - z3z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f05"] = Math.Round((z3z03 + z3z12 - z3z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 3:
                                        if (Fubiao)
                                        {
                                            // The third value is z33 alone, scaled and rounded the
                                            // same way.
                                            row["f03"] = Math.Round((z3z33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f08"] = Math.Round((z3z33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 4:
                                        if (Fubiao)
                                        {
                                            // z81 and z84 are added before scaling, so a blank in
                                            // one still lets the other count. For example, 400 and
                                            // a blank give 0.4.
                                            row["f04"] = Math.Round((z3z81 + z3z84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f11"] = Math.Round((z3z81 + z3z84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 5:
                                        if (Fubiao)
                                        {
                                            // The fifth value is z73 alone.
                                            row["f05"] = Math.Round((z3z73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f14"] = Math.Round((z3z73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 6:
                                        if (Fubiao)
                                        {
                                            // The sixth value takes z20 on its own, the same
                                            // column that the second value subtracts.
                                            row["f06"] = Math.Round((z3z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f17"] = Math.Round((z3z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                                

                        }
                    }
                }
                // The second source uses the same eight columns and the same six formulas as
                // above. It writes positions 7 to 12, which are f07 to f12 in Fubiao mode or f20,
                // f23, f26, f29, f32, f35 otherwise.
                if (dt_z4 != null && dt_z4.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_z4.Rows.Count; i++)
                    {
                        string xuhao = dt_z4.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double z4z02 = dt_z4.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z02"].ToString().Trim());
                            double z4z03 = dt_z4.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z03"].ToString().Trim());
                            double z4z12 = dt_z4.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z12"].ToString().Trim());
                            double z4z20 = dt_z4.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z20"].ToString().Trim());
                            double z4z33 = dt_z4.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z33"].ToString().Trim());
                            double z4z81 = dt_z4.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z81"].ToString().Trim());
                            double z4z84 = dt_z4.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z84"].ToString().Trim());
                            double z4z73 = dt_z4.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4.Rows[i]["z73"].ToString().Trim());
                            // Case 7 here matches case 1 of the first table, case 8 matches case
                            // 2, and so on; only the target columns differ.
                            for (int i1 = 7; i1 <= 12; i1++)
                            {
                                switch (i1)
                                {
                                    case 7:
                                        if (Fubiao)
                                        {
                                            row["f07"] = Math.Round((z4z02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f20"] = Math.Round((z4z02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 8:
                                        if (Fubiao)
                                        {
                                            // Same z03 + z12 - z20 formula as position 2, now
                                            // taken from dt_z4.
                                            row["f08"] = Math.Round((z4z03 + z4z12 - z4z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f23"] = Math.Round((z4z03 + z4z12 - z4z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 9:
                                        if (Fubiao)
                                        {
                                            row["f09"] = Math.Round((z4z33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f26"] = Math.Round((z4z33) * jw * nj, 2, MidpointRounding.AwayFromZero);

                                        }
                                        break;
                                    case 10:
                                        if (Fubiao)
                                        {
                                            row["f10"] = Math.Round((z4z81 + z4z84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f29"] = Math.Round((z4z81 + z4z84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 11:
                                        if (Fubiao)
                                        {
                                            row["f11"] = Math.Round((z4z73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f32"] = Math.Round((z4z73) * jw * nj, 2, MidpointRounding.AwayFromZero);

                                        }
                                        break;
                                    case 12:
                                        if (Fubiao)
                                        {
                                            row["f12"] = Math.Round((z4z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f35"] = Math.Round((z4z20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                // The third source fills positions 13 to 18: f13 to f18 in Fubiao mode, or f38,
                // f41, f44, f47, f50, f53 otherwise.
                if (dt_z4a != null && dt_z4a.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_z4a.Rows.Count; i++)
                    {
                        string xuhao = dt_z4a.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double z5az02 = dt_z4a.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z02"].ToString().Trim());
                            double z5az03 = dt_z4a.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z03"].ToString().Trim());
                            double z5az12 = dt_z4a.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z12"].ToString().Trim());
                            double z5az20 = dt_z4a.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z20"].ToString().Trim());
                            double z5az33 = dt_z4a.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z33"].ToString().Trim());
                            double z5az81 = dt_z4a.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z81"].ToString().Trim());
                            double z5az84 = dt_z4a.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z84"].ToString().Trim());
                            double z5az73 = dt_z4a.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4a.Rows[i]["z73"].ToString().Trim());
                            // Cases 13 to 18 follow the same formula order: z02; z03 + z12 - z20;
                            // z33; z81 + z84; z73; z20.
                            for (int i1 = 13; i1 <= 18; i1++)
                            {
                                switch (i1)
                                {
                                    case 13:
                                        if (Fubiao)
                                        {
                                            row["f13"] = Math.Round((z5az02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f38"] = Math.Round((z5az02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 14:
                                        if (Fubiao)
                                        {
                                            row["f14"] = Math.Round((z5az03 + z5az12 - z5az20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f41"] = Math.Round((z5az03 + z5az12 - z5az20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 15:
                                        if (Fubiao)
                                        {
                                            row["f15"] = Math.Round((z5az33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f44"] = Math.Round((z5az33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                            
                                        }
                                        break;
                                    case 16:
                                        if (Fubiao)
                                        {
                                            row["f16"] = Math.Round((z5az81 + z5az84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f47"] = Math.Round((z5az81 + z5az84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 17:
                                        if (Fubiao)
                                        {
                                            row["f17"] = Math.Round((z5az73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f50"] = Math.Round((z5az73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 18:
                                        if (Fubiao)
                                        {
                                            row["f18"] = Math.Round((z5az20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f53"] = Math.Round((z5az20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The fourth source fills positions 19 to 24: f19 to f24 in Fubiao mode, or f56,
                // f59, f62, f65, f68, f71 otherwise.
                if (dt_z4b != null && dt_z4b.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_z4b.Rows.Count; i++)
                    {
                        string xuhao = dt_z4b.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double z5bz02 = dt_z4b.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z02"].ToString().Trim());
                            double z5bz03 = dt_z4b.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z03"].ToString().Trim());
                            double z5bz12 = dt_z4b.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z12"].ToString().Trim());
                            double z5bz20 = dt_z4b.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z20"].ToString().Trim());
                            double z5bz33 = dt_z4b.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z33"].ToString().Trim());
                            double z5bz81 = dt_z4b.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z81"].ToString().Trim());
                            double z5bz84 = dt_z4b.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z84"].ToString().Trim());
                            double z5bz73 = dt_z4b.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4b.Rows[i]["z73"].ToString().Trim());
                            // Cases 19 to 24 repeat the six formulas in the same order for dt_z4b.
                            for (int i1 = 19; i1 <= 24; i1++)
                            {
                                switch (i1)
                                {
                                    case 19:
                                        if (Fubiao)
                                        {
                                            row["f19"] = Math.Round((z5bz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f56"] = Math.Round((z5bz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 20:
                                        if (Fubiao)
                                        {
                                            row["f20"] = Math.Round((z5bz03 + z5bz12 - z5bz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f59"] = Math.Round((z5bz03 + z5bz12 - z5bz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 21:
                                        if (Fubiao)
                                        {
                                            row["f21"] = Math.Round((z5bz33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f62"] = Math.Round((z5bz33) * jw * nj, 2, MidpointRounding.AwayFromZero);

                                        }
                                        break;
                                    case 22:
                                        if (Fubiao)
                                        {
                                            row["f22"] = Math.Round((z5bz81 + z5bz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f65"] = Math.Round((z5bz81 + z5bz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 23:
                                        if (Fubiao)
                                        {
                                            row["f23"] = Math.Round((z5bz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f68"] = Math.Round((z5bz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 24:
                                        if (Fubiao)
                                        {
                                            row["f24"] = Math.Round((z5bz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f71"] = Math.Round((z5bz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The fifth source fills positions 25 to 30: f25 to f30 in Fubiao mode, or f74,
                // f77, f80, f83, f86, f89 otherwise.
                if (dt_z4c != null && dt_z4c.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_z4c.Rows.Count; i++)
                    {
                        string xuhao = dt_z4c.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double z5cz02 = dt_z4c.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z02"].ToString().Trim());
                            double z5cz03 = dt_z4c.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z03"].ToString().Trim());
                            double z5cz12 = dt_z4c.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z12"].ToString().Trim());
                            double z5cz20 = dt_z4c.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z20"].ToString().Trim());
                            double z5cz33 = dt_z4c.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z33"].ToString().Trim());
                            double z5cz81 = dt_z4c.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z81"].ToString().Trim());
                            double z5cz84 = dt_z4c.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z84"].ToString().Trim());
                            double z5cz73 = dt_z4c.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4c.Rows[i]["z73"].ToString().Trim());
                            // Cases 25 to 30 repeat the six formulas in the same order for dt_z4c.
                            for (int i1 = 25; i1 <= 30; i1++)
                            {
                                switch (i1)
                                {
                                    case 25:
                                        if (Fubiao)
                                        {
                                            row["f25"] = Math.Round((z5cz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f74"] = Math.Round((z5cz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 26:
                                        if (Fubiao)
                                        {
                                            row["f26"] = Math.Round((z5cz03 + z5cz12 - z5cz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f77"] = Math.Round((z5cz03 + z5cz12 - z5cz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 27:
                                        if (Fubiao)
                                        {
                                            row["f27"] = Math.Round((z5cz33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f80"] = Math.Round((z5cz33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 28:
                                        if (Fubiao)
                                        {
                                            row["f28"] = Math.Round((z5cz81 + z5cz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f83"] = Math.Round((z5cz81 + z5cz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 29:
                                        if (Fubiao)
                                        {
                                            row["f29"] = Math.Round((z5cz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f86"] = Math.Round((z5cz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 30:
                                        if (Fubiao)
                                        {
                                            row["f30"] = Math.Round((z5cz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f89"] = Math.Round((z5cz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;

                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                // The sixth source fills positions 31 to 36: f31 to f36 in Fubiao mode, or f92,
                // f95, f98, f101, f104, f107 otherwise. These are the last columns this method
                // writes.
                if (dt_z4d != null && dt_z4d.Rows.Count != 0)
                {
                    for (int i = 0; i < dt_z4d.Rows.Count; i++)
                    {
                        string xuhao = dt_z4d.Rows[i]["xuhao"].ToString();
                        if (xuhao == "1")
                        {
                            double z5dz02 = dt_z4d.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z02"].ToString().Trim());
                            double z5dz03 = dt_z4d.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z03"].ToString().Trim());
                            double z5dz12 = dt_z4d.Rows[i]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z12"].ToString().Trim());
                            double z5dz20 = dt_z4d.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z20"].ToString().Trim());
                            double z5dz33 = dt_z4d.Rows[i]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z33"].ToString().Trim());
                            double z5dz81 = dt_z4d.Rows[i]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z81"].ToString().Trim());
                            double z5dz84 = dt_z4d.Rows[i]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z84"].ToString().Trim());
                            double z5dz73 = dt_z4d.Rows[i]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dt_z4d.Rows[i]["z73"].ToString().Trim());
                            // Cases 31 to 36 repeat the six formulas in the same order for dt_z4d.
                            for (int i1 = 31; i1 <= 36; i1++)
                            {
                                switch (i1)
                                {
                                    case 31:
                                        if (Fubiao)
                                        {
                                            row["f31"] = Math.Round((z5dz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f92"] = Math.Round((z5dz02 * jw) * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 32:
                                        if (Fubiao)
                                        {
                                            row["f32"] = Math.Round((z5dz03 + z5dz12 - z5dz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f95"] = Math.Round((z5dz03 + z5dz12 - z5dz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 33:
                                        if (Fubiao)
                                        {
                                            row["f33"] = Math.Round((z5dz33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f98"] = Math.Round((z5dz33) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 34:
                                        if (Fubiao)
                                        {
                                            row["f34"] = Math.Round((z5dz81 + z5dz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f101"] = Math.Round((z5dz81 + z5dz84) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 35:
                                        if (Fubiao)
                                        {
                                            row["f35"] = Math.Round((z5dz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f104"] = Math.Round((z5dz73) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    case 36:
                                        if (Fubiao)
                                        {
                                            row["f36"] = Math.Round((z5dz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else 
                                        {
                                            row["f107"] = Math.Round((z5dz20) * jw * nj, 2, MidpointRounding.AwayFromZero);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                #endregion

                // Reaching here means every table was processed or skipped without an exception.
                // The caller still runs GetDataInTable (unless isxiru) and CompleteRow on the row
                // afterwards.
                return true;
            }
            catch (Exception ex)
            {
                // A failed query or a parse failure is logged with the exception and turned into
                // false. That makes GetFXbDataf stop, and GetFXBData then skips storing the table.
                log.Error("分析表3-1的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }
    }
}
