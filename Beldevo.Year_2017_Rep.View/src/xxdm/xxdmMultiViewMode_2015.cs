/*
 * View model for a paged, sortable, searchable school list in a data grid where rows can be
 * checked across pages. Load stores region and code filters and sets PageIndex; each change of
 * PageIndex starts a background query through IDALSchool, and a version counter drops results from
 * loads that have since been superseded. Sorting and searching re-run the query through the same
 * path. Checked schools are collected in SelectedSchools by XXDM, and each new page re-checks the
 * matching rows. OutputExcel runs the same query for the current page and hands the resulting
 * table to the Excel export.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using log4net;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Unity;
using IxvoLia.CustomControl;
using IxvoLia.Model.Enums;
using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;

namespace Beldevo.Year_2017_Rep.View.xxdm
{
    public  class xxdmMultiViewMode_2015: ViewModelBase
    {
        private ILog log = LogManager.GetLogger(typeof(xxdmMultiViewMode_2015));

        /// <summary>
        /// Passed as the last filter argument to every data call; set by Setglobal and left
        /// unchanged by Init.
        /// </summary>
        private bool global;

        public bool IsGlobal
        {
            get { return global; }
            set { global = value; }
        }

        private string[] dqdms;
         /// <summary>
         /// When true, the next page load that reaches its count step also queries the total row
         /// count, then clears the flag.
         /// </summary>
         private bool _FirstLoad;

         public bool FirstLoad
         {
             get { return _FirstLoad; }
             set { _FirstLoad = value; }
         }

        private bool _IsAllChecked;

        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set { _IsAllChecked = value; RaisePropertyChanged("IsAllChecked"); }
        }

        private DataGridSelectionMode _SelectionMode = DataGridSelectionMode.Extended;
        public DataGridSelectionMode SelectionMode 
        
        {
            get { return _SelectionMode; }
            set { _SelectionMode=value; RaisePropertyChanged("SelectionMode"); }
        }


         private ObservableCollection<ModelSchoolInfo> _SchoolSource;

        public ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get { return _SchoolSource; }
            // Every item in the assigned collection gets School_PropertyChanged attached so its
            // Check changes reach SelectedSchools; the value must not be null, or the foreach
            // throws.
            set { _SchoolSource = value; foreach (ModelSchoolInfo s in _SchoolSource) { s.PropertyChanged += School_PropertyChanged; }  RaisePropertyChanged("SchoolSource"); }
        }

        /// <summary>
        /// Lives across page loads and is matched by XXDM, not by reference, so a school fetched
        /// again as a different object still counts as selected.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectedSchools=new ObservableCollection<ModelSchoolInfo>();
        private void School_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Check changes matter; a check adds the school unless one with the same XXDM is
            // present, an uncheck removes whichever entry has that XXDM.
            if (e.PropertyName == "Check")
            {
                var school = (sender as ModelSchoolInfo);

                if (school.Check)
                {
                    if (SelectedSchools.All(s => s.XXDM != school.XXDM))
                        SelectedSchools.Add(school);
                }
                else
                {
                    var findSchool = SelectedSchools.Find(s => s.XXDM == school.XXDM);
                    if (findSchool != null)
                        SelectedSchools.Remove(findSchool);
                }
            }
        }

        private int _SchoolSourceCount;

        public int SchoolSourceCount
        {
            get { return _SchoolSourceCount; }
            set { _SchoolSourceCount = value; RaisePropertyChanged("SchoolSourceCount"); }
        }


         /// <summary>
         /// Rows per page; the first row of a page is (PageIndex - 1) * PageSize, so page 3 starts
         /// at row 1000.
         /// </summary>
         private int _PageSize = 500;
         public int PageSize
         {
             get { return _PageSize; }
             set { _PageSize = value; RaisePropertyChanged("PageSize"); }
         }

        private int _PageIndex;

        public int PageIndex
        {
            get { return _PageIndex; }
            // The load starts only when the value actually changes, and it receives the new value
            // before the field is updated; setting the same page again does nothing, which is why
            // Reload steps through 0.
            set { if (_PageIndex != value) { PageIndexChanged(value); } _PageIndex = value; RaisePropertyChanged("PageIndex"); }
        }


        private bool _IsLoadingVisible;

        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible");}
        }

        private bool _BottomCtrlVisible=true;

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }
		
		
		 private string _SortMemberPath;

        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }

        private ListSortDirection? _SortMemberDirection;

        public  ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }
		
		private string _SearchedXXDMOrXXMC;
        public string SearchedXXDMOrXXMC
        {
            get { return _SearchedXXDMOrXXMC; }
            // Non-empty input is trimmed, so "  1234 " becomes "1234"; null and empty are stored
            // as given.
            set { if (value != null && value != string.Empty)_SearchedXXDMOrXXMC = value.Trim(); else _SearchedXXDMOrXXMC = value; RaisePropertyChanged("SearchedXXDMOrXXMC"); }
        }

        private string _Searchedxxmfirstchar;
        public string Searchedxxmfirstchar
        {
            get { return _Searchedxxmfirstchar; }
            set { if (value != null && value != string.Empty)_Searchedxxmfirstchar = value.Trim(); else _Searchedxxmfirstchar = value; RaisePropertyChanged("Searchedxxmfirstchar"); }
        }

         private XXDMSelectType _SelectType;
         public XXDMSelectType SelectType
         {
             get { return _SelectType; }
             set { _SelectType = value; }
         }

         private string OldSearchedXXDMOrXXMC = string.Empty;
         private string OldSearchedxxmfirstchar = string.Empty;

         private RelayCommand _SearchCommand;

         public RelayCommand SearchCommand
         {
             get { return _SearchCommand; }
             set { _SearchCommand = value; }
         }


         private RelayCommand<RoutedEventArgs> _SelectChangeCommand;

         public RelayCommand<RoutedEventArgs> SelectChangeCommand
         {
             get { return _SelectChangeCommand; }
             set { _SelectChangeCommand = value; }
         }

         private RelayCommand<object> _CommandStringArg;

         public RelayCommand<object> CommandStringArg
         {
             get { return _CommandStringArg; }
             set { _CommandStringArg = value; }
         }

         public RelayCommand<EventArgs> CommandSorting { get; set; }



         private SchoolTypeOptions _schoolTypeOption = SchoolTypeOptions.None;
         public SchoolTypeOptions SchoolTypeOptions
         {
             get
             {
                 return _schoolTypeOption ;
             }
             set
             {
                 _schoolTypeOption = value;
             }
         }

         /// <summary>
         /// These hold the filter text actually sent to queries; they change only when a search
         /// runs, so editing the search boxes does not affect paging or sorting until the search
         /// command fires.
         /// </summary>
         private string Searchxxdmormc=string.Empty;
         private string Searchxxmcfirstchar = string.Empty;


      

         public xxdmMultiViewMode_2015()
         {
             Init();

             SearchCommand = new RelayCommand(SearchCommandExecute);

             SelectChangeCommand = new RelayCommand<RoutedEventArgs>(SelectChangeCommandExecute);

             CommandSorting = new RelayCommand<EventArgs>(CommandSortingExecute);
         }

        /// <summary>
        /// A row click toggles Check on that row's school, which in turn updates SelectedSchools
        /// through the change handler; IsAllChecked then becomes false if any row on the page is
        /// unchecked and true once all are checked, and the grid is refreshed to redraw the rows.
        /// </summary>
        private void SelectChangeCommandExecute(RoutedEventArgs evt)
         {
             var row = evt.OriginalSource as DataGridRow;
             var modelSchool = row.Item as ModelSchoolInfo;
             modelSchool.Check = !modelSchool.Check;

             var hasUnChoose = SchoolSource.Any(item => !item.Check);

             if (hasUnChoose && IsAllChecked)
                 IsAllChecked = false;
             else if (!hasUnChoose && !IsAllChecked)
                 IsAllChecked = true;

             var grid = evt.Source as DataGridExtend;

             grid.Items.Refresh();
         }

         /// <summary>
         /// Grid sorting is taken over: marking the event handled stops the grid from sorting only
         /// the rows it holds, and the page is fetched again from the data source in the new order.
         /// Direction toggles Ascending to Descending; no direction or Descending becomes
         /// Ascending.
         /// </summary>
         private void CommandSortingExecute(EventArgs e)
         {
             if (e is DataGridSortingEventArgs)
             {
                 var gridSortingArgs = e as DataGridSortingEventArgs;
                 if (gridSortingArgs != null)
                 {
                     gridSortingArgs.Handled = true;

                     if (gridSortingArgs.Column.SortDirection.HasValue && gridSortingArgs.Column.SortDirection != ListSortDirection.Descending)
                     {
                         gridSortingArgs.Column.SortDirection = ListSortDirection.Descending;
                     }
                     else
                     {
                         gridSortingArgs.Column.SortDirection = ListSortDirection.Ascending;
                     }

                     SortMemberDirection = gridSortingArgs.Column.SortDirection;

                     SortMemberPath = gridSortingArgs.Column.SortMemberPath;

                     Freshen();
                 }
             }
         }

        public void Setglobal()
        {
            global = true;        
        }


         /// <summary>
         /// Init clears previous filters and search text first; the new filters are stored before
         /// PageIndex becomes 1, because that assignment starts the first query.
         /// </summary>
         public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
         {
             

             Init();

             this.dqdms = dqdms;

             this.lsgxdms = lsgxdms;

             this.xxlbdms = xxlbdms;

             this.cxfldms = cxfldms;

             PageIndex = 1;
                   
         }

        /// <summary>
        /// Resets paging, search text and filters; IsGlobal, the sort settings, the school type
        /// option and SelectedSchools are left as they are. Setting PageIndex to 0 starts no query.
        /// </summary>
        private void Init()
         {
             PageIndex = 0;
             FirstLoad = true;
             IsLoadingVisible = false;

             OldSearchedxxmfirstchar = string.Empty;
             Searchedxxmfirstchar = string.Empty;

             OldSearchedXXDMOrXXMC = string.Empty;
             SearchedXXDMOrXXMC = string.Empty;

             Searchxxdmormc = string.Empty;
             Searchxxmcfirstchar = string.Empty;

             dqdms = null;
             lsgxdms = null;
             xxlbdms = null;
             cxfldms = null;


         }

         private short[] lsgxdms;
         private short[] xxlbdms;
         private short[] cxfldms;
        
       

        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }

        private void SearchSchoolinfo()
        {
            OldSearchedXXDMOrXXMC = SearchedXXDMOrXXMC;
            OldSearchedxxmfirstchar = Searchedxxmfirstchar;

            Searchxxdmormc = SearchedXXDMOrXXMC;
            Searchxxmcfirstchar = Searchedxxmfirstchar;

            Reload();
            
        }

        /// <summary>
        /// Going 0 then 1 forces a real change, so page 1 is fetched again even when already shown;
        /// the 0 step itself is ignored by PageIndexChanged. FirstLoad is set so a load that
        /// reaches its count step afterwards refreshes SchoolSourceCount.
        /// </summary>
        private bool Reload()
        {
            PageIndex = 0;
            PageIndex = 1; 
            FirstLoad = true;
            return true;
        }

        /// <summary>
        /// Re-runs the current page directly, bypassing the setter's change check, so a new sort
        /// applies without changing the page.
        /// </summary>
        private void Freshen()
        {
            PageIndexChanged(PageIndex); 
        }


        /// <summary>
        /// Exports the current page only, with the same filters, offset, page size and order as the
        /// grid; the thread body has its own catch, so failures there are logged and reported
        /// inside the thread.
        /// </summary>
        public void OutputExcel()
        {
            try
            {
                // The export runs on a background thread. The catch below covers starting the
                // thread; failures inside it are caught within the thread.
                new Thread(() =>
                    {
                        try
                        {
                        IsLoadingVisible = true;


                        IDALSchool SchoolManger = DALResolver.Instance.Resolve<IDALSchool>();

                        if (SchoolManger == null) return;

                        // Same offset formula as PageIndexChanged, here read from the current
                        // PageIndex.
                        int rowIndex = (PageIndex - 1) * PageSize;
                        string strOrder = string.Empty;

                        if (SortMemberDirection != null)
                        {
                            // Empty when no column has been sorted; otherwise "ASC" or "DESC" from
                            // the last grid sort.
                            strOrder = SortMemberDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
                        }

                        var dt = SchoolManger.SelectSchoolDataTable(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, rowIndex, PageSize, SortMemberPath, strOrder, IsGlobal);

                        if (dt == null) return;


                        if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, null))
                        {
                            IsLoadingVisible = false;

                            // The message box must be shown on the UI thread, so it is marshalled
                            // through the application dispatcher from this background thread.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {

                                MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                            }));

                        }
                        else
                        {
                            IsLoadingVisible = false;
                        }
                        }
                        catch (Exception ex)
                        {
                            IsLoadingVisible = false;

                            log.Error(ex);

                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                        }


                    })
                    { IsBackground = true }.Start();
            }
            catch (Exception exp)
            {
                IsLoadingVisible = false;

                log.Error(exp);

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {

                    MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                }));
            }
        }


        public void OutputDBF()
        {
        }

        
        

        /// <summary>
        /// Incremented once per page load; a load publishes its results only if its number is still
        /// the latest when its query returns.
        /// </summary>
        private int loadVersion;
        private readonly object loadLock = new object();

        private void PageIndexChanged(int PangeIndexinput)
        {

            // Pages are 1-based; 0 and negative values are ignored, which is how Init and Reload
            // reset the page without querying.
            if (PangeIndexinput <= 0) return;

            // Example: requesting page 2 and then page 3 quickly takes versions 5 and 6; if the
            // page 2 query finishes last, its check against 6 fails and its rows are discarded.
            int version = Interlocked.Increment(ref loadVersion);

            // Offset and order are computed on the calling thread and captured by the lambda, so
            // later changes to the sort fields do not alter this query.
            int rowIndex = (PangeIndexinput - 1) * PageSize;
            string strOrder = string.Empty;

            if (SortMemberDirection != null)
            {
                strOrder = SortMemberDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            }

            new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALSchool SchoolManger = DALResolver.Instance.Resolve<IDALSchool>();

                    if (SchoolManger == null) { IsLoadingVisible = false; return; }

                    var source = SchoolManger.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, rowIndex, PageSize, SortMemberPath, strOrder, IsGlobal,null,_schoolTypeOption);

                    // The version check and the assignment happen under one lock, so another load
                    // cannot publish between them.
                    lock (loadLock)
                    {
                        if (version != Thread.VolatileRead(ref loadVersion)) return;
                        SchoolSource = source;
                    }

                    if (FirstLoad == true)
                    {
                        // The total uses the same filters without offset, page size or order,
                        // giving the count across all pages.
                        SchoolSourceCount = SchoolManger.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, IsGlobal,null, _schoolTypeOption);
                        FirstLoad = false;
                    }

                    // Rows on the new page whose XXDM is in SelectedSchools are re-checked on the
                    // UI thread; the change handler then finds the XXDM already present and adds
                    // no duplicate.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                    if (SelectedSchools.Count > 0)
                    {
                        SchoolSource.ForEach(e=> 
                        {
                            if (SelectedSchools.Any(s => s.XXDM == e.XXDM))
                                e.Check = true;
                            });
                       
                    }
                    }));

                    IsLoadingVisible = false;

                    // Cleared after each load, since a newly fetched page starts with only its
                    // previously selected rows checked.
                    IsAllChecked = false;
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        log.Error(ex);
                    }
                }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Checks every row on the current page; the XXDM test keeps SelectedSchools free of
        /// duplicates.
        /// </summary>
        public void SelectAll()
        {
            if (SchoolSource == null || SelectedSchools==null)
                return ;
            SchoolSource.ForEach(item =>
                {
                    item.Check = true;
             
                    if (SelectedSchools.All(s => s.XXDM != item.XXDM))
                        SelectedSchools.Add(item);
                });
        }

        /// <summary>
        /// Unchecks every row on the current page; each Check change also runs
        /// School_PropertyChanged, which removes the matching XXDM entry from SelectedSchools.
        /// </summary>
        public void UnSelectAll()
        {
            if (SchoolSource == null || SelectedSchools == null)
                return;
            SchoolSource.ForEach(item =>
            {
                item.Check = false;

                if (SelectedSchools.All(s => s.XXDM == item.XXDM))
                    SelectedSchools.Remove(item);
            });
        }
    }
}
