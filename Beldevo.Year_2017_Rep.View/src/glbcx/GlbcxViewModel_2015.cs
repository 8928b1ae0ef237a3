/*
 * Validates a user-entered region code, looks up its region name and region info, and passes user
 * actions on to events the view subscribes to. Setting DQDM clears the old name and error state,
 * runs two validation steps, then calls SetDQMC. SetDQMC asks the region data access layer for
 * names and fills DQMC and SelectedRegionInfo. ZhongYangQiTaShouRuVisible becomes visible only
 * when the code is "00". The constructor seeds DQDM from the logged-in account, so that lookup
 * runs when the object is created. The indicator command runs only when a table is selected and
 * the code is not empty.
 */
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    public class GlbcxViewModel_2015 : ViewModelBase
    {
        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        /// <summary>
        /// Created the first time a non-empty code is set, then reused for every later code.
        /// </summary>
        private RegionCodeValidation dqdmValidation;
        private string _DQDM;
        private string _DQMC;
        private ModelRegionInfo _SelectedRegionInfo;
        private ModelGLBInfo _SelectedGLBInfo;
        private GuoLuJiBie _guLuJiBie;
        private QuShuLeiXing _quShuLeiXing;
        private Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
        private bool _IsZhongYangQiTaShouRuChecked;
        private bool _IsKeepDecialChecked;

        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set { _GLBIndicatorList = value; }
        }

        public string DQDM
        {
            set
            {
                _DQDM = value;
                // Reset before validating so that a rejected code never keeps the name or option
                // state of the previous code. Collapsing the option also unchecks
                // IsZhongYangQiTaShouRuChecked through its setter.
                DQMC = string.Empty;
                ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                        dqdmValidation = new RegionCodeValidation();
                    // Copied from the account on every set, so validation always uses the current
                    // user's own code.
                    if (UserContext.Instance != null && UserContext.Instance.Account != null)
                        dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    // This check runs only when the first check passes, so its else branch never
                    // clears a failure from the first check.
                    else if (!dqdmValidation.ValidateContains99A(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // SetDQMC can set the DQDM error again when the lookup finds no matching
                        // region, which overrides the ClearDataError just above.
                        SetDQMC(_DQDM);
                        // Ordinal exact match, so only the literal "00" shows the option.
                        if (_DQDM == "00")
                        {
                            ZhongYangQiTaShouRuVisible = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    // An empty or null code records its error through the indexer. DQMC stays
                    // empty and the option stays collapsed from the reset above.
                    this["DQDM"] = "地区代码不能为空";
                }
                // Raised on every path, including failed validation, so bindings refresh their
                // error display too.
                RaisePropertyChanged("DQDM");
            }
            get { return _DQDM; }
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
            // Raises no change notification. It is normally filled by SetDQMC.
            set { _SelectedRegionInfo = value; }
        }

        public ModelGLBInfo SelectedGLBInfo
        {
            get { return _SelectedGLBInfo; }
            set
            {
                _SelectedGLBInfo = value;
                this.RaisePropertyChanged("SelectedGLBInfo");
            }
        }

        public GuoLuJiBie GuoLuJiBie
        {
            get { return _guLuJiBie; }

            set
            {
                // None is ignored, so the property keeps its last valid value and no change is
                // raised.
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

                // Hiding the option always clears its check, so moving away from "00" never leaves
                // it checked.
                if (_ZhongYangQiTaShouRuVisible != Visibility.Visible)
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

        public bool IsKeepDecialChecked
        {
            get { return _IsKeepDecialChecked; }

            set
            {
                _IsKeepDecialChecked = value;
                RaisePropertyChanged("IsKeepDecialChecked");
            }
        }

        public event Action SelectDQDMHandler;
        public RelayCommand CommandOnSelectDQDM { get; set; }

        public event Action SelectTableNameHandler;
        public RelayCommand CommandOnSelectTableName { get; set; }

        public event Action SelectGLIndicatorHandler;
        public RelayCommand CommandOnSelectGLIndicator { get; set; }

        public RelayCommand<MouseButtonEventArgs> CommandOnMouseDoubleClickGLBTableList { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLIndicatorSelectedChanged { get; set; }

        public RelayCommand<SelectionChangedEventArgs> CommandOnGLBSelectedChanged { get; set; }

        /// <summary>
        /// Public delegate field that the view assigns. CommandOnGLBSelectedChanged forwards its
        /// SelectionChangedEventArgs here.
        /// </summary>
        public Action<SelectionChangedEventArgs> OnSelectedGuoLuBiaoChangedHandler;

        public GlbcxViewModel_2015()
        {
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Goes through the property rather than the field, so validation and the name
                // lookup run here, before the commands below exist.
                DQDM = UserContext.Instance.Account.DQDM;
            }
            CommandOnSelectDQDM = new RelayCommand(OnSelectDQDM);
            CommandOnSelectTableName = new RelayCommand(OnSelectTableName);
            CommandOnSelectGLIndicator = new RelayCommand(OnSelectGLIndicator);
            CommandOnGLIndicatorSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnGLIndicatorSelectedChanged);
            CommandOnGLBSelectedChanged = new RelayCommand<SelectionChangedEventArgs>(OnSelectedGuoLuBiaoChanged);
        }

        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs arg)
        {
            if (OnSelectedGuoLuBiaoChangedHandler != null)
                OnSelectedGuoLuBiaoChangedHandler.Invoke(arg);
        }
        #region 数据界面公共事件响应

        private void OnGLIndicatorSelectedChanged(SelectionChangedEventArgs e)
        {
            // Acts only when the event source is a ListView whose selected item is a
            // ModelGLBIndicator. Each selection change flips that item's IsChecked, so selecting A
            // and then B leaves both checked.
            ListView sender = e.OriginalSource as ListView;
            if (sender == null)
                return;
            ModelGLBIndicator selectedItem = sender.SelectedItem as ModelGLBIndicator;
            if (selectedItem == null)
                return;
            selectedItem.IsChecked = !selectedItem.IsChecked;
        }

        /// <summary>
        /// Does nothing without a selected table. Otherwise it runs the same checks and event as
        /// the select-indicator command.
        /// </summary>
        public void OnMouseDoubleClickGLBTableList()
        {
            if (SelectedGLBInfo == null)
                return;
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

        private void OnSelectGLIndicator()
        {
            // The table check comes before the code check, so with neither set only the table
            // message is shown. Each failed check stops before the event is raised.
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

        private void SetDQMC(string dqdm)
        {
            // If no region DAL resolves, the method returns without touching DQMC or the error, so
            // DQMC stays empty from the setter's reset.
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
                return;
            List<GenericKV<string, string>> listResult = dalRegion.SelectRegionNamesStartWith(dqdm, false);// 根据地区代码查询地区名称，由省到所选地区级
            if (listResult != null && listResult.Count > 0)
            {
                // The result must contain an entry whose Key1 equals the code, ignoring case.
                // Otherwise the code counts as wrong even though the query returned rows.
                if (!listResult.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }
                // Re-queries only when the cached info is missing or belongs to a different code
                // (case-insensitive), which avoids a repeat query for the same code.
                if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                    SelectedRegionInfo = dalRegion.Select(dqdm, false, "regioninfo", "");
                string tempDqdm = string.Empty;
                // The names are joined with commas, split again, and the last piece is kept. For
                // Key2 values "A" and "B" this gives "A,B," then "A,B" then ["A","B"], so DQMC is
                // "B". A name that itself contains a comma yields only its part after the last
                // comma.
                listResult.ForEach(item => tempDqdm += item.Key2 + ",");
                string[] names = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                DQMC = names[names.Length - 1];
                ClearDataError("DQDM");
            }
            else
            {
                // A null or empty result marks the code as wrong and clears the name.
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }
        #endregion
    }
}
