/*
 * Backs a paged, server-sorted grid of validation results for one unit, with an editor for the tip
 * text of prompt-type formulas. Load stores the filters and calls LoadData, which runs the select
 * and count queries on a background task. Paging, sorting and the comment-type filter each call
 * LoadData again, and a version counter lets only the latest load write ItemsSource,
 * ItemsSourceCount and LoadingVisible. Grid events arrive through EventCommand, while save, delete
 * and Excel export arrive as string commands.
 */
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.View.ValidateHelper;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;

namespace IxvoLia.View.jbjy
{
    public class JBJYListSchoolViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Pairs of a data column name and its display caption, passed to the Excel export to title
        /// the exported columns; TipID has an empty caption.
        /// </summary>
        public static List<string[]> ValidtipColumnNames =
                new List<string[]> {
                    new string[]{"TipID",""},
                    new string[]{"DWDM","单位代码"},
                    new string[]{"DWMC","单位名称"},
                    new string[]{"originaldqdm","学校地区代码"},
                    new string[]{"XXDM","单位代码"},
                    new string[]{"XXLBDM","学校类别代码"},
                    new string[]{"LSGXDM","隶属关系代码"},
                    new string[]{"JBDM","基表代码"},
                    new string[]{"FormulaID","公式编号"},
                    new string[]{"Formula","公式"},
                    new string[]{"TipContent","提示性信息"},
                    new string[]{"FType","公式类型：1 强制；2 提示"},
                    new string[]{"Fresult","计算结果"},
                    new string[]{"SFZDY","是否自定义"},
                    new string[]{"XXMC","单位名称"},
                    new string[]{"ERRORINFO","错误信息"},
                    new string[]{"SFTG","是否校验通过"},
                    new string[]{"CELLField","对应单元格字段列表"},
                    new string[]{"FSB","附设班"},
                    new string[]{"AccountID","账套编号"},
                    new string[]{"gjcf","非同级财政拨款拆分"},
                    new string[]{"zxxcfxxlb","中小学拆分"}
                };
        #region PageProperty
        /// <summary>
        /// Total number of matching rows reported by the DAL Count call in LoadData, as opposed to
        /// the at most PageSize rows held in ItemsSource.
        /// </summary>
        int _ItemsSourceCount = 0;
        /// <summary>
        /// 总数
        /// </summary>
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set
            {
                _ItemsSourceCount = value;
                this.RaisePropertyChanged("ItemsSourceCount");
            }
        }
        /// <summary>
        /// Rows per page, used both as the fetch size and to compute the row offset; changing it
        /// raises the notification but does not reload.
        /// </summary>
        int _PageSize = 500;
        /// <summary>
        /// pagesize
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
        /// <summary>
        /// One-based page number; page 1 starts at row offset 0.
        /// </summary>
        int _PageIndex = 1;
        bool PageIndexChaged = false;
        /// <summary>
        /// 页数
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                PageIndexChaged = false;
                // The flag is true only when the new value differs from the current one, and only then
                // does this setter reload.
                PageIndexChaged = this._PageIndex != value;
                _PageIndex = value;
                this.RaisePropertyChanged("PageIndex");
                if (PageIndexChaged)
                    LoadData();
            }
        }
        #endregion
        ObservableCollection<ModelValidtip> _ItemsSource;
        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value;
                this.RaisePropertyChanged("ItemsSource");
            }
        }

        Visibility _TipContentVisibility = System.Windows.Visibility.Collapsed;
        public Visibility TipContentVisibility
        {
            get { return _TipContentVisibility; }
            set
            {
                _TipContentVisibility = value;
                this.RaisePropertyChanged("TipContentVisibility");
            }
        }

        string _TipContent;
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                string message;
                // CheckInputStringHelper decides whether the text is acceptable; its message is
                // stored under the TipContent key through the base indexer, and save is enabled
                // only when the check passes.
                var enable = CheckInputStringHelper.CheckInputString(_TipContent, out message);
                this["TipContent"] = message;
                this.BtnSaveIsEnable = enable;
                this.RaisePropertyChanged("TipContent");
            }
        }

        /// <summary>
        /// Comment filter: null, true or false is passed unchanged to the DAL Select, both for the
        /// grid and for export.
        /// </summary>
        bool? _CommentType = null;
        public bool? CommentType
        {
            get { return _CommentType; }
            set
            {
                _CommentType = value;
                Notify("CommentType");
                CommentTypeChanged();
            }
        }

        /// <summary>
        /// Loads at once and then resets to page 1; if the page was not already 1, the PageIndex
        /// setter starts a second load and the version counter discards the first one's results.
        /// </summary>
        void CommentTypeChanged()
        {
            ShowSwitchChanged();
            PageIndex = 1;
        }

        void ShowSwitchChanged()
        {
            LoadData();
        }

        bool _BtnSaveIsEnable = false;
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set
            {
                _BtnSaveIsEnable = value;
                this.RaisePropertyChanged("BtnSaveIsEnable");
            }
        }

        bool _BtnDeleteIsEnable = false;
        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set
            {
                _BtnDeleteIsEnable = value;
                this.RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }

        ModelValidtip _SelectedItem;
        /// <summary>
        /// A prompt row (FType 2) shows the tip editor and copies its tip into TipContent, which
        /// re-runs the input check and sets the save button; delete is enabled only when there is
        /// tip text. Any other type hides the editor but leaves TipContent and both buttons as they
        /// were, and a null selection changes nothing but the notification.
        /// </summary>
        public ModelValidtip SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
                if (_SelectedItem != null)
                {
                    if (_SelectedItem.FType == 2)
                    {
                        TipContentVisibility = Visibility.Visible;
                        TipContent = _SelectedItem.TipContent;
                        BtnDeleteIsEnable = !string.IsNullOrEmpty(TipContent);
                    }
                    else
                    {
                        TipContentVisibility = Visibility.Collapsed;
                    }
                }
            }
        }
        /// <summary>
        /// Query filters recorded by Load and passed to every Select and Count; table names the
        /// source table and defaults to validtip.
        /// </summary>
        public string UnitCode;
        public int? SchoolCategorySplit;
        public int? NonPeerFiscalSplit;
        public int? ftype;
        public int? Reserved;
        public string table = "validtip";
        /// <summary>
        /// Server-side sort column and direction; any direction other than Ascending, including
        /// null, is sent to the DAL as descending.
        /// </summary>
        string _SortMemberPath = "FType";
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set
            {
                _SortMemberPath = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }
        ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }
        /// <summary>
        /// Row-order mode from Load: 0 keeps the DAL order, 1 moves the three school-category rows
        /// to the front, and any other positive value moves them to the end.
        /// </summary>
        int ZXXCFMode = 0;

        bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }


        /// <summary>
        /// Wires the string commands and the grid event command; no data is loaded until Load is
        /// called.
        /// </summary>
        public JBJYListSchoolViewModel()
        {
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;
            this.EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);
        }

        void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            var dal = DALResolver.Instance.Resolve<IDALValidTip>();
            switch (obj)
            {
                case "save"://保存
                    {
                        // Strips backslashes, line breaks, exec and backticks, and swaps quotes,
                        // semicolons, colons and periods for full-width marks, e.g. a;b.c becomes
                        // a；b。c. The in-memory row takes the new text only if the DAL update
                        // reports success.
                        TipContent = TipContent.Replace("\\", "").Replace("'", "’").Replace("\n", "").Replace("\r", "").Replace("exec", "").Replace("\"", "“")
                            .Replace(";", "；").Replace(":", "：").Replace("`", "").Replace(".", "。");
                        bool flag = dal.UpdateTipContent(SelectedItem, TipContent);
                        if (flag)
                            SelectedItem.TipContent = TipContent;
                    }
                    break;
                case "delete"://删除
                    {
                        // Assigning an empty string re-runs the TipContent check before the stored
                        // tip is cleared; the row is updated and the message shown only if the DAL
                        // update succeeds.
                        TipContent = string.Empty;
                        bool flag = dal.UpdateTipContent(SelectedItem, TipContent);
                        if (flag)
                        {
                            SelectedItem.TipContent = TipContent;
                            MessageBox.Show("已经删除");
                        }
                    }
                    break;
                case "exporttoexcel":
                    // Export runs on its own thread and reads every matching row through Data, not
                    // just the current page; LoadingVisible is cleared in finally whether the
                    // export succeeds, fails or finds nothing.
                    LoadingVisible = true;
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                        var data = Data();
                        if (data != null && data.Any())
                        {
                            // Only these nine columns are written, in this order, with captions
                            // looked up in ValidtipColumnNames.
                            var exportColumns = new string[] { "FType", "FormulaID", "ERRORINFO", "Fresult", "Formula", "JBDM", "ZXXCFXXLB", "GJCF", "TipContent" };
                            if (GemBoxExcelHelper.ExportToExcel(data.ToDataTable(exportColumns), "校验结果", ValidtipColumnNames, exportColumns))
                                MessageBox.Show("导出成功");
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
                    thread.Start();

                    break;
                default:
                    break;
            }
        }
        void EventCommandExecute(EventArgs e)
        {
            // Marks the sort handled so the grid does not sort the loaded page itself; the
            // direction goes from none or descending to ascending, and from ascending to
            // descending, then the page is reloaded sorted by the DAL.
            if (e is DataGridSortingEventArgs)
            {
                var sArgs = e as DataGridSortingEventArgs;
                if (sArgs != null)
                {
                    sArgs.Handled = true;
                    if (sArgs.Column.SortDirection == null || sArgs.Column.SortDirection == ListSortDirection.Descending)
                        sArgs.Column.SortDirection = ListSortDirection.Ascending;
                    else
                        sArgs.Column.SortDirection = ListSortDirection.Descending;
                    SortMemberDirection = sArgs.Column.SortDirection;
                    SortMemberPath = sArgs.Column.SortMemberPath;
                    LoadData();
                }
            }
            else if (e is RowDoubleClickRoutedEventArgs)
            {
                // Forwards the grid's selected row, which is null if the selection is not a
                // ModelValidtip.
                var arg = (RoutedEventArgs)(e as RowDoubleClickRoutedEventArgs);
                var dataGrid = arg.Source as DataGrid;
                if (OnDoubleClickSelectedHandler != null)
                    OnDoubleClickSelectedHandler(dataGrid.SelectedItem as ModelValidtip);
            }
        }
        #region Load
        /// <summary>
        /// Replaces every filter and reloads; PageIndex, sort order and CommentType keep their
        /// earlier values.
        /// </summary>
        public void Load(string dwdm, int ZXXCFMode, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip")
        {
            this.UnitCode = dwdm;
            this.ZXXCFMode = ZXXCFMode;
            this.SchoolCategorySplit = zxxcfxxlb;
            this.NonPeerFiscalSplit = gjcf;
            this.ftype = ftype;
            this.Reserved = Reserved;
            this.table = table;
            LoadData();
        }
        void LoadData()
        {
            LoadingVisible = true;
            // Clears the grid and drops the previous task reference before starting a new load. An
            // unfinished task is not cancelled; it leaves its results unapplied.
            int version = Interlocked.Increment(ref _LoadVersion);
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                // Zero-based row offset of the page, e.g. page 3 with PageSize 500 starts at row
                // 1000.
                int rowIndex = (PageIndex - 1) * PageSize;
                var dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
                var source = dalValidtip.Select(UnitCode, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending ? true : false, rowIndex, PageSize, SchoolCategorySplit, NonPeerFiscalSplit, ftype, _CommentType, Reserved, table);
                // A newer LoadData has started since this one, so these rows are dropped without
                // touching ItemsSource.
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                if (ZXXCFMode > 0)
                {
                    // Pulls out rows whose ZXXCFXXLB is one of the three JTableZXXCFHelper
                    // categories and places them as one block in their original order; e.g. rows
                    // A, P, B where only P matches give P, A, B in mode 1 and A, B, P otherwise.
                    var zzxList = source.FindObservableAll(item => item.ZXXCFXXLB == IxvoLia.JTableLibUnity.JTableZXXCFHelper.普通小学 || item.ZXXCFXXLB == IxvoLia.JTableLibUnity.JTableZXXCFHelper.普通初中 || item.ZXXCFXXLB == IxvoLia.JTableLibUnity.JTableZXXCFHelper.高级中学);
                    if (zzxList.Count > 0)
                    {
                        foreach (var item in zzxList)
                        {
                            source.Remove(item);
                        }
                        if (ZXXCFMode == 1)//小学优先
                        {
                            zzxList.AddRange(source);
                            ItemsSource = zzxList;
                        }
                        else
                        {
                            source.AddRange(zzxList);
                            ItemsSource = source;
                        }
                    }
                    else
                    {
                        ItemsSource = source;
                    }
                }
                else
                {
                    ItemsSource = source;
                }
                // The count is fetched after the page is applied and checked against the version
                // again, since another load may have started during the query.
                int count = dalValidtip.Count(UnitCode, SchoolCategorySplit, NonPeerFiscalSplit, ftype, Reserved, table);
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    // Errors and the final spinner reset act only for the latest load, so a stale
                    // task cannot hide a newer load's indicator or show its own error.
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
        /// Fetches every matching row from offset 0 with int.MaxValue as page size, using the same
        /// filters and sort as the grid.
        /// </summary>
        ObservableCollection<ModelValidtip> Data()
        {
            var dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
            return dalValidtip.Select(UnitCode, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending ? true : false, 0, int.MaxValue, SchoolCategorySplit, NonPeerFiscalSplit, ftype, CommentType, Reserved, table);
        }
        Task LoadDataTask;
        int _LoadVersion;
        /// <summary>
        /// Empties the grid and forgets the current task, disposing it only when it has already
        /// finished; a running task is left to end on its own.
        /// </summary>
        private void LoadDataTaskDispose()
        {
            ItemsSource = null;
            if (LoadDataTask != null)
            {
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                    LoadDataTask.Dispose();
                LoadDataTask = null;
            }
        }
        public void Unload()
        {
            LoadDataTaskDispose();
        }
        #endregion
        /// <summary>
        /// Raised by a row double-click; JBJYListSchool subscribes and re-raises it.
        /// </summary>
        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;
    }
}
