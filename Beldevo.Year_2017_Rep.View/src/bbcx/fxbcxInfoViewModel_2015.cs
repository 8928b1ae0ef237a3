/*
 * Backs a dialog that creates a new analysis table from a selected report entry. Setting DQDM
 * looks up the area's level through IDALZb. That level decides which of the three level checkboxes
 * are enabled and ticked, and whether the central "other income" option is visible. The setter
 * then raises ProcessFXBTableNameListHandler so the host can reload table names. The four commands
 * only forward to events or delegates. The OK path validates the fields, derives a school id and
 * name from the selected entry's table names, and hands everything to FXBCXInforOKCmdHandler.
 * currentName and DQDM each recompute the option's visibility from the other's state, so the
 * result is the same whichever is set first.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.Model;
using IxvoLia.Module;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System.Text.RegularExpressions;
namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /*
     * 分析表出新增页面
     * <summary>
     * 功能：添加报表资料中报表成新报表
     * </summary> 
     */

    public class fxbcxInfoViewModel_2015 : ViewModelBaseWithCommand
    {
        public fxbcxInfoViewModel_2015()
        {
            // Each command calls a private method that only raises the matching handler, so a
            // command does nothing until the host subscribes.
            this.AreaListCmd = new RelayCommand(AreaListCmdExecute);
            this.FXBSelectCmd = new RelayCommand(FXBSelectCmdExecute);
            this.FXBCXInforOKCmd = new RelayCommand(FXBCXInforOKCmdExecute);
            this.FXBCXInforNoCmd = new RelayCommand(FXBCXInforNoCmdExecute);

        }


        #region private attr

        private string _DefaultDQDM;
        private string _DQDM;
        private string _DQMC;
        private string _FXBSelectData;
        private string _FXBMC;
        private bool _ShengjiEnable;
        private bool _ShijiEnable;
        private bool _XianjiEnable;
        private bool _ShengjiCheck;
        private bool _ShijiCheck;
        private bool _XianjiCheck;
        private string _TableName;
        private string _currentName = string.Empty;
        /// <summary>
        /// Starts at -2, which matches none of the 0, -1, 1 or 2 cases, so the "other income"
        /// option stays hidden until DQDM has been set at least once.
        /// </summary>
        int DQLevel = -2;
        bool _IsZhongYangQiTaShouRuChecked;
        IxvoLia.Model.ModelFXBInfo _SelectedFXBinfor;

        #endregion

        #region public attr
        public string DefaultDQDM
        {
            get
            {
                return _DefaultDQDM;
            }
            set
            {
                _DefaultDQDM = value;
                RaisePropertyChanged("DefaultDQDM");
            }
        }

        public string currentName
        {
            get { return _currentName; }
            // The option is shown only when the name is non-empty and the stored level is -1. For
            // example, "abc" with DQLevel 1 gives Collapsed. This setter raises no change
            // notification for currentName itself.
            set
            {
                _currentName = value;
                if (!String.IsNullOrEmpty(value) && DQLevel == -1)
                {
                    ZhongYangQiTaShouRuVisible = Visibility.Visible;
                }
                else
                {
                    ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Captures the first digits_underscore_digits run. For an input of "x12_34_5", group 1 is
        /// "12_34".
        /// </summary>
        private static System.Text.RegularExpressions.Regex schooldifRegex = new System.Text.RegularExpressions.Regex(@"(\d+_\d+)");
        /// <summary>
        /// Captures three digit groups instead. For "x12_34_5", group 1 is "12_34_5".
        /// </summary>
        private static System.Text.RegularExpressions.Regex schooldifRegex2 = new System.Text.RegularExpressions.Regex(@"(\d+_\d+_\d+)");
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
                // Resetting to Collapsed first also clears IsZhongYangQiTaShouRuChecked through
                // that property's setter, so a tick left over from the previous area never carries
                // over.
                ZhongYangQiTaShouRuVisible = Visibility.Collapsed;

                // The data-access object is resolved on every assignment, and its GetLevelNum
                // result decides all the flags below.
                IDALZb ZbinforDAL = DALResolver.Instance.Resolve<IDALZb>();

                DQLevel = ZbinforDAL.GetLevelNum(DQDM);

                // Levels 0 and -1 enable all three checkboxes. Level 1 disables Shengji, level 2
                // leaves only Xianji enabled, and any other value disables and unticks all three.
                // Every recognised level ticks only Xianji by default.
                if (DQLevel == 0 || DQLevel == -1)
                {
                    this.ShengjiEnable = true;
                    this.ShijiEnable = true;
                    this.XianjiEnable = true;
                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = true;
                    //<------------------多方央对接逻辑判断 开始
                    if (DQLevel == -1)
                    {
                        // Only level -1 can show the option, and only when currentName is already
                        // non-empty.
                        if (!String.IsNullOrEmpty(currentName))
                        {
                            ZhongYangQiTaShouRuVisible = Visibility.Visible;
                        }
                        else
                        {
                            ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                        }

                    }
                    //------------------>多方央对接逻辑判断 结束
                }
                else if (DQLevel == 1)
                {
                    this.ShengjiEnable = false;
                    this.ShijiEnable = true;
                    this.XianjiEnable = true;
                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = true;
                }
                else if (DQLevel == 2)
                {
                    this.ShengjiEnable = false;
                    this.ShijiEnable = false;
                    this.XianjiEnable = true;
                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = true;
                }
                else
                {
                    this.ShengjiEnable = false;
                    this.ShijiEnable = false;
                    this.XianjiEnable = false;
                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = false;
                }
                // Subscribers are notified with the new code after the level flags are settled but
                // before the DQDM change notification is raised.
                if (ProcessFXBTableNameListHandler != null)
                {
                    ProcessFXBTableNameListHandler(_DQDM);
                }
                RaisePropertyChanged("DQDM");
            }
        }
        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        public string FXBSelectData
        {
            get
            {
                return _FXBSelectData;
            }
            set
            {
                _FXBSelectData = value;
                RaisePropertyChanged("FXBSelectData");
            }
        }

        public string FXBMC
        {
            get
            {
                return _FXBMC;
            }
            set
            {
                _FXBMC = value;
                RaisePropertyChanged("FXBMC");
            }
        }

        public bool ShengjiEnable
        {
            get { return _ShengjiEnable; }
            set { _ShengjiEnable = value; RaisePropertyChanged("ShengjiEnable"); }
        }
        public bool ShijiEnable
        {
            get { return _ShijiEnable; }
            set { _ShijiEnable = value; RaisePropertyChanged("ShijiEnable"); }
        }
        public bool XianjiEnable
        {
            get { return _XianjiEnable; }
            set { _XianjiEnable = value; RaisePropertyChanged("XianjiEnable"); }
        }
        public bool ShengjiCheck
        {
            get { return _ShengjiCheck; }
            set { _ShengjiCheck = value; RaisePropertyChanged("ShengjiCheck"); }
        }
        public bool ShijiCheck
        {
            get { return _ShijiCheck; }
            set { _ShijiCheck = value; RaisePropertyChanged("ShijiCheck"); }
        }
        public bool XianjiCheck
        {
            get { return _XianjiCheck; }
            set { _XianjiCheck = value; RaisePropertyChanged("XianjiCheck"); }
        }

        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                // No change notification is raised here, so a bound view will not refresh when
                // code assigns this.
                _TableName = value;
            }
        }

        //<--------------中央报送其他收入是否可见

        Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
        public Visibility ZhongYangQiTaShouRuVisible
        {
            get
            {
                return _ZhongYangQiTaShouRuVisible;
            }
            set
            {
                _ZhongYangQiTaShouRuVisible = value;
                RaisePropertyChanged("ZhongYangQiTaShouRuVisible");
                // Any non-Visible value clears the tick, so the option can never stay checked
                // while hidden.
                if (_ZhongYangQiTaShouRuVisible != Visibility.Visible)
                {
                    IsZhongYangQiTaShouRuChecked = false;
                }
            }
        }
        //------>

        #region 分略表
        /// <summary>
        /// 分略表
        /// </summary>
        public bool IsZhongYangQiTaShouRuChecked
        {
            get { return _IsZhongYangQiTaShouRuChecked; }
            set
            {
                _IsZhongYangQiTaShouRuChecked = value;
                RaisePropertyChanged("IsZhongYangQiTaShouRuChecked");
            }
        }

        public IxvoLia.Model.ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                // This is set by the host or by InitData, and no notification is raised.
                _SelectedFXBinfor = value;
            }
        }
        #endregion
        #endregion

        #region Command

        public RelayCommand AreaListCmd { get; set; }
        public RelayCommand FXBSelectCmd { get; set; }
        public RelayCommand FXBCXInforOKCmd { get; set; }
        public RelayCommand FXBCXInforNoCmd { get; set; }
        #endregion

        #region Handler
        public event Action<string> AreaListCmdHandler;
        public event Action FXBSelectCmdHandler;
        /// <summary>
        /// This is a plain public delegate field rather than an event, so a host can replace it by
        /// assignment. Its arguments are, in order: area code, table name, school id, school name,
        /// then the three level ticks.
        /// </summary>
        public Action<string, string, string, string, bool, bool, bool> FXBCXInforOKCmdHandler;
        public event Action FXBCXInforNoCmdHandler;

        //<---------    初始化分析表表名
        public event Action<string> ProcessFXBTableNameListHandler;
        //--------->
        #endregion


        public void InitData()
        {
            // The flags are cleared first. If an account exists, assigning DQDM immediately
            // recomputes them from its level. Without an account, they stay false and DQDM keeps
            // its previous value.
            this.ShengjiEnable = false;
            this.XianjiEnable = false;
            this.ShijiEnable = false;
            this.ShengjiCheck = false;
            this.ShijiCheck = false;
            this.XianjiCheck = false;
            if (UserContext.Instance.Account != null)
            {
                this.DQDM = UserContext.Instance.Account.DQDM;
            }
            // The selection fields and the chosen entry are cleared last, so the OK path will stop
            // at "请选择分析表!" until a new entry is picked.
            this.FXBSelectData = string.Empty;
            this.FXBMC = string.Empty;
            this.TableName = string.Empty;
            this.SelectedFXBinfor = null;
        }

        /// <summary>
        /// This is a lighter check than CheckData: it requires only the area code, the area name
        /// and at least one level tick. The first failing rule shows its message and returns false.
        /// </summary>
        public bool fxbcxInfoCheck()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {

                // Dispatcher.Invoke runs the message box synchronously on the UI thread, so the
                // method returns false only after the user closes it.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }

            if (DQMC == null || DQMC.Trim().Length == 0)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }
            if (!this.ShengjiCheck && !this.ShijiCheck && !this.XianjiCheck)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "级次未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }
            return true;
        }

        /// <summary>
        /// The checks run in a fixed order: code, name, table number, table name, database name,
        /// then the levels. Only the first failure is reported, so the user fixes one field at a
        /// time.
        /// </summary>
        private bool CheckData()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }

            if (DQMC == null || DQMC.Trim().Length == 0)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }

            if (FXBSelectData == null || FXBSelectData.Trim().Length == 0)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表表号为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }

            if (FXBMC == null || FXBMC.Trim().Length == 0)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }
            // TableName must be filled here even though the OK path takes the table name from
            // SelectedFXBinfor rather than from this property.
            if (TableName == null || TableName.Trim().Length == 0)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表数据库名为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }
            if (!this.ShengjiCheck && !this.ShijiCheck && !this.XianjiCheck)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "级次未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk); 
                    }));

                return false;
            }
            return true;
        }

        /// <summary>
        /// This gives outside code the same path as the OK command, including all of its validation
        /// and messages.
        /// </summary>
        public void OnOkFXB()
        {
            FXBCXInforOKCmdExecute();
        }

        //<-------------------批量创建分析表
        private void FXBCXInforOKCmdExecute()
        {
            // A null selection is reported to the user and stops the operation.
            if (SelectedFXBinfor == null)
            {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "请选择分析表!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                return;
            }
            // A non-leaf selection stops silently, with no message, before any field validation
            // runs.
            if (!SelectedFXBinfor.IsLeafNode) return;
            if (CheckData())
            {
                // Without a handler the validation messages still appear, but nothing else
                // happens.
                if (FXBCXInforOKCmdHandler != null)
                {
                    string tablename = SelectedFXBinfor.TableName;
                    string schoolid = string.Empty;
                    string schoolname = string.Empty;
                    //学校统计创建标识
                    if (tablename.StartsWith("F5", StringComparison.OrdinalIgnoreCase) || tablename.StartsWith("F7", StringComparison.OrdinalIgnoreCase) || tablename.StartsWith("F9", StringComparison.OrdinalIgnoreCase) || tablename.StartsWith("F2_3", StringComparison.OrdinalIgnoreCase) || tablename.StartsWith("F2_4", StringComparison.OrdinalIgnoreCase))
                    {
                        schoolname = SelectedFXBinfor.BIAOTI2;
                        // The three-part pattern is chosen only when the name starts with "F2_3"
                        // or "F2_4" under the default StartsWith comparison, which is
                        // case-sensitive. Every other school name, including lower-case ones, uses
                        // the two-part pattern on TableNameEX.
                        System.Text.RegularExpressions.Match m = tablename.StartsWith("F2_3") || tablename.StartsWith("F2_4") ? schooldifRegex2.Match(SelectedFXBinfor.TableNameEX) : schooldifRegex.Match(SelectedFXBinfor.TableNameEX);
                        // When the pattern finds nothing in TableNameEX, schoolid stays empty.
                        // Non-school tables also keep both schoolid and schoolname empty.
                        if (m != null && m.Groups.Count > 1)
                        {
                            schoolid = m.Groups[1].Value;
                        }
                    }
                    // The current DQDM is passed, not the logged-in account's code, together with
                    // whichever level ticks the user left set.
                    FXBCXInforOKCmdHandler.Invoke(DQDM, tablename, schoolid, schoolname, ShengjiCheck, ShijiCheck, XianjiCheck);
                }
            }
        }
        //------------------------>

        private void FXBCXInforNoCmdExecute()
        {
            // Cancel only notifies the host, and no state here is reset.
            if (FXBCXInforNoCmdHandler != null)
            {
                FXBCXInforNoCmdHandler();
            }
        }

        private void FXBSelectCmdExecute()
        {
            // Table selection is left entirely to the host, which is expected to fill
            // SelectedFXBinfor and the related fields.
            if (FXBSelectCmdHandler != null)
            {
                FXBSelectCmdHandler();
            }
        }

        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                // The area list is opened with the logged-in account's code rather than the
                // currently chosen DQDM, so the list always starts from the user's own area.
                AreaListCmdHandler(UserContext.Instance.Account.DQDM);
            }
        }

    }
}
