/*
 * Backs a paged, server-sorted grid of ModelValidtip validation results and an editor for their
 * tip text. Load stores the filter fields and calls LoadData, which queries one page plus the
 * total count through IDALValidTip on a pool thread. Changes to PageIndex and DataGrid sort events
 * also call LoadData, and a version counter keeps only the newest query's results. Selecting an
 * item with FType 2 opens the tip editor, whose TipContent setter enforces a four-character
 * minimum. The string keys "save", "delete" and "exporttoexcel" write the tip back through the
 * data layer or export every matching row to Excel.
 */
using IxvoLia.CustomControl;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.jbjy;
using GalaSoft.MvvmLight;
using Beldevo.DataAccess;
using Beldevo.DataAccess.ValidTip;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using System.Threading.Tasks;
namespace Beldevo.Module2015.jbjy
{
    public class JBJYListSchoolViewModel : ViewModelBaseWithCommand
    {
        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;

        /// <summary>
        /// Total number of matching rows from the data layer's Count query, not the size of the
        /// current page, so it can exceed PageSize.
        /// </summary>
        private int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            get
            {
                return _ItemsSourceCount;
            }
            set
            {
                _ItemsSourceCount = value;
                RaisePropertyChanged("ItemsSourceCount");
            }
        }

        #region 服务器端排序，及双击行

