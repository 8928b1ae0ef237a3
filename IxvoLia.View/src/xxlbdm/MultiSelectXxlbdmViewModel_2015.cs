/*
 * Loads XXLBDM code records for a multi-select grid, tracks which records are picked through each
 * record's IsChecked flag, and exports the full table to Excel. LoadXxlbdmData fetches records
 * through the resolved IDALXxlbdm, narrows them by XXLBFilter against the filters list, and
 * publishes them in XxlbdmInfoCollection. Grid SelectionChanged events reach
 * RoutedEventCommandExecute, which flips the selected row's flag and raises
 * OnSelectedItemsChangedHandler. SelectedXxlbdms then recomputes the checked list on demand. The
 * owning view supplies CommandStringArg and subscribes to the change event.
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
    public class MultiSelectXxlbdmViewModel_2015: ViewModelBase
    {
        //学校类别代码集合
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;

        //列双击回调
        public Action MouseDoubleClickHandler;

        private ILog log = LogManager.GetLogger(typeof(MultiSelectXxlbdmViewModel_2015));

        //选项改变回调


        public event Action OnSelectedItemsChangedHandler;

        /// <summary>
        /// A double-click only forwards to MouseDoubleClickHandler, a plain delegate field set by
        /// the host rather than an event. It does not change any IsChecked flag.
        /// </summary>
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
                // Recomputed on every read, so callers get a new list that reflects the current
                // IsChecked flags rather than a stored snapshot.
                return GetSelectedXxlbdms();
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

        /// <summary>
        /// None keeps every loaded record. Only LoadXxlbdmData reads this, so it must be set before
        /// loading.
        /// </summary>
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;
        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }

        /// <summary>
        /// 设置底部控件的显示隐藏
        /// </summary>
        private bool _BottomCtrlVisible;
        /// <summary>
        /// Starts false in this class, so the bottom controls begin hidden unless the owner shows
        /// them.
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

        /// <summary>
        /// Left null by the constructor; the owning view assigns it before setting DataContext.
        /// </summary>
        public RelayCommand<object> CommandStringArg
        {
            get;
            set;
        }

        public MultiSelectXxlbdmViewModel_2015()
        {
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);//双击取消只能选中一个问题 20131112
        }

        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid grid = e.Source as DataGrid;
            // A double-click with no selected row does nothing, so the host handler can rely on a
            // row being selected.
            if (grid == null || grid.SelectedItem == null)
            {
                return;
            }
            //只加载查看记录后续操作在MultiChildBodyUC调用的MouseDoubleClickHandler中进行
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
                // If the resolver returns null, the method returns quietly and the previous
                // collection stays in place.
                IDALXxlbdm idal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                if (idal == null)
                {
                    return;
                }
                ObservableCollection<ModelXxlbdmInfo> modelcollection = idal.Select();

                //过滤出高中以下的XXLB代码 20131115
                switch (XXLBFilter)
                {
                    case SchoolTypeOptions.OnlyHS:
                        // Keeps only records whose XXLBDM string equals one of the filters entries
                        // exactly. With "12" in filters, a record with code 12 is kept but one
                        // with 121 is not.
                        XxlbdmInfoCollection = modelcollection.FindObservableAll<ModelXxlbdmInfo>(item => filters.Contains(item.XXLBDM.ToString()));
                        break;
                    case SchoolTypeOptions.ExceptHS:
                        // Removes the matching records from the fetched collection in place, then
                        // publishes that same collection.
                        modelcollection.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = modelcollection;
                        break;
                    default:
                        // None, and any other value, publishes everything fetched.
                        XxlbdmInfoCollection = modelcollection;
                        break;
                }

            }
            catch (Exception ex)
            {
                // A failure in resolving, fetching or filtering is logged and shown, and
                // XxlbdmInfoCollection keeps its earlier value.
                log.Error(ex);
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 事件回调命令
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only events whose OriginalSource is the grid itself are handled, so SelectionChanged
            // events bubbling up from controls inside cells are ignored.
            if (e.OriginalSource is DataGrid)
            {
                string EventName = e.RoutedEvent.Name;
                switch (EventName)
                {
                    case "SelectionChanged":
                        ModelXxlbdmInfo modelobj = (e.OriginalSource as DataGrid).SelectedItem as ModelXxlbdmInfo;
                        if (modelobj == null)
                        {
                            break;
                        }
                        // Each selection change flips the flag of SelectedItem, the first selected
                        // row. Selecting A, then B, then A again leaves A unchecked and B checked.
                        modelobj.IsChecked = !modelobj.IsChecked;
                        if (OnSelectedItemsChangedHandler != null)
                        {
                            OnSelectedItemsChangedHandler();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 选择学校类别
        /// </summary>
        /// <returns></returns>
        private List<ModelXxlbdmInfo> GetSelectedXxlbdms()
        {
            if (_XxlbdmInfoCollection == null)
            {
                return null;
            }
            // The result keeps collection order and skips null entries. For records A checked, B
            // unchecked and C checked, the list is A, C. An empty list means nothing is checked,
            // while null means no collection is loaded.
            List<ModelXxlbdmInfo> list = new List<ModelXxlbdmInfo>();
            foreach (ModelXxlbdmInfo model in _XxlbdmInfoCollection)
            {
                if (model == null)
                {
                    continue;
                }
                if (model.IsChecked)
                {
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 导出枚举值
        /// </summary>
        public void ExportExcel()
        {
            // Fetching and file writing run on a separate thread so the window stays responsive.
            // IsBackground lets the process exit without waiting for that thread.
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

                    // OutToExcel writes the table into the temporary folder and returns the paths
                    // of the files it produced, which may be several.
                    List<string> strFilePath = FileHelper.OutToExcel(UserContext.Instance.TemporaryFolder, dt);

                    

                    // The save dialog and the file copies run on the UI thread through
                    // Dispatcher.Invoke, because the dialog needs that thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                        sfd.Filter = "Execl files (*.xls)|*.xls";
                        sfd.FilterIndex = 0;
                        sfd.RestoreDirectory = true;
                        sfd.AddExtension = true;
                        sfd.Title = "保存为Excel文件";
                        sfd.ShowDialog();

                        //如果没有选择目录保存  将临时文件夹下的excel删除
                        if (sfd.FileName.IndexOf(":") < 0)
                        {
                            // An empty FileName, as left when the dialog is dismissed, has no
                            // colon, so the temporary files are deleted and nothing is saved.
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                File.Delete(strFilePath[i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                if (i == 0)
                                {
                                    // The first file takes the chosen name, and later files drop
                                    // the last four characters and append their index. For three
                                    // files and a chosen name of report.xls, the results are
                                    // report.xls, report1.xls and report2.xls.
                                    File.Copy(strFilePath[i], sfd.FileName, true);
                                }
                                else
                                {
                                    File.Copy(strFilePath[i], sfd.FileName.Substring(0, sfd.FileName.Length - 4) + i + ".xls", true);
                                }
                                // Each temporary file is deleted right after its copy, so none
                                // remain once the loop ends.
                                File.Delete(strFilePath[i]);
                            }
                            MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }));

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }));
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Static and shared by all instances. LoadXxlbdmData compares these by exact string
        /// equality with each record's XXLBDM.
        /// </summary>
        private static string[] filters = new string[] { "111", "112", "113", "12" };
    }
}
