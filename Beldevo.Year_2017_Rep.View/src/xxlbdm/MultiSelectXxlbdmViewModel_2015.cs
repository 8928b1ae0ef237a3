/*
 * A view model for a checkable list of school category codes. LoadXxlbdmData reads the codes
 * through the data-access layer and filters them by XXLBFilter, so the filter must be set before
 * loading. When a DataGrid reports a selection change, the routed-event command toggles that row's
 * IsChecked, updates IsAllChecked and raises OnSelectedItemsChangedHandler. SelectedXxlbdms
 * rebuilds the checked list on every read. ExportExcel runs on a background thread to write
 * temporary files, then switches to the UI thread to let the user choose where to copy them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using IxvoLia.Model.Enums;
using IxvoLia.Configuration;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Threading;
using System.IO;
using FileHelper = IxvoLia.Common.FileHelper;


namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    /// <summary>
    /// 学校类型视图模型
    /// </summary>
    public class MultiSelectXxlbdmViewModel_2015:ViewModelBase
    {
        /// <summary>
        /// 学校类型过滤条件
        /// </summary>
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;

        /// <summary>
        /// 学校类型过滤条件
        /// </summary>
        private static string[] filters = {"111","112","113","12"};

        /// <summary>
        /// 选择项改变事件
        /// </summary>
        public event Action OnSelectedItemsChangedHandler;

        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        public Action MouseDoubleClickHandler;

        /// <summary>
        /// 日志
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(MultiSelectXxlbdmViewModel_2015));

        /// <summary>
        /// 学校类型列表
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;

        /// <summary>
        /// 路由事件命令
        /// </summary>
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;

        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public MultiSelectXxlbdmViewModel_2015()
        {
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }


        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null) return;
            var gridEx = e.Source as DataGrid;
            if (gridEx == null || gridEx.SelectedItem == null)
                return;
            if (MouseDoubleClickHandler != null)
                MouseDoubleClickHandler();
        }

        /// <summary>
        /// 学校类别信息集合
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return _XxlbdmInfoCollection; }
            // Raises the change notification on every assignment, even when the same collection is
            // set again.
            set
            {
                _XxlbdmInfoCollection = value;
                RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }

        /// <summary>
        /// 选择学校类别集合
        /// </summary>
        public List<ModelXxlbdmInfo> SelectedXxlbdms
        {
            // Returns a new list on each read, or null if nothing has been loaded yet; an empty
            // list means nothing is checked.
            get
            {
                return GetSelectedXxlbdms();
            }
        }

        /// <summary>
        /// 路由事件命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }

        /// <summary>
        /// 学校类别-过滤条件
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            // No change notification is raised; the value is read only inside LoadXxlbdmData, so
            // changing it later has no effect until the next load.
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }

        /// <summary>
        /// 底部按钮面板是否可见
        /// </summary>
        private bool _BottomCtrlVisible;

        /// <summary>
        /// 底部按钮面板是否可见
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
        /// 全选（是否全部选中）
        /// </summary>
        private bool _IsAllChecked;

        /// <summary>
        /// 全选（是否全部选中）
        /// </summary>
        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }
        /// <summary>
        /// 字符串参数命令
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }

        /// <summary>
        /// 字符串参数命令
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }

        /// <summary>
        /// 加载学校类别
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                IDALXxlbdm dalTopic = DALResolver.Instance.Resolve<IDALXxlbdm>();
                // If no data-access implementation resolves, the method returns quietly and the
                // existing collection stays as it was.
                if (dalTopic == null)
                    return;
                ObservableCollection<ModelXxlbdmInfo> list = dalTopic.Select();
                switch (XXLBFilter)
                {
                    case SchoolTypeOptions.GaoXiao:
                        // GaoXiao keeps only codes whose text form is one of the filters;
                        // matching is by exact string, so "12" matches code 12 but not 121.
                        XxlbdmInfoCollection = list.FindObservableAll(item => filters.Contains(item.XXLBDM.ToString()));
                        break;
                    case SchoolTypeOptions.FeiGaoXiao:
                       // FeiGaoXiao drops the same codes from the loaded list in
                       // place, so the collection holds everything except the filter codes.
                       list.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = list;
                        break;
                    default:
                        // Covers None and any other option value: the full list is used
                        // unfiltered.
                        XxlbdmInfoCollection = list;
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// 执行路由事件
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only events that start on a DataGrid are handled, and of those only
            // SelectionChanged.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    case "SelectionChanged":
                        var modelXxlb = (e.OriginalSource as DataGrid).SelectedItem as ModelXxlbdmInfo;
                        if (modelXxlb == null)
                            break;
                        // Selecting a row flips its check mark, so a checked row becomes unchecked
                        // and the reverse.
                        modelXxlb.IsChecked = !modelXxlb.IsChecked;
                        // IsAllChecked becomes true only when no item is unchecked. For an empty
                        // collection, Any returns false, so IsAllChecked is true.
                        bool isAllChecked = XxlbdmInfoCollection.Any(itemXxlb => !itemXxlb.IsChecked);
                        IsAllChecked = !isAllChecked;
                        (e.OriginalSource as DataGrid).Items.Refresh();
                        if (OnSelectedItemsChangedHandler != null)
                            OnSelectedItemsChangedHandler();
                        break;
                }
            }
        }

        /// <summary>
        /// 获取所选择的学校列表集合
        /// </summary>
        /// <returns></returns>
        private List<ModelXxlbdmInfo> GetSelectedXxlbdms()
        {
            if (_XxlbdmInfoCollection == null)
                return null;
            List<ModelXxlbdmInfo> xxlbdmInfoCollection = new List<ModelXxlbdmInfo>();
            foreach (ModelXxlbdmInfo modelXxlbdmInfo in _XxlbdmInfoCollection)
            {
                // Null entries are skipped, and only items whose IsChecked is true are returned.
                if (modelXxlbdmInfo != null && modelXxlbdmInfo.IsChecked == true)
                {
                    xxlbdmInfoCollection.Add(modelXxlbdmInfo);
                }
            }
            return xxlbdmInfoCollection;
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            ThreadStart threadStart = ()=>
            {
                try
                {
                    IDALXxlbdm dalXxlb = DALResolver.Instance.Resolve<IDALXxlbdm>();
                    if (dalXxlb == null)
                        return;
                    // SelectAll supplies the full table, not just the codes shown or checked in
                    // the grid.
                    DataTable dataTable = dalXxlb.SelectAll();
                    if (dataTable == null)
                        return;
                    // The export may produce several files in the temporary folder; each one is
                    // copied and then deleted below.
                    List<string> strFilePath = FileHelper.OutToExcel(UserContext.Instance.TemporaryFolder, dataTable);
                    // The save dialog must run on the UI thread, so it is marshalled through the
                    // dispatcher; the worker thread waits until the dialog work finishes.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "Excel Files (*.xls)|*.xls";
                        //设置文件类型  
                        saveFileDialog.FilterIndex = 0;
                        //保存对话框是否记忆上次打开的目录 
                        saveFileDialog.RestoreDirectory = true;
                        saveFileDialog.AddExtension = true;
                        saveFileDialog.Title = "保存为Excel文件";
                        saveFileDialog.ShowDialog();
                        // A FileName without a colon is treated as a cancelled dialog. In that
                        // case the temporary files are deleted and nothing is copied.
                        if (saveFileDialog.FileName.IndexOf(":") < 0)
                        {
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                File.Delete(strFilePath[i]);
                            }
                            return; //被点了取消
                        }
                        for (int i = 0; i < strFilePath.Count; i++)
                        {
                            // The first file takes the chosen name. Each later file drops the last
                            // four characters and appends its index, so "D:\r.xls" gives
                            // "D:\r1.xls" for i = 1.
                            if (i == 0)
                            {
                                File.Copy(strFilePath[i], saveFileDialog.FileName, true);
                            }
                            else
                            {
                                File.Copy(strFilePath[i], saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.Length - 4) + i + ".xls", true);
                            }
                            // Each temporary file is deleted right after it is copied.
                            File.Delete(strFilePath[i]);
                        }
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                   
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            };
            Thread thread = new Thread(threadStart);
            // As a background thread, the export does not keep the process alive after the main
            // window closes.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 全部选择
        /// </summary>
        public void SelectAll()
        {
            if (XxlbdmInfoCollection == null)
                return;
            // Only the items' IsChecked values change; IsAllChecked is not updated and
            // OnSelectedItemsChangedHandler is not raised.
            XxlbdmInfoCollection.ForEach(item => item.IsChecked = true);
        }

        /// <summary>
        ///  全部不选择
        /// </summary>
        public void UnSelectAll()
        {
            if (XxlbdmInfoCollection == null)
                return;
            // Clears every item's check mark. As with SelectAll, IsAllChecked and the selection
            // event are left untouched.
            XxlbdmInfoCollection.ForEach(item => item.IsChecked = false);
        }
    }

}
