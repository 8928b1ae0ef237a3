/*
 * Dialog that loads the "horizontal" and "vertical" settings from PrintConfigManager into its two
 * views on Loaded, and saves both to file whenever either view's OK fires.
 */
using System.Windows;

namespace IxvoLia.ExcelSpliter
{
    /// <summary>
    /// PrintConfigSeiingDialog.xaml 的交互逻辑
    /// </summary>
    public partial class PrintConfigSeiingDialog : Window
    {
        public PrintConfigSeiingDialog()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PrintConfigSeiingDialog_Loaded);
            this.hengxiang.OnOKHandler += this.hengxiang_OnOKHandler;
            this.shuxiang.OnOKHandler += this.hengxiang_OnOKHandler;
        }

        /// <summary>
        /// Save writes the two static PrinterConfig objects as they stand; the config passed with
        /// the event is not used.
        /// </summary>
        private void hengxiang_OnOKHandler(object arg1, PrinterConfig arg2)
        {
            PrintConfigManager.Save();
        }

        void PrintConfigSeiingDialog_Loaded(object sender, RoutedEventArgs e)
        {
            hengxiang.Load(PrintConfigManager.HorizontalPrintConfig);
            shuxiang.Load(PrintConfigManager.VerticalPrintConfig);
        }

    }
}
