/*
 * Supplies the grid of XXLBDM code records for a selection dialog and exports them to Excel or
 * DBF. LoadXxlbdmData fetches records through IDALXxlbdm, narrows them by XXLBFilter against the
 * filters list, then passes the result through OnFilterHandler before it is shown. Grid
 * SelectionChanged events reach RoutedEventCommandExecute, which stores the grid's selected rows
 * in _selectedXxlbdms and raises OnSelectedItemsChangedHandler with that list. The DBF export asks
 * for a folder on the calling thread, remembers it in an ini file, and writes the file on a
 * background thread. The Excel export also runs on its own thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using System.Windows.Controls;
using System.Windows;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.Unity;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.Common;
using System.IO;
using System.Data;
using System.Threading;
using Beldevo.Model._2015;

namespace IxvoLia.View.xxlbdm
{
    public class XxlbdmViewModel_2015 : ViewModelBase
    {
        //学校类别代码集合
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;

        //列双击回调
        public Action MouseDoubleClickHandler;

        //选中的项
        private List<ModelXxlbdmInfo> _selectedXxlbdms;

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(XxlbdmViewModel_2015));

        /// <summary>
        /// Applied after XXLBFilter, and its return value replaces XxlbdmInfoCollection. Returning
        /// null leaves the collection null.
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;

        //选项改变回调
        public event Action<List<ModelXxlbdmInfo>> OnSelectedItemsChangedHandler;

        /// <summary>
        /// Raised by StringArgCommand with the command's string parameter; with no subscriber, the
        /// command does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// Holds the folder last confirmed in GetSavePath.
        /// </summary>
        private string strsavePath = string.Empty;

        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// 学校类别代码集合
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return _XxlbdmInfoCollection; }
            set
            {
                _XxlbdmInfoCollection = value;
                RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }
        /// <summary>
        /// 选中的项
        /// </summary>
        public List<ModelXxlbdmInfo> SelectedXxlbdms
        {
            get
            {
                // Null until the grid's first SelectionChanged, and afterwards the list built on
                // the most recent change.
                return _selectedXxlbdms;
            }
        }
        /// <summary>
        /// 事件回调命令 521
        /// </summary>
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }

        /// <summary>
        /// 事件回调命令 521
        /// </summary>
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;
        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }

        /// <summary>
        /// 设置底部控件的显示隐藏
        /// </summary>
        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// Starts true in this class, so the bottom controls show unless a host hides them.
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        public RelayCommand<object> CommandStringArg
        {
            get;
            set;
        }
        /// <summary>
        /// CommandStringArg is not created here; the owning view assigns it.
        /// </summary>
        public XxlbdmViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);//双击取消只能选中一个问题
        }

        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid grid = e.Source as DataGrid;
            if (grid == null || grid.SelectedItem == null)
            {
                return;
            }
            //只加载查看记录后续操作在ChildBodyUC调用的MouseDoubleClickHandler中进行
            if (MouseDoubleClickHandler != null)
            {
                MouseDoubleClickHandler();
            }
        }

        /// <summary>
        /// 加载枚举
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                IDALXxlbdm idal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                if (idal == null)
                {
                    return;
                }
                ObservableCollection<ModelXxlbdmInfo> modelcollection = idal.Select();

                //过滤出高中以下的XXLB代码 20131115
                switch(XXLBFilter)
                {
                    case SchoolTypeOptions.OnlyHS:
                        XxlbdmInfoCollection = modelcollection.FindObservableAll<ModelXxlbdmInfo>(item => filters.Contains(item.XXLBDM.ToString()));
                        break;
                    case SchoolTypeOptions.ExceptHS:
                        modelcollection.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = modelcollection;
                        break;
                    default:
                        XxlbdmInfoCollection = modelcollection;
                        break;
                }

                // Runs after the XXLBFilter step, so an owner's filter only sees the records that
                // step kept.
                if (OnFilterHandler != null)
                {
                    XxlbdmInfoCollection = OnFilterHandler(XxlbdmInfoCollection);
                }

            }
            catch (System.Exception)
            {
                // Failures are shown but not logged here. The collection keeps whatever was last
                // assigned before the failure.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 事件回调命令
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (e.OriginalSource is DataGrid)
            {
                string EventName = e.RoutedEvent.Name;
                switch (EventName)
                {
                    case "SelectionChanged":
                        List<ModelXxlbdmInfo> selectedlist = new List<ModelXxlbdmInfo>();
                        // SelectedItems holds every selected row, so a multi-row selection yields
                        // several records. Rows that are not ModelXxlbdmInfo become null entries.
                        System.Collections.IList list = (e.OriginalSource as DataGrid).SelectedItems;

                        for (int i = 0; i < list.Count; i++)
                        {
                            selectedlist.Add(list[i] as ModelXxlbdmInfo);
                        }
                        // A new list replaces the stored one on each change, so lists handed out
                        // earlier are never altered afterwards.
                        _selectedXxlbdms = selectedlist;
                        
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler(selectedlist);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// Matching is exact string equality: code 12 matches, but 121 does not. OnlyHS keeps the
        /// matches and ExceptHS drops them.
        /// </summary>
        private static string[] filters = new string[] { "111", "112", "113", "12" };

        /// <summary>
        /// 导出枚举值
        /// </summary>
        public void ExportExcel()
        {
            // The export runs off the UI thread so the window stays responsive while the table is
            // read and written.
            Thread th = new Thread(new ThreadStart(() =>
            {
                try
                {
                    IDALXxlbdm dalxxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
                    if (dalxxlbdm == null)
                    {
                        return;
                    }

                    DataTable dt = dalxxlbdm.SelectAll();
                    if (dt == null)
                    {
                        return;
                    }
                    UserContext usercontext = UserContext.Instance;

                    // With CurrentYear Y, DQMC N and DQDM D, the name becomes Y_N_D_ followed by
                    // the literal suffix text.
                    string strExcelFile = string.Format("{0}_{1}_{2}_学校类别代码", usercontext.CurrentYear, usercontext.Account.DQMC, usercontext.Account.DQDM);
                    // Completion is announced only on a true result; a false result ends silently.
                    // Exceptions are logged and reported as a failed export.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, strExcelFile))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("导出学校类别代码EXCEL出错", ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }));
            th.IsBackground = true;
            th.Start();
        }

        #region 导出DBF

        public void ExportDBF()
        {
            // The chain ends in ExportDMBDBF with a single table and no completion callback, so
            // the summary message is shown.
            ExportDMB();
        }

        private void ExportDMB()
        {
            string strDMBTableName = "学校类别代码表";
            string lstDBFTableNames = null;
            lstDBFTableNames = strDMBTableName;
            // Only one table is exported, so total is 1.
            int total = 1;
            ExportDMBDBF(strDMBTableName, lstDBFTableNames, total);
        }
        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            // The folder is requested on the calling thread before the worker starts. A cancelled
            // or empty choice ends the export with no message.
            string strFolderPath = GetSavePath();
            if (strFolderPath == null || strFolderPath.Equals(string.Empty))
            {
                return;
            }
            if (!Directory.Exists(strFolderPath))
            {
                // A chosen path that does not exist yet is created before writing.
                Directory.CreateDirectory(strFolderPath);
            }
            Thread th = new Thread(new ThreadStart(() =>
            {
                try
                {
                int intFail = 0, intSuccess = 0;
                IxvoLia.View.dqdm.WriteDBFfile writeFile = new View.dqdm.WriteDBFfile();
                // Reads the XXLBDM code table for the current account's DQDM. The table is renamed
                // so the output file is named after the table plus .dbf, inside the chosen folder.
                DataTable dt = DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>().GetCodeTable("XXLBDM", UserContext.Instance.Account.DQDM);
                dt.TableName = lstDBFTableNames;
                bool isSucess = writeFile.SaveDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, writeFile.GetDataTableColumnNames(dt), dt.TableName);
                if (!isSucess)
                {
                    log.Error("学校类别代码导出DBF出错！");
                    // Exactly one of the two counters is incremented for the table. With total 1,
                    // the counts add up and the shorter summary is shown.
                    intFail++;
                }
                else
                {
                    intSuccess++;
                }
                dt.Clear();
                dt.Dispose();
                GC.Collect();
                GC.Collect(1);
                // A supplied completion callback replaces the summary message; ExportDMB passes
                // none.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                }
                else
                {
                    if (total > intSuccess + intFail)
                    {
                        // Reached only when fewer than total tables were attempted. For example,
                        // total 3 with one success and one failure reports one not run.
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, intSuccess, intFail, total - intSuccess - intFail));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, intSuccess, intFail));
                    }
                }
                }
                catch (Exception ex)
                {
                    log.Error("学校类别代码导出DBF出错！", ex);
                    ShowMsgDlg("导出失败！");
                }
            }));
            th.IsBackground = true;
            th.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// Preselects the folder stored in defaultpath_dcdbf.ini next to the executable, and on OK
        /// saves the new choice there so the next export starts from it. Any other dialog result
        /// returns null.
        /// </summary>
        private string GetSavePath()
        {
            string configfile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog folderbrowserdialog1 = new System.Windows.Forms.FolderBrowserDialog();
            string txtContent = FileHelper.GetTxtFileContent(configfile);
            if (txtContent.Length > 0)
            {
                folderbrowserdialog1.SelectedPath = txtContent;
            }
            if (folderbrowserdialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(configfile, folderbrowserdialog1.SelectedPath);

            }
            else
            {
                return null;
            }
            // Only reached after OK, so strsavePath always holds a confirmed choice.
            strsavePath = folderbrowserdialog1.SelectedPath;
            return strsavePath;
        }
        #endregion 导出DBF
    }
}
