/*
 * Lists the formula help entries as buttons and reports the chosen expression to whoever assigned
 * SelectedExpressionStr. The entries are re-read from the spreadsheet each time the control loads
 * and then bound to ButtonItems. A check box switches tooltip display on or off for every entry at
 * once.
 */
using Beldevo.Year_2017_Rep.FormulaService.FormulaModel;
using Beldevo.Year_2017_Rep.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.Formula.View
{
    /// <summary>
    /// UcSelectExpression.xaml 的交互逻辑
    /// </summary>
    public partial class UcSelectExpression : UserControl
    {
        private TextToDisplay TextToDisplay { get; set; }
        /// <summary>
        /// Callback that receives the clicked button's Tag text; while it is unassigned, clicks
        /// have no effect.
        /// </summary>
        public Action<string> SelectedExpressionStr;

        public UcSelectExpression()
        {
            InitializeComponent();
            this.Loaded += UcSelectExpression_Loaded;
        }

        // 从文件读取公式说明
        void UcSelectExpression_Loaded(object sender, RoutedEventArgs e)
        {
            this.TextToDisplay = new TextToDisplay();
            ButtonItems.ItemsSource = this.TextToDisplay.FormulaTexts;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if(button == null)
            {
                return;
            }
            string expressionStr = button.Tag.ToString();
            if(SelectedExpressionStr != null)
            {
                SelectedExpressionStr(expressionStr);
            }
        }

        // 从文件读取公式说明的复选框
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // A null (indeterminate) check state counts as unchecked, so in that case tooltips are
            // hidden.
            bool selRetVal = (sender as CheckBox).IsChecked.HasValue && (sender as CheckBox).IsChecked.Value;

            foreach (FormulaText f in this.TextToDisplay.FormulaTexts)
            {
                f.TooltipTextShow = selRetVal;
            }
        }
    }
}
