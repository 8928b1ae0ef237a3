/*
 * Builds the z12 indicator tables for one region from two tables returned by
 * ZbDataAccess.SelectDJB. The constructor fills two maps, ZbbuildinfoZ and ZbbuildinfoZF. Each
 * entry either carries a relation code, so its table is computed from source rows, or lists other
 * entries whose tables are added together. GetZBData_ex loads the two source tables into
 * DJDataTable and then walks both maps. It creates each table, fills it through CreateDataZ,
 * CreateDataZF or CreateDataByAdd, and stores the result in DataSave. CreateDataZ and CreateDataZF
 * write values from filtered source rows into fixed row numbers, then build subtotal rows from
 * them; any false result or exception stops the whole build with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using Beldevo.Common;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Sets IndicatorCode to z12, defines the two build maps and overrides GetZBData_ex of ZBBase
    /// with the steps that fill them.
    /// </summary>
    public class Report12Builder : ZBBase
    {
        /// <summary>
        /// Logger named after this type; it records only the exceptions caught in GetZBData_ex.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Report12Builder));
        /// <summary>
        /// Passes every argument to ZBBase unchanged, then fills the two build maps. Each key is
        /// written as a table name, a '$' and a level code, the same form GetZBData_ex uses for its
        /// DataSave keys. Entries with true as the last argument are computed from source rows
        /// picked by the given lsgxdm code. Entries with false list the keys whose tables are
        /// added.
        /// </summary>
        public Report12Builder(string dqdm,string dqmc,int levelnumber,int znum , int znumf, string tablename, string tablenamef)
            : base( dqdm, dqmc, levelnumber,  znum,  znumf,  tablename,  tablenamef)
        {
            IndicatorCode = "z12";
            //z12_1_1
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZ.Add("z12_1_1$1", new ZBInfodetial("z12_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z12_1_1$2", new ZBInfodetial("z12_1_1", "2", ZBBase.lsgxdm21, true));
            //z12_1_2
            ZbbuildinfoZ.Add("z12_1_2$1", new ZBInfodetial("z12_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z12_1_2$2", new ZBInfodetial("z12_1_2", "2", ZBBase.lsgxdm22, true));
            //z12_2
            ZbbuildinfoZ.Add("z12_2$1", new ZBInfodetial("z12_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z12_2$2", new ZBInfodetial("z12_2", "2", ZBBase.lsgxdm24, true));
            //z12_3 
            ZbbuildinfoZ.Add("z12_3$2", new ZBInfodetial("z12_3", "2", ZBBase.lsgxdm25, true));
             //综上所述 
            List<string> zlstTablename = new List<string>();
            // Level 0 of each leaf pair lists its level 1 and level 2 keys, so z12_1_1$0 is made
            // from z12_1_1$1 plus z12_1_1$2. In every additive entry of this map, each listed key
            // was added to the map earlier.
            zlstTablename.Add("z12_1_1$1");
            zlstTablename.Add("z12_1_1$2");
            ZbbuildinfoZ.Add("z12_1_1$0", new ZBInfodetial("z12_1_1", "0", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1_2$1");
            zlstTablename.Add("z12_1_2$2");
            ZbbuildinfoZ.Add("z12_1_2$0", new ZBInfodetial("z12_1_2", "0", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_2$1");
            zlstTablename.Add("z12_2$2");
            ZbbuildinfoZ.Add("z12_2$0", new ZBInfodetial("z12_2", "0", zlstTablename, false));
            zlstTablename.Clear();
            //平台部分
            zlstTablename.Add("z12_1_1$1");
            zlstTablename.Add("z12_1_2$1");
            // z12_1 has no relation code of its own: its level 1 table joins the level 1 tables of
            // z12_1_1 and z12_1_2, and its level 2 table joins the level 2 ones.
            ZbbuildinfoZ.Add("z12_1$1", new ZBInfodetial("z12_1", "1", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1_1$2");
            zlstTablename.Add("z12_1_2$2");
            ZbbuildinfoZ.Add("z12_1$2", new ZBInfodetial("z12_1", "2", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1$1");
            zlstTablename.Add("z12_1$2");
            // z12_1$0 is built from the two combined z12_1 levels rather than from the four leaf
            // tables, so it is a sum of sums.
            ZbbuildinfoZ.Add("z12_1$0", new ZBInfodetial("z12_1", "0", zlstTablename,false));
            zlstTablename.Clear();
            //学校部分
            zlstTablename.Add("z12_1$1");
            zlstTablename.Add("z12_2$1");
            // z12$1 takes z12_1$1 and z12_2$1; z12_3 has no level 1 entry to contribute.
            ZbbuildinfoZ.Add("z12$1", new ZBInfodetial("z12", "1", zlstTablename,false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1$2");
            zlstTablename.Add("z12_2$2");
            zlstTablename.Add("z12_3$2");
            // The only combined entry with three parts, because z12_3$2 counts at level 2 alone.
            ZbbuildinfoZ.Add("z12$2", new ZBInfodetial("z12", "2", zlstTablename,false));
            zlstTablename.Clear();
            zlstTablename.Add("z12$1");
            zlstTablename.Add("z12$2");
            // Top of the tree: z12$0 = z12$1 + z12$2. Through the entries above, this covers
            // z12_1_1, z12_1_2 and z12_2 at both levels and z12_3 at level 2.
            ZbbuildinfoZ.Add("z12$0", new ZBInfodetial("z12", "0", zlstTablename, false));
            zlstTablename.Clear();

            // ZbbuildinfoZF repeats the same tree with an f after every table name and the same
            // relation code per level. GetZBData_ex sizes it with IndicatorFormulaCount and
            // computes it with CreateDataZF.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z12_1_1f$1", new ZBInfodetial("z12_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZF.Add("z12_1_1f$2", new ZBInfodetial("z12_1_1f", "2", ZBBase.lsgxdm21, true));
            //z12_1_2
            ZbbuildinfoZF.Add("z12_1_2f$1", new ZBInfodetial("z12_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZF.Add("z12_1_2f$2", new ZBInfodetial("z12_1_2f", "2", ZBBase.lsgxdm22, true));
            //z12_2
            ZbbuildinfoZF.Add("z12_2f$1", new ZBInfodetial("z12_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZF.Add("z12_2f$2", new ZBInfodetial("z12_2f", "2", ZBBase.lsgxdm24, true));
            //z12_3 
            ZbbuildinfoZF.Add("z12_3f$2", new ZBInfodetial("z12_3f", "2", ZBBase.lsgxdm25, true));

            //综上所述
            zlstTablename.Add("z12_1_1f$1");
            zlstTablename.Add("z12_1_1f$2");
            ZbbuildinfoZF.Add("z12_1_1f$0", new ZBInfodetial("z12_1_1f", "0", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1_2f$1");
            zlstTablename.Add("z12_1_2f$2");
            ZbbuildinfoZF.Add("z12_1_2f$0", new ZBInfodetial("z12_1_2f", "0", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_2f$1");
            zlstTablename.Add("z12_2f$2");
            ZbbuildinfoZF.Add("z12_2f$0", new ZBInfodetial("z12_2f", "0", zlstTablename, false));
            zlstTablename.Clear();
            //平台部分
            zlstTablename.Add("z12_1_1f$1");
            zlstTablename.Add("z12_1_2f$1");
            ZbbuildinfoZF.Add("z12_1f$1", new ZBInfodetial("z12_1f", "1", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1_1f$2");
            zlstTablename.Add("z12_1_2f$2");
            ZbbuildinfoZF.Add("z12_1f$2", new ZBInfodetial("z12_1f", "2", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1f$1");
            zlstTablename.Add("z12_1f$2");
            ZbbuildinfoZF.Add("z12_1f$0", new ZBInfodetial("z12_1f", "0", zlstTablename, false));
            zlstTablename.Clear();
            //学校部分
            zlstTablename.Add("z12_1f$1");
            zlstTablename.Add("z12_2f$1");
            ZbbuildinfoZF.Add("z12f$1", new ZBInfodetial("z12f", "1", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12_1f$2");
            zlstTablename.Add("z12_2f$2");
            zlstTablename.Add("z12_3f$2");
            ZbbuildinfoZF.Add("z12f$2", new ZBInfodetial("z12f", "2", zlstTablename, false));
            zlstTablename.Clear();
            zlstTablename.Add("z12f$1");
            zlstTablename.Add("z12f$2");
            ZbbuildinfoZF.Add("z12f$0", new ZBInfodetial("z12f", "0", zlstTablename, false));
            zlstTablename.Clear();


            zlstTablename = null; 
        }

        /// <summary>
        /// Rebuilds DataSave from scratch: first every ZbbuildinfoZ table, then every ZbbuildinfoZF
        /// table, in the order each dictionary enumerates its keys. Returns true only when every
        /// entry was created, filled and stored. The first failure returns false and leaves
        /// DataSave holding the tables stored so far.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //表判定
                if (!GetJBDJData())
                {
                    // GetJBDJData returns true on every path shown; an exception from its database
                    // calls lands in the catch below instead.
                    return false;
                }

                //生成表第1步 算法
                DataSave = new Dictionary<string,DataTable>();
                DataTable dt;
                // Entries run in the dictionary's enumeration order; the constructor adds every
                // combined entry after the keys it lists.
                foreach (string tablename in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // The table is created with IndicatorCount for its size before any values are
                    // written; a false result aborts the build.
                    if (!this.CreateTable(ZbbuildinfoZ[tablename].Tablenamedetial, IndicatorCount, out dt)) { return false; }
                    // true means compute from source rows using RelationCode; false means add the
                    // tables named in Addtablename.
                    if (ZbbuildinfoZ[tablename].Buildway)
                    {
                        //算法
                        if (!CreateDataZ(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //表1加表2加表3加表4
                       if( !CreateDataByAdd(ZbbuildinfoZ[tablename].Tablenamedetial, ZbbuildinfoZ[tablename].LevelCode, IndicatorCount, ZbbuildinfoZ[tablename].Addtablename, ref dt))
                       {
                           return false;
                       }
                    }
                    // If a fill method reports success but leaves dt null, the build still fails
                    // instead of storing null.
                    if (dt == null) 
                    { 
                        return false; 
                    }
                    // Dictionary.Add throws ArgumentException on a repeated key; the catch below
                    // turns that into false.
                    DataSave.Add(ZbbuildinfoZ[tablename].Tablenamedetial + '$' + ZbbuildinfoZ[tablename].LevelCode, dt);
                }
               
                //生成表第2部分
                DataTable dtf;
                // Same steps for the second map, sized by IndicatorFormulaCount and computed by
                // CreateDataZF. Its keys carry an f, so they differ from the first map's keys in
                // DataSave.
                foreach (string tablename in ZbbuildinfoZF.Keys)
                {
                    dtf = null;
                    if (!this.CreateTable(ZbbuildinfoZF[tablename].Tablenamedetial, IndicatorFormulaCount, out dtf)) { return false; }
                    if (ZbbuildinfoZF[tablename].Buildway)
                    {
                        //算法
                        if (!CreateDataZF(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].RelationCode, ref dtf))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //表1加表2加表3加表4
                        if (!CreateDataByAdd(ZbbuildinfoZF[tablename].Tablenamedetial, ZbbuildinfoZF[tablename].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[tablename].Addtablename, ref dtf))
                        {
                            return false;
                        }
                    }
                    if (dtf == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[tablename].Tablenamedetial + '$' + ZbbuildinfoZF[tablename].LevelCode, dtf);
                }

                // Reached only after both maps are fully stored.
                return true;
            }
            catch (Exception ee)
            {
                // Any exception is logged together with the exception object and reported as
                // false. This includes an index outside a value array and an invalid Select
                // filter.
                log.Error("获取综12表数据出现错误", ee);
                return false;
            }
        }

        /// <summary>
        /// 取得机保单位表
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //查询数据库
            j1_4table = ZbDataAccess.SelectDJB(j1_4djname, RegionCode, Conn);
            // Both tables are read with the same RegionCode and Conn.
            // CreateDataGaoXiaobylsgxdm_xxlbdm reads the first and
            // CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm reads the second.
            j2_4table = ZbDataAccess.SelectDJB(j2_4djname, RegionCode, Conn);

            //添加到词典
            DJDataTable = new Dictionary<string,DataTable>();
            // Keyed by the table names so the two helpers can look them up. A null result from
            // SelectDJB is stored as is, and the helpers then return zeros.
            DJDataTable.Add(j1_4djname, j1_4table);
            DJDataTable.Add(j2_4djname, j2_4table);
            return true;
        }
        /// <summary>
        /// Fills a computed table for one level. lsgxdm selects the source rows, and lsjbdm is
        /// passed to Addrow and AddByrow with each row number. Rows 4–7 come from the first source
        /// table and rows 9–32 from the second. Subtotal rows are then built, each before any later
        /// subtotal that lists it.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)//数据填表
        {
            #region 算法

            #region 算法：
            //平台部分
            //0 1 3 普高
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm,ZBBase.xxlbdm111,number),lsjbdm, 4);
            //0 1 2 中专
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //0 1 4 职高
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //0 1 6 特殊教育
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            //0 2 1 普高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            //0 2 2 中专
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Same school type as row 10, narrowed by the extra cxfldmnot11 condition. Row 11
            // feeds no subtotal below, and neither do rows 17, 19, 23 and 29, which are narrowed
            // the same way.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);

            //0 2 3 职高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            //0 2 4 特殊教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
            //0 2 5 4*					
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);

            //0 2 6 5+
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
            //0 2 7 1+2+3
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
            //0 2 8 普通 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            //0 2 9 特殊教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
            //0 3 1 初中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
            //0 3 2 小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
            //0 4 1 具备条件的乡镇小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
            //0 4 2 小规模小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);
            //0 4 3 民办初中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);
            //0 5 1 其他
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);

            //平台部分
            //普高=0111*+0112（+0113）
            List<int> lstrow = new List<int>();
            // Row 3 is built from rows 4 and 5; row 6 is filled above but appears in no subtotal.
            lstrow.Add(4);
            lstrow.Add(5);
            AddByrow(ref dt,3,lsjbdm,lstrow);
            //中专=0112+0113
            lstrow.Clear();
            lstrow.Add(3);
            lstrow.Add(7);
            // Row 2 uses the finished row 3 together with row 7, which is why row 3 is built
            // first.
            AddByrow(ref dt,2,lsjbdm,lstrow);
            //职业教育=0221+0222+0223+0411*
            lstrow.Clear();
            lstrow.Add(9);
            lstrow.Add(10);
            lstrow.Add(12);
            lstrow.Add(13);
            // Row 8 takes rows 9, 10, 12 and 13; the narrowed row 11 is left out.
            AddByrow(ref dt, 8, lsjbdm, lstrow);
            //4*
            lstrow.Clear();
            lstrow.Add(16);
            lstrow.Add(18);
            // Row 15 is built from rows 16 and 18 and must exist before row 14 reads it.
            AddByrow(ref dt, 15, lsjbdm, lstrow);
            //5*+
            lstrow.Clear();
            lstrow.Add(15);
            lstrow.Add(20);
            // Row 14 combines row 15 with row 20.
            AddByrow(ref dt, 14, lsjbdm, lstrow);
            //0622 0623
            lstrow.Clear();
            lstrow.Add(22);
            lstrow.Add(24);
            // Row 21 is built from rows 22 and 24, and row 25 below from rows 26 and 27.
            AddByrow(ref dt, 21, lsjbdm, lstrow);
            //0624
            lstrow.Clear();
            lstrow.Add(26);
            lstrow.Add(27);
            AddByrow(ref dt, 25, lsjbdm, lstrow);
            //综上所述
            lstrow.Clear();
            lstrow.Add(2);
            lstrow.Add(8);
            lstrow.Add(14);
            lstrow.Add(21);
            lstrow.Add(25);
            lstrow.Add(28);
            lstrow.Add(30);
            lstrow.Add(31);
            lstrow.Add(32);
            // Row 1 is built last because it reads subtotals 2, 8, 14, 21 and 25 along with detail
            // rows 28, 30, 31 and 32.
            AddByrow(ref dt, 1, lsjbdm, lstrow);
            lstrow.Clear();

            lstrow = null;
            #endregion
            #endregion
            return true;
        }

        /// <summary>
        /// Same scheme as CreateDataZ for the f tables, but with a different row layout. Rows 4–7
        /// come from the first source table and rows 10–26 from the second, and subtotals 3, 2, 9,
        /// 8, 17, 18 and 1 are built in that order. Some type codes also differ: row 23 uses
        /// xxlbdm7, and row 26 joins ten codes.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)//数据填表
        {
            #region 算法

            #region 算法：

            #region 算法：
            //平台部分
            //0 1 3 普高
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //0 1 2 中专
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //0 1 4 职高
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //0 1 6 特殊教育
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            //0 2 1 普高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            //0 2 2 中专
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            // Narrowed rows 12, 16, 20, 22 and 25 add cxfldmnot11; of these, only rows 20 and 22
            // feed a subtotal (row 18).
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);

            //0 2 3 职高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            //0 2 4 特殊教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
            //0 2 5 4*					
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);

            //0 2 6 5+
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm413, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm413, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            //0 2 8 普通 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            //0 2 9 特殊教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);
            //0 4 1 具备条件的乡镇小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
            //0 5 1 其他
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm421 + ZBBase.OrOperator + ZBBase.xxlbdm422  + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 26);

            //平台部分
            //普高=0111*+0112（+0113）
            List<int> lstrow = new List<int>();
            // Row 3 is built from rows 4 and 5, then row 2 from row 3 and row 7, as in
            // CreateDataZ.
            lstrow.Add(4);
            lstrow.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lstrow);
            //中专=0112+0113
            lstrow.Clear();
            lstrow.Add(3);
            lstrow.Add(7);
            AddByrow(ref dt, 2, lsjbdm, lstrow);
            //职业教育=0221+0222+0223+0411*
            lstrow.Clear();
            // Unlike CreateDataZ, row 9 here takes the narrowed row 11 along with rows 10, 13 and
            // 14, and is itself a part of row 8.
            lstrow.Add(10);
            lstrow.Add(11);
            lstrow.Add(13);
            lstrow.Add(14);
            AddByrow(ref dt, 9, lsjbdm, lstrow);
            //4*
            lstrow.Clear();
            // Row 8 = row 9 + row 15, so row 9 must be complete first.
            lstrow.Add(9);
            lstrow.Add(15);
            AddByrow(ref dt, 8, lsjbdm, lstrow);
            //5*+
            lstrow.Clear();
            // Row 17 is built from rows 19, 21 and 23. Row 18 below is built from the narrowed
            // rows 20 and 22 and is not used by row 1.
            lstrow.Add(19);
            lstrow.Add(21);
            lstrow.Add(23);
            AddByrow(ref dt, 17, lsjbdm, lstrow);
            //0622 0623
            lstrow.Clear();
            lstrow.Add(20);
            lstrow.Add(22);
            AddByrow(ref dt, 18, lsjbdm, lstrow);
            //综上所述
            lstrow.Clear();
            // Row 1 is built last, from subtotals 2, 8 and 17 and detail rows 24 and 26.
            lstrow.Add(2);
            lstrow.Add(8);
            lstrow.Add(17);
            lstrow.Add(24);
            lstrow.Add(26);
            AddByrow(ref dt, 1, lsjbdm, lstrow);
            lstrow.Clear();
            #endregion
            lstrow = null;
            #endregion
            #endregion
            return true;
        }
        /// <summary>
        /// 计算综12和高校相关数据
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm,string xxlbdm,int number)
        {
            //创建查询条件
            string ss = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            // Filters the first source table (j1_4djname) for rows matching both the lsgxdm and
            // xxlbdm conditions joined by ZBBase.and. It hands them to SumDataRow and copies
            // selected columns of the returned row into fixed slots of one value array.
            DataRow drtemp = null;//存储汇总行
            // The array size is number + 1. Slots up to 12 are written below, so number must be at
            // least 12, or the assignment throws and GetZBData_ex returns false.
            double[] yeardata = new double[number + 1];//初始化年份字典 0序列号 1联动数据

            #region 初始化数据 为0
            //初始化数据
            int i;
            for (i = 0; i < (number + 1); i++)
            {
                yeardata[i] = 0;
            }
            #endregion
            #region 取得2和综2的加和数据 
            // A null source table skips the query and leaves drtemp null.
            if (DJDataTable[j1_4djname] != null)
            {
                DataRow[] drs = DJDataTable[j1_4djname].Select(ss);
                 drtemp =SumDataRow(drs);
            }
             //空数据返回
            if (drtemp == null)
            {
                // A missing source table or no row from SumDataRow gives an all-zero array.
                return yeardata;
            }
            #endregion
            #region 汇总数据
             yeardata[1] = 0;
            yeardata[8] = 0;
            #region 2
            // Slots 2–7 and 9–12 take the j1_4 columns with matching numbers; slot 0 and any slot
            // above 12 stay zero.
            yeardata[2] = GetRowData(drtemp, ZBBase.var_j1_4_2_2_var);
            yeardata[3] = GetRowData(drtemp, ZBBase.var_j1_4_3_2_var);
            yeardata[4] = GetRowData(drtemp, ZBBase.var_j1_4_4_2_var);
            yeardata[5] = GetRowData(drtemp, ZBBase.var_j1_4_5_2_var);
            yeardata[6] = GetRowData(drtemp, ZBBase.var_j1_4_6_2_var);
            yeardata[7] = GetRowData(drtemp, ZBBase.var_j1_4_7_2_var);
            yeardata[9] = GetRowData(drtemp, ZBBase.var_j1_4_9_2_var);
            yeardata[10] = GetRowData(drtemp, ZBBase.var_j1_4_10_2_var);
            yeardata[11] = GetRowData(drtemp, ZBBase.var_j1_4_11_2_var);
            yeardata[12] = GetRowData(drtemp, ZBBase.var_j1_4_12_2_var);
           #endregion
            //汇总为行
             yeardata[1] = yeardata[2] + yeardata[3] + yeardata[4] + yeardata[5] + yeardata[6] + yeardata[7];
             // Slot 1 totals slots 2–7 and slot 8 totals slots 9–12. For example, columns giving
             // 3, 0, 2, 1, 0, 4 make slot 1 equal 10.
             yeardata[8] = yeardata[9] + yeardata[10] + yeardata[11] + yeardata[12] ;
            #endregion
            return yeardata;
        }
        /// <summary>
        /// 计算综1和非高校数据
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            //创建查询条件
            string ss = string.Empty;
            // An empty cxfldm leaves out the third condition, giving the same two-part filter as
            // the first helper; any other value adds it as a third part joined by ZBBase.and.
            if (cxfldm != string.Empty)
            {
                ss = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                ss = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }
            DataRow drtemp = null;//存储汇总行
            // Same layout and size rule as the first helper: number must be at least 12.
            double[] yeardata = new double[number + 1];//初始化年份字典 0序列号 1联动数据

            #region 初始化数据 为0
            //初始化数据
            int i;
            for (i = 0; i < (number + 1); i++)
            {
                yeardata[i] = 0;
            }
            #endregion
            #region 取得1和综1的加和数据
            // Reads the second source table (j2_4djname); a null table leaves drtemp null.
            if (DJDataTable[j2_4djname] != null)
            {
                DataRow[] drs = DJDataTable[j2_4djname].Select(ss);
                drtemp = SumDataRow(drs);
            }
            //空数据返回
            if (drtemp == null)
            {
                // A missing table or no row from SumDataRow returns all zeros.
                return yeardata;
            }
            #endregion
            #region 汇总数据
            yeardata[1] = 0;
            yeardata[8] = 0;
            #region 2
            // Slots 2–7 and 9–12 take the j2_4 columns with matching numbers.
            yeardata[2] = GetRowData(drtemp, ZBBase.var_j2_4_2_2_var);
            yeardata[3] = GetRowData(drtemp, ZBBase.var_j2_4_3_2_var);
            yeardata[4] = GetRowData(drtemp, ZBBase.var_j2_4_4_2_var);
            yeardata[5] = GetRowData(drtemp, ZBBase.var_j2_4_5_2_var);
            yeardata[6] = GetRowData(drtemp, ZBBase.var_j2_4_6_2_var);
            yeardata[7] = GetRowData(drtemp, ZBBase.var_j2_4_7_2_var);
            yeardata[9] = GetRowData(drtemp, ZBBase.var_j2_4_9_2_var);
            yeardata[10] = GetRowData(drtemp, ZBBase.var_j2_4_10_2_var);
            yeardata[11] = GetRowData(drtemp, ZBBase.var_j2_4_11_2_var);
            yeardata[12] = GetRowData(drtemp, ZBBase.var_j2_4_12_2_var);
            #endregion
            //汇总为行
            yeardata[1] = yeardata[2] + yeardata[3] + yeardata[4] + yeardata[5] + yeardata[6] + yeardata[7];
            // Totals work as in the first helper: slot 1 = slots 2–7 and slot 8 = slots 9–12. For
            // example, slots 9–12 of 5, 0, 1, 2 give slot 8 = 8.
            yeardata[8] = yeardata[9] + yeardata[10] + yeardata[11] + yeardata[12] ;
            #endregion
            return yeardata;
        }
    }
}
