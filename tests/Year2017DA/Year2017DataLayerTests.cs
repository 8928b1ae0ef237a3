/*
 * Exercises the Year_2017_Rep data layer against SQLite and MySQL. Most tests open a
 * Year2017Database in a using block, which points DALResolver, ConnectionManager and SqlHelper at
 * a fresh database and creates the schema. Each test then seeds rows with Run, resolves a DAL
 * interface from DALResolver, and checks what it returns; disposing the database resets the
 * singletons. Because every test changes those process-wide singletons, the Collection attribute
 * keeps the tests from running in parallel. The bad-connection test does not use Year2017Database:
 * it sets the singletons itself and resets them in a finally block.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Cxfldm;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.IDAL;
using Beldevo.Year_2017_Rep.Model;
using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.Year2017DA
{
    /// <summary>
    /// The Year_2017_Rep data layer through DALResolver, on SQLite (the unit's .db3 file) and on
    /// MariaDB on 127.0.0.1, with the tables of the shipped schema.
    /// </summary>
    [Collection(Year2017DataLayerCollection.Name)]
    public class Year2017DataLayerTests
    {
        /// <summary>
        /// Seeds two region rows, the province 320000 at level 0 and the city 320100 at level 1.
        /// Several tests put this in front of their own seed SQL; each test gets a fresh database,
        /// so the rows are inserted only once per database.
        /// </summary>
        private const string Regions = "INSERT INTO regioninfo (DQDM, DQMC, levelNum) VALUES ('320000', '江苏省', 0), ('320100', '南京市', 1);";

        /// <summary>The nation's base-table sums (zb1's level rows): one summed row, under the nation's code 00.</summary>
        [Fact]
        public void TheNationsBaseTableSumsCarryItsOwnCode()
        {
            // Runs on MySQL only, because the indicators test below shows that IDALZb has no
            // binding for SQLite.
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                // Creates the test's own jb table. The rows with 12 in lsgxdm and reserved hold 2
                // and 5, which sum to 7, the value the summed row must carry. The third row, with
                // 22, also holds 7 on its own, so the 7 alone does not show which rows were
                // summed.
                db.Run("CREATE TABLE jb (DQDM varchar(9), lsgxdm smallint, reserved smallint, j_sl_jgs bigint);" +
                       "INSERT INTO jb VALUES ('320100',12,12,2),('330100',12,12,5),('320100',22,22,7);");
                // Pop returns a connection to this test's database, because the Year2017Database
                // constructor set the manager's connection string. The using block disposes the
                // connection after the query.
                using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                {
                    // The arguments are the region code "00", the table "jb", the columns to sum,
                    // the connection, and the filter value "12". Assert.Single fails if the query
                    // returns no rows or more than one row.
                    DataRow row = Assert.Single(DALResolver.Instance.Resolve<IDALZb>().SelectData_nodj("00", "jb", new System.Collections.Generic.List<string> { "j_sl_jgs" }, conn, "12").Rows.Cast<DataRow>());
                    // Joining the two values into one string lets a single assertion check both
                    // the region code and the sum. The lookup by the lower-case name "dqdm" still
                    // finds DQDM, because DataRow column lookup falls back to a case-insensitive
                    // match.
                    Assert.Equal("00:7", row["dqdm"] + ":" + row["j_sl_jgs"]);
                }
            }
        }

        /// <summary>
        /// Runs once for each engine. The third argument of Select names the table, and a code that
        /// is not in the table returns null instead of throwing.
        /// </summary>
        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void ARegionIsReadByItsCodeAndAMissingCodeGivesNull(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                db.Run(Regions);
                IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
                // 320100 is one of the two seeded codes, so its name is returned.
                Assert.Equal("南京市", regions.Select("320100", false, "regioninfo", "").DQMC);
                // 329900 was never seeded, so Select returns null.
                Assert.Null(regions.Select("329900", false, "regioninfo", ""));
            }
        }

        /// <summary>
        /// The engines name the school-type filter differently; a value passed through IDALSchool
        /// filters alike on each (高校: xxlbdm 1xx), and the interface default counts all.
        /// </summary>
        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void SchoolsAreCountedByTypeAlikeOnEachEngine(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                // Seeds three schools in 320100 with the type codes 111, 311 and 211. Only 111
                // starts with 1, so the Institute filter counts 1 school and XXLBNotC1 counts the
                // other 2.
                db.Run(Regions + "INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM) VALUES " +
                       "(1, '3201000001', '南京大学', '320100', 111), (2, '3201000002', '南京一中', '320100', 311), (3, '3201000003', '南京小学', '320100', 211);");
                IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
                // The filter is the two-digit prefix "32", while all three schools have DQDM
                // 320100. The assertions below therefore depend on the prefix matching the full
                // code.
                string[] dqdms = { "32" };
                // Passes only the seven required arguments, so the later parameters keep their
                // defaults. With those defaults all 3 schools are counted.
                Assert.Equal(3, schools.Count(dqdms, null, null, null, null, null, false));
                Assert.Equal(1, schools.Count(dqdms, null, null, null, null, null, false, null, SchoolTypeOptions.Institute));
                Assert.Equal(2, schools.Count(dqdms, null, null, null, null, null, false, null, SchoolTypeOptions.XXLBNotC1));
                // Select looks a school up by its XXDM code. An unknown code returns null, as the
                // next line checks.
                Assert.Equal("南京一中", schools.Select("3201000002").XXMC);
                Assert.Null(schools.Select("3201009999"));
            }
        }

        /// <summary>
        /// The indicator list is bound for MySQL (and SQL Server) only: with SQLite selected the
        /// resolver answers with Ninject's ActivationException.
        /// </summary>
        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void IndicatorsAreListedOnMySqlAndNotBoundForSqlite(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                // On SQLite the test expects the resolver itself to throw, so it returns before
                // seeding any data.
                if (engine == DataBaseOptions.Sqlite)
                {
                    Assert.Throws<Ninject.ActivationException>(() => DALResolver.Instance.Resolve<IDALZb>());
                    return;
                }
                // z1_1 appears twice, once for each LSJBDM. Select must still list it only once,
                // because the expected array has two entries.
                db.Run(Regions + "INSERT INTO zbflinfo_detail (ZBBH, TableName, LSJBDM, biaoti1) VALUES " +
                       "('z1_1', 'zfxb1', 1, '学校数'), ('z1_1', 'zfxb1', 2, '学校数'), ('z1_2', 'zfxb1', 1, '学生数');");
                IDALZb indicators = DALResolver.Instance.Resolve<IDALZb>();
                // The codes are sorted before comparing, so the assertion does not depend on the
                // order the rows come back in.
                Assert.Equal(new[] { "z1_1", "z1_2" }, indicators.Select().Select(z => z.ZBBH).OrderBy(z => z).ToArray());
                // 320100 is seeded with levelNum 1. The unseeded code 329900 gives -2 instead of
                // throwing.
                Assert.Equal(1, indicators.GetLevelNum("320100"));
                Assert.Equal(-2, indicators.GetLevelNum("329900"));
            }
        }

        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void AValidationTipIsAddedAndReadBackAndAMissingTipGivesNull(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                // The validtip table used here comes from the shipped schema, so the test does not
                // create it.
                Ijblrdbvalidtip tips = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                Assert.True(tips.Add(new jblrdbvalidtip
                {
                    DWDM = "3201000002", DQDM = "320100", JBDM = "j2_1", ZBDM = "j_sl_xss", ZBMC = "学生数",
                    LastValue = 100, CurrentValue = 150, ZengJian = 50, ChangeType = 1, ChangeReason = "扩招", State = 0
                }));
                // A tip is looked up by four keys: unit, region, table and indicator code.
                jblrdbvalidtip tip = tips.GetModel("3201000002", "320100", "j2_1", "j_sl_xss");
                Assert.Equal(150, tip.CurrentValue);
                Assert.Equal(1, tip.ChangeType);
                Assert.Equal("扩招", tip.ChangeReason);
                // This call differs from the stored tip only in the indicator code, so no tip
                // matches and the result is null.
                Assert.Null(tips.GetModel("3201000002", "320100", "j2_1", "j_sl_jgs"));
            }
        }

        /// <summary>
        /// A unit's failed checks saved on SQLite (the validtip table as the 2015 data.db3 has it),
        /// then listed a page at a time (the LIMIT that SqlStringHelper adds on SQLite as on MySQL).
        /// </summary>
        [Fact]
        public void TipsSavedOnSqliteAreListedByPage()
        {
            using (var db = new Year2017Database(DataBaseOptions.Sqlite))
            {
                // Creates the validtip table on SQLite with the test's own column layout before
                // the DAL writes to it.
                db.Run("CREATE TABLE validtip (DWDM varchar(11) NOT NULL, ZXXCFXXLB smallint, GJCF smallint, Reserved int, FormulaID varchar(50), DWOption smallint, DQDM varchar(9), Formula text, FType int, JBDM varchar(50), TipContent text, Fresult text, DYOption int, ERRORINFO text, CELLField text);");
                IDALValidTip tips = DALResolver.Instance.Resolve<IDALValidTip>();
                // The second argument is an empty list of strings. The call's result is asserted
                // false, yet the reads below find both rows saved.
                Assert.False(tips.UpdateModelValidtipList(new System.Collections.Generic.List<ModelValidtip>
                {
                    new ModelValidtip { DWDM = "3201000002", FormulaID = "1", Formula = "j_sl_bjs>0", TipContent = "", Check = false },
                    new ModelValidtip { DWDM = "3201000002", FormulaID = "2", Formula = "j_sl_xss>0", TipContent = "", Check = false },
                }, new System.Collections.Generic.List<string>()));

                // The last two arguments, 0 and 1, ask for a one-row page at the start. With false
                // as the order flag, FormulaID "2" comes before "1".
                Assert.Equal("2", Assert.Single(tips.Select(null, "3201000002", "FormulaID", false, 0, 1)).FormulaID);
                // A page of 10 rows is large enough to return both saved tips.
                Assert.Equal(2, tips.Select(null, "3201000002", "FormulaID", true, 0, 10).Count);
            }
        }

        /// <summary>
        /// The region's failed checks on MySQL, sorted and then cut into pages: the first page of a
        /// descending sort holds the largest formula id of the region, not the first row stored.
        /// </summary>
        [Fact]
        public void RegionTipsOnMySqlArePagedAfterSorting()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                // Seeds three tips with FormulaIDs 1, 2 and 3 spread over two schools in 320100.
                // FormulaID is varchar, so it sorts as text; with single digits, text order and
                // numeric order are the same.
                db.Run(Regions + "INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM) VALUES (1, '3201000001', '南京一中', '320100', 311), (2, '3201000002', '南京二中', '320100', 311);" +
                       "CREATE TABLE validtip (DWDM varchar(11) NOT NULL, ZXXCFXXLB smallint, GJCF smallint, Reserved int, FormulaID varchar(50), DWOption smallint, DQDM varchar(9), Formula text, FType int, JBDM varchar(50), TipContent text, Fresult text, DYOption int, ERRORINFO text, CELLField text);" +
                       "INSERT INTO validtip (DWDM, FormulaID, DWOption, DQDM, DYOption) VALUES ('3201000001', '1', 0, '320100', 0), ('3201000002', '2', 0, '320100', 0), ('3201000001', '3', 0, '320100', 0);");
                IDALValidTip tips = DALResolver.Instance.Resolve<IDALValidTip>();
                // Sorted descending, the order is 3, 2, 1. The first one-row page is therefore
                // "3", even though "1" was stored first.
                Assert.Equal("3", Assert.Single(tips.SelectDQ(null, null, "32", "FormulaID", false, 0, 1)).FormulaID);
                // With 1 as the page-position argument the single row is "2", the second row of
                // the sorted list.
                Assert.Equal("2", Assert.Single(tips.SelectDQ(null, null, "32", "FormulaID", false, 1, 1)).FormulaID);
            }
        }

        /// <summary>
        /// The unit's data state of the year, saved in a transaction as DataBaseDataAchieve saves
        /// it: a second save of the unit overwrites the first.
        /// </summary>
        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void AUnitsDataStateIsSavedInATransactionAndOverwritten(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                IDALJTableDataState states = DALResolver.Instance.Resolve<IDALJTableDataState>();
                // Saves the same unit twice, first with state 1 and then with state 2. Each save
                // uses its own popped connection and its own transaction.
                foreach (sbyte state in new sbyte[] { 1, 2 })
                {
                    using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                    {
                        // Pop may hand back a connection that is already open, so Open is called
                        // only when the connection is not open.
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }
                        using (DbTransaction trans = conn.BeginTransaction())
                        {
                            Assert.True(states.AddOrUpdate(trans, new ModelJTableDataState
                            {
                                DWDM = "3201000002", DQDM = "320100", State = state, DataValid = 1, TBR = "张三",
                                UpdateTime = new DateTime(2017, 9, 1, 8, 30, 0), Version = "2017." + state
                            }));
                            // Without this Commit, disposing the transaction would discard the
                            // save.
                            trans.Commit();
                        }
                    }
                }
                // Single fails if the second save added a second row instead of overwriting the
                // first.
                ModelJTableDataState saved = states.Select("3201000002").Single();
                Assert.Equal(2, saved.State);
                Assert.Equal("2017.2", saved.Version);
                // Both saves use the same UpdateTime, so this assertion checks that the date and
                // time survive the round trip through the database.
                Assert.Equal(new DateTime(2017, 9, 1, 8, 30, 0), saved.UpdateTime);
                // An unknown unit gives an empty result, not null.
                Assert.Empty(states.Select("3201009999"));
            }
        }

        /// <summary>
        /// The entry save (jblr) deletes a unit's rows and adds the new ones in one transaction:
        /// when that transaction is rolled back, the unit keeps its old rows.
        /// </summary>
        [Fact]
        public void AUnitsRowsDeletedInARolledBackSaveAreKept()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                // Creates the j1_1 table with one row for each of two units.
                db.Run("CREATE TABLE j1_1 (DWDM varchar(11), j_01 bigint); INSERT INTO j1_1 VALUES ('3201000001', 10), ('3201000002', 20);");
                IDALJTable tables = DALResolver.Instance.Resolve<IDALJTable>();
                using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                {
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // Delete returns true inside the transaction, and the rollback on the next
                        // line then undoes the delete.
                        Assert.True(tables.Delete(trans, new[] { "j1_1" }, "3201000002"));
                        trans.Rollback();
                    }
                }
                // Reads the table through SqlHelper outside the transaction, after the
                // transaction's connection has been disposed.
                DataTable rows = SqlHelper.DataBaseHelper.GetDataTable("SELECT DWDM FROM j1_1 ORDER BY DWDM");
                Assert.Equal(new[] { "3201000001", "3201000002" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["DWDM"]).ToArray());
            }
        }

        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void TheCodeTablesAreRead(DataBaseOptions engine)
        {
            using (var db = new Year2017Database(engine))
            {
                db.Run("INSERT INTO lsgxdminfo (LSGXDM, LSGXMC) VALUES (211, '省级教育部门'), (411, '县级教育部门');" +
                       "INSERT INTO xxlbdminfo (XXLBDM, XXLBMC) VALUES (211, '小学'), (111, '普通高等学校'), (935, '其他');" +
                       "INSERT INTO cxfldminfo (CXFLDM, CXFLMC) VALUES (111, '主城区'), (220, '村庄');");
                // The cast to short is there because Select takes a short code.
                Assert.Equal("县级教育部门", DALResolver.Instance.Resolve<IDALLsgxdm>().Select((short)411).LSGXMC);
                Assert.Null(DALResolver.Instance.Resolve<IDALLsgxdm>().Select((short)999));
                IDALXxlbdm xxlb = DALResolver.Instance.Resolve<IDALXxlbdm>();
                Assert.Equal(new short[] { 111, 211, 935 }, xxlb.Select().Select(x => x.XXLBDM).OrderBy(x => x).ToArray());
                // SelectSpecil returns 111 and 211 and leaves out 935, while Select returns all
                // three.
                Assert.Equal(new short[] { 111, 211 }, xxlb.SelectSpecil().Select(x => x.XXLBDM).OrderBy(x => x).ToArray());
                DataTable cxfl = DALResolver.Instance.Resolve<IDALCxfldm>().SelectAll();
                // SelectAll returns its columns under Chinese names, so the DataTable filter
                // expression must use 城乡分类代码.
                Assert.Equal("村庄", cxfl.Select("城乡分类代码 = 220").Single()["城乡分类名称"]);
            }
        }

        /// <summary>
        /// A connection that cannot be opened: the helper closes it and hands the provider's
        /// error on to the caller.
        /// </summary>
        [Theory]
        [InlineData(DataBaseOptions.Sqlite)]
        [InlineData(DataBaseOptions.MySql)]
        public void ABadConnectionIsAnsweredWithTheProvidersError(DataBaseOptions engine)
        {
            // Sets the singletons itself, in the same order the Year2017Database constructor uses,
            // because no database is created here.
            SqlHelper.DataBaseHelper = null;
            DALResolver.Instance.SetDataBaseOption(engine);
            ConnectionManager.Instance.SetDataBaseOption(engine);
            // On SQLite, FailIfMissing=True is combined with a new random file name, so opening
            // the connection fails. On MySQL the password in Server is replaced with a wrong one.
            // That replacement only has an effect while Server contains exactly password='annual'.
            ConnectionManager.Instance.SetConnectionString(engine == DataBaseOptions.Sqlite
                ? string.Format("Data Source={0};FailIfMissing=True", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t_y2017da_missing_" + Guid.NewGuid().ToString("N") + ".db3"))
                : "Database='mysql';" + Year2017Database.Server.Replace("password='annual'", "password='wrong'"));
            try
            {
                // ThrowsAny accepts any subclass of DbException, so the provider-specific
                // exception of either engine passes.
                Assert.ThrowsAny<DbException>(() => DALResolver.Instance.Resolve<IDALRegion>().Select("320100", false, "regioninfo", ""));
            }
            finally
            {
                // Clears the manager and the helper, as Year2017Database.Dispose also does, so
                // that later tests in the collection start from an unset state.
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
            }
        }
    }
}
