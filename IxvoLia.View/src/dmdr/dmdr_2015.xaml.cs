/*
 * MDI child window hosting the code importer. It points the importer at the current database and
 * titles the window on load. It checks the importer when closing and refreshes the logged-in
 * account information once the window is unloaded.
 */
using IxvoLia.Configuration;
using System.Windows;
using WPF.MDI;

namespace IxvoLia.View.dmdr
{
    /// <summary>
    /// dmdr.xaml 的交互逻辑
    /// </summary>
    public partial class CodeUpdateWindow : MdiChild
    {
        public CodeUpdateWindow()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += MdiChild__Unloaded;
            this.Closing += new RoutedEventHandler(Dmdr_2015_Closing);

            // Runs after InitializeComponent because codeImporter is only created there.
            codeImporter.targetDatabase = IxvoLia.DataAccess.SqlHelper.DBDataName;
        }

        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            (e as ClosingEventArgs).Cancel = !codeImporter.Running();
            // Closing is cancelled when Running() returns false. The user is then asked twice, and
            // only two Yes answers call CancelProcess; the window stays open either way.
            if ((e as ClosingEventArgs).Cancel)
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

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "代码更新";
        }

        private void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {
            UserContext.Instance.RefreshAccountInformation(null);
        }

    }
}
