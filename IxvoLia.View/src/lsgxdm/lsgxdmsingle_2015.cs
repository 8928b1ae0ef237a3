/*
 * Provides two single-selection list screens for ModelLsgxdmInfo rows. LsgxdmSingleViewModel_2015
 * is a standalone view model. The MdiChild window lsgxdmSingleGongJianChaiFen_2015 creates and
 * owns a LsgxdmSingleGongJianChaiFenViewModel_2015 as its DataContext. Rows come from an
 * IDALLsgxdm resolved through DALResolver, are optionally narrowed by the comma-separated
 * ContainFilter, and land in LsgxdmInfoCollection for binding. A grid double-click raises the view
 * model's parameterless event, which the window turns into its own event carrying SelectedLsgxdm,
 * while the "ok" and "cancel" strings sent through StringArgCommand raise OnOKHandler or
 * OnCancelHandler and close the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq.Expressions;


using IxvoLia.Model;
using IxvoLia.Unity;
using WPF.MDI;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using GalaSoft.MvvmLight.Command;


namespace IxvoLia.View.lsgxdm
{
    /// <summary>
    /// 单选版隶属关系代码
    /// </summary>
    public class LsgxdmSingleViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// 鼠标双击处理函数
        /// </summary>
        public event Action OnMouseDoubleClickHandler;

        
        /// <summary>
        ///  鼠标双击命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }


        /// <summary>
        /// Backing field for the grid's rows; LoadLsgxdmData replaces the whole collection rather
        /// than editing it, so the setter must raise RaisePropertyChanged for the grid to rebind.
        /// </summary>
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        /// <summary>
        /// 隶属关系信息集合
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
        /// The setter raises no change notification, so a binding that has already read this
        /// property will not see a later assignment.
        /// </summary>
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
        /// Comma-separated list of codes, read only inside LoadLsgxdmData; it raises no
        /// notification, so a new value takes effect only at the next load.
        /// </summary>
        private string _ContainFilter;
        /// <summary>
        /// 自定义过滤条件（数据包含）
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set { _ContainFilter = value; }
        }

        private ModelLsgxdmInfo _selectedLsgxdm;
        /// <summary>
        /// 选择上的隶属关系
        /// </summary>
        public ModelLsgxdmInfo SelectedLsgxdm
        {
            get { return _selectedLsgxdm; }
            set { _selectedLsgxdm = value; Notify("SelectedLsgxdm"); }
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
        /// One logger shared by all instances, used only in the catch blocks of loading and export.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LsgxdmSingleViewModel_2015));

        /// <summary>
        /// Only the double-click command is created here; StringArgCommand is left null for whoever
        /// hosts this view model to assign.
        /// </summary>
        public LsgxdmSingleViewModel_2015()
        {
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        /// <summary>
        /// 鼠标双击命令处理函数
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // A command invoked without a parameter arrives as null and is ignored.
            if (e == null)
            {
                return;
            }
            // Forwards only when the event came from a DataGrid that has a selected row, so a
            // double-click on a grid with nothing selected does nothing; the event carries no
            // data, so subscribers read SelectedLsgxdm themselves.
            var sourceCtrl = (e.Source as DataGrid);
            if (sourceCtrl == null || sourceCtrl.SelectedItem == null)
            {
                return;
            }
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler();
            }
        }


        /// <summary>
        /// 加载数据
        /// </summary>

        public void LoadLsgxdmData()
        {
            try
            {
                // Resolved on every call; if the resolver yields null the method returns quietly
                // and the previous collection stays bound.
                IDALLsgxdm oDate = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (oDate == null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> ocLsgxdms = oDate.Select();
                // Example: ContainFilter "11,,21" splits into "11" and "21" because of
                // RemoveEmptyEntries, and a row is kept only when LSGXDM.ToString() equals one
                // entry exactly, as a whole value rather than a substring; spaces are not trimmed,
                // so "11, 21" yields " 21", which matches only a code whose text is " 21".
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    var arr = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Split never returns null, but a filter made only of commas such as ",,"
                    // yields zero entries, and then no filtering is applied.
                    if (arr != null && arr.Length > 0)
                    {
                        ocLsgxdms = ocLsgxdms.FindObservableAll(item => arr.Contains(item.LSGXDM.ToString()));
                    }
                }
                // Assigning through the property rather than the field raises the change
                // notification the grid needs.
                LsgxdmInfoCollection = ocLsgxdms;

            }
            catch (Exception ex)
            {
                // Any failure in resolving, querying or filtering is logged and reported, and the
                // previously bound collection is left unchanged.
                log.Error(ex);
                System.Windows.MessageBox.Show("加载隶属关系代码出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            // The query and the file write run on a separate thread so the UI thread is not
            // blocked during export.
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
                    // SelectAll returns the whole table as a DataTable, so the export ignores
                    // ContainFilter and whatever the grid currently shows.
                    DataTable dtNeedExported = oDate.SelectAll();
                    if (dtNeedExported == null)
                    {
                        return;
                    }
                    // The completion message appears only when the helper returns true; a false
                    // result ends the thread with no message.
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
            // A background thread does not keep the process alive, so closing the application
            // stops an export still in progress.
            thR.IsBackground = true;
            thR.Start();
        }

    }

    public partial class lsgxdmSingleGongJianChaiFen_2015 : MdiChild
    {
        /// <summary>
        /// Created in the constructor and set as DataContext; every public member of this window
        /// delegates to it.
        /// </summary>
        private LsgxdmSingleGongJianChaiFenViewModel_2015 viewModel;

        /// <summary>
        /// Pass-through to the view model, which reads the value only in LoadLsgxdmData, so set it
        /// before calling that method.
        /// </summary>
        public string ContainFilter
        {
            get { return viewModel.ContainFilter; }
            set { viewModel.ContainFilter = value; }
        }

        /// <summary>
        /// 双击lsgxdm表格中的一行
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;
        /// <summary>
        /// 确定
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        /// <summary>
        /// 取消
        /// </summary>
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// StringArgCommand is assigned before DataContext because its property raises no
        /// notification, so bindings must find the command already there when they first read it.
        /// </summary>
        public lsgxdmSingleGongJianChaiFen_2015()
        {
            InitializeComponent();
            viewModel = new LsgxdmSingleGongJianChaiFenViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += new Action(viewModel_MouseDoubleClickHandler);
            viewModel.StringArgCommand = new RelayCommand<string>(CommandStringArgHandler);
            DataContext = viewModel;
        }

        /// <summary>
        /// 双击lsgxdm表格中的一行
        /// </summary>
        void viewModel_MouseDoubleClickHandler()
        {
            // Turns the view model's parameterless event into one that carries this window as
            // sender and the row currently held in SelectedLsgxdm.
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(this, viewModel.SelectedLsgxdm);
            }
        }

        /// <summary>
        /// 确定、取消按钮命令处理程序
        /// </summary>
        /// <param name="obj"></param>
        private void CommandStringArgHandler(string obj)
        {
            // "ok" raises OnOKHandler with the current selection and closes, "cancel" raises
            // OnCancelHandler and closes, and any other string is ignored with the window left
            // open; handlers run before Close, so subscribers still see the open window.
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, this.viewModel.SelectedLsgxdm);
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
        /// 加载数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            // The rows shown depend on ContainFilter as it stands at the moment of this call.
            viewModel.LoadLsgxdmData();
        }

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
        /// 输出dbf表格
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The title is set when the window loads.
            this.Title = "隶属关系代码";
        }

        /// <summary>
        /// 是否显示底部布局【确定、取消按钮】
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Write-only; the view model's setter raises RaisePropertyChanged, so the bottom panel
            // holding the ok and cancel buttons reacts straight away.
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
    /// Follows the same load, filter and double-click steps as LsgxdmSingleViewModel_2015 and is
    /// the view model the window above creates; its catch blocks show a message without logging.
    /// </summary>
    public class LsgxdmSingleGongJianChaiFenViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// 鼠标双击处理函数
        /// </summary>
        public event Action OnMouseDoubleClickHandler;


        /// <summary>
        ///  鼠标双击命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }


        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        /// <summary>
        /// 隶属关系信息集合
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

        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// 按钮命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }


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
        /// Read by the owning window when it forwards a double-click and when the "ok" command
        /// fires.
        /// </summary>
        private ModelLsgxdmInfo _selectedLsgxdm;
        /// <summary>
        /// 选择上的隶属关系
        /// </summary>
        public ModelLsgxdmInfo SelectedLsgxdm
        {
            get { return _selectedLsgxdm; }
            set { _selectedLsgxdm = value; Notify("SelectedLsgxdm"); }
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
        /// Only the double-click command is created; the owning window assigns StringArgCommand.
        /// </summary>
        public LsgxdmSingleGongJianChaiFenViewModel_2015()
        {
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
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler();
            }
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
                // The filter is applied exactly as in LsgxdmSingleViewModel_2015.LoadLsgxdmData:
                // exact, comma-separated matches against LSGXDM.ToString().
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
            catch (Exception)
            {
                System.Windows.MessageBox.Show("加载隶属关系代码出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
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
                    // Exports the full SelectAll table, not the filtered collection.
                    DataTable dtNeedExported = oDate.SelectAll();
                    if (dtNeedExported == null)
                    {
                        return;
                    }

                    // The helper's return value is not checked here, so the message that follows
                    // appears whenever the helper returns without throwing.
                    GemBoxExcelHelper.ExportToMergedExcel(dtNeedExported, string.Empty);

                    System.Windows.MessageBox.Show("导出完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);


                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            });
            // Marked as a background thread so it does not keep the process alive when the
            // application exits.
            thR.IsBackground = true;
            thR.Start();
        }

        /// <summary>
        /// 导出Dbf
        /// </summary>
        public void ExportDBF()
        {
        }

    }
}
