/*
 * Backs a WPF view with two result trees, a DQ side and a ZB side, each keeping its own filter
 * state: selected Key2 groups or indicator node, change types, reason text, a min/max ZengJian
 * range and three level check flags. Setting a code property, a selected region or a selected
 * indicator recomputes those level flags or the reason list, while the region tree is built lazily
 * through LoadNode and GetNextLevel. Result rows are pushed into TreeListView controls found by
 * name in Container, and each row expansion loads its children on a background thread. Both
 * exports query the data layer on a pool task, copy rows into a string DataTable and write an
 * Excel file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using IxvoLia.CustomControl;
using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using Beldevo.Year_2017_Rep.View.jblr;
using IxvoLia.JTableLib;
using JTableSettingHelper = Beldevo.Year_2017_Rep.View.jblr.JTableSettingHelper;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// Holds every filter, tree and result collection for one view, and most setters have side
    /// effects, so the order in which the view writes properties decides which lists are rebuilt
    /// and when. The data layer is mostly reached through DALResolver at each call, and
    /// JTableSettingHelper.Instance supplies the settings rows that feed both the DQ lists and the
    /// ZB indicator tree.
    /// </summary>
    public class NewReasonStatisticsViewModel : ViewModelBase
    {
                        
        /// <summary>
        /// Raised with the command argument each time StringArgCommand executes; with no subscriber
        /// the command does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// Raised from LoadNode only after a non-empty child list has been attached to a region
        /// node.
        /// </summary>
        public event System.Action<JblrTreeNode> OnNodeExpendHandler;
        public event System.Action<JblrTreeNode> OnSchoolChangedHandler;

        #region 命令
        private RelayCommand<JblrTreeNode> _NodeClickCommand;
        private RelayCommand<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> _ZBNodeClickCommand;
        private RelayCommand<string> _stringArgCommand;

        /// <summary>
        /// Created in the constructor; executing it loads the clicked region node's children and
        /// then makes that node's region the SearchedRegionItem.
        /// </summary>
        public RelayCommand<JblrTreeNode> NodeClickCommand
        {
            get { return _NodeClickCommand; }
            set
            {
                _NodeClickCommand = value;
                Notify("NodeClickCommand");
            }
        }

        /// <summary>
        /// Executed when a node of the ZB indicator tree is clicked; nodes with SplitCount 0 clear
        /// the selected indicator instead of selecting it.
        /// </summary>
        public RelayCommand<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> ZBNodeClickCommand
        {
            get
            {
                return _ZBNodeClickCommand;
            }
            set
            {
                _ZBNodeClickCommand = value;
                Notify("ZBNodeClickCommand");
            }
        }
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _stringArgCommand;
            }
            set
            {
                _stringArgCommand = value;
            }
        }

        /// <summary>
        /// Raw text of the ZengJian range boxes. They stay strings and are parsed only by
        /// OutZengJianValueStatisticByIndex at query time, so any text that Double.TryParse
        /// rejects, including empty text, means no bound on that side.
        /// </summary>
        private string _dqMinZengJian;
        private string _dqMaxZengJian;
        private string _zbMinZengJian;
        private string _zbMaxZengJian;

        public string DqMinZengJian
        {
            get { return _dqMinZengJian; }
            set
            {
                _dqMinZengJian = value;
                RaisePropertyChanged("DqMinZengJian");
            }
        }
        public string DqMaxZengJian
        {
            get { return _dqMaxZengJian; }
            set
            {
                _dqMaxZengJian = value;
                RaisePropertyChanged("DqMaxZengJian");
            }
        }
        public string ZbMinZengJian
        {
            get { return _zbMinZengJian; }
            set
            {
                _zbMinZengJian = value;
                RaisePropertyChanged("ZbMinZengJian");
            }
        }
        public string ZbMaxZengJian
        {
            get { return _zbMaxZengJian; }
            set
            {
                _zbMaxZengJian = value;
                RaisePropertyChanged("ZbMaxZengJian");
            }
        }
        #endregion
        #region 特性



        public MdiContainer Container { get; set; }
        private Visibility _DQSearchVisible = Visibility.Collapsed;
        private Visibility _ZBSearchVisible = Visibility.Collapsed;
        private Visibility _RegionTreeVisible = Visibility.Collapsed;

        /// <summary>
        /// Both reason-list flags start true; the reason builders reset them to true on every call
        /// and set them false only for a DQ indicator value containing 0 or a ZB node whose isJY is
        /// "0".
        /// </summary>
        private bool _DQChangeReasonEnabled = true;
        public bool ZBChangeReasonEnabled
        {
            get { return _ZBChangeReasonEnabled; }
            set
            {
                _ZBChangeReasonEnabled = value;
                RaisePropertyChanged("ZBChangeReasonEnabled");
            }
        }
        public bool DQChangeReasonEnabled
        {
            get { return _DQChangeReasonEnabled; }
            set
            {
                _DQChangeReasonEnabled = value;
                RaisePropertyChanged("DQChangeReasonEnabled");
            }
        }
        private bool _ZBChangeReasonEnabled = true;
        public int SearchZBCount
        {
            get { return _SearchZBCount; }
            set
            {
                _SearchZBCount = value;
                Notify("SearchZBCount");
            }
        }
        public int SearchCount
        {
            get { return _SearchCount; }
            set
            {
                _SearchCount = value;
                Notify("SearchCount");
            }
        }
        public Visibility RegionTreeVisible
        {
            get { return _RegionTreeVisible; }
            set
            {
                _RegionTreeVisible = value;
                Notify("RegionTreeVisible");
            }
        }
        public Visibility ZBSearchVisible
        {
            get { return _ZBSearchVisible; }
            set
            {
                _ZBSearchVisible = value;
                Notify("ZBSearchVisible");
            }
        }
        public Visibility DQSearchVisible
        {
            get { return _DQSearchVisible; }
            set
            {
                _DQSearchVisible = value;
                Notify("DQSearchVisible");
            }
        }
        private int _SearchCount;
        private int _SearchZBCount;
        private string _ZBDefaulfDqdm, _ZBDqdm;
        public string ZBDefaulfDqdm
        {
            get { return _ZBDefaulfDqdm; }
            set
            {
                _ZBDefaulfDqdm = value;
                RaisePropertyChanged("ZBDefaulfDqdm");
            }
        }
        public string ZBDqdm
        {
            get { return _ZBDqdm; }
            set
            {
                _ZBDqdm = value;

                // Setting the ZB region code reclassifies it and rewrites all six ZB level flags,
                // so any flag set before the code is overwritten here. DQLevel is shared with
                // DQDqdm and SearchedRegionItem, so it holds whichever of the three was set last.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(_ZBDqdm);

                // A level of 0 or -1 enables all three flags and checks Shengji. The branches are
                // tested in order, so a level number that matches wins over the code pattern.
                if (DQLevel == 0 || DQLevel == -1)
                {
                    ShengjiEnable = true;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = true;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                else if (DQLevel == 1 || Regex.IsMatch(_ZBDqdm, @"[1-9]0{7}$"))
                {
                    // Reached for level 1 or, when the level is neither 0, -1 nor 1, for a code
                    // whose last non-zero digit is followed by exactly seven zeros, for example
                    // one ending in 30000000; Shengji is disabled and Shiji becomes the default.
                    ShengjiEnable = false;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = true;
                    XianjiCheck = false;
                }
                else if (DQLevel == 2 || Regex.IsMatch(_ZBDqdm, @"[1-9]0{4}$"))
                {
                    // Level 2, or a code ending in a non-zero digit and exactly four zeros such as
                    // one ending in 50000, leaves only Xianji enabled and checked. A code ending
                    // in seven zeros is taken by the branch above, and one ending in five or six
                    // zeros matches neither pattern.
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = true;
                }
                else
                {
                    // Any other case, such as a level above 2 with neither zero pattern, disables
                    // and unchecks all three, so IsGetNextLevel returns false and
                    // GetNextLevelStatisticByIndex falls back to 0 as its deepest level.
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = false;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                RaisePropertyChanged("ZBDqdm");
            }
        }

        private bool _ShengjiEnable;
        public bool ShengjiEnable
        {
            get { return _ShengjiEnable; }
            set
            {
                _ShengjiEnable = value;
                RaisePropertyChanged("ShengjiEnable");
            }
        }
        private bool _ShijiEnable;
        public bool ShijiEnable
        {
            get { return _ShijiEnable; }
            set
            {
                _ShijiEnable = value;
                RaisePropertyChanged("ShijiEnable");
            }
        }
        private bool _XianjiEnable;
        public bool XianjiEnable
        {
            get { return _XianjiEnable; }
            set
            {
                _XianjiEnable = value;
                RaisePropertyChanged("XianjiEnable");
            }
        }
        private bool _ShengjiCheck;
        public bool ShengjiCheck
        {
            get { return _ShengjiCheck; }
            set
            {
                _ShengjiCheck = value;
                RaisePropertyChanged("ShengjiCheck");
            }
        }

        private bool _ShijiCheck;
        public bool ShijiCheck
        {
            get { return _ShijiCheck; }
            set
            {
                _ShijiCheck = value;
                RaisePropertyChanged("ShijiCheck");
            }
        }
        private bool _XianjiCheck;
        public bool XianjiCheck
        {
            get { return _XianjiCheck; }
            set
            {
                _XianjiCheck = value;
                RaisePropertyChanged("XianjiCheck");
            }
        }

        /// <summary>
        /// Scratch result of GetLevelNum, written by the ZBDqdm, DQDqdm and SearchedRegionItem
        /// setters and read only right after each write.
        /// </summary>
        private int DQLevel;

        private string _DQDefaulfDqdm, _DQDqdm;
        public string DQDefaulfDqdm
        {
            get { return _DQDefaulfDqdm; }
            set
            {
                _DQDefaulfDqdm = value;
                RaisePropertyChanged("DQDefaulfDqdm");
            }
        }
        public string DQDqdm
        {
            get { return _DQDqdm; }
            set
            {
                _DQDqdm = value;

                // Same classification as ZBDqdm, written to the DQ-prefixed flags that
                // GetDqGuoLuJiCi, LoadNodeStatisticByDqdm and the DQ queries read.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(_DQDqdm);

                if (DQLevel == 0 || DQLevel == -1)
                {
                    DQShengjiEnable = true;
                    DQShijiEnable = true;
                    DQXianjiEnable = true;
                    DQShengjiCheck = true;
                    DQShijiCheck = false;
                    DQXianjiCheck = false;
                }
                else if (DQLevel == 1 || Regex.IsMatch(_DQDqdm, @"[1-9]0{7}$"))
                {
                    DQShengjiEnable = false;
                    DQShijiEnable = true;
                    DQXianjiEnable = true;
                    DQShengjiCheck = false;
                    DQShijiCheck = true;
                    DQXianjiCheck = false;
                }
                else if (DQLevel == 2 || Regex.IsMatch(_DQDqdm, @"[1-9]0{4}$"))
                {
                    DQShengjiEnable = false;
                    DQShijiEnable = false;
                    DQXianjiEnable = true;
                    DQShengjiCheck = false;
                    DQShijiCheck = false;
                    DQXianjiCheck = true;
                }
                else
                {
                    DQShengjiEnable = false;
                    DQShijiEnable = false;
                    DQXianjiEnable = false;
                    DQShengjiCheck = false;
                    DQShijiCheck = false;
                    DQXianjiCheck = false;
                }
                RaisePropertyChanged("DQDqdm");
            }
        }

        private bool _DQShengjiEnable;
        public bool DQShengjiEnable
        {
            get { return _DQShengjiEnable; }
            set
            {
                _DQShengjiEnable = value;
                RaisePropertyChanged("DQShengjiEnable");
            }
        }
        private bool _DQShijiEnable;
        public bool DQShijiEnable
        {
            get { return _DQShijiEnable; }
            set
            {
                _DQShijiEnable = value;
                RaisePropertyChanged("DQShijiEnable");
            }
        }
        private bool _DQXianjiEnable;
        public bool DQXianjiEnable
        {
            get { return _DQXianjiEnable; }
            set
            {
                _DQXianjiEnable = value;
                RaisePropertyChanged("DQXianjiEnable");
            }
        }
        private bool _DQShengjiCheck;
        public bool DQShengjiCheck
        {
            get { return _DQShengjiCheck; }
            set
            {
                _DQShengjiCheck = value;
                RaisePropertyChanged("DQShengjiCheck");
            }
        }

        private bool _DQShijiCheck;
        public bool DQShijiCheck
        {
            get { return _DQShijiCheck; }
            set
            {
                _DQShijiCheck = value;
                RaisePropertyChanged("DQShijiCheck");
            }
        }
        private bool _DQXianjiCheck;
        public bool DQXianjiCheck
        {
            get { return _DQXianjiCheck; }
            set
            {
                _DQXianjiCheck = value;
                RaisePropertyChanged("DQXianjiCheck");
            }
        }



        /// <summary>
        /// Set true before each background load or export and cleared when that work ends, whether
        /// it completes, finds no data or throws.
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                Notify("LoadingVisible");
            }
        }

        /// <summary>
        /// 指标树数据源
        /// </summary>
        private List<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> zhiBiaoTreeDataSource;
        /// <summary>
        /// Root list of the ZB indicator tree, replaced as a whole by LoadZhiBiaoTreeDataSource
        /// rather than edited in place.
        /// </summary>
        public System.Collections.Generic.List<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> ZhiBiaoTreeDataSource
        {
            get
            {
                return zhiBiaoTreeDataSource;
            }
            set
            {
                zhiBiaoTreeDataSource = value;
                RaisePropertyChanged("ZhiBiaoTreeDataSource");
            }

        }

        /// <summary>
        /// Assigning a non-null collection also copies its Count into SearchCount; assigning null
        /// leaves SearchCount at its old value, and later Add or Remove calls on the same
        /// collection do not update the count.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SearchedRegions
        {
            get { return _SearchedRegions; }
            set
            {
                _SearchedRegions = value;
                Notify("SearchedRegions");
                if (value != null)
                {
                    SearchCount = value.Count;
                }
            }
        }

        /// <summary>
        /// Same rule for the indicator search list and SearchZBCount.
        /// </summary>
        public ObservableCollection<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> SearchedZhiBiaoList
        {
            get { return _SearchedZhiBiaoList; }
            set
            {
                _SearchedZhiBiaoList = value;
                Notify("SearchedZhiBiaoList");
                if (value != null)
                {
                    SearchZBCount = value.Count;
                }
            }
        }
        private ObservableCollection<ModelRegionInfo> _SearchedRegions;
        private ObservableCollection<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> _SearchedZhiBiaoList;
        /// <summary>
        /// Selecting a region reclassifies its code into the DQ level flags exactly as DQDqdm does,
        /// but leaves DQDqdm itself unchanged; once set, this item takes precedence over DQDqdm in
        /// LoadDQItemSource and is required by DQExport.
        /// </summary>
        public IxvoLia.Model.ModelRegionInfo SearchedRegionItem
        {
            get { return _SearchedRegionItem; }
            set
            {
                _SearchedRegionItem = value;
                Notify("SearchedRegionItem");
                // A null selection leaves the DQ level flags as they were.
                if (_SearchedRegionItem != null)
                {
                    DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(_SearchedRegionItem.DQDM);

                    if (DQLevel == 0 || DQLevel == -1)
                    {
                        DQShengjiEnable = true;
                        DQShijiEnable = true;
                        DQXianjiEnable = true;
                        DQShengjiCheck = true;
                        DQShijiCheck = false;
                        DQXianjiCheck = false;
                    }
                    else if (DQLevel == 1 || Regex.IsMatch(_SearchedRegionItem.DQDM, @"[1-9]0{7}$"))
                    {
                        DQShengjiEnable = false;
                        DQShijiEnable = true;
                        DQXianjiEnable = true;
                        DQShengjiCheck = false;
                        DQShijiCheck = true;
                        DQXianjiCheck = false;
                    }
                    else if (DQLevel == 2 || Regex.IsMatch(_SearchedRegionItem.DQDM, @"[1-9]0{4}$"))
                    {
                        DQShengjiEnable = false;
                        DQShijiEnable = false;
                        DQXianjiEnable = true;
                        DQShengjiCheck = false;
                        DQShijiCheck = false;
                        DQXianjiCheck = true;
                    }
                    else
                    {
                        DQShengjiEnable = false;
                        DQShijiEnable = false;
                        DQXianjiEnable = false;
                        DQShengjiCheck = false;
                        DQShijiCheck = false;
                        DQXianjiCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Every assignment, null included, rebuilds the ZB reason list, so clearing the indicator
        /// also empties that list.
        /// </summary>
        public Beldevo.Year_2017_Rep.View.fxbjy.Model.Node SearchedZhiBiao
        {
            get { return _SearchedZhiBiao; }
            set
            {
                _SearchedZhiBiao = value;
                Notify("SearchedZhiBiao");
                GetZBChangeReasonItemSource();
            }
        }
        private ModelRegionInfo _SearchedRegionItem;
        private Beldevo.Year_2017_Rep.View.fxbjy.Model.Node _SearchedZhiBiao;

        private int _TabIndex;
        public int TabIndex
        {
            get
            {
                return _TabIndex;
            }
            set
            {
                _TabIndex = value;
                RaisePropertyChanged("TabIndex");
            }
        }

        #region 地区查询条件

        /// <summary>
        /// Both sides start on valiteFXB. Changing the DQ category reloads the group list from the
        /// matching JTableSettingHelper list, which also empties the DQ indicator list, and then
        /// drops every reason; DQFXBSelectedText is kept as it was.
        /// </summary>
        private FXBCategory _DQFXBCategory = FXBCategory.valiteFXB;
        public FXBCategory DQFXBCategory
        {
            get { return _DQFXBCategory; }
            set
            {
                _DQFXBCategory = value;
                RaisePropertyChanged("DQFXBCategory");
                LoadFxbDataSource(true);
                DQChangeReasonItemSource = new Dictionary<string, object>();
            }
        }

        #endregion

        #region 指标查询条件

        /// <summary>
        /// Changing the ZB category rebuilds the whole indicator tree from the matching settings
        /// list and empties the ZB reasons; SearchedZhiBiao is not cleared here.
        /// </summary>
        private FXBCategory _ZBFXBCategory = FXBCategory.valiteFXB;
        public FXBCategory ZBFXBCategory
        {
            get { return _ZBFXBCategory; }
            set
            {
                _ZBFXBCategory = value;
                RaisePropertyChanged("ZBFXBCategory");
                LoadZhiBiaoTreeDataSource();
                ZBChangeReasonItemSource = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// The two change-type labels offered for selection; the selected text is turned into a
        /// numeric id through ChangeType.GetModelByName.
        /// </summary>
        private ObservableCollection<object> _ZBChangeTypeItemSource = new ObservableCollection<object>() { "减少", "增加" };
        public ObservableCollection<object> ZBChangeTypeItemSource
        {
            get
            {
                return _ZBChangeTypeItemSource;
            }
            set
            {
                _ZBChangeTypeItemSource = value;
                RaisePropertyChanged("ZBChangeTypeItemSource");
            }
        }

        private string _ZBChangTypeSelectedText = "";
        public string ZBChangTypeSelectedText
        {
            get
            {
                return _ZBChangTypeSelectedText;
            }
            set
            {
                _ZBChangTypeSelectedText = value;
                RaisePropertyChanged("ZBChangTypeSelectedText");
                // Empty text maps to id "0", otherwise the id comes from
                // ChangeType.GetModelByName, and then the reason list is rebuilt with the new type
                // filter. ZBChangTypeSelectedValue is passed as the change-type filter to every ZB
                // query and to the ZB export.
                if (string.IsNullOrEmpty(_ZBChangTypeSelectedText))
                {
                    ZBChangTypeSelectedValue = "0";
                }
                else
                {
                    ZBChangTypeSelectedValue = ChangeType.GetModelByName(_ZBChangTypeSelectedText).Id.ToString();
                }
                GetZBChangeReasonItemSource();
            }
        }

        private string _ZBChangTypeSelectedValue = "0";
        public string ZBChangTypeSelectedValue
        {
            get { return _ZBChangTypeSelectedValue; }
            set
            {
                _ZBChangTypeSelectedValue = value;
                RaisePropertyChanged("ZBChangTypeSelectedValue");
            }
        }

        /// <summary>
        /// Keys are the reason texts shown for selection; values are new Guid strings on every
        /// rebuild, so nothing should match on them across rebuilds.
        /// </summary>
        private Dictionary<string, object> _ZBChangeReasonItemSource;
        public Dictionary<string, object> ZBChangeReasonItemSource
        {
            get
            {
                return _ZBChangeReasonItemSource;
            }
            set
            {
                _ZBChangeReasonItemSource = value;
                RaisePropertyChanged("ZBChangeReasonItemSource");
            }
        }

        /// <summary>
        /// Free text passed unchanged as the reason filter to the ZB queries and the ZB export.
        /// </summary>
        private string _ZBChangeReasonText;
        public string ZBChangeReasonText
        {
            get
            {
                return _ZBChangeReasonText;
            }
            set
            {
                _ZBChangeReasonText = value;
                RaisePropertyChanged("ZBChangeReasonText");
            }
        }


        #endregion

        #region 地区查询条件

        /// <summary>
        /// Keys are the distinct Key2 values of the chosen settings list and values are Guid
        /// objects, not Guid strings as on the reason lists.
        /// </summary>
        private Dictionary<string, object> _DQFXBItemSource;
        public Dictionary<string, object> DQFXBItemSource
        {
            get
            {
                return _DQFXBItemSource;
            }
            set
            {
                _DQFXBItemSource = value;
                RaisePropertyChanged("DQFXBItemSource");
            }
        }

        private string _DQFXBSelectedText = string.Empty;
        public string DQFXBSelectedText
        {
            get
            {
                return _DQFXBSelectedText;
            }
            set
            {
                // Holds a comma-joined list of selected Key2 values. Changing it rebuilds
                // DQZBItemSource for just those groups and then the reason list, in that order, so
                // the reason builder reads the new indicator choices; DQZBSelectedText itself is
                // not reset.
                _DQFXBSelectedText = value;
                RaisePropertyChanged("DQFXBSelectedText");
                //加载指标数据源        
                LoadFxbDataSource(false);
                //加载变化原因数据源
                GetDQChangeReasonItemSource();
            }
        }

        /// <summary>
        /// Keys have the form "group+Key3", for example "A+x", and values are the rows' Key7;
        /// getDQZB and the reason builder split the selected keys back on '+'.
        /// </summary>
        private Dictionary<string, object> _DQZBItemSource;
        public Dictionary<string, object> DQZBItemSource
        {
            get
            {
                return _DQZBItemSource;
            }
            set
            {
                _DQZBItemSource = value;
                RaisePropertyChanged("DQZBItemSource");
            }
        }

        /// <summary>
        /// Comma-joined list of selected "group+Key3" keys; changing it only rebuilds the reason
        /// list.
        /// </summary>
        private string _DQZBSelectedText = string.Empty;
        public string DQZBSelectedText
        {
            get
            {
                return _DQZBSelectedText;
            }
            set
            {
                _DQZBSelectedText = value;
                RaisePropertyChanged("DQZBSelectedText");
                //加载变化原因数据源
                GetDQChangeReasonItemSource();
            }
        }
        /// <summary>
        /// Read by GetDQChangeReasonItemSource, where a value containing the character 0 disables
        /// the reason list.
        /// </summary>
        private string _DQZBSelectedValue = string.Empty;
        public string DQZBSelectedValue
        {
            get
            {
                return _DQZBSelectedValue;
            }
            set
            {
                _DQZBSelectedValue = value;
                RaisePropertyChanged("DQZBSelectedValue");
            }
        }

        private ObservableCollection<object> _DQChangeTypeItemSource = new ObservableCollection<object>() { "减少", "增加" };
        public ObservableCollection<object> DQChangeTypeItemSource
        {
            get
            {
                return _DQChangeTypeItemSource;
            }
            set
            {
                _DQChangeTypeItemSource = value;
                RaisePropertyChanged("DQChangeTypeItemSource");
            }
        }

        private string _DQChangeTypeSelectedValue = "0";
        public string DQChangeTypeSelectedValue
        {
            get { return _DQChangeTypeSelectedValue; }
            set
            {
                _DQChangeTypeSelectedValue = value;
                RaisePropertyChanged("DQChangeTypeSelectedValue");
            }
        }

        private string _DQChangTypeSelectedText = "";
        public string DQChangTypeSelectedText
        {
            get
            {
                return _DQChangTypeSelectedText;
            }
            set
            {
                _DQChangTypeSelectedText = value;
                // Unlike the ZB version, the id is stored before the change notice is raised;
                // empty text becomes "0". The DQ queries and export read the backing field
                // _DQChangeTypeSelectedValue, which holds the same value.
                if (string.IsNullOrEmpty(_DQChangTypeSelectedText))
                {
                    DQChangeTypeSelectedValue = "0";
                }
                else
                {
                    DQChangeTypeSelectedValue = ChangeType.GetModelByName(_DQChangTypeSelectedText).Id.ToString();
                }
                RaisePropertyChanged("DQChangTypeSelectedText");
                //加载变化原因数据源
                GetDQChangeReasonItemSource();
            }
        }

        private Dictionary<string, object> _DQChangeReasonItemSource;
        public Dictionary<string, object> DQChangeReasonItemSource
        {
            get
            {
                return _DQChangeReasonItemSource;
            }
            set
            {
                _DQChangeReasonItemSource = value;
                RaisePropertyChanged("DQChangeReasonItemSource");
            }
        }
        /// <summary>
        /// Passed as the reason filter to the DQ queries and the DQ export.
        /// </summary>
        private string _DQChangReasonSelectedText;
        public string DQChangReasonSelectedText
        {
            get
            {
                return _DQChangReasonSelectedText;
            }
            set
            {
                _DQChangReasonSelectedText = value;
                RaisePropertyChanged("DQChangReasonSelectedText");
            }
        }
        #endregion
        #region 地区校验结果列表

        /// <summary>
        /// Overwritten by every ZB count and result query, including the count queries run while
        /// sub-region rows are built, so it holds the last response rather than a list for one row.
        /// </summary>
        private ObservableCollection<ModelFXBCheck> _ZBItemSource;
        public ObservableCollection<ModelFXBCheck> ZBItemsSource
        {
            get
            {
                return _ZBItemSource;
            }
            set
            {
                _ZBItemSource = value;
                RaisePropertyChanged("ZBItemsSource");
            }
        }

        private ModelFXBCheck _ZBSelectedItem;
        public ModelFXBCheck ZBSelectedItem
        {
            get { return _ZBSelectedItem; }
            set
            {
                _ZBSelectedItem = value;
                RaisePropertyChanged("ZBSelectedItem");
            }
        }

        /// <summary>
        /// Likewise overwritten by every DQ count and result query.
        /// </summary>
        private ObservableCollection<ModelFXBCheck> _DQItemSource;
        public ObservableCollection<ModelFXBCheck> DQItemsSource
        {
            get
            {
                return _DQItemSource;
            }
            set
            {
                _DQItemSource = value;
                RaisePropertyChanged("DQItemsSource");
            }
        }

        private ModelFXBCheck _DQSelectedItem;
        public ModelFXBCheck DQSelectedItem
        {
            get { return _DQSelectedItem; }
            set
            {
                _DQSelectedItem = value;
                RaisePropertyChanged("DQSelectedItem");
            }
        }
        #endregion
        #region 指标校验结果条数
        /// <summary>
        /// Set from the total reported by GetResultNodeStatisticByIndex, not by the count queries.
        /// </summary>
        private int _ZBItemsSourceCount;
        public int ZBItemsSourceCount
        {
            get { return _ZBItemsSourceCount; }
            set
            {
                _ZBItemsSourceCount = value;
                RaisePropertyChanged("ZBItemsSourceCount");
            }
        }
        private int _DQItemsSourceCount;
        public int DQItemsSourceCount
        {
            get { return _DQItemsSourceCount; }
            set
            {
                _DQItemsSourceCount = value;
                RaisePropertyChanged("DQItemsSourceCount");
            }
        }
        #endregion
        #region 分析表变量

        /// <summary>
        /// Cache of the settings rows from getFxbJYInfoList("00"), loaded on first use by either
        /// reason builder and then kept; LoadFxbDataSource and LoadZhiBiaoTreeDataSource use locals
        /// of the same name and do not touch it.
        /// </summary>
        List<GenericKV<string, string, string, string, string, string, string, string, string>> zbList;
        IEnumerable<ModelFXBInfo> fxbInfoList;
        Task LoadZBDataTask;
        #endregion


        #region 其它变量
        /// <summary>
        /// Static, so it is shared by every instance; it serializes only the ZB leaf-result fetch
        /// in LoadNodeStatisticByIndex.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// Column order for both exports: element 0 of each pair is the DataTable column each row
        /// is copied into, and the whole list is handed to GemBoxExcelHelper. The list is static
        /// and mutable, so a change affects every later export from any instance.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]>()
        {
          new string[]{"RecordID","编号"},
          new string[]{"FXBDM","分析表"},
          new string[]{"FXBName","分析表名"},
          new string[]{"FXBZB","分析表指标"},	
          new string[]{"DQDM","地区代码"},	
          new string[]{"DQMC","地区名称"},	
          new string[]{"lastNum","上年数"},
          new string[]{"currentNum","今年数"},
          new string[]{"ZENGJIAN","增减"},
          new string[]{"changType","变化类型"},
          new string[]{"changReason","变化原因"},
          new string[]{"changExplain","原因说明"}
        };

        ObservableCollection<JblrTreeNode> _TreeNodes;
        #endregion

        #region 分页

        /// <summary>
        /// Rows per page for the start-row arithmetic: page 3 with 500 rows starts at row 1000.
        /// </summary>
        private int _PageSize = 500;
        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// Changing the ZB page rebuilds the ZB result tree through LoadZBItemSource; assigning the
        /// current value does nothing.
        /// </summary>
        private int _ZBPageIndex = 1;
        public int ZBPageIndex
        {
            get
            {
                return _ZBPageIndex;
            }
            set
            {
                if (_ZBPageIndex == value)
                {
                    return;
                }
                _ZBPageIndex = value;
                RaisePropertyChanged("ZBPageIndex");
                LoadZBItemSource();
            }
        }

        /// <summary>
        /// Changing the DQ page only moves the start row of the next DQ query; nothing is reloaded
        /// here.
        /// </summary>
        private int _DQPageIndex = 1;
        public int DQPageIndex
        {
            get
            {
                return _DQPageIndex;
            }
            set
            {
                if (_DQPageIndex == value) return;
                _DQPageIndex = value;
                RaisePropertyChanged("DQPageIndex");
            }
        }
        #endregion
        #endregion

        IDALFxb fxbinfoDal = DALResolver.Instance.Resolve<IDALFxb>();

        #region 构造函数
        /// <summary>
        /// Commands are created first, then the DQ group list with the default valiteFXB category,
        /// the ZB indicator tree and finally the region tree rooted at the account's region code; a
        /// code with no region shows a message and leaves TreeNodes null.
        /// </summary>
        public NewReasonStatisticsViewModel()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            NodeClickCommand = new RelayCommand<JblrTreeNode>(NodeClickCommandExecute);
            ZBNodeClickCommand = new RelayCommand<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node>(ZBNodelClickCommandExecute);
            LoadFxbDataSource(true);
            LoadZhiBiaoTreeDataSource();
            LoadDQTreeDataSource();
        }
        #endregion

        #region 变化原因数据源
        /// <summary>
        /// 地区变化原因数据源
        /// </summary>
        private void GetDQChangeReasonItemSource()
        {
            // Rebuilds the DQ reason list from the cached settings rows by narrowing them three
            // times: Key2 must be a selected group, Key3 an indicator part of a selected
            // "group+Key3" key, and Key7 a selected change type; the distinct Key8 values become
            // the keys. The enabled flag is reset to true first, so only the indicator-value check
            // below can leave it false.
            DQChangeReasonEnabled = true;

            // With no group selected there is nothing to narrow, so the list is emptied but stays
            // enabled.
            if (string.IsNullOrEmpty(DQFXBSelectedText))
            {
                DQChangeReasonItemSource = new Dictionary<string, object>();
                return;
            }
            if (!string.IsNullOrEmpty(DQZBSelectedValue) && DQZBSelectedValue.Contains("0"))
            {
                DQChangeReasonItemSource = new Dictionary<string, object>();
                DQChangeReasonEnabled = false;
                return;
            }

            if (zbList == null)
            {
                zbList = JTableSettingHelper.Instance.getFxbJYInfoList("00");
            }
            var selectZbList = new List<GenericKV<string, string, string, string, string, string, string, string, string>>();
            string[] SelectGenericKeyValueFxbNames = DQFXBSelectedText.Split(new char[] { ',' });

            foreach (var fxbName in SelectGenericKeyValueFxbNames)
            {
                // Rows are appended per selected name, so a group named twice adds its rows twice;
                // that is harmless because Key8 is deduplicated at the end.
                var genericKeyValues = from model in zbList where model.Key2.Equals(fxbName) select model;
                selectZbList.AddRange(genericKeyValues);
            }

            var selectZBList2 = new List<GenericKV<string, string, string, string, string, string, string, string, string>>();

            string[] SelectGenericKeyValueZBNames = DQZBSelectedText.Split(new char[] { ',' });

            // Only the part after '+' is kept, each value once: "A+x,B+y,A+x" gives x and y. An
            // entry without exactly one '+' is skipped, and the group part is dropped, so x
            // matches rows with Key3 x under every selected group.
            List<string> zbStrList = new System.Collections.Generic.List<string>();
            foreach (var zbStr in SelectGenericKeyValueZBNames)
            {
                string[] arrZBStr = zbStr.Split('+');
                if (arrZBStr.Length == 2 && !zbStrList.Contains(arrZBStr[1]))
                {
                    zbStrList.Add(arrZBStr[1]);
                }
            }

            foreach (var zbStr in zbStrList)
            {
                var genericKeyValues2 = from model in selectZbList where model.Key3.Equals(zbStr) select model;
                selectZBList2.AddRange(genericKeyValues2);
            }

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Splitting empty text yields one empty entry, so with no change type selected only
            // rows whose Key7 is empty survive; the ZB builder skips empty entries instead and
            // ends with an empty list.
            string[] SelectGenericKeyValuechangTypeNames = DQChangTypeSelectedText.Split(new char[] { ',' });
            foreach (var changTypeStr in SelectGenericKeyValuechangTypeNames)
            {
                var genericKeyValues3 = from model in selectZBList2 where model.Key7.Equals(changTypeStr) select model;
                foreach (var model in genericKeyValues3)
                {
                    if (!dic.Keys.Contains(model.Key8))
                    {
                        // A reason found under several types or indicators is added once, with a
                        // new Guid string as its value.
                        dic.Add(model.Key8, Guid.NewGuid().ToString());
                    }
                }
            }
            DQChangeReasonItemSource = dic;
        }
        /// <summary>
        /// 指标变化原因数据源
        /// </summary>
        private void GetZBChangeReasonItemSource()
        {
            // Builds the ZB reason list from rows whose Key2 equals the selected node's Name and
            // Key3 its DisplayName, narrowed by each selected change type against Key7; the
            // distinct Key8 values become keys. No node gives an enabled empty list, and a node
            // whose isJY is "0" gives a disabled empty list.
            ZBChangeReasonEnabled = true;
            if (SearchedZhiBiao == null)
            {
                ZBChangeReasonItemSource = new Dictionary<string, object>();
                return;
            }
            if (SearchedZhiBiao.isJY.Equals("0"))
            {
                ZBChangeReasonEnabled = false;
                ZBChangeReasonItemSource = new Dictionary<string, object>();
                return;
            }
            if (zbList == null)
            {
                zbList = JTableSettingHelper.Instance.getFxbJYInfoList("00");
            }

            // The query is deferred and runs once per change-type entry below, so the cached rows
            // are scanned again for each selected type.
            var selectNodeDataSource = from model in zbList where model.Key2.Equals(SearchedZhiBiao.Name) && model.Key3.Equals(SearchedZhiBiao.DisplayName) select model;

            Dictionary<string, object> dic = new Dictionary<string, object>();


            // Empty entries, including the single one split from empty text, are skipped, so with
            // no type selected the list is empty.
            string[] changTypeStrings = ZBChangTypeSelectedText.Split(new char[] { ',' });
            foreach (var str in changTypeStrings)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    var genericKeyValues = from model in selectNodeDataSource  where model.Key7.Equals(str) select model;

                    foreach (var model in genericKeyValues)
                    {
                        if (!dic.ContainsKey(model.Key8))
                        {
                            dic.Add(model.Key8, Guid.NewGuid().ToString());
                        }
                    }
                }
            }

            ZBChangeReasonItemSource = dic;
        }
        #endregion

        #region 功能
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// 将地区树第一层添加到界面的树上
        /// </summary>
        public JblrTreeNode Load(ModelRegionInfo region)
        {
            // Builds a one-root tree for region, loads the root's first non-empty child level
            // through LoadNode, replaces TreeNodes with the new collection and returns the root.
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            var root = new JblrTreeNode();
            root.IsRegion = true;
            root.Name = region.DQMC;
            root.Region = region;

            LoadNode(root);
            nodes.Add(root);

            this.TreeNodes = nodes;
            return root;
        }


        /// <summary>
        /// 加载分析表及指标下拉框数据源
        /// </summary>
        private void LoadFxbDataSource(bool isLoadFXBDataSource)
        {
            // Refills the DQ group and indicator lists from the settings list chosen by
            // DQFXBCategory, grouped by Key2. With true only the group list is rebuilt and the
            // indicator list is cleared; with false the group list is kept and the indicator list
            // holds every "group+Key3" key of the selected groups, valued with Key7. An empty
            // settings list returns before either list is touched.
            List<GenericKV<string, string, string, string, string, string, string, string, string>> SettingFXBDBList = new List<GenericKV<string, string, string, string, string, string, string, string, string>>();
            
            //添加分析表下拉框数据源
            if (DQFXBCategory == FXBCategory.valiteFXB)
            {
                SettingFXBDBList = JTableSettingHelper.Instance.SettingFXBDBList;
            }
            else
            {
                SettingFXBDBList = JTableSettingHelper.Instance.SettingFXBZHIBIAODBList;
            }

            IEnumerable<IGrouping<string, GenericKV<string, string, string, string, string, string, string, string, string>>> groupRoots = SettingFXBDBList.GroupBy(kv => kv.Key2);
            if (groupRoots == null || groupRoots.Count() <= 0) return;
            string[] SelectGenericKeyValueNames = DQFXBSelectedText.Split(new char[] { ',' });

            Dictionary<string, object> dic = new Dictionary<string, object>();
            Dictionary<string, object> dic1 = new Dictionary<string, object>();
            foreach (IGrouping<string, GenericKV<string, string, string, string, string, string, string, string, string>> item in groupRoots)
            {

                string key = item.Key;
                // GroupBy yields each key once, so Add never sees a duplicate here.
                dic.Add(key, Guid.NewGuid());
                // This local shadows the zbList field, so the reason builders' cache is
                // unaffected.
                var zbList = item.ToList();
                if (SelectGenericKeyValueNames.Contains(key) && !isLoadFXBDataSource)
                {
                    foreach (GenericKV<string, string, string, string, string, string, string, string, string> gkv in zbList)
                    {
                        // The first row for a "group+Key3" pair supplies the Key7 value; later
                        // rows with the same pair are ignored.
                        if (!dic1.Keys.Contains(key + "+" + gkv.Key3))
                        {
                            dic1.Add(key + "+" + gkv.Key3, gkv.Key7);
                        }
                    }
                }
            }

            if (isLoadFXBDataSource)
            {
                // Only the true path replaces the group list, so choosing groups never resets the
                // choices offered.
                DQFXBItemSource = dic;
            }

            DQZBItemSource = dic1;
        }
        /// <summary>
        ///获取指标数据
        /// </summary>
        public void LoadZBItemSource()
        {
            // Rebuilds the ZB result tree: resolves ZBDqdm to a region, builds its single root row
            // through LoadStatisticByIndex and hands the collection to the TreeListView named
            // treeListViewStatisticByIndex inside Container. No selected indicator shows a prompt
            // and changes nothing.
            if (SearchedZhiBiao == null)
            {
                MessageBox.Show("请选择要查询的指标", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            var dataSource = new ObservableCollection<ModelFXBCheck>();
            ModelRegionInfo region = dal.Select(ZBDqdm, false, "regioninfo");
            LoadStatisticByIndex(region, dataSource);

            // The control is looked up by name on every call; if it is not found, the built rows
            // are dropped without a message.
            TreeListView treelist = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByIndex");
            if (treelist == null) return;
            treelist.ItemsSource = dataSource;
        }
       
        /// <summary>
        ///按地区统计
        /// </summary>
        public void LoadDQItemSource()
        {
            // Builds the DQ result root from SearchedRegionItem when one is selected, otherwise
            // from DQDqdm looked up through the data layer, and gives it to
            // treeListViewStatisticByDqdm. The root's count is queried at once through
            // GetTotalCountStatisticByDqdm, which also overwrites DQItemsSource.
            var dataSource = new ObservableCollection<ModelFXBCheck>();
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();

            ModelRegionInfo region = null;
            if (SearchedRegionItem != null)
            {
                region = SearchedRegionItem;
            }
            else
            {
                region = dal.Select(DQDqdm, false, "regioninfo");
            }

            ModelFXBCheck root = new ModelFXBCheck();
            root.IsLeafNode = false;
            root.FXBName = region.DQMC;
            root.Region = region;
            root.IsExpanded = false;
            root.TotalCount = GetTotalCountStatisticByDqdm(root);

            dataSource.Add(root);

            // A root already at the level from GetDqGuoLuJiCi with exactly one record shows
            // expanded with its count hidden; any other root gets an empty ModelFXBCheck child
            // with no Region, which gives the row an expander and which LoadNodeStatisticByDqdm
            // removes before loading real children.
            if (root.Region.levelNum == GetDqGuoLuJiCi() && root.TotalCount == 1)
            {
                root.TotalCountVisible = Visibility.Collapsed;
                root.IsExpanded = true;
            }
            else
            {
                var dynamicTreeData = new ModelFXBCheck();
                root.Children.Add(dynamicTreeData);
            }
            
            TreeListView treelist = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByDqdm");
            if (treelist == null) return;
            treelist.ItemsSource = dataSource;
        }

        private short GetDqGuoLuJiCi()
        {
            // Maps the first checked DQ flag, in the order Shengji, Shiji, Xianji, to 0, 1 or 2;
            // with none checked it returns -1, so the child loop in GetNextLevelStatisticByDqdm
            // runs no iteration for any root level of -1 or more.
            short countLevel = -1;
            if (DQShengjiCheck)
            {
                countLevel = 0;
            }
            else if (DQShijiCheck)
            {
                countLevel = 1;
            }
            else if (DQXianjiCheck)
            {
                countLevel = 2;
            }
            return countLevel;
        }
        /// <summary>
        /// Replaced as a whole by Load; LoadNode attaches children to nodes inside it without
        /// replacing the collection.
        /// </summary>
        public ObservableCollection<JblrTreeNode> TreeNodes
        {
            get { return _TreeNodes; }
            set
            {
                _TreeNodes = value;
                Notify("TreeNodes");
            }
        }
        private long zbCount;
        private long dqCount;
        private void ZBNodelClickCommandExecute(Beldevo.Year_2017_Rep.View.fxbjy.Model.Node nodeModel)
        {
            // Nodes with SplitCount 0 clear the selection; getChildNodes gives each child its
            // parent's SplitCount plus one.
            if (nodeModel.SplitCount == 0)
            {
                SearchedZhiBiao = null;
            }
            else
            {
                SearchedZhiBiao = nodeModel;
            }
        }

        private void LoadDQTreeDataSource()
        {
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            // The region tree starts at the region of the account code held by UserContext.
            ModelRegionInfo region = dal.Select(UserContext.Instance.Account.DQDM, false, "regioninfo");
            if (region == null)
            {
                MessageBox.Show("地区代码不存在");
                return;
            }
            this.Load(region);
        }

        private void NodeClickCommandExecute(JblrTreeNode node)
        {
            // Children are loaded before SearchedRegionItem is set, so OnNodeExpendHandler fires
            // before the DQ level flags change.
            LoadNode(node);
            SearchedRegionItem = node.Region;
        }

        public JblrTreeNode ExpendNode(ModelRegionInfo region)
        {
            // Finds the node by code, ignoring case, anywhere in the loaded tree and loads its
            // children; null comes back when the region is null or is not yet in the loaded part
            // of the tree, because unloaded levels are not queried.
            var result = FindNode(TreeNodes, region);
            if (result != null)
            {
                LoadNode(result);
            }
            return result;
        }

        public void LoadNode(JblrTreeNode node)
        {
            // Only region nodes load children, and the node is marked expanded even when no child
            // level is found.
            if (node.IsRegion)
            {
                node.IsExpanded = true;
                ObservableCollection<JblrTreeNode> childs = null;
                // The counter starts at the node's own level and the loop runs only while it is
                // below 2, so a node at level 2 or deeper makes no query. For level 0 the loop
                // calls GetNextLevel with 1 and, if that returns nothing, once more with 2.
                int guoLuJiCi = node.Region.levelNum;
                while (childs == null && guoLuJiCi < 2)
                {
                    childs = GetNextLevel(node.Region, guoLuJiCi + 1);
                    if (childs != null && childs.Count > 0)
                    {
                        node.Childs = childs;
                        if (OnNodeExpendHandler != null)
                        {
                            OnNodeExpendHandler(node);
                        }
                    }
                    else
                    {
                        childs = null;//如果子目录集合不为空但并不包含地区项 则执行下一目录查询
                        guoLuJiCi++;
                    }
                }
            }
        }

        public JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, ModelRegionInfo region)
        {
            // A null region returns at once; nodes that are not regions are skipped together with
            // their children.
            if (region == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (string.Compare(nodes[i].Region.DQDM, region.DQDM, true) == 0)
                    {
                        return nodes[i];
                    }
                    else if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        // The search descends into each region node that has children and
                        // returns the first match; later siblings are searched when none is found.
                        var found = FindNode(nodes[i].Childs, region);
                        if (found != null) return found;
                    }
                }
            }
            return null;
        }
        public ObservableCollection<JblrTreeNode> GetNextLevel(ModelRegionInfo root, int? levelNum = null)
        {
            // Collects the children of root for the region tree. A two-character code first adds
            // level-2 rows for that code followed by seven zeros; then levels from root's level
            // plus one up to 3 are queried with the code as given, the first non-empty level is
            // merged in, and each region becomes a JblrTreeNode named by its DQMC.
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            string regionCode = root.DQDM;
            // Code "00" becomes empty, which also keeps it out of the two-character branch below.
            if (regionCode == "00") regionCode = string.Empty;

            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            List<ModelRegionInfo> dataSource = new List<ModelRegionInfo>();
            if (regionCode.Length == 2)
            {
                //全国顶级
                ObservableCollection<ModelRegionInfo> results = dal.SelectEqual(regionCode + "0000000", 2);
                dataSource.AddRange(results);
            }
            ObservableCollection<ModelRegionInfo> results1 = null;

            // Example: a root at level 0 tries levels 1, 2 and 3 in turn and stops at the first
            // that returns rows; a root at level 3 or above makes no query here, leaving results1
            // null.
            for (int i = root.levelNum + 1; i <= 3; i++)
            {
                results1 = dal.SelectEqual(regionCode, i);
                if (results1.Count != 0) break;
            }
           
            if (results1 != null && results1.Count > 0)
            {
                foreach (ModelRegionInfo child in results1)
                {
                    // Regions already added by the two-character query are not added twice; those
                    // come first, followed by the new level's rows in query order.
                    if (dataSource.Exists(delegate(ModelRegionInfo itor) { return itor.DQDM == child.DQDM; }) == false)
                    {
                        dataSource.Add(child);
                    }
                }
            }

            for (int i = 0; i < dataSource.Count; i++)
            {
                nodes.Add(new JblrTreeNode
                {
                    Region = dataSource[i],
                    IsRegion = true,
                    Name = dataSource[i].DQMC
                });
            }
            return nodes;
        }
        /// <summary>
        ///加载指标数据
        /// </summary>
        private void LoadZhiBiaoTreeDataSource()
        {
            // Rebuilds the ZB indicator tree from the settings list chosen by ZBFXBCategory: one
            // parent per distinct Key2 with that value as DisplayName, then nested children found
            // by getChildNodes. An empty list returns before the tree is replaced, so the previous
            // tree stays.
            List<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node> dataSource = new List<Beldevo.Year_2017_Rep.View.fxbjy.Model.Node>();
            List<GenericKV<string, string, string, string, string, string, string, string, string>> SettingFXBDBList = new List<GenericKV<string, string, string, string, string, string, string, string, string>>();

            //添加分析表下拉框数据源
            if (ZBFXBCategory == FXBCategory.valiteFXB)
            {
                SettingFXBDBList = JTableSettingHelper.Instance.SettingFXBDBList;
            }
            else
            {
                SettingFXBDBList = JTableSettingHelper.Instance.SettingFXBZHIBIAODBList;
            }

            IEnumerable<IGrouping<string, GenericKV<string, string, string, string, string, string, string, string, string>>> groupRoots = SettingFXBDBList.GroupBy(kv => kv.Key2);
            if (groupRoots == null || groupRoots.Count() <= 0) return;
            foreach (IGrouping<string, GenericKV<string, string, string, string, string, string, string, string, string>> item in groupRoots)
            {
                string key = item.Key;
                // The parent sets only DisplayName, so its ID and SplitCount keep the Node
                // defaults that getChildNodes matches the first level against.
                Beldevo.Year_2017_Rep.View.fxbjy.Model.Node parentNode = new Beldevo.Year_2017_Rep.View.fxbjy.Model.Node { DisplayName = key };
                dataSource.Add(parentNode);
                var zbList = item.ToList();
                if (zbList != null && zbList.Count() > 0)
                {
                    getChildNodes(parentNode, zbList);
                }
            }
            ZhiBiaoTreeDataSource = dataSource;
        }

        private void getChildNodes(Beldevo.Year_2017_Rep.View.fxbjy.Model.Node parentNode, List<GenericKV<string, string, string, string, string, string, string, string, string>> searchList)
        {
            // Children are rows whose Key6 equals the parent's SplitCount plus one as text and
            // whose Key4 contains the parent's ID as a substring: for a parent at SplitCount 1
            // with ID "01", a row with Key6 "2" and Key4 "0103" qualifies. Recursion ends at a
            // node with no such rows.
            string splitCount = (parentNode.SplitCount + 1).ToString();
            var childGenericKeyValues = from a in searchList where a.Key6.Equals(splitCount) && a.Key4.Contains(parentNode.ID) select a;
            if (childGenericKeyValues == null || childGenericKeyValues.Count() <= 0) return;
            foreach (var gk in childGenericKeyValues)
            {
                // Each child takes ID from Key4, Name from Key2, TableName from Key1, DisplayName
                // and Zhibiao from Key3, Xuhao from Key5 and isJY from Key7; Name and DisplayName
                // are what the ZB queries and reason builder later match on.
                Beldevo.Year_2017_Rep.View.fxbjy.Model.Node childNode = new Beldevo.Year_2017_Rep.View.fxbjy.Model.Node
                {
                    ID = gk.Key4,
                    Name = gk.Key2,
                    TableName = gk.Key1,
                    ParentID = parentNode.ID,
                    DisplayName = gk.Key3,
                    Xuhao = gk.Key5,
                    Zhibiao = gk.Key3,
                    SplitCount = parentNode.SplitCount + 1,
                    isJY = gk.Key7
                };
                parentNode.AddChildNode(childNode);
                // Depth-first: a child's own children are attached before its next sibling is
                // built.
                getChildNodes(childNode, searchList);
            }
        }
        #endregion

        public void ZBExport()
        {
            // Returns without a message when no indicator is selected, whereas LoadZBItemSource
            // shows a prompt.
            if (SearchedZhiBiao == null) return;
            LoadingVisible = true;
            // The export runs on a pool task, so LoadingVisible and the message box are raised off
            // the UI thread. An exception inside the task clears LoadingVisible and is shown in a message box.
            Task.Factory.StartNew(() =>
            {
                double? minZengJian = null;
                double? maxZengJian = null;
                // Reads the ZB bounds, so an unparsable min or max box simply drops that bound
                // from the export.
                OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, true);
                IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();
                // The query uses ZBDqdm, the ZB level flags, the selected node's Name and
                // DisplayName, the change-type id and the free reason text.
                DataTable table = myReasonCheck.GetZBReasonStatisticsDataTable(ZBDqdm, ShengjiCheck, ShijiCheck, XianjiCheck, SearchedZhiBiao.Name, SearchedZhiBiao.DisplayName, this.ZBChangTypeSelectedValue, this.ZBChangeReasonText, minZengJian: minZengJian, maxZengJian: maxZengJian);

                //如果datatable中没有数据 则返回
                if (table.Rows.Count <= 0)
                {
                    LoadingVisible = false;
                    MessageBox.Show("没有要导出的数据，请查询后再导出。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                //列名
                DataTable tablecopy = new DataTable();
                // Every column of the copy is a string, so blank cells can stand in for the
                // -999999 values below.
                foreach (string[] typeAndValue in ValidtipColumnNames)
                {
                    DataColumn col = new DataColumn(typeAndValue[0], typeof(string));
                    tablecopy.Columns.Add(col);
                }

                foreach (DataRow reader in table.Rows)
                {
                    DataRow row = tablecopy.NewRow();
                    double lastNum = Convert.ToDouble(reader["lastNum"]);
                    double currentNum = Convert.ToDouble(reader["currentNum"]);
                    double ZENGJIAN = Convert.ToDouble(reader["ZENGJIAN"]);
                    int changeType = Convert.ToInt32(reader["changType"]);
                    // Numbers equal to -999999 are written as empty cells; any other value is
                    // written in its default string form, so 12.5 becomes "12.5".
                    if (lastNum == -999999)
                    {
                        row["lastNum"] = "";
                    }
                    else
                    {
                        row["lastNum"] = lastNum + "";
                    }
                    if (currentNum == -999999)
                    {
                        row["currentNum"] = "";
                    }
                    else
                    {
                        row["currentNum"] = currentNum + "";
                    }
                    if (ZENGJIAN == -999999)
                    {
                        row["ZENGJIAN"] = "";
                    }
                    else
                    {
                        row["zengjian"] = ZENGJIAN + "";
                    }
                    // The numeric type id is turned back into its label through
                    // ChangeType.GetModelById.
                    row["changType"] = ChangeType.GetModelById(changeType).Name;
                    row["RecordID"] = Convert.ToString(reader["RecordID"]);
                    row["FXBDM"] = Convert.ToString(reader["FXBDM"]);
                    row["FXBName"] = Convert.ToString(reader["FXBName"]);
                    row["FXBZB"] = Convert.ToString(reader["FXBZB"]);
                    row["DQDM"] = Convert.ToString(reader["DQDM"]);
                    row["DQMC"] = Convert.ToString(reader["DQMC"]);
                    row["changReason"] = Convert.ToString(reader["changReason"]);
                    row["changExplain"] = Convert.ToString(reader["changExplain"]);
                    tablecopy.Rows.Add(row);
                }
                // The file name joins the account name, current year, ZBDqdm and the current time
                // to the minute, so two exports in the same minute get the same name.
                string fileName = string.Format("{0}_{1}_{2}_分析表校验原因按指标统计_{3}",
                   UserContext.Instance.Account.Name, UserContext.Instance.CurrentYear, ZBDqdm, DateTime.Now.ToString("yyyy年MM月dd日HH时mm分")
                );

                GemBoxExcelHelper.ExportToExcel(tablecopy, fileName, ValidtipColumnNames, null, null);

                LoadingVisible = false;
            }).ContinueWith(t =>
            {
                // Only faults are handled here; a normal completion, including the no-data return,
                // has already cleared the flag inside the task.
                if (t.IsFaulted)
                {
                    LoadingVisible = false;
                    MessageBox.Show(t.Exception.GetBaseException().Message, "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            });
        }

        public void DQExport()
        {
            // The DQ export requires a clicked region; DQDqdm alone is not enough here, whereas
            // LoadDQItemSource falls back to it.
            if (SearchedRegionItem == null)
            {
                MessageBox.Show("请选择查询的地区");
                return;
            }

            LoadingVisible = true;
            Task.Factory.StartNew(() =>
            {
                string dqDm = string.Empty;
                // SearchedRegionItem is read again inside the task, so a selection changed after
                // the click is what gets exported, and the same property supplies the code in the
                // file name.
                if (SearchedRegionItem != null)
                    dqDm = SearchedRegionItem.DQDM;
                IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();

                double? minZengJian = null;
                double? maxZengJian = null;
                OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, false);

                // isValidate is 1 for valiteFXB and null for the other category.
                int? ZXBCategory = null;
                if (DQFXBCategory == FXBCategory.valiteFXB)
                {
                    ZXBCategory = 1;
                }

                // getDQZB turns the selected "group+Key3" keys into a comma list of distinct Key3
                // values.
                string dqZb = getDQZB();

                // The query reads the backing field _DQChangeTypeSelectedValue directly, along
                // with the selected groups text, the reason text, the DQ level flags and both
                // bounds.
                DataTable table = myReasonCheck.GetReasonStatisticsDataTable(dqDm, DQFXBSelectedText, dqZb, _DQChangeTypeSelectedValue, DQChangReasonSelectedText, DQShengjiCheck, DQShijiCheck, DQXianjiCheck, minZengJian: minZengJian, maxZengJian: maxZengJian, isValidate: ZXBCategory);

                //如果datatable中没有数据 则返回
                if (table.Rows.Count <= 0)
                {
                    LoadingVisible = false;
                    MessageBox.Show("没有要导出的数据，请查询后再导出。", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                //列名
                DataTable tablecopy = new DataTable();
                foreach (string[] typeAndValue in ValidtipColumnNames)
                {
                    DataColumn col = new DataColumn(typeAndValue[0], typeof(string));
                    tablecopy.Columns.Add(col);
                }

                // Rows are copied with the same -999999 and change-type handling as in ZBExport.
                foreach (DataRow reader in table.Rows)
                {
                    DataRow row = tablecopy.NewRow();
                    double lastNum = Convert.ToDouble(reader["lastNum"]);
                    double currentNum = Convert.ToDouble(reader["currentNum"]);
                    double ZENGJIAN = Convert.ToDouble(reader["ZENGJIAN"]);
                    int changeType = Convert.ToInt32(reader["changType"]);
                    if (lastNum == -999999)
                    {
                        row["lastNum"] = "";
                    }
                    else
                    {
                        row["lastNum"] = lastNum + "";
                    }
                    if (currentNum == -999999)
                    {
                        row["currentNum"] = "";
                    }
                    else
                    {
                        row["currentNum"] = currentNum + "";
                    }
                    if (ZENGJIAN == -999999)
                    {
                        row["ZENGJIAN"] = "";
                    }
                    else
                    {
                        row["zengjian"] = ZENGJIAN + "";
                    }
                    row["changType"] = ChangeType.GetModelById(changeType).Name;
                    row["RecordID"] = Convert.ToString(reader["RecordID"]);
                    row["FXBDM"] = Convert.ToString(reader["FXBDM"]);
                    row["FXBName"] = Convert.ToString(reader["FXBName"]);
                    row["FXBZB"] = Convert.ToString(reader["FXBZB"]);
                    row["DQDM"] = Convert.ToString(reader["DQDM"]);
                    row["DQMC"] = Convert.ToString(reader["DQMC"]);
                    row["changReason"] = Convert.ToString(reader["changReason"]);
                    row["changExplain"] = Convert.ToString(reader["changExplain"]);
                    tablecopy.Rows.Add(row);
                }
                string fileName = string.Format("{0}_{1}_{2}_分析表校验原因按地区统计_{3}",
                   UserContext.Instance.Account.Name, UserContext.Instance.CurrentYear, SearchedRegionItem.DQDM, DateTime.Now.ToString("yyyy年MM月dd日HH时mm分")
                );

                GemBoxExcelHelper.ExportToExcel(tablecopy, fileName, ValidtipColumnNames, null, null);

                LoadingVisible = false;
            }).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    LoadingVisible = false;
                    MessageBox.Show(t.Exception.GetBaseException().Message, "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            });
        }

        #region 按指标统计数据加载部分
        /// <summary>
        /// 加载按指标统计时节点行 索引数据
        /// </summary>
        /// <param name="region">地区根节点</param>
        private ModelFXBCheck LoadStatisticByIndex(ModelRegionInfo region, ObservableCollection<ModelFXBCheck> nodes)
        {
            // Builds the single root row of the ZB tree for region, with the region name in FXBZB,
            // and queries its record count at once; that query also overwrites ZBItemsSource. The
            // row is added to nodes and returned.
            ModelFXBCheck nodeFXB = new ModelFXBCheck();
            nodeFXB.IsLeafNode = false;
            nodeFXB.FXBZB = region.DQMC;
            nodeFXB.Region = region;
            nodeFXB.IsExpanded = false;
            nodeFXB.TotalCount = GetTotalCountStatisticByIndex(nodeFXB);
            nodes.Add(nodeFXB);

            int guoLuJiCi = nodeFXB.Region.levelNum;
            bool getNext = IsGetNextLevel(nodeFXB);
            // IsLeafNode was just set false, so the test reduces to no deeper level wanted and
            // exactly one record. Such a root shows expanded with its count hidden; any other root
            // gets a placeholder child with no Region, which LoadNodeStatisticByIndex recognises
            // and removes.
            if (!nodeFXB.IsLeafNode && !getNext && nodeFXB.TotalCount == 1)
            {
                nodeFXB.TotalCountVisible = Visibility.Collapsed;
                nodeFXB.IsExpanded = true;
            }
            else
            {
                var dynamicTreeData = new ModelFXBCheck();
                nodeFXB.Children.Add(dynamicTreeData);
            }
            return nodeFXB;
        }

        /// <summary>
        /// 判断是否还有下级目录
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool IsGetNextLevel(ModelFXBCheck node)
        {
            // Tells whether node opens into sub-regions rather than result rows: true when its
            // level is below the level of the first checked ZB flag. With ShijiCheck a level-0
            // node gives true and a level-1 node false; with ShengjiCheck only a level below 0
            // gives true, and with no flag checked the answer is false.
            bool results = false;
            if (node != null && node.Region != null)
            {
                int guoLuJiCi = node.Region.levelNum;
                if (ShengjiCheck && guoLuJiCi < 0)
                {
                    results = true;
                }
                else if (ShijiCheck && guoLuJiCi < 1)
                {
                    results = true;
                }
                else if (XianjiCheck && guoLuJiCi < 2)
                {
                    results = true;
                }
            }
            return results;
        }

        /// <summary>
        /// 根据地区树 指标树情况返回某地区下校验结果
        /// </summary>
        /// <param name="node"></param>
        public void LoadNodeStatisticByIndex(ModelFXBCheck node)
        {
            // Expands a ZB result row; null and leaf rows are ignored. The placeholder, a single
            // child with no Region, is cleared on the calling thread, and the query then runs on a
            // background thread that replaces node.Children when it finishes.
            if (node == null || node.IsLeafNode) return;

            if (node.Children.Count == 1 && node.Children[0].Region == null)
            {
                node.Children.Clear();
            }

            LoadingVisible = true;
            new Thread(() =>
            {
                try
                {
                    ObservableCollection<ModelFXBCheck> childs = null;
                    int guoLuJiCi = node.Region.levelNum;
                    bool getNext = IsGetNextLevel(node);
                    // Rows above the target level get sub-region rows, each with its own
                    // placeholder so it can be expanded in turn; rows at the target level get the
                    // result rows for the selected indicator.
                    if (!node.IsLeafNode && getNext)
                    {
                        childs = GetNextLevelStatisticByIndex(node.Region, guoLuJiCi + 1);

                        if (childs != null)
                        {
                            childs.ForEach(item =>
                            {
                                item.Children.Add(new ModelFXBCheck());
                            });
                        }
                    }
                    else
                    {
                        // The leaf fetch runs under the static lock, so two rows expanded together
                        // fetch one after the other; the DQ counterpart fetches without a lock.
                        lock (_locker)
                        {
                            var result = GetResultNodeStatisticByIndex(node);
                            if (result != null)
                            {
                                result.ForEach(item => {
                                    item.TotalCountVisible = Visibility.Collapsed;
                                });
                            }
                            childs = result;
                        }
                    }
                    node.Children = childs;//设置十字下级目录
                }
                catch (Exception)
                {
                }
                finally
                {
                    LoadingVisible = false;
                }
            })
            {
                // A background thread does not keep the process alive if the application exits
                // during a load.
                IsBackground = true
            }.Start();

            
        }


        public ObservableCollection<ModelFXBCheck> GetNextLevelStatisticByIndex(ModelRegionInfo root, int? levelNum = null)
        {
            // Builds sub-region rows for a ZB result row. The deepest level is 0, 1 or 2 from the
            // first checked flag among Shengji, Shiji and Xianji, or 0 when none is checked;
            // levels from root's level plus one up to it are queried and the first non-empty one
            // is used. A two-character code with ShijiCheck also adds level-2 rows for that code
            // followed by seven zeros.
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            string regionCode = root.DQDM;
            if (regionCode == "00") regionCode = string.Empty;

            ObservableCollection<ModelFXBCheck> nodes = new ObservableCollection<ModelFXBCheck>();
            List<ModelRegionInfo> dataSource = new List<ModelRegionInfo>();

            if (regionCode.Length == 2 && ShijiCheck)
            {
                //全国顶级
                ObservableCollection<ModelRegionInfo> results = dal.SelectEqual(regionCode + "0000000", 2);
                dataSource.AddRange(results);
            }
            ObservableCollection<ModelRegionInfo> results1 = null;

            int minChildLevel = root.levelNum + 1;
            int max;
            if (ShengjiCheck)
            {
                max = 0;
            }
            else if (ShijiCheck)
            {
                max = 1;
            }
            else if (XianjiCheck)
            {
                max = 2;
            }
            else
            {
                max = 0;
            }
            // Example: a root at level 0 with XianjiCheck tries level 1 then 2; a root at level 1
            // with ShijiCheck makes no query, so only the two-character rows, if any, remain.
            for (int i = minChildLevel; i <= max; i++)
            {
                results1 = dal.SelectEqual(regionCode, i);
                if (results1.Count != 0) break;
            }

            if (results1 != null && results1.Count > 0)
            {
                foreach (ModelRegionInfo child in results1)
                {
                    // Codes ending in a non-zero digit and seven zeros are dropped unless Shiji is
                    // checked, and codes ending in a non-zero digit and five zeros unless Xianji
                    // is checked; the rest are added once each by code.
                    if ((!ShijiCheck && Regex.IsMatch(child.DQDM, @"[1-9]0{7}$")) || (!XianjiCheck && Regex.IsMatch(child.DQDM, @"[1-9]0{5}$"))) continue;

                    if (dataSource.Exists(delegate(ModelRegionInfo itor) { return itor.DQDM == child.DQDM; }) == false)
                    {
                        dataSource.Add(child);
                    }
                }
            }

            for (int i = 0; i < dataSource.Count; i++)
            {
                ModelFXBCheck fxbItem = new ModelFXBCheck
                {
                    Region = dataSource[i],
                    FXBZB = dataSource[i].DQMC,
                    IsLeafNode = false
                };
                // Each candidate costs one count query, which also overwrites ZBItemsSource.
                fxbItem.TotalCount = GetTotalCountStatisticByIndex(fxbItem);
                // At the deepest level, or for any code ending in five or more zeros, a row with
                // no records is left out and a row with one record opens expanded with its count
                // hidden; rows above that level are kept even with zero records.
                if (fxbItem.Region.levelNum == max || fxbItem.Region.DQDM.EndsWith("00000"))
                {
                    if (fxbItem.TotalCount == 0) continue;
                    if (fxbItem.TotalCount == 1)
                    {
                        fxbItem.TotalCountVisible = Visibility.Collapsed;
                        fxbItem.IsExpanded = true;
                    }
                }
                
                nodes.Add(fxbItem);
            }
            return nodes;
        }

        /// <summary>
        /// 根据节点 查询某地区、分析表是否通过校验
        /// </summary>
        /// <param name="node"></param>
        public ObservableCollection<ModelFXBCheck> GetResultNodeStatisticByIndex(ModelFXBCheck node)
        {
            // Fetches result rows for node's region and the selected indicator from row
            // (ZBPageIndex - 1) * PageSize with a limit of 1000000000, storing the rows in
            // ZBItemsSource and the total in ZBItemsSourceCount. SearchedZhiBiao must be set,
            // since its Name and DisplayName are passed. It differs from
            // GetTotalCountStatisticByIndex only in passing false rather than true before the
            // bounds.
            int startRow = (ZBPageIndex - 1) * PageSize;

            IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();
            int totalCount = 0;

            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, true);

            ZBItemsSource = myReasonCheck.GetZBReasonStatistics(ref totalCount, startRow, 1000000000, node.Region.DQDM, ShengjiCheck, ShijiCheck, XianjiCheck, SearchedZhiBiao.Name, SearchedZhiBiao.DisplayName, ZBChangTypeSelectedValue, this.ZBChangeReasonText, false, minZengJian: minZengJian, maxZengJian: maxZengJian);
            ZBItemsSourceCount = totalCount;
            return ZBItemsSource;
        }
       
        /// <summary>
        /// 按指标统计时根据行节点 查询某地区、分析表校验不通过的总记录数
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public long GetTotalCountStatisticByIndex(ModelFXBCheck node)
        {
            // Count form of the ZB query, with the same arguments as GetResultNodeStatisticByIndex
            // but true before the bounds. It returns the total written through ref, keeps it in
            // zbCount, and also replaces ZBItemsSource with whatever the call returns.
            int totalCount = 0;
            IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();

            int startRow = (ZBPageIndex - 1) * PageSize;

            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, true);

            ZBItemsSource = myReasonCheck.GetZBReasonStatistics(ref totalCount, startRow, 1000000000, node.Region.DQDM, ShengjiCheck, ShijiCheck, XianjiCheck, SearchedZhiBiao.Name, SearchedZhiBiao.DisplayName, ZBChangTypeSelectedValue, this.ZBChangeReasonText, true, minZengJian: minZengJian, maxZengJian: maxZengJian);

            zbCount = totalCount;
            return totalCount;
        }

        private void OutZengJianValueStatisticByIndex(out double? minZengJian, out double? maxZengJian, bool isZb = true)
        {
            // Turns range text into optional bounds: isZb picks the ZB pair, otherwise the DQ
            // pair. Each side is parsed on its own with the current culture, so "12.5" gives 12.5
            // while empty or unparsable text gives null; a min above the max is passed on
            // unchanged.
            double result = 0;
            minZengJian = null;
            maxZengJian = null;
            if (isZb)
            {
                if (Double.TryParse(ZbMinZengJian, out result))
                {
                    minZengJian = result;
                }
                if (Double.TryParse(ZbMaxZengJian, out result))
                {
                    maxZengJian = result;
                }
            }
            else
            {
               
                if (Double.TryParse(DqMinZengJian, out result))
                {
                    minZengJian = result;
                }
                if (Double.TryParse(DqMaxZengJian, out result))
                {
                    maxZengJian = result;
                }
            }
        }
        #endregion

        #region 按地区统计数据加载部分
        /// <summary>
        /// 根据地区树 指标树情况返回某地区下校验结果
        /// </summary>
        /// <param name="node"></param>
        public void LoadNodeStatisticByDqdm(ModelFXBCheck node)
        {
            // DQ counterpart of LoadNodeStatisticByIndex: the same placeholder removal and
            // background thread, with the level test written out against the DQ flags and no lock
            // around the leaf fetch.
            if (node == null || node.IsLeafNode) return;

            if (node.Children.Count == 1 && node.Children[0].Region == null)
            {
                node.Children.Clear();
            }

            LoadingVisible = true;
            new Thread(() =>
            {
                try
                {
                    ObservableCollection<ModelFXBCheck> childs = null;
                    int guoLuJiCi = node.Region.levelNum;

                    bool getNext = false;
                    // Same rule as IsGetNextLevel on the DQ flags: with DQShijiCheck a level-0 row
                    // opens into sub-regions and a level-1 row into result rows.
                    if (DQShengjiCheck && guoLuJiCi < 0)
                    {
                        getNext = true;
                    }
                    else if (DQShijiCheck && guoLuJiCi < 1)
                    {
                        getNext = true;
                    }
                    else if (DQXianjiCheck && guoLuJiCi < 2)
                    {
                        getNext = true;
                    }
                    if (!node.IsLeafNode && getNext)
                    {
                        childs = GetNextLevelStatisticByDqdm(node.Region, guoLuJiCi + 1);

                        if (childs != null)
                        {
                            childs.ForEach(item =>
                            {
                                item.Children.Add(new ModelFXBCheck());
                            });
                        }
                    }
                    else
                    {
                        var result = GetResultNodeStatisticByDqdm(node);
                        if (result != null)
                        {
                            result.ForEach(item => {
                                item.TotalCountVisible = Visibility.Collapsed;
                            });
                        }
                        childs = result;
                    }
                    node.Children = childs;//设置十字下级目录
                }
                catch (Exception)
                {
                }
                finally
                {
                    LoadingVisible = false;
                }
            })
            {
                IsBackground = true
            }.Start();
        }


        public ObservableCollection<ModelFXBCheck> GetNextLevelStatisticByDqdm(ModelRegionInfo root, int? levelNum = null)
        {
            // Builds DQ sub-region rows like GetNextLevelStatisticByIndex, except that the deepest
            // level comes from GetDqGuoLuJiCi, so with no DQ flag checked no level query runs and
            // the list is empty, and the region name goes into FXBName instead of FXBZB.
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            string regionCode = root.DQDM;
            if (regionCode == "00") regionCode = string.Empty;

            ObservableCollection<ModelFXBCheck> nodes = new ObservableCollection<ModelFXBCheck>();
            List<ModelRegionInfo> dataSource = new List<ModelRegionInfo>();

            if (regionCode.Length == 2 && DQShijiCheck)
            {
                //全国顶级
                ObservableCollection<ModelRegionInfo> results = dal.SelectEqual(regionCode + "0000000", 2);
                dataSource.AddRange(results);
            }
            ObservableCollection<ModelRegionInfo> results1 = null;

            int minChildLevel = root.levelNum + 1;
            int max = GetDqGuoLuJiCi();

            for (int i = minChildLevel; i <= max; i++)
            {
                results1 = dal.SelectEqual(regionCode, i);
                if (results1.Count != 0) break;
            }

            if (results1 != null && results1.Count > 0)
            {
                foreach (ModelRegionInfo child in results1)
                {
                    if ((!DQShijiCheck && Regex.IsMatch(child.DQDM, @"[1-9]0{7}$")) || (!DQXianjiCheck && Regex.IsMatch(child.DQDM, @"[1-9]0{5}$"))) continue;

                    if (dataSource.Exists(delegate(ModelRegionInfo itor) { return itor.DQDM == child.DQDM; }) == false)
                    {
                        dataSource.Add(child);
                    }
                }
            }

            for (int i = 0; i < dataSource.Count; i++)
            {
                ModelFXBCheck fxbItem = new ModelFXBCheck
                {
                    Region = dataSource[i],
                    FXBName = dataSource[i].DQMC,
                    IsLeafNode = false
                };
                fxbItem.TotalCount = GetTotalCountStatisticByDqdm(fxbItem);
                // Same pruning as on the ZB side: at the deepest level, or for codes ending in
                // five zeros, zero-record rows are dropped and one-record rows open expanded with
                // their count hidden.
                if (fxbItem.Region.levelNum == max || fxbItem.Region.DQDM.EndsWith("00000"))
                {
                    if (fxbItem.TotalCount == 0) continue;
                    if (fxbItem.TotalCount == 1)
                    {
                        fxbItem.TotalCountVisible = Visibility.Collapsed;
                        fxbItem.IsExpanded = true;
                    }
                }

                nodes.Add(fxbItem);
            }
            return nodes;
        }

        /// <summary>
        /// 根据节点 查询某地区、分析表是否通过校验
        /// </summary>
        /// <param name="node"></param>
        public ObservableCollection<ModelFXBCheck> GetResultNodeStatisticByDqdm(ModelFXBCheck node)
        {
            // Fetches result rows for node's region with the selected groups, the Key3 list from
            // getDQZB, the change-type id, the reason text, the DQ level flags and both bounds,
            // from row (DQPageIndex - 1) * PageSize with a limit of 100000. isValidate is 1 only
            // for valiteFXB; the rows replace DQItemsSource and the total is not kept.
            int startRow = (DQPageIndex - 1) * PageSize;

            IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();

            string dqDm = DQDqdm;
            if (SearchedRegionItem != null)
                dqDm = SearchedRegionItem.DQDM;

            int totalCount = 0;

            string dqZb = getDQZB();

            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, false);

            int? ZXBCategory = null;
            if (DQFXBCategory == FXBCategory.valiteFXB)
            {
                ZXBCategory = 1;
            }
            DQItemsSource = myReasonCheck.GetReasonStatistics(ref totalCount, startRow, 100000, node.Region.DQDM, DQFXBSelectedText, dqZb, this._DQChangeTypeSelectedValue, this.DQChangReasonSelectedText, DQShengjiCheck, DQShijiCheck, DQXianjiCheck, false, minZengJian, maxZengJian, ZXBCategory);

            return DQItemsSource;
        }

        private string getDQZB()
        {
            // Example: "A+x,B+y,A+x" gives "x,y"; entries without exactly one '+' are skipped,
            // empty text gives an empty string, and the comma added after the last value is
            // trimmed.
            string dqZb = string.Empty;
            if (!string.IsNullOrEmpty(DQZBSelectedText))
            {
                List<string> zbStrList = new System.Collections.Generic.List<string>();
                foreach (var zbStr in DQZBSelectedText.Split(new char[] { ',' }))
                {
                    string[] arrZBStr = zbStr.Split('+');
                    if (arrZBStr.Length == 2 && !zbStrList.Contains(arrZBStr[1]))
                    {
                        zbStrList.Add(arrZBStr[1]);
                    }
                }

                foreach (var zbStr in zbStrList)
                {
                    dqZb += zbStr;
                    dqZb += ",";
                }
                dqZb = dqZb.TrimEnd(new char[] { ',' });
            }
            return dqZb;
        }

        /// <summary>
        /// 按地区统计时根据行节点 查询某地区、分析表校验不通过的总记录数
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public long GetTotalCountStatisticByDqdm(ModelFXBCheck node)
        {
            // Count form of the DQ query, with true before the bounds; it repeats getDQZB's
            // parsing inline, keeps the total in dqCount and returns it, and replaces
            // DQItemsSource with whatever the call returns.
            int startRow = (DQPageIndex - 1) * PageSize;

            IDALFxbjy myReasonCheck = DALResolver.Instance.Resolve<IDALFxbjy>();

            string dqDm = DQDqdm;
            if (SearchedRegionItem != null)
                dqDm = SearchedRegionItem.DQDM;

            int totalCount = 0;

            string dqZb = string.Empty;
            if (!string.IsNullOrEmpty(DQZBSelectedText))
            {
                List<string> zbStrList = new System.Collections.Generic.List<string>();
                foreach (var zbStr in DQZBSelectedText.Split(new char[] { ',' }))
                {
                    string[] arrZBStr = zbStr.Split('+');
                    if (arrZBStr.Length == 2 && !zbStrList.Contains(arrZBStr[1]))
                    {
                        zbStrList.Add(arrZBStr[1]);
                    }
                }

                foreach (var zbStr in zbStrList)
                {
                    dqZb += zbStr;
                    dqZb += ",";
                }
                dqZb = dqZb.TrimEnd(new char[] { ',' });
            }

            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(out minZengJian, out maxZengJian, false);

            int? ZXBCategory = null;
            if (DQFXBCategory == FXBCategory.valiteFXB)
            {
                ZXBCategory = 1;
            }

            DQItemsSource = myReasonCheck.GetReasonStatistics(ref totalCount, startRow, 100000, node.Region.DQDM, DQFXBSelectedText, dqZb, this._DQChangeTypeSelectedValue, this.DQChangReasonSelectedText, DQShengjiCheck, DQShijiCheck, DQXianjiCheck, true, minZengJian, maxZengJian, ZXBCategory);
            dqCount = totalCount;
            return totalCount;
        }
        #endregion
    }
}
