/*
 * Shows a list of accounts before a code package import and records whether the user chose to
 * continue. The dialog asks for confirmation on any close that did not come from the submit
 * button. The file also defines a converter that paints a row's cell red when the row's "o_" and
 * "i_" copies of a column differ.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using IxvoLia.Model.Account;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    /// <summary>
    /// Interaction logic for CodeChangedDialog2.xaml
    /// </summary>
    public partial class CodeChangedDialog2 : Window
    {
        private CodeChangedDialogViewModel2 viewModel;

        /// <summary>
        /// Starts false. Only submit_Click sets it to true, so after the dialog closes the caller
        /// reads true only when the user submitted.
        /// </summary>
        private bool _ContinueWork;
        public bool ContinueWork
        {
            get { return _ContinueWork; }
            private set { _ContinueWork = value; }
        }

        public CodeChangedDialog2(ObservableCollection<ModelAccountInfo> Accounts)
        {
            InitializeComponent();
            viewModel = new CodeChangedDialogViewModel2();
            // The given collection itself becomes the view model's Accounts.
            viewModel.Accounts = Accounts;

            this.DataContext = viewModel;
            this.Loaded += new RoutedEventHandler(CodeChangedDialog_Loaded);
            Closing += new System.ComponentModel.CancelEventHandler(CodeChangedDialog_Closing);
        }
        /// <summary>
        /// A close started by submit passes through. Any other close asks whether to abandon the
        /// import, and any answer but Yes keeps the dialog open.
        /// </summary>
        private void CodeChangedDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ContinueWork)
            {
                return;
            }
            if (MessageBox.Show("是否放弃导入代码包", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void CodeChangedDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // ContinueWork is set before Close, so the Closing handler skips its question.
            this.ContinueWork = true;
            this.Close();
        }
    }
}

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// 颜色设置
    /// 通过配置的 参数名，取库和改后数据进行颜色判断（红色 或 黑色）
    /// </summary>
    public class DifferentSignColorConverter : System.Windows.Data.IValueConverter
    {
        private string _Original;
        private string _Target;

        public string Original
        {
            get { return _Original; }
            set { _Original = value; }
        }

        public string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        #region IValueConverter 成员

        /// <summary>
        /// Returns black unless value is a DataRowView and parameter names a column.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || !(value is System.Data.DataRowView) || parameter == null)
            {
                return new SolidColorBrush(Colors.Black);
            }
            System.Data.DataRowView dataRowView = value as System.Data.DataRowView;

            string colName = parameter.ToString();

            // For parameter "mc", the fields compared are "o_mc" and "i_mc".
            string firstFieldname = "o_" + colName;
            string secondFieldname = "i_" + colName;

            // Both columns must exist and hold non-null values that differ when compared ignoring
            // case. "A" against "B" turns red, but "a" against "A" stays black.
            if (dataRowView.Row.Table.Columns.Contains(firstFieldname) && dataRowView.Row.Table.Columns.Contains(secondFieldname)
                && dataRowView.Row[firstFieldname] != null && dataRowView.Row[firstFieldname] != DBNull.Value
                && dataRowView.Row[secondFieldname] != null && dataRowView.Row[secondFieldname] != DBNull.Value
                && string.Compare(dataRowView.Row[firstFieldname].ToString(),dataRowView.Row[secondFieldname].ToString(),true) != 0)
            {
                return new SolidColorBrush(Colors.Red);
            }

            return new SolidColorBrush(Colors.Black);

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
