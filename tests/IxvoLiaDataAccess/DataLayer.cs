using System.IO;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaDataAccess
{
    /// <summary>
    /// ConnectionManager, DALResolver and SqlHelper are process-wide: the tests that switch them run
    /// one after another.
    /// </summary>
    [CollectionDefinition("IxvoLia data layer", DisableParallelization = true)]
    public class DataLayerCollection
    {
    }

    internal static class DataLayer
    {
        public const string MySqlServer = "Server=127.0.0.1;Port=3306;Uid=annual;Pwd=annual;SslMode=None;AllowPublicKeyRetrieval=true;";

        /// <summary>
        /// What the program does at start (App.OnStartup): the engine chosen for the connections
        /// and the data classes, and the connection string; the helper is resolved again for it.
        /// </summary>
        public static void Use(DataBaseOptions option, string connectionString)
        {
            ConnectionManager.Instance.SetDataBaseOption(option);
            DALResolver.Instance.SetDataBaseOption(option);
            ConnectionManager.Instance.SetConnectionString(connectionString);
            SqlHelper.DataBaseHelper = null;
        }

        /// <summary>
        /// A table script shipped beside the program (028 sql/).
        /// </summary>
        public static string Script(string name)
        {
            return File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "sql", name));
        }
    }
}
