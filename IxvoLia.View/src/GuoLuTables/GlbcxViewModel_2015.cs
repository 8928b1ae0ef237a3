/*
 * Backs the query screen where a region code and a table are chosen before indicators are picked.
 * Setting DQDM checks the code against the signed-in account, looks up its display name through
 * the region data layer, and decides whether the ZhongYangQiTaShouRu option is shown; hiding that
 * option also unchecks it. The commands only forward to events or delegates that the hosting view
 * subscribes to, so the view opens the dialogs, while OnSelectGLIndicator first checks that a
 * table and a region code are present. The constructor assigns DQDM from the account, so
 * validation and the name lookup already run during construction.
 */
using IxvoLia.Common.Validation;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.Common.Validation;

namespace IxvoLia.View.GuoLuTables
{
    public class GlbcxViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Assigned from outside; the setter raises no change notification, so bindings are not
        /// told when the list is replaced.
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        /// <summary>
        /// Created on the first non-empty DQDM and reused afterwards; its DQDM is refreshed from
        /// the account on every assignment.
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        private string _DQDM;
        private string _DQMC;
        /// <summary>
        /// Cached region record; SetDQMC reloads it only when its DQDM differs from the accepted
        /// code, ignoring case.
        /// </summary>
        private ModelRegionInfo _SelectedRegionInfo;
        private ModelGLBInfo _SelectedGLBInfo;

        private GuoLuJiBie _guLuJiBie;
        private QuShuLeiXing _quShuLeiXing;

        private bool _IsZhongYangQiTaShouRuChecked;
        private Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;

