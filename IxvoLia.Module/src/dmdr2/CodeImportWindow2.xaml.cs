/*
 * Shows the code import window: the constructor passes the given year to the codeImporter2 control
 * and hands the window's Closing event to that control's CancelClosing, which receives the cancel
 * arguments.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.DataAccess;
using IxvoLia.Module.nfsjbgl;
using System.ComponentModel;
using IxvoLia.Module.dmdr2;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// 代码导入窗体
    /// </summary>
    public partial class CodeImportWindow2 : Window
    {
        public CodeImportWindow2(int year)
        {
            InitializeComponent();

            this.Title = "代码导入";

            this.Closing += new System.ComponentModel.CancelEventHandler(CodeImportWindow_Closing);

            this.codeImporter2.Year = year;
        }

        private void CodeImportWindow_Closing(object sender, CancelEventArgs e)
        {
            this.codeImporter2.CancelClosing(e);

        }
    }
}
