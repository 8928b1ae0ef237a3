/*
 * Runs the year-specific tip data-access classes against a real database: each test points
 * DataLayer at a fresh SQLite file or MySQL database and loads the data.sql script. It then drives
 * a DAL and checks the stored rows. Finally it resets the shared static connection state so the
 * next test starts clean.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using AnnualReport.Tests.IxvoLiaDataAccess;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.Year2020DA
{
    /// <summary>
    /// xUnit runs the classes of one collection one at a time, which these tests need because they
    /// replace the static SqlHelper.DataBaseHelper.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ValidTipDataAccessTests
    {
        /// <summary>
        /// Year_2019 SQLite tips: a failed check saved, then listed a page at a time (the LIMIT that
        /// IxvoLia's SqlStringHelper adds on SQLite as on MySQL).
        /// </summary>
        [Fact]
        public void Year2019TipsSavedOnSqliteAreListedByPage()
        {
            // A GUID in the name gives each run its own database file.
            string file = Path.Combine(Path.GetTempPath(), "t_y2020da_" + Guid.NewGuid().ToString("N") + ".db3");
            DataLayer.Use(DataBaseOptions.Sqlite, "Data Source=" + file);
            try
            {
                // The schema has to exist before the DAL reads or writes validtip.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
                var dal = new Beldevo.Year_2019_Rep.DataAccess.ValidTip.SqlliteDALValidTip();
                Assert.False(dal.UpdateModelValidtipList(new List<ModelValidtip>
                {
                    new ModelValidtip { DWDM = "32010200001", FormulaID = "1", Formula = "j_sl_bjs>0", TipContent = "", Check = false },
                    new ModelValidtip { DWDM = "32010200001", FormulaID = "2", Formula = "j_sl_xss>0", TipContent = "", Check = false },
                }));

                // Two rows saved: with false, offset 0 and count 1 the single row returned is
                // FormulaID "2"; with true and count 10 both rows come back.
                Assert.Equal("2", Assert.Single(dal.Select("32010200001", "FormulaID", false, 0, 1)).FormulaID);
                Assert.Equal(2, dal.Select("32010200001", "FormulaID", true, 0, 10).Count);
            }
            finally
            {
                // Connections are cleared and pools emptied before the delete, so no pooled
                // connection still holds the file open.
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Year_2020 tips saved again for a unit on MariaDB: when an insert fails (a result longer
        /// than its column), the unit keeps its earlier tip and its explanation.
        /// </summary>
        [Fact]
        public void AFailedSaveOfAUnitsTipsKeepsItsEarlierTips()
        {
            string database = "t_y2020da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The connection starts on information_schema because the test database does not exist
            // yet; ChangeDataBase then switches to it once created.
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + database);
            ConnectionManager.Instance.ChangeDataBase(database);
            try
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
                SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO validtip (DWDM, FormulaID, ZXXCFXXLB, GJCF, Reserved, TipContent) VALUES ('32010200001', '1', 0, 0, 0, '新建校舍')");
                var dal = new Beldevo.Year_2020_Rep.DataAccess.ValidTip.MySqlDALValidTip();
                // Thirty 7-character items, 29 commas and two brackets make a 241-character
                // result.
                string result = "[" + string.Join(",", Enumerable.Repeat("1234567", 30)) + "]";
                Assert.ThrowsAny<Exception>(() => dal.InsertModelValidtipListFromDbTipContent(new List<ModelValidtip>
                {
                    new ModelValidtip { DWDM = "32010200001", FormulaID = "1", Formula = "j_sl_bjs>0", Fresult = result },
                }));
                // The seeded tip survives the failed insert.
                Assert.Equal("新建校舍", SqlHelper.DataBaseHelper.ExecuteScalar<string>("SELECT TipContent FROM validtip WHERE DWDM='32010200001'"));
            }
            finally
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery("DROP DATABASE IF EXISTS " + database);
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
            }
        }
    }
}
