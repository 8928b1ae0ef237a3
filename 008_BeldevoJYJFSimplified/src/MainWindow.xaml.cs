/*
 * Runs the main shell window, which hosts MDI children in mdiContainer and opens them from command
 * strings. The constructor hooks UserContext's region and school lookups to database queries and
 * binds the window to itself, so XAML can reach StringCommand and LoadingVisible. On load, a
 * configured package file is checked on a worker thread; the result either opens the data table
 * directly or falls back to the package window. At most one JTableControl is kept: ShowJTable
 * replaces it and records its setting, so ReShowJTable can rebuild it, as happens when the sjjs
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using System.IO;
using System.Data.Common;
using log4net;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.DataAccess.School;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private IxvoLia.View.jblr.JTableControl jtable;
        private JTableSetting openedSetting;

        private RelayCommand<string> _StringCommand;
        public MainWindow()
        {
            InitializeComponent();

            this.StringCommand = new RelayCommand<string>(this.StringCommandExecute);
            // UserContext obtains the region and school info for an account through these two
            // handlers, which query the database through DALResolver.
            UserContext.Instance.OnAccountGetRegionInfoHandler += Instance_OnAccountGetRegionInfoHandler; 
            UserContext.Instance.OnAccountGetSchoolInfoHandler += Instance_OnAccountGetSchoolInfoHandler;
            this.DataContext = this;
            this.Loaded += MainWindow_Loaded;
        }

        

        private ModelSchoolInfo Instance_OnAccountGetSchoolInfoHandler(ModelAccountInfo arg)
        {
            // Looks the school up by the account's DWDM code, whereas the region handler below
            // uses DQDM.
            return DALResolver.Instance.Resolve<IDALSchool>().Select(arg.DWDM, false, "", "schoolinfo");
        }

        private ModelRegionInfo Instance_OnAccountGetRegionInfoHandler(ModelAccountInfo arg)
        {
            return DALResolver.Instance.Resolve<IDALRegion>().Select(arg.DQDM, false, "regioninfo", "");
        }

       

        public RelayCommand<string> StringCommand
        {
            get { return _StringCommand; }
            set { _StringCommand = value; this.Notify("StringCommand"); }
        }
        private Visibility _LoadingVisible = Visibility.Collapsed;
        public Visibility LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; this.Notify("LoadingVisible"); }
        }

        private void StringCommandExecute(string cmd)
        {
            // An unknown command string matches no case and does nothing. Each case adds a new
            // modal MDI child, so repeating a command opens another window.
            switch (cmd)
            {
                case "jblr":
                    {
                        IndexWindow index = new IndexWindow();
                        // Both subscriptions are removed later, either by
                        // index_OnReporterSelectedHandler on selection or by index_Closing when
                        // the window closes.
                        index.OnReporterSelectedHandler += index_OnReporterSelectedHandler;
                        index.Closing += index_Closing;
                        index.IsModal = true;
                        this.mdiContainer.Children.Add(index);
                    }
                    break;
                case "jbsb":
                    {
                        // Reporting needs account data; without an Account in UserContext, the
                        // user is told to enter unit data first and no window opens.
                        if (IxvoLia.Configuration.UserContext.Instance.Account == null)
                        {
                            MessageBox.Show("请先填写单位数据");
                            return;
                        }
                        IxvoLia.View.sjsb.sjsb_2015 sjsb = new IxvoLia.View.sjsb.sjsb_2015();
                        sjsb.IsModal = true;
                        this.mdiContainer.Children.Add(sjsb);
                    }
                    break;
                case "jbjs":
                    {
                        if (IxvoLia.Configuration.UserContext.Instance.Account == null)
                        {
                            MessageBox.Show("请先填写单位数据");
                            return;
                        }
                        IxvoLia.View.sjjs.sjjs_2015 sjjs = new IxvoLia.View.sjjs.sjjs_2015();
                        sjjs.IsModal = true;
                        sjjs.IsSimplified = true;
                        // When this window closes, the data table is rebuilt from the last opened
                        // setting.
                        sjjs.Closed += sjjs_Closed;
                        this.mdiContainer.Children.Add(sjjs);
                    }
                    break;
                case "gsbj":
                    {
                        IxvoLia.View.zdyjygs.zdyjygs_2015 zdyjygs = new IxvoLia.View.zdyjygs.zdyjygs_2015();
                        zdyjygs.IsModal = true;
                        this.mdiContainer.Children.Add(zdyjygs);
                    }
                    break;
            }
        }

        void sjjs_Closed(object sender, RoutedEventArgs e)
        {
            ReShowJTable();
        }
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = UserContext.Instance.ProtectName + " " + UserContext.Instance.Version+"  简易版";
            // Set inside the dispatcher callback. If the helper gives a setting, the table is
            // shown and autoLoaded becomes true, which skips the package window; a null setting
            // leaves it false, and the package window opens instead.
            bool autoLoaded = false;
            string packagePath = App.Config["packagepath"];

            // Without an existing package file, no worker is started and the package window opens
            // directly.
            if (File.Exists(packagePath))
            {
                LoadingVisible = Visibility.Visible;
                Thread thdCheckPakcage = new Thread(() =>
                {
                    IndexWindowViewModel viewModel = new IndexWindowViewModel();
                    PackageHelper helper = new PackageHelper();
                    // If the check fails, the overlay is hidden and the package window is opened.
                    if (helper.CheckFileName(packagePath, viewModel))
                    {
                        JTableSetting setting = helper.Selected(viewModel);
                        // UI changes are marshalled back with Dispatcher.Invoke, because the check
                        // runs on the worker thread while the controls belong to the UI thread.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            if (setting != null)
                            {
                                ShowJTable(setting);
                                autoLoaded = true;
                            }
                            if (!autoLoaded)
                            {
                                this.StringCommandExecute("jblr");
                            }
                            LoadingVisible = Visibility.Collapsed;
                        }));
                    }
                    else
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            this.StringCommandExecute("jblr");
                            LoadingVisible = Visibility.Collapsed;
                        }));
                    }
                });
                // The apartment state can only be set before Start, so this order is required.
                thdCheckPakcage.SetApartmentState(ApartmentState.STA);
                thdCheckPakcage.Start();
            }
            else
            {
                this.StringCommandExecute("jblr");
            }
        }

        void index_OnReporterSelectedHandler(object arg1, JTableSetting setting)
        {
            // A null setting makes the package window reopen its file dialog instead of closing. A
            // real setting detaches both handlers, shows the table and then closes the package
            // window.
            if (setting == null)
            {
                (arg1 as IndexWindow).SelectFile();
                return;
            }
            (arg1 as IndexWindow).OnReporterSelectedHandler -= index_OnReporterSelectedHandler;
            (arg1 as IndexWindow).Closing -= index_Closing;
            ShowJTable(setting);
            (arg1 as MdiChild).Close();
        }



        private void ReShowJTable()
        {
            // Does nothing until ShowJTable has run at least once.
            if (this.openedSetting != null)
            {
                ShowJTable(this.openedSetting);
            }
        }
        private void ShowJTable(JTableSetting setting)
        {
            // Removes the previous table control first, so the container holds at most one
            // JTableControl.
            if (this.jtable != null)
            {
                this.mdiContainer.Children.Remove(jtable);
                jtable = null;
            }
            // The current year is set before each table control is created and shown.
            UserContext.Instance.SetCurrentYear(2016);
            jtable = new IxvoLia.View.jblr.JTableControl();
            // Sized to the container's child area at the moment of creation.
            jtable.Width = this.mdiContainer.ChildContainerWidth;
            jtable.Height = this.mdiContainer.ChildContainerHeight;

            this.mdiContainer.Children.Add(jtable);

            // A new SqliteDataAchieve is passed to each table control for its data access; the
            // setting is remembered afterwards for ReShowJTable.
            this.jtable.Show(setting, new SqliteDataAchieve());
            openedSetting = setting;
        }

        /// <summary>
        /// Covers a package window that closes without a selection; the subscriptions made in the
        /// jblr case are removed here.
        /// </summary>
        private void index_Closing(object sender, RoutedEventArgs e)
        {
            (sender as IndexWindow).OnReporterSelectedHandler -= index_OnReporterSelectedHandler;
            (sender as IndexWindow).Closing -= index_Closing;
        }
        #region property changed

        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string propertyName)
        {
            // Raises PropertyChanged only when a handler is attached, so no null delegate is
            // invoked.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
