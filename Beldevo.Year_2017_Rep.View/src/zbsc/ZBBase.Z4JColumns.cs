/*
 * Adjusts one marker row in each of several stored report tables, then passes each table and that
 * row's lsjbdm on to AddZ3Rows or AddZ3FRows. The adjustment runs only when LevelNumber is -1.
 * Each method takes four tables from DataSave and finds the first row whose xuhao is 32 (tables
 * without the f suffix) or 26 (the f tables). It adds a net amount built from dalzb.SelectJB
 * results to that row's z05, then recomputes Z02, Z10, Z13 and Z01 from the new z05 and the row's
 * other columns. Tables keyed $1 query SelectJB with code 12 and tables keyed $2 with code 22. The
 * Z4J and Z4JA methods net four SelectJB values, while Z4JB and Z4JC net only the jb1_3_1 and
 * jb1_4_1 values, and all changes are made in place in the DataTable objects held by DataSave.
 */
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.JTableLib;
using GemBox.Spreadsheet;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.SSXML.Config;
using Beldevo.Year_2017_Rep.FormulaService;
using DevExpress.Xpf.Grid;
namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public partial class ZBBase
    {
		/// <summary>
		/// Does nothing unless LevelNumber is -1. For each of the four z4j_1_2 tables it finds the
		/// marker row and adds the four-term SelectJB net to z05: jb1_1_1 minus jb1_2_1 plus
		/// jb1_3_1 minus jb1_4_1. It then recomputes the row's derived totals and calls AddZ3Rows
		/// or AddZ3FRows with the table and the row's lsjbdm. Tables are handled in a fixed order:
		/// plain $1, plain $2, f $1, f $2. An exception partway through leaves the earlier tables
		/// already changed and the later ones untouched.
		/// </summary>
		protected void AddZ4JDataZColumns()
        {
            //如果是全市级营利性医疗卫生机构，并且级别隔离号是-1，显示折合计算的那5行数据
            if (LevelNumber == -1)
            {
                //全市级，三级医院中含“其中：在职人员”待遇类型
                DataTable dt = DataSave["z4j_1_2$1"];
                // Holds the lsjbdm of the matched row for the AddZ3Rows and AddZ3FRows calls. It
                // starts empty and is never reset between the four tables. If a later table has no
                // matching row, the value left by the previous table is the one passed on.
                string LSJBDM = string.Empty;

                // A linear scan for the marker row. When no row matches, the table is left
                // unchanged and only the AddZ3Rows call below still runs on it.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The cell is compared as text against 32. The match therefore depends on how
                    // the stored value formats through ToString, not on its numeric value.
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Captured before any column of the row is rewritten. This is the value
                        // later handed to AddZ3Rows for this table.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        // The cell is turned into text and parsed back with double.Parse, which
                        // uses the current culture. An empty or DBNull cell yields an empty
                        // string, which makes double.Parse throw FormatException and stops the
                        // method with this table partly processed.
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Adds a net amount to z05 in place. Each term comes from its own SelectJB
                        // call with DQDM, a column name from GetDataColumnNameByVariable, code 12
                        // and Conn. For example, with z05 at 10 and the lookups returning 5, 2, 3
                        // and 1, z05 becomes 10 + 5 - 2 + 3 - 1 = 15. Because the sum is added to
                        // the stored value, running the method twice on the same DataSave adds the
                        // net twice.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // z05 is read back from the row after the write above, so every total
                        // below uses the adjusted figure. The other seven columns read here must
                        // also hold text that parses as a number, or double.Parse throws.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        // Continuing the example with Z03 at 100, Z04 at 20, z05 at 15, Z06 at 7
                        // and Z09 at 3, Z02 is 145. This value replaces whatever Z02 held before;
                        // it is not adjusted by the change in z05.
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        // Uses the Z02 just computed, so it has to follow that step. With Z18 at
                        // 40, the example gives Z10 = 145 - 40 = 105.
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        // Depends only on the adjusted z05 and on Z21. With Z21 at 4, the example
                        // gives Z13 = 15 - 4 = 11.
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        // The last derived value, built from the new Z02. With Z26 at 8, the
                        // example gives Z01 = 145 + 8 = 153.
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// Only the first row with xuhao 32 is adjusted. Any later
										// row with the same xuhao keeps its loaded values.
										break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中含“其中：在职人员”待遇类型
                dt = DataSave["z4j_1_2$2"];

                // Same recomputation as for the $1 table, applied to the $2 table. The only
                // difference is the code passed to SelectJB.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The marker row is again xuhao 32, as in every table without the f suffix.
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Overwrites the lsjbdm taken from the $1 table. Without a match here, the
                        // $1 value is kept and passed to AddZ3Rows for this table.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // The same four-term net as the $1 table, but queried with code 22 instead
                        // of 12. The two tables are therefore adjusted from separate sets of
                        // SelectJB results.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Reads back the value just written, so the totals below carry the code 22
                        // adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        // Z02 is rebuilt from its five components, so any earlier Z02 in this row
                        // is replaced outright.
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        // Z01 depends on Z02, which depends on z05. The adjustment therefore
                        // reaches Z02, Z10 and Z01 through Z02, while Z13 takes it from z05
                        // directly.
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// Ends the scan at the first match, as in the $1 table.
										break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4j_1_2f$1"];
                // The f tables use a different marker row, xuhao 26. After the adjustment they go
                // to AddZ3FRows instead of AddZ3Rows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Compared as text against 26. A row with xuhao 32 in this table is not
                    // touched.
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // The f table's own lsjbdm replaces the value left by the $2 table, but
                        // only when a row matches.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // The four-term net again, with code 12, keeping the pairing of $1 tables
                        // with code 12.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Re-parsing the written z05 means Z02 and Z13 below include the SelectJB
                        // adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Stops after the first xuhao 26 row, so only one row per f table is
                        // changed.
                        break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4j_1_2f$2"];
                // The last table of this method is the f table keyed $2. It combines the xuhao 26
                // marker with code 22.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Code 22 lookups, as for the other $2 table of this method.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// After this break, the AddZ3FRows call is the final step
										// of the method.
										break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

                
            }
        }
        
		/// <summary>
		/// Follows the same steps as AddZ4JDataZColumns, applied to the z4ja tables. The markers
		/// are xuhao 32 in the plain tables and 26 in the f tables, the SelectJB net has four
		/// terms, and the codes are 12 for $1 and 22 for $2. Z02, Z10, Z13 and Z01 are recomputed
		/// the same way. Nothing happens unless LevelNumber is -1. The formula is repeated in each
		/// method, so changing it here does not change the other three.
		/// </summary>
		protected void AddZ4JADataZColumns()
        {
            //如果是全市级营利性医疗卫生机构，并且级别隔离号是-1，显示折合计算的那5行数据
            if (LevelNumber == -1)
            {
                //全市级，三级医院中含“其中：在职人员”待遇类型
                DataTable dt = DataSave["z4ja_1_2$1"];
                // Starts empty for this method; it shares no value with AddZ4JDataZColumns.
                string LSJBDM = string.Empty;

                // If no xuhao 32 row exists, AddZ3Rows still runs, with an empty LSJBDM.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Taken from the matched row before its columns are rewritten.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Four SelectJB calls with code 12 are made here. That is one set of four
                        // per table and sixteen across the whole method.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Read after the write above. Reading z05 before that write would leave
                        // every total without the adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        // Z02 uses the adjusted z05 together with the unchanged Z03, Z04, Z06 and
                        // Z09.
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        // Must come after Z02, since it subtracts Z18 from the new Z02.
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        // Uses the adjusted z05 directly, not Z02.
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        // Built on the new Z02, so it has to come last.
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// Only the first xuhao 32 row of the $1 table is changed.
										break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中含“其中：在职人员”待遇类型
                dt = DataSave["z4ja_1_2$2"];

                // The $2 table of z4ja, with the same marker row and the code 22 lookups.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Replaces the lsjbdm from the $1 table only when a row matches here.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // The four-term net with code 22. With the lookups returning 6, 1, 2 and 2
                        // and z05 at 10, z05 becomes 15.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Picks up the z05 just written, so the code 22 net flows into the totals.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// Stops at the first match, leaving any other xuhao 32 row
										// as loaded.
										break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4ja_1_2f$1"];
                // The f table keyed $1. It uses marker xuhao 26, and its result goes to
                // AddZ3FRows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Compared as text against 26, the marker used by every f table.
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Four-term net with code 12, the same terms as the plain $1 table.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Re-parsed after the write, so Z02 and Z13 reflect the adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Only one xuhao 26 row per table is adjusted.
                        break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4ja_1_2f$2"];
                // The final table of this method: the f table keyed $2, with code 22.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // Without a match, the lsjbdm from the previous f table is what reaches
                        // AddZ3FRows.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Code 22 lookups, paired with the $2 key as elsewhere.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
										
										// After this break, only the AddZ3FRows call remains in
										// the method.
										break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

            }
        }
        
		/// <summary>
		/// Differs from the two methods above only in the z05 adjustment. Here just jb1_3_1 minus
		/// jb1_4_1 is added, with no jb1_1_1 or jb1_2_1 terms. The table keys are the z4jb ones.
		/// The markers, codes, recomputed columns and the hand-off to AddZ3Rows and AddZ3FRows
		/// match the other methods.
		/// </summary>
		protected void AddZ4JBDataZColumns()
        {
            //如果是全市级营利性医疗卫生机构，并且级别隔离号是-1，显示折合计算的那5行数据
            if (LevelNumber == -1)
            {
                //全市级，三级医院中含“其中：在职人员”待遇类型
                DataTable dt = DataSave["z4jb_1_2$1"];
                // Starts empty and carries over between the four z4jb tables when a later table
                // has no match.
                string LSJBDM = string.Empty;

                // Scans until the first row whose xuhao text is 32.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Saved before the row is changed and passed to AddZ3Rows after the loop.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // A two-term net with code 12. With z05 at 10 and the lookups returning 3
                        // and 1, z05 becomes 12. With Z03 at 100, Z04 at 20, Z06 at 7 and Z09 at
                        // 3, the Z02 below is then 142, where the four-term methods give 145 for
                        // lookups of 5, 2, 3 and 1.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Read after the write, so the totals include the two-term adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        // Rebuilt from the five components, replacing any earlier Z02.
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        // Needs the new Z02; with Z18 at 40, the example gives 142 - 40 = 102.
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        // With Z21 at 4, the example gives 12 - 4 = 8.
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        // With Z26 at 8, the example gives 142 + 8 = 150.
                        dt.Rows[i]["Z01"] = n_Z01;

                        // Only the first matching row is adjusted.
                        break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中含“其中：在职人员”待遇类型
                dt = DataSave["z4jb_1_2$2"];

                // The $2 table of z4jb, with the same marker row.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 22 for the $2 table.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Picks up the adjusted z05 for the totals below.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;

                        // Ends the scan at the first xuhao 32 row.
                        break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4jb_1_2f$1"];
                // The f table keyed $1, with marker xuhao 26, handed to AddZ3FRows afterward.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 12, as for the plain $1 table.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Re-parsed after the write, so Z02 and Z13 include the adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Stops after the first xuhao 26 row.
                        break;
                    }
                }

                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4jb_1_2f$2"];
                // The last z4jb table: the f table keyed $2, with code 22.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 22.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // The adjusted z05 feeds Z02 and Z13 below.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;

                        // After this, only the AddZ3FRows call remains.
                        break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);
            }
        }
        
		/// <summary>
		/// Uses the same two-term adjustment as AddZ4JBDataZColumns, applied to the z4jc tables.
		/// Otherwise it matches the other three methods in table order, markers, codes and
		/// recomputation. Nothing is changed unless LevelNumber is -1.
		/// </summary>
		protected void AddZ4JCDataZColumns()
        {
            //如果是全市级营利性医疗卫生机构，并且级别隔离号是-1，显示折合计算的那5行数据
            if (LevelNumber == -1)
            {
                //全市级，三级医院中含“其中：在职人员”待遇类型
                DataTable dt = DataSave["z4jc_1_2$1"];
                // Starts empty and keeps the last matched lsjbdm across the four z4jc tables.
                string LSJBDM = string.Empty;

                // Linear scan; when no row matches, the table is left unchanged.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Captured before the row's columns are rewritten.
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 12: jb1_3_1 minus jb1_4_1, each from its own
                        // SelectJB call.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Read after the write, so the derived totals use the adjusted figure.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        // Replaces Z02 with the sum of its five components, including the new z05.
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Only one xuhao 32 row per table is adjusted.
                        break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中含“其中：在职人员”待遇类型
                dt = DataSave["z4jc_1_2$2"];

                // The $2 table of z4jc, with the same marker row.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 22.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Picks up the code 22 adjustment for the totals below.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Ends the scan at the first match.
                        break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3Rows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4jc_1_2f$1"];
                // The f table keyed $1, with marker xuhao 26.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 12.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // Re-parsed after the write, so Z02 and Z13 include the adjustment.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // Stops after the first xuhao 26 row.
                        break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

                //全市级，三级医院中不含“其中：在职人员”待遇类型
                dt = DataSave["z4jc_1_2f$2"];
                // The final table: the f table keyed $2, with code 22.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        LSJBDM = dt.Rows[i]["lsjbdm"].ToString();
                        string z05 = string.Empty;
                        z05 = dt.Rows[i]["z05"].ToString();
                        // Two-term net with code 22, added to the stored z05.
                        dt.Rows[i]["z05"] = double.Parse(z05) +
                                            dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double n_z05, n_Z03, n_Z04, n_Z06, n_Z09, n_Z18, n_Z26, n_Z21, n_Z02, n_Z10, n_Z13, n_Z01;
                        // The adjusted z05 feeds Z02, Z10, Z13 and Z01 below.
                        n_z05 = double.Parse(dt.Rows[i]["z05"].ToString());
                        n_Z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        n_Z04 = double.Parse(dt.Rows[i]["Z04"].ToString());
                        n_Z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        n_Z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        n_Z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        n_Z26 = double.Parse(dt.Rows[i]["Z26"].ToString());
                        n_Z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        //计算合计1-Z03（2）
                        n_Z02 = n_Z03 + n_Z04 + n_z05 + n_Z06 + n_Z09;
                        dt.Rows[i]["Z02"] = n_Z02;
                        //计算应发小计7-（n_Z02-Z18（13））
                        n_Z10 = n_Z02 - n_Z18;
                        dt.Rows[i]["Z10"] = n_Z10;
                        //计算个人缴纳其他社会保险8-z05-Z21(15)
                        n_Z13 = n_z05 - n_Z21;
                        dt.Rows[i]["Z13"] = n_Z13;
                        //计算本年支出（人力-人员经费支出）
                        n_Z01 = n_Z02 + n_Z26;
                        dt.Rows[i]["Z01"] = n_Z01;
                        // After this break, the AddZ3FRows call completes the method.
                        break;
                    }
                }
                //增加其中隔离级别为0的计算结果
                AddZ3FRows(ref dt, LSJBDM);

            }
        }
    }
}
