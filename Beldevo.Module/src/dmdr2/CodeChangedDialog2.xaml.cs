/*
 * A confirmation window that shows the accounts it is given and lets the user either continue or
 * abandon a code-package import. Only the submit button sets ContinueWork to true before closing.
 * Any other close shows a Yes/No prompt and is cancelled unless the user answers Yes. Callers read
 * ContinueWork after the window closes to decide whether to go on.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Beldevo.Configuration;
using IxvoLia.Model.Account;

namespace Beldevo.Module.dmdr2
{
    /// <summary>
    /// CodeChangedDialog2.xaml 的交互逻辑
    /// </summary>
    public partial class CodeChangedDialog2 : Window
    {
        private CodeChangedDialogViewModel2 viewModel;

        /// <summary>
        /// Starts false, so closing by any route other than submit counts as abandoning the import.
        /// </summary>
        private bool _ContinueWork = false;

        /// <summary>
        /// 是否继续操作
        /// </summary>
        public bool ContinueWork
        {
            get { return _ContinueWork; }
            private set { _ContinueWork = value; }
        }

        public CodeChangedDialog2(ObservableCollection<ModelAccountInfo> Accounts)
        {
            this.InitializeComponent();
            viewModel = new CodeChangedDialogViewModel2();
            viewModel.Accounts = Accounts;
            // The view model is bound as the DataContext, so the XAML shows Accounts through it.
            this.DataContext = viewModel;
            this.Loaded += CodeChangedDialog_Loaded;
            Closing += CodeChangedDialog_Closing;
        }

        void CodeChangedDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When submit started the close, the prompt is skipped.
            if (ContinueWork)
            {
                return;
            }

            // Any answer other than Yes cancels the close and keeps the window open.
            if (MessageBox.Show("是否放弃导入代码包", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }

        void CodeChangedDialog_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// 确认继续导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // This must be set before Close, so that the Closing handler lets the window close
            // without asking.
            ContinueWork = true;
            Close();
        }
    }
}
