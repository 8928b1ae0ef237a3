/*
 * Window for code import; its title is set in code, and each close request is passed to
 * codeImporter.CancelClosing with the same CancelEventArgs.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    /// <summary>
    /// CodeImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImportWindow : Window
    {
        public CodeImportWindow()
        {
            InitializeComponent();
            Title = "代码导入";
            Closing += CodeImportWindow_Closing;


        }

        void CodeImportWindow_Closing(object sender, CancelEventArgs e)
        {
            codeImporter.CancelClosing(e);
        }
    }


}
