/*
 * Hosts the code importer in an MDI child window and points it at the current database. On close
 * it asks the user twice before cancelling the import, and on unload it refreshes the account
 * information.
 */
using System.Windows;
using IxvoLia.Configuration;
using IxvoLia.Module.dmdr;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.dmdr
{
    /// <summary>
    /// 代码更新窗体
    /// </summary>
    public partial class Dmdr_2015 : MdiChild
    {
        public Dmdr_2015()
        {
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild__Unloaded);
            this.Closing += new RoutedEventHandler(Dmdr_2015_Closing);
            // Set once at construction, so the importer writes to the database name current at
            // that moment.
            this.codeImporter.targetDatabase = SqlHelper.DBDataName;

        }


        /// <summary>
        /// The close is blocked whenever codeImporter.Running() returns false; two Yes answers call
        /// CancelProcess, and Cancel stays true, so the window remains open.
        /// </summary>
        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            var targs = e as WPF.MDI.ClosingEventArgs;
            targs.Cancel = !codeImporter.Running();
            if (targs.Cancel)
            {
                if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        codeImporter.CancelProcess();
                    }
                }
            }
        }

        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "代码更新";
        }

        void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {
            // Refreshes account information after the window leaves the visual tree.
            UserContext.Instance.RefreshAccountInformation(null);
        }
    }

}
