/*
 * Switches the process-wide data layer to MySql, SqlServer and Sqlite in turn with DataLayer.Use.
 * For each engine it checks the connection type Pop wraps, the SqlHelper helper type and the
 * region and school classes DALResolver binds. The helper must share the ConnectionManager
 * instance. Account classes resolve only when SqlServer is named explicitly.
 */
using System;
using System.Data.SqlClient;
using System.Data.SQLite;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Account;
using IxvoLia.DataAccess.DataHelper;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaDataAccess
{
    [Collection("IxvoLia data layer")]
    public class ResolverTests
    {
        [Fact]
        public void EachEngineGetsItsConnectionsAndTheClassesBoundForIt()
        {
            // Each row pairs an engine option with the connection, helper, region and school types
            // expected for it.
            var cases = new (DataBaseOptions option, Type connection, Type helper, Type region, Type school)[]
            {
                (DataBaseOptions.MySql, typeof(MySqlConnection), typeof(IxvoLia.DataAccess.DataHelper.MySqlHelper), typeof(MySqlDALRegion), typeof(MySqlDALSchool)),
                (DataBaseOptions.SqlServer, typeof(SqlConnection), typeof(SQLServerHepler), typeof(SqlServerDALRegion), typeof(SqlServerDALSchool)),
                (DataBaseOptions.Sqlite, typeof(SQLiteConnection), typeof(SqliteHelper), typeof(SqliteDALRegion), typeof(SqliteDALSchool)),
            };
            try
            {
                foreach (var c in cases)
                {
                    // An empty connection string is enough because the connections are only
                    // inspected, never opened.
                    DataLayer.Use(c.option, string.Empty);
                    using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                    {
                        Assert.IsType(c.connection, conn.InnerConnection);
                    }
                    // Use sets DataBaseHelper to null, so reading it here yields a helper built
                    // again for the engine just chosen.
                    Assert.IsType(c.helper, SqlHelper.DataBaseHelper);
                    Assert.Same(ConnectionManager.Instance, SqlHelper.DataBaseHelper.Manager);
                    Assert.IsType(c.region, DALResolver.Instance.Resolve<IDALRegion>());
                    Assert.IsType(c.school, DALResolver.Instance.Resolve<IDALSchool>());
                }
                // The account sets live on a server only: the SQLite file has no account classes.
                Assert.IsType<SqlServerDALAccountdbs>(DALResolver.Instance.Resolve<IAccountdbsDAL>(DataBaseOptions.SqlServer));
                // After the loop the engine is Sqlite, so resolving IAccountDAL without naming an
                // engine throws.
                Assert.Throws<Ninject.ActivationException>(() => DALResolver.Instance.Resolve<IAccountDAL>());
            }
            finally
            {
                // The shared state is reset even when an assertion fails, so later tests in the
                // collection do not inherit the last engine.
                ConnectionManager.Instance.Clear();
                SqlHelper.DataBaseHelper = null;
            }
        }
    }
}
