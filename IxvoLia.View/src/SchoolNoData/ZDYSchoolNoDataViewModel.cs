/*
 * Lists schools from the data layer for an area code and exports the same list to an Excel file.
 * Load and ExportToExcel each resolve an IDALJblrzt service on a background worker and query it
 * with AreaCode plus a sort column and order. Both use DQDM ascending unless a grid sort has been
 * recorded. OnDataGridSorting takes over the grid's own sorting: it toggles the clicked column's
 * direction, stores the column and direction, and reloads so the order comes from the query.
 * IsBusy is raised while a worker runs, and close and continue-export requests go to subscribers
 * through events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.Configuration;
using IxvoLia.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.Unity;
using System.Threading.Tasks;
using log4net;
using IxvoLia.Common;

namespace IxvoLia.View.SchoolNoData
{
    public class ZDYSchoolNoDataViewModel : ViewModelBase
    {
        #region 属性
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }
        /// <summary>
        /// Set from the signed-in account's DQDM in Init. The queries here use AreaCode, not this
        /// value.
        /// </summary>
        private string _defaultAreaCode;
        public string DefaultAreaCode
        {
            get { return _defaultAreaCode; }
            set
            {
                _defaultAreaCode = value;
                RaisePropertyChanged("DefaultAreaCode");
            }
        }
        /// <summary>
        /// Starts empty and is passed unchanged to the query as its area argument.
        /// </summary>
        private string _areaCode = string.Empty;
        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                _areaCode = value;
                RaisePropertyChanged("AreaCode");
            }
        }
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        private ObservableCollection<ModelJBLUZTinfo> _schoolData;
        public ObservableCollection<ModelJBLUZTinfo> SchoolData
        {
            get { return _schoolData; }
            set
            {
                _schoolData = value;
                RaisePropertyChanged("SchoolData");
            }
        }

        /// <summary>
        /// Both sort fields stay null until the first grid sort. Load and export use them only when
        /// the path is non-empty and the direction is set.
        /// </summary>
        private ListSortDirection? _sortMemberDirectionS = null;
        public ListSortDirection? SortMemberDirectionS
        {
            get { return _sortMemberDirectionS; }
            set
            {
                _sortMemberDirectionS = value;
                RaisePropertyChanged("SortMemberDirectionS");
            }
        }
        private string _sortMemberPathS = null;
        public string SortMemberPathS
        {
            get { return _sortMemberPathS; }
            set
            {
                _sortMemberPathS = value;
                RaisePropertyChanged("SortMemberPathS");
            }
        }

        #endregion

        #region 方法,事件
        public event Action CloseHandler = null;
        public event Action ExportContinuHandler = null;

        public RelayCommand<String> StringArgCommand
        {
            get;
            set;
        }
        public RelayCommand<System.EventArgs> SortingCommand
        {
            get;
            set;
        }

        public RelayCommand<MouseButtonEventArgs> MouseDoubleClickCommand
        {
            get;
            set;
        }

        public RelayCommand<ModelJBLUZTinfo> UpdateCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Load and export failures are written at Debug level under this logger name.
        /// </summary>
        private readonly ILog _loger = LogManager.GetLogger("ZDYSchoolNoDataViewModel");
        #endregion

        #region 构造函数
        public ZDYSchoolNoDataViewModel()
        {
            Init();
        }
        #endregion

        #region 私有方法
        private void Init()
        {
            Title = "自定义无数据学校列表";
            // UserContext.Instance.Account must already be populated when this view model is
            // constructed, or this line throws.
            DefaultAreaCode = UserContext.Instance.Account.DQDM;
            AreaCode = string.Empty;
            StringArgCommand = new RelayCommand<String>(OnStringArgCommandExecute);
            SortingCommand = new RelayCommand<EventArgs>(OnDataGridSorting);
        }
        
        /// <summary>
        /// Only these three exact, case-sensitive arguments do anything. Any other value is
        /// ignored.
        /// </summary>
        private void OnStringArgCommandExecute(String pType)
        {
            if (pType == "ExportToExcel")
            {
                ExportToExcel();
            }
            else if (pType == "Close")
            {
                if (CloseHandler != null)
                {
                    CloseHandler();
                }
            }
            else if (pType == "ExportContinu")
            {
                if (ExportContinuHandler != null)
                {
                    ExportContinuHandler();
                }
            }
        }
       
        /// <summary>
        /// 加载
        /// </summary>
        public void Load()
        {
            // A background thread does not keep the process alive on exit. Each call, including
            // one per sort click, starts its own thread.
            new Thread(() =>
            {
                try
                {
                    IsBusy = true;
                  
                    var sqlServerService = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (sqlServerService == null) return;
                    // Example: after sorting the SchoolName column descending, the query becomes
                    // (AreaCode, "SchoolName", "DESC"); with no sort recorded it is (AreaCode,
                    // "DQDM", "ASC").
                    string sortColumn = "DQDM";
                    string sortOrder = "ASC";
                    if (!string.IsNullOrEmpty(SortMemberPathS) && SortMemberDirectionS != null)
                    {
                        sortColumn = SortMemberPathS;
                        sortOrder = SortMemberDirectionS == ListSortDirection.Ascending ? "ASC" : "DESC";
                    }
                    var models = sqlServerService.GetModelJbluztInfosByZDYschoolnodata(AreaCode, sortColumn, sortOrder);

                    // The result replaces SchoolData as a whole, so bindings see one property
                    // change rather than per-item updates.
                    SchoolData = models;
                    IsBusy = false;
                }
                catch (Exception ex)
                {
                    // On failure SchoolData keeps its previous contents; only the busy flag is
                    // cleared.
                    _loger.Debug("获取数据失败");
                    _loger.Debug(ex);
                    IsBusy = false;
                }
            })
            {
                IsBackground = true
            }.Start();
        }

        private void OnDataGridSorting(System.EventArgs e)
        {
            // The command receives plain EventArgs. Anything other than DataGridSortingEventArgs
            // is ignored.
            var eSorting = e as System.Windows.Controls.DataGridSortingEventArgs;
            if (eSorting != null)
            {
                // Marking the event handled stops the DataGrid from sorting its items locally. The
                // new order comes from the reload below.
                eSorting.Handled = true;
                // The direction cycles from none to ascending, then to descending, then back to
                // ascending, so a column never returns to unsorted.
                if (eSorting.Column.SortDirection == null || eSorting.Column.SortDirection == ListSortDirection.Descending)
                    eSorting.Column.SortDirection = ListSortDirection.Ascending;
                else
                    eSorting.Column.SortDirection = ListSortDirection.Descending;
                // The stored direction and path become the sort column and order of the next query
                // in both Load and ExportToExcel.
                SortMemberDirectionS = eSorting.Column.SortDirection;
                SortMemberPathS = eSorting.Column.SortMemberPath;
                Load();
            }
        }

        public void ExportToExcel()
        {
            // Set on the calling thread before the task starts, unlike Load, which sets it inside
            // its worker thread.
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var sqlServerService = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (sqlServerService == null) return;
                    string sortColumn = "DQDM";
                    string sortOrder = "ASC";
                    if (!string.IsNullOrEmpty(SortMemberPathS) && SortMemberDirectionS != null)
                    {
                        sortColumn = SortMemberPathS;
                        sortOrder = SortMemberDirectionS == ListSortDirection.Ascending ? "ASC" : "DESC";
                    }
                    // The export queries afresh rather than reusing SchoolData, with the same area
                    // and ordering as the grid.
                    var models = sqlServerService.GetModelJbluztInfosByZDYschoolnodata(AreaCode, sortColumn, sortOrder);
                    if (models != null && models.Count > 0)
                    {
                        // The named properties are copied into a DataTable, and SchoolColumns
                        // pairs property names with the header text for the sheet.
                        GemBoxExcelHelper.ExportToExcelMultiSheet(DataTableIListConverter.ToDataTable(models, new[] { "AreaCode", "AreaName", "SchoolCode", "SchoolName",  "SchoolType", "LSGXDM", "LSGXMC", "Status" }), "自定义无数据学校列表", SchoolColumns);
                        // The task runs on a pool thread, so message boxes are marshalled to the
                        // UI thread with Dispatcher.Invoke.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => System.Windows.MessageBox.Show("导出完成")));
                    }
                    else
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => System.Windows.MessageBox.Show("没有可以导出的数据")));
                    }
                    // IsBusy is cleared here on success; an exception in the task clears it in
                    // the catch below.
                    IsBusy = false;
                }
                catch (Exception ex)
                {
                    _loger.Debug("导出失败");
                    _loger.Debug(ex);
                    IsBusy = false;
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => System.Windows.MessageBox.Show("导出失败")));
                }
            });
            

        }
        /// <summary>
        /// Each entry is a property name followed by its column header text, in sheet order.
        /// </summary>
        private static List<string[]> SchoolColumns = new List<string[]>()
        {
            new []{"AreaCode","地区代码"},
            new []{"AreaName","地区名称"},
            new []{"SchoolCode","学校代码"},
            new []{"SchoolName","学校名称"},
            new []{"SchoolType","学校类别"},
            new []{"LSGXDM","隶属代码"},
            new []{"LSGXMC","隶属名称"},
            new []{"Status","数据状态"},
             new []{"NullsDesc","空数据说明"},
               new []{"UsingStatus","使用情况"},

        };
        #endregion
    }
}
