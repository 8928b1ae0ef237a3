using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Module.nfsjbgl;
using MySql.Data.MySqlClient;

namespace AnnualReport.Start
{
    /// <summary>
    /// The steps of App's start that touch no WPF type: the three data layers (013 for 2015, 003 for 2017,
    /// 028 for 2016 and the parts all years share) set to MySql on the server App.config names, the
    /// account database and the code databases made from shipped scripts when they are missing, and the
    /// account handlers of both UserContexts (012 for 2015, 027 for 2016 and 2017).
    /// </summary>
    public class YearStart
    {
        private readonly NameValueCollection settings;

        /// <summary>
        /// Raised when a switched account set has its database of the year opened; with the error when
        /// its database could not be made.
        /// </summary>
        public event Action<Exception> OnAccountSetOpenedHandler;

        public YearStart(NameValueCollection settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// A MySQL connection string in the form the views split again (sjbf, sjhy: Database, Data
        /// Source, Port, User Id, password; they match keys by substring, the last match winning, so User Id
        /// comes after Allow User Variables, which the quick-information queries need for @rownum).
        /// </summary>
        public string ConnectionString(string database)
        {
            return string.Format("Database='{0}';Data Source='{1}';password='{2}';Port='{3}';Allow User Variables=True;User Id='{4}';charset='utf8';pooling=true;",
                database, settings["MySqlServer"], settings["MySqlPassword"], settings["MySqlPort"], settings["MySqlUser"]);
        }

        public void Start()
        {
            string accountDatabase = IxvoLia.DataAccess.SqlHelper.DBAccountName;
            MakeDatabase(accountDatabase, Path.Combine("sql", "account.sql"));
            MakeDatabase(Beldevo.DataAccess.SqlHelper.DBCodeName, "data.db3.sql", Path.Combine("sql", "code2015.sql"));
            MakeDatabase(IxvoLia.DataAccess.SqlHelper.DBCodeName, Path.Combine("sql", "data.sql"), Path.Combine("sql", "code2016.sql"));
            string connectionString = ConnectionString(accountDatabase);

            Beldevo.DataAccess.ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Beldevo.DataAccess.DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Beldevo.DataAccess.ConnectionManager.Instance.SetConnectionString(connectionString);
            Beldevo.Year_2017_Rep.DataAccess.ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Beldevo.Year_2017_Rep.DataAccess.DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Beldevo.Year_2017_Rep.DataAccess.ConnectionManager.Instance.SetConnectionString(connectionString);
            IxvoLia.DataAccess.ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            IxvoLia.DataAccess.DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            IxvoLia.DataAccess.ConnectionManager.Instance.SetConnectionString(connectionString);

            Beldevo.Configuration.UserContext context2015 = Beldevo.Configuration.UserContext.Instance;
            context2015.SetDataBaseOption(DataBaseOptions.MySql);
            context2015.OnAccountGetRegionInfoHandler += RegionInfo2015;
            context2015.OnAccountGetSchoolInfoHandler += SchoolInfo2015;
            context2015.OnAccountInfoSwitchHandler += Switch2015;
            context2015.OnLogin += LoggedOut;
            IxvoLia.Configuration.UserContext context = IxvoLia.Configuration.UserContext.Instance;
            context.SetDataBaseOption(DataBaseOptions.MySql);
            context.OnAccountGetRegionInfoHandler += RegionInfo;
            context.OnAccountGetSchoolInfoHandler += SchoolInfo;
            context.OnAccountInfoSwitchHandler += Switch;
            context.OnLogin += LoggedOut;
        }

        /// <summary>
        /// A database the server has none of is made from scripts shipped beside the program: the account
        /// database (SqlHelper.DBAccountName) from sql/account.sql (028); the code databases that the region
        /// and school pickers, CreateAccountDatabase and the code import read (DBCodeName: 013's for 2015,
        /// 028's for 2016 and 2017) from their layer's tables (013's data.db3.sql, 028's sql/data.sql) and
        /// sql/code2015.sql, sql/code2016.sql.
        /// </summary>
        private void MakeDatabase(string name, params string[] scripts)
        {
            if (Exists(name))
            {
                return;
            }
            using (var connection = new MySqlConnection(ConnectionString("information_schema")))
            {
                connection.Open();
                string script = string.Join(Environment.NewLine, scripts.Select(itor => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, itor))));
                new MySqlCommand(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`; {1}", name.Replace("`", "``"), script), connection).ExecuteNonQuery();
            }
        }

