/*
 * Builds the z8_1 report table for one six-character area at LevelNumber 2, and stores one
 * DataTable in DataSave under the key "z8_1$3". GetZBData drives the work in a fixed order.
 * GetJBDJData loads five grade tables into DJDataTable, and GetDjDataRow sums them into DJDataRow
 * by lsgxdm group. An optional jb table is then read, and CreateDataZ adds one row per district
 * from the j3 query. For each row, CreateDataZ1 fills z08–z22 from DJDataRow through a shared
 * double array that AddDataZColumns totals, then derives z07 and z06. The methods share state only
 * through inherited fields and jbDataTable, so changing the call order changes what later steps
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Report builder for z8_1. The constructor sets the inherited ZBBH and ZbbuildinfoZ, and
    /// GetZBData loops over ZbbuildinfoZ to decide which tables to build. The work is done by the
    /// private helpers below and by members of ZBBase.
    /// </summary>
    public class Z8_1 : ZBBase
    {

        //build字典
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;

        /// <summary>
        /// Runs once for the type, before the first instance is created, so every Z8_1 shares the
        /// one dictionary built here.
        /// </summary>
        static Z8_1()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // The key has the form table name, '$', level code. The second and third arguments
            // reappear in GetZBData as Tablenamedetial ("z8_1") and Lsjbdm ("3"), which rebuild
            // the same key when the table is stored in DataSave.
            ZbbuildinfoZlocal.Add("z8_1$3", new ZBInfodetial("z8_1", "3", string.Empty, true));
        }


        /// <summary>
        /// A logger for each instance. It is used only by the catch block in GetZBData, which
        /// records any exception from the whole build.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z8_1));

        /// <summary>
        /// All arguments go straight to the base constructor; dwdm defaults to null when omitted.
        /// The two statements below run after the base constructor has finished.
        /// </summary>
        public Z8_1(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z8_1";
            // The static dictionary itself is assigned, not a copy, so an entry added or removed
            // through ZbbuildinfoZ on one instance is seen by every Z8_1 instance.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }


        /// <summary>
        /// Jb aggregate table read by CreateDataZ1, which adds column differences to the z08 and
        /// z11 sums from it. It stays on the instance between calls to GetZBData and is null until
        /// the county branch below loads it.
        /// </summary>
        private DataTable jbDataTable;

        /// <summary>
        /// Returns true without filling DataSave outside county level (LevelNumber 2) or for area
        /// codes that are not six characters long. Callers get success with no table for those
        /// cases, so a true result does not mean data was produced.
        /// </summary>
        public override bool GetZBData()
        {
            // Every step, including the database calls and the Dictionary.Add calls inside the
            // helpers, runs inside this try. Any exception is logged and turned into false, so a
            // caller sees no exception from this method.
            try
            {

                if (LevelNumber != 2)
                    return true;
                if (DQDM.Length != 6)
                    return true;
                // This has to run before CreateDataZ. GetDjDataRow fills DJDataRow under the same
                // ZBBase keys that CreateDataZ1 later passes to GetRowData, and the district
                // selections in CreateDataZ1 read DJDataTable directly.
                if (!GetJBDJData())
                    return false;
                // jbDataTable is only loaded in this branch. Otherwise it keeps whatever it held
                // before, and the jb adjustments in CreateDataZ1 are skipped while it is null.
                if (LevelNumber == 2 && string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))//县级上报表的时候需要取jb_dj数据,省级上报表不需要,直接取学校表
                {
                    // In the IsXZHZ case the administrative and category filters are passed
                    // through. Otherwise every filter is null and only DQDM limits the query.
                    if (IsXZHZ)
                    {
                        // The ninth argument, LsgxdmsXzhz, is passed here. CreateDataZ passes null
                        // in the matching last slot of its own j3 query, so the two queries can
                        // filter differently in the IsXZHZ case.
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }

                // A new dictionary is made on every call, so tables from an earlier call are
                // dropped before the build starts.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;
                // ZbbuildinfoZ holds a single entry, "z8_1$3", so the loop builds one table. Any
                // failing step returns false at once, leaving DataSave partly filled.
                foreach (var key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // CreateTable returns the empty target table through its out parameter, and a
                    // false result ends the build. The table is created with Znum, and the same
                    // Znum later sizes the work array in CreateDataZ1.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                        return false;
                    // dt is passed by ref, so CreateDataZ could replace the table. The null check
                    // that follows covers a replacement with null.
                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ref dt))
                        return false;
                    if (dt == null)
                        return false;
                    // The key is rebuilt as table name, '$' and level code, for example "z8_1" +
                    // '$' + "3" = "z8_1$3", which is the same format as the build dictionary key.
                    // Dictionary.Add throws on a duplicate key, and the catch below turns that
                    // into false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                }

                // Reached only when every entry was built and stored. With the single build entry,
                // DataSave then holds exactly one table.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综8_1表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the five grade tables for DQDM and indexes them by their table name.
        /// DJDataTable.Add throws if two of those names are equal. A null table is stored as it is,
        /// and GetDjDataRow then skips its block.
        /// </summary>
        private bool GetJBDJData()
        {
            // Each of the four SelectDJB calls uses the same area, level, connection and unit code
            // and differs only in the table name. The names double as the keys under which the
            // results are stored below.
            j1_2table = dalzb.SelectDJB(j1_2dj_z1name, DQDM, GuoLulevel, Conn, DWDM);
            j2_2table = dalzb.SelectDJB(j2_2dj_z1name, DQDM, GuoLulevel, Conn, DWDM);
            j1_2f2table = dalzb.SelectDJB(j1_2f2dj_z1name, DQDM, GuoLulevel, Conn, DWDM);
            j2_2ftable = dalzb.SelectDJB(j2_2fdj_z1name, DQDM, GuoLulevel, Conn, DWDM);
            // This query takes the same values in a different argument order, with DQDM after
            // Conn. It reads the combined table that CreateDataZ1 filters by dqdm and
            // sourcelsgxdm.
            j1_2f2_all_z1_z2table = dalzb.SelectDJBWithDqdm(j1_2f2_all_z1_z2djname, ZBBase.GuoLulevel, Conn, DQDM, DWDM);

            // A new dictionary is made on every call, so aggregates from a previous area are not
            // reused.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2dj_z1name, j1_2table);
            DJDataTable.Add(j2_2dj_z1name, j2_2table);
            DJDataTable.Add(j1_2f2dj_z1name, j1_2f2table);
            DJDataTable.Add(j2_2fdj_z1name, j2_2ftable);
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);


            // GetDjDataRow reads DJDataTable, so it has to run after the five Add calls above. A
            // false result from it fails the whole data load.
            if (!GetDjDataRow())
                return false;

            // With the shown GetDjDataRow, which always returns true, this method only fails by
            // throwing. GetZBData catches that exception.
            return true;
        }

        /// <summary>
        /// 生成对象数据
        /// </summary>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // The order of these eight columns matches the targets below: the first five go to
            // z01–z05 and the last three to z23–z25.
            List<string> receivelist = new List<string>();
            // Each entry maps a ZBBase variable to a column name in the j3 query result. The same
            // GetDataColumnNameByVariable calls are repeated in the SetRow calls below to read the
            // values back out of each returned row.
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_1_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_2_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_3_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_4_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_5_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_6_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_7_1_var));
            receivelist.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_8_1_var));


            // The IsXZHZ case passes the same administrative and category filters that SelectJB
            // receives in GetZBData. Otherwise only DQDM, j3_name and the column list limit the
            // query.
            if (IsXZHZ)
            {
                // The result goes into the inherited field j3table_nodj, not a local, so it stays
                // on the instance after this method returns.
                j3table_nodj = dalzb.SelectData_nodj(DQDM, j3_name, receivelist, Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, null);
            }
            else
            {
                j3table_nodj = dalzb.SelectData_nodj(DQDM, j3_name, receivelist, Conn, null, null, null, null, null, null, null, null);
            }


            DataRow newDr = null;
            // A null result and a result with zero rows both take the single-row fallback below,
            // so the table always ends up with at least one row.
            if (j3table_nodj != null && j3table_nodj.Rows.Count != 0)
            {
                // The sequence number starts at 1 and increases by one per district, in the order
                // the query returns them.
                int xuhao = 1;
                for (int i = 0; i < j3table_nodj.Rows.Count; i++)
                {
                    // NewRow gives a row with dt's columns that is not yet in any table. It is
                    // filled here and attached by the Rows.Add below.
                    newDr = dt.NewRow();
                    newDr["xuhao"] = xuhao;
                    xuhao++;
                    // ToString on a DBNull value gives an empty string, so a district row with no
                    // code gets an empty dqdm and dwdm rather than an exception.
                    string areaCode = j3table_nodj.Rows[i]["dqdm"].ToString();
                    newDr["dqdm"] = areaCode;
                    // The level code 3 matches the Lsjbdm of the only build entry, "z8_1$3".
                    newDr["lsjbdm"] = 3;
                    // The unit code is set to the area code, so each row is identified by its
                    // district.
                    newDr["dwdm"] = areaCode;
                    // Fills the first five report columns, z01–z05, from j3 variables 1 to 5.
                    // Report columns z06–z22 are left to CreateDataZ1.
                    SetRow(newDr, "z01", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_1_1_var));
                    SetRow(newDr, "z02", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_2_1_var));
                    SetRow(newDr, "z03", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_3_1_var));
                    SetRow(newDr, "z04", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_4_1_var));
                    SetRow(newDr, "z05", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_5_1_var));
                    // j3 variables 6 to 8 skip over the computed range and fill z23–z25.
                    SetRow(newDr, "z23", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_6_1_var));
                    SetRow(newDr, "z24", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_7_1_var));
                    SetRow(newDr, "z25", j3table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j3_8_1_var));
                    //添加行数据
                    CompleteRow(newDr, Znum);
                    // The row is added to the table before CreateDataZ1 fills z06–z22. DataRow is
                    // a reference, so values set afterwards still land in the table.
                    dt.Rows.Add(newDr);
                    // CreateDataZ1 filters its aggregates by DQDM and not by areaCode. Only
                    // z01–z05 and z23–z25 come from the district's own j3 row.
                    CreateDataZ1(name, lsjbdm, number, newDr);
                }
            }
            else
            {
                // Fallback row for an empty or null j3 result. It has no j3 figures, only
                // CompleteRow defaults plus the computed columns.
                newDr = dt.NewRow();
                // The fallback row takes xuhao 1 and uses the report's own DQDM as both area and
                // unit code, matching the layout of a district row.
                newDr["xuhao"] = 1;
                newDr["dqdm"] = DQDM;
                newDr["lsjbdm"] = 3;
                newDr["dwdm"] = DQDM;
                CompleteRow(newDr, Znum);
                dt.Rows.Add(newDr);
                CreateDataZ1(name, lsjbdm, number, newDr);
            }


            // Every path that does not throw returns true, including the fallback path.
            return true;
        }


        /// <summary>
        /// Sums slots 6, 9 and 10 into slot 3 and returns it. Example: 120 + 30 + 5 = 155. The
        /// array must be at least 11 long, so number must be 10 or more.
        /// </summary>
        public double AddDataZColumns(double[] res) //11级评价实得增值 students 列计算
        {
            // Slot 3 is overwritten on each call. Slots 6, 9 and 10 are read as the caller left
            // them, so a block that does not set one of these slots reuses the value from the
            // block before.
            res[3] = res[6] + res[9] + res[10];
            return res[3];
        }


        /// <summary>
        /// 生成数据行数据
        /// </summary>
        /// <returns></returns>
        public bool CreateDataZ1(string name, string lsjbdm, int number, DataRow dr)
        {
            // Sized number + 1 so that index number is valid. Only slots 3, 6, 8, 9 and 10 are
            // used here.
            double[] rowData = new double[number + 1];
            // These locals use the same names as ZBBase keys, but they hold rows summed from the
            // combined table, not from DJDataRow. They start as null.
            DataRow j1_2f2_21_22 = null;
            DataRow j1_2f2_24 = null;
            DataRow j1_2f2_25 = null;



            // These locals stay null when the combined table is missing. They hold sums over
            // sourcelsgxdm "2%" rows for categories 11/12/21/22 and 24, and over "1%" or "2%" rows
            // for category 25.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                //County
                if (GuoLulevel == "2")
                {
                    string suijiji = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] jd1 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji);
                    SumDataRow(jd1);

                    // Category 21/22 row from the combined table, restricted to sourcelsgxdm
                    // values starting with 2. It feeds the z17 calculation further down.
                    string chenjiji = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%')and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] jd2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(chenjiji);
                    j1_2f2_21_22 = SumDataRow(jd2);

                    string suijiji2 = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='24')", DQDM);
                    DataRow[] jd3 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji2);
                    SumDataRow(jd3);

                    string chenjiji2 = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='24')", DQDM);
                    DataRow[] jd4 = DJDataTable[j1_2f2_all_z1_z2djname].Select(chenjiji2);
                    j1_2f2_24 = SumDataRow(jd4);


                    // Category 25 takes rows from both source prefixes, 1 and 2. Categories 21/22
                    // and 24 take prefix 2 only.
                    string suijiji3 = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%' or sourcelsgxdm like '2%') and (lsgxdm='25')", DQDM);
                    DataRow[] jd5 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji3);
                    j1_2f2_25 = SumDataRow(jd5);
                }
                //省（直辖）
                else
                {

                    string suijiji = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] jd1 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji);
                    SumDataRow(jd1);

                    string chenjiji = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '2%')and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] jd2 = DJDataTable[j1_2f2_all_z1_z2djname].Select(chenjiji);
                    j1_2f2_21_22 = SumDataRow(jd2);

                    string suijiji2 = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%') and (lsgxdm='24')", DQDM);
                    DataRow[] jd3 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji2);
                    SumDataRow(jd3);

                    string chenjiji2 = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '2%') and (lsgxdm='24')", DQDM);
                    DataRow[] jd4 = DJDataTable[j1_2f2_all_z1_z2djname].Select(chenjiji2);
                    j1_2f2_24 = SumDataRow(jd4);


                    string suijiji3 = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%' or sourcelsgxdm like '2%') and (lsgxdm='25')", DQDM);
                    DataRow[] jd5 = DJDataTable[j1_2f2_all_z1_z2djname].Select(suijiji3);
                    j1_2f2_25 = SumDataRow(jd5);
                }
            }
            //a1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_3_1_var);//报送学校随机班高一年级学生数
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_3_1_var);//报送学校随机班高二年级学生数
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_3_1_var);//合成班(含复读)高一年级学生数
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_3_1_var);//合成班(含复读)高二年级学生数
            // Adds the difference of two jb columns from the row picked by "22". This only happens
            // when jbDataTable was loaded at county level.
            if (jbDataTable != null)
            {
                DataRow jb_dt = GetDataRow(jbDataTable, "22");
                if (jb_dt != null)
                {
                    rowData[6] += ToDouble(jb_dt[GetDataColumnNameByVariable(var_jb1_3_1_var)]) - ToDouble(jb_dt[GetDataColumnNameByVariable(var_jb1_4_1_var)]);
                }
            }
            //a2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_3_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_3_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_3_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_3_1_var);

            //a3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_3_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_3_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_3_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_3_1_var);

            // Slot 3 becomes the total for this column: category 21/22 plus category 24 plus
            // category 25.
            double students = AddDataZColumns(rowData);//11级评价实得增值 students 列计算
            if (dr != null)
                SetRow(dr, "z08", students);
            //------------------------------------------------------------------------------------
            //b1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_4_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_4_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_4_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_4_1_var);

            //b2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_4_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_4_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_4_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_4_1_var);

            //b3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_4_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_4_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_4_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_4_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z09", students);
            //------------------------------------------------------------------------------------
            //c1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_5_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_5_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_5_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_5_1_var);

            //c2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_5_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_5_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_5_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_5_1_var);

            //c3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_5_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_5_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_5_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_5_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z10", students);
            //---------------------------------------------------------------------
            //d1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_6_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_6_1_var);
            // Same jb "22" row as above, but with the other pair of jb columns.
            if (jbDataTable != null)
            {
                DataRow jb_dt = GetDataRow(jbDataTable, "22");
                if (jb_dt != null)
                {
                    rowData[6] += ToDouble(jb_dt[GetDataColumnNameByVariable(var_jb1_1_1_var)]) - ToDouble(jb_dt[GetDataColumnNameByVariable(var_jb1_2_1_var)]);
                }
            }
            //d2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_6_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_6_1_var);

            //d3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_7_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_7_1_var);


            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z11", students);
            //------------------------------------------------------------------------
            //e1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_7_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_6_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_7_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_6_1_var);

            //e2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_7_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_6_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_7_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_6_1_var);

            //e3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_7_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_6_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_7_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_6_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z12", students);
            //-----------------------------------------------------------------------
            //f1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_8_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_7_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_8_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_7_1_var);

            //f2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_8_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_7_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_8_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_7_1_var);

            //f3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_8_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_7_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_8_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_7_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z13", students);
            //--------------------------------------------------------------------------
            //g1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_9_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_8_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_9_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_8_1_var);

            //g2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_9_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_8_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_9_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_8_1_var);

            //g3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_9_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_8_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_9_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_8_1_var);
            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z14", students);
            //------------------------------------------------------

            //h1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_26_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_21_1_var);

            //h2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_26_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_21_1_var);

            //h3
            rowData[10] = 0;
            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z15", students);
            //----------------------------------------------------------
            //i1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_calculate1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_25_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_calculate1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_20_1_var);

            //i2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_calculate1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_25_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_calculate1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_20_1_var);

            //i3
            rowData[10] = 0;
            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z16", students);
            //---------------------------------------------------------
            //j1
            rowData[6] = GetRowData(ZBBase.j1_2_11_12_21_22, ZBBase.var_j1_2_35_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j1_2_11_12_21_22, ZBBase.var_j1_2_36_1_var);
            // This uses the local j1_2f2_21_22 from the sourcelsgxdm selection above, not the
            // ZBBase key used in the other blocks.
            rowData[6] = rowData[6] - GetRowData(j1_2f2_21_22, ZBBase.var_j1_2f2_6_1_var);

            //j2
            rowData[9] = GetRowData(ZBBase.j1_2_14_24, ZBBase.var_j1_2_35_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j1_2_14_24, ZBBase.var_j1_2_36_1_var);
            rowData[9] = rowData[9] - GetRowData(j1_2f2_24, ZBBase.var_j1_2f2_6_1_var);

            //j3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_35_1_var);
            rowData[10] = rowData[10] - GetRowData(j1_2f2_25, ZBBase.var_j1_2f2_6_1_var);
            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z17", students);
            //---------------------------------------------------------
            //k1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_26_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_21_1_var);

            //k3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_26_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_21_1_var);

            //k2
            rowData[8] = 0;
            // Slot 9 is set to zero so the category 24 value left from the z17 block does not
            // enter z18. z18 is therefore slot 6 plus slot 10.
            rowData[9] = 0;

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z18", students);
            //----------------------------------------------------------
            //l1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_23_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_18_1_var);

            //l2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_23_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_18_1_var);

            //l3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_23_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_18_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z19", students);
            //-----------------------------------------------------------
            //m1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_10_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_14_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_35_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_9_1_var);

            //m2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_10_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_14_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_35_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_9_1_var);

            //m3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_10_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_14_1_var);
            rowData[10] = rowData[10] - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_35_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_9_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z20", students);
            //----------------------------------------------------
            //n1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_11_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_10_1_var);

            //n2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_11_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_10_1_var);

            //n3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_11_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_10_1_var);

            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z21", students);
            //----------------------------------------------------
            //o1
            rowData[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_18_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_20_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_21_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_23_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_25_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_13_1_var);
            rowData[6] = rowData[6] + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_15_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_16_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_18_1_var);
            rowData[6] = rowData[6] - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_20_1_var);

            //o2
            rowData[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_18_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_20_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_21_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_23_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_25_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_13_1_var);
            rowData[9] = rowData[9] + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_15_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_16_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_18_1_var);
            rowData[9] = rowData[9] - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_20_1_var);



            //o3
            rowData[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_18_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_calculate1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_20_1_var);
            rowData[10] = rowData[10] - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_21_1_var);
            rowData[10] = rowData[10] - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_23_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_13_1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_calculate1_var);
            rowData[10] = rowData[10] + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_15_1_var);
            rowData[10] = rowData[10] - GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_16_1_var);
            rowData[10] = rowData[10] - GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_18_1_var);
            students = AddDataZColumns(rowData);
            if (dr != null)
                SetRow(dr, "z22", students);


            // The sub-total z07 sums z08–z13 and z15–z17. z14 is not part of it. Null columns are
            // skipped, and z07 stays null if all of them are null. Example: 10 + 20 + 5 = 35 when
            // only z08, z09 and z15 are set.
            List<double> list1 = new List<double>();
            // dr is read without a null check from here on.
            if (!dr.IsNull("z08"))
                list1.Add(GetDouble(dr["z08"]));
            if (!dr.IsNull("z09"))
                list1.Add(GetDouble(dr["z09"]));
            if (!dr.IsNull("z10"))
                list1.Add(GetDouble(dr["z10"]));
            if (!dr.IsNull("z11"))
                list1.Add(GetDouble(dr["z11"]));
            if (!dr.IsNull("z12"))
                list1.Add(GetDouble(dr["z12"]));
            if (!dr.IsNull("z13"))
                list1.Add(GetDouble(dr["z13"]));
            if (!dr.IsNull("z15"))
                list1.Add(GetDouble(dr["z15"]));
            if (!dr.IsNull("z16"))
                list1.Add(GetDouble(dr["z16"]));
            if (!dr.IsNull("z17"))
                list1.Add(GetDouble(dr["z17"]));
            if (list1.Count > 0)
                dr["z07"] = ColumnsPlusResult(list1);

            // z07 must be set before this point. The total z06 adds z18, z19, z20 and z22 to it;
            // z21 is not included. Example: 35 + 4 + 6 = 45.
            List<double> list2 = new List<double>();
            // z07 is read back from the row, so the null checks above decide whether it enters
            // this sum. If none of z07, z18, z19, z20 and z22 is set, z06 is not written.
            if (!dr.IsNull("z07"))
                list2.Add(GetDouble(dr["z07"]));
            if (!dr.IsNull("z18"))
                list2.Add(GetDouble(dr["z18"]));
            if (!dr.IsNull("z19"))
                list2.Add(GetDouble(dr["z19"]));
            if (!dr.IsNull("z20"))
                list2.Add(GetDouble(dr["z20"]));
            if (!dr.IsNull("z22"))
                list2.Add(GetDouble(dr["z22"]));
            if (list2.Count > 0)
                dr["z06"] = ColumnsPlusResult(list2);


            // Returns true on every path that does not throw. The z06 and z07 values are written
            // into dr directly rather than returned.
            return true;
        }

        /// <summary>
        /// Builds DJDataRow from the four per-grade tables, one summed row per group of lsgxdm
        /// codes. The keys are ZBBase constants that GetRowData is later called with. A missing
        /// table leaves its keys out of the dictionary.
        /// </summary>
        private bool GetDjDataRow()
        {
            // Recreated on every call. Dictionary.Add throws on a repeated key, so each key must
            // be added only once per call.
            DJDataRow = new Dictionary<string, DataRow>();

            // s1 and r1 are reused for each group. Every group builds a new filter, selects its
            // rows and passes them to SumDataRow, which gives the single row stored under that
            // group's key.
            string s1 = string.Empty;
            DataRow[] r1 = null;

            // Each of the four blocks runs only when its table was loaded. A null table leaves all
            // of its keys out of DJDataRow, and CreateDataZ1 still asks GetRowData for those keys.
            if (DJDataTable[j1_2dj_z1name] != null)
            {
                // The filter is built by joining lsgxdm conditions with or. Example: 11 or 12 or
                // 21 or 22 gives one row that sums all four categories.
                s1 = lsgxdm11 + or + lsgxdm12 + or + lsgxdm21 + or + lsgxdm22;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_11_12_21_22 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_11_12_21_22, j1_2_11_12_21_22);


                // Categories 11 and 21 only. Besides the 11/12/21/22 group above, this block also
                // stores the 14/24 group that the z17 calculation reads for its category 24 slot.
                s1 = lsgxdm11 + or + lsgxdm21;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_11_21 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_11_21, j1_2_11_21);

                s1 = lsgxdm14 + or + lsgxdm24;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_14_24 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_14_24, j1_2_14_24);

                s1 = lsgxdm11 + or + lsgxdm12;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_11_12 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_11_12, j1_2_11_12);

                s1 = lsgxdm21 + or + lsgxdm22;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_21_22 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_21_22, j1_2_21_22);

                // The single-category groups 14, 24, 25, 11 and 21 follow, each with one condition
                // and no or. Categories 24 and 25 are the keys read for slots 9 and 10 in
                // CreateDataZ1.
                s1 = lsgxdm14;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_14 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_14, j1_2_14);

                s1 = lsgxdm24;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_24 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_24, j1_2_24);

                s1 = lsgxdm25;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_25 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_25, j1_2_25);

                s1 = lsgxdm11;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_11 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_11, j1_2_11);

                s1 = lsgxdm21;
                r1 = DJDataTable[j1_2dj_z1name].Select(s1);
                DataRow j1_2_21 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2_21, j1_2_21);



            }

            // The j1_2f2 table also has groups 11/12/14 and 21/22/24/25. The j2_2 tables below
            // have no such wider groups.
            if (DJDataTable[j1_2f2dj_z1name] != null)
            {
                // j1_2f2 groups: the 11/12/14 and 21/22/24/25 unions, then the 11/12 and 21/22
                // pairs and the single categories.
                s1 = lsgxdm11 + or + lsgxdm12 + or + lsgxdm14;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_11_12_14 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_11_12_14, j1_2f2_11_12_14);

                s1 = lsgxdm21 + or + lsgxdm22 + or + lsgxdm24 + or + lsgxdm25;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_21_22_24_25 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_21_22_24_25, j1_2f2_21_22_24_25);

                s1 = lsgxdm11 + or + lsgxdm12;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_11_12 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_11_12, j1_2f2_11_12);

                s1 = lsgxdm21 + or + lsgxdm22;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_21_22 = SumDataRow(r1);
                // This stored row is the one read through ZBBase.j1_2f2_21_22 in the z08–z13
                // blocks. The z17 block reads the sourcelsgxdm-filtered local of the same name
                // instead.
                DJDataRow.Add(ZBBase.j1_2f2_21_22, j1_2f2_21_22);

                s1 = lsgxdm14;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_14 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_14, j1_2f2_14);

                s1 = lsgxdm24;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_24 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_24, j1_2f2_24);

                s1 = lsgxdm25;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_25 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_25, j1_2f2_25);

                s1 = lsgxdm11;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_11 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_11, j1_2f2_11);

                s1 = lsgxdm21;
                r1 = DJDataTable[j1_2f2dj_z1name].Select(s1);
                DataRow j1_2f2_21 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j1_2f2_21, j1_2f2_21);
            }


            // The j2_2 and j2_2f blocks use the same seven groups, so each key pair differs only
            // by its table prefix.
            if (DJDataTable[j2_2dj_z1name] != null)
            {
                // j2_2 groups: 11/12, 21/22, then the single categories 14, 24, 25, 11 and 21.
                s1 = lsgxdm11 + or + lsgxdm12;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_11_12 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_11_12, j2_2_11_12);

                s1 = lsgxdm21 + or + lsgxdm22;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_21_22 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_21_22, j2_2_21_22);

                s1 = lsgxdm14;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_14 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_14, j2_2_14);

                s1 = lsgxdm24;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_24 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_24, j2_2_24);

                s1 = lsgxdm25;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_25 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_25, j2_2_25);

                s1 = lsgxdm11;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_11 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_11, j2_2_11);

                s1 = lsgxdm21;
                r1 = DJDataTable[j2_2dj_z1name].Select(s1);
                DataRow j2_2_21 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2_21, j2_2_21);

            }


            // Uses the same seven filters as the j2_2 block, applied to the j2_2f table, and
            // stores them under the j2_2f keys.
            if (DJDataTable[j2_2fdj_z1name] != null)
            {
                s1 = lsgxdm11 + or + lsgxdm12;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_11_12 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_11_12, j2_2f_11_12);

                s1 = lsgxdm21 + or + lsgxdm22;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_21_22 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_21_22, j2_2f_21_22);

                s1 = lsgxdm14;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_14 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_14, j2_2f_14);

                s1 = lsgxdm24;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_24 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_24, j2_2f_24);

                s1 = lsgxdm25;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_25 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_25, j2_2f_25);

                s1 = lsgxdm11;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_11 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_11, j2_2f_11);

                s1 = lsgxdm21;
                r1 = DJDataTable[j2_2fdj_z1name].Select(s1);
                DataRow j2_2f_21 = SumDataRow(r1);
                DJDataRow.Add(ZBBase.j2_2f_21, j2_2f_21);
            }

            // Always true when no exception is thrown. A duplicate key or a bad filter expression
            // throws instead, and the catch in GetZBData handles it.
            return true;
        }
    }
}
