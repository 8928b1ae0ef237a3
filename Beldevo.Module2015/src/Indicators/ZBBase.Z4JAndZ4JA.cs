/*
 * Adjusts the z05 cell of one row in each of several DataSave tables and then recomputes that
 * row's totals before handing the table on to a row-adding routine. AddZ4JDataZColumns works on
 * the four z4j tables and AddZ4JADataZColumns on the four z4ja tables, and both follow the same
 * steps. LevelNumber picks the adjustment: at 0 a single SelectJ5 value is added, at 2 or -1 a
 * signed sum of four SelectJB values is added, and at any other level nothing is changed. In each
 * table the first row whose xuhao is "32" (plain tables) or "26" (tables whose key contains "f")
 * is updated, and its lsjbdm is then passed to AddZ3Rows or AddZ3FRows. The tables are shared
 * DataSave entries that are changed in place, and every lookup runs against RegionCode through
 * Conn.
 */
using System.Data;
using Beldevo.DataAccess;
using System.Windows;
using AnnualReport.SSXML.Config;
using Beldevo.Module;
using System.Data.OleDb;
using DevExpress.Xpf.Grid;
using Beldevo.Formula;
using Beldevo.DataAccess.Zbinfor;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        /// <summary>
        /// Visits the four z4j tables in a fixed order: z4j_1_2$1, z4j_1_2$2, z4j_1_2f$1 and
        /// z4j_1_2f$2. Each pass updates one row in place and only then calls AddZ3Rows (plain
        /// tables) or AddZ3FRows (f tables), so the recomputed totals are already in the table when
        /// that call runs. Because z05 is increased rather than overwritten, running this method a
        /// second time on the same tables adds the adjustment a second time.
        /// </summary>
        protected void AddZ4JDataZColumns()
        {
            // Level 0 branch, where the adjustment comes from SelectJ5. The two LevelNumber tests
            // cannot both be true, so at most one branch runs, and levels other than 0, 2 and -1
            // leave every table untouched.
            if (LevelNumber == 0)
            {
                // dtz4j is reused for all four tables in this branch, and each later reassignment
                // from DataSave moves the work on to the next table.
                System.Data.DataTable dtz4j = DataSave["z4j_1_2$1"];

                // Starts empty, so if no row in this table has xuhao "32", AddZ3Rows receives the
                // empty string. The variable is not cleared before the later passes, so a later
                // table with no matching row passes on the code found in the table before it.
                string parentCode = string.Empty;

                //农业：增加以前年度调整
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    // xuhao is compared as text, so a stored value such as "032" or " 32" does not
                    // match. The break below means that only the first matching row is changed.
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // lsjbdm is read as text before any value in the row changes, and it is
                        // the key later handed to AddZ3Rows.
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();
                        
                        string z05 = string.Empty;
                        // The cell is turned into text and parsed. A DBNull cell becomes an empty
                        // string, which double.Parse rejects with a FormatException, so the row
                        // must already hold a number here.
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // Adds, in place, the value SelectJ5 returns for RegionCode and the data
                        // column mapped from var_j5_16_1_var. Both $1 tables use var_j5_16_1_var
                        // and both $2 tables use var_j5_20_1_var.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                        
                        // z05 is read back after the update, so every total below includes the
                        // adjustment. Reading it before the update would leave the totals on the
                        // old value.
                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        // Each of these cells goes through ToString and double.Parse under the
                        // current culture. An empty or non-numeric cell among Z03, Z04, Z06, Z09,
                        // Z18, Z26 and Z21 stops the method with a FormatException after z05 has
                        // already been changed.
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        // Z02 is the sum of five cells. Example: Z03 = 10, Z04 = 5, adjusted z05 =
                        // 5, Z06 = 1 and Z09 = 4 give Z02 = 25.
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        // Z10 is the new Z02 minus Z18. With Z02 = 25 and Z18 = 7, Z10 is 18.
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        // Z13 depends only on the adjusted z05 and on Z21: z05 = 5 and Z21 = 2
                        // give Z13 = 3.
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        // Z01 builds on the new Z02, so Z02 has to be computed first. Z02 = 25 and
                        // Z26 = 6 give Z01 = 31.
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        // Stops at the first row with xuhao "32", so any further rows with the
                        // same xuhao keep their original values.
                        break;

                    }
                }

                //农业：获取下级数据
                AddZ3Rows(ref dtz4j, parentCode);

                // The second plain table goes through the same steps as the first, except that the
                // SelectJ5 column comes from var_j5_20_1_var. AddZ3Rows took dtz4j by ref and may
                // have changed the reference, but this assignment replaces the local variable
                // either way.
                dtz4j = DataSave["z4j_1_2$2"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    // Same marker as in the $1 table. The two f tables below look for "26"
                    // instead.
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // If this table has no "32" row, parentCode still holds the lsjbdm from
                        // the $1 table when AddZ3Rows is called below.
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // Example: a stored z05 of 2 and a SelectJ5 result of 3 leave 5 in the
                        // cell, and the totals below then use that 5.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);

                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Runs even when no row matched, using whatever parentCode holds at that point.
                AddZ3Rows(ref dtz4j, parentCode);

                //农合：增加以前年度调整
                dtz4j = DataSave["z4j_1_2f$1"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    // In the f tables the row to adjust is the one with xuhao "26" rather than
                    // "32". The lsjbdm of that row is what AddZ3FRows receives.
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // SelectJ5 is called here with the same arguments as for the plain $1
                        // table: RegionCode, the var_j5_16_1_var column and Conn.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);

                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        // The totals use the same formulas as in the plain tables, so the f tables
                        // must carry the same Z column names, or the indexers throw.
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农合：获取下级数据
                AddZ3FRows(ref dtz4j, parentCode);

                // Last z4j table in this branch. Its row is found by "26" and adjusted with the
                // var_j5_20_1_var column.
                dtz4j = DataSave["z4j_1_2f$2"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // Same $2 pairing as for the plain $2 table, so both $2 tables take their
                        // SelectJ5 value from var_j5_20_1_var.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);

                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Both f tables are passed to AddZ3FRows, while both plain tables go to AddZ3Rows.
                AddZ3FRows(ref dtz4j, parentCode);                


            }

            // Branch for levels 2 and -1. Here z05 receives a signed sum of four SelectJB results
            // instead of one SelectJ5 value, and the tables are visited in the same order as at
            // level 0.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                #region 加强基础农业

                //农业：增加加强基础调整
                System.Data.DataTable dtz4j = DataSave["z4j_1_2$1"];
                
                // Starts empty for this branch. The level 0 branch has its own variable and never
                // runs in the same call.
                string parentCode = string.Empty;

                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    // The same "32" text match and first-match-only rule as at level 0.
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "32")
                    {
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();
                        
                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // Four SelectJB calls for RegionCode, each passing "12", which both $1
                        // tables use (both $2 tables pass "22"). The var_jb1_1_1_var and
                        // var_jb1_3_1_var values are added and the var_jb1_2_1_var and
                        // var_jb1_4_1_var values are subtracted. Example: a stored z05 of 100 and
                        // results of 20, 5, 8 and 3 give 100 + 20 - 5 + 8 - 3 = 120.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        
                        // The cell is parsed again, so the totals use the adjusted value (120 in
                        // the example above) rather than the stored one.
                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        // From here on the recomputation matches the level 0 branch. The two
                        // branches differ only in where the z05 adjustment comes from.
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农业：获取下级数据
                AddZ3Rows(ref dtz4j, parentCode);

                //加强基础农业
                dtz4j = DataSave["z4j_1_2$2"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Overwrites the code taken from the $1 table, but only when this table
                        // has a "32" row.
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();

                        // The $2 table passes "22" to every SelectJB call. The four variables and
                        // their signs are the same as for the $1 table.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        
                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // AddZ3Rows receives the lsjbdm of this table's "32" row, or the previous table's
                // code if this table has none.
                AddZ3Rows(ref dtz4j, parentCode);

                //农合：增加加强基础调整
                dtz4j = DataSave["z4j_1_2f$1"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    // In the f tables of this branch the target row is still the one with xuhao
                    // "26".
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();
                        // The same four SelectJB calls with "12" as for the plain $1 table.
                        // Counting all four tables, this branch makes sixteen SelectJB calls per
                        // method call.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        
                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农合：获取下级数据
                AddZ3FRows(ref dtz4j, parentCode);

                //加强基础农合
                dtz4j = DataSave["z4j_1_2f$2"];
                for (int i = 0; i < dtz4j.Rows.Count; i++)
                {
                    if (dtz4j.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4j.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4j.Rows[i]["z05"].ToString();

                        // Passes "22", like the plain $2 table.
                        dtz4j.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        
                        double dz05 = double.Parse(dtz4j.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4j.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4j.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4j.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4j.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4j.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4j.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4j.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4j.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4j.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4j.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4j.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Last call in the method. After it, this method's own code has changed at most
                // one row in each z4j table.
                AddZ3FRows(ref dtz4j, parentCode);

                #endregion
            }
        }

        /// <summary>
        /// Follows the same procedure as AddZ4JDataZColumns, applied to z4ja_1_2$1, z4ja_1_2$2,
        /// z4ja_1_2f$1 and z4ja_1_2f$2. It uses the same xuhao markers, variables, SelectJB
        /// arguments and AddZ3Rows/AddZ3FRows calls. The two methods read and write different
        /// DataSave keys directly, and as with the z4j version, each call adds the adjustment to
        /// z05 again.
        /// </summary>
        protected void AddZ4JADataZColumns()
        {
            // At level 0, one SelectJ5 value is added to z05 in each z4ja table.
            if (LevelNumber == 0)
            {
                System.Data.DataTable dtz4ja = DataSave["z4ja_1_2$1"];

                // Stays empty unless a row matches, and carries its last value into later passes
                // when a table has no matching row.
                string parentCode = string.Empty;

                //农业：增加以前年度调整
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    // The first z4ja row whose xuhao text is exactly "32".
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "32")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();
                        
                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // Adds the var_j5_16_1_var column value for RegionCode. The $2 table below
                        // uses var_j5_20_1_var.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                       
                        // Read back after the update, so the adjusted figure feeds both Z02 and
                        // Z13.
                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        // Worked example with Z03 = 0, Z04 = 0, z05 = 12, Z06 = 3, Z09 = 0, Z18 =
                        // 5, Z21 = 2 and Z26 = 1: Z02 = 15, Z10 = 10, Z13 = 10 and Z01 = 16.
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        // Breaking after the first match keeps the adjustment from being applied
                        // to a second "32" row.
                        break;

                    }
                }

                //农业：获取下级数据
                AddZ3Rows(ref dtz4ja, parentCode);

                // The ref call above may have replaced dtz4ja, and this lookup resets it to the
                // next stored table.
                dtz4ja = DataSave["z4ja_1_2$2"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "32")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // The $2 pairing: the column comes from var_j5_20_1_var.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);

                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                AddZ3Rows(ref dtz4ja, parentCode);

                //农合：增加以前年度调整
                dtz4ja = DataSave["z4ja_1_2f$1"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    // The f tables use xuhao "26".
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();
                       
                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // var_j5_16_1_var again, matching the $1 pairing of the plain table.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);

                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农合：获取下级数据
                AddZ3FRows(ref dtz4ja, parentCode);

                dtz4ja = DataSave["z4ja_1_2f$2"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // var_j5_20_1_var for the $2 f table.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);
                        
                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Ends the level 0 work for the z4ja tables. The branch below is skipped, because
                // LevelNumber is 0 here.
                AddZ3FRows(ref dtz4ja, parentCode);
            }

            // Levels 2 and -1 use the four-term SelectJB adjustment instead of SelectJ5.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                #region 加强基础农业

                //农业：增加加强基础调整
                System.Data.DataTable dtz4ja = DataSave["z4ja_1_2$1"];

                string parentCode = string.Empty;

                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "32")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // Passes "12" for the $1 table. Example: a stored z05 of 40 and results of
                        // 10, 0, 0 and 15 give 40 + 10 - 0 + 0 - 15 = 35. The sum may also come
                        // out negative, and nothing here limits its sign.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        
                        // If any cell from here on fails to parse, z05 is left adjusted but the
                        // totals are not recomputed.
                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        // Z02 must be recomputed before Z10 and Z01, because both build on it.
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农业：获取下级数据
                AddZ3Rows(ref dtz4ja, parentCode);

                //加强基础农业
                dtz4ja = DataSave["z4ja_1_2$2"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "32")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();

                        // Passes "22" for the $2 table, with the same signs as the "12" calls.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Same by-ref handoff as for the $1 table. The local variable is reassigned right
                // after.
                AddZ3Rows(ref dtz4ja, parentCode);

                //农合：增加加强基础调整
                dtz4ja = DataSave["z4ja_1_2f$1"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();
                        // The f table uses "12", with the same calls as for the plain $1 table.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        
                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;

                    }
                }

                //农合：获取下级数据
                AddZ3FRows(ref dtz4ja, parentCode);

                //加强基础农合
                dtz4ja = DataSave["z4ja_1_2f$2"];
                for (int i = 0; i < dtz4ja.Rows.Count; i++)
                {
                    if (dtz4ja.Rows[i]["xuhao"].ToString() == "26")
                    {
                        parentCode = dtz4ja.Rows[i]["lsjbdm"].ToString();

                        string z05 = string.Empty;
                        z05 = dtz4ja.Rows[i]["z05"].ToString();

                        // Passes "22" for the last f table.
                        dtz4ja.Rows[i]["z05"] = double.Parse(z05) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn)
                            + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn)
                            - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double dz05 = double.Parse(dtz4ja.Rows[i]["z05"].ToString());
                        double dZ03 = double.Parse(dtz4ja.Rows[i]["Z03"].ToString());
                        double dZ04 = double.Parse(dtz4ja.Rows[i]["Z04"].ToString());
                        double dZ06 = double.Parse(dtz4ja.Rows[i]["Z06"].ToString());
                        double dZ09 = double.Parse(dtz4ja.Rows[i]["Z09"].ToString());
                        double dZ18 = double.Parse(dtz4ja.Rows[i]["Z18"].ToString());
                        double dZ26 = double.Parse(dtz4ja.Rows[i]["Z26"].ToString());
                        double dZ21 = double.Parse(dtz4ja.Rows[i]["Z21"].ToString());
                        double dz02 = dZ03 + dZ04 + dz05 + dZ06 + dZ09;
                        dtz4ja.Rows[i]["Z02"] = dz02;
                        double dz10 = dz02 - dZ18;
                        dtz4ja.Rows[i]["Z10"] = dz10;
                        double dz13 = dz05 - dZ21;
                        dtz4ja.Rows[i]["Z13"] = dz13;
                        double dz01 = dz02 + dZ26;
                        dtz4ja.Rows[i]["Z01"] = dz01;

                        break;
                    }
                }
                // Final step of the method. This method's own code has changed at most one row in
                // each z4ja table, and a table with no matching row keeps its values.
                AddZ3FRows(ref dtz4ja, parentCode);

                #endregion
            }
        }
    }
}
