/*
 * View model for a list of school category codes (`ModelXxlbdmInfo`). `LoadXxlbdmData` fetches
 * every code through the data-access layer resolved from `DALResolver` and filters it by
 * `XXLBFilter` against a fixed set of four codes. A double-click on a selected `DataGrid` row
 * raises `OnMouseDoubleClickHandler` for the hosting view. `ExportExcel` queries the full table on
 * a background thread, writes it to temporary Excel files, then asks on the UI thread where to
 * save them and copies them there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using IxvoLia.Unity;
using System.Linq;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model.Enums;
using FileHelper = IxvoLia.Common.FileHelper;


namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    public class XxlbdmSingleViewModel_2015 : ViewModelBase
    {
        public XxlbdmSingleViewModel_2015()
        {
            this.MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(this.MouseDoubleClickCommandExecute);
        }
		public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand { get; set; }
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            // The event fires only when the click comes from a `DataGrid` that has a selected
            // item; clicks elsewhere are ignored.
            if (e == null) { return; }
            DataGrid datagrid = e.Source as DataGrid;
            if (datagrid == null || datagrid.SelectedItem == null) { return; }
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler();
            }
        }
        public event Action OnMouseDoubleClickHandler;
        ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;
        public ObservableCollection<ModelXxlbdmInfo> XxlbdmInfoCollection
        {
            get { return _XxlbdmInfoCollection; }
            set
            {
                _XxlbdmInfoCollection = value;
                RaisePropertyChanged("XxlbdmInfoCollection");
            }
        }

        private ModelXxlbdmInfo _selectedXxlbdm;
        public ModelXxlbdmInfo SelectedXxlbdm
        {
            get { return _selectedXxlbdm; }
            set { _selectedXxlbdm = value; Notify("SelectedXxlbdm"); }
        }
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set
            {
                _StringArgCommand = value;
            }
        }

        /// <summary>
        /// The setter raises no change notification and loading reads the filter only once, so it
        /// must be set before `LoadXxlbdmData`; a later change takes effect only on reload.
        /// </summary>
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;
        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            set { _XXLBFilter = value; }
        }
        
        private bool _BottomCtrlVisible;
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
        public void LoadXxlbdmData()
        {
            try
            {
                // Matching uses the string form of `XXLBDM`, so code 111 matches "111", while 1111
                // matches nothing because `Contains` compares whole entries.
                string[] filters = new string[] { "111", "112", "113", "12" };
                IDALXxlbdm xxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
                // If no implementation is resolved, the method returns silently and leaves the
                // collection unchanged.
                if (xxlbdm == null) { return; }
                var result = xxlbdm.Select();
                switch (XXLBFilter)
                {
                    // `GaoXiao` keeps only the listed codes, and `FeiGaoXiao` removes them from
                    // the fetched list in place. `None` and any other value keep all codes.
                    case SchoolTypeOptions.GaoXiao: XxlbdmInfoCollection = result.FindObservableAll(item => filters.Contains(item.XXLBDM.ToString())); break;
                    case SchoolTypeOptions.FeiGaoXiao: result.Remove(item => filters.Contains(item.XXLBDM.ToString())); XxlbdmInfoCollection = result; break;
                    default: XxlbdmInfoCollection = result; break;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 导出Excel WithSingle
        /// </summary>
        public void ExportExcel()
        {
            // The query and file writing run off the UI thread. `IsBackground` keeps the thread
            // from holding the process open on exit.
            new Thread(() =>
            {
                try
                {
                    IDALXxlbdm xxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
                    // A missing DAL or a null table ends the export silently, with no message.
                    if (xxlbdm == null) { return; }

                    DataTable table = xxlbdm.SelectAll();
                    if (table == null) { return; }

                    // `OutToExcel` returns a list of paths, and the loop below handles one or more
                    // files.
                    List<string> strFilePath = FileHelper.OutToExcel(UserContext.Instance.TemporaryFolder, table);

                    // The save dialog must run on the UI thread. `Invoke` waits for it, so
                    // exceptions thrown inside reach the catch below.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Filter = "Excel Files (*.xls)|*.xls";
                        sfd.FilterIndex = 0;
                        sfd.RestoreDirectory = true;
                        sfd.AddExtension = true;
                        sfd.Title = "保存为Excel文件";
                        sfd.ShowDialog();
                        // A cancelled dialog leaves `FileName` empty, so `IndexOf` returns -1; the
                        // temporary files are deleted and no message is shown.
                        if (sfd.FileName.IndexOf(":") < 0)
                        {
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                System.IO.File.Delete(strFilePath[i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                // The first file gets the chosen name; later ones drop the last
                                // four characters and add the index, so "C:\out\codes.xls" becomes
                                // "C:\out\codes1.xls". Each temporary file is deleted right after
                                // it is copied.
                                if (i == 0) { System.IO.File.Copy(strFilePath[i], sfd.FileName, true ); }
                                else { System.IO.File.Copy(strFilePath[i], sfd.FileName.Substring(0, sfd.FileName.Length - 4) + i + ".xls", true); }
                                System.IO.File.Delete(strFilePath[i]);
                            }
                            MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }));
                }
                catch
                {
                    // This message box is shown from the background thread, not the UI thread.
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            })
            { IsBackground = true }.Start();
        }

        public void ExportDBF()
        {
          
        }

    }
}
