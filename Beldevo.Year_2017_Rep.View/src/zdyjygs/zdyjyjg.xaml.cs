/*
 * Shows the custom check-formula editor in an MDI child and blocks closing while its formulas need
 * compiling.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.JTableLib.Common;
using IxvoLia.Formula.View;

namespace Beldevo.Year_2017_Rep.View.zdyjygs
{
    /// <summary>
    /// zdyjygs_2015.xaml 的交互逻辑
    /// </summary>
    public partial class zdyjygs_2015 : MdiChild
    {
        private UcFormulaEdit ue ;

        public zdyjygs_2015()
        {
            this.InitializeComponent();
            // Sets the shared table year before the formula editor is built.
            JTableContext.Instance.Year = 2017;
            ue = new UcFormulaEdit();
            this.MainContent.Children.Add(ue);

            this.Title = "自定义校验公式";
            this.Closing += zdyjygs_2015_Closing;
        }

        void zdyjygs_2015_Closing(object sender, RoutedEventArgs e)
        {
            // While the editor reports pending changes, closing is cancelled, a message is shown
            // and all formulas are compiled; the window stays open and must be closed again.
            if (this.ue.NeedCompile())
            {
                var es = e as ClosingEventArgs;
                es.Cancel = true;
                MessageBox.Show("需要重新生成运行时！");
                ue.CompileAllFormulaToDll();
            }
        }
    }
}
