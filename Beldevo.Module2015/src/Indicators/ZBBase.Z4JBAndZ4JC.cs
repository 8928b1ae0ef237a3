/*
 * Recomputes the summary columns of one marker row in each of eight cached DataTables, four per
 * method. After each table it passes that table and the row's lsjbdm code to AddZ3Rows or
 * AddZ3FRows. In each table the loop finds the first row whose xuhao is 32 (plain tables) or 26 (f
 * tables). It shifts that row's z05 by the difference of two SelectJB values read for RegionCode,
 * using the code "12" for $1 tables and "22" for $2 tables. It then derives Z02, two difference
 * columns and Z01 from the new z05. Both methods run only when LevelNumber is 2 or -1, and they
 * edit the tables held in DataSave in place.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Faxx;
using Beldevo.DataAccess.Zbinfor;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 指标数据生成：基类别
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        /// 资产负债表生成Z03等27列的值：22，12
        /// </summary>
        protected void AddZ4JBDataZColumns()
        {
            // With any other LevelNumber the method does nothing and all four tables keep their
            // values.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                // DataTable is a reference type, so every write to dt's rows changes the table
                // held in DataSave itself, not a copy.
                DataTable dt = DataSave["z4jb_1_2$1"];
                // jgdm is shared by all four passes. If a table has no marker row, the next
                // AddZ3Rows or AddZ3FRows call receives the code left by the previous table, or an
                // empty string for this first table.
                string jgdm = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only the first row with xuhao 32 is processed, because the break below ends
                    // the scan. Any later row with the same xuhao is left untouched.
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // The marker row's lsjbdm becomes the code handed to AddZ3Rows after the
                        // loop.
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // z05 becomes itself plus the SelectJB value for var_jb1_3_1_var minus the
                        // value for var_jb1_4_1_var, both for RegionCode and code "12". For
                        // example, z05 100 with lookups 30 and 10 gives 120. double.Parse uses the
                        // current culture and throws on an empty cell, and a DBNull cell reads as
                        // an empty string.
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // The adjusted z05 is read back from the row, so every formula below uses
                        // the new value. Reading it before the update would change all four
                        // results.
                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        // Each of these cells must hold a parseable number. One bad cell throws
                        // before anything past z05 is written, which leaves the row half updated.
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z09Value = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double Z18Value = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double Z26Value = double.Parse(dt.Rows[i]["Z26"].ToString());
                        double Z21Value = double.Parse(dt.Rows[i]["Z21"].ToString());

                        //=[Z03 Z04 Z05 Z06 Z09];%1
                        double Z01 = Z03Value + Z04Value + Z02Value + Z06Value + Z09Value;
                        // Continuing the example: with z05 120 and Z03 1, Z04 2, Z06 3, Z09 4, Z02
                        // becomes 130. Then Z18 20 gives Z10 110, Z21 5 gives Z13 115, and Z26 7
                        // gives Z01 137.
                        dt.Rows[i]["Z02"] = Z01;
                        //=Z02-Z18;%2
                        double Z10Value = Z01 - Z18Value;
                        // Z10 is built from the new Z02 sum, so it depends on the z05 adjustment
                        // as well as on Z18.
                        dt.Rows[i]["Z10"] = Z10Value;
                        //=Z05-Z21;%3
                        double Z12Value = Z02Value - Z21Value;
                        // Z13 uses only the adjusted z05 and Z21; it does not depend on the Z02
                        // sum.
                        dt.Rows[i]["Z13"] = Z12Value;
                        //=Z02+Z26;%4
                        double Z27Value = Z01 + Z26Value;
                        // Z01 is overwritten, not accumulated, because its old value is never read
                        // here.
                        dt.Rows[i]["Z01"] = Z27Value;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3Rows(ref dt, jgdm);


                // This is the $2 table. It takes the same steps with code "22" passed to SelectJB
                // instead of "12".
                dt = DataSave["z4jb_1_2$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // This overwrites the code taken from the $1 table, so the AddZ3Rows call
                        // below gets this table's own marker code.
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        // As before, the formulas read the z05 that was just adjusted with the
                        // "22" lookups.
                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z09Value = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double Z18Value = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double Z26Value = double.Parse(dt.Rows[i]["Z26"].ToString());
                        double Z21Value = double.Parse(dt.Rows[i]["Z21"].ToString());

                        //=[Z03 Z04 Z05 Z06 Z09];%1
                        double Z01 = Z03Value + Z04Value + Z02Value + Z06Value + Z09Value;
                        dt.Rows[i]["Z02"] = Z01;
                        //=Z02-Z18;%2
                        double Z10Value = Z01 - Z18Value;
                        dt.Rows[i]["Z10"] = Z10Value;
                        //=Z05-Z21;%3
                        double Z12Value = Z02Value - Z21Value;
                        dt.Rows[i]["Z13"] = Z12Value;
                        //=Z02+Z26;%4
                        double Z27Value = Z01 + Z26Value;
                        dt.Rows[i]["Z01"] = Z27Value;

                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3Rows(ref dt, jgdm);

                //12
                dt = DataSave["z4jb_1_2f$1"];
                // The f tables use xuhao 26 rather than 32 as the marker, and their row goes to
                // AddZ3FRows instead of AddZ3Rows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // This table carries the $1 suffix, so the lookups use code "12", as for
                        // z4jb_1_2$1.
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z09Value = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double Z18Value = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double Z26Value = double.Parse(dt.Rows[i]["Z26"].ToString());
                        double Z21Value = double.Parse(dt.Rows[i]["Z21"].ToString());

                        //=[Z03 Z04 Z05 Z06 Z09];%1
                        double Z01 = Z03Value + Z04Value + Z02Value + Z06Value + Z09Value;
                        dt.Rows[i]["Z02"] = Z01;
                        //=Z02-Z18;%2
                        double Z10Value = Z01 - Z18Value;
                        dt.Rows[i]["Z10"] = Z10Value;
                        //=Z05-Z21;%3
                        double Z12Value = Z02Value - Z21Value;
                        dt.Rows[i]["Z13"] = Z12Value;
                        //=Z02+Z26;%4
                        double Z27Value = Z01 + Z26Value;
                        dt.Rows[i]["Z01"] = Z27Value;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3FRows(ref dt, jgdm);

                //22
                dt = DataSave["z4jb_1_2f$2"];
                // This is the last z4jb pass: the f table with the $2 suffix, so SelectJB gets
                // code "22".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // The same adjustment as the other passes. Only the code "22" and the
                        // table differ.
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z09Value = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double Z18Value = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double Z26Value = double.Parse(dt.Rows[i]["Z26"].ToString());
                        double Z21Value = double.Parse(dt.Rows[i]["Z21"].ToString());

                        // The four formulas match the commented passes above: a sum into Z02, Z02
                        // minus Z18 into Z10, z05 minus Z21 into Z13, and Z02 plus Z26 into Z01.
                        double Z01 = Z03Value + Z04Value + Z02Value + Z06Value + Z09Value;
                        dt.Rows[i]["Z02"] = Z01;
                        double Z10Value = Z01 - Z18Value;
                        dt.Rows[i]["Z10"] = Z10Value;
                        double Z12Value = Z02Value - Z21Value;
                        dt.Rows[i]["Z13"] = Z12Value;
                        double Z27Value = Z01 + Z26Value;
                        dt.Rows[i]["Z01"] = Z27Value;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3FRows(ref dt, jgdm);
            }
        }
        /// <summary>
        /// 资产负债表生成Z03等27列的值：22，12
        /// </summary>
        protected void AddZ4JCDataZColumns()
        {
            // The guard and four-table sequence match AddZ4JBDataZColumns, but these are the z4jc
            // tables with a shorter column set.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                // This reads the z4jc tables from the same DataSave cache, so these edits also
                // stay in place for later readers.
                DataTable dt = DataSave["z4jc_1_2$1"];
                string jgdm = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // The marker-row rules match the z4jb method: xuhao 32 here, only the
                        // first match counts, and jgdm carries over when nothing matches.
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // The z05 adjustment uses the same variables and code "12" as the z4jb $1
                        // table, so both calls pass identical arguments to SelectJB.
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // The adjusted z05 is read back so that the Z02 sum and the Z12 difference
                        // both include the SelectJB shift.
                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z16Value = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double Z19Value = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double Z23Value = double.Parse(dt.Rows[i]["Z23"].ToString());
                        //=[Z03 Z04 Z05 Z06];%1
                        double Z02 = Z03Value + Z04Value + Z02Value + Z06Value;
                        // Z09 is not part of this sum; here it is an output. With adjusted z05 120
                        // and Z03 1, Z04 2, Z06 3, Z02 is 126. Then Z16 20 makes Z09 106, Z19 5
                        // makes Z12 115, and Z23 7 makes Z01 133.
                        dt.Rows[i]["Z02"] = Z02;
                        //=Z02-Z16;%2
                        double Z09 = Z02 - Z16Value;
                        // The Z09 written here is derived from the new Z02, so it replaces the
                        // value the row held before.
                        dt.Rows[i]["Z09"] = Z09;
                        //=Z05-Z19;%3
                        double Z12 = Z02Value - Z19Value;
                        // Z12 uses only the adjusted z05 and Z19, independent of the sum.
                        dt.Rows[i]["Z12"] = Z12;
                        //=Z02+Z23;%4
                        double Z24 = Z02 + Z23Value;
                        // Z01 is written last and is built from the Z02 sum, not from the old Z01.
                        dt.Rows[i]["Z01"] = Z24;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3Rows(ref dt, jgdm);


                //22
                dt = DataSave["z4jc_1_2$2"];
                // This is the $2 pass with code "22". The local names differ from the $1 pass, but
                // the columns written are the same: Z02, Z09, Z12 and Z01.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // Code "22" is used here because this is the $2 table.
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z16Value = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double Z19Value = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double Z23Value = double.Parse(dt.Rows[i]["Z23"].ToString());
                        //=[Z03 Z04 Z05 Z06];%1
                        double Z01 = Z03Value + Z04Value + Z02Value + Z06Value;
                        dt.Rows[i]["Z02"] = Z01;
                        //=Z02-Z16;%2
                        double Z09Value = Z01 - Z16Value;
                        dt.Rows[i]["Z09"] = Z09Value;
                        //=Z05-Z19;%3
                        double Z12Value = Z02Value - Z19Value;
                        dt.Rows[i]["Z12"] = Z12Value;
                        //=Z02+Z23;%4
                        double Z24Value = Z01 + Z23Value;
                        dt.Rows[i]["Z01"] = Z24Value;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3Rows(ref dt, jgdm);

                //12
                dt = DataSave["z4jc_1_2f$1"];
                // The f tables match xuhao 26 and pass their marker code to AddZ3FRows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        // This is the $1 f table, so the lookups use code "12".
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z16Value = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double Z19Value = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double Z23Value = double.Parse(dt.Rows[i]["Z23"].ToString());
                        //=[Z03 Z04 Z05 Z06];%1
                        double Z02 = Z03Value + Z04Value + Z02Value + Z06Value;
                        dt.Rows[i]["Z02"] = Z02;
                        //=Z02-Z16;%2
                        double Z09 = Z02 - Z16Value;
                        dt.Rows[i]["Z09"] = Z09;
                        //=Z05-Z19;%3
                        double Z12 = Z02Value - Z19Value;
                        dt.Rows[i]["Z12"] = Z12;
                        //=Z02+Z23;%4
                        double Z24 = Z02 + Z23Value;
                        dt.Rows[i]["Z01"] = Z24;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3FRows(ref dt, jgdm);

                //22
                dt = DataSave["z4jc_1_2f$2"];
                // This is the last pass: the z4jc f table with code "22".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // This overwrites the code from the previous f table, so AddZ3FRows
                        // receives this table's own marker code.
                        jgdm = dt.Rows[i]["lsjbdm"].ToString(); ;
                        string value = string.Empty;
                        value = dt.Rows[i]["z05"].ToString();
                        dt.Rows[i]["z05"] = double.Parse(value) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double Z02Value = double.Parse(dt.Rows[i]["z05"].ToString());
                        double Z03Value = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double Z04Value = double.Parse(dt.Rows[i]["Z04"].ToString());
                        double Z06Value = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double Z16Value = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double Z19Value = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double Z23Value = double.Parse(dt.Rows[i]["Z23"].ToString());
                        //=[Z03 Z04 Z05 Z06];%1
                        double Z02 = Z03Value + Z04Value + Z02Value + Z06Value;
                        dt.Rows[i]["Z02"] = Z02;
                        //=Z02-Z16;%2
                        double Z09 = Z02 - Z16Value;
                        dt.Rows[i]["Z09"] = Z09;
                        //=Z05-Z19;%3
                        double Z12 = Z02Value - Z19Value;
                        dt.Rows[i]["Z12"] = Z12;
                        //=Z02+Z23;%4
                        double Z24 = Z02 + Z23Value;
                        // Z01 comes from the Z02 sum computed just above, plus Z23.
                        dt.Rows[i]["Z01"] = Z24;
                        break;
                    }
                }
                //一行公式,法人行：根据院属行赋值
                AddZ3FRows(ref dt, jgdm);
            }

        }

    }
}
