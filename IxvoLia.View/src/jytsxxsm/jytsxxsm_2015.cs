/*
 * Drives a screen that lists validation tips for one Dqdm and one report table type. The view
 * model holds the chosen Dqdm and Dqmc, the list of table types and the selected type. Its single
 * string command hands the argument to the window. The window answers "Dqdm" by opening a region
 * picker, whose OK result writes back into the view model. It answers "Search" by loading
 * jbjyList. Choosing an entry in that list opens a JTableControl for the entry's DWDM and marks
 * the entry in it.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.View.jbjy;
using IxvoLia.View.jblr;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.View.dqdm;

namespace IxvoLia.View.jytsxxsm
{
    public class JytsxxsmViewModel_2015 : ViewModelBase
    {
        #region 属性

        private string _defaulfDqdm;
        private string _dqdm;
        private string _dqdmToolTip;
        private string _dqmc;
        private string _dqmcToolTip;
        /// <summary>
        /// Notified through Notify rather than RaisePropertyChanged, like SelectedReportTableType.
        /// </summary>
        private ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;
        private JBJYReportTableType _SelectedReportTableType;
        private RelayCommand<string> _stringArgCommand;

        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set { _defaulfDqdm = value; RaisePropertyChanged("DefaulfDqdm"); }
        }

        public string Dqdm
        {
            get { return _dqdm; }
            set { _dqdm = value; RaisePropertyChanged("Dqdm"); DqdmToolTip = @"当前选择的地区代码：" + _dqdm; }
        }
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set { _dqdmToolTip = value; RaisePropertyChanged("DqdmToolTip"); }
        }
        public string Dqmc
        {
            get { return _dqmc; }
            set { _dqmc = value; RaisePropertyChanged("Dqmc"); DqmcToolTip = @"当前选择的地区名称：" + _dqmc; }
        }
        public string DqmcToolTip
        {
            get { return _dqmcToolTip; }
            set { _dqmcToolTip = value; RaisePropertyChanged("DqmcToolTip"); }
        }

        public ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get { return _ReportTableTypeSource; }
            set { _ReportTableTypeSource = value; this.Notify("ReportTableTypeSource"); }
        }

        public JBJYReportTableType SelectedReportTableType
        {
            get { return _SelectedReportTableType; }
            set { _SelectedReportTableType = value; this.Notify("SelectedReportTableType"); }
        }

        #endregion

        #region 初始化
        public JytsxxsmViewModel_2015()
        {
            Init();

            StringArgCommand = new RelayCommand<string>(new Action<string>(this.StringArgCommandExecute));
        }

        private void Init()
        {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            DqmcToolTip = string.Empty;

            // Uses the shared static collection itself, so its contents and order decide the first
            // selection.
            this.ReportTableTypeSource = JBJYReportTableType.ReportTableTypeSource;

            // With an empty source, SelectedReportTableType stays null.
            if (this.ReportTableTypeSource.Count > 0)
            {
                this.SelectedReportTableType = this.ReportTableTypeSource[0];
            }
        }

        #endregion

        #region 命令

        public event Action<String> StringArgCommandHandler;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }

        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        #endregion

        public void Unload()
        {

        }
    }

    public partial class Jytsxxsm_2015 : MdiChild
    {
        #region 属性

        /// <summary>
        /// 视图模型
        /// </summary>
        private JytsxxsmViewModel_2015 _viewModel;

        #endregion

        #region 初始化
        public Jytsxxsm_2015()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _viewModel = new JytsxxsmViewModel_2015();
            this.DataContext = _viewModel;

            this.Loaded += new RoutedEventHandler(OnMdiChildLoaded);
            this.Unloaded += new RoutedEventHandler(OnMdiChildUnLoaded);

            // Runs after the view model's own Init, so it replaces the empty default with the
            // account's Dqdm.
            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;

            jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;
        }

        /// <summary>
        /// Does nothing for a null selection. Create may return null, in which case nothing is
        /// added.
        /// </summary>
        void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip pSelectedJBJYReport)
        {
            if (pSelectedJBJYReport == null)
            {
                return;
            }

            MdiChild pJTableControl = JTableControl.Create(pSelectedJBJYReport.DWDM);
            if (pJTableControl != null)
            {
                this.Container.Children.Add(pJTableControl);
                (pJTableControl as JTableControl).Mark(pSelectedJBJYReport);
            }
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription across repeated loads. The
            // unload handler removes it again.
            _viewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            _viewModel.StringArgCommandHandler += new Action<string>(OnStringArgCommandHandler);

            Title = "校验提示信息说明";

            //年度信息
            tbyear.Text = UserContext.Instance.CurrentYear.ToString();
        }

        /// <summary>
        /// Any exception thrown while handling either command is shown as a message box instead of
        /// propagating.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Dqdm":
                        //保证界面选择的地区始终和登录地区保持相同级别
                        string currectDqdm = ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm, _viewModel.Dqdm);

                        // The picker starts from the adjusted code above, not from the raw Dqdm.
                        RegionCodeDialog dqdmDialog = new RegionCodeDialog();
                        dqdmDialog.IsModal = true;
                        dqdmDialog.Width = 1000;
                        dqdmDialog.Height = 600;
                        dqdmDialog.BottomCtrlVisible = true;
                        // This is a new dialog, so the removal finds nothing; the add is the
                        // subscription that matters.
                        dqdmDialog.OnOKHandler -= new Action<object, ModelRegionInfo>(OnDqdmDialogOKHandler);
                        dqdmDialog.OnOKHandler += new Action<object, ModelRegionInfo>(OnDqdmDialogOKHandler);
                        dqdmDialog.LoadData(currectDqdm, false);

                        //添加窗口
                        Container.Children.Add(dqdmDialog);
                        break;
                    case "Search":
                        if (string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        string jbdm = string.Empty;
                        // "00" is sent as an empty string and any other value as it is. For
                        // example, Dqdm "4101" loads with "4101", while "00" loads with "".
                        if (_viewModel.Dqdm != "00")
                        {
                            jbdm = _viewModel.Dqdm;
                        }
                        // Uses the JBDM of the selected table type, so a selection must exist at
                        // this point.
                        jbjyList.Load(jbdm, _viewModel.SelectedReportTableType.JBDM);
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null pick leaves both Dqdm and Dqmc unchanged.
            if (pModelRegionInfo == null)
            {
                return;
            }

            // Setting Dqdm and then Dqmc refreshes both tooltips through the setters.
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Guards against unload before Init has created the view model.
            if (_viewModel == null)
            {
                return;
            }
            _viewModel.StringArgCommandHandler -= new Action<String>(OnStringArgCommandHandler);

            _viewModel.Unload();
        }

        #endregion

    }
}
