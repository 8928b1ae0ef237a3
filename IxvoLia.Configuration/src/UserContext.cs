/*
 * Holds process-wide session state in one lazily created instance: settings read from setting.ini,
 * data source options, the access year, and the account with its region and school info. Host code
 * plugs in through events. SetCurrentYear asks subscribers of the lookup events for the account's
 * region and school, and Login, SwitchAccount, ShowModule and RefreshAccountInformation just
 * forward to their subscribers. Account must be set before SetCurrentYear. The path properties
 * create their folders on first read.
 */
using System;
using System.ComponentModel;
using System.IO;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using System.Windows;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace IxvoLia.Configuration
{
    public class UserContext : INotifyPropertyChanged
    {
        /// <summary>
        /// The account kinds Account.Type holds (an sbyte, so constants of it): SchAdmin is the school
        /// account, 0 (AccountTypeOptions.School), the one that carries its unit's DWDM and DWMC.
        /// </summary>
        public static class UserType
        {
            public const sbyte SchAdmin = 0;
        }

        #region 属性定义

        private ConfigReader _AppSetting;

        private static UserContext _instanse;

        /// <summary>
        /// 数据源
        /// </summary>
        private DataBaseOptions _DataBaseOption;
        /// <summary>
        /// Stays 2016 until SetCurrentYear runs, so MenuHelper reads config/2016/Menu.config and
        /// CurrentYearConfigPath points at JTable/2016 by default.
        /// </summary>
        private int _CurrentYear = 2016;

        /// <summary>
        /// 账户信息
        /// </summary>
        private ModelAccountInfo _Account;

        /// <summary>
        /// 账户地区信息
        /// </summary>
        private ModelRegionInfo _AccountRegionInfo;
        /// <summary>
        /// 账户学校信息
        /// </summary>
        private ModelSchoolInfo _AccountSchoolInfo;

        /// <summary>
        /// 临时文件夹
        /// </summary>
        private string _TemporaryFolder;
        /// <summary>
        /// Filled only by the TemporaryFolder getter, as the jTable subfolder of the temporary
        /// folder.
        /// </summary>
        private string _JTableTemporaryFolder;//J表临时文件夹

        /// <summary>
        /// 编码包文件夹
        /// </summary>
        private string _CodePackageFolder;

        /// <summary>
        /// 公司
        /// </summary>
        private string _Company = "示例电子有限公司";
        /// <summary>
        /// 产品名称
        /// </summary>
        private string _ProductName = "全国教育经费统计年报系统";
        /// <summary>
        /// 版本
        /// </summary>
        private string _Version = "2.0.0.0";

        /// <summary>
        /// 数据库版本
        /// </summary>
        private string _DBVersion = "0.0";

        private bool _IsJ3J4J5Only = false;

        #endregion

        #region 构造

        /// <summary>
        /// Private so Instance is the only way in; setting.ini beside the program is loaded on the
        /// first access of Instance.
        /// </summary>
        private UserContext()
        {    
            AppSetting = new ConfigReader();
            AppSetting.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini"));
        }

        public static UserContext Instance
        {
            get
            {
                // Created on first access; every later call returns the same object.
                if (_instanse == null)
                {
                    _instanse = new UserContext();
                }
                return _instanse;
            }
        }

        #endregion

        #region 配置信息

        public ConfigReader AppSetting
        {
            get
            {
                return _AppSetting;
            }
            set
            {
                _AppSetting = value;
            }
        }

        #endregion

        #region 数据库连接选项

        /// <summary>
        /// 数据连接选项
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            get
            {
                return _DataBaseOption;
            }
            private set
            {
                _DataBaseOption = value;
            }
        }

        public void SetDataBaseOption(DataBaseOptions databaseOption)
        {
            DataBaseOption = databaseOption;
        }

        #endregion
        #region 年份
        /// <summary>
        /// The settings folder of the current year (JTable/{year}/ beside the program, as in Beldevo.Configuration);
        /// the 2017 views read their setting workbooks (jsdr, Z tables) from it.
        /// </summary>
        public string CurrentYearConfigPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JTable", CurrentYear.ToString()); }
        }

        /// <summary>
        /// 访问年份。如果需要设置访问年份，参考代码如下：
        ///             UserContext.Instance.SetCurrentYear(2010);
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
                // Raises PropertyChanged with "CurrentYear" so bound views refresh; it is the only
                // property here that notifies.
                Notify("CurrentYear");
            }
        }

        public void SetCurrentYear(int year)
        {
            // The year is stored and notified before the Account check, so the exception still
            // leaves the new year in place.
            CurrentYear = year;
            if (Account == null)
            {
                throw new InvalidOperationException("设置年份前请先设置Account，只有当Account确定后才能确定年份");
            }
            // Both are cleared first, so a non-school account does not keep a previous school, and
            // a throwing handler leaves null rather than old values.
            AccountRegionInfo = null;
            AccountSchoolInfo = null;
            // The event is invoked directly, so a subscriber must be attached; with several
            // subscribers, only the last one's return value is kept.
            AccountRegionInfo = OnAccountGetRegionInfoHandler(Account);
            // Only 학교 accounts get school info; for other types AccountSchoolInfo stays null.
            if (Account.Type == EnumUserRoleType.학교)
            {
                AccountSchoolInfo = OnAccountGetSchoolInfoHandler(Account);
            }
        }
        #endregion 

        #region 账户信息
        public event Func<ModelAccountInfo, ModelRegionInfo> OnAccountGetRegionInfoHandler;
        public event Func<ModelAccountInfo, ModelSchoolInfo> OnAccountGetSchoolInfoHandler;

        public ModelAccountInfo Account
        {
            get
            {
                return _Account;
            }
            set
            {
                // Assigning Account neither refreshes region and school info nor raises
                // PropertyChanged; call SetCurrentYear afterwards to resolve them.
                _Account = value;
            }
        }

        public ModelRegionInfo AccountRegionInfo
        {
            get
            {
                return _AccountRegionInfo;
            }
            private set
            {
                _AccountRegionInfo = value;
            }
        }

        public ModelSchoolInfo AccountSchoolInfo
        {
            get
            {
                return _AccountSchoolInfo;
            }
            private set
            {
                _AccountSchoolInfo = value;
            }
        }

        public event Action<ModelAccountInfo> OnAccountInfoSwitchHandler;
        /// <summary>
        /// 切换账户
        /// </summary>
        /// <param name="newAccountInfo">新账户信息</param>
        public void SwitchAccount(ModelAccountInfo newAccountInfo)
        {
            // Does not change Account itself; subscribers do the switching, and with none attached
            // nothing happens.
            if (OnAccountInfoSwitchHandler != null)
                OnAccountInfoSwitchHandler(newAccountInfo);
        }
        #endregion

        #region 全局对象
        public event Action OnLogin;
        public void Login()
        {
            // Only signals subscribers; with none attached the call does nothing.
            if (OnLogin != null)
                OnLogin();
        }
        #endregion

        #region 路径信息
        /// <summary>
        /// 临时文件夹
        /// </summary>
        public string TemporaryFolder
        {
            get
            {
                // The paths are computed once under AppData. The jTable folder is checked on every
                // read and recreated if deleted, and CreateDirectory also creates the parent
                // folder.
                if (string.IsNullOrEmpty(_TemporaryFolder))
                {
                    _TemporaryFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IxvoLia.JYJF");
                    _JTableTemporaryFolder = Path.Combine(_TemporaryFolder, "jTable");
                }
                if (!Directory.Exists(_JTableTemporaryFolder))
                {
                    Directory.CreateDirectory(_JTableTemporaryFolder);
                }
                return _TemporaryFolder;
            }
        }

        /// <summary>
        /// 编码包文件夹
        /// </summary>
        public string CodePackageFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_CodePackageFolder))
                {
                    // The folder is created and marked Hidden only when it is missing, by OR-ing
                    // the flag into its existing attributes; a folder that already exists is left
                    // as it is.
                    _CodePackageFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
                    if (!Directory.Exists(_CodePackageFolder))
                    {
                        Directory.CreateDirectory(_CodePackageFolder);
                        DirectoryInfo copyFeatureFolder = new DirectoryInfo(_CodePackageFolder);
                        copyFeatureFolder.Attributes = (copyFeatureFolder.Attributes | FileAttributes.Hidden);
                    }
                }
                return _CodePackageFolder;
            }
            set
            {
                // A non-empty value set here is returned as is, without creating the folder,
                // because the getter skips its block.
                _CodePackageFolder = value;
            }
        }
        #endregion

        #region 系统信息
        /// <summary>
        /// 公司
        /// </summary>
        public string Company
        {
            get { return _Company; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProtectName
        {
            // Returns the product name, despite the property name.
            get { return _ProductName; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get { return _Version; }
        }

        /// <summary>
        /// 数据库版本
        /// </summary>
        public string DBVersion
        {
            get
            {
                return _DBVersion;
            }
        }

        /// <summary>
        /// 只录入J3,J4,J5
        /// </summary>
        public bool IsJ3J4J5Only
        {
            get
            {
                return _IsJ3J4J5Only;
            }
        }

        /// <summary>
        /// 与上年数据对比的设置（上年数据库），对比与批注时使用
        /// </summary>
        public ModelComparedSetting ComparSetting { get; set; }
        #endregion

        #region 属性更改事件


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Sends the property name to PropertyChanged listeners; does nothing when none are
        /// attached.
        /// </summary>
        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region 模块跳转设置
        public event Action<string> OnShowModuleHandler;

        /// <summary>
        /// 显示模块。应用场景：当前模块报错，需要跳转到其他模块。
        ///             参考代码：UserContext.Instance.ShowModule("1a1100");
        /// </summary>
        /// <param name="module">模块代码</param>
        public void ShowModule(string module)
        {
            // Module switching is left to the host; without a subscriber the request is ignored.
            if (OnShowModuleHandler != null)
                OnShowModuleHandler(module);
           
        }
        #endregion

        public event Action<object> OnRefreshAccountInformationHandler;

        /// <summary>
        /// arg defaults to null and is passed to subscribers unchanged.
        /// </summary>
        public void RefreshAccountInformation(object arg = null)
        {
            if (OnRefreshAccountInformationHandler != null)
            {
                OnRefreshAccountInformationHandler(arg);
            }
        }
    }
}
