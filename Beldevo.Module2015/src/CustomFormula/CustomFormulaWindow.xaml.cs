/*
 * Shows the formula editor control inside an MDI child window, first setting the shared
 * JTableContext year to 2015 and only then creating and adding the editor.
 */
using System.Windows.Controls;
using Beldevo.Formula.View;
using Beldevo.JTableLib.Common;
using WPF.MDI;

namespace Beldevo.Module2015.CustomFormula
{
    public partial class CustomFormulaWindow : MdiChild
    {
        public CustomFormulaWindow()
        {
            InitializeComponent();
            JTableContext.Instance.Year = 2015;
            UcFormulaEdit w = new UcFormulaEdit();
            MainContent.Children.Add(w);
            Title = "自定义校验公式";
        }
    }
}
