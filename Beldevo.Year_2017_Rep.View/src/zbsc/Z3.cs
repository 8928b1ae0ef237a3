/*
 * Builds the z3 report tables: rows are filled from the j1_3, j1_3f2, j2_3 and j2_3f tables by
 * filtering on code strings and subtracting the f-table sums from the base sums. The results are
 * stored as DataTables in DataSave under "table$code". Four static ZBInfodetial dictionaries drive
 * the work: GetZBData_ex walks the two first-stage sets, computing Buildway entries from data and
 * the rest by adding tables already stored, and the two final methods swap in the Final sets.
 * GetZBData_ex loads DJDataTable, j5DataTable and jbDataTable before any row is built, because the
 * row builders and CreateDataQita read them.
 */
using Beldevo.Year_2017_Rep.Common;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 综合1 表 出版卷期及纸张消耗量情况 （分学科分类 种数）
    /// </summary>
    public class Z3 : ZBBase
    {
        /// <summary>
        /// Logger for this class; only the catch in GetZBData_ex writes to it.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z3));
        /// <summary>
        /// Picked in GetZBData_ex from the region code, level and aggregation mode; its data is
        /// read only by CreateDataQita, which skips the j5 step while the field is null.
        /// </summary>
        private DataTable j5DataTable = null;
        /// <summary>
        /// Picked in GetZBData_ex by level and code; like j5DataTable it is read only by
        /// CreateDataQita and skipped there when null.
        /// </summary>
        private DataTable jbDataTable = null;

        //地方基本指标 保存配置信息
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal = null;
        /// <summary>
        /// Counterpart of ZbbuildinfoZlocal for the "f" tables: the same lsgxdm codes and
        /// composites, with table names ending in "f", built by CreateDataZF into tables of Znumf
        /// rows.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal = null;

        //地方基本指标 保存配置信息
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal = null;
        /// <summary>
        /// Final-stage sets, swapped into ZbbuildinfoZ and ZbbuildinfoZF by GetZBDataFinal and
        /// GetZBProvinceCityDataFinal; every entry here has Buildway false and is built by
        /// CreateDataByAdd from the keys it lists.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal = null;

        //静态构造
        static Z3()
        {
            #region 本处地方经费方式配置信息

            // A static constructor runs once before Z3 is first used, so all instances share these
            // dictionaries. Keys follow "table$code", the same form GetZBData_ex uses for DataSave
            // keys. Entries with Buildway true carry one lsgxdm filter code and are computed from
            // data.
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZlocal.Add("z3_1_1$1", new ZBInfodetial("z3_1_1", "1", lsgxdm11, true));

            ZbbuildinfoZlocal.Add("z3_1_1$2", new ZBInfodetial("z3_1_1", "2", lsgxdm21, true));

            ZbbuildinfoZlocal.Add("z3_1_2$1", new ZBInfodetial("z3_1_2", "1", lsgxdm12, true));

            ZbbuildinfoZlocal.Add("z3_1_2$2", new ZBInfodetial("z3_1_2", "2", lsgxdm22, true));

            ZbbuildinfoZlocal.Add("z3_2$1", new ZBInfodetial("z3_2", "1", lsgxdm14, true));

            ZbbuildinfoZlocal.Add("z3_2$2", new ZBInfodetial("z3_2", "2", lsgxdm24, true));

            // z3_3 gets only a "$2" entry, so there is no z3_3$0 composite and the final z3$1 adds
            // only z3_1$1 and z3_2$1.
            ZbbuildinfoZlocal.Add("z3_3$2", new ZBInfodetial("z3_3", "2", lsgxdm25, true));

            // One list is filled, handed to a composite entry, then cleared before being filled
            // for the next composite, in all four regions.
            List<String> chailist = new List<string>();
            chailist.Add("z3_1_1$2");
            chailist.Add("z3_1_1$1");

            // Composite with Buildway false, so GetZBData_ex builds z3_1_1$0 with CreateDataByAdd
            // from z3_1_1$2 and z3_1_1$1, both inserted earlier in this dictionary.
            ZbbuildinfoZlocal.Add("z3_1_1$0", new ZBInfodetial("z3_1_1", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_2$2");
            chailist.Add("z3_2$1");
            ZbbuildinfoZlocal.Add("z3_2$0", new ZBInfodetial("z3_2", "0", chailist, false));
            chailist.Clear();
            #endregion

            #region 本处内容费方式配置信息

            // Same seven data entries and two composites as ZbbuildinfoZlocal, reusing the same
            // lsgxdm codes; z3_1_1f$1 uses lsgxdm11 just as z3_1_1$1 does.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z3_1_1f$1", new ZBInfodetial("z3_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z3_1_1f$2", new ZBInfodetial("z3_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z3_1_2f$1", new ZBInfodetial("z3_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z3_1_2f$2", new ZBInfodetial("z3_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z3_2f$1", new ZBInfodetial("z3_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z3_2f$2", new ZBInfodetial("z3_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z3_3f$2", new ZBInfodetial("z3_3f", "2", lsgxdm25, true));
            chailist.Add("z3_1_1f$2");
            chailist.Add("z3_1_1f$1");
            ZbbuildinfoZFlocal.Add("z3_1_1f$0", new ZBInfodetial("z3_1_1f", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_2f$2");
            chailist.Add("z3_2f$1");
            ZbbuildinfoZFlocal.Add("z3_2f$0", new ZBInfodetial("z3_2f", "0", chailist, false));
            chailist.Clear();
            #endregion

            #region 本处最终汇总方式配置信息
            // Second-stage composites. z3_1_2$0 and the z3_1 code entries use first-stage keys,
            // z3_1$0 uses z3_1$1 and z3_1$2, and z3$0 uses z3$1 and z3$2; each entry is inserted
            // after every key it lists.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            chailist.Add("z3_1_2$2");
            chailist.Add("z3_1_2$1");
            // z3_1_2$0 is built in this stage, unlike z3_1_1$0 and z3_2$0, which are first-stage
            // composites.
            ZbbuildinfoZlocalFinal.Add("z3_1_2$0", new ZBInfodetial("z3_1_2", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1_1$2");
            chailist.Add("z3_1_2$2");
            // z3_1$2 joins the two z3_1 sub-tables for code 2; z3_1$1 below does the same for code
            // 1.
            ZbbuildinfoZlocalFinal.Add("z3_1$2", new ZBInfodetial("z3_1", "2", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1_1$1");
            chailist.Add("z3_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z3_1$1", new ZBInfodetial("z3_1", "1", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1$1");
            chailist.Add("z3_1$2");
            // Same "$0" pattern as z3_1_1$0, over the two code entries inserted just above.
            ZbbuildinfoZlocalFinal.Add("z3_1$0", new ZBInfodetial("z3_1", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1$2");
            chailist.Add("z3_2$2");
            chailist.Add("z3_3$2");
            // Top-level code 2 table from z3_1$2, z3_2$2 and z3_3$2; the code 1 table below has no
            // z3_3 part.
            ZbbuildinfoZlocalFinal.Add("z3$2", new ZBInfodetial("z3", "2", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1$1");
            chailist.Add("z3_2$1");
            ZbbuildinfoZlocalFinal.Add("z3$1", new ZBInfodetial("z3", "1", chailist, false));
            chailist.Clear();
            chailist.Add("z3$1");
            chailist.Add("z3$2");
            // z3$0 depends on z3$1 and z3$2, the two entries inserted immediately before it.
            ZbbuildinfoZlocalFinal.Add("z3$0", new ZBInfodetial("z3", "0", chailist, false));
            chailist.Clear();
            #endregion

            #region 本处最终汇总方式配置信息 _f
            // Mirror of ZbbuildinfoZlocalFinal for the "f" tables, with the same dependency order.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            chailist.Add("z3_1_2f$2");
            chailist.Add("z3_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3_1_2f$0", new ZBInfodetial("z3_1_2f", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1_1f$2");
            chailist.Add("z3_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z3_1f$2", new ZBInfodetial("z3_1f", "2", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1_1f$1");
            chailist.Add("z3_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3_1f$1", new ZBInfodetial("z3_1f", "1", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1f$1");
            chailist.Add("z3_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z3_1f$0", new ZBInfodetial("z3_1f", "0", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1f$2");
            chailist.Add("z3_2f$2");
            chailist.Add("z3_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z3f$2", new ZBInfodetial("z3f", "2", chailist, false));
            chailist.Clear();
            chailist.Add("z3_1f$1");
            chailist.Add("z3_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3f$1", new ZBInfodetial("z3f", "1", chailist, false));
            chailist.Clear();
            chailist.Add("z3f$1");
            chailist.Add("z3f$2");
            ZbbuildinfoZFlocalFinal.Add("z3f$0", new ZBInfodetial("z3f", "0", chailist, false));
            #endregion
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">地区级别</param>
        /// <param name="znum">综合表数据行</param>
        /// <param name="znumf">综合表数据行2</param>
        /// <param name="tablename">综合表1表名</param>
        /// <param name="tablenamef">综合表1表名_f</param>
        /// <param name="dwdm">所选省的代码（本处用于全国汇总，保存是分足本处的单位代码）</param>
        public Z3(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename,string tablenamef,string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z3";
            //这里赋值 为了防止非“服务器”版赋值错误
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            // The two final methods overwrite ZbbuildinfoZ and ZbbuildinfoZF with the Final sets,
            // so each new instance points them back at the first-stage sets before GetZBData_ex
            // uses them.
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        //综合3表 具体数据  存储到datasave中、 datasave结构 一个表名  对应一个datatable
        protected override bool GetZBData_ex()
        {
            // Any exception from loading or building is logged and turns into a false result; the
            // finally block runs on every exit, including the early false returns.
            try
            {
                //获取中图法基本登记（j1_3)
                if (!GetJBDJData())
                {
                    // GetJBDJData fills DJDataTable, which every row builder indexes, so nothing
                    // is built without it.
                    return false;
                }
                //n表里判断市或相当于市的项级省以下高等学校已登记的用作中图法分类的学科码，若有则获取此信息，供平衡
                if (!String.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // When SchoolOrXiangjiGuoLuLevel is set, only codes ending in "000099C" load
                    // j5DataTable; other codes leave it unloaded.
                    if (DQDM.EndsWith("000099C"))
                    {
                        if (IsXZHZ)
                        {
                            // In aggregation mode the table is loaded only when IsMatchedXian
                            // accepts the region filters.
                            if (this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                            {
                                // Selects by the first two characters of DQDM ("110000000" gives
                                // "11") and narrows the result by LsgxdmsXzhz.
                                j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            // Outside aggregation mode the whole two-character prefix is selected
                            // without the LsgxdmsXzhz filter.
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                }
                else if (DQDM.EndsWith("0000000"))
                {
                    // For codes ending in "0000000" the filtered table is used only when
                    // aggregation mode and a match both hold; every other case, including
                    // aggregation mode with no match, gets the unfiltered table.
                    if (IsXZHZ && this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else
                    {
                        j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                } //全国是、省是、小于等于8000或者是固定以上相关地区不用N表（市级以下各地区）
                else if (ZBBase.GuoLulevel == "0")
                {
                    // Unlike the branch above, aggregation mode with no IsMatchedXian match leaves
                    // j5DataTable unloaded here.
                    if (IsXZHZ && this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else if (!IsXZHZ)
                    {
                        j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0"   //国库是全国
                    || ZBBase.GuoLulevel == "1")    //国库是省
                {
                    // Reached only when GuoLulevel is "1", since "0" is taken by the branch above;
                    // j5 is then loaded only for the four listed DQDM values.
                    if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                    {
                        j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }

                //(1)获取基本登记信息（jb1表四张）
                //市和项级省以下的高学校无jb1表
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    //获取行政汇总列表
                    if (IsXZHZ)
                    {
                        //查询（需要自己分省）的基本登记表（jb1是mysql，速度不慢，需要自己分省）
                        jbDataTable = this.dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        // Non-aggregation level-2 case: SelectJB gets DQDM and null for every
                        // filter argument.
                        jbDataTable = this.dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else if (ZBBase.GuoLulevel == "0"   //国库是全国
                    || ZBBase.GuoLulevel == "1")    //国库是省
                {
                    // Outside the level-2 case, a GuoLulevel of "0" or "1" selects by DQDM alone.
                    jbDataTable = this.dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                {
                    // Remaining cases load with the extra true argument only for codes ending in
                    // "99A", or level-2 codes not ending in "0000", which can reach here only when
                    // SchoolOrXiangjiGuoLuLevel is set; anything else leaves jbDataTable unloaded.
                    jbDataTable = this.dalzb.SelectJB(DQDM, true);
                }

                // A new DataSave is created for each run; the final methods add to it without
                // creating a new one.
                DataSave = new Dictionary<string, DataTable>();

                #region 创建表、数据，并且保存

                //创建表
                foreach (string tempkey in ZbbuildinfoZ.Keys)
                {
                    DataTable tempdt = null;
                    // Each first-stage table gets Znum rows; a false CreateTable result stops the
                    // run.
                    if (!this.CreateTable(ZbbuildinfoZ[tempkey].Tablenamedetial, Znum, out tempdt))
                    {
                        return false;
                    }

                    // Buildway true means rows come from the data through the entry's lsgxdm
                    // filter; false means CreateDataByAdd combines the tables listed in
                    // Addtablename.
                    if (ZbbuildinfoZ[tempkey].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[tempkey].Tablenamedetial, ZbbuildinfoZ[tempkey].Lsjbdm, Znum, ZbbuildinfoZ[tempkey].Lsgxdm, ref tempdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[tempkey].Tablenamedetial, ZbbuildinfoZ[tempkey].Lsjbdm, Znum, ZbbuildinfoZ[tempkey].Addtablename, ref tempdt))
                        {
                            return false;
                        }
                    }

                    // Guards against a builder that reports success without producing a table.
                    if (tempdt == null)
                    {
                        return false;
                    }

                    // Stored under the same "table$code" form as the config key, which is the form
                    // composite entries use to name their parts; Dictionary.Add throws on a
                    // repeated key, and the catch then returns false.
                    DataSave.Add(ZbbuildinfoZ[tempkey].Tablenamedetial + '$' + ZbbuildinfoZ[tempkey].Lsjbdm, tempdt);
                }

                //创建表
                foreach (string tempkey in ZbbuildinfoZF.Keys)
                {
                    DataTable tempdt = null;
                    // The f tables use Znumf rows, the count also passed to CreateDataZF.
                    if (!this.CreateTable(ZbbuildinfoZF[tempkey].Tablenamedetial, Znumf, out tempdt))
                    {
                        return false;
                    }

                    if (ZbbuildinfoZF[tempkey].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[tempkey].Tablenamedetial, ZbbuildinfoZF[tempkey].Lsjbdm, Znumf, ZbbuildinfoZF[tempkey].Lsgxdm, ref tempdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[tempkey].Tablenamedetial, ZbbuildinfoZF[tempkey].Lsjbdm, Znumf, ZbbuildinfoZF[tempkey].Addtablename, ref tempdt))
                        {
                            return false;
                        }
                    }

                    if (tempdt == null)
                    {
                        return false;
                    }

                    // Same key form as the first loop, so Z and ZF tables share one DataSave; the
                    // "f" suffix keeps their keys apart.
                    DataSave.Add(ZbbuildinfoZF[tempkey].Tablenamedetial + '$' + ZbbuildinfoZF[tempkey].Lsjbdm, tempdt);
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // The message is logged with the exception; the caller sees only false.
                log.Error("获取综3表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Cleanup runs after success, failure or exception: ClearJtable is called, and the
                // j5 and jb1 tables are emptied of rows while the fields keep their references.
                ClearJtable();

                if (j5DataTable != null)
                    j5DataTable.Clear();
                if (jb1table != null)
                    jb1table.Clear();
            }
        }

        /// <summary>
        /// 获取基本登记相关数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            // When SchoolOrXiangjiGuoLuLevel is set, nation and province codes load only j1_3 and
            // j2_3; j1_3f2table and j2_3ftable keep whatever they held, and the row builders skip
            // whichever is null.
            if (!String.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//所选地区是国库是【高等学校】或者【项级省以下高等学校】
            {
                // The Length check comes first so Substring cannot throw; "110000000" passes on
                // the seven zeros after position 2, and "110100000" passes on the five zeros after
                // position 4.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))//全国或省需从对应单表中取出数据
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j1_3(量化)
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j2_3(非量化)
                }
                else //市需从汇总表中取出数据
                {
                    // Other codes load all four tables, the same as when the school level is not
                    // set.
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j1_3(量化)
                    j1_3f2table = dalzb.SelectDJB(j1_3f2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j1_3f2(量化)
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j2_3(非量化)
                    j2_3ftable = dalzb.SelectDJB(j2_3fdjname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j2_3f(非量化)
                }
            }
            else
            {
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j1_3(量化)
                j1_3f2table = dalzb.SelectDJB(j1_3f2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j1_3f2(量化)
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j2_3(非量化)
                j2_3ftable = dalzb.SelectDJB(j2_3fdjname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); //j2_3f(非量化)
            }
            // A new map is built on each call, holding all four names even when a table value is
            // null; the builders index it by name, so every key must be present, and Add throws if
            // two names are equal.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2djname, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdjname, j2_3ftable);
            // No shown path returns false; an exception from SelectDJB reaches the catch in
            // GetZBData_ex.
            return true;
        }

        /// <summary>
        /// 创建数据z3_1_1 z3_1_2 z3_2 z3_3
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Fills one table for a single code. Each Addrow call pairs the array from a filtered
            // query with a target row of dt, rows 4 to 7 from the j1_3 pair and later rows from
            // the j2_3 pair; subtotal rows are then filled by AddByrow.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // Row 5 covers xxlbdm112 or xxlbdm113 and row 6 covers xxlbdm113 alone, so row 6 is a
            // subset of row 5 and stays out of the row 3 total.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // An empty cxfldm means the query adds no third clause.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Rows filtered with cxfldmnot11 (11, 17, 19, 23 and 29) narrow the row above them and
            // are left out of every subtotal below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            //执行综3_1表时需要加入 期刊其他的其他
            if (name == "z3_1_2")
            {
                // Only z3_1_2 routes row 32 through CreateDataQita, which adds the j5 and jb
                // amounts into index 69; other tables use the plain query.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }

            //合计
            List<int> addrow = new List<int>();
            // Each AddByrow call takes a target row and the rows it totals. Order matters: rows 3
            // and 15 are filled before rows 2 and 14 read them, and row 1 comes last. If row 4 is
            // 5 and row 5 is 2, row 3 becomes 7; with row 7 at 1, row 2 becomes 8.
            addrow.Add(4);
            addrow.Add(5);
            AddByrow(ref dt, 3, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(16);
            addrow.Add(18);
            AddByrow(ref dt, 15, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(3);
            addrow.Add(7);
            AddByrow(ref dt, 2, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(9);
            addrow.Add(10);
            addrow.Add(12);
            addrow.Add(13);
            AddByrow(ref dt, 8, lsjbdm, addrow);
            addrow.Clear();

            // Row 14 reads row 15, filled above, plus row 20.
            addrow.Add(15);
            addrow.Add(20);
            AddByrow(ref dt, 14, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(22);
            addrow.Add(24);
            AddByrow(ref dt, 21, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(26);
            addrow.Add(27);
            AddByrow(ref dt, 25, lsjbdm, addrow);
            addrow.Clear();

            // Grand total row 1 adds the section rows 2, 8, 14, 21 and 25 and the single rows 28,
            // 30, 31 and 32; row 29 is left out like the other narrowed rows.
            addrow.Add(2);
            addrow.Add(8);
            addrow.Add(14);
            addrow.Add(21);
            addrow.Add(25);
            addrow.Add(28);
            addrow.Add(30);
            addrow.Add(31);
            addrow.Add(32);
            AddByrow(ref dt, 1, lsjbdm, addrow);
            addrow.Clear();
            // Returns true on every path that completes.
            addrow = null;
            return true;
        }

        /// <summary>
        /// 创建数据z3_1_1_f z3_1_2_f z3_2_f z3_3_f
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Same pattern as CreateDataZ for the f tables with a more compact layout: rows 4 to 7
            // come from the j1_3 pair, rows 10 to 26 from the j2_3 pair, and xxlbdm71 and xxlbdm72
            // share row 23.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // Row numbers differ from CreateDataZ: here xxlbdm21 goes to row 10, not row 9.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + or + xxlbdm72, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            //执行综3_1_f表时需要加入 期刊其他的其他
            if (name == "z3_1_2f")
            {
                // The f-table row 26 also folds in xxlbdm42, 62, 91 and 92, which CreateDataZ
                // keeps on rows 20, 24, 30 and 31.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            //合计
            List<int> addrow = new List<int>();
            addrow.Add(4);
            addrow.Add(5);
            AddByrow(ref dt, 3, lsjbdm, addrow);
            addrow.Clear();

            // Row 9 totals rows 10, 11, 13 and 14; row 12, the cxfldmnot11 subset of row 11, is
            // left out.
            addrow.Add(10);
            addrow.Add(11);
            addrow.Add(13);
            addrow.Add(14);
            AddByrow(ref dt, 9, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(3);
            addrow.Add(7);
            AddByrow(ref dt, 2, lsjbdm, addrow);
            addrow.Clear();

            // Row 8 reads row 9, filled just above, plus row 15; row 16, the narrowed form of row
            // 15, is left out.
            addrow.Add(9);
            addrow.Add(15);
            AddByrow(ref dt, 8, lsjbdm, addrow);
            addrow.Clear();

            // Row 17 totals rows 19, 21 and 23, and row 18 below totals their narrowed rows 20 and
            // 22; row 18 does not enter row 1.
            addrow.Add(19);
            addrow.Add(21);
            addrow.Add(23);
            AddByrow(ref dt, 17, lsjbdm, addrow);
            addrow.Clear();

            addrow.Add(20);
            addrow.Add(22);
            AddByrow(ref dt, 18, lsjbdm, addrow);
            addrow.Clear();

            // Row 1 adds rows 2, 8, 17, 24 and 26, so every subtotal it uses must already be
            // filled; row 25 is left out.
            addrow.Add(2);
            addrow.Add(8);
            addrow.Add(17);
            addrow.Add(24);
            addrow.Add(26);
            AddByrow(ref dt, 1, lsjbdm, addrow);
            addrow.Clear();
            addrow = null;
            return true;
        }

        /// <summary>
        /// 构建表z3_1_1 z3_1_2 (编码) 的数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm">使用的变量</param>
        /// <param name="xxlbdm">变量代表的内容</param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // leftbra, rightbra and the base and-string join the two codes into one filter passed
            // to DataTable.Select.
            string where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;

            // Sized number + 1 so indices 1..number can be used directly; index 0 is never
            // written, and unassigned slots stay 0.
            double[] doubletemp = new double[number + 1];

            DataRow j1_3one = null;
            DataRow[] rows;
            // The indexer throws if a name is missing, which GetJBDJData prevents by adding all
            // four names; a null table is skipped here.
            if (DJDataTable[j1_3djname] != null)
            {
                rows = DJDataTable[j1_3djname].Select(where);
                // SumDataRow reduces the matching rows to the single row read below.
                j1_3one = SumDataRow(rows);
            }

            DataRow j1_3f2one = null;
            if (DJDataTable[j1_3f2djname] != null)
            {
                DataRow[] rowsf2 = DJDataTable[j1_3f2djname].Select(where);
                j1_3f2one = SumDataRow(rowsf2);
            }

            // With no row from either table, an all-zero array is returned before any total is
            // computed.
            if (j1_3one == null && j1_3f2one == null)
            {
                return doubletemp;
            }

            // Each index holds the j1_3 value minus the j1_3f2 value for the same item, so 10 and
            // 3 give 7. One of the two rows may be null here when only one table produced a row.
            doubletemp[4] = GetRowData(j1_3one, var_j1_3_4_1_var) - GetRowData(j1_3f2one, var_j1_3f2_4_1_var);
            doubletemp[5] = GetRowData(j1_3one, var_j1_3_5_1_var) - GetRowData(j1_3f2one, var_j1_3f2_5_1_var);
            doubletemp[6] = GetRowData(j1_3one, var_j1_3_6_1_var) - GetRowData(j1_3f2one, var_j1_3f2_6_1_var);
            doubletemp[7] = GetRowData(j1_3one, var_j1_3_7_1_var) - GetRowData(j1_3f2one, var_j1_3f2_7_1_var);
            doubletemp[8] = GetRowData(j1_3one, var_j1_3_8_1_var) - GetRowData(j1_3f2one, var_j1_3f2_8_1_var);
            doubletemp[9] = GetRowData(j1_3one, var_j1_3_9_1_var) - GetRowData(j1_3f2one, var_j1_3f2_9_1_var);
            doubletemp[10] = GetRowData(j1_3one, var_j1_3_10_1_var) - GetRowData(j1_3f2one, var_j1_3f2_10_1_var);
            doubletemp[11] = GetRowData(j1_3one, var_j1_3_11_1_var) - GetRowData(j1_3f2one, var_j1_3f2_11_1_var);


            // Index 12 is not read from data; it is filled later as a total. Index 11 above is
            // filled but left out of every total.
            doubletemp[13] = GetRowData(j1_3one, var_j1_3_13_1_var) - GetRowData(j1_3f2one, var_j1_3f2_13_1_var);
            doubletemp[14] = GetRowData(j1_3one, var_j1_3_14_1_var) - GetRowData(j1_3f2one, var_j1_3f2_14_1_var);
            doubletemp[15] = GetRowData(j1_3one, var_j1_3_15_1_var) - GetRowData(j1_3f2one, var_j1_3f2_15_1_var);
            doubletemp[16] = GetRowData(j1_3one, var_j1_3_16_1_var) - GetRowData(j1_3f2one, var_j1_3f2_16_1_var);
            doubletemp[17] = GetRowData(j1_3one, var_j1_3_17_1_var) - GetRowData(j1_3f2one, var_j1_3f2_17_1_var);
            doubletemp[18] = GetRowData(j1_3one, var_j1_3_18_1_var) - GetRowData(j1_3f2one, var_j1_3f2_18_1_var);
            doubletemp[19] = GetRowData(j1_3one, var_j1_3_19_1_var) - GetRowData(j1_3f2one, var_j1_3f2_19_1_var);
            doubletemp[20] = GetRowData(j1_3one, var_j1_3_20_1_var) - GetRowData(j1_3f2one, var_j1_3f2_20_1_var);
            // Indices 21 to 24 are filled but not added into index 12 or any other total.
            doubletemp[21] = GetRowData(j1_3one, var_j1_3_21_1_var) - GetRowData(j1_3f2one, var_j1_3f2_21_1_var);
            doubletemp[22] = GetRowData(j1_3one, var_j1_3_22_1_var) - GetRowData(j1_3f2one, var_j1_3f2_22_1_var);
            doubletemp[23] = GetRowData(j1_3one, var_j1_3_23_1_var) - GetRowData(j1_3f2one, var_j1_3f2_23_1_var);
            doubletemp[24] = GetRowData(j1_3one, var_j1_3_24_1_var) - GetRowData(j1_3f2one, var_j1_3f2_24_1_var);

            // From here to index 41 the source item number is one less than the index: item 25
            // goes to index 26, item 33 to index 34.
            doubletemp[26] = GetRowData(j1_3one, var_j1_3_25_1_var) - GetRowData(j1_3f2one, var_j1_3f2_25_1_var);
            doubletemp[27] = GetRowData(j1_3one, var_j1_3_26_1_var) - GetRowData(j1_3f2one, var_j1_3f2_26_1_var);
            doubletemp[28] = GetRowData(j1_3one, var_j1_3_27_1_var) - GetRowData(j1_3f2one, var_j1_3f2_27_1_var);
            doubletemp[29] = GetRowData(j1_3one, var_j1_3_28_1_var) - GetRowData(j1_3f2one, var_j1_3f2_28_1_var);
            doubletemp[30] = GetRowData(j1_3one, var_j1_3_29_1_var) - GetRowData(j1_3f2one, var_j1_3f2_29_1_var);
            doubletemp[31] = GetRowData(j1_3one, var_j1_3_30_1_var) - GetRowData(j1_3f2one, var_j1_3f2_30_1_var);
            doubletemp[32] = GetRowData(j1_3one, var_j1_3_31_1_var) - GetRowData(j1_3f2one, var_j1_3f2_31_1_var);

            doubletemp[34] = GetRowData(j1_3one, var_j1_3_33_1_var) - GetRowData(j1_3f2one, var_j1_3f2_33_1_var);
            doubletemp[35] = GetRowData(j1_3one, var_j1_3_34_1_var) - GetRowData(j1_3f2one, var_j1_3f2_34_1_var);
            doubletemp[36] = GetRowData(j1_3one, var_j1_3_35_1_var) - GetRowData(j1_3f2one, var_j1_3f2_35_1_var);
            doubletemp[37] = GetRowData(j1_3one, var_j1_3_36_1_var) - GetRowData(j1_3f2one, var_j1_3f2_36_1_var);
            doubletemp[38] = GetRowData(j1_3one, var_j1_3_37_1_var) - GetRowData(j1_3f2one, var_j1_3f2_37_1_var);
            doubletemp[39] = GetRowData(j1_3one, var_j1_3_38_1_var) - GetRowData(j1_3f2one, var_j1_3f2_38_1_var);
            doubletemp[40] = GetRowData(j1_3one, var_j1_3_39_1_var) - GetRowData(j1_3f2one, var_j1_3f2_39_1_var);
            doubletemp[41] = GetRowData(j1_3one, var_j1_3_40_1_var) - GetRowData(j1_3f2one, var_j1_3f2_40_1_var);

            // Indices 42, 44, 45 and 46 get nothing in this builder; item 41 goes to index 43, and
            // item 42 jumps to index 47.
            doubletemp[43] = GetRowData(j1_3one, var_j1_3_41_1_var) - GetRowData(j1_3f2one, var_j1_3f2_41_1_var);
            doubletemp[47] = GetRowData(j1_3one, var_j1_3_42_1_var) - GetRowData(j1_3f2one, var_j1_3f2_42_1_var);
            doubletemp[48] = GetRowData(j1_3one, var_j1_3_43_1_var) - GetRowData(j1_3f2one, var_j1_3f2_43_1_var);
            // Indices 49, 50 and 55 are filled but left out of the index 33 total.
            doubletemp[49] = GetRowData(j1_3one, var_j1_3_44_1_var) - GetRowData(j1_3f2one, var_j1_3f2_44_1_var);
            doubletemp[50] = GetRowData(j1_3one, var_j1_3_45_1_var) - GetRowData(j1_3f2one, var_j1_3f2_45_1_var);
            doubletemp[51] = GetRowData(j1_3one, var_j1_3_46_1_var) - GetRowData(j1_3f2one, var_j1_3f2_46_1_var);
            doubletemp[52] = GetRowData(j1_3one, var_j1_3_47_1_var) - GetRowData(j1_3f2one, var_j1_3f2_47_1_var);
            doubletemp[53] = GetRowData(j1_3one, var_j1_3_48_1_var) - GetRowData(j1_3f2one, var_j1_3f2_48_1_var);
            doubletemp[54] = GetRowData(j1_3one, var_j1_3_49_1_var) - GetRowData(j1_3f2one, var_j1_3f2_49_1_var);
            doubletemp[55] = GetRowData(j1_3one, var_j1_3_50_1_var) - GetRowData(j1_3f2one, var_j1_3f2_50_1_var);
            doubletemp[56] = GetRowData(j1_3one, var_j1_3_51_1_var) - GetRowData(j1_3f2one, var_j1_3f2_51_1_var);
            doubletemp[57] = GetRowData(j1_3one, var_j1_3_52_1_var) - GetRowData(j1_3f2one, var_j1_3f2_52_1_var);

            // Indices 58, 59 and 67 stay 0 here; item 53 lands at index 60.
            doubletemp[60] = GetRowData(j1_3one, var_j1_3_53_1_var) - GetRowData(j1_3f2one, var_j1_3f2_53_1_var);
            doubletemp[61] = GetRowData(j1_3one, var_j1_3_54_1_var) - GetRowData(j1_3f2one, var_j1_3f2_54_1_var);
            doubletemp[62] = GetRowData(j1_3one, var_j1_3_55_1_var) - GetRowData(j1_3f2one, var_j1_3f2_55_1_var);
            doubletemp[63] = GetRowData(j1_3one, var_j1_3_56_1_var) - GetRowData(j1_3f2one, var_j1_3f2_56_1_var);
            doubletemp[64] = GetRowData(j1_3one, var_j1_3_57_1_var) - GetRowData(j1_3f2one, var_j1_3f2_57_1_var);
            doubletemp[65] = GetRowData(j1_3one, var_j1_3_58_1_var) - GetRowData(j1_3f2one, var_j1_3f2_58_1_var);
            doubletemp[66] = GetRowData(j1_3one, var_j1_3_59_1_var) - GetRowData(j1_3f2one, var_j1_3f2_59_1_var);

            doubletemp[68] = GetRowData(j1_3one, var_j1_3_60_1_var) - GetRowData(j1_3f2one, var_j1_3f2_60_1_var);
            // Index 69 nets item 64 out of item 61 in both tables: with j1_3 values 20 and 5 and
            // j1_3f2 values 6 and 1, it is (20 - 5) - (6 - 1) = 10.
            doubletemp[69] = GetRowData(j1_3one, var_j1_3_61_1_var) - GetRowData(j1_3one, var_j1_3_64_1_var) - (GetRowData(j1_3f2one, var_j1_3f2_61_1_var) - GetRowData(j1_3f2one, var_j1_3f2_64_1_var));
            // Indices 70 and 71 are filled but not part of any total.
            doubletemp[70] = GetRowData(j1_3one, var_j1_3_62_1_var) - GetRowData(j1_3f2one, var_j1_3f2_62_1_var);
            doubletemp[71] = GetRowData(j1_3one, var_j1_3_63_1_var) - GetRowData(j1_3f2one, var_j1_3f2_63_1_var);

            // Item 69 is skipped in this run and placed at index 83 below, with item 66 at index
            // 82; index 80 is left out of the index 73 total.
            doubletemp[74] = GetRowData(j1_3one, var_j1_3_67_1_var) - GetRowData(j1_3f2one, var_j1_3f2_67_1_var);
            doubletemp[75] = GetRowData(j1_3one, var_j1_3_68_1_var) - GetRowData(j1_3f2one, var_j1_3f2_68_1_var);
            doubletemp[76] = GetRowData(j1_3one, var_j1_3_70_1_var) - GetRowData(j1_3f2one, var_j1_3f2_70_1_var);
            doubletemp[77] = GetRowData(j1_3one, var_j1_3_71_1_var) - GetRowData(j1_3f2one, var_j1_3f2_71_1_var);
            doubletemp[78] = GetRowData(j1_3one, var_j1_3_72_1_var) - GetRowData(j1_3f2one, var_j1_3f2_72_1_var);
            doubletemp[79] = GetRowData(j1_3one, var_j1_3_73_1_var) - GetRowData(j1_3f2one, var_j1_3f2_73_1_var);
            doubletemp[80] = GetRowData(j1_3one, var_j1_3_74_1_var) - GetRowData(j1_3f2one, var_j1_3f2_74_1_var);

            doubletemp[82] = GetRowData(j1_3one, var_j1_3_66_1_var) - GetRowData(j1_3f2one, var_j1_3f2_66_1_var);
            doubletemp[83] = GetRowData(j1_3one, var_j1_3_69_1_var) - GetRowData(j1_3f2one, var_j1_3f2_69_1_var);

            // Indices 84 to 87 take the j1_3 value alone, with no j1_3f2 subtraction.
            doubletemp[84] = GetRowData(j1_3one, var_j1_3_75_1_var);

            doubletemp[85] = GetRowData(j1_3one, var_j1_3_76_1_var);
            doubletemp[86] = GetRowData(j1_3one, var_j1_3_77_1_var);
            doubletemp[87] = GetRowData(j1_3one, var_j1_3_78_1_var);
            // Items 79 and 80 are paired with j1_3f2 items 76 and 77, which are numbered
            // differently; index 89 is not added into index 1.
            doubletemp[88] = GetRowData(j1_3one, var_j1_3_79_1_var) - GetRowData(j1_3f2one, var_j1_3f2_76_1_var);
            doubletemp[89] = GetRowData(j1_3one, var_j1_3_80_1_var) - GetRowData(j1_3f2one, var_j1_3f2_77_1_var);


            // Totals are derived after all inputs, innermost first: 73 and 81 before 72, then 2,
            // then 1, since each later line reads the earlier ones.
            doubletemp[3] = doubletemp[4] + doubletemp[5] + doubletemp[6] + doubletemp[7] + doubletemp[8] + doubletemp[9] + doubletemp[10];
            doubletemp[12] = doubletemp[13] + doubletemp[14] + doubletemp[15] + doubletemp[16] + doubletemp[17] + doubletemp[18] + doubletemp[19] + doubletemp[20] + doubletemp[26] + doubletemp[27] + doubletemp[28] + doubletemp[29] + doubletemp[30] + doubletemp[31] + doubletemp[32];
            doubletemp[33] = doubletemp[34] + doubletemp[35] + doubletemp[36] + doubletemp[37] + doubletemp[38] + doubletemp[39] + doubletemp[40] + doubletemp[41] + doubletemp[43] + doubletemp[47] + doubletemp[48] + doubletemp[51] + doubletemp[52] + doubletemp[53] + doubletemp[54] + doubletemp[56] + doubletemp[57] + doubletemp[60] + doubletemp[61] + doubletemp[62] + doubletemp[63] + doubletemp[64] + doubletemp[65] + doubletemp[66] + doubletemp[68] + doubletemp[69];
            doubletemp[73] = doubletemp[74] + doubletemp[75] + doubletemp[76] + doubletemp[77] + doubletemp[78] + doubletemp[79];
            doubletemp[81] = doubletemp[82] + doubletemp[83];
            doubletemp[72] = doubletemp[73] + doubletemp[81];
            doubletemp[2] = doubletemp[3] + doubletemp[12] + doubletemp[33] + doubletemp[72] + doubletemp[84];
            doubletemp[1] = doubletemp[2] + doubletemp[85] + doubletemp[86] + doubletemp[87] + doubletemp[88];
            return doubletemp;
        }

        /// <summary>
        /// 构建表z3_1_1_f z3_1_2_f (非编码) 的数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm">使用的变量</param>
        /// <param name="xxlbdm">变量代表的内容</param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string where = string.Empty;
            // A non-empty cxfldm adds a third clause; callers pass string.Empty to get the
            // two-clause filter.
            if (cxfldm != string.Empty)
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }

            // Same number + 1 sizing and zero defaults as the j1_3 builder.
            double[] doubletemp = new double[number + 1];

            DataRow j2_3one = null;
            DataRow[] rows;
            // Reads the j2_3 and j2_3f pair instead of the j1_3 pair, with the same null checks
            // and the same zero array when neither yields a row.
            if (DJDataTable[j2_3djname] != null)
            {
                rows = DJDataTable[j2_3djname].Select(where);
                j2_3one = SumDataRow(rows);
            }

            DataRow j2_3fone = null;
            if (DJDataTable[j2_3fdjname] != null)
            {
                DataRow[] rowsf2 = DJDataTable[j2_3fdjname].Select(where);
                j2_3fone = SumDataRow(rowsf2);
            }

            if (j2_3one == null && j2_3fone == null)
            {
                return doubletemp;
            }

            // Each index holds the j2_3 value minus the j2_3f value; the index layout matches
            // CreateDataGaoXiaobylsgxdm_xxlbdm, so arrays from either builder fill rows of one
            // table.
            doubletemp[4] = GetRowData(j2_3one, var_j2_3_4_1_var) - GetRowData(j2_3fone, var_j2_3f_4_1_var);
            doubletemp[5] = GetRowData(j2_3one, var_j2_3_5_1_var) - GetRowData(j2_3fone, var_j2_3f_5_1_var);
            doubletemp[6] = GetRowData(j2_3one, var_j2_3_6_1_var) - GetRowData(j2_3fone, var_j2_3f_6_1_var);
            doubletemp[7] = GetRowData(j2_3one, var_j2_3_7_1_var) - GetRowData(j2_3fone, var_j2_3f_7_1_var);
            doubletemp[8] = GetRowData(j2_3one, var_j2_3_8_1_var) - GetRowData(j2_3fone, var_j2_3f_8_1_var);
            doubletemp[9] = GetRowData(j2_3one, var_j2_3_9_1_var) - GetRowData(j2_3fone, var_j2_3f_9_1_var);
            doubletemp[10] = GetRowData(j2_3one, var_j2_3_10_1_var) - GetRowData(j2_3fone, var_j2_3f_10_1_var);
            doubletemp[11] = GetRowData(j2_3one, var_j2_3_11_1_var) - GetRowData(j2_3fone, var_j2_3f_11_1_var);


            doubletemp[13] = GetRowData(j2_3one, var_j2_3_13_1_var) - GetRowData(j2_3fone, var_j2_3f_13_1_var);
            doubletemp[14] = GetRowData(j2_3one, var_j2_3_14_1_var) - GetRowData(j2_3fone, var_j2_3f_14_1_var);
            doubletemp[15] = GetRowData(j2_3one, var_j2_3_15_1_var) - GetRowData(j2_3fone, var_j2_3f_15_1_var);
            doubletemp[16] = GetRowData(j2_3one, var_j2_3_16_1_var) - GetRowData(j2_3fone, var_j2_3f_16_1_var);
            doubletemp[17] = GetRowData(j2_3one, var_j2_3_17_1_var) - GetRowData(j2_3fone, var_j2_3f_17_1_var);
            doubletemp[18] = GetRowData(j2_3one, var_j2_3_18_1_var) - GetRowData(j2_3fone, var_j2_3f_18_1_var);
            doubletemp[19] = GetRowData(j2_3one, var_j2_3_19_1_var) - GetRowData(j2_3fone, var_j2_3f_19_1_var);
            doubletemp[20] = GetRowData(j2_3one, var_j2_3_20_1_var) - GetRowData(j2_3fone, var_j2_3f_20_1_var);
            doubletemp[21] = GetRowData(j2_3one, var_j2_3_21_1_var) - GetRowData(j2_3fone, var_j2_3f_21_1_var);
            doubletemp[22] = GetRowData(j2_3one, var_j2_3_22_1_var) - GetRowData(j2_3fone, var_j2_3f_22_1_var);
            doubletemp[23] = GetRowData(j2_3one, var_j2_3_23_1_var) - GetRowData(j2_3fone, var_j2_3f_23_1_var);

            // Index 24 gets nothing; item 24 goes to index 25, and through index 54 the index is
            // the item number plus one.
            doubletemp[25] = GetRowData(j2_3one, var_j2_3_24_1_var) - GetRowData(j2_3fone, var_j2_3f_24_1_var);

            doubletemp[26] = GetRowData(j2_3one, var_j2_3_25_1_var) - GetRowData(j2_3fone, var_j2_3f_25_1_var);
            doubletemp[27] = GetRowData(j2_3one, var_j2_3_26_1_var) - GetRowData(j2_3fone, var_j2_3f_26_1_var);
            doubletemp[28] = GetRowData(j2_3one, var_j2_3_27_1_var) - GetRowData(j2_3fone, var_j2_3f_27_1_var);
            doubletemp[29] = GetRowData(j2_3one, var_j2_3_28_1_var) - GetRowData(j2_3fone, var_j2_3f_28_1_var);
            doubletemp[30] = GetRowData(j2_3one, var_j2_3_29_1_var) - GetRowData(j2_3fone, var_j2_3f_29_1_var);
            doubletemp[31] = GetRowData(j2_3one, var_j2_3_30_1_var) - GetRowData(j2_3fone, var_j2_3f_30_1_var);
            doubletemp[32] = GetRowData(j2_3one, var_j2_3_31_1_var) - GetRowData(j2_3fone, var_j2_3f_31_1_var);
            doubletemp[33] = GetRowData(j2_3one, var_j2_3_32_1_var) - GetRowData(j2_3fone, var_j2_3f_32_1_var);

            doubletemp[34] = GetRowData(j2_3one, var_j2_3_33_1_var) - GetRowData(j2_3fone, var_j2_3f_33_1_var);
            doubletemp[35] = GetRowData(j2_3one, var_j2_3_34_1_var) - GetRowData(j2_3fone, var_j2_3f_34_1_var);
            doubletemp[36] = GetRowData(j2_3one, var_j2_3_35_1_var) - GetRowData(j2_3fone, var_j2_3f_35_1_var);
            doubletemp[37] = GetRowData(j2_3one, var_j2_3_36_1_var) - GetRowData(j2_3fone, var_j2_3f_36_1_var);
            doubletemp[38] = GetRowData(j2_3one, var_j2_3_37_1_var) - GetRowData(j2_3fone, var_j2_3f_37_1_var);
            doubletemp[39] = GetRowData(j2_3one, var_j2_3_38_1_var) - GetRowData(j2_3fone, var_j2_3f_38_1_var);
            doubletemp[40] = GetRowData(j2_3one, var_j2_3_39_1_var) - GetRowData(j2_3fone, var_j2_3f_39_1_var);
            doubletemp[41] = GetRowData(j2_3one, var_j2_3_40_1_var) - GetRowData(j2_3fone, var_j2_3f_40_1_var);
            // Unlike the j1_3 builder, indices 42 and 44 to 46 are filled here, but they are still
            // outside the index 33 total.
            doubletemp[42] = GetRowData(j2_3one, var_j2_3_41_1_var) - GetRowData(j2_3fone, var_j2_3f_41_1_var);

            doubletemp[43] = GetRowData(j2_3one, var_j2_3_42_1_var) - GetRowData(j2_3fone, var_j2_3f_42_1_var);

            doubletemp[44] = GetRowData(j2_3one, var_j2_3_43_1_var) - GetRowData(j2_3fone, var_j2_3f_43_1_var);
            doubletemp[45] = GetRowData(j2_3one, var_j2_3_44_1_var) - GetRowData(j2_3fone, var_j2_3f_44_1_var);
            doubletemp[46] = GetRowData(j2_3one, var_j2_3_45_1_var) - GetRowData(j2_3fone, var_j2_3f_45_1_var);
            doubletemp[47] = GetRowData(j2_3one, var_j2_3_46_1_var) - GetRowData(j2_3fone, var_j2_3f_46_1_var);
            doubletemp[48] = GetRowData(j2_3one, var_j2_3_47_1_var) - GetRowData(j2_3fone, var_j2_3f_47_1_var);
            doubletemp[49] = GetRowData(j2_3one, var_j2_3_48_1_var) - GetRowData(j2_3fone, var_j2_3f_48_1_var);
            doubletemp[50] = GetRowData(j2_3one, var_j2_3_49_1_var) - GetRowData(j2_3fone, var_j2_3f_49_1_var);
            doubletemp[51] = GetRowData(j2_3one, var_j2_3_50_1_var) - GetRowData(j2_3fone, var_j2_3f_50_1_var);
            doubletemp[52] = GetRowData(j2_3one, var_j2_3_51_1_var) - GetRowData(j2_3fone, var_j2_3f_51_1_var);
            doubletemp[53] = GetRowData(j2_3one, var_j2_3_52_1_var) - GetRowData(j2_3fone, var_j2_3f_52_1_var);
            doubletemp[54] = GetRowData(j2_3one, var_j2_3_53_1_var) - GetRowData(j2_3fone, var_j2_3f_53_1_var);
            // Index 55 is skipped; item 54 goes to index 56.
            doubletemp[56] = GetRowData(j2_3one, var_j2_3_54_1_var) - GetRowData(j2_3fone, var_j2_3f_54_1_var);
            doubletemp[57] = GetRowData(j2_3one, var_j2_3_55_1_var) - GetRowData(j2_3fone, var_j2_3f_55_1_var);
            doubletemp[58] = GetRowData(j2_3one, var_j2_3_56_1_var) - GetRowData(j2_3fone, var_j2_3f_56_1_var);
            doubletemp[59] = GetRowData(j2_3one, var_j2_3_57_1_var) - GetRowData(j2_3fone, var_j2_3f_57_1_var);
            doubletemp[60] = GetRowData(j2_3one, var_j2_3_58_1_var) - GetRowData(j2_3fone, var_j2_3f_58_1_var);
            doubletemp[61] = GetRowData(j2_3one, var_j2_3_59_1_var) - GetRowData(j2_3fone, var_j2_3f_59_1_var);
            doubletemp[62] = GetRowData(j2_3one, var_j2_3_60_1_var) - GetRowData(j2_3fone, var_j2_3f_60_1_var);
            doubletemp[63] = GetRowData(j2_3one, var_j2_3_61_1_var) - GetRowData(j2_3fone, var_j2_3f_61_1_var);
            doubletemp[64] = GetRowData(j2_3one, var_j2_3_62_1_var) - GetRowData(j2_3fone, var_j2_3f_62_1_var);
            doubletemp[65] = GetRowData(j2_3one, var_j2_3_63_1_var) - GetRowData(j2_3fone, var_j2_3f_63_1_var);
            doubletemp[66] = GetRowData(j2_3one, var_j2_3_64_1_var) - GetRowData(j2_3fone, var_j2_3f_64_1_var);
            doubletemp[67] = GetRowData(j2_3one, var_j2_3_65_1_var) - GetRowData(j2_3fone, var_j2_3f_65_1_var);

            doubletemp[68] = GetRowData(j2_3one, var_j2_3_66_1_var) - GetRowData(j2_3fone, var_j2_3f_66_1_var);
            // Same netting as in the j1_3 builder, using items 67 and 70.
            doubletemp[69] = GetRowData(j2_3one, var_j2_3_67_1_var) - GetRowData(j2_3one, var_j2_3_70_1_var) - (GetRowData(j2_3fone, var_j2_3f_67_1_var) - GetRowData(j2_3fone, var_j2_3f_70_1_var));
            doubletemp[70] = GetRowData(j2_3one, var_j2_3_68_1_var) - GetRowData(j2_3fone, var_j2_3f_68_1_var);
            doubletemp[71] = GetRowData(j2_3one, var_j2_3_69_1_var) - GetRowData(j2_3fone, var_j2_3f_69_1_var);

            // Items 72 and 75 are placed at indices 82 and 83 below, out of sequence like the j1_3
            // builder's items 66 and 69.
            doubletemp[74] = GetRowData(j2_3one, var_j2_3_73_1_var) - GetRowData(j2_3fone, var_j2_3f_73_1_var);
            doubletemp[75] = GetRowData(j2_3one, var_j2_3_74_1_var) - GetRowData(j2_3fone, var_j2_3f_74_1_var);

            doubletemp[76] = GetRowData(j2_3one, var_j2_3_76_1_var) - GetRowData(j2_3fone, var_j2_3f_76_1_var);
            doubletemp[77] = GetRowData(j2_3one, var_j2_3_77_1_var) - GetRowData(j2_3fone, var_j2_3f_77_1_var);
            doubletemp[78] = GetRowData(j2_3one, var_j2_3_78_1_var) - GetRowData(j2_3fone, var_j2_3f_78_1_var);
            doubletemp[79] = GetRowData(j2_3one, var_j2_3_79_1_var) - GetRowData(j2_3fone, var_j2_3f_79_1_var);
            doubletemp[80] = GetRowData(j2_3one, var_j2_3_80_1_var) - GetRowData(j2_3fone, var_j2_3f_80_1_var);

            doubletemp[82] = GetRowData(j2_3one, var_j2_3_72_1_var) - GetRowData(j2_3fone, var_j2_3f_72_1_var);
            doubletemp[83] = GetRowData(j2_3one, var_j2_3_75_1_var) - GetRowData(j2_3fone, var_j2_3f_75_1_var);

            // Indices 84 to 87 use j2_3 alone; indices 88 and 89 subtract j2_3f items 82 and 83.
            doubletemp[84] = GetRowData(j2_3one, var_j2_3_81_1_var);

            doubletemp[85] = GetRowData(j2_3one, var_j2_3_82_1_var);
            doubletemp[86] = GetRowData(j2_3one, var_j2_3_83_1_var);
            doubletemp[87] = GetRowData(j2_3one, var_j2_3_84_1_var);
            doubletemp[88] = GetRowData(j2_3one, var_j2_3_85_1_var) - GetRowData(j2_3fone, var_j2_3f_82_1_var);
            doubletemp[89] = GetRowData(j2_3one, var_j2_3_86_1_var) - GetRowData(j2_3fone, var_j2_3f_83_1_var);


            // Same total formulas and order as the j1_3 builder; CreateDataQita repeats the last
            // three when it changes index 69.
            doubletemp[3] = doubletemp[4] + doubletemp[5] + doubletemp[6] + doubletemp[7] + doubletemp[8] + doubletemp[9] + doubletemp[10];
            doubletemp[12] = doubletemp[13] + doubletemp[14] + doubletemp[15] + doubletemp[16] + doubletemp[17] + doubletemp[18] + doubletemp[19] + doubletemp[20] + doubletemp[26] + doubletemp[27] + doubletemp[28] + doubletemp[29] + doubletemp[30] + doubletemp[31] + doubletemp[32];
            doubletemp[33] = doubletemp[34] + doubletemp[35] + doubletemp[36] + doubletemp[37] + doubletemp[38] + doubletemp[39] + doubletemp[40] + doubletemp[41] + doubletemp[43] + doubletemp[47] + doubletemp[48] + doubletemp[51] + doubletemp[52] + doubletemp[53] + doubletemp[54] + doubletemp[56] + doubletemp[57] + doubletemp[60] + doubletemp[61] + doubletemp[62] + doubletemp[63] + doubletemp[64] + doubletemp[65] + doubletemp[66] + doubletemp[68] + doubletemp[69];
            doubletemp[73] = doubletemp[74] + doubletemp[75] + doubletemp[76] + doubletemp[77] + doubletemp[78] + doubletemp[79];
            doubletemp[81] = doubletemp[82] + doubletemp[83];
            doubletemp[72] = doubletemp[73] + doubletemp[81];
            doubletemp[2] = doubletemp[3] + doubletemp[12] + doubletemp[33] + doubletemp[72] + doubletemp[84];
            doubletemp[1] = doubletemp[2] + doubletemp[85] + doubletemp[86] + doubletemp[87] + doubletemp[88];
            return doubletemp;
        }

        /// <summary>
        /// 创建数据 期刊各学科 期刊其他 的其他 非量化
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the plain j2_3 array; only for z3_1_2 and z3_1_2f is index 69 increased
            // and the affected totals rebuilt, so other names get the plain array back.
            double[] doubletemp = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name,lsgxdm,xxlbdm,string.Empty,number);
            if (name == "z3_1_2" || name == "z3_1_2f")
            {
                // Null when GetZBData_ex chose no j5 table for this region; the j5 step is then
                // skipped.
                if (j5DataTable != null)
                {
                    // Code 1 adds the var_j5_16 column and code 2 the var_j5_20 column; any other
                    // code adds nothing from j5. Rows[0] is read, so a j5 table with no rows
                    // throws, and the catch in GetZBData_ex returns false.
                    if (lsjbdm == "1")
                    {
                        doubletemp[69] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        doubletemp[69] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(var_j5_20_1_var)]);
                    }
                }

                if (jbDataTable != null)
                {
                    // Code 1 looks up the jb row for "12"; any other code looks up the row for
                    // "22".
                    string hylbdm = lsjbdm.Equals("1") ? "12" : "22";
                    DataRow dr = GetDataRow(jbDataTable, hylbdm);
                    if (dr != null)
                    {
                        // Adds item 1 minus item 2 plus item 3 minus item 4 of that row: 50 - 10 +
                        // 30 - 5 adds 65 to index 69.
                        doubletemp[69] += ToDouble(dr[GetDataColumnNameByVariable(var_jb1_1_1_var)]) - ToDouble(dr[GetDataColumnNameByVariable(var_jb1_2_1_var)]) + ToDouble(dr[GetDataColumnNameByVariable(var_jb1_3_1_var)]) - ToDouble(dr[GetDataColumnNameByVariable(var_jb1_4_1_var)]);
                    }
                }

                #region 根据数据重新计算合计项

                // Index 69 feeds 33, 33 feeds 2, and 2 feeds 1, so these three are recomputed in
                // that order; the other totals do not include 69 and stay as they were.
                doubletemp[33] = doubletemp[34] + doubletemp[35] + doubletemp[36] + doubletemp[37] + doubletemp[38] + doubletemp[39] + doubletemp[40] + doubletemp[41] + doubletemp[43] + doubletemp[47] + doubletemp[48] + doubletemp[51] + doubletemp[52] + doubletemp[53] + doubletemp[54] + doubletemp[56] + doubletemp[57] + doubletemp[60] + doubletemp[61] + doubletemp[62] + doubletemp[63] + doubletemp[64] + doubletemp[65] + doubletemp[66] + doubletemp[68] + doubletemp[69];
                doubletemp[2] = doubletemp[3] + doubletemp[12] + doubletemp[33] + doubletemp[72] + doubletemp[84];
                doubletemp[1] = doubletemp[2] + doubletemp[85] + doubletemp[86] + doubletemp[87] + doubletemp[88];
                #endregion
            }
            return doubletemp;
        }

        /// <summary>
        /// 最终的计算
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBDataFinal()
        {
            // Switches to the final set, which is why the constructor resets it. Every final entry
            // has Buildway false, so each table comes from CreateDataByAdd.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;

            #region 创建表、数据，并且保存
            //创建表
            foreach (string tempkey in ZbbuildinfoZ.Keys)
            {
                DataTable tempdt = null;
                if (!this.CreateTable(ZbbuildinfoZ[tempkey].Tablenamedetial, Znum, out tempdt))
                {
                    return false;
                }

                // The parts named in Addtablename are first-stage keys or final keys inserted
                // before this entry, such as z3_1_1$2 and z3_1_2$2 for z3_1$2.
                if (!CreateDataByAdd(ZbbuildinfoZ[tempkey].Tablenamedetial, ZbbuildinfoZ[tempkey].Lsjbdm, Znum, ZbbuildinfoZ[tempkey].Addtablename, ref tempdt))
                {
                    return false;
                }

                if (tempdt == null)
                {
                    return false;
                }

                // Final keys differ from first-stage keys, so adding to the same DataSave does not
                // collide; there is no catch here, so an exception reaches the caller.
                DataSave.Add(ZbbuildinfoZ[tempkey].Tablenamedetial + '$' + ZbbuildinfoZ[tempkey].Lsjbdm, tempdt);
            }
            // The f tables follow the same way with Znumf rows.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;

            //创建表
            foreach (string tempkey in ZbbuildinfoZF.Keys)
            {
                DataTable tempdt = null;
                if (!this.CreateTable(ZbbuildinfoZF[tempkey].Tablenamedetial, Znumf, out tempdt))
                {
                    return false;
                }

                if (!CreateDataByAdd(ZbbuildinfoZF[tempkey].Tablenamedetial, ZbbuildinfoZF[tempkey].Lsjbdm, Znumf, ZbbuildinfoZF[tempkey].Addtablename, ref tempdt))
                {
                    return false;
                }

                if (tempdt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[tempkey].Tablenamedetial + '$' + ZbbuildinfoZF[tempkey].Lsjbdm, tempdt);
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 最终的计算  （省会以上城市基本数据由省会以下求和得到）
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Builds the same final tables as GetZBDataFinal, then hands over to the base version.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            #region 创建表、数据，并且保存
            //创建表
            foreach (string tempkey in ZbbuildinfoZ.Keys)
            {
                DataTable tempdt = null;
                if (!this.CreateTable(ZbbuildinfoZ[tempkey].Tablenamedetial, Znum, out tempdt))
                {
                    return false;
                }

                if (!CreateDataByAdd(ZbbuildinfoZ[tempkey].Tablenamedetial, ZbbuildinfoZ[tempkey].Lsjbdm, Znum, ZbbuildinfoZ[tempkey].Addtablename, ref tempdt))
                {
                    return false;
                }

                if (tempdt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZ[tempkey].Tablenamedetial + '$' + ZbbuildinfoZ[tempkey].Lsjbdm, tempdt);
            }
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;

            //创建表
            foreach (string tempkey in ZbbuildinfoZF.Keys)
            {
                DataTable tempdt = null;
                if (!this.CreateTable(ZbbuildinfoZF[tempkey].Tablenamedetial, Znumf, out tempdt))
                {
                    return false;
                }

                if (!CreateDataByAdd(ZbbuildinfoZF[tempkey].Tablenamedetial, ZbbuildinfoZF[tempkey].Lsjbdm, Znumf, ZbbuildinfoZF[tempkey].Addtablename, ref tempdt))
                {
                    return false;
                }

                if (tempdt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[tempkey].Tablenamedetial + '$' + ZbbuildinfoZF[tempkey].Lsjbdm, tempdt);
            }
            #endregion

            // Returns the base result, so a false from the base fails the whole step even after
            // all z3 tables have been added.
            return base.GetZBProvinceCityDataFinal();
        }
    }
}
