/*
 * Starts the WPF application: sets up log4net from the app config, loads setting.ini from the
 * executable's folder into the shared static Config, switches the data layer to SQLite, points the
 * shared connection at data.db3 in the same folder and builds that file when it is missing. It
 * then routes unhandled dispatcher exceptions to a handler that logs and shows them instead of
 * ending the process.
 */
using Beldevo.Configuration;
using Beldevo.DataAccess;
using IxvoLia.JTableLibUnity;
using Beldevo.JYJF.Simplified;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using log4net;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        ILog log = LogManager.GetLogger(typeof(App));

        /// <summary>
        /// PackageHelper.Selected writes the last opened package path under this same key.
        /// </summary>
        public const string KeyPackagePath = "packagepath";

        #region 设置

        private static string DatabaseName = "data.db3";

        public static string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini");
        public static ConfigReader Config;

        #endregion

        protected override void OnStartup(StartupEventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();

            Config = new ConfigReader();
            Config.Load(ConfigPath);

            ConnectionManager.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.Sqlite);
            DALResolver.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.Sqlite);
            // This must be set before CreateDataDb3, whose statements run on this connection;
            // FailIfMissing=false lets SQLite create the file when it is first opened.
            ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DatabaseName)));
            PackageHelper.CreateDataDb3(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DatabaseName));
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            base.OnStartup(e);
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after the error is
            // logged and shown.
            e.Handled = true;
            log.Error(e.Exception.Message, e.Exception);
            MessageBox.Show(e.Exception.Message);
        }
    }
}
