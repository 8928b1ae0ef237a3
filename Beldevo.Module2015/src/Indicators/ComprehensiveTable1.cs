/*
 * Builds the z1 indicator tables for one region: a Z table whose rows hold five computed columns
 * plus derived subtotal columns, and a ZF table whose rows hold two computed columns and their
 * sum. GetZBData_ex drives the work. GetJBDJData loads five source tables into DJDataTable, and
 * GetDjDataRow collapses filtered subsets of four of them into single summed rows in DJDataRow.
 * CreateDataZ and CreateDataZF then read those rows, write detail rows by index, and finish by
 * filling the total rows. DJDataTable and DJDataRow must be filled before either Create method
 * runs, and the finished tables are collected in DataSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综1表
    /// </summary>
    public class ComprehensiveTable1 : ZBBase
    {
        /// <summary>
        /// Logger for this class; GetZBData_ex uses it to record the exception that made a build
        /// fail.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveTable1));
        /// <summary>
        /// Passes every argument to ZBBase unchanged, then registers the single Z and ZF table this
        /// indicator produces.
        /// </summary>
        public ComprehensiveTable1(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            // Indicator code for this class; the table names in both build dictionaries below
            // start with it.
            IndicatorCode = "z1";
            #region 》》》》》》  Sheet  《《《《《《
            // Each entry here makes GetZBData_ex create and fill one Z table; the key uses the
            // same name$level form that GetZBData_ex uses for DataSave keys.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZ.Add("z1$3", new ZBInfodetial("z1", "3", string.Empty, true));
            #endregion

            #region 》》》》》》  Sheetf  《《《《《《
            // ZF counterpart of ZbbuildinfoZ; each entry here yields one table filled by
            // CreateDataZF instead of CreateDataZ.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z1f$3", new ZBInfodetial("z1f", "3", string.Empty, true));
            #endregion
        }

        /// <summary>
        /// Returns false, and leaves DataSave partly filled, as soon as any step fails. Any
        /// exception is caught and logged, and the method returns false, so callers see one failure
        /// signal whether a step returned false or threw.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                #region 1.1 获取级别
                // Loads the source tables and summed rows that both Create methods read; without
                // this step they would work on an empty or stale DJDataRow.
                if (!GetJBDJData()) return false;//获取级别
                #endregion


                // A new dictionary on each run, so tables from an earlier run are not kept.
                DataSave = new Dictionary<string, DataTable>();

                #region 2.1 生成Z表对象
                // One table per registered Z entry; since the constructor registers one entry, one
                // Z table is built.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    // The column count comes from IndicatorCount. CreateDataZ writes indexes up to
                    // 10 of an array sized IndicatorCount + 1, so a count below 10 throws
                    // IndexOutOfRangeException, which the catch turns into false.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt)) return false;
                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ref dt)) return false;
                    // Guards against a Create method that succeeds without giving back a table.
                    if (dt == null) return false;
                    // Keyed as name$level, for example "z1$3" when the entry's name is z1 and its
                    // level is 3. Dictionary.Add throws on a repeated key, and the catch below
                    // turns that into false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].LevelCode, dt);
                }
                #endregion
                #region 2.2 生成ZF表对象
                // Same build path as the Z loop, but it uses IndicatorFormulaCount and
                // CreateDataZF.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    // CreateDataZF writes indexes up to 3, so IndicatorFormulaCount must be at
                    // least 3.
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dt)) return false;
                    if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ref dt)) return false;
                    if (dt == null) return false;
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + "$" + ZbbuildinfoZF[key].LevelCode, dt);
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // Logs the exception, then reports failure through the return value rather than
                // letting it propagate.
                log.Error("获取综1表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills DJDataTable with five source tables keyed by their names, then builds DJDataRow
        /// from them. It always returns whatever GetDjDataRow returns.
        /// </summary>
        private bool GetJBDJData()
        {
            // These four queries are scoped by RegionCode, so GetDjDataRow can filter them by
            // lsgxdm alone.
            j1_2table = ZbDataAccess.SelectDJB(j1_2dj_z1name, RegionCode, Conn);
            j2_2table = ZbDataAccess.SelectDJB(j2_2dj_z1name, RegionCode, Conn);
            j1_2f2table = ZbDataAccess.SelectDJB(j1_2f2dj_z1name, RegionCode, Conn);
            j2_2ftable = ZbDataAccess.SelectDJB(j2_2fdj_z1name, RegionCode, Conn);
            // This fifth table is fetched without RegionCode, so CreateDataZ and CreateDataZF add
            // a dqdm filter themselves whenever they select from it.
            j1_2f2_all_z1_z2table = ZbDataAccess.SelectDJBWithOutDqdm(j1_2f2_all_z1_z2djname, Conn);
            // If two of the five names are equal, Add throws. The exception reaches the catch in
            // GetZBData_ex, which turns it into false.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2dj_z1name, j1_2table);
            DJDataTable.Add(j2_2dj_z1name, j2_2table);
            DJDataTable.Add(j1_2f2dj_z1name, j1_2f2table);
            DJDataTable.Add(j2_2fdj_z1name, j2_2ftable);
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);

            // Must run after DJDataTable is filled, because it reads each table from that
            // dictionary by name.
            if (!GetDjDataRow()) return false;
            return true;
        }

        #region Z表业务计算

        /// <summary>
        /// Fills Z detail rows 5–9 and 11–23 of dt, then total rows 1–4 and 10. For each detail row
        /// it sets res[5], res[6], res[8], res[9] and res[10] from summed rows. AddDataZColumns
        /// derives the remaining columns and Addrow writes the row at the given index. The same res
        /// array is reused for every row, so each block must set all five base columns before
        /// AddDataZColumns runs. Otherwise a value from the previous row would carry over.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // res[0] is set to 0 and never written again; columns 1–10 are rewritten for each row.
            double[] res = new double[number + 1];
            res[0] = 0;


            DataRow drA = null;
            DataRow drB = null;
            DataRow drC = null;
            DataRow drD = null;
            DataRow drE = null;

            // If the all-regions table is null, drA through drE stay null and are passed to
            // GetRowData in that state for row 17.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // The filter keeps this region's rows whose sourcelsgxdm starts with 1 (for
                // example "11" or "12") and whose lsgxdm is 11, 12, 21 or 22. SumDataRow merges
                // the matches into drA.
                string con = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", RegionCode);
                DataRow[] data = DJDataTable[j1_2f2_all_z1_z2djname].Select(con);
                drA = SumDataRow(data);

                // Same lsgxdm set as drA, but for sourcelsgxdm starting with 2; the result drC is
                // subtracted in column 6 of row 17.
                string con2 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%')and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", RegionCode);
                DataRow[] data2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(con2);
                drC = SumDataRow(data2);

                // sourcelsgxdm starting with 1 and lsgxdm 24 gives drB, which is subtracted in
                // column 8 of row 17.
                string con4 = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='24')", RegionCode);
                DataRow[] data4 = DJDataTable[j1_2f2_all_z1_z2djname].Select(con4);
                drB = SumDataRow(data4);

                // sourcelsgxdm starting with 2 and lsgxdm 24 gives drD, which is subtracted in
                // column 9 of row 17.
                string con3 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='24')", RegionCode);
                DataRow[] data3 = DJDataTable[j1_2f2_all_z1_z2djname].Select(con3);
                drD = SumDataRow(data3);

                // sourcelsgxdm starting with 2 and lsgxdm 25 gives drE, which is subtracted in
                // column 10 of row 17.
                string con5 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='25')", RegionCode);
                DataRow[] data5 = DJDataTable[j1_2f2_all_z1_z2djname].Select(con5);
                drE = SumDataRow(data5);
            }


            // Row 5: each base column adds one variable read from the matching summed rows of all
            // four region tables (j1_2, j2_2, j1_2f2, j2_2f). The row keys are the ones
            // GetDjDataRow registered, so a key missing from DJDataRow here means its source table
            // was null.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_3_1_var) + GetRowData(j2_2_11_12, var_j2_2_3_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_3_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_3_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_3_1_var) + GetRowData(j2_2_21_22, var_j2_2_3_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_3_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_3_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_3_1_var) + GetRowData(j2_2_14, var_j2_2_3_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_3_1_var) + GetRowData(j2_2f_14, var_j2_2f_3_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_3_1_var) + GetRowData(j2_2_24, var_j2_2_3_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_3_1_var) + GetRowData(j2_2f_24, var_j2_2f_3_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_3_1_var) + GetRowData(j2_2_25, var_j2_2_3_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_3_1_var) + GetRowData(j2_2f_25, var_j2_2f_3_1_var);

            // Must come after all five base columns are set. Example: res[5]=10, res[6]=20,
            // res[8]=3, res[9]=4, res[10]=5 gives res[2]=13, res[3]=29, res[1]=42, res[4]=30,
            // res[7]=7.
            AddDataZColumns(res);
            // The last argument is the target row index in dt. Rows 1–4 and 10 are skipped here
            // because AddDataZRows fills them.
            Addrow(ref dt, res, lsjbdm, 5);

            // Rows 6, 7, 8, 12, 13 and 14 repeat the four-table pattern of row 5, each with its
            // own variable.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_4_1_var) + GetRowData(j2_2_11_12, var_j2_2_4_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_4_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_4_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_4_1_var) + GetRowData(j2_2_21_22, var_j2_2_4_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_4_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_4_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_4_1_var) + GetRowData(j2_2_14, var_j2_2_4_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_4_1_var) + GetRowData(j2_2f_14, var_j2_2f_4_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_4_1_var) + GetRowData(j2_2_24, var_j2_2_4_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_4_1_var) + GetRowData(j2_2f_24, var_j2_2f_4_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_4_1_var) + GetRowData(j2_2_25, var_j2_2_4_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_4_1_var) + GetRowData(j2_2f_25, var_j2_2f_4_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 6);


            res[5] = GetRowData(j1_2_11_12, var_j1_2_5_1_var) + GetRowData(j2_2_11_12, var_j2_2_5_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_5_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_5_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_5_1_var) + GetRowData(j2_2_21_22, var_j2_2_5_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_5_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_5_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_5_1_var) + GetRowData(j2_2_14, var_j2_2_5_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_5_1_var) + GetRowData(j2_2f_14, var_j2_2f_5_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_5_1_var) + GetRowData(j2_2_24, var_j2_2_5_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_5_1_var) + GetRowData(j2_2f_24, var_j2_2f_5_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_5_1_var) + GetRowData(j2_2_25, var_j2_2_5_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_5_1_var) + GetRowData(j2_2f_25, var_j2_2f_5_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 7);

            res[5] = GetRowData(j1_2_11_12, var_j1_2_6_1_var) + GetRowData(j2_2_11_12, var_j2_2_6_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_6_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_6_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_6_1_var) + GetRowData(j2_2_21_22, var_j2_2_6_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_6_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_6_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_6_1_var) + GetRowData(j2_2_14, var_j2_2_6_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_6_1_var) + GetRowData(j2_2f_14, var_j2_2f_6_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_6_1_var) + GetRowData(j2_2_24, var_j2_2_6_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_6_1_var) + GetRowData(j2_2f_24, var_j2_2f_6_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_6_1_var) + GetRowData(j2_2_25, var_j2_2_6_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_6_1_var) + GetRowData(j2_2f_25, var_j2_2f_6_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 8);


            // Row 9 reads only the two j2 tables (j2_2 and j2_2f).
            res[5] = GetRowData(j2_2_11_12, var_j2_2_7_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_7_1_var);
            res[6] = GetRowData(j2_2_21_22, var_j2_2_7_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_7_1_var);
            res[8] = GetRowData(j2_2_14, var_j2_2_7_1_var) + GetRowData(j2_2f_14, var_j2_2f_7_1_var);
            res[9] = GetRowData(j2_2_24, var_j2_2_7_1_var) + GetRowData(j2_2f_24, var_j2_2f_7_1_var);
            res[10] = GetRowData(j2_2_25, var_j2_2_7_1_var) + GetRowData(j2_2f_25, var_j2_2f_7_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 9);


            // Row 11 reads only the two j1 tables (j1_2 and j1_2f2), using the same 7_1 variable
            // as row 9.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_7_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_7_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_7_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_7_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_7_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_7_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_7_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_7_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_7_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_7_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 11);


            res[5] = GetRowData(j1_2_11_12, var_j1_2_8_1_var) + GetRowData(j2_2_11_12, var_j2_2_8_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_8_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_8_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_8_1_var) + GetRowData(j2_2_21_22, var_j2_2_8_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_8_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_8_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_8_1_var) + GetRowData(j2_2_14, var_j2_2_8_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_8_1_var) + GetRowData(j2_2f_14, var_j2_2f_8_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_8_1_var) + GetRowData(j2_2_24, var_j2_2_8_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_8_1_var) + GetRowData(j2_2f_24, var_j2_2f_8_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_8_1_var) + GetRowData(j2_2_25, var_j2_2_8_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_8_1_var) + GetRowData(j2_2f_25, var_j2_2f_8_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 12);

            res[5] = GetRowData(j1_2_11_12, var_j1_2_9_1_var) + GetRowData(j2_2_11_12, var_j2_2_9_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_9_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_9_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_9_1_var) + GetRowData(j2_2_21_22, var_j2_2_9_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_9_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_9_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_9_1_var) + GetRowData(j2_2_14, var_j2_2_9_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_9_1_var) + GetRowData(j2_2f_14, var_j2_2f_9_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_9_1_var) + GetRowData(j2_2_24, var_j2_2_9_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_9_1_var) + GetRowData(j2_2f_24, var_j2_2f_9_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_9_1_var) + GetRowData(j2_2_25, var_j2_2_9_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_9_1_var) + GetRowData(j2_2f_25, var_j2_2f_9_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 13);

            res[5] = GetRowData(j1_2_11_12, var_j1_2_10_1_var) + GetRowData(j2_2_11_12, var_j2_2_10_1_var) + GetRowData(j1_2f2_11_12, var_j1_2f2_10_1_var) + GetRowData(j2_2f_11_12, var_j2_2f_10_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_10_1_var) + GetRowData(j2_2_21_22, var_j2_2_10_1_var) + GetRowData(j1_2f2_21_22, var_j1_2f2_10_1_var) + GetRowData(j2_2f_21_22, var_j2_2f_10_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_10_1_var) + GetRowData(j2_2_14, var_j2_2_10_1_var) + GetRowData(j1_2f2_14, var_j1_2f2_10_1_var) + GetRowData(j2_2f_14, var_j2_2f_10_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_10_1_var) + GetRowData(j2_2_24, var_j2_2_10_1_var) + GetRowData(j1_2f2_24, var_j1_2f2_10_1_var) + GetRowData(j2_2f_24, var_j2_2f_10_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_10_1_var) + GetRowData(j2_2_25, var_j2_2_10_1_var) + GetRowData(j1_2f2_25, var_j1_2f2_10_1_var) + GetRowData(j2_2f_25, var_j2_2f_10_1_var);

            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 14);

            // Row 15 reads j1_2 variable 27_1 and j2_2 variable 23_1. res[10] is forced to 0 so
            // the value left from row 14 does not carry into this row.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_27_1_var) + GetRowData(j2_2_11_12, var_j2_2_23_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_27_1_var) + GetRowData(j2_2_21_22, var_j2_2_23_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_27_1_var) + GetRowData(j2_2_14, var_j2_2_23_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_27_1_var) + GetRowData(j2_2_24, var_j2_2_23_1_var);
            res[10] = 0;
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 15);



            // Row 16 adds two variables from each of j1_2 and j2_2, and again zeroes res[10].
            res[5] = GetRowData(j1_2_11_12, var_j1_2_calculate1_var) + GetRowData(j1_2_11_12, var_j1_2_26_1_var) + GetRowData(j2_2_11_12, var_j2_2_calculate1_var) + GetRowData(j2_2_11_12, var_j2_2_22_1_var);

            res[6] = GetRowData(j1_2_21_22, var_j1_2_calculate1_var) + GetRowData(j1_2_21_22, var_j1_2_26_1_var) + GetRowData(j2_2_21_22, var_j2_2_calculate1_var) + GetRowData(j2_2_21_22, var_j2_2_22_1_var);

            res[8] = GetRowData(j1_2_14, var_j1_2_calculate1_var) + GetRowData(j1_2_14, var_j1_2_26_1_var) + GetRowData(j2_2_14, var_j2_2_calculate1_var) + GetRowData(j2_2_14, var_j2_2_22_1_var);

            res[9] = GetRowData(j1_2_24, var_j1_2_calculate1_var) + GetRowData(j1_2_24, var_j1_2_26_1_var) + GetRowData(j2_2_24, var_j2_2_calculate1_var) + GetRowData(j2_2_24, var_j2_2_22_1_var);

            res[10] = 0;


            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 16);

            // Row 17 is a difference: j1_2 values over combined row keys, minus the matching
            // drA–drE subsets of the all-regions table. Example: 36_1 of 100 with drA's 7_1 of 30
            // gives res[5]=70.
            res[5] = GetRowData(j1_2_11_12_21_22, var_j1_2_36_1_var) - GetRowData(drA, var_j1_2f2_7_1_var);
            // Column 6 takes 35_1 minus 36_1 from the same summed row, then subtracts drC.
            res[6] = GetRowData(j1_2_11_12_21_22, var_j1_2_35_1_var) - GetRowData(j1_2_11_12_21_22, var_j1_2_36_1_var) - GetRowData(drC, var_j1_2f2_7_1_var);
            // Columns 8 and 9 use the combined lsgxdm 14 and 24 row of j1_2 and subtract drB and
            // drD respectively.
            res[8] = GetRowData(j1_2_14_24, var_j1_2_36_1_var) - GetRowData(drB, var_j1_2f2_7_1_var);
            res[9] = GetRowData(j1_2_14_24, var_j1_2_35_1_var) - GetRowData(j1_2_14_24, var_j1_2_36_1_var) - GetRowData(drD, var_j1_2f2_7_1_var);
            // Column 10 uses the j1_2 lsgxdm 25 row on its own and subtracts drE.
            res[10] = GetRowData(j1_2_25, var_j1_2_35_1_var) - GetRowData(j1_2_25, var_j1_2_36_1_var) - GetRowData(drE, var_j1_2f2_7_1_var);

            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 17);

            // Row 18 uses the same variables as row 15 for columns 5 and 6, but fills column 10
            // and zeroes columns 8 and 9 so no values from row 17 remain.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_27_1_var) + GetRowData(j2_2_11_12, var_j2_2_23_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_27_1_var) + GetRowData(j2_2_21_22, var_j2_2_23_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_27_1_var) + GetRowData(j2_2_25, var_j2_2_23_1_var);
            // The zeroes must be set before AddDataZColumns runs; otherwise res[2], res[3] and
            // res[7] would include row 17's values.
            res[8] = 0;
            res[9] = 0;
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 18);


            // Rows 19 and 20 pair one j1_2 variable with one j2_2 variable across all five
            // columns.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_24_1_var) + GetRowData(j2_2_11_12, var_j2_2_20_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_24_1_var) + GetRowData(j2_2_21_22, var_j2_2_20_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_24_1_var) + GetRowData(j2_2_14, var_j2_2_20_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_24_1_var) + GetRowData(j2_2_24, var_j2_2_20_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_24_1_var) + GetRowData(j2_2_25, var_j2_2_20_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 19);

            res[5] = GetRowData(j1_2_11_12, var_j1_2_25_1_var) + GetRowData(j2_2_11_12, var_j2_2_21_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_25_1_var) + GetRowData(j2_2_21_22, var_j2_2_21_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_25_1_var) + GetRowData(j2_2_14, var_j2_2_21_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_25_1_var) + GetRowData(j2_2_24, var_j2_2_21_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_25_1_var) + GetRowData(j2_2_25, var_j2_2_21_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 20);

            // Row 21: for j1_2, variables 11_1 and 15_1 minus 35_1, plus j2_2 variable 11_1.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_11_1_var) + GetRowData(j1_2_11_12, var_j1_2_15_1_var) - GetRowData(j1_2_11_12, var_j1_2_35_1_var) + GetRowData(j2_2_11_12, var_j2_2_11_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_11_1_var) + GetRowData(j1_2_21_22, var_j1_2_15_1_var) - GetRowData(j1_2_21_22, var_j1_2_35_1_var) + GetRowData(j2_2_21_22, var_j2_2_11_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_11_1_var) + GetRowData(j1_2_14, var_j1_2_15_1_var) - GetRowData(j1_2_14, var_j1_2_35_1_var) + GetRowData(j2_2_14, var_j2_2_11_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_11_1_var) + GetRowData(j1_2_24, var_j1_2_15_1_var) - GetRowData(j1_2_24, var_j1_2_35_1_var) + GetRowData(j2_2_24, var_j2_2_11_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_11_1_var) + GetRowData(j1_2_25, var_j1_2_15_1_var) - GetRowData(j1_2_25, var_j1_2_35_1_var) + GetRowData(j2_2_25, var_j2_2_11_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 21);

            // Row 22 adds variable 12_1 from j1_2 and j2_2.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_12_1_var) + GetRowData(j2_2_11_12, var_j2_2_12_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_12_1_var) + GetRowData(j2_2_21_22, var_j2_2_12_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_12_1_var) + GetRowData(j2_2_14, var_j2_2_12_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_12_1_var) + GetRowData(j2_2_24, var_j2_2_12_1_var);
            res[10] = GetRowData(j1_2_25, var_j1_2_12_1_var) + GetRowData(j2_2_25, var_j2_2_12_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 22);

            // Row 23 adds and subtracts five variables per table: for j1_2, 19 and 21 minus 22, 24
            // and 26; for j2_2, 15 and 17 minus 18, 20 and 22.
            res[5] = GetRowData(j1_2_11_12, var_j1_2_19_1_var) + GetRowData(j1_2_11_12, var_j1_2_21_1_var) - GetRowData(j1_2_11_12, var_j1_2_22_1_var) - GetRowData(j1_2_11_12, var_j1_2_24_1_var) - GetRowData(j1_2_11_12, var_j1_2_26_1_var) + GetRowData(j2_2_11_12, var_j2_2_15_1_var) + GetRowData(j2_2_11_12, var_j2_2_17_1_var) - GetRowData(j2_2_11_12, var_j2_2_18_1_var) - GetRowData(j2_2_11_12, var_j2_2_20_1_var) - GetRowData(j2_2_11_12, var_j2_2_22_1_var);
            res[6] = GetRowData(j1_2_21_22, var_j1_2_19_1_var) + GetRowData(j1_2_21_22, var_j1_2_21_1_var) - GetRowData(j1_2_21_22, var_j1_2_22_1_var) - GetRowData(j1_2_21_22, var_j1_2_24_1_var) - GetRowData(j1_2_21_22, var_j1_2_26_1_var) + GetRowData(j2_2_21_22, var_j2_2_15_1_var) + GetRowData(j2_2_21_22, var_j2_2_17_1_var) - GetRowData(j2_2_21_22, var_j2_2_18_1_var) - GetRowData(j2_2_21_22, var_j2_2_20_1_var) - GetRowData(j2_2_21_22, var_j2_2_22_1_var);
            res[8] = GetRowData(j1_2_14, var_j1_2_19_1_var) + GetRowData(j1_2_14, var_j1_2_21_1_var) - GetRowData(j1_2_14, var_j1_2_22_1_var) - GetRowData(j1_2_14, var_j1_2_24_1_var) - GetRowData(j1_2_14, var_j1_2_26_1_var) + GetRowData(j2_2_14, var_j2_2_15_1_var) + GetRowData(j2_2_14, var_j2_2_17_1_var) - GetRowData(j2_2_14, var_j2_2_18_1_var) - GetRowData(j2_2_14, var_j2_2_20_1_var) - GetRowData(j2_2_14, var_j2_2_22_1_var);
            res[9] = GetRowData(j1_2_24, var_j1_2_19_1_var) + GetRowData(j1_2_24, var_j1_2_21_1_var) - GetRowData(j1_2_24, var_j1_2_22_1_var) - GetRowData(j1_2_24, var_j1_2_24_1_var) - GetRowData(j1_2_24, var_j1_2_26_1_var) + GetRowData(j2_2_24, var_j2_2_15_1_var) + GetRowData(j2_2_24, var_j2_2_17_1_var) - GetRowData(j2_2_24, var_j2_2_18_1_var) - GetRowData(j2_2_24, var_j2_2_20_1_var) - GetRowData(j2_2_24, var_j2_2_22_1_var);
            // Column 10 of row 23 follows a different formula: it adds calculate1 for both tables
            // and does not subtract 26_1 or 22_1.
            res[10] = GetRowData(j1_2_25, var_j1_2_19_1_var) + GetRowData(j1_2_25, var_j1_2_calculate1_var) + GetRowData(j1_2_25, var_j1_2_21_1_var) - GetRowData(j1_2_25, var_j1_2_22_1_var) - GetRowData(j1_2_25, var_j1_2_24_1_var)
              + GetRowData(j2_2_25, var_j2_2_15_1_var) + GetRowData(j2_2_25, var_j2_2_calculate1_var) + GetRowData(j2_2_25, var_j2_2_17_1_var) - GetRowData(j2_2_25, var_j2_2_18_1_var) - GetRowData(j2_2_25, var_j2_2_20_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 23);


            // Runs last because the total rows are built from detail rows already written to dt.
            AddDataZRows(lsjbdm, ref dt);
            return true;
        }


        /// <summary>
        /// ZF counterpart of CreateDataZ. It fills only res[2] from the lsgxdm 11 rows and res[3]
        /// from the lsgxdm 21 rows, lets AddDataZFColumns set res[1], writes detail rows 5–9 and
        /// 11–21, and then fills the totals.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Indexes 2 and 3 are both rewritten for every row, so nothing carries over between
            // rows.
            double[] res = new double[number + 1];
            res[0] = 0;
            DataRow drA = null;
            DataRow drB = null;
            // As in CreateDataZ, drA and drB stay null if the all-regions table is null.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // Uses exact sourcelsgxdm '11' instead of a prefix, and only lsgxdm 11 and 21,
                // matching the single-code rows this table reads.
                string con = string.Format("dqdm='{0}' and (sourcelsgxdm='11') and (lsgxdm='11' or lsgxdm='21')", RegionCode);
                DataRow[] data = DJDataTable[j1_2f2_all_z1_z2djname].Select(con);
                drA = SumDataRow(data);

                // drB uses sourcelsgxdm '21'; it is subtracted in column 3 of row 16.
                string con2 = string.Format("dqdm='{0}' and (sourcelsgxdm='21')and (lsgxdm='11' or lsgxdm='21')", RegionCode);
                DataRow[] data2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(con2);
                drB = SumDataRow(data2);

            }

            // Row 5 adds the same variable from all four region tables, split by lsgxdm 11 for
            // column 2 and 21 for column 3.
            res[2] = GetRowData(j1_2_11, var_j1_2_3_1_var) + GetRowData(j2_2_11, var_j2_2_3_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_3_1_var) + GetRowData(j2_2f_11, var_j2_2f_3_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_3_1_var) + GetRowData(j2_2_21, var_j2_2_3_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_3_1_var) + GetRowData(j2_2f_21, var_j2_2f_3_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 5);

            res[2] = GetRowData(j1_2_11, var_j1_2_4_1_var) + GetRowData(j2_2_11, var_j2_2_4_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_4_1_var) + GetRowData(j2_2f_11, var_j2_2f_4_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_4_1_var) + GetRowData(j2_2_21, var_j2_2_4_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_4_1_var) + GetRowData(j2_2f_21, var_j2_2f_4_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 6);


            res[2] = GetRowData(j1_2_11, var_j1_2_5_1_var) + GetRowData(j2_2_11, var_j2_2_5_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_5_1_var) + GetRowData(j2_2f_11, var_j2_2f_5_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_5_1_var) + GetRowData(j2_2_21, var_j2_2_5_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_5_1_var) + GetRowData(j2_2f_21, var_j2_2f_5_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 7);

            res[2] = GetRowData(j1_2_11, var_j1_2_6_1_var) + GetRowData(j2_2_11, var_j2_2_6_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_6_1_var) + GetRowData(j2_2f_11, var_j2_2f_6_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_6_1_var) + GetRowData(j2_2_21, var_j2_2_6_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_6_1_var) + GetRowData(j2_2f_21, var_j2_2f_6_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 8);


            // Row 9 reads only the j2 tables and row 11 only the j1 tables, as in CreateDataZ.
            res[2] = GetRowData(j2_2_11, var_j2_2_7_1_var) + GetRowData(j2_2f_11, var_j2_2f_7_1_var);
            res[3] = GetRowData(j2_2_21, var_j2_2_7_1_var) + GetRowData(j2_2f_21, var_j2_2f_7_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 9);


            res[2] = GetRowData(j1_2_11, var_j1_2_7_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_7_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_7_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_7_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 11);


            res[2] = GetRowData(j1_2_11, var_j1_2_8_1_var) + GetRowData(j2_2_11, var_j2_2_8_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_8_1_var) + GetRowData(j2_2f_11, var_j2_2f_8_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_8_1_var) + GetRowData(j2_2_21, var_j2_2_8_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_8_1_var) + GetRowData(j2_2f_21, var_j2_2f_8_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 12);

            res[2] = GetRowData(j1_2_11, var_j1_2_9_1_var) + GetRowData(j2_2_11, var_j2_2_9_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_9_1_var) + GetRowData(j2_2f_11, var_j2_2f_9_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_9_1_var) + GetRowData(j2_2_21, var_j2_2_9_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_9_1_var) + GetRowData(j2_2f_21, var_j2_2f_9_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 13);

            res[2] = GetRowData(j1_2_11, var_j1_2_10_1_var) + GetRowData(j2_2_11, var_j2_2_10_1_var) + GetRowData(j1_2f2_11, var_j1_2f2_10_1_var) + GetRowData(j2_2f_11, var_j2_2f_10_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_10_1_var) + GetRowData(j2_2_21, var_j2_2_10_1_var) + GetRowData(j1_2f2_21, var_j1_2f2_10_1_var) + GetRowData(j2_2f_21, var_j2_2f_10_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 14);



            // Row 15 here uses the same variables as Z row 16; ZF has no row matching Z rows 15
            // and 18.
            res[2] = GetRowData(j1_2_11, var_j1_2_calculate1_var) + GetRowData(j1_2_11, var_j1_2_26_1_var) + GetRowData(j2_2_11, var_j2_2_calculate1_var) + GetRowData(j2_2_11, var_j2_2_22_1_var);

            res[3] = GetRowData(j1_2_21, var_j1_2_calculate1_var) + GetRowData(j1_2_21, var_j1_2_26_1_var) + GetRowData(j2_2_21, var_j2_2_calculate1_var) + GetRowData(j2_2_21, var_j2_2_22_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 15);


            // Row 16 is the difference over the combined lsgxdm 11 and 21 row of j1_2, minus drA,
            // mirroring Z row 17.
            res[2] = GetRowData(j1_2_11_21, var_j1_2_36_1_var) - GetRowData(drA, var_j1_2f2_7_1_var);
            res[3] = GetRowData(j1_2_11_21, var_j1_2_35_1_var) - GetRowData(j1_2_11_21, var_j1_2_36_1_var) - GetRowData(drB, var_j1_2f2_7_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 16);



            // Rows 17 to 21 repeat Z rows 19 to 23 with two columns, so ZF detail indexes stop at
            // 21.
            res[2] = GetRowData(j1_2_11, var_j1_2_24_1_var) + GetRowData(j2_2_11, var_j2_2_20_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_24_1_var) + GetRowData(j2_2_21, var_j2_2_20_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 17);


            res[2] = GetRowData(j1_2_11, var_j1_2_25_1_var) + GetRowData(j2_2_11, var_j2_2_21_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_25_1_var) + GetRowData(j2_2_21, var_j2_2_21_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 18);

            // The 35_1 variable is subtracted here, as in Z row 21.
            res[2] = GetRowData(j1_2_11, var_j1_2_11_1_var) + GetRowData(j1_2_11, var_j1_2_15_1_var) - GetRowData(j1_2_11, var_j1_2_35_1_var) + GetRowData(j2_2_11, var_j2_2_11_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_11_1_var) + GetRowData(j1_2_21, var_j1_2_15_1_var) - GetRowData(j1_2_21, var_j1_2_35_1_var) + GetRowData(j2_2_21, var_j2_2_11_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 19);

            res[2] = GetRowData(j1_2_11, var_j1_2_12_1_var) + GetRowData(j2_2_11, var_j2_2_12_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_12_1_var) + GetRowData(j2_2_21, var_j2_2_12_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 20);

            // Unlike Z row 23, both columns use the same formula, subtracting 26_1 and 22_1.
            res[2] = GetRowData(j1_2_11, var_j1_2_19_1_var) + GetRowData(j1_2_11, var_j1_2_21_1_var) - GetRowData(j1_2_11, var_j1_2_22_1_var) - GetRowData(j1_2_11, var_j1_2_24_1_var) - GetRowData(j1_2_11, var_j1_2_26_1_var) + GetRowData(j2_2_11, var_j2_2_15_1_var) + GetRowData(j2_2_11, var_j2_2_17_1_var) - GetRowData(j2_2_11, var_j2_2_18_1_var) - GetRowData(j2_2_11, var_j2_2_20_1_var) - GetRowData(j2_2_11, var_j2_2_22_1_var);
            res[3] = GetRowData(j1_2_21, var_j1_2_19_1_var) + GetRowData(j1_2_21, var_j1_2_21_1_var) - GetRowData(j1_2_21, var_j1_2_22_1_var) - GetRowData(j1_2_21, var_j1_2_24_1_var) - GetRowData(j1_2_21, var_j1_2_26_1_var) + GetRowData(j2_2_21, var_j2_2_15_1_var) + GetRowData(j2_2_21, var_j2_2_17_1_var) - GetRowData(j2_2_21, var_j2_2_18_1_var) - GetRowData(j2_2_21, var_j2_2_20_1_var) - GetRowData(j2_2_21, var_j2_2_22_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 21);

            // Must follow all detail rows, because its sums read them.
            AddDataZFRows(lsjbdm, ref dt);
            return true;
        }

        #endregion


        /// <summary>
        /// For each of four region tables that is not null, selects rows with filters built from
        /// lsgxdm fragments joined by OrOperator. It sums each subset into one row with SumDataRow
        /// and stores the result in DJDataRow under a key. It always returns true. A null table
        /// simply leaves its keys out of DJDataRow.
        /// </summary>
        private bool GetDjDataRow()
        {
            // Replaced on every call, so keys from an earlier region do not remain.
            DJDataRow = new Dictionary<string, DataRow>();

            string con = string.Empty;
            DataRow[] data = null;

            // These filters do not add dqdm, because the table was already limited to RegionCode
            // when GetJBDJData loaded it.
            if (DJDataTable[j1_2dj_z1name] != null)
            {
                // The combined 11, 12, 21 and 22 row is read only in row 17 of CreateDataZ.
                con = lsgxdm11 + OrOperator + lsgxdm12 + OrOperator + lsgxdm21 + OrOperator + lsgxdm22;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_11_12_21_22 = SumDataRow(data);

                DJDataRow.Add(j1_2_11_12_21_22, dr_j1_2_11_12_21_22);

                // The combined 11 and 21 row feeds row 16 of CreateDataZF.
                con = lsgxdm11 + OrOperator + lsgxdm21;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_11_21 = SumDataRow(data);

                DJDataRow.Add(j1_2_11_21, dr_j1_2_11_21);



                // The combined 14 and 24 row feeds columns 8 and 9 of Z row 17.
                con = lsgxdm14 + OrOperator + lsgxdm24;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_14_24 = SumDataRow(data);

                DJDataRow.Add(j1_2_14_24, dr_j1_2_14_24);

                con = lsgxdm11 + OrOperator + lsgxdm12;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_11_12 = SumDataRow(data);

                DJDataRow.Add(j1_2_11_12, dr_j1_2_11_12);

                con = lsgxdm21 + OrOperator + lsgxdm22;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_21_22 = SumDataRow(data);

                DJDataRow.Add(j1_2_21_22, dr_j1_2_21_22);

                con = lsgxdm14;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_14 = SumDataRow(data);

                DJDataRow.Add(j1_2_14, dr_j1_2_14);

                con = lsgxdm24;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_24 = SumDataRow(data);

                DJDataRow.Add(j1_2_24, dr_j1_2_24);

                con = lsgxdm25;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_25 = SumDataRow(data);

                DJDataRow.Add(j1_2_25, dr_j1_2_25);

                con = lsgxdm11;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_11 = SumDataRow(data);

                DJDataRow.Add(j1_2_11, dr_j1_2_11);

                con = lsgxdm21;
                data = DJDataTable[j1_2dj_z1name].Select(con);
                DataRow dr_j1_2_21 = SumDataRow(data);

                DJDataRow.Add(j1_2_21, dr_j1_2_21);
            }

            // j1_2f2 gets the same per-code rows as j1_2, plus two wider groupings.
            if (DJDataTable[j1_2f2dj_z1name] != null)
            {
                // Each DJDataRow key is added once per call; adding a key that is already present
                // would throw.
                con = lsgxdm11 + OrOperator + lsgxdm12 + OrOperator + lsgxdm14;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_11_12_14 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_11_12_14, dr_j1_2f2_11_12_14);

                con = lsgxdm21 + OrOperator + lsgxdm22 + OrOperator + lsgxdm24 + OrOperator + lsgxdm25;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_21_22_24_25 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_21_22_24_25, dr_j1_2f2_21_22_24_25);


                con = lsgxdm11 + OrOperator + lsgxdm12;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_11_12 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_11_12, dr_j1_2f2_11_12);

                con = lsgxdm21 + OrOperator + lsgxdm22;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_21_22 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_21_22, dr_j1_2f2_21_22);

                con = lsgxdm14;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_14 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_14, dr_j1_2f2_14);

                con = lsgxdm24;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_24 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_24, dr_j1_2f2_24);

                con = lsgxdm25;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_25 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_25, dr_j1_2f2_25);

                con = lsgxdm11;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_11 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_11, dr_j1_2f2_11);


                con = lsgxdm21;
                data = DJDataTable[j1_2f2dj_z1name].Select(con);
                DataRow dr_j1_2f2_21 = SumDataRow(data);

                DJDataRow.Add(j1_2f2_21, dr_j1_2f2_21);


            }

            // j2_2 gets only the per-code and pairwise rows used by both Create methods.
            if (DJDataTable[j2_2dj_z1name] != null)
            {
                con = lsgxdm11 + OrOperator + lsgxdm12;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_11_12 = SumDataRow(data);

                DJDataRow.Add(j2_2_11_12, dr_j2_2_11_12);

                con = lsgxdm21 + OrOperator + lsgxdm22;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_21_22 = SumDataRow(data);

                DJDataRow.Add(j2_2_21_22, dr_j2_2_21_22);


                con = lsgxdm14;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_14 = SumDataRow(data);

                DJDataRow.Add(j2_2_14, dr_j2_2_14);

                con = lsgxdm24;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_24 = SumDataRow(data);

                DJDataRow.Add(j2_2_24, dr_j2_2_24);

                con = lsgxdm25;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_25 = SumDataRow(data);

                DJDataRow.Add(j2_2_25, dr_j2_2_25);

                con = lsgxdm11;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_11 = SumDataRow(data);

                DJDataRow.Add(j2_2_11, dr_j2_2_11);

                con = lsgxdm21;
                data = DJDataTable[j2_2dj_z1name].Select(con);
                DataRow dr_j2_2_21 = SumDataRow(data);

                DJDataRow.Add(j2_2_21, dr_j2_2_21);
            }

            // j2_2f mirrors the j2_2 block, key for key, against its own table.
            if (DJDataTable[j2_2fdj_z1name] != null)
            {
                con = lsgxdm11 + OrOperator + lsgxdm12;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_11_12 = SumDataRow(data);

                DJDataRow.Add(j2_2f_11_12, dr_j2_2f_11_12);

                con = lsgxdm21 + OrOperator + lsgxdm22;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_21_22 = SumDataRow(data);

                DJDataRow.Add(j2_2f_21_22, dr_j2_2f_21_22);


                con = lsgxdm14;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_14 = SumDataRow(data);

                DJDataRow.Add(j2_2f_14, dr_j2_2f_14);

                con = lsgxdm24;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_24 = SumDataRow(data);

                DJDataRow.Add(j2_2f_24, dr_j2_2f_24);

                con = lsgxdm25;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_25 = SumDataRow(data);

                DJDataRow.Add(j2_2f_25, dr_j2_2f_25);

                con = lsgxdm11;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_11 = SumDataRow(data);

                DJDataRow.Add(j2_2f_11, dr_j2_2f_11);

                con = lsgxdm21;
                data = DJDataTable[j2_2fdj_z1name].Select(con);
                DataRow dr_j2_2f_21 = SumDataRow(data);

                DJDataRow.Add(j2_2f_21, dr_j2_2f_21);

            }

            // No failure path: a null table is skipped rather than reported.
            return true;
        }


        /// <summary>
        /// Fills Z total rows from detail rows by giving AddByrow a target index and a list of
        /// source indexes. The calls must stay in this order, because each target except row 1 is a
        /// source in a later call.
        /// </summary>
        public void AddDataZRows(string lsjbdm, ref DataTable dt)
        {
            //需要进行suming的行索引
            List<int> rows = new List<int>();
            // Row 4 takes rows 5–9.
            rows.Add(5);
            rows.Add(6);
            rows.Add(7);
            rows.Add(8);
            rows.Add(9);
            AddByrow(ref dt, 4, lsjbdm, rows);
            rows.Clear();
            // Row 10 takes rows 11 and 12.
            rows.Add(11);
            rows.Add(12);
            AddByrow(ref dt, 10, lsjbdm, rows);
            rows.Clear();
            // Row 3 takes rows 4 and 10, which is why rows 4 and 10 are filled first.
            rows.Add(4);
            rows.Add(10);
            AddByrow(ref dt, 3, lsjbdm, rows);
            rows.Clear();
            // Row 2 takes row 3 with rows 13, 15, 16 and 17. Rows 14, 20 and 22 are not part of
            // any total here.
            rows.Add(3);
            rows.Add(13);
            rows.Add(15);
            rows.Add(16);
            rows.Add(17);
            AddByrow(ref dt, 2, lsjbdm, rows);
            rows.Clear();
            // Row 1 takes row 2 with rows 18, 19, 21 and 23, so it needs every earlier total.
            rows.Add(2);
            rows.Add(18);
            rows.Add(19);
            rows.Add(21);
            rows.Add(23);
            AddByrow(ref dt, 1, lsjbdm, rows);
            rows.Clear();
            rows = null;
        }

        /// <summary>
        /// Same ordered cascade as AddDataZRows, using ZF row indexes.
        /// </summary>
        public void AddDataZFRows(string lsjbdm, ref DataTable dt)
        {
            //需要进行suming的行索引
            List<int> rows = new List<int>();

            rows.Add(5);
            rows.Add(6);
            rows.Add(7);
            rows.Add(8);
            rows.Add(9);
            AddByrow(ref dt, 4, lsjbdm, rows);
            rows.Clear();

            rows.Add(11);
            rows.Add(12);
            AddByrow(ref dt, 10, lsjbdm, rows);
            rows.Clear();

            rows.Add(4);
            rows.Add(10);
            AddByrow(ref dt, 3, lsjbdm, rows);
            rows.Clear();

            // Row 2 takes row 3 with rows 13, 15 and 16.
            rows.Add(3);
            rows.Add(13);
            rows.Add(15);
            rows.Add(16);

            AddByrow(ref dt, 2, lsjbdm, rows);
            rows.Clear();

            // Row 1 takes row 2 with rows 17, 19 and 21, which match Z rows 19, 21 and 23.
            rows.Add(2);
            rows.Add(17);
            rows.Add(19);
            rows.Add(21);
            AddByrow(ref dt, 1, lsjbdm, rows);

            rows.Clear();
            rows = null;
        }

        /// <summary>
        /// Derives the subtotal columns of one Z row in place from base columns 5, 6, 8, 9 and 10.
        /// res[1] is computed from res[2] and res[3], so those two must be set first.
        /// </summary>
        public void AddDataZColumns(double[] res)
        {
            // res[2] joins columns 5 and 8, and res[3] joins columns 6, 9 and 10.
            res[2] = res[5] + res[8];
            res[3] = res[6] + res[9] + res[10];
            // res[1] equals res[4] + res[7] + res[10], because it uses every base column once.
            res[1] = res[2] + res[3];
            res[4] = res[5] + res[6];
            res[7] = res[8] + res[9];
        }

        /// <summary>
        /// ZF counterpart of AddDataZColumns: the only derived column is the sum of columns 2 and
        /// 3.
        /// </summary>
        public void AddDataZFColumns(double[] res)
        {
            res[1] = res[2] + res[3];
        }
    }
}
