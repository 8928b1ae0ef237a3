/*
 * Loads ModelLsgxdmInfo records through an IDALLsgxdm resolved at runtime, optionally narrows them
 * to the codes listed in ContainFilter, and exposes them as a bindable collection. A double-click
 * command raises OnMouseDoubleClickHandler only when a DataGrid row is selected. ExportExcel reads
 * the full table on a background thread and writes it out through GemBoxExcelHelper.
 */
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataTransService;
using Beldevo.ExcelSpliter;
using Beldevo.FormulaService;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Common;
using System.Data;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// 隶属关系代码维护
    /// </summary>
    public class LsgxdmSingleGongJianChaiFenViewModel_2015 : ViewModelBase
    {      private string _ContainFilter;
        /// <summary>
        /// 包含筛选条件，多个条件用“,”进行隔开
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            // Setting this raises no change notification and reloads nothing, so a new filter only
            // takes effect on the next LoadLsgxdmData call.
            set { _ContainFilter = value; }
        }

        #region 双击对话框关闭
        public LsgxdmSingleGongJianChaiFenViewModel_2015()
        {
            // The command receives the routed event arguments, so the handler can inspect which
            // control raised the double-click.
            MouseDoubleClickCommand = new RelayCommand<System.Windows.RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }
        public event System.Action OnMouseDoubleClickHandler;
        private void MouseDoubleClickCommandExecute(System.Windows.RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // Only a DataGrid source with a selected row gets past this point. Double-clicks on
            // headers, empty space or other controls are ignored.
            DataGrid datagrid = e.Source as DataGrid;
            if (datagrid == null || datagrid.SelectedItem == null)
            {
                return;
            }

            // The check avoids a NullReferenceException when nothing has subscribed to the event.
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler();
            }
        }

        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        #endregion

        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        /// <summary>
        /// 隶属关系
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set
            {
                _LsgxdmInfoCollection = value;
                // The whole collection is replaced rather than edited, so this notification is
                // what makes bound views pick up a reload.
                this.RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        #region 住址相关属性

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
                Notify("SelectedLsgxdm");
            }

        }
        private bool _BottomCtrlVisible;
        public bool BottomCtrlVisible
        {
            get { return this._BottomCtrlVisible; }
            set
            {
                this._BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }
        #endregion

        public void LoadLsgxdmData()
        {
            try
            {
                IDALLsgxdm dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALLsgxdm>();
                // If no implementation is registered, the method returns quietly and the previous
                // collection stays bound.
                if (dal == null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> collection =  dal.Select();
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    // Empty entries are dropped, so "11,,21" gives ["11","21"]. Spaces are not
                    // trimmed, so "11, 21" gives " 21", which matches no code.
                    string[] filter = ContainFilter.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null && filter.Length > 0)
                    {
                        // Each item's code is turned into a string and compared exactly with the
                        // filter entries. Items whose code is not listed are dropped.
                        collection = collection.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }
                LsgxdmInfoCollection = collection;
            }
            catch (Exception err)
            {
                // On any failure the user sees this message and LsgxdmInfoCollection keeps its
                // previous value.
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {
                    IDALLsgxdm dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dal == null)
                    {
                        return;
                    }
                    // The export uses SelectAll's DataTable, so ContainFilter and the loaded
                    // collection play no part in what is exported.
                    DataTable dt = dal.SelectAll();
                    if (dt == null)
                    {
                        return;
                    }
                    IxvoLia.Unity.GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, (List<string[]>)null);
                    MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch (Exception err)
                {
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            });
            // As a background thread, it does not keep the process alive if the application exits
            // during an export.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 导出DBF
        /// </summary>
        public void ExportDBF()
        {
        }

    }
}
