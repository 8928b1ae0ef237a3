using Beldevo.DataAccess;
using IxvoLia.Module.nfsjbgl;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using log4net;

namespace AnnualReport.Start
{
    /// <summary>
    /// The program's start, in the style of 020's App: the database as there, then
    /// nfqh opens the year's entry window listed in ConfigFiles\AssemblyInfos.xml. No year is kept
    /// before a switch (nfqh.CurrentYear, UserContext.CurrentYear are unset), so the newest listed
    /// year is opened; its window switches further through nfqh.
    /// </summary>
    public partial class App : Application
    {
        ILog log = LogManager.GetLogger(typeof(App));

        private static string DatabaseName = "data.db3";

        protected override void OnStartup(StartupEventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();

            ConnectionManager.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.Sqlite);
            DALResolver.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.Sqlite);
            ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DatabaseName)));
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            base.OnStartup(e);

            nfqh.Instance.Switch(nfqh.Instance.YearList.Max());
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            log.Error(e.Exception.Message, e.Exception);
            MessageBox.Show(e.Exception.Message);
        }
    }
}
