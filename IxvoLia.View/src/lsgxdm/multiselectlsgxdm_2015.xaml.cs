/*
 * Provides a multi-selection list window for ModelLsgxdmInfo rows, in which MultiSelectLsgxdm_2015
 * creates MultiSelectLsgxdmViewModel_2015 and uses it as its DataContext. Loading takes every row
 * from IDALLsgxdm.Select and lets OnEachFilterHandler subscribers touch each one. It then
 * optionally narrows the rows by the fixed gjcfFilters codes and by the comma-separated
 * ContainFilter. Selection lives in each row's IsChecked flag: each DataGrid SelectionChanged sent
 * through RoutedEventCommand flips the flag of the selected row, and SelectedLsgxdms gathers the
 * checked rows on demand. GJCFFilter and ContainFilter are read only during loading, so they must
 * be set before LoadLsgxdmData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

using IxvoLia.Model;
using IxvoLia.Unity;
using WPF.MDI;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess;
using GalaSoft.MvvmLight.Command;

namespace IxvoLia.View.lsgxdm
{
    /// <summary>
    /// MultiSelectLsgxdm.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSelectLsgxdm_2015 : MdiChild
    {
        /// <summary>
        /// The event handlers and CommandStringArg are wired before DataContext is set;
        /// CommandStringArg is a plain auto-property with no notification, so it must already exist
        /// when bindings first read it.
        /// </summary>
        public MultiSelectLsgxdm_2015()
        {
            InitializeComponent();
            viewModel = new MultiSelectLsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += new Action(viewModel_OnSelectedItemsChangedHandler);
            viewModel.OnEachFilterHandler += new Action<ModelLsgxdmInfo>(viewModel_OnEachFilterHandler);
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            DataContext = viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            // The argument is compared by its text, so any command parameter whose ToString gives
            // "ok" or "cancel" works.
            string arg = obj.ToString();
            switch (arg)
            {
                case "ok":
                    // SelectedLsgxdms is computed at this moment: it is null if nothing was ever
                    // loaded and an empty list if no row is checked, and subscribers receive it
                    // before the window closes.
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, this.viewModel.SelectedLsgxdms);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 选择上的隶属关系改变
        /// </summary>
        public event Action SelectedItemsChangedHandler;
        /// <summary>
        /// Public field created in the constructor; the window's properties and methods delegate to
        /// it.
        /// </summary>
        public MultiSelectLsgxdmViewModel_2015 viewModel;

        /// <summary>
        /// Forwarded to the view model, where it is read only when LoadLsgxdmData runs.
        /// </summary>
        public bool GJCFFilter
        {
            get
            {
                return this.viewModel.GJCFFilter;
            }
            set
            {
                this.viewModel.GJCFFilter = value;
            }
        }
        /// <summary>
        /// 自定义过滤条件（数据包含）
        /// </summary>
        public string ContainFilter
        {
            get
            {
                return this.viewModel.ContainFilter;
            }
            set
            {
                this.viewModel.ContainFilter = value;
            }
        }
        /// <summary>
        /// 加载隶属关系
        /// </summary>
        public void LoadLsgxdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            // Runs OnEachFilterHandler subscribers synchronously for every loaded row before any
            // filtering.
            viewModel.LoadLsgxdmData();
        }
        /// <summary>
        /// 隶属关系信息处理事件
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;

        /// <summary>
        ///  确定
        /// </summary>
        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
        /// <summary>
        /// 取消
        /// </summary>
        public event Action<object> OnCancelHandler;
        /// <summary>
        /// 输出excel表格
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }
        /// <summary>
        /// 处理每一条隶属关系
        /// </summary>
        /// <param name="obj"></param>
        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            // Passes the row on with this window as sender, so subscribers can see which window is
            // loading.
            if (OnEachFilterHandler != null)
            {
                OnEachFilterHandler(this, obj);
            }
        }
        /// <summary>
        /// 处理选择上的隶属关系改变
        /// </summary>
        void viewModel_OnSelectedItemsChangedHandler()
        {
            // Relays the view model's notification each time a row's IsChecked flag has been
            // flipped.
            if (SelectedItemsChangedHandler == null)
            {
                return;
            }
            SelectedItemsChangedHandler();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }

        /// <summary>
        /// 是否显示底部布局【确定、取消按钮】
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Write-only; the view model raises RaisePropertyChanged, so the ok and cancel panel
            // shows or hides at once.
            set
            {
                if (this.viewModel != null)
                {
                    this.viewModel.BottomCtrlVisible = value;
                }
            }
        }


    }

    /// <summary>
    /// 多选版隶属关系代码
    /// </summary>
    public class MultiSelectLsgxdmViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// 选择的行改变
        /// </summary>
        public event Action OnSelectedItemsChangedHandler;

        /// <summary>
        /// 对每一行数据做筛选
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;

        /// <summary>
        ///  鼠标双击命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// Replaced wholesale on each load, which also discards every IsChecked flag set on the
        /// previous rows.
        /// </summary>
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        /// <summary>
        /// 多选版隶属关系代码数据集合
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set
            {
                _LsgxdmInfoCollection = value;
                RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }
        /// <summary>
        /// 双击命令处理函数
        /// </summary>
        public Action MouseDoubleClickHandler;

        /// <summary>
        /// Bound to routed events of the grid; RoutedEventCommandExecute handles only
        /// SelectionChanged.
        /// </summary>
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        /// <summary>
        /// 路由事件命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }

        private RelayCommand<string> _StringArgCommand;

        /// <summary>
        /// 按钮命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        /// <summary>
        /// No change notification; the value matters only at the next LoadLsgxdmData.
        /// </summary>
        private bool _GJCFFilter;
        /// <summary>
        /// 非国家财政的隶属关系（ID内GJCF开头的非国家财政隶属关系）
        /// </summary>
        public bool GJCFFilter
        {
            get { return _GJCFFilter; }
            set
            {
                _GJCFFilter = value;
            }
        }
        /// <summary>
        /// 非国家财政的隶属关系的判断条件
        /// </summary>
        private static string[] gjcfFilters = new string[] { "11", "12", "21", "22" };

        private string _ContainFilter;
        /// <summary>
        /// 自定义过滤条件（数据包含）
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set { _ContainFilter = value; }
        }

        /// <summary>
        /// 选择上的隶属关系列表
        /// </summary>
        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            // Recomputed on every read, returning a new list each time rather than a live view.
            get { return GetSelectedLsgxdm(); }
        }


        private bool _BottomCtrlVisible;
        /// <summary>
        /// mdi底面板是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
        /// <summary>
        /// The window's ok and cancel command; it takes object and converts it to text, unlike
        /// StringArgCommand.
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MultiSelectLsgxdmViewModel_2015));

        public MultiSelectLsgxdmViewModel_2015()
        {
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        /// <summary>
        /// 鼠标双击命令处理函数
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            var sourceCtrl = (e.Source as DataGrid);
            if (sourceCtrl == null || sourceCtrl.SelectedItem == null)
            {
                return;
            }
            if (MouseDoubleClickHandler != null)
            {
                MouseDoubleClickHandler();
            }
        }

        /// <summary>
        /// 获取当前隶属关系列表中已勾选的隶属关系
        /// </summary>
        /// <returns></returns>
        private List<ModelLsgxdmInfo> GetSelectedLsgxdm()
        {
            // Returns null when no collection has been loaded, and an empty list when rows are
            // loaded but none is checked; null entries are skipped.
            if (_LsgxdmInfoCollection == null)
            {
                return null;
            }
            var lsgxdmlist = new List<ModelLsgxdmInfo>();
            foreach (var item in _LsgxdmInfoCollection)
            {
                if (item != null && item.IsChecked)
                {
                    lsgxdmlist.Add(item);
                }
            }
            return lsgxdmlist;
        }

        /// <summary>
        /// 加载数据
        /// </summary>

        public void LoadLsgxdmData()
        {
            try
            {
                IDALLsgxdm oDate = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (oDate == null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> ocLsgxdms = oDate.Select();
                // The handler sees every row from Select, including rows the filters below will
                // drop, and any change it makes to a row is kept in the rows that stay.
                if (OnEachFilterHandler != null)
                {
                    ocLsgxdms.ForEach(OnEachFilterHandler);
                }
                // The two filters intersect. Example: with GJCFFilter true and ContainFilter
                // "12,31", the first pass keeps codes 11, 12, 21 and 22, and the second keeps only
                // 12, because 31 was already removed.
                if (GJCFFilter)
                {
                    ocLsgxdms = ocLsgxdms.FindObservableAll(item => gjcfFilters.Contains(item.LSGXDM.ToString()));
                }
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    var arr = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr != null && arr.Length > 0)
                    {
                        ocLsgxdms = ocLsgxdms.FindObservableAll(item => arr.Contains(item.LSGXDM.ToString()));
                    }
                }
                LsgxdmInfoCollection = ocLsgxdms;

            }
            catch (Exception ex)
            {
                log.Error(ex);
                System.Windows.MessageBox.Show("加载隶属关系代码出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 路由事件命令处理函数
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only events whose OriginalSource is the DataGrid itself count, so SelectionChanged
            // bubbling up from another selector control inside a cell is ignored.
            if (e.OriginalSource is DataGrid)
            {
                var routedEvent = e.RoutedEvent.Name;
                switch (routedEvent)
                {
                    //选择行改变处理
                    case "SelectionChanged":
                        ModelLsgxdmInfo lsgxdm = (e.OriginalSource as DataGrid).SelectedItem as ModelLsgxdmInfo;
                        if (lsgxdm == null)
                        {
                            break;
                        }
                        // Each selection change toggles the newly selected row. Example: click A
                        // and A is checked; click B and B is checked while A stays checked; click
                        // A again and A is unchecked. Clicking the row that is already selected
                        // raises no SelectionChanged, so it does not toggle.
                        lsgxdm.IsChecked = !lsgxdm.IsChecked;
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            System.Threading.Thread thR = new System.Threading.Thread(() =>
            {
                try
                {
                    //导出时只导出数据库中的数据
                    IDALLsgxdm oDate = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (oDate == null)
                    {
                        return;
                    }
                    // Exports the full SelectAll table, independent of the filters and the checked
                    // rows.
                    DataTable dtNeedExported = oDate.SelectAll();
                    if (dtNeedExported == null)
                    {
                        return;
                    }
                    // The completion message is shown only when the helper returns true.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dtNeedExported, string.Empty))
                    {
                        System.Windows.MessageBox.Show("导出完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            });

            // As a background thread, the export does not keep the process alive after the
            // application exits.
            thR.IsBackground = true;
            thR.Start();
        }

    }
}
