/*
 * Supplies the data and commands behind a grid of school category codes. It loads the code list
 * through a resolved data-access interface and narrows it first by the SchoolTypeOptions filter,
 * then by an optional caller filter. Routed events from the grid arrive through RoutedEventCommand
 * and MouseDoubleClickCommand. A selection change replaces SelectedXxlbdms and is reported through
 * OnSelectedItemsChangedHandler. Both exports run on background threads: ExportExcel writes the
 * whole table through GemBoxExcelHelper. ExportDBF first asks for a folder on the calling thread
 * and remembers it in an ini file next to the executable, then writes one DBF file and shows a
 * summary message.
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
using Beldevo.DataAccess;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using Beldevo.Module2015.Region;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using log4net;
using UserControl = System.Windows.Controls.UserControl;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    /// <summary>
    /// Only XxlbdmInfoCollection and BottomCtrlVisible raise change notifications. XXLBFilter and
    /// the command properties do not, so set them before the view binds to them.
    /// </summary>
    public class XxlbdmViewModel_2015 : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// Runs after the SchoolTypeOptions filter, and its result replaces the collection. If
        /// several handlers subscribe, the multicast call returns only the last handler's
        /// collection.
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;
        public event Action<List<ModelXxlbdmInfo>> OnSelectedItemsChangedHandler;
        /// <summary>
        /// None falls to the default branch of LoadXxlbdmData, which shows every loaded code.
        /// </summary>
        private SchoolTypeOptions _XXLBFilter=SchoolTypeOptions.None;
        public event Action<string> StringArgCommandHandler;
        private bool _BottomCtrlVisible = true;
        ILog log = LogManager.GetLogger(typeof(XxlbdmViewModel_2015));
        /// <summary>
        /// Holds the folder last confirmed in GetSavePath. A cancelled dialog leaves it unchanged.
        /// </summary>
        private string strsavePath=string.Empty;
        #endregion

        #region 当前页面路由事件定义
        /// <summary>
        /// This is a public delegate field, so assigning it replaces any earlier handler.
        /// </summary>
        public Action MouseDoubleClickHandler;
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        #endregion

        #region 构造函数
        public XxlbdmViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);

            MouseDoubleClickCommand=new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);

        }
        #endregion

        #region 外部可访问属性
        #region 双击命令定义
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
                return;
            DataGrid dg = (e.Source as DataGrid);
            // A double-click does nothing unless the event Source is a DataGrid that has a
            // selected row.
            if (dg == null || dg.SelectedItem == null)
                return;

            if(MouseDoubleClickHandler!=null)
            {
                MouseDoubleClickHandler();
            }
        }
        #endregion

        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;
        /// <summary>
        /// 列表展示的数据
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get
            {
                return _XxlbdmInfoCollection;
            }
            set
            {
                _XxlbdmInfoCollection = value;
                RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }

        /// <summary>
        /// Stays null until the first SelectionChanged. Each change replaces it with a new list
        /// rather than editing the old one, so a list handed out earlier keeps its old contents.
        /// </summary>
        private List<ModelXxlbdmInfo> _selectedXxlbdms;
        public List<ModelXxlbdmInfo> SelectedXxlbdms
        {
            get
            {
                return _selectedXxlbdms;
            }
        }

        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get
            {
                return _RoutedEventCommand;
            }
            set
            {
                _RoutedEventCommand = value;
            }
        }

        /// <summary>
        /// 传递String数据命令
        /// </summary>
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
        /// 学校类别代码筛选项
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get
            {
                return _XXLBFilter;
            }
            set
            {
                _XXLBFilter = value;
            }
        }

        /// <summary>
        /// 底部控件对用户是不是可见的
        /// </summary>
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
        /// 不传参数的命令
        /// 用于业务需要判断事件类型
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        #region 私有方法
        /// <summary>
        /// 学校类别代码过滤列表
        /// </summary>
        static string[] filters = new string[] { "111", "112", "113", "12"};

        /// <summary>
        /// 加载学校类别代码列表
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                // The data-access object is resolved on every load. If none is resolved, the
                // method returns and the current collection is left as it was.
                var idalXxlbdm = DALResolver.Instance.Resolve<Beldevo.DataAccess.Xxlbdm.IDALXxlbdm>();

                if (idalXxlbdm == null)
                    return;

                var models = idalXxlbdm.Select();
                // Codes are compared as whole strings against the static filters array. For
                // GaoXiao, a code whose text is exactly "12" is kept, but "121" is dropped.
                // FeiGaoXiao keeps the reverse set.
                switch (XXLBFilter)
                {
                    case SchoolTypeOptions.GaoXiao: //只显示缺省值
                        XxlbdmInfoCollection = models.FindObservableAll(item => filters.Contains(item.XXLBDM.ToString()));
                        break;
                    case SchoolTypeOptions.FeiGaoXiao: //只显示自定义值
                        // Removes the matching codes from the loaded collection itself and then
                        // shows that same collection.
                        models.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = models;
                        break;
                    default:
                        XxlbdmInfoCollection = models;
                        break;
                }

                // If the handler returns null, the grid ends up with no item source.
                if (OnFilterHandler != null)
                    XxlbdmInfoCollection= OnFilterHandler(XxlbdmInfoCollection);
            }
            catch (Exception )
            {
                
                // A failure in resolving, loading or filtering ends here in a message box. The
                // exception is not logged.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
           
            // OriginalSource must itself be the DataGrid. A SelectionChanged that bubbles up from
            // a selector nested inside a cell, such as a ComboBox, is therefore ignored.
            if (e.OriginalSource is DataGrid)
            {
                

                switch (e.RoutedEvent.Name)
                {
                   
                    case "SelectionChanged":
                        {
                            var models = new List<ModelXxlbdmInfo>();
                            var items = (e.OriginalSource as DataGrid).SelectedItems;
                            for (int i = 0; i < items.Count; i++)
                            {
                                // The as cast stores null for any selected item that is not a
                                // ModelXxlbdmInfo, so the list can contain nulls.
                                models.Add(items[i] as ModelXxlbdmInfo);
                            }
                            _selectedXxlbdms = models;

                            if (OnSelectedItemsChangedHandler != null)
                                OnSelectedItemsChangedHandler(models);
                        }
                        
                        break;
                }

            }

        }


        /// <summary>
        /// 传递String数据的命令
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // Passes the raw command string to the subscriber without checking it.
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        /// <summary>
        /// 导出Excel表格
        /// </summary>
        public void ExportExcel()
        {
            Thread thread = new Thread(() =>
                {
                    try
                    {
                        var idalxxlbdminto =
                            DALResolver.Instance.Resolve<IDALXxlbdm>();
                        if (idalxxlbdminto == null)
                            return;
                        DataTable dtTarget = idalxxlbdminto.SelectAll();
                        if (dtTarget == null)
                            return;
                        // A false result returns with no message. Only a successful export or an
                        // exception reaches the user.
                        if (!GemBoxExcelHelper.ExportToMergedExcel(dtTarget, string.Empty, null))
                            return;
                        else
                            MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    catch
                    {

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
        /// 导出学校类别代码表
        /// </summary>
        private void ExportDMB()
        {
            // The same name serves as the file name and the DBF table name. A total of 1 means the
            // summary counts one file.
            string DMBName = "学校类别代码表";
            string DMBTableName = DMBName;
            string lstDBFTableNames = DMBName;
            int total = 1;

            ExportDMBDBF(DMBTableName, lstDBFTableNames, total);
        }

        /// <summary>
        /// 导出学校类别代码表到DBF文件
        /// </summary>
        /// <param name="DMBTableName"></param>
        /// <param name="lstDBFTableNames"></param>
        /// <param name="total"></param>
        /// <param name="ctsExportCompleted"></param>
        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            // The folder is chosen here, before the worker starts, so the modal dialog opens on
            // the caller's thread rather than on the worker. A null or empty result means the
            // dialog was cancelled, and nothing is exported.
            string strFolderPath = GetSavePath();

            if (strFolderPath == null || strFolderPath == string.Empty)
                return;

            // Creates the folder if it does not exist by the time of the export.
            if (!Directory.Exists(strFolderPath))
                Directory.CreateDirectory(strFolderPath);

            string SqlQuery =
                string.Format("select * from " + SqlHelper.DBMainName + ".xxlbdminfo order by substring(xxlbdm,1)");
         
            // A failure inside this thread is caught below, logged and reported as a failed export.
            Thread trd = new Thread(() =>
            {
                try
                {
                int FailTotal = 0;
                int SucceedTotal = 0;
                var dbfCreator = new Beldevo.Module2015.Region.WriteDBFfile();
                var dtMain = dbfCreator.GetDataTableDMB(SqlQuery);
                // The table name becomes the file name, so the output is 学校类别代码表.dbf inside the
                // chosen folder.
                dtMain.TableName = lstDBFTableNames;
                //导出学校类别代码表到dbf
                bool IsExport = dbfCreator.SaveDBFfile(Path.Combine(strFolderPath, dtMain.TableName + ".dbf"), dtMain,
                    dbfCreator.GetDataTableColumnNames(dtMain), dtMain.TableName);
                if (!IsExport)
                {
                    log.Error( "学校类别代码导出DBF出错！");
                    FailTotal++;
                }
                else
                    SucceedTotal++;
                // The table is cleared and disposed, and the two GC.Collect calls follow, before
                // any completion message is shown.
                dtMain.Clear();
                dtMain.Dispose();

                //导出过程中或导出成功完成后，进行垃圾回收
                GC.Collect();
                GC.Collect(1);

                // When a completion callback is supplied, it replaces the summary dialog.
                if (ctsExportCompleted != null)
                    ctsExportCompleted();
                else
                {
                    // With total 1 and one successful write, SucceedTotal is 1 and FailTotal is 0.
                    // The sum is 1, which is not below total, so the dialog reads
                    // "总计导出1个文件：成功1个，失败0个。".
                    if (total > SucceedTotal + FailTotal)
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total,
                            SucceedTotal, FailTotal, total - SucceedTotal - FailTotal));
                    else
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, SucceedTotal, FailTotal));
                }
                }
                catch (Exception ex)
                {
                    // An exception skips the counting summary. It logs the error with the
                    // exception and shows only a general failure message.
                    log.Error("学校类别代码导出DBF出错！", ex);
                    ShowMsgDlg("导出失败！");
                }
            });
            trd.IsBackground = true;
            trd.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// 获取用户选择文件夹
        /// </summary>
        /// <returns></returns>
        private string GetSavePath()
        {
            // The last folder chosen is kept in a text file in the application's base directory so
            // the dialog can reopen there.
            string strfilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");

            var dialog = new System.Windows.Forms.FolderBrowserDialog();


            string str = IxvoLia.Common.FileHelper.GetTxtFileContent(strfilePath);
            // An empty file leaves the dialog at its default starting folder.
            if (str.Length > 0)
            {
                dialog.SelectedPath = str;
            }

            var r = dialog.ShowDialog();

            // Only an OK result saves the path for next time and updates strsavePath. Any other
            // result returns null, which ExportDMBDBF treats as a cancel.
            if (r == System.Windows.Forms.DialogResult.OK)
            {
                IxvoLia.Common.FileHelper.SetTxtFileContent(strfilePath, dialog.SelectedPath);
            }
            else
                return null;

            strsavePath = dialog.SelectedPath;
            return strsavePath;
        }
        #endregion
    }
}
