/*
 * Backs a checkable grid of ModelLsgxdmInfo rows. LoadLsgxdmData fetches rows through the
 * IDALLsgxdm resolved from DALResolver, passes each row to OnEachFilterHandler, narrows the set by
 * the fixed gjcfFilters codes and/or the comma-separated ContainFilter, and publishes the result
 * through LsgxdmInfoCollection. SelectionChanged events routed through RoutedEventCommand flip the
 * selected row's IsChecked, recompute IsAllChecked and raise OnSelectedItemsChangedHandler, while
 * SelectAll and UnSelectAll set every row's flag at once and SelectedLsgxdms reads the checked
 * rows back. GJCFFilter, ContainFilter and OnEachFilterHandler are read only inside
 * LoadLsgxdmData, so they must be set before it is called.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    /// <summary>
    /// Selection lives only in each row's IsChecked flag; no separate selected list is kept, and
    /// SelectedLsgxdms rebuilds it on every read.
    /// </summary>
    public class MultiSelectLsgxdmViewModel_2015 : ViewModelBase
    {
        // Fields
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        private ILog log = LogManager.GetLogger(typeof(MultiSelectLsgxdmViewModel_2015));
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// When true, loading keeps only rows whose LSGXDM text equals one of the gjcfFilters
        /// strings.
        /// </summary>
        private bool _GJCFFilter;
        /// <summary>
        /// Comma-separated LSGXDM codes; for example "11,,34" splits into {"11","34"} because empty
        /// entries are dropped.
        /// </summary>
        private string _ContainFilter;
        private bool _BottomCtrlVisible;
        /// <summary>
        /// Set only by RoutedEventCommandExecute after a row toggle.
        /// </summary>
        private bool _IsAllChecked;
        /// <summary>
        /// Raised after a grid toggle; SelectAll and UnSelectAll do not raise it.
        /// </summary>
        public event Action OnSelectedItemsChangedHandler;
        /// <summary>
        /// Called once per loaded row before any filter runs, so it also sees rows that a filter
        /// later drops.
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;

        // Methods
        public MultiSelectLsgxdmViewModel_2015()
        {
            // Only these two commands are created here; StringArgCommand and CommandStringArg stay
            // null unless set from outside.
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(new Action<RoutedEventArgs>(this.RoutedEventCommandExecute));
            this.MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(new Action<RoutedEventArgs>(this.MouseDoubleClickCommandExecute));
        }

        /// <summary>
        /// Forwards a double-click only when the event source is a DataGrid that has a selected
        /// item, so clicks that leave nothing selected are ignored.
        /// </summary>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid dataGrid = e.Source as DataGrid;
            if ((dataGrid == null) || (dataGrid.SelectedItem == null))
            {
                return;
            }
            if (this.MouseDoubleClickHandler != null)
            {
                this.MouseDoubleClickHandler();
            }
        }
        public Action MouseDoubleClickHandler;

        /// <summary>
        /// Returns null before any load; otherwise a new list, possibly empty, of the checked
        /// non-null rows in collection order.
        /// </summary>
        private List<ModelLsgxdmInfo> GetSelectedLsgxdm()
        {
            if (this._LsgxdmInfoCollection == null)
            {
                return null;
            }
            List<ModelLsgxdmInfo> list = new List<ModelLsgxdmInfo>();
            foreach (ModelLsgxdmInfo info in this._LsgxdmInfoCollection)
            {
                if ((info != null) && info.IsChecked)
                {
                    list.Add(info);
                }
            }
            return list;
        }

        public void LoadLsgxdmData()
        {
            try
            {
                // If no data access object resolves, the method returns and the current collection
                // stays as it was.
                IDALLsgxdm instance = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (instance == null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> items = instance.Select();
                if (this.OnEachFilterHandler != null)
                {
                    items.ForEach<ModelLsgxdmInfo>(this.OnEachFilterHandler);
                }
                if (this.GJCFFilter)
                {
                    // Compares the string form of LSGXDM, so a code matches only if it formats
                    // exactly as "11", "12", "21" or "22".
                    items = items.FindObservableAll(item => gjcfFilters.Contains(item.LSGXDM.ToString()));
                }
                // When both filters are on, they apply one after the other, so the result is their
                // intersection; with GJCFFilter true and ContainFilter "12,31", only rows with
                // code 12 remain.
                if (!string.IsNullOrEmpty(this.ContainFilter))
                {
                    string[] filter = this.ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if ((filter != null) && (filter.Length > 0))
                    {
                        items = items.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }
                // Assigning through the property rather than the field raises the change
                // notification that lets the bound grid pick up the new collection.
                this.LsgxdmInfoCollection = items;
            }
            catch (Exception exception)
            {
                // On any failure the error is logged and a message box is shown; the previous
                // collection is left in place.
                this.log.Error(exception);
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Only SelectionChanged from a DataGrid is handled; selecting a row flips its check, so
        /// selecting the same row again after leaving it unchecks it.
        /// </summary>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (e.OriginalSource is DataGrid)
            {
                string name;
                if ((name = e.RoutedEvent.Name) != null)
                {
                    if (name != "SelectionChanged")
                    {
                        return;
                    }
                    ModelLsgxdmInfo info = (e.OriginalSource as DataGrid).SelectedItem as ModelLsgxdmInfo;
                    if (info == null)
                    {
                        return;
                    }
                    info.IsChecked = !info.IsChecked;
                    // IsAllChecked becomes true only when no row is unchecked; with 3 rows of
                    // which 2 are checked, flag is true and IsAllChecked is false.
                    bool flag = this.LsgxdmInfoCollection.Any(item => !item.IsChecked);
                    this.IsAllChecked = !flag;
                    (e.OriginalSource as DataGrid).Items.Refresh();
                    if (this.OnSelectedItemsChangedHandler != null)
                    {
                        this.OnSelectedItemsChangedHandler();
                    }
                }
            }
        }

        public void ExportExcel()
        {
            // Runs on a separate thread so the window stays responsive; it exports the full
            // SelectAll table, not the filtered collection.
            new Thread(() =>
            {
                try
                {
                    IDALLsgxdm instance = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (instance == null)
                    {
                        return;
                    }
                    DataTable table = instance.SelectAll();
                    if (table == null)
                    {
                        return;
                    }
                    // A false return from the helper shows no message at all; only exceptions
                    // produce the failure box.
                    if (GemBoxExcelHelper.ExportToMergedExcel(table, string.Empty, null))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                catch (Exception exception)
                {
                    this.log.Error(exception);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            })
            {
                // A background thread does not keep the process alive if the application exits
                // during the export.
                IsBackground = true
            }.Start();
        }

        public void SelectAll()
        {
            if (this.LsgxdmInfoCollection == null)
            {
                return;
            }
            // Sets every row's flag without raising OnSelectedItemsChangedHandler.
            this.LsgxdmInfoCollection.ForEach<ModelLsgxdmInfo>(item => item.IsChecked = true);
        }

        public void UnSelectAll()
        {
            if (this.LsgxdmInfoCollection == null)
            {
                return;
            }
            this.LsgxdmInfoCollection.ForEach<ModelLsgxdmInfo>(item => item.IsChecked = false);
        }

        // Properties
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get
            {
                return this._LsgxdmInfoCollection;
            }
            set
            {
                this._LsgxdmInfoCollection = value;
                base.RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }

        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get
            {
                return this._RoutedEventCommand;
            }
            set
            {
                this._RoutedEventCommand = value;
            }
        }

        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return this._StringArgCommand;
            }
            set
            {
                this._StringArgCommand = value;
            }
        }

        public bool GJCFFilter
        {
            get
            {
                return this._GJCFFilter;
            }
            set
            {
                this._GJCFFilter = value;
            }
        }

        public string ContainFilter
        {
            get
            {
                return this._ContainFilter;
            }
            set
            {
                this._ContainFilter = value;
            }
        }

        /// <summary>
        /// Built fresh on each read from the IsChecked flags and null before the first load.
        /// </summary>
        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            get
            {
                return this.GetSelectedLsgxdm();
            }
        }

        public bool BottomCtrlVisible
        {
            get
            {
                return this._BottomCtrlVisible;
            }
            set
            {
                this._BottomCtrlVisible = value;
                base.RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        public bool IsAllChecked
        {
            get
            {
                return this._IsAllChecked;
            }
            set
            {
                this._IsAllChecked = value;
                base.RaisePropertyChanged("IsAllChecked");
            }
        }

        public RelayCommand<object> CommandStringArg { get; set; }

        /// <summary>
        /// Fixed code set used by GJCFFilter, compared as strings against each row's LSGXDM.
        /// </summary>
        private static string[] gjcfFilters = new string[] { "11", "12", "21", "22" };
    }




}
