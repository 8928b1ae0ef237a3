/*
 * View model for a checkable DataGrid of ModelLsgxdmInfo rows. LoadLsgxdmData pulls every row from
 * the IDALLsgxdm data layer, runs the optional per-row hook, narrows the rows by GJCFFilter and
 * ContainFilter, and publishes them through LsgxdmInfoCollection. Selecting a row in the grid
 * toggles its IsChecked flag, keeps IsAllChecked in step and reports the checked rows to
 * OnSelectedItemsChangedHandler. ExportExcel and ExportDBF write the full LSGXDM code table to a
 * spreadsheet or a .dbf file on background threads, ignore the filters used for display, and
 * report results with message boxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.dqdm;
using GalaSoft.MvvmLight.Command;
using log4net;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using ThreadStart = System.Threading.ThreadStart;
using FileHelper = IxvoLia.Common.FileHelper;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{   
    /// <summary>
    /// 中文名称：隶属关系代码ViewModel
    /// 英文名称：LsgxdmViewModel_2015
    /// 主要功能：隶属关系代码界面显示逻辑类，包括数据显示、选择、过滤、导出等
    /// </summary>
    public class LsgxdmViewModel_2015 : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// 日志组建
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(LsgxdmViewModel_2015));

        /// <summary>
        /// 委托，选中项改变时触发
        /// </summary>
        public event Action<List<ModelLsgxdmInfo>> OnSelectedItemsChangedHandler;
        /// <summary>
        /// 过滤数据时触发
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;

        /// <summary>
        /// Invoked only when a double click comes from a DataGrid that has a selected item.
        /// </summary>
        public Action MouseDoubleClickHandler = null;

        /// <summary>
        /// GetSelectedLsgxdm reads this backing field directly; the property setter also raises
        /// PropertyChanged for the binding.
        /// </summary>
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;

        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        private RelayCommand<string> _StringArgCommand;

        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// Holds the folder chosen by the last confirmed GetSavePath dialog.
        /// </summary>
        private string strsavePath = string.Empty;
        /// <summary>
        /// GJCFFilter and ContainFilter are read only by LoadLsgxdmData, so set them before calling
        /// it; their setters raise no change notification.
        /// </summary>
        private bool _GJCFFilter;
        private string _ContainFilter;
        private bool _IsAllChecked;
        #endregion

        #region 属性
        /// <summary>
        /// MouseDoubleClickCommand
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        #region 绑定数据
        /// <summary>
        /// 隶属关系代码数据源
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set
            {
                _LsgxdmInfoCollection = value;
                RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }
        /// <summary>
        /// 绑定查询等事件
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set
            {
                _RoutedEventCommand = value;
            }
        }
        /// <summary>
        /// 带字符格式的输入命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set
            {
                _StringArgCommand = value;
            }
        }
        /// <summary>
        /// 国家财政过滤
        /// </summary>
        public bool GJCFFilter
        {
            get { return _GJCFFilter; }
            set
            {
                _GJCFFilter = value;
            }
        }
        /// <summary>
        /// 按数据加载
        /// </summary>
        public string ContainFilter
        {
            get { return _ContainFilter; }
            set
            {
                _ContainFilter = value;
            }
        }
        /// <summary>
        /// 获取选中的隶属关系代码列表
        /// </summary>
        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            // Builds a new list on each read, and is null while no data has been loaded.
            get { return GetSelectedLsgxdm(); }
        }

        public bool BottomCtrlVisible
        {
            get
            {
                return _BottomCtrlVisible;
            }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
        /// <summary>
        /// 是否全被选中，表头中选择框状态
        /// </summary>
        public bool IsAllChecked
        {
            get
            {
                return _IsAllChecked;
            }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// 执行命令，绑定传参
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        #endregion

        #region 构造、析造
        /// <summary>
        /// 构造
        /// </summary>
        public LsgxdmViewModel_2015()
        {
            // The constructor only wires up commands; no data appears until LoadLsgxdmData is
            // called.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // A double click with no event arguments is ignored.
            if (e == null) return;
            var dataGrid = e.Source as DataGrid;
            if (dataGrid != null && dataGrid.SelectedItem != null)
            {
                if (MouseDoubleClickHandler != null)
                {
                    MouseDoubleClickHandler();
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载隶属关系代码数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            try
            {
                // If no data-access implementation is registered, the method returns silently and
                // the current collection stays as it is.
                IDALLsgxdm dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
                if (dalLsgxdm == null) { return; }

                var ocList = dalLsgxdm.Select();
                // The hook runs on every loaded row before any filtering, so rows the filters
                // later drop are still visited.
                if (OnEachFilterHandler != null)
                {
                    //注：当需要对全体行进行相同的色彩绘制的时候请用以下遍历
                    ocList.ForEach(OnEachFilterHandler);
                }

                //国家财政过滤
                if (GJCFFilter == true)
                {
                    // Keeps only rows whose LSGXDM, as a string, appears in gjcfFilters; a row
                    // with code 12 stays and one with code 13 is dropped.
                    ocList = ocList.FindObservableAll(item => gjcfFilters.Contains(item.LSGXDM.ToString()));
                }

                //按指定数据加载
                if (!string.IsNullOrEmpty(ContainFilter))
                {
                    // ContainFilter is a comma-separated code list with empty parts removed:
                    // "11,,35" becomes ["11","35"]. Parts are not trimmed, so " 35" will not match
                    // 35. This filter runs after the GJCF filter, so a row must pass both.
                    var filter = ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null && filter.Length > 0)
                    {
                        ocList = ocList.FindObservableAll(item => filter.Contains(item.LSGXDM.ToString()));
                    }
                }

                // Replacing the collection raises PropertyChanged; IsAllChecked is not
                // recalculated here.
                LsgxdmInfoCollection = ocList;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and a message is shown, and the previous
                // collection is kept.
                log.Error(ex);
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// 处理事件命令
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only routed events that originate from a DataGrid are handled; the only event acted
            // on is SelectionChanged.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    //选中项改变
                    case "SelectionChanged":
                        var lsgxdmInfo = (e.OriginalSource as DataGrid).SelectedItem as ModelLsgxdmInfo;
                        if (lsgxdmInfo == null)
                        {
                            return;
                        }
                        // Each selection change flips the newly selected row's check state, so
                        // selecting a row works as a toggle.
                        lsgxdmInfo.IsChecked = !lsgxdmInfo.IsChecked;
                        // IsAllChecked becomes true only when no row is left unchecked.
                        var temp = LsgxdmInfoCollection.Any(item => !item.IsChecked);
                        IsAllChecked = !temp;

                        (e.OriginalSource as DataGrid).Items.Refresh();
                        // Subscribers receive a freshly built list of the checked rows after the
                        // toggle.
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler(SelectedLsgxdms);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 处理带字符命令
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            switch (args)
            {
                //关闭当前窗体
                case "close":
                    break;
                //确定关闭
                case "yes":
                    break;
            }
        }
        /// <summary>
        /// 导出到excel
        /// </summary>
        public void ExportExcel()
        {
            // The export runs on a background thread, and its message boxes are shown from that
            // thread. It exports the whole table from SelectAll, not the filtered collection.
            var thread = new Thread(() =>
            {
                try
                {
                    IDALLsgxdm dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dalLsgxdm == null) { return; }
                    DataTable dt = dalLsgxdm.SelectAll();
                    // A missing data layer or a null table ends the export with no message.
                    if (dt == null) { return; }
                    var userContext = UserContext.Instance;
                    // The suggested file name joins the current year, the account's DQMC and its
                    // DQDM with underscores.
                    string fileName = string.Format("{0}_{1}_{2}_隶属关系代码", userContext.CurrentYear, userContext.Account.DQMC, userContext.Account.DQDM);
                    // A message appears only when the helper returns true; a false result ends
                    // silently.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, fileName, null))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            });
            // As a background thread, it does not keep the process alive if the application exits
            // during the export.
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 导出DBF
        /// </summary>
        public void ExportDBF()
        {
            ExportDMB();
        }        
        /// <summary>
        /// 隶属关系代码
        /// </summary>
        private void ExportDMB()
        {
            // Exactly one table is exported, so total is 1 and the summary counts one file.
            var tableName = "隶属关系代码表";
            string lstDBFTableNames = null;
            var total = 1;
            lstDBFTableNames = tableName;
            ExportDMBDBF(tableName, lstDBFTableNames, total);
        }

        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames,
           int total, Action ctsExportCompleted = null)
        {
            // The folder dialog runs on the calling thread before the worker starts; cancelling
            // returns an empty path and nothing is exported.
            string strFolderPath = GetSavePath();
            if (string.IsNullOrEmpty(strFolderPath)) { return; }//若是取消保存则返回
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            var thread = new Thread(() =>
            {
                try
                {
                int errorCount = 0;
                int successCount = 0;
                WriteDBFfile wdbfFile = new WriteDBFfile();
                IDALCode dalCode = DALResolver.Instance.Resolve<IDALCode>();
                #region  隶属关系代码
                {
                    // The code table is fetched inside the worker thread for the logged-in
                    // account's DQDM and renamed, so the output file is lstDBFTableNames plus
                    // ".dbf" in the chosen folder.
                    var bigTableFile = dalCode.GetCodeTable("LSGXDM", UserContext.Instance.Account.DQDM);
                    bigTableFile.TableName = lstDBFTableNames;
                    var isSuccess = wdbfFile.SaveDBFfile(Path.Combine(strFolderPath, bigTableFile.TableName + ".dbf"), bigTableFile, 
                        wdbfFile.GetDataTableColumnNames(bigTableFile), bigTableFile.TableName,null);
                    if (isSuccess == false)
                    {
                        log.Error("隶属关系代码导出DBF出错！");
                        errorCount++;
                    }
                    else
                    {
                        successCount++;
                    }
                    // The table is cleared, disposed and collected right after writing, to release
                    // its memory before the thread ends.
                    bigTableFile.Clear();
                    bigTableFile.Dispose();
                    GC.Collect();
                    GC.Collect(1);
                }
                #endregion

                // When a completion callback is given, it replaces the summary message.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                }
                else
                {
                    // Any part of total not counted as a success or a failure is reported as
                    // cancelled and not run. Here total is 1 and one counter always increases, so
                    // the shorter message is shown, e.g. one file, one success, no failures.
                    if (total > (successCount + errorCount))
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。"
                            , total, successCount, errorCount, (total - successCount - errorCount)));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, successCount, errorCount));
                    }
                }
                }
                catch (Exception ex)
                {
                    // An exception anywhere in the worker is logged and shown as a plain failure,
                    // without counts.
                    log.Error(ex);
                    ShowMsgDlg("导出失败！");
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        private string GetSavePath()
        {
            // A text file in the application folder stores the last chosen folder; it preselects
            // the dialog and is rewritten on every confirmed choice.
            var iniFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            //获取保存路径
            string rootpath = FileHelper.GetTxtFileContent(iniFilePath);
            if (rootpath.Length > 0)
            {
                dialog.SelectedPath = rootpath;
            }
            DialogResult result = dialog.ShowDialog();
            // Any result other than OK returns an empty string, which ExportDMBDBF treats as a
            // cancel.
            if (result != DialogResult.OK) { return string.Empty; }
            if (result == DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(iniFilePath, dialog.SelectedPath);
            }
            strsavePath = dialog.SelectedPath;
            return strsavePath;
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            // SelectAll and UnSelectAll set IsChecked on every row, but they do not update
            // IsAllChecked or raise OnSelectedItemsChangedHandler.
            if(LsgxdmInfoCollection==null)
            {
                return;
            }
            LsgxdmInfoCollection.ForEach(item => { item.IsChecked = true; });
        }
        /// <summary>
        /// 取消全选
        /// </summary>
        public void UnSelectAll()
        {
            if (LsgxdmInfoCollection == null)
            {
                return;
            }
            LsgxdmInfoCollection.ForEach(item => { item.IsChecked = false; });
        }
        /// <summary>
        /// 获取选中的ModelLsgxdmInfo
        /// </summary>
        /// <returns></returns>
        private List<ModelLsgxdmInfo> GetSelectedLsgxdm()
        {
            // Returns null when nothing is loaded and an empty list when rows exist but none is
            // checked.
            if (_LsgxdmInfoCollection == null)
            {
                return null;
            }
            List<ModelLsgxdmInfo> list = new List<ModelLsgxdmInfo>();
            foreach (var item in _LsgxdmInfoCollection)
            {
                // Null rows are skipped and never counted as selected.
                if (item == null)
                {
                    continue;
                }
                if (item.IsChecked == true)
                {
                    list.Add(item);
                }
            }
            return list;
        }
        #endregion

        #region 字段(私有成员)
        /// <summary>
        /// Codes kept when GJCFFilter is on; they are compared as strings against each row's
        /// LSGXDM.
        /// </summary>
        private static string[] gjcfFilters = new string[] { "11", "12", "21", "22" };
        #endregion
    }
}
