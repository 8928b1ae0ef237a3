/*
 * Shows school type codes in an MDI window for picking one, and exports them to Excel. The window
 * owns a XxlbdmSingleViewModel_2015. LoadXxlbdmData resolves the IDALXxlbdm data access object,
 * reads all records and narrows them according to XXLBFilter before binding them. A DataGrid
 * double-click raises a view model event with no arguments, and the window re-raises it with the
 * current SelectedXxlbdm. The "ok" and "cancel" command strings raise the window's events and
 * close it. ExportExcel builds temporary Excel files on a worker thread, then asks for a target
 * path on the UI thread and copies the files there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.DataAccess;
using System.IO;
using System.Data;
using IxvoLia.Common;
using System.Threading;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Configuration.Interface;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using Beldevo.Model._2015;

namespace IxvoLia.View.xxlbdm
{
    /// <summary>
    /// xxlbdmSingle_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xxlbdmSingle_2015 :MdiChild
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public XxlbdmSingleViewModel_2015 viewModel;

        /// <summary>
        /// 设置or获取过滤条件
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            // Read only inside LoadXxlbdmData, so it must be set before that call to affect what
            // is shown.
            get { return viewModel.XXLBFilter; }
            set { viewModel.XXLBFilter = value; }
        }

        /// <summary>
        /// 设置显示 新旧导出按钮
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }

        /// <summary>
        /// 双击时触发
        /// </summary>
        public event System.Action<object, ModelXxlbdmInfo> OnMouseDoubleClickHandler;

        /// <summary>
        /// 确定时触发事件
        /// </summary>
        public event Action<object, ModelXxlbdmInfo> OnOKHandler;

        /// <summary>
        /// 取消时触发事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        public xxlbdmSingle_2015()
        {
            InitializeComponent();
            viewModel = new XxlbdmSingleViewModel_2015();
            // The view model's event carries no data; the handler below supplies the selection
            // itself.
            viewModel.OnMouseDoubleClickHandler += new Action(viewModel_OnMouseDoubleClickHandler);
            viewModel.StringArgCommand = new RelayCommand<string>(new System.Action<string>(this.CommandStringArgHandler));
            this.DataContext = viewModel;
        }

        void viewModel_OnMouseDoubleClickHandler()
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // Sends the view model's current selection, which the view model has already
                // checked is non-null through the grid's SelectedItem.
                OnMouseDoubleClickHandler.Invoke(this, viewModel.SelectedXxlbdm);
            }
        }

        /// <summary>
        /// 释放关闭前所有命令
        /// </summary>
        /// <param name="obj"></param>
        private void CommandStringArgHandler(string obj)
        {
            // A null or unknown string matches no case, so nothing is raised and the window stays
            // open.
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // SelectedXxlbdm may be null here if the user pressed OK without selecting
                        // a row.
                        OnOKHandler.Invoke(this, viewModel.SelectedXxlbdm);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler.Invoke(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// 加载学校类别
        /// </summary>
        public void LoadXxlbdmData()
        {
            // Each forwarding method below does nothing if the view model is missing.
            if (viewModel != null)
            {
                viewModel.LoadXxlbdmData();
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel != null)
            {
                viewModel.ExportExcel();
            }
        }

        /// <summary>
        /// 导出dbf
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel != null)
            {
                viewModel.ExportDBF();
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校类别代码";
        }


    }

    /// <summary>
    /// 学校类别管理控制器
    /// </summary>
    public class XxlbdmSingleViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Replaced as a whole by LoadXxlbdmData; the setter raises change notification so the grid
        /// rebinds.
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;
        private ModelXxlbdmInfo _selectedXxlbdm;

        /// <summary>
        /// 鼠标双击命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// 鼠标双击触发事件
        /// </summary>
        public event Action OnMouseDoubleClickHandler;

        /// <summary>
        /// 学校类别数据集合
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return _XxlbdmInfoCollection; }
            set { _XxlbdmInfoCollection = value; RaisePropertyChanged("XxlbdmInfoCollection"); }
        }

        /// <summary>
        /// 当前选择类别
        /// </summary>
        public ModelXxlbdmInfo SelectedXxlbdm
        {
            get { return _selectedXxlbdm; }
            // Notifies through Notify, whereas the other properties use RaisePropertyChanged.
            set { _selectedXxlbdm = value; this.Notify("SelectedXxlbdm"); }
        }

        private RelayCommand<string> _StringArgCommand;

        /// <summary>
        /// 确定or取消按钮命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }

        private bool _BottomCtrlVisible;

        /// <summary>
        /// 设置显示 新旧导出按钮
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }


        /// <summary>
        /// With the All default, LoadXxlbdmData takes the default branch and shows every record
        /// unfiltered.
        /// </summary>
        SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.All;

        /// <summary>
        /// ctor
        /// </summary>
        public XxlbdmSingleViewModel_2015()
        {
            // Bound from XAML; the argument's Source must be the DataGrid for the command to do
            // anything.
            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        /// <summary>
        /// 鼠标双击执行命令
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
                return;
            // A double-click whose Source is another element, or that lands while no row is
            // selected, is ignored.
            var grid = e.Source as DataGrid;
            if (grid == null || grid.SelectedItem == null)
                return;
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler.Invoke();
            }
        }

        /// <summary>
        /// 加载学校类别数据
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                // If the resolver returns null, the method returns and the previous collection
                // stays bound.
                IDALXxlbdm dalXxlbdm_2015 = DALResolver.Instance.Resolve<IDALXxlbdm>();
                if (dalXxlbdm_2015 == null)
                    return;
                var _ListXxlbdms = dalXxlbdm_2015.Select();


                // Codes are compared as exact strings against filters. For example, XXLBDM 112
                // gives "112", which is in the list, while 11 gives "11", which is not; the match
                // is not a prefix match.
                switch (XXLBFilter)
                {
                    case SchoolTypeOptions.none111:
                        // Assigns whatever FindObservableAll returns for items that match the
                        // filter codes.
                        XxlbdmInfoCollection = _ListXxlbdms.FindObservableAll(item => filters.Contains(item.XXLBDM.ToString())); break;
                    case SchoolTypeOptions.none121:
                        // Applies the same predicate to Remove on the loaded list and then binds
                        // that same list.
                        _ListXxlbdms.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = _ListXxlbdms; break;
                    default:
                        XxlbdmInfoCollection = _ListXxlbdms; break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the data access object or the filtering only shows a message;
                // the bound collection is left as it was before the failure.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
        }


        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            // Data access and file building run on a background thread so the UI stays responsive;
            // the dialog is marshalled back to the UI thread.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    var dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                    if (dal == null)
                        return;
                    DataTable dtResult = dal.SelectAll();
                    // A null table ends the export silently, with no message.
                    if (dtResult == null)
                        return;
                    // The returned paths are temporary files that the code below copies and then
                    // deletes.
                    List<string> strFilePath = FileHelper.OutToExcel(UserContext.Instance.TemporaryFolder, dtResult);//新版Excel类加载
                    // Dispatcher.Invoke is synchronous, so the worker thread waits here until the
                    // dialog and the file copying finish.
                    Application.Current.Dispatcher.Invoke(new System.Action(delegate()
                    {
                        Microsoft.Win32.SaveFileDialog saveFile = new Microsoft.Win32.SaveFileDialog();
                        saveFile.Filter = "Execl files (*.xls)|*.xls";
                        saveFile.FilterIndex = 0;
                        saveFile.RestoreDirectory = true;
                        saveFile.AddExtension = true;
                        saveFile.Title = "保存为Excel文件";
                        saveFile.ShowDialog();
                        // A cancelled dialog leaves FileName empty, so IndexOf returns -1 and the
                        // else branch only deletes the temporary files.
                        if (saveFile.FileName.IndexOf(":") >= 0)
                        {
                            for (int i = 0; i < strFilePath.Count(); i++)
                            {
                                // The first file takes the chosen name. Each later file i replaces
                                // the last four characters with i + ".xls"; for example,
                                // "C:\out.xls" with three files gives out.xls, out1.xls and
                                // out2.xls. Existing files are overwritten.
                                if (0 == i)
                                    File.Copy(strFilePath[i], saveFile.FileName, true);

                                else
                                    File.Copy(strFilePath[i], saveFile.FileName.Substring(0, saveFile.FileName.Length - 4) + i + ".xls", true);
                                // Each temporary file is deleted right after it is copied.
                                File.Delete(strFilePath[i]);
                            }
                            MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            // Even when the user cancels, the temporary files are removed.
                            for (int i = 0; i < strFilePath.Count(); i++)
                            {
                                File.Delete(strFilePath[i]);
                            }
                        }
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }));
            // As a background thread, it does not keep the process alive if the application exits
            // during an export.
            thread.IsBackground = true;
            thread.Start();
        }

        public void ExportDBF()
        {
        }

        /// <summary>
        /// Compared with XXLBDM.ToString() in LoadXxlbdmData, so entries must be written exactly as
        /// the codes print.
        /// </summary>
        private static string[] filters = new string[] { "111", "112", "113", "12" };
    }
}
