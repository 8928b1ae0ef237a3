/*
 * Holds one process-wide state: the account, the selected year, the database option and derived
 * folders. Its events pass login, account switch, module open and refresh requests to subscribers.
 * The instance is created on first use of Instance, which also loads setting.ini beside the
 * program. Account must be set before SetCurrentYear. That method then asks the region subscriber,
 * and for type 0 accounts the school subscriber, for the account's details. Only CurrentYear
 * raises PropertyChanged.
 */
using Beldevo.Model._2015;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using System;
using System.ComponentModel;
using System.IO;
namespace Beldevo.Configuration
{
    public class UserContext : INotifyPropertyChanged
    {
        /// <summary>
        /// 当账户登录时需要获取登录账户的地区信息
        /// </summary>
        public event Func<ModelAccountInfo, ModelRegionInfo> OnAccountGetRegionInfoHandler;

        /// <summary>
        /// 当账户登录时需要获取登录账户的学校信息
        /// </summary>
        public event Func<ModelAccountInfo, ModelSchoolInfo> OnAccountGetSchoolInfoHandler;

        /// <summary>
        /// 当用户发生切换时
        /// </summary>
        public event Action<ModelAccountInfo> OnAccountInfoSwitchHandler;

        /// <summary>
        /// 设置文件读取器
        /// </summary>
        public ConfigReader AppSetting { get; set; }

        #region 登录态数据
        /// <summary>
        /// 当用户登录后发生
        /// </summary>
        public event Action OnLogin;
        #endregion

        #region 初始化

        /// <summary>
        /// int.MinValue means no year chosen yet. Until SetCurrentYear runs, CurrentYearConfigPath
        /// ends in that number.
        /// </summary>
        private int _CurrentYear = int.MinValue;
        private string _Company = "示例软件集团";
        private string _ProductName = "全国教育经费统计年报系统";
        private string _Version = "1.0.0.0";

        private static UserContext _instanse;

        private UserContext()
        {
            AppSetting = new ConfigReader();
            // The constructor runs on the first read of Instance, so setting.ini is read then.
            AppSetting.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini"));
        }
        /// <summary>
        /// 单例对象
        /// </summary>
        public static UserContext Instance
        {
            get
            {
                if (_instanse == null)
                {
                    _instanse = new UserContext();
                }
                return _instanse;
            }

        }
        #endregion

        #region 当前使用的数据库方案
        private DataBaseOptions _DataBaseOption;
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set { _DataBaseOption = value; }
        }

        public void SetDataBaseOption(DataBaseOptions databaseOption)
        {
            this.DataBaseOption = databaseOption;
        }
        #endregion

        #region 设置年份
        /// <summary>
        /// 当前年份
        /// </summary>
        public int CurrentYear
        {
            get
            {
                return _CurrentYear;
            }
            private set
            {
                _CurrentYear = value;
                this.Notify("CurrentYear");
            }
        }
        /// <summary>
        /// 设置年份
        /// </summary>
        /// <param name="year"></param>
        public void SetCurrentYear(int year)
        {
            // The year is stored and announced before the Account check. A call that throws has
            // therefore already changed CurrentYear.
            CurrentYear = year;
            if (Account == null)
            {
                throw new InvalidOperationException("设置年份前请先设置Account，只有当Account确定后才能确定年份");
            }

            // Both are cleared before the handlers run, so if a handler throws, the previous
            // year's region or school info is not left in place.
            AccountRegionInfo = null;
            AccountSchoolInfo = null;

            // The event is invoked without a null check, so a region subscriber must exist. With
            // several subscribers, the value returned by the last one is kept.
            AccountRegionInfo = OnAccountGetRegionInfoHandler(Account);

            // Accounts of any type other than 0 keep AccountSchoolInfo null.
            if (Account.Type == 0)
            {
                //如果是学校账户
                AccountSchoolInfo = OnAccountGetSchoolInfoHandler(Account);
            }

        }

        #endregion

        #region 账户相关

        private ModelAccountInfo _Account;

        /// <summary>
        /// 当前登录信息账户
        /// </summary>
        public ModelAccountInfo Account
        {
            get
            {
                return _Account;
            }
            // Assigning Account does not refresh the region or school info. That happens only in
            // SetCurrentYear.
            set
            {
                _Account = value;
            }
        }

        private ModelRegionInfo _AccountRegionInfo;
        /// <summary>
        /// 当前登录账户的地区信息
        /// </summary>
        public ModelRegionInfo AccountRegionInfo
        {
            get { return _AccountRegionInfo; }
            private set { _AccountRegionInfo = value; }
        }

