/*
 * Code-behind for a WPF user control whose only work is loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View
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
