/*
 * Supplies the bindings for a multi-select list of school category codes. It loads the codes
 * through the data-access resolver, can narrow them with XXLBFilter, flips a row's IsChecked on
 * each DataGrid selection change and reports the checked rows through SelectedXxlbdms. Selection
 * changes and double-clicks are passed on through OnSelectedItemsChangedHandler and
 * MouseDoubleClickHandler for the hosting view. ExportExcel reads the full table on a background
 * thread, writes temporary workbooks and copies them to a file the user picks on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Beldevo.Model._2015;
using System.Threading;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess;
using System.Windows;
using IxvoLia.Unity;
using Beldevo.Model.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    public class MultiSelectXxlbdmViewModel_2015 : ViewModelBase
    {
        public event Action OnSelectedItemsChangedHandler;
        public event Action<string> StringArgCommandHandler;
        /// <summary>
        /// Stays null until LoadXxlbdmData assigns it, and SelectedXxlbdms returns null while it
        /// does.
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> _XxlbdmInfoCollection;

        public  Action MouseDoubleClickHandler;

        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;

        private RelayCommand<string> _StringArgCommand;

        /// <summary>
        /// 学校类别过滤
        /// </summary>
        private SchoolTypeOptions _XXLBFilter = SchoolTypeOptions.None;



        private bool _BottomCtrlVisible;

        public RelayCommand<RoutedEventArgs> MouseDoubleClickCommand
        {
            get;
            set;
        }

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
        /// 获取所有选中的节点
        /// </summary>
        public List<ModelXxlbdmInfo> SelectedXxlbdms
        {
            get { return GetSelectedXxlbdms(); }
        }

        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        { get { return _RoutedEventCommand; } set { _RoutedEventCommand = value; } }

        public RelayCommand<string> StringArgCommand
        { get { return _StringArgCommand; } set { _StringArgCommand = value; } }

        /// <summary>
        /// 学校类别过滤
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return _XXLBFilter; }
            // The setter raises no change notification and triggers no reload, so a new filter
            // applies only on the next LoadXxlbdmData call.
            set { _XXLBFilter = value; }
        }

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
        ///  MVVM命令Model
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }

        public MultiSelectXxlbdmViewModel_2015()
        {
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);

            MouseDoubleClickCommand = new RelayCommand<RoutedEventArgs>(MouseDoubleClickCommandExecute);
        }

        /// <summary>
        /// Calls MouseDoubleClickHandler only when the event came from a DataGrid that has a
        /// selected item, so a double-click with no row selected is ignored.
        /// </summary>
        private void MouseDoubleClickCommandExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var element = e.Source as DataGrid;

            if (element == null || element.SelectedItem == null)
            {
                return;
            }

            if (this.MouseDoubleClickHandler != null)
            {
                this.MouseDoubleClickHandler();
            }

        }

        /// <summary>
        /// 加载学校类别代码
        /// </summary>
        public void LoadXxlbdmData()
        {
            try
            {
                var xxlbdmDataService = DALResolver.Instance.Resolve<Beldevo.DataAccess.Xxlbdm.IDALXxlbdm>();

                // If no service is registered the method returns early and keeps the previous
                // collection.
                if (xxlbdmDataService == null)
                {
                    return;
                }

                //所有数据
                ObservableCollection<ModelXxlbdmInfo> lsgxdmInfoCollection = xxlbdmDataService.Select();

                switch (this.XXLBFilter)
                {
                    case SchoolTypeOptions.GaoXiao:
                        {
                            // GaoXiao keeps only the codes listed in filters. FeiGaoXiao removes
                            // those codes from the loaded collection. Any other option shows
                            // everything.
                            this.XxlbdmInfoCollection = lsgxdmInfoCollection.FindObservableAll(item =>
                           {
                               return filters.Contains<string>(item.XXLBDM.ToString());
                           });
                        }
                        break;
                    case SchoolTypeOptions.FeiGaoXiao:
                        {
                            lsgxdmInfoCollection.Remove(item =>
                           {
                               return filters.Contains<string>(item.XXLBDM.ToString());
                           });
                            this.XxlbdmInfoCollection = lsgxdmInfoCollection;
                        }
                        break;
                    //所有学校
                    default:
                        this.XxlbdmInfoCollection = lsgxdmInfoCollection;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or filtering shows a message and leaves the previous
                // collection in place.
                MessageBox.Show("加载学校类别代码出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            // Only SelectionChanged from a DataGrid is handled, and each one flips the selected
            // row's IsChecked: selecting A, then B, then A again leaves B checked and A unchecked.
            if (e.OriginalSource is DataGrid)
            {
                switch (e.RoutedEvent.Name)
                {
                    //选择框
                    case "SelectionChanged":
                        {
                            var model = (e.OriginalSource as DataGrid).SelectedItem as ModelXxlbdmInfo;
                            if (model == null)
                            {
                                break;
                            }
                            model.IsChecked = !model.IsChecked;

                            if (this.OnSelectedItemsChangedHandler != null)
                            {
                                this.OnSelectedItemsChangedHandler();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read of SelectedXxlbdms, keeping checked non-null items in
        /// collection order; an empty list means loaded with nothing checked, null means never
        /// loaded.
        /// </summary>
        private List<ModelXxlbdmInfo> GetSelectedXxlbdms()
        {
            if (_XxlbdmInfoCollection == null)
            {
                return null;
            }

            List<ModelXxlbdmInfo> sellist = new List<ModelXxlbdmInfo>();

            foreach (var item in _XxlbdmInfoCollection)
            {
                if (item != null && item.IsChecked)
                {
                    sellist.Add(item);
                }
            }
            return sellist;
        }


        /// <summary>
        /// Used by both filter branches of LoadXxlbdmData as exact string matches against
        /// item.XXLBDM.ToString().
        /// </summary>
        private static string[] filters = new String[] { "111", "112", "113", "12" };

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            // The query and workbook writing run on a background thread that does not keep the
            // process alive; the save dialog and file copies are sent to the UI thread through
            // Dispatcher.Invoke, which blocks this thread until they finish.
            new Thread(()=> 
            {
                try
                {
                    var xxlbdmDataService = DALResolver.Instance.Resolve<Beldevo.DataAccess.Xxlbdm.IDALXxlbdm>();
                    if (xxlbdmDataService == null)
                    {
                        return;
                    }

                    var dt = xxlbdmDataService.SelectAll();

                    if (dt == null)
                    {
                        return;
                    }

                    //生成所有sheet
                    List<string> strFilePath = IxvoLia.Common.FileHelper.OutToExcel(Beldevo.Configuration.UserContext.Instance.TemporaryFolder, dt);

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Microsoft.Win32.SaveFileDialog sf = new Microsoft.Win32.SaveFileDialog();
                        sf.Filter = "Execl files (*.xls)|*.xls";
                        sf.FilterIndex = 0;
                        sf.RestoreDirectory = true;
                        sf.CreatePrompt = true;
                        sf.Title = "保存为Excel文件";
                        sf.ShowDialog();

                        // A cancelled dialog leaves FileName empty, which has no colon, so the
                        // temporary files are deleted and nothing is saved.
                        if (sf.FileName.IndexOf(":") < 0)
                        {
                            for (int i = 0; i < strFilePath.Count; i++)
                            {
                                System.IO.File.Delete(strFilePath[i]);
                            }
                            return;
                        }


                        // The first file takes the chosen name and later ones get their index
                        // before the extension: "D:\out.xls" with three files gives D:\out.xls,
                        // D:\out1.xls and D:\out2.xls. Substring drops the last four characters,
                        // assuming a four-character extension such as ".xls". Each temporary file
                        // is deleted after it is copied.
                        for (int i = 0; i < strFilePath.Count; i++)
                        {
                            if (i == 0)
                            {
                                System.IO.File.Copy(strFilePath[i], sf.FileName, true);
                            }
                            else
                            {
                                System.IO.File.Copy(strFilePath[i], sf.FileName.Substring(0, sf.FileName.Length - 4) + i + ".xls", true);
                            }
                            System.IO.File.Delete(strFilePath[i]);
                        }


                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                }
                catch (Exception ex)
                {
                    // Also catches exceptions that Dispatcher.Invoke rethrows from the UI-thread
                    // work.
                    MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            })
            {
                IsBackground = true
            }.Start();    
        }

        public void ExportDBF()
        {
            
        }

    }
}