        /// <summary>
        /// Rows per query. With PageIndex 3 and the default 500, LoadData skips (3 - 1) * 500 =
        /// 1000 rows and fetches the next 500.
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// 每页显示数目
        /// </summary>
        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// One-based page number; page 1 gives a start index of 0.
        /// </summary>
        private int _PageIndex = 1;
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                PageIndexChaged = false;
                // PageIndexChaged is true when the value changes, and only then does this setter
                // reload.
                if (_PageIndex != value)
                {
                    PageIndexChaged = true;
                }
                else
                {
                    PageIndexChaged = false;
                }
                _PageIndex = value;
                // Listeners are notified before the reload starts. Setting the same page again
                // only notifies again and runs no query.
                RaisePropertyChanged("PageIndex");
                //如果当前页和菜单记录中的一样就加载数据
                if (PageIndexChaged == true)
                    LoadData();
            }
        }

        bool PageIndexChaged;


        /// <summary>
        /// LoadDataTaskDispose sets this to null at the start of every load, and the load task then
        /// assigns the new page from its pool thread.
        /// </summary>
        private ObservableCollection<ModelValidtip> _ItemsSource;

        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get
            {
                return _ItemsSource;
            }
            set
            {

                _ItemsSource = value;
                RaisePropertyChanged("ItemsSource");
            }
        }

        /// <summary>
        /// Stays collapsed until an item with FType 2 is selected.
        /// </summary>
        private Visibility _TipContentVisibility = Visibility.Collapsed;

        public Visibility TipContentVisibility
        {
            get
            {
                return _TipContentVisibility;
            }
            set
            {
                _TipContentVisibility = value;
                RaisePropertyChanged("TipContentVisibility");
            }
        }

        private string _TipContent;
        public string TipContent
        {
            get
            {
                return _TipContent;
            }
            set
            {
                // The value is trimmed before it is checked or stored. For example, "  abc "
                // becomes "abc", which at three characters sets the error text through the indexer
                // and disables saving, while "abcd" clears the error and enables saving. Null
                // stays null and counts as too short.
                _TipContent = value;
                if (_TipContent != null)
                    _TipContent = _TipContent.Trim();
                if (string.IsNullOrEmpty(_TipContent) || (!string.IsNullOrEmpty(_TipContent) && _TipContent.Length < 4))
                {
                    this["TipContent"] = "提示说明至少输入4个字符";
                    BtnSaveIsEnable = false;
                }
                else
                {
                    this["TipContent"] = null;
                    BtnSaveIsEnable = true;
                }
                RaisePropertyChanged("TipContent");
            }
        }
        private bool _BtnSaveIsEnable;
        public bool BtnSaveIsEnable
        {
            get
            {
                return _BtnSaveIsEnable;
            }
            set
            {
                _BtnSaveIsEnable = value;
                RaisePropertyChanged("BtnSaveIsEnable");
            }
        }
        private bool _BtnDeleteIsEnable;
        public bool BtnDeleteIsEnable
        {
            get
            {
                return _BtnDeleteIsEnable;
            }
            set
            {
                _BtnDeleteIsEnable = value;
                RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }

        private ModelValidtip _SelectedItem;
        public ModelValidtip SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
                // A null selection changes nothing else. Only FType 2 items load their text into
                // TipContent, which reruns the length check and the save-button state, and delete
                // is enabled only when that text is non-empty. For other types the editor is
                // hidden, but TipContent and both button flags keep the previous item's values.
                if (_SelectedItem != null)
                {
                    if (_SelectedItem.FType == 2)
                    {
                        TipContentVisibility = Visibility.Visible;
                        TipContent = _SelectedItem.TipContent;
                        BtnDeleteIsEnable = !string.IsNullOrEmpty(TipContent);
                    }
                    else
                        TipContentVisibility = Visibility.Collapsed;
                }

            }
        }

        /// <summary>
        /// Column name handed to the data layer's Select as the sort key. It starts as FType and is
        /// replaced by the clicked column's SortMemberPath.
        /// </summary>
        private string _SortMemberPath = "FType";
        public string SortMemberPath
        {
            get
            {
                return _SortMemberPath;
            }
            set
            {
                _SortMemberPath = value;
                RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>
        /// Nullable because DataGridColumn.SortDirection is. The query receives true only for
        /// Ascending, so null sorts the same way as Descending.
        /// </summary>
        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        public ListSortDirection? SortMemberDirection
        {
            get
            {
                return _SortMemberDirection;
            }
            set
            {
                _SortMemberDirection = value;
                RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// Set to true when a load or an export starts and reset by that work's finally block; a
        /// stale load leaves it alone.
        /// </summary>
        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }
        #endregion
        /// <summary>
        /// Filter values kept between calls; LoadData and Data pass them unchanged to Select and
        /// Count.
        /// </summary>
        public string dwdm;

        public int? zxxcfxxlb = null;
        public int? gjcf = null;
        public int? ftype = null;
        public int? Reserved = null;
        /// <summary>
        /// Load's own default for table is "validtip_2014", so calling Load without that argument
        /// replaces this initial value.
        /// </summary>
        public string table = "validtip";
        /// <summary>
        /// StringArgCommandHandler and EventCommand come from the base class. The constructor
        /// connects the string keys and grid events coming from the view to the two handlers below.
        /// </summary>
        public JBJYListSchoolViewModel()
        {
            StringArgCommandHandler += new Action<string>(UC_JBJYListViewModel_StringArgCommandHandler);
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);
        }

        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            IDALValidTip dal = DALResolver.Instance.Resolve<IDALValidTip>();
            switch (obj)
            {
                case "save":
                    // The in-memory item is updated only when the write reports success, so the
                    // grid shows only text that was stored.
                    if (dal.UpdateTipContent(SelectedItem, TipContent))
                    {
                        SelectedItem.TipContent = TipContent;
                        MessageBox.Show("已经保存");
                    }
                    break;
                case "delete":

                    // Clearing TipContent first also runs its setter, which marks the field
                    // invalid and disables saving, before the empty text is written for the
                    // selected item.
                    TipContent = string.Empty;
                    if (dal.UpdateTipContent(SelectedItem, TipContent))
                    {
                        SelectedItem.TipContent = TipContent;
                        MessageBox.Show("已经删除");
                    }
                    break;
                case "exporttoexcel":
                    LoadingVisible = true;
                    // The export runs on a background thread; LoadingVisible is reset from that
                    // thread whether or not the export succeeds.
                    Thread th = new Thread(() =>
                    {
                        try
                        {
                        // Data ignores paging, so every row that matches the current filters and
                        // sort is exported, not just the visible page.
                        var collVaidTip = Data();
                        if (collVaidTip != null && collVaidTip.Any())
                        {
                            // The same nine field names go to the table conversion and to the
                            // export, so the two lists must change together. ValidtipColumnNames
                            // supplies the header text for each field.
                            DataTable dtVaidTip = CollectionExtension.ToDataTable<ModelValidtip>(collVaidTip, new String[] { "FType", "FormulaID", "ERRORINFO", "Fresult", "Formula", "JBDM", "ZXXCFXXLB", "GJCF", "TipContent" });
                            if (GemBoxExcelHelper.ExportToExcel(dtVaidTip, "校验结果", ValidtipColumnNames, new String[] { "FType", "FormulaID", "ERRORINFO", "Fresult", "Formula", "JBDM", "ZXXCFXXLB", "GJCF", "TipContent" }))
                            {
                                MessageBox.Show("导出成功");
                            }
                        }
                        else
                        {
                            MessageBox.Show("没有数据可以导出");
                        }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            LoadingVisible = false;
                        }
                    });
                    th.Start();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the two kinds of grid event routed through EventCommand; any other event type is
        /// ignored.
        /// </summary>
        private void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var args = e as DataGridSortingEventArgs;
                if (args != null)
                {
                    // Marking the event handled stops the DataGrid's own in-memory sort, because
                    // each page is sorted by the query. A column that is currently Ascending turns
                    // Descending; an unsorted or Descending column turns Ascending.
                    args.Handled = true;
                    if (args.Column.SortDirection.HasValue && args.Column.SortDirection != ListSortDirection.Descending)
                        args.Column.SortDirection = ListSortDirection.Descending;
                    else
                        args.Column.SortDirection = ListSortDirection.Ascending;

                    SortMemberDirection = args.Column.SortDirection;
                    SortMemberPath = args.Column.SortMemberPath;

                    // Reloads the same page number in the new order; PageIndex is not reset to 1.
                    LoadData();
                }
            }
            else if (e is RowDoubleClickRoutedEventArgs)
            {
                var args = e as RowDoubleClickRoutedEventArgs;
                // A selection that is not a ModelValidtip reaches subscribers as null.
                var source = args.Source as DataGrid;
                if (OnDoubleClickSelectedHandler != null)
                {
                    OnDoubleClickSelectedHandler(source.SelectedItem as ModelValidtip);
                }
            }
        }

        /// <summary>
        /// Every filter is replaced on each call, and any omitted one becomes null rather than
        /// keeping its previous value. The page index is left as it was.
        /// </summary>
        public void Load(string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip_2014")
        {
            this.dwdm = dwdm;
            this.zxxcfxxlb = zxxcfxxlb;
            this.gjcf = gjcf;
            this.ftype = ftype;
            this.Reserved = Reserved;
            this.table = table;
            LoadData();
        }

        private void LoadData()
        {
            LoadingVisible = true;
            // The old list is cleared and any previous task reference dropped. A task still
            // running is not stopped; it leaves its results unapplied when it ends.
            int version = Interlocked.Increment(ref _LoadVersion);
            LoadDataTaskDispose();
            // The task captures the version number taken above. PageIndex, PageSize, the sort and
            // the filter fields are read when the task runs, not when it is queued.
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                int startIndex = (PageIndex - 1) * PageSize;
                IDALValidTip dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
                var items = dalValidtip.Select(dwdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, startIndex, PageSize, zxxcfxxlb, gjcf, ftype, Reserved, table);
                int count = dalValidtip.Count(dwdm, zxxcfxxlb, gjcf, ftype, Reserved, table);
                // If LoadData ran again in the meantime, the counter has moved on. For example,
                // with loads 1 and 2 started, load 1 sees 2 here and drops its rows, so an older
                // query cannot overwrite a newer one.
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                ItemsSource = items;
                ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    // The catch and finally blocks make the same check, so a stale task neither
                    // shows its error nor hides the spinner of the load that replaced it.
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                finally
                {
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        LoadingVisible = false;
                    }
                }
            });
        }

        /// <summary>
        /// 导出报告专用方法
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<ModelValidtip> Data()
        {
            IDALValidTip dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
            return dalValidtip.Select(dwdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, 0, int.MaxValue, zxxcfxxlb, gjcf, ftype, Reserved, table);
        }

        /// <summary>
        /// The most recent load task, kept only so it can be disposed once it has finished.
        /// </summary>
        private Task LoadDataTask;
        /// <summary>
        /// Load counter, changed with Interlocked and read with VolatileRead because both the UI
        /// thread and the load tasks use it.
        /// </summary>
        private int _LoadVersion;
        private bool _LoadingVisible;
        /// <summary>
        /// Clears the grid, then disposes the previous task only if it has finished. A task that is
        /// still running is simply dropped, and the version check filters out its results.
        /// </summary>
        private void LoadDataTaskDispose()
        {
            ItemsSource = null;
            if (LoadDataTask != null)
            {
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }

        public void Unload()
        {
            LoadDataTaskDispose();
        }

        /// <summary>
        /// Pairs of field name and display text, passed to the Excel export together with its list
        /// of columns.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]>()
        { 
                new String[]{"TipID",""},
                new String[]{"DWDM","单位代码"},
                new String[]{"DWMC","单位名称"},
                new String[]{"originaldqdm","学校地区代码"},
                new String[]{"XXDM","单位代码"},
                new String[]{"XXLBDM","学校类别代码"},
                new String[]{"LSGXDM","隶属关系代码"},
                new String[]{"JBDM","基表代码"},
                new String[]{"FormulaID","公式编号"},
                new String[]{"Formula","公式"},
                new String[]{"TipContent","提示性信息"},
                new String[]{"FType","公式类型：1 强制；2 提示"},
                new String[]{"Fresult","计算结果"},
                new String[]{"SFZDY","是否自定义"},
                new String[]{"XXMC","单位名称"},
                new String[]{"ERRORINFO","错误信息"},
                new String[]{"SFTG","是否校验通过"},
                new String[]{"CELLField","对应单元格字段列表"},
                new String[]{"FSB","附设班"},
                new String[]{"AccountID","账套编号"},
                new String[]{"gjcf","非同级财政拨款拆分"},
                new String[]{"zxxcfxxlb","中小学拆分"}
        };

    }
}
