/*
 * Backs a dialog where the user picks a region, an analysis table and one or more of three level
 * boxes, and hands the choice on through delegates. Setting DQDM asks the data layer for the
 * region's level, then decides which boxes are enabled and which one is ticked. The four commands
 * built in the constructor run the private execute methods. Three of those methods only forward to
 * handler delegates. The OK path first requires a leaf table and passes CheckData, then sends
 * region, table, school-system value, second title and the three flags to FXBCXInforOKCmdHandler.
 * InitData resets the fields and reapplies the signed-in account's region.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System;
using System.Text.RegularExpressions;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// Backs the analysis-table query dialog: holds the chosen region, table and levels, and passes
    /// them on only when they check out.
    /// </summary>
    public class FxbQueryInfoViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Picks out the first "digits_digits" group from the extended table name; for F4, F6 and
        /// F8 tables it is passed on as the school-system value.
        /// </summary>
        private static Regex schooldifRegex = new Regex(@"(\d+_\d+)");
        /// <summary>
        /// RelayCommand is given no CanExecute here, so the bound buttons stay enabled at all
        /// times; every check happens inside the execute methods instead.
        /// </summary>
        public FxbQueryInfoViewModel()
        {
            AreaListCmd = new RelayCommand(AreaListCmdExecute);
            FXBSelectCmd = new RelayCommand(FXBSelectCmdExecute);
            FXBCXInforOKCmd = new RelayCommand(FXBCXInforOKCmdExecute);
            FXBCXInforNoCmd = new RelayCommand(FXBCXInforNoCmdExecute);
        }

        /// <summary>
        /// Resets the dialog for a new query. If no account is present, DQDM keeps its earlier
        /// value, and all six level flags stay false and disabled. DQMC is not touched here, so a
        /// region name set earlier remains.
        /// </summary>
        public void InitData()
        {
            // Flags are cleared first because setting DQDM below sets them again from the user's
            // region level.
            ShengjiEnable = false;
            XianjiEnable = false;
            ShijiEnable = false;
            ShengjiCheck = false;
            ShijiCheck = false;
            XianjiCheck = false;

            if (Beldevo.Configuration.UserContext.Instance.Account != null)
            {
                // This assignment runs the DQDM setter, which calls the data layer for the level
                // and then re-sets the enable and check flags.
                DQDM = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            }

            // With SelectedFXBinfor null, the OK command returns at once until the view assigns a
            // table node.
            FXBSelectData = string.Empty;
            FXBMC = string.Empty;
            TableName = string.Empty;
            SelectedFXBinfor = null;//默认选中
        }
        //返回信息查详检测
        public bool fxbcxInfoCheck()
        {
            // Checks only the region and levels, not the table fields that CheckData also
            // requires.
            if (this.DQDM == null || this.DQDM.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区代码为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (this.DQMC == null || this.DQMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (!this.ShengjiCheck &&!this.ShijiCheck && !this.XianjiCheck)
            {
                System.Windows.MessageBox.Show("级次未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The tests run in a fixed order, and only the first failing field shows a message. Trim
        /// makes a value of spaces count as empty: "  " fails just as null or "" does.
        /// </summary>
        bool CheckData()
        {
            if (this.DQDM == null || this.DQDM.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区代码为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (this.DQMC == null || this.DQMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (this.FXBSelectData == null || this.FXBSelectData.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("分析表表号为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }


            if (this.FXBMC == null || this.FXBMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("分析表名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (this.TableName == null || this.TableName.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("分析表数据库名为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }

            if (!this.ShengjiCheck && !this.ShijiCheck && !this.XianjiCheck)
            {
                System.Windows.MessageBox.Show("级次未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same path as the OK command, including the leaf check and CheckData, for
        /// callers that do not go through the command binding.
        /// </summary>
        public void OnOkFXB()
        {
            FXBCXInforOKCmdExecute();
        }
        
        void FXBCXInforOKCmdExecute()
        {
            // Only a leaf table can be queried; otherwise the command quietly does nothing, with
            // no message.
            if (this.SelectedFXBinfor == null || !this.SelectedFXBinfor.IsLeafNode)//非叶子节点
            {
                return;
            }
            if (CheckData())
            {
                // If no handler has been assigned, a valid selection produces no result and no
                // message.
                if (FXBCXInforOKCmdHandler != null)
                {
                    // The table name sent is the selected node's TableName, not the TableName
                    // property that CheckData requires to be non-empty.
                    string strTablename = this.SelectedFXBinfor.TableName;
                    string schooleary = string.Empty;//分析表对应的学制
                    string biaoti2 = string.Empty;
                    // The prefix test ignores case, so a name starting with "f6" also takes this
                    // branch. For such a table, a TableNameEX of "ABC12_34XY" sends "12_34" as the
                    // school-system value.
                    if (SelectedFXBinfor.TableName.StartsWith("F4", StringComparison.OrdinalIgnoreCase)
                        || SelectedFXBinfor.TableName.StartsWith("F6", StringComparison.OrdinalIgnoreCase)
                         || SelectedFXBinfor.TableName.StartsWith("F8", StringComparison.OrdinalIgnoreCase)
                        )
                    {
                        biaoti2 = this.SelectedFXBinfor.BIAOTI2;
                        Match m = schooldifRegex.Match(SelectedFXBinfor.TableNameEX);
                        // With no match, schooleary stays empty and the query still runs.
                        if (m != null && m.Groups.Count > 1)
                            schooleary = m.Groups[1].Value;
                       
                    }
                    // Arguments go in order: region code, table name, school system, second title,
                    // then the province, city and county flags.
                    FXBCXInforOKCmdHandler.Invoke(this.DQDM, strTablename, schooleary,biaoti2, this.ShengjiCheck, this.ShijiCheck, this.XianjiCheck);
                }
            }
        }

        /// <summary>
        /// Raises a change notification, but no code in this class reads it.
        /// </summary>
        private string _DefaultDQDM;
        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set { _DefaultDQDM = value; RaisePropertyChanged("DefaultDQDM"); }
        }
        

        string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                // The field is written before the lookup because GetLevelNum is given the value
                // read back through the DQDM getter. Each assignment, even of the same code,
                // repeats the lookup and overwrites any boxes the user ticked.
                this._DQDM = value;
                //区地区选择时需要判断区域
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                // Level 0 and -1 both count as the top level, where all three levels can be chosen
                // and province is ticked by default.
                if (DQLevel == 0 || DQLevel == -1)//全部或县
                {
                    //省级，市级，县级显示并可选择
                    ShengjiEnable = true;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = true;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                else if (DQLevel == 1)//市级
                {
                    //市级，县级显示并可选择
                    ShengjiEnable = false;
                    // At city level, province is disabled and unticked while city is ticked. The
                    // user can still add county or untick city.
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = true;
                    XianjiCheck = false;
                }
                else if (DQLevel == 2)//县级
                {
                    //县级显示并可选择
                    ShengjiEnable = false;
                    // At county level, only the county box can change. Unticking it leaves no
                    // level chosen, so the OK checks fail with the level message.
                    ShijiEnable = false;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = true;
                }
                else//非法
                {
                    // Any other level disables and unticks all three boxes. With nothing
                    // selectable, fxbcxInfoCheck and CheckData both fail on the level test until a
                    // region with a known level is set.
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = false;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                // The notification for DQDM comes after every flag has changed, so listeners
                // reacting to it already see the new enable and check state.
                RaisePropertyChanged("DQDM");
            }
        }

        /*地区名称*/
        string _DQMC;
        /// <summary>
        /// Nothing in this class assigns it, and InitData does not clear it. It must be filled from
        /// outside, or both checks stop at the region-name message.
        /// </summary>
        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                this._DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }


        /*分析表目录*/
        string _FXBSelectData;
        /// <summary>
        /// CheckData requires it to be non-empty, but the OK handler never receives it.
        /// </summary>
        public string FXBSelectData
        {
            get
            {
                return _FXBSelectData;
            }
            set
            {
                this._FXBSelectData = value;
                RaisePropertyChanged("FXBSelectData");
            }
        }

        /*分析表名称*/
        string _FXBMC;
        /// <summary>
        /// Required by CheckData like FXBSelectData, and also not passed to the OK handler.
        /// </summary>
        public string FXBMC
        {
            get
            {
                return _FXBMC;
            }
            set
            {
                this._FXBMC = value;
                RaisePropertyChanged("FXBMC");
            }
        }

        bool _ShengjiEnable;
        /// <summary>
        /// The three Enable flags change only in InitData and the DQDM setter.
        /// </summary>
        public bool ShengjiEnable
        {
            get
            {
                return _ShengjiEnable;
            }
            set
            {

                this._ShengjiEnable = value;
                RaisePropertyChanged("ShengjiEnable");
            }
        }

        bool _ShijiEnable;
        public bool ShijiEnable
        {
            get
            {
                return _ShijiEnable;
            }
            set
            {
                this._ShijiEnable = value;
                RaisePropertyChanged("ShijiEnable");
            }
        }

        bool _XianjiEnable;
        public bool XianjiEnable
        {
            get
            {
                return _XianjiEnable;
            }
            set
            {
                this._XianjiEnable = value;
                RaisePropertyChanged("XianjiEnable");
            }
        }

        /// <summary>
        /// The three Check flags go to the OK handler as its last three arguments, in province,
        /// city, county order. Any mix is accepted as long as at least one is true.
        /// </summary>
        bool _ShengjiCheck;
        public bool ShengjiCheck
        {
            get
            {
                return _ShengjiCheck;
            }
            set
            {
                this._ShengjiCheck = value;
                RaisePropertyChanged("ShengjiCheck");
            }
        }

        bool _ShijiCheck;
        public bool ShijiCheck
        {
            get
            {
                return _ShijiCheck;
            }
            set
            {

                this._ShijiCheck = value;
                RaisePropertyChanged("ShijiCheck");
            }
        }

        bool _XianjiCheck;
        public bool XianjiCheck
        {
            get
            {
                return _XianjiCheck;
            }
            set
            {
                this._XianjiCheck = value;
                RaisePropertyChanged("XianjiCheck");
            }
        }

        /// <summary>
        /// Raises no change notification, so bindings do not see updates to it.
        /// </summary>
        string _TableName;
        /// <summary>
        /// Must be non-empty for CheckData to pass, yet the value sent to the handler comes from
        /// SelectedFXBinfor.
        /// </summary>
        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                this._TableName = value;
            }
        }

        ModelFXBInfo _SelectedFXBinfor;
        /// <summary>
        /// Raises no change notification; the view must set it directly for the OK command to see
        /// the choice.
        /// </summary>
        public ModelFXBInfo SelectedFXBinfor
        {
            get
            {
                return _SelectedFXBinfor;
            }
            set
            {
                this._SelectedFXBinfor = value;
            }
        }

        /// <summary>
        /// Forwards to the handler with no checks. Nothing in the view model is reset on cancel.
        /// </summary>
        void FXBCXInforNoCmdExecute()
        {
            if (FXBCXInforNoCmdHandler != null)
            {
                FXBCXInforNoCmdHandler();
            }
        }

        /// <summary>
        /// Forwards with no argument. Apart from InitData clearing them, nothing in this class sets
        /// the table fields or SelectedFXBinfor, so any handler that selects a table must assign
        /// them itself.
        /// </summary>
        void FXBSelectCmdExecute()
        {
            if (FXBSelectCmdHandler != null)
            {
                FXBSelectCmdHandler();
            }
        }

        /// <summary>
        /// Sends the current DQDM, which is null if neither InitData nor the view has set it yet.
        /// </summary>
        void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(this.DQDM);
            }
        }

        /// <summary>
        /// The commands are created only in the constructor. Their public setters allow replacing
        /// them, which a view already bound to the old instances would not notice.
        /// </summary>
        public RelayCommand AreaListCmd { get; set; }
        public RelayCommand FXBSelectCmd { get; set; }
        public RelayCommand FXBCXInforOKCmd { get; set; }
        public RelayCommand FXBCXInforNoCmd { get; set; }
        /// <summary>
        /// The three events are raised only after a null check, so having no subscriber is
        /// harmless. Several subscribers added with += are each called in turn.
        /// </summary>
        public event Action<string> AreaListCmdHandler;//通过合计行代码返回行政地区代码
        public event Action FXBSelectCmdHandler;
        /// <summary>
        /// A plain field, not an event, so assigning to it replaces any earlier handler.
        /// </summary>
        public Action<string, string, string,string,bool, bool, bool> FXBCXInforOKCmdHandler;
        public event Action FXBCXInforNoCmdHandler;

        /// <summary>
        /// Stays -2 until DQDM is first set.
        /// </summary>
        private int DQLevel = -2;//选择地区信息对应的级次   0表示全部，1表示市  2表示县区
    }
}
