/*
 * Backs the formula list screen. It takes formula items from a JTableFormulaManager, filters them
 * by SFZDY, sorts them by the column chosen in the grid and shows one page at a time. It also
 * handles the delete, XML import/export and Excel export commands. Commands arrive as strings
 * through StringArgCommandHandler, and grid events arrive through EventCommand. Load sets SFZDY
 * and starts LoadData, and changing PageIndex or sorting a column reloads with the same SFZDY.
 * LoadData runs on a background task and publishes ItemsSource, ItemsSourceCount and
 * LoadingVisible through change notifications, and LoadDataTaskDispose clears the list before each
 * load and on Unload.
 */
using Beldevo.Configuration;
using Beldevo.Formula.Service;
using Beldevo.Formula.View.ViewModel;
using Beldevo.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// 公式编辑器开发实体ViewModel
    /// </summary>
    public class FormulaListViewModel : ViewModelBaseWithCommand
    {
        #region 实现属性

        /// <summary>
        /// Number of items that passed the SFZDY filter across all pages, not the number on the
        /// current page.
        /// </summary>
        private int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set { _ItemsSourceCount = value; this.RaisePropertyChanged("ItemsSourceCount"); }
        }

        /// <summary>
        /// Selects rows in LoadData together with PageIndex. With 100 per page, page 3 shows rows
        /// 200 to 299 of the sorted list.
        /// </summary>
        private int _PageSize = 100;
        /// <summary>
        /// 每页条目数
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                this.RaisePropertyChanged("PageSize");
            }
        }

        private int _PageIndex = 1;
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                PageIndexChaged = false;
                // Only a real change of page triggers a reload. Assigning the current page again
                // just raises the notification.
                PageIndexChaged = _PageIndex != value;
                _PageIndex = value;
                this.RaisePropertyChanged("PageIndex");
                if (PageIndexChaged)
                {
                    // Reloads with the SFZDY stored by the last Load, not with the parameter
                    // default.
                    LoadData(SFZDY);
                }

            }
        }
        private bool PageIndexChaged = false;

        private ObservableCollection<ModelFormulaItem> _ItemsSource;
        public ObservableCollection<ModelFormulaItem> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value;
                this.RaisePropertyChanged("ItemsSource");
            }
        }

        private bool _BtnIsEnable;
        public bool BtnIsEnable
        {
            get { return _BtnIsEnable; }
            set
            {
                _BtnIsEnable = value;
                this.RaisePropertyChanged("BtnIsEnable");
            }
        }



        /// <summary>
        /// Starts visible, and the constructor hides it for some accounts.
        /// </summary>
        private bool _BtnIsShow = true;
        public bool BtnIsShow
        {
            get { return _BtnIsShow; }
            set
            {
                _BtnIsShow = value;
                this.RaisePropertyChanged("BtnIsShow");
            }
        }




        private ModelFormulaItem _SelectedItem;
        public ModelFormulaItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }
        
        /// <summary>
        /// Name of a ModelFormulaItem property that LoadData reads by reflection. Null means
        /// FormulaID on the next load.
        /// </summary>
        private string _SortMemberPath;
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set
            {
                _SortMemberPath = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>
        /// Null means ascending on the next load. EventCommandExecute toggles it on each column
        /// click.
        /// </summary>
        private ListSortDirection? _SortMemberDirection;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }


        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");

            }
        }

        #endregion


        public FormulaListViewModel()
        {
            // Its ModelFormulaItemCollection is the source for every load and for the Excel
            // export.
            JTableFormulaManager = new JTableFormulaManager();
            ItemsSource = new ObservableCollection<ModelFormulaItem>();

            // Routes the toolbar's string commands (delete, output, coverimport, outputExcel) to
            // the handler below.
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;

            this.EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);

            #region 区乡用户检查更新功能
            // Hides the button when the user context has a non-empty DQDM and the account type is
            // 0; otherwise the button stays visible.
            if (UserContext.Instance != null && UserContext.Instance.AccountRegionInfo != null && !String.IsNullOrEmpty(UserContext.Instance.AccountRegionInfo.DQDM) &&
               UserContext.Instance.Account.Type == 0)
            {
                this.BtnIsShow = false;
            }
            #endregion
        }

        /// <summary>
        /// Typed as the base class and replaceable after construction. Later loads and commands use
        /// whichever instance is set.
        /// </summary>
        public JTableFormulaManagerBase JTableFormulaManager { get; set; }

        /// <summary>
        /// 鼠标双击课时加载公式
        /// </summary>
        public event Action<ModelFormulaItem> OnDoubleClickSelectedHandler;

        /// <summary>
        /// 加载数据
        /// </summary>
        public void Load(int sfzdy = 1)
        {
            // Stored so that later page changes, sorts and imports reload the same subset.
            SFZDY = sfzdy;
            LoadData(SFZDY);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Unload()
        {
            LoadDataTaskDispose();
        }

        #region 工具栏的点击事件 和 LiewViewDataGrid 的点击事件


        /// <summary>
        /// LiewViewDataGrid，工具栏的点击经理
        /// </summary>
        /// <param name="obj"></param>
        void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            // Unknown command strings are ignored.
            switch (obj)
            {
                case "delete":
                    if (this.SelectedItem == null)
                    {
                        MessageBox.Show("请选择条目！");
                        return;
                    }

                    //删除校验公式
                    MessageBoxResult r = MessageBox.Show("是否删除选中的条目？", "", MessageBoxButton.OKCancel);
                    if (r == MessageBoxResult.OK)
                    {
                        // The item leaves the shown page only after DeletFormulaById returns. If
                        // that call throws, the list stays as it was and the error is shown.
                        try
                        {
                            //删除xml文件
                            this.JTableFormulaManager.DeletFormulaById(this.SelectedItem.FormulaID);
                            //清除列表数据
                            this.ItemsSource.Remove(SelectedItem);

                            MessageBox.Show("删除条目成功！");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("删除条目失败！" + ex.Message);
                        }
                    }
                    break;
                case "output":
                    OutPut();
                    break;
                case "coverimport":
                    Import();
                    break;
                case "outputExcel":
                    outputExcel();
                    break;

                default:
                    break;
            }
        }

        private void outputExcel()
        {
            this.LoadingVisible = true;
            // Runs on its own thread so the export does not block the caller. LoadingVisible is
            // cleared at the end of that thread.
            Thread Td = new Thread(() =>
            {
                // Pairs each kept column name with the heading passed to ExportToExcel.
                List<string[]> columnNames = new List<string[]>()
                    {
                        new string[]{"FormulaID","公式编号"},
                        new string[]{"JBDM","基表"},
                        new string[]{"Formula","公式"},
                        new string[]{"ErrorInfo","校验信息"},
                        new string[]{"FType","类型"}
                    };

                // Columns not in this list are removed below, so the exported table holds exactly
                // these five.
                string[] ignoreColumnNames = { "FormulaID", "JBDM", "Formula", "ErrorInfo", "FType" };

                // Exports the whole collection, without the SFZDY filter and not limited to the
                // current page.
                if (JTableFormulaManager.ModelFormulaItemCollection != null &&
                    JTableFormulaManager.ModelFormulaItemCollection.Any())
                {
                    // 导出到Excel文件
                    DataTable dt =
                        JTableFormulaManager.ModelFormulaItemCollection.ToDataTable();

                    List<DataColumn> cols = new List<DataColumn>();
                    // Columns are collected first and removed afterwards, because removing from
                    // dt.Columns while enumerating it makes the enumerator throw.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!ignoreColumnNames.Contains(dc.ColumnName))
                        {
                            cols.Add(dc);
                        }
                    }

                    foreach (DataColumn dcc in cols)
                    {
                        dt.Columns.Remove(dcc);
                    }

                    // A false return shows no message.
                    if (GemBoxExcelHelper.ExportToExcel(dt, "校验公式", columnNames))
                    {
                        MessageBox.Show("导出成功");
                    }
                }
                else
                {
                    MessageBox.Show("没有数据可以导出");
                }

                this.LoadingVisible = false;
            });
            Td.Start();
        }



        /// <summary>
        /// 导入
        /// </summary>
        private void Import()
        {
            Microsoft.Win32.OpenFileDialog sfd = new Microsoft.Win32.OpenFileDialog();
            sfd.DefaultExt = ".xml";
            sfd.Filter = "(.xml)|*.xml";

            // ShowDialog returns a nullable bool, and a cancelled or closed dialog counts as
            // false.
            if (sfd.ShowDialog() ?? false)
            {
                string fileName = sfd.FileName;
                try
                {
                    JTableFormulaManager.Import(fileName);
                    // Reloads with the current SFZDY so the imported items appear.
                    Load(SFZDY);
                    MessageBox.Show("导入成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导入失败！原因：" + ex.Message);
                }
            }
        }


        /// <summary>
        /// 导出
        /// </summary>
        private void OutPut()
        {
            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.FileName = "Formula";
            sfd.DefaultExt = ".xml";
            sfd.Filter = "(.xml)|*.xml";
            if (sfd.ShowDialog() ?? false)
            {
                string fileName = sfd.FileName;
                try
                {

                    JTableFormulaManager.OutPut(fileName);

                    MessageBox.Show("导出成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败！原因：" + ex.Message);
                }
            }
        }


        /// <summary>
        /// 事件型命令执行
        /// </summary>
        /// <param name="e"></param>
        private void EventCommandExecute(EventArgs e)
        {

            //排序处理
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs ex = e as DataGridSortingEventArgs;
                if (ex == null)
                    return;
                // Marking the event handled stops the DataGrid from sorting only the rows it
                // shows. LoadData then applies the sort to the whole filtered set.
                ex.Handled = true;




                // Toggles on each click: unsorted or descending becomes ascending, and ascending
                // becomes descending.
                if (ex.Column.SortDirection == null || ex.Column.SortDirection == ListSortDirection.Descending)
                {
                    ex.Column.SortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    ex.Column.SortDirection = ListSortDirection.Descending;
                }
                this.SortMemberDirection = ex.Column.SortDirection;
                this.SortMemberPath = ex.Column.SortMemberPath;
                // Reloads on the current PageIndex.
                this.LoadData(SFZDY);
                return;
            }



            //鼠标双击
            if (e is MouseButtonEventArgs)
            {
                MouseButtonEventArgs ex = e as MouseButtonEventArgs;
                DataGrid dg = ex.Source as DataGrid;
                if (OnDoubleClickSelectedHandler != null)
                {
                    // Passes the grid's selected item to subscribers, or null when that item is
                    // not a ModelFormulaItem.
                    OnDoubleClickSelectedHandler(dg.SelectedItem as ModelFormulaItem);
                }
                return;
            }
        }

        #endregion


        #region 实现内部

        /// <summary>
        /// Current filter value, set by Load and used by every reload.
        /// </summary>
        private int SFZDY = 1;

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData(int sfzdy = 1)
        {
            LoadingVisible = true;
            // Clears the current list before the new task starts, so the grid is empty while the
            // load runs.
            LoadDataTaskDispose();
            // PageIndex, PageSize and the sort settings are read inside the task, at the time it
            // runs.
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    //分析要加显示的数据行
                    int takeIndex = (PageIndex - 1) * PageSize;

                    // Keeps only items whose SFZDY equals the argument. The query runs when
                    // ToArray is called.
                    var allData = from f in  JTableFormulaManager.ModelFormulaItemCollection
                                  where f.SFZDY == sfzdy
                                        select f;


                    // The defaults are written back to the properties, so the view sees FormulaID
                    // ascending after the first load.
                    if (SortMemberPath == null)
                        SortMemberPath = "FormulaID";
                    if (SortMemberDirection == null)
                        SortMemberDirection = ListSortDirection.Ascending;
                    if (SortMemberDirection == ListSortDirection.Ascending)
                    {
                        // Sorts by the value of the property named in SortMemberPath, looked up by
                        // reflection on each item. Any exception while sorting ends in the catch
                        // below.
                        allData = from f in allData
                                  orderby f.GetType().GetProperty(SortMemberPath).GetValue(f, null)
                                  select f;
                    }

                    else
                    {
                        allData = from f in allData
                                  orderby f.GetType().GetProperty(SortMemberPath).GetValue(f, null) descending
                                  select f;
                    }
                    var data = new ObservableCollection<ModelFormulaItem>();

                    ModelFormulaItem[] arr = allData.ToArray();
                    // Copies the slice from takeIndex up to PageIndex * PageSize and stops at the
                    // end of the array. With 250 items and PageSize 100, page 3 gets 50 rows and
                    // page 4 gets none.
                    for (int i = takeIndex; i < (PageIndex * PageSize) && i < arr.Length; i++)
                    {
                        data.Add(arr[i]);
                    }
                    var count = arr.Length;
                    // Assigned from the task's thread, so the change notifications are raised
                    // there.
                    ItemsSource = data; ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    // A load failure is shown, and LoadingVisible is still cleared below.
                    MessageBox.Show("加载条目失败！" + ex.Message);
                }
                LoadingVisible = false;
            });
        }

        private void LoadDataTaskDispose()
        {
            // Empties the grid even when no task exists.
            ItemsSource = null;
            if (LoadDataTask != null)
            {
                // Only a finished task is disposed. A task still running is just released and runs
                // to its end.
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }
        /// <summary>
        /// 加载数据任务
        /// </summary>
        Task LoadDataTask;


        #endregion
    }

}
