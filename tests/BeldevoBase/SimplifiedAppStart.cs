using System;
using System.Data.SQLite;
using System.IO;
using Beldevo.DataAccess;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// The tests that set the data layer's one ConnectionManager, DALResolver and SqlHelper run one
    /// after another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class BeldevoDataLayerCollection
    {
        public const string Name = "Beldevo data layer";
    }

    /// <summary>
    /// A program folder of the simplified entry client (Beldevo.JYJF.Simplified) in a temp folder,
    /// started as its App.OnStartup starts before the first window: setting.ini read, the data
    /// layer set to Sqlite (App names DataBaseOptions.SqliteIni, which no enum declares; the
    /// bindings and connections take Sqlite) with the connection string App builds on data.db3.
    /// </summary>
    public sealed class SimplifiedAppStart : IDisposable
    {
        public string Folder { get; private set; }
        public ConfigReader Config { get; private set; }

        public SimplifiedAppStart(params string[] settingLines)
        {
            Folder = Path.Combine(Path.GetTempPath(), "t_beldevo_da_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, "setting.ini"), settingLines);
            // A new process: the helper is resolved on its first use, after the options are set.
            SqlHelper.DataBaseHelper = null;

            Config = new ConfigReader();
            Config.Load(Path.Combine(Folder, "setting.ini"));
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.Sqlite);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.Sqlite);
            ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(Folder, "data.db3")));
        }

        /// <summary>
        /// data.db3 with the tables of the schema that comes with Beldevo.DataAccess, without the entry tables
        /// the program adds on first start (PackageHelper.CreateDataDb3): these tests make their own.
        /// </summary>
        public void CreateDataDb3()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.db3.sql")));
        }

        public void Dispose()
        {
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SQLiteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
