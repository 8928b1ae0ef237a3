/*
 * Wraps a labelled text box so a formula parameter's name and value can be read and set as plain
 * strings. The name lives in the label content and the value in the text box text, and both
 * properties pass straight through to those controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.Formula.FormulaView.FormulaParams
{
    /// <summary>
    /// UcParamValue.xaml 的交互逻辑
    /// </summary>
    public partial class UcParamValue : UserControl
    {
        public UcParamValue()
        {
            InitializeComponent();
        }

        public string FomulaParamName
        {
            get
            {
                return lblParam.Content.ToString();
            }
            set
            {
                this.lblParam.Content = value;
            }
        }

        public string FomulaParamValue
        {
            get
            {
                return this.tbxParam.Text.ToString();
            }
            set
            {
                this.tbxParam.Text = value;
            }
        }
    }
}
