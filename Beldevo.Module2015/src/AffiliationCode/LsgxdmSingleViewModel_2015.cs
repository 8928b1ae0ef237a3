/*
 * Holds the affiliation code list for a view. LoadLsgxdmData resolves the data-access object,
 * reads the codes, optionally narrows them by the comma-separated ContainFilter, and publishes the
 * result through LsgxdmInfoCollection, which raises a change notification. A grid double-click
 * arrives through MouseDoubleClickCommand and is passed on to OnMouseDoubleClickHandler
 * subscribers only when it comes from a DataGrid with a selected row. ExportExcel reads the full
 * table on a background thread, hands it to the Excel helper and reports the outcome in a message
 * box. ContainFilter is read only during loading, so it must be set before LoadLsgxdmData is
 * called.
 */
using System;
using System.Linq;
using System.Threading;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using Beldevo.JTableLib;
using GalaSoft.MvvmLight;
using System.Windows;
using Beldevo.Model;
using IxvoLia.Model;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess;
using System.Data;
using Beldevo.Configuration;

namespace Beldevo.Module2015.AffiliationCode
{
    public class LsgxdmSingleViewModel_2015:ViewModelBase
    {
        #region 新建代码事件
        /// <summary>
        /// Raised with no arguments, so a subscriber that needs the clicked row must get it
        /// elsewhere, for example from SelectedLsgxdm.
        /// </summary>
        public event Action OnMouseDoubleClickHandler;
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand
        {
            get;
            set;
        }
        #endregion

        #region ////////////////////////////////////////////////lsgxdm
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        /// <summary>
        /// 隶属关系代码集合
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get
            {
                return _LsgxdmInfoCollection;
            }
            set
            {
                _LsgxdmInfoCollection = value;
                this.RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }

        //命令
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _StringArgCommand;
            }
            set
            {
                _StringArgCommand = value;
            }
        }

        /// <summary>
        /// Null or empty means no filtering. Setting it raises no change notification and only
        /// affects the next LoadLsgxdmData call.
        /// </summary>
        private string _ContainFilter;
        //顶层类别过滤
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set { _ContainFilter = value; }
        }

        private ModelLsgxdmInfo _selectedLsgxdm;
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

        private bool _BottomCtrlVisible;
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        public LsgxdmSingleViewModel_2015()
        {
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e==null)
            {
                return;
            }

            // The event source must be the DataGrid itself. Events whose source is another
            // control, and double-clicks with no selected row, are ignored.
            DataGrid dg = e.Source as DataGrid;
            if (dg==null || dg.SelectedItem==null)
            {
                return;
            }

            if (OnMouseDoubleClickHandler!=null)
            {
                OnMouseDoubleClickHandler();
            }
        }

        //加载隶属关系代码数据
        public void LoadLsgxdmData()
        {
            try
            {
                // A null resolver result ends the load silently and leaves the previous collection
                // in place.
                IDALLsgxdm dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (dalLsgxdm==null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> lsgxdmcollection = dalLsgxdm.Select();
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    // RemoveEmptyEntries drops blank pieces, so "1,,3" becomes "1" and "3". An
                    // item is kept when its LSGXDM text equals one of them exactly, which means "
                    // 3" with a leading space would not match.
                    string[] filter = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter!=null&&filter.Length>0)
                    {
                        lsgxdmcollection = lsgxdmcollection.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }

                // Assigning through the property raises the change notification, so bound views
                // switch to the new collection.
                LsgxdmInfoCollection = lsgxdmcollection;
            }
            catch (Exception)
            {
                // A failure in resolving, selecting or filtering is swallowed after this message,
                // and the collection keeps its earlier value.
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        //导出Excel
        public void ExportExcel()
        {

            // Reading the whole table and writing the workbook run on a separate thread so the
            // caller is not blocked. Exceptions are caught inside the delegate because they cannot
            // reach the caller.
            Thread t = new Thread(delegate()
            {
                try
                {
                    IDALLsgxdm dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dalLsgxdm == null)
                    {
                        return;
                    }
                    DataTable expTable = dalLsgxdm.SelectAll();
                    if (expTable == null)
                    {
                        return;
                    }
                    // The completion message appears only when the helper returns true; a false
                    // result ends without a message.
                    if (GemBoxExcelHelper.ExportToMergedExcel(expTable, string.Empty, null))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            });
            // As a background thread, an unfinished export does not keep the process alive at
            // shutdown.
            t.IsBackground = true;
            t.Start();
        }

        public void ExportDBF()
        {
   
        }
        #endregion
    }
}
