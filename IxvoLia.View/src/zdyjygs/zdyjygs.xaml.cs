/*
 * Hosts a UcFormulaEdit control in an MDI child window and cancels closing while the editor
 * reports that its formulas need compiling.
 */
using IxvoLia.Formula.View;
using IxvoLia.JTableLib.Common;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.zdyjygs
{
    /// <summary>
    /// zdyjygs.xaml 的交互逻辑
    /// </summary>
     public partial class zdyjygs_2015 : WPF.MDI.MdiChild
    {
        UcFormulaEdit ue;
        public zdyjygs_2015()
        {
            InitializeComponent();
            // The shared JTableContext year is set before the editor is constructed.
            JTableContext.Instance.Year = 2016;
            ue = new UcFormulaEdit();
            MainContent.Children.Add(ue);
            this.Title = "自定义校验公式";
            this.Closing += zdyjygs_2015_Closing;
        }

        private void zdyjygs_2015_Closing(object sender, RoutedEventArgs e)
        {
            // When compiling is needed, the close is cancelled, the user is told, and every
            // formula is compiled; the next close attempt checks again.
            if (ue.NeedCompile())
            {
                var ret = (e as WPF.MDI.ClosingEventArgs);
                ret.Cancel = true;
                MessageBox.Show("需要重新生成运行时！");
                ue.CompileAllFormulaToDll();
            }
        }
    }
}
