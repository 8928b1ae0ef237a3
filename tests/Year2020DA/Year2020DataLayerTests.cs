/*
 * Runs the Year_2020 data-access classes against a MySQL database or SQLite file built from
 * year2020.sql, through the ConnectionManager, DALResolver and SqlHelper.DataBaseHelper that
 * CodeTableDataAccessTests.Use sets. OnMySql wraps each MySQL test: it creates a randomly named
 * database, points the data layer at it, loads the schema through SqlHelper, hands the name to the
 * test body and drops the database afterwards. Several tests add tables and rows with plain SQL,
 * call one data-access method, and read the result back with SQL or the same class. Methods that
 * take a DbTransaction get one from a connection popped off ConnectionManager.Instance.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Year_2020_Rep.DataAccess;
using Beldevo.Year_2020_Rep.DataAccess.changedqdm;
using Beldevo.Year_2020_Rep.DataAccess.JTable;
using Beldevo.Year_2020_Rep.DataAccess.JTableDataState;
using Beldevo.Year_2020_Rep.DataAccess.Region;
using Beldevo.Year_2020_Rep.DataAccess.Xtwh;
using Beldevo.Year_2020_Rep.IDAL;
using Beldevo.Year_2020_Rep.Model;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using XtwhDataAccess;
using Xunit;

namespace AnnualReport.Tests.Year2020DA
{
    /// <summary>
    /// The Year_2020 data-access classes on the connection the program sets (ConnectionManager, DALResolver and
    /// SqlHelper.DataBaseHelper of IxvoLia.DataAccess), on a database made from the shipped year2020.sql.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class Year2020DataLayerTests
    {
        static string Schema()
        {
            // Read from the root of the test output folder, unlike code-tables.sql, which sits
            // under Year2020DA.
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "year2020.sql"));
        }

        /// <summary>A MariaDB database of its own for the test, with the 2020 tables; dropped afterwards.</summary>
        static void OnMySql(Action<string> test)
        {
            string db = "t_y2020da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            using (var admin = new MySqlConnection(CodeTableDataAccessTests.Server))
            {
                admin.Open();
                // utf8 is set as the default character set for the Chinese names the tests store
                // and compare.
                CodeTableDataAccessTests.Run(admin, "CREATE DATABASE " + db + " DEFAULT CHARACTER SET utf8");
            }
            try
            {
                // Use runs before the schema is loaded so that SqlHelper.DataBaseHelper belongs to
                // this database. The whole script then goes through one ExecuteNonQuery call.
                CodeTableDataAccessTests.Use(DataBaseOptions.MySql, CodeTableDataAccessTests.Server + "Database=" + db + ";");
                SqlHelper.DataBaseHelper.ExecuteNonQuery(Schema());
                test(db);
            }
            finally
            {
                ConnectionManager.Instance.Clear();
                // Nulled again after Clear, so no helper set for the dropped database is left in
                // place.
                SqlHelper.DataBaseHelper = null;
                using (var admin = new MySqlConnection(CodeTableDataAccessTests.Server))
                {
                    admin.Open();
                    CodeTableDataAccessTests.Run(admin, "DROP DATABASE IF EXISTS " + db);
                }
            }
        }

        [Fact]
        public void ChangedRegionCodesAreKeptAndAMissingCodeAnswersNullOrFalse()
        {
            OnMySql(db =>
            {
                IDALchangedqdm dal = new MySqlDALchangedqdm();
                // Add and then Update on the same dqdm: 320122 replaces 320121, and GetModel shows
                // the new value.
                Assert.True(dal.Add(new Modelchangedqdm { dqdm = "320115", dqdmlastyear = "320121" }));
                Assert.True(dal.Exists("320115"));
                Assert.True(dal.Update(new Modelchangedqdm { dqdm = "320115", dqdmlastyear = "320122" }));
                Assert.Equal("320122", dal.GetModel("320115").dqdmlastyear);

                // For a code never added, Exists is false, GetModel is null and Update is false;
                // none of them throws.
                Assert.False(dal.Exists("320999"));
                Assert.Null(dal.GetModel("320999"));
                Assert.False(dal.Update(new Modelchangedqdm { dqdm = "320999", dqdmlastyear = "1" }));
                // The second Delete finds no row and returns false, so the result tells whether a
                // row was removed.
                Assert.True(dal.Delete("320115"));
                Assert.False(dal.Delete("320115"));
            });
        }

        [Fact]
        public void ATipIsAnnotatedAndListedWithItsSchool()
        {
            OnMySql(db =>
            {
                // The school row supplies the name that the listing returns as DWMC for the tip's
                // DWDM.
                SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO schoolinfo (XXDM,XXMC,DQDM,LSGXDM,XXLBDM) VALUES ('32011500001','秣陵小学','320115',50,211)");
                IValidTipDal dal = new MySqlDALjblrdbvalidtip();
                Assert.True(dal.Add(new ValidTip3 { DWDM = "32011500001", DQDM = "320115", JBDM = "j1_1", ZBDM = "j_sl_bjs", ZBMC = "班数", LastValue = 12, CurrentValue = 15, ZengJian = 3, ChangeType = 1 }));

                ValidTip3 tip = dal.GetModel("32011500001", "320115", "j1_1", "j_sl_bjs");
                Assert.Equal(15, tip.CurrentValue);
                // State was not set on Add and reads back as 0.
                Assert.Equal(0, tip.State);
                tip.ChangeReason = "新增班级";
                tip.State = 1;
                Assert.True(dal.Update(tip));

                // 3201 selects the one tip and 3202 selects none; the count for 3201 agrees with
                // the list.
                ValidTip3 listed = dal.Selectjblrdbvalidtip("3201", "ZBDM", true, 0, 10).Single();
                Assert.Equal("秣陵小学", listed.DWMC);
                Assert.Equal("新增班级", listed.ChangeReason);
                Assert.Equal(1, listed.State);
                Assert.Equal(1, dal.Countjblrdbvalidtip("3201"));
                Assert.Empty(dal.Selectjblrdbvalidtip("3202", "ZBDM", true, 0, 10));

                // Same unit, area and table but a different ZBDM finds nothing.
                Assert.Null(dal.GetModel("32011500001", "320115", "j1_1", "j_sl_xss"));
                // With a JBDM the tip is removed; the call without one then finds no row and
                // returns false.
                Assert.True(dal.DeleteByDWDM("32011500001", "j1_1"));
                Assert.False(dal.DeleteByDWDM("32011500001"));
            });
        }

        [Fact]
        public void ARegionKeepsThe2020ColumnsAndTheAssetCheckFindsAndClearsItsSchools()
        {
            OnMySql(db =>
            {
                var regions = new MySqlDALRegion();
                // Insert takes a transaction, so one is opened on a popped connection and
                // committed before the reads below.
                using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                {
                    DbTransaction trans = conn.BeginTransaction();
                    // SDPKX, DQHB and QHSX are among the 2020 columns checked on read; the target
                    // table name regioninfo is passed in.
                    Assert.True(regions.Insert(trans, new ModelRegionInfo { DQDM = "320115", DQMC = "江宁区", levelNum = 3, Ver = 1, UpdateTime = new DateTime(2020, 9, 1), SQSZ = "0", SDPKX = "否", DQHB = "", QHSX = "1" }, "regioninfo"));
                    trans.Commit();
                }
                ModelRegionInfo region = regions.Select("320115");
                Assert.Equal("江宁区", region.DQMC);
                Assert.Equal("否", region.SDPKX);
                Assert.Equal("1", region.QHSX);
                Assert.Null(regions.Select("320199"));

                // Unit 32011500002 has 5 and 0 in the two j2_6 value columns and a schoolinfo row.
                // 32011500003 has zeros in both and no school row. Only the first is counted and
                // returned with its school fields, and after the clear the count is 0.
                SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO schoolinfo (XXDM,XXMC,DQDM,LSGXDM,XXLBDM,XXHB,SYLDX) VALUES ('32011500002','江宁学院','320115',50,411,'',1);" +
                    "CREATE TABLE j2_6 (dwdm varchar(11), j_zmzjs_gdzcjz double, j_zmzjs_wxzcjz double);" +
                    "INSERT INTO j2_6 VALUES ('32011500002',5,0),('32011500003',0,0);");
                IXtwhDataAccess xtwh = new MySqlDALXtwh();
                Assert.Equal(1, xtwh.GetJ2_6ErrorDataCount());
                ModelSchoolInfo school = xtwh.GetJ2_6ErrorSchools().Single();
                Assert.Equal("江宁学院", school.XXMC);
                Assert.Equal(1, school.SYLDX);
                xtwh.ClearJ2_6ErrorData();
                Assert.Equal(0, xtwh.GetJ2_6ErrorDataCount());
            });
        }

        [Fact]
        public void AChangeOnlyBetweenZeroAndTheMissingMarkerKeepsAnAnsweredChangeAnswered()
        {
            OnMySql(db =>
            {
                // Rows f03 and f04 are answered in fxbvalidtip (TJZJ 1, reason given) and
                // unanswered in the temp copy. f03 differs between the two tables only in lastnum,
                // -999999 against 0. f04 differs in lastnum, 3 against 4.
                SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE fxbvalidtip (FXBDM varchar(20), DQDM varchar(20), xuhao varchar(10), lsjbdm int, changtype int, lastnum double, currentnum double, zengjian double, TJZJ int, changReason varchar(50), changExplain varchar(50), isExplain int, isvalid int);" +
                    "CREATE TABLE fxbvalidtiptemp LIKE fxbvalidtip;" +
                    "INSERT INTO fxbvalidtip VALUES ('f1','32','f03',1,1,-999999,5,1,1,'新建校舍','',1,1),('f1','32','f04',1,1,3,5,1,1,'新建校舍','',1,1);" +
                    "INSERT INTO fxbvalidtiptemp VALUES ('f1','32','f03',1,1,0,5,1,0,'','',0,1),('f1','32','f04',1,1,4,5,1,0,'','',0,1);");

                new Beldevo.Year_2020_Rep.DataAccess.Fxbjy.MySqlDalFxbjy().UpdateFxbvalidtipTemp();

                // After the update, f03 takes TJZJ 1 and the reason from fxbvalidtip, while f04
                // gets TJZJ 2.
                DataTable temp = SqlHelper.DataBaseHelper.GetDataTable("SELECT xuhao,TJZJ,changReason FROM fxbvalidtiptemp ORDER BY xuhao");
                Assert.Equal(1, Convert.ToInt32(temp.Rows[0]["TJZJ"]));
                Assert.Equal("新建校舍", temp.Rows[0]["changReason"]);
                Assert.Equal(2, Convert.ToInt32(temp.Rows[1]["TJZJ"]));
            });
        }

        [Fact]
        public void AFinalCfReorganizationKeepsEachTipOfAFormTableOnce()
        {
            OnMySql(db =>
            {
                // Two tips for one school, on tables j3 and j1_1, differing in JBDM and FormulaID.
                SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO schoolinfo (XXDM,XXMC,DQDM,LSGXDM,XXLBDM) VALUES ('32011500001','秣陵小学','320115',50,211);" +
                    "CREATE TABLE validtip (DWDM varchar(20), DQDM varchar(20), JBDM varchar(20), FormulaID varchar(20), ZXXCFXXLB varchar(20), DYOption int, TipContent varchar(200));" +
                    "CREATE TABLE validtiptemp LIKE validtip;" +
                    "INSERT INTO validtip VALUES ('32011500001','320115','j3','F1','1',1,'班额超标'),('32011500001','320115','j1_1','F2','1',1,'人数不符');");

                new Beldevo.Year_2020_Rep.DataAccess.ValidTip.MySqlDALValidTip().FinalReorganizeValidTips(Beldevo.Year_2020_Rep.Model.Enums.ValidTypeOptions.IncludeDwAndDq, false, "00", new System.Collections.Generic.List<string> { "cf" });

                // After the reorganization with the cf list, validtip holds each of the two JBDM
                // values exactly once: none dropped, none duplicated.
                DataTable tips = SqlHelper.DataBaseHelper.GetDataTable("SELECT JBDM, COUNT(*) AS n FROM validtip GROUP BY JBDM ORDER BY JBDM");
                Assert.Equal(2, tips.Rows.Count);
                Assert.Equal(1, Convert.ToInt32(tips.Rows[0]["n"]));
                Assert.Equal(1, Convert.ToInt32(tips.Rows[1]["n"]));
            });
        }

        [Fact]
        public void OnSqliteAUnitsTablesAndStateAreSavedInOneTransactionAndReadBack()
        {
            // A .db3 file in the temp folder. The connection string's New=True and
            // FailIfMissing=false let the first connection create it.
            string file = Path.Combine(Path.GetTempPath(), "t_y2020da_" + Guid.NewGuid().ToString("N") + ".db3");
            try
            {
                // Pooling=true keeps connections to the file open, so finally clears the pools
                // before File.Delete.
                CodeTableDataAccessTests.Use(DataBaseOptions.Sqlite, string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", file));
                // The DataSet below names its table j3 and fills only DWDM and j_bjs of the three
                // columns created here.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(Schema() + ";CREATE TABLE j3 (RecordID int, DWDM varchar(11), j_bjs int);");

                var data = new DataSet();
                DataTable j3 = data.Tables.Add("j3");
                j3.Columns.Add("DWDM", typeof(string));
                j3.Columns.Add("j_bjs", typeof(int));
                j3.Rows.Add("320115", 42);
                IDALJTable tables = new SqliteDALJTable();
                IDALJTableDataState states = new SqliteDALJTableDataState();
                // The rows and the unit's state are written through the same transaction and
                // committed together; each call returns true when it succeeds.
                using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                {
                    DbTransaction trans = conn.BeginTransaction();
                    Assert.True(tables.Add(trans, data));
                    Assert.True(states.AddOrUpdate(trans, new ModelJTableDataState { DWDM = "320115", DQDM = "320115", DWOption = 1, State = 1, TBR = "王", UpdateTime = DateTime.Now, Version = "2020" }));
                    trans.Commit();
                }

                // Select takes table names and a unit code and returns a DataSet with the table
                // found under its own name.
                Assert.Equal(42, Convert.ToInt32(tables.Select(new[] { "j3" }, "320115").Tables["j3"].Rows[0]["j_bjs"]));
                // State goes from 1 to 2, while Version keeps the 2020 written by AddOrUpdate.
                Assert.True(states.UpdateVaildInfo("320115", 2, 1));
                ModelJTableDataState state = states.Select("320115").Single();
                Assert.Equal(2, state.State);
                Assert.Equal("2020", state.Version);

                // An unknown unit gives an empty list and false from UpdateVaildInfo. Once the
                // real unit is deleted, a second Delete also returns false.
                Assert.Empty(states.Select("320199"));
                Assert.False(states.UpdateVaildInfo("320199", 2, 1));
                // Delete is called with a null transaction.
                Assert.True(states.Delete(null, "320115"));
                Assert.False(states.Delete(null, "320115"));
            }
            finally
            {
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }
    }
}
