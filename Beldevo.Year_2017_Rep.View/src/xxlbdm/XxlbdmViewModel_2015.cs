/*
 * Lists school category codes (XXLBDM) for a view, lets the user check rows, and exports the code
 * table to Excel or DBF. LoadXxlbdmData reads records from a resolved IDALXxlbdm, narrows them by
 * XXLBFilter and then by any OnFilterHandler subscriber, and publishes the result through
 * XxlbdmInfoCollection. Grid selection changes arrive through RoutedEventCommand. Each one flips
 * the selected row's IsChecked, recomputes IsAllChecked and reports the checked rows to
 * OnSelectedItemsChangedHandler. Both exports do their data work on background threads. The DBF
 * export first asks for a folder on the calling thread and remembers it in an ini file for the
 * next export.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using log4net;
using IxvoLia.Model.Enums;
using System.IO;
using Beldevo.Year_2017_Rep.View.dqdm;

namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    /// <summary>
    /// The view model's real state is the loaded collection plus each item's IsChecked flag. The
    /// selection list, the all-checked flag and the notifications are all derived from those flags,
    /// so XXLBFilter and OnFilterHandler must be in place before LoadXxlbdmData runs.
    /// </summary>
    public class XxlbdmViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// 过滤处理程序
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;
        /// <summary>
        /// 选择项改变
        /// </summary>
        public event Action<List<ModelXxlbdmInfo>> OnSelectedItemsChangedHandler;

        /// <summary>
        /// 双击
        /// </summary>
        public Action MouseDoubleClickHandler;

        /// <summary>
        /// 双击事件
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// 学校类别代码集合
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;

        /// <summary>
        /// 学校类别代码集合
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return this._XxlbdmInfoCollection; }
            set
            {
                // Each assignment raises the change notice once, so a load that both filters and
                // calls OnFilterHandler notifies the binding twice.
                this._XxlbdmInfoCollection = value;
                this.RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }

        /// <summary>
        /// 选择的学校类别集合
        /// </summary>
        public List<ModelXxlbdmInfo> SelectedXxlbdms
        {
            // Built afresh on each read by GetSelectedXxlbdms, so callers get a snapshot list, or
            // null when nothing has been loaded.
            get { return this.GetSelectedXxlbdms(); }
        }

        private bool _IsAllChecked;
        /// <summary>
        /// 全选
        /// </summary>
        public bool IsAllChecked
        {
            get { return this._IsAllChecked; }
            set
            {
                this._IsAllChecked = value;
                this.RaisePropertyChanged("IsAllChecked");
            }
        }

        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        /// <summary>
        /// 路由事件命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return this._RoutedEventCommand; }
            set { this._RoutedEventCommand = value; }
        }

        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// String参数命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return this._StringArgCommand; }
            set { this._StringArgCommand = value; }
        }

        /// <summary>
        /// 学校类别过滤器
        /// </summary>
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;
        /// <summary>
        /// Raises no change notice and is read only inside LoadXxlbdmData, so a new value takes
        /// effect on the next load.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return this._XXLBFilter; }
            set { this._XXLBFilter = value; }
        }

        /// <summary>
        /// Starts true, so the bottom controls show until an owner hides them; the setter notifies
        /// the binding.
        /// </summary>
        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// 下面控制的界面的显示与隐藏
        /// </summary>
        public bool BottomCtrlVisible
        {
            get
            {
                return this._BottomCtrlVisible;
            }
            set
            {
                this._BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        public RelayCommand<object> CommandStringArg { get; set; }

        /// <summary>
        /// 显示运行日志
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(XxlbdmViewModel_2015));

        /// <summary>
        /// Wires the three commands the view binds to. Each execute method forwards to a public
        /// handler or event, so the owner supplies the actual behaviour.
        /// </summary>
        public XxlbdmViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            this.MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(this.MouseDoubleClickCommandExecute);
        }

        /// <summary>
        /// 双击事件响应
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // Only a double-click on a DataGrid that has a selected row reaches
            // MouseDoubleClickHandler. Clicks on empty grid space or from other sources are
            // ignored, and the handler receives no arguments.
            if (e == null) return;
            DataGrid dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItem == null) return;

            if (this.MouseDoubleClickHandler != null)
            {
                MouseDoubleClickHandler();
            }
        }

        /// <summary>
        /// 【加载】学校类别代码信息
        /// </summary>
        public void LoadXxlbdmData()
        {

            try
            {
                // If no data layer is registered, the method returns quietly and the collection
                // keeps its previous value.
                IDALXxlbdm xxlbdm_dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                if (xxlbdm_dal == null) return;
                ObservableCollection<ModelXxlbdmInfo> xxlb_collection = xxlbdm_dal.Select();

                ////【加载】时对学校类别进行过滤
                switch (this.XXLBFilter)
                {
                    // Keeps only matching codes in a new collection and leaves the list from
                    // Select untouched.
                    case SchoolTypeOptions.GaoXiao://可填报项目学校
                        this.XxlbdmInfoCollection = CollectionListExtension.FindObservableAll<ModelXxlbdmInfo>(xxlb_collection,
                            item => { return filters.Contains(item.XXLBDM.ToString()); });
                        break;
                    case SchoolTypeOptions.FeiGaoXiao://不可填报
                        // Removes matching codes from the list returned by Select itself, then
                        // publishes that same list.
                        CollectionListExtension.Remove<ModelXxlbdmInfo>(xxlb_collection,
                            item => { return filters.Contains(item.XXLBDM.ToString()); });
                        this.XxlbdmInfoCollection = xxlb_collection;
                        break;
                    default:
                        this.XxlbdmInfoCollection = xxlb_collection;
                        break;
                }

                // The handler receives the already filtered collection, and its return value
                // replaces it. With several subscribers only the last one's result is kept, and a
                // null return leaves the collection null.
                if (this.OnFilterHandler != null)
                {
                    this.XxlbdmInfoCollection = this.OnFilterHandler(this.XxlbdmInfoCollection);
                }

            }
            catch 
            {
                // Any failure in resolving, selecting or filtering ends here with a message box
                // only; nothing is logged. The collection may already hold an intermediate result
                // if a later step threw.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// The GaoXiao filter keeps only the codes listed here, and FeiGaoXiao
        /// removes them. Each code is compared as a whole string, so "12" matches only "12" and not
        /// "121".
        /// </summary>
        private static string[] filters = new string[] { "111", "112", "113","12" };

        /// <summary>
        /// 路由命令事件
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only SelectionChanged from a DataGrid is handled; other routed events pass through
            // with no effect.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged": // 选择项改变

                        ModelXxlbdmInfo item = (e.OriginalSource as DataGrid).SelectedItem as ModelXxlbdmInfo;
                        if (item == null) break;
                        // Each selection change flips the newly selected row's check. Selecting a
                        // row checks it, and selecting it again after moving to another row
                        // unchecks it.
                        item.IsChecked = !item.IsChecked;

                        // Any returns true when at least one row is unchecked, so IsAllChecked
                        // becomes true only when every row is checked. An empty collection makes
                        // Any false and therefore sets IsAllChecked to true.
                        bool isAllChecked = XxlbdmInfoCollection.Any(itemXxlb => !itemXxlb.IsChecked);
                        this.IsAllChecked = !isAllChecked;

                        (e.OriginalSource as DataGrid).Items.Refresh();

                        // 选择项改变，通知
                        if (this.OnSelectedItemsChangedHandler != null)
                        {
                            // Subscribers get the list of checked rows after the toggle, not the
                            // grid's selected row.
                            this.OnSelectedItemsChangedHandler(this.SelectedXxlbdms);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// String类型命令处理
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // With no subscriber the string argument is dropped.
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }
        /// <summary>
        /// String类型命令处理
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// 导出EXCXEL
        /// </summary>
        public void ExportExcel()
        {
            // Runs on a background thread so the query and the file writing do not block the UI.
            // Because IsBackground is set, closing the application does not wait for it.
            new System.Threading.Thread(() =>
            {
                try
                {
                    IDALXxlbdm xxlbdm_dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                    // A missing data layer, or a null table, ends the thread without any message.
                    if (xxlbdm_dal == null) return;

                    // Exports the full table from SelectAll, not the filtered or checked rows held
                    // in XxlbdmInfoCollection.
                    System.Data.DataTable xxlbdm_dt = xxlbdm_dal.SelectAll();
                    if (xxlbdm_dt == null) return;

                    UserContext context = UserContext.Instance;
                    // The file name is the current year, area name and area code from the
                    // logged-in account, joined by underscores and followed by the fixed
                    // category-code suffix.
                    string file_name = string.Format("{0}_{1}_{2}_学校类别代码", context.CurrentYear, context.Account.DQMC, context.Account.DQDM);

                    // A success message appears only when the helper returns true. A false return
                    // shows nothing, while an exception is logged and reported as an export
                    // failure.
                    if (GemBoxExcelHelper.ExportToMergedExcel(xxlbdm_dt, string.Empty, file_name))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("导出学校类别代码EXCEL出错", ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 导出DBF
        /// </summary>
        public void ExportDBF()
        {
            // Delegates to the code-table export, which writes a single DBF file.
            this.ExportDMB();
        }

        /// <summary>
        /// 学校默认设置，导出代码表
        /// </summary>
        private void ExportDMB()
        {
            string DMBTableName = "学校类别代码表";

            string _lstTableNames = DMBTableName;
            int _count = 1;

            // The table name serves as both the code-table label and the DBF file and table name.
            // The count of 1 is the number of files the summary message expects.
            ExportDMBDBF(DMBTableName, _lstTableNames, _count);
        }

        /// <summary>
        /// 导出DBF文件
        /// </summary>
        /// <param name="DMBTableName">代码表名称</param>
        /// <param name="lstDBFTableNames">生成DBF名称</param>
        /// <param name="total">文件数</param>
        /// <param name="ctsExportCompleted">异步导出回调处理</param>
        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            #region DBF路径

            // The folder dialog runs here, before the worker thread starts. Cancelling returns
            // null and ends the export with no message.
            string strFolderPath = this.GetSavePath();

            if (strFolderPath == null || strFolderPath == string.Empty)
            {
                return;
            }

            // A missing folder is created up front so the worker only has to write the file.
            if ((!System.IO.Directory.Exists(strFolderPath)))
            {
                System.IO.Directory.CreateDirectory(strFolderPath);
            }
            #endregion

            new System.Threading.Thread(() =>
            {
              try
              {
                int errortimes = 0;
                int successtimes = 0;

                #region 单独类别代码 大区代码 JT1

                WriteDBFfile wdbffile_ss = new WriteDBFfile();
                IDALCode dALCode = DALResolver.Instance.Resolve<IDALCode>();
                string strUserCode = Configuration.UserContext.Instance.Account.DQDM;
                // Fetches the XXLBDM code table scoped to the logged-in account's area code.
                // dt.TableName is then renamed, so for this call the file becomes 学校类别代码表.dbf in
                // the chosen folder.
                System.Data.DataTable dt = dALCode.GetCodeTable("XXLBDM", strUserCode);
                dt.TableName = lstDBFTableNames;

                // A false result is logged and counted as a failure, but the thread carries on to
                // the summary message.
                bool bol = wdbffile_ss.SaveDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt
                       , wdbffile_ss.GetDataTableColumnNames(dt),
                       dt.TableName);
                if (!bol)
                {
                    log.Error("学校类别代码导出DBF出错！");
                    errortimes = errortimes + 1;
                }
                else
                {
                    successtimes = successtimes + 1;
                }
                dt.Clear();
                dt.Dispose();
                dt = null;
                GC.Collect();
                GC.Collect(1);
                #endregion

                // When a completion callback is passed, it replaces the summary message entirely.
                // ExportDMB passes none, so the summary is shown.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                    return;
                }

                // Files neither written nor failed are reported as not run. With a total of 1 and
                // one successful write, 1 equals 1 + 0, so the else branch shows
                // "总计导出1个文件：成功1个，失败0个。".
                if (total > (successtimes + errortimes))
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, successtimes, errortimes, (total - successtimes - errortimes)));
                    return;
                }
                else
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, successtimes, errortimes));
                }
              }
              catch (Exception ex)
              {
                  log.Error("学校类别代码导出DBF出错！", ex);
                  ShowMsgDlg("导出失败！");
              }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsgDlg(string msg)
        {
            System.Windows.MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// 路径
        /// </summary>
        private string strsavePath = string.Empty;

        /// <summary>
        /// 获得导出路径
        /// </summary>
        /// <returns></returns>
        private string GetSavePath()
        {
            //首先获得默认路径
            string defalutpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            // The chosen folder is kept in defaultpath_dcdbf.ini beside the executable, so the
            // next export opens the dialog at the same place.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            //获得默认路径
            string _DefaultPath = IxvoLia.Common.FileHelper.GetTxtFileContent(defalutpath);
            // Empty file content leaves the dialog at its own default start folder.
            if (_DefaultPath.Length > 0)
            {
                dialog.SelectedPath = _DefaultPath;
            }

            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            // The ini file is rewritten only on OK. Any other result returns null and leaves both
            // the file and strsavePath unchanged.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                IxvoLia.Common.FileHelper.SetTxtFileContent(defalutpath, dialog.SelectedPath);
            }
            else
            {
                return null;
            }
            this.strsavePath = dialog.SelectedPath;

            return this.strsavePath;
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            if (this.XxlbdmInfoCollection == null) return;

            // Only the item flags change here. IsAllChecked is not updated and
            // OnSelectedItemsChangedHandler is not raised by this call.
            this.XxlbdmInfoCollection.ForEach(item =>
            {
                item.IsChecked = true;
            });
        }

        /// <summary>
        /// 全部不选
        /// </summary>
        public void UnSelectAll()
        {
            if (this.XxlbdmInfoCollection == null) return;

            // Mirrors SelectAll by clearing every flag, again without touching IsAllChecked or
            // raising the selection handler.
            this.XxlbdmInfoCollection.ForEach(item =>
            {
                item.IsChecked = false;
            });
        }

        /// <summary>
        /// 获取选中的学校类别
        /// </summary>
        /// <returns></returns>
        private List<ModelXxlbdmInfo> GetSelectedXxlbdms()
        {
            List<ModelXxlbdmInfo> result = new List<ModelXxlbdmInfo>();

            // Returns null rather than an empty list when nothing is loaded; null rows inside the
            // collection are skipped.
            if (this._XxlbdmInfoCollection == null) return null;

            foreach (ModelXxlbdmInfo xxlb in this._XxlbdmInfoCollection)
            {
                if (xxlb != null && xxlb.IsChecked)
                {
                    result.Add(xxlb);
                }
            }
            return result;
        }
    }
}
