/*
 * Holds a checkable list of ModelCxfldmInfo records loaded through IDALCxfldm, with selection kept
 * in each record's IsChecked flag. LoadCxfldmData fetches the records, lets OnEachFilterHandler
 * see every one, narrows them by the comma-separated ContainFilter, and publishes the result. A
 * DataGrid's SelectionChanged arrives through RoutedEventCommand, toggles the selected record,
 * updates IsAllChecked and raises OnSelectedItemsChangedHandler. SelectedCxfldms reads the checked
 * records back on each access. ExportExcel writes the full code table to Excel on a background
 * thread, and SelectAll and UnSelectAll set every flag at once.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Cxfldm;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using log4net;
using System.Threading;

namespace Beldevo.Year_2017_Rep.View.cxfldm
{
    /// <summary>
    /// 城乡分类代码预览——选择城乡分类代码模板
    /// </summary>
    public class MultiSelectCxfldmViewModel: ViewModelBase
    {
        /// <summary>
        /// Errors from loading and exporting are logged here before the user is shown a message.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(MultiSelectCxfldmViewModel));
        /// <summary>
        /// 城乡分类代码字典列表
        /// </summary>
        private ObservableCollection<ModelCxfldmInfo> _CxfldmInfoCollection;
        /// <summary>
        /// 被选择项发生改变后触发的回调
        /// </summary>
        public event Action OnSelectedItemsChangedHandler;
        /// <summary>
        /// 过滤每个模板时的回调
        /// </summary>
        public event Action<ModelCxfldmInfo> OnEachFilterHandler;
        /// <summary>
        /// 双击转入录入页面
        /// </summary>
        public Action MouseDoubleClickHandler;
        /// <summary>
        /// 事件命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        /// <summary>
        /// 城乡分类代码字典列表
        /// </summary>
        public ObservableCollection<ModelCxfldmInfo> CxfldmInfoCollection
        {
            get
            {
                return _CxfldmInfoCollection;
            }
            set
            {
                // Assigning a new collection raises a change notification, so LoadCxfldmData
                // replaces the whole list for bindings in one step.
                _CxfldmInfoCollection = value;
                base.RaisePropertyChanged("CxfldmInfoCollection");
            }
        }
        /// <summary>
        /// 路由事件命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand { get; set;}
        /// <summary>
        /// 字符命令
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set;}
        /// <summary>
        /// 通过字符串传参
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }
        /// <summary>
        /// 被选中的过滤模板
        /// </summary>
        public List<ModelCxfldmInfo> SelectedCxfldms
        {
            get
            {
                // Computed on each read rather than stored, so it matches the current IsChecked
                // flags. It is null before any data is loaded.
                return GetSelectedCxfldm();
            }
        }
        /// <summary>
        /// 底栏控制面板
        /// </summary>
        private bool _BottomCtrlVisible = false;
        /// <summary>
        /// 底栏控制面板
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
        /// 是否全选
        /// </summary>
        private bool _IsAllChecked = false;
        /// <summary>
        /// 是否全选
        /// </summary>
        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }
        /// <summary>
        /// 包含过滤
        /// </summary>
        private string _ContainFilter;
        /// <summary>
        /// 包含过滤
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set
            {
                // This setter raises no notification, and the value only takes effect on the next
                // LoadCxfldmData, so it must be set before loading.
                _ContainFilter = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiSelectCxfldmViewModel()
        {
            // RoutedEventCommand drives check toggling, and MouseDoubleClickCommand drives the
            // double-click forwarding.
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(this.RoutedEventCommandExecute);
            this.MouseDoubleClickCommand=new RelayCommand<RoutedEventArgs>(this.MouseDoubleClickCommandExecute);
        }
        /// <summary>
        /// 双击执行的命令
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // A double-click is forwarded only when its source is a DataGrid with a selected row;
            // a grid with no selection, or any other control, does nothing.
            if (e == null)
            {
                return;
            }
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null||dataGrid.SelectedItem==null)
            {
                return;
            }
            if (MouseDoubleClickHandler!=null)
            {
                MouseDoubleClickHandler.Invoke();
            }
        }
        /// <summary>
        /// 获取被选中的城乡分类代码
        /// </summary>
        /// <returns></returns>
        private List<ModelCxfldmInfo> GetSelectedCxfldm()
        {
            // Gives null, not an empty list, when nothing is loaded, and skips null items. With
            // three records of which two are checked, it returns those two in collection order.
            if (this._CxfldmInfoCollection == null)
            {
                return null;
            }
            List<ModelCxfldmInfo> selected = new List<ModelCxfldmInfo>();
            foreach (ModelCxfldmInfo item in _CxfldmInfoCollection)
            {
                if (item!=null&&item.IsChecked)
                {
                    selected.Add(item);
                }
            }
            return selected;
        }
        /// <summary>
        /// 加载城乡分类代码字典
        /// </summary>
        public void LoadCxfldmData()
        {
            try
            {
                // If no IDALCxfldm implementation resolves, loading stops silently and the current
                // list stays unchanged.
                IDALCxfldm dalCxfldm = DALResolver.Instance.Resolve<IDALCxfldm>();
                if (dalCxfldm==null)
                {
                    return;
                }
                ObservableCollection<ModelCxfldmInfo> cxfldmInfo = dalCxfldm.Select();
                // The per-item callback sees every fetched record before ContainFilter is applied,
                // including records the filter then drops.
                if (this.OnEachFilterHandler!=null)
                {
                    cxfldmInfo.ForEach(this.OnEachFilterHandler);
                }
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    // Example: "11,,21" splits into "11" and "21" because empty entries are
                    // dropped. A record is kept only if its CXFLDM text equals an entry exactly.
                    // Entries are not trimmed, so an entry " 21" with a space would not match 21.
                    string[] filter = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter!=null&&filter.Length>0) {
                        cxfldmInfo = cxfldmInfo.FindObservableAll(item => {
                            return filter.Contains(item.CXFLDM.ToString());
                        });
                    }
                }
                this.CxfldmInfoCollection = cxfldmInfo;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Dispatcher.Invoke shows the message on the UI thread, so the load can also be
                // called from a worker thread.
                Application.Current.Dispatcher.Invoke(new Action(()=>{
                    MessageBox.Show(Application.Current.MainWindow, "加载城乡分类代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
        }
        /// <summary>
        /// 路由事件
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only SelectionChanged raised by a DataGrid is handled; other sources and other
            // events are ignored.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged":
                        ModelCxfldmInfo item = (e.OriginalSource as DataGrid).SelectedItem as ModelCxfldmInfo;
                        if (item == null)
                        {
                            break;
                        }
                        // Selection flips the record's check rather than setting it.
                        item.IsChecked = !item.IsChecked;
                        // IsAllChecked becomes true only when no record is left unchecked. With
                        // three records all checked it is true; with one unchecked it is false; an
                        // empty collection also gives true. The grid is refreshed afterwards so
                        // its rows are read again.
                        bool unselected = this.CxfldmInfoCollection.Any(item2 => !item2.IsChecked);
                        this.IsAllChecked = !unselected;
                        (e.OriginalSource as DataGrid).Items.Refresh();
                        if (this.OnSelectedItemsChangedHandler != null)
                        {
                            this.OnSelectedItemsChangedHandler.Invoke();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // The export runs on a new background thread, so the UI stays responsive and the
            // thread does not keep the process alive at exit. Its messages reach the UI through
            // the dispatcher.
            new Thread(new ThreadStart(
                () =>
                {
                    try
                    {
                        IDALCxfldm dalCxfldm = DALResolver.Instance.Resolve<IDALCxfldm>();
                        if (dalCxfldm == null)
                        {
                            return;
                        }
                        // SelectAll reads the whole table from the data layer, whatever
                        // ContainFilter says and whichever records are checked. A null table ends
                        // the export without a message.
                        DataTable dataTable = dalCxfldm.SelectAll();
                        if (dataTable == null)
                        {
                            return;
                        }
                        // A completion message appears only when the helper reports success, and a
                        // false result ends silently. Exceptions are logged and reported as a
                        // failed export.
                        if (GemBoxExcelHelper.ExportToMergedExcel(dataTable, string.Empty, null))
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                })) { IsBackground = true }.Start();
        }
        /// <summary>
        /// 全选所有的城乡分类代码模板
        /// </summary>
        public void SelectAll()
        {
            // This method and UnSelectAll do nothing before data is loaded and change only the
            // flags. Neither one updates IsAllChecked or raises OnSelectedItemsChangedHandler.
            if (this.CxfldmInfoCollection == null)
            {
                return;
            }
            this.CxfldmInfoCollection.ForEach(item =>
            {
                item.IsChecked = true;
            });
        }
        /// <summary>
        /// 取消全选所有的城乡分类代码模板
        /// </summary>
        public void UnSelectAll()
        {
            if (this.CxfldmInfoCollection == null)
            {
                return;
            }
            this.CxfldmInfoCollection.ForEach(item =>
            {
                item.IsChecked = false;
            });
        }
    }
}
