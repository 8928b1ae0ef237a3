/*
 * Backs a single-selection grid of LSGXDM records. LoadLsgxdmData reads every record from the
 * IDALLsgxdm resolved through DALResolver and lets an optional per-item callback see each one. It
 * then narrows the list by a fixed code list and by a comma-separated code list, and publishes the
 * result through LsgxdmInfoCollection. SelectionChanged routed events from the DataGrid are copied
 * into SelectedLsgxdms and pushed to OnSelectedItemsChangedHandler, and a double-click on a grid
 * with a selected row calls MouseDoubleClickHandler. Excel export and DBF export each run on a
 * background thread; DBF export first asks for a folder, which is remembered in an ini file next
 * to the executable.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.ExcelSpliter;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.Region;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// The filter properties and handlers should be set before LoadLsgxdmData runs: the load reads
    /// them once, and their setters neither raise change notification nor reload.
    /// </summary>
    public class LsgxdmViewModel_2015 : ViewModelBase
    {
        #region event
        /// <summary>
        /// Receives a list built from the grid's selected items after each SelectionChanged; it is
        /// the same list instance that SelectedLsgxdms then returns.
        /// </summary>
        public event Action<List<ModelLsgxdmInfo>> OnSelectedItemsChangedHandler;
        /// <summary>
        /// Invoked once per loaded record before either filter runs, so it also sees records that
        /// are dropped afterwards.
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;
        #endregion

        #region Field
        private ILog log = LogManager.GetLogger(typeof(LsgxdmViewModel_2015));
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        /// <summary>
        /// This is a plain delegate, not an event, so assigning it replaces any earlier handler. It
        /// takes no arguments, so the receiver has to read the row from state such as
        /// SelectedLsgxdms.
        /// </summary>
        public Action MouseDoubleClickHandler;
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        //只保留工交财法企业
        private bool _GJCFFilter;
        private string _ContainFilter;    //只显示包含指定关键字的单位
        /// <summary>
        /// Stays null until the first SelectionChanged reaches RoutedEventCommandExecute, and
        /// reloading data does not reset it.
        /// </summary>
        private List<ModelLsgxdmInfo> _selectedLsgxdms;
        /// <summary>
        /// 保存路径
        /// </summary>
        string strsavePath = string.Empty;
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

        /// <summary>
        /// 只保留工交财法企业
        /// </summary>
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
            // LoadLsgxdmData splits this value on commas and keeps only records whose LSGXDM
            // string equals one of the parts. For example, "11,21" keeps codes 11 and 21 but not
            // 111. A null or empty value turns this filter off.
            get { return _ContainFilter; }
            set { _ContainFilter = value; }
        }

        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            get { return _selectedLsgxdms; }
        }

        /// <summary>
        /// Starts true; the setter raises change notification so that a bound bottom panel can be
        /// shown or hidden.
        /// </summary>
        private bool _BottomCtrlVisible = true;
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
        public LsgxdmViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }
        #endregion

        #region RelayCommand
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // The handler fires only when the event source is a DataGrid that currently has a
            // selected item; any other source, or an empty selection, is ignored.
            if (e == null) return;
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null || dataGrid.SelectedItem == null) return;
            if (MouseDoubleClickHandler != null) { MouseDoubleClickHandler(); }
        }

        /// <summary>
        /// 加载隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            try
            {
                // The DAL is resolved on every load. If it resolves to null, the method returns
                // and the current collection stays as it is.
                IDALLsgxdm dal = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (dal == null) { return; }

                ObservableCollection<ModelLsgxdmInfo> infocollection = dal.Select();

                if (OnEachFilterHandler != null)
                {
                    infocollection.ForEach(OnEachFilterHandler);
                }

                if (this.GJCFFilter)//只保留工交财法企业数据
                {
                    // The two filters are applied one after the other, so they combine as an AND.
                    // For example, with GJCFFilter on and ContainFilter "12,31", only code 12
                    // remains. LSGXDM is compared through ToString(), so these are string
                    // comparisons.
                    infocollection = infocollection.FindObservableAll(item => gjcfFilters.Contains(item.LSGXDM.ToString()));
                }

                if (false == string.IsNullOrEmpty(this.ContainFilter))
                {
                    // RemoveEmptyEntries drops the blanks produced by "11,,21" or a trailing
                    // comma. Parts are not trimmed, so " 21" matches no code.
                    string[] filter = this.ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    // Input made only of commas splits into an empty array, and the filter is then
                    // skipped instead of emptying the list.
                    if (filter != null && filter.Length > 0)
                    {
                       infocollection = infocollection.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }

                // Assigning through the property raises the change notification, so the bound grid
                // switches to the filtered collection.
                LsgxdmInfoCollection = infocollection;
            }
            catch (Exception exp)
            {
                // A failure in resolving, querying, the per-item callback or filtering ends here,
                // and the previously bound collection stays in place.
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only events whose OriginalSource is the DataGrid itself are handled. A
            // SelectionChanged that bubbles up from a control nested inside a cell has a different
            // OriginalSource and is ignored.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged":
                        List<ModelLsgxdmInfo> selectList = new List<ModelLsgxdmInfo>();
                        // Items are copied with an as-cast, so any selected item that is not a
                        // ModelLsgxdmInfo is added to the list as null.
                        System.Collections.IList selectedItems = (e.OriginalSource as DataGrid).SelectedItems;
                        for (int i = 0; i < selectedItems.Count; i++)
                        {
                            selectList.Add(selectedItems[i] as ModelLsgxdmInfo);
                        }
                        _selectedLsgxdms = selectList;
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler(selectList);
                        }
                        break;
                    default: break;
                }
            }
        }

        private void StringArgCommandExecute(string args)
        {
            switch (args)
            {
                case "yes":
                    break;
                case "close":
                    break;
            }
        }
        #endregion

        #region 导出数据
        /// <summary>
        /// 导出工作簿
        /// </summary>
        public void ExportExcel()
        {
            // The query and the file write run on a background thread, and IsBackground lets the
            // application exit without waiting for them. A null DAL, a null table or a false
            // result from the helper ends the thread with no message.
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
            // Delegates to ExportDMB, which fixes the table name and an expected total of one
            // file.
            ExportDMB();
        }

        /// <summary>
        /// 导出字典表
        /// </summary>
        private void ExportDMB()
        {
            // This name becomes both the DataTable's TableName and the .dbf file name written into
            // the chosen folder.
            string DMBTableName = "隶属关系代码表";
            string lstDBFTableNames = null;
            lstDBFTableNames = DMBTableName;
            // total is the number of files expected. The summary counts any file that was neither
            // a success nor a failure as not run.
            int total = 1;
            ExportDMBDBF(DMBTableName, lstDBFTableNames, total);
        }

        /// <summary>
        /// 导出字典表的DBF文件
        /// </summary>
        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames, int total, System.Action ctsExportCompleted = null)
        {
            // The folder dialog runs on the calling thread before the worker thread starts. If the
            // user cancels, the path is empty and nothing is exported.
            string strFolderPath = GetSavePath();
            if (string.IsNullOrEmpty(strFolderPath)) { return; }
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            // The query reads the lsgxdminfo table qualified by SqlHelper.DBMainName.
            string SqlQuery = string.Format("select * from " + SqlHelper.DBMainName + ".lsgxdminfo");
            new System.Threading.Thread(() =>
            {
              try
              {
                int errorTemp = 0;
                int itempCount = 0;
                WriteDBFfile CLs = new WriteDBFfile();
                DataTable dt = CLs.GetDataTableDMB(SqlQuery);
                dt.TableName = lstDBFTableNames;
                // Writes <folder>/<TableName>.dbf. A false return is counted as an error and
                // logged, without throwing.
                bool isOk = CLs.SaveDBFfile(System.IO.Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, CLs.GetDataTableColumnNames(dt), dt.TableName);
                if (!isOk)
                {
                    log.Error("隶属关系代码导出DBF出错！");
                    errorTemp++;
                }
                else
                {
                    itempCount++;
                }
                dt.Clear();
                dt.Dispose();
                GC.Collect();
                GC.Collect(1);
                // A supplied completion callback replaces the summary dialog. ExportDMB, the only
                // caller shown, passes none, so the summary is shown.
                if (null != ctsExportCompleted)
                {
                    ctsExportCompleted();
                }
                else
                {
                    // Files not run equals total minus successes minus failures. For example,
                    // total 3 with one success and one failure reports 1 not run; with total 1,
                    // exactly one success or one failure is reported.
                    if (total > itempCount + errorTemp)
                        ShowMsgDlg(String.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, itempCount, errorTemp, total - itempCount - errorTemp));
                    else
                        ShowMsgDlg(String.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, itempCount, errorTemp));
                }

              }
              catch (Exception exp)
              {
                // Any exception from the query or the write is logged together with the exception,
                // and the user sees a generic failure message.
                log.Error("隶属关系代码导出DBF出错！", exp);
                ShowMsgDlg("导出失败！");
              }
            })
            { IsBackground = true }.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// The fixed LSGXDM codes kept when GJCFFilter is on, compared against LSGXDM.ToString().
        /// </summary>
        private static string[] gjcfFilters = { "11", "12", "21", "22" };

        /// <summary>
        /// 导出路径
        /// </summary>
        /// <returns></returns>
        private string GetSavePath()
        {
            // The last chosen folder is stored in defaultpath_dcdbf.ini under the application base
            // directory and is preselected the next time the dialog opens.
            string strSelectFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();


            string fileContent = IxvoLia.Common.FileHelper.GetTxtFileContent(strSelectFolderPath);
            // Empty file content leaves the dialog at its default starting folder.
            if (fileContent.Length > 0)
            {
                folderBrowserDialog.SelectedPath = fileContent;
            }


            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

            // Only an OK result rewrites the ini file, so cancelling keeps the previously
            // remembered folder.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                IxvoLia.Common.FileHelper.SetTxtFileContent(strSelectFolderPath, folderBrowserDialog.SelectedPath);
            }
            // strsavePath is overwritten on every call and is empty after a cancel.
            strsavePath = result == System.Windows.Forms.DialogResult.OK ? folderBrowserDialog.SelectedPath : string.Empty;



            return strsavePath;
        }
        #endregion
    }
}
