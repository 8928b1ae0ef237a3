/*
 * Builds the z5 group of summary tables and a parallel "f" group for one region, each as a
 * DataTable kept in DataSave under a "name$level" key. The constructor registers every table as
 * either a detail table, filled by filtering the two registration tables that GetJBDJData loads by
 * a relation code and school category codes, or a summing table that adds earlier tables row by
 * row. GetZBData_ex walks both registries in the order the entries were added, so each summing
 * table finds its sources already stored. Detail rows come from CreateDataZ or CreateDataZF
 * through AddrowZ5, their subtotal rows from AddByRowZ5, and the summing tables from
 * CreateDataByAddZ5.
 */
using Beldevo.Common;
using Beldevo.DataAccess;
using Beldevo.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综表5
    /// </summary>
    public class ComprehensiveTable5 : ZBBase
    {
        public ComprehensiveTable5(string dqdm, string dqmc, int levelnumber, int znum, int znumf,string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z5";
            // Each key is the table name plus '$' plus the level code, the same string
            // GetZBData_ex uses as the DataSave key, so summing entries can name their sources by
            // key. Entries whose last argument is true are built from the relation code passed in;
            // entries with false add up the listed tables instead.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZ.Add("z5_1_1$1", new ZBInfodetial("z5_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z5_1_1$2", new ZBInfodetial("z5_1_1", "2", lsgxdm21, true));

            ZbbuildinfoZ.Add("z5_1_2$1", new ZBInfodetial("z5_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z5_1_2$2", new ZBInfodetial("z5_1_2", "2", lsgxdm22, true));

            ZbbuildinfoZ.Add("z5_2$1", new ZBInfodetial("z5_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z5_2$2", new ZBInfodetial("z5_2", "2", lsgxdm24, true));

            // z5_3 exists only at level 2, so it feeds z5$2 and has no level 1 or level 0 entry of
            // its own.
            ZbbuildinfoZ.Add("z5_3$2", new ZBInfodetial("z5_3", "2", lsgxdm25, true));

            // Every summing entry is added after the entries it lists. Level 0 adds levels 1 and 2
            // of the same name, and a parent name adds its children at the same level, e.g. z5_1$1
            // adds z5_1_1$1 and z5_1_2$1.
            List<string> tablenamelist = new List<string>();
            tablenamelist.Add("z5_1_1$1");
            tablenamelist.Add("z5_1_1$2");
            ZbbuildinfoZ.Add("z5_1_1$0", new ZBInfodetial("z5_1_1", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_2$1");
            tablenamelist.Add("z5_1_2$2");
            ZbbuildinfoZ.Add("z5_1_2$0", new ZBInfodetial("z5_1_2", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_2$1");
            tablenamelist.Add("z5_2$2");
            ZbbuildinfoZ.Add("z5_2$0", new ZBInfodetial("z5_2", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_1$1");
            tablenamelist.Add("z5_1_2$1");
            ZbbuildinfoZ.Add("z5_1$1", new ZBInfodetial("z5_1", "1", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_1$2");
            tablenamelist.Add("z5_1_2$2");
            ZbbuildinfoZ.Add("z5_1$2", new ZBInfodetial("z5_1", "2", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1$1");
            tablenamelist.Add("z5_1$2");
            ZbbuildinfoZ.Add("z5_1$0", new ZBInfodetial("z5_1", "0", tablenamelist, false));
            tablenamelist.Clear();

            // z5$1 has two sources while z5$2 also takes z5_3$2; z5$0 comes last because it needs
            // both z5$1 and z5$2.
            tablenamelist.Add("z5_1$1");
            tablenamelist.Add("z5_2$1");
            ZbbuildinfoZ.Add("z5$1", new ZBInfodetial("z5", "1", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1$2");
            tablenamelist.Add("z5_2$2");
            tablenamelist.Add("z5_3$2");
            ZbbuildinfoZ.Add("z5$2", new ZBInfodetial("z5", "2", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5$1");
            tablenamelist.Add("z5$2");
            ZbbuildinfoZ.Add("z5$0", new ZBInfodetial("z5", "0", tablenamelist, false));
            tablenamelist.Clear();

            // The f registry mirrors the z5 one key for key with an f suffix on each name, so its
            // DataSave keys never collide with the z5 keys in the shared DataSave.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z5_1_1f$1", new ZBInfodetial("z5_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z5_1_1f$2", new ZBInfodetial("z5_1_1f", "2", lsgxdm21, true));

            ZbbuildinfoZF.Add("z5_1_2f$1", new ZBInfodetial("z5_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z5_1_2f$2", new ZBInfodetial("z5_1_2f", "2", lsgxdm22, true));

            ZbbuildinfoZF.Add("z5_2f$1", new ZBInfodetial("z5_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z5_2f$2", new ZBInfodetial("z5_2f", "2", lsgxdm24, true));

            ZbbuildinfoZF.Add("z5_3f$2", new ZBInfodetial("z5_3f", "2", lsgxdm25, true));

            tablenamelist.Add("z5_1_1f$1");
            tablenamelist.Add("z5_1_1f$2");
            ZbbuildinfoZF.Add("z5_1_1f$0", new ZBInfodetial("z5_1_1f", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_2f$1");
            tablenamelist.Add("z5_1_2f$2");
            ZbbuildinfoZF.Add("z5_1_2f$0", new ZBInfodetial("z5_1_2f", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_2f$1");
            tablenamelist.Add("z5_2f$2");
            ZbbuildinfoZF.Add("z5_2f$0", new ZBInfodetial("z5_2f", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_1f$1");
            tablenamelist.Add("z5_1_2f$1");
            ZbbuildinfoZF.Add("z5_1f$1", new ZBInfodetial("z5_1f", "1", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1_1f$2");
            tablenamelist.Add("z5_1_2f$2");
            ZbbuildinfoZF.Add("z5_1f$2", new ZBInfodetial("z5_1f", "2", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1f$1");
            tablenamelist.Add("z5_1f$2");
            ZbbuildinfoZF.Add("z5_1f$0", new ZBInfodetial("z5_1f", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1f$1");
            tablenamelist.Add("z5_2f$1");
            ZbbuildinfoZF.Add("z5f$1", new ZBInfodetial("z5f", "1", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5_1f$2");
            tablenamelist.Add("z5_2f$2");
            tablenamelist.Add("z5_3f$2");
            ZbbuildinfoZF.Add("z5f$2", new ZBInfodetial("z5f", "2", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist.Add("z5f$1");
            tablenamelist.Add("z5f$2");
            ZbbuildinfoZF.Add("z5f$0", new ZBInfodetial("z5f", "0", tablenamelist, false));
            tablenamelist.Clear();

            tablenamelist = null;
        }

        /// <summary>
        /// 具体的填充数值的函数
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            // Returns false on the first failing step or on any exception; tables built before
            // that point stay in DataSave.
            try
            {
                //1 导入基本信息的数据
                if (!this.GetJBDJData())
                {
                    return false;
                }
                // DataSave is recreated on each call and must exist before the loops, because
                // CreateDataByAddZ5 reads earlier tables from it.
                DataSave = new Dictionary<string, DataTable>();

                //2计算综表
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    // Entries are processed in registry order; a summing entry reached before its
                    // sources would fail the DataSave lookup inside CreateDataByAddZ5.
                    DataTable _dtz = null;
                    //2.1新建空表
                    if (!this.CreateTable(ZbbuildinfoZ[key].Tablenamedetial, this.IndicatorCount, out _dtz))
                    {
                        return false;
                    }

                    //2.2根据规则生成表格信息
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        // Detail tables get IndicatorCount value columns and are filtered by the
                        // entry's relation code.
                        if (!this.CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, this.IndicatorCount, ZbbuildinfoZ[key].RelationCode, ref _dtz))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Summing entries add the tables named in Addtablename, matched row by
                        // row.
                        if (!this.CreateDataByAddZ5(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, this.IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref _dtz))
                        {
                            return false;
                        }
                    }

                    //2.3将生成的表格存储起来
                    if (_dtz == null)
                    {
                        return false;
                    }
                    // Dictionary.Add throws on a repeated key, and the catch below turns that into
                    // a false result.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, _dtz);
                }

                //3计算另一套综表
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    // The f tables use IndicatorFormulaCount columns and the CreateDataZF row
                    // layout, but share CreateDataByAddZ5 for their sums.
                    DataTable _dtz = null;
                    //2.1新建空表
                    if (!this.CreateTable(ZbbuildinfoZF[key].Tablenamedetial, this.IndicatorFormulaCount, out _dtz))
                    {
                        return false;
                    }

                    //2.2根据规则生成表格信息
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!this.CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[key].RelationCode, ref _dtz))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.CreateDataByAddZ5(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref _dtz))
                        {
                            return false;
                        }
                    }

                    //2.3将生成的表格存储起来
                    if (_dtz == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, _dtz);
                }
            }
            catch (Exception ex)
            {
                // Reached by any exception from a builder, such as a missing subtotal row, an
                // unparsable cell or a missing DataSave key; it is logged and reported as false.
                log.Error("获取综5表数据出现错误", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 导入基本信息的数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //基本信息数据
            j1_1table = ZbDataAccess.SelectDJB(j1_1djname, RegionCode, Conn);
            j2_1table = ZbDataAccess.SelectDJB(j2_1djname, RegionCode, Conn);
            // The row builders look these tables up by the same names and skip a table only when
            // it is null; nothing is checked here, so this step always reports success.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_1djname, j1_1table);
            DJDataTable.Add(j2_1djname, j2_1table);
            return true;
        }

        /// <summary>
        /// 构建 z5
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm,ref DataTable dt)
        {
            //表格填充

            #region 数据填充
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);//第一列是同学段内合计
            // Rows 4 to 7 come from the j1_1 table and rows 9 onward from the j2_1 table; each
            // row's xuhao is the number given last. The numbers not used here (1, 2, 3, 8, 14, 15,
            // 21, 25) are the subtotal rows appended below.
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);//第一列是同学段内合计
            // Row 6 filters on xxlbdm113 alone, which is part of row 5's or-joined filter, and no
            // subtotal below includes row 6, so it is not counted twice.
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);//第一列是同学段内合计

            //非高校
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty,number), lsjbdm, 9);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty , number), lsjbdm, 10);//第一列是同学段内合计
            // Passing cxfldmnot11 adds a third condition to row 10's filter; this row 11 and the
            // similar rows 17, 19, 23 and 29 are left out of every subtotal.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11,number), lsjbdm, 11);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty,number), lsjbdm, 12);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty,number), lsjbdm, 13);//第一列是同学段内合计

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty,number), lsjbdm, 16);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11,number), lsjbdm, 17);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty,number), lsjbdm, 18);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11,number), lsjbdm, 19);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm42, string.Empty,number), lsjbdm, 20);//第一列是同学段内合计

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty,number), lsjbdm, 22);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11,number), lsjbdm, 23);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62, string.Empty,number), lsjbdm, 24);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm71, string.Empty,number), lsjbdm, 26);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm72, string.Empty,number), lsjbdm, 27);//第一列是同学段内合计

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty,number), lsjbdm, 28);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11,number), lsjbdm, 29);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm91, string.Empty,number), lsjbdm, 30);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm92, string.Empty,number), lsjbdm, 31);//第一列是同学段内合计
            // Row 32 pools several categories with one or-joined filter, giving a single summed
            // row.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty,number), lsjbdm, 32);//第一列是同学段内合计


            // Subtotals are appended in dependency order: row 3 (4+5) before row 2 (3+7), and row
            // 15 (16+18) before row 14 (15+20), because AddByRowZ5 looks each listed row up in the
            // table and fails if it is not there yet.
            List<int> addlist = new List<int>();
            addlist.Add(4);
            addlist.Add(5);
            AddByRowZ5(ref dt, 3, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(3);
            addlist.Add(7);
            AddByRowZ5(ref dt, 2, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(9);
            addlist.Add(10);
            addlist.Add(12);
            addlist.Add(13);
            AddByRowZ5(ref dt, 8, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(16);
            addlist.Add(18);
            AddByRowZ5(ref dt, 15, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(15);
            addlist.Add(20);
            AddByRowZ5(ref dt, 14, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(22);
            addlist.Add(24);
            AddByRowZ5(ref dt, 21, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(26);
            addlist.Add(27);
            AddByRowZ5(ref dt, 25, lsjbdm, addlist);

            // Row 1 is the grand total over rows 2, 8, 14, 21 and 25 plus rows 28, 30, 31 and 32,
            // which have no subtotal. Example: z01 of 100 in row 2, 40 in row 8 and 0 elsewhere
            // gives z01 = 140 in row 1.
            addlist.Clear();
            addlist.Add(2);
            addlist.Add(8);
            addlist.Add(14);
            addlist.Add(21);
            addlist.Add(25);
            addlist.Add(28);
            addlist.Add(30);
            addlist.Add(31);
            addlist.Add(32);
            AddByRowZ5(ref dt, 1, lsjbdm, addlist);



            addlist.Clear();
            addlist = null;

            #endregion
            // Rows stay in the order they were added, not sorted by xuhao; CreateDataByAddZ5 pairs
            // rows by position, so every table built here must keep this same order.
            return true;
        }

        /// <summary>
        /// Fills an f table with a different layout: detail rows 4 to 7, 10 to 16 and 19 to 26,
        /// then subtotal rows 3, 2, 9, 8, 17, 18 and the total row 1, all appended in that order.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);//第一列是同学段内合计

            //非高校
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);//第一列是同学段内合计
            // Row 23 filters on xxlbdm7 as one category, where CreateDataZ uses xxlbdm71 and
            // xxlbdm72 as separate rows.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm7, string.Empty, number), lsjbdm, 23);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);//第一列是同学段内合计
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);//第一列是同学段内合计
            // Row 26 pools many categories with one or-joined filter, giving a single summed row.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62 + OrOperator + xxlbdm421 + OrOperator + xxlbdm422 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92, string.Empty, number), lsjbdm, 26);//第一列是同学段内合计

            List<int> addlist = new List<int>();
            addlist.Add(4);
            addlist.Add(5);
            AddByRowZ5(ref dt, 3, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(3);
            addlist.Add(7);
            AddByRowZ5(ref dt, 2, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(10);
            addlist.Add(11);
            addlist.Add(13);
            addlist.Add(14);
            // Row 9 adds rows 10, 11, 13 and 14 and is then used by row 8, so it must be appended
            // first; row 12 stays out as a narrowed copy of row 11.
            AddByRowZ5(ref dt, 9, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(9);
            addlist.Add(15);
            AddByRowZ5(ref dt, 8, lsjbdm, addlist);

            // Row 17 adds the full rows 19, 21 and 23, while row 18 adds their cxfldmnot11
            // counterparts 20 and 22; row 16 is not in row 8 either.
            addlist.Clear();
            addlist.Add(19);
            addlist.Add(21);
            addlist.Add(23);
            AddByRowZ5(ref dt, 17, lsjbdm, addlist);

            addlist.Clear();
            addlist.Add(20);
            addlist.Add(22);
            AddByRowZ5(ref dt, 18, lsjbdm, addlist);


            // The grand total row 1 adds rows 2, 8, 17, 24 and 26 only, so rows 18 and 25 and the
            // other narrowed rows never reach it.
            addlist.Clear();
            addlist.Add(2);
            addlist.Add(8);
            addlist.Add(17);
            addlist.Add(24);
            addlist.Add(26);

            AddByRowZ5(ref dt, 1, lsjbdm, addlist);

            addlist.Clear();
            addlist = null;

            return true;
        }

        /// <summary>
        /// 更加专业的数据构造高校数据
        /// 考虑多个学科对应的类型一样，故在函数入口将代码_“或出现声明”单独处理
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string xxlbdm, int number)
        {

            // The filter is (relation code) and (category code); the brackets keep an or-joined
            // category list such as xxlbdm112 + OrOperator + xxlbdm113 grouped under the and.
            string checkwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;

            // Index 0 is never filled and AddrowZ5 skips it, so index i maps to column zi. number
            // must be at least 20 or the writes below throw, which GetZBData_ex catches and
            // reports as false.
            double[] result = new double[number + 1];

            DataRow dr1 = null;
            // A null table or no summed row returns the all-zero array, so the caller still adds
            // the row, holding zeros.
            if (DJDataTable[j1_1djname] != null)
            {
                DataRow[] rowdatas1 = DJDataTable[j1_1djname].Select(checkwhere);
                dr1 = SumDataRow(rowdatas1);
            }

            if (dr1 == null)
            {
                return result;
            }

            //列数据类型按照excel中的0 或者 1 或 2 值填写
            result[1] = GetRowData(dr1, var_j1_1_1_1_var);

            // Indexes 18 and any above 20 are not set here and stay zero.
            result[2] = GetRowData(dr1, var_j1_1_7_1_var);
            result[3] = GetRowData(dr1, var_j1_1_8_1_var);
            result[5] = GetRowData(dr1, var_j1_1_9_1_var);
            result[6] = GetRowData(dr1, var_j1_1_10_1_var);
            result[7] = GetRowData(dr1, var_j1_1_11_1_var);
            result[9] = GetRowData(dr1, var_j1_1_zrjs_avg_var);
            result[11] = GetRowData(dr1, var_j1_1_kyry_avg_var);
            result[12] = GetRowData(dr1, var_j1_1_xzry_avg_var);
            result[13] = GetRowData(dr1, var_j1_1_hqry_avg_var);
            result[14] = GetRowData(dr1, var_j1_1_12_1_var);
            result[15] = GetRowData(dr1, var_j1_1_13_1_var);
            result[16] = GetRowData(dr1, var_j1_1_52_1_var);
            result[17] = GetRowData(dr1, var_j1_1_27_1_var);
            result[19] = GetRowData(dr1, var_j1_1_zhxss_avg_var);
            result[20] = GetRowData(dr1, var_j1_1_hsyds_avg_var);

            //公式添加
            result[4] = result[5] + result[6] + result[7];
            // Derived columns: 4 is 5+6+7, 10 is 11+12+13 and 8 is 9+10, so 10 must be computed
            // before 8. Example: 9=4, 11=2, 12=3, 13=1 gives 10=6 and then 8=10.
            result[10] = result[11] + result[12] + result[13];
            result[8] = result[9] + result[10];
            return result;
        }

        /// <summary>
        /// 更加专业的数据构造非高校数据
        /// 考虑多个学科对应的类型一样，故在函数入口将代码_“或出现声明”单独处理
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="cxfldm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string checkwhere = string.Empty;
            // An empty cxfldm drops the third condition, so the row covers the whole category; a
            // non-empty one is and-joined in its own brackets.
            if (cxfldm != string.Empty)
            {
                checkwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                checkwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }


            // number must be at least 21 for the writes below; indexes 5 to 7, 11 to 13, 17 and 20
            // are left at zero.
            double[] result = new double[number + 1];

            DataRow dr2 = null;
            if (DJDataTable[j2_1djname] != null)
            {
                DataRow[] rowdatas2 = DJDataTable[j2_1djname].Select(checkwhere);
                dr2 = SumDataRow(rowdatas2);
            }

            if (dr2 == null)
            {
                return result;
            }

            //列数据类型按照excel中的0 或者 1 或 2 值填写
            result[1] = GetRowData(dr2, var_j2_1_1_1_var);

            result[2] = GetRowData(dr2, var_j2_1_4_1_var);
            result[3] = GetRowData(dr2, var_j2_1_5_1_var);

            // Column 4 is column 2 minus column 3 of the same summed row, e.g. 120 - 45 = 75.
            result[4] = GetRowData(dr2, var_j2_1_4_1_var) - GetRowData(dr2, var_j2_1_5_1_var);

            // Column 10, set after these reads, is column 8 minus column 9, e.g. 50 - 30 = 20.
            result[8] = GetRowData(dr2, var_j2_1_jzg_avg_var);
            result[9] = GetRowData(dr2, var_j2_1_zrjs_avg_var);
            result[19] = GetRowData(dr2, var_j2_1_xss_avg_var);
            result[21] = GetRowData(dr2, var_j2_1_sbjd_avg_var);
            result[14] = GetRowData(dr2, var_j2_1_6_1_var);
            result[15] = GetRowData(dr2, var_j2_1_7_1_var);
            result[16] = GetRowData(dr2, var_j2_1_16_1_var);
            result[18] = GetRowData(dr2, var_j2_1_20_1_var);

            //公式添加
            result[10] = result[8] - result[9];
            return result;
        }

        /// <summary>
        /// 补充资料行：序号为0，zf1、zf2 取自基本信息表
        /// </summary>
        /// <returns></returns>
        private bool AddRowBuChongZiLiao(ref DataTable dt, int zNum, string lsjbdm, string lsgxdm, string xxlbdm)
        {
            #region 填充数据z数据
            // Row 0 starts with zero in every z column up to zNum and in zf1 and zf2; only zf1 and
            // zf2 are then taken from the j1_1 table.
            DataRow dr = dt.NewRow();
            dr["xuhao"] = 0;

            dr["dqdm"] = this.RegionCode;
            dr["lsjbdm"] = lsjbdm;

            dr["zf1"] = 0;
            dr["zf2"] = 0;

            for (int i = 1; i <= zNum; i++)
            {
                string z = "z";
                if (i < 10)
                {
                    // Indexes below 10 get a leading zero, so 7 becomes z07 and 12 stays z12.
                    z = z + "0" + i;
                }
                else
                {
                    z = z + i;
                }
                dr[z] = 0;
            }
            #endregion

            #region from 基本信息表取数据

            string checkwhere = string.Empty;
            // Level 1 selects the lsgxdm21/22/24/25 group and level 2 the lsgxdm11/12/14 group,
            // each and-joined with the lsgxdm and xxlbdm arguments as given without extra
            // brackets, so callers must bracket an or-joined argument themselves. Any other level
            // code leaves the filter empty.
            switch (lsjbdm)
            {
                case "1":
                    {
                        checkwhere = leftbra + lsgxdm21 + OrOperator + lsgxdm22 + OrOperator + lsgxdm24 + OrOperator + lsgxdm25 + rightbra +
                                        and + lsgxdm + and + xxlbdm;
                    }
                    break;
                case "2":
                    {
                        checkwhere = leftbra + lsgxdm11 + OrOperator + lsgxdm12 + OrOperator + lsgxdm14 + rightbra +
                                        and + lsgxdm + and + xxlbdm;
                    }
                    break;
            }
            DataRow dr1 = null;
            if (DJDataTable[j1_1djname] != null)
            {
                DataRow[] rowdatas1 = DJDataTable[j1_1djname].Select(checkwhere);
                dr1 = SumDataRow(rowdatas1);
            }

            // With no summed row, zf1 and zf2 keep the zeros set above.
            if (dr1 != null)
            {
                dr["zf1"] = GetRowData(dr1, var_j1_1_21_1_var);
                dr["zf2"] = GetRowData(dr1, var_j1_1_29_1_var);
            }
            #endregion

            dt.Rows.Add(dr);

            return true;
        }

        /// <summary>
        /// Appends row rowadd whose z columns and zf1, zf2 are the sums of the rows whose xuhao
        /// values are listed in rownumber; rownumber must not be empty, since rowlist[0] supplies
        /// the table.
        /// </summary>
        private void AddByRowZ5(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {
            //求行之和
            List<DataRow> rowlist = new List<DataRow>();

            for (int i = 0; i < rownumber.Count; i++)
            {
                string findrow = string.Format("xuhao='{0}'", rownumber[i]);
                // Only the first match for each xuhao is used; a missing row makes the [0] index
                // throw.
                rowlist.Add(dt.Select(findrow)[0]);
            }

            DataRow dr = dt.NewRow();
            dr["xuhao"] = rowadd;
            dr["dqdm"] = this.RegionCode;
            dr["lsjbdm"] = lsjbdm;

            // All but five columns are treated as z columns, matching the xuhao, dqdm, lsjbdm, zf1
            // and zf2 columns set on every row.
            for (int i = 1; i <= rowlist[0].Table.Columns.Count - 5; i++)
            {
                double rs = 0.0;
                string z = "z";
                if (i < 10)
                {
                    z = z + "0" + i;
                }
                else
                {
                    z = z + i;
                }
                for (int j = 0; j < rowlist.Count; j++)
                {
                    // Each value is parsed from its text, so every summed cell must hold a number.
                    // Example: row 3 from rows 4 and 5 with z01 of 10 and 7 gets z01 = 17.
                    rs = rs + double.Parse(rowlist[j][z].ToString());
                }
                dr[z] = rs;
            }

            // zf1 and zf2 are summed the same way, so a subtotal row also carries the supplement
            // values of its parts.
            for (int i = 1; i <= 2; i++)
            {
                double rs = 0.0;
                string z = "z";
                z = "zf" + i;
                for (int j = 0; j < rowlist.Count; j++)
                {
                    rs = rs + double.Parse(rowlist[j][z].ToString());
                }
                dr[z] = rs;
            }
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// 行数据拷贝
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="result"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="xuhao"></param>
        private bool AddrowZ5(ref DataTable dt, double[] result, string lsjbdm, int xuhao)
        {
            // Copies result[1] onward into z01, z02 and so on; an array of length number + 1 fills
            // exactly z01 to z{number}.
            DataRow dr = dt.NewRow();
            dr["xuhao"] = xuhao;

            dr["dqdm"] = this.RegionCode;
            dr["lsjbdm"] = lsjbdm;

            // Detail rows always carry zero in zf1 and zf2.
            dr["zf1"] = 0;
            dr["zf2"] = 0;

            for (int j = 1; j < result.Count(); j++)
            {
                string z = "z";
                if (j < 10)
                {
                    z = z + "0" + j;
                }
                else
                {
                    z = z + j;
                }
                dr[z] = result[j];
            }

            dt.Rows.Add(dr);
            return true;
        }

        /// <summary>
        /// 按行合并多张已生成的表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="Addtablename"></param>
        /// <param name="dt"></param>
        private bool CreateDataByAddZ5(string name, string lsjbdm, int number, List<string> Addtablename, ref DataTable dt)
        {
            //依次取出要合并的数据
            List<DataTable> listdt = new List<DataTable>();
            // Each name is a DataSave key stored earlier in GetZBData_ex; a name not yet built
            // throws KeyNotFoundException, which is caught there.
            for (int i = 0; i < Addtablename.Count; i++)
            {
                listdt.Add(DataSave[Addtablename[i]]);
            }

            // The first table sets the row count and the xuhao order; Addtablename must hold at
            // least one name.
            DataTable tablezrc1zrslson = listdt[0];
            int numrow = tablezrc1zrslson.Rows.Count;

            for (int i = 1; i < listdt.Count; i++)
            {
                // Tables of different length cannot be added row by row, so the merge returns
                // false.
                if (listdt[i].Rows.Count != numrow)
                {
                    return false;
                }
            }

            for (int l = 0; l < numrow; l++)
            {
                DataRow dr = dt.NewRow();
                //检查序号是否正确
                string ck0 = tablezrc1zrslson.Rows[l]["xuhao"].ToString();
                dr["xuhao"] = ck0;

                for (int i = 1; i < listdt.Count; i++)
                {
                    // Rows are paired by position, so the same position must carry the same xuhao
                    // in every table; this holds when all sources come from the same builder
                    // appending rows in the same order.
                    if (listdt[i].Rows[l]["xuhao"].ToString() != ck0)
                    {
                        return false;
                    }
                }

                dr["dqdm"] = this.RegionCode;
                dr["lsjbdm"] = lsjbdm;
                for (int i = 1; i < number + 1; i++)
                {
                    string z = "z";
                    if (i < 10)
                    {
                        z = z + "0" + i;
                    }
                    else
                    {
                        z = z + i;
                    }
                    // Example: merging z5_1$1 and z5_1$2 into z5_1$0, a row with z01 = 12 in one
                    // and 8 in the other gets z01 = 20.
                    double rsn = double.Parse(tablezrc1zrslson.Rows[l][z].ToString());
                    for (int j = 1; j < listdt.Count; j++)
                    {
                        rsn = rsn + double.Parse(listdt[j].Rows[l][z].ToString());
                    }
                    dr[z] = rsn;
                }

                // zf1 and zf2 are added the same way, so supplement values also carry up through
                // the levels.
                for (int i = 1; i <= 2; i++)
                {
                    string z = "zf" + i;
                    double rsn = double.Parse(tablezrc1zrslson.Rows[l][z].ToString());
                    for (int j = 1; j < listdt.Count; j++)
                    {
                        rsn = rsn + double.Parse(listdt[j].Rows[l][z].ToString());
                    }
                    dr[z] = rsn;
                }
                dt.Rows.Add(dr);
            }
            return true;
        }
    }
}
