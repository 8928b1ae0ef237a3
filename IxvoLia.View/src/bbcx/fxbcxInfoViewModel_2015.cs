/*
 * Holds the query parameters for an analysis-table lookup: the region code and name, the chosen
 * table, and three level flags (省级/市级/县级) with their enabled states. Setting DQDM asks the IDALZb
 * data layer for the region's level. It then sets which level boxes are enabled and checked,
 * recomputes whether the 中央/其他收入 option is visible, and raises ProcessFXBTableNameListHandler so
 * the host can relabel table titles. The view fills the table fields through its setters. The OK
 * command validates them and raises FXBCXInforOKCmdHandler with the region, table name, an
 * extracted schdif code, the second title and the three flags, while the other buttons only raise
 * events for the hosting views to act on.
 */
using System;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.Model;
using System.Windows;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess;
using System.Text.RegularExpressions;

namespace IxvoLia.View.bbcx
{
    public class fxbcxInfoViewModel_2015:ViewModelBaseWithCommand
    {
        #region 字段
        private string _DefaultDQDM;
        private string _DQDM;
        private string _DQMC;
        private string _FXBSelectData;//分析表表号
        private string _FXBMC;//分析表名称
        private bool _ShengjiEnable;//省级启用
        private bool _ShijiEnable;//市级启用
        private bool _XianjiEnable;//县级启用
        private bool _ShengjiCheck;
        private bool _ShijiCheck;
        private bool _XianjiCheck;
        private string _TableName;
        private string _currentName=string.Empty;
        /// <summary>
        /// Level returned by GetLevelNum for the current DQDM. It is -2 until DQDM is first set, so
        /// currentName alone cannot show the 中央/其他收入 option before a region has been resolved.
        /// </summary>
        private int DQLevel = -2;
        //是否包含中央、其他收入
        private bool _IsZhongYangQiTaShouRuChecked;
        /// <summary>
        /// Starts collapsed. It is shown only when the level is -1 and currentName is non-empty.
        /// </summary>
        private Visibility _ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Collapsed;
        #endregion

