using IxvoLia.Model.Account;
using IxvoLia.Module.nfsjbgl;
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using log4net;

namespace AnnualReport.Start
{
    /// <summary>
    /// The program's start, in the style of 020's App: the data layers and the account handlers
    /// (YearStart, on the MySQL server of App.config), then nfqh opens the newest year's entry window
    /// listed in ConfigFiles\AssemblyInfos.xml; its window switches further through nfqh. Each year
    /// window, once loaded, opens its account set screen when its edition has no account yet, else
    /// switches the account again so that the year and the set's database follow the year opened.
    /// </summary>
    public partial class App : Application
    {
        ILog log = LogManager.GetLogger(typeof(App));

        private YearStart start;

        /// <summary>
        /// The switch a year window's load started (Window_Loaded) is running: if it fails, that window has no set
        /// and no account set screen; a switch made from the account set screen leaves that screen open.
        /// </summary>
        private bool switchOnLoad;

        protected override void OnStartup(StartupEventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();

            start = new YearStart(ConfigurationManager.AppSettings);
            start.OnAccountSetOpenedHandler += start_OnAccountSetOpenedHandler;
            // A server App.config names wrongly (or a wrong password) is told as the program's other errors, then it ends.
            try
            {
                start.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                MessageBox.Show(ex.Message);
                Shutdown();
                return;
            }
            // 注销退出 (zxtc) and the deletion of the current set call Login: YearStart (subscribed first) leaves no set
            // open, then back to the account sets.
            Beldevo.Configuration.UserContext.Instance.OnLogin += ShowAccountSets;
            IxvoLia.Configuration.UserContext.Instance.OnLogin += ShowAccountSets;
            EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(Window_Loaded));
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            base.OnStartup(e);

            nfqh.Instance.Switch(nfqh.Instance.YearList.Max());
        }

        private bool Is2015
        {
            get { return MainWindow is Beldevo.Module2015.MainWindow; }
        }

        /// <summary>
        /// A year window loaded (the start or nfqh's switch, which has set nfqh.CurrentYear by then).
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender != MainWindow)
            {
                return;
            }
            ModelAccountInfo account = Is2015 ? Beldevo.Configuration.UserContext.Instance.Account : IxvoLia.Configuration.UserContext.Instance.Account;
            switchOnLoad = account != null;
            if (account == null)
            {
                // No account yet: the year is stored all the same (SetCurrentYear keeps it before it
                // asks for the account), so that the account set screen lists the sets of this year.
                try
                {
                    if (Is2015)
                        Beldevo.Configuration.UserContext.Instance.SetCurrentYear(nfqh.Instance.CurrentYear);
                    else
                        IxvoLia.Configuration.UserContext.Instance.SetCurrentYear(nfqh.Instance.CurrentYear);
                }
                catch (InvalidOperationException)
                {
                }
                ShowAccountSets();
            }
            else if (Is2015)
            {
                Beldevo.Configuration.UserContext.Instance.SwitchAccount(account);
            }
            else
            {
                IxvoLia.Configuration.UserContext.Instance.SwitchAccount(account);
            }
        }

        /// <summary>
        /// The year's account set screen (Ztgl_2015 of 023, 041, 004) in the year window's MdiContainer.
        /// </summary>
        private void ShowAccountSets()
        {
            // No codes in the year's code database yet (a first start): the code import window of the
            // edition first (022's for 2015, 038's for 2016/2017), as a new set's region and school come from it.
            if (!start.HasCodes(Is2015))
            {
                Window codeImport = Is2015 ? (Window)new Beldevo.Module.dmdr2.CodeImportWindow2() : new IxvoLia.Module.dmdr2.CodeImportWindow2(nfqh.Instance.CurrentYear);
                codeImport.Owner = MainWindow;
                codeImport.ShowDialog();
            }
            WPF.MDI.MdiChild accountSets;
            if (Is2015)
                accountSets = new Beldevo.Module2015.ztgl.Ztgl_2015();
            else if (MainWindow is IxvoLia.View.MainWindow)
                accountSets = new IxvoLia.View.AccountSets.Ztgl_2015();
            else
                accountSets = new Beldevo.Year_2017_Rep.View.ztgl.Ztgl_2015();
            ((WPF.MDI.MdiContainer)MainWindow.FindName("mdiContainer")).Children.Add(accountSets);
        }

        private void start_OnAccountSetOpenedHandler(Exception ex)
        {
            bool onLoad = switchOnLoad;
            switchOnLoad = false;
            if (ex != null)
            {
                log.Error(ex.Message, ex);
                MessageBox.Show(ex.Message);
                // No set is open now (YearStart): a window whose load switched shows this year's account sets, as a
                // window with no set does.
                if (onLoad)
                    Window_Loaded(MainWindow, null);
            }
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            log.Error(e.Exception.Message, e.Exception);
            MessageBox.Show(e.Exception.Message);
        }
    }
}
