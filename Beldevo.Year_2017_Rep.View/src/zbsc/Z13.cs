/*
 * Builds the z13 investment summary tables for one region from the base register. A static map
 * pairs each "table$lsjbdm" key either with an affiliation filter to query or with a list of keys
 * to sum. GetZBData_ex first loads the register into j1_2f1table through GetJBDJData. It then
 * walks the map: it fills leaf tables row by row from filtered register sums (CreateDataZ, which
 * calls CreateDataGaoXiaobylsgxdm_xxlbdm once per row) and fills summed tables through
 * CreateDataByAdd. Each finished table goes into DataSave, and the register is cleared at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls;
using System.Windows;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Builder for the z13 investment summary: builds the leaf tables from the base register, then
    /// sums them upward into z13_1 and z13.
    /// </summary>
    public class Z13 : ZBBase
    {
        /// <summary>
        /// Hierarchy: z13_1 sums z13_1_1 and z13_1_2, and z13 sums z13_1 and z13_2. z13_3 exists
        /// only for lsjbdm "2", so it feeds only z13$2. Each "$0" key sums its "$1" and "$2"
        /// entries.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
        /// <summary>
        /// Runs once for the type, so every instance shares one map. A duplicate key passed to
        /// Dictionary.Add would throw here and fail the type initializer.
        /// </summary>
        static Z13()
        {
            // Entries with Buildway true are queried directly, and the third argument is the
            // affiliation filter for that level. All such leaf entries are added before any entry
            // that sums them.
            ZbbuildinfoZlocal.Add("z13_1_1$1", new ZBInfodetial("z13_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z13_1_1$2", new ZBInfodetial("z13_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z13_1_2$1", new ZBInfodetial("z13_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z13_1_2$2", new ZBInfodetial("z13_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z13_2$1", new ZBInfodetial("z13_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z13_2$2", new ZBInfodetial("z13_2", "2", lsgxdm24, true));
            // There is no z13_3$1 or z13_3$0, so z13_3 reaches z13$0 only through z13$2.
            ZbbuildinfoZlocal.Add("z13_3$2", new ZBInfodetial("z13_3", "2", lsgxdm25, true));
            List<string> adlist = new List<string>();
            adlist.Add("z13_1_1$1");
            adlist.Add("z13_1_1$2");
            // Entries with Buildway false carry the list of keys whose tables are added cell by
            // cell to form this one.
            ZbbuildinfoZlocal.Add("z13_1_1$0", new ZBInfodetial("z13_1_1", "0", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1_2$1");
            adlist.Add("z13_1_2$2");
            ZbbuildinfoZlocal.Add("z13_1_2$0", new ZBInfodetial("z13_1_2", "0", adlist, false));
            adlist.Clear();
            adlist.Add("z13_2$1");
            adlist.Add("z13_2$2");
            ZbbuildinfoZlocal.Add("z13_2$0", new ZBInfodetial("z13_2", "0", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1_1$1");
            adlist.Add("z13_1_2$1");
            ZbbuildinfoZlocal.Add("z13_1$1", new ZBInfodetial("z13_1", "1", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1_1$2");
            adlist.Add("z13_1_2$2");
            ZbbuildinfoZlocal.Add("z13_1$2", new ZBInfodetial("z13_1", "2", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1$1");
            adlist.Add("z13_1$2");
            ZbbuildinfoZlocal.Add("z13_1$0", new ZBInfodetial("z13_1", "0", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1$1");
            adlist.Add("z13_2$1");
            ZbbuildinfoZlocal.Add("z13$1", new ZBInfodetial("z13", "1", adlist, false));
            adlist.Clear();
            adlist.Add("z13_1$2");
            adlist.Add("z13_2$2");
            adlist.Add("z13_3$2");
            ZbbuildinfoZlocal.Add("z13$2", new ZBInfodetial("z13", "2", adlist, false));
            adlist.Clear();
            adlist.Add("z13$1");
            adlist.Add("z13$2");
            ZbbuildinfoZlocal.Add("z13$0", new ZBInfodetial("z13", "0", adlist, false));


            adlist.Clear();
        }
        /// <summary>
        /// One logger per instance, used only by the error path of GetZBData_ex.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(Z13));

        /// <summary>
        /// Region code and name, level count, column counts and table names go unchanged to ZBBase;
        /// dwdm defaults to null when no unit filter is given.
        /// </summary>
        public Z13(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null) :
         base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z13";
            // Points the base class's working map at the shared z13 map, so GetZBData_ex iterates
            // the z13 entries.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        /// <summary>
        /// Stops at the first step that returns false or yields a null table, returning false with
        /// DataSave partly filled. An exception is logged and also gives false.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //得到基本单元情况
                if (!GetJBDJData())
                {
                    return false;
                }
                // A fresh dictionary on every run, so tables from an earlier run are never mixed
                // in.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string zbvl in ZbbuildinfoZ.Keys)
                {

                    DataTable dt = null;
                    // Each table gets Znum value columns and is filled in place by the chosen
                    // build method through ref.
                    if (!CreateTable(ZbbuildinfoZ[zbvl].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZ[zbvl].Buildway)//生成方式
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[zbvl].Tablenamedetial, ZbbuildinfoZ[zbvl].Lsjbdm, Znum, ZbbuildinfoZ[zbvl].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[zbvl].Tablenamedetial, ZbbuildinfoZ[zbvl].Lsjbdm, Znum, ZbbuildinfoZ[zbvl].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    // The stored key has the same form as the map key, e.g. "z13_1_2$2", so
                    // CreateDataByAdd can find the part tables by the names in Addtablename.
                    DataSave.Add(ZbbuildinfoZ[zbvl].Tablenamedetial + "$" + ZbbuildinfoZ[zbvl].Lsjbdm, dt);
                }
            }
            catch (Exception ex)
            {
                log.Error("获取综13表数据出现错误", ex);
                return false;
            }
            finally
            {
                // The base table is cleared whether the build succeeds or fails.
                if (j1_2f1table != null)
                {
                    j1_2f1table.Clear();
                }
            }
            return true;
        }
        /// <summary>
        /// Always reports success; when SelectDJB yields null, CreateDataGaoXiaobylsgxdm_xxlbdm
        /// sees the null entry and returns zero rows.
        /// </summary>
        bool GetJBDJData()
        {
            // The register is queried once per run for this region, level and unit. Every leaf row
            // is then filtered from this in-memory table instead of a new query.
            j1_2f1table = dalzb.SelectDJB(j1_2f1djname, DQDM, GuoLulevel, Conn, DWDM);
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2f1djname, j1_2f1table);
            return true;
        }
        /// <summary>
        /// Each Addrow call places the returned array into the numbered row for this level. The
        /// total rows are then derived from those rows.
        /// </summary>
        bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 3 to 6 come from school categories. Row 4 takes categories 112 or 113, and row
            // 5 repeats 113 alone, so row 5 is a subset of row 4.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, xxlbdm111, number), lsjbdm, 3);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, xxlbdm12, number), lsjbdm, 6);
            // The same list is reused for both sums, so it is cleared before it is refilled.
            List<int> rw = new List<int>();
            rw.Add(3);
            rw.Add(4);
            // Row 2 must be summed before row 1, because row 1 is built from rows 2 and 6.
            AddByrow(ref dt, 2, lsjbdm, rw);//本年完成投资累计
            rw.Clear();
            rw.Add(2);
            rw.Add(6);
            // Row 5 is left out of both sums because it is already inside row 4. Example: row
            // 3=10, row 4=5, row 6=2 gives row 2=15 and then row 1=17.
            AddByrow(ref dt, 1, lsjbdm, rw);//本年完成基本建设投资
            rw.Clear();
            rw = null;
            return true;
        }

        /// <summary>
        /// Produces one row of values indexed by column number. It sums all register rows that
        /// match the filter, then derives the subtotal columns from the base columns.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string lsjbdm, string xxlbdm, int number)
        {
            // The filter is affiliation AND school category. The "_sh" filter adds the lsgxdmlike1
            // condition for both level "1" and level "2".
            string wherestring_1 = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            string wherestring_1_sh = string.Empty;

            // For any lsjbdm other than "1" or "2", wherestring_1_sh stays empty.
            switch (lsjbdm)
            {
                case ("1"):
                    wherestring_1_sh = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + lsgxdmlike1 + rightbra;
                    break;
                case ("2"):
                    wherestring_1_sh = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + lsgxdmlike1 + rightbra;
                    break;

                default:
                    break;
            }
            // Sized number+1 so columns are 1-based. Index 0 is unused, and indices up to 38 are
            // written below, so number must be at least 38.
            double[] gaoxiao = new double[number + 1];
            DataRow row = null;
            DataRow row_sh = null;

            if (DJDataTable[j1_2f1djname] != null)
            {
                // The filter strings use DataTable.Select expression syntax. SumDataRow folds the
                // matched rows into one row of column totals.
                DataRow[] row1 = DJDataTable[j1_2f1djname].Select(wherestring_1);
                row = SumDataRow(row1);
                DataRow[] row1_sh = DJDataTable[j1_2f1djname].Select(wherestring_1_sh);
                row_sh = SumDataRow(row1_sh);
            }
            // When neither filter matches anything, a row of zeros is returned.
            if (row == null && row_sh == null)
            {
                return gaoxiao;
            }
            // Even columns 6 and 10 come from the "_sh" subset. The other base columns come from
            // the full match.
            gaoxiao[5] = GetRowData(row, var_j1_2f1_3_1_var);
            gaoxiao[6] = GetRowData(row_sh, var_j1_2f1_3_1_var);
            gaoxiao[7] = GetRowData(row, var_j1_2f1_4_1_var);
            gaoxiao[8] = GetRowData(row, var_j1_2f1_4_2_var);
            gaoxiao[9] = GetRowData(row, var_j1_2f1_5_1_var);
            gaoxiao[10] = GetRowData(row_sh, var_j1_2f1_5_1_var);
            gaoxiao[11] = GetRowData(row, var_j1_2f1_6_1_var);
            gaoxiao[12] = GetRowData(row, var_j1_2f1_6_2_var);
            gaoxiao[13] = GetRowData(row, var_j1_2f1_7_1_var);
            gaoxiao[14] = GetRowData(row, var_j1_2f1_7_2_var);
            gaoxiao[15] = GetRowData(row, var_j1_2f1_8_1_var);
            gaoxiao[16] = GetRowData(row, var_j1_2f1_8_2_var);
            // Columns 17, 21, 25 and 29 are skipped here because they are computed from their
            // parts below.
            gaoxiao[18] = GetRowData(row, var_j1_2f1_10_1_var);
            gaoxiao[19] = GetRowData(row, var_j1_2f1_11_1_var);
            gaoxiao[20] = GetRowData(row, var_j1_2f1_12_1_var);
            gaoxiao[22] = GetRowData(row, var_j1_2f1_14_1_var);
            gaoxiao[23] = GetRowData(row, var_j1_2f1_14_2_var);
            gaoxiao[24] = GetRowData(row, var_j1_2f1_15_1_var);
            gaoxiao[26] = GetRowData(row, var_j1_2f1_17_1_var);
            gaoxiao[27] = GetRowData(row, var_j1_2f1_17_2_var);
            gaoxiao[28] = GetRowData(row, var_j1_2f1_18_1_var);
            gaoxiao[30] = GetRowData(row, var_j1_2f1_20_1_var);
            gaoxiao[31] = GetRowData(row, var_j1_2f1_21_1_var);
            gaoxiao[32] = GetRowData(row, var_j1_2f1_22_1_var);
            gaoxiao[33] = GetRowData(row, var_j1_2f1_23_1_var);
            gaoxiao[34] = GetRowData(row, var_j1_2f1_24_1_var);
            gaoxiao[35] = GetRowData(row, var_j1_2f1_25_1_var);
            gaoxiao[36] = GetRowData(row, var_j1_2f1_26_1_var);
            gaoxiao[37] = GetRowData(row, var_j1_2f1_27_1_var);
            gaoxiao[38] = GetRowData(row, var_j1_2f1_28_1_var);
            // Totals are derived after all base columns are read, and [2] and [17] come before
            // [1]. Example: [2]=100 and [3]=30 give [4]=70; with [17]=20, [1]=120.
            gaoxiao[3] = gaoxiao[6] + gaoxiao[8] + gaoxiao[10] + gaoxiao[12] + gaoxiao[14] + gaoxiao[16];
            gaoxiao[2] = gaoxiao[5] + gaoxiao[7] + gaoxiao[9] + gaoxiao[11] + gaoxiao[13] + gaoxiao[15];
            gaoxiao[4] = gaoxiao[2] - gaoxiao[3];
            // Example: [18]=5, [19]=10 and [20]=5 give [17]=20.
            gaoxiao[17] = gaoxiao[18] + gaoxiao[19] + gaoxiao[20];
            gaoxiao[1] = gaoxiao[2] + gaoxiao[17];
            // Each of these subtotals adds only some of the columns after it. For example, [21]
            // adds [22] and [24] and leaves out [23].
            gaoxiao[21] = gaoxiao[22] + gaoxiao[24];
            gaoxiao[25] = gaoxiao[26] + gaoxiao[28];
            gaoxiao[29] = gaoxiao[30] + gaoxiao[31] + gaoxiao[32] + gaoxiao[33] + gaoxiao[34] + gaoxiao[35] + gaoxiao[36] + gaoxiao[37];





            // Columns the code never sets stay 0, since a new double array starts at zero.
            return gaoxiao;
        }
    }
}