        private bool Exists(string name)
        {
            using (var connection = new MySqlConnection(ConnectionString("information_schema")))
            {
                connection.Open();
                var exists = new MySqlCommand("SELECT COUNT(*) FROM SCHEMATA WHERE SCHEMA_NAME=@name", connection);
                exists.Parameters.AddWithValue("@name", name);
                return Convert.ToInt32(exists.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Whether the year's code database holds codes: the root region (appvar rootdqdm) that the code
        /// import writes last and its window reads (CodeImporter2's Loaded).
        /// </summary>
        public bool HasCodes(bool is2015)
        {
            if (is2015)
                return Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>().GetAppVar("rootdqdm", Beldevo.DataAccess.SqlHelper.DBCodeName) != null;
            return IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>().GetAppVar("rootdqdm", IxvoLia.DataAccess.SqlHelper.DBCodeName) != null;
        }

        #region 地区、学校 (as 020's MainWindow answers them, from the account set's database)
        public Beldevo.Model._2015.ModelRegionInfo RegionInfo2015(ModelAccountInfo account)
        {
            return Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>().Select(account.DQDM, false, "regioninfo", "");
        }

        public Beldevo.Model._2015.ModelSchoolInfo SchoolInfo2015(ModelAccountInfo account)
        {
            return Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.School.IDALSchool>().Select(account.DWDM, false, "", "schoolinfo");
        }

        public IxvoLia.Model.ModelRegionInfo RegionInfo(ModelAccountInfo account)
        {
            return IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Region.IDALRegion>().Select(account.DQDM, false, "regioninfo", "");
        }

        public IxvoLia.Model.ModelSchoolInfo SchoolInfo(ModelAccountInfo account)
        {
            return IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.School.IDALSchool>().Select(account.DWDM, false, "", "schoolinfo");
        }
        #endregion

        #region 切换账套
        /// <summary>
        /// 2015 (012's SwitchAccount): the set's database is made by 022's CreateAccountDatabase.
        /// </summary>
        public void Switch2015(ModelAccountInfo account)
        {
            var creator = new Beldevo.Module.CreateAccountDatabase();
            Open(account, creator, (name, year) => creator.Begin(account.Type, name, account.DQDM, account.DWDM, year, DataBaseOptions.MySql), (opened, year) =>
            {
                Beldevo.Configuration.UserContext.Instance.Account = opened;
                if (opened != null)
                    Beldevo.Configuration.UserContext.Instance.SetCurrentYear(year);
            });
        }

        /// <summary>
        /// 2016 and 2017 (027's SwitchAccount): the set's database is made by 038's CreateAccountDatabase.
        /// </summary>
        public void Switch(ModelAccountInfo account)
        {
            var creator = new Beldevo.Year_2018_Rep.Module.CreateAccountDatabase();
            Open(account, creator, (name, year) => creator.Begin(account.Type, name, account.DQDM, account.DWDM, year, DataBaseOptions.MySql), (opened, year) =>
            {
                IxvoLia.Configuration.UserContext.Instance.Account = opened;
                if (opened != null)
                    IxvoLia.Configuration.UserContext.Instance.SetCurrentYear(year);
            });
        }

        /// <summary>
        /// The set's database of the year nfqh opened (accountinfodbs), made when the set has none (as
        /// Nfsjbgl adds a year), becomes the database of all three layers (ChangeDataBase: DBDataName and
        /// DBMainName follow it); then the account and the year are set. A year deleted in 年份数据表管理
        /// loses its row only: its database, still standing, is written as the year again and opened. A year row written
        /// is the one marked in use: the set's other years lose the mark, as in Nfsjbgl. A
        /// database that could not be made leaves no set open (the account database, no account), not the
        /// set and database of the year before under this year.
        /// </summary>
        private void Open(ModelAccountInfo account, BackgroundWorker creator, Action<string, int> begin, Action<ModelAccountInfo, int> setAccount)
        {
            int year = nfqh.Instance.CurrentYear;
            var accountdbsDAL = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>();
            ModelAccountInfodbs accountdb = accountdbsDAL.Select(account.AccountID).FirstOrDefault(itor => itor.Year == year);
            if (accountdb != null)
            {
                Opened(accountdb.DBName, year, account, setAccount, null);
                return;
            }
            accountdb = new ModelAccountInfodbs()
            {
                AccountID = account.AccountID,
                DBName = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, account.DQDM, year),
                Year = year,
                Selected = 1
            };
            if (Exists(accountdb.DBName))
            {
                accountdbsDAL.UpdateToUnselect(account.AccountID);
                accountdbsDAL.InsertOrUpdate(accountdb);
                Opened(accountdb.DBName, year, account, setAccount, null);
                return;
            }
            creator.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error == null)
                {
                    accountdbsDAL.UpdateToUnselect(account.AccountID);
                    accountdbsDAL.InsertOrUpdate(accountdb);
                }
                Opened(accountdb.DBName, year, account, setAccount, e.Error);
            };
            begin(accountdb.DBName, year);
        }

        /// <summary>
        /// Login (注销退出, the deletion of the open set), before App shows the account sets: no set is open, as after a
        /// failed switch (every layer on the account database, no account in either edition).
        /// </summary>
        public void LoggedOut()
        {
            ChangeDataBase(IxvoLia.DataAccess.SqlHelper.DBAccountName);
            Beldevo.Configuration.UserContext.Instance.Account = null;
            IxvoLia.Configuration.UserContext.Instance.Account = null;
        }

        private void Opened(string database, int year, ModelAccountInfo account, Action<ModelAccountInfo, int> setAccount, Exception error)
        {
            if (error != null)
            {
                database = IxvoLia.DataAccess.SqlHelper.DBAccountName;
                account = null;
            }
            ChangeDataBase(database);
            setAccount(account, year);
            if (OnAccountSetOpenedHandler != null)
            {
                OnAccountSetOpenedHandler(error);
            }
        }

        /// <summary>
        /// The database of all three layers (DBDataName and DBMainName follow it).
        /// </summary>
        private static void ChangeDataBase(string database)
        {
            Beldevo.DataAccess.ConnectionManager.Instance.ChangeDataBase(database);
            Beldevo.Year_2017_Rep.DataAccess.ConnectionManager.Instance.ChangeDataBase(database);
            IxvoLia.DataAccess.ConnectionManager.Instance.ChangeDataBase(database);
        }
        #endregion
    }
}
