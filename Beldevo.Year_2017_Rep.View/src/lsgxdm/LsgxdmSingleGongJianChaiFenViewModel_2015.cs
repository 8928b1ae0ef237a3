/*
 * Supplies the data behind a window that lists affiliation codes read through a data-access
 * interface resolved from DALResolver. LoadLsgxdmData fetches all codes, narrows them by
 * ContainFilter when it is non-empty, and replaces LsgxdmInfoCollection, so ContainFilter must be
 * set before that call to take effect. A double-click on a grid row with a selection raises
 * OnMouseDoubleClickHandler, leaving the subscriber to read SelectedLsgxdm. ExportExcel reads a
 * separate table on a worker thread and writes it out through GemBoxExcelHelper, reporting success
 * or failure in a message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using System.Threading;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    /// <summary>
    /// Lists affiliation codes, optionally limited by a comma list, and exports them to Excel.
    /// </summary>
    public class LsgxdmSingleGongJianChaiFenViewModel_2015 : ViewModelBase
    {
        #region 事件
        /// <summary>
        /// Raised with no arguments, so subscribers must read SelectedLsgxdm themselves to learn
        /// which code was double-clicked.
        /// </summary>
        public event Action OnMouseDoubleClickHandler;
        #endregion

        #region 命令
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        #endregion

        #region 属性
        ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set { _LsgxdmInfoCollection = value; RaisePropertyChanged("LsgxdmInfoCollection"); }
        }

        RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            // No change notification is raised, so the command has to be assigned before this
            // object becomes a binding source, or bound controls keep the old null value.
            set { _StringArgCommand = value; }
        }

        string _ContainFilter;
        public string ContainFilter
        {
            get { return _ContainFilter; }
            // Nothing is reloaded or notified here, so a new filter only shows after
            // LoadLsgxdmData runs again.
            set { _ContainFilter = value; }
        }

        ModelLsgxdmInfo _selectedLsgxdm;
        public ModelLsgxdmInfo SelectedLsgxdm
        {
            get
            {
                return _selectedLsgxdm;
            }
            set
            {
                _selectedLsgxdm = value;
                this.Notify("SelectedLsgxdm");
            }
        }

        bool _BottomCtrlVisible;
        public bool BottomCtrlVisible { get { return _BottomCtrlVisible; } set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); } }
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public LsgxdmSingleGongJianChaiFenViewModel_2015()
        {
            // Only the double-click command is built here; StringArgCommand stays null until the
            // owning window assigns it.
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        #region 事件处理
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // Double-clicks that do not come from a DataGrid with a selected row are ignored.
            if (e == null)
            {
                return;
            }
            DataGrid grd = e.Source as DataGrid;
            if (grd == null || grd.SelectedItem == null)
            {
                return;
            }

            //通知回调函数将当前值返回主界面
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler();
            }
        }
        #endregion

        /// <summary>
        /// 加载隶属关系代码
        /// </summary>
        public void LoadLsgxdmData()
        {
            try
            {
                var idal = DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.Lsgxdm.IDALLsgxdm>();
                // A null resolver result returns quietly, with no message and the current
                // collection kept.
                if (idal == null)
                {
                    return;
                }
                var collection = idal.Select();

                // ContainFilter matches whole codes only; "1,3" keeps exactly the codes 1 and 3.
                // Only ASCII commas separate the codes.
                if (!string.IsNullOrEmpty(this.ContainFilter))
                {
                    // Entries are not trimmed, so "1, 3" splits into "1" and " 3", and " 3" never
                    // equals the text of code 3, leaving only code 1. A filter of ",," yields no
                    // entries, so the length check fails and every code stays.
                    var filter = this.ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null && filter.Length > 0)
                    {
                        collection = collection.FindObservableAll(item => { return filter.Contains(item.LSGXDM.ToString()); });
                    }
                }
                // Replacing the whole collection raises the change notification, so a bound list
                // shows the new set rather than edits to the old one.
                this.LsgxdmInfoCollection = collection;
            }
            catch (Exception)
            {
                // Any load error leaves the existing collection unchanged.
                System.Windows.MessageBox.Show("加载隶属关系代码出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // The export runs on a background thread so the UI stays responsive. As a background
            // thread, it ends when the application exits.
            Thread th = new Thread(new ThreadStart(delegate
            {
                try
                {
                    var idal = DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.Lsgxdm.IDALLsgxdm>();
                    if (idal == null)
                    {
                        return;
                    }
                    // The export uses SelectAll, so it ignores ContainFilter.
                    var table = idal.SelectAll();
                    // A null table ends the thread with no message, so the user sees neither
                    // completion nor failure.
                    if (table == null)
                    {
                        return;
                    }

                    GemBoxExcelHelper.ExportToMergedExcel(table, string.Empty, null);
                    // This message only shows after ExportToMergedExcel returns without throwing;
                    // an exception from resolving, reading or exporting goes to the failure
                    // message instead.
                    System.Windows.MessageBox.Show("导出完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            }));
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 导出dbf
        /// </summary>
        public void ExportDBF()
        {
        }
    }
}
