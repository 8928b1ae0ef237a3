/*
 * Recomputes the summary columns of one key row in each of four expenditure tables held in
 * DataSave, then passes each table and that row's lsjbdm to AddZ3Rows or AddZ3FRows. LevelNumber
 * picks the path. At the Branch level, column z67 is raised by a single SelectJ5 lookup. At the
 * Link level and at -1, z67 is adjusted by four signed SelectJB lookups. At any other level
 * nothing changes. In every table the adjusted z67 feeds Z31, Z31 feeds Z02 and Z02 feeds Z01, and
 * the four tables are handled one after another while sharing one lsjbdm variable.
 */
namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        #region z4_1_2

        /// <summary>
        /// 主城区
        /// </summary>
        protected void AddZ4DataZColumns()
        {
            //主城区
            if (this.LevelNumber == (int)ReportDataProcess.FDLevel.Branch)
            {
                //一般公共预算支出列表
                var zlist01 = this.DataSave["z4_1_2$1"];//s32
                // Starts empty. If no row of this table has xuhao 32, AddZ3Rows below receives an
                // empty code. The later tables in this path reuse this variable and never reset
                // it.
                string lsjbdm = string.Empty;
                // Linear scan over the rows. Only the first row whose xuhao text is 32 is changed,
                // because the loop breaks right after updating it.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    // Compares the cell's text. A DBNull xuhao becomes an empty string and is
                    // skipped, and text such as " 32" with a space would not match either.
                    if (zlist01.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // This lsjbdm is the code AddZ3Rows receives after the loop. It comes from
                        // the same row whose totals are recomputed below.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        // double.Parse on this text throws FormatException when the cell is DBNull
                        // or empty, so the key row must already hold a number in z67.
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // SelectJ5 receives RegionCode, the column name that
                        // GetDataColumnNameByVariable returns for var_j5_16_1_var, and this.Conn,
                        // and its result is added to the parsed z67. The sum is written back into
                        // the cell, not kept in a local, so a second pass over the same row would
                        // add the lookup again. Example: a z67 of 10 and a lookup of 5 leave 15 in
                        // the cell.
                        zlist01.Rows[i]["z67"] = double.Parse(z67) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // The adjusted z67 has just been read back from the row. Every component
                        // below is parsed the same way. A DBNull or non-numeric cell stops the
                        // method with an exception, leaving z67 already changed but Z31, Z02 and
                        // Z01 not yet written.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        // Z70 does not enter Z31. It is added one level up, into Z02, together
                        // with Z03, Z12 and Z82.
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        // Z82 joins Z02 below. Z83 stays out of Z02 and is added only into Z01.
                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // Z31 is the sum of 26 terms: the 25 parsed columns from Z32 to Z66 plus
                        // the adjusted dz67. Columns in that range that are not parsed, such as
                        // Z40, Z42 to Z44, Z47, Z48, Z53, Z56, Z57 and Z65, do not contribute.
                        // Example: with z67 at 15 and the other 25 summing to 100, Z31 becomes
                        // 115.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        // Overwrites any earlier Z31 in the row rather than adding to it.
                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Uses the local dZ31 computed above, so the statements must keep this
                        // order for Z02 to include the new Z31. Continuing the example: Z03 20,
                        // Z12 30, Z31 115, Z70 5 and Z82 2 give Z02 = 172.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        // Z01 is Z02 plus Z83. With Z83 at 8 the example ends at Z01 = 180.
                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // Because the loop ends here, a second row with the same xuhao keeps its
                        // old totals.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3Rows(ref zlist01, lsjbdm);

                //政府性基金
                zlist01 = this.DataSave["z4_1_2$2"];//s32
                // Same scan as the first table, now over z4_1_2$2. lsjbdm still holds the first
                // table's code until a matching row overwrites it. If no row here has xuhao 32,
                // AddZ3Rows below receives that earlier code.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Replaces the code taken from the first table, so the call after this
                        // loop is tied to this table's own key row.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Differs from the first table only in the lookup variable:
                        // var_j5_20_1_var instead of var_j5_16_1_var. It is still mapped by
                        // GetDataColumnNameByVariable and passed RegionCode and this.Conn.
                        zlist01.Rows[i]["z67"] = double.Parse(z67) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // Read after the z67 write above, so the order of the write and these
                        // parses must stay as it is for Z31 to include the lookup.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // Same 26-term formula as the first table. A change to which columns make
                        // up Z31 has to be repeated in all eight copies of this sum in the method.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Z02 is again built from the local dZ31, not from the Z31 just stored.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        // Z01 is always derived from the Z02 computed on the line above, never
                        // from a Z02 already in the row.
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // After this break, AddZ3Rows receives the table together with this row's
                        // code. The ref argument is not read again, because zlist01 is reassigned
                        // on the next statement.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3Rows(ref zlist01, lsjbdm);

                //免备案新预算      一般公共预算支出
                zlist01 = this.DataSave["z4_1_2f$1"];//s26
                // The f tables mark their key row with xuhao 26 instead of 32, matching the //s26
                // note. The steps are otherwise the same as in the first two tables.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // lsjbdm now switches to the key row of the first f table.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Uses the same var_j5_16_1_var lookup as z4_1_2$1, so both general-budget
                        // tables get the SelectJ5 amount for that variable added to z67.
                        zlist01.Rows[i]["z67"] = double.Parse(z67) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // From here the parsing and summing repeat the first table exactly, with
                        // the same 28 parsed columns.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // If all 25 component columns are 0 and z67 was 0 before, Z31 equals just
                        // the SelectJ5 amount. Nothing here clamps values, so a negative lookup
                        // result would make Z31 negative.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Example with zeros: Z03 10, Z12 0, Z31 5, Z70 0 and Z82 0 give Z02 = 15.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // After this break, control goes to AddZ3FRows instead of AddZ3Rows, the
                        // call used for both f tables.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3FRows(ref zlist01, lsjbdm);

                //免备案新预算     政府性基金支出预算表
                zlist01 = this.DataSave["z4_1_2f$2"];//s26
                // Last table of the Branch path. Its key row is again the first row with xuhao 26.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // This code is passed to the final AddZ3FRows. If no row matches, the code
                        // from the previous table is passed again.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Same var_j5_20_1_var lookup as z4_1_2$2, so both fund tables at this
                        // level get that SelectJ5 amount added to z67.
                        zlist01.Rows[i]["z67"] = double.Parse(z67) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // The values are doubles, so fractional amounts can pick up binary
                        // rounding in these sums, and the stored totals keep that rounding.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // Once this break runs and AddZ3FRows returns, the Branch path is
                        // complete. The following block is a separate if with its own LevelNumber
                        // test, not an else.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3FRows(ref zlist01, lsjbdm);
            }
            //除主城区，合并增加“补助市县”科目
            if (this.LevelNumber == (int)ReportDataProcess.FDLevel.Link || this.LevelNumber == -1)
            {
                //一般公共预算支出列表
                var zlist01 = this.DataSave["z4_1_2$1"];//s32
                // This path declares its own lsjbdm and starts again from an empty code.
                string lsjbdm = string.Empty;
                // Same key-row search as the Branch path. Only the z67 adjustment differs.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    // The general-budget table's key row is again the first row with xuhao 32.
                    if (zlist01.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // z67 gains two SelectJB amounts and loses two: plus jb1_1, minus jb1_2,
                        // plus jb1_3, minus jb1_4. Each is read for this.RegionCode with the
                        // argument "12". Example: a z67 of 10 with lookups 4, 1, 3 and 2 becomes
                        // 10 + 4 - 1 + 3 - 2 = 14.
                        zlist01.Rows[i]["z67"] = double.Parse(z67)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // All four lookups finish before any component column is parsed, so a
                        // parse failure below still leaves the new z67 in the row.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // With the adjusted z67 of 14 and 100 from the other 25 components, Z31
                        // becomes 114.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // The Z02 formula is identical in both paths. The level only changes how
                        // z67 is adjusted, not how the totals are built.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // Only the first row with xuhao 32 is handled, and the break also skips
                        // any later rows.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3Rows(ref zlist01, lsjbdm);

                //政府性基金
                zlist01 = this.DataSave["z4_1_2$2"];//s32
                // As in the Branch path, lsjbdm carries the first table's code until a row with
                // xuhao 32 is found here.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Same four signed lookups as the previous table, but with "22" instead of
                        // "12". Throughout this path, the $2 tables use "22" and the $1 tables use
                        // "12".
                        zlist01.Rows[i]["z67"] = double.Parse(z67)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // The components are read after the four lookups have been combined into
                        // z67.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // Example: z67 of 0 with lookups 7, 2, 0 and 5 gives 0 + 7 - 2 + 0 - 5 =
                        // 0. If the other 25 components are also 0, Z31 ends at 0 even though four
                        // lookups were made.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Z02 includes the fund table's own Z03, Z12, Z70 and Z82, all parsed from
                        // this row.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // The break hands control to AddZ3Rows with this fund table and its code.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3Rows(ref zlist01, lsjbdm);

                //免备案新预算              一般公共预算支出免备案
                zlist01 = this.DataSave["z4_1_2f$1"];//s26
                // xuhao 26 again identifies the key row of the f tables in this path.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // The code from this f table replaces the one left by the fund table
                        // above.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Called with the same four variables and "12" as the first table of this
                        // path.
                        zlist01.Rows[i]["z67"] = double.Parse(z67)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // These parses depend on the z67 write above having already happened.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // Same 26 terms as every other copy. A row whose only nonzero component is
                        // z67 gets Z31 equal to the adjusted z67.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Z02 combines Z03, Z12, the new Z31, Z70 and Z82.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // After this break, AddZ3FRows runs for this table, as in the Branch path.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3FRows(ref zlist01, lsjbdm);

                //免备案新预算             政府性基金支出预算免备案
                zlist01 = this.DataSave["z4_1_2f$2"];//s26
                // Final table of this path. Its key row is the first row with xuhao 26.
                for (int i = 0; i < zlist01.Rows.Count; i++)
                {
                    if (zlist01.Rows[i]["xuhao"].ToString() == "26")
                    {
                        // This code reaches the last AddZ3FRows call. If no row matches, the
                        // previous table's code is reused.
                        lsjbdm = zlist01.Rows[i]["lsjbdm"].ToString();

                        string z67 = string.Empty;
                        z67 = zlist01.Rows[i]["z67"].ToString();
                        // Uses "22" and the same four variables as the second table of this path.
                        zlist01.Rows[i]["z67"] = double.Parse(z67)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)
                            + ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)
                            - ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn);

                        //省转市县回补
                        double dz67 = double.Parse(zlist01.Rows[i]["z67"].ToString());

                        // Parsed after the four lookups have been folded into z67, so the new
                        // value feeds the sum below.
                        double dZ03 = double.Parse(zlist01.Rows[i]["Z03"].ToString());
                        double dZ12 = double.Parse(zlist01.Rows[i]["Z12"].ToString());
                        double dZ32 = double.Parse(zlist01.Rows[i]["Z32"].ToString());
                        double dZ33 = double.Parse(zlist01.Rows[i]["Z33"].ToString());
                        double dZ34 = double.Parse(zlist01.Rows[i]["Z34"].ToString());
                        double dZ35 = double.Parse(zlist01.Rows[i]["Z35"].ToString());
                        double dZ36 = double.Parse(zlist01.Rows[i]["Z36"].ToString());
                        double dZ37 = double.Parse(zlist01.Rows[i]["Z37"].ToString());
                        double dZ38 = double.Parse(zlist01.Rows[i]["Z38"].ToString());
                        double dZ39 = double.Parse(zlist01.Rows[i]["Z39"].ToString());
                        double dZ41 = double.Parse(zlist01.Rows[i]["Z41"].ToString());
                        double dZ45 = double.Parse(zlist01.Rows[i]["Z45"].ToString());
                        double dZ46 = double.Parse(zlist01.Rows[i]["Z46"].ToString());
                        double dZ49 = double.Parse(zlist01.Rows[i]["Z49"].ToString());
                        double dZ50 = double.Parse(zlist01.Rows[i]["Z50"].ToString());
                        double dZ51 = double.Parse(zlist01.Rows[i]["Z51"].ToString());
                        double dZ52 = double.Parse(zlist01.Rows[i]["Z52"].ToString());
                        double dZ54 = double.Parse(zlist01.Rows[i]["Z54"].ToString());
                        double dZ55 = double.Parse(zlist01.Rows[i]["Z55"].ToString());
                        double dZ58 = double.Parse(zlist01.Rows[i]["Z58"].ToString());
                        double dZ59 = double.Parse(zlist01.Rows[i]["Z59"].ToString());
                        double dZ60 = double.Parse(zlist01.Rows[i]["Z60"].ToString());
                        double dZ61 = double.Parse(zlist01.Rows[i]["Z61"].ToString());
                        double dZ62 = double.Parse(zlist01.Rows[i]["Z62"].ToString());
                        double dZ63 = double.Parse(zlist01.Rows[i]["Z63"].ToString());
                        double dZ64 = double.Parse(zlist01.Rows[i]["Z64"].ToString());
                        double dZ66 = double.Parse(zlist01.Rows[i]["Z66"].ToString());
                        double dZ70 = double.Parse(zlist01.Rows[i]["Z70"].ToString());

                        double dZ82 = double.Parse(zlist01.Rows[i]["Z82"].ToString());
                        double dZ83 = double.Parse(zlist01.Rows[i]["Z83"].ToString());

                        // Example: components of 50 and an adjusted z67 of -3 give Z31 = 47. The
                        // sum is taken as it is, even when the adjustment is negative.
                        double dZ31 = dZ32 + dZ33 + dZ34 + dZ35 + dZ36 + dZ37 + dZ38 + dZ39 + dZ41 + dZ45
                            + dZ46 + dZ49 + dZ50 + dZ51 + dZ52 + dZ54 + dZ55 + dZ58 + dZ59 + dZ60 + dZ61 + dZ62
                            + dZ63 + dZ64 + dZ66 + dz67;

                        zlist01.Rows[i]["Z31"] = dZ31;

                        // Z02 is built from the local dZ31, so it includes the adjusted z67 even
                        // before the row is read again.
                        double dZ02 = dZ03 + dZ12 + dZ31 + dZ70 + dZ82;
                        zlist01.Rows[i]["Z02"] = dZ02;

                        double dZ01 = dZ02 + dZ83;
                        zlist01.Rows[i]["Z01"] = dZ01;

                        // After this break, AddZ3FRows is the last call, and the method returns
                        // with the key rows of all four tables of this path written through
                        // zlist01.
                        break;
                    }
                }//计算表关键数据，用于持久化

                //汇总子行数据
                this.AddZ3FRows(ref zlist01, lsjbdm);
            }
        }
        #endregion
    }
}
