/*
 * Builds the z4ja indicator tables for one region as two parallel sets of DataTables: a general
 * set, and a set whose table names end in f. Each table is keyed as its name, '$' and a level
 * code. The constructor registers two kinds of entries for each set: ones filled by filtering and
 * summing four source tables, and ones that combine other entries by key. GetZBData_ex loads the
 * sources through GetJBDJData. It then fills the direct entries row by row through CreateDataZ or
 * CreateDataZF and hands the combining entries' child keys to CreateDataByAdd. GetZBDataFinal and
 * GetZBProvinceCityDataFinal then swap in higher-level combining entries and add their tables to
 * the DataSave that GetZBData_ex created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    //name=z4ja 高校 简表A
    public class ComprehensiveReport4A : ZBBase
    {
        /// <summary>
        /// Logger tied to this type; in the shown code it is written to only when GetZBData_ex
        /// catches an exception.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveReport4A));

        //高校 简表A的总体逻辑：
        //主体：只要有：（1）学历教育学校类型（普通本科（2）+普通本科（3）+普通高职（专科）（4））+（2）本科生层次+（3）普通本科+（4）高职生的数据即可
        //关于民族类数据：凡是不是专项的固定填，要求学生数量
        //（2）高校 其他成人高等教育分学生层次学校类型民族类</td>
	    //（3）高校 其他成人高等教育分学生层次学校类型专科生民族类</td>
    	//（4）高校 其他普通本科分学科门类学生层次学校类型民族类</td>
	    //（5）高校 普通高职生（专科）分学科门类学生层次学校类型民族类</td>
    	//（6）高校 普通高职生（专科）分学生层次学校类型民族类</td>
	    //（7）高校 普通本科分学生层次学校类型</td>
        //以上7张表的逻辑，要么求 学生数，要么求 部分子记录
        //关于专项数据：要么学生数，要么部分子记录，要么总级，要么前两者的组合
        //查询：高校 其他成人高等教育分学科门类学生层次学校类型民族类
        //查询：高校 其他成人高等教育分学科门类学生层次学校类型
        //高校 其他普通本科分学科门类学生层次学校类型民族类
        //查询：高校 其他普通本科分学科门类学生层次学校类型
        public ComprehensiveReport4A(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            // Every table name registered below starts with this code, with or without a trailing
            // f.
            IndicatorCode = "z4ja";
            //总级
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Seven entries that carry a ZBBase code rather than a child list, with true as the
            // last argument. Their keys use the name$level form that GetZBData_ex later uses for
            // DataSave. z4ja_3 appears only at level 2, so no level-1 or level-0 table is
            // registered for it.
            ZbbuildinfoZ.Add("z4ja_1_1$1", new ZBInfodetial("z4ja_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z4ja_1_1$2", new ZBInfodetial("z4ja_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZ.Add("z4ja_1_2$1", new ZBInfodetial("z4ja_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z4ja_1_2$2", new ZBInfodetial("z4ja_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZ.Add("z4ja_2$1", new ZBInfodetial("z4ja_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z4ja_2$2", new ZBInfodetial("z4ja_2", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZ.Add("z4ja_3$2", new ZBInfodetial("z4ja_3", "2", ZBBase.lsgxdm25, true));

            // Level-0 combining entries list the keys of their level-2 and level-1 entries, and
            // each is added after the entries it names. One list object is filled with the child
            // keys, handed to the ZBInfodetial constructor, and cleared before it is refilled for
            // the next entry.
            List<string> childtableslist = new List<string>();
            childtableslist.Add("z4ja_1_1$2");
            childtableslist.Add("z4ja_1_1$1");
            ZbbuildinfoZ.Add("z4ja_1_1$0", new ZBInfodetial("z4ja_1_1", "0", childtableslist, false));
            childtableslist.Clear();
            childtableslist.Add("z4ja_2$2");
            childtableslist.Add("z4ja_2$1");
            ZbbuildinfoZ.Add("z4ja_2$0", new ZBInfodetial("z4ja_2", "0", childtableslist, false));
            childtableslist.Clear();
            //具体技术专项
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            // The f set mirrors the general set name for name, with f appended. It pairs the same
            // seven ZBBase codes with the same levels, so each f table is filtered like its
            // counterpart.
            ZbbuildinfoZF.Add("z4ja_1_1f$1", new ZBInfodetial("z4ja_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZF.Add("z4ja_1_1f$2", new ZBInfodetial("z4ja_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZF.Add("z4ja_1_2f$1", new ZBInfodetial("z4ja_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZF.Add("z4ja_1_2f$2", new ZBInfodetial("z4ja_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZF.Add("z4ja_2f$1", new ZBInfodetial("z4ja_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZF.Add("z4ja_2f$2", new ZBInfodetial("z4ja_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZF.Add("z4ja_3f$2", new ZBInfodetial("z4ja_3f", "2", ZBBase.lsgxdm25, true));

            // Level-0 combining entries for the f set, built with the same reused list; the list
            // is released after the last one.
            childtableslist.Add("z4ja_1_1f$2");
            childtableslist.Add("z4ja_1_1f$1");
            ZbbuildinfoZF.Add("z4ja_1_1f$0", new ZBInfodetial("z4ja_1_1f", "0", childtableslist, false));
            childtableslist.Clear();
            childtableslist.Add("z4ja_2f$2");
            childtableslist.Add("z4ja_2f$1");
            ZbbuildinfoZF.Add("z4ja_2f$0", new ZBInfodetial("z4ja_2f", "0", childtableslist, false));
            childtableslist.Clear();
            childtableslist = null;
        }
        #region Z4JA的数据

        /// <summary>
        /// Builds every registered table of both sets into a new DataSave. It returns false at the
        /// first step that fails and leaves the tables added so far in DataSave. Any exception,
        /// including the ArgumentException from a duplicate DataSave key, is logged and turned into
        /// false. GetJBDJData runs first because the row builders look up DJDataTable.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //判断并获取查询参数
                if (!GetJBDJData())
                { return false; }
                #region 创建总体数据
                // DataSave is replaced on each call, which drops an earlier run's tables. The
                // Final methods add to this same dictionary and never create it.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string keyref in ZbbuildinfoZ.Keys)
                {
                    // dt is reset for each entry. CreateTable hands back a table sized by
                    // IndicatorCount, which the builders then fill in place through ref.
                    DataTable dt = null;
                    //生成表
                    if (!CreateTable(ZbbuildinfoZ[keyref].Tablenamedetial, IndicatorCount, out dt)) return false;
                    //根据是7个表的哪一个来构造数据
                    if (ZbbuildinfoZ[keyref].Buildway)
                    {//直接查询
                        // Direct entries: RelationCode becomes lsgxdm in CreateDataZ, the first
                        // condition of every source-row filter, and LevelCode is passed along with
                        // each row it places.
                        if (!CreateDataZ(ZbbuildinfoZ[keyref].Tablenamedetial, ZbbuildinfoZ[keyref].LevelCode, IndicatorCount, ZbbuildinfoZ[keyref].RelationCode, ref dt))
                        { return false; }
                    }
                    else
                    {//通过增加存储过程查询
                        // Combining entries: Addtablename carries the child keys given in the
                        // constructor, and LevelCode and IndicatorCount go along unchanged.
                        if (!CreateDataByAdd(ZbbuildinfoZ[keyref].Tablenamedetial, ZbbuildinfoZ[keyref].LevelCode, IndicatorCount, ZbbuildinfoZ[keyref].Addtablename, ref dt))
                        { return false; }
                    }
                    // A table that is still null after a build reported success is treated as a
                    // failure.
                    if (dt == null) { return false; }//还是报错吧
                    // Stored under name, '$' and level code, the same form as the registration
                    // keys; for example z4ja_1_1 at level 1 becomes z4ja_1_1$1.
                    DataSave.Add(ZbbuildinfoZ[keyref].Tablenamedetial + '$' + ZbbuildinfoZ[keyref].LevelCode, dt);//加入表
                }
                #endregion


                #region 创建专项数据
                foreach (string keyref in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    // The f set sizes its tables, and the row arrays in CreateDataZF, with
                    // IndicatorFormulaCount instead of IndicatorCount.
                    if (!CreateTable(ZbbuildinfoZF[keyref].Tablenamedetial, IndicatorFormulaCount, out dt)) return false;
                    //根据是7个表的哪一个来构造数据
                    if (ZbbuildinfoZF[keyref].Buildway)
                    {//直接查询
                        // Same dispatch as the general set, but through CreateDataZF, whose row
                        // numbers differ from those of CreateDataZ.
                        if (!CreateDataZF(ZbbuildinfoZF[keyref].Tablenamedetial, ZbbuildinfoZF[keyref].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keyref].RelationCode, ref dt))
                        { return false; }
                    }
                    else
                    {//通过增加存储过程查询
                        if (!CreateDataByAdd(ZbbuildinfoZF[keyref].Tablenamedetial, ZbbuildinfoZF[keyref].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keyref].Addtablename, ref dt))
                        { return false; }
                    }
                    if (dt == null) { return false; }//还是报错吧
                    // f keys carry f before the '$', as in z4ja_2f$1 against z4ja_2$1, so they
                    // cannot collide with general keys in the shared DataSave.
                    DataSave.Add(ZbbuildinfoZF[keyref].Tablenamedetial + '$' + ZbbuildinfoZF[keyref].LevelCode, dt);
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from GetJBDJData or either loop ends here, and the caller sees the
                // same false as for any failed step.
                log.Error("获取综4简A表数据出现错误", ex);
                return false;
            }
        }
        //判断并获取查询参数
        private bool GetJBDJData()
        {
            // Each source table is fetched for RegionCode over Conn and kept in its own field as
            // well as in DJDataTable, under the name it was fetched by.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);
            // A new dictionary is built on each call. The builders look tables up by these four
            // names, and a null table is tolerated because every lookup is checked for null before
            // Select.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // No fetch result is checked, so this reports success whenever no exception occurs.
            return true;
        }
        #region （1）高校统计 简表A（年报表202）
        //【2014修改】普通本科、普通高职、研究生 只看 学科门类相关 学校类型 学生层次 （专项看辅修）
        //【2015修改意见】202这张表，第13行（硕士毕业生数），第16行（博士毕业生数），第17行（高职毕业生数），无论是小计列，还是非 学科门类 学校类型 学生层次 相关（民族类专项都是，因为没有民族类专项的问题列）
        //地方表勾稽前，本表删掉以下这几行
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //机构数-本科独立院校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4/*机构数-本科独立院校*/);
            //机构数-本科学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5/*机构数-本科学院*/);
            //机构数-高职（专科）学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6/*机构数-高职（专科）学院*/);
            //机构数-高等职业技术学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7/*机构数-高等职业技术学院*/);
            //研究生数-全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9/*研究生总人数*/);
            //研究生数-博士毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10/*研究生数-博士毕业生数*/);
            //研究生数-博士毕业生：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11/*研究生数-博士毕业生：其中女生数*/);
            //研究生数-硕士毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12/*研究生数-硕士毕业生数*/);
            //研究生数-硕士毕业生：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13/*研究生数-硕士毕业生：其中，女生数*/);

            //【2015 专科+专升本】普通高职（专科）学生数-全日制-合计（含五年制转入专科学生）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16/*全日制合计（含五年制转入专科学生数）*/);
            //【2015 专科+专升本】普通高职（专科）学生数：其中女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17/*全日制合计（含五年制转入专科学生数）女生数*/);
            //【2015 专科+专升本】普通高职（专科）学生数-毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18/*普通高职（专科）学生数-毕业生数（含五年制转入专科学生数）*/);
            //【2015 专科+专升本】普通高职（专科）学生数：其中：女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19/*普通高职（专科）学生数-毕业生数（含五年制转入专科学生数）女生数*/);

            //全日制其他本科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20/*全日制其他本科*/);
            //专科起点本科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22/*专科起点本科*/);
            //专科起点本科：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23/*专科起点本科女生数*/);
            //专升本
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24/*专升本*/);
            //本科层次
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26/*本科层次*/);
            //专科层次
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27/*专科层次*/);
            //其中女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28/*现有全日制在学博士生数*/);
            // Like the Addrow calls above, this sends one query array to Addrow with lsjbdm and a
            // fixed row number. A row built with ZBBase.cxfldmnot11 repeats the preceding row's
            // filter with that third condition added, and some rows join several codes with
            // ZBBase.OrOperator into one xxlbdm fragment. Rows 1, 2, 3, 8, 14, 15, 21 and 25 are
            // not placed here; AddByrow fills them below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29/*现有全日制在学博士生中女生数*/);
            //全日制硕士生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30/*现有全日制在学硕士生数*/);
            //全日制硕士生数：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31/*现有全日制在学硕士生女生数*/);
            //全日制总数
            if (name == "z4ja_1_2")
            {
                // Only the name z4ja_1_2 takes this branch. It builds row 32 through
                // CreateDataQita, which starts from the same five-code query that the other branch
                // runs, and it passes lsjbdm so that CreateDataQita can pick its level case.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32/*全日制总数*/);
            }
            else
            {//特殊情况//民族类不现实专项
                // All other names build row 32 directly from the five ORed codes.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32/*全日制总数*/);
            }

            //小计（4、5）
            List<int> childRownumberlist = new List<int>();
            // Subtotal rows follow. Each AddByrow call gets a parent row and a list of child rows,
            // and the calls are ordered so that any row named in a list was filled by an earlier
            // Addrow or AddByrow call. For example, row 2's list names row 3, and row 3's own call
            // comes first.
            childRownumberlist.Add(4);
            childRownumberlist.Add(5);
            // Row 3 lists rows 4 and 5.
            AddByrow(ref dt, 3/*小计*/, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计
            childRownumberlist.Add(16);
            childRownumberlist.Add(18);
            // Row 15 lists rows 16 and 18; their cxfldmnot11 variants, rows 17 and 19, are not
            // listed.
            AddByrow(ref dt, 15/*【2015 专科+专升本】普通高职（专科）学生数-毕业生数*/, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计
            childRownumberlist.Add(3);
            childRownumberlist.Add(7);
            // Row 2 lists row 3, filled just above, and row 7.
            AddByrow(ref dt, 2/*小计*/, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //（9, 10, 12, 13）
            childRownumberlist.Add(9);
            childRownumberlist.Add(10);
            childRownumberlist.Add(12);
            childRownumberlist.Add(13);
            // Row 8 lists rows 9, 10, 12 and 13, leaving out the cxfldmnot11 row 11.
            AddByrow(ref dt, 8, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计（15和20）
            childRownumberlist.Add(15);
            childRownumberlist.Add(20);
            // Row 14 lists row 15 from the earlier subtotal and the placed row 20.
            AddByrow(ref dt, 14, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();


            //小计
            childRownumberlist.Add(22);
            childRownumberlist.Add(24);
            // Row 21 lists rows 22 and 24, leaving out the cxfldmnot11 row 23.
            AddByrow(ref dt, 21, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计
            childRownumberlist.Add(26);
            childRownumberlist.Add(27);
            // Row 25 lists the two placed rows 26 and 27.
            AddByrow(ref dt, 25, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //（2，8，14，21，25，28，30，31）
            childRownumberlist.Add(2);
            childRownumberlist.Add(8);
            childRownumberlist.Add(14);
            childRownumberlist.Add(21);
            childRownumberlist.Add(25);
            childRownumberlist.Add(28);
            childRownumberlist.Add(30);
            // Row 1 lists the five subtotal rows 2, 8, 14, 21 and 25 and the placed rows 28, 30
            // and 31; the cxfldmnot11 row 29 is not listed.
            childRownumberlist.Add(31);
            //对应202指标
            childRownumberlist.Add(32);
            // Row 1 also takes row 32 and is computed last, after every row it names has been
            // filled.
            AddByrow(ref dt, 1/*合计*/, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();
            childRownumberlist = null;
            // No Addrow or AddByrow result is checked, so the method returns true whenever it
            // finishes without an exception.
            return true;
        }
        #endregion
        #region （2）高校统计 简表A 专项（年报表202专项）
        /// <summary>
        /// Counterpart of CreateDataZ for the f set, using the same query helpers with a different
        /// row layout. The xxlbdm21–24 rows sit at 10–14 instead of 9–13. Row 26 ORs xxlbdm42, 62,
        /// 91 and 92 together with the five codes of CreateDataZ's row 32, and those four codes get
        /// no rows of their own here. The subtotal rows are 3, 9, 2, 8, 17, 18 and 1.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //机构数-本科独立院校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4/*机构数-本科独立院校*/);
            //机构数-本科学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5/*机构数-本科学院*/);
            //机构数-高职（专科）学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6/*机构数-高职（专科）学院*/);
            //机构数-高等职业技术学院
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7/*机构数-高等职业技术学院*/);
            //研究生数-全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10/*研究生总人数*/);
            //研究生数-博士毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11/*研究生数-博士毕业生数*/);
            //研究生数-博士毕业生：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12/*研究生数-博士毕业生：其中女生数*/);
            //研究生数-硕士毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13/*研究生数-硕士毕业生数*/);
            //研究生数-硕士毕业生：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14/*研究生数-硕士毕业生：其中，女生数*/);

            //【2015 专科+专升本】普通高职（专科）学生数-全日制-合计（含五年制转入专科学生）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15/*全日制合计（含五年制转入专科学生数）*/);
            //【2015 专科+专升本】普通高职（专科）学生数：其中女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16/*全日制合计（含五年制转入专科学生数）女生数*/);
            //【2015 专科+专升本】普通高职（专科）学生数-毕业生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19/*普通高职（专科）学生数-毕业生数（含五年制转入专科学生数）*/);
            //【2015 专科+专升本】普通高职（专科）学生数：其中：女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20/*普通高职（专科）学生数-毕业生数（含五年制转入专科学生数）女生数*/);

            //202行数上有差异，增加了一个第17行
            //专科起点普通班
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21/*专科起点本科*/);
            //专科起点普通班：其中，女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22/*专科起点本科女生数*/);
            //专科层次
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23/*专科层次*/);
            //其中女生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24/*现有全日制在学博士生数*/);
            // Rows 24 and 25 hold the xxlbdm8 pair that CreateDataZ places at rows 28 and 29; row
            // 23 is filtered on xxlbdm7, a code CreateDataZ does not use.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25/*现有全日制在学博士生中女生数*/);
            //全日制总数
            if (name == "z4ja_1_2f")
            {
                // Among the f names only z4ja_1_2f goes through CreateDataQita; the other branch
                // runs the same ten-code filter directly.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26/*全日制总数*/);
            }
            else
            {//特殊情况//民族类不现实专项
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26/*全日制总数*/);
            }

            //小计（4、5）
            List<int> childRownumberlist = new List<int>();
            childRownumberlist.Add(4);
            childRownumberlist.Add(5);
            // Row 3 lists rows 4 and 5, as in CreateDataZ.
            AddByrow(ref dt, 3/*小计*/, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计（10, 11, 13, 14）
            childRownumberlist.Add(10);
            childRownumberlist.Add(11);
            childRownumberlist.Add(13);
            childRownumberlist.Add(14);
            // Row 9 lists rows 10, 11, 13 and 14, leaving out row 12.
            AddByrow(ref dt, 9, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计（3和7）
            childRownumberlist.Add(3);
            childRownumberlist.Add(7);
            // Row 2 lists row 3 from the first subtotal and the placed row 7.
            AddByrow(ref dt, 2, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();


            //小计
            childRownumberlist.Add(9);
            childRownumberlist.Add(15);
            // Row 8 lists the row-9 subtotal just built and the placed row 15.
            AddByrow(ref dt, 8, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计
            childRownumberlist.Add(19);
            childRownumberlist.Add(21);
            childRownumberlist.Add(23);
            // Row 17 lists rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();

            //小计
            childRownumberlist.Add(20);
            childRownumberlist.Add(22);
            // Row 18 lists rows 20 and 22, the cxfldmnot11 variants of rows 19 and 21.
            AddByrow(ref dt, 18, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();


            //小计
            childRownumberlist.Add(2);
            childRownumberlist.Add(8);
            childRownumberlist.Add(17);
            childRownumberlist.Add(24);
            childRownumberlist.Add(26);
            // Row 1 comes last because rows 2, 8 and 17 are subtotals filled above; rows 24 and 26
            // are placed rows.
            AddByrow(ref dt, 1, lsjbdm, childRownumberlist);
            childRownumberlist.Clear();
            childRownumberlist = null;
            // As in CreateDataZ, only an exception keeps this from returning true.
            return true;
        }
        #endregion
        //(1-7)给具体的行对象填充数据
        //每4行一组，原始2个指标，自己计算1个指标，也拿出来自己计算1个指标
        //对应高校统计 简表A 的指标体系
        //4的一行
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Builds one row array from the j1_3 source tables. The filter wraps lsgxdm and xxlbdm
            // each in ZBBase.leftbra and rightbra and joins them with ZBBase.and, so an xxlbdm
            // made of several codes joined by OrOperator is wrapped as one fragment.
            string cxtj = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            // Index 0 is never written, and indices 1–27 are written whenever a source row exists.
            // number must therefore be at least 27, or the writes throw IndexOutOfRangeException;
            // any slots past 27 stay 0.
            double[] resultarray = new double[number + 1];
            //j1-3-3
            DataRow dr1 = null;
            // A null source table is skipped, and dr1 stays null.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] dr1child = DJDataTable[j1_3djname].Select(cxtj);
                // The matching rows go to SumDataRow, and the result is used as the single j1_3
                // row.
                dr1 = SumDataRow(dr1child);
            }
            //j1—3f2
            DataRow dr2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                // The j1_3f2 table is filtered with the same condition string.
                DataRow[] dr2child = DJDataTable[j1_3f2dj_z4name].Select(cxtj);
                dr2 = SumDataRow(dr2child);
            }
            // When neither table yields a row, every slot of the array is 0. When only one row is
            // null, that null still goes to GetRowData below.
            if (dr1 == null && dr2 == null)
            {
                return resultarray;
            }
            //3
            resultarray[3] = GetRowData(dr1, ZBBase.var_j1_3_3_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_3_2_var);
            //4
            resultarray[4] = GetRowData(dr1, ZBBase.var_j1_3_12_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_12_2_var);
            //5
            resultarray[5] = GetRowData(dr1, ZBBase.var_j1_3_30_3_var) - GetRowData(dr1, ZBBase.var_j1_3_62_3_var) + (GetRowData(dr2, ZBBase.var_j1_3f2_30_2_var) - GetRowData(dr2, ZBBase.var_j1_3f2_62_2_var));
            //7
            resultarray[7] = GetRowData(dr1, ZBBase.var_j1_3_65_3_var) + GetRowData(dr1, ZBBase.var_j1_3_66_3_var) + GetRowData(dr1, ZBBase.var_j1_3_68_3_var) + GetRowData(dr1, ZBBase.var_j1_3_69_3_var) + GetRowData(dr1, ZBBase.var_j1_3_70_3_var) + GetRowData(dr1, ZBBase.var_j1_3_71_3_var) +
                        (GetRowData(dr2, ZBBase.var_j1_3f2_65_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_66_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_68_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_69_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_70_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_71_2_var));
            //8
            resultarray[8] = GetRowData(dr1, ZBBase.var_j1_3_64_3_var) + GetRowData(dr1, ZBBase.var_j1_3_67_3_var) + (GetRowData(dr2, ZBBase.var_j1_3f2_64_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_67_2_var));
            //9
            resultarray[9] = GetRowData(dr1, ZBBase.var_j1_3_73_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_73_2_var);
            //19
            resultarray[19] = GetRowData(dr1, ZBBase.var_j1_3_80_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_77_2_var);
            //20
            resultarray[20] = GetRowData(dr1, ZBBase.var_j1_3_81_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_78_2_var);
            //21
            resultarray[21] = GetRowData(dr1, ZBBase.var_j1_3_82_3_var) - GetRowData(dr1, ZBBase.var_j1_3_62_3_var) + (GetRowData(dr2, ZBBase.var_j1_3f2_79_2_var) - GetRowData(dr2, ZBBase.var_j1_3f2_62_2_var));
            //23
            resultarray[23] = GetRowData(dr1, ZBBase.var_j1_3_85_3_var) + GetRowData(dr1, ZBBase.var_j1_3_86_3_var) + GetRowData(dr1, ZBBase.var_j1_3_88_3_var) + GetRowData(dr1, ZBBase.var_j1_3_89_3_var) + GetRowData(dr1, ZBBase.var_j1_3_90_3_var) + GetRowData(dr1, ZBBase.var_j1_3_91_3_var) +
                        (GetRowData(dr2, ZBBase.var_j1_3f2_82_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_83_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_85_2_var) +
                        GetRowData(dr2, ZBBase.var_j1_3f2_86_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_87_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_88_2_var));
            //24=85+88两列相加
            resultarray[24] = GetRowData(dr1, ZBBase.var_j1_3_84_3_var) + GetRowData(dr1, ZBBase.var_j1_3_87_3_var) + (GetRowData(dr2, ZBBase.var_j1_3f2_81_2_var) + GetRowData(dr2, ZBBase.var_j1_3f2_84_2_var));
            //25
            resultarray[25] = GetRowData(dr1, ZBBase.var_j1_3_93_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_90_2_var);
            //26
            resultarray[26] = GetRowData(dr1, ZBBase.var_j1_3_77_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_74_2_var);
            //27
            resultarray[27] = GetRowData(dr1, ZBBase.var_j1_3_78_3_var) + GetRowData(dr2, ZBBase.var_j1_3f2_75_2_var);
            //6＝7+8
            resultarray[6] = resultarray[7] + resultarray[8];
            //22=23+24
            resultarray[22] = resultarray[23] + resultarray[24];
            //2=3+4+5+6+9
            resultarray[2] = resultarray[3] + resultarray[4] + resultarray[5] + resultarray[6] + resultarray[9];
            //18=19+20+21+22+25
            resultarray[18] = resultarray[19] + resultarray[20] + resultarray[21] + resultarray[22] + resultarray[25];
            //10=2-18
            resultarray[10] = resultarray[2] - resultarray[18];
            //11=3-19
            resultarray[11] = resultarray[3] - resultarray[19];
            //12=4-20
            resultarray[12] = resultarray[4] - resultarray[20];
            //13=5-21
            resultarray[13] = resultarray[5] - resultarray[21];
            //14=6-22
            resultarray[14] = resultarray[6] - resultarray[22];
            //15=7-23
            resultarray[15] = resultarray[7] - resultarray[23];
            //16=8-24
            resultarray[16] = resultarray[8] - resultarray[24];
            //17=9-25
            resultarray[17] = resultarray[9] - resultarray[25];
            //1=2+26
            resultarray[1] = resultarray[2] + resultarray[26];
            // Indices 3–5, 7–9, 19–21 and 23–27 each add a dr1 column to a dr2 column, and 5 and
            // 21 first subtract the matching _62 column on each side. The others follow in
            // dependency order: 6=7+8, 22=23+24, 2=3+4+5+6+9, 18=19+20+21+22+25, 10–17 are 2–9
            // minus 18–25, and 1=2+26. For example, 3=10, 4=5, 5=2, 7=3, 8=1 and 9=0 give 6=4 and
            // 2=21. With 18=8 and 26=6, that gives 10=13 and 1=27.
            return resultarray;
        }
        //5的一行
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Same shape as CreateDataGaoXiaobylsgxdm_xxlbdm, but it reads the j2_3 and j2_3f
            // tables and takes an optional third filter condition.
            string cxtj = string.Empty;
            // A non-empty cxfldm, such as ZBBase.cxfldmnot11 in the row builders, adds a third
            // bracketed condition. Callers pass string.Empty to filter on lsgxdm and xxlbdm alone.
            if (cxfldm != string.Empty)
            {
                cxtj = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                cxtj = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }
            // Same sizing rule: indices 1–27 are written, so number must be at least 27.
            double[] resultarray = new double[number + 1];
            //j2-3
            DataRow dr1 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                // Matching j2_3 rows are summed into one row by SumDataRow; a null table leaves
                // dr1 null.
                DataRow[] dr1child = DJDataTable[j2_3djname].Select(cxtj);
                dr1 = SumDataRow(dr1child);
            }
            //j2-3f
            DataRow dr2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                // The j2_3f table goes through the same filter and summing.
                DataRow[] dr2child = DJDataTable[j2_3fdj_z4name].Select(cxtj);
                dr2 = SumDataRow(dr2child);
            }
            // No row from either source means the array is returned with every slot 0.
            if (dr1 == null && dr2 == null)
            {
                return resultarray;
            }
            //3     
            resultarray[3] = GetRowData(dr1, ZBBase.var_j2_3_3_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_3_2_var);
            //4
            resultarray[4] = GetRowData(dr1, ZBBase.var_j2_3_12_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_12_2_var);
            //5
            resultarray[5] = GetRowData(dr1, ZBBase.var_j2_3_30_3_var) - GetRowData(dr1, ZBBase.var_j2_3_68_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_30_2_var) - GetRowData(dr2, ZBBase.var_j2_3f_68_2_var));
            //7
            resultarray[7] = GetRowData(dr1, ZBBase.var_j2_3_71_3_var) + GetRowData(dr1, ZBBase.var_j2_3_72_3_var) + GetRowData(dr1, ZBBase.var_j2_3_74_3_var) + GetRowData(dr1, ZBBase.var_j2_3_75_3_var) + GetRowData(dr1, ZBBase.var_j2_3_76_3_var) + GetRowData(dr1, ZBBase.var_j2_3_77_3_var) +
                        (GetRowData(dr2, ZBBase.var_j2_3f_71_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_72_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_74_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_75_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_76_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_77_2_var));
            //8
            resultarray[8] = GetRowData(dr1, ZBBase.var_j2_3_70_3_var) + GetRowData(dr1, ZBBase.var_j2_3_73_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_70_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_73_2_var));
            //9
            resultarray[9] = GetRowData(dr1, ZBBase.var_j2_3_79_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_79_2_var);
            //19
            resultarray[19] = GetRowData(dr1, ZBBase.var_j2_3_86_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_83_2_var);
            //20
            resultarray[20] = GetRowData(dr1, ZBBase.var_j2_3_87_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_84_2_var);
            //21
            resultarray[21] = GetRowData(dr1, ZBBase.var_j2_3_88_3_var) - GetRowData(dr1, ZBBase.var_j2_3_68_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_85_2_var) - GetRowData(dr2, ZBBase.var_j2_3f_68_2_var));
            //23
            resultarray[23] = GetRowData(dr1, ZBBase.var_j2_3_91_3_var) + GetRowData(dr1, ZBBase.var_j2_3_92_3_var) + GetRowData(dr1, ZBBase.var_j2_3_94_3_var) + GetRowData(dr1, ZBBase.var_j2_3_95_3_var) + GetRowData(dr1, ZBBase.var_j2_3_96_3_var) + GetRowData(dr1, ZBBase.var_j2_3_97_3_var) +
                (GetRowData(dr2, ZBBase.var_j2_3f_88_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_89_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_91_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_92_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_93_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_94_2_var));
            //24=90+93两列相加
            resultarray[24] = GetRowData(dr1, ZBBase.var_j2_3_90_3_var) + GetRowData(dr1, ZBBase.var_j2_3_93_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_87_2_var) + GetRowData(dr2, ZBBase.var_j2_3f_90_2_var));
            //25
            resultarray[25] = GetRowData(dr1, ZBBase.var_j2_3_99_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_96_2_var);
            //26
            resultarray[26] = GetRowData(dr1, ZBBase.var_j2_3_83_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_80_2_var);
            //27
            resultarray[27] = GetRowData(dr1, ZBBase.var_j2_3_84_3_var) + GetRowData(dr2, ZBBase.var_j2_3f_81_2_var);
            //6＝7+8
            resultarray[6] = resultarray[7] + resultarray[8];
            //22=23+24
            resultarray[22] = resultarray[23] + resultarray[24];
            //2=3+4+5+6+9
            resultarray[2] = resultarray[3] + resultarray[4] + resultarray[5] + resultarray[6] + resultarray[9];
            //18=19+20+21+22+25
            resultarray[18] = resultarray[19] + resultarray[20] + resultarray[21] + resultarray[22] + resultarray[25];
            //10=2-18
            resultarray[10] = resultarray[2] - resultarray[18];
            //11=3-19
            resultarray[11] = resultarray[3] - resultarray[19];
            //12=4-20
            resultarray[12] = resultarray[4] - resultarray[20];
            //13=5-21
            resultarray[13] = resultarray[5] - resultarray[21];
            //14=6-22
            resultarray[14] = resultarray[6] - resultarray[22];
            //15=7-23
            resultarray[15] = resultarray[7] - resultarray[23];
            //16=8-24
            resultarray[16] = resultarray[8] - resultarray[24];
            //17=9-25
            resultarray[17] = resultarray[9] - resultarray[25];
            //1=2+26
            resultarray[1] = resultarray[2] + resultarray[26];
            // Unlike the j1 helper, indices 5 and 21 subtract the _68 column, and from index 19 on
            // the j2_3f columns sit three below the j2_3 ones; for example, index 19 pairs j2_3
            // column 86 with j2_3f column 83. The derived indices use the same formulas. For
            // example, 19=4, 20=2, 21=1, 22=3 and 25=0 give 18=10, and with 2=30, index 10 is 20.
            return resultarray;
        }

        //6 敞口 机构数指标不这样求
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            //base
            double[] result = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            //拿出机构数
            if (name == "z4ja_1_2" || name == "z4ja_1_2f")
            {
                //j2-3
                string cxtj = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
                //j2-3
                DataRow dr1 = null;
                // For z4ja_1_2 and z4ja_1_2f only, this path reselects the j2_3 and j2_3f rows
                // with the same two-condition filter as the base query, so that index 5 can be
                // recomputed from them; every other name returns the base array.
                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] dr1child = DJDataTable[j2_3djname].Select(cxtj);
                    dr1 = SumDataRow(dr1child);
                }
                //j2-3f
                DataRow dr2 = null;
                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    // The j2_3f rows are summed in the same way; a null table leaves dr2 null.
                    DataRow[] dr2child = DJDataTable[j2_3fdj_z4name].Select(cxtj);
                    dr2 = SumDataRow(dr2child);
                }
                //综合：j2-3_3_30_3-j2-3_3_68_3 专项：j2-3f_3_30_2-j2-3f_3_68_2
                if (lsjbdm == "1")
                {//是综合
                    //5
                    result[5] = GetRowData(dr1, ZBBase.var_j2_3_30_3_var) - GetRowData(dr1, ZBBase.var_j2_3_68_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_30_2_var) - GetRowData(dr2, ZBBase.var_j2_3f_68_2_var));
                }
                else if (lsjbdm == "2")
                {//是专项
                    //5
                    result[5] = GetRowData(dr1, ZBBase.var_j2_3_30_3_var) - GetRowData(dr1, ZBBase.var_j2_3_68_3_var) + (GetRowData(dr2, ZBBase.var_j2_3f_30_2_var) - GetRowData(dr2, ZBBase.var_j2_3f_68_2_var));
                }
            }
            // Index 5 is replaced only when lsjbdm is "1" or "2". Both cases apply the column 30
            // minus column 68 formula to each source and add the results. Any other lsjbdm value
            // leaves the base array as it was.
            return result;
        }
        #endregion
        #region 省市版本逻辑
        /// <summary>
        /// Adds higher-level tables to the DataSave that GetZBData_ex created; it never creates
        /// DataSave itself. Clearing ZbbuildinfoZ drops the earlier registrations but not the
        /// tables already stored. Each set then gets seven combining entries, all built through
        /// CreateDataByAdd, whose child keys point at tables stored earlier or at entries
        /// registered just before them.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            //总体简表A
            ZbbuildinfoZ.Clear();
            //高职（专科）层次全国情况
            List<string> childtableslist = new List<string>();
            // z4ja_1_2 had no level-0 entry in the constructor, so it gets one here from its
            // level-2 and level-1 keys.
            childtableslist.Add("z4ja_1_2$2");
            childtableslist.Add("z4ja_1_2$1");
            ZbbuildinfoZ.Add("z4ja_1_2$0", new ZBInfodetial("z4ja_1_2", "0", childtableslist, false));
            childtableslist.Clear();
            //高职（专科）层次

            childtableslist.Add("z4ja_1_1$2");
            childtableslist.Add("z4ja_1_2$2");
            // z4ja_1 at level 2 combines the level-2 keys of z4ja_1_1 and z4ja_1_2; the next entry
            // does the same at level 1.
            ZbbuildinfoZ.Add("z4ja_1$2", new ZBInfodetial("z4ja_1", "2", childtableslist, false));
            childtableslist.Clear();
            //高职（专科）层次女生
            childtableslist.Add("z4ja_1_1$1");
            childtableslist.Add("z4ja_1_2$1");
            ZbbuildinfoZ.Add("z4ja_1$1", new ZBInfodetial("z4ja_1", "1", childtableslist, false));
            childtableslist.Clear();
            //高职（专科）层次全国情况
            childtableslist.Add("z4ja_1$1");
            childtableslist.Add("z4ja_1$2");
            // Level 0 of z4ja_1 names the two z4ja_1 entries registered just above it.
            ZbbuildinfoZ.Add("z4ja_1$0", new ZBInfodetial("z4ja_1", "0", childtableslist, false));
            childtableslist.Clear();
            //高校层次
            childtableslist.Add("z4ja_1$2");
            childtableslist.Add("z4ja_2$2");
            childtableslist.Add("z4ja_3$2");
            // Top-level z4ja at level 2 combines z4ja_1, z4ja_2 and z4ja_3.
            ZbbuildinfoZ.Add("z4ja$2", new ZBInfodetial("z4ja", "2", childtableslist, false));
            childtableslist.Clear();
            //高校层次女生
            childtableslist.Add("z4ja_1$1");
            childtableslist.Add("z4ja_2$1");
            // At level 1, z4ja_3 is left out because it is registered only at level 2.
            ZbbuildinfoZ.Add("z4ja$1", new ZBInfodetial("z4ja", "1", childtableslist, false));
            childtableslist.Clear();
            //高校层次全国情况
            childtableslist.Add("z4ja$1");
            childtableslist.Add("z4ja$2");
            // z4ja$0 names the two z4ja entries above it.
            ZbbuildinfoZ.Add("z4ja$0", new ZBInfodetial("z4ja", "0", childtableslist, false));
            childtableslist.Clear();
            DataTable dt;
            // Every entry here is a combining entry, so there is no direct-query branch; tables
            // are sized with IndicatorCount, as in GetZBData_ex.
            foreach (string keyref in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[keyref].Tablenamedetial, IndicatorCount, out dt)) return false;
                if (!CreateDataByAdd(ZbbuildinfoZ[keyref].Tablenamedetial, ZbbuildinfoZ[keyref].LevelCode, IndicatorCount, ZbbuildinfoZ[keyref].Addtablename, ref dt))
                { return false; }
                if (dt == null) { return false; }//还是报错吧
                // Dictionary.Add throws on a key already in DataSave, and this method has no
                // catch, so running it twice on the same DataSave ends in an ArgumentException.
                // None of its keys match those that GetZBData_ex stores.
                DataSave.Add(ZbbuildinfoZ[keyref].Tablenamedetial + '$' + ZbbuildinfoZ[keyref].LevelCode, dt);//加入表
            }
            //专项简表A
            ZbbuildinfoZF.Clear();
            //高职（专科）层次
            childtableslist.Add("z4ja_1_2f$2");
            childtableslist.Add("z4ja_1_2f$1");
            ZbbuildinfoZF.Add("z4ja_1_2f$0", new ZBInfodetial("z4ja_1_2f", "0", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1_1f$2");
            childtableslist.Add("z4ja_1_2f$2");
            // z4ja_1f at level 2 combines the level-2 f tables of z4ja_1_1f and z4ja_1_2f.
            ZbbuildinfoZF.Add("z4ja_1f$2", new ZBInfodetial("z4ja_1f", "2", childtableslist, false));
            childtableslist.Clear();
            //高职（专科）层次女生
            childtableslist.Add("z4ja_1_1f$1");
            childtableslist.Add("z4ja_1_2f$1");
            ZbbuildinfoZF.Add("z4ja_1f$1", new ZBInfodetial("z4ja_1f", "1", childtableslist, false));
            childtableslist.Clear();
            //高职（专科）层次全国情况
            childtableslist.Add("z4ja_1f$1");
            childtableslist.Add("z4ja_1f$2");
            ZbbuildinfoZF.Add("z4ja_1f$0", new ZBInfodetial("z4ja_1f", "0", childtableslist, false));
            childtableslist.Clear();

            //高校层次
            childtableslist.Add("z4ja_1f$2");
            childtableslist.Add("z4ja_2f$2");
            childtableslist.Add("z4ja_3f$2");
            // As in the general set, z4ja_3f contributes only at level 2.
            ZbbuildinfoZF.Add("z4jaf$2", new ZBInfodetial("z4jaf", "2", childtableslist, false));
            childtableslist.Clear();
            //高校层次女生
            childtableslist.Add("z4ja_1f$1");
            childtableslist.Add("z4ja_2f$1");
            ZbbuildinfoZF.Add("z4jaf$1", new ZBInfodetial("z4jaf", "1", childtableslist, false));
            childtableslist.Clear();
            //高校层次全国情况
            childtableslist.Add("z4jaf$1");
            childtableslist.Add("z4jaf$2");
            ZbbuildinfoZF.Add("z4jaf$0", new ZBInfodetial("z4jaf", "0", childtableslist, false));
            childtableslist.Clear();

            // Same build loop for the f set, with tables sized by IndicatorFormulaCount.
            foreach (string keyref in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[keyref].Tablenamedetial, IndicatorFormulaCount, out dt)) return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[keyref].Tablenamedetial, ZbbuildinfoZF[keyref].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keyref].Addtablename, ref dt))
                { return false; }
                if (dt == null) { return false; }//还是报错吧
                DataSave.Add(ZbbuildinfoZF[keyref].Tablenamedetial + '$' + ZbbuildinfoZF[keyref].LevelCode, dt);
            }
            // Reached only when every table was created and combined; a failure returns false
            // earlier and leaves the tables already added in DataSave.
            return true;
        }
        /// <summary>
        /// Registers and builds the same seven combining entries per set as GetZBDataFinal, in the
        /// same order and with the same child lists. It adds them to DataSave the same way, so it
        /// likewise needs an existing DataSave and fails on a key that is already present.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            //总体简表A
            ZbbuildinfoZ.Clear();
            //高职（专科）层次
            List<string> childtableslist = new List<string>();
            childtableslist.Add("z4ja_1_2$2");
            childtableslist.Add("z4ja_1_2$1");
            // Level 0 for z4ja_1_2 from its level-2 and level-1 keys.
            ZbbuildinfoZ.Add("z4ja_1_2$0", new ZBInfodetial("z4ja_1_2", "0", childtableslist, false));
            childtableslist.Clear();
            //普通高校
            childtableslist.Add("z4ja_1_1$2");
            childtableslist.Add("z4ja_1_2$2");
            ZbbuildinfoZ.Add("z4ja_1$2", new ZBInfodetial("z4ja_1", "2", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1_1$1");
            childtableslist.Add("z4ja_1_2$1");
            ZbbuildinfoZ.Add("z4ja_1$1", new ZBInfodetial("z4ja_1", "1", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1$1");
            childtableslist.Add("z4ja_1$2");
            // z4ja_1$0 is registered after the z4ja_1 level-1 and level-2 entries it names.
            ZbbuildinfoZ.Add("z4ja_1$0", new ZBInfodetial("z4ja_1", "0", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1$2");
            childtableslist.Add("z4ja_2$2");
            childtableslist.Add("z4ja_3$2");
            ZbbuildinfoZ.Add("z4ja$2", new ZBInfodetial("z4ja", "2", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1$1");
            childtableslist.Add("z4ja_2$1");
            ZbbuildinfoZ.Add("z4ja$1", new ZBInfodetial("z4ja", "1", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja$1");
            childtableslist.Add("z4ja$2");
            ZbbuildinfoZ.Add("z4ja$0", new ZBInfodetial("z4ja", "0", childtableslist, false));
            childtableslist.Clear();
            DataTable dt;
            // Each entry is created with IndicatorCount and filled through CreateDataByAdd; the
            // first failure returns false.
            foreach (string keyref in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[keyref].Tablenamedetial, IndicatorCount, out dt)) return false;
                if (!CreateDataByAdd(ZbbuildinfoZ[keyref].Tablenamedetial, ZbbuildinfoZ[keyref].LevelCode, IndicatorCount, ZbbuildinfoZ[keyref].Addtablename, ref dt))
                { return false; }
                if (dt == null) { return false; }//还是报错吧
                // An ArgumentException from a duplicate key is not caught here.
                DataSave.Add(ZbbuildinfoZ[keyref].Tablenamedetial + '$' + ZbbuildinfoZ[keyref].LevelCode, dt);//加入表
            }
            //专项简表A
            ZbbuildinfoZF.Clear();
            //高职（专科）层次
            childtableslist.Add("z4ja_1_2f$2");
            childtableslist.Add("z4ja_1_2f$1");
            ZbbuildinfoZF.Add("z4ja_1_2f$0", new ZBInfodetial("z4ja_1_2f", "0", childtableslist, false));
            childtableslist.Clear();
            //普通高校
            childtableslist.Add("z4ja_1_1f$2");
            childtableslist.Add("z4ja_1_2f$2");
            // The f entries repeat the general ones with f appended.
            ZbbuildinfoZF.Add("z4ja_1f$2", new ZBInfodetial("z4ja_1f", "2", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1_1f$1");
            childtableslist.Add("z4ja_1_2f$1");
            ZbbuildinfoZF.Add("z4ja_1f$1", new ZBInfodetial("z4ja_1f", "1", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1f$1");
            childtableslist.Add("z4ja_1f$2");
            ZbbuildinfoZF.Add("z4ja_1f$0", new ZBInfodetial("z4ja_1f", "0", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1f$2");
            childtableslist.Add("z4ja_2f$2");
            childtableslist.Add("z4ja_3f$2");
            ZbbuildinfoZF.Add("z4jaf$2", new ZBInfodetial("z4jaf", "2", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4ja_1f$1");
            childtableslist.Add("z4ja_2f$1");
            ZbbuildinfoZF.Add("z4jaf$1", new ZBInfodetial("z4jaf", "1", childtableslist, false));
            childtableslist.Clear();

            childtableslist.Add("z4jaf$1");
            childtableslist.Add("z4jaf$2");
            ZbbuildinfoZF.Add("z4jaf$0", new ZBInfodetial("z4jaf", "0", childtableslist, false));
            childtableslist.Clear();

            // Same build loop for the f set, sized with IndicatorFormulaCount.
            foreach (string keyref in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[keyref].Tablenamedetial, IndicatorFormulaCount, out dt)) return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[keyref].Tablenamedetial, ZbbuildinfoZF[keyref].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keyref].Addtablename, ref dt))
                { return false; }
                if (dt == null) { return false; }//还是报错吧
                DataSave.Add(ZbbuildinfoZF[keyref].Tablenamedetial + '$' + ZbbuildinfoZF[keyref].LevelCode, dt);
            }
            // True only after all fourteen combining tables have been stored.
            return true;
        }
        #endregion
    }
}
