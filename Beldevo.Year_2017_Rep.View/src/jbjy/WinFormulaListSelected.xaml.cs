using System.Windows;
using Beldevo.Model;
using IxvoLia.Formula.Service;

// Written for 004 from its caller (Jbjy_2015's partial check): the formulas of the queue with a tick each; the
// ticked ones run (CanRun), through the normal or the temporary check.
namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 选择校验公式：列出公式队列的公式，勾选（Check）的公式在本次校验中运行（CanRun）。
    /// TempOk 为真时走临时校验（结果不写入校验状态）。
    /// </summary>
    public partial class WinFormulaListSelected : Window
    {
        public WinFormulaListSelected()
        {
            InitializeComponent();
            dgFormula.ItemsSource = JTableFormulaQueue.Instance.ModelFormulaItemCollection;
        }

        /// <summary>
        /// 选择的是临时校验
        /// </summary>
        public bool TempOk { get; private set; }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Accept(false);
        }

        private void TempOK_Click(object sender, RoutedEventArgs e)
        {
            Accept(true);
        }

        private void Accept(bool tempOk)
        {
            bool any = false;
            foreach (ModelFormulaItem item in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                item.CanRun = item.Check;
                any = any || item.Check;
            }
            if (!any)
            {
                MessageBox.Show("没有选择有效的校验公式！");
                return;
            }
            TempOk = tempOk;
            DialogResult = true;
        }
    }
}
