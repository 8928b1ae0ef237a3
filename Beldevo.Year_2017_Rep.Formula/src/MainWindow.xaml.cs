/*
 * Main window that sets the shared table context year to 2015 before building its XAML content.
 */
using Beldevo.Year_2017_Rep.Formula.FormulaView;
using System.Windows;

namespace Beldevo.Year_2017_Rep.Formula
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            Beldevo.JTableLib.Common.JTableContext.Instance.Year = 2015;
            InitializeComponent();
        }
    }
}
