/*
 * Backs a view where the user picks a region code, a table and that table's indicators before a
 * comparison. The region code is checked in its setter against the logged-in account's code. When
 * it is valid, the region data-access service resolves it to a region name and a region record,
 * and any failure is kept as a data error on DQDM. The commands do not do the picking themselves:
 * they raise events that the view subscribes to. The indicator command first requires a selected
 * table and a non-empty region code, and the double-click handler reaches that same path once it
 * confirms the clicked row is the selected table.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Common.Validation;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.Common.Validation;

namespace IxvoLia.View.ReportComparison
{
    public class glbdbViewModel : ViewModelBase
    {
        #region 变量定义

        /// <summary>
        /// Replacing the list raises no property change, so a binding that has already read it
        /// keeps showing the old instance.
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;

        /// <summary>
        /// Created on the first non-empty DQDM assignment and reused for every later one.
        /// </summary>
        private RegionCodeValidation dqdmValidation;
        private string _DQDM;

        private string _DQMC;

        /// <summary>
        /// Defaults to ZhongYang until QuShuLeiXing is assigned.
        /// </summary>
        private QuShuLeiXing _quShuLeiXing = QuShuLeiXing.ZhongYang;
        private Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
        
        private ModelRegionInfo _SelectedRegionInfo; // 地区代码选择结果
        private ModelGLBInfo _SelectedGLBInfo;

        private GuoLuJiBie _guLuJiBie; //国录表级别
        #endregion

        #region 事件

        /// <summary>
        /// 地区代码选择事件
        /// </summary>
        public event Action SelectDQDMHandler;

        /// <summary>
        /// 表名称选择事件
        /// </summary>
        public event Action SelectTableNameHandler;

        /// <summary>
        /// 指标选择事件
        /// </summary>
        public event Action SelectGLIndicatorHandler; // 国录指标选择

        /// <summary>
        /// 过录表选择变化事件
        /// </summary>
        public Action<SelectionChangedEventArgs> OnSelectedGuoLuBiaoChangedHandler;

        #endregion

        #region 命令定义

        /// <summary>
        /// Only raises SelectDQDMHandler; the subscriber does the actual region selection.
        /// </summary>
        public RelayCommand CommandOnSelectDQDM { get; set; }

        public RelayCommand CommandOnSelectTableName { get; set; }

        public RelayCommand CommandOnSelectGLIndicator { get; set; }

        /// <summary>
        /// 国录表双击
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> CommandOnMouseDoubleClickGLBTableList { get; set; }

        /// <summary>
        /// Wired to OnGLIndicatorSelectedChanged, which toggles the checked flag of the indicator
        /// selected in the list.
        /// </summary>
        public RelayCommand<SelectionChangedEventArgs> CommandOnGLIndicatorSelectedChanged { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLBSelectedChanged { get; set; }

        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        public glbdbViewModel()
        {
            // Without a logged-in account DQDM stays null, the setter never runs and no validation
            // error is recorded.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Goes through the DQDM setter, so the account's own code is validated and its
                // region name looked up during construction.
                DQDM = UserContext.Instance.Account.DQDM; // 获取地区代码
            }

            CommandOnSelectDQDM = new RelayCommand(OnSelectDQDM);
            CommandOnSelectTableName = new RelayCommand(OnSelectTableName);
            CommandOnSelectGLIndicator = new RelayCommand(OnSelectGLIndicator);
            
            CommandOnGLIndicatorSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnGLIndicatorSelectedChanged);

            CommandOnGLBSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnSelectedGuoLuBiaoChanged);
        }

        #region 属性定义

        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set
            {
                _GLBIndicatorList = value;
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
                // Cleared first so a name belonging to the previous code never stays next to an
                // invalid or empty new code.
                DQMC = string.Empty;

                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // The validator's reference code is re-read from the logged-in account on
                    // every assignment.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        this.SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        this.ClearDataError("DQDM");
                        // The name lookup runs only after validation passes, and it can still
                        // record its own error if the code is not found.
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty or null code records its message through the base class indexer
                    // rather than through SetDataError.
                    this["DQDM"] = "地区代码不能为空";
                }

                // Raised after validation and the name lookup, so bound views see the code
                // together with its error state and name.
                this.RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                this.RaisePropertyChanged("DQMC");
            }
        }

        /// <summary>
        /// 地区代码选择结果
        /// </summary>
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set
            {
                _SelectedRegionInfo = value;
            }
        }

        /// <summary>
        /// 过录表选择结果
        /// </summary>
        public ModelGLBInfo SelectedGLBInfo
        {
            get { return _SelectedGLBInfo; }
            set
            {
                _SelectedGLBInfo = value;
                this.RaisePropertyChanged("SelectedGLBInfo");
            }
        }

        /// <summary>
        /// 过录表级别
        /// </summary>
        public GuoLuJiBie GuoLuJiBie
        {
            get { return _guLuJiBie; }
            set
            {
                // A value of -1 is ignored: the previous level is kept and no change notification
                // is raised.
                if ((int)value == -1) return;
                _guLuJiBie = value;
                this.RaisePropertyChanged("GuoLuJiBie");
            }
        }

        /// <summary>
        /// 比较类型
        /// </summary>
        public QuShuLeiXing QuShuLeiXing
        {
            get { return _quShuLeiXing; }
            set
            {
                _quShuLeiXing = value;
                this.RaisePropertyChanged("QuShuLeiXing");
            }
        }

        /// <summary>
        /// 中央其他收入显示属性
        /// </summary>
        public Visibility ZhongYangQiTaShouRuVisible
        {
            get { return _ZhongYangQiTaShouRuVisible; }
            set
            {
                _ZhongYangQiTaShouRuVisible = value;
                this.RaisePropertyChanged("ZhongYangQiTaShouRuVisible");
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Forwards the list's selection change to whoever set OnSelectedGuoLuBiaoChangedHandler;
        /// nothing happens if it is unset.
        /// </summary>
        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs arg)
        {
            if (OnSelectedGuoLuBiaoChangedHandler != null)
            {
                OnSelectedGuoLuBiaoChangedHandler(arg);
            }
        }

        /// <summary>
        /// 国录表双击
        /// </summary>
        public void OnMouseDoubleClickGLBTableList(MouseEventArgs e)
        {
            // Only events whose source is a TreeListView are handled.
            var treeview = e.Source as TreeListView;
            if (treeview == null) return;
            Point pt = e.GetPosition(treeview);
            var hitElement = treeview.InputHitTest(pt) as DependencyObject;
            // Walks up the visual tree from the hit element to its enclosing TreeViewItem, so a
            // double-click on any text inside a row resolves to that row; clicks outside every row
            // end at null and are ignored.
            while (hitElement != null && !(hitElement is TreeViewItem))
            {
                hitElement = VisualTreeHelper.GetParent(hitElement);
            }
            var treeViewItem = hitElement as TreeViewItem;
            if (treeViewItem == null) return;
            var selectedItem = treeViewItem.DataContext as ModelGLBInfo;
            // Acts only when the clicked row is the current SelectedGLBInfo, so double-clicking a
            // row other than the selected one does nothing.
            if (selectedItem != SelectedGLBInfo) return;
            var tableName = selectedItem.TableName.ToLower();
            // Tables whose lower-cased name starts with z4d or z4jd are refused with a message;
            // for example Z4D1 becomes z4d1 and is refused, while z4a1 goes on to the indicator
            // command.
            if (tableName.StartsWith("z4d") || tableName.StartsWith("z4jd"))
            {
                MessageBox.Show(string.Format("上年无{0}表,不支持对比！", selectedItem.ZBBH), "提示", MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                return;
            }
            OnSelectGLIndicator();
        }

        private void OnSelectDQDM()
        {
            if (SelectDQDMHandler != null)
            {
                SelectDQDMHandler();
            }
        }

        private void OnSelectTableName()
        {
            if (SelectTableNameHandler != null)
            {
                SelectTableNameHandler();
            }
        }

        /// <summary>
        /// Each check shows a message and returns before the event is raised, so subscribers can
        /// rely on SelectedGLBInfo being set and DQDM being non-empty.
        /// </summary>
        private void OnSelectGLIndicator()
        {
            if (SelectedGLBInfo == null)
            {
                MessageBox.Show("请选择过录表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show("地区代码不能为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (SelectGLIndicatorHandler != null)
            {
                SelectGLIndicatorHandler();
            }
        }

        /// <summary>
        /// Every selection change flips IsChecked on the list's currently selected item; events
        /// whose original source is not a ListView are ignored.
        /// </summary>
        private void OnGLIndicatorSelectedChanged(SelectionChangedEventArgs e)
        {
            var tempListView = e.OriginalSource as ListView;
            if (tempListView == null) return;
            var selectedIndicatorModel = tempListView.SelectedItem as ModelGLBIndicator;
            if (selectedIndicatorModel == null) return;
            selectedIndicatorModel.IsChecked = !selectedIndicatorModel.IsChecked;
        }

        /// <summary>
        /// Looks up the regions whose code starts with dqdm and accepts the code only if one
        /// returned entry's Key1 equals it, ignoring case. The region record is fetched again only
        /// when it is missing or belongs to a different code. The displayed name is the last
        /// comma-separated piece of all Key2 values joined together: for Key2 values A and B, the
        /// text A,B, is trimmed to A,B and split, which gives B.
        /// </summary>
        private void SetDQMC(string dqdm)
        {
            var iDALRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (iDALRegion == null) return;
            var dataList = iDALRegion.SelectRegionNamesStartWith(dqdm, false);
            if (dataList != null && dataList.Count > 0)
            {
                // A prefix match alone is not enough; for input 11, an entry 110 is returned by
                // the prefix query but fails this exact comparison.
                if (!dataList.Exists(item => string.Compare(item.Key1, dqdm,true) == 0))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }

                if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm,true) != 0)
                {
                    SelectedRegionInfo = iDALRegion.Select(dqdm, false, "regioninfo", "");
                }

                string tempDqdm = string.Empty;
                dataList.ForEach(item =>
                    {
                        tempDqdm += item.Key2 + ",";
                    });

                // TrimEnd strips every trailing comma, so an empty Key2 on the last entry yields
                // the name of the entry before it.
                string[] tempDqmc = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                DQMC = tempDqmc[tempDqmc.Length - 1];
                this.ClearDataError("DQDM");
            }
            else
            {
                // An empty or missing result is treated the same as an unknown code.
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }
        #endregion
    }
}
