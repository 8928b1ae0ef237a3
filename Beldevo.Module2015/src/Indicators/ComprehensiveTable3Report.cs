/*
 * Builds the comprehensive table 3 report. The report has "positive" tables (the z3j… names) and
 * "negative" tables (the same names with an f suffix). The constructor records how each table is
 * produced, in a dictionary keyed "name$level". Some tables are computed from registration data
 * selected by lsgxdm; the others are sums of already built tables. GetZBData_ex loads the four
 * registration tables, builds the computed level 1 and 2 tables and their level 0 sums, and stores
 * them in DataSave. GetZBDataFinal and GetZBProvinceCityDataFinal then rebuild both dictionaries
 * with only summed entries, adding the z3j_1 and z3j roll-ups on top of those tables.
 */
using Beldevo.Common;
using Beldevo.Formula;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 教育部门综合教育统计报表综合3
    /// </summary>
    public class ComprehensiveTable3Report : ZBBase
    {
        /// <summary>
        /// Per-instance log4net logger; GetZBData_ex writes to it only when an exception is caught.
        /// </summary>
        private log4net.ILog log = LogManager.GetLogger(typeof(ComprehensiveTable3Report));
        /// <summary>
        ///教育部门综合教育统计报表综合3的构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">级别id</param>
        /// <param name="znum">综3的个数</param>
        /// <param name="znumf">综3-2的个数</param>
        /// <param name="tablename">综合表名前缀z3j</param>
        /// <param name="tablenamef">综合表名前缀z3jf</param>
        public ComprehensiveTable3Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            // Identifies this report as the z3j family.
            IndicatorCode = "z3j";
            // Each key is the table name plus '$' plus the level code. Entries built with true get
            // their data from CreateDataZ, using the lsgxdm field passed in. Entries built with
            // false are sums of the listed keys, done by CreateDataByAdd.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            //正向的表
            ZbbuildinfoZ.Add("z3j_1_1$1", new ZBInfodetial("z3j_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z3j_1_1$2", new ZBInfodetial("z3j_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z3j_1_2$1", new ZBInfodetial("z3j_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z3j_1_2$2", new ZBInfodetial("z3j_1_2", "2", lsgxdm22, true));

            // z3j_2 has the same two computed levels as z3j_1_1 and z3j_1_2, each with its own
            // lsgxdm field.
            ZbbuildinfoZ.Add("z3j_2$1", new ZBInfodetial("z3j_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z3j_2$2", new ZBInfodetial("z3j_2", "2", lsgxdm24, true));

            // z3j_3 has only a level 2 entry. This is why the later z3j$1 roll-up adds just two
            // sources while z3j$2 adds three.
            ZbbuildinfoZ.Add("z3j_3$2", new ZBInfodetial("z3j_3", "2", lsgxdm25, true));

            // One list is refilled for each summed entry and cleared after it is passed to
            // ZBInfodetial. Its contents are the keys of the tables to be added.
            List<string> addtablelist = new List<string>();
            addtablelist.Add("z3j_1_1$2");
            addtablelist.Add("z3j_1_1$1");

            // The level 0 table is the sum of the level 2 and level 1 tables of the same name. It
            // is added after both of them, and its sources use the same "name$level" form that
            // DataSave keys are built with.
            ZbbuildinfoZ.Add("z3j_1_1$0", new ZBInfodetial("z3j_1_1", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_2$2");
            addtablelist.Add("z3j_2$1");
            ZbbuildinfoZ.Add("z3j_2$0", new ZBInfodetial("z3j_2", "0", addtablelist, false));
            addtablelist.Clear();


            //负向的表
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();

            // The negative map mirrors the positive one, entry for entry: it uses the f-suffixed
            // names and the same lsgxdm fields for each level.
            ZbbuildinfoZF.Add("z3j_1_1f$1", new ZBInfodetial("z3j_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z3j_1_1f$2", new ZBInfodetial("z3j_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z3j_1_2f$1", new ZBInfodetial("z3j_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z3j_1_2f$2", new ZBInfodetial("z3j_1_2f", "2", lsgxdm22, true));

            ZbbuildinfoZF.Add("z3j_2f$1", new ZBInfodetial("z3j_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z3j_2f$2", new ZBInfodetial("z3j_2f", "2", lsgxdm24, true));

            ZbbuildinfoZF.Add("z3j_3f$2", new ZBInfodetial("z3j_3f", "2", lsgxdm25, true));



            addtablelist.Add("z3j_1_1f$2");
            addtablelist.Add("z3j_1_1f$1");
            ZbbuildinfoZF.Add("z3j_1_1f$0", new ZBInfodetial("z3j_1_1f", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_2f$2");
            addtablelist.Add("z3j_2f$1");
            ZbbuildinfoZF.Add("z3j_2f$0", new ZBInfodetial("z3j_2f", "0", addtablelist, false));
            addtablelist.Clear();

        }
        /// <summary>
        /// 获取综合3表数据
        /// </summary>
        /// <returns>如果出错返回false,正常处理返回true</returns>
        protected override bool GetZBData_ex()
        {
            // Any exception in loading or building is logged and turned into a false return. A
            // failure can leave DataSave partly filled.
            try
            {
                // The registration tables must be loaded into DJDataTable first. Every CreateData…
                // helper selects from DJDataTable.
                if (!GetJBDJData())
                {
                    return false;
                }

                // A fresh dictionary is created on every call, so tables from an earlier run are
                // dropped. The Final methods later add to this same instance.
                DataSave = new Dictionary<string, DataTable>();

                /***************************************正向表**********************************************/
                DataTable dt;
                // Each entry is built in the same steps: create an empty table, fill it by
                // computation or by addition, check it, then store it.
                foreach (string itemz in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // Positive tables are created with IndicatorCount columns. Negative tables use
                    // IndicatorFormulaCount.
                    if (!CreateTable(ZbbuildinfoZ[itemz].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }

                    // Buildway true means the table is computed from registration data for the
                    // entry's RelationCode. False means it is summed from the keys in
                    // Addtablename.
                    if (ZbbuildinfoZ[itemz].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[itemz].Tablenamedetial, ZbbuildinfoZ[itemz].LevelCode, IndicatorCount, ZbbuildinfoZ[itemz].RelationCode,
                            ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Summed entries take their sources from Addtablename. For z3j_1_1$0 these
                        // are z3j_1_1$2 and z3j_1_1$1, both stored by earlier steps of this loop.
                        if (!CreateDataByAdd(ZbbuildinfoZ[itemz].Tablenamedetial, ZbbuildinfoZ[itemz].LevelCode, IndicatorCount, ZbbuildinfoZ[itemz].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // A builder can report success and still leave the table null. This is treated
                    // as a failure so that no null table is stored.
                    if (dt == null)
                    {
                        return false;
                    }

                    // The stored key repeats the dictionary key form, for example "z3j_2$1".
                    // Dictionary.Add throws on a duplicate key, and the catch below turns that
                    // into false.
                    DataSave.Add(ZbbuildinfoZ[itemz].Tablenamedetial + '$' + ZbbuildinfoZ[itemz].LevelCode, dt);


                }
                /***************************************负向表**********************************************/
                DataTable dtf;
                foreach (string itemf in ZbbuildinfoZF.Keys)
                {
                    dtf = null;
                    // The negative loop is the same as the positive one, except for the column
                    // count and the use of CreateDataZF for computed entries.
                    if (!CreateTable(ZbbuildinfoZF[itemf].Tablenamedetial, IndicatorFormulaCount, out dtf))
                    {
                        return false;
                    }

                    if (ZbbuildinfoZF[itemf].Buildway)
                    {
                        // The negative computation lays out its rows differently from CreateDataZ,
                        // so the two builders are not interchangeable.
                        if (!CreateDataZF(ZbbuildinfoZF[itemf].Tablenamedetial, ZbbuildinfoZF[itemf].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[itemf].RelationCode,
                            ref dtf))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[itemf].Tablenamedetial, ZbbuildinfoZF[itemf].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[itemf].Addtablename, ref dtf))
                        {
                            return false;
                        }
                    }

                    if (dtf == null)
                    {
                        return false;
                    }

                    // Negative keys carry the f in the name part, such as "z3j_1_1f$0". This keeps
                    // them distinct from the positive keys in the shared DataSave.
                    DataSave.Add(ZbbuildinfoZF[itemf].Tablenamedetial + '$' + ZbbuildinfoZF[itemf].LevelCode, dtf);


                }
                // Reached only after every positive and negative entry has been stored.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack, and the caller receives false without
                // the exception.
                log.Error("获取综3简表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取教育部门综合教育统计报表的机构、学校编招生就业教师等信息登记表的数据
        /// </summary>
        /// <returns>如果出错返回false,正常处理返回true</returns>
        private bool GetJBDJData()
        {
            // Each registration table is selected for the current RegionCode over the shared
            // connection. The result may be null, which is why each consumer checks its table
            // before calling Select.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);//教育部门综合教育统计报表的机构、学校编招生就业教师等信息登记表的数据

            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2djname, RegionCode, Conn);

            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);

            j2_3ftable = ZbDataAccess.SelectDJB(TableJ23FDj, RegionCode, Conn);
            // Keyed by the same name fields the consumers look up. Add throws if two of these
            // names are equal.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2djname, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(TableJ23FDj, j2_3ftable);

            // Returns true whenever it finishes. Exceptions from the selects reach GetZBData_ex's
            // catch.
            return true;
        }
        /// <summary>
        /// 根据lsgxdm计算正向数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">类型</param>
        /// <param name="number">字段数目</param>
        /// <param name="lsgxdm">隶属关系</param>
        /// <param name="dt">正向数据表</param>
        /// <returns>正常处理返回true</returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // The category codes are joined with OrOperator into one condition, so this row covers
            // schools matching either code. It is computed on its own, not as a sum of other rows.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            // Row 6 repeats a code that is already part of row 5. No total below includes row 6,
            // so it is not counted twice.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            //非高校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Rows filtered by cxfldmnot11 are subsets of the row above them with the same
            // category. None of the totals below includes them.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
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
            // Only z3j_1_2 takes its "other schools" row from CreateDataQita, which can override
            // slot 5. Every other positive table uses the plain non-university routine.
            if (name == "z3j_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }


            /***************************************计算合计数据******************/
            List<int> sourceNum = new List<int>();
            // Totals are built bottom-up, and a total must be filled before any total that
            // includes it. Row 3 is filled here before row 2 uses it, and rows 2, 8, 14, 21 and 25
            // are filled before row 1.
            sourceNum.Add(4); sourceNum.Add(5);
            AddByrow(ref dt, 3, lsjbdm, sourceNum);

            sourceNum.Clear();
            // Row 15 must exist before row 14, which adds row 15 and row 20.
            sourceNum.Add(16); sourceNum.Add(18);
            AddByrow(ref dt, 15, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(3); sourceNum.Add(7);
            // Row 2 adds the subtotal in row 3 to row 7. Row 6 stays outside this total.
            AddByrow(ref dt, 2, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(9); sourceNum.Add(10); sourceNum.Add(12); sourceNum.Add(13);
            // Row 8 takes rows 9, 10, 12 and 13. The cxfldmnot11 row 11 is left out.
            AddByrow(ref dt, 8, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(15); sourceNum.Add(20);
            AddByrow(ref dt, 14, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(22); sourceNum.Add(24);
            AddByrow(ref dt, 21, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(26); sourceNum.Add(27);
            AddByrow(ref dt, 25, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(2); sourceNum.Add(8); sourceNum.Add(14); sourceNum.Add(21); sourceNum.Add(25); sourceNum.Add(28); sourceNum.Add(30); sourceNum.Add(31); sourceNum.Add(32);
            // Row 1 is the grand total of the top-level rows. If rows 2, 8, 14, 21, 25, 28, 30, 31
            // and 32 held 10, 5, 4, 3, 2, 1, 1, 1, 1 in one column, row 1 would get 28 there.
            AddByrow(ref dt, 1, lsjbdm, sourceNum);

            // The list is dropped once all totals are written. The method returns true
            // unconditionally.
            sourceNum.Clear(); sourceNum = null;
            /***************************************计算合计数据******************/

            return true;
        }
        /// <summary>
        /// 根据lsgxdm计算负向数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">类型</param>
        /// <param name="number">字段数目</param>
        /// <param name="lsgxdm">隶属关系</param>
        /// <param name="dt">负向数据表</param>
        /// <returns>正常处理返回true</returns>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // University rows use the same four positions as CreateDataZ. Every non-university row
            // from here on uses a different position, and some categories are merged.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            //非高校
            # region
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            // Non-university rows start at position 10 here, not 9, because row 9 becomes a
            // subtotal in this layout.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            // The two categories that CreateDataZ keeps in rows 26 and 27 are combined into a
            // single row 23 here.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + OrOperator + xxlbdm72, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);

            // For z3j_1_2f the "other schools" row goes through CreateDataQita with an empty level
            // code. That call leaves slot 5 as the shared routine computed it.
            if (name == "z3j_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                // Row 26 gathers the remaining categories, several of which have their own rows in
                // CreateDataZ.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            #endregion


            /***************************************计算合计数据******************/
            List<int> sourceNum = new List<int>();
            // Order matters here as well: rows 3 and 9 are filled before rows 2 and 8, and row 17
            // before row 1.
            sourceNum.Add(4); sourceNum.Add(5);
            AddByrow(ref dt, 3, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(10); sourceNum.Add(11); sourceNum.Add(13); sourceNum.Add(14);
            // Row 9 sums the first four non-university rows, leaving out the cxfldmnot11 row 12.
            AddByrow(ref dt, 9, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(3); sourceNum.Add(7);
            AddByrow(ref dt, 2, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(9); sourceNum.Add(15);
            // Row 8 combines the row 9 subtotal with row 15.
            AddByrow(ref dt, 8, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(19); sourceNum.Add(21); sourceNum.Add(23);
            // Row 17 sums rows 19, 21 and 23. Row 15 is not included, because row 8 already counts
            // it.
            AddByrow(ref dt, 17, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(20); sourceNum.Add(22);
            // Row 18 adds the cxfldmnot11 rows 20 and 22. It does not feed row 1.
            AddByrow(ref dt, 18, lsjbdm, sourceNum);

            sourceNum.Clear();
            sourceNum.Add(2); sourceNum.Add(8); sourceNum.Add(17); sourceNum.Add(24); sourceNum.Add(26);
            // Row 1 for negative tables adds rows 2, 8, 17, 24 and 26.
            AddByrow(ref dt, 1, lsjbdm, sourceNum);

            sourceNum.Clear(); sourceNum = null;
            /***************************************计算合计数据******************/
            return true;
        }
        /// <summary>
        /// 按隶属关系和学校类别统计高校数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">字段数</param>
        /// <returns>计算好的数据</returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            #region 条件
            // The Select filter is the lsgxdm condition and the school category condition, each
            // wrapped in leftbra/rightbra and joined with the "and" operator.
            string row = leftbra + lsgxdm + rightbra + and +
                            leftbra + xxlbdm + rightbra;
            #endregion

            // Slot 0 is never written, so positions match the indicator numbers starting at 1.
            // number must be at least 30 for the writes up to slot 30 to fit.
            double[] data = new double[number + 1];

            DataRow ZBData = null;
            // The matching rows of the main table are collapsed into one summed row. The same is
            // done for the f2 table below. Either table may be missing.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] ZBRowsource = DJDataTable[j1_3djname].Select(row);
                ZBData = SumDataRow(ZBRowsource);
            }
            DataRow ZBDataf = null;
            if (DJDataTable[j1_3f2djname] != null)
            {
                DataRow[] dataTabf = DJDataTable[j1_3f2djname].Select(row);
                ZBDataf = SumDataRow(dataTabf);
            }


            // If both tables are missing, the array of zeros is returned and its row is written as
            // all zero.
            if (ZBData == null && ZBDataf == null)
            {
                return data;
            }

            // Each slot is the main table's field minus the matching f2 field. Below this point
            // one of the two rows may still be null.
            data[3] = GetRowData(ZBData, var_j1_3_3_1_var) - GetRowData(ZBDataf, var_j1_3f2_3_1_var);
            data[4] = GetRowData(ZBData, var_j1_3_12_1_var) - GetRowData(ZBDataf, var_j1_3f2_12_1_var);
            // Slot 5 is field 30 minus field 62, minus the same difference in f2. For example,
            // main values 50 and 8 with f2 values 6 and 1 give 42 − 5 = 37.
            data[5] = GetRowData(ZBData, var_j1_3_30_1_var) - GetRowData(ZBData, var_j1_3_62_1_var) - (GetRowData(ZBDataf, var_j1_3f2_30_1_var) - GetRowData(ZBDataf, var_j1_3f2_62_1_var));

            // Slot 7 adds six main fields and subtracts the six matching f2 fields.
            data[7] = GetRowData(ZBData, var_j1_3_65_1_var) + GetRowData(ZBData, var_j1_3_66_1_var) + GetRowData(ZBData, var_j1_3_68_1_var) + GetRowData(ZBData, var_j1_3_69_1_var)
                + GetRowData(ZBData, var_j1_3_70_1_var) + GetRowData(ZBData, var_j1_3_71_1_var) - (GetRowData(ZBDataf, var_j1_3f2_65_1_var) + GetRowData(ZBDataf, var_j1_3f2_66_1_var)
                    + GetRowData(ZBDataf, var_j1_3f2_68_1_var) + GetRowData(ZBDataf, var_j1_3f2_69_1_var) + GetRowData(ZBDataf, var_j1_3f2_70_1_var) + GetRowData(ZBDataf, var_j1_3f2_71_1_var));

            data[8] = GetRowData(ZBData, var_j1_3_64_1_var) + GetRowData(ZBData, var_j1_3_67_1_var) - (GetRowData(ZBDataf, var_j1_3f2_64_1_var) + GetRowData(ZBDataf, var_j1_3f2_67_1_var));
            data[9] = GetRowData(ZBData, var_j1_3_73_1_var) - GetRowData(ZBDataf, var_j1_3f2_73_1_var);

            // From here on, the f2 table's field numbers are lower than the main table's: main 80
            // pairs with f2 77, and main 85 with f2 82.
            data[19] = GetRowData(ZBData, var_j1_3_80_1_var) - GetRowData(ZBDataf, var_j1_3f2_77_1_var);
            data[20] = GetRowData(ZBData, var_j1_3_81_1_var) - GetRowData(ZBDataf, var_j1_3f2_78_1_var);
            data[21] = GetRowData(ZBData, var_j1_3_82_1_var) - GetRowData(ZBData, var_j1_3_62_1_var) - (GetRowData(ZBDataf, var_j1_3f2_79_1_var) - GetRowData(ZBDataf, var_j1_3f2_62_1_var));

            data[23] = GetRowData(ZBData, var_j1_3_85_1_var) + GetRowData(ZBData, var_j1_3_86_1_var) + GetRowData(ZBData, var_j1_3_88_1_var) + GetRowData(ZBData, var_j1_3_89_1_var)
                + GetRowData(ZBData, var_j1_3_90_1_var) + GetRowData(ZBData, var_j1_3_91_1_var) - (GetRowData(ZBDataf, var_j1_3f2_82_1_var) + GetRowData(ZBDataf, var_j1_3f2_83_1_var)
                    + GetRowData(ZBDataf, var_j1_3f2_85_1_var) + GetRowData(ZBDataf, var_j1_3f2_86_1_var) + GetRowData(ZBDataf, var_j1_3f2_87_1_var) + GetRowData(ZBDataf, var_j1_3f2_88_1_var));

            data[24] = GetRowData(ZBData, var_j1_3_84_1_var) + GetRowData(ZBData, var_j1_3_87_1_var) - (GetRowData(ZBDataf, var_j1_3f2_81_1_var) + GetRowData(ZBDataf, var_j1_3f2_84_1_var));
            data[25] = GetRowData(ZBData, var_j1_3_93_1_var) - GetRowData(ZBDataf, var_j1_3f2_90_1_var);


            // Slots 26 to 28 take the main table's value alone. Slots 29 and 30 subtract an f2
            // field.
            data[26] = GetRowData(ZBData, var_j1_3_74_1_var);
            data[27] = GetRowData(ZBData, var_j1_3_75_1_var);
            data[28] = GetRowData(ZBData, var_j1_3_76_1_var);
            data[29] = GetRowData(ZBData, var_j1_3_77_1_var) - GetRowData(ZBDataf, var_j1_3f2_74_1_var);
            data[30] = GetRowData(ZBData, var_j1_3_78_1_var) - GetRowData(ZBDataf, var_j1_3f2_75_1_var);

            // Derived slots are filled only after all the fields they add have been read.
            data[6] = data[7] + data[8];
            data[22] = data[23] + data[24];

            // Slot 2 adds slots 3, 4, 5, 6 and 9, and slot 18 mirrors it with 19, 20, 21, 22 and
            // 25. For 10, 5, 2, 4, 4 this gives 25.
            data[2] = data[3] + data[4] + data[5] + data[6] + data[9];
            data[18] = data[19] + data[20] + data[21] + data[22] + data[25];

            // Slots 10 to 17 are pairwise differences between the first block and the second. If
            // slot 2 is 25 and slot 18 is 20, slot 10 is 5.
            data[10] = data[2] - data[18];
            data[11] = data[3] - data[19];
            data[12] = data[4] - data[20];
            data[13] = data[5] - data[21];
            data[14] = data[6] - data[22];
            data[15] = data[7] - data[23];
            data[16] = data[8] - data[24];
            data[17] = data[9] - data[25];

            // Slot 1 adds slot 2 and slots 26 to 29. Slot 30 is not part of it.
            data[1] = data[2] + data[26] + data[27] + data[28] + data[29];
            return data;
        }
        /// <summary>
        /// 按隶属关系、学校类别和城乡分类统计非高校数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="cxfldm">城乡分类条件，为空时不按城乡分类筛选</param>
        /// <param name="number">字段数</param>
        /// <returns>计算好的数据</returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            #region 条件
            string row = string.Empty;
            // The city/rural condition is appended only when cxfldm is not empty, which gives a
            // three-part filter. An empty cxfldm gives the same two-part filter as the university
            // routine.
            if (cxfldm != string.Empty)
            {
                row = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                row = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            #endregion

            // This is the same array layout and sizing rule as the university routine, with its
            // slots filled from the j2_3 registration pair.
            double[] data = new double[number + 1];

            DataRow ZBData = null;
            // Both j2_3 tables are checked for null before Select, so a missing table contributes
            // no row.
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] ZBRowsource = DJDataTable[j2_3djname].Select(row);
                ZBData = SumDataRow(ZBRowsource);
            }
            DataRow ZBDataf = null;
            if (DJDataTable[TableJ23FDj] != null)
            {
                DataRow[] dataTabf = DJDataTable[TableJ23FDj].Select(row);
                ZBDataf = SumDataRow(dataTabf);
            }

            // With neither table present, every slot stays zero.
            if (ZBData == null && ZBDataf == null)
            {
                return data;
            }

            // As in the university routine, each slot is the main field minus the f field. Here
            // the f table keeps the same numbers up to field 79.
            data[3] = GetRowData(ZBData, var_j2_3_3_1_var) - GetRowData(ZBDataf, var_j2_3f_3_1_var);
            data[4] = GetRowData(ZBData, var_j2_3_12_1_var) - GetRowData(ZBDataf, var_j2_3f_12_1_var);
            data[5] = GetRowData(ZBData, var_j2_3_30_1_var) - GetRowData(ZBData, var_j2_3_68_1_var) - (GetRowData(ZBDataf, var_j2_3f_30_1_var) - GetRowData(ZBDataf, var_j2_3f_68_1_var));

            data[7] = GetRowData(ZBData, var_j2_3_71_1_var) + GetRowData(ZBData, var_j2_3_72_1_var) + GetRowData(ZBData, var_j2_3_74_1_var) + GetRowData(ZBData, var_j2_3_75_1_var)
                + GetRowData(ZBData, var_j2_3_76_1_var) + GetRowData(ZBData, var_j2_3_77_1_var) - (GetRowData(ZBDataf, var_j2_3f_71_1_var) + GetRowData(ZBDataf, var_j2_3f_72_1_var)
                    + GetRowData(ZBDataf, var_j2_3f_74_1_var) + GetRowData(ZBDataf, var_j2_3f_75_1_var) + GetRowData(ZBDataf, var_j2_3f_76_1_var) + GetRowData(ZBDataf, var_j2_3f_77_1_var));

            data[8] = GetRowData(ZBData, var_j2_3_70_1_var) + GetRowData(ZBData, var_j2_3_73_1_var) - (GetRowData(ZBDataf, var_j2_3f_70_1_var) + GetRowData(ZBDataf, var_j2_3f_73_1_var));
            data[9] = GetRowData(ZBData, var_j2_3_79_1_var) - GetRowData(ZBDataf, var_j2_3f_79_1_var);

            // From slot 19 on, the f table's field numbers are lower than the main table's, for
            // example main 86 with f 83.
            data[19] = GetRowData(ZBData, var_j2_3_86_1_var) - GetRowData(ZBDataf, var_j2_3f_83_1_var);
            data[20] = GetRowData(ZBData, var_j2_3_87_1_var) - GetRowData(ZBDataf, var_j2_3f_84_1_var);
            data[21] = GetRowData(ZBData, var_j2_3_88_1_var) - GetRowData(ZBData, var_j2_3_68_1_var) - (GetRowData(ZBDataf, var_j2_3f_85_1_var) - GetRowData(ZBDataf, var_j2_3f_68_1_var));

            data[23] = GetRowData(ZBData, var_j2_3_91_1_var) + GetRowData(ZBData, var_j2_3_92_1_var) + GetRowData(ZBData, var_j2_3_94_1_var) + GetRowData(ZBData, var_j2_3_95_1_var)
                + GetRowData(ZBData, var_j2_3_96_1_var) + GetRowData(ZBData, var_j2_3_97_1_var) - (GetRowData(ZBDataf, var_j2_3f_88_1_var) + GetRowData(ZBDataf, var_j2_3f_89_1_var)
                    + GetRowData(ZBDataf, var_j2_3f_91_1_var) + GetRowData(ZBDataf, var_j2_3f_92_1_var) + GetRowData(ZBDataf, var_j2_3f_93_1_var) + GetRowData(ZBDataf, var_j2_3f_94_1_var));

            data[24] = GetRowData(ZBData, var_j2_3_90_1_var) + GetRowData(ZBData, var_j2_3_93_1_var) - (GetRowData(ZBDataf, var_j2_3f_87_1_var) + GetRowData(ZBDataf, var_j2_3f_90_1_var));
            data[25] = GetRowData(ZBData, var_j2_3_99_1_var) - GetRowData(ZBDataf, var_j2_3f_96_1_var);


            // Slots 26 to 28 come from the main table only. Slots 29 and 30 subtract the f fields
            // 80 and 81.
            data[26] = GetRowData(ZBData, var_j2_3_80_1_var);
            data[27] = GetRowData(ZBData, var_j2_3_81_1_var);
            data[28] = GetRowData(ZBData, var_j2_3_82_1_var);
            data[29] = GetRowData(ZBData, var_j2_3_83_1_var) - GetRowData(ZBDataf, var_j2_3f_80_1_var);
            data[30] = GetRowData(ZBData, var_j2_3_84_1_var) - GetRowData(ZBDataf, var_j2_3f_81_1_var);

            // Slots 6 and 22 are computed before slots 2 and 18, which include them.
            data[6] = data[7] + data[8];
            data[22] = data[23] + data[24];

            data[2] = data[3] + data[4] + data[5] + data[6] + data[9];
            data[18] = data[19] + data[20] + data[21] + data[22] + data[25];

            data[10] = data[2] - data[18];
            data[11] = data[3] - data[19];
            data[12] = data[4] - data[20];
            data[13] = data[5] - data[21];
            data[14] = data[6] - data[22];
            data[15] = data[7] - data[23];
            data[16] = data[8] - data[24];
            data[17] = data[9] - data[25];

            // Slot 1 is built as in the university routine: slot 2 plus slots 26 to 29.
            data[1] = data[2] + data[26] + data[27] + data[28] + data[29];
            return data;
        }

        /// <summary>
        /// 其他学校数据，在z3j_1_2和z3j_1_2f表中另行计算第5项
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lsjbdm">层级代码</param>
        /// <param name="number">字段数</param>
        /// <returns>计算好的数据</returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // This starts from the full non-university result for these codes and only overrides
            // slot 5.
            double[] data = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);

            // The name check is repeated here, so for any other table name the shared result is
            // returned unchanged.
            if ((name == "z3j_1_2") || (name == "z3j_1_2f"))
            {
                #region 只在表z3j_1_2和z3j_1_2f中计算，根据层级
                // This filter has no city/rural part and is the same filter the shared routine
                // used for this call.
                string row = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
                DataRow ZBData = null;
                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] ZBRowsource = DJDataTable[j2_3djname].Select(row);
                    ZBData = SumDataRow(ZBRowsource);
                }
                DataRow ZBDataf = null;
                if (DJDataTable[TableJ23FDj] != null)
                {
                    DataRow[] dataTabf = DJDataTable[TableJ23FDj].Select(row);
                    ZBDataf = SumDataRow(dataTabf);
                }

                // With no source tables, the shared result is returned as it is, and slot 5 is
                // left untouched.
                if (ZBData == null && ZBDataf == null)
                {
                    return data;
                }
                // Any other level code, including the empty string, leaves slot 5 as the shared
                // routine computed it.
                if (lsjbdm == "1")
                {
                    // Level codes "1" and "2" both recompute slot 5 from fields 30 and 68 of the
                    // j2_3 pair, each net of its f counterpart.
                    data[5] = GetRowData(ZBData, var_j2_3_30_1_var) - GetRowData(ZBData, var_j2_3_68_1_var) - (GetRowData(ZBDataf, var_j2_3f_30_1_var) - GetRowData(ZBDataf, var_j2_3f_68_1_var));
                }
                else if (lsjbdm == "2")
                {
                    data[5] = GetRowData(ZBData, var_j2_3_30_1_var) - GetRowData(ZBData, var_j2_3_68_1_var) - (GetRowData(ZBDataf, var_j2_3f_30_1_var) - GetRowData(ZBDataf, var_j2_3f_68_1_var));
                }

                #endregion
            }


            return data;
        }
        /// <summary>
        /// 生成综合3的汇总表数据
        /// </summary>
        /// <returns>如果出错返回false,正常处理返回true</returns>
        protected override bool GetZBDataFinal()
        {
            #region 全国数据
            // The positive map is emptied and refilled with summed entries only. The computed
            // tables are already in DataSave from GetZBData_ex, and this method adds to that
            // DataSave instead of replacing it.
            ZbbuildinfoZ.Clear();

            List<string> addtablelist = new List<string>();
            addtablelist.Add("z3j_1_2$2");
            addtablelist.Add("z3j_1_2$1");
            // z3j_1_2 gets its level 0 sum here, not in the constructor, together with the other
            // roll-ups.
            ZbbuildinfoZ.Add("z3j_1_2$0", new ZBInfodetial("z3j_1_2", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1$2");
            addtablelist.Add("z3j_1_2$2");
            // z3j_1 at each level adds z3j_1_1 and z3j_1_2 at that level. Its level 0 is then the
            // sum of its levels 1 and 2.
            ZbbuildinfoZ.Add("z3j_1$2", new ZBInfodetial("z3j_1", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1$1");
            addtablelist.Add("z3j_1_2$1");
            ZbbuildinfoZ.Add("z3j_1$1", new ZBInfodetial("z3j_1", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1$1");
            addtablelist.Add("z3j_1$2");
            ZbbuildinfoZ.Add("z3j_1$0", new ZBInfodetial("z3j_1", "0", addtablelist, false));
            addtablelist.Clear();


            addtablelist.Add("z3j_1$2");
            addtablelist.Add("z3j_2$2");
            addtablelist.Add("z3j_3$2");
            // The z3j level 2 total includes z3j_3$2, the only level with a z3j_3 table.
            ZbbuildinfoZ.Add("z3j$2", new ZBInfodetial("z3j", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1$1");
            addtablelist.Add("z3j_2$1");
            ZbbuildinfoZ.Add("z3j$1", new ZBInfodetial("z3j", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j$1");
            addtablelist.Add("z3j$2");
            // Each entry is added after the entries it sums, ending with z3j$0 from z3j$1 and
            // z3j$2.
            ZbbuildinfoZ.Add("z3j$0", new ZBInfodetial("z3j", "0", addtablelist, false));
            addtablelist.Clear();
            DataTable dt;
            // Every entry here is built by addition, so the Buildway flag is not checked. There is
            // no try block, so exceptions reach the caller.
            foreach (string itemz in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[itemz].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[itemz].Tablenamedetial, ZbbuildinfoZ[itemz].LevelCode, IndicatorCount, ZbbuildinfoZ[itemz].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                // None of these keys is created by GetZBData_ex. Dictionary.Add throws if DataSave
                // already holds one of them.
                DataSave.Add(ZbbuildinfoZ[itemz].Tablenamedetial + '$' + ZbbuildinfoZ[itemz].LevelCode, dt);
            }

            // The negative roll-ups repeat the positive structure, with f-suffixed names, the z3jf
            // total and IndicatorFormulaCount columns.
            ZbbuildinfoZF.Clear();

            addtablelist.Add("z3j_1_2f$2");
            addtablelist.Add("z3j_1_2f$1");
            ZbbuildinfoZF.Add("z3j_1_2f$0", new ZBInfodetial("z3j_1_2f", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1f$2");
            addtablelist.Add("z3j_1_2f$2");
            ZbbuildinfoZF.Add("z3j_1f$2", new ZBInfodetial("z3j_1f", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1f$1");
            addtablelist.Add("z3j_1_2f$1");
            ZbbuildinfoZF.Add("z3j_1f$1", new ZBInfodetial("z3j_1f", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1f$1");
            addtablelist.Add("z3j_1f$2");
            ZbbuildinfoZF.Add("z3j_1f$0", new ZBInfodetial("z3j_1f", "0", addtablelist, false));
            addtablelist.Clear();


            addtablelist.Add("z3j_1f$2");
            addtablelist.Add("z3j_2f$2");
            addtablelist.Add("z3j_3f$2");
            // As on the positive side, the level 2 total includes z3j_3f$2 and the level 1 total
            // does not.
            ZbbuildinfoZF.Add("z3jf$2", new ZBInfodetial("z3jf", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1f$1");
            addtablelist.Add("z3j_2f$1");
            ZbbuildinfoZF.Add("z3jf$1", new ZBInfodetial("z3jf", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3jf$1");
            addtablelist.Add("z3jf$2");
            ZbbuildinfoZF.Add("z3jf$0", new ZBInfodetial("z3jf", "0", addtablelist, false));
            addtablelist.Clear();
            addtablelist = null;

            // Same create, add, check and store steps as the positive loop, applied to the
            // negative entries.
            foreach (string itf in ZbbuildinfoZF.Keys)
            {
                DataTable dtf = null;
                if (!CreateTable(ZbbuildinfoZF[itf].Tablenamedetial, IndicatorFormulaCount, out dtf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[itf].Tablenamedetial, ZbbuildinfoZF[itf].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[itf].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[itf].Tablenamedetial + '$' + ZbbuildinfoZF[itf].LevelCode, dtf);
            }
            #endregion

            // Returns true only after all seven positive and seven negative roll-ups are stored.
            return true;
        }
        /// <summary>
        /// 生成综合3的汇总表数据后，再处理省级和地市数据
        /// </summary>
        /// <returns>如果出错返回false,正常处理返回true</returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            #region 全国数据
            // Rebuilds the same positive and negative roll-up entries as GetZBDataFinal and stores
            // them the same way. The stores use Dictionary.Add, so none of these keys may already
            // be in DataSave.
            ZbbuildinfoZ.Clear();

            List<string> addtablelist = new List<string>();
            addtablelist.Add("z3j_1_2$2");
            addtablelist.Add("z3j_1_2$1");
            ZbbuildinfoZ.Add("z3j_1_2$0", new ZBInfodetial("z3j_1_2", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1$2");
            addtablelist.Add("z3j_1_2$2");
            ZbbuildinfoZ.Add("z3j_1$2", new ZBInfodetial("z3j_1", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1$1");
            addtablelist.Add("z3j_1_2$1");
            ZbbuildinfoZ.Add("z3j_1$1", new ZBInfodetial("z3j_1", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1$1");
            addtablelist.Add("z3j_1$2");
            ZbbuildinfoZ.Add("z3j_1$0", new ZBInfodetial("z3j_1", "0", addtablelist, false));
            addtablelist.Clear();


            addtablelist.Add("z3j_1$2");
            addtablelist.Add("z3j_2$2");
            addtablelist.Add("z3j_3$2");
            ZbbuildinfoZ.Add("z3j$2", new ZBInfodetial("z3j", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1$1");
            addtablelist.Add("z3j_2$1");
            ZbbuildinfoZ.Add("z3j$1", new ZBInfodetial("z3j", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j$1");
            addtablelist.Add("z3j$2");
            ZbbuildinfoZ.Add("z3j$0", new ZBInfodetial("z3j", "0", addtablelist, false));
            addtablelist.Clear();
            DataTable dt;
            // Each roll-up is created with IndicatorCount columns and filled by CreateDataByAdd
            // from its listed keys.
            foreach (string itemz in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[itemz].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[itemz].Tablenamedetial, ZbbuildinfoZ[itemz].LevelCode, IndicatorCount, ZbbuildinfoZ[itemz].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZ[itemz].Tablenamedetial + '$' + ZbbuildinfoZ[itemz].LevelCode, dt);
            }

            ZbbuildinfoZF.Clear();

            addtablelist.Add("z3j_1_2f$2");
            addtablelist.Add("z3j_1_2f$1");
            ZbbuildinfoZF.Add("z3j_1_2f$0", new ZBInfodetial("z3j_1_2f", "0", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1f$2");
            addtablelist.Add("z3j_1_2f$2");
            ZbbuildinfoZF.Add("z3j_1f$2", new ZBInfodetial("z3j_1f", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1_1f$1");
            addtablelist.Add("z3j_1_2f$1");
            ZbbuildinfoZF.Add("z3j_1f$1", new ZBInfodetial("z3j_1f", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1f$1");
            addtablelist.Add("z3j_1f$2");
            ZbbuildinfoZF.Add("z3j_1f$0", new ZBInfodetial("z3j_1f", "0", addtablelist, false));
            addtablelist.Clear();


            addtablelist.Add("z3j_1f$2");
            addtablelist.Add("z3j_2f$2");
            addtablelist.Add("z3j_3f$2");
            ZbbuildinfoZF.Add("z3jf$2", new ZBInfodetial("z3jf", "2", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3j_1f$1");
            addtablelist.Add("z3j_2f$1");
            ZbbuildinfoZF.Add("z3jf$1", new ZBInfodetial("z3jf", "1", addtablelist, false));
            addtablelist.Clear();

            addtablelist.Add("z3jf$1");
            addtablelist.Add("z3jf$2");
            ZbbuildinfoZF.Add("z3jf$0", new ZBInfodetial("z3jf", "0", addtablelist, false));
            addtablelist.Clear();
            addtablelist = null;

            // Negative roll-ups use IndicatorFormulaCount columns, as in GetZBDataFinal.
            foreach (string itf in ZbbuildinfoZF.Keys)
            {
                DataTable dtf = null;
                if (!CreateTable(ZbbuildinfoZF[itf].Tablenamedetial, IndicatorFormulaCount, out dtf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[itf].Tablenamedetial, ZbbuildinfoZF[itf].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[itf].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[itf].Tablenamedetial + '$' + ZbbuildinfoZF[itf].LevelCode, dtf);
            }
            #endregion



            #region 省级和地市数据

            // Province and city data are handled by the base class only after both roll-up loops
            // have stored their tables. Its result is returned as the result of this method.
            return base.GetZBProvinceCityDataFinal();
            #endregion
        }
    }

}
