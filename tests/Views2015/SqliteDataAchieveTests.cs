using System;
using System.Data;
using System.Linq;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.DataAccess;
using Beldevo.JYJF.Simplified;
using IxvoLia.Model;
using Xunit;

namespace AnnualReport.Tests.Views2015
{
    /// <summary>
    /// SqliteDataAchieve, the data source MainWindow hands to JTableControl.Show: a unit's form data
    /// saved to and read back from data.db3 after the App's start-up.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class SqliteDataAchieveTests
    {
        [Fact]
        public void AUnitsFormDataIsSavedAndReadBackAndCleared()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                SqlHelper.DataBaseHelper.ExecuteNonQuery("create table j1_1 (RecordID int, DWDM varchar(11), DQDM varchar(9), j_sl_jgs bigint);"
                    + "insert into regioninfo (DQDM, DQMC, levelNum) values ('320100', '南京市', 1); insert into lsgxdminfo values (50, '县级教育部门');");
                var achieve = new SqliteDataAchieve();
                string[] tables = { "j1_1" };
                Assert.Null(achieve.AchieveDataState("3201000001"));

                ModelJTableDataState state = UnitData.State("3201000001", 1);
                state.ZXXCFExtend = "a\r\nb";
                Assert.True(achieve.Save(state, tables, UnitData.J1_1("3201000001", 12)));
                Assert.True(achieve.Save(UnitData.State("3201000001", 2), tables, UnitData.J1_1("3201000001", 15)));
                Assert.Equal("ab", state.ZXXCFExtend);

                // One state per unit, the rows of the last save, the table named as asked.
                Assert.Equal(2, achieve.AchieveDataState("3201000001").State);
                DataSet data = achieve.Achieve(tables, "3201000001");
                Assert.Equal("j1_1", data.Tables[0].TableName);
                Assert.Equal(15L, Assert.Single(data.Tables[0].Rows.Cast<DataRow>())["j_sl_jgs"]);
                Assert.Empty(achieve.Achieve(tables, "3201000002").Tables[0].Rows.Cast<DataRow>());

                // The names the form shows for shared (GJCF) units; an unknown code gives "".
                Assert.Equal("南京市", achieve.GJCFDQMC("320100"));
                Assert.Equal("县级教育部门", achieve.GJCFLSGX(50));
                Assert.Equal(string.Empty, achieve.GJCFDQMC("320200"));

                Assert.True(achieve.DeleteDataStateVaildTipWithJTable(tables, "3201000001"));
                Assert.Null(achieve.AchieveDataState("3201000001"));
                Assert.Empty(achieve.Achieve(tables, "3201000001").Tables[0].Rows.Cast<DataRow>());
            }
        }
    }
}
