/*
 * Computes analysis table 5. For each of the fourteen keys in SchXuhao it sets the inherited
 * Schooldif, creates a table named Tablename plus "$" plus the key, fills it with one or three
 * rows and stores it in DataSave. Each row's ratio cells come from GetDatalevel, which maps the
 * key to a xuhao and queries seven source tables through dalfxb. It divides their totals by two
 * weighted averages built from z16, z17, z20 and z21, or by z20 alone. Key "5_5" maps to -1 and
 * goes to Get5_5, which gathers raw numerators and divisors for xuhao 9, 10 and 12 through Getdata
 * and pools them before dividing. ColumnName places items 0 to 14 in consecutive columns for the
 * Fubiao layout or in every third column otherwise; exceptions are caught and logged at each
 * level, and the public entry point reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// 分析表5
    /// </summary>
    public class Table5Analysis : FXBBase
    {
        /// <summary>
        /// The Sum variants wrap each value in sum(...) and are used when rows are aggregated
        /// (isSum, or xzhz mode over DQDM_list); the plain variants read stored values. Each alias
        /// keeps the bare column name, so GetValue reads either form by the same name.
        /// </summary>
        private const string Z3jSumColumns = "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09";
        private const string Z3jColumns = "xuhao,z02,z03,z04,z05,z06,z09";
        private const string Z4jSumColumns = "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06";
        private const string Z4jColumns = "xuhao,z02,z05,z06";
        private const string Z6SumColumns = "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10";
        private const string Z6Columns = "xuhao,z01,z05,z10";

        /// <summary>
        /// 学校类别与序号的对应关系，-1表示由多个序号合并计算
        /// </summary>
        private Dictionary<string, int> SchXuhao;

        /// <summary>
        /// Passes every argument to FXBBase unchanged and then fills SchXuhao; Schooldif is
        /// reassigned per key in GetFXBData, so the schooldif passed here does not choose which
        /// keys are processed.
        /// </summary>
        public Table5Analysis(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            // Each key maps to the single xuhao used in the queries; a value of 0 would make
            // GetDatalevel leave the row's cells untouched.
            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("5_1", 3);
            SchXuhao.Add("5_2", 4);
            SchXuhao.Add("5_3", 5);
            SchXuhao.Add("5_4", 8);
            // -1 marks the only key with no single xuhao; GetDatalevel routes it to Get5_5.
            SchXuhao.Add("5_5", -1);
            SchXuhao.Add("5_6", 10);
            SchXuhao.Add("5_7", 16);
            SchXuhao.Add("5_8", 17);
            SchXuhao.Add("5_9", 18);
            SchXuhao.Add("5_10", 19);
            SchXuhao.Add("5_11", 22);
            SchXuhao.Add("5_12", 23);
            SchXuhao.Add("5_13", 28);
            SchXuhao.Add("5_14", 29);
        }

        /// <summary>
        /// Shares state with the helpers through Schooldif, which must be set before CreateTable
        /// and GetFXbDataf because GetDatalevel looks up SchXuhao[Schooldif]. The first failing key
        /// returns false at once, so later keys are skipped while tables stored for earlier keys
        /// stay in DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                foreach (string key in SchXuhao.Keys)
                {
                    Schooldif = key;
                    DataTable fxbTable = null;
                    // Example: with Tablename "T5" and key "5_3", both the created table and its
                    // DataSave key are "T5$5_3".
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxbTable);
                    if (!GetFXbDataf(ref fxbTable, Fubiao))
                    {
                        return false;
                    }
                    // The table is stored only after the row fill succeeds, so a failed key adds
                    // no partial table.
                    DataSave.Add(Tablename + "$" + Schooldif, fxbTable);
                }
                return true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表5的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the rows for the current Schooldif: a single main row, or, for code "00" outside
        /// xzhz mode, a total row (lsjbdm 2) plus central (0) and local (1) rows. Last-year values,
        /// ratio cells, GetDataInTable and CompleteRow are applied in that order.
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                DataRow mainRow = fxbdt.NewRow();
                mainRow["dqdm"] = DQDM;
                mainRow["levelnum"] = LevelNumber;
                mainRow["schooldif"] = Schooldif;
                DataRow centralRow = null;
                DataRow localRow = null;
                // Central and local rows are created only when DQDM is "00" and xzhz is off;
                // otherwise they stay null.
                if (DQDM == "00" && !this.xzhz)
                {
                    //全国：合计、中央、地方三行
                    mainRow["lsjbdm"] = 2;
                    centralRow = fxbdt.NewRow();
                    centralRow["dqdm"] = DQDM;
                    centralRow["levelnum"] = LevelNumber;
                    centralRow["lsjbdm"] = 0;
                    centralRow["schooldif"] = Schooldif;
                    localRow = fxbdt.NewRow();
                    localRow["dqdm"] = DQDM;
                    localRow["levelnum"] = LevelNumber;
                    localRow["lsjbdm"] = 1;
                    localRow["schooldif"] = Schooldif;
                }
                else
                {
                    // lsjbdm 3 marks the single row used for every other code and for xzhz mode.
                    mainRow["lsjbdm"] = 3;
                }

                // Last-year data is skipped for the Fubiao layout and in xzhz mode. The central
                // and local calls depend on both rows existing, which the DQDM "00" test together
                // with !xzhz guarantees.
                if (!isFubiao && !this.xzhz)
                {
                    GetDataFromLastYear(mainRow);
                    if (DQDM == "00")
                    {
                        GetDataFromLastYear(centralRow);
                        GetDataFromLastYear(localRow);
                    }
                }

                // LevelNumber -1 takes the summed path (isSum true); levels 0, 1 and 2 read stored
                // rows with isSum false and remark 3. Any other value writes no ratios, but the
                // main row is still completed and added.
                switch (LevelNumber)
                {
                    case -1:
                        // In xzhz mode only the main row is filled, with remark 4, which
                        // GetDatalevel does not use because xzhz takes its own query branch.
                        if (!this.xzhz)
                        {
                            // Central and local rows are added before they are filled; DataRow is
                            // a reference type, so the later writes still reach the rows in the
                            // table.
                            fxbdt.Rows.Add(centralRow);
                            fxbdt.Rows.Add(localRow);
                            // Remarks 2, 0 and 1 become query flags 2, 0 and 1 in GetDatalevel,
                            // selecting total, central and local data.
                            if (!GetDatalevel(mainRow, true, 2))
                            {
                                return false;
                            }
                            if (!GetDatalevel(centralRow, true, 0))
                            {
                                return false;
                            }
                            if (!GetDatalevel(localRow, true, 1))
                            {
                                return false;
                            }
                            if (!isFubiao)
                            {
                                GetDataInTable(centralRow);
                                GetDataInTable(localRow);
                            }
                            CompleteRow(centralRow, Num);
                            CompleteRow(localRow, Num);
                        }
                        else if (!GetDatalevel(mainRow, true, 4))
                        {
                            return false;
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDatalevel(mainRow, false, 3))
                        {
                            return false;
                        }
                        break;
                }

                // GetDataInTable runs after the ratio cells are written and before CompleteRow,
                // and is skipped for the Fubiao layout just as last-year data is.
                if (!isFubiao)
                {
                    GetDataInTable(mainRow);
                }
                CompleteRow(mainRow, Num);
                // The main row is appended last, so in the national case the table order is
                // central, local, then total.
                fxbdt.Rows.Add(mainRow);
                return true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表5的GetFXbDataf方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the 15 ratio items for the current key into row. isSum selects the sum(...)
        /// column lists, and remark becomes the query flag: 0 or 1 is kept only when summing, and
        /// every other value becomes 2. Returns false when an exception is caught, for example when
        /// Schooldif is not a key of SchXuhao.
        /// </summary>
        private bool GetDatalevel(DataRow row, bool isSum, int remark)
        {
            try
            {
                int xuhao = SchXuhao[Schooldif];
                if (xuhao == -1)
                {
                    Get5_5(row, isSum, remark);
                }
                else if (xuhao != 0)
                {
                    List<string> xuhaoList = new List<string>();
                    xuhaoList.Add(xuhao.ToString());
                    DataTable z3jTable;
                    DataTable z5Table;
                    DataTable z4jaTable;
                    DataTable z4jbTable;
                    DataTable z4jcTable;
                    DataTable z4jdTable;
                    DataTable z6Table;
                    // xzhz mode ignores isSum and remark. For "00" it sums across every code in
                    // DQDM_list; otherwise it reads the single DQDM's stored values without a
                    // flag.
                    if (this.xzhz)
                    {
                        if (DQDM == "00")
                        {
                            z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, Z3jSumColumns, DQDM_list, xuhaoList);
                            z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM_list, xuhaoList);
                            z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                            z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                            z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                            z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                            z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, Z6SumColumns, DQDM_list, xuhaoList);
                        }
                        else
                        {
                            z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, Z3jColumns, DQDM, xuhaoList);
                            z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z16, z19, z20,z17,z21", DQDM, xuhaoList);
                            z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, Z4jColumns, DQDM, xuhaoList);
                            z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, Z4jColumns, DQDM, xuhaoList);
                            z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, Z4jColumns, DQDM, xuhaoList);
                            z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, Z4jColumns, DQDM, xuhaoList);
                            z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, Z6Columns, DQDM, xuhaoList);
                        }
                    }
                    else
                    {
                        //汇总时按remark取中央、地方或全部数据，其余情况按2处理
                        int flag = (isSum && (remark == 0 || remark == 1)) ? remark : 2;
                        // Columns are read by name, so their order in these select lists does not
                        // matter.
                        string z5Columns = isSum ? "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20,sum(z21) as z21,sum(z17) as z17" : "xuhao, z16, z19, z20,z17,z21";
                        string z3jColumns = isSum ? Z3jSumColumns : Z3jColumns;
                        string z4jColumns = isSum ? Z4jSumColumns : Z4jColumns;
                        string z6Columns = isSum ? Z6SumColumns : Z6Columns;
                        // Flag examples: remark 0 with isSum true gives flag 0; remark 3 from the
                        // level 0 to 2 path gives 2; remark 1 with isSum false also gives 2.
                        z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, z3jColumns, DQDM, xuhaoList, flag);
                        z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, z5Columns, DQDM, xuhaoList, flag);
                        z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, z4jColumns, DQDM, xuhaoList, flag);
                        z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, z4jColumns, DQDM, xuhaoList, flag);
                        z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, z4jColumns, DQDM, xuhaoList, flag);
                        z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, z4jColumns, DQDM, xuhaoList, flag);
                        z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, z6Columns, DQDM, xuhaoList, flag);
                    }

                    // Without a z5 row no cell is written, so all 15 items keep the values the row
                    // already held.
                    if (HasRows(z5Table))
                    {
                        double z20 = GetValue(z5Table, "z20");
                        double z21 = GetValue(z5Table, "z21");
                        double z16 = GetValue(z5Table, "z16");
                        double z17 = GetValue(z5Table, "z17");

                        //全年平均学生数
                        double allAverage = (z16 * 8d + z20 * 4d) / 12d;
                        // Example: z16 = 120 and z20 = 60 give (960 + 240) / 12 = 100, so a z3j
                        // z02 of 250 yields item 0 = 2.50. A zero average writes 0 to items 0 to 3
                        // instead of dividing.
                        if (allAverage != 0d)
                        {
                            if (HasRows(z3jTable))
                            {
                                row[ColumnName(0)] = Math.Round(GetValue(z3jTable, "z02") / allAverage, 2);
                                row[ColumnName(1)] = Math.Round((GetValue(z3jTable, "z03") + GetValue(z3jTable, "z04")) / allAverage, 2);
                                row[ColumnName(2)] = Math.Round((GetValue(z3jTable, "z05") + GetValue(z3jTable, "z06")) / allAverage, 2);
                                row[ColumnName(3)] = Math.Round(GetValue(z3jTable, "z09") / allAverage, 2);
                            }
                        }
                        else
                        {
                            for (int index = 0; index < 4; index++)
                            {
                                row[ColumnName(index)] = 0;
                            }
                        }

                        //扣除部分学生后的全年平均学生数
                        double partAverage = (8d * (z16 - z17) + 4d * (z20 - z21)) / 12d;
                        // Items 4 to 11 come in pairs, one pair per table in a, b, c, d order; k =
                        // 2 (z4jc) fills items 8 and 9. Example: z16 = 120, z17 = 12, z20 = 60 and
                        // z21 = 6 give partAverage = (864 + 216) / 12 = 90.
                        DataTable[] z4jTables = new DataTable[] { z4jaTable, z4jbTable, z4jcTable, z4jdTable };
                        if (partAverage != 0d)
                        {
                            for (int k = 0; k < z4jTables.Length; k++)
                            {
                                DataTable z4jTable = z4jTables[k];
                                if (HasRows(z4jTable))
                                {
                                    row[ColumnName(4 + k * 2)] = Math.Round(GetValue(z4jTable, "z02") / partAverage, 2);
                                    row[ColumnName(5 + k * 2)] = Math.Round((GetValue(z4jTable, "z05") + GetValue(z4jTable, "z06")) / partAverage, 2);
                                }
                            }
                        }
                        else
                        {
                            for (int index = 4; index < 12; index++)
                            {
                                row[ColumnName(index)] = 0;
                            }
                        }

                        // Items 12 to 14 use z20 alone as the divisor; item 12 adds z05 to z01,
                        // and item 13 uses z01 by itself.
                        if (z20 != 0d)
                        {
                            if (HasRows(z6Table))
                            {
                                double z01 = GetValue(z6Table, "z01");
                                double z05 = GetValue(z6Table, "z05");
                                row[ColumnName(12)] = Math.Round((z01 + z05) / z20, 2);
                                row[ColumnName(13)] = Math.Round(z01 / z20, 2);
                                row[ColumnName(14)] = Math.Round(GetValue(z6Table, "z10") / z20, 2);
                            }
                        }
                        else
                        {
                            for (int index = 12; index < 15; index++)
                            {
                                row[ColumnName(index)] = 0;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表5的GetDatalevel方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 取某一序号的分子和分母，每个序号共15项
        /// </summary>
        private void Getdata(List<double> numerators, List<double> denominators, int xuhao, bool isSum, int remark)
        {
            // Unlike GetDatalevel, this appends raw numerators and divisors instead of writing
            // ratios, in the same item order 0 to 14 (4 from z3j, 2 for each of the four z4j
            // tables, 3 from z6), so that Get5_5 can pool several xuhao. A missing table adds
            // zeros to keep positions aligned. An exception is only logged and can leave the lists
            // shorter, which Get5_5 detects through its count check.
            try
            {
                List<string> xuhaoList = new List<string>();
                xuhaoList.Add(xuhao.ToString());
                DataTable z3jTable;
                DataTable z5Table;
                DataTable z4jaTable;
                DataTable z4jbTable;
                DataTable z4jcTable;
                DataTable z4jdTable;
                DataTable z6Table;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, Z3jSumColumns, DQDM_list, xuhaoList);
                        z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM_list, xuhaoList);
                        z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                        z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                        z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                        z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, Z4jSumColumns, DQDM_list, xuhaoList);
                        z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, Z6SumColumns, DQDM_list, xuhaoList);
                    }
                    else
                    {
                        z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, Z3jColumns, DQDM, xuhaoList);
                        z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z20,z17,z21", DQDM, xuhaoList);
                        z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, Z4jColumns, DQDM, xuhaoList);
                        z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, Z4jColumns, DQDM, xuhaoList);
                        z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, Z4jColumns, DQDM, xuhaoList);
                        z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, Z4jColumns, DQDM, xuhaoList);
                        z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, Z6Columns, DQDM, xuhaoList);
                    }
                }
                else
                {
                    int flag = (isSum && (remark == 0 || remark == 1)) ? remark : 2;
                    string z5Columns = isSum ? "xuhao, sum(z16) as z16, sum(z17) as z17, sum(z20) as z20,sum(z21) as z21" : "xuhao,z16,z17,z20,z21";
                    string z3jColumns = isSum ? Z3jSumColumns : Z3jColumns;
                    string z4jColumns = isSum ? Z4jSumColumns : Z4jColumns;
                    string z6Columns = isSum ? Z6SumColumns : Z6Columns;
                    z3jTable = dalfxb.SelectDataMulLine(var_z3j_1_var, z3jColumns, DQDM, xuhaoList, flag);
                    z5Table = dalfxb.SelectDataMulLine(var_z5_1_var, z5Columns, DQDM, xuhaoList, flag);
                    z4jaTable = dalfxb.SelectDataMulLine(var_z4ja_1_var, z4jColumns, DQDM, xuhaoList, flag);
                    z4jbTable = dalfxb.SelectDataMulLine(var_z4jb_1_var, z4jColumns, DQDM, xuhaoList, flag);
                    z4jcTable = dalfxb.SelectDataMulLine(var_z4jc_1_var, z4jColumns, DQDM, xuhaoList, flag);
                    z4jdTable = dalfxb.SelectDataMulLine(var_z4jd_1_var, z4jColumns, DQDM, xuhaoList, flag);
                    z6Table = dalfxb.SelectDataMulLine(var_z6_1_var, z6Columns, DQDM, xuhaoList, flag);
                }

                // Without z5 there are no divisors, so all 15 positions get a zero numerator and a
                // zero divisor and add nothing to the pooled sums.
                if (!HasRows(z5Table))
                {
                    AddZeros(numerators, denominators, 15);
                    return;
                }

                double z20 = GetValue(z5Table, "z20");
                double z21 = GetValue(z5Table, "z21");
                double z16 = GetValue(z5Table, "z16");
                double z17 = GetValue(z5Table, "z17");

                if (HasRows(z3jTable))
                {
                    // The divisor is added even when it is zero, because division happens only
                    // after pooling in Get5_5.
                    double allAverage = (8d * z16 + 4d * z20) / 12d;
                    numerators.Add(GetValue(z3jTable, "z02"));
                    denominators.Add(allAverage);
                    numerators.Add(GetValue(z3jTable, "z03") + GetValue(z3jTable, "z04"));
                    denominators.Add(allAverage);
                    numerators.Add(GetValue(z3jTable, "z05") + GetValue(z3jTable, "z06"));
                    denominators.Add(allAverage);
                    numerators.Add(GetValue(z3jTable, "z09"));
                    denominators.Add(allAverage);
                }
                else
                {
                    AddZeros(numerators, denominators, 4);
                }

                double partAverage = (8d * (z16 - z17) + 4d * (z20 - z21)) / 12d;
                // The array order a, b, c, d fixes positions 4 to 11 and matches the k loop in
                // GetDatalevel.
                foreach (DataTable z4jTable in new DataTable[] { z4jaTable, z4jbTable, z4jcTable, z4jdTable })
                {
                    if (HasRows(z4jTable))
                    {
                        numerators.Add(GetValue(z4jTable, "z02"));
                        denominators.Add(partAverage);
                        numerators.Add(GetValue(z4jTable, "z05") + GetValue(z4jTable, "z06"));
                        denominators.Add(partAverage);
                    }
                    else
                    {
                        AddZeros(numerators, denominators, 2);
                    }
                }

                // z20 is pushed as the divisor for positions 12 to 14 without a zero check; Get5_5
                // tests only the pooled total.
                if (HasRows(z6Table))
                {
                    double z01 = GetValue(z6Table, "z01");
                    numerators.Add(z01 + GetValue(z6Table, "z05"));
                    denominators.Add(z20);
                    numerators.Add(z01);
                    denominators.Add(z20);
                    numerators.Add(GetValue(z6Table, "z10"));
                    denominators.Add(z20);
                }
                else
                {
                    AddZeros(numerators, denominators, 3);
                }
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表5的Getdata方法出错！", ex);
            }
        }

        /// <summary>
        /// 5_5由序号9、10、12合并计算
        /// </summary>
        private bool Get5_5(DataRow row, bool isSum, int remark)
        {
            // Sums numerators and divisors per position across xuhao 9, 10 and 12 before dividing,
            // which gives a weighted ratio rather than a mean of three ratios. Example: numerators
            // 30, 10, 0 over divisors 10, 30, 0 give 40 / 40 = 1.00, whereas the separate ratios
            // are 3.00 and 0.33.
            try
            {
                List<double> numerators9 = new List<double>();
                List<double> denominators9 = new List<double>();
                List<double> numerators10 = new List<double>();
                List<double> denominators10 = new List<double>();
                List<double> numerators12 = new List<double>();
                List<double> denominators12 = new List<double>();

                int flag = isSum ? ((remark == 0 || remark == 1) ? remark : 2) : 4;
                Getdata(numerators9, denominators9, 9, isSum, flag);
                Getdata(numerators10, denominators10, 10, isSum, flag);
                Getdata(numerators12, denominators12, 12, isSum, flag);

                // All six lists must have the same length; a shorter list means Getdata stopped on
                // an exception, and false is returned with no cell written.
                int count = numerators9.Count;
                if (denominators9.Count != count || numerators10.Count != count || denominators10.Count != count
                    || numerators12.Count != count || denominators12.Count != count)
                {
                    return false;
                }

                for (int index = 0; index < count; index++)
                {
                    double numerator = numerators9[index] + numerators10[index] + numerators12[index];
                    double denominator = denominators9[index] + denominators10[index] + denominators12[index];
                    // A pooled divisor of zero, as when all three xuhao lack a z5 row, writes 0
                    // instead of dividing.
                    if (denominator != 0d)
                    {
                        row[ColumnName(index)] = Math.Round(numerator / denominator, 2);
                    }
                    else
                    {
                        row[ColumnName(index)] = 0;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表5的Get5_5方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 第index项对应的列名，附表按顺序排列，主表每隔三列一项
        /// </summary>
        private string ColumnName(int index)
        {
            // Examples: with Fubiao, index 0 gives "f01" and index 14 gives "f15"; otherwise index
            // 0 gives "f02", index 4 gives "f14" and index 14 gives "f44". The 00 format pads to
            // at least two digits.
            int number = Fubiao ? index + 1 : index * 3 + 2;
            return string.Format("f{0:00}", number);
        }

        private static bool HasRows(DataTable table)
        {
            // A null table is treated the same as an empty one, so callers do not dereference a
            // missing query result.
            return table != null && table.Rows.Count > 0;
        }

        private static double GetValue(DataTable table, string column)
        {
            // Reads only the first row, matching the single xuhao or summed row per query. DBNull
            // and blank text become 0 through the empty check; other text goes to double.Parse,
            // which uses the current culture and throws on non-numeric input, and the calling
            // method catches that.
            string text = table.Rows[0][column].ToString().Trim();
            return text == "" ? 0d : double.Parse(text);
        }

        private static void AddZeros(List<double> numerators, List<double> denominators, int count)
        {
            // Padding both lists by the same count keeps numerators and divisors aligned by index.
            for (int index = 0; index < count; index++)
            {
                numerators.Add(0d);
                denominators.Add(0d);
            }
        }
    }
}
