/*
 * Mirrors the first import window, but closing is routed to codeImporter2, whose CancelClosing can
 * keep the window open while its import is still held.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Beldevo.Module.dmdr2
{
    /// <summary>
    /// CodeImportWindow2.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImportWindow2 : Window
    {
        public CodeImportWindow2()
        {
            InitializeComponent();
            this.Title = "代码导入";
            this.Closing += new CancelEventHandler(CodeImportWindow_Closing);
        }
        void CodeImportWindow_Closing(object sender, CancelEventArgs e)
        {
            this.codeImporter2.CancelClosing(e);
        }
    }
}
