/*
 * Backs a WPF view where a region code, a table and its indicators are picked. Setting DQDM
 * validates it against the logged-in account's code, then looks up the code's names through the
 * region data-access object to fill DQMC and SelectedRegionInfo. The relay commands built in the
 * constructor only forward to events or a delegate that the view subscribes to. The indicator
 * selection, reached by its command or by double-clicking the selected table's tree row, first
 * requires SelectedGLBInfo and DQDM to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.CustomControl;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.bbdb
{
    public class glbdbViewModel : ViewModelBase
    {
        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set { _GLBIndicatorList = value; }

        }


        #region 标题信息

        /// <summary>
        /// Created lazily on the first non-empty code and then reused for every later assignment.
        /// </summary>
        private RegionCodeValidation dqdmValidation;
        private string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // DQMC is cleared first so an old name never survives a rejected or empty code;
                // only the success branch fills it again, through SetDQMC.
                DQMC = string.Empty;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // Refreshed on every assignment so the check always compares against the
                    // current account's code.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        // Two checks run in order, Validate and then ValidateContains99A; the
                        // first failure's message becomes the error, and the name lookup runs only
                        // when both pass.
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else if (!dqdmValidation.ValidateContains99A(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // The error is cleared before the lookup because SetDQMC may still set it
                        // again when the database does not hold this exact code.
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty or null code is recorded as an error through the indexer keyed by
                    // the property name instead of SetDataError.
                    this[this.PropertyName(() => DQDM)] = "地区代码不能为空";
                }
                // Raised in every branch, after the error state and DQMC are settled.
                RaisePropertyChanged(() => DQDM);
            }
        }

        private string _DQMC;
        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; RaisePropertyChanged(() => DQMC); }
        }

        private ModelRegionInfo _SelectedRegionInfo;
        /// <summary>
        /// 选择的行政区详细信息
        /// </summary>
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { _SelectedRegionInfo = value; }
        }

        #endregion

        private ModelGLBInfo _SelectedGLBInfo;
        /// <summary>
        /// 选择的过录表
        /// </summary>
        public ModelGLBInfo SelectedGLBInfo
        {
            get { return _SelectedGLBInfo; }
            set
            {
                // set the new value
                _SelectedGLBInfo = value;
                RaisePropertyChanged(() => SelectedGLBInfo);
            }
        }

        private GuoLuJiBie _guLuJiBie;
        /// <summary>
        /// 过录级别
        /// </summary>
        public GuoLuJiBie GuoLuJiBie
        {
            get { return _guLuJiBie; }
            set
            {
                // None is ignored: the previous level stays and no change notification is raised.
                if (value == GuoLuJiBie.None) return;
                _guLuJiBie = value;
                // set the new value
                RaisePropertyChanged(() => GuoLuJiBie);
            }
        }

        private QuShuLeiXing _quShuLeiXing = QuShuLeiXing.法定优先;
        /// <summary>
        /// 取数类型
        /// </summary>
        public QuShuLeiXing QuShuLeiXing
        {
            get { return _quShuLeiXing; }
            set
            {
                _quShuLeiXing = value;
                // set the new value
                RaisePropertyChanged(() => QuShuLeiXing);
            }
        }

        private Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
        /// <summary>
        /// 中央企业——其他收入列是否可见
        /// </summary>
        public Visibility ZhongYangQiTaShouRuVisible
        {
            get { return _ZhongYangQiTaShouRuVisible; }
            set
            {
                _ZhongYangQiTaShouRuVisible = value;

                RaisePropertyChanged(() => ZhongYangQiTaShouRuVisible);
            }
        }

        /// <summary>
        /// Each of these events is raised by its command's handler only when something is
        /// subscribed; with no subscriber the command does nothing.
        /// </summary>
        public event Action SelectDQDMHandler;
        public RelayCommand CommandOnSelectDQDM { get; set; }

        public event Action SelectTableNameHandler;
        public RelayCommand CommandOnSelectTableName { get; set; }

        public event Action SelectGLIndicatorHandler;
        public RelayCommand CommandOnSelectGLIndicator { get; set; }

        public RelayCommand<MouseButtonEventArgs> CommandOnMouseDoubleClickGLBTableList { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLIndicatorSelectedChanged { get; set; }

        #region 过录思路的容许版本路

        /// <summary>
        /// A public delegate field rather than an event, so assigning it replaces any handler set
        /// before.
        /// </summary>
        public Action<SelectionChangedEventArgs> OnSelectedGuoLuBiaoChangedHandler;
        public RelayCommand<SelectionChangedEventArgs> CommandOnGLBSelectedChanged { get; set; }

        #endregion

        public glbdbViewModel()
        {
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Goes through the full setter, so building the view model already validates the
                // code and queries region names; without a logged-in account DQDM stays null and
                // no error is set.
                DQDM = UserContext.Instance.Account.DQDM;
            }
            CommandOnSelectDQDM = new RelayCommand(OnSelectDQDM);
            CommandOnSelectTableName = new RelayCommand(OnSelectTableName);
            CommandOnSelectGLIndicator = new RelayCommand(OnSelectGLIndicator);

            CommandOnGLIndicatorSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnGLIndicatorSelectedChanged);

            #region 过录思路的容许版本路
            CommandOnGLBSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnSelectedGuoLuBiaoChanged);

            #endregion
        }

        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs arg)
        {
            if (OnSelectedGuoLuBiaoChangedHandler == null)
            {
                return;
            }

            OnSelectedGuoLuBiaoChangedHandler(arg);
        }


        /// <summary>
        /// 过录表过录思路列表选择的指标处理
        /// </summary>
        /// <param name="e"></param>
        private void OnGLIndicatorSelectedChanged(SelectionChangedEventArgs e)
        {
            // Only a ListView as OriginalSource is handled; other sources are ignored.
            ListView container = e.OriginalSource as ListView;
            if (container == null)
            {
                return;
            }
            ModelGLBIndicator item = container.SelectedItem as ModelGLBIndicator;
            if (item == null)
            {
                return;
            }
            // Each selection change flips the selected item's IsChecked, so picking a row toggles
            // its check state; picking the already selected row raises no SelectionChanged and
            // toggles nothing.
            item.IsChecked = !item.IsChecked;

        }

        /// <summary>
        /// 双击过录表"过录思路表"及"补充过录思路"时，进行弹出界面
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDoubleClickGLBTableList(MouseEventArgs e)
        {
            TreeListView treeView = e.Source as TreeListView;
            if (treeView == null)
            {
                return;
            }
            //get the clicked TreeViewItem
            Point pt = e.GetPosition(treeView);
            // Hit-tests the mouse position and walks up the visual tree to the nearest
            // TreeViewItem, so a double-click on any element inside a row resolves to that row.
            var element = treeView.InputHitTest(pt);
            DependencyObject obj = element as DependencyObject;
            while (obj != null)
            {
                if (obj is TreeViewItem)
                {
                    break;
                }
                obj = VisualTreeHelper.GetParent(obj);
            }
            TreeViewItem treeViewItem = obj as TreeViewItem;
            if (treeViewItem == null)
            {
                return;
            }
            ModelGLBInfo glbInfo = treeViewItem.DataContext as ModelGLBInfo;
            // Only a double-click on the row of the currently selected table continues; this is a
            // reference comparison, and a row bound to anything else is ignored.
            if (glbInfo != SelectedGLBInfo) return;


            // Goes through the same guards as the command, so the message boxes can appear here
            // too.
            OnSelectGLIndicator();
        }

        private void OnSelectDQDM()
        {
            if (SelectDQDMHandler == null)
            {
                return;
            }
            SelectDQDMHandler();
        }

        private void OnSelectTableName()
        {
            if (SelectTableNameHandler == null)
            {
                return;
            }

            SelectTableNameHandler();
        }

        private void OnSelectGLIndicator()
        {
            // The checks run in this order, so with neither value set only the table message is
            // shown.
            if (SelectedGLBInfo == null)
            {
                MessageBox.Show("请选择过录表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show("地区代码不能为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (SelectGLIndicatorHandler == null)
            {
                return;
            }

            SelectGLIndicatorHandler();
        }

        private void SetDQMC(string dqdm)
        {

            // If no implementation resolves, the method returns with DQMC empty and no error, as
            // the setter left it.
            IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
            if (regionDAL == null)
            {
                return;
            }
            // Returns entries for codes starting with dqdm; Key1 is compared with the code and
            // Key2 supplies the name.
            List<GenericKV<string, string>> dqmcList = regionDAL.SelectRegionNamesStartWith(dqdm, false);

            if (dqmcList != null && dqmcList.Count > 0)
            {
                // A prefix match is not enough: the exact code, compared case-insensitively, must
                // be among the results, otherwise the code is an error.
                if (!dqmcList.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {

                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }

                // Details are fetched again only when the code differs, ignoring case, from the
                // one already loaded.
                if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    SelectedRegionInfo = regionDAL.Select(dqdm, false, "regioninfo", "");
                }

                string tempDqdm = string.Empty;
                // Joins every Key2 with commas, trims trailing commas, splits and keeps the last
                // piece: names "A" and "B" give "A,B,", then ["A","B"], so DQMC becomes "B"; a
                // name containing commas contributes only its last piece.
                dqmcList.ForEach(item => tempDqdm += item.Key2 + ",");
                string[] dqmcArrary = tempDqdm.TrimEnd(",".ToCharArray()).Split(",".ToCharArray());
                DQMC = dqmcArrary[dqmcArrary.Length - 1];

                ClearDataError("DQDM");
            }
            else
            {
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }

        }
    }
}