        #region 属性
        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                RaisePropertyChanged("DefaultDQDM");
            }
        }
        /// <summary>
        /// Changing the name only recomputes the option's visibility (level -1 and a non-empty
        /// name) and raises no change notification of its own. The DQDM setter checks the same
        /// pair, so the option ends up correct whichever of the two is set last.
        /// </summary>
        public string currentName
        {
            get { return _currentName; }
            set
            {
                _currentName = value;
                if (!string.IsNullOrEmpty(value) &&DQLevel==-1)
                {
                    ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Visible;
                }
                else
                {
                    ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set 
            { 
                _DQDM = value;
                //地区代码有效时 控制省级 市级 县级是否可以编辑
                ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Collapsed;
                // The level is fetched from the data layer on every assignment, even when the code
                // is unchanged.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                // Levels 0 and -1 open all three boxes with 省级 preselected. Level 1 locks 省级 and
                // preselects 市级, and level 2 leaves only 县级. Any other value disables and unchecks
                // all three, so CheckData then stops with 级次未选择.
                if (DQLevel == 0||DQLevel==-1)
                {
                    ShengjiEnable = true;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = true;
                    ShijiCheck = false;
                    XianjiCheck = false;
                    if (DQLevel == -1)
                    {
                        if (!string.IsNullOrEmpty(currentName))
                        {
                            ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            ZhongYangQiTaShouRuVisible = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
                else if (DQLevel == 1)
                {
                    ShengjiEnable = false;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = true;
                    XianjiCheck = false;
                }
                else if (DQLevel == 2)
                {
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = true;
                }
                else
                {
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = false;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                // Fires before the DQDM change notification and passes the new code so the host
                // can relabel the table list; for example, "00" strips the (地方) suffix.
                if (ProcessFXBTableNameListHandler != null)
                {
                    ProcessFXBTableNameListHandler.Invoke(_DQDM);
                }
                RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value;
            RaisePropertyChanged("DQMC");
            }
        }
        
        /// <summary>
        /// 分析表表号
        /// </summary>
        public string FXBSelectData
        {
            get { return _FXBSelectData; }
            set {
                _FXBSelectData = value;
                RaisePropertyChanged("FXBSelectData");
            }
        }
        
        /// <summary>
        /// 分析表名称
        /// </summary>
        public string FXBMC
        {
            get { return _FXBMC; }
            set { _FXBMC = value;
            RaisePropertyChanged("FXBMC");
            }
        }

        /// <summary>
        /// 省级启用
        /// </summary>
        public bool ShengjiEnable
        {
            get { return _ShengjiEnable; }
            set {
                _ShengjiEnable = value;
                RaisePropertyChanged("ShengjiEnable");
            }
        }
        
        /// <summary>
        /// 市级启用
        /// </summary>
        public bool ShijiEnable
        {
            get { return _ShijiEnable; }
            set {
                _ShijiEnable = value;
                RaisePropertyChanged("ShijiEnable");
            }
        }
        
        /// <summary>
        /// 县级启用
        /// </summary>
        public bool XianjiEnable
        {
            get { return _XianjiEnable; }
            set { 
                _XianjiEnable = value;
                RaisePropertyChanged("XianjiEnable");
            }
        }
        
        /// <summary>
        /// 省级
        /// </summary>
        public bool ShengjiCheck
        {
            get { return _ShengjiCheck; }
            set { 
                _ShengjiCheck = value;
                RaisePropertyChanged("ShengjiCheck");
            }
        }
       
        /// <summary>
        /// 市级
        /// </summary>
        public bool ShijiCheck
        {
            get { return _ShijiCheck; }
            set {
                _ShijiCheck = value;
                RaisePropertyChanged("ShijiCheck");
            }
        }
      
        /// <summary>
        /// 县级
        /// </summary>
        public bool XianjiCheck
        {
            get { return _XianjiCheck; }
            set {
                _XianjiCheck = value;
                RaisePropertyChanged("XianjiCheck");
            }
        }

        /// <summary>
        /// 分析表数据库表名
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            // Raises no change notification. It is filled in code when a table is selected and is
            // read by CheckData.
            set { _TableName = value; }
        }

        public Visibility ZhongYangQiTaShouRuVisible
        {
            get { return _ZhongYangQiTaShouRuVisible; }
            set { 
                _ZhongYangQiTaShouRuVisible = value;
                RaisePropertyChanged("ZhongYangQiTaShouRuVisible");
                // Any value other than Visible also clears the checkbox, so a hidden option never
                // stays selected.
                if (_ZhongYangQiTaShouRuVisible != Visibility.Visible)
                {
                    IsZhongYangQiTaShouRuChecked = false;
                }
            }
        }

        /// <summary>
        /// 是否包含中央、其他收入
        /// </summary>
        public bool IsZhongYangQiTaShouRuChecked
        {
            get { return _IsZhongYangQiTaShouRuChecked; }
            set { _IsZhongYangQiTaShouRuChecked = value;
            RaisePropertyChanged("IsZhongYangQiTaShouRuChecked");
            }
        }
        
        /// <summary>
        /// 选中的分析表
        /// </summary>
        private ModelFXBInfo _SelectedFXBinfor;
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            // Set by the view when a list row is picked. The OK command reads TableName, BIAOTI2,
            // TableNameEX and IsLeafNode from this object, not from the separate string
            // properties.
            set { _SelectedFXBinfor = value; }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 按钮---选择地区
        /// </summary>
        private RelayCommand _AreaListCmd;
        public RelayCommand AreaListCmd
        {
            get { return _AreaListCmd; }
            set { _AreaListCmd = value; }
        }

        /// <summary>
        /// 按钮---选择分析表
        /// </summary>
        private RelayCommand _FXBSelectCmd;
        public RelayCommand FXBSelectCmd
        {
            get { return _FXBSelectCmd; }
            set { _FXBSelectCmd = value; }
        }
        
        /// <summary>
        /// 按钮---分析表参照---确定
        /// </summary>
        private RelayCommand _FXBCXInforOKCmd;
        public RelayCommand FXBCXInforOKCmd
        {
            get { return _FXBCXInforOKCmd; }
            set { _FXBCXInforOKCmd = value; }
        }
       
        /// <summary>
        /// 按钮---分析表参照---取消
        /// </summary>
        private RelayCommand _FXBCXInforNoCmd;
        public RelayCommand FXBCXInforNoCmd
        {
            get { return _FXBCXInforNoCmd; }
            set { _FXBCXInforNoCmd = value; }
        }
        #endregion

        #region 事件
        public event Action<string> AreaListCmdHandler;
        public event Action FXBSelectCmdHandler;
        /// <summary>
        /// A plain delegate field rather than an event, so outside code can also invoke or
        /// overwrite it. The arguments are region code, table name, schdif, second title, then the
        /// 省/市/县 flags.
        /// </summary>
        public Action<string, string, string,string,bool,bool,bool> FXBCXInforOKCmdHandler;
        public event Action FXBCXInforNoCmdHandler;
        /// <summary>
        /// Raised from the DQDM setter with the new code each time DQDM is assigned.
        /// </summary>
        public event Action<string> ProcessFXBTableNameListHandler;
        #endregion

        #region 构造函数
        public fxbcxInfoViewModel_2015()
        {
            AreaListCmd = new RelayCommand(AreaListCmdExecute);
            FXBSelectCmd = new RelayCommand(FXBSelectCmdExecute);
            FXBCXInforOKCmd = new RelayCommand(FXBCXInforOKCmdExecute);
            FXBCXInforNoCmd = new RelayCommand(FXBCXInforNoCmdExecute);
        }
        #endregion

        #region 方法
        /// <summary>
        /// Clears the level boxes, then assigns the logged-in account's region code if there is
        /// one, which reruns the level logic and re-enables the boxes. With no account, all three
        /// boxes stay disabled and unchecked. The table fields are blanked afterwards, while DQMC
        /// is left as it was.
        /// </summary>
        public void InitData()
        {
            ShengjiEnable = false;
            XianjiEnable = false;
            ShijiEnable = false;
            ShengjiCheck = false;
            ShijiCheck = false;
            XianjiCheck = false;
            if (UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }
            FXBSelectData = string.Empty;
            FXBMC = string.Empty;
            TableName = string.Empty;
            SelectedFXBinfor = null;
        }
        /// <summary>
        /// Checks only the region code, the region name and that at least one level is ticked, not
        /// the table fields. Whitespace-only text counts as empty, and the first failure shows a
        /// message and returns false.
        /// </summary>
        public bool fxbcxInfoCheck()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!ShengjiCheck && !ShijiCheck && !XianjiCheck)
            {
                MessageBox.Show("级次未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Checks, in order, region code, region name, table number, table name, database table
        /// name and level choice. Trimmed-empty text fails, and only the first failing check is
        /// reported.
        /// </summary>
        private bool CheckData()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (FXBSelectData == null || FXBSelectData.Trim().Length == 0)
            {
                MessageBox.Show("分析表表号为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (FXBMC == null || FXBMC.Trim().Length == 0)
            {
                MessageBox.Show("分析表名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (TableName == null || TableName.Trim().Length == 0)
            {
                MessageBox.Show("分析表数据库名为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!ShengjiCheck && !ShijiCheck && !XianjiCheck)
            {
                MessageBox.Show("级次未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Public entry into the same path as the OK button. The hosting view uses it for the
        /// list's present command.
        /// </summary>
        public void OnOkFXB()
        {
            FXBCXInforOKCmdExecute();
        }
        #endregion

        #region 命令执行
        private void FXBCXInforOKCmdExecute()
        {
            // A missing selection shows a message, but a non-leaf selection returns silently and
            // raises nothing.
            if (SelectedFXBinfor == null)
            {
                MessageBox.Show("请选择分析表!","提示",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                return;
            }
            if (!SelectedFXBinfor.IsLeafNode)
            {
                return;
            }
            // Nothing is raised when validation fails or when no handler is attached.
            if (CheckData())
            {
                if (FXBCXInforOKCmdHandler != null)
                {
                    string DBname = SelectedFXBinfor.TableName;
                    string schdif = string.Empty;
                    string biaoti2 = string.Empty;
                    // Only tables whose name starts with F5, F7 or F9, in any letter case, pass
                    // the second title and schdif. For all other tables both stay empty strings.
                    if (SelectedFXBinfor.TableName.StartsWith("F5", StringComparison.OrdinalIgnoreCase)||
                        SelectedFXBinfor.TableName.StartsWith("F7", StringComparison.OrdinalIgnoreCase)||
                        SelectedFXBinfor.TableName.StartsWith("F9", StringComparison.OrdinalIgnoreCase))
                    {
                        biaoti2 = SelectedFXBinfor.BIAOTI2;
                        // Takes the first run of digits, underscore, digits in TableNameEX; for
                        // example, "X12_34Y" yields "12_34". With no match, schdif stays empty.
                        Match match=schooldifRegex.Match(SelectedFXBinfor.TableNameEX);
                        if (match!=null&&match.Groups.Count > 1)
                        {
                            schdif = match.Groups[1].Value;
                        }
                    }
                    // The argument order is region, table, schdif, second title; the view reorders
                    // these before passing them on.
                    FXBCXInforOKCmdHandler.Invoke(DQDM, DBname, schdif, biaoti2, ShengjiCheck, ShijiCheck, XianjiCheck);
                }
            }
        }

        private void FXBCXInforNoCmdExecute()
        {
            if (FXBCXInforNoCmdHandler != null)
            {
                FXBCXInforNoCmdHandler.Invoke();
            }
        }

        private void FXBSelectCmdExecute()
        {
            if (FXBSelectCmdHandler != null)
            {
                FXBSelectCmdHandler.Invoke();
            }
        }

        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                // Passes the logged-in account's region code as the root for the picker, not the
                // current DQDM.
                AreaListCmdHandler.Invoke(UserContext.Instance.Account.DQDM);
            }
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Shared by all instances. Group 1 captures the whole digits_underscore_digits run.
        /// </summary>
        private static Regex schooldifRegex = new Regex(@"(\d+_\d+)");
        #endregion
    }
}