        public Action<SelectionChangedEventArgs> OnSelectedGuoLuBiaoChangedHandler;

        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set { _GLBIndicatorList = value; }
        }

        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // Name and option visibility are reset first, so a failed or empty code never
                // keeps the previous region's name or a checked ZhongYangQiTaShouRu box.
                DQMC = string.Empty;
                ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                        dqdmValidation = new RegionCodeValidation();

                    // When an account is signed in, the validator is given the account's own DQDM;
                    // otherwise it keeps whatever DQDM it already held.
                    if (UserContext.Instance.Account != null)
                        dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // Only a code that passes validation reaches the database lookup, and that
                        // lookup can still reject it and set its own error.
                        SetDQMC(_DQDM);
                        // Code "00" is the only value that reveals the ZhongYangQiTaShouRu option;
                        // every other code leaves it collapsed from the reset above.
                        if (_DQDM == "00")
                        {
                            ZhongYangQiTaShouRuVisible = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    // An empty or null code is flagged through the indexer instead of
                    // SetDataError, and no name lookup happens.
                    this["DQDM"] = "地区代码不能为空";
                }

                // Raised on every path, including invalid codes, so bindings refresh and show the
                // error state.
                RaisePropertyChanged("DQDM");
            }
        }

        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { _SelectedRegionInfo = value; }
        }

        public ModelGLBInfo SelectedGLBInfo
        {
            get { return _SelectedGLBInfo; }
            set
            {
                _SelectedGLBInfo = value;
                RaisePropertyChanged("SelectedGLBInfo");
            }
        }

        public GuoLuJiBie GuoLuJiBie
        {
            get { return _guLuJiBie; }
            set
            {
                // None is ignored, so a binding that pushes None keeps the previously chosen level
                // instead of clearing it.
                if (value == GuoLuJiBie.None)
                    return;

                _guLuJiBie = value;
                RaisePropertyChanged("GuoLuJiBie");
            }
        }

        public QuShuLeiXing QuShuLeiXing
        {
            get { return _quShuLeiXing; }
            set
            {
                _quShuLeiXing = value;
                RaisePropertyChanged("QuShuLeiXing");
            }
        }

        public Visibility ZhongYangQiTaShouRuVisible
        {
            get { return _ZhongYangQiTaShouRuVisible; }
            set
            {
                _ZhongYangQiTaShouRuVisible = value;
                RaisePropertyChanged("ZhongYangQiTaShouRuVisible");

                // Keeps the rule that the option can be checked only while it is visible: any
                // non-Visible value forces IsZhongYangQiTaShouRuChecked to false.
                if (_ZhongYangQiTaShouRuVisible != System.Windows.Visibility.Visible)
                    IsZhongYangQiTaShouRuChecked = false;
            }
        }

        public bool IsZhongYangQiTaShouRuChecked
        {
            get { return _IsZhongYangQiTaShouRuChecked; }
            set
            {
                _IsZhongYangQiTaShouRuChecked = value;
                RaisePropertyChanged("IsZhongYangQiTaShouRuChecked");
            }
        }

        #region SelectDQDMHandler
        public event Action SelectDQDMHandler;

        public RelayCommand CommandOnSelectDQDM { get; set; }
        #endregion

        #region SelectTableNameHandler
        public event Action SelectTableNameHandler;

        public RelayCommand CommandOnSelectTableName { get; set; }
        #endregion

        #region SelectGLIndicatorHandler
        public event Action SelectGLIndicatorHandler;

        public RelayCommand CommandOnSelectGLIndicator { get; set; }
        #endregion

        public RelayCommand<MouseButtonEventArgs> CommandOnMouseDoubleClickGLBTableList { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLIndicatorSelectedChanged { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLBSelectedChanged { get; set; }

        public GlbcxViewModel_2015()
        {
            // DQDM is assigned through the property, so validation and the region lookup run here,
            // before any command exists.
            if (IxvoLia.Configuration.UserContext.Instance != null)
                if (IxvoLia.Configuration.UserContext.Instance.Account != null)
                {
                    DQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
                }

            CommandOnSelectDQDM = new RelayCommand(OnSelectDQDM);
            CommandOnSelectTableName = new RelayCommand(OnSelectTableName);
            CommandOnSelectGLIndicator = new RelayCommand(OnSelectGLIndicator);

            CommandOnGLIndicatorSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnGLIndicatorSelectedChanged);
            CommandOnGLBSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnSelectedGuoLuBiaoChanged);
        }

        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs arg)
        {
            if (OnSelectedGuoLuBiaoChangedHandler == null) return;
            OnSelectedGuoLuBiaoChangedHandler(arg);
        }

        private void OnGLIndicatorSelectedChanged(SelectionChangedEventArgs e)
        {
            // Each time the raising ListView's selection changes to an item, that item's IsChecked
            // flips; a change to no selection, or an event from another source, does nothing.
            ListView view = e.OriginalSource as ListView;
            if (view == null)
                return;

            ModelGLBIndicator info = view.SelectedItem as ModelGLBIndicator;
            if (info == null)
                return;

            info.IsChecked = !info.IsChecked;
        }

        /// <summary>
        /// On double-click, the gesture is ignored without a message when no table is selected;
        /// otherwise the same checks as the select-indicator command run.
        /// </summary>
        public void OnMouseDoubleClickGLBTableList()
        {
            if (SelectedGLBInfo == null) return;
            OnSelectGLIndicator();
        }

        private void OnSelectDQDM()
        {
            if (SelectDQDMHandler == null) return;
            SelectDQDMHandler();
        }

        private void OnSelectTableName()
        {
            if (SelectTableNameHandler == null) return;
            SelectTableNameHandler();
        }

        private void OnSelectGLIndicator()
        {
            // The table is checked before the region code, so when both are missing only the table
            // prompt appears; the event fires only after both checks pass.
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

            if (SelectGLIndicatorHandler == null) return;
            SelectGLIndicatorHandler();
        }

        private void SetDQMC(string dqdm)
        {
            // If no region data layer can be resolved, the method returns with DQMC still empty
            // from the setter's reset and the DQDM error as the setter just cleared it.
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
                return;

            //取地区代码名称
            List<GenericKV<string, string>> regionList = dalRegion.SelectRegionNamesStartWith(dqdm, false);
            if (regionList != null && regionList.Count > 0)
            {
                // The prefix search can return several regions; the code is accepted only if one
                // key equals it exactly, ignoring case, so a code that is only a prefix of other
                // codes fails.
                bool isExist = regionList.Exists(item => string.Compare(item.Key1, dqdm, true) == 0);
                if (!isExist)
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }
                else
                {
                    if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                        SelectedRegionInfo = dalRegion.Select(dqdm, false);

                    // DQMC becomes the last comma-separated segment of all returned names joined
                    // together: names "A" and "B" give "A,B,", which trims to "A,B" and splits
                    // into two parts, yielding "B", the name of the last entry returned.
                    string tempDqdm = string.Empty;
                    regionList.ForEach(item =>
                    {
                        tempDqdm += item.Key2 + ",";
                    });

                    string[] dqmcs = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                    DQMC = dqmcs[dqmcs.Length - 1];
                }
                ClearDataError("DQDM");
            }
            else
            {
                // An empty or null result is handled the same way as a code with no exact match.
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }
    }
}
