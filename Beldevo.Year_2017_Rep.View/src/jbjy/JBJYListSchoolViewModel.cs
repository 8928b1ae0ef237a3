/*
 * Backs a paged, sortable grid of validation results for one unit code. Load stores the unit code
 * and filters, and LoadData queries one page through the resolved IDALValidTip on a background
 * task. It can regroup rows by ZXXCFXXLB and then fetches the total count. Changing the page, sort
 * column or comment type reloads, and each load bumps a version counter so only the newest one
 * publishes rows, errors or the loading flag. Selecting a row of FType 2 exposes its tip text for
 * editing, which is validated on every change and gates the save button. String commands from the
 * base class save or clear the tip, delete the row, or export every matching row to Excel on a
 * separate thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.CustomControl;
using System.ComponentModel;
using System.Windows.Controls;
using System.Threading.Tasks;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using System.Data;

using IxvoLia.JTableLib;

using IxvoLia.Formula.Service;
using System.Threading;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class JBJYListSchoolViewModel : ViewModelBaseWithCommand
    {
        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;
        /// <summary>
        /// Rows per page; with the 1-based PageIndex it gives the query offset, e.g. page 3 at 500
        /// rows skips 1000.
        /// </summary>
        private int _PageSize = 500;
        private int _ItemsSourceCount;
        private int _PageIndex = 1;
        private ObservableCollection<ModelValidtip> _ItemsSource;

        private Visibility _TipContentVisibility = System.Windows.Visibility.Collapsed;
        private string _TipContent;
        private bool _BtnSaveIsEnable;
        private bool _BtnDeleteIsEnable;
        private ModelValidtip _SelectedItem;
        /// <summary>
        /// Unit code passed to every query; Load sets it together with the filter fields below.
        /// </summary>
        public string dwdm;
        /// <summary>
        /// Positive values move rows whose ZXXCFXXLB is 412, 414 or 415 to the top of each page
        /// (value 1) or to the bottom (any other positive value); zero or less keeps the query
        /// order.
        /// </summary>
        private int ZXXCFMode;
        private bool _LoadingVisible = false;
        /// <summary>
        /// Tri-state filter passed to the page and export queries; null is handed to the DAL as is.
        /// </summary>
        private Nullable<bool> _CommentType = null;
        public Nullable<int> zxxcfxxlb = null;
        public Nullable<int> gjcf = null;
        public Nullable<int> ftype = null;
        public Nullable<int> Reserved = null;
        /// <summary>
        /// Table name passed to the DAL; Load overwrites it, with the same default.
        /// </summary>
        public string table = "validtip";
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set { _ItemsSourceCount = value; RaisePropertyChanged("ItemsSourceCount"); 
            }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; RaisePropertyChanged("PageSize"); 
            }
        }
        /// <summary>
        /// Records whether the last PageIndex assignment changed the value, so setting the current
        /// page again does not reload.
        /// </summary>
        bool PageIndexChaged = false;
        public int PageIndex
        {
            get { return _PageIndex; }
            // The change notification is raised even when the value is unchanged; only a real
            // change triggers LoadData, which reads PageIndex for its offset.
            set
            {
                PageIndexChaged = false;
                PageIndexChaged = _PageIndex != value;
                _PageIndex = value; RaisePropertyChanged("PageIndex");
                if (PageIndexChaged)
                {
                    LoadData();
                }
            }
        }

        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; this.RaisePropertyChanged("ItemsSource"); }
        }

        public Visibility TipContentVisibility
        {
            get { return _TipContentVisibility; }
            set { _TipContentVisibility = value; RaisePropertyChanged("TipContentVisibility"); }
        }

        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                string tipError;
                // CheckInputString decides validity and the error text, which is stored under
                // "TipContent" through the indexer so the binding can show it. Save is enabled
                // only on success, and because this runs on every assignment, setting TipContent
                // from code (selection, save, delete) also resets BtnSaveIsEnable.
                bool success = View.ValidateHelper.CheckInputStringHelper.CheckInputString(_TipContent, out tipError);
                this["TipContent"] = tipError;
                BtnSaveIsEnable = success;
                RaisePropertyChanged("TipContent");
            }
        }
        public Nullable<bool> CommentType
        {
            get
            {
                return _CommentType;
            }
            set
            {

                _CommentType = value;
                Notify("CommentType");
                // Reloads at once; CommentTypeChanged then resets to page 1, which loads a second
                // time only if the page was not already 1.
                CommentTypeChanged();
            }
        }
        private void CommentTypeChanged()
        {
            ShowSwitchChanged();
            PageIndex = 1;
        }
        private void ShowSwitchChanged()
        {
            LoadData();
        }
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set { _BtnSaveIsEnable = value; RaisePropertyChanged("BtnSaveIsEnable"); }
        }

        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set { _BtnDeleteIsEnable = value; RaisePropertyChanged("BtnDeleteIsEnable"); }
        }


        public ModelValidtip SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");

                // Clearing the selection leaves the editor, tip text and button states as they
                // were.
                if (_SelectedItem != null)
                {
                    if (_SelectedItem.FType == 2)
                    {
                        TipContentVisibility = Visibility.Visible;
                        TipContent = _SelectedItem.TipContent;
                        // Delete is offered only when the row already has tip text.
                        this.BtnDeleteIsEnable = !string.IsNullOrEmpty(TipContent) ? true : false;
                    }
                    else
                    {
                        // Other row types hide the editor but keep the previous TipContent and
                        // button states.
                        TipContentVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }

        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// The initial sort is FType ascending, which is what the first query sends.
        /// </summary>
        private string _SortMemberPath = "FType";
        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;

        public JBJYListSchoolViewModel()
        {
            // Wires string commands and grid events from the base class; no data loads until Load
            // is called.
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;
            this.EventCommand = new GalaSoft.MvvmLight.Command.RelayCommand<EventArgs>(EventCommandExecute);
        }
        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {

            IDALValidTip dal = DALResolver.Instance.Resolve<IDALValidTip>();
            switch (obj)
            {
                case "save":
                    if (this.SelectedItem != null)
                    {
                        // Before saving, backslashes, line breaks, backticks and "exec" are
                        // removed, and quotes, semicolons and colons are swapped for typographic
                        // or full-width forms; the assignment reruns validation. The row in the
                        // list takes the new text only when UpdateTipContent returns true.
                        TipContent = TipContent.Replace("\\", "").Replace("'", "’").Replace("\n", "").Replace("\r", "").Replace("exec", "").Replace("\"", "“").Replace(";", "；").Replace(":", "：").Replace("`", "");
                        if (DALResolver.Instance.Resolve<IDALValidTip>().UpdateTipContent(this.SelectedItem, TipContent))
                        {
                            this.SelectedItem.TipContent = TipContent;
                        }
                    }
                    else
                    {
                        MessageBox.Show("没有选中校验信息", "提示");
                    }
                    break;
                case "delete":
                    if (this.SelectedItem != null)
                    {
                        // Clearing is done by saving an empty tip; the in-memory row follows only
                        // on success.
                        this.TipContent = string.Empty;
                        if (DALResolver.Instance.Resolve<IDALValidTip>().UpdateTipContent(this.SelectedItem, TipContent))
                        {
                            this.SelectedItem.TipContent = TipContent;
                            MessageBox.Show("已经删除");
                        }
                    }
                    else
                    {
                        MessageBox.Show("没有选中校验信息", "提示");
                    }
                    break;
                case "deleteRow":

                    if (this.SelectedItem != null)
                    {
                        // Deletes by the row's unit code and its FormulaID wrapped in single
                        // quotes; the row leaves the grid only when the DAL returns true, and the
                        // grid is not reloaded, so ItemsSourceCount keeps its old value.
                        if (dal.DeleteByDWDM(this.SelectedItem.DWDM, "'" + this.SelectedItem.FormulaID + "'"))
                        {
                            this.ItemsSource.Remove(this.SelectedItem);

                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("没有选中校验信息！", "提示");
                    }
                    break;
                case "exporttoexcel":
                    this.LoadingVisible = true;
                    // Runs on a plain thread so the UI stays responsive. LoadingVisible is reset
                    // whether the export succeeds or fails.
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                        // Data() ignores paging and the ZXXCFMode regrouping, so the export covers
                        // every matching row in the current sort order.
                        ObservableCollection<ModelValidtip> itemsData = Data();
                        if (itemsData != null && itemsData.Any())
                        {

                            // The same nine field names pick the table columns and the exported
                            // columns; their headers come from ValidtipColumnNames.
                            DataTable table = itemsData.ToDataTable(new string[] { "FType", "FormulaID", "ERRORINFO", "Fresult", "Formula", "JBDM"
                        , "ZXXCFXXLB", "GJCF", "TipContent" });
                            if (GemBoxExcelHelper.ExportToExcel(table, "校验结果", ValidtipColumnNames, new string[] { "FType", "FormulaID", "ERRORINFO", "Fresult", "Formula", "JBDM"
                        , "ZXXCFXXLB", "GJCF", "TipContent" }))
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
                            this.LoadingVisible = false;
                        }
                    });
                    thread.Start();
                    break;

            }


        }
        private void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var args = e as DataGridSortingEventArgs;
                if (args != null)
                {
                    // Marking the event handled stops the grid from sorting only the loaded page.
                    // Instead the direction cycles (none or Descending becomes Ascending,
                    // Ascending becomes Descending) and the query reruns with the new column and
                    // order.
                    args.Handled = true;
                    if (args.Column.SortDirection.HasValue && args.Column.SortDirection != ListSortDirection.Descending)
                    {
                        args.Column.SortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        args.Column.SortDirection = ListSortDirection.Ascending;
                    }

                    // Both are stored before LoadData because the task reads them when it builds
                    // the query.
                    SortMemberDirection = args.Column.SortDirection;
                    SortMemberPath = args.Column.SortMemberPath;
                    LoadData();
                }
            }
            else if (e is RowDoubleClickRoutedEventArgs)
            {
                var args = e as RowDoubleClickRoutedEventArgs;
                // Raises the event with the grid's selection, which arrives as null when it is not
                // a ModelValidtip.
                DataGrid dg = ((RoutedEventArgs)args).Source as DataGrid;
                if (OnDoubleClickSelectedHandler != null)
                    OnDoubleClickSelectedHandler(dg.SelectedItem as ModelValidtip);
            }
        }
        /// <summary>
        /// Pairs of field name and display caption used as export headers; the first entry has an
        /// empty caption.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]>
        {
            new string[]
            {
                "TipID", ""
            },
            new string[]
            {
                "DWDM", "单位代码"
            },
            new string[]
            {
                "DWMC","单位名称"
            },
            new string[]
            {
                "originaldqdm","学校地区代码"
            },
            new string[]
            {
                "XXDM","单位代码"
            },
            new string[]
            {
                "XXLBDM","学校类别代码"
            },
               new string[]
            {
                "LSGXDM","隶属关系代码"
            },
            new string[]
            {
                "JBDM","基表代码"
            },
            new string[]
            {
                "FormulaID","公式编号"
            },new string[]
            {
                "Formula","公式"
            },new string[]
            {
                "TipContent","提示性信息"
            },new string[]
            {
                "FType","公式类型：1 强制；2 提示"
            },
            new string[]
            {
                "Fresult","计算结果"
            },
            new string[]
            {
                "SFZDY","是否自定义"
            },
            new string[]
            {
                "XXMC","单位名称"
            },new string[]
            {
                "ERRORINFO","错误信息"
            },new string[]
            {
                "SFTG","是否校验通过"
            },new string[]
            {
               "CELLField","对应单元格字段列表"
            },
            new string[]
            {
                "FSB","附设班"
            },
            new string[]
            {
                "AccountID","账套编号"
            },new string[]
            {
                "gjcf","非同级财政拨款拆分"
            },new string[]
            {
                "zxxcfxxlb","中小学拆分"
            }
        };

        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }


        /// <summary>
        /// Stores the unit code, mode and filters in fields that every later reload and export
        /// reuse, then loads the current page; PageIndex is not reset here.
        /// </summary>
        public void Load(string dwdm, int ZXXCFMode, Nullable<int> zxxcfxxlb = null, Nullable<int> gjcf = null, Nullable<int> ftype = null, Nullable<int> Reserved = null, string table = "validtip")
        {
            this.dwdm = dwdm;
            this.ZXXCFMode = ZXXCFMode;
            this.zxxcfxxlb = zxxcfxxlb;
            this.gjcf = gjcf;
            this.ftype = ftype;
            this.Reserved = Reserved;
            this.table = table;
            LoadData();
        }

        private Task LoadDataTask;
        /// <summary>
        /// Each LoadData increments it; a task compares its own copy with the latest value before
        /// publishing anything.
        /// </summary>
        private int _LoadVersion;
        /// <summary>
        /// The previous task is dropped but not awaited; an earlier load that finishes late
        /// discards its results.
        /// </summary>
        private void LoadData()
        {
            this.LoadingVisible = true;
            // Example: two quick sort clicks make versions 5 and 6; if task 5 finishes last it
            // reads 6 and returns, setting no rows, count, error or loading flag.
            int version = Interlocked.Increment(ref _LoadVersion);
            // Empties the grid and lets go of the previous task before the new query starts.
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                int start = (PageIndex - 1) * PageSize;

                IDALValidTip dalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
                string runId = JTableFormulaQueue.Instance.GetRunIdS();
                // Sort direction goes to the DAL as a flag that is true only for Ascending, so
                // null and Descending both send false.
                ObservableCollection<ModelValidtip> items = dalValidTip.Select(runId, dwdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, (PageIndex - 1) * PageSize, PageSize, zxxcfxxlb
                    , gjcf
                    , ftype
                    , _CommentType
                    , Reserved
                    , table);
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                // Example: page [A(412), B(7), C(415)] becomes [A, C, B] in mode 1 and [B, A, C]
                // in mode 2; with no matching rows the page is shown unchanged.
                if (ZXXCFMode > 0)
                {
                    var finds = items.FindObservableAll(item => { return item.ZXXCFXXLB == 415 || item.ZXXCFXXLB == 412 || item.ZXXCFXXLB == 414; });
                    if (finds.Count > 0)
                    {
                        foreach (var obj in finds)
                        {
                            items.Remove(obj);
                        }
                        if (ZXXCFMode == 1)
                        {
                            finds.AddRange(items);
                            ItemsSource = finds;
                        }
                        else
                        {
                            items.AddRange(finds);
                            ItemsSource = items;
                        }
                    }
                    else
                    {
                        ItemsSource = items;
                    }
                }
                else
                {
                    ItemsSource = items;
                }

                // Total row count for the pager, queried after the rows are published and without
                // sort or paging arguments.
                int count = dalValidTip.Count(runId, dwdm, zxxcfxxlb
                    , gjcf
                    , ftype
                    , Reserved
                    , table);
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    // Only the newest load reports errors and hides the loading indicator, so an
                    // older load cannot clear the indicator of one still running.
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                finally
                {
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        this.LoadingVisible = false;
                    }
                }
            });
        }

        private ObservableCollection<ModelValidtip> Data()
        {
            var dalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
            string runId = JTableFormulaQueue.Instance.GetRunIdS();
            // Same query as LoadData but from offset 0 with int.MaxValue rows, reading the comment
            // type through the CommentType property.
            return dalValidTip.Select(runId, dwdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, 0, int.MaxValue, zxxcfxxlb
                , gjcf
                , ftype
                , CommentType
                , Reserved
                , table);

        }

        private void LoadDataTaskDispose()
        {
            // Clearing ItemsSource here empties the grid on every reload and on Unload.
            ItemsSource = null;
            if (LoadDataTask != null)
            {
                // Only a finished task is disposed; an unfinished one is just released.
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }
        public void Unload()
        {
            // Empties the grid and releases the current load task.
            LoadDataTaskDispose();
        }
    }
}
