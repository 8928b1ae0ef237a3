/*
 * Builds two families of report tables, z5… and z5…f, by filtering and summing two source tables
 * loaded through dalzb.SelectDJB, and stores every finished DataTable in DataSave under its
 * "name$code" key. The static constructor describes each table in one of two ways. It either gives
 * a relation code, which CreateDataZ or CreateDataZF turns into leaf rows drawn from the j1_1 and
 * j2_1 tables, or a list of already built tables to add row by row. GetZBData_ex drives a run: it
 * loads both sources, builds every Z table and then every ZF table in dictionary order, and clears
 * the sources at the end. Within each leaf table, leaf rows are added first and subtotal rows are
 * appended afterwards by summing rows chosen by their xuhao.
 */
using System.Data;
using System.Collections.Generic;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class Z5 : ZBBase
    {
        /// <summary>
        /// Describes the Z tables; each key is the table name, a '$' and a code of "1", "2" or "0".
        /// GetZBData_ex stores each result under the same text rebuilt from Tablenamedetial and
        /// Lsjbdm, so sum lists here name those keys.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// Same layout for the tables whose names end in f; their leaf tables are filled by
        /// CreateDataZF with Znumf columns instead of Znum.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Runs once per type, so every Z5 instance shares these two dictionaries.
        /// </summary>
        static Z5()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Leaf entries pair a table and code with one relation code, which becomes the first
            // filter condition. z5_3 has only a code-2 entry, so it feeds z5$2 but no code-1 or
            // code-0 sum.
            ZbbuildinfoZlocal.Add("z5_1_1$1", new ZBInfodetial("z5_1_1", "1", lsgxdm11));
            ZbbuildinfoZlocal.Add("z5_1_1$2", new ZBInfodetial("z5_1_1", "2", lsgxdm21));
            ZbbuildinfoZlocal.Add("z5_1_2$1", new ZBInfodetial("z5_1_2", "1", lsgxdm12));
            ZbbuildinfoZlocal.Add("z5_1_2$2", new ZBInfodetial("z5_1_2", "2", lsgxdm22));
            ZbbuildinfoZlocal.Add("z5_2$1", new ZBInfodetial("z5_2", "1", lsgxdm14));
            ZbbuildinfoZlocal.Add("z5_2$2", new ZBInfodetial("z5_2", "2", lsgxdm24));
            ZbbuildinfoZlocal.Add("z5_3$2", new ZBInfodetial("z5_3", "2",  lsgxdm25));

            // Each sum entry is added after every entry it names; GetZBData_ex walks the keys in
            // turn, and a sum reached before one of its parts would fail its DataSave lookup. At
            // each level code 0 adds codes 1 and 2, and z5_1_1 plus z5_1_2 give z5_1.
            List<string> addlist = new List<string>();
            addlist.Add("z5_1_1$1"); addlist.Add("z5_1_1$2");
            ZbbuildinfoZlocal.Add("z5_1_1$0", new ZBInfodetial("z5_1_1", "0", addlist,false));
            addlist.Clear();
            addlist.Add("z5_1_2$1"); addlist.Add("z5_1_2$2");
            ZbbuildinfoZlocal.Add("z5_1_2$0", new ZBInfodetial("z5_1_2", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_2$1"); addlist.Add("z5_2$2");
            ZbbuildinfoZlocal.Add("z5_2$0", new ZBInfodetial("z5_2", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1_1$1"); addlist.Add("z5_1_2$1");
            ZbbuildinfoZlocal.Add("z5_1$1", new ZBInfodetial("z5_1", "1", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1_1$2"); addlist.Add("z5_1_2$2");
            ZbbuildinfoZlocal.Add("z5_1$2", new ZBInfodetial("z5_1", "2", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1$1"); addlist.Add("z5_1$2");
            ZbbuildinfoZlocal.Add("z5_1$0", new ZBInfodetial("z5_1", "0", addlist, false));
            addlist.Clear();
            // z5$1 adds z5_1 and z5_2, while z5$2 also adds z5_3 because only that code has a z5_3
            // table.
            addlist.Add("z5_1$1"); addlist.Add("z5_2$1");
            ZbbuildinfoZlocal.Add("z5$1", new ZBInfodetial("z5", "1", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1$2"); addlist.Add("z5_2$2"); addlist.Add("z5_3$2");
            ZbbuildinfoZlocal.Add("z5$2", new ZBInfodetial("z5", "2", addlist, false));
            addlist.Clear();
            addlist.Add("z5$1"); addlist.Add("z5$2");
            ZbbuildinfoZlocal.Add("z5$0", new ZBInfodetial("z5", "0", addlist, false));
            addlist.Clear();

            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z5_1_1f$1", new ZBInfodetial("z5_1_1f", "1", lsgxdm11));
            ZbbuildinfoZFlocal.Add("z5_1_1f$2", new ZBInfodetial("z5_1_1f", "2", lsgxdm21));
            ZbbuildinfoZFlocal.Add("z5_1_2f$1", new ZBInfodetial("z5_1_2f", "1", lsgxdm12));
            ZbbuildinfoZFlocal.Add("z5_1_2f$2", new ZBInfodetial("z5_1_2f", "2", lsgxdm22));
            ZbbuildinfoZFlocal.Add("z5_2f$1", new ZBInfodetial("z5_2f", "1", lsgxdm14));
            ZbbuildinfoZFlocal.Add("z5_2f$2", new ZBInfodetial("z5_2f", "2", lsgxdm24));
            ZbbuildinfoZFlocal.Add("z5_3f$2", new ZBInfodetial("z5_3f", "2", lsgxdm25));

            // addlist was cleared after the last Z entry, so it starts empty for the f entries,
            // which mirror the Z hierarchy name for name.
            addlist.Add("z5_1_1f$1"); addlist.Add("z5_1_1f$2");
            ZbbuildinfoZFlocal.Add("z5_1_1f$0", new ZBInfodetial("z5_1_1f", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1_2f$1"); addlist.Add("z5_1_2f$2");
            ZbbuildinfoZFlocal.Add("z5_1_2f$0", new ZBInfodetial("z5_1_2f", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_2f$1"); addlist.Add("z5_2f$2");
            ZbbuildinfoZFlocal.Add("z5_2f$0", new ZBInfodetial("z5_2f", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1_1f$1"); addlist.Add("z5_1_2f$1");
            ZbbuildinfoZFlocal.Add("z5_1f$1", new ZBInfodetial("z5_1f", "1", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1_1f$2"); addlist.Add("z5_1_2f$2");
            ZbbuildinfoZFlocal.Add("z5_1f$2", new ZBInfodetial("z5_1f", "2", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1f$1"); addlist.Add("z5_1f$2");
            ZbbuildinfoZFlocal.Add("z5_1f$0", new ZBInfodetial("z5_1f", "0", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1f$1"); addlist.Add("z5_2f$1");
            ZbbuildinfoZFlocal.Add("z5f$1", new ZBInfodetial("z5f", "1", addlist, false));
            addlist.Clear();
            addlist.Add("z5_1f$2"); addlist.Add("z5_2f$2"); addlist.Add("z5_3f$2");
            ZbbuildinfoZFlocal.Add("z5f$2", new ZBInfodetial("z5f", "2", addlist, false));
            addlist.Clear();
            addlist.Add("z5f$1"); addlist.Add("z5f$2");
            ZbbuildinfoZFlocal.Add("z5f$0", new ZBInfodetial("z5f", "0", addlist, false));
        }

        /// <summary>
        /// Passes every argument to ZBBase; dwdm defaults to null.
        /// </summary>
        public Z5(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z5";
            // The base fields get references to the static dictionaries, so a change made through
            // them affects every Z5 instance.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// Returns false on the first failed step, on a null table, or on any exception, which it
        /// logs; DataSave may then hold only the tables built so far.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // Loads j1_1table and j2_1table, which every leaf fill reads through DJDataTable.
                if (!GetJBDJData())
                {
                    return false;
                }
                // Recreated each run, so sum tables draw only on tables built earlier in the same
                // run.
                DataSave = new Dictionary<string, DataTable>();
                // A sum entry reached before a table it names makes CreateDataByAddZ5 throw
                // KeyNotFoundException, which ends the run through the catch.
                foreach (string tablebh in ZbbuildinfoZ.Keys)
                {
                    DataTable dtc = null;
                    // CreateTable, from the base, supplies the empty table; AddByRowZ5 later
                    // assumes it has exactly seven columns besides the z columns.
                    if (!CreateTable(ZbbuildinfoZ[tablebh].Tablenamedetial, Znum, out dtc)) { return false; }
                    if (ZbbuildinfoZ[tablebh].Buildway)//按照工巡关系表及相关参数统计数据
                    {
                        // Leaf table: 32 rows numbered 1 to 32 from the two source tables.
                        if (!CreateDataZ(ZbbuildinfoZ[tablebh].Tablenamedetial, ZbbuildinfoZ[tablebh].Lsjbdm, Znum, ZbbuildinfoZ[tablebh].Lsgxdm, ref dtc)) { return false; }
                    }
                    else//按照其它表的数据汇总生成
                    {
                        // Sum table: adds the named tables, matching rows by xuhao.
                        if (!CreateDataByAddZ5(ZbbuildinfoZ[tablebh].Tablenamedetial, ZbbuildinfoZ[tablebh].Lsjbdm, Znum, ZbbuildinfoZ[tablebh].Addtablename, ref dtc)) { return false; }
                    }
                    if (dtc == null) { return false; }
                    // For example, Tablenamedetial "z5_1_1" and Lsjbdm "1" give "z5_1_1$1", the
                    // text later sum lists look up; Add throws if two entries build the same key.
                    DataSave.Add(ZbbuildinfoZ[tablebh].Tablenamedetial + '$' + ZbbuildinfoZ[tablebh].Lsjbdm, dtc);
                }

                // ZF tables run after all Z tables and use Znumf; their sum lists name only f
                // tables, so they never read Z results.
                foreach (string tablebh in ZbbuildinfoZF.Keys)
                {
                    DataTable dtd = null;
                    if (!CreateTable(ZbbuildinfoZF[tablebh].Tablenamedetial, Znumf, out dtd)) { return false; }
                    if (ZbbuildinfoZF[tablebh].Buildway)//按照工巡关系表及相关参数统计数据
                    {
                        // Leaf table: 26 rows numbered 1 to 26, laid out differently from the Z
                        // tables.
                        if (!CreateDataZF(ZbbuildinfoZF[tablebh].Tablenamedetial, ZbbuildinfoZF[tablebh].Lsjbdm, Znumf, ZbbuildinfoZF[tablebh].Lsgxdm, ref dtd)) { return false; }
                    }
                    else//按照其它表的数据汇总生成
                    {
                        if (!CreateDataByAddZ5(ZbbuildinfoZF[tablebh].Tablenamedetial, ZbbuildinfoZF[tablebh].Lsjbdm, Znumf, ZbbuildinfoZF[tablebh].Addtablename, ref dtd)) { return false; }
                    }

                    if (dtd == null) { return false; }
                    DataSave.Add(ZbbuildinfoZF[tablebh].Tablenamedetial + '$' + ZbbuildinfoZF[tablebh].Lsjbdm, dtd);
                }
            }
            catch (System.Exception ex)
            {
                log.Error("获取综5表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs whether the build succeeded or not; DJDataTable holds the same references,
                // so it is emptied too, and each run reloads both tables at its start.
                if (j1_1table != null) { j1_1table.Clear(); }
                if (j2_1table != null) { j2_1table.Clear(); }
            }
            return true;
        }

        /// <summary>
        /// Fetches both source tables for the current area, level, connection and unit code, and
        /// indexes them by name for the fill helpers. Always returns true; a null table is stored
        /// as is and makes the fill helpers return all-zero rows.
        /// </summary>
        private bool GetJBDJData()
        {
            j1_1table = dalzb.SelectDJB(j1_1djname, DQDM, GuoLulevel, Conn, DWDM);
            j2_1table = dalzb.SelectDJB(j2_1djname, DQDM, GuoLulevel, Conn, DWDM);

            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_1djname, j1_1table);
            DJDataTable.Add(j2_1djname, j2_1table);
            return true;
        }
        
        /// <summary>
        /// Adds 24 leaf rows and then eight subtotal rows. Rows 6, 11, 17, 19, 23 and 29 use a
        /// narrower filter than the row above them (xxlbdm113 alone, or the extra cxfldmnot11
        /// condition) and are left out of every subtotal. The subtotals must run in this order
        /// because AddByRowZ5 sums only rows already in the table: 3 before 2, 15 before 14, and
        /// all before 1. Every xuhao from 1 to 32 appears exactly once, as CreateDataByAddZ5
        /// requires. Always returns true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 4 to 7 come from the j1_1 source; all later leaf rows come from j2_1.
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);

            // string.Empty adds no cxfldm condition.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 18);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);

            // Row 3 = rows 4 + 5, then row 2 = row 3 + row 7.
            List<int> rownumberlist = new List<int>();
            rownumberlist.Add(4); rownumberlist.Add(5);
            AddByRowZ5(ref dt, 3, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(3); rownumberlist.Add(7);
            AddByRowZ5(ref dt, 2, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(9); rownumberlist.Add(10); rownumberlist.Add(12); rownumberlist.Add(13);
            AddByRowZ5(ref dt, 8, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(16); rownumberlist.Add(18);
            AddByRowZ5(ref dt, 15, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(15); rownumberlist.Add(20);
            // Needs row 15, built just above.
            AddByRowZ5(ref dt, 14, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(22); rownumberlist.Add(24);
            AddByRowZ5(ref dt, 21, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(26); rownumberlist.Add(27);
            AddByRowZ5(ref dt, 25, lsjbdm, rownumberlist);

            // Grand total of the top-level rows only; rows beneath them are already counted
            // through those subtotals.
            rownumberlist.Clear(); rownumberlist.Add(2); rownumberlist.Add(8); rownumberlist.Add(14); rownumberlist.Add(21);
            rownumberlist.Add(25); rownumberlist.Add(28); rownumberlist.Add(30);rownumberlist.Add(31);rownumberlist.Add(32);
            AddByRowZ5(ref dt, 1, lsjbdm, rownumberlist);
            rownumberlist.Clear();
            rownumberlist = null;
            return true;
        }

        /// <summary>
        /// Fills a ZF leaf table the same way with its own numbering: 19 leaf rows, then seven
        /// subtotals. Row 9 adds 10, 11, 13 and 14, and row 8 adds 9 and 15. Row 17 adds 19, 21 and
        /// 23. Row 18 holds only the cxfldmnot11 rows 20 and 22 and, like them, is left out of row
        /// 1, as are rows 6, 12, 16 and 25. Every xuhao from 1 to 26 appears once.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            AddrowZ5(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 19);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm7, string.Empty, number), lsjbdm, 23);

            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);

            // Row 26 ORs ten category codes into one filter and goes straight into row 1.
            AddrowZ5(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62 + or + xxlbdm421 + or + xxlbdm422 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941 + or + xxlbdm91 + or + xxlbdm92, string.Empty, number), lsjbdm, 26);


            List<int> rownumberlist = new List<int>();
            rownumberlist.Add(4); rownumberlist.Add(5);
            AddByRowZ5(ref dt, 3, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(3); rownumberlist.Add(7);
            AddByRowZ5(ref dt, 2, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(10); rownumberlist.Add(11); rownumberlist.Add(13); rownumberlist.Add(14);
            AddByRowZ5(ref dt, 9, lsjbdm, rownumberlist);

            // Row 9 must exist before row 8 sums it.
            rownumberlist.Clear(); rownumberlist.Add(9); rownumberlist.Add(15);
            AddByRowZ5(ref dt, 8, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(19); rownumberlist.Add(21); rownumberlist.Add(23);
            AddByRowZ5(ref dt, 17, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(20); rownumberlist.Add(22); 
            AddByRowZ5(ref dt, 18, lsjbdm, rownumberlist);

            rownumberlist.Clear(); rownumberlist.Add(2); rownumberlist.Add(8); rownumberlist.Add(17); rownumberlist.Add(24);
            rownumberlist.Add(26);
            AddByRowZ5(ref dt, 1, lsjbdm, rownumberlist);
            rownumberlist.Clear();
            rownumberlist = null;
            return true;
        }

        /// <summary>
        /// Sums the j1_1 rows that match both conditions and spreads the totals over z columns by
        /// index; index 0 is never set, and AddrowZ5 skips it. number must be at least 25, or the
        /// write to result[25] throws. A missing source table or a null sum returns all zeros.
        /// Indexes 18, 19, 22, 23 and any above 25 stay zero.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string xxlbdm, int number)
        {
            // Each condition is wrapped in leftbra and rightbra and joined by and, then the text
            // goes to DataTable.Select.
            string s_lsjbdm = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            double[] result = new double[number + 1];
            DataRow sumDr = null;
            if (DJDataTable[j1_1djname] != null)
            {
                DataRow[] dr = DJDataTable[j1_1djname].Select(s_lsjbdm);
                sumDr = SumDataRow(dr);
            }
            if (sumDr == null) { return result; }
            result[1] = GetRowData(sumDr, var_j1_1_1_1_var);
            result[2] = GetRowData(sumDr, var_j1_1_2_1_var);
            result[3] = GetRowData(sumDr, var_j1_1_3_1_var);
            result[5] = GetRowData(sumDr, var_j1_1_4_1_var);
            result[6] = GetRowData(sumDr, var_j1_1_5_1_var);
            result[7] = GetRowData(sumDr, var_j1_1_6_1_var);
            result[8] = GetRowData(sumDr, var_j1_1_7_1_var);
            result[9] = GetRowData(sumDr, var_j1_1_8_1_var);
            result[11] = GetRowData(sumDr, var_j1_1_9_1_var);
            result[12] = GetRowData(sumDr, var_j1_1_10_1_var);
            result[13] = GetRowData(sumDr, var_j1_1_11_1_var);
            result[14] = GetRowData(sumDr, var_j1_1_12_1_var);
            result[15] = GetRowData(sumDr, var_j1_1_13_1_var);
            result[16] = GetRowData(sumDr, var_j1_1_51_1_var);
            // Indexes 17 and 21 hold a third of a source value, while 24 and 25 hold the full
            // value of the same columns: a sum of 12 gives result[17] = 4 and result[24] = 12.
            result[17] = GetRowData(sumDr, var_j1_1_19_1_var) / 3;
            result[20] = GetRowData(sumDr, var_j1_1_52_1_var);
            result[21] = GetRowData(sumDr, var_j1_1_26_1_var) / 3;
            result[24] = GetRowData(sumDr, var_j1_1_19_1_var);
            result[25] = GetRowData(sumDr, var_j1_1_26_1_var);

            // Derived last because they need the values read above; result[8] = 50 and result[9] =
            // 20 give result[10] = 30.
            result[10] = result[8] - result[9];
            result[4] = result[2] - result[3];
            return result;
        }

        /// <summary>
        /// Same approach over the j2_1 source with an optional third condition; number must be at
        /// least 23. z05 to z07, z11 to z13, z17, z21 and z24 onward stay zero.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string s_lsjbdm = string.Empty;
            // Any non-empty cxfldm, such as cxfldmnot11, adds a third condition joined by and.
            if (cxfldm != string.Empty)
            {
                s_lsjbdm = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                s_lsjbdm = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            double[] result = new double[number + 1];
            DataRow sumDr = null;
            if (DJDataTable[j2_1djname] != null)
            {
                DataRow[] dr = DJDataTable[j2_1djname].Select(s_lsjbdm);
                sumDr = SumDataRow(dr);
            }
            if (sumDr == null) { return result; }
            result[1] = GetRowData(sumDr, var_j2_1_1_1_var);
            result[2] = GetRowData(sumDr, var_j2_1_2_1_var);
            result[3] = GetRowData(sumDr, var_j2_1_3_1_var);
            result[8] = GetRowData(sumDr, var_j2_1_4_1_var);
            result[9] = GetRowData(sumDr, var_j2_1_5_1_var);
            result[14] = GetRowData(sumDr, var_j2_1_6_1_var);
            result[15] = GetRowData(sumDr, var_j2_1_7_1_var);
            result[16] = GetRowData(sumDr, var_j2_1_8_1_var);
            result[18] = GetRowData(sumDr, var_j2_1_12_1_var);
            result[19] = GetRowData(sumDr, var_j2_1_16_1_var);
            result[20] = GetRowData(sumDr, var_j2_1_20_1_var);
            result[22] = GetRowData(sumDr, var_j2_1_24_1_var);
            result[23] = GetRowData(sumDr, var_j2_1_28_1_var);

            // Same differences as for the j1_1 rows: z10 = z08 - z09 and z04 = z02 - z03.
            result[10] = result[8] - result[9];
            result[4] = result[2] - result[3];
            return result;
        }

        /// <summary>
        /// Builds one row with xuhao 0 and zeroes zf1, zf2 and z01 to zNum, then fills zf1 and zf2
        /// from the j1_1 source. Returns true once the row is added.
        /// </summary>
        private bool AddRowBuChongZiLiao(ref DataTable dt, int zNum, string lsjbdm, string lsgxdm, string xxlbdm)
        {
            DataRow dr = dt.NewRow();
            dr["xuhao"] = 0;
            dr["dqdm"] = DQDM;
            dr["lsjbdm"] = lsjbdm;
            dr["zf1"] = 0;
            dr["zf2"] = 0;
            for (int i = 1; i <= zNum; i++)
            {
                string cName = "z";
                // Pads single digits so 3 gives z03 and 12 gives z12, matching the names AddrowZ5
                // writes.
                if (i < 10)
                { cName += "0" + i; }
                else
                {
                    cName += i;
                }
                dr[cName] = 0;
            }
            string lslsjbdm = string.Empty;
            // Code "1" selects rows under lsgxdm21, 22, 24 or 25 and code "2" selects rows under
            // lsgxdm11, 12 or 14, each joined with the lsgxdm and xxlbdm arguments; any other code
            // leaves the filter empty.
            switch (lsjbdm)
            {
                case "1":
                    lslsjbdm = leftbra + lsgxdm21 + or + lsgxdm22 + or + lsgxdm24 + or + lsgxdm25 + rightbra + and + lsgxdm + and + xxlbdm;
                    break;
                case "2":
                    lslsjbdm = leftbra + lsgxdm11 + or + lsgxdm12 + or + lsgxdm14 + rightbra + and + lsgxdm + and + xxlbdm;
                    break;
            }
            DataRow lsdr = null;
            if (DJDataTable[j1_1djname] != null)
            {
                DataRow[] Dmdr = DJDataTable[j1_1djname].Select(lslsjbdm);
                lsdr = SumDataRow(Dmdr);
            }
            // zf1 and zf2 keep their zero when no matching data was summed.
            if (lsdr != null)
            {
                dr["zf1"] = GetRowData(lsdr, var_j1_1_21_1_var);
                dr["zf2"] = GetRowData(lsdr, var_j1_1_29_1_var);
            }
            dt.Rows.Add(dr);
            return true;

        }

        /// <summary>
        /// Appends a subtotal row numbered rowadd whose z and zf columns are the sums of the rows
        /// whose xuhao is listed. A listed number with no row adds nothing, and a number present
        /// twice counts twice; with no matches the row is all zeros.
        /// </summary>
        private void AddByRowZ5(ref DataTable dt, int rowadd, string lsjbdm, List<int> rownumber)
        {
            List<DataRow> lschangedrow = new List<DataRow>();
            int l = dt.Rows.Count; int xuhaol = 0;
            for (int j = 0; j < l; j++)
            {
                xuhaol = ToInt(dt.Rows[j]["xuhao"]);
                if (rownumber.Contains(xuhaol) && rownumber.Contains(xuhaol))
                {
                    lschangedrow.Add(dt.Rows[j]);
                }
            }
            DataRow dr = dt.NewRow();
            dr.BeginEdit();
            dr["xuhao"] = rowadd;
            dr["dqdm"] = DQDM;
            dr["lsjbdm"] = lsjbdm;
            dr["dwdm"] = DWDM;
            // Treats every column beyond seven as z01, z02 and so on; the seven others include
            // xuhao, dqdm, lsjbdm, dwdm, zf1 and zf2.
            int zNumber = dt.Columns.Count - 7;
            double lsresult = 0;
            string columnname = string.Empty;
            for (int i = 1; i <= zNumber; i++)
            {
                columnname = string.Format("z{0:D2}", i);
                lsresult = 0;
                for (int k = 0; k < lschangedrow.Count; k++)
                {
                    lsresult += ToDouble(lschangedrow[k][columnname]);
                }
                dr[columnname] = lsresult;
            }
            // zf1 and zf2 are summed the same way.
            for (int i = 1; i <= 2; i++)
            {
                columnname = string.Format("zf{0}", i);
                lsresult = 0;
                for (int k = 0; k < lschangedrow.Count; k++)
                {
                    lsresult += ToDouble(lschangedrow[k][columnname]);
                }
                dr[columnname] = lsresult;
            }
            dr.EndEdit();
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Appends one leaf row: z01 onward take result[1] onward, and zf1 and zf2 start at zero.
        /// The table needs a z column for every index from 1 to result.Length - 1. Always returns
        /// true.
        /// </summary>
        private bool AddrowZ5(ref DataTable dt, double[] result, string lsjbdm, int xuhao)
        {
            DataRow dnsdBM = dt.NewRow();
            dnsdBM["xuhao"] = xuhao;
            dnsdBM["dqdm"] = DQDM;
            dnsdBM["lsjbdm"] = lsjbdm;
            dnsdBM["dwdm"] = DWDM;
            dnsdBM["zf1"] = 0;
            dnsdBM["zf2"] = 0;
            string c = string.Empty;
            for (int i = 1; i < result.Length; i++)
            {
                c = string.Format("z{0:D2}", i);
                dnsdBM[c] = result[i];
            }
            dt.Rows.Add(dnsdBM);
            return true;
        }

        /// <summary>
        /// Each output row takes the xuhao of the same-position row in the first named table and
        /// adds, column by column, that row and the row with the same xuhao in every other named
        /// table. The other tables need at least as many rows as the first, and each xuhao must
        /// appear once in every table; otherwise a lookup or Add throws.
        /// </summary>
        private bool CreateDataByAddZ5(string name, string lsjbdm, int number, List<string> Addtablename, ref DataTable dt)
        {
            DataTable fromtable = DataSave[Addtablename[0]];
            int rownumber = fromtable.Rows.Count;
            string columnname = string.Empty;
            List<Dictionary<int, DataRow>> lstabler = new List<Dictionary<int, DataRow>>();
            // Index each other table by xuhao, so rows match by number even when the tables order
            // them differently.
            for (int i = 1; i < Addtablename.Count; i++)
            {
                Dictionary<int, DataRow> lsdicrow = new Dictionary<int, DataRow>();
                DataTable addtable = DataSave[Addtablename[i]];
                for (int j = 0; j < rownumber; j++)
                {
                    lsdicrow.Add(ToInt(addtable.Rows[j]["xuhao"]), addtable.Rows[j]);
                }
                lstabler.Add(lsdicrow);
            }
            for (int i = 0; i < rownumber; i++)
            {
                DataRow dr = dt.NewRow();
                int xuhao = ToInt(fromtable.Rows[i]["xuhao"]);
                dr.BeginEdit();
                dr["xuhao"] = xuhao;
                // Codes come from this instance, not from the tables being added.
                dr["dqdm"] = DQDM;
                dr["lsjbdm"] = lsjbdm;
                dr["dwdm"] = DWDM;
                double lsresult = 0;
                for (int j = 1; j <= number; j++)
                {
                    lsresult = 0;
                    columnname = string.Format("z{0:D2}", j);
                    // For example, z5_1$1 row 4 z01 = z5_1_1$1 row 4 z01 + z5_1_2$1 row 4 z01.
                    lsresult = ToDouble(fromtable.Rows[i][columnname]);
                    for (int k = 0; k < lstabler.Count; k++)
                    {
                        DataRow loadr = lstabler[k][xuhao];
                        lsresult += ToDouble(loadr[columnname]);
                    }
                    dr[columnname] = lsresult;
                }
                // zf1 and zf2 are added the same way.
                for (int j = 1; j <= 2; j++)
                {
                    lsresult = 0;
                    columnname = string.Format("zf{0}", j);
                    lsresult = ToDouble(fromtable.Rows[i][columnname]);
                    for (int k = 0; k < lstabler.Count; k++)
                    {
                        DataRow loadr = lstabler[k][xuhao];
                        lsresult += ToDouble(loadr[columnname]);
                    }
                    dr[columnname] = lsresult;
                }
                dr.EndEdit();
                dt.Rows.Add(dr);
            }
            return true;

        }

    }
}
