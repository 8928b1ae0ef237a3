/*
 * Code-behind for a user control whose content comes entirely from its XAML; it adds no behavior
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;

namespace Beldevo.JTableLib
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
