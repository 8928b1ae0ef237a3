/*
 * Backs a paged, sortable list of formula items held by a JTableFormulaManager, and handles
 * delete, XML import and export, and Excel export commands. Load stores the SFZDY filter value and
 * calls LoadData. LoadData runs on a background task: it keeps items whose SFZDY matches, orders
 * them by the property named in SortMemberPath through reflection, and copies one page into a new
 * ItemsSource. A change to PageIndex, a column sort event and a successful import each start a
 * reload, and Unload clears ItemsSource and drops the task reference. String commands from the
 * base class all arrive in one handler that switches on the command text, and a grid double click
 * raises OnDoubleClickSelectedHandler with the selected item.
 */
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.Formula.Service;
using IxvoLia.Formula.View.ViewModel;
using IxvoLia.JTableLib.Common;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxvoLia.Formula.View
{
    public class FormulaListViewModel : ViewModelBaseWithCommand
    {
        public FormulaListViewModel()
        {
            // The manager holds the full formula collection; every load, delete, import and export
            // here goes through it.
            this.JTableFormulaManager = new JTableFormulaManager();

            ItemsSource = new ObservableCollection<ModelFormulaItem>();

            // Command strings such as "delete" or "output", sent through the inherited
            // StringArgCommand, arrive at this handler.
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;
            // EventCommand receives raw view events; EventCommandExecute tells sorting and
            // double-click apart by the argument type.
            this.EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);

            // The buttons are hidden only when a user context with a non-empty DQDM exists and the
            // account type is 0; in every other case BtnIsShow stays true.
            if (UserContext.Instance != null
                    && UserContext.Instance.AccountRegionInfo != null
                    && !string.IsNullOrEmpty(UserContext.Instance.AccountRegionInfo.DQDM))
            {
                if (UserContext.Instance.Account.Type == 0)
                {
                    this.BtnIsShow = false;
                }
            }
        }

        private int _ItemsSourceCount;
        /// <summary>
        /// 总数
        /// </summary>
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set
            {
                _ItemsSourceCount = value;
                RaisePropertyChanged("ItemsSourceCount");
            }
        }

        /// <summary>
        /// Items per page; LoadData combines it with PageIndex to pick the slice to show.
        /// </summary>
        private int _PageSize = 100;
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// One-based page number, so page 1 starts at item 0.
        /// </summary>
        private int _PageIndex = 1;
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            // Only a real change of value starts LoadData; assigning the same page number again
            // raises the notification without reloading.
            set
            {
                PageIndexChaged = false;
                if (_PageIndex != value)
                {
                    PageIndexChaged = true;
                }
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");
                if (PageIndexChaged)
                {
                    LoadData(SFZDY);
                }
            }
        }

        /// <summary>
        /// Recomputed on each PageIndex assignment; it is true only when the new value differed
        /// from the old one.
        /// </summary>
        private bool PageIndexChaged;

        private ObservableCollection<ModelFormulaItem> _ItemsSource;
        /// <summary>
        /// 条目
        /// </summary>
        public ObservableCollection<ModelFormulaItem> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value; RaisePropertyChanged("ItemsSource");
            }
        }

        private bool _BtnIsEnable = true;
        /// <summary>
        /// 按钮是否可用
        /// </summary>
        public bool BtnIsEnable
        {
            get { return _BtnIsEnable; }
            set
            {
                _BtnIsEnable = value;
                RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }

        private bool _BtnIsShow = true;
        public bool BtnIsShow
        {
            get { return _BtnIsShow; }
            set
            {
                _BtnIsShow = value;
                RaisePropertyChanged("BtnIsShow");
            }
        }

        private ModelFormulaItem _SelectedItem;
        /// <summary>
        /// 选中的条目
        /// </summary>
        public ModelFormulaItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Name of a public ModelFormulaItem property, read through reflection as the sort key;
        /// when it is null, loading and export fill in FormulaID.
        /// </summary>
        private string _SortMemberPath;
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }

        /// <summary>
        /// Null is treated as ascending and filled in on the next load or export; the grid's
        /// sorting event sets it.
        /// </summary>
        private ListSortDirection? _SortMemberDirection;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }

        public JTableFormulaManagerBase JTableFormulaManager { get; set; }

        public event Action<ModelFormulaItem> OnDoubleClickSelectedHandler;

        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; RaisePropertyChanged("LoadingVisible"); }
        }

        /// <summary>
        /// The current background load; LoadDataTaskDispose releases it before the next one starts.
        /// </summary>
        private Task LoadDataTask;

        /// <summary>
        /// Filter for the items' SFZDY, kept so that reloads from paging, sorting and import reuse
        /// the value last passed to Load.
        /// </summary>
        private int SFZDY = 1;
        public void Load(int sfzdy = 1)
        {
            SFZDY = sfzdy;
            LoadData(SFZDY);
        }

        public void Unload()
        {
            LoadDataTaskDispose();
        }

        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                // The manager deletes first and the item leaves ItemsSource only afterwards, so an
                // exception leaves the list unchanged and shows the exception's message.
                case "delete":
                    if (SelectedItem == null)
                    {
                        MessageBox.Show("请选择条目！");
                        return;
                    }
                    if (MessageBox.Show("是否删除选中的条目？", "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        try
                        {
                            JTableFormulaManager.DeletFormulaById(SelectedItem.FormulaID);
                            ItemsSource.Remove(SelectedItem);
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
                    outputExcel(); break;
            }           
        }

        /// <summary>
        /// 以excel格式导出公式
        /// </summary>
        private void outputExcel()
        {
            LoadingVisible = true;
            // Runs on a separate thread so the export does not block the window; LoadingVisible is
            // reset at the end of both branches.
            var thread = new Thread(() =>
            {
                // Pairs of property name and column header, passed to ExportToExcel.
                var columnInfoCos = new List<string[]>
                {
                    new string[] { "FormulaID", "公式编号" },
                    new string[] { "JBDM", "基表" },
                    new string[] { "Formula", "公式" },
                    new string[] { "ErrorInfo", "校验信息" },
                    new string[] { "FType", "类型" },
                };

                // Only these columns stay in the exported table; any other column that ToDataTable
                // produces is removed below.
                var columnInfo = new string[] { "FormulaID", "JBDM", "Formula", "ErrorInfo", "FType" };

                // The export reads the manager's whole collection, not just the current page or
                // the items with the current SFZDY.
                if (JTableFormulaManager.ModelFormulaItemCollection != null && JTableFormulaManager.ModelFormulaItemCollection.Any())
                {
                    // Same default order as LoadData: FormulaID ascending when no sort has been
                    // chosen.
                    if (SortMemberPath == null)
                    {
                        SortMemberPath = "FormulaID";
                    }
                    if (SortMemberDirection == null)
                    {
                        SortMemberDirection = ListSortDirection.Ascending;
                    }
                    List<ModelFormulaItem> tempModelFormulaItems;
                    if (SortMemberDirection == ListSortDirection.Ascending)
                    {
                        tempModelFormulaItems = JTableFormulaManager.ModelFormulaItemCollection
                                                .OrderBy(f => f.GetType().GetProperty(SortMemberPath).GetValue(f, null)).ToList();
                    }
                    else
                    {
                        tempModelFormulaItems = JTableFormulaManager.ModelFormulaItemCollection
                                                .OrderByDescending(f => f.GetType().GetProperty(SortMemberPath).GetValue(f, null)).ToList();
                    }

                  var dataTable =  tempModelFormulaItems.ToDataTable(columnInfo);
        
                    // The columns are gathered first and removed afterwards, because removing from
                    // Columns while the foreach enumerates it would throw.
                    var dcs = new List<DataColumn>();
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        if (!columnInfo.Contains(column.ColumnName))
                        {
                            dcs.Add(column);
                        }
                    }
                    foreach (var dc in dcs)
                    {
                        dataTable.Columns.Remove(dc);
                    }

                    // Index 4 is the fifth column of the table: the value "1" becomes 强制, and any
                    // other value, including an empty one, becomes 提示.
                    foreach (DataRow row in dataTable.Rows)//处理公式类型
                    {
                        if (row[4].ToString() == "1")
                        {
                            row[4] = "强制";
                        }
                        else
                        {
                            row[4]="提示";
                        }
                    }
                    // The success message appears only when ExportToExcel returns true; a false
                    // result shows nothing.
                    if (dataTable.ExportToExcel("校验公式", columnInfoCos))
                    {
                        MessageBox.Show("导出成功");
                    }
                }
                else
                {
                    MessageBox.Show("没有数据可以导出");
                }
                LoadingVisible = false;
            });
            thread.Start();
        }

        /// <summary>
        /// After the manager imports the chosen XML file, Load rebuilds the list with the current
        /// SFZDY; an exception skips the reload and shows the failure with its message.
        /// </summary>
        private void Import()
        {
            Microsoft.Win32.OpenFileDialog saveFileDialog = new Microsoft.Win32.OpenFileDialog();
            saveFileDialog.DefaultExt = ".xml";
            saveFileDialog.Filter = "(.xml)|*.xml";

            Nullable<bool> result = saveFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool; only an explicit true goes on, so cancel or null
            // does nothing.
            if (result == true)
            {
                string filename = saveFileDialog.FileName;
                try
                {
                    JTableFormulaManager.Import(filename);
                    Load(SFZDY);
                    MessageBox.Show("导入成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导入失败！原因：" + ex.Message);
                }

            }
        }

        private void OutPut()
        {
            // Configure save file dialog box      
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "Formula"; // Default file name      
            dlg.DefaultExt = ".xml"; // Default file extension      
            dlg.Filter = "(.xml)|*.xml"; // Filter files by extension    

            // Show save file dialog box   
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results      
            if (result == true)
            {
                // Save document    
                string filename = dlg.FileName;
                try
                {
                    // The manager writes its formulas to the chosen file; any exception becomes
                    // the failure message below.
                    JTableFormulaManager.OutPut(filename);

                    MessageBox.Show("导出成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败！原因：" + ex.Message);
                }

            }
        }

        private void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var _e = e as DataGridSortingEventArgs;
                if (_e != null)
                {
                    // Marking the event handled stops the DataGrid's own sort, so the view model
                    // sorts the whole filtered set and pages it again.
                    _e.Handled = true;
                    // The direction cycles: none or descending becomes ascending, and ascending
                    // becomes descending. The first click on a column sorts ascending, the second
                    // descending, the third ascending again.
                    if (_e.Column.SortDirection == null || _e.Column.SortDirection == ListSortDirection.Descending)
                    {
                        _e.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        _e.Column.SortDirection = ListSortDirection.Descending;
                    }
                    SortMemberDirection = _e.Column.SortDirection;
                    SortMemberPath = _e.Column.SortMemberPath;
                    LoadData(SFZDY);
                }
            }
            else if (e is MouseButtonEventArgs)
            {
                var _e = e as MouseButtonEventArgs;
                // The event source is taken to be the DataGrid; subscribers receive its selected
                // item, or null when that item is not a ModelFormulaItem.
                var o = _e.Source as DataGrid;
                if (OnDoubleClickSelectedHandler != null)
                {
                    OnDoubleClickSelectedHandler(o.SelectedItem as ModelFormulaItem);
                }
            }
        }

        private void LoadData(int sfzdy=1)
        {
            LoadingVisible = true;
            // Clears ItemsSource and releases the previous task before the new load starts.
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Zero-based index of the page's first item: PageIndex 3 with PageSize 100
                    // gives 200.
                    int tempDataIndex = (PageIndex - 1) * PageSize;
                    // The filter is deferred; the ordering below is added to the same query, and
                    // ToArray runs it once.
                    IEnumerable<ModelFormulaItem> tempFormulaItems = JTableFormulaManager.ModelFormulaItemCollection.Where(f => f.SFZDY == sfzdy);

                    if (SortMemberPath == null)
                    {
                        SortMemberPath = "FormulaID";
                    }
                    if (SortMemberDirection == null)
                    {
                        SortMemberDirection = ListSortDirection.Ascending;
                    }

                    ObservableCollection<ModelFormulaItem> temp = new ObservableCollection<ModelFormulaItem>();

                    // Reflection reads the property named by SortMemberPath on each item. A name
                    // with no matching public property makes GetProperty return null, the call
                    // throws, and the catch below reports a load failure.
                    if (SortMemberDirection == ListSortDirection.Ascending)
                    {
                        tempFormulaItems = tempFormulaItems
                                                .OrderBy(f => f.GetType().GetProperty(SortMemberPath).GetValue(f, null));
                    }
                    else
                    {
                        tempFormulaItems = tempFormulaItems
                                               .OrderByDescending(f => f.GetType().GetProperty(SortMemberPath).GetValue(f, null));
                    }
                    ModelFormulaItem[] tempArray = tempFormulaItems.ToArray();
                    // The loop copies from the page start up to PageIndex * PageSize, exclusive,
                    // and stops at the array end. With 250 matching items, page 3 of 100 copies
                    // indices 200 to 249, which is 50 items; a page past the end yields an empty
                    // collection.
                    for (int i = PageIndex * PageSize; tempDataIndex < i && tempDataIndex < tempArray.Length; tempDataIndex++)
                    {
                        temp.Add(tempArray[tempDataIndex]);
                    }
                    // A new collection is assigned instead of filling the old one.
                    // ItemsSourceCount counts every matching item, not just the current page.
                    ItemsSource = temp;
                    ItemsSourceCount = tempArray.Length;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载条目失败！" + ex.Message);
                }
                // Reached after success and after a caught failure alike, so the loading indicator
                // always clears.
                LoadingVisible = false;
            });
        }

        private void LoadDataTaskDispose()
        {
            ItemsSource = null;
            // Dispose is only called on a task that has completed, been canceled or faulted, since
            // disposing a running task throws; a running task is not stopped, only its reference
            // is cleared.
            if (LoadDataTask != null)
            {
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }

    }
}
