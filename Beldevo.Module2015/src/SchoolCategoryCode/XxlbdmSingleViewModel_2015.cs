/*
 * Backs a WPF view that lists school category codes. LoadXxlbdmData fetches the codes through a
 * resolved data-access interface, narrows the list according to XXLBFilter, and publishes it
 * through XxlbdmInfoCollection for binding. A double-click on a data grid row goes through
 * MouseDoubleClickCommand to the OnMouseDoubleClickHandler event, and subscribers decide what
 * happens next. ExportExcel queries the full table on a background thread and writes it to
 * temporary Excel files. It then returns to the UI thread to ask for a destination and copy the
 * files there.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Common;
using Beldevo.DataAccess.Xxlbdm;
using System.Threading;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Model;
using Beldevo.Model.Enums;
using IxvoLia.Unity;
using FileHelper = IxvoLia.Common.FileHelper;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    public class XxlbdmSingleViewModel_2015 : ViewModelBase
    {
       
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;
         /// <summary>
        /// 绑定主界面中的学校类别代码集合
        /// </summary>
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return _XxlbdmInfoCollection; }
            // Replacing the whole collection raises a change notification, so bindings switch to
            // the new instance rather than waiting for item-level changes.
            set 
            {
                _XxlbdmInfoCollection = value;
                RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }
        private ModelXxlbdmInfo _selectedXxlbdm;
         /// <summary>
        /// 获取和设置学校类别代码
        /// </summary>
        public ModelXxlbdmInfo SelectedXxlbdm
        {
            get { return _selectedXxlbdm; }
            set 
            { 
                _selectedXxlbdm = value;
                Notify("SelectedXxlbdm");
            }
        }
        /// <summary>
        /// The constructor does not assign this command, so it stays null unless a caller sets it.
        /// </summary>
        private RelayCommand<String> _StringArgCommand;
        public RelayCommand<String> StringArgCommand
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
        /// 双击触发的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        /// <summary>
        /// 双击事件处理外部实现
        /// </summary>
        public event System.Action OnMouseDoubleClickHandler;

        public XxlbdmSingleViewModel_2015()
        {
            // Only the double-click command is created here; the grid's double-click must be bound
            // to it for the handler event to fire.
            this.MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(this.MouseDoubleClickCommandExecute);
        }
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;
        /// <summary>
        /// Setting the filter neither raises a notification nor reloads the list. It only takes
        /// effect on the next call to LoadXxlbdmData. None falls to the default branch, which keeps
        /// every code.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // The event fires only when the double-click came from a DataGrid with a selected
            // item. Clicks from any other source, or with nothing selected, are ignored.
            if (e == null) return;
            if (e.Source as DataGrid == null) return;
            if ((e.Source as DataGrid).SelectedItem == null) return;
            if (this.OnMouseDoubleClickHandler != null) OnMouseDoubleClickHandler();
        }
        /// <summary>
        /// Codes are compared as whole strings through Contains, so a code whose ToString is "12"
        /// matches while "121" does not.
        /// </summary>
        static String[] filters = { "111", "112", "113", "12" };
        /// <summary>
        /// 加载学校类别代码
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                IDALXxlbdm dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                // If no implementation is resolved, loading does nothing and the bound collection
                // keeps its previous value.
                if (dal == null) return;

                ObservableCollection<ModelXxlbdmInfo> col = dal.Select();
                switch (XXLBFilter)
                {
                    case SchoolTypeOptions.GaoXiao:
                        // Passes a membership test against filters to FindObservableAll and
                        // publishes the collection it returns.
                        XxlbdmInfoCollection = col.FindObservableAll(item => filters.Contains(item.XXLBDM.ToString()));
                        break;
                    case SchoolTypeOptions.FeiGaoXiao:
                        // Removes the listed codes from the fetched collection itself, then
                        // publishes that same instance.
                        col.Remove(item => filters.Contains(item.XXLBDM.ToString()));
                        XxlbdmInfoCollection = col;
                        break;
                    default:
                        XxlbdmInfoCollection = col;
                        break;
                }


            }
            catch (Exception)
            {
                // Any failure while resolving, querying or filtering ends here with a message, and
                // the previous collection stays bound.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            // The query and file writing run on a worker thread so the UI is not blocked.
            // IsBackground lets the process exit without waiting for this thread.
            new Thread(() =>
                {
                    try
                    {
                        IDALXxlbdm dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                        if (dal == null) return;
                        System.Data.DataTable dt = dal.SelectAll();
                        if (dt == null) return;
                        // OutToExcel returns a list of temporary file paths. When there is more
                        // than one, the loop below makes numbered copies.
                        var strFilePath = FileHelper.OutToExcel(UserContext.Instance.TemporaryFolder, dt);
                        // The save dialog has to be shown on the UI thread. Invoke blocks this
                        // worker until the dialog code finishes, and exceptions thrown inside it
                        // reach the catch below.
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                var sfd = new Microsoft.Win32.SaveFileDialog();
                                sfd.Filter = "Execl files (*.xls)|*.xls";
                                sfd.FilterIndex = 0;
                                sfd.RestoreDirectory = true;
                                sfd.CreatePrompt = true;
                                sfd.Title = "保存为Excel文件";
                                sfd.ShowDialog();
                                //如果获取的名称中不含盘符，则为取消保存操作
                                if (sfd.FileName.IndexOf(":") < 0)
                                {
                                    // On cancel, the temporary files are deleted so nothing is
                                    // left in the temporary folder.
                                    for (Int32 i = 0; i < strFilePath.Count; i++)
                                    {
                                        System.IO.File.Delete(strFilePath[i]);
                                    }
                                    return;
                                }
                                // Each target is overwritten if it already exists, and each
                                // temporary file is deleted right after it is copied.
                                for (Int32 i = 0; i < strFilePath.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        System.IO.File.Copy(strFilePath[i], sfd.FileName, true);
                                    }
                                    else
                                    {
                                        // Later files drop the last four characters of the chosen
                                        // name and append their index. For example,
                                        // C:\out\codes.xls gives C:\out\codes1.xls and then
                                        // C:\out\codes2.xls.
                                        System.IO.File.Copy(strFilePath[i], sfd.FileName.Substring(0, sfd.FileName.Length - 4) + i + ".xls", true);
                                    }
                                    System.IO.File.Delete(strFilePath[i]);
                                }
                                MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }) { IsBackground = true }.Start();
        }

        public void ExportDBF()
        {
        }

        private bool _BottomCtrlVisible;

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set 
            {
                // Raises a change notification so bindings refresh when the flag changes.
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
    }
}
