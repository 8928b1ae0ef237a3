/*
 * Backs a paged grid of check rows and the reason panel beside it. Most filter properties (region
 * scope, table, change type, filled-in state, grouping) reset the page and start a background
 * load. LoadData or GroupByLoadData then query the DAL resolved from DALResolver and push the
 * count and page into bound properties. Grid loads share LoadDataTask and loadVersion, and each
 * LoadData bumps the version so an older run's rows are dropped. Selecting a row rebuilds its
 * allowed reasons from JTableSettingHelper, and leaving it writes any changed reason and
 * explanation, which starts a follow-up check on a worker thread. Export writes the current
 * filter's full result to a spreadsheet, and ConfirmAll re-marks rows in bulk.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Data;
    using IxvoLia.JTableLib;
    using JTableSettingHelper = Beldevo.Year_2017_Rep.View.jblr.JTableSettingHelper;
    using System.Collections.ObjectModel;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.Model;
    using Beldevo.Year_2017_Rep.Model;
    using Beldevo.Year_2017_Rep.DataAccess;
    using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
    using System.Threading.Tasks;
    using System.Data.SqlClient;
    using System.Collections;
    using System.Windows.Threading;
    using DevExpress.Xpf.Grid;
    using IxvoLia.Configuration;
    using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
    using IxvoLia.CustomControl;
    using IxvoLia.Unity;
    using Aspose.Cells;
using System.Timers;
    using Beldevo.Year_2017_Rep.View.fxbjy.Utils;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Command;
using log4net;

    public class FxbjyListRegionViewModel : ViewModelBase 
    {
        #region StringArgCommand


        /// <summary>
        /// Sentinel entry with ID -1 that heads FXBDataSource in both table lists and is selected
        /// whenever either list is rebuilt; it sets only ID and FXBBH, so loads get whatever
        /// TableName that leaves.
        /// </summary>
        ModelFXBInfo infoAll = new ModelFXBInfo() { ID = -1, FXBBH = "全部" }; //全部分析表

        /// <summary>
        /// Backing delegate for StringArgCommandHandler; StringArgCommandExecute invokes it, and
        /// the accessors below update it without locks.
        /// </summary>
        Action<String> sg;
        /// <summary>
        /// StringArgDelegateEvent
        /// </summary>
        public event Action<String> StringArgCommandHandler
        {
            // Lock-free add: the combined delegate is stored only if sg still holds the value read
            // at the start of the pass; if another thread swapped it in between, CompareExchange
            // returns that newer value and the loop retries with it, so no concurrent subscription
            // is lost.
            add
            {
                Action<String> h = sg;
                Action<String> prev;
                do
                {
                    prev = h;
                    var sum = (Action<String>)Delegate.Combine(prev, value);
                    h = System.Threading.Interlocked.CompareExchange(ref sg, sum, prev);
                } while (h != prev);
            }
            // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that
            // was never added leaves the invocation list as it was.
            remove
            {
                Action<String> h = sg;
                Action<String> prev;
                do
                {
                    prev = h;
                    var diminish = (Action<String>)Delegate.Remove(prev, value);
                    h = System.Threading.Interlocked.CompareExchange(ref sg, diminish, prev);


                } while (h != prev);


            }
        }

        /// <summary>
        /// Created in the constructor around StringArgCommandExecute, so executing it from the view
        /// raises StringArgCommandHandler with the command parameter.
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<string> _stringArgCommand;
        /// <summary>
        /// SimpleCommand测试binding
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set
            {
                _stringArgCommand = value;
            }
        }

        public System.Windows.Controls.DataGrid dg
        {
            get;
            set;
        }

        //左边区域显示隐藏
        private Visibility _leftVisibility = Visibility.Collapsed;
        /// <summary>
        /// Collapsed only for the ungrouped ShowSortItem.all view; ChangeSortSelectionItem sets it
        /// on every sort change.
        /// </summary>
        public Visibility LeftVisibility
        {
            get { return _leftVisibility; }
            set
            {
                _leftVisibility = value;
                this.RaisePropertyChanged("LeftVisibility");
            }
        }

        //标题
        private String _HeaderText;
        public String HeaderText
        {
            get { return _HeaderText; }
            set
            {
                _HeaderText = value;
                this.RaisePropertyChanged("HeaderText");
            }
        }

        //变化原因说明是否可用
        private Boolean _ReasonExpainReadOnly = true;
        /// <summary>
        /// Set by ChangeReasonText: true when a chosen part is essentially the bare word 其他, false
        /// for any other non-empty reason; an empty reason leaves it unchanged.
        /// </summary>
        public Boolean ReasonExpainReadOnly
        {
            get { return _ReasonExpainReadOnly; }
            set
            {
                _ReasonExpainReadOnly = value;
                this.RaisePropertyChanged("ReasonExpainReadOnly");
            }
        }

        /// <summary>
        /// Region code passed to every query and used in the export file name; when ShowArea is
        /// dangqian the queries receive it with "dangqian" appended, while the file name keeps it
        /// plain. Setting it does not reload.
        /// </summary>
        private string _dqdm;
        /// <summary>
        /// 当前地区代码
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                this.RaisePropertyChanged("Dqdm");
            }
        }


        private string _dqmc;
        /// <summary>
        /// 当前地区名称
        /// </summary>
        public string Dqmc
        {
            get { return _dqmc; }
            set
            {
                _dqmc = value;
                this.RaisePropertyChanged("Dqmc");
            }
        }



        private string _DefaulfDqdm;

        public string DefaulfDqdm
        {
            get { return _DefaulfDqdm; }
            set
            {
                _DefaulfDqdm = value;
            }
        }


        /// <summary>
        /// Set to true synchronously by each load, export and ConfirmAll before its task starts,
        /// and cleared from inside the task, so those changes arrive on a worker thread.
        /// </summary>
        private Boolean _LoadingVisible;
        /// <summary>
        /// 是否显示进度条
        /// </summary>
        public Boolean LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }

        private string _TipContent;
        /// <summary>
        /// 显示变化原因
        /// </summary>
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;

                // Every assignment, including the self-assignment in ChangeReasonText, re-runs the
                // input check: BtnSaveIsEnable follows its result, and MsgContent is overwritten
                // only for non-empty text, so clearing the explanation keeps the last message
                // shown.
                string resultMsg = "";
                bool result = Beldevo.Year_2017_Rep.View.ValidateHelper.CheckInputStringHelper.CheckInputString(_TipContent, out resultMsg);

                //当输入原因里面包含#,＃,'，‘符合的时候．确定按钮不可用．
                BtnSaveIsEnable = result;


                if (!string.IsNullOrEmpty(_TipContent))
                    MsgContent = resultMsg;


                this.RaisePropertyChanged("TipContent");
            }
        }

        private string _ChangeReasonText;
        /// <summary>
        /// 变化原因
        /// </summary>
        public string ChangeReasonText
        {
            get { return _ChangeReasonText; }
            set
            {
                _ChangeReasonText = value;
                this.RaisePropertyChanged("ChangeReasonText");
                // An empty reason clears the explanation and disables saving; the empty TipContent
                // assignment first re-evaluates BtnSaveIsEnable from the input check, and the next
                // line then forces it off.
                if (string.IsNullOrEmpty(value))
                {
                    TipContent = "";
                    BtnSaveIsEnable = false;
                }
                else
                {
                    // Recomputed from scratch for each new value; it stays true only if some part
                    // matches below, and AutoLastSave reads it to decide whether an explanation is
                    // required.
                    isHaveOther = false;
                    string[] ss = value.Split(',');
                    ReasonExpainReadOnly = false;
                    foreach (string st in ss)
                    {
                        //去除特殊符号【，。；？~！：‘“”’【】（）】
                        List<char> punctuation = "[，。；？~！：‘“”’【】（）]".ToList();
                        // Counts the characters above code 127 in this part, leaving out the
                        // listed full-width punctuation: "其他" and "其他。" give 2 and match the test
                        // below, while "其他原因" gives 4 and does not.
                        List<char> m = st.ToList().FindAll(e => e > 127 && !punctuation.Contains(e));

                        if (m.Count() < 3 && st.Contains("其他"))//如果选择原因没有其他 
                        {
                            ReasonExpainReadOnly = true;
                            // Self-assignment re-runs the TipContent setter, so the save button
                            // reflects whether the kept explanation passes the input check; the
                            // explanation is kept rather than cleared.
                            TipContent = TipContent;
                            isHaveOther = true;
                            break;
                        }
                    }

                    // Without such a part the explanation is cleared; saving is enabled when the
                    // first listed reason is non-empty, otherwise BtnSaveIsEnable keeps what the
                    // TipContent setter just gave it. For ",x" the first part is empty.
                    if (!isHaveOther)
                    {
                        TipContent = "";
                        if (ss[0].Length > 0)
                        {
                            BtnSaveIsEnable = true;
                        }
                    }
                }
            }
        }

        private string _MsgContent;
        /// <summary>
        /// 提示说明
        /// </summary>
        public string MsgContent
        {
            get { return _MsgContent; }
            set { _MsgContent = value; this.RaisePropertyChanged("MsgContent"); }
        }

        private bool _BtnSaveIsEnable = default(bool);
        /// <summary>
        ///确定按钮可用性判断
        /// </summary>
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set
            {
                _BtnSaveIsEnable = value; this.RaisePropertyChanged("BtnSaveIsEnable");
            }
        }


        private TianBaoQingKuangItem _TianBaoQingKuang;
        /// <summary>
        /// 当前表表情况
        /// </summary>

        public TianBaoQingKuangItem TianBaoQingKuang
        {
            get
            {
                return _TianBaoQingKuang;
            }
            set
            {
                // Mapped to the isExplain filter: weitianbao gives 0, yitianbao gives 1, any other
                // value no filter. A new value resets the page to 1, which itself calls LoadData
                // if the page moved, then loads again; the later run bumps the version, so the
                // earlier run's rows are discarded unless it had already finished.
                if (_TianBaoQingKuang == value) return;
                _TianBaoQingKuang = value;
                this.RaisePropertyChanged("TianBaoQingKuang");
                PageIndex = 1;
                LoadData();
            }
        }

        bool _IsBianDongData;
        /// <summary>
        /// 是否是变动数据
        /// </summary>
        public bool IsBianDongData
        {
            get { return _IsBianDongData; }
            set
            {
                // Passed as a flag to every count, page and group query and to the export; unlike
                // the other filters it reloads even when set to the value it already holds.
                _IsBianDongData = value;
                this.RaisePropertyChanged("IsBianDongData");
                PageIndex = 1;
                LoadData();
            }
        }

        private ShowAreaItem _ShowArea;
        /// <summary>
        /// 显示区域
        /// </summary>

        public ShowAreaItem ShowArea
        {
            get
            { return _ShowArea; }
            set
            {
                // dangqian makes the queries use Dqdm with "dangqian" appended; any other value
                // uses Dqdm as is.
                if (_ShowArea == value) return;
                _ShowArea = value;
                this.RaisePropertyChanged("ShowArea");
                PageIndex = 1;
                LoadData();
            }
        }

        private ShowSortItem _ShowSort;
        /// <summary>
        /// 当前显示类别
        /// </summary>
        public ShowSortItem ShowSort
        {
            get
            { return _ShowSort; }
            set
            {
                // ShowSortItem.all loads plain pages; bianhua, diqu and zhibiao first load a group
                // list and filter by the chosen group's Header as change reason, table code or
                // indicator. Its int value goes to GetGroupByData as the grouping kind.
                if (_ShowSort == value) return;
                _ShowSort = value;
                this.RaisePropertyChanged("ShowSort");
                PageIndex = 1;
                ChangeSortSelectionItem();
            }
        }

        /// <summary>
        /// 切换排序
        /// </summary>
        private void ChangeSortSelectionItem()
        {
            // The side panel is shown by default and hidden only for the ungrouped view, which
            // keeps the previous HeaderText.
            LeftVisibility = Visibility.Visible;
            switch (ShowSort)
            {
                case ShowSortItem.all:
                    LeftVisibility = Visibility.Collapsed;
                    break;
                case ShowSortItem.bianhua:
                    HeaderText = "变化原因";
                    break;
                case ShowSortItem.diqu:
                    HeaderText = "地区名称";
                    break;
                case ShowSortItem.zhibiao:
                    HeaderText = "指标名称";
                    break;
                default:
                    break;
            }
            LoadData();
        }

        private ObservableCollection<ModelFXBInfo> _FXBDataSource = new ObservableCollection<ModelFXBInfo>();
        /// <summary>
        /// 指标代码数据源
        /// </summary>
        public ObservableCollection<ModelFXBInfo> FXBDataSource
        {
            get
            {
                // Refilled in place by AllFxbCheck and JiaoYanCheck, so bound lists see Clear and
                // Add notifications; the setter raises no change event.
                return _FXBDataSource;
            }
            set
            {
                _FXBDataSource = value;
            }
        }

        /// <summary>
        /// Its TableName feeds the grid loads, and TableNameEX or TableName the export. Loads read
        /// it on the worker thread without a null check, so it must be set before the first load,
        /// which JiaoYanCheck does in the constructor. Setting it does not reload.
        /// </summary>
        ModelFXBInfo _FXBInfoSelectedItem;
        /// <summary>
        /// 当前分析表
        /// </summary>
        public ModelFXBInfo FXBInfoSelectedItem
        {
            get
            {
                return _FXBInfoSelectedItem;
            }
            set
            {
                _FXBInfoSelectedItem = value;
                this.RaisePropertyChanged("FXBInfoSelectedItem");
            }
        }

        ObservableCollection<ChangeType> _SearchChangeTypeDataSource;
        /// <summary>
        /// 分析分析表类型数据源
        /// </summary>
        public ObservableCollection<ChangeType> SearchChangeTypeDataSource
        {
            get
            {
                return _SearchChangeTypeDataSource;
            }
            set
            {
                _SearchChangeTypeDataSource = value;
                this.RaisePropertyChanged("SearchChangeTypeDataSource");
            }
        }

        /// <summary>
        /// ChangeType.All means no change-type filter, and queries then receive null. Changing it
        /// does not reload by itself.
        /// </summary>
        ChangeType _SearchChangeTypeSelectedItem = ChangeType.All;
        /// <summary>
        /// 当前分析表类型
        /// </summary>
        public ChangeType SearchChangeTypeSelectedItem
        {
            get
            {
                return _SearchChangeTypeSelectedItem;
            }
            set
            {
                _SearchChangeTypeSelectedItem = value;
                this.RaisePropertyChanged("SearchChangeTypeSelectedItem");
            }
        }

        /// <summary>
        /// Built by GetChangReasonList for the selected row; keys are the reason texts and values
        /// are fresh GUID strings, so only the keys carry meaning here.
        /// </summary>
        Dictionary<string, object> _ChangReasonDataSource = null;
        /// <summary>
        /// 变化原因集合
        /// </summary>
        public Dictionary<string, object> ChangeReasonDataSource
        {
            get
            {
                return _ChangReasonDataSource;
            }
            set
            {
                _ChangReasonDataSource = value;
                this.RaisePropertyChanged("ChangeReasonDataSource");
            }
        }

        ObservableCollection<ModelFxbGroupBy> _GroupByItemSource;
        /// <summary>
        /// 分组下拉列表
        /// </summary>
        public ObservableCollection<ModelFxbGroupBy> GroupByItemSource
        {
            get
            {
                return _GroupByItemSource;
            }
            set
            {
                _GroupByItemSource = value;
                this.RaisePropertyChanged("GroupByItemSource");
            }
        }

        ModelFxbGroupBy _GroupBySelectedItem;
        /// <summary>
        /// 当前选择类别
        /// </summary>
        public ModelFxbGroupBy GroupBySelectedItem
        {
            get
            {
                return _GroupBySelectedItem;
            }
            set
            {
                // Ignored when unchanged; otherwise reloads through GroupByLoadData, which keeps
                // the current group list and filters by this item's Header. LoadData also sets it
                // to the first group, which starts GroupByLoadData from inside that load.
                if (_GroupBySelectedItem == value) return;

                _GroupBySelectedItem = value;
                this.RaisePropertyChanged("GroupBySelectedItem");
                PageIndex = 1;
                GroupByLoadData();

            }
        }

        /// <summary>
        /// Replaced with a new collection per page, and set to null by LoadDataTaskDispose at the
        /// start of every load.
        /// </summary>
        private ObservableCollection<ModelFXBCheck> _ItemSource;
        /// <summary>
        /// 数据源
        /// </summary>
        public ObservableCollection<ModelFXBCheck> ItemsSource
        {
            get
            {
                return _ItemSource;
            }
            set
            {
                _ItemSource = value;
                this.RaisePropertyChanged("ItemsSource");
            }
        }

        /// <summary>
        /// Reason the row had when it was selected; AutoLastSave compares against it to skip the
        /// write when nothing changed.
        /// </summary>
        private string oldSelectItemChangReason;

        private ModelFXBCheck _SelectedItem;
        /// <summary>
        /// 当前选择行
        /// </summary>
        public ModelFXBCheck SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {

                // The outgoing row is saved before the field changes, so AutoLastSave still
                // reaches it through SelectedItem, together with the reason and explanation edited
                // on it.
                if (_SelectedItem != null)
                {
                    AutoLastSave();
                }

                _SelectedItem = value;
                this.RaisePropertyChanged("SelectedItem");

 
                if (_SelectedItem != null)
                {
                    // Order matters: GetChangReasonList clears TipContent and isHaveOther, so the
                    // stored explanation is restored after it, and ChangeReasonText comes last so
                    // its 其他 check sees that explanation; a reason without such a part clears it
                    // again.
                    oldSelectItemChangReason = _SelectedItem.ChangReason;
                    GetChangReasonList();

                    if (!string.IsNullOrEmpty(_SelectedItem.ChangExlain))
                    {
                        TipContent = _SelectedItem.ChangExlain;
                    }

                    ChangeReasonText = _SelectedItem.ChangReason;
                }
            }
        }

        private int _ItemsSourceCount;
        /// <summary>
        /// 结果条数
        /// </summary>
        public int ItemsSourceCount
        {
            get
            { return _ItemsSourceCount; }
            set
            {
                _ItemsSourceCount = value;
                this.RaisePropertyChanged("ItemsSourceCount");
            }
        }

        /// <summary>
        /// Rows per page; the offset is (PageIndex - 1) * PageSize, so page 3 at 500 starts at row
        /// 1000. Changing it does not reload.
        /// </summary>
        private int m_nPageSize = 500;
        public int PageSize
        {
            get { return m_nPageSize; }
            set
            {
                m_nPageSize = value;
                this.RaisePropertyChanged("PageSize");
            }
        }
        private int _PageIndex = 1;
        public int PageIndex
        {
            get
            {
                return _PageIndex;
            }
            set
            {
                // Equal values are ignored, so filter setters that reset it to 1 only trigger a
                // load from here when the page actually moves.
                if (_PageIndex == value) return;
                _PageIndex = value;
                this.RaisePropertyChanged("PageIndex");
                LoadData();
            }
        }

        private bool _AllFxbCheck;
        /// <summary>
        /// 全部分析表
        /// </summary>
        public bool AllFxbCheck
        {
            get { return _AllFxbCheck; }
            set
            {
                // When true the list is rebuilt as the all entry followed by every main table; the
                // all entry is then selected even when set to false, and unlike JiaoYanCheck no
                // reload starts.
                _AllFxbCheck = value;

                if (value)
                {
                    FXBDataSource.Clear();
                    FXBDataSource.Add(infoAll); //全部
                    foreach (var st in allFXBList)
                        FXBDataSource.Add(st);
                }

                this.RaisePropertyChanged("AllFxbCheck");

                FXBInfoSelectedItem = infoAll;
            }
        }

        private bool _JiaoYanCheck;
        /// <summary>
        /// 已校验分析表
        /// </summary>
        public bool JiaoYanCheck
        {
            get { return _JiaoYanCheck; }
            set
            {
                // Also passed to every query as a flag. When true the list holds the all entry
                // followed by the checked tables; either way the selection returns to the all
                // entry and the grid reloads.
                _JiaoYanCheck = value;

                if (value)
                {
                    FXBDataSource.Clear();
                    FXBDataSource.Add(infoAll);
                    foreach (var st in jyFXBList)
                        FXBDataSource.Add(st);
                }

                this.RaisePropertyChanged("JiaoYanCheck");

                FXBInfoSelectedItem = infoAll;

                LoadData();
            }
        }

        #endregion

        #region 属性成员


        /// <summary>
        /// Latest grid task; LoadDataTaskDispose drops the reference so a new one can be stored,
        /// without stopping the old one.
        /// </summary>
        Task LoadDataTask; //加载数据任务
        /// <summary>
        /// Bumped atomically by each LoadData; a run compares its captured number with the current
        /// one before publishing rows.
        /// </summary>
        int loadVersion; //加载序号
        /// <summary>
        /// 构造函数
        /// </summary>
        public FxbjyListRegionViewModel()
        {

            StringArgCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(StringArgCommandExecute);

            //变化类型
            SearchChangeTypeDataSource = ChangeType.AllList;

            //已经校验的分析表
            jyFXBList = JTableSettingHelper.Instance.SelectByIsJYTable();

            List<ModelFXBInfo> list1 = DALResolver.Instance.Resolve<IDALFxb>().SelectByIsZhuBiao(1);
            allFXBList = new List<ModelFXBInfo>();
            // Main tables are copied into new entries carrying TableNameEX as TableName plus
            // FXBBH, so selecting one gives the grid loads the extended table name.
            foreach (var st in list1)
            {
                ModelFXBInfo info = new ModelFXBInfo();
                info.TableName = st.TableNameEX;
                info.FXBBH = st.FXBBH;
                allFXBList.Add(info);
            }

            // Needs both lists above, since the setter copies jyFXBList into the table list,
            // selects the all entry and starts a load; the LoadData call after it bumps the
            // version, so the first run's rows are dropped unless it already finished.
            JiaoYanCheck = true;
            LoadData();
        }

        #endregion

        #region 事件
        /// <summary>
        /// Forwards the command parameter to every StringArgCommandHandler subscriber; with no
        /// subscriber nothing happens.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (sg != null)
            {
                sg(args);
            }
        }
        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            //关闭原有任务
            LoadingVisible = true;
            // This clears the grid and drops the task reference. An earlier task that is still
            // running keeps going, but its rows are discarded once a newer load has started.
            LoadDataTaskDispose();
            // Captured before the task starts; any later LoadData bumps the counter, and this run
            // then returns without touching ItemsSource, ItemsSourceCount or LoadingVisible.
            int version = System.Threading.Interlocked.Increment(ref loadVersion);
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                // Filters are read on the worker thread when the task runs, not when LoadData was
                // called, so a property changed in between is already reflected.
                var offSet = (PageIndex - 1) * PageSize;
                IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();

                // For example Dqdm "X" with ShowArea dangqian queries "Xdangqian".
                var dqdm = Dqdm;
                if (ShowArea == ShowAreaItem.dangqian)
                    dqdm += "dangqian";

                ChangeType ct = null;
                if (SearchChangeTypeSelectedItem != ChangeType.All)
                {
                    ct = SearchChangeTypeSelectedItem;
                }

                int? isExplain = null;
                if (TianBaoQingKuang == TianBaoQingKuangItem.weitianbao)
                {
                    isExplain = 0;
                }
                else if (TianBaoQingKuang == TianBaoQingKuangItem.yitianbao)
                {
                    isExplain = 1;
                }

                // The ungrouped path uses TableName as stored, while GroupByLoadData lower-cases
                // it.
                String TableName = this.FXBInfoSelectedItem.TableName;

                if (ShowSort == ShowSortItem.all)
                {
                    try
                    {
                        // Count and page take the same filters, with null group values meaning no
                        // group filter; the count drives paging while the page holds at most
                        // PageSize rows.
                        var count = dal.GetCount(dqdm, TableName, ct, isExplain, JiaoYanCheck, null, null, null, IsBianDongData);
                        var page = dal.GetPageData(offSet, PageSize, dqdm, TableName, ct, isExplain, JiaoYanCheck, null, null, null, IsBianDongData);
                        if (version != System.Threading.Thread.VolatileRead(ref loadVersion)) return;
                        ItemsSourceCount = count;
                        ItemsSource = page;
                    }
                    catch (Exception e)
                    {
                        // A failed query is logged with its filters; the grid keeps the null set
                        // by LoadDataTaskDispose, and LoadingVisible is still cleared after the
                        // catch.
                        String LogError = string.Format("无分组数据查询出错，查询条件为dqdm:{0}, FXBDM:{1},ChangType:{2},isExplain:{3}", dqdm, TableName, ct != null ? ct.Name : null, isExplain);
                        log.Error(LogError, e);
                    }
                }
                else
                {
                    try
                    {
                        //重载转换下拉列表
                        GroupByItemSource = dal.GetGroupByData(dqdm, TableName, ct, isExplain, (int)ShowSort, false, IsBianDongData);
                        // Choosing the first group goes through the GroupBySelectedItem setter,
                        // which resets the page and starts GroupByLoadData; this run then also
                        // loads that group itself below.
                        if (GroupByItemSource != null && GroupByItemSource.Count > 0)
                        {
                            GroupBySelectedItem = GroupByItemSource.ElementAt(0);
                        }


                        // With no groups the grid, selection and count are cleared and the
                        // indicator is turned off here, because the return skips the final reset;
                        // clearing SelectedItem first auto-saves the row that was selected.
                        if (GroupByItemSource.Count <= 0)
                        {
                            ItemsSource = null;
                            SelectedItem = null;
                            ItemsSourceCount = 0;
                            LoadingVisible = false;
                            return;
                        }

                        {
                            String FXBDM = null;
                            String FXBZB = null;
                            String Change = null;

                            // Exactly one group filter is set, chosen by ShowSort: bianhua filters
                            // by change reason, diqu by table code and zhibiao by indicator, each
                            // taking the group's Header.
                            if (ShowSort == ShowSortItem.bianhua)
                            {
                                Change = GroupBySelectedItem.Header;
                            }
                            else if (ShowSort == ShowSortItem.diqu)
                            {
                                FXBDM = GroupBySelectedItem.Header;
                            }
                            else if (ShowSort == ShowSortItem.zhibiao)
                            {
                                FXBZB = GroupBySelectedItem.Header;
                            }

                            var count = dal.GetCount(dqdm, TableName, ct, isExplain, JiaoYanCheck, FXBDM, FXBZB, Change, IsBianDongData);
                            var page = dal.GetPageData(offSet, PageSize, dqdm, TableName, ct, isExplain, JiaoYanCheck, FXBDM, FXBZB, Change, IsBianDongData);
                            if (version != System.Threading.Thread.VolatileRead(ref loadVersion)) return;
                            ItemsSourceCount = count;
                            ItemsSource = page;

                        }
                    }
                    catch (Exception e)
                    {
                        var LogError = "分组数据查询出错";
                        log.Error(LogError, e);
                    }
                }
                LoadingVisible = false;
            });
        }


        public void GroupByLoadData()
        {
            //关闭原有任务
            LoadingVisible = true;
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Reuses the current group list and selected group instead of reloading them,
                    // and takes no load version, so its result is published whenever it finishes.
                    var offSet = (PageIndex - 1) * PageSize;
                    IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();
                    string dqdm = string.Empty;
                    dqdm = Dqdm;
                    if (ShowArea == ShowAreaItem.dangqian)
                        dqdm += "dangqian";

                    ChangeType ct = null;
                    if (SearchChangeTypeSelectedItem != ChangeType.All)
                    {
                        ct = SearchChangeTypeSelectedItem;
                    }

                    int? isExplain = null;
                    if (TianBaoQingKuang == TianBaoQingKuangItem.weitianbao)
                    {
                        isExplain = 0;
                    }
                    else if (TianBaoQingKuang == TianBaoQingKuangItem.yitianbao)
                    {
                        isExplain = 1;
                    }

                    // Lower-cased here, and kept null for an entry without a TableName.
                    string TableName = this.FXBInfoSelectedItem.TableName == null ? null : this.FXBInfoSelectedItem.TableName.ToLower();

                    // An empty group list clears the grid, selection and count and returns early.
                    if (GroupByItemSource.Count <= 0)
                    {
                        ItemsSource = null;
                        ItemsSourceCount = 0;
                        SelectedItem = null;
                        LoadingVisible = false;
                        return;
                    }

                    String FXBDM = null;
                    String FXBZB = null;
                    String Change = null;

                    // With no selected group all three group filters stay null, so the page
                    // matches the ungrouped query.
                    if (GroupBySelectedItem != null)
                    {
                        if (ShowSort == ShowSortItem.bianhua)
                        {
                            Change = GroupBySelectedItem.Header;
                        }
                        else if (ShowSort == ShowSortItem.diqu)
                        {
                            FXBDM = GroupBySelectedItem.Header;
                        }
                        else if (ShowSort == ShowSortItem.zhibiao)
                        {
                            FXBZB = GroupBySelectedItem.Header;
                        }
                    }

                    {
                        // The page is fetched before the count here, the reverse of LoadData; both
                        // use identical filters.
                        ItemsSource = dal.GetPageData(offSet, PageSize, dqdm, TableName, ct, isExplain, JiaoYanCheck, FXBDM, FXBZB, Change, IsBianDongData);
                        ItemsSourceCount = dal.GetCount(dqdm, TableName, ct, isExplain, JiaoYanCheck, FXBDM, FXBZB, Change, IsBianDongData);
                    }
                    LoadingVisible = false;
                }
                catch (Exception ex)
                {
                    log.Error("GroupByLoadData", ex);
                }
            });
        }


        private static ILog log = LogManager.GetLogger(typeof(FxbjyListRegionViewModel));
        /// <summary>
        /// Each pair is a column key and its header text; Export creates one string column per key
        /// in this order and passes the list to the spreadsheet writer, so a pair that Export does
        /// not fill stays unset in every row.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]>()
        {
                                new string[]{"RecordID"         , "序号"},
                                new string[]{"FXBDM"             , "分析表"},
                                new string[]{"FXBName"           , "分析表名"},
                                new string[]{"FXBZB"             , "分析表指标"},
                                new string[]{"DQDM"              , "地区代码"},
                                new string[]{"DQMC"              , "地区名称"},
                                new string[]{"lastNum"           , "上年数"},
                                new string[]{"currentNum"        , "今年数"},
                                new string[]{"ZENGJIAN"          , "增减"},
                                new string[]{"changType"         , "变化类型"},
                                new string[]{"changReason"       , "变化原因"},
                                new string[]{"changExplain"      , "原因说明"},
        };

        public string changReason { get; set; }
        /// <summary>
        /// Set by ChangeReasonText when a bare 其他 part is chosen and reset by GetChangReasonList;
        /// AutoLastSave refuses to save while it is set and the explanation is empty.
        /// </summary>
        public bool isHaveOther { get; set; }

        /// <summary>
        /// 自动保存变化原因
        /// </summary>
        private void AutoLastSave()
        {
            try
            {
                // A chosen 其他 reason with no explanation is not written, so the outgoing row stays
                // as stored.
                if (isHaveOther && string.IsNullOrEmpty(TipContent))
                {
                    return;
                }
                // Nothing is written when neither the reason nor the explanation changed. A null
                // reason throws here, and the catch below logs it, so the row is not saved. A
                // missing explanation counts as empty.
                if (ChangeReasonText.Equals(oldSelectItemChangReason) && (SelectedItem.ChangExlain ?? "").Equals(TipContent ?? ""))
                {
                    return;
                }
                IDALFxbjy dalExplain = DALResolver.Instance.Resolve<IDALFxbjy>();
                SelectedItem.ChangReason = ChangeReasonText;
                SelectedItem.ChangExlain = TipContent;

                // An empty reason marks the row unexplained with TJZJ 0; otherwise it is
                // explained, with TJZJ 1 when IsValid is 1 and 4 when not. A TJZJ of -1 is kept in
                // both cases except when IsValid is 1.
                if (string.IsNullOrEmpty(ChangeReasonText))
                {
                    SelectedItem.IsExplain = 0;
                    if (SelectedItem.TJZJ != -1)
                        SelectedItem.TJZJ = 0;
                }
                else
                {
                    SelectedItem.IsExplain = 1;
                    if (SelectedItem.IsValid == 1)
                    {
                        SelectedItem.TJZJ = 1;
                    }
                    else
                    {
                        if (SelectedItem.TJZJ != -1)
                            SelectedItem.TJZJ = 4;
                    }
                }

                dalExplain.Update(SelectedItem);

                // Unlike Save, the follow-up check starts without looking at Update's return
                // value.
                joinValiteColumn();
            }
            catch (Exception ex)
            {
                log.Error("自动保存出错", ex);
            }

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="text">变化原因</param>
        public void Save(String text)
        {
            // Uses the passed reason rather than ChangeReasonText and marks the row explained once
            // both checks pass; the TJZJ rule matches the non-empty branch of AutoLastSave.
            if (SelectedItem == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选中要填写原因说明的行。");
                return;
            }

            if (string.IsNullOrEmpty(text))
            {
                System.Windows.Forms.MessageBox.Show("请选择变化原因！");
                return;
            }

            SelectedItem.ChangReason = text;
            SelectedItem.ChangExlain = TipContent;
            SelectedItem.IsExplain = 1;
            if (SelectedItem.IsValid == 1)
            {
                SelectedItem.TJZJ = 1;
            }
            else
            {
                //对于无效数据的增量判断无作用
                //保存数据时如果该数据是列间平衡的，那么保持之前的增量；
                //如果该数据是列间不平衡的，那么增量为4
                if (SelectedItem.TJZJ != -1)
                    SelectedItem.TJZJ = 4;
            }
            IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();
            int r = dal.Update(SelectedItem);
            // The follow-up check only starts when Update reports at least one affected row.
            if (r > 0)
            {
                //调用新线程进行已变数据检查并保存
                joinValiteColumn();
            }
        }

        private void joinValiteColumn()
        {
            // Read synchronously, so when AutoLastSave runs from the SelectedItem setter the
            // outgoing row is passed.
            ModelFXBCheck savedItem = SelectedItem;
            Task.Factory.StartNew(() =>
            {

                // The check runs on a worker thread for the row that was saved, even when the
                // selection has moved on or been cleared by the time it starts.
                if (savedItem == null)
                {
                    Console.WriteLine("kong");
                    return;
                }


                // A snapshot of the saved row is taken so the reason, change type and region stay
                // fixed while the user moves to another row.
                ModelFXBCheck currentSelectedItem = (ModelFXBCheck)savedItem.Clone();


                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                dal.Select();

                IDALFxbjy dalExplain = DALResolver.Instance.Resolve<IDALFxbjy>();



                // Check settings are looked up for the saved row's own region, whereas
                // GetChangReasonList uses region "00".
                var fxbList = JTableSettingHelper.Instance.getFxbJYInfoList(currentSelectedItem.DQDM);

                // Each comma-separated reason is handled on its own; a reason with no matching
                // setting is skipped.
                string[] changeReasons = currentSelectedItem.ChangReason.Split(',');


                if (changeReasons.Length <= 0)
                    return;

                foreach (var changReason in changeReasons)
                {
                    IEnumerable<GenericKV<string, string, string, string, string, string, string, string, string>> model;

                    string fxbdm = currentSelectedItem.TableNameEx;
                    // A setting matches on table (TableNameEx), XuHao, change-type name and the
                    // exact reason text; only the first match is used.
                    model = fxbList.Where(w => w.Key1.Equals(fxbdm) && w.Key5.Equals(currentSelectedItem.XuHao)
                        && w.Key7.Equals(currentSelectedItem.ChangType.Name) && w.Key8.Equals(changReason));

                    if (model.Count() > 0)
                    {
                        var item = model.ToList()[0];
                        // Key9 lists the checks to run as comma-separated items.
                        var valitedString = item.Key9;

                        //分解字符串
                        if (!string.IsNullOrEmpty(valitedString))
                        {

                            string[] valiteds = valitedString.Split(',');

                            if (valitedString.Length > 0)
                            {

                                //分解
                                foreach (string s in valiteds)
                                {

                                    // Each item is split at its last underscore: for "A_B_12"
                                    // jybhStr is "12" and jyFxbdm is "A_B".
                                    int startIndex = s.LastIndexOf("_");
                                    string jybhStr = s.Remove(0, startIndex + 1);
                                    string jyFxbdm = s.Remove(startIndex, s.Length - startIndex);

                                    // Called once per listed item with the row's region and change
                                    // type and the setting's Key2 and Key1.
                                    CommonUtil.jyvalue(currentSelectedItem.DQDM, jyFxbdm, jybhStr, currentSelectedItem.ChangType, item.Key2, item.Key1);

                                }
                            }
                        }
                    }
                }

            });

        }

        private void GetChangReasonList()
        {
            //原因说明

            try
            {
                // Resets the explanation and the 其他 flag first, so the SelectedItem setter has to
                // restore the explanation afterwards.
                TipContent = "";
                isHaveOther = false;
                changReason = "";
                // Reasons come from the settings for region "00", matched on FXBDM, XuHao and
                // change-type name, so the offered list does not depend on the row's region.
                var fxbList = JTableSettingHelper.Instance.getFxbJYInfoList("00");
                var model = fxbList.Where(w =>
                    w.Key1.Equals(SelectedItem.FXBDM)
                    && w.Key5.Equals(SelectedItem.XuHao)
                    && w.Key7.Equals(SelectedItem.ChangType.Name)
                );

                var reasonsByChange = new Dictionary<string, object>();


                foreach (var m in model)
                {

                    // Reasons containing 上年无数据 are left out for a NotComparable row whose LastNum
                    // is not -999999 while CurrentNum is -999999.
                    if (SelectedItem.ChangType == ChangeType.NotComparable && SelectedItem.LastNum != -999999
                        && SelectedItem.CurrentNum == -999999 && m.Key8.Contains("上年无数据"))
                    {

                    }
                    else
                    {
                        // A reason text listed twice makes Add throw; the catch logs it and
                        // ChangeReasonDataSource keeps its previous list.
                        reasonsByChange.Add(m.Key8, Guid.NewGuid().ToString());
                    }
                }

                ChangeReasonDataSource = reasonsByChange;
            }
            catch (Exception ex)
            {
                log.Error("获取变化原因出错", ex);
            }
        }

        /// <summary>
        /// 导出，全部导出
        /// </summary>
        public void Export()
        {
            // Shares the filter mapping of LoadData but reads the whole result as a DataTable
            // instead of a page, on its own task, so it neither replaces nor waits for a grid
            // load.
            LoadingVisible = true;
            ExprotDataTaskDispose();
            exportTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();
                    if (dal == null)
                    {
                        return;
                    }

                    var dqdm = string.Empty;
                    dqdm = Dqdm;
                    if (ShowArea == ShowAreaItem.dangqian)
                        dqdm += "dangqian";

                    ChangeType ct = null;
                    if (SearchChangeTypeSelectedItem != ChangeType.All)
                    {
                        ct = SearchChangeTypeSelectedItem;
                    }

                    int? isExplain = null;
                    if (TianBaoQingKuang == TianBaoQingKuangItem.weitianbao)
                    {
                        isExplain = 0;
                    }
                    else if (TianBaoQingKuang == TianBaoQingKuangItem.yitianbao)
                    {
                        isExplain = 1;
                    }

                    // Uses TableNameEX, falling back to TableName, which the grid loads use. The
                    // "全部" entry sets neither.
                    String TableName = this.FXBInfoSelectedItem.TableNameEX ?? this.FXBInfoSelectedItem.TableName;
                    System.Data.DataTable data = null;
                    if (ShowSort == ShowSortItem.all)
                    {
                        data = dal.GetDataTable(JiaoYanCheck, IsBianDongData, dqdm, TableName, ct, isExplain, null, null, null);
                    }
                    else
                    {
                        String FXBDM = null;
                        String FXBZB = null;
                        String Change = null;

                        // As in GroupByLoadData, no selected group leaves all three group filters
                        // null.
                        if (GroupBySelectedItem != null)
                        {
                            if (ShowSort == ShowSortItem.bianhua)
                            {
                                Change = GroupBySelectedItem.Header;
                            }
                            else if (ShowSort == ShowSortItem.diqu)
                            {
                                FXBDM = GroupBySelectedItem.Header;
                            }
                            else if (ShowSort == ShowSortItem.zhibiao)
                            {
                                FXBZB = GroupBySelectedItem.Header;
                            }
                        }

                        data = dal.GetDataTable(JiaoYanCheck, IsBianDongData, dqdm, TableName, ct, isExplain, FXBDM, FXBZB, Change);

                    }

                    // Every output column is a string, so empty text can replace -999999 values.
                    var table = new System.Data.DataTable();

                    foreach (var myItem in ValidtipColumnNames)
                    {
                        DataColumn col = new DataColumn(myItem[0], typeof(string));
                        table.Columns.Add(col);
                    }

                    //对数据进行处理
                    long currentSelectId = 1;
                    foreach (DataRow row in data.Rows)
                    {
                        DataRow dr = table.NewRow();
                        double lastNum = Convert.ToDouble(row["lastNum"]);
                        double currentNum = Convert.ToDouble(row["currentNum"]);
                        double zengjian = Convert.ToDouble(row["ZENGJIAN"]);
                        int changType = Convert.ToInt32(row["changType"]);

                        if (lastNum == -999999)
                            dr["lastNum"] = "";
                        else
                            dr["lastNum"] = lastNum.ToString();

                        if (currentNum == -999999)
                            dr["currentNum"] = "";
                        else
                            dr["currentNum"] = currentNum.ToString();

                        // DataRow lookup by name falls back to a case-insensitive match, so
                        // writing "zengjian" fills the ZENGJIAN column.
                        if (zengjian == -999999)
                            dr["ZENGJIAN"] = "";
                        else
                            dr["zengjian"] = zengjian.ToString();

                        dr["changType"] = ChangeType.GetModelById(changType).Name;

                        //校验序号
                        dr["RecordID"] = currentSelectId++;
                        //分析表代码
                        dr["FXBDM"] = Convert.ToString(row["FXBDM"]);
                        dr["FXBName"] = Convert.ToString(row["FXBName"]);
                        dr["FXBZB"] = Convert.ToString(row["FXBZB"]);
                        //地区代码
                        dr["DQDM"] = Convert.ToString(row["DQDM"]);
                        dr["DQMC"] = Convert.ToString(row["DQMC"]);
                        //变化原因
                        dr["changReason"] = Convert.ToString(row["changReason"]);
                        dr["changExplain"] = Convert.ToString(row["changExplain"]);
                        table.Rows.Add(dr);
                    }
                    // The file name joins account name, current year, the plain Dqdm, a fixed
                    // label and the time to the minute; the column list supplies the headers.
                    GemBoxExcelHelper.ExportToExcel(table,
                        string.Format("{0}_{1}_{2}_分析表校验信息说明_{3}",
                        UserContext.Instance.Account.Name,
                        UserContext.Instance.CurrentYear,
                        Dqdm,
                        DateTime.Now.ToString("yyyy年MM月dd日HH时mm分")),
                    ValidtipColumnNames, null, null);

                }
                catch (Exception ex)
                {
                    log.Error("导出失败", ex);
                }
                finally
                {
                    // Runs on every exit, including the early return when no DAL is resolved and a
                    // failed export.
                    LoadingVisible = false;
                }
            });
        }

        /// <summary>
        /// 关闭加载任务
        /// </summary>
        private void LoadDataTaskDispose()
        {
            //数据清楚，为了切换地区综合表进度条显示的比较平滑　
            ItemsSource = null;
            if ((LoadDataTask != null))
            {
                // Only a task in a final state is disposed, since Task.Dispose throws for one
                // still running; either way the reference is cleared for the next load.
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }
        Task exportTask = null;
        private void ExprotDataTaskDispose()
        {
            if ((exportTask != null))
            {
                // Same rule for the export task; the reference is cleared even when no task
                // exists.
                if (exportTask.IsCompleted || exportTask.IsCanceled || exportTask.IsFaulted)
                {
                    exportTask.Dispose();
                }
            }
            exportTask = null;
        }

        /// <summary>
        /// 当关闭此界面时执行的操作
        /// </summary>
        public void Unload()
        {
            //关闭数据取数任务
            LoadDataTaskDispose();
        }
        /// <summary>
        /// Main tables from SelectByIsZhuBiao(1), shown when AllFxbCheck is set.
        /// </summary>
        System.Collections.Generic.List<IxvoLia.Model.ModelFXBInfo> allFXBList;
        /// <summary>
        /// Checked tables from JTableSettingHelper, shown when JiaoYanCheck is set.
        /// </summary>
        System.Collections.Generic.List<IxvoLia.Model.ModelFXBInfo> jyFXBList;

        internal void ConfirmAll()
        {
            LoadingVisible = true;
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();
                List<ModelFXBCheck> datas = dal.GetTJZJIs2();
                foreach (var data in datas)
                {
                    // Valid rows that are explained get TJZJ 1, invalid rows get 4, and valid
                    // unexplained rows keep their value but are still written back.
                    if (data.IsValid == 1)
                    {
                        //当前是有效数据列间平衡
                        if (data.IsExplain == 1)
                        {
                            //是变化数据并且做过说明,那么标记为绿色UIElement
                            data.TJZJ = 1;
                        }
                    }
                    else
                    {
                        //对于无效数据的增量判断无作用
                        data.TJZJ = 4;
                    }
                    dal.Update(data);

                }
                // Reloads from the worker thread once all rows are written; LoadData bumps the
                // version itself, so a load that was running before is dropped.
                LoadData();
                LoadingVisible = false;
            });
        }
    }
}
