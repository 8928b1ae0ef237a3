/*
 * A plain WPF window whose constructor only loads its XAML-defined content.
 */
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// WindowForSpread.xaml 的交互逻辑
    /// </summary>
    public partial class WindowForSpread : Window
    {
        public WindowForSpread()
        {
            InitializeComponent();
        }
    }
}
