/*
 * Backs a picker list of 隶属关系 codes (ModelLsgxdmInfo). LoadLsgxdmData pulls every row from the
 * resolved IDALLsgxdm, can narrow them with the comma-separated ContainFilter, and publishes the
 * result through LsgxdmInfoCollection. A double-click on a DataGrid row raises
 * OnMouseDoubleClickHandler with no arguments, so listeners read SelectedLsgxdm to get the chosen
 * item. ExportExcel runs a full-table export on a background thread and reports the outcome in a
 * message box. ContainFilter is read only inside LoadLsgxdmData and its setter raises no
 * notification, so it must be set before loading.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess;
using  Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;

using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using IxvoLia.CustomControl;
using System.Threading;


namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    public class LsgxdmSingleViewModel_2015:ViewModelBase
    {
         public LsgxdmSingleViewModel_2015()
        {
            // The command receives the raw RoutedEventArgs so that the handler can check which
            // control raised the double-click.
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

         /// <summary>
         /// 隶属关系代码的双击事件（选中用）
         /// </summary>
         public event Action OnMouseDoubleClickHandler;
         void MouseDoubleClickCommandExecute(RoutedEventArgs e)
         {
             if (e == null)
             {
                 return;
             }
             // The double-click counts only when its source is a DataGrid with a selected row. A
             // source that is not a DataGrid, or a grid with nothing selected, is ignored.
             var dg = e.Source as DataGrid;
             if (dg == null || dg.SelectedItem == null)
             {
                 return;
             }
             //选中
             if (OnMouseDoubleClickHandler != null)
             {
                 // The event carries no payload, so listeners read the choice from SelectedLsgxdm.
                 OnMouseDoubleClickHandler();
             }
         }

         public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// This holds a comma-separated list of codes that limits what LoadLsgxdmData keeps. Null
        /// or empty means no filtering.
        /// </summary>
        private string _ContainFilter;
        private ModelLsgxdmInfo _selectedLsgxdm;

        private bool _BottomCtrlVisible;

        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set { _LsgxdmInfoCollection = value; RaisePropertyChanged("LsgxdmInfoCollection"); }
        }

        private ILog log = LogManager.GetLogger(typeof(LsgxdmSingleViewModel_2015));
        
        /// <summary>
        /// The window's constructor assigns this command rather than this class. It raises no
        /// change notification, so it has to be set before the view binds to this object.
        /// </summary>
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
      
        public string ContainFilter
        {
            get
            {
                return _ContainFilter;
            }
            set
            {
                _ContainFilter = value;
            }
        }

        /// <summary>
        /// 选中的隶属关系代码
        /// </summary>
        public ModelLsgxdmInfo SelectedLsgxdm
        {
            get { return _selectedLsgxdm; }
            set
            {
                _selectedLsgxdm = value; Notify("SelectedLsgxdm");
            }
        }

        /// <summary>
        /// 底部操作按钮是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }

        /// <summary>
        /// 加载隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {

            try
            {
                // If the resolver returns null, the method exits and the current collection is
                // left as it was.
                IDALLsgxdm dal = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (dal == null)
                {
                    return;
                }
                ObservableCollection<ModelLsgxdmInfo> collection = dal.Select();
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    // Empty pieces are dropped, so "11,,12," yields ["11","12"]. Items are kept
                    // only when the text of their LSGXDM equals one of the pieces exactly, so "
                    // 12" with a leading space would not match 12.
                    string[] filter = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null && filter.Length > 0)
                    {
                        collection = collection.FindObservableAll((item) => { return filter.Contains(item.LSGXDM.ToString()); });
                    }
                }
                // The whole collection is replaced rather than edited, and the property's
                // notification makes bound lists refresh.
                LsgxdmInfoCollection = collection;
       
            }
            catch (Exception ex)
            {
                // A failure while resolving, querying or filtering is logged and shown as a
                // generic message, and the previous collection stays in place.
                log.Error(ex);
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
      
            }
        }

        /// <summary>
        /// 导出隶属关系代码表
        /// </summary>
        public void ExportExcel()
        {
            // The query and export run on a background thread so the caller returns at once.
            // Exceptions are caught inside the thread.
            Thread t = new Thread(new ThreadStart(() =>
            {
                try
                {
                    IDALLsgxdm dal = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dal == null)
                    {
                        return;
                    }

                    DataTable dataTable = dal.SelectAll();
                    if (dataTable == null)
                    {
                        return;
                    }
                    // A false result ends the thread with no message; only a true result shows the
                    // completion notice.
                    var result = GemBoxExcelHelper.ExportToMergedExcel(dataTable, string.Empty, null);
                    if (result)
                    {

                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }));
            t.IsBackground = true;
            t.Start();
        }
    }
}
