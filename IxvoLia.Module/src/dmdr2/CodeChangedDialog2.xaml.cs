/*
 * A confirmation dialog that shows the accounts it is given through its view model. Pressing
 * submit sets ContinueWork and closes without asking. Any other way of closing asks whether to
 * give up the package import, and any answer but Yes keeps the dialog open. After the dialog
 * closes, ContinueWork tells the caller whether to go on.
 */
using IxvoLia.Model.Account;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// CodeChangedDialog2.xaml 的交互逻辑
    /// </summary>
    public partial class CodeChangedDialog2 : Window
    {
        private CodeChangedDialogViewModel2 viewModel;

        /// <summary>
        /// This stays false unless submit was pressed, so a caller reading it after closing sees
        /// false for every other close.
        /// </summary>
        private bool _ContinueWork = false;//继续操作
        public bool ContinueWork
        {
            get { return _ContinueWork; }
            private set { _ContinueWork = value; }
        }

        public CodeChangedDialog2(System.Collections.ObjectModel.ObservableCollection<ModelAccountInfo> Accounts)
        {
            InitializeComponent();

            viewModel = new CodeChangedDialogViewModel2();
            viewModel.Accounts = Accounts;
            //数据绑定
            this.DataContext = viewModel;

            this.Loaded += new RoutedEventHandler(CodeChangedDialog_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(CodeChangedDialog_Closing);
        }

        void CodeChangedDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The prompt is skipped when submit already set ContinueWork, because that close is
            // intended.
            if (!this.ContinueWork)
            {
                if (MessageBox.Show("是否放弃导入代码包", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    e.Cancel = true;
            }
        }

        private void CodeChangedDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // The flag must be set before Close, because Close raises Closing and the handler
            // reads the flag.
            this.ContinueWork = true;
            this.Close();
        }      
    }
}
