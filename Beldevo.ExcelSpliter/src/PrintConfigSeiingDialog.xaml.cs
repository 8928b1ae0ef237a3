/*
 * Loads the horizontal and vertical printer settings into the hengxiang and shuxiang editors when
 * the window opens, and saves them through PrintConfigManager when OK is pressed in either editor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// Interaction logic for PrintConfigSeiingDialog.xaml
    /// </summary>
    public partial class PrintConfigSeiingDialog
    {
        public PrintConfigSeiingDialog()
        {
            InitializeComponent();
            this.Loaded += PrintConfigSeiingDialog_Loaded;
            hengxiang.OnOKHandler += hengxiang_OnOKHandler;
            // Both editors share one handler, since a save writes both settings anyway.
            shuxiang.OnOKHandler += hengxiang_OnOKHandler;
        }

        void hengxiang_OnOKHandler(object arg1, PrinterConfig arg2)
        {
             // Writes the objects currently held by PrintConfigManager; the PrinterConfig passed
             // to the handler is not used.
             PrintConfigManager.Save();
        }

        void PrintConfigSeiingDialog_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            hengxiang.Load(PrintConfigManager.HorizontalPrintConfig);
            shuxiang.Load(PrintConfigManager.VerticalPrintConfig);
        }    
    }


}
