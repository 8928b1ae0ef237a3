/*
 * Code-behind for a UserControl that only loads its XAML-defined content and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Windows.SpreadSheet;

namespace Beldevo.Module2015
{
    /// <summary>
    /// SpreadWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SpreadWindow : UserControl
    {
        public SpreadWindow()
        {
            InitializeComponent();

            
        }
    }
}
