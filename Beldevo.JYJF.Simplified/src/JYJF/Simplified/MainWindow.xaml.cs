/*
 * Hosts the MDI container and routes string commands from the UI to child windows for data
 * receiving, package selection, reporting and formula editing. At load it checks the configured
 * package on a separate thread and either shows the data table directly or falls back to the
 * IndexWindow picker; the picker's selection callback feeds the same ShowJTable path. ShowJTable
 * keeps one JTableControl in the container and remembers its setting, so closing the data receive
 * form rebuilds the table from the last setting. The window is its own DataContext and raises
 * change notifications for the command and the loading overlay.
 */
using IxvoLia.JTableLibUnity;
using Beldevo.Module2015.jblr;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The table now in the container, or null before the first ShowJTable; it is replaced on
        /// every show.
        /// </summary>
        private Module2015.jblr.JTableControl jtable;
        /// <summary>
        /// Last setting passed to ShowJTable; ReShowJTable uses it to rebuild the table.
        /// </summary>
        private IxvoLia.JTableLibUnity.Model.JTableSetting openedSetting;
        public MainWindow()
        {
            InitializeComponent();
            this.StringCommand = new RelayCommand<String>(this.StringCommandExecute);
            // Registered with the shared UserContext so it can get region and school information
            // for an account from this window's data access lookups.
            Configuration.UserContext.Instance.OnAccountGetRegionInfoHandler += Instance_OnAccountGetRegionInfoHandler;
            Configuration.UserContext.Instance.OnAccountGetSchoolInfoHandler += Instance_OnAccountGetSchoolInfoHandler;
            this.DataContext = this;
            this.Loaded += MainWindow_Loaded;
        }

        private Model._2015.ModelSchoolInfo Instance_OnAccountGetSchoolInfoHandler(IxvoLia.Model.Account.ModelAccountInfo arg)
        {
            DataAccess.School.IDALSchool dalschool = DataAccess.DALResolver.Instance.Resolve<DataAccess.School.IDALSchool>();
            // Looks the school up by the account's DWDM value through the resolved data access
            // implementation.
            return dalschool.Select(arg.DWDM, false, "", "schoolinfo");
        }

        private Model._2015.ModelRegionInfo Instance_OnAccountGetRegionInfoHandler(IxvoLia.Model.Account.ModelAccountInfo arg)
        {
            DataAccess.Region.IDALRegion dalregion = DataAccess.DALResolver.Instance.Resolve<DataAccess.Region.IDALRegion>();
            // The same lookup for the region, keyed by the account's DQDM value.
            return dalregion.Select(arg.DQDM, false, "regioninfo", "");
        }

        private RelayCommand<String> _StringCommand;
        public RelayCommand<String> StringCommand
        {
            get { return _StringCommand; }
            set
            {
                _StringCommand = value;
                Notify("StringCommand");
            }
        }

        private System.Windows.Visibility _LoadingVisible = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                Notify("LoadingVisible");
            }
        }

        /// <summary>
        /// StringCommand方法
        /// </summary>
        /// <param name="cmd"></param>
        private void StringCommandExecute(String cmd)
        {
            // Unknown commands do nothing. jbjs and jbsb need an account in UserContext and show a
            // message otherwise; jblr and gsbj open without that check.
            switch (cmd)
            {
                case "jbjs":
                    if (Beldevo.Configuration.UserContext.Instance.Account == null)
                    {
                        MessageBox.Show("请先填写单位数据");
                        return;
                    }
                    Beldevo.Module2015.sjjs.DataReceiveForm sjjs = new Module2015.sjjs.DataReceiveForm();
                    sjjs.IsModal = true;
                    sjjs.IsSimplified = true;
                    // When the receive form closes, the table is built again from openedSetting.
                    sjjs.Closed += sjjs_Closed;
                    mdiContainer.Children.Add(sjjs);
                    break;
                case "jblr":
                    // A new picker each time; both handlers are removed again when it reports a
                    // selection or when it closes.
                    IndexWindow index = new IndexWindow();
                    index.OnReporterSelectedHandler += index_OnReporterSelectedHandler;
                    index.Closing += index_Closing;
                    index.IsModal = true;
                    mdiContainer.Children.Add(index);
                    break;
                case "jbsb":
                    if (Beldevo.Configuration.UserContext.Instance.Account == null)
                    {
                        MessageBox.Show("请先填写单位数据");
                        return;
                    }
                    Beldevo.Module2015.DataReport.sjsb_2015 page = new Module2015.DataReport.sjsb_2015();
                    page.IsModal = true;
                    mdiContainer.Children.Add(page);
                    break;
                case "gsbj":
                    // The 2015 formula editor, as the 2015 edition's MainWindow opens it; it sets the
                    // table year to 2015 itself.
                    mdiContainer.Children.Add(new Module2015.CustomFormula.CustomFormulaWindow());
                    break;
            }
        }

        private void sjjs_Closed(object sender, RoutedEventArgs e)
        {
            ReShowJTable();
        }

        /// <summary>
        /// 主窗体加载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title += " " + Configuration.UserContext.Instance.Version;
            // Set only inside the dispatcher callback; when no table gets shown, the picker opens
            // instead.
            bool autoLoaded = false;
            string packagePath = App.Config["packagepath"];
            if (System.IO.File.Exists(packagePath))
            {
                LoadingVisible = System.Windows.Visibility.Visible;
                // The package check runs off the UI thread while the overlay is shown; its view
                // model and helper are local and not shared with any IndexWindow.
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    IndexWindowViewModel viewModel = new IndexWindowViewModel();
                    PackageHelper helper = new PackageHelper();
                    IxvoLia.JTableLibUnity.Model.JTableSetting setting = null;
                    if (helper.CheckFileName(packagePath, viewModel))
                    {
                        // Selected is called only when CheckFileName returned true; otherwise
                        // setting stays null.
                        setting = helper.Selected(viewModel);
                    }
                    // Back on the UI thread, because ShowJTable and opening the picker change the
                    // MDI container. Example: a valid package gives a non-null setting, so the
                    // table is shown and the picker is skipped; a failed check leaves setting null
                    // and opens the picker.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (setting != null)
                        {
                            ShowJTable(setting);
                            autoLoaded = true;
                        }
                        if (!autoLoaded)
                        {
                            StringCommandExecute("jblr");
                        }
                        LoadingVisible = System.Windows.Visibility.Collapsed;
                    }));
                }));
                // The apartment state must be set before Start is called.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            else
            {
                StringCommandExecute("jblr");
            }
        }

        /// <summary>
        /// 选择填报文件的回调方法
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="setting"></param>
        private void index_OnReporterSelectedHandler(object arg1, IxvoLia.JTableLibUnity.Model.JTableSetting setting)
        {
            // Both subscriptions are dropped before acting, so this picker no longer reports back
            // here. A null setting reopens the file dialog on the same window; otherwise the table
            // is shown and the picker is closed.
            IndexWindow window = arg1 as IndexWindow;
            window.OnReporterSelectedHandler -= index_OnReporterSelectedHandler;
            window.Closing -= index_Closing;
            if (setting == null)
            {
                (arg1 as IndexWindow).SelectFile();
            }
            else
            {
                //将选中的JTable挂载上去
                ShowJTable(setting);
                (arg1 as WPF.MDI.MdiChild).Close();
            }
        }

        void ReShowJTable()
        {
            // Does nothing until some table has been shown.
            if (openedSetting != null)
            {
                ShowJTable(openedSetting);
            }
        }

        void ShowJTable(IxvoLia.JTableLibUnity.Model.JTableSetting setting)
        {
            // Removing the old control first keeps a single table in the container.
            if (jtable != null)
            {
                this.mdiContainer.Children.Remove(jtable);
                jtable = null;
            }
            // The year is set before the control is created and shown.
            Configuration.UserContext.Instance.SetCurrentYear(2015);
            jtable = new JTableControl();
            // Sized to the container's child area at the moment of the call.
            jtable.Width = this.mdiContainer.ChildContainerWidth;
            jtable.Height = this.mdiContainer.ChildContainerHeight;
            this.mdiContainer.Children.Add(jtable);
            jtable.Show(setting, new SqliteDataAchieve());
            // Stored only after Show returns, so an exception from Show leaves the previous
            // setting in place.
            openedSetting = setting;
        }

        /// <summary>
        /// jtable加载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jtable_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 选择填报文件窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void index_Closing(object sender, RoutedEventArgs e)
        {
            // Unsubscribes when the picker closes without a selection; removing a handler that is
            // already gone has no effect.
            IndexWindow window = sender as IndexWindow;
            window.OnReporterSelectedHandler -= index_OnReporterSelectedHandler;
            window.Closing -= index_Closing;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void Notify(string propertyName)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null invocation.
            var h = this.PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
