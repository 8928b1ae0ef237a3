/*
 * Hosts CodeImporter2 in a window without a taskbar entry, passing it the year and sending window
 * closing through its cancel check.
 */
using System.Windows;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    /// <summary>
    /// CodeImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImportWindow2 : Window
    {
        public CodeImportWindow2(int year)
        {
            this.InitializeComponent();
            this.Title = "代码导入";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(CodeImportWindow_Closing);
            this.codeImporter2.Year = year;
        }
        private void CodeImportWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If an import is running and cancelling is not confirmed, the window stays open.
            codeImporter2.CancelClosing(e);
        }
    }
}
