using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using AnnualReport.Tests.IxvoLiaDataAccess;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.Year2020DA
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another. These tests replace the
    /// process-wide DataLayer, ConnectionManager and SqlHelper.DataBaseHelper state, so they must
    /// not overlap.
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
            string file = Path.Combine(Path.GetTempPath(), "t_y2020da_" + Guid.NewGuid().ToString("N") + ".db3");
            DataLayer.Use(DataBaseOptions.Sqlite, "Data Source=" + file);
            try
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
                var dal = new Beldevo.Year_2019_Rep.DataAccess.ValidTip.SqlliteDALValidTip();
                Assert.False(dal.UpdateModelValidtipList(new List<ModelValidtip>
                {
                    new ModelValidtip { DWDM = "32010200001", FormulaID = "1", Formula = "j_sl_bjs>0", TipContent = "", Check = false },
                    new ModelValidtip { DWDM = "32010200001", FormulaID = "2", Formula = "j_sl_xss>0", TipContent = "", Check = false },
                }));

                // A one-row page at offset 0 with the flag false is expected to hold FormulaID
                // "2", the later of the two. With true and a page of 10, both rows come back.
                Assert.Equal("2", Assert.Single(dal.Select("32010200001", "FormulaID", false, 0, 1)).FormulaID);
                Assert.Equal(2, dal.Select("32010200001", "FormulaID", true, 0, 10).Count);
            }
            finally
            {
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
                // Pooled SQLite connections keep the file open, so the pools are emptied before
                // File.Delete.
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }
    }
}
