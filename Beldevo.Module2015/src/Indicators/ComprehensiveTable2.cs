/*
 * Builds the z2 report tables for one region. GetZBData_ex first loads six DJ tables into
 * DJDataTable. It then walks the ZbbuildinfoZ (main) and ZbbuildinfoZF (annex) plans: level 1 and
 * 2 tables are filled from filtered source rows, and level 0 tables are built by combining other
 * tables. Each result is stored in DataSave under "name$level". The row builders turn one Select
 * filter into an array of values, which CreateDataZ and CreateDataZF place into fixed row numbers
 * before combining detail rows into total rows. GetZBDataFinal or GetZBProvinceCityDataFinal must
 * then run on the same DataSave to add the z2_1, z2 and annex roll-ups, and the province-city
 * variant can also add an extra amount to selected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.DataAccess;

using Beldevo.Model;
using Beldevo.Common;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综合2表
    /// </summary>
    public class ComprehensiveTable2 : ZBBase
    {
        /// <summary>
        /// Logger for this class. Only the catch block in GetZBData_ex writes to it, so an
        /// exception thrown from either Final method is not logged here.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveTable2));

        /// <summary>
        /// 类的构造函数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <param name="levelnumber"></param>
        /// <param name="znum"></param>
        /// <param name="znumf"></param>
        /// <param name="tablename">综表名字</param>
        /// <param name="tablenamef">综表附表名字</param>
        public ComprehensiveTable2(string dqdm, string dqmc, int levelnumber,int znum,int znumf ,string tablename,string tablenamef)
            :base(dqdm,dqmc,levelnumber, znum, znumf, tablename, tablenamef)
        {
            // Sets the indicator code to "z2". Every table name in the plans below starts with
            // this prefix.
            IndicatorCode = "z2";
            // Main-table build plan. Each key joins the table name and the level with '$', which
            // is the same form GetZBData_ex later uses as the DataSave key, so a level-0 entry can
            // name its sources by these keys. A true last argument marks an entry filled from
            // source data using the given ZBBase relation code. False marks an entry filled by
            // CreateDataByAdd from the listed tables. Only level 1 and level 2 entries use the
            // true form, and z2_3 has just a level-2 entry.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            //1
            ZbbuildinfoZ.Add("z2_1_1$1", new ZBInfodetial("z2_1_1", "1", ZBBase.lsgxdm11,true));
            //2
            ZbbuildinfoZ.Add("z2_1_1$2", new ZBInfodetial("z2_1_1", "2", ZBBase.lsgxdm21,true));
            //1
            ZbbuildinfoZ.Add("z2_1_2$1", new ZBInfodetial("z2_1_2", "1", ZBBase.lsgxdm12,true));
            //2
            ZbbuildinfoZ.Add("z2_1_2$2", new ZBInfodetial("z2_1_2", "2", ZBBase.lsgxdm22,true));
            //1
            ZbbuildinfoZ.Add("z2_2$1", new ZBInfodetial("z2_2", "1", ZBBase.lsgxdm14,true));
            //2
            ZbbuildinfoZ.Add("z2_2$2", new ZBInfodetial("z2_2", "2", ZBBase.lsgxdm24,true));
            //2
            ZbbuildinfoZ.Add("z2_3$2", new ZBInfodetial("z2_3", "2", ZBBase.lsgxdm25,true));
            //0  addtable
            List<string> addtable = new List<string>();
            // The level-0 table of z2_1_1 is built from its level-2 and level-1 tables. Both are
            // inserted into ZbbuildinfoZ above, before this entry, so they come earlier in the
            // plan.
            addtable.Add("z2_1_1$2");
            addtable.Add("z2_1_1$1");
            // False selects CreateDataByAdd in GetZBData_ex. No relation code is passed, only the
            // source list.
            ZbbuildinfoZ.Add("z2_1_1$0", new ZBInfodetial("z2_1_1", "0", addtable, false));
            // The same list object is emptied and refilled for the next level-0 entry, z2_2$0,
            // which lists z2_2$2 and z2_2$1. z2_1_2 gets no level-0 entry here; the Final methods
            // create it.
            addtable.Clear();
            addtable.Add("z2_2$2");
            addtable.Add("z2_2$1");
            ZbbuildinfoZ.Add("z2_2$0", new ZBInfodetial("z2_2", "0", addtable, false));
            addtable.Clear();

            //综表附表
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            //1
            ZbbuildinfoZF.Add("z2_1_1f$1", new ZBInfodetial("z2_1_1f", "1", ZBBase.lsgxdm11,true));
            //2
            ZbbuildinfoZF.Add("z2_1_1f$2", new ZBInfodetial("z2_1_1f", "2", ZBBase.lsgxdm21,true));
            //1
            ZbbuildinfoZF.Add("z2_1_2f$1", new ZBInfodetial("z2_1_2f", "1", ZBBase.lsgxdm12,true));
            //2
            ZbbuildinfoZF.Add("z2_1_2f$2", new ZBInfodetial("z2_1_2f", "2", ZBBase.lsgxdm22,true));
            //1
            ZbbuildinfoZF.Add("z2_2f$1", new ZBInfodetial("z2_2f", "1", ZBBase.lsgxdm14,true));
            //2
            ZbbuildinfoZF.Add("z2_2f$2", new ZBInfodetial("z2_2f", "2", ZBBase.lsgxdm24,true));
            //2
            ZbbuildinfoZF.Add("z2_3f$2", new ZBInfodetial("z2_3f", "2", ZBBase.lsgxdm25,true));
            //0  addtable
            addtable.Add("z2_1_1f$2");
            // The annex plan mirrors the main plan with 'f' names and the same relation codes:
            // levels 1 and 2 come from source data, and z2_3f has only level 2.
            addtable.Add("z2_1_1f$1");
            // z2_1_1f$0 combines z2_1_1f$2 and z2_1_1f$1, both listed earlier in ZbbuildinfoZF.
            ZbbuildinfoZF.Add("z2_1_1f$0", new ZBInfodetial("z2_1_1f", "0", addtable, false));
            addtable.Clear();
            addtable.Add("z2_2f$2");
            addtable.Add("z2_2f$1");
            // z2_2f$0 combines z2_2f$2 and z2_2f$1. As in the main plan, z2_1_2f$0 is left to the
            // Final methods.
            ZbbuildinfoZF.Add("z2_2f$0", new ZBInfodetial("z2_2f", "0", addtable, false));
            addtable.Clear();
        }

        #region 获取综2表详细数据

        /// <summary>
        ///  获取综表详细数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            // Everything below runs inside this try, so the catch turns any exception into a false
            // return. This includes a DataSave.Add on an existing key and an index past the end of
            // a builder array.
            try 
	        {	        
                // The DJ tables must be in DJDataTable before any CreateData call, because every
                // row builder reads from that dictionary. GetJBDJData has no false path of its
                // own.
                if (GetJBDJData() == false)
                {
                    return false;
                }

                //存储不同级次数据
                DataSave = new Dictionary<string, DataTable>();

                //综表
                DataTable dt;
                // Main tables are built in the plan's enumeration order. Level-0 entries list
                // tables that come earlier in the plan, and those tables are stored in DataSave on
                // earlier passes of this loop.
                foreach (string tablename in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // Main tables use IndicatorCount. The same count is passed to the builders,
                    // and it sets each value array's length to IndicatorCount + 1.
                    if (CreateTable(ZbbuildinfoZ[tablename].Tablenamedetial, IndicatorCount, out dt) == false)
                    {
                        return false;
                    }
                    
                    //有就从高校和专项表取，没有就从组成表里取
                    if (ZbbuildinfoZ[tablename].Buildway == true)
                    {
                        // Entries for level 1 or level 2: CreateDataZ fills dt row by row from the
                        // DJ tables, filtered by this entry's relation code.
                        if (CreateDataZ(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].RelationCode, ref dt) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Level-0 entries: dt is built from the tables named in Addtablename,
                        // using the level code of this entry.
                        if (CreateDataByAdd(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].Addtablename, ref dt) == false)
                        {
                            return false;
                        }
                    }

                    // A builder that returns true but leaves dt null still stops the build, so
                    // this loop never stores a null table in DataSave.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The key is rebuilt as name + '$' + level. For example, "z2_1_1" and "1" give
                    // "z2_1_1$1", matching the plan key. A key already in DataSave makes Add
                    // throw, which ends in the catch below.
                    DataSave.Add(ZbbuildinfoZ[tablename].Tablenamedetial + '$' + ZbbuildinfoZ[tablename].LevelCode, dt);
                }

                //综表附表
                DataTable dtf;
                // Annex tables are built only after every main table has succeeded. They use
                // IndicatorFormulaCount, so their builder arrays are sized from that count
                // instead.
                foreach (string tablename in ZbbuildinfoZF.Keys)
                {
                    dtf = null;
                    // A false result or a null table here also returns false. Main tables already
                    // stored stay in DataSave.
                    if (CreateTable(ZbbuildinfoZF[tablename].Tablenamedetial, IndicatorFormulaCount, out dtf) == false)
                    {
                        return false;
                    }
                    
                    //有就从高校和专项表取，没有就从组成表里取
                    if (ZbbuildinfoZF[tablename].Buildway == true)
                    {
                        // CreateDataZF uses the same source filters as CreateDataZ but places them
                        // in different row numbers and combines them into different totals.
                        if (CreateDataZF(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].RelationCode, ref dtf) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Annex level-0 entries are combined the same way as main ones, with the
                        // formula count.
                        if (CreateDataByAdd(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].Addtablename, ref dtf) == false)
                        {
                            return false;
                        }
                    }

                    // Same null guard as the main loop: no null annex table reaches DataSave.
                    if (dtf == null)
                    {
                        return false;
                    }
                    // Annex keys carry the 'f' suffix, for example "z2_2f$1", so they never
                    // collide with main keys in the shared DataSave.
                    DataSave.Add(ZbbuildinfoZF[tablename].Tablenamedetial + '$' + ZbbuildinfoZF[tablename].LevelCode, dtf);
                }
                // Returns true only after every main and annex entry has been stored. The roll-up
                // tables z2_1, z2 and their annexes are left to the Final methods.
                return true;
	        }
	        catch (Exception ex)
	        {
                // The exception is logged and swallowed, so callers see only false. DataSave may
                // still hold the tables built before the failure.
                log.Error("获取综2表数据出现错误", ex);
                return false;
	        }
        }

        #endregion 获取综2表详细数据

        #region 获取基本单位数据集合

        /// <summary>
        /// 获取基本单位数据集合
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //j1_2	DJ202_2-2024	普通高等学校基本单位收支明细表（2+4）-审核通过的1
            j1_2table = ZbDataAccess.SelectDJB(j1_2djname, RegionCode, Conn);

            //j1_2f2	DJ202_2-2024	普通高等学校基本单位收支明细表（2+4）-审核通过的2
            j1_2f2table = ZbDataAccess.SelectDJB(j1_2f2djname, RegionCode, Conn);

            //j2_2	DJ202_3-2024	普通高等学校基本单位收支明细表（2+3）-审核通过的
            j2_2table = ZbDataAccess.SelectDJB(j2_2djname, RegionCode, Conn);

            //j2_2f	DJ202_3-2024	普通高等学校基本单位收支明细表（2+3）-审核通过的2
            j2_2ftable = ZbDataAccess.SelectDJB(TableJ22FDj, RegionCode, Conn);

            //j1_2f2_all_z1_z2_2	DJ202_4-2024	高等学校专项明细表（1+2）-审核通过的
            j1_2f2_all_z1_z2table = ZbDataAccess.SelectDJBWithOutDqdm(j1_2f2_all_z1_z2djname,  Conn);

            //j2_2f_z2_2	DJ202_5-2024	高等学校专项明细表（2）-审核通过的
            j2_2f_all_z1_z2table = ZbDataAccess.SelectDJB(j2_2f_all_z1_z2djname, RegionCode,Conn);

            // DJDataTable is replaced on every call and keyed by the DJ table names, which are the
            // same names the builders use for lookup. If a loader returns null, the entry holds
            // null and each builder skips that table.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2djname, j1_2table);
            DJDataTable.Add(j1_2f2djname, j1_2f2table);
            DJDataTable.Add(j2_2djname, j2_2table);
            DJDataTable.Add(TableJ22FDj, j2_2ftable);
            // This table was loaded with SelectDJBWithOutDqdm, so it is not limited to RegionCode.
            // Every builder that reads it adds its own dqdm or sourcedqdm condition to the filter.
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);
            DJDataTable.Add(j2_2f_all_z1_z2djname, j2_2f_all_z1_z2table);

            // Always returns true. The only way out without true is an exception, which
            // GetZBData_ex catches.
            return true;
        }

        #endregion 获取基本单位数据集合

        #region 创建综2表数据

        /// <summary>
        /// 创建综2表数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool CreateDataZ(string name,string lsjbdm,int number, string lsgxdm, ref DataTable dt)
        {
            //	1	收入合计
            //   	1.1	财政补助收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //调整后预算数	2	1.2	非财政补助专项资金收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112
                + ZBBase.OrOperator + ZBBase.xxlbdm113
                , number), lsjbdm, 5);
            
            //	3	1.3	财政补助基金收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);

            //	6	1.5	其中：部门间上下级补助收入 
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);


            //	支出合计
            //	9	2.1	基本支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            //	10	2.2	项目支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Row 11 repeats the row-10 filter with ZBBase.cxfldmnot11 ANDed on, so it draws from
            // a subset of row 10's source rows and is left out of the row-8 total. Rows 6, 17, 19,
            // 23 and 29 likewise narrow the filter of the row just before them (row 6 keeps only
            // xxlbdm113 from row 5's xxlbdm112 or xxlbdm113). None of them is an input to a total,
            // because adding them would count those source rows twice.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);

            //	12	2.3	经营支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            //	13	2.4	自筹基建
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);

            //18	2.5	上缴上级支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            //19	2.6	对附属单位补助支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);


            //	20	2.7	支出结余
            //	2.8	结余分配	24	(1)	缴纳所得税
            //	2.8	结余分配		(2)	提取职工福利基金
            //	2.8	结余分配		(3)	提取科技基金 	20	813	结余分配-提取科技基金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413
                + ZBBase.OrOperator + ZBBase.xxlbdm416
                , string.Empty, number), lsjbdm, 18);
            
            //	2.8	结余分配		(4)	转入转增基金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413
                + ZBBase.OrOperator + ZBBase.xxlbdm416
                , ZBBase.cxfldmnot11, number), lsjbdm, 19);

            //	24	(5)	弥补以前年度亏损
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);

            //	29	2.9	年末结转和结余
            //	29	1)	财政补助收入结转结余
            //	29	(1)	基本支出结转
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
            //	29	(2)	项目支出结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            //	4	(3)	财政补助资金结转结余 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);

            //	关联单位b2 。	f040b2
            //	一般公共预算拨款收支结转和结余	d011b2
            //	政府性基金预算拨款收支结转和结余	d012b2
            //	国有资本经营预算拨款收支结转和结余	d013b2
            //	专户管理资金	d020b2
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                 ZBBase.xxlbdm71
                 , string.Empty, number), lsjbdm, 26);
            // Rows 26 and 27 take xxlbdm71 and xxlbdm72 separately so that row 25 can be formed
            // from them below. The annex table puts both codes into a single row 23 instead.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                 ZBBase.xxlbdm72
                 , string.Empty, number), lsjbdm, 27);

            //	（1）财政补助收入结转结余	D073b2	其他结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);

            //	（2）专项资金结转结余	D074b2	其他结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);

            //	2）科研项目结转
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);

            //	3）基建项目结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm,31);

            //	32.	其他		(含事业收入和非独立核算单位往来款项等情况)	32	932	年末结转和结余-其他
            Addrow(ref dt, CreateDataQita(name, lsgxdm, lsjbdm, number), lsjbdm, 32);

            //自动补充2013年的数据：
            Addrow(ref dt, CreateDataBuChongZiliao(name, lsgxdm, lsjbdm, number), lsjbdm, 0);

            //合计
            List<int> addtojbdms = new List<int>();
            //1.1		财政补助收入
            //1.2		上级补助收入
            addtojbdms.Add(4);
            // One list is cleared and reused for each total. AddByrow receives the target row, the
            // level code and the row numbers to combine.
            addtojbdms.Add(5);
            // Row 3 is built from rows 4 and 5. It must come before row 2, which takes row 3 as an
            // input.
            AddByrow(ref dt, 3, lsjbdm, addtojbdms);

            //			(3)	提取科技基金
            //其中：	（4）					转入转增基金
            addtojbdms.Clear();
            addtojbdms.Add(16);
            addtojbdms.Add(18);
            // Row 15 is built from rows 16 and 18, the unnarrowed xxlbdm411 and
            // xxlbdm413-or-xxlbdm416 rows. It is computed here because row 14 below takes it as an
            // input.
            AddByrow(ref dt, 15, lsjbdm, addtojbdms);

            //1.1	财政补助收入
            //1.5	部门间上下级补助收入
            addtojbdms.Clear();
            addtojbdms.Add(3);
            addtojbdms.Add(7);
            // Row 2 is built from row 3, just computed, and row 7. Row 2 in turn feeds row 1.
            AddByrow(ref dt, 2, lsjbdm, addtojbdms);

            //	2.1		基本支出
            //	2.2		项目支出
            //	2.3		经营支出
            //	2.4		自筹基建2013
            addtojbdms.Clear();
            addtojbdms.Add(9);
            addtojbdms.Add(10);
            addtojbdms.Add(12);
            addtojbdms.Add(13);
            // Row 8 is built from rows 9, 10, 12 and 13. Row 11 is not listed because its source
            // rows are already inside row 10.
            AddByrow(ref dt, 8, lsjbdm, addtojbdms);

            //			2.5	上缴上级支出
            //			2.6	对附属单位补助支出
            addtojbdms.Clear();
            addtojbdms.Add(15);
            addtojbdms.Add(20);
            // Row 14 is built from row 15, built above, and row 20.
            AddByrow(ref dt, 14, lsjbdm, addtojbdms);

            //	（1）		基本支出结转
            //		（2）		项目支出结转
            addtojbdms.Clear();
            addtojbdms.Add(22);
            addtojbdms.Add(24);
            // Row 21 is built from rows 22 and 24. Row 23, the narrowed part of row 22, stays out.
            AddByrow(ref dt, 21, lsjbdm, addtojbdms);

            //	2			专户管理资金
            //	3			单位内部调剂
            addtojbdms.Clear();
            addtojbdms.Add(26);
            addtojbdms.Add(27);
            // Row 25 is built from the two separately built rows 26 and 27.
            AddByrow(ref dt, 25, lsjbdm, addtojbdms);

            //	1.4		附属单位上缴收入	2
            //	2.7		支出结余
            //	2.9		年末结转和结余
            //	附属单位上缴收入
            //	归集调入
            //	归集上缴	14	自助计算
            //	（1）		部门间上下级补助收入
            //	3）		结转下年
            //	关联单位b2 。	f040b2
            //	32		其他
            addtojbdms.Clear();
            addtojbdms.Add(2);
            addtojbdms.Add(8);
            addtojbdms.Add(14);
            addtojbdms.Add(21);
            addtojbdms.Add(25);
            addtojbdms.Add(28);
            addtojbdms.Add(30);
            addtojbdms.Add(31);
            addtojbdms.Add(32);
            // Row 1 is the grand total from rows 2, 8, 14, 21, 25, 28, 30, 31 and 32, so it runs
            // after all of them. For example, with AddByrow adding them, values 100, 60, 10, 5, 3
            // in rows 2, 8, 14, 21, 25 and 1, 2, 0, 4 in rows 28, 30, 31, 32 give row 1 = 185. Row
            // 0, filled from CreateDataBuChongZiliao, feeds no total.
            AddByrow(ref dt, 1, lsjbdm, addtojbdms);
            // The list is emptied and then dropped; nothing after this point reads it.
            addtojbdms.Clear();

            //税费合计		taxfee	-1
            //实际缴纳的各种税金	taxactual	-1
            addtojbdms = null;

            // Returns true unless an exception escapes to GetZBData_ex.
            return true;
        }
        #endregion 创建综2表数据

        #region 创建综2表数据附表

        /// <summary>
        /// 创建综2表数据附表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //	1	收入合计
            //   	1.1	财政补助收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //调整后预算数	2	1.2	上级补助收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112
                + ZBBase.OrOperator + ZBBase.xxlbdm113
                , number), lsjbdm, 5);
            //	3	1.3	财政补助基金收入
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);


            //	6	1.5	其中：部门间上下级补助收入 
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);


            //	支出合计
            //	9	2.1	基本支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            //	10	2.2	项目支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            // As in the main table, row 12 narrows row 11 with cxfldmnot11 and stays out of the
            // row-9 total. Rows 16, 20, 22 and 25 narrow rows 15, 19, 21 and 24 the same way.
            // Unlike in the main table, rows 20 and 22 are later combined into row 18.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);

            //	12	2.3	经营支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            //	13	2.4	自筹基建
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);

            //	18	2.5	上缴上级支出-补助上级支出-专项上缴
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);

            //	19	2.6	对附属单位补助支出-补助上级支出-专项上缴
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);

            //	20	2.7	支出结余
            //	2.8	结余分配	24	(1)	缴纳所得税
            //	2.8	结余分配		(2)	提取职工福利基金
            //	2.8	结余分配		(3)	提取科技基金 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413
                + ZBBase.OrOperator + ZBBase.xxlbdm416
                , string.Empty, number), lsjbdm, 19);
            
            //	2.8	结余分配		(4)	转入转增基金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413
                + ZBBase.OrOperator + ZBBase.xxlbdm416
                , ZBBase.cxfldmnot11, number), lsjbdm, 20);

            //	29	2.9	年末结转和结余
            //	29	1)	财政补助收入结转结余
            //	29	(1)	基本支出结转
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            //	29	(2)	项目支出结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);

            //	一般公共预算拨款收支结转和结余	d011b2
            //	政府性基金预算拨款收支结转和结余	d012b2
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                 ZBBase.xxlbdm71 + ZBBase.OrOperator
                 + ZBBase.xxlbdm72
                 , string.Empty, number), lsjbdm, 23);

            //	（1）财政补助收入结转结余	D073b2	其他结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);

            //	（2）专项资金结转结余	D074b2	其他结转结余
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            //	关联单位b2 。	f040b2
            if (name == "z2_1_1f")
            {
                // Row 26 depends on the annex name. Each of z2_1_1f, z2_1_2f, z2_2f and z2_3f
                // selects its own OR list of xxlbdm codes, built by
                // CreateDataQTbylsgxdm_xxlbdm_cxfldm. Any other name leaves row 26 as CreateTable
                // made it, yet row 1 below still includes row 26.
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                    ZBBase.xxlbdm42 + ZBBase.OrOperator
                    + ZBBase.xxlbdm62
                    + ZBBase.OrOperator + ZBBase.xxlbdm91
                    + ZBBase.OrOperator + ZBBase.xxlbdm92
                    , string.Empty, number), lsjbdm, 26);
            }
            // z2_1_2f adds xxlbdm931, xxlbdm932, xxlbdm933, xxlbdm934 and xxlbdm941 to the base
            // list of xxlbdm42, xxlbdm62, xxlbdm91 and xxlbdm92.
            if (name == "z2_1_2f")
            {
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                    ZBBase.xxlbdm42 + ZBBase.OrOperator
                    + ZBBase.xxlbdm62
                    + ZBBase.OrOperator + ZBBase.xxlbdm91
                    + ZBBase.OrOperator + ZBBase.xxlbdm92
                    + ZBBase.OrOperator + ZBBase.xxlbdm931
                    + ZBBase.OrOperator + ZBBase.xxlbdm932
                    + ZBBase.OrOperator + ZBBase.xxlbdm933
                    + ZBBase.OrOperator + ZBBase.xxlbdm934
                    + ZBBase.OrOperator + ZBBase.xxlbdm941
                    , string.Empty, number), lsjbdm, 26);
            }
            // z2_2f uses the same list as z2_1_2f but without xxlbdm941.
            if (name == "z2_2f")
            {
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                    ZBBase.xxlbdm42 + ZBBase.OrOperator
                    + ZBBase.xxlbdm62
                    + ZBBase.OrOperator + ZBBase.xxlbdm91
                    + ZBBase.OrOperator + ZBBase.xxlbdm92
                    + ZBBase.OrOperator + ZBBase.xxlbdm931
                    + ZBBase.OrOperator + ZBBase.xxlbdm932
                    + ZBBase.OrOperator + ZBBase.xxlbdm933
                    + ZBBase.OrOperator + ZBBase.xxlbdm934
                    , string.Empty, number), lsjbdm, 26);
            }
            // z2_3f takes only xxlbdm42 and xxlbdm62.
            if (name == "z2_3f")
            {
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm,
                    ZBBase.xxlbdm42 + ZBBase.OrOperator
                    + ZBBase.xxlbdm62
                    , string.Empty, number), lsjbdm, 26);
            }

            //自动补充2013年的数据：
            Addrow(ref dt, CreateDataBuChongZiliao(name, lsgxdm, lsjbdm, number), lsjbdm, 0);

            //合计
            List<int> addtojbdms = new List<int>();
            //1.1		财政补助收入
            //1.2		上级补助收入
            addtojbdms.Add(4);
            addtojbdms.Add(5);
            // Row 3 is built from rows 4 and 5, before row 2 uses it. As in the main table, row 6
            // is a narrowed part of row 5 and is not included.
            AddByrow(ref dt, 3, lsjbdm, addtojbdms);

            //	5		（1）	还本支出
            //	9		（2）	利息净支出
            //	15		（4）	捐赠收入
            //			（5）	资产处置收入
            addtojbdms.Clear();
            addtojbdms.Add(10);
            addtojbdms.Add(11);
            addtojbdms.Add(13);
            addtojbdms.Add(14);
            // Row 9 is built from rows 10, 11, 13 and 14. Row 8 takes row 9 as an input, so row 9
            // is built first.
            AddByrow(ref dt, 9, lsjbdm, addtojbdms);
            
            //1.1	财政补助收入
            //1.5	部门间上下级补助收入
            addtojbdms.Clear();
            addtojbdms.Add(3);
            addtojbdms.Add(7);
            // Row 2 is built from row 3 and row 7.
            AddByrow(ref dt, 2, lsjbdm, addtojbdms);

            //	2.1	事业支出				远程
            //	2.2	基建支出				远程
            //	2.4	其他投资支出
            //	2.6	上缴上级支出
            //	2.7	经营支出
            //	2.8	对附属单位补助支出
            addtojbdms.Clear();
            addtojbdms.Add(9);
            addtojbdms.Add(15);
            // Row 8 is built from row 9, just built, and row 15. Row 16, the narrowed part of row
            // 15, is excluded.
            AddByrow(ref dt, 8, lsjbdm, addtojbdms);

            //	3	2.9	结余分配         
            //	Sum	(4)		提取科技基金
            //	Sum	(3)		提取职工福利基金
            //	Sum	(6)		转入转增基金
            addtojbdms.Clear();
            addtojbdms.Add(19);
            addtojbdms.Add(21);
            addtojbdms.Add(23);
            // Row 17 is built from the unnarrowed rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, addtojbdms);

            //	3			(1)		缴纳所得税
            //	3			(2)		提取职工福利基金
            addtojbdms.Clear();
            addtojbdms.Add(20);
            addtojbdms.Add(22);
            // Row 18 collects the narrowed rows 20 and 22. Row 18 is not an input to row 1, which
            // takes only row 17 from this group.
            AddByrow(ref dt, 18, lsjbdm, addtojbdms);

            //	1.3		部门间上下级补助收入
            //	1.7		附属单位上缴收入	2
            //	2.3		对个人和   家庭的补助支出		 
            //	2.10	支出结余
            //	3			归集调入
            //	3			归集上缴
            //	29	） 	年末结转和结余
            //	关联单位b2 。	f040b2
            //	32.	其他		(含事业收入和非独立核算单位往来款项等情况)
            addtojbdms.Clear();
            addtojbdms.Add(2);
            addtojbdms.Add(8);
            addtojbdms.Add(17);
            addtojbdms.Add(24);
            addtojbdms.Add(26);
            // Row 1 is built from rows 2, 8, 17, 24 and 26, so it must be last. Example: 100 + 60
            // + 7 + 4 + 2 gives 173. Row 26 is the name-specific row, so this total differs
            // between the four annex tables even with equal other rows.
            AddByrow(ref dt, 1, lsjbdm, addtojbdms);
            addtojbdms.Clear();

            //税费合计		taxfee	-1
            //实际缴纳的各种税金	taxactual	-1
            addtojbdms = null;

            // Returns true unless an exception escapes to GetZBData_ex.
            return true;
        }
        #endregion 创建综2表数据附表

        #region 根据高校的规则集组合

        /// <summary>
        /// 根据高校的规则集组合
        /// </summary>
        /// <param name="name">主表名字</param>
        /// <param name="lsgxdm">关系代码用|分割 z2主表实际上是tmqkz1主表对应列，z2附表实际上是tqmkz1附表对应列</param>
        /// <param name="xxlbdm">为信息类别代码此为工具套或关系（住址表不为空主表则为空）</param>
        /// <param name="number">从0-30</param>
        /// <returns></returns>
        double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name,string lsgxdm, string xxlbdm, int number)
        {
            // Select filter made of the lsgxdm condition and the xxlbdm condition, each wrapped in
            // ZBBase.leftbra and ZBBase.rightbra and joined by ZBBase.and. Either argument may
            // itself be an OR list, such as xxlbdm112 + OrOperator + xxlbdm113 passed for row 5.
            string searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;  

            // Index 0 is never written here, and C# zero-fills the new array, so any index not
            // assigned below reads 0. Index 33 is the highest one written, so number must be at
            // least 33; otherwise an IndexOutOfRangeException reaches the catch in GetZBData_ex.
            double[] ts = new double[number + 1];

            //基础数据
            DataRow datarow_j1_2 = null;
            // A null table is skipped, which leaves its row null. Otherwise all matching rows are
            // collapsed into one row by SumDataRow.
            if (DJDataTable[j1_2djname] != null)
            {
                DataRow[] datarows_j1_2 = DJDataTable[j1_2djname].Select(searchexpress);
                datarow_j1_2 = SumDataRow(datarows_j1_2);
            }

            DataRow datarow_j1_2f2 = null;
            if (DJDataTable[j1_2f2djname] != null)
            {
                DataRow[] datarows_j1_2f2 = DJDataTable[j1_2f2djname].Select(searchexpress);
                datarow_j1_2f2 = SumDataRow(datarows_j1_2f2);
            }

            DataRow datarow_j1_2f2_all_z1_z2 = null;
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // This table was loaded for all regions, so the filter also requires dqdm to equal
                // RegionCode. The resulting row feeds only ts[17].
                string searchexpress1 = searchexpress + ZBBase.and + ZBBase.leftbra + string.Format("dqdm='{0}'", RegionCode) + ZBBase.rightbra;
                DataRow[] datarows_j1_2f2_all_z1_z2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(searchexpress1);
                datarow_j1_2f2_all_z1_z2 = SumDataRow(datarows_j1_2f2_all_z1_z2);
            }
            // When neither j1_2 nor j1_2f2 gives a row, the zero array is returned without using
            // the region-filtered row, even if that row exists. With only one of the two present,
            // GetRowData is still called with the other, null row.
            if (datarow_j1_2 == null && datarow_j1_2f2 == null)
            {
                return ts;
            }

            //财政补助收入
            ts[5] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_3_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_3_1_var);
            //上级补助收入
            ts[6] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_4_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_4_1_var);
            //教育收费
            ts[7] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_5_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_5_1_var);
            //科研
            ts[8] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_6_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_6_1_var);
            //其他收入
            ts[9] = 0;
            //上级拨款（专项资金收入）
            ts[11] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_7_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_7_1_var);
            //教育事业费
            ts[12] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_8_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_8_1_var);
            //科研
            ts[13] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_9_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_9_1_var);
            //基本建设
            ts[14] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_10_1_var) + GetRowData(datarow_j1_2f2, ZBBase.var_j1_2f2_10_1_var);

            // Column 27 of j1_2 goes to ts[15] only for z2_2 and z2_2f, and to ts[18] (set further
            // below) only for z2_3 and z2_3f. For the z2_1_1 and z2_1_2 tables both indices are 0.
            if (name == "z2_2" || name == "z2_2f")
            {
                //上缴上级 
                ts[15] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_27_1_var);
            }
            else
            {
                //对附属单位补助
                ts[15] =0;

            }

            // ts[16] is 0 for z2_3 and z2_3f. For other names it is calculate1 plus column 26, and
            // those same two columns are handled again in ts[23].
            if (name == "z2_3" || name == "z2_3f")
            {
                //对附属单位补助支出
                ts[16] = 0;

               
            }
            else
            {
                //对附属单位补助支出
                ts[16] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_calculate1_var)
                            + GetRowData(datarow_j1_2, ZBBase.var_j1_2_26_1_var);
            }

            //专项中包括了上缴上级支出和对附属单位补助支出，这两项专项要剔除
            ts[17] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_35_1_var)
               - GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_7_1_var);

            // This is the other half of the column-27 routing described at ts[15]. Note that
            // ts[18] feeds ts[1] while ts[15] feeds ts[2].
            if (name == "z2_3" || name == "z2_3f")
            {
                //补助上级支出
                ts[18] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_27_1_var);
               
            }
            else
            {
                //结余分配-上级补助支出
                ts[18] = 0;
            }
            //结余分配-缴纳所得税
            ts[19] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_24_1_var);
            //结余分配-提取职工福利基金
            ts[20] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_25_1_var);

            //弥补以前年度亏损1-4
            ts[21] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_11_1_var) +
               GetRowData(datarow_j1_2, ZBBase.var_j1_2_15_1_var)
               - GetRowData(datarow_j1_2, ZBBase.var_j1_2_35_1_var);

            //结余分配-提取科技基金 //结余分配-转入转增基金
            ts[22] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_12_1_var);

            //支出结余1-4-5-6-10-11
            if (name == "z2_3" || name == "z2_3f")
            {
                // Both branches start from columns 19 + 21 − 22 − 24. For z2_3 and z2_3f,
                // calculate1 is added; other names subtract column 26 instead. Example: 50 + 10 −
                // 20 − 5 = 35, which becomes 38 for z2_3 with calculate1 = 3, or 31 for z2_2 with
                // column 26 = 4.
                ts[23] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_19_1_var)
               + GetRowData(datarow_j1_2, ZBBase.var_j1_2_21_1_var)
               - GetRowData(datarow_j1_2, ZBBase.var_j1_2_22_1_var)
               - GetRowData(datarow_j1_2, ZBBase.var_j1_2_24_1_var) + GetRowData(datarow_j1_2, ZBBase.var_j1_2_calculate1_var);
            }
            else
            {
                ts[23] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_19_1_var)
               + GetRowData(datarow_j1_2, ZBBase.var_j1_2_21_1_var)
               - GetRowData(datarow_j1_2, ZBBase.var_j1_2_22_1_var)
               - GetRowData(datarow_j1_2, ZBBase.var_j1_2_24_1_var) - GetRowData(datarow_j1_2, ZBBase.var_j1_2_26_1_var);
            }
            //年末结转结余-其他-基本支出结转
            ts[24] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_13_1_var);
            //年末结转结余-其他-项目支出结转
            ts[25] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_14_1_var);
            //年末结转和结余-其他-财政补助结转结余
            ts[26] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_23_1_var);
            // Indices 27 to 33 copy columns 28 to 34 of the summed j1_2 row, shifted by one. Index
            // 34 is never set here and stays 0.
            ts[27] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_28_1_var);
            ts[28] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_29_1_var);
            ts[29] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_30_1_var);
            
            //年末结转和结余-其他-已完工项目剩余资金
            ts[30] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_31_1_var);
            ts[31] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_32_1_var);
            ts[32] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_33_1_var);
            ts[33] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_34_1_var);


            // Subtotals are computed last, after every part exists. ts[4] adds indices 5 to 9
            // (ts[9] is always 0 in this builder), and ts[10] adds 11 and 12.
            ts[4] = ts[5] + ts[6] + ts[7] + ts[8] + ts[9];
            ts[10] = ts[11] + ts[12];

            ts[3] = ts[4] + ts[10];
            // ts[2] builds on ts[3], so ts[3] must be computed first. Indices 14, 20, 22 and 24
            // upward are in no subtotal.
            ts[2] = ts[3] + ts[13] + ts[15] + ts[16] + ts[17];
            // Example: ts[5..9] = 10, 20, 0, 5, 0 gives ts[4] = 35; ts[11] = 3 and ts[12] = 7 give
            // ts[10] = 10 and ts[3] = 45. With ts[13], ts[15], ts[16], ts[17] = 2, 0, 1, 4, ts[2]
            // = 52. Adding ts[18], ts[19], ts[21], ts[23] = 0, 1, 2, 5 gives ts[1] = 60.
            ts[1] = ts[2] + ts[18] + ts[19] + ts[21] + ts[23];
            return ts;
        }

        /// <summary>
        /// 根据高校的规则集组合
        /// </summary>
        /// <param name="name">主表名字</param>
        /// <param name="lsgxdm">关系代码用|分割 z2主表实际上是tmqkz1主表对应列，z2附表实际上是tqmkz1附表对应列</param>
        /// <param name="xxlbdm">为信息类别代码此为工具套或关系（住址表不为空主表则为空）</param>
        /// <param name="cxfldm">可以为空</param>
        /// <param name="number"></param>
        /// <returns></returns>
        double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // The filter has the same shape as in the j1_2 builder, plus an optional third
            // condition: a non-empty cxfldm, such as ZBBase.cxfldmnot11, is ANDed on, while
            // string.Empty keeps the two-part filter.
            string searchexpress = string.Empty;

            if (cxfldm != string.Empty)
            {
                searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra
                   + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            // Index 34 is the highest one written, so number must be at least 34. Unassigned
            // indices stay 0.
            double[] ts = new double[number + 1];

            //基础数据
            DataRow datarow_j2_2 = null;
            // Reads the j2_2 pair of DJ tables instead of j1_2. A null table is skipped.
            if (DJDataTable[j2_2djname] != null)
            {
                DataRow[] datarows_j2_2 = DJDataTable[j2_2djname].Select(searchexpress);
                datarow_j2_2 = SumDataRow(datarows_j2_2);
            }

            DataRow datarow_j2_2f = null;
            if (DJDataTable[TableJ22FDj] != null)
            {
                DataRow[] datarows_j2_2f = DJDataTable[TableJ22FDj].Select(searchexpress);
                datarow_j2_2f = SumDataRow(datarows_j2_2f);
            }
            // Zeros come back only when both tables yield no row. With one row present, the other
            // is passed to GetRowData as null.
            if (datarow_j2_2 == null && datarow_j2_2f == null)
            {
                return ts;
            }

            //财政补助收入
            ts[5] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_3_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_3_1_var);
            //上级补助收入
            ts[6] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_4_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_4_1_var);
            //事业收入
            ts[7] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_5_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_5_1_var);
            //附属单位上缴收入
            ts[8] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_6_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_6_1_var);
            //其他收入
            ts[9] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_7_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_7_1_var);
            //部门间上下级补助收入
            ts[11] = 0;

            //事业
            ts[12] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_8_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_8_1_var);
            //科研
            ts[13] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_9_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_9_1_var);
            //建基
            ts[14] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_10_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_10_1_var);

            // ts[11] is fixed at 0, so ts[10] equals ts[12]. Column 23 is routed like column 27 in
            // the j1_2 builder: to ts[15] for z2_2 and z2_2f, to ts[18] for z2_3 and z2_3f, and to
            // neither for the z2_1_1 and z2_1_2 tables.
            if (name == "z2_2" || name == "z2_2f")
            {
                //上缴上级
                ts[15] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
            }
            else
            {
                //上缴上级
                ts[15] = 0;
            }

            // ts[16] is calculate1 plus column 22, except for z2_3 and z2_3f, where it is 0.
            if (name == "z2_3" || name == "z2_3f")
            {
                //对附属单位补助支出
                ts[16] = 0;
            }
            else
            {
                //对附属单位补助支出
                ts[16] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var)
                    + GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
            }

            //对上级补助支出
            ts[17] = 0;
            // This is the other half of the column-23 routing: only z2_3 and z2_3f put column 23
            // into ts[18].
            if (name == "z2_3" || name == "z2_3f")
            {
                ts[18] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
            }
            else
            {
                ts[18] = 0;
            }
            //缴纳所得税
            ts[19] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var);
            //提取职工公福基金
            ts[20] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_21_1_var);
            //弥补以前年度亏损
            ts[21] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_11_1_var);
            //提取科技基金
            //支出结余-提取非事业科技基金 转入转增基金
            ts[22] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_12_1_var);
           

            // ts[23] starts from columns 15 + 17 − 18 − 20. z2_3 and z2_3f add calculate1; other
            // names subtract column 22, which those same names also placed in ts[16].
            if (name == "z2_3" || name == "z2_3f")
            {
                //支出结余
                ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                                - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                                + GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var);

            }
            else
            {
                //支出结余
                ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                               - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                               - GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
            }


            //年末结余结转
            //基本支出结转
            ts[24] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_13_1_var);

            //基本支出结余
            ts[25] = 0;

            //项目支出结转
            ts[26] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_19_1_var);

            //项目支出结余
            ts[27] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_24_1_var);

            //基本支出结余
            ts[28] = 0;

            //专项剩余资金
            ts[29] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_25_1_var);

            //年末结转结余的其他项
            //科研项目结转
            ts[31] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_26_1_var);
            //基建项目结转
            ts[32] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_27_1_var);
            //已完工项目剩余资金
            ts[33] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_28_1_var);
            //其他
            ts[34] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_29_1_var);

            // ts[25] and ts[28] are set to 0, and ts[30] is never assigned, so it also stays 0.
            // The subtotal formulas are the same as in the j1_2 builder.
            ts[4] = ts[5] + ts[6] + ts[7] + ts[8] + ts[9];
            ts[10] = ts[11] + ts[12];

            ts[3] = ts[4] + ts[10];
            ts[2] = ts[3] + ts[13] + ts[15] + ts[16] + ts[17];
            ts[1] = ts[2] + ts[18] + ts[19] + ts[21] + ts[23];
            return ts;
        }

        /// <summary>
        /// 根据高校的规则集组合 对其他项目的处理
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="cxfldm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        double[] CreateDataQTbylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Uses the same filter and the same j2_2 and j2_2f sources as
            // CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm. It differs in taking ts[12] from j2_2
            // alone and in never assigning ts[11], which therefore stays 0. CreateDataZF uses it
            // only for annex row 26.
            string searchexpress = string.Empty;

            if (cxfldm != string.Empty)
            {
                searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra
                   + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            double[] ts = new double[number + 1];
            // Sets every element to 0.00 before either early return.
            for (int i = 0; i < number+1; i++)
            {
                ts[i] = 0.00;
            }

            //基础数据
            DataRow datarow_j2_2 = null;
            // Null DJ tables are skipped, as in the other builders.
            if (DJDataTable[j2_2djname] != null)
            {
                DataRow[] datarows_j2_2 = DJDataTable[j2_2djname].Select(searchexpress);
                datarow_j2_2 = SumDataRow(datarows_j2_2);
            }

            DataRow datarow_j2_2f = null;
            if (DJDataTable[TableJ22FDj] != null)
            {
                DataRow[] datarows_j2_2f = DJDataTable[TableJ22FDj].Select(searchexpress);
                datarow_j2_2f = SumDataRow(datarows_j2_2f);
            }
            // When neither table gives a row, the zero array is returned.
            if (datarow_j2_2 == null && datarow_j2_2f == null)
            {
                return ts;
            }

            //财政补助收入
            ts[5] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_3_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_3_1_var);
            //上级补助收入
            ts[6] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_4_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_4_1_var);
            //事业收入
            ts[7] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_5_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_5_1_var);
            //附属单位上缴收入
            ts[8] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_6_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_6_1_var);
            //其他收入
            ts[9] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_7_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_7_1_var);

            //事业
            ts[12] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_8_1_var);
            //科研
            ts[13] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_9_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_9_1_var);
            //建基
            ts[14] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_10_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_10_1_var);

            // Column 23 is routed by name exactly as in the previous builder.
            if (name == "z2_2" || name == "z2_2f")
            {
                //上缴上级
                ts[15] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
            }
            else
            {
                //上缴上级
                ts[15] = 0;
            }

            // ts[16] is 0 for z2_3 and z2_3f and calculate1 plus column 22 otherwise. CreateDataZF
            // passes annex names, so the 'f' forms are the ones matched here.
            if (name == "z2_3" || name == "z2_3f")
            {
                //对附属单位补助支出
                ts[16] = 0;
            }
            else
            {
                //对附属单位补助支出
                ts[16] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var)
                    + GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
            }

            //补助上级支出
            ts[17] = 0;

            if (name == "z2_3" || name == "z2_3f")
            {
                ts[18] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
            }
            else
            {
                //上缴上级
                ts[18] = 0;
 
            }

            //缴纳所得税
            ts[19] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var);
            //提取职工公福基金
            ts[20] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_21_1_var);
            //弥补以前年度亏损
            ts[21] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_11_1_var);
            //提取科技基金
            //支出结余-提取非事业科技基金 转入转增基金
            ts[22] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_12_1_var);
            

            if (name == "z2_3" || name == "z2_3f")
            {
                //支出结余
                ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                                - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                                + GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var);

            }
            else
            {
                //支出结余
                ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                               - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                               - GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
            }


            //年末结余结转
            //基本支出结转
            ts[24] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_13_1_var);

            //基本支出结余
            ts[25] = 0;

            //项目支出结转
            ts[26] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_19_1_var);

            //项目支出结余
            ts[27] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_24_1_var);

            //基本支出结余
            ts[28] = 0;

            //专项剩余资金
            ts[29] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_25_1_var);

            //年末结转结余的其他项
            //科研项目结转
            ts[31] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_26_1_var);
            //基建项目结转
            ts[32] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_27_1_var);
            //已完工项目剩余资金
            ts[33] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_28_1_var);
            //其他
            ts[34] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_29_1_var);

            // ts[10] equals ts[12] because ts[11] stays 0. The other subtotals follow the same
            // formulas as the other builders.
            ts[4] = ts[5] + ts[6] + ts[7] + ts[8] + ts[9];
            ts[10] = ts[11] + ts[12];

            ts[3] = ts[4] + ts[10];
            ts[2] = ts[3] + ts[13] + ts[15] + ts[16] + ts[17];
            ts[1] = ts[2] + ts[18] + ts[19] + ts[21] + ts[23];
            return ts;
        }

        /// <summary>
        /// 自动补充2013年的数据
        /// 参考  TMP\综合年报2013\综合年报高校\2013-01-17_main_1715\2013-01-17\Z1\0000_z1.xlt
        /// </summary>
        /// <param name="TableName">现在格式为z1_1_2,数据表名是0000_z1.xlt的格式</param>
        /// <param name="lsgxdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataBuChongZiliao(string TableName, string lsgxdm, string lsjbdm, int number)
        {
            //从分单位判别需要进入
            //关系代码的
            string searchexpress = string.Empty;

            // Chooses the source relation codes by level. Level "1" ORs sourcelsgxdm21, 22, 24 and
            // 25. Each list is then ANDed with lsgxdm, which is appended without brackets of its
            // own.
            switch (lsjbdm)
            {
                case "1":
                    searchexpress = ZBBase.leftbra + ZBBase.sourcelsgxdm21 + ZBBase.OrOperator
                        + ZBBase.sourcelsgxdm22 + ZBBase.OrOperator
                        + ZBBase.sourcelsgxdm24 + ZBBase.OrOperator
                        + ZBBase.sourcelsgxdm25 + ZBBase.rightbra
                        + ZBBase.and + lsgxdm;
                    break;
                case "2":
                    // Level "2" ORs sourcelsgxdm11, 12 and 14, again followed by the lsgxdm
                    // condition.
                    searchexpress = ZBBase.leftbra + ZBBase.sourcelsgxdm11 + ZBBase.OrOperator
                        + ZBBase.sourcelsgxdm12 + ZBBase.OrOperator
                        + ZBBase.sourcelsgxdm14 + ZBBase.rightbra
                        + ZBBase.and + lsgxdm;
                    break;
                // Any other level leaves the filter empty. CreateDataZ and CreateDataZF reach this
                // method only for plan entries built from source data, and in the constructor
                // those are all level 1 or 2.
                default:
                    break;
            }

            // Indices up to 11 are written, so number must be at least 11. The explicit zero fill
            // makes the early return yield zeros, apart from ts[11].
            double[] ts = new double[number + 1];

            for (int i = 0; i < number+1; i++)
            {
                ts[i] = 0.00;
            }
            //基础数据
            DataRow datarow_j1_2f2_all_z1_z2 = null;
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                //正常应该只是省级取扩展字段的，但为了防止错误，专项表应该要加这个字段
                //做专项比较省级应该要做的是这样
                //为把sourcedqdm=地市代码的值取出来，取扩展字段
                string searchexpress1 = searchexpress + ZBBase.and + ZBBase.leftbra + string.Format("sourcedqdm='{0}'", RegionCode) + ZBBase.rightbra;
                // The region is matched on sourcedqdm, because this table was loaded for every
                // region. This row supplies ts[1] to ts[10].
                DataRow[] datarows_j1_2f2_all_z1_z2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(searchexpress1);
                datarow_j1_2f2_all_z1_z2 = SumDataRow(datarows_j1_2f2_all_z1_z2);
            }

            DataRow datarow_j1_2f2_all_z1_z2Noproperty = null;
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // A second pass over the same table matches dqdm instead. This row is used only
                // for the column-7 deduction in ts[11].
                string searchexpress22 = searchexpress + ZBBase.and + ZBBase.leftbra + string.Format("dqdm='{0}'", RegionCode) + ZBBase.rightbra;
                DataRow[] datarows_j1_2f2_all_z1_z2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(searchexpress22);
                datarow_j1_2f2_all_z1_z2Noproperty = SumDataRow(datarows_j1_2f2_all_z1_z2);
            }

            //传入上级预算收入有包括，上级预算收入是没有扩展字段的
            //需求是上级预算收入和高校专项的所有2，包括了%%
            DataRow datarow_j2_2f_all_z1_z2 = null;
            if (DJDataTable[j2_2f_all_z1_z2djname] != null)
            {
                // j2_2f_all_z1_z2 was loaded with RegionCode, so only the relation filter is
                // applied.
                DataRow[] datarows_j2_2f_all_z1_z2 = DJDataTable[j2_2f_all_z1_z2djname].Select(searchexpress);
                datarow_j2_2f_all_z1_z2 = SumDataRow(datarows_j2_2f_all_z1_z2);
            }

            //需求要求有特殊的收支结转结余资金情况 (12)=7行收入-36行调整后预算数
            //此三个数据来自
            //单位本身收支情况对应的DJ表 3_1_2024	DJ202_2-2024	普通高等学校基本单位收支明细表（2+4）
            //取1列调整后预算数
            DataRow datarow_j1_2 = null;
            if (DJDataTable[j1_2djname] != null)
            {
                // The j1_2 row is filtered by lsgxdm alone, without the source codes or a region
                // condition, and it feeds only ts[11].
                string searchexpress11 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra;
                DataRow[] datarows_j1_2 = DJDataTable[j1_2djname].Select(searchexpress11);
                datarow_j1_2 = SumDataRow(datarows_j1_2);
            }

            string dm = lsjbdm;
            //上级补助收入 //32上级政府财政拨款收入
            switch (dm)
            {
                case "1":
                    // For level 1, ts[11] is column 35 minus column 36 of j1_2, minus column 7 of
                    // the dqdm-matched row. Example: 500 − 300 − 50 = 150.
                    ts[11] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_35_1_var) - GetRowData(datarow_j1_2, ZBBase.var_j1_2_36_1_var) - GetRowData(datarow_j1_2f2_all_z1_z2Noproperty, ZBBase.var_j1_2f2_7_1_var);
                    break;
                //32(61)上级专项拨款收入
                case "2":

                    //32上级政府财政拨款收入-调整后预算数
                    ts[11] = GetRowData(datarow_j1_2, ZBBase.var_j1_2_36_1_var) - GetRowData(datarow_j1_2f2_all_z1_z2Noproperty, ZBBase.var_j1_2f2_7_1_var);
                    // For level 2, ts[11] is column 36 minus the same column 7, so the earlier
                    // figures would give 300 − 50 = 250. Other levels leave ts[11] at 0.
                    break;
                default:
                    break;
            }
            //32上级政府财政拨款收入
            if (datarow_j1_2f2_all_z1_z2 == null && datarow_j2_2f_all_z1_z2 == null)
            {
                // ts[11] is computed before this check, so it is still returned when neither the
                // sourcedqdm-matched row nor the j2_2f_all_z1_z2 row exists.
                return ts;
            }


            //(5)	上级政府财政拨款收入-公费医疗经费
            ts[1] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_3_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_4_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_5_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_6_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_7_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_8_1_var) 
                + GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_9_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_3_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_4_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_5_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_6_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_7_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_8_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_9_1_var);

            //(6)	上级政府财政拨款收入-计划生育经费
            ts[2] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_3_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_3_1_var);

            //(7)	上级政府财政拨款收入-科研项目
            ts[3] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_4_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_4_1_var);
            //(8)	上级政府财政拨款收入-研究生教育
            ts[4] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_5_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_5_1_var);
            //(9)	上级政府财政拨款收入-读博养成经费
            ts[5] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_6_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_6_1_var);
            //(10)	上级政府财政拨款收入-新增学科
            ts[6] = GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_7_1_var);
            //(13)	上级政府财政拨款收入-学生奖助学金
            ts[7] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_7_1_var);
            //(14)	上级政府财政拨款收入-事业经费
            ts[8] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_8_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_8_1_var);
            //(15)	上级政府财政拨款收入-科研经费
            ts[9] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_9_1_var) 
                + GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_9_1_var);
            //(16)	上级政府财政拨款收入-基建计划
            ts[10] = GetRowData(datarow_j1_2f2_all_z1_z2, ZBBase.var_j1_2f2_10_1_var) 
                +GetRowData(datarow_j2_2f_all_z1_z2, ZBBase.var_j2_2f_10_1_var);

            // ts[1] equals the sum of ts[2] to ts[9], because those indices split columns 3 to 9
            // of the two rows between them. ts[10] holds column 10 and is not part of ts[1].
            // Example: ts[2..9] = 1, 2, 3, 4, 5, 6, 7, 8 gives ts[1] = 36.
            return ts;
        }
        #endregion 根据高校的规则集组合

        #region 创建32行其他的

        /// <summary>
        /// 创建综2表数据qita
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        double[] CreateDataQita(string name, string lsgxdm, string lsjbdm, int number)
        {
            // Returns all zeros except for the main tables z2_1_2 and z2_2. CreateDataZ places the
            // result in row 32.
            double[] ts = new double[number + 1];
            for (int i = 0; i < number + 1; i++)
            {
                ts[i] = 0.00;
            }

            // Inside this block the name is z2_1_2 or z2_2, so every z2_3 branch below takes its
            // else side, and ts[15] is filled only for z2_2.
            if (name == "z2_1_2" || name == "z2_2")
            {
                string searchexpress = string.Empty;
                // Level "1" ORs xxlbdm931 to xxlbdm934; every other level also includes xxlbdm941.
                // The lsgxdm condition is ANDed in front.
                if (lsjbdm == "1")
                {
                    searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.xxlbdm931
                                + ZBBase.OrOperator + ZBBase.xxlbdm932
                                + ZBBase.OrOperator + ZBBase.xxlbdm933
                                + ZBBase.OrOperator + ZBBase.xxlbdm934
                                + ZBBase.rightbra;
                }
                else
                {
                    searchexpress = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.xxlbdm931
                               + ZBBase.OrOperator + ZBBase.xxlbdm932
                               + ZBBase.OrOperator + ZBBase.xxlbdm933
                               + ZBBase.OrOperator + ZBBase.xxlbdm934
                               + ZBBase.OrOperator + ZBBase.xxlbdm941
                               + ZBBase.rightbra;
                }

                //基础数据
                DataRow datarow_j2_2 = null;
                // From here the computation matches CreateDataQTbylsgxdm_xxlbdm_cxfldm, with j2_2
                // and j2_2f as sources.
                if (DJDataTable[j2_2djname] != null)
                {
                    DataRow[] datarows_j2_2 = DJDataTable[j2_2djname].Select(searchexpress);
                    datarow_j2_2 = SumDataRow(datarows_j2_2);
                }

                DataRow datarow_j2_2f = null;
                if (DJDataTable[TableJ22FDj] != null)
                {
                    DataRow[] datarows_j2_2f = DJDataTable[TableJ22FDj].Select(searchexpress);
                    datarow_j2_2f = SumDataRow(datarows_j2_2f);
                }
                // When neither table has a matching row, the zero array is returned.
                if (datarow_j2_2 == null && datarow_j2_2f == null)
                {
                    return ts;
                }

                //财政补助收入
                ts[5] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_3_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_3_1_var);
                //上级补助收入
                ts[6] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_4_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_4_1_var);
                //事业收入
                ts[7] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_5_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_5_1_var);
                //附属单位上缴收入
                ts[8] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_6_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_6_1_var);
                //其他收入
                ts[9] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_7_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_7_1_var);

                //事业
                ts[12] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_8_1_var);
                //科研
                ts[13] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_9_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_9_1_var);
                //建基
                ts[14] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_10_1_var) + GetRowData(datarow_j2_2f, ZBBase.var_j2_2f_10_1_var);

                // Only z2_2 reaches the true side here; z2_1_2 gets 0 in ts[15].
                if (name == "z2_2" || name == "z2_2f")
                {
                    //上缴上级
                    ts[15] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
                }
                else
                {
                    //上缴上级
                    ts[15] = 0;
                }

                if (name == "z2_3" || name == "z2_3f")
                {
                    //对附属单位补助支出
                    ts[16] = 0;
                }
                else
                {
                    //对附属单位补助支出
                    ts[16] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var)
                        + GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
                }

                //补助上级支出
                ts[17] = 0;
                // Neither allowed name matches, so ts[18] is always 0 in this method, and ts[16]
                // and ts[23] take their non-z2_3 forms.
                if (name == "z2_3" || name == "z2_3f")
                {
                    ts[18] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_23_1_var);
 
                }
                else
                {
                    ts[18] = 0;
                }
                //缴纳所得税
                ts[19] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var);
                //提取职工公福基金
                ts[20] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_21_1_var);
                //弥补以前年度亏损
                ts[21] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_11_1_var);
                //提取科技基金
                //支出结余-提取非事业科技基金 转入转增基金
                ts[22] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_12_1_var);
               

                if (name == "z2_3" || name == "z2_3f")
                {
                    //支出结余
                    ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                                    - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                                    + GetRowData(datarow_j2_2, ZBBase.var_j2_2_calculate1_var);

                }
                else
                {
                    //支出结余
                    ts[23] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_15_1_var) + GetRowData(datarow_j2_2, ZBBase.var_j2_2_17_1_var)
                                   - GetRowData(datarow_j2_2, ZBBase.var_j2_2_18_1_var) - GetRowData(datarow_j2_2, ZBBase.var_j2_2_20_1_var)
                                   - GetRowData(datarow_j2_2, ZBBase.var_j2_2_22_1_var);
                }


                //年末结余结转
                //基本支出结转
                ts[24] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_13_1_var);

                //基本支出结余
                ts[25] = 0;

                //项目支出结转
                ts[26] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_19_1_var);

                //项目支出结余
                ts[27] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_24_1_var);

                //基本支出结余
                ts[28] = 0;

                //专项剩余资金
                ts[29] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_25_1_var);

                //年末结转结余的其他项
                //科研项目结转
                ts[31] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_26_1_var);
                //基建项目结转
                ts[32] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_27_1_var);
                //已完工项目剩余资金
                ts[33] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_28_1_var);
                //其他
                ts[34] = GetRowData(datarow_j2_2, ZBBase.var_j2_2_29_1_var);

                // Index 34 is written, so number must be at least 34. The subtotals follow the
                // same formulas as the other builders, with ts[10] equal to ts[12].
                ts[4] = ts[5] + ts[6] + ts[7] + ts[8] + ts[9];
                ts[10] = ts[11] + ts[12];

                ts[3] = ts[4] + ts[10];
                ts[2] = ts[3] + ts[13] + ts[15] + ts[16] + ts[17];
                ts[1] = ts[2] + ts[18] + ts[19] + ts[21] + ts[23];
                return ts;
            }
            else
            {
                // Any other name gets the zero-filled array.
                return ts;
            }
        }
        #endregion 创建32行其他的

        #region 获取最终的数据

        /// <summary>
        /// Adds the roll-up tables after GetZBData_ex has filled DataSave: the plans are cleared
        /// and rebuilt with combination-only entries, and each result goes into the same DataSave.
        /// There is no try/catch, so a key already present, for example from running this twice,
        /// throws to the caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            //1、主表数据生成----z2_1_2$0、z2_1_1$0、z2_1_2$1、z2_1_2$2、z2_1_1$1 、z2_1_1$2（需要从DataSave中获取）

            ZbbuildinfoZ.Clear();

            //0
            List<string> addtable = new List<string>();
            addtable.Clear();
            addtable.Add("z2_1_2$2");
            addtable.Add("z2_1_2$1");
            // z2_1_2$0 combines levels 2 and 1 of z2_1_2. The constructor gave z2_1_2 no level-0
            // entry, so it is created here.
            ZbbuildinfoZ.Add("z2_1_2$0", new ZBInfodetial("z2_1_2", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1_1$2");
            addtable.Add("z2_1_2$2");
            // z2_1$2 combines the level-2 tables of z2_1_1 and z2_1_2, which are already in
            // DataSave from GetZBData_ex.
            ZbbuildinfoZ.Add("z2_1$2", new ZBInfodetial("z2_1", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1_1$1");
            addtable.Add("z2_1_2$1");
            // z2_1$1 does the same for level 1.
            ZbbuildinfoZ.Add("z2_1$1", new ZBInfodetial("z2_1", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1$1");
            addtable.Add("z2_1$2");
            // z2_1$0 is built from the two z2_1 tables created earlier in this loop, so it must
            // follow them in the plan.
            ZbbuildinfoZ.Add("z2_1$0", new ZBInfodetial("z2_1", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1$2");
            addtable.Add("z2_2$2");
            addtable.Add("z2_3$2");
            // z2$2 combines z2_1$2, z2_2$2 and z2_3$2.
            ZbbuildinfoZ.Add("z2$2", new ZBInfodetial("z2", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1$1");
            addtable.Add("z2_2$1");
            // z2$1 has only two sources, because z2_3 has no level-1 table in the plan.
            ZbbuildinfoZ.Add("z2$1", new ZBInfodetial("z2", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2$1");
            addtable.Add("z2$2");
            // z2$0 combines z2$1 and z2$2 and comes last, since both are built earlier in this
            // loop.
            ZbbuildinfoZ.Add("z2$0", new ZBInfodetial("z2", "0", addtable, false));
            addtable.Clear();

            DataTable dt;
            // Main roll-ups use IndicatorCount, like the main tables.
            foreach (string tablename in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (CreateTable(ZbbuildinfoZ[tablename].Tablenamedetial, IndicatorCount, out dt) == false)
                {
                    return false;
                }

                // Every roll-up entry goes through CreateDataByAdd. CreateDataZ is not used at
                // this stage.
                if (CreateDataByAdd(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].Addtablename, ref dt) == false)
                {
                    return false;
                }

                if (dt == null)
                {
                    return false;
                }
                // Keys such as "z2_1$0" are new to DataSave here. z2_1_1$0 and z2_2$0 were already
                // stored by GetZBData_ex and are not rebuilt.
                DataSave.Add(ZbbuildinfoZ[tablename].Tablenamedetial + '$' + ZbbuildinfoZ[tablename].LevelCode, dt);
            }

            //2、附表表数据生成--z2_1_2f$0、z2_1_1f$0、z2_1_2f$1、z2_1_2f$2、z2_1_1f$1 、z2_1_1f$2（需要从DataSave中获取）
            //		综合2_1_2附
            //		综合2_1_2业务主管单位附
            //		综合2_1_1附
            //		综合2_1_1业务主管单位附
            //		综合2（分单位）附
            //		综合2_业务主管单位附
            //		综合2第二页附

            //		综合2_2附
            //		综合2_2业务主管单位附

            //		综合2_3附
            ZbbuildinfoZF.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1_2f$2");
            addtable.Add("z2_1_2f$1");
            // The annex roll-ups repeat the main structure with 'f' names: z2_1_2f$0, z2_1f$2,
            // z2_1f$1, z2_1f$0, z2f$2 (including z2_3f$2), z2f$1 and z2f$0, each after its
            // sources.
            ZbbuildinfoZF.Add("z2_1_2f$0", new ZBInfodetial("z2_1_2f", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1_1f$2");
            addtable.Add("z2_1_2f$2");
            ZbbuildinfoZF.Add("z2_1f$2", new ZBInfodetial("z2_1f", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1_1f$1");
            addtable.Add("z2_1_2f$1");
            ZbbuildinfoZF.Add("z2_1f$1", new ZBInfodetial("z2_1f", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1f$1");
            addtable.Add("z2_1f$2");
            ZbbuildinfoZF.Add("z2_1f$0", new ZBInfodetial("z2_1f", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1f$2");
            addtable.Add("z2_2f$2");
            addtable.Add("z2_3f$2");
            ZbbuildinfoZF.Add("z2f$2", new ZBInfodetial("z2f", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1f$1");
            addtable.Add("z2_2f$1");
            ZbbuildinfoZF.Add("z2f$1", new ZBInfodetial("z2f", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2f$1");
            addtable.Add("z2f$2");
            ZbbuildinfoZF.Add("z2f$0", new ZBInfodetial("z2f", "0", addtable, false));
            addtable.Clear();

            // The annex plan is built in the same dependency order, so z2f$0 comes after z2f$1 and
            // z2f$2.
            foreach (string tablename in ZbbuildinfoZF.Keys)
            {
                dt = null;
                // Annex roll-ups use IndicatorFormulaCount, like the annex tables.
                if (CreateTable(ZbbuildinfoZF[tablename].Tablenamedetial, IndicatorFormulaCount, out dt) == false)
                {
                    return false;
                }

                if (CreateDataByAdd(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].Addtablename, ref dt) == false)
                {
                    return false;
                }

                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[tablename].Tablenamedetial + '$' + ZbbuildinfoZF[tablename].LevelCode, dt);
            }
            // Returns true once all fourteen roll-up tables, seven main and seven annex, are
            // stored.
            return true;
        }
        #endregion 获取最终的数据

        #region 获取省或者地市的综2表最终数据
        //把当2表作为结果存此时2013.11.15从高校取到的数据
        //2011年版2表 2013年版2表-1=6行和3表-2（2013年行是1+2+4）

        //预算收入的部分，加上1下面两行悉数就可以了。
        //不用管备注部分，不需要备注。
        //2013年，基本支出：所有规则300102加上规范对应科目的非0数（不是规则集）。

        //省级就是上级政府财政拨款收入-学生奖助学金改为上级政府财政拨款收入-学生资助经费
        //公用经费保障与激励经费”改为“绩效工资”

        /// <summary>
        /// 获取省或者地市的综2表最终数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            //1、主表数据生成----z2_1_2$0、z2_1_1$0、z2_1_2$1、z2_1_2$2、z2_1_1$1 、z2_1_1$2（需要从DataSave中获取）

            ZbbuildinfoZ.Clear();

            //0
            List<string> addtable = new List<string>();
            // Builds the same fourteen roll-up tables as GetZBDataFinal, with identical plans,
            // before the optional adjustment at the end.
            addtable.Clear();
            addtable.Add("z2_1_2$2");
            addtable.Add("z2_1_2$1");
            ZbbuildinfoZ.Add("z2_1_2$0", new ZBInfodetial("z2_1_2", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1_1$2");
            addtable.Add("z2_1_2$2");
            ZbbuildinfoZ.Add("z2_1$2", new ZBInfodetial("z2_1", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1_1$1");
            addtable.Add("z2_1_2$1");
            ZbbuildinfoZ.Add("z2_1$1", new ZBInfodetial("z2_1", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1$1");
            addtable.Add("z2_1$2");
            ZbbuildinfoZ.Add("z2_1$0", new ZBInfodetial("z2_1", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1$2");
            addtable.Add("z2_2$2");
            addtable.Add("z2_3$2");
            ZbbuildinfoZ.Add("z2$2", new ZBInfodetial("z2", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1$1");
            addtable.Add("z2_2$1");
            ZbbuildinfoZ.Add("z2$1", new ZBInfodetial("z2", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2$1");
            addtable.Add("z2$2");
            ZbbuildinfoZ.Add("z2$0", new ZBInfodetial("z2", "0", addtable, false));
            addtable.Clear();

            DataTable dt;
            // Same loop as in GetZBDataFinal. There is no catch here either, so a duplicate
            // DataSave key throws to the caller.
            foreach (string tablename in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (CreateTable(ZbbuildinfoZ[tablename].Tablenamedetial, IndicatorCount, out dt) == false)
                {
                    return false;
                }

                if (CreateDataByAdd(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].Addtablename, ref dt) == false)
                {
                    return false;
                }

                if (dt == null)
                {
                    return false;
                }
                // The main roll-ups must be stored before the annex plan is run and before the
                // adjustment below reads DataSave.
                DataSave.Add(ZbbuildinfoZ[tablename].Tablenamedetial + '$' + ZbbuildinfoZ[tablename].LevelCode, dt);
            }

            //2、附表表数据生成--z2_1_2f$0、z2_1_1f$0、z2_1_2f$1、z2_1_2f$2、z2_1_1f$1 、z2_1_1f$2（需要从DataSave中获取）
            //		综合2_1_2附
            //		综合2_1_2业务主管单位附
            //		综合2_1_1附
            //		综合2_1_1业务主管单位附
            //		综合2（分单位）附
            //		综合2_业务主管单位附
            //		综合2第二页附

            //		综合2_2附
            //		综合2_2业务主管单位附

            //		综合2_3附
            ZbbuildinfoZF.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1_2f$2");
            addtable.Add("z2_1_2f$1");
            ZbbuildinfoZF.Add("z2_1_2f$0", new ZBInfodetial("z2_1_2f", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1_1f$2");
            addtable.Add("z2_1_2f$2");
            ZbbuildinfoZF.Add("z2_1f$2", new ZBInfodetial("z2_1f", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1_1f$1");
            addtable.Add("z2_1_2f$1");
            ZbbuildinfoZF.Add("z2_1f$1", new ZBInfodetial("z2_1f", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2_1f$1");
            addtable.Add("z2_1f$2");
            ZbbuildinfoZF.Add("z2_1f$0", new ZBInfodetial("z2_1f", "0", addtable, false));
            addtable.Clear();

            //2
            addtable.Clear();
            addtable.Add("z2_1f$2");
            addtable.Add("z2_2f$2");
            addtable.Add("z2_3f$2");
            ZbbuildinfoZF.Add("z2f$2", new ZBInfodetial("z2f", "2", addtable, false));
            addtable.Clear();

            //1
            addtable.Clear();
            addtable.Add("z2_1f$1");
            addtable.Add("z2_2f$1");
            ZbbuildinfoZF.Add("z2f$1", new ZBInfodetial("z2f", "1", addtable, false));
            addtable.Clear();

            //0
            addtable.Clear();
            addtable.Add("z2f$1");
            addtable.Add("z2f$2");
            ZbbuildinfoZF.Add("z2f$0", new ZBInfodetial("z2f", "0", addtable, false));
            addtable.Clear();

            // The annex roll-ups follow the same steps, with IndicatorFormulaCount.
            foreach (string tablename in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (CreateTable(ZbbuildinfoZF[tablename].Tablenamedetial, IndicatorFormulaCount, out dt) == false)
                {
                    return false;
                }

                if (CreateDataByAdd(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].Addtablename, ref dt) == false)
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[tablename].Tablenamedetial + '$' + ZbbuildinfoZF[tablename].LevelCode, dt);
            }

            //只有省级有这个东东，地市级没有
            //省级加小学教育部和小学地方的
            if (LevelNumber == -1)
            {
                // Runs only when LevelNumber is -1. One extra amount is added after all tables
                // exist, writing directly into the stored DataSave tables rather than going
                // through the plans.
                DataTable dtt = null;
                double addvalue = 0.00;
                // The amount is fetched once, then added to five columns (z12, z10, z03, z02, z01)
                // of two rows in each of twelve tables.
                addvalue = ZbDataAccess.GetZ1JiaoYuBuLuRuShuJu();

                // Starts at z2_1_2$1, then patches every table built on it: its level 0, plus z2_1
                // and z2 at levels 1 and 0. The roll-ups were already computed and would not pick
                // up the change on their own. Level-2 tables are untouched, so each level-0 table
                // shifts by the same amount as its level 1.
                dtt = DataSave["z2_1_2$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    // In main tables, the rows whose xuhao is 32 and 1 receive the amount. Cells
                    // are read as text and parsed with double.Parse, so a DBNull cell gives empty
                    // text and makes Parse throw; nothing in this method catches that.
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // z2_1_2$0 was combined from z2_1_2$1, so it gets the same addition.
                dtt = DataSave["z2_1_2$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // Annex tables adjust the rows whose xuhao is 26 and 1 instead of 32 and 1.
                dtt = DataSave["z2_1_2f$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // z2_1_2f$0 was combined from z2_1_2f$1, so it is adjusted in the same way.
                dtt = DataSave["z2_1_2f$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // z2_1$1 and z2_1$0 include z2_1_2$1 through the roll-up plans, so they are
                // adjusted as well.
                dtt = DataSave["z2_1$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                dtt = DataSave["z2_1$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // The annex counterparts z2_1f$1 and z2_1f$0 receive the amount in rows 26 and 1.
                dtt = DataSave["z2_1f$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                dtt = DataSave["z2_1f$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // z2$1 and z2$0 sit on top of z2_1$1 and complete the chain of main tables.
                dtt = DataSave["z2$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                dtt = DataSave["z2$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "32" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                // z2f$1 and z2f$0 complete the annex chain.
                dtt = DataSave["z2f$1"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }

                dtt = DataSave["z2f$0"];
                foreach (DataRow dr in dtt.Rows)
                {
                    if (dr["xuhao"].ToString() == "26" || dr["xuhao"].ToString() == "1")
                    {
                        dr["z12"] = double.Parse(dr["z12"].ToString()) + addvalue;
                        dr["z10"] = double.Parse(dr["z10"].ToString()) + addvalue;
                        dr["z03"] = double.Parse(dr["z03"].ToString()) + addvalue;
                        dr["z02"] = double.Parse(dr["z02"].ToString()) + addvalue;
                        dr["z01"] = double.Parse(dr["z01"].ToString()) + addvalue;
                    }
                }
            }

            // Returns true whenever no exception occurs, with or without the adjustment.
            return true;
        }
        #endregion 获取省或者地市的综2表最终数据
    }
}
