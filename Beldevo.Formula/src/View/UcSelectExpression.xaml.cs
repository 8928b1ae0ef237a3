using Beldevo.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// UcSelectExpression.xaml 的交互逻辑
    /// </summary>
    public partial class UcSelectExpression : UserControl
    {
        public UcSelectExpression()
        {
            InitializeComponent();
            // The palette's buttons are the texts TextToDisplay offers, not the editor's view model.
            this.DataContext = new TextToDisplay().Text;
        }

        /// <summary>
        /// Receives the clicked button's text. Each button shows one bound item, so the text is the
        /// expression string.
        /// </summary>
        public Action<string> SelectedExpressionStr;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            if (b == null)
                return;
            string Expression = b.Content.ToString();
            if (SelectedExpressionStr != null)
                SelectedExpressionStr(Expression);
        }
    }

    }
