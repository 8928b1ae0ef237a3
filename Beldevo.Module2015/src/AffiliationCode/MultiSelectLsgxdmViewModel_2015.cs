/*
 * Backs a checkbox-style multi-selection grid of LSGXDM records. Loading and filtering follow the
 * same steps as LsgxdmViewModel_2015: a per-item callback, then the fixed code list, then the
 * comma-separated code list. Selection is kept in each record's IsChecked flag rather than in the
 * grid's selection. Each SelectionChanged toggles the flag on the row now selected and raises a
 * parameterless notification. SelectedLsgxdms gathers the checked rows from the current collection
 * each time it is read, and Excel export runs on a background thread.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// BottomCtrlVisible starts false because its field has no initializer. Set the filter
    /// properties before LoadLsgxdmData, because their setters trigger no reload.
    /// </summary>
    public class MultiSelectLsgxdmViewModel_2015 : ViewModelBase
    {
        #region event
        /// <summary>
        /// Carries no data; listeners read SelectedLsgxdms to get the rows that are checked now.
        /// </summary>
        public event Action OnSelectedItemsChangedHandler;
        /// <summary>
        /// Runs on each record before filtering. A handler can preset IsChecked, and that record
        /// then counts in SelectedLsgxdms if it survives the filters.
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;
        /// <summary>
        /// A plain delegate, so assigning it replaces any earlier handler.
        /// </summary>
        public Action MouseDoubleClickHandler;
        #endregion

        #region Field
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        //只保留工交财法企业
        private bool _GJCFFilter;
        private string _ContainFilter;
        private bool _BottomCtrlVisible;
        /// <summary>
        /// The codes kept when GJCFFilter is on, matched against LSGXDM.ToString().
        /// </summary>
        private static string[] gjcfFilters = { "11", "12", "21", "22" };
        #endregion

        #region Property
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set { _LsgxdmInfoCollection = value; RaisePropertyChanged("LsgxdmInfoCollection"); }
        }

        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }

        public RelayCommand<string> StringArgCommand { get; set; }

        public bool GJCFFilter
        {
            get { return _GJCFFilter; }
            set { _GJCFFilter = value; }
        }

        /// <summary>
        /// 只显示包含指定关键字的单位
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set { _ContainFilter = value; }
        }
        /// <summary>
        /// 返回已选择的隶属关系实体
        /// </summary>
        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            // Recomputed on every read from the current collection and flags. It returns null
            // before the first successful load.
            get { return GetSelectedLsgxdm(); }
        }

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }

        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// 初始类实例
        /// </summary>
        public MultiSelectLsgxdmViewModel_2015()
        {
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }
        #endregion

        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // The handler fires only for a DataGrid source with a selected item.
            if (e == null) return;
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null || dataGrid.SelectedItem == null) return;
            if (MouseDoubleClickHandler != null) { MouseDoubleClickHandler(); }
        }

        #region Function

        /// <summary>
        /// 返回已勾选的隶属关系实体
        /// </summary>
        private List<ModelLsgxdmInfo> GetSelectedLsgxdm()
        {
            // Returns null when nothing has been loaded, and an empty list when data is loaded but
            // no row is checked, so callers must tell these two cases apart.
            if (_LsgxdmInfoCollection == null)
                return null;

            List<ModelLsgxdmInfo> _lstInfos = new List<ModelLsgxdmInfo>();
            foreach (ModelLsgxdmInfo info in _LsgxdmInfoCollection)
            {
                // Null entries in the collection are skipped.
                if (info != null && info.IsChecked)
                {
                    _lstInfos.Add(info);
                }
            }
            return _lstInfos;
        }

        /// <summary>
        /// 加载隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            try
            {
                IDALLsgxdm dal = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (dal == null) { return; }

                ObservableCollection<ModelLsgxdmInfo> infocollection = dal.Select();

                if (OnEachFilterHandler != null)
                {
                    infocollection.ForEach(OnEachFilterHandler);
                }

                if (this.GJCFFilter)//只保留工交财法企业数据
                {
                    // Both filters apply in sequence as an AND. For example, GJCFFilter on with
                    // ContainFilter "12,31" leaves only code 12.
                    infocollection = infocollection.FindObservableAll(item => gjcfFilters.Contains(item.LSGXDM.ToString()));
                }

                if (false == string.IsNullOrEmpty(this.ContainFilter))
                {
                    // Empty parts are dropped and parts are not trimmed. If every part is empty,
                    // the filter is skipped.
                    string[] filter = this.ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (filter != null && filter.Length > 0)
                    {
                        infocollection = infocollection.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }

                // SelectedLsgxdms scans _LsgxdmInfoCollection, so replacing the collection also
                // replaces the rows it reports.
                LsgxdmInfoCollection = infocollection;
            }
            catch (Exception exp)
            {
                // On any failure the previously bound collection stays in place.
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only events raised by the DataGrid itself count, not SelectionChanged events
            // bubbling up from controls nested inside cells.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged":
                        DataGrid dataGrid = e.OriginalSource as DataGrid;
                        // Uses the single SelectedItem and flips its flag. Selecting row A checks
                        // A; selecting row B then checks B and leaves A checked. Unchecking A
                        // needs A to become SelectedItem again. A change to no selection gives
                        // null, which breaks out without any notification.
                        ModelLsgxdmInfo model = dataGrid.SelectedItem as ModelLsgxdmInfo;
                        if (model == null) { break; }
                        model.IsChecked = !model.IsChecked;
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler();
                        }
                        break;
                    default: break;
                }
            }
        }
        #endregion

        #region 导出数据
        /// <summary>
        /// 导出工作簿
        /// </summary>
        public void ExportExcel()
        {
            // Exports every record from SelectAll on a background thread. A null DAL or table, or
            // a false result from the helper, ends without a message.
            new System.Threading.Thread(() =>
            {
                try
                {
                    IDALLsgxdm dal = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dal == null) { return; }
                    DataTable dt = dal.SelectAll();
                    if (dt == null) { return; }

                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, String.Empty))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            })
            { IsBackground = true }.Start();
        }
        /// <summary>
        /// 导出DBF文件
        /// </summary>
        public void ExportDBF()
        {
        }
        #endregion
    }
}
