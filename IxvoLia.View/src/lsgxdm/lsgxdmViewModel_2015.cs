/*
 * Loads, filters and exports the LSGXDM code list for a WPF grid. LoadLsgxdmData fetches rows
 * through IDALLsgxdm and lets OnEachFilterHandler touch every row. It then narrows the rows by the
 * fixed gjcfFilters set and the comma list in ContainFilter, and publishes the result as
 * LsgxdmInfoCollection. Grid selection changes come in through RoutedEventCommand, are copied into
 * SelectedLsgxdms and are forwarded by OnSelectedItemsChangedHandler. ExportExcel writes every
 * row, and ExportDBF first asks for a folder, remembered in an ini file, and writes a .dbf there.
 * Both exports do their work on background threads. The filters are only read during a load, so
 * they must be set before LoadLsgxdmData is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;


namespace IxvoLia.View.lsgxdm
{
    public class LsgxdmViewModel_2015 : GalaSoft.MvvmLight.ViewModelBase
    {

        #region Members


        /// <summary>
        /// 日志组件初始化
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(LsgxdmViewModel_2015));

        //隶属关系代码集合
        private ObservableCollection<ModelLsgxdmInfo> _LsgxdmInfoCollection;

        /// <summary>
        /// This public delegate field is invoked by MouseDoubleClickCommand, but only when the
        /// double-click came from a DataGrid that has a selected item.
        /// </summary>
        public Action MouseDoubleClickHandler;
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        private RelayCommand<string> _StringArgCommand;
        private bool _GJCFFilter = false;
        /// <summary>
        /// A null or empty ContainFilter means no containment filtering.
        /// </summary>
        private string _ContainFilter = null;
        /// <summary>
        /// This stays null until the first SelectionChanged from a grid, and a new list replaces it
        /// on each change.
        /// </summary>
        private List<ModelLsgxdmInfo> _selectedLsgxdms;
        /// <summary>
        /// Each row's LSGXDM is compared by its ToString form, so a row passes the GJCF filter only
        /// when that string equals one of these entries exactly.
        /// </summary>
        static string[] gjcfFilters = new string[]{ "11","12","21","22"};
        public event Action<List<ModelLsgxdmInfo>> OnSelectedItemsChangedHandler;

        /// <summary>
        /// This is raised once for every loaded row before either filter runs, so a subscriber sees
        /// and can change rows that the filters later drop.
        /// </summary>
        public event Action<ModelLsgxdmInfo> OnEachFilterHandler;


        /// <summary>
        /// 双击整行的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand
        {
            get;
            set;
        }


        /// <summary>
        /// 隶属关系代码集合
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> LsgxdmInfoCollection
        {
            get { return _LsgxdmInfoCollection; }
            set
            {
                _LsgxdmInfoCollection = value;
                this.RaisePropertyChanged("LsgxdmInfoCollection");
            }
        }

        /// <summary>
        /// 行事件的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }


        /// <summary>
        /// 字符串命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }


        /// <summary>
        /// 机构类型过滤器
        /// </summary>
        public bool GJCFFilter
        {
            get
            {
                return _GJCFFilter;
            }
            // No change notification is raised here; the value only matters at the next
            // LoadLsgxdmData.
            set
            {
                _GJCFFilter = value;
            }
        }

        /// <summary>
        /// 包含过滤器
        /// </summary>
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


        public List<ModelLsgxdmInfo> SelectedLsgxdms
        {
            get { return _selectedLsgxdms; }
        }

        bool _BottomCtrlVisible = true;
        /// <summary>
        /// Unlike the filters, this raises PropertyChanged, so the bound bottom controls show or
        /// hide at once.
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        /// <summary>
        /// 底部按钮的命令
        /// </summary>
        public RelayCommand<object> CommandStringArg
        {
            // The constructor does not create this command; the hosting window assigns it to
            // handle its ok and cancel buttons.
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Three commands are created here, and CommandStringArg is left for the hosting window to
        /// assign.
        /// </summary>
        public LsgxdmViewModel_2015()
        {
            this.StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(this.RoutedEventCommandExecute);
            this.MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(this.MouseDoubleClickCommandExecute);
        }


        #endregion

        #region Methods
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // A null argument, a source that is not a DataGrid, or a grid with no selection all
            // end without calling the handler.
            if (e == null)
                return;
            DataGrid dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItem == null)
                return;

            if (this.MouseDoubleClickHandler != null)
                this.MouseDoubleClickHandler();
        }

        /// <summary>
        /// Each filter replaces the working collection, so both filters apply in turn as an
        /// intersection. For example, with ContainFilter "11,,21" the split drops the empty entry
        /// and only rows whose LSGXDM string is 11 or 21 remain. If GJCFFilter is also on, only
        /// rows that pass both checks are kept.
        /// </summary>
        public void LoadLsgxdmData()
        {
            try
            {
                //获取IDALobject
                IDALLsgxdm dalsobject = DALResolver.Instance.Resolve<IDALLsgxdm>();
                // When no data-access object resolves, the method returns and the current
                // collection stays as it was.
                if (dalsobject == null)
                    return;

                ObservableCollection<ModelLsgxdmInfo> lsgxdmInfos = dalsobject.Select();

                if (this.OnEachFilterHandler != null)
                    lsgxdmInfos.ForEach(this.OnEachFilterHandler);

                
                if (this.GJCFFilter)
                    lsgxdmInfos = lsgxdmInfos.FindObservableAll(item => { return gjcfFilters.Contains(item.LSGXDM.ToString()); });

                if (!string.IsNullOrEmpty(this.ContainFilter))
                {
                    string[] filter = this.ContainFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (filter != null && filter.Length > 0)
                        lsgxdmInfos = lsgxdmInfos.FindObservableAll(item => { return filter.Contains(item.LSGXDM.ToString()); });
                }

                // Assigning through the property raises PropertyChanged, so the bound grid
                // switches to the new collection.
                this.LsgxdmInfoCollection = lsgxdmInfos;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and LsgxdmInfoCollection keeps its
                // previous value.
                log.Error(ex);
                MessageBox.Show("加载隶属关系代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #region 超链接

        /// <summary>
        /// 行事件执行方法
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Checking OriginalSource ignores selection events that bubble up from controls inside
            // the grid, so only the grid's own selection changes are handled.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged":
                        {
                            List<ModelLsgxdmInfo> seleteddatas = new List<ModelLsgxdmInfo>();
                            var localGrid = e.OriginalSource as DataGrid;

                            var slist = localGrid.SelectedItems;

                            for (int i = 0; i < slist.Count; i++)
                            {
                                // Selected items are cast with as, so any item that is not a
                                // ModelLsgxdmInfo becomes a null entry in the list.
                                seleteddatas.Add(slist[i] as ModelLsgxdmInfo);
                            }
                            // A fresh list is built on every change, so lists handed out earlier
                            // are not changed afterwards.
                            _selectedLsgxdms = seleteddatas;

                            if (this.OnSelectedItemsChangedHandler != null)
                                this.OnSelectedItemsChangedHandler(seleteddatas);
                            break;
                        }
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


        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            // The export runs on a background thread so the caller returns at once, and
            // IsBackground lets the application exit without waiting for it.
            new Thread(() =>
            {
                try
                {
                    IDALLsgxdm dALLSGXobject = DALResolver.Instance.Resolve<IDALLsgxdm>();
                    if (dALLSGXobject == null)
                        return;

                    DataTable dataTable = dALLSGXobject.SelectAll();
                    // A null table ends the export silently, without any message.
                    if (dataTable == null)
                        return;

                    //新文件名
                    UserContext uc = UserContext.Instance;
                    // The file name is built from the current year, the account's DQMC and DQDM,
                    // and a fixed suffix, joined by underscores in that order.
                    string fileName = string.Format("{0}_{1}_{2}_隶属关系代码", uc.CurrentYear, uc.Account.DQMC, uc.Account.DQDM);

                    // A completion message appears only when the helper returns true; a false
                    // result shows nothing.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dataTable, string.Empty, fileName))
                    {
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }) { IsBackground = true }.Start();
        }
        #endregion

        public void ExportDBF()
        {
            ExportDMB();
        }

        private void ExportDMB()
        {
            var dmbName = "隶属关系代码表";

            // The same name is given for both table-name arguments, with a total of one file and
            // no completion callback.
            ExportDMBDBF(dmbName, dmbName, 1);
        }

        /// <summary>
        /// This holds the folder from the last GetSavePath call, or an empty string after the user
        /// cancelled.
        /// </summary>
        private string strsavePath = string.Empty;
        private void ExportDMBDBF(string DMBTableName, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            // The folder dialog opens on the calling thread before the worker starts; an empty
            // result means the user cancelled, and nothing is exported.
            string strFolderPath = GetSavePath();
            if (string.IsNullOrEmpty(strFolderPath))
                return;
            if (!System.IO.Directory.Exists(strFolderPath))
            {
                System.IO.Directory.CreateDirectory(strFolderPath);
            }

            new Thread(() =>
            {
              try
              {
                int erroritems = 0;//失败
                int sCompleteitems = 0;//成功

                dqdm.WriteDBFfile m_WriteDBFfile = new dqdm.WriteDBFfile();

                // The code table named LSGXDM is read for the current account's DQDM.
                var dt = DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>().GetCodeTable("LSGXDM", IxvoLia.Configuration.UserContext.Instance.Account.DQDM);
                // The table name becomes the file name, so the output is the table name plus .dbf
                // inside the chosen folder.
                dt.TableName = lstDBFTableNames;
                //保存
                bool saveResult = m_WriteDBFfile.SaveDBFfile(System.IO.Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, m_WriteDBFfile.GetDataTableColumnNames(dt), dt.TableName);
                if (!saveResult)
                {
                    log.Error("隶属关系代码导出DBF出错！");
                    erroritems++;
                }
                else
                {
                    sCompleteitems++;
                }
                // The table is cleared and disposed, and collections are forced, right after
                // saving, before the result is reported.
                dt.Clear();
                dt.Dispose();
                GC.Collect();
                GC.Collect(1);



                // When a callback is supplied, it takes the place of the summary message.
                if (ctsExportCompleted != null)
                    ctsExportCompleted();
                else
                {
                    // The "not run" count only appears when total is larger than the files
                    // processed. With total 1 and one save attempted, 1 > 1 is false, so the short
                    // summary is shown.
                    if (total > (sCompleteitems + erroritems))
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, sCompleteitems, erroritems, total - sCompleteitems - erroritems));
                    else
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, sCompleteitems, erroritems));
                }

              }
              catch (Exception exp)
              {
                // Any exception in the worker is logged together with the exception and reported
                // as a plain failure.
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
        /// Returns the dialog's SelectedPath when the user confirms, and an empty path when the
        /// user cancels. Only a confirmed choice is saved back to the ini file.
        /// </summary>
        private string GetSavePath()
        {
            // The ini file sits next to the application's base directory and holds the last folder
            // that was confirmed.
            var filePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");

            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            string path = IxvoLia.Common.FileHelper.GetTxtFileContent(filePath);
            // A non-empty saved path preselects that folder in the dialog.
            if (path.Length > 0)
                fbd.SelectedPath = path;

            var result = fbd.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                IxvoLia.Common.FileHelper.SetTxtFileContent(filePath, fbd.SelectedPath);
            }

            strsavePath = result == System.Windows.Forms.DialogResult.OK ? fbd.SelectedPath : string.Empty;
            return strsavePath;
        }
    }
}
