using System;
using System.Data.SQLite;
using System.IO;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Year2017DA
{
    [CollectionDefinition(Name)]
    public class Year2017DataLayerCollection
    {
        // The 2017 DALResolver, ConnectionManager and SqlHelper are process-wide singletons.
        public const string Name = "Year_2017_Rep data layer";
    }

    /// <summary>
    /// A Year_2017_Rep database joined as the program joins it: DALResolver and ConnectionManager
    /// set to the engine, the connection string set (SQLite: the unit's .db3 file as the 2017 views
    /// set it; MySQL: the server, then ChangeDataBase to the account database), and the tables of
    /// the shipped schema (year2017.sql) created through SqlHelper.DataBaseHelper.
    /// </summary>
    public sealed class Year2017Database : IDisposable
    {
        public const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";

        private readonly DataBaseOptions engine;
        private readonly string file;
        private readonly string db;

        public Year2017Database(DataBaseOptions engine)
        {
            this.engine = engine;
            SqlHelper.DataBaseHelper = null;
            DALResolver.Instance.SetDataBaseOption(engine);
            ConnectionManager.Instance.SetDataBaseOption(engine);
            if (engine == DataBaseOptions.Sqlite)
            {
                file = Path.Combine(Path.GetTempPath(), "t_y2017da_" + Guid.NewGuid().ToString("N") + ".db3");
                ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", file));
            }
            else
            {
                db = "t_y2017da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
                Server_Run(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8;", db));
                ConnectionManager.Instance.SetConnectionString("Database='mysql';" + Server);
                ConnectionManager.Instance.ChangeDataBase(db);
            }
            Run(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "year2017.sql")));
        }

        /// <summary>The MySQL database made for the test.</summary>
        public string Name
        {
            get { return db; }
        }

        public int Run(string sql)
        {
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        private static void Server_Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            if (engine == DataBaseOptions.Sqlite)
            {
                SQLiteConnection.ClearAllPools();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                File.Delete(file);
            }
            else
            {
                Server_Run(string.Format("DROP DATABASE IF EXISTS `{0}`;", db));
            }
        }
    }
}