        private ModelSchoolInfo _AccountSchoolInfo;
        /// <summary>
        /// 当前登录账户的学校信息
        /// </summary>
        public ModelSchoolInfo AccountSchoolInfo
        {
            get { return _AccountSchoolInfo; }
            private set { _AccountSchoolInfo = value; }
        }

        /// <summary>
        /// 触发账户或菜单切换
        /// </summary>
        /// <param name="newAccountInfo"></param>
        public void SwitchAccount(ModelAccountInfo newAccountInfo)
        {
            // Only raises the event and does not assign Account. Subscribers do whatever the
            // switch requires.
            if (OnAccountInfoSwitchHandler != null)
            {
                OnAccountInfoSwitchHandler(newAccountInfo);
            }
        }

        /// <summary>
        /// 触发登录
        /// </summary>
        public void Login()
        {
            if (OnLogin != null)
            {
                OnLogin();
            }
        }

        /// <summary>
        /// The settings folder of the current year, where its table mappings and setting workbooks
        /// stand (JTable/{year}/ beside the program, as ReporterConfigratrue reads them); the 2017
        /// formula palette reads Formula/setting_formula.xlsx from it.
        /// </summary>
        public string CurrentYearConfigPath
        {
            // For year 2017 this gives {program folder}\JTable\2017.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JTable", CurrentYear.ToString()); }
        }

        private string _TemporaryFolder;

        private string _JTableTemporaryFolder;

        /// <summary>
        /// 当前程序临时文件夹
        /// </summary>
        public string TemporaryFolder
        {
            get
            {
                // The path under the roaming AppData folder is built once.
                if (string.IsNullOrEmpty(_TemporaryFolder))
                {
                    _TemporaryFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Beldevo.JYJF");
                    _JTableTemporaryFolder = Path.Combine(_TemporaryFolder, "jTable");
                }

                // The jTable subfolder is checked on every read and created if missing.
                // CreateDirectory also creates the parent folder.
                if (!Directory.Exists(_JTableTemporaryFolder))
                {
                    Directory.CreateDirectory(_JTableTemporaryFolder);
                }
                return _TemporaryFolder;
            }
        }

        private string _CodePackageFolder;

        /// <summary>
        /// 数据代码文件夹
        /// </summary>
        public string CodePackageFolder
        {
            get
            {
                // A non-empty value given through the setter is returned as-is, and that folder is
                // neither created nor hidden. The default folder is created and marked hidden only
                // on the first read when it does not exist.
                if (string.IsNullOrEmpty(_CodePackageFolder))
                {
                    _CodePackageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
                    if (!Directory.Exists(_CodePackageFolder))
                    {
                        Directory.CreateDirectory(_CodePackageFolder);
                        DirectoryInfo dir = new DirectoryInfo(_CodePackageFolder);
                        dir.Attributes = dir.Attributes | FileAttributes.Hidden;
                    }
                }
                return _CodePackageFolder;
            }
            set { _CodePackageFolder = value; }
        }

        public string Company
        {
            get { return _Company; }
        }

        public string ProtectName
        {
            get { return _ProductName; }
        }

        public string Version
        {
            get { return _Version; }
        }


        private bool _IsJ3J4J5Only = false;
        /// <summary>
        /// 当前菜单是不是J3/J4/J5表格整套
        /// </summary>
        public bool IsJ3J4J5Only
        {
            get { return _IsJ3J4J5Only; }
        }

        #endregion


        #region Implement INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name.
        /// </summary>
        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region 请求新打开模块
        public event Action<string> OnShowModuleHandler;
        /// <summary>
        /// 请求其它模块
        /// </summary>
        /// <param name="module"></param>
        public void ShowModule(string module)
        {
            // With no subscriber, the request for the module is silently ignored.
            if (OnShowModuleHandler != null)
            {
                OnShowModuleHandler(module);
            }
        }
        #endregion

        #region 刷新账户数据
        /// <summary>
        /// 刷新账户数据
        /// </summary>
        public event Action<object> OnRefreshAccountInformationHandler;

        /// <summary>
        /// The argument is optional and null by default. Its meaning is left to the subscriber.
        /// </summary>
        public void RefreshAccountInformation(object arg = null)
        {
            if (OnRefreshAccountInformationHandler != null)
            {
                OnRefreshAccountInformationHandler(arg);
            }
        }
        #endregion
    }
}
