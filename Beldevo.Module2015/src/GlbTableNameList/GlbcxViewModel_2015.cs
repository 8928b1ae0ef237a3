/*
 * Backs a screen where the user enters a region code, picks a record table (过录表) and then asks for
 * its indicators. Setting DQDM validates the code against the logged-in account's region code,
 * then SetDQMC looks the code up through IDALRegion to fill DQMC and cache SelectedRegionInfo. Its
 * validation errors go into the view model's data-error state under the key "DQDM". The commands
 * do no work themselves; they raise events or invoke a delegate that the view subscribes to.
 * OnSelectGLIndicator raises SelectGLIndicatorHandler only after a table is selected and DQDM is
 * non-empty.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Beldevo.Model;
using System.Collections.ObjectModel;
using Beldevo.Model._2015;
using Beldevo.Configuration;
using Beldevo.Common.Validation;
using Beldevo.DataAccess;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using Beldevo.DataAccess.Region;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using QuShuLeiXing = Beldevo.Model.Enums.QuShuLeiXing;

namespace Beldevo.Module2015.GlbTableNameList
{
    public class GlbcxViewModel_2015 : ViewModelBase
    {
        #region 变量定义

        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        /// <summary>
        /// Created on the first non-empty DQDM assignment and reused after that; its DQDM is
        /// overwritten from the current account before every check.
        /// </summary>
        private RegionCodeValidation dqdmValidation;
        private string _DQDM;
        private string _DQMC;
        private ModelRegionInfo _SelectedRegionInfo;
        private ModelGLBInfo _SelectedGLBInfo;
        /// <summary>
        /// Holds the enum's default until a value other than GuoLuJiBie.None is assigned.
        /// </summary>
        private GuoLuJiBie _guLuJiBie;
        /// <summary>
        /// Starts as HeJi, so the screen has a count type before the user chooses one.
        /// </summary>
        private QuShuLeiXing _quShuLeiXing = QuShuLeiXing.HeJi;
        #endregion
        /// <summary>
        ///  过录指标集合
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set
            {
                _GLBIndicatorList = value;
            }
        }
        /// <summary>
        /// 地区代码(最末端地区代码，字符串连接)
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                // DQMC is cleared before validation, so a rejected or empty code never keeps the
                // previous region name; only SetDQMC refills it.
                _DQDM = value;
                DQMC = string.Empty;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // The validator is handed the current account's region code before each check,
                    // so Validate runs against whoever is logged in now.
                    if (UserContext.Instance != null && UserContext.Instance.Account != null)
                    {
                        dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    }
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        // On failure the message is stored under "DQDM" and DQMC stays empty,
                        // because SetDQMC is not reached.
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // Passing format validation is not final: SetDQMC can still set "地区代码错误"
                        // when the region table has no exact match.
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty code records its message through the indexer instead of
                    // SetDataError.
                    this["DQDM"] = "地区代码不能为空";
                }
                // Notification is raised in every branch, after the error state for "DQDM" has
                // been updated.
                RaisePropertyChanged("DQDM");
            }
        }
        /// <summary>
        /// 地区名称
        /// </summary>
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

        public Beldevo.Model._2015.ModelRegionInfo SelectedRegionInfo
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
            get
            {
                return _guLuJiBie;
            }
            set
            {
                // Assigning None is ignored with no notification, so once a level is set it cannot
                // be reset to None.
                if (value == GuoLuJiBie.None)
                { return; }
                _guLuJiBie = value;
                RaisePropertyChanged("GuoLuJiBie");
            }
        }
        
        public QuShuLeiXing QuShuLeiXing
        {
            get
            {
                return _quShuLeiXing;
            }
            set
            {
                _quShuLeiXing = value;
                RaisePropertyChanged("QuShuLeiXing");
            }
        }
        #region 事件和对应的命令
        /// <summary>
        /// Each event is raised by its private command handler; when nothing is subscribed, the
        /// command does nothing.
        /// </summary>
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
        /// A plain public delegate field, not an event; OnSelectedGuoLuBiaoChanged passes the raw
        /// selection arguments to it unchanged.
        /// </summary>
        public Action<SelectionChangedEventArgs> OnSelectedGuoLuBiaoChangedHandler;
        #endregion
        public GlbcxViewModel_2015()
        {
            // Assigning DQDM here runs the full setter (validation, a DAL lookup and a
            // notification) before any command is created.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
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
            if (OnSelectedGuoLuBiaoChangedHandler == null)
            {
                return;
            }
            OnSelectedGuoLuBiaoChangedHandler(arg);
            return;
        }
        private void OnGLIndicatorSelectedChanged(SelectionChangedEventArgs e)
        {
            // Only selection changes whose OriginalSource is a ListView are handled; changes that
            // bubble up from other selectors are ignored.
            ListView  view = e.OriginalSource as ListView;
            if (view == null)            
            {
                return;
            }
            ModelGLBIndicator model = view.SelectedItem as ModelGLBIndicator;
            if (model == null)
            {
                return;
            }
            // Selecting an item flips its IsChecked, so changing the selection in the list acts as
            // checking or unchecking that row.
            model.IsChecked =!model.IsChecked;
        }
        /// <summary>
        /// Called by the view on a double click; with no table selected it returns quietly,
        /// otherwise it runs the same checks as the indicator command, and any exception is caught
        /// and dropped.
        /// </summary>
        public void OnMouseDoubleClickGLBTableList()
        {
            try
            {
                if (SelectedGLBInfo == null)
                {
                    return;
                }

                OnSelectGLIndicator();
            }
            catch (Exception)
            {
            }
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
        /// <summary>
        /// Checks run in a fixed order: table selected, then region code present. Each failure
        /// shows a prompt and stops, and the handler is raised only when both pass.
        /// </summary>
        private void OnSelectGLIndicator()
        {
            if (SelectedGLBInfo == null)
            {
                System.Windows.MessageBox.Show("请选择过录表！", "提示", System.Windows.MessageBoxButton.OK, 
                    System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                System.Windows.MessageBox.Show("地区代码不能为空！", "提示", System.Windows.MessageBoxButton.OK, 
                    System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            if (SelectGLIndicatorHandler == null)
            {
                return;
            }
            SelectGLIndicatorHandler();
        }

        #region 方法
        /// <summary>
        /// Resolves the region DAL on each call; if none is registered, it returns without touching
        /// DQMC or the error state.
        /// </summary>
        private void SetDQMC(string dqdm)
        {
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            if (dal == null)
            {
                return;
            }
            //判断地区代码是否合法
            var dqDMs = dal.SelectRegionNamesStartWith(dqdm,false);
            // An empty or null result means the code is unknown, which the else branch reports.
            if (dqDMs != null && dqDMs.Count > 0)
            {
                // A prefix query can return longer codes: entering "11" may return "11", "1101"
                // and "1102". The code is accepted only if one returned Key1 equals "11" exactly,
                // ignoring case.
                if (!dqDMs.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }
                string tempDqdm = string.Empty;
                // SelectedRegionInfo is reloaded only when it is missing or belongs to a different
                // code, so re-entering the same code skips the lookup.
                if (SelectedRegionInfo == null
                    || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    SelectedRegionInfo = dal.Select(dqdm, false, "regioninfo", "");
                }
                // The names are joined and split to take the last one. With Key2 values "A" and
                // "B", tempDqdm is "A,B,", trimmed to "A,B", split into ["A","B"], and DQMC
                // becomes "B", the last item in the order the DAL returned.
                dqDMs.ForEach(item => { tempDqdm += item.Key2 + ","; });

                string[] names = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                DQMC = names[names.Length-1];
                ClearDataError("DQDM");
                return;
            }
            else
            {
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }
        #endregion
    }
}
